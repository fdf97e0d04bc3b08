/*
 * Fills a checked list with the COLUMNS names when the form loads and returns the positions of the
 * checked ones through SELECTINDEXES. COLUMNS must be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace draftmng
{
    /// <summary>
    /// DB用に別テーブルにする列の選択
    /// </summary>
    public partial class SelectTableForm : Form
    {
        public SelectTableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 列の表示名
        /// </summary>
        public List<string> COLUMNS { get; set; }

        /// <summary>
        /// チェックされた列のCOLUMNS内の位置
        /// </summary>
        public List<int> SELECTINDEXES
        {
            // Items are added in COLUMNS order, so these indices are positions in COLUMNS.
            get { return checkedListBoxColumns.CheckedIndices.Cast<int>().ToList(); }
        }

        private void SelectTableForm_Load(object sender, EventArgs e)
        {
            checkedListBoxColumns.Items.AddRange(COLUMNS.ToArray());
        }
    }
}
