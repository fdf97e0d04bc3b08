/*
 * Holds application settings as one shared instance, stored as XML in a file named after the
 * product inside a per-user application data folder named after the company and product.
 * LoadFromXmlFile writes a default file when none exists and then deserializes the file into
 * Instance; SaveToXmlFile serializes Instance back. Failures are reported with an error message
 * box instead of being thrown, and a failed save returns false. The Font helpers turn a Font into
 * a string and back, so fonts can be stored in a serializable form.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace draftmng
{
    [Serializable]
    public class Settings
    {
        // ■■■■■■■■■■■■
        // ■■■  設定項目  ■■■
        // ■■■■■■■■■■■■

        [NonSerialized]
        private static Settings _instance = null;

        // コンストラクタ
        public Settings()
        {
        }

        /// <summary>
        /// Called by LoadFromXmlFile before the first file is written, so any defaults assigned
        /// here become the file's initial contents.
        /// </summary>
        public void SetDefault()
        {
        }

        // ■■■■■■■■■■■■■
        // ■■■  処理系メソッド  ■■■
        // ■■■■■■■■■■■■■

        /// <summary>
        ///  Singleton
        ///  設定オブジェクトの実体
        /// </summary>
        [XmlIgnore]
        public static Settings Instance
        {
            // Created on first read when nothing has been assigned. The setter can replace it,
            // which LoadFromXmlFile does after reading the file.
            get
            {
                // インスタンスが設定されていなければ新規に作成
                if (_instance == null)
                {
                    _instance = new Settings();
                }

                return _instance;
            }
            set
            {
                _instance = value;
            }
        }

        /// <summary>
        ///  XML設定ファイルの読み込み
        /// </summary>
        public static void LoadFromXmlFile()
        {
            // The path is joined with a backslash, giving the Windows layout
            // <AppData>\<CompanyName>\<ProductName>\<ProductName>.config.
            string path = GetSettingPath() + "\\" + GetSettingFileName();

            // 設定ファイルがなければ
            if (!File.Exists(path))
            {
                // デフォルト値をセットして保存
                Instance.SetDefault();
                // The default file is written and then read back by the code below, so Instance
                // ends up as a freshly deserialized copy.
                SaveToXmlFile();
            }

            StreamReader sr = null;
            object obj = null;
            try
            {
                // ファイルが存在していれば読み込み
                sr = new StreamReader(path, Encoding.GetEncoding("utf-8"));
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                obj = serializer.Deserialize(sr);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Instance is replaced only when the reader was opened. If Deserialize threw, obj
                // is still null and Instance is set to null, so the getter builds a new empty
                // Settings on the next access.
                if (sr != null)
                {
                    sr.Close();
                    Instance = (Settings)obj;
                }
            }
        }
        /// <summary>
        ///  XML設定ファイルの保存処理
        /// </summary>
        /// <returns></returns>
        public static bool SaveToXmlFile()
        {
            // File.Exists returns false for a directory, so CreateDirectory runs on every save. It
            // returns without error when the folder already exists.
            string path = GetSettingPath();

            // ディレクトリを作成
            if (!File.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // The file name is added only after the folder exists. StreamWriter with append set to
            // false then replaces any earlier file.
            path = path + "\\" + GetSettingFileName();

            StreamWriter sw = null;
            try
            {
                // ファイルを書き込みモード＋UTF-8で開く
                sw = new StreamWriter(path, false, Encoding.GetEncoding("utf-8"));
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                serializer.Serialize(sw, Instance);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return true;
        }

        private static string GetSettingPath()
        {
            // CompanyName and ProductName come from the assembly attributes through the WinForms
            // Application class, and they form two nested folders under the roaming application
            // data folder.
            return System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), Application.CompanyName + "\\" + Application.ProductName);
        }

        private static string GetSettingFileName()
        {
            return Application.ProductName + ".config";
        }

        // ■■■■■■■■■■■■■■■
        // ■■■  共通用メソッド   ■■■
        // ■■■■■■■■■■■■■■■

        /// <summary>
        /// Fontをシリアライズ可能な文字列に変換
        /// </summary>
        /// <param name="font">
        /// Fontオブジェクト
        /// </param>
        /// <returns>
        /// シリアライズ済みの文字列
        /// </returns>
        public static string ConvertFontToString(Font font)
        {
            FontConverter cv = new FontConverter();
            string s = string.Empty;
            try
            {
                // On failure an error box is shown and an empty string is returned.
                s = cv.ConvertToString(font);
            }
            catch
            {
                MessageBox.Show("フォントのシリアライズに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return s;
        }

        /// <summary>
        /// シリアライズしたFontを復元
        /// </summary>
        /// <param name="strFont">
        /// フォント情報
        /// </param>
        /// <returns>
        /// Fontオブジェクト
        /// </returns>
        public static Font ConvertStringToFont(string strFont)
        {
            FontConverter cv = new FontConverter();
            Font font = null;
            try
            {
                // Returns null after showing an error box when the string cannot be converted, so
                // callers must handle a null Font.
                font = (Font)cv.ConvertFromString(strFont);
            }
            catch
            {
                MessageBox.Show("設定ファイルのフォントの読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return font;
        }
    }

}
