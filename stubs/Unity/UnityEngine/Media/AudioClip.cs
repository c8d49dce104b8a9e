// Stand-in for UnityEngine.AudioClip: a named, silent clip (nothing is heard).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        /// <summary>Made by the host, by name.</summary>
        public AudioClip(string name)
        {
            this.name = name;
        }
    }
}
