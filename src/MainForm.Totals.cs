using System;
using System.Drawing;
using System.Windows.Forms;
using Calculator;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        private void RecalculateTotals()
        {
            // The title is read before the busy message replaces it, and it is put back as the
            // last step.
            string savedTitle = this.Text;
            this.Text = "計算中・・・";
            // The bounds are seeded inverted, so the first entry found replaces both.
            EarliestDate = DateTime.MaxValue;
            LatestDate = DateTime.MinValue;
            int i;
            DateTime date;
            //登録済みデータと保留中データの全部のDate中の最小値と最大値。
            for (i = 0; i < Ledger.MoneyData.Count; i++)
            {
                date = Ledger.MoneyData[i].Date;
                if (date < EarliestDate)
                {
                    //最小値を見つけたら
                    EarliestDate = date;
                }
                if (date > LatestDate)
                {
                    //最大値を見つけたら
                    LatestDate = date;
                }
            }
            // Pending entries widen the date range just as registered ones do.
            for (i = 0; i < PendingMoneyData.Count; i++)
            {
                date = PendingMoneyData[i].Date;
                if (date < EarliestDate)
                {
                    //最小値を見つけたら
                    EarliestDate = date;
                }
                if (date > LatestDate)
                {
                    //最大値を見つけたら
                    LatestDate = date;
                }
            }

            //[0]日 [1]週 [2]月 [3]四半期 [4]半期 [5]年度 [6]全期間
            PeriodStarts = new DateTime[7][];
            PeriodLabels = new string[7][];
            RangeStarts = new DateTime[7];
            EndDates = new DateTime[7];
            IncomeTotals = new long[7][];
            ExpenseTotals = new long[7][];
            AccountTotals = new long[7][,];
            CategoryTotals = new long[7][,];
            BalanceMatrix = new long[7][,];
            AddInfoOutflowTotals = new long[7][][,];
            AddInfoInflowTotals = new long[7][][,];

            #region 1日単位で集計
            RangeStarts[0] = EarliestDate;
            EndDates[0] = LatestDate;
            int bandCount, i1, i2, i3, i4;
            // Example: entries on the 3rd and the 10th of one month give 10 - 3 + 1 = 8 day bands.
            bandCount = (EndDates[0] - RangeStarts[0]).Days + 1;

            PeriodStarts[0] = new DateTime[bandCount + 1];
            PeriodLabels[0] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                PeriodStarts[0][i1] = RangeStarts[0].AddDays(i1);
                PeriodLabels[0][i1] = PeriodStarts[0][i1].ToString("yy/M/d", Culture);
            }
            // Every PeriodStarts[k] has one more entry than it has bands. The last entry is the
            // start of the band after the last, so band i runs from PeriodStarts[k][i] up to but
            // not including PeriodStarts[k][i + 1].
            PeriodStarts[0][bandCount] = PeriodStarts[0][bandCount - 1].AddDays(1);
            CategoryTotals[0] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[0] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[0] = new long[bandCount];
            ExpenseTotals[0] = new long[bandCount];
            // Columns: one per AddInfoData[0] entry, then Count for entries with no account, then
            // Count + 1 for the total of all of them.
            AccountTotals[0] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];

            ClassMoneyData money;
            int band;//日付区分の番号
            int kind;//分類の種別
            int account;//勘定科目の番号
            for (i1 = 0; i1 < Ledger.MoneyData.Count; i1++)
            {
                money = Ledger.MoneyData[i1];
                band = FindDateBand(0, money.Date);
                // Entries whose Category is Int16.MaxValue or whose Money is long.MaxValue are
                // left out of every total, including the running balances.
                if (money.Category != Int16.MaxValue && money.Money != long.MaxValue)
                {
                    CategoryTotals[0][band, money.Category] += money.Money;
                    kind = CategoryKinds[money.Category];
                    // Only kind 0 adds to IncomeTotals and only kind 1 to ExpenseTotals. Other
                    // kinds still count in CategoryTotals and the account columns.
                    if (kind == 0)
                    {
                        IncomeTotals[0][band] += money.Money;
                    }
                    if (kind == 1)
                    {
                        ExpenseTotals[0][band] += money.Money;
                    }
                    account = money.AddInfo[0];
                    // Int16.MaxValue marks an entry with no account, and it is counted in column
                    // Count.
                    if (account == Int16.MaxValue)
                    {
                        account = Ledger.AddInfoData[0].Count;
                    }
                    // Kinds 0 and 2 lower the account column and every other kind raises it.
                    if (kind == 0 || kind == 2)
                    {
                        AccountTotals[0][band, account] -= money.Money;
                    }
                    else
                    {
                        AccountTotals[0][band, account] += money.Money;
                    }
                }
            }
            // Pending entries follow the same rules as the loop over Ledger.MoneyData. Changing
            // one loop without the other makes the totals disagree.
            for (i1 = 0; i1 < PendingMoneyData.Count; i1++)
            {
                money = PendingMoneyData[i1];
                band = FindDateBand(0, money.Date);
                if (money.Category != Int16.MaxValue && money.Money != long.MaxValue)
                {
                    CategoryTotals[0][band, money.Category] += money.Money;
                    kind = CategoryKinds[money.Category];
                    if (kind == 0)
                    {
                        IncomeTotals[0][band] += money.Money;
                    }
                    if (kind == 1)
                    {
                        ExpenseTotals[0][band] += money.Money;
                    }
                    account = money.AddInfo[0];
                    if (account == Int16.MaxValue)
                    {
                        account = Ledger.AddInfoData[0].Count;
                    }
                    if (kind == 0 || kind == 2)
                    {
                        AccountTotals[0][band, account] -= money.Money;
                    }
                    else
                    {
                        AccountTotals[0][band, account] += money.Money;
                    }
                }
            }

            //勘定科目の合計列
            int addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    // Column addcount (Count + 1) sums every account plus the no-account column.
                    AccountTotals[0][i1, addcount] += AccountTotals[0][i1, i2];
                }
            }
            //前日までの残高を足し込む
            for (i1 = 1; i1 < bandCount; i1++)
            {
                // This turns per-day changes into running balances, so row i holds everything up
                // to and including day i. The bound addcount + 1 takes in the total column, which
                // becomes a running total too.
                for (i2 = 0; i2 < addcount + 1; i2++)
                {
                    AccountTotals[0][i1, i2] += AccountTotals[0][i1 - 1, i2];
                }
            }
            for (i1 = 0; i1 < CategoryTotals[0].GetLength(0); i1++)
            {
                for (i2 = 0; i2 < CategoryTotals[0].GetLength(1); i2++)
                {
                    // This copy is taken before the roll-up below, so BalanceMatrix keeps each
                    // category's own amounts while CategoryTotals may also include its
                    // subcategories.
                    BalanceMatrix[0][i1, i2] = CategoryTotals[0][i1, i2];
                }
            }

            //下位分類の金額を上位分類に足し込む
            int maxlevel = 0;
            for (i1 = 0; i1 < Ledger.CategoryNode.Count; i1++)
            {
                if (Ledger.CategoryNode[i1].Level > maxlevel)
                {
                    maxlevel = Ledger.CategoryNode[i1].Level;
                }
            }
            // Only the day level is rolled up. Every coarser CategoryTotals is summed from the day
            // level or a finer period, so it inherits the subcategory amounts and must not be
            // rolled up again.
            if (IncludeSubcategories)
            {
                for (i1 = 0; i1 < bandCount; i1++)
                {
                    // Levels run from the deepest parent level up to 0, so each child already
                    // carries its own descendants when it is added to its parent. Walking upward
                    // from 0 instead would leave grandchildren out of the top-level totals.
                    for (i2 = maxlevel - 1; i2 >= 0; i2--)
                    {
                        for (i3 = 0; i3 < Ledger.CategoryNode.Count; i3++)
                        {
                            if (Ledger.CategoryNode[i3].Level == i2)
                            {
                                for (i4 = 0; i4 < Ledger.CategoryNode[i3].Nodes.Count; i4++)
                                {
                                    // A node's column is its position in CategoryNode, the same
                                    // index money.Category uses, so CategoryNode must list
                                    // categories in CategoryData order or amounts are added to the
                                    // wrong parent.
                                    CategoryTotals[0][i1, i3] += CategoryTotals[0][i1, Ledger.CategoryNode.IndexOf(Ledger.CategoryNode[i3].Nodes[i4])];
                                }
                            }
                        }
                    }
                }
            }

            // There is one matrix per AddInfo dimension. Each has a column per entry plus column
            // Count for entries with no value in that dimension, and no total column.
            AddInfoOutflowTotals[0] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[0] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[0][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[0][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            for (i1 = 0; i1 < Ledger.MoneyData.Count; i1++)
            {
                money = Ledger.MoneyData[i1];
                band = FindDateBand(0, money.Date);
                if (money.Category != Int16.MaxValue && money.Money != long.MaxValue)
                {
                    kind = CategoryKinds[money.Category];
                    for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                    {
                        // && binds tighter than ||, so this reads kind == 0 || (i2 == 0 && kind ==
                        // 2). Kind 2 counts only in the first AddInfo dimension, and the kind 3
                        // check below works the same way.
                        if (kind == 0 || i2 == 0 && kind == 2)
                        {
                            if (money.AddInfo[i2] == Int16.MaxValue)
                            {
                                AddInfoOutflowTotals[0][i2][band, Ledger.AddInfoData[i2].Count] += money.Money;
                            }
                            else
                            {
                                AddInfoOutflowTotals[0][i2][band, money.AddInfo[i2]] += money.Money;
                            }
                        }
                        if (kind == 1 || i2 == 0 && kind == 3)
                        {
                            if (money.AddInfo[i2] == Int16.MaxValue)
                            {
                                AddInfoInflowTotals[0][i2][band, Ledger.AddInfoData[i2].Count] += money.Money;
                            }
                            else
                            {
                                AddInfoInflowTotals[0][i2][band, money.AddInfo[i2]] += money.Money;
                            }
                        }
                    }
                }
            }
            for (i1 = 0; i1 < PendingMoneyData.Count; i1++)
            {
                money = PendingMoneyData[i1];
                band = FindDateBand(0, money.Date);
                if (money.Category != Int16.MaxValue && money.Money != long.MaxValue)
                {
                    kind = CategoryKinds[money.Category];
                    for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                    {
                        if (kind == 0 || i2 == 0 && kind == 2)
                        {
                            if (money.AddInfo[i2] == Int16.MaxValue)
                            {
                                AddInfoOutflowTotals[0][i2][band, Ledger.AddInfoData[i2].Count] += money.Money;
                            }
                            else
                            {
                                AddInfoOutflowTotals[0][i2][band, money.AddInfo[i2]] += money.Money;
                            }
                        }
                        if (kind == 1 || i2 == 0 && kind == 3)
                        {
                            if (money.AddInfo[i2] == Int16.MaxValue)
                            {
                                AddInfoInflowTotals[0][i2][band, Ledger.AddInfoData[i2].Count] += money.Money;
                            }
                            else
                            {
                                AddInfoInflowTotals[0][i2][band, money.AddInfo[i2]] += money.Money;
                            }
                        }
                    }
                }
            }
            #endregion

            #region 週単位で集計
            RangeStarts[1] = EarliestDate;
            EndDates[1] = LatestDate;
            // WeekStartDay is compared with DayOfWeek as an int (Sunday = 0), so it has to be 0 to
            // 6 or these loops never end.
            while ((int)RangeStarts[1].DayOfWeek != WeekStartDay)
            {
                RangeStarts[1] = RangeStarts[1].AddDays(-1);
            }
            while ((int)EndDates[1].DayOfWeek != WeekStartDay)
            {
                EndDates[1] = EndDates[1].AddDays(1);
            }
            // Stepping forward to the next week start and back one day gives the last day of
            // LatestDate's week.
            EndDates[1] = EndDates[1].AddDays(-1);
            // Example with weeks starting Sunday: entries from a Wednesday to the next Wednesday
            // widen to the Sunday before and the Saturday after, 14 days, so 14 / 7 + 1 = 3 bands.
            // The +1 gives LatestDate a band when it falls on a week start, because EndDates[1]
            // then ends the day before it. Otherwise the last band holds no entries.
            bandCount = ((EndDates[1] - RangeStarts[1]).Days + 1) / 7 + 1;
            PeriodStarts[1] = new DateTime[bandCount + 1];
            PeriodLabels[1] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                PeriodStarts[1][i1] = RangeStarts[1].AddDays(i1 * 7);//7日後に代入
                string startText = PeriodStarts[1][i1].ToString("yy/M/d", Culture);
                string endText = PeriodStarts[1][i1].AddDays(6).ToString("M/d", Culture);
                PeriodLabels[1][i1] = startText + "-" + endText;//集計表示
            }
            PeriodStarts[1][bandCount] = PeriodStarts[1][bandCount - 1].AddDays(7);
            CategoryTotals[1] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[1] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[1] = new long[bandCount];
            ExpenseTotals[1] = new long[bandCount];
            AccountTotals[1] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[1] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[1] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[1][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[1][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //日単位の集計結果を週へ足し込む
            for (i1 = 0; i1 < PeriodStarts[0].Length - 1; i1++)
            {
                // Week totals come from the day level. PeriodStarts[0].Length - 1 is the day band
                // count.
                band = FindDateBand(1, PeriodStarts[0][i1]);
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[1][band, i2] += CategoryTotals[0][i1, i2];
                    BalanceMatrix[1][band, i2] += BalanceMatrix[0][i1, i2];
                }
                IncomeTotals[1][band] += IncomeTotals[0][i1];
                ExpenseTotals[1][band] += ExpenseTotals[0][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[1][i2][band, i3] += AddInfoOutflowTotals[0][i2][i1, i3];
                        AddInfoInflowTotals[1][i2][band, i3] += AddInfoInflowTotals[0][i2][i1, i3];
                    }
                }
            }
            //残高は各区間の最終日の値
            for (i1 = 0; i1 < bandCount; i1++)
            {
                // Balances are levels, not flows, so each band takes the running balance of its
                // own last day instead of a sum. A result of -1 gives zero and -2 copies the final
                // day band's row.
                band = FindDateBand(0, PeriodStarts[1][i1 + 1].AddDays(-1));
                for (i2 = 0; i2 < Ledger.AddInfoData[0].Count + 1; i2++)
                {
                    if (band == -1)
                    {
                        AccountTotals[1][i1, i2] = 0;
                    }
                    else if (band == -2)
                    {
                        AccountTotals[1][i1, i2] = AccountTotals[0][PeriodStarts[0].Length - 2, i2];
                    }
                    else
                    {
                        AccountTotals[1][i1, i2] = AccountTotals[0][band, i2];
                    }
                }
            }
            // The copy above fills columns 0 to Count only, so the total column is still zero here
            // and has to be summed afresh.
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    AccountTotals[1][i1, addcount] += AccountTotals[1][i1, i2];
                }
            }
            #endregion

            // These are assigned before any PeriodCalculator call below, so every band in this
            // method is cut with the same month start day and year start month.
            PeriodCalculator.MonthStartDay = MonthStartDay;
            PeriodCalculator.YearStartMonth = YearStartMonth;
            Margins firstposition = PeriodCalculator.GetFiscalPosition(EarliestDate);
            Margins lastposition = PeriodCalculator.GetFiscalPosition(LatestDate);
            string yearformat;
            // gg is the era name and yy the year within that era, as given by Culture's calendar.
            if (UseEraYear)
            {
                yearformat = "ggyy年";
            }
            else
            {
                yearformat = "yyyy年";
            }
            DateTime nextday;
            Margins position;
            DateTime labeldate;

            #region 月単位で集計
            RangeStarts[2] = PeriodCalculator.GetMonthStart(firstposition.Year, firstposition.Month);
            EndDates[2] = PeriodCalculator.GetMonthStart(lastposition.Year, lastposition.Month).AddMonths(1).AddDays(-1);
            nextday = EndDates[2].AddDays(1);
            // This counts whole months from RangeStarts[2] to the day after EndDates[2]. Example:
            // a range from April to the end of June has nextday in July, so (y*12 + 7) - (y*12 +
            // 4) = 3 bands.
            bandCount = nextday.Year * 12 + nextday.Month - RangeStarts[2].Year * 12 - RangeStarts[2].Month;
            PeriodStarts[2] = new DateTime[bandCount + 1];
            PeriodLabels[2] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                // Each start is offset from RangeStarts[2] instead of chained from the previous
                // one. AddMonths clamps to the month's length, so chaining from a 31st would keep
                // the clamped day in later months.
                PeriodStarts[2][i1] = RangeStarts[2].AddMonths(i1);
                position = PeriodCalculator.GetFiscalPosition(PeriodStarts[2][i1]);
                // position.Month is zero-based, hence the +1. The label uses the fiscal position's
                // year and month, not the calendar year of PeriodStarts[2][i1].
                labeldate = new DateTime(position.Year, position.Month + 1, 1);
                PeriodLabels[2][i1] = labeldate.ToString(yearformat + "M月", Culture);
            }
            PeriodStarts[2][bandCount] = PeriodStarts[2][bandCount - 1].AddMonths(1);
            CategoryTotals[2] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[2] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[2] = new long[bandCount];
            ExpenseTotals[2] = new long[bandCount];
            AccountTotals[2] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[2] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[2] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[2][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[2][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //日単位の集計結果を月へ足し込む
            for (i1 = 0; i1 < PeriodStarts[0].Length - 1; i1++)
            {
                // Months are summed from days rather than weeks, because a week can span two
                // months.
                band = FindDateBand(2, PeriodStarts[0][i1]);
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[2][band, i2] += CategoryTotals[0][i1, i2];
                    BalanceMatrix[2][band, i2] += BalanceMatrix[0][i1, i2];
                }
                IncomeTotals[2][band] += IncomeTotals[0][i1];
                ExpenseTotals[2][band] += ExpenseTotals[0][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[2][i2][band, i3] += AddInfoOutflowTotals[0][i2][i1, i3];
                        AddInfoInflowTotals[2][i2][band, i3] += AddInfoInflowTotals[0][i2][i1, i3];
                    }
                }
            }
            for (i1 = 0; i1 < bandCount; i1++)
            {
                band = FindDateBand(0, PeriodStarts[2][i1 + 1].AddDays(-1));
                for (i2 = 0; i2 < Ledger.AddInfoData[0].Count + 1; i2++)
                {
                    if (band == -1)
                    {
                        AccountTotals[2][i1, i2] = 0;
                    }
                    else if (band == -2)
                    {
                        AccountTotals[2][i1, i2] = AccountTotals[0][PeriodStarts[0].Length - 2, i2];
                    }
                    else
                    {
                        AccountTotals[2][i1, i2] = AccountTotals[0][band, i2];
                    }
                }
            }
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    AccountTotals[2][i1, addcount] += AccountTotals[2][i1, i2];
                }
            }
            #endregion

            #region 四半期単位で集計
            RangeStarts[3] = PeriodCalculator.GetQuarterStart(firstposition.Year, firstposition.Quarter);
            EndDates[3] = PeriodCalculator.GetQuarterStart(lastposition.Year, lastposition.Quarter).AddMonths(3).AddDays(-1);
            nextday = EndDates[3].AddDays(1);
            // Example: four quarters starting in April end the following March. nextday is April
            // of the next year, so 12 months / 3 = 4 bands.
            bandCount = (nextday.Year * 12 + nextday.Month - RangeStarts[3].Year * 12 - RangeStarts[3].Month) / 3;
            PeriodStarts[3] = new DateTime[bandCount + 1];
            // This loop also fills the end entry at index bandCount, so no separate assignment
            // follows as in the day, week and month levels.
            for (i1 = 0; i1 < bandCount + 1; i1++)
            {
                PeriodStarts[3][i1] = RangeStarts[3].AddMonths(i1 * 3);
            }
            PeriodLabels[3] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                position = PeriodCalculator.GetFiscalPosition(PeriodStarts[3][i1]);
                labeldate = new DateTime(position.Year, position.Month + 1, 1);
                // Quarters 0 to 3 are the first to fourth. Any other value leaves the label null.
                switch (position.Quarter)
                {
                    case 0:
                        PeriodLabels[3][i1] = labeldate.ToString(yearformat, Culture) + "第１四半期";
                        break;
                    case 1:
                        PeriodLabels[3][i1] = labeldate.ToString(yearformat, Culture) + "第２四半期";
                        break;
                    case 2:
                        PeriodLabels[3][i1] = labeldate.ToString(yearformat, Culture) + "第３四半期";
                        break;
                    case 3:
                        PeriodLabels[3][i1] = labeldate.ToString(yearformat, Culture) + "第４四半期";
                        break;
                }
            }
            CategoryTotals[3] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[3] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[3] = new long[bandCount];
            ExpenseTotals[3] = new long[bandCount];
            AccountTotals[3] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[3] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[3] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[3][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[3][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //月単位の集計結果を四半期へ足し込む
            for (i1 = 0; i1 < PeriodStarts[2].Length - 1; i1++)
            {
                // Each month goes whole into the quarter that holds its first day, so month bands
                // must not straddle quarter starts for these sums to be exact. Halves and years
                // are built the same way from the level below.
                band = FindDateBand(3, PeriodStarts[2][i1]);
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[3][band, i2] += CategoryTotals[2][i1, i2];
                    BalanceMatrix[3][band, i2] += BalanceMatrix[2][i1, i2];
                }
                IncomeTotals[3][band] += IncomeTotals[2][i1];
                ExpenseTotals[3][band] += ExpenseTotals[2][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[3][i2][band, i3] += AddInfoOutflowTotals[2][i2][i1, i3];
                        AddInfoInflowTotals[3][i2][band, i3] += AddInfoInflowTotals[2][i2][i1, i3];
                    }
                }
            }
            for (i1 = 0; i1 < bandCount; i1++)
            {
                // The quarter's balance is taken from the month band that holds the quarter's last
                // day, not from the day level.
                band = FindDateBand(2, PeriodStarts[3][i1 + 1].AddDays(-1));
                for (i2 = 0; i2 < Ledger.AddInfoData[0].Count + 1; i2++)
                {
                    if (band == -1)
                    {
                        AccountTotals[3][i1, i2] = 0;
                    }
                    else if (band == -2)
                    {
                        AccountTotals[3][i1, i2] = AccountTotals[2][PeriodStarts[2].Length - 2, i2];
                    }
                    else
                    {
                        AccountTotals[3][i1, i2] = AccountTotals[2][band, i2];
                    }
                }
            }
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    AccountTotals[3][i1, addcount] += AccountTotals[3][i1, i2];
                }
            }
            #endregion

            #region 半期単位で集計
            RangeStarts[4] = PeriodCalculator.GetHalfStart(firstposition.Year, firstposition.Half);
            EndDates[4] = PeriodCalculator.GetHalfStart(lastposition.Year, lastposition.Half).AddMonths(6).AddDays(-1);
            nextday = EndDates[4].AddDays(1);
            // Example: a range of one fiscal year spans 12 months, so 12 / 6 = 2 half bands.
            bandCount = (nextday.Year * 12 + nextday.Month - RangeStarts[4].Year * 12 - RangeStarts[4].Month) / 6;
            PeriodStarts[4] = new DateTime[bandCount + 1];
            for (i1 = 0; i1 < bandCount + 1; i1++)
            {
                PeriodStarts[4][i1] = RangeStarts[4].AddMonths(i1 * 6);
            }
            PeriodLabels[4] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                position = PeriodCalculator.GetFiscalPosition(PeriodStarts[4][i1]);
                labeldate = new DateTime(position.Year, position.Month + 1, 1);
                // Half 0 is the first half, and any other value is labelled the second.
                if (position.Half == 0)
                {
                    PeriodLabels[4][i1] = labeldate.ToString(yearformat, Culture) + "上半期";
                }
                else
                {
                    PeriodLabels[4][i1] = labeldate.ToString(yearformat, Culture) + "下半期";
                }
            }
            CategoryTotals[4] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[4] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[4] = new long[bandCount];
            ExpenseTotals[4] = new long[bandCount];
            AccountTotals[4] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[4] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[4] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[4][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[4][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //四半期単位の集計結果を半期へ足し込む
            for (i1 = 0; i1 < PeriodStarts[3].Length - 1; i1++)
            {
                band = FindDateBand(4, PeriodStarts[3][i1]);
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[4][band, i2] += CategoryTotals[3][i1, i2];
                    BalanceMatrix[4][band, i2] += BalanceMatrix[3][i1, i2];
                }
                IncomeTotals[4][band] += IncomeTotals[3][i1];
                ExpenseTotals[4][band] += ExpenseTotals[3][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[4][i2][band, i3] += AddInfoOutflowTotals[3][i2][i1, i3];
                        AddInfoInflowTotals[4][i2][band, i3] += AddInfoInflowTotals[3][i2][i1, i3];
                    }
                }
            }
            for (i1 = 0; i1 < bandCount; i1++)
            {
                band = FindDateBand(3, PeriodStarts[4][i1 + 1].AddDays(-1));
                for (i2 = 0; i2 < Ledger.AddInfoData[0].Count + 1; i2++)
                {
                    if (band == -1)
                    {
                        AccountTotals[4][i1, i2] = 0;
                    }
                    else if (band == -2)
                    {
                        AccountTotals[4][i1, i2] = AccountTotals[3][PeriodStarts[3].Length - 2, i2];
                    }
                    else
                    {
                        AccountTotals[4][i1, i2] = AccountTotals[3][band, i2];
                    }
                }
            }
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    AccountTotals[4][i1, addcount] += AccountTotals[4][i1, i2];
                }
            }
            #endregion

            #region 年度単位で集計
            RangeStarts[5] = PeriodCalculator.GetYearStart(firstposition.Year);
            EndDates[5] = PeriodCalculator.GetYearStart(lastposition.Year).AddYears(1).AddDays(-1);
            nextday = EndDates[5].AddDays(1);
            // Example: a range of one fiscal year gives 12 / 12 = 1 band.
            bandCount = (nextday.Year * 12 + nextday.Month - RangeStarts[5].Year * 12 - RangeStarts[5].Month) / 12;
            PeriodStarts[5] = new DateTime[bandCount + 1];
            for (i1 = 0; i1 < bandCount + 1; i1++)
            {
                PeriodStarts[5][i1] = RangeStarts[5].AddYears(i1);
            }
            PeriodLabels[5] = new string[bandCount];
            for (i1 = 0; i1 < bandCount; i1++)
            {
                position = PeriodCalculator.GetFiscalPosition(PeriodStarts[5][i1]);
                labeldate = new DateTime(position.Year, position.Month + 1, 1);
                PeriodLabels[5][i1] = labeldate.ToString(yearformat, Culture);
            }
            CategoryTotals[5] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[5] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[5] = new long[bandCount];
            ExpenseTotals[5] = new long[bandCount];
            AccountTotals[5] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[5] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[5] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[5][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[5][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //半期単位の集計結果を年度へ足し込む
            for (i1 = 0; i1 < PeriodStarts[4].Length - 1; i1++)
            {
                band = FindDateBand(5, PeriodStarts[4][i1]);
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[5][band, i2] += CategoryTotals[4][i1, i2];
                    BalanceMatrix[5][band, i2] += BalanceMatrix[4][i1, i2];
                }
                IncomeTotals[5][band] += IncomeTotals[4][i1];
                ExpenseTotals[5][band] += ExpenseTotals[4][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[5][i2][band, i3] += AddInfoOutflowTotals[4][i2][i1, i3];
                        AddInfoInflowTotals[5][i2][band, i3] += AddInfoInflowTotals[4][i2][i1, i3];
                    }
                }
            }
            for (i1 = 0; i1 < bandCount; i1++)
            {
                band = FindDateBand(4, PeriodStarts[5][i1 + 1].AddDays(-1));
                for (i2 = 0; i2 < Ledger.AddInfoData[0].Count + 1; i2++)
                {
                    if (band == -1)
                    {
                        AccountTotals[5][i1, i2] = 0;
                    }
                    else if (band == -2)
                    {
                        AccountTotals[5][i1, i2] = AccountTotals[4][PeriodStarts[4].Length - 2, i2];
                    }
                    else
                    {
                        AccountTotals[5][i1, i2] = AccountTotals[4][band, i2];
                    }
                }
            }
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < bandCount; i1++)
            {
                for (i2 = 0; i2 < addcount; i2++)
                {
                    AccountTotals[5][i1, addcount] += AccountTotals[5][i1, i2];
                }
            }
            #endregion

            #region 全期間で集計
            RangeStarts[6] = EarliestDate;
            EndDates[6] = LatestDate;
            // The whole range is one band, and its end entry is the day after LatestDate.
            bandCount = 1;
            PeriodStarts[6] = new DateTime[bandCount + 1];
            PeriodStarts[6][0] = RangeStarts[6];
            PeriodStarts[6][1] = EndDates[6].AddDays(1);
            PeriodLabels[6] = new string[bandCount];
            PeriodLabels[6][0] = "全期間";
            CategoryTotals[6] = new long[bandCount, Ledger.CategoryData.Count];
            BalanceMatrix[6] = new long[bandCount, Ledger.CategoryData.Count];
            IncomeTotals[6] = new long[bandCount];
            ExpenseTotals[6] = new long[bandCount];
            AccountTotals[6] = new long[bandCount, Ledger.AddInfoData[0].Count + 2];
            AddInfoOutflowTotals[6] = new long[Ledger.AddInfoData.Count][,];
            AddInfoInflowTotals[6] = new long[Ledger.AddInfoData.Count][,];
            for (i1 = 0; i1 < Ledger.AddInfoData.Count; i1++)
            {
                AddInfoOutflowTotals[6][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
                AddInfoInflowTotals[6][i1] = new long[bandCount, Ledger.AddInfoData[i1].Count + 1];
            }
            //年度単位の集計結果を全期間へ足し込む
            for (i1 = 0; i1 < PeriodStarts[5].Length - 1; i1++)
            {
                for (i2 = 0; i2 < Ledger.CategoryData.Count; i2++)
                {
                    CategoryTotals[6][0, i2] += CategoryTotals[5][i1, i2];
                    BalanceMatrix[6][0, i2] += BalanceMatrix[5][i1, i2];
                }
                IncomeTotals[6][0] += IncomeTotals[5][i1];
                ExpenseTotals[6][0] += ExpenseTotals[5][i1];
                for (i2 = 0; i2 < Ledger.AddInfoData.Count; i2++)
                {
                    for (i3 = 0; i3 < Ledger.AddInfoData[i2].Count + 1; i3++)
                    {
                        AddInfoOutflowTotals[6][i2][0, i3] += AddInfoOutflowTotals[5][i2][i1, i3];
                        AddInfoInflowTotals[6][i2][0, i3] += AddInfoInflowTotals[5][i2][i1, i3];
                    }
                }
            }
            // Balances for the whole range are the running balances of the last fiscal year band.
            int lastyear = AccountTotals[5].GetLength(0) - 1;
            for (i1 = 0; i1 < Ledger.AddInfoData[0].Count + 1; i1++)
            {
                AccountTotals[6][0, i1] = AccountTotals[5][lastyear, i1];
            }
            addcount = Ledger.AddInfoData[0].Count + 1;
            for (i1 = 0; i1 < addcount; i1++)
            {
                // This gives the same value as the last year's total column, summed again from
                // columns 0 to Count.
                AccountTotals[6][0, addcount] += AccountTotals[5][lastyear, i1];
            }
            #endregion

            this.Text = savedTitle;
        }

        #region ConvertToMonthlyAmount

        /// <summary>
        /// This scales a per-month amount to one band of periodkind, counting a month as 30 days.
        /// periodkind uses the same 0 to 6 numbering as the totals arrays, and any other value
        /// returns 0.
        /// </summary>
        public long ConvertToMonthlyAmount(int periodkind, long amount)
        {
            long result = 0;
            switch (periodkind)
            {
                case 0:
                    {
                        // Integer division: amounts under 30 give 0.
                        result = amount / 30;
                        break;
                    }

                case 1:
                    {
                        // The division comes first, so the remainder is lost before scaling. 3000
                        // gives 100 * 7 = 700, but 100 gives 3 * 7 = 21.
                        result = ((amount / 30) * 7);
                        break;
                    }

                case 2:
                    {
                        result = amount;
                        break;
                    }

                case 3:
                    {
                        result = (amount * 3);
                        break;
                    }

                case 4:
                    {
                        result = (amount * 6);
                        break;
                    }

                case 5:
                    {
                        result = (amount * 12);
                        break;
                    }

                case 6:
                    {
                        // The per-day figure is multiplied by the count of TimeSpanDay steps from
                        // RangeStarts[6] to EndDates[6], both ends included. RecalculateTotals has
                        // to have run first, because it fills those arrays.
                        result = ((amount / 30) * (EndDates[periodkind].Ticks / TimeSpanDay - RangeStarts[periodkind].Ticks / TimeSpanDay + 1));
                        break;
                    }
            }
            return result;
        }

        #endregion

        #region イベントプロシージャーの構築群
        private void HandleResize(object eventSender, EventArgs eventArgs)
        {
            //画面が最小化された場合と、読込み前（Monoは自動拡大縮小で呼ぶ）は、何もしない
            if (WindowState == FormWindowState.Minimized || Ledger == null)
            {
                return;
            }
            FitColumnsToView(false);
            if (MoneyGrid.CurrentCell != null && MainTabs.SelectedIndex == 0)
            {
                ApplyDayStyles();
            }
            if (WindowState == FormWindowState.Normal)
            {
                // Only the normal-state size is kept, so maximizing does not overwrite GridSize.
                GridSize = Size;
            }
        }
        #endregion
    }
}
