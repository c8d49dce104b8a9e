// Stand-in for EasyTouch's Gesture: what one gesture event tells its handlers (finger, positions, swipe direction, duration).
using UnityEngine;

public class Gesture
{
    /// <summary>0 for the mouse, the only finger here.</summary>
    public int fingerIndex;
    /// <summary>Screen position now, in pixels from the bottom-left.</summary>
    public Vector2 position;
    /// <summary>Screen position where the finger went down.</summary>
    public Vector2 startPosition;
    /// <summary>Movement since the previous event of this gesture (for a swipe start, since the press).</summary>
    public Vector2 deltaPosition;
    /// <summary>Direction from start to position for swipes; None for taps.</summary>
    public EasyTouch.SwipeDirection swipe = EasyTouch.SwipeDirection.None;
    /// <summary>Seconds since the finger went down.</summary>
    public float actionTime;

    /// <summary>The world point under position, z units in front of the main camera.</summary>
    public Vector3 GetTouchToWorldPoint(float z)
    {
        return Camera.main.ScreenToWorldPoint(new Vector3(position.x, position.y, z));
    }
}
