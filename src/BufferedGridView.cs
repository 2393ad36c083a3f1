/*
 * DataGridView subclass that changes how keys are handled. Enter during cell editing, and Ctrl or
 * Ctrl+Alt with PageUp or PageDown, are sent to the grid's key events instead of the default
 * command-key handling. A key that a handler has already marked handled is not processed further.
 * Starting an edit with select-all is refused while the grid is in programmatic edit mode.
 * EnableDoubleBuffering exposes the protected DoubleBuffered property so the owning form can
 * switch it on.
 */
using System.Windows.Forms;

namespace Kakeibo
{
    public class BufferedGridView : DataGridView
    {
        public void EnableDoubleBuffering()
        {
            this.DoubleBuffered = true;
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Enter while an editor is open is passed to ProcessKeyEventArgs, so KeyDown handlers
            // see it; returning true stops the base grid from acting on it.
            if ((keyData == System.Windows.Forms.Keys.Return) && IsCurrentCellInEditMode)
            {
                this.ProcessKeyEventArgs(ref msg);
                return true;
            }
            // Ctrl+PageUp/PageDown, with or without Alt, are diverted the same way instead of
            // reaching the grid's built-in navigation.
            if (((keyData == (System.Windows.Forms.Keys.Control |
                System.Windows.Forms.Keys.PageUp)) ||
                (keyData == (System.Windows.Forms.Keys.Control |
                System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.PageUp))) ||
                ((keyData == (System.Windows.Forms.Keys.Control |
                System.Windows.Forms.Keys.PageDown)) ||
                (keyData == (System.Windows.Forms.Keys.Control |
                System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.PageDown))))
            {
                this.ProcessKeyEventArgs(ref msg);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        //ハンドラが処理済みにしたキーは処理しない（MonoのOnKeyDownは処理済みのキーも処理する。.NETは処理しない）
        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            // When Handled is already true the base method is never called, and true reports the
            // key as consumed.
            return e.Handled || base.ProcessDataGridViewKey(e);
        }

        //プログラムから編集を始めるグリッドでは、キーで編集を始めない（MonoはEditModeを見ず、キーを離した時も全選択で編集を始める。
        //このプログラムのハンドラは全選択せずに始める）
        public override bool BeginEdit(bool selectAll)
        {
            // Only selectAll=true combined with EditProgrammatically is refused, returning false
            // without editing; BeginEdit(false) from program code still proceeds.
            return (selectAll && EditMode == DataGridViewEditMode.EditProgrammatically) == false && base.BeginEdit(selectAll);
        }
    }
}
