// Stand-in for the Unity engine (not rebuilt): AudioSource; nothing is heard, it keeps its clip and state.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
    }
}
