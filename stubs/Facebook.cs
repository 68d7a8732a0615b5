// Stand-in for the Facebook SDK for Unity and Facebook's app-events service: it prints what it would send.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public static class FB
    {
        public static bool IsInitialized;

        /// <summary>
        /// Here Init marks the SDK initialized and calls back at once; the real FB.Init completes
        /// asynchronously.
        /// </summary>
        public static void Init(InitDelegate onInitComplete)
        {
            IsInitialized = true;
            onInitComplete?.Invoke();
        }

        public static void ActivateApp() => Debug.Log("FB ActivateApp");

        public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters) =>
            Send(logEvent + " " + valueToSum, parameters);

        public static void LogPurchase(float logPurchase, string currency, Dictionary<string, object> parameters) =>
            Send("purchase " + logPurchase + " " + currency, parameters);

        static void Send(string logEvent, Dictionary<string, object> parameters) =>
            Debug.Log("FB " + logEvent + string.Concat(parameters.Select(p => " " + p.Key + "=" + p.Value)));
    }
}
