/*
 * Holds MainForm helpers that react to tab changes, refit grid columns, record change snapshots,
 * build the holiday table, apply keystrokes to amount fields, wrap clipboard access and set which
 * menu items are enabled. OnViewModeChanged sets up the search panel for the selected tab, then
 * calls UpdateControlStates, EnableAllControls and FitColumnsToView before refreshing and focusing
 * that tab's view. InitializeHolidays fills IsHoliday and HolidayNames, which ApplyDayStyles and
 * ApplyCalendarStyles then read through day indexes computed as in ToDayIndex. Unset money fields
 * carry short.MaxValue or long.MaxValue, which CreateMoneyEntry writes and IsRowFilled and
 * HasNonDefaultValues test. The change lists ChangedRows and DiaryEntries drive the undo menu item
 * and also serve as the unsaved-data signal read by HasPendingRecords.
 */
using System;
using System.Windows.Forms;

namespace Kakeibo
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Sets up the search panel for the newly selected tab, then refreshes menus, fill-column
		/// widths and the tab's own view. Tab 0 enables every search control, tab 1 enables all but
		/// the all-fields checkbox, and any other tab leaves only the close button usable. IsDirty
		/// is raised only for tabs 0 and 1.
		/// </summary>
		private void OnViewModeChanged(object eventSender, EventArgs eventArgs)
		{
			if (MainTabs.SelectedIndex == 0) {
				foreach (Control item in SearchPanel.Controls) {
					item.Enabled = true;
				}
				SearchPanel.SearchAllFieldsCheckBox.Enabled = true;
				SearchPanel.Text = "メモ検索";
				SearchPanel.IsDirty = true;
			} else if (MainTabs.SelectedIndex == 1) {
				foreach (Control item2 in SearchPanel.Controls) {
					if (item2 == SearchPanel.SearchAllFieldsCheckBox) {
						item2.Enabled = false;
					} else {
						item2.Enabled = true;
					}
				}
				SearchPanel.Text = "日記検索";
				SearchPanel.IsDirty = true;
			} else {
				foreach (Control item3 in SearchPanel.Controls) {
					if (item3 == SearchPanel.CloseButton) {
						item3.Enabled = true;
					} else {
						item3.Enabled = false;
					}
				}
				SearchPanel.SearchAllFieldsCheckBox.Enabled = false;
				SearchPanel.Text = "検索不可";
			}
			UpdateControlStates();
			EnableAllControls();
			FitColumnsToView(true);
			// A SelectedIndex of -1 means no tab is selected; forcing it to 0 here lets the switch
			// below refresh the first tab instead of doing nothing.
			if (MainTabs.SelectedIndex == -1) {
				MainTabs.SelectedIndex = 0;
			}
			// Each tab shows its status text first. Tabs 1, 4, 5 and 6 also rebuild their data
			// (row marks, category grid, additional-info list, sorted input patterns) before their
			// grid takes focus, and tab 3 gets no focus call.
			switch (MainTabs.SelectedIndex) {
				case 0:
					ShowStatusText();
					MoneyGrid.Focus();
					break;
				case 1:
					ShowStatusText();
					MarkRowsWithData();
					CalendarGrid.Focus();
					break;
				case 2:
					ShowStatusText();
					TotalSheet.Focus();
					break;
				case 3:
					ShowStatusText();
					break;
				case 4:
					ShowStatusText();
					RefreshCategoryGrid();
					CategoryGrid.Focus();
					break;
				case 5:
					ShowStatusText();
					ApplyAddInfoToListDgv();
					AddInfoSheet.Focus();
					break;
				case 6:
					ShowStatusText();
					InputPatterns.Sort(CompareInputPatterns);
					DisplayInputPattern();
					PatternSheet.Focus();
					break;
			}
		}

		/// <summary>
		/// Widens one column of the active tab's grid so that the columns together fill the client
		/// width, and moves the shared CategoryTree control into its host on tabs 0 and 4. The fill
		/// column is column 4 on tabs 0, 5 and 6, column 5 on tab 4 and column 2 on tab 1. Other
		/// tabs only pass through the tree's update bracket. selectFirstCategory matters only on
		/// tab 4.
		/// </summary>
		public void FitColumnsToView(bool selectFirstCategory)
		{
			// BeginUpdate here and EndUpdate at the end bracket the reparenting and expanding so
			// the tree redraws once; every path runs both calls.
			CategoryTree.BeginUpdate();
			if (MainTabs.SelectedIndex == 0) {
				CategoryTree.Parent = CategoryTreeDialog;
				CategoryTree.BorderStyle = BorderStyle.None;
				// The money grid keeps 18 pixels spare and skips hidden columns. With an 800-pixel
				// client area and other visible columns totalling 500, column 4 gets 800 - 18 -
				// 500 = 282 pixels.
				int width = MoneyGrid.ClientSize.Width - 18;
				for (int i = 0; i < MoneyGrid.Columns.Count; i++) {
					if (i != 4 && MoneyGrid.Columns[i].Visible) {
						width -= MoneyGrid.Columns[i].Width;
					}
				}
				//最小幅より狭くしない（Monoは例外になる）
				MoneyGrid.Columns[4].Width = Math.Max(width, MoneyGrid.Columns[4].MinimumWidth);
			}
			if (MainTabs.SelectedIndex == 4) {
				CategoryTree.Parent = CategorySplitter.Panel1;
				// Expands the first five entries of Ledger.CategoryNode and all their children;
				// the list must hold at least five nodes or this indexing throws.
				for (int j = 0; j < 5; j++) {
					Ledger.CategoryNode[j].ExpandAll();
				}
				CategoryTree.BorderStyle = BorderStyle.FixedSingle;
				// Only this flag moves the selection. The splitter handlers pass false, so
				// resizing keeps the node the user had selected.
				if (selectFirstCategory) {
					CategoryTree.SelectedNode = Ledger.CategoryNode[0];
				}
				// Unlike the money grid, this grid and the ones below subtract every column,
				// hidden ones included, and keep 1 pixel spare instead of 18.
				int width = CategoryGrid.ClientSize.Width - 1;
				for (int k = 0; k < CategoryGrid.Columns.Count; k++) {
					if (k != 5) {
						width -= CategoryGrid.Columns[k].Width;
					}
				}
				CategoryGrid.Columns[5].Width = Math.Max(width, CategoryGrid.Columns[5].MinimumWidth);
			}
			if (MainTabs.SelectedIndex == 5) {
				int width = AddInfoSheet.ClientSize.Width - 1;
				for (int l = 0; l < AddInfoSheet.Columns.Count; l++) {
					if (l != 4) {
						width -= AddInfoSheet.Columns[l].Width;
					}
				}
				AddInfoSheet.Columns[4].Width = Math.Max(width, AddInfoSheet.Columns[4].MinimumWidth);
			}
			if (MainTabs.SelectedIndex == 1) {
				int width = CalendarGrid.ClientSize.Width - 18;
				for (int m = 0; m < CalendarGrid.Columns.Count; m++) {
					if (m != 2) {
						width -= CalendarGrid.Columns[m].Width;
					}
				}
				CalendarGrid.Columns[2].Width = Math.Max(width, CalendarGrid.Columns[2].MinimumWidth);
			}
			if (MainTabs.SelectedIndex == 6) {
				int width = PatternSheet.ClientSize.Width - 1;
				for (int n = 0; n < PatternSheet.Columns.Count; n++) {
					if (n != 4) {
						width -= PatternSheet.Columns[n].Width;
					}
				}
				PatternSheet.Columns[4].Width = Math.Max(width, PatternSheet.Columns[4].MinimumWidth);
			}
			CategoryTree.EndUpdate();
		}

		/// <summary>
		/// Refits the columns after the splitter moves. Outside initialization it also flags a
		/// settings change, so the new layout counts as unsaved; moves made while IsInitializing is
		/// set are not flagged.
		/// </summary>
		private void OnSplitterMoved(object eventSender, SplitterEventArgs eventArgs)
		{
			FitColumnsToView(false);
			if (!IsInitializing) {
				MarkChangedAndLog("", settingsChanged: true, dataChanged: false);
			}
		}

		/// <summary>
		/// Runs the same steps as OnSplitterMoved during the drag, so the fill column follows the
		/// splitter as it moves.
		/// </summary>
		private void OnSplitterDragged(object eventSender, SplitterEventArgs eventArgs)
		{
			FitColumnsToView(false);
			if (!IsInitializing) {
				MarkChangedAndLog("", settingsChanged: true, dataChanged: false);
			}
		}

		/// <summary>
		/// Maps a category value to its kind: 2 becomes 0, 3 and 4 become 1, and the unset marker
		/// short.MaxValue passes through unchanged. Every other value is looked up in
		/// CategoryKinds, so a negative value or one past the end of that table throws.
		/// </summary>
		public static int NormalizeCategoryIndex(int category)
		{
			if (category == 2) {
				return 0;
			}
			if (category == 3 || category == 4) {
				return 1;
			}
			if (category == short.MaxValue) {
				return short.MaxValue;
			}
			return CategoryKinds[category];
		}

		/// <summary>
		/// Finishes an edit in progress on the active tab. On tab 0, any column except 4 goes
		/// through CommitCellEdit whether or not a cell is being edited, while column 4 calls
		/// EndEdit only when its cell is in edit mode. Tab 1 commits through OnCellEndEdit only
		/// while editing, and other tabs do nothing.
		/// </summary>
		public void CommitPendingEdit()
		{
			if (MainTabs.SelectedIndex == 0) {
				if (ActiveColumn != 4) {
					CommitCellEdit(null, null);
				} else if (MoneyGrid.IsCurrentCellInEditMode) {
					MoneyGrid.EndEdit();
				}
			}
			if (MainTabs.SelectedIndex == 1 && CalendarGrid.IsCurrentCellInEditMode) {
				OnCellEndEdit(null, null);
			}
		}

		/// <summary>
		/// A row counts as filled only when its category, first additional-info slot and amount all
		/// differ from their unset markers. row must index Ledger.MoneyData, and that entry's
		/// AddInfo must hold at least one item.
		/// </summary>
		public bool IsRowFilled(int row)
		{
			ClassMoneyData money = Ledger.MoneyData[row];
			if (money.Category == short.MaxValue || money.AddInfo[0] == short.MaxValue || money.Money == long.MaxValue) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reports whether an entry holds anything beyond the defaults: a category other than unset
		/// or CheckedCategory, any set amount, a non-empty memo, or an additional-info value that
		/// is neither unset nor its ColumnIndexes default. A null memo counts as empty, and
		/// ColumnIndexes must be at least as long as money.AddInfo.
		/// </summary>
		public static bool HasNonDefaultValues(ClassMoneyData money)
		{
			if (money.Category != short.MaxValue && money.Category != CheckedCategory) {
				return true;
			}
			if (money.Money != long.MaxValue) {
				return true;
			}
			if (money.Memo != "" && money.Memo != null) {
				return true;
			}
			for (int i = 0; i < money.AddInfo.Count; i++) {
				if (money.AddInfo[i] != short.MaxValue && money.AddInfo[i] != ColumnIndexes[i]) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds an entry to ChangedRows. Commands 0, 1 and 2 store the prior contents with -1 as
		/// the extra value. Commands whose absolute value is 10 or more store no data and pass
		/// |command| - 1000, so 1003 gives 3 and -1005 gives 5. Commands -9 to -1 and 3 to 9 add
		/// nothing, but StartsEdit is still cleared and the title refreshed.
		/// </summary>
		public void RecordMoneyChange(ClassMoneyData before, int undoCommand)
		{
			if (undoCommand == 0 || undoCommand == 1 || undoCommand == 2) {
				ChangedRows.Add(new MoneySnapshot(before, undoCommand, -1, ActiveColumn, ActiveRow, StartsEdit));
			}
			if (Math.Abs(undoCommand) >= 10) {
				ChangedRows.Add(new MoneySnapshot(null, undoCommand, Math.Abs(undoCommand) - 1000, ActiveColumn, ActiveRow, StartsEdit));
			}
			// StartsEdit is captured by the first snapshot recorded after it is set, so later
			// snapshots carry false until it is set again.
			StartsEdit = false;
			UpdateWindowTitle();
		}

		/// <summary>
		/// Saves the current diary text of a calendar cell to DiaryEntries. Columns below 2 hold no
		/// terms and are ignored; column c saves Terms[c - 2], so column 2 maps to Terms[0].
		/// DiaryDirty travels with the entry and is then cleared for the next one.
		/// </summary>
		public void RecordDiaryChange(int column, int row)
		{
			if (column >= 2) {
				DiaryEntries.Add(new TextMatch(CalendarRows[row].Terms[column - 2], column - 2, row, CalendarWeekRow, DiaryRow, DiaryDirty));
				DiaryDirty = false;
				UpdateWindowTitle();
			}
		}

		/// <summary>
		/// Applies the form-wide ImeOn setting to one control, switching its IME either fully on or
		/// fully off.
		/// </summary>
		public void ApplyImeMode(Control control)
		{
			if (ImeOn) {
				control.ImeMode = ImeMode.On;
			} else {
				control.ImeMode = ImeMode.Off;
			}
		}

		/// <summary>
		/// Appends one CRLF-terminated line to ConfigDialog's log box when logging is on; with
		/// LogEnabled false the message is dropped, not kept for later.
		/// </summary>
		public void AppendLog(string strLog)
		{
			if (LogEnabled) {
				ConfigDialog.LogTextBox.Text += strLog + "\r\n";
			}
		}

		/// <summary>
		/// Styles the date column (column 0) of the money rows now in view and can draw a divider
		/// under the last row of each date. Only rows in view are touched, so rows scrolled into
		/// view keep their old style until this runs again.
		/// </summary>
		public void ApplyDayStyles()
		{
			int firstDisplayedRowIndex = MoneyGrid.HitTest(1, MoneyGrid.ColumnHeadersHeight + 1).RowIndex; // 表示中の先頭行（MonoはFirstDisplayedCellもFirstDisplayedScrollingRowIndexもスクロールで更新しない）
			if (firstDisplayedRowIndex < 0) return; // Monoは表示前にもスクロールを通知する
			// endRow is one past the last visible row, partial rows included. With row 40 at the
			// top and 25 rows showing, rows 40 to 64 are styled.
			int endRow = MoneyGrid.DisplayedRowCount(includePartialRow: true) + firstDisplayedRowIndex;
			for (int i = firstDisplayedRowIndex; i < endRow; i++) {
				// Same day-index formula as ToDayIndex. Rows dated outside the holiday table are
				// skipped and keep their current style and divider.
				int dayIndex = (int)((Ledger.MoneyData[i].Date.Ticks - DayNumberEpoch.Ticks) / TimeSpanDay);
				if (dayIndex >= 0 && dayIndex < IsHoliday.Length) {
					// The first row of each date gets the holiday style, else the Saturday style,
					// else the default style when FadeRepeatedDates is on. With that option off, a
					// first row on a plain weekday keeps whatever style it already had.
					if (i == 0 || Ledger.MoneyData[i].Date != Ledger.MoneyData[i - 1].Date) {
						if (IsHoliday[dayIndex]) {
							MoneyGrid[0, i].Style = CellStyleSunday;
						} else if (Ledger.MoneyData[i].Date.DayOfWeek == DayOfWeek.Saturday) {
							MoneyGrid[0, i].Style = CellStyleSaturday;
						} else if (FadeRepeatedDates) {
							MoneyGrid[0, i].Style = CellStyleDefault;
						}
					} else if (FadeRepeatedDates) {
						MoneyGrid[0, i].Style = CellStyleRepeatedDate;
					} else if (IsHoliday[dayIndex]) {
						MoneyGrid[0, i].Style = CellStyleSunday;
					} else if (Ledger.MoneyData[i].Date.DayOfWeek == DayOfWeek.Saturday) {
						MoneyGrid[0, i].Style = CellStyleSaturday;
					} else {
						MoneyGrid[0, i].Style = CellStyleSelected;
					}
					// A 1-pixel divider goes under a row when the next row has a different date.
					// The last visible row always gets none because its successor is not compared.
					// With DrawDateDividers off, existing divider heights are left as they are.
					if (DrawDateDividers) {
						if (i < endRow - 1 && Ledger.MoneyData[i].Date != Ledger.MoneyData[i + 1].Date) {
							MoneyGrid.Rows[i].DividerHeight = 1;
						} else {
							MoneyGrid.Rows[i].DividerHeight = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// Fills IsHoliday and HolidayNames. Order matters because MarkHolidayIndex moves a holiday
		/// forward when its day is already marked. The weekly days go first, then the fixed-date
		/// and nth-weekday holidays, then the two computed days each year, then the single days.
		/// Each later mark may shift onto the next free day.
		/// </summary>
		public void InitializeHolidays()
		{
			// Marks day index 4 and every seventh index after it, up to DayNumberCount; holidays
			// that land on these indexes shift past them.
			for (int i = 4; i < DayNumberCount; i += 7) {
				IsHoliday[i] = true;
			}
			AddYearlyHoliday(1949, 1, 1, 2029, "元旦");
			AddYearlyHoliday(1949, 1, 15, 1999, "成人の日");
			AddNthWeekdayHoliday(2000, 1, 2, DayOfWeek.Monday, 2029, "成人の日");
			AddYearlyHoliday(1967, 2, 11, 2029, "建国記念の日");
			AddYearlyHoliday(1949, 4, 29, 1988, "天皇誕生日");
			AddYearlyHoliday(1989, 4, 29, 2006, "みどりの日");
			AddYearlyHoliday(2007, 4, 29, 2029, "昭和の日");
			AddYearlyHoliday(1949, 5, 3, 2029, "憲法記念日");
			AddYearlyHoliday(1988, 5, 4, 2006, "国民の休日");
			AddYearlyHoliday(2007, 5, 4, 2029, "みどりの日");
			AddYearlyHoliday(1949, 5, 5, 2029, "こどもの日");
			AddYearlyHoliday(1996, 7, 20, 2002, "海の日");
			AddNthWeekdayHoliday(2003, 7, 3, DayOfWeek.Monday, 2029, "海の日");
			AddYearlyHoliday(1966, 9, 15, 2002, "敬老の日");
			AddNthWeekdayHoliday(2003, 9, 3, DayOfWeek.Monday, 2029, "敬老の日");
			AddYearlyHoliday(1966, 10, 10, 1999, "体育の日");
			AddNthWeekdayHoliday(2000, 10, 2, DayOfWeek.Monday, 2029, "体育の日");
			AddYearlyHoliday(1948, 11, 3, 2029, "文化の日");
			AddYearlyHoliday(1948, 11, 23, 2029, "勤労感謝の日");
			AddYearlyHoliday(1989, 12, 23, 2029, "天皇誕生日");
			// date is assigned in every branch of both switches before MarkHoliday reads it.
			DateTime date = default(DateTime);
			// Picks a March day each year, starting from day 20. The year's remainder mod 4 and a
			// cutoff year decide whether day 20 itself or the next day is marked. For 2023 the
			// remainder is 3, giving the 21st; for 2024 the remainder is 0 and the year is past
			// 1956, giving the 20th.
			for (DateTime dateTime = new DateTime(1949, 3, 20); dateTime.Year < 2030; dateTime = dateTime.AddYears(1)) {
				switch (dateTime.Year % 4) {
					case 0:
						if (dateTime.Year <= 1956) {
							date = dateTime.AddDays(1.0);
						} else {
							date = dateTime;
						}
						break;
					case 1:
						if (dateTime.Year <= 1989) {
							date = dateTime.AddDays(1.0);
						} else {
							date = dateTime;
						}
						break;
					case 2:
						if (dateTime.Year <= 2022) {
							date = dateTime.AddDays(1.0);
						} else {
							date = dateTime;
						}
						break;
					case 3:
						date = dateTime.AddDays(1.0);
						break;
				}
				MarkHoliday(date, "");
			}
			// Same scheme for September, starting from day 22, with an offset of none, 1 or 2
			// days. For 2012 the remainder is 0 and the year is past 2008, so the 22nd itself is
			// marked. For 1979 the remainder is 3 and the year is within the cutoff, so 2 days are
			// added.
			for (DateTime dateTime2 = new DateTime(1948, 9, 22); dateTime2.Year < 2030; dateTime2 = dateTime2.AddYears(1)) {
				switch (dateTime2.Year % 4) {
					case 0:
						if (dateTime2.Year <= 2008) {
							date = dateTime2.AddDays(1.0);
						} else {
							date = dateTime2;
						}
						break;
					case 1:
						date = dateTime2.AddDays(1.0);
						break;
					case 2:
						if (dateTime2.Year <= 1946) {
							date = dateTime2.AddDays(2.0);
						} else {
							date = dateTime2.AddDays(1.0);
						}
						break;
					case 3:
						if (dateTime2.Year <= 1979) {
							date = dateTime2.AddDays(2.0);
						} else {
							date = dateTime2.AddDays(1.0);
						}
						break;
				}
				MarkHoliday(date, "");
			}
			// Single days are marked last, so one of them shifts forward only if an earlier rule
			// has already claimed that day.
			MarkHoliday(new DateTime(2009, 9, 22), "国民の休日");
			MarkHoliday(new DateTime(2015, 9, 22), "国民の休日");
			MarkHoliday(new DateTime(1959, 4, 10), "皇太子明仁親王の結婚の儀");
			MarkHoliday(new DateTime(1989, 2, 24), "昭和天皇の大喪の礼");
			MarkHoliday(new DateTime(1990, 11, 12), "即位礼正殿の儀");
			MarkHoliday(new DateTime(1993, 6, 9), "皇太子徳仁親王の結婚の儀");
		}

		/// <summary>
		/// Marks one fixed month and day in each year from nYearStart to nYearEnd inclusive.
		/// </summary>
		private void AddYearlyHoliday(int nYearStart, int nMonth, int nDayDate, int nYearEnd, string name)
		{
			for (DateTime dateTime = new DateTime(nYearStart, nMonth, nDayDate); dateTime.Year <= nYearEnd; dateTime = dateTime.AddYears(1)) {
				MarkHoliday(dateTime, name);
			}
		}

		/// <summary>
		/// Marks the nTimes-th given weekday of nMonth in each year from nYearStart to nYearEnd
		/// inclusive, starting each search from the first of the month.
		/// </summary>
		private void AddNthWeekdayHoliday(int nYearStart, int nMonth, int nTimes, DayOfWeek week, int nYearEnd, string name)
		{
			for (DateTime dateTime = new DateTime(nYearStart, nMonth, 1); dateTime.Year <= nYearEnd; dateTime = dateTime.AddYears(1)) {
				MarkNthWeekdayHoliday(dateTime, nTimes, week, name);
			}
		}

		/// <summary>
		/// Converts the date to its day index and marks it; the date must fall inside the holiday
		/// table or the array access throws.
		/// </summary>
		private void MarkHoliday(DateTime holiday, string name)
		{
			int dayIndex = ToDayIndex(holiday);
			MarkHolidayIndex(dayIndex, name);
		}

		/// <summary>
		/// Stores the name at the requested day, then walks forward past days already marked and
		/// marks the first free one. When the walk moved, the marked day gets the fixed substitute
		/// label. If index 11 is already marked, marking 11 writes the name at 11, moves to 12,
		/// marks 12 and gives 12 the substitute label; a run of marked days pushes it further.
		/// </summary>
		private void MarkHolidayIndex(int dayIndex, string name)
		{
			bool substituted = false;
			HolidayNames[dayIndex] = name;
			while (IsHoliday[dayIndex]) {
				dayIndex++;
				substituted = true;
			}
			IsHoliday[dayIndex] = true;
			if (substituted) {
				HolidayNames[dayIndex] = "振替休日";
			}
		}

		private void MarkNthWeekdayHoliday(DateTime holiday, int nTime, DayOfWeek week, string name)
		{
			DateTime dateTime = GetNthWeekday(holiday, nTime, week);
			MarkHoliday(dateTime, name);
		}

		/// <summary>
		/// Steps forward one day at a time to the first wDay on or after dtDate, then adds whole
		/// weeks. If dtDate is a Wednesday on the 1st and wDay is Monday with nTime 2, the walk
		/// stops on the 6th and 7 more days give the 13th. With nTime 1 the first match itself is
		/// returned.
		/// </summary>
		private DateTime GetNthWeekday(DateTime dtDate, int nTime, DayOfWeek wDay)
		{
			DateTime dateTime;
			for (dateTime = dtDate; dateTime.DayOfWeek != wDay; dateTime = dateTime.AddDays(1.0)) {
			}
			dateTime = dateTime.AddDays((nTime - 1) * 7);
			return dateTime;
		}

		/// <summary>
		/// Styles column 1 of the calendar grid. Row 0 and every seventh row after it take the
		/// Saturday style, then any row whose day is a holiday takes the Sunday style, which wins
		/// because it is applied second. Row r stands for day index r + CalendarStartDayNumber.
		/// </summary>
		public void ApplyCalendarStyles()
		{
			for (int row = 0; row < CalendarGrid.Rows.Count; row += 7) {
				CalendarGrid[1, row].Style = CellStyleSaturday;
			}
			for (int row = 0; row < CalendarGrid.Rows.Count; row++) {
				if (IsHoliday[row + CalendarStartDayNumber]) {
					CalendarGrid[1, row].Style = CellStyleSunday;
				}
			}
		}

		/// <summary>
		/// Counts whole days from DayNumberEpoch. The division truncates toward zero, so any time
		/// of day maps to that day's index, and a time half a day before the epoch also gives 0.
		/// </summary>
		public int ToDayIndex(DateTime dt)
		{
			return (int)((dt.Ticks - DayNumberEpoch.Ticks) / TimeSpanDay);
		}

		/// <summary>
		/// Same truncating day count, measured from CalendarStartDate instead of DayNumberEpoch.
		/// </summary>
		public int ToCalendarDayIndex(DateTime dt)
		{
			return (int)((dt.Ticks - CalendarStartDate.Ticks) / TimeSpanDay);
		}

		/// <summary>
		/// Applies one keystroke to an amount that always stays a number. Commas are stripped, the
		/// key is applied, and the result is regrouped with N0. Backspace removes the last
		/// character and falls back to "0" rather than empty, and '-' toggles the sign. A digit
		/// replaces a lone "0" or is appended while the text is under 15 characters, sign included.
		/// Any other key only regroups. Typing 5 into "1,234" gives "12,345".
		/// </summary>
		public string FormatAmountInput(char ch, string strData)
		{
			string text = strData.Replace(",", "");
			// Backspace on a one-digit negative such as "-7" gives "0" rather than a bare "-",
			// which long.Parse would reject.
			if (ch == '\b' && text.Length == 2 && text.Substring(0, 1) == "-") {
				text = "0";
			} else if (ch == '\b' && text != "0") {
				text = text.Substring(0, text.Length - 1);
				if (text == "") {
					text = "0";
				}
			} else if (ch == '-') {
				if (text.Substring(0, 1) == "-") {
					text = text.Substring(1);
				} else {
					text = "-" + text;
				}
			} else if (ch >= '0' && ch <= '9') {
				if (strData == "0") {
					text = ch.ToString();
				} else if (text.Length < 15) {
					text += ch.ToString();
				}
			}
			// "-0" is returned as it is because parsing it would give 0 and lose the sign typed
			// before the first digit.
			if (text == "-0") {
				return text;
			}
			return long.Parse(text).ToString("N0");
		}

		/// <summary>
		/// Same keystroke editing as FormatAmountInput, except that the field may be empty.
		/// Backspace on "0" clears it to "", and '-' on an empty or zero field gives "-0". Keys
		/// other than backspace, '-' and digits return strData untouched, commas included.
		/// </summary>
		public string FormatAmountKey(char ch, string strData)
		{
			string text = strData.Replace(",", "");
			if (ch == '\b') {
				if (text == "0") {
					return "";
				}
				if (text.Length == 2 && text.Substring(0, 1) == "-") {
					return "0";
				}
				if (text == "") {
					return "";
				}
				text = text.Substring(0, text.Length - 1);
				if (text == "") {
					text = "0";
				}
				return long.Parse(text).ToString("N0");
			}
			if (ch == '-') {
				if (text == "") {
					return "-0";
				}
				if (text.Substring(0, 1) == "-") {
					text = text.Substring(1);
				} else if (text == "0") {
					return "-0";
				} else {
					text = "-" + text;
				}
				return long.Parse(text).ToString("N0");
			}
			if (ch >= '0' && ch <= '9') {
				// A digit after "-0" is appended, so "-0" then 5 parses "-05" into -5 and returns
				// "-5"; an empty field takes the digit directly.
				if (text == "0") {
					text = ch.ToString();
				} else if (text.Length < 15) {
					text += ch.ToString();
				}
				return long.Parse(text).ToString("N0");
			}
			return strData;
		}

		/// <summary>
		/// Puts text on the clipboard. Null or empty text skips the clipboard and still reports
		/// success. Any exception from the clipboard is shown to the user and makes the result
		/// false.
		/// </summary>
		public bool CopyToClipboard(string str)
		{
			if (str == "" || str == null) {
				return true;
			}
			bool result = true;
			try {
				Clipboard.SetText(str);
			} catch {
				result = false;
				Calculator.MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
			}
			return result;
		}

		/// <summary>
		/// Returns the clipboard text, or null after showing an error if the clipboard could not be
		/// read. Callers can therefore tell a failure from an empty clipboard, which gives "".
		/// </summary>
		public string GetClipboardText()
		{
			string text = "";
			try {
				text = Clipboard.GetText();
			} catch {
				text = null;
				Calculator.MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
			}
			return text;
		}

		/// <summary>
		/// Reports whether the clipboard holds text; a failed check shows an error and answers
		/// false.
		/// </summary>
		public bool ClipboardHasText()
		{
			bool result = true;
			try {
				result = Clipboard.ContainsText();
			} catch {
				result = false;
				Calculator.MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
			}
			return result;
		}

		/// <summary>
		/// Builds a blank entry for dt. A date outside the years 1930 to 2029 is replaced by
		/// BaseDate. The entry gets the checked category, the unset amount, an empty memo and one
		/// ColumnIndexes default per additional-info column. When a category is checked and has an
		/// account, that account replaces the first slot, which requires Ledger.AddInfoList to be
		/// non-empty.
		/// </summary>
		public ClassMoneyData CreateMoneyEntry(DateTime dt, long ticks)
		{
			ClassMoneyData money = new ClassMoneyData();
			money.Date = dt;
			if (money.Date.Year < 1930 || money.Date.Year > 2029) {
				money.Date = BaseDate;
			}
			money.Category = CheckedCategory;
			money.Money = long.MaxValue;
			for (int i = 0; i < Ledger.AddInfoList.Count; i++) {
				money.AddInfo.Add(ColumnIndexes[i]);
			}
			if (CheckedCategory != short.MaxValue && Ledger.CategoryData[CheckedCategory].Account != short.MaxValue) {
				money.AddInfo[0] = Ledger.CategoryData[CheckedCategory].Account;
			}
			money.Memo = "";
			money.Tick = ticks;
			return money;
		}

		/// <summary>
		/// Enables menu items for the active tab. On tabs 0 and 1 the choice depends on whether a
		/// cell editor is open; with one open, the file commands, row, filter and settings commands
		/// are off, while cut, copy, paste and undo stay on. Tabs 2 to 6 use fixed sets: tab 2
		/// keeps copy, CSV export and sum, tab 3 keeps copy, and tabs 4 to 6 keep only the file,
		/// settings, help and about items.
		/// </summary>
		public void UpdateControlStates()
		{
			switch (MainTabs.SelectedIndex) {
				case 0:
					if (MoneyGrid.EditingControl == null) {
						SaveMenuItem.Enabled = true;
						SaveAsMenuItem.Enabled = true;
						CloseMenuItem.Enabled = true;
						ExitWithoutSavingMenuItem.Enabled = true;
						ExportCsvMenuItem.Enabled = true;
						// CSV import is offered only when nothing is unsaved and the ledger holds
						// exactly one money row.
						ImportCsvMenuItem.Enabled = (!HasPendingChanges() && Ledger.MoneyData.Count == 1);
					} else {
						SaveMenuItem.Enabled = false;
						SaveAsMenuItem.Enabled = false;
						CloseMenuItem.Enabled = false;
						ExitWithoutSavingMenuItem.Enabled = false;
						ExportCsvMenuItem.Enabled = false;
						ImportCsvMenuItem.Enabled = false;
						InputPatternMenuItem.Enabled = false;
						RegisterPatternMenuItem.Enabled = false;
					}
					if (MoneyGrid.EditingControl == null) {
						// With no editor open, undo follows ChangedRows; with one open, undo stays
						// enabled regardless.
						if (ChangedRows.Count == 0) {
							UndoMenuItem.Enabled = false;
						} else {
							UndoMenuItem.Enabled = true;
						}
						ClearMenuItem.Enabled = true;
						CutMenuItem.Enabled = true;
						CopyMenuItem.Enabled = true;
						PasteMenuItem.Enabled = true;
						DeleteRowsMenuItem.Enabled = true;
						InsertRowMenuItem.Enabled = true;
						SortEarlierMenuItem.Enabled = true;
						SortLaterMenuItem.Enabled = true;
					} else {
						UndoMenuItem.Enabled = true;
						ClearMenuItem.Enabled = false;
						CutMenuItem.Enabled = true;
						CopyMenuItem.Enabled = true;
						PasteMenuItem.Enabled = true;
						DeleteRowsMenuItem.Enabled = false;
						InsertRowMenuItem.Enabled = false;
						SortEarlierMenuItem.Enabled = false;
						SortLaterMenuItem.Enabled = false;
					}
					// On this tab, date navigation and find stay enabled whether or not a cell is
					// being edited.
					if (MoneyGrid.EditingControl == null) {
						PreviousDayMenuItem.Enabled = true;
						NextDayMenuItem.Enabled = true;
						PreviousMonthMenuItem.Enabled = true;
						NextMonthMenuItem.Enabled = true;
						TodayMenuItem.Enabled = true;
						FindMenuItem.Enabled = true;
						FindPreviousMenuItem.Enabled = true;
						FindNextItem.Enabled = true;
						PreviousEmptyCellMenuItem.Enabled = true;
						NextCellItem.Enabled = true;
					} else {
						PreviousDayMenuItem.Enabled = true;
						NextDayMenuItem.Enabled = true;
						PreviousMonthMenuItem.Enabled = true;
						NextMonthMenuItem.Enabled = true;
						TodayMenuItem.Enabled = true;
						FindMenuItem.Enabled = true;
						FindPreviousMenuItem.Enabled = true;
						FindNextItem.Enabled = true;
						PreviousEmptyCellMenuItem.Enabled = true;
						NextCellItem.Enabled = true;
					}
					if (MoneyGrid.EditingControl == null) {
						AddTransferItem.Enabled = true;
						AdjustBalanceMenuItem.Enabled = true;
						SumMenuItem.Enabled = true;
						ConsumptionTaxMenuItem.Enabled = true;
						ResetCurrentMenuItem.Enabled = true;
						FilterItem.Enabled = true;
						ClearFilterItem.Enabled = (PendingMoneyData.Count > 0);
						// The input-pattern command is offered only if at least one pattern has
						// RepeatDay.Type 3 and a non-empty name.
						bool hasNamedPattern = false;
						for (int i = 0; i < InputPatterns.Count; i++) {
							if (InputPatterns[i].RepeatDay.Type == 3 && InputPatterns[i].Name != "") {
								hasNamedPattern = true;
							}
						}
						if (hasNamedPattern) {
							InputPatternMenuItem.Enabled = true;
						} else {
							InputPatternMenuItem.Enabled = false;
						}
						RegisterPatternMenuItem.Enabled = true;
					} else {
						AddTransferItem.Enabled = false;
						AdjustBalanceMenuItem.Enabled = false;
						SumMenuItem.Enabled = false;
						ConsumptionTaxMenuItem.Enabled = false;
						ResetCurrentMenuItem.Enabled = false;
						FilterItem.Enabled = false;
						ClearFilterItem.Enabled = false;
						InputPatternMenuItem.Enabled = false;
						RegisterPatternMenuItem.Enabled = false;
					}
					if (MoneyGrid.EditingControl == null) {
						SettingsMenuItem.Enabled = true;
						HelpMenuItem.Enabled = true;
						AboutMenuItem.Enabled = true;
					} else {
						SettingsMenuItem.Enabled = false;
						HelpMenuItem.Enabled = false;
						AboutMenuItem.Enabled = false;
					}
					break;
				case 1:
					// The calendar tab follows tab 0's rules with three differences: undo follows
					// DiaryEntries, row commands are never offered, and navigation and find are
					// turned off while a cell is being edited.
					if (CalendarGrid.EditingControl == null) {
						SaveMenuItem.Enabled = true;
						SaveAsMenuItem.Enabled = true;
						CloseMenuItem.Enabled = true;
						ExitWithoutSavingMenuItem.Enabled = true;
						ExportCsvMenuItem.Enabled = true;
						ImportCsvMenuItem.Enabled = (!HasPendingChanges() && Ledger.MoneyData.Count == 1);
					} else {
						SaveMenuItem.Enabled = false;
						SaveAsMenuItem.Enabled = false;
						CloseMenuItem.Enabled = false;
						ExitWithoutSavingMenuItem.Enabled = false;
						ExportCsvMenuItem.Enabled = false;
						ImportCsvMenuItem.Enabled = false;
					}
					if (CalendarGrid.EditingControl == null) {
						if (DiaryEntries.Count == 0) {
							UndoMenuItem.Enabled = false;
						} else {
							UndoMenuItem.Enabled = true;
						}
						ClearMenuItem.Enabled = true;
						CutMenuItem.Enabled = true;
						CopyMenuItem.Enabled = true;
						PasteMenuItem.Enabled = true;
						DeleteRowsMenuItem.Enabled = false;
						InsertRowMenuItem.Enabled = false;
						SortEarlierMenuItem.Enabled = false;
						SortLaterMenuItem.Enabled = false;
					} else {
						UndoMenuItem.Enabled = true;
						ClearMenuItem.Enabled = false;
						CutMenuItem.Enabled = true;
						CopyMenuItem.Enabled = true;
						PasteMenuItem.Enabled = true;
						DeleteRowsMenuItem.Enabled = false;
						InsertRowMenuItem.Enabled = false;
						SortEarlierMenuItem.Enabled = false;
						SortLaterMenuItem.Enabled = false;
					}
					if (CalendarGrid.EditingControl == null) {
						PreviousDayMenuItem.Enabled = true;
						NextDayMenuItem.Enabled = true;
						PreviousMonthMenuItem.Enabled = true;
						NextMonthMenuItem.Enabled = true;
						TodayMenuItem.Enabled = true;
						PreviousEmptyCellMenuItem.Enabled = false;
						NextCellItem.Enabled = false;
						FindMenuItem.Enabled = true;
						FindPreviousMenuItem.Enabled = true;
						FindNextItem.Enabled = true;
					} else {
						PreviousDayMenuItem.Enabled = false;
						NextDayMenuItem.Enabled = false;
						PreviousMonthMenuItem.Enabled = false;
						NextMonthMenuItem.Enabled = false;
						TodayMenuItem.Enabled = false;
						PreviousEmptyCellMenuItem.Enabled = false;
						NextCellItem.Enabled = false;
						FindMenuItem.Enabled = false;
						FindPreviousMenuItem.Enabled = false;
						FindNextItem.Enabled = false;
					}
					// The transfer, balance, sum, tax, filter and pattern commands are off on this
					// tab in both branches.
					if (CalendarGrid.EditingControl == null) {
						AddTransferItem.Enabled = false;
						AdjustBalanceMenuItem.Enabled = false;
						SumMenuItem.Enabled = false;
						ConsumptionTaxMenuItem.Enabled = false;
						ResetCurrentMenuItem.Enabled = false;
						FilterItem.Enabled = false;
						ClearFilterItem.Enabled = false;
						InputPatternMenuItem.Enabled = false;
						RegisterPatternMenuItem.Enabled = false;
					} else {
						AddTransferItem.Enabled = false;
						AdjustBalanceMenuItem.Enabled = false;
						SumMenuItem.Enabled = false;
						ConsumptionTaxMenuItem.Enabled = false;
						ResetCurrentMenuItem.Enabled = false;
						FilterItem.Enabled = false;
						ClearFilterItem.Enabled = false;
						InputPatternMenuItem.Enabled = false;
						RegisterPatternMenuItem.Enabled = false;
					}
					if (CalendarGrid.EditingControl == null) {
						SettingsMenuItem.Enabled = true;
						HelpMenuItem.Enabled = true;
						AboutMenuItem.Enabled = true;
					} else {
						SettingsMenuItem.Enabled = false;
						HelpMenuItem.Enabled = false;
						AboutMenuItem.Enabled = false;
					}
					break;
				case 2:
					SaveMenuItem.Enabled = true;
					SaveAsMenuItem.Enabled = true;
					CloseMenuItem.Enabled = true;
					ExitWithoutSavingMenuItem.Enabled = true;
					ExportCsvMenuItem.Enabled = true;
					ImportCsvMenuItem.Enabled = false;
					UndoMenuItem.Enabled = false;
					ClearMenuItem.Enabled = false;
					CutMenuItem.Enabled = false;
					CopyMenuItem.Enabled = true;
					PasteMenuItem.Enabled = false;
					DeleteRowsMenuItem.Enabled = false;
					InsertRowMenuItem.Enabled = false;
					SortEarlierMenuItem.Enabled = false;
					SortLaterMenuItem.Enabled = false;
					PreviousDayMenuItem.Enabled = false;
					NextDayMenuItem.Enabled = false;
					PreviousMonthMenuItem.Enabled = false;
					NextMonthMenuItem.Enabled = false;
					TodayMenuItem.Enabled = false;
					PreviousEmptyCellMenuItem.Enabled = false;
					NextCellItem.Enabled = false;
					FindMenuItem.Enabled = false;
					FindPreviousMenuItem.Enabled = false;
					FindNextItem.Enabled = false;
					AddTransferItem.Enabled = false;
					AdjustBalanceMenuItem.Enabled = false;
					SumMenuItem.Enabled = true;
					ConsumptionTaxMenuItem.Enabled = false;
					ResetCurrentMenuItem.Enabled = false;
					FilterItem.Enabled = false;
					ClearFilterItem.Enabled = false;
					InputPatternMenuItem.Enabled = false;
					RegisterPatternMenuItem.Enabled = false;
					SettingsMenuItem.Enabled = true;
					HelpMenuItem.Enabled = true;
					AboutMenuItem.Enabled = true;
					break;
				case 3:
					SaveMenuItem.Enabled = true;
					SaveAsMenuItem.Enabled = true;
					CloseMenuItem.Enabled = true;
					ExitWithoutSavingMenuItem.Enabled = true;
					ExportCsvMenuItem.Enabled = false;
					ImportCsvMenuItem.Enabled = false;
					UndoMenuItem.Enabled = false;
					ClearMenuItem.Enabled = false;
					CutMenuItem.Enabled = false;
					CopyMenuItem.Enabled = true;
					PasteMenuItem.Enabled = false;
					DeleteRowsMenuItem.Enabled = false;
					InsertRowMenuItem.Enabled = false;
					SortEarlierMenuItem.Enabled = false;
					SortLaterMenuItem.Enabled = false;
					PreviousDayMenuItem.Enabled = false;
					NextDayMenuItem.Enabled = false;
					PreviousMonthMenuItem.Enabled = false;
					NextMonthMenuItem.Enabled = false;
					TodayMenuItem.Enabled = false;
					PreviousEmptyCellMenuItem.Enabled = false;
					NextCellItem.Enabled = false;
					FindMenuItem.Enabled = false;
					FindPreviousMenuItem.Enabled = false;
					FindNextItem.Enabled = false;
					AddTransferItem.Enabled = false;
					AdjustBalanceMenuItem.Enabled = false;
					SumMenuItem.Enabled = false;
					ConsumptionTaxMenuItem.Enabled = false;
					ResetCurrentMenuItem.Enabled = false;
					FilterItem.Enabled = false;
					ClearFilterItem.Enabled = false;
					InputPatternMenuItem.Enabled = false;
					RegisterPatternMenuItem.Enabled = false;
					SettingsMenuItem.Enabled = true;
					HelpMenuItem.Enabled = true;
					AboutMenuItem.Enabled = true;
					break;
				case 4:
					SaveMenuItem.Enabled = true;
					SaveAsMenuItem.Enabled = true;
					CloseMenuItem.Enabled = true;
					ExitWithoutSavingMenuItem.Enabled = true;
					ExportCsvMenuItem.Enabled = false;
					ImportCsvMenuItem.Enabled = false;
					UndoMenuItem.Enabled = false;
					ClearMenuItem.Enabled = false;
					CutMenuItem.Enabled = false;
					CopyMenuItem.Enabled = false;
					PasteMenuItem.Enabled = false;
					DeleteRowsMenuItem.Enabled = false;
					InsertRowMenuItem.Enabled = false;
					SortEarlierMenuItem.Enabled = false;
					SortLaterMenuItem.Enabled = false;
					PreviousDayMenuItem.Enabled = false;
					NextDayMenuItem.Enabled = false;
					PreviousMonthMenuItem.Enabled = false;
					NextMonthMenuItem.Enabled = false;
					TodayMenuItem.Enabled = false;
					PreviousEmptyCellMenuItem.Enabled = false;
					NextCellItem.Enabled = false;
					FindMenuItem.Enabled = false;
					FindPreviousMenuItem.Enabled = false;
					FindNextItem.Enabled = false;
					AddTransferItem.Enabled = false;
					AdjustBalanceMenuItem.Enabled = false;
					SumMenuItem.Enabled = false;
					ConsumptionTaxMenuItem.Enabled = false;
					ResetCurrentMenuItem.Enabled = false;
					FilterItem.Enabled = false;
					ClearFilterItem.Enabled = false;
					InputPatternMenuItem.Enabled = false;
					RegisterPatternMenuItem.Enabled = false;
					SettingsMenuItem.Enabled = true;
					HelpMenuItem.Enabled = true;
					AboutMenuItem.Enabled = true;
					break;
				case 5:
					SaveMenuItem.Enabled = true;
					SaveAsMenuItem.Enabled = true;
					CloseMenuItem.Enabled = true;
					ExitWithoutSavingMenuItem.Enabled = true;
					ExportCsvMenuItem.Enabled = false;
					ImportCsvMenuItem.Enabled = false;
					UndoMenuItem.Enabled = false;
					ClearMenuItem.Enabled = false;
					CutMenuItem.Enabled = false;
					CopyMenuItem.Enabled = false;
					PasteMenuItem.Enabled = false;
					DeleteRowsMenuItem.Enabled = false;
					InsertRowMenuItem.Enabled = false;
					SortEarlierMenuItem.Enabled = false;
					SortLaterMenuItem.Enabled = false;
					PreviousDayMenuItem.Enabled = false;
					NextDayMenuItem.Enabled = false;
					PreviousMonthMenuItem.Enabled = false;
					NextMonthMenuItem.Enabled = false;
					PreviousEmptyCellMenuItem.Enabled = false;
					NextCellItem.Enabled = false;
					TodayMenuItem.Enabled = false;
					FindMenuItem.Enabled = false;
					FindPreviousMenuItem.Enabled = false;
					FindNextItem.Enabled = false;
					AddTransferItem.Enabled = false;
					AdjustBalanceMenuItem.Enabled = false;
					SumMenuItem.Enabled = false;
					ConsumptionTaxMenuItem.Enabled = false;
					ResetCurrentMenuItem.Enabled = false;
					FilterItem.Enabled = false;
					ClearFilterItem.Enabled = false;
					InputPatternMenuItem.Enabled = false;
					RegisterPatternMenuItem.Enabled = false;
					SettingsMenuItem.Enabled = true;
					HelpMenuItem.Enabled = true;
					AboutMenuItem.Enabled = true;
					break;
				case 6:
					SaveMenuItem.Enabled = true;
					SaveAsMenuItem.Enabled = true;
					CloseMenuItem.Enabled = true;
					ExitWithoutSavingMenuItem.Enabled = true;
					ExportCsvMenuItem.Enabled = false;
					ImportCsvMenuItem.Enabled = false;
					UndoMenuItem.Enabled = false;
					ClearMenuItem.Enabled = false;
					CutMenuItem.Enabled = false;
					CopyMenuItem.Enabled = false;
					PasteMenuItem.Enabled = false;
					DeleteRowsMenuItem.Enabled = false;
					InsertRowMenuItem.Enabled = false;
					SortEarlierMenuItem.Enabled = false;
					SortLaterMenuItem.Enabled = false;
					PreviousDayMenuItem.Enabled = false;
					NextDayMenuItem.Enabled = false;
					PreviousMonthMenuItem.Enabled = false;
					NextMonthMenuItem.Enabled = false;
					PreviousEmptyCellMenuItem.Enabled = false;
					NextCellItem.Enabled = false;
					TodayMenuItem.Enabled = false;
					FindMenuItem.Enabled = false;
					FindPreviousMenuItem.Enabled = false;
					FindNextItem.Enabled = false;
					AddTransferItem.Enabled = false;
					AdjustBalanceMenuItem.Enabled = false;
					SumMenuItem.Enabled = false;
					ConsumptionTaxMenuItem.Enabled = false;
					ResetCurrentMenuItem.Enabled = false;
					FilterItem.Enabled = false;
					ClearFilterItem.Enabled = false;
					InputPatternMenuItem.Enabled = false;
					RegisterPatternMenuItem.Enabled = false;
					SettingsMenuItem.Enabled = true;
					HelpMenuItem.Enabled = true;
					AboutMenuItem.Enabled = true;
					break;
			}
		}

		/// <summary>
		/// Turns on every menu item that UpdateControlStates manages, without regard to tab, editor
		/// or pending state.
		/// </summary>
		public void EnableAllControls()
		{
			SaveMenuItem.Enabled = true;
			SaveAsMenuItem.Enabled = true;
			CloseMenuItem.Enabled = true;
			ExitWithoutSavingMenuItem.Enabled = true;
			ExportCsvMenuItem.Enabled = true;
			ImportCsvMenuItem.Enabled = true;
			UndoMenuItem.Enabled = true;
			ClearMenuItem.Enabled = true;
			CutMenuItem.Enabled = true;
			CopyMenuItem.Enabled = true;
			PasteMenuItem.Enabled = true;
			DeleteRowsMenuItem.Enabled = true;
			InsertRowMenuItem.Enabled = true;
			SortEarlierMenuItem.Enabled = true;
			SortLaterMenuItem.Enabled = true;
			PreviousDayMenuItem.Enabled = true;
			NextDayMenuItem.Enabled = true;
			PreviousMonthMenuItem.Enabled = true;
			NextMonthMenuItem.Enabled = true;
			TodayMenuItem.Enabled = true;
			FindMenuItem.Enabled = true;
			FindPreviousMenuItem.Enabled = true;
			FindNextItem.Enabled = true;
			PreviousEmptyCellMenuItem.Enabled = true;
			NextCellItem.Enabled = true;
			AddTransferItem.Enabled = true;
			AdjustBalanceMenuItem.Enabled = true;
			SumMenuItem.Enabled = true;
			ConsumptionTaxMenuItem.Enabled = true;
			ResetCurrentMenuItem.Enabled = true;
			FilterItem.Enabled = true;
			ClearFilterItem.Enabled = true;
			InputPatternMenuItem.Enabled = true;
			RegisterPatternMenuItem.Enabled = true;
			SettingsMenuItem.Enabled = true;
			HelpMenuItem.Enabled = true;
			AboutMenuItem.Enabled = true;
		}

		/// <summary>
		/// Logs the message with " CC" appended for a settings change and " MC" for a data change,
		/// so a settings-only change logs the message followed by " CC". Only settingsChanged sets
		/// a flag that HasPendingChanges reads. Either kind sets every pending-rebuild flag for
		/// totals, calendar, year-month choices, list and charts, and the status line on tab 0 is
		/// refreshed at once.
		/// </summary>
		public void MarkChangedAndLog(string message, bool settingsChanged, bool dataChanged)
		{
			string text = "";
			if (settingsChanged) {
				text += " CC";
			}
			if (dataChanged) {
				text += " MC";
			}
			AppendLog(message + text);
			if (settingsChanged) {
				SettingsChanged = true;
			}
			if (dataChanged || settingsChanged) {
				TotalsPending = true;
				CalendarGridPending = true;
				YearMonthChoicesPending = true;
				LineChartPending = true;
				ListRebuildPending = true;
				BarChartPending = true;
				BarItemsPending = true;
				PieChartPending = true;
				PieItemsPending = true;
			}
			if (MainTabs.SelectedIndex == 0) {
				ShowStatusText(BuildSummaryText(), true);
			}
		}

		/// <summary>
		/// Changes are unsaved when a money or diary change is recorded or a setting has changed.
		/// </summary>
		public bool HasPendingChanges()
		{
			return HasPendingRecords() || SettingsChanged;
		}

		/// <summary>
		/// Any diary entry counts as unsaved. Money snapshots count only for commands 0, 1 and 2,
		/// so entries for commands of magnitude 10 or more do not by themselves mark the ledger as
		/// changed.
		/// </summary>
		public bool HasPendingRecords()
		{
			if (DiaryEntries.Count > 0) {
				return true;
			}
			bool result = false;
			for (int i = 0; i < ChangedRows.Count; i++) {
				int value = ChangedRows[i].UndoCommand;
				if (value == 0 || value == 1 || value == 2) {
					result = true;
					break;
				}
			}
			return result;
		}

		/// <summary>
		/// Builds four label arrays for the category nodes, placing each node at the slot
		/// CategoryRowIndices gives it. TopLabels and BottomLabels hold a single space in slot 0
		/// and shift every node up by one. BottomLabels and RightLabels indent two spaces per tree
		/// level. A node at level 2 with row index 3 puts four spaces plus its text into
		/// BottomLabels[4] and RightLabels[3].
		/// </summary>
		public void BuildCategoryNames()
		{
			TopLabels = new string[Ledger.CategoryNode.Count + 1];
			TopLabels[0] = " ";
			for (int i = 0; i < Ledger.CategoryNode.Count; i++) {
				// CategoryRowIndices must map the nodes onto distinct slots 0 to Count - 1; a
				// repeated slot overwrites an earlier label and leaves another slot null.
				TopLabels[CategoryRowIndices[i] + 1] = Ledger.CategoryNode[i].Text;
			}
			LeftLabels = new string[Ledger.CategoryNode.Count];
			for (int j = 0; j < Ledger.CategoryNode.Count; j++) {
				LeftLabels[CategoryRowIndices[j]] = Ledger.CategoryNode[j].Text;
			}
			BottomLabels = new string[Ledger.CategoryNode.Count + 1];
			BottomLabels[0] = " ";
			for (int k = 0; k < Ledger.CategoryNode.Count; k++) {
				string indent = "";
				for (int level = 0; level < Ledger.CategoryNode[k].Level; level++) {
					indent += "  ";
				}
				BottomLabels[CategoryRowIndices[k] + 1] = indent + Ledger.CategoryNode[k].Text;
			}
			RightLabels = new string[Ledger.CategoryNode.Count];
			for (int l = 0; l < Ledger.CategoryNode.Count; l++) {
				string indent = "";
				for (int level = 0; level < Ledger.CategoryNode[l].Level; level++) {
					indent += "  ";
				}
				RightLabels[CategoryRowIndices[l]] = indent + Ledger.CategoryNode[l].Text;
			}
		}
	}
}
