/// <summary>
/// Two choices, Horizontal and Vertical, implicitly numbered 0 and 1.
/// </summary>
public enum Orbit_Box_Orientation
{
    Horizontal,
    Vertical
}
