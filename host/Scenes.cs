// The scenes' builders: each makes its scene's objects and prefabs and joins the behaviours' fields, as the scene would.
using System.Reflection;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code. Obj, Btn and Prefab record every object by name, and Add lists every
/// behaviour. Build then runs Join to fill the behaviours' fields from those two tables, so a
/// builder only has to create things with the names and types those fields expect.
/// </summary>
public static class Scenes
{
    // GAME_AD_URL, else a file URL of stubs/ads/, which stands in for the ad server.
    public static string AdBaseUrl = Environment.GetEnvironmentVariable("GAME_AD_URL") ?? FindAds();

    /// <summary>
    /// Object by name for the scene being built. A later object with the same name replaces the
    /// earlier entry, and Join looks fields up here by their names.
    /// </summary>
    static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
    /// <summary>
    /// Behaviours in the order they were added. Join and MainScene's Get both take the first one of
    /// a matching type, so this order decides ties.
    /// </summary>
    static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

    public static void Register()
    {
        // Each builder runs inside Build, so it starts from empty tables and ends with its fields
        // joined.
        Engine.RegisterScene("0_Top", () => Build(TopScene));
        Engine.RegisterScene("1_main", () => Build(MainScene));
        Engine.RegisterScene("3_End", () => Build(EndScene));
    }

    static void TopScene()
    {
        GameObject holder = Obj("Controllers");
        Navigator navigator = Add<Navigator>(holder);
        SnsController sns = Add<SnsController>(holder);
        Add<ClearDetailMaker>(holder);
        MoreAppBtnController more = Add<MoreAppBtnController>(holder);

        GameObject title = Obj("Title");
        title.AddComponent<Text>().text = "脱出ゲーム";
        Add<TextLocalizer>(title).textEnglish = "Escape Game";
        GameObject keyVisual = Obj("KeyVisual");
        keyVisual.AddComponent<RawImage>();
        Add<StreamingImageImporter>(keyVisual).fileName = "twitterImg_s.jpg";
        Btn("BtnStart", null, () => navigator.NavigateTo(1));
        Btn("BtnShare", null, sns.BtnShareAtTopPageClicked);

        // The button is made first and SelfAd becomes its child, so the image is printed indented
        // under the button it belongs to.
        GameObject selfAd = Obj("SelfAd", Btn("BtnSelfAd", null, more.BtnSelfAdTouched));
        selfAd.AddComponent<RawImage>();
        Add<ImageDownloaderLoc>(selfAd).url = AdBaseUrl;
        GameObject newAppIcon = Obj("NewAppIcon", Btn("BtnNewAppIcon", null, more.BtnNewAppIconTouched));
        newAppIcon.AddComponent<RawImage>();
        Add<ImageDownloader>(newAppIcon).url = AdBaseUrl + "icon.png";
        Action[] icons = { more.BtnIcon0Touched, more.BtnIcon1Touched, more.BtnIcon2Touched, more.BtnIcon3Touched, more.BtnIcon4Touched };
        for (int i = 0; i < icons.Length; i++) Btn("BtnIcon" + i, null, icons[i]);

        // 部屋のプレビュー: 表示中の絵 Image/11 と、スライドする絵のプレハブ
        GameObject preview = Obj("RoomPreview");
        preview.GetComponent<RectTransform>().sizeDelta = new Vector2(640f, 640f);
        AnimationController4 slide = Add<AnimationController4>(preview);
        Obj("ImageMainFix", preview).AddComponent<Image>().sprite = Resources.Load<Sprite>("Image/11");
        Obj("Movebase", preview);
        Btn("BtnPreviewLeft", preview, slide.BtnLeftPushed);
        Btn("BtnPreviewRight", preview, slide.BtnRightPushed);
        // Slide prefabs: MaskLeft and MaskRight sit one preview width (640) to either side of
        // MaskMain, matching the 640x640 preview.
        Prefab("ImageMain").AddComponent<Image>();
        Prefab("MaskMain");
        Prefab("MaskLeft").GetComponent<RectTransform>().anchoredPosition = new Vector2(-640f, 0f);
        Prefab("MaskRight").GetComponent<RectTransform>().anchoredPosition = new Vector2(640f, 0f);
    }

