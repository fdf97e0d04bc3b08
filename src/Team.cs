/*
 * Loads the players of one team into a Player table, either from one of two kinds of web roster
 * page or from a tab-separated file saved earlier, and writes the table out again. The page type
 * chosen in the constructor decides the text encoding, which Player subclass the NAME setter
 * creates, and which parser LoadWeb runs. NAME must therefore be set after construction and before
 * any load or save, because those use the table directly. Parsers fill rows by position in the
 * column list and take each id from AutoincrementIdentify. SaveCSV and LoadLocal form a round trip
 * through a per-team file, while SaveDBCSV writes CSV files with lookup tables for chosen columns.
 */
using System;
using System.Collections.Generic;
using System.Text;
using HtmlAgilityPack;
using System.Data;
using System.IO;

namespace draftmng
{
    public class Team
    {
        public enum WebPageType
        {
            NPB,                // NPB公式サイト

            PAWAPRO_2016_1_11   // v1.2 非公式Wiki
        }

        /// <summary>
        /// UTF-8 is the default, and the constructor switches the PAWAPRO type to Shift-JIS. The
        /// encoding is used only for web loads; the local fallback and the CSV files use UTF-8
        /// without a BOM.
        /// </summary>
        private Encoding _encoding = System.Text.Encoding.GetEncoding("UTF-8");
        private string   _name = string.Empty;
        private Player   _players = null;                   // 球団所属選手情報
        private string   _htmlData = string.Empty;

        public WebPageType TYPE { get; set; }               // Webページの種類
        public string HOST { get; set; }                    // ホスト名
        public string DIR { get; set; }                     // Directory
        public string PAGE { get; set; }                    // ページ指定
        public Encoding ENCODING
        {
            get
            {
                return _encoding;
            }
            set
            {
                _encoding = value;
            }
        }
        public string NAME
        {
            get
            {
                return _name;
            }
            // Setting the name discards the current table and creates an empty one of the subclass
            // that matches TYPE, so any loaded rows are lost. For a TYPE outside the two cases the
            // table stays null.
            set
            {
                _name = value;
                _players = null;
                switch( TYPE )
                {
                    case WebPageType.NPB:
                        _players = new NPBPlayer(_name);
                        break;
                    case WebPageType.PAWAPRO_2016_1_11:
                        _players = new Ppro2016_1_11Player(_name);
                        break;
                }
            }
        }
        public Player PLAYERS
        {
            get
            {
                return _players;
            }
        }

        /// <summary>
        /// Only the encoding depends on the type here. The table is created later, by the NAME
        /// setter.
        /// </summary>
        public Team(WebPageType type)
        {
            TYPE = type;

            switch(TYPE)
            {
                case WebPageType.NPB:
                    break;

                case WebPageType.PAWAPRO_2016_1_11:
                    ENCODING = System.Text.Encoding.GetEncoding("shift-jis");
                    break;
            }
        }

