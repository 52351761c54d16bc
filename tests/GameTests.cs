/*
 * xUnit tests that feed input lines to Program.Play and compare the screen text it returns. The
 * constructor wires Build, seeds Random with 33 so that random results repeat, and opens the menu.
 * Tests often set static fields of UIManager directly and then check how the next seconds of play
 * change them. Place drops a copy of a prefab into the game scene for tests of booths, exits and
 * walking.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        SceneManager.sceneBuilder = Program.Build;
        UnityEngine.Random.InitState(33);
        SceneManager.LoadScene("Menu");
    }

    /// <summary>
    /// Each line is one simulated second, and only the last screen is returned; for example,
    /// Play("Level1", "", "") loads the level and then waits two seconds.
    /// </summary>
    static string Play(params string[] lines) => lines.Select(Program.Play).ToList().Last();

    static GameObject Place(int type, float x, float z)
    {
        // Needs a game scene to be loaded, since the queue is found by its component.
        var queue = SceneManager.objects.Select(o => o.GetComponent<QueueBehaviour>()).First(q => q != null);
        // type indexes voterArray in Build's order: 0 Voter, 1 Criminal, 2 Saboteur.
        var figure = GameObject.Instantiate(queue.voterArray[type], new Vector3(x, 0, z), Quaternion.identity);
        // A negative x sends the figure to the left booth and any other x to the right one.
        figure.GetComponent<VoterBehaviour>().SetVotingBooth(x < 0 ? queue.leftBooth : queue.rightBooth);
        return figure;
    }

    [Fact]
    public void MenuPanels()
    {
        // An empty line only waits, so this shows the starting panel.
        Assert.Equal("Main", Play(""));
        Assert.Equal("Main Level", Play("StartGame"));
        Assert.Equal("Manual", Play("UserManual"));
        Assert.Equal("Main", Play("BackToMain"));
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        // QuitGame gives one screen, then the loop stops before StartGame, so exactly one line is
        // written.
        System.Console.SetIn(new System.IO.StringReader("QuitGame\nStartGame\n"));
        var output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        Program.Main(new string[0]);
        Assert.Equal("Main", output.ToString().Trim());
    }

    [Theory]
    [InlineData("Level1", 0.5f)]
    [InlineData("Level2", 0.8f)]
    [InlineData("Level3", 1.1f)]
    public void LevelSetsSpeedAndLoadsTheGame(string level, float speed)
    {
        Assert.Equal("Score : 0 | 100 | 00 | 00 | 5", Play(level));
        // Each level button is expected to set the shared speed: 0.5, 0.8 or 1.1.
        Assert.Equal(speed, MenuManagement.iLevel);
    }

    [Theory]
    [InlineData(0f, 5)]
    [InlineData(50f, 0)]
    public void GameEndsWhenTimeOrLivesAreGone(float time, int lives)
    {
        Play("Level1");
        (UIManager.timerNum, UIManager.lifeNum) = (time, lives);
        // With the timer at 0 or no lives left, the game must end within three seconds while the
        // HUD texts stay unchanged.
        Assert.Equal("Score : 0 | 100 | 00 | 00 | 5 | GAME OVER", Play("", "", ""));
    }

    [Fact]
    public void ClockRunsAndFiguresQueue()
    {
        (UIManager.timerNum, UIManager.lifeNum, UIManager.counter) = (0, 0, 7);
        // After four seconds the timer is expected to read 96, with four figures listed in the
        // order they were created.
        Assert.Equal("Score : 0 | 96 | 02 | 01 | 5 | Voter 2.0 4.0 | Criminal 2.0 3.0 | Voter -2.0 2.0 | Saboteur 2.0 1.0", Play("Level1", "", "", "", ""));
        Assert.Equal((5, 0), (UIManager.lifeNum, UIManager.counter));
    }

    [Fact]
    public void FiguresWalkAndEscapeEndsTheGame()
    {
        Play("Level3");
        var figure = Place(0, 2, 0);
        Play("");
        // Compared to two decimal places.
        Assert.Equal(1.6, figure.transform.position.z, 2);
        Assert.Contains("GAME OVER", Play("escape"));
        Assert.Equal((0, 0f), (UIManager.lifeNum, UIManager.timerNum));
    }

    [Fact]
    public void ArrowKeysTurnAwayTheirQueue()
    {
        Play("Level1");
        Place(1, 2, 5);
        Place(1, -2, 5);
        // Pressing right is expected to push the right-hand criminal from x 2 to 3, while the
        // left-hand one keeps walking from z 5 to 6.
        Assert.Contains("| Criminal 3.0 5.0 | Criminal -2.0 6.0 |", Play("right"));
        Assert.Contains("| 5 | Criminal -2.9 5.8 |", Play("left"));
    }

    [Theory]
    [InlineData(0, 2, 5, "Score : 6 | 99 | 01 | 00 | 5 | Voter 2.0 1.0")]
    [InlineData(1, 2, 5, "Score : 4 | 99 | 01 | 00 | 5 | Voter 2.0 1.0")]
    [InlineData(2, 2, 5, "Score : 0 | 0 | 00 | 00 | 0 | GAME OVER")]
    [InlineData(0, 4, 5, "Score : 0 | 99 | 01 | 00 | 4 | Voter 2.0 1.0")]
    [InlineData(1, 4, 5, "Score : 0 | 99 | 01 | 00 | 5 | Voter 2.0 1.0")]
    [InlineData(2, 4, 5, "Score : 15 | 99 | 01 | 00 | 5 | Voter 2.0 1.0")]
    [InlineData(0, 4, 0, "Score : 0 | 100 | 00 | 00 | 5 | GAME OVER")]
    public void BoothsAndExitsCountEachFigure(int type, float x, int lives, string screen)
    {
        Play("Level1");
        (UIManager.counter, UIManager.lifeNum) = (5, lives);
        // At z 10, x 2 lies inside RightBooth (x 1 to 3) and x 4 inside RightExit (x 3 to 5), so
        // each row tests one figure type against the booth or the exit.
        Place(type, x, 10);
        Assert.Equal(screen, Play(""));
    }

    [Fact]
    public void GameOverButtons()
    {
        Play("Level1");
        UIManager.lifeNum = 0;
        // With no lives left, RestartGame must bring back a fresh screen without GAME OVER.
        Assert.Equal("Score : 0 | 100 | 00 | 00 | 5", Play("RestartGame"));
        Assert.Equal("Main", Play("BackToMain"));
    }

    [Fact]
    public void CountersShowTwoDigits()
    {
        Play("Level1");
        UIManager.VoterCounterText(9);
        UIManager.CriminalCounterText(10);
        // Counters are expected to be padded to two digits.
        Assert.Equal(("09", "10"), (UIManager.voterCounter.text, UIManager.criminalCounter.text));
    }
}
