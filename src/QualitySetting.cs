/// <summary>
/// 画质设置：高画质播放弹性动画和收集特效。
/// </summary>
public static class QualitySetting
{
    public static bool IsHighQuality = true;
}
