// Stand-in for the Unity engine's bridge to Android's Java classes. No Java runs: an object records
// the calls made on it, a static field reads as its qualified name, and startActivity prints the
// intent it was given.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className) { this.className = className; }

        public T GetStatic<T>(string field)
        {
            string qualified = className + "." + field;
            return typeof(T) == typeof(string) ? (T)(object)qualified : (T)(object)new AndroidJavaObject(qualified);
        }

        public T Call<T>(string method, params object[] args)
        {
            calls.Add(method + "(" + string.Join(", ", args) + ")");
            return default(T);
        }

        public void Call(string method, params object[] args)
        {
            if (method == "startActivity")
                Host.Print("android: startActivity " + string.Join(" ", args.OfType<AndroidJavaObject>().SelectMany(a => a.calls)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
