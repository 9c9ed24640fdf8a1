/// <summary>
/// The states a frog can take. No member sets an explicit value.
/// </summary>
public enum FrogState
{
    Idle,
    Attack,
    Eat
}
