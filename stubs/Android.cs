// Stand-in for Unity's Java bridge to the Android activity of the channel SDK. The activity answers
// AdMander through UnitySendMessage to the GameObject whose name GetName reported.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        /// <summary>
        /// The host's answers, set by the example's arguments or by a test; null answers nothing.
        /// </summary>
        public static string channel, privacyUrl, ageText;
        static string unityObject;

        public T GetStatic<T>(string fieldName) where T : new() => new T();

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Android " + methodName + "(" + string.Join(", ", args) + ")");
            if (methodName == "GetName")
                unityObject = (string)args[0];
            else if (methodName == "ChangePlatform")
                UnitySendMessage("PlatformChangeCallBack", channel);
            else if (methodName == "ChangePA")
                UnitySendMessage("PAChangeCallBack", privacyUrl);
            else if (methodName == "BtnClick" && (string)args[0] == "ChangeAgeText")
                UnitySendMessage("AgeTextCallBack", ageText);
            else if (methodName == "ShowReward")
                UnitySendMessage("RewardCallBack", (string)args[0]);
        }

        static void UnitySendMessage(string methodName, string message)
        {
            if (message != null)
                GameObject.Find(unityObject).SendMessage(methodName, message);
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
