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
            if ((keyData == System.Windows.Forms.Keys.Return) && IsCurrentCellInEditMode)
            {
                this.ProcessKeyEventArgs(ref msg);
                return true;
            }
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
    }
}
