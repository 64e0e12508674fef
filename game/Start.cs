/*
 * Runs a text-driven game loop: each line read from standard input is one step, and the state of
 * every live object is printed after it. Begin registers the two scene builders and loads the
 * menu. Step turns a line's words into a frame count, a pointer position, button clicks and held
 * keys, then runs the frames; keys count as newly pressed and clicks fire only in the first frame.
 * The builders wire up the menu button and the level's objects, keeping prefabs out of the live
 * list so only their copies act in frames.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host part of the engine: builds the TestMenu and TestLevel scenes as the editor would have,
/// and runs frames on typed input.
/// </summary>
public static class Start
{
    /// <summary>
    /// Layer number given to the player. The zombie's whatIsPlayer mask is built from it as 1
    /// &lt;&lt; 8 = 256, so the two must change together.
    /// </summary>
    const int PlayerLayer = 8;

    static void Main()
    {
        Begin();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Step(line));
        }
    }

    public static void Begin()
    {
        // Input is static, so without this a second Begin would keep the pointer where the last
        // step left it.
        Input.mousePosition = default;
        Engine.Scenes["TestMenu"] = TestMenu;
        Engine.Scenes["TestLevel"] = TestLevel;
        Engine.Load("TestMenu");
    }

    public static string Step(string line)
    {
        // One frame unless a number says otherwise. An empty line still runs one frame, and a zero
        // or negative count runs none and only prints the state.
        int frames = 1;
        var keys = new HashSet<KeyCode>();
        var clicks = new List<string>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] xy = word.Split(',');
            // Integers are tested first, so "50" is always a frame count and never reaches the key
            // parser. "400,600" fails here and is read as a pointer position in screen pixels.
            if (int.TryParse(word, out int count))
            {
                frames = count;
            }
            else if (xy.Length == 2 && float.TryParse(xy[0], CultureInfo.InvariantCulture, out float x) && float.TryParse(xy[1], CultureInfo.InvariantCulture, out float y))
            {
                Input.mousePosition = new Vector3(x, y, 0);
            }
            else if (word.StartsWith("click:"))
            {
                clicks.Add(word.Substring("click:".Length));
            }
            else if (Enum.TryParse(word, true, out KeyCode key) && Enum.IsDefined(key))
            {
                // Case is ignored, so "w" and "W" name the same key. IsDefined refuses parsed
                // values that match no member.
                keys.Add(key);
            }
            else
            {
                Console.Error.WriteLine("Unknown word: " + word);
            }
        }
        // Held keys last for every frame of the step, but GetKeyDown sees them only in the first,
        // so "w 50" moves for 50 frames yet counts as a single press.
        Input.held = keys;
        for (int i = 0; i < frames; i++)
        {
            Input.down = i == 0 ? keys : new HashSet<KeyCode>();
            // Clicks run inside the first frame, after Start messages and before collisions and
            // Update.
            Engine.Frame(i == 0 ? () => clicks.ForEach(Click) : null);
        }
        return Show();
    }

    static void Click(string name)
    {
        Button button = GameObject.Find(name)?.GetComponent<Button>();
        // A missing object and an object without a Button both arrive here as null, through ?. and
        // the bool conversion.
        if (button)
        {
            button.onClick.Invoke();
        }
        else
        {
            Console.Error.WriteLine("No button on: " + name);
        }
    }

    static string Show()
    {
        var text = new StringBuilder(FormattableString.Invariant($"{Engine.Scene} {Time.time:F2}s\n"));
        foreach (GameObject o in Engine.Objects)
        {
            Vector3 position = o.transform.position, right = o.transform.rotation * new Vector3(1, 0, 0);
            // The angle is that of the object's local x axis. Atan2 gives -180 to 180 degrees, and
            // adding 360 before the remainder maps it to 0..359; for example, an axis pointing
            // down gives -90, which becomes 270.
            int angle = (Mathf.RoundToInt(Mathf.Atan2(right.y, right.x) * Mathf.Rad2Deg) + 360) % 360;
            text.Append(FormattableString.Invariant($"  {o.name} {position.x:F2} {position.y:F2} {angle}"));
            if (o.GetComponent<Text>() is Text label)
            {
                text.Append(" " + label.text);
            }
            if (o.GetComponent<Animator>() is Animator animator)
            {
                text.Append(string.Concat(animator.integers.Select(p => $" {p.Key}={p.Value}")));
            }
            text.Append('\n');
        }
        return text.ToString();
    }

    static void TestMenu()
    {
        Button testLevel = new GameObject("TestLevel").AddComponent<Button>();
        new GameObject("LevelSelect").AddComponent<LevelSelect>().TestLevel = testLevel;
    }

    static void TestLevel()
    {
        var player = new GameObject("Player") { tag = "Player", layer = PlayerLayer };
        player.AddComponent<Animator>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<CircleCollider2D>();
        var firePoint = new GameObject("FirePoint");
        firePoint.transform.parent = player.transform;
        // FirePoint is a child placed 0.8 units above the player's centre in local space, so it
        // turns with the player.
        firePoint.transform.localPosition = new Vector3(0, 0.8f, 0);

        GameObject ammo = Prefab("ShotgunAmmo");
        ammo.AddComponent<ShotgunAmmoPickup>();
        ammo.AddComponent<CircleCollider2D>().radius = 0.25f;
        GameObject pistolBullet = Prefab("PlayerBulletPistol"), shotgunBullet = Prefab("PlayerBulletShotgun");
        pistolBullet.AddComponent<BulletsPistol>().ShotgunAmmo = ammo;
        shotgunBullet.AddComponent<BulletsShotgun>().ShotgunAmmo = ammo;
        foreach (GameObject bullet in new[] { pistolBullet, shotgunBullet })
        {
            bullet.AddComponent<Rigidbody2D>();
            bullet.AddComponent<CircleCollider2D>().radius = 0.1f;
        }

        PlayerManager manager = player.AddComponent<PlayerManager>();
        manager.PlayerBulletSpawn = firePoint;
        manager.PlayerBulletPistol = pistolBullet;
        manager.PlayerBulletShotgun = shotgunBullet;
        manager.withPistol = new Sprite();
        manager.withShotgun = new Sprite();
        player.AddComponent<PlayerStats>();
        PlayerGUI gui = new GameObject("Canvas").AddComponent<PlayerGUI>();
        gui.Player = player;
        gui.playerHealth = new GameObject("PlayerHealth").AddComponent<Text>();
        gui.playerAmmo = new GameObject("PlayerAmmo").AddComponent<Text>();

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraFollow>().target = player;

        GameObject zombie = Prefab("Zombie");
        zombie.tag = "Zombie";
        zombie.AddComponent<ZombieAI>().whatIsPlayer = new LayerMask { value = 1 << PlayerLayer };
        zombie.AddComponent<SetUpZombie>();
        zombie.AddComponent<Animator>();
        zombie.AddComponent<Rigidbody2D>();
        zombie.AddComponent<CircleCollider2D>();
        ZombieSpawner spawner = new GameObject("ZombieSpawner").AddComponent<ZombieSpawner>();
        spawner.SpawnedEnemy = zombie;
        spawner.EnemySpawn = new GameObject("EnemySpawn");
        spawner.EnemySpawn.transform.position = new Vector3(4, 3, 0);

        // Four boxes form a closed square. Top and bottom are 21 by 1 at y = ±10, and the sides
        // are 1 by 21 at x = ±10, leaving an inside from -9.5 to 9.5 on each axis.
        foreach ((float x, float y, float width, float height) in new[] { (0f, 10f, 21f, 1f), (0f, -10f, 21f, 1f), (10f, 0f, 1f, 21f), (-10f, 0f, 1f, 21f) })
        {
            var wall = new GameObject("Wall") { tag = "Walls" };
            wall.transform.position = new Vector3(x, y, 0);
            wall.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        }
    }

    static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        // The constructor has just added the object to the live list. Taking it out keeps the
        // prefab from getting Start, Update or collisions and from being found by name, while its
        // Instantiate copies join the list as usual.
        Engine.Objects.Remove(prefab);
        return prefab;
    }
}
