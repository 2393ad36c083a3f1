/*
 * Keeps the input-pattern sheet in step with the InputPatterns list and sets up the form's
 * document defaults and visual layout. DisplayInputPattern rebuilds the sheet's rows in list
 * order, so the add, delete, date and cell-edit handlers use a grid row index directly as a list
 * index, and they report changes through MarkChangedAndLog. While code writes cells, IsCellEditing
 * is lowered so OnPatternCellValueChanged ignores those writes. ResetDocument clears the ledger,
 * restores option defaults and rebuilds the column lists, then calls InitColors and
 * InitKeyBindings, which index into those lists. ApplyLayout later applies the settings to the
 * grids, dialogs, icons and menus, and calls ApplyMenuSettings for shortcuts and context-menu
 * sizes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        //入力テンプレート 追加
        private void AddPatternClick(object sender, EventArgs e)
        {
            InputPatterns.Add(new ClassInputPattern());
            ClassInputPattern pattern = InputPatterns[InputPatterns.Count - 1];
            // Type 3 falls to the final else in FormatRepeatDay, so a new pattern shows as "手動"
            // until its date is set in the dialog.
            pattern.RepeatDay.Type = 3;
            // BeginYear and BeginMonth are item indexes that FormatRepeatDay and the repeat-day
            // dialog read, not calendar values; in March 2025 this gives BeginYear 25 and
            // BeginMonth 2, since the month index is zero-based.
            pattern.RepeatDay.BeginYear = DateTime.Today.Year - 2000;
            pattern.RepeatDay.BeginMonth = DateTime.Today.Month - 1;
            // EndYear -1 makes FormatRepeatDay leave the end of the term empty; EndMonth is only
            // read once an end year is set.
            pattern.RepeatDay.EndYear = -1;
            pattern.RepeatDay.EndMonth = 11;
            // The creation ticks break ties between equal names in CompareInputPatterns, so
            // patterns with the same name keep their creation order.
            pattern.Ticks = DateTime.Now.Ticks;
            // One add-info slot per ledger add-info list, each holding Int16.MaxValue, the value
            // DisplayInputPattern shows as " " and OnPatternCellValueChanged stores for the
            // no-change choice; that handler indexes AddInfo by column, so the list must be at
            // least this long.
            for (int i = 0; i < Ledger.AddInfoList.Count; i++)
            {
                pattern.AddInfo.Add(Int16.MaxValue);
            }

            // Rebuilding from the list makes the new pattern appear as the last row.
            DisplayInputPattern();
            MarkChangedAndLog("", true, false);
        }
        //入力テンプレート 削除
        private void DeletePatternClick(object sender, EventArgs e)
        {
            // Answering No leaves every pattern untouched.
            if (Calculator.MessageDialogs.ShowConfirm("パターンを削除すると元に戻せません。\n選択しているパターンを削除しますか？") == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // Several selected cells can share a row, so the cells are copied out and reduced to
            // distinct row indexes; a row with three selected cells is removed only once.
            DataGridViewCell[] arr = new DataGridViewCell[PatternSheet.SelectedCells.Count];
            PatternSheet.SelectedCells.CopyTo(arr, 0);
            List<int> row = new List<int>();
            for (int j = 0; j < arr.Length; j++)
            {
                if (row.IndexOf(arr[j].RowIndex) == -1)
                {
                    row.Add(arr[j].RowIndex);
                }
            }

            //昇順ソートする
            row.Sort(CompareIndexes);

            //選択されている行を削除する
            for (int j = row.Count - 1; j >= 0; j--)
            {
                // Removal runs from the highest index down so the lower indexes stay valid: with
                // rows 1 and 3 selected, row 3 goes first and row 1 still names the same pattern,
                // whereas removing 1 first would shift the old row 3 to index 2.
                InputPatterns.RemoveAt(row[j]);
            }

            // The sheet is rebuilt rather than having rows removed one by one, so it again shows
            // one row per pattern in list order.
            DisplayInputPattern();
            MarkChangedAndLog("", true, false);
        }
        /// <summary>
        /// Ascending order for row indexes; cell row indexes are non-negative, so the subtraction
        /// stays in int range, e.g. 3 and 1 give 2, which places 1 first.
        /// </summary>
        public static int CompareIndexes(int r1, int r2)
        {
            return r1 - r2;
        }
        //日付設定
        private void EditRepeatDayClick(object sender, EventArgs e)
        {
            // Only the date column, index 1, opens the dialog; the other columns are edited in
            // place.
            if (PatternSheet.CurrentCell != null && PatternSheet.CurrentCell.ColumnIndex == 1)
            {
                // The row index doubles as the InputPatterns index.
                int i = PatternSheet.CurrentCell.RowIndex;
                ClassInputPattern pattern = InputPatterns[i];

                RepeatDayDialog.Text = "日付設定";
                // All repeat-day fields and the name are loaded into the dialog so it opens on the
                // pattern's current settings.
                RepeatDayDialog.TypeIndex = pattern.RepeatDay.Type;
                RepeatDayDialog.MonthIndex = pattern.RepeatDay.Month;
                RepeatDayDialog.DayIndex = pattern.RepeatDay.Day;
                RepeatDayDialog.WeekdayIndex = pattern.RepeatDay.Days;
                RepeatDayDialog.ShiftIndex = pattern.RepeatDay.Shift;
                RepeatDayDialog.BeginYearIndex = pattern.RepeatDay.BeginYear;
                RepeatDayDialog.EndYearIndex = pattern.RepeatDay.EndYear;
                RepeatDayDialog.BeginMonthIndex = pattern.RepeatDay.BeginMonth;
                RepeatDayDialog.EndMonthIndex = pattern.RepeatDay.EndMonth;
                RepeatDayDialog.PatternName = pattern.Name;

                // Shortcuts are cleared for as long as the modal dialog is open and restored right
                // after it closes.
                ClearAllShortcuts();
                RepeatDayDialog.ShowDialog();
                RefreshShortcuts();

                // A TypeIndex of -1 after closing is taken as nothing to apply; any other value
                // copies all fields back, the name included.
                if (RepeatDayDialog.TypeIndex != -1)
                {
                    pattern.RepeatDay.Type = RepeatDayDialog.TypeIndex;
                    pattern.RepeatDay.Month = RepeatDayDialog.MonthIndex;
                    pattern.RepeatDay.Day = RepeatDayDialog.DayIndex;
                    pattern.RepeatDay.Days = RepeatDayDialog.WeekdayIndex;
                    pattern.RepeatDay.Shift = RepeatDayDialog.ShiftIndex;
                    pattern.RepeatDay.BeginYear = RepeatDayDialog.BeginYearIndex;
                    pattern.RepeatDay.EndYear = RepeatDayDialog.EndYearIndex;
                    pattern.RepeatDay.BeginMonth = RepeatDayDialog.BeginMonthIndex;
                    pattern.RepeatDay.EndMonth = RepeatDayDialog.EndMonthIndex;
                    pattern.Name = RepeatDayDialog.PatternName;

                    // Only the two affected cells are rewritten instead of rebuilding the sheet,
                    // with the date text regenerated from the updated RepeatDay.
                    PatternSheet[1, i].Value = FormatRepeatDay(pattern.RepeatDay);
                    PatternSheet[0, i].Value = pattern.Name;
                    MarkChangedAndLog("", true, false);
                }
            }
        }

        //入力テンプレートの表示
        public void DisplayInputPattern()
        {
            // While IsCellEditing is false, OnPatternCellValueChanged returns at once, so the cell
            // writes below are neither read back into the patterns nor logged as edits.
            IsCellEditing = false;

            //追加情報の列を揃える
            while (PatternSheet.Columns.Count > Ledger.AddInfoList.Count + 5)
            {
                // The sheet has five fixed columns (name, date, category, amount, memo) plus one
                // per add-info list; surplus columns are dropped from the end. With two add-info
                // lists the target is seven columns.
                PatternSheet.Columns.RemoveAt(PatternSheet.Columns.Count - 1);
            }
            while (PatternSheet.Columns.Count < Ledger.AddInfoList.Count + 5)
            {
                // Missing add-info columns are appended as flat combo-box columns, so their values
                // are chosen from lists.
                DataGridViewComboBoxColumn column = new DataGridViewComboBoxColumn();
                column.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
                column.FlatStyle = FlatStyle.Flat;
                column.MinimumWidth = 20;
                PatternSheet.Columns.Add(column);
            }
            for (int i = 0; i < PatternSheet.Columns.Count; i++)
            {
                // PatternColumnWidths gets a default of 100 for each column it lacks, keeping it
                // at least as long as the column count; saved widths are applied only during
                // initialization, so widths the user has set are otherwise left alone.
                if (PatternColumnWidths.Count <= i)
                {
                    PatternColumnWidths.Add(100);
                }
                if (IsInitializing)
                {
                    PatternSheet.Columns[i].Width = PatternColumnWidths[i];
                }
            }

            //分類と追加情報の選択肢（" "は変更なし）
            DataGridViewComboBoxColumn categoryColumn = (DataGridViewComboBoxColumn)PatternSheet.Columns[2];
            // Item 0 is " ", the no-change choice, so category k appears as item k+1.
            categoryColumn.Items.Clear();
            categoryColumn.Items.Add(" ");
            for (int i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                categoryColumn.Items.Add(Ledger.CategoryNode[i].Text);
            }
            for (int i = 0; i < Ledger.AddInfoList.Count; i++)
            {
                // Add-info list i sits at grid column i+5 and takes its header from
                // ColumnDefinitions[i+6]; ResetDocument puts the account column at index 6, which
                // lines up with add-info list 0.
                DataGridViewComboBoxColumn column = (DataGridViewComboBoxColumn)PatternSheet.Columns[i + 5];
                column.HeaderText = ColumnDefinitions[i + 6].Name;
                column.Items.Clear();
                // Item lists are filled before any rows are added, because a combo-box cell can
                // display only values found in its column's Items.
                column.Items.AddRange(AddInfoValuesShifted[i]);
            }

            // Rows are added in list order, so row j shows InputPatterns[j], which the edit, date
            // and delete handlers rely on.
            PatternSheet.Rows.Clear();
            for (int j = 0; j < InputPatterns.Count; j++)
            {
                ClassInputPattern pattern = InputPatterns[j];
                PatternSheet.Rows.Add();
                PatternSheet[0, j].Value = pattern.Name;
                PatternSheet[1, j].Value = FormatRepeatDay(pattern.RepeatDay);
                // Int16.MaxValue marks an unset category and displays as " "; any other value
                // indexes Ledger.CategoryNode.
                PatternSheet[2, j].Value = pattern.Category == Int16.MaxValue ? " " : Ledger.CategoryNode[pattern.Category].Text;
                // long.MaxValue marks an unset amount and shows as an empty cell; other amounts
                // get digit grouping, e.g. 12345 shows as "12,345" under a comma-grouping culture.
                PatternSheet[3, j].Value = pattern.Money == long.MaxValue ? "" : pattern.Money.ToString("N0");
                PatternSheet[4, j].Value = pattern.Memo;
                // The loop stops at the shorter of the pattern's and the ledger's add-info counts,
                // so slots beyond either are left blank instead of indexing out of range.
                for (int i = 0; i < pattern.AddInfo.Count && i < Ledger.AddInfoList.Count; i++)
                {
                    PatternSheet[i + 5, j].Value = pattern.AddInfo[i] == Int16.MaxValue ? " " : Ledger.AddInfoList[i][pattern.AddInfo[i]];
                }
            }

            // Edits are handled again only once every row has been written.
            IsCellEditing = true;
        }

        //入力テンプレートの並び順（パターン名順、同じ名前は登録順）
        public static int CompareInputPatterns(ClassInputPattern x, ClassInputPattern y)
        {
            // Ordinal comparison orders names by UTF-16 code units, independent of the current
            // culture.
            int result = string.CompareOrdinal(x.Name, y.Name);
            if (result == 0)
            {
                // Equal names fall back to creation ticks: two patterns with the same name created
                // at ticks 100 and 200 sort with the 100 one first.
                result = x.Ticks.CompareTo(y.Ticks);
            }
            return result;
        }

        //入力フォームのセルを変えたとき
        private void OnPatternCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Writes made by code while the flag is lowered are ignored here.
            if (IsCellEditing == false)
            {
                return;
            }

            // Column 1, the date, has no branch below; it changes only through EditRepeatDayClick.
            int colIdx = e.ColumnIndex;
            int rowIdx = e.RowIndex;
            // Cells of this sheet hold strings; a cleared cell gives null, which is treated as
            // empty text.
            string newValue = (string)PatternSheet[colIdx, rowIdx].Value;
            if (newValue == null)
            {
                newValue = "";
            }
            int find;

            //名称
            if (e.ColumnIndex == 0)
            {
                string convStr;

                //半角全角の空白を削除する

                convStr = newValue;
                // Half-width spaces are trimmed from both ends first, then full-width ones.
                convStr = convStr.Trim(' ');
                convStr = convStr.Trim('　');

                InputPatterns[rowIdx].Name = convStr;
                // The trimmed text is written back with the flag lowered, so this write does not
                // re-enter the handler.
                IsCellEditing = false;
                PatternSheet[0, e.RowIndex].Value = convStr;
                IsCellEditing = true;

                MarkChangedAndLog("", true, false);
            }
            //分類
            if (e.ColumnIndex == 2)
            {
                //「変更なし」選択時は、特殊な分類番号をあてがう
                if (newValue == " ")
                {
                    // This is the same no-change marker that DisplayInputPattern maps back to " ".
                    InputPatterns[rowIdx].Category = Int16.MaxValue;

                }
                else
                {
                    // Linear search by display text; the loop does not stop at a match, so with
                    // duplicate texts the last one wins, and with no match Category keeps its
                    // previous value.
                    for (find = 0; find < Ledger.CategoryNode.Count; find++)
                    {
                        if (Ledger.CategoryNode[find].Text == newValue)
                        {
                            InputPatterns[rowIdx].Category = Convert.ToInt16(find);
                        }
                    }
                }
                MarkChangedAndLog("", true, false);
            }
            //金額
            if (e.ColumnIndex == 3)
            {
                //空文字
                if (newValue == "")
                {
                    // DisplayInputPattern shows this marker as an empty cell again.
                    InputPatterns[rowIdx].Money = long.MaxValue; //変更なし
                }
                else
                {
                    // Grouping commas are removed before parsing, e.g. "12,345" becomes 12345;
                    // long.Parse throws on any other non-numeric text, so this depends on
                    // EditingKeyPress shaping what is typed.
                    InputPatterns[rowIdx].Money = long.Parse(newValue.Replace(",", ""));

                }
                MarkChangedAndLog("", true, false);
            }
            //メモ
            if (e.ColumnIndex == 4)
            {
                InputPatterns[rowIdx].Memo = newValue;
                MarkChangedAndLog("", true, false);
            }
            //追加情報
            if (e.ColumnIndex >= 5)
            {
                // Grid column 5 maps to add-info list 0, column 6 to list 1, and so on.
                int AddInfoNum = e.ColumnIndex - 5; //列の何番目であるかを計算する

                //「変更なし」選択時は、特殊な分類番号をあてがう
                if (newValue == " ")
                {
                    InputPatterns[rowIdx].AddInfo[AddInfoNum] = Int16.MaxValue;
                }
                else
                {
                    // The loop is bounded by AddInfoData but compares against AddInfoList, so the
                    // two lists at the same index are expected to have equal length, as
                    // ResetDocument adds them in pairs; as with categories, the last matching text
                    // wins.
                    for (find = 0; find < Ledger.AddInfoData[AddInfoNum].Count; find++)
                    {
                        if (Ledger.AddInfoList[AddInfoNum][find] == newValue)
                        {
                            InputPatterns[rowIdx].AddInfo[AddInfoNum] = Convert.ToInt16(find);
                        }
                    }
                }
                MarkChangedAndLog("", true, false);
            }
        }

        //入力フォームのセルを変えるとき
        private void OnPatternCellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Name and memo take free text, so their input method follows ApplyImeMode; the other
            // columns hold choices or numbers and get the input method turned off.
            if (e.ColumnIndex == 0 || e.ColumnIndex == 4)
            {
                ApplyImeMode(PatternSheet);
            }
            else
            {
                PatternSheet.ImeMode = ImeMode.Disable;
            }
        }

        //入力テンプレートから、日付に表示する言葉を取得する
        private string FormatRepeatDay(ClassRepeatDay rep)
        {
            string result = "";

            // The year item lists are refilled on each call from the era or western year sets
            // according to UseEraYear, so the same BeginYear and EndYear indexes render in the
            // chosen calendar style.
            RepeatDayDialog.BeginYearComboBox.Items.Clear();
            RepeatDayDialog.EndYearComboBox.Items.Clear();
            if (UseEraYear == true)
            {
                RepeatDayDialog.BeginYearComboBox.Items.AddRange(RepeatDayDialog.EraYears);
                RepeatDayDialog.EndYearComboBox.Items.AddRange(RepeatDayDialog.EraYears);
            }
            else
            {
                RepeatDayDialog.BeginYearComboBox.Items.AddRange(RepeatDayDialog.WesternYears);
                RepeatDayDialog.EndYearComboBox.Items.AddRange(RepeatDayDialog.WesternYears);
            }

            // Month, day and weekday texts are looked up for every type, manual included, so these
            // indexes must be valid for their lists even when the result does not use them.
            string monthText = (string)RepeatDayDialog.MonthComboBox.Items[rep.Month];
            string dayText = (string)RepeatDayDialog.DayComboBox.Items[rep.Day];
            string weekdayText = (string)RepeatDayDialog.WeekdayComboBox.Items[rep.Days];
            string shiftText;
            // Shift 0 adds nothing; any other shift appends its list text in parentheses.
            if (rep.Shift == 0)
            {
                shiftText = "";
            }
            else
            {
                shiftText = "(" + (string)RepeatDayDialog.ShiftComboBox.Items[rep.Shift] + ")";
            }

            string beginText;
            // A year of -1 means no bound on that side; the month text is read only when the year
            // is set.
            if (rep.BeginYear == -1)
            {
                beginText = "";
            }
            else
            {
                beginText = (string)RepeatDayDialog.BeginYearComboBox.Items[rep.BeginYear] + (string)RepeatDayDialog.BeginMonthComboBox.Items[rep.BeginMonth];
            }

            string endText;
            if (rep.EndYear == -1)
            {
                endText = "";
            }
            else
            {
                endText = (string)RepeatDayDialog.EndYearComboBox.Items[rep.EndYear] + (string)RepeatDayDialog.EndMonthComboBox.Items[rep.EndMonth];
            }

            string termText;
            // The term appears when either bound is set; with only a start it reads " 適用 " plus
            // the start text and "-", with nothing after the dash.
            if (beginText == "" && endText == "")
            {
                termText = "";
            }
            else
            {
                termText = " 適用 " + beginText + "-" + endText;
            }

            // Yearly text uses month, day and shift, monthly drops the month, weekly uses only the
            // weekday without shift, and any other type is "手動" with no term.
            if (rep.Type == 0) //毎年
            {
                result = "毎年" + monthText + dayText + shiftText + termText;
            }
            else if (rep.Type == 1) //毎月
            {
                result = "毎月" + dayText + shiftText + termText;
            }
            else if (rep.Type == 2) //毎週
            {
                result = "毎週" + weekdayText + termText;
            }
            else //手動
            {
                result = "手動";
            }

            return result;
        }

        //入力テンプレートのコンテキストメニューを開くと発生するイベント
        private void OnPatternMenuOpening(object sender, CancelEventArgs e)
        {
            // The delete item is disabled when there are no patterns and enabled otherwise, as its
            // state persists between openings.
            if (InputPatterns.Count == 0)
            {
                DeletePatternMenuItem.Enabled = false;
                return;
            }
            DeletePatternMenuItem.Enabled = true;
        }

        //各入力フォームのカラムの幅変更完了時
        private void OnPatternColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A width change counts as a document change only when not initializing and the window
            // is in normal state, so widths set during initialization or while maximized or
            // minimized are not logged.
            if (IsInitializing == false && WindowState == FormWindowState.Normal)
            {
                MarkChangedAndLog("", true, false);
            }
            // Column fitting runs on every width change, whether or not it was logged.
            FitColumnsToView(false);
        }

        //いずれかのフォームでキーが押された時発生するイベント
        private void OnPatternSheetKeyDown(object sender, KeyEventArgs e)
        {
            //ctrl+Aで選択したとき
            if (e.Control == true && e.KeyCode == Keys.A)
            {
                // A Ctrl+A key-down is marked handled; all other keys pass through untouched.
                e.Handled = true;
            }
        }

        //入力画面の金額で数字のみチェックするための処理
        private void OnPatternEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the amount column gets the key filter.
            if (PatternSheet.CurrentCell.ColumnIndex != 3)
            {
                return;
            }

            //TextBox のコンテキストメニューが表示されてほしい時だけ以下 2行を書く。
            //編集セルが 表示されてから ContextMenuStrip を設定できる。
            AmountEditor = (DataGridViewTextBoxEditingControl)e.Control;
            // The amount editor gets EmptyMenu in place of its own context menu.
            AmountEditor.ContextMenuStrip = EmptyMenu;

            // The grid reuses its editing control across edits, so removing before adding leaves
            // exactly one EditingKeyPress subscription; the cast requires column 3 to be a
            // text-box column.
            AmountEditor.KeyPress -= EditingKeyPress;
            AmountEditor.KeyPress += EditingKeyPress;
        }
        private void OnPatternCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Detaching at the end of an amount edit keeps the filter off the shared text editor
            // when name or memo cells are edited next.
            if (PatternSheet.CurrentCell.ColumnIndex != 3)
            {
                return;
            }
            //金額セルを数値のみ入力できるようにした処理を取り消す
            AmountEditor.KeyPress -= EditingKeyPress;
        }
        void EditingKeyPress(object sender, KeyPressEventArgs e)
        {
            // The column check repeats the guard, so a subscription still attached cannot filter
            // input in other columns.
            if (PatternSheet.CurrentCell.ColumnIndex == 3) //金額列であるかどうか
            {
                // Every key is swallowed; FormatAmountKey takes the key and the current text and
                // returns the complete new text, which replaces the editor's contents.
                e.Handled = true;

                string text = FormatAmountKey(e.KeyChar, AmountEditor.Text);

                AmountEditor.Text = text;
                AmountEditor.Select(AmountEditor.Text.Length, 0); //カーソルを左に移動させない
            }
        }

        //初期化
        public void ResetDocument()
        {
            //ファイル関連//
            Program.FilePath = "";
            Program.WindowTitle = "(無題) - こむぎの家計簿";
            UpdateWindowTitle();

            // The ledger collections and the form's category and auto-complete maps are emptied
            // first; the root categories and the cash entry are added back at the end of this
            // method.
            Ledger.Config.Clear();
            Ledger.AutoCompleteString.Clear();
            Ledger.AddInfoList.Clear();
            Ledger.AddInfoData.Clear();
            CategoryNodeIds.Clear();
            CategoryRowIndices.Clear();
            AutoCompleteItems.Clear();
            CategoryKinds.Clear();
            Ledger.CategoryNode.Clear();
            Ledger.CategoryData.Clear();
            Ledger.MoneyData.Clear();

            //オプション設定//
            AppName = AppTitle;
            CreatedVersion = VersionOld;
            SavedVersion = VersionCurrent;
            DateFormat = "yy/MM/dd(ddd)";
            CheckedCategory = Int16.MaxValue;
            AutoFitColumns = false;
            AutoFitMemoColumn = false;
            BackupFolder = "";
            BackupGenerations = 10;
            OpenListWhenEmpty = false;
            AutoCompleteEnabled = true;
            ImeOn = true;
            StartDate = BaseDate;
            TabSkipsFilledCells = false;

            // Seven column definitions; their widths and third arguments equal the Width and Order
            // values InitColors assigns to the same entries, and InitColors indexes entries 0 to 6
            // directly.
            ColumnDefinitions = new List<ClassColumnData>();
            ColumnDefinitions.Add(new ClassColumnData("日付", 100, 1, true));
            ColumnDefinitions.Add(new ClassColumnData("分類", 100, 2, true));
            ColumnDefinitions.Add(new ClassColumnData("支出", 100, 3, true));
            ColumnDefinitions.Add(new ClassColumnData("収入", 100, 4, true));
            ColumnDefinitions.Add(new ClassColumnData("メモ", 100, 6, true));
            ColumnDefinitions.Add(new ClassColumnData("日記", 20, 0, true));
            ColumnDefinitions.Add(new ClassColumnData("口座", 100, 5, true));
            // ColumnIndexes restarts with a single Int16.MaxValue entry.
            ColumnIndexes = new List<short>();
            ColumnIndexes.Add(Int16.MaxValue);

            ActiveTab = 0;
            // Three category columns; InitColors sets entries 0 and 1 directly and makes every
            // later entry, here the third, a hidden column of width 300.
            CategoryColumns = new List<ClassColumnData>();
            CategoryColumns.Add(new ClassColumnData("帳簿", 20, 0, false));
            CategoryColumns.Add(new ClassColumnData("日付", 100, 0, false));
            CategoryColumns.Add(new ClassColumnData("日記", 300, 1, false));

            TrimDiary = true;
            SearchCaseSensitive = false;
            SearchWidthSensitive = false;
            SearchKanaSensitive = false;
            SearchHistory = new List<string>();
            RemoveEmptyRowsOnSave = true;
            DiaryNoticeDays = 0;
            WeekStartDay = 0;
            MonthStartDay = 28;
            YearStartMonth = 0;
            CursorRow = 0;
            CursorColumn = 0;
            MousePosition = Location;
            SearchAllFields = true;
            ShortcutFromName = true;

            //入力テンプレート//
            InputPatterns = new List<ClassInputPattern>();
            NameIndex = 0;
            FuzzyShortcut = true;
            AutoEntries = new List<ClassAutoEntried>();
            AutoEntryIds = new List<long>();
            NotifyAutoEntries = false;
            IncludeSubcategories = true;
            HideEmptyRows = true;
            ColorAllForms = false;
            FontAllForms = false;
            OpacityPercent = 100;
            ColumnOffset = 0;
            PageIndex = 0;
            FocusFirstEmptyCell = true;

            // ColorPalette is restored entry by entry from ColorPairs, which must therefore have
            // at least as many entries.
            for (int i = 0; i < ColorPalette.Length; i++)
            {
                ColorPalette[i] = ColorPairs[i];
            }

            ShowToday = false;
            ShowCurrentExpense = true;
            ShowCurrentIncome = false;
            ShowTodayExpense = false;
            ShowTodayIncome = false;
            ShowMonthlyExpense = false;
            ShowMonthlyIncome = false;
            ShowYearExpense = false;
            ShowYearIncome = false;
            ShowMonthChange = false;
            ShowYearChange = false;
            ShowCashBalance = false;
            ShowTotalBalance = true;
            ExcludeFuture = true;
            GraphTabIndex = 0;
            LineTotalChecked = false;
            LineBudgetChecked = false;
            LineMarkerChecked = true;
            LineXScaleChecked = true;
            LineYScaleChecked = true;
            // Graph indexes of -1 and null selections reset the line, bar and pie graph choices.
            LineItemChecks = null;
            LinePeriodIndex = -1;
            LineStartIndex = -1;
            LineEndIndex = -1;
            LineKindIndex = -1;
            BarTotalChecked = false;
            BarYScaleChecked = true;
            BarPeriodIndex = -1;
            BarStartIndex = -1;
            BarEndIndex = -1;
            BarKindIndex = -1;
            BarItemSelections = null;
            PiePeriodIndex = -1;
            PieKindIndex = -1;
            PiePeriodSelections = null;
            PieItemSelections = null;

            //初期化関数呼び出し//
            ResetModes();
            // InitColors indexes ColumnDefinitions 0 to 6 and CategoryColumns 0 and 1, so it has
            // to run after those lists are built above; InitKeyBindings then recreates the 39-slot
            // key arrays.
            InitColors();
            InitKeyBindings();

            // Five root categories are added, each with -1 as the second argument, and
            // RebuildCategoryMaps runs once after all of them; ApplyLayout's category image list
            // also has five slots.
            AddCategoryNode("支出", -1, "SHISHUTSU");
            AddCategoryNode("収入", -1, "SHUUNYU");
            AddCategoryNode("口座移動元", -1, "KOUZAIDOUMOTO");
            AddCategoryNode("口座移動先", -1, "KOUZAIDOUSAKI");
            AddCategoryNode("口座初期残高", -1, "KOUZASHOKIZANDAKA");
            RebuildCategoryMaps();

            //追加情報設定
            Ledger.AddInfoList.Add(new List<string>());
            // The add-info list and its data list are appended as a pair, so one add-info index
            // reaches matching entries in both; AddAccountInfo is then called with index 0 and
            // ApplyAddInfoToListDgv updates the display.
            Ledger.AddInfoData.Add(new List<ClassAddInfoData>());
            AddAccountInfo(0, "現金", "GENKIN");
            ApplyAddInfoToListDgv();
        }

        //ショートカットキーの設定
        public void SetKeyBinding(int index, Keys key, bool alt, bool ctrl)
        {
            // The three arrays are parallel, one slot holding a key with its Alt and Ctrl flags;
            // the index must stay below 39, the size InitKeyBindings gives them.
            KeyCodes[index] = key;
            AltFlags[index] = alt;
            CtrlFlags[index] = ctrl;
        }

        //色やサイズの初期値
        public void InitColors()
        {
            // The base font is taken from the sample control of the options dialog.
            BaseFont = ConfigDialog.FontSample.Font;
            GridSize = new Size(1024, 768);
            ColorSunday = Color.Red;
            ColorSelectedBack = Color.LightCyan;
            ColorText = Color.Black;
            ColorBack = Color.White;
            ColorGridLine = Color.Gray;
            ColorRepeatedDate = Color.LightGray;
            AlignLeft = false;
            ColorExpenseCategory = Color.Yellow;
            ColorIncomeCategory = Color.SpringGreen;
            ColorTransferCategory = Color.Orange;

            // ApplyLayout feeds these four widths to CategoryGrid columns 1 to 4, and
            // AccountColumnWidths to AddInfoSheet columns 1, 2, 3 and 5.
            CategoryColumnWidths = new int[4];
            CategoryColumnWidths[0] = 150;
            CategoryColumnWidths[1] = 100;
            CategoryColumnWidths[2] = 120;
            CategoryColumnWidths[3] = 100;
            CalcBoxWidth = 200;
            AccountColumnWidths = new int[4];
            AccountColumnWidths[0] = 150;
            AccountColumnWidths[1] = 100;
            AccountColumnWidths[2] = 120;
            AccountColumnWidths[3] = 270;

            // Sixteen row heights, each set to -1 below.
            RowHeights = new int[16];
            // Every definition is reset to visible at width 100, then entries 0 to 6 get their own
            // width and order, and entries from 7 take order equal to their index, after the fixed
            // ones. With orders 1, 2, 3, 4, 6, 0, 5, ApplyLayout displays entry 5 first, entry 6
            // sixth and entry 4 last of the seven.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                ColumnDefinitions[i].Visible = true;
                ColumnDefinitions[i].Width = 100;
            }
            ColumnDefinitions[5].Width = 20;
            ColumnDefinitions[0].Order = 1;
            ColumnDefinitions[1].Order = 2;
            ColumnDefinitions[2].Order = 3;
            ColumnDefinitions[3].Order = 4;
            ColumnDefinitions[4].Order = 6;
            ColumnDefinitions[5].Order = 0;
            ColumnDefinitions[6].Order = 5;
            for (int i = 7; i < ColumnDefinitions.Count; i++)
            {
                ColumnDefinitions[i].Order = i;
            }
            for (int i = 0; i < 16; i++)
            {
                RowHeights[i] = -1;
            }

            PanelSize = new Size(160, 200);
            CategoryColumns[0].Width = 20;
            CategoryColumns[0].Order = 0;
            CategoryColumns[1].Width = 100;
            CategoryColumns[1].Order = 1;
            // Category columns from index 2 become hidden, width 300, ordered by index.
            for (int i = 2; i < CategoryColumns.Count; i++)
            {
                CategoryColumns[i].Width = 300;
                CategoryColumns[i].Order = i;
                CategoryColumns[i].Visible = false;
            }

            UseEraYear = false;
            JapaneseWeekdays = true;
            ColorDiaryMark = Color.GreenYellow;
            ItemListSize = new Size(120, 100);
            CategorySplitterDistance = 130;
            AccountSplitterDistance = 130;
            DrawDateDividers = false;
            FadeRepeatedDates = true;
            ColorNegative = Color.Red;
            ColorError = Color.NavajoWhite;
            RetentionDays = 3;
            MaxHistory = 0;
            AutoCompleteDelay = 0;
            SortColumn = 0;
            ColorSaturday = Color.Blue;

            // Six starting widths for name, date (395), category, amount, memo and the first
            // add-info column; DisplayInputPattern appends 100 for any further columns.
            PatternColumnWidths = new List<int>();
            PatternColumnWidths.Add(100);
            PatternColumnWidths.Add(395);
            PatternColumnWidths.Add(100);
            PatternColumnWidths.Add(100);
            PatternColumnWidths.Add(100);
            PatternColumnWidths.Add(100);
        }

        //ショートカットキーの初期値
        public void InitKeyBindings()
        {
            // Thirty-nine slots; ApplyMenuSettings reads slots 2 to 38 for menu items, while slots
            // 0 and 1 are not read there.
            KeyCodes = new Keys[39];
            AltFlags = new bool[39];
            CtrlFlags = new bool[39];
            SetKeyBinding(0, Keys.B, false, false);
            SetKeyBinding(1, Keys.N, false, false);
            SetKeyBinding(2, Keys.None, false, false);
            SetKeyBinding(3, Keys.None, false, false);
            SetKeyBinding(4, Keys.Q, false, true);
            SetKeyBinding(5, Keys.None, false, false);
            SetKeyBinding(6, Keys.None, false, false);
            SetKeyBinding(7, Keys.None, false, false);
            SetKeyBinding(8, Keys.Z, false, true);
            SetKeyBinding(9, Keys.U, false, true);
            SetKeyBinding(10, Keys.X, false, true);
            SetKeyBinding(11, Keys.C, false, true);
            SetKeyBinding(12, Keys.V, false, true);
            SetKeyBinding(13, Keys.D, false, true);
            SetKeyBinding(14, Keys.I, false, true);
            SetKeyBinding(15, Keys.None, false, false);
            SetKeyBinding(16, Keys.None, false, false);
            SetKeyBinding(17, Keys.Up, false, true);
            SetKeyBinding(18, Keys.Down, false, true);
            SetKeyBinding(19, Keys.Up, true, false);
            SetKeyBinding(20, Keys.Down, true, false);
            SetKeyBinding(21, Keys.T, false, true);
            SetKeyBinding(22, Keys.B, true, false);
            SetKeyBinding(23, Keys.N, true, false);
            SetKeyBinding(24, Keys.F, false, true);
            SetKeyBinding(25, Keys.B, false, true);
            SetKeyBinding(26, Keys.N, false, true);
            SetKeyBinding(27, Keys.M, false, true);
            SetKeyBinding(28, Keys.None, false, false);
            SetKeyBinding(29, Keys.S, false, true);
            SetKeyBinding(30, Keys.None, false, false);
            SetKeyBinding(31, Keys.R, false, true);
            SetKeyBinding(32, Keys.W, false, true);
            SetKeyBinding(33, Keys.W, true, false);
            SetKeyBinding(34, Keys.P, false, true);
            SetKeyBinding(35, Keys.None, false, false);
            SetKeyBinding(36, Keys.None, false, false);
            SetKeyBinding(37, Keys.F1, false, false);
            SetKeyBinding(38, Keys.None, false, false);
        }

        //画面の設定を反映する
        public void ApplyLayout()
        {
            Size = GridSize;
            CategorySplitter.SplitterDistance = CategorySplitterDistance;
            AccountSplitter.SplitterDistance = AccountSplitterDistance;

            StatusLabel.Font = new Font(BaseFont.FontFamily, 11F);

            //暦の設定
            if (UseEraYear == true)
            {
                // With era years the culture is Japanese with JapaneseCalendar as its calendar, so
                // dates formatted through Culture show era years; otherwise it is en-US with its
                // Gregorian calendar, both built with user overrides allowed.
                Culture = new CultureInfo("ja-JP", true);
                Culture.DateTimeFormat.Calendar = new JapaneseCalendar();
            }
            else
            {
                Culture = new CultureInfo("en-US", true);
            }

            //曜日の文言
            if (JapaneseWeekdays == true)
            {
                // Day abbreviations are replaced after the culture is chosen, so the weekday
                // wording is set independently of the calendar.
                Culture.DateTimeFormat.AbbreviatedDayNames = JapaneseDayNames;
            }
            else
            {
                Culture.DateTimeFormat.AbbreviatedDayNames = EnglishDayNames;
            }

            // Values below 40 are raised to 40 and stored back; a setting of 25 becomes 40 and
            // yields opacity 0.4.
            if (OpacityPercent < 40)
            {
                OpacityPercent = 40; //読めないので
            }
            double opacity = OpacityPercent / 100.0;
            ItemListDialog.Opacity = opacity;
            AdjustBalanceDialog.Opacity = opacity;
            CalcBox.Opacity = opacity;
            CalendarDialog.Opacity = opacity;
            CategoryTreeDialog.Opacity = opacity;
            ConfigDialog.Opacity = opacity;
            CreditDialog.Opacity = opacity;
            FilterDialog.Opacity = opacity;
            KeyMap.Opacity = opacity;
            TransferDialog.Opacity = opacity;
            RepeatDayDialog.Opacity = opacity;
            SearchPanel.Opacity = opacity;
            AboutDialog.Opacity = opacity;
            Opacity = opacity;

            //メニューの設定
            ApplyMenuSettings();

            // Three 16x16 icons each get a 10x10 square at offset 4, covering pixels 4 to 13, in
            // the expense, income and transfer category colors.
            int sp = 4;
            int size = 10;
            IconNormal = new Bitmap(16, 16);
            Graphics G1 = Graphics.FromImage(IconNormal);
            using (SolidBrush brush = new SolidBrush(ColorExpenseCategory)) G1.FillRectangle(brush, sp, sp, size, size);
            G1.Dispose();

            IconHover = new Bitmap(16, 16);
            Graphics G2 = Graphics.FromImage(IconHover);
            using (SolidBrush brush = new SolidBrush(ColorIncomeCategory)) G2.FillRectangle(brush, sp, sp, size, size);
            G2.Dispose();

            IconDisabled = new Bitmap(16, 16);
            Graphics G3 = Graphics.FromImage(IconDisabled);
            using (SolidBrush brush = new SolidBrush(ColorTransferCategory)) G3.FillRectangle(brush, sp, sp, size, size);
            G3.Dispose();

            // The image list holds five images with the transfer-colored one in slots 2 to 4; each
            // category node's image index comes from CategoryKinds, so kind 0 shows the expense
            // color, 1 the income color and 2 to 4 the transfer color.
            CategoryTree.ImageList = new ImageList();
            CategoryTree.ImageList.Images.Add(IconNormal);
            CategoryTree.ImageList.Images.Add(IconHover);
            CategoryTree.ImageList.Images.Add(IconDisabled);
            CategoryTree.ImageList.Images.Add(IconDisabled);
            CategoryTree.ImageList.Images.Add(IconDisabled);

            int cell = 8;

            // A fill of cell-1 pixels draws a 7x7 square in the 8x8 bitmap, leaving the last row
            // and column empty.
            FilledIcon = new Bitmap(cell, cell);
            Graphics G4 = Graphics.FromImage(FilledIcon);
            using (SolidBrush brush = new SolidBrush(ColorDiaryMark)) G4.FillRectangle(brush, 0, 0, cell - 1, cell - 1);
            G4.Dispose();
            ImageAdd = FilledIcon;

            // EmptyIcon is drawn like FilledIcon and then has that color made transparent, giving
            // an icon of the same size with no visible square.
            EmptyIcon = new Bitmap(cell, cell);
            Graphics G5 = Graphics.FromImage(EmptyIcon);
            using (SolidBrush brush = new SolidBrush(ColorDiaryMark)) G5.FillRectangle(brush, 0, 0, cell - 1, cell - 1);
            G5.Dispose();
            EmptyIcon.MakeTransparent(ColorDiaryMark);

            //列幅変更時の処理を行わない
            bool wasInitializing = IsInitializing;
            // Widths are set with IsInitializing raised, so a width-changed handler that checks
            // the flag, like OnPatternColumnWidthChanged, does not log them; the earlier value is
            // restored afterwards rather than set to false, so a caller already initializing stays
            // so.
            IsInitializing = true;
            for (int j = 0; j < ColumnDefinitions.Count; j++)
            {
                MoneyGrid.Columns[j].Width = ColumnDefinitions[j].Width;
            }

            //列の並び順
            for (int j = ColumnDefinitions.Count - 1; j >= 0; j--)
            {
                // Positions are filled from last to first: the column whose Order is j moves to
                // DisplayIndex j, and since every later position is already taken, the move shifts
                // only columns not yet placed; the defaults from InitColors give each Order from 0
                // to Count-1 exactly once.
                for (int i = 0; i < ColumnDefinitions.Count; i++)
                {
                    if (ColumnDefinitions[i].Order == j)
                    {
                        MoneyGrid.Columns[i].DisplayIndex = j;
                    }
                }
            }
            IsInitializing = wasInitializing;

            MoneyGrid.GridColor = ColorGridLine;
            MoneyGrid.BackgroundColor = ColorGridLine;
            MoneyGrid.RowTemplate.DefaultCellStyle.ForeColor = ColorText;
            MoneyGrid.RowTemplate.DefaultCellStyle.BackColor = ColorBack;
            MoneyGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = ColorText;
            MoneyGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = ColorSelectedBack;

            CellStyleRepeatedDate.ForeColor = ColorRepeatedDate;
            CellStyleRepeatedDate.SelectionForeColor = ColorRepeatedDate;

            CellStyleDefault.ForeColor = ColorText;
            CellStyleDefault.SelectionForeColor = ColorText;

            CellStyleSelected.ForeColor = ColorText;
            CellStyleSelected.SelectionForeColor = ColorText;

            // Clones are taken after the colors are set, so the wrapping variants carry the
            // current text, Sunday and Saturday colors.
            CellStyleAlternate = CellStyleSelected.Clone();
            CellStyleAlternate.WrapMode = DataGridViewTriState.True;

            CellStyleSunday.ForeColor = ColorSunday;
            CellStyleSunday.SelectionForeColor = ColorSunday;

            CellStyleSundayWrap = CellStyleSunday.Clone();
            CellStyleSundayWrap.WrapMode = DataGridViewTriState.True;

            CellStyleSaturday.ForeColor = ColorSaturday;
            CellStyleSaturday.SelectionForeColor = ColorSaturday;

            CellStyleSaturdayWrap = CellStyleSaturday.Clone();
            CellStyleSaturdayWrap.WrapMode = DataGridViewTriState.True;

            CellStyleWarning.ForeColor = ColorText;
            CellStyleWarning.BackColor = ColorSelectedBack;

            DataGridViewContentAlignment alignCenterLeft;
            if (AlignLeft)
            {
                alignCenterLeft = DataGridViewContentAlignment.MiddleLeft;
            }
            else
            {
                alignCenterLeft = DataGridViewContentAlignment.MiddleCenter;
            }

            // Date centered, amounts in columns 2 and 3 right-aligned, memo left-aligned, column 5
            // left as it was, and category plus columns from 6 following AlignLeft.
            MoneyGrid.Columns[0].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            MoneyGrid.Columns[1].DefaultCellStyle.Alignment = alignCenterLeft;
            MoneyGrid.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            MoneyGrid.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            MoneyGrid.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            for (int i = 6; i < ColumnDefinitions.Count; i++)
            {
                MoneyGrid.Columns[i].DefaultCellStyle.Alignment = alignCenterLeft;
            }

            MoneyGrid.RowTemplate.DefaultCellStyle.Font = BaseFont;
            MoneyGrid.RowTemplate.Height = BaseFont.Height + 7; //Monoでは行の高さがフォント+7ないと英数字が描かれない
            MoneyGrid.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            MoneyGrid.ColumnHeadersHeight = BaseFont.Height + 7;

            // N0 shows amounts with digit grouping and no decimals.
            MoneyGrid.Columns[2].DefaultCellStyle.Format = "N0";
            MoneyGrid.Columns[3].DefaultCellStyle.Format = "N0";

            // Column 4, the memo, auto-sizes according to AutoFitMemoColumn and the other columns
            // according to AutoFitColumns; visibility comes from ColumnDefinitions.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                if (i == 4)
                {
                    MoneyGrid.Columns[i].AutoSizeMode = AutoFitMemoColumn ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.None;
                }
                else
                {
                    MoneyGrid.Columns[i].AutoSizeMode = AutoFitColumns ? DataGridViewAutoSizeColumnMode.DisplayedCells : DataGridViewAutoSizeColumnMode.None;
                }
                MoneyGrid.Columns[i].Visible = ColumnDefinitions[i].Visible;
            }

            //列幅変更時の処理を行わない
            wasInitializing = IsInitializing;
            IsInitializing = true;
            // The calendar grid uses the same raised-flag width pass and last-to-first ordering as
            // the money grid, driven by CategoryColumns.
            for (int i = 0; i < CategoryColumns.Count; i++)
            {
                CalendarGrid.Columns[i].Width = CategoryColumns[i].Width;
            }
            IsInitializing = wasInitializing;

            //列の並び順
            for (int j = CategoryColumns.Count - 1; j >= 0; j--)
            {
                for (int i = 0; i < CategoryColumns.Count; i++)
                {
                    if (CategoryColumns[i].Order == j)
                    {
                        CalendarGrid.Columns[i].DisplayIndex = j;
                    }
                }
            }

            CalendarGrid.GridColor = ColorGridLine;
            CalendarGrid.BackgroundColor = ColorGridLine;
            CalendarGrid.RowTemplate.DefaultCellStyle.ForeColor = ColorText;
            CalendarGrid.RowTemplate.DefaultCellStyle.BackColor = ColorBack;
            CalendarGrid.RowTemplate.DefaultCellStyle.SelectionForeColor = ColorText;
            CalendarGrid.RowTemplate.DefaultCellStyle.SelectionBackColor = ColorSelectedBack;

            CellStyleWarning.ForeColor = ColorText;
            CellStyleWarning.BackColor = ColorSelectedBack;
            CalendarGrid.RowTemplate.DefaultCellStyle.Font = BaseFont;
            CalendarGrid.RowTemplate.Height = BaseFont.Height + 7;
            CalendarGrid.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            CalendarGrid.ColumnHeadersHeight = BaseFont.Height + 7;

            TotalSheet.GridColor = ColorGridLine;
            TotalSheet.BackgroundColor = ColorGridLine;
            TotalSheet.RowTemplate.DefaultCellStyle.ForeColor = ColorText;
            TotalSheet.RowTemplate.DefaultCellStyle.BackColor = ColorBack;
            TotalSheet.RowTemplate.DefaultCellStyle.SelectionForeColor = ColorText;
            TotalSheet.RowTemplate.DefaultCellStyle.SelectionBackColor = ColorSelectedBack;
            TotalSheet.RowTemplate.DefaultCellStyle.Font = BaseFont;
            TotalSheet.RowTemplate.Height = BaseFont.Height + 7;
            TotalSheet.RowTemplate.DefaultCellStyle.Format = "N0";
            TotalSheet.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            TotalSheet.ColumnHeadersHeight = BaseFont.Height + 7;

            TotalSheet.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            TotalSheet.ColumnHeadersDefaultCellStyle.ForeColor = ColorText;
            TotalSheet.ColumnHeadersDefaultCellStyle.BackColor = ColorBack;

            TotalSheet.RowHeadersDefaultCellStyle.Font = BaseFont;
            TotalSheet.RowHeadersDefaultCellStyle.ForeColor = ColorText;
            TotalSheet.RowHeadersDefaultCellStyle.BackColor = ColorBack;
            TotalSheet.RowHeadersDefaultCellStyle.SelectionForeColor = ColorText;
            TotalSheet.RowHeadersDefaultCellStyle.SelectionBackColor = ColorBack;
            TotalSheet.RowHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.False;

            TotalSheet.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            // CategoryGrid column 0 keeps its existing width; columns 1 to 4 take
            // CategoryColumnWidths 0 to 3.
            CategoryGrid.Columns[1].Width = CategoryColumnWidths[0];
            CategoryGrid.Columns[2].Width = CategoryColumnWidths[1];
            CategoryGrid.Columns[3].Width = CategoryColumnWidths[2];
            CategoryGrid.Columns[4].Width = CategoryColumnWidths[3];

            CategoryGrid.RowTemplate.DefaultCellStyle.Font = BaseFont;
            CategoryGrid.RowTemplate.Height = BaseFont.Height + 7;
            CategoryGrid.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            CategoryGrid.ColumnHeadersHeight = BaseFont.Height + 7;

            // AddInfoSheet column 4 keeps its existing width; column 5 takes the fourth stored
            // width.
            AddInfoSheet.Columns[1].Width = AccountColumnWidths[0];
            AddInfoSheet.Columns[2].Width = AccountColumnWidths[1];
            AddInfoSheet.Columns[3].Width = AccountColumnWidths[2];
            AddInfoSheet.Columns[5].Width = AccountColumnWidths[3];

            AddInfoSheet.RowTemplate.DefaultCellStyle.Font = BaseFont;
            AddInfoSheet.RowTemplate.Height = BaseFont.Height + 7;
            AddInfoSheet.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            AddInfoSheet.ColumnHeadersHeight = BaseFont.Height + 7;

            AddInfoList.Font = BaseFont;

            PatternSheet.RowTemplate.DefaultCellStyle.Font = BaseFont;
            PatternSheet.RowTemplate.Height = BaseFont.Height + 7;
            PatternSheet.ColumnHeadersDefaultCellStyle.Font = BaseFont;
            PatternSheet.ColumnHeadersHeight = BaseFont.Height + 7;

            CategoryTreeDialog.Size = PanelSize;

            //ツリー画面
            CategoryTree.Font = BaseFont;
            // Tree items are one pixel taller than the font.
            CategoryTree.ItemHeight = BaseFont.Height + 1;
            for (int i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                // CategoryKinds runs parallel to Ledger.CategoryNode and picks the same icon slot
                // for the normal and selected states.
                Ledger.CategoryNode[i].ImageIndex = CategoryKinds[i];
                Ledger.CategoryNode[i].SelectedImageIndex = CategoryKinds[i];
            }

            ItemListDialog.Size = ItemListSize;
            ItemListDialog.ItemListBox.Font = BaseFont;

            //検索欄
            AddInfoTextBox.Left = 2;
            AddInfoTextBox.Font = BaseFont;
            // The search box spans the list's client width.
            AddInfoTextBox.Width = AddInfoList.ClientSize.Width;
            AddInfoTextBox.Height = BaseFont.Height;

            CalcBox.Width = CalcBoxWidth;
            // The size limits are cleared first so limits from an earlier call cannot clamp the
            // new client size; afterwards both limits take the resulting height, allowing only the
            // width to change, between 100 and 800.
            CalcBox.MaximumSize = new Size(0, 0);
            CalcBox.MinimumSize = new Size(0, 0);
            CalcBox.ClientSize = new Size(CalcBox.Width, BaseFont.Height + 5);
            CalcBox.MaximumSize = new Size(800, CalcBox.Height);
            CalcBox.MinimumSize = new Size(100, CalcBox.Height);
            CalcBox.InputBox.Font = BaseFont;
        }

        //ショートカットキーとコンテキストメニューのサイズを反映する
        public void ApplyMenuSettings()
        {
            // Shortcut slots 2 to 38 map one to one onto these menu items in order.
            ApplyShortcut(SaveMenuItem, 2);
            ApplyShortcut(SaveAsMenuItem, 3);
            ApplyShortcut(CloseMenuItem, 4);
            ApplyShortcut(ExitWithoutSavingMenuItem, 5);
            ApplyShortcut(ExportCsvMenuItem, 6);
            ApplyShortcut(ImportCsvMenuItem, 7);
            ApplyShortcut(UndoMenuItem, 8);
            ApplyShortcut(ClearMenuItem, 9);
            ApplyShortcut(CutMenuItem, 10);
            ApplyShortcut(CopyMenuItem, 11);
            ApplyShortcut(PasteMenuItem, 12);
            ApplyShortcut(DeleteRowsMenuItem, 13);
            ApplyShortcut(InsertRowMenuItem, 14);
            ApplyShortcut(SortEarlierMenuItem, 15);
            ApplyShortcut(SortLaterMenuItem, 16);
            ApplyShortcut(PreviousDayMenuItem, 17);
            ApplyShortcut(NextDayMenuItem, 18);
            ApplyShortcut(PreviousMonthMenuItem, 19);
            ApplyShortcut(NextMonthMenuItem, 20);
            ApplyShortcut(TodayMenuItem, 21);
            ApplyShortcut(PreviousEmptyCellMenuItem, 22);
            ApplyShortcut(NextCellItem, 23);
            ApplyShortcut(FindMenuItem, 24);
            ApplyShortcut(FindPreviousMenuItem, 25);
            ApplyShortcut(FindNextItem, 26);
            ApplyShortcut(AddTransferItem, 27);
            ApplyShortcut(AdjustBalanceMenuItem, 28);
            ApplyShortcut(SumMenuItem, 29);
            ApplyShortcut(ConsumptionTaxMenuItem, 30);
            ApplyShortcut(ResetCurrentMenuItem, 31);
            ApplyShortcut(FilterItem, 32);
            ApplyShortcut(ClearFilterItem, 33);
            ApplyShortcut(InputPatternMenuItem, 34);
            ApplyShortcut(RegisterPatternMenuItem, 35);
            ApplyShortcut(SettingsMenuItem, 36);
            ApplyShortcut(HelpMenuItem, 37);
            ApplyShortcut(AboutMenuItem, 38);

            // Context-menu items copy the shortcut of the matching main-menu item, so these calls
            // have to follow the ApplyShortcut calls above.
            CopyShortcutFrom(MoneyUndoMenuItem, UndoMenuItem);
            CopyShortcutFrom(MoneyClearMenuItem, ClearMenuItem);
            CopyShortcutFrom(MoneyCutMenuItem, CutMenuItem);
            CopyShortcutFrom(MoneyCopyMenuItem, CopyMenuItem);
            CopyShortcutFrom(MoneyPasteMenuItem, PasteMenuItem);
            CopyShortcutFrom(MoneyDeleteRowsMenuItem, DeleteRowsMenuItem);
            CopyShortcutFrom(MoneyInsertRowMenuItem, InsertRowMenuItem);
            CopyShortcutFrom(DiaryUndoMenuItem, UndoMenuItem);
            CopyShortcutFrom(DiaryClearMenuItem, ClearMenuItem);
            CopyShortcutFrom(DiaryCutMenuItem, CutMenuItem);
            CopyShortcutFrom(DiaryCopyMenuItem, CopyMenuItem);
            CopyShortcutFrom(DiaryPasteMenuItem, PasteMenuItem);
            CopyShortcutFrom(TotalCopyMenuItem, CopyMenuItem);
            CopyShortcutFrom(GraphCopyMenuItem, CopyMenuItem);

            //コンテキストメニューのサイズ変更のバグを回避
            ResizeContextMenu(FileMenu);
            ResizeContextMenu(EditMenu);
            ResizeContextMenu(AccountContextMenu);
            ResizeContextMenu(ToolsMenu);
            ResizeContextMenu(OtherMenu);
            ResizeContextMenu(AccountSheetMenu);
            ResizeContextMenu(CategoryContextMenu);
            ResizeContextMenu(AddInfoListMenu);
            ResizeContextMenu(DragMenu);
            ResizeContextMenu(PatternMenu);
            ResizeContextMenu(ItemListDialog.ItemMenu);
            ResizeContextMenu(MoneyMenu);
            ResizeContextMenu(DiaryMenu);
            ResizeContextMenu(TotalMenu);
            ResizeContextMenu(GraphMenu);

            // The second pass repeats the same steps for each menu, each time switching AutoSize
            // back on before measuring.
            ResizeContextMenu(FileMenu);
            ResizeContextMenu(EditMenu);
            ResizeContextMenu(AccountContextMenu);
            ResizeContextMenu(ToolsMenu);
            ResizeContextMenu(OtherMenu);
            ResizeContextMenu(AccountSheetMenu);
            ResizeContextMenu(CategoryContextMenu);
            ResizeContextMenu(AddInfoListMenu);
            ResizeContextMenu(DragMenu);
            ResizeContextMenu(PatternMenu);
            ResizeContextMenu(ItemListDialog.ItemMenu);
            ResizeContextMenu(MoneyMenu);
            ResizeContextMenu(DiaryMenu);
            ResizeContextMenu(TotalMenu);
            ResizeContextMenu(GraphMenu);
        }
        private void ResizeContextMenu(ContextMenuStrip menu)
        {
            // AutoSize is switched on to measure the menu's natural size, then off so the size can
            // be fixed with the height kept and the width 20 pixels smaller; a natural width of
            // 180 ends at 160.
            menu.AutoSize = true;
            int height = menu.Height;
            int width = menu.Width;
            menu.AutoSize = false;
            menu.Width = width - 20;
            menu.Height = height;
        }
    }
}
