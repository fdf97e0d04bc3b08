/*
 * At construction, reads the list of web sites from WebPages.xml beside the executable, fills a
 * combo box showing their names and preselects the first. The caller then reads the chosen site,
 * with its type, host, directory and team pages, through WebInfo. TeamPage and WebPage are the
 * shapes XmlSerializer maps the file's entries onto.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace draftmng
{
    /// <summary>
    /// 選手データを取得するWebサイトの選択（WebPages.xml）
    /// </summary>
    public partial class SelectWebPageForm : Form
    {
        private const string WEBPAGES_FILE = "WebPages.xml";

        /// <summary>
        /// チームのページ
        /// </summary>
        public class TeamPage
        {
            public string NAME { get; set; }        // チーム名
            public string PAGE { get; set; }        // ページ
        }

        /// <summary>
        /// Webサイト
        /// </summary>
        public class WebPage
        {
            public string NAME { get; set; }                // 表示名
            public Team.WebPageType TYPE { get; set; }      // Webページの種類
            public string HOST { get; set; }                // ホスト名
            public string DIR { get; set; }                 // Directory
            public List<TeamPage> LIST { get; set; }        // チームのページ一覧
        }

        public SelectWebPageForm()
        {
            InitializeComponent();

            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, WEBPAGES_FILE);
            // FileShare.ReadWrite lets the read succeed even while another process has the file
            // open for writing.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                XmlSerializer xs = new XmlSerializer(typeof(List<WebPage>));
                comboBoxWebPage.Items.AddRange(((List<WebPage>)xs.Deserialize(fs)).ToArray());
            }
            comboBoxWebPage.DisplayMember = "NAME";
            // An empty list makes this throw, so the file must list at least one site.
            comboBoxWebPage.SelectedIndex = 0;
        }

        public WebPage WebInfo
        {
            get { return (WebPage)comboBoxWebPage.SelectedItem; }
        }
    }
}
