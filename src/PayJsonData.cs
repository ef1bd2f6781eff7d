/*
 * The JSON file is read when Instance is first created. IncludeFields lets public fields such as
 * Screens be filled. Each getter looks up the screen for the given type, and a type missing from
 * Screens throws KeyNotFoundException. Arrays become vectors from their first three numbers and
 * colours from their first four; extra numbers are ignored and too few throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public enum PayJsonType { Shop, Jubaopeng, PowerGift }

/// <summary>
/// 计费界面的配置，读自 Data/PayJson.json，每个 PayJsonType 一组。
/// </summary>
public class PayJsonData
{
    public static PayJsonData Instance = JsonSerializer.Deserialize<PayJsonData>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "PayJson.json")), new JsonSerializerOptions { IncludeFields = true });

    public bool IsJsonCtrlBt;
    public bool HintTextDependOnBt;
    public Dictionary<PayJsonType, PayScreen> Screens;

    public class PayScreen
    {
        public bool IsActived;
        public string ButtonText, HintText, CloseBtSprite;
        public float[] CloseBtScale, HintTextColor, HintTextShadowColor, HintTextOutlineColor, GiftButtonTouchSize;
    }

    public bool GetIsJsonCtrlBt()
    {
        return IsJsonCtrlBt;
    }

    public bool GetHintTextDependOnBt()
    {
        return HintTextDependOnBt;
    }

    public bool GetIsActivedState(PayJsonType type)
    {
        return Screens[type].IsActived;
    }

    /// <summary>
    /// 按钮文字里的 {0} 换成价格。
    /// </summary>
    public string GetButtonText(PayJsonType type, float cost)
    {
        // ButtonText works as a format string, so "Buy {0}" with a cost of 6 gives "Buy 6".
        return string.Format(Screens[type].ButtonText, cost);
    }

    public string GetHintText(PayJsonType type)
    {
        return Screens[type].HintText;
    }

    public string GetCloseBtSprite(PayJsonType type)
    {
        return Screens[type].CloseBtSprite;
    }

    public Vector3 GetCloseBtScale(PayJsonType type)
    {
        return ToVector3(Screens[type].CloseBtScale);
    }

    public Color GetHintTextColor(PayJsonType type)
    {
        return ToColor(Screens[type].HintTextColor);
    }

    public Color GetHintTextShadowColor(PayJsonType type)
    {
        return ToColor(Screens[type].HintTextShadowColor);
    }

    public Color GetHintTextOutlineColor(PayJsonType type)
    {
        return ToColor(Screens[type].HintTextOutlineColor);
    }

    public Vector3 GetGiftButtonTouchSize(PayJsonType type)
    {
        return ToVector3(Screens[type].GiftButtonTouchSize);
    }

    static Vector3 ToVector3(float[] v)
    {
        // CloseBtScale [1.2, 1.2, 1] becomes new Vector3(1.2f, 1.2f, 1f).
        return new Vector3(v[0], v[1], v[2]);
    }

    static Color ToColor(float[] c)
    {
        // The order is red, green, blue, alpha; [0, 0, 0, 0.5] is half-transparent black.
        return new Color(c[0], c[1], c[2], c[3]);
    }
}
