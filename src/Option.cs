/*
 * Settings screen with sfx, music and vibration toggles and a back button. ScreenShow makes each
 * toggle's "disable" overlay match its SoundManager flag. In ScreenUpdate a released toggle flips
 * its flag, shows the overlay when the flag is now off, and persists the change through
 * Main.SaveSetting. Every branch returns, so only one button is handled per frame. Back, from the
 * button or from the back event, returns to the GameOver screen.
 */
using UnityEngine;

public class Option : IScreen
{
    private Button btBack;

    private Button btSfx;

    private Button btMusic;

    private Button btVibration;

    protected override void ScreenInit()
    {
    }

    protected override void ScreenStart()
    {
        Transform transform = base.transform.FindChild("main");
        btBack = transform.FindChild("back").GetComponent<Button>();
        btSfx = transform.FindChild("sfx").GetComponent<Button>();
        btMusic = transform.FindChild("music").GetComponent<Button>();
        btVibration = transform.FindChild("vibration").GetComponent<Button>();
    }

    protected override void ScreenUpdate()
    {
        // The back button is checked first, so it wins if several buttons report Release in the
        // same frame.
        if (btBack.state == ButtonState.Release)
        {
            btBack.init();
            Hide();
            ScreenManager.GetScreen(ScreenName.GameOver).Show();
            return;
        }
        if (btSfx.state == ButtonState.Release)
        {
            Transform transform = base.transform.FindChild("main");
            SoundManager.EnableSfx = !SoundManager.EnableSfx;
            // The overlay is visible exactly when sound effects are off.
            transform.FindChild("sfx").FindChild("disable").gameObject.SetActive(!SoundManager.EnableSfx);
            Main.SaveSetting();
            return;
        }
        if (btMusic.state == ButtonState.Release)
        {
            // Music is stopped before the flag flips, in either direction, so turning music back
            // on does not restart it here.
            SoundManager.Instance.StopMusic();
            Transform transform = base.transform.FindChild("main");
            SoundManager.EnableMusic = !SoundManager.EnableMusic;
            transform.FindChild("music").FindChild("disable").gameObject.SetActive(!SoundManager.EnableMusic);
            Main.SaveSetting();
            return;
        }
        if (btVibration.state == ButtonState.Release)
        {
            Transform transform = base.transform.FindChild("main");
            SoundManager.EnableVibration = !SoundManager.EnableVibration;
            transform.FindChild("vibration").FindChild("disable").gameObject.SetActive(!SoundManager.EnableVibration);
            // Saved on every toggle, so the setting persists as soon as the button is released.
            Main.SaveSetting();
        }
    }

    /// <summary>
    /// Refreshes all three overlays on each show, in case the flags changed while the screen was
    /// hidden.
    /// </summary>
    protected override void ScreenShow()
    {
        Transform transform = base.transform.FindChild("main");
        transform.FindChild("music").FindChild("disable").gameObject.SetActive(!SoundManager.EnableMusic);
        transform.FindChild("sfx").FindChild("disable").gameObject.SetActive(!SoundManager.EnableSfx);
        transform.FindChild("vibration").FindChild("disable").gameObject.SetActive(!SoundManager.EnableVibration);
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
