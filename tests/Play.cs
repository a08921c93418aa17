// Test helpers: a fresh start of the example's host, as `dotnet run --project example -- SCENE SEED`
// starts it, and touches aimed at the balls on screen.
using System.Globalization;
using System.IO;
using UnityEngine;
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
        return new Host(scene, TextWriter.Null);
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

    public static Vector3 At(string ball)
    {
        return GameObject.Find(ball).transform.position;
    }

    public static string Letter(string ball)
    {
        return GameObject.Find(ball).GetComponent<TextMesh>().text;
    }

    public static Color ColorOf(string ball)
    {
        return GameObject.Find(ball).GetComponent<SpriteRenderer>().color;
    }

    /// <summary>
    /// Touches the ball, carries it to (x, y) and lets go.
    /// </summary>
    public static void Drag(this Host host, string ball, float x, float y)
    {
        host.Do("touch " + Pixel(At(ball).x, At(ball).y), "move " + Pixel(x, y), "release");
    }
}
