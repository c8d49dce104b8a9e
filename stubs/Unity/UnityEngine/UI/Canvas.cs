// Stand-in for UnityEngine.Canvas: the root of a UI in screen space (its children use pixel coordinates).
namespace UnityEngine
{
    public sealed class Canvas : Behaviour
    {
    }
}
