// Stand-in for the Unity engine: only the members that the scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;
    }

    public class MonoBehaviour : Component { }

    public class GameObject
    {
        readonly List<Component> components = new List<Component>();

        /// <summary>
        /// Unity keeps this name; the stub drops it.
        /// </summary>
        public GameObject(string name) { }

        /// <summary>
        /// Awake runs on adding, as in Unity, but this stub never calls Start, so callers must send
        /// it themselves.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            Send(component, "Awake", null);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (var component in components)
                received |= Send(component, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        static bool Send(Component component, string methodName, object value)
        {
            var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
            return method != null;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Memory only here; Unity persists prefs.
        /// </summary>
        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static string GetString(string key, string defaultValue = "") => prefs.GetValueOrDefault(key, defaultValue);
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Debug
    {
        /// <summary>
        /// Fixed true here, so debug-only toasts always print; in Unity it is true only in
        /// development builds and the Editor.
        /// </summary>
        public static bool isDebugBuild => true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Social
    {
        public static ISocialPlatform Active;
        public static ILocalUser localUser => Active.localUser;
        public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
        public static void ShowLeaderboardUI() => Active.ShowLeaderboardUI();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
        public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void ReportScore(long score, string board, Action<bool> callback);
    }
}

namespace UnityEngine.SceneManagement { public class SceneManager { } }

namespace UnityEngine.SocialPlatforms.GameCenter { public class GameCenterPlatform { } }