    static void EndScene()
    {
        GameObject holder = Obj("Controllers");
        Add<ClearController>(holder);
        Add<ClearDetailMaker>(holder);
        SnsController sns = Add<SnsController>(holder);
        Navigator navigator = Add<Navigator>(holder);
        Obj("ResultLabel").AddComponent<Text>();
        Btn("BtnShare", null, sns.BtnShareAtGameClearClicked);
        Btn("BtnTop", null, () => navigator.NavigateTo(0));
    }

    static void MainScene()
    {
        GameObject holder = Obj("Controllers");
        // Add is generic and private, so it is called by reflection for each type in this list.
        // The list's order becomes the order in behaviours.
        foreach (Type type in new[] { typeof(StartController), typeof(MainViewMaker), typeof(Subroutine), typeof(TouchEachController),
            typeof(TouchPassController), typeof(DetailViewMaker), typeof(DetailViewPartsMaker), typeof(PartsViewMaker), typeof(LayerController),
            typeof(ItemController), typeof(TextMaker), typeof(EventManager), typeof(BtnTouchController), typeof(RevertController),
            typeof(SetController), typeof(SnsController), typeof(ClearDetailMaker) })
            typeof(Scenes).GetMethod(nameof(Add), BindingFlags.NonPublic | BindingFlags.Static).MakeGenericMethod(type).Invoke(null, new object[] { holder });
        // First throws when no behaviour of that type was added, so every type asked for below
        // must be in the list above.
        T Get<T>() => behaviours.OfType<T>().First();

        GameObject panel = Obj("MainPanel");
        panel.GetComponent<RectTransform>().offsetMax = new Vector2(0f, -100f);
        Obj("MainViewBase", panel);
        Obj("MainViewBaseBehind", panel);
        Obj("ExplainLabel").AddComponent<Text>();
        GameObject turn = Obj("BtnTurn");
        Btn("BtnLeft", turn, Get<BtnTouchController>().BtnLeftTouched);
        Btn("BtnRight", turn, Get<BtnTouchController>().BtnRightTouched);
        Btn("BtnRevert", null, Get<RevertController>().BtnRevertTouched);
        Btn("TouchBlockButton", null, () => { });
        ItemController items = Get<ItemController>();
        for (int i = 0; i <= 5; i++)
        {
            // A copy for each pass: without it the lambdas would share i and all pass 6, its value
            // after the loop.
            int number = i;
            GameObject itemBtn = Btn("ItemBtn" + i, null, () => items.itemBtnTouched(number));
            // Alpha 0 makes the slot's own image invisible; Host prints it as image (alpha 0).
            itemBtn.AddComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            Obj("Item" + i, itemBtn).AddComponent<Image>().sprite = Resources.Load<Sprite>("Item/_item01/_blank");
        }
        GameObject largeBack = Obj("ItemLargeBack");
        // ItemLarge is also filed under largeImg, so a field with that name finds it in Join.
        named["largeImg"] = Btn("ItemLarge", largeBack, items.itemLargeTouched);
        named["largeImg"].AddComponent<Image>();
        Btn("BtnItemLargeClose", largeBack, items.itemLargeCloseTouched);

        SetController set = Get<SetController>();
        GameObject howTo = Obj("HowToPanel");
        howTo.AddComponent<Image>();
        Btn("BtnHowToX", howTo, set.BtnHowToXTouched);
        // Deactivated after its buttons are added. Host's Print stops at an inactive object, so
        // neither it nor its children are printed.
        howTo.SetActive(false);
        Btn("BtnMenu", null, set.BtnMenuTouched);
        GameObject setPanel = Obj("SetPanel");
        setPanel.AddComponent<Image>();
        Btn("BtnX", setPanel, set.BtnXTouched);
        Btn("BtnHowTo", setPanel, set.BtnHowToTouched);
        Btn("BtnHome", setPanel, set.BtnHomeTouched);
        Btn("BtnReview", setPanel, set.BtnReviewTouched);
        Btn("BtnHint", setPanel, set.BtnHintTouched);
        Btn("BtnReset", setPanel, set.BtnResetTouched);
        Btn("BtnShare", setPanel, Get<SnsController>().BtnShareAtGamePlayingClicked);
        setPanel.SetActive(false);
        Obj("NendAdHeaderBanner").AddComponent<NendAdBanner>();
        foreach (string group in new[] { "FadeOutBlack", "d12doorOpen1", "d12doorOpen2", "FadeInWhiteGp" })
            Obj(group).AddComponent<CanvasGroup>().alpha = 0f;

        // Prefabs are registered by name like scene objects, so Join can hand them to fields too.
        GameObject buttonFlex = Prefab("ButtonFlex");
        buttonFlex.AddComponent<Image>();
        buttonFlex.AddComponent<Button>();
        Prefab("BaseObject");
        foreach (string view in new[] { "MainView", "MainViewR", "MainViewL", "RawImage" })
            Prefab(view).AddComponent<RawImage>();
    }

