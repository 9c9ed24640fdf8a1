using UnityEngine;

/// <summary>
/// Down on the frame a touch or click begins over the button, Press while it is held, Release for
/// one frame when it ends over the button, Idle otherwise.
/// </summary>
public class Button : MonoBehaviour
{
    public ButtonState state;

    private void Update()
    {
        if (Utility.IsTouchedToObject(base.transform, TouchPhase.Began))
        {
            state = ButtonState.Down;
        }
        else if (state != ButtonState.Down && state != ButtonState.Press)
        {
            init();
        }
        else if (Utility.IsTouchedToObject(base.transform, TouchPhase.Ended))
        {
            state = ButtonState.Release;
        }
        else if ((Input.touchCount > 0) ? (Input.GetTouch(0).phase < TouchPhase.Ended) : Input.GetMouseButton(0))
        {
            state = ButtonState.Press;
        }
        else
        {
            init();
        }
    }

    public void init()
    {
        state = ButtonState.Idle;
    }
}
