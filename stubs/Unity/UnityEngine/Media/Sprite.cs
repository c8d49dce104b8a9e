// Stand-in for UnityEngine.Sprite: a named image placeholder (nothing is drawn).
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        /// <summary>Made by the host, by name.</summary>
        public Sprite(string name)
        {
            this.name = name;
        }
    }
}
