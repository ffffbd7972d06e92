// Stand-in for Unity's Android bridge (UnityEngine.AndroidJavaClass and AndroidJavaObject), the Android
// activity with its ad SDK: a device stand-in that prints each call it would make, and throws off Android.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string name;

        public AndroidJavaObject(string name) => this.name = Application.platform == RuntimePlatform.Android ? name : throw new PlatformNotSupportedException("Android only");

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);

        public void Call(string methodName, params object[] args) => Console.WriteLine($"[android] {name}.{methodName}({string.Join(", ", args)})");
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
