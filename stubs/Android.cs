// Stand-in for Unity's bridge to the Java side of the app (AndroidJavaClass, AndroidJavaObject), where the channel's ad
// SDK lives; not the SDK. Its currentActivity prints and keeps each call with its arguments. For openVideo the rewarded
// video counts as watched to the end, and it answers as that side does: RewardSuccess sent to the GameObject RewardNode.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Each call made on the Java side, as method(arguments).</summary>
        public static readonly List<string> Calls = new();

        public void Call(string methodName, params object[] args)
        {
            string call = $"{methodName}({string.Join(", ", args)})";
            Calls.Add(call);
            Console.WriteLine("SDK " + call);
            if (methodName == "openVideo") GameObject.Find("RewardNode")?.SendMessage("RewardSuccess");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }

        /// <summary>Every static field, currentActivity of com.unity3d.player.UnityPlayer among them, is the activity.</summary>
        public FieldType GetStatic<FieldType>(string fieldName) => (FieldType)(object)new AndroidJavaObject();
    }
}
