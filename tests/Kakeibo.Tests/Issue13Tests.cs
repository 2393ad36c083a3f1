using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Kakeibo.Tests
{
    // 口座・分類のタブ、設定、お知らせ
    [Collection("UI")]
    public class Issue13Tests : IDisposable
    {
        readonly string path;
        MainForm form;

        public Issue13Tests()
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

        object Call(string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        [Fact]
        public void AddedColumnIsDeleted()
        {
            int columns = form.MoneyGrid.Columns.Count;
            form.AddColumnClick(null, EventArgs.Empty);
            form.MoneyGrid.CurrentCell = form.MoneyGrid[columns, 0];
            form.ViewSelector.SelectedIndex = 5;
            Ui.Pump();
            Ui.OnNextDialog(d => d.DialogResult = DialogResult.Yes);
            form.DeleteColumnClick(null, EventArgs.Empty);
            Assert.Equal(columns, form.MoneyGrid.Columns.Count);
            Assert.Single(form.AddInfoList.Items);
            Assert.Single(form.Ledger.MoneyData[0].AddInfo);
            Ui.Pump();
        }

        [Fact]
        public void SettingsOkKeepsColumnOrder()
        {
            string before = string.Join(",", MainForm.ColumnDefinitions.Select(c => c.Order));
            Ui.OnNextDialog(d => ((Button)d.AcceptButton).PerformClick());
            form.ShowChartDialogClick(null, EventArgs.Empty);
            Assert.Equal(before, string.Join(",", MainForm.ColumnDefinitions.Select(c => c.Order)));
        }

        [Fact]
        public void NoticesCountEmptyCellOfLastRow()
        {
            form.Ledger.MoneyData[1].AddInfo[0] = 32767;   // 最終行の口座が空
            Calculator.CsvFile.Save(form.Ledger, path, ref Program.FileLock);
            Ui.Close(form);
            string notices = null;
            Ui.OnNextDialog(d =>
            {
                notices = ((KeyMap)d).akq.Text;
                d.Close();
            });
            form = Ui.Open(path);
            Assert.Contains("未入力セルが 1個あります。", notices);
        }

        [Fact]
        public void StatusBarShowsTotalsOnceOpened()
        {
            Assert.Contains("残高合計 -3,600", form.StatusLabel.Text);
        }

        // 分類を右クリックしてメニューを開く（Mono ではメニューが NodeMouseClick より先に開く）
        void RightClick(int category)
        {
            System.Drawing.Rectangle r = form.Ledger.CategoryNode[category].Bounds;
            Call("HandleTreeMouseDown", form.CategoryTree, new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + r.Height / 2, 0));
            Call("HandleCategoryMenuOpening", form.CategoryContextMenu, new System.ComponentModel.CancelEventArgs());
        }

        [Fact]
        public void CategoryMenuActsOnRightClickedCategory()
        {
            form.AddCategoryNode("食費", 0, "SHOKUHI");
            form.RebuildCategoryMaps();
            form.Ledger.CategoryNode[0].Expand();
            form.ViewSelector.SelectedIndex = 4;
            Ui.Pump();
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
            form.ViewSelector.SelectedIndex = 4;
            Ui.Pump();
            form.CategoryTree.SelectedNode = form.Ledger.CategoryNode[5];
            Call("HandleRenameCategoryClick", null, EventArgs.Empty);
            Call("HandleCategoryLabelEdited", form.CategoryTree, new NodeLabelEditEventArgs(form.Ledger.CategoryNode[5]));   // Esc
            Assert.Equal("GOHAN", form.Ledger.CategoryData[5].ShortCut);
        }
    }
}
