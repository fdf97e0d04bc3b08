/*
 * Keeps one DataTable of draft entries per turn, with a 1-based Turn cursor that picks the current
 * table through Entry. Next moves the cursor forward and appends a fresh table from NewTable once
 * it passes the end, while Prev moves back but stops at 1. IsOwnerEntry, AddEntry and RemoveEntry
 * act only on the current turn's table and do nothing when UseTurn is false. IsConflict and
 * Conflict look for entries in that table that share a pid. The whole object is saved to and
 * loaded from XML with XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace draftmng
{
    [Serializable()]
    public class DraftTurn
    {
        private bool _isUseTurn = true;

        public bool UseTurn
        {
            get { return _isUseTurn; }
            set { _isUseTurn = value; }
        }

        private int _turn = 1;

        public int Turn
        {
            get { return _turn; }
            set { _turn = value; }
        }

        private List<DataTable> _listEntry = new List<DataTable>();

        public List<DataTable> EntryList
        {
            get { return _listEntry; }
            set { _listEntry = value; }
        }

        /// <summary>
        /// True only when the cursor sits on the last table: with 3 tables, Turn 3 gives true and
        /// Turn 2 gives false.
        /// </summary>
        public bool IsLatestTurn()
        {
            if (_turn == _listEntry.Count)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int LatestTurn
        {
            // This is a 0-based index, unlike the 1-based Turn. With 3 tables it is 2, so
            // LatestEntry reads the same table that Entry reads at Turn 3.
            get { return _listEntry.Count - 1; }
        }

        public DataTable LatestEntry
        {
            get { return _listEntry[LatestTurn]; }
        }

        public DataTable Entry
        {
            // Turn 1 maps to index 0. A Turn set through the setter to a value beyond the table
            // count makes this throw ArgumentOutOfRangeException.
            get { return _listEntry[_turn - 1]; }
        }

        // 前のターンに戻る
        public void Prev()
        {
            if (Turn > 1)
            {
                Turn--;
            }
        }

        // 次のターンに進む
        public bool Next()
        {
            Turn++;
            // A new table is added only when the cursor passes the end. With 2 tables, going from
            // Turn 2 to 3 appends a table and returns true, while going from 1 to 2 just moves and
            // returns false.
            if (_listEntry.Count < Turn)
            {
                _listEntry.Add(NewTable());
                return true;
            }
            return false;
        }

        // ヘッダー列の文字を返す
        public List<string> GetHeaderText()
        {
            // Entryテーブルのdefine
            return new List<string>
            {
                "oid",
                "pid",
                "オーナー",
                "選手名"
            };
        }

        // ヘッダー列の表示非表示を返す
        public List<bool> GetHeaderVisible()
        {
            // Entryテーブルのdefine
            return new List<bool>
            {
                false,
                false,
                true,
                true,
            };
        }

        public DraftTurn()
        {
            // The first table is created here so that Entry is usable at Turn 1.
            _listEntry.Add(NewTable());
        }

        // ドラフトのエントリーテーブルを作成する
        public DataTable NewTable()
        {
            var entry = new DataTable();
            entry.TableName = "Entry";
            entry.Columns.Add("oid", Type.GetType("System.Int64"));
            entry.Columns.Add("pid", Type.GetType("System.Int64"));
            entry.Columns.Add("oname", Type.GetType("System.String"));
            entry.Columns.Add("pname", Type.GetType("System.String"));
            // With oid as the key, each owner can hold only one row per turn, and adding a second
            // row with the same oid throws ConstraintException.
            entry.PrimaryKey = new DataColumn[] { entry.Columns["oid"] };
            return entry;
        }

        // 既にエントリー済みか？
        // ターン制を使用していない場合は、必ずnullが返る。
        public DataRow IsOwnerEntry(Int64 oid)
        {
            if (UseTurn == false)
            {
                return null;
            }
            DataRow[] rows = Entry.Select($"oid = '{oid}'");
            if (rows.Length == 0)
            {
                return null;
            }
            return rows[0];
        }

        // 選手被りをしているか？ ターン制を使用していない場合は、falseが返る。
        public bool IsConflict()
        {
            DataView dv = new DataView(Entry);
            // Collapses rows to distinct pids. For pids 10, 10, 20 and 30 there are 3 distinct
            // rows against 4 entries, so a shared pick is reported.
            var dt = dv.ToTable("DistinctTable", true, new string[] { "pid" });
            if (dt.Rows.Count != Entry.Rows.Count)
            {
                return true;
            }
            return false;
        }

        // 選手被りをしている場合に、選手被りをデータを返す。 ターン制を使用していない場合は、空が返る。
        public ConflictData Conflict()
        {
            ConflictData cData = new ConflictData();
            foreach (DataRow er	 in Entry.Rows)
            {
                Int64 pid = Convert.ToInt64(er["pid"]);
                DataRow[] rows = Entry.Select($"pid = '{pid}'");
                if (rows.Length >= 2)
                {
                    // Every row of a shared pid finds the same group, so this check records each
                    // pid once. If owners 1 and 2 both pick pid 10, the result is the single item
                    // (10, [1, 2]).
                    if (cData.FindIndex(kav => kav.Key == pid) < 0)
                    {
                        List<Int64> oids = new List<Int64>();
                        foreach (var row in rows)
                        {
                            oids.Add(Convert.ToInt64(row["oid"]));
                        }
                        cData.Add(new KeyAndValue<Int64, List<long>>(pid, oids));
                    }
                }
            }
            return cData;
        }

        public void AddEntry(Int64 oid, Int64 pid, string oname, string pname)
        {
            if (UseTurn == false)
            {
                return;
            }
            DataRow row = Entry.NewRow();
            row["oid"] = oid;
            row["pid"] = pid;
            row["oname"] = oname;
            row["pname"] = pname;
            Entry.Rows.Add(row);
        }

        public void RemoveEntry(Int64 oid)
        {
            if (UseTurn == false)
            {
                return;
            }
            // Because oid is the key, this finds at most one row.
            DataRow[] rows = Entry.Select($"oid = '{oid}'");
            foreach (DataRow row in rows)
            {
                Entry.Rows.Remove(row);
            }
        }

        public static void LoadFromXmlFile(ref DraftTurn drt, string path)
        {
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                // The serializer is built from the type of the passed-in instance, so drt must not
                // be null. The ref argument is then replaced with a new instance.
                XmlSerializer serializer = new XmlSerializer(drt.GetType());
                drt = (DraftTurn)serializer.Deserialize(fs);
                // The new instance's constructor has already added an empty table, and the saved
                // tables come after it in the list, so that leading table is dropped.
                drt._listEntry.RemoveAt(0);
            }
        }

        public bool SaveToXmlFile(string path)
        {
            // FileMode.Create overwrites any existing file. The method returns true whenever no
            // exception is thrown.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write, FileShare.ReadWrite))
            {
                XmlSerializer serializer = new XmlSerializer(GetType());
                serializer.Serialize(fs, this);
            }
            return true;
        }
    }
}
