// Stand-in for UnityEngine.PrimitiveType: the shapes GameObject.CreatePrimitive makes.
namespace UnityEngine
{
    public enum PrimitiveType { Sphere, Cube, Quad }
}
