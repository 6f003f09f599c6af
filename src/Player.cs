/*
 * Describes a team roster as a DataTable built from three parallel lists of internal names,
 * display texts and types, matched by position. The constructor names the columns after the
 * display texts and keys the table on the id column, and Data turns one row back into strings for
 * saving.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace npbdreader
{
    public class Player : DataTable
    {
        public const int COLUMN_IDENTIFY_INDEX = 0;
        public const string COLUMN_IDENTIFY_NAME = "id";

        public static List<string> ColumnNames ()
        {
            return new List<string>()
            {
                COLUMN_IDENTIFY_NAME,
                "pteam",
                "pclass",
                "pcategory",
                "pnumber",
                "pname",
                "pbirthday",
                "pheight",
                "pweight",
                "pthrow",
                "phits",
            };
        }

        /// <summary>
        /// These texts become the table's real column names, so their order must match ColumnNames
        /// and ColumnTypes; the first entry is the same "id" so the primary key lookup in the
        /// constructor finds it.
        /// </summary>
        public static List<string> ColumnTexts()
        {
            return new List<string>()
            {
                COLUMN_IDENTIFY_NAME,
                "チーム",
                "クラス",
                "守備位置",
                "背番号",
                "選手名",
                "生年月日",
                "身長",
                "体重",
                "投",
                "打",
            };
        }

        public static List<Type> ColumnTypes()
        {
            return new List<Type>()
            {
                Type.GetType("System.Int64"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.DateTime"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
                Type.GetType("System.String"),
            };
        }

        public Player(string strTableName)
        {
            this.TableName = strTableName;

            List<string> listNames = ColumnTexts();
            List<Type> listTypes = ColumnTypes();
            for (int i = 0; i < listNames.Count; i++)
            {
                // Each column gets the type at the same position, so only the id is Int64 and only
                // the birthday is DateTime.
                this.Columns.Add(listNames[i], listTypes[i]);
            }

            // With id as the primary key, adding a row whose id is null or already present throws,
            // so every row needs a fresh id.
            this.PrimaryKey = new DataColumn[1] { Columns[COLUMN_IDENTIFY_NAME] };
        }

        public List<string> Data(int index)
        {
            if (index >= Rows.Count)
            {
                return null;
            }

            List<string> listValues = new List<string>();
            DataRow row = Rows[index];
            foreach (DataColumn column in this.Columns)
            {
                // A DBNull date cell, which LoadLocal leaves behind when a date fails to parse,
                // is written as an empty string by the else branch.
                if (column.DataType == Type.GetType("System.DateTime") && !row.IsNull(column))
                {
                    DateTime dateTimeValue = (DateTime)row[column.ColumnName];
                    // The custom pattern yyyy/MM/dd is used, whose slashes stand for the current
                    // culture's date separator.
                    listValues.Add(dateTimeValue.ToString("yyyy/MM/dd"));
                }
                else
                {
                    // Strings pass through as they are, and the id becomes its decimal digits.
                    listValues.Add(row[column.ColumnName].ToString());
                }
            }
            return listValues;
        }
    }
}
