/*
 * All the statistics calls go through the one shared Java object built here on
 * "com.unity3d.player.UnityPlayer", via JO.Call.
 */
using UnityEngine;

/// <summary>
/// 游戏的安卓 Activity。
/// </summary>
public class AndroidObject
{
    public static AndroidObject Instance = new AndroidObject();

    public AndroidJavaObject JO = new AndroidJavaObject("com.unity3d.player.UnityPlayer");
}
