/*
 * Pins the ClientCommonDLL helpers that build SQL text: comma-joined column lists from ColumnInfo
 * objects or plain names, the field selection classes, IN-list id strings, and SQL formatting that
 * doubles single quotes. Col builds an int identity key column in which only the name and
 * description vary.
 */
using System.Collections.Generic;
using ClientCommonDLL;
using ClientCommonDLL.Common;
using Xunit;

public class SqlListTests
{
    static ColumnInfo Col(string name, string description = null)
    {
        return new ColumnInfo("1", name, "int", "4", "10", "0", true, true, false, "0", description,
            false, "int", "Int32", "7");
    }

    [Fact]
    public void SelectListsJoinColumnNames()
    {
        var cols = new[] { Col("Id"), Col("Name"), Col("Email") };
        Assert.Equal("Id,Name,Email", ColumnInfo.GetSelectFields(cols));
        Assert.Equal("Id,Name,Email", ColumnInfo.GetSelectFields("Id", "Name", "Email"));
        Assert.Equal("Id,Name,Email", cols.ToColumnNameStr());
    }

    [Fact]
    public void ColumnInfoKeepsFieldsAndCleansDescription()
    {
        // The description is cleaned of HTML, with <br> turned into CRLF and &quot; into a double
        // quote, while every other argument is kept as given.
        var c = new ColumnInfo("3", "Email", "nvarchar", "50", "0", "0", false, true, true, "''",
            "first<br>say &quot;hi&quot;", true, "string", "String", "a@b");
        Assert.Equal(new object[] { "3", "Email", "nvarchar", "50", "0", "0", false, true, true, "''",
            "first\r\nsay \"hi\"", true, "string", "String", "a@b" },
            new object[] { c.ColumnOrder, c.ColumnName, c.TypeName, c.Length, c.Precision, c.Scale,
            c.IsIdentity, c.IsPrimaryKey, c.Nullable, c.DefaultVal, c.Description, c.IsForeignKey,
            c.CSType, c.CSClassType, c.CurVal });
        Assert.Contains("ColumnName:Email", c.ToString());
        Assert.Contains("CSClassType:String", c.ToString());
        // An empty or null description falls back to the column name.
        Assert.Equal("Id", Col("Id", "").Description);
        Assert.Equal("Id", Col("Id", null).Description);
    }

    [Fact]
    public void FieldSelectionsHoldNames()
    {
        // FieldLimit gives Include mode, FieldExclude gives Exclude, and FieldAll gives All. Both
        // accept columns or names, and FiledsStr joins the names with commas.
        var limit = new FieldLimit(Col("Id"), Col("Name"));
        Assert.Equal(FieldSelectBase.SelectMode.Include, limit.Mode);
        Assert.Equal("Id,Name", limit.FiledsStr);
        Assert.Equal(new List<string> { "Id", "Name" }, limit.FileNameList);
        Assert.Equal("Id,Name", new FieldLimit("Id", "Name").FiledsStr);

        var exclude = new FieldExclude("Id", "Name");
        Assert.Equal(FieldSelectBase.SelectMode.Exclude, exclude.Mode);
        Assert.Equal(new List<string> { "Id", "Name" }, exclude.FileNameList);
        Assert.Equal("Id,Name", new FieldExclude(Col("Id"), Col("Name")).FiledsStr);

        Assert.Equal(FieldSelectBase.SelectMode.All, new FieldAll().Mode);
    }

    [Fact]
    public void SqlHelpersJoinAndFormat()
    {
        Assert.Equal("1,2,3", new[] { 1, 2, 3 }.To_WhereIn_Ids());
        Assert.Equal("1,2,3", new List<int> { 1, 2, 3 }.To_WhereIn_Ids());
        // A null or empty id list yields "0", so an IN clause built from it still has a value,
        // while string lists give an empty string instead.
        Assert.Equal("0", ((int[])null).To_WhereIn_Ids());
        Assert.Equal("0", new List<int>().To_WhereIn_Ids());

        Assert.Equal("a,b", new List<string> { "a", "b" }.ToStrs());
        Assert.Equal("a,b", new[] { "a", "b" }.ToStrs());
        Assert.Equal("", ((List<string>)null).ToStrs());
        Assert.Equal("", new string[0].ToStrs());

        // FmtSql doubles the quote in O'Brien and renders null as nothing, while FmtStr in the
        // next assert leaves the apostrophe untouched.
        Assert.Equal("select * from T where Name='O''Brien' and Id=5 and X=",
            "select * from T where Name='{0}' and Id={1} and X={2}".FmtSql("O'Brien", 5, null));
        Assert.Equal("It's 5", "{0} {1}".FmtStr("It's", 5));
    }
}
