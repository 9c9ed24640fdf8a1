/*
 * Each test drives the game through the Play helpers. Play.Start deletes the saved prefs file
 * unless keepSaved is set, loads the scene and runs one engine frame. Command lines then go
 * through Play.Run, and the test checks scene objects by path, text meshes, static managers and
 * whatever the commands printed. The engine state is static and tests run one at a time, so every
 * test except the trigger test calls Play.Start first. Play.EndRound ends a round and also plays
 * the game-over and star animations, which the game-over buttons wait for.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job that the game sets out to do.
/// </summary>
public class JobTests
{
    /// <summary>
    /// The best score starts empty, so a 30 is a new best. GetStar(30) is 2 (25 to 49 give 2 in
    /// RuleTests), so star0 and then star1 appear. GetCup(30) is 0, so cup0 shows.
    /// </summary>
    [Fact]
    public void GameOverShowsTheRoundResult()
    {
        Play.Start();
        // Only what these two commands print is kept, so the posting and banner lines asserted
        // below must come from the round end or the show event, not from the star event run later.
        string output = Play.Run("end 30", "event screens/GameOver OnEndAnimation show");
        Assert.Equal("30", Play.Text(Play.Over + "score"));
        Assert.Equal("Best score: 30", Play.Text(Play.Over + "best_score"));
        Assert.True(Play.Active(Play.Over + "high_score"));
        Assert.True(Play.Active(Play.Over + "cup/cup0"));
        // Stars come one at a time: star1 stays hidden until star0 reports its EndAnimation.
        Assert.True(Play.Active(Play.Over + "star/active/star0"));
        Assert.False(Play.Active(Play.Over + "star/active/star1"));
        Play.Run("event " + Play.Over + "star/active/star0 EndAnimation");
        Assert.True(Play.Active(Play.Over + "star/active/star1"));
        Assert.Contains("GameCenter.PostScore 30", output);
        Assert.Contains("GameCenter.UnlocAchievement 30", output);
        Assert.Contains("GoogleMobileAdsScript.ShowBanner", output);
        // Music plays on the game-over screen when it has not been switched off.
        Assert.True(Play.MusicPlaying);
    }

    [Fact]
    public void OptionTogglesAreSavedAndShownOnTheNextStart()
    {
        Play.Start();
        Play.EndRound(30);
        // EndRound has already played the animations, so the option button answers. Each toggle is
        // then tapped once.
        Play.Run("tap " + Play.Over + "option", "tap " + Play.Option + "sfx", "tap " + Play.Option + "music", "tap " + Play.Option + "vibration");
        // One tap on each toggle turns off a setting that was on at a fresh start.
        Assert.False(SoundManager.EnableSfx || SoundManager.EnableMusic || SoundManager.EnableVibration);
        Assert.True(Play.Active(Play.Option + "sfx/disable") && Play.Active(Play.Option + "music/disable") && Play.Active(Play.Option + "vibration/disable"));
        Assert.False(Play.MusicPlaying);

        // The second start keeps PlayerPrefs.txt, so the toggles set above must survive a reload
        // of the scene.
        Play.Start(keepSaved: true);
        Assert.False(SoundManager.EnableSfx || SoundManager.EnableMusic || SoundManager.EnableVibration);
        // Showing the option screen directly is enough to check that its disable marker follows
        // the loaded setting.
        ScreenManager.GetScreen(ScreenName.Option).Show();
        Assert.True(Play.Active(Play.Option + "music/disable"));
        // Ending a round with music saved off must not start the music again.
        Play.Run("end 40");
        Assert.False(Play.MusicPlaying);
    }

    [Fact]
    public void PlayAgainStartsANewGame()
    {
        Play.Start();
        Play.EndRound(30);
        // Score and the x2 special are set first, so the zero score and hidden x2 effect below
        // show that play again clears them.
        UIController.UpdateScore(30);
        UIController.ActiveSpecialIcon(SpecialSkill.x2);
        string output = Play.Run("tap " + Play.Over + "playagain");
        Assert.False(Play.Active("screens/GameOver"));
        Assert.False(Play.MusicPlaying);
        Assert.Equal(0, GameManager.Instance.Score);
        Assert.Equal("0", Play.Text("hud/score"));
        Assert.False(Play.Active("hud/effects/x2"));
        // With nothing saved, the tutorial restarts at TouchTheScreen. A finished tutorial starts
        // at ReadyGo instead, as the tutorial test shows.
        Assert.Equal(Tutorial.TutorialStep.TouchTheScreen, Tutorial.Instance.step);
        Assert.Contains("GoogleMobileAdsScript.HideBanner", output);
    }

    /// <summary>
    /// Each row taps one game-over button and looks for the line that button prints. The facebook
    /// row looks for share text carrying the 30 set by EndRound.
    /// </summary>
    [Theory]
    [InlineData("leaderboard", "GameCenter.ShowLeaderboardUI")]
    [InlineData("achievement", "GameCenter.ShowAcievementUI")]
    [InlineData("facebook", "I just got 30 score")]
    [InlineData("invite", "FacebookManager.FacebookInviteFriend")]
    [InlineData("rate", "Application.OpenURL https://store.example/game")]
    public void GameOverButtonsReachTheirService(string button, string printed)
    {
        Play.Start();
        Play.EndRound(30);
        Assert.Contains(printed, Play.Run("tap " + Play.Over + button));
    }

    [Fact]
    public void ScreensLeadFromGameOverAndBack()
    {
        Play.Start();
        Play.EndRound(30);
        // Back on About returns to the game-over screen.
        Play.Run("tap " + Play.Over + "about", "tap screens/About/main/back");
        Assert.True(Play.Active("screens/GameOver"));
        // The show and star events are played again before the option tap, because RuleTests show
        // that game-over buttons ignore taps until the last star has finished.
        Play.Animate();
        Play.Run("tap " + Play.Over + "option");
        Assert.True(Play.Active("screens/Option"));
        Play.Run("back");
        Assert.True(Play.Active("screens/GameOver") && !Play.Active("screens/Option"));
        // Back on the game-over screen itself opens the exit prompt rather than leaving.
        Play.Run("back");
        Assert.True(Play.Active("screens/ExitGame") && !Play.Active("screens/GameOver"));
        Play.Run("tap screens/ExitGame/main/no");
        Assert.True(Play.Active("screens/GameOver"));
        // Only the yes answer quits; no returned to game over above.
        Assert.Contains("Application.Quit", Play.Run("back", "tap screens/ExitGame/main/yes"));
    }

    [Fact]
    public void TutorialLeadsThroughItsStepsAndIsSkippedOnceFinished()
    {
        Play.Start();
        // A first start fires the touchthescreen trigger on the tutorial animator.
        Assert.Equal("touchthescreen", Scene.Find("tutorial").GetComponent<Animator>().lastTrigger);
        Play.Run("touch 10 10");
        Assert.Equal(Tutorial.TutorialStep.ReadyGo, Tutorial.Instance.step);
        // Step names sent from gogo set the step. At redfrog the player may interact; at energy
        // the player may not.
        Play.Run("event tutorial/gogo SetTutorialStep redfrog");
        Assert.True(Tutorial.Instance.InteractWithGame());
        Play.Run("event tutorial/gogo SetTutorialStep energy");
        Assert.False(Tutorial.Instance.InteractWithGame());
        // The second touch reaches Finish, and SetTutorialText turns each '|' into a line break:
        // "Tap|here" becomes "Tap\nhere".
        Play.Run("touch 10 10", "event tutorial SetTutorialText Tap|here");
        Assert.Equal(Tutorial.TutorialStep.Finish, Tutorial.Instance.step);
        Assert.Equal("Tap\nhere", Play.Text("tutorial/text"));

        // Once the tutorial has been finished and saved, a start begins at ReadyGo, and the
        // redfrog event gives None instead of redfrog, so play is no longer held back.
        Play.Start(keepSaved: true);
        Assert.Equal(Tutorial.TutorialStep.ReadyGo, Tutorial.Instance.step);
        Play.Run("event tutorial/gogo SetTutorialStep redfrog");
        Assert.Equal(Tutorial.TutorialStep.None, Tutorial.Instance.step);
        Assert.True(Tutorial.Instance.InteractWithGame());
    }

    [Fact]
    public void HudShowsScoreLevelAndSpecials()
    {
        Play.Start();
        UIController.UpdateScore(12);
        UIController.UpdateLevel(3);
        Assert.Equal("12", Play.Text("hud/score"));
        Assert.Equal("3", Play.Text("hud/level"));
        UIController.ActiveSpecialIcon(SpecialSkill.x2);
        // A lit icon has alpha 0.75 with a fully opaque label, and a dimmed icon has alpha 0.25.
        Assert.Equal(0.75f, Scene.Find("hud/special_icon/x2").GetComponent<SpriteRenderer>().color.a);
        Assert.Equal(1f, Scene.Find("hud/special_icon/x2/label").GetComponent<TextMesh>().color.a);
        Assert.True(Play.Active("hud/effects/x2") && Play.Active("hud/effects/color"));
        Assert.True(Scene.Find("hud/effects/special").GetComponent<ParticleSystem>().isPlaying);
        UIController.DisableSpecialIcon(SpecialSkill.x2);
        Assert.Equal(0.25f, Scene.Find("hud/special_icon/x2").GetComponent<SpriteRenderer>().color.a);
        // Reset hides both the x2 effect and the shared color overlay.
        UIController.Reset();
        Assert.False(Play.Active("hud/effects/x2") || Play.Active("hud/effects/color"));
    }

    [Fact]
    public void GogoPlaysHidesSetsTextAndForwardsAStep()
    {
        Play.Start();
        // Play.Start already fired the active trigger on gogo.
        Animator animator = Scene.Find("tutorial/gogo").GetComponent<Animator>();
        Assert.Equal("active", animator.lastTrigger);
        Play.Run("event tutorial/gogo EndAnimation");
        Assert.False(Play.Active("tutorial/gogo"));
        // The trigger is cleared so that the next check proves the Active event fired it again,
        // not the start.
        animator.lastTrigger = null;
        Play.Run("event tutorial/gogo Active", "event tutorial/gogo SetText Go!", "event tutorial/gogo SetTutorialStep greenfrog");
        Assert.Equal("active", animator.lastTrigger);
        Assert.Equal("Go!", Play.Text("tutorial/gogo"));
        Assert.Equal(Tutorial.TutorialStep.greenfrog, Tutorial.Instance.step);
    }

    [Fact]
    public void TouchHelpersFindTheObjectTheHalfAndTheOverlap()
    {
        Play.Start();
        Play.Run("end 30");
        // The touch lands on the rate button and not on facebook. At x 600 it is right of the
        // middle, which RuleTests put at 540.
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(600, 1200) } };
        Assert.True(Utility.IsTouchedToObject(Scene.Find(Play.Over + "rate"), TouchPhase.Began));
        Assert.False(Utility.IsTouchedToObject(Scene.Find(Play.Over + "facebook"), TouchPhase.Began));
        Assert.True(Utility.IsTouchRight(TouchPhase.Began) && !Utility.IsTouchLeft(TouchPhase.Began));
        Transform frog = new GameObject("frog").transform;
        Transform candy = new GameObject("candy").transform;
        frog.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        candy.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(10, 10);
        candy.position = new Vector3(100, 0);
        // Two 10-wide boxes 100 apart do not overlap; 8 apart they do.
        Assert.False(Utility.ObjectCheckCollider2D(frog, candy));
        candy.position = new Vector3(8, 0);
        Assert.True(Utility.ObjectCheckCollider2D(frog, candy));
        Assert.True(Utility.RectCheckCollider2d(new Rect(0, 0, 10, 10), new Rect(5, 5, 10, 10)));
    }

    [Fact]
    public void TriggerManagerKeepsTheLastColliderEntered()
    {
        // Messages are sent straight to a bare object, so this test needs no loaded scene and no
        // Play.Start.
        GameObject frog = new GameObject("frog");
        TriggerManager triggers = frog.AddComponent<TriggerManager>();
        Collider2D red = new GameObject("red").AddComponent<BoxCollider2D>();
        Collider2D blue = new GameObject("blue").AddComponent<BoxCollider2D>();
        frog.SendMessage("OnTriggerEnter2D", red);
        frog.SendMessage("OnTriggerEnter2D", blue);
        // After red and then blue enter, only blue's instance ID is kept.
        Assert.Equal(blue.GetInstanceID(), triggers.mLastObjectTrigger);
    }
}
