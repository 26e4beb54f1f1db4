/*
 * Tests that feed key scripts to Program.Main through a swapped Console input, then check the
 * objects that remain and the printed text. Parallel runs are turned off because Console and the
 * engine's component list are static and shared.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so this writer collects everything printed by
    /// all Play calls of a single test.
    /// </summary>
    readonly StringWriter output = new();

    /// <summary>
    /// Each call reloads the level, because LoadLevel queues it and the first Step clears the old
    /// components, so the player's state does not carry over between calls.
    /// </summary>
    void Play(string input)
    {
        System.Console.SetIn(new StringReader(input));
        System.Console.SetOut(output);
        Program.Main();
    }

    static Transform Player => Object.FindObjectOfType<global::Player>().transform;
    /// <summary>
    /// Splitting on the phrase gives one more part than there are matches, so output containing two
    /// "GAME OVER"s gives 3 parts and a count of 2.
    /// </summary>
    int GameOvers => output.ToString().Split("GAME OVER").Length - 1;

    [Fact]
    public void RollsOnTheGroundAndScoresTheDistance()
    {
        Play(" 100");
        Assert.Equal(0.5f, Player.position.y, 0.01f);
        Assert.Equal("20", Object.FindObjectOfType<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void SteersLeftAndRight()
    {
        Play("A 3");
        Assert.True(Player.position.x < 0);
        Play("d 3");
        Assert.True(Player.position.x > 0);
    }

    [Fact]
    public void FlapLiftsOverTheFence()
    {
        Play("W 12");
        Assert.True(output.ToString().Contains("YO") && Player.localScale.y > 3.5f && Player.position.y > 2);
        Play("W 12\n 40");
        Assert.True(Player.position.z > 31 && Player.localScale.y < 1.01f && GameOvers == 0);
    }

    [Fact]
    public void StretchBegunInTheAirGivesNoLift()
    {
        Play("W 4\n 2\nW");
        float stretched = Player.position.y;
        Play("W 4\n 3");
        Assert.Equal(Player.position.y, stretched);
    }

    [Fact]
    public void FallingOffTheSideEndsTheGame()
    {
        Play("D 10\n 60");
        Assert.True(Player.position.y < -1 && GameOvers == 1 && !Object.FindObjectOfType<global::Player>().enabled);
    }

    [Fact]
    public void FenceEndsTheGameOnce()
    {
        Play(" 150");
        Object.FindObjectOfType<GameManager>().EndGame();
        Assert.True(Player.position.z < 30 && GameOvers == 1);
    }

    [Fact]
    public void RestartLetsTheGameEndAgain()
    {
        Play(" 150\nR\n 150");
        Assert.Equal(2, GameOvers);
        Play("R 50");
        Assert.True(Player.position.z > 1);
    }

    [Fact]
    public void CameraKeepsItsOffset()
    {
        Play("D 3\n 20");
        Assert.Equal(Player.position + new Vector3(0, 2, -6), Object.FindObjectOfType<CameraFollow>().transform.position);
    }
}
