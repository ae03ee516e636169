/// <summary>
/// What Orbit_Box_IValidator.Validate returns. Nothing fills it yet, so it carries no members.
/// </summary>
public class Orbit_Box_MessageList
{
}
