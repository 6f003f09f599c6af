/*
 * Keeps the app's settings, a list of teams each with a name and a top-page file name, in one
 * shared Settings object and persists it as UTF-8 XML under the user's ApplicationData folder.
 * LoadFromXmlFile builds the path from GetSettingPath and GetSettingFileName. If no file exists
 * yet, it fills Instance with the default teams and saves them first. It then deserializes the
 * file and replaces Instance. SaveToXmlFile writes whatever Instance currently holds. Errors are
 * shown in a message box and reported by a false return or a null/empty result instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.IO;

namespace npbdreader
{
    [Serializable()]
    public class Settings
    {
        /// <summary>
        /// Created in the constructor, so TEAM is never null on a new object; XmlSerializer fills
        /// this get-only list in place when reading.
        /// </summary>
        private List<team> _listTeam;
        public List<team> TEAM
        {
            get
            {
                return _listTeam;
            }
        }
        public Settings()
        {
            _listTeam = new List<team>();
        }

        /// <summary>
        /// Appends rather than replaces, so calling it on a list that already has teams would
        /// duplicate them; the order here is the order written to the file.
        /// </summary>
        public void SetDefault()
        {
            _listTeam.Add(new team("広島東洋カープ", "rst_c.html"));
            _listTeam.Add(new team("北海道日本ハムファイターズ", "rst_f.html"));
            _listTeam.Add(new team("読売ジャイアンツ", "rst_g.html"));
            _listTeam.Add(new team("福岡ソフトバンクホークス", "rst_h.html"));
            _listTeam.Add(new team("横浜DeNAベイスターズ", "rst_db.html"));
            _listTeam.Add(new team("千葉ロッテマリーンズ", "rst_m.html"));
            _listTeam.Add(new team("阪神タイガース", "rst_t.html"));
            _listTeam.Add(new team("埼玉西武ライオンズ", "rst_l.html"));
            _listTeam.Add(new team("東京ヤクルトスワローズ", "rst_s.html"));
            _listTeam.Add(new team("東北楽天ゴールデンイーグルス", "rst_e.html"));
            _listTeam.Add(new team("中日ドラゴンズ", "rst_d.html"));
            _listTeam.Add(new team("オリックス・バファローズ", "rst_bs.html"));
        }

        /// <summary>
        /// Instanceをシリアル化して、ファイルに保存する
        /// </summary>
        /// <returns>成功した時はTrue（保存するXmlファイルがおかしいとFalse)</returns>
        public static bool SaveToXmlFile()
        {
            // 設定フォルダ
            string path = GetSettingPath();

            // フォルダがなければ作る
            if (!File.Exists(path))
            {
                try
                {
                    Directory.CreateDirectory(path);
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // ファイルのフルパス
            path = path + @"\" + GetSettingFileName();

            // シリアル化して保存
            StreamWriter sw = null;
            try
            {
                // The false argument overwrites any existing file instead of appending to it.
                sw = new StreamWriter(path, false, Encoding.GetEncoding("utf-8"));
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                // Serializes the shared Instance, not this object, which is why the method is
                // static and callers must set Instance up before saving.
                serializer.Serialize(sw, Instance);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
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

        [NonSerialized()]
        private static Settings _instance = null;
        [XmlIgnore]
        public static Settings Instance
        {
            get
            {
                // Lazily creates an empty Settings on first access, so Instance is never null
                // unless a caller assigns null through the setter.
                if (_instance == null)
                {
                    _instance = new Settings();
                }

                return _instance;
            }
            set { _instance = value; }
        }

        /// <summary>
        /// 保存した設定ファイルからシリアライズをして読み込む
        /// </summary>
        public static void LoadFromXmlFile()
        {
            // 設定フォルダ
            string path = GetSettingPath();
            // With ApplicationData as the base this gives
            // ApplicationData\CompanyName\ProductName\ProductName.config, matching the path
            // SaveToXmlFile builds.
            path = path + @"\" + GetSettingFileName();

            // ファイルが無い時は新しい設定ファイル作る
            if (!File.Exists(path))
            {
                // Defaults must be added before saving because SaveToXmlFile writes Instance; the
                // freshly written file is then read back below like any existing one.
                Instance.SetDefault();
                SaveToXmlFile();
            }

            // デシリアライズして、設定クラスにセットする
            StreamReader sr = null;
            object settings = null;
            try
            {
                sr = new StreamReader(path, Encoding.GetEncoding("utf-8"));
                XmlSerializer serializer = new XmlSerializer(typeof(Settings));
                settings = serializer.Deserialize(sr);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                    // The loaded object replaces the singleton here, after the reader is closed,
                    // so earlier references to the old Instance keep the old data.
                    Instance = (Settings)settings;
                }
            }
        }

        /// <summary>
        /// 設定ファイルが格納されているフォルダのパスを取得する
        /// ドライブログインしていないユーザーもいるかもしれないので、ユーザー情報フォルダ
        /// に情報を格納するようにする
        /// </summary>
        /// <returns>フルパス</returns>
        static string GetSettingPath()
        {
            // Combine joins the folder with the company and product names, which are themselves
            // joined with a backslash.
            return System.IO.Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData),
                Application.CompanyName + @"\" + Application.ProductName);
        }

        /// <summary>
        /// 設定ファイルの名前
        /// </summary>
        /// <returns></returns>
        static string GetSettingFileName()
        {
            return Application.ProductName + ".config";
        }

        /// <summary>
        /// フォントを文字列にする
        /// </summary>
        public static string ConvertFontToString(Font font)
        {
            FontConverter cv = new FontConverter();
            string fnt = string.Empty;
            try
            {
                // On failure the empty string set above is returned, so callers get "" rather than
                // an exception.
                fnt = cv.ConvertToString(font);
            }
            catch
            {
                MessageBox.Show("フォントのシリアライズに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return fnt;
        }
        /// <summary>
        /// 文字列をフォントにする
        /// </summary>
        public static Font ConvertStringToFont(string strFont)
        {
            FontConverter cv = new FontConverter();
            Font fnt = null;
            try
            {
                // On failure the result stays null, so callers must check before using the font.
                fnt = (Font)cv.ConvertFromString(strFont);
            }
            catch
            {
                MessageBox.Show("設定ファイルのフォントの読み込みに失敗しました", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return fnt;
        }

        [Serializable]
        public struct team
        {
            /// <summary>
            /// XmlSerializer writes these public fields; NAME and TOP have only getters, so they
            /// are not written and the fields alone carry the data.
            /// </summary>
            public string _name;
            public string _topPage;

            public team(string name, string topPage)
            {
                _name = name;
                _topPage = topPage;
            }
            public string NAME
            {
                get
                {
                    return _name;
                }
            }
            public string TOP
            {
                get
                {
                    return _topPage;
                }
            }
        }
    }
}
