/*
 * Sets up a fresh game state and builds in code every scene object that the example and the tests
 * drive. Load first resets the shared state: a new temporary save folder, new PlayerData, GameData
 * and config objects, high quality, and a billing result of "Fail". It then hands Build to the
 * host to run. Build makes each object through Make, which adds the component and then calls Wire.
 * Wire uses reflection to fill each empty public field with a new child object, and recurses into
 * component fields. After the host has loaded the scene, Load hides three of the singletons.
 */
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part of the start: builds in code the scene objects the game's scripts expect and sets
/// their fields as the game's scene does. The example and the tests both load it.
/// </summary>
public class Scene
{
    public AoteJiazhuItem Aote;
    public CursorFlash Cursor;
    /// <summary>
    /// These array lengths set how many stage buttons, achievement rows, shop rows and tips Build
    /// makes, because its loops run to Length.
    /// </summary>
    public DuplicateClick[] StageButtons = new DuplicateClick[2];
    public EnptyLableControl CodePrompt;
    public FirstGiftBox GiftBox;
    public KeyConversionControl KeyBox;
    public NewAchievementItem[] AchievementRows = new NewAchievementItem[4];
    public ShopItem[] ShopRows = new ShopItem[4];
    public ShopItemShowBox GiftPopup;
    public TipsChongNeng[] Tips = new TipsChongNeng[2];
    public UIProgress CountDown;
    public UpgradeGuide Guide;
    public test DebugKeys;

    /// <summary>
    /// A new scene on a fresh install: no save, settings as shipped, billing unpaid.
    /// </summary>
    public static Scene Load()
    {
        // A new temporary directory on each Load means no save file exists yet, so every Load
        // starts as a first install.
        Application.persistentDataPath = Directory.CreateTempSubdirectory("game").FullName;
        // These run before Build, so scene scripts made during the load find the new objects
        // rather than ones left from an earlier Load.
        PlayerData.Instance = new PlayerData();
        GameData.Instance = new GameData();
        AndroidConfigureAgent.Instance = new AndroidConfigureAgent();
        QualitySetting.IsHighQuality = true;
        // Any purchase confirmed after this load sees a failed payment result.
        PayBuild.PayBuildPayManage.Instance.Result = "Fail";
        Scene scene = new Scene();
        // Build runs inside the host's scene load instead of being called directly here.
        Host.LoadScene(scene.Build);
        // Hidden once their singletons are awake.
        BlackBGControl.Instance.gameObject.SetActive(false);
        // GameModelBox is hidden through its own Hide, which only deactivates its object.
        GameModelBox.Instance.Hide();
        RebornGuide.Instance.gameObject.SetActive(false);
        return scene;
    }

