// Stand-in for NGUI's EventDelegate: a callback kept in a list (onClick, onChange, onFinished) and run in order.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    public Callback callback;

    public EventDelegate(Callback call)
    {
        callback = call;
    }

    /// <summary>Runs the callback; an exception is reported and does not stop the caller.</summary>
    public void Execute()
    {
        if (callback == null) return;
        try
        {
            callback();
        }
        catch (Exception e)
        {
            Engine.Report(e);
        }
    }

    /// <summary>Appends the callback unless the list already holds the same one.</summary>
    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null || callback == null) return null;
        foreach (EventDelegate del in list)
        {
            if (del.callback == callback) return del;
        }
        EventDelegate added = new EventDelegate(callback);
        list.Add(added);
        return added;
    }

    /// <summary>Replaces everything in the list with the one callback.</summary>
    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }

    /// <summary>Runs each callback in order. A copy is run, so callbacks may change the list.</summary>
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        foreach (EventDelegate del in list.ToArray())
        {
            del.Execute();
        }
    }
}
