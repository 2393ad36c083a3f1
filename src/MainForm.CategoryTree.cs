/*
 * Supplies and stores the cells of a money grid whose values come from Ledger.MoneyData through
 * the value-needed and value-pushed handlers, and keeps a category tree in step with the parallel
 * lists Ledger.CategoryNode and Ledger.CategoryData. A category is identified everywhere by its
 * position in those lists, short.MaxValue marks an entry with no category, and the first five
 * nodes are the top-level roots. After any change to the tree's structure, RebuildCategoryMaps
 * must run so that CategoryNodeIds, CategoryRowIndices and CategoryKinds match the tree again.
 * Deleting a category shifts later positions down by one, so every stored category index is
 * remapped before the node is removed. The file-menu handlers (save, save as, close, exit, CSV
 * export and import) all first recompute control states and do nothing when their own menu item is
 * disabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Dispatches on ActiveColumn rather than e.ColumnIndex: date, category, amount and
        /// additional-info columns open their pickers, the memo column starts a text edit, and the
        /// diary-icon column (5) jumps to that day on the calendar tab.
        /// </summary>
        private void HandleCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on the column header arrives with RowIndex -1 and has no record behind it.
            if (e.RowIndex == -1)
            {
                return;
            }

            if (ActiveColumn == 0)
            {
                OnSpaceInDateCell();
            }
            if (ActiveColumn == 1)
            {
                OnSpaceInCategoryCell();
            }
            // Only the amount column that matches the row's kind responds: a row whose
            // GetMoneyKind is 0 opens from column 2 and a row whose kind is 1 opens from column 3,
            // so clicking the other amount column does nothing.
            if (ActiveColumn == 2 && GetMoneyKind(ActiveRow) == 0)
            {
                OnSpaceInAmountCell();
            }
            if (ActiveColumn == 3 && GetMoneyKind(ActiveRow) == 1)
            {
                OnSpaceInAmountCell();
            }
            if (ActiveColumn == 4)
            {
                // The IME mode is set before BeginEdit so the memo editor opens with the right
                // input mode.
                ApplyImeMode(MoneyGrid);
                MoneyGrid.BeginEdit(false);
            }

            if (ActiveColumn == 5)
            {
                // Out-of-range dates have no calendar row, so the handler returns without
                // switching tabs.
                int dayIndex = ToCalendarDayIndex(Ledger.MoneyData[e.RowIndex].Date);
                if (dayIndex < 0 || dayIndex > CalendarDayCount - 1)
                {
                    return;
                }
                CalendarGrid.CurrentCell = CalendarGrid[1, dayIndex];
                // Scrolls so the chosen day sits about mid-view: with 20 visible rows, day index
                // 100 makes row 90 the first displayed, while day 5 gives -5 and is clamped to 0.
                dayIndex -= CalendarGrid.DisplayedRowCount(true) / 2;
                if (dayIndex < 0)
                {
                    dayIndex = 0;
                }
                CalendarGrid.FirstDisplayedCell = CalendarGrid[0, dayIndex];
                MainTabs.SelectedIndex = 1;
            }

            if (ActiveColumn >= 6)
            {
                OnSpaceInAddInfoCell();
            }
        }

        private void HandleGridRightClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Moving the current cell to the row under the pointer lets a following
                // right-click action work on the clicked row; clicks that hit no row leave the
                // selection as it is.
                DataGridView.HitTestInfo hit = MoneyGrid.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    MoneyGrid.CurrentCell = MoneyGrid[hit.ColumnIndex, hit.RowIndex];
                }
            }
        }

        private void HandleEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The cast assumes every editable column uses a text box editor.
            ActiveEditor = (DataGridViewTextBoxEditingControl)e.Control;
            // Detaching before attaching keeps exactly one KeyDown handler on the editing control,
            // which the grid may hand out again for later edits.
            ActiveEditor.KeyDown -= new KeyEventHandler(HandleEditorKeyDown);
            ActiveEditor.KeyDown += new KeyEventHandler(HandleEditorKeyDown);
            // 前方一致で入力補完リストを表示する
            if (AutoCompleteEnabled)
            {
                ActiveEditor.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            }
            else
            {
                ActiveEditor.AutoCompleteMode = AutoCompleteMode.None;
            }
            // The custom source is used whether or not auto-complete is on; with
            // AutoCompleteMode.None it simply shows no suggestions.
            ActiveEditor.AutoCompleteSource = AutoCompleteSource.CustomSource;

            // AutoCompleteCustomSource に入力補完リストの候補を設定する
            ActiveEditor.AutoCompleteCustomSource = AutoCompleteItems;

            ActiveEditor.ContextMenuStrip = EditMenu;
        }

        private void HandleEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Ending the edit on Return commits the text through HandleCellValuePushed.
                MoneyGrid.EndEdit();
            }
        }

        private void HandleCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Marks the cell under edit with the warning style; it uses ActiveColumn and
            // ActiveRow, not the event's cell.
            MoneyGrid[ActiveColumn, ActiveRow].Style = CellStyleWarning;
        }

        private string GetCategoryName(short category)
        {
            // short.MaxValue is the "no category" marker and shows as an empty cell; any other
            // value must be a valid index into Ledger.CategoryNode.
            if (category == short.MaxValue)
            {
                return "";
            }
            return Ledger.CategoryNode[category].Text;
        }

        /// <summary>
        /// An index of -1 appends the record, and adds a grid row only when addRow is set, so when
        /// addRow is false the caller is left to keep the grid's row count in step; any other index
        /// inserts into both the list and the grid at that position.
        /// </summary>
        public void InsertMoneyData(ClassMoneyData money, int index, bool selectLastRow, bool addRow, bool applyStyles)
        {
            if (index == -1)
            {
                Ledger.MoneyData.Add(money);
                if (addRow)
                {
                    MoneyGrid.Rows.Add();
                }
            }
            else
            {
                Ledger.MoneyData.Insert(index, money);
                MoneyGrid.Rows.Insert(index, 1);
            }
            // The change is recorded as a kind-2 change only outside initialization, so records
            // loaded at startup are not logged as edits.
            if (!IsInitializing)
            {
                RecordMoneyChange(money, 2);
            }
            if (selectLastRow)
            {
                // Selection goes to the last grid row in the first visible data column, not to the
                // inserted record's own position.
                MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), MoneyGrid.Rows.Count - 1];
            }
            if (applyStyles)
            {
                ApplyDayStyles();
            }
        }

        /// <summary>
        /// Returns the column whose display order is 0, except when the diary-icon column (5) holds
        /// order 0, in which case it returns the column at order 1. For example, if column 5 has
        /// Order 0 and column 0 has Order 1, the result is 0; if no column matches, it stays 0.
        /// </summary>
        public int GetFirstColumnIndex()
        {
            int column = 0;
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                if (ColumnDefinitions[i].Order == 0 && ColumnDefinitions[5].Order != 0)
                {
                    column = i;
                }
                if (ColumnDefinitions[i].Order == 1 && ColumnDefinitions[5].Order == 0)
                {
                    column = i;
                }
            }
            return column;
        }

        /// <summary>
        /// Changes made during initialization are ignored so that setting up the layout is not
        /// recorded as a change.
        /// </summary>
        private void HandleColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (IsInitializing)
            {
                return;
            }

            // When the memo column (4) is resized, the column with the highest display order other
            // than 4 and 5 absorbs the difference.
            if (e.Column.Index == 4)
            {
                int lastColumn = -1;
                int max = 0;
                for (int i = 0; i < ColumnDefinitions.Count; i++)
                {
                    if (ColumnDefinitions[i].Order > max && i != 4 && i != 5)
                    {
                        max = ColumnDefinitions[i].Order;
                        lastColumn = i;
                    }
                }

                // Its width becomes the client width less 18 and less every other column's width:
                // with a client width of 800 and other columns totalling 600, it becomes 182.
                int fixWidth = MoneyGrid.ClientSize.Width - 18;
                for (int k = 0; k < MoneyGrid.Columns.Count; k++)
                {
                    if (k != lastColumn)
                    {
                        fixWidth = fixWidth - MoneyGrid.Columns[k].Width;
                    }
                }
                MoneyGrid.Columns[lastColumn].Width = fixWidth;

            }
            else
            {
                FitColumnsToView(false);
            }

            // Widths are marked as changed only while the window is in its normal state, so
            // resizes that happen while maximized or minimized are not recorded.
            if (WindowState == FormWindowState.Normal)
            {
                MarkChangedAndLog("", true, false);
            }
        }

        private void HandleColumnReordered(object sender, DataGridViewColumnEventArgs e)
        {
            if (IsInitializing)
            {
                return;
            }

            // Copies each grid column's DisplayIndex into the matching ColumnDefinitions entry,
            // which relies on definition i describing grid column i.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                ColumnDefinitions[i].Order = MoneyGrid.Columns[i].DisplayIndex;
            }
        }

        /// <summary>
        /// Supplies each cell's value on demand from Ledger.MoneyData, so what the grid shows is
        /// always derived from the records and the lookup lists.
        /// </summary>
        private void HandleCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.ColumnIndex == 5)
            {
                // Only dates from 2000 to 2029 have a calendar row; any other date gets the empty
                // icon without looking at the calendar.
                if (Ledger.MoneyData[e.RowIndex].Date.Year < 2000 || Ledger.MoneyData[e.RowIndex].Date.Year > 2029)
                {
                    e.Value = EmptyIcon;
                    return;
                }

                int dayIndex = ToCalendarDayIndex(Ledger.MoneyData[e.RowIndex].Date);
                bool hasDiary = false;
                // The icon is filled when any of the day's Terms slots (one per calendar column,
                // less two) holds a value.
                for (int i = 0; i < CalendarGrid.Columns.Count - 2; i++)
                {
                    if (CalendarRows[dayIndex].Terms[i] != null)
                    {
                        hasDiary = true;
                    }
                }
                if (hasDiary)
                {
                    e.Value = FilledIcon;
                }
                else
                {
                    e.Value = EmptyIcon;
                }
                return;
            }

            // While an uncommitted value is cached, the active cell echoes it instead of the
            // stored record, so the grid shows what was typed before CommitEdits allows it to be
            // saved.
            if (CachedMemoText != "")
            {
                if (e.ColumnIndex == ActiveColumn && e.RowIndex == ActiveRow)
                {
                    e.Value = CachedMemoText;
                    return;
                }
            }

            // Rows past the end of the data list, such as a grid's new-row placeholder, get no
            // value.
            if (e.RowIndex >= Ledger.MoneyData.Count)
            {
                return;
            }

            ClassMoneyData md = Ledger.MoneyData[e.RowIndex];

            switch (e.ColumnIndex)
            {
                case 0:
                    if (md.Date == DateTime.MaxValue)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        e.Value = md.Date.ToString(DateFormat, Culture);
                    }
                    break;
                case 1:
                    e.Value = GetCategoryName(md.Category);
                    break;
                case 2:

                    // Column 2 shows the amount only for rows of kind 0 and column 3 only for rows
                    // of kind 1, so each record's single Money value appears in exactly one of the
                    // two columns.
                    if (GetMoneyKind(e.RowIndex) != 0)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        if (md.Money == long.MaxValue)
                        {
                            e.Value = "";
                        }
                        else
                        {
                            // N0 adds group separators and drops decimals, for example 1234567
                            // becomes "1,234,567" under a culture that groups with commas.
                            e.Value = md.Money.ToString("N0");
                        }
                    }

                    break;
                case 3:
                    if (GetMoneyKind(e.RowIndex) != 1)
                    {
                        e.Value = "";
                    }
                    else
                    {
                        if (md.Money == long.MaxValue)
                        {
                            e.Value = "";
                        }
                        else
                        {
                            e.Value = md.Money.ToString("N0");
                        }
                    }

                    break;
                case 4:
                    e.Value = md.Memo;
                    break;
                default:
                    // Columns from 6 onward map to AddInfo slots starting at 0; each slot stores
                    // an index into its own Ledger.AddInfoList list, and short.MaxValue shows as
                    // empty.
                    int i = e.ColumnIndex - 6;
                    if (md.AddInfo[i] == short.MaxValue)
                    {
                        e.Value = "";
                        break;
                    }
                    e.Value = Ledger.AddInfoList[i][md.AddInfo[i]];
                    break;
            }

        }

        private void HandleCellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // The diary-icon column is display-only and never writes back.
            if (e.ColumnIndex == 5)
            {
                return;
            }

            // With CommitEdits set, e.Value must already be the typed value for its column
            // (DateTime, short, long or string); the casts throw if it is not.
            if (CommitEdits)
            {
                switch (e.ColumnIndex)
                {
                    case 0:
                        DateTime dt = (DateTime)e.Value;
                        // Dates outside 1930 to 2029 are replaced by BaseDate rather than
                        // rejected.
                        if (dt.Year < 1930 || dt.Year > 2029)
                        {
                            dt = BaseDate;
                        }
                        Ledger.MoneyData[e.RowIndex].Date = dt;
                        break;
                    case 1:
                        Ledger.MoneyData[e.RowIndex].Category = (short)e.Value;
                        break;
                    case 2:
                        Ledger.MoneyData[e.RowIndex].Money = (long)(e.Value);
                        break;
                    case 3:
                        Ledger.MoneyData[e.RowIndex].Money = (long)(e.Value);
                        break;
                    case 4:
                        string val = (string)e.Value;
                        string memo = "";
                        if (val == null)
                        {
                            memo = "";
                        }
                        else
                        {
                            // Tabs in a memo become spaces; a null value is stored as an empty
                            // memo.
                            memo = val.Replace('\t', ' ');
                        }
                        // Of all the columns, only a memo whose text actually differs is marked as
                        // changed here.
                        if (memo != Ledger.MoneyData[e.RowIndex].Memo)
                        {
                            MarkChangedAndLog("", false, false);
                        }
                        Ledger.MoneyData[e.RowIndex].Memo = memo;
                        break;
                    default:
                        Ledger.MoneyData[e.RowIndex].AddInfo[e.ColumnIndex - 6] = (short)e.Value;
                        break;
                }
                // Clearing the cache after a commit stops HandleCellValueNeeded from showing the
                // old typed text.
                CachedMemoText = "";
            }
            else
            {
                // Without CommitEdits the value is only cached, and this cast requires it to be a
                // string.
                CachedMemoText = (string)e.Value;
            }
        }

        private void HandleGridScroll(object sender, ScrollEventArgs e)
        {
            // Day styles are applied again after every scroll.
            ApplyDayStyles();
        }

        private void HandleCategorySelected(object sender, TreeViewEventArgs e)
        {
            if (IsInitializing)
            {
                return;
            }

            // A node that is not in Ledger.CategoryNode gives -1 and is ignored.
            short category = GetCategoryIndex(CategoryTree.SelectedNode);

            if (category == -1)
            {
                return;
            }

            if (MainTabs.SelectedIndex == 0)
            {
                // On the money tab, the chosen category's name is written into the active grid
                // cell.
                MoneyGrid[ActiveColumn, ActiveRow].Value = Ledger.CategoryNode[category].Text;
            }
            if (MainTabs.SelectedIndex == 4)
            {
                // On tab 4, the category grid keeps its current column and moves to the row that
                // CategoryRowIndices maps for this category.
                CategoryGrid.CurrentCell = CategoryGrid[CategoryGrid.CurrentCell.ColumnIndex, CategoryRowIndices[category]];
            }
        }

        private void HandleCategoryMenuOpening(object sender, CancelEventArgs e)
        {
            short category = GetCategoryIndex(CategoryTree.SelectedNode);

            if (category == -1)
            {
                return;
            }

            // Categories 0 and 1 enable only menu item 1, categories 2 to 4 enable nothing, and
            // every other category enables all four items.
            if (category == 0 || category == 1)
            {
                CategoryContextMenu.Items[0].Enabled = false;
                CategoryContextMenu.Items[1].Enabled = true;
                CategoryContextMenu.Items[2].Enabled = false;
                CategoryContextMenu.Items[3].Enabled = false;
                return;
            }

            if (category == 2 || category == 3 || category == 4)
            {
                CategoryContextMenu.Items[0].Enabled = false;
                CategoryContextMenu.Items[1].Enabled = false;
                CategoryContextMenu.Items[2].Enabled = false;
                CategoryContextMenu.Items[3].Enabled = false;
                return;
            }

            CategoryContextMenu.Items[0].Enabled = true;
            CategoryContextMenu.Items[1].Enabled = true;
            CategoryContextMenu.Items[2].Enabled = true;
            CategoryContextMenu.Items[3].Enabled = true;
        }

        /// <summary>
        /// Despite its name, this adds the new node under the parent of the selected node, so it
        /// becomes a sibling of the selection.
        /// </summary>
        private void HandleAddChildCategoryClick(object sender, EventArgs e)
        {            
            if (CategoryTree.SelectedNode == null)
            {
                return;
            }

            // Looks for a name unused by every category, not only those on one level: if the base
            // name and base name + "1" both exist, the loop settles on base name + "2".
            string name = "新しい分類";
            int number = 1;
            bool exists;
            do
            {
                exists = false;
                for (int l = 0; l < Ledger.CategoryNode.Count; l++)
                {
                    if (Ledger.CategoryNode[l].Text == name)
                    {
                        exists = true;
                    }
                }
                if (exists)
                {
                    name = "新しい分類" + number;
                    number++;
                }
            } while (exists);

            AddCategoryNode(name, GetCategoryIndex(CategoryTree.SelectedNode.Parent), "");

            RebuildCategoryMaps();

            // AddCategoryNode appends, so the new node is always the last in the list; it is
            // selected and opened for renaming right away.
            CategoryTree.SelectedNode = Ledger.CategoryNode[Ledger.CategoryNode.Count - 1];
            CategoryTree.LabelEdit = true;
            ApplyImeMode(CategoryTree);
            CategoryTree.SelectedNode.BeginEdit();

            ResetModes();
        }

        /// <summary>
        /// Builds a uniquely named category the same way but places it under the selected node
        /// itself, as a child.
        /// </summary>
        private void HandleAddCategoryClick(object sender, EventArgs e)
        {            
            if (CategoryTree.SelectedNode == null)
            {
                return;
            }

            string name = "新しい分類";
            int number = 1;
            bool exists;
            do
            {
                exists = false;
                for (int l = 0; l < Ledger.CategoryNode.Count; l++)
                {
                    if (Ledger.CategoryNode[l].Text == name)
                    {
                        exists = true;
                    }
                }
                if (exists)
                {
                    name = "新しい分類" + number;
                    number++;
                }
            } while (exists);

            AddCategoryNode(name, GetCategoryIndex(CategoryTree.SelectedNode), "");

            RebuildCategoryMaps();

            CategoryTree.SelectedNode = Ledger.CategoryNode[Ledger.CategoryNode.Count - 1];
            CategoryTree.LabelEdit = true;
            ApplyImeMode(CategoryTree);
            CategoryTree.SelectedNode.BeginEdit();

            ResetModes();
        }


        /// <summary>
        /// Deletion is refused when the node has children, when an input pattern uses it, or when
        /// any current or pending record uses it; only after all of these checks are indices
        /// remapped.
        /// </summary>
        private void HandleDeleteCategoryClick(object sender, EventArgs e)
        {
            if (CategoryTree.SelectedNode == null)
            {
                return;
            }

            if (Calculator.MessageDialogs.ShowConfirm("分類を削除すると元に戻せません。\n下階層の分類がある場合は削除できません。\n削除する分類が収支シートに記入されている場合は削除できません。\n削除しますか？") == DialogResult.No)
            {
                return;
            }

            if (CategoryTree.SelectedNode.Nodes.Count > 0)
            {
                Calculator.MessageDialogs.ShowWarning("下階層の分類があるので削除できません。");
                return;
            }

            int category = GetCategoryIndex(CategoryTree.SelectedNode);
            int i;
            for (i = 0; i < InputPatterns.Count; i++)
            {
                if (InputPatterns[i].Category == category)
                {
                    Calculator.MessageDialogs.ShowWarning("削除しようとしている分類が登録パターンに含まれています。\n削除はできません。");
                    return;
                }
            }

            bool used = false;

            for (i = 0; i < Ledger.MoneyData.Count; i++)
            {
                if (Ledger.MoneyData[i].Category == category)
                {
                    used = true;
                    break;
                }
            }
            for (i = 0; i < PendingMoneyData.Count; i++)
            {
                if (PendingMoneyData[i].Category == category)
                {
                    used = true;
                    break;
                }
            }

            if (used)
            {
                Calculator.MessageDialogs.ShowWarning("削除しようとしている分類は収支シートに記入されています。\n削除はできません。");
                return;
            }

            // newIndex maps each old position to the position it will have once the category is
            // removed: deleting 7 out of 10 gives newIndex[8] = 7 and newIndex[9] = 8, while lower
            // positions keep their values.
            List<short> newIndex = new List<short>();
            for (int j = 0; j < Ledger.CategoryNode.Count; j++)
            {
                if (j < category)
                {
                    newIndex.Add((short)j);
                }
                else
                {
                    newIndex.Add((short)(j - 1));
                }
            }

            // These records are known not to use the deleted category, so a plain remap is enough;
            // short.MaxValue means no category and is skipped.
            for (i = 0; i < Ledger.MoneyData.Count; i++)
            {
                if (Ledger.MoneyData[i].Category != short.MaxValue)
                {
                    Ledger.MoneyData[i].Category = newIndex[Ledger.MoneyData[i].Category];
                }
            }

            for (i = 0; i < PendingMoneyData.Count; i++)
            {
                if (PendingMoneyData[i].Category != short.MaxValue)
                {
                    PendingMoneyData[i].Category = newIndex[PendingMoneyData[i].Category];
                }
            }

            // Change history may still refer to the deleted category; those references become
            // short.MaxValue and the rest are remapped.
            for (i = 0; i < ChangedRows.Count; i++)
            {
                if (ChangedRows[i].Data != null)
                {
                    if (ChangedRows[i].Data.Category == category)
                    {
                        ChangedRows[i].Data.Category = short.MaxValue;
                    }
                    else if (ChangedRows[i].Data.Category != short.MaxValue)
                    {
                        ChangedRows[i].Data.Category = newIndex[ChangedRows[i].Data.Category];
                    }
                }
            }

            if (ColumnOffset == category)
            {
                ColumnOffset = 0;
            }
            else
            {
                ColumnOffset = newIndex[ColumnOffset];
            }

            for (i = 0; i < InputPatterns.Count; i++)
            {
                if (InputPatterns[i].Category != short.MaxValue)
                {
                    InputPatterns[i].Category = newIndex[InputPatterns[i].Category];
                }
            }

            // The node is removed from the tree and from both parallel lists only after every
            // remap, because newIndex was built from the old positions.
            Ledger.CategoryNode[category].Remove();
            Ledger.CategoryNode.RemoveAt(category);
            Ledger.CategoryData.RemoveAt(category);

            // Maps are rebuilt before FilterCategory, CurrentCategory and CheckedCategory are
            // adjusted and before a node is selected, since those steps use the new positions.
            RebuildCategoryMaps();

            // A filter on the deleted category falls back to 0, the current category falls back to
            // 0, and a checked category is cleared to short.MaxValue.
            if (FilterCategory == category)
            {
                FilterCategory = 0;
            }
            else if (FilterCategory != short.MaxValue)
            {
                FilterCategory = newIndex[FilterCategory];
            }

            if (CurrentCategory == category)
            {
                CurrentCategory = 0;
            }
            else if (CurrentCategory != short.MaxValue)
            {
                CurrentCategory = newIndex[CurrentCategory];
            }

            if (CheckedCategory == category)
            {
                CheckedCategory = short.MaxValue;
            }
            else if (CheckedCategory != short.MaxValue)
            {
                CheckedCategory = newIndex[CheckedCategory];
            }

            if (CurrentCategory == short.MaxValue)
            {
                CategoryTree.SelectedNode = Ledger.CategoryNode[0];
            }
            else
            {
                CategoryTree.SelectedNode = Ledger.CategoryNode[CurrentCategory];
            }
            RefreshCategoryGrid();
            ResetModes();
            MarkChangedAndLog("", true, true);
        }

        /// <summary>
        /// Assumes a node is selected; the new text is checked in HandleCategoryLabelEdited.
        /// </summary>
        private void HandleRenameCategoryClick(object sender, EventArgs e)
        {
            CategoryTree.LabelEdit = true;
            ApplyImeMode(CategoryTree);
            CategoryTree.SelectedNode.BeginEdit();
        }

        private void HandleCategoryLabelEdited(object sender, NodeLabelEditEventArgs e)
        {
            // An empty name is rejected and editing starts again; a null Label means the edit was
            // cancelled with no change and is let through.
            if (e.Label == "")
            {
                Calculator.MessageDialogs.ShowWarning("分類名が不正です。");
                e.CancelEdit = true;
                CategoryTree.LabelEdit = true;
                ApplyImeMode(CategoryTree);
                CategoryTree.SelectedNode.BeginEdit();
                return;
            }

            bool duplicate = false;
            // Names must be unique only among the node's siblings, and the node's own current text
            // does not count as a clash.
            for (int k = 0; k < e.Node.Parent.Nodes.Count; k++)
            {
                if (e.Node.Parent.Nodes[k].Text == e.Label && e.Node != e.Node.Parent.Nodes[k])
                {
                    duplicate = true;
                }
            }
            if (duplicate)
            {
                Calculator.MessageDialogs.ShowWarning("ひとつの階層に同じ分類は作成できません。");
                e.CancelEdit = true;
                CategoryTree.LabelEdit = true;
                ApplyImeMode(CategoryTree);
                CategoryTree.SelectedNode.BeginEdit();
                return;
            }

            CategoryTree.SelectedNode.EndEdit(false);
            CategoryTree.ImeMode = ImeMode.Disable;

            if (e.Label != null)
            {
                CategoryTree.SelectedNode.Text = e.Label;
            }

            CategoryTree.LabelEdit = false;
            // Grid cells read category names from the node text, so the money grid is redrawn to
            // show the new name.
            MoneyGrid.Refresh();

            // RefreshCategoryGrid can change the tree's selection, so the renamed node is selected
            // again afterwards.
            TreeNode selected = CategoryTree.SelectedNode;
            RefreshCategoryGrid();
            CategoryTree.SelectedNode = selected;

            // When shortcuts are derived from names, the converted shortcut is written into column
            // 2 of the category grid, and the previous shortcut is kept in CategoryCellOldText.
            if (ShortcutFromName && e.Label != null)
            {
                int i = GetCategoryIndex(e.Node);
                EditText = Calculator.KanaConverter.ToShortcut(e.Label, NameIndex);
                CategoryCellOldText = Ledger.CategoryData[i].ShortCut;
                CategoryGrid[2, CategoryRowIndices[i]].Value = EditText;
            }

            MarkChangedAndLog("", true, true);

        }

        /// <summary>
        /// On the money tab the tree serves as a picker: Tab or Return picks the selected category
        /// and closes the dialog, and Escape closes it with short.MaxValue as "nothing picked".
        /// </summary>
        private void HandleCategoryTreeKeyUp(object sender, KeyEventArgs e)
        {
            if (MainTabs.SelectedIndex == 0)
            {
                LastKey = e.KeyCode;
                if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Return)
                {
                    CategoryTreeDialog.LastSelection = GetCategoryIndex(CategoryTree.SelectedNode);
                    // The expanded state is saved before the dialog closes so that the next
                    // opening shows the same folds.
                    SaveExpandedState();
                    CopyInProgress = true;

                    ShowStatusText();
                    CategoryTreeDialog.Close();
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    CategoryTreeDialog.LastSelection = short.MaxValue;
                    SaveExpandedState();

                    ShowStatusText();
                    CategoryTreeDialog.Close();
                }
            }

            // Space opens the category menu at the tree's top-left corner on any tab.
            if (e.KeyCode == Keys.Space)
            {
                CategoryContextMenu.Show(CategoryTree, 0, 0);
            }

        }

        private void HandleCategoryTreeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (MainTabs.SelectedIndex == 0)
            {
                // A click straight after an expand or collapse only clears the flag those events
                // set, so toggling a branch does not pick a category.
                if (IsSorting)
                {
                    IsSorting = false;
                    return;
                }
                if (e.Button == MouseButtons.Left)
                {
                    // A left click on the money tab picks the clicked node at once and closes the
                    // dialog.
                    CategoryTreeDialog.LastSelection = GetCategoryIndex(e.Node);
                    SaveExpandedState();
                    CopyInProgress = true;
                    ShowStatusText();
                    CategoryTreeDialog.Close();
                    return;
                }
                if (e.Button == MouseButtons.Right)
                {
                    CategoryTree.SelectedNode = e.Node;
                    return;
                }
            }
            else if (MainTabs.SelectedIndex == 4 && e.Button == MouseButtons.Right)
            {
                CategoryTree.SelectedNode = e.Node;
            }
        }
        /// <summary>
        /// Sets the flag that HandleCategoryTreeMouseClick reads to skip the next click.
        /// </summary>
        private void HandleTreeBeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            IsSorting = true;
        }

        private void HandleTreeBeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            IsSorting = true;
        }

        /// <summary>
        /// Saves each node's IsExpanded into the CategoryData entry with the same index.
        /// </summary>
        public void SaveExpandedState()
        {
            for (int i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                Ledger.CategoryData[i].Expand = Ledger.CategoryNode[i].IsExpanded;
            }
        }

        /// <summary>
        /// Collapse(true) leaves the descendants' own state alone; each of them is set by its own
        /// entry in this loop.
        /// </summary>
        public void RestoreExpandedState()
        {
            for (int i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                if (Ledger.CategoryData[i].Expand)
                {
                    Ledger.CategoryNode[i].Expand();
                }
                else
                {
                    Ledger.CategoryNode[i].Collapse(true);
                }
            }
        }

        private void HandleSuppressKeyPress(object sender, KeyPressEventArgs e)
        {
            // Marks every key press as handled.
            e.Handled = true;
        }

        /// <summary>
        /// Appends a node and a data entry at the same index, then attaches the node to the parent
        /// when parent is not -1.
        /// </summary>
        public void AddCategoryNode(string name, int parent, string shortcut)
        {
            Ledger.CategoryNode.Add(new TreeNode(name));
            Ledger.CategoryData.Add(new ClassCategoryData());

            int index = Ledger.CategoryNode.Count - 1;

            Ledger.CategoryData[index].ShortCut = shortcut;

            if (parent != -1)
            {
                Ledger.CategoryNode[parent].Nodes.Add(Ledger.CategoryNode[index]);
            }

            // CategoryKinds.Add lines up with the new index only if CategoryKinds was the same
            // length as the node list beforehand; the top-level kind also serves as the node's
            // icon.
            CategoryKinds.Add(GetTopLevelCategory(index));
            Ledger.CategoryNode[index].ImageIndex = CategoryKinds[index];
            Ledger.CategoryNode[index].SelectedImageIndex = CategoryKinds[index];
        }

        /// <summary>
        /// Linear search that returns the node's position, or -1 when the node is not in the list,
        /// which includes a null node.
        /// </summary>
        public short GetCategoryIndex(TreeNode node)
        {
            short ret = -1;

            for (short i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                if (node == Ledger.CategoryNode[i])
                {
                    ret = i;
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Climbs the parent chain until it reaches one of the five roots: node 12 under node 7
        /// under root 2 gives 2.
        /// </summary>
        public int GetTopLevelCategory(int category)
        {
            while (category >= 5)
            {
                category = GetCategoryIndex(Ledger.CategoryNode[category].Parent);
            }
            return category;
        }

        public int GetMoneyKind(int row)
        {
            // The row's category is reduced by NormalizeCategoryIndex to the kind that the amount
            // columns compare with 0 and 1.
            return NormalizeCategoryIndex(Ledger.MoneyData[row].Category);
        }

        /// <summary>
        /// CategoryNodeIds becomes a pre-order walk from the five roots in order, and
        /// CategoryRowIndices is its inverse. For example, with node 5 under root 0, node 7 under
        /// node 5 and node 6 under root 1, the ids are [0,5,7,1,6,2,3,4], so CategoryRowIndices[7]
        /// = 2 and CategoryRowIndices[1] = 3.
        /// </summary>
        public void RebuildCategoryMaps()
        {
            CategoryNodeIds.Clear();
            CategoryRowIndices.Clear();
            for (int i = 0; i < 5; i++)
            {
                CategoryNodeIds.Add(GetCategoryIndex(Ledger.CategoryNode[i]));
                CollectChildCategories(Ledger.CategoryNode[i]);
            }
            // CategoryRowIndices is filled with zeros first so that it can be indexed by node id
            // in the next loop.
            for (int i = 0; i < CategoryNodeIds.Count; i++)
            {
                CategoryRowIndices.Add(0);
            }
            for (int i = 0; i < CategoryNodeIds.Count; i++)
            {
                CategoryRowIndices[CategoryNodeIds[i]] = i;
            }

            CategoryKinds.Clear();
            for (int i = 0; i < Ledger.CategoryNode.Count; i++)
            {
                CategoryKinds.Add(GetTopLevelCategory(i));
            }

            BuildCategoryNames();
        }

        /// <summary>
        /// Depth-first: each child is added before its own children, which keeps the pre-order that
        /// RebuildCategoryMaps depends on.
        /// </summary>
        public void CollectChildCategories(TreeNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                CategoryNodeIds.Add(GetCategoryIndex(node.Nodes[i]));
                CollectChildCategories(node.Nodes[i]);
            }
        }

        private void HandleTreeMouseDown(object sender, MouseEventArgs e)
        {
            //右クリックした分類も選択する（Monoではメニューが NodeMouseClick より先に開く）
            if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right && CategoryTree.GetNodeAt(e.X, e.Y) != null)
            {
                // A left click on empty space leaves no node under the pointer, which clears the
                // selection.
                TreeViewHitTestInfo info = CategoryTree.HitTest(e.X, e.Y);
                CategoryTree.SelectedNode = info.Node;
            }
        }

        private void HandleTreeItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            TreeView tv = (TreeView)sender;
            tv.SelectedNode = (TreeNode)e.Item;
            tv.Focus();
            // Clearing DragNode makes the first DragOver treat its target as new and start the
            // hover timer.
            DragNode = null;
            tv.DoDragDrop(e.Item, DragDropEffects.All);
        }

        private void HandleTreeDragOver(object sender, DragEventArgs e)
        {
            // Dropping is refused until every check has passed.
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                return;
            }

            TreeView tv = (TreeView)sender;
            TreeNode sourceNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            int sourceCategory = GetCategoryIndex(sourceNode);

            TreeNode targetNode = tv.GetNodeAt(tv.PointToClient(new Point(e.X, e.Y)));

            // DragStartTime restarts whenever the pointer moves to another node, so it measures
            // how long the pointer has rested on the current one.
            if (targetNode != DragNode)
            {
                DragStartTime = DateTime.Now;
                DragNode = targetNode;
            }

            int targetCategory = GetCategoryIndex(targetNode);
            // Keeping the neighbouring nodes visible makes the tree scroll when the pointer nears
            // its edge.
            if (targetNode != null && targetNode.PrevVisibleNode != null)
            {
                targetNode.PrevVisibleNode.EnsureVisible();
            }
            if (targetNode != null && targetNode.NextVisibleNode != null)
            {
                targetNode.NextVisibleNode.EnsureVisible();
            }

            // Categories 0 to 2 can never be dragged.
            if (sourceCategory < 3)
            {
                return;
            }

            // The null check comes before the CategoryKinds lookup below, because a null target
            // gives index -1.
            if (targetNode == null || targetNode == sourceNode || IsDescendantNode(sourceNode, targetNode))
            {
                return;
            }

            // Moves are allowed only within the same top-level root, so a category's kind never
            // changes when it is dragged.
            if (CategoryKinds[sourceCategory] != CategoryKinds[targetCategory])
            {
                return;
            }

            if (!targetNode.IsSelected)
            {
                tv.SelectedNode = targetNode;
            }
            // Hovering longer than a second on a valid target expands it.
            if ((DateTime.Now - DragStartTime).TotalMilliseconds > 1000)
            {
                targetNode.Expand();
            }
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Repeats the DragOver checks, keeps the source and target in fields for the drag-menu
        /// handlers, and shows a menu to place the node beside or inside the target.
        /// </summary>
        private void HandleTreeDragDrop(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (!e.Data.GetDataPresent(typeof(TreeNode)))
            {
                return;
            }

            TreeView tv = (TreeView)sender;
            DraggedNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
            DraggedCategory = GetCategoryIndex(DraggedNode);

            DropTargetNode = tv.GetNodeAt(tv.PointToClient(new Point(e.X, e.Y)));
            DropTargetCategory = GetCategoryIndex(DropTargetNode);

            if (DraggedCategory < 3)
            {
                return;
            }
            if (DropTargetNode == null || DropTargetNode == DraggedNode || IsDescendantNode(DraggedNode, DropTargetNode))
            {
                return;
            }

            if (CategoryKinds[DraggedCategory] != CategoryKinds[DropTargetCategory])
            {
                return;
            }

            if (!DropTargetNode.IsSelected)
            {
                tv.SelectedNode = DropTargetNode;
            }

            e.Effect = DragDropEffects.Move;

            DragMenu.Items[0].Enabled = true;
            DragMenu.Items[1].Enabled = true;

            // Item 0 depends on the target's siblings: it is disabled for a root target (index
            // below 5) or when a sibling already has the dragged node's name.
            if (DropTargetCategory < 5)
            {
                DragMenu.Items[0].Enabled = false;
            }
            else
            {
                for (int i = 0; i < DropTargetNode.Parent.Nodes.Count; i++)
                {
                    if (DropTargetNode.Parent.Nodes[i].Text == DraggedNode.Text && DropTargetNode.Parent.Nodes[i] != DraggedNode)
                    {
                        DragMenu.Items[0].Enabled = false;
                    }
                }
            }

            // Item 1 depends on the target's children: it is disabled when a child already has the
            // dragged node's name.
            for (int i = 0; i < DropTargetNode.Nodes.Count; i++)
            {
                if (DropTargetNode.Nodes[i].Text == DraggedNode.Text && DropTargetNode.Nodes[i] != DraggedNode)
                {
                    DragMenu.Items[1].Enabled = false;
                }
            }

            DragMenu.Show(new Point(e.X, e.Y));
            DragMenu.Show();
        }
        /// <summary>
        /// Walks up from node and reports whether ancestor appears anywhere above it: a grandchild
        /// gives true, and any node whose chain reaches a root without meeting ancestor gives
        /// false.
        /// </summary>
        private static bool IsDescendantNode(TreeNode ancestor, TreeNode node)
        {
            if (node.Parent == ancestor)
            {
                return true;
            }

            if (node.Parent != null)
            {
                if (IsDescendantNode(ancestor, node.Parent))
                {
                    return true;
                }
            }

            return false;
        }

        private void HandleMoveHereClick(object sender, EventArgs e)
        {
            // Finds the target's position among its siblings before the dragged node is removed,
            // and inserts the dragged node at that position under the target's parent.
            int position = -1;
            for (int i = 0; i < DropTargetNode.Parent.Nodes.Count; i++)
            {
                if (DropTargetNode.Parent.Nodes[i] == DropTargetNode)
                {
                    position = i;
                }
            }

            DraggedNode.Parent.Nodes.Remove(DraggedNode);
            DropTargetNode.Parent.Nodes.Insert(position, DraggedNode);
            DropTargetNode.Expand();
            // Node positions in the lists do not change on a move, only the tree structure, so the
            // maps are rebuilt while record indices stay valid.
            RebuildCategoryMaps();
            RefreshCategoryGrid();

            CategoryTree.SelectedNode = DraggedNode;
            ResetModes();
            MarkChangedAndLog("", true, true);
        }

        private void HandleMoveIntoClick(object sender, EventArgs e)
        {
            // Adds the dragged node as the last child of the target.
            DraggedNode.Parent.Nodes.Remove(DraggedNode);
            DropTargetNode.Nodes.Add(DraggedNode);
            DropTargetNode.Expand();
            RebuildCategoryMaps();
            RefreshCategoryGrid();

            CategoryTree.SelectedNode = DraggedNode;
            ResetModes();
            MarkChangedAndLog("", true, true);
        }
        public void HandleSaveMenuClick(object sender, EventArgs e)
        {
            // Runs only while this form is active, then recomputes menu states so the action
            // follows whether Save is enabled at this moment.
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();

            bool before = SaveMenuItem.Enabled;
            // Controls are re-enabled after reading the item's state, whether or not the save goes
            // ahead.
            EnableAllControls();

            if (!before)
            {
                return;
            }

            SettingsChanged = true;
            SaveFile(false);

            ShowStatusText("", false);
        }

        public void HandleSaveAsClick(object sender, EventArgs e)
        {
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();
            bool before = SaveAsMenuItem.Enabled;
            EnableAllControls();
            if (!before)
            {
                return;
            }

            // The file path is changed only when the dialog is confirmed, and SettingsChanged is
            // cleared after that save.
            SaveDialog.Title = "名前を付けて保存";
            SaveDialog.DefaultExt = "khb";
            SaveDialog.Filter = "*.khb|*.khb";
            SaveDialog.FileName = "";
            if (SaveDialog.ShowDialog() == DialogResult.OK)
            {
                SettingsChanged = true;
                Program.FilePath = SaveDialog.FileName;
                SaveFile(false);
                SettingsChanged = false;

                ShowStatusText("", false);
            }
        }

        public void HandleCloseClick(object sender, EventArgs e)
        {
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();
            bool before = CloseMenuItem.Enabled;
            EnableAllControls();
            if (!before)
            {
                return;
            }

            Close();
        }

        public void HandleExitClick(object sender, EventArgs e)
        {
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();

            bool before = ExitWithoutSavingMenuItem.Enabled;
            EnableAllControls();
            if (!before)
            {
                return;
            }

            // The pending cell edit is committed first so that HasPendingRecords sees it.
            CommitPendingEdit();

            // Unsaved records take priority: if there are any, only the data prompt is shown, and
            // the settings prompt appears only when the records are unchanged.
            if (HasPendingRecords())
            {
                if (Calculator.MessageDialogs.ShowConfirm("データは変更されています。\n保存せず終了しますか？") == DialogResult.No)
                {
                    return;
                }
            }
            else
            {
                if (SettingsChanged)
                {
                    if (Calculator.MessageDialogs.ShowConfirm("設定は変更されています。\n保存せず終了しますか？") == DialogResult.No)
                    {
                        return;
                    }
                }
            }

            // Change history, diary entries and SettingsChanged are cleared before Close, so
            // nothing is left marked as unsaved.
            ChangedRows.Clear();
            DiaryEntries.Clear();
            UpdateWindowTitle();

            SettingsChanged = false;
            Close();
        }

        //CSV形式で保存
        public void OnExportClick(object sender, EventArgs e)
        {
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();
            bool before = ExportCsvMenuItem.Enabled;
            EnableAllControls();
            if (!before)
            {
                return;
            }

            // The pending edit is committed so that the exported text includes it.
            CommitPendingEdit();
            SaveDialog.Title = "CSV形式で保存";
            SaveDialog.DefaultExt = "csv";
            SaveDialog.Filter = "*.csv|*.csv";
            SaveDialog.FileName = "";
            if (SaveDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            //条件で隠れている収支も戻す
            RestoreFilteredRecords();

            //画面の表示順の列（日記の列は除く）と見出し
            List<int> columns = new List<int>();
            List<List<string>> rows = new List<List<string>>();
            rows.Add(new List<string>());
            for (int order = 0; order < ColumnDefinitions.Count; order++)
            {
                // Walks display positions 0, 1, 2 and so on, mapping each back to its column, and
                // leaves out the diary-icon column.
                int index = ColumnDefinitions.FindIndex(c => c.Order == order);
                if (index != 5)
                {
                    columns.Add(index);
                    rows[0].Add(ColumnDefinitions[index].Name);
                }
            }

            //一行に一件、画面に表示される文字で書く
            for (int r = 0; r < Ledger.MoneyData.Count; r++)
            {
                // Records that hold only default values are skipped, and each cell is written as
                // the grid shows it (for example an amount of 1234567 as "1,234,567"), which
                // relies on grid row r showing Ledger.MoneyData[r].
                if (HasNonDefaultValues(Ledger.MoneyData[r]))
                {
                    List<string> row = new List<string>();
                    foreach (int index in columns)
                    {
                        row.Add((string)MoneyGrid[index, r].FormattedValue);
                    }
                    rows.Add(row);
                }
            }

            try
            {
                // Encoding.UTF8 writes a byte-order mark at the start of the file; any exception
                // while writing is reported as a failed save.
                File.WriteAllText(SaveDialog.FileName, BuildCsvText(rows, ","), Encoding.UTF8);
            }
            catch
            {
                Calculator.MessageDialogs.ShowError("CSVファイルの保存に失敗しました。");
            }
        }

        //CSV形式を読込み
        public void OnImportClick(object sender, EventArgs e)
        {
            if (Form.ActiveForm != this)
            {
                return;
            }
            UpdateControlStates();
            bool before = ImportCsvMenuItem.Enabled;
            EnableAllControls();
            if (!before)
            {
                return;
            }

            CommitPendingEdit();
            OpenDialog.Title = "CSV形式を読込み";
            OpenDialog.DefaultExt = "csv";
            OpenDialog.Filter = "*.csv|*.csv";
            OpenDialog.FileName = "";
            if (OpenDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<List<string>> rows;
            try
            {
                // Any read or parse exception is reported and nothing is imported.
                rows = ParseCsvText(File.ReadAllText(OpenDialog.FileName), ",");
            }
            catch
            {
                Calculator.MessageDialogs.ShowError("CSVファイルの読込みに失敗しました。");
                return;
            }

            //見出しの名前で列を探す
            int[] columns = new int[rows[0].Count];
            // Header names are matched to column definitions by name; an unknown heading gives -1
            // and that column's cells are ignored.
            for (int c = 0; c < columns.Length; c++)
            {
                columns[c] = ColumnDefinitions.FindIndex(d => d.Name == rows[0][c]);
            }

            //一行を一件の収支として追加する
            string errorRows = "";
            // Each imported record gets its own tick value, one greater than the last.
            long tick = DateTime.Now.Ticks;
            for (int r = 1; r < rows.Count; r++)
            {
                ClassMoneyData money = CreateMoneyEntry(BaseDate, tick++);
                // A row is rejected when its cell count differs from the header's, and every row
                // is rejected when no header maps to the date column.
                bool isError = rows[r].Count != columns.Length || Array.IndexOf(columns, 0) == -1;
                for (int c = 0; c < columns.Length && !isError; c++)
                {
                    string cell = rows[r][c];
                    switch (columns[c])
                    {
                        case 0:
                            // The date must match one of DateFormats exactly and fall between 1930
                            // and 2029, the same years HandleCellValuePushed accepts.
                            isError = !DateTime.TryParseExact(cell, DateFormats.ToArray(), Culture, DateTimeStyles.None, out money.Date)
                                || money.Date.Year < 1930 || money.Date.Year > 2029;
                            break;
                        case 1:
                            if (cell != "")
                            {
                                // Names can repeat on different levels, so the last category with
                                // this text is taken; an unknown name gives -1 and rejects the
                                // row.
                                money.Category = (short)Ledger.CategoryNode.FindLastIndex(n => n.Text == cell);
                                isError = money.Category == -1;
                            }
                            break;
                        case 2:
                        case 3:
                            if (cell != "")
                            {
                                // Commas are removed before parsing, so "1,234" becomes 1234; both
                                // amount columns write the same Money field, so when both are
                                // filled, the later column wins.
                                isError = !long.TryParse(cell.Replace(",", ""), out money.Money);
                            }
                            break;
                        case 4:
                            money.Memo = cell;
                            break;
                        case 5:
                        case -1:
                            break;
                        default:
                            if (cell != "")
                            {
                                // The cell text is looked up in that slot's list, and text that is
                                // not in the list rejects the row.
                                money.AddInfo[columns[c] - 6] = (short)Ledger.AddInfoList[columns[c] - 6].LastIndexOf(cell);
                                isError = money.AddInfo[columns[c] - 6] == -1;
                            }
                            break;
                    }
                }

                if (isError)
                {
                    errorRows += (r + 1) + "行目 ";
                }
                else
                {
                    // Valid rows are appended with a grid row each, and styles are applied once
                    // after the loop rather than per row.
                    InsertMoneyData(money, -1, false, true, false);
                }
            }

            MoneyGrid.Refresh();
            ApplyDayStyles();
            MarkChangedAndLog("", false, true);

            if (errorRows != "")
            {
                Calculator.MessageDialogs.ShowWarning("読み込めない行がありました。\n" + errorRows);
            }
        }
    }
}