    void Build()
    {
        // Singletons are made before the rows and boxes. In Unity, AddComponent on an active
        // object awakes it at once, so Instance is already set for anything built later.
        Make<EventLayerController>("EventLayerController");
        Make<DialogCameraLayerControl>("DialogCameraLayerControl");
        Make<GameEventLayerController>("GameEventLayerController");
        // The backdrop starts fully transparent, so the first ShowBlackBG fades in from alpha 0.
        Make<BlackBGControl>("BlackBG").BG.color = new Color(0f, 0f, 0f, 0f);
        Make<GameBackClickManage>("GameBackClickManage");
        Make<AudioManger>("AudioManger");
        Make<AndroidProxy>("AndroidProxy");
        Make<DuplicateBoxManage>("DuplicateBox");
        Make<NewAchievementBox>("NewAchievementBox");
        // The confirm box that Wire made starts hidden until a buy button opens it.
        Make<ShopManage>("Shop").SecondConfirmBuyBox.gameObject.SetActive(false);
        Make<GameModelBox>("GameModelBox");
        Make<GameUpgradeControl>("GameUpgradeControl");
        Make<RebornBox>("RebornBox");
        Make<RebornGuide>("RebornGuide");
        Make<PlayerInfo>("Player");

        TipPoolManager pool = Make<TipPoolManager>("TipPoolManager");
        pool.TipsChongNengPrefab = new GameObject("TipsChongNeng").transform;
        // The prefab is kept inactive; the two tips made next are handed to the pool's Despawn as
        // its spare tips.
        pool.TipsChongNengPrefab.gameObject.SetActive(false);
        for (int i = 0; i < Tips.Length; i++)
        {
            Tips[i] = Make<TipsChongNeng>("TipsChongNeng");
            // A Renderer is added because Wire only gives chengNeng2 a bare child, and the example
            // reads that renderer's material.
            Tips[i].chengNeng2.gameObject.AddComponent<Renderer>();
            pool.TipObjPool.Despawn(Tips[i].transform);
        }

        Aote = Make<AoteJiazhuItem>("AoteJiazhuItem");
        Cursor = Make<CursorFlash>("Cursor");
        // Wire fills fields only and adds no components to the object itself, so the TextMesh that
        // the example reads with GetComponent is added here.
        Cursor.gameObject.AddComponent<TextMesh>();
        Cursor.gameObject.SetActive(false);
        for (int i = 0; i < StageButtons.Length; i++)
        {
            StageButtons[i] = Make<DuplicateClick>("StageButton" + (i + 1));
        }
        CodePrompt = Make<EnptyLableControl>("EnptyLable");
        CodePrompt.gameObject.AddComponent<TextMesh>();
        CodePrompt.gameObject.SetActive(false);

        GiftBox = Make<FirstGiftBox>("FirstGiftBox");
        KeyBox = Make<KeyConversionControl>("KeyConversionBox");
        KeyBox.KeyInput.gameObject.AddComponent<tk2dUITextInput>();
        KeyBox.DisableKeyHint.gameObject.AddComponent<EasyFontTextMesh>();
        KeyBox.DisableKeyHint.gameObject.SetActive(false);
        KeyBox.Award.gameObject.SetActive(false);
        // The order of Boxes is the gift box, then the code box.
        Make<UIController>("UIController").Boxes = new UIBoxBase[] { GiftBox, KeyBox };

        for (int i = 0; i < AchievementRows.Length; i++)
        {
            NewAchievementItem row = AchievementRows[i] = Make<NewAchievementItem>("AchievementRow" + (i + 1));
            // AwardBtn is a GameObject field, so Wire gave it an empty child. Its collider and
            // sprite are added here, and "Text" becomes its first child, which the example reads
            // with GetChild(0).
            row.AwardBtn.AddComponent<BoxCollider>();
            row.AwardBtn.AddComponent<tk2dSprite>();
            Child(row.AwardBtn.transform, "Text").gameObject.AddComponent<EasyFontTextMesh>();
            // The ProgressBar is wired in turn, so its own fields, such as Bar, get objects as
            // well.
            Wire(row.ProgressBarTran.gameObject.AddComponent<ProgressBar>());
            foreach (GameObject star in row.StarsObj)
            {
                star.SetActive(false);
            }
        }
        for (int i = 0; i < ShopRows.Length; i++)
        {
            ShopRows[i] = Make<ShopItem>("ShopRow" + (i + 1));
            // Rows are spaced 130 units apart going down: y is 200, 70, -60 and -190 for i from 0
            // to 3.
            ShopRows[i].transform.localPosition = new Vector3(0, 200 - 130 * i, 0);
            ShopRows[i].Plus20Percent.gameObject.SetActive(false);
        }
        GiftPopup = Make<ShopItemShowBox>("ShopItemShowBox");
        CountDown = Make<UIProgress>("CountDown");
        Guide = Make<UpgradeGuide>("UpgradeGuide");
        DebugKeys = Make<test>("test");
    }

    static T Make<T>(string name) where T : Component
    {
        return Wire(new GameObject(name).AddComponent<T>());
    }

    /// <summary>
    /// Gives each empty public field an object of its own, a child named after the field, as a
    /// prefab holds its parts; a GameObject array gets three.
    /// </summary>
    static T Wire<T>(T c) where T : Component
    {
        // Only public instance fields are visited. Fields marked NonSerialized are skipped, such
        // as DuplicateBoxManage.CurDuplicateItem, which stays null, and any field that already
        // holds a value is kept.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.IsDefined(typeof(System.NonSerializedAttribute)) || f.GetValue(c) != null)
            {
                continue;
            }
            if (f.FieldType == typeof(GameObject[]))
            {
                // A GameObject array gets three children named after the field with 1, 2 and 3
                // appended, for example StarsObj1 to StarsObj3.
                f.SetValue(c, new[] { Child(c.transform, f.Name + 1).gameObject, Child(c.transform, f.Name + 2).gameObject, Child(c.transform, f.Name + 3).gameObject });
            }
            else if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(c, Child(c.transform, f.Name).gameObject);
            }
            else if (f.FieldType == typeof(Transform))
            {
                f.SetValue(c, Child(c.transform, f.Name));
            }
            else if (typeof(Component).IsAssignableFrom(f.FieldType))
            {
                // For component fields, the child gets a component of the field's own type and is
                // wired recursively. For example, NewAchievementCornerScr becomes a child with a
                // CornerMark, whose TimesText becomes a further child with an EasyFontTextMesh.
                // Fields of any other type keep their defaults.
                f.SetValue(c, Wire(Child(c.transform, f.Name).gameObject.AddComponent(f.FieldType)));
            }
        }
        return c;
    }

    static Transform Child(Transform parent, string name)
    {
        Transform child = new GameObject(name).transform;
        // Setting parent nests the new object under the component's object, the way a prefab holds
        // its parts.
        child.parent = parent;
        return child;
    }
}
