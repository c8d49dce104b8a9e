// Stand-in for NGUI's UIButton: runs its onClick list when clicked (NGUI's UICamera sends "OnClick" to the object under the pointer).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    /// <summary>Whether the button takes clicks; it is the component's enabled flag.</summary>
    public bool isEnabled
    {
        get { return enabled; }
    }

    /// <summary>Runs onClick when the button is enabled and its object active.</summary>
    public void OnClick()
    {
        if (!NGUITools.GetActive(this)) return;
        EventDelegate.Execute(onClick);
    }
}
