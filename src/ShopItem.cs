/*
 * Shows one shop entry and runs its purchase. Init reads the item's types, pay code, counts and
 * display text for one ItemID from ShopData and PayData, and the Set* methods draw the button,
 * icon and count labels from the same ID. A click goes through BuyOnClick, sometimes through the
 * shop's confirm box and back into SureBuyOnClick, and then into Buy, which hands payCodeIndex to
 * the payment manager. PayCallBack grants the bought and gifted amounts only when the result
 * string is exactly "Success". Init must run before any click, because Buy and PayCallBack rely on
 * the fields it fills.
 */
using UnityEngine;
public class ShopItem : MonoBehaviour {
    #region 自身属性访问
    public EasyFontTextMesh BuyButtonText;
    public EasyFontTextMesh NameText;//购买的东西名字
    public tk2dSprite IconSprite;
    public Collider GetButton;
    #endregion
    //购买现金获得部分
    public Transform BuyPartTran;
    //打折获得部分
    public Transform GiftPartTran;
    //购买部分数量文本
    public EasyFontTextMesh BuyCountText;
    //赠送部分数量文本
    public EasyFontTextMesh GiftCountText;
    //购买部分图标
    public tk2dSprite BuyIconSprite;
    //赠送部分图标
    public tk2dSprite GiftIconSprite;
    //额外部分图标
    public tk2dSprite Plus20Percent;
    //购买数量
    int buyCount;
    //赠送数量
    int giftCount;
    //非完全免费状态下需要花费的真钱
    int cost;
    //计费ID
    int payCodeIndex;
    ShopItemType buyType;
    ShopItemType giftType;

