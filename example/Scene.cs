/*
 * Load registers a builder function for each GUI prefab path, then has Engine.LoadScene clear the
 * live objects, run Build and wake everything, so every behaviour in the scene has run Awake
 * before the first frame calls Start. The registered builders run only later, when a script
 * instantiates that prefab, so they can read singletons such as GuiManager.instance. Build, the
 * prefab builders and their helpers all create objects through Add, which makes a named GameObject
 * under a parent and returns its new component. Find and Click let the host drive the screens by
 * object name.
 */
using System.Linq;
using UnityEngine;
using RProject;

/// <summary>
/// Plays the Unity editor's part: builds the game's main scene in code and registers the GUI
/// prefabs under the paths the scripts load them from. A button is an object with a
/// UIButtonMessage that sends the screen's own handler to the screen.
/// </summary>
public static class Scene
{
    /// <summary>
    /// Paths are registered first so that any of them can be loaded from the first Awake or Start
    /// on; registering a path again replaces its builder.
    /// </summary>
    public static void Load()
    {
        Resources.Register("Prefabs/Gui/Menu", Menu);
        Resources.Register("Prefabs/Gui/BoostViewController", Boost);
        Resources.Register("Prefabs/Gui/Pause", Pause);
        Resources.Register("Prefabs/Gui/Setting", Setting);
        Resources.Register("Prefabs/Gui/Result", Result);
        Resources.Register("Prefabs/Gui/ScoreTable", ScoreTable);
        // The warning prefab is a bare root object; WarningController.SpawnWarnigObject reparents
        // each copy under itself and sets its side.
        Resources.Register("Prefabs/Warning", () => Add<WarningObjectController>("WarningObject", null).gameObject);
        Engine.LoadScene(Build);
    }

    /// <summary>The newest active object of that name, or null.</summary>
    public static GameObject Find(string name)
    {
        // Engine.objects is in creation order, so LastOrDefault picks the newest: with the Menu
        // and BoostShop screens both active, "Play" finds the shop's button. An object under an
        // inactive parent doesn't match.
        return Engine.objects.LastOrDefault(item => item.name == name && item.activeInHierarchy);
    }

    /// <summary>Selects the active object of that name and sends it OnClick; false when there is none.</summary>
    public static bool Click(string name)
    {
        GameObject go = Find(name);
        if (go == null)
        {
            return false;
        }
        // Set before the message goes out, so a handler reading UICamera.selectedObject during
        // OnClick sees this object; a button's UIButtonMessage then forwards its functionName to
        // its target.
        UICamera.selectedObject = go;
        go.SendMessage("OnClick");
        return true;
    }

    static void Build()
    {
        // ConfigManager.instance, which GameManager's Start uses, is set by its Awake, and
        // LoadScene runs every Awake before any Start, so the creation order here does not matter
        // for it.
        GameManager gameManager = Add<GameManager>("GameManager", null);
        // These repeat the field defaults; they are team ids looked up in ConfigTeam.
        gameManager.homeTeamId = 0;
        gameManager.guestTeamId = 1;
        Add<ConfigManager>("ConfigManager", null);
        Add<AdsManager>("AdsManager", null);
        MainCharacterController character = Add<MainCharacterController>("MainCharacter", null);
        // The character's tree is MainCharacter > GameCamera and MainCharacter > Player > Ball;
        // the Camera is added beside its controller on GameCamera.
        character.cameraController = Add<CameraController>("GameCamera", character.transform);
        character.cameraController._camera = character.cameraController.gameObject.AddComponent<Camera>();
        character.playerController = Add<PlayerController>("Player", character.transform);
        character.playerController.ballController = Add<BallController>("Ball", character.playerController.transform);
        character.playerController.ballController.myCollider = character.playerController.ballController.gameObject.AddComponent<Collider>();
        gameManager.mainCharacterController = character;

        GameObject root = new GameObject("UIRoot");
        // 960 matches the screen height the host sets.
        root.AddComponent<UIRoot>().manualHeight = 960;
        GuiManager gui = root.AddComponent<GuiManager>();
        gui.uICamera = Add<Camera>("UICamera", root.transform);
        MainUIController ui = Add<MainUIController>("MainUI", root.transform);
        gui.mainUIController = ui;
        ui.trailRenderer = Add<TrailRenderer>("Trail", ui.transform);
        // Both score labels start inactive, each carrying colour, scale and position tweens.
        ui.lblTypeScore = ScoreLabel("TypeScore", ui.transform);
        ui.lblTypeGoalScore = ScoreLabel("TypeGoalScore", ui.transform);
        ui.lblTimeStartup = Add<TextMesh>("TimeStartup", ui.transform);
        ui.lblTimeStartup.gameObject.AddComponent<TweenScale>();
        // TimeOut has no component but its tween, so it is built by hand; it also starts inactive.
        ui.goTimeTimeOut = new GameObject("TimeOut");
        ui.goTimeTimeOut.transform.parent = ui.transform;
        ui.goTimeTimeOut.AddComponent<TweenScale>();
        ui.goTimeTimeOut.SetActiveRecursively(false);
        ui.warningController = Add<WarningController>("WarningController", ui.transform);
        ui.ball = Add<SpriteRenderer>("BallMarker", ui.transform);
        ui.tapToContinue = Add<TextMesh>("TapToContinue", ui.transform);
        ui.tapToContinue.text = "Tap to continue";

        // guiAll holds the titles, the caption and the Question group and starts hidden;
        // arrGroup[0] is the Question group, matching RMessageType.Question's value 0.
        NoticeViewController notice = Add<NoticeViewController>("Notice", root.transform);
        notice.guiAll = new GameObject("NoticeGui");
        notice.guiAll.transform.parent = notice.transform;
        notice.txtTitle1 = Add<UILabel>("Title1", notice.guiAll.transform);
        notice.txtTitle2 = Add<UILabel>("Title2", notice.guiAll.transform);
        notice.txtCaption = Add<UILabel>("Caption", notice.guiAll.transform);
        GameObject question = new GameObject("Question");
        question.transform.parent = notice.guiAll.transform;
        // Apply, Cancel and Ok send ApplyClick, CancelClick and OkClick to the notice; NoticeBack
        // sends BackClick under a name of its own for Find.
        Buttons(notice, question.transform, "Apply", "Cancel", "Ok");
        Button("NoticeBack", question.transform, notice, "BackClick");
        notice.arrGroup = new GameObject[] { question };
        notice.guiAll.SetActiveRecursively(false);
    }

