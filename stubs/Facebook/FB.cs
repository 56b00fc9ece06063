// Stand-in for the Facebook SDK (an analytics service, not rebuilt): nothing is sent anywhere; each call is
// kept in sent, so a run can show it.
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public static class FB
    {
        public static readonly List<string> sent = new List<string>();
        public static bool IsInitialized { get; private set; }

        public static void Init(InitDelegate onInitComplete = null)
        {
            IsInitialized = true;
            sent.Add("Init");
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => sent.Add("ActivateApp");

        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            var args = parameters == null ? "" : " " + string.Join(",", parameters.Select(p => p.Key + "=" + p.Value));
            sent.Add("LogAppEvent " + logEvent + args);
        }
    }
}
