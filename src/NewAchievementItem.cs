/*
 * Drives one row of a tiered achievement list: Init takes a tier Id and a PlayerData slot Index,
 * fills title, icon, description, rewards and a count/target progress bar, then sets the claim
 * button and stars. The button is enabled only when the slot has no claimed value and the count
 * has reached the target, and each check writes 1 or 0 back as the slot's state. GetBtn claims the
 * tier, either moving the slot to Id + 1 or, at level 3 and above, marking it claimed, then pays
 * the claimed tier's rewards and plays the effects. Refresh re-reads progress and asks
 * NewAchievementBox to update.
 */
using Welrovo.GameData;
using UnityEngine;

public class NewAchievementItem : MonoBehaviour
{
    public EasyFontTextMesh Name;
    public EasyFontTextMesh Coin;
    public EasyFontTextMesh Jewel;
    public Transform ProgressBarTran;
    public tk2dSprite IconName;
    public EasyFontTextMesh Des;
    public EasyFontTextMesh countText;
    public GameObject AwardBtn;
    public GameObject[] StarsObj;

    public ParticleSystem particleA;
    public ParticleSystem particleB;

    /// <summary>
    /// Progress read from the slot and the tier's target; their ratio fills the bar, so 3 of 10
    /// gives 0.3.
    /// </summary>
    private int curCount;
    private int totalCount;
    private int curAchievementId;

    /// <summary>
    /// Parallel arrays of reward item types and amounts for the loaded tier; entry i of one pairs
    /// with entry i of the other.
    /// </summary>
    private int[] curAwardType;
    private int[] curAwardNum;

    /// <summary>
    /// Id is the tier shown and advances on claim; Index is the PlayerData slot this row always
    /// reads and writes.
    /// </summary>
    private int Id;
    private int Index;

    /// <summary>
    /// Cumulative tiers carry progress into the next tier on claim; the others restart at zero.
    /// </summary>
    private bool isCumulative;

    /// <summary>
    /// Set by InitStar from Id; GetBtn compares it with 3 and uses it to place the star effect.
    /// </summary>
    private int level = 0;

    public void Init(int id, int index)
    {
        Id = id;
        Index = index;

        isCumulative = NewAchievementData.Instance.IsCumulative(id);

        Name.text = NewAchievementData.Instance.GetTitleName(id);
        
		string iconName = NewAchievementData.Instance.GetIconName(id);
		// Icons whose name contains "mission" are drawn at 80% scale.
		if (iconName.Contains("mission"))
		{
			IconName.scale = Vector3.one * 0.8f;	
		}
		IconName.SetSprite(iconName);
        
        Des.text = NewAchievementData.Instance.GetDescription(id);
        InitAward();

        curCount = (int)PlayerData.Instance.GetNewAchievementCurrentNum(index);
        totalCount = NewAchievementData.Instance.GetTargetNum(id);
		countText.text = curCount + "/" + totalCount;
        ProgressBarTran.GetComponent<ProgressBar>().SetProgress(curCount / (float)totalCount);

        // A zero claimed value means the slot has not been marked claimed; then 10/10 enables the
        // button in white and 9/10 disables it in black.
        if (PlayerData.Instance.GetNewAchievementAreadyIsGet(Index) == 0)
        {
            if (curCount < totalCount)
            {
                AwardBtn.GetComponent<Collider>().enabled = false;
                AwardBtn.GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
                PlayerData.Instance.SetNewAchievementState(Index, 0);
            }
            else
            {
                AwardBtn.GetComponent<Collider>().enabled = true;
                AwardBtn.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                PlayerData.Instance.SetNewAchievementState(Index, 1);
            }
        }
        else
        {
            PlayerData.Instance.SetNewAchievementState(Index, 0);
            AwardBtn.GetComponent<Collider>().enabled = false;
            AwardBtn.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text = "已领取";
        }
        InitStar();
    }

    /// <summary>
    /// Loads and shows the rewards of the current tier (Id).
    /// </summary>
    private void InitAward()
    {
        curAwardType = NewAchievementData.Instance.GetAwardType(Id);
        curAwardNum = NewAchievementData.Instance.GetAwardNum(Id);
        // Only Coin and Jewel amounts are shown; other types are skipped here but still paid in
        // GetBtn, and a repeated type shows its last amount.
        for (int i=0; i<curAwardType.Length; i++)
        {
            if ((PlayerData.ItemType)curAwardType[i] == PlayerData.ItemType.Coin)
                Coin.text = curAwardNum[i].ToString();
            else if ((PlayerData.ItemType)curAwardType[i] == PlayerData.ItemType.Jewel)
                Jewel.text = curAwardNum[i].ToString();
        }
    }

