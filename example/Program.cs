/*
 * Builds two column descriptions, prints SQL fragments made from them, an IN-clause id list, and a
 * query formatted with an apostrophe in one argument. It then logs one line and prints that log's
 * path, and with a command-line argument it prints the text fetched from that URL.
 */
using System;
using System.Collections.Generic;
using ClientCommonDLL;
using ClientCommonDLL.Common;

class Program
{
    static void Main(string[] args)
    {
        var id = new ColumnInfo("1", "Id", "int", "4", "10", "0", true, true, false, "", "编号", false, "int", "Int32", "");
        var name = new ColumnInfo("2", "Name", "nvarchar", "50", "0", "0", false, false, true, "", "", false, "string", "String", "");
        Console.WriteLine("select " + ColumnInfo.GetSelectFields(id, name) + " from Customer");
        Console.WriteLine("FieldLimit: " + new FieldLimit(id, name).FiledsStr);
        Console.WriteLine("where Id in (" + new List<int> { 3, 5, 8 }.To_WhereIn_Ids() + ")");
        Console.WriteLine("select * from Customer where Name='{0}' and Id={1}".FmtSql("O'Brien", 3));

        Log.INFO("example", "example started");
        // Log.Instance.GetFullPath can return a relative path such as logs\INFO_example.txt, so
        // Path.GetFullPath resolves it against the current directory.
        Console.WriteLine("log: " + System.IO.Path.GetFullPath(Log.Instance.GetFullPath("INFO_example.txt")));

        if (args.Length > 0)
        {
            Console.WriteLine(HttpHelper.GetUrl(args[0]));
        }
    }
}
