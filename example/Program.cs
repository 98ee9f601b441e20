// The host: builds the scenes as the Unity editor would have wired them and plays typed lines (see README.md).
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main()
    {
        Register();
        SceneManager.LoadScene("Menu");
        // The first pass plays "1", one frame without input, so the queued Menu scene is built at
        // that frame's end; the loop stops when ReadLine gives null or the game has quit.
        for (var line = "1"; line != null && !Application.hasQuit; line = Console.ReadLine())
        {
            Play(line);
            Console.WriteLine(Status());
        }
    }

    public static void Register()
    {
        // Each builder creates its scene from nothing when the engine switches to it.
        SceneManager.builders["Menu"] = () => new GameObject("MainMenu").AddComponent<MainMenu>();
        SceneManager.builders["SampleScene"] = SampleScene;
    }

    static void SampleScene()
    {
        // The enemy prefab and the weapon are both handed this same Bullet instance, so they share
        // its fields.
        var bullet = Make("Bullet", 0, 0, 0.1f, true, "Bullet");
        var bulletScript = Add<Bullet>(bullet);
        var enemy = Make("Enemy", 0, 0, 0.5f, true, "Enemy");
        Add<Enemy>(enemy, "bullet", bulletScript);

        var player = Make("Player", 0, 0, 0.5f, true, "Player");
        // The position setter only writes localPosition, so the (0.8, 0) given to Make becomes an
        // offset from the player once the parent is set, and the -90 degrees add to the player's
        // own rotation.
        var firePoint = Make("FirePoint", 0.8f, 0).transform;
        firePoint.parent = player.transform;
        firePoint.localRotation = Quaternion.Euler(new Vector3(0, 0, -90));
        Add<RotatePlayer>(player);
        GameObject pause = new("PauseScreen"), over = new("GameOverScreen"), shop = new("Shop");
        // Arguments are evaluated first, so the Weapon is attached to the player before
        // PlayerMovement and gets its messages ahead of it in each frame.
        var movement = Add<PlayerMovement>(player, "playerRb", player.GetComponent<Rigidbody2D>(), "pausescreen", Add<pausescreen>(pause),
            "gameOverScreen", Add<GameOverScreen>(over, "scoretext", over.AddComponent<Text>()),
            "weapon", Add<Weapon>(player, "bulletPrefab", bullet, "firePoint", firePoint, "bullet", bulletScript));

        var camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        Add<follow>(camera, "player", player);
        Add<EnemySpawner>(Make("EnemySpawner", 0, -6), "enemyPrefabs", new[] { enemy });
        GameObject health = new("Health"), points = new("Points");
        Add<IntToStr>(health, "player", movement, "ValueText", health.AddComponent<Text>());
        Add<IntToStrPoints>(points, "player", movement, "ValueText", points.AddComponent<Text>());
        Add<openshop>(Make("ShopStand", 0, 3, 0.5f), "shop", Add<Shop>(shop, "playerMovement", movement));
        // The wall has no Rigidbody2D, so it only collides with objects that have one.
        Make("Wall", -5, 0, 1, tag: "BulletCanHit");

        // The screens wait closed, and the prefabs are kept out of play.
        foreach (var o in new[] { pause, over, shop, bullet, enemy })
            o.SetActive(false);
    }

    // An object at (x, y); a radius gives it a circle collider, and body a Rigidbody2D.
    static GameObject Make(string name, float x, float y, float radius = 0, bool body = false, string tag = "Untagged")
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = new Vector3(x, y, 0);
        if (radius > 0)
            o.AddComponent<CircleCollider2D>().radius = radius;
        if (body)
            o.AddComponent<Rigidbody2D>();
        return o;
    }

    // Adds a component and sets fields by name as the inspector does, private [SerializeField] ones too.
    static T Add<T>(GameObject o, params object[] fields) where T : Component, new()
    {
        var c = o.AddComponent<T>();
        // fields alternates name and value, as in ("bullet", bulletScript); a name that T does not
        // have makes GetField return null and the SetValue call throw.
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        return c;
    }

    // One typed line: an optional number of frames, then the words held during them.
    public static void Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // "10 right sprint" plays 10 frames with Horizontal at 1 and "sprint" held; without a
        // leading number one frame plays, and 0 or less plays none.
        int frames = words.Length > 0 && int.TryParse(words[0], out int n) ? n : 1;
        // mousePosition is not cleared here, so it keeps its last value across lines.
        Input.axes.Clear();
        Input.held.Clear();
        for (int i = 0; i < words.Length; i++)
            switch (words[i])
            {
                case "left": Input.axes["Horizontal"] = -1; break;
                case "right": Input.axes["Horizontal"] = 1; break;
                case "up": Input.axes["Vertical"] = 1; break;
                case "down": Input.axes["Vertical"] = -1; break;
                case "sprint": Input.held.Add("sprint"); break;
                case "fire": Input.held.Add(0); break;
                case "esc": Input.held.Add(KeyCode.Escape); break;
                case "mouse" when i + 2 < words.Length:
                    Input.mousePosition = new Vector3(float.Parse(words[++i]), float.Parse(words[++i]), 0);
                    break;
                // A click calls the method on the object's scripts at once, before any of the
                // line's frames; when the guard fails, the word falls to default and is reported
                // unknown.
                case "click" when i + 2 < words.Length && GameObject.Find(words[i + 1]) is GameObject target:
                    target.SendMessage(words[i + 2]);
                    i += 2;
                    break;
                default:
                    if (i > 0 || !int.TryParse(words[i], out _))
                        Console.Error.WriteLine("unknown word: " + words[i]);
                    break;
            }
        for (int f = 0; f < frames; f++)
        {
            Application.Frame();
            // Escape counts as pressed only in the first frame, while sprint and fire stay held
            // for all of them.
            Input.held.Remove(KeyCode.Escape);
        }
    }

    /// <summary>
    /// Lists each active object by name and x, y position, with the text of any Text label it
    /// carries.
    /// </summary>
    static string Status() => SceneManager.loadedScene + ": " + string.Join(", ", Object.FindObjectsOfType<Transform>()
        .Select(t => t.gameObject.name + " " + t.position + (t.GetComponent<Text>() is Text label ? " \"" + label.text + "\"" : "")));
}
