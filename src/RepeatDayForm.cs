/*
 * Dialog for editing a repeat-date pattern. The caller sets Owner, the public index fields and
 * PatternName, then shows the form. On becoming visible, the form copies those values into its
 * combo boxes and fills the year lists in era or western style according to the owner's setting.
 * OK writes the selections back into the same fields, storing the last year entry as -1, while
 * Cancel and Escape set TypeIndex to -1 and close. Changes to the type, begin year and end year
 * decide which controls are enabled.
 */
namespace Kakeibo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class RepeatDayForm : Form
    {
        private System.ComponentModel.IContainer components;
        private Button okButton;
        public ComboBox DayComboBox;
        private Label beginLabel;
        private Label endLabel;
        private Button cancelButton;
        public ComboBox TypeComboBox;
        public ComboBox MonthComboBox;
        public ComboBox WeekdayComboBox;
        public ComboBox BeginYearComboBox;
        public ComboBox EndYearComboBox;
        public ComboBox ShiftComboBox;
        public ComboBox EndMonthComboBox;
        public ComboBox BeginMonthComboBox;
        private TextBox nameTextBox;
        private Label nameLabel;
        /// <summary>
        /// Must be set before the form is shown, because the visible handler reads its menu, its
        /// era-year setting and its IME helper.
        /// </summary>
        public new MainForm Owner;
        /// <summary>
        /// Indexes passed in before showing and read back after closing. A TypeIndex of -1 after
        /// close means Cancel or Escape was used.
        /// </summary>
        public int TypeIndex;
        public int MonthIndex;
        public int DayIndex;
        public int WeekdayIndex;
        public int ShiftIndex;
        /// <summary>
        /// -1 stands for the open-ended last year entry rather than its list position, which is 30
        /// with the current 30 years.
        /// </summary>
        public int BeginYearIndex;
        public int EndYearIndex;
        public int BeginMonthIndex;
        public int EndMonthIndex;
        public string PatternName;
        /// <summary>
        /// Parallel year labels that share indexes, so a stored year index means the same year in
        /// either display.
        /// </summary>
        public string[] WesternYears;
        public string[] EraYears;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Day list indexes 0 to 27 are days 1 to 28, and 28 is month end. From index 29 on, the
        /// entries run first to fourth weekday in groups of seven starting from Sunday, so index 36
        /// is the second Sunday. The type list has four entries, and index 3 disables every date
        /// control. The year lists stay empty here and are filled when the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.TypeComboBox = new ComboBox();
            this.okButton = new Button();
            this.MonthComboBox = new ComboBox();
            this.DayComboBox = new ComboBox();
            this.WeekdayComboBox = new ComboBox();
            this.beginLabel = new Label();
            this.BeginYearComboBox = new ComboBox();
            this.endLabel = new Label();
            this.EndYearComboBox = new ComboBox();
            this.cancelButton = new Button();
            this.ShiftComboBox = new ComboBox();
            this.EndMonthComboBox = new ComboBox();
            this.BeginMonthComboBox = new ComboBox();
            this.nameTextBox = new TextBox();
            this.nameLabel = new Label();
            base.SuspendLayout();
            this.TypeComboBox.AutoCompleteCustomSource.AddRange(new string[] { "毎年 月/日", "毎年 月/曜日", "毎月 日", "毎月 曜日", "毎週 曜日", "春分の日", "秋分の日" });
            this.TypeComboBox.Items.AddRange(new string[] { "毎年", "毎月", "毎週", "手動" });
            this.TypeComboBox.FormattingEnabled = true;
            this.TypeComboBox.SelectedIndexChanged += new EventHandler(this.TypeComboBox_SelectedIndexChanged);
            this.TypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TypeComboBox.Location = new Point(3, 30);
            this.TypeComboBox.Name = "comboBoxType";
            this.TypeComboBox.Size = new Size(0x44, 0x17);
            this.TypeComboBox.TabIndex = 1;
            this.okButton.Location = new Point(0x12, 142);
            this.okButton.Name = "button1";
            this.okButton.Size = new Size(0x5f, 26);
            this.okButton.TabIndex = 10;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            this.MonthComboBox.AutoCompleteCustomSource.AddRange(new string[] { "毎年 月/日", "毎年 月/曜日", "毎月 日", "毎月 曜日", "毎週 曜日", "春分の日", "秋分の日" });
            this.MonthComboBox.Items.AddRange(new string[] { "1月", "2月", "3月", "4月", "5月", "6月", "7月", "8月", "9月", "10月", "11月", "12月" });
            this.MonthComboBox.FormattingEnabled = true;
            this.MonthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.MonthComboBox.Location = new Point(0x48, 30);
            this.MonthComboBox.Name = "comboBoxMonth";
            this.MonthComboBox.Size = new Size(0x3b, 0x17);
            this.MonthComboBox.TabIndex = 2;
            this.DayComboBox.AutoCompleteCustomSource.AddRange(new string[] { "毎年 月/日", "毎年 月/曜日", "毎月 日", "毎月 曜日", "毎週 曜日", "春分の日", "秋分の日" });
            this.DayComboBox.Items.AddRange(new string[] { 
                "1日", "2日", "3日", "4日", "5日", "6日", "7日", "8日", "9日", "10日", "11日", "12日", "13日", "14日", "15日", "16日", 
                "17日", "18日", "19日", "20日", "21日", "22日", "23日", "24日", "25日", "26日", "27日", "28日", "月末", "第1日曜", "第1月曜", "第1火曜", 
                "第1水曜", "第1木曜", "第1金曜", "第1土曜", "第2日曜", "第2月曜", "第2火曜", "第2水曜", "第2木曜", "第2金曜", "第2土曜", "第3日曜", "第3月曜", "第3火曜", "第3水曜", "第3木曜", 
                "第3金曜", "第3土曜", "第4日曜", "第4月曜", "第4火曜", "第4水曜", "第4木曜", "第4金曜", "第4土曜"
             });
            this.DayComboBox.FormattingEnabled = true;
            this.DayComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.DayComboBox.Location = new Point(0x85, 30);
            this.DayComboBox.Name = "comboBoxDay";
            this.DayComboBox.Size = new Size(0x5d, 0x17);
            this.DayComboBox.TabIndex = 3;
            this.WeekdayComboBox.AutoCompleteCustomSource.AddRange(new string[] { "毎年 月/日", "毎年 月/曜日", "毎月 日", "毎月 曜日", "毎週 曜日", "春分の日", "秋分の日" });
            this.WeekdayComboBox.Items.AddRange(new string[] { "日曜", "月曜", "火曜", "水曜", "木曜", "金曜", "土曜" });
            this.WeekdayComboBox.FormattingEnabled = true;
            this.WeekdayComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WeekdayComboBox.Location = new Point(3, 0x3b);
            this.WeekdayComboBox.Name = "comboBoxDays";
            this.WeekdayComboBox.Size = new Size(0x44, 0x17);
            this.WeekdayComboBox.TabIndex = 4;
            this.beginLabel.AutoSize = true;
            this.beginLabel.Location = new Point(4, 0x5b);
            this.beginLabel.Name = "label1";
            this.beginLabel.Size = new Size(0x43, 15);
            this.beginLabel.TabIndex = 6;
            this.beginLabel.Text = "適用開始";
            this.BeginYearComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BeginYearComboBox.FormattingEnabled = true;
            this.BeginYearComboBox.Location = new Point(0x51, 0x57);
            this.BeginYearComboBox.Name = "comboBoxBeginYear";
            this.BeginYearComboBox.Size = new Size(0x55, 0x17);
            this.BeginYearComboBox.TabIndex = 6;
            this.BeginYearComboBox.SelectedIndexChanged += new EventHandler(this.BeginYearComboBox_SelectedIndexChanged);
            this.endLabel.AutoSize = true;
            this.endLabel.Location = new Point(4, 0x75);
            this.endLabel.Name = "label2";
            this.endLabel.Size = new Size(0x43, 15);
            this.endLabel.TabIndex = 8;
            this.endLabel.Text = "適用終了";
            this.EndYearComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.EndYearComboBox.FormattingEnabled = true;
            this.EndYearComboBox.Location = new Point(0x51, 0x71);
            this.EndYearComboBox.Name = "comboBoxEndYear";
            this.EndYearComboBox.Size = new Size(0x55, 0x17);
            this.EndYearComboBox.TabIndex = 8;
            this.EndYearComboBox.SelectedIndexChanged += new EventHandler(this.EndYearComboBox_SelectedIndexChanged);
            this.cancelButton.Location = new Point(0x76, 142);
            this.cancelButton.Name = "button2";
            this.cancelButton.Size = new Size(0x5f, 26);
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "キャンセル";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.CancelButton_Click);
            this.ShiftComboBox.AutoCompleteCustomSource.AddRange(new string[] { "毎年 月/日", "毎年 月/曜日", "毎月 日", "毎月 曜日", "毎週 曜日", "春分の日", "秋分の日" });
            this.ShiftComboBox.Items.AddRange(new string[] { "ずれ無し", "土日祝前", "土日祝後" });
            this.ShiftComboBox.FormattingEnabled = true;
            this.ShiftComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ShiftComboBox.Location = new Point(0x48, 0x3b);
            this.ShiftComboBox.Name = "comboBoxShift";
            this.ShiftComboBox.Size = new Size(0x55, 0x17);
            this.ShiftComboBox.TabIndex = 5;
            this.EndMonthComboBox.Items.AddRange(new string[] { "1月", "2月", "3月", "4月", "5月", "6月", "7月", "8月", "9月", "10月", "11月", "12月" });
            this.EndMonthComboBox.FormattingEnabled = true;
            this.EndMonthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.EndMonthComboBox.Location = new Point(0xa8, 0x71);
            this.EndMonthComboBox.Name = "comboBoxEndMonth";
            this.EndMonthComboBox.Size = new Size(0x3a, 0x17);
            this.EndMonthComboBox.TabIndex = 9;
            this.BeginMonthComboBox.Items.AddRange(new string[] { "1月", "2月", "3月", "4月", "5月", "6月", "7月", "8月", "9月", "10月", "11月", "12月" });
            this.BeginMonthComboBox.FormattingEnabled = true;
            this.BeginMonthComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BeginMonthComboBox.Location = new Point(0xa8, 0x57);
            this.BeginMonthComboBox.Name = "comboBoxBeginMonth";
            this.BeginMonthComboBox.Size = new Size(0x3a, 0x17);
            this.BeginMonthComboBox.TabIndex = 7;
            this.nameTextBox.Location = new Point(0x5b, 3);
            this.nameTextBox.Name = "textBoxName";
            this.nameTextBox.Size = new Size(0x87, 0x16);
            this.nameTextBox.TabIndex = 0;
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(4, 6);
            this.nameLabel.Name = "label3";
            this.nameLabel.Size = new Size(0x43, 15);
            this.nameLabel.TabIndex = 0x11;
            this.nameLabel.Text = "パターン名";
            this.AutoScaleDimensions = new SizeF(8f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(230, 0xac);
            this.ControlBox = false;
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.nameTextBox);
            this.Controls.Add(this.EndMonthComboBox);
            this.Controls.Add(this.BeginMonthComboBox);
            this.Controls.Add(this.ShiftComboBox);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.EndYearComboBox);
            this.Controls.Add(this.endLabel);
            this.Controls.Add(this.BeginYearComboBox);
            this.Controls.Add(this.beginLabel);
            this.Controls.Add(this.WeekdayComboBox);
            this.Controls.Add(this.DayComboBox);
            this.Controls.Add(this.MonthComboBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.TypeComboBox);
            this.Font = new Font("MS UI Gothic", 11.25f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClassFormRepeatDay";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "日付指定";
            base.VisibleChanged += new EventHandler(this.RepeatDayForm_VisibleChanged);
            base.KeyUp += new KeyEventHandler(this.RepeatDayForm_KeyUp);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// Index i means western year 2000+i or era year 12+i, so index 0 is 2000 or era 12 and
        /// index 29 is 2029 or era 41.
        /// </summary>
        public RepeatDayForm()
        {
            this.InitializeComponent();
            this.WesternYears = new string[30];
            this.EraYears = new string[30];
            for (int i = 0; i < 30; i++)
            {
                this.WesternYears[i] = (i + 2000).ToString() + "年";
                this.EraYears[i] = "平成" + (i + 12).ToString() + "年";
            }
        }

        private void RepeatDayForm_VisibleChanged(object sender, EventArgs e)
        {
            if (base.Visible)
            {
                this.nameTextBox.ContextMenuStrip = this.Owner.EmptyMenu;
                this.TypeComboBox.SelectedIndex = this.TypeIndex;
                this.MonthComboBox.SelectedIndex = this.MonthIndex;
                this.DayComboBox.SelectedIndex = this.DayIndex;
                this.WeekdayComboBox.SelectedIndex = this.WeekdayIndex;
                this.ShiftComboBox.SelectedIndex = this.ShiftIndex;
                // Both year lists are rebuilt on every show so they follow the owner's current era
                // setting. 無期限 is appended after the 30 years, giving 31 items.
                this.BeginYearComboBox.Items.Clear();
                this.EndYearComboBox.Items.Clear();
                if (this.Owner.UseEraYear)
                {
                    this.BeginYearComboBox.Items.AddRange(this.EraYears);
                    this.BeginYearComboBox.Items.Add("無期限");
                    this.EndYearComboBox.Items.AddRange(this.EraYears);
                    this.EndYearComboBox.Items.Add("無期限");
                }
                else
                {
                    this.BeginYearComboBox.Items.AddRange(this.WesternYears);
                    this.BeginYearComboBox.Items.Add("無期限");
                    this.EndYearComboBox.Items.AddRange(this.WesternYears);
                    this.EndYearComboBox.Items.Add("無期限");
                }
                // A stored -1 maps back to that last entry, index 30.
                if (this.BeginYearIndex == -1)
                {
                    this.BeginYearComboBox.SelectedIndex = this.BeginYearComboBox.Items.Count - 1;
                }
                else
                {
                    this.BeginYearComboBox.SelectedIndex = this.BeginYearIndex;
                }
                if (this.EndYearIndex == -1)
                {
                    this.EndYearComboBox.SelectedIndex = this.EndYearComboBox.Items.Count - 1;
                }
                else
                {
                    this.EndYearComboBox.SelectedIndex = this.EndYearIndex;
                }
                // Each index must be -1 or within its list, otherwise setting SelectedIndex
                // throws.
                this.BeginMonthComboBox.SelectedIndex = this.BeginMonthIndex;
                this.EndMonthComboBox.SelectedIndex = this.EndMonthIndex;
                this.nameTextBox.Text = this.PatternName;
                this.Owner.ApplyImeMode(this.nameTextBox);
                // Called directly so the enable rules follow the loaded type, even when the
                // assigned index matched the previous one and no change event was raised.
                this.TypeComboBox_SelectedIndexChanged(null, null);
                // A month box is usable only when its year is a real year and the type is not 3.
                if ((this.BeginYearIndex == -1) || (this.TypeComboBox.SelectedIndex == 3))
                {
                    this.BeginMonthComboBox.Enabled = false;
                }
                else
                {
                    this.BeginMonthComboBox.Enabled = true;
                }
                if ((this.EndYearIndex == -1) || (this.TypeComboBox.SelectedIndex == 3))
                {
                    this.EndMonthComboBox.Enabled = false;
                }
                else
                {
                    this.EndMonthComboBox.Enabled = true;
                }
            }
            this.nameTextBox.Focus();
        }

        private void TypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cases 0, 1 and 2 enable shift and both year boxes, and each enables one mix of date
            // fields: 0 enables month and day, 1 enables day only, and 2 enables weekday only. In
            // those cases each month box is disabled while its year box is on its last entry. Case
            // 3 disables every date control, and -1 matches no case, so nothing changes.
            switch (this.TypeComboBox.SelectedIndex)
            {
                case 0:
                    this.MonthComboBox.Enabled = true;
                    this.DayComboBox.Enabled = true;
                    this.WeekdayComboBox.Enabled = false;
                    this.ShiftComboBox.Enabled = true;
                    if (this.BeginYearComboBox.SelectedIndex == (this.BeginYearComboBox.Items.Count - 1))
                    {
                        this.BeginMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.BeginMonthComboBox.Enabled = true;
                    }
                    if (this.EndYearComboBox.SelectedIndex == (this.EndYearComboBox.Items.Count - 1))
                    {
                        this.EndMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.EndMonthComboBox.Enabled = true;
                    }
                    this.BeginYearComboBox.Enabled = true;
                    this.EndYearComboBox.Enabled = true;
                    break;

                case 1:
                    this.MonthComboBox.Enabled = false;
                    this.DayComboBox.Enabled = true;
                    this.WeekdayComboBox.Enabled = false;
                    this.ShiftComboBox.Enabled = true;
                    if (this.BeginYearComboBox.SelectedIndex == (this.BeginYearComboBox.Items.Count - 1))
                    {
                        this.BeginMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.BeginMonthComboBox.Enabled = true;
                    }
                    if (this.EndYearComboBox.SelectedIndex == (this.EndYearComboBox.Items.Count - 1))
                    {
                        this.EndMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.EndMonthComboBox.Enabled = true;
                    }
                    this.BeginYearComboBox.Enabled = true;
                    this.EndYearComboBox.Enabled = true;
                    break;

                case 2:
                    this.MonthComboBox.Enabled = false;
                    this.DayComboBox.Enabled = false;
                    this.WeekdayComboBox.Enabled = true;
                    this.ShiftComboBox.Enabled = true;
                    if (this.BeginYearComboBox.SelectedIndex == (this.BeginYearComboBox.Items.Count - 1))
                    {
                        this.BeginMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.BeginMonthComboBox.Enabled = true;
                    }
                    if (this.EndYearComboBox.SelectedIndex == (this.EndYearComboBox.Items.Count - 1))
                    {
                        this.EndMonthComboBox.Enabled = false;
                    }
                    else
                    {
                        this.EndMonthComboBox.Enabled = true;
                    }
                    this.BeginYearComboBox.Enabled = true;
                    this.EndYearComboBox.Enabled = true;
                    break;

                case 3:
                    this.MonthComboBox.Enabled = false;
                    this.DayComboBox.Enabled = false;
                    this.WeekdayComboBox.Enabled = false;
                    this.ShiftComboBox.Enabled = false;
                    this.BeginYearComboBox.Enabled = false;
                    this.EndYearComboBox.Enabled = false;
                    this.BeginMonthComboBox.Enabled = false;
                    this.EndMonthComboBox.Enabled = false;
                    break;
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.TypeIndex = this.TypeComboBox.SelectedIndex;
            this.MonthIndex = this.MonthComboBox.SelectedIndex;
            this.DayIndex = this.DayComboBox.SelectedIndex;
            this.WeekdayIndex = this.WeekdayComboBox.SelectedIndex;
            this.ShiftIndex = this.ShiftComboBox.SelectedIndex;
            // The last year entry is stored as -1, and any other index is stored as it is, so
            // index 5 stays 5, meaning 2005.
            if (this.BeginYearComboBox.SelectedIndex == (this.BeginYearComboBox.Items.Count - 1))
            {
                this.BeginYearIndex = -1;
            }
            else
            {
                this.BeginYearIndex = this.BeginYearComboBox.SelectedIndex;
            }
            if (this.EndYearComboBox.SelectedIndex == (this.EndYearComboBox.Items.Count - 1))
            {
                this.EndYearIndex = -1;
            }
            else
            {
                this.EndYearIndex = this.EndYearComboBox.SelectedIndex;
            }
            // Month indexes are saved even when their box is disabled, so they keep whatever was
            // last selected.
            this.BeginMonthIndex = this.BeginMonthComboBox.SelectedIndex;
            this.EndMonthIndex = this.EndMonthComboBox.SelectedIndex;
            this.PatternName = this.nameTextBox.Text;
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // The other fields keep the values passed in, so the caller must check TypeIndex
            // before using them.
            this.TypeIndex = -1;
            this.Close();
        }

        private void RepeatDayForm_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyPreview is set, so Escape is caught here whichever control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.TypeIndex = -1;
                this.Close();
            }
        }

        private void BeginYearComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Recomputes only the begin month box, using the same rule as the visible handler:
            // disabled for the last year entry or for type 3.
            if ((this.BeginYearComboBox.SelectedIndex == (this.BeginYearComboBox.Items.Count - 1)) || (this.TypeComboBox.SelectedIndex == 3))
            {
                this.BeginMonthComboBox.Enabled = false;
            }
            else
            {
                this.BeginMonthComboBox.Enabled = true;
            }
        }

        private void EndYearComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the begin-year handler for the end year and end month.
            if ((this.EndYearComboBox.SelectedIndex == (this.EndYearComboBox.Items.Count - 1)) || (this.TypeComboBox.SelectedIndex == 3))
            {
                this.EndMonthComboBox.Enabled = false;
            }
            else
            {
                this.EndMonthComboBox.Enabled = true;
            }
        }
    }
}
