/*
 * A find dialog that works through MainForm. When it is shown, it loads the owner's search options
 * and history into its controls, sets its title from the owner's selected tab, and centers on the
 * owner only the first time. When it is hidden, it writes the combo box items back as the owner's
 * history. Each search button moves the entered text to the top of the history, capped at 20
 * entries, then asks the owner to search from the start, forward or backward. The checkboxes write
 * straight through to the owner's flags.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
	public class SearchDialog : Form
	{
		/// <summary>
		/// Hides Form.Owner and must be set before the dialog is shown, because VisibleChanged
		/// reads it right away.
		/// </summary>
		public new MainForm Owner;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Set true each time the dialog is shown and on user edits of the search text; this class
		/// never clears it.
		/// </summary>
		public bool IsDirty;

		/// <summary>
		/// True until the first show, so later shows keep wherever the user moved the dialog.
		/// </summary>
		public bool CenterOnOpen = true;

		/// <summary>
		/// Suppresses IsDirty while the buttons reorder the history and reassign the text.
		/// </summary>
		private bool isUpdatingHistory;
		public ComboBox SearchComboBox;

		public CheckBox SearchAllFieldsCheckBox;

		public Label SearchLabel;

		public Button SearchUpButton;

		public Button SearchDownButton;

		public Button CloseButton;

		public CheckBox CaseSensitiveCheckBox;

		public CheckBox WidthSensitiveCheckBox;

		public CheckBox KanaSensitiveCheckBox;

		public Button SearchFromStartButton;

		public SearchDialog()
		{
			InitializeComponent();
		}

		private void SearchDialog_VisibleChanged(object sender, EventArgs e)
		{
			int i;
			if (base.Visible)
			{
				IsDirty = true;
				SearchComboBox.ContextMenuStrip = Owner.EmptyMenu;
				CaseSensitiveCheckBox.Checked = Owner.SearchCaseSensitive;
				WidthSensitiveCheckBox.Checked = Owner.SearchWidthSensitive;
				KanaSensitiveCheckBox.Checked = Owner.SearchKanaSensitive;
				SearchAllFieldsCheckBox.Checked = Owner.SearchAllFields;
				SearchComboBox.Items.Clear();
				SearchComboBox.Items.AddRange(Owner.SearchHistory.ToArray());
				if (CenterOnOpen)
				{
					base.Location = new Point(Owner.Location.X + (Owner.Width - base.Width) / 2, Owner.Location.Y + (Owner.Height - base.Height) / 2);
				}
				CenterOnOpen = false;
				// Tab 0 allows searching every column and tab 1 does not; other tabs keep the
				// previous title and checkbox state.
				if (Owner.MainTabs.SelectedIndex == 0)
				{
					Text = "メモ検索";
					SearchAllFieldsCheckBox.Enabled = true;
				}
				if (Owner.MainTabs.SelectedIndex == 1)
				{
					Text = "日記検索";
					SearchAllFieldsCheckBox.Enabled = false;
				}
			}
			else
			{
				// Rebuilt in combo order, so the most recent entry comes first.
				Owner.SearchHistory.Clear();
				for (i = 0; i < SearchComboBox.Items.Count; i++)
				{
					Owner.SearchHistory.Add((string)SearchComboBox.Items[i]);
				}
			}
			// Runs on both show and hide.
			SearchComboBox.Focus();
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void CaseSensitiveCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Owner.SearchCaseSensitive = CaseSensitiveCheckBox.Checked;
		}

		private void WidthSensitiveCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Owner.SearchWidthSensitive = WidthSensitiveCheckBox.Checked;
		}

		private void KanaSensitiveCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Owner.SearchKanaSensitive = KanaSensitiveCheckBox.Checked;
		}

		private void SearchAllFieldsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			Owner.SearchAllFields = SearchAllFieldsCheckBox.Checked;
		}

		private void SearchFromStartButton_Click(object sender, EventArgs e)
		{
			isUpdatingHistory = true;
			// With empty text the history is left alone, but the search still runs.
			if (SearchComboBox.Text != "" && SearchComboBox.Text != null)
			{
				string text = SearchComboBox.Text;
				int index = SearchComboBox.Items.IndexOf(text);
				// Removing the text and reinserting it at index 0 moves an existing entry to the
				// top without duplicating it. Only text that is new triggers MarkChangedAndLog.
				if (index != -1)
				{
					SearchComboBox.Items.RemoveAt(index);
				}
				if (index == -1)
				{
					Owner.MarkChangedAndLog("", true, false);
				}
				SearchComboBox.Items.Insert(0, text);
				SearchComboBox.Text = text;
				// Drops the oldest entries from the end once the list exceeds 20.
				while (SearchComboBox.Items.Count > 20)
				{
					SearchComboBox.Items.RemoveAt(SearchComboBox.Items.Count - 1);
				}
			}
			isUpdatingHistory = false;
			Owner.StartSearch();
		}

		/// <summary>
		/// Same history update as the from-start search, then continues forward.
		/// </summary>
		private void SearchDownButton_Click(object sender, EventArgs e)
		{
			isUpdatingHistory = true;
			if (SearchComboBox.Text != "" && SearchComboBox.Text != null)
			{
				string text = SearchComboBox.Text;
				int index = SearchComboBox.Items.IndexOf(text);
				if (index != -1)
				{
					SearchComboBox.Items.RemoveAt(index);
				}
				if (index == -1)
				{
					Owner.MarkChangedAndLog("", true, false);
				}
				SearchComboBox.Items.Insert(0, text);
				SearchComboBox.Text = text;
				while (SearchComboBox.Items.Count > 20)
				{
					SearchComboBox.Items.RemoveAt(SearchComboBox.Items.Count - 1);
				}
			}
			isUpdatingHistory = false;
			Owner.FindNextHandler(null, null);
		}

		/// <summary>
		/// Same history update, then searches backward.
		/// </summary>
		private void SearchUpButton_Click(object sender, EventArgs e)
		{
			isUpdatingHistory = true;
			if (SearchComboBox.Text != "" && SearchComboBox.Text != null)
			{
				string text = SearchComboBox.Text;
				int index = SearchComboBox.Items.IndexOf(text);
				if (index != -1)
				{
					SearchComboBox.Items.RemoveAt(index);
				}
				if (index == -1)
				{
					Owner.MarkChangedAndLog("", true, false);
				}
				SearchComboBox.Items.Insert(0, text);
				SearchComboBox.Text = text;
				while (SearchComboBox.Items.Count > 20)
				{
					SearchComboBox.Items.RemoveAt(SearchComboBox.Items.Count - 1);
				}
			}
			isUpdatingHistory = false;
			Owner.FindPrevious(null, null);
		}

		private void SearchComboBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Enter behaves like the from-start button. Up and Down open the list rather than
			// stepping through the items.
			if (e.KeyCode == Keys.Return)
			{
				SearchFromStartButton.Focus();
				SearchFromStartButton_Click(null, null);
			}
			if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
			{
				SearchComboBox.DroppedDown = true;
			}
		}

		private void SearchComboBox_Enter(object sender, EventArgs e)
		{
			Owner.ApplyImeMode(SearchComboBox);
		}

		private void SearchComboBox_Leave(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// KeyPreview is on, so Escape hides the dialog from any control. Hide keeps the instance
		/// and its state alive for the next show.
		/// </summary>
		private void SearchDialog_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				Hide();
			}
		}

		private void SearchComboBox_TextChanged(object sender, EventArgs e)
		{
			if (!isUpdatingHistory)
			{
				IsDirty = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ControlBox is off, so the dialog is dismissed only with its Close button or Escape.
		/// </summary>
		private void InitializeComponent()
		{
			SearchLabel = new Label();
			SearchComboBox = new ComboBox();
			SearchUpButton = new Button();
			SearchDownButton = new Button();
			CloseButton = new Button();
			CaseSensitiveCheckBox = new CheckBox();
			WidthSensitiveCheckBox = new CheckBox();
			KanaSensitiveCheckBox = new CheckBox();
			SearchAllFieldsCheckBox = new CheckBox();
			SearchFromStartButton = new Button();
			SuspendLayout();
			SearchLabel.AutoSize = true;
			SearchLabel.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchLabel.Location = new Point(8, 8);
			SearchLabel.Name = "label1";
			SearchLabel.Size = new Size(67, 15);
			SearchLabel.TabIndex = 0;
			SearchLabel.Text = "検索文字";
			SearchComboBox.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchComboBox.FormattingEnabled = true;
			SearchComboBox.Location = new Point(78, 5);
			SearchComboBox.Name = "ComboBox検索";
			SearchComboBox.Size = new Size(152, 23);
			SearchComboBox.TabIndex = 0;
			SearchComboBox.Leave += new EventHandler(SearchComboBox_Leave);
			SearchComboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(SearchComboBox_PreviewKeyDown);
			SearchComboBox.Enter += new EventHandler(SearchComboBox_Enter);
			SearchComboBox.TextChanged += new EventHandler(SearchComboBox_TextChanged);
			SearchUpButton.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchUpButton.Location = new Point(236, 33);
			SearchUpButton.Name = "button1";
			SearchUpButton.Size = new Size(105, 26);
			SearchUpButton.TabIndex = 2;
			SearchUpButton.Text = "上検索";
			SearchUpButton.UseVisualStyleBackColor = true;
			SearchUpButton.Click += new EventHandler(SearchUpButton_Click);
			SearchDownButton.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchDownButton.Location = new Point(236, 61);
			SearchDownButton.Name = "button2";
			SearchDownButton.Size = new Size(105, 26);
			SearchDownButton.TabIndex = 3;
			SearchDownButton.Text = "下検索";
			SearchDownButton.UseVisualStyleBackColor = true;
			SearchDownButton.Click += new EventHandler(SearchDownButton_Click);
			CloseButton.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			CloseButton.Location = new Point(236, 89);
			CloseButton.Name = "button3";
			CloseButton.Size = new Size(105, 26);
			CloseButton.TabIndex = 4;
			CloseButton.Text = "閉じる";
			CloseButton.UseVisualStyleBackColor = true;
			CloseButton.Click += new EventHandler(CloseButton_Click);
			CaseSensitiveCheckBox.AutoSize = true;
			CaseSensitiveCheckBox.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			CaseSensitiveCheckBox.Location = new Point(12, 35);
			CaseSensitiveCheckBox.Name = "checkBox1";
			CaseSensitiveCheckBox.Size = new Size(189, 19);
			CaseSensitiveCheckBox.TabIndex = 5;
			CaseSensitiveCheckBox.Text = "大文字/小文字を区別する";
			CaseSensitiveCheckBox.UseVisualStyleBackColor = true;
			CaseSensitiveCheckBox.CheckedChanged += new EventHandler(CaseSensitiveCheckBox_CheckedChanged);
			WidthSensitiveCheckBox.AutoSize = true;
			WidthSensitiveCheckBox.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			WidthSensitiveCheckBox.Location = new Point(12, 56);
			WidthSensitiveCheckBox.Name = "checkBox2";
			WidthSensitiveCheckBox.Size = new Size(159, 19);
			WidthSensitiveCheckBox.TabIndex = 6;
			WidthSensitiveCheckBox.Text = "全角/半角を区別する";
			WidthSensitiveCheckBox.UseVisualStyleBackColor = true;
			WidthSensitiveCheckBox.CheckedChanged += new EventHandler(WidthSensitiveCheckBox_CheckedChanged);
			KanaSensitiveCheckBox.AutoSize = true;
			KanaSensitiveCheckBox.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			KanaSensitiveCheckBox.Location = new Point(12, 77);
			KanaSensitiveCheckBox.Name = "checkBox3";
			KanaSensitiveCheckBox.Size = new Size(190, 19);
			KanaSensitiveCheckBox.TabIndex = 7;
			KanaSensitiveCheckBox.Text = "カタカナ/ひらがなを区別する";
			KanaSensitiveCheckBox.UseVisualStyleBackColor = true;
			KanaSensitiveCheckBox.CheckedChanged += new EventHandler(KanaSensitiveCheckBox_CheckedChanged);
			SearchAllFieldsCheckBox.AutoSize = true;
			SearchAllFieldsCheckBox.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchAllFieldsCheckBox.Location = new Point(12, 98);
			SearchAllFieldsCheckBox.Name = "checkBox4";
			SearchAllFieldsCheckBox.Size = new Size(218, 19);
			SearchAllFieldsCheckBox.TabIndex = 8;
			SearchAllFieldsCheckBox.Text = "分類・口座・追加列も検索対象";
			SearchAllFieldsCheckBox.UseVisualStyleBackColor = true;
			SearchAllFieldsCheckBox.CheckedChanged += new EventHandler(SearchAllFieldsCheckBox_CheckedChanged);
			SearchFromStartButton.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 128);
			SearchFromStartButton.Location = new Point(236, 5);
			SearchFromStartButton.Name = "button4";
			SearchFromStartButton.Size = new Size(105, 26);
			SearchFromStartButton.TabIndex = 1;
			SearchFromStartButton.Text = "先頭から検索";
			SearchFromStartButton.UseVisualStyleBackColor = true;
			SearchFromStartButton.Click += new EventHandler(SearchFromStartButton_Click);
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(346, 121);
			ControlBox = false;
			base.Controls.Add(SearchFromStartButton);
			base.Controls.Add(SearchAllFieldsCheckBox);
			base.Controls.Add(KanaSensitiveCheckBox);
			base.Controls.Add(WidthSensitiveCheckBox);
			base.Controls.Add(CaseSensitiveCheckBox);
			base.Controls.Add(CloseButton);
			base.Controls.Add(SearchDownButton);
			base.Controls.Add(SearchUpButton);
			base.Controls.Add(SearchComboBox);
			base.Controls.Add(SearchLabel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			KeyPreview = true;
			MaximizeBox = false;
			MinimizeBox = false;
			base.Name = "ClassFormSearch";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "検索";
			VisibleChanged += new EventHandler(SearchDialog_VisibleChanged);
			KeyUp += new KeyEventHandler(SearchDialog_KeyUp);
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
