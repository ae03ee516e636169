// Stand-in for the DentedPixel namespace of the LeanTween library: HomeScene only names it in a
// using directive, so it just has to exist.
namespace DentedPixel
{
    // An empty namespace declaration does not make the namespace exist; this type does.
    internal static class DentedPixelNamespace
    {
    }
}
