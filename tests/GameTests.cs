/*
 * Runs the game end to end under xUnit. The constructor resets EngineHost and starts the program.
 * Play feeds typed commands to Program.Run and returns the text of EngineHost.View, which the
 * asserts search. Throw turns a screen x and a sideways offset into a press, drag and release, and
 * Count tallies the view lines that hold a substring. Every test shares EngineHost's static state,
 * so the assembly attribute turns off parallel runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program at the Title screen and plays the commands a user would type.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each [Fact], so this runs before every test. Reset comes
    /// before Start, so Start builds the Title screen on cleared engine state.
    /// </summary>
    public GameTests()
    {
        EngineHost.Reset();
        Program.Start();
    }

    /// <summary>
    /// Commands run in order, and only the view after the last one is returned. A call with no
    /// commands just takes a snapshot of the current view.
    /// </summary>
    static string Play(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
        return EngineHost.View();
    }

    // Holds the ball low on the screen at x, then drags up by (dx, 500) and lets go.
    static string Throw(int x, int dx = 0) => Play($"mouse {x} 100", "down", $"mouse {x} 110", $"mouse {x + dx} 600", "up");

    /// <summary>
    /// Counts lines, not occurrences, so a line that holds the part twice still adds one.
    /// </summary>
    static int Count(string view, string part) => view.Split('\n').Count(line => line.Contains(part));

    /// <summary>
    /// The stub's GameObject.Find gives null for a name with no active object, so this throws
    /// NullReferenceException for hidden objects.
    /// </summary>
    static Transform Find(string name) => GameObject.Find(name).transform;

    [Fact]
    public void TitleBallTurnsAndStartButtonLoadsGameKeepingTheSkillDatabase()
    {
        // Quaternion is a struct, so this holds a copy that the half second of play cannot change.
        Quaternion before = Find("TitleBall").rotation;
        Play("wait 0.5");
        Assert.NotEqual(before, Find("TitleBall").rotation);
        Assert.StartsWith("scene Game: SkillDatabase, GameSystem", Play("click StartButton"));
    }

    [Fact]
    public void RuleButtonShowsHowToPlayAndItsStartButtonLoadsGame()
    {
        Assert.Contains("text RuleText: 画面の下を押して", Play("click RuleButton"));
        Assert.StartsWith("scene Game:", Play("click StartButton"));
    }

    [Fact]
    public void DragFromTheLowerScreenMovesAndThrowsTheBallWithPowerAndHelperPush()
    {
        // A press at y 600, higher than Throw's 100, must not launch the ball, so its velocity
        // stays zero.
        Play("click StartButton", "mouse 960 600", "down", "mouse 960 900", "up");
        Assert.Equal(0, Find("MainBall").GetComponent<Rigidbody>().velocity.magnitude);

        // Holding at x 1440 must place the ball at x 1.5. The drag then adds 375 px sideways over
        // 500 px up, which the asserts pin to a velocity of x 3 and z 6, rounded to three
        // decimals.
        Throw(1440, 375);
        Vector3 velocity = Find("MainBall").GetComponent<Rigidbody>().velocity;
        Assert.Equal(1.5f, Find("MainBall").localPosition.x, 3);
        Assert.Equal(3, velocity.x, 3);
        Assert.Equal(6, velocity.z, 3);
    }

    [Fact]
    public void PinsInTheBallsPathFallAndTheStrikeKeyKnocksAllWithTheStrikeMark()
    {
        Play("click StartButton");
        // A straight throw at x 1440 must topple exactly two pins, each with its effect, and show
        // no strike mark yet.
        Throw(1440);
        string view = Play("wait 3");
        Assert.Equal(2, Count(view, "scale 3 down Effect"));
        Assert.Contains("text Combo: 2 Combo", view);
        Assert.DoesNotContain("image Strike", view);

        // Key S knocks over the rest, so all ten pins are down, the combo reaches 10 and the
        // Strike image appears.
        view = Play("key S", "wait 0.1");
        Assert.Equal(10, Count(view, "scale 3 down"));
        Assert.Contains("text Combo: 10 Combo", view);
        Assert.Contains("image Strike 1", view);
    }

    [Fact]
    public void TurnEndsFourSecondsAfterTheLastChangeScoresAndPutsTheBallBack()
    {
        Play("click StartButton");
        Throw(960);
        // The score is still 0 at 6.6 s while eight pins are counted, and by 6.9 s those eight are
        // scored. Together these bound when the turn ends.
        string view = Play("wait 6.6");
        Assert.Contains("text Score: UserScore : 0", view);
        Assert.Contains("text Combo: 8 Combo", view);

        view = Play("wait 0.3");
        Assert.Contains("text Score: UserScore : 8", view);
        // The trailing newline makes the match exact, so the ball line must end after scale 1 with
        // no skill names.
        Assert.Contains("body MainBall (0, 0.5, 0) scale 1\n", view);
        Assert.Contains("text Stage: Stage 2", view);
        Assert.Equal(15, Count(view, "body Pin(Clone)"));
        // The stage banner must be gone 3.1 s later.
        Assert.DoesNotContain("text Stage:", Play("wait 3.1"));
    }

    [Fact]
    public void GutterLinesFollowTheRackAndTheGatterButtonSwitchesTheLane()
    {
        Play("click StartButton");
        // The first rack puts the gutter lines at x ±4.395.
        Assert.Equal(-4.395f, Find("Left").localPosition.x, 3);
        Assert.Equal(4.395f, Find("Right").localPosition.x, 3);

        // The first click must not show GatterLane. After a sideways throw in which the turn has
        // not ended by 3.6 s, the second click must show it.
        Assert.DoesNotContain("GatterLane", Play("click Gatter"));
        Throw(960, 375);
        Assert.DoesNotContain("text Stage:", Play("wait 3.6"));
        Assert.Contains("GatterLane", Play("click Gatter"));
    }

    [Fact]
    public void MissionButtonShowsTheMissionAndAClearedMissionShowsTheResult()
    {
        // The mission text appears on request, and the next press on the lower screen hides it.
        Assert.Contains("text MissionText: ピンを1本倒せ!!", Play("click StartButton", "click MissionButton"));
        Assert.DoesNotContain("MissionText", Play("mouse 960 900", "down", "up"));

        // A sideways throw must not clear the mission. A straight throw that scores eight then
        // shows the result.
        Throw(960, 375);
        Assert.DoesNotContain("ResultText", Play("wait 4"));
        Throw(960);
        Assert.Contains("text ResultText: Score : 8", Play("wait 7"));
    }

    [Fact]
    public void SkillSlotsPayHealthAndDeathBlowFiresGiantSplitAndRapidFire()
    {
        Play("click StartButton");
        // Slot0 takes the bar from 1 to 0.85, a cost of 0.15. Slots 1 and 2 together bring it down
        // to 0.1, a cost of 0.75.
        Assert.Contains("image HPBar 0.85", Play("click Slot0"));
        Assert.Contains("body MainBall (0, 0.5, 0) scale 1 DeathBlow bachibachi Spred WildFire", Play("click Slot1", "click Slot2"));
        Assert.Contains("image HPBar 0.1", EngineHost.View());

        Throw(960);
        // One second after the throw the ball is at z 7.12. DeathBlow doubles its scale and adds
        // clones at x +1 and -1 level with it, plus one clone back at the origin.
        string view = Play("wait 1", "click DeathBlow");
        Assert.Contains("body MainBall (0, 0.5, 7.12) scale 2\n", view);
        Assert.Contains("body MainBall(Clone) (1, 0.5, 7.12) scale 1", view);
        Assert.Contains("body MainBall(Clone) (-1, 0.5, 7.12) scale 1", view);
        Assert.Contains("body MainBall(Clone) (0, 0.5, 0) scale 1\n", view);
    }

    [Fact]
    public void OptionsOpenTheirSlidersWhichSetThePowerAndCloseOrGoToTitle()
    {
        string view = Play("click StartButton", "key Escape");
        // Escape opens the option sliders with a move height of 0.3 and a power of 250. A click at
        // (1296, 330) raises the power to 375, and Close hides all GUI.
        Assert.Contains("gui label MoveHightPercentage :0.3\ngui slider 0.3\ngui label PlayerPower:250", view);
        Assert.Contains("gui label PlayerPower:375", Play("mouse 1296 330", "down", "up"));
        Assert.DoesNotContain("gui", Play("click Close"));

        Throw(960);
        // With power 375, a straight throw leaves at z 9.5.
        Assert.Equal(9.5f, Find("MainBall").GetComponent<Rigidbody>().velocity.z, 3);
        Assert.Contains("gui label", Play("click Helper"));
        Assert.StartsWith("scene Title:", Play("click ToTitle"));
    }

    [Fact]
    public void ResultPanelRestartsTheGameOrQuitsToTitle()
    {
        Play("click StartButton");
        Throw(960);
        // The result panel is up after seven seconds, and Restart reloads Game with the score back
        // at 0.
        Assert.StartsWith("scene Game:", Play("wait 7", "click Restart"));
        Assert.Contains("text Score: UserScore : 0", Play("wait 0.1"));

        Throw(960);
        Assert.StartsWith("scene Title:", Play("wait 7", "click Quit"));
    }

    [Fact]
    public void StageInfoShowsTheStageAndPinsAndAClickHidesIt()
    {
        string view = Play("click StartButton", "wait 0.1");
        // The first stage's banner shows ten pins, and a press on the lower screen hides it.
        Assert.Contains("text Stage: Stage 1\ntext Pins: 10pin", view);
        Assert.DoesNotContain("text Stage:", Play("mouse 960 900", "down"));

        // Shown at the turn's end while the button is still held, it stays until the next press.
        Play("up");
        Throw(960, 375);
        Assert.Contains("text Stage: Stage 1", Play("mouse 960 900", "down", "wait 3.6"));
    }

    [Fact]
    public void AfterTheLastStageFallenPinsGoAndAStrikeBringsARackOneRowBigger()
    {
        Play("click StartButton");
        Throw(960);
        Play("wait 7");
        Throw(1440);
        string view = Play("wait 7");
        // Eleven pins remain standing and no line reads down, so the fallen pins were removed.
        Assert.Equal(11, Count(view, "body Pin(Clone)"));
        Assert.Equal(0, Count(view, "down"));

        // Knocking the rest down here counts as a spare, not a strike. The next rack has 21 pins:
        // six rows (1+2+…+6), one row more than the 15 pins of five rows.
        view = Play("key S", "wait 0.1");
        Assert.Contains("image Spare 1", view);
        Assert.DoesNotContain("image Strike", view);
        Assert.Equal(21, Count(Play("wait 4.1"), "body Pin(Clone)"));
    }

    [Fact]
    public void APinPushedOutOfTheRackCountsAsFallen()
    {
        Play("click StartButton");
        // Moving the last pin 10 units back along z, out of the rack, must raise the combo to 1
        // with no pin shown as down.
        Find("PinSpawner").GetComponentsInChildren<pinScript>().Last().transform.position += new Vector3(0, 0, 10);
        string view = Play("wait 0.1");
        Assert.Contains("text Combo: 1 Combo", view);
        Assert.Equal(0, Count(view, "down"));
    }

    [Fact]
    public void TurnEndsTwoSecondsAfterTheBallEntersTheGutter()
    {
        Play("click StartButton");
        Throw(960, 375);
        // The turn is still open 3.2 s after this sideways throw and has ended by 3.6 s. The score
        // stays 0 and the ball is back at the origin.
        Assert.DoesNotContain("text Stage:", Play("wait 3.2"));
        string view = Play("wait 0.4");
        Assert.Contains("text Stage: Stage 1", view);
        Assert.Contains("text Score: UserScore : 0", view);
        Assert.Contains("body MainBall (0, 0.5, 0) scale 1\n", view);
    }

    [Fact]
    public void ASkillIsRefusedWhenHealthIsShort()
    {
        // Three slots and DeathBlow leave the bar at 0.1, less than Slot0's cost of 0.15. The
        // click must therefore change nothing and add no bachibachi.
        Play("click StartButton", "click Slot0", "click Slot1", "click Slot2", "click DeathBlow");
        string view = Play("click Slot0");
        Assert.Contains("image HPBar 0.1", view);
        Assert.DoesNotContain("bachibachi", view);
    }
}
