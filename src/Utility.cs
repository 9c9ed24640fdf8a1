/*
 * Static helpers for input hit tests and 2D overlap checks. Touch input is read first, with the
 * mouse as a fallback when there are no touches. Hits on objects are tested against renderer
 * bounds, screen sides against half the screen width, and object overlap against either
 * BoxCollider2D boxes or renderer bounds.
 */
using System;
using UnityEngine;

public class Utility
{
    private int lockInputCount;

    private int count;

    public static void Update()
    {
    }

    public static bool IsTouchedToObject(Transform obj, Vector3 pos)
    {
        // Moves the point onto the object's depth, so a z taken from the camera cannot make
        // Bounds.Contains fail.
        pos.z = obj.position.z;
        return obj.renderer.bounds.Contains(pos);
    }

    public static bool IsTouchedToObject(Transform obj, TouchPhase touchPhase)
    {
        Vector3 pos = Vector3.zero;
        if (Input.touchCount > 0)
        {
            // Only the first touch is considered, and a different phase returns false at once.
            Touch touch = Input.GetTouch(0);
            if (touch.phase != touchPhase)
            {
                return false;
            }
            pos = Camera.main.ScreenToWorldPoint(new Vector3(touch.position.x, touch.position.y));
        }
        else if ((Input.GetMouseButtonDown(0) && touchPhase == TouchPhase.Began) || (Input.GetMouseButtonUp(0) && touchPhase == TouchPhase.Ended) || (Input.GetMouseButton(0) && (touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Stationary)))
        {
            pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }
        else
        {
            return false;
        }
        return IsTouchedToObject(obj, pos);
    }

    public static bool IsTouchLeft(TouchPhase touchPhase)
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                // Screen.width >> 1 is half the width; at 1080 pixels it is 540. Because both
                // tests use equality, a touch at exactly x 540 counts as both left and right.
                if (touch.phase == touchPhase && touch.position.x <= (Screen.width >> 1))
                {
                    return true;
                }
            }
        }
        else if (Input.GetMouseButtonDown(0) && Input.mousePosition.x <= (Screen.width >> 1))
        {
            return true;
        }
        return false;
    }

    public static bool IsTouchRight(TouchPhase touchPhase)
    {
        if (Input.touchCount > 0)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                if (touch.phase == touchPhase && touch.position.x >= (Screen.width >> 1))
                {
                    return true;
                }
            }
        }
        else if (Input.GetMouseButtonDown(0) && Input.mousePosition.x >= (Screen.width >> 1))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// The box is the collider's, with its center offset from the transform's position; the scale
    /// is not applied.
    /// </summary>
    public static Bounds GetColider2DBounds(Transform obj)
    {
        BoxCollider2D collider = obj.GetComponent<BoxCollider2D>();
        return new Bounds(obj.position + (Vector3)collider.center, collider.size);
    }

    public static bool RectCheckCollider2d(Rect rect1, Rect rect2)
    {
        // The comparisons are strict, so rectangles that only share an edge still count as
        // overlapping. For example, x 0 width 10 against x 10 gives 10 < 10 false, so the result
        // is true.
        return !(rect1.x + rect1.width < rect2.x || rect2.x + rect2.width < rect1.x || rect1.y + rect1.height < rect2.y || rect2.y + rect2.height < rect1.y);
    }

    public static bool ObjectCheckCollider2D(Transform obj1, Transform obj2)
    {
        return GetColider2DBounds(obj1).Intersects(GetColider2DBounds(obj2));
    }

    public static bool ObjectColliderObject2D(Transform obj1, Transform obj2)
    {
        // Renderer bounds are world-space and include scale, unlike the collider boxes used by
        // ObjectCheckCollider2D.
        return obj1.renderer.bounds.Intersects(obj2.renderer.bounds);
    }

    public static void StackTrace()
    {
    }
}
