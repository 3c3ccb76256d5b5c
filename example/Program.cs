// The host: does Unity's part for the game's scripts. It loads a scene (a name or build index,
// default 0), runs frames on typed commands and prints the console.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Register has to run before any load, because LoadScene looks the name up in the build
        // order that Register fills and throws ArgumentException for a name it does not find.
        Scenes.Register();
        if (args.Length > 1)
        {
            // A second argument sets LevelsUnlocked.currentLevel. The scene is only built inside
            // the first Engine.Frame, so its scripts already see this value when they start.
            LevelsUnlocked.currentLevel = int.Parse(args[1]);
        }
        string scene = args.Length > 0 ? args[0] : "0";
        // A number picks a scene by build index, so "2" is ScoreScene in Register's order. Any
        // other text picks by name. Both calls only queue the scene.
        if (int.TryParse(scene, out int index))
        {
            SceneManager.LoadSceneAsync(index);
        }
        else
        {
            SceneManager.LoadScene(scene);
        }
        // This first frame builds the queued scene and runs Start and then one Update, all before
        // any command is read.
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines that start with # are skipped.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // A bad command name, a number or key that cannot be parsed, or a missing argument
            // prints one line and reading goes on. Any other exception ends the program.
            try
            {
                Run(words);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line + ": " + e.Message);
            }
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "press":
                Keys(words, true);
                Engine.Frame();
                break;
            case "release":
                Keys(words, false);
                Engine.Frame();
                break;
            // The key is down for one frame and up in the next, so GetKeyDown and GetKeyUp each
            // report it for exactly one frame.
            case "tap":
                Keys(words, true);
                Engine.Frame();
                Keys(words, false);
                Engine.Frame();
                break;
            case "wait":
                // Seconds are rounded to whole frames of Time.deltaTime. Math.Round rounds halves
                // to even, so a wait of exactly half a frame runs no frames.
                for (int i = Frames(float.Parse(words[1], CultureInfo.InvariantCulture)); i > 0; i--)
                {
                    Engine.Frame();
                }
                break;
            case "click":
                GameObject clicked = Scenes.Find(words[1]);
                // Find sees only active objects, so a hidden name, an unknown name or an object
                // without a Button all give this error. Invoke then runs the listeners without
                // looking at Button.enabled.
                if (clicked == null || clicked.GetComponent<Button>() == null)
                {
                    throw new ArgumentException("no active button");
                }
                clicked.GetComponent<Button>().onClick.Invoke();
                Engine.Frame();
                break;
            case "show":
                foreach (GameObject shown in Engine.Objects())
                {
                    Console.WriteLine(Describe(shown));
                }
                break;
            default:
                throw new ArgumentException("commands: press, release, tap KEY...; wait SECONDS; click NAME; show");
        }
    }

    public static int Frames(float seconds) => (int)Math.Round(seconds / Time.deltaTime);

    static void Keys(string[] words, bool pressed)
    {
        for (int i = 1; i < words.Length; i++)
        {
            // Key names are parsed without regard to case, so "space" works. An unknown name
            // throws, but any keys before it on the line are already set.
            Input.SetKey(Enum.Parse<KeyCode>(words[i], true), pressed);
        }
    }

    // Name, position, tag and text: the screen, in words.
    static string Describe(GameObject shown)
    {
        string line = shown.name + " " + shown.transform.position;
        if (shown.tag != "Untagged")
        {
            line += " tag " + shown.tag;
        }
        // The UI Text is used first and TextMesh only if there is none. Newlines are escaped so
        // each object stays on one output line.
        string text = shown.GetComponent<Text>()?.text ?? shown.GetComponent<TextMesh>()?.text;
        return text == null ? line : line + " \"" + text.Replace("\n", "\\n") + "\"";
    }
}
