/*
 * Shows a single confirmation box for a purchase: it moves the box to the given local position,
 * fills in the item's name from ShopData and keeps the callback until the confirm button's
 * SureOnClick runs it.
 */
using UnityEngine;

/// <summary>
/// 商店：购买的二次确认框。
/// </summary>
public class ShopManage : MonoSingletonBase<ShopManage>
{
    public Transform SecondConfirmBuyBox;
    public EasyFontTextMesh ConfirmNameText;

    System.Action sureCallBack;

    /// <summary>
    /// 在商品那一栏的位置弹出确认框，确定后回调 callBack。
    /// </summary>
    public void ShowSecondConfirmBuyBox(System.Action callBack, Vector3 position, int itemId)
    {
        sureCallBack = callBack;
        SecondConfirmBuyBox.localPosition = position;
        ConfirmNameText.text = ShopData.Instance.GetChineseName(itemId);
        SecondConfirmBuyBox.gameObject.SetActive(true);
    }

    public void HideSecondConfirmBuyBox()
    {
        SecondConfirmBuyBox.gameObject.SetActive(false);
    }

    void SureOnClick()
    {
        // Each Show replaces the stored callback, so only the latest one runs; the box is not
        // hidden here.
        sureCallBack();
    }
}
