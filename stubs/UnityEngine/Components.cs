// Stand-in for Unity's engine API: Animator, AudioSource and Canvas.
namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public float speed = 1;

        // Stand-in only: the state that Play last asked for.
        public string state { get; private set; }

        public void Play(string stateName)
        {
            state = stateName;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Canvas : Behaviour
    {
    }
}
