/*
 * Describes which columns a query should return. FieldSelectBase holds a mode, the names as one
 * comma-joined string, and the same names as a list in the same order. FieldLimit fills these in
 * Include mode and FieldExclude in Exclude mode, from ColumnInfo objects or plain strings.
 * FieldAll sets only the mode and leaves the string null and the list empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ClientCommonDLL.Common
{
    public class FieldSelectBase
    {
        /// <summary>
        /// No member has the value 0, so a FieldSelectBase created directly has a Mode that matches
        /// none of them until it is set.
        /// </summary>
        public enum SelectMode
        {
            Include = 1,
            Exclude = 2,
            All = 3
        }


        public SelectMode Mode { get; set; }
        public string FiledsStr { get; set; }

        /// <summary>
        /// Each instance starts with an empty list. The constructors add names in argument order,
        /// matching the order in FiledsStr.
        /// </summary>
        public List<string> FileNameList = new List<string>();
    }

    public class FieldLimit : FieldSelectBase
    {
        /// <summary>
        /// For columns Id and Name this gives FiledsStr "Id,Name" and a list of two names. An empty
        /// call leaves FiledsStr as "".
        /// </summary>
        public FieldLimit(params ColumnInfo[] ciArr)
        {
            Mode = SelectMode.Include;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i].ColumnName);
                FileNameList.Add(ciArr[i].ColumnName);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            FiledsStr = sb.ToString();
        }

        public FieldLimit(params string[] ciArr)
        {
            Mode = SelectMode.Include;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i]);
                FileNameList.Add(ciArr[i]);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            FiledsStr = sb.ToString();
        }
    }

    public class FieldExclude : FieldSelectBase
    {
        /// <summary>
        /// Same building steps as FieldLimit; only the mode differs.
        /// </summary>
        public FieldExclude(params ColumnInfo[] ciArr)
        {
            Mode = SelectMode.Exclude;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i].ColumnName);
                FileNameList.Add(ciArr[i].ColumnName);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            FiledsStr = sb.ToString();
        }

        public FieldExclude(params string[] ciArr)
        {
            Mode = SelectMode.Exclude;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i]);
                FileNameList.Add(ciArr[i]);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            FiledsStr = sb.ToString();
        }
    }

    public class FieldAll : FieldSelectBase
    {
        /// <summary>
        /// No names are stored, so FiledsStr stays null and FileNameList stays empty.
        /// </summary>
        public FieldAll()
        {
            Mode = SelectMode.All;
        }
    }
}
