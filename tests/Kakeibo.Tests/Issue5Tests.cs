using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Kakeibo.Tests
{
    // 収支シートの記入・編集・移動・検索・フィルタ
    [Collection("UI")]
    public class Issue5Tests
    {
        // 画面に結び付けられた非公開のハンドラを呼ぶ
        static void Call(MainForm form, string name, params object[] args)
        {
            typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        static void Run(Action<MainForm> test)
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            try
            {
                form.MoneyGrid.Focus();
                form.Activate();
                Ui.Pump();
                Assert.Same(form, Form.ActiveForm);
                test(form);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        static void Select(MainForm form, int column, int row)
        {
            form.MoneyGrid.CurrentCell = form.MoneyGrid[column, row];
            Ui.Pump();
        }

        [Fact]
        public void TypedAmountIgnoresLettersAndUpdatesEntry()
        {
            Run(form =>
            {
                int column = 2 + form.GetMoneyKind(0);
                Select(form, column, 0);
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
                form.OnClearClick(null, null);
                Assert.Equal("", form.Ledger.MoneyData[1].Memo);
                Assert.Equal(short.MaxValue, form.Ledger.MoneyData[1].Category);

                form.OnUndoClick(null, null);
                Assert.Equal("昼食1", form.Ledger.MoneyData[1].Memo);
                Assert.Equal(0, form.Ledger.MoneyData[1].Category);
                Assert.Equal(2400, form.Ledger.MoneyData[1].Money);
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
                Assert.Equal(4, form.MoneyGrid.CurrentCell.ColumnIndex);
                Assert.Equal(1, form.MoneyGrid.CurrentCell.RowIndex);
            });
        }

        [Fact]
        public void FilterByDateKeepsOnlyThoseRowsAndClearShowsAll()
        {
            Run(form =>
            {
                int count = form.Ledger.MoneyData.Count;
                Ui.OnNextDialog(dialog =>
                {
                    MonthView view = (MonthView)dialog;
                    view.FromDateBox.Text = "2026/11/21";
                    view.ToDateBox.Text = "2026/11/21";
                    view.AcceptButton.PerformClick();
                });
                form.ApplyFilter(null, null);
                Assert.Single(form.Ledger.MoneyData);
                Assert.Equal("昼食1", form.Ledger.MoneyData[0].Memo);
                Assert.Single(form.MoneyGrid.Rows);

                form.ClearFilter(null, null);
                Assert.Equal(count, form.Ledger.MoneyData.Count);
                Assert.Empty(form.PendingMoneyData);
            });
        }
    }
}
