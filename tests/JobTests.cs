using Xunit;

/// <summary>
/// One test for each job that the game sets out to do.
/// </summary>
public class JobTests
{
    [Fact]
    public void GameOverShowsTheRoundResult()
    {
        Play.Start();
        string output = Play.Run("end 30", "event screens/GameOver OnEndAnimation show");
        Assert.Equal("30", Play.Text(Play.Over + "score"));
        Assert.Equal("Best score: 30", Play.Text(Play.Over + "best_score"));
        Assert.True(Play.Active(Play.Over + "high_score"));
        Assert.True(Play.Active(Play.Over + "cup/cup0"));
        Assert.True(Play.Active(Play.Over + "star/active/star0"));
        Assert.False(Play.Active(Play.Over + "star/active/star1"));
        Play.Run("event " + Play.Over + "star/active/star0 EndAnimation");
        Assert.True(Play.Active(Play.Over + "star/active/star1"));
        Assert.Contains("GameCenter.PostScore 30", output);
        Assert.Contains("GameCenter.UnlocAchievement 30", output);
        Assert.Contains("GoogleMobileAdsScript.ShowBanner", output);
        Assert.True(Play.MusicPlaying);
    }

    [Fact]
    public void OptionTogglesAreSavedAndShownOnTheNextStart()
    {
        Play.Start();
        Play.EndRound(30);
        Play.Run("tap " + Play.Over + "option", "tap " + Play.Option + "sfx", "tap " + Play.Option + "music", "tap " + Play.Option + "vibration");
        Assert.False(SoundManager.EnableSfx || SoundManager.EnableMusic || SoundManager.EnableVibration);
        Assert.True(Play.Active(Play.Option + "sfx/disable") && Play.Active(Play.Option + "music/disable") && Play.Active(Play.Option + "vibration/disable"));
        Assert.False(Play.MusicPlaying);

        Play.Start(keepSaved: true);
        Assert.False(SoundManager.EnableSfx || SoundManager.EnableMusic || SoundManager.EnableVibration);
        ScreenManager.GetScreen(ScreenName.Option).Show();
        Assert.True(Play.Active(Play.Option + "music/disable"));
        Play.Run("end 40");
        Assert.False(Play.MusicPlaying);
    }
}
