// Stand-in for UnityEngine.GameObject: a named node in the scene with a Transform and components,
// active or not, in the scene or held as an asset (a prefab under Resources).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool kept;
        internal bool asset;
        Transform t;

        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, false, null) { }

        internal GameObject(string name, bool rect, Transform parent)
        {
            this.name = name;
            t = rect ? new RectTransform() : new Transform();
            t.gameObject = this;
            components.Add(t);
            if (parent == null) Engine.roots.Add(this);
            else t.Attach(parent);
        }

        public Transform transform { get { return t; } }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get { return activeFlag && (t.parent == null || t.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>In the scene: not destroyed and not part of an asset.</summary>
        internal bool inScene { get { return !destroyed && !t.root.gameObject.asset; } }

        public void SetActive(bool value)
        {
            if (value == activeFlag) return;
            bool was = activeInHierarchy;
            if (!value && was) Engine.Sleep(this);
            activeFlag = value;
            if (value && activeInHierarchy) Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (!type.IsInstanceOfType(t)) ReplaceTransform((Transform)Activator.CreateInstance(type, true));
                return t;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && inScene && activeInHierarchy) Engine.WakeBehaviour(mb);
            return c;
        }

        void ReplaceTransform(Transform fresh)
        {
            fresh.gameObject = this;
            fresh.CopyPose(t);
            Transform parent = t.parent;
            int index = parent != null ? parent.children.IndexOf(t) : -1;
            foreach (Transform child in t.children) child.parentTransform = fresh;
            fresh.children.AddRange(t.children);
            t.children.Clear();
            if (parent != null)
            {
                parent.children[index] = fresh;
                fresh.parentTransform = parent;
            }
            components[components.IndexOf(t)] = fresh;
            t = fresh;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        }

        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var found = new List<T>();
            Collect(this, includeInactive, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, bool includeInactive, List<T> found)
        {
            if (!includeInactive && !go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            foreach (Transform child in go.t.children) Collect(child.gameObject, includeInactive, found);
        }

        /// <summary>
        /// Finds an active scene object by name, or by a path of names; the first name of a path may
        /// stand at any depth, a leading '/' ties it to a root.
        /// </summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            IEnumerable<GameObject> starts = rooted ? Engine.roots.Where(r => r.activeInHierarchy && r.inScene) : Engine.ActiveObjects();
            foreach (GameObject start in starts)
            {
                if (start.name != parts[0]) continue;
                Transform at = start.transform;
                for (int i = 1; i < parts.Length && at != null; i++)
                {
                    at = at.children.FirstOrDefault(c => c.name == parts[i] && c.gameObject.activeInHierarchy);
                }
                if (at != null) return at.gameObject;
            }
            return null;
        }

        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.ActiveObjects().Where(g => g.tag == tag).ToArray();
        }

        public static GameObject CreatePrimitive(PrimitiveType type)
        {
            var go = new GameObject(type.ToString());
            go.AddComponent<MeshFilter>().mesh = new Mesh { name = type.ToString() };
            go.AddComponent<MeshRenderer>().sharedMaterial = new Material(type + " material");
            // Only the sphere gets a SphereCollider in this stub, and every other primitive gets a
            // BoxCollider (a flat one for the quad), unlike Unity, which gives the capsule and
            // cylinder a CapsuleCollider and the plane and quad a MeshCollider.
            if (type == PrimitiveType.Sphere) go.AddComponent<SphereCollider>();
            else if (type == PrimitiveType.Quad) go.AddComponent<BoxCollider>().size = new Vector3(1, 1, 0);
            else go.AddComponent<BoxCollider>();
            return go;
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Engine.Method(mb.GetType(), methodName);
                if (m == null) continue;
                received = true;
                Engine.Call(mb, m, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }
    }
}
