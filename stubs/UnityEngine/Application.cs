// Stand-in for Unity's engine API: Application, with the frame loop that the engine itself runs, and Time and Debug.
using System;
using System.Linq;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Application
    {
        // Stand-in only: set by Quit, so that the host ends its run.
        public static bool quitRequested { get; private set; }

        public static void Quit()
        {
            quitRequested = true;
        }

        // Stand-in only: one frame. Start before a component's first Update, then the Updates in creation order,
        // then the coroutines, then a pending scene load. A component activated during the frame waits for the next.
        public static void RunFrame()
        {
            Time.frameCount++;
            Time.time += Time.deltaTime;
            Behaviour[] live = Behaviour.all.Where(b => b.isLive).ToArray();
            foreach (Behaviour behaviour in live)
            {
                if (behaviour.isLive && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            foreach (Behaviour behaviour in live)
            {
                if (behaviour.isLive)
                {
                    behaviour.Call("Update");
                }
            }
            Coroutine.StepAll();
            SceneManager.LoadPendingScene();
            Input.EndFrame();
        }

        // Stand-in only: an empty world, as at the start of a run.
        public static void Reset()
        {
            foreach (GameObject gameObject in GameObject.all.ToList())
            {
                gameObject.Remove();
            }
            Coroutine.running.Clear();
            SceneManager.Reset();
            Input.EndFrame();
            InputField.focused = null;
            Time.time = 0;
            quitRequested = false;
        }
    }

    public static class Time
    {
        internal static int frameCount;
        internal static double time;

        public static float deltaTime => 1f / 60f;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }
}
