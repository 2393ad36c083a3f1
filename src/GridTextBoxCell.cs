/*
 * Supplies a grid column whose cells are edited through a text box that records certain key
 * presses. The column sets the cell as its template, and the cell reports the editing control type
 * that the grid creates when editing starts.
 */
using System;
using System.Windows.Forms;

namespace Kakeibo
{
    public class TextColumn : DataGridViewTextBoxColumn
    {
        public TextColumn()
        {
            this.CellTemplate = new TextCell();
        }
    }

    public class TextCell : DataGridViewTextBoxCell
    {
        public override Type EditType
        {
            get
            {
                return typeof(TextEditingControl);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e, int rowIndex)
        {
            base.OnKeyDown(e, rowIndex);
        }
    }

    public class TextEditingControl : DataGridViewTextBoxEditingControl
    {
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Keys missing from KEYCODE_NUMS leave the shared PreKeyCode unchanged, so it keeps
            // the last listed key that was pressed.
            if (Program.KeyState.KEYCODE_NUMS.IndexOf(e.KeyCode) != -1)
            {
                Program.KeyState.PreKeyCode = e.KeyCode;
            }

            base.OnPreviewKeyDown(e);
        }
    }
}
