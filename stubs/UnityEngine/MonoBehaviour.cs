// Stand-in for Unity's engine API: MonoBehaviour and its coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        // Runs at once to the first yield.
        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);
    }

    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        object waitingOn;
        double resumeAt;
        int steppedInFrame = -1;
        bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            running.Add(this);
            Step();
        }

        void Step()
        {
            steppedInFrame = Time.frameCount;
            if (!routine.MoveNext())
            {
                done = true;
                running.Remove(this);
                // The coroutine that waits on this one goes on in the same frame.
                running.FirstOrDefault(c => c.waitingOn == this)?.Step();
                return;
            }
            waitingOn = routine.Current;
            if (waitingOn is WaitForSeconds wait)
            {
                resumeAt = Time.time + wait.seconds;
            }
        }

        bool IsReady()
        {
            switch (waitingOn)
            {
                // A small margin keeps float seconds from costing a whole extra frame.
                case WaitForSeconds _: return Time.time + 1e-5 >= resumeAt;
                case WaitUntil until: return until.predicate();
                case Coroutine child: return child.done;
                default: return true;
            }
        }

        // Called each frame after the Updates; coroutines of a destroyed or deactivated object stop.
        internal static void StepAll()
        {
            foreach (Coroutine coroutine in running.ToList())
            {
                if (coroutine.done || coroutine.steppedInFrame == Time.frameCount)
                {
                    continue;
                }
                if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
                {
                    running.Remove(coroutine);
                }
                else if (coroutine.IsReady())
                {
                    coroutine.Step();
                }
            }
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;

        public WaitUntil(Func<bool> predicate)
        {
            this.predicate = predicate;
        }
    }
}
