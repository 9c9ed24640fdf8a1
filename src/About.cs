using UnityEngine;

/// <summary>
/// About screen. Its back button and the back key return to game over.
/// </summary>
public class About : IScreen
{
    private Button btBack;

    protected override void ScreenInit()
    {
    }

    protected override void ScreenStart()
    {
        btBack = base.transform.FindChild("main").FindChild("back").GetComponent<Button>();
    }

    protected override void ScreenUpdate()
    {
        if (btBack.state == ButtonState.Release)
        {
            btBack.init();
            OnBackEvent();
        }
    }

    protected override void ScreenShow()
    {
    }

    protected override void ScreenHide()
    {
    }

    protected override void OnBackEvent()
    {
        Hide();
        ScreenManager.GetScreen(ScreenName.GameOver).Show();
    }
}
