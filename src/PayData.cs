/*
 * By pay id: column 1 is the cost, read with float.Parse, column 2 the pay code and column 3 the
 * button text. GetPayCode by type scans the rows for the first whose column 4 equals the enum
 * name, such as "PowerGift"; with no match, First throws InvalidOperationException.
 */
using System.Collections.Generic;
using System.Linq;
using Welrovo.GameData;

public enum PayItemType { Jubaopeng, PowerGift }

/// <summary>
/// 计费表：价格（元）、计费点和按钮文字；礼包一栏写着它是哪个 PayItemType 的计费。
/// </summary>
public class PayData
{
    public static PayData Instance = new PayData();
    Dictionary<int, string[]> rows = DataTable.Read("PayData.txt");

    public float GetCost(int payId)
    {
        return float.Parse(rows[payId][1]);
    }

    public int GetPayCode(int payId)
    {
        return int.Parse(rows[payId][2]);
    }

    public int GetPayCode(PayItemType type)
    {
        return int.Parse(rows.Values.First(r => r[4] == type.ToString())[2]);
    }

    public string GetPayBtName(int payId)
    {
        return rows[payId][3];
    }
}
