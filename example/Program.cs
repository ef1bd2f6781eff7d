// The start: does Unity's part for the game's scripts. It loads the scene that Scene builds, then
// runs each job on input of its own: calls what the rest of the game would call, presses buttons
// by SendMessage as 2D Toolkit's UI does, presses keys, runs frames, and prints what changed.
using System;
using System.Linq;
using System.Text;
using UnityEngine;

// UTF-8 output lets any non-ASCII text from the scripts or tables print as it is.
Console.OutputEncoding = Encoding.UTF8;
// Load must come first: it points the save folder at a new temporary directory, replaces the
// shared data objects and builds the scene, so each job below starts from a fresh install.
Scene s = Scene.Load();
// This is taken after Load, because Load assigns a new PlayerData to Instance; a reference taken
// before it would point at the discarded object.
PlayerData p = PlayerData.Instance;
// One 0.05 s step runs before any job, so the jobs start from a scene that has already stepped
// once.
Host.Step(0.05f);

void Job(string title)
{
    Console.WriteLine();
    Console.WriteLine("== " + title + " ==");
}

string Items()
{
    // Enum.GetValues lists ItemType in value order, and Skip(1) drops the lowest one. Each
    // remaining type prints with its count, then strength is added, so a grant shows up as changed
    // numbers.
    return string.Join(", ", Enum.GetValues<PlayerData.ItemType>().Skip(1).Select(t => t + " " + p.GetItemNum(t))) + ", strength " + p.GetStrength();
}

Job("1. Portrait: AoteJiazhuItem");
s.Aote.Init(3);
Console.WriteLine("Init(3): icon " + s.Aote.Icon.spriteName);
s.Aote.SetTextActive(false);
Console.WriteLine("SetTextActive(false): text shown " + s.Aote.text.activeSelf);
s.Aote.SetTextActive(true);
Console.WriteLine("SetTextActive(true): text shown " + s.Aote.text.activeSelf);

Job("2. Cursor blink: CursorFlash");
TextMesh cursor = s.Cursor.GetComponent<TextMesh>();
s.Cursor.gameObject.SetActive(true);
// The waits add up to 0, 0.4, 0.8, 1.05, 1.3 and 2.1 seconds after the cursor is shown. The first,
// zero-length run prints the alpha before any time has passed.
foreach (float t in new[] { 0f, 0.4f, 0.4f, 0.25f, 0.25f, 0.8f })
{
    Host.Run(t);
    Console.WriteLine("alpha " + cursor.color.a.ToString("F2"));
}

Job("3. Stage button: DuplicateClick");
// The second button is clicked first, so the check on the first button shows the selection moving
// away from the second one.
foreach (DuplicateClick button in s.StageButtons.Reverse())
{
    // SendMessage calls the handler by name, as 2D Toolkit's buttons do, so non-public handlers
    // are reached as well.
    button.gameObject.SendMessage("Click");
    Console.WriteLine(button.name + " clicked: selected stage is its own " + (DuplicateBoxManage.Instance.CurDuplicateItem == button.duplicateItemScript));
}

Job("4. Code prompt: EnptyLableControl");
TextMesh prompt = s.CodePrompt.GetComponent<TextMesh>();
s.CodePrompt.gameObject.SetActive(true);
// Fourteen reads 0.3 s apart cover 4.2 s; each text is printed before the step that follows it.
for (int i = 0; i < 14; i++)
{
    Console.Write("[" + prompt.text + "] ");
    Host.Run(0.3f);
}
s.CodePrompt.gameObject.SetActive(false);
// The text is kept at the moment of disabling, to compare with the text after one more second
// while inactive.
string stopped = prompt.text;
Host.Run(1f);
Console.WriteLine();
Console.WriteLine("disabled at [" + stopped + "], 1 s later [" + prompt.text + "]");

