using UnityEngine;

/// <summary>
/// The game's entry: loads the settings in Awake and starts the first game in Start. Its static
/// methods act on the instance that ran Awake last.
/// </summary>
public class Main : MonoBehaviour
{
    public string storeLink;

    public string gamePic;

    private static Main Instance = null;

    private void Awake()
    {
        Instance = this;
        SoundManager.EnableSfx = PlayerPrefs.GetInt("EnableSfx", 1) == 1;
        SoundManager.EnableMusic = PlayerPrefs.GetInt("EnableMusic", 1) == 1;
        SoundManager.EnableVibration = PlayerPrefs.GetInt("EnableVibration", 1) == 1;
        Tutorial.IsFinishTutorial = PlayerPrefs.GetInt("IsFinishTutorial") == 1;
    }

    private void Start()
    {
        GameManager.Instance.Newgame();
    }

    public static string GetStoreLink()
    {
        return Instance.storeLink;
    }

    public static string GetGamePic()
    {
        return Instance.gamePic;
    }

    public static void RateGame()
    {
        Application.OpenURL(Instance.storeLink);
    }

    public static void SaveSetting()
    {
        PlayerPrefs.SetInt("EnableSfx", SoundManager.EnableSfx ? 1 : 0);
        PlayerPrefs.SetInt("EnableMusic", SoundManager.EnableMusic ? 1 : 0);
        PlayerPrefs.SetInt("EnableVibration", SoundManager.EnableVibration ? 1 : 0);
        PlayerPrefs.SetInt("IsFinishTutorial", Tutorial.IsFinishTutorial ? 1 : 0);
        PlayerPrefs.Save();
    }
}
