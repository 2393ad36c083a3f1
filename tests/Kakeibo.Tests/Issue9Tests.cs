/*
 * Covers the category, account and pattern tabs. OpenLedger writes a small ledger to a temp file,
 * reopens it, adds the 食費 category and selects a tab. The form's handlers are then called by name
 * through reflection. Answers closes follow-up modal boxes from a timer, and Done disposes those
 * timers, closes the form and deletes the file, so each test calls it in finally.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Calculator;
using Xunit;

namespace Kakeibo.Tests
{
    // 分類・口座・パターンのタブ
    [Collection("UI")]
    public class Issue9Tests
    {
        // 口座が 現金・銀行・カード、支出の下に 食費（記入 0 が使う）がある家計簿を開いてタブを選ぶ
        static MainForm OpenLedger(int tab, out string path)
        {
            path = Path.Combine(Path.GetTempPath(), "kakeibo-" + Guid.NewGuid().ToString("N") + ".khb");
            MainForm form = Ui.Open(null);
            // Cash is already account 0, so 銀行 and カード become accounts 1 and 2.
            form.AddAccountInfo(0, "銀行", "GINKOU");
            form.AddAccountInfo(0, "カード", "KAADO");
            form.Ledger.MoneyData.Clear();
            // Creates two entries of 1200 on 20 and 21 November 2026, using accounts 0 and 1;
            // entry 1's use of the bank is what keeps the bank from being deleted later.
            for (int i = 0; i < 2; i++)
            {
                ClassMoneyData data = form.CreateMoneyEntry(new DateTime(2026, 11, 20 + i), 1000 + i);
                data.Category = 0;
                data.Money = 1200;
                data.Memo = "昼食" + i;
                data.AddInfo[0] = (short)i;
                form.Ledger.MoneyData.Add(data);
            }
            FileStream fileLock = null;
            CsvFile.Save(form.Ledger, path, ref fileLock);
            fileLock.Close();
            Ui.Close(form);
            form = Ui.Open(path);
            // 下の階層の分類は開いてから作る（Mono では保存した TreeNode の子が読み込まれないため）
            form.AddCategoryNode("食費", 0, "SHOKUHI");
            form.RebuildCategoryMaps();
            form.Ledger.MoneyData[0].Category = 5;
            form.MainTabs.SelectedIndex = tab;
            Ui.Pump();
            return form;
        }

        static void Done(MainForm form, string path)
        {
            // Every timer started by Answers is disposed and the list cleared, because the list is
            // static and a running timer would keep answering dialogs in the next test.
            foreach (Timer timer in Timers)
            {
                timer.Dispose();
            }
            Timers.Clear();
            Ui.Close(form);
            File.Delete(path);
        }

        static object Call(MainForm form, string name, params object[] args)
        {
            // Looks the method up by name among public and non-public instance members and invokes
            // it; a name with no such method fails with a NullReferenceException.
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(form, args);
        }

        static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(form);
        }

        static readonly System.Collections.Generic.List<Timer> Timers = new System.Collections.Generic.List<Timer>();

        // 続けて開くモーダル画面（メッセージボックスなど）を answers の順に閉じ、閉じた数を数える
        static int[] Answers(params DialogResult[] answers)
        {
            // count is a one-element array so that the timer's lambda and the caller share the
            // number of answered dialogs.
            int[] count = new int[1];
            Form last = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += (sender, e) =>
            {
                Form active = Form.ActiveForm;
                // last keeps a box that is still active after its answer from being answered
                // twice, and answers beyond the given list are never used.
                if (active != null && active.Modal && active != last && count[0] < answers.Length)
                {
                    last = active;
                    // Setting DialogResult on a modal form closes it with that result.
                    active.DialogResult = answers[count[0]++];
                }
            };
            Timers.Add(timer);
            timer.Start();
            return count;
        }

        // 収支シートの列に text が表示されているか
        static bool GridShows(MainForm form, int column, string text)
        {
            for (int r = 0; r < form.MoneyGrid.Rows.Count; r++)
            {
                // Equals is called on the string, so a null FormattedValue gives false instead of
                // throwing.
                if (text.Equals(form.MoneyGrid[column, r].FormattedValue))
                {
                    return true;
                }
            }
            return false;
        }

        // ツリーのノード上にドロップする
        static DragEventArgs DropOn(MainForm form, TreeNode dragged, TreeNode target)
        {
            Rectangle bounds = target.Bounds;
            // Aims 5 pixels inside the node's left edge at mid-height and converts that to screen
            // coordinates, which is what DragEventArgs carries; the dragged node itself is the
            // payload.
            Point p = form.CategoryTree.PointToScreen(new Point(bounds.X + 5, bounds.Y + bounds.Height / 2));
            return new DragEventArgs(new DataObject(dragged), 0, p.X, p.Y, DragDropEffects.All, DragDropEffects.Move);
        }

        [Fact]
        public void CategoryAddedUnderAndRenamedShowsInMoneyGrid()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                TreeNode food = form.Ledger.CategoryNode[5];
                form.CategoryTree.SelectedNode = food;
                // With 食費 selected, the new category is created beneath it as index 6.
                Call(form, "HandleAddCategoryClick", null, EventArgs.Empty);   // 下の階層に新しい分類を作る
                TreeNode added = form.Ledger.CategoryNode[6];
                Assert.Same(food, added.Parent);
                // The label-edit handler is called directly with the new text, and the change must
                // reach both the node and the category grid row found through CategoryRowIndices.
                Call(form, "HandleCategoryLabelEdited", form.CategoryTree, new NodeLabelEditEventArgs(added, "外食"));
                Assert.Equal("外食", added.Text);
                Assert.Equal("外食", form.CategoryGrid[1, MainForm.CategoryRowIndices[6]].Value);

                form.CategoryTree.SelectedNode = food;
                Call(form, "HandleRenameCategoryClick", null, EventArgs.Empty);
                Call(form, "HandleCategoryLabelEdited", form.CategoryTree, new NodeLabelEditEventArgs(food, "食料品"));
                form.MainTabs.SelectedIndex = 0;
                Ui.Pump();
                // Entry 0 is in category 5, so the rename of 食費 shows up in column 1 of the money
                // grid.
                Assert.True(GridShows(form, 1, "食料品"));
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void CategoryGridSetsBudgetCommentAndShortcut()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                int row = MainForm.CategoryRowIndices[5];
                form.CategoryGrid.CurrentCell = form.CategoryGrid[3, row];
                form.CategoryGrid.BeginEdit(true);
                // Text typed with thousands separators must commit as 30000 once EndEdit succeeds;
                // columns 5 and 2 hold the comment and the shortcut.
                form.CategoryGrid.EditingControl.Text = "30,000";   // 入力欄に打ったとおり
                Assert.True(form.CategoryGrid.EndEdit());
                form.CategoryGrid[5, row].Value = "毎日の食事";
                form.CategoryGrid[2, row].Value = "SHOKU";
                Assert.Equal(30000, form.Ledger.CategoryData[5].Budget);
                Assert.Equal("毎日の食事", form.Ledger.CategoryData[5].Comment);
                Assert.Equal("SHOKU", form.Ledger.CategoryData[5].ShortCut);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void UsedCategoryIsNotDeleted()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                form.CategoryTree.SelectedNode = form.Ledger.CategoryNode[5];
                // The first answer confirms the deletion and the second dismisses the refusal.
                // Exactly two boxes must appear, and the category and entry 0's use of it stay as
                // they were.
                int[] answered = Answers(DialogResult.Yes, DialogResult.OK);
                Call(form, "HandleDeleteCategoryClick", null, EventArgs.Empty);
                Assert.Equal(6, form.Ledger.CategoryNode.Count);
                Assert.Equal("食費", form.Ledger.CategoryNode[5].Text);
                Assert.Equal(5, form.Ledger.MoneyData[0].Category);
                Assert.Equal(2, answered[0]);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void CategoryDroppedOnSiblingMovesUnderIt()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                // 日用品 is a top-level sibling of 食費 under category 0 and takes index 6.
                form.AddCategoryNode("日用品", 0, "");
                form.RebuildCategoryMaps();
                Ui.Pump();
                TreeNode daily = form.Ledger.CategoryNode[6];
                Call(form, "HandleTreeDragDrop", form.CategoryTree, DropOn(form, daily, form.Ledger.CategoryNode[5]));
                // A drop on a node opens DragMenu rather than moving at once; the move is then
                // made by calling the menu item's handler.
                Assert.True(form.DragMenu.Visible);
                form.DragMenu.Close();
                Call(form, "HandleMoveIntoClick", null, EventArgs.Empty);   // 下の階層に移動
                Assert.Same(form.Ledger.CategoryNode[5], daily.Parent);
                // Moving under 食費 puts 日用品's grid row right after the row of its new parent.
                Assert.Equal(MainForm.CategoryRowIndices[5] + 1, MainForm.CategoryRowIndices[6]);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void CategoryDroppedOnItsTopLevelCategoryCanOnlyMoveInto()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                // 立替 is a child of category 3 and takes index 6; dropping it on its own parent
                // leaves the first menu choice disabled.
                form.AddCategoryNode("立替", 3, "");
                form.RebuildCategoryMaps();
                form.Ledger.CategoryNode[3].ExpandAll();
                Ui.Pump();
                Call(form, "HandleTreeDragDrop", form.CategoryTree, DropOn(form, form.Ledger.CategoryNode[6], form.Ledger.CategoryNode[3]));
                Assert.True(form.DragMenu.Visible);
                Assert.False(form.DragMenu.Items[0].Enabled);
                form.DragMenu.Close();
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void HeaderClicksOfCategoryAndAccountSheetsDoNothing()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                // Passes as long as entering header cells (row -1) throws nothing.
                Call(form, "OnCategoryCellEnter", form.CategoryGrid, new DataGridViewCellEventArgs(1, -1));
                Call(form, "OnAddInfoCellEnter", form.AddInfoSheet, new DataGridViewCellEventArgs(1, -1));
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void CategoryIsNotMovedUnderItsOwnChild()
        {
            MainForm form = OpenLedger(4, out string path);
            try
            {
                // 外食 becomes 食費's child at index 6, and 食費 is dropped on it. The drop must be
                // refused with Effect None and no menu, and 食費 must stay under category 0.
                form.AddCategoryNode("外食", 5, "");
                form.RebuildCategoryMaps();
                form.Ledger.CategoryNode[5].ExpandAll();
                Ui.Pump();
                TreeNode food = form.Ledger.CategoryNode[5];
                DragEventArgs drop = DropOn(form, food, form.Ledger.CategoryNode[6]);
                Call(form, "HandleTreeDragDrop", form.CategoryTree, drop);
                Assert.Equal(DragDropEffects.None, drop.Effect);
                Assert.False(form.DragMenu.Visible);
                Assert.Same(form.Ledger.CategoryNode[0], food.Parent);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void AccountRenamedInSheetShowsInMoneyGridAndEmptyNameIsRefused()
        {
            MainForm form = OpenLedger(5, out string path);
            try
            {
                // The sheet shows the three accounts, and the edits go through the current cell on
                // row 1, the bank.
                Assert.Equal(3, form.AddInfoSheet.Rows.Count);
                form.AddInfoSheet.CurrentCell = form.AddInfoSheet[1, 1];
                form.AddInfoSheet[1, 1].Value = "ゆうちょ";
                Assert.Equal("ゆうちょ", form.Ledger.AddInfoList[0][1]);

                form.AddInfoSheet.CurrentCell = form.AddInfoSheet[1, 1];
                // An empty name must raise one OK box and leave ゆうちょ in both the list and the
                // sheet.
                int[] ok = Answers(DialogResult.OK);
                form.AddInfoSheet[1, 1].Value = "";
                Assert.Equal(1, ok[0]);
                Assert.Equal("ゆうちょ", form.Ledger.AddInfoList[0][1]);
                Assert.Equal("ゆうちょ", form.AddInfoSheet[1, 1].Value);

                form.MainTabs.SelectedIndex = 0;
                Ui.Pump();
                // Entry 1 uses account 1, so the new name appears in column 6 of the money grid.
                Assert.True(GridShows(form, 6, "ゆうちょ"));
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void AccountDroppedOnFirstRowMovesFirst()
        {
            MainForm form = OpenLedger(5, out string path);
            try
            {
                Rectangle cell = form.AddInfoSheet.GetCellDisplayRectangle(1, 0, false);
                Point p = form.AddInfoSheet.PointToScreen(new Point(cell.X + 5, cell.Y + cell.Height / 2));
                // The DataObject carries 2, the row of カード, and it is dropped on row 0.
                Call(form, "OnAccountGridDragDrop", form.AddInfoSheet, new DragEventArgs(new DataObject(2), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
                Assert.Equal("カード", form.AddInfoSheet[1, 0].Value);
                // Only Order changes: カード keeps list index 2 with Order 0, cash moves to Order 1,
                // and AddInfoValues follows the new order.
                Assert.Equal(0, form.Ledger.AddInfoData[0][2].Order);
                Assert.Equal(1, form.Ledger.AddInfoData[0][0].Order);
                Assert.Equal(new[] { "カード", "現金", "銀行" }, form.AddInfoValues[0]);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void AccountCreditIsSetByDoubleClick()
        {
            MainForm form = OpenLedger(5, out string path);
            try
            {
                Ui.OnNextDialog(f =>
                {
                    ColumnSet credit = (ColumnSet)f;
                    credit.CreditCheck.Checked = true;
                    // Combo positions 14, 1 and 9 produce 15日締め 翌月10日払い, and account 1 adds 銀行 to
                    // the label in column 5.
                    credit.Day1Combo.SelectedIndex = 14;
                    credit.MonthCombo.SelectedIndex = 1;
                    credit.Day2Combo.SelectedIndex = 9;
                    credit.AccountCombo.SelectedIndex = 1;
                    ((Button)credit.AcceptButton).PerformClick();
                });
                // Double-clicking column 5 of row 2, カード, opens the credit dialog that the queued
                // handler fills in.
                Call(form, "OnAccountCellDoubleClick", form.AddInfoSheet, new DataGridViewCellEventArgs(5, 2));
                ClassAddInfoData card = form.Ledger.AddInfoData[0][2];
                Assert.True(card.Credit);
                Assert.Equal(1, card.CreditAccount);
                Assert.Equal("15日締め 翌月10日払い 銀行", form.AddInfoSheet[5, 2].Value);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void UsedAccountIsNotDeleted()
        {
            MainForm form = OpenLedger(5, out string path);
            try
            {
                form.AddInfoSheet.CurrentCell = form.AddInfoSheet[1, 1];
                form.Activate();
                Ui.Pump();
                int[] answered = Answers(DialogResult.Yes, DialogResult.OK);
                form.DeleteAccountClick(null, EventArgs.Empty);
                Ui.Pump();
                // At least one box must be answered, and the bank stays because entry 1 uses it.
                Assert.True(answered[0] >= 1);
                Assert.Equal(3, form.Ledger.AddInfoList[0].Count);
                Assert.Equal("銀行", form.Ledger.AddInfoList[0][1]);
                Assert.Equal(1, form.Ledger.MoneyData[1].AddInfo[0]);
            }
            finally
            {
                Done(form, path);
            }
        }

        [Fact]
        public void PatternAddedEditedAndDeleted()
        {
            MainForm form = OpenLedger(6, out string path);
            try
            {
                Call(form, "AddPatternClick", null, EventArgs.Empty);
                Assert.Equal(1, form.PatternSheet.Rows.Count);
                // The name is trimmed to 家賃, and 80,000 is read as 80000.
                form.PatternSheet[0, 0].Value = " 家賃 ";
                form.PatternSheet[3, 0].Value = "80,000";
                Assert.Equal("家賃", form.InputPatterns[0].Name);
                Assert.Equal(80000, form.InputPatterns[0].Money);

                form.PatternSheet.CurrentCell = form.PatternSheet[1, 0];
                Ui.OnNextDialog(f =>
                {
                    RepeatDayForm repeat = (RepeatDayForm)f;
                    repeat.TypeComboBox.SelectedIndex = 1;
                    // Type 1 with day position 28 is displayed as 毎月月末; the OK button is found by
                    // its caption.
                    repeat.DayComboBox.SelectedIndex = 28;
                    foreach (Control c in f.Controls)
                    {
                        if (c is Button b && b.Text == "OK")
                        {
                            b.PerformClick();
                        }
                    }
                });
                Call(form, "EditRepeatDayClick", form.PatternSheet, EventArgs.Empty);
                Assert.Equal(1, form.InputPatterns[0].RepeatDay.Type);
                Assert.StartsWith("毎月月末", (string)form.PatternSheet[1, 0].Value);

                form.PatternSheet.CurrentCell = form.PatternSheet[0, 0];
                // Yes confirms the deletion, after which both the list and the sheet are empty.
                Answers(DialogResult.Yes);
                Call(form, "DeletePatternClick", null, EventArgs.Empty);
                Assert.Empty(form.InputPatterns);
                Assert.Equal(0, form.PatternSheet.Rows.Count);
            }
            finally
            {
                Done(form, path);
            }
        }
    }
}
