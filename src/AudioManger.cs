/*
 * Each enum member's name is the name passed to MasterAudio. PlaySound plays a sound, and
 * PlayMusic starts a playlist, for example "GameBackground".
 */
using DarkTonic.MasterAudio;

/// <summary>
/// 音效和音乐，交给 MasterAudio 播放。
/// </summary>
public class AudioManger : MonoSingletonBase<AudioManger>
{
    public enum SoundName { ButtonClick, CloseBtClick, CashMachine, BattleHeigh }

    public enum MusicName { GameBackground }

    public void PlaySound(SoundName name)
    {
        MasterAudio.PlaySound(name.ToString());
    }

    public void PlayMusic(MusicName name)
    {
        MasterAudio.StartPlaylist(name.ToString());
    }
}
