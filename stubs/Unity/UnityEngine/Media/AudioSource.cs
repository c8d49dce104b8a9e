// Stand-in for UnityEngine.AudioSource: plays are printed as "audio: OBJECT plays CLIP".
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        bool playing;
        float startTime;

        /// <summary>True from Play until Stop, or until a clip that does not loop has run its length.</summary>
        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.time - startTime < clip.length); }
        }

        public void Play()
        {
            if (!CanPlay() || clip == null) return;
            playing = true;
            startTime = Time.time;
            Announce(clip);
        }

        public void PlayOneShot(AudioClip shot)
        {
            if (shot == null)
            {
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
                return;
            }
            if (CanPlay()) Announce(shot);
        }

        public void Stop()
        {
            playing = false;
        }

        bool CanPlay()
        {
            if (enabled && gameObject.activeInHierarchy) return true;
            Debug.LogWarning("Can not play a disabled audio source");
            return false;
        }

        void Announce(AudioClip played)
        {
            Engine.Output("audio: " + gameObject.name + " plays " + played.name);
        }
    }
}
