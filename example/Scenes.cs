// The three scenes, built in code as the engine would load them: objects, components, tags, and the values and references an inspector holds.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// The names must match the strings given to Application.LoadLevel. Engine.Load runs the
    /// matching builder and wakes the scripts only after the whole scene is built.
    /// </summary>
    public static void Register()
    {
        Engine.Register("Title Screen", TitleScreen);
        Engine.Register("Selection", Selection);
        Engine.Register("Game Play", GamePlay);
    }

    /// <summary>
    /// The parent is set before the local position, so x and y are relative to that parent. Without
    /// a parent they are world coordinates, and z is always 0.
    /// </summary>
    static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged")
    {
        GameObject g = new GameObject(name) { tag = tag };
        if (parent != null) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    /// <summary>
    /// The object is built at the origin as a root, then taken out of the scene. PoolManager.Spawn
    /// places new copies at the prefab's own position, that is, at the origin.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged") => Engine.Prefab(Obj(name, 0, 0, null, tag));

    /// <summary>
    /// Engine.Triggers treats this as a box of width by height centred on the object's position.
    /// </summary>
    static GameObject Box(GameObject g, float width, float height)
    {
        g.AddComponent<Collider2D>().size = new Vector2(width, height);
        return g;
    }

    /// <summary>
    /// The MainCamera tag is what Camera.main searches for.
    /// </summary>
    static Camera MainCamera() => Obj("Main Camera", 0, 0, null, "MainCamera").AddComponent<Camera>();
    static GoogleAnalyticsV3 Analytics() => Obj("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();
    /// <summary>
    /// The IAP tag marks the object that receives the purchase messages.
    /// </summary>
    static void InAppPurchase() => Obj("IAP", 0, 0, null, "IAP").AddComponent<InAppPurchaseScript>();

    static void TitleScreen()
    {
        Camera camera = MainCamera();
        GameObject music = Obj("BgMusic");
        music.AddComponent<AudioSource>();
        music.AddComponent<BgMusic>();
        GoogleAnalyticsV3 analytics = Analytics();
        GameObject title = Obj("TitleScreen");
        GameObject quit = Obj("QuitDialogue");
        TitleScreenQuitDialogue dialogue = quit.AddComponent<TitleScreenQuitDialogue>();
        dialogue.TitleScreen = title;
        dialogue.QuitDialogue = quit;
        dialogue.googleAnalytics = analytics;
        // The dialogue is switched off before the scene is woken, so its script gets no Awake
        // until the dialogue is shown.
        quit.SetActive(false);
        string[] buttons = { "Play", "Facebook", "Twitter" };
        for (int i = 0; i < buttons.Length; i++)
        {
            // x = i*4-4 puts the buttons at -4, 0 and 4, all at y -3. Each has a 3 by 1 box and is
            // a child of the title, so hiding the title hides them too.
            TapToContinue button = Box(Obj(buttons[i], i * 4 - 4, -3, title), 3, 1).AddComponent<TapToContinue>();
            // BtnNo follows the array order: Play 0, Facebook 1, Twitter 2.
            button.BtnNo = i;
            button.Caamera = camera;
            button.quitDialogue = quit;
            button.TitleScreen = title;
            button.googleAnalytics = analytics;
        }
    }

    static void Selection()
    {
        MainCamera();
        InAppPurchase();
        GameObject selection = Obj("CarSelection");
        selection.AddComponent<AudioSource>();
        CarSelectionScript cars = selection.AddComponent<CarSelectionScript>();
        cars.googleAnalytics = Analytics();
        cars.Coins = Obj("Coins", 6, 4).AddComponent<UILabel>();
        // Select and Unlock share the spot (0, -3). Unlock starts hidden, so only one of the two
        // shows at a time.
        cars.SelectButton = Obj("SelectButton", 0, -3);
        cars.UnlockButton = Obj("UnlockButton", 0, -3);
        cars.CoinsGO = Obj("CoinsGO", 0, -2);
        // The label is a child of CoinsGO, so hiding CoinsGO also hides the coins-needed text.
        cars.CoinsNeeded = Obj("CoinsNeeded", 0, 0, cars.CoinsGO).AddComponent<UILabel>();
        // The cars here are bare objects at the origin, with no components, listed in the order
        // Red, Yellow, Police.
        cars.CarsList = new[] { "Red Car", "Yellow Car", "Police Car" }.Select(name => Obj(name)).ToArray();
        cars.UnlockButton.SetActive(false);
        cars.CoinsGO.SetActive(false);
    }

    static GameObject Car(string name, GameObject spawner)
    {
        // Each car sits at (-5, -1) under the spawner, tagged Player, with a 2 by 1 box;
        // FireTarget is made at the same spot.
        GameObject car = Box(Obj(name, -5, -1, spawner, "Player"), 2, 1);
        car.AddComponent<SpriteRenderer>();
        car.AddComponent<PlayerManagerCamel>();
        return car;
    }

    /// <summary>
    /// Coin, Shield and SandStorm share this shape: a tagged prefab carrying CoinsHeartMovement.
    /// </summary>
    static GameObject Scroller(string name, string tag) => Prefab(name, tag).AddComponent<CoinsHeartMovement>().gameObject;

    static GameObject Enemy(string name, float speed, GameObject bullet)
    {
        GameObject enemy = Prefab(name);
        enemy.AddComponent<EnemyMovement>().SpeedFactor = speed;
        // A null bullet means no EnemyFire, which is how the rockets are built.
        if (bullet != null) Gun(enemy, bullet);
        return enemy;
    }

    static void Gun(GameObject enemy, GameObject bullet)
    {
        EnemyFire fire = enemy.AddComponent<EnemyFire>();
        fire.Bullet = bullet;
        // The spawn point is a child placed half a unit left of the enemy's origin, so it moves
        // with the enemy and each copy has its own.
        fire.BulletSpawnPoint = Obj("BulletSpawnPoint", -0.5f, 0, enemy).transform;
        fire.CurrentEnemyAnimator = enemy.AddComponent<Animator>();
    }

    static void GamePlay()
    {
        MainCamera().gameObject.AddComponent<CameraShake>();
        GoogleAnalyticsV3 analytics = Analytics();
        InAppPurchase();
        Obj("Constants").AddComponent<Constants>();

        GameObject spawner = Obj("PlayerSpawner");
        spawner.AddComponent<AudioSource>();
        CamelSpawner camels = spawner.AddComponent<CamelSpawner>();
        camels.RedCar = Car("Red Car", spawner);
        camels.YellowCar = Car("Yellow Car", spawner);
        camels.PoliceCar = Car("Police Car", spawner);
        Obj("FireTarget", -5, -1, spawner, "FireTarget");

        GameEndManager end = Obj("GameEndManager").AddComponent<GameEndManager>();
        end.googleAnalytics = analytics;
        // Both fields point at the same spawner object.
        end.Player = spawner;
        end.PlayerSpawner = spawner;
        end.GameEndPannel = Obj("GameEndPannel", 0, 0, end.gameObject);
        end.AdsButton = Obj("AdsButton", -3, -2, end.GameEndPannel);
        end.WatchToResumeBtn = Obj("WatchToResume", 0, 0, end.GameEndPannel);
        end.SoundImage = Obj("Sound", 3, -2, end.GameEndPannel).AddComponent<UISprite>();
        // Hiding the panel also hides the ads, resume and sound children.
        end.GameEndPannel.SetActive(false);
        Obj("GoogleLeaderboard").AddComponent<GoogleLeaderboardd>();

        GameObject bullet = Prefab("Bullet");
        EnemyFireMovementLinear linear = bullet.AddComponent<EnemyFireMovementLinear>();
        // SunBullet sits 0.39 above the bullet's origin. Its body has gravity switched off.
        linear.SunBullet = Obj("SunBullet", 0, 0.39f, bullet);
        linear.SunBullet.AddComponent<Rigidbody2D>().gravityScale = 0;
        linear.Fire = Obj("Fire", 0, 0, bullet);
        GameObject shot = Box(Prefab("AimedShot"), 0.5f, 0.5f);
        shot.AddComponent<EnemyFireMovementTarget>();
        GameObject villain = Prefab("Villain");
        villain.AddComponent<VillanMovement>();
        // The villain fires the same linear bullet that the robots use.
        Gun(villain, bullet);
        GameObject palm = Prefab("PalmTree");
        palm.AddComponent<SpriteRenderer>();
        // Two named sprites, kept in this order.
        palm.AddComponent<EnemyPalmTree>().TreeSprite = new[] { new Sprite { name = "palm_tree_1" }, new Sprite { name = "palm_tree_2" } };
        GameObject rain = Prefab("Rain");
        rain.AddComponent<Renderer>();
        ParticlesSortingOrder rainOrder = rain.AddComponent<ParticlesSortingOrder>();
        rainOrder.sortingLayerName = "Weather";
        rainOrder.sortingOrder = 10;
        GameObject sand = Scroller("SandStorm", "Sand");
        // Only these six prefabs are pooled. PoolManager.Spawn finds them by name (Bullet,
        // AimedShot, Villain, PalmTree, Rain, SandStorm), so Coin, Shield, Mosque and the enemies
        // are not in the pool.
        Obj("PoolManager").AddComponent<PoolManager>().Prefabs = new[] { bullet, shot, villain, palm, rain, sand };

        EnemySpawnTimings enemies = Obj("EnemySpawnTimings").AddComponent<EnemySpawnTimings>();
        // Rocket1 to Rocket5 move at speed 10 with no gun. Robot1 to Robot5, below, move at the
        // same speed and carry the linear bullet.
        enemies.Rockets = Enumerable.Range(1, 5).Select(i => Enemy("Rocket" + i, 10, null)).ToArray();
        enemies.Robots = Enumerable.Range(1, 5).Select(i => Enemy("Robot" + i, 10, bullet)).ToArray();
        // Bosses move slowly enough to fire their aimed shots.
        enemies.Boss = Enumerable.Range(1, 2).Select(i => Enemy("Boss" + i, 2, shot)).ToArray();
        // The villain and palm-tree spawn points stand at x 12, at heights 0 and -2.
        Obj("VillainSpawn", 12, 0).AddComponent<SpawnScript>().obj = villain;
        Obj("PalmTreeSpawn", 12, -2).AddComponent<SpawnScript>().obj = palm;

        CoinsSpawnScript coins = Obj("CoinsSpawn").AddComponent<CoinsSpawnScript>();
        coins.Coin = Scroller("Coin", "Coin");
        // CoinsSpawn is at the origin, so the three points are at (12, -1), (12, 0) and (12, 1) in
        // world space too.
        coins.coinSpawnPosition = new[] { -1f, 0f, 1f }.Select(y => Obj("CoinPosition", 12, y, coins.gameObject).transform).ToArray();
        ShieldSpawnScript shields = Obj("ShieldSpawn", 12, 1).AddComponent<ShieldSpawnScript>();
        shields.Shield = Scroller("Shield", "PowerUp");
        // Shields appear at the spawner's own position, (12, 1).
        shields.SpawnPosition = shields.transform;
        // The heart is a scene object rather than a prefab, so it is woken and moves from the
        // first frame.
        Obj("Heart", 12, 2, null, "Heart").AddComponent<CoinsHeartMovement>();
        SandSpawnScript weather = Obj("SandSpawn").AddComponent<SandSpawnScript>();
        weather.Rain = rain;
        weather.SandStrom = sand;
        // Rain is placed at (0, 5) relative to SandSpawn.
        weather.RainSpawnPos = Obj("RainPosition", 0, 5, weather.gameObject);

        TempleSpawn temples = Obj("TempleSpawn", 12, 1).AddComponent<TempleSpawn>();
        temples.Mosque = Prefab("Mosque");
        temples.Mosque.AddComponent<TempleMovement>();
        DustMovementScript dust = Obj("Dust", 0, -4).AddComponent<DustMovementScript>();
        dust.sand1 = Obj("DustSand1", 0, 0, dust.gameObject);
        // The two dust pieces sit 20 units apart under Dust at (0, -4).
        dust.sand2 = Obj("DustSand2", 20, 0, dust.gameObject);
        Obj("EnemyCar", 12, -1).AddComponent<enemyCar>();
        Box(Obj("Flyer", 12, -3), 1, 1).AddComponent<MovementsTesting>();
        GameObject bird = Obj("Bird", 5, 4);
        bird.AddComponent<Animator>();
        bird.AddComponent<RandomBirdAnimation>();
        GameObject gun = Obj("Gun", -4, -1);
        // The line starts hidden.
        gun.AddComponent<LineRenderer>().enabled = false;
        gun.AddComponent<Laser>();
        GameObject score = Obj("ScoreText", 6, 4);
        score.AddComponent<MeshRenderer>();
        MeshSortingOrder scoreOrder = score.AddComponent<MeshSortingOrder>();
        scoreOrder.sortingLayerName = "UI";
        // ScoreText goes on the UI layer with order 5, and the rain on Weather with order 10.
        scoreOrder.sortingOrder = 5;
        UIViewport viewport = Obj("ViewportCamera").AddComponent<UIViewport>();
        viewport.gameObject.AddComponent<Camera>();
        viewport.topLeft = Obj("ViewportTopLeft", -4, 3).transform;
        // The viewport corners are at (-4, 3) and (4, -3).
        viewport.bottomRight = Obj("ViewportBottomRight", 4, -3).transform;
    }
}
