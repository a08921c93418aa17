// The guided tutorial (scene 2), T1 to T4 in ../shared/JOBS.md, and its rules. Its first balls are
// C2 = F, C3 = U and C4 = N; they pile up at the entry point, where a touch picks the oldest.
using UnityEngine;
using Xunit;

/// <summary>
/// The tutorial starts from scene 2 with Tutorial set to 1, and each step is answered with the
/// input the panel asks for.
/// </summary>
public class TutorialTests
{
    static string Rules()
    {
        // The panel's texts, split into lines and joined with spaces, so a test can search all of
        // them.
        return string.Join(" ", Play.Lines("Game Rules Canvas"));
    }

    /// <summary>
    /// Inputs for one step each; every step after the first opens with ResumeButtonClick to close
    /// the panel left by the step before, and touches at 1216 360 pick the oldest ball at the entry
    /// point.
    /// </summary>
    static readonly string[][] lesson =
    {
        new[] { "wait 4" },
        new[] { "press ResumeButtonClick", "wait 9" },
        new[] { "press ResumeButtonClick", "touch 1216 360", "wait 0.1" },
        new[] { "press ResumeButtonClick", "move 640 360", "wait 0.02", "release", "touch 1216 360", "wait 0.1" },
        new[] { "press ResumeButtonClick", "move 705 360", "wait 0.02", "release", "wait 0.1" },
        new[] { "press ResumeButtonClick", "touch 1216 360", "wait 0.1" },
        new[] { "press ResumeButtonClick", "move 770 360", "wait 0.1" },
        new[] { "press ResumeButtonClick", "wait 0.3", "move 600 360", "release", "wait 3" },
        new[] { "press ResumeButtonClick", "press SlowMotionClick", "wait 6.1" },
        new[] { "press ResumeButtonClick", "press hintClick", "wait 5.1" },
        new[] { "press ResumeButtonClick", "press StarCharacterClick", "wait 5.1" },
        new[] { "press ResumeButtonClick", "press DestroyGameObjects", "wait 2.1" },
    };

    /// <summary>
    /// The text expected on the rules panel after each step of the lesson, in the same order.
    /// </summary>
    static readonly string[] panels =
    {
        "Welcome", "1. Click on 'F'", "Click on 'U'", "Join 'F' and 'U'", "Click on 'N'", "Join 'N' with 'U'",
        "Flick the Word 'FUN'", "Click on Slow Motion Icon", "Click on Hint Icon", "Click on '?'", "Click on Sweep Icon",
        "SCORING SYSTEM",
    };

    /// <summary>
    /// Plays the lesson as T1 does, up to the panel that follows the given number of steps.
    /// </summary>
    static Host Lesson(int steps)
    {
        Host host = Play.Start(2, 7);
        // Set after Start, which clears PlayerPrefs.
        PlayerPrefs.SetInt("Tutorial", 1);
        for (int i = 0; i < steps; i++)
        {
            host.Do(lesson[i]);
        }
        return host;
    }

    [Fact]
    public void T1_TheGuidedLessonRunsToTheEndAndStartsTheGame()
    {
        Host host = Lesson(0);
        for (int i = 0; i < lesson.Length; i++)
        {
            host.Do(lesson[i]);
            Assert.Contains(panels[i], Rules());
            if (i == 0)
            {
                Assert.Equal("F", Play.Letter("C2"));
            }
        }
        Assert.Contains("Score: 30  Word: FUN", host.Show());
        // At least 13 balls have entered by the end of the lesson.
        Assert.True(((CreateCharactersDemo)host.script).newCharactersCount >= 13);

        host.Run("press ResumeButtonClick");
        Assert.Equal(1, host.scene);
        // Leaving the tutorial stores it as done.
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void T2_AWrongJoinShowsWrongWordAndReloadsTheTutorial()
    {
        Host host = Lesson(6);
        // After six steps the held N is moved to world x -0.9 instead of the 770 that the lesson
        // uses, which the test expects to make a wrong join.
        host.Do("press ResumeButtonClick", "move " + Play.Pixel(-0.9f, 0), "wait 0.1");
        Assert.Contains("Wrong Word", Rules());
        MonoBehaviour lesson = host.script;

        host.Run("wait 3");
        // Three seconds later scene 2 loads again with a new script and no words.
        Assert.Equal(2, host.scene);
        Assert.NotSame(lesson, host.script);
        Assert.Empty(Play.Words());
        Assert.Contains("Welcome", Rules());
    }

    [Fact]
    public void T3_ABlueBallTouchingARedOneShowsGameOverAndResumeReturnsToTheStep()
    {
        Host host = Lesson(4);
        // The held U is moved away and back onto the red ball at the entry point.
        host.Do("press ResumeButtonClick", "move " + Play.Pixel(3, 0), "move 1216 360", "wait 0.1");
        Assert.Contains("Do not let Blue Balls touch Red Balls", Rules());
        Assert.Equal(0, Time.timeScale);

        // After the resume the same step is done as the lesson does it, and the lesson moves on.
        host.Do("press ResumeButtonClick", "move 705 360", "wait 0.1");
        Assert.Contains("Click on 'N'", Rules());
    }

    [Fact]
    public void T4_SkipStoresTheTutorialAsDoneAndStartsTheGame()
    {
        Host host = Play.Start(2, 7);
        PlayerPrefs.SetInt("Tutorial", 1);
        host.Do("wait 1", "press skipButtonClick");
        Assert.Equal(1, host.scene);
        Assert.Equal(0, PlayerPrefs.GetInt("Tutorial"));
    }

    [Fact]
    public void AGuidedStepPicksOnlyTheBallItNames()
    {
        Host host = Lesson(3);
        // F now lies at 640 360; touching it instead of the named U must not pick it: speed stays
        // 1 and C3 keeps the red channel of 0.9.
        host.Do("press ResumeButtonClick", "move 640 360", "wait 0.02", "release", "touch 640 360", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0.9f, Play.ColorOf("C3").r);

        // Touching the entry point picks U, and the lesson moves on.
        host.Do("release", "touch 1216 360", "wait 0.02");
        Assert.Contains("Join 'F' and 'U'", Rules());
    }
}
