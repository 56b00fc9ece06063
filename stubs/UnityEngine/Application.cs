// Stand-in for the Unity engine (not rebuilt): Application; the host may point the data folder elsewhere.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "Battle");
    }
}
