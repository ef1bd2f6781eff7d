using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, on the scene the example loads.
/// </summary>
public class JobTests
{
    Scene s = Scene.Load();
    PlayerData p = PlayerData.Instance;

    [Fact]
    public void FirstGiftBoxGrantsItemsAndSaves()
    {
        s.GiftBox.Show();
        PlayerData saved = new PlayerData();
        Assert.Equal(new[] { 3, 2, 1, 88 }, new[] { saved.GetItemNum(PlayerData.ItemType.Magnet), saved.GetItemNum(PlayerData.ItemType.ProtectShield), saved.GetItemNum(PlayerData.ItemType.MustKill), saved.GetItemNum(PlayerData.ItemType.Jewel) });
        Assert.False(saved.GetFirstGift());
        Host.Run(0.6f);
        s.GiftBox.gameObject.SendMessage("CloseOnClick");
        Host.Run(0.4f);
        Assert.False(s.GiftBox.BodyTran.gameObject.activeSelf);
        Assert.Empty(UIController.Instance.OpenBoxes);
    }
}
