/*
 * Runs the Edit commands of the main window: undo, clear, cut, copy, paste, row delete and insert,
 * re-sorting by entry time, and moving to the next or previous day. Tab 0 holds MoneyGrid, tab 1
 * CalendarGrid, tab 2 TotalSheet and tab 3 the charts. Every handler first checks that this form
 * is active. It then reads its own menu item's Enabled value right after UpdateControlStates,
 * calls EnableAllControls, and stops if that value was false. Money edits call RecordMoneyChange
 * before writing to Ledger.MoneyData, and diary edits call RecordDiaryChange before writing to
 * CalendarRows[].Terms. OnUndoClick pops MoneySnapshot entries from ChangedRows and TextMatch
 * entries from DiaryEntries. Cut and copy write tab-separated rows through BuildCsvText, which
 * paste reads back through ParseCsvText, so the three commands agree on which columns produce or
 * consume a field.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.Win32;

using Calculator;
using Kakeibo.Properties;

namespace Kakeibo
{
	public partial class MainForm : Form
	{
		#region 元に戻す
		/// <summary>
		/// Undoes the most recent user action on the money or diary tab. While a cell editor is
		/// open, it undoes only the typing in that editor.
		/// </summary>
		public void OnUndoClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			// The Enabled value is captured before EnableAllControls runs, so the gate reflects
			// the state UpdateControlStates left behind.
			bool enabled = UndoMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (MoneyGrid.IsCurrentCellInEditMode)
				{
					ActiveEditor.Undo();
					return;
				}

				MoneySnapshot snapshot = null;
				// Pops snapshots newest first. The break below stops at the first one whose
				// StartsEdit is set, so the snapshots recorded by one action are undone together.
				while (ChangedRows.Count > 0)
				{
					snapshot = ChangedRows[ChangedRows.Count - 1];
					ChangedRows.RemoveAt(ChangedRows.Count - 1);

					switch (snapshot.UndoCommand)
					{
						// 変更した行を戻す
						case 0:
							// Case 0 restores the saved copy of an edited entry, matching it by
							// Tick rather than by position, because later sorts may have moved it.
							for (int i = 0; i < Ledger.MoneyData.Count; i++)
							{
								if (Ledger.MoneyData[i].Tick == snapshot.Data.Tick)
								{
									Ledger.MoneyData[i] = snapshot.Data;
								}
							}
							break;
						// 削除した行を戻す
						case 1:
							// The saved index is clamped so the insert never runs past the end.
							// For example, Row 12 with 10 entries left inserts at index 10, which
							// appends the entry.
							int row = Math.Min(snapshot.Row, Ledger.MoneyData.Count);
							Ledger.MoneyData.Insert(row, snapshot.Data);
							// The grid gets a matching blank row at the same index, so grid rows
							// keep lining up with MoneyData indexes.
							MoneyGrid.Rows.Insert(row, 1);
							break;
						// 挿入した行を消す
						case 2:
							// Walks backwards so that RemoveAt does not shift entries that have
							// not been checked yet. Each matching index is removed from both the
							// grid and MoneyData.
							for (int i = Ledger.MoneyData.Count - 1; i >= 0; i--)
							{
								if (Ledger.MoneyData[i].Tick == snapshot.Data.Tick)
								{
									MoneyGrid.Rows.RemoveAt(i);
									Ledger.MoneyData.RemoveAt(i);
								}
							}
							break;
						// 並べ替えを戻す
						default:
							// Any other command value is a sort key saved by SortEarlierClick or
							// SortLaterClick, which recorded the previous LastSortKey. Restoring
							// it and re-sorting puts the old order back.
							LastSortKey = snapshot.UndoCommand;
							SortByLastSortKey();
							break;
					}

					// 変更フラグの立った記録まで戻す
					if (snapshot.StartsEdit)
					{
						break;
					}
				}

				// Puts the cursor on the column of the last snapshot undone, with its row clamped
				// to the grid. For example, Row 10 in an 8-row grid selects row 7.
				MoneyGrid.CurrentCell = MoneyGrid[snapshot.Column, Math.Min(snapshot.Row, MoneyGrid.Rows.Count - 1)];
				MoneyGrid.Refresh();
				ApplyDayStyles();
				CaptureCurrentCell();
				MarkChangedAndLog("", false, true);
				UpdateWindowTitle();
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (CalendarGrid.IsCurrentCellInEditMode)
				{
					CalendarGridEditor.Undo();
					return;
				}

				// 日記の変更を戻す
				TextMatch match = null;
				// The same grouping as on the money tab: diary records are popped until one with
				// IsWholeWord set. match.Length picks the CalendarRows entry, match.Start the term
				// slot, and match.Text is the earlier value written back.
				while (DiaryEntries.Count > 0)
				{
					match = DiaryEntries[DiaryEntries.Count - 1];
					DiaryEntries.RemoveAt(DiaryEntries.Count - 1);
					CalendarRows[match.Length].Terms[match.Start] = match.Text;
					// The row is resized after each restore, because the restored text can have a
					// different number of lines.
					AutoSizeRow(match.Length);

					// 変更フラグの立った記録まで戻す
					if (match.IsWholeWord)
					{
						break;
					}
				}

				// The cell is taken from the last record popped, through its Line and Column.
				CalendarGrid.CurrentCell = CalendarGrid[match.Line, match.Column];
				CalendarGrid.Refresh();
				MarkChangedAndLog("", false, false);
				UpdateWindowTitle();
			}
		}
		#endregion 元に戻す

		#region 未入力
		/// <summary>
		/// Blanks every selected cell on the money or diary tab, recording each entry before it
		/// changes so that Undo can restore it.
		/// </summary>
		public void OnClearClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = ClearMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (!MoneyGrid.Focused)
				{
					return;
				}

				// StartsEdit is raised before the first recorded change of this action. Undo stops
				// popping at a snapshot whose StartsEdit is set.
				StartsEdit = true;
				foreach (DataGridViewCell cell in MoneyGrid.SelectedCells)
				{
					int row = cell.RowIndex;
					int index = cell.ColumnIndex;

					// Columns 0 and 5 are never blanked. Cut and paste also handle column 5
					// without reading or writing any value.
					if (index == 0 || index == 5)
					{
						continue;
					}

					RecordMoneyChange(Ledger.MoneyData[row], 0);
					switch (index)
					{
						case 1:
							// Int16.MaxValue and long.MaxValue are the unset markers. Cut and copy
							// turn them into empty strings instead of looking them up or printing
							// them.
							Ledger.MoneyData[row].Category = Int16.MaxValue;
							break;
						case 2:
						case 3:
							// Columns 2 and 3 share the single Money field, so clearing either one
							// blanks the amount.
							Ledger.MoneyData[row].Money = long.MaxValue;
							break;
						case 4:
							Ledger.MoneyData[row].Memo = "";
							break;
						default:
							// Columns from 6 upward map to AddInfo slots, so column 7 clears
							// AddInfo[1].
							Ledger.MoneyData[row].AddInfo[index - 6] = Int16.MaxValue;
							break;
					}
				}

				CachedKeyText = "";
				CachedMemoText = "";

				MarkChangedAndLog("", false, true);
				MoneyGrid.Refresh();
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (!CalendarGrid.Focused)
				{
					return;
				}

				DiaryDirty = true;
				foreach (DataGridViewCell cell in CalendarGrid.SelectedCells)
				{
					// Columns 0 and 1 carry no term. Column c maps to Terms[c - 2], so column 4
					// clears Terms[2].
					if (cell.ColumnIndex >= 2)
					{
						RecordDiaryChange(cell.ColumnIndex, cell.RowIndex);
						CalendarRows[cell.RowIndex].Terms[cell.ColumnIndex - 2] = null;
					}
				}

				MarkChangedAndLog("", false, false);
				CalendarGrid.Refresh();
				AutoSizeRow(DiaryRow);
			}
		}
		#endregion 未入力

		#region コピー
		/// <summary>
		/// Copies the selection to the clipboard as tab-separated text, then blanks the same cells.
		/// While a cell editor is open, it only cuts the editor's selected text.
		/// </summary>
		public void CutClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = CutMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (MoneyGrid.IsCurrentCellInEditMode)
				{
					ActiveEditor.Cut();
				}
				else
				{
					if (!MoneyGrid.Focused)
					{
						return;
					}

					DataGridViewCell[] currentCells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
					MoneyGrid.SelectedCells.CopyTo(currentCells, 0);

					// Finds the rectangle that spans the selection. Columns are measured by
					// display Order, not by grid index, so reordered columns are cut in the order
					// the user sees them. Every cell inside the rectangle is handled, whether it
					// is selected or not.
					int firstC = int.MaxValue, firstR = int.MaxValue;
					int lastC = int.MinValue, lastR = int.MinValue;

					for (int i = 0; i < currentCells.Length; i++)
					{
						int row = currentCells[i].RowIndex;
						int cOrder = ColumnDefinitions[currentCells[i].ColumnIndex].Order;

						if (row < firstR)
						{
							firstR = row;
						}
						if (row > lastR)
						{
							lastR = row;
						}

						if (cOrder < firstC)
						{
							firstC = cOrder;
						}
						if (cOrder > lastC)
						{
							lastC = cOrder;
						}
					}

					// Inverts the grid-index-to-Order map. columnIndex[p] gives the grid column
					// shown at position p, so each switch below works on grid column indexes.
					int[] columnIndex = new int[ColumnDefinitions.Count];
					for (int i = 0; i < columnIndex.Length; i++)
					{
						columnIndex[ColumnDefinitions[i].Order] = i;
					}

					List<List<string>> rows = new List<List<string>>();
					for (int i = 0; i < lastR - firstR + 1; i++)
					{
						rows.Add(new List<string>());
					}

					StartsEdit = true;
					for (int row = firstR; row <= lastR; row++)
					{
						// The text is read from a clone taken before this row's cells are cleared.
						// Columns 2 and 3 both reset Money, so without the clone the second of
						// them would read the marker instead of the amount.
						ClassMoneyData money = (ClassMoneyData)Ledger.MoneyData[row].Clone();
						for (int column = firstC; column <= lastC; column++)
						{
							int index = columnIndex[column];
							int rowIndex = row - firstR;

							switch (index)
							{
								case 0:
									rows[rowIndex].Add(money.Date.ToString(DateFormat, Culture));
									break;
								case 1:
									if (money.Category != Int16.MaxValue)
									{
										rows[rowIndex].Add(Ledger.CategoryNode[money.Category].Text);
									}
									else
									{
										rows[rowIndex].Add("");
									}

									RecordMoneyChange(Ledger.MoneyData[row], 0);
									Ledger.MoneyData[row].Category = Int16.MaxValue;
									break;
								case 2:
									// The single Money value is written under column 2 when
									// NormalizeCategoryIndex returns 0, and under column 3 when it
									// returns 1. The other column copies as an empty field.
									if (NormalizeCategoryIndex(money.Category) == 0 && money.Money != long.MaxValue)
									{
										rows[rowIndex].Add(money.Money.ToString());
									}
									else
									{
										rows[rowIndex].Add("");
									}

									RecordMoneyChange(Ledger.MoneyData[row], 0);
									Ledger.MoneyData[row].Money = long.MaxValue;
									break;
								case 3:
									if (NormalizeCategoryIndex(money.Category) == 1 && money.Money != long.MaxValue)
									{
										rows[rowIndex].Add(money.Money.ToString());
									}
									else
									{
										rows[rowIndex].Add("");
									}

									RecordMoneyChange(Ledger.MoneyData[row], 0);
									Ledger.MoneyData[row].Money = long.MaxValue;
									break;
								case 4:
									rows[rowIndex].Add(money.Memo);

									RecordMoneyChange(Ledger.MoneyData[row], 0);
									Ledger.MoneyData[row].Memo = "";
									break;
								// Column 5 adds no field, so a clipboard row is one field shorter
								// than the rectangle's width. Paste skips column 5 without using
								// up a field, so the text lines up again when pasted.
								case 5:
									break;
								default:
									if (money.AddInfo[index - 6] != Int16.MaxValue)
									{
										// A set AddInfo value is an index into that slot's list,
										// and the list's string is what goes to the clipboard.
										rows[rowIndex].Add(Ledger.AddInfoList[index - 6][money.AddInfo[index - 6]]);
									}
									else
									{
										rows[rowIndex].Add("");
									}

									RecordMoneyChange(Ledger.MoneyData[row], 0);
									Ledger.MoneyData[row].AddInfo[index - 6] = Int16.MaxValue;

									break;
							}
						}
					}

					// The tab separator lets a spreadsheet read the copied block as columns.
					CopyToClipboard(BuildCsvText(rows, "\t"));

					CachedKeyText = "";
					CachedMemoText = "";

					MarkChangedAndLog("", false, true);
					MoneyGrid.Refresh();
				}
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (CalendarGrid.IsCurrentCellInEditMode)
				{
					CalendarGridEditor.Cut();
				}
				else
				{
					if (!CalendarGrid.Focused)
					{
						return;
					}

					DataGridViewCell[] currentCells = new DataGridViewCell[CalendarGrid.SelectedCells.Count];
					CalendarGrid.SelectedCells.CopyTo(currentCells, 0);

					int firstC = int.MaxValue, firstR = int.MaxValue;
					int lastC = int.MinValue, lastR = int.MinValue;

					for (int i = 0; i < currentCells.Length; i++)
					{
						int row = currentCells[i].RowIndex;
						int cOrder = CategoryColumns[currentCells[i].ColumnIndex].Order;

						if (row < firstR)
						{
							firstR = row;
						}
						if (row > lastR)
						{
							lastR = row;
						}

						if (cOrder < firstC)
						{
							firstC = cOrder;
						}
						if (cOrder > lastC)
						{
							lastC = cOrder;
						}
					}

					int[] columnIndex = new int[CategoryColumns.Count];
					for (int i = 0; i < columnIndex.Length; i++)
					{
						columnIndex[CategoryColumns[i].Order] = i;
					}

					List<List<string>> rows = new List<List<string>>();
					for (int i = 0; i < lastR - firstR + 1; i++)
					{
						rows.Add(new List<string>());
					}

					DiaryDirty = true;
					for (int row = firstR; row <= lastR; row++)
					{
						for (int column = firstC; column <= lastC; column++)
						{
							int index = columnIndex[column];

							// Column 0 is left out of the clipboard completely. Column 1 is copied
							// but never cleared, and only columns from 2 upward are recorded and
							// set to null.
							if (index == 0)
							{
								continue;
							}

							rows[row - firstR].Add((String) CalendarGrid[index, row].Value);

							if (index == 1)
							{
								continue;
							}

							RecordDiaryChange(index, row);
							CalendarRows[row].Terms[index - 2] = null;
						}
					}

					CopyToClipboard(BuildCsvText(rows, "\t"));

					MarkChangedAndLog("", false, false);
					CalendarGrid.Refresh();
					AutoSizeRow(DiaryRow);
				}
			}
		}

		/// <summary>
		/// Copies without changing data. Tabs 0 and 1 use the same rectangle and Order mapping as
		/// CutClick, tab 2 copies the totals as they are displayed, and tab 3 copies the visible
		/// chart as an image.
		/// </summary>
		public void CopyClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = CopyMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (MoneyGrid.IsCurrentCellInEditMode)
				{
					CopyToClipboard(ActiveEditor.SelectedText);
				}
				else
				{
					if (!MoneyGrid.Focused)
					{
						return;
					}
					DataGridViewCell[] currentCells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
					MoneyGrid.SelectedCells.CopyTo(currentCells, 0);

					int firstC = int.MaxValue, firstR = int.MaxValue;
					int lastC = int.MinValue, lastR = int.MinValue;

					for (int i = 0; i < currentCells.Length; i++)
					{
						int row = currentCells[i].RowIndex;
						int cOrder = ColumnDefinitions[currentCells[i].ColumnIndex].Order;

						if (row < firstR)
						{
							firstR = row;
						}
						if (row > lastR)
						{
							lastR = row;
						}

						if (cOrder < firstC)
						{
							firstC = cOrder;
						}
						if (cOrder > lastC)
						{
							lastC = cOrder;
						}
					}

					int[] columnIndex = new int[ColumnDefinitions.Count];
					for (int i = 0; i < columnIndex.Length; i++)
					{
						columnIndex[ColumnDefinitions[i].Order] = i;
					}

					List<List<string>> rows = new List<List<string>>();
					for (int i = 0; i < lastR - firstR + 1; i++)
					{
						rows.Add(new List<string>());
					}

					for (int row = firstR; row <= lastR; row++)
					{
						for (int column = firstC; column <= lastC; column++)
						{
							// Reads the live entry, with no clone, because nothing is modified
							// during a copy.
							ClassMoneyData money = Ledger.MoneyData[row];
							int index = columnIndex[column];
							int rowIndex = row - firstR;

							switch (index)
							{
								case 0:
									rows[rowIndex].Add(money.Date.ToString(DateFormat, Culture));
									break;
								case 1:
									if (money.Category != Int16.MaxValue)
									{
										rows[rowIndex].Add(Ledger.CategoryNode[money.Category].Text);
									}
									else
									{
										rows[rowIndex].Add("");
									}
									break;
								case 2:
									if (NormalizeCategoryIndex(money.Category) == 0 && money.Money != long.MaxValue)
									{
										rows[rowIndex].Add(money.Money.ToString());
									}
									else
									{
										rows[rowIndex].Add("");
									}
									break;
								case 3:
									if (NormalizeCategoryIndex(money.Category) == 1 && money.Money != long.MaxValue)
									{
										rows[rowIndex].Add(money.Money.ToString());
									}
									else
									{
										rows[rowIndex].Add("");
									}
									break;
								case 4:
									rows[rowIndex].Add(money.Memo);
									break;
								case 5:
									break;
								default:
									if (money.AddInfo[index - 6] != Int16.MaxValue)
									{
										rows[rowIndex].Add(Ledger.AddInfoList[index - 6][money.AddInfo[index - 6]]);
									}
									else
									{
										rows[rowIndex].Add("");
									}

									break;
							}
						}
					}

					CopyToClipboard(BuildCsvText(rows, "\t"));
				}
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (CalendarGrid.IsCurrentCellInEditMode)
				{
					CopyToClipboard(CalendarGridEditor.SelectedText);
				}
				else
				{
					if (!CalendarGrid.Focused)
					{
						return;
					}

					DataGridViewCell[] currentCells = new DataGridViewCell[CalendarGrid.SelectedCells.Count];
					CalendarGrid.SelectedCells.CopyTo(currentCells, 0);

					int firstC = int.MaxValue, firstR = int.MaxValue;
					int lastC = int.MinValue, lastR = int.MinValue;

					for (int i = 0; i < currentCells.Length; i++)
					{
						int row = currentCells[i].RowIndex;
						int cOrder = CategoryColumns[currentCells[i].ColumnIndex].Order;

						if (row < firstR)
						{
							firstR = row;
						}
						if (row > lastR)
						{
							lastR = row;
						}

						if (cOrder < firstC)
						{
							firstC = cOrder;
						}
						if (cOrder > lastC)
						{
							lastC = cOrder;
						}
					}

					int[] columnIndex = new int[CategoryColumns.Count];
					for (int i = 0; i < columnIndex.Length; i++)
					{
						columnIndex[CategoryColumns[i].Order] = i;
					}

					List<List<string>> rows = new List<List<string>>();
					for (int i = 0; i < lastR - firstR + 1; i++)
					{
						rows.Add(new List<string>());
					}

					for (int row = firstR; row <= lastR; row++)
					{
						for (int column = firstC; column <= lastC; column++)
						{
							int index = columnIndex[column];

							// As in the cut path, column 0 adds no field. Column 1 copies the
							// grid's displayed value, and term columns copy the stored Terms
							// string, which may be null.
							if (index == 0)
							{
								continue;
							}
							if (index == 1)
							{
								rows[row - firstR].Add((String) CalendarGrid[index, row].Value);
								continue;
							}

							rows[row - firstR].Add(CalendarRows[row].Terms[index - 2]);
						}
					}

					CopyToClipboard(BuildCsvText(rows, "\t"));
				}
			}

			if (MainTabs.SelectedIndex == 2)
			{
				if (!TotalSheet.Focused)
				{
					return;
				}

				DataGridViewCell[] currentCells = new DataGridViewCell[TotalSheet.SelectedCells.Count];
				TotalSheet.SelectedCells.CopyTo(currentCells, 0);

				int firstC = int.MaxValue, firstR = int.MaxValue;
				int lastC = int.MinValue, lastR = int.MinValue;

				// The totals sheet uses raw grid column indexes, with no Order remapping.
				for (int i = 0; i < currentCells.Length; i++)
				{
					int row = currentCells[i].RowIndex;
					int column = currentCells[i].ColumnIndex;

					if (row < firstR)
					{
						firstR = row;
					}
					if (row > lastR)
					{
						lastR = row;
					}

					if (column < firstC)
					{
						firstC = column;
					}
					if (column > lastC)
					{
						lastC = column;
					}
				}

				List<List<string>> rows = new List<List<string>>();
				for (int i = 0; i < lastR - firstR + 1; i++)
				{
					rows.Add(new List<string>());
				}

				for (int row = firstR; row <= lastR; row++)
				{
					for (int column = firstC; column <= lastC; column++)
					{
						rows[row - firstR].Add((String) TotalSheet[column, row].Value);
					}
				}

				CopyToClipboard(BuildCsvText(rows, "\t"));
			}

			if (MainTabs.SelectedIndex == 3)
			{
				// Only the chart on the selected graph tab is copied, and nothing happens when its
				// Canvas is null. A failed clipboard write shows an error dialog.
				if (GraphTabs.SelectedIndex == 0 && LineChart.Canvas != null && !ClipboardNative.CopyImage(this.Handle, LineChart.Canvas))
				{
					MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
				}

				if (GraphTabs.SelectedIndex == 1 && BarChart.Canvas != null && !ClipboardNative.CopyImage(this.Handle, BarChart.Canvas))
				{
					MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
				}

				if (GraphTabs.SelectedIndex == 2 && PieChart.Canvas != null && !ClipboardNative.CopyImage(this.Handle, PieChart.Canvas))
				{
					MessageDialogs.ShowError("クリップボードへのアクセスに失敗しました。");
				}
			}
		}
		#endregion コピー

		#region ペースト
		/// <summary>
		/// Pastes tab-separated clipboard text into the grid from the top-left selected cell. On
		/// the money tab it can append new entries, and short clipboard blocks are repeated down
		/// the selected rows.
		/// </summary>
		public void PasteClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = PasteMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (MoneyGrid.IsCurrentCellInEditMode)
				{
					if (!ClipboardHasText())
					{
						return;
					}
					string str = ActiveEditor.Text;
					string pasteStr = GetClipboardText();
					if (pasteStr == null)
					{
						return;
					}
					// Inserts the clipboard text at the caret without replacing any selected text.
					// The caret is then put back at the start of the inserted text, because
					// assigning Text resets it.
					str = str.Insert(ActiveEditor.SelectionStart, pasteStr);
					int index = ActiveEditor.SelectionStart;
					ActiveEditor.Text = str;
					ActiveEditor.SelectionStart = index;
				}
				else
				{
					if (!MoneyGrid.Focused)
					{
						return;
					}
					if (!ClipboardHasText())
					{
						return;
					}
					string str = GetClipboardText();
					if (str == "" || str == null)
					{
						return;
					}

					List<List<string>> rows = ParseCsvText(str, "\t");

					DataGridViewCell[] currentCells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
					MoneyGrid.SelectedCells.CopyTo(currentCells, 0);

					int firstR = int.MaxValue;
					int lastR = int.MinValue;
					int firstC = int.MaxValue;
					// Pasting always runs right to the last display position. Only the leftmost
					// selected column matters, and how far each row goes is set by the number of
					// fields in that clipboard row.
					int lastC = ColumnDefinitions.Count - 1;

					for (int i = 0; i < currentCells.Length; i++)
					{
						int row = currentCells[i].RowIndex;
						int index = ColumnDefinitions[currentCells[i].ColumnIndex].Order;

						if (row < firstR)
						{
							firstR = row;
						}
						if (row > lastR)
						{
							lastR = row;
						}

						if (index < firstC)
						{
							firstC = index;
						}
					}

					int[] columnIndex = new int[ColumnDefinitions.Count];
					for (int i = 0; i < columnIndex.Length; i++)
					{
						columnIndex[ColumnDefinitions[i].Order] = i;
					}

					StartsEdit = true;
					long tick = DateTime.Now.Ticks;
					// Grows the target range until it is as tall as the clipboard block, appending
					// new entries once it passes the end of MoneyData. Each new entry gets tick +
					// 1, so no two share a Tick, which Undo uses to find entries.
					while (lastR - firstR + 1 < rows.Count)
					{
						lastR++;

						if (lastR > Ledger.MoneyData.Count - 1)
						{
							ClassMoneyData money = CreateMoneyEntry(ClickedDate, tick++);
							InsertMoneyData(money, -1, false, false, false);
						}
					}

					// The grid gains rows for the appended entries so that row indexes keep
					// matching MoneyData.
					if (Ledger.MoneyData.Count != MoneyGrid.Rows.Count)
					{
						MoneyGrid.Rows.Add(Ledger.MoneyData.Count - MoneyGrid.Rows.Count);
					}

					CommitEdits = true;
					// If more rows are selected than the clipboard holds, pasteRow wraps to 0 and
					// the block repeats. For example, 2 clipboard rows over 5 selected rows use
					// clipboard rows 0, 1, 0, 1, 0.
					for (int i = firstR, pasteRow = 0; i <= lastR; i++)
					{
						for (int j = firstC, pastecolumn = 0; j <= lastC; j++)
						{
							if (pastecolumn >= rows[pasteRow].Count)
							{
								break;
							}

							int column = columnIndex[j];
							bool isError = false;

							long newMoney = 0;
							Int16 newCategory = -1;
							DateTime newDate = DateTime.MaxValue;

							string pasting = rows[pasteRow][pastecolumn];

							switch (column)
							{
								case 0:
									try
									{
										// A parse failure leaves newDate at DateTime.MaxValue. Its
										// year of 9999 also fails the range check, so any bad
										// field leaves the date unchanged while still using up its
										// field.
										newDate = DateTime.ParseExact(pasting, DateFormats.ToArray(), Culture, DateTimeStyles.None);
									}
									catch
									{
										isError = true;
									}

									if (newDate.Year < 1930 || newDate.Year > 2029)
									{
										isError = true;
									}

									if (!isError)
									{
										RecordMoneyChange(Ledger.MoneyData[i], 0);
										Ledger.MoneyData[i].Date = newDate;
									}

									pastecolumn++;
									break;
								case 1:
									// Category text must match a node's Text exactly. The loop
									// does not break, so with duplicate names the last matching
									// index wins. No match leaves the category unchanged.
									for (int n = 0; n < Ledger.CategoryNode.Count; n++)
									{
										if (Ledger.CategoryNode[n].Text == pasting)
										{
											newCategory = (short) n;
										}
									}

									if (newCategory != -1)
									{
										RecordMoneyChange(Ledger.MoneyData[i], 0);
										Ledger.MoneyData[i].Category = newCategory;
									}

									pastecolumn++;
									break;
								case 2:
									try
									{
										// Commas are removed before parsing, so "1,200" becomes
										// 1200. Columns 2 and 3 both write the same Money field
										// and leave Category as it is.
										newMoney = long.Parse(pasting.Replace(",", ""));
									}
									catch
									{
										isError = true;
									}
									if (!isError)
									{
										RecordMoneyChange(Ledger.MoneyData[i], 0);
										Ledger.MoneyData[i].Money = newMoney;
									}

									pastecolumn++;
									break;
								case 3:
									try
									{
										newMoney = long.Parse(pasting.Replace(",", ""));
									}
									catch
									{
										isError = true;
									}
									if (!isError)
									{
										RecordMoneyChange(Ledger.MoneyData[i], 0);
										Ledger.MoneyData[i].Money = newMoney;
									}

									pastecolumn++;
									break;
								case 4:
									// Memo text is always accepted as it is, so an empty field
									// blanks the memo.
									RecordMoneyChange(Ledger.MoneyData[i], 0);
									Ledger.MoneyData[i].Memo = pasting;

									pastecolumn++;
									break;
								case 5:
									break;
								default:
									// Slots beyond AddInfoList are skipped, but the field is still
									// used up so the following columns stay aligned.
									if (column - 6 < Ledger.AddInfoList.Count)
									{
										for (int k = 0; k < Ledger.AddInfoList[column - 6].Count; k++)
										{
											if (Ledger.AddInfoList[column - 6][k] == pasting)
											{
												newCategory = (short) k;
											}
										}

										if (newCategory != -1)
										{
											RecordMoneyChange(Ledger.MoneyData[i], 0);
											Ledger.MoneyData[i].AddInfo[column - 6] = newCategory;
										}
									}

									pastecolumn++;
									break;
							}
						}

						pasteRow++;
						if (pasteRow == rows.Count)
						{
							pasteRow = 0;
						}
					}

					CommitEdits = false;

					CachedMemoText = "";

					// The cursor moves to lastR, which is the last row written, in the column it
					// was already in.
					MoneyGrid.CurrentCell = MoneyGrid[MoneyGrid.CurrentCell.ColumnIndex, lastR];
					MoneyGrid.Refresh();

					ApplyDayStyles();
					MarkChangedAndLog("", false, true);
				}
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (CalendarGrid.IsCurrentCellInEditMode)
				{
					if (!ClipboardHasText())
					{
						return;
					}
					string str = CalendarGridEditor.Text;
					string pasteStr = GetClipboardText();
					if (pasteStr == null)
					{
						return;
					}
					str = str.Insert(CalendarGridEditor.SelectionStart, pasteStr);
					int index = CalendarGridEditor.SelectionStart;
					CalendarGridEditor.Text = str;
					CalendarGridEditor.SelectionStart = index;
					return;
				}

				if (!CalendarGrid.Focused)
				{
					return;
				}

				if (!ClipboardHasText())
				{
					return;
				}
				string pastedText = GetClipboardText();
				if (pastedText == "" || pastedText == null)
				{
					return;
				}

				List<List<string>> rows = ParseCsvText(pastedText, "\t");

				DataGridViewCell[] currentCells = new DataGridViewCell[CalendarGrid.SelectedCells.Count];
				CalendarGrid.SelectedCells.CopyTo(currentCells, 0);

				int firstR = int.MaxValue;
				int lastR = int.MinValue;
				int firstC = int.MaxValue;
				int lastC = CategoryColumns.Count - 1;

				for (int i = 0; i < currentCells.Length; i++)
				{
					int row = currentCells[i].RowIndex;
					int index = CategoryColumns[currentCells[i].ColumnIndex].Order;

					if (row < firstR)
					{
						firstR = row;
					}
					if (row > lastR)
					{
						lastR = row;
					}

					if (index < firstC)
					{
						firstC = index;
					}
				}

				int[] columnIndex = new int[CategoryColumns.Count];
				for (int i = 0; i < columnIndex.Length; i++)
				{
					columnIndex[CategoryColumns[i].Order] = i;
				}

				// The range is grown to fit the clipboard block but clamped to the existing day
				// rows. Unlike the money tab, no rows are ever added here.
				if (lastR - firstR + 1 < rows.Count)
				{
					lastR = rows.Count - 1 + firstR;
				}
				if (lastR > CalendarGrid.Rows.Count - 1)
				{
					lastR = CalendarGrid.Rows.Count - 1;
				}

				DiaryDirty = true;
				for (int i = firstR, pasteRow = 0; i <= lastR; i++)
				{
					for (int j = firstC, pastecolumn = 0; j <= lastC; j++)
					{
						if (pastecolumn >= rows[pasteRow].Count)
						{
							break;
						}

						int column = columnIndex[j];
						string pasting = rows[pasteRow][pastecolumn];

						// Column 0 uses up no field and column 1 uses one but ignores it,
						// mirroring what CutClick and CopyClick wrote for these columns.
						if (column < 2)
						{
							if (column == 1)
							{
								pastecolumn++;
							}
							continue;
						}

						RecordDiaryChange(column, i);
						// Each \n in the pasted field becomes \r\n before it is stored as the
						// term.
						CalendarRows[i].Terms[column - 2] = pasting.Replace("\n", "\r\n");
						pastecolumn++;
					}

					pasteRow++;
					if (pasteRow == rows.Count)
					{
						pasteRow = 0;
					}
				}

				AutoSizeRow(CalendarGrid.CurrentCell.RowIndex);

				CalendarGrid.Refresh();
				MarkChangedAndLog("", false, true);
			}
		}
		#endregion ペースト

		#region 行削除
		/// <summary>
		/// Deletes every row that has at least one selected cell, recording each entry with command
		/// 1 so that Undo can reinsert it at its index.
		/// </summary>
		public void DeleteRowsClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = DeleteRowsMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			CommitPendingEdit();

			if (MainTabs.SelectedIndex == 0)
			{
				if (!MoneyGrid.Focused)
				{
					return;
				}

				DataGridViewCell[] currentCells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
				MoneyGrid.SelectedCells.CopyTo(currentCells, 0);

				List<DataGridViewRow> rows = new List<DataGridViewRow>();
				List<ClassMoneyData> moneys = new List<ClassMoneyData>();

				for (int i = 0; i < currentCells.Length; i++)
				{
					int row = currentCells[i].RowIndex;

					// A row with several selected cells is collected only once. The entry is kept
					// next to its grid row so that both can be removed by reference later.
					if (rows.IndexOf(MoneyGrid.Rows[row]) == -1)
					{
						rows.Add(MoneyGrid.Rows[row]);
						moneys.Add(Ledger.MoneyData[row]);
					}
				}

				// Deleting every row is refused, so the grid always keeps at least one row.
				if (rows.Count == MoneyGrid.Rows.Count)
				{
					MessageDialogs.ShowWarning("全ての行を削除することはできません。");
					return;
				}

				StartsEdit = true;
				// rows[i].Index is read just before each removal, so it is the row's position
				// after the earlier removals in this loop. For example, deleting rows 3 and 5 in
				// that order reads 3 and then 4.
				for (int i = 0; i < rows.Count; i++)
				{
					ActiveRow = rows[i].Index;  // 元に戻す時は削除した位置へ
					RecordMoneyChange(moneys[i], 1);
					MoneyGrid.Rows.Remove(rows[i]);
					Ledger.MoneyData.Remove(moneys[i]);
				}

				ApplyDayStyles();
				CaptureCurrentCell();
				MarkChangedAndLog("", false, true);
			}
		}
		#endregion 行削除

		#region 行挿入
		/// <summary>
		/// Inserts as many blank entries as there are distinct rows in the selection, placing them
		/// above the topmost selected row. Each new entry is dated like that row and recorded with
		/// command 2, which Undo removes by Tick.
		/// </summary>
		public void InsertRowClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}

			UpdateControlStates();
			bool enabled = InsertRowMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			CommitPendingEdit();

			if (MainTabs.SelectedIndex == 0)
			{
				if (!MoneyGrid.Focused)
				{
					return;
				}

				DataGridViewCell[] currentCells = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
				MoneyGrid.SelectedCells.CopyTo(currentCells, 0);

				List<int> rows = new List<int>();
				int firstRow = int.MaxValue;

				for (int i = 0; i < currentCells.Length; i++)
				{
					int row = currentCells[i].RowIndex;
					if (rows.IndexOf(row) == -1)
					{
						rows.Add(row);
						if (row < firstRow)
						{
							firstRow = row;
						}
					}
				}

				StartsEdit = true;
				int column = MoneyGrid.CurrentCell.ColumnIndex;
				int currentRow = MoneyGrid.CurrentCell.RowIndex;

				DateTime newDate = Ledger.MoneyData[firstRow].Date;
				long tick = DateTime.Now.Ticks;

				// Each new entry goes in at firstRow, so later ones land above earlier ones. The
				// entry with the highest tick ends up on top.
				for (int i = 0; i < rows.Count; i++)
				{
					ClassMoneyData money = CreateMoneyEntry(newDate, tick++);
					Ledger.MoneyData.Insert(firstRow, money);
					RecordMoneyChange(money, 2);
				}
				// The grid rows are added in one call after MoneyData is updated, so the two stay
				// the same length.
				MoneyGrid.Rows.Insert(firstRow, rows.Count);
				MoneyGrid.CurrentCell = MoneyGrid[column, currentRow];

				ApplyDayStyles();
				CaptureCurrentCell();
				MarkChangedAndLog("", false, true);
			}
		}
		#endregion 行挿入

		#region 直前へ
		/// <summary>
		/// Re-sorts MoneyData by Tick ascending and keeps the current entry on screen at the same
		/// distance from the top of the view.
		/// </summary>
		public void SortEarlierClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}

			UpdateControlStates();
			bool enabled = SortEarlierMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			CommitPendingEdit();

			StartsEdit = true;

			// The old LastSortKey is recorded with no entry data. Undo's default branch uses it to
			// restore that key and re-sort.
			RecordMoneyChange(null, LastSortKey);
			LastSortKey = -60;

			long tick = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Tick;
			Ledger.MoneyData.Sort(CompareByTickAscending);

			// Keeps the view steady. For example, current row 20 with row 15 at the top gives a
			// distance of 5. If the entry moves to index 8, row 3 becomes the first displayed row,
			// clamped to the range of valid rows.
			int distance = MoneyGrid.CurrentCell.RowIndex - MoneyGrid.FirstDisplayedScrollingRowIndex;
			for (int i = 0; i < Ledger.MoneyData.Count; i++)
			{
				if (Ledger.MoneyData[i].Tick == tick)
				{
					MoneyGrid.CurrentCell = MoneyGrid[MoneyGrid.CurrentCell.ColumnIndex, i];

					int firstRow = i - distance;
					if (firstRow < 0)
					{
						firstRow = 0;
					}
					if (firstRow >= Ledger.MoneyData.Count)
					{
						firstRow = Ledger.MoneyData.Count - 1;
					}
					MoneyGrid.FirstDisplayedScrollingRowIndex = firstRow;
					break;
				}
			}

			MoneyGrid.Refresh();
			ApplyDayStyles();
			CaptureCurrentCell();
		}
		#endregion 直前へ

		#region 直後へ
		/// <summary>
		/// The same as SortEarlierClick, but sorts by Tick descending and stores 60 as the sort
		/// key.
		/// </summary>
		public void SortLaterClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = SortLaterMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			CommitPendingEdit();

			StartsEdit = true;

			RecordMoneyChange(null, LastSortKey);
			LastSortKey = 60;

			long tick = Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Tick;
			Ledger.MoneyData.Sort(CompareByTickDescending);

			int distance = MoneyGrid.CurrentCell.RowIndex - MoneyGrid.FirstDisplayedScrollingRowIndex;
			for (int i = 0; i < Ledger.MoneyData.Count; i++)
			{
				if (Ledger.MoneyData[i].Tick == tick)
				{
					MoneyGrid.CurrentCell = MoneyGrid[MoneyGrid.CurrentCell.ColumnIndex, i];
					int firstRow = i - distance;
					if (firstRow < 0)
					{
						firstRow = 0;
					}
					if (firstRow >= Ledger.MoneyData.Count)
					{
						firstRow = Ledger.MoneyData.Count - 1;
					}
					MoneyGrid.FirstDisplayedScrollingRowIndex = firstRow;
					break;
				}
			}

			MoneyGrid.Refresh();
			ApplyDayStyles();
			CaptureCurrentCell();
		}
		#endregion 直後へ

		#region 日を進む
		/// <summary>
		/// Moves to the next day. On the money tab this is the first following row with a different
		/// date. On the diary tab it is the next day row that has text.
		/// </summary>
		public void NextDayClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}

			UpdateControlStates();
			bool enabled = NextDayMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (!MoneyGrid.Focused)
				{
					return;
				}

				int start = ActiveRow;
				// Combines year and day of year into one number that is different for each date,
				// because DayOfYear never goes above 366. For example, 2024-01-01 gives 1 + 2024 ×
				// 366 = 740785.
				int day = Ledger.MoneyData[start].Date.DayOfYear + Ledger.MoneyData[start].Date.Year * 366;

				// Stops at the first row whose date differs. If there is none, it stays on the
				// last row, because the loop stops at Count - 1.
				for (; start < Ledger.MoneyData.Count - 1; start++)
				{
					if (day != Ledger.MoneyData[start].Date.DayOfYear + Ledger.MoneyData[start].Date.Year * 366)
					{
						break;
					}
				}

				MoneyGrid.CurrentCell = MoneyGrid[ActiveColumn, start];
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (!CalendarGrid.Focused && !CalendarGrid.IsCurrentCellInEditMode)
				{
					return;
				}

				if (DiaryRow == CalendarDayCount - 1)
				{
					return;
				}

				for (int i = DiaryRow + 1; i < CalendarDayCount; i++)
				{
					bool hasText = false;
					// When the current column is 0 or 1, any term in a day counts as text.
					// Otherwise only the term under the current column, Terms[column - 2], is
					// checked.
					if (CalendarWeekRow == 0 || CalendarWeekRow == 1)
					{
						for (int j = 0; j < CalendarRows[i].Terms.Count; j++)
						{
							if (CalendarRows[i].Terms[j] != null)
							{
								hasText = true;
							}
						}
					}
					else if (CalendarRows[i].Terms[CalendarWeekRow - 2] != null)
					{
						hasText = true;
					}

					if (hasText)
					{
						CalendarGrid.CurrentCell = CalendarGrid[CalendarWeekRow, i];
						return;
					}
				}
			}
		}
		#endregion 日を進む

		#region 日を戻す
		/// <summary>
		/// Moves to the previous day. On the money tab it goes to the first row of the current
		/// day's run, or from a run's first row to the first row of the run above. On the diary tab
		/// it goes to the previous day row that has text.
		/// </summary>
		public void PrevDayClick(Object sender, EventArgs e)
		{
			if (Form.ActiveForm != this)
			{
				return;
			}
			UpdateControlStates();
			bool enabled = PreviousDayMenuItem.Enabled;
			EnableAllControls();
			if (!enabled)
			{
				return;
			}

			if (MainTabs.SelectedIndex == 0)
			{
				if (!MoneyGrid.Focused)
				{
					return;
				}

				int start = ActiveRow;
				int day = Ledger.MoneyData[start].Date.DayOfYear + Ledger.MoneyData[start].Date.Year * 366;

				// For example, with rows 0–2 on day A and rows 3–4 on day B, starting at row 4
				// stops at row 3. Starting at row 3, it sees row 2 differ right above the start,
				// adopts day A and walks on to -1, which Math.Max turns into row 0.
				for (; start >= 0; start--)
				{
					if (day != Ledger.MoneyData[start].Date.DayOfYear + Ledger.MoneyData[start].Date.Year * 366)
					{
						if (start == ActiveRow - 1)
						{
							day = Ledger.MoneyData[start].Date.DayOfYear + Ledger.MoneyData[start].Date.Year * 366;
						}
						else
						{
							start++;
							break;
						}
					}
				}

				MoneyGrid.CurrentCell = MoneyGrid[ActiveColumn, Math.Max(start, 0)];
			}

			if (MainTabs.SelectedIndex == 1)
			{
				if (!CalendarGrid.Focused && !CalendarGrid.IsCurrentCellInEditMode)
				{
					return;
				}

				if (DiaryRow == 0)
				{
					return;
				}

				for (int i = DiaryRow - 1; i >= 0; i--)
				{
					bool hasText = false;
					// The same text test as NextDayClick, searching backwards from the row above
					// DiaryRow.
					if (CalendarWeekRow == 0 || CalendarWeekRow == 1)
					{
						for (int j = 0; j < CalendarRows[i].Terms.Count; j++)
						{
							if (CalendarRows[i].Terms[j] != null)
							{
								hasText = true;
							}
						}
					}
					else if (CalendarRows[i].Terms[CalendarWeekRow - 2] != null)
					{
						hasText = true;
					}

					if (hasText)
					{
						CalendarGrid.CurrentCell = CalendarGrid[CalendarWeekRow, i];
						return;
					}
				}
			}
		}
		#endregion 日を戻す
	}
}
