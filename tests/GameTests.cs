// One test a job of the game (scene 1), G1 to G17 in ../shared/JOBS.md, played through the example's
// host as a user plays it. Seed 3 brings O, F first; seed 59 brings D, A, B, N, U (green), O.
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test starts from Play.Start, which clears PlayerPrefs, the word list, time, speed, errors,
/// leaderboard scores and sign-in and reseeds Random, so no test depends on another; the assembly
/// turns off parallel runs because all of this state is static.
/// </summary>
public class GameTests
{
    [Fact]
    public void G1_StartShowsSixUpcomingLettersWithEverythingHiddenAndC2TakesTheRedOne()
    {
        // Scene 1 with seed 7, so the same letters come in the same order on every run.
        Host host = Play.Start(1, 7);
        string screen = host.Show();
        // The pattern needs six letters joined by " | ", the sixth wrapped in the red colour tag;
        // group 1 captures that red letter.
        Match upcoming = Regex.Match(screen, @"upcoming: [A-Z] \| [A-Z] \| [A-Z] \| [A-Z] \| [A-Z] \| <color=#DF013A>([A-Z])</color>");
        Assert.True(upcoming.Success, screen);
        // Neither word appears on a fresh screen, so no panel or popup is open at the start.
        Assert.DoesNotContain("canvas", screen);
        Assert.DoesNotContain("popup", screen);

        // Arrive runs 0.02-second frames until C2 exists, for at most 1000 frames.
        host.Arrive("C2");
        // The red upcoming letter is the one the first ball carries.
        Assert.Equal(upcoming.Groups[1].Value, Play.Letter("C2"));
        // 1216 360 is the entry point; later tests touch that pixel to pick the ball that has just
        // entered.
        Assert.Equal("1216 360", Play.PixelOf("C2"));
        // Play.Start cleared Engine.errors, so any entry here was added during this run.
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void G2_ABallEntersEveryThreeSecondsEveryFifthGreenEachFasterAndCountedDown()
    {
        Host host = Play.Start(1, 7);
        // No ball at 2.9 seconds and one at 3.1, so the first ball enters at 3 seconds.
        host.Run("wait 2.9");
        Assert.Null(GameObject.Find("C2"));
        host.Run("wait 0.2");
        Assert.NotNull(GameObject.Find("C2"));
        // With C2 in at about 3.1 seconds, waiting 2.8 more stays short of 6, so C3 must not be
        // there yet.
        host.Run("wait 2.8");
        Assert.Null(GameObject.Find("C3"));
        host.Arrive("C6");
        host.Run("wait 0.02");

        // No ball was touched, so all five stay at the entry pixel; the filter keeps those at 1216
        // 360 and the order must match.
        Assert.Equal(new[] { "C2", "C3", "C4", "C5", "C6" }, Enumerable.Range(2, 5).Select(i => "C" + i).Where(n => Play.PixelOf(n) == "1216 360"));
        // C6, the fifth ball, carries the green colour; C5's red channel of 0.9 is that of an
        // ordinary ball.
        Assert.Equal(new Color(0.45f, 0.47f, 0.07f, 1), Play.ColorOf("C6"));
        Assert.Equal(0.9f, Play.ColorOf("C5").r);
        // One plus 0.01 for each of the five balls gives 1.05; the precision of 4 places absorbs
        // float rounding.
        Assert.Equal(1.05f, Time.timeScale, 4);
        // Five balls are on screen, leaving 15 of the 20 that G11 shows end the game.
        Assert.Contains("left before game over: 15", host.Show());
    }

    [Fact]
    public void G3_APickedBallTurnsBlueAndItsWordFollowsTheFingerInsideTheBounds()
    {
        Host host = Play.Start(1, 7);
        host.Arrive("C2");
        // The touch at the entry pixel picks C2, turns it blue and starts a word holding only C2.
        host.Run("touch 1216 360");
        Assert.Equal(new Color(0.1f, 0.35f, 0.54f, 1), Play.ColorOf("C2"));
        Assert.Equal(new[] { new[] { "C2" }.ToList() }, Play.Words());

        host.Run("move 900 500");
        Assert.Equal("900 500", Play.PixelOf("C2"));
        // The word follows x to 800 but stays at y 500, the upper bound the test expects for a
        // held word.
        host.Run("move 800 700");
        Assert.Equal("800 500", Play.PixelOf("C2"));
        host.Do("wait 0.02", "release");

        // The parked balls sit two units apart, more than the 0.9 that joins C2 and C3 in G4, so
        // they stay apart and leave the entry point to C6.
        host.Park("C3", -4, -3);
        host.Park("C4", -2, -3);
        host.Park("C5", 0, -3);
        host.Arrive("C6");
        host.Run("touch 1216 360");
        // A picked green ball takes a lighter blue than the one C2 took.
        Assert.Equal(new Color(0.04f, 0.45f, 0.95f, 1), Play.ColorOf("C6"));
    }

    [Fact]
    public void G4_TwoPickedBallsTouchingJoinAndAPickedBallTouchingALooseOneEndsTheGame()
    {
        Host host = Play.Start(1, 7);
        host.Park("C2", 0, 0);
        // 0.9 to the right of C2 is close enough for the two picked balls to touch and join, C2
        // first.
        host.Park("C3", 0.9f, 0);
        Assert.Equal(new[] { new[] { "C2", "C3" }.ToList() }, Play.Words());
        Assert.DoesNotContain("Game Over", host.Show());

        host.Arrive("C4");
        // The test expects the loose C4 to lie at (8, 0), so the dragged word runs into it and the
        // game ends.
        host.Drag("C2", 8, 0);
        Assert.Contains("canvas Score Display Canvas: Game Over", host.Show());
    }

    [Fact]
    public void G5_OnlyAFastLeftReleaseFlicksTheHeldWord()
    {
        Host host = Play.Start(1, 7);
        host.Park("C2", 0, 0);
        host.Park("C3", 0.9f, 0);
        // C3 is touched and moved 0.28 units left and released in the same frame; C2 then shows no
        // x velocity, so no flick happened.
        host.Do("touch " + Play.PixelOf("C3"), "move " + Play.Pixel(0.62f, 0), "release");
        Assert.Equal(0, GameObject.Find("C2").GetComponent<Rigidbody2D>().velocity.x);

        // The second touch starts wherever C3 then lies and moves it to x 0.2 before release; both
        // balls of the word must then move at (-5, 0).
        host.Do("touch " + Play.PixelOf("C3"), "move " + Play.Pixel(0.2f, 0), "release");
        Assert.All(new[] { "C2", "C3" }, b => Assert.Equal(new Vector2(-5, 0), GameObject.Find(b).GetComponent<Rigidbody2D>().velocity));
    }

    [Fact]
    public void G6_AWordPastTheGoalLineScoresAndShowsItself()
    {
        Host host = Play.Start(1, 3);
        host.Park("C2", 0, 0);
        host.Park("C3", 0.9f, 0);
        // Seed 3 brings O then F, so the joined word spells OF.
        Assert.Equal("OF", Play.Letters("C2", "C3"));
        host.Flick("C3");

        string screen = host.Show();
        // A two-letter word scores 10, and with both its balls gone the counter is back to 20.
        Assert.Contains("Score: 10  Word: OF  left before game over: 20", screen);
        Assert.Contains("popup Score Popup: +10", screen);
        Assert.Empty(Play.Words());
        // A ball removed with its word is no longer found by name.
        Assert.Null(GameObject.Find("C2"));
    }

    [Fact]
    public void G7_SlowMotionRunsAtOneFifthForThreeGameSecondsThenTheEarlierSpeed()
    {
        Host host = Play.Start(1, 7);
        host.Arrive("C2");
        // One waited second after C2; the press slows play to one fifth and uses a charge, leaving
        // two.
        host.Do("wait 1", "press SlowMotionClick");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Contains("slow motion X2", host.Show());

        // A second press while slow motion runs still shows two charges, so it uses none.
        host.Do("wait 1", "press SlowMotionClick");
        Assert.Contains("slow motion X2", host.Show());
        // At one fifth, three game seconds take fifteen waited seconds; fourteen have passed here,
        // so play is still slow.
        host.Run("wait 13");
        Assert.True(Time.timeScale < 0.25f);
        host.Run("wait 2");
        // At sixteen waited seconds the three game seconds are over and speed returns to 1.01, its
        // value before the first press.
        Assert.Equal(1.01f, Time.timeScale);
    }

    [Fact]
    public void G8_SweepRemovesFiveLooseBallsButNoBallOfAWordNorC1()
    {
        Host host = Play.Start(1, 7);
        host.Park("C2", 0, 0);
        // C3 to C8 are loose on screen by now, six balls, while C2 is part of a word.
        host.Arrive("C8");
        host.Do("press DestroyGameObjects", "wait 0.02");

        string[] left = GameObject.FindGameObjectsWithTag("Character").Select(b => b.name).ToArray();
        // The sweep takes five loose balls, C3 to C7, and leaves C8, the word's C2 and C1.
        Assert.Equal(new[] { "C1", "C2", "C8" }, left);
        // 18 left agrees with G2: 20 less the balls on screen other than C1, here C2 and C8.
        Assert.Contains("left before game over: 18", host.Show());
        Assert.Contains("sweep X2", host.Show());
    }

    [Fact]
    public void G9_TheWildcardMakesTheNextBallAQuestionMarkAndKeepsTheQueue()
    {
        Host host = Play.Start(1, 7);
        // The wildcard is armed before any ball has entered, so C2 is the ball it changes.
        host.Run("press StarCharacterClick");
        string upcoming = Regex.Match(host.Show(), "upcoming: .*").Value;
        host.Arrive("C2");

        Assert.Equal("?", Play.Letter("C2"));
        Assert.Equal(new Color(0.063f, 0.475f, 0.067f, 1), Play.ColorOf("C2"));
        // The upcoming line read before C2 entered is unchanged, so the '?' takes no letter from
        // the queue.
        Assert.Equal(upcoming, Regex.Match(host.Show(), "upcoming: .*").Value);
        Assert.Contains("? X2", host.Show());
    }

    [Fact]
    public void G10_HintPausesAndListsTheWordsOnScreenUntilPressedAgainOrNineSeconds()
    {
        Host host = Play.Start(1, 59);
        // With no ball on screen, the hint pauses play and finds no words.
        host.Run("press hintClick");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("canvas Hint Canvas: Hint | ZERO WORDS", host.Show());
        host.Run("wait 8.9");
        Assert.Equal(0, Time.timeScale);
        // Play stays paused for 8.9 waited seconds and resumes by 9.1; speed is back to 1 because
        // no ball had entered.
        host.Run("wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.DoesNotContain("Hint Canvas", host.Show());

        host.Arrive("C4");
        Assert.Equal("DAB", Play.Letters("C2", "C3", "C4"));
        host.Run("press hintClick");
        // From D, A and B the hint offers Bad but not Dad, which would need a second D.
        Assert.Contains("Bad", Play.Lines("Hint Canvas"));
        Assert.DoesNotContain("Dad", Play.Lines("Hint Canvas"));
        host.Run("press hintClick");
        // The second press closes the hint and brings back speed 1.03, one plus 0.01 for each of
        // three balls.
        Assert.Equal(1.03f, Time.timeScale);
        Assert.DoesNotContain("Hint Canvas", host.Show());
        Assert.Contains("hint X1", host.Show());

        // With no charge left and no hint open, a press leaves slow motion running.
        host.Do("press hintClick", "press hintClick", "press SlowMotionClick", "press hintClick");
        Assert.Equal(0.2f, Time.timeScale);
        Assert.Contains("hint X0", host.Show());
    }

    [Fact]
    public void G11_TwentyBallsEndTheGameWithSummaryViableWordsAndGoalButNoContinue()
    {
        Host host = Play.Start(1, 59);
        // Sixty-five waited seconds are enough for twenty balls at three seconds apart, each entry
        // raising the speed by 0.01.
        host.Run("wait 65");

        string screen = host.Show();
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("canvas Score Display Canvas: Game Over |   2 Letter Words: 0", screen);
        Assert.Contains("<color=cyan>Highest Score: </color>0", screen);
        Assert.Contains("canvas Hint Canvas: Viable Words | Abide", screen);
        Assert.Contains("canvas Goals Canvas: Level 0 | Score 50 points in One Game", screen);
        // PlayerPrefs start empty, so the continue count is 0 and no continue is offered.
        Assert.DoesNotContain("Continue Canvas", screen);
        Assert.DoesNotContain("Continue Count", screen);

        // Closing the viable words keeps the game stopped.
        host.Do("press hintClickGameOver", "wait 1");
        Assert.Equal(0, Time.timeScale);
        Assert.DoesNotContain("Hint Canvas", host.Show());
        Assert.Contains("canvas Score Display Canvas: Game Over", host.Show());
    }

    [Fact]
    public void G12_AContinueAfterABlueBallTouchedARedOnePlaysOnWithTheBallsInPlace()
    {
        Host host = Play.Start(1, 7);
        // Set after Start, because Start clears PlayerPrefs.
        PlayerPrefs.SetInt("ContinueCount", 1);
        host.Arrive("C2");
        // C2 is picked and released at the entry point, so it stays blue where C3 enters.
        host.Do("touch 1216 360", "release");
        host.Arrive("C3");
        // One frame for C3, red at the entry point, to touch the blue C2.
        host.Run("wait 0.02");
        Assert.Contains("canvas Continue Canvas", host.Show());
        Assert.Contains("popup Continue Count: x1", host.Show());

        host.Run("press continueButtonClick");
        // The continue used the one stored count.
        Assert.Equal(0, PlayerPrefs.GetInt("ContinueCount"));
        Assert.DoesNotContain("canvas", host.Show());
        // Play resumes at 1.02, the speed for the two balls on screen.
        Assert.Equal(1.02f, Time.timeScale);
        // C2 is moved off the entry point so that C4 can enter without touching a blue ball.
        host.Drag("C2", 0, 0);
        host.Arrive("C4");
        host.Run("wait 0.02");
        // No ball was removed by the continue or after it.
        Assert.Equal(new[] { "C1", "C2", "C3", "C4" }, GameObject.FindGameObjectsWithTag("Character").Select(b => b.name));
        Assert.DoesNotContain("canvas", host.Show());
    }

    [Fact]
    public void G13_ACountGoalCountsAcrossSceneLoadsThenAdvancesAndRewards()
    {
        Host host = Play.Start(1, 7);
        // Level 2's goal counts sweeps here; the replay reloads the scene so the stored goal is
        // read afresh.
        PlayerPrefs.SetInt("GoalCurrentLevel", 2);
        PlayerPrefs.SetInt("GoalCountTarget", 5);
        host.Run("press ReplayButtonClick");
        // Three presses use the three sweep charges of this scene load, and the count reaches 3.
        host.Do("press DestroyGameObjects", "press DestroyGameObjects", "press DestroyGameObjects");
        Assert.Equal("level 2 count 3/5 continues 0", Play.Goal());

        // The replay keeps the count at 3 and restores charges; two more sweeps reach the target
        // of 5.
        host.Do("press ReplayButtonClick", "press DestroyGameObjects", "press DestroyGameObjects");
        // Meeting the goal raises the level to 3, resets the count and rewards one continue.
        Assert.Equal("level 3 count 0/5 continues 1", Play.Goal());
        Assert.Contains("canvas Goal Popup Canvas: Use 5 Sweeps Completed", host.Show());
    }

    [Fact]
    public void G14_TheBackButtonOpensAndClosesTheScoreAndGoalPanels()
    {
        Host host = Play.Start(1, 7);
        // On the game screen the back button opens the score and goal panels at once.
        host.Run("press checkBackButtonPressAndroid");
        string screen = host.Show();
        Assert.Contains("canvas Score Display Canvas: Score |   2 Letter Words: 0", screen);
        Assert.Contains("canvas Goals Canvas: Level 0", screen);

        host.Run("press checkBackButtonPressAndroid");
        Assert.DoesNotContain("canvas", host.Show());

        // Completing goal 19 stores level 20.
        PlayerPrefs.SetInt("GoalCurrentLevel", 20);
        // Level 20 is past the last goal; the panel must say so and raise no error.
        host.Run("press checkBackButtonPressAndroid");
        Assert.Contains("canvas Goals Canvas: Level 20 | All Goals Completed", host.Show());
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void G15_ReplayLoadsTheGameAfreshAndMenuAsksForSceneZero()
    {
        Host host = Play.Start(1, 7);
        host.Park("C2", 0, 0);
        // The script and the ball of the first scene load are kept to compare after the replay.
        MonoBehaviour first = host.script;
        GameObject parked = GameObject.Find("C2");
        host.Do("press SlowMotionClick", "press ReplayButtonClick");
        Assert.NotSame(first, host.script);
        // Equality with null, not Assert.Null, so a destroyed ball also counts as gone.
        Assert.True(parked == null);
        Assert.Empty(Play.Words());
        // Back to 1 from slow motion, and 0.01 more for the ball that enters in the new scene's first frame.
        Assert.Equal(1.01f, Time.timeScale);

        host.Run("press MenuButtonClick");
        // MenuButtonClick asks for scene 0, which this host treats as the end of the run.
        Assert.True(host.ended);
    }

    [Fact]
    public void G16_TheLeaderboardGetsTheHighestScoreOnlyWhenSignedIn()
    {
        Host host = Play.Start(1, 7);
        PlayerPrefs.SetInt("HighestScore", 120);
        // Without sign-in the stored highest score is not reported.
        host.Run("press OnAddScoreToLeaderBorad");
        Assert.Empty(Social.scores);

        Social.localUser.authenticated = true;
        host.Run("press OnShowLeaderBoard");
        // Once signed in, showing the leaderboard also reports the highest score, 120, to that
        // board.
        Assert.Equal(120, Social.scores["LEADERBOARD_ID"]);
    }

    [Fact]
    public void G17_PermuteYieldsEveryOrderingOfAWord()
    {
        string[] orderings = { "abc", "acb", "bac", "bca", "cab", "cba" };
        // Results are sorted before comparing, so only the set of orderings counts: 3 letters give
        // 6, and 2 give 2.
        Assert.Equal(orderings, CreateCharacters.permute("abc").OrderBy(w => w));
        Assert.Equal(orderings, CreateCharactersDemo.permute("abc").OrderBy(w => w));
        Assert.Equal(new[] { "ab", "ba" }, CreateCharactersDemo.permute("ab").OrderBy(w => w));
    }
}
