/*
 * Stores a list of entries, each pairing a long key with a list of longs, and round-trips it to an
 * XML file with XmlSerializer. Saving writes the list itself. Loading reads a plain list and
 * copies its entries into an existing instance, so callers keep their reference.
 */
using System;
using System.Collections.Generic;

using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace draftmng
{
    public class ConflictData : List<KeyAndValue<long, List<long>>>
    {
        /// <summary>
        /// Creates or truncates the file at xmlPath and writes every entry; serialization errors
        /// are rethrown unchanged.
        /// </summary>
        public void SaveDataTableToXML(string xmlPath)
        {

            // Gets the stream.
            using (System.IO.FileStream fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Create,
                                                                      System.IO.FileAccess.Write,
                                                                      System.IO.FileShare.ReadWrite))
            {
                try
                {
                    // Gets the serializing object. 
                    System.Xml.Serialization.XmlSerializer xs = new
                                                                 System.Xml.Serialization.XmlSerializer(typeof(List<KeyAndValue<long, List<long>>>));

                    // Serializes to XML.
                    xs.Serialize(fs, this);
                }
                catch(Exception)
                {
                    throw;
                }
            }
        }
        /// <summary>
        /// Failures opening the file propagate, but any error while deserializing is swallowed and
        /// cd keeps its earlier contents.
        /// </summary>
        public static void LoadXMLToDataTable(ref ConflictData cd, string xmlPath)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(xmlPath, System.IO.FileMode.Open,
                                          System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                try
                {
                    // Gets the serializing object. 
                    System.Xml.Serialization.XmlSerializer xs = new
                      System.Xml.Serialization.XmlSerializer(typeof(List<KeyAndValue<long, List<long>>>));

                    // Deserializes the XML.
                    List<KeyAndValue<long, List<long>>> obj = (List<KeyAndValue<long, List<long>>>)xs.Deserialize(fs);
                    // Clearing first makes the file replace cd's entries instead of appending to
                    // them.
                    cd.Clear();
                    foreach (var data in obj)
                    {
                        cd.Add(data);
                    }
                }
                catch (Exception)
                {
                    return;
                }
            }
        }
    }
}
