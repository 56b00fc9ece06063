// Stand-in for the Unity engine (not rebuilt): an audio clip asset, a blank placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
