// Plays the host's part: builds each scene's objects as the scenes wire them, runs the frames and
// hands the scripts the user's input, one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    /// <summary>
    /// Reads one command per line until input ends or a script calls Application.Quit; Quit is
    /// tested before each read, so a quit stops the loop without waiting for another line.
    /// </summary>
    static void Main()
    {
        Boot();
        string line;
        while (!Host.Quit && (line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Registers the scenes in build order, which fixes the indexes Application.LoadLevel(int) uses
    /// (Home is 0, LevelComplete is 6). Load then applies the request at once, so Home is built and
    /// awoken before the first command.
    /// </summary>
    public static void Boot()
    {
        Host.Boot(("Home", Home), ("ModeSelection", ModeSelection), ("GunSelection", GunSelection),
            ("LevelSelection_fps", LevelSelection_fps), ("LevelSelection_scuba", LevelSelection_scuba),
            ("GamePlay", GamePlay), ("LevelComplete", LevelComplete));
        Host.Load("Home");
    }

    public static void Run(string line)
    {
        // Empty entries are dropped, so repeated spaces are harmless; a blank line or one starting
        // with # is skipped.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "wait":
                // Seconds become whole frames of FrameTime, rounded: wait 0.5 gives 0.5 / 0.02 =
                // 25 frames. The invariant culture keeps the decimal point a dot, and the loop
                // stops early once a script quits.
                for (int i = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Host.FrameTime); i > 0 && !Host.Quit; i--) Host.Frame();
                return;
            case "hit":
                // Both names must be active objects; when either is missing, Find reports it and
                // no frame runs.
                var a = Find(w[1]);
                var b = Find(w[2]);
                if (a && b) Host.Hit(a, b);
                return;
            case "key":
                // The name must match a KeyCode member exactly. The key counts as held only until
                // the end of the next frame, because Frame clears the held set.
                Host.Hold(Enum.Parse<KeyCode>(w[1]));
                return;
            case "show":
                Console.WriteLine(Host.Scene);
                foreach (var root in Host.Roots) Show(root.transform, 1);
                return;
            case "prefs":
                // Keys come out in ordinal order, because the prefs store is a sorted dictionary.
                foreach (var p in Host.Prefs) Console.WriteLine(p.Key + " = " + p.Value);
                return;
        }
        // Any other line is an object name, a method name and an optional argument. "Timer Pause
        // 5" sends Pause with the int 5, "Timer Pause x" sends the string x, and "Timer Pause"
        // sends null; later words are ignored.
        var go = Find(w[0]);
        object arg = w.Length < 3 ? null : int.TryParse(w[2], out var n) ? n : w[2];
        // The message goes out as a frame's input, after that frame's Start calls and before its
        // Update calls, so it arrives the way a click would.
        if (go) Host.Frame(() => go.SendMessage(w[1], arg));
    }

    /// <summary>
    /// Only active objects are found. Where names repeat (HealthBar sits under FPSPlayer,
    /// KillerWhale and ScubaPlayer), the first active one in creation order wins.
    /// </summary>
    static GameObject Find(string name)
    {
        var go = GameObject.Find(name);
        if (!go) Console.Error.WriteLine("No active object " + name);
        return go;
    }

    /// <summary>
    /// Skips an inactive object together with its whole subtree. Each line is indented two spaces
    /// per level and adds any Text contents with newlines escaped. It also adds the x scale when
    /// that isn't 1, as in "HealthBar x0.5".
    /// </summary>
    static void Show(Transform t, int depth)
    {
        if (!t.gameObject.activeSelf) return;
        var text = t.GetComponent<Text>();
        Console.WriteLine(new string(' ', 2 * depth) + t.name + (text ? " \"" + text.text.Replace("\n", "\\n") + "\"" : "")
            + (t.localScale.x != 1f ? " x" + t.localScale.x.ToString(CultureInfo.InvariantCulture) : ""));
        foreach (Transform child in t) Show(child, depth + 1);
    }

    /// <summary>
    /// Objects are created active and nothing is awoken here, because the scene load wakes active
    /// objects after the builder returns. With active false, the object is deactivated after
    /// parenting and tagging, so its scripts get no Awake until it is active in the hierarchy.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true, string tag = null)
    {
        var go = new GameObject(name);
        if (parent) go.transform.parent = parent.transform;
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static void MainCamera()
    {
        var camera = Go("MainCamera", tag: "MainCamera");
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
    }

    static void Home()
    {
        MainCamera();
        Go("MainMenu").AddComponent<MainMenu>().clickSound = Clip("click");
    }

    static void ModeSelection()
    {
        // This scene has no MainCamera, so Camera.main is null in it.
        var go = Go("ModeSelection");
        go.AddComponent<ModeSelection>().Loading_ = Go("Loading", go, false);
        go.AddComponent<AudioSource>();
    }

    static void GunSelection()
    {
        MainCamera();
        var go = Go("GunSelection");
        var s = go.AddComponent<CarSelectionScript>();
        string[] names = { "M1911", "Shotgun", "Sniper" };
        // One camera object per gun, with only M1911 active. CarSelectionCamra and GunImages use
        // the same index for the same gun.
        s.CarSelectionCamra = names.Select((n, i) => Go(n, active: i == 0)).ToArray();
        s.guns = Go("Guns", go);
        // The images are children of Guns, so deactivating Guns hides all three at once.
        s.GunImages = names.Select((n, i) => Go(n + "Image", s.guns, i == 0)).ToArray();
        s.Loading_image = Go("Loading", go, false);
        s.clickSound = Clip("click");
    }

    /// <summary>
    /// Shared by both level-selection scenes. It builds ten buttons, Level1 to Level10, so
    /// buttons[0] is Level1, and each button holds a Lock child.
    /// </summary>
    static GameObject LevelSelection(out GameObject[] buttons, out GameObject loading)
    {
        MainCamera();
        var go = Go("LevelSelection");
        buttons = Enumerable.Range(1, 10).Select(i => Go("Level" + i, go)).ToArray();
        foreach (var button in buttons) Go("Lock", button);
        loading = Go("Loading", go, false);
        return go;
    }

    static void LevelSelection_fps()
    {
        var s = LevelSelection(out var buttons, out var loading).AddComponent<MissionSelection_fps>();
        s.Buttons = buttons;
        s.loadingImage = loading;
        s.clickSound = Clip("click");
    }

    static void LevelSelection_scuba()
    {
        var s = LevelSelection(out var buttons, out var loading).AddComponent<MissionSelection_scuba>();
        s.Buttons = buttons;
        s.loadingImage = loading;
        s.clickSound = Clip("click");
    }

    /// <summary>
    /// The object is inactive, so the scene load doesn't wake its PainFade; that happens once both
    /// it and its player are active.
    /// </summary>
    static GameObject PainFade(GameObject player)
    {
        var go = Go("PainFade", player, false);
        go.AddComponent<PainFade>();
        return go;
    }

    static LevelObjectives Marker(string name, GameObject level, bool active)
    {
        var go = Go(name, level, active);
        go.AddComponent<Renderer>();
        go.AddComponent<BoxCollider>();
        return go.AddComponent<LevelObjectives>();
    }

    /// <summary>
    /// Builds both player setups inactive: the FPS player with LevelManager and Spawner, and the
    /// scuba rig with Levels. The shared pieces (death screen, canvases, shark, objective text,
    /// pain texture) are wired into both, and nothing here activates either setup.
    /// </summary>
    static void GamePlay()
    {
        MainCamera();
        var gc = Go("GameController").AddComponent<GameController>();
        gc.gameObject.AddComponent<AudioSource>();
        gc.Timeee = Go("Timer");
        gc.Timeee.AddComponent<Timer>().Game_Contrller = gc.gameObject;
        gc.Timeee.AddComponent<Text>();
        gc.PauseDialogue = Go("PauseDialogue", active: false);
        gc.ObjectiveDialouge = Go("ObjectiveDialogue");
        var panel = Go("Panel", gc.ObjectiveDialouge);
        Go("Title", panel);
        var objective = Go("Objective", panel).AddComponent<Text>();
        Go("OK", gc.ObjectiveDialouge);
        gc.FailDialouge = Go("FailDialogue", active: false);
        Go("Message", gc.FailDialouge).AddComponent<Text>();
        gc.MainCanves = Go("MainCanvas");
        var killed = Go("Killed", gc.MainCanves).AddComponent<Text>();
        var target = Go("Target", gc.MainCanves).AddComponent<Text>();
        gc.GeneralCanvas = Go("GeneralCanvas");
        gc.map_ = Go("Map");
        gc.Toturial_shark = Go("TutorialShark", active: false);
        gc.Toturial_scuba = Go("TutorialScuba", active: false);
        var death = Go("PlayerDeath", active: false);
        var shark = Go("Shark", tag: "sharks");
        shark.AddComponent<hoMove>();
        // The bite clip is registered under the name PA_SharkBiteClip, since the stub's
        // Animation.Play ignores a name with no clip.
        shark.AddComponent<Animation>().AddClip(new AnimationClip { name = "PA_SharkBiteClip" }, "PA_SharkBiteClip");
        shark.AddComponent<Collider>();
        var pain = new Texture2D { name = "pain" };

        // Both players carry the Player tag. FindWithTag returns the first active one in creation
        // order, which is this one whenever both are active.
        gc.FPS_Player = Go("FPSPlayer", active: false, tag: "Player");
        gc.FPS_Player.AddComponent<Collider>();
        gc.FPS_Player.AddComponent<Rigidbody>();
        var ph = gc.FPS_Player.AddComponent<PlayerHealth>();
        ph.PlayerHealthBar = Go("HealthBar", gc.FPS_Player);
        ph.painFadeObj = PainFade(gc.FPS_Player);
        ph.painTexture = pain;
        ph.FPS_cam = Go("FPSCamera", gc.FPS_Player);
        ph.FPS_Weapons = Go("Weapons", ph.FPS_cam);
        var lm = Go("LevelManager", active: false).AddComponent<LevelManager>();
        lm.gameObject.AddComponent<AudioSource>();
        lm.Total_Killed = killed;
        lm.Target_text = target;
        lm.PlayerDeath = death;
        lm.MainCanvas = gc.MainCanves;
        lm.GeneralCanvas = gc.GeneralCanvas;
        lm.Shark = shark;
        lm.ObjectiveText = objective;
        lm.FailDialogue_ = gc.FailDialouge;
        lm.Game_Contrller = gc.gameObject;
        ph.LevelManager = lm.gameObject;
        var spawner = Go("Spawner", active: false);
        var sp = spawner.AddComponent<Spawn_Objects>();
        sp.Object_Transforms = new[] { new Vector3(0f, 0f, 30f), new Vector3(30f, 0f, 0f), new Vector3(-30f, 0f, 0f) }
            .Select((p, i) => { var t = Go("SpawnPoint" + (i + 1), spawner).transform; t.position = p; return t; }).ToArray();
        // The whale template is inactive, and its HealthBar is its own child. An Instantiate copy
        // therefore gets its own bar in HealthBar, while LevelManager still points at the one
        // shared manager.
        var whale = Go("KillerWhale", spawner, false, "Flesh");
        whale.AddComponent<Collider>();
        var om = whale.AddComponent<Object_Movement_Basic>();
        om.MoveSpeed = 4f;
        om.HealthBar = Go("HealthBar", whale);
        om.LevelManager = lm.gameObject;
        sp.Spawner_Objs = new[] { whale };
        ph.All_Sharks_Clones = sp.Clones_Parent = Go("Sharks", spawner);
        gc.FPS_Player_Objects = new[] { lm.gameObject, spawner };

        gc.Scuba_Player = Go("ScubaRig", active: false);
        // The diver is active inside the inactive rig, so activating ScubaRig wakes it and its
        // children.
        var diver = Go("ScubaPlayer", gc.Scuba_Player, tag: "Player");
        var sh = diver.AddComponent<ScubaHealth>();
        diver.AddComponent<Collider>();
        diver.AddComponent<Rigidbody>();
        diver.AddComponent<AudioSource>();
        var scooter = Go("Scooter", diver);
        scooter.AddComponent<VehicleSound>();
        scooter.AddComponent<AudioSource>();
        sh.PlayerHealthBar = Go("HealthBar", diver);
        sh.painFadeObj = PainFade(diver);
        sh.painTexture = pain;
        sh.LookAtObject = diver;
        sh.Game_Controller = gc.gameObject;
        sh.AttackSound_ = Clip("bite");
        sh.PlayerDeath = death;
        sh.MainCanvas = gc.MainCanves;
        sh.GeneralCanvas = gc.GeneralCanvas;
        sh.Shark = shark;
        Go("Controls", gc.Scuba_Player);
        var levels = Go("Levels", active: false);
        levels.AddComponent<LevelActivator>().ObjectiveText = objective;
        // Ten inactive levels sit under the inactive Levels object. Each has an active Point1
        // whose NextTarget is its inactive Point2, and Point2 is flagged with isLatTraget.
        for (int i = 1; i <= 10; i++)
        {
            var level = Go("Level" + i, levels, false);
            var first = Marker("Point1", level, true);
            var last = Marker("Point2", level, false);
            first.NextTarget = last.gameObject;
            last.isLatTraget = true;
        }
        gc.Scuba_Player_Objects = new[] { levels };

        Go("Boundary").AddComponent<BoundaryCollider>();
        var water = Go("Water");
        water.AddComponent<Renderer>();
        water.AddComponent<TextureOffset>();
        var music = Go("Music");
        music.AddComponent<PlaySound>();
        music.AddComponent<AudioSource>();
    }

    /// <summary>
    /// GameOverText and CompleteText start shown, while TimesUpText and Loading start hidden.
    /// </summary>
    static void LevelComplete()
    {
        MainCamera();
        var go = Go("LevelComplete");
        var s = go.AddComponent<LevelCompleteScript>();
        s.RateDialog = Go("RateDialog", go);
        s.RateDialogYesButton = Go("Yes", s.RateDialog);
        s.RateDialogNoButton = Go("No", s.RateDialog);
        s.dialogue = Go("Dialogue", go);
        s.overText = Go("GameOverText", s.dialogue);
        s.CompleteText = Go("CompleteText", s.dialogue);
        s.TimesUptext = Go("TimesUpText", s.dialogue, false);
        s.homeButton = Go("Home", s.dialogue);
        s.RefreshButton = Go("Retry", s.dialogue);
        s.NextButton = Go("Next", s.dialogue);
        s.Loading = Go("Loading", go, false);
        s.clickSound = Clip("click");
    }
}
