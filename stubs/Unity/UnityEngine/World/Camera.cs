// Stand-in for UnityEngine.Camera: the view through the transform's +Z (orthographic or
// perspective) mapping world points to screen pixels (origin bottom-left) and back. Nothing is drawn.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        /// <summary>Vertical field of view in degrees.</summary>
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; } = 0.3f;

        /// <summary>Screen width over height.</summary>
        public float aspect { get { return Screen.width / (float)Screen.height; } }

        /// <summary>The first enabled camera on an active scene object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.Active<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        /// <summary>Half the view's height and width at distance z in front of the camera.</summary>
        void HalfExtents(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
            hw = hh * aspect;
        }

        /// <summary>Screen pixels of a world point; z is its distance along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            HalfExtents(local.z, out float hw, out float hh);
            if (hh == 0f || hw == 0f) return new Vector3(Screen.width / 2f, Screen.height / 2f, local.z);
            float sx = (local.x / hw + 1f) / 2f * Screen.width;
            float sy = (local.y / hh + 1f) / 2f * Screen.height;
            return new Vector3(sx, sy, local.z);
        }

        /// <summary>The world point at screen pixel (x, y) and distance z along the camera's forward.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            HalfExtents(position.z, out float hw, out float hh);
            float lx = (position.x / Screen.width * 2f - 1f) * hw;
            float ly = (position.y / Screen.height * 2f - 1f) * hh;
            return transform.position + transform.rotation * new Vector3(lx, ly, position.z);
        }

        /// <summary>Orthographic: along forward from the point on the near plane; perspective: from the camera through the point.</summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            if (orthographic)
            {
                Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
                return new Ray(origin, transform.forward);
            }
            Vector3 through = ScreenToWorldPoint(new Vector3(position.x, position.y, 1f));
            return new Ray(transform.position, through - transform.position);
        }
    }
}
