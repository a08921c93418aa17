// Stand-in for the Unity engine's player loop: not a Unity type. The host builds a scene, then
// calls Frame for each frame: (1) Start of new behaviours, (2) physics, (3) Update,
// (4) coroutines, (5) destroyed objects go, (6) time moves on. Clear empties the scene for a load.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static int frameCount;

        /// <summary>
        /// Exceptions thrown by scripts: logged, as the engine does, and the frame goes on.
        /// </summary>
        public static readonly List<Exception> errors = new List<Exception>();

        public static void Frame(float seconds)
        {
            frameCount++;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            Physics2D.Step(seconds * Time.timeScale);
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started))
            {
                Call(behaviour, "Update");
            }
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame < frameCount && Time.time >= routine.resumeAt && routines.Remove(routine))
                {
                    Resume(routine);
                }
            }
            foreach (GameObject gone in objects.Where(o => o.destroyPending).ToList())
            {
                gone.destroyed = true;
                objects.Remove(gone);
                routines.RemoveAll(r => r.owner.gameObject == gone);
            }
            Time.time += seconds * Time.timeScale;
            Time.realtimeSinceStartup += seconds;
        }

        /// <summary>
        /// Empties the scene before a scene load.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject gameObject in objects)
            {
                gameObject.destroyed = true;
            }
            objects.Clear();
            routines.Clear();
            Physics2D.Clear();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
        }

        /// <summary>
        /// Calls a method of a behaviour by name, public or not. Returns false when it has none.
        /// </summary>
        public static bool Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        internal static void LogException(Exception e)
        {
            errors.Add(e);
            Console.Error.WriteLine(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
        }

        /// <summary>
        /// Runs a coroutine to its next yield: WaitForSeconds waits in Time.time, any other yield
        /// one frame.
        /// </summary>
        internal static void Resume(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    return;
                }
            }
            catch (Exception e)
            {
                LogException(e);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            routine.resumeAt = wait == null ? 0 : Time.time + wait.seconds;
            routine.frame = frameCount;
            routines.Add(routine);
        }
    }
}
