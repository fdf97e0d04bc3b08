/*
 * A data table of draft rows, each linking a player id (pid) to an owner id (oid) under a
 * generated row id that serves as primary key, with lookups by player or owner and an XML loader.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace draftmng
{
    public class DraftData : DraftTable
    {
        public DraftData()
        {
            this.TableName = "DraftData";
            this.Columns.Add(COLUMN_IDENTIFY_NAME, Type.GetType("System.Int64"));
            this.Columns.Add("oid", Type.GetType("System.Int64"));
            this.Columns.Add("pid", Type.GetType("System.Int64"));
            this.PrimaryKey = new DataColumn[] { this.Columns[COLUMN_IDENTIFY_NAME] };
        }
        public void Add(long pid, long oid)
        {
            DataRow row = this.NewRow();
            // The row id comes from GetNewId; nothing here checks whether pid already has a row.
            row[COLUMN_IDENTIFY_NAME] = GetNewId();
            row["oid"] = oid;
            row["pid"] = pid;
            Rows.Add(row);
        }

        public DataRow FindPlayer(long pid)
        {
            return GetRowFromColumnName("pid", pid);
        }

        /// <summary>
        /// Removes only the row FindPlayer returns and does nothing when it returns null.
        /// </summary>
        public void RemovePlayer(long pid)
        {
            DataRow row = FindPlayer(pid);
            if (row != null)
            {
                this.Rows.Remove(row);
            }
        }

        public DataRow[] FindOwnerDrafts(long oid)
        {
            return GetRowsFromColumnName("oid", oid);
        }
        /// <summary>
        /// Replaces the caller's reference with a newly deserialized instance; dt must be non-null
        /// because its runtime type picks the serializer, and read or parse errors propagate.
        /// </summary>
        public static void LoadXMLToDataTable(ref DraftData dt, string xmlPath)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {

                // Gets the serializing object. 
                System.Xml.Serialization.XmlSerializer xs = new
                  System.Xml.Serialization.XmlSerializer(dt.GetType());

                // Deserializes the XML.
                dt = (DraftData)xs.Deserialize(fs);
            }
        }



    }
}
