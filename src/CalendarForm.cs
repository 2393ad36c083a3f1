/*
 * Fixed dialog wrapping a MonthCalendar that picks one date for the owner's grid. Every selection
 * change writes the date, formatted with Owner.DateFormat and Owner.Culture, directly into the
 * active cell of Owner.MoneyGrid, so Owner must be set before the calendar changes. Clicking a
 * date, Enter or Tab stores SelectedDate, sets Owner.CopyInProgress and closes. Escape stores
 * DateTime.MaxValue instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
	public class CalendarForm : Form
	{
		public MonthCalendar Calendar;
		public new MainForm Owner;
		public DateTime SelectedDate;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.Calendar = new System.Windows.Forms.MonthCalendar();
			this.SuspendLayout();
			this.Calendar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Calendar.Location = new System.Drawing.Point(0, 0);
			this.Calendar.MaxDate = new System.DateTime(2029, 12, 31, 0, 0, 0, 0);
			this.Calendar.MaxSelectionCount = 1;
			this.Calendar.MinDate = new System.DateTime(1930, 1, 1, 0, 0, 0, 0);
			this.Calendar.Name = "monthCalendar1";
			this.Calendar.TabIndex = 0;
			this.Calendar.TabStop = false;
			this.Calendar.DateSelected += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateSelected);
			this.Calendar.DateChanged += new System.Windows.Forms.DateRangeEventHandler(this.monthCalendar1_DateChanged);
			this.Calendar.KeyDown += new System.Windows.Forms.KeyEventHandler(this.monthCalendar1_KeyDown);
			// 
			// ClassFormCalendar
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Black;
			this.ClientSize = new System.Drawing.Size(136, 145);
			this.ControlBox = false;
			this.Controls.Add(this.Calendar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "ClassFormCalendar";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.VisibleChanged += new System.EventHandler(this.ClassFormCalendar_VisibleChanged);
			this.ResumeLayout(false);
		}

		public CalendarForm()
		{
			InitializeComponent();
		}

		void monthCalendar1_DateChanged(object sender, DateRangeEventArgs e)
		{
			Owner.MoneyGrid[Owner.ActiveColumn, Owner.ActiveRow].Value =
				Calendar.SelectionStart.ToString(Owner.DateFormat,
				Owner.Culture);
		}

		void monthCalendar1_KeyDown(object sender, KeyEventArgs e)
		{
			Owner.LastKey = e.KeyCode;
			if (e.KeyCode == System.Windows.Forms.Keys.N)
			{
				// N and B step one day forward or back; the selection change raises DateChanged,
				// which updates the grid cell.
				Calendar.SelectionStart = Calendar.SelectionStart.AddDays(1.0);
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.B)
			{
				Calendar.SelectionStart = Calendar.SelectionStart.AddDays(-1.0);
			}
			else if ((e.KeyCode == System.Windows.Forms.Keys.Enter) ||
				(e.KeyCode == System.Windows.Forms.Keys.Tab))
			{
				SelectedDate = Calendar.SelectionStart.Date;
				Owner.CopyInProgress = true;
				this.Close();
			}
			else if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				SelectedDate = DateTime.MaxValue;
				this.Close();
			}
		}

		void monthCalendar1_DateSelected(object sender, DateRangeEventArgs e)
		{
			SelectedDate = Calendar.SelectionStart.Date;
			Owner.CopyInProgress = true;
			this.Close();
		}

		private void ClassFormCalendar_VisibleChanged(object sender, EventArgs e)
		{
			// Fits the form to the calendar and gives it focus, so keys reach its KeyDown handler.
			this.Size = Calendar.Size;
			Calendar.Select();
		}

		private System.ComponentModel.IContainer components;
	}
}
