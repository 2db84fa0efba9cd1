using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, as Unity's is.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes as the start builds them, frame by frame.</summary>
static class Game
{
    public static void Load(int scene)
    {
        Scenes.Register();
        SceneManager.LoadScene(scene);
        PlayerLoop.Frame();
        AudioSource.played.Clear();
    }

    public static void Frames(int count, params string[] keys)
    {
        for (; count > 0; count--) PlayerLoop.Frame(keys);
    }

    public static void Press(params string[] keys)
    {
        Frames(1, keys);
        Frames(1);
    }

    /// <summary>Waits out the cannons' 0.5 s, aims, charges, releases and lets the shell fly.</summary>
    public static void Shoot(string aimKey, int aimFrames, string button, int chargeFrames)
    {
        Frames(26);
        Frames(aimFrames, aimKey);
        AudioSource.played.Clear();
        Frames(chargeFrames, button);
        Frames(60);
    }

    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static string Sounds() => string.Join(" ", AudioSource.played.Select(clip => clip.name));
}
