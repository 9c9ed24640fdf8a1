/*
 * Drives the game-over screen. Each show hides the star and cup icons, updates and displays the
 * best score, lights the cup for that score, fires a random show animation, posts the score and
 * shows the banner ad. The stars then light in a chain: OnEndAnimation("show") starts the first
 * star, and ScreenUpdate starts the next one each time the current star reports IsFinish, until
 * NumberStar stars have played. Only after that does IsAnimationEnd let ScreenUpdate handle the
 * buttons.
 */
using System;
using UnityEngine;

public class GameOver : IScreen
{
    private Button buttonPlay;

    private Button buttonLB;

    private Button achievementButton;

    private Button buttonAbout;

    private Button buttonOption;

    private Button buttonFaceBook;

    private Button buttonRateGame;

    private Button buttonInvite;

    private TextMesh textScore;

    private TextMesh bestScore;

    private Transform highScore;

    /// <summary>
    /// Holds what GameManager.UpdateHighScore returned on the latest show, and decides whether the
    /// high_score marker is visible.
    /// </summary>
    private bool IsPlayHighScoreAnimation;

    /// <summary>
    /// Number of stars to animate on this show; never below 1.
    /// </summary>
    private int NumberStar;

    /// <summary>
    /// Index of the star now animating, which also equals the number of stars already finished.
    /// </summary>
    private int StarCount;

    /// <summary>
    /// Null whenever no star is animating, so ScreenUpdate skips the star chain.
    /// </summary>
    private star currentStar;

    public AudioClip backgroundMusic;

    /// <summary>
    /// Gates all button handling in ScreenUpdate until the star chain has finished.
    /// </summary>
    public bool IsAnimationEnd;

    private int GameoverCount;

