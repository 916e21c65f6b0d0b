/*
 * Connects Unity to the current Android activity. Each request method gets the activity through
 * UnityPlayer and calls the Java method of the same name. The CallBack methods take the replies
 * and are meant to be called back on this object. One instance persists across scene loads, and
 * Awake gives the activity this object's name. Reward requests store the target GameObject and
 * encode its instance ID, method and component type name, and the reply is decoded to find that
 * object and call the method by reflection. Platform and age-text replies go to subscribed
 * actions, and the agreement URL reply is stored for PA to open.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;

public class AdMander : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; other components reach the bridge through it.
    /// </summary>
    public static AdMander Instance = null;
    /// <summary>
    /// GameObjects waiting for a reward reply: ShowReward adds them and RewardCallBack removes the
    /// matched one.
    /// </summary>
    private List<GameObject> objects = new List<GameObject>();
    public UnityAction<string> platformChangeAction;
    /// <summary>
    ///判断是否已经弹出过未成年人模式按钮（应对UnityAction的调用反复问题）
    /// </summary>
    [HideInInspector]
    public bool isShowAge;
    /// <summary>
    /// AgeTextCallBack calls this with the reply text; with no subscriber the text is dropped.
    /// </summary>
    public UnityAction<string> setAgeAction;
    [HideInInspector]
    public string PAURL = "http://baidu.com";

    private void Awake()
    {
        // Later copies destroy themselves, so only the first instance survives scene loads.
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The activity's GetName receives this object's name.
                jo.Call("GetName", gameObject.name);
            }
        }
    }

    public void BtnClick(string ADname)
    {
        print("------点击按钮: " + ADname + "------");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用安卓中的BtnClick(string name)
                jo.Call("BtnClick", ADname);
            }
        }
    }


    /// <summary>
    /// For target ID 4321, method OnReward and type Shop the message is "4321,OnReward,Shop", or
    /// "4321,OnReward,Shop,a,b" with param "a,b".
    /// </summary>
    public void ShowReward(string functionName, string className, GameObject target, string param = null)
    {
        print("----观看奖励视频----");
        // A target added twice stays in the list twice, and each reply removes one entry.
        objects.Add(target);
        // Fields are split later into at most four, so a param keeps its commas.
        string str = string.Format("{0},{1},{2}", target.GetInstanceID().ToString(), functionName, className);
        if (!string.IsNullOrEmpty(param))
        {
            str = str + "," + param;
        }
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call("ShowReward", str);
            }
        }
    }

    public void RewardCallBack(string message)
    {
        // "4321,OnReward,Shop,a,b" splits into "4321", "OnReward", "Shop" and "a,b"; a three-field
        // message gives length 3 and param stays null.
        string[] strs = message.Split(',', 4);
        string param = null;
        // The fourth field is the param, commas and all.
        if (strs.Length == 4)
        {
            param = strs[3];
        }
        print("----视频奖励回调" + strs[1] + "----");
        Component component = null;
        foreach (var item in objects)
        {
            if (item.GetInstanceID() == int.Parse(strs[0]))
            {
                // GetComponent looks the component up by the type name in the third field; the
                // first object whose ID matches wins.
                component = item.GetComponent(strs[2]);
                break;
            }
        }
        if (component == null)
        {
            print("Cant find GameObject with instanceID: " + strs[0]);
            return;
        }
        // After removal, a repeated reply with the same ID finds nothing and logs instead.
        objects.Remove(component.gameObject);
        MethodInfo func = null;
        // With no param, a public method of that name is called with no arguments; otherwise the
        // overload taking one string gets the param.
        if (string.IsNullOrEmpty(param))
        {
            func = component.GetType().GetMethod(strs[1]);
            func.Invoke(component, new object[] { });
        }
        else
        {
            func = component.GetType().GetMethod(strs[1], new Type[] { typeof(string) });
            func.Invoke(component, new object[] { param });
        }

    }

    public void ChangePlatform()
    {
        print("----切换平台----");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用安卓中的ChangePlatform()
                jo.Call("ChangePlatform");
            }
        }
    }

    public void PlatformChangeCallBack(string platform)
    {
        print("----切换平台至：" + platform + "----");
        if (platformChangeAction != null)
        {
            platformChangeAction(platform);
        }
    }

    public void ChangePA()
    {
        print("----切换隐私协议----");
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                //调用安卓中的ChangePA()
                jo.Call("ChangePA");
            }
        }
    }

    public void PAChangeCallBack(string url)
    {
        // The reply replaces the default URL, so PA opens the latest value received.
        PAURL = url;
    }

    public void PA()
    {
        Application.OpenURL(PAURL);
    }

    public void AgeTextCallBack(string text)
    {
        if (setAgeAction != null)
        {
            setAgeAction(text);
        }
    }
}
