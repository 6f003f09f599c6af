/*
 * Lets the user tick which columns to split into their own tables: the caller sets COLUMNS, Load
 * lists them, and after OK the caller reads the ticked positions back.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;

namespace npbdreader
{
    /// <summary>
    /// DB用に保存するとき、別テーブルに分けるカラムを選ばせるダイアログ
    /// </summary>
    public partial class SelectTableForm : Form
    {
        private List<string> _columns = new List<string>();

        /// <summary>
        /// 一覧に出すカラム名。呼び出し側が設定後に要素を削除するので、受け取ったリストをそのまま持つ
        /// </summary>
        public List<string> COLUMNS
        {
            get
            {
                return _columns;
            }
            set
            {
                _columns = value;
            }
        }

        /// <summary>
        /// チェックされたカラムの COLUMNS での位置（昇順）
        /// </summary>
        public List<int> SELECTINDEXES
        {
            get
            {
                // CheckedIndices are positions in Items, and these match COLUMNS only because Load
                // adds the list in order and no item is added afterwards.
                return checkedListBoxColumns.CheckedIndices.Cast<int>().ToList();
            }
        }

        public SelectTableForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Items are filled at Load, not when COLUMNS is set, so edits made to the list before the
        /// dialog is shown are what the user sees.
        /// </summary>
        private void SelectTableForm_Load(object sender, EventArgs e)
        {
            // 表示するときに、その時点の COLUMNS を一覧にする
            checkedListBoxColumns.Items.AddRange(_columns.ToArray());
        }
    }
}
