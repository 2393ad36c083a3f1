/*
 * Builds the bar and pie charts from per-period total tables and handles editing in the category
 * grid and the additional-info sheet. RefreshBarOptions and RefreshPieOptions rebuild their combo
 * lists according to a mode field: 1 selects defaults, 0 restores saved choices, and 2 keeps the
 * current state; each sets the mode to 2 when it finishes. ResetModes sets all three modes back to
 * 1. Option change handlers ignore events while IsInitializing is set, remember per-kind
 * selections, set a pending flag and invalidate the tab. The pie paint handler then recalculates
 * totals, options and the chart in that order. Grid value-changed handlers validate each edit,
 * write it into Ledger, and undo a rejected edit with GridUpdating cleared so that the undo does
 * not run the handler again.
 */
using System;
using System.Collections.Generic;

namespace Kakeibo
{
	public partial class MainForm
	{
		/// <summary>
		/// Rebuilds every bar-chart option combo and the item lists for each kind, then fills the
		/// item combo for the current kind.
		/// </summary>
		public void RefreshBarOptions()
		{
			// The previous flag is restored at the end rather than cleared, so a caller that is
			// already initializing stays in that state.
			bool wasInitializing = IsInitializing;
			IsInitializing = true;
			// "gg" is the .NET era specifier, so era years are used when UseEraYear is set; both
			// chart option refreshes build the same formats.
			if (UseEraYear)
			{
				YearFormat = "ggyy年";
			}
			else
			{
				YearFormat = "yyyy年";
			}
			YearMonthDayFormat = YearFormat + "M月d日";
			// The period combo's items are never cleared here, so its index is read and restored
			// in place.
			ReadComboIndex(BarOptionsMode, ref BarPeriodIndex, BarPeriodCombo);
			RestoreComboIndex(BarOptionsMode, ref BarPeriodIndex, BarPeriodCombo, 2);
			// Start, end and kind indices are read before their combos are cleared below, so the
			// selection survives the item rebuild.
			ReadComboIndex(BarOptionsMode, ref BarStartIndex, BarStartCombo);
			ReadComboIndex(BarOptionsMode, ref BarEndIndex, BarEndCombo);
			BarStartCombo.Items.Clear();
			BarEndCombo.Items.Clear();
			// Start and end share the monthly label list; DrawBarChart adds each selected index as
			// months to EarliestDate.
			BarStartCombo.Items.AddRange(PeriodLabels[2]);
			BarEndCombo.Items.AddRange(PeriodLabels[2]);
			RestoreComboIndex(BarOptionsMode, ref BarStartIndex, BarStartCombo, 0);
			// The fallback for the end combo is its last item, so a fresh range covers every
			// month.
			RestoreComboIndex(BarOptionsMode, ref BarEndIndex, BarEndCombo, BarEndCombo.Items.Count - 1);
			ReadComboIndex(BarOptionsMode, ref BarKindIndex, BarKindCombo);
			BarKindCombo.Items.Clear();
			BarKindCombo.Items.Add("口座残高");
			BarKindCombo.Items.Add("分類");
			// Definitions from index 6 on name the additional-info lists, so kind index k+2
			// corresponds to ColumnDefinitions[k+6] and AddInfoData[k].
			for (int i = 6; i < ColumnDefinitions.Count; i++)
			{
				BarKindCombo.Items.Add(ColumnDefinitions[i].Name);
			}
			RestoreComboIndex(BarOptionsMode, ref BarKindIndex, BarKindCombo, 1);
			// Mode 0 restores the saved checkbox states; mode 1 sets defaults with running totals
			// off and the Y scale on; mode 2 leaves them as they are.
			if (BarOptionsMode == 0)
			{
				BarTotalCheck.Checked = BarTotalChecked;
				BarYScaleCheck.Checked = BarYScaleChecked;
			}
			else if (BarOptionsMode == 1)
			{
				BarTotalCheck.Checked = false;
				BarYScaleCheck.Checked = true;
			}
			// Item lists and their default selections are rebuilt only in modes 0 and 1; in mode 2
			// the existing ComboItems and BarItemSelections are reused.
			if (BarOptionsMode == 0 || BarOptionsMode == 1)
			{
				// One entry per kind: 0 is account balance, 1 is category, and k+2 is
				// additional-info list k.
				ComboItems = new string[Ledger.AddInfoData.Count + 2][];
				if (BarOptionsMode == 1)
				{
					BarItemSelections = new int[Ledger.AddInfoData.Count + 2];
				}
				// Balance layout for n accounts: display-ordered names at 0..n-1, the unentered
				// entry at n and all accounts at n+1. For example, with n=3, index 4 is "全口座",
				// which mode 1 selects.
				int itemCount = Ledger.AddInfoList[0].Count;
				ComboItems[0] = new string[itemCount + 2];
				for (int i = 0; i < itemCount; i++)
				{
					ComboItems[0][i] = Ledger.AddInfoList[0][AccountOrder[0][i]];
				}
				ComboItems[0][itemCount] = "(未入力)";
				ComboItems[0][itemCount + 1] = "全口座";
				if (BarOptionsMode == 1)
				{
					BarItemSelections[0] = itemCount + 1;
				}
				// Category items follow CategoryNodeIds order, so item j maps to node
				// CategoryNodeIds[j]; DrawBarChart relies on this mapping.
				itemCount = Ledger.CategoryNode.Count;
				ComboItems[1] = new string[itemCount];
				if (BarOptionsMode == 1)
				{
					BarItemSelections[1] = 0;
				}
				for (int j = 0; j < Ledger.CategoryNode.Count; j++)
				{
					ComboItems[1][j] = Ledger.CategoryNode[CategoryNodeIds[j]].Text;
				}
				// List 0 gets withdrawal and deposit prefixes and the other lists get expense and
				// income prefixes, but all lists use the same slot layout.
				for (int k = 0; k < Ledger.AddInfoData.Count; k++)
				{
					string outPrefix;
					string inPrefix;
					if (k == 0)
					{
						outPrefix = "出金 ";
						inPrefix = "入金 ";
					}
					else
					{
						outPrefix = "支出 ";
						inPrefix = "収入 ";
					}
					itemCount = Ledger.AddInfoData[k].Count;
					// Layout for n items, with 2n+4 slots: outflow names at 0..n-1, outflow
					// unentered at n, inflow names at n+1..2n, inflow unentered at 2n+1, all
					// outflows at 2n+2 and all inflows at 2n+3. For example, with n=2, slots 3 and
					// 4 are inflows, slot 6 is all-out and slot 7 is all-in.
					ComboItems[k + 2] = new string[itemCount * 2 + 4];
					for (int l = 0; l < itemCount; l++)
					{
						int itemIndex = AccountOrder[k][l];
						ComboItems[k + 2][l] = outPrefix + Ledger.AddInfoList[k][itemIndex];
						ComboItems[k + 2][l + itemCount + 1] = inPrefix + Ledger.AddInfoList[k][itemIndex];
					}
					ComboItems[k + 2][itemCount] = outPrefix + "(未入力)";
					ComboItems[k + 2][itemCount * 2 + 1] = inPrefix + "(未入力)";
					if (k == 0)
					{
						ComboItems[k + 2][itemCount * 2 + 2] = "出金全口座";
						ComboItems[k + 2][itemCount * 2 + 3] = "入金全口座";
					}
					else
					{
						ComboItems[k + 2][itemCount * 2 + 2] = "支出全費目";
						ComboItems[k + 2][itemCount * 2 + 3] = "収入全費目";
					}
					if (BarOptionsMode == 1)
					{
						// The default for an additional-info kind is the all-outflows slot.
						BarItemSelections[k + 2] = itemCount * 2 + 2;
					}
				}
			}
			// Later calls now keep the user's selections, and the change handlers begin marking
			// the document as changed.
			BarOptionsMode = 2;
			RefreshBarItems();
			IsInitializing = wasInitializing;
		}

		/// <summary>
		/// Loads the item list for the selected kind and selects the remembered index. The total
		/// checkbox is disabled for balances because DrawBarChart accumulates running totals only
		/// for kinds 1 and above.
		/// </summary>
		public void RefreshBarItems()
		{
			BarItemCombo.Items.Clear();
			int selected = BarKindCombo.SelectedIndex;
			BarItemCombo.Items.AddRange(ComboItems[selected]);
			BarItemCombo.SelectedIndex = BarItemSelections[selected];
			BarTotalCheck.Enabled = !(BarKindCombo.SelectedIndex == 0);
		}


