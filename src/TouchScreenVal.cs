using UnityEngine;

/// <summary>
/// A touch area of the screen, in GUI coordinates (origin top-left) as the GUI buttons use it.
/// </summary>
public class TouchScreenVal
{
    #region Variables
    public Rect AreaTouch;
    #endregion
    #region Methods
    public TouchScreenVal(Rect area)
    {
        AreaTouch = area;
    }
    // The first finger on the area, turned to GUI coordinates.
    bool FindTouch(out Touch touch)
    {
        foreach (Touch t in Input.touches)
        {
            touch = t;
            touch.position.y = Screen.height - t.position.y;
            touch.deltaPosition.y = -t.deltaPosition.y;
            if (AreaTouch.Contains(touch.position))
            {
                return true;
            }
        }
        touch = new Touch();
        return false;
    }
    public bool OnTouchPress()
    {
        Touch touch;
        return FindTouch(out touch);
    }
    // This frame's movement of a finger on the area; flipY makes up positive.
    public Vector2 OnDragDirection(bool flipY)
    {
        Touch touch;
        if (!FindTouch(out touch))
        {
            return Vector2.zero;
        }
        return new Vector2(touch.deltaPosition.x, flipY ? -touch.deltaPosition.y : touch.deltaPosition.y);
    }
    // The direction from the centre of the area to the finger, zero without one.
    public Vector2 OnTouchDirection(bool flipY)
    {
        Touch touch;
        if (!FindTouch(out touch))
        {
            return Vector2.zero;
        }
        Vector2 direction = (touch.position - AreaTouch.center).normalized;
        return new Vector2(direction.x, flipY ? -direction.y : direction.y);
    }
    #endregion
}
