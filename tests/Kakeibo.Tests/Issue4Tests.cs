/*
 * Exercises MainForm's file commands: save, save as, exit without saving, backup rotation, and CSV
 * export and import. Each test makes its own ledger with Ui.MakeLedger, or opens none with
 * Ui.Open(null). It activates the form and pumps messages before a command, and answers file and
 * message dialogs through Ui.OnNextDialog callbacks set up beforehand. Files and folders are
 * deleted in finally blocks after the form is closed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Calculator;
using Xunit;

namespace Kakeibo.Tests
{
    // ファイルの仕事: 保存, 名前を付けて保存, 保存せず終了, バックアップ, CSV
    [Collection("UI")]
    public class Issue4Tests
    {
        // ファイル画面にファイル名を入れて決定し、続く画面には then で答える
        static void AnswerFileDialog(string path, Action<Form> then = null)
        {
            // Monoのファイル画面は、はじめデスクトップを開き、それが無いと決定を受け付けない
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
            // The callback finds the file-name field, fills it with the path, then clicks the
            // dialog's accept button.
            Ui.OnNextDialog(dialog =>
            {
                Control name = null;
                foreach (Control c in dialog.Controls)
                {
                    // The match is on the exact ComboBox type; when several match, the last one
                    // wins.
                    if (c.GetType() == typeof(ComboBox)) name = c;
                }
                name.Text = path;
                // The follow-up answer is queued before the click, so it is in place when the next
                // dialog opens.
                if (then != null) Ui.OnNextDialog(then);
                ((Button)dialog.AcceptButton).PerformClick();
            });
        }

        static string TempName(string ext)
        {
            // A GUID in "N" format gives 32 hex digits without dashes, so names differ between
            // tests.
            return Path.Combine(Path.GetTempPath(), "kakeibo-" + Guid.NewGuid().ToString("N") + ext);
        }

        [Fact]
        public void SaveThenReopenBringsBackEntriesAndSettings()
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            // The values set here are checked after reopening, so they must be stored in the file.
            form.BackupGenerations = 0;
            form.DateFormat = "yyyy/MM/dd";
            form.Size = new System.Drawing.Size(800, 600);
            form.Ledger.MoneyData[1].Memo = "夕食";
            // Activate and Pump let the form take focus and finish pending messages before the
            // command runs.
            form.Activate(); Ui.Pump();
            form.HandleSaveMenuClick(null, EventArgs.Empty);
            Ui.Close(form);

            form = Ui.Open(path);
            try
            {
                Assert.Equal(0, form.BackupGenerations);
                Assert.Equal(800, form.Width);
                // Row 0 shown in yyyy/MM/dd proves the date format came back with the file.
                Assert.Equal("2026/11/20", form.MoneyGrid[0, 0].FormattedValue);
                Assert.Equal("夕食", form.MoneyGrid[4, 1].FormattedValue);
                Assert.Equal("2,400", form.MoneyGrid[2, 1].FormattedValue);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void SaveAsWritesNewFileAndTakesItsName()
        {
            string path = Ui.MakeLedger();
            string newPath = TempName(".khb");
            MainForm form = Ui.Open(path);
            try
            {
                form.BackupGenerations = 0;
                form.Activate(); Ui.Pump();
                AnswerFileDialog(newPath);
                form.HandleSaveAsClick(null, EventArgs.Empty);

                Assert.Equal(newPath, Program.FilePath);
                // The title becomes the new file name without extension, followed by the app name.
                Assert.Equal(Path.GetFileNameWithoutExtension(newPath) + " - こむぎの家計簿", form.Text);
                Assert.Equal("昼食1", CsvFile.Load(newPath, null).MoneyData[1].Memo);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
                File.Delete(newPath);
            }
        }

        [Fact]
        public void ExitWithoutSavingAsksAndKeepsFile()
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            // RecordMoneyChange runs before the memo is edited, marking row 0 as changed so that
            // exit asks.
            form.RecordMoneyChange(form.Ledger.MoneyData[0], 0);
            form.Ledger.MoneyData[0].Memo = "変更";
            form.Activate(); Ui.Pump();
            string asked = null;
            // Answering Yes exits without saving, as the old memo still in the file shows below.
            Ui.OnNextDialog(box => { asked = box.Text; box.DialogResult = DialogResult.Yes; });
            form.HandleExitClick(null, EventArgs.Empty);
            Ui.Pump();
            // Program.FileLock is still open after the exit, so it is closed and cleared here to
            // let the file be read and deleted.
            Program.FileLock.Close();
            Program.FileLock = null;

            Assert.Equal("こむぎの家計簿", asked);
            Assert.False(form.Visible);
            Assert.Equal("昼食0", CsvFile.Load(path, null).MoneyData[0].Memo);
            File.Delete(path);
        }

        [Fact]
        public void SaveKeepsNewestBackupsUpToCount()
        {
            string dir = Path.Combine(Path.GetTempPath(), "kakeibo-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Ui.MakeLedger();
            string name = Path.GetFileNameWithoutExtension(path);
            // Three older backups named name_24010d_120000.khb, with write times from 2024-01-01
            // to 01-03.
            for (int d = 1; d <= 3; d++)
            {
                string old = Path.Combine(dir, name + "_24010" + d + "_120000.khb");
                File.WriteAllText(old, "");
                File.SetLastWriteTime(old, new DateTime(2024, 1, d));
            }
            MainForm form = Ui.Open(path);
            try
            {
                form.BackupGenerations = 2;
                form.BackupFolder = dir;
                form.Activate(); Ui.Pump();
                // With 2 generations, the save adds a new backup and older ones are removed,
                // leaving the 01-03 file and the new one.
                form.HandleSaveMenuClick(null, EventArgs.Empty);

                string[] files = Directory.GetFiles(dir);
                Array.Sort(files);
                Assert.Equal(2, files.Length);
                // Sorted by name, the kept old backup comes first and the new one second; the new
                // one holds the ledger's 2 entries.
                Assert.EndsWith("_240103_120000.khb", files[0]);
                Assert.Equal(2, CsvFile.Load(files[1], null).MoneyData.Count);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void CsvExportThenImportGivesSameEntries()
        {
            string path = Ui.MakeLedger();
            string csv = TempName(".csv");
            MainForm form = Ui.Open(path);
            form.Activate(); Ui.Pump();
            AnswerFileDialog(csv);
            form.OnExportClick(null, EventArgs.Empty);
            Ui.Close(form);

            // Open(null) starts with no file, so the import goes into a fresh ledger.
            form = Ui.Open(null);
            try
            {
                form.Activate(); Ui.Pump();
                AnswerFileDialog(csv);
                form.OnImportClick(null, EventArgs.Empty);

                Assert.Equal("日付,分類,支出,収入,口座,メモ", File.ReadAllLines(csv)[0]);
                // The imported rows follow what the fresh ledger already holds, so the second
                // exported row ends up at index 2.
                Assert.Equal(3, form.Ledger.MoneyData.Count);
                ClassMoneyData money = form.Ledger.MoneyData[2];
                Assert.Equal(new DateTime(2026, 11, 21), money.Date);
                Assert.Equal(0, money.Category);
                Assert.Equal(2400, money.Money);
                Assert.Equal("昼食1", money.Memo);
                Assert.Equal(0, money.AddInfo[0]);
                // The title's update mark shows that the import counts as an unsaved change.
                Assert.Contains("収支更新", form.Text);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
                File.Delete(csv);
            }
        }

        [Fact]
        public void CsvTextKeepsCommasQuotesNewlinesAndLastEmptyCell()
        {
            MainForm form = Ui.Open(null);
            try
            {
                var rows = new System.Collections.Generic.List<System.Collections.Generic.List<string>>
                {
                    new System.Collections.Generic.List<string> { "2,400", "say \"hi\"", "two\nlines", "" },
                };
                // BuildCsvText then ParseCsvText with a comma separator must give back the same
                // cells: a comma and quotes inside a cell, an embedded newline, and an empty last
                // cell.
                Assert.Equal(rows, form.ParseCsvText(form.BuildCsvText(rows, ","), ","));
            }
            finally
            {
                Ui.Close(form);
            }
        }

        [Fact]
        public void CsvImportReportsRowItCannotRead()
        {
            string csv = TempName(".csv");
            // The header has no income or account column. The second line is valid; the third has
            // month 13, day 45 and a non-numeric amount.
            File.WriteAllText(csv, "日付,分類,支出,メモ\n26/11/20(金),支出,500,パン\n26/13/45(金),支出,abc,壊れた行\n");
            MainForm form = Ui.Open(null);
            try
            {
                form.Activate(); Ui.Pump();
                string warned = null;
                // The warning box is closed after its caption is taken, and the import still keeps
                // the readable row.
                AnswerFileDialog(csv, box => { warned = box.Text; box.Close(); });
                form.OnImportClick(null, EventArgs.Empty);

                Assert.Equal("こむぎの家計簿", warned);
                // Two entries: the fresh ledger's own row, and the row with memo パン at index 1;
                // the bad row is skipped.
                Assert.Equal(2, form.Ledger.MoneyData.Count);
                Assert.Equal("パン", form.Ledger.MoneyData[1].Memo);
                Assert.Equal(500, form.Ledger.MoneyData[1].Money);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(csv);
            }
        }
    }
}
