/*
 * String helpers for building SQL text. The To_WhereIn_Ids, ToColumnNameStr and ToStrs overloads
 * join values with commas. FmtSql formats a template after doubling the single quotes in its
 * string arguments, and FmtStr formats without any escaping.
 */
using ClientCommonDLL.Common;
using System;
using System.Collections.Generic;
using System.Text;

namespace ClientCommonDLL
{
    /// <summary>
    /// 扩展方法辅助类
    /// </summary>
    public static class ExtMethodHelper
    {
        /// <summary>
        /// 枚举数据转换为where in值
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string To_WhereIn_Ids(this int[] arr)
        {
            // A null or empty array yields "0" instead of an empty list, so the result is never
            // blank.
            if (arr == null || arr.Length == 0)
            {
                return "0";
            }
            StringBuilder ids = new StringBuilder();
            foreach (var eachId in arr)
            {
                ids.AppendFormat("{0},", eachId);
            }
            var strIds = ids.ToString();
            // Each value was appended with a trailing comma, so the last comma is always the final
            // character; for {1,2,3} "1,2,3," becomes "1,2,3".
            strIds = strIds.Remove(strIds.LastIndexOf(","));
            return strIds;
        }

        /// <summary>
        /// list {1,2,3} -> "1,2,3"
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string To_WhereIn_Ids(this List<int> arr)
        {
            // Same as the array overload: null or empty gives "0", and {1,2,3} gives "1,2,3".
            if (arr == null || arr.Count == 0)
            {
                return "0";
            }
            StringBuilder ids = new StringBuilder();
            foreach (var eachId in arr)
            {
                ids.AppendFormat("{0},", eachId);
            }
            var strIds = ids.ToString();
            strIds = strIds.Remove(strIds.LastIndexOf(","));
            return strIds;
        }

        /// <summary>
        /// 包装列名 select column1,column2
        /// </summary>
        /// <param name="columnArr"></param>
        /// <returns></returns>
        public static string ToColumnNameStr(this ColumnInfo[] columnArr)
        {
            // The array must not be null, since Length is read without a check. An empty array
            // gives "".
            if (columnArr.Length == 0)
            {
                return "";
            }
            StringBuilder columnNames = new StringBuilder();
            foreach (var eachColumn in columnArr)
            {
                columnNames.AppendFormat("{0},", eachColumn.ColumnName);
            }
            string columnNameStr = columnNames.ToString();
            // Drops the comma appended after the last column name.
            columnNameStr = columnNameStr.Remove(columnNameStr.LastIndexOf(","));
            return columnNameStr;
        }

        /// <summary>
        /// list数值数组转逗号分隔字段串 "1,2,3"
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string ToStrs(this List<string> arr)
        {
            // Null or empty gives "" rather than "0". Items that themselves contain commas are
            // joined unchanged.
            if (arr == null || arr.Count == 0)
            {
                return "";
            }
            StringBuilder ids = new StringBuilder();
            foreach (var eachId in arr)
            {
                ids.AppendFormat("{0},", eachId);
            }
            var strIds = ids.ToString();
            strIds = strIds.Remove(strIds.LastIndexOf(","));
            return strIds;
        }

        /// <summary>
        /// 数组转逗号分隔字段串 "1,2,3"
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        public static string ToStrs(this string[] arr)
        {
            // Same joining as the list overload: ["a","b"] gives "a,b".
            if (arr == null || arr.Length == 0)
            {
                return "";
            }
            StringBuilder ids = new StringBuilder();
            foreach (var eachId in arr)
            {
                ids.AppendFormat("{0},", eachId);
            }
            var strIds = ids.ToString();
            strIds = strIds.Remove(strIds.LastIndexOf(","));
            return strIds;
        }

        /// <summary>
        /// 格式化sql语句
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FmtSql(this String str, params object[] args)
        {
            // Rewrites the args array in place. A caller that passes its own array sees its string
            // elements changed afterwards.
            if (args != null)
            {
                for (int i = 0; i < args.Length; i++)
                {
                    var eachArg = args[i];
                    if (eachArg!=null)
                    {
                        // Only arguments whose runtime type name is "String" are escaped; numbers,
                        // dates and other types are formatted as they are.
                        var typeName = eachArg.GetType().Name ;
                        if (typeName == typeof(String).Name)
                        {
                            // Doubles single quotes, so O'Brien becomes O''Brien, which reads back
                            // as one quote inside a SQL string literal.
                            args[i] = eachArg.ToString().Replace("'","''");
                        }
                    }
                }
            }
            return string.Format(str, args);
        }


        /// <summary>
        /// 格式化字符串
        /// </summary>
        /// <param name="str"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public static string FmtStr(this String str, params object[] args)
        {            
            // Plain string.Format with no quote escaping, unlike FmtSql.
            return string.Format(str, args);
        }

    }
}
