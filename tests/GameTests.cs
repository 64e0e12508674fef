/*
 * Drives the game through Start.Step lines, just as typed at the console, then checks objects,
 * components and HUD texts found in Engine's live list. Level restarts the engine, clicks into the
 * test level and keeps the zombie prefab. The prefab is out of the live list, so it cannot be
 * found by name, and Zombie uses it to place copies at a chosen spot and speed. At 0.02 seconds a
 * frame, every 50 frames in a line make one second.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static GameObject Player => GameObject.Find("Player");

    static PlayerManager Manager => Player.GetComponent<PlayerManager>();

    static string Hud(string name) => GameObject.Find(name).GetComponent<Text>().text;

    static int Count(string name) => Engine.Objects.Count(o => o.name == name);

    static int State => Player.GetComponent<Animator>().integers["State"];

    static Vector3 Facing(GameObject o) => o.transform.rotation * new Vector3(0, 1, 0);

    static GameObject zombiePrefab;

    static void Level(params string[] lines)
    {
        Start.Begin();
        // The pointer at 400,600 is the top middle of the 800 by 600 screen, which maps to 5 units
        // straight above the camera's centre.
        Run("click:TestLevel 400,600");
        zombiePrefab = GameObject.Find("ZombieSpawner").GetComponent<ZombieSpawner>().SpawnedEnemy;
        Run(lines);
    }

    static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Start.Step(line);
        }
    }

    static GameObject Zombie(float x, float y, float speed = 0)
    {
        GameObject zombie = Object.Instantiate(zombiePrefab);
        zombie.transform.position = new Vector3(x, y, 0);
        zombie.GetComponent<ZombieAI>().zomSpeed = speed;
        return zombie;
    }

    [Fact]
    public void MenuButtonLoadsTestLevel()
    {
        Start.Begin();
        Assert.Equal("TestMenu", Engine.Scene);
        Run("click:TestLevel");
        Assert.Equal("TestLevel", Engine.Scene);
        Assert.NotNull(Player);
    }

    [Fact]
    public void KeysMovePlayerAlongItsOwnAxesAndPointerTurnsIt()
    {
        // 50 frames of W make one second, which here carries the player one unit up from the
        // origin.
        Level("w 50");
        Assert.Equal(0, Player.transform.position.x, 2);
        Assert.Equal(1, Player.transform.position.y, 2);
        // 800,300 puts the pointer to the camera's right, so the player turns to face +x. Its own
        // right then points down, and D brings it from y 1 back to 0.
        Run("800,300 d 50");
        Assert.True(Facing(Player).x > 0.99f);
        Assert.Equal(0, Player.transform.position.x, 1);
        Assert.Equal(0, Player.transform.position.y, 1);
    }

    [Fact]
    public void UnknownWordIsReportedAndStepGoesOn()
    {
        var error = new StringWriter();
        System.Console.SetError(error);
        Level("jump w 50");
        Assert.Contains("jump", error.ToString());
        Assert.Equal(1, Player.transform.position.y, 2);
    }

    [Fact]
    public void ClickFiresOnePistolBulletFromFirePointPerSecond()
    {
        Level("mouse0");
        GameObject bullet = GameObject.Find("PlayerBulletPistol(Clone)");
        Assert.Equal(GameObject.Find("FirePoint").transform.position.y, bullet.transform.position.y, 3);
        Assert.Equal(11, Manager.PistolClip);
        Assert.Equal("11/∞", Hud("PlayerAmmo"));
        // The new press comes a frame after the first shot, inside the one-second wait, so no
        // second bullet appears and the clip stays at 11.
        Run("mouse0 10");
        Assert.Equal(1, Count("PlayerBulletPistol(Clone)"));
        Assert.Equal(11, Manager.PistolClip);
    }

    [Fact]
    public void EmptyClipClickAndRReloadThePistolInFiveSeconds()
    {
        Level();
        Manager.PistolClip = 0;
        // 245 frames is 4.9 seconds, just short of the reload. Ten more frames pass 5 seconds, and
        // the next shot takes the full clip of 12 down to 11.
        Run("mouse0 245");
        Assert.Equal(0, Manager.PistolClip);
        Run("10", "mouse0 50");
        Assert.Equal(11, Manager.PistolClip);
        Run("r 245");
        Assert.Equal(11, Manager.PistolClip);
        Run("10");
        Assert.Equal(12, Manager.PistolClip);
    }

    [Fact]
    public void ShotgunSpendsClipAndTotalAndDoesNotReloadAtTotalZero()
    {
        Level("alpha2");
        Assert.Equal("6/6", Hud("PlayerAmmo"));
        Run("mouse0");
        Assert.Equal(1, Count("PlayerBulletShotgun(Clone)"));
        Assert.Equal("5/5", Hud("PlayerAmmo"));
        Manager.ShotgunAmmoTotal = 0;
        Run("100", "mouse0 r");
        Manager.ShotgunAmmoTotal = 10;
        Run("510");
        Assert.Equal("0/10", Hud("PlayerAmmo"));
    }

    [Fact]
    public void SixPistolOrTwoShotgunHitsKillAndWallsOrTenSecondsEndBullets()
    {
        Level();
        GameObject zombie = Zombie(0, 3);
        // Each line is one shot followed by 1.2 seconds, long enough for the pistol's one-second
        // wait to pass before the next shot.
        Run("mouse0 60", "mouse0 60", "mouse0 60", "mouse0 60", "mouse0 60");
        Assert.Equal(5, zombie.GetComponent<ZombieAI>().curhealth);
        Run("mouse0 60");
        Assert.True(zombie == null);
        zombie = Zombie(3, 0);
        Run("800,300 alpha2", "mouse0 110");
        Assert.True(zombie);
        Run("mouse0 100");
        Assert.True(zombie == null);

        Level("mouse0 50");
        Assert.Equal(1, Count("PlayerBulletPistol(Clone)"));
        Run("20");
        Assert.Equal(0, Count("PlayerBulletPistol(Clone)"));
        // With the walls gone, only the time limit ends the bullet. At 480 frames (9.6 seconds) it
        // remains, and 30 more frames pass 10 seconds and it is gone.
        Engine.Objects.Where(o => o.tag == "Walls").ToList().ForEach(Object.Destroy);
        Run("mouse0 480");
        Assert.Equal(1, Count("PlayerBulletPistol(Clone)"));
        Run("30");
        Assert.Equal(0, Count("PlayerBulletPistol(Clone)"));
    }

    [Fact]
    public void KilledZombieSometimesDropsAmmoThatAddsTenShotgunRounds()
    {
        Level();
        Object.Destroy(GameObject.Find("ZombieSpawner"));
        // Drops are random, so up to 40 zombies are tried, and the fixed seed makes each run
        // repeat. Health 5 is one pistol hit from death, as the five-hit test leaves it.
        for (int i = 0; i < 40 && Count("ShotgunAmmo(Clone)") == 0; i++)
        {
            Zombie(0, 2).GetComponent<ZombieAI>().curhealth = 5;
            Run("mouse0 60");
        }
        Assert.Equal(2, GameObject.Find("ShotgunAmmo(Clone)").transform.position.y, 3);
        // 75 frames of W walk the player 1.5 units up, close enough to the drop at y 2 to collect
        // it. The pickup adds 10 to the shotgun total of 6.
        Run("w 75");
        Assert.Equal(0, Count("ShotgunAmmo(Clone)"));
        Assert.Equal(16, Manager.ShotgunAmmoTotal);
    }

    [Fact]
    public void SpawnerSendsAZombieEveryTwentySecondsThatWalksToThePlayer()
    {
        // 1000 frames is 20 seconds with no zombie yet. The spawn comes on the next frame, at
        // EnemySpawn (4, 3).
        Level("1000");
        Assert.Equal(0, Count("Zombie(Clone)"));
        Run("1");
        GameObject zombie = GameObject.Find("Zombie(Clone)");
        Assert.Equal(GameObject.Find("EnemySpawn").transform.position, zombie.transform.position);
        Run("50");
        // From (4, 3), the player at the origin is 5 units away along (-0.8, -0.6). After one
        // second the zombie is 3 units away and faces that way, so it has walked 2.
        Assert.Equal(3, zombie.transform.position.magnitude, 3);
        Assert.Equal(-0.8f, Facing(zombie).x, 3);
        Assert.Equal(-0.6f, Facing(zombie).y, 3);
        zombie.GetComponent<ZombieAI>().zomSpeed = 0;
        Run("951");
        Assert.Equal(GameObject.Find("EnemySpawn").transform.position, Engine.Objects.Last().transform.position);
        Assert.Equal(2, Count("Zombie(Clone)"));
        GameObject far = Zombie(0, -8, 2);
        Run("50");
        // A zombie 8 units away stays put despite speed 2, so it does not notice the player from
        // that far.
        Assert.Equal(-8, far.transform.position.y, 3);
    }

    [Fact]
    public void ZombieContactCostsFiveHealthAndDeathReturnsToTheMenu()
    {
        Level();
        GameObject player = Player;
        Zombie(0, 2, 2);
        for (int i = 0; i < 50 && player.GetComponent<PlayerStats>().playerCurHealth == 25; i++)
        {
            Run("1");
        }
        Assert.Equal("20/25", Hud("PlayerHealth"));
        Run("100");
        Assert.True(player == null);
        Assert.Equal("TestMenu", Engine.Scene);
    }

    [Fact]
    public void CameraFollowsAndAnimatorShowsWeaponAndWalking()
    {
        // State values seen in this test: 1 walking with the pistol, 0 standing with it, -1
        // standing with the shotgun, 2 walking with the shotgun.
        Level("w 100");
        Assert.Equal(1, State);
        Run("100");
        Assert.Equal(0, State);
        Assert.Equal(Player.transform.position.y, Camera.main.transform.position.y, 1);
        Run("alpha2");
        Assert.Equal(-1, State);
        Run("w");
        Assert.Equal(2, State);
    }
}
