// Stand-in for the Unity engine (not rebuilt): an animator controller asset, a blank placeholder.
namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }
}
