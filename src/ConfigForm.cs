/*
 * Builds a settings dialog in code, as tabs of label-and-control rows stacked by a layout cursor.
 * Every time the dialog becomes visible, ReadSettings copies Owner's current values into the
 * controls; key bindings are edited on cloned arrays. OkClick writes every control back to Owner
 * and asks it to reapply colours, layout and column widths, then closes. Cancel closes without
 * writing anything. Owner must be assigned before the dialog is shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
	// 設定
	public class ConfigForm : Form
	{
		/// <summary>
		/// This hides Form.Owner. ReadSettings and OkClick read this field, not the base property.
		/// </summary>
		public new MainForm Owner;
		public Label FontSample;
		public Label BackupPathLabel;
		/// <summary>
		/// KeyCodes and KeyLabels are parallel arrays: KeyLabels[i] is the text shown for
		/// KeyCodes[i]. Index 0 is Keys.None, shown as an empty string.
		/// </summary>
		public Keys[] KeyCodes;
		public string[] KeyLabels;
		public TextBox LogTextBox;

		// ショートカットキーの設定項目（MainForm.KeyCodes の順）
		static readonly string[] KeyNames = { "日付を一日戻す", "日付を一日進める",
			"上書き保存", "名前を付けて保存", "保存して終了", "保存せず終了", "CSV形式で保存", "CSV形式を読込み",
			"元に戻す", "未入力にする", "切り取り", "コピー", "貼り付け", "行削除", "行挿入", "入力昇順にソート", "入力降順にソート",
			"前の日に移動", "次の日に移動", "前の月初めに移動", "次の月初めに移動", "今日に移動", "前の未入力セルに移動", "次の未入力セルに移動",
			"検索", "上検索", "下検索", "口座間移動", "残高調整", "合計計算", "消費税計算", "今回収支リセット", "フィルタ適用", "フィルタ解除",
			"パターン入力", "パターン登録", "設定", "ヘルプ", "バージョン情報" };

		TabPage Page;
		/// <summary>
		/// NextTop is the y position for the next row on the current page, used only while the
		/// constructor builds the layout.
		/// </summary>
		int NextTop;
		ComboBox DateFormatCombo, WeekStartCombo, MonthStartCombo, YearStartCombo, KeyNameCombo, KeyCombo;
		NumericUpDown OpacityBox, DayOffsetBox, BackupCountBox;
		CheckBox EraCheck, WeekdayJapaneseCheck, AlignLeftCheck, CompactCheck, DividerCheck, AutoWidthCheck, MemoWidthCheck,
			ThemeColorCheck, ThemeFontCheck, ImeCheck, AutoCompleteCheck, FuzzyCheck, ShortcutCheck, TrimDiaryCheck,
			FirstEmptyCheck, AddInfoCheck, RemoveEmptyCheck, SubcategoryCheck, HideEmptyCheck, FutureCheck, AutoFillCheck,
			AltCheck, CtrlCheck, LogCheck;
		/// <summary>
		/// Index i must match the status array in ReadSettings and the fixed indexes 0–12 in
		/// OkClick.
		/// </summary>
		CheckBox[] StatusChecks;
		/// <summary>
		/// The first 12 buttons follow OwnerColors' order; the rest map to Owner.ColorPalette.
		/// </summary>
		Button[] ColorButtons;
		string BackupPath;
		/// <summary>
		/// These are working copies of Owner's key settings, assigned to Owner only when OK is
		/// pressed.
		/// </summary>
		Keys[] EditKeys;
		bool[] EditAlt, EditCtrl;
		/// <summary>
		/// -1 means no operation is selected, so KeyChanged ignores changes.
		/// </summary>
		int KeyIndex = -1;

		public ConfigForm()
		{
			FontSample = new Label();
			FontSample.Font = new Font("MS UI Gothic", 9F);
			BackupPathLabel = new Label();
			LogTextBox = new TextBox();

			//選べるキーと表示名
			List<Keys> keys = new List<Keys>();
			List<string> labels = new List<string>();
			keys.Add(Keys.None);
			labels.Add("");
			for (Keys k = Keys.A; k <= Keys.Z; k++)
			{
				keys.Add(k);
				labels.Add(k.ToString());
			}
			for (Keys k = Keys.D0; k <= Keys.D9; k++)
			{
				keys.Add(k);
				// The digit keys are contiguous, so, for example, Keys.D7 - Keys.D0 gives 7, shown
				// as "7".
				labels.Add((k - Keys.D0).ToString());
			}
			for (Keys k = Keys.F1; k <= Keys.F12; k++)
			{
				keys.Add(k);
				labels.Add(k.ToString());
			}
			keys.AddRange(new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.PageUp, Keys.PageDown, Keys.Home, Keys.End, Keys.Insert, Keys.Delete, Keys.Space });
			labels.AddRange(new string[] { "↑", "↓", "←", "→", "PageUp", "PageDown", "Home", "End", "Insert", "Delete", "Space" });
			KeyCodes = keys.ToArray();
			KeyLabels = labels.ToArray();

			TabControl tabs = new TabControl();
			tabs.Location = new Point(8, 8);
			tabs.Size = new Size(464, 436);
			Controls.Add(tabs);

			//表示
			NewPage(tabs, "表示");
			Button fontButton = new Button();
			fontButton.Text = "変更...";
			fontButton.Width = 70;
			fontButton.Click += FontButtonClick;
			FontSample.AutoSize = false;
			FontSample.BorderStyle = BorderStyle.Fixed3D;
			FontSample.TextAlign = ContentAlignment.MiddleLeft;
			AddRow("フォント", FontSample, 200);
			// The button is placed after AddRow has positioned FontSample, so that it can sit just
			// right of the sample's Right edge.
			fontButton.Location = new Point(FontSample.Right + 6, FontSample.Top);
			Page.Controls.Add(fontButton);
			DateFormatCombo = AddRow("日付の書式", new ComboBox(), 200);
			EraCheck = AddCheck("和暦で表示する");
			WeekdayJapaneseCheck = AddCheck("曜日を日本語で表示する");
			WeekStartCombo = AddRow("週の始まり", NewList(), 80);
			MonthStartCombo = AddRow("月の始まり", NewList(), 80);
			// The 56 entries use the same encoding as PeriodCalculator.MonthStartDay: indexes 0–27
			// are days 1–28 of the previous month, and 28–55 are days 1–28 of the current one. For
			// example, index 30 is the 3rd of the current month.
			for (int i = 0; i < 56; i++)
			{
				MonthStartCombo.Items.Add(i < 28 ? "前月" + (i + 1) + "日" : "当月" + (i - 27) + "日");
			}
			YearStartCombo = AddRow("年の始まり", NewList(), 80);
			for (int i = 0; i < 12; i++)
			{
				YearStartCombo.Items.Add((i + 1) + "月");
			}
			OpacityBox = AddRow("透明度(%)", new NumericUpDown(), 80);
			// The 40–100 range is why ReadSettings clamps Owner's value before assigning it,
			// because NumericUpDown throws on an out-of-range Value.
			OpacityBox.Minimum = 40;
			OpacityBox.Maximum = 100;
			AlignLeftCheck = AddCheck("分類と追加情報を左寄せで表示する");
			CompactCheck = AddCheck("同じ日付の2行目以降の日付を薄く表示する");
			DividerCheck = AddCheck("日付の変わり目に区切り線を引く");
			AutoWidthCheck = AddCheck("列の幅を自動で合わせる");
			MemoWidthCheck = AddCheck("メモ列の幅を自動で合わせる");
			ThemeColorCheck = AddCheck("すべての画面に配色を適用する");
			ThemeFontCheck = AddCheck("すべての画面にフォントを適用する");

			//入力
			NewPage(tabs, "入力");
			ImeCheck = AddCheck("日本語入力をオンにする");
			AutoCompleteCheck = AddCheck("メモを入力補完する");
			FuzzyCheck = AddCheck("ショートカットをあいまいに照合する");
			ShortcutCheck = AddCheck("分類名からショートカットを作る");
			TrimDiaryCheck = AddCheck("日記の行末の空白と末尾の改行を取り除く");
			FirstEmptyCheck = AddCheck("起動時に最初の未入力セルに移動する");
			AddInfoCheck = AddCheck("追加情報の未入力も未入力セルとする");
			RemoveEmptyCheck = AddCheck("保存時に空の行を削除する");

			//集計・お知らせ
			NewPage(tabs, "集計");
			SubcategoryCheck = AddCheck("下位の分類を含めて集計する");
			HideEmptyCheck = AddCheck("金額のない行を表示しない");
			FutureCheck = AddCheck("今日より後の収支を今月・今年の集計に含めない");
			AutoFillCheck = AddCheck("自動記入をお知らせする");
			DayOffsetBox = AddRow("日記のお知らせ(日後まで)", new NumericUpDown(), 60);
			// Keeps the default minimum of 0, so the range is 0–30.
			DayOffsetBox.Maximum = 30;
			Label statusLabel = new Label();
			statusLabel.Text = "ステータスバーに表示する項目";
			statusLabel.AutoSize = true;
			statusLabel.Location = new Point(12, NextTop + 4);
			Page.Controls.Add(statusLabel);
			NextTop += 24;
			string[] statusNames = { "今日の日付", "今回支出", "今回収入", "今日支出", "今日収入", "今月支出", "今月収入",
				"今年支出", "今年収入", "今月増減", "今年増減", "現金残高", "残高合計" };
			StatusChecks = new CheckBox[statusNames.Length];
			for (int i = 0; i < statusNames.Length; i++)
			{
				StatusChecks[i] = new CheckBox();
				StatusChecks[i].Text = statusNames[i];
				// Three per row, 140 pixels apart; for example, item 4 sits in column 1 of row 1.
				StatusChecks[i].Location = new Point(24 + i % 3 * 140, NextTop + i / 3 * 24);
				Page.Controls.Add(StatusChecks[i]);
			}

			//色
			NewPage(tabs, "色");
			string[] colorNames = { "文字", "背景", "選択セルの背景", "罫線", "日曜・祝日の日付", "土曜日の日付", "2行目以降の日付",
				"支出の分類", "収入の分類", "移動の分類", "日記の印", "マイナスの金額" };
			// 12 named colours plus 12 palette buttons, which stand for ColorPalette[0..11].
			ColorButtons = new Button[colorNames.Length + 12];
			for (int i = 0; i < ColorButtons.Length; i++)
			{
				ColorButtons[i] = new Button();
				ColorButtons[i].Size = new Size(40, 20);
				ColorButtons[i].Click += ColorButtonClick;
				if (i < colorNames.Length)
				{
					Label name = new Label();
					name.Text = colorNames[i];
					name.AutoSize = true;
					// Two columns of six: i / 6 picks the column and i % 6 the row, so i = 7 sits
					// in column 1, row 1.
					name.Location = new Point(12 + i / 6 * 220, 16 + i % 6 * 28);
					ColorButtons[i].Location = new Point(130 + i / 6 * 220, 12 + i % 6 * 28);
					Page.Controls.Add(name);
				}
				else
				{
					// Palette buttons go in rows of six below the "グラフの色" label at y 208.
					ColorButtons[i].Location = new Point(12 + (i - colorNames.Length) % 6 * 48, 230 + (i - colorNames.Length) / 6 * 28);
				}
				Page.Controls.Add(ColorButtons[i]);
			}
			Label chartLabel = new Label();
			chartLabel.Text = "グラフの色";
			chartLabel.AutoSize = true;
			chartLabel.Location = new Point(12, 208);
			Page.Controls.Add(chartLabel);

			//キー
			NewPage(tabs, "キー");
			KeyNameCombo = AddRow("操作", NewList(), 200);
			KeyNameCombo.Items.AddRange(KeyNames);
			// Choosing an operation loads its key into the controls below; editing them then
			// writes back through KeyChanged.
			KeyNameCombo.SelectedIndexChanged += KeyNameChanged;
			KeyCombo = AddRow("キー", NewList(), 100);
			KeyCombo.Items.AddRange(KeyLabels);
			KeyCombo.SelectedIndexChanged += KeyChanged;
			AltCheck = AddCheck("Alt");
			AltCheck.CheckedChanged += KeyChanged;
			CtrlCheck = AddCheck("Ctrl");
			CtrlCheck.CheckedChanged += KeyChanged;

			//バックアップ
			NewPage(tabs, "バックアップ");
			BackupPathLabel.AutoSize = false;
			BackupPathLabel.BorderStyle = BorderStyle.Fixed3D;
			AddRow("保存先", BackupPathLabel, 300);
			Button folderButton = new Button();
			folderButton.Text = "参照...";
			folderButton.Location = new Point(150, NextTop);
			folderButton.Click += FolderButtonClick;
			Button sameButton = new Button();
			sameButton.Text = "ファイルと同じフォルダ";
			sameButton.Width = 150;
			sameButton.Location = new Point(240, NextTop);
			// An empty path is the value that means "same folder as the file".
			sameButton.Click += (sender, e) => ShowBackupPath("");
			Page.Controls.Add(folderButton);
			Page.Controls.Add(sameButton);
			NextTop += 30;
			BackupCountBox = AddRow("世代数(0で作らない)", new NumericUpDown(), 60);
			BackupCountBox.Maximum = 99;

			//ログ
			NewPage(tabs, "ログ");
			LogCheck = AddCheck("ログを記録する（デバッグモード）");
			LogTextBox.Multiline = true;
			LogTextBox.ReadOnly = true;
			LogTextBox.ScrollBars = ScrollBars.Both;
			LogTextBox.Location = new Point(12, NextTop);
			// The log box fills the page from the current row down to y 360.
			LogTextBox.Size = new Size(432, 360 - NextTop);
			Page.Controls.Add(LogTextBox);

			Button okButton = new Button();
			okButton.Text = "OK";
			okButton.Location = new Point(316, 452);
			okButton.Click += OkClick;
			Button cancelButton = new Button();
			cancelButton.Text = "キャンセル";
			cancelButton.Location = new Point(397, 452);
			// Cancel closes through DialogResult without running OkClick, so Owner stays unchanged
			// and the working copies are dropped.
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "設定";
			ClientSize = new Size(480, 486);
			// Settings are reloaded on every show, so unsaved edits from a cancelled visit never
			// carry over.
			VisibleChanged += (sender, e) =>
			{
				if (Visible)
				{
					ReadSettings();
				}
			};
		}

		void NewPage(TabControl tabs, string text)
		{
			Page = new TabPage(text);
			tabs.TabPages.Add(Page);
			// Each new page restarts the layout cursor at the top.
			NextTop = 12;
		}

		// 見出し付きのコントロールを一行追加
		T AddRow<T>(string label, T control, int width) where T : Control
		{
			Label text = new Label();
			text.Text = label;
			text.AutoSize = true;
			text.Location = new Point(12, NextTop + 4);
			control.Location = new Point(150, NextTop);
			control.Width = width;
			Page.Controls.Add(text);
			Page.Controls.Add(control);
			// Rows advance 28 pixels, against 24 for checkboxes.
			NextTop += 28;
			return control;
		}

		CheckBox AddCheck(string text)
		{
			CheckBox check = new CheckBox();
			check.Text = text;
			check.AutoSize = true;
			check.Location = new Point(12, NextTop);
			Page.Controls.Add(check);
			NextTop += 24;
			return check;
		}

		ComboBox NewList()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			return combo;
		}

		Color[] OwnerColors()
		{
			// This order must match ColorButtons 0–11 and the assignments in OkClick.
			return new Color[] { Owner.ColorText, Owner.ColorBack, Owner.ColorSelectedBack, Owner.ColorGridLine, Owner.ColorSunday,
				Owner.ColorSaturday, Owner.ColorRepeatedDate, Owner.ColorExpenseCategory, Owner.ColorIncomeCategory, Owner.ColorTransferCategory,
				Owner.ColorDiaryMark, Owner.ColorNegative };
		}

		void ShowBackupPath(string path)
		{
			BackupPath = path;
			BackupPathLabel.Text = path == "" ? "（ファイルと同じフォルダ）" : path;
		}

		//主画面の設定を画面に表示する
		void ReadSettings()
		{
			FontSample.Font = Owner.BaseFont;
			FontSample.Text = Owner.BaseFont.Name + " " + Owner.BaseFont.SizeInPoints + "pt";
			DateFormatCombo.Items.Clear();
			DateFormatCombo.Items.AddRange(Owner.DateFormats.ToArray());
			// Setting Text rather than SelectedIndex lets a format that is not in the list still
			// appear.
			DateFormatCombo.Text = Owner.DateFormat;
			EraCheck.Checked = Owner.UseEraYear;
			WeekdayJapaneseCheck.Checked = Owner.JapaneseWeekdays;
			WeekStartCombo.Items.Clear();
			WeekStartCombo.Items.AddRange(Owner.JapaneseDayNames);
			WeekStartCombo.SelectedIndex = Owner.WeekStartDay;
			MonthStartCombo.SelectedIndex = Owner.MonthStartDay;
			YearStartCombo.SelectedIndex = Owner.YearStartMonth;
			// Clamped because Owner's value could lie outside the 40–100 range of OpacityBox.
			OpacityBox.Value = Math.Max(40, Math.Min(100, Owner.OpacityPercent));
			AlignLeftCheck.Checked = Owner.AlignLeft;
			CompactCheck.Checked = Owner.FadeRepeatedDates;
			DividerCheck.Checked = Owner.DrawDateDividers;
			AutoWidthCheck.Checked = Owner.AutoFitColumns;
			MemoWidthCheck.Checked = Owner.AutoFitMemoColumn;
			ThemeColorCheck.Checked = Owner.ColorAllForms;
			ThemeFontCheck.Checked = Owner.FontAllForms;
			ImeCheck.Checked = MainForm.ImeOn;
			AutoCompleteCheck.Checked = Owner.AutoCompleteEnabled;
			FuzzyCheck.Checked = Owner.FuzzyShortcut;
			ShortcutCheck.Checked = Owner.ShortcutFromName;
			TrimDiaryCheck.Checked = Owner.TrimDiary;
			FirstEmptyCheck.Checked = Owner.FocusFirstEmptyCell;
			AddInfoCheck.Checked = Owner.CountEmptyAddInfo;
			RemoveEmptyCheck.Checked = Owner.RemoveEmptyRowsOnSave;
			SubcategoryCheck.Checked = Owner.IncludeSubcategories;
			HideEmptyCheck.Checked = Owner.HideEmptyRows;
			FutureCheck.Checked = Owner.ExcludeFuture;
			AutoFillCheck.Checked = Owner.NotifyAutoEntries;
			DayOffsetBox.Value = Owner.DiaryNoticeDays;
			bool[] status = { Owner.ShowToday, Owner.ShowCurrentExpense, Owner.ShowCurrentIncome, Owner.ShowTodayExpense, Owner.ShowTodayIncome,
				Owner.ShowMonthlyExpense, Owner.ShowMonthlyIncome, Owner.ShowYearExpense, Owner.ShowYearIncome, Owner.ShowMonthChange,
				Owner.ShowYearChange, Owner.ShowCashBalance, Owner.ShowTotalBalance };
			for (int i = 0; i < status.Length; i++)
			{
				StatusChecks[i].Checked = status[i];
			}
			Color[] colors = OwnerColors();
			for (int i = 0; i < ColorButtons.Length; i++)
			{
				// Buttons past the named colours show ColorPalette[i - 12], so the palette needs
				// at least 12 entries.
				ColorButtons[i].BackColor = i < colors.Length ? colors[i] : Owner.ColorPalette[i - colors.Length];
			}
			// Cloning means key edits touch Owner only if OK is pressed.
			EditKeys = (Keys[])Owner.KeyCodes.Clone();
			EditAlt = (bool[])Owner.AltFlags.Clone();
			EditCtrl = (bool[])Owner.CtrlFlags.Clone();
			KeyNameCombo.SelectedIndex = -1;
			// Setting -1 first forces SelectedIndexChanged even when index 0 was already selected,
			// so operation 0's key is reloaded from the fresh clones.
			KeyNameCombo.SelectedIndex = 0;
			ShowBackupPath(Owner.BackupFolder);
			BackupCountBox.Value = Owner.BackupGenerations;
			LogCheck.Checked = Owner.LogEnabled;
		}

		void FontButtonClick(object sender, EventArgs e)
		{
			FontDialog dialog = new FontDialog();
			dialog.Font = FontSample.Font;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				FontSample.Font = dialog.Font;
				FontSample.Text = dialog.Font.Name + " " + dialog.Font.SizeInPoints + "pt";
			}
			dialog.Dispose();
		}

		void ColorButtonClick(object sender, EventArgs e)
		{
			ColorDialog dialog = new ColorDialog();
			dialog.Color = ((Button)sender).BackColor;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				((Button)sender).BackColor = dialog.Color;
			}
			dialog.Dispose();
		}

		void FolderButtonClick(object sender, EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = BackupPath;
			if (dialog.ShowDialog() == DialogResult.OK)
			{
				ShowBackupPath(dialog.SelectedPath);
			}
			dialog.Dispose();
		}

		//選んだ操作のキーを表示する
		void KeyNameChanged(object sender, EventArgs e)
		{
			int n = KeyNameCombo.SelectedIndex;
			// KeyIndex stays -1 while the three controls are set, so the KeyChanged events they
			// fire do not write half-updated values.
			KeyIndex = -1;
			if (n == -1) return;
			// A key not found in KeyCodes gives -1, which becomes 0, the blank None entry.
			KeyCombo.SelectedIndex = Math.Max(0, Array.IndexOf(KeyCodes, EditKeys[n]));
			AltCheck.Checked = EditAlt[n];
			CtrlCheck.Checked = EditCtrl[n];
			KeyIndex = n;
		}

		//キーの変更を覚える
		void KeyChanged(object sender, EventArgs e)
		{
			if (KeyIndex == -1) return;
			// The current combo, Alt and Ctrl state is stored together for the selected operation
			// on every change.
			EditKeys[KeyIndex] = KeyCodes[KeyCombo.SelectedIndex];
			EditAlt[KeyIndex] = AltCheck.Checked;
			EditCtrl[KeyIndex] = CtrlCheck.Checked;
		}

		//主画面に設定を書き込んで反映する
		void OkClick(object sender, EventArgs e)
		{
			Owner.BaseFont = FontSample.Font;
			// Text is used so a typed format is accepted even when it is not in the list.
			Owner.DateFormat = DateFormatCombo.Text;
			Owner.UseEraYear = EraCheck.Checked;
			Owner.JapaneseWeekdays = WeekdayJapaneseCheck.Checked;
			Owner.WeekStartDay = WeekStartCombo.SelectedIndex;
			// The combo index is stored directly, because its order matches the MonthStartDay
			// encoding.
			Owner.MonthStartDay = MonthStartCombo.SelectedIndex;
			Owner.YearStartMonth = YearStartCombo.SelectedIndex;
			Owner.OpacityPercent = (int)OpacityBox.Value;
			Owner.AlignLeft = AlignLeftCheck.Checked;
			Owner.FadeRepeatedDates = CompactCheck.Checked;
			Owner.DrawDateDividers = DividerCheck.Checked;
			Owner.AutoFitColumns = AutoWidthCheck.Checked;
			Owner.AutoFitMemoColumn = MemoWidthCheck.Checked;
			Owner.ColorAllForms = ThemeColorCheck.Checked;
			Owner.FontAllForms = ThemeFontCheck.Checked;
			MainForm.ImeOn = ImeCheck.Checked;
			Owner.AutoCompleteEnabled = AutoCompleteCheck.Checked;
			Owner.FuzzyShortcut = FuzzyCheck.Checked;
			Owner.ShortcutFromName = ShortcutCheck.Checked;
			Owner.TrimDiary = TrimDiaryCheck.Checked;
			Owner.FocusFirstEmptyCell = FirstEmptyCheck.Checked;
			Owner.CountEmptyAddInfo = AddInfoCheck.Checked;
			Owner.RemoveEmptyRowsOnSave = RemoveEmptyCheck.Checked;
			Owner.IncludeSubcategories = SubcategoryCheck.Checked;
			Owner.HideEmptyRows = HideEmptyCheck.Checked;
			Owner.ExcludeFuture = FutureCheck.Checked;
			Owner.NotifyAutoEntries = AutoFillCheck.Checked;
			Owner.DiaryNoticeDays = (int)DayOffsetBox.Value;
			Owner.ShowToday = StatusChecks[0].Checked;
			Owner.ShowCurrentExpense = StatusChecks[1].Checked;
			Owner.ShowCurrentIncome = StatusChecks[2].Checked;
			Owner.ShowTodayExpense = StatusChecks[3].Checked;
			Owner.ShowTodayIncome = StatusChecks[4].Checked;
			Owner.ShowMonthlyExpense = StatusChecks[5].Checked;
			Owner.ShowMonthlyIncome = StatusChecks[6].Checked;
			Owner.ShowYearExpense = StatusChecks[7].Checked;
			Owner.ShowYearIncome = StatusChecks[8].Checked;
			Owner.ShowMonthChange = StatusChecks[9].Checked;
			Owner.ShowYearChange = StatusChecks[10].Checked;
			Owner.ShowCashBalance = StatusChecks[11].Checked;
			Owner.ShowTotalBalance = StatusChecks[12].Checked;
			Owner.ColorText = ColorButtons[0].BackColor;
			Owner.ColorBack = ColorButtons[1].BackColor;
			Owner.ColorSelectedBack = ColorButtons[2].BackColor;
			Owner.ColorGridLine = ColorButtons[3].BackColor;
			Owner.ColorSunday = ColorButtons[4].BackColor;
			Owner.ColorSaturday = ColorButtons[5].BackColor;
			Owner.ColorRepeatedDate = ColorButtons[6].BackColor;
			Owner.ColorExpenseCategory = ColorButtons[7].BackColor;
			Owner.ColorIncomeCategory = ColorButtons[8].BackColor;
			Owner.ColorTransferCategory = ColorButtons[9].BackColor;
			Owner.ColorDiaryMark = ColorButtons[10].BackColor;
			Owner.ColorNegative = ColorButtons[11].BackColor;
			for (int i = 0; i < Owner.ColorPalette.Length; i++)
			{
				// Palette entries are read from button 12 onward, the same offset ReadSettings
				// uses.
				Owner.ColorPalette[i] = ColorButtons[i + 12].BackColor;
			}
			// Owner receives the working arrays themselves; the next ReadSettings clones them
			// again, so later edits do not alias them.
			Owner.KeyCodes = EditKeys;
			Owner.AltFlags = EditAlt;
			Owner.CtrlFlags = EditCtrl;
			Owner.BackupFolder = BackupPath;
			Owner.BackupGenerations = (int)BackupCountBox.Value;
			Owner.LogEnabled = LogCheck.Checked;

			// 変更ありとして記録
			Owner.MarkChangedAndLog("", true, false);
			// These run only after every value is written, so each step sees the complete new
			// settings.
			Owner.ApplyColorTheme();
			Owner.ApplyLayout();
			Owner.FitColumnsToView(true);
			Owner.UpdateWindowTitle();
			Close();
		}
	}
}
