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
        static string SelectedName(DataGridView grid)
        {
            return grid.SelectedRows.Cast<DataGridViewRow>().Single().Cells["pname"].Value.ToString();
        }

        static void PressKey(MainForm form, Keys keys)
        {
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
                    dialog.DialogResult = DialogResult.OK;
                });
                TestUtil.Click(form, "ToolStripMenuItem_Search_Click");
                // 山田 一郎, 田中 翔, 吉田 湊 の順に一致する
                Assert.Equal("山田 一郎", SelectedName(grid));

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
                grid.Rows[2].Selected = true;

                PressKey(form, Keys.F3);
                Assert.Equal("鈴木 健太", SelectedName(grid));
            }
        }
    }
}
