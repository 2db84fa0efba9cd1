// The host's part: builds the objects that the title and battle scenes hold, sets the scripts' fields as the
// inspector would, and runs the player loop on typed keys. Art and sound are named blank placeholders.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

/// <summary>
/// Scene builders for indexes 0 and 1. SceneManager runs each one inside PlayerLoop.Build, which
/// holds back Awake and OnEnable until the builder returns. So fields assigned after AddComponent
/// below are already set when those messages arrive.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Registration must come before any LoadScene takes effect, because LoadPending looks the
    /// index up in the builders dictionary and an unregistered index throws KeyNotFoundException.
    /// Registering again only overwrites, so calling this once per load is harmless.
    /// </summary>
    public static void Register()
    {
        SceneManager.Register(0, Title);
        SceneManager.Register(1, Battle);
    }

    static void Title()
    {
        Add<Text>("Title").gameObject.AddComponent<FlashingText>();
        var start = Add<LoadSceneOnClick>("StartButton");
        start.gameObject.AddComponent<AudioSource>();
        // StartButton has no Text of its own, so parenting this one under it makes it what
        // GetComponentInChildren<Text> finds from the button.
        Add<Text>("Countdown").transform.parent = start.transform;
        start.Contdown = new AudioClip("Contdown");
    }

    static void Battle()
    {
        // The castles sit at x = -12 and 12 with 2 by 4 boxes, so each spans y 0 to 4, while the
        // floor's 60 by 2 box spans y -2 to 0. Touches compares strictly: |2 - (-1)| * 2 = 6 is
        // not less than 4 + 2, so castle and floor do not touch.
        var playerOne = Add<BoxCollider2D>("Player1Castle", -12, 2, "Player1");
        var playerTwo = Add<BoxCollider2D>("Player2Castle", 12, 2, "Player");
        playerOne.size = playerTwo.size = new Vector2(2, 4);
        Add<BoxCollider2D>("Floor", 0, -1, "Floor").size = new Vector2(60, 2);

        var shooting = Add<ShootingScript>("Controller");
        shooting.gameObject.AddComponent<AudioSource>();
        shooting.shellShot = new AudioClip("shellShot");
        var collision = new AudioClip("collision");
        var castleHit = new AudioClip("castleHit");
        // Shells are prefabs kept out of the scene, so they are never updated, never collide and
        // never get Awake. Instantiate clones the whole object into the scene, and only the
        // clone's components are woken.
        var shell = Shell<ShellScript>("Shell", collision, castleHit);
        var playerTwoShell = Shell<ShellPlayerTwoScript>("PlayerTwoShell", collision, castleHit);
        shooting.Shell = shell.GetComponent<Rigidbody2D>();
        shooting.playerTwoShell = playerTwoShell.GetComponent<Rigidbody2D>();

        shooting.playerOne = playerOne.gameObject;
        // One object serves as both playerOneCannon and shotlocation. Euler(0, 90, 0) turns
        // forward from (0, 0, 1) to (1, 0, 0), toward player two; the -90 below gives player two
        // (-1, 0, 0).
        shooting.playerOneCannon = shooting.shotlocation = Add<Transform>("Player1Cannon", -10, 4.5f).gameObject;
        shooting.playerOneActualCannon = Add<Transform>("Player1CannonSprite", -10, 4.5f).gameObject;
        shooting.fireTransform = shooting.playerOneCannon.transform;
        shooting.fireTransform.rotation = Quaternion.Euler(0, 90, 0);
        shooting.aimSlider = Add<Slider>("AimSlider");

        shooting.playerTwo = playerTwo.gameObject;
        shooting.playerTwoCannon = shooting.shotTwolocation = Add<Transform>("Player2Cannon", 10, 4.5f).gameObject;
        shooting.playerTwoActualCannon = Add<Transform>("Player2CannonSprite", 10, 4.5f).gameObject;
        shooting.firePlayerTwoTransform = shooting.playerTwoCannon.transform;
        shooting.firePlayerTwoTransform.rotation = Quaternion.Euler(0, -90, 0);
        shooting.aimPlayerTwoSlider = Add<Slider>("AimPlayerTwoSlider");

        // The health script sits on Player2Castle, so a shell touching that castle makes Physics
        // send OnCollisionEnter2D to it as well, if it defines one.
        var health = playerTwo.gameObject.AddComponent<PlayerHealthScript>();
        health.playerOneText = Add<Text>("Player1Points").gameObject;
        health.playerTwoText = Add<Text>("Player2Points").gameObject;
        health.player1VictoryObject = Add<Text>("Victory").gameObject;
        health.spaceToContinue = Add<Text>("SpaceToContinue").gameObject;
        health.healthSlider = Add<Slider>("HealthSlider");
        health.playerTwoHealthSlider = Add<Slider>("PlayerTwoHealthSlider");
        health.playerShootingScript = shooting.gameObject;
        health.playerOneShell = shell;
        health.playerTwoShell = playerTwoShell;
        health.reset = Add<SpriteRenderer>("Reset");
        health.resetImage = new Sprite("reset");

        Add<Text>("Points").gameObject.AddComponent<resurssit>().projectile = Add<Text>("PointsClass");
        var ammus = Enumerable.Range(1, 6).Select(i => new Sprite("ammus" + i)).ToArray();
        // Set finds each field by its sprite's name, so vaihto and Vaihto2 need public fields
        // ammus1 to ammus6. Type.GetField returns null for any other name, and SetValue then
        // throws NullReferenceException.
        Ammo<vaihto>("Ammo", ammus);
        Ammo<Vaihto2>("AmmoPlayerTwo", ammus);
    }

    /// <summary>
    /// The lookup comes before adding because the GameObject constructor already adds a Transform.
    /// Add&lt;Transform&gt; therefore returns that one rather than a second, which would not be the
    /// object's transform.
    /// </summary>
    static T Add<T>(string name, float x = 0, float y = 0, string tag = "Untagged") where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, y, 0);
        return gameObject.GetComponent<T>() ?? gameObject.AddComponent<T>();
    }

    static GameObject Shell<T>(string name, AudioClip collision, AudioClip castleHit) where T : MonoBehaviour, new()
    {
        var shell = new GameObject(name, prefab: true) { tag = "ShellLayer" };
        shell.AddComponent<Rigidbody2D>();
        shell.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
        shell.AddComponent<AudioSource>();
        var script = shell.AddComponent<T>();
        // T must declare public fields named collision and castleHit; both shell kinds share the
        // same two clips.
        Set(script, "collision", collision);
        Set(script, "castleHit", castleHit);
        return shell;
    }

    static void Ammo<T>(string name, Sprite[] ammus) where T : MonoBehaviour, new()
    {
        var script = Add<SpriteRenderer>(name).gameObject.AddComponent<T>();
        for (int i = 0; i < ammus.Length; i++) Set(script, ammus[i].name, ammus[i]);
    }

    /// <summary>Sets a serialized field by its name, as the inspector does.</summary>
    static void Set(object script, string field, object value) => script.GetType().GetField(field).SetValue(script, value);
}