    /// <summary>
    /// Lights stars 1 to level - 1, and the star at level only when Id is in the claimed list; it
    /// never turns a star off. Level 3 with Id claimed lights all three, unclaimed lights two.
    /// </summary>
    private void InitStar()
    {
        bool isOver = false;
        level = NewAchievementData.Instance.GetLevel(Id);
        for (int i = 1; i <= level; i++)
        {
            if (i < level)
            {
                StarsObj[i - 1].SetActive(true);
            }
            else
            {
                // Scans the whole claimed array, so a match anywhere earns the top star.
                for (int a = 0; a < PlayerData.Instance.GetNewAchievementAreadyIsGet().Length; ++a)
                {
                    if (Id == PlayerData.Instance.GetNewAchievementAreadyIsGet()[a])
                    {
                        isOver = true;
                    }
                }
                if (isOver)
                {
                    StarsObj[i - 1].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Unlike Init, this leaves rewards and stars alone; GetBtn reloads those itself.
    /// </summary>
    public void Refresh()
    {
        curCount = (int)PlayerData.Instance.GetNewAchievementCurrentNum(Index);
        totalCount = NewAchievementData.Instance.GetTargetNum(Id);
		countText.text = curCount + "/" + totalCount;
        ProgressBarTran.GetComponent<ProgressBar>().SetProgress(curCount / (float)totalCount);

        if (PlayerData.Instance.GetNewAchievementAreadyIsGet(Index) == 0)
        {
            if (curCount < totalCount)
            {
                AwardBtn.GetComponent<Collider>().enabled = false;
                AwardBtn.GetComponent<tk2dSprite>().color = new Color(0, 0, 0, 1);
                PlayerData.Instance.SetNewAchievementState(Index, 0);
            }
            else
            {
                AwardBtn.GetComponent<Collider>().enabled = true;
                AwardBtn.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                PlayerData.Instance.SetNewAchievementState(Index, 1);
                
            }
        }
        else
        {
            AwardBtn.GetComponent<Collider>().enabled = false;
            AwardBtn.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            PlayerData.Instance.SetNewAchievementState(Index, 0);
            AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text = "已领取";
        }
        // Lets the enclosing list update after this row's state changes.
        NewAchievementBox.Instance.RefreshInfo();
    }

    public void GetBtn()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(Name.text + "_" + Id);
        // The corner script's Times counter drops by one for each claim.
        DuplicateBoxManage.Instance.NewAchievementCornerScr.Times--;
        if (level < 3)
        {
            if (isCumulative)
            {
                // Check type 6 sets progress to the model state array's length and 10 to the skill
                // count; other cumulative types keep curCount, so 10 toward a next target of 20
                // shows 10/20.
                if (NewAchievementData.Instance.GetCheckType(Id) == 6)
                {
                    PlayerData.Instance.SetNewAchievementCurrentNum(Index, PlayerData.Instance.GetModelState().Length);
                }
                else if (NewAchievementData.Instance.GetCheckType(Id) == 10)
                {
                    Debug.Log(PlayerData.Instance.GetSkillManJiCount());
                    PlayerData.Instance.SetNewAchievementCurrentNum(Index, PlayerData.Instance.GetSkillManJiCount());
                }
                else
                {
                    PlayerData.Instance.SetNewAchievementCurrentNum(Index, curCount);
                }
            }   
            else
            {
                // The next tier starts from 0.
                PlayerData.Instance.SetNewAchievementCurrentNum(Index, 0);
            }

            // Stores the next tier id in the slot so that later Init calls load it.
            PlayerData.Instance.SetNewAchievementIds(Index, Id + 1);

            // Id moves on before Refresh, so the row shows the next tier's target; the rewards
            // paid below are still the claimed tier's.
            Id = Id + 1;
            // Delayed, so level below still holds the claimed tier's value; InitStar then reads
            // the level of the new Id.
            Invoke("InitStar", 0.5f);
            Refresh();
        }
        else
        {
            // At level 3 and above the tier does not advance; storing Id as the claimed value lets
            // InitStar find Id in the claimed list.
            AwardBtn.GetComponent<Collider>().enabled = false;
            AwardBtn.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text = "已领取";
            PlayerData.Instance.SetNewAchievementAreadyIsGet(Index, Id);
            Invoke("InitStar", 0.5f);
            Refresh();
        }

        // Pays the rewards of the tier just claimed, still loaded, then loads the tier the row
        // shows now.
        for (int i = 0; i < curAwardType.Length; i++)
        {
            PlayerData.Instance.AddItemNum((PlayerData.ItemType)curAwardType[i], curAwardNum[i]);
            AndroidConfigureAgent.Instance.TDOnReward(curAwardNum[i], "成就-" + (PlayerData.ItemType)curAwardType[i]);
        }
        InitAward();
        
        // The delayed InitStar has not run yet, so the burst sits on the claimed tier's star.
        particleA.transform.position = StarsObj[level-1].transform.position;
        particleA.Play();
        particleB.Play();

        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
    }

}
