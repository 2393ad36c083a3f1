/*
 * Panel window whose size is pushed into the active main form: while it is visible, each resize
 * stores the new size there and marks the main form changed. Each show or hide turns off sorting
 * and gives focus to the main form's category tree.
 */
namespace Kakeibo
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class CategoryTreeForm : Form
    {
        private System.ComponentModel.IContainer components;
        public short LastSelection;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(152, 192);
            this.ControlBox = false;
            this.ImeMode = ImeMode.Disable;
            this.MaximumSize = new Size(0x400, 0x300);
            this.MinimumSize = new Size(80, 80);
            this.Name = "ClassFormCategoryTree";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.Manual;
            base.Resize += new EventHandler(this.CategoryTreeForm_Resize);
            base.VisibleChanged += new EventHandler(this.CategoryTreeForm_VisibleChanged);
            base.ResumeLayout(false);
        }

        public CategoryTreeForm()
        {
            this.InitializeComponent();
        }

        private void CategoryTreeForm_VisibleChanged(object sender, EventArgs e)
        {
            Program.ActiveForm.IsSorting = false;
            Program.ActiveForm.CategoryTree.Select();
        }

        private void CategoryTreeForm_Resize(object sender, EventArgs e)
        {
            // Resize events raised while hidden, such as during layout at creation, are skipped so
            // that no size is stored for them.
            if (base.Visible)
            {
                Program.ActiveForm.PanelSize = base.Size;
                Program.ActiveForm.MarkChangedAndLog("", true, false);
            }
        }
    }
}
