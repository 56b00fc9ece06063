using System.Collections.Generic;

namespace RalraLia.Analytics
{
    /// <summary>
    /// Holds every analytics service and hands each event and pause to all of them.
    /// </summary>
    public static class GameAnalytics
    {
        static List<IAnalytic> analytics = new List<IAnalytic>();

        public static void Init()
        {
            analytics = new List<IAnalytic> { new FacebookAnalytics() };
            foreach (var a in analytics)
            {
                a.Init();
            }
        }

        public static void TrackEvent(string eventName, Dictionary<string, object> parameters)
        {
            foreach (var a in analytics)
            {
                a.TrackEvent(eventName, parameters);
            }
        }

        public static void ApplicationOnPause(bool Paused)
        {
            foreach (var a in analytics)
            {
                a.ApplicationOnPause(Paused);
            }
        }
    }
}
