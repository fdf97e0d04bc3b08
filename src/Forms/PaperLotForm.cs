/*
 * Shows a lot-drawing dialog for one player: a grid lists the entering owners, with each row's
 * owner chosen from a combo box, and the open button picks one row at random. Load builds the grid
 * from the inputs that LotFormBase.ShowDialog sets, so those inputs must be set before the form
 * loads. The click handler records the winner in _lotOwner at once. It then animates the result
 * column over two seconds on a UI timer before labelling the winning row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using HtmlAgilityPack;

namespace draftmng
{
    public partial class PaperLotForm : LotFormBase
    {

        public PaperLotForm() : base()
        {
            InitializeComponent();
        }

        private void PaperLotForm_Load(object sender, EventArgs e)
        {
            // プレイヤー情報
            DataRow player = this.Team.PLAYERS.FindPlayer(this.Player);

            // With no matching player the dialog closes during Load and LotOwner stays -1.
            if (player == null)
            {
                this.Close();
                return;
            }
            string text = string.Format("{0} {1} {2}",
                player["pname"],
                player["pcategory"],
                player["pteam"]
                );
            labelPlayerName.Text = text;


            // Id-to-name table for the combo column's choices; only the entering owners are
            // offered.
            DataTable dataSource = new DataTable();
            dataSource.Columns.Add("oid", Type.GetType("System.Int64"));
            dataSource.Columns.Add("name", Type.GetType("System.String"));
            foreach(long oid in EntryOwners)
            {
                var row = DraftOwners.FindOwner(oid);
                var source = dataSource.NewRow();
                source["oid"] = oid;
                source["name"] = row["name"];
                dataSource.Rows.Add(source);
            }
            dataSource.AcceptChanges();


            DataGridViewComboBoxColumn column_oid = new DataGridViewComboBoxColumn();
            column_oid.DataSource = dataSource;
            column_oid.HeaderText = "オーナー";
            column_oid.Name = "owner";
            column_oid.DataPropertyName = "oid";
            column_oid.ValueMember = "oid";
            column_oid.DisplayMember = "name";
            dataGridView1.Columns.Add(column_oid);

            // One grid row per entering owner, preselected in order, so the initial rows have no
            // duplicates.
            foreach(long oid in EntryOwners)
            {
                var index = dataGridView1.Rows.Add();
                dataGridView1.Rows[index].Cells["owner"].Value = oid;
            }
            dataGridView1.Columns["result"].ReadOnly = true;
            dataGridView1.Columns["owner"].ReadOnly = false;

            // データグリッドビューの初期化
            dataGridView1.Columns["result"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
        }

        /// <summary>
        /// Draws four cryptographically random bytes as an unsigned int and reduces it modulo
        /// count, e.g. 10 with count 3 gives 1; count must be positive, as zero throws
        /// DivideByZeroException.
        /// </summary>
        private static int GetRandomIndex(int count)
        {
            byte[] bytes = new byte[4];
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }
            return (int)(BitConverter.ToUInt32(bytes, 0) % (uint)count);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            List<KeyValuePair<int, long>> oids = new List<KeyValuePair<int, long>>();
            foreach(DataGridViewRow row in dataGridView1.Rows)
            {
                // oid重複チェック
                long oid = Convert.ToInt64(row.Cells["owner"].Value);
                // Owners are editable per row, so two rows can name the same owner; the draw
                // refuses to run until each row is distinct.
                if (oids.FindIndex((entry) => entry.Value.Equals(oid)) >= 0)
                {
                    System.Windows.Forms.MessageBox.Show("オーナーが重複しています。", "確認",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    return;
                }

                // 追加
                oids.Add(new KeyValuePair<int, long>(row.Index, oid));
            }

            // Disabled until the animation ends so a second click cannot start another timer.
            btnOpen.Enabled = false;
            int index = GetRandomIndex(oids.Count);
            KeyValuePair<int, long> lotEntry = oids[index];
            _lotOwner = lotEntry.Value;
            foreach (DataGridViewRow row in dataGridView1.Rows) { row.Cells["result"].Value = string.Empty; }
            int oldWidth = dataGridView1.Columns["result"].Width;
            dataGridView1.Columns["result"].Width = dataGridView1.Columns["result"].MinimumWidth;
            // _start is declared with the designer fields; each tick measures elapsed time from
            // it.
            _start = System.DateTime.Now.Ticks;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 10;
            // Declared before assignment so the handler can unsubscribe itself.
            EventHandler onTick = null;
            onTick = (ss, ee) =>
            {
                // 2秒後に終了
                double result = (System.DateTime.Now.Ticks - _start) / (TimeSpan.TicksPerSecond * 2.0);
                if (result > 1.0)
                {
                    dataGridView1.Columns["result"].Width = oldWidth;
                    dataGridView1.Rows[lotEntry.Key].Cells["result"].Value = "交渉権獲得";
                    timer.Tick -= onTick;
                    timer.Stop();
                    timer = null;
                    btnOpen.Enabled = true;
                    return;
                }
                dataGridView1.Columns["result"].Width = Math.Max((int)(oldWidth * result), dataGridView1.Columns["result"].MinimumWidth);
            };
            timer.Tick += onTick;
            timer.Start();
        }

        private void dataGridView1_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex == 0 &&
                 e.RowIndex >= 0 &&
                 (e.PaintParts & DataGridViewPaintParts.Background) ==
                  DataGridViewPaintParts.Background)
            {
              
            }
        }
    }
} 
