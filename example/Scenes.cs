// The scenes, which are engine data in the game: each is built here with only the objects, names,
// components and field values that its scripts look up or use. Art is a blank placeholder: materials
// and clips are named objects with nothing to show.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    public static void Build(string name)
    {
        // Added first, so input is read before the other scripts run each frame.
        new GameObject("InputHelper").AddComponent<InputHelper>();
        switch (name)
        {
            case "Splash": Splash(); break;
            case "Menu": Menu(); break;
            case "World1Start": TransitionScene(1); break;
            case "How2Play": HowToPlay(); break;
            case "World2Start": TransitionScene(11); break;
            case "World3Start": TransitionScene(21); break;
            case "World3End": WorldEnd(); break;
            default: Level(name); break;
        }
    }

    static GameObject Make(string name, Transform parent, float x, float y, float z = 0)
    {
        GameObject o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    // A button or a backdrop: a thin box collider and a renderer with a placeholder material.
    static GameObject Box(string name, Transform parent, float x, float y, float z = 0, float width = 1.5f, float height = 0.8f)
    {
        GameObject o = Make(name, parent, x, y, z);
        o.AddComponent<BoxCollider>().size = new Vector3(width, height, 0.1f);
        o.AddComponent<MeshRenderer>().material = new Material(name);
        return o;
    }

    static GameObject Backdrop(string name, Transform parent) => Box(name, parent, 0, 0, 1, 13.4f, 10);

    static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);

    // Orthographic, with the near plane 5 units behind it: panels shown at z -12 are hit, hidden ones
    // at z -25 are not.
    static GameObject MakeCamera(Transform parent, float x, float y, float z)
    {
        GameObject o = Make("Main Camera", parent, x, y, z);
        o.AddComponent<Camera>().nearClipPlane = -5;
        return o;
    }

    static void Splash()
    {
        MakeCamera(null, 0, 0, -10);
        GameObject splash = Make("Splash", null, 0, 0);
        splash.AddComponent<LoadGame>();
        splash.AddComponent<Timer>();
    }

    static void Menu()
    {
        MakeCamera(null, 0, 0, -10);
        Make("LoadGame", null, 0, 0).AddComponent<LoadGame>();

        GameObject main = Make("Main_Menu", null, 0, 0);
        main.AddComponent<Menu1Logic>().menuEnabled = true;
        Box("Play_Btn", main.transform, 0, 2);
        Box("Settings_Btn", main.transform, 0, 0.5f);
        Box("SandBox_Btn", main.transform, 0, -1);
        Box("Exit_Btn", main.transform, 0, -2.5f);
        Backdrop("Menu1_Back", main.transform);

        GameObject settings = Make("Settings_Menu", null, 0, -10);
        Menu2Logic sound = settings.AddComponent<Menu2Logic>();
        sound.BGMusicEnabled = new Material("BGMusicEnabled");
        sound.BGMusicDisabled = new Material("BGMusicDisabled");
        sound.SEffectEnabled = new Material("SEffectEnabled");
        sound.SEffectDisabled = new Material("SEffectDisabled");
        Box("Settings_Back_Btn", settings.transform, -5.5f, 4);
        Box("Sound_Effect_Btn", settings.transform, 0, 1);
        Box("BG_Music_Btn", settings.transform, 0, -1);
        Backdrop("Menu2_Back", settings.transform);

        GameObject worlds = Make("World_Menu", null, 18.5f, 0);
        Menu3Logic select = worlds.AddComponent<Menu3Logic>();
        select.World1 = new Material("World1");
        select.World2 = new Material("World2");
        select.World3 = new Material("World3");
        Box("World1_Btn", worlds.transform, -4, 0);
        Box("World2_Btn", worlds.transform, 0, 0);
        Box("World3_Btn", worlds.transform, 4, 0);
        Box("World_Back_Btn", worlds.transform, -5.5f, 4);
        Backdrop("Menu3_Back", worlds.transform);

        WorldMenu<Menu4Logic>("World1_Menu", 18.5f, 10, 1, Enumerable.Range(1, 10).Concat(new[] { -1, -2 }));
        WorldMenu<Menu5Logic>("World2_Menu", 37, 0, 2, Enumerable.Range(11, 10).Concat(new[] { -3 }));
        WorldMenu<Menu6Logic>("World3_Menu", 18.5f, -10, 3, Enumerable.Range(21, 10).Concat(new[] { -4, -5 }));
    }

    static readonly string[] codeNames = { "", "World1Start_Btn", "How2Play_Btn", "World2Start_Btn", "World3Start_Btn", "World3End_Btn" };

    static void WorldMenu<T>(string name, float x, float y, int world, System.Collections.Generic.IEnumerable<int> levels) where T : MenuLogic, new()
    {
        GameObject menu = Make(name, null, x, y);
        menu.AddComponent<T>();
        Box("World" + world + "_Back_Btn", menu.transform, -5.5f, 4);
        Backdrop("Menu" + (world + 3) + "_Back", menu.transform);
        int i = 0;
        foreach (int level in levels)
        {
            string button = level > 0 ? "Level" + level + "_Btn" : codeNames[-level];
            LevelButton b = Box(button, menu.transform, -4.5f + 3 * (i % 4), 2 - 2 * (i / 4)).AddComponent<LevelButton>();
            b.LevelIndex = level;
            b.LevelLockedMaterial = new Material("LevelLocked");
            b.NoScoreMaterial = new Material("NoScore");
            b.LowScoreMaterial = new Material("LowScore");
            b.MidScoreMaterial = new Material("MidScore");
            b.HighScoreMaterial = new Material("HighScore");
            i++;
        }
    }

    static Transition TransitionButton(string name, float x, float y, int level)
    {
        Transition t = Box(name, null, x, y).AddComponent<Transition>();
        t.loadLevel = true;
        t.loadLevelIndex = level;
        return t;
    }

    static void TransitionScene(int level)
    {
        MakeCamera(null, 0, 0, -10);
        TransitionButton("Continue_Btn", 4, -3, level);
    }

    static void HowToPlay()
    {
        MakeCamera(null, 0, 0, -10);
        Transition page = TransitionButton("Next_Page_Btn", 4, -3, 0);
        page.loadLevel = false;
        page.moveToPos = new Vector3(14, 0, -10);
        TransitionButton("Continue_Btn", 18, -3, 4);
    }

    static void WorldEnd()
    {
        MakeCamera(null, 0, 0, -10);
        Box("Web_Btn", null, -3, -3).AddComponent<WebTransition>().URL = "https://example.com/";
        TransitionButton("Menu_Btn", 3, -3, -6);
    }

    static void Wall(string name, float x, float y, float width, float height)
    {
        Make(name, null, x, y).AddComponent<BoxCollider>().size = new Vector3(width, height, 2);
    }

    static void Waypoint(Transform curve, string name, float x, float y)
    {
        GameObject w = Make(name, curve, x, y);
        w.AddComponent<BezierWaypoint>();
        Make(name + "_Left", w.transform, -4, 0).AddComponent<BezierControlPoint>().side = BezierControlPointSide.Left;
        Make(name + "_Right", w.transform, 4, 0).AddComponent<BezierControlPoint>().side = BezierControlPointSide.Right;
    }

    // LevelTemplate, Level1 to Level30 and SandBox share this layout on a 67 x 40 map.
    static void Level(string name)
    {
        int number = name == "LevelTemplate" ? 0 : name == "SandBox" ? 30 : int.Parse(name.Substring(5));

        GameObject gui = Make("CameraGUI", null, 0, 0);
        GameObject camera = MakeCamera(gui.transform, 0, 0, -10);
        camera.AddComponent<CameraControl>();
        camera.AddComponent<DrawLineV2>().visMaterial = new Material("Line");
        camera.AddComponent<LevelPreview>();

        GameObject drawing = Make("DrawingState", camera.transform, 0, 0, -2);
        drawing.AddComponent<DrawStateGUI>();
        Box("Pause", drawing.transform, -5.5f, 4.3f);
        Box("Reset", drawing.transform, -3.5f, 4.3f);
        Box("Start", drawing.transform, 5.5f, 4.3f);
        // A second touch counts while one of the two rests on Scroll (InputHelper).
        Box("Scroll", drawing.transform, -5.5f, -4.3f);
        GameObject bar = Make("ProgressBar", drawing.transform, 0, 4.3f);
        foreach (string part in new[] { "Background", "Foreground", "PenguinSlider" })
            Make(part, bar.transform, 0, 0).AddComponent<MeshRenderer>().material = new Material(part);

        GameObject paused = Make("PausedState", camera.transform, 0, 0, -15);
        paused.AddComponent<PauseStateGUI>();
        Box("Resume", paused.transform, 0, 1.5f);
        Box("Restart", paused.transform, 0, 0);
        Box("Main Menu", paused.transform, 0, -1.5f);

        GameObject simulation = Make("SimulationState", camera.transform, 0, 0, -15);
        simulation.AddComponent<SimulationStateGUI>();
        Box("Retry", simulation.transform, -5.5f, 4.3f);
        Box("Pause", simulation.transform, -3.5f, 4.3f);

        GameObject lives = Make("Lives", camera.transform, 2.5f, 3.5f, -2);
        lives.AddComponent<TextMesh>();
        lives.AddComponent<LivesCountGUI>();

        GameObject level = Make("Level", null, 0, 0);
        StartReset startReset = level.AddComponent<StartReset>();
        startReset.initialMaterial = new Material("PenguinStanding");
        startReset.slidingMaterial = new Material("PenguinSliding");
        level.AddComponent<GameLost>();

        GameObject capsule = Make("PenguiniPhysicsCapsule", null, 5, -5);
        capsule.AddComponent<BoxCollider>();
        capsule.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        capsule.AddComponent<PhysicsMod>();
        capsule.AddComponent<CollisionHandle>();
        Make("Penguini", capsule.transform, 0, 0).AddComponent<MeshRenderer>().material = startReset.initialMaterial;
        GameObject sliding = Make("PenguniSlidingTransform", null, 5, -5.5f);
        sliding.transform.rotation = Quaternion.Euler(0, 0, -30);
        startReset.slidingTransform = sliding.transform;
        Make("SnapPos", null, 6, -7);

        Wall("Top", 33.5f, 0.5f, 69, 1);
        Wall("Bottom", 33.5f, -40.5f, 69, 1);
        Wall("Left", -0.5f, -20, 1, 42);
        Wall("Right", 67.5f, -20, 1, 42);
        Wall("End", 61, -38, 6, 1);

        GameObject curve = Make("BezierCurve", null, 0, 0);
        curve.AddComponent<BezierCurveManager>().SecondsForFullLoop = 4;
        Waypoint(curve.transform, "Waypoint0", 6, -5);
        Waypoint(curve.transform, "Waypoint1", 33, -20);
        Waypoint(curve.transform, "Waypoint2", 60, -35);

        GameObject won = Make("WonMenu", null, 100, -20);
        LevelWonMenu wonMenu = won.AddComponent<LevelWonMenu>();
        wonMenu.Bronze = new Material("Bronze");
        wonMenu.Silver = new Material("Silver");
        wonMenu.Gold = new Material("Gold");
        // After the last level of a world part comes its transition scene.
        wonMenu.nextLevel = number == 3 ? -2 : number == 10 ? -3 : number == 20 ? -4 : number == 30 ? -5 : number + 1;
        Make("ScoreText", won.transform, 0, 2).AddComponent<TextMesh>();
        Backdrop("Win_Back", won.transform);
        Box("MainMenu_Btn", won.transform, -3, -2);
        Box("Retry_Btn", won.transform, 0, -2);
        Box("Next_Btn", won.transform, 3, -2);

        GameObject lost = Make("LostMenu", null, 100, -40);
        lost.AddComponent<LevelLostMenu>();
        Backdrop("Lost_Back", lost.transform);
        Box("MainMenu_Btn", lost.transform, -2, -2);
        Box("Retry_Btn", lost.transform, 2, -2);

        GameObject music = Make("Music", null, 0, 0);
        music.AddComponent<AudioSource>();
        if (name == "LevelTemplate")
        {
            Music2 m = music.AddComponent<Music2>();
            m.Intro = Clip("Intro", 2);
            m.Loop = Clip("Loop", 8);
            m.Win = Clip("Win", 3);
            m.Lost = Clip("Lost", 3);
        }
        else
        {
            MusicImplementation m = music.AddComponent<MusicImplementation>();
            m.WorldMusic1 = Clip("WorldMusic1", 30);
            m.WorldMusic2 = Clip("WorldMusic2", 30);
            m.WorldMusic3 = Clip("WorldMusic3", 30);
            m.Win = Clip("Win", 3);
            m.Lost = Clip("Lost", 3);
        }

        GameObject parallax = Make("ParallaxBackground", null, 33.5f, -20, 5);
        parallax.AddComponent<MeshRenderer>().material = new Material("Parallax");
        ParallaxScroll scroll = parallax.AddComponent<ParallaxScroll>();
        scroll.HorizontalScrollingSpeed = 1;
        scroll.VerticalScrollingSpeed = 1;

        if (name == "SandBox") Make("SandBox", null, 0, 0).AddComponent<SandBoxModifier>();
    }
}
