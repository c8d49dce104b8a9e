// Stand-in for UnityEngine.SpriteRenderer: the sprite and tint a 2D object shows (nothing is drawn).
namespace UnityEngine
{
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
