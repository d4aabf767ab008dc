// Stand-in for Unity's engine API: PlayableDirector, playing a stand-in timeline of signals.
using System;
using System.Collections.Generic;

namespace UnityEngine.Playables
{
    public class PlayableDirector : Behaviour
    {
        readonly List<(double time, Action receiver)> signals = new List<(double time, Action receiver)>();
        int nextSignal;
        bool playing;
        double time;
        internal double speed = 1;

        // Stand-in only: how long the timeline is.
        public double duration;

        public PlayableGraph playableGraph => new PlayableGraph(this);

        // Stand-in only: a signal that calls receiver when the timeline reaches time.
        public void AddSignal(double time, Action receiver)
        {
            signals.Add((time, receiver));
            signals.Sort((a, b) => a.time.CompareTo(b.time));
        }

        // Plays on enable.
        void OnEnable()
        {
            time = 0;
            nextSignal = 0;
            speed = 1;
            playing = true;
        }

        void Update()
        {
            if (!playing)
            {
                return;
            }
            time += Time.deltaTime * speed;
            while (nextSignal < signals.Count && signals[nextSignal].time <= time + 1e-5)
            {
                signals[nextSignal++].receiver();
            }
            playing = time < duration;
        }
    }

    public struct PlayableGraph
    {
        readonly PlayableDirector director;

        internal PlayableGraph(PlayableDirector director)
        {
            this.director = director;
        }

        /// <summary>
        /// This stub ignores index: every index returns a handle on the director's single speed
        /// field, whereas in Unity the index picks one of the graph's root playables, each with its
        /// own speed.
        /// </summary>
        public Playable GetRootPlayable(int index) => new Playable(director);
    }

    public struct Playable
    {
        readonly PlayableDirector director;

        internal Playable(PlayableDirector director)
        {
            this.director = director;
        }

        public void SetSpeed(double value)
        {
            director.speed = value;
        }

        public double GetSpeed() => director.speed;
    }
}
