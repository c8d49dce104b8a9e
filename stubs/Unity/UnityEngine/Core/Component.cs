// Stand-in for UnityEngine.Component, Behaviour and MonoBehaviour: scripts on a GameObject, the
// messages the frame loop sends them (Awake, Start, Update, ...) and their coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        /// <summary>
        /// The tag can only be read here; in Unity, Component.tag can also be set, which sets the
        /// GameObject's tag.
        /// </summary>
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }

        public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

        /// <summary>
        /// Copies every field shallowly, private ones too, so reference fields such as the onClick
        /// or onChange lists are shared by the original and the copy; Unity's Instantiate copies
        /// only serialized fields and gives the copy its own lists.
        /// </summary>
        internal virtual Component CloneComponent() { return (Component)MemberwiseClone(); }
    }

    public class Behaviour : Component
    {
        bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (value == enabledFlag) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && gameObject.inScene && gameObject.activeInHierarchy)
                {
                    if (value) Engine.WakeBehaviour(mb);
                    else Engine.Disable(mb);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, onEnabled;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        internal override Component CloneComponent()
        {
            var copy = (MonoBehaviour)base.CloneComponent();
            copy.awoken = copy.started = copy.onEnabled = false;
            copy.coroutines = new List<Coroutine>();
            return copy;
        }

        /// <summary>
        /// This stub has no StopCoroutine or StopAllCoroutines, unlike Unity; a coroutine here ends
        /// only by finishing, throwing, or its object going inactive or being destroyed.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine(this, routine);
            coroutines.Add(c);
            c.Step(Coroutine.Phase.Start);
            return c;
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine((IEnumerator)Engine.Method(GetType(), methodName).Invoke(this, null));
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone is always true in this stub; in Unity it stays false until the operation has
        /// finished.
        /// </summary>
        public virtual bool isDone { get { return true; } }
    }

    /// <summary>A running coroutine: resumes after null, WaitForSeconds, WaitForEndOfFrame, an
    /// AsyncOperation or another coroutine, on the frames the engine gives it.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal enum Phase { Start, Frame, EndOfFrame }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal bool done;
        object waitingOn;
        float resumeAt;
        int yieldFrame;
        bool yieldedAtEnd;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
        }

        bool Ready(Phase phase)
        {
            bool later = Time.frameCount > yieldFrame;
            if (waitingOn is WaitForEndOfFrame) return phase == Phase.EndOfFrame && (later || !yieldedAtEnd);
            if (phase != Phase.Frame || !later) return false;
            switch (waitingOn)
            {
                case WaitForSeconds _: return Time.time >= resumeAt - 1e-4f;
                case AsyncOperation op: return op.isDone;
                case Coroutine inner: return inner.done;
                default: return true;
            }
        }

        /// <summary>Runs the routine up to its next yield if what it waits on is over.</summary>
        internal void Step(Phase phase)
        {
            if (done || (phase != Phase.Start && !Ready(phase))) return;
            bool more;
            try { more = routine.MoveNext(); }
            catch (Exception e) { Engine.Report(e); more = false; }
            if (!more)
            {
                done = true;
                owner.coroutines.Remove(this);
                return;
            }
            waitingOn = routine.Current;
            yieldFrame = Time.frameCount;
            yieldedAtEnd = phase == Phase.EndOfFrame;
            if (waitingOn is WaitForSeconds w) resumeAt = Time.time + w.seconds;
            if (waitingOn is IEnumerator nested) waitingOn = owner.StartCoroutine(nested);
        }
    }
}
