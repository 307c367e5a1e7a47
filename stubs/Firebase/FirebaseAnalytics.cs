// Stand-in for Firebase Analytics (Firebase.Analytics): an analytics service that is not reachable here.
// It keeps the events it is given and logs them.
using System.Collections.Generic;
using System.Linq;

namespace Firebase.Analytics
{
    public class Parameter
    {
        internal readonly string _name;
        internal readonly object _value;

        public Parameter(string parameterName, string parameterValue) { _name = parameterName; _value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { _name = parameterName; _value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { _name = parameterName; _value = parameterValue; }

        public override string ToString() => _name + "=" + _value;
    }

    public static class FirebaseAnalytics
    {
        public const string EventLogin = "login";
        public const string EventPostScore = "post_score";
        public const string EventJoinGroup = "join_group";
        public const string EventLevelUp = "level_up";
        public const string ParameterScore = "score";
        public const string ParameterGroupId = "group_id";
        public const string ParameterLevel = "level";
        public const string ParameterCharacter = "character";

        internal static readonly List<string> _events = new List<string>();

        public static void LogEvent(string name) => LogEvent(name, new Parameter[0]);
        public static void LogEvent(string name, string parameterName, string parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, string parameterName, int parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));
        public static void LogEvent(string name, string parameterName, double parameterValue) => LogEvent(name, new Parameter(parameterName, parameterValue));

        /// <summary>
        /// Only adds the event text to _events and writes it to the Unity log; the real SDK sends
        /// events to the Analytics service.
        /// </summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string entry = name + "(" + string.Join(", ", parameters.Select(p => p.ToString())) + ")";
            _events.Add(entry);
            UnityEngine.Debug.Log("Firebase Analytics <> " + entry);
        }
    }
}