    int ItemID;
    /// <summary>
    /// ItemID and buyType are assigned before the Set* calls because SetBuyButtonText reads both.
    /// The type strings must match a ShopItemType name exactly, or Enum.Parse throws.
    /// </summary>
    public void Init(int itemId)
    {
        ItemID = itemId;
        buyType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));
        giftType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetGiftType(ItemID));
        payCodeIndex = PayData.Instance.GetPayCode(ShopData.Instance.GetPayDataID(ItemID));
        SetBuyButtonText();
        SetIconSprite();
        SetNumberText();
        NameText.text = ShopData.Instance.GetChineseName(ItemID);
        // Double-coin items grant no count, so buyCount stays 0 for them.
        if (buyType != ShopItemType.DoubleCoin)
        {
           
            string buyCountStr = ShopData.Instance.GetBuyCount(ItemID);
            Debug.Log("buyCountStr:" + buyCountStr);
            // The first character of the stored count is dropped before parsing, so a
            // four-character string yields the integer from its last three. The string must have
            // at least one character and the rest must be digits, or Substring or int.Parse
            // throws.
            string substr = buyCountStr.Substring(1, buyCountStr.Length - 1);
            Debug.Log("substr:" + substr);
            buyCount = int.Parse(substr);
        }
        else {
            buyCount = 0;
        }
       
        // The gift count is parsed whole, unlike the buy count.
        giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
        // The badge is only switched on here, never off, so it reflects the activity flag at Init
        // time. PayCallBack checks the same flag again when granting jewels.
        if (AndroidConfigureAgent.Instance.OpenActivity)
        {
            if (buyType == ShopItemType.Jewel)
            {
                Plus20Percent.gameObject.SetActive(true);
            }
        }
    }
   
    /// <summary>
    /// Once the permanent double-coin flag is 1, the button shows the activated label and its
    /// collider is disabled so it cannot be clicked. Otherwise the PayData price is shown with the
    /// yuan suffix, so a cost of 6 gives "6元".
    /// </summary>
    public void SetBuyButtonText() {
        float itemCost = PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(ItemID));
        if (buyType == ShopItemType.DoubleCoin && PlayerData.Instance.GetForeverMultipleCoin() == 1)
        {
            BuyButtonText.text = "已激活";
            GetButton.enabled = false;
        }
        else {
            BuyButtonText.text = itemCost + "元";
            GetButton.enabled = true;
        }
        
    }
    public void SetIconSprite() {
        string spriteName = ShopData.Instance.GetIconSpriteName(ItemID);
        IconSprite.SetSprite(spriteName);
    }
    /// <summary>
    /// The labels show the raw table strings, so BuyCountText keeps the leading character that Init
    /// strips. A value of "0" in the discount, buy icon or gift icon column hides that part.
    /// </summary>
    public void  SetNumberText() {
        string buyCount = ShopData.Instance.GetBuyCount(ItemID);
        string giftCount = ShopData.Instance.GetGiftCount(ItemID);
        string buyIconName = ShopData.Instance.GetBuyIconName(ItemID);
        string giftIconName = ShopData.Instance.GetGiftIconName(ItemID);
        string discountText = ShopData.Instance.GetDiscountText(ItemID);
        
        BuyCountText.text = buyCount;
        GiftCountText.gameObject.SetActive(!(discountText.CompareTo("0") == 0));
        GiftCountText.text = discountText;
        //显示图标和偏移位置
        if (buyIconName.CompareTo("0")!=0)
        {
            BuyIconSprite.gameObject.SetActive(true);
            BuyIconSprite.SetSprite(buyIconName);
            // The icon moves left as the count string gets longer so it stays clear of the text.
            // Length 2 puts it at x 16, 3 at 8, and 4 or more at 1; lengths 0 and 1 keep the x
            // already set in the scene.
            if (buyCount.Length == 2)
            {
                BuyIconSprite.transform.localPosition = new Vector3(16f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
            }
            else if (buyCount.Length == 3)
            {
                BuyIconSprite.transform.localPosition = new Vector3(8f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
            }
            else if (buyCount.Length >= 4)
            {
                BuyIconSprite.transform.localPosition = new Vector3(1f, BuyIconSprite.transform.localPosition.y, BuyIconSprite.transform.localPosition.z);
            }
        }
        else
        {
            BuyIconSprite.gameObject.SetActive(false);
        }
        //显示图标和偏移位置
        if (giftIconName.CompareTo("0") !=0)
        {
            GiftIconSprite.SetSprite(giftIconName);
            // The gift icon follows the same rule, keyed on the gift count string length even
            // though the label beside it shows the discount text. Length 2 gives x 13, 3 gives 7,
            // and 4 or more gives 0.
            if (giftCount.Length == 2)
            {
                GiftIconSprite.transform.localPosition = new Vector3(13f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
            }
            else if (giftCount.Length == 3)
            {
                GiftIconSprite.transform.localPosition = new Vector3(7f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
            }
            else if (giftCount.Length >= 4)
            {
                GiftIconSprite.transform.localPosition = new Vector3(0f, GiftIconSprite.transform.localPosition.y, GiftIconSprite.transform.localPosition.z);
            }
        }
        else
        {
            // Without a gift icon the discount label is hidden too, overriding the visibility set
            // from the discount text above.
            GiftIconSprite.gameObject.SetActive(false);
            GiftCountText.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// When shop confirmation is not active, the payment starts at once. Otherwise the confirm box
    /// is shown at this item's position and calls SureBuyOnClick on acceptance. The click is logged
    /// in both paths, and again in SureBuyOnClick.
    /// </summary>
    void BuyOnClick()
    {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(NameText.text);
        if (!PayJsonData.Instance.GetIsActivedState(PayJsonType.Shop))
        {
            Buy();
            return;
        }
        AudioManger.Instance.PlaySound(AudioManger.SoundName.CashMachine);
        ShopManage.Instance.ShowSecondConfirmBuyBox(SureBuyOnClick,transform.localPosition,ItemID);
    }
    void SureBuyOnClick() {
        ButtonOnClickEventCollectTool.CollectButtonOnClickEvent(NameText.text);
        Buy();
    }
    void Buy()
    {
       
            // This repeats the button's double-coin check, so an acceptance from the confirm box
            // cannot start a payment for a permanent upgrade the player already owns.
            if (buyType == ShopItemType.DoubleCoin && PlayerData.Instance.GetForeverMultipleCoin() == 1)
            {
                return;
            }
          PayBuild.PayBuildPayManage.Instance.Pay(payCodeIndex, PayCallBack);
    }
    /// <summary>
    /// Any result other than exactly "Success" only logs; nothing is granted and the confirm box is
    /// left as it is.
    /// </summary>
    void PayCallBack(string result)
    {
        
        if (result.CompareTo("Success") == 0)
        {
            ShopManage.Instance.HideSecondConfirmBuyBox();
            // The bought part is granted by buyType, then the gifted part by giftType. An item
            // whose two types match therefore gets both amounts, added in two separate calls.
            switch (buyType)
            {
                case ShopItemType.DoubleCoin:
                    PlayerData.Instance.SetForeverMultipleCoin(1);
                  
                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever,new string[]{ "用户钻石数", PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString() });
                    Debug.Log(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever+"用户钻石数"+PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    BuyButtonText.text = "已激活";
                    DuplicateBoxManage.Instance.DoubleCoinObj.SetActive(false);
                    break;
                case ShopItemType.Coin:
                    PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, buyCount);

                    // The reported count is buyCount plus giftCount, although the gift itself is
                    // only added in the second switch.
                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Gold_, (buyCount + giftCount).ToString(), new string[] { "用户钻石数", PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString() });
                    Debug.Log(CollectInfoEvent.EventType.Purchase_Gold_ + (buyCount + giftCount).ToString() + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    break;
                case ShopItemType.Jewel:
                    int addNum = buyCount;
                   
                    // During the activity, the jewel bonus is 20% of buyCount rounded up. Buying
                    // 45 adds 9 more for 54, and buying 12 adds ceil(2.4) = 3 more for 15. The
                    // analytics count below leaves the bonus out.
                    if (AndroidConfigureAgent.Instance.OpenActivity)
                    {
                        addNum += Mathf.CeilToInt(0.2f * buyCount);
                    }
                    PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, addNum);

                    CollectInfoEvent.SendEventWithCount(CollectInfoEvent.EventType.Purchase_Jewel_, (buyCount + giftCount).ToString(),new string[]{ "用户钻石数", PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString() });
                    Debug.Log(CollectInfoEvent.EventType.Purchase_Jewel_ + (buyCount + giftCount).ToString() + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    break;
                case ShopItemType.Power:
                    PlayerData.Instance.AddStrength(buyCount);

                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength_Gift, new string[] { "购买体力值", buyCount.ToString() });
                    break;
            }
            switch (giftType)
            {
                // Null means the item has no gift; unhandled types fall to default and grant
                // nothing.
                case ShopItemType.Null:
                    break;
                case ShopItemType.Coin:
                    PlayerData.Instance.AddItemNum(PlayerData.ItemType.Coin, giftCount);
                    break;
                case ShopItemType.Jewel:
                    PlayerData.Instance.AddItemNum(PlayerData.ItemType.Jewel, giftCount);
                    break;
                case ShopItemType.Power:
                    PlayerData.Instance.AddStrength(giftCount);
                    break;
                default:
                    break;
            }
        }
        else
        {
            Debug.Log("Fail");
        }
    }
}
