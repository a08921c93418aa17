// Test helpers: a fresh start of the example's host, as `dotnet run --project example -- SCENE SEED`
// starts it, and touches aimed at the balls on screen.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    public static Host Start(int scene, int seed)
    {
        PlayerPrefs.DeleteAll();
        CreateCharacters.wordList.Clear();
        Time.time = 0;
        Time.realtimeSinceStartup = 0;
        Time.timeScale = 1;
        Engine.errors.Clear();
        Social.scores.Clear();
        Social.localUser.authenticated = false;
        Application.levelToLoad = -1;
        UnityEngine.Random.InitState(seed);
        System.Console.SetOut(TextWriter.Null);
        Host host = new Host(scene, TextWriter.Null);
        return host;
    }

    public static void Do(this Host host, params string[] commands)
    {
        foreach (string command in commands)
        {
            host.Run(command);
        }
    }

    /// <summary>
    /// The screen pixel of a point of the world, as "X Y".
    /// </summary>
    public static string Pixel(float x, float y)
    {
        Vector2 pixel = Host.ScreenPoint(new Vector3(x, y, 0));
        return pixel.x.ToString("0.##", CultureInfo.InvariantCulture) + " " + pixel.y.ToString("0.##", CultureInfo.InvariantCulture);
    }

    public static string PixelOf(string ball)
    {
        return Pixel(At(ball).x, At(ball).y);
    }

    public static Vector3 At(string ball)
    {
        return GameObject.Find(ball).transform.position;
    }

    public static string Letter(string ball)
    {
        return GameObject.Find(ball).GetComponent<TextMesh>().text;
    }

    public static string Letters(params string[] balls)
    {
        return string.Concat(balls.Select(Letter));
    }

    public static Color ColorOf(string ball)
    {
        return GameObject.Find(ball).GetComponent<SpriteRenderer>().color;
    }

    /// <summary>
    /// Every line of the texts on an object of the screen.
    /// </summary>
    public static List<string> Lines(string objectName)
    {
        GameObject shown = GameObject.Find(objectName);
        return shown.GetComponents<Text>().Select(t => t.text).Concat(shown.GetComponents<TextMesh>().Select(t => t.text))
            .SelectMany(t => t.Split('\n')).ToList();
    }

    /// <summary>
    /// The goal as PlayerPrefs keep it: level, count, target and continues.
    /// </summary>
    public static string Goal()
    {
        return "level " + PlayerPrefs.GetInt("GoalCurrentLevel") + " count " + PlayerPrefs.GetInt("GoalCount") + "/"
            + PlayerPrefs.GetInt("GoalCountTarget") + " continues " + PlayerPrefs.GetInt("ContinueCount");
    }

    public static List<List<string>> Words()
    {
        return CreateCharacters.wordList.Select(w => w.ToList()).ToList();
    }

    /// <summary>
    /// Runs frames until the ball has entered.
    /// </summary>
    public static void Arrive(this Host host, string ball)
    {
        for (int i = 0; i < 1000 && GameObject.Find(ball) == null; i++)
        {
            host.Run("wait 0.02");
        }
    }

    /// <summary>
    /// Touches the ball, carries it to (x, y), holds it still for a frame and lets go.
    /// </summary>
    public static void Drag(this Host host, string ball, float x, float y)
    {
        host.Do("touch " + PixelOf(ball), "move " + Pixel(x, y), "wait 0.02", "release");
    }

    /// <summary>
    /// Waits for the ball to enter and carries it from the entry point to (x, y).
    /// </summary>
    public static void Park(this Host host, string ball, float x, float y)
    {
        host.Arrive(ball);
        host.Drag(ball, x, y);
    }

    /// <summary>
    /// Flicks the word that holds the ball to the left and waits for it to reach the goal.
    /// </summary>
    public static void Flick(this Host host, string ball)
    {
        Vector3 at = At(ball);
        host.Do("touch " + Pixel(at.x, at.y), "move " + Pixel(at.x - 1.5f, at.y), "release", "wait 2");
    }
}
