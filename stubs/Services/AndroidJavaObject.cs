// Plain stand-in for a service that is not rebuilt: the Android side of the ad channel, reached
// through UnityEngine's Java bridge (AndroidJavaClass / AndroidJavaObject). It knows the game's
// channel: "com.unity3d.player.UnityPlayer".currentActivity takes the ad calls, and
// "com.yy.yy.UnityActivity" shows toasts. Every call is logged. A rewarded or full video is reported
// as watched: on the next frame "AndroidSdkResult" is sent with "REWARD_VIDEO " + desc to the
// GameObject named "AndroidCallUnity". GetCustomText returns the backend text from the environment
// variable AD_CUSTOM_TEXT (default "30,0,120,0,0,10": free gems, -, interstitial seconds, -, -,
// video minutes). Unknown classes, fields or methods throw, as a missing Java member would.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public const string CustomTextVariable = "AD_CUSTOM_TEXT";
        public const string DefaultCustomText = "30,0,120,0,0,10";
        public const string ReceiverName = "AndroidCallUnity";

        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            if (className != "com.yy.yy.UnityActivity" && className != ActivityClass && !(this is AndroidJavaClass))
                throw new InvalidOperationException("AndroidJavaObject stand-in: unknown Java class " + className);
            this.className = className;
        }

        internal const string ActivityClass = "com.unity3d.player.UnityPlayer$currentActivity";

        protected string ClassName { get { return className; } }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (className == "com.yy.yy.UnityActivity")
            {
                if (methodName == "ShowToast") return;
            }
            else if (className == ActivityClass)
            {
                switch (methodName)
                {
                    case "showRewardVideo":
                    case "showFullRewardVideo":
                        {
                            string desc = args != null && args.Length > 1 ? Convert.ToString(args[1]) : string.Empty;
                            ServiceCallbacks.NextFrame(() => ReportWatched(desc));
                            return;
                        }
                    case "showInteractionAD":
                    case "showBannerAD":
                    case "closeBannerAD":
                    case "logout":
                        return;
                }
            }
            throw new InvalidOperationException("AndroidJavaObject stand-in: no method " + methodName + " on " + className);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Log(methodName, args);
            if (className == ActivityClass && methodName == "GetCustomText" && typeof(T) == typeof(string))
            {
                string text = Environment.GetEnvironmentVariable(CustomTextVariable);
                if (string.IsNullOrEmpty(text)) text = DefaultCustomText;
                return (T)(object)text;
            }
            throw new InvalidOperationException("AndroidJavaObject stand-in: no method " + typeof(T).Name + " " + methodName + " on " + className);
        }

        private void Log(string methodName, object[] args)
        {
            Debug.Log("[Android " + className + "] " + methodName + "(" + (args == null ? "" : string.Join(", ", args)) + ")");
        }

        private static void ReportWatched(string desc)
        {
            string msg = "REWARD_VIDEO " + desc;
            GameObject receiver = GameObject.Find(ReceiverName);
            if (receiver == null)
            {
                Debug.Log("[Android] video watched (" + desc + "), but no GameObject named " + ReceiverName + " receives it");
                return;
            }
            receiver.SendMessage("AndroidSdkResult", msg);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
            if (className != "com.unity3d.player.UnityPlayer")
                throw new InvalidOperationException("AndroidJavaClass stand-in: unknown Java class " + className);
        }

        public T GetStatic<T>(string fieldName)
        {
            if (ClassName == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && typeof(T) == typeof(AndroidJavaObject))
                return (T)(object)new AndroidJavaObject(ActivityClass);
            throw new InvalidOperationException("AndroidJavaClass stand-in: no static field " + fieldName + " on " + ClassName);
        }
    }
}
