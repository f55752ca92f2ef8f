using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The start: does the engine's part. It builds the scene, then runs frames with what the player does,
// a line of standard input at a time, and prints a status line after each.
public static class Program {
    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        GameScene.Build();
        SceneManager.RunFrame();
        Console.WriteLine(Status());
        string line;
        while ((line = Console.ReadLine()) != null)
            if (line.Trim() != "")
                Console.WriteLine(Play(line) ? Status() : "unknown: " + line);
    }

    // left N / right N: a touch held on that half of the screen for N frames; wait N: N frames with no
    // touch; nitro: the Nitro button; esc: Escape for one frame; board: the leaderboard button; score N.
    public static bool Play(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int count = words.Length > 1 ? int.Parse(words[1]) : 1;
        switch (words[0])
        {
            case "left":
            case "right":
                Input.mouseHeld = true;
                Input.mousePosition = new Vector3(words[0] == "left" ? 0f : Screen.width, 0f, 0f);
                Frames(count);
                Input.mouseHeld = false;
                return true;
            case "wait":
                Frames(count);
                return true;
            case "nitro":
                GameObject.Find("InputControl").SendMessage("NitroButton");
                return true;
            case "esc":
                Input.keyDown = KeyCode.Escape;
                Frames(1);
                return true;
            case "board":
                GameObject.Find("GooglePlay").GetComponent<GooglePlayIntegrations>().OnShowLeaderBoard();
                return true;
            case "score":
                GameObject.Find("GooglePlay").GetComponent<GooglePlayIntegrations>().OnAddScoreToLeaderBoard(count);
                return true;
        }
        return false;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            SceneManager.RunFrame();
    }

    public static string Status()
    {
        GameObject player = GameObject.Find("car_player");
        CarAttribute ca = player.GetComponent<CarAttribute>();
        CarSteering steering = player.GetComponent<CarSteering>();
        PlayerRewardProgression reward = GameObject.Find("CurrentLevelProgression").GetComponent<PlayerRewardProgression>();
        // An enemy and its bar come in the same order, since a copy's children follow it.
        IEnumerable<CarAttribute> enemies = SceneManager.objects.Where(g => g.GetComponent<CarSteeringAI>() != null).Select(g => g.GetComponent<CarAttribute>());
        IEnumerable<HealthBarController> bars = SceneManager.objects.Select(g => g.GetComponent<HealthBarController>()).Where(b => b != null);
        string cars = string.Join(" ", enemies.Zip(bars, (e, b) => $"{e.health:0}/{e.fullHealth:0} bar {b.transform.localScale.x:0.00} red {b.GetComponent<SpriteRenderer>().color.r:0.00};"));
        return $"t {Time.time:0.00} | player {ca.health:0}/{ca.fullHealth:0} bar {GameObject.Find("playerHealthBar").GetComponent<Image>().fillAmount:0.00}"
            + $" speed {player.GetComponent<Rigidbody2D>().velocity.magnitude:0.0} at ({player.transform.position.x:0.0}, {player.transform.position.y:0.0})"
            + $" turn {steering.turnValue:0} nitro {steering.nitro:0} | enemies {cars} | waves {reward.survivedWave} wrecked {reward.wreckedCar}"
            + $" | pickup {YesNo(GameObject.FindGameObjectWithTag("powerUp") != null)} | damage texts {SceneManager.objects.Count(g => g.GetComponent<DamageText>() != null)}"
            + $" | revive \"{GameObject.Find("reviveInfo").GetComponent<Text>().text}\" \"{GameObject.Find("reviveCount").GetComponent<Text>().text.Replace("\n", "\\n")}\""
            + $" | quit {YesNo(Shown("quitWindow"))} end {YesNo(Shown("ui_endResult"))} go {YesNo(Shown("leaderboardIcon"))}";
    }

    static bool Shown(string name) => SceneManager.objects.Exists(g => g.name == name && g.activeInHierarchy);

    static string YesNo(bool value) => value ? "yes" : "no";
}
