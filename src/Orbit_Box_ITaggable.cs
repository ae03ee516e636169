/// <summary>
/// Exposes tags as a string array; the contract sets no null or emptiness rule.
/// </summary>
public interface Orbit_Box_ITaggable
{
    string[] GetTags();
}
