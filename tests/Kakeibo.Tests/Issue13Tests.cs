/*
 * Works on the form and ledger path inherited from LedgerTests, calling MainForm's handlers for
 * tabs, settings, notices and the category tree directly. Dialogs are answered by callbacks
 * registered with Ui.OnNextDialog before the action that opens them. Ui.Pump lets pending window
 * messages run between steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Kakeibo.Tests
{
    // 口座・分類のタブ、設定、お知らせ
    [Collection("UI")]
    public class Issue13Tests : LedgerTests
    {
        [Fact]
        public void AddedColumnIsDeleted()
        {
            int columns = form.MoneyGrid.Columns.Count;
            form.AddColumnClick(null, EventArgs.Empty);
            // The new column's index equals the old count, so this cell is in it.
            form.MoneyGrid.CurrentCell = form.MoneyGrid[columns, 0];
            form.MainTabs.SelectedIndex = 5;
            Ui.Pump();
            // Registered before the delete, so the confirmation gets Yes when it appears.
            Ui.OnNextDialog(d => d.DialogResult = DialogResult.Yes);
            form.DeleteColumnClick(null, EventArgs.Empty);
            Assert.Equal(columns, form.MoneyGrid.Columns.Count);
            // Deleting the column also drops its item list and the matching AddInfo slot of entry
            // 0.
            Assert.Single(form.AddInfoList.Items);
            Assert.Single(form.Ledger.MoneyData[0].AddInfo);
            Ui.Pump();
        }

        [Fact]
        public void SettingsOkKeepsColumnOrder()
        {
            // Column order is compared as one joined string, so any reordering caused by pressing
            // OK shows up.
            string before = string.Join(",", MainForm.ColumnDefinitions.Select(c => c.Order));
            Ui.OnNextDialog(d => ((Button)d.AcceptButton).PerformClick());
            form.ShowSettingsDialogClick(null, EventArgs.Empty);
            Assert.Equal(before, string.Join(",", MainForm.ColumnDefinitions.Select(c => c.Order)));
        }

        [Fact]
        public void NoticesCountEmptyCellOfLastRow()
        {
            form.Ledger.MoneyData[1].AddInfo[0] = 32767;   // 最終行の口座が空
            // Saving and reopening makes the notices come from the file as loaded, not from the
            // edited form.
            Calculator.CsvFile.Save(form.Ledger, path, ref Program.FileLock);
            Ui.Close(form);
            form = Ui.OpenReadingNotices(path, out string notices);
            Assert.Contains("未入力セルが 1個あります。", notices);
        }

        [Fact]
        public void StatusBarShowsTotalsOnceOpened()
        {
            // No edit comes before this check, so the total must already be computed by opening.
            Assert.Contains("残高合計 -3,600", form.StatusLabel.Text);
        }

        // 分類を右クリックしてメニューを開く（Mono ではメニューが NodeMouseClick より先に開く）
        void RightClick(int category)
        {
            // The click point is 5 pixels into the node's bounds at half its height, so it lands
            // on that node.
            System.Drawing.Rectangle r = form.Ledger.CategoryNode[category].Bounds;
            Ui.Call(form, "HandleTreeMouseDown", form.CategoryTree, new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + r.Height / 2, 0));
            Ui.Call(form, "HandleCategoryMenuOpening", form.CategoryContextMenu, new System.ComponentModel.CancelEventArgs());
        }

        [Fact]
        public void CategoryMenuActsOnRightClickedCategory()
        {
            // Adds category 5 under node 0. RebuildCategoryMaps follows each AddCategoryNode
            // before the tab is shown.
            form.AddCategoryNode("食費", 0, "SHOKUHI");
            form.RebuildCategoryMaps();
            form.Ledger.CategoryNode[0].Expand();
            form.MainTabs.SelectedIndex = 4;
            Ui.Pump();
            // Node 5 is selected first, so the right click must move the selection to node 4.
            form.CategoryTree.SelectedNode = form.Ledger.CategoryNode[5];
            RightClick(4);   // 口座初期残高
            Assert.Same(form.Ledger.CategoryNode[4], form.CategoryTree.SelectedNode);
            Assert.False(form.CategoryContextMenu.Items[0].Enabled);
            RightClick(5);
            Assert.True(form.CategoryContextMenu.Items[2].Enabled);
        }

        [Fact]
        public void CancelledRenameKeepsShortcut()
        {
            form.AddCategoryNode("食費", 0, "GOHAN");
            form.RebuildCategoryMaps();
            form.MainTabs.SelectedIndex = 4;
            Ui.Pump();
            form.CategoryTree.SelectedNode = form.Ledger.CategoryNode[5];
            Ui.Call(form, "HandleRenameCategoryClick", null, EventArgs.Empty);
            // A NodeLabelEditEventArgs built without a label has Label null, which the handler
            // sees as a cancelled edit.
            Ui.Call(form, "HandleCategoryLabelEdited", form.CategoryTree, new NodeLabelEditEventArgs(form.Ledger.CategoryNode[5]));   // Esc
            Assert.Equal("GOHAN", form.Ledger.CategoryData[5].ShortCut);
        }
    }
}
