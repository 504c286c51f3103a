// Plain stand-in for Unity's player and for the level scene (scene 1), which is not written as a scene file.
// It runs the frames and reads one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Player
{
    // The finger that hold put down, in screen coordinates.
    private static Touch? held;

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine($"cannot run '{line}': {e.Message}");
            }
        }
    }

    public static void Start()
    {
        held = null;
        Engine.Build = Build;
        Engine.Load(1);
    }

    static void Build(int scene)
    {
        if (scene != 1)
        {
            Console.WriteLine($"scene {scene}, the menu, is not part of this code: the scene is left empty");
            return;
        }
        GameObject player = new GameObject("Player");
        player.AddComponent<Camera>();
        player.AddComponent<FPSController>();
        player.AddComponent<GunHanddle>();
        player.AddComponent<FPSInputController>();
        // Enemies 10 m away at ground height; a head is 1 m above its body, about 6 degrees up.
        foreach (float bearing in new[] { 0f, 15f, -15f, 30f, -30f })
        {
            GameObject enemy = Enemy("Enemy", 0.5f, new Vector3(10 * Mathf.Sin(bearing * Mathf.Deg2Rad), 0, 10 * Mathf.Cos(bearing * Mathf.Deg2Rad)));
            Enemy("Head", 0.3f, enemy.transform.position + new Vector3(0, 1, 0)).transform.parent = enemy.transform;
        }
    }

    static GameObject Enemy(string name, float radius, Vector3 position)
    {
        GameObject part = new GameObject(name) { tag = "Enemy" };
        part.transform.position = position;
        part.AddComponent<SphereCollider>().radius = radius;
        return part;
    }

    // Runs one command: each runs one frame, but wait (SECONDS of frames) and show.
    public static void Do(string line)
    {
        string[] words = line.Trim().Split(' ');
        Func<int, float> number = i => float.Parse(words[i], CultureInfo.InvariantCulture);
        Touch? tap = null;
        switch (words[0])
        {
            case "wait":
                // Unity's player runs frames against the real clock, but here wait runs
                // (int)(seconds × targetFrameRate) frames back to back, so wait 1 is 30 frames and
                // wait 0.02 is none.
                for (int i = (int)(number(1) * Application.targetFrameRate); i > 0; i--)
                {
                    Frame(null);
                }
                return;
            case "show":
                Show();
                return;
            case "tap":
                tap = Finger(number(1), number(2));
                GUI.Tap = new Vector2(number(1), number(2));
                break;
            case "hold":
                held = Finger(number(1), number(2));
                break;
            case "drag":
                Touch moved = held.Value;
                moved.deltaPosition = new Vector2(number(1), -number(2));
                moved.position = new Vector2(moved.position.x + number(1), moved.position.y - number(2));
                held = moved;
                break;
            case "release":
                held = null;
                break;
            case "jump":
                Input.Buttons.Add("Jump");
                break;
            case "type":
                GUI.Typed = line.Trim().Substring(4).Trim();
                break;
            case "slider":
                GUI.Slid = number(1);
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                return;
        }
        Frame(tap);
    }

    // A finger at GUI coordinates (origin top-left), in screen coordinates (origin bottom-left).
    static Touch Finger(float x, float y)
    {
        return new Touch { position = new Vector2(x, Screen.height - y) };
    }

    static void Frame(Touch? tap)
    {
        Input.touches = new[] { held, tap }.Where(t => t.HasValue).Select(t => t.Value).ToArray();
        Engine.Frame();
        GUI.Tap = null;
        GUI.Typed = null;
        GUI.Slid = null;
        Input.Buttons.Clear();
        if (held.HasValue)
        {
            held = new Touch { position = held.Value.position };
        }
    }

    static void Show()
    {
        GUI.Drawn.ForEach(Console.WriteLine);
        Console.WriteLine("AudioListener.pause " + AudioListener.pause);
        Camera camera = Camera.main;
        if (camera == null)
        {
            return;
        }
        Transform view = camera.transform;
        Console.WriteLine($"view yaw {view.eulerAngles.y:0.0} pitch (up +) {0 - view.eulerAngles.x:0.0} height {view.position.y:0.00} fov {camera.fieldOfView:0}");
        foreach (GameObject enemy in Engine.Objects.Where(o => o.tag == "Enemy" && o.transform.parent == null))
        {
            Vector3 to = enemy.transform.position - view.position;
            Console.WriteLine($"enemy at bearing {Mathf.Atan2(to.x, to.z) * Mathf.Rad2Deg:0}");
        }
    }
}
