using UnityEngine;

/// <summary>
/// Base of every screen. Awake prepares the screen when it is first shown, before the engine's
/// Start would reach it. While a screen is shown, the back key goes to OnBackEvent instead of
/// ScreenUpdate.
/// </summary>
public abstract class IScreen : MonoBehaviour
{
    protected Animator animater;

    private void Awake()
    {
        animater = GetComponent<Animator>();
        ScreenStart();
        ScreenInit();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackEvent();
        }
        else
        {
            ScreenUpdate();
        }
    }

    public void Show()
    {
        base.gameObject.SetActive(true);
        ScreenShow();
    }

    public void Hide()
    {
        ScreenHide();
        base.gameObject.SetActive(false);
    }

    protected abstract void ScreenInit();

    protected abstract void ScreenStart();

    protected abstract void ScreenUpdate();

    protected abstract void ScreenShow();

    protected abstract void ScreenHide();

    protected abstract void OnBackEvent();
}
