/*
 * Checks three whole-form behaviours. A setting changed in the settings dialog must survive save
 * and reopen. Reopening a file must list the repeating entries it added as notices. An exception
 * thrown while painting must reach the error dialog. Find and FindNumeric locate dialog controls
 * by caption or by current value.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace Kakeibo.Tests
{
    [Collection("UI")]
    public class Issue8Tests
    {
        static T Find<T>(Control parent, string text) where T : Control
        {
            // Searches the control tree depth-first and returns the first T whose Text matches, or
            // null when none does.
            foreach (Control c in parent.Controls)
            {
                if (c is T && c.Text == text) return (T)c;
                T found = Find<T>(c, text);
                if (found != null) return found;
            }
            return null;
        }

        static NumericUpDown FindNumeric(Control parent, decimal value)
        {
            foreach (Control c in parent.Controls)
            {
                // Matches on the current Value, so the first control showing that number is
                // returned.
                if (c is NumericUpDown n && n.Value == value) return n;
                NumericUpDown found = FindNumeric(c, value);
                if (found != null) return found;
            }
            return null;
        }

        // 上書き保存（メニューと同じ処理）
        static void Save(MainForm form)
        {
            form.Activate();
            Ui.Pump();
            form.HandleSaveMenuClick(null, EventArgs.Empty);
        }

        [Fact]
        public void SettingChangedInDialogSurvivesSaveAndReopen()
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            try
            {
                Ui.OnNextDialog(d =>
                {
                    Find<CheckBox>(d, "分類と追加情報を左寄せで表示する").Checked = true;
                    // The control currently showing 10 is found here, and setting it to 0 turns
                    // backups off; the reopen later checks this as BackupGenerations 0.
                    FindNumeric(d, 10).Value = 0; //バックアップを作らない
                    Find<Button>(d, "OK").PerformClick();
                });
                form.Activate();
                Ui.Pump();
                form.ShowSettingsDialogClick(null, EventArgs.Empty);
                // The alignment change is expected at once on column 1 of the money grid, before
                // any save.
                Assert.True(form.AlignLeft);
                Assert.Equal(DataGridViewContentAlignment.MiddleLeft, form.MoneyGrid.Columns[1].DefaultCellStyle.Alignment);
                Save(form);
                Ui.Close(form);

                form = Ui.Open(path);
                Assert.True(form.AlignLeft);
                Assert.Equal(0, form.BackupGenerations);
                Assert.Equal(DataGridViewContentAlignment.MiddleLeft, form.MoneyGrid.Columns[1].DefaultCellStyle.Alignment);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void NoticesListTheRepeatingEntriesAdded()
        {
            string path = Ui.MakeLedger();
            MainForm form = Ui.Open(path);
            try
            {
                //毎月1日の繰り返し入力
                ClassInputPattern pattern = new ClassInputPattern();
                pattern.Name = "家賃";
                pattern.Category = 0;
                pattern.Money = 50000;
                pattern.AddInfo.Add(0);
                pattern.Ticks = 1;
                pattern.RepeatDay.Type = 1;
                pattern.RepeatDay.Day = 0;
                // With years counted from 2000 and months from zero, the pattern begins in the
                // current month, so one entry is due when the file is reopened.
                pattern.RepeatDay.BeginYear = DateTime.Today.Year - 2000;
                pattern.RepeatDay.BeginMonth = DateTime.Today.Month - 1;
                pattern.RepeatDay.EndYear = -1;
                pattern.RepeatDay.EndMonth = 11;
                form.InputPatterns.Add(pattern);
                form.NotifyAutoEntries = true;
                form.BackupGenerations = 0;
                form.MarkChangedAndLog("", true, false);
                Save(form);
                Ui.Close(form);

                // The notices are read through Ui.OpenReadingNotices, and the panel titled お知らせ
                // must report one auto-entered row.
                form = Ui.OpenReadingNotices(path, out string notices);
                Assert.Equal("お知らせ", form.KeyMap.Text);
                Assert.Contains("パターンが1行自動記入されました。", notices);
                Assert.Equal(3, form.Ledger.MoneyData.Count);
            }
            finally
            {
                Ui.Close(form);
                File.Delete(path);
            }
        }

        [Fact]
        public void ExceptionInHandlerReachesErrorDialog()
        {
            MainForm form = Ui.Open(null);
            string shown = null;
            //先に閉じた主画面の登録も残っているので、出たエラー画面をすべて閉じる
            Timer answer = new Timer();
            answer.Interval = 100;
            answer.Tick += (sender, e) =>
            {
                if (Form.ActiveForm is ExceptionDialog d && d.Modal)
                {
                    if (d == form.ErrorDialog) shown = d.DetailTextBox.Text;
                    d.Close();
                }
            };
            answer.Start();
            //画面の描画中に例外を起こす
            bool thrown = false;
            form.Paint += (sender, e) =>
            {
                // The flag makes only the first paint throw, so later repaints do not raise the
                // exception again.
                if (thrown) return;
                thrown = true;
                throw new InvalidOperationException("テストの例外");
            };
            form.Invalidate();
            // Pumps at most 50 times and stops once the error text is captured.
            for (int i = 0; i < 50 && shown == null; i++)
            {
                Ui.Pump();
            }
            answer.Dispose();
            Assert.Contains("テストの例外", shown);
            // After the error, the form is expected to be disposed or hidden.
            Assert.True(form.IsDisposed || form.Visible == false);
            Ui.Close(form);
        }
    }
}
