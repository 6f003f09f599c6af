/*
 * Loads each team's player table, either from the web or from a folder the user picks, into one
 * DataSet, puts a merged "全チーム" entry first, and shows the selected team in dataGridView1. A
 * one-row grid of combo-box columns above it works as a filter bar. Each column lists the distinct
 * values of one player column, and closing a drop-down rebuilds a DataView RowFilter from every
 * non-blank cell. Resize, scroll and column-width handlers keep the filter grid's width, column
 * widths and horizontal offset matched to the main grid by column position. _listTeam and _ds are
 * shared by all handlers, and ReadAllData must fill them before selecting, filtering or saving.
 */
using System;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace npbdreader
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Because SelectTeam and ClearFilter set DataMember to team.NAME, each team's PLAYERS
        /// table has to be found in this set under that name.
        /// </summary>
        private DataSet _ds;
        /// <summary>
        /// Item order matches comboBoxTeam, so a combo index is a list index. It is null until the
        /// first load, and after a load index 0 is the merged team.
        /// </summary>
        private List<Team> _listTeam;

        //データソースをDataGridViewに設定する
        public void InitializeDataGridViewFromDataSet()
        {
            // A new set is built on every load, and the tables are added after it is bound.
            _ds = new DataSet("TEAMS");
            dataGridView1.DataSource = _ds;

            foreach(var t in _listTeam)
            {
                _ds.Tables.Add(t.PLAYERS);
            }
        }

        public void SelectTeam(int index)
        {
            // The index is -1 when the combo box has no selection, which happens when its items
            // are cleared.
            if (index < 0 || dataGridView1.DataSource == null)
            {
                return;
            }

            var team = _listTeam[index];

            // Rebinding to _ds replaces any filtered DataView that SetFilter bound earlier.
            dataGridView1.DataSource = _ds;
            dataGridView1.DataMember = team.NAME;
            InitializeFilterGridView(team);

            // Hidden only after the filter columns are rebuilt, because rebuilding creates this
            // column visible again.
            dataGridViewFilter.Columns[Player.COLUMN_IDENTIFY_NAME].Visible = false;
            dataGridView1.Columns[Player.COLUMN_IDENTIFY_NAME].Visible = false;
        }

        /// <summary>
        /// Column i of the filter grid comes from Player.ColumnTexts()[i]. The width and scroll
        /// syncing pair the two grids by index, so this order has to match the main grid's columns.
        /// </summary>
        public void InitializeFilterGridView(Team team)
        {
            dataGridViewFilter.Rows.Clear();
            dataGridViewFilter.Columns.Clear();

            var columnNames = Player.ColumnNames();
            var columnTexts = Player.ColumnTexts();
            var columnTypes = Player.ColumnTypes();

            var dv = team.PLAYERS.DefaultView;
            for (int i = 0; i < columnNames.Count; i++)
            {
                // ToTable with distinct true gives one row per distinct value of the column, and
                // columnNames[i] only names the new table. For example, players at 投手, 投手 and 捕手
                // give the items "", 投手, 捕手.
                var src = dv.ToTable(columnNames[i], true, new string[] { columnTexts[i] });

                DataGridViewComboBoxColumn clm = new DataGridViewComboBoxColumn();
                // The blank first item means no filter for this column, and ClearFilter depends on
                // it being Items[0].
                clm.Items.Add("");
                foreach (DataRow r in src.Rows)
                {
                    var val = r[columnTexts[i]].ToString();
                    if (!String.IsNullOrEmpty(val))
                    {
                        clm.Items.Add(val);
                    }
                }
                clm.DataPropertyName = columnTexts[i];
                clm.Name = columnTexts[i];

                dataGridViewFilter.Columns.Add(clm);
            }
            // The single row holds the chosen values, and CheckFilters reads only row 0.
            dataGridViewFilter.Rows.Add();
        }

        public List<string> CheckFilters()
        {
            List<string> filters = new List<string>();

            if (dataGridViewFilter.Rows.Count > 0)
            {
                var row = dataGridViewFilter.Rows[0];
                var columnTexts = Player.ColumnTexts();
    
                for (int i = 0; i < columnTexts.Count; i++)
                {
                    // EditedFormattedValue is read so that a value still open in the editor is
                    // counted too. Every cell is cast as a combo-box cell.
                    var searchWord = (row.Cells[i] as DataGridViewComboBoxCell).EditedFormattedValue.ToString();
                    if (!String.IsNullOrEmpty(searchWord))
                    {
                        // Single quotes are doubled for the RowFilter syntax. For example, O'Neil
                        // in column 名前 becomes 名前 = 'O''Neil'.
                        filters.Add(string.Format("{0} = '{1}'", columnTexts[i], searchWord.Replace("'", "''")));
                    }
                }
            }

            return filters;
        }
        public void SetFilter()
        {
            var filters = CheckFilters();
            
            // A new view over the selected team's table is built on every call. With no filters,
            // Join returns an empty string and every row is shown.
            DataView dv = new DataView(_listTeam[comboBoxTeam.SelectedIndex].PLAYERS);
            dv.RowFilter = String.Join(" AND ", filters);

            // Binding to a view regenerates the main grid's columns, which is why the identify
            // column has to be hidden again.
            dataGridView1.DataSource = dv;

            dataGridViewFilter.Columns[Player.COLUMN_IDENTIFY_NAME].Visible = false;
            dataGridView1.Columns[Player.COLUMN_IDENTIFY_NAME].Visible = false;
        }

        public void ClearFilter()
        {


            // An open combo editor is committed first, so the reset below is not overwritten by
            // it.
            dataGridViewFilter.EndEdit();

            var team = _listTeam[comboBoxTeam.SelectedIndex];

            dataGridView1.DataSource = _ds;
            dataGridView1.DataMember = team.NAME;
            dataGridView1.Columns[Player.COLUMN_IDENTIFY_NAME].Visible = false;

            // Each cell is set back to the blank Items[0] after the main grid has been rebound to
            // the unfiltered table.
            foreach (DataGridViewComboBoxCell r in dataGridViewFilter.Rows[0].Cells)
            {
                r.Value = r.Items[0];
            }
        }

        public void dataGridView1VBar_VisibleChanged(object sender, EventArgs e)
        {
            SyncDataGridViewWidth();
        }

        /// <summary>
        /// The filter grid has no scroll bars. When the main grid's vertical bar shows, the filter
        /// grid is narrowed by the bar's width to keep the columns aligned. For example, a
        /// 475-pixel grid with a 17-pixel bar gives 458.
        /// </summary>
        public void SyncDataGridViewWidth()
        {
            VScrollBar vbar = null;
            foreach (var o in dataGridView1.Controls)
            {
                if (o is VScrollBar)
                {
                    vbar = (VScrollBar)o;

                    int width = dataGridView1.Width;
                    if(vbar.Visible)
                    {
                        width = width - vbar.Width;
                    }
                    dataGridViewFilter.Width = width;
                }
            }
        }

        public MainForm()
        {
            InitializeComponent();
        }
        private void MainForm_Load(object sender, EventArgs e)
        {

            // Finds the main grid's child vertical scroll bar so the filter grid's width follows
            // it whenever the bar appears or disappears.
            foreach (var o in dataGridView1.Controls)
            {
                if (o is VScrollBar)
                {
                    var vbar = (VScrollBar)o;
                    vbar.VisibleChanged += dataGridView1VBar_VisibleChanged;
                }
            }

        }

        /// <summary>
        /// With bLocal true, a folder is asked for first and the teams are read from it. Otherwise
        /// they are loaded from the web and the dialog is never shown.
        /// </summary>
        private void ReadAllData(bool bLocal = false)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            if (bLocal)
            {
                fbd.Description = "ファイルのあるフォルダを指定してください。";
                fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
                fbd.ShowNewFolderButton = true;
                // Cancelling the folder dialog returns before the combo box and team list are
                // cleared, so the loaded teams stay.
                if (fbd.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            comboBoxTeam.Items.Clear();

            _listTeam = null;
            _listTeam = new List<Team>();
            AutoincrementIdentify.Instance.Clear();

            Settings.LoadFromXmlFile();

            foreach (Settings.team t in Settings.Instance.TEAM)
            {
                _listTeam.Add(new Team(t.NAME, t.TOP));
            }

            List<Team> notComplete = new List<Team>();
            foreach (var w in _listTeam)
            {
                // A team that fails to load is collected here instead of stopping the load.
                bool bSuccess = bLocal ? w.LoadLocal(fbd.SelectedPath) : w.LoadWeb();

                if (bSuccess == false)
                {
                    notComplete.Add(w);
                }
            }

            // Failed teams are removed after the loop, because removing them inside the foreach
            // over the same list would throw.
            foreach (var w in notComplete)
            {
                _listTeam.Remove(w);
            }

            // The merged entry gets an empty second argument. Its PLAYERS receives every other
            // team's rows through Merge below.
            _listTeam.Insert(0, new Team("全チーム", "" ) );

            Team primary = _listTeam.First();

            foreach(var w in _listTeam)
            {
                if (primary == w)
                {
                    continue;
                }

                primary.PLAYERS.Merge(w.PLAYERS);
            }

            foreach(var w in _listTeam)
            {
                comboBoxTeam.Items.Add(w.NAME);
            }

            InitializeDataGridViewFromDataSet();

            // Setting the index raises SelectedIndexChanged, which calls SelectTeam. That is why
            // the DataSet is bound first, or SelectTeam would return early.
            if (comboBoxTeam.Items.Count > 0)
            {
                comboBoxTeam.SelectedIndex = 0;
            }

        }

        private void MenuItem_WebLoad_Click(object sender, EventArgs e)
        {
            ReadAllData(false);
        }

        private void MenuItem_FileLoad_Click(object sender, EventArgs e)
        {
            ReadAllData(true);
        }

        private void MenuItem_Save_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "保存先のフォルダを指定してください。";
            fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
            fbd.ShowNewFolderButton = true;
            if (fbd.ShowDialog(this) == DialogResult.OK)
            {
                foreach(Team t in _listTeam)
                {
                    // Every entry in the list is saved, the merged "全チーム" included.
                    t.SaveCSV(fbd.SelectedPath);
                }
            }
        }

        private void MenuItem_Save_DB_Click(object sender, EventArgs e)
        {
            if (_listTeam.Count > 0)
            {
                SelectTableForm frm = new SelectTableForm();
                frm.COLUMNS = Player.ColumnTexts();
                // The identify column is left out of the choices, and it is passed separately to
                // SaveDBCSV below.
                frm.COLUMNS.Remove(Player.COLUMN_IDENTIFY_NAME);

                if (frm.ShowDialog() == DialogResult.OK)
                {
                    FolderBrowserDialog fbd = new FolderBrowserDialog();
                    fbd.Description = "DB用ファイルの保存先のフォルダを指定してください。";
                    fbd.RootFolder = System.Environment.SpecialFolder.Desktop;
                    fbd.ShowNewFolderButton = true;
                    if (fbd.ShowDialog(this) == DialogResult.OK)
                    {
                        var setindex = frm.SELECTINDEXES;
                        for (int i = 0; i < setindex.Count; i++)
                        {
                            // Each chosen index is shifted by one to map it back onto the full
                            // column list, which still holds the identify column. The mapping is
                            // right only when that column comes before all the others. For
                            // example, choice 0 becomes column 1.
                            setindex[i] = setindex[i] + 1;
                        }

                        // Only the merged table at index 0 is saved, so it covers all loaded
                        // teams.
                        _listTeam[0].SaveDBCSV(fbd.SelectedPath, setindex, new List<int>(){ Player.COLUMN_IDENTIFY_INDEX } );
                    }
                }
                frm.Dispose();
            }
        }
        private void Menu_Exit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void comboBoxTeam_SelectedIndexChanged(object sender, EventArgs e)
        {
            SelectTeam(comboBoxTeam.SelectedIndex);
        }
        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Runs on any menu-bar click, before the File drop-down opens. Both save items stay
            // disabled until at least one team is loaded.
            bool 読込み済 = !(_listTeam == null || _listTeam.Count == 0);
            MenuItem_Save.Enabled = 読込み済;
            MenuItem_Save_DB.Enabled = 読込み済;
        }

        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            var filters = CheckFilters();
            // The clear-filter item is enabled only while some filter cell is non-blank.
            ContextMenuItem_CancelFilter.Enabled = filters.Count != 0;
        }

        private void ContextMenuItem_CancelFilter_Click(object sender, EventArgs e)
        {
            ClearFilter();

            SyncColumn();
        }

        private void dataGridViewFilter_Scroll(object sender, ScrollEventArgs e)
        {
            // Checking that the offsets differ keeps this handler and dataGridView1_Scroll from
            // setting each other's offset over and over.
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll &&
                dataGridViewFilter.HorizontalScrollingOffset != dataGridView1.HorizontalScrollingOffset)
            {
                dataGridView1.HorizontalScrollingOffset = dataGridViewFilter.HorizontalScrollingOffset;
            }
        }
        private void dataGridView1_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.ScrollOrientation == ScrollOrientation.HorizontalScroll )
            {
                dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
            }
        }

        private void dataGridView1_Resize(object sender, EventArgs e)
        {
            SyncDataGridViewWidth();
            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }

        private void dataGridView1_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The filter grid's columns are matched by index, which relies on both grids having
            // the same column order.
            dataGridViewFilter.Columns[e.Column.Index].Width = e.Column.Width;
            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }

        private void dataGridViewFilter_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {         
            if( e.Control is DataGridViewComboBoxEditingControl)
            {
                var combo = (DataGridViewComboBoxEditingControl)e.Control;
                // The editing control can be reused across cells, so the handler is removed before
                // it is added to keep exactly one subscription.
                combo.DropDownClosed -= dataGridViewFilter_DropDownClosed;
                combo.DropDownClosed += dataGridViewFilter_DropDownClosed;
            }
        }

        /// <summary>
        /// Marking the cell dirty and ending the edit commits the chosen item before SetFilter
        /// reads it. BeginEdit then puts the cell back into edit mode.
        /// </summary>
        private void dataGridViewFilter_DropDownClosed(object sender, EventArgs e)
        {
            var editor = (DataGridViewComboBoxEditingControl)sender;
            editor.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            editor.EditingControlDataGridView.EndEdit();
            editor.EditingControlDataGridView.BeginEdit(false);

            SetFilter();

            SyncColumn();
        }

        private void SyncColumn()
        {
            foreach (var column in dataGridView1.Columns)
            {
                var c = (DataGridViewColumn)column;
                dataGridViewFilter.Columns[c.Index].Width = c.Width;
            }

            dataGridViewFilter.HorizontalScrollingOffset = dataGridView1.HorizontalScrollingOffset;
        }

        private void dataGridViewFilter_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            var grid = (DataGridView)sender;

            // F4 opens the drop-down only in a column named "ComboBox". The filter columns are
            // named after the column texts, so this matches only if one of those texts is
            // "ComboBox".
            if (grid.Columns[e.ColumnIndex].Name == "ComboBox" &&
                grid.Columns[e.ColumnIndex] is DataGridViewComboBoxColumn)
            {
                System.Windows.Forms.SendKeys.Send("{F4}");
            }
        }
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        delegate bool EndEdit();
    }
}