Job("5. First gift box: FirstGiftBox");
BlackBGControl bg = BlackBGControl.Instance;
// The event layer is put on Dialog and a depth-19 backdrop is put on the UI layer, so the first
// print shows a box opening over that state and later prints show what Show and close change.
EventLayerController.Instance.SetEventLayer(EventLayer.Dialog);
bg.ShowBlackBG(19, 0f, 0.5f, EventLayer.UI);
Console.WriteLine("from a dialog: event layer " + EventLayerController.Instance.CurEventLayer + ", backdrop " + bg.CurBgLayer + " on " + bg.CurLayer);
s.GiftBox.Show();
Host.Run(0.6f);
// The two values labelled saved come from a new PlayerData object, not from the live p.
Console.WriteLine("Show: " + Items() + "; saved first-gift flag " + new PlayerData().GetFirstGift() + ", saved jewels " + new PlayerData().GetItemNum(PlayerData.ItemType.Jewel));
Console.WriteLine("box at " + s.GiftBox.transform.localPosition + " scale " + s.GiftBox.transform.localScale + ", backdrop " + bg.CurBgLayer + " on " + bg.CurLayer + " alpha " + bg.BG.color.a + ", open boxes " + UIController.Instance.OpenBoxes.Count);
// The 0.4 s run gives any closing tween time to finish before the state is printed.
s.GiftBox.gameObject.SendMessage("CloseOnClick");
Host.Run(0.4f);
Console.WriteLine("close: body shown " + s.GiftBox.BodyTran.gameObject.activeSelf + ", box at " + s.GiftBox.transform.localPosition + ", event layer " + EventLayerController.Instance.CurEventLayer + ", backdrop shown " + bg.gameObject.activeSelf + " (" + bg.CurBgLayer + " on " + bg.CurLayer + ")");
// The second opening starts from the UI layer and is closed with the back key instead of the close
// button, and the items are printed again afterwards.
EventLayerController.Instance.SetEventLayer(EventLayer.UI);
s.GiftBox.Show();
Host.Run(0.6f);
// Escape reaches GameBackClickManage.Update. That calls Back on the last entry of
// UIController.OpenBoxes, but only while the back key is enabled and a box is open.
Host.Press(KeyCode.Escape);
Host.Run(0.4f);
Console.WriteLine("shown from the UI layer, back key: body shown " + s.GiftBox.BodyTran.gameObject.activeSelf + ", event layer " + EventLayerController.Instance.CurEventLayer + ", backdrop shown " + bg.gameObject.activeSelf + "; granted again: " + Items());

Job("6. Exchange code: KeyConversionControl");
tk2dUITextInput input = s.KeyBox.KeyInput.GetComponent<tk2dUITextInput>();
EasyFontTextMesh hint = s.KeyBox.DisableKeyHint.GetComponent<EasyFontTextMesh>();
// Index order matches the field numbers, so the index found below, plus one, names the reward
// field.
Transform[] rewards = { s.KeyBox.reward1, s.KeyBox.reward2, s.KeyBox.reward3, s.KeyBox.reward4 };
s.KeyBox.Show();
Host.Run(0.6f);
Console.WriteLine("Show: box at " + s.KeyBox.transform.localPosition + ", backdrop " + bg.CurBgLayer + " on " + bg.CurLayer);
// The list repeats "gold5000" and ends with "nosuchcode" and "Gold-5000", which differs from the
// first code in case and by a hyphen.
foreach (string key in new[] { "gold5000", "gold8000", "magnet32", "jewel50", "gold5000", "nosuchcode", "Gold-5000" })
{
    // The text is put on the input component before the confirm handler runs, as typing would.
    input.Text = key;
    s.KeyBox.gameObject.SendMessage("SureBtOnClick");
    Host.Run(0.3f);
    // FindIndex gives -1 when no reward is active, but a reward is only named while the award
    // panel is shown; index 2, for example, prints as reward3.
    int shown = Array.FindIndex(rewards, r => r.gameObject.activeSelf);
    Console.WriteLine("typed " + key + ": award panel " + (s.KeyBox.Award.gameObject.activeSelf ? "shown with reward" + (shown + 1) : "hidden") + ", hint " + (hint.gameObject.activeSelf ? "[" + hint.text + "] alpha " + hint.FontColorTop.a : "hidden") + "; " + Items());
    // When the award panel is up, its button is pressed; otherwise one more second passes to show
    // whether the hint hides on its own.
    if (s.KeyBox.Award.gameObject.activeSelf)
    {
        s.KeyBox.gameObject.SendMessage("GetAwardOnClick");
        Console.WriteLine("  award button: panel shown " + s.KeyBox.Award.gameObject.activeSelf + ", event layer " + EventLayerController.Instance.CurEventLayer + ", backdrop " + bg.CurBgLayer + " on " + bg.CurLayer);
    }
    else
    {
        Host.Run(1f);
        Console.WriteLine("  1 s later the hint is shown " + hint.gameObject.activeSelf);
    }
}
// Coins are read from a new PlayerData object, as the saved values in the gift job are.
Console.WriteLine("saved: " + new PlayerData().GetItemNum(PlayerData.ItemType.Coin) + " coins");
s.KeyBox.gameObject.SendMessage("CloseKeyConversionBoxOnClick");
Host.Run(0.4f);
Console.WriteLine("close: box at " + s.KeyBox.transform.localPosition + ", backdrop shown " + bg.gameObject.activeSelf + ", event layer " + EventLayerController.Instance.CurEventLayer);