    /// <summary>
    /// Clears the tables, runs the builder, then joins. Joining last lets a field find objects made
    /// after its behaviour was added.
    /// </summary>
    static void Build(Action builder)
    {
        named.Clear();
        behaviours.Clear();
        builder();
        Join();
    }

    // Sets each behaviour's object fields, public or [SerializeField]: to the behaviour of that type in
    // the scene, else to the object of the field's name, or its component of the field's type.
    static void Join()
    {
        // Example: ClearController's CdM is typed ClearDetailMaker, so it gets that behaviour.
        // ResultLabel is a Text, which no behaviour is, so the object named ResultLabel gives its
        // Text component. A name match whose object lacks the component gives null, and the field
        // keeps its value.
        foreach (MonoBehaviour behaviour in behaviours)
            foreach (FieldInfo field in behaviour.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                // Only fields Unity would serialize are joined: public ones and those marked
                // SerializeField.
                if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
                object value = behaviours.FirstOrDefault(field.FieldType.IsInstanceOfType);
                if (value == null && named.TryGetValue(field.Name, out GameObject obj))
                    value = field.FieldType == typeof(GameObject) ? obj : obj.GetComponent(field.FieldType);
                if (value != null) field.SetValue(behaviour, value);
            }
    }

    static GameObject Obj(string name, GameObject parent = null)
    {
        GameObject obj = new GameObject(name);
        if (parent != null) obj.transform.SetParent(parent.transform, false);
        return named[name] = obj;
    }

    static GameObject Btn(string name, GameObject parent, Action tap)
    {
        GameObject obj = Obj(name, parent);
        obj.AddComponent<Button>().onClick.AddListener(tap);
        return obj;
    }

    static GameObject Prefab(string name)
    {
        GameObject obj = Obj(name);
        Engine.MakePrefab(obj);
        return obj;
    }

    /// <summary>
    /// Listing the behaviour here is what lets Join fill its fields and lets other behaviours'
    /// fields point at it.
    /// </summary>
    static T Add<T>(GameObject obj) where T : MonoBehaviour, new()
    {
        T behaviour = obj.AddComponent<T>();
        behaviours.Add(behaviour);
        return behaviour;
    }

    static string FindAds()
    {
        // Walks up from the program's folder toward the root and takes the first ancestor holding
        // stubs/ads. The URI ends with a slash so a file name can be appended, as icon.png is.
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "stubs", "ads"))) return new Uri(Path.Combine(dir.FullName, "stubs", "ads") + "/").AbsoluteUri;
        return "";
    }
}
