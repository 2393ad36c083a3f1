/*
 * Methods of the ledger's main window. An unhandled-thread-exception handler shows a modal error
 * report and closes the form. Lookup tables map add-info items between stored order and display
 * order. Typed shortcuts are matched against key lists. The status summary totals expenses, income
 * and balances over both Ledger.MoneyData and PendingMoneyData. Text is converted to and from
 * delimited rows, records are removed together with their change entries, the window title and
 * file association are updated, and combo-box positions are read and restored. Shared form state
 * ties these together: Ledger, ChangedRows, CategoryLabels, LastTick and the Show flags.
 */
using Debug = System.Diagnostics.Debug;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Kakeibo
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components is disposed only on an explicit Dispose (disposing true), never from the
			// finalizer path, and the base class always runs afterwards.
			if (disposing && Components != null)
			{	Components.Dispose();}
			base.Dispose( disposing );
		}

		public System.DateTime BaseDate
		{	get
			{
				DateTime today = DateTime.Today;
				// Years 2000 to 2029 inclusive return today; any other year returns the fixed date
				// shown, so a clock set to 2031 yields 2006-05-29 for every period calculation
				// based on BaseDate.
				if (today.Year > 2029 || DateTime.Today.Year < 2000)
				{	return new DateTime(2006, 5, 29);
				}
				else
				{	return DateTime.Today;
				}
			}
		}

		/// <summary>
		/// Fills the shared ErrorDialog with an apology, the version line and the full exception
		/// text, then shows it modally. ForceExit is set before Close() so it is already true while
		/// the form's closing runs.
		/// </summary>
		public void OnThreadException(Object sender, ThreadExceptionEventArgs e)
		{
			ErrorDialog.IconBox.Image = Properties.Resources2.ERROR.ToBitmap();
			StringBuilder sb = new StringBuilder();
			sb.Append("プログラムの不具合により処理を継続できなくなりました。\r\n");
			sb.Append("ご迷惑をおかけして申し訳ありません。\r\n");
			sb.Append("データが破壊された可能性があるので、現在の収支データは保存されません。\r\n");
			sb.Append("以下のメッセージをコピーして、発生状況と共に掲示板に書き込んで下されば不具合が修正されるかもしれません。");
			ErrorDialog.MessageLabel.Text = sb.ToString();
			sb = new StringBuilder();
			sb.Append("こむぎの家計簿バージョン 1.19\r\n\r\n");
			sb.Append(e.Exception.ToString());
			ErrorDialog.DetailTextBox.Text = sb.ToString();
			ErrorDialog.ShowDialog();
			ForceExit = true;
			Close();
		}

		/// <summary>
		/// Builds, per add-info list i, name arrays in display order plus two inverse index maps.
		/// It assumes AddInfoList[i] and AddInfoData[i] have equal counts and that their Order
		/// values are a permutation of 0..Count-1. Example: Orders [2,0,1] for names A,B,C give
		/// AddInfoValues [B,C,A], AddInfoValuesShifted [" ",B,C,A], GroupedYears [2,0,1] (item to
		/// position) and AccountOrder [1,2,0] (position to item).
		/// </summary>
		public void RebuildAddInfoTables()
		{
			//varListの配列を作成する
			AddInfoValuesShifted = new List<string[]>();
			for(int i=0;i<Ledger.AddInfoData.Count;i++)
			{	AddInfoValuesShifted.Add(new string[Ledger.AddInfoList[i].Count+1]);
				AddInfoValuesShifted[i][0] = " ";
				for(int j=0;j<Ledger.AddInfoList[i].Count;j++)
				{	AddInfoValuesShifted[i][Ledger.AddInfoData[i][j].Order + 1] = Ledger.AddInfoList[i][j];
				}
			}
			//clmVarの配列を作成する
			AddInfoValues = new System.Collections.Generic.List<string[]>();
			for (int i = 0; i < Ledger.AddInfoData.Count; i++)
			{	AddInfoValues.Add(new string[Ledger.AddInfoList[i].Count]);
				for (int j = 0; j < Ledger.AddInfoList[i].Count; j++)
				{	AddInfoValues[i][(Ledger.AddInfoData[i][j]).Order]
						= Ledger.AddInfoList[i][j];
				}
			}
			//表示順と項目番号の対応表を作成する
			GroupedYears = new List<List<int>>();
			AccountOrder = new List<List<int>>();
			for (int i = 0; i < Ledger.AddInfoData.Count; i++)
			{	GroupedYears.Add(new List<int>(new int[Ledger.AddInfoData[i].Count]));
				AccountOrder.Add(new List<int>(new int[Ledger.AddInfoData[i].Count]));
				for (int j = 0; j < Ledger.AddInfoData[i].Count; j++)
				{	GroupedYears[i][j] = Ledger.AddInfoData[i][j].Order;
					AccountOrder[i][Ledger.AddInfoData[i][j].Order] = j;
				}
			}
		}

		/// <summary>
		/// Returns the index into keys picked by the typed input, or -1, and shows the numbered
		/// candidate labels in the status bar as a side effect; labels must be indexed like keys.
		/// </summary>
		private short FindItemIndex(System.Collections.Generic.List<string> keys, System.Collections.Generic.List<string> labels, string input)
		{
			//不能形式をチェックする
			if(input == "" || input == null)
			{	return -1;
			}

			string body;
			// A trailing digit selects among candidates: "ab2" gives body "ab" and choice 2, while
			// a lone "5" leaves an empty body and returns -1.
			char lastChar = input[input.Length - 1];
			short choice = -1;
			if(lastChar >= '0' && lastChar <= '9')
			{	body = input.Substring(0, input.Length - 1);
				choice = short.Parse(lastChar.ToString());}
			else
			{	body = input;
			}
			if(body == "")
			{	return -1;
			}
		
			string hint = "";
			System.Collections.Generic.List<short> candidates
				= new System.Collections.Generic.List<short>();
			// Fuzzy mode accepts a key when the body's characters occur in it in order and its
			// first character equals the body's first, e.g. body "kn" matches key "kaken" (k at 0,
			// n at 4).
			if(FuzzyShortcut)
			{	for(int i = 0; i < keys.Count; i++)
				{	if(keys[i] != "" && keys[i] != null)
					{	if(keys[i] == input || (keys[i] + "0") == input)
						{	candidates.Clear();
							candidates.Add((short)i);
							hint = "0." + labels[i];
							break;
						}
						int pos = -1;
						bool matched = true;
						for(int j = 0; j < body.Length; j++)
						{	pos = keys[i].IndexOf(body.Substring(j, 1), pos + 1);
							if(pos == -1)
							{	matched = false;
								break;
							}
						}
						// Candidates are capped at ten because a choice is one digit, 0 to 9.
						if(matched && candidates.Count < 10 && body[0] == keys[i][0])
						{	hint = hint + candidates.Count + "." + labels[i] + " ";
							candidates.Add((short)i);
						}
					}
				}
			}
			else
			{	for(int i = 0; i < keys.Count; i++)
				{	if(keys[i] != "" && keys[i] != null)
					{	if(keys[i] == input || (keys[i] + "0") == input)
						{	candidates.Clear();
							candidates.Add((short)i);
							hint = "0." + labels[i];
							break;
						}
						// Plain mode accepts only keys that start with the body.
						if(keys[i].IndexOf(body) == 0 && candidates.Count < 10)
						{	hint = hint + candidates.Count + "." + labels[i] + " ";
							candidates.Add((short)i);
						}
					}
				}
			}

			ShowStatusText(hint, false);

			// With candidates [3,7], input "ab1" returns 7, "ab5" and "ab" return -1; a single
			// candidate is returned even without a digit.
			if(choice != -1 && choice < candidates.Count)
			{	return candidates[choice];
			}
			else if(candidates.Count == 1)
			{	return candidates[0];
			}
			else
			{	return -1;
			}
		}

		/// <summary>
		/// Totals and every amount label are produced only when ShowCurrentExpense, ShowCashBalance
		/// or ShowTotalBalance is set; the other amount flags alone add nothing, and an empty
		/// string results when no flag is on.
		/// </summary>
		public string BuildSummaryText()
		{
			//自動表示情報を取得する
			string tempText = "";

			if(ShowToday)
			{	tempText = tempText + DateTime.Today.ToString(DateFormat, Culture) + "  ";
			}
			if(ShowCurrentExpense || ShowCashBalance || ShowTotalBalance)
			{	//今日今月今年の支出収入の集計
				long currentExpense = 0;
				long currentIncome = 0;
				long todayExpense = 0;
				long todayIncome = 0;
				long monthExpense = 0;
				long monthIncome = 0;
				long yearExpense = 0;
				long yearIncome = 0;

				long cashBalance = 0;//現金残高
				long totalBalance = 0;//残高合計

				// The start day and start month are set on the shared static PeriodCalculator
				// before the boundary calls below.
				Calculator.PeriodCalculator.MonthStartDay = this.MonthStartDay;
				Calculator.PeriodCalculator.YearStartMonth = this.YearStartMonth;

				// BaseDate anchors the day, month and year windows, while the future cut-off below
				// compares with the real DateTime.Today.
				Calculator.Margins period = Calculator.PeriodCalculator.GetFiscalPosition(this.BaseDate);
				System.DateTime dayStart = this.BaseDate;
				System.DateTime dayNext = this.BaseDate.AddDays(1);
				// Each window ends one second before the next one starts and both ends are
				// compared inclusively, so a day runs 00:00:00 to 23:59:59.
				System.DateTime dayEnd = dayNext.AddSeconds(-1);
				System.DateTime monthStart = Calculator.PeriodCalculator.GetMonthStart(
							period.Year, period.Month);
				System.DateTime monthNext = monthStart.AddMonths(1);
				System.DateTime monthEnd = monthNext.AddSeconds(-1);

				System.DateTime yearStart = Calculator.PeriodCalculator.GetYearStart(period.Year);
				System.DateTime yearNext = yearStart.AddYears(1);
				System.DateTime yearEnd = yearNext.AddSeconds(-1);

				//データベースを調べる
				for (int i = 0; i < Ledger.MoneyData.Count; i++)
				{	ClassMoneyData data
						= Ledger.MoneyData[i];
					// Records holding short.MaxValue or long.MaxValue in these fields are skipped
					// before CategoryKinds is indexed with them.
					if(data.Money == long.MaxValue
						|| data.Category == short.MaxValue)
					{	continue;
					}
					// Kind 0 counts as expense and kind 1 as income in the period totals; in the
					// balances kinds 0 and 2 subtract and every other kind adds.
					int kind = CategoryKinds[data.Category];
					//今回内
					if (data.Tick > this.LastTick)
					{	if (kind == 0)
						{	currentExpense = currentExpense + data.Money;
						}
						// The session totals take records whose Tick is greater than LastTick,
						// regardless of date or ExcludeFuture.
						if (kind == 1)
						{	currentIncome = currentIncome + data.Money;
						}
					}
					//今日内
					if (data.Date >= dayStart && data.Date <= dayEnd)
					{	if (kind == 0)
						{	todayExpense = todayExpense + data.Money;
						}
						// Today totals also ignore ExcludeFuture; the month, year and both balance
						// totals after this skip records dated after today when ExcludeFuture is
						// on.
						if (kind == 1)
						{	todayIncome = todayIncome + data.Money;
						}
					}
					//今月内
					if(data.Date <= System.DateTime.Today || !ExcludeFuture)
					{	if (data.Date >= monthStart && data.Date <= monthEnd)
						{	if (kind == 0)
							{	monthExpense = monthExpense + data.Money;
							}
							if (kind == 1)
							{	monthIncome = monthIncome + data.Money;
							}
						}
						//今年内
						if (data.Date >= yearStart
										&& data.Date <= yearEnd)
						{	if (kind == 0)
							{	yearExpense = yearExpense + data.Money;
							}
							// Only records whose first add-info value is 0 enter the cash balance,
							// while every counted record enters the total balance; neither balance
							// is limited to the month or year window.
							if (kind == 1)
							{	yearIncome = yearIncome + data.Money;
							}
						}
						//現金残高
						if (data.AddInfo[0] == 0)
						{	if (kind == 0 || kind == 2)
							{	cashBalance = cashBalance - data.Money;
							}
							else
							{	cashBalance = cashBalance + data.Money;
							}
						}
						//残高合計
						if (kind == 0 || kind == 2)
						{	totalBalance = totalBalance - data.Money;
						}
						else
						{	totalBalance = totalBalance + data.Money;
						}
					}
				}
				//データベースにあってデータグリッドにない物
				for (int i = 0; i < this.PendingMoneyData.Count; i ++)
				{	ClassMoneyData pending
						= this.PendingMoneyData[i];
					// For pending records the future cut-off wraps every total, including the
					// session and today totals, unlike the ledger loop above.
					if(pending.Date <= System.DateTime.Today || !ExcludeFuture)
					{	if (pending.Money == long.MaxValue
										|| pending.Category == short.MaxValue)
						{	continue;
						}
						int pendingKind = CategoryKinds[pending.Category];
						//今回内
						if (pending.Tick > this.LastTick)
						{	if (pendingKind == 0)
							{	currentExpense = currentExpense + pending.Money;
							}
							if (pendingKind == 1)
							{	currentIncome = currentIncome + pending.Money;
							}
						}
						//今日内
						if (pending.Date >= dayStart && pending.Date <= dayEnd)
						{	if (pendingKind == 0)
							{	todayExpense = todayExpense + pending.Money;
							}
							if (pendingKind == 1)
							{	todayIncome = todayIncome + pending.Money;
							}
						}
						//今月内
						if(pending.Date >= monthStart && pending.Date <= monthEnd)
						{	if (pendingKind == 0)
							{	monthExpense = monthExpense + pending.Money;
							}
							if (pendingKind == 1)
							{	monthIncome = monthIncome + pending.Money;
							}
						}
						//今年内
						if(pending.Date >= yearStart && pending.Date <= yearEnd)
						{	if(pendingKind == 0)
							{	yearExpense = yearExpense + pending.Money;
							}
							if (pendingKind == 1)
							{	yearIncome = yearIncome + pending.Money;
							}
						}
						//現金残高
						if (pending.AddInfo[0] == 0)
						{	if (pendingKind == 0 || pendingKind == 2)
							{	cashBalance = cashBalance - pending.Money;
							}
							else
							{	cashBalance = cashBalance + pending.Money;
							}
						}
						//残高合計
						if (pendingKind == 0 || pendingKind == 2)
						{	totalBalance = totalBalance - pending.Money;
						}
						else
						{	totalBalance = totalBalance + pending.Money;
						}
					}
				}

				// Each enabled flag appends its label, the amount formatted with N0 (digit
				// grouping, no decimals, current culture), and two spaces.
				if (ShowCurrentExpense)
				{	tempText = tempText
							+ "今回支出 " + currentExpense.ToString("N0") + "  ";}
				if (ShowCurrentIncome)
				{	tempText = tempText
							+ "今回収入 " + currentIncome.ToString("N0") + "  ";}
				if (ShowTodayExpense)
				{	tempText = tempText
							+ "今日支出 " + todayExpense.ToString("N0") + "  ";}
				if (ShowTodayIncome)
				{	tempText = tempText
							+ "今日収入 " + todayIncome.ToString("N0") + "  ";}
				if (ShowMonthlyExpense)
				{	tempText = tempText
							+ "今月支出 " + monthExpense.ToString("N0") + "  ";}
				if (ShowMonthlyIncome)
				{	tempText = tempText
							+ "今月収入 " + monthIncome.ToString("N0") + "  ";}
				if (ShowYearExpense)
				{	tempText = tempText
							+ "今年支出 " + yearExpense.ToString("N0") + "  ";}
				if (ShowYearIncome)
				{	tempText = tempText
							+ "今年収入 " + yearIncome.ToString("N0") + "  ";}
				// The month change is income minus expense, e.g. 300000 income and 250000 expense
				// show 50,000.
				if (ShowMonthChange)
				{	tempText = tempText
							+ "今月増減 " + (monthIncome - monthExpense).ToString("N0") + "  ";}
				if (ShowYearChange)
				{	tempText = tempText
							+ "今年増減 " + (yearIncome - yearExpense).ToString("N0") + "  ";}
				if (ShowCashBalance)
				{	tempText = tempText
							+ "現金残高 " + cashBalance.ToString("N0") + "  ";}
				if (ShowTotalBalance)
				{	tempText = tempText
							+ "残高合計 " + totalBalance.ToString("N0") + "  ";}
			}
			return tempText;
		}
		
		/// <summary>
		/// Restores the message last saved for the selected tab.
		/// </summary>
		public void ShowStatusText()
		{	this.StatusLabel.Text = CategoryLabels[this.MainTabs.SelectedIndex];}

		/// <summary>
		/// With save set the message also becomes the selected tab's stored label, which the
		/// parameterless overload brings back later.
		/// </summary>
		public void ShowStatusText(string message, bool save)
		{	this.StatusLabel.Text = message;
			if(save)
			{	CategoryLabels[this.MainTabs.SelectedIndex] = message;}
		}
		
		/// <summary>
		/// Joins cells with separator and rows with "\n", adding no newline after the last row;
		/// null cells become empty.
		/// </summary>
		public string BuildCsvText
					(System.Collections.Generic.List<System.Collections.Generic.List<string>> rows
								 , string separator)
		{	StringBuilder builder = new StringBuilder();

			// In tab mode tabs are deleted from each cell, quotes are doubled, and the cell is
			// wrapped in quotes only if it then contains a quote or a newline, e.g. a"b becomes
			// "a""b".
			if (separator == "\t")
			{	for (int r = 0; r < rows.Count; r++)
				{	for (int c = 0; c < rows[r].Count; c++)
					{	string cell = rows[r][c];
						if(cell == null)
						{	cell = "";}
						//ダブルクォーテーションと改行を処理する
						cell = cell.Replace("\t", "");
						cell = cell.Replace("\"", "\"\"");
						if(cell.IndexOf('"') != -1
										|| cell.IndexOf('\n') != -1)
						{	cell = "\"" + cell + "\"";}
						builder.Append(cell);
						if(c == rows[r].Count - 1)
						{	if (r < rows.Count - 1)
							{	builder.Append("\n");}
						}
						else
						{	builder.Append(separator);}
					}
				}
			}
			else
			{	for (int r = 0; r < rows.Count; r++)
				{	for (int c = 0; c < rows[r].Count; c++)
					{	string cell = rows[r][c];
						// For other separators a cell is quoted, with inner quotes doubled, when
						// it contains the separator, a quote or a newline; other cells are written
						// unchanged.
						if(cell == null)
						{	cell = "";}
						//区切り文字・ダブルクォーテーション・改行を含むなら囲む
						if(cell.IndexOf(separator) != -1
										|| cell.IndexOf('"') != -1
										|| cell.IndexOf('\n') != -1)
						{	cell = "\"" + cell.Replace("\"", "\"\"") + "\"";}
						builder.Append(cell);
						if(c == rows[r].Count - 1)
						{	if (r < rows.Count - 1)
							{	builder.Append("\n");}
						}
						else
						{	builder.Append(separator);}
					}
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Splits text into rows of cells with a one-pass state machine after CRLF is turned into
		/// LF. The separator is compared with single characters, so only a one-character separator
		/// splits cells.
		/// </summary>
		public System.Collections.Generic.List<System.Collections.Generic.List
										<string>> 
										ParseCsvText(string text, string separator)
		{	//まず行に分ける
			System.Collections.Generic.List<System.Collections.Generic.List<string>>
						rows = new System.Collections.Generic.List<System.Collections.Generic.List<string>>();
			rows.Add(new System.Collections.Generic.List<string>());

			string normalized = text.Replace("\r\n", "\n");

			int row = 0;
			string cell = "";
			bool quoted = false;
			for (int i = 0; i < normalized.Length; i++)
			{	if (normalized[i] == '"')
				{	//ダブルクォーテーション
					if (quoted)
					{	//囲まれた状態にある
						// Inside quotes a doubled quote adds one literal quote and skips the
						// second character; any other quote closes the quoting. Outside quotes a
						// quote opens quoting even mid-cell, and the quote characters are never
						// kept.
						if (i == normalized.Length - 1 || normalized[i + 1] != '"')
						{	quoted = false;}
						else
						{	//エスケープされていた
							cell = cell + "\"";
							i++;
						}
					}
					else
					{	quoted = true;}
				}
				else if (normalized[i] == '\n')
				{	//改行
					if (!quoted)
					{	rows[row].Add(cell);
						cell = "";
						// A newline that is the last character ends the row without starting a new
						// empty one.
						if(i < normalized.Length - 1)
						{	//雑音対策
							rows.Add(new List<string>());
							row++;
						}
					}
					else
					{	cell = cell + "\n";}
				}
				else if(normalized[i].ToString() == separator)
				{	//"セル区切り"
					//囲まれていない時のみセル分けを行う
					if (!quoted)
					{	rows[row].Add(cell);
						cell = "";
					}
					else
					{	cell = cell + separator;}
				}
				else
				{	cell = cell + normalized[i].ToString();}
			}
			// The final cell is kept when it is non-empty or the text ends with the separator, so
			// "a,b" gives [[a,b]], "a," gives [[a,""]] and empty text gives one row with no cells.
			if (cell != "" || normalized.EndsWith(separator))
			{	//雑音対策
				rows[rows.Count - 1].Add(cell);
			}

			return rows;
		}
		
		/// <summary>
		/// Removes the record only when HasNonDefaultValues returns false. The grid row and the
		/// ledger entry are removed at the same index, which assumes the grid and MoneyData keep
		/// the same order.
		/// </summary>
		public void RemoveMoneyRecord(int index)
		{	if (!HasNonDefaultValues(Ledger.MoneyData[index]))
			{	for (int i = 0; i < ChangedRows.Count; i++)
				{	if (ChangedRows[i].Data != null
							&& ChangedRows[i].Data.Tick
							== Ledger.MoneyData[index].Tick)
					{	ChangedRows.RemoveAt(i);
						// Stepping back after RemoveAt keeps the element that shifted into slot i
						// from being skipped.
						i--;
					}
				}
				MoneyGrid.Rows.RemoveAt(index);
				Ledger.MoneyData.RemoveAt(index);
			}
		}
		
		/// <summary>
		/// The title is the file name without extension, or an untitled label when FilePath is
		/// empty. "Changed" means any ChangedRows entry with UndoCommand 0, 1 or 2, and any
		/// DiaryEntries entry marks the diary as updated.
		/// </summary>
		public void UpdateWindowTitle()
		{	if (Program.FilePath == "")
			{	Program.WindowTitle = "(無題) - こむぎの家計簿";}
			else
			{	Program.WindowTitle = Path.GetFileNameWithoutExtension(Program.FilePath) + " - こむぎの家計簿";}
			bool changed = false;
			for (int i = 0; i < ChangedRows.Count; i++)
			{	if (ChangedRows[i].UndoCommand == 0
									|| ChangedRows[i].UndoCommand == 1
									|| ChangedRows[i].UndoCommand == 2)
				{	changed = true;
					break;
				}
			}
			if (changed && DiaryEntries.Count > 0)
			{	this.Text = Program.WindowTitle + " (収支更新,日記更新)";}
			else if (changed)
			{	this.Text = Program.WindowTitle + " (収支更新)";}
			else if (DiaryEntries.Count > 0)
			{	this.Text = Program.WindowTitle + " (日記更新)";}
			else
			{	this.Text = Program.WindowTitle;}
			// The debug suffix is appended after whichever update suffix was chosen.
			if (LogEnabled)
			{	this.Text = this.Text + " (Debug Mode)";}
		}

		/// <summary>
		/// Valid values are 0..Count-1 plus short.MaxValue; with five categories, 5 and -1 are
		/// logged and rejected while 32767 passes.
		/// </summary>
		private bool IsInvalidCategory(short category)
		{	if (category < 0 || (category >= Ledger.CategoryData.Count
													&& category != short.MaxValue))
			{	AppendLog("異常値=" + category);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same range rule as IsInvalidCategory, checked against the add-info list at listIndex.
		/// </summary>
		private bool IsInvalidAddInfo(short value, int listIndex)
		{	if (value < 0 || (value >= Ledger.AddInfoData[listIndex].Count
													&& value != short.MaxValue))
			{	AppendLog("異常値=" + value);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Registers .khb under HKEY_CLASSES_ROOT: the extension points to AppName, whose
		/// shell\open\command runs this executable with the quoted file path, and DefaultIcon uses
		/// the executable's first icon.
		/// </summary>
		private void RegisterFileAssociation()
		{	string extension = ".khb";
			string command = "\"" + Application.ExecutablePath + "\" \"%1\"";
			string progId = AppName;
			string description = AppName + " こむぎの家計簿ファイル";
			string verb = "open";
			string verbText = AppName + " で開く(&O)";
			string iconPath = Application.ExecutablePath;
			int iconIndex = 0;

			try
			{	//拡張子.khbを関連づける
				RegistryKey extKey = Registry.ClassesRoot.CreateSubKey(extension);
				extKey.SetValue("", progId);
				extKey.Close();

				//動作指定をつける
				RegistryKey progKey = Registry.ClassesRoot.CreateSubKey(progId);
				progKey.SetValue("", description);
				// Each parent handle is closed right after its child key is opened, so every
				// opened key is closed exactly once on the success path.
				RegistryKey parentKey = progKey;
				progKey = progKey.CreateSubKey("shell\\" + verb);
				parentKey.Close();
				progKey.SetValue("", verbText);
				parentKey = progKey;
				progKey = progKey.CreateSubKey("command");
				parentKey.Close();
				progKey.SetValue("", command);
				progKey.Close();

				//ファイルのアイコンを指定する
				RegistryKey iconKey
							= Registry.ClassesRoot.CreateSubKey(progId
							+ "\\DefaultIcon");
				iconKey.SetValue("", iconPath + "," + iconIndex);
				// Any exception from the registry calls is caught and ignored, leaving whichever
				// keys were already written.
				iconKey.Close();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Only mode 2 copies the combo's current selection into index; other modes leave index
		/// unchanged.
		/// </summary>
		public void ReadComboIndex(int mode, ref int index, ComboBox combo)
		{	if (mode == 2)
			{	index = combo.SelectedIndex;}
		}

		/// <summary>
		/// Modes 0 and 2 reuse index, clamped down to the last item (seven with five items gives
		/// 4); other modes use defaultIndex, and the result is written back through index.
		/// </summary>
		public void RestoreComboIndex(int mode, ref int index, ComboBox combo, int defaultIndex)
		{	if(mode == 0 || mode == 2)
			{	if (index > combo.Items.Count - 1)
				{	index = combo.Items.Count - 1;}
			}
			else
			{	index = defaultIndex;}
			combo.SelectedIndex = index;
		}
	}
}
