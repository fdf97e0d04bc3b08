using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace draftmng.Tests
{
    /// <summary>
    /// ドラフトの進行（開始・終了、指名、抽選、巡目、保存・読み込み）
    /// </summary>
    public class DraftTests
    {
        /// <summary>
        /// 選手データとオーナー2人（1: 田中(赤), 2: 佐藤(青)）の状態
        /// </summary>
        static MainForm NewFormWithOwners()
        {
            // Owners get IDs 1 and 2 in the order added. The tests use these IDs and the
            // owner_<id> menu names.
            MainForm form = TestUtil.NewMainFormWithPlayers();
            DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
            TestUtil.AddOwner(owners, "田中", "#FF0000");
            TestUtil.AddOwner(owners, "佐藤", "#0000FF");
            return form;
        }

        static MainForm NewDraftForm()
        {
            // Start is pressed, so Entry is accepted.
            MainForm form = NewFormWithOwners();
            TestUtil.Click(form, "btnStart_Click");
            return form;
        }

        static string Entry(MainForm form, long pid, long oid)
        {
            return TestUtil.Call(form, "Entry", pid, oid).ToString();
        }

        static DraftTurn Turn(MainForm form)
        {
            return TestUtil.Get<DraftTurn>(form, "_draftTurn");
        }

        static void Next(MainForm form)
        {
            // The confirmation is modal, so its answer is registered before the click.
            TestUtil.OnDialog(dialog => dialog.DialogResult = DialogResult.Yes);
            TestUtil.Click(form, "btnNext_Click");
        }

        [Fact]
        public void StartAddsOwnerMenuItemsAndEndRemovesThem()
        {
            using (MainForm form = NewFormWithOwners())
            {
                ContextMenuStrip menu = TestUtil.Get<ContextMenuStrip>(form, "contextMenuStrip1");

                // One menu item per owner in the order added, followed by the filter reset item.
                // End removes only the owner items.
                TestUtil.Click(form, "btnStart_Click");
                Assert.Equal(new[] { "田中", "佐藤", "絞り込み解除" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                // Colors are compared as ARGB because Color equality also compares the name.
                Assert.Equal(Color.Red.ToArgb(), menu.Items["owner_1"].BackColor.ToArgb());
                Assert.False(TestUtil.Get<Button>(form, "btnStart").Enabled);

                TestUtil.Click(form, "btnEnd_Click");
                Assert.Equal(new[] { "絞り込み解除" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
                Assert.True(TestUtil.Get<Button>(form, "btnStart").Enabled);
            }
        }

        [Fact]
        public void RightClickNominatesAndCancelRemovesTheEntry()
        {
            using (MainForm form = NewDraftForm())
            {
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                DataGridView turnGrid = TestUtil.Get<DataGridView>(form, "dataGridViewOwners");
                ContextMenuStrip menu = TestUtil.Get<ContextMenuStrip>(form, "contextMenuStrip1");

                // Row 3 of the loaded players is "高橋 誠". The nomination goes to the selected row
                // for the clicked owner.
                grid.ClearSelection();
                grid.Rows[3].Selected = true;
                TestUtil.Call(form, "contextMenuStrip_OwnerMenuClick", menu.Items["owner_2"], EventArgs.Empty);

                Assert.Equal(1, turnGrid.Rows.Count);
                Assert.Equal("佐藤", turnGrid.Rows[0].Cells["oname"].Value);
                Assert.Equal("高橋 誠", turnGrid.Rows[0].Cells["pname"].Value);

                turnGrid.Rows[0].Selected = true;
                TestUtil.Click(form, "ToolStripMenuOwnersItem_Cancel_Click");
                Assert.Equal(0, Turn(form).Entry.Rows.Count);
            }
        }

        [Fact]
        public void EntryRulesHold()
        {
            using (MainForm form = NewFormWithOwners())
            {
                long yamada = TestUtil.PlayerId(form, "山田 一郎");
                long sato = TestUtil.PlayerId(form, "佐藤 大輔");

                // Entry is refused before Start, and for an unknown owner or player.
                Assert.Equal("NotDraftMode", Entry(form, yamada, 1));
                TestUtil.Click(form, "btnStart_Click");

                Assert.Equal("OwnerNotFound", Entry(form, yamada, 9));
                Assert.Equal("PlayerNotFound", Entry(form, 9999, 1));
                Assert.Equal("Succeeded", Entry(form, yamada, 1));
                // An owner holds one entry per turn, so a second player is refused while the first
                // stands.
                Assert.Equal("AlreadyEntered", Entry(form, sato, 1));

                // 同じ指名をもう一度すると取り消しになる
                Assert.Equal("Succeeded", Entry(form, yamada, 1));
                // Entering the same pair again withdraws it, yet still reports Succeeded.
                Assert.Equal(0, Turn(form).Entry.Rows.Count);

                Entry(form, yamada, 1);
                Entry(form, sato, 2);
                Next(form);
                // A player taken in an earlier turn cannot be entered by any owner.
                Assert.Equal("PlayerAcquired", Entry(form, yamada, 2));
            }
        }

        [Fact]
        public void LotKeepsOnlyTheDrawnOwnersEntry()
        {
            using (MainForm form = NewDraftForm())
            {
                long yamada = TestUtil.PlayerId(form, "山田 一郎");
                Entry(form, yamada, 1);
                Entry(form, yamada, 2);
                // Both owners on one player is a conflict. The lot is enabled and Next disabled
                // until it is resolved.
                TestUtil.Call(form, "CheckEntryState");
                Assert.True(Turn(form).IsConflict());
                Assert.True(TestUtil.Get<Button>(form, "btnLot").Enabled);
                Assert.False(TestUtil.Get<Button>(form, "btnNext").Enabled);

                long drawn = -1;
                // Runs while the lot dialog is shown modally. DoEvents keeps the two-second
                // opening running until the winner's row shows its result.
                TestUtil.OnDialog(dialog =>
                {
                    PaperLotForm lot = (PaperLotForm)dialog;
                    DataGridView lotGrid = TestUtil.Get<DataGridView>(lot, "dataGridView1");
                    TestUtil.Get<Button>(lot, "btnOpen").PerformClick();
                    drawn = lot.LotOwner;
                    // 2秒の開封の演出が終わると当選したオーナーの行に結果が出る
                    while (lotGrid.Rows.Cast<DataGridViewRow>().All(r => !"交渉権獲得".Equals(r.Cells["result"].Value)))
                    {
                        Application.DoEvents();
                    }
                    Assert.Equal(drawn, lotGrid.Rows.Cast<DataGridViewRow>().Single(r => "交渉権獲得".Equals(r.Cells["result"].Value)).Cells["owner"].Value);
                    TestUtil.Get<Button>(lot, "buttonOk").PerformClick();
                });
                TestUtil.Click(form, "btnLot_Click");

                Assert.Contains(drawn, new[] { 1L, 2L });
                DataTable entry = Turn(form).Entry;
                // Only the drawn owner's entry remains, and the lot button is disabled again.
                Assert.Equal(1, entry.Rows.Count);
                Assert.Equal(drawn, entry.Rows[0]["oid"]);
                Assert.False(TestUtil.Get<Button>(form, "btnLot").Enabled);
            }
        }

        [Fact]
        public void NextMovesEntriesIntoDraftDataAndPrevGoesBack()
        {
            using (MainForm form = NewDraftForm())
            {
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                long yamada = TestUtil.PlayerId(form, "山田 一郎");
                long kobayashi = TestUtil.PlayerId(form, "小林 悠斗");
                Entry(form, yamada, 1);
                Entry(form, kobayashi, 2);
                TestUtil.Call(form, "CheckEntryState");
                Assert.True(TestUtil.Get<Button>(form, "btnNext").Enabled);

                // Next moves the entries into DraftData with their owner, clears them, advances to
                // turn 2 and colors acquired rows by owner.
                Next(form);
                DraftData data = TestUtil.Get<DraftData>(form, "_draftData");
                Assert.Equal(2, data.Rows.Count);
                Assert.Equal(1L, data.FindPlayer(yamada)["oid"]);
                Assert.Equal(2L, data.FindPlayer(kobayashi)["oid"]);
                Assert.Equal(2, Turn(form).Turn);
                Assert.Equal(0, Turn(form).Entry.Rows.Count);
                Assert.Equal("2巡目", TestUtil.Get<Label>(form, "labelTurnNumber").Text);
                DataGridViewRow yamadaRow = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["pname"].Value.Equals("山田 一郎"));
                Assert.Equal(Color.Red.ToArgb(), yamadaRow.DefaultCellStyle.BackColor.ToArgb());

                // Prev restores turn 1 with its entries. The following Next does not duplicate
                // DraftData rows.
                TestUtil.Click(form, "btnPrev_Click");
                Assert.Equal(1, Turn(form).Turn);
                Assert.Equal(2, Turn(form).Entry.Rows.Count);

                Next(form);
                Assert.Equal(2, Turn(form).Turn);
                Assert.Equal(2, data.Rows.Count);
            }
        }

        [Fact]
        public void SavedProjectIsReadBackByLoad()
        {
            string dir = TestUtil.TempDir();
            long yamada, kobayashi;
            using (MainForm form = NewDraftForm())
            {
                yamada = TestUtil.PlayerId(form, "山田 一郎");
                kobayashi = TestUtil.PlayerId(form, "小林 悠斗");
                Entry(form, yamada, 1);
                Entry(form, kobayashi, 2);
                // Save writes to _projectPath, so it is set before saving.
                TestUtil.Set(form, "_projectPath", dir);
                Next(form);
                // This turn 2 entry is unfinished, so the saved turn state must keep it.
                Entry(form, TestUtil.PlayerId(form, "佐藤 大輔"), 2);
                TestUtil.Click(form, "btnSave_Click");
            }
            Assert.True(File.Exists(Path.Combine(dir, "DraftOwner.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "DraftData.xml")));
            Assert.True(File.Exists(Path.Combine(dir, "DraftTurn.xml")));

            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                TestUtil.Set(form, "_projectPath", dir);
                // Loading proceeds only when the dialog answers OK.
                TestUtil.OnDialog(dialog => dialog.DialogResult = DialogResult.OK);
                TestUtil.Click(form, "btnLoad_Click");

                DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
                Assert.Equal(new[] { "田中", "佐藤" }, owners.Rows.Cast<DataRow>().Select(r => r["name"]));
                Assert.Equal("#0000FF", owners.GetRowFromId(2)["color"]);
                DraftData data = TestUtil.Get<DraftData>(form, "_draftData");
                Assert.Equal(2, data.Rows.Count);
                Assert.Equal(2L, data.FindPlayer(kobayashi)["oid"]);
                DraftTurn turn = Turn(form);
                // EntryList has one table per turn so far; the first holds turn 1's two entries.
                // Entry holds the unfinished turn 2 entry.
                Assert.Equal(2, turn.EntryList.Count);
                Assert.Equal(2, turn.Turn);
                Assert.Equal("佐藤 大輔", turn.Entry.Rows[0]["pname"]);
                Assert.Equal(2, turn.EntryList[0].Rows.Count);
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                DataGridViewRow kobayashiRow = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["pname"].Value.Equals("小林 悠斗"));
                // Loaded draft data colors acquired rows the same way as a live draft does.
                Assert.Equal(Color.Blue.ToArgb(), kobayashiRow.DefaultCellStyle.BackColor.ToArgb());
            }
        }
    }
}
