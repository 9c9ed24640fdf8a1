/// <summary>
/// Stars for a round: 1 from 10 points, 2 from 25, 3 from 50. Cups: 1 from 50, 2 from 100.
/// </summary>
public static class GameBalance
{
    public static int GetStar(int score)
    {
        if (score >= 50)
        {
            return 3;
        }
        if (score >= 25)
        {
            return 2;
        }
        return (score >= 10) ? 1 : 0;
    }

    public static int GetCup(int score)
    {
        if (score >= 100)
        {
            return 2;
        }
        return (score >= 50) ? 1 : 0;
    }
}
