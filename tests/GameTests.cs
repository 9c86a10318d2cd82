/*
 * Drives Program.Run with scripted commands and checks the state lines it prints and the static
 * scene and engine state it leaves. Play turns semicolons into line breaks and returns the output
 * lines: the menu state before any command, then a state line per command, after an error line if
 * one is printed. Tests pick lines by these positions, read numbers with Get and inspect
 * GameObject.scene or Program's static objects after the run.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Each test launches the start anew; they share its static state, so they run in turn.
public class GameTests
{
    static string[] Play(string commands)
    {
        StringWriter output = new();
        Program.Run(new StringReader(commands.Replace(';', '\n')), output);
        return output.ToString().TrimEnd().Split('\n');
    }

    /// <summary>
    /// A missing label leaves an empty match and float.Parse throws; e.g. label y in "... y 3.45
    /// camera ..." gives 3.45.
    /// </summary>
    static float Get(string line, string label) => float.Parse(Regex.Match(line, $@"\b{label} (\S+)").Groups[1].Value);

    static string Gates(int count) => "start" + string.Concat(Enumerable.Repeat(";gate", count));

    static GameObject[] Units() => GameObject.scene.Where(o => o.tag == "unit").ToArray();

    [Theory]
    [InlineData("start;gate;hit;back;start;gate", "GamePlay score 1 ", 1)]
    [InlineData("start;gate;gate;hit", "over True final 2 timeScale 0", 0)]
    [InlineData("start;gate;gate;hit;back;start;gate;hit;back", "MainMenu high score 2", 1)]
    [InlineData("start;gate;hit;back;delete;start;pause;quit", "MainMenu high score 0", 1)]
    [InlineData("exit;start", "MainMenu", 1)]
    public void LastStateAndTimeScale(string commands, string state, float timeScale)
    {
        Assert.Contains(state, Play(commands)[^1]);
        Assert.Equal(timeScale, Time.timeScale);
    }

    [Fact]
    public void LaunchKeepsHighScore()
    {
        Play("delete;start;gate;hit;back");
        // The empty script prints only the menu state, so the 1 here carried over from the
        // previous run.
        Assert.Equal("MainMenu high score 1", Play("")[0]);
    }

    [Fact]
    public void PlayerClimbsFasterAndCameraFollows()
    {
        // Skip(1) drops the menu line, leaving y after start, after 100 and after 200 frames.
        float[] y = Play("start;wait 100;wait 100").Skip(1).Select(l => Get(l, "y")).ToArray();
        Assert.True(y[1] > y[0] && y[2] - y[1] > y[1] - y[0]);
        Assert.Equal(5f, Program.view.transform.position.y - Program.player.transform.position.y, 3);
    }

    [Fact]
    public void TapsAlternateTorque()
    {
        // totalTorque is a running sum, so -65, 65, -65 means the taps added -65, +130 and -130.
        Assert.Equal(new[] { -65f, 65, -65 }, Play("start;tap;tap;tap").Skip(2).Select(l => Get(l, "torque")));
    }

    [Fact]
    public void EverySecondGateSpawnsU7Above()
    {
        string[] lines = Play(Gates(4)).Skip(2).ToArray();
        // One u7 appears per two gates: scores 1 to 4 list 0, 1, 1 and 2.
        string[] scoresAndUnits = { "1 0", "2 1", "3 1", "4 2" };
        Assert.Equal(scoresAndUnits, lines.Select(l => Get(l, "score") + " " + Regex.Matches(l, "u7").Count));
        Assert.DoesNotContain(GameObject.scene, o => o.tag == "score" && o.activeSelf);
        float top = 0;
        foreach (Vector3 p in Units().Select(o => o.transform.position))
        {
            // Units come in scene order, each 1.8 to 4.1 above the previous, the first measured
            // from 0.
            Assert.True(p.x is -1 or 0 && p.y - top is >= 1.8f and <= 4.1f);
            top = p.y;
        }
    }

    [Fact]
    public void UnitsPastScoreTenAreU2ToU6()
    {
        Play(Gates(30));
        Assert.Matches("^(u7){5}(u[2-6]){10}$", string.Concat(Units().Select(o => o.name)));
    }

    [Fact]
    public void ScoreStopsAt1308()
    {
        Assert.Contains("score 1308 ", Play(Gates(1309))[^1]);
    }

    [Fact]
    public void PauseFreezesAndResumeClimbs()
    {
        string[] lines = Play("start;pause;wait 10;resume;wait 10");
        // lines[3] is the state after the paused wait, before resume.
        Assert.Matches(" y 0.00 .* pause True .* timeScale 0$", lines[3]);
        Assert.True(Get(lines[5], "y") > 0);
    }

    [Fact]
    public void CollectorRemovesOnlyUnitsLeftFiveBelow()
    {
        string[] lines = Play("start;gate;gate;wait 100;wait 500");
        // The u7 spawned by the second gate is listed after 100 frames and gone after 500 more,
        // but a score-tagged collider handed to the collector stays.
        Assert.Equal(new[] { 1, 0 }, lines.Skip(4).Select(l => Regex.Matches(l, "u7").Count));
        Collider2D gate = new GameObject("gate") { tag = "score" }.AddComponent<Collider2D>();
        Program.collector.SendMessage("OnTriggerEnter2D", gate);
        Assert.Contains(gate.gameObject, GameObject.scene);
    }

    [Fact]
    public void StartReportsBadCommandsAndGoesOn()
    {
        string[] lines = Play("jump;tap;start;wait");
        string[] messages = { "unknown command: jump", "tap is not in this scene", "wait needs a number of frames" };
        // Every state line contains score, so only the three error lines remain.
        Assert.Equal(messages, lines.Where(l => !l.Contains("score")));
    }
}
