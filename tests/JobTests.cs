/*
 * Runs MainForm, Team, Settings and SelectTableForm through xUnit facts, using stub pages from a
 * stubs folder found above the test binaries. Get reads private fields and controls by reflection,
 * and menus and buttons are pressed with PerformClick. Modal dialogs are answered from a timer or
 * a Shown handler. Tests change the process's current directory, an environment variable and
 * Settings.Instance, and they look at Application.OpenForms, so parallel runs are turned off for
 * the whole assembly. Each test writes into its own new folder under the system temp path.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Windows.Forms;
using Xunit;

// フォームはひとつずつ動かす
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace npbdreader.Tests
{
    public class JobTests
    {
        /// <summary>
        /// This is the label expected as the first combo item, and the name of the all-teams Team,
        /// whose CSV file is ALL + ".csv".
        /// </summary>
        private const string ALL = "全チーム";

        /// <summary>
        /// Only non-public instance fields declared on the runtime type are found. A wrong name
        /// makes GetField return null and then throws NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static string TempFolder()
        {
            // The GUID name gives every call a new, empty folder, so tests never see each other's
            // files.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(path);
            return path;
        }

        // README のとおり stubs/ を作業フォルダにする
        private static void UseStubs()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                // BaseDirectory ends with a separator, and GetDirectoryName of "a\b\" is "a\b",
                // which would keep the loop on the same folder, so the separator is trimmed first.
                // If stubs is never found, the root gives null and Path.Combine throws.
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Relative page names used afterwards, such as "rst_c.html" given to Team, resolve
            // inside stubs.
            Directory.SetCurrentDirectory(Path.Combine(dir, "stubs"));
        }

        // Program と同じく作った MainForm で、ファイル > Webから取得 を押す
        private static MainForm LoadedForm()
        {
            UseStubs();
            var form = new MainForm();
            // The form is shown before the click so its controls exist as live windows, and
            // DoEvents then handles queued messages before the assertions. Callers dispose the
            // form with using.
            form.Show();
            Get<ToolStripMenuItem>(form, "MenuItem_WebLoad").PerformClick();
            Application.DoEvents();
            return form;
        }

        private static List<string> Column(MainForm form, string column)
        {
            // Cells are looked up by column name and read in display order. A cell whose Value is
            // null would throw in ToString.
            return Get<DataGridView>(form, "dataGridView1").Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells[column].Value.ToString()).ToList();
        }

        [Fact]
        public void WebLoad_FillsComboAndAllTeams()
        {
            using (var form = LoadedForm())
            {
                var combo = Get<ComboBox>(form, "comboBoxTeam");
                Assert.Equal(new[] { ALL, "広島東洋カープ", "読売ジャイアンツ", "阪神タイガース" }, combo.Items.Cast<string>());

                var names = Column(form, "選手名");
                Assert.Equal(14, names.Count);
                Assert.Contains("中村 陸", names);
                Assert.DoesNotContain("坂本 亮", names);
                // The row for 鈴木 航 has an empty height but still has its position filled.
                int shortRow = names.IndexOf("鈴木 航");
                Assert.Equal("", Column(form, "身長")[shortRow]);
                Assert.Equal("外野手", Column(form, "守備位置")[shortRow]);
            }
        }

        [Fact]
        public void ChoosingTeam_ShowsOnlyItsRows()
        {
            using (var form = LoadedForm())
            {
                // With items ALL, 広島, 読売, 阪神, index 2 picks 読売ジャイアンツ, which shows 4 rows.
                Get<ComboBox>(form, "comboBoxTeam").SelectedIndex = 2;

                Assert.Equal(new[] { "読売ジャイアンツ" }, Column(form, "チーム").Distinct());
                Assert.Equal(4, Column(form, "チーム").Count);
            }
        }

        [Fact]
        public void Filter_NarrowsRows_AndEmptyFiltersShowAll()
        {
            using (var form = LoadedForm())
            {
                // ファイルから取得 のフォルダ選択を取り消しても、読み込んだチームで絞り込める
                var timer = new Timer() { Interval = 500 };
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        timer.Stop();
                        f.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                Get<ToolStripMenuItem>(form, "MenuItem_FileLoad").PerformClick();

                var filter = Get<DataGridView>(form, "dataGridViewFilter");
                filter.Rows[0].Cells["守備位置"].Value = "投手";
                filter.Rows[0].Cells["投"].Value = "右";
                // Both filter cells must match, so only right-handed pitchers remain: three names,
                // in grid order.
                form.SetFilter();
                Assert.Equal(new[] { "赤井 翔太", "森下 健", "菅原 智也" }, Column(form, "選手名"));

                foreach (DataGridViewCell cell in filter.Rows[0].Cells)
                {
                    // Every filter cell is blanked, so SetFilter adds no condition and all 14 rows
                    // come back.
                    cell.Value = "";
                }
                form.SetFilter();
                Assert.Equal(14, Column(form, "選手名").Count);
            }
        }

        [Fact]
        public void ClearFilter_ShowsAllRowsWithIdHidden()
        {
            using (var form = LoadedForm())
            {
                // Index 1 picks 広島東洋カープ. The filter then leaves its one 育成選手 row.
                Get<ComboBox>(form, "comboBoxTeam").SelectedIndex = 1;
                var filter = Get<DataGridView>(form, "dataGridViewFilter");
                filter.Rows[0].Cells["クラス"].Value = "育成選手";
                form.SetFilter();
                Assert.Single(Column(form, "選手名"));

                form.ClearFilter();
                var grid = Get<DataGridView>(form, "dataGridView1");
                // Going from 1 row to 6, fewer than 14, shows the filter is dropped while the team
                // chosen in the combo still applies.
                Assert.Equal(6, grid.Rows.Count);
                Assert.False(grid.Columns[Player.COLUMN_IDENTIFY_NAME].Visible);
            }
        }

        [Fact]
        public void SaveCSV_ThenLoadLocal_GivesBackPlayers()
        {
            UseStubs();
            var team = new Team("広島東洋カープ", "rst_c.html");
            Assert.True(team.LoadWeb());
            string folder = TempFolder();
            Assert.True(team.SaveCSV(folder));
            // The saved file is tab-separated and named after the team, with dates written as
            // yyyy/MM/dd.
            Assert.Contains("\t1995/04/12\t", File.ReadAllText(Path.Combine(folder, "広島東洋カープ.csv")));

            var loaded = new Team("広島東洋カープ", "rst_c.html");
            Assert.True(loaded.LoadLocal(folder));
            Assert.Equal(team.PLAYERS.Rows.Count, loaded.PLAYERS.Rows.Count);
            for (int i = 0; i < team.PLAYERS.Rows.Count; i++)
            {
                // The first field is left out of the comparison, so only the remaining values have
                // to survive the round trip.
                Assert.Equal(team.PLAYERS.Data(i).Skip(1), loaded.PLAYERS.Data(i).Skip(1));
            }

            // Only the 広島 file was written, so loading 読売 from the same folder returns false.
            Assert.False(new Team("読売ジャイアンツ", "rst_g.html").LoadLocal(folder));

            // 生年月日が空の行も、読み込んで保存し直せる
            string path = Path.Combine(folder, "広島東洋カープ.csv");
            File.WriteAllText(path, File.ReadAllText(path).Replace("\t1995/04/12\t", "\t\t"));
            Assert.True(loaded.LoadLocal(folder));
            // Field 6 holds the birth date. A blank date loads as an empty string, and the row is
            // still saved. The file then has one line per player plus one.
            Assert.Equal("", loaded.PLAYERS.Data(0)[6]);
            Assert.True(loaded.SaveCSV(folder));
            Assert.Equal(team.PLAYERS.Rows.Count + 1, File.ReadAllLines(path).Length);
        }

        [Fact]
        public void LoadWeb_PageWithoutDirectRosterRows_GivesNoRows()
        {
            string folder = TempFolder();
            var pages = new[]
            {
                "<div class=\"rosterSub\">■支配下選手</div>",
                "<div class=\"rosterSub\">■支配下選手</div><table class=\"rosterlisttbl\"><tbody>"
                    + "<tr class=\"rosterPlayer\"><td>19</td><td>菅原 智也</td><td>1993.10.11</td><td>186</td></tr></tbody></table>",
            };
            // The first page has only the heading, and the second also has a roster table. LoadWeb
            // still returns true for both, but gives no rows.
            for (int i = 0; i < pages.Length; i++)
            {
                string path = Path.Combine(folder, i + ".html");
                File.WriteAllText(path, "<html><body><div class=\"contents\">" + pages[i] + "</div></body></html>");
                var team = new Team("読売ジャイアンツ", path);
                Assert.True(team.LoadWeb());
                Assert.Equal(0, team.PLAYERS.Rows.Count);
            }
        }

        [Fact]
        public void Settings_WithoutFile_WritesAndReadsTwelveTeams()
        {
            // 起動直後と同じく、設定が読まれていない状態から始める
            string config = TempFolder();
            // The environment variable points settings at an empty folder, and Instance is reset
            // to null. The first load therefore finds no file, writes the 12 default teams, and
            // the second load reads them back.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
            Settings.Instance = null;

            Settings.LoadFromXmlFile();
            Assert.Equal(12, Settings.Instance.TEAM.Count);
            Assert.Equal("rst_c.html", Settings.Instance.TEAM[0].TOP);
            Assert.NotEmpty(Directory.GetFileSystemEntries(config));

            Settings.LoadFromXmlFile();
            Assert.Equal(12, Settings.Instance.TEAM.Count);
        }

        // MainForm.MenuItem_Save_DB_Click と同じ手順で SelectTableForm を使う
        private static List<string> SaveDB(Team all, string folder, params string[] checkedColumns)
        {
            SelectTableForm frm = new SelectTableForm();
            // COLUMNS keeps the list it is given, so Remove takes the identify column out of the
            // dialog's own list before Load shows it. If a checked column's text is missing,
            // IndexOf gives -1 and SetItemChecked throws.
            frm.COLUMNS = Player.ColumnTexts();
            frm.COLUMNS.Remove(Player.COLUMN_IDENTIFY_NAME);
            frm.Shown += (s, e) =>
            {
                var list = Get<CheckedListBox>(frm, "checkedListBoxColumns");
                foreach (string column in checkedColumns)
                {
                    list.SetItemChecked(list.Items.IndexOf(column), true);
                }
                Get<Button>(frm, "buttonOK").PerformClick();
            };
            Assert.Equal(DialogResult.OK, frm.ShowDialog());

            var setindex = frm.SELECTINDEXES;
            for (int i = 0; i < setindex.Count; i++)
            {
                // Each dialog position is moved up by one to point back into Player's columns, so
                // 0 becomes 1. This is correct only when the removed identify column comes before
                // every other column.
                setindex[i] = setindex[i] + 1;
            }
            Assert.True(all.SaveDBCSV(folder, setindex, new List<int>() { Player.COLUMN_IDENTIFY_INDEX }));
            // The header line is skipped, so one string is returned per player.
            return File.ReadAllLines(Path.Combine(folder, "players.csv")).Skip(1).ToList();
        }

        [Fact]
        public void SaveDB_WritesLookupTablesAndPlayers()
        {
            using (var form = LoadedForm())
            {
                // The first Team in the list is the one used as the all-teams source here.
                Team all = Get<List<Team>>(form, "_listTeam")[0];
                string folder = TempFolder();
                var players = SaveDB(all, folder, "守備位置", "チーム");

                // Each checked column becomes its own lookup file. Ids start at 1, and values keep
                // the order shown here, so with players.csv there are exactly 3 files.
                Assert.Equal(new[] { "\"id\",\"チーム\"", "1,\"広島東洋カープ\"", "2,\"読売ジャイアンツ\"", "3,\"阪神タイガース\"" },
                    File.ReadAllLines(Path.Combine(folder, "pteam.csv")));
                Assert.Equal(new[] { "\"id\",\"守備位置\"", "1,\"投手\"", "2,\"捕手\"", "3,\"内野手\"", "4,\"外野手\"" },
                    File.ReadAllLines(Path.Combine(folder, "pcategory.csv")));
                Assert.Equal(3, Directory.GetFiles(folder).Length);

                Assert.Equal(all.PLAYERS.Rows.Count, players.Count);
                var teams = new[] { "広島東洋カープ", "読売ジャイアンツ", "阪神タイガース" }.ToList();
                var categories = new[] { "投手", "捕手", "内野手", "外野手" }.ToList();
                foreach (string line in players)
                {
                    // Splitting on commas works here because no value contains a comma. Field 0 is
                    // the key for Rows.Find, and fields 1 and 3 hold lookup ids that equal each
                    // list position plus 1.
                    var fields = line.Split(',');
                    DataRow row = all.PLAYERS.Rows.Find(long.Parse(fields[0]));
                    Assert.Equal(teams.IndexOf((string)row["チーム"]) + 1, int.Parse(fields[1]));
                    Assert.Equal(categories.IndexOf((string)row["守備位置"]) + 1, int.Parse(fields[3]));
                    Assert.Equal("\"" + row["選手名"] + "\"", fields[5]);
                }

                string plain = TempFolder();
                // With nothing checked, only players.csv is written, and team and position stay as
                // quoted text.
                players = SaveDB(all, plain);
                Assert.Equal(new[] { "players.csv" }, Directory.GetFiles(plain).Select(Path.GetFileName));
                Assert.StartsWith("1,\"広島東洋カープ\",\"支配下選手\",\"投手\"", players[0]);

                // ファイルから取得 で生年月日が空になった選手も、生年月日の表に分けて保存できる
                string csv = TempFolder();
                all.SaveCSV(csv);
                string path = Path.Combine(csv, ALL + ".csv");
                File.WriteAllText(path, File.ReadAllText(path).Replace("\t1995/04/12\t", "\t\t"));
                var loaded = new Team(ALL, "");
                Assert.True(loaded.LoadLocal(csv));
                // A blank birth date from a locally loaded CSV still gives one players.csv line
                // per player when 生年月日 is split into its own table.
                Assert.Equal(loaded.PLAYERS.Rows.Count, SaveDB(loaded, TempFolder(), "生年月日").Count);
            }
        }
    }
}
