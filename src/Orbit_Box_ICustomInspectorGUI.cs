/// <summary>
/// A single call that receives any object as object plus a prefab flag.
/// </summary>
public interface Orbit_Box_ICustomInspectorGUI
{
    void DrawInspectorGUI(object theObject, bool theIsPrefab);
}
