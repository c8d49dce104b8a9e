// Stand-in for UnityEngine.UI.Slider: a value between 0 and 1 that reports its changes.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        public SliderEvent onValueChanged = new SliderEvent();

        /// <summary>
        /// These bounds are fixed private fields here, where Unity exposes them as minValue and
        /// maxValue.
        /// </summary>
        float min = 0f;
        float max = 1f;
        float current = 0f;

        /// <summary>Clamped to 0..1; onValueChanged runs when the value changes.</summary>
        public float value
        {
            get { return current; }
            set { Set(value); }
        }

        internal override Component CloneComponent()
        {
            var copy = (Slider)base.CloneComponent();
            copy.onValueChanged = (SliderEvent)onValueChanged.Copy();
            return copy;
        }

        void Set(float input)
        {
            float clamped = Mathf.Clamp(input, min, max);
            if (clamped == current) return;
            current = clamped;
            onValueChanged.Invoke(current);
        }
    }
}
