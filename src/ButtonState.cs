/// <summary>
/// Button states; the screens act on a button once its state is Release.
/// </summary>
public enum ButtonState
{
    Idle,
    Down,
    Press,
    Release
}
