public interface Orbit_Box_IGui2D 
{
    /// <summary>
    /// Couples a render call with an integer layer that callers can query.
    /// </summary>
    void RenderGUI();
    int GetLayer();
}
