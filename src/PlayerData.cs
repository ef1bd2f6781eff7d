/*
 * Holds the player's save in one SaveInfo object. The constructor reads it from PlayerData.json in
 * Application.persistentDataPath, or starts from SaveInfo's defaults when there is no file, and
 * SaveData writes the whole object back. Getters and setters touch only that in-memory object, so
 * changes reach the disk only when SaveData runs. The array getters return the live arrays, so
 * writing into them changes the save too.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// 玩家存档：道具、体力、引导标记、傲特等级和成就进度；SaveData 写到数据目录的 PlayerData.json，
/// 新建时读回来。
/// </summary>
public class PlayerData
{
    public static PlayerData Instance = new PlayerData();

    public enum ItemType { Null, Coin, Jewel, Magnet, ProtectShield, MustKill }

    // 傲特的满级
    const int MaxModelLevel = 5;
    /// <summary>
    /// IncludeFields is needed because SaveInfo has public fields and no properties; without it the
    /// serializer writes an empty object and reads nothing back.
    /// </summary>
    static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    class SaveInfo
    {
        /// <summary>
        /// One slot per ItemType value, indexed by (int)type, so Null uses slot 0 and MustKill slot
        /// 5.
        /// </summary>
        public int[] ItemNum = new int[6];
        public int Strength;
        public int ForeverMultipleCoin;
        public bool FirstGift = true;
        public bool ShowUpgradeGuide = true;
        public bool ShowRebornGuide = true;
        // 每个已拥有的傲特一格，存它的等级
        public int[] ModelState = { 1 };
        // 成就栏位，每行成就一个
        public long[] NewAchievementCurrentNum = new long[4];
        public int[] NewAchievementAreadyIsGet = new int[4];
        public int[] NewAchievementState = new int[4];
        public int[] NewAchievementIds = { 1001, 2001, 3001, 4001 };
    }

    SaveInfo info;

    string SavePath
    {
        get { return Path.Combine(Application.persistentDataPath, "PlayerData.json"); }
    }

    public PlayerData()
    {
        // The serializer builds a SaveInfo with its initializers before filling in the file's
        // fields, so a field missing from the file keeps its default; for example, FirstGift stays
        // true. A malformed file throws JsonException here.
        info = File.Exists(SavePath) ? JsonSerializer.Deserialize<SaveInfo>(File.ReadAllText(SavePath), options) : new SaveInfo();
    }

    public void SaveData()
    {
        // Creating the folder first lets the first save succeed where the folder is absent; it
        // does nothing when the folder exists.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonSerializer.Serialize(info, options));
    }

    public void AddItemNum(ItemType type, int num)
    {
        // There are no bounds, so a negative num lowers the count and can take it below zero.
        info.ItemNum[(int)type] += num;
    }

    public int GetItemNum(ItemType type)
    {
        return info.ItemNum[(int)type];
    }

    public void AddStrength(int num)
    {
        info.Strength += num;
    }

    public int GetStrength()
    {
        return info.Strength;
    }

    public int GetForeverMultipleCoin()
    {
        return info.ForeverMultipleCoin;
    }

    public void SetForeverMultipleCoin(int state)
    {
        info.ForeverMultipleCoin = state;
    }

    public bool GetFirstGift()
    {
        return info.FirstGift;
    }

    public void SetFirstGift(bool isShow)
    {
        info.FirstGift = isShow;
    }

    public bool GetShowUpgradeGuide()
    {
        return info.ShowUpgradeGuide;
    }

    public void SetShowUpgradeGuide(bool isShow)
    {
        info.ShowUpgradeGuide = isShow;
    }

    public bool GetShowRebornGuide()
    {
        return info.ShowRebornGuide;
    }

    public int[] GetModelState()
    {
        return info.ModelState;
    }

    /// <summary>
    /// 升到满级的傲特个数。
    /// </summary>
    public int GetSkillManJiCount()
    {
        // Counts levels of 5 or more; for example, {5, 3, 5} gives 2 and the default {1} gives 0.
        return info.ModelState.Count(level => level >= MaxModelLevel);
    }

    public long GetNewAchievementCurrentNum(int index)
    {
        return info.NewAchievementCurrentNum[index];
    }

    public void SetNewAchievementCurrentNum(int index, long num)
    {
        info.NewAchievementCurrentNum[index] = num;
    }

    public int GetNewAchievementAreadyIsGet(int index)
    {
        return info.NewAchievementAreadyIsGet[index];
    }

    public int[] GetNewAchievementAreadyIsGet()
    {
        return info.NewAchievementAreadyIsGet;
    }

    /// <summary>
    /// 记下这一栏最后一档已领取的成就 id。
    /// </summary>
    public void SetNewAchievementAreadyIsGet(int index, int id)
    {
        info.NewAchievementAreadyIsGet[index] = id;
    }

    public int[] GetNewAchievementState()
    {
        return info.NewAchievementState;
    }

    public void SetNewAchievementState(int index, int state)
    {
        info.NewAchievementState[index] = state;
    }

    public void SetNewAchievementIds(int index, int id)
    {
        info.NewAchievementIds[index] = id;
    }
}
