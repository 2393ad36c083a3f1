/*
 * Builds small dialogs on DialogBase, which stacks label and control rows downward through NextTop
 * and sizes the form around them once AddButtons is called. DialogBase calls OnOpen each time the
 * form becomes visible, so subclasses refill their lists from the owner's ledger on every showing.
 * Results go back through public fields that the caller reads after the form closes: OK handlers
 * validate, write those fields and close, and any other way out leaves the defaults set in OnOpen.
 * Lists of accounts are in display order, and AddInfoAt turns a picked position back into an index
 * of AddInfoData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Calculator;

namespace Kakeibo
{
	// 小さなダイアログの共通部分（配置・OKボタン・キャンセルボタン・口座の並び）
	public class DialogBase : Form
	{
		/// <summary>
		/// A plain field hiding Form.Owner; assigning it does not set the window owner. It must be
		/// set before the dialog is shown, because the subclasses' OnOpen reads the ledger through
		/// it.
		/// </summary>
		public new MainForm Owner;
		/// <summary>
		/// Y position of the next row; each AddRow adds 30, so the third row starts at 72.
		/// </summary>
		protected int NextTop = 12;

		public DialogBase(string title)
		{
			this.AutoScaleMode = AutoScaleMode.Font;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = title;
			this.ClientSize = new Size(320, 100);
		}

		// 表示のたびに内容を用意する
		protected virtual void OnOpen()
		{
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
			{
				// Runs on every showing, so one instance can be reused; hiding does not call it.
				OnOpen();
			}
			base.OnVisibleChanged(e);
		}

		// 見出し付きのコントロールを一行追加
		protected T AddRow<T>(string label, T control) where T : Control
		{
			Label text = new Label();
			text.Text = label;
			text.AutoSize = true;
			text.Location = new Point(12, NextTop + 4);
			control.Location = new Point(110, NextTop);
			control.Width = 196;
			Controls.Add(text);
			Controls.Add(control);
			NextTop += 30;
			return control;
		}

		// OK・キャンセルボタンを追加
		protected void AddButtons(EventHandler ok)
		{
			Button okButton = new Button();
			okButton.Text = "OK";
			// Buttons go 6 below the last row and the height is NextTop+42; with three rows
			// NextTop is 102, so the buttons sit at 108 and the client area is 144 high.
			okButton.Location = new Point(150, NextTop + 6);
			// The OK button has no DialogResult, so the form stays open until the handler calls
			// Close, and a failed check keeps it open.
			okButton.Click += ok;
			Button cancelButton = new Button();
			cancelButton.Text = "キャンセル";
			cancelButton.Location = new Point(231, NextTop + 6);
			cancelButton.DialogResult = DialogResult.Cancel;
			Controls.Add(okButton);
			Controls.Add(cancelButton);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			ClientSize = new Size(320, NextTop + 42);
		}

		protected ComboBox NewList()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			return combo;
		}

		// 口座などの追加情報を表示順に並べる
		protected void FillAddInfo(ComboBox combo, int list, string none)
		{
			combo.Items.Clear();
			if (none != null)
			{
				combo.Items.Add(none);
			}
			// With no blank entry, a combo index equals the display order; with a blank first
			// entry the order is the index minus one, as MonthView uses.
			combo.Items.AddRange(Owner.AddInfoValues[list]);
			// No selection, so the OK handlers can detect that nothing was chosen.
			combo.SelectedIndex = -1;
		}

		// 表示順から追加情報の番号へ
		protected short AddInfoAt(int list, int order)
		{
			// Linear search for the entry whose Order equals the display position; gives -1 when
			// none matches.
			for (short i = 0; i < Owner.Ledger.AddInfoData[list].Count; i++)
			{
				if (Owner.Ledger.AddInfoData[list][i].Order == order)
				{
					return i;
				}
			}
			return -1;
		}

		// 金額の入力（計算式も可）
		protected bool ReadMoney(TextBox box, out long money)
		{
			money = ExpressionEvaluator.Evaluate(box.Text);
			// The evaluator reports failure through HasError after the call; zero and negative
			// amounts are rejected too, and the warning is shown here so callers only return.
			if (ExpressionEvaluator.HasError || money <= 0)
			{
				MessageDialogs.ShowWarning("金額が不正です。");
				return false;
			}
			return true;
		}
	}

	// 口座間移動
	public class CategoryView : DialogBase
	{
		public ComboBox FromCombo;
		public ComboBox ToCombo;
		public TextBox AmountBox;
		public int FromAccount;
		public int ToAccount;
		public long Amount;

		public CategoryView() : base("口座間移動")
		{
			FromCombo = AddRow("移動元の口座", NewList());
			ToCombo = AddRow("移動先の口座", NewList());
			AmountBox = AddRow("金額", new TextBox());
			AddButtons(OkClick);
		}

		protected override void OnOpen()
		{
			// FromAccount stays -1 unless OkClick succeeds; ToAccount and Amount are not reset and
			// keep earlier values.
			FromAccount = -1;
			FillAddInfo(FromCombo, 0, null);
			FillAddInfo(ToCombo, 0, null);
			AmountBox.Text = "";
		}

		void OkClick(object sender, EventArgs e)
		{
			if (FromCombo.SelectedIndex == -1 || ToCombo.SelectedIndex == -1)
			{
				MessageDialogs.ShowWarning("口座を選択して下さい。");
				return;
			}
			// Both combos are filled from the same list, so equal indices mean the same account.
			if (FromCombo.SelectedIndex == ToCombo.SelectedIndex)
			{
				MessageDialogs.ShowWarning("同じ口座の間では移動できません。");
				return;
			}
			if (ReadMoney(AmountBox, out Amount) == false)
			{
				return;
			}
			// Display positions become data indices only after every check has passed.
			FromAccount = AddInfoAt(0, FromCombo.SelectedIndex);
			ToAccount = AddInfoAt(0, ToCombo.SelectedIndex);
			Close();
		}
	}

	// 残高調整
	public class Journal : DialogBase
	{
		public ComboBox AccountCombo;
		public ComboBox CategoryCombo;
		public TextBox MoneyBox;
		public Label AccountLabel;
		public Label CategoryLabel;
		public bool IsCanceled;
		public int Account;
		public int Category;
		public long Money;

		public Journal() : base("残高調整")
		{
			AccountCombo = AddRow("口座", NewList());
			CategoryCombo = AddRow("分類", NewList());
			MoneyBox = AddRow("金額", new TextBox());
			// AddRow adds the label before the control, so Controls[0] is the 口座 label and
			// Controls[2] the 分類 label.
			AccountLabel = (Label)Controls[0];
			CategoryLabel = (Label)Controls[2];
			AddButtons(OkClick);
		}

		protected override void OnOpen()
		{
			// Stays true unless OkClick passes its checks, so closing by Cancel or the window
			// leaves it true.
			IsCanceled = true;
			FillAddInfo(AccountCombo, 0, null);
			CategoryCombo.Items.Clear();
			// Categories are listed in CategoryNode index order, so OkClick uses SelectedIndex
			// directly as the category number, unlike accounts, which go through AddInfoAt.
			for (short i = 0; i < Owner.Ledger.CategoryNode.Count; i++)
			{
				CategoryCombo.Items.Add(Owner.Ledger.CategoryNode[i].FullPath);
			}
			MoneyBox.Text = "";
		}

		void OkClick(object sender, EventArgs e)
		{
			if (AccountCombo.SelectedIndex == -1 || CategoryCombo.SelectedIndex == -1)
			{
				MessageDialogs.ShowWarning("口座と分類を選択して下さい。");
				return;
			}
			if (ReadMoney(MoneyBox, out Money) == false)
			{
				return;
			}
			Account = AddInfoAt(0, AccountCombo.SelectedIndex);
			Category = CategoryCombo.SelectedIndex;
			IsCanceled = false;
			Close();
		}
	}

	// フィルタ
	public class MonthView : DialogBase
	{
		public TextBox FromDateBox;
		public TextBox ToDateBox;
		public TextBox MinMoneyBox;
		public TextBox MaxMoneyBox;
		public ComboBox CategoryCombo;
		public TextBox MemoBox;
		public ComboBox[] AddInfoCombos;
		public bool IsAccepted;
		public bool IsFilterOn;
		public DateTime FromDate;
		public DateTime ToDate;
		public long MinMoney;
		public long MaxMoney;
		public short Category;
		public string MemoText;
		public short[] AddInfoFilter;
		/// <summary>
		/// Control count and NextTop after the fixed rows, kept so the add-info rows and buttons
		/// can be removed and rebuilt.
		/// </summary>
		int FixedControls;
		int FixedTop;

		public MonthView() : base("フィルタ")
		{
			FromDateBox = AddRow("日付（から）", new TextBox());
			ToDateBox = AddRow("日付（まで）", new TextBox());
			MinMoneyBox = AddRow("金額（以上）", new TextBox());
			MaxMoneyBox = AddRow("金額（以下）", new TextBox());
			CategoryCombo = AddRow("分類", NewList());
			MemoBox = AddRow("メモ", new TextBox());
			FixedControls = Controls.Count;
			FixedTop = NextTop;
		}

		protected override void OnOpen()
		{
			IsAccepted = false;
			// 追加情報の列ごとに選択欄を作り直す
			if (AddInfoCombos == null || AddInfoCombos.Length != Owner.Ledger.AddInfoList.Count)
			{
				while (Controls.Count > FixedControls)
				{
					// Removes everything added after the fixed rows, including the earlier OK,
					// Cancel and フィルタ解除 buttons.
					Controls.RemoveAt(FixedControls);
				}
				NextTop = FixedTop;
				AddInfoCombos = new ComboBox[Owner.Ledger.AddInfoList.Count];
				for (int i = 0; i < AddInfoCombos.Length; i++)
				{
					AddInfoCombos[i] = AddRow(MainForm.ColumnDefinitions[i + 6].Name, NewList());
				}
				Button off = new Button();
				off.Text = "フィルタ解除";
				off.Location = new Point(12, NextTop + 6);
				off.Width = 100;
				// Clearing sets IsAccepted with IsFilterOn false, while Cancel leaves IsAccepted
				// false, so the caller can tell the two apart.
				off.Click += (s, a) => { IsFilterOn = false; IsAccepted = true; Close(); };
				Controls.Add(off);
				AddButtons(OkClick);
			}
			CategoryCombo.Items.Clear();
			// The blank first entry means no category condition; OkClick turns index 0 into
			// short.MaxValue.
			CategoryCombo.Items.Add("");
			for (short i = 0; i < Owner.Ledger.CategoryNode.Count; i++)
			{
				CategoryCombo.Items.Add(Owner.Ledger.CategoryNode[i].FullPath);
			}
			for (int i = 0; i < AddInfoCombos.Length; i++)
			{
				FillAddInfo(AddInfoCombos[i], i, "");
			}
			// Items.Clear empties the selection, so the blank entry ends up selected here.
			if (CategoryCombo.SelectedIndex == -1)
			{
				CategoryCombo.SelectedIndex = 0;
			}
		}

		static bool ReadDate(string text, out DateTime date)
		{
			// Blank or whitespace text succeeds and leaves DateTime.MaxValue; text that does not
			// parse fails.
			date = DateTime.MaxValue;
			return text.Trim() == "" || DateTime.TryParse(text, out date);
		}

		static bool ReadLong(string text, out long value)
		{
			value = long.MaxValue;
			// Blank succeeds with long.MaxValue. long.TryParse allows no thousands separators
			// here, so "3,000" is rejected.
			return text.Trim() == "" || long.TryParse(text, out value);
		}

		void OkClick(object sender, EventArgs e)
		{
			if (ReadDate(FromDateBox.Text, out FromDate) == false || ReadDate(ToDateBox.Text, out ToDate) == false)
			{
				MessageDialogs.ShowWarning("日付が不正です。");
				return;
			}
			if (ReadLong(MinMoneyBox.Text, out MinMoney) == false || ReadLong(MaxMoneyBox.Text, out MaxMoney) == false)
			{
				MessageDialogs.ShowWarning("金額が不正です。");
				return;
			}
			// Index 0 (blank) gives short.MaxValue; index 3 gives category 2, because of the blank
			// first entry.
			Category = CategoryCombo.SelectedIndex <= 0 ? short.MaxValue : (short)(CategoryCombo.SelectedIndex - 1);
			// Only a truly empty memo becomes null; whitespace is kept as a condition.
			MemoText = MemoBox.Text == "" ? null : MemoBox.Text;
			AddInfoFilter = new short[AddInfoCombos.Length];
			for (int i = 0; i < AddInfoCombos.Length; i++)
			{
				// Same rule for each add-info column: blank gives short.MaxValue, otherwise the
				// position minus one is mapped through AddInfoAt.
				AddInfoFilter[i] = AddInfoCombos[i].SelectedIndex <= 0 ? short.MaxValue : AddInfoAt(i, AddInfoCombos[i].SelectedIndex - 1);
			}
			IsFilterOn = true;
			IsAccepted = true;
			Close();
		}
	}

	// 口座・費目選択画面
	public class EntryStore : Form
	{
		/// <summary>
		/// Hides Form.Owner like DialogBase.Owner, and must be set before the menu or list is used.
		/// </summary>
		public new MainForm Owner;
		public ListBox ItemListBox;
		public ContextMenuStrip ItemMenu;
		public short SelectedItem;

		public EntryStore()
		{
			ItemListBox = new ListBox();
			ItemListBox.Dock = DockStyle.Fill;
			ItemListBox.IntegralHeight = false;
			ItemListBox.KeyDown += ItemListBox_KeyDown;
			ItemListBox.DoubleClick += (sender, e) => Choose();
			ItemMenu = new ContextMenuStrip();
			// Each menu item closes this window and runs its action on the account sheet through
			// OnAccountTab.
			ItemMenu.Items.Add("新しい口座を作る", null, (sender, e) => OnAccountTab(Owner.AddAccountClick));
			ItemMenu.Items.Add("選択している口座を削除する", null, (sender, e) => OnAccountTab(Owner.DeleteAccountClick));
			ItemMenu.Items.Add("口座名を変更する", null, (sender, e) => OnAccountTab((s, a) => Owner.AddInfoSheet.BeginEdit(true)));
			ItemListBox.ContextMenuStrip = ItemMenu;
			Controls.Add(ItemListBox);
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(152, 192);
			KeyPreview = true;
			VisibleChanged += (sender, e) =>
			{
				if (Visible)
				{
					// Reset on every showing; it stays short.MaxValue unless Choose finds a match,
					// so Escape reports no choice.
					SelectedItem = short.MaxValue;
					ItemListBox.Select();
				}
			};
		}

		// 口座タブに移り、選んでいる項目について行う
		void OnAccountTab(EventHandler action)
		{
			// The index is read before Close. Then the main form moves to tab 5 (口座 in the
			// ConfigTabControl order) and selects column DayIndex, and the row is made current
			// only if it exists.
			int order = ItemListBox.SelectedIndex;
			Close();
			Owner.MainTabs.SelectedIndex = 5;
			Owner.AddInfoList.SelectedIndex = Owner.DayIndex;
			if (order >= 0 && order < Owner.AddInfoSheet.Rows.Count)
			{
				Owner.AddInfoSheet.CurrentCell = Owner.AddInfoSheet[1, order];
			}
			action(this, EventArgs.Empty);
		}

		void Choose()
		{
			SelectedItem = short.MaxValue;
			// Maps the list position to a data index through Order; if several match, the last one
			// wins.
			for (short i = 0; i < Owner.Ledger.AddInfoData[Owner.DayIndex].Count; i++)
			{
				if (Owner.Ledger.AddInfoData[Owner.DayIndex][i].Order == ItemListBox.SelectedIndex)
				{
					SelectedItem = i;
				}
			}
			// Set even when nothing matched.
			Owner.CopyInProgress = true;
			Close();
		}

		void ItemListBox_KeyDown(object sender, KeyEventArgs e)
		{
			// Every key is recorded before handling, including ones that neither choose nor close.
			Owner.LastKey = e.KeyCode;
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
			{
				Choose();
			}
			else if (e.KeyCode == Keys.Escape)
			{
				Close();
			}
		}
	}

	// バージョン情報
	public class ViewState : DialogBase
	{
		public ViewState() : base("バージョン情報")
		{
			PictureBox icon = new PictureBox();
			icon.Image = Properties.Resources2.VERICON;
			icon.Location = new Point(12, 12);
			icon.Size = new Size(32, 32);
			Label text = new Label();
			text.Text = MainForm.AppTitle + "\nVersion " + MainForm.VersionCurrent;
			text.Location = new Point(60, 12);
			text.Size = new Size(240, 40);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(231, 60);
			ok.DialogResult = DialogResult.OK;
			// Built without AddButtons; the single OK button is both AcceptButton and
			// CancelButton, so Enter and Escape each close the box.
			Controls.AddRange(new Control[] { icon, text, ok });
			AcceptButton = ok;
			CancelButton = ok;
			ClientSize = new Size(320, 96);
		}
	}

	// 起動時のお知らせ
	public class KeyMap : Form
	{
		public RichTextBox NoticeTextBox;

		public KeyMap()
		{
			NoticeTextBox = new RichTextBox();
			NoticeTextBox.Dock = DockStyle.Fill;
			NoticeTextBox.ReadOnly = true;
			NoticeTextBox.TabStop = false;
			Button ok = new Button();
			ok.Text = "OK";
			ok.Dock = DockStyle.Bottom;
			ok.DialogResult = DialogResult.OK;
			Controls.Add(NoticeTextBox);
			Controls.Add(ok);
			AcceptButton = ok;
			// Enter and Escape both close the notice through the same button.
			CancelButton = ok;
			ShowIcon = false;
			ShowInTaskbar = false;
			ClientSize = new Size(480, 320);
		}
	}

	// エラー画面
	public class ExceptionDialog : Form
	{
		public PictureBox IconBox;
		public Label MessageLabel;
		public TextBox DetailTextBox;

		public ExceptionDialog()
		{
			IconBox = new PictureBox();
			IconBox.Location = new Point(12, 12);
			IconBox.Size = new Size(32, 32);
			MessageLabel = new Label();
			MessageLabel.Location = new Point(56, 12);
			MessageLabel.Size = new Size(610, 60);
			DetailTextBox = new TextBox();
			DetailTextBox.Multiline = true;
			DetailTextBox.ReadOnly = true;
			DetailTextBox.ScrollBars = ScrollBars.Both;
			DetailTextBox.TabStop = false;
			DetailTextBox.Location = new Point(12, 80);
			DetailTextBox.Size = new Size(656, 200);
			Button ok = new Button();
			ok.Text = "OK";
			ok.Location = new Point(593, 290);
			ok.DialogResult = DialogResult.OK;
			Controls.AddRange(new Control[] { IconBox, MessageLabel, DetailTextBox, ok });
			// No CancelButton is set, so Escape does not close this dialog.
			AcceptButton = ok;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterScreen;
			Text = "エラー";
			ClientSize = new Size(680, 324);
		}
	}

	// 列の設定
	// 口座のクレジットカード設定（締め日・支払月・支払日・引落口座）
	public class ColumnSet : DialogBase
	{
		public static readonly string[] MonthNames = { "当月", "翌月", "翌々月" };
		public CheckBox CreditCheck;
		public ComboBox Day1Combo;
		public ComboBox MonthCombo;
		public ComboBox Day2Combo;
		public ComboBox AccountCombo;
		public ClassAddInfoData Data;
		public bool IsAccepted;

		public ColumnSet() : base("クレジット設定")
		{
			CreditCheck = AddRow("クレジット", new CheckBox());
			Day1Combo = AddRow("締め日", NewList());
			MonthCombo = AddRow("支払月", NewList());
			Day2Combo = AddRow("支払日", NewList());
			AccountCombo = AddRow("引落口座", NewList());
			// 29 entries (0 to 28) in each day list, so SelectedIndex equals the stored day value.
			for (int i = 0; i <= 28; i++)
			{
				Day1Combo.Items.Add(MainForm.FormatCreditDay(i));
				Day2Combo.Items.Add(MainForm.FormatCreditDay(i));
			}
			MonthCombo.Items.AddRange(MonthNames);
			AddButtons(OkClick);
		}

		protected override void OnOpen()
		{
			IsAccepted = false;
			// Data must be set before showing. Day1 and Day2 must be 0 to 28 and Month 0 to 2, or
			// the SelectedIndex setters throw ArgumentOutOfRangeException.
			CreditCheck.Checked = Data.Credit;
			Day1Combo.SelectedIndex = Data.Day1;
			MonthCombo.SelectedIndex = Data.Month;
			Day2Combo.SelectedIndex = Data.Day2;
			FillAddInfo(AccountCombo, 0, null);
			if (Data.Credit)
			{
				// CreditAccount is a data index; its Order is the combo position, because
				// FillAddInfo lists display order with no blank entry.
				AccountCombo.SelectedIndex = Owner.Ledger.AddInfoData[0][Data.CreditAccount].Order;
			}
		}

		void OkClick(object sender, EventArgs e)
		{
			if (CreditCheck.Checked && AccountCombo.SelectedIndex == -1)
			{
				MessageDialogs.ShowWarning("引落口座を選択して下さい。");
				return;
			}
			// Writes straight into the passed object; CreditAccount is left as it was when credit
			// is unchecked.
			Data.Credit = CreditCheck.Checked;
			Data.Day1 = Day1Combo.SelectedIndex;
			Data.Month = MonthCombo.SelectedIndex;
			Data.Day2 = Day2Combo.SelectedIndex;
			if (Data.Credit)
			{
				Data.CreditAccount = AddInfoAt(0, AccountCombo.SelectedIndex);
			}
			IsAccepted = true;
			Close();
		}
	}
}
