/// <summary>
/// Contract with three calls: render, report a name and report visibility.
/// </summary>
public interface Orbit_Box_IControl 
{
    void Render();
    string GetName();
    bool IsVisible();
}
