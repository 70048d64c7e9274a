// The start: registers the scenes, loads Title and plays commands from standard input, one a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Reads commands until standard input ends; a missing argument or an unparsable number is
    /// reported as incomplete and reading goes on, while any other exception ends the program.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("incomplete command " + line);
            }
    }

    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("Title");
        EngineHost.Frame();
    }

    // click NAME, mouse X Y, down, up, key NAME and anything unknown run one frame; wait and show don't.
    public static void Run(string line)
    {
        // Repeated spaces are dropped, and a blank line gives no words, so FirstOrDefault yields
        // null and nothing runs, not even a frame.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                return;
            case "show":
                Console.Write(EngineHost.View());
                return;
            case "wait":
                // Seconds become frames at 60 a second, rounded up: wait 0.5 runs 30 frames, and
                // wait 0.01 runs one, since 0 < 0.6.
                for (int frame = 0; frame < float.Parse(words[1], CultureInfo.InvariantCulture) * 60; frame++)
                    EngineHost.Frame();
                return;
            case "click":
                Button button = EngineHost.Roots.SelectMany(root => root.GetComponentsInChildren<Button>()).FirstOrDefault(b => b.name == words[1]);
                if (button == null)
                    Console.WriteLine("no active button " + words[1]);
                button?.onClick.Invoke();
                break;
            case "mouse":
                EngineHost.SetPointer(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            case "down":
            case "up":
                // The button stays held until the opposite command; its Down or Up edge is seen
                // only in the frame run below.
                EngineHost.SetButton(words[0] == "down");
                break;
            case "key":
                if (Enum.TryParse(words[1], out KeyCode key))
                    EngineHost.HoldKey(key);
                else
                    Console.WriteLine("unknown key " + words[1]);
                break;
            default:
                Console.WriteLine("unknown command " + line);
                break;
        }
        // Every command that reaches this point, unknown ones included, runs exactly one frame
        // after its input is set.
        EngineHost.Frame();
    }
}
