/*
 * A popup that shows one shop item and buys it directly; its branches handle the power gift and
 * the permanent double-coin item. Init() stores the static Instance. Init(itemID) then fills the
 * title, description, button text, colours and touch size from ShopData and the PayJsonData
 * configuration, choosing the configuration section by item type. Show and Hide animate the scale
 * under one DOTween id. The confirm button pays with the pay code for payItemType, and PayCallBack
 * grants the reward and closes the box on "Success".
 */
using UnityEngine;
using DG.Tweening;

public class ShopItemShowBox : UIBoxBase {

    public tk2dSprite TitleText;
    public EasyFontTextMesh DescText;
    public EasyFontTextMesh GetBtText;
    public EasyFontTextMesh AddCount;
    public tk2dSprite GiftType;
    public tk2dTextMesh GiftCount;
   
    public tk2dSprite CloseBtSprite;

    public BoxCollider ButtonCollider;

    public static ShopItemShowBox Instance;

    int ItemID;

    int buyCount;
    int giftCount;

    ShopItemType shopItemType;
    PayItemType payItemType;
   
    /// <summary>
    /// The box starts at scale zero and grows. Any running tween with this id is killed first, so a
    /// Hide still playing cannot shrink the box or run HideCall partway through. High quality uses
    /// a 0.5 s elastic ease; otherwise it is a plain 0.3 s scale.
    /// </summary>
    public override void Show()
    {
        transform.localScale = Vector3.zero;
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(true);

        BlackBGControl.Instance.ShowBlackBG(60);
        DOTween.Kill("ShopItemShowBox");

        if (QualitySetting.IsHighQuality)
        {
            transform.DOScale(Vector3.one, 0.5f).SetEase(Ease.OutElastic).SetId("ShopItemShowBox");
        }
        else{
            transform.DOScale(Vector3.one, 0.3f).SetId("ShopItemShowBox");
        }
    }

    /// <summary>
    /// Deactivation and the event layer reset wait until the shrink tween completes and calls
    /// HideCall.
    /// </summary>
    public override void Hide()
    {
        DOTween.Kill("ShopItemShowBox");

        BlackBGControl.Instance.HideBlackBG();
        transform.DOScale(Vector3.zero, 0.3f).SetId("ShopItemShowBox").OnComplete(HideCall);
    }
    void HideCall()
    {
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        gameObject.SetActive(false);
    }

    public override void Init()
    {
        Instance = this;
    }

