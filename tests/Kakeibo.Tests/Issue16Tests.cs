/*
 * Sends keys to MainForm's money and category grids as the window would, by calling DataGridView's
 * protected key methods through reflection. It then checks where the current cell goes and whether
 * editing starts. Each test opens its own ledger through Ui.Run.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Kakeibo.Tests.Ui;

namespace Kakeibo.Tests
{
    // 収支シートのキー, 空の一覧の列, 変えずに終えた名前の編集
    [Collection("UI")]
    public class Issue16Tests
    {
        // グリッドがキーを受けた時の処理を呼ぶ
        static void KeyDown(DataGridView grid, Keys key)
        {
            // OnKeyDown is protected on DataGridView, so reflection raises it from outside.
            typeof(DataGridView).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(key) });
        }

        static void KeyMessage(DataGridView grid, int msg, Keys key)
        {
            // The message carries the key code in WParam, as a real key message does; 0x100 is
            // WM_KEYDOWN and 0x101 is WM_KEYUP.
            object[] args = { Message.Create(grid.Handle, msg, (IntPtr)key, IntPtr.Zero) };
            typeof(DataGridView).GetMethod("ProcessKeyEventArgs", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, args);
        }

        [Fact]
        public void EnterMovesOneRow()
        {
            Run(form =>
            {
                Select(form, 0, 0);
                KeyDown(form.MoneyGrid, Keys.Return);
                // Enter from row 0 of three rows must stop at row 1, moving exactly one row.
                Assert.Equal(1, form.MoneyGrid.CurrentCell.RowIndex);
            }, new DateTime(2026, 11, 20), new DateTime(2026, 11, 21), new DateTime(2026, 11, 22));
        }

        [Fact]
        public void ReleasedShortcutKeyLeavesMemoAndLetterEditsIt()
        {
            Run(form =>
            {
                Select(form, 4, 0);
                KeyMessage(form.MoneyGrid, 0x101, Keys.C);   // Ctrl+C の C を離す
                // A key-up alone must not open the memo cell for editing, while a letter key-down
                // must.
                Assert.False(form.MoneyGrid.IsCurrentCellInEditMode);
                KeyMessage(form.MoneyGrid, 0x100, Keys.A);
                Assert.True(form.MoneyGrid.IsCurrentCellInEditMode);
            });
        }

        [Fact]
        public void SpaceInColumnWithNoItemsOpensEmptyPicker()
        {
            Run(form =>
            {
                // The column added next takes the current count as its index.
                int column = form.MoneyGrid.Columns.Count;
                form.AddColumnClick(null, EventArgs.Empty);
                Select(form, column, 0);
                int selected = 0;
                OnNextDialog(d =>
                {
                    selected = ((EntryStore)d).ItemListBox.SelectedIndex;
                    d.Close();
                });
                Call(form, "OnCellKeyPress", form.MoneyGrid, new KeyPressEventArgs(' '));
                // The list shows no selection (-1), and closing the picker leaves the cell as an
                // empty string.
                Assert.Equal(-1, selected);
                Assert.Equal("", form.MoneyGrid[column, 0].Value);
            });
        }

        [Fact]
        public void UnchangedNameEditKeepsShortcut()
        {
            Run(form =>
            {
                form.AddCategoryNode("食費", 0, "GOHAN");
                form.RebuildCategoryMaps();
                form.MainTabs.SelectedIndex = 4;
                Pump();
                // CategoryRowIndices maps category 5 to its row in CategoryGrid.
                int row = MainForm.CategoryRowIndices[5];
                form.CategoryGrid.CurrentCell = form.CategoryGrid[1, row];
                form.CategoryGrid.BeginEdit(true);
                // Beginning and ending the edit with no typing must succeed and leave the shortcut
                // as it was.
                Assert.True(form.CategoryGrid.EndEdit());
                Assert.Equal("GOHAN", form.Ledger.CategoryData[5].ShortCut);
            });
        }
    }
}