Job("7. Achievement rows: NewAchievementItem");
// Ids and counts pair by position: row 1 gets id 1002 with count 3, and row 4 gets id 4003 with
// count 2500.
int[] ids = { 1002, 2001, 3001, 4003 };
long[] counts = { 3, 1, 6000, 2500 };
for (int i = 0; i < 4; i++)
{
    // Slot i's count is stored before row i's Init, so each row is set up with its count already
    // in place.
    p.SetNewAchievementCurrentNum(i, counts[i]);
    s.AchievementRows[i].Init(ids[i], i);
}
// RefreshInfo sets the badge to the number of achievement states equal to 1.
NewAchievementBox.Instance.RefreshInfo();
void Row(string what, int i)
{
    NewAchievementItem r = s.AchievementRows[i];
    Console.WriteLine(what + ": " + r.Name.text + " [" + r.IconName.spriteName + " x" + r.IconName.scale.x + "] " + r.Des.text + ", reward coin " + r.Coin.text + " jewel " + r.Jewel.text + ", " + r.countText.text + " bar " + r.ProgressBarTran.GetComponent<ProgressBar>().Bar.ClipRect.width.ToString("F2") + ", button " + (r.AwardBtn.GetComponent<Collider>().enabled ? "on" : "off") + " [" + r.AwardBtn.transform.GetChild(0).GetComponent<EasyFontTextMesh>().text + "], stars " + r.StarsObj.Count(o => o.activeSelf));
}
for (int i = 0; i < 4; i++)
{
    Row("row " + (i + 1), i);
}
Console.WriteLine("badge " + DuplicateBoxManage.Instance.NewAchievementCornerScr.Times + "; " + Items());
// Row 3 is claimed twice, so the second press shows what a repeated claim does to the row, the
// badge and the items.
foreach (int i in new[] { 0, 1, 2, 2, 3 })
{
    s.AchievementRows[i].gameObject.SendMessage("GetBtn");
    Host.Run(0.5f);
    Row("claim row " + (i + 1), i);
    Console.WriteLine("  badge " + DuplicateBoxManage.Instance.NewAchievementCornerScr.Times + " (shown " + DuplicateBoxManage.Instance.NewAchievementCornerScr.gameObject.activeSelf + "); " + Items());
}

