/// <summary>
/// Candy kinds as bit values, where combined members are sums: RedSnail 5 = Red 1 + Snail 4, and
/// Redx3 17 = Red 1 + x3 16.
/// </summary>
public enum CandyType
{
    Red = 1,
    Blue = 2,
    Snail = 4,
    RedSnail = 5,
    BlueSnail = 6,
    x2 = 8,
    x3 = 16,
    Redx2 = 9,
    BlueSx2 = 10,
    Redx3 = 17,
    BlueSx3 = 18,
    Energy = 32,
    RedEnergy = 33,
    BlueEnergy = 34,
    Miss = 64
}
