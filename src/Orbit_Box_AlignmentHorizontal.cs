/// <summary>
/// Three horizontal placement choices, implicitly numbered 0, 1 and 2 in declared order.
/// </summary>
public enum Orbit_Box_AlignmentHorizontal
{
    Left ,
    Middle ,
    Right
}
