// Stand-in for the Unity engine (not rebuilt): WaitForSeconds, counted in scaled time.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