		/// <summary>
		/// Turns the start and end month selections into a range of period bands, builds one series
		/// per nonzero item for the selected kind and item, and passes them to BarChart.
		/// </summary>
		public void DrawBarChart(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Period indices 0 to 2 use month boundaries, 3 uses quarters, 4 uses halves and any
			// other index uses years.
			int period = BarPeriodCombo.SelectedIndex;
			DateTime startMonthDate = EarliestDate.AddMonths(BarStartCombo.SelectedIndex);
			DateTime endMonthDate = EarliestDate.AddMonths(BarEndCombo.SelectedIndex);
			int firstYear = startMonthDate.Year;
			int lastYear = endMonthDate.Year;
			// Months are made zero-based so that integer division gives the quarter or half index.
			int firstMonth = startMonthDate.Month - 1;
			int lastMonth = endMonthDate.Month - 1;
			DateTime firstDay, lastDay;
			if (period == 0 || period == 1 || period == 2)
			{
				firstDay = Calculator.PeriodCalculator.GetMonthStart(firstYear, firstMonth);
				// The end is the day before the start of the following period, so the whole last
				// period is included.
				lastDay = Calculator.PeriodCalculator.GetMonthStart(lastYear, lastMonth).AddMonths(1).AddDays(-1);
			}
			else if (period == 3)
			{
				// For example, zero-based month 7 (August) divided by 3 gives quarter 2.
				firstDay = Calculator.PeriodCalculator.GetQuarterStart(firstYear, firstMonth / 3);
				lastDay = Calculator.PeriodCalculator.GetQuarterStart(lastYear, lastMonth / 3).AddMonths(3).AddDays(-1);
			}
			else if (period == 4)
			{
				firstDay = Calculator.PeriodCalculator.GetHalfStart(firstYear, firstMonth / 6);
				lastDay = Calculator.PeriodCalculator.GetHalfStart(lastYear, lastMonth / 6).AddMonths(6).AddDays(-1);
			}
			else
			{
				firstDay = Calculator.PeriodCalculator.GetYearStart(firstYear);
				lastDay = Calculator.PeriodCalculator.GetYearStart(lastYear).AddYears(1).AddDays(-1);
			}
			// FindDateBand can return -1 or -2; these are clamped to band 0 and to
			// PeriodStarts[period].Length - 2 respectively.
			int firstBand = FindDateBand(period, firstDay);
			int lastBand = FindDateBand(period, lastDay);
			if (firstBand == -1)
			{
				firstBand = 0;
			}
			if (firstBand == -2)
			{
				firstBand = PeriodStarts[period].Length - 2;
			}
			if (lastBand == -1)
			{
				lastBand = 0;
			}
			if (lastBand == -2)
			{
				lastBand = PeriodStarts[period].Length - 2;
			}
			// At least two bands are needed. For example, firstBand = lastBand = 4 gives one
			// point, and an empty chart is drawn instead.
			int pointCount = lastBand - firstBand + 1;
			if (pointCount < 2)
			{
				BarChart.DrawEmpty(sender, e);
				return;
			}
			BarChart.XLabels = new string[pointCount];
			for (int p = 0; p < pointCount; p++)
			{
				BarChart.XLabels[p] = PeriodLabels[period][p + firstBand];
			}
			int itemIndex = BarItemCombo.SelectedIndex;
			List<BalancePanel.ChartSeries> dataSeries = new List<BalancePanel.ChartSeries>();
			if (BarKindCombo.SelectedIndex == 0)
			{
				// Index n+1 is "all accounts": each account gets its own series, and s == n is the
				// unentered column, used directly.
				if (itemIndex == Ledger.AddInfoData[0].Count + 1)
				{
					int column;
					for (int s = 0; s < Ledger.AddInfoData[0].Count + 1; s++)
					{
						if (s == Ledger.AddInfoData[0].Count)
						{
							column = s;
						}
						else
						{
							// Other positions are display positions and go through AccountOrder to
							// reach the data column.
							column = AccountOrder[0][s];
						}
						BalancePanel.ChartSeries accountSeries = new BalancePanel.ChartSeries();
						// Series names are read from the combo at the same position because the
						// loop follows the combo layout.
						accountSeries.Name = (string)BarItemCombo.Items[s];
						// The colour depends on s, not on the position in the list, so an account
						// keeps its colour when zero series are dropped.
						accountSeries.Color = ColorPalette[s % ColorPalette.Length];
						accountSeries.Points = new BalancePanel.ChartPoint[pointCount];
						for (int p = 0; p < pointCount; p++)
						{
							accountSeries.Points[p] = new BalancePanel.ChartPoint(p, AccountTotals[period][firstBand + p, column]);
						}
						// A series is added only if at least one point is nonzero, so accounts
						// with no balance in the range do not appear.
						for (int p = 0; p < pointCount; p++)
						{
							if (accountSeries.Points[p].Value != 0L)
							{
								dataSeries.Add(accountSeries);
								break;
							}
						}
					}
				}
				else
				{
					int column;
					// A single account: position n is the unentered column itself, and every other
					// position is mapped through AccountOrder.
					if (itemIndex == Ledger.AddInfoData[0].Count)
					{
						column = itemIndex;
					}
					else
					{
						column = AccountOrder[0][itemIndex];
					}
					BalancePanel.ChartSeries accountSeries = new BalancePanel.ChartSeries();
					accountSeries.Name = (string)BarItemCombo.SelectedItem;
					accountSeries.Color = ColorPalette[0];
					accountSeries.Points = new BalancePanel.ChartPoint[pointCount];
					for (int p = 0; p < pointCount; p++)
					{
						accountSeries.Points[p] = new BalancePanel.ChartPoint(p, AccountTotals[period][firstBand + p, column]);
					}
					for (int p = 0; p < pointCount; p++)
					{
						if (accountSeries.Points[p].Value != 0L)
						{
							dataSeries.Add(accountSeries);
							break;
						}
					}
				}
			}
			else if (BarKindCombo.SelectedIndex == 1)
			{
				// The category item index maps through CategoryNodeIds. Each child gets a series
				// from CategoryTotals, and the parent gets one more series from BalanceMatrix.
				int parentNode = CategoryNodeIds[itemIndex];
				int seriesCount = Ledger.CategoryNode[parentNode].Nodes.Count + 1;
				for (int c = 0; c < seriesCount - 1; c++)
				{
					// The child TreeNode is turned back into its index in CategoryNode so that it
					// can address the totals columns.
					int childNode = Ledger.CategoryNode.IndexOf(Ledger.CategoryNode[parentNode].Nodes[c]);
					BalancePanel.ChartSeries childSeries = new BalancePanel.ChartSeries();
					childSeries.Name = Ledger.CategoryNode[childNode].Text;
					childSeries.Color = ColorPalette[c % ColorPalette.Length];
					childSeries.Points = new BalancePanel.ChartPoint[pointCount];
					for (int p = 0; p < pointCount; p++)
					{
						childSeries.Points[p] = new BalancePanel.ChartPoint(p, CategoryTotals[period][firstBand + p, childNode]);
					}
					for (int p = 0; p < pointCount; p++)
					{
						if (childSeries.Points[p].Value != 0L)
						{
							dataSeries.Add(childSeries);
							break;
						}
					}
				}
				BalancePanel.ChartSeries parentSeries = new BalancePanel.ChartSeries();
				parentSeries.Name = Ledger.CategoryNode[parentNode].Text;
				// The parent takes the palette slot after its children's.
				parentSeries.Color = ColorPalette[(seriesCount - 1) % ColorPalette.Length];
				parentSeries.Points = new BalancePanel.ChartPoint[pointCount];
				for (int p = 0; p < pointCount; p++)
				{
					parentSeries.Points[p] = new BalancePanel.ChartPoint(p, BalanceMatrix[period][firstBand + p, parentNode]);
				}
				for (int p = 0; p < pointCount; p++)
				{
					if (parentSeries.Points[p].Value != 0L)
					{
						dataSeries.Add(parentSeries);
						break;
					}
				}
				// Running total: each point adds the already accumulated point before it. For
				// example, 3, 5, 2 becomes 3, 8, 10. It applies only to series that passed the
				// zero filter.
				if (BarTotalCheck.Checked)
				{
					for (int s = 0; s < dataSeries.Count; s++)
					{
						for (int p = 1; p < dataSeries[s].Points.Length; p++)
						{
							dataSeries[s].Points[p].Value += dataSeries[s].Points[p - 1].Value;
						}
					}
				}
			}
			else
			{
				// The item index is decoded with the 2n+4 layout built in RefreshBarOptions for
				// this list.
				int infoIndex = BarKindCombo.SelectedIndex - 2;
				int itemCount = Ledger.AddInfoData[infoIndex].Count;
				if (itemIndex == itemCount * 2 + 2)
				{
					for (int s = 0; s < Ledger.AddInfoData[infoIndex].Count + 1; s++)
					{
						int column;
						if (s == Ledger.AddInfoData[infoIndex].Count)
						{
							column = s;
						}
						else
						{
							column = AccountOrder[infoIndex][s];
						}
						BalancePanel.ChartSeries outSeries = new BalancePanel.ChartSeries();
						outSeries.Name = (string)BarItemCombo.Items[s];
						outSeries.Color = ColorPalette[s % ColorPalette.Length];
						outSeries.Points = new BalancePanel.ChartPoint[pointCount];
						for (int p = 0; p < pointCount; p++)
						{
							outSeries.Points[p] = new BalancePanel.ChartPoint(p, AddInfoOutflowTotals[period][infoIndex][firstBand + p, column]);
						}
						for (int p = 0; p < pointCount; p++)
						{
							if (outSeries.Points[p].Value != 0L)
							{
								dataSeries.Add(outSeries);
								break;
							}
						}
					}
				}
				else if (itemIndex == itemCount * 2 + 3)
				{
					for (int s = 0; s < Ledger.AddInfoData[infoIndex].Count + 1; s++)
					{
						int column;
						if (s == Ledger.AddInfoData[infoIndex].Count)
						{
							column = s;
						}
						else
						{
							column = AccountOrder[infoIndex][s];
						}
						BalancePanel.ChartSeries inSeries = new BalancePanel.ChartSeries();
						// Inflow names start at combo slot n+1.
						inSeries.Name = (string)BarItemCombo.Items[itemCount + 1 + s];
						inSeries.Color = ColorPalette[s % ColorPalette.Length];
						inSeries.Points = new BalancePanel.ChartPoint[pointCount];
						for (int p = 0; p < pointCount; p++)
						{
							inSeries.Points[p] = new BalancePanel.ChartPoint(p, AddInfoInflowTotals[period][infoIndex][firstBand + p, column]);
						}
						for (int p = 0; p < pointCount; p++)
						{
							if (inSeries.Points[p].Value != 0L)
							{
								dataSeries.Add(inSeries);
								break;
							}
						}
					}
				}
				else if (itemIndex > itemCount)
				{
					// The index is shifted back into a display position. For example, with n=3,
					// item 6 becomes 2 and maps through AccountOrder, while item 7 becomes 3,
					// which equals n and selects the unentered column.
					itemIndex = itemIndex - itemCount - 1;
					int column;
					if (itemIndex == itemCount)
					{
						column = itemCount;
					}
					else
					{
						column = AccountOrder[infoIndex][itemIndex];
					}
					BalancePanel.ChartSeries inSeries = new BalancePanel.ChartSeries();
					inSeries.Name = (string)BarItemCombo.SelectedItem;
					inSeries.Color = ColorPalette[0];
					inSeries.Points = new BalancePanel.ChartPoint[pointCount];
					for (int p = 0; p < pointCount; p++)
					{
						inSeries.Points[p] = new BalancePanel.ChartPoint(p, AddInfoInflowTotals[period][infoIndex][firstBand + p, column]);
					}
					for (int p = 0; p < pointCount; p++)
					{
						if (inSeries.Points[p].Value != 0L)
						{
							dataSeries.Add(inSeries);
							break;
						}
					}
				}
				else
				{
					int column;
					// Outflow position n is the unentered column; lower positions map through
					// AccountOrder.
					if (itemIndex == itemCount)
					{
						column = itemCount;
					}
					else
					{
						column = AccountOrder[infoIndex][itemIndex];
					}
					BalancePanel.ChartSeries outSeries = new BalancePanel.ChartSeries();
					outSeries.Name = (string)BarItemCombo.SelectedItem;
					outSeries.Color = ColorPalette[0];
					outSeries.Points = new BalancePanel.ChartPoint[pointCount];
					for (int p = 0; p < pointCount; p++)
					{
						outSeries.Points[p] = new BalancePanel.ChartPoint(p, AddInfoOutflowTotals[period][infoIndex][firstBand + p, column]);
					}
					for (int p = 0; p < pointCount; p++)
					{
						if (outSeries.Points[p].Value != 0L)
						{
							dataSeries.Add(outSeries);
							break;
						}
					}
				}
				if (BarTotalCheck.Checked)
				{
					for (int s = 0; s < dataSeries.Count; s++)
					{
						for (int p = 1; p < dataSeries[s].Points.Length; p++)
						{
							dataSeries[s].Points[p].Value += dataSeries[s].Points[p - 1].Value;
						}
					}
				}
			}
			// When every series was dropped as all-zero, Series is set to null rather than to an
			// empty array.
			if (dataSeries.Count > 0)
			{
				BarChart.Series = dataSeries.ToArray();
			}
			else
			{
				BarChart.Series = null;
			}
			BarChart.ShowDetail = BarYScaleCheck.Checked;
			BarChart.DrawChart(sender, e);
		}

