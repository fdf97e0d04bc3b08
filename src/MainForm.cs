/*
 * Runs a draft session over a player list. Players are loaded from web pages or local files into
 * one merged table and shown in a grid with a filter row. Owners enter one pick per turn, and the
 * state is published as static HTML through an embedded HTTP server. Picks come either from the
 * grid's owner context menu or from a web request handled by WebEntry; both go through Entry and
 * land in _draftTurn. Advancing with btnNext copies the turn's entries into _draftData, which
 * marks those players as acquired. The Mode property decides which command buttons work, and
 * CheckEntryState recomputes the turn buttons after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

using HtmlAgilityPack;
using HtmlDocument = HtmlAgilityPack.HtmlDocument;

namespace draftmng
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Single-table DataSet holding the unfiltered player table. ClearFilter rebinds
        /// dataGridView1 to it after SetFilter has swapped in a filtered DataView.
        /// </summary>
        private DataSet _ds = null;

        /// <summary>
        /// Folder chosen on load, save or server start. While it is empty, OutputHtml writes
        /// nothing. The web pages go to its webroot subfolder.
        /// </summary>
        private string _projectPath = string.Empty;

        /// <summary>
        /// Owners table whose id, name and color columns feed the context-menu items, page links
        /// and row colors. btnLoad and btnOwnerSetting replace the whole instance, so any reference
        /// to the old one goes stale.
        /// </summary>
        private DraftOwner _draftOwner = new DraftOwner();

        /// <summary>
        /// Acquired players, each with its owning oid. When FindPlayer returns a row, Entry refuses
        /// that player. A negative oid marks a conflicted player.
        /// </summary>
        private DraftData _draftData = new DraftData();

        /// <summary>
        /// Entries of the current turn; Entry allows each owner at most one. When the turn closes,
        /// btnNext copies them into _draftData.
        /// </summary>
        private DraftTurn _draftTurn = new DraftTurn();

        /// <summary>
        /// Serves the webroot folder. OutputHtml clears and refills its page map, and it registers
        /// turn.html with WebEntry as that page's query handler.
        /// </summary>
        private HttpServer _httpServer = new HttpServer();

        /// <summary>
        /// Kept for the form's lifetime so the last search text is still there for F3 and Shift+F3
        /// after the dialog closes.
        /// </summary>
        private InputTextForm searchForm = new InputTextForm();

        /// <summary>
        /// Null until the first ReadTeamData. Index 0 is the merged all-teams team, which the
        /// grids, pages and entries read from.
        /// </summary>
        private List<Team> _listTeam;

        /// <summary>
        /// Backing field of Mode. CheckEntryState, Entry and the owner-grid menu read it directly.
        /// </summary>
        private ActionMode _mode;

        #region 検索用定数
        /// <summary>
        /// Subfolder of _projectPath that receives every generated page and is the folder handed to
        /// the server.
        /// </summary>
        private const string WEBROOT = "webroot";

        /// <summary>
        /// Owner id for a conflicted pick. The draft-data checks in OutputAllPlayerHtml and
        /// ApplyOwnerColor treat any negative oid this way.
        /// </summary>
        private const long OWNER_CONFLICT = -1;

        #endregion

        /// <summary>
        /// Decides which buttons are enabled. _mode is assigned only inside the Mode setter, so the
        /// button states follow every change.
        /// </summary>
        private enum ActionMode
        {
            /// <summary>
            /// 初期状態
            /// </summary>
            Mode_None,

            /// <summary>
            /// 表示モード
            /// </summary>
            Mode_View,

            /// <summary>
            /// ドラフトモード
            /// </summary>
            Mode_Draft
        }


        /// <summary>
        /// Outcome of Entry. WebEntry turns every value other than Succeeded into a message on the
        /// page it returns.
        /// </summary>
        private enum EntryError
        {
            /// <summary>
            /// The pick was added, or the owner's identical pick was withdrawn.
            /// </summary>
            Succeeded,
            /// <summary>
            /// Entry was called outside Mode_Draft.
            /// </summary>
            NotDraftMode,
            /// <summary>
            /// The player is already recorded in _draftData.
            /// </summary>
            PlayerAcquired,
            /// <summary>
            /// The owner already holds a different pick in this turn.
            /// </summary>
            AlreadyEntered,
            /// <summary>
            /// No player with that id exists in the merged player table.
            /// </summary>
            PlayerNotFound,
            /// <summary>
            /// No owner with that id exists.
            /// </summary>
            OwnerNotFound
        }
        /// <summary>
        /// Used with Invoke so that WebEntry can run CheckEntryState on the form's thread.
        /// </summary>
        private delegate void CheckEntryStateDelegate();

        private delegate bool EndEdit();


        /// <summary>
        /// The turn grid is bound right after the designer code, so the owner panel and the turn
        /// label show the empty turn from the start.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            InitializeTurnGridViewDataTable();


        }

        /// <summary>
        /// Folder for the generated pages: project folder P gives P\webroot. With no project set,
        /// Path.Combine returns just the relative name webroot.
        /// </summary>
        public string WebRoot
        {
            get
            {
                return Path.Combine(_projectPath, WEBROOT);
            }
        }

        /// <summary>
        /// 静的HTML
        /// </summary>
        public void OutputHtml()
        {
            // Needs a project folder, loaded teams and at least one owner. Otherwise the pages on
            // disk and the server map are left as they are.
            if (string.IsNullOrEmpty(_projectPath) || _listTeam.Count == 0 || _draftOwner.Rows.Count == 0)
            {
                return;
            }

            // The map is rebuilt on every run, so only pages regenerated below stay listed.
            // OutputIndexFile is called last because it lists whatever the earlier calls
            // registered.
            _httpServer.ClearMap();

            string strCSSFile = "generic.css";
            string strJsFile = "table.js";
            string webDir = WebRoot;
            string strCSSFullPathName = Path.Combine(webDir, strCSSFile);
            string strJsFullPathName = Path.Combine(webDir, strJsFile);

            try
            {
                // The stylesheet and script are rewritten from embedded resources each time. They
                // are registered without a title, which keeps them off the index page.
                if (!Directory.Exists(webDir))
                {
                    Directory.CreateDirectory(webDir);
                }

                using (StreamWriter sw = new StreamWriter(strCSSFullPathName, false, Encoding.UTF8))
                {
                    sw.Write(draftmng.Properties.Resources.generic);
                    sw.Close();
                }
                _httpServer.AddMap("/" + strCSSFile);

                using (StreamWriter sw = new StreamWriter(strJsFullPathName, false, Encoding.UTF8))
                {
                    sw.Write(draftmng.Properties.Resources.table);
                    sw.Close();
                }
                _httpServer.AddMap("/" + strJsFile);
            }
            catch (Exception ex)
            {
                // If the support files can't be written, the run stops here: no page is built and
                // the just-cleared map stays empty.
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // オーナー一覧
            this.OutputOwnerList();

            // オーナ獲得選手一覧
            this.OutputOwnerPlayerList();

            // 全指名結果一覧
            this.OutputAllPlayerHtml();

            // 最新順番
            this.OutputLatestTurnList();

            // 競合一覧
            this.OutputConflictList(_draftTurn.Conflict());

            // 目次
            this.OutputIndexFile();
        }

        /// <summary>
        /// オーナー一覧
        /// </summary>
        public void OutputOwnerList()
        {
            // Writes owners.html, with one linked row per owner in owner-table order.
            string strTitle = "オーナー一覧";

            // The table is built in an empty document first. LoadHtml below replaces the document
            // content with the template, and the finished table is then appended to the template's
            // body.
            HtmlDocument doc = new HtmlDocument();

            HtmlNode tableNode = doc.CreateElement("table");

            for (int i = 0; i < _draftOwner.Rows.Count; i++)
            {
                DataRow owner = _draftOwner.Rows[i];
                long id = Convert.ToInt64(owner["id"]);
                string name = owner["name"].ToString();
                string owner_file = string.Format("owner_{0}.html", id);

                HtmlNode trNode = doc.CreateElement("tr");
                HtmlNode tdNode = doc.CreateElement("td");
                // Even-indexed rows get the even class, so with rows 0, 1 and 2 the first and
                // third are striped. The other pages stripe the same way.
                if ((i % 2)== 0)
                {
                    tdNode.SetAttributeValue("class", "even");
                }

                HtmlNode link = doc.CreateElement("a");
                // Links to the per-owner page written by OutputOwnerPlayerList; owner id 3 links
                // to owner_3.html.
                link.SetAttributeValue("href", owner_file);
                link.InnerHtml = name;


                tdNode.AppendChild(link);
                trNode.AppendChild(tdNode);
                tableNode.AppendChild(trNode);
            }

            try
            {
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = strTitle;
                doc.DocumentNode.SelectSingleNode("//body").AppendChild(tableNode);

                doc.Save(Path.Combine(WebRoot, "owners.html"), Encoding.UTF8);
                // Registered with a title, so it appears on the index page.
                _httpServer.AddMap("/owners.html", strTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// オーナ獲得選手一覧
        /// </summary>
        public void OutputOwnerPlayerList()
        {
            HtmlDocument doc = new HtmlDocument();

            // Picks are looked up only in the merged team.
            Team team = _listTeam.First();

            Dictionary<string, HtmlNode> dictTableNode = new Dictionary<string, HtmlNode>();
            // First pass: builds one table of acquired players per owner, in owner-table order,
            // and keeps it in a dictionary until the pages are written.
            for (int j = 0; j < _draftOwner.Rows.Count; j++)
            {
                DataRow owner = _draftOwner.Rows[j];
                HtmlNode table = doc.CreateElement("table");

                // Picks recorded for this owner in _draftData. An owner with no picks still gets
                // an empty table and page.
                DataRow[] selecteds = _draftData.FindOwnerDrafts(Convert.ToInt64(owner["id"]));
                if (selecteds != null && selecteds.Length > 0)
                {

                    for (int i = 0; i < selecteds.Length; i++)
                    {
                        long player_id = Convert.ToInt64(selecteds[i]["pid"]);

                        // A pick whose player id is not in the loaded list produces no row.
                        DataRow[] rows = team.PLAYERS.Select(string.Format("id = '{0}'", player_id.ToString()));
                        if (rows != null && rows.Length > 0)
                        {
                            DataRow row = rows[0];

                            HtmlNode trNode = doc.CreateElement("tr");
                            // The row's class is the player id.
                            trNode.SetAttributeValue("class", player_id.ToString());

                            // Starts at column 1, so the first column of the player row is not
                            // shown on these pages.
                            for (int k = 1; k < row.ItemArray.Length; k++)
                            {
                                HtmlNode tdNode = doc.CreateElement("td");
                                // Striping follows the pick index i, so every cell of one pick row
                                // has the same class.
                                if ((i % 2)== 0)
                                {
                                    tdNode.SetAttributeValue("class", "even");
                                }

                                string strValue;
                                if (row[k].GetType().Equals(typeof(DateTime)))
                                {
                                    DateTime dt = (DateTime)row[k];
                                    strValue = dt.ToString("yyyy年MM月dd日(ddd)");
                                }
                                else
                                {
                                    strValue = row[k].ToString();
                                }

                                tdNode.InnerHtml = strValue;

                                trNode.AppendChild(tdNode);
                            }
                            table.AppendChild(trNode);
                        }
                    }
                }

                // strKey = オーナーのid + "\n" + オーナーの名前
                string strKey = owner["id"].ToString() + "\n" + owner["name"].ToString();

                // The key packs id and name so the second pass can split them back out. An
                // identical id and name pair would make Add throw.
                dictTableNode.Add(strKey, table);
            }

            HtmlNode tableNodeAll = doc.CreateElement("table");


            foreach (KeyValuePair<string, HtmlNode> kvp in dictTableNode)
            {
                // The template is reloaded for each owner, so every owner_{id}.html gets a fresh
                // body while reusing one document object.
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                string[] arrIdName = kvp.Key.Split('\n');
                // A name containing a newline splits into more than two parts, and that owner's
                // page is not written.
                if (arrIdName.Length == 2)
                {
                    string id = arrIdName[0];
                    string name = arrIdName[1];
                    string owner_file = string.Format("owner_{0}.html", id);
                    string strTitle = string.Format("{0}の獲得選手", name);


                    doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = strTitle;

                    HtmlNode tableNodeEach = doc.CreateElement("table");

                    HtmlNode trNodeHead = doc.CreateElement("tr");
                    HtmlNode thNodeHead = doc.CreateElement("th");
                    thNodeHead.InnerHtml = name;
                    trNodeHead.AppendChild(thNodeHead);

                    HtmlNode trNodeValue = doc.CreateElement("tr");
                    HtmlNode tdNodeValue = doc.CreateElement("td");
                    // The owner's pick table is moved into this page; the combined table gets
                    // clones of the rows.
                    tdNodeValue.AppendChild(kvp.Value);
                    trNodeValue.AppendChild(tdNodeValue);

                    tableNodeEach.AppendChild(trNodeHead);
                    tableNodeEach.AppendChild(trNodeValue);

                    // Clones keep the combined all.html table separate from the nodes placed in
                    // the per-owner page.
                    tableNodeAll.AppendChild(trNodeHead.Clone());
                    tableNodeAll.AppendChild(trNodeValue.Clone());

                    doc.DocumentNode.SelectSingleNode("//body").AppendChild(tableNodeEach);


                    try
                    {
                        doc.Save(Path.Combine(WebRoot, owner_file), Encoding.UTF8);
                        _httpServer.AddMap("/" + owner_file, strTitle);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }

            try
            {
                string all_player_file = "all.html";
                string allTitle = "獲得結果";

                // all.html repeats every owner's heading and pick table on one page.
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = allTitle;
                doc.DocumentNode.SelectSingleNode("//body").AppendChild(tableNodeAll);

                doc.Save(Path.Combine(WebRoot, all_player_file), Encoding.UTF8);
                _httpServer.AddMap("/" + all_player_file, allTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// 最新順番完了一覧
        /// </summary>
        public void OutputLatestTurnList()
        {
            // Same preconditions as OutputHtml, because Entry calls this method directly on every
            // pick.
            if (string.IsNullOrEmpty(_projectPath) || _listTeam.Count == 0 || _draftOwner.Rows.Count == 0)
            {
                return;
            }

            HtmlDocument doc = new HtmlDocument();

            Team team = _listTeam.First();

            if (_draftOwner.Rows.Count == 0)
            {
                return;
            }

            // Entries of the latest turn. Null means nothing is written and turn.html keeps its
            // earlier content.
            DataTable latestDataTable = _draftTurn.LatestEntry;

            if (latestDataTable == null)
            {
                return;
            }

            HtmlNode tableNodeAll = doc.CreateElement("table");

            // Once every owner has entered (entry count equals owner count), the picks are
            // revealed. Until then the page shows only which owners have entered.
            if (latestDataTable.Rows.Count == _draftOwner.Rows.Count)
            {
                DataView dataView = new DataView(latestDataTable);
                // Sorted by owner id, so the revealed list keeps a fixed order.
                dataView.Sort = "oid";

                DataTable dtSorted = dataView.ToTable();
                for(int i = 0; i < dtSorted.Rows.Count; i++)
                {
                    DataRow row = dtSorted.Rows[i];
                    // Counts how many owners chose this same player. If two owners picked pid 15,
                    // both rows show the name followed by (競合:2人).
                    DataRow[] hitRows = dtSorted.Select(string.Format("pid = '{0}'", row["pid"]));

                    bool bHit = (hitRows.Length >= 2);

                    string oname = row["oname"].ToString();
                    string pname = row["pname"].ToString();

                    HtmlNode trNode = doc.CreateElement("tr");

                    HtmlNode tdOwner = doc.CreateElement("td");
                    if ((i % 2)== 0)
                    {
                        tdOwner.SetAttributeValue("class", "even");
                    }

                    tdOwner.InnerHtml = oname;
                    trNode.AppendChild(tdOwner);

                    tdOwner = doc.CreateElement("td");
                    if ((i % 2)== 0)
                    {
                        tdOwner.SetAttributeValue("class", "even");
                    }

                    tdOwner.InnerHtml = pname + ((bHit) ? string.Format("(競合:{0}人)", hitRows.Length) : "");
                    trNode.AppendChild(tdOwner);

                    tableNodeAll.AppendChild(trNode);
                }
            }
            else
            {
                for (int i = 0; i < _draftOwner.Rows.Count; i++)
                {
                    DataRow owner = _draftOwner.Rows[i];

                    DataRow[] rows = latestDataTable.Select(string.Format("oid = '{0}'", owner["id"]));

                    HtmlNode trNode = doc.CreateElement("tr");

                    HtmlNode tdOwner = doc.CreateElement("td");
                    if ((i % 2)== 0)
                    {
                        tdOwner.SetAttributeValue("class", "even");
                    }

                    tdOwner.InnerHtml = owner["name"].ToString();
                    trNode.AppendChild(tdOwner);


                    tdOwner = doc.CreateElement("td");
                    if ((i % 2)== 0)
                    {
                        tdOwner.SetAttributeValue("class", "even");
                    }

                    // Owners without an entry are marked in red. The picks themselves stay hidden
                    // until everyone has entered.
                    tdOwner.InnerHtml = ((rows == null || rows.Length == 0) ? "<font color=\"red\">未登録</font>" : "登録済");
                    trNode.AppendChild(tdOwner);

                    tableNodeAll.AppendChild(trNode);
                }
            }

            try
            {
                string turn_file = "turn.html";
                // The title is LatestTurn plus one, so LatestTurn 0 gives 1巡目.
                string strTitle = (_draftTurn.LatestTurn + 1).ToString() + "巡目";

                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = strTitle;

                // 巡目表
                HtmlNode bodyNode = doc.DocumentNode.SelectSingleNode("//body");

                HtmlNode hTitle = doc.CreateElement("h3");
                hTitle.InnerHtml = strTitle;
                bodyNode.AppendChild(hTitle);

                bodyNode.AppendChild(tableNodeAll);

                // 全選手一覧へのリンクを追加
                
                HtmlNode pNode = doc.CreateElement("p");
                HtmlNode pLink = doc.CreateElement("a");
                pLink.SetAttributeValue("href", "./all_player.html");
                pLink.InnerHtml = "全選手一覧へ";
                pNode.AppendChild(pLink);
                bodyNode.AppendChild(pNode);

                doc.Save(Path.Combine(WebRoot, turn_file), Encoding.UTF8);
                // Registers WebEntry as this page's handler, so a request such as
                // turn.html?pid=15&oid=3 from the all-players page is turned into an entry.
                _httpServer.AddMap("/" + turn_file, strTitle, WebEntry);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        public void OutputAllPlayerHtml()
        {
            HtmlDocument doc = new HtmlDocument();

            Team team = _listTeam.First();

            List<string> dispNameList = new List<string>();

            // Display columns are every player column except id, in ColumnInfos order. The header
            // loop below uses the same list, so cells and headers line up.
            foreach (Player.ColumnInfo ci in team.PLAYERS.ColumnInfos)
            {
                if (ci.NAME.Equals("id"))
                {
                    continue;
                }

                dispNameList.Add(ci.NAME);
            }

            HtmlNode tbodyNode = doc.CreateElement("tbody");

            for (int i = 0; i < team.PLAYERS.Rows.Count; i++)
            {
                DataRow row = team.PLAYERS.Rows[i];
                long id = Convert.ToInt64(row["id"]);

                string ownerColor = string.Empty;
                string conflict = string.Empty;

                // An acquired player gets either its owner's color or a conflict link in the first
                // cell; other players get a plain striped cell.
                DataRow player = _draftData.FindPlayer(id);
                if (player != null)
                {
                    long oid = Convert.ToInt64(player["oid"]);

                    // A negative oid marks a conflicted player.
                    if (oid < 0)
                    {
                        conflict = "競合";
                    }
                    else
                    {
                        DataRow owner = _draftOwner.GetRowFromId(oid);

                        if (owner != null)
                        {
                            ownerColor = owner["color"].ToString();
                        }
                    }

                }



                HtmlNode trNode = doc.CreateElement("tr");
                // The row's class is the player id.
                trNode.SetAttributeValue("class", id.ToString());

                // オーナー列
                HtmlNode tdNode = doc.CreateElement("td");




                if (string.IsNullOrEmpty(conflict))
                {
                    // background-colorは、<tr>にしても効かず、<td>を使う必要あり
                    if (string.IsNullOrEmpty(ownerColor))
                    {
                        // Rows with no owner color are striped. A cell with an owner color keeps
                        // its bgcolor instead of the even class.
                        if ((i % 2)== 0)
                        {
                            tdNode.SetAttributeValue("class", "even");
                        }
                    }
                    else
                    {
                        tdNode.SetAttributeValue("bgcolor", ownerColor);
                    }
                }
                else
                {

                    HtmlNode hyper_link = doc.CreateElement("a");
                    // Links to the player's anchor on conflict.html, for example conflict.html#15.
                    hyper_link.SetAttributeValue("href", "./conflict.html#" + id.ToString());
                    hyper_link.InnerHtml = "競合";
                    tdNode.AppendChild(hyper_link);
                }

                trNode.AppendChild(tdNode);


                foreach (string ci in dispNameList)
                {
                    HtmlNode tdNode2 = doc.CreateElement("td");
                    if ((i % 2)== 0)
                    {
                        tdNode2.SetAttributeValue("class", "even");
                    }
                    string strValue;
                    // Dates are written as year, month and day with the abbreviated weekday. Every
                    // other value uses ToString.
                    if (row[ci].GetType().Equals(typeof(DateTime)))
                    {
                        DateTime dt = (DateTime)row[ci];
                        strValue = dt.ToString("yyyy年MM月dd日(ddd)");
                    }
                    else
                    {
                        strValue = row[ci].ToString();
                    }

                    tdNode2.InnerHtml = strValue;

                    trNode.AppendChild(tdNode2);
                }




                // エントリークライアント
                HtmlNode entry_node = doc.CreateElement("td");
                HtmlNode entryForm = doc.CreateElement("form");
                entryForm.SetAttributeValue("action", "#");
                entryForm.SetAttributeValue("id", "formEntry");

                HtmlNode selectCombo = doc.CreateElement("select");
                // Each select gets a unique id built from the player id, so url_jump reads the
                // right box.
                string entrySelectCombo = "selectPlayer" + id.ToString();

                selectCombo.SetAttributeValue("id", entrySelectCombo );

                HtmlNode blankOption = doc.CreateElement("option");
                // The placeholder's value is #, so pressing the button without choosing an owner
                // only jumps to the page anchor.
                blankOption.SetAttributeValue("value", "#");
                blankOption.InnerHtml = "(オーナを選択)";
                selectCombo.AppendChild(blankOption);

                string turn_file = "turn.html";
                foreach (DataRow owner in _draftOwner.Rows)
                {
                    HtmlNode entryOption = doc.CreateElement("option");

                    // Each option's value is a relative URL such as ./turn.html?pid=15&oid=3,
                    // which the server hands to WebEntry.
                    entryOption.SetAttributeValue("value", "./" + turn_file + "?pid=" + id + "&oid=" + owner["id"].ToString());
                    entryOption.InnerHtml = owner["name"].ToString();

                    selectCombo.AppendChild(entryOption);
                }

                entryForm.AppendChild(selectCombo);

                HtmlNode button = doc.CreateElement("input");
                button.SetAttributeValue("type", "button");
                button.SetAttributeValue("value", "エントリー");

                // url_jump, defined in the head script below, navigates to the selected option's
                // value.
                button.SetAttributeValue("onclick", string.Format("url_jump('{0}');", entrySelectCombo));

                entryForm.AppendChild(button);

                entry_node.AppendChild(entryForm);

                trNode.AppendChild(entry_node);

                tbodyNode.AppendChild(trNode);
            }

            // Header cells follow the row layout: an empty owner cell, one th per display column,
            // then an empty entry cell.
            HtmlNode headerNode = doc.CreateElement("thead");


            // テーブルヘッダ
            HtmlNode colOwner = doc.CreateElement("td");
            headerNode.AppendChild(colOwner);

            foreach (string dispName in dispNameList)
            {
                HtmlNode th = doc.CreateElement("th");
                th.SetAttributeValue("class", "table-filterable");
                // Header text is the column's display text from ColumnNameToText.
                th.InnerHtml = team.PLAYERS.ColumnNameToText(dispName);
                headerNode.AppendChild(th);
            }

            HtmlNode colEntry = doc.CreateElement("td");
            headerNode.AppendChild(colEntry);



            HtmlNode tableNode = doc.CreateElement("table");
            tableNode.SetAttributeValue("class", "table-autofilter");
            tableNode.AppendChild(headerNode);
            tableNode.AppendChild(tbodyNode);


            try
            {
                string player_file = "all_player.html";
                string strTitle = "全選手一覧";

                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);

                HtmlNode headNode = doc.DocumentNode.SelectSingleNode("//head");

                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = strTitle;

                HtmlNode scriptNode = doc.CreateElement("script");
                scriptNode.SetAttributeValue("type", "text/javascript");
                // Inline script that reads the selected index of the given select box and sets
                // location.href to that option's value.
                scriptNode.InnerHtml = "<!--\n"
                    + "function url_jump(selectBoxId) {\n"
                        + "    var num = document.getElementById(selectBoxId).selectedIndex;\n"
                        + "    location.href = document.getElementById(selectBoxId).options[num].value;\n"
                    + "}\n"
                    + "// -->\n";

                headNode.AppendChild(scriptNode);

                doc.DocumentNode.SelectSingleNode("//body").AppendChild(tableNode);

                doc.Save(Path.Combine(WebRoot, player_file), Encoding.UTF8);
                _httpServer.AddMap("/" + player_file, strTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Query handler for turn.html. If both oid and pid are present, it tries the entry; on
        /// failure it puts an error page in strSubsPage and returns false. If either is missing, or
        /// the entry succeeds, it returns true and leaves strSubsPage alone.
        /// </summary>
        public bool WebEntry(Dictionary<string, string> dicParams, ref string strSubsPage)
        {
            if (dicParams.ContainsKey("oid") &&
                dicParams.ContainsKey("pid"))
            {
                long oid = -1;
                long pid = -1;

                // Values that can't be parsed turn both ids into -1, which Entry then judges like
                // any other ids.
                try
                {
                    oid = Convert.ToInt64(dicParams["oid"]);
                    pid = Convert.ToInt64(dicParams["pid"]);
                }
                catch
                {
                    oid = -1;
                    pid = -1;
                }

                // The error page is prepared before the entry is tried. It holds an empty message
                // paragraph and a link back to the all-players page.
                HtmlDocument doc = new HtmlDocument();
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                HtmlNode bodyNode = doc.DocumentNode.SelectSingleNode("//body");
                HtmlNode pNode = doc.CreateElement("p");
                bodyNode.AppendChild(pNode);
                HtmlNode allPlayerLink = doc.CreateElement("a");
                allPlayerLink.SetAttributeValue("href", "./all_player.html");
                allPlayerLink.InnerHtml = "全選手一覧へ";
                HtmlNode pAllPlayerLink = doc.CreateElement("p");
                pAllPlayerLink.AppendChild(allPlayerLink);
                bodyNode.AppendChild(pAllPlayerLink);


                // Invoke runs Entry on the thread that owns the form and blocks until it returns,
                // whatever thread called WebEntry. This keeps the grid and table updates on the UI
                // thread.
                var err = (EntryError)this.Invoke(new Func<EntryError>(() => Entry(pid, oid)));
                if (err == EntryError.Succeeded)
                {
                    // After a successful entry, the button states are refreshed on the same
                    // thread.
                    this.Invoke(new CheckEntryStateDelegate(CheckEntryState));

                    return true;
                }
                else
                {


                    switch (err)
                    {
                        case EntryError.NotDraftMode:
                            pNode.InnerHtml = "ドラフトが開始されていません";
                            break;

                        case EntryError.PlayerAcquired:
                            pNode.InnerHtml = "既に交渉権獲得済みの選手が指名されています";
                            break;
                        case EntryError.AlreadyEntered:
                            pNode.InnerHtml = "指定されたオーナーは現在の巡目で既に指名済みです。現在の指名を解除してから再度指名してください";
                            break;
                        case EntryError.PlayerNotFound:
                            pNode.InnerHtml = "存在しない選手が指名されています";
                            break;
                        case EntryError.OwnerNotFound:
                            pNode.InnerHtml = "存在しないオーナーが指定されています";
                            break;
                        default:
                            pNode.InnerHtml = "不明なエラーです";
                            break;
                    }


                    // The serialized error page is returned through the ref parameter.
                    strSubsPage = doc.DocumentNode.WriteTo();

                    return false;
                }
            }



            return true;
        }

        /// <summary>
        /// 競合発生中の選手リスト
        /// </summary>
        /// <param name="cdConflict"></param>
        public void OutputConflictList(ConflictData cdConflict)
        {
            // For each conflicted player, writes a nested table: the player name, then the names
            // of the competing owners.
            string strTitle = "競合一覧";

            Team team = _listTeam.First();

            HtmlDocument doc = new HtmlDocument();

            HtmlNode allNode = doc.CreateElement("table");



            for (int i = 0; i < cdConflict.Count; i++)
            {
                KeyAndValue<long, List<long>> kvp = cdConflict[i];

                long playerId =kvp.Key;
                List<long> owners =kvp.Value;

                // Takes the first match, so the conflicted player id must exist in the merged
                // team; the same holds for each owner id below.
                DataRow playerRow = team.PLAYERS.Select(string.Format("id = '{0}'", playerId.ToString()))[0];

                HtmlNode trNode = doc.CreateElement("tr");
                HtmlNode tdNode = doc.CreateElement("td");

                HtmlNode tableNode = doc.CreateElement("table");

                HtmlNode trNodeName = doc.CreateElement("tr");
                HtmlNode tdNodeName = doc.CreateElement("td");

                tdNodeName.InnerHtml = playerRow["pname"].ToString();

                trNodeName.AppendChild(tdNodeName);
                tableNode.AppendChild(trNodeName);

                // 競合している順番リスト
                HtmlNode trNodeOwner = doc.CreateElement("tr");
                HtmlNode tdNodeOwner = doc.CreateElement("td");

                HtmlNode innerTableNode = doc.CreateElement("table");
                for (int j = 0; j < owners.Count; j++)
                {
                    HtmlNode innerTr = doc.CreateElement("tr");
                    HtmlNode innerTd = doc.CreateElement("td");

                    long oid = owners[j];

                    // Looks up the owner's name by id in the owners table.
                    string name = _draftOwner.Select(string.Format("{0} = '{1}'", "id", oid.ToString()))[0]["name"].ToString();

                    if ((j % 2)== 0)
                    {
                        innerTd.SetAttributeValue("class", "even");
                    }

                    innerTd.InnerHtml = name;

                    innerTr.AppendChild(innerTd);
                    innerTableNode.AppendChild(innerTr);
                }

                tdNodeOwner.AppendChild(innerTableNode);
                trNodeOwner.AppendChild(tdNodeOwner);
                tableNode.AppendChild(trNodeOwner);

                tdNode.AppendChild(tableNode);
                trNode.AppendChild(tdNode);



                allNode.AppendChild(trNode);
            }

            try
            {
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);
                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = strTitle;
                doc.DocumentNode.SelectSingleNode("//body").AppendChild(allNode);

                doc.Save(Path.Combine(WebRoot,  "conflict.html"), Encoding.UTF8);
                _httpServer.AddMap("/conflict.html", strTitle);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// index.htmlを出力する
        /// </summary>
        public void OutputIndexFile()
        {
            HtmlDocument doc = new HtmlDocument();

            HtmlNode allNode = doc.CreateElement("table");


            // Lists every mapped page that has a title; the stylesheet and script, registered
            // without one, are skipped.
            foreach (KeyValuePair<string, KeyValuePair<string, HttpServer.GetParameterFunc>> kvp in _httpServer.Map)
            {
                string page = kvp.Key;
                string title = kvp.Value.Key;

                if (string.IsNullOrEmpty(title))
                {
                    continue;
                }

                // Absolute map keys become relative links, so /owners.html becomes ./owners.html.
                if (page[0].Equals('/'))
                {
                    page = "." + page;
                }

                HtmlNode trNode = doc.CreateElement("tr");
                HtmlNode tdNode = doc.CreateElement("td");
                HtmlNode link = doc.CreateElement("a");
                link.SetAttributeValue("href", page);
                link.InnerHtml = title;

                tdNode.AppendChild(link);

                trNode.AppendChild(tdNode);

                allNode.AppendChild(trNode);
            }

            try
            {
                doc.LoadHtml(draftmng.Properties.Resources.HtmlTemplate);

                doc.DocumentNode.SelectSingleNode("//head//title").InnerHtml = "トップページ";
                doc.DocumentNode.SelectSingleNode("//body").AppendChild(allNode);

                // index.html is saved but not added to the map, so it never lists itself.
                doc.Save(Path.Combine(WebRoot, "index.html"), Encoding.UTF8);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
 #region GridView画面処理

        /// <summary>
        /// データテーブルからデータグリッドビューを初期化(課金含む全情報)
        /// </summary>
        public void InitializeDataGridViewFromDataSet()
        {
            // Rebinds both grids to the merged team. ReadTeamData calls this once per load with a
            // newly created Team; a DataTable can belong to only one DataSet.
            Team team = _listTeam.First();


            _ds = new DataSet("TEAM");
            _ds.Tables.Add(team.PLAYERS);


            dataGridView1.DataSource = _ds;
            // The table is selected by its name through DataMember team.NAME.
            dataGridView1.DataMember = team.NAME;

            InitializeHeaderText(team);
            // The filter grid gets one combo column per player column, in ColumnInfos order, which
            // is what the index-based width and filter code relies on.
            InitializeFilterGridView(team);

            // The id column stays bound, because the lookups read Cells["id"], but it is hidden in
            // both grids.
            dataGridViewFilter.Columns["id"].Visible = false;
            dataGridView1.Columns["id"].Visible = false;
        }

        private void InitializeHeaderText(Team team)
        {
            List<Player.ColumnInfo> colInfoList = team.PLAYERS.ColumnInfos;

            // Assumes grid column i matches ColumnInfos[i] and gives each column header that
            // entry's display text.
            for (int i = 0; i < colInfoList.Count; i++)
            {
                dataGridView1.Columns[i].HeaderText = colInfoList[i].TEXT;
            }
        }

        /// <summary>
        /// 巡目のテーブルから、巡目情報を初期化
        /// </summary>
        private void InitializeTurnGridViewDataTable()
        {
            // Binds to the current Entry table. This must be redone whenever _draftTurn is
            // reloaded or changes turn, as btnLoad, btnPrev and btnNext do.
            dataGridViewOwners.DataSource = _draftTurn.Entry;

            if (dataGridViewOwners.DataSource != null)
            {
                List<bool> listTurnVisible = _draftTurn.GetHeaderVisible();
                List<string> listTurnText = _draftTurn.GetHeaderText();

                // Column visibility and header text come from DraftTurn, matched by index.
                for (int i = 0; i < listTurnVisible.Count; i++)
                {
                    dataGridViewOwners.Columns[i].Visible = listTurnVisible[i];
                    dataGridViewOwners.Columns[i].HeaderText = listTurnText[i];
                }
            }

            // The label shows Turn followed by 巡目.
            this.labelTurnNumber.Text = _draftTurn.Turn.ToString() + "巡目";
        }

        /// <summary>
        /// フィルター用グリッドの設定
        /// </summary>
        public void InitializeFilterGridView(Team team)
        {
            // Cleared first so that reloading players doesn't stack old combo columns.
            dataGridViewFilter.Rows.Clear();
            dataGridViewFilter.Columns.Clear();

            List<Player.ColumnInfo> ciList = team.PLAYERS.ColumnInfos;

            DataView dv = team.PLAYERS.DefaultView;

            for (int i = 0; i < ciList.Count; i++)
            {
                // Distinct values of this column. A column holding A, B, A offers the choices
                // blank, A and B.
                DataTable dt = dv.ToTable(ciList[i].NAME, true, new string[] { ciList[i].NAME });

                DataGridViewComboBoxColumn dc = new DataGridViewComboBoxColumn();

                // The empty first item means no filter; ClearFilter resets each cell to it.
                dc.Items.Add(string.Empty);
                foreach (DataRow r in dt.Rows)
                {
                    string value = r[ciList[i].NAME].ToString();

                    // Empty values are skipped, so the leading blank item is the only empty
                    // choice.
                    if (string.IsNullOrEmpty(value))
                    {
                        continue;
                    }

                    dc.Items.Add(value);
                }
                dc.DataPropertyName = ciList[i].NAME;

                dc.Name = ciList[i].NAME;

                dataGridViewFilter.Columns.Add(dc);
            }

            // A single row holds the chosen filter values, and CheckFilters reads row 0.
            dataGridViewFilter.Rows.Add();
        }

        /// <summary>
        /// 現在絞り込み条件に設定している項目を文字列配列にする
        /// </summary>
        /// <returns></returns>
        public List<string> CheckFilters(Team team)
        {
            List<string> filterList = new List<string>();

            if (dataGridViewFilter.Rows.Count > 0)
            {
                DataGridViewRow row = dataGridViewFilter.Rows[0];

                List<Player.ColumnInfo> ciList = team.PLAYERS.ColumnInfos;

                for (int i = 0; i < ciList.Count; i++)
                {
                    // Cell i belongs to ColumnInfos[i] because InitializeFilterGridView added the
                    // columns in that order.
                    DataGridViewComboBoxCell comboCell = row.Cells[i] as DataGridViewComboBoxCell;

                    // EditedFormattedValue also picks up a value whose edit is not yet committed.
                    string strResult = comboCell.EditedFormattedValue.ToString();

                    if (string.IsNullOrEmpty(strResult))
                    {
                        continue;
                    }

                    // Single quotes are doubled for the DataView expression: column team with
                    // value O'B gives team = 'O''B'.
                    filterList.Add(string.Format("{0} = '{1}'", ciList[i].NAME, strResult.Replace("'", "''")));
                }
            }

            return filterList;
        }

        /// <summary>
        /// フィルターを設定する
        /// </summary>
        public void SetFilter()
        {
            Team team = _listTeam.First();

            List<string> filterList = CheckFilters(team);

            DataView dv = new DataView(team.PLAYERS);
            // Conditions are joined with AND, so two filters give a = 'x' AND b = 'y'. An empty
            // list gives an empty filter, which shows all rows.
            dv.RowFilter = string.Join(" AND ", filterList);

            // Binding a new DataView regenerates the grid's columns, so the header text and the
            // hidden id column are applied again.
            dataGridView1.DataSource = dv;
            InitializeHeaderText(team);
            dataGridViewFilter.Columns["id"].Visible = false;
            dataGridView1.Columns["id"].Visible = false;
        }

        /// <summary>
        /// フィルターを解除する
        /// </summary>
        public void ClearFilter()
        {
            // Ends any pending combo edit before the cells are reset.
            this.dataGridViewFilter.EndEdit();

            Team team = _listTeam.First();

            // Restores the unfiltered binding kept in _ds.
            this.dataGridView1.DataSource = this._ds;
            this.dataGridView1.DataMember = team.NAME;

            InitializeHeaderText(team);
            dataGridView1.Columns["id"].Visible = false;

            foreach(DataGridViewComboBoxCell cCell in this.dataGridViewFilter.Rows[0].Cells)
            {
                // Items[0] is the blank no-filter choice.
                cCell.Value = cCell.Items[0];
            }
        }
        #endregion GridView画面処理

        #region メインフォームイベント
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Watches the grid's vertical scroll bar, so the filter grid is resized when the bar
            // appears or disappears.
            foreach (Control c in this.dataGridView1.Controls)
            {
                if (c is VScrollBar)
                {
                    VScrollBar vb = (VScrollBar)c;
                    vb.VisibleChanged += new EventHandler(dataGridView1VBar_VisibleChanged);
                }
            }

            // Mode_None disables load, save, start, end and owner settings until ReadTeamData
            // switches to Mode_View.
            this.Mode = ActionMode.Mode_None;
            this.btnServerStart.Enabled = true;
            this.btnServerEnd.Enabled = false;
        }

        /// <summary>
        /// Ctrl+F opens the search dialog, F3 searches forward and Shift+F3 searches backward.
        /// Returning true marks the key as handled, so it goes no further.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            
            // キーを判別
            Keys key = (keyData & Keys.KeyCode);

            // 修飾子（Ctrl、Shift、Altキー）を判別
            Keys mod = (keyData & Keys.Modifiers);

            // Ctrl+Fかどうか
            if (mod == Keys.Control)
            {
                if(key == Keys.F)
                {
                    // Ctrl+Fキーでフォームが閉じないようにする
                    SearchPlayer();

                    return true;
                }
            }
            else if (mod == Keys.Shift)
            {
                if (key == Keys.F3)
                {
                    SearchDirection(false);

                    return true;
                }
            }
            else if (mod == Keys.None)
            {
                if (key == Keys.F3)
                {
                    SearchDirection();

                    return true;
                }
            }

            // 上記以外
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// チームデータ読み込み
        /// </summary>
        /// <param name="bLocal"></param>

        private void ReadTeamData(bool bLocal = false)
        {
            // Both web and local loading start from the page-selection dialog, which also supplies
            // the page type for the merged team. Cancelling it leaves the current data untouched.
            using (SelectWebPageForm selectWebForm = new SelectWebPageForm())
            {
                if (selectWebForm.ShowDialog(this) == DialogResult.Cancel)
                {
                    return;
                }

                // ローカル処理
                FolderBrowserDialog fbd = new FolderBrowserDialog();

                // Local loading also needs a folder; cancelling that dialog leaves the current
                // data untouched as well.
                if (bLocal)
                {
                    fbd.Description = "ファイルのあるフォルダを指定してください。";
                    fbd.RootFolder = Environment.SpecialFolder.Desktop;
                    fbd.ShowNewFolderButton = true;

                    if (fbd.ShowDialog(this) != DialogResult.OK)
                    {
                        return;
                    }
                }
                // 一旦初期化
                _listTeam = null;
                // From here on the previous teams are discarded and the id counter is cleared
                // before new players are loaded.
                _listTeam = new List<Team>();
                AutoincrementIdentify.Instance.Clear();

                // ここで初期状態になる
                this.Mode = ActionMode.Mode_View;
                Settings.LoadFromXmlFile();

                // The merged team is at index 0. The per-page web teams are never added to
                // _listTeam; their rows are only merged into it.
                _listTeam.Insert(0, new Team(selectWebForm.WebInfo.TYPE) { NAME = "全チーム" });

                Team teamAll = _listTeam.First();

                if (bLocal)
                {
                    teamAll.LoadLocal(fbd.SelectedPath);
                }
                else
                {

                    List<Team> webTeams = new List<Team>();
                    foreach (SelectWebPageForm.TeamPage tp in selectWebForm.WebInfo.LIST)
                    {
                        webTeams.Add(new Team(selectWebForm.WebInfo.TYPE) { HOST = selectWebForm.WebInfo.HOST, DIR = selectWebForm.WebInfo.DIR, NAME = tp.NAME, PAGE = tp.PAGE });
                    }

                    // 失敗したチーム
                    List<Team> failedTeams = new List<Team>();

                    foreach (Team team in webTeams)
                    {
                        // Teams whose page fails to load are collected and removed after the loop,
                        // since a list can't be changed during its own foreach.
                        if (!team.LoadWeb())
                        {
                            failedTeams.Add(team);
                        }
                    }

                    foreach (Team team in failedTeams)
                    {
                        webTeams.Remove(team);
                    }

                    foreach (Team team in webTeams)
                    {
                        // Merge brings each team's rows into the merged table. If every page
                        // failed, the merged table gets no rows.
                        teamAll.PLAYERS.Merge(team.PLAYERS);
                    }
                }

                // Rebinding replaces _ds with a set built from the new merged table.
                InitializeDataGridViewFromDataSet();

                dataGridView1.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

                this.Mode = ActionMode.Mode_View;
            }
        }
        private void MenuItem_WebLoad_Click(object sender, EventArgs e)
        {
            ReadTeamData();

        }

        private void MenuItem_FileLoad_Click(object sender, EventArgs e)
        {
            ReadTeamData(bLocal: true);
        }


        private void MenuItem_Save_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "保存先のフォルダを指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.Desktop;
                fbd.ShowNewFolderButton = true;

                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    // Each team in _listTeam writes its own CSV into the chosen folder.
                    foreach (Team team in _listTeam)
                    {
                        team.SaveCSV(fbd.SelectedPath);
                    }
                }
            }
        }

        private void MenuItem_Save_DB_Click(object sender, EventArgs e)
        {
            if (_listTeam.Count > 0)
            {
                using (SelectTableForm stf = new SelectTableForm())
                {
                    Team team = _listTeam.First();

                    List<string> listDisp = new List<string>();
                    // The dialog lists the display text of every player column.
                    foreach (Player.ColumnInfo ci in team.PLAYERS.ColumnInfos)
                    {
                        listDisp.Add(ci.TEXT);
                    }

                    // Remove below drops only the first entry whose display text is id, and
                    // nothing if there is none.
                    stf.COLUMNS = listDisp;

                    // id列はデフォルトで選択する
                    stf.COLUMNS.Remove("id");


                    if (stf.ShowDialog() == DialogResult.OK)
                    {
                        using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                        {
                            fbd.Description = "DB用ファイルの保存先のフォルダを指定してください。";
                            fbd.RootFolder = Environment.SpecialFolder.Desktop;
                            fbd.ShowNewFolderButton = true;


                            if (fbd.ShowDialog(this) == DialogResult.OK)
                            {

                                // Table index 0 is the only DB table passed.
                                List<int> dbtables = new List<int>() { 0 };

                                List<int> indexes = stf.SELECTINDEXES;

                                for (int i = 0; i < indexes.Count; i++)
                                {
                                    // Each selected index is shifted up by one before saving, so
                                    // selections 0 and 2 are passed as 1 and 3.
                                    indexes[i] = indexes[i] + 1;
                                }

                                _listTeam[0].SaveDBCSV(fbd.SelectedPath, indexes, dbtables);
                            }
                        }
                    }
                }
            }
        }

        private void Menu_Exit_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion メインフォームイベント

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Save, DB save and search are enabled only when teams are loaded. The check runs
            // whenever a top-level menu item is clicked.
            bool bEnabled = (_listTeam == null || _listTeam.Count == 0) ? false : true;

            this.MenuItem_Save.Enabled = bEnabled;

            this.MenuItem_Save_DB.Enabled = bEnabled;

            this.ToolStripMenuItem_Search.Enabled = bEnabled;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {

            // No menu without a selected row, because the owner items act on SelectedRows[0].
            if (this.dataGridView1.SelectedRows.Count == 0)
            {
                e.Cancel = true;
                return;
            }

            Team team = _listTeam.First();

            List<string> filterList = CheckFilters(team);

            // Cancel-filter is enabled only while some filter value is set.
            this.ContextMenuItem_CancelFilter.Enabled = (filterList.Count > 0) ? true : false;

            long playerId = Convert.ToInt64(this.dataGridView1.SelectedRows[0].Cells["id"].Value);

            if (this._draftTurn.UseTurn)
            {
                foreach (DataRow owner in this._draftOwner.Rows)
                {
                    bool enabled = true;

                    long oid = Convert.ToInt64(owner["id"]);

                    // In the latest turn, an owner item stays enabled only if the player is not
                    // yet acquired and the owner has no entry or has entered this same player,
                    // which lets Entry withdraw it. In earlier turns every owner item is disabled.
                    if (this._draftTurn.IsLatestTurn())
                    {
                        if (this._draftData.FindPlayer(playerId) != null)
                        {
                            enabled = false;
                        }

                        else
                        {
                            DataRow[] entry = this._draftTurn.Entry.Select(string.Format("oid = '{0}'", oid));

                            if (entry.Length > 0)
                            {
                                if (playerId != Convert.ToInt64(entry[0]["pid"]))
                                {
                                    enabled = false;
                                }

                            }
                        }
                    }
                    else
                    {
                        enabled = false;
                    }



                    // Finds the item btnStart created for this owner. Before the draft starts no
                    // such item exists, and nothing changes.
                    string name = string.Format("owner_{0}", oid);
                    ToolStripItem[] found = this.contextMenuStrip1.Items.Find(name, true);

                    if (found.Length > 0)
                    {
                        found[0].Enabled = enabled;
                    }
                }
            }
        }

        private void contextMenuStrip_OwnerMenuClick(object sender, EventArgs e)
        {
            ToolStripMenuItem tmi = (ToolStripMenuItem)sender;

            DataGridViewRow row = dataGridView1.SelectedRows[0];

            // The owner id comes from the item name, so owner_12 gives 12.
            long oid = Convert.ToInt64(tmi.Name.Replace("owner_", ""));
            long pid = Convert.ToInt64(row.Cells["id"].Value);

            // The EntryError result is not used here; the buttons are recomputed either way.
            this.Entry(pid, oid);
            CheckEntryState();
        }

        /// <summary>
        /// 指名できるかどうかのボタンフラグをセットする
        /// </summary>
        private void CheckEntryState()
        {
            // The turn buttons are updated only when the turn data is in use.
            if (this._draftTurn.UseTurn)
            {
                bool bConflict = (this._draftTurn.IsConflict());

                // The lottery is available only while a conflict exists in draft mode.
                this.btnLot.Enabled = (bConflict) && (this._mode == ActionMode.Mode_Draft);

                // Going back needs a turn above 1, no open conflict and draft mode.
                this.btnPrev.Enabled = (this._draftTurn.Turn > 1) && (!bConflict) && (this._mode == ActionMode.Mode_Draft); 


                // Next needs an entry from every owner, plus no conflict and draft mode. For
                // example, 4 owners with 3 entries keeps it disabled.
                if (this._draftOwner.Rows.Count > 0 && this._draftTurn.Entry.Rows.Count == this._draftOwner.Rows.Count)
                {
                    this.btnNext.Enabled = (!bConflict) && (this._mode == ActionMode.Mode_Draft);
                }
                else
                {
                    this.btnNext.Enabled = false;
                }
            }
        }

        /// <summary>
        /// エントリーする
        /// </summary>
        /// <param name="oid"></param>
        /// <param name="pid"></param>
        private EntryError Entry(long pid, long oid)
        {
            // Checks run in this order, so a web request made outside draft mode reports
            // NotDraftMode even when its ids are invalid.
            if (this._mode != ActionMode.Mode_Draft)
            {
                return EntryError.NotDraftMode;
            }

            // A player already recorded in _draftData can't be picked again.
            if (this._draftData.FindPlayer(pid) != null)
            {
                return EntryError.PlayerAcquired;
            }

            DataRow userRow = this._draftTurn.IsOwnerEntry(oid);


            // If the owner has already entered, the same player again withdraws the entry like a
            // toggle, and a different player is refused.
            if (userRow != null)
            {
                if (Convert.ToInt64(userRow["pid"]) != pid)
                {
                    return EntryError.AlreadyEntered;
                }

                this._draftTurn.RemoveEntry(oid);
            }
            else
            {
                // A new entry needs both the owner and the player to exist. Their names are stored
                // with the entry for display.
                DataRow ownerRow = this._draftOwner.GetRowFromId(oid);


                if (ownerRow == null)
                {
                    return EntryError.OwnerNotFound;
                }

                Team team = this._listTeam.First();

                DataRow[] selectedPlayer = team.PLAYERS.Select(string.Format("id = '{0}'", pid.ToString()));

                if (selectedPlayer.Length == 0)
                {
                    return EntryError.PlayerNotFound;
                }

                DataRow playerRow = selectedPlayer[0];

                this._draftTurn.AddEntry(oid, pid, ownerRow["name"].ToString(), playerRow["pname"].ToString());
            }

            // turn.html is regenerated so web clients see the change, and the owner grid is
            // repainted.
            this.OutputLatestTurnList();

            this.dataGridViewOwners.Invalidate();
            return EntryError.Succeeded;
        }

        private void ContextMenuItem_CancelFilter_Click(object sender, EventArgs e)
        {
             // After the rebinding, column widths and owner colors are applied to the new rows.
             ClearFilter();
            SyncColumn();
            ApplyOwnerColor();
        }


        /// <summary>
        /// フィルタグリッドスクロール連携
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewFilter_Scroll(object sender, ScrollEventArgs e)
        {
            // Only horizontal scrolling is mirrored, since the filter grid holds a single row.
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
            {
                if (dataGridViewFilter.HorizontalScrollingOffset != dataGridView1.HorizontalScrollingOffset)
                {
                    dataGridView1.HorizontalScrollingOffset = dataGridViewFilter.HorizontalScrollingOffset;
                }
            }
        }

        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == System.Windows.Forms.ScrollOrientation.HorizontalScroll)
            {
                // Keeps the filter combos above their matching columns.
                dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
            }
        }

        private void dataGridView1_Resize(object sender, EventArgs e)
        {
            // A resize can change whether the vertical bar shows, so the width and the offset are
            // both resynchronised.
            SyncDataGridViewWidth();
            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }

        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // Copies the resized width to the filter column with the same index, which assumes
            // both grids list their columns in the same order.
            dataGridViewFilter.Columns[e.Column.Index].Width = e.Column.Width;
            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }


        public void dataGridView1VBar_VisibleChanged(object sender, EventArgs e)
        {
            SyncDataGridViewWidth();
        }

        /// <summary>
        /// フィルターグリッドの幅を同期する
        /// </summary>
        public void SyncDataGridViewWidth()
        {
            VScrollBar vb = null;
            // Makes the filter grid as wide as the main grid's area beside its vertical bar. A
            // 363-pixel grid with a visible 17-pixel bar gives 346.
            foreach (Control c in this.dataGridView1.Controls)
            {
                if (c is VScrollBar)
                {
                    vb = (VScrollBar)c;

                    int width = this.dataGridView1.Width;

                    if (vb.Visible)
                    {
                        width = width - vb.Width;
                    }

                    this.dataGridViewFilter.Width = width;
                }
            }
        }


        /// <summary>
        /// 基本グリッドを更新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewFilter_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (e.Control is DataGridViewComboBoxEditingControl)
            {
                DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)e.Control;

                // Removing the handler before adding it keeps exactly one subscription when the
                // grid reuses its editing control for later edits.
                combo.DropDownClosed -= new EventHandler(dataGridViewFilter_DropDownClosed);
                combo.DropDownClosed += new EventHandler(dataGridViewFilter_DropDownClosed);
            }
        }

        private void dataGridViewFilter_DropDownClosed(object sender, EventArgs e)
        {
            DataGridViewComboBoxEditingControl combo = (DataGridViewComboBoxEditingControl)sender;

            DataGridView dgv = combo.EditingControlDataGridView;

            // Marking the cell dirty and ending the edit commits the chosen item as soon as the
            // list closes, rather than when the cell loses focus.
            dgv.NotifyCurrentCellDirty(true);

            dgv.EndEdit();

            // Re-enters edit mode so the same cell stays active.
            dgv.BeginEdit(false);

            // The filter is applied at once, then column widths and owner colors are restored on
            // the rebound rows.
            SetFilter();

            SyncColumn();

            ApplyOwnerColor();
        }

        /// <summary>
        /// フィルターグリッドの幅を同期する
        /// </summary>
        private void SyncColumn()
        {
            // Copies each main-grid column width onto the filter column with the same index, then
            // aligns the scroll offsets.
            foreach (DataGridViewColumn column in dataGridView1.Columns)
            {
                dataGridViewFilter.Columns[column.Index].Width = column.Width;
            }

            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }

        private void dataGridViewFilter_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // 指定のセルのとき、ドロップダウンリストを開く
            DataGridView dgv = (DataGridView)sender;

            // F4 opens a combo box's drop-down list. This happens only for a column named
            // ComboBox.
            if (dgv.Columns[e.ColumnIndex].Name == "ComboBox")
            {
                if (dgv.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
                {
                    SendKeys.Send("{F4}");
                }
            }
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "読み込み元のフォルダを指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;

                // The dialog starts at the current project folder when one is set.
                if (!string.IsNullOrEmpty(_projectPath))
                {
                    fbd.SelectedPath = _projectPath;
                }

                fbd.ShowNewFolderButton = true;

                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    _projectPath = fbd.SelectedPath;

                    // Each file name is a table name (owners, draft data) or the turn class name,
                    // plus .xml. SaveProject writes the same names.
                    string strOwnerFullPathName = Path.Combine(this._projectPath, _draftOwner.TableName  + ".xml");
                    string strDataFullPathName = Path.Combine(this._projectPath, _draftData.TableName + ".xml");
                    string strTurnFullPathName = Path.Combine(this._projectPath, _draftTurn.GetType().Name + ".xml");

                    try
                    {
                        // Each file is loaded only if it exists. The field is passed by ref so the
                        // loader can replace its instance.
                        if (File.Exists(strOwnerFullPathName))
                        {
                            DraftOwner.LoadXMLToDataTable(ref this._draftOwner, strOwnerFullPathName);

                            
                        }

                        if (File.Exists(strDataFullPathName))
                        {
                            DraftData.LoadXMLToDataTable(ref this._draftData, strDataFullPathName);
                        }

                        if (File.Exists(strTurnFullPathName))
                        {
                            DraftTurn.LoadFromXmlFile(ref this._draftTurn, strTurnFullPathName);

                            // A loaded turn needs the grid rebound to its Entry table and the
                            // buttons recomputed.
                            InitializeTurnGridViewDataTable();

                            CheckEntryState();
                        }

                        // Pages and colors are refreshed even when none of the files was found.
                        OutputHtml();
                        ApplyOwnerColor();
                    }
                    catch (Exception ex)
                    {

                        MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // A stored folder that no longer exists is forgotten, so the user is asked again.
            if (!string.IsNullOrEmpty(_projectPath) && !(Directory.Exists(_projectPath)))
            {
                _projectPath = string.Empty;
            }

            if (string.IsNullOrEmpty(_projectPath))
            {
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    fbd.Description = "保存先のフォルダを指定してください。";
                    fbd.RootFolder = Environment.SpecialFolder.MyComputer;

                    if (!string.IsNullOrEmpty(_projectPath))
                    {
                        fbd.SelectedPath = _projectPath;
                    }

                    fbd.ShowNewFolderButton = true;

                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        _projectPath = fbd.SelectedPath;
                    }
                }
            }

            // Saving overwrites existing files without asking. Cancelling the dialog saves
            // nothing.
            if (!string.IsNullOrEmpty(_projectPath))
            {
                this.SaveProject(_projectPath);
            }
        }

        private void btnNewSave_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog fbd = new FolderBrowserDialog())
            {
                fbd.Description = "保存先のフォルダを指定してください。";
                fbd.RootFolder = Environment.SpecialFolder.MyComputer;

                if (!string.IsNullOrEmpty(_projectPath))
                {
                    fbd.SelectedPath = _projectPath;
                }

                fbd.ShowNewFolderButton = true;

                if (fbd.ShowDialog(this) == DialogResult.OK)
                {
                    // _projectPath is switched before SaveProject runs, so it points to the new
                    // folder even if the overwrite question is answered No.
                    _projectPath = fbd.SelectedPath;

                    // Passing false makes SaveProject ask before overwriting existing files.
                    this.SaveProject(_projectPath, false);
                }
            }
        }

        private bool SaveProject(string savePath, bool bForceOverride = true)
        {
            string strOwnerFileName = _draftOwner.TableName + ".xml";
            string strDataFileName = _draftData.TableName + ".xml";
            string strTurnFileName = _draftTurn.GetType().Name + ".xml";


            string strOwnerFullPathName = Path.Combine(savePath, strOwnerFileName);
            string strDataFullPathName = Path.Combine(savePath, strDataFileName);
            string strTurnFullPathName = Path.Combine(savePath, strTurnFileName);


            // If any one of the three files exists, the question is shown, with No as the default
            // button.
            if (!bForceOverride)
            {
                if (File.Exists(strOwnerFullPathName) || File.Exists(strDataFullPathName) || File.Exists(strTurnFullPathName))
                {
                    if (MessageBox.Show("データファイルが存在します。上書してもよろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            try
            {
                // Writes owners, picks and turn state, then regenerates the web pages.
                _draftOwner.SaveDataTableToXML(strOwnerFullPathName);
                _draftData.SaveDataTableToXML(strDataFullPathName);
                _draftTurn.SaveToXmlFile(strTurnFullPathName);

                OutputHtml();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Returns false only when the overwrite is declined. A failure while writing is shown,
            // and true is still returned.
            return true;
        }

        private void btnOwnerSetting_Click(object sender, EventArgs e)
        {
            using (OwnerSettingForm ownerSetting = new OwnerSettingForm())
            {
                // The dialog edits a copy. Only OK replaces _draftOwner, with a copy of the
                // dialog's result, so Cancel leaves the owners untouched.
                ownerSetting.Owners = (DraftOwner)this._draftOwner.Copy();

                if (ownerSetting.ShowDialog(this) == DialogResult.OK)
                {
                    this._draftOwner = (DraftOwner)ownerSetting.Owners.Copy();
                }
            }
        }

        /// <summary>
        /// ドラフト開始
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStart_Click(object sender, EventArgs e)
        {
            // Enters draft mode and adds one context-menu item per owner. Each item is named
            // owner_{id}, the name the Opening and click handlers look for.
            this.Mode = ActionMode.Mode_Draft;

            // Walks owners backward and inserts each at index 0, so the menu ends in table order:
            // owners A, B, C give A, B, C above the cancel-filter item.
            for (int i = this._draftOwner.Rows.Count - 1; i >= 0; i--)
            {
                DataRow ownerRow = this._draftOwner.Rows[i];

                ToolStripMenuItem tmi = new ToolStripMenuItem();
                tmi.Name = "owner_" + ownerRow["id"].ToString();
                tmi.Text = ownerRow["name"].ToString();
                tmi.ToolTipText = ownerRow["name"].ToString() + "に設定する";
                // The item is tinted with the owner's stored color string, read by FromHtml as
                // ApplyOwnerColor does.
                tmi.BackColor = ColorTranslator.FromHtml(ownerRow["color"].ToString());

                tmi.Click += new EventHandler(this.contextMenuStrip_OwnerMenuClick);


                this.contextMenuStrip1.Items.Insert(0, tmi);
            }
        }

        /// <summary>
        /// ドラフト終了
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEnd_Click(object sender, EventArgs e)
        {
            this.Mode = ActionMode.Mode_View;

            // Iterates backward so that removing an item doesn't shift ones not yet visited. Any
            // item whose name contains owner_ is removed.
            for (int i = this.contextMenuStrip1.Items.Count - 1; i >= 0; i--)
            {
                ToolStripItem item = this.contextMenuStrip1.Items[i];

                if (item.Name.IndexOf("owner_") >= 0)
                {
                    this.contextMenuStrip1.Items.Remove(item);
                }
            }
        }
        /// <summary>
        /// Setting the mode updates the command buttons, then recomputes the turn buttons through
        /// CheckEntryState.
        /// </summary>
        private ActionMode Mode
        {
            get
            {
                return this._mode;
            }

            set
            {
                this._mode = value;

                switch (_mode)
                {
                    // Mode_None leaves the turn buttons as they are.
                    case ActionMode.Mode_None:

                        this.btnLoad.Enabled = false;
                        this.btnSave.Enabled = false;
                        this.btnNewSave.Enabled = false;

                        this.btnStart.Enabled = false;
                        this.btnEnd.Enabled = false;

                        this.btnOwnerSetting.Enabled = false;

                        break;

                    case ActionMode.Mode_View:

                        this.btnLoad.Enabled = true;
                        this.btnSave.Enabled = true;
                        this.btnNewSave.Enabled = true;

                        this.btnStart.Enabled = true;
                        this.btnEnd.Enabled = false;


                        this.btnOwnerSetting.Enabled = true;

                        // View mode disables all turn buttons. CheckEntryState can't re-enable
                        // them, because each of its enabling conditions requires Mode_Draft.
                        this.btnPrev.Enabled = false;
                        this.btnNext.Enabled = false;
                        this.btnLot.Enabled = false;


                        break;

                    case ActionMode.Mode_Draft:

                        // Loading and owner changes are blocked during the draft; the turn buttons
                        // are left to CheckEntryState.
                        this.btnLoad.Enabled = false;
                        this.btnSave.Enabled = true;
                        this.btnNewSave.Enabled = true;

                        this.btnStart.Enabled = false;
                        this.btnEnd.Enabled = true;


                        this.btnOwnerSetting.Enabled = false;

                        break;



                }

                CheckEntryState();
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the server when the window closes.
            _httpServer.Stop();
        }

        private void btnServerStart_Click(object sender, EventArgs e)
        {
            // Same folder handling as btnSave: a missing folder is forgotten and the user is asked
            // for one.
            if (!string.IsNullOrEmpty(_projectPath) && !(Directory.Exists(_projectPath)))
            {
                _projectPath = string.Empty;
            }

            if (string.IsNullOrEmpty(_projectPath))
            {
                using (FolderBrowserDialog fbd = new FolderBrowserDialog())
                {
                    fbd.Description = "公開先のプロジェクトフォルダを指定してください。";
                    fbd.RootFolder = Environment.SpecialFolder.MyComputer;

                    if (!string.IsNullOrEmpty(_projectPath))
                    {
                        fbd.SelectedPath = _projectPath;
                    }

                    fbd.ShowNewFolderButton = true;

                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        _projectPath = fbd.SelectedPath;
                    }
                }
            }

            if (!string.IsNullOrEmpty(_projectPath))
            {
                // Serves WebRoot. The pages there are the ones written by the last OutputHtml run.
                _httpServer.Start(this.WebRoot);
                this.btnServerStart.Enabled = false;
                this.btnServerEnd.Enabled = true;

                // Shows the host addresses, one per line.
                IPAddress[] ia = _httpServer.HostAddress;
                if (ia != null)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach(IPAddress ip in ia)
                    {
                        sb.AppendLine(ip.ToString());

                    }

                    MessageBox.Show("ホストアドレス:\n" + sb.ToString(), "確認");
                }
            }
        }

        private void btnServerEnd_Click(object sender, EventArgs e)
        {
            _httpServer.Stop();
            this.btnServerStart.Enabled = true;
            this.btnServerEnd.Enabled = false;
        }

        /// <summary>
        /// Selecting the right-clicked row gives the context menu's Opening handler and owner items
        /// their SelectedRows[0].
        /// </summary>
        private void dataGridView1_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // ヘッダのセルなら何もしない
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // 右クリックされたセルの行を選択状態にする
            dataGridView1.Rows[e.RowIndex].Selected = true;
        }

        private void dataGridView1_Sorted(object sender, EventArgs e)
        {
            // Sorting reorders the rows, so owner colors are applied again.
            ApplyOwnerColor();
        }

        /// <summary>
        /// 取得済みのプレイヤーに(オーナーがいるなら)色を設定する
        /// </summary>
        public void ApplyOwnerColor()
        {
            // Rows with no draft-data entry are left unchanged. Acquired rows get their owner's
            // color, and conflicted rows get an error text on every cell instead.
            foreach (DataGridViewRow row in this.dataGridView1.Rows)
            {
                // Reads the hidden id column.
                long playerId = Convert.ToInt64(row.Cells["id"].Value);

                DataRow player = this._draftData.FindPlayer(playerId);

                if (player != null)
                {
                    long oid = Convert.ToInt64(player["oid"]);

                    string conflict = string.Empty;

                    if (oid >= 0)
                    {
                        DataRow owner = this._draftOwner.GetRowFromId(oid);

                        if (owner != null) row.DefaultCellStyle.BackColor = ColorTranslator.FromHtml(owner["color"].ToString());
                    }
                    else
                    {
                        conflict = "競合";
                    }
                    
                    // セルエラーは、行のセルを回るしかない
                    foreach (DataGridViewCell cell in row.Cells)
                    {
                        cell.ErrorText = conflict;
                    }
                }
            }
        }


        /// <summary>
        /// 検索フォームの表示
        /// </summary>
        public void SearchPlayer()
        {
            // There is nothing to search before players are loaded.
            if (_listTeam == null || _listTeam.Count == 0 )
            {
                return;
            }

            this.searchForm.Text = "検索";
            this.searchForm.Label = "選手名";


            // OK searches forward from the current selection. Focus returns to the grid in either
            // case.
            if ( searchForm.ShowDialog() == DialogResult.OK)
            {
                this.SearchDirection();
            }
            this.dataGridView1.Focus();
        }

        /// <summary>
        /// 方向検索
        /// </summary>
        /// <param name="bNext"></param>
        public void SearchDirection(bool bNext = true)
        {
            // Uses the text last entered in the search dialog; empty text means no search.
            if (string.IsNullOrEmpty(searchForm.InputText))
            {
                return;
            }

            DataGridViewRow[] hitRows = null;


            try
            {
                // Hits are every row whose pname contains the text, in display order.
                hitRows = dataGridView1.Rows.Cast<DataGridViewRow>().Where(row => row.Cells["pname"].Value.ToString().IndexOf(searchForm.InputText) >= 0).ToArray();
                if (hitRows.Length > 0)
                {
                    // The default is the first hit going forward or the last going backward. It is
                    // used when the selected row is not a hit.
                    int iSelected = (bNext) ? 0 : (hitRows.Length - 1);

                    if (hitRows.Length > 1 && this.dataGridView1.SelectedRows.Count > 0)
                    {
                        int rowIndex = this.dataGridView1.SelectedRows[0].Index;

                        for (int i = 0; i < hitRows.Length; i++)
                        {
                            if (hitRows[i].Index == rowIndex)
                            {
                                if (bNext)
                                {
                                    // Past the last hit, forward wraps to the first, and before
                                    // the first, backward wraps to the last. With hits at rows 2,
                                    // 5 and 9, forward from 5 gives 9 and forward from 9 gives 2.
                                    if (i >= (hitRows.Length - 1))
                                    {
                                        break;
                                    }

                                    iSelected = i + 1;

                                }
                                else
                                {
                                    if (i <= 0)
                                    {
                                        break;
                                    }

                                    iSelected = i - 1;
                                }

                            }
                        }
                    }

                    this.dataGridView1.ClearSelection();
                    hitRows[iSelected].Selected = true;

                    // Scrolls so the found row becomes the top visible row.
                    this.dataGridView1.FirstDisplayedScrollingRowIndex = hitRows[iSelected].Index;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace, "System Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            
        }

        private void ToolStripMenuItem_Search_Click(object sender, EventArgs e)
        {
            SearchPlayer();
        }

/// <summary>
/// 前の順へ
/// </summary>
/// <param name="sender"></param>
/// <param name="e"></param>
        private void btnPrev_Click(object sender, EventArgs e)
        {
           // Steps back one turn, then rebinds the owner grid and recomputes the buttons.
           this._draftTurn.Prev();

            this.InitializeTurnGridViewDataTable();

            this.CheckEntryState();
        }

        /// <summary>
        /// 次の順へ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("次巡に移ります。よろしいですか？", "確認", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.No)
            {
                return;
            }

            // The current entry table is captured before Next runs, so its rows can be recorded
            // afterwards.
            DataTable nextDataTable = this._draftTurn.Entry;

            if (_draftTurn.Next())
            {
                foreach (DataRow entry in nextDataTable.Rows)
                {
                    // Each entry becomes an acquired player with its owner, and from then on Entry
                    // refuses these players.
                    this._draftData.Add(Convert.ToInt64(entry["pid"]), Convert.ToInt64(entry["oid"]));
                }
            }

            if (!string.IsNullOrEmpty(_projectPath))
            {
                // Auto-saves when a project folder is set, which also regenerates the pages.
                this.SaveProject(_projectPath);
            }

            ApplyOwnerColor();
            this.InitializeTurnGridViewDataTable();

            this.CheckEntryState();
        }

        /// <summary>
        /// 抽選画面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLot_Click(object sender, EventArgs e)
        {
            ConflictData cdConflict = this._draftTurn.Conflict();

            if (cdConflict.Count > 0)
            {
                // Each conflicted player gets its own lottery dialog in turn. Cancelling, or a
                // negative winner, leaves that conflict open.
                foreach (KeyAndValue<long, List<long>> kvp in cdConflict)
                {
                    
                    long playerId = kvp.Key;
                    List<long> ownerIds = kvp.Value;

                    using (PaperLotForm plf = new PaperLotForm())
                    {
                        plf.Owner = this;
                        if(plf.ShowDialog(this._listTeam.First(), this._draftOwner, playerId, ownerIds) == DialogResult.Cancel)
                        {
                            continue;
                        }

                        if (plf.LotOwner < 0)
                        {
                            continue;

                        }

                        // Every competing owner except the winner loses their entry, so only the
                        // winner's pick remains for that player.
                        foreach(long ownerId in ownerIds)
                        {
                            if (!ownerId.Equals(plf.LotOwner))
                            {
                                _draftTurn.RemoveEntry(ownerId);
                            }
                        }

                        ApplyOwnerColor();
                        dataGridViewOwners.Invalidate();

                        this.CheckEntryState();
                    }
                }
            }
            
        }

        private void dataGridViewOwners_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // ヘッダのセルなら何もしない
            if (e.RowIndex < 0 || e.ColumnIndex < 0)
            {
                return;
            }
            // 右クリックされたセルの行を選択状態にする
            dataGridViewOwners.Rows[e.RowIndex].Selected = true;
        }

        private void contextMenuStripOwners_Opening(object sender, CancelEventArgs e)
        {
            // The owner grid's menu is enabled only in draft mode.
            contextMenuStripOwners.Enabled = (this._mode == ActionMode.Mode_Draft) ? true : false;
        }

        private void ToolStripMenuOwnersItem_Cancel_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewOwners.SelectedRows.Count > 0)
            {
                // Withdraws the selected owner's entry for the current turn.
                long oid = Convert.ToInt64(this.dataGridViewOwners.SelectedRows[0].Cells["oid"].Value);

                this._draftTurn.RemoveEntry(oid);
            }
        }
    }
}
