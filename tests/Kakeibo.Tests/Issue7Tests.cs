/*
 * Builds a saved two-month ledger with MakeTwoMonthLedger and checks what the tabs of a reopened
 * form show: diary text across save and reopen, monthly totals, a shifted month start, pie slices
 * and clipboard copy, diary search and the total-cell filter. The line-chart test works on an
 * empty form instead. Each test closes its form in finally, and the tests that open a temporary
 * file delete it there.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Calculator;
using Xunit;

namespace Kakeibo.Tests
{
    [Collection("UI")]
    public class Issue7Tests
    {
        // 2026年10月と11月に記入がある家計簿（口座は現金と銀行）
        public static string MakeTwoMonthLedger(string path = null)
        {
            // A null path gets a new temp file with a GUID name, so runs never share a file.
            path = path ?? Path.Combine(Path.GetTempPath(), "kakeibo-" + Guid.NewGuid().ToString("N") + ".khb");
            MainForm form = Ui.Open(null);
            form.Ledger.MoneyData.Clear();
            form.Ledger.AddInfoList[0].Add("銀行");
            form.Ledger.AddInfoData[0].Add(new ClassAddInfoData { ShortCut = "GINKOU", Order = 1 });
            // Each row holds date, category, amount, memo and account index; account 1 is the bank
            // added above.
            object[][] rows =
            {
                new object[] { new DateTime(2026, 10, 1), 4, 10000L, "初期残高", 0 },
                new object[] { new DateTime(2026, 10, 5), 0, 1200L, "昼食", 0 },
                new object[] { new DateTime(2026, 10, 12), 0, 800L, "電車代", 0 },
                new object[] { new DateTime(2026, 10, 25), 1, 200000L, "給料", 1 },
                new object[] { new DateTime(2026, 11, 3), 0, 500L, "バス代", 0 },
                new object[] { new DateTime(2026, 11, 15), 0, 2500L, "夕食", 1 },
                new object[] { new DateTime(2026, 11, 25), 1, 200000L, "給料", 1 },
            };
            for (int i = 0; i < rows.Length; i++)
            {
                // Ticks of 1000 + i give the entries distinct ticks that increase in row order.
                ClassMoneyData data = form.CreateMoneyEntry((DateTime)rows[i][0], 1000 + i);
                // A boxed int must be unboxed as int before narrowing; casting the object straight
                // to short would throw InvalidCastException.
                data.Category = (short)(int)rows[i][1];
                data.Money = (long)rows[i][2];
                data.Memo = (string)rows[i][3];
                data.AddInfo[0] = (short)(int)rows[i][4];
                form.Ledger.MoneyData.Add(data);
            }
            FileStream fileLock = null;
            // Save hands back a stream through fileLock, which is closed here so the file is not
            // held when the tests reopen it.
            CsvFile.Save(form.Ledger, path, ref fileLock);
            fileLock.Close();
            Ui.Close(form);
            return path;
        }

        [Fact]
        public void DiaryTextSurvivesSaveAndReopen()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            int row = form.ToCalendarDayIndex(new DateTime(2026, 10, 5));
            try
            {
                form.Activate();
                form.MainTabs.SelectedIndex = 1;
                Ui.Pump();
                form.CalendarGrid.CurrentCell = form.CalendarGrid[2, row];
                // The diary text goes in through the grid's editing control, as a typed edit, and
                // the calendar row is expected to be enabled once EndEdit commits it.
                form.CalendarGrid.BeginEdit(false);
                form.CalendarGrid.EditingControl.Text = "初めての日記";
                form.CalendarGrid.EndEdit();
                Ui.Pump();
                Assert.True(form.CalendarRows[row].IsEnabled);
                form.BackupGenerations = 0; // バックアップは作らない（バックアップは別の仕事）
                form.HandleSaveMenuClick(null, EventArgs.Empty);
            }
            finally
            {
                Ui.Close(form);
            }
            form = Ui.Open(path);
            try
            {
                Assert.Equal("初めての日記", form.CalendarRows[row].Terms[0]);
                Assert.Equal("初めての日記", form.CalendarGrid[2, row].FormattedValue);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void MonthTotalIsSumOfItsEntries()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            try
            {
                form.Activate();
                form.MainTabs.SelectedIndex = 2;
                Ui.Pump();
                DataGridView grid = form.TotalSheet;
                int row = Enumerable.Range(0, grid.Rows.Count).First(r => (string)grid[1, r].Value == "支出計");
                // The row is found by the label 支出計 in column 1 and the column by a row-0 header
                // containing 10月, so the test does not depend on fixed positions.
                int column = Enumerable.Range(2, grid.Columns.Count - 2).First(c => ((string)grid[c, 0].Value).Contains("10月"));
                // October expenses are lunch 1200 and train 800; the 10000 opening balance is
                // category 4 and is excluded. That gives 2000, shown as 2,000.
                long expected = form.Ledger.MoneyData.Where(d => d.Category == 0 && d.Date.Month == 10).Sum(d => d.Money);
                Assert.Equal(2000L, expected);
                Assert.Equal(expected.ToString("N0"), grid[column, row].Value);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        // 月の開始日が25日なら10月25日の給料は11月分になる
        [Fact]
        public void MonthStartingOn25thMovesEntriesToNextMonth()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            try
            {
                // The static pending flags are set so that the totals, the year-month choices and
                // the calendar are rebuilt under the new start day when the tab is shown.
                form.MonthStartDay = 24;
                MainForm.TotalsPending = true;
                MainForm.YearMonthChoicesPending = true;
                MainForm.CalendarGridPending = true;
                form.Activate();
                form.MainTabs.SelectedIndex = 2;
                Ui.Pump();
                DataGridView grid = form.TotalSheet;
                int row = Enumerable.Range(0, grid.Rows.Count).First(r => (string)grid[1, r].Value == "収入計");
                string[] months = Enumerable.Range(2, grid.Columns.Count - 2).Select(c => (string)grid[c, 0].Value).ToArray();
                // The salaries of 25 October and 25 November move to November and December, so a
                // December column appears and October's income is 0.
                Assert.Equal(new[] { "2026年10月", "2026年11月", "2026年12月" }, months);
                Assert.Equal(new object[] { "0", "200,000", "200,000" }, Enumerable.Range(2, 3).Select(c => grid[c, row].Value));
            }
            finally
            {
                // The start day is static PeriodCalculator state, so it is put back to 28 for
                // later tests, whatever the outcome.
                PeriodCalculator.MonthStartDay = 28;
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void PieSlicesAddUpToTotalAndCopy()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            try
            {
                form.Activate();
                form.MainTabs.SelectedIndex = 3;
                ((TabControl)typeof(MainForm).GetField("GraphTabs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form)).SelectedIndex = 2;
                Ui.Pump();
                // 11月末の残高 現金 7,500 と 銀行 397,500
                Assert.Equal(new long[] { 397500, 7500 }, form.PieChart.Slices.Select(x => x.Amount));
                Assert.Equal(405000L, form.PieChart.Slices.Sum(x => x.Amount));
                // Clearing the clipboard first ensures any image found afterwards came from
                // CopyClick.
                Clipboard.Clear();
                form.CopyClick(null, EventArgs.Empty);
                Assert.True(Clipboard.ContainsImage());
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void LineGraphPaintsAtSmallHeightAndFreesPreviousImage()
        {
            MainForm form = Ui.Open(null);
            try
            {
                ChartRenderer chart = form.LineChart;
                chart.XLabels = new[] { "10月", "11月" };
                chart.Series = new[] { new ChartRenderer.ChartSeries { Label = "現金", Points = new[] { new ChartRenderer.ChartPoint(0, 1200), new ChartRenderer.ChartPoint(1, 2500) } } };
                // A panel and bitmap only 5 pixels high check that painting at a very small height
                // does not throw.
                using (Panel panel = new Panel { Width = 400, Height = 5 })
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(400, 5))
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
                {
                    PaintEventArgs paint = new PaintEventArgs(graphics, new System.Drawing.Rectangle(0, 0, 400, 5));
                    chart.PaintChart(panel, paint);
                    System.Drawing.Image first = CanvasImage.Of(chart.Canvas);
                    chart.PaintChart(panel, paint);
                    // The second paint must dispose the previous canvas image, and reading Width
                    // of a disposed GDI+ image throws ArgumentException.
                    Assert.Throws<ArgumentException>(() => first.Width);
                }
            }
            finally
            {
                Ui.Close(form);
            }
        }

        // 日記検索: 先頭から検索で最初の日記、下検索で次の日記に移る
        [Fact]
        public void DiarySearchFindsDiaryText()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            int first = form.ToCalendarDayIndex(new DateTime(2026, 10, 5));
            // 23 November has no entry in this ledger but still has a calendar row, and the diary
            // texts are written straight into Terms[0].
            int second = form.ToCalendarDayIndex(new DateTime(2026, 11, 23));
            try
            {
                form.CalendarRows[first].Terms[0] = "公園で昼食";
                form.CalendarRows[second].Terms[0] = "公園を散歩";
                form.Activate();
                form.MainTabs.SelectedIndex = 1;
                Ui.Pump();
                form.ShowSearchPanel(null, EventArgs.Empty);
                Ui.Pump();
                Assert.Equal("日記検索", form.SearchPanel.Text);
                form.SearchPanel.SearchComboBox.Text = "公園";
                // Searching from the start lands on the first match, 5 October; searching down
                // continues past the current row to 23 November.
                form.SearchPanel.SearchFromStartButton.PerformClick();
                Assert.Equal(first, form.CalendarGrid.CurrentCell.RowIndex);
                form.SearchPanel.SearchDownButton.PerformClick();
                Assert.Equal(second, form.CalendarGrid.CurrentCell.RowIndex);
            }
            finally
            {
                form.SearchPanel.Hide();
                Ui.Close(form);
                File.Delete(path);
            }
        }

        // 集計の「支出計」の10月のセルをダブルクリックすると10月の支出の記入だけが収支に残る
        [Fact]
        public void CellFilterJumpsToEntriesOfTotal()
        {
            string path = MakeTwoMonthLedger();
            MainForm form = Ui.Open(path);
            try
            {
                form.Activate();
                form.MainTabs.SelectedIndex = 2;
                Ui.Pump();
                DataGridView grid = form.TotalSheet;
                int row = Enumerable.Range(0, grid.Rows.Count).First(r => (string)grid[1, r].Value == "支出計");
                int column = Enumerable.Range(2, grid.Columns.Count - 2).First(c => ((string)grid[c, 0].Value).Contains("10月"));
                // 見出しのダブルクリック（行 -1）では何もしない
                Ui.Call(form, "ApplyCellFilter", grid, new DataGridViewCellEventArgs(column, -1));
                Assert.Equal(2, form.MainTabs.SelectedIndex);
                Ui.Call(form, "ApplyCellFilter", grid, new DataGridViewCellEventArgs(column, row));
                Ui.Pump();
                // Clicking a data cell switches to money tab 0 and leaves only October's
                // category-0 entries in form.Ledger.MoneyData; the memos are sorted so their order
                // does not matter.
                Assert.Equal(0, form.MainTabs.SelectedIndex);
                Assert.Equal(new[] { "昼食", "電車代" }, form.Ledger.MoneyData.Select(d => d.Memo).OrderBy(m => m));
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }
    }
}
