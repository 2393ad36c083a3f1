/*
 * Drives the main form in tests by repeating the program's startup: it sets Program.FilePath and
 * the file lock, shows the form and pumps messages. Modal dialogs are answered by a polling timer
 * that runs on the UI thread, and non-public handlers are called through reflection. Temporary
 * ledgers are built by filling an untitled form and saving it with CsvFile. Program state is
 * static and shared, so each Open needs a matching Close to release the lock and the active form.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Calculator;
using Xunit;

namespace Kakeibo.Tests
{
    // 本体を Program.Main と同じ手順で開き、画面を操作するための補助
    public static class Ui
    {
        // Program.Main と同じくファイルをロックして主画面を表示する
        public static MainForm Open(string path)
        {
            // A null path is stored as an empty string, and StartTests expects that to give an
            // untitled form.
            Program.FilePath = path ?? "";
            Program.FileLock = null;
            if (path != null && File.Exists(path))
            {
                // FileShare.Read lets others read the file but not write it, and the stream stays
                // open until Close.
                Program.FileLock = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
            }
            MainForm form = new MainForm();
            Program.ActiveForm = form;
            form.Show();
            form.Activate();
            Pump();
            return form;
        }

        // 保存せずに閉じ、ロックを外す
        public static void Close(MainForm form)
        {
            form.ForceExit = true;
            form.Close();
            form.Dispose();
            if (Program.FileLock != null)
            {
                Program.FileLock.Close();
                Program.FileLock = null;
            }
            Pump();
        }

        /// <summary>
        /// Runs the message loop 20 times with 10 ms pauses, about 200 ms, so that queued window
        /// messages and timer ticks are handled.
        /// </summary>
        public static void Pump()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        // 次に開くモーダル画面を answer で操作する
        public static void OnNextDialog(Action<Form> answer)
        {
            // This is the Windows Forms timer, so it ticks on the UI thread even inside a modal
            // dialog's own message loop; it must be started before the call that blocks on the
            // dialog.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form active = Form.ActiveForm;
                if (active != null && active.Modal)
                {
                    // The timer is stopped first so that answer runs only once; non-modal forms
                    // such as the main form are skipped.
                    timer.Stop();
                    timer.Dispose();
                    answer(active);
                }
            };
            timer.Start();
        }

        // 画面に結び付けられた非公開のハンドラを呼ぶ
        public static void Call(MainForm form, string name, params object[] args)
        {
            // GetMethod returns null for an unknown name, which makes Invoke throw, and it throws
            // AmbiguousMatchException for overloaded names.
            typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        // dates の記入がある家計簿を開き、収支シートにフォーカスを置いて test を行う
        public static void Run(Action<MainForm> test, params DateTime[] dates)
        {
            string path = MakeLedger(dates);
            MainForm form = Open(path);
            try
            {
                form.MoneyGrid.Focus();
                form.Activate();
                Pump();
                // Makes the test fail early if another window holds focus.
                Assert.Same(form, Form.ActiveForm);
                test(form);
            }
            finally
            {
                Close(form);
                File.Delete(path);
            }
        }

        // フィルタ適用の画面に日付の範囲を入れて OK する
        public static void FilterByDate(MainForm form, string from, string to)
        {
            OnNextDialog(dialog =>
            {
                // Any other modal dialog would throw InvalidCastException here, inside the timer
                // tick.
                MonthView view = (MonthView)dialog;
                view.FromDateBox.Text = from;
                view.ToDateBox.Text = to;
                view.AcceptButton.PerformClick();
            });
            // ApplyFilter opens the dialog modally and returns after the timer has accepted it.
            form.ApplyFilter(null, null);
        }

        // 家計簿を開き、開く時に出たお知らせの本文を notices に取って閉じる
        public static MainForm OpenReadingNotices(string path, out string notices)
        {
            string text = null;
            OnNextDialog(d =>
            {
                text = ((KeyMap)d).NoticeTextBox.Text;
                d.Close();
            });
            MainForm form = Open(path);
            // The text stays null if no dialog appeared while Open was pumping messages.
            notices = text;
            return form;
        }

        public static void Select(MainForm form, int column, int row)
        {
            form.MoneyGrid.CurrentCell = form.MoneyGrid[column, row];
            Pump();
        }

        // 記入がある家計簿を作る (日付の指定がなければ 2026/11/20 と 11/21 の二つ)
        public static string MakeLedger(params DateTime[] dates)
        {
            if (dates.Length == 0)
            {
                dates = new[] { new DateTime(2026, 11, 20), new DateTime(2026, 11, 21) };
            }
            // The "N" format gives 32 hex digits without hyphens, so each call gets its own file.
            string path = Path.Combine(Path.GetTempPath(), "kakeibo-" + Guid.NewGuid().ToString("N") + ".khb");
            MainForm form = Open(null);
            form.Ledger.MoneyData.Clear();
            for (int i = 0; i < dates.Length; i++)
            {
                ClassMoneyData data = form.CreateMoneyEntry(dates[i], 1000 + i);
                data.Category = 0;
                data.Money = 1200 * (i + 1);
                data.Memo = "昼食" + i;
                data.AddInfo[0] = 0;
                form.Ledger.MoneyData.Add(data);
            }
            FileStream fileLock = null;
            // The code expects Save to leave an open stream in fileLock; it is closed at once so
            // that Open can take its own lock.
            CsvFile.Save(form.Ledger, path, ref fileLock);
            fileLock.Close();
            // The untitled form was only used to build and save the ledger.
            Close(form);
            return path;
        }
    }

    // 二つの記入がある家計簿をテストごとに開き、終われば閉じて消す
    public abstract class LedgerTests : IDisposable
    {
        protected readonly string path;
        protected MainForm form;

        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh file and form,
        /// and Dispose removes them.
        /// </summary>
        protected LedgerTests()
        {
            path = Ui.MakeLedger();
            form = Ui.Open(path);
            form.Activate();
            Ui.Pump();
        }

        public void Dispose()
        {
            Ui.Close(form);
            File.Delete(path);
        }
    }
}
