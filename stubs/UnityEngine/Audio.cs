// Stand-in for the Unity engine: only the members this project calls.

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    // No real sound: a clip played is written to the console.
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1f;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (clip != null)
            {
                System.Console.Out.WriteLine("sound: " + clip.name);
            }
        }

        // Nothing really sounds, so there is nothing to stop.
        public void Stop()
        {
        }
    }
}
