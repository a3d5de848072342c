// The start: does the engine's part for the game's scripts. It registers the build list, builds
// each scene's objects in code and wires the scripts' fields, runs frames of 1/30 s and passes the
// player's input, one command a line, from standard input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const float Frame = 1f / 30;

    public static void Main(string[] args)
    {
        if (args.Contains("--android"))
        {
            Application.platform = RuntimePlatform.Android;
        }
        Scenes.Register();
        Player.Load(0);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Command(line);
        }
        Player.Quit();
    }

    /// <summary>
    /// Runs one command: tap, drag, press, key, wait, move, active or show. A NAME may hold
    /// spaces; the command's other words come last.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        string Name(int last) => string.Join(" ", words.Skip(1).Take(words.Length - 1 - last));
        GameObject target;
        switch (words[0])
        {
            case "tap" when (target = Find(Name(0), false)) != null:
                Vector3 point = Camera.main.WorldToScreenPoint(target.transform.position);
                Press(point, point, 1);
                break;
            case "drag" when words.Length == 5:
                float[] p = words.Skip(1).Select(float.Parse).ToArray();
                Press(new Vector3(p[0], p[1], 0), new Vector3(p[2], p[3], 0), 5);
                break;
            case "press" when words.Length > 2:
                bool number = int.TryParse(words[^1], out int value) && words.Length > 3;
                if ((target = Find(Name(number ? 2 : 1), false)) != null)
                {
                    target.transform.SendMessage(words[^(number ? 2 : 1)], number ? value : null);
                    Player.Step(Frame);
                }
                break;
            case "key" when Enum.TryParse(words.Last(), out KeyCode key):
                Input.keyDown = key;
                Player.Step(Frame);
                Input.keyDown = KeyCode.None;
                break;
            case "wait" when words.Length == 2:
                for (int i = (int)Math.Round(float.Parse(words[1]) / Frame); i > 0; i--)
                {
                    Player.Step(Frame);
                }
                break;
            case "move" when words.Length > 4 && (target = Find(Name(3), false)) != null:
                target.transform.position = new Vector3(float.Parse(words[^3]), float.Parse(words[^2]), float.Parse(words[^1]));
                break;
            case "active" when words.Length > 2 && (target = Find(Name(1), true)) != null:
                target.SetActive(words.Last() == "on");
                break;
            case "show" when (target = Find(Name(0), true)) != null:
                object look = (object)target.GetComponent<Image>()?.sprite ?? (object)target.GetComponent<SpriteRenderer>()?.sprite ?? target.GetComponent<Text>()?.text;
                Console.WriteLine(target.name + ": active " + target.activeSelf + ", position " + target.transform.position + (look != null ? ", shows " + look : ""));
                break;
            case "tap":
            case "press":
            case "move":
            case "active":
            case "show":
                break;
            default:
                Console.WriteLine("Unknown command: " + line);
                break;
        }
    }

    static GameObject Find(string name, bool inactiveToo)
    {
        GameObject found = inactiveToo ? Player.objects.FirstOrDefault(g => g.name == name) : GameObject.Find(name);
        if (found == null)
        {
            Console.WriteLine("No object named " + name);
        }
        return found;
    }

    /// <summary>
    /// A press at from, moves to to over the given frames, then a release: mouse buttons, and
    /// touches on Android.
    /// </summary>
    static void Press(Vector3 from, Vector3 to, int moves)
    {
        for (int i = 0; i <= moves + 1; i++)
        {
            Vector3 at = from + (to - from) * (Math.Min(i, moves) / (float)moves);
            Input.mousePosition = at;
            Input.mouseDown = i == 0;
            Input.mouseHeld = i <= moves;
            TouchPhase phase = i == 0 ? TouchPhase.Began : i <= moves ? TouchPhase.Moved : TouchPhase.Ended;
            Input.touches = Application.platform == RuntimePlatform.Android ? new[] { new Touch { phase = phase, position = at } } : new Touch[0];
            Player.Step(Frame);
        }
        Input.touches = new Touch[0];
    }
}
