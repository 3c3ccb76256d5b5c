using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The scenes share the engine's static state, as the host does: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the host's scenes as the host does: loads one, holds keys, runs frames.
static class Play
{
    public const string Kitchen = "Scenes/Gameplay/WafflesScene";

    static Play()
    {
        Scenes.Register();
    }

    public static void Load(string scene, int level = 1)
    {
        LevelsUnlocked.currentLevel = level;
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Frames(float seconds)
    {
        for (int i = Program.Frames(seconds); i > 0; i--)
        {
            Engine.Frame();
        }
    }

    public static void Key(KeyCode key, bool pressed)
    {
        Input.SetKey(key, pressed);
        Engine.Frame();
    }

    public static void Tap(KeyCode key)
    {
        Key(key, true);
        Key(key, false);
    }

    public static void Hold(KeyCode key, float seconds)
    {
        Key(key, true);
        Frames(seconds);
        Key(key, false);
    }

    public static GameObject Find(string name) => Scenes.Find(name);

    public static T Find<T>(string name) where T : class => Find(name).GetComponent<T>();

    // Places the player beside a station, its hand reaching into the station's box.
    public static void Stand(string station)
    {
        Vector3 at = Find(station).transform.position;
        Find("Player").transform.position = new Vector3(at.x, 1, at.z * 0.8f);
        Frames(0.04f);
    }

    public static string Held => Scoreboard.playerObject == null ? null : Scoreboard.playerObject.name;

    // Takes the ingredient of that row from the kitchen's storage.
    public static void Take(int row)
    {
        Stand("Storage");
        Key(KeyCode.Space, true);
        for (int i = 0; i < row; i++)
        {
            Tap(KeyCode.DownArrow);
        }
        Key(KeyCode.Space, false);
        Engine.Frame();
    }

    // Bakes what is held in the oven for 5 s and takes it back.
    public static void Bake()
    {
        Stand("Oven");
        Tap(KeyCode.Space);
        Frames(5);
        Tap(KeyCode.Space);
        Engine.Frame();
    }
}
