/*
 * Drives the main form's ledger-editing commands through their handlers, using the form and file
 * path from LedgerTests. Dialogs are answered by handlers queued with Ui.OnNextDialog before the
 * command that opens them. Results are read back from form.Ledger, form.InputPatterns or the
 * grids. AddBank and Pattern put shared setup straight into the form before a command runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Kakeibo.Tests
{
    [Collection("UI")]
    public class Issue6Tests : LedgerTests
    {
        // Mono の MessageBox の本文
        static string MessageOf(Form box)
        {
            // Reads the body from the private msgbox_text field; when the box type has no such
            // field, the title in box.Text is returned instead.
            FieldInfo field = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return field == null ? box.Text : (string)field.GetValue(box);
        }

        void AddBank()
        {
            // Cash stays account 0 and the bank becomes account 1.
            form.AddAccountInfo(0, "銀行", "GINKOU");
            form.RebuildAddInfoTables();
        }

        ClassInputPattern Pattern(string name, int type, int day, int days, int beginYear, int beginMonth, int endYear, int endMonth)
        {
            // Every pattern gets category 0, amount 500, account 0 and its own name as memo; Ticks
            // is the list count plus one, so patterns get 1, 2, ... in creation order.
            ClassInputPattern p = new ClassInputPattern();
            p.Name = name;
            p.Category = 0;
            p.Money = 500;
            p.Memo = name;
            p.AddInfo.Add(0);
            p.Ticks = form.InputPatterns.Count + 1;
            // Judging by the expected dates in the tests below, years count from 2000 and months
            // from zero, so begin 25, 10 means November 2025.
            p.RepeatDay = new ClassRepeatDay { Type = type, Day = day, Days = days, BeginYear = beginYear, BeginMonth = beginMonth, EndYear = endYear, EndMonth = endMonth };
            form.InputPatterns.Add(p);
            return p;
        }

        [Fact]
        public void TransferAddsEntryFromAndEntryTo()
        {
            AddBank();
            Ui.OnNextDialog(d =>
            {
                CategoryView view = (CategoryView)d;
                view.FromCombo.SelectedIndex = 0;
                view.ToCombo.SelectedIndex = 1;
                view.AmountBox.Text = "5000";
                view.AcceptButton.PerformClick();
            });
            form.AddTransferEntries(null, EventArgs.Empty);

            // One transfer makes exactly two entries, category 2 for the source and category 3 for
            // the destination, and both carry the full 5000.
            ClassMoneyData from = form.Ledger.MoneyData.Single(m => m.Category == 2);
            ClassMoneyData to = form.Ledger.MoneyData.Single(m => m.Category == 3);
            Assert.Equal(new long[] { 5000, 5000 }, new[] { from.Money, to.Money });
            Assert.Equal(new short[] { 0, 1 }, new[] { from.AddInfo[0], to.AddInfo[0] });
        }

        [Fact]
        public void BalanceAdjustAddsEntryAndCancelAddsNothing()
        {
            AddBank();
            form.MoneyGrid.Focus();
            Ui.Pump();
            // Entries whose Money equals long.MaxValue are left out of both counts, and cancelling
            // must add nothing.
            int count = form.Ledger.MoneyData.Count(m => m.Money != long.MaxValue);
            Ui.OnNextDialog(d => d.CancelButton.PerformClick());
            form.AddEntry(null, EventArgs.Empty);
            Assert.Equal(count, form.Ledger.MoneyData.Count(m => m.Money != long.MaxValue));

            form.MoneyGrid.Focus();
            Ui.Pump();
            Ui.OnNextDialog(d =>
            {
                Journal journal = (Journal)d;
                journal.AccountCombo.SelectedIndex = 1;
                journal.CategoryCombo.SelectedIndex = 4;
                // The amount is typed as an expression: 300*2 becomes 600, and that amount is how
                // the new entry is found below.
                journal.MoneyBox.Text = "300*2";
                journal.AcceptButton.PerformClick();
            });
            form.AddEntry(null, EventArgs.Empty);
            ClassMoneyData data = form.Ledger.MoneyData.Single(m => m.Money == 600);
            Assert.Equal(4, data.Category);
            Assert.Equal(1, data.AddInfo[0]);
        }

        [Fact]
        public void SelectionTotalShowsExpensesAsMinus()
        {
            form.MoneyGrid.CurrentCell = form.MoneyGrid[2, 0];
            form.MoneyGrid[2, 1].Selected = true;
            string message = null;
            // The selection total appears in a message box. Its body is captured and the box
            // closed so the command can return, and expenses are expected as a negative sum.
            Ui.OnNextDialog(box => { message = MessageOf(box); box.Close(); });
            form.ShowSelectionTotal(null, EventArgs.Empty);
            Assert.Equal("合計 -3,600", message);
        }

        [Fact]
        public void ConsumptionTaxRaisesSelectedExpenses()
        {
            form.MoneyGrid.CurrentCell = form.MoneyGrid[2, 0];
            form.MoneyGrid[2, 1].Selected = true;
            form.ApplyConsumptionTax(null, EventArgs.Empty);
            Assert.Equal(1260, form.Ledger.MoneyData[0].Money);
            Assert.Equal(2520, form.Ledger.MoneyData[1].Money);
        }

        [Fact]
        public void ResetTakesTickAfterNewestEntry()
        {
            form.AssignNewestTick(null, EventArgs.Empty);
            Assert.Equal(1002, form.LastTick);
        }

        [Fact]
        public void SelectedRowsBecomeNamedPattern()
        {
            form.MoneyGrid.CurrentCell = form.MoneyGrid[4, 0];
            form.MoneyGrid[4, 1].Selected = true;
            Ui.OnNextDialog(d =>
            {
                d.Controls["textBoxName"].Text = "昼食セット";
                // The confirmation shown after button1 is answered by a handler queued inside the
                // first one, because it only appears once the name dialog is accepted.
                Ui.OnNextDialog(box => box.Close());
                ((Button)d.Controls["button1"]).PerformClick();
            });
            form.AddSelectedRowsToPatternClick(null, EventArgs.Empty);
            Ui.Pump();

            // Each selected row becomes its own pattern, with the entered name and repeat type 3.
            Assert.Equal(new[] { "昼食0", "昼食1" }, form.InputPatterns.Select(p => p.Memo));
            Assert.All(form.InputPatterns, p => Assert.Equal("昼食セット", p.Name));
            Assert.All(form.InputPatterns, p => Assert.Equal(3, p.RepeatDay.Type));
        }

        [Fact]
        public void PatternMenuInsertsPatternEntries()
        {
            // Both patterns are named 家賃, so one menu item stands for them, and clicking it
            // inserts both memos in pattern order.
            Pattern("家賃", 3, 0, 0, -1, 0, -1, 11).Memo = "家賃";
            Pattern("家賃", 3, 0, 0, -1, 0, -1, 11).Memo = "管理費";
            form.MoneyGrid.CurrentCell = form.MoneyGrid[1, 1];
            form.ShowInputPatternMenu(null, EventArgs.Empty);
            // PatternInputMenu is private, so it is fetched by reflection.
            ContextMenuStrip menu = (ContextMenuStrip)typeof(MainForm).GetField("PatternInputMenu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Assert.Equal("家賃", menu.Items[0].Text);
            menu.Items[0].PerformClick();
            menu.Close();

            // Skip(2) passes over the first two entries, and the 500 set by Pattern picks out the
            // inserted ones.
            Assert.Equal(new[] { "家賃", "管理費" }, form.Ledger.MoneyData.Skip(2).Where(m => m.Money == 500).Select(m => m.Memo));
        }

        [Fact]
        public void PatternTabShowsPatternsInOrder()
        {
            // b is added first, yet a is expected in row 0; type 1 with day 28 reads 毎月月末.
            Pattern("b", 3, 0, 0, -1, 0, -1, 11);
            Pattern("a", 1, 28, 0, -1, 0, -1, 11);
            form.MainTabs.SelectedIndex = 6;
            Ui.Pump();
            Assert.Equal("a", form.PatternSheet[0, 0].Value);
            Assert.Equal("毎月月末", form.PatternSheet[1, 0].Value);
            Assert.Equal("500", form.PatternSheet[3, 1].Value);
            Assert.Equal("現金", form.PatternSheet[5, 1].Value);
        }

        [Fact]
        public void MonthlyLastDayAndWeeklyDatesOverYearEnd()
        {
            // GenerateRepeatEntries is private, so Ui.Call invokes it by name.
            Pattern("月末", 1, 28, 0, 25, 10, 26, 1);
            Pattern("月曜", 2, 0, 1, 25, 11, 26, 0);
            Ui.Call(form, "GenerateRepeatEntries");

            // February 2026 has 28 days, so the month-end date follows each month's length: Nov
            // 30, Dec 31, Jan 31, Feb 28.
            Assert.Equal(new[] { "2025-11-30", "2025-12-31", "2026-01-31", "2026-02-28" },
                form.Ledger.MoneyData.Where(m => m.Memo == "月末").Select(m => m.Date.ToString("yyyy-MM-dd")));
            // With Days 1, every expected date is a Monday, and the run crosses the year end from
            // 1 December to 26 January.
            Assert.Equal(new[] { "2025-12-01", "2025-12-08", "2025-12-15", "2025-12-22", "2025-12-29", "2026-01-05", "2026-01-12", "2026-01-19", "2026-01-26" },
                form.Ledger.MoneyData.Where(m => m.Memo == "月曜").Select(m => m.Date.ToString("yyyy-MM-dd")));
        }

        [Fact]
        public void RepeatEntriesAreNotAddedTwiceOnReopening()
        {
            Pattern("月末", 1, 28, 0, 25, 10, 26, 1);
            // The form is marked changed and saved with backups off, then closed so the same file
            // can be opened twice.
            form.MarkChangedAndLog("", true, false);
            form.BackupGenerations = 0;
            form.SaveFile(false);
            Ui.Close(form);

            MainForm reopened = Ui.Open(path);
            // The first reopen yields four month-end entries, November to February. The count is
            // kept and checked inside the try that closes the second form, which must find the
            // same four.
            int count = reopened.Ledger.MoneyData.Count(m => m.Memo == "月末");
            Ui.Close(reopened);
            reopened = Ui.Open(path);
            try
            {
                Assert.Equal(4, count);
                Assert.Equal(4, reopened.Ledger.MoneyData.Count(m => m.Memo == "月末"));
            }
            finally
            {
                Ui.Close(reopened);
            }
        }

        [Fact]
        public void CreditAccountAddsSettlementEntries()
        {
            AddBank();
            // Account 0 becomes a card settled from account 1; Day1 14, Month 1 and Day2 9 are the
            // combo positions that Issue9Tests shows as 15日締め 翌月10日払い.
            ClassAddInfoData card = form.Ledger.AddInfoData[0][0];
            card.Credit = true;
            card.CreditAccount = 1;
            card.Day1 = 14;
            card.Day2 = 9;
            card.Month = 1;
            // Entry 0 is dated 20 October, after the 15 October closing, so it settles with the 15
            // November closing and is paid on 10 December.
            form.Ledger.MoneyData[0].Date = new DateTime(2025, 10, 20);
            Ui.Call(form, "AddCreditEntries");

            ClassMoneyData paid = form.Ledger.MoneyData.Single(m => m.Category == 2);
            ClassMoneyData charged = form.Ledger.MoneyData.Single(m => m.Category == 3);
            Assert.Equal(new DateTime(2025, 12, 10), paid.Date);
            Assert.Equal(new long[] { 1200, 1200 }, new[] { paid.Money, charged.Money });
            // The payment comes from the bank (account 1) and the charge sits on the card (account
            // 0), both for entry 0's 1200.
            Assert.Equal(new short[] { 1, 0 }, new[] { paid.AddInfo[0], charged.AddInfo[0] });
        }

        [Fact]
        public void NewColumnIsAddedToGridAndEntries()
        {
            form.AddColumnClick(null, EventArgs.Empty);
            Assert.Equal("新しい列", MainForm.ColumnDefinitions[7].Name);
            Assert.Equal("新しい列", form.MoneyGrid.Columns[7].HeaderText);
            Assert.Equal(1, form.AddInfoList.SelectedIndex);
            // Every existing entry gains a second AddInfo slot set to 32767, which is
            // short.MaxValue.
            Assert.All(form.Ledger.MoneyData, m => Assert.Equal(new short[] { 0, 32767 }, m.AddInfo));
        }

        [Fact]
        public void DeletingColumnShiftsLaterAddInfoValues()
        {
            form.AddColumnClick(null, EventArgs.Empty);
            form.AddColumnClick(null, EventArgs.Empty);
            form.AddAccountInfo(2, "B", "");
            form.RebuildAddInfoTables();
            // Entries now hold {0, 32767, 32767}, and entry 0 is pointed at B, index 0 of list 2.
            form.Ledger.MoneyData[0].AddInfo[2] = 0;
            form.AddInfoList.SelectedIndex = 1;
            Ui.OnNextDialog(box => { box.DialogResult = DialogResult.Yes; });
            // Deleting column 1 removes its slot. Entry 0 goes from {0, 32767, 0} to {0, 0}, 新しい列1
            // moves to definition 7, and the grid is back to 8 columns.
            form.DeleteColumnClick(null, EventArgs.Empty);

            Assert.Equal(new short[] { 0, 0 }, form.Ledger.MoneyData[0].AddInfo);
            Assert.Equal("新しい列1", MainForm.ColumnDefinitions[7].Name);
            Assert.Equal(8, form.MoneyGrid.Columns.Count);
            Assert.Equal("B", form.MoneyGrid[7, 0].FormattedValue);
        }

        [Fact]
        public void RenameColumnOpensNameBoxOverList()
        {
            form.AddColumnClick(null, EventArgs.Empty);
            form.MainTabs.SelectedIndex = 5;
            form.RenameColumnClick(null, EventArgs.Empty);
            Assert.True(form.AddInfoTextBox.Visible);
            Assert.Equal("新しい列", form.AddInfoTextBox.Text);
        }

        [Fact]
        public void NewAccountIsAddedToCurrentList()
        {
            form.AddInfoList.SelectedIndex = 0;
            form.AddAccountClick(null, EventArgs.Empty);
            form.AddAccountClick(null, EventArgs.Empty);
            // Repeated adds get a counter suffix so the names stay unique.
            Assert.Equal(new[] { "現金", "新しい口座", "新しい口座1" }, form.AddInfoValues[0]);
        }

        [Fact]
        public void DeletingAccountShiftsLaterAccounts()
        {
            AddBank();
            form.AddAccountInfo(0, "カード", "");
            form.RebuildAddInfoTables();
            form.Ledger.MoneyData[1].AddInfo[0] = 2;
            form.AddInfoList.SelectedIndex = 0;
            // 口座シートの表示の代わり
            form.AddInfoSheet.Rows.Clear();
            form.AddInfoSheet.Rows.Add(3);
            // Row 1 selects 銀行 for deletion, while entry 1 uses カード at index 2.
            form.AddInfoSheet.CurrentCell = form.AddInfoSheet[1, 1];
            Ui.OnNextDialog(box => { box.DialogResult = DialogResult.Yes; });
            form.DeleteAccountClick(null, EventArgs.Empty);

            // Deleting index 1 shifts later accounts down, so entry 1 goes from 2 to 1 and still
            // names カード.
            Assert.Equal(new[] { "現金", "カード" }, form.Ledger.AddInfoList[0]);
            Assert.Equal(1, form.Ledger.MoneyData[1].AddInfo[0]);
        }
    }
}
