/*
 * Checks the finer rules that the job tests rest on. These cover button states frame by frame for
 * touch and for the mouse, and stars gating the game-over buttons. They also cover the star and
 * cup thresholds, several specials at once, and the middle of the screen and the edges of
 * rectangles.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules that the jobs rest on, related cases together.
/// </summary>
public class RuleTests
{
    /// <summary>
    /// A touch that begins on the button gives Down, and holding it for a frame gives Press. Ending
    /// at 10,10, off the button, gives Idle with no Release.
    /// </summary>
    [Fact]
    public void ButtonReleasesOnlyWhereTheTouchEndsAndForOneFrame()
    {
        Play.Start();
        Play.Run("end 30");
        Button rate = Scene.Find(Play.Over + "rate").GetComponent<Button>();
        Commands.Frame(TouchPhase.Began, 540, 1200);
        Assert.Equal(ButtonState.Down, rate.state);
        Commands.Frame(TouchPhase.Stationary, 540, 1200);
        Assert.Equal(ButtonState.Press, rate.state);
        Commands.Frame(TouchPhase.Ended, 10, 10);
        Engine.Frame();
        Assert.Equal(ButtonState.Idle, rate.state);
        // The mouse is driven by setting Input directly and running plain engine frames. Holding
        // it over the button gives Down, letting go gives Release for one frame, and then Idle.
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(540, 1200);
        Engine.Frame();
        Assert.Equal(ButtonState.Down, rate.state);
        Input.mouseHeld = false;
        Engine.Frame();
        Assert.Equal(ButtonState.Release, rate.state);
        Engine.Frame();
        Assert.Equal(ButtonState.Idle, rate.state);
    }

    /// <summary>
    /// A score of 60 earns three stars, so the rate button stays silent while star2 is still
    /// playing and answers only after its EndAnimation.
    /// </summary>
    [Fact]
    public void StarsPlayInTurnAndTheButtonsWaitForThem()
    {
        Play.Start();
        Play.Run("end 60", "event screens/GameOver OnEndAnimation show", "event " + Play.Over + "star/active/star0 EndAnimation", "event " + Play.Over + "star/active/star1 EndAnimation");
        Assert.True(Play.Active(Play.Over + "star/active/star2"));
        Assert.DoesNotContain("OpenURL", Play.Run("tap " + Play.Over + "rate"));
        Play.Run("event " + Play.Over + "star/active/star2 EndAnimation");
        Assert.Contains("OpenURL", Play.Run("tap " + Play.Over + "rate"));

        // A 5 after a best of 60 keeps "Best score: 60" and hides the high-score marker. It earns
        // no second star, so the buttons already answer after star0's event.
        Play.Run("end 5", "event screens/GameOver OnEndAnimation show", "event " + Play.Over + "star/active/star0 EndAnimation");
        Assert.False(Play.Active(Play.Over + "star/active/star1"));
        Assert.False(Play.Active(Play.Over + "high_score"));
        Assert.True(Play.Active(Play.Over + "cup/cup1"));
        Assert.Equal("Best score: 60", Play.Text(Play.Over + "best_score"));
        Assert.Contains("OpenURL", Play.Run("tap " + Play.Over + "rate"));
    }

    [Fact]
    public void StarsAndCupsStartAtTheirThresholds()
    {
        // Each pair straddles a threshold: stars start at 10, 25 and 50, and cups at 50 and 100.
        Assert.Equal(new[] { 0, 1, 1, 2, 2, 3 }, new[] { 9, 10, 24, 25, 49, 50 }.Select(GameBalance.GetStar));
        Assert.Equal(new[] { 0, 1, 1, 2 }, new[] { 49, 50, 99, 100 }.Select(GameBalance.GetCup));
    }

    [Fact]
    public void SeveralSpecialsLightTogetherAndAMissGivesNoBurst()
    {
        Play.Start();
        // Specials combine with |, so several light at once. x2 is not in the set and stays dim at
        // 0.25, and Energy starts the full-energy particles.
        UIController.ActiveSpecialIcon(SpecialSkill.FrozzenEnergy | SpecialSkill.x3 | SpecialSkill.Energy);
        Assert.Equal(new[] { 0.75f, 0.25f, 0.75f }, new[] { "snail", "x2", "x3" }.Select(icon => Scene.Find("hud/special_icon/" + icon).GetComponent<SpriteRenderer>().color.a));
        Assert.True(Play.Active("hud/effects/frozzen_energy") && Play.Active("hud/effects/x3") && Play.Active("hud/effects/full_energy"));
        Assert.True(Scene.Find("hud/effects/full_energy_partical").GetComponent<ParticleSystem>().isPlaying);

        // A fresh start keeps the earlier specials from carrying over. Miss shows its own effect
        // without the color overlay or the special burst.
        Play.Start();
        UIController.ActiveSpecialIcon(SpecialSkill.Miss);
        Assert.True(Play.Active("hud/effects/miss"));
        Assert.False(Play.Active("hud/effects/color"));
        Assert.False(Scene.Find("hud/effects/special").GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void TheMiddleIsBothHalvesTheMouseCountsOnItsPressAndTouchingEdgesOverlap()
    {
        Play.Start();
        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(540, 0) } };
        // At x 540 a touch counts as both left and right, but only for the phase it is in.
        Assert.True(Utility.IsTouchLeft(TouchPhase.Began) && Utility.IsTouchRight(TouchPhase.Began));
        Assert.False(Utility.IsTouchLeft(TouchPhase.Ended));
        Engine.Frame();
        Input.mouseHeld = true;
        Input.mousePosition = new Vector3(100, 0);
        // With the mouse held at x 100 and no frame run since, the left check passes for Ended and
        // the right check fails.
        Assert.True(Utility.IsTouchLeft(TouchPhase.Ended) && !Utility.IsTouchRight(TouchPhase.Began));
        Engine.Frame();
        Assert.False(Utility.IsTouchLeft(TouchPhase.Began));
        // Rectangles that only meet at a corner overlap, while a one-unit gap keeps them apart.
        Assert.True(Utility.RectCheckCollider2d(new Rect(0, 0, 10, 10), new Rect(10, 10, 10, 10)));
        Assert.False(Utility.RectCheckCollider2d(new Rect(0, 0, 10, 10), new Rect(11, 0, 10, 10)));
    }
}
