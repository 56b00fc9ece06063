// Stand-in for the Unity engine (not rebuilt): the keys the game reads.
namespace UnityEngine
{
    public enum KeyCode
    {
        A, D, W, S, J, K, L, U, I, O, H, Space
    }
}
