// The game's scenes, built in code with the objects, components and inspector values that Unity's scene files
// would hold, prefabs included. Art and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Each builder makes its objects straight away. Engine.Load clears the old objects before it calls
/// the builder, so every new GameObject joins the fresh scene.
/// </summary>
public static class Scenes
{
    /// <summary>What each button's UI event calls, by the button's object.</summary>
    public static readonly Dictionary<GameObject, Action> clicks = new Dictionary<GameObject, Action>();

    /// <summary>
    /// The "… 1" scenes are the easy variants: the player's health and the death screen get normal
    /// false and easy true, and the game has two spawners instead of four.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Menu"] = Menu;
        Engine.scenes["Game"] = () => Game(normal: true, spawners: 4);
        Engine.scenes["Game 1"] = () => Game(normal: false, spawners: 2);
        Engine.scenes["Death"] = () => Death(normal: true);
        Engine.scenes["Death 1"] = () => Death(normal: false);
    }

    /// <summary>
    /// The position is set before SetParent, which keeps the world position, so x and y are world
    /// coordinates and not offsets from the parent.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged", Transform parent = null)
    {
        var obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y);
        obj.transform.SetParent(parent);
        return obj;
    }

    /// <summary>Prefabs are built inactive: only their copies take part in the game.</summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        GameObject prefab = Make(name, tag: tag);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// The component goes onto an inactive object, so it gets no Start or Update until a copy is
    /// made.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = Prefab(name);
        prefab.AddComponent<T>();
        return prefab;
    }

    /// <summary>A pickup's prefab, named and tagged after its script.</summary>
    static T Pickup<T>() where T : MonoBehaviour, new()
    {
        // The object's name and tag both come from the script type, so Pickup<Heart> gives an
        // object "Heart" tagged "Heart".
        string kind = typeof(T).Name;
        GameObject prefab = Prefab(kind, kind);
        Box(prefab, 1, 1);
        return prefab.AddComponent<T>();
    }

    /// <summary>A bullet's prefab: untagged, so that no pickup's tag is on it.</summary>
    static T Projectile<T>(string name) where T : MonoBehaviour, new()
    {
        // The Rigidbody2D lets the engine's physics step move each copy by its velocity, and the
        // 0.3 box is what it overlaps with.
        GameObject prefab = Prefab<Rigidbody2D>(name);
        Box(prefab, 0.3f, 0.3f);
        return prefab.AddComponent<T>();
    }

    /// <summary>
    /// The new size replaces the collider's default of 1 by 1.
    /// </summary>
    static void Box(GameObject obj, float width, float height) => obj.AddComponent<Collider2D>().size = new Vector2(width, height);

    static void MainCamera()
    {
        GameObject camera = Make("Main Camera");
        // The camera sits 10 units behind the plane z 0 on which all the game objects lie.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
    }

    /// <summary>The menu's objects stand in screen pixels, as its cursor does.</summary>
    static void Menu()
    {
        MainCamera();
        GameObject cursor = Make("Cursor");
        cursor.AddComponent<MenuCursor>();
        // As a child, the hand keeps its offset from the cursor and moves with it.
        GameObject hand = Make("Hand", parent: cursor.transform);
        hand.AddComponent<Animator>();
        hand.AddComponent<HandAnimator>();
        // x 640 is the middle of the 1280-pixel-wide screen, and the buttons stand 80 pixels
        // apart.
        MenuButton("Normal", 640, 420, button => button.changeScene("Game"));
        MenuButton("Easy", 640, 340, button => button.changeScene("Game 1"));
        MenuButton("Exit", 640, 260, button => button.exit());
    }

    static void MenuButton(string name, float x, float y, Action<Button> onClick)
    {
        GameObject obj = Make(name, x, y);
        Button button = obj.AddComponent<Button>();
        ButtonSound sound = obj.AddComponent<ButtonSound>();
        sound.audioSource = obj.AddComponent<AudioSource>();
        sound.hoverSound = new AudioClip { name = "hover" };
        // The closure captures the button, so "click Normal" calls button.changeScene("Game") on
        // this object's own Button.
        clicks[obj] = () => onClick(button);
    }

    /// <summary>The map spans x -12.5 to 12.5 and y -7 to 7, all in the camera's view; the player starts at 0, 0.</summary>
    static void Game(bool normal, int spawners)
    {
        MainCamera();
        // The explosion and sound prefabs stay inactive and are only handed to scripts, which copy
        // them as needed.
        GameObject explosion = Prefab("Explosion");
        GameObject explosionSound = Prefab("Explosion Sound");
        explosionSound.AddComponent<AudioSource>().clip = new AudioClip { name = "explosion" };

        PlayerBullet playerBullet = Projectile<PlayerBullet>("PlayerBullet");
        (playerBullet.explosion, playerBullet.destroySFX) = (explosion, explosionSound);
        EnemyBullet enemyBullet = Projectile<EnemyBullet>("EnemyBullet");
        (enemyBullet.explosion, enemyBullet.destroySFX) = (explosion, explosionSound);

        // The enemy template never takes part itself. Only its copies do: the two made below and
        // whatever the spawners make from it.
        GameObject enemy = Prefab("Enemy", "Enemy");
        enemy.AddComponent<EnemyAI>();
        Health health = enemy.AddComponent<Health>();
        health.explosion = explosion;
        health.deathSFX = explosionSound;
        enemy.AddComponent<Animator>();
        enemy.AddComponent<SpriteRenderer>();
        RandomColor randomColor = enemy.AddComponent<RandomColor>();
        (randomColor.color1, randomColor.color2, randomColor.color3) = (new Color(1, 0, 0), new Color(0.6f, 0, 1), new Color(1, 0.5f, 0));
        Box(enemy, 1, 1);
        // The hitbox child is centred on the enemy, 0.8 wide against the body's 1, and carries the
        // "EnemyHitbox" tag.
        Box(Make("EnemyHitbox", tag: "EnemyHitbox", parent: enemy.transform), 0.8f, 0.8f);
        Make("Gun", parent: enemy.transform).AddComponent<EnemyGun>().bullet = enemyBullet.gameObject;

        // The player is not a prefab and is live from the first frame, at 0, 0.
        GameObject player = Make("Player", tag: "Player");
        PlayerController controller = player.AddComponent<PlayerController>();
        PlayerHealth playerHealth = player.AddComponent<PlayerHealth>();
        (playerHealth.normalMode, playerHealth.easyMode) = (normal, !normal);
        (playerHealth.color1, playerHealth.color2, playerHealth.color3) = (new Color(0, 1, 0), new Color(1, 1, 0), new Color(1, 0, 0));
        player.AddComponent<Animator>();
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        Box(player, 1, 1);
        Box(Make("PlayerHitbox", parent: player.transform), 0.5f, 0.5f);
        // Because the player stands at 0, 0, the world x of 0.5 puts the shoot point half a unit
        // to the right of the player's centre.
        GameObject shootPoint = Make("ShootPoint", 0.5f, 0, parent: player.transform);
        PlayerGun gun = shootPoint.AddComponent<PlayerGun>();
        gun.bullet = playerBullet.gameObject;
        gun.shootSound = new AudioClip { name = "shoot" };
        gun.audioSource = shootPoint.AddComponent<AudioSource>();
        controller.speedParticle = Prefab<SpeedParticle>("SpeedParticle");
        controller.fireParticle = Prefab<BulletParticle>("FireParticle");
        controller.visionParticle = Prefab<VisionParticles>("VisionParticle");
        controller.visionParticle1 = Prefab<VisionParticles>("VisionParticle1");

        Make("Cursor").AddComponent<PlayerCursor>();

        GameObject healthbarObject = Make("Healthbar", -10, 6);
        GameHandler handler = healthbarObject.AddComponent<GameHandler>();
        handler.health = 1;
        Healthbar healthbar = healthbarObject.AddComponent<Healthbar>();
        healthbar.bar = Make("Bar", -10, 6, parent: healthbarObject.transform).transform;
        // GameHandler's healthbar field is not public, so reflection fills it here.
        typeof(GameHandler).GetField("healthbar", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(handler, healthbar);

        GameObject canvas = Make("Canvas", tag: "Canvas");
        controller.scoreText = Make("Score", parent: canvas.transform).AddComponent<Text>();

        // Only the first spawners rows are used: 4 uses all corners, and 2 uses the top-left and
        // the bottom-right. More than 4 would run past the table.
        float[,] corners = { { -11, 6 }, { 11, -6 }, { 11, 6 }, { -11, -6 } };
        for (int i = 0; i < spawners; i++)
            Make("Enemy Spawner", corners[i, 0], corners[i, 1]).AddComponent<Spawner>().target = enemy;
        GameObject enemies = Make("Enemies");
        enemies.AddComponent<DeathSound>();
        enemies.AddComponent<AudioSource>().clip = new AudioClip { name = "all enemies dead" };
        // Each Instantiate makes an active copy named "Enemy(Clone)", and parenting both under
        // "Enemies" groups them.
        Object.Instantiate(enemy, new Vector3(-10, 5), Quaternion.identity).transform.SetParent(enemies.transform);
        Object.Instantiate(enemy, new Vector3(10, -5), Quaternion.identity).transform.SetParent(enemies.transform);

        // The walls are 4 wide and tagged "Border", and they stand at y 5.5 and -5.5, inside the
        // map.
        Box(Make("Wall", 0, 5.5f, "Border"), 4, 0.5f);
        Box(Make("Wall", 0, -5.5f, "Border"), 4, 0.5f);
        // Each edge is 2 thick, so its inner side meets the map's limits: 8 - 1 = 7 for the top
        // and bottom, and 13.5 - 1 = 12.5 for the sides.
        Box(Make("Map Edge", 0, 8, "MapBorder"), 30, 2);
        Box(Make("Map Edge", 0, -8, "MapBorder"), 30, 2);
        Box(Make("Map Edge", -13.5f, 0, "MapBorder"), 2, 18);
        Box(Make("Map Edge", 13.5f, 0, "MapBorder"), 2, 18);

        GameObject sparkle = Prefab("Sparkle");
        Heart heart = Pickup<Heart>();
        heart.explosion = explosion;
        Shoe shoe = Pickup<Shoe>();
        shoe.explosion = explosion;
        Bullet fireRate = Pickup<Bullet>();
        fireRate.particle = sparkle;
        Illuminati illuminati = Pickup<Illuminati>();
        (illuminati.particle, illuminati.flash) = (sparkle, Prefab("Flash"));
        Vision vision = Pickup<Vision>();
        vision.particle = sparkle;
        // Of the nine slots, the heart, shoe, fire-rate and vision pickups fill two each, and the
        // Illuminati pickup fills only one.
        ItemSpawner items = Make("Item Spawner", 0, 3).AddComponent<ItemSpawner>();
        (items.item1, items.item2, items.item3, items.item4, items.item5) =
            (heart.gameObject, shoe.gameObject, fireRate.gameObject, illuminati.gameObject, vision.gameObject);
        (items.item6, items.item7, items.item8, items.item9) = (heart.gameObject, shoe.gameObject, fireRate.gameObject, vision.gameObject);
        // One copy of each pickup lies on the map from the start, such as the heart at -4, 2.
        var lying = new (Component pickup, float x, float y)[] { (heart, -4, 2), (shoe, 4, 2), (fireRate, -4, -2), (illuminati, 4, -2), (vision, 0, -4) };
        foreach (var (pickup, x, y) in lying)
            Object.Instantiate(pickup.gameObject, new Vector3(x, y), Quaternion.identity);
        // The portal is only a 1 by 2 box on the right-hand side and has no script.
        Box(Make("Portal", 11, 0), 1, 2);
    }

    /// <summary>
    /// Both GoToMenu scripts go on the same screen object as DeathScore, so they all see the same
    /// flags and texts.
    /// </summary>
    static void Death(bool normal)
    {
        MainCamera();
        GameObject screen = Make("Death Screen");
        DeathScore score = screen.AddComponent<DeathScore>();
        score.scoreText = Make("Score").AddComponent<Text>();
        score.highestScoreText = Make("Highest Score").AddComponent<Text>();
        (score.normalMode, score.easyMode) = (normal, !normal);
        screen.AddComponent<GoToMenu>();
        screen.AddComponent<GoToMenu1>();
    }
}
