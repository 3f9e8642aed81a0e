// Stand-in for Unity's bridge to Android's Java classes (the device is not here): objects keep what
// is set on them, and an activity's startActivity prints the intent that it was handed.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string class_name;
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public AndroidJavaObject(string className) => class_name = className;

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Console.WriteLine(class_name + ".startActivity(" + args[0] + ")");
        }

        // Intent's setters and putExtra: each keeps its value and hands the object back.
        public T Call<T>(string methodName, params object[] args)
        {
            values[methodName.StartsWith("set") ? methodName.Substring(3).ToLower() : (string)args[0]] = args[args.Length - 1];
            return (T)(object)this;
        }

        public override string ToString() => class_name + " { " + string.Join(", ", values.Select(v => v.Key + ": " + v.Value)) + " }";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        // Intent's constants follow Android's naming: ACTION_SEND is "android.intent.action.SEND".
        public T GetStatic<T>(string fieldName)
        {
            if (fieldName == "currentActivity") return (T)(object)new AndroidJavaObject("android.app.Activity");
            int cut = fieldName.IndexOf('_');
            return (T)(object)("android.intent." + fieldName.Substring(0, cut).ToLower() + "." + fieldName.Substring(cut + 1));
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            var chooser = new AndroidJavaObject(class_name);
            chooser.Call<AndroidJavaObject>("setAction", GetStatic<string>("ACTION_CHOOSER"));
            chooser.Call<AndroidJavaObject>("putExtra", GetStatic<string>("EXTRA_INTENT"), args[0]);
            chooser.Call<AndroidJavaObject>("putExtra", GetStatic<string>("EXTRA_TITLE"), args[1]);
            return (T)(object)chooser;
        }
    }
}
