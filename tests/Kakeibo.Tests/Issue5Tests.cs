/*
 * Covers entry and editing on MainForm's money sheet and diary: picker dialogs opened by Space,
 * typed amounts and dates, clear, delete and paste with undo, day moves, search and date filters.
 * Private handlers are reached through Ui.Call or reflection. Each dialog is answered by a
 * callback registered just before the key that opens it. Results are read from Ledger.MoneyData,
 * the grids and the status bar.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Kakeibo.Tests.Ui;

namespace Kakeibo.Tests
{
    // 収支シートの記入・編集・移動・検索・フィルタ
    [Collection("UI")]
    public class Issue5Tests
    {
        // 選択画面の非公開のキー処理を呼ぶ
        static void Key(object target, string name, Keys key)
        {
            // The handlers take (sender, KeyEventArgs), and sender is passed as null.
            target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, new object[] { null, new KeyEventArgs(key) });
        }

        // 最終行のセルで空白キーを押し、開いた選択画面を answer で操作する
        static void Space(MainForm form, int column, Action<Form> answer)
        {
            // The cell is in the last row, where the entry test builds its new row.
            Select(form, column, form.MoneyGrid.Rows.Count - 1);
            Ui.OnNextDialog(answer);
            Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs(' '));
        }

        [Fact]
        public void EntryThroughPickersOnNewLastRowUpdatesTotals()
        {
            Run(form =>
            {
                Select(form, 4, 1);
                // Enter on the last row's memo appends a new row, giving 3.
                Call(form, "OnMoneyGridKeyDown", form.MoneyGrid, new KeyEventArgs(Keys.Return));
                Assert.Equal(3, form.MoneyGrid.Rows.Count);
                Space(form, 0, d =>
                {
                    ((CalendarForm)d).Calendar.SelectionStart = new DateTime(2026, 11, 22);
                    // Enter in the calendar takes its selected date into column 0.
                    Key(d, "monthCalendar1_KeyDown", Keys.Return);
                });
                Space(form, 1, d =>
                {
                    // The category comes from the form's own tree: node 1 is selected, then Enter
                    // is released on it.
                    form.CategoryTree.SelectedNode = form.Ledger.CategoryNode[1];
                    Key(form, "HandleCategoryTreeKeyUp", Keys.Return);
                });
                Space(form, 3, d =>
                {
                    // The calculator evaluates 1200*3+5 = 3605, and Enter puts it into column 3.
                    form.CalcBox.InputBox.Text = "1200*3+5";
                    Key(d, "TextBox計算_KeyDown", Keys.Return);
                });
                Space(form, 6, d =>
                {
                    // Item 0 of the list goes into column 6 and is stored as AddInfo[0] = 0.
                    form.ItemListDialog.ItemListBox.SelectedIndex = 0;
                    Key(d, "ItemListBox_KeyDown", Keys.Return);
                });
                Select(form, 4, 2);
                // A letter key on the memo cell opens the editor; its text is then set and
                // committed.
                Call(form, "OnMoneyGridKeyDown", form.MoneyGrid, new KeyEventArgs(Keys.A));
                form.ActiveEditor.Text = "給料";
                form.MoneyGrid.EndEdit();

                ClassMoneyData data = form.Ledger.MoneyData[2];
                Assert.Equal(new DateTime(2026, 11, 22), data.Date);
                Assert.Equal(1, data.Category);
                Assert.Equal(3605, data.Money);
                Assert.Equal("給料", data.Memo);
                Assert.Equal(0, data.AddInfo[0]);
                // A committed memo is added to the autocomplete list.
                Assert.Contains("給料", form.AutoCompleteItems.Cast<string>());
                // The trailing space keeps 5 from matching a longer number.
                Assert.Contains("残高合計 5 ", form.StatusLabel.Text);
            });
        }

        // 日記のセルに入力する
        static void TypeDiary(MainForm form, int row, string text)
        {
            form.CalendarGrid.CurrentCell = form.CalendarGrid[2, row];
            form.CalendarGrid.BeginEdit(false);
            form.CalendarGridEditor.Text = text;
            form.CalendarGrid.EndEdit();
            Ui.Pump();
        }

        [Fact]
        public void UndoOnDiaryRestoresPreviousText()
        {
            Run(form =>
            {
                form.MainTabs.SelectedIndex = 1;
                Ui.Pump();
                // The diary has one row per day counted from 2000-01-01, so the row is the day
                // offset of 2026-11-20.
                int row = (new DateTime(2026, 11, 20) - new DateTime(2000, 1, 1)).Days;
                TypeDiary(form, row, "晴れ");
                TypeDiary(form, row, "雨");
                Assert.Equal("雨", form.CalendarRows[row].Terms[0]);

                // 画面切替の後もショートカットキー Ctrl+Z が届く
                Call(form, "ProcessCmdKey", new Message(), Keys.Control | Keys.Z);
                Assert.Equal("晴れ", form.CalendarRows[row].Terms[0]);
                form.OnUndoClick(null, null);
                // A second undo goes back past the first entry to no text, and the diary entry
                // list is empty again.
                Assert.Null(form.CalendarRows[row].Terms[0]);
                Assert.Empty(form.DiaryEntries);
            });
        }

        [Fact]
        public void TypedAmountIgnoresLettersAndUpdatesEntry()
        {
            Run(form =>
            {
                int column = 2 + form.GetMoneyKind(0);
                Select(form, column, 0);
                // Letters are dropped as they are typed: 3a5b0 gives 350.
                foreach (char c in "3a5b0")
                {
                    Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs(c));
                }
                Call(form, "CommitCellEdit", null, null);
                Assert.Equal(350, form.Ledger.MoneyData[0].Money);
            });
        }

        [Fact]
        public void UndoRestoresExactValuesAfterClear()
        {
            Run(form =>
            {
                Select(form, 4, 1);
                form.MoneyGrid[1, 1].Selected = true;
                // Clear sets the memo to "" and Category to short.MaxValue, not 0.
                form.OnClearClick(null, null);
                Assert.Equal("", form.Ledger.MoneyData[1].Memo);
                Assert.Equal(short.MaxValue, form.Ledger.MoneyData[1].Category);

                form.OnUndoClick(null, null);
                Assert.Equal("昼食1", form.Ledger.MoneyData[1].Memo);
                Assert.Equal(0, form.Ledger.MoneyData[1].Category);
                Assert.Equal(2400, form.Ledger.MoneyData[1].Money);
                // After undo, no row is left marked as changed.
                Assert.Empty(form.ChangedRows);
            });
        }

        [Fact]
        public void UndoBringsBackDeletedRow()
        {
            Run(form =>
            {
                int count = form.Ledger.MoneyData.Count;
                Select(form, 4, 0);
                form.DeleteRowsClick(null, null);
                // The row that was index 1 moves up to 0 after the delete.
                Assert.Equal("昼食1", form.Ledger.MoneyData[0].Memo);

                form.OnUndoClick(null, null);
                Assert.Equal(count, form.Ledger.MoneyData.Count);
                Assert.Equal(count, form.MoneyGrid.Rows.Count);
                Assert.Equal("昼食0", form.Ledger.MoneyData[0].Memo);
            });
        }

        [Fact]
        public void PastePutsDateAndAmountInTheirColumns()
        {
            Run(form =>
            {
                int column = 2 + form.GetMoneyKind(0);
                Select(form, 0, 0);
                form.MoneyGrid[column, 0].Selected = true;
                string date = new DateTime(2026, 12, 3).ToString(form.DateFormat, form.Culture);
                // Tab-separated cells from column 0: the date, an empty category, then the amount
                // in column 2. One more tab is added when the amount column is 3.
                Clipboard.SetText(date + "\t\t" + (column == 3 ? "\t" : "") + "777");
                form.PasteClick(null, null);
                Assert.Equal(new DateTime(2026, 12, 3), form.Ledger.MoneyData[0].Date);
                Assert.Equal(777, form.Ledger.MoneyData[0].Money);
            });
        }

        [Fact]
        public void NextDayMovesToTheNextDatesRow()
        {
            Run(form =>
            {
                Select(form, 4, 0);
                form.NextDayClick(null, null);
                // From 2026-11-20 the move lands on 11-21, the next dated row.
                Assert.Equal(new DateTime(2026, 11, 21), form.Ledger.MoneyData[form.MoneyGrid.CurrentCell.RowIndex].Date);
            });
        }

        [Fact]
        public void SearchDownFindsMemoText()
        {
            Run(form =>
            {
                Select(form, 0, 0);
                form.SearchPanel.SearchComboBox.Text = "昼食1";
                form.FindNextHandler(null, null);
                // The search from (0,0) finds the memo in column 4 of row 1.
                Assert.Equal(4, form.MoneyGrid.CurrentCell.ColumnIndex);
                Assert.Equal(1, form.MoneyGrid.CurrentCell.RowIndex);
            });
        }

        [Fact]
        public void DiaryCopiedWithDatePastesIntoItsColumn()
        {
            Run(form =>
            {
                form.MainTabs.SelectedIndex = 1;
                Ui.Pump();
                TypeDiary(form, 0, "晴れ");
                form.CalendarGrid.Focus();
                form.CalendarGrid.ClearSelection();
                // The date cell is copied along with the diary cell, so the paste puts the text
                // back in the diary column of that date.
                form.CalendarGrid[1, 0].Selected = true;
                form.CalendarGrid[2, 0].Selected = true;
                form.CopyClick(null, null);
                form.PasteClick(null, null);
                Assert.Equal("晴れ", form.CalendarRows[0].Terms[0]);
            });
        }

        [Fact]
        public void EscapeInEmptyAccountCellLeavesItEmpty()
        {
            Run(form =>
            {
                MainForm.ColumnIndexes[0] = 0;   // 口座の既定は 現金
                form.Ledger.MoneyData[0].AddInfo[0] = 32767;
                Select(form, 6, 0);
                Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs('G'));
                // 27 is Esc. After typing G, the cancel must leave both the cell and AddInfo[0]
                // empty instead of taking the default account.
                Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs((char)27));
                Assert.Equal("", form.MoneyGrid[6, 0].Value);
                Assert.Equal(32767, form.Ledger.MoneyData[0].AddInfo[0]);
            });
        }

        [Fact]
        public void FilterByDateKeepsOnlyThoseRowsAndClearShowsAll()
        {
            Run(form =>
            {
                int count = form.Ledger.MoneyData.Count;
                // Only 2026-11-21, row 1, matches. The filter shrinks MoneyData itself, not just
                // the grid.
                FilterByDate(form, "2026/11/21", "2026/11/21");
                Assert.Single(form.Ledger.MoneyData);
                Assert.Equal("昼食1", form.Ledger.MoneyData[0].Memo);
                Assert.Single(form.MoneyGrid.Rows);

                form.ClearFilter(null, null);
                Assert.Equal(count, form.Ledger.MoneyData.Count);
                // Clearing brings back every row and leaves PendingMoneyData empty.
                Assert.Empty(form.PendingMoneyData);
            });
        }
    }
}
