/*
 * Base DataTable for the draft data, keyed by an "id" column. It computes the next free id from
 * the current maximum and finds rows by matching a column against a long value. It also writes the
 * whole table to an XML file with XmlSerializer, which DraftOwner.LoadXMLToDataTable reads back.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
namespace draftmng
{
    public class DraftTable : DataTable
    {
        public const int COLUMN_IDENTIFY_INDEX = 0;
        public const string COLUMN_IDENTIFY_NAME = "id";

        public long GetNewId()
        {
            // Selects the row whose id equals the column maximum. An empty table yields no rows
            // and the result stays 1; otherwise a maximum of 7 gives 8.
            DataRow[] rows = this.Select(string.Format("{0} = MAX({1})", COLUMN_IDENTIFY_NAME, COLUMN_IDENTIFY_NAME));
            long newid = 1;
            if (rows != null && rows.Length > 0)
            {
                newid = Convert.ToInt64(rows[0][COLUMN_IDENTIFY_NAME]) + 1;
            }
            return newid;
        }

        public DataRow GetRowFromId(long id)
        {
            return GetRowFromColumnName(COLUMN_IDENTIFY_NAME, id);
        }


        public DataRow GetRowFromColumnName(string strColumnName, long targetId)
        {
            // Only the first match is returned, or null when none matches; the column name goes
            // into the filter text exactly as given.
            DataRow[] rows = this.Select(string.Format("{0} = '{1}'", strColumnName, targetId));
            if (rows.Length == 0) return null;
            return rows[0];
        }
        public DataRow[] GetRowsFromColumnName(string strColumnName, long targetId)
        {
            return this.Select(string.Format("{0} = '{1}'", strColumnName, targetId));
        }
        /// <summary>
        /// FileMode.Create overwrites any existing file at the path.
        /// </summary>
        public void SaveDataTableToXML(string xmlPath)
        {

            // Gets the stream.
            using (System.IO.FileStream fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Create,
                                                                      System.IO.FileAccess.Write,
                                                                      System.IO.FileShare.ReadWrite))
            {
                // Gets the serializing object. 
                System.Xml.Serialization.XmlSerializer xs = new
                                                                 System.Xml.Serialization.XmlSerializer(this.GetType());

                // Serializes to XML.
                xs.Serialize(fs, this);
            }
        }
    }
}
