/*
 * Reads ShopData.txt once, through DataTable.Read, into rows keyed by id when the shared Instance
 * is made. Each getter returns one column, 1 to 11, of an id's row as the raw string, except the
 * pay id, which is parsed to int. An id with no row throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Welrovo.GameData;

public enum ShopItemType { Null, Coin, Jewel, Power, DoubleCoin }

/// <summary>
/// 商店表。商店列表的购买数量带一个前缀字符（如 "x500"），礼包的数量是纯数字；"0" 表示没有该图标或折扣。
/// </summary>
public class ShopData
{
    public static ShopData Instance = new ShopData();
    Dictionary<int, string[]> rows = DataTable.Read("ShopData.txt");

    public string GetBuyType(int id)
    {
        return rows[id][1];
    }

    public string GetGiftType(int id)
    {
        return rows[id][2];
    }

    public int GetPayDataID(int id)
    {
        // int.Parse throws FormatException when this cell is not a whole number.
        return int.Parse(rows[id][3]);
    }

    public string GetChineseName(int id)
    {
        return rows[id][4];
    }

    public string GetName(int id)
    {
        return rows[id][5];
    }

    public string GetBuyCount(int id)
    {
        return rows[id][6];
    }

    public string GetGiftCount(int id)
    {
        return rows[id][7];
    }

    public string GetBuyIconName(int id)
    {
        return rows[id][8];
    }

    public string GetGiftIconName(int id)
    {
        return rows[id][9];
    }

    public string GetDiscountText(int id)
    {
        return rows[id][10];
    }

    public string GetIconSpriteName(int id)
    {
        return rows[id][11];
    }
}
