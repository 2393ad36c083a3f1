/*
 * Backs the main ledger form: it turns selected ledger rows into repeat patterns, opens the
 * settings, help and about dialogs, and pops up small editors for date, category, item and amount
 * under the active MoneyGrid cell. Header clicks sort Ledger.MoneyData with static comparers that
 * read the shared static SortDirections and InstanceCount, so those fields must be set before each
 * Sort call. The diary calendar grid runs in virtual mode: values come from CalendarRows through
 * OnCellValueNeeded and go back through OnCellValuePushed. Paint-time flags defer the totals, year
 * and month choices, and summary table rebuilds. Around every modal dialog, shortcuts are cleared
 * before ShowDialog and restored after it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Kakeibo
{
	/// メイン画面

	public partial class MainForm : System.Windows.Forms.Form
	{
		/// 選択行をパターンに追加
		public void AddSelectedRowsToPatternClick(Object sender, EventArgs e)
		{
			// Runs only while this form is the active one, so a menu shortcut that fires under
			// another window does nothing here.
			if (Form.ActiveForm != this) return;
			UpdateControlStates();

			// The menu item's Enabled flag is read after UpdateControlStates has recomputed it and
			// before EnableAllControls runs, so the decision uses the state for the current
			// selection.
			bool wasEnabled = RegisterPatternMenuItem.Enabled;
			EnableAllControls();
			if (wasEnabled == false) return;

			/// パターン定義の新規追加
			DataGridViewCell[] cells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
			// Copies the selected cells into an array so their row indices can be collected.
			MoneyGrid.SelectedCells.CopyTo(cells, 0);
			// 選択している行番号
			List<int> rows = new List<int>();
			// Collects distinct row indices: a selection of three cells on row 4 yields the single
			// entry 4.
			for (int i=0; i<cells.Length; i++)
			{
				if (rows.IndexOf(cells[i].RowIndex) == -1)
				{
					rows.Add(cells[i].RowIndex);
				}
			}

			// Presets the repeat dialog before showing it: TypeIndex 3, the first month, day,
			// weekday and shift choices, a begin year index counted from 2000 with a zero-based
			// begin month, EndYearIndex -1, EndMonthIndex 11 and an empty name.
			RepeatDayDialog.Text = "選択行をパターンに追加";
			RepeatDayDialog.TypeIndex = 3;
			RepeatDayDialog.MonthIndex = 0;
			RepeatDayDialog.DayIndex = 0;
			RepeatDayDialog.WeekdayIndex = 0;
			RepeatDayDialog.ShiftIndex = 0;
			RepeatDayDialog.BeginYearIndex = DateTime.Today.Year - 2000;
			RepeatDayDialog.BeginMonthIndex = DateTime.Today.Month - 1;
			RepeatDayDialog.EndYearIndex = -1;
			RepeatDayDialog.EndMonthIndex = 11;
			RepeatDayDialog.PatternName = "";
			// Shortcuts are cleared while the modal dialog is open and restored after it closes,
			// so keystrokes meant for the dialog do not reach form commands.
			ClearAllShortcuts();
			RepeatDayDialog.ShowDialog();
			RefreshShortcuts();
			// When the dialog comes back with TypeIndex -1, the method ends here and no pattern is
			// added.
			if (RepeatDayDialog.TypeIndex == -1) return;
			// The tick counter starts at the current time and goes up by one per pattern, so
			// patterns made in one call get distinct Ticks. Three rows give t, t+1 and t+2.
			long ticks = DateTime.Now.Ticks;
			// Sorting the rows gives the ascending ticks grid order rather than selection order.
			rows.Sort();
			for (int j=0;j<rows.Count;j++)
			{
				// The new pattern is appended first and then read back as the last element of
				// InputPatterns.
				InputPatterns.Add(new ClassInputPattern());
				ClassInputPattern pattern = InputPatterns[InputPatterns.Count - 1];
				// The grid row index is used directly as an index into Ledger.MoneyData, so the
				// grid rows and that list must stay in the same order.
				ClassMoneyData money = Ledger.MoneyData[rows[j]];
				// 項目追加情報
				for (int i=0; i<money.AddInfo.Count; i++)
				{
					// Item values are copied one by one into the pattern's own AddInfo list.
					pattern.AddInfo.Add(money.AddInfo[i]);
				}
				// Category, amount and memo come from the ledger row. The name and the repeat rule
				// come from the dialog, so every pattern added in one call shares the same name.
				pattern.Category = money.Category;
				pattern.Money = money.Money;
				// パターン名 = 名称
				pattern.Name = RepeatDayDialog.PatternName;
				// メモ
				pattern.Memo = money.Memo;
				// 繰り返し方法
				pattern.RepeatDay.BeginMonth = RepeatDayDialog.BeginMonthIndex;
				// Every field of the repeat rule is copied from the dialog, so all patterns
				// created together repeat the same way.
				pattern.RepeatDay.BeginYear = RepeatDayDialog.BeginYearIndex;
				pattern.RepeatDay.Day = RepeatDayDialog.DayIndex;
				pattern.RepeatDay.Days = RepeatDayDialog.WeekdayIndex;
				pattern.RepeatDay.EndMonth = RepeatDayDialog.EndMonthIndex;
				pattern.RepeatDay.EndYear = RepeatDayDialog.EndYearIndex;
				pattern.RepeatDay.Month = RepeatDayDialog.MonthIndex;
				pattern.RepeatDay.Shift = RepeatDayDialog.ShiftIndex;
				pattern.RepeatDay.Type = RepeatDayDialog.TypeIndex;
				// Tick を現在時刻で更新する
				pattern.Ticks = ticks++;
			}
			// The reported count is the number of distinct rows, not the number of selected cells.
			Calculator.MessageDialogs.ShowInformation(rows.Count.ToString()+"行のパターンを追加しました。");

			// 変更ありとして記録
			MarkChangedAndLog("", true, false);
		}

		/// ダイアログ表示
		public void ShowSettingsDialogClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this) return;
			UpdateControlStates();

			// Uses the same guard sequence as the pattern command: the Enabled state is captured
			// after recomputation and before everything is re-enabled.
			bool wasEnabled = SettingsMenuItem.Enabled;
			EnableAllControls();
			if (wasEnabled == false) return;

			ClearAllShortcuts();
			ConfigDialog.ShowDialog();

			// When main tab 3 is showing, only the graph on the visible graph tab is invalidated
			// so it repaints with the new settings.
			if (MainTabs.SelectedIndex == 3)
			{
				if (GraphTabs.SelectedIndex == 0) LineGraphTab.Invalidate();
				if (GraphTabs.SelectedIndex == 1) BarGraphTab.Invalidate();
				if (GraphTabs.SelectedIndex == 2) PieGraphTab.Invalidate();
			}
			RefreshShortcuts();
			// Day styles are reapplied to the ledger grid because the settings may have changed
			// them.
			ApplyDayStyles();
			MoneyGrid.Invalidate(); // Monoは行の区切り線の高さを変えても描き直さない
		}

		/// ヘルプ表示
		public void ShowHelpClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this) return;
			UpdateControlStates();

			// Runs the same active-form and Enabled check as the other menu commands before
			// opening help.
			bool wasEnabled = HelpMenuItem.Enabled;
			EnableAllControls();
			if (wasEnabled == false) return;

			// The help file path is relative.
			Help.ShowHelp(this, "./help.chm");
		}

		/// 設定ダイアログ表示
		public void ShowVersionInfoClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this) return;
			UpdateControlStates();

			// Despite the method's comment, this opens AboutDialog. It follows the same guard
			// sequence and clears and restores shortcuts around the dialog.
			bool wasEnabled = AboutMenuItem.Enabled;
			EnableAllControls();
			if (wasEnabled == false) return;

			ClearAllShortcuts();
			AboutDialog.ShowDialog();
			RefreshShortcuts();
		}

		/// メニュー表示前に状態更新
		private void OnFirstMenuOpening(Object sender, System.ComponentModel.CancelEventArgs e) {UpdateControlStates();}
		/// <summary>
		/// Each top menu refreshes control states just before it drops down, so its items reflect
		/// the current selection.
		/// </summary>
		private void OnSecondMenuOpening(Object sender, System.ComponentModel.CancelEventArgs e) {UpdateControlStates();}
		private void OnThirdMenuOpening(Object sender, System.ComponentModel.CancelEventArgs e) {UpdateControlStates();}
		private void OnFourthMenuOpening(Object sender, System.ComponentModel.CancelEventArgs e) {UpdateControlStates();}
		private void OnFifthMenuOpening(Object sender, System.ComponentModel.CancelEventArgs e) {UpdateControlStates();}

		/// メニューを閉じたらすべて有効に戻す
		private void OnFirstDropDownClosing(Object sender, ToolStripDropDownClosingEventArgs e) {EnableAllControls();}
		/// <summary>
		/// These pair with the opening handlers: when a drop-down closes, EnableAllControls runs
		/// again.
		/// </summary>
		private void OnSecondDropDownClosing(Object sender, ToolStripDropDownClosingEventArgs e) {EnableAllControls();}
		private void OnThirdDropDownClosing(Object sender, ToolStripDropDownClosingEventArgs e) {EnableAllControls();}
		private void OnFourthDropDownClosing(Object sender, ToolStripDropDownClosingEventArgs e) {EnableAllControls();}
		private void OnFifthDropDownClosing(Object sender, ToolStripDropDownClosingEventArgs e) {EnableAllControls();}

		/// 日付選択画面表示
		private void EditDateCell()
		{
			// キー入力のキャッシュをクリア
			CachedKeyText = "";

			// 初期選択日付を設定
			if (LastCloseTime == DateTime.MaxValue)
			{
				// DateTime.MaxValue in LastCloseTime marks that no date has been picked yet, so
				// the calendar starts on ClickedDate. Otherwise it starts on the last picked date.
				CalendarDialog.Calendar.SelectionStart = ClickedDate;
			}
			else
			{
				CalendarDialog.Calendar.SelectionStart = LastCloseTime;
			}
			// The popup is placed just below the active cell's bottom-left corner, converted to
			// screen coordinates.
			Rectangle currentBounds = MoneyGrid.GetCellDisplayRectangle(ActiveColumn, ActiveRow, false);
			Point screen = MoneyGrid.PointToScreen(
					new Point(currentBounds.X, currentBounds.Y + currentBounds.Height));
			// 横幅に合わせて調整
			if (screen.X + CalendarDialog.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				// Only the right and bottom edges are clamped. With a working width of 1920, a
				// dialog width of 300 and screen.X at 1800, X becomes 1620.
				screen.X = Screen.PrimaryScreen.WorkingArea.Width - CalendarDialog.Width;
			}
			// 縦の長さに合わせて調整
			if (screen.Y + CalendarDialog.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				// Pulls the dialog up so its bottom edge meets the working area's height.
				screen.Y = Screen.PrimaryScreen.WorkingArea.Height - CalendarDialog.Height;
			}
			CalendarDialog.Location = new Point(screen.X, screen.Y);

			// 表示
			ClearAllShortcuts();
			// The calendar is modal; the code below reads its result only after it closes.
			CalendarDialog.ShowDialog();
			RefreshShortcuts();

			/// 画面上の値を反映
			if (CalendarDialog.SelectedDate != DateTime.MaxValue)
			{
				// SelectedDate equal to MaxValue means nothing was chosen, and LastCloseTime keeps
				// its earlier value.
				LastCloseTime = CalendarDialog.SelectedDate;
			}
			// The cell is rewritten from LastCloseTime whether or not a date was chosen, using
			// DateFormat and Culture.
			MoneyGrid[ActiveColumn, ActiveRow].Value = LastCloseTime.ToString(DateFormat, Culture);
		}

		/// 分類選択画面表示
		private void EditCategoryCell()
		{
			// キー入力のキャッシュをクリア
			CachedKeyText = "";

			// 表示位置を取得して移動
			Rectangle currentBounds = MoneyGrid.GetCellDisplayRectangle(ActiveColumn, ActiveRow, false);
			// Uses the same positioning as the date popup: below the active cell, clamped to the
			// right and bottom of the primary screen's working area.
			Point screen = MoneyGrid.PointToScreen(
					new Point(currentBounds.X, currentBounds.Y + currentBounds.Height));
			// 横幅に合わせて調整
			if (screen.X + CategoryTreeDialog.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				screen.X = Screen.PrimaryScreen.WorkingArea.Width - CategoryTreeDialog.Width;
			}
			// 縦の長さに合わせて調整
			if (screen.Y + CategoryTreeDialog.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				screen.Y = Screen.PrimaryScreen.WorkingArea.Height - CategoryTreeDialog.Height;
			}
			CategoryTreeDialog.Location = new Point(screen.X, screen.Y);

			// TreeView のアイテム位置調整
			RestoreExpandedState();
			TreeNode node;
			// Int16.MaxValue in CurrentCategory means no category, so the tree opens on the first
			// node instead.
			if (CurrentCategory == Int16.MaxValue)
			{
				node = Ledger.CategoryNode[0];
			}
			else
			{
				node = Ledger.CategoryNode[CurrentCategory];
			}
			// The node is scrolled into view and selected so the tree opens at the current
			// category.
			node.EnsureVisible();
			CategoryTree.SelectedNode = node;
			// 表示
			ClearAllShortcuts();
			CategoryTreeDialog.ShowDialog();
			RefreshShortcuts();

			/// 画面上の値を反映
			if (CategoryTreeDialog.LastSelection != Int16.MaxValue)
			{
				// Int16.MaxValue from the dialog means no selection. In that case CurrentCategory
				// and the cell both keep their values.
				CurrentCategory = CategoryTreeDialog.LastSelection;
			}
			if (CategoryTreeDialog.LastSelection != Int16.MaxValue)
			{
				// The cell shows the category's name, not its number.
				MoneyGrid[ActiveColumn, ActiveRow].Value = GetCategoryName(CurrentCategory);
			}
		}

		/// 口座・費目選択画面表示
		private void EditAddInfoCell()
		{
			// 項目リストを準備
			FillItemList(AddInfoValues[DayIndex]);

			// キー入力のキャッシュをクリア
			CachedKeyText = "";

			// カーソルの値を取得
			if (LastMonthShort == Int16.MaxValue)
			{
				// With no remembered item, the first list entry is preselected, or nothing at all
				// (-1) when the list is empty.
				ItemListDialog.ItemListBox.SelectedIndex = ItemListDialog.ItemListBox.Items.Count > 0 ? 0 : -1;
			}
			else
			{
				// GroupedYears[DayIndex] maps the remembered item number to its position in the
				// list box.
				ItemListDialog.ItemListBox.SelectedIndex = GroupedYears[DayIndex][LastMonthShort];
			}

			// 表示位置を取得して移動
			Rectangle currentBounds = MoneyGrid.GetCellDisplayRectangle(ActiveColumn, ActiveRow, false);
			// Uses the same below-the-cell placement and right and bottom clamping as the other
			// popups.
			Point screen = MoneyGrid.PointToScreen(
					new Point(currentBounds.X, currentBounds.Y + currentBounds.Height));
			// 横幅に合わせて調整
			if (screen.X + ItemListDialog.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				screen.X = Screen.PrimaryScreen.WorkingArea.Width - ItemListDialog.Width;
			}
			// 縦の長さに合わせて調整
			if (screen.Y + ItemListDialog.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				screen.Y = Screen.PrimaryScreen.WorkingArea.Height - ItemListDialog.Height;
			}
			ItemListDialog.Location = new Point(screen.X, screen.Y);

			// The three context menu captions change with DayIndex: 0 gets the account wording and
			// any other value gets the expense wording.
			if (DayIndex == 0)
			{
				ItemListDialog.ItemMenu.Items[0].Text = "新しい口座を作る";
				ItemListDialog.ItemMenu.Items[1].Text = "選択している口座を削除する";
				ItemListDialog.ItemMenu.Items[2].Text = "口座名を変更する";
			}
			else
			{
				ItemListDialog.ItemMenu.Items[0].Text = "新しい費目を作る";
				ItemListDialog.ItemMenu.Items[1].Text = "選択している費目を削除する";
				ItemListDialog.ItemMenu.Items[2].Text = "費目名を変更する";
			}

			// 表示
			ClearAllShortcuts();
			ItemListDialog.ShowDialog();
			RefreshShortcuts();

			/// 画面上の値を反映
			if (ItemListDialog.SelectedItem != Int16.MaxValue)
			{
				// Only a real selection (not Int16.MaxValue) replaces the remembered item.
				LastMonthShort = ItemListDialog.SelectedItem;
			}
			// If no item has ever been chosen, the cell is blanked. Otherwise it shows the name
			// from Ledger.AddInfoList for this DayIndex.
			if (LastMonthShort == Int16.MaxValue)
			{
				MoneyGrid[ActiveColumn, ActiveRow].Value = "";
			}
			else
			{
				MoneyGrid[ActiveColumn, ActiveRow].Value = Ledger.AddInfoList[DayIndex][LastMonthShort];
			}
		}

		/// 金額入力画面表示
		private void EditMoneyCell()
		{
			// キー入力のキャッシュをクリア
			CachedKeyText = "";

			// 現在の金額を表示
			if (Ledger.MoneyData[ActiveRow].Money == Int64.MaxValue)
			{
				// Int64.MaxValue marks a row with no amount, so the calculator opens with an empty
				// input.
				CalcBox.InputBox.Text = "";
			}
			else
			{
				// An existing amount is shown as plain digits, and the caret is placed at the end
				// so typing appends.
				CalcBox.InputBox.Text = Ledger.MoneyData[ActiveRow].Money.ToString();
				CalcBox.InputBox.Select(CalcBox.InputBox.Text.Length, 0);
			}

			// 表示位置を取得して移動
			Rectangle currentBounds = MoneyGrid.GetCellDisplayRectangle(ActiveColumn, ActiveRow, false);
			// Uses the same below-the-cell placement as the other popups, clamped to the working
			// area.
			Point screen = MoneyGrid.PointToScreen(
					new Point(currentBounds.X, currentBounds.Y + currentBounds.Height));
			// 横幅に合わせて調整
			if (screen.X + CalcBox.Width > Screen.PrimaryScreen.WorkingArea.Width)
			{
				screen.X = Screen.PrimaryScreen.WorkingArea.Width - CalcBox.Width;
			}
			// 縦の長さに合わせて調整
			if (screen.Y + CalcBox.Height > Screen.PrimaryScreen.WorkingArea.Height)
			{
				screen.Y = Screen.PrimaryScreen.WorkingArea.Height - CalcBox.Height;
			}
			CalcBox.Location = new Point(screen.X, screen.Y);

			// 表示
			ClearAllShortcuts();
			CalcBox.ShowDialog();
			RefreshShortcuts();

			// The result is taken only when WasVisible is false after the dialog closes. It is
			// then stored in LastTicks and written with "N0" grouping, which shows 1234567 as
			// "1,234,567" in cultures that use comma separators.
			if (CalcBox.WasVisible == false)
			{
				LastTicks = CalcBox.Result;
				MoneyGrid[ActiveColumn, ActiveRow].Value = LastTicks.ToString("N0");
			}
		}

		/// 列ヘッダーのソートマークを更新
		public void UpdateSortGlyphs(int column)
		{
			// Only the clicked column gets programmatic sorting and a glyph, unless it is column
			// 5. Every other column is set to NotSortable.
			for (int i=0;i<MoneyGrid.Columns.Count;i++)
			{
				// クリックした列（メモ追加列以外）
				if (i == column && i != 5)
				{
					MoneyGrid.Columns[i].SortMode = DataGridViewColumnSortMode.Programmatic;
					// 並び順に応じてマークを設定
					if (SortDirections[i] == 1)
					{
						MoneyGrid.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.Descending;
					}
					else
					{
						MoneyGrid.Columns[i].HeaderCell.SortGlyphDirection = SortOrder.Ascending;
					}
				}
				else
				{
					MoneyGrid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
				}
			}
		}

		/// 列ヘッダークリックでソート
		private void OnColumnHeaderClickSort(Object sender, DataGridViewCellEventArgs e)
		{
			// 列ヘッダだったら
			if (e.RowIndex == -1)
			{
				/// 編集中の内容を確定
				CommitPendingEdit();

				// ソート前に選択していた行を覚える
				long selectedTick = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Tick;

				/// ソート
				// ソートマークを変更する
				UpdateSortGlyphs(e.ColumnIndex);
				// Each case calls RecordMoneyChange with the previous LastSortKey before sorting,
				// then stores a new key of column base times direction. A date sort with direction
				// -1 stores -10. Item column 7 stores (1000+1) times its direction.
				switch (e.ColumnIndex)
				{
					// 日付順
					case 0:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						Ledger.MoneyData.Sort(CompareByDate);
						// 前の状態を記憶
						LastSortKey = 10 * SortDirections[0];
						break;

					// 分類順
					case 1:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						Ledger.MoneyData.Sort(CompareByCategory);
						// 前の状態を記憶
						LastSortKey = 20 * SortDirections[1];
						break;

					// 加額順
					case 2:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						Ledger.MoneyData.Sort(CompareByMoneyWithKindFirst);
						// 前の状態を記憶
						LastSortKey = 30 * SortDirections[2];
						break;

					// 減額順
					case 3:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						Ledger.MoneyData.Sort(CompareByMoneyWithKindLast);
						// 前の状態を記憶
						LastSortKey = 40 * SortDirections[3];
						break;

					// メモ順
					case 4:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						Ledger.MoneyData.Sort(CompareByMemo);
						// 前の状態を記憶
						LastSortKey = 50 * SortDirections[4];
						break;

					// ひとつ飛ばして（メモ列と項目追加情報列の判別）
					case 5:
						// Column 5 does not sort, but its direction entry is still negated below.
						break;

					// 項目別詳細順
					default:
						StartsEdit = true;
						RecordMoneyChange(null, LastSortKey);
						/// 項目ページと列の関係づけをして、それでソート
						InstanceCount = e.ColumnIndex - 6;
						Ledger.MoneyData.Sort(CompareByAddInfo);
						// 前の状態を記憶
						LastSortKey = (1000 + InstanceCount) * SortDirections[e.ColumnIndex];
						break;
				}
				// 昇順・降順を切り替える
				SortDirections[e.ColumnIndex] = -SortDirections[e.ColumnIndex];

				// ビジブル情報を取得して
				int offset = MoneyGrid.CurrentCell.RowIndex - MoneyGrid.FirstDisplayedScrollingRowIndex;
				// selectedTick と Tick が等しいソート結果の行を選択
				for (int i=0;i<Ledger.MoneyData.Count;i++)
				{
					// Tick serves as the row's identity, so the row that was current before
					// sorting is found again by its Tick.
					if (Ledger.MoneyData[i].Tick == selectedTick)
					{
						// 選択
						MoneyGrid.CurrentCell = MoneyGrid[MoneyGrid.CurrentCell.ColumnIndex, i];
						// 見えるようにスクロール
						int j = i - offset;
						// The clamp keeps the first displayed row within the list when the row
						// lands near either end.
						if (j < 0) j = 0;
						if (j >= Ledger.MoneyData.Count) j = Ledger.MoneyData.Count - 1;
						MoneyGrid.FirstDisplayedScrollingRowIndex = j;
						break;
					}
				}

				// ぐちゃぐちゃになるので表示を更新
				MoneyGrid.Refresh();

				/// 日ごとのスタイルを適用
				ApplyDayStyles();

				// 現在のセルを記憶
				CaptureCurrentCell();
			}
		}

		/// 日付順ソート
		static public int CompareByDate(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false go after all other rows in every
			// direction, and two such rows compare equal.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			// Rows with the same date are ordered by ascending Tick whatever the direction. This
			// gives a fixed order even though List.Sort is not stable.
			if (x.Date == y.Date)
			{
				/// 同じ日付の中で比較の場合
				if (x.Tick < y.Tick) return -1;
				if (x.Tick > y.Tick) return 1;
				return 0;
			}
			/// 違う日付同士


			// 指定した昇降順
			if (x.Date < y.Date)
			{
				// An earlier date returns SortDirections[0]. With 1 the earlier row goes after, so
				// the newest dates come first. With -1 the order is oldest first.
				return SortDirections[0];
			}
			if (x.Date > y.Date)
			{
				return -SortDirections[0];
			}
			return 0;
		}

		/// 分類順ソート
		static public int CompareByCategory(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false sink to the end, as in every comparer
			// here.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			int xCategory = x.Category;
			int yCategory = y.Category;
			// Within one category, newer dates come first and same-day rows follow ascending Tick.
			// This tie-break does not depend on the sort direction.
			if (xCategory == yCategory)
			{
				/// 同じ分類の中で比較の場合
				// 日付逆順で比較
				if (x.Date == y.Date)
				{
					/// 同じ日付の中で比較の場合
					if (x.Tick < y.Tick) return -1;
					if (x.Tick > y.Tick) return 1;
					return 0;
				}
				/// 違う日付同士

				// 日付は逆順
				if (x.Date < y.Date) return 1;
				if (x.Date > y.Date) return -1;
				return 0;
			}
			/// 違う分類同士


			// 未分類は -1 として扱う
			int xValue = 0;
			// Int16.MaxValue counts as -1, which places entries with that category before every
			// ranked category when sorting ascending.
			if (xCategory == Int16.MaxValue)
			{
				xValue = -1;
			}
			else
			{
				// Order follows the category's entry in CategoryRowIndices, not the raw category
				// number.
				xValue = CategoryRowIndices[xCategory];
			}
			int yValue = 0;
			if (yCategory == Int16.MaxValue)
			{
				yValue = -1;
			}
			else
			{
				yValue = CategoryRowIndices[yCategory];
			}

			if (xValue > yValue)
			{
				// A larger rank returns SortDirections[1], so direction 1 gives ascending rank and
				// -1 gives descending rank.
				return SortDirections[1];
			}
			if (xValue < yValue)
			{
				return -SortDirections[1];
			}

			return 0;
		}

		/// 加額順ソート
		static public int CompareByMoneyWithKindFirst(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false go to the end in every direction.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			long xValue = x.Money;
			long yValue = y.Money;

			// 加額と減額で値が違う場合は、逆順だったら大小関係を逆にする
			if (NormalizeCategoryIndex(x.Category) == 1)
			{
				// Adding 10^15 times the direction puts kind-1 rows first in both directions. With
				// 500 (kind 1) and 800 (kind 0) and direction 1, 500+10^15 is larger and sorts
				// first under the descending rule. With -1, 500−10^15 is smaller and sorts first
				// under the ascending rule.
				xValue = x.Money + 1000000000000000L * SortDirections[2];
			}
			if (NormalizeCategoryIndex(y.Category) == 1)
			{
				yValue = y.Money + 1000000000000000L * SortDirections[2];
			}

			// Equal adjusted amounts fall back to newest date first, then ascending Tick.
			if (xValue == yValue)
			{
				/// 同じ金額の中で比較の場合
				// 日付逆順で比較
				if (x.Date == y.Date)
				{
					/// 同じ日付の中で比較の場合
					if (x.Tick < y.Tick) return -1;
					if (x.Tick > y.Tick) return 1;
					return 0;
				}
				/// 違う日付同士

				// 日付は逆順
				if (x.Date < y.Date) return 1;
				if (x.Date > y.Date) return -1;
				return 0;
			}
			/// 違う数同士


			if (xValue < yValue)
			{
					// A smaller value returns SortDirections[2], so direction 1 lists amounts from
					// largest to smallest within each kind group.
					return SortDirections[2];
			}
			if (xValue > yValue)
			{
					return -SortDirections[2];
			}

			return 0;
		}

		/// 減額順ソート
		static public int CompareByMoneyWithKindLast(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false go to the end in every direction.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			long xValue = x.Money;
			long yValue = y.Money;

			// 加額と減額で値が違う場合は、逆順だったら大小関係を逆にする
			if (NormalizeCategoryIndex(x.Category) == 0)
			{
				// This mirrors the first amount comparer, but kind-0 rows get the 10^15 shift, so
				// they come first in both directions.
				xValue = x.Money + 1000000000000000L * SortDirections[3];
			}
			if (NormalizeCategoryIndex(y.Category) == 0)
			{
				yValue = y.Money + 1000000000000000L * SortDirections[3];
			}

			// Equal adjusted amounts fall back to newest date first, then ascending Tick.
			if (xValue == yValue)
			{
				/// 同じ金額の中で比較の場合
				// 日付逆順で比較
				if (x.Date == y.Date)
				{
					/// 同じ日付の中で比較の場合
					if (x.Tick < y.Tick) return -1;
					if (x.Tick > y.Tick) return 1;
					return 0;
				}
				/// 違う日付同士

				// 日付は逆順
				if (x.Date < y.Date) return 1;
				if (x.Date > y.Date) return -1;
				return 0;
			}
			/// 違う数同士


			if (xValue < yValue)
			{
				// A smaller value returns SortDirections[3], so direction 1 sorts descending and
				// -1 sorts ascending within each kind group.
				return SortDirections[3];
			}
			if (xValue > yValue)
			{
				return -SortDirections[3];
			}

			return 0;
		}

		/// メモ順ソート
		static public int CompareByMemo(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false go to the end in every direction.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			// Memos are matched with string equality. Equal memos fall back to newest date first,
			// then ascending Tick.
			if (x.Memo == y.Memo)
			{
				/// 同じメモの中で比較の場合
				// 日付逆順で比較
				if (x.Date == y.Date)
				{
					/// 同じ日付の中で比較の場合
					if (x.Tick < y.Tick) return -1;
					if (x.Tick > y.Tick) return 1;
					return 0;
				}
				/// 違う日付同士

				// 日付は逆順
				if (x.Date < y.Date) return 1;
				if (x.Date > y.Date) return -1;
				return 0;
			}
			/// 違うメモ同士


			if (x.Memo.CompareTo(y.Memo) > 0)
			{
					// String.CompareTo compares by the current culture. A greater memo returns
					// SortDirections[4], so direction 1 sorts ascending.
					return SortDirections[4];
			}
			if (x.Memo.CompareTo(y.Memo) < 0)
			{
					return -SortDirections[4];
			}
			return 0;
		}

		/// 項目別詳細順ソート
		static public int CompareByAddInfo(ClassMoneyData x, ClassMoneyData y)
		{
			// Rows for which HasNonDefaultValues is false go to the end in every direction.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			short xValue;
			if (x.AddInfo[InstanceCount] == Int16.MaxValue)
			{
				// 未設定 = 32767 は昇順で右
				xValue = Int16.MaxValue;
			}
			else
			{
				// Order プロパティの順番でソート
				xValue = Program.ActiveForm.Ledger.AddInfoData[InstanceCount][x.AddInfo[InstanceCount]].Order;
			}
			short yValue;
			if (y.AddInfo[InstanceCount] == Int16.MaxValue)
			{
				// 未設定 = 32767 は昇順で右
				yValue = Int16.MaxValue;
			}
			else
			{
				// Order プロパティの順番でソート
				yValue = Program.ActiveForm.Ledger.AddInfoData[InstanceCount][y.AddInfo[InstanceCount]].Order;
			}

			// Equal ranks fall back to newest date first, then ascending Tick.
			if (xValue == yValue)
			{
				/// 同じ項目で比較の場合
				// 日付逆順で比較
				if (x.Date == y.Date)
				{
					/// 同じ日付の中で比較の場合
					if (x.Tick < y.Tick) return -1;
					if (x.Tick > y.Tick) return 1;
					return 0;
				}
				/// 違う日付同士

				// 日付は逆順
				if (x.Date < y.Date) return 1;
				if (x.Date > y.Date) return -1;
				return 0;
			}
			/// 違う項目同士


			if (xValue < yValue)
			{
					// The direction is read from the clicked column's slot, InstanceCount+6. A
					// smaller Order returns that value, so direction 1 puts higher Order values
					// first.
					return SortDirections[InstanceCount+6];
			}
			if (xValue > yValue)
			{
					return -SortDirections[InstanceCount+6];
			}

			return 0;
		}

		// Tick 昇順ソート
		static public int CompareByTickAscending(ClassMoneyData x, ClassMoneyData y)
		{
			// Pure Tick order with no direction field; rows for which HasNonDefaultValues is false
			// still go last.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			long xValue = x.Tick;
			long yValue = y.Tick;
			if (xValue < yValue) return -1;
			if (xValue > yValue) return 1;
			return 0;
		}

		// Tick 降順ソート
		static public int CompareByTickDescending(ClassMoneyData x, ClassMoneyData y)
		{
			// The reverse of the ascending Tick comparer; rows for which HasNonDefaultValues is
			// false still go last.
			if (HasNonDefaultValues(x) == false && HasNonDefaultValues(y) == false) return 0;
			if (HasNonDefaultValues(x) == false) return 1;
			if (HasNonDefaultValues(y) == false) return -1;
			long xValue = x.Tick;
			long yValue = y.Tick;
			if (xValue > yValue) return -1;
			if (xValue < yValue) return 1;
			return 0;
		}

		/// セル編集開始時
		private void OnEditCellEnterStyle(Object sender, DataGridViewCellEventArgs e)
		{
			// 編集中カレントセルの位置を記憶
			CalendarWeekRow = e.ColumnIndex;
			// CalendarWeekRow holds the column index and DiaryRow holds the row index of the
			// entered cell. Later handlers rely on both values.
			DiaryRow = e.RowIndex;

			/// 編集中カレントセルの色を変える
			if (CalendarWeekRow == 1)
			{
				// IsHoliday is indexed by row plus CalendarStartDayNumber. A holiday gets the
				// Sunday wrap style; otherwise rows 0, 7, 14 and so on get the Saturday wrap
				// style.
				if (IsHoliday[DiaryRow+CalendarStartDayNumber])
				{
					CalendarGrid.CurrentCell.Style = CellStyleSundayWrap;
				}
				else if (DiaryRow % 7 == 0)
				{
					CalendarGrid.CurrentCell.Style = CellStyleSaturdayWrap;
				}
				else
				{
					CalendarGrid.CurrentCell.Style = CellStyleAlternate;
				}
			}
			else
			{
				CalendarGrid.CurrentCell.Style = CellStyleAlternate;
			}
			// While IsHeaderEditing is true, OnCellValueNeeded serves values from CalendarRows.
			IsHeaderEditing = true;

			// 外部データのデータセットに依存しないように
			PendingNames = new List<string>();
			// PendingNames gets its own copy of the row's terms, so changing it while typing
			// leaves CalendarRows untouched until the value is pushed.
			for (int i=0;i<CalendarRows[e.RowIndex].Terms.Count;i++)
			{
				PendingNames.Add(CalendarRows[e.RowIndex].Terms[i]);
			}

			// 行高さを調整する
			AutoSizeRow(DiaryRow);

			// 必要なら IME をオンにする
			if (ImeOn && CalendarWeekRow > 1)
			{
				// The IME is switched on only for the text columns (index above 1), and only when
				// ImeOn is set.
				CalendarGrid.ImeMode = ImeMode.On;
			}
		}

		// セル編集終了直後時
		private void OnEditCellLeaveStyle(Object sender, DataGridViewCellEventArgs e)
		{
			/// 編集終了後カレントセルの色を戻す
			if (CalendarWeekRow == 1)
			{
				// Restores the non-wrap style for the date column: Sunday style for holidays,
				// Saturday style for rows that are multiples of 7, and no style otherwise.
				if (IsHoliday[DiaryRow+CalendarStartDayNumber])
				{
					CalendarGrid.CurrentCell.Style = CellStyleSunday;
				}
				else if (DiaryRow % 7 == 0)
				{
					CalendarGrid.CurrentCell.Style = CellStyleSaturday;
				}
				else
				{
					CalendarGrid.CurrentCell.Style = null;
				}
			}
			else
			{
				CalendarGrid.CurrentCell.Style = null;
			}

			// 行高さを戻す
			CalendarGrid.Rows[e.RowIndex].Height = (BaseFont.Height + 7);
		}

		/// セルの項目値取得
		private void OnCellValueNeeded(Object sender, DataGridViewCellValueEventArgs e)
		{
			// 先頭カラムはカレンダー
			if (e.ColumnIndex == 0)
			{
				// Rows flagged by MarkRowsWithData show ImageAdd in column 0; other rows show
				// EmptyIcon.
				if (CalendarRows[e.RowIndex].IsEnabled)
				{
					e.Value = ImageAdd;
				}
				else
				{
					e.Value = EmptyIcon;
				}
				return;
			}

			// 日付カラムはラベル付日付
			if (e.ColumnIndex == 1)
			{
				// The date column is built from CalendarStartDate plus the row number in days,
				// followed by the holiday name when HolidayNames has one for that day.
				string label = CalendarStartDate.AddDays(e.RowIndex).ToString(DateFormat, Culture);
				if (HolidayNames[e.RowIndex+CalendarStartDayNumber] != null)
				{
					label += " " + HolidayNames[e.RowIndex+CalendarStartDayNumber];
				}
				e.Value = label;
				return;
			}

			/// それ以外はデータ

			// 通常は行データの値を、行高計算中は編集中の値を返す
			if (IsHeaderEditing)
			{
				// The row being edited shows its text with line breaks. Other rows have CRLF
				// removed so their cells stay on one line.
				if (e.RowIndex == DiaryRow)
				{
					e.Value = CalendarRows[e.RowIndex].Terms[e.ColumnIndex-2];
				}
				else
				{
					// 他の行では改行を除いて表示
					String text = CalendarRows[e.RowIndex].Terms[e.ColumnIndex-2];
					if (text != null)
					{
						text = text.Replace("\r\n", "");
					}
					e.Value = text;
				}
			}
			else
			{
				// When IsHeaderEditing is false, every row reads PendingNames. OnEditorTextChanged
				// clears the flag only around measuring the edited row, so that row's height is
				// computed from the text being typed.
				e.Value = PendingNames[e.ColumnIndex-2];
			}
		}

		/// セルの項目値セット
		private void OnCellValuePushed(Object sender, DataGridViewCellValueEventArgs e)
		{
			// 編集中でなければなにもしない
			if (IsHeaderEditing == false) return;

			/// 選択しているセルに値をコピー
			DataGridViewCell[] cells = new DataGridViewCell[CalendarGrid.SelectedCells.Count];
			// Copies every selected cell so that the one pushed value can be written to each of
			// them.
			CalendarGrid.SelectedCells.CopyTo(cells, 0);
			// The pushed value is cast to string; a null value stays null.
			string text = (string)e.Value;

			// 先頭・末尾改行の処理
			if (text != null && TrimDiary)
			{
				// 行末の空白を取る
				text = System.Text.RegularExpressions.Regex.Replace(text, "[ 　]+\r\n", "\r\n");
				// 最後の \r\n 連中を処理する
				text = System.Text.RegularExpressions.Regex.Replace(text, "[\r\n]+$", "");
			}
			// An empty result is stored as null.
			if (text == "")
			{
				text = null;
			}

			// 日記の変更あり
			DiaryDirty = true;
			for (int i=0;i<cells.Length;i++)
			{
				int column = cells[i].ColumnIndex;
				if (column >= 2)
				{
					// Each selected cell in a text column (index 2 or more) is recorded by
					// RecordDiaryChange before it is overwritten. Cells in columns 0 and 1 are
					// skipped.
					RecordDiaryChange(column, cells[i].RowIndex);
					CalendarRows[cells[i].RowIndex].Terms[column-2] = text;
				}
			}

			// 変更を記録
			MarkChangedAndLog("", false, false);
		}

		/// カレンダー設定
		private void MarkRowsWithData()
		{
			// All day rows are cleared first so that days no longer holding ledger data lose their
			// icon.
			for (int i=0;i<CalendarDayCount;i++)
			{
				CalendarRows[i].IsEnabled = false;
			}

			// データのある日に印を付ける
			for (int i=0;i<Ledger.MoneyData.Count;i++)
			{
				// Only entries dated in the years 2000 through 2029 are mapped to a calendar row;
				// any others are left unmarked.
				if (Ledger.MoneyData[i].Date.Year >= 2000 && Ledger.MoneyData[i].Date.Year <= 2029)
				{
					CalendarRows[ToCalendarDayIndex(Ledger.MoneyData[i].Date)].IsEnabled = true;
				}
			}
		}

		/// セルのクリック処理
		private void OnCellClickNavigate(Object sender, DataGridViewCellEventArgs e)
		{
			// 日付列セルなら日付を選択した画面に移動させる
			if (e.ColumnIndex == 0 && e.RowIndex >= 0)
			{
				// Each row maps to CalendarStartDate plus the row number in days.
				DateTime date = CalendarStartDate.AddDays(e.RowIndex);
				if (CalendarRows[e.RowIndex].IsEnabled)
				{
					// Jumps to the first ledger row whose Date equals the day exactly, found by a
					// linear scan. Days without the flag are ignored.
					for (int i=0;i<Ledger.MoneyData.Count;i++)
					{
						if (Ledger.MoneyData[i].Date == date)
						{
							MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), i];
							// Centres the found row. With 20 rows displayed and a match at 50, row
							// 40 becomes the first visible row. The result is clamped at 0 near
							// the top.
							int firstRow = i - MoneyGrid.DisplayedRowCount(true) / 2;
							if (firstRow < 0) firstRow = 0;
							MoneyGrid.FirstDisplayedCell = MoneyGrid[0, firstRow];
							// Switches to main tab 0 so the selected ledger row is visible.
							MainTabs.SelectedIndex = 0;
							break;
						}
					}
				}
			}

				// それ以外なら編集にはいる処理
			else if (e.ColumnIndex >= 2)
			{
				// Clicking a text column (index 2 or more) sets the IME and starts editing. Clicks
				// in column 1 do nothing.
				ApplyImeMode(CalendarGrid);
				// 編集モードに入るよ
				CalendarGrid.BeginEdit(false);
			}
		}

		/// キー入力処理
		public void OnCalendarGridKeyDown(Object sender, KeyEventArgs e)
		{
			// Keys in AllowedKeys pass through untouched; every other key is marked handled so the
			// grid's default handling does not run.
			if (AllowedKeys.IndexOf(e.KeyData) != -1) return;
			e.Handled = true;

			// 日付列セルなら日付を選択した画面に移動させる
			if (e.KeyCode == Keys.Return && CalendarWeekRow == 0)
			{
				// ↑コードとほとんど同じだが、単発なのでメソッドにまとめてない
				DateTime date = CalendarStartDate.AddDays(DiaryRow);
				// Enter on column 0 uses DiaryRow, the row saved when the cell was entered, to
				// find the ledger row for that day.
				if (CalendarRows[DiaryRow].IsEnabled)
				{
					for (int i=0;i<Ledger.MoneyData.Count;i++)
					{
						if (Ledger.MoneyData[i].Date == date)
						{
							MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), i];
							int firstRow = i - MoneyGrid.DisplayedRowCount(true) / 2;
							if (firstRow < 0) firstRow = 0;
							MoneyGrid.FirstDisplayedCell = MoneyGrid[0, firstRow];
							MainTabs.SelectedIndex = 0;
							break;
						}
					}
				}
			}

			else if (CalendarWeekRow > 1 && e.Alt == false && e.Control == false && e.KeyCode != Keys.Escape)
			{
				// Any other key in a text column, without Alt or Ctrl and other than Escape,
				// starts editing without selecting the cell's text.
				ApplyImeMode(CalendarGrid);
				// 編集モードに入るよ
				CalendarGrid.BeginEdit(false);
			}
		}

		// プレビューキー入力ダウン
		private void OnEditorPreviewKeyDown(Object sender, PreviewKeyDownEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter inserts CRLF at the caret and moves the caret 2 characters on, so it
				// starts a new line inside the cell.
				int caret = CalendarGridEditor.SelectionStart;
				CalendarGridEditor.Text = CalendarGridEditor.Text.Insert(caret, "\r\n");
				CalendarGridEditor.SelectionStart = caret + "\r\n".Length;

			}
		}

		/// テキストボックスに新規に入力された時、行高をリアルタイムで計算して調整する
		private void OnEditorTextChanged(Object sender, EventArgs e)
		{
			// 行高計算中は編集中の値を使う
			IsHeaderEditing = false;
			// PendingNames is indexed by column minus 2. IsHeaderEditing is cleared only for the
			// AutoSizeRow call, so measuring reads the text being typed, and is then set back.
			PendingNames[CalendarWeekRow-2] = CalendarGridEditor.Text;
			AutoSizeRow(DiaryRow);
			IsHeaderEditing = true;
		}

		// 行高さを調整する
		private void AutoSizeRow(int rowIndex)
		{
			// The height is the larger of the preferred height and the font height plus 7. A
			// 12-pixel font never gives a row shorter than 19.
			CalendarGrid.Rows[rowIndex].Height = Math.Max(BaseFont.Height + 7, CalendarGrid.Rows[rowIndex].GetPreferredHeight(rowIndex, DataGridViewAutoSizeRowMode.AllCellsExceptHeader, true)); //Monoでは行の高さがフォント+7ないと文字が描かれない
		}

		/// 編集コントロール取得
		private void OnEditingControlShowing(Object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			// The editing control is stored for the other editor handlers and given the shared
			// EditMenu.
			CalendarGridEditor = (DataGridViewTextBoxEditingControl)e.Control;
			CalendarGridEditor.ShortcutsEnabled = true;
			CalendarGridEditor.ContextMenuStrip = EditMenu;

			// イベントハンドラ登録
			CalendarGridEditor.PreviewKeyDown += new PreviewKeyDownEventHandler(OnEditorPreviewKeyDown);
			// Handlers are added each time an editor appears and removed in OnCellEndEdit, so each
			// edit session has exactly one subscription. Removal works because delegates with the
			// same target and method compare equal.
			CalendarGridEditor.TextChanged += new EventHandler(OnEditorTextChanged);
		}

		/// セル編集開始直前
		private void OnCellEditCancelStyle(Object sender, DataGridViewCellCancelEventArgs e)
		{
			// The cell being edited is shown in the warning style until OnCellEndEdit clears it.
			CalendarGrid[e.ColumnIndex, e.RowIndex].Style = CellStyleWarning;
		}

		/// セル編集終了後
		private void OnCellEndEdit(Object sender, DataGridViewCellEventArgs e)
		{
			/// IME を無効に戻す
			CalendarGrid.ImeMode = ImeMode.Disable;
			// Ending an edit disables the IME and clears the cell's style.
			CalendarGrid[e.ColumnIndex, e.RowIndex].Style = null;

			/// イベントハンドラ登録削除
			CalendarGridEditor.PreviewKeyDown -= new PreviewKeyDownEventHandler(OnEditorPreviewKeyDown);
			CalendarGridEditor.TextChanged -= new EventHandler(OnEditorTextChanged);
		}

		/// 表示列の位置、大きさ保存
		private void OnColumnWidthChanged(Object sender, DataGridViewColumnEventArgs e)
		{
			// 中で変更されたらここで更新しない
			if (IsInitializing) return;

			// 3列目の幅が変わったら
			if (e.Column.Index == 2)
			{
				// Finds the column with the highest Order, skipping column 0 and column 2. That
				// column absorbs the leftover width.
				int lastColumn = -1;
				int maxOrder = 0;
				// 一番[順位]が大きい列を探す
				for (int i=1;i<CategoryColumns.Count;i++)
				{
					if (CategoryColumns[i].Order > maxOrder && i != 2)
					{
						maxOrder = CategoryColumns[i].Order;
						lastColumn = i;
					}
				}

				// 一番大きい列に残り全部やる処理
				// クライアント領域からスクロールバーの幅を引く
				int width = CalendarGrid.ClientSize.Width - 18;
				// All other column widths are subtracted from the client width. With a client
				// width of 800, 782 remains after the 18; if the other columns total 500, the last
				// column gets 282.
				for (int i=0;i<CalendarGrid.Columns.Count;i++)
				{
					if (i != lastColumn)
					{
						width -= CalendarGrid.Columns[i].Width;
					}
				}
				CalendarGrid.Columns[lastColumn].Width = width;
			}
			else
			{
				// 列幅を表示に合わせる
				FitColumnsToView(false);
			}

			// The width change is recorded only while the window is in its normal state.
			if (this.WindowState == FormWindowState.Normal)
			{
				// 変更を記録
				MarkChangedAndLog("", true, false);
			}

			// 行高さを調整する
			AutoSizeRow(CalendarGrid.CurrentCell.RowIndex);
		}

		/// 列の位置取得
		private void OnColumnDisplayIndexChanged(Object sender, DataGridViewColumnEventArgs e)
		{
			// 中で変更されたらここで更新しない
			if (IsInitializing) return;

			// 表示順を記憶
			for (int i=0;i<CalendarGrid.Columns.Count;i++)
			{
				// Each column's DisplayIndex is copied into CategoryColumns[i].Order, which the
				// width handler uses to find the last column.
				CategoryColumns[i].Order = CalendarGrid.Columns[i].DisplayIndex;
			}
		}

		/// コントロールの WM_PAINT へのフック
		private void OnPaintDeferredUpdates(Object sender, PaintEventArgs e)
		{
			/// 保留中の更新をここで処理する
			if (TotalsPending)
			{
				// Each pending flag triggers its rebuild at most once per paint and is cleared
				// afterwards. The order is totals, then year and month choices, then the summary
				// table.
				RecalculateTotals();
				TotalsPending = false;
			}

			if (YearMonthChoicesPending)
			{
				// 入力コントロールの選択リストを表示
				InitializeYearMonthChoices();
				YearMonthChoicesPending = false;
			}

			if (CalendarGridPending)
			{
				// 集計表を表示
				RebuildSummaryGrid();
				CalendarGridPending = false;
			}
		}

		/// 年月の選択肢を初期化
		public void InitializeYearMonthChoices()
		{
			// 中で変更されたらここで更新しない
			bool wasInitializing = IsInitializing;
			// The previous IsInitializing value is saved and restored, so a nested call keeps the
			// outer caller's state. The flag also makes the column handlers skip their work.
			IsInitializing = true;

			// 前の表示状態をキャンセル
			PendingIds = new List<int>();
			// Fresh row-position lists replace the old ones, which RebuildSummaryGrid clears and
			// AddRowPosition fills again.
			PendingOrder = new List<int>();

			// 年の書式
			if (this.UseEraYear)
			{
				// "gg" is the era specifier in .NET date formats and "yyyy" is the four-digit
				// year. The culture in Culture decides the text that is produced.
				this.PendingTitle = "ggyy年";
			}
			else
			{
				this.PendingTitle = "yyyy年";
			}
			// PendingNote adds month, day and short weekday to the chosen year format.
			this.PendingNote = this.PendingTitle + "M月d日(ddd)";

			TotalPeriodCombo.SelectedIndex = 2;
			TotalYearCombo.Items.Clear();
			// One entry is added per year from EarliestDate through LatestDate, so a combo index
			// plus EarliestDate.Year gives the year back, as RebuildSummaryGrid does.
			for (int i=EarliestDate.Year;i<=LatestDate.Year;i++)
			{
				DateTime yearStart = new DateTime(i, 1, 1);
				TotalYearCombo.Items.Add(yearStart.ToString(this.PendingTitle, Culture));
			}
			// Starts on the last year and on LatestDate's month (zero-based).
			TotalYearCombo.SelectedIndex = TotalYearCombo.Items.Count - 1;
			TotalMonthCombo.SelectedIndex = LatestDate.Month - 1;

			// 有効状態を更新
			UpdateScopeEnabled();

			// 中で変更されたらここで更新しない
			IsInitializing = wasInitializing;
		}

		/// 集計表を作り直す
		public void RebuildSummaryGrid()
		{
			// Scope 0 covers one month, scope 1 covers one year, and any other scope covers every
			// band in PeriodStarts[scope].
			int scope = TotalPeriodCombo.SelectedIndex;
			if (scope == 0)
			{
				DateTime periodStart = Calculator.PeriodCalculator.GetMonthStart(EarliestDate.Year + TotalYearCombo.SelectedIndex, TotalMonthCombo.SelectedIndex);
				// FindDateBand is asked for the bands containing the first and last day of the
				// month. When both ends return -1, or both return -2, the result becomes Index -1
				// and Count -100.
				PendingIndex = FindDateBand(0, periodStart);
				PendingCount = FindDateBand(0, periodStart.AddMonths(1).AddDays(-1));
				if (PendingIndex == -1 && PendingCount == -1)
				{
					// 該当期間なし
					PendingIndex = -1;
					PendingCount = -100;
				}
				else if (PendingIndex == -2 && PendingCount == -2)
				{
					// 該当期間なし
					PendingIndex = -1;
					PendingCount = -100;
				}
				else
				{
					// When only one end hits a sentinel, -1 becomes band 0 and -2 becomes the last
					// band, Length−2.
					if (PendingIndex == -1)
					{
						PendingIndex = 0;
					}
					if (PendingIndex == -2)
					{
						PendingIndex = PeriodStarts[0].Length - 2;
					}
					if (PendingCount == -1)
					{
						PendingCount = 0;
					}
					if (PendingCount == -2)
					{
						PendingCount = PeriodStarts[0].Length - 2;
					}
				}
			}
			else if (scope == 1)
			{
				DateTime periodStart = Calculator.PeriodCalculator.GetYearStart(EarliestDate.Year + TotalYearCombo.SelectedIndex);
				// Same steps as the month case, using the year's first and last day against
				// PeriodStarts[1].
				PendingIndex = FindDateBand(1, periodStart);
				PendingCount = FindDateBand(1, periodStart.AddYears(1).AddDays(-1));
				if (PendingIndex == -1 && PendingCount == -1)
				{
					// 該当期間なし
					PendingIndex = -1;
					PendingCount = -100;
				}
				else if (PendingIndex == -2 && PendingCount == -2)
				{
					// 該当期間なし
					PendingIndex = -1;
					PendingCount = -100;
				}
				else
				{
					if (PendingIndex == -1)
					{
						PendingIndex = 0;
					}
					if (PendingIndex == -2)
					{
						PendingIndex = PeriodStarts[1].Length - 2;
					}
					if (PendingCount == -1)
					{
						PendingCount = 0;
					}
					if (PendingCount == -2)
					{
						PendingCount = PeriodStarts[1].Length - 2;
					}
				}
			}
			else
			{
				PendingIndex = 0;
				// For other scopes the table spans from band 0 to the last band, Length−2.
				PendingCount = PeriodStarts[scope].Length - 2;
			}

			// 先頭が末尾から300まで
			if (PendingCount - PendingIndex > 300)
			{
				// At most 300 bands are kept, counted back from the end. Index 0 with Count 450
				// becomes Index 150. The -1 and -100 pair gives a negative span and is left
				// unchanged.
				PendingIndex = PendingCount - 300;
			}

			// 表を作り直す
			TotalSheet.Columns.Clear();
			TotalSheet.Rows.Clear();
			// The row-position lists are emptied so that the Build methods, through
			// AddRowPosition, record positions for the new table only.
			PendingIds.Clear();
			PendingOrder.Clear();
			// Sections are built in a fixed order: header, totals, balance and categories, then
			// one account section for each AddInfoData entry.
			BuildHeaderRows(scope);
			BuildTotalRows(scope);
			BuildBalanceRows(TotalPeriodCombo.SelectedIndex);
			BuildCategoryRows(scope);
			for (int i=0;i<Ledger.AddInfoData.Count;i++)
			{
				BuildAccountRows(i, scope);
			}
			// A divider is drawn after column 1, and row 0 is frozen so the header stays visible
			// while scrolling.
			TotalSheet.Columns[1].DividerWidth = 1;
			TotalSheet.Rows[0].Frozen = true;
			AutoSizeColumns();
		}

		// 行の位置を記録
		private void AddRowPosition(int rowType, int itemIndex)
		{
			// The two lists are kept in step: the same index gives a row's type and its item
			// index.
			PendingIds.Add(rowType);
			PendingOrder.Add(itemIndex);
		}
	}
}
