/// <summary>
/// String helpers for the orbit camera scripts.
/// </summary>
public static class Orbit_Box_Utility
{
    /// <summary>
    /// Returns what follows the last theSeparator in theText: ("Floor21", 'r') gives "21". Without
    /// the separator the whole text comes back; null or empty text comes back as it is.
    /// </summary>
    public static string GetLastPart(string theText, char theSeparator)
    {
        if (string.IsNullOrEmpty(theText))
        {
            return theText;
        }
        return theText.Substring(theText.LastIndexOf(theSeparator) + 1);
    }
}
