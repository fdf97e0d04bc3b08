/*
 * Tests the HTTP server and the web pages the main form writes, fetching pages from the loopback
 * address on port 80. Get runs each download on a pool thread and pumps the UI message loop until
 * it finishes, so server work marshalled onto the UI thread can still run; StatusOf turns a failed
 * GET into its HTTP status. The first test drives HttpServer directly over a temp root, the second
 * checks the files SaveProject writes, and the third starts the server from the form and nominates
 * a player over HTTP.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace draftmng.Tests
{
    /// <summary>
    /// Webページの出力とWebサーバ（ポート80を使うテストは並列に走らせない）
    /// </summary>
    public class WebTests
    {
        /// <summary>
        /// 画面のスレッドを回しながらGETする（WebEntryは画面のスレッドにInvokeする）
        /// </summary>
        static string Get(string path)
        {
            // A download on the calling thread would block the very loop that has to process the
            // Invoke, so it goes to the thread pool.
            Task<string> task = Task.Run(() =>
            {
                using (WebClient client = new WebClient() { Encoding = Encoding.UTF8 })
                {
                    return client.DownloadString("http://127.0.0.1" + path);
                }
            });
            // Without DoEvents a request answered through Invoke could never complete and this
            // loop would spin forever.
            while (!task.IsCompleted)
            {
                Application.DoEvents();
            }
            // Result rethrows a failed download wrapped in AggregateException, which StatusOf
            // catches.
            return task.Result;
        }

        static int StatusOf(string path)
        {
            try
            {
                Get(path);
                return 200;
            }
            catch (AggregateException e)
            {
                // The inner WebException carries the server's response, e.g. a 404 reply gives
                // 404.
                return (int)((HttpWebResponse)((WebException)e.InnerException).Response).StatusCode;
            }
        }

        [Fact]
        public void ServerAnswersMappedPagesCallbacksAndNotFound()
        {
            string root = TestUtil.TempDir();
            File.WriteAllText(Path.Combine(root, "page.html"), "<p>page</p>");
            HttpServer server = new HttpServer();
            // /page.html is served from the file of that name written into the root above.
            server.AddMap("/page.html", "ページ");
            // The callback gets query parameters by name and sets subs, which becomes the body,
            // e.g. ?a=x gives <p>x</p>.
            server.AddMap("/entry.html", "", (Dictionary<string, string> p, ref string subs) =>
            {
                subs = "<p>" + p["a"] + "</p>";
                return false;
            });
            Assert.True(server.Start(root));
            try
            {
                Assert.Equal("<p>page</p>", Get("/page.html"));
                Assert.Equal("<p>x</p>", Get("/entry.html?a=x"));
                // A path with no mapping answers 404.
                Assert.Equal(404, StatusOf("/other.html"));

                // 本文を書いている途中で切断されても、次の要求に答える
                File.WriteAllBytes(Path.Combine(root, "large.html"), new byte[32 * 1024 * 1024]);
                // A 32 MiB body of zero bytes keeps the server writing long enough for the client
                // to drop out mid-body.
                server.AddMap("/large.html");
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", 80))
                {
                    byte[] request = Encoding.ASCII.GetBytes("GET /large.html HTTP/1.1\r\nHost: 127.0.0.1\r\n\r\n");
                    client.GetStream().Write(request, 0, request.Length);
                    // Reading one chunk makes sure the server has begun sending before the
                    // connection goes away.
                    client.GetStream().Read(new byte[1024], 0, 1024);
                    // Linger on with a timeout of 0 makes Dispose reset the connection instead of
                    // closing it gracefully, so the server's pending write fails.
                    client.LingerState = new System.Net.Sockets.LingerOption(true, 0);
                }
                // After that failed write the server must still answer an ordinary request.
                Assert.Equal("<p>page</p>", Get("/page.html"));
            }
            finally
            {
                // Stopping in finally frees port 80 even when an assert fails.
                server.Stop();
            }
        }

        [Fact]
        public void SaveWritesTheWebPages()
        {
            string dir = TestUtil.TempDir();
            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
                TestUtil.AddOwner(owners, "田中", "#FF0000");
                TestUtil.AddOwner(owners, "佐藤", "#0000FF");
                // Starting the draft comes first; both owners then enter the same player, which is
                // what puts him in conflict.html with both owner names.
                TestUtil.Click(form, "btnStart_Click");
                long yamada = TestUtil.PlayerId(form, "山田 一郎");
                // Arguments are the player id and the owner id, both long.
                TestUtil.Call(form, "Entry", yamada, 1L);
                TestUtil.Call(form, "Entry", yamada, 2L);

                TestUtil.Set(form, "_projectPath", dir);
                TestUtil.Call(form, "SaveProject", dir, true);
            }

            string webroot = Path.Combine(dir, "webroot");
            // One owner page per owner id, so owner_1 and owner_2 for the two owners added.
            foreach (string page in new[] { "index.html", "owners.html", "owner_1.html", "owner_2.html", "all.html", "all_player.html", "turn.html", "conflict.html", "generic.css", "table.js" })
            {
                Assert.True(File.Exists(Path.Combine(webroot, page)), page);
            }
            string index = File.ReadAllText(Path.Combine(webroot, "index.html"));
            Assert.Contains("<title>トップページ</title>", index);
            Assert.Contains("href=\"./all_player.html\"", index);
            Assert.Contains("href=\"./conflict.html\"", index);
            // Once every href="generic.css" is removed, no other reference ending in generic.css"
            // may remain, e.g. a ./generic.css link.
            Assert.DoesNotContain("generic.css\"", index.Replace("href=\"generic.css\"", ""));

            string conflict = File.ReadAllText(Path.Combine(webroot, "conflict.html"));
            Assert.Contains("山田 一郎", conflict);
            Assert.Contains("田中", conflict);
            Assert.Contains("佐藤", conflict);
            // The filterable-table class must appear both in the player list and in the script.
            Assert.Contains("table-filterable", File.ReadAllText(Path.Combine(webroot, "all_player.html")));
            Assert.Contains("table-filterable", File.ReadAllText(Path.Combine(webroot, "table.js")));
            Assert.Contains(".even", File.ReadAllText(Path.Combine(webroot, "generic.css")));
        }

        [Fact]
        public void WebEntryNominatesOnlyInDraftModeAndClosingStopsTheServer()
        {
            string dir = TestUtil.TempDir();
            MainForm form = TestUtil.NewMainFormWithPlayers();
            DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
            TestUtil.AddOwner(owners, "田中", "#FF0000");
            TestUtil.Set(form, "_projectPath", dir);
            TestUtil.Call(form, "SaveProject", dir, true);
            // 指名は画面のスレッドで行う（他のスレッドからの画面の操作を例外にする）
            Control.CheckForIllegalCrossThreadCalls = true;

            // The answer is queued before the click because the dialog it opens is modal and
            // blocks until the timer sets OK.
            TestUtil.OnDialog(dialog => dialog.DialogResult = DialogResult.OK);
            TestUtil.Click(form, "btnServerStart_Click");
            try
            {
                long yamada = TestUtil.PlayerId(form, "山田 一郎");
                Assert.Contains("全選手一覧", Get("/index.html"));
                Assert.Contains("エントリー", Get("/all_player.html"));
                // Before btnStart_Click a nomination through turn.html is refused with a message
                // in the page.
                Assert.Contains("ドラフトが開始されていません", Get("/turn.html?pid=" + yamada + "&oid=1"));

                TestUtil.Click(form, "btnStart_Click");
                // Only one owner was added, so owner id 5 does not exist.
                Assert.Contains("存在しないオーナーが指定されています", Get("/turn.html?pid=" + yamada + "&oid=5"));
                string turn = Get("/turn.html?pid=" + yamada + "&oid=1");
                Assert.Contains("1巡目", turn);
                Assert.Contains("山田 一郎", turn);
                DataGridView turnGrid = TestUtil.Get<DataGridView>(form, "dataGridViewOwners");
                // The HTTP nomination shows in the grid's first row; with the cross-thread check
                // on, a change made off the UI thread would have thrown.
                Assert.Equal("山田 一郎", turnGrid.Rows[0].Cells["pname"].Value);
            }
            finally
            {
                // The flag is global, so it is reset to keep it from reaching later tests.
                Control.CheckForIllegalCrossThreadCalls = false;
                form.Close();
            }
            // Closing the form must leave nothing listening, so this GET throws.
            Assert.ThrowsAny<Exception>(() => Get("/index.html"));
        }
    }
}
