/// <summary>
/// Four screen stages, valued 0 to 3 in declaration order.
/// </summary>
public enum ScreenStage
{
    Idle,
    Appear,
    Disappear,
    Disable
}
