/*
 * Shows a fresh MainForm with no data and checks its title, that _mode is Mode_None, that the
 * start and load buttons are disabled, and that the server start button is enabled.
 */
using System.Windows.Forms;
using Xunit;

namespace draftmng.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithNothingLoaded()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();

                Assert.Equal("ドラフトマネージャ", form.Text);
                Assert.Equal("Mode_None", TestUtil.Get<object>(form, "_mode").ToString());
                Assert.False(TestUtil.Get<Button>(form, "btnStart").Enabled);
                Assert.False(TestUtil.Get<Button>(form, "btnLoad").Enabled);
                Assert.True(TestUtil.Get<Button>(form, "btnServerStart").Enabled);
            }
        }
    }
}
