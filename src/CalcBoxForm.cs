/*
 * Small tool window with one right-aligned text box where the user types an integer arithmetic
 * expression. Tab or Enter evaluates it with ExpressionEvaluator and stores the value in Result.
 * Owner must be assigned before the form is shown, because the Shown, KeyDown and Resize handlers
 * use its members. A successful evaluation sets Owner.CopyInProgress and clears WasVisible before
 * closing. Escape or empty input closes without touching either value, and WasVisible is set again
 * each time the form becomes visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calculator;

namespace Kakeibo
{
    public class CalcBoxForm : Form
    {
        private System.ComponentModel.IContainer components;
        public TextBox InputBox;
        public bool WasVisible;
        public long Result;
        public new MainForm Owner;
        /// <summary>
        /// Characters accepted on KeyPress; '\b' keeps Backspace working.
        /// </summary>
        private String AllowedChars;

        public CalcBoxForm():
            base()
        {
            InitializeComponent();
            AllowedChars = "0123456789+-/*()\b";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.InputBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            this.InputBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InputBox.Font = new System.Drawing.Font("MS UI Gothic",
                11.25F, System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point, ((Byte)(128)));
            this.InputBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.InputBox.Location = new System.Drawing.Point(0, 0);
            this.InputBox.Name = "TextBox計算";
            this.InputBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.InputBox.ShortcutsEnabled = false;
            this.InputBox.Size = new System.Drawing.Size(190, 22);
            this.InputBox.TabIndex = 0;
            this.InputBox.TabStop = false;
            this.InputBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.InputBox.KeyPress += new
                System.Windows.Forms.KeyPressEventHandler(this.TextBox計算_KeyPress);
            this.InputBox.KeyDown += new
                System.Windows.Forms.KeyEventHandler(this.TextBox計算_KeyDown);
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(190, 18);
            this.Controls.Add(this.InputBox);
            this.FormBorderStyle=System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(800, 44);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(100, 44);
            this.Name = "ClassFormCalcBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "計算";
            this.Resize += new System.EventHandler(this.ClassFormCalcBox_Resize);
            this.Shown += new System.EventHandler(this.ClassFormCalcBox_Shown);
            this.VisibleChanged += new
                System.EventHandler(this.ClassFormCalcBox_VisibleChanged);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ClassFormCalcBox_KeyUp);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void ClassFormCalcBox_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible == true)
            {
                WasVisible = true;
            }
        }

        private void ClassFormCalcBox_Shown(object sender, EventArgs e)
        {
            InputBox.ContextMenuStrip = Owner.EmptyMenu;
            InputBox.Focus();
        }

        private void TextBox計算_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Every other character is swallowed by setting Handled, so letters and spaces never
            // reach the text.
            if (AllowedChars.IndexOf(e.KeyChar) == -1)
            {
                e.Handled = true;
            }
        }

        private void TextBox計算_KeyDown(object sender, KeyEventArgs e)
        {
            // Recorded before any branch, so the owner sees every key pressed in the box,
            // including the one that closed it.
            Owner.LastKey = e.KeyCode;
            if ((e.KeyCode == System.Windows.Forms.Keys.Tab) ||
                (e.KeyCode == System.Windows.Forms.Keys.Return))
            {
                if ((InputBox.Text == "") || (InputBox.Text == null))
                {
                    this.Close();
                    return;
                }
                // Result is assigned even on failure, where it becomes 0; for example "2*(3" fails
                // because the leftover '(' cannot be applied, and the box stays open with its text
                // selected for retyping.
                Result = ExpressionEvaluator.Evaluate(InputBox.Text);
                if (ExpressionEvaluator.HasError)
                {
                    MessageDialogs.ShowWarning("計算式が不正です。");
                    InputBox.SelectAll();
                    return;
                }
                else
                {
                    Owner.CopyInProgress = true;
                    WasVisible = false;
                    this.Close();
                }
            }
        }

        private void ClassFormCalcBox_Resize(object sender, EventArgs e)
        {
            // Only resizes made while visible are saved, so sizing during setup does not report a
            // change to the owner.
            if (Visible == true)
            {
                Owner.CalcBoxWidth = this.Width;
                Owner.MarkChangedAndLog("", true, false);
            }
        }

        private void ClassFormCalcBox_KeyUp(object sender, KeyEventArgs e)
        {
            // Handled on KeyUp at form level (KeyPreview is on); closes without setting
            // CopyInProgress.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
