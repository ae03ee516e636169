/// <summary>
/// One parameterless call whose result is an Orbit_Box_MessageList.
/// </summary>
public interface Orbit_Box_IValidator
{
    Orbit_Box_MessageList Validate();
}
