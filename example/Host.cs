// The game's start: does the engine's part on the stand-in of stubs/UnityEngine. It builds each scene's
// objects (Scenes.cs), loads the first scene (Splash, or the one named on the command line) and runs
// frames as typed commands say; --touch makes touches the game's input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    const string Usage = "commands: frames N | down X Y [B] | move X Y [B] | up X Y [B] | touch X Y PHASE [X Y PHASE] | tap NAME | show NAME | select NAME X Y Z | quit";
    readonly TextWriter output;

    public Host(TextWriter output)
    {
        this.output = output;
        EngineHost.SceneBuilder = name =>
        {
            output.WriteLine("Scene: " + name);
            Scenes.Build(name);
        };
    }

    public static void Main(string[] args)
    {
        Config.TouchEnable = args.Contains("--touch");
        string scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Splash";
        Host host = new Host(Console.Out);
        try
        {
            host.Start(scene);
        }
        catch (Exception e) when (e is FormatException || e is ArgumentOutOfRangeException)
        {
            Console.WriteLine("No scene is named " + scene);
            Environment.ExitCode = 1;
            return;
        }
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            host.Command(line);
        PlayerPrefs.Save();
    }

    /// <summary>Loads the first scene, as playing a scene open in the editor does.</summary>
    public void Start(string scene = "Splash") => EngineHost.LoadScene(scene);

    /// <summary>Runs one command line; a line that isn't a command gets the usage.</summary>
    public void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
        int button = w.Length > 3 && int.TryParse(w[3], out int b) && b >= 0 && b <= 1 ? b : 0;
        // A name may hold spaces ("Main Menu"); select ends with three numbers.
        GameObject o = w.Length > 1 ? Named(string.Join(" ", w.Skip(1).Take(w[0] == "select" ? w.Length - 4 : w.Length - 1))) : null;
        try
        {
            switch (w.FirstOrDefault())
            {
                case "frames": Frames(int.Parse(w[1])); return;
                case "down": Mouse(F(1), F(2), button, true); return;
                case "move": Mouse(F(1), F(2), button, Input.GetMouseButton(button)); return;
                case "up": Mouse(F(1), F(2), button, false); return;
                case "touch" when w.Length == 4 || w.Length == 7:
                    Touches(Enumerable.Range(0, w.Length / 3).Select(i => new Touch
                    {
                        position = new Vector2(F(3 * i + 1), F(3 * i + 2)),
                        phase = Enum.Parse<TouchPhase>(w[3 * i + 3], true)
                    }).ToArray());
                    return;
                case "tap" when o != null: Tap(o); return;
                case "show" when o != null: Show(o); return;
                case "select" when o != null:
                    o.transform.position = new Vector3(F(w.Length - 3), F(w.Length - 2), F(w.Length - 1));
                    EngineHost.Selected = o;
                    return;
                case "quit": Application.Quit(); return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
        }
        output.WriteLine(Usage);
    }

    public void Frames(int count)
    {
        for (int i = 0; i < count && !EngineHost.QuitRequested; i++) EngineHost.Frame();
    }

    void Mouse(float x, float y, int button, bool held)
    {
        EngineHost.SetMouse(new Vector3(x, y, 0), button, held);
        Frames(1);
    }

    // The touches given are down for one frame; those that did not end stay down, still, after it.
    void Touches(params Touch[] touches)
    {
        EngineHost.SetTouches(touches);
        Frames(1);
        EngineHost.SetTouches(touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
            .Select(t => new Touch { position = t.position, phase = TouchPhase.Stationary }).ToArray());
    }

    /// <summary>The screen point at which the camera shows a world point.</summary>
    public static Vector3 ScreenPoint(Vector3 world)
    {
        Camera camera = Camera.main;
        Vector3 d = world - camera.transform.position;
        float h = camera.orthographicSize, w = h * Screen.width / Screen.height;
        return new Vector3((d.x / w + 1) / 2 * Screen.width, (d.y / h + 1) / 2 * Screen.height, 0);
    }

    // Of the live objects with that name, the one on the screen that a press on its point reaches.
    static GameObject Named(string name)
    {
        var found = EngineHost.Objects.Where(o => o.name == name).ToList();
        return found.FirstOrDefault(o =>
        {
            Vector3 p = ScreenPoint(o.transform.position);
            return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height
                && Physics.Raycast(Camera.main.ScreenPointToRay(p), out RaycastHit hit) && hit.collider.gameObject == o;
        }) ?? found.FirstOrDefault();
    }

    // With touch input the game reads no mouse, so a tap is one touch.
    void Tap(GameObject o)
    {
        Vector3 p = ScreenPoint(o.transform.position);
        if (Config.TouchEnable)
        {
            Touches(new Touch { position = p, phase = TouchPhase.Began });
            Touches(new Touch { position = p, phase = TouchPhase.Ended });
            return;
        }
        Mouse(p.x, p.y, 0, true);
        Mouse(p.x, p.y, 0, false);
    }

    void Show(GameObject o)
    {
        string text = o.name + ": position " + o.transform.position + " scale " + o.transform.localScale;
        if (o.renderer != null) text += " material " + o.renderer.material?.name + " offset " + o.renderer.material?.mainTextureOffset;
        TextMesh mesh = o.GetComponent<TextMesh>();
        if (mesh != null) text += " text \"" + mesh.text + "\"";
        if (o.audio != null) text += " clip " + o.audio.clip?.name + (o.audio.isPlaying ? " playing" : " stopped");
        // The icon drawn at the object's position in the last frame's gizmo pass.
        foreach (var icon in Gizmos.icons.Where(i => i.center == o.transform.position)) text += " icon " + icon.name;
        output.WriteLine(text);
    }
}
