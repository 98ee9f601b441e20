/*
 * Plays typed lines through Program.Play against the SampleScene and Menu scenes built by
 * Program.Register and checks the results in the live scene. The constructor reloads SampleScene
 * for each test, and Load plays one frame because the engine switches scenes only at a frame's
 * end. At normal speed a frame is 0.02 s of scaled time, so 25 frames make half a second and 50
 * one second. Lookups see only active objects, so a closed screen is found as null.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Program;

// The jobs of ../shared/jobs.md, played through the example's scenes; they share the stand-in's scene, so one class.
public class GameTests
{
    static PlayerMovement Player => All<PlayerMovement>()[0];
    static T[] All<T>() => UnityEngine.Object.FindObjectsOfType<T>();
    static Transform Find(string name) => GameObject.Find(name)?.transform;
    static string Label(string name) => Find(name).GetComponent<Text>().text;

    public GameTests() => Load("SampleScene");

    static void Load(string scene)
    {
        Register();
        // hasQuit is static, so an exit in an earlier test would otherwise stay set.
        Application.hasQuit = false;
        SceneManager.LoadScene(scene);
        Application.Frame();
    }

    [Fact]
    public void MenuPlaysAndExits()
    {
        Load("Menu");
        Play("click MainMenu PlayButton");
        Assert.Equal("SampleScene", SceneManager.loadedScene);
        Load("Menu");
        var log = new StringWriter();
        Console.SetOut(log);
        Play("click MainMenu ExitButton");
        Assert.True(Application.hasQuit);
        Assert.Contains("Game Closed", log.ToString());
    }

    [Fact]
    public void AxesMoveThePlayerAndSprintSpeedsItUp()
    {
        Play("right");
        float x = Find("Player").position.x;
        Play("10 right");
        Play("10 right sprint");
        // Ten frames are 0.2 s, so these gains mean 5 units a second walking and 8 sprinting.
        Assert.Equal(x + 1 + 1.6f, Find("Player").position.x, 3);
    }

    [Fact]
    public void PlayerFacesTheCursor()
    {
        // The camera keeps the player at screen (400, 300), so this cursor is 200 pixels straight
        // above it.
        Play("mouse 400 500");
        Assert.Equal(90, Find("Player").rotation.angle, 3);
    }

    [Theory]
    [InlineData(1, 5)]
    [InlineData(2, 9)]
    public void HeldFireShootsAlongTheFirePointOncePerCooldown(int weapon, int shots)
    {
        Player.currentweapon = weapon;
        Player.weapon.bullet.damage = 0;
        // The cursor 200 pixels right of the player sends bullets along +x; in one second weapon 1
        // fires 5 times and weapon 2 nine.
        Play("50 fire mouse 600 300");
        Assert.Equal(shots, All<Bullet>().Length);
        Assert.Equal(20, All<Bullet>()[0].GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(25, Player.weapon.bullet.damage);
    }

    [Fact]
    public void BulletsStopAtTheWall()
    {
        Play("fire mouse 200 300");
        Play("20");
        Assert.Empty(All<Bullet>());
    }

    [Fact]
    public void EnemyTurnsTowardsThePlayerAndMovesAlongItsFacing()
    {
        Find("Player").position = new Vector3(3, 0, 0);
        Play("60");
        var enemy = All<Enemy>()[0];
        Assert.True(enemy.transform.rotation.angle < 0 && enemy.transform.position.x > 0);
        Assert.Equal(3, MathF.Sqrt(enemy.rb.velocity.x * enemy.rb.velocity.x + enemy.rb.velocity.y * enemy.rb.velocity.y), 3);
    }

    [Fact]
    public void EachHitTakesTheBulletDamageAndTheKillScores100()
    {
        // After 55 frames an enemy has spawned below the player, where this cursor aims; 15 frames
        // after the shot one 25-point hit has landed.
        Play("55 mouse 400 100");
        Play("fire");
        Play("15");
        var enemy = All<Enemy>()[0];
        Assert.Equal(75, enemy.enemyHp);
        Assert.Empty(All<Bullet>());
        enemy.enemyHp = 0;
        Play("1");
        Assert.DoesNotContain(enemy, All<Enemy>());
        Assert.Equal(100, Player.points);
    }

    [Fact]
    public void SpawnerPlacesAnEnemyEverySecond()
    {
        Play("50");
        Assert.Empty(All<Enemy>());
        Play("1");
        Assert.Equal((0f, -6f), (Find("Enemy").position.x, Find("Enemy").position.y));
        Play("51");
        Assert.Equal(2, All<Enemy>().Length);
    }

    [Fact]
    public void TouchingEnemyTakes10HpEachHalfSecond()
    {
        // The second 10 hp hit lands in frame 162, so 161 frames show only the first.
        Play("161");
        Assert.Equal(90, Player.hp);
        Play("1");
        Assert.Equal(80, Player.hp);
    }

    [Fact]
    public void GameOverAtZeroHpShowsTheScoreAndItsButtonsWork()
    {
        (Player.points, Player.hp) = (300, 1);
        Play("1");
        Assert.Null(Find("GameOverScreen"));
        Player.hp = 0;
        Play("1");
        Assert.Equal(("Score: 300", 0f), (Label("GameOverScreen"), Time.timeScale));
        // The click reloads before the frames run; the new scene is built at the end of the first,
        // and Player then finds the new player.
        Play("2 click GameOverScreen RestartButton");
        Assert.Equal((100f, 1f), (Player.hp, Time.timeScale));
        Player.hp = -5;
        Play("1");
        Play("click GameOverScreen ExitButton");
        Assert.Equal("Menu", SceneManager.loadedScene);
    }

    [Fact]
    public void EscapePausesAndThePauseButtonsWork()
    {
        Play("esc");
        Assert.Equal(0, Time.timeScale);
        Play("click PauseScreen ResumeButton");
        Assert.Equal((null, 1f), (Find("PauseScreen"), Time.timeScale));
        Player.points = 7;
        Play("esc");
        Play("2 click PauseScreen RestartButton");
        Assert.Equal((0, 1f), (Player.points, Time.timeScale));
        Play("esc");
        Play("click PauseScreen MenuButton");
        Assert.Equal("Menu", SceneManager.loadedScene);
        Load("SampleScene");
        Play("esc");
        Play("click PauseScreen ExitButton");
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void ShopOpensOnTouchAtMostEachHalfSecondAndTrades1000PointsFor25Hp()
    {
        // Walking up, the player reaches the stand at y = 3 within the 40 frames, and the open
        // shop stops time.
        Play("40 up");
        Assert.Equal(0, Time.timeScale);
        Player.points = 999;
        Play("click Shop weapon1");
        Assert.Equal(100, Player.hp);
        Player.points = 1000;
        Play("click Shop weapon1");
        Assert.Equal((125f, 0), (Player.hp, Player.points));
        // No scaled time passes while the shop is open, so 23 frames after closing are under half
        // a second; 3 more pass it and the ongoing touch reopens the shop.
        Play("23 click Shop close");
        Assert.Equal((null, 1f), (Find("Shop"), Time.timeScale));
        Play("3");
        Assert.NotNull(Find("Shop"));
    }

    [Fact]
    public void HudShowsHpAndPoints()
    {
        (Player.hp, Player.points) = (55, 1200);
        Play("1");
        Assert.Equal(("55", "1200"), (Label("Health"), Label("Points")));
    }

    [Fact]
    public void CameraFollowsThePlayerInXAndY()
    {
        Play("10 right up");
        Vector3 camera = Find("Main Camera").position, player = Find("Player").position;
        Assert.Equal((player.x, player.y, -10f), (camera.x, camera.y, camera.z));
    }
}