        /// <summary>
        /// Returns false when PAGE is empty, when neither the web nor the local fallback can be
        /// read, or for an unknown TYPE. The table is cleared first, so it is empty after any of
        /// these failures.
        /// </summary>
        public bool LoadWeb()
        {
            _players.Rows.Clear();
            if ( string.IsNullOrEmpty(PAGE))
            {
                return false;
            }

            HtmlDocument htmlDoc = null;
            try
            {
                UriBuilder ub = new UriBuilder("http", HOST, 80, DIR + "/" + PAGE);
                var web = new HtmlWeb() { OverrideEncoding = this.ENCODING };
                htmlDoc = web.Load(ub.Uri.ToString());
            }
            catch
            {
                // Any web failure falls back to treating PAGE as a local file path read as UTF-8,
                // so a saved copy of a page can be parsed offline.
                try
                {
                    Encoding utf8 = new System.Text.UTF8Encoding(false);
                    StreamReader sr = new StreamReader(PAGE, utf8 );
                    string strLine = sr.ReadToEnd();
                    sr.Close();

                    htmlDoc = new HtmlDocument();
                    htmlDoc.OptionAutoCloseOnEnd = false;
                    htmlDoc.OptionCheckSyntax = false;
                    htmlDoc.OptionFixNestedTags = true;
                    htmlDoc.LoadHtml(strLine);
                }
                catch
                {
                    return false;
                }
            }

            // This is set before any query so SelectNodes returns an empty collection instead of
            // null. The parsers depend on this where they read Count or iterate results without
            // null checks.
            htmlDoc.OptionEmptyCollection = true;      // 見つからないときは null ではなく空のコレクション
            switch( TYPE )
            {
                case WebPageType.NPB:
                    AnalyzeHtml_NPB(htmlDoc);
                    break;

                case WebPageType.PAWAPRO_2016_1_11:
                    AnalyzeHtml_PAWAPRO_2016_1_11(htmlDoc);
                    break;

                default:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Roster pages of this type list one heading per position group, each followed by a
        /// matching table. Headings and tables are paired by their order in the page.
        /// </summary>
        private void AnalyzeHtml_NPB(HtmlDocument htmlDoc)
        {
            // <div class="contents"> … <div class="contents"> までを c1 に格納
            HtmlAgilityPack.HtmlNode c1 = htmlDoc.DocumentNode.SelectSingleNode("//div[@class=\"contents\"]");

            if (c1 != null)
            {
                // <div class="rosterSub">を探して　■ を削除
                HtmlNodeCollection rosterSubs = c1.SelectNodes("//div[@class=\"rosterSub\"]");
                if (rosterSubs != null)
                {
                    List<string> listPositions = new List<string>();
                    foreach (HtmlNode rosterSub in rosterSubs)
                    {
                        listPositions.Add(rosterSub.InnerText.Replace("■", "").Trim());
                    }

                    // roster1 <table class="rosterlisttbl">
                    HtmlNodeCollection rosters = c1.SelectNodes("//table[@class=\"rosterlisttbl\"]");
                    // If the counts differ, positions cannot be paired with tables and nothing is
                    // added.
                    if (rosters.Count == listPositions.Count)
                    {
                        List<Player.ColumnInfo> columns = _players.ColumnInfos;

                        for (int i = 0; i < rosters.Count; i++)
                        {
                            HtmlNode roster = rosters[i];
                            string position = listPositions[i];
                            string strSection = string.Empty;

                            // <table><tbody><tr>
                            foreach (HtmlNode tr in roster.SelectNodes(".//tr[@class=\"rosterMainHead\" or @class=\"rosterPlayer\"]"))
                            {
                                // <th></th>
                                if (tr.Attributes["class"].Value.Equals("rosterMainHead"))
                                {
                                    // Head rows only update the detailed position, which then
                                    // applies to the player rows that follow in the same table.
                                    HtmlAgilityPack.HtmlNode node = tr.SelectSingleNode("th[@class=\"rosterPos\"]");
                                    if (node != null)
                                    {
                                        strSection = node.InnerText;
                                    }
                                    continue;
                                }

                                // <td></td> <th></th>
                                HtmlNodeCollection tdth = tr.SelectNodes("th|td");
                                // Rows with four or fewer cells are skipped. A row becomes a
                                // player only when its third cell parses as a date such as
                                // "1990.04.01", which filters out rows that are not player
                                // entries.
                                if( tdth != null && tdth.Count > 3 )
                                {
                                    DateTime birthday;
                                    if( DateTime.TryParseExact( tdth[2].InnerText, "yyyy.MM.dd", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None, out birthday) == true)
                                    {
                                        DataRow playerRow = _players.NewRow();
                                        // The row is filled by position in the column list, so the
                                        // table's column descriptions must list at least eleven
                                        // columns in this order.
                                        playerRow[columns[0].NAME] = AutoincrementIdentify.Instance.NewID;     // 連番ID
                                        playerRow[columns[1].NAME] = NAME;                                  // 所属球団
                                        playerRow[columns[2].NAME] = position;                              // ポジション（外野手、投手など）
                                        playerRow[columns[3].NAME] = strSection;                            // ポジション詳細（捕手、中継ぎなど）
                                        playerRow[columns[4].NAME] = tdth[0].InnerText;                     // 背番号
                                        playerRow[columns[5].NAME] = tdth[1].InnerText;                     // 名前　姓＋空白＋名
                                        playerRow[columns[6].NAME] = birthday;                              // 誕生日（日付型）
                                        // Cells 3 to 6 are copied only for rows with at least
                                        // eight cells; shorter rows get empty strings in those
                                        // four columns.
                                        playerRow[columns[7].NAME] = (tdth.Count < 8) ? string.Empty : tdth[3].InnerText;
                                        playerRow[columns[8].NAME] = (tdth.Count < 8) ? string.Empty : tdth[4].InnerText;
                                        playerRow[columns[9].NAME] = (tdth.Count < 8) ? string.Empty : tdth[5].InnerText;   
                                        playerRow[columns[10].NAME] = (tdth.Count < 8) ? string.Empty : tdth[6].InnerText;
                                        _players.Rows.Add(playerRow);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Parses the wiki-format page. Each &lt;p&gt; with a non-empty id holds &lt;b class="if
        /// w"&gt; entries: their c1 part carries position classes, name and number, and their c2
        /// part carries throwing and batting sides.
        /// </summary>
        private void AnalyzeHtml_PAWAPRO_2016_1_11(HtmlDocument htmlDoc)
        {
            // Maps each position letter in a name's class list to a position label. A letter
            // outside these five keys makes the lookup throw KeyNotFoundException, which
            // propagates out of LoadWeb.
            Dictionary<char, string> dicPositions = new Dictionary<char, string>()
            {
                { 'p', "投手（先発）" },
                { 'r', "投手（リリーフ）" },
                { 'c', "捕手" },
                { 'i', "内野手" },
                { 'o', "外野手" }
            };

            // <div>を探して　id="databody"
            HtmlAgilityPack.HtmlNode c1 = htmlDoc.DocumentNode.SelectSingleNode("//div[@id=\"databody\"]");
            if (c1 != null)
            {
                // id を持つ <p> を横断
                HtmlNodeCollection rosters = c1.SelectNodes("//p");
                if (rosters != null)
                {
                    List<Player.ColumnInfo> columns = _players.ColumnInfos;

                    for (int i = 0; i < rosters.Count; i++)
                    {
                        HtmlNode roster = rosters[i];
                        HtmlAttribute attribute = roster.Attributes["id"];
                        // Paragraphs without an id are skipped.
                        if (attribute != null && !string.IsNullOrEmpty(attribute.Value))
                        {
                            // <B>
                            foreach( HtmlNode nameDatas in roster.SelectNodes("b"))
                            {
                                attribute = nameDatas.Attributes["class"];
                                if(attribute != null && !string.IsNullOrEmpty(attribute.Value))
                                {
                                    // classが "if w" の<B> を探して、その配下のb[@class=\"c1\"]だけをみていく
                                    if(attribute.Value.Equals("if w"))
                                    {
                                        // class 1 <B>を探す
                                        // <B class="nm pr c r">野球　太郎</B>
                                        // attribute.Value = "nm pr c r"; positionStr = "pr c r";
                                        // innerText = "野球　太郎";
                                        HtmlNodeCollection b1 = nameDatas.SelectNodes("b[@class=\"c1\"]");
                                        // Only the first c1 element is used. Its first nested <b>
                                        // must carry the class list as its first attribute, and
                                        // its second nested <b> holds the number.
                                        if( b1.Count > 0)
                                        {
                                            HtmlNodeCollection b1b = b1[0].SelectNodes("b");
                                            if (b1b.Count >= 2)
                                            {
                                                DataRow playerRow = _players.NewRow();
                                                playerRow[columns[0].NAME] = AutoincrementIdentify.Instance.NewID;     // 連番ID
                                                playerRow[columns[1].NAME] = NAME;                                      // 所属球団

                                                // Trace: class "nm pr c" loses "nm " and then its
                                                // spaces to give "prc", which becomes
                                                // "投手（先発）,投手（リリーフ）,捕手". A repeated letter repeats
                                                // its label.
                                                string posStr = b1b[0].Attributes[0].Value.Replace("nm ", "").Replace(" ", "");
                                                string strPos = string.Empty;
                                                foreach (char c in posStr)
                                                {
                                                    if( !string.IsNullOrEmpty(strPos))
                                                    {
                                                        strPos += ",";
                                                    }
                                                    strPos += dicPositions[c];
                                                }

                                                // In this layout column 2 receives the player's name
                                                // and column 3 the joined positions, unlike the
                                                // other parser. The column descriptions of this page
                                                // type's table must follow that order.
                                                playerRow[columns[2].NAME] = b1b[0].InnerText;

                                                playerRow[columns[3].NAME] = strPos;

                                                playerRow[columns[4].NAME] = b1b[1].InnerText;      // 背番号

                                                // class 2 <B>　を探す
                                                // <B class="c2"><B>右</B><B>左</B>/左扱</B>
                                                HtmlNodeCollection b2 = nameDatas.SelectNodes("b[@class=\"c2\"]");
                                                if(b2.Count > 0)
                                                {
                                                    HtmlNodeCollection b2b = b2[0].SelectNodes("b");
                                                    if(b2b.Count >= 2)
                                                    {
                                                        // For text of four or more characters, such as
                                                        // "右投左打", the first character goes to column 5 and
                                                        // the third to column 6. Shorter text leaves both
                                                        // columns unset.
                                                        string strThrowBat = b2b[1].InnerText;
                                                        if (strThrowBat.Length >= 4)
                                                        {
                                                            playerRow[columns[5].NAME] = strThrowBat.Substring(0, 1);
                                                            playerRow[columns[6].NAME] = strThrowBat.Substring(2, 1);
                                                        }
                                                    }
                                                }

                                                // The row is added even when the c2 part is missing.
                                                _players.Rows.Add(playerRow);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads "&lt;NAME&gt;.csv" from the folder as tab-separated UTF-8 whose first line holds
        /// column texts as SaveCSV writes them. Returns false, with the table emptied, when the
        /// folder is missing or any read or conversion fails.
        /// </summary>
        public bool LoadLocal(string strFolderPath)
        {
            _players.Rows.Clear();
            if(Directory.Exists(strFolderPath) == false)
            {
                return false;
            }

            string file = Path.Combine(strFolderPath, this.NAME + ".csv");

            Encoding utf8 = new System.Text.UTF8Encoding(false);
            try
            {
                using (StreamReader sr = new StreamReader(file, utf8, false))
                {
                    DataTable tmpDB = new DataTable();
                    bool isFirstLine = true;
                    while (sr.Peek() >= 0)
                    {
                        // Each line is split on tabs only, with no quoting, so a value that
                        // contains a tab shifts the later fields.
                        string[] csvData = sr.ReadLine().Split(new char[] { '\t' });
                        if (isFirstLine)
                        {
                            foreach (string datName in csvData)
                            {
                                // Header texts are turned back into column names and types, so
                                // each value is converted to its column's type as the row is
                                // built.
                                string name = _players.ColumnTextToName(datName);
                                tmpDB.Columns.Add(name, _players.ColumnType(name));
                            }
                            isFirstLine = false;
                        }
                        else if(tmpDB.Columns.Count > 0 && csvData.Length > 0 )
                        {
                            DataRow csvRow = tmpDB.NewRow();
                            // A short line leaves its missing trailing columns null, and fields
                            // beyond the header are dropped.
                            for (int i = 0; i < tmpDB.Columns.Count; i++)
                            {
                                if( i < csvData.Length)
                                {
                                    csvRow[i] = csvData[i];
                                }
                            }
                            tmpDB.Rows.Add(csvRow);
                        }
                    }
                    sr.Close();

                    // Rows are copied by column name, so the file must contain every table column
                    // except id. The file's id is replaced by a new one, and a missing column
                    // throws, so the method returns false.
                    foreach(DataRow row in tmpDB.Rows)
                    {
                        DataRow playerRow = _players.NewRow();
                        foreach(DataColumn col in _players.Columns)
                        {
                            if( col.ColumnName.Equals(Player.COLUMN_IDENTIFY_NAME))
                            {
                                playerRow[Player.COLUMN_IDENTIFY_NAME] = AutoincrementIdentify.Instance.NewID;
                            }
                            else
                            {
                                playerRow[col.ColumnName] = row[col.ColumnName];
                            }
                        }
                        _players.Rows.Add(playerRow);
                    }
                }
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes the header as column texts and then each row through Player.Data, tab-separated
        /// with CRLF, so LoadLocal can read it back. Dates come out as "yyyy/MM/dd".
        /// </summary>
        public bool SaveCSV(string strFolderPath)
        {
            if (Directory.Exists(strFolderPath) == false)
            {
                return false;
            }
            string file = Path.Combine(strFolderPath, this.NAME + ".csv");

            Encoding utf8 = new System.Text.UTF8Encoding(false);
            try
            {
                using (StreamWriter sw = new StreamWriter(file, false, utf8))
                {
                    List<string> textNames = new List<string>();
                    foreach( Player.ColumnInfo column in _players.ColumnInfos)
                    {
                        textNames.Add(column.TEXT);
                    }

                    // The header uses display texts, which LoadLocal maps back to names.
                    sw.Write(string.Join("\t", textNames.ToArray()) + "\r\n");

                    for (int i = 0; i < _players.Rows.Count; i++)
                    {
                        sw.Write(string.Join("\t", _players.Data(i)) + "\r\n");
                    }
                    sw.Close();
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one lookup file per selected column plus players.csv. In players.csv, selected
        /// columns hold a 1-based id into their lookup file, columns listed in listIntegerIndexes
        /// are written bare, and the rest are quoted. Indexes are positions in the column list and
        /// are reused as positions in the table's columns; these line up when the columns were
        /// built by SetColumns.
        /// </summary>
        public bool SaveDBCSV(string strFolderPath, List<int> listSelectIndexes, List<int> listIntegerIndexes)
        {
            if (Directory.Exists(strFolderPath) == false)
            {
                return false;
            }

            Encoding utf8 = new System.Text.UTF8Encoding(false);

            List<Player.ColumnInfo> columns = _players.ColumnInfos;
            List<DataTable> selectBufTables = new List<DataTable>();

            // selectIndexのDataTable作成とCSV出力
            for (int i = 0; i < listSelectIndexes.Count; i++)
            {
                int idx = listSelectIndexes[i];
                string name = columns[idx].NAME;

                string file = Path.Combine(strFolderPath, name + ".csv");

                // Builds a table of the distinct values of that column, one row each. The row
                // order of this table defines the ids written below.
                DataTable tmpDB = _players.DefaultView.ToTable(name, true, new string[]{ name } );
                // The sort gives the view a key so FindRows can look values up. It does not
                // reorder Rows, which both files use.
                tmpDB.DefaultView.Sort = name;
                selectBufTables.Add(tmpDB);
                try
                {
                    using (StreamWriter sw = new StreamWriter(file, false, utf8))
                    {
                        sw.Write("\"id\",\"" + columns[idx].TEXT + "\"\n");
                        for (int j = 0; j < tmpDB.Rows.Count; j++)
                        {
                            // Ids run from 1 in the row order of the distinct table.
                            sw.Write((1 + j).ToString() + ",\"" + tmpDB.Rows[j][name] + "\"\r\n");
                        }
                        sw.Close();
                    }
                }
                catch
                {
                    return false;
                }
            }

            string playerFile = Path.Combine(strFolderPath, "players.csv");
            try
            {
                using (StreamWriter sw = new StreamWriter(playerFile, false, utf8))
                {
                    string columnNames = string.Empty;
                    foreach( Player.ColumnInfo info in columns)
                    {
                        if( !string.IsNullOrEmpty(columnNames))
                        {
                            columnNames += ",";
                        }

                        // Header names are the column names, not the display texts that SaveCSV
                        // uses.
                        columnNames += "\"" + info.NAME + "\"";
                    }
                    sw.Write(columnNames + "\r\n");

                    for (int i = 0; i < _players.Rows.Count; i++)
                    {
                        string rowStr = string.Empty;
                        DataRow row = _players.Rows[i];
                        // playerDB部分
                        for (int j = 0; j < _players.Columns.Count; j++)
                        {
                            if( j != 0)
                            {
                                rowStr += ",";
                            }

                            string colData = row[j].ToString();
                            // pos is the column's place in listSelectIndexes, which matches the
                            // place of its distinct table in selectBufTables because both were
                            // built in the same loop.
                            int pos = listSelectIndexes.IndexOf(j);
                            if (pos >= 0)
                            {
                                // The row's value is found in the sorted view and mapped back to
                                // its index in Rows, so the written number matches the id in the
                                // lookup file. For example, if the distinct rows are 投手 then 捕手, a
                                // 捕手 player gets 2.
                                int idx = selectBufTables[pos].Rows.IndexOf(selectBufTables[pos].DefaultView.FindRows(row[j])[0].Row);
                                rowStr += (1 + idx).ToString();
                            }
                            else if (listIntegerIndexes.Contains(j))
                            {
                                // Integer columns are written as their ToString text without
                                // quotes.
                                rowStr += colData;
                            }
                            else
                            {
                                // Other values are wrapped in double quotes as they are.
                                rowStr += "\"" + colData + "\"";
                            }
                        }
                        sw.Write(rowStr + "\r\n");
                    }
                    sw.Close();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