public static class Program
{
    /// <summary>Reads "N key key …" lines: those keys are held for N frames, then the screen is printed.</summary>
    public static void Main()
    {
        // LoadScene only marks index 0 as pending; the title is built at the end of this first,
        // empty frame, so the first typed line already runs in the title scene.
        Scenes.Register();
        SceneManager.LoadScene(0);
        PlayerLoop.Frame();
        for (string line; (line = ReadLine()) != null;)
        {
            var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            // int.Parse throws on a line whose first word is not a number, and a count of 0 or
            // less runs no frames but still prints. For "3 w up", w and up are held for three
            // frames, 0.06 s.
            for (int frames = int.Parse(words[0]); frames > 0; frames--) PlayerLoop.Frame(words.Skip(1).ToArray());
            Print();
        }
    }

    static void Print()
    {
        WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}");
        foreach (var text in Object.FindObjectsOfType<Text>()) WriteLine($"  {text.gameObject.name}: \"{text.text}\"");
        foreach (var slider in Object.FindObjectsOfType<Slider>()) WriteLine($"  {slider.gameObject.name}: {slider.value:0.0}");
        foreach (var renderer in Object.FindObjectsOfType<SpriteRenderer>()) WriteLine($"  {renderer.gameObject.name}: {renderer.sprite?.name ?? "no sprite"}");
        foreach (var body in Object.FindObjectsOfType<Rigidbody2D>())
            WriteLine($"  {body.gameObject.name} at ({body.transform.position.x:0.00}, {body.transform.position.y:0.00})");
        var shooting = Object.FindObjectOfType<ShootingScript>();
        // Aim uses the absolute x, so player two's left-facing cannon also reads as a positive
        // elevation: forward (-0.94, 0.34) prints 20°.
        if (shooting != null) WriteLine($"  aim: player 1 {Aim(shooting.fireTransform):0}°, player 2 {Aim(shooting.firePlayerTwoTransform):0}°");
        WriteLine($"  sounds: {string.Join(", ", AudioSource.played.Select(clip => clip.name))}");
        // Clearing after each print makes the next one list only the one-shots played since.
        AudioSource.played.Clear();
    }

    /// <summary>The cannon's elevation in degrees above the horizontal.</summary>
    static float Aim(Transform cannon) => System.MathF.Atan2(cannon.forward.y, System.MathF.Abs(cannon.forward.x)) * 180 / System.MathF.PI;
}
