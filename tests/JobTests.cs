/*
 * Drives the game's screens through the shared SceneTest base. Each test gets a freshly loaded
 * scene, the PlayerData instance and a StringWriter that captures console output. It then acts
 * through direct calls and SendMessage clicks, advances the host by set spans with Host.Run, and
 * asserts on active objects, item counts and the captured log. Parallel runs are turned off
 * because Console.SetOut swaps output for the whole process and the tests read static Instance
 * objects.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the scene the example loads, on a fresh install, and reads what the game prints.
/// </summary>
public abstract class SceneTest
{
    /// <summary>
    /// xUnit builds a new test-class instance for every test, so each test runs these initializers
    /// again: the scene is loaded anew and a new log is created.
    /// </summary>
    protected Scene s = Scene.Load();
    protected PlayerData p = PlayerData.Instance;
    /// <summary>
    /// Collects everything written to Console once the constructor redirects output. Tests search
    /// its text for printed lines.
    /// </summary>
    protected StringWriter log = new StringWriter();

    protected SceneTest()
    {
        // Field initializers run before this body, so the scene is already loaded when output is
        // redirected.
        Console.SetOut(log);
    }

    protected int Coins
    {
        get { return p.GetItemNum(PlayerData.ItemType.Coin); }
    }

    protected int Jewels
    {
        get { return p.GetItemNum(PlayerData.ItemType.Jewel); }
    }

    /// <summary>
    /// Simulates a claim on one achievement row. It stores the progress count for the slot,
    /// initialises the row with the achievement id, and then clicks the row's claim button. Storing
    /// the count first means Init already finds it in p.
    /// </summary>
    protected void Claim(int slot, int id, long count)
    {
        p.SetNewAchievementCurrentNum(slot, count);
        s.AchievementRows[slot].Init(id, slot);
        // SendMessage calls the named method on every MonoBehaviour of the row's GameObject, the
        // same way a button click would.
        s.AchievementRows[slot].gameObject.SendMessage("GetBtn");
    }
}

/// <summary>
/// One test a job.
/// </summary>
public class JobTests : SceneTest
{
    /// <summary>
    /// Init(3) should append the id to the icon's sprite name. SetTextActive(false) should hide the
    /// text object.
    /// </summary>
    [Fact]
    public void PortraitShowsModelIconAndText()
    {
        s.Aote.Init(3);
        s.Aote.SetTextActive(false);
        Assert.Equal("player_icon_3", s.Aote.Icon.spriteName);
        Assert.False(s.Aote.text.activeSelf);
    }

    [Fact]
    public void CursorFadesInThenOut()
    {
        s.Cursor.gameObject.SetActive(true);
        TextMesh cursor = s.Cursor.GetComponent<TextMesh>();
        // The alpha is checked to three decimals. It should be fully opaque after 0.8, transparent
        // after another 0.5, and opaque again 0.8 after a disable and re-enable. The last check
        // shows that the fade restarts on enable instead of resuming.
        Host.Run(0.8f);
        Assert.Equal(1f, cursor.color.a, 3);
        Host.Run(0.5f);
        Assert.Equal(0f, cursor.color.a, 3);
        Host.Run(0.4f);
        s.Cursor.gameObject.SetActive(false);
        s.Cursor.gameObject.SetActive(true);
        Host.Run(0.8f);
        Assert.Equal(1f, cursor.color.a, 3);
    }

    /// <summary>
    /// Assert.Same checks reference identity, so the clicked button must hand over its own
    /// duplicateItemScript as the current item.
    /// </summary>
    [Fact]
    public void StageButtonSelectsItsStage()
    {
        s.StageButtons[1].gameObject.SendMessage("Click");
        Assert.Same(s.StageButtons[1].duplicateItemScript, DuplicateBoxManage.Instance.CurDuplicateItem);
    }

    [Fact]
    public void CodePromptTypesAndStopsWhenDisabled()
    {
        s.CodePrompt.gameObject.SetActive(true);
        TextMesh prompt = s.CodePrompt.GetComponent<TextMesh>();
        // The prompt should show the first two characters after 0.6, the whole text after 3.0 in
        // total, and nothing after 3.6. Once the object is disabled, the text must stay empty for
        // a further 1.0.
        Host.Run(0.6f);
        Assert.Equal("请输", prompt.text);
        Host.Run(2.4f);
        Assert.Equal("请输入兑换码。。。", prompt.text);
        Host.Run(0.6f);
        Assert.Equal(string.Empty, prompt.text);
        s.CodePrompt.gameObject.SetActive(false);
        Host.Run(1f);
        Assert.Equal(string.Empty, prompt.text);
    }

    [Fact]
    public void FirstGiftBoxGrantsItemsAndSaves()
    {
        s.GiftBox.Show();
        // A second PlayerData is built so that the granted counts of 3, 2, 1 and 88 and the
        // cleared first-gift flag can be checked beyond the in-memory p.
        PlayerData saved = new PlayerData();
        Assert.Equal(new[] { 3, 2, 1, 88 }, new[] { saved.GetItemNum(PlayerData.ItemType.Magnet), saved.GetItemNum(PlayerData.ItemType.ProtectShield), saved.GetItemNum(PlayerData.ItemType.MustKill), saved.GetItemNum(PlayerData.ItemType.Jewel) });
        Assert.False(saved.GetFirstGift());
        Host.Run(0.6f);
        // The close click comes 0.6 after Show. The body should be hidden after a further 0.4,
        // with no box left open.
        s.GiftBox.gameObject.SendMessage("CloseOnClick");
        Host.Run(0.4f);
        Assert.False(s.GiftBox.BodyTran.gameObject.activeSelf);
        Assert.Empty(UIController.Instance.OpenBoxes);
    }

    [Fact]
    public void ExchangeCodeGoesThroughTheServerOnce()
    {
        tk2dUITextInput input = s.KeyBox.KeyInput.GetComponent<tk2dUITextInput>();
        s.KeyBox.Show();
        input.Text = "gold5000";
        s.KeyBox.gameObject.SendMessage("SureBtOnClick");
        // The first submission of the code should grant 5000 coins, visible through a newly built
        // PlayerData, and show the first reward slot.
        Assert.Equal(5000, new PlayerData().GetItemNum(PlayerData.ItemType.Coin));
        Assert.True(s.KeyBox.reward1.gameObject.activeSelf);
        s.KeyBox.gameObject.SendMessage("GetAwardOnClick");
        // Submitting the same code again must leave coins at 5000 and show the disabled-code hint.
        // The hint hides by itself within 1.2.
        s.KeyBox.gameObject.SendMessage("SureBtOnClick");
        Assert.Equal(5000, Coins);
        Assert.True(s.KeyBox.DisableKeyHint.gameObject.activeSelf);
        Host.Run(1.2f);
        Assert.False(s.KeyBox.DisableKeyHint.gameObject.activeSelf);
        // The same code in different case must also be refused. The log must not contain it
        // followed by a closing parenthesis.
        input.Text = "Gold5000";
        s.KeyBox.gameObject.SendMessage("SureBtOnClick");
        Assert.DoesNotContain("Gold5000)", log.ToString());
        Assert.True(s.KeyBox.DisableKeyHint.gameObject.activeSelf);
        s.KeyBox.gameObject.SendMessage("CloseKeyConversionBoxOnClick");
        Host.Run(0.4f);
        // After closing, the box should sit at y -1000 and be removed from the open-box list.
        Assert.Equal(-1000f, s.KeyBox.transform.localPosition.y);
        Assert.Empty(UIController.Instance.OpenBoxes);
    }

    [Fact]
    public void AchievementClaimPaysItsTierAndMovesOn()
    {
        NewAchievementBox.Instance.RefreshInfo();
        // With progress 6000 on slot 2, the first claim pays 300 coins, shows 800 as the next
        // reward and sets the corner badge count to 1. The second claim adds that 800, giving 1100
        // coins, plus 5 jewels.
        Claim(2, 3001, 6000);
        Assert.Equal(300, Coins);
        Assert.Equal("800", s.AchievementRows[2].Coin.text);
        Assert.Equal(1, DuplicateBoxManage.Instance.NewAchievementCornerScr.Times);
        s.AchievementRows[2].gameObject.SendMessage("GetBtn");
        Assert.Equal(new[] { 1100, 5 }, new[] { Coins, Jewels });
        // 6000 is short of the 20000 target, so the row stays unfinished with its claim button
        // disabled. After 0.5, two stars should be active.
        Assert.Equal("6000/20000", s.AchievementRows[2].countText.text);
        Assert.False(s.AchievementRows[2].AwardBtn.GetComponent<Collider>().enabled);
        Assert.False(DuplicateBoxManage.Instance.NewAchievementCornerScr.gameObject.activeSelf);
        Host.Run(0.5f);
        Assert.Equal(2, s.AchievementRows[2].StarsObj.Count(o => o.activeSelf));
    }

    [Fact]
    public void ShopRowBuysThroughTheConfirmBox()
    {
        s.ShopRows[0].Init(1);
        Assert.Equal("6元", s.ShopRows[0].BuyButtonText.text);
        s.ShopRows[0].gameObject.SendMessage("BuyOnClick");
        Assert.Equal("一堆金币", ShopManage.Instance.ConfirmNameText.text);
        // The payment result is set before the confirm click so that the purchase succeeds. Shop
        // id 1 should then bring coins to 5500.
        PayBuild.PayBuildPayManage.Instance.Result = "Success";
        ShopManage.Instance.gameObject.SendMessage("SureOnClick");
        Assert.Equal(5500, Coins);
        Assert.False(ShopManage.Instance.SecondConfirmBuyBox.gameObject.activeSelf);
    }

    [Fact]
    public void GiftPopupSellsStrengthAndDoubleCoin()
    {
        PayBuild.PayBuildPayManage.Instance.Result = "Success";
        // Init(3) sets up the strength gift. Confirming it should set strength to 15, and the
        // popup should close within 0.4.
        s.GiftPopup.Init(3);
        Assert.Equal("\"8元领取\"即可获得体力礼包", s.GiftPopup.DescText.text);
        s.GiftPopup.Show();
        s.GiftPopup.gameObject.SendMessage("ConfirmBtOnClick");
        Assert.Equal(15, p.GetStrength());
        Host.Run(0.4f);
        Assert.False(s.GiftPopup.gameObject.activeSelf);
        // Init(4) sets up the double-coin gift, which shows no count. It is confirmed without
        // calling Show again.
        s.GiftPopup.Init(4);
        Assert.False(s.GiftPopup.GiftCount.gameObject.activeSelf);
        s.GiftPopup.gameObject.SendMessage("ConfirmBtOnClick");
        Assert.Equal(1, p.GetForeverMultipleCoin());
        Assert.False(DuplicateBoxManage.Instance.DoubleCoinObj.activeSelf);
    }

    [Fact]
    public void ChargeTipFliesThenGoesBackToThePool()
    {
        TipPoolManager.Instance.ShowTipsChongNeng(new Material());
        // Single throws unless exactly one tip is in the list, so the call must place exactly one.
        Transform tip = TipPoolManager.Instance.ChongNengList.Single();
        Host.Run(0.6f);
        // After 0.6 the tip should have reached (-145, 332, 0) and the collect effect should be
        // playing. By 2.0 in total, the tip is inactive and removed from the list.
        Assert.Equal(new Vector3(-145, 332, 0), tip.localPosition);
        Assert.True(PlayerInfo.Instance.CollectEffect.isPlaying);
        Host.Run(1.4f);
        Assert.Empty(TipPoolManager.Instance.ChongNengList);
        Assert.False(tip.gameObject.activeSelf);
    }

    [Fact]
    public void CountdownClipsTheBarAndHidesAtZero()
    {
        s.CountDown.StartCountDown(2f);
        Host.Run(1f);
        // Halfway through a 2-second countdown, the bar clip width should be 0.5, checked to one
        // decimal. Just past 2, the countdown hides.
        Assert.Equal(0.5f, s.CountDown.front.ClipRect.width, 1);
        Host.Run(1.1f);
        Assert.False(s.CountDown.gameObject.activeSelf);
    }

    [Fact]
    public void UpgradeGuideWalksThroughTheUpgrade()
    {
        s.Guide.Show();
        // Showing the guide disables the back key. BackOnClick turns it on again, hides the guide
        // and shows RebornGuide.
        Assert.False(GameBackClickManage.Instance.AndroidBackKeyEnable);
        s.Guide.gameObject.SendMessage("UpgradeOnClick");
        Assert.True(GameModelBox.Instance.gameObject.activeSelf);
        s.Guide.gameObject.SendMessage("SecondUpgradeOnClick");
        // The second upgrade click should store model state 2 for model 0, visible through a new
        // PlayerData, and clear the upgrade-guide flag.
        Assert.Equal(2, new PlayerData().GetModelState()[0]);
        Assert.False(p.GetShowUpgradeGuide());
        s.Guide.gameObject.SendMessage("BackOnClick");
        Assert.True(GameBackClickManage.Instance.AndroidBackKeyEnable);
        Assert.False(s.Guide.gameObject.activeSelf);
        Assert.True(RebornGuide.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void DebugKeysPlaySoundAndMusic()
    {
        // The A and D keys are expected to print a sound line and a music line, which the captured
        // log then contains.
        Host.Press(KeyCode.A);
        Host.Press(KeyCode.D);
        Assert.Contains("sound: BattleHeigh", log.ToString());
        Assert.Contains("music: GameBackground", log.ToString());
    }

    [Fact]
    public void BackKeyClosesTheLastBoxWhileEnabled()
    {
        s.KeyBox.Show();
        GameBackClickManage.Instance.AndroidBackKeyEnable = false;
        // With the back key disabled, Escape must leave the one open box in place. Once the key is
        // enabled, Escape closes it.
        Host.Press(KeyCode.Escape);
        Assert.Single(UIController.Instance.OpenBoxes);
        GameBackClickManage.Instance.AndroidBackKeyEnable = true;
        Host.Press(KeyCode.Escape);
        Assert.Empty(UIController.Instance.OpenBoxes);
    }
}
