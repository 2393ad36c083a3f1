/*
 * Works out period starts when a "month" can begin on a day other than the 1st and the year can
 * begin in any month. Both settings are static fields shared by every caller. Quarter, half and
 * year starts are all derived from GetMonthStart. GetFiscalPosition maps a date back to its fiscal
 * year, month, half and quarter.
 */
using System;

namespace Calculator
{
    // 期間計算クラス（月の開始日・年度の開始月を考慮した期間の始まり）
    public class PeriodCalculator
    {
        // 月の開始日（0～27:前月の1日～28日 28～55:当月の1日～28日）
        public static int MonthStartDay = 28;
        // 年度の開始月（0:1月～11:12月）
        public static int YearStartMonth = 0;

        // 年月（月は0～11）の月の始まり
        public static DateTime GetMonthStart(int year, int month)
        {
            // Starts from January of the given year and adds month, so AddMonths carries month
            // values into later years. For example, MonthStartDay 30 gives day 30 % 28 + 1 = 3, so
            // month 3 starts on the 3rd of April. MonthStartDay 2 also gives day 3, but the step
            // below moves it back to the 3rd of March.
            DateTime start = new DateTime(year, 1, MonthStartDay % 28 + 1).AddMonths(month);
            if (MonthStartDay < 28)
            {
                start = start.AddMonths(-1);
            }
            return start;
        }

        // 年度の始まり
        public static DateTime GetYearStart(int year)
        {
            return GetMonthStart(year, YearStartMonth);
        }

        // 年度の四半期（0～3）の始まり
        public static DateTime GetQuarterStart(int year, int quarter)
        {
            return GetYearStart(year).AddMonths(quarter * 3);
        }

        // 年度の半期（0:上半期 1:下半期）の始まり
        public static DateTime GetHalfStart(int year, int half)
        {
            return GetYearStart(year).AddMonths(half * 6);
        }

        // 日付の属する期間 Year:年度 Month:月(0～11) Half:半期 Quarter:四半期
        public static Margins GetFiscalPosition(DateTime date)
        {
            // month counts months from year 0, so year = month / 12 and calendar month = month %
            // 12. When the date falls before its calendar month's period start, it belongs to the
            // previous period month. When it falls on or after the next one's start, it belongs to
            // the next.
            int month = date.Year * 12 + date.Month - 1;
            if (date < GetMonthStart(month / 12, month % 12))
            {
                month--;
            }
            else if (date >= GetMonthStart((month + 1) / 12, (month + 1) % 12))
            {
                month++;
            }
            // inYear is the position within the fiscal year. For example, with YearStartMonth 3
            // and a calendar month of 1, inYear is (1 - 3 + 12) % 12 = 10. That gives half 1,
            // quarter 3, and a fiscal year one less than the calendar year.
            int inYear = (month % 12 - YearStartMonth + 12) % 12;
            Margins position;
            position.Year = (month - inYear) / 12;
            position.Month = month % 12;
            position.Half = inYear / 6;
            position.Quarter = inYear / 3;
            return position;
        }
    }
}