    static TextMesh ScoreLabel(string name, Transform parent)
    {
        TextMesh label = Add<TextMesh>(name, parent);
        label.gameObject.AddComponent<TweenColor>();
        label.gameObject.AddComponent<TweenScale>();
        label.gameObject.AddComponent<TweenPosition>();
        label.gameObject.SetActiveRecursively(false);
        return label;
    }

    static GameObject Menu()
    {
        MenuController menu = Add<MenuController>("Menu", null);
        menu.lbBest = Add<UILabel>("Best", menu.transform);
        menu.spIconCup = Add<UISprite>("Cup", menu.transform);
        Buttons(menu, menu.transform, "Achi", "Setting", "Score", "Play");
        return menu.gameObject;
    }

    static GameObject Boost()
    {
        BoostViewController shop = Add<BoostViewController>("BoostShop", null);
        shop.goShow = new GameObject("Show");
        shop.goShow.transform.parent = shop.transform;
        // One row per item type in this order; HardMode gets no row.
        shop.arrItemView = new ItemType[] { ItemType.FireBall, ItemType.ExtraScore, ItemType.Shield }
            .Select(type => Row(type, shop.goShow.transform)).ToArray();
        Buttons(shop, shop.transform, "Back", "Play");
        return shop.gameObject;
    }

    static BoostItemViewController Row(ItemType type, Transform parent)
    {
        string name = type.ToString();
        // Every object in a row carries the type's prefix, e.g. FireBallStt and ShieldStt, so Find
        // can tell the three rows' buttons apart.
        BoostItemViewController row = Add<BoostItemViewController>(name, parent);
        row.mytype = type;
        row.lbName = Add<UILabel>(name + "Name", row.transform);
        row.lbDes = Add<UILabel>(name + "Des", row.transform);
        row.spIcon = Add<UISprite>(name + "Icon", row.transform);
        row.lbAmount = Add<UILabel>(name + "Amount", row.transform);
        // The Stt button also carries the status sprite, and its SttText label hangs under it.
        row.spStt = Button(name + "Stt", row.transform, row, "BtnSttClick").AddComponent<UISprite>();
        row.lbStt = Add<UILabel>(name + "SttText", row.spStt.transform);
        row.spOver = Add<UISprite>(name + "Over", row.transform);
        Button(name + "InfoOpen", row.transform, row, "BtnInfoOpenClick");
        Button(name + "InfoClose", row.transform, row, "BtnInfoCloseClick");
        GameObject info = new GameObject(name + "Info");
        info.transform.parent = row.transform;
        info.AddComponent<TweenScale>().tweenGroup = 1;
        info.AddComponent<TweenPosition>().tweenGroup = 2;
        return row;
    }

    static GameObject Pause()
    {
        PauseController pause = Add<PauseController>("PauseScreen", null);
        Buttons(pause, pause.transform, "Setting", "Resume", "Exit");
        return pause.gameObject;
    }

    static GameObject Setting()
    {
        SettingController setting = Add<SettingController>("SettingScreen", null);
        Buttons(setting, setting.transform, "Back");
        return setting.gameObject;
    }

    static GameObject Result()
    {
        ResultViewController result = Add<ResultViewController>("Result", null);
        foreach (string name in new string[] { "Revive", "ResetScore", "Exit" })
        {
            // All three buttons target the MainUI object with OnClick, and the object that Click
            // selects identifies which one was pressed; GuiManager.instance is read when the
            // prefab is built, so the scene must be loaded and awake by then.
            Button(name, result.transform, GuiManager.instance.mainUIController, "OnClick");
        }
        return result.gameObject;
    }

    static GameObject ScoreTable()
    {
        ScoreTableController table = Add<ScoreTableController>("ScoreTable", null);
        // The home flag sets isHome, the guest flag isShort instead.
        Flag("Home", table.transform).isHome = true;
        Flag("Guest", table.transform).isShort = true;
        return table.gameObject;
    }

    static FlagViewController Flag(string name, Transform parent)
    {
        FlagViewController flag = Add<FlagViewController>(name, parent);
        flag.flag = Add<UISprite>(name + "Flag", flag.transform);
        flag.nameflag = Add<UILabel>(name + "Name", flag.transform);
        return flag;
    }

    static T Add<T>(string name, Transform parent) where T : Component, new()
    {
        GameObject go = new GameObject(name);
        // A null parent leaves the object at the root.
        go.transform.parent = parent;
        return go.AddComponent<T>();
    }

    static GameObject Button(string name, Transform parent, Component target, string functionName)
    {
        UIButtonMessage button = Add<UIButtonMessage>(name, parent);
        button.target = target.gameObject;
        button.functionName = functionName;
        return button.gameObject;
    }

    /// <summary>Buttons named after the target's handlers: NAME sends NAMEClick.</summary>
    static void Buttons(Component target, Transform parent, params string[] names)
    {
        foreach (string name in names)
        {
            // For example, Menu's Play button sends PlayClick to MenuController.
            Button(name, parent, target, name + "Click");
        }
    }
}
