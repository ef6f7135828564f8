// The game's start: does the engine's part on the stand-in of stubs/UnityEngine. It builds each scene's
// objects (Scenes.cs), loads the first scene and runs frames as typed commands say.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
    const string Usage = "commands: frames N | down X Y [B] | move X Y [B] | up X Y [B] | tap NAME | show NAME | select NAME X Y Z | quit";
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

    public static void Main()
    {
        Host host = new Host(Console.Out);
        host.Start();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
            host.Command(line);
        PlayerPrefs.Save();
    }

    public void Start() => EngineHost.LoadScene("Splash");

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
                case "tap" when o != null: Tap(o); return;
                case "show" when o != null: Show(o); return;
                case "select" when o != null:
                    o.transform.position = new Vector3(F(w.Length - 3), F(w.Length - 2), F(w.Length - 1));
                    EngineHost.Selected = o;
                    return;
                case "quit": Application.Quit(); return;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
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

    void Tap(GameObject o)
    {
        Vector3 p = ScreenPoint(o.transform.position);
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
        output.WriteLine(text);
    }
}
