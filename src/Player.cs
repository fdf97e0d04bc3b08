/*
 * A DataTable whose schema comes from a list of column descriptions, each pairing a column name
 * with a display text and a type. SetColumns turns that list into real columns in list order and
 * makes the "id" column the primary key. The text and name lookups translate between header texts
 * and column names, and Data renders one row as strings for export.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace draftmng
{
    public class Player : DataTable
    {
        public class ColumnInfo
        {
            public string NAME { get; set; }
            public string TEXT { get; set; }
            public Type TYPE { get; set; }
        }

        public const int COLUMN_IDENTIFY_INDEX = 0;
        public const string COLUMN_IDENTIFY_NAME = "id";

        /// <summary>
        /// Subclasses fill this list. Its order is the column order, and Team indexes it by
        /// position.
        /// </summary>
        protected List<ColumnInfo> _columns = new List<ColumnInfo>();

        public List<ColumnInfo> ColumnInfos
        {
            get
            {
                return _columns;
            }
        }

        public Type ColumnType(string name)
        {
            ColumnInfo item = _columns.Find(item2 => item2.NAME.Equals(name));
            if (item != null)
            {
                return item.TYPE;
            }
            return null;
        }

        /// <summary>
        /// Existing columns are dropped first. The key column is looked up by the name "id", so one
        /// description must use that name.
        /// </summary>
        protected void SetColumns()
        {
            Columns.Clear();

            for (int i = 0; i < _columns.Count; i++)
            {
                Columns.Add(_columns[i].NAME, _columns[i].TYPE );
            }

            if( Columns.Count > 0)
            {
                this.PrimaryKey = new DataColumn[] { Columns[COLUMN_IDENTIFY_NAME] };
            }
        }

        /// <summary>
        /// Both lookups compare exactly and return the first match, or an empty string when there
        /// is none.
        /// </summary>
        public string ColumnTextToName(string text )
        {
            int index = -1;
            if( ( index = _columns.FindIndex(item => item.TEXT.Equals(text)) ) >= 0)
            {
                return _columns[index].NAME;
            }
            return string.Empty;
        }

        public string ColumnNameToText(string name)
        {
            int index = -1;
            if ((index = _columns.FindIndex(item => item.NAME.Equals(name))) >= 0)
            {
                return _columns[index].TEXT;
            }
            return string.Empty;
        }

        public DataRow FindPlayer(long pid)
        {
            // Returns the first row whose id matches, or null when no row has that id.
            DataRow[] rows = this.Select(string.Format("id = '{0}'", pid));
            if(rows.Length > 0)
            {
                return rows[0];
            }
            return null;
        }

        /// <summary>
        /// Returns null when index is past the last row. Values come out in the table's column
        /// order, which is the header order SaveCSV writes when the columns were built by
        /// SetColumns.
        /// </summary>
        public List<string> Data(int index)
        {
            if (index >= this.Rows.Count)
            {
                return null;
            }

            List<string> listData = new List<string>();

            // PlayerDBから選手データを抽出
            DataRow dr = this.Rows[index];

            foreach (DataColumn col in this.Columns)
            {
                // Dates are written as "yyyy/MM/dd", where '/' is the current culture's date
                // separator. Other values use ToString, so DBNull becomes an empty string.
                if( col.DataType == Type.GetType("System.DateTime"))
                {
                    DateTime dt = (DateTime)dr[col.ColumnName];
                    listData.Add( dt.ToString("yyyy/MM/dd"));
                }
                else
                {
                    listData.Add(dr[col.ColumnName].ToString());
                }
            }

            return listData;
        }
    }
}
