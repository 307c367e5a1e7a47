// Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject, AndroidJavaProxy). There is no Android
// device here: every call is logged and kept for the host; a call typed AndroidJavaObject answers a new stand-in
// object, others the default value.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string _className;
        internal static readonly List<(string method, object[] args)> _calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
            Log("new", args);
        }

        // an object answered by a call, named after it
        AndroidJavaObject(string answeredBy, bool _)
        {
            _className = answeredBy;
        }

        protected void Log(string method, object[] args)
        {
            _calls.Add((method, args));
            Debug.Log("Android <> " + _className + "." + method + "(" + string.Join(", ", (args ?? new object[0]).Select(Show)) + ")");
        }

        static string Show(object a) => a switch
        {
            null => "null",
            string s => "\"" + s + "\"",
            string[] array => "[" + string.Join(", ", array) + "]",
            _ => a.ToString()
        };

        T Answer<T>(string method) =>
            typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(_className.Substring(_className.LastIndexOf('.') + 1) + "." + method + "()", true) : default;

        public override string ToString() => _className;

        public void Call(string method, params object[] args) => Log(method, args);

        public T CallStatic<T>(string method, params object[] args)
        {
            Log(method, args);
            return Answer<T>(method);
        }

        public T GetStatic<T>(string field)
        {
            Log(field, null);
            return Answer<T>(field);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // a C# object that stands for a Java interface; the native side would call its methods
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        public override string ToString() => "proxy of " + javaInterface;
    }
}
