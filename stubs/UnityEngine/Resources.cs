// Stand-in for the Unity engine (not rebuilt): Resources.Load; text files come from the Resources folder
// copied beside the program, art is a blank placeholder named after its path.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        public static Object Load(string path) => Load(path, path.StartsWith("Animator/") ? typeof(RuntimeAnimatorController) : typeof(TextAsset));

        static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset))
            {
                var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
            }
            var asset = (Object)Activator.CreateInstance(type);
            asset.name = path;
            return asset;
        }
    }
}