		/// <summary>
		/// Handles bar option changes outside initialization. It marks the document changed only in
		/// mode 2, records the item choice for the current kind, and requests a redraw.
		/// </summary>
		private void OnBarOptionChanged(object sender, System.EventArgs e)
		{
			if (IsInitializing == false)
			{
				if (BarOptionsMode == 2)
				{
					MarkChangedAndLog("", true, false);
				}
				if (sender == BarItemCombo)
				{
					// The choice is stored per kind, so switching kinds and back restores the
					// earlier item.
					BarItemSelections[BarKindCombo.SelectedIndex] = BarItemCombo.SelectedIndex;
				}
				BarChartPending = true;
				BarGraphTab.Invalidate();
			}
		}


		/// <summary>
		/// A kind change also rebuilds the item combo, because each kind has its own item list.
		/// </summary>
		private void OnBarKindChanged(object sender, System.EventArgs e)
		{
			if (IsInitializing == false)
			{
				if (BarOptionsMode == 2)
				{
					MarkChangedAndLog("", true, false);
				}
				BarChartPending = true;
				RefreshBarItems();
				BarGraphTab.Invalidate();
			}
		}


		/// <summary>
		/// Steps run in dependency order: totals, then option lists built from them, then the
		/// chart. Each pending flag is cleared once its step runs.
		/// </summary>
		private void OnPieGraphPaint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			if (TotalsPending == true)
			{
				RecalculateTotals();
				TotalsPending = false;
			}
			if (PieItemsPending == true)
			{
				RefreshPieOptions();
				PieItemsPending = false;
			}
			if (PieChartPending == true)
			{
				DrawPieChart(sender, e);
				PieChartPending = false;
				return;
			}
			// When nothing is pending, the existing chart is only redrawn.
			PieChart.Redraw(e);
		}

