/*
 * Checks that the main form, opened through Ui in the same way as the program's entry point, shows
 * either a ledger saved by Ui.MakeLedger or an empty untitled ledger, and that its window title
 * follows the file name.
 */
using System.IO;
using Xunit;

namespace Kakeibo.Tests
{
    [Collection("UI")]
    public class StartTests
    {
        [Fact]
        public void MainFormOpensLedgerGivenAtStart()
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            try
            {
                Assert.Equal(Path.GetFileNameWithoutExtension(path) + " - こむぎの家計簿", form.Text);
                Assert.Equal("昼食0", form.Ledger.MoneyData[0].Memo);
                // MakeLedger gives entry i an amount of 1200 * (i + 1), so the first entry holds
                // 1200.
                Assert.Equal(1200, form.Ledger.MoneyData[0].Money);
                Assert.True(form.MoneyGrid.Rows.Count >= 2);
                // The test expects grid column 4 of row 1 to show the memo of the second entry,
                // which MakeLedger suffixes with index 1.
                Assert.Equal("昼食1", form.MoneyGrid[4, 1].FormattedValue);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void MainFormStartsUntitled()
        {
            MainForm form = Ui.Open(null);
            try
            {
                Assert.Equal("(無題) - こむぎの家計簿", form.Text);
                Assert.Equal("現金", form.Ledger.AddInfoList[0][0]);
            }
            finally
            {
                Ui.Close(form);
            }
        }
    }
}
