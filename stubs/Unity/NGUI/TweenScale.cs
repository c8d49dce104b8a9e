// Stand-in for NGUI's TweenScale: scales its object's localScale to a target over game time, then runs onFinished.
using System.Collections.Generic;
using UnityEngine;

public class TweenScale : MonoBehaviour
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;
    public float duration = 1f;
    /// <summary>Seconds to wait before the scaling starts.</summary>
    public float delay;
    /// <summary>Run once each time the tween reaches its end; the list is kept across Begin calls.</summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float elapsed;

    /// <summary>
    /// Starts scaling go from its current localScale to scale over duration seconds, reusing the
    /// object's TweenScale when it has one.
    /// </summary>
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
    {
        TweenScale tween = go.GetComponent<TweenScale>();
        if (tween == null) tween = go.AddComponent<TweenScale>();
        tween.from = go.transform.localScale;
        tween.to = scale;
        tween.duration = duration;
        tween.delay = 0f;
        tween.elapsed = 0f;
        tween.enabled = true;
        return tween;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        // The slack keeps summed 0.02 s frames from ending a frame late by rounding.
        float run = elapsed - delay + 0.0001f;
        if (run < 0f) return;
        float t = run >= duration ? 1f : Mathf.Clamp01(run / duration);
        transform.localScale = Vector3.Lerp(from, to, t);
        if (t < 1f) return;
        // Disabled before the callbacks run, so a callback that calls Begin again restarts it.
        enabled = false;
        EventDelegate.Execute(onFinished);
    }
}
