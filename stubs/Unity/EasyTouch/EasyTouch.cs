// Stand-in for EasyTouch: turns the mouse (button 0) into tap, long-tap and swipe events, read each frame by an EasyTouch component in the scene.
using System;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    public enum SwipeDirection { None, Left, Right, Up, Down, UpLeft, UpRight, DownLeft, DownRight, Other }

    public delegate void SimpleTapHandler(Gesture gesture);
    public delegate void LongTapHandler(Gesture gesture);
    public delegate void SwipeStartHandler(Gesture gesture);
    public delegate void SwipeHandler(Gesture gesture);
    public delegate void SwipeEndHandler(Gesture gesture);

    /// <summary>Released before longTapTime without moving past swipeThreshold.</summary>
    public static event SimpleTapHandler On_SimpleTap;
    /// <summary>Held at least longTapTime without moving past swipeThreshold, then released.</summary>
    public static event LongTapHandler On_LongTap;
    /// <summary>Once, when the finger first moves more than swipeThreshold from where it went down.</summary>
    public static event SwipeStartHandler On_SwipeStart;
    /// <summary>Each later frame in which the swiping finger moves.</summary>
    public static event SwipeHandler On_Swipe;
    /// <summary>On release after a swipe start; swipe is the direction from start to end.</summary>
    public static event SwipeEndHandler On_SwipeEnd;

    static EasyTouch instance;

    /// <summary>Seconds a still press must last to count as a long tap.</summary>
    public float longTapTime = 1f;
    /// <summary>Pixels the finger must move before a press becomes a swipe.</summary>
    public float swipeThreshold = 10f;
    /// <summary>Least cosine between a swipe and an axis for it to count as straight up, down, left or right.</summary>
    public float swipeTolerance = 0.85f;

    bool pressed;
    bool swiping;
    Vector2 startPosition;
    Vector2 lastPosition;
    float startTime;

    static EasyTouch()
    {
        Engine.Resetting += () =>
        {
            On_SimpleTap = null;
            On_LongTap = null;
            On_SwipeStart = null;
            On_Swipe = null;
            On_SwipeEnd = null;
            instance = null;
        };
    }

    public static float GetSwipeTolerance()
    {
        return instance != null ? instance.swipeTolerance : 0.85f;
    }

    /// <summary>
    /// True when the mouse is over an active, enabled UnityEngine.UI control. The mouse is the only
    /// finger, so the index is not used.
    /// </summary>
    public static bool IsFingerOverUIElement(int fingerIndex)
    {
        Vector2 point = Input.mousePosition;
        foreach (UnityEngine.UI.Selectable control in Engine.Active<UnityEngine.UI.Selectable>())
        {
            if (control.IsInteractable() && ScreenRect(control).Contains(point)) return true;
        }
        return false;
    }

    /// <summary>The screen rectangle a control covers: its RectTransform's corners on an overlay canvas.</summary>
    static Rect ScreenRect(Component control)
    {
        RectTransform rt = control.transform as RectTransform;
        if (rt == null) return new Rect(0f, 0f, 0f, 0f);
        Vector3[] corners = new Vector3[4];
        rt.GetWorldCorners(corners);
        Vector2 min = RectTransformUtility.WorldToScreenPoint(null, corners[0]);
        Vector2 max = min;
        for (int i = 1; i < 4; i++)
        {
            Vector2 p = RectTransformUtility.WorldToScreenPoint(null, corners[i]);
            min = Vector2.Min(min, p);
            max = Vector2.Max(max, p);
        }
        return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
    }

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        instance = this;
    }

    void Update()
    {
        Vector2 mouse = Input.mousePosition;
        if (Input.GetMouseButtonDown(0))
        {
            pressed = true;
            swiping = false;
            startPosition = mouse;
            lastPosition = mouse;
            startTime = Time.time;
        }
        if (!pressed) return;
        Move(mouse);
        if (Input.GetMouseButtonUp(0) || !Input.GetMouseButton(0))
        {
            pressed = false;
            Release(mouse);
        }
    }

    void Move(Vector2 mouse)
    {
        if (!swiping)
        {
            if ((mouse - startPosition).magnitude <= swipeThreshold) return;
            swiping = true;
            Gesture start = MakeGesture(mouse, mouse - startPosition);
            lastPosition = mouse;
            if (On_SwipeStart != null) Raise(On_SwipeStart, start);
            return;
        }
        if (mouse == lastPosition) return;
        Gesture gesture = MakeGesture(mouse, mouse - lastPosition);
        lastPosition = mouse;
        if (On_Swipe != null) Raise(On_Swipe, gesture);
    }

    void Release(Vector2 mouse)
    {
        if (swiping)
        {
            Gesture end = MakeGesture(mouse, mouse - lastPosition);
            if (On_SwipeEnd != null) Raise(On_SwipeEnd, end);
            return;
        }
        Gesture tap = MakeGesture(mouse, mouse - startPosition);
        tap.swipe = SwipeDirection.None;
        // Game time moves in 0.02 s frames; half a frame of slack keeps a hold of exactly
        // longTapTime from falling short by rounding.
        if (tap.actionTime >= longTapTime - 0.01f)
        {
            if (On_LongTap != null) Raise(On_LongTap, tap);
        }
        else if (On_SimpleTap != null)
        {
            Raise(On_SimpleTap, tap);
        }
    }

    Gesture MakeGesture(Vector2 mouse, Vector2 delta)
    {
        Gesture gesture = new Gesture();
        gesture.fingerIndex = 0;
        gesture.position = mouse;
        gesture.startPosition = startPosition;
        gesture.deltaPosition = delta;
        gesture.actionTime = Time.time - startTime;
        gesture.swipe = Direction(mouse - startPosition);
        return gesture;
    }

    /// <summary>One of the eight directions of a move, or Other when it is too short.</summary>
    SwipeDirection Direction(Vector2 move)
    {
        if (move.magnitude <= swipeThreshold) return SwipeDirection.Other;
        Vector2 dir = move.normalized;
        if (Vector2.Dot(dir, Vector2.up) >= swipeTolerance) return SwipeDirection.Up;
        if (Vector2.Dot(dir, Vector2.down) >= swipeTolerance) return SwipeDirection.Down;
        if (Vector2.Dot(dir, Vector2.right) >= swipeTolerance) return SwipeDirection.Right;
        if (Vector2.Dot(dir, Vector2.left) >= swipeTolerance) return SwipeDirection.Left;
        if (dir.y > 0f) return dir.x < 0f ? SwipeDirection.UpLeft : SwipeDirection.UpRight;
        return dir.x < 0f ? SwipeDirection.DownLeft : SwipeDirection.DownRight;
    }

    /// <summary>Runs each handler in turn; an exception is reported and the rest still run.</summary>
    static void Raise(Delegate handlers, Gesture gesture)
    {
        foreach (Delegate handler in handlers.GetInvocationList())
        {
            try
            {
                handler.DynamicInvoke(gesture);
            }
            catch (Exception e)
            {
                Engine.Report(e);
            }
        }
    }
}
