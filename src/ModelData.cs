/*
 * The table is read once, when Instance is first created. GetPlayerIcon returns column 1 of the
 * row with that id, and an unknown id throws KeyNotFoundException.
 */
using System.Collections.Generic;

namespace Welrovo.GameData
{
    /// <summary>
    /// 模型表：id 为 成员 * 100 + 1。
    /// </summary>
    public class ModelData
    {
        public static ModelData Instance = new ModelData();
        Dictionary<int, string[]> rows = DataTable.Read("ModelData.txt");

        public string GetPlayerIcon(int modelId)
        {
            return rows[modelId][1];
        }
    }
}
