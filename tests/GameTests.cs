/*
 * End-to-end xUnit tests that build the game scene, drive it with Program.Play commands such as
 * "wait N", "right N", "left N", "nitro", "esc" and "score N", and then check scene objects,
 * components, PlayerPrefs and the Play Games scores. Each test calls Begin first, which sets the
 * sign-in account and a per-test prefs file before the scene is built. The helpers NextWave, Crash
 * and WaitForPickUp advance frames until a wave, a collision or a pick-up appears. Many expected
 * values are worked from starting health of 500 for the player and 200 for an enemy.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Each test starts the game as the start does, on a fresh install, and plays it with the start's input.
public class GameTests : IDisposable {
    /// <summary>
    /// xUnit makes a new instance for each test, so the GUID gives each test its own saved-prefs
    /// file.
    /// </summary>
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

    /// <summary>
    /// File.Delete does not throw when the file was never written.
    /// </summary>
    public void Dispose() { File.Delete(prefs); }

    GameObject Begin(string account = null)
    {
        // A null account removes the variable, so a plain Begin() plays signed out.
        Environment.SetEnvironmentVariable("GPG_ACCOUNT", account);
        // Pointing at the same file on a second Begin lets a test read back what the first run
        // saved.
        PlayerPrefs.path = prefs;
        GameScene.Build();
        Program.Play("wait 1");
        return GameObject.Find("car_player");
    }

    static GameObject[] NextWave()
    {
        // A wreck leaves the tagged cars in its next frame, so one frame always passes first; the
        // frame after the spawn wakes and starts the new cars.
        int frame = 0;
        // With the 200-frame bound, an empty array comes back if no wave appears, and callers that
        // index [0] then throw.
        do
            Program.Play("wait 1");
        while (++frame < 200 && GameObject.FindGameObjectsWithTag("car_enemy").Length == 0);
        Program.Play("wait 1");
        return GameObject.FindGameObjectsWithTag("car_enemy");
    }

    // The enemy is set against the side of the player, one frame after the player is set to this speed.
    static (float playerHit, float enemyHit) Crash(GameObject player, GameObject enemy, float playerSpeed)
    {
        // The velocity is along the car's facing; at 12 the player's hit is expected to be 120.
        player.GetComponent<Rigidbody2D>().velocity = player.transform.up * playerSpeed;
        Program.Play("wait 1");
        // One unit along transform.right puts the enemy against the player's side.
        enemy.transform.position = player.transform.position + player.transform.right;
        (float, float) hits = (player.GetComponent<CarAttribute>().attackDealt, enemy.GetComponent<CarAttribute>().attackDealt);
        // Both attackDealt values were read before this collision frame, so they are what each car
        // carried into the crash.
        Program.Play("wait 1");
        return hits;
    }

    static GameObject WaitForPickUp()
    {
        // Null comes back if no pick-up appears within 1100 frames.
        for (int frame = 0; frame < 1100 && GameObject.FindGameObjectWithTag("powerUp") == null; frame++)
            Program.Play("wait 1");
        return GameObject.FindGameObjectWithTag("powerUp");
    }

    /// <summary>
    /// Used to check that a crash makes exactly one text and that the text is later removed.
    /// </summary>
    static int DamageTexts() => SceneManager.objects.Count(g => g.GetComponent<DamageText>() != null);

    [Fact]
    public void TouchSteersAndTheCarTurnsAndGrips()
    {
        GameObject player = Begin();
        CarSteering steering = player.GetComponent<CarSteering>();
        Program.Play("right 40");
        Assert.Equal(1f, steering.turnValue);
        Assert.True(player.transform.up.x > 0.2f);
        // The velocity along transform.right is the sideways slide; below 1 means the tyres grip
        // while turning.
        Assert.True(Vector2.Dot(player.GetComponent<Rigidbody2D>().velocity, player.transform.right) < 1f);
        Assert.True(player.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
        Program.Play("left 1");
        // Holding left for one frame flips turnValue to -1, and one frame without input brings it
        // back to 0.
        Assert.Equal(-1f, steering.turnValue);
        Program.Play("wait 1");
        Assert.Equal(0f, steering.turnValue);
    }

    [Fact]
    public void NitroTriplesThrustAndStopsTheTrails()
    {
        GameObject player = Begin();
        Program.Play("wait 100");
        float speed = player.GetComponent<Rigidbody2D>().velocity.magnitude;
        Program.Play("nitro");
        Program.Play("wait 100");
        Assert.Equal(3f, player.GetComponent<CarSteering>().nitro);
        // More than double the cruising speed after 100 frames shows the thrust multiplier of 3 at
        // work.
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.magnitude > 2f * speed);
        Assert.True(player.GetComponent<AudioSource>().pitch > 1f);
        Assert.False(player.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void EscapeFreezesTimeAndShowsTheQuitWindow()
    {
        GameObject player = Begin();
        Program.Play("esc");
        float y = player.transform.position.y;
        Program.Play("wait 200");
        // Unpaused, the first enemy appears by frame 155, so an empty tag list after 200 frames
        // shows that spawning stopped too.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(GameObject.Find("quitWindow"));
        Assert.Equal(y, player.transform.position.y);
        Assert.Empty(GameObject.FindGameObjectsWithTag("car_enemy"));
    }

    [Fact]
    public void EnemiesHuntTheLivingPlayerThenRoamToTheStartPoints()
    {
        GameObject player = Begin();
        // With the player disabled and stopped, only the enemy's motion changes the distance.
        player.GetComponent<CarSteering>().enabled = false;
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GameObject enemy = NextWave()[0];
        CarAttribute ca = player.GetComponent<CarAttribute>();
        // The loop waits up to 300 frames for the first damage below the full 500.
        for (int frame = 0; frame < 300 && ca.health == 500f; frame++)
            Program.Play("wait 1");
        Assert.True(ca.health < 500f);
        ca.health = 0f;
        float farthest = 0f;
        for (int frame = 0; frame < 500; frame++)
        {
            Program.Play("wait 1");
            // The cast to Vector2 drops z, so only distance in the play plane counts.
            farthest = Math.Max(farthest, ((Vector2)(enemy.transform.position - player.transform.position)).magnitude);
        }
        // The start points stand 21 from the wreck, so a car that roams between them leaves it behind.
        Assert.True(farthest > 12f);
    }

    [Fact]
    public void CrashHitIsSpeedTimesTen()
    {
        GameObject player = Begin();
        GameObject enemy = NextWave()[0];
        Color bar = enemy.GetComponent<CarAttribute>().healthBarColor;
        (float playerHit, float enemyHit) = Crash(player, enemy, 12f);
        // Precision 0 compares after rounding, e.g. 119.6 passes as 120.
        Assert.Equal(120f, playerHit, 0);
        // Each car loses the other's hit: the player 500 minus enemyHit, the enemy 200 minus
        // playerHit.
        Assert.Equal(500f - enemyHit, player.GetComponent<CarAttribute>().health, 3);
        Assert.Equal(200f - playerHit, enemy.GetComponent<CarAttribute>().health, 3);
        Assert.True(enemy.GetComponent<CarAttribute>().healthBarColor.r > bar.r);
        AudioSource crash = player.transform.GetChild(8).GetComponent<AudioSource>();
        Assert.True(crash.isPlaying);
        Assert.Equal("crash", crash.clip.name);
        Assert.Equal(6, SceneManager.objects.Count(g => g.name.StartsWith("debris")));
        Assert.Equal(1, DamageTexts());
        // For a 120 hit the text is "120\n Damage Dealt".
        Assert.Equal((int)playerHit + "\n Damage Dealt", SceneManager.objects.Find(g => g.GetComponent<DamageText>() != null).GetComponent<TextMesh>().text);
    }

    [Fact]
    public void EnemiesShrugOffHitsOf80OrLessAndSlowHitsMakeNoText()
    {
        GameObject player = Begin();
        GameObject enemy = NextWave()[0];
        (float playerHit, _) = Crash(player, enemy, 7.5f);
        // At 7.5 the hit is about 75, under the 80 that an enemy ignores.
        Assert.InRange(playerHit, 70f, 80f);
        Assert.Equal(200f, enemy.GetComponent<CarAttribute>().health);
        Assert.True(player.GetComponent<CarAttribute>().health < 500f);
        // Although the player still takes damage, no text appears because the player's own hit
        // made none.
        Assert.Equal(0, DamageTexts());
    }

    [Fact]
    public void AWreckedEnemyStopsAndCountsOnce()
    {
        GameObject player = Begin();
        GameObject enemy = NextWave()[0];
        enemy.GetComponent<CarAttribute>().health = 0f;
        Program.Play("wait 50");
        // 50 frames after health hits 0 the wreck still counts once.
        Assert.Equal(1, GameObject.Find("CurrentLevelProgression").GetComponent<PlayerRewardProgression>().wreckedCar);
        Assert.Equal("Untagged", enemy.tag);
        Assert.False(enemy.GetComponent<CarSteeringAI>().enabled);
        Assert.False(enemy.transform.GetChild(4).gameObject.activeSelf);
        Assert.Equal(0.1f, enemy.GetComponent<AudioSource>().volume);
        player.GetComponent<CarAttribute>().health = 0f;
        Program.Play("wait 1");
        // A wrecked player is stopped and untagged within a single frame.
        Assert.False(player.GetComponent<CarSteering>().enabled);
        Assert.Equal("Untagged", player.tag);
    }

    [Fact]
    public void AClearedWaveBringsTheNextOneAndTheEndComesWithThePlayersDeath()
    {
        GameObject player = Begin();
        // The first wave is still absent after 145 frames and present by 155, as one car_enemy0.
        Program.Play("wait 145");
        Assert.Empty(GameObject.FindGameObjectsWithTag("car_enemy"));
        Program.Play("wait 10");
        GameObject[] wave = GameObject.FindGameObjectsWithTag("car_enemy");
        Assert.Equal("car_enemy0(Clone)", Assert.Single(wave).name);
        wave[0].GetComponent<CarAttribute>().health = 0f;
        Assert.Single(NextWave());
        // Clearing wave 1 and reaching wave 2 makes survivedWave 2.
        Assert.Equal(2, GameObject.Find("CurrentLevelProgression").GetComponent<PlayerRewardProgression>().survivedWave);
        player.GetComponent<CarAttribute>().health = 0f;
        GameObject.FindGameObjectWithTag("car_enemy").GetComponent<CarAttribute>().health = 0f;
        // With the player dead, killing the last enemy brings no new wave but the end-result
        // screen.
        Program.Play("wait 300");
        Assert.Empty(GameObject.FindGameObjectsWithTag("car_enemy"));
        Assert.NotNull(GameObject.Find("ui_endResult"));
    }

    [Fact]
    public void WavesFollowTheLevelTable()
    {
        Begin();
        // Each string lists, for levels 1 to 15, the digit after "car_enemy" in each car's name;
        // "011" is one car_enemy0 and two car_enemy1.
        string[] expected = { "0", "0", "0", "0", "0", "01", "01", "01", "011", "2", "00", "00", "00", "00", "00" };
        foreach (string cars in expected)
        {
            GameObject[] wave = NextWave();
            // Index 9 of "car_enemy1(Clone)" is the digit '1'.
            Assert.Equal(cars, string.Concat(wave.Select(g => g.name["car_enemy".Length])));
            foreach (GameObject enemy in wave)
                enemy.GetComponent<CarAttribute>().health = 0f;
        }
        // Levels 16 to 20 each bring two cars of one type, and level 20's are car_enemy2.
        for (int level = 16; level <= 20; level++)
        {
            GameObject[] wave = NextWave();
            Assert.Equal(2, wave.Length);
            Assert.Equal(wave[0].name, wave[1].name);
            if (level == 20)
                Assert.Equal("car_enemy2(Clone)", wave[0].name);
            foreach (GameObject enemy in wave)
                enemy.GetComponent<CarAttribute>().health = 0f;
        }
    }

    [Fact]
    public void APickUpComesAfter10To19SecondsAndHeals()
    {
        GameObject player = Begin();
        GameObject pickUp = WaitForPickUp();
        // The pick-up appears at 10 to under 20 seconds of game time, on a puPos marker matched by
        // x and y only.
        Assert.InRange(Time.time, 10f, 20f);
        Assert.Contains(GameObject.FindGameObjectsWithTag("puPos"), p => p.transform.position.x == pickUp.transform.position.x && p.transform.position.y == pickUp.transform.position.y);
        player.GetComponent<CarAttribute>().health = 300f;
        player.transform.position = pickUp.transform.position;
        Program.Play("wait 1");
        // A pick-up heals 100: 300 becomes 400, and the pick-up is removed.
        Assert.Equal(400f, player.GetComponent<CarAttribute>().health);
        Assert.Null(GameObject.FindGameObjectWithTag("powerUp"));
    }

    [Fact]
    public void AHealStopsAtFullHealth()
    {
        GameObject player = Begin();
        GameObject pickUp = WaitForPickUp();
        player.GetComponent<CarAttribute>().health = 450f;
        player.transform.position = pickUp.transform.position;
        Program.Play("wait 1");
        // Healing is capped at full health: 450 plus 100 gives 500, not 550.
        Assert.Equal(500f, player.GetComponent<CarAttribute>().health);
    }

    [Fact]
    public void HealthBarsFollowHealth()
    {
        GameObject player = Begin();
        GameObject enemy = NextWave()[0];
        // Only one enemy exists, so the first bar found is that enemy's.
        GameObject bar = SceneManager.objects.Find(g => g.GetComponent<HealthBarController>() != null);
        enemy.GetComponent<CarAttribute>().health = 100f;
        enemy.GetComponent<CarAttribute>().healthBarColor = new Color(0.8f, 1f, 0f);
        player.GetComponent<CarAttribute>().health = 250f;
        Program.Play("wait 1");
        // The bar's x scale is health over 200: 100 gives 0.5.
        Assert.Equal(0.5f, bar.transform.localScale.x);
        Assert.Equal(0.8f, bar.GetComponent<SpriteRenderer>().color.r);
        // The bar sits 2 units above its car.
        Assert.Equal(enemy.transform.position.y + 2f, bar.transform.position.y, 3);
        Image fill = GameObject.Find("playerHealthBar").GetComponent<Image>();
        // The fill target is 250/500 = 0.5, but after one frame it is still between 0.9 and 0.99,
        // so it eases down and reaches 0.5 within 200 frames.
        Assert.InRange(fill.fillAmount, 0.9f, 0.99f);
        Program.Play("wait 200");
        Assert.Equal(0.5f, fill.fillAmount, 3);
    }

    [Fact]
    public void DamageTextRisesThenFallsAndIsRemoved()
    {
        GameObject player = Begin();
        Crash(player, NextWave()[0], 12f);
        GameObject text = SceneManager.objects.Find(g => g.GetComponent<DamageText>() != null);
        float y = text.transform.position.y;
        Program.Play("wait 5");
        // The text has risen after 5 frames and is gone after 500 more.
        Assert.True(text.transform.position.y > y);
        Program.Play("wait 500");
        Assert.Equal(0, DamageTexts());
    }

    [Fact]
    public void AFreshInstallGetsTwoRevivesOnce()
    {
        GameObject player = Begin();
        Assert.Equal(2, player.GetComponent<CarAttribute>().instanRevive);
        // A fresh install gets 2 revives and CanRecordTime set to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("CanRecordTime"));
        PlayerPrefs.SetInt("PlayerInstanRevive", 0);
        PlayerPrefs.Save();
        // With 0 saved to the same prefs file, the second Begin keeps 0 instead of granting 2
        // again.
        Assert.Equal(0, Begin().GetComponent<CarAttribute>().instanRevive);
    }

    [Fact]
    public void ReviveInfoCountsDownToReady()
    {
        GameObject player = Begin();
        InstantReviveTimer timer = player.GetComponent<InstantReviveTimer>();
        timer.timeLeft = 3725.5f;
        Program.Play("wait 1");
        // 3725.5 seconds is 1 h 2 m 5 s, shown as "02 m05 s", so the hour is not displayed.
        Assert.Equal("02 m05 s", GameObject.Find("reviveInfo").GetComponent<Text>().text);
        Assert.True(timer.timeLeft > 3700f);
        Assert.Equal("Instant Revive \n2 Left", GameObject.Find("reviveCount").GetComponent<Text>().text);
        timer.timeLeft = 1.5f;
        Program.Play("wait 40");
        // Starting from 1.5, the timer stops at 1 after 40 frames instead of falling to 0, and the
        // text reads ready.
        Assert.Equal(1f, timer.timeLeft);
        Assert.Equal("Revive Ready!", GameObject.Find("reviveInfo").GetComponent<Text>().text);
    }

    [Fact]
    public void ASignedInPlayerReportsScores()
    {
        Begin("tester");
        Program.Play("score 1200");
        Assert.Equal(new long[] { 1200 }, PlayGamesPlatform.Instance.scores["LEADERBOARD_ID_PLACEHOLDER"]);
        Assert.NotNull(GameObject.Find("leaderboardIcon"));
        // A nonzero z in its up direction shows the icon has turned out of the screen plane.
        Assert.NotEqual(0f, GameObject.Find("leaderboardIcon").transform.up.z);
    }

    [Fact]
    public void WithoutSignInTheIconGoesAndNoScoreIsReported()
    {
        Begin();
        Program.Play("score 1200");
        Assert.Null(GameObject.Find("leaderboardIcon"));
        // Signed out, the icon is removed and the score dictionary stays empty.
        Assert.Empty(PlayGamesPlatform.Instance.scores);
    }
}
