/*
 * Defines the owner table with a long primary key plus name and color text columns. It also looks
 * an owner up by key and reads a saved table back from an XML file through XmlSerializer.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
namespace draftmng
{
    public class DraftOwner : DraftTable
    {
        public DraftOwner()
        {
            this.TableName = "DraftOwner";
            this.Columns.Add(COLUMN_IDENTIFY_NAME, Type.GetType("System.Int64"));
            this.Columns.Add("name", Type.GetType("System.String"));
            this.Columns.Add("color", Type.GetType("System.String"));
            this.PrimaryKey = new DataColumn[] { this.Columns[COLUMN_IDENTIFY_NAME] };
        }

        public DataRow FindOwner(long oid)
        {
            // The id goes into the filter as a quoted literal; when no row matches, the method
            // returns null rather than throwing.
            DataRow[] rows = this.Select(string.Format("id = '{0}'", oid));
            if (rows.Length == 0) return null;
            return rows[0];
        }

        /// <summary>
        /// Through ref, the caller's variable is replaced by the newly deserialized instance. The
        /// file is opened read-only with shared write access, and FileMode.Open fails if it is
        /// missing.
        /// </summary>
        public static void LoadXMLToDataTable(ref DraftOwner dt, string xmlPath)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {

                // Gets the serializing object. 
                System.Xml.Serialization.XmlSerializer xs = new
                  System.Xml.Serialization.XmlSerializer(dt.GetType());

                // Deserializes the XML.
                dt = (DraftOwner)xs.Deserialize(fs);
            }
        }
    }
}