Job("8. Shop rows: ShopItem");
// The event switch is turned on before the rows' Init, so the rows are built with it on.
AndroidConfigureAgent.Instance.OpenActivity = true;
int[] shopIds = { 1, 2, 5, 4 };
for (int i = 0; i < 4; i++)
{
    ShopItem r = s.ShopRows[i];
    r.Init(shopIds[i]);
    Console.WriteLine(r.NameText.text + " [" + r.IconSprite.spriteName + "]: button " + r.BuyButtonText.text + ", buy " + r.BuyCountText.text + " " + (r.BuyIconSprite.gameObject.activeSelf ? r.BuyIconSprite.spriteName + " at x " + r.BuyIconSprite.transform.localPosition.x : "no icon") + ", gift " + (r.GiftCountText.gameObject.activeSelf ? r.GiftCountText.text : "hidden") + " " + (r.GiftIconSprite.gameObject.activeSelf ? r.GiftIconSprite.spriteName : "no icon") + ", +20% sign " + r.Plus20Percent.gameObject.activeSelf);
}
// Only the first two rows are bought; because Scene.Load set the billing result to "Fail", each
// confirmed purchase meets a refused payment.
foreach (ShopItem r in s.ShopRows.Take(2))
{
    r.gameObject.SendMessage("BuyOnClick");
    Console.WriteLine("buy " + r.NameText.text + ": confirm box shown " + ShopManage.Instance.SecondConfirmBuyBox.gameObject.activeSelf + " at " + ShopManage.Instance.SecondConfirmBuyBox.localPosition + " for " + ShopManage.Instance.ConfirmNameText.text);
    // The confirm button belongs to the shop rather than the row, so the message goes to
    // ShopManage's object.
    ShopManage.Instance.gameObject.SendMessage("SureOnClick");
    Console.WriteLine("  confirmed, billing refused: " + Items() + ", confirm box shown " + ShopManage.Instance.SecondConfirmBuyBox.gameObject.activeSelf);
}

Job("9. Gift popup: ShopItemShowBox");
// One popup is reused for ids 3 and 4; each pass initialises it, shows it, confirms, and closes
// it.
foreach (int id in new[] { 3, 4 })
{
    ShopItemShowBox box = s.GiftPopup;
    box.Init(id);
    box.Show();
    Host.Run(0.6f);
    Console.WriteLine("Init(" + id + ") and Show: title " + box.TitleText.spriteName + ", text [" + box.DescText.text + "], button [" + box.GetBtText.text + "], extra [" + box.AddCount.text + "], icon " + box.GiftType.spriteName + ", count " + (box.GiftCount.gameObject.activeSelf ? box.GiftCount.text : "hidden") + ", close " + box.CloseBtSprite.spriteName + " x" + box.CloseBtSprite.scale.x + ", touch " + box.ButtonCollider.size + ", scale " + box.transform.localScale + ", backdrop " + bg.CurBgLayer);
    box.gameObject.SendMessage("ConfirmBtOnClick");
    Console.WriteLine("  confirm, billing refused: " + Items() + ", double coin " + p.GetForeverMultipleCoin() + ", popup shown " + box.gameObject.activeSelf);
    box.gameObject.SendMessage("CloseBtOnClick");
    Host.Run(0.4f);
    Console.WriteLine("  close: popup shown " + box.gameObject.activeSelf + ", event layer " + EventLayerController.Instance.CurEventLayer);
}

Job("10. Charge tip: TipsChongNeng");
// The material is named so the print after the run can tell which material ended up on the tip.
Material blue = new Material { name = "chongneng_blue" };
// One tip is shown per state, Roll then Jump; the print reads the start position of the tip last
// added to ChongNengList.
foreach (PlayerState state in new[] { PlayerState.Roll, PlayerState.Jump })
{
    GameData.Instance.CurPlayerState = state;
    TipPoolManager.Instance.ShowTipsChongNeng(blue);
    Console.WriteLine(state + ": tip starts at " + TipPoolManager.Instance.ChongNengList.Last().localPosition);
}
// The road is set before time runs, so the tips move on the tunnel road and the third tip is shown
// there.
GameData.Instance.CurPlayerRoadState = PlayerRoadState.TunnelRoad;
Host.Run(0.6f);
Console.WriteLine("0.6 s: tips at " + string.Join(" ", TipPoolManager.Instance.ChongNengList.Select(t => t.localPosition)) + ", material " + s.Tips[0].chengNeng2.GetComponent<Renderer>().material.name + ", collect effect playing " + PlayerInfo.Instance.CollectEffect.isPlaying);
// This brings the time since the first two tips to 2 seconds.
Host.Run(1.4f);
Console.WriteLine("2 s: tips listed " + TipPoolManager.Instance.ChongNengList.Count + ", tips shown " + s.Tips.Count(t => t.gameObject.activeSelf));
TipPoolManager.Instance.ShowTipsChongNeng(blue);
Console.WriteLine("in the tunnel: a pooled tip starts at " + TipPoolManager.Instance.ChongNengList.Last().localPosition);