		/// <summary>
		/// Rebuilds the pie option lists and per-period and per-kind selections according to
		/// PieOptionsMode, then fills the month and item combos.
		/// </summary>
		public void RefreshPieOptions()
		{
			bool wasInitializing = IsInitializing;
			IsInitializing = true;
			if (UseEraYear)
			{
				YearFormat = "ggyy年";
			}
			else
			{
				YearFormat = "yyyy年";
			}
			YearMonthDayFormat = YearFormat + "M月d日";
			ReadComboIndex(PieOptionsMode, ref PiePeriodIndex, PiePeriodCombo);
			RestoreComboIndex(PieOptionsMode, ref PiePeriodIndex, PiePeriodCombo, 0);
			// PiePeriodSelections is indexed by the pie period combo, and combo index i uses
			// PeriodLabels[i+2]. Mode 1 selects the latest label of each list.
			if (PieOptionsMode == 1)
			{
				PiePeriodSelections = new int[4];
				PiePeriodSelections[0] = PeriodLabels[2].Length - 1;
				PiePeriodSelections[1] = PeriodLabels[3].Length - 1;
				PiePeriodSelections[2] = PeriodLabels[4].Length - 1;
				PiePeriodSelections[3] = PeriodLabels[5].Length - 1;
			}
			else
			{
				// In other modes, saved selections are clamped to the last label, since a label
				// list may have become shorter.
				if (PiePeriodSelections[0] > PeriodLabels[2].Length - 1)
				{
					PiePeriodSelections[0] = PeriodLabels[2].Length - 1;
				}
				if (PiePeriodSelections[1] > PeriodLabels[3].Length - 1)
				{
					PiePeriodSelections[1] = PeriodLabels[3].Length - 1;
				}
				if (PiePeriodSelections[2] > PeriodLabels[4].Length - 1)
				{
					PiePeriodSelections[2] = PeriodLabels[4].Length - 1;
				}
				if (PiePeriodSelections[3] > PeriodLabels[5].Length - 1)
				{
					PiePeriodSelections[3] = PeriodLabels[5].Length - 1;
				}
			}
			// The kind list is rebuilt only in modes 0 and 1; mode 0 then restores the saved kind
			// and mode 1 selects balances.
			if (PieOptionsMode == 0 || PieOptionsMode == 1)
			{
				PieKindCombo.Items.Clear();
				PieKindCombo.Items.Add("口座残高");
				PieKindCombo.Items.Add("分類");
				for (int j = 6; j < ColumnDefinitions.Count; j++)
				{
					PieKindCombo.Items.Add(ColumnDefinitions[j].Name);
				}
			}
			if (PieOptionsMode == 0)
			{
				PieKindCombo.SelectedIndex = PieKindIndex;
			}
			else if (PieOptionsMode == 1)
			{
				PieKindCombo.SelectedIndex = 0;
			}
			// Only categories with at least two child nodes are offered, in CategoryNodeIds order,
			// because a pie needs several children to split.
			List<int> parentNodes = new List<int>();
			for (int i = 0; i < Ledger.CategoryData.Count; i++)
			{
				int nodeIndex = CategoryNodeIds[i];
				if (Ledger.CategoryNode[nodeIndex].Nodes.Count >= 2)
				{
					parentNodes.Add(nodeIndex);
				}
			}
			// Both arrays stay null when no category qualifies; RefreshPieItems and DrawPieChart
			// check CategoryNames for null.
			CategoryIds = null;
			CategoryNames = null;
			if (parentNodes.Count > 0)
			{
				CategoryIds = new int[parentNodes.Count];
				parentNodes.CopyTo(CategoryIds);
				CategoryNames = new string[CategoryIds.Length];
				for (int j = 0; j < CategoryIds.Length; j++)
				{
					CategoryNames[j] = Ledger.CategoryNode[CategoryIds[j]].Text;
				}
			}
			if (PieOptionsMode == 1)
			{
				// Mode 1 sets every kind's item selection to 0.
				PieItemSelections = new int[Ledger.AddInfoData.Count + 2];
				for (int k = 0; k < PieItemSelections.Length; k++)
				{
					PieItemSelections[k] = 0;
				}
			}
			else if (CategoryNames != null)
			{
				// Otherwise the category selection is clamped to the name list. Additional-info
				// selections are limited to 0 (支出) or 1 (収入). Both clamps run only when
				// CategoryNames is not null.
				if (PieItemSelections[1] > CategoryNames.Length - 1)
				{
					PieItemSelections[1] = CategoryNames.Length - 1;
				}
				for (int k = 2; k < PieItemSelections.Length; k++)
				{
					if (PieItemSelections[k] > 1)
					{
						PieItemSelections[k] = 1;
					}
				}
			}
			PieOptionsMode = 2;
			RefreshPieItems();
			IsInitializing = wasInitializing;
		}

		public void RefreshPieItems()               //「表示期間」と「場合」のコンボボックスを作成する
		{
			// Period combo index 4 disables the month combo and leaves it empty. DrawPieChart then
			// uses band 0 for that case.
			PieMonthCombo.Enabled = !(PiePeriodCombo.SelectedIndex == 4);
			// The balance kind has no item list, so its item combo is disabled and left empty.
			PieItemCombo.Enabled = !(PieKindCombo.SelectedIndex == 0);
			PieMonthCombo.Items.Clear();
			if (PiePeriodCombo.SelectedIndex != 4)
			{
				PieMonthCombo.Items.AddRange(PeriodLabels[PiePeriodCombo.SelectedIndex + 2]);
				PieMonthCombo.SelectedIndex = PiePeriodSelections[PiePeriodCombo.SelectedIndex];
			}
			PieItemCombo.Items.Clear();
			if (PieKindCombo.SelectedIndex == 1)
			{
				if (CategoryNames != null)
				{
					PieItemCombo.Items.AddRange(CategoryNames);
					PieItemCombo.SelectedIndex = PieItemSelections[PieKindCombo.SelectedIndex];
				}
			}
			else if (PieKindCombo.SelectedIndex != 0)
			{
				PieItemCombo.Items.Add("支出");
				PieItemCombo.Items.Add("収入");
				PieItemCombo.SelectedIndex = PieItemSelections[PieKindCombo.SelectedIndex];
			}
		}

		/// <summary>
		/// Draws a pie for one band of one period. It builds one slice for each positive amount in
		/// the chosen totals table and sorts the slices largest first.
		/// </summary>
		public void DrawPieChart(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// The combo index is offset by 2 into the period tables, so combo index 4 is period 6,
			// which always uses band 0.
			int period = PiePeriodCombo.SelectedIndex + 2;
			int band;
			if (period == 6)
			{
				band = 0;
			}
			else
			{
				band = PieMonthCombo.SelectedIndex;
			}
			List<AddInfoTabState.PieSlice> slices = new List<AddInfoTabState.PieSlice>();
			if (PieKindCombo.SelectedIndex == 0)
			{
				// The last column of AccountTotals is excluded. Columns are data indices, not
				// display order, and a column past the list count is named as unentered.
				for (int account = 0; account < AccountTotals[period].GetLength(1) - 1; account++)
				{
					AddInfoTabState.PieSlice accountSlice = new AddInfoTabState.PieSlice();
					accountSlice.Color = ColorPalette[account % ColorPalette.Length];
					if (account < Ledger.AddInfoList[0].Count)
					{
						accountSlice.Name = Ledger.AddInfoList[0][account];
					}
					else
					{
						accountSlice.Name = "(未入力)";
					}
					accountSlice.Amount = AccountTotals[period][band, account];
					// Only positive amounts become slices, so zero or negative balances are not
					// shown.
					if (accountSlice.Amount > 0L)
					{
						slices.Add(accountSlice);
					}
				}
			}
			else if (PieKindCombo.SelectedIndex == 1)
			{
				if (CategoryNames != null)
				{
					// The item index maps through CategoryIds, which holds only parents with two
					// or more children.
					int parentNode = CategoryIds[PieItemCombo.SelectedIndex];
					int childCount = Ledger.CategoryNode[parentNode].Nodes.Count;
					for (int i = 0; i < childCount; i++)
					{
						int childNode = Ledger.CategoryNode.IndexOf(Ledger.CategoryNode[parentNode].Nodes[i]);
						AddInfoTabState.PieSlice categorySlice = new AddInfoTabState.PieSlice();
						categorySlice.Color = ColorPalette[i % ColorPalette.Length];
						categorySlice.Name = Ledger.CategoryNode[childNode].Text;
						categorySlice.Amount = CategoryTotals[period][band, childNode];
						if (categorySlice.Amount > 0L)
						{
							slices.Add(categorySlice);
						}
					}
				}
			}
			else
			{
				int infoIndex = PieKindCombo.SelectedIndex - 2;
				// Item 0 is expense (outflow totals) and any other item is income (inflow totals).
				// Every column is included, and a column beyond the list count is named as
				// unentered.
				if (PieItemCombo.SelectedIndex == 0)
				{
					for (int i = 0; i < AddInfoOutflowTotals[period][infoIndex].GetLength(1); i++)
					{
						AddInfoTabState.PieSlice outSlice = new AddInfoTabState.PieSlice();
						outSlice.Color = ColorPalette[i % ColorPalette.Length];
						if (i < Ledger.AddInfoList[infoIndex].Count)
						{
							outSlice.Name = Ledger.AddInfoList[infoIndex][i];
						}
						else
						{
							outSlice.Name = "(未入力)";
						}
						outSlice.Amount = AddInfoOutflowTotals[period][infoIndex][band, i];
						if (outSlice.Amount > 0L)
						{
							slices.Add(outSlice);
						}
					}
				}
				else
				{
					for (int i = 0; i < AddInfoInflowTotals[period][infoIndex].GetLength(1); i++)
					{
						AddInfoTabState.PieSlice inSlice = new AddInfoTabState.PieSlice();
						inSlice.Color = ColorPalette[i % ColorPalette.Length];
						if (i < Ledger.AddInfoList[infoIndex].Count)
						{
							inSlice.Name = Ledger.AddInfoList[infoIndex][i];
						}
						else
						{
							inSlice.Name = "(未入力)";
						}
						inSlice.Amount = AddInfoInflowTotals[period][infoIndex][band, i];
						if (inSlice.Amount > 0L)
						{
							slices.Add(inSlice);
						}
					}
				}
			}
			// Colours are assigned before sorting, so each slice keeps the colour of its source
			// index.
			slices.Sort(new System.Comparison<AddInfoTabState.PieSlice>(CompareByAmount));
			PieChart.Slices = slices.ToArray();
			PieChart.DrawChart(sender, e);
		}

