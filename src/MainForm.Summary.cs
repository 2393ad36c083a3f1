/*
 * Builds the summary sheet and the line chart for the household ledger, and turns clicks on the
 * sheet into record filters. The Build*Rows methods append rows to TotalSheet one section at a
 * time, after the header builder has created the columns; each appended row is paired with one
 * AddRowPosition call giving a row-type code and an item index, and ApplyCellFilter reads those
 * codes back through PendingIds and PendingOrder. Period columns start at column 2 and show
 * periods PendingIndex through PendingCount, both ends included. The line chart is drawn lazily:
 * option handlers set LineChartPending and invalidate the tab, and the paint handler does any
 * pending recalculation, option refresh and redraw in that order. IsInitializing keeps the combo
 * handlers from rebuilding while lists are being filled.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Writes the amount with thousands separators ("N0") and paints the text in ColorNegative
        /// only when the amount is below zero, so -1500 shows as "-1,500" in that colour while zero
        /// and positive amounts keep the cell's existing colour.
        /// </summary>
        private void SetCellAmount(int column, int row, long amount)
        {
            TotalSheet[column, row].Value = amount.ToString("N0");
            if (amount < 0L)
            {
                TotalSheet[column, row].Style.ForeColor = ColorNegative;
            }
        }

        /// <summary>
        /// Adds the two label columns and one column per period in the PendingIndex..PendingCount
        /// range, then one header row labelled with the period names. With PendingIndex 3 and
        /// PendingCount 5, three period columns are added, and columns 2, 3 and 4 show labels 3, 4
        /// and 5. It has to run before the other Build*Rows methods, which expect the columns to
        /// exist and a last row to be present.
        /// </summary>
        public void BuildHeaderRows(int period)
        {
            // The row count is taken before the row is added, so this is the index the new header
            // row will have.
            int row = TotalSheet.Rows.Count;
            TotalSheet.Columns.Add("", "");
            TotalSheet.Columns.Add("", "");
            // The loop bound is the number of periods shown; any loop of this shape in the file
            // uses the same count, so every section fills exactly the columns created here.
            for (int i = 0; i < PendingCount - PendingIndex + 1; i++)
            {
                TotalSheet.Columns.Add("", "");
            }
            TotalSheet.Rows.Add(1);
            // Registers the header as row type 0, which ApplyCellFilter treats as a date-only
            // filter and OnCellHoverText treats as a date-range tooltip.
            AddRowPosition(0, 0);
            // When PendingCount holds -100, the period loops above and below run zero times; the
            // header row stays blank and no column is frozen or scrolled to.
            if (PendingCount == -100)
            {
                return;
            }
            TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            for (int i = 0; i < PendingCount - PendingIndex + 1; i++)
            {
                TotalSheet[i + 2, row].Value = PeriodLabels[period][PendingIndex + i];
            }
            // Freezing column 1 keeps both label columns in view when scrolling, and scrolling to
            // the last column shows the most recent periods first.
            TotalSheet.Columns[1].Frozen = true;
            TotalSheet.FirstDisplayedScrollingColumnIndex = TotalSheet.Columns.Count - 1;
        }

        /// <summary>
        /// Appends three rows under the header: the first gets IncomeTotals, the second
        /// ExpenseTotals, and the third the difference ExpenseTotals minus IncomeTotals, per period
        /// column. For a period with IncomeTotals 80,000 and ExpenseTotals 65,000, the third row
        /// shows -15,000 in ColorNegative.
        /// </summary>
        public void BuildTotalRows(int period)
        {
            int row = TotalSheet.Rows.Count;
            // The one-pixel divider goes under the current last row, so it separates the previous
            // section from the rows added here.
            TotalSheet.Rows[TotalSheet.Rows.Count - 1].DividerHeight = 1;
            TotalSheet.Rows.Add(3);
            // The three rows are registered as type 1 with items 0, 1 and 2; ApplyCellFilter
            // filters on items 0 and 1 only, so clicks on the difference row do nothing.
            AddRowPosition(1, 0);
            AddRowPosition(1, 1);
            AddRowPosition(1, 2);
            TotalSheet[0, row].Value = "合計";
            TotalSheet[1, row].Value = "支出計";
            TotalSheet[1, row + 1].Value = "収入計";
            TotalSheet[1, row + 2].Value = "増減";
            // The row defaults right-align the amounts, and the two label cells are then set back
            // to left alignment individually.
            TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            TotalSheet.Rows[row + 1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            TotalSheet.Rows[row + 2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            TotalSheet[0, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TotalSheet[1, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TotalSheet[1, row + 1].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TotalSheet[1, row + 2].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            for (int i = 0; i < PendingCount - PendingIndex + 1; i++)
            {
                SetCellAmount(i + 2, row, IncomeTotals[period][PendingIndex + i]);
                SetCellAmount(i + 2, row + 1, ExpenseTotals[period][PendingIndex + i]);
                SetCellAmount(i + 2, row + 2, ExpenseTotals[period][PendingIndex + i] - IncomeTotals[period][PendingIndex + i]);
            }
        }

        /// <summary>
        /// Adds one row per account in AccountOrder[0] order, then a row for entries with no
        /// account and a total-balance row. For each it shows AccountTotals for the shown periods.
        /// With three accounts, i runs 0 to 4: 0–2 map through AccountOrder, 3 is the "(未入力)" row
        /// and 4 is the "残高合計" row. When HideEmptyRows is set, a row is skipped unless some shown
        /// period has a nonzero total for it. The total-balance row is always kept.
        /// </summary>
        public void BuildBalanceRows(int period)
        {
            TotalSheet.Rows[TotalSheet.Rows.Count - 1].DividerHeight = 1;
            int firstRow = -1;
            // The extra two iterations use the loop index itself as the account column, so
            // AccountTotals must have Count + 2 columns for the two synthetic rows.
            for (int i = 0; i < Ledger.AddInfoData[0].Count + 2; i++)
            {
                int account;
                if (i >= Ledger.AddInfoData[0].Count)
                {
                    account = i;
                }
                else
                {
                    account = AccountOrder[0][i];
                }
                // Marks each account column that has a nonzero total in any shown period; only
                // hasValue[account] is read for the current row.
                bool[] hasValue = new bool[AccountTotals[period].GetLength(1)];
                for (int j = 0; j < hasValue.Length; j++)
                {
                    for (int k = PendingIndex; k <= PendingCount; k++)
                    {
                        if (AccountTotals[period][k, j] != 0L)
                        {
                            hasValue[j] = true;
                        }
                    }
                }
                if (account == Ledger.AddInfoData[0].Count + 1 || !HideEmptyRows || hasValue[account])
                {
                    TotalSheet.Rows.Add(1);
                    int row = TotalSheet.Rows.Count - 1;
                    // The first row actually emitted gets the section title in column 0. This is
                    // tracked because hidden rows mean the first account may not be the first row.
                    if (firstRow == -1)
                    {
                        firstRow = row;
                    }
                    if (account == Ledger.AddInfoData[0].Count + 1)
                    {
                        TotalSheet[1, row].Value = "残高合計";
                    }
                    else if (account == Ledger.AddInfoData[0].Count)
                    {
                        TotalSheet[1, row].Value = "(未入力)";
                    }
                    else
                    {
                        TotalSheet[1, row].Value = Ledger.AddInfoList[0][account];
                    }
                    for (int k = 0; k < PendingCount - PendingIndex + 1; k++)
                    {
                        SetCellAmount(k + 2, row, AccountTotals[period][PendingIndex + k, account]);
                    }
                    // Row type 2 with the account column index; ApplyCellFilter filters on the
                    // account for indices up to Count, which covers the "(未入力)" row but not the
                    // total-balance row.
                    AddRowPosition(2, account);
                    TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    TotalSheet[0, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    TotalSheet[1, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            // When every row was hidden, no title is written and the section leaves no rows.
            if (firstRow != -1)
            {
                TotalSheet[0, firstRow].Value = "残高";
            }
        }

        /// <summary>
        /// Adds one row per category in CategoryNodeIds order. Each name is indented two spaces per
        /// tree level. The amounts come from CategoryTotals when IncludeSubcategories is set and
        /// from BalanceMatrix otherwise. An amount is shown in ColorNegative when it exceeds the
        /// category budget scaled by ConvertToMonthlyAmount for this period type. A budget of zero
        /// means no budget, so such rows are never coloured.
        /// </summary>
        public void BuildCategoryRows(int period)
        {
            TotalSheet.Rows[TotalSheet.Rows.Count - 1].DividerHeight = 1;
            int firstRow = -1;
            for (int i = 0; i < Ledger.CategoryData.Count; i++)
            {
                int category = CategoryNodeIds[i];
                // The same source switch as the displayed amounts decides whether a row counts as
                // empty, so HideEmptyRows hides exactly the rows that would show only zeros.
                bool[] hasValue = new bool[CategoryTotals[period].GetLength(1)];
                for (int j = 0; j < hasValue.Length; j++)
                {
                    for (int k = PendingIndex; k <= PendingCount; k++)
                    {
                        long amount;
                        if (IncludeSubcategories)
                        {
                            amount = CategoryTotals[period][k, j];
                        }
                        else
                        {
                            amount = BalanceMatrix[period][k, j];
                        }
                        if (amount != 0L)
                        {
                            hasValue[j] = true;
                        }
                    }
                }
                if (!HideEmptyRows || hasValue[category])
                {
                    // The budget is indexed by the category node id, not by the loop position,
                    // matching the totals columns.
                    long budget = ConvertToMonthlyAmount(period, Ledger.CategoryData[category].Budget);
                    TotalSheet.Rows.Add(1);
                    int row = TotalSheet.Rows.Count - 1;
                    if (firstRow == -1)
                    {
                        firstRow = row;
                    }
                    // The indent is plain spaces; OnCellHoverText strips all spaces from the
                    // label, so the status text shows the bare name.
                    string indent = "";
                    for (int level = 0; level < Ledger.CategoryNode[category].Level; level++)
                    {
                        indent += "  ";
                    }
                    TotalSheet[1, row].Value = indent + Ledger.CategoryNode[category].Text;
                    for (int k = 0; k < PendingCount - PendingIndex + 1; k++)
                    {
                        long amount;
                        if (IncludeSubcategories)
                        {
                            amount = CategoryTotals[period][PendingIndex + k, category];
                        }
                        else
                        {
                            amount = BalanceMatrix[period][PendingIndex + k, category];
                        }
                        TotalSheet[k + 2, row].Value = amount.ToString("N0");
                        // The comparison is strict: an amount equal to the budget keeps the
                        // default colour.
                        if (amount > budget && budget != 0L)
                        {
                            TotalSheet[k + 2, row].Style.ForeColor = ColorNegative;
                        }
                    }
                    // Row type 3 carries the category id, which ApplyCellFilter passes to
                    // FilterRecords as a short.
                    AddRowPosition(3, category);
                    TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    TotalSheet[0, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    TotalSheet[1, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            if (firstRow != -1)
            {
                TotalSheet[0, firstRow].Value = "分類";
            }
        }

        /// <summary>
        /// Builds two sections for one additional-information column: outflow totals from
        /// AddInfoOutflowTotals, then inflow totals from AddInfoInflowTotals. Each section has one
        /// row per entry in AccountOrder[infoIndex] order plus a final "(未入力)" row at index Count.
        /// Outflow rows are coloured against the entry budget; inflow rows are never coloured. The
        /// section title is the column name from ColumnDefinitions[infoIndex + 6]. Index 0 gets a
        /// different pair of suffixes than the other columns.
        /// </summary>
        public void BuildAccountRows(int infoIndex, int period)
        {
            TotalSheet.Rows[TotalSheet.Rows.Count - 1].DividerHeight = 1;
            int firstRow = -1;
            for (int i = 0; i < Ledger.AddInfoData[infoIndex].Count + 1; i++)
            {
                int item;
                if (i == Ledger.AddInfoData[infoIndex].Count)
                {
                    item = i;
                }
                else
                {
                    item = AccountOrder[infoIndex][i];
                }
                bool[] hasValue = new bool[AddInfoOutflowTotals[period][infoIndex].GetLength(1)];
                for (int j = 0; j < hasValue.Length; j++)
                {
                    for (int k = PendingIndex; k <= PendingCount; k++)
                    {
                        if (AddInfoOutflowTotals[period][infoIndex][k, j] != 0L)
                        {
                            hasValue[j] = true;
                        }
                    }
                }
                if (!HideEmptyRows || hasValue[item])
                {
                    // The "(未入力)" row has no budget, and leaving budget at zero keeps that row
                    // uncoloured.
                    long budget = 0L;
                    if (item != Ledger.AddInfoData[infoIndex].Count)
                    {
                        budget = ConvertToMonthlyAmount(period, Ledger.AddInfoData[infoIndex][item].Budget);
                    }
                    TotalSheet.Rows.Add(1);
                    int row = TotalSheet.Rows.Count - 1;
                    if (firstRow == -1)
                    {
                        firstRow = row;
                    }
                    if (item == Ledger.AddInfoData[infoIndex].Count)
                    {
                        TotalSheet[1, row].Value = "(未入力)";
                    }
                    else
                    {
                        TotalSheet[1, row].Value = Ledger.AddInfoList[infoIndex][item];
                    }
                    for (int k = 0; k < PendingCount - PendingIndex + 1; k++)
                    {
                        TotalSheet[k + 2, row].Value = AddInfoOutflowTotals[period][infoIndex][PendingIndex + k, item].ToString("N0");
                        if (AddInfoOutflowTotals[period][infoIndex][PendingIndex + k, item] > budget && budget != 0L)
                        {
                            TotalSheet[k + 2, row].Style.ForeColor = ColorNegative;
                        }
                    }
                    // Outflow rows use type 4 + 2·infoIndex and inflow rows 5 + 2·infoIndex.
                    // ApplyCellFilter recovers both parts: type 7 gives infoIndex (7-4)/2 = 1 and
                    // direction (7-4)%2 = 1.
                    AddRowPosition(4 + infoIndex * 2, item);
                    TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    TotalSheet[0, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    TotalSheet[1, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            if (firstRow != -1)
            {
                if (infoIndex == 0)
                {
                    TotalSheet[0, firstRow].Value = ColumnDefinitions[infoIndex + 6].Name + "(出金)";
                }
                else
                {
                    TotalSheet[0, firstRow].Value = ColumnDefinitions[infoIndex + 6].Name + "(支出)";
                }
            }
            // A second divider marks the boundary before the inflow section. If the outflow
            // section emitted no rows, it lands on the previous section's last row.
            TotalSheet.Rows[TotalSheet.Rows.Count - 1].DividerHeight = 1;
            firstRow = -1;
            for (int i = 0; i < Ledger.AddInfoData[infoIndex].Count + 1; i++)
            {
                int item;
                if (i == Ledger.AddInfoData[infoIndex].Count)
                {
                    item = i;
                }
                else
                {
                    item = AccountOrder[infoIndex][i];
                }
                // The inflow section repeats the outflow logic on the inflow arrays, with its own
                // emptiness test, so the two sections can hide different entries.
                bool[] hasValue = new bool[AddInfoInflowTotals[period][infoIndex].GetLength(1)];
                for (int j = 0; j < hasValue.Length; j++)
                {
                    for (int k = PendingIndex; k <= PendingCount; k++)
                    {
                        if (AddInfoInflowTotals[period][infoIndex][k, j] != 0L)
                        {
                            hasValue[j] = true;
                        }
                    }
                }
                if (!HideEmptyRows || hasValue[item])
                {
                    TotalSheet.Rows.Add(1);
                    int row = TotalSheet.Rows.Count - 1;
                    if (firstRow == -1)
                    {
                        firstRow = row;
                    }
                    if (item == Ledger.AddInfoData[infoIndex].Count)
                    {
                        TotalSheet[1, row].Value = "(未入力)";
                    }
                    else
                    {
                        TotalSheet[1, row].Value = Ledger.AddInfoList[infoIndex][item];
                    }
                    for (int k = 0; k < PendingCount - PendingIndex + 1; k++)
                    {
                        TotalSheet[k + 2, row].Value = AddInfoInflowTotals[period][infoIndex][PendingIndex + k, item].ToString("N0");
                    }
                    AddRowPosition(5 + infoIndex * 2, item);
                    TotalSheet.Rows[row].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    TotalSheet[0, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    TotalSheet[1, row].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                }
            }
            if (firstRow != -1)
            {
                if (infoIndex == 0)
                {
                    TotalSheet[0, firstRow].Value = ColumnDefinitions[infoIndex + 6].Name + "(入金)";
                    // The early return skips the general suffix for column 0; the other columns
                    // fall through to it.
                    return;
                }
                TotalSheet[0, firstRow].Value = ColumnDefinitions[infoIndex + 6].Name + "(収入)";
            }
        }

        /// <summary>
        /// Sets each label column to the width of its own widest text, and gives all period columns
        /// one shared width equal to the widest text found in any of them, so the period columns
        /// stay uniform. In each case the width is MeasureLabel's Width after assigning the cell
        /// text in BaseFont, plus 4 pixels.
        /// </summary>
        private void AutoSizeColumns()
        {
            MeasureLabel.Font = BaseFont;
            int maxWidth;
            for (int column = 0; column <= 1; column++)
            {
                // The maximum is reset for each label column, but for the period columns it is
                // reset once before the loop, which is what makes their width common.
                maxWidth = 0;
                for (int row = 0; row < TotalSheet.Rows.Count; row++)
                {
                    MeasureLabel.Text = (string)TotalSheet[column, row].Value;
                    if (MeasureLabel.Width > maxWidth)
                    {
                        maxWidth = MeasureLabel.Width;
                    }
                }
                TotalSheet.Columns[column].Width = maxWidth + 4;
            }
            maxWidth = 0;
            for (int column = 2; column < TotalSheet.Columns.Count; column++)
            {
                for (int row = 0; row < TotalSheet.Rows.Count; row++)
                {
                    MeasureLabel.Text = (string)TotalSheet[column, row].Value;
                    if (MeasureLabel.Width > maxWidth)
                    {
                        maxWidth = MeasureLabel.Width;
                    }
                }
            }
            for (int column = 2; column < TotalSheet.Columns.Count; column++)
            {
                TotalSheet.Columns[column].Width = maxWidth + 4;
            }
        }

        /// <summary>
        /// Enables the year and month pickers according to the period type: index 0 uses both,
        /// index 1 only the year, and any other index neither.
        /// </summary>
        private void UpdateScopeEnabled()
        {
            switch (TotalPeriodCombo.SelectedIndex)
            {
                case 0:
                    TotalYearCombo.Enabled = true;
                    TotalMonthCombo.Enabled = true;
                    return;
                case 1:
                    TotalYearCombo.Enabled = true;
                    TotalMonthCombo.Enabled = false;
                    return;
                default:
                    TotalYearCombo.Enabled = false;
                    TotalMonthCombo.Enabled = false;
                    return;
            }
        }

        /// <summary>
        /// The enabled state is updated even during initialization; only the grid rebuild is held
        /// back while IsInitializing is set.
        /// </summary>
        private void OnPeriodChanged(object sender, EventArgs e)
        {
            UpdateScopeEnabled();
            if (!IsInitializing)
            {
                RebuildSummaryGrid();
            }
        }

        private void OnIntervalChanged(object sender, EventArgs e)
        {
            if (!IsInitializing)
            {
                RebuildSummaryGrid();
            }
        }

        private void OnFromMonthChanged(object sender, EventArgs e)
        {
            if (!IsInitializing)
            {
                RebuildSummaryGrid();
            }
        }

        /// <summary>
        /// Swallows every key whose full KeyData, including modifier bits, is not in AllowedKeys.
        /// Shift+A and A are therefore separate entries.
        /// </summary>
        private void OnKeyDownFilter(object sender, KeyEventArgs e)
        {
            if (AllowedKeys.IndexOf(e.KeyData) != -1)
            {
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Turns a click on a summary cell into a FilterRecords call for the records behind that
        /// cell, then shows the filtered money tab. The row's type and item come from PendingIds
        /// and PendingOrder. Clicks on a period column narrow the dates to that period. Clicks on
        /// column 1 pass DateTime.MaxValue for both dates, the same value used for every argument
        /// the cell does not narrow. Column 0 and any cell with no matching case leave the records
        /// alone.
        /// </summary>
        private void ApplyCellFilter(object sender, DataGridViewCellEventArgs e)
        {
            int column = e.ColumnIndex;
            int row = e.RowIndex;
            // Negative row indices are the column header, which has no row type.
            if (row < 0)
            {
                return;
            }
            int rowType = PendingIds[row];
            int itemIndex = PendingOrder[row];
            DateTime startDate;
            if (column >= 2)
            {
                // A period column covers its start date up to the day before the next period's
                // start. With PendingIndex 3 and column 4 the period is 5: from
                // PeriodStarts[sel][5] through PeriodStarts[sel][6] minus one day. PeriodStarts
                // therefore needs one more entry than the last shown period.
                startDate = PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column - 2];
            }
            else
            {
                startDate = DateTime.MaxValue;
            }
            DateTime endDate;
            if (column >= 2)
            {
                endDate = PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column - 1].AddDays(-1d);
            }
            else
            {
                endDate = DateTime.MaxValue;
            }
            // One slot per additional-information column, all set to short.MaxValue. A case below
            // overwrites at most one slot with the clicked entry.
            short[] addInfoFilter = new short[Ledger.AddInfoData.Count];
            for (int i = 0; i < addInfoFilter.Length; i++)
            {
                addInfoFilter[i] = short.MaxValue;
            }
            bool filtered = false;
            // Header cells narrow only by date, and only on period columns.
            if (rowType == 0 && column >= 2)
            {
                FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, short.MaxValue, null, addInfoFilter, -1);
                filtered = true;
            }
            else if (rowType == 1)
            {
                // Items 0 and 1 of the totals section pass 0 or 1 as the fifth argument; item 2,
                // the difference row, matches no branch and so never filters.
                if (column == 1)
                {
                    if (itemIndex == 0)
                    {
                        FilterRecords(DateTime.MaxValue, DateTime.MaxValue, long.MaxValue, long.MaxValue, 0, null, addInfoFilter, -1);
                        filtered = true;
                    }
                    else if (itemIndex == 1)
                    {
                        FilterRecords(DateTime.MaxValue, DateTime.MaxValue, long.MaxValue, long.MaxValue, 1, null, addInfoFilter, -1);
                        filtered = true;
                    }
                }
                else if (column >= 2)
                {
                    if (itemIndex == 0)
                    {
                        FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, 0, null, addInfoFilter, -1);
                        filtered = true;
                    }
                    else if (itemIndex == 1)
                    {
                        FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, 1, null, addInfoFilter, -1);
                        filtered = true;
                    }
                }
            }
            else if (rowType == 2)
            {
                // The test admits account indices up to and including Count, so the "(未入力)" row
                // filters on index Count and the total-balance row at Count + 1 is skipped.
                if (itemIndex <= Ledger.AddInfoData[0].Count)
                {
                    addInfoFilter[0] = (short)itemIndex;
                    if (column == 1)
                    {
                        FilterRecords(DateTime.MaxValue, DateTime.MaxValue, long.MaxValue, long.MaxValue, short.MaxValue, null, addInfoFilter, -1);
                        filtered = true;
                    }
                    else if (column >= 2)
                    {
                        FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, short.MaxValue, null, addInfoFilter, -1);
                        filtered = true;
                    }
                }
            }
            else if (rowType == 3)
            {
                if (column == 1)
                {
                    FilterRecords(DateTime.MaxValue, DateTime.MaxValue, long.MaxValue, long.MaxValue, (short)itemIndex, null, addInfoFilter, -1);
                    filtered = true;
                }
                else if (column >= 2)
                {
                    FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, (short)itemIndex, null, addInfoFilter, -1);
                    filtered = true;
                }
            }
            else if (rowType >= 4)
            {
                // Decodes the type codes written by BuildAccountRows: even offsets from 4 are
                // outflow (direction 0) and odd offsets inflow (direction 1), both passed as the
                // last FilterRecords argument.
                int infoIndex = (rowType - 4) / 2;
                int direction = (rowType - 4) % 2;
                addInfoFilter[infoIndex] = (short)itemIndex;
                if (column == 1)
                {
                    FilterRecords(DateTime.MaxValue, DateTime.MaxValue, long.MaxValue, long.MaxValue, short.MaxValue, null, addInfoFilter, direction);
                    filtered = true;
                }
                else if (column >= 2)
                {
                    FilterRecords(startDate, endDate, long.MaxValue, long.MaxValue, short.MaxValue, null, addInfoFilter, direction);
                    filtered = true;
                }
            }
            if (!filtered)
            {
                return;
            }
            // When Ledger.MoneyData is empty after FilterRecords, the records are restored, the
            // clicked cell is reselected and a message is shown.
            if (Ledger.MoneyData.Count == 0)
            {
                RestoreFilteredRecords();
                TotalSheet.CurrentCell = TotalSheet[column, row];
                Calculator.MessageDialogs.ShowInformation("指定セルに適合する記入行はありませんでした。フィルタを適用しません。");
                return;
            }
            // When PendingMoneyData is empty, the money tab keeps its plain title and the grid is
            // refilled, but the view stays on the summary with a message instead of switching
            // tabs.
            if (PendingMoneyData.Count == 0)
            {
                MoneyTab.Text = "収支";
                MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
                MoneyGrid.Refresh();
                ApplyDayStyles();
                TotalSheet.CurrentCell = TotalSheet[column, row];
                Calculator.MessageDialogs.ShowInformation("フィルタされた行はありませんでした。");
                return;
            }
            // On success the tab title marks the filter. CaptureCurrentCell runs before switching
            // to tab 0, and the selection moves to column 1 of the grid's last row.
            MoneyTab.Text = "収支(フィルタ適用)";
            MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
            MoneyGrid.Refresh();
            ApplyDayStyles();
            CaptureCurrentCell();
            MainTabs.SelectedIndex = 0;
            MoneyGrid.CurrentCell = MoneyGrid[1, MoneyGrid.Rows.Count - 1];
        }

        /// <summary>
        /// Shows hover text in the status bar. On the header row it gives the period date or date
        /// range. On other rows it gives the label, without spaces, followed by the cell's text.
        /// Columns are shifted by two, so -1 means the label column 1 and anything below it means
        /// column 0 or the row header, which clear the text to a single space.
        /// </summary>
        private void OnCellHoverText(object sender, DataGridViewCellEventArgs e)
        {
            int column = e.ColumnIndex - 2;
            int row = e.RowIndex;
            if (column < -1 || row < 0)
            {
                ShowStatusText(" ", true);
                return;
            }
            string text = "";
            if (PendingIds[row] == 0)
            {
                if (column >= 0)
                {
                    // Period type 0 shows a single date. The other types show start - end and the
                    // length in days, where end is the next start minus one day. A period from
                    // April 1 to the next start of May 1 reads "…4月1日(…) - …4月30日(…)   30日間".
                    if (TotalPeriodCombo.SelectedIndex == 0)
                    {
                        // PendingTitle is put in front of the month-day format and formatted with
                        // Culture, so the weekday name in "(ddd)" follows that culture.
                        text += PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column].ToString(PendingTitle + "M月d日(ddd)", Culture);
                    }
                    else
                    {
                        text = text + PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column].ToString(PendingTitle + "M月d日(ddd)", Culture) + " - ";
                        text += PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column + 1].AddDays(-1d).ToString(PendingTitle + "M月d日(ddd)   ", Culture);
                        TimeSpan span = PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column + 1] - PeriodStarts[TotalPeriodCombo.SelectedIndex][PendingIndex + column];
                        text = text + span.Days.ToString() + "日間";
                    }
                }
                else
                {
                    text = null;
                }
            }
            else if (column >= 0)
            {
                // Column e.ColumnIndex is used directly here, since column was shifted by two; the
                // label is read from column 1 with its indent spaces removed.
                text = text + ((string)TotalSheet[1, row].Value).Replace(" ", "") + " " + (string)TotalSheet[e.ColumnIndex, row].Value;
            }
            else if (column == -1)
            {
                text += ((string)TotalSheet[1, row].Value).Replace(" ", "");
            }
            else
            {
                text = null;
            }
            ShowStatusText(text, true);
        }

        /// <summary>
        /// Does pending work in a fixed order: totals are recalculated, then the option lists are
        /// rebuilt, then the chart is redrawn. Each flag is cleared after its step. When no redraw
        /// is pending, DrawCanvas repaints from what LineChart already holds, so ordinary repaints
        /// skip the rebuild.
        /// </summary>
        private void OnLineGraphPaint(object sender, PaintEventArgs e)
        {
            if (TotalsPending)
            {
                RecalculateTotals();
                TotalsPending = false;
            }
            if (ListRebuildPending)
            {
                RefreshLineOptions();
                ListRebuildPending = false;
            }
            if (LineChartPending)
            {
                DrawLineChart(sender, e);
                LineChartPending = false;
                return;
            }
            LineChart.DrawCanvas(e);
        }

        /// <summary>
        /// Refreshes the line-chart option controls and, in LineOptionsMode 0 or 1, rebuilds the
        /// item lists in GridValues. Mode 0 restores the saved checkbox values and keeps the
        /// existing LineItemChecks. Mode 1 applies defaults and builds new LineItemChecks with one
        /// item pre-checked per kind. Both end in mode 2, where later calls only refresh the
        /// combos. IsInitializing is forced on and then restored to its previous value, so the
        /// change handlers stay quiet and a nested call does not clear an outer caller's flag.
        /// </summary>
        public void RefreshLineOptions()
        {
            bool wasInitializing = IsInitializing;
            IsInitializing = true;
            // The year format uses the era form "ggyy年" when UseEraYear is set and the four-digit
            // year otherwise; the year-month-day format is built from it.
            if (UseEraYear)
            {
                YearFormat = "ggyy年";
            }
            else
            {
                YearFormat = "yyyy年";
            }
            YearMonthDayFormat = YearFormat + "M月d日";
            // Each combo's selection is read before its items are replaced and put back
            // afterwards. The last argument of RestoreComboIndex differs per combo: 2 for the
            // interval, 0 for the start, the last item for the end, and 1 for the kind.
            ReadComboIndex(LineOptionsMode, ref LinePeriodIndex, LinePeriodCombo);
            RestoreComboIndex(LineOptionsMode, ref LinePeriodIndex, LinePeriodCombo, 2);
            ReadComboIndex(LineOptionsMode, ref LineStartIndex, LineStartCombo);
            ReadComboIndex(LineOptionsMode, ref LineEndIndex, LineEndCombo);
            LineStartCombo.Items.Clear();
            LineEndCombo.Items.Clear();
            // Both month pickers list PeriodLabels[2]. DrawLineChart uses their indices as month
            // offsets from EarliestDate, so the two lists must share that order.
            LineStartCombo.Items.AddRange(PeriodLabels[2]);
            LineEndCombo.Items.AddRange(PeriodLabels[2]);
            RestoreComboIndex(LineOptionsMode, ref LineStartIndex, LineStartCombo, 0);
            RestoreComboIndex(LineOptionsMode, ref LineEndIndex, LineEndCombo, LineEndCombo.Items.Count - 1);
            ReadComboIndex(LineOptionsMode, ref LineKindIndex, LineKindCombo);
            LineKindCombo.Items.Clear();
            // Kind 0 is account balance and kind 1 categories. Each ColumnDefinitions entry from
            // index 6 on adds one more kind. As a result, kind k ≥ 2 maps to
            // additional-information index k - 2, which is how RefreshLineItems and DrawLineChart
            // index GridValues and the totals.
            LineKindCombo.Items.Add("口座残高");
            LineKindCombo.Items.Add("分類");
            for (int i = 6; i < ColumnDefinitions.Count; i++)
            {
                LineKindCombo.Items.Add(ColumnDefinitions[i].Name);
            }
            RestoreComboIndex(LineOptionsMode, ref LineKindIndex, LineKindCombo, 1);
            if (LineOptionsMode == 0)
            {
                LineTotalCheck.Checked = LineTotalChecked;
                LineBudgetCheck.Checked = LineBudgetChecked;
                LineMarkerCheck.Checked = LineMarkerChecked;
                LineXScaleCheck.Checked = LineXScaleChecked;
                LineYScaleCheck.Checked = LineYScaleChecked;
            }
            else if (LineOptionsMode == 1)
            {
                LineTotalCheck.Checked = false;
                LineBudgetCheck.Checked = false;
                LineMarkerCheck.Checked = true;
                LineXScaleCheck.Checked = true;
                LineYScaleCheck.Checked = true;
            }
            if (LineOptionsMode == 0 || LineOptionsMode == 1)
            {
                // GridValues has one list per kind, and in mode 1 LineItemChecks is reallocated to
                // match. In mode 0 the old LineItemChecks is kept, so each of its rows must be no
                // longer than the matching GridValues row for RefreshLineItems to work.
                GridValues = new string[Ledger.AddInfoData.Count + 2][];
                if (LineOptionsMode == 1)
                {
                    LineItemChecks = new bool[Ledger.AddInfoData.Count + 2][];
                }
                int count = Ledger.AddInfoList[0].Count;
                // The account list is ordered accounts, then "(未入力)" at count, then "残高合計" at
                // count + 1. This matches the index rule in DrawLineChart, where items ≥ Count are
                // used as they are. The default check is the total-balance entry.
                GridValues[0] = new string[count + 2];
                if (LineOptionsMode == 1)
                {
                    LineItemChecks[0] = new bool[count + 2];
                }
                for (int i = 0; i < count; i++)
                {
                    GridValues[0][i] = Ledger.AddInfoList[0][AccountOrder[0][i]];
                }
                GridValues[0][count] = "(未入力)";
                GridValues[0][count + 1] = "残高合計";
                if (LineOptionsMode == 1)
                {
                    LineItemChecks[0][count + 1] = true;
                }
                count = Ledger.CategoryNode.Count;
                GridValues[1] = new string[count];
                if (LineOptionsMode == 1)
                {
                    LineItemChecks[1] = new bool[count];
                    LineItemChecks[1][0] = true;
                }
                for (int i = 0; i < Ledger.CategoryNode.Count; i++)
                {
                    // Category items follow CategoryNodeIds order, and DrawLineChart maps a
                    // checked index back through the same array.
                    GridValues[1][i] = Ledger.CategoryNode[CategoryNodeIds[i]].Text;
                }
                for (int info = 0; info < Ledger.AddInfoData.Count; info++)
                {
                    string outLabel, inLabel;
                    if (info == 0)
                    {
                        outLabel = "出金 ";
                        inLabel = "入金 ";
                    }
                    else
                    {
                        outLabel = "支出 ";
                        inLabel = "収入 ";
                    }
                    count = Ledger.AddInfoData[info].Count;
                    // Each additional-information list holds outflows then inflows. With three
                    // entries the length is 8: 0–2 outflow, 3 outflow "(未入力)", 4–6 inflow, 7
                    // inflow "(未入力)". DrawLineChart treats any index above count as inflow and
                    // subtracts count + 1.
                    GridValues[info + 2] = new string[count * 2 + 2];
                    if (LineOptionsMode == 1)
                    {
                        LineItemChecks[info + 2] = new bool[count * 2 + 2];
                    }
                    for (int i = 0; i < count; i++)
                    {
                        int item = AccountOrder[info][i];
                        GridValues[info + 2][i] = outLabel + Ledger.AddInfoList[info][item];
                        GridValues[info + 2][i + count + 1] = inLabel + Ledger.AddInfoList[info][item];
                    }
                    GridValues[info + 2][count] = outLabel + "(未入力)";
                    GridValues[info + 2][count * 2 + 1] = inLabel + "(未入力)";
                    if (LineOptionsMode == 1)
                    {
                        LineItemChecks[info + 2][0] = true;
                    }
                }
            }
            // From here on the line handlers count as user changes and call MarkChangedAndLog.
            LineOptionsMode = 2;
            RefreshLineItems();
            IsInitializing = wasInitializing;
        }

        /// <summary>
        /// Fills LineItemList with the GridValues list for the selected kind and reapplies the
        /// stored checks by position. For account balance (kind 0), the cumulative and budget
        /// checkboxes are disabled.
        /// </summary>
        public void RefreshLineItems()
        {
            LineItemList.Items.Clear();
            int view = LineKindCombo.SelectedIndex;
            LineItemList.Items.AddRange(GridValues[view]);
            for (int i = 0; i < LineItemChecks[view].Length; i++)
            {
                LineItemList.SetItemChecked(i, LineItemChecks[view][i]);
            }
            LineTotalCheck.Enabled = !(LineKindCombo.SelectedIndex == 0);
            LineBudgetCheck.Enabled = !(LineKindCombo.SelectedIndex == 0);
        }

        /// <summary>
        /// Builds the chart series for the checked items and paints them. The selected start and
        /// end months become date bounds for the chosen interval, and those bounds become band
        /// indices through FindDateBand. Then one series of pointCount values is added per checked
        /// item, optionally as running sums. Finally, dotted budget lines are appended.
        /// </summary>
        public void DrawLineChart(object sender, PaintEventArgs e)
        {
            DateTime fromDate, toDate;
            int interval = LinePeriodCombo.SelectedIndex;
            // The start and end pickers are month offsets from EarliestDate; index 5 is five
            // months after it.
            DateTime fromMonth = EarliestDate.AddMonths(LineStartCombo.SelectedIndex);
            DateTime toMonth = EarliestDate.AddMonths(LineEndCombo.SelectedIndex);
            int fromYear = fromMonth.Year;
            int toYear = toMonth.Year;
            int fromMonthIndex = fromMonth.Month - 1;
            int toMonthIndex = toMonth.Month - 1;
            // Intervals 0–2 snap to month boundaries, 3 to quarters (month index / 3), 4 to halves
            // (month index / 6), and any higher index to years. toDate is always the last day of
            // the unit holding the end month: for a quarter starting in July, it is the start plus
            // three months minus one day.
            if (interval == 0 || interval == 1 || interval == 2)
            {
                fromDate = Calculator.PeriodCalculator.GetMonthStart(fromYear, fromMonthIndex);
                DateTime lastStart = Calculator.PeriodCalculator.GetMonthStart(toYear, toMonthIndex);
                toDate = lastStart.AddMonths(1).AddDays(-1d);
            }
            else if (interval == 3)
            {
                fromDate = Calculator.PeriodCalculator.GetQuarterStart(fromYear, fromMonthIndex / 3);
                DateTime lastStart = Calculator.PeriodCalculator.GetQuarterStart(toYear, toMonthIndex / 3);
                toDate = lastStart.AddMonths(3).AddDays(-1d);
            }
            else if (interval == 4)
            {
                fromDate = Calculator.PeriodCalculator.GetHalfStart(fromYear, fromMonthIndex / 6);
                DateTime lastStart = Calculator.PeriodCalculator.GetHalfStart(toYear, toMonthIndex / 6);
                toDate = lastStart.AddMonths(6).AddDays(-1d);
            }
            else
            {
                fromDate = Calculator.PeriodCalculator.GetYearStart(fromYear);
                DateTime lastStart = Calculator.PeriodCalculator.GetYearStart(toYear);
                toDate = lastStart.AddYears(1).AddDays(-1d);
            }
            int firstBand = FindDateBand(interval, fromDate);
            int lastBand = FindDateBand(interval, toDate);
            // FindDateBand results of -1 are clamped to band 0 and -2 to
            // PeriodStarts[interval].Length - 2, the last band that has a following start date.
            if (firstBand == -1)
            {
                firstBand = 0;
            }
            if (firstBand == -2)
            {
                firstBand = PeriodStarts[interval].Length - 2;
            }
            if (lastBand == -1)
            {
                lastBand = 0;
            }
            if (lastBand == -2)
            {
                lastBand = PeriodStarts[interval].Length - 2;
            }
            int pointCount = lastBand - firstBand + 1;
            // At least two points are needed for a line. With fewer, or with no item checked, only
            // the empty-chart message is painted.
            if (pointCount < 2 || LineItemList.CheckedIndices.Count == 0)
            {
                LineChart.PaintEmptyMessage(sender, e);
                return;
            }
            LineChart.XLabels = new string[pointCount];
            for (int i = 0; i < pointCount; i++)
            {
                LineChart.XLabels[i] = PeriodLabels[interval][i + firstBand];
            }
            LineChart.Series = new ChartRenderer.ChartSeries[LineItemList.CheckedIndices.Count];
            for (int s = 0; s < LineChart.Series.Length; s++)
            {
                int item = LineItemList.CheckedIndices[s];
                LineChart.Series[s] = new ChartRenderer.ChartSeries();
                LineChart.Series[s].Label = (string)LineItemList.Items[LineItemList.CheckedIndices[s]];
                // The colour is chosen by the item's position in the list, modulo the palette
                // size, not by its rank among the checked items.
                LineChart.Series[s].Color = ColorPalette[item % ColorPalette.Length];
                LineChart.Series[s].Points = new ChartRenderer.ChartPoint[pointCount];
                if (LineKindCombo.SelectedIndex == 0)
                {
                    int account;
                    // Indices at or past the account count are the "(未入力)" and total-balance
                    // entries, used directly as AccountTotals columns, as in BuildBalanceRows.
                    if (item >= Ledger.AddInfoData[0].Count)
                    {
                        account = item;
                    }
                    else
                    {
                        account = AccountOrder[0][item];
                    }
                    for (int i = 0; i < LineChart.Series[s].Points.Length; i++)
                    {
                        LineChart.Series[s].Points[i] = new ChartRenderer.ChartPoint(i, AccountTotals[interval][firstBand + i, account]);
                    }
                }
                else if (LineKindCombo.SelectedIndex == 1)
                {
                    int category = CategoryNodeIds[item];
                    if (IncludeSubcategories)
                    {
                        for (int i = 0; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i] = new ChartRenderer.ChartPoint(i, CategoryTotals[interval][firstBand + i, category]);
                        }
                    }
                    else
                    {
                        for (int i = 0; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i] = new ChartRenderer.ChartPoint(i, BalanceMatrix[interval][firstBand + i, category]);
                        }
                    }
                    // Cumulative mode turns each point into a running sum: values 100, 200, 50
                    // become 100, 300, 350. Account balance series are never accumulated.
                    if (LineTotalCheck.Checked)
                    {
                        for (int i = 1; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i].Value += LineChart.Series[s].Points[i - 1].Value;
                        }
                    }
                }
                else
                {
                    int infoIndex = LineKindCombo.SelectedIndex - 2;
                    int infoCount = Ledger.AddInfoData[infoIndex].Count;
                    // Indices above infoCount belong to the inflow half of the list; for example,
                    // with infoCount 3, index 6 maps to 2 and index 7 to 3, the "(未入力)" entry.
                    // Index infoCount itself is the outflow "(未入力)" entry.
                    if (item > infoCount)
                    {
                        item = item - infoCount - 1;
                        int entry;
                        if (item == infoCount)
                        {
                            entry = infoCount;
                        }
                        else
                        {
                            entry = AccountOrder[infoIndex][item];
                        }
                        for (int i = 0; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i] = new ChartRenderer.ChartPoint(i, AddInfoInflowTotals[interval][infoIndex][firstBand + i, entry]);
                        }
                    }
                    else
                    {
                        int entry;
                        if (item == infoCount)
                        {
                            entry = infoCount;
                        }
                        else
                        {
                            entry = AccountOrder[infoIndex][item];
                        }
                        for (int i = 0; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i] = new ChartRenderer.ChartPoint(i, AddInfoOutflowTotals[interval][infoIndex][firstBand + i, entry]);
                        }
                    }
                    if (LineTotalCheck.Checked)
                    {
                        for (int i = 1; i < LineChart.Series[s].Points.Length; i++)
                        {
                            LineChart.Series[s].Points[i].Value += LineChart.Series[s].Points[i - 1].Value;
                        }
                    }
                }
            }
            if (LineBudgetCheck.Checked)
            {
                // The series count is captured before the budget series are appended, so the loop
                // visits only the data series and CheckedIndices[s] stays aligned with them.
                int seriesCount = LineChart.Series.Length;
                // days counts from the first band's start through the last band's start,
                // inclusive.
                int days = (PeriodStarts[interval][lastBand] - PeriodStarts[interval][firstBand]).Days + 1;
                for (int s = 0; s < seriesCount; s++)
                {
                    int item = LineItemList.CheckedIndices[s];
                    if (LineKindCombo.SelectedIndex == 1)
                    {
                        int category = CategoryNodeIds[item];
                        if (Ledger.CategoryData[category].Budget > 0L)
                        {
                            long budget;
                            if (LineTotalCheck.Checked)
                            {
                                // In cumulative mode the budget is treated as a 30-day amount and
                                // scaled by days with integer division: a budget of 30,000 over 91
                                // days gives 91,000. Otherwise ConvertToMonthlyAmount scales it to
                                // one interval.
                                budget = Ledger.CategoryData[category].Budget * days / 30L;
                            }
                            else
                            {
                                budget = ConvertToMonthlyAmount(interval, Ledger.CategoryData[category].Budget);
                            }
                            // Each budget line is a separate unlabeled dotted series with two
                            // points spanning the whole x range, in the colour of its data series.
                            Array.Resize<ChartRenderer.ChartSeries>(ref LineChart.Series, LineChart.Series.Length + 1);
                            int last = LineChart.Series.Length - 1;
                            LineChart.Series[last] = new ChartRenderer.ChartSeries();
                            LineChart.Series[last].Label = "";
                            LineChart.Series[last].Color = ColorPalette[item % ColorPalette.Length];
                            LineChart.Series[last].DashStyle = DashStyle.Dot;
                            LineChart.Series[last].Points = new ChartRenderer.ChartPoint[2];
                            LineChart.Series[last].Points[0] = new ChartRenderer.ChartPoint(0, budget);
                            LineChart.Series[last].Points[1] = new ChartRenderer.ChartPoint(pointCount - 1, budget);
                        }
                    }
                    else if (LineKindCombo.SelectedIndex >= 2)
                    {
                        int infoIndex = LineKindCombo.SelectedIndex - 2;
                        // The inflow index is folded back to the entry position. The "(未入力)" entry
                        // lands on Count and fails the next test, so it never gets a budget line.
                        if (item > Ledger.AddInfoData[infoIndex].Count)
                        {
                            item = item - Ledger.AddInfoData[infoIndex].Count - 1;
                        }
                        if (item < Ledger.AddInfoData[infoIndex].Count)
                        {
                            int entry = AccountOrder[infoIndex][item];
                            if (Ledger.AddInfoData[infoIndex][entry].Budget > 0L)
                            {
                                long budget;
                                if (LineTotalCheck.Checked)
                                {
                                    budget = Ledger.AddInfoData[infoIndex][entry].Budget * days / 30L;
                                }
                                else
                                {
                                    budget = ConvertToMonthlyAmount(interval, Ledger.AddInfoData[infoIndex][entry].Budget);
                                }
                                Array.Resize<ChartRenderer.ChartSeries>(ref LineChart.Series, LineChart.Series.Length + 1);
                                int last = LineChart.Series.Length - 1;
                                LineChart.Series[last] = new ChartRenderer.ChartSeries();
                                LineChart.Series[last].Label = "";
                                LineChart.Series[last].Color = ColorPalette[LineItemList.CheckedIndices[s] % ColorPalette.Length];
                                LineChart.Series[last].DashStyle = DashStyle.Dot;
                                LineChart.Series[last].Points = new ChartRenderer.ChartPoint[2];
                                LineChart.Series[last].Points[0] = new ChartRenderer.ChartPoint(0, budget);
                                LineChart.Series[last].Points[1] = new ChartRenderer.ChartPoint(pointCount - 1, budget);
                            }
                        }
                    }
                }
            }
            LineChart.ShowXGrid = LineXScaleCheck.Checked;
            LineChart.ShowYGrid = LineYScaleCheck.Checked;
            LineChart.ShowMarkers = LineMarkerCheck.Checked;
            LineChart.PaintChart(sender, e);
        }

        /// <summary>
        /// In mode 2 the change is passed to MarkChangedAndLog. The chart is then flagged for a
        /// rebuild and the tab invalidated, so the paint handler redraws it.
        /// </summary>
        private void OnLineOptionChanged(object sender, EventArgs e)
        {
            if (!IsInitializing)
            {
                if (LineOptionsMode == 2)
                {
                    MarkChangedAndLog("", true, false);
                }
                LineChartPending = true;
                LineGraphTab.Invalidate();
            }
        }

        /// <summary>
        /// The item list is repopulated for the new kind before invalidating, so the redraw reads
        /// the new kind's checked indices.
        /// </summary>
        private void OnLineKindChanged(object sender, EventArgs e)
        {
            if (!IsInitializing)
            {
                if (LineOptionsMode == 2)
                {
                    MarkChangedAndLog("", true, false);
                }
                LineChartPending = true;
                RefreshLineItems();
                LineGraphTab.Invalidate();
            }
        }

        /// <summary>
        /// ItemCheck fires before the list changes, so CheckedIndices.Count still excludes this
        /// item. A new check is refused once the count equals the palette size, which caps the
        /// number of data series. The accepted state is stored in LineItemChecks under the current
        /// kind, so switching kinds and back keeps the choice.
        /// </summary>
        private void OnLineItemChecked(object sender, ItemCheckEventArgs e)
        {
            if (!IsInitializing)
            {
                if (LineItemList.CheckedIndices.Count == ColorPalette.Length && e.NewValue == CheckState.Checked)
                {
                    e.NewValue = CheckState.Unchecked;
                    return;
                }
                if (LineOptionsMode == 2)
                {
                    MarkChangedAndLog("", true, false);
                }
                LineItemChecks[LineKindCombo.SelectedIndex][e.Index] = e.NewValue == CheckState.Checked;
                LineChartPending = true;
                LineGraphTab.Invalidate();
            }
        }

        /// <summary>
        /// Follows the same lazy order as the line chart: pending totals first, then the bar
        /// options, then a full redraw only when BarChartPending is set; otherwise Redraw repaints
        /// what BarChart already holds.
        /// </summary>
        private void OnBarGraphPaint(object sender, PaintEventArgs e)
        {
            if (TotalsPending)
            {
                RecalculateTotals();
                TotalsPending = false;
            }
            if (BarItemsPending)
            {
                RefreshBarOptions();
                BarItemsPending = false;
            }
            if (BarChartPending)
            {
                DrawBarChart(sender, e);
                BarChartPending = false;
                return;
            }
            BarChart.Redraw(e);
        }
    }
}
