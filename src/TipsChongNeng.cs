/*
 * Places a pooled tip object at a start point picked from the player's road and movement state. It
 * then plays its particle system while tweening the object to a fixed end point, and returns it to
 * the tip pool two seconds later.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using Holoville.HOTween;

public class TipsChongNeng : MonoBehaviour
{

    public ParticleSystem chengNeng2;
    private SpawnPool TipObjPool;

    /// <summary>
    /// Every branch of PlayParticle assigns startPos before it is used, so this initial value is
    /// replaced on each call.
    /// </summary>
    private Vector3 startPos = new Vector3(-84, 0, 0);
    private Vector3 endPos = new Vector3(-145, 332, 0);

    public void PlayParticle(Material material)
    {
        chengNeng2.GetComponent<Renderer>().material = material;

        // The tunnel road takes priority over the player's state, so a jumping player in the
        // tunnel still starts at (0, 100, 0).
        if (GameData.Instance.CurPlayerRoadState == PlayerRoadState.TunnelRoad)
        {
            startPos = new Vector3(0, 100, 0);
        }
        else
        {
            switch (GameData.Instance.CurPlayerState)
            {
                case PlayerState.Jump:
                    startPos = Vector3.zero;
                    break;
                case PlayerState.Roll:
                    startPos = new Vector3(0, -150, 0);
                    break;
                default:
                    startPos = new Vector3(0, -100, 0);
                    break;
            }
        }

        transform.localPosition = startPos;

        chengNeng2.Play();
        HOTween.To(transform, .6f, new TweenParms()
            .Prop("localPosition", endPos)
            .OnComplete(PlaychengNeng3));
        StartCoroutine(Recycle());
    }

    private void PlaychengNeng3()
    {
        // The collect effect plays only at high quality; otherwise the arrival of the tween does
        // nothing.
        if (QualitySetting.IsHighQuality)
        {
            PlayerInfo.Instance.PlayCollectEffect();
        }
    }

    IEnumerator Recycle()
    {
        // Two seconds after PlayParticle, the object is removed from the manager's list and only
        // then recycled.
        yield return new WaitForSeconds(2);
        TipPoolManager.Instance.RemoveChongNengInList(transform);
        TipPoolManager.Instance.Recycle(transform);
    }
}
