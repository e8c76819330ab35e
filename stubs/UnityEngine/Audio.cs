// Stand-in for Unity's audio (plain, no sound): every played clip is printed as one line "♪ <clip name>"
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }

        // As in Unity, a source that plays on awake starts again each time it is enabled.
        void OnEnable()
        {
            if (playOnAwake)
                Play();
        }

        void OnDisable()
        {
            isPlaying = false;
        }

        public void Play()
        {
            if (clip == null || !(enabled && gameObject.activeInHierarchy))
                return;
            isPlaying = true;
            Print(clip);
        }

        public void PlayOneShot(AudioClip clip)
        {
            if (!(enabled && gameObject.activeInHierarchy))
                return;
            Print(clip);
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Print(clip);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Print(clip);
        }

        static void Print(AudioClip clip)
        {
            if (clip == null)
                return;
            Host.Out.WriteLine("♪ " + clip.name);
        }
    }

    public class AudioListener : Behaviour
    {
        public static bool pause;
    }
}
