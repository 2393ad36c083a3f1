/*
 * Runs the ledger window's menu and key commands: moving the current cell by month, to today, to
 * the next unfilled cell or to a search hit; adding transfer, balance, tax and pattern entries;
 * totalling a selection; and filtering rows. Nearly every public handler first returns unless this
 * form is active (the search handlers also accept the search panel). It then calls
 * UpdateControlStates, reads its own menu item's Enabled, calls EnableAllControls, and stops if
 * the item was disabled. MainTabs.SelectedIndex picks the grid: 0 is MoneyGrid over
 * Ledger.MoneyData, 1 is CalendarGrid and 2 is TotalSheet. Filtering moves non-matching records
 * into PendingMoneyData, and RestoreFilteredRecords moves them back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.VisualBasic;
using Calculator;

namespace Kakeibo {
	public partial class MainForm : Form {

		/// <summary>
		/// In the money grid, walks forward from ActiveRow until the year*12+month key changes,
		/// landing on the next month's first row, or on the last row if the list ends. With rows
		/// Jan, Jan, Feb, Mar and ActiveRow 0, rows 0 and 1 match and row 2 differs, so row 2 is
		/// selected.
		/// </summary>
		public void GoNextMonth(object sender, EventArgs e) {  // 隣接同月へ
			if (Form.ActiveForm != this) {
				return;
			}

			// The item's Enabled is read between these two calls, so the check uses the freshly
			// computed state while the controls are left enabled afterwards.
			UpdateControlStates();
			bool enabled = NextMonthMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (MainTabs.SelectedIndex == 0) {
				if (MoneyGrid.Focused == false) {
					return;
				}

				int row;
				int month;
				row = ActiveRow;
				// Year*12+month gives consecutive months consecutive keys across year ends: year
				// 5, month 12 gives 72 and year 6, month 1 gives 73.
				month = Ledger.MoneyData[row].Date.Month + Ledger.MoneyData[row].Date.Year * 12;
				// The bound stops at Count-1, so row remains a valid index even when no later
				// month exists.
				while (row < Ledger.MoneyData.Count - 1) {  // 当月最後の記入を探す
					if (month != (Ledger.MoneyData[row].Date.Month + Ledger.MoneyData[row].Date.Year * 12)) {  // 翌月で止まる
						break;
					}

					row++;
				}
				MoneyGrid.CurrentCell = MoneyGrid[ActiveColumn, row];
			}
			if (MainTabs.SelectedIndex == 1) {
				if ((CalendarGrid.Focused || CalendarGrid.IsCurrentCellInEditMode) == false) {
					return;
				}

				// DiaryRow is a day offset from CalendarStartDate; one month is added and the
				// first of that month is taken, so the 15th of one month leads to the 1st of the
				// next.
				DateTime current = CalendarStartDate.AddDays(DiaryRow);
				current = current.AddMonths(1);
				DateTime firstDay = new DateTime(current.Year, current.Month, 1);
				// ToCalendarDayIndex can fall outside the grid, so the index is clamped to
				// 0..CalendarDayCount-1.
				int dayIndex = ToCalendarDayIndex(firstDay);
				if (dayIndex < 0) {
					dayIndex = 0;
				}

				if (dayIndex > CalendarDayCount - 1) {
					dayIndex = CalendarDayCount - 1;
				}

				CalendarGrid.CurrentCell = CalendarGrid[CalendarWeekRow, dayIndex];
			}
		}

		/// <summary>
		/// In the money grid, walks backward to the first row of the current month, or to the
		/// previous month's first row if the active row already starts its month.
		/// </summary>
		public void GoPreviousMonth(object sender, EventArgs e) {  // 隣接同月へ
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = PreviousMonthMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}
			if (MainTabs.SelectedIndex == 0) {
				if (MoneyGrid.Focused == false) {
					return;
				}

				int row;
				int month;
				row = ActiveRow;
				month = Ledger.MoneyData[row].Date.Month + Ledger.MoneyData[row].Date.Year * 12;
				// Rows Jan, Jan, Feb, Feb with ActiveRow 3: rows 3 and 2 match, row 1 differs and
				// is not ActiveRow-1, so row++ gives 2. With ActiveRow 2, row 1 differs and is
				// ActiveRow-1, so Jan is adopted and the walk runs to -1.
				while (row >= 0) {
					if (month != (Ledger.MoneyData[row].Date.Month + Ledger.MoneyData[row].Date.Year * 12)) {
						// A change directly above the start means the active row is already first
						// in its month, so the walk carries on through the earlier month instead
						// of stopping.
						if (row == ActiveRow - 1) {
							month = Ledger.MoneyData[row].Date.Month + Ledger.MoneyData[row].Date.Year * 12;
						} else {
							row++;
							break;
						}
					}
					row--;
				}
				// A walk that runs past the top leaves row at -1, so Math.Max selects row 0.
				MoneyGrid.CurrentCell = MoneyGrid[ActiveColumn, Math.Max(row, 0)];
			}
			// 月間ビュー
			if (MainTabs.SelectedIndex == 1) {
				if ((CalendarGrid.Focused || CalendarGrid.IsCurrentCellInEditMode) == false) {
					return;
				}

				DateTime current = CalendarStartDate.AddDays(DiaryRow);
				// Only a date on the 1st steps back a month; any other day goes to the 1st of its
				// own month.
				if (current.Day == 1) {
					current = current.AddMonths(-1);
				}
				DateTime firstDay = new DateTime(current.Year, current.Month, 1);
				int dayIndex = ToCalendarDayIndex(firstDay);
				if (dayIndex < 0) {
					dayIndex = 0;
				}

				if (dayIndex > CalendarDayCount - 1) {
					dayIndex = CalendarDayCount - 1;
				}

				CalendarGrid.CurrentCell = CalendarGrid[CalendarWeekRow, dayIndex];
			}
		}

		/// <summary>
		/// Selects the money row whose date is nearest today, or today's calendar cell, clamped to
		/// the calendar range.
		/// </summary>
		public void GoToToday(object sender, EventArgs e) {  // 今日へ
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = TodayMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (MainTabs.SelectedIndex == 0) {
				if (MoneyGrid.Focused == false) {
					return;
				}

				// DateTime ticks are always far below Int64.MaxValue, so the first row examined
				// always becomes the current nearest.
				long minDistance = Int64.MaxValue;
				int nearestRow = -1;
				int i;
				long distance;
				DateTime today = DateTime.Today;

				for (i = 0; i < Ledger.MoneyData.Count; i++) {
					distance = Ledger.MoneyData[i].Date.Ticks - today.Ticks;
					if (distance < 0) {
						distance = -1 * distance;
					}
					// The strict comparison keeps the earlier row when two rows are equally near
					// today.
					if (distance < minDistance) {
						minDistance = distance;
						nearestRow = i;
					}
				}
				MoneyGrid.CurrentCell = MoneyGrid[ActiveColumn, nearestRow];
			}

			if (MainTabs.SelectedIndex == 1) {
				if ((CalendarGrid.Focused || CalendarGrid.IsCurrentCellInEditMode) == false) {
					return;
				}

				int dayIndex = ToCalendarDayIndex(DateTime.Today);
				if (dayIndex < 0) {
					dayIndex = 0;
				}

				if (dayIndex > CalendarDayCount - 1) {
					dayIndex = CalendarDayCount - 1;
				}

				CalendarGrid.CurrentCell = CalendarGrid[CalendarWeekRow, dayIndex];
			}
		}

		/// <summary>
		/// Starting one column right of the active cell, scans cells rightward, wrapping to column
		/// 0 and moving the row by ScrollStep. It stops at the first visible cell whose field is
		/// unset. With ScrollStep -1 the columns still advance rightward and only the row goes
		/// back. If nothing matches, the loop ends at a list boundary and the selection is
		/// unchanged.
		/// </summary>
		public void NavigateCells() {
			int column = ActiveColumn;
			int row = ActiveRow;
			column++;
			if (column > ColumnDefinitions.Count - 1) {
				column = 0;
				row += ScrollStep;
			}

			if (column > ColumnDefinitions.Count - 1) {
				column = 0;
			}

			bool found = false;
			while (row < Ledger.MoneyData.Count && row >= 0 && found == false) {
				ClassMoneyData data = Ledger.MoneyData[row];
				switch (column) {
					case 1:
						// Int16.MaxValue in Category marks a row with no category chosen.
						if (data.Category == Int16.MaxValue) {
							found = true;
						}

						break;
					case 2:
						// The expense column counts only on rows whose category normalizes to 0
						// and whose money is still the Int64.MaxValue marker; column 3 does the
						// same for 1.
						if (NormalizeCategoryIndex(data.Category) == 0 && data.Money == Int64.MaxValue) {
							found = true;
						}

						break;
					case 3:
						if (NormalizeCategoryIndex(data.Category) == 1 && data.Money == Int64.MaxValue) {
							found = true;
						}

						break;
					// Date, memo and column 5 are never stopping points.
					case 0:
						break;
					case 4:
						break;
					case 5:
						break;
					case 6:
						if (data.AddInfo[0] == Int16.MaxValue) {
							found = true;
						}

						break;
					default:
						// Column 7 checks AddInfo[1], column 8 AddInfo[2], and so on; these count
						// only when CountEmptyAddInfo is set and the category is not 2, 3 or 4.
						if (CountEmptyAddInfo == true && data.AddInfo[column - 6] == Int16.MaxValue && data.Category != 2 && data.Category != 3 && data.Category != 4) {
							found = true;
						}

						break;
				}

				// A hit in a hidden column is discarded and the scan continues from the next cell.
				if (found == true && ColumnDefinitions[column].Visible == true) {
					MoneyGrid.CurrentCell = MoneyGrid[column, row];
				} else {
					found = false;

					column++;
					if (column > ColumnDefinitions.Count - 1) {
						column = 0;
						row += ScrollStep;

					}
				}
			}
		}

		public void SelectPreviousCell(object sender, EventArgs e) {  // 前の未記入へ
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = PreviousEmptyCellMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			// ScrollStep is shared state read by NavigateCells, so it must be set before the call.
			ScrollStep = -1;
			NavigateCells();
		}

		public void SelectNextCell(object sender, EventArgs e) {  // 次の未記入へ
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = NextCellItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			ScrollStep = 1;
			NavigateCells();
		}

		public void ShowSearchPanel(object sender, EventArgs e) {  // 検索
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = FindMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (SearchPanel.Visible == false) {
				SearchPanel.Show(this);
			}
		}

		/// <summary>
		/// Folds text so the query and cell text compare alike: uppercase unless case-sensitive,
		/// then wide width and hiragana unless those are distinguished; null becomes an empty
		/// string.
		/// </summary>
		string NormalizeText(string text) {
			string result = text;
			if (result == null) {
				result = "";
			}

			if (SearchCaseSensitive == false) {  // 大小区別
				result = result.ToUpper();  // 2006/4/28 大文字小文字
			}

			if (SearchWidthSensitive == false) {  // 全角半角
				result = Strings.StrConv(result, VbStrConv.Wide, 0);
			}

			if (SearchKanaSensitive == false) {  // カナ
				result = Strings.StrConv(result, VbStrConv.Hiragana, 0);
			}

			return result;
		}

		/// <summary>
		/// Searches from the cell after the current one in ScrollStep's direction and moves to the
		/// first match. On the money tab it checks memos, and also category names and add-info
		/// names when SearchAllFields is set. On the calendar tab it checks each day's Terms text.
		/// A miss leaves the selection and reports in StatusLabel.
		/// </summary>
		void FindNext() {
			if (MainTabs.SelectedIndex == 0) {  // 記入
				if (SearchPanel.SearchComboBox.Text == "" || SearchPanel.SearchComboBox.Text == null) {
					return;
				}
				string searchText = NormalizeText(SearchPanel.SearchComboBox.Text);
				int column = ActiveColumn;
				int row = ActiveRow;
				column++;
				if (column > ColumnDefinitions.Count - 1) {
					column = 0;
					row += ScrollStep;
				}

				if (column > ColumnDefinitions.Count - 1) {
					column = 0;
				}

				bool found = false;
				while (row < Ledger.MoneyData.Count && row >= 0 && found == false) {  // ヒットするか末尾まで
					ClassMoneyData data = Ledger.MoneyData[row];
					int infoIndex;
					switch (column) {
						case 1:  // 分類欄
							if (SearchAllFields == true && data.Category != Int16.MaxValue) {
								// The category index is looked up in Ledger.CategoryNode and the
								// node's display text is searched, not the number.
								if (NormalizeText(Ledger.CategoryNode[data.Category].Text).IndexOf(searchText) != -1) {
									found = true;
								}
							}
							break;
						case 4:  // メモ欄
							if (NormalizeText(data.Memo).IndexOf(searchText) != -1) {
								found = true;
							}
							break;
						case 5:  // 貸方欄
						case 0:  // 年月日欄
						case 2:  // 支出欄
						case 3:  // 収入欄
							break;
						default:  // 加算項目欄
							infoIndex = column - 6;
							if (SearchAllFields == true && data.AddInfo[infoIndex] != Int16.MaxValue) {
								// AddInfo holds an index into that column's name list, so the name
								// is what gets matched.
								if (NormalizeText(Ledger.AddInfoList[infoIndex][data.AddInfo[infoIndex]]).IndexOf(searchText) != -1) {
									found = true;
								}
							}
							break;
					}

					if (found == true && ColumnDefinitions[column].Visible == true) {
						MoneyGrid.CurrentCell = MoneyGrid[column, row];
						// Centres the hit: row 50 with 20 rows displayed puts row 40 at the top,
						// clamped to the grid's row range.
						MoneyGrid.FirstDisplayedScrollingRowIndex = NumberUtil.Clamp(row - MoneyGrid.DisplayedRowCount(false) / 2, 0, MoneyGrid.Rows.Count - 1);
						StatusLabel.Text = "";
					} else {
						column++;
						if (column > ColumnDefinitions.Count - 1) {
							column = 0;
							row += ScrollStep;
						}
					}
				}
				if (found == false) {
					StatusLabel.Text = "検索文字は見つかりませんでした。"; 
				}
			}

			if (MainTabs.SelectedIndex == 1) {  // 月間ビュー
				if (SearchPanel.SearchComboBox.Text == "" || SearchPanel.SearchComboBox.Text == null) {
					return;
				}
				string searchText = NormalizeText(SearchPanel.SearchComboBox.Text);
				int column = CalendarGrid.CurrentCell.ColumnIndex;
				int row = CalendarGrid.CurrentCell.RowIndex;
				// Unlike the money tab, columns move by ScrollStep, so a backward search runs
				// right to left and wraps to the previous row's last column.
				column += ScrollStep;
				if (column > CalendarGrid.Columns.Count - 1) {
					column = 2;
					row = row + 1;
				}
				if (column < 2) {
					column = CalendarGrid.Columns.Count - 1;
					row = row - 1;
				}
				bool found = false;
				while (row < CalendarRows.Length && row >= 0 && found == false) {
					// Columns from 2 on hold day terms, so column 2 reads Terms[0].
					string cellText = NormalizeText(CalendarRows[row].Terms[column - 2]);
					if (cellText.IndexOf(searchText) != -1) {
						CalendarGrid.CurrentCell = CalendarGrid[column, row];
						// The row is resized before scrolling so the hit is shown at its full
						// height.
						AutoSizeRow(row);
						CalendarGrid.FirstDisplayedScrollingRowIndex = NumberUtil.Clamp(row-CalendarGrid.DisplayedRowCount(false)/2, 0, CalendarGrid.Rows.Count-1);
						found = true;
						StatusLabel.Text = "";
					} else {
						column += ScrollStep;
						if (column > CalendarGrid.Columns.Count - 1) {
							column = 2;
							row = row + 1;
						}
						if (column < 2) {
							column = CalendarGrid.Columns.Count - 1;
							row = row - 1;
						}
					}
				}
				if (found == false) {
					StatusLabel.Text = "検索文字は見つかりませんでした。"; 
				}
			}
		}

		/// <summary>
		/// Runs a forward search. When the search panel reports IsDirty, the selection first
		/// returns to the grid's first searchable cell so the search starts from the top. Clearing
		/// the flag makes later calls continue from the last hit.
		/// </summary>
		public void StartSearch() {
			ScrollStep = 1;
			if (SearchPanel.IsDirty == true) {
				if (MainTabs.SelectedIndex == 0) {
					MoneyGrid.CurrentCell = MoneyGrid[0, 0];
				}

				if (MainTabs.SelectedIndex == 1) {
					CalendarGrid.CurrentCell = CalendarGrid[2, 0];
				}

				SearchPanel.IsDirty = false;
			}
			FindNext();
		}

		public void FindPrevious(object sender, EventArgs e) {  // 前を検索
			// The search panel counts as an active form here, so these commands work while the
			// panel has focus.
			if (Form.ActiveForm != this && Form.ActiveForm != SearchPanel) {
				return;
			}

			UpdateControlStates();
			bool enabled = FindPreviousMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			ScrollStep = -1;
			FindNext();
		}

		public void FindNextHandler(object sender, EventArgs e) {  // 次を検索
			if (Form.ActiveForm != this && Form.ActiveForm != SearchPanel) {
				return;
			}

			UpdateControlStates();
			bool enabled = FindNextItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			ScrollStep = 1;
			FindNext();
		}

		/// <summary>
		/// Adds a transfer as two records with the same amount: category 2 with the source account,
		/// then category 3 with the destination account. A FromAccount of -1 after the dialog ends
		/// the command with no change. Shortcuts are cleared while the modal dialog is open and
		/// restored after it.
		/// </summary>
		public void AddTransferEntries(object sender, EventArgs e) {  // 振替の作成
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = AddTransferItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			CommitPendingEdit();
			ClearAllShortcuts();
			TransferDialog.ShowDialog();
			RefreshShortcuts();
			if (TransferDialog.FromAccount == -1) {
				return;
			}

			DateTime entryDate;
			// With rows changed in this session, the new entries take LastCloseTime as their date;
			// otherwise they take BaseDate.
			if (ChangedRows.Count > 0) {
				entryDate = LastCloseTime;  // 最終入力日が参考入力日

			} else {
				entryDate = BaseDate;
			}

			int i;
			// Two trailing records are removed to make room for the two inserted below.
			for (i = 0; i < 2; i++) {  // 2回記入
				RemoveMoneyRecord(Ledger.MoneyData.Count - 1);
			}

			StartsEdit = true;  // 変更フラグをオン
						 //   貸借
			ClassMoneyData data = CreateMoneyEntry(entryDate, DateTime.Now.Ticks);
			data.Category = 2;
			data.Money = TransferDialog.Amount;
			data.AddInfo[0] = (short)TransferDialog.FromAccount;
			InsertMoneyData(data, -1, false, true, false);
			//   借貸
			data = CreateMoneyEntry(entryDate, DateTime.Now.Ticks + 1);
			data.Category = 3;
			data.Money = TransferDialog.Amount;
			data.AddInfo[0] = (short)TransferDialog.ToAccount;
			InsertMoneyData(data, -1, true, true, true);

			MarkChangedAndLog("", false, true);
			MoneyGrid.Refresh();
			CaptureCurrentCell();
		}

		/// <summary>
		/// Adds one record from AdjustBalanceDialog with its category, amount and account, dated
		/// like a transfer entry, and returns with no change if the dialog was cancelled.
		/// </summary>
		public void AddEntry(object sender, EventArgs e) {  // 複数行記入
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = AdjustBalanceMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (MoneyGrid.Focused == false) {
				return;
			}

			// 最後の記入日を取得
			DateTime entryDate;

			if (ChangedRows.Count > 0) {
				entryDate = LastCloseTime;  // 最終入力日が参考入力日

			} else {
				entryDate = BaseDate;
			}

			CommitPendingEdit();
			ClearAllShortcuts();
			AdjustBalanceDialog.ShowDialog();
			RefreshShortcuts();
			if (AdjustBalanceDialog.IsCanceled == true) {
				return;
			}
			// One trailing record is removed to make room for the inserted entry.
			RemoveMoneyRecord(Ledger.MoneyData.Count - 1);  // 記入するスペースを作る

			StartsEdit = true;  // 変更フラグをオン
			ClassMoneyData data = CreateMoneyEntry(entryDate, DateTime.Now.Ticks);
			data.Category = (short)AdjustBalanceDialog.Category;
			data.Money = AdjustBalanceDialog.Money;
			data.AddInfo[0] = (short)AdjustBalanceDialog.Account;
			InsertMoneyData(data, -1, true, true, true);

			MoneyGrid.Refresh();

			MarkChangedAndLog("", false, true);
		}

		/// <summary>
		/// Shows the signed total of the selected cells on the money tab or the total sheet.
		/// </summary>
		public void ShowSelectionTotal(object sender, EventArgs e) {
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = SumMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (MainTabs.SelectedIndex == 0) {  // 収支データ一覧
				DataGridViewCell[] cells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];  // 配列を初期化
				MoneyGrid.SelectedCells.CopyTo(cells, 0);  // 配列に１つずつ代入

				long total = 0;
				for (int i = 0; i < cells.Length; i++) {
					int column = cells[i].ColumnIndex;
					int row = cells[i].RowIndex;
					short category = Ledger.MoneyData[row].Category;
					// Money and category must both be set, and the cell's column must match the
					// category's kind. Selecting an expense of 300 in column 2 and an income of
					// 1000 in column 3 gives 700; other columns add nothing.
					if (Ledger.MoneyData[row].Money != Int64.MaxValue && category != Int16.MaxValue) {  // 両方記入されている

						if (column == 2 && CategoryKinds[category] == 0) {  // 支出
							total -= Ledger.MoneyData[row].Money;
						}

						if (column == 3 && CategoryKinds[category] == 1) {  // 収入
							total += Ledger.MoneyData[row].Money;
						}
					}
				}

				MessageBox.Show("合計 " + total.ToString("N0"));
			}

			if (MainTabs.SelectedIndex == 2) {  // 集計グラフ・科目切り換え
				DataGridViewCell[] cells = new DataGridViewCell[TotalSheet.SelectedCells.Count];  // 配列を初期化
				TotalSheet.SelectedCells.CopyTo(cells, 0);  // 配列に１つずつ代入

				long total = 0;
				for (int i = 0; i < cells.Length; i++) {
					// The first two columns of the total sheet are labels and give a negative
					// index, so they are skipped; rows whose PendingIds is 0 are skipped too.
					int column = cells[i].ColumnIndex - 2;
					int row = cells[i].RowIndex;
					if (column >= 0 && PendingIds[row] != 0) {
						// The amount is read from the displayed text with commas removed, so
						// "1,234" becomes 1234.
						long amount = Int64.Parse(((string)cells[i].Value).Replace(",", ""));  // 金額をセル表示数値により取得

						if (PendingIds[row] == 1) {  // 行全体項目
							if (PendingOrder[row] == 0) {  // 支出項目
								total -= amount;
							}

							if (PendingOrder[row] == 1) {  // 収入項目
								total += amount;
							}

							if (PendingOrder[row] == 2) {  // 記入があれば加算
								total += amount;
							}
						} else if (PendingIds[row] == 2) {  // 分類項目
							total += amount;
						} else if (PendingIds[row] == 3) {  // 借方科目
							if (NormalizeCategoryIndex(PendingOrder[row]) == 0) {  // 借方科目資産項目
								total -= amount;
							} else {  // 収支科目
								total += amount;
							}
						} else if ((PendingIds[row] - 4) % 2 == 0) {  // 借方科目
							total -= amount;
						} else {  // 貸方科目
							total += amount;
						}
					}
				}

				MessageBox.Show("合計 " + total.ToString("N0"));
			}
		}

		/// <summary>
		/// Computes consumption tax on the selected expense rows. If the current row has no amount,
		/// it receives floor(5% of their sum), memo "消費税" and category 0 if it had none. Otherwise
		/// each selected expense amount is multiplied by 1.05 and rounded down.
		/// </summary>
		public void ApplyConsumptionTax(object sender, EventArgs e) {
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = ConsumptionTaxMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			DataGridViewCell[] cells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];  // 配列を初期化
			MoneyGrid.SelectedCells.CopyTo(cells, 0);  // 配列に１つずつ代入

			List<int> targetRows = new List<int>();  // 対象行のインデックス

			int i;
			int row;
			ClassMoneyData data;
			for (i = 0; i < cells.Length; i++) {
				row = cells[i].RowIndex;
				data = Ledger.MoneyData[row];
				// Several selected cells can share a row, so IndexOf keeps each row once; only
				// rows with an amount, a category and expense kind 0 qualify.
				if (data.Money != Int64.MaxValue && data.Category != Int16.MaxValue && CategoryKinds[data.Category] == 0 & targetRows.IndexOf(row) == -1) {
					targetRows.Add(row);
				}
			}

			int currentRow = MoneyGrid.CurrentCell.RowIndex;
			ClassMoneyData current = Ledger.MoneyData[currentRow];
			// An empty current row that already carries a non-expense category cannot take the
			// tax.
			if (current.Money == Int64.MaxValue && current.Category != Int16.MaxValue && CategoryKinds[current.Category] != 0) {
				MessageDialogs.ShowWarning("支出でない行の消費税計算はできません。");
				return;
			}
			if (current.Money == Int64.MaxValue && targetRows.Count == 0) {
				MessageDialogs.ShowWarning("消費税計算対象がありません。");
				return;
			}

			if (current.Money == Int64.MaxValue) {  // 消費税記入
				long sum = 0;
				for (int j = 0; j < targetRows.Count; j++) {
					sum += Ledger.MoneyData[targetRows[j]].Money;
				}
				StartsEdit = true;  // 変更フラグをオン
				// The row is recorded before its money changes.
				RecordMoneyChange(Ledger.MoneyData[currentRow], 0);
				// Selected expenses of 980 and 1020 sum to 2000, giving floor(100.0) = 100.
				current.Money = (long)Math.Floor(sum * 0.05);
				if (current.Category == Int16.MaxValue) {
					current.Category = 0;
				}
				current.Memo = "消費税";
				// Both cached texts are emptied after the amounts change.
				CachedKeyText = "";
				CachedMemoText = "";
				MoneyGrid.Refresh();
				MarkChangedAndLog("", false, true);
				return;
			}

			if (targetRows.Count == 0) {
				MessageDialogs.ShowWarning("消費税計算対象がありません。");
				return;
			}

			StartsEdit = true;  // 変更フラグをオン
			for (int k = 0; k < targetRows.Count; k++) {
				RecordMoneyChange(Ledger.MoneyData[targetRows[k]], 0);
				// An amount of 980 becomes floor(1029.0) = 1029.
				Ledger.MoneyData[targetRows[k]].Money = (long)Math.Floor(Ledger.MoneyData[targetRows[k]].Money * 1.05);
			}
			CachedKeyText = "";
			CachedMemoText = "";
			MoneyGrid.Refresh();
			MarkChangedAndLog("", false, true);
		}

		/// <summary>
		/// Sets LastTick to one past the largest tick among rows with non-default values, counting
		/// both shown and filtered-out records. A largest tick of 500 gives 501; with no such row
		/// it ends at Int64.MinValue+1.
		/// </summary>
		public void AssignNewestTick(object sender, EventArgs e) {
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = ResetCurrentMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			LastTick = Int64.MinValue;
			for (int i = 0; i < Ledger.MoneyData.Count; i++) {
				if (HasNonDefaultValues(Ledger.MoneyData[i]) == true && Ledger.MoneyData[i].Tick > LastTick) {
					LastTick = Ledger.MoneyData[i].Tick;
				}
			}

			for (int j = 0; j < PendingMoneyData.Count; j++) {
				if (HasNonDefaultValues(PendingMoneyData[j]) == true && PendingMoneyData[j].Tick > LastTick) {
					LastTick = PendingMoneyData[j].Tick;
				}
			}

			LastTick++;
			ShowStatusText(BuildSummaryText(), true);
		}

		/// <summary>
		/// Applies or removes the row filter on the money, total and graph tabs.
		/// </summary>
		public void ApplyFilter(object sender, EventArgs e) {  // 条件フィルタ
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = FilterItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			if (MainTabs.SelectedIndex == 0 || MainTabs.SelectedIndex == 2 || MainTabs.SelectedIndex == 3) {  // 収支データ一覧・集計グラフ・推移グラフ
				ClearAllShortcuts();
				FilterDialog.ShowDialog();
				RefreshShortcuts();
				if (FilterDialog.IsAccepted == false) {
					return;
				}

				if (FilterDialog.IsFilterOn == true) {
					int column = MoneyGrid.CurrentCell.ColumnIndex;
					// The current record is remembered by tick because filtering renumbers rows;
					// the last row with that tick is reselected, or the last row if none has it.
					long tick = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Tick;
					FilterRecords(FilterDialog.FromDate, FilterDialog.ToDate, FilterDialog.MaxMoney, FilterDialog.MinMoney, FilterDialog.Category, FilterDialog.MemoText, FilterDialog.AddInfoFilter, -1);

					// When every record failed the filter, all of them are restored rather than
					// leaving an empty grid.
					if (Ledger.MoneyData.Count == 0) {
						RestoreFilteredRecords();  // 未記入行なしで該当なしの場合
						MessageDialogs.ShowInformation("条件に適合する記入行はありませんでした。フィルタを解除しました。");
					} else if (PendingMoneyData.Count == 0) {
						MoneyTab.Text = "収支";
						// FilterRecords cleared the grid's rows, so they are re-added to match the
						// remaining record count.
						MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
						MoneyGrid.Refresh();
						ApplyDayStyles();
						MessageDialogs.ShowInformation("フィルタされた行はありませんでした。");
					} else {
						MoneyTab.Text = "収支(フィルタ適用)";
						MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
						MoneyGrid.Refresh();
						ApplyDayStyles();
						CaptureCurrentCell();
					}

					int newRow = Ledger.MoneyData.Count - 1;
					for (int i = 0; i < Ledger.MoneyData.Count; i++) {  // 元の行を新しい行番号に変換
						if (Ledger.MoneyData[i].Tick == tick) {
							newRow = i;
						}
					}
					MoneyGrid.CurrentCell = MoneyGrid[column, newRow];

				} else {
					// 条件を解除する場合
					RestoreFilteredRecords();
				}
			}

			if (MainTabs.SelectedIndex == 0) {
				ShowStatusText(BuildSummaryText(), true);
			}
		}

		/// <summary>
		/// Moves records that fail any active criterion from Ledger.MoneyData into
		/// PendingMoneyData. MaxValue limits and a null memo mean the criterion is off, and a
		/// record whose field is unset fails any active criterion on that field.
		/// </summary>
		public void FilterRecords(DateTime fromDate, DateTime toDate, long maxMoney, long minMoney, short category, string memo, short[] addInfo, int side) {  // 条件を満たさないデータをLLに格納（及び取り出し）
			CommitPendingEdit();

			// Previously filtered records are merged back first, so each filter applies to the
			// full set rather than narrowing the last result.
			if (PendingMoneyData.Count > 0) {
				Ledger.MoneyData.AddRange(PendingMoneyData);
			}

			PendingMoneyData.Clear();

			MoneyGrid.Rows.Clear();

			// 文字列の場合の前処理（カナ・全角半角・大文字小文字の統一）
			string normalizedMemo = memo;
			if (normalizedMemo != null) {
				// The memo query is folded to uppercase, wide width and hiragana regardless of the
				// search panel's sensitivity options; record memos are folded the same way below.
				normalizedMemo = normalizedMemo.ToUpper();  // 2006/4/28 大文字小文字
				normalizedMemo = Strings.StrConv(normalizedMemo, VbStrConv.Wide, 0);
				normalizedMemo = Strings.StrConv(normalizedMemo, VbStrConv.Hiragana, 0);
			}
			// Iterating from the end lets RemoveAt run without shifting the indices still to be
			// visited; set-aside records reach PendingMoneyData in reverse order.
			for (int i = Ledger.MoneyData.Count - 1; i >= 0; i--) {
				ClassMoneyData data = Ledger.MoneyData[i];

				bool match;
				match = true;
				if (fromDate != DateTime.MaxValue) {
					if (data.Date == DateTime.MaxValue || data.Date < fromDate) {
						match = false;
					}
				}

				if (toDate != DateTime.MaxValue) {
					if (data.Date == DateTime.MaxValue || data.Date > toDate) {
						match = false;
					}
				}

				if (maxMoney != Int64.MaxValue) {
					if (data.Money == Int64.MaxValue || data.Money > maxMoney) {
						match = false;
					}
				}

				if (minMoney != Int64.MaxValue) {
					if (data.Money == Int64.MaxValue || data.Money < minMoney) {
						match = false;
					}
				}

				if (category != Int16.MaxValue) {
					// With IncludeSubcategories, a record whose category node descends from the
					// chosen node also matches.
					if (data.Category == Int16.MaxValue || (category != data.Category && (IncludeSubcategories == false || IsDescendantNode(Ledger.CategoryNode[category], Ledger.CategoryNode[data.Category]) == false))) {  // 上位・下位検索チェック
						match = false;
					}
				}

				if (memo != null) {
					string memoText = data.Memo;
					if (memoText == null) {
						memoText = "";
					}
					memoText = memoText.ToUpper();  // 2006/4/28 大文字小文字
					memoText = Strings.StrConv(memoText, VbStrConv.Wide, 0);
					memoText = Strings.StrConv(memoText, VbStrConv.Hiragana, 0);
					if (memoText.IndexOf(normalizedMemo) == -1) {
						match = false;
					}
				}

				for (int j = 0; j < addInfo.Length; j++) {
					if (addInfo[j] != Int16.MaxValue) {
						bool sideMatch = false;
						// A side of -1 ignores debit or credit; 0 or 1 requires the record's
						// normalized category to equal that side.
						if (side == -1) {
							sideMatch = true;
						} else if (side == 0 && NormalizeCategoryIndex(data.Category) == 0) {  // 借方科目資産項目チェック
							sideMatch = true;
						} else if (side == 1 && NormalizeCategoryIndex(data.Category) == 1) {  // 貸方科目資産項目チェック
							sideMatch = true;
						}

						// A filter value one past the last entry selects records with that field
						// unset: with 3 entries in AddInfoData[j], value 3 matches only an unset
						// field.
						if (addInfo[j] == Ledger.AddInfoData[j].Count) {
							if (data.AddInfo[j] != Int16.MaxValue || sideMatch == false) {
								match = false;
							}
						} else {
							if (addInfo[j] != data.AddInfo[j] || sideMatch == false) {
								match = false;
							}
						}
					}
				}

				if (match == false) {
					PendingMoneyData.Add(Ledger.MoneyData[i]); // 満たしていないデータはLLに格納
					Ledger.MoneyData.RemoveAt(i);
				}
			}
		}

		public void ClearFilter(object sender, EventArgs e) {  // 条件解除
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = ClearFilterItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			RestoreFilteredRecords();
			if (MainTabs.SelectedIndex == 0) {
				ShowStatusText(BuildSummaryText(), true);
			}
		}

		/// <summary>
		/// Returns every filtered-out record to the list, re-sorts it and reselects the row that
		/// was current, found by tick. Nothing happens when no records are set aside.
		/// </summary>
		public void RestoreFilteredRecords() {  // 条件解除
			if (PendingMoneyData.Count == 0) {
				return;
			}

			CommitPendingEdit();

			// A tick of -1 matches no record, so an empty list leads to selecting the last row.
			long tick = -1;
			if (Ledger.MoneyData.Count > 0) {
				tick = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Tick;
			}

			int column;
			if (MoneyGrid.CurrentCell != null) {
				column = MoneyGrid.CurrentCell.ColumnIndex;
			} else {
				column = 0;
			}

			MoneyTab.Text = "収支";
			TotalTab.Text = "集計";
			GraphTab.Text = "グラフ";

			if (PendingMoneyData.Count > 0) {
				// Restored records are appended at the end, so the list is re-sorted by the last
				// sort key below.
				Ledger.MoneyData.AddRange(PendingMoneyData);
			}

			PendingMoneyData.Clear();
			MoneyGrid.Rows.Clear();
			MoneyGrid.Rows.Add(Ledger.MoneyData.Count);

			SortByLastSortKey();
			MoneyGrid.Refresh();
			ApplyDayStyles();

			int newRow = Ledger.MoneyData.Count - 1;
			for (int i = 0; i < (Ledger.MoneyData.Count); i++) {
				if (Ledger.MoneyData[i].Tick == tick) {
					newRow = i;
				}
			}
			MoneyGrid.CurrentCell = MoneyGrid[column, newRow];

			CaptureCurrentCell();
		}

		/// <summary>
		/// Repeats the last sort. LastSortKey's magnitude picks the key: 10 to 50 for columns 0 to
		/// 4, 60 for tick order, 1000+n for add-info n (column n+6), and Int32.MaxValue for no
		/// sort. Its sign is the direction. SortDirections is set to that sign before sorting and
		/// negated afterwards, leaving the stored direction opposite to the one applied.
		/// </summary>
		public void SortByLastSortKey() {  // 前の並べ替えをやり直す
			int addInfoIndex;
			switch (Math.Abs(LastSortKey)) {
				case 10:
					SortDirections[0] = Math.Sign(LastSortKey);
					Ledger.MoneyData.Sort(CompareByDate);
					UpdateSortGlyphs(0);
					SortDirections[0] = -SortDirections[0];
					break;
				case 20:
					SortDirections[1] = Math.Sign(LastSortKey);
					Ledger.MoneyData.Sort(CompareByCategory);
					UpdateSortGlyphs(1);
					SortDirections[1] = -SortDirections[1];
					break;
				case 30:
					SortDirections[2] = Math.Sign(LastSortKey);
					Ledger.MoneyData.Sort(CompareByMoneyWithKindFirst);
					UpdateSortGlyphs(2);
					SortDirections[2] = -SortDirections[2];
					break;
				case 40:
					SortDirections[3] = Math.Sign(LastSortKey);
					Ledger.MoneyData.Sort(CompareByMoneyWithKindLast);
					UpdateSortGlyphs(3);
					SortDirections[3] = -SortDirections[3];
					break;
				case 50:
					SortDirections[4] = Math.Sign(LastSortKey);
					Ledger.MoneyData.Sort(CompareByMemo);
					UpdateSortGlyphs(4);
					SortDirections[4] = -SortDirections[4];
					break;
				case 60:
					// -60 uses the ascending tick comparer; 60 uses the descending one.
					if (LastSortKey == -60) {
						Ledger.MoneyData.Sort(CompareByTickAscending);
					} else {
						Ledger.MoneyData.Sort(CompareByTickDescending);
					}

					break;
				case Int32.MaxValue:
					break;
				default:
					// LastSortKey -1002 gives index 2, column 8, direction -1.
					addInfoIndex = Math.Abs(LastSortKey) - 1000;
					SortDirections[addInfoIndex + 6] = Math.Sign(LastSortKey);
					// InstanceCount is set to the add-info index before CompareByAddInfo runs.
					InstanceCount = addInfoIndex;
					Ledger.MoneyData.Sort(CompareByAddInfo);
					UpdateSortGlyphs(addInfoIndex + 6);
					SortDirections[addInfoIndex + 6] = -SortDirections[addInfoIndex + 6];
					break;
			}
		}

		/// <summary>
		/// Builds a menu of the distinct, non-empty names of input patterns whose RepeatDay.Type is
		/// 3 and shows it below the active cell; with no such name, nothing is shown.
		/// </summary>
		public void ShowInputPatternMenu(object sender, EventArgs e) {  // 補助簿入力
			if (Form.ActiveForm != this) {
				return;
			}

			UpdateControlStates();
			bool enabled = InputPatternMenuItem.Enabled;
			EnableAllControls();
			if (enabled == false) {
				return;
			}

			// 補助簿項目のリストを作る
			List<string> names = new List<string>();
			int i;
			for (i = 0; i < InputPatterns.Count; i++) {
				if (InputPatterns[i].Name != "" && InputPatterns[i].RepeatDay.Type == 3 && names.IndexOf(InputPatterns[i].Name) == -1) {
					names.Add(InputPatterns[i].Name);
				}
			}

			if (names.Count == 0) {  // 該当なしなら戻る
				return;
			}

			int j;
			for (j = 0; j < PatternInputMenu.Items.Count; j++) {
				// Handlers are detached before Clear and attached to the new items, so each item
				// has exactly one Click subscription.
				PatternInputMenu.Items[j].Click -= InsertPatternEntry;
			}

			PatternInputMenu.Items.Clear();
			int k;
			for (k = 0; k < names.Count; k++) {
				PatternInputMenu.Items.Add(names[k]);
			}
			int l;
			for (l = 0; l < PatternInputMenu.Items.Count; l++) {
				PatternInputMenu.Items[l].Click += InsertPatternEntry;
			}

			ApplyThemeToControl(PatternInputMenu);
			Rectangle rect = MoneyGrid.GetCellDisplayRectangle(ActiveColumn, ActiveRow, false);
			PatternInputMenu.Show(MoneyGrid, rect.X, rect.Y + rect.Height);
		}

		/// <summary>
		/// Inserts every type-3 input pattern with the clicked name as new records, then selects
		/// the category cell of the grid's last row.
		/// </summary>
		void InsertPatternEntry(object sender, EventArgs e) {
			InputPatterns.Sort(CompareInputPatterns);
			string name = "";
			int i;
			for (i = 0; i < PatternInputMenu.Items.Count; i++) {
				if (sender == PatternInputMenu.Items[i]) {
					name = PatternInputMenu.Items[i].Text;
				}
			}

			DateTime date = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Date;
			// A current-row date with a year outside 1930 to 2029 is replaced by the first day of
			// 2029.
			if (date.Year < 1930 || date.Year > 2029) {
				date = new DateTime(2029, 1, 1);
			}
			ClickedDate = date;
			// LastCloseTime is set just above, so when rows have changed, the entries below take
			// this date.
			LastCloseTime = date;

			StartsEdit = true;  // 変更フラグをオン

			long tick = DateTime.Now.Ticks;
			DateTime entryDate;
			if (ChangedRows.Count > 0) {
				entryDate = LastCloseTime;  // 最終入力日が参考入力日

			} else {
				entryDate = BaseDate;
			}

			int j;
			ClassMoneyData data;
			int k;
			for (j = 0; j < InputPatterns.Count; j++) {
				if (InputPatterns[j].Name == name && InputPatterns[j].RepeatDay.Type == 3) {
					// One trailing record is removed before each inserted pattern entry, freeing
					// one slot per entry.
					RemoveMoneyRecord(Ledger.MoneyData.Count - 1);  // 記入するスペースを作る

					// The tick rises by one per entry, so entries inserted in one click get
					// distinct ticks in pattern order.
					data = CreateMoneyEntry(entryDate, tick++);
					data.Category = InputPatterns[j].Category;
					data.Money = InputPatterns[j].Money;
					data.Memo = InputPatterns[j].Memo;
					for (k = 0; k < InputPatterns[j].AddInfo.Count; k++) {
						data.AddInfo[k] = InputPatterns[j].AddInfo[k];
					}

					InsertMoneyData(data, -1, false, false, false);
				}
			}

			// Inserting here does not resize the grid, so rows are added until the grid matches
			// the record count.
			if (Ledger.MoneyData.Count != MoneyGrid.Rows.Count) {
				MoneyGrid.Rows.Add(Ledger.MoneyData.Count - MoneyGrid.Rows.Count);
			}

			ApplyDayStyles();
			MoneyGrid.CurrentCell = MoneyGrid[1, MoneyGrid.Rows.Count - 1];  // 最終行の科目欄

			MarkChangedAndLog("", false, true);
		}
	}
}
