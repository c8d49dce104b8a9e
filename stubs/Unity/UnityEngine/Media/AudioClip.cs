// Stand-in for UnityEngine.AudioClip: a named, silent clip of a given length (nothing is heard).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        /// <summary>Made by the host, by name; the length (seconds) only decides how long a Play lasts.</summary>
        public AudioClip(string name, float length = 1f)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }
    }
}
