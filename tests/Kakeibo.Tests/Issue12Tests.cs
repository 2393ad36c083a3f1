/*
 * Drives MainForm's money sheet through its own handlers, called directly with null senders, on a
 * ledger that Ui.Run builds from the given dates. Each test reads the outcome back from the grid's
 * current cell, the clipboard or Ledger.MoneyData. With the default dates, row i holds the i-th
 * date given, from 2026-11-20 at row 0 to 2027-01-10 at row 4.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Kakeibo.Tests.Ui;

namespace Kakeibo.Tests
{
    // 収支シート: 日付の入力, 移動, 切り取り, 行削除の取り消し, フィルタ解除
    [Collection("UI")]
    public class Issue12Tests
    {
        // 11月に一日, 12月に三日, 翌年1月に一日の記入がある家計簿を開いて test を行う
        static void Run(Action<MainForm> test)
        {
            Ui.Run(test, new DateTime(2026, 11, 20), new DateTime(2026, 12, 1), new DateTime(2026, 12, 5),
                new DateTime(2026, 12, 8), new DateTime(2027, 1, 10));
        }

        static string[] Memos(MainForm form)
        {
            // A snapshot of memos in row order, compared before and after to catch any reordering.
            return form.Ledger.MoneyData.Select(data => data.Memo).ToArray();
        }

        [Fact]
        public void ShortDateTakesTodaysYear()
        {
            Run(form =>
            {
                ClassMoneyData data = form.Ledger.MoneyData[0];
                Select(form, 0, 0);
                // Four digits are typed one key at a time into the date cell and then committed. A
                // month and day without a year take the current year, so the expected date uses
                // DateTime.Today, not the ledger's year.
                foreach (char c in "1225")
                {
                    Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs(c));
                }
                Call(form, "CommitCellEdit", null, null);
                Assert.Equal(new DateTime(DateTime.Today.Year, 12, 25), data.Date);
            });
        }

        // 行 from で move を行い、止まった行を返す
        static int Move(MainForm form, int from, Action<object, EventArgs> move)
        {
            // Column 4 is selected so every move starts from the same column.
            Select(form, 4, from);
            move(null, EventArgs.Empty);
            return form.MoneyGrid.CurrentCell.RowIndex;
        }

        [Fact]
        public void DayAndMonthMovesStopAtTheFirstRowOfTheNextOrPrevious()
        {
            Run(form =>
            {
                // Rows are 11/20, 12/01, 12/05, 12/08 and 01/10. Next day from 12/05 lands on
                // 12/08, the next date that has a row. Next month from November lands on 12/01.
                // Previous day from 12/05 lands on 12/01. Previous month from 12/08 stops at
                // 12/01, the first row of its own month, not at November's row.
                Assert.Equal(3, Move(form, 2, form.NextDayClick));
                Assert.Equal(1, Move(form, 0, form.GoNextMonth));
                Assert.Equal(1, Move(form, 2, form.PrevDayClick));
                Assert.Equal(1, Move(form, 3, form.GoPreviousMonth));
            });
        }

        [Fact]
        public void CutPutsWhatCopyPuts()
        {
            Run(form =>
            {
                Select(form, 1, 0);
                // 2 + GetMoneyKind(0) picks row 0's amount column, so the copy holds both the
                // category and the amount.
                form.MoneyGrid[2 + form.GetMoneyKind(0), 0].Selected = true;
                form.CopyClick(null, null);
                string copied = Clipboard.GetText();
                form.CutClick(null, null);
                Assert.Equal(copied, Clipboard.GetText());
                Assert.Contains("1200", copied);
            });
        }

        [Fact]
        public void UndoPutsDeletedRowsBackInPlace()
        {
            Run(form =>
            {
                string[] before = Memos(form);
                // Cells in rows 3 and 2 are selected, so two rows go at once and undo must put
                // both back in their places.
                Select(form, 0, 3);
                form.MoneyGrid[0, 2].Selected = true;
                form.DeleteRowsClick(null, null);
                form.OnUndoClick(null, null);
                Assert.Equal(before, Memos(form));
            });
        }

        [Fact]
        public void ClearFilterKeepsTheOpenedOrder()
        {
            Run(form =>
            {
                string[] before = Memos(form);
                // Filtering takes rows out of MoneyData; clearing must restore them in the order
                // the file was opened with.
                FilterByDate(form, "2026/12/05", "2026/12/15");
                form.ClearFilter(null, null);
                Assert.Equal(before, Memos(form));
            });
        }

        [Fact]
        public void DatesShownOnOpeningTakeSaturdayAndSundayColours()
        {
            // 開くと最終行までスクロールする長さ: 26/10/10 から 26/12/05(土), 12/06(日) まで
            DateTime[] dates = Enumerable.Range(0, 58).Select(day => new DateTime(2026, 10, 10).AddDays(day)).ToArray();
            Ui.Run(form =>
            {
                // Row 56 is 2026-12-05, 56 days after 10/10. Row 55, the day before, keeps the
                // plain text colour.
                Assert.Equal(form.ColorSaturday, form.MoneyGrid[0, 56].InheritedStyle.ForeColor);
                Assert.Equal(form.ColorSunday, form.MoneyGrid[0, 57].InheritedStyle.ForeColor);
                Assert.Equal(form.ColorText, form.MoneyGrid[0, 55].InheritedStyle.ForeColor);
            }, dates);
        }
    }
}
