// Stand-in for the Unity engine's services: Time (counted by the frames, not read from the
// clock, so a run repeats), Random, Debug, PlayerPrefs (ints in memory for the whole run),
// Resources (text files in Resources/ beside the program), Application and Social, a sign-in
// service that is never signed in unless a test signs in.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time;
        public static float timeScale = 1;
        public static float realtimeSinceStartup;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static float value
        {
            get { return (float)generator.NextDouble(); }
        }

        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (systemTypeInstance != typeof(TextAsset) || !File.Exists(file))
            {
                return null;
            }
            return new TextAsset { name = path, text = File.ReadAllText(file) };
        }
    }

    public static class Application
    {
        /// <summary>
        /// The scene that the host is to load after this frame, or -1.
        /// </summary>
        public static int levelToLoad = -1;

        public static void LoadLevel(int index)
        {
            levelToLoad = index;
        }
    }

    public class LocalUser
    {
        public bool authenticated { get; internal set; }
    }

    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();

        /// <summary>
        /// The score last reported for each board.
        /// </summary>
        internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = score;
            callback(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
            {
                Console.WriteLine("Leaderboard " + score.Key + ": " + score.Value);
            }
        }
    }
}
