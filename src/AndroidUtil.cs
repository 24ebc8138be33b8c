/*
 * Lazily fetches the current Android activity from Unity's player class and caches it in a static
 * field for later Java interop calls.
 */
using UnityEngine;

public static class AndroidUtil
{
    static AndroidJavaObject activity;

    public static AndroidJavaObject Activity
    {
        get
        {
            if (activity == null)
                activity = GetActivity();

            return activity;
        }
    }

    static AndroidJavaObject GetActivity()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            // The using block disposes only the class wrapper; the returned activity object is
            // kept and cached by the getter.
            return jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
    }
}
