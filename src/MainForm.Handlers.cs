using System;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        private void OnAddInfoListSelectedIndexChanged(object sender, EventArgs e) { }
        private void OnAddInfoListMouseDown(object sender, MouseEventArgs e) { }
        private void OnAddInfoTextKeyDown(object sender, KeyEventArgs e) { }
        private void OnAddInfoTextKeyPress(object sender, KeyPressEventArgs e) { }
        private void OnAddInfoTextLeave(object sender, EventArgs e) { }
        private void OnAccountCellValueChanged(object sender, DataGridViewCellEventArgs e) { }
        private void OnAccountCellEndEdit(object sender, DataGridViewCellEventArgs e) { }
        private void OnAccountCellDoubleClick(object sender, DataGridViewCellEventArgs e) { }
        private void OnAccountCellContentClick(object sender, DataGridViewCellEventArgs e) { }
        private void OnAccountEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) { }
        private void OnAccountGridMouseDown(object sender, MouseEventArgs e) { }
        private void OnAccountGridMouseMove(object sender, MouseEventArgs e) { }
        private void OnAccountGridDragOver(object sender, DragEventArgs e) { }
        private void OnAccountGridDragDrop(object sender, DragEventArgs e) { }
        public void ApplyAddInfoToListDgv() { }
    }
}
