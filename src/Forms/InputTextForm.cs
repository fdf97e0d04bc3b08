/*
 * A dialog whose prompt the caller sets through Label and whose typed text it reads back through
 * InputText after showing it.
 */
using System.Windows.Forms;

namespace draftmng
{
    /// <summary>
    /// 文字列入力ダイアログ（選手名の検索など）
    /// </summary>
    public partial class InputTextForm : Form
    {
        public InputTextForm()
        {
            InitializeComponent();
        }

        public string Label
        {
            get { return labelInput.Text; }
            set { labelInput.Text = value; }
        }

        public string InputText
        {
            get { return textBoxInput.Text; }
        }
    }
}
