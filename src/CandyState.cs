/// <summary>
/// The states a candy object can be in, from Idle through FlyTobonus.
/// </summary>
public enum CandyState
{
    Idle,
    Move,
    Active,
    Deactive,
    UnderAttack,
    Destroy,
    FlyTobonus
}
