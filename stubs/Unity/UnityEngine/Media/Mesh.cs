// Stand-in for UnityEngine.Mesh and MeshFilter: vertex data held by an object (triangles are checked against the vertices).
namespace UnityEngine
{
    public sealed class Mesh : Object
    {
        Vector3[] vertexList = new Vector3[0];
        int[] triangleList = new int[0];

        /// <summary>Copies in, as Unity does.</summary>
        public Vector3[] vertices
        {
            set { vertexList = value == null ? new Vector3[0] : (Vector3[])value.Clone(); }
        }

        /// <summary>Indices into vertices, three per triangle; kept when they all fall within the vertices.</summary>
        public int[] triangles
        {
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
