/// <summary>
/// Three vertical placement choices, implicitly numbered 0 (Top), 1 and 2.
/// </summary>
public enum Orbit_Box_AlignmentVertical
{
    Top,
    Middle,
    Bottom
}
