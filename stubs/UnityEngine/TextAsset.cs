// Stand-in for the Unity engine (not rebuilt): TextAsset, a text file from a Resources folder.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text;
    }
}
