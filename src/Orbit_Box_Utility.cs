/// <summary>
/// String helpers for the orbit camera scripts.
/// </summary>
public static class Orbit_Box_Utility
{
    /// <summary>
    /// Returns what follows the last theSeparator in theText: ("Floor21", 'r') gives "21". Without
    /// the separator the whole text comes back.
    /// </summary>
    public static string GetLastPart(string theText, char theSeparator)
    {
        return theText.Substring(theText.LastIndexOf(theSeparator) + 1);
    }
}
