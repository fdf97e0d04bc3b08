/*
 * Drives the owner settings dialog both through the main form and on its own. The main-form test
 * queues a dialog callback before each click that opens the dialog, then reads the form's
 * _draftOwner table to see that OK kept the edits and Cancel dropped them. The second test checks
 * how a new owner's id is chosen.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace draftmng.Tests
{
    /// <summary>
    /// オーナー設定（設定ボタン → OwnerSettingForm）
    /// </summary>
    public class OwnerSettingTests
    {
        /// <summary>
        /// Adds two rows, renames only the second and confirms, so the first keeps the default name
        /// the dialog gave it.
        /// </summary>
        static void AddTwoOwners(Form dialog)
        {
            DataGridView grid = TestUtil.Get<DataGridView>(dialog, "dataGridViewOwners");
            Button add = TestUtil.Get<Button>(dialog, "buttonAdd");
            add.PerformClick();
            add.PerformClick();
            grid.Rows[1].Cells["name"].Value = "佐藤";
            TestUtil.Get<Button>(dialog, "buttonOk").PerformClick();
        }

        [Fact]
        public void OkKeepsAddedOwnersAndCancelDropsTheEdit()
        {
            using (MainForm form = TestUtil.NewMainFormWithPlayers())
            {
                TestUtil.OnDialog(AddTwoOwners);
                TestUtil.Click(form, "btnOwnerSetting_Click");

                DraftOwner owners = TestUtil.Get<DraftOwner>(form, "_draftOwner");
                Assert.Equal(2, owners.Rows.Count);
                Assert.Equal(new object[] { 1L, "オーナー1" }, new[] { owners.Rows[0]["id"], owners.Rows[0]["name"] });
                Assert.Equal(new object[] { 2L, "佐藤" }, new[] { owners.Rows[1]["id"], owners.Rows[1]["name"] });
                // Colors are compared through ToArgb because a color parsed from an HTML string
                // and Color.White can differ in name while holding the same value.
                Assert.Equal(Color.White.ToArgb(), ColorTranslator.FromHtml(owners.Rows[1]["color"].ToString()).ToArgb());

                // 削除してからキャンセル: 変更は捨てられる
                TestUtil.OnDialog(dialog =>
                {
                    DataGridView grid = TestUtil.Get<DataGridView>(dialog, "dataGridViewOwners");
                    // Delete acts on the row holding the current cell, so one is set first.
                    grid.CurrentCell = grid.Rows[0].Cells["name"];
                    TestUtil.Get<Button>(dialog, "buttonDelete").PerformClick();
                    Assert.Equal(1, grid.Rows.Count);
                    TestUtil.Get<Button>(dialog, "buttonCancel").PerformClick();
                });
                TestUtil.Click(form, "btnOwnerSetting_Click");
                Assert.Equal(2, TestUtil.Get<DraftOwner>(form, "_draftOwner").Rows.Count);
            }
        }

        [Fact]
        public void NewOwnerGetsTheNextIdAfterTheHighest()
        {
            DraftOwner owners = new DraftOwner();
            TestUtil.AddOwner(owners, "A", "#FF0000");
            TestUtil.AddOwner(owners, "B", "#00FF00");
            // Only id 2 is left: an id based on the row count would give 2 again, but the new row
            // must get 3, one past the highest.
            owners.Rows.RemoveAt(0);

            using (OwnerSettingForm form = new OwnerSettingForm() { Owners = owners })
            {
                // Show raises Load so the form is set up before the click; the new row lands in
                // the assigned table itself, with no OK pressed.
                form.Show();
                TestUtil.Get<Button>(form, "buttonAdd").PerformClick();
            }
            // The ids are compared as boxed longs, so int values would not be equal here.
            Assert.Equal(new object[] { 2L, 3L }, new[] { owners.Rows[0]["id"], owners.Rows[1]["id"] });
        }
    }
}
