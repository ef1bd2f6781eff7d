// Stand-in for the game's exchange-code server: the codes it has issued are in ExchangeCodes.txt
// (code, result "1".."4"); a code answers its result once, then "0"; an unknown code answers "0".
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

public static class ExchangeCodeServer
{
    static Dictionary<string, string> codes = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "ExchangeCodes.txt")).Skip(1).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);

    public static string Request(string code)
    {
        string result;
        return codes.Remove(code, out result) ? result : "0";
    }
}
