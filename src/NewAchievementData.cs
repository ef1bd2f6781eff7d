/*
 * The table is read when Instance is first created. Each getter takes a row id and returns a fixed
 * column: 1 title, 2 icon, 3 description, 4 and 5 the '|' lists of award types and amounts, 6
 * target, 7 level, 8 check type, and 9 the cumulative flag. An unknown id throws
 * KeyNotFoundException, and a non-numeric cell throws FormatException.
 */
using System.Collections.Generic;

namespace Welrovo.GameData
{
    /// <summary>
    /// 成就表：每行成就三档，下一档的 id 是本档 id + 1。奖励类型 1 金币，2 钻石。
    /// </summary>
    public class NewAchievementData
    {
        public static NewAchievementData Instance = new NewAchievementData();
        Dictionary<int, string[]> rows = DataTable.Read("NewAchievementData.txt");

        public string GetTitleName(int id)
        {
            return rows[id][1];
        }

        public string GetIconName(int id)
        {
            return rows[id][2];
        }

        public string GetDescription(int id)
        {
            return rows[id][3];
        }

        public int[] GetAwardType(int id)
        {
            return DataTable.ToInts(rows[id][4]);
        }

        public int[] GetAwardNum(int id)
        {
            return DataTable.ToInts(rows[id][5]);
        }

        public int GetTargetNum(int id)
        {
            return int.Parse(rows[id][6]);
        }

        public int GetLevel(int id)
        {
            return int.Parse(rows[id][7]);
        }

        public int GetCheckType(int id)
        {
            return int.Parse(rows[id][8]);
        }

        public bool IsCumulative(int id)
        {
            // Only the exact text "1" counts as true; "0", an empty cell or " 1" give false.
            return rows[id][9] == "1";
        }
    }
}
