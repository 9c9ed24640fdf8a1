using UnityEngine;

/// <summary>
/// Asks before leaving. Yes quits the application; no and the back key return to game over.
/// </summary>
public class ExitGame : IScreen
{
    private Button btYes;

    private Button btNo;

    protected override void ScreenInit()
    {
    }

    protected override void ScreenStart()
    {
        Transform transform = base.transform.FindChild("main");
        btYes = transform.FindChild("yes").GetComponent<Button>();
        btNo = transform.FindChild("no").GetComponent<Button>();
    }

    protected override void ScreenUpdate()
    {
        if (btYes.state == ButtonState.Release)
        {
            btYes.init();
            Application.Quit();
        }
        else if (btNo.state == ButtonState.Release)
        {
            btNo.init();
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
