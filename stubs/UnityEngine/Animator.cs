// Stand-in for the Unity engine (not rebuilt): Animator; Play records the state's name in playing.
namespace UnityEngine
{
    public class Animator : Component
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public string playing;

        public void Play(string stateName)
        {
            playing = stateName;
        }
    }
}
