/*
 * Holds one team's roster and moves it between a roster web page, a tab-separated file per team
 * and a set of comma-separated files for database import. LoadWeb and LoadLocal each clear the
 * roster and refill it, taking ids from the shared AutoincrementIdentify counter, so ids keep
 * rising across loads and teams until that counter is cleared. SaveCSV writes the tab-separated
 * form that LoadLocal reads back, and SaveDBCSV writes one lookup file per selected column plus
 * players.csv, which refers to lookup entries by their 1-based positions.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Linq;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Globalization;

using HtmlAgilityPack;


namespace npbdreader
{
    public class Team
    {
        private const string HOST = "npb.jp";
        private const string DIR = "bis/teams";

        /// <summary>
        /// Page name under the roster directory; when the download fails, the same string is read
        /// as a local file path.
        /// </summary>
        private string _topPage = string.Empty;
        private string _name = string.Empty;

        private string _htmlData = string.Empty;
        private Player _players;

        public string NAME
        {
            get
            {
                return _name;
            }
        }

        public Player PLAYERS
        {
            get
            {
                return _players;
            }
        }

        public Team(string name, string topPage)
        {
            _name = name;
            _topPage = topPage;

            _players = new Player(name);
        }

        public bool LoadWeb()
        {
            // The roster is cleared before any check, so a failed or empty load leaves no rows.
            _players.Rows.Clear();

            if (string.IsNullOrEmpty(_topPage))
            {
                return false;
            }

            HtmlAgilityPack.HtmlDocument document = null;
            try
            {
                var builder = new UriBuilder("http", HOST, 80, DIR + "/" + _topPage);
                var hw = new HtmlWeb();
                document = hw.Load(builder.Uri.ToString());
            }
            catch
            {
                // Any failure of the download falls back to reading the page name as a path to a
                // UTF-8 file, parsed with lenient options; if that also fails the load returns
                // false.
                try
                {
                    var utf8nobomencoding = new System.Text.UTF8Encoding(false);
                    StreamReader sr = new StreamReader(_topPage, utf8nobomencoding);
                    String html = sr.ReadToEnd();
                    sr.Close();

                    document = new HtmlAgilityPack.HtmlDocument();
                    document.OptionAutoCloseOnEnd = false;
                    document.OptionCheckSyntax = false;
                    document.OptionFixNestedTags = true;
                    document.LoadHtml(html);
                }
                catch
                {
                    return false;
                }
            }

            // Without a div of class contents nothing is read, yet the load still returns true.
            HtmlNode rootNode = document.DocumentNode.SelectSingleNode("//div[@class=\"contents\"]");
            if (rootNode != null)
            {
                // コーチ以外
                HtmlNodeCollection nodeClassCollection = rootNode.SelectNodes("//div[@class=\"rosterSub\"]");
                // These XPath queries start with //, so they search the whole document rather than
                // only inside rootNode; rootNode only serves as a presence check.
                if (nodeClassCollection != null)
                {
                    List<string> listClassNames = new List<string>();
                    foreach (HtmlNode nodeClass in nodeClassCollection)
                    {
                        // Heading text loses its ■ marks and outer spaces, so "■ Name " becomes
                        // "Name"; this string fills the class column of every row from the
                        // matching table.
                        listClassNames.Add(nodeClass.InnerText.Replace("■", "").Trim());
                    }

                    // 1つの小項目に対して1つのTableがある
                    HtmlNodeCollection HTMLTables = rootNode.SelectNodes("//table[@class=\"rosterlisttbl\"]");
                    // Section headings and tables are paired by position, so the table is read
                    // only when the counts match. If they differ, nothing is read but true is
                    // still returned. SelectNodes returns null when no tables exist, and then
                    // nothing is read.
                    if (HTMLTables != null && HTMLTables.Count == listClassNames.Count)
                    {
                        // Display texts are the table's column names, so rows are filled by
                        // indexing this list.
                        List<string> columnNames = Player.ColumnTexts();
                        for (int i = 0; i < HTMLTables.Count; i++)
                        {
                            HtmlNode HTMLTable = HTMLTables[i];
                            string strClass = listClassNames[i];
                            // The category starts empty for each table, so player rows before any
                            // head row get an empty category.
                            string strCategory = string.Empty;

                            // Head rows set the position category used by the player rows after
                            // them, until the next head row. A table with no such direct child
                            // rows gives null, and is read as empty.
                            foreach (HtmlNode nodeRow in HTMLTable.SelectNodes("tr[@class=\"rosterMainHead\" or @class=\"rosterPlayer\"]") ?? Enumerable.Empty<HtmlNode>())
                            {
                                if (nodeRow.Attributes["class"].Value.Equals("rosterMainHead"))
                                {
                                    HtmlNode nodeData = nodeRow.SelectSingleNode("th[@class=\"rosterPos\"]");
                                    if (nodeData != null)
                                    {
                                        // InnerText is taken untrimmed, so spaces around the
                                        // position text are kept.
                                        strCategory = nodeData.InnerText;
                                    }
                                }
                                else
                                {
                                    HtmlNodeCollection nodeDatas = nodeRow.SelectNodes("th|td");
                                    DateTime birthDt;
                                    // Rows with too few cells or a birth date not in yyyy.MM.dd
                                    // form, such as 1990/04/01, are skipped.
                                    if (nodeDatas != null && nodeDatas.Count > 3
                                        && DateTime.TryParseExact(nodeDatas[2].InnerText, "yyyy.MM.dd", DateTimeFormatInfo.InvariantInfo, DateTimeStyles.None, out birthDt))
                                    {
                                        // Cells 0 to 2 are number, name and birth date; the parsed
                                        // date is stored as a DateTime.
                                        DataRow row = _players.NewRow();
                                        // Ids come from the shared counter, so they continue
                                        // across teams, and a skipped row uses none.
                                        row[columnNames[Player.COLUMN_IDENTIFY_INDEX]] = AutoincrementIdentify.Instance.NewID;
                                        row[columnNames[1]] = _name;
                                        row[columnNames[2]] = strClass;
                                        row[columnNames[3]] = strCategory;
                                        row[columnNames[4]] = nodeDatas[0].InnerText; // pnumber
                                        row[columnNames[5]] = nodeDatas[1].InnerText; // pname
                                        row[columnNames[6]] = birthDt; // pbirthday
                                        // Height, weight, throwing and batting come from cells 3
                                        // to 6 only when the row has at least 8 cells; a row of 5
                                        // cells gets empty strings for all four.
                                        row[columnNames[7]] = nodeDatas.Count < 8 ? "" : nodeDatas[3].InnerText; // pheight
                                        row[columnNames[8]] = nodeDatas.Count < 8 ? "" : nodeDatas[4].InnerText; // pweight
                                        row[columnNames[9]] = nodeDatas.Count < 8 ? "" : nodeDatas[5].InnerText; // pthrow
                                        row[columnNames[10]] = nodeDatas.Count < 8 ? "" : nodeDatas[6].InnerText; // phits

                                        _players.Rows.Add(row);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // True means the page was read, not that any player was found.
            return true;
        }

        public bool LoadLocal(string strFolderPath)
        {
            this._players.Rows.Clear();

            // A missing folder returns false with the roster already cleared.
            if (!Directory.Exists(strFolderPath))
            {
                return false;
            }

            // The file is named after the team, so a team named A reads A.csv from the folder, and
            // its fields are tab-separated despite the extension.
            string strFilePath = Path.Combine(strFolderPath, this._name + ".csv");

            var utf8nobomencoding = new System.Text.UTF8Encoding(false);
            List<string> columnNames = Player.ColumnTexts();
            try
            {
                // Fileオープン
                using (StreamReader sr = new StreamReader(strFilePath, utf8nobomencoding, false))
                {
                    DataTable dataTable = new DataTable();
                    bool bLoadColumns = false;
                    while (sr.Peek() >= 0) // fsの読み込みポインタが最終行以降ならfalseが返る
                    {
                        // StreamReaderで 、Fileを一行ずつ読み込む

                        // データ1行に対してDataTableのRowを作成
                        string[] dataValueTexts = sr.ReadLine().Split('\t');
                        // The first line defines the columns, all of type string, in the file's
                        // own order; a repeated header name throws and the load returns false.
                        if (!bLoadColumns)
                        {
                            //カラムを作る
                            foreach (string value in dataValueTexts)
                            {
                                dataTable.Columns.Add(value);
                            }
                            bLoadColumns = true;
                        }
                        else
                        {
                            if (dataTable.Columns.Count <= 0 || dataValueTexts.Length <= 0)
                            {
                                continue;
                            }
                            DataRow rowData = dataTable.NewRow();
                            // A line with fewer fields than columns leaves the rest DBNull, and
                            // extra fields are dropped.
                            for (int i = 0; i < dataTable.Columns.Count; i++)
                            {
                                if (i < dataValueTexts.Length)
                                {
                                    rowData[i] = dataValueTexts[i];
                                }
                            }
                            dataTable.Rows.Add(rowData);
                        }
                    }
                    sr.Close();

                    foreach (DataRow rowData in dataTable.Rows)
                    {
                        DataRow row = _players.NewRow();
                        foreach (DataColumn column in _players.Columns)
                        {
                            // Each roster column is looked up by its display text among the file's
                            // columns; a header lacking one throws, making the load return false,
                            // while a DBNull cell becomes an empty string.
                            string value = rowData.Field<string>(column.ColumnName) ?? "";
                            if (column.ColumnName.Equals(Player.COLUMN_IDENTIFY_NAME))
                            {
                                // Ids in the file are ignored and replaced by new ones from the
                                // shared counter.
                                row[Player.COLUMN_IDENTIFY_NAME] = AutoincrementIdentify.Instance.NewID;
                            }
                            else if (column.DataType == Type.GetType("System.DateTime"))
                            {
                                DateTime dateTimeValue;
                                if (DateTime.TryParse(value, out dateTimeValue))
                                {
                                    row[column.ColumnName] = dateTimeValue;
                                }
                            }
                            else
                            {
                                row[column.ColumnName] = value;
                            }
                        }

                        _players.Rows.Add(row);
                    }
                }
            }
            catch
            {
                // Rows already added before an exception remain in the roster.
                return false;
            }
            return true;
        }

        public bool SaveCSV(string strFolderPath)
        {
            // A missing folder writes nothing but returns true, unlike LoadLocal.
            if (!Directory.Exists(strFolderPath))
            {
                return true;
            }

            string strFilePath = Path.Combine(strFolderPath, this._name + ".csv");

            var utf8nobomencoding = new System.Text.UTF8Encoding(false);
            try
            {
                // The file is overwritten, not appended to, in UTF-8 without a byte order mark.
                using (var writer = new StreamWriter(strFilePath, false, utf8nobomencoding))
                {
                    // The header uses the display texts joined by tabs, matching the column names
                    // LoadLocal looks up.
                    writer.Write(string.Join("\t", Player.ColumnTexts()) + "\r\n");
                    for (int row = 0; row < this._players.Rows.Count; row++)
                    {
                        // Each row comes from Player.Data, so birthdays appear as yyyy/MM/dd and
                        // DBNull cells as empty fields.
                        writer.Write(string.Join("\t", this._players.Data(row)) + "\r\n");
                    }
                    writer.Close();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// listSelectIndexes holds column positions in ColumnNames order that become lookup files;
        /// listIntegerIndexes holds positions written without quotes.
        /// </summary>
        public bool SaveDBCSV(string strFolderPath, List<int> listSelectIndexes, List<int> listIntegerIndexes)
        {
            if (!Directory.Exists(strFolderPath))
            {
                return true;
            }

            var utf8nobomencoding = new System.Text.UTF8Encoding(false);

            List<string> listNames = Player.ColumnNames();
            List<string> listTexts = Player.ColumnTexts();

            List<DataTable> listTables = new List<DataTable>();

            // IDX.csv ファイル
            for (int i = 0; i < listSelectIndexes.Count; i++)
            {
                int indexValue = listSelectIndexes[i];
                // The lookup file takes the internal column name, so position 1 gives pteam.csv.
                string idxFileName = listNames[indexValue];
                string selectText = listTexts[indexValue];

                string strFilePath = Path.Combine(strFolderPath, idxFileName + ".csv");

                // ToTable with distinct set keeps one row per value of that column, in order of
                // first appearance; that order gives each value its lookup number.
                DataTable selectedTable = _players.DefaultView.ToTable(idxFileName, true, selectText);
                // listTables is filled in the same order as listSelectIndexes, which the players
                // pass below relies on.
                listTables.Add(selectedTable);

                try
                {
                    using (var writer = new StreamWriter(strFilePath, false, utf8nobomencoding))
                    {
                        writer.Write("\"id\",\"" + listTexts[indexValue] + "\"\n");
                        // データ 行
                        for (int row = 0; row < selectedTable.Rows.Count; row++)
                        {
                            // Lookup ids are 1-based row positions, so the third distinct value is
                            // written as 3 followed by the quoted value.
                            writer.Write((1 + row).ToString() + ",\"" + selectedTable.Rows[row][selectText].ToString() + "\"\r\n");
                        }
                        writer.Close();
                    }
                }
                catch
                {
                    // A failure here returns at once, leaving earlier lookup files written and
                    // players.csv untouched.
                    return false;
                }
            }

            // players.csv ファイル

            string strPlayersFilePath = Path.Combine(strFolderPath, "players.csv");
            try
            {
                using (var writer = new StreamWriter(strPlayersFilePath, false, utf8nobomencoding))
                {
                    // カラム名
                    string strColumn = string.Empty;
                    // The header lists the internal names in quotes, starting
                    // "id","pteam","pclass".
                    foreach (string label in listNames)
                    {
                        if (!string.IsNullOrEmpty(strColumn))
                        {
                            strColumn += ",";
                        }
                        strColumn += "\"" + label + "\"";
                    }
                    writer.Write(strColumn + "\r\n");

                    // データ 行
                    for (int row = 0; row < _players.Rows.Count; row++)
                    {
                        // プレイヤー
                        string strPlayer = string.Empty;
                        DataRow rowData = _players.Rows[row];
                        // Cells follow the table's column order, which is the same order as
                        // ColumnNames.
                        for (int col = 0; col < _players.Columns.Count; col++)
                        {
                            if (col != 0)
                            {
                                strPlayer += ",";
                            }
                            string value = rowData[col].ToString();
                            // The position found in listSelectIndexes is also the index of that
                            // column's table in listTables.
                            int index = listSelectIndexes.IndexOf(col);
                            if (index >= 0) // 参照のとき
                            {
                                string title = listTexts[col];

                                // Quotes are doubled for the filter expression, and a DBNull cell,
                                // such as an empty date, is matched with IS NULL. Since the value
                                // came from this table, the first match always exists. Its 1-based
                                // position is written, for example 3 for the third distinct value.
                                DataRow[] selectedRows = listTables[index].Select(rowData.IsNull(col) ? title + " IS NULL" : string.Format("{0} = '{1}'", title, value.Replace("'", "''")));
                                int selectedRowIndex = listTables[index].Rows.IndexOf(selectedRows[0]);
                                strPlayer += (1 + selectedRowIndex).ToString();
                            }
                            else if (listIntegerIndexes.Contains(col))
                            {
                                // Integer columns are written bare, so an id of 12 is written as
                                // 12.
                                strPlayer += value;
                            }
                            else
                            {
                                // Other columns are quoted; a DateTime here is written by its
                                // default ToString, which depends on the current culture, not in
                                // the yyyy/MM/dd form used by Data.
                                strPlayer += "\"" + value + "\"";
                            }
                        }
                        writer.Write(strPlayer + "\r\n");
                    }

                    writer.Close();
                }
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
