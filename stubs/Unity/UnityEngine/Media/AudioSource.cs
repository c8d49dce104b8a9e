// Stand-in for UnityEngine.AudioSource: plays are printed as "audio: OBJECT plays CLIP", a stop as "audio: OBJECT stops".
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// This stub ignores the flag; in Unity it makes Play repeat the clip.
        /// </summary>
        public bool loop;

        public void Play()
        {
            if (!CanPlay() || clip == null) return;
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

        public void Stop() { Engine.Output("audio: " + gameObject.name + " stops"); }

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
