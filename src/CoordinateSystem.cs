/// <summary>
/// Coordinate systems that SetPosition takes; ScreenSpacePixels is the only one.
/// </summary>
public enum CoordinateSystem
{
    ScreenSpacePixels
}
