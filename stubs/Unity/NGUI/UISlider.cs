// Stand-in for NGUI's UISlider: a value from 0 to 1, snapped to steps, that runs onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UISlider : MonoBehaviour
{
    /// <summary>With more than one step the value snaps to 0, 1/(n-1), ..., 1.</summary>
    public int numberOfSteps;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField]
    float rawValue = 1f;

    public float value
    {
        get { return Snap(rawValue); }
        set
        {
            float before = this.value;
            rawValue = Mathf.Clamp01(value);
            if (this.value == before) return;
            EventDelegate.Execute(onChange);
        }
    }

    float Snap(float v)
    {
        v = Mathf.Clamp01(v);
        if (numberOfSteps > 1)
        {
            v = Mathf.Round(v * (numberOfSteps - 1)) / (numberOfSteps - 1);
        }
        return v;
    }
}
