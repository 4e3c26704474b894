// The scenes, built in code when the engine stand-in loads them: for Menu, the intro cutscene,
// LevelN and LevelN_ArcadeMode, only the objects the scripts look up or are handed, by the names,
// tags, child order and fields they use, with the buttons' and toggles' handlers bound by method
// name as a scene binds them. Art and sounds are blank placeholders.
using System;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builds every scene from code whenever one loads: it creates the objects fresh, fills the
/// scripts' fields directly or by reflection, and binds button handlers by method name, so a script
/// that gets new public field or method names needs matching names here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// MenuScript.PlayStory loads this name until the first story level has been played, so Build
    /// must tell it apart from the LevelN scenes.
    /// </summary>
    public const string IntroCutScene = "IntroCutScene";

    public static void Register()
    {
        // The store's catalogue for this run.
        Store.prices[InAppPurchase.allPowers] = "$2.99";
        Store.prices[InAppPurchase.vq50000] = "$0.99";
        // Removing before adding leaves a single Build subscription, so calling Register twice
        // does not build every scene twice.
        SceneManager.sceneLoaded -= Build;
        SceneManager.sceneLoaded += Build;
    }

    static void Build(Scene scene, LoadSceneMode mode)
    {
        string name = scene.name;
        // The checks run in this order because arcade names also start with "Level".
        // "Level3_ArcadeMode" reads the one character at index 5, "3", so only single-digit arcade
        // levels parse; "Level3" reads everything after "Level". Any other name builds nothing.
        if (name == "Menu") Menu();
        else if (name == IntroCutScene) CutScene();
        else if (name.EndsWith("_ArcadeMode")) Stage(int.Parse(name.Substring(5, 1)), true);
        else if (name.StartsWith("Level")) Stage(int.Parse(name.Substring(5)), false);
    }

    static void Menu()
    {
        var menu = Obj("Menu").AddComponent<MenuScript>();
        // StoryScreen is made before the loop so the six level buttons become its children, hidden
        // until Story is clicked.
        menu.StoryScreen = Obj("StoryScreen", null, false);
        // n is handed to Bind as a value and boxed on each pass, so Level3 always calls
        // PlayStory(3), not whatever n holds at click time.
        for (int n = 1; n <= 6; n++) Btn("Level" + n, menu.StoryScreen, Bind(menu, "PlayStory", n), "Level " + n);
        menu.PowerUpPanel = PowerUpPanel();
        Btn("StoryMode", null, () => menu.StoryScreen.SetActive(true), "Story");
        Btn("ArcadeMode", null, Bind(menu, "PlayArcade"), "Arcade");
        Btn("PowerUps", null, () => menu.PowerUpPanel.SetActive(true), "Power-ups");
        Obj("FinalScorePanel").AddComponent<ScoreAnimation>().FinalScore = Label("FinalScore", null);
    }

    static GameObject PowerUpPanel()
    {
        // The panel starts hidden, while the purchase script sits on a separate, active Store
        // object; the two are linked both ways so a completed purchase can reach the panel script.
        var panel = Obj("PowerUpPanel", null, false);
        var script = panel.AddComponent<PowerUpPanelScript>();
        var iap = Obj("Store").AddComponent<InAppPurchase>();
        iap.powerUpPanel = script;
        script.iap = iap;
        script.PowerUpPanel = panel;
        script.Vq = Label("PanelVq", panel).gameObject;
        for (int n = 1; n <= 8; n++)
        {
            // Each toggle starts hidden. Its fields are found by name from the number, so toggle 2
            // fills powerUp2, PowerUp2Locked and Upgrade2; GetField returns null for a name the
            // script lacks, and SetValue then throws.
            var toggle = Tgl("PowerUp" + n, panel, Bind(script, "CheckPowerUp" + n));
            toggle.gameObject.SetActive(false);
            Set(script, "powerUp" + n, toggle);
            // The locked button is handed its own name as the handler's argument.
            Set(script, "PowerUp" + n + "Locked", Btn("PowerUp" + n + "Locked", panel, Bind(script, "PowerUpLockedClick", "PowerUp" + n + "Locked"), "Locked", false).gameObject);
            // Power-up 3 gets no upgrade button. The others' upgrade button is a child of the
            // toggle, so it is shown and hidden with it, and its handler is given the toggle's
            // name.
            if (n != 3) Set(script, "Upgrade" + n, Btn("Upgrade" + n, toggle.gameObject, Bind(script, "PowerUpUpgradeClick", "PowerUp" + n), "Level").gameObject);
        }
        // Both dialogs' VQ offers and this button buy through the same iap object.
        script.BuyAllPower = Btn("BuyAllPower", panel, Bind(iap, "BuyAllPowers"), "", false).gameObject;
        script.UnlockPanel = Dialog("Unlock", panel, Bind(script, "YesClick"), Bind(script, "CancelClick"), Bind(iap, "BuyVq"));
        script.UpgradePanel = Dialog("Upgrade", panel, Bind(script, "UpgradeYesClick"), Bind(script, "UpgradeCancelClick"), Bind(iap, "BuyVq"));
        return panel;
    }

    // Children: 0 title, 1 message, 2 yes, 3 no, 4 the VQ offer, as PowerUpPanelScript reads them.
    static GameObject Dialog(string prefix, GameObject parent, Action yes, Action no, Action buy)
    {
        // The dialog is created hidden, and its children take their indexes from the order of the
        // calls below.
        var dialog = Obj(prefix + "Panel", parent, false);
        Label(prefix + "Title", dialog, prefix);
        Label(prefix + "Message", dialog);
        Btn(prefix + "Yes", dialog, yes, "Yes");
        Btn(prefix + "No", dialog, no, "No");
        Btn(prefix + "BuyVq", dialog, buy, "");
        return dialog;
    }

    static void CutScene()
    {
        // The clips become children 0 to 5 of CutScenes and all start hidden; the script that
        // plays them sits on the same holder, and Skip calls its SkipCutScene.
        var clips = Obj("CutScenes");
        for (int n = 1; n <= 6; n++) Label("Clip" + n, clips, "Clip " + n).gameObject.SetActive(false);
        Btn("Skip", null, Bind(clips.AddComponent<PlayCutScenes>(), "SkipCutScene"), "Skip");
    }

    static void Stage(int level, bool arcade)
    {
        // The object is named and tagged Player, the name Host.Touch and Host.Event look up. The
        // components are added so that the scripts' GetComponent calls find them.
        var player = Obj("Player", null, true, "Player");
        player.AddComponent<Animator>();
        player.AddComponent<AudioSource>();
        player.AddComponent<LineRenderer>();
        player.AddComponent<Collider>();
        // Ten body parts become children 0 to 9, then Shield becomes child 10, hidden.
        for (int n = 0; n < 10; n++) Obj("Body" + n, player);
        Obj("Shield", player, false);

        // Health_Damage gets its sound and HUD objects through its fields. The word text starts
        // hidden and is shared with the story driver and the power-up bar.
        var hs = player.AddComponent<Health_Damage>();
        hs.Thud = new AudioClip("Thud");
        hs.ScreenFlash = Obj("ScreenFlash").AddComponent<Image>();
        hs.HealthBar = Obj("HealthBar").AddComponent<Image>().transform;
        var healthPanel = Obj("HealthPanel");
        healthPanel.AddComponent<Image>();
        hs.HealthText = Label("HealthText", healthPanel).gameObject;
        var wordText = Label("WordText", null);
        wordText.gameObject.SetActive(false);
        hs.WordText = wordText.gameObject;
        hs.FourWayPad = Obj("FourWayPad", null, false);
        hs.Joystick = Obj("Joystick", null, false);
        hs.Jump = Obj("Jump");
        Btn("HealthButton", null, Bind(hs, "HealthButtonClick"), "Show word");

        var sounds = player.AddComponent<PlayerSounds>();
        sounds.Swim = new AudioClip("Swim");
        sounds.Win = new AudioClip("Win");
        sounds.FallSound = new AudioClip("Fall");
        sounds.DeathSound = new AudioClip("Death");
        sounds.WordSound = new AudioClip("Word");

        // The letter pickup is a trigger tagged Letters with a child named Text holding a
        // TextMesh. GamePlay_KidMode.Start renames and relabels it before each Instantiate, and
        // each copy's name then ends in "(Clone)", the name OnTriggerEnter compares.
        var letter = Engine.Prefab(Obj("Letter", null, true, "Letters"));
        letter.AddComponent<Collider>().isTrigger = true;
        Obj("Text", letter).AddComponent<TextMesh>();
        var burst = Engine.Prefab(Obj("Burst", null, true, "Burst")).transform;
        var enemies = Obj("Enemies");
        // On level 6 the enemy is tagged Level6Enemy instead of Enemy.
        var enemy = Obj("Enemy1", enemies, true, level == 6 ? "Level6Enemy" : "Enemy");
        enemy.AddComponent<Collider>();
        enemy.transform.position = new Vector3(20, 0, 20);
        var magic = Obj("MagicEnemies");
        magic.AddComponent<MagicPwerDown>();
        var explosion = Engine.Prefab(Obj("Explosion", null, true, "BombBlast")).transform;
        // These names are the ones MagicPwerDown.PowerDowns tests with StartsWith. Each magic
        // enemy is a trigger, and all of them share one explosion.
        foreach (string power in new[] { "SpeedDown", "JumpDown" })
        {
            var m = Obj(power, magic);
            m.AddComponent<Collider>().isTrigger = true;
            m.AddComponent<MagicEnemy>().ExplosionMobile = explosion;
        }
        Obj("Windmill").AddComponent<Rotate>();
        Obj("Coin").AddComponent<Rotator>();
        Obj("RedGem").AddComponent<Rotator_Red>();
        var sign = Obj("Signpost");
        sign.transform.position = new Vector3(0, 0, 40);
        sign.AddComponent<ScaleToCamera>();

        // The clock label, the hidden stage menu and the hidden death panel serve both drivers.
        var time = Label("Time", null);
        var stageMenu = Obj("StageMenu", null, false);
        var dead = Obj("DeadPanel", null, false);
        // DeadText is the death panel's child 0, so DeadRestart and Continue below become children
        // 1 and 2. GamePlay_KidMode.Dead and Continue read child 2 as the Continue button, so this
        // order must hold.
        Label("DeadText", dead, "You died");
        // Holds whichever gameplay script this stage gets, so the three buttons after the branch
        // bind to the same method names on either script.
        Component driver;
        if (arcade)
        {
            // In arcade, the score sheet also has live current and high score labels, and the
            // driver gets its own Word label instead of the hidden wordText.
            var sc = player.AddComponent<Scoring_ArcadeMode>();
            ScoreSheet(sc, stageMenu);
            sc.CurrentScore = Label("CurrentScore", null);
            sc.HighScore = Label("HighScore", null);
            var gk = player.AddComponent<GamePlay_KidMode>();
            (gk.TimeText, gk.WordText, gk.Letter, gk.Burst, gk.stageMenu, gk.DeadPanel, gk.scoring, gk.hs) =
                (time, Label("Word", null), letter.transform, burst, stageMenu, dead, sc, hs);
            driver = gk;
        }
        else
        {
            // In story, the stage menu also shows VQ. ShowMeaning goes on the player because it
            // reads GetComponent<GamePlay>() from its own object.
            var sc = player.AddComponent<Scoring>();
            ScoreSheet(sc, stageMenu);
            sc.Vq = Label("StageVq", stageMenu);
            var gp = player.AddComponent<GamePlay>();
            player.AddComponent<ShowMeaning>().MeaningText = Label("Meaning", null);
            (gp.TimeText, gp.WordText, gp.Letter, gp.Burst, gp.stageMenu, gp.DeadPanel, gp.scoring, gp.hs) =
                (time, wordText, letter.transform, burst, stageMenu, dead, sc, hs);
            (gp.GameEnemy, gp.MagicEnemyHolder, gp.playersounds, gp.GameSprite, gp.color) =
                (enemies, magic, sounds, new Sprite("GameWordLetter"), new Color(1, 1, 1));
            gp.GameWord = Obj("GameWord");
            gp.GameWord.AddComponent<Animation>();
            gp.GameWordLetters = Engine.Prefab(Obj("GameWordLetter", null, true, "GameWord"));
            gp.GameWordLetters.AddComponent<Image>();
            Label("Char", gp.GameWordLetters);
            for (int n = 1; n <= 4; n++) Obj("Glow" + n, gp.GameWordLetters).AddComponent<Image>();
            gp.ps = Obj("PauseMenu").AddComponent<PauseMenuScript>();
            // The pause panel's Animator starts disabled. PauseMenuScript.EnableAnimator turns it
            // on, and Resume, bound with this same Animator as its argument, turns it off again.
            gp.PausePanelAnim = Obj("PausePanel").AddComponent<Animator>();
            gp.PausePanelAnim.enabled = false;
            Btn("Resume", gp.PausePanelAnim.gameObject, Bind(gp.ps, "Resume", gp.PausePanelAnim), "Resume");
            gp.Vq = Label("Vq", null).gameObject;
            gp.FirstPowerPanel = Obj("FirstPowerPanel", null, false);
            Label("FirstPowerText", gp.FirstPowerPanel, "Power-ups can now be unlocked!");
            Btn("PowerUpNow", gp.FirstPowerPanel, Bind(gp, "PowerUpPanel"), "Power-ups");
            Btn("PowerUpLater", gp.FirstPowerPanel, Bind(gp, "PowerUpLater"), "Later");
            gp.CutScene = Label("CutScene", null, "Level " + level + " complete").gameObject;
            gp.CutScene.SetActive(false);
            gp.TutorialPanel = Obj("TutorialPanel", null, false);
            Label("TutorialText", gp.TutorialPanel, "Touch the word's letters in order");
            Btn("TutorialClose", gp.TutorialPanel, () => gp.TutorialPanel.SetActive(false), "OK");
            // Only story stages put Restart on the stage menu; the arcade stage menu has Next
            // alone.
            Btn("Restart", stageMenu, Bind(gp, "Restart"), "Restart");
            driver = gp;
        }
        // Bind looks up the method on driver's runtime type, so Next, Restart and Continue resolve
        // on GamePlay or GamePlay_KidMode alike.
        Btn("Next", stageMenu, Bind(driver, "Next"), "Next");
        Btn("DeadRestart", dead, Bind(driver, "Restart"), "Restart");
        Btn("Continue", dead, Bind(driver, "Continue"), "Continue");

        // AddComponent by Type returns a plain Component, so every field below is set by
        // reflection, and both bar types must declare these public field names.
        var bar = Obj("PowerUpBar").AddComponent(arcade ? typeof(PowerUpsInGame_KidMode) : typeof(PowerUpsInGame));
        var slots = Obj("PowerUps", bar.gameObject);
        Set(bar, "PowerUps", slots.transform);
        foreach (var (field, sprite) in new[] { ("IsImage", "Speed"), ("CoImage", "Continue"), ("HfImage", "Health"), ("SImage", "Shield"),
            ("MpImage", "Magnet"), ("LgImage", "Guide"), ("IjImage", "Jump"), ("SwImage", "ShowWord") })
            Set(bar, field, new Sprite(sprite));
        Set(bar, "Player", player);
        Set(bar, "WordText", wordText.gameObject);
        Set(bar, "hs", hs);
        for (int n = 1; n <= 4; n++)
        {
            // Slot: child 0 the icon, its child 0 the draining fill and child 1 the hidden label.
            var slot = Tgl("PowerUpSlot" + n, slots, Bind(bar, "PowerUp" + n + "Clicked"));
            // The slots start hidden, and any change to slot n calls PowerUpnClicked on the bar.
            slot.gameObject.SetActive(false);
            var icon = Obj("Icon" + n, slot.gameObject);
            icon.AddComponent<Image>();
            Obj("Fill" + n, icon).AddComponent<Image>();
            Label("SlotLabel" + n, icon);
            Set(bar, "powerUp" + n, slot);
        }
    }

    /// <summary>
    /// Makes six labels on the stage menu, each named after the scoring field it fills; Scoring and
    /// Scoring_ArcadeMode must both declare all six.
    /// </summary>
    static void ScoreSheet(Component scoring, GameObject stageMenu)
    {
        foreach (string field in new[] { "StageCompleted", "DistanceBonus", "AirBonus", "Penalty", "TimeBonus", "FinalScore" })
            Set(scoring, field, Label(field, stageMenu));
    }

    static GameObject Obj(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        // A null parent leaves the object at the scene root. Activity is set last, after tag and
        // parent.
        var go = new GameObject(name) { tag = tag };
        go.transform.SetParent(parent?.transform);
        go.SetActive(active);
        return go;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var label = Obj(name, parent).AddComponent<Text>();
        label.text = text;
        return label;
    }

    static Button Btn(string name, GameObject parent, Action click, string text, bool active = true)
    {
        // The Button sits on the same object as its caption, so the name Host.Click finds is the
        // button's. Activity is set after the listener, so a button made hidden is still wired.
        var button = Label(name, parent, text).gameObject.AddComponent<Button>();
        button.onClick.AddListener(click);
        button.gameObject.SetActive(active);
        return button;
    }

    static Toggle Tgl(string name, GameObject parent, Action changed)
    {
        var toggle = Obj(name, parent).AddComponent<Toggle>();
        // The new on or off value is dropped, so the handler runs on every change in both
        // directions, as when Host.Click flips isOn.
        toggle.onValueChanged.AddListener(_ => changed());
        return toggle;
    }

    // A handler bound by method name, with its argument, as a scene's persistent listener is.
    static Action Bind(Component target, string method, object argument = null) =>
        () => target.GetType().GetMethod(method).Invoke(target, argument == null ? null : new[] { argument });

    /// <summary>
    /// GetField without binding flags sees only public fields of the target's runtime type.
    /// </summary>
    static void Set(object target, string field, object value) => target.GetType().GetField(field).SetValue(target, value);
}
