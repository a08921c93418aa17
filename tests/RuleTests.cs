// The rules that the game's jobs rest on: joining (Collision), scoring, powers and goals.
// Seed 59 brings D, A, B, N, U (green), O; with a '?' armed at once and again after C2, it
// brings ?, ?, D, A, B (green).
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Seed 59's letters are fixed, so each test can place known letters and read exact scores.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// Words C2 C3 lie on y 2 at x -4 and -3.1, and C4 C5 one above the other at x 2; x -2.2 is 0.9
    /// right of C3 and x -4.9 is 0.9 left of C2, the join distance seen elsewhere.
    /// </summary>
    [Theory]
    [InlineData("C4", -2.2f, "C2 C3 C4 C5")]
    [InlineData("C5", -2.2f, "C2 C3 C5 C4")]
    [InlineData("C4", -4.9f, "C3 C2 C4 C5")]
    [InlineData("C5", -4.9f, "C4 C5 C2 C3")]
    public void EndToEndJoinsKeepTheWordInReadingOrder(string ball, float x, string word)
    {
        Host host = Play.Start(1, 7);
        host.Park("C2", -4, 2);
        host.Park("C3", -3.1f, 2);
        host.Park("C4", 2, -2);
        host.Park("C5", 2, -1.1f);
        Assert.Equal(new[] { "C2 C3", "C4 C5" }, CreateCharacters.wordList.Select(w => string.Join(" ", w)));

        host.Drag(ball, x, 2);
        Assert.Equal(word, string.Join(" ", CreateCharacters.wordList.Single()));
    }

    [Fact]
    public void TwoLooseBallsTouchingDoNothingWithOrWithoutAWordOnScreen()
    {
        Host host = Play.Start(1, 7);
        host.Arrive("C3");
        // C3 has entered on top of the loose C2; touching loose balls forms no word.
        host.Run("wait 0.02");
        Assert.Empty(Play.Words());
        // C2 is picked and moved away, so the word on screen is C2 alone when C4 enters on the
        // loose C3.
        host.Drag("C2", 0, 0);
        host.Arrive("C4");
        host.Run("wait 0.02");

        // No game over: speed runs on at 1.03 for three balls.
        Assert.Equal(1.03f, Time.timeScale);
        Assert.DoesNotContain("canvas", host.Show());
        Assert.Equal(new[] { new[] { "C2" }.ToList() }, Play.Words());
    }

    [Fact]
    public void AMissCostsFivePerLetterEvenBelowZeroAndAWordReadBackwardsScores()
    {
        Host host = Play.Start(1, 59);
        // D and A are joined on y 2, and B and N on y -2.
        host.Park("C2", -2, 2);
        host.Park("C3", -1.1f, 2);
        host.Park("C4", -2, -2);
        host.Park("C5", -1.1f, -2);
        Assert.Equal("DABN", Play.Letters("C2", "C3", "C4", "C5"));
        // BN is no word: 5 per letter takes the score from 0 to -10, below zero.
        host.Flick("C5");
        Assert.Contains("Score: -10  Word:  ", host.Show());
        Assert.Contains("popup Score Popup: -10", host.Show());

        host.Flick("C3");
        // DA scores as AD, read backwards: -10 plus 10 gives 0.
        Assert.Contains("Score: 0  Word: AD", host.Show());
    }

    [Fact]
    public void AWildcardIsTriedForwardsThenBackwards()
    {
        Host host = Play.Start(1, 59);
        host.Run("press StarCharacterClick");
        host.Park("C2", -2, 2);
        host.Run("press StarCharacterClick");
        host.Park("C3", -2, -2);
        // D joins the first '?' at y 2 and B, later, the second at y -2; A is parked apart at (3,
        // 3).
        host.Park("C4", -1.1f, 2);
        host.Park("C5", 3, 3);
        host.Park("C6", -1.1f, -2);
        Assert.Equal("??DAB", Play.Letters("C2", "C3", "C4", "C5", "C6"));

        host.Flick("C4");
        // ?D forwards makes AD, worth 10.
        Assert.Contains("Score: 10  Word: AD", host.Show());
        host.Flick("C6");
        // ?B gives BE; the green B doubles 10 to 20, so the score goes from 10 to 30.
        Assert.Contains("Score: 30  Word: BE", host.Show());
    }

    [Fact]
    public void APickedGreenBallDoublesAndPassing300ChargesEveryPowerButHint()
    {
        Host host = Play.Start(1, 59);
        host.Park("C2", 1.5f, 0);
        host.Park("C3", -3, 0);
        host.Park("C4", -2.1f, 0);
        host.Park("C5", 0.6f, 0);
        host.Park("C6", -0.3f, 0);
        host.Park("C7", -1.2f, 0);
        // The letters are read in the order the single word keeps them, not in order of x.
        Assert.Equal("DNUOBA", Play.Letters(CreateCharacters.wordList.Single().ToArray()));
        // Stands for six sweeps earned before.
        GameObject.Find("Sweep Count").GetComponent<TextMesh>().text = "X9";
        host.Flick("C2");

        string screen = host.Show();
        Assert.Contains("Score: 300  Word: ABOUND", screen);
        // Counts of 3 rise to 4 and the set 9 rises to 10, while hint stays at 3.
        Assert.Contains("slow motion X4  sweep X10  ? X4  hint X3", screen);
        host.Run("press DestroyGameObjects");
        // One press lowers the sweep count from 10 to 9, so the added charge can be used.
        Assert.Contains("sweep X9", host.Show());
    }

    [Fact]
    public void EveryPowerDoesNothingWithoutACharge()
    {
        Host host = Play.Start(1, 7);
        for (int i = 0; i < 3; i++)
        {
            // Each round uses one charge of each power; waiting 16 lets slow motion end, since it
            // lasts 15 waited seconds.
            host.Do("press StarCharacterClick", "press hintClick", "press hintClick", "press DestroyGameObjects", "press SlowMotionClick", "wait 16");
        }
        Assert.Contains("slow motion X0  sweep X0  ? X0  hint X0", host.Show());

        host.Do("press StarCharacterClick", "press hintClick", "press SlowMotionClick");
        Assert.True(Time.timeScale >= 1);
        Assert.DoesNotContain("canvas", host.Show());
        // newCharactersCount plus one names the next ball to enter.
        string next = "C" + (((CreateCharacters)host.script).newCharactersCount + 1);
        host.Arrive(next);
        host.Run("press DestroyGameObjects");
        // The star press with no charge armed no wildcard.
        Assert.NotEqual("?", Play.Letter(next));
        Assert.Contains("slow motion X0  sweep X0  ? X0  hint X0", host.Show());
    }

    [Fact]
    public void AScoreGoalAdvancesTheLevelAndRewardsOnceTheScoreIsReached()
    {
        Host host = Play.Start(1, 59);
        host.Park("C2", 0, 0);
        // Sorted by x the letters read B at -2.7, A at -1.8, N at -0.9 and D at 0: BAND.
        host.Park("C3", -1.8f, 0);
        host.Park("C4", -2.7f, 0);
        host.Park("C5", -0.9f, 0);
        host.Flick("C2");

        Assert.Contains("Score: 60  Word: BAND", host.Show());
        // 60 passes level 0's goal of 50 points: level 1, count still 0, and one continue as the
        // reward.
        Assert.Equal("level 1 count 0/5 continues 1", Play.Goal());
        Assert.Contains("canvas Goal Popup Canvas: Score 50 points Completed", host.Show());
    }

    [Fact]
    public void AtMostOneGoalIsMetPerSceneLoad()
    {
        Host host = Play.Start(1, 7);
        PlayerPrefs.SetInt("GoalCurrentLevel", 2);
        PlayerPrefs.SetInt("GoalCountTarget", 5);
        PlayerPrefs.SetInt("GoalCount", 4);
        // The replay reads the count of 4; one sweep reaches 5 and meets level 3's goal.
        host.Do("press ReplayButtonClick", "press DestroyGameObjects");
        Assert.Equal("level 3 count 0/5 continues 1", Play.Goal());

        // Stands for five hints used in this same scene.
        PlayerPrefs.SetInt("GoalCount", 5);
        host.Run("wait 1");
        // Five of five on the new level, but it is not met while the same scene load runs.
        Assert.Equal("level 3 count 5/5 continues 1", Play.Goal());

        host.Run("press ReplayButtonClick");
        // The next load meets it: level 4 and a second continue.
        Assert.Equal("level 4 count 0/5 continues 2", Play.Goal());
    }
}
