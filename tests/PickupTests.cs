/*
 * Tests each pickup by moving one already lying on the map next to the player, running a few
 * frames, then reading health, speed, fire cooldown, field of view or particles. Timed boosts hold
 * for 600 frames and then return speed to 6, the gun cooldown to 25 and the field of view to 70,
 * removing their particles. Item Spawner's prefab fields are used to create second copies when a
 * test needs two pickups.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class PickupTests
{
    /// <summary>Moves the pickup of that kind lying on the map onto the player.</summary>
    static T PutByPlayer<T>(float x = 0.5f, float y = 0) where T : Component
    {
        // The lookup name is the type name plus "(Clone)", so the loaded scene must already hold a
        // spawned copy. The default (0.5, 0) is half a unit right of the player's starting origin.
        T pickup = Play.Get<T>(typeof(T).Name + "(Clone)");
        pickup.transform.position = new Vector3(x, y);
        return pickup;
    }

    static PlayerController Player() => Play.Get<PlayerController>("Player");

    static void AssertFollowsThePlayer(string particle)
    {
        GameObject.Find("Player").transform.position = new Vector3(2, 1);
        Play.Run(1);
        // The particle must sit at the player's new spot one frame after the move.
        Assert.Equal(new Vector3(2, 1), GameObject.Find(particle).transform.position);
    }

    [Fact]
    public void ItemSpawnerDropsOneOfItsItemsAfterItsDelayThenRollsTheNext()
    {
        Play.Load("Game");
        Play.Run(1);
        ItemSpawner spawner = Play.Get<ItemSpawner>("Item Spawner");
        Assert.InRange(spawner.cooldown, 1199, 3598);
        (spawner.cooldown, spawner.item) = (0, 2);
        Play.Run(1);
        Vector3 dropped = Engine.Live.Last(o => o.name == "Shoe(Clone)").transform.position;
        Assert.Equal(new Vector3(0, 3), dropped);
        Assert.InRange(spawner.cooldown, 1199, 3598);
        Assert.InRange(spawner.item, 1, 9);
    }

    [Fact]
    public void AHeartAddsItsBoostToHealthAndGoesWithAnExplosion()
    {
        Play.Load("Game");
        GameHandler handler = Play.Get<GameHandler>("Healthbar");
        handler.health = 0.5f;
        Heart heart = PutByPlayer<Heart>();
        Play.Run(2);
        Assert.InRange(heart.boostAmount, 0.1f, 0.3f);
        // The boost in 0.1–0.3 is added to 0.5, so a boost of 0.2 gives 0.7.
        Assert.Equal(0.5f + heart.boostAmount, handler.health, 4);
        Assert.DoesNotContain(heart.gameObject, Engine.Live);
        Assert.Equal(1, Play.Count("Explosion(Clone)"));
    }

    [Fact]
    public void AHeartAtFullHealthHealsNothingAndHealthStaysAtMostOne()
    {
        Play.Load("Game");
        GameHandler handler = Play.Get<GameHandler>("Healthbar");
        // At full health the heart is still used up, and health stays 1.
        Heart heart = PutByPlayer<Heart>();
        Play.Run(2);
        Assert.Equal(1, handler.health);
        Assert.DoesNotContain(heart.gameObject, Engine.Live);

        handler.health = 0.95f;
        // A second heart made from item1 at 0.95 caps health at 1 instead of reaching 0.95 plus
        // the boost.
        Object.Instantiate(Play.Get<ItemSpawner>("Item Spawner").item1, new Vector3(-0.5f, 0), Quaternion.identity);
        Play.Run(2);
        Assert.Equal(1, handler.health);
    }

    [Fact]
    public void AShoeSpeedsThePlayerUpWithAParticleFollowingIt()
    {
        Play.Load("Game");
        PutByPlayer<Shoe>();
        Play.Run(3);
        // The shoe raises speed from the default 6 to 10.
        Assert.Equal(10, Player().speed);
        AssertFollowsThePlayer("SpeedParticle(Clone)");
    }

    [Fact]
    public void ABulletPickupRaisesTheFireRateWithAParticleFollowingThePlayer()
    {
        Play.Load("Game");
        PutByPlayer<Bullet>();
        Play.Run(3);
        // The bullet pickup lowers cooldownValue from 25 to 10.
        Assert.Equal(10, Play.Get<PlayerGun>("ShootPoint").cooldownValue);
        AssertFollowsThePlayer("FireParticle(Clone)");
    }

    [Fact]
    public void IlluminatiDestroysEveryEnemyAndFlashesUnderTheCanvas()
    {
        Play.Load("Game");
        PutByPlayer<Illuminati>();
        Play.Run(2);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        Assert.Equal(1, Play.Count("Flash(Clone)"));
        // The flash is added as an extra child under Canvas, which then holds 2 children.
        Assert.Equal(2, GameObject.Find("Canvas").transform.childCount);
    }

    [Fact]
    public void VisionChangesTheFieldOfViewWithAParticleFollowingThePlayer()
    {
        Play.Load("Game");
        Vision vision = PutByPlayer<Vision>();
        Play.Run(3);
        // A value of 1 gives a field of view of 60 with VisionParticle. Any other value gives 80
        // with VisionParticle1.
        Assert.Equal(vision.value == 1 ? 60 : 80, Camera.main.fieldOfView);
        AssertFollowsThePlayer(vision.value == 1 ? "VisionParticle(Clone)" : "VisionParticle1(Clone)");
    }

    [Fact]
    public void AVisionPickupIsLeftLyingWhileAnEffectIsActive()
    {
        Play.Load("Game");
        PutByPlayer<Vision>();
        Play.Run(2);
        // While the first vision effect lasts, a second copy made from item5 stays on the map with
        // triggered still false.
        GameObject second = Object.Instantiate(Play.Get<ItemSpawner>("Item Spawner").item5, new Vector3(-0.5f, 0), Quaternion.identity);
        Play.Run(2);
        Assert.Contains(second, Engine.Live);
        Assert.False(second.GetComponent<Vision>().triggered);
    }

    [Fact]
    public void TheSpeedFireAndVisionBoostsEndAfter600Frames()
    {
        Play.Load("Game");
        PutByPlayer<Shoe>(0.5f, 0);
        PutByPlayer<Bullet>(-0.5f, 0);
        PutByPlayer<Vision>(0, 0.5f);
        // Three pickups are placed on three sides of the player. After 600 frames all boosts still
        // hold, and 5 frames later they have all ended.
        Play.Run(600);
        Assert.Equal((10, 10), (Player().speed, Play.Get<PlayerGun>("ShootPoint").cooldownValue));
        Assert.NotEqual(70, Camera.main.fieldOfView);

        Play.Run(5);
        Assert.Equal((6, 25, 70f), (Player().speed, Play.Get<PlayerGun>("ShootPoint").cooldownValue, Camera.main.fieldOfView));
        Assert.Equal(0, Engine.Live.Count(o => o.name.Contains("Particle")));
    }

    [Fact]
    public void ThePortalGoesBackToMenu()
    {
        Play.Load("Game");
        // Moving the player to x 11 reaches the portal, and Menu loads on the next frame.
        GameObject.Find("Player").transform.position = new Vector3(11, 0);
        Play.Run(1);
        Assert.Equal("Menu", Engine.scene);
    }
}
