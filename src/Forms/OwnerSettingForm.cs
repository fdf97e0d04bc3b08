/*
 * Lets the user edit a DraftOwner table bound to a grid: add a row with a fresh id, a default name
 * and white colour, delete the current row, or pick a row's colour in a ColorDialog. Colours are
 * stored as HTML colour strings and shown as the colour cell's background. Owners must be set
 * before the form loads, because Load looks up the id, name and color columns that the binding
 * creates. The OK handler commits any pending edits so the table holds them when the dialog
 * closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace draftmng
{
    /// <summary>
    /// オーナー設定（名前、色）
    /// </summary>
    public partial class OwnerSettingForm : Form
    {
        private DraftOwner _owners;

        public OwnerSettingForm()
        {
            InitializeComponent();
        }

        public DraftOwner Owners
        {
            get { return _owners; }
            set
            {
                _owners = value;
                // Binding a DataTable makes the grid generate one column per table column, named
                // after it.
                dataGridViewOwners.DataSource = _owners;
            }
        }

        private void OwnerSettingForm_Load(object sender, EventArgs e)
        {
            dataGridViewOwners.Columns["id"].Visible = false;
            dataGridViewOwners.Columns["name"].HeaderText = "オーナー名";
            dataGridViewOwners.Columns["color"].HeaderText = "色";
            // The colour changes only through the colour button, not by typing in the cell.
            dataGridViewOwners.Columns["color"].ReadOnly = true;
        }

        /// <summary>
        /// 選択中のオーナー
        /// </summary>
        private DataRow SelectedOwner()
        {
            if (dataGridViewOwners.CurrentRow == null)
            {
                return null;
            }
            // Rows of a grid bound to a DataTable carry a DataRowView that wraps the underlying
            // DataRow.
            return ((DataRowView)dataGridViewOwners.CurrentRow.DataBoundItem).Row;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            long id = _owners.GetNewId();

            DataRow row = _owners.NewRow();
            row["id"] = id;
            // Example: if GetNewId returns 3, the row is named オーナー3.
            row["name"] = "オーナー" + id.ToString();
            row["color"] = ColorTranslator.ToHtml(Color.White);
            _owners.Rows.Add(row);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedOwner();
            if (row != null)
            {
                // The row is taken out of the table entirely rather than marked as deleted.
                _owners.Rows.Remove(row);
            }
        }

        private void buttonColor_Click(object sender, EventArgs e)
        {
            DataRow row = SelectedOwner();
            if (row == null)
            {
                return;
            }

            using (ColorDialog cd = new ColorDialog())
            {
                // The dialog opens on the row's current colour.
                cd.Color = ColorTranslator.FromHtml(row["color"].ToString());
                if (cd.ShowDialog(this) == DialogResult.OK)
                {
                    row["color"] = ColorTranslator.ToHtml(cd.Color);
                }
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // 編集中の名前を確定する
            dataGridViewOwners.EndEdit();
            // The grid's EndEdit alone can leave the value in the binding's current edit, and
            // EndCurrentEdit pushes it into the DataRow.
            this.BindingContext[_owners].EndCurrentEdit();
        }

        private void dataGridViewOwners_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dataGridViewOwners.Columns[e.ColumnIndex].Name == "color" && e.Value != null)
            {
                e.CellStyle.BackColor = ColorTranslator.FromHtml(e.Value.ToString());
            }
        }
    }
}
