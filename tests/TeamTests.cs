/*
 * Tests how Team loads and saves players. Pages come either from a local HttpServer that serves
 * the mapped paths from TestUtil.RosterSite, or from HTML files written to a temp directory and
 * named by PAGE alone. LoadWeb parses them into PLAYERS, whose first column is an id left out of
 * most comparisons. Saving is checked as a tab-separated CSV that LoadLocal reads back, and as
 * DB-style CSVs in which picked columns become numbered lookup tables.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace draftmng.Tests
{
    /// <summary>
    /// 選手データの取得と保存（Web、CSV、DB用CSV）
    /// </summary>
    public class TeamTests
    {
        [Fact]
        public void LoadWebReadsNpbAndPawaproPagesServedOnLocalhost()
        {
            HttpServer server = new HttpServer();
            server.AddMap("/bis/teams/rst_g.html");
            server.AddMap("/pawapro/tigers.html");
            server.Start(TestUtil.RosterSite);
            try
            {
                Team npb = new Team(Team.WebPageType.NPB) { HOST = "127.0.0.1", DIR = "/bis/teams", NAME = "読売ジャイアンツ", PAGE = "rst_g.html" };
                Assert.True(npb.LoadWeb());
                Assert.Equal(8, npb.PLAYERS.Rows.Count);
                DataRow first = npb.PLAYERS.Rows[0];
                // NPB rows follow the order team, class, position, number, name, birthday as
                // DateTime, height, weight, throw, bat; Skip(1) drops the id.
                Assert.Equal(new object[] { "読売ジャイアンツ", "支配下選手", "投手", "11", "山田 一郎", new DateTime(1995, 4, 1), "183", "85", "右", "右" },
                             first.ItemArray.Skip(1).ToArray());
                // The eighth row comes from a later roster block, so its class differs from the
                // first row's.
                Assert.Equal("育成選手", npb.PLAYERS.Rows[7]["pclass"]);

                Team pawapro = new Team(Team.WebPageType.PAWAPRO_2016_1_11) { HOST = "127.0.0.1", DIR = "/pawapro", NAME = "阪神", PAGE = "tigers.html" };
                Assert.True(pawapro.LoadWeb());
                Assert.Equal(3, pawapro.PLAYERS.Rows.Count);
                // Pawapro rows hold only team, name, positions, number, throw and bat; the
                // positions are joined with commas in page order and a repeated one is kept.
                Assert.Equal(new object[] { "阪神", "二刀　流太", "投手（先発）,投手（リリーフ）,捕手,投手（リリーフ）", "15", "右", "右" },
                             pawapro.PLAYERS.Rows[0].ItemArray.Skip(1).ToArray());
                Assert.Equal("内野手,外野手", pawapro.PLAYERS.Rows[1]["pcategory"]);
                Assert.Equal("左", pawapro.PLAYERS.Rows[2]["phits"]);
            }
            finally
            {
                // Stopped in finally so the server ends even when an assertion fails.
                server.Stop();
            }
        }

        [Fact]
        public void LoadWebReadsRowsUnderTbodyAndSkipsBlocksWithoutPlayers()
        {
            string dir = TestUtil.TempDir();
            string npbPage = Path.Combine(dir, "npb.html");
            File.WriteAllText(npbPage, "<div class=\"contents\"><div class=\"rosterSub\">■支配下選手</div><table class=\"rosterlisttbl\"><tbody>" +
                "<tr class=\"rosterMainHead\"><th class=\"rosterPos\">投手</th><th>選手名</th></tr>" +
                "<tr class=\"rosterPlayer\"><td>20</td><td>井上 樹</td><td>1996.02.29</td><td>184</td><td>87</td><td>右</td><td>右</td><td></td></tr>" +
                "</tbody></table><div class=\"rosterSub\">■育成選手</div><table class=\"rosterlisttbl\"></table></div>");
            // HOST and DIR stay unset and PAGE is a file path, and LoadWeb still reads the page.
            Team npb = new Team(Team.WebPageType.NPB) { NAME = "中日ドラゴンズ", PAGE = npbPage };
            Assert.True(npb.LoadWeb());
            // One row: the player under tbody, whose position comes from the head row's rosterPos
            // cell; the second block's empty table adds nothing.
            Assert.Equal(1, npb.PLAYERS.Rows.Count);
            Assert.Equal("井上 樹", npb.PLAYERS.Rows[0]["pname"]);
            Assert.Equal("投手", npb.PLAYERS.Rows[0]["pcategory"]);

            // idだけの<p>と、投打の<b class="c2">のない選手
            string pawaproPage = Path.Combine(dir, "pawapro.html");
            File.WriteAllText(pawaproPage, "<div id=\"databody\"><p id=\"t00\">阪神</p><p id=\"t01\">" +
                "<b class=\"if w\"><b class=\"c1\"><b class=\"nm i\">木村　蒼</b><b>3</b></b></b></p></div>");
            Team pawapro = new Team(Team.WebPageType.PAWAPRO_2016_1_11) { NAME = "阪神", PAGE = pawaproPage };
            Assert.True(pawapro.LoadWeb());
            Assert.Equal(1, pawapro.PLAYERS.Rows.Count);
            // A player without the c2 element gets DBNull for throw, not an empty string.
            Assert.Equal(DBNull.Value, pawapro.PLAYERS.Rows[0]["pthrow"]);

            // 値のない列もDB用の表に番号を振って書く
            Assert.True(pawapro.SaveDBCSV(dir, new List<int> { 5 }, new List<int> { 0 }));
            // Index 5 is the throw column when id counts as 0; its DBNull still becomes lookup row
            // 1 with an empty value, and players.csv points to it by that id.
            Assert.Equal(new[] { "\"id\",\"投\"", "1,\"\"" }, File.ReadAllLines(Path.Combine(dir, "pthrow.csv")));
            Assert.EndsWith(",1,\"\"", File.ReadAllLines(Path.Combine(dir, "players.csv"))[1]);
        }

        [Fact]
        public void LoadWebWithoutPageFails()
        {
            // Without PAGE, LoadWeb returns false instead of throwing.
            Team team = new Team(Team.WebPageType.NPB) { HOST = "127.0.0.1", DIR = "/bis/teams", NAME = "読売ジャイアンツ" };
            Assert.False(team.LoadWeb());
        }

        [Fact]
        public void SaveCsvIsReadBackByLoadLocal()
        {
            Team saved = TestUtil.LoadNpbTeams();
            string dir = TestUtil.TempDir();

            Assert.True(saved.SaveCSV(dir));
            string[] lines = File.ReadAllLines(Path.Combine(dir, "全チーム.csv"), Encoding.UTF8);
            // The file is named after NAME, split by tabs, and headed by the columns' display
            // names including id.
            Assert.Equal("id\tチーム\tクラス\t守備位置\t背番号\t選手名\t生年月日\t身長\t体重\t投\t打", lines[0]);
            // The header plus 13 players.
            Assert.Equal(14, lines.Length);

            Team loaded = new Team(Team.WebPageType.NPB) { NAME = "全チーム" };
            Assert.True(loaded.LoadLocal(dir));
            Assert.Equal(saved.PLAYERS.Rows.Count, loaded.PLAYERS.Rows.Count);
            for (int i = 0; i < saved.PLAYERS.Rows.Count; i++)
            {
                // The ids are skipped, so only the player values must match after the round trip.
                Assert.Equal(saved.PLAYERS.Rows[i].ItemArray.Skip(1), loaded.PLAYERS.Rows[i].ItemArray.Skip(1));
            }

            // LoadLocal returns false for a missing directory and for a team NAME with no matching
            // file.
            Assert.False(loaded.LoadLocal(Path.Combine(dir, "none")));
            Assert.False(new Team(Team.WebPageType.NPB) { NAME = "別チーム" }.LoadLocal(dir));
        }

        [Fact]
        public void SaveDbCsvWritesPickedColumnsAsNumberedTables()
        {
            Team team = TestUtil.LoadNpbTeams();
            string dir = TestUtil.TempDir();

            // MenuItem_Save_DB_Clickと同じ手順: 列の表示名からidを除いて選ばせ、選ばれた位置に1を足す
            List<int> indexes;
            using (SelectTableForm stf = new SelectTableForm())
            {
                // Worked example: with id removed, list position 0 is team and 2 is position;
                // adding 1 gives table columns 1 and 3, past the id column.
                stf.COLUMNS = team.PLAYERS.ColumnInfos.Select(ci => ci.TEXT).ToList();
                stf.COLUMNS.Remove("id");
                // Show raises Load, which fills the list from COLUMNS.
                stf.Show();
                System.Windows.Forms.CheckedListBox list = TestUtil.Get<System.Windows.Forms.CheckedListBox>(stf, "checkedListBoxColumns");
                Assert.Equal("チーム", list.Items[0]);
                list.SetItemChecked(0, true);
                list.SetItemChecked(2, true);
                indexes = stf.SELECTINDEXES.Select(i => i + 1).ToList();
            }
            Assert.Equal(new List<int> { 1, 3 }, indexes);

            Assert.True(team.SaveDBCSV(dir, indexes, new List<int> { 0 }));

            // Each lookup table numbers its distinct values from 1 under a quoted header of id and
            // the column's display name.
            Assert.Equal(new[] { "\"id\",\"チーム\"", "1,\"読売ジャイアンツ\"", "2,\"阪神タイガース\"" },
                         File.ReadAllLines(Path.Combine(dir, "pteam.csv")));
            Assert.Equal(new[] { "\"id\",\"守備位置\"", "1,\"投手\"", "2,\"捕手\"", "3,\"内野手\"", "4,\"外野手\"" },
                         File.ReadAllLines(Path.Combine(dir, "pcategory.csv")));
            // Picked columns hold unquoted lookup ids and the rest stay quoted text; players[4] is
            // table row 3 because of the header line.
            string[] players = File.ReadAllLines(Path.Combine(dir, "players.csv"));
            Assert.Equal("\"id\",\"pteam\",\"pclass\",\"pcategory\",\"pnumber\",\"pname\",\"pbirthday\",\"pheight\",\"pweight\",\"pthrow\",\"phits\"", players[0]);
            Assert.StartsWith(team.PLAYERS.Rows[3]["id"] + ",1,\"支配下選手\",2,\"10\",\"高橋 誠\"", players[4]);
            Assert.StartsWith(team.PLAYERS.Rows[12]["id"] + ",2,\"支配下選手\",4,\"1\",\"松本 陽向\"", players[13]);
        }

        [Fact]
        public void SelectWebPageFormListsTheShippedSites()
        {
            using (SelectWebPageForm form = new SelectWebPageForm())
            {
                // WebInfo is read without Show; the default site is the NPB type with 12 team
                // pages.
                SelectWebPageForm.WebPage site = form.WebInfo;
                Assert.Equal(Team.WebPageType.NPB, site.TYPE);
                Assert.Equal("npb.jp", site.HOST);
                Assert.Equal("/bis/teams", site.DIR);
                Assert.Equal(12, site.LIST.Count);
                Assert.Equal("読売ジャイアンツ", site.LIST[0].NAME);
                Assert.Equal("rst_g.html", site.LIST[0].PAGE);
                Assert.Equal("rst_e.html", site.LIST[11].PAGE);
            }
        }
    }
}
