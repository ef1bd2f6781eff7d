/*
 * Read loads a file from the Data folder next to the executable and skips the header line. It
 * splits each line on tabs and keys the row by its first column. A duplicate id or a non-numeric
 * id throws. ToInts splits a cell on '|', so "1|2" gives [1, 2].
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Welrovo.GameData
{
    /// <summary>
    /// 读数据表：Data 目录下以 Tab 分隔、首行是表头的文本，按第一列的 id 取行。
    /// </summary>
    public static class DataTable
    {
        public static Dictionary<int, string[]> Read(string fileName)
        {
            return File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Data", fileName)).Skip(1).Select(l => l.Split('\t')).ToDictionary(r => int.Parse(r[0]));
        }

        /// <summary>
        /// "500|5" 这样的格子转成数组。
        /// </summary>
        public static int[] ToInts(string cell)
        {
            return cell.Split('|').Select(int.Parse).ToArray();
        }
    }
}