Job("11. Countdown bar: UIProgress");
s.CountDown.StartCountDown(2f);
Host.Run(1f);
Console.WriteLine("StartCountDown(2), 1 s: bar " + s.CountDown.front.ClipRect.width.ToString("F2"));
// The bar is printed after 1 s of a 2 s countdown and again after a paused second, so the two
// widths can be compared.
GameData.Instance.IsPause = true;
Host.Run(1f);
Console.WriteLine("paused 1 s: bar " + s.CountDown.front.ClipRect.width.ToString("F2"));
GameData.Instance.IsPause = false;
// With 1.1 s more, the unpaused time reaches 2.1 s, just past the 2 s given to StartCountDown.
Host.Run(1.1f);
Console.WriteLine("1.1 s more: bar shown " + s.CountDown.gameObject.activeSelf);

Job("12. Upgrade guide: UpgradeGuide");
s.Guide.Show();
Host.Run(0.5f);
Console.WriteLine("Show: back key on " + GameBackClickManage.Instance.AndroidBackKeyEnable + ", reborn hint shown " + RebornBox.Instance.HintText.gameObject.activeSelf + ", guide layer " + GameEventLayerController.Instance.CurEventLayer + ", hand at " + s.Guide.Hand.localPosition);
// The guide's buttons are pressed in order: upgrade, second upgrade, then back, each followed by a
// print.
s.Guide.gameObject.SendMessage("UpgradeOnClick");
Host.Run(0.5f);
Console.WriteLine("upgrade: model box shown " + GameModelBox.Instance.gameObject.activeSelf + ", second button shown " + s.Guide.SecondUpgradeBtn.activeSelf + ", hand at " + s.Guide.Hand.localPosition + " turned " + s.Guide.Hand.localRotation.eulerAngles.z + ", backdrop on " + bg.CurLayer);
s.Guide.gameObject.SendMessage("SecondUpgradeOnClick");
// The model level is read from the live p and from a new PlayerData, to compare the value in
// memory with the saved one.
Console.WriteLine("second upgrade: model level " + p.GetModelState()[0] + ", saved level " + new PlayerData().GetModelState()[0] + ", guide flag " + p.GetShowUpgradeGuide() + ", back button shown " + s.Guide.BackBtn.activeSelf);
s.Guide.gameObject.SendMessage("BackOnClick");
Console.WriteLine("back: back key on " + GameBackClickManage.Instance.AndroidBackKeyEnable + ", model box shown " + GameModelBox.Instance.gameObject.activeSelf + ", guide shown " + s.Guide.gameObject.activeSelf + ", reborn guide shown " + RebornGuide.Instance.gameObject.activeSelf);

Job("13. Debug keys: test");
// The job prints nothing of its own; it only presses A and then D for the test component made in
// Scene.
Host.Press(KeyCode.A);
Host.Press(KeyCode.D);

Job("14. Back key: GameBackClickManage");
s.KeyBox.Show();
// With the back key off, the first condition in GameBackClickManage.Update fails, so Escape leaves
// the code box open.
GameBackClickManage.Instance.AndroidBackKeyEnable = false;
Host.Press(KeyCode.Escape);
Console.WriteLine("back key off: open boxes " + UIController.Instance.OpenBoxes.Count);
GameBackClickManage.Instance.AndroidBackKeyEnable = true;
// With the key back on, Escape calls Back on the last open box, and the 0.4 s run lets it move
// away before its position is printed.
Host.Press(KeyCode.Escape);
Host.Run(0.4f);
Console.WriteLine("back key on: open boxes " + UIController.Instance.OpenBoxes.Count + ", code box at " + s.KeyBox.transform.localPosition);
