// Stand-in for NGUI's UIToggle: an on/off check box; toggles sharing a non-zero group behave as radio buttons.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : MonoBehaviour
{
    /// <summary>The toggle whose onChange list is running, else null.</summary>
    public static UIToggle current;

    /// <summary>0 for a lone check box; switching one toggle of a group on switches the others off.</summary>
    public int group;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool isActive;

    public bool value
    {
        get { return isActive; }
        set { Set(value); }
    }

    /// <summary>Changes the value and runs onChange, after switching the rest of the group off.</summary>
    public void Set(bool state)
    {
        if (state == value) return;
        if (state && group != 0)
        {
            foreach (UIToggle other in new List<UIToggle>(Engine.Active<UIToggle>()))
            {
                if (other != this && other.group == group && other.enabled && other.value)
                {
                    other.Set(false);
                }
            }
        }
        isActive = state;
        UIToggle previous = current;
        current = this;
        EventDelegate.Execute(onChange);
        current = previous;
    }

    /// <summary>A click flips the value; in a group, clicking the toggle that is on keeps it on.</summary>
    public void OnClick()
    {
        if (!NGUITools.GetActive(this)) return;
        if (group != 0 && value) return;
        Set(!value);
    }
}
