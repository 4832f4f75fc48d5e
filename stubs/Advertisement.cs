// Stand-in for Unity's ad service (UnityEngine.Advertisements): no ad is fetched or played. An ad
// is ready a few seconds of game time after Initialize and again after each Show.
using System;

namespace UnityEngine.Advertisements {
    public static class Advertisement {
        const float secondsToReady = 3f;
        static float readyAt = float.MaxValue;

        public static void Initialize(string gameId) {
            readyAt = Time.time + secondsToReady;
        }

        public static bool IsReady(string placementId = null) => Time.time >= readyAt;

        public static void Show(string placementId = null) {
            Console.WriteLine("ad " + placementId);
            readyAt = Time.time + secondsToReady;
        }
    }
}
