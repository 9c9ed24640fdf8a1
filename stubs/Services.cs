// Stand-ins for the ad, game-service and social services that the game over screen calls. They
// are not the services: each call prints one line that names it and its values.
using System;

public class GoogleMobileAdsScript
{
    public static GoogleMobileAdsScript Instance { get; } = new GoogleMobileAdsScript();

    public void ShowBanner() => Console.WriteLine("GoogleMobileAdsScript.ShowBanner");

    public void HideBanner() => Console.WriteLine("GoogleMobileAdsScript.HideBanner");
}

public class GameCenter
{
    private static readonly GameCenter instance = new GameCenter();

    public static GameCenter GetInstance() => instance;

    public void PostScore(int score) => Console.WriteLine("GameCenter.PostScore " + score);

    public void UnlocAchievement(int score) => Console.WriteLine("GameCenter.UnlocAchievement " + score);

    public void ShowLeaderboardUI() => Console.WriteLine("GameCenter.ShowLeaderboardUI");

    public void ShowAcievementUI() => Console.WriteLine("GameCenter.ShowAcievementUI");
}

public static class FacebookManager
{
    public static void share(string link, string linkName, string linkCaption, string linkDescription, string picture, Action callback) => Console.WriteLine($"FacebookManager.share {link} | {linkName} | {linkCaption} | {linkDescription} | {picture}");

    public static void FacebookInviteFriend() => Console.WriteLine("FacebookManager.FacebookInviteFriend");
}