		/// <summary>
		/// Records the month choice per period and the item choice per kind before requesting a
		/// redraw.
		/// </summary>
		private void OnPieOptionChanged(object sender, System.EventArgs e)
		{
			if (IsInitializing == false)
			{
				if (PieOptionsMode == 2)
				{
					MarkChangedAndLog("", true, false);
				}
				if (sender == PieMonthCombo)
				{
					PiePeriodSelections[PiePeriodCombo.SelectedIndex] = PieMonthCombo.SelectedIndex;
				}
				if (sender == PieItemCombo)
				{
					PieItemSelections[PieKindCombo.SelectedIndex] = PieItemCombo.SelectedIndex;
				}
				PieChartPending = true;
				PieGraphTab.Invalidate();
			}
		}

		private void OnPieKindChanged(object sender, System.EventArgs e)
		{
			if (IsInitializing == false)
			{
				if (PieOptionsMode == 2)
				{
					MarkChangedAndLog("", true, false);
				}
				PieChartPending = true;
				RefreshPieItems();
				PieGraphTab.Invalidate();
			}
		}

		/// <summary>
		/// Orders slices by descending amount. For example, 500 against 300 returns -1, so 500
		/// comes first. Equal amounts return 0, and List.Sort does not keep their order.
		/// </summary>
		public static int CompareByAmount(AddInfoTabState.PieSlice sliceA, AddInfoTabState.PieSlice sliceB)
		{
			if (sliceA.Amount == sliceB.Amount)
			{
				return 0;
			}
			if (sliceA.Amount > sliceB.Amount)
			{
				return -1;
			}
			return 1;
		}


		/// <summary>
		/// Sets all three chart modes to 1, so the next refresh rebuilds item lists and defaults.
		/// </summary>
		private void ResetModes()
		{
			LineOptionsMode = 1;
			BarOptionsMode = 1;
			PieOptionsMode = 1;
		}


		private void OnCategoryCellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Row -1 is the header. The tree selection follows the row through CategoryNodeIds.
			if (IsInitializing == false && e.RowIndex >= 0)
			{
				CategoryTree.SelectedNode = Ledger.CategoryNode[CategoryNodeIds[e.RowIndex]];

				if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 5)
				{
					// Name, shortcut and comment cells save their text so that the value-changed
					// handler can restore it when an edit is rejected.
					CategoryCellOldText = (string)CategoryGrid[e.ColumnIndex, e.RowIndex].Value;
				}

