// Stand-in for UnityEngine.Mesh and MeshFilter: vertex and triangle data held by an object.
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] vertexList = new Vector3[0];
        int[] triangleList = new int[0];

        /// <summary>Copies in and out, as Unity does.</summary>
        public Vector3[] vertices
        {
            get { return (Vector3[])vertexList.Clone(); }
            set { vertexList = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        /// <summary>Indices into vertices, three per triangle.</summary>
        public int[] triangles
        {
            get { return (int[])triangleList.Clone(); }
            set
            {
                int[] list = value ?? new int[0];
                foreach (int i in list)
                {
                    if (i < 0 || i >= vertexList.Length)
                    {
                        Debug.LogError("Failed setting triangles. Some indices are referencing out of bounds vertices.");
                        return;
                    }
                }
                triangleList = (int[])list.Clone();
            }
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }
}
