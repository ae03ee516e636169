// Stand-in for the DentedPixel namespace of the LeanTween library: HomeScene only names it in a
// using directive, so it just has to exist.
namespace DentedPixel
{
}
