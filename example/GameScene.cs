/*
 * Build resets the scene, makes the shared prefabs (debris, damage text, enemy cars, the health
 * pickup), then the live objects: the player car, the controllers, the UI and tagged spawn points.
 * Car assembles the body that the player and Enemy share, and Prefab takes an object and its
 * children out of the scene list. Build must fill debris, damageText and crash before its first
 * Car call, since Car hands them to every CarController.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Builds the game's scene in code, as the engine would load it from the scene file; the values are the
// inspector's. Prefabs are taken out of the scene, so that nothing finds them or sends them messages.
public static class GameScene {
    static GameObject[] debris;
    static GameObject damageText;
    static AudioClip crash;

    public static void Build()
    {
        // Clears earlier objects, coroutines, time, input, the social platform and unsaved prefs,
        // so a second Build starts from nothing.
        SceneManager.NewScene();
        // Program.Play puts a right touch at x = Screen.width and a left one at 0.
        Screen.width = 1080;
        // Prefab hands back its argument, so each debris object is made and taken out of the scene
        // in one step.
        debris = new[] { Prefab(new GameObject("debris0")), Prefab(new GameObject("debris1")), Prefab(new GameObject("debris2")) };
        damageText = new GameObject("damageText");
        damageText.AddComponent<TextMesh>();
        damageText.AddComponent<Rigidbody2D>();
        damageText.AddComponent<DamageText>();
        Prefab(damageText);
        crash = new AudioClip { name = "crash" };

        // Nine children: the sprite at 0, trails and dust at 1-4, then Car adds part5 to part8, so
        // GetChild(8) below is part8.
        GameObject player = Car("car_player", "car", 500f, 0.6f, 9);
        player.AddComponent<CarSteering>().skidSound = new AudioClip { name = "skid" };
        player.AddComponent<InstantReviveTimer>().timeLeft = 125f;
        player.transform.GetChild(8).gameObject.AddComponent<AudioSource>();

        new GameObject("CurrentLevelProgression").AddComponent<PlayerRewardProgression>();
        new GameObject("GameIdentifier").AddComponent<GameIdentifier>();
        GameObject quitWindow = new GameObject("quitWindow");
        // Hidden from the start, so GameObject.Find cannot reach it, and InputControl gets the
        // reference here instead.
        quitWindow.SetActive(false);
        new GameObject("InputControl").AddComponent<InputControl>().quitWindow = quitWindow;

        GameObject powerUp = new GameObject("healthPowerUp") { tag = "powerUp" };
        // A trigger without a Rigidbody2D, so the physics step reports it only against an object
        // that has one, such as a car.
        Collider2D trigger = powerUp.AddComponent<Collider2D>();
        trigger.radius = 1f;
        trigger.isTrigger = true;
        powerUp.AddComponent<HealthPowerUp>().healthAddPoint = 100f;
        GameObject endResult = new GameObject("ui_endResult");
        endResult.SetActive(false);
        GameController game = new GameObject("GameController").AddComponent<GameController>();
        game.car_enemy = new[] { Enemy("car_enemy0", 200f), Enemy("car_enemy1", 300f), Enemy("car_enemy2", 500f) };
        game.powerUpGO = Prefab(powerUp);
        game.ui_endResult = endResult;
        game.gamestart = true;

        GameObject healthBar = new GameObject("playerHealthBar");
        healthBar.AddComponent<Image>();
        healthBar.AddComponent<HealthBarPlayerController>().lerpSpeed = 5f;
        GameObject reviveInfo = new GameObject("reviveInfo");
        reviveInfo.AddComponent<Text>();
        reviveInfo.AddComponent<InstanReviveTextInfo>().reviveCount = new GameObject("reviveCount").AddComponent<Text>();
        GooglePlayIntegrations google = new GameObject("GooglePlay").AddComponent<GooglePlayIntegrations>();
        google.lb = "leaderboard";
        google.go = new GameObject("leaderboardIcon");

        // Start and pickup points stay in the scene, so tag searches find them; the starts sit at
        // the four corners, 15 out on each axis.
        foreach (Vector3 point in new[] { new Vector3(-15f, 15f, 0f), new Vector3(15f, 15f, 0f), new Vector3(-15f, -15f, 0f), new Vector3(15f, -15f, 0f) })
            new GameObject("start") { tag = "start" }.transform.position = point;
        foreach (Vector3 point in new[] { new Vector3(0f, 8f, 0f), new Vector3(8f, 0f, 0f), new Vector3(-8f, 0f, 0f) })
            new GameObject("puPos") { tag = "puPos" }.transform.position = point;
    }

    // A car with child 0 its sprite or bar, 1-4 its wheel trails and dust, and plain parts up to the count.
    static GameObject Car(string name, string tag, float health, float drag, int children)
    {
        GameObject car = new GameObject(name) { tag = tag };
        car.AddComponent<CarAttribute>().health = health;
        CarController controller = car.AddComponent<CarController>();
        controller.destroyedObs = debris;
        controller.damageText = damageText;
        controller.crashSound = crash;
        Rigidbody2D body = car.AddComponent<Rigidbody2D>();
        // At the default scale of 1, the physics step would pull the car down at 9.81 per second
        // squared.
        body.gravityScale = 0f;
        body.drag = drag;
        // With radius 1 on both sides, two cars meet once their centres are less than 2 apart.
        car.AddComponent<Collider2D>().radius = 1f;
        car.AddComponent<AudioSource>();
        Child(car, "sprite").AddComponent<SpriteRenderer>();
        foreach (string trail in new[] { "trailLeft", "trailRight", "dustLeft", "dustRight" })
            Child(car, trail).AddComponent<ParticleSystem>();
        // Each part is named by the index it takes, so an enemy's count of 6 adds only part5.
        while (car.transform.childCount < children)
            Child(car, "part" + car.transform.childCount);
        return car;
    }

    static GameObject Enemy(string name, float health)
    {
        GameObject enemy = Car(name, "car_enemy", health, 1f, 6);
        enemy.AddComponent<CarSteeringAI>().maxEngineSoundPitch = 1f;
        // Child 0 is the sprite that Car made first; on an enemy it becomes the green health bar.
        GameObject bar = enemy.transform.GetChild(0).gameObject;
        bar.name = "healthbar";
        bar.tag = "healthbar";
        bar.GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
        bar.AddComponent<HealthBarController>();
        bar.AddComponent<HealthBarFollowCar>();
        // Remove is recursive, so the bar and the other children leave the scene with the car.
        return Prefab(enemy);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static GameObject Prefab(GameObject prefab)
    {
        // The object keeps its components and children, so Instantiate can still copy it back into
        // the scene.
        SceneManager.Remove(prefab);
        return prefab;
    }
}
