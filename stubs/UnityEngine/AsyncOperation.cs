// Stand-in for the Unity engine (not rebuilt): AsyncOperation, the progress of a scene load.
namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
    }
}