				// Name and comment take free text and get the configured IME mode; the other
				// columns have IME disabled.
				if (e.ColumnIndex == 1 || e.ColumnIndex == 5)
				{
					ApplyImeMode(CategoryGrid);
				}
				else
				{
					CategoryGrid.ImeMode = System.Windows.Forms.ImeMode.Disable;
				}
			}
		}

		private void OnCategoryColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			// The document is marked changed only when WindowState is 0 (FormWindowState.Normal);
			// the columns are refitted in every case.
			if (IsInitializing == false && (int)WindowState == 0)
			{
				MarkChangedAndLog("", true, false);
			}
			FitColumnsToView(false);
		}



		private void OnCategoryCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// GridUpdating is false while the code itself writes cells, so those writes are not
			// treated as edits.
			if (GridUpdating == false)
			{
				return;
			}
			int nodeIndex = CategoryNodeIds[e.RowIndex];
			EditText = "";
			// Columns 0 and 4 hold a checkbox and a combo, so their values are not read as text.
			if (e.ColumnIndex != 0 && e.ColumnIndex != 4)
			{
				EditText = (string)CategoryGrid[e.ColumnIndex, e.RowIndex].Value;
				if (EditText == null)
				{
					EditText = "";
				}
			}
			if (e.ColumnIndex == 0)
			{
				if ((bool)CategoryGrid[0, e.RowIndex].Value == true)
				{
					// The checked row's node id becomes CheckedCategory; Int16.MaxValue means that
					// no category is checked.
					CheckedCategory = (short)CategoryNodeIds[e.RowIndex];
				}
				else
				{
					CheckedCategory = Int16.MaxValue;
				}
				MarkChangedAndLog("", true, false);
			}
			if (e.ColumnIndex == 1)
			{
				// Rejected edits put back the saved text with GridUpdating off, so the restore
				// does not run this handler again.
				if (EditText == "")
				{
					Calculator.MessageDialogs.ShowError("分類名が不正です。");
					GridUpdating = false;
					CategoryGrid[e.ColumnIndex, e.RowIndex].Value = CategoryCellOldText;
					GridUpdating = true;
					return;
				}
				bool duplicated = false;
				System.Windows.Forms.TreeNode treeNode = Ledger.CategoryNode[nodeIndex];
				// Names must be unique among siblings; the node being edited is excluded from the
				// comparison.
				for (int i = 0; i < treeNode.Parent.Nodes.Count; i++)
				{
					if (treeNode.Parent.Nodes[i].Text == EditText && treeNode != treeNode.Parent.Nodes[i])
					{
						duplicated = true;
					}
				}
				if (duplicated == true)
				{
					Calculator.MessageDialogs.ShowError("ひとつの階層に同じ分類は作成できません。");
					GridUpdating = false;
					CategoryGrid[e.ColumnIndex, e.RowIndex].Value = CategoryCellOldText;
					GridUpdating = true;
					return;
				}
				Ledger.CategoryNode[nodeIndex].Text = EditText;
				MarkChangedAndLog("", true, true);
				if (ShortcutFromName == true)
				{
					// A derived shortcut is written to column 2 with GridUpdating on, so that
					// write runs this handler for column 2 and passes the uniqueness check. The
					// saved text for column 2 is taken first to allow the restore.
					EditText = Calculator.KanaConverter.ToShortcut(EditText, NameIndex);
					CategoryCellOldText = (string)CategoryGrid[2, e.RowIndex].Value;
					GridUpdating = false; //Monoでは移動時の確定でこの処理が繰り返し呼ばれる
					CategoryGrid.CurrentCell = CategoryGrid[2, e.RowIndex];
					GridUpdating = true;
					CategoryGrid[2, e.RowIndex].Value = EditText;
				}
			}

			if (e.ColumnIndex == 2)
			{
				bool shortcutExists = false;
				for (int i = 0; i < Ledger.CategoryData.Count; i++)
				{
					// Shortcuts must be unique across all categories; an empty shortcut never
					// conflicts.
					if (Ledger.CategoryData[i].ShortCut == EditText && EditText != "" && i != nodeIndex)
					{
						shortcutExists = true;
						break;
					}
				}
				if (shortcutExists == true)
				{
					Calculator.MessageDialogs.ShowError("既に登録されているショートカットです。");
					GridUpdating = false;
					CategoryGrid[2, e.RowIndex].Value = CategoryCellOldText;
					GridUpdating = true;
					return;
				}
				Ledger.CategoryData[nodeIndex].ShortCut = EditText;
				MarkChangedAndLog("", true, false);
			}
			if (e.ColumnIndex == 3)
			{
				// An empty budget counts as 0 and commas are removed before parsing. For example,
				// "1,200" becomes 1200, which is written back as a number.
				if (EditText == "")
				{
					EditText = "0";
				}
				EditText = EditText.Replace(",", "");
				Ledger.CategoryData[nodeIndex].Budget = long.Parse(EditText);
				GridUpdating = false;
				CategoryGrid[e.ColumnIndex, e.RowIndex].Value = Ledger.CategoryData[nodeIndex].Budget;
				GridUpdating = true;
				MarkChangedAndLog("", true, true);
			}
			if (e.ColumnIndex == 4)
			{
				string value = CategoryGrid[4, e.RowIndex].Value.ToString();
				short account;
				// The blank item means no account, stored as Int16.MaxValue; otherwise the name is
				// looked up in account list 0.
				if (value == " ")
				{
					account = Int16.MaxValue;
				}
				else
				{
					account = (short)Ledger.AddInfoList[0].IndexOf(value);
				}
				Ledger.CategoryData[nodeIndex].Account = account;
				MarkChangedAndLog("", true, false);
			}
			if (e.ColumnIndex == 5)
			{
				Ledger.CategoryData[nodeIndex].Comment = EditText;
				// An empty comment clears the tooltip rather than setting an empty one.
				if (EditText == "")
				{
					Ledger.CategoryNode[nodeIndex].ToolTipText = null;
				}
				else
				{
					Ledger.CategoryNode[nodeIndex].ToolTipText = EditText;
				}
				MarkChangedAndLog("", true, false);
			}
		}

		private void OnCategoryCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (IsInitializing || e.RowIndex == -1)
			{
				return;
			}
			// Makes the checkbox column act like a radio group. Other rows are cleared with
			// GridUpdating off so that no value-changed work runs for them. The clicked row is
			// toggled with GridUpdating on so that CheckedCategory follows it.
			if (e.ColumnIndex == 0)
			{
				for (int j = 0; j < CategoryGrid.Rows.Count; j++)
				{
					if (j != e.RowIndex)
					{
						GridUpdating = false;
						CategoryGrid[0, j].Value = false;
						GridUpdating = true;
					}
					else
					{
						CategoryGrid[0, e.RowIndex].Value = !(bool)CategoryGrid[0, e.RowIndex].Value;
					}
				}
			}
		}



		/// <summary>
		/// The existing comment names the purpose. The method rebuilds every row in CategoryNodeIds
		/// order and restores the current cell afterwards.
		/// </summary>
		public void RefreshCategoryGrid()                          //分類一覧シートの表示
		{
			// Cell writes are suppressed here and re-enabled at the end.
			GridUpdating = false;
			int currentColumn = -1;
			int currentRow = -1;
			if (CategoryGrid.CurrentCell != null)
			{
				currentColumn = CategoryGrid.CurrentCell.ColumnIndex;
				currentRow = CategoryGrid.CurrentCell.RowIndex;
			}
			CategoryGrid.Rows.Clear();
			string[] accountNames = new string[Ledger.AddInfoList[0].Count];
			for (int i = 0; i < Ledger.AddInfoList[0].Count; i++)
			{
				accountNames[i] = Ledger.AddInfoList[0][AccountOrder[0][i]];
			}
			for (int i = 0; i < Ledger.CategoryNode.Count; i++)
			{
				int nodeIndex = CategoryNodeIds[i];
				CategoryGrid.Rows.Add();
				int rowIndex = CategoryGrid.Rows.Count - 1;
				if (CheckedCategory == nodeIndex)
				{
					CategoryGrid[0, rowIndex].Value = true;
				}
				else
				{
					CategoryGrid[0, rowIndex].Value = false;
				}
				// The checkbox cell is coloured by category kind: 0 is expense, 1 is income, and 2
				// to 4 are transfer.
				if (CategoryKinds[nodeIndex] == 0)
				{
					CategoryGrid[0, rowIndex].Style.BackColor = ColorExpenseCategory;
				}
				if (CategoryKinds[nodeIndex] == 1)
				{
					CategoryGrid[0, rowIndex].Style.BackColor = ColorIncomeCategory;
				}
				if (CategoryKinds[nodeIndex] >= 2 && CategoryKinds[nodeIndex] <= 4)
				{
					CategoryGrid[0, rowIndex].Style.BackColor = ColorTransferCategory;
				}
				CategoryGrid[1, rowIndex].Value = Ledger.CategoryNode[nodeIndex].Text;
				// Nodes 0 to 4 cannot be renamed.
				if (nodeIndex < 5)
				{
					CategoryGrid[1, rowIndex].ReadOnly = true;
				}
				CategoryGrid[2, rowIndex].Value = Ledger.CategoryData[nodeIndex].ShortCut;
				// Only kind 0 categories take a budget; other rows show "-" and are read-only.
				if (CategoryKinds[nodeIndex] == 0)
				{
					CategoryGrid[3, rowIndex].Value = Ledger.CategoryData[nodeIndex].Budget;
				}
				else
				{
					CategoryGrid[3, rowIndex].Value = "-";
					CategoryGrid[3, rowIndex].ReadOnly = true;
					CategoryGrid[3, rowIndex].Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
				}
				System.Windows.Forms.DataGridViewComboBoxCell dataGridViewComboBoxCell = (System.Windows.Forms.DataGridViewComboBoxCell)CategoryGrid[4, rowIndex];
				// Each row's account combo gets a blank entry followed by the account names in
				// display order; Int16.MaxValue shows the blank.
				dataGridViewComboBoxCell.Items.Clear();
				dataGridViewComboBoxCell.Items.Add(" ");
				dataGridViewComboBoxCell.Items.AddRange(accountNames);
				if (Ledger.CategoryData[nodeIndex].Account == Int16.MaxValue)
				{
					dataGridViewComboBoxCell.Value = " ";
				}
				else
				{
					dataGridViewComboBoxCell.Value = Ledger.AddInfoList[0][(int)Ledger.CategoryData[nodeIndex].Account];
				}
				CategoryGrid[5, rowIndex].Value = Ledger.CategoryData[nodeIndex].Comment;
			}
			// The saved row is clamped in case the grid now has fewer rows.
			if (currentRow >= CategoryGrid.Rows.Count)
			{
				currentRow = CategoryGrid.Rows.Count - 1;
			}
			if (currentColumn != -1)
			{
				CategoryGrid.CurrentCell = CategoryGrid[currentColumn, currentRow];
			}
			GridUpdating = true;
		}

		private void OnCategoryEditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			// Text columns 1 to 3 get an empty context menu and the key filter.
			// OnCategoryCellEndEdit removes the filter again, so it is not attached twice when the
			// editing control is shown again.
			if (CategoryGrid.CurrentCell.ColumnIndex >= 1 && CategoryGrid.CurrentCell.ColumnIndex <= 3)
			{
				CategoryGridEditor = (System.Windows.Forms.DataGridViewTextBoxEditingControl)e.Control;
				CategoryGridEditor.ContextMenuStrip = EmptyMenu;
				CategoryGridEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnCategoryEditKeyPress);
			}
		}


		private void OnCategoryCellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (CategoryGrid.CurrentCell.ColumnIndex >= 1 && CategoryGrid.CurrentCell.ColumnIndex <= 3)
			{
				// Removing a handler with a new delegate for the same method and target detaches
				// the one added earlier.
				CategoryGridEditor.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(OnCategoryEditKeyPress);
			}
		}


		private void OnCategoryEditKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The shortcut column accepts only letters, turned to upper case, and backspace (8).
			char value = char.ToUpper(e.KeyChar);
			if (CategoryGrid.CurrentCell.ColumnIndex == 2)
			{
				if ((value >= 'A' && value <= 'Z') || value == 8)
				{
					e.KeyChar = value;
				}
				else
				{
					e.Handled = true;
				}
			}
			if (CategoryGrid.CurrentCell.ColumnIndex == 3)
			{
				// Every key in the budget column is consumed. The text is rebuilt by
				// FormatAmountInput and the caret is placed at the end.
				e.Handled = true;
				CategoryGridEditor.Text = FormatAmountInput(e.KeyChar, CategoryGridEditor.Text);
				CategoryGridEditor.Select(CategoryGridEditor.Text.Length, 0);
			}
		}


		private void OnCategoryGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click moves the current cell under the pointer, so that later actions use
			// that cell.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				System.Windows.Forms.DataGridView.HitTestInfo hitTestInfo = CategoryGrid.HitTest(e.X, e.Y);
				if (hitTestInfo.RowIndex >= 0 && hitTestInfo.ColumnIndex >= 0)
				{
					CategoryGrid.CurrentCell = CategoryGrid[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex];
				}
			}
		}


		/// <summary>
		/// Appends a name and a data record to list listIndex and gives it the next order position.
		/// It then resets the chart modes, because the item lists change size.
		/// </summary>
		public void AddAccountInfo(short listIndex, string name, string shortcut)
		{
			Ledger.AddInfoList[listIndex].Add(name);
			Ledger.AddInfoData[listIndex].Add(new ClassAddInfoData());
			Ledger.AddInfoData[listIndex][Ledger.AddInfoData[listIndex].Count - 1].ShortCut = shortcut;
			Ledger.AddInfoData[listIndex][Ledger.AddInfoData[listIndex].Count - 1].Order = (short)(Ledger.AddInfoData[listIndex].Count - 1);
			ResetModes();
		}

		public void FillItemList(string[] items)
		{
			// BeginUpdate and EndUpdate group the clear and the refill into a single repaint.
			ItemListDialog.ItemListBox.BeginUpdate();
			ItemListDialog.ItemListBox.Items.Clear();
			ItemListDialog.ItemListBox.Items.AddRange(items);
			ItemListDialog.ItemListBox.EndUpdate();
		}

		private void OnAddInfoCellEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (IsInitializing == false && e.RowIndex >= 0)
			{
				// Name, shortcut and comment cells save their text for a later restore; IME
				// applies to name and comment only.
				if (e.ColumnIndex == 1 || e.ColumnIndex == 2 || e.ColumnIndex == 4)
				{
					AddInfoCellOldText = (string)AddInfoSheet[e.ColumnIndex, e.RowIndex].Value;
				}

				if (e.ColumnIndex == 1 || e.ColumnIndex == 4)
				{
					ApplyImeMode(AddInfoSheet);
				}
				else
				{
					AddInfoSheet.ImeMode = System.Windows.Forms.ImeMode.Disable;
				}
			}
		}

		private void OnAddInfoColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			if (IsInitializing == false && (int)WindowState == 0)
			{
				MarkChangedAndLog("", true, false);
			}
			FitColumnsToView(false);
		}

		/// <summary>
		/// DragRow is the display row pressed with the left button. DragBox is the drag threshold
		/// around that press, and Rectangle.Empty means no drag is pending.
		/// </summary>
		private int DragRow;
		private System.Drawing.Rectangle DragBox;

		/// <summary>
		/// The existing comment names the purpose. The method fills the sheet for the selected list
		/// in AccountOrder order with events suppressed.
		/// </summary>
		public void ApplyAddInfoToListDgv()                          //追加情報シートの表示
		{
			GridUpdating = false;
			RebuildAddInfoTables();
			// The list box is refilled only when its count differs from the number of lists; its
			// names come from ColumnDefinitions offset by 6.
			if (AddInfoList.Items.Count != Ledger.AddInfoList.Count)
			{
				AddInfoList.Items.Clear();
				for (int i = 0; i < Ledger.AddInfoList.Count; i++)
				{
					AddInfoList.Items.Add(ColumnDefinitions[i + 6].Name);
				}
			}
			if (AddInfoList.SelectedIndex == -1)
			{
				AddInfoList.SelectedIndex = 0;
			}
			int list = AddInfoList.SelectedIndex;
			// List 0 cannot be deleted or renamed.
			DeleteColumnMenuItem.Enabled = list > 0;
			RenameColumnMenuItem.Enabled = list > 0;
			int currentColumn = -1;
			int currentRow = -1;
			if (AddInfoSheet.CurrentCell != null)
			{
				currentColumn = AddInfoSheet.CurrentCell.ColumnIndex;
				currentRow = AddInfoSheet.CurrentCell.RowIndex;
			}
			AddInfoSheet.Rows.Clear();
			for (int i = 0; i < Ledger.AddInfoList[list].Count; i++)
			{
				int itemIndex = AccountOrder[list][i];
				ClassAddInfoData data = Ledger.AddInfoData[list][itemIndex];
				AddInfoSheet.Rows.Add();
				// The checkbox is set on the row whose data index equals ColumnIndexes for the
				// list.
				AddInfoSheet[0, i].Value = ColumnIndexes[list] == itemIndex;
				AddInfoSheet[1, i].Value = Ledger.AddInfoList[list][itemIndex];
				AddInfoSheet[2, i].Value = data.ShortCut;
				AddInfoSheet[3, i].Value = data.Budget;
				AddInfoSheet[4, i].Value = data.Comment;
				// Credit settings exist only for list 0; other lists show "-".
				if (list != 0)
				{
					AddInfoSheet[5, i].Value = "-";
				}
				else if (data.Credit)
				{
					//締め日・支払日・引落口座
					AddInfoSheet[5, i].Value = FormatCreditDay(data.Day1) + "締め " + ColumnSet.MonthNames[data.Month] + FormatCreditDay(data.Day2) + "払い " + Ledger.AddInfoList[0][data.CreditAccount];
				}
				else
				{
					AddInfoSheet[5, i].Value = "なし";
				}
			}
			if (currentRow >= AddInfoSheet.Rows.Count)
			{
				currentRow = AddInfoSheet.Rows.Count - 1;
			}
			if (currentColumn != -1 && currentRow != -1)
			{
				AddInfoSheet.CurrentCell = AddInfoSheet[currentColumn, currentRow];
			}
			GridUpdating = true;
		}

		/// <summary>
		/// Days are stored zero-based, and 28 means the month end. For example, 0 gives "1日", 24
		/// gives "25日" and 28 gives "月末".
		/// </summary>
		public static string FormatCreditDay(int day)
		{
			if (day == 28)
			{
				return "月末";
			}
			return (day + 1) + "日";
		}

		private void OnAddInfoListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Changes made while GridUpdating is false, such as the rename in OnAddInfoTextLeave,
			// do not rebuild the sheet.
			if (IsInitializing == false && GridUpdating == true)
			{
				ApplyAddInfoToListDgv();
			}
		}

		private void OnAddInfoListMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A right click selects the item under the pointer before its menu is used.
			if (e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				int index = AddInfoList.IndexFromPoint(e.Location);
				if (index != -1)
				{
					AddInfoList.SelectedIndex = index;
				}
			}
		}

		private void OnAddInfoTextKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Escape restores the saved name. Both Enter and Escape move focus to the list, which
			// runs OnAddInfoTextLeave to apply or discard the name.
			if (e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				AddInfoTextBox.Text = ColumnDefinitions[AddInfoList.SelectedIndex + 6].Name;
			}
			if (e.KeyCode == System.Windows.Forms.Keys.Enter || e.KeyCode == System.Windows.Forms.Keys.Escape)
			{
				AddInfoList.Focus();
			}
		}

		private void OnAddInfoTextKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			//Enter・Escでビープ音を鳴らさない
			if (e.KeyChar == '\r' || e.KeyChar == (char)27)
			{
				e.Handled = true;
			}
		}

		private void OnAddInfoTextLeave(object sender, System.EventArgs e)
		{
			// The Visible check prevents the rename from being handled twice. The box is hidden
			// before any checks.
			if (AddInfoTextBox.Visible == false)
			{
				return;
			}
			AddInfoTextBox.Visible = false;
			int column = AddInfoList.SelectedIndex + 6;
			string name = AddInfoTextBox.Text.Trim();
			if (name == ColumnDefinitions[column].Name)
			{
				return;
			}
			if (name == "")
			{
				Calculator.MessageDialogs.ShowError("列名が不正です。");
				return;
			}
			// Column names must be unique across all definitions; an unchanged name has already
			// returned above.
			for (int i = 0; i < ColumnDefinitions.Count; i++)
			{
				if (ColumnDefinitions[i].Name == name)
				{
					Calculator.MessageDialogs.ShowError("同じ名前の列は作成できません。");
					return;
				}
			}
			ColumnDefinitions[column].Name = name;
			MoneyGrid.Columns[column].HeaderText = name;
			GridUpdating = false;
			// GridUpdating is cleared while the list item is renamed, so the selection handler
			// does not rebuild the sheet.
			AddInfoList.Items[column - 6] = name;
			GridUpdating = true;
			MarkChangedAndLog("", true, true);
		}

		private void OnAccountCellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (GridUpdating == false)
			{
				return;
			}
			int list = AddInfoList.SelectedIndex;
			// Rows are in display order, and AccountOrder turns a row into the data index of the
			// item.
			int itemIndex = AccountOrder[list][e.RowIndex];
			ClassAddInfoData data = Ledger.AddInfoData[list][itemIndex];
			EditText = "";
			if (e.ColumnIndex >= 1 && e.ColumnIndex <= 4)
			{
				EditText = (string)AddInfoSheet[e.ColumnIndex, e.RowIndex].Value;
				if (EditText == null)
				{
					EditText = "";
				}
			}
			if (e.ColumnIndex == 0)
			{
				if ((bool)AddInfoSheet[0, e.RowIndex].Value == true)
				{
					// Checking a row stores its data index as the list's entry in ColumnIndexes;
					// Int16.MaxValue means none.
					ColumnIndexes[list] = (short)itemIndex;
				}
				else
				{
					ColumnIndexes[list] = Int16.MaxValue;
				}
				MarkChangedAndLog("", true, false);
			}
			if (e.ColumnIndex == 1)
			{
				// The name is rejected when it is empty or when another item in the list already
				// has it.
				int same = Ledger.AddInfoList[list].IndexOf(EditText);
				if (EditText == "" || (same != -1 && same != itemIndex))
				{
					if (EditText == "")
					{
						Calculator.MessageDialogs.ShowError("口座名が不正です。");
					}
					else
					{
						Calculator.MessageDialogs.ShowError("同じ名前の口座は作成できません。");
					}
					GridUpdating = false;
					AddInfoSheet[1, e.RowIndex].Value = AddInfoCellOldText;
					GridUpdating = true;
					return;
				}
				Ledger.AddInfoList[list][itemIndex] = EditText;
				// Tables are rebuilt after a rename, before the shortcut is derived.
				RebuildAddInfoTables();
				MarkChangedAndLog("", true, true);
				if (ShortcutFromName == true)
				{
					// As in the category grid, the shortcut is written with GridUpdating on, so
					// the column-2 branch validates it against the saved text.
					EditText = Calculator.KanaConverter.ToShortcut(EditText, NameIndex);
					AddInfoCellOldText = (string)AddInfoSheet[2, e.RowIndex].Value;
					GridUpdating = false; //Monoでは移動時の確定でこの処理が繰り返し呼ばれる
					AddInfoSheet.CurrentCell = AddInfoSheet[2, e.RowIndex];
					GridUpdating = true;
					AddInfoSheet[2, e.RowIndex].Value = EditText;
				}
			}
			if (e.ColumnIndex == 2)
			{
				// Shortcuts must be unique within the selected list; an empty shortcut never
				// conflicts.
				for (int i = 0; i < Ledger.AddInfoData[list].Count; i++)
				{
					if (Ledger.AddInfoData[list][i].ShortCut == EditText && EditText != "" && i != itemIndex)
					{
						Calculator.MessageDialogs.ShowError("既に登録されているショートカットです。");
						GridUpdating = false;
						AddInfoSheet[2, e.RowIndex].Value = AddInfoCellOldText;
						GridUpdating = true;
						return;
					}
				}
				data.ShortCut = EditText;
				MarkChangedAndLog("", true, false);
			}
			if (e.ColumnIndex == 3)
			{
				// Budget works as in the category grid: empty becomes 0, commas are removed, and
				// the number is written back with events suppressed.
				if (EditText == "")
				{
					EditText = "0";
				}
				data.Budget = long.Parse(EditText.Replace(",", ""));
				GridUpdating = false;
				AddInfoSheet[3, e.RowIndex].Value = data.Budget;
				GridUpdating = true;
				MarkChangedAndLog("", true, true);
			}
			if (e.ColumnIndex == 4)
			{
				data.Comment = EditText;
				MarkChangedAndLog("", true, false);
			}
		}

		private void OnAccountCellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (IsInitializing || e.RowIndex == -1)
			{
				return;
			}
			// Keeps a single checked row per list, in the same way as the category checkbox
			// column.
			if (e.ColumnIndex == 0)
			{
				for (int j = 0; j < AddInfoSheet.Rows.Count; j++)
				{
					if (j != e.RowIndex)
					{
						GridUpdating = false;
						AddInfoSheet[0, j].Value = false;
						GridUpdating = true;
					}
					else
					{
						AddInfoSheet[0, e.RowIndex].Value = !(bool)AddInfoSheet[0, e.RowIndex].Value;
					}
				}
			}
		}

		//クレジットの設定
		private void OnAccountCellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Only the credit column of list 0 opens the dialog, for the item shown on that row.
			if (e.RowIndex == -1 || e.ColumnIndex != 5 || AddInfoList.SelectedIndex != 0)
			{
				return;
			}
			CreditDialog.Data = Ledger.AddInfoData[0][AccountOrder[0][e.RowIndex]];
			// Shortcuts are cleared while the modal dialog is open and refreshed afterwards.
			ClearAllShortcuts();
			CreditDialog.ShowDialog();
			RefreshShortcuts();
			// The sheet is refreshed and the document marked changed only when the dialog was
			// accepted.
			if (CreditDialog.IsAccepted)
			{
				ApplyAddInfoToListDgv();
				MarkChangedAndLog("", true, true);
			}
		}

		private void OnAccountEditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
		{
			// Text columns 1 to 3 get the key filter here, and OnAccountCellEndEdit removes it
			// again.
			if (AddInfoSheet.CurrentCell.ColumnIndex >= 1 && AddInfoSheet.CurrentCell.ColumnIndex <= 3)
			{
				AddInfoSheetEditor = (System.Windows.Forms.DataGridViewTextBoxEditingControl)e.Control;
				AddInfoSheetEditor.ContextMenuStrip = EmptyMenu;
				AddInfoSheetEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(OnAccountEditKeyPress);
			}
		}

		private void OnAccountCellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			if (AddInfoSheet.CurrentCell.ColumnIndex >= 1 && AddInfoSheet.CurrentCell.ColumnIndex <= 3)
			{
				AddInfoSheetEditor.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(OnAccountEditKeyPress);
			}
		}

		private void OnAccountEditKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// The same filters as the category grid: letters and backspace for the shortcut,
			// FormatAmountInput for the budget.
			char value = char.ToUpper(e.KeyChar);
			if (AddInfoSheet.CurrentCell.ColumnIndex == 2)
			{
				if ((value >= 'A' && value <= 'Z') || value == 8)
				{
					e.KeyChar = value;
				}
				else
				{
					e.Handled = true;
				}
			}
			if (AddInfoSheet.CurrentCell.ColumnIndex == 3)
			{
				e.Handled = true;
				AddInfoSheetEditor.Text = FormatAmountInput(e.KeyChar, AddInfoSheetEditor.Text);
				AddInfoSheetEditor.Select(AddInfoSheetEditor.Text.Length, 0);
			}
		}

		private void OnAccountGridMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			System.Windows.Forms.DataGridView.HitTestInfo hitTestInfo = AddInfoSheet.HitTest(e.X, e.Y);
			// The drag box is cleared on every press, so only a left press on a cell can start a
			// drag.
			DragBox = System.Drawing.Rectangle.Empty;
			if (hitTestInfo.RowIndex >= 0 && hitTestInfo.ColumnIndex >= 0)
			{
				if (e.Button == System.Windows.Forms.MouseButtons.Right)
				{
					AddInfoSheet.CurrentCell = AddInfoSheet[hitTestInfo.ColumnIndex, hitTestInfo.RowIndex];
				}
				if (e.Button == System.Windows.Forms.MouseButtons.Left)
				{
					//ドラッグ開始の範囲
					DragRow = hitTestInfo.RowIndex;
					System.Drawing.Size size = System.Windows.Forms.SystemInformation.DragSize;
					// The box has the system drag size and is centred on the press point.
					DragBox = new System.Drawing.Rectangle(e.X - size.Width / 2, e.Y - size.Height / 2, size.Width, size.Height);
				}
			}
		}

		private void OnAccountGridMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A drag starts once the pointer leaves the box with the left button held, unless a
			// cell is being edited. Clearing the box allows only one DoDragDrop per press.
			if (e.Button == System.Windows.Forms.MouseButtons.Left && DragBox != System.Drawing.Rectangle.Empty && DragBox.Contains(e.X, e.Y) == false && AddInfoSheet.IsCurrentCellInEditMode == false)
			{
				DragBox = System.Drawing.Rectangle.Empty;
				AddInfoSheet.DoDragDrop(DragRow, System.Windows.Forms.DragDropEffects.Move);
			}
		}

		private void OnAccountGridDragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// Only an int payload, the dragged row, is accepted as a move.
			if (e.Data.GetDataPresent(typeof(int)))
			{
				e.Effect = System.Windows.Forms.DragDropEffects.Move;
			}
			else
			{
				e.Effect = System.Windows.Forms.DragDropEffects.None;
			}
		}

		//ドロップした位置に並べ替える
		private void OnAccountGridDragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// The drop point arrives in screen coordinates and is converted to client coordinates
			// before the hit test. Drops outside any row or onto the same row are ignored.
			if (e.Data.GetDataPresent(typeof(int)) == false)
			{
				return;
			}
			int from = (int)e.Data.GetData(typeof(int));
			System.Drawing.Point point = AddInfoSheet.PointToClient(new System.Drawing.Point(e.X, e.Y));
			int to = AddInfoSheet.HitTest(point.X, point.Y).RowIndex;
			if (to == -1 || to == from)
			{
				return;
			}
			int list = AddInfoList.SelectedIndex;
			// The item is removed and inserted at the target row, and every Order value is then
			// renumbered. For example, [4,1,3] moved from 0 to 2 becomes [1,3,4], with items 1, 3
			// and 4 given orders 0, 1 and 2.
			List<int> order = new List<int>(AccountOrder[list]);
			int itemIndex = order[from];
			order.RemoveAt(from);
			order.Insert(to, itemIndex);
			for (int i = 0; i < order.Count; i++)
			{
				Ledger.AddInfoData[list][order[i]].Order = (short)i;
			}
			// After the rebuild, the name cell of the moved row at its new position becomes
			// current.
			ApplyAddInfoToListDgv();
			AddInfoSheet.CurrentCell = AddInfoSheet[1, to];
			MarkChangedAndLog("", true, true);
		}
	}
}
