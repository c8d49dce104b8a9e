// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T>: listener lists that UI controls call.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        /// <summary>Runs every listener in order; an exception is reported and the rest still run.</summary>
        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray())
            {
                try { call(); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        /// <summary>A copy with its own listener list (for a copied control).</summary>
        internal UnityEvent Copy()
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.calls = new List<UnityAction>(calls);
            return copy;
        }
    }

    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        /// <summary>Runs every listener in order; an exception is reported and the rest still run.</summary>
        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                try { call(arg0); }
                catch (Exception e) { Engine.Report(e); }
            }
        }

        /// <summary>A copy with its own listener list (for a copied control).</summary>
        internal UnityEvent<T0> Copy()
        {
            var copy = (UnityEvent<T0>)MemberwiseClone();
            copy.calls = new List<UnityAction<T0>>(calls);
            return copy;
        }
    }
}