    public void Init(int itemID)
    {
        ItemID = itemID;
        TitleText.SetSprite(ShopData.Instance.GetName(itemID));
        shopItemType = (ShopItemType)System.Enum.Parse(typeof(ShopItemType), ShopData.Instance.GetBuyType(ItemID));

        string buttonText;
        string hintText;

        PayJsonType jsonType = PayJsonType.Shop;
        // Shop is the configuration section for every type except DoubleCoin and Power.
        switch (shopItemType)
        {
            case ShopItemType.DoubleCoin:
                jsonType = PayJsonType.Jubaopeng;
                break;
            case ShopItemType.Power:
                jsonType = PayJsonType.PowerGift;
                break;
            
            default:
                break;
        }
        // The button text comes either from the JSON template filled with the item's cost, or from
        // the pay table's button name.
        if (PayJsonData.Instance.GetIsJsonCtrlBt())
        {
            buttonText = PayJsonData.Instance.GetButtonText(jsonType, PayData.Instance.GetCost(ShopData.Instance.GetPayDataID(itemID)));
        }
        else
        {
            buttonText = PayData.Instance.GetPayBtName(ShopData.Instance.GetPayDataID(itemID));
        }

        hintText = PayJsonData.Instance.GetHintText(jsonType);

        // When the hint depends on the button, the hint is prefixed with the button text wrapped
        // in double quotes.
        if (PayJsonData.Instance.GetHintTextDependOnBt())
        {
            DescText.text = "\"" + buttonText + "\"" + hintText;
        }
        else
        {
            DescText.text = hintText;
        }
        CloseBtSprite.SetSprite(PayJsonData.Instance.GetCloseBtSprite(jsonType));
        CloseBtSprite.scale = PayJsonData.Instance.GetCloseBtScale(jsonType);
        //提示框字体颜色
        DescText.FontColorTop = PayJsonData.Instance.GetHintTextColor(jsonType);
        DescText.FontColorBottom = PayJsonData.Instance.GetHintTextColor(jsonType);
        //设置按钮触控大小
        ButtonCollider.size = PayJsonData.Instance.GetGiftButtonTouchSize(jsonType);
        //设置提示框字体阴影颜色
        if (DescText.EnableShadow)
        {
            DescText.ShadowColor = PayJsonData.Instance.GetHintTextShadowColor(jsonType);
        }
        //设置提示框字体描边色
        if (DescText.EnableOutline)
        {
            DescText.OutlineColor = PayJsonData.Instance.GetHintTextOutlineColor(jsonType);
        }
        //设置按钮文字
        GetBtText.text = buttonText;

        string discountText = ShopData.Instance.GetDiscountText(itemID);
        // A discount of "0" shows an empty label.
        if (discountText.CompareTo("0") == 0)
        {
            discountText = string.Empty;
        }
        AddCount.text = discountText;
        GiftType.SetSprite(ShopData.Instance.GetIconSpriteName(itemID));


        // For the power gift, the buy count string is parsed whole and both counts are kept for
        // PayCallBack. The double-coin item hides the count label instead. Only these two types
        // set payItemType.
        if (shopItemType == ShopItemType.Power)
        {
            payItemType = PayItemType.PowerGift;
            GiftCount.gameObject.SetActive(true);

            GiftCount.text = ShopData.Instance.GetBuyCount(ItemID);
            buyCount = int.Parse(GiftCount.text);
            giftCount = int.Parse(ShopData.Instance.GetGiftCount(ItemID));
        }
        else if (shopItemType == ShopItemType.DoubleCoin)
        {
            payItemType = PayItemType.Jubaopeng;

            GiftCount.gameObject.SetActive(false);
        }
    }

    public override void Back()
    {
        Hide();
    }

    /// <summary>
    /// The pay code is looked up by payItemType, not by the item's own pay data ID.
    /// </summary>
    void ConfirmBtOnClick()
    {
        PayBuild.PayBuildPayManage.Instance.Pay(PayData.Instance.GetPayCode(payItemType), PayCallBack);
    }

    void CloseBtOnClick()
    {
        Hide();
    }

    /// <summary>
    /// The power gift adds bought and gifted strength as one sum. The double-coin purchase sets the
    /// permanent flag and hides the double-coin object in the duplicate box. Any other result only
    /// logs and leaves the box open.
    /// </summary>
    void PayCallBack(string result)
    {

        if (result.CompareTo("Success") == 0)
        {
            switch (shopItemType)
            {
                case ShopItemType.DoubleCoin:
                    PlayerData.Instance.SetForeverMultipleCoin(1);

                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever, new string[] { "用户钻石数", PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString() });
                    Debug.Log(CollectInfoEvent.EventType.Purchase_DoubleCoin_forever + "用户钻石数" + PlayerData.Instance.GetItemNum(PlayerData.ItemType.Jewel).ToString());
                    DuplicateBoxManage.Instance.DoubleCoinObj.SetActive(false);
                    break;
                case ShopItemType.Power:

                    PlayerData.Instance.AddStrength(buyCount+giftCount);

                    CollectInfoEvent.SendEvent(CollectInfoEvent.EventType.Purchase_Strength_Gift, new string[] { "购买体力值", (buyCount + giftCount).ToString() });
                    break;
            }
            Hide();

        }
        else
        {
            Debug.Log("Fail");
        }
    }
  }
