/*
 * Checks the non-UI parts the ledger relies on: ExpressionEvaluator for amounts, PeriodCalculator
 * for fiscal periods, CsvFile saving and loading a ClassRecord, and KanaConverter for shortcuts.
 * The evaluator reports failure through its static HasError flag, not an exception.
 * PeriodCalculator's settings are static, so the period test restores them in a finally block for
 * the other tests.
 */
using System;
using System.IO;
using Calculator;
using Kakeibo;
using Xunit;

namespace Kakeibo.Tests
{
    public class CalculatorTests
    {
        [Fact]
        public void EvaluatorComputesWithPrecedenceAndParentheses()
        {
            Assert.Equal(7, ExpressionEvaluator.Evaluate("1+2*3"));
            // HasError is read straight after each call it judges.
            Assert.False(ExpressionEvaluator.HasError);
            Assert.Equal(9, ExpressionEvaluator.Evaluate("(1+2)*3"));
            Assert.Equal(-3, ExpressionEvaluator.Evaluate("-5+2"));
            // Left to right: 1000*105 = 105000, then /1000 = 105, a whole result.
            Assert.Equal(105, ExpressionEvaluator.Evaluate("1000*105/1000"));
        }

        [Fact]
        public void EvaluatorFlagsBadExpression()
        {
            ExpressionEvaluator.Evaluate("1+*");
            Assert.True(ExpressionEvaluator.HasError);
            ExpressionEvaluator.Evaluate("");
            // An empty string counts as an error too, not as zero.
            Assert.True(ExpressionEvaluator.HasError);
        }

        [Fact]
        public void PeriodsFollowFiscalStartMonthAcrossYearEnd()
        {
            try
            {
                PeriodCalculator.MonthStartDay = 28; // 当月1日
                PeriodCalculator.YearStartMonth = 3;    // 4月始まり
                // February 2027 traced: the fiscal year began 2026-04-01, so Year is 2026. Month
                // is 1, meaning February counted from January = 0. Quarter 3 and Half 1 are
                // counted from April, as the start dates below confirm.
                Margins p = PeriodCalculator.GetFiscalPosition(new DateTime(2027, 2, 10));
                Assert.Equal(2026, p.Year);
                Assert.Equal(1, p.Month);
                Assert.Equal(3, p.Quarter);
                Assert.Equal(1, p.Half);
                Assert.Equal(new DateTime(2026, 4, 1), PeriodCalculator.GetYearStart(p.Year));
                Assert.Equal(new DateTime(2027, 1, 1), PeriodCalculator.GetQuarterStart(p.Year, p.Quarter));
                Assert.Equal(new DateTime(2026, 10, 1), PeriodCalculator.GetHalfStart(p.Year, p.Half));

                // With 24, the period that holds 2026-12-25 is 2027 month 0. So the 26th falls in
                // fiscal 2027 month 0, and the 24th is still in 2026 month 11.
                PeriodCalculator.MonthStartDay = 24; // 前月25日
                PeriodCalculator.YearStartMonth = 0;
                Assert.Equal(new DateTime(2026, 12, 25), PeriodCalculator.GetMonthStart(2027, 0));
                p = PeriodCalculator.GetFiscalPosition(new DateTime(2026, 12, 26));
                Assert.Equal(2027, p.Year);
                Assert.Equal(0, p.Month);
                p = PeriodCalculator.GetFiscalPosition(new DateTime(2026, 12, 24));
                Assert.Equal(2026, p.Year);
                Assert.Equal(11, p.Month);
            }
            finally
            {
                // Both settings are static and shared, so later tests start from these values.
                PeriodCalculator.MonthStartDay = 28;
                PeriodCalculator.YearStartMonth = 0;
            }
        }

        [Fact]
        public void LedgerFileRoundTrips()
        {
            string path = Path.GetTempFileName();
            FileStream fileLock = null;
            try
            {
                ClassRecord record = new ClassRecord();
                record.Config.Add("yy/MM/dd(ddd)");
                record.Config.Add(28);
                record.CategoryNode.Add(new System.Windows.Forms.TreeNode("支出"));
                record.CategoryNode.Add(new System.Windows.Forms.TreeNode("食費"));
                record.CategoryNode[0].Nodes.Add(record.CategoryNode[1]);
                record.CategoryData.Add(new ClassCategoryData { ShortCut = "SHISHUTSU", Budget = 30000 });
                for (int i = 0; i < 2; i++)
                {
                    ClassMoneyData data = new ClassMoneyData();
                    data.Date = new DateTime(2026, 12, 1 + i);
                    data.Category = 0;
                    data.Money = -1200 * (i + 1);
                    data.Memo = "昼食" + i;
                    data.AddInfo.Add(0);
                    data.Tick = 100 + i;
                    record.MoneyData.Add(data);
                }
                // Save hands back an open FileStream through fileLock. The finally closes it
                // before File.Delete.
                Assert.True(CsvFile.Save(record, path, ref fileLock));
                Assert.NotNull(fileLock);

                ClassRecord read = CsvFile.Load(path, null);
                Assert.Equal(2, read.MoneyData.Count);
                Assert.Equal(new DateTime(2026, 12, 2), read.MoneyData[1].Date);
                Assert.Equal(-2400, read.MoneyData[1].Money);
                Assert.Equal("昼食1", read.MoneyData[1].Memo);
                Assert.Equal(new short[] { 0 }, read.MoneyData[1].AddInfo);
                Assert.Equal(101, read.MoneyData[1].Tick);
                Assert.Equal("支出", read.CategoryNode[0].Text);
                // Assert.Same shows that Load rebuilds the tree from the CategoryNode list itself:
                // the child under node 0 is the very object at index 1.
                Assert.Same(read.CategoryNode[1], read.CategoryNode[0].Nodes[0]);
                Assert.Equal("SHISHUTSU", read.CategoryData[0].ShortCut);
                // Assert.Equal compares as objects here, so the value must come back as a boxed
                // int equal to 28.
                Assert.Equal(28, read.Config[1]);

                // 家計簿に保存されない型を含むファイルは読まない
                record.Config.Add(new System.Collections.Hashtable());
                // Save still succeeds with the unsupported entry; only Load refuses, returning
                // null.
                Assert.True(CsvFile.Save(record, path, ref fileLock));
                Assert.Null(CsvFile.Load(path, null));
            }
            finally
            {
                if (fileLock != null) fileLock.Close();
                File.Delete(path);
            }
        }

        [Fact]
        public void ShortcutIsRomajiOfTheKana()
        {
            // Mode 0 gives upper-case romaji for hiragana and katakana alike. A small tsu doubles
            // the next consonant (KITTE), a small ya joins its syllable (SHA), and Latin letters
            // are only upper-cased. Mode 1 returns the kana unchanged.
            Assert.Equal("GENKIN", KanaConverter.ToShortcut("げんきん", 0));
            Assert.Equal("KYUURYOU", KanaConverter.ToShortcut("キュウリョウ", 0));
            Assert.Equal("KITTE", KanaConverter.ToShortcut("きって", 0));
            Assert.Equal("SHA", KanaConverter.ToShortcut("しゃ", 0));
            Assert.Equal("ATM", KanaConverter.ToShortcut("atm", 0));
            Assert.Equal("きって", KanaConverter.ToShortcut("きって", 1));
        }
    }
}
