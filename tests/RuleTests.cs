/*
 * Checks the branches behind those screens on the same SceneTest base: exchange-code results,
 * achievement claim outcomes, paid and unpaid shop purchases, dialog-layer restoring, pause
 * handling, tip heights per runner state and a save-and-reload round trip. Expected totals build
 * up within each test, so every assert depends on the steps before it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests : SceneTest
{
    [Fact]
    public void ExchangeCodeResults()
    {
        Transform[] rewards = { s.KeyBox.reward1, s.KeyBox.reward2, s.KeyBox.reward3, s.KeyBox.reward4 };
        // Result "0" shows the disabled-code hint and no award.
        s.KeyBox.CallBack("0");
        Assert.True(s.KeyBox.DisableKeyHint.gameObject.activeSelf);
        Assert.False(s.KeyBox.Award.gameObject.activeSelf);
        // Totals after results 1 to 4 in turn. Result 1 adds 5000 coins, result 2 adds 8000 (5000
        // to 13000), result 3 adds 3 magnets and 2 shields, and result 4 adds 50 jewels.
        int[][] granted =
        {
            new[] { 5000, 0, 0, 0 }, new[] { 13000, 0, 0, 0 }, new[] { 13000, 0, 3, 2 }, new[] { 13000, 50, 3, 2 }
        };
        for (int result = 1; result <= 4; result++)
        {
            s.KeyBox.CallBack(result.ToString());
            Assert.Equal(granted[result - 1], new[] { Coins, Jewels, p.GetItemNum(PlayerData.ItemType.Magnet), p.GetItemNum(PlayerData.ItemType.ProtectShield) });
            // FindIndex returns the first active reward, so reward result-1 must be shown and
            // every earlier slot hidden.
            Assert.Equal(result - 1, System.Array.FindIndex(rewards, r => r.gameObject.activeSelf));
            Assert.Equal(DialogCameraLayerControl.DialogEventLayer.SecondDialog, DialogCameraLayerControl.Instance.CurDialogEventLayer);
        }
        s.KeyBox.Award.gameObject.SetActive(false);
        // An unknown result such as "9" must leave the award hidden and the stored coins at 13000.
        s.KeyBox.CallBack("9");
        Assert.False(s.KeyBox.Award.gameObject.activeSelf);
        Assert.Equal(13000, new PlayerData().GetItemNum(PlayerData.ItemType.Coin));
    }

    [Fact]
    public void AchievementClaimBranches()
    {
        Claim(0, 1001, 3);
        Claim(1, 2001, 2);
        Claim(2, 3001, 1500);
        Claim(3, 4001, 800);
        long[] counts = Enumerable.Range(0, 4).Select(p.GetNewAchievementCurrentNum).ToArray();
        // Expected remaining progress after each claim. Slot 0 drops from 3 to 1, slot 1 from 2 to
        // 0 and slot 3 from 800 to 0, while slot 2 keeps 1500.
        Assert.Equal(new long[] { 1, 0, 1500, 0 }, counts);
        // With model 0 at state 5, a direct GetBtn call on row 1 should raise its progress from 0
        // to 1.
        p.GetModelState()[0] = 5;
        s.AchievementRows[1].GetBtn();
        Assert.Equal(1, p.GetNewAchievementCurrentNum(1));
        Claim(3, 4003, 2000);
        // Claiming 4003 with progress 2000 records 4003 as claimed for slot 3. Re-initialising the
        // row then shows the claimed label, disables its collider and lights three stars.
        Assert.Equal(4003, p.GetNewAchievementAreadyIsGet(3));
        s.AchievementRows[3].Init(4003, 3);
        Assert.Equal("已领取", s.AchievementRows[3].AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text);
        Assert.False(s.AchievementRows[3].AwardBtn.GetComponent<Collider>().enabled);
        Assert.Equal(3, s.AchievementRows[3].StarsObj.Count(o => o.activeSelf));
    }

    /// <summary>
    /// Runs one purchase: init the row, click buy, then confirm in the shared confirm box.
    /// </summary>
    void Buy(ShopItem row, int id)
    {
        row.Init(id);
        row.gameObject.SendMessage("BuyOnClick");
        ShopManage.Instance.gameObject.SendMessage("SureOnClick");
    }

    [Fact]
    public void ShopRowPaidBranches()
    {
        // With no success result set, the purchase grants nothing, so jewels stay at 0.
        Buy(s.ShopRows[1], 2);
        Assert.Equal(0, Jewels);
        PayBuild.PayBuildPayManage.Instance.Result = "Success";
        Buy(s.ShopRows[1], 2);
        Assert.Equal(100, Jewels);
        AndroidConfigureAgent.Instance.OpenActivity = true;
        // With the activity flag on, the same purchase grants 120 instead of 100 (100 plus 20
        // percent), bringing jewels to 220, and the bonus marker appears.
        Buy(s.ShopRows[1], 2);
        Assert.Equal(220, Jewels);
        Assert.True(s.ShopRows[1].Plus20Percent.gameObject.activeSelf);
        // Shop id 5 adds 20 strength and 10 jewels, so the total goes from 220 to 230.
        Buy(s.ShopRows[2], 5);
        Assert.Equal(new[] { 20, 230 }, new[] { p.GetStrength(), Jewels });
        Buy(s.ShopRows[3], 4);
        Assert.Equal(1, p.GetForeverMultipleCoin());
        Assert.False(DuplicateBoxManage.Instance.DoubleCoinObj.activeSelf);
        // After double coin has been bought, Init(4) shows the activated label and disables the
        // buy button.
        s.ShopRows[3].Init(4);
        Assert.Equal("已激活", s.ShopRows[3].BuyButtonText.text);
        Assert.False(s.ShopRows[3].GetButton.enabled);
    }

    [Fact]
    public void ShopRowCountsAndIcons()
    {
        s.ShopRows[0].Init(1);
        // Id 1 places its buy icon at x 1 and its gift icon at x 7. Id 2 hides both its gift text
        // and its gift icon.
        Assert.Equal(new Vector3(1, 0, 0), s.ShopRows[0].BuyIconSprite.transform.localPosition);
        Assert.Equal(new Vector3(7, 0, 0), s.ShopRows[0].GiftIconSprite.transform.localPosition);
        Assert.Equal("送10%", s.ShopRows[0].GiftCountText.text);
        s.ShopRows[1].Init(2);
        Assert.False(s.ShopRows[1].GiftCountText.gameObject.activeSelf);
        Assert.False(s.ShopRows[1].GiftIconSprite.gameObject.activeSelf);
    }

    [Fact]
    public void FirstGiftBoxHidesBackToADialogOrNot()
    {
        BlackBGControl bg = BlackBGControl.Instance;
        EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
        bg.ShowBlackBG(19, 0f, 0.5f, EventLayer.UI);
        s.GiftBox.Show();
        // While the box is open, the black background layer is 59, which is 40 above the 19 it was
        // shown at.
        Assert.Equal(59, bg.CurBgLayer);
        s.GiftBox.Hide();
        Host.Run(0.4f);
        // Hiding from a dialog should restore the background exactly as before: active, layer 19,
        // UI layer, with the Dialog event layer kept.
        Assert.Equal(new object[] { true, 19, EventLayer.UI, EventLayer.Dialog }, new object[] { bg.gameObject.activeSelf, bg.CurBgLayer, bg.CurLayer, EventLayerController.Instance.CurEventLayer });
        EventLayerController.Instance.SetEventLayer(EventLayer.UI);
        s.GiftBox.Show();
        s.GiftBox.Hide();
        Host.Run(0.4f);
        // When the event layer was UI, hiding should remove the background and keep the event
        // layer at UI.
        Assert.False(bg.gameObject.activeSelf);
        Assert.Equal(EventLayer.UI, EventLayerController.Instance.CurEventLayer);
    }

    [Fact]
    public void CountdownFreezesWhilePaused()
    {
        s.CountDown.StartCountDown(2f);
        Host.Run(1f);
        float left = s.CountDown.front.ClipRect.width;
        GameData.Instance.IsPause = true;
        // The run of 3.0 is longer than the 1.0 left on the countdown, so only the pause can keep
        // the width unchanged and the object active.
        Host.Run(3f);
        Assert.Equal(left, s.CountDown.front.ClipRect.width);
        Assert.True(s.CountDown.gameObject.activeSelf);
    }

    [Fact]
    public void ChargeTipStartHeightPerRunnerState()
    {
        float[] heights = new float[4];
        for (int i = 0; i < 3; i++)
        {
            // PlayerState values 0, 1 and 2 should give start heights of -100, 0 and -150. The
            // tunnel road then gives 100, with state 2 still set.
            GameData.Instance.CurPlayerState = (PlayerState)i;
            s.Tips[0].PlayParticle(new Material());
            heights[i] = s.Tips[0].transform.localPosition.y;
        }
        GameData.Instance.CurPlayerRoadState = PlayerRoadState.TunnelRoad;
        s.Tips[0].PlayParticle(new Material());
        heights[3] = s.Tips[0].transform.localPosition.y;
        Assert.Equal(new float[] { -100, 0, -150, 100 }, heights);
    }

    [Fact]
    public void PlayerDataSavedAndReadBack()
    {
        p.AddItemNum(PlayerData.ItemType.MustKill, 4);
        p.AddStrength(7);
        p.SetForeverMultipleCoin(1);
        p.SetShowUpgradeGuide(false);
        p.GetModelState()[0] = 3;
        p.SetNewAchievementCurrentNum(1, 42);
        p.SetNewAchievementAreadyIsGet(2, 3003);
        p.SetNewAchievementState(3, 1);
        p.SaveData();
        // A separately built PlayerData must read back each value written to p before SaveData.
        PlayerData saved = new PlayerData();
        // The progress count is expected as the long 42L. Boxed values compare with Equals, and a
        // boxed int 42 does not equal a boxed long 42.
        Assert.Equal(new object[] { 4, 7, 1, false, 3, 42L, 3003, 1 }, new object[] { saved.GetItemNum(PlayerData.ItemType.MustKill), saved.GetStrength(), saved.GetForeverMultipleCoin(), saved.GetShowUpgradeGuide(), saved.GetModelState()[0], saved.GetNewAchievementCurrentNum(1), saved.GetNewAchievementAreadyIsGet(2), saved.GetNewAchievementState()[3] });
    }
}
