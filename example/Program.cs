// The start: does the Unity editor's part, building the scenes and playing typed commands.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Set only while the MainMenu scene is loaded; Do uses it to tell which scene is current.
    /// </summary>
    static MainMenu menu;
    static MyGameController game;
    public static GameObject player, view, collector;
    static TextWriter output;
    static string[] menuCommands = { "start", "delete", "exit" };
    /// <summary>
    /// Each handler receives the line's second word, or null; only Wait reads it.
    /// </summary>
    static Dictionary<string, System.Action<string>> commands = new()
    {
        ["start"] = n => menu.StartGame(),
        ["delete"] = n => menu.Delete(),
        ["exit"] = n => menu.Quit(),
        ["tap"] = n => Frame(true),
        ["wait"] = Wait,
        ["gate"] = n => Enter("score"),
        ["hit"] = n => Enter("failure"),
        ["pause"] = n => game.PauseGame(),
        ["resume"] = n => game.ResumeGame(),
        ["quit"] = n => game.QuitGame(),
        ["back"] = n => game.Back(),
    };

    public static void Main() => Run(System.Console.In, System.Console.Out);

    public static void Run(TextReader input, TextWriter writer)
    {
        // These statics would otherwise carry a pause or a quit over from an earlier run.
        output = writer;
        Time.timeScale = 1f;
        Application.quitRequested = false;
        // Started by hand before any scene exists; the first LoadAndShow clears the scene list,
        // dropping it and any objects left from an earlier run.
        new GameObject("boot").AddComponent<GamePreference>().gameObject.SendMessage("Start");
        SceneManager.LoadScene("MainMenu");
        LoadAndShow();
        string line;
        while (!Application.quitRequested && (line = input.ReadLine()) != null)
        {
            Do(line.Split(' '));
            // Every input line prints one state line, after an error line if Do rejected it.
            LoadAndShow();
        }
    }

    static void Do(string[] words)
    {
        if (!commands.TryGetValue(words[0], out var command))
        {
            output.WriteLine("unknown command: " + words[0]);
        }
        else if (menuCommands.Contains(words[0]) != (menu != null))
        {
            output.WriteLine(words[0] + " is not in this scene");
        }
        else
        {
            command(words.ElementAtOrDefault(1));
        }
    }

    static void LoadAndShow()
    {
        string scene = SceneManager.sceneToLoad;
        SceneManager.sceneToLoad = null;
        if (scene != null)
        {
            GameObject.scene.Clear();
            menu = null;
            if (scene == "MainMenu")
            {
                menu = new GameObject("menu").AddComponent<MainMenu>();
                HighScore high = new GameObject("high score").AddComponent<HighScore>();
                high.score = high.gameObject.AddComponent<Text>();
            }
            else
            {
                BuildGame();
            }
            // ToList snapshots the scene, so objects created during Start are not sent Start.
            GameObject.scene.ToList().ForEach(o => o.SendMessage("Start"));
        }
        output.WriteLine(State());
    }

    static void BuildGame()
    {
        game = new GameObject("controller").AddComponent<MyGameController>();
        game.scoreCount = game.gameObject.AddComponent<Text>();
        game.fScoreCount = new GameObject("final score").AddComponent<Text>();
        game.pausePanel = new GameObject("pause panel");
        game.overPanel = new GameObject("game over panel");
        new GameObject("top");
        player = new GameObject("player");
        player.AddComponent<Rigidbody2D>();
        PlayerController controller = player.AddComponent<PlayerController>();
        for (int i = 2; i <= 7; i++)
        {
            GameObject unit = new GameObject("u" + i) { tag = "unit" };
            unit.AddComponent<Collider2D>();
            // The templates u2 to u7 leave the scene, so they are never updated, collected or
            // listed; SetValue fails if PlayerController has no public field of that name.
            GameObject.scene.Remove(unit);
            typeof(PlayerController).GetField(unit.name).SetValue(controller, unit);
        }
        view = new GameObject("camera");
        view.AddComponent<Follow2>().target = player;
        collector = new GameObject("collector");
        collector.AddComponent<Follow>().target = player;
        collector.AddComponent<Collector>();
    }

    static void Wait(string count)
    {
        // On failure frames stays 0, so after the message no frame runs.
        if (!int.TryParse(count, out int frames))
        {
            output.WriteLine("wait needs a number of frames");
        }
        for (int i = 0; i < frames; i++)
        {
            Frame(false);
        }
    }

    static void Frame(bool tap)
    {
        Input.leftButtonDown = tap;
        // 100 frames at timeScale 1 give 2 s of play; while paused at 0 each frame gives none.
        Time.deltaTime = 0.02f * Time.timeScale;
        // Objects made during this frame's updates wait for the next frame.
        GameObject[] active = GameObject.scene.Where(o => o.activeSelf).ToArray();
        foreach (GameObject obj in active)
        {
            obj.SendMessage("Update");
        }
        // Read after the updates: with the collector at y 12, every active collider below 7 is
        // sent to it, again on each frame it stays there.
        float bottom = collector.transform.position.y - 5f;
        foreach (Collider2D other in active.Select(o => o.GetComponent<Collider2D>()))
        {
            if (other != null && other.transform.position.y < bottom)
            {
                collector.SendMessage("OnTriggerEnter2D", other);
            }
        }
    }

    static void Enter(string tag)
    {
        // Imitates a collision: a collider tagged score or failure at the player's position goes
        // to the player's OnTriggerEnter2D.
        GameObject trigger = new GameObject(tag) { tag = tag };
        trigger.transform.position = player.transform.position;
        player.SendMessage("OnTriggerEnter2D", trigger.AddComponent<Collider2D>());
    }

    static string State()
    {
        if (menu != null)
        {
            return "MainMenu high score " + GameObject.Find("high score").GetComponent<Text>().text;
        }
        // Only scene objects tagged unit are listed, so the removed templates never appear.
        var units = GameObject.scene.Where(o => o.tag == "unit")
            .Select(o => $"{o.name} ({o.transform.position.x}, {o.transform.position.y:F2})");
        return $"GamePlay score {game.scoreCount.text} y {player.transform.position.y:F2}"
            + $" camera {view.transform.position.y:F2} torque {player.GetComponent<Rigidbody2D>().totalTorque}"
            + $" units [{string.Join(", ", units)}] pause {game.pausePanel.activeSelf}"
            + $" over {game.overPanel.activeSelf} final {game.fScoreCount.text} timeScale {Time.timeScale}";
    }
}
