// Stand-in for the Facebook SDK (an analytics service, not rebuilt): the callback of Init.
namespace Facebook.Unity
{
    public delegate void InitDelegate();
}
