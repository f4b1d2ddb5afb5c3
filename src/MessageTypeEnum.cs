/// <summary>
/// Message kinds; MessageBoxUI shows Warning red and the other white by default.
/// </summary>
public enum MessageTypeEnum
{
    Warning,
    Nofication
}
