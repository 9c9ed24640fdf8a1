using UnityEngine;

/// <summary>
/// Holds the round's score and the best score, which is kept in PlayerPrefs.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance = null;

    public int Score;

    public int HighScore;

    private void Awake()
    {
        Instance = this;
        HighScore = PlayerPrefs.GetInt("HighScore");
    }

    public void Newgame()
    {
        Score = 0;
        UIController.Reset();
        UIController.UpdateScore(0);
        Tutorial.Instance.Begin();
    }

    /// <summary>
    /// A score above the best becomes the best and is saved; only then is the result true.
    /// </summary>
    public bool UpdateHighScore()
    {
        if (Score <= HighScore)
        {
            return false;
        }
        HighScore = Score;
        PlayerPrefs.SetInt("HighScore", HighScore);
        PlayerPrefs.Save();
        return true;
    }

    public int GetStar()
    {
        return GameBalance.GetStar(Score);
    }
}