    /// <summary>
    /// Hides the three star and the three cup icons. ScreenShow calls this first so icons lit on an
    /// earlier show do not remain.
    /// </summary>
    protected override void ScreenInit()
    {
        Transform stars = base.transform.FindChild("main").FindChild("star").FindChild("active");
        for (int i = 0; i < 3; i++)
        {
            stars.FindChild("star" + i).gameObject.SetActive(false);
        }
        Transform cups = base.transform.FindChild("main").FindChild("cup");
        for (int j = 0; j < 3; j++)
        {
            cups.FindChild("cup" + j).gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Caches the buttons and text meshes under "main". ScreenUpdate and ScreenShow dereference
    /// these fields, so this must have run before them.
    /// </summary>
    protected override void ScreenStart()
    {
        Transform transform = base.transform.FindChild("main");
        buttonPlay = transform.FindChild("playagain").GetComponent<Button>();
        buttonLB = transform.FindChild("leaderboard").GetComponent<Button>();
        achievementButton = transform.FindChild("achievement").GetComponent<Button>();
        buttonAbout = transform.FindChild("about").GetComponent<Button>();
        buttonOption = transform.FindChild("option").GetComponent<Button>();
        textScore = transform.FindChild("score").GetComponent<TextMesh>();
        bestScore = transform.FindChild("best_score").GetComponent<TextMesh>();
        highScore = transform.FindChild("high_score");
        buttonFaceBook = transform.FindChild("facebook").GetComponent<Button>();
        buttonRateGame = transform.FindChild("rate").GetComponent<Button>();
        buttonInvite = transform.FindChild("invite").GetComponent<Button>();
    }

    protected override void ScreenUpdate()
    {
        // Advances the chain. With NumberStar 2, star0 finishes, StarCount becomes 1 and star1
        // starts; when star1 finishes, StarCount becomes 2, so currentStar is cleared and the
        // animation ends.
        if (currentStar != null && currentStar.IsFinish())
        {
            StarCount++;
            if (StarCount < NumberStar)
            {
                currentStar = base.transform.FindChild("main").FindChild("star").FindChild("active").FindChild("star" + StarCount)
                    .GetComponent<star>();
                currentStar.Active();
            }
            else
            {
                currentStar = null;
                IsAnimationEnd = true;
            }
        }
        if (!IsAnimationEnd)
        {
            return;
        }
        // An else-if chain, so at most one released button is handled per frame.
        if (buttonPlay.state == ButtonState.Release)
        {
            // Calls init() on the button before leaving, while its state is still Release.
            buttonPlay.init();
            Hide();
            SoundManager.Instance.Stop();
            GameManager.Instance.Newgame();
            GoogleMobileAdsScript.Instance.HideBanner();
        }
        else if (buttonLB.state == ButtonState.Release)
        {
            GameCenter.GetInstance().ShowLeaderboardUI();
        }
        else if (achievementButton.state == ButtonState.Release)
        {
            GameCenter.GetInstance().ShowAcievementUI();
        }
        else if (buttonAbout.state == ButtonState.Release)
        {
            buttonAbout.init();
            Hide();
            ScreenManager.GetScreen(ScreenName.About).Show();
        }
        else if (buttonOption.state == ButtonState.Release)
        {
            buttonOption.init();
            Hide();
            ScreenManager.GetScreen(ScreenName.Option).Show();
        }
        else if (buttonFaceBook.state == ButtonState.Release)
        {
            buttonFaceBook.init();
            FacebookManager.share(Main.GetStoreLink(), "CandyFrog new score!", "Check it now", $"I just got {GameManager.Instance.Score} score in CandyFrog! Think you can do better?", Main.GetGamePic(), null);
        }
        else if (buttonRateGame.state == ButtonState.Release)
        {
            Main.RateGame();
        }
        else if (buttonInvite.state == ButtonState.Release)
        {
            FacebookManager.FacebookInviteFriend();
        }
    }

    protected override void ScreenShow()
    {
        IsAnimationEnd = false;
        ScreenInit();
        // The return value is used as "a new best was set" and controls the high_score marker
        // below.
        IsPlayHighScoreAnimation = GameManager.Instance.UpdateHighScore();
        bestScore.text = "Best score: " + GameManager.Instance.HighScore;
        if (IsPlayHighScoreAnimation)
        {
            highScore.gameObject.SetActive(true);
        }
        else
        {
            highScore.gameObject.SetActive(false);
        }
        StarCount = 0;
        // Clamped to 1 so that at least one star plays and the chain can reach IsAnimationEnd even
        // when GetStar returns 0.
        NumberStar = Mathf.Max(GameManager.Instance.GetStar(), 1);
        currentStar = null;
        // The cup index comes from the best score, not from this round's score, and selects one of
        // the children cup0 to cup2.
        int cup = GameBalance.GetCup(GameManager.Instance.HighScore);
        base.transform.FindChild("main").FindChild("cup").FindChild("cup" + cup)
            .gameObject.SetActive(true);
        textScore.text = GameManager.Instance.Score.ToString();
        if (animater)
        {
            // Random.Range(0, 2) on ints yields 0 or 1, and % 2 leaves that unchanged, so the
            // trigger is "show0" or "show1".
            animater.SetTrigger("show" + UnityEngine.Random.Range(0, 2) % 2);
        }
        SoundManager.Instance.PlayMusic(backgroundMusic, loop: false);
        GameCenter.GetInstance().PostScore(GameManager.Instance.Score);
        GameCenter.GetInstance().UnlocAchievement(GameManager.Instance.Score);
        GoogleMobileAdsScript.Instance.ShowBanner();
    }

    protected override void ScreenHide()
    {
    }

    /// <summary>
    /// The back key leads to the ExitGame screen, not back to play.
    /// </summary>
    protected override void OnBackEvent()
    {
        Hide();
        ScreenManager.GetScreen(ScreenName.ExitGame).Show();
    }

    /// <summary>
    /// Called with the name of a finished animation. Only "show" matters here, and it starts the
    /// first star; StarCount is 0 after ScreenShow and NumberStar is at least 1, so the first
    /// branch is the one normally taken.
    /// </summary>
    public void OnEndAnimation(string name)
    {
        if (name.Equals("show"))
        {
            if (StarCount < NumberStar)
            {
                currentStar = base.transform.FindChild("main").FindChild("star").FindChild("active").FindChild("star" + StarCount)
                    .GetComponent<star>();
                currentStar.Active();
            }
            else
            {
                IsAnimationEnd = true;
            }
        }
    }
}
