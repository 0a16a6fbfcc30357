// Stand-in for the GameAnalytics plug-in: design events are logged.
using UnityEngine;

namespace GameAnalyticsSDK
{
    public static class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, float eventValue)
        {
            Debug.Log("Analytics: " + eventName + " " + eventValue);
        }
    }
}
