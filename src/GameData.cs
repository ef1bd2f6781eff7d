/// <summary>
/// A plain shared object, not a scene component; Scene.Load replaces it, and it starts on
/// NormalRoad, in the Run state, not paused.
/// </summary>
public enum PlayerRoadState { NormalRoad, TunnelRoad }

public enum PlayerState { Run, Jump, Roll }

/// <summary>
/// 跑酷中的状态：主角所在的路、主角的动作、是否暂停。
/// </summary>
public class GameData
{
    public static GameData Instance = new GameData();

    public PlayerRoadState CurPlayerRoadState;
    public PlayerState CurPlayerState;
    public bool IsPause;
}
