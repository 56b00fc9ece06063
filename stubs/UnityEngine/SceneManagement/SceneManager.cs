// Stand-in for the Unity engine (not rebuilt): SceneManager; progress climbs to 0.9 over three frames, then
// every object but the DontDestroyOnLoad ones goes and the host's builder for the index makes the new scene.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        static AsyncOperation loading;
        static int loadingIndex;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            loadingIndex = sceneBuildIndex;
            return loading = new AsyncOperation();
        }

        internal static void Step()
        {
            if (loading == null)
                return;
            if (loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            var done = loading;
            loading = null;
            foreach (var go in GameObject.roots.Where(g => !g.persistent).ToList())
                Object.Destroy(go);
            Engine.scenes[loadingIndex]();
            done.progress = 1;
            done.isDone = true;
        }
    }
}
