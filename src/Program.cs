/*
 * Starts the program. It reads an optional file path and an optional second argument, builds the
 * window title, then tries to open an existing file for read-write. If that open fails, it looks
 * for another running copy of this executable whose window shows that title, with or without one
 * of three status suffixes, and brings that window forward instead of starting. Otherwise it sets
 * IsFileLockedElsewhere and opens the main form anyway, keeping the form in ActiveForm so other
 * forms can reach it.
 */
namespace Kakeibo
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    internal static class Program
    {
        public const int ShowRestoreCommand = 9;
        public static string FilePath;
        public static string WindowTitle;
        public static MainForm ActiveForm;
        /// <summary>
        /// Opened with FileShare.Read, so while it stays open other processes can read the file but
        /// cannot open it for writing.
        /// </summary>
        public static FileStream FileLock;
        public static bool FileInUse;
        public static bool IsFileLockedElsewhere;
        public static string ExtraArgument;

        // 編集中のセルで押された数字キー
        public static class KeyState
        {
            /// <summary>
            /// The top-row digit keys and the keypad digit keys, 0 to 9 of each.
            /// </summary>
            public static System.Collections.Generic.List<Keys> KEYCODE_NUMS = new System.Collections.Generic.List<Keys> {
                Keys.D0, Keys.D1, Keys.D2, Keys.D3, Keys.D4, Keys.D5, Keys.D6, Keys.D7, Keys.D8, Keys.D9,
                Keys.NumPad0, Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad4,
                Keys.NumPad5, Keys.NumPad6, Keys.NumPad7, Keys.NumPad8, Keys.NumPad9 };
            public static Keys PreKeyCode;
        }

        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern bool IsIconic(IntPtr hWnd);
        [STAThread]
        private static void Main(string[] args)
        {
            if (args.Length == 0)
            {
                FilePath = "";
            }
            else
            {
                FilePath = args[0];
            }
            // The second argument is kept only when exactly two arguments are given, so with three
            // or more it is dropped.
            if (args.Length == 2)
            {
                ExtraArgument = args[1];
            }
            if (FilePath == "")
            {
                WindowTitle = "(無題) - こむぎの家計簿";
            }
            else
            {
                WindowTitle = Path.GetFileNameWithoutExtension(FilePath) + " - こむぎの家計簿";
            }
            IsFileLockedElsewhere = false;
            if (FilePath != "")
            {
                if (File.Exists(FilePath))
                {
                    FileInUse = false;
                    try
                    {
                        // Any exception here counts as the file being in use, not only a sharing
                        // conflict.
                        FileLock = new FileStream(FilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
                    }
                    catch
                    {
                        FileInUse = true;
                    }
                    if (FileInUse)
                    {
                        // Another copy's title may carry a status suffix, so each of the four
                        // title forms is tried in turn. The first match is activated and this
                        // process returns without showing a window.
                        Process running = FindProcessByWindowTitle(WindowTitle);
                        if (running != null)
                        {
                            ActivateWindow(running.MainWindowHandle);
                            return;
                        }
                        running = FindProcessByWindowTitle(WindowTitle + " (収支更新)");
                        if (running != null)
                        {
                            ActivateWindow(running.MainWindowHandle);
                            return;
                        }
                        running = FindProcessByWindowTitle(WindowTitle + " (日記更新)");
                        if (running != null)
                        {
                            ActivateWindow(running.MainWindowHandle);
                            return;
                        }
                        running = FindProcessByWindowTitle(WindowTitle + " (収支更新,日記更新)");
                        if (running != null)
                        {
                            ActivateWindow(running.MainWindowHandle);
                            return;
                        }
                        // No matching window was found, so the main form opens with this flag set
                        // and with FileLock not opened.
                        IsFileLockedElsewhere = true;
                    }
                }
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // ActiveForm is assigned before Run starts the message loop, so the form's handlers
            // can already reach it through Program.
            Application.Run(ActiveForm = new MainForm());
        }

        public static void ActivateWindow(IntPtr hWnd)
        {
            // A minimized window is restored with show command 9 before it is brought to the
            // foreground.
            if (IsIconic(hWnd))
            {
                ShowWindowAsync(hWnd, ShowRestoreCommand);
            }
            SetForegroundWindow(hWnd);
        }

        public static Process FindProcessByWindowTitle(string title)
        {
            Process current = Process.GetCurrentProcess();
            // Only processes with this process's name are searched, and this process itself is
            // skipped. The first one whose main window title equals title exactly is returned, or
            // null if none matches.
            foreach (Process process in Process.GetProcessesByName(current.ProcessName))
            {
                if ((process.Id != current.Id) && (process.MainWindowTitle == title))
                {
                    return process;
                }
            }
            return null;
        }
    }
}
