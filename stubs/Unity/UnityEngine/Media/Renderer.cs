// Stand-in for UnityEngine.Renderer and MeshRenderer: a component holding a material (nothing is drawn).
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;

        Material shared;

        public Material sharedMaterial
        {
            get { return shared; }
            set { shared = value; }
        }

        /// <summary>
        /// The first read gives this renderer its own copy of the shared material (as Unity does), so
        /// a change to it affects this renderer only; later reads return that copy.
        /// </summary>
        public Material material
        {
            get
            {
                if (shared == null || !ReferenceEquals(shared.owner, this))
                {
                    Material own = shared != null ? new Material(shared) : new Material("Default-Material");
                    own.name = own.name + " (Instance)";
                    own.owner = this;
                    shared = own;
                }
                return shared;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
