/*
 * Plays the "Game" scene frame by frame with held inputs and moved objects. It checks player
 * movement and animation, mouse-aimed shooting, bullets on walls and at the map edge, enemy
 * spawning, chasing and shooting, damage shown on the health bar, and the player's colour at each
 * health level. Positions are compared on the x–y plane only, and each asserted number is a result
 * after a counted run of frames.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    static GameObject FirstEnemy() => GameObject.FindGameObjectsWithTag("Enemy")[0];

    /// <summary>
    /// Ignores z, so every distance measured here is two-dimensional.
    /// </summary>
    static double Length(Vector3 v) => Math.Sqrt(v.x * v.x + v.y * v.y);

    [Fact]
    public void HeldAxesMoveThePlayerAtItsSpeedAndCancelGoesToMenu()
    {
        Play.Load("Game");
        Transform player = GameObject.Find("Player").transform;
        Input.Hold("Horizontal", 1);
        // The asserts fit a step of 0.1 per frame, with one of the 61 frames not moving the
        // player: x reaches 6, and below 10 frames cover 1 unit.
        Play.Run(61);
        Assert.Equal(6, player.position.x, 3);
        Assert.Equal(true, Play.Get<Animator>("Player").parameters["Running"]);

        // With both axes held, 10 frames still cover 1 unit, not about 1.41. Diagonal movement
        // therefore keeps the same speed instead of adding the two axes.
        Input.Hold("Vertical", 1);
        Play.Run(1);
        Vector3 before = player.position;
        Play.Run(10);
        Assert.Equal(1, Length(player.position - before), 3);

        Input.Release("Horizontal");
        Input.Release("Vertical");
        Play.Run(1);
        Assert.Equal(true, Play.Get<Animator>("Player").parameters["Idle"]);
        Input.Hold("Cancel", 1);
        Play.Run(1);
        Assert.Equal("Menu", Engine.scene);
    }

    [Fact]
    public void FireShootsTowardTheMouseEvery25FramesAndABulletKillsAnEnemy()
    {
        Play.Load("Game");
        // A mouse at screen (1000, 360) puts the cursor at world x 7. The shot then flies along +x
        // at speed 15 with no y part.
        Input.mousePosition = new Vector3(1000, 360);
        GameObject enemy = FirstEnemy();
        // The enemy is placed at x 5 on the bullet's line, so the first shot hits it.
        enemy.transform.position = new Vector3(5, 0);
        Input.Hold("Fire", 1);
        Play.Run(27);
        Assert.Equal(7, GameObject.Find("Cursor").transform.position.x, 2);
        Assert.Equal(new[] { "shoot" }, AudioSource.played);
        Assert.InRange(Play.Get<AudioSource>("ShootPoint").pitch, 0.8f, 1f);
        Vector2 velocity = Play.Get<Rigidbody2D>("PlayerBullet(Clone)").velocity;
        Assert.Equal(15, velocity.x, 3);
        Assert.Equal(0, velocity.y, 3);

        // Twenty-five more frames give the second shot. By then the first bullet has killed the
        // enemy, the score reads 1 and two explosions exist.
        Play.Run(25);
        Assert.Equal(new[] { "shoot", "shoot" }, AudioSource.played);
        Assert.DoesNotContain(enemy, Engine.Live);
        Assert.Equal(2, Play.Count("Explosion(Clone)"));
        Assert.Equal("Score: 1", Play.Get<UnityEngine.UI.Text>("Score").text);
    }

    /// <summary>
    /// Holds Fire for a single frame and releases it, so exactly one shot is fired at the given
    /// screen point.
    /// </summary>
    static void FireOnceAt(float x, float y)
    {
        Input.mousePosition = new Vector3(x, y);
        Input.Hold("Fire", 1);
        Play.Run(1);
        Input.Release("Fire");
    }

    [Fact]
    public void BulletsExplodeOnWallsAndVanishAtTheMapEdge()
    {
        Play.Load("Game");
        Play.Run(30);
        // Aimed along +x, the bullet leaves the map and disappears without any explosion.
        FireOnceAt(1000, 360);
        Play.Run(60);
        Assert.Equal(0, Play.Count("PlayerBullet(Clone)"));
        Assert.Equal(0, Play.Count("Explosion(Clone)"));

        // Aimed up at y 700, the bullet hits a wall. It is gone, but this time it leaves one
        // explosion.
        FireOnceAt(640, 700);
        Play.Run(30);
        Assert.Equal(0, Play.Count("PlayerBullet(Clone)"));
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
    }

    [Fact]
    public void SpawnersSpawnEnemiesThatChaseThePlayerAndShootWhereItStood()
    {
        Play.Load("Game");
        Play.Run(1);
        Spawner spawner = Play.Get<Spawner>("Enemy Spawner");
        // A zero cooldown makes the spawner spawn on the next frame at (-11, 6) and roll a new
        // cooldown between 1798 and 3600.
        spawner.cooldown = 0;
        Play.Run(1);
        GameObject spawned = GameObject.FindGameObjectsWithTag("Enemy").Last();
        // Compared through ToString, which rounds the components, so small float differences do
        // not fail the check.
        Assert.Equal(new Vector3(-11, 6).ToString(), spawned.transform.position.ToString());
        Assert.InRange(spawner.cooldown, 1798, 3600);

        Play.Run(1);
        EnemyAI enemy = spawned.GetComponent<EnemyAI>();
        RandomColor colours = spawned.GetComponent<RandomColor>();
        Assert.InRange(enemy.speed, 1, 2);
        // The color field is 1-based, so 1 picks color1 and 3 picks color3.
        Assert.Equal(new[] { colours.color1, colours.color2, colours.color3 }[colours.color - 1], spawned.GetComponent<SpriteRenderer>().color);
        double distance = Length(spawned.transform.position);
        Play.Run(60);
        // The player stays at the origin, so 60 frames of chasing shorten the enemy's distance by
        // exactly its speed.
        Assert.Equal(distance - enemy.speed, Length(spawned.transform.position), 3);

        Play.Run(118);
        Assert.Equal(2, Play.Count("EnemyBullet(Clone)"));
        Play.Run(1);
        foreach (GameObject bullet in Engine.Live.Where(o => o.name == "EnemyBullet(Clone)"))
        {
            Vector2 v = bullet.GetComponent<Rigidbody2D>().velocity;
            // Multiplying by 0 gives the zero vector, the player's spot. Each bullet must move at
            // 8, all of it toward that point.
            Vector3 toPlayer = Vector3.forward * 0 - bullet.transform.position;
            Assert.Equal(8, Length(v), 3);
            Assert.Equal(8, (v.x * toPlayer.x + v.y * toPlayer.y) / Length(toPlayer), 3);
        }
    }

    [Fact]
    public void EnemyBulletsOnThePlayerHitboxTakeHealthAndTheBarFollows()
    {
        Play.Load("Game");
        // An enemy bullet spawned 2 units right of the player hits its hitbox. Health drops into
        // 0.92–0.97, the Bar's x scale equals health, and the bullet is used up.
        Object.Instantiate(Play.Get<EnemyGun>("Gun").bullet, new Vector3(2, 0), Quaternion.identity);
        Play.Run(30);
        float health = Play.Get<GameHandler>("Healthbar").health;
        Assert.InRange(health, 0.92f, 0.97f);
        Assert.Equal(health, GameObject.Find("Bar").transform.localScale.x);
        Assert.Equal(0, Play.Count("EnemyBullet(Clone)"));
    }

    [Fact]
    public void AnEnemyStopsWhileTouchingThePlayerAndWalksAgainOnceApart()
    {
        Play.Load("Game");
        GameObject enemy = FirstEnemy();
        // At 0.8 units the enemy touches the player, so canMove turns false, its position freezes
        // and Idle is set.
        enemy.transform.position = new Vector3(0.8f, 0);
        Play.Run(1);
        Vector3 stopped = enemy.transform.position;
        Play.Run(10);
        Assert.False(enemy.GetComponent<EnemyAI>().canMove);
        Assert.Equal(stopped, enemy.transform.position);
        Assert.Equal(true, enemy.GetComponent<Animator>().parameters["Idle"]);

        // Moving the player to x -5 separates the two. The enemy walks left toward it again, with
        // Running set.
        GameObject.Find("Player").transform.position = new Vector3(-5, 0);
        Play.Run(10);
        Assert.True(enemy.GetComponent<EnemyAI>().canMove);
        Assert.True(enemy.transform.position.x < stopped.x);
        Assert.Equal(true, enemy.GetComponent<Animator>().parameters["Running"]);
    }

    [Fact]
    public void PlayerTurnsToTheHurtColourBelow06AndTheLowColourBelow03()
    {
        Play.Load("Game");
        GameHandler handler = Play.Get<GameHandler>("Healthbar");
        PlayerHealth colours = Play.Get<PlayerHealth>("Player");
        // Health 0.7 keeps color1, 0.5 gives color2 and 0.2 gives color3, each checked one frame
        // after being set.
        foreach (var (health, colour) in new[] { (0.7f, colours.color1), (0.5f, colours.color2), (0.2f, colours.color3) })
        {
            handler.health = health;
            Play.Run(1);
            Assert.Equal(colour, Play.Get<SpriteRenderer>("Player").color);
        }
    }
}
