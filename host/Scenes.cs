// The scenes Title, rule and Game, built in code as their scene files would hold them: the objects,
// their components, and the references and values set in the inspector.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Only stores the builders; each one runs when a scene of exactly that name is loaded, so
    /// loads must ask for "Title", "rule" or "Game" as spelled here.
    /// </summary>
    public static void Register()
    {
        EngineHost.RegisterScene("Title", Title);
        EngineHost.RegisterScene("rule", Rule);
        EngineHost.RegisterScene("Game", Game);
    }

    static void Title()
    {
        Selecter();
        Make("TitleBall").AddComponent<RotateViewer>();
        SkillDatabase database = Make("SkillDatabase").AddComponent<SkillDatabase>();
        // The skills array holds three bare child objects of SkillDatabase, in the order Giant,
        // Split, Continuity, with no components of their own.
        Set(database, "skills", new[] { Make("Giant", database.transform), Make("Split", database.transform), Make("Continuity", database.transform) });
    }

    static void Rule()
    {
        Add<Text>("RuleText").text = "画面の下を押してボールを左右に動かし、上へドラッグして離すと投げられます";
        Selecter();
    }

    /// <summary>
    /// Title and rule both get this selector, with StartButton and RuleButton as its children, so
    /// the click command finds them by those names in either scene.
    /// </summary>
    static void Selecter()
    {
        SceneSelecter selecter = Make("SceneSelecter").AddComponent<SceneSelecter>();
        Set(selecter, "toGameScene", Add<Button>("StartButton", selecter.transform), "toDesciptor", Add<Button>("RuleButton", selecter.transform));
    }

    /// <summary>
    /// The engine starts behaviours only after this builder returns, so every Set below, though
    /// made after AddComponent, is in place before any Awake or Start runs; BallController.Start,
    /// for one, reads selectedBallObj and inputManager.
    /// </summary>
    static void Game()
    {
        GameObject system = Make("GameSystem");
        var parameter = system.AddComponent<GameParameter>();
        var helper = system.AddComponent<UserHelper>();
        var input = system.AddComponent<InputManager>();
        var pcInput = system.AddComponent<PCInput>();
        var missions = system.AddComponent<MissionManager>();
        var structer = system.AddComponent<MissionStructer>();
        var ruler = system.AddComponent<GameRuler>();
        var skills = system.AddComponent<SkillManager>();
        var sprit = system.AddComponent<SpritBall>();
        var rapidFire = system.AddComponent<RapidFireBall>();
        var giant = system.AddComponent<GiantBall>();
        var controller = system.AddComponent<BallController>();
        var saver = system.AddComponent<VectorSaver>();

        Make("Lane_comp");
        GameObject gatterLane = Make("GatterLane");
        gatterLane.AddComponent<gatterSafe>();
        // gatterSafe finds its two lines by the child names Left and Right, so those names must
        // stay as they are.
        Make("Left", gatterLane.transform);
        Make("Right", gatterLane.transform);

        var spawner = Make("PinSpawner").AddComponent<pinSpawner>();
        GameObject balls = Make("Balls");
        GameObject mainBall = Ball(balls.transform);
        // The ball in play sits under Balls at local height 0.5; BallController records this local
        // position and scale in Start as the place RocateInit returns the ball to.
        mainBall.transform.localPosition = new Vector3(0, 0.5f, 0);

        GameObject prefabs = Make("Prefabs");
        // Because Prefabs is inactive, the pin and ball templates under it are not started, not
        // moved by physics and not listed by show.
        prefabs.SetActive(false);
        GameObject pin = Make("Pin", prefabs.transform);
        pin.AddComponent<Rigidbody>();
        GameObject effect = Make("Effect", pin.transform);
        effect.SetActive(false);
        Set(pin.AddComponent<pinScript>(), "effect", effect);
        GameObject ballPrefab = Ball(prefabs.transform);

        GameObject ui = Make("UIController");
        var uiController = ui.AddComponent<UIController>();
        GameObject result = Make("Result", ui.transform);
        var resultView = result.AddComponent<ResultView>();
        Set(resultView, "column", Add<Text>("ResultText", result.transform), "reStart", Add<Button>("Restart", result.transform), "quit", Add<Button>("Quit", result.transform));

        var option = Make("Option").AddComponent<OptionController>();
        Set(option, "gameParameter", parameter, "inputManager", input,
            "closeWidgetButton", Add<Button>("Close", option.transform), "quitGameButton", Add<Button>("ToTitle", option.transform));

        var missionViewer = Make("Mission").AddComponent<MissionViewer>();
        Set(missionViewer, "missionManager", missions, "missionColumn", Add<Text>("MissionText", missionViewer.transform), "inputManager", input);
        // MissionButton is a root whose listener is bound here in code, so clicking it calls
        // MissionViewer.ShowMission without going through a serialized field.
        Add<Button>("MissionButton").onClick.AddListener(missionViewer.ShowMission);

        var info = Make("Info").AddComponent<UserInfomationViewer>();
        Set(info, "inputManager", input, "gameParameter", parameter, "pinSpawner", spawner,
            "mainColumn", Add<Text>("Stage", info.transform), "mainArticle", Add<Text>("Pins", info.transform));

        var skillViewer = Make("Skills").AddComponent<SkillViewer>();
        Set(skillViewer, "slots", new[] { Slot("Slot0", skillViewer.transform), Slot("Slot1", skillViewer.transform), Slot("Slot2", skillViewer.transform) });

        GameObject hpBar = Make("HPBar");
        var health = hpBar.AddComponent<HealthController>();
        // The bar Image sits on HPBar itself, and show lists it with its fillAmount because that
        // object has no Button.
        Set(health, "bar", hpBar.AddComponent<Image>());

        Set(uiController, "resultView", resultView,
            "menuOpenButton", Add<Button>("Menu", ui.transform), "activeDeathblowButton", Add<Button>("DeathBlow", ui.transform),
            "gatterOnOffButton", Add<Button>("Gatter", ui.transform), "helperButton", Add<Button>("Helper", ui.transform),
            "showScoreBoardButton", Add<Button>("ScoreBoard", ui.transform),
            "strike", Add<Image>("Strike", ui.transform), "spare", Add<Image>("Spare", ui.transform),
            "combo", Add<Text>("Combo", ui.transform), "score", Add<Text>("Score", ui.transform),
            "gameParameter", parameter, "optionController", option, "ballController", controller, "gatterLane", gatterLane, "gatterOnOff", true);
        Set(helper, "gameParameter", parameter);
        Set(input, "pcInput", pcInput);
        Set(structer, "missionManager", missions, "pinSpawner", spawner);
        Set(ruler, "pinSpawner", spawner, "missionManager", missions, "missionViewer", missionViewer, "uiController", uiController,
            "gameParameter", parameter, "ballController", controller, "infomationViewer", info, "ball", mainBall);
        // SkillManager, SpritBall and RapidFireBall receive the Balls parent under the name
        // mainBall, while BallController and GameRuler get the ball itself; GameRuler hands that
        // ball back to the controller at the end of each turn.
        Set(skills, "mainBall", balls, "controller", controller, "sprit", sprit, "rapidFire", rapidFire, "giant", giant,
            "skillViewer", skillViewer, "hpBar", health);
        Set(sprit, "ballController", controller, "mainBall", balls, "BallPrefab", ballPrefab);
        Set(rapidFire, "ballController", controller, "BallPrefab", ballPrefab, "mainBall", balls);
        Set(giant, "ballController", controller);
        Set(controller, "selectedBallObj", mainBall, "inputManager", input, "vectorSaver", saver, "gameParameter", parameter, "skillManager", skills);
        Set(spawner, "pinPrefab", pin, "ballObj", mainBall, "Ruler", ruler, "gatterlane", gatterLane, "UIcontroll", uiController,
            "PinSetPos", new Vector3(0, 0, 18));
    }

    // A ball: its Rigidbody, and DeathBlow holding the skill effects, hidden until a skill is on.
    static GameObject Ball(Transform parent)
    {
        // The ball in play and the ball prefab are both named MainBall; show lists only the active
        // one.
        GameObject ball = Make("MainBall", parent);
        ball.AddComponent<Rigidbody>();
        GameObject deathBlow = Make("DeathBlow", ball.transform);
        deathBlow.AddComponent<DeathBlowPlayer>();
        foreach (string effect in new[] { "bachibachi", "Spred", "WildFire" })
            Make(effect, deathBlow.transform).SetActive(false);
        return ball;
    }

    /// <summary>
    /// A skill slot holds an Image and a Button on one object, so show gives it a button line, not
    /// an image line.
    /// </summary>
    static Button Slot(string name, Transform parent)
    {
        GameObject slot = Make(name, parent);
        slot.AddComponent<Image>();
        return slot.AddComponent<Button>();
    }

    /// <summary>
    /// A null parent leaves the object a root, which is what Roots, the click search and a scene
    /// load work from.
    /// </summary>
    static GameObject Make(string name, Transform parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.parent = parent;
        return obj;
    }

    /// <summary>
    /// Each Text, Button or Image made this way gets its own object, and that object's name is what
    /// show prints and what click searches for.
    /// </summary>
    static T Add<T>(string name, Transform parent = null) where T : Component => Make(name, parent).AddComponent<T>();

    // The inspector's work: sets serialized fields by name, given as name, value, name, value, ...
    static void Set(object target, params object[] fields)
    {
        // Fields are looked up on the target's own runtime type, public or private; a name the
        // type lacks makes GetField return null and the call throw, and an odd number of arguments
        // throws at fields[i + 1].
        for (int i = 0; i < fields.Length; i += 2)
            target.GetType().GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, fields[i + 1]);
    }
}
