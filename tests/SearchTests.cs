/*
 * Exercises player-name search and the filter row on the main grid. Search opens a text dialog,
 * selects the first matching row and keeps the term, so that keys sent through ProcessCmdKey step
 * through the matches. The filter test sets combo cells in the filter grid, applies them, then
 * clears the filter through its menu handler.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace draftmng.Tests
{
    /// <summary>
    /// 選手名の検索（検索メニュー、F3、Shift+F3）
    /// </summary>
    public class SearchTests
    {
        /// <summary>
        /// Single throws unless exactly one row is selected, so each call also checks that search
        /// leaves a single selection.
        /// </summary>
        static string SelectedName(DataGridView grid)
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells["pname"].Value.ToString();
        }

        static void PressKey(MainForm form, Keys keys)
        {
            // An empty Message is passed; only the keys argument carries the input.
            Message msg = new Message();
            TestUtil.Call(form, "ProcessCmdKey", msg, keys);
        }

        [Fact]
        public void SearchMenuSelectsMatchesAndF3StepsThroughThem()
        {
            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                grid.ClearSelection();
                grid.Rows[1].Selected = true;

                TestUtil.OnDialog(dialog =>
                {
                    Assert.Equal("検索", dialog.Text);
                    Assert.Equal("選手名", ((InputTextForm)dialog).Label);
                    TestUtil.Get<TextBox>(dialog, "textBoxInput").Text = "田";
                    // Setting DialogResult on a modal form closes it, with the same result as
                    // pressing OK.
                    dialog.DialogResult = DialogResult.OK;
                });
                TestUtil.Click(form, "ToolStripMenuItem_Search_Click");
                // 山田 一郎, 田中 翔, 吉田 湊 の順に一致する
                Assert.Equal("山田 一郎", SelectedName(grid));
                // ダイアログが閉じた後もキーボードがグリッドに届く
                Assert.True(grid.Focused);

                PressKey(form, Keys.F3);
                Assert.Equal("田中 翔", SelectedName(grid));
                PressKey(form, Keys.F3);
                Assert.Equal("吉田 湊", SelectedName(grid));
                // 最後の次は最初に戻り、最初の前は最後に戻る
                PressKey(form, Keys.F3);
                Assert.Equal("山田 一郎", SelectedName(grid));
                PressKey(form, Keys.Shift | Keys.F3);
                Assert.Equal("吉田 湊", SelectedName(grid));
                PressKey(form, Keys.Shift | Keys.F3);
                Assert.Equal("田中 翔", SelectedName(grid));
            }
        }

        [Fact]
        public void EmptySearchTextChangesNothing()
        {
            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                grid.ClearSelection();
                // With no search done yet, F3 has no term to look for and the selection stays on
                // this row.
                grid.Rows[2].Selected = true;

                PressKey(form, Keys.F3);
                Assert.Equal("鈴木 健太", SelectedName(grid));
            }
        }
    }

    /// <summary>
    /// 絞り込み（グリッド上のコンボの行、右クリック → 絞り込み解除）
    /// </summary>
    public class FilterTests
    {
        [Fact]
        public void FilterRowNarrowsTheGridAndCancelBringsAllBack()
        {
            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                DataGridView grid = TestUtil.Get<DataGridView>(form, "dataGridView1");
                DataGridView filter = TestUtil.Get<DataGridView>(form, "dataGridViewFilter");
                DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
                TestUtil.AddOwner(owners, "田中", "#FF0000");
                // Marks the player as drafted by owner id 1, the red owner added above, so its row
                // can be colored.
                TestUtil.Get<DraftData>(form, "_draftData").Add(TestUtil.PlayerId(form, "山田 一郎"), 1);

                // The team combo starts with an empty entry, followed by the teams found in the
                // loaded players.
                Assert.Equal(new[] { "", "読売ジャイアンツ", "阪神タイガース" }, ((DataGridViewComboBoxCell)filter.Rows[0].Cells["pteam"]).Items.Cast<string>());
                filter.Rows[0].Cells["pteam"].Value = "阪神タイガース";
                filter.Rows[0].Cells["pcategory"].Value = "投手";
                // SetFilter is called directly to apply both cell values; only pitchers of the
                // chosen team remain.
                form.SetFilter();
                Assert.Equal(new[] { "小林 悠斗", "加藤 蓮" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["pname"].Value));

                TestUtil.Click(form, "ContextMenuItem_CancelFilter_Click");
                // Clearing the filter brings back all 13 rows, keeps the id column hidden, and
                // paints the drafted player's row, first in the grid, in its owner's red.
                Assert.Equal(13, grid.Rows.Count);
                Assert.False(grid.Columns["id"].Visible);
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), grid.Rows[0].DefaultCellStyle.BackColor.ToArgb());
            }
        }
    }
}
