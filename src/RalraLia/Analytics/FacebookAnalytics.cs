/*
 * Sends app activation and named events to the Facebook SDK. The SDK is initialised on demand
 * wherever it has not been started yet.
 */
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using GA = RalraLia.Analytics.GameAnalytics;

namespace RalraLia.Analytics
{
    public class FacebookAnalytics : IAnalytic
    {
        public FacebookAnalytics()
        {

        }

        /// <summary>
        /// If the SDK is already initialised, the app is activated at once. Otherwise activation
        /// waits for the initialisation callback.
        /// </summary>
        public void Init()
        {
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                FB.Init(() =>
                {
                    FB.ActivateApp();

                });
            }
        }
        public void TrackEvent(string eventName)
        {
            FB.LogAppEvent(eventName);
        }

        public void TrackEvent(string eventName, Dictionary<string, object> parameters)
        {
            // The null means no numeric value is attached to the event; only the named parameters
            // are sent.
            FB.LogAppEvent(eventName, null, parameters);
        }

        /// <summary>
        /// Acts only when the app resumes. Pausing does nothing, and on resume the app is activated
        /// again, initialising the SDK first if needed.
        /// </summary>
        public void ApplicationOnPause(bool Paused)
        {
            if (!Paused)
            {
                if (FB.IsInitialized)
                {
                    FB.ActivateApp();
                }
                else
                {
                    FB.Init(() =>
                    {
                        FB.ActivateApp();

                    });
                }
            }
        }
    }
}
