/*
 * Carries the metadata of one database column, with size, precision, scale and default kept as
 * strings, plus C# type names and a current value. The static GetSelectFields overloads join
 * column names into the comma list used after SELECT. FieldSelect and ExtMethodHelper build their
 * own lists the same way from ColumnInfo arrays.
 */
using System;
using System.Text;

namespace ClientCommonDLL.Common
{
    public class ColumnInfo
    {
        public ColumnInfo()
        {
        }
        /// <summary>
        /// Copies each argument into the matching property. Only the description is changed on the
        /// way in.
        /// </summary>
        public ColumnInfo(string _ColumnOrder, string _ColumnName, string _TypeName, string _Length, string _Precision, string _Scale, bool _IsIdentity, bool _IsPrimaryKey, bool _Nullable, string _DefaultVal, string _Description, 
            bool _IsForeignKey, string _CSType, string _CSClassType, string _CurVal)
        {
            ColumnOrder = _ColumnOrder;
            ColumnName = _ColumnName;
            TypeName = _TypeName;
            Length = _Length;
            Precision = _Precision;
            Scale = _Scale;
            IsIdentity = _IsIdentity;
            IsPrimaryKey = _IsPrimaryKey;
            Nullable = _Nullable;
            DefaultVal = _DefaultVal;
            // An empty or null description falls back to the column name, so at least one of the
            // two must be non-null or the Replace below throws.
            if (string.IsNullOrEmpty(_Description))
            {
                _Description = _ColumnName;
            }
            // Turns stored markup back into text: "a<br>b" becomes "a", CRLF, "b", and "&quot;"
            // becomes a double quote.
            Description = _Description.Replace("<br>", "\r\n").Replace("&quot;", "\"") ;
            IsForeignKey = _IsForeignKey;
            CSType = _CSType;
            CSClassType = _CSClassType;
            CurVal = _CurVal;
        }

        public string ColumnOrder {get;set;}

        public string ColumnName {get;set;}

        public string TypeName {get;set;}

        public string Length {get;set;}

        public string Precision {get;set;}

        public string Scale {get;set;}

        public bool IsIdentity {get;set;}

        public bool IsPrimaryKey {get;set;}

        public bool Nullable { get; set; }

        public string DefaultVal { get; set; }

        public string Description { get; set; }

        public bool IsForeignKey { get; set; }

        public string CSType { get; set; }

        public string CSClassType { get; set; }

        public string CurVal { get; set; }


        /// <summary>
        /// Builds a one-line dump of fourteen properties for display; CurVal is not among them.
        /// </summary>
        public override string ToString()
        {
            return string.Format(" ColumnOrder:{0}, ColumnName:{1}, TypeName:{2}, Length:{3}, " +
                "Precision:{4}, Scale:{5}, IsIdentity:{6}, IsPrimaryKey:{7}, Nullable:{8}, DefaultVal:{9}, " +
                "Description:{10} IsForeignKey:{11} CSType:{12},CSClassType:{13} "
                , ColumnOrder, ColumnName, TypeName, Length,
                Precision, Scale, IsIdentity, IsPrimaryKey, Nullable, DefaultVal,
                Description, IsForeignKey, CSType, CSClassType);
        }

        /// <summary>
        /// Joins the ColumnName of each element with commas and no trailing comma. For columns Id
        /// and Name the result is "Id,Name"; an empty array gives "". A null element throws when
        /// its name is read.
        /// </summary>
        public static string GetSelectFields(params ColumnInfo[] ciArr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i].ColumnName);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Same join over plain names: ("Id","Name") gives "Id,Name".
        /// </summary>
        public static string GetSelectFields(params string[] ciArr)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < ciArr.Length; i++)
            {
                sb.Append(ciArr[i]);
                if (i < ciArr.Length - 1)
                {
                    sb.Append(",");
                }
            }
            return sb.ToString();
        }

    }
}
