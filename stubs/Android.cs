// Stand-in for Unity's Java bridge to the Android activity of the channel SDK.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        public T GetStatic<T>(string fieldName) where T : new() => new T();

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
        }
    }
}
