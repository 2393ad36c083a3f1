/*
 * Sets up the main form after loading and handles its closing. BuildGrids builds the money,
 * calendar, category and additional-info grids, colors every dialog and menu, and adds scheduled
 * entries before the first display. GenerateRepeatEntries expands each input pattern into yearly,
 * monthly or weekly dates and passes each one to AddAutoEntry. AddAutoEntry moves the date off
 * holidays and Saturdays, drops duplicates and future dates, and appends the entry to
 * Ledger.MoneyData. AddCreditEntries then adds a withdrawal for each due credit purchase, plus one
 * summed payment per card and date. ShowNotices lists unfilled cells, upcoming calendar terms and
 * both generators' counts in the KeyMap dialog.
 */
#pragma warning disable 1591

namespace Kakeibo
{
    partial class MainForm
    {
        /// <summary>
        /// Builds the grids and sets up the initial state of the form.
        /// </summary>
        private void BuildGrids()
        {
            // MoneyGrid gets one column for each ColumnDefinitions entry, in the same order, so a
            // grid column index is also a definition index.
            var loopTo = ColumnDefinitions.Count - 1;
            for (var col = 0; col <= loopTo; col++)
            {
                // Column 5 is an image column with an empty header and a fixed size. Every other
                // column is a text column titled from its definition and can be resized.
                if (col == 5)
                {
                    MoneyGrid.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn());
                    MoneyGrid.Columns[col].HeaderText = "";
                    MoneyGrid.Columns[col].MinimumWidth = 20;
                    MoneyGrid.Columns[col].Resizable = System.Windows.Forms.DataGridViewTriState.False;
                }
                else
                {
                    MoneyGrid.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
                    MoneyGrid.Columns[col].HeaderText = ColumnDefinitions[col].Name;
                    MoneyGrid.Columns[col].MinimumWidth = 20;
                    MoneyGrid.Columns[col].Resizable = System.Windows.Forms.DataGridViewTriState.True;
                }

                // Only column 4 of MoneyGrid can be edited in the grid; every other column is
                // read-only.
                if (col == 4)
                {
                    MoneyGrid.Columns[col].ReadOnly = false;
                }
                else
                {
                    MoneyGrid.Columns[col].ReadOnly = true;
                }

                // タイトル行の要素はセンタリングする。
                MoneyGrid.Columns[col].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;

                // ソート機能を禁止する。
                MoneyGrid.Columns[col].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }

            // CellStyleTotal wraps its text and uses the selected-row background color.
            CellStyleTotal.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            CellStyleTotal.BackColor = ColorSelectedBack;

            // CalendarGrid follows the same pattern for CategoryColumns. Column 0 is an untitled,
            // fixed-size image column and column 1 is read-only text. Every later column is
            // editable text.
            var loopTo1 = CategoryColumns.Count - 1;
            for (var col = 0; col <= loopTo1; col++)
            {
                if (col == 0)
                {
                    CalendarGrid.Columns.Add(new System.Windows.Forms.DataGridViewImageColumn());
                    CalendarGrid.Columns[col].HeaderText = "";
                    CalendarGrid.Columns[col].MinimumWidth = 20;
                    CalendarGrid.Columns[col].Resizable = System.Windows.Forms.DataGridViewTriState.False;
                }
                else
                {
                    CalendarGrid.Columns.Add(new System.Windows.Forms.DataGridViewTextBoxColumn());
                    CalendarGrid.Columns[col].HeaderText = CategoryColumns[col].Name;
                    CalendarGrid.Columns[col].MinimumWidth = 20;
                    CalendarGrid.Columns[col].Resizable = System.Windows.Forms.DataGridViewTriState.True;
                }

                if (col == 1)
                {
                    CalendarGrid.Columns[col].ReadOnly = true;
                }
                else
                {
                    CalendarGrid.Columns[col].ReadOnly = false;
                }

                // タイトル行の要素はセンタリングする。
                CalendarGrid.Columns[col].HeaderCell.Style.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                CalendarGrid.Columns[col].HeaderCell.SortGlyphDirection = System.Windows.Forms.SortOrder.None;

                // ソート機能を禁止する。
                CalendarGrid.Columns[col].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            }

            // The category maps and additional-info tables are rebuilt and the expanded state
            // restored before the category tree and additional-info list are filled below.
            RebuildCategoryMaps();

            RebuildAddInfoTables();
            RestoreExpandedState();

            // Only the first five category nodes become roots of CategoryTree. Every node whose
            // category has a non-empty comment gets that comment as its tooltip, whether it is a
            // root or not.
            for (var i = 0; i <= 4; i++)
                CategoryTree.Nodes.Add(Ledger.CategoryNode[i]);
            for (int i = 0, loopTo2 = Ledger.CategoryNode.Count - 1; i <= loopTo2; i++)
            {
                if (Ledger.CategoryData[i].Comment != "")
                    Ledger.CategoryNode[i].ToolTipText = Ledger.CategoryData[i].Comment;
            }

            // Column 0 of CategoryGrid and of AddInfoSheet is fixed at 20 pixels wide. The other
            // columns only get a 20-pixel minimum.
            CategoryGrid.Columns[0].Width = 20;
            CategoryGrid.Columns[1].MinimumWidth = 20;
            CategoryGrid.Columns[2].MinimumWidth = 20;
            CategoryGrid.Columns[3].MinimumWidth = 20;
            CategoryGrid.Columns[4].MinimumWidth = 20;
            CategoryGrid.Columns[5].MinimumWidth = 20;
            AddInfoSheet.Columns[0].Width = 20;
            AddInfoSheet.Columns[1].MinimumWidth = 20;
            AddInfoSheet.Columns[2].MinimumWidth = 20;
            AddInfoSheet.Columns[3].MinimumWidth = 20;
            AddInfoSheet.Columns[4].MinimumWidth = 20;
            AddInfoSheet.Columns[5].MinimumWidth = 20;
            // Column 5 of AddInfoSheet is shown at display position 4, ahead of column 4.
            AddInfoSheet.Columns[5].DisplayIndex = 4;

            AddInfoList.Items.Clear();
            // Adds one list item per additional-info list, named from ColumnDefinitions starting
            // at index 6, which is where the additional-info columns follow columns 0 to 5.
            for (int i = 0, loopTo3 = Ledger.AddInfoList.Count - 1; i <= loopTo3; i++)
                AddInfoList.Items.Add(ColumnDefinitions[i + 6].Name);
            // Selecting index 0 requires at least one additional-info list.
            AddInfoList.SelectedIndex = 0;

            // Holidays must be loaded before GenerateRepeatEntries runs, because AddAutoEntry
            // reads IsHoliday when it shifts a date.
            InitializeHolidays();
            ApplyColorTheme();
            ApplyLayout();
            // Creates one sort direction per money column, all starting at 1.
            SortDirections = new System.Collections.Generic.List<int>();
            var loopTo4 = ColumnDefinitions.Count - 1;
            for (var i = 0; i <= loopTo4; i++)
                SortDirections.Add(1);
            SettingsChanged = false;
            // Repeat entries are generated before credit entries. That way an auto-entered
            // purchase on a credit account can also produce a withdrawal in AddCreditEntries.
            GenerateRepeatEntries();
            AddCreditEntries();
            // Both generators append to the end of MoneyData, so the list is sorted by date here.
            // The first column's direction is -1 only during this sort and is then set back to 1.
            SortDirections[0] = -1;
            Ledger.MoneyData.Sort(CompareByDate);
            SortDirections[0] = 1;
            // Rows are added as a bare count, one per MoneyData entry, so grid row index equals
            // list index. With no data, one new entry dated ClickedDate and stamped with the
            // current tick is inserted instead.
            if (Ledger.MoneyData.Count > 0)
            {
                MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
            }
            else
            {
                InsertMoneyData(CreateMoneyEntry(ClickedDate, System.DateTime.Now.Ticks), -1, true, true, true);
            }
            CalendarGrid.Rows.Add(CalendarDayCount);
            ApplyCalendarStyles();
            // Scans the rows from the top, skipping the last row, for the first unfilled field,
            // which holds short.MaxValue or long.MaxValue. Within a row the checks run in this
            // order: category (column 1); amount (column 2 for category kinds 0 and 2, else column
            // 3); first additional info (column 6); then, if CountEmptyAddInfo is set, the first
            // other additional-info column for categories other than 2 to 4. For example, a kind-1
            // row with a category but no amount focuses column 3.
            if (FocusFirstEmptyCell)
            {
                int cell = -1;
                for (int row = 0, loopTo5 = Ledger.MoneyData.Count - 2; row <= loopTo5; row++)
                {
                    var money = Ledger.MoneyData[row];

                    if (money.Category == short.MaxValue)
                    {
                        cell = 1;
                    }
                    else if (money.Money == long.MaxValue)
                    {
                        int ca = CategoryKinds[money.Category];
                        if (ca == 0 | ca == 2)
                        {
                            cell = 2;
                        }
                        else
                        {
                            cell = 3;
                        }
                    }
                    else if (money.AddInfo[0] == short.MaxValue)
                    {
                        cell = 6;
                    }
                    else if (CountEmptyAddInfo)
                    {
                        // Cell of additional information columns.
                        var loopTo6 = money.AddInfo.Count - 1;
                        for (int n = 1; n <= loopTo6; n++)
                        {
                            if (money.AddInfo[n] == short.MaxValue && money.Category != 2 && money.Category != 3 && money.Category != 4)
                            {
                                cell = n + 6;
                                break;
                            }
                        }
                    }
                    if (cell != -1)
                    {
                        MoneyGrid.CurrentCell = MoneyGrid[cell, row];
                        break;
                    }
                }
                // With no unfilled field found, or with the option off, focus goes to the first
                // column of the last row.
                if (cell == -1)
                {
                    MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), MoneyGrid.Rows.Count - 1];
                }
            }

            else
            {
                MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), MoneyGrid.Rows.Count - 1];
            }
            // The current cell is captured only after it has been set by one of the branches
            // above.
            CaptureCurrentCell();
            ApplyDayStyles();
            AutoCompleteItems.AddRange(Ledger.AutoCompleteString.ToArray());
            FitColumnsToView(true);
            // The calendar cursor starts on today's row, clamped into 0 to CalendarDayCount - 1
            // when today lies outside the calendar. ShowNotices later reads upcoming days starting
            // from this row.
            LastClickY = ToCalendarDayIndex(System.DateTime.Today);
            if (LastClickY < 0)
            {
                LastClickY = 0;
            }
            if (LastClickY > CalendarDayCount - 1)
            {
                LastClickY = CalendarDayCount - 1;
            }
            CalendarGrid.CurrentCell = CalendarGrid[1, LastClickY];

            // Tabs 1, 4, 5 and 6 are each selected once before returning to tab 0. Every pending
            // flag is then set, marking totals, calendar, lists and charts for rebuilding.
            MainTabs.SelectedIndex = 1;
            MainTabs.SelectedIndex = 4;
            MainTabs.SelectedIndex = 5;
            MainTabs.SelectedIndex = 6;
            MainTabs.SelectedIndex = 0;
            TotalsPending = true;
            CalendarGridPending = true;
            YearMonthChoicesPending = true;
            LineChartPending = true;
            ListRebuildPending = true;
            BarChartPending = true;
            BarItemsPending = true;
            PieChartPending = true;
            PieItemsPending = true;

            // All three charts draw their labels in BaseFont.
            LineChart.LabelFont = BaseFont;
            BarChart.LabelFont = BaseFont;
            PieChart.LabelFont = BaseFont;

            EnableAllControls();
        }

        /// <summary>
        /// Adjusts backcolor and forecolor of the Controls and fonts according to configuration.
        /// </summary>
        public void ApplyColorTheme()
        {
            // Every dialog, context menu and the form itself passes through ApplyThemeToControl.
            // Each call themes that control and all its descendants.
            ApplyThemeToControl(ItemListDialog);
            ApplyThemeToControl(AdjustBalanceDialog);
            ApplyThemeToControl(CalcBox);
            ApplyThemeToControl(CalendarDialog);
            ApplyThemeToControl(CategoryTreeDialog);
            ApplyThemeToControl(ConfigDialog);
            ApplyThemeToControl(CreditDialog);
            ApplyThemeToControl(FilterDialog);
            ApplyThemeToControl(KeyMap);
            ApplyThemeToControl(TransferDialog);
            ApplyThemeToControl(RepeatDayDialog);
            ApplyThemeToControl(SearchPanel);
            ApplyThemeToControl(AboutDialog);
            ApplyThemeToControl(CategoryTree);
            ApplyThemeToControl(this);
            ApplyThemeToControl(AddInfoListMenu);
            ApplyThemeToControl(AccountSheetMenu);
            ApplyThemeToControl(CategoryContextMenu);
            ApplyThemeToControl(DragMenu);
            ApplyThemeToControl(EditMenu);
            ApplyThemeToControl(OtherMenu);
            ApplyThemeToControl(FileMenu);
            ApplyThemeToControl(AccountContextMenu);
            ApplyThemeToControl(PatternMenu);
            ApplyThemeToControl(ToolsMenu);
            // These labels are also reached as children of their dialogs. There, a label only gets
            // foreground and font changes. Passed directly, a plain Label gets its background set
            // when ColorAllForms is on.
            ApplyThemeToControl(ConfigDialog.BackupPathLabel);
            ApplyThemeToControl(AdjustBalanceDialog.AccountLabel);
            ApplyThemeToControl(AdjustBalanceDialog.CategoryLabel);
        }

        /// <summary>
        /// Adjusts backcolor and forecolor of the Controls and fonts according to configuration.
        /// </summary>
        /// <param name="control">Head of controls to adjust.</param>
        public void ApplyThemeToControl(System.Windows.Forms.Control control)
        {
            // A control whose exact type is Label only gets ColorBack as its background when
            // passed in directly, and nothing else is changed.
            if (control.GetType() == typeof(System.Windows.Forms.Label) && ColorAllForms)
            {
                control.BackColor = ColorBack;
                return;
            }

            // The control itself is appended after all its descendants so that it is themed as
            // well.
            var controls = CollectChildControls(control);
            controls.Add(control);
            for (var i = 0; i < controls.Count; i++)
            {
                var type = controls[i].GetType();
                // Types are compared exactly, so a subclass not listed here is not treated as a
                // grid. Grids get cell text, cell background and grid-line colors, and their cell
                // font is rebuilt from BaseFont.
                if (type == typeof(System.Windows.Forms.DataGridView) 
                    || type == typeof(BufferedGridView)
                    || type == typeof(CalendarGrid)
                    || type == typeof(CategoryGridView))
                {
                    if (ColorAllForms)
                    {
                        ((System.Windows.Forms.DataGridView)controls[i]).RowsDefaultCellStyle.ForeColor = ColorText;
                        ((System.Windows.Forms.DataGridView)controls[i]).RowsDefaultCellStyle.BackColor = ColorBack;
                        ((System.Windows.Forms.DataGridView)controls[i]).GridColor = ColorGridLine;
                        ((System.Windows.Forms.DataGridView)controls[i]).BackgroundColor = ColorGridLine;
                    }
                    // New fonts take their family and style from BaseFont but keep each control's
                    // own size.
                    if (FontAllForms)
                    {
                        ((System.Windows.Forms.DataGridView)controls[i]).RowsDefaultCellStyle.Font = new System.Drawing.Font(BaseFont.FontFamily, controls[i].Font.Size, BaseFont.Style);
                    }
                }
                if (FontAllForms)
                {
                    controls[i].Font = new System.Drawing.Font(BaseFont.FontFamily, controls[i].Font.Size, BaseFont.Style);
                }
                if (ColorAllForms)
                {
                    // A ContextMenuStrip keeps its own foreground color.
                    if (type != typeof(System.Windows.Forms.ContextMenuStrip))
                    {
                        controls[i].ForeColor = ColorText;
                    }
                    // Only these input-style types get ColorBack as their background; every other
                    // type keeps its own.
                    if (type == typeof(System.Windows.Forms.ComboBox)
                        || type == typeof(System.Windows.Forms.TextBox)
                        || type == typeof(System.Windows.Forms.NumericUpDown)
                        || type == typeof(System.Windows.Forms.CheckedListBox)
                        || type == typeof(System.Windows.Forms.ListBox)
                        || type == typeof(System.Windows.Forms.TreeView))
                    {
                        controls[i].BackColor = ColorBack;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a child controls of Component as array.
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Forms.Control> CollectChildControls(System.Windows.Forms.Control parent)
        {
            // Walks depth first, adding each child before its own descendants, and leaves out the
            // parent itself. For example, a form holding a panel that holds a button yields
            // [panel, button].
            var controls = new System.Collections.Generic.List<System.Windows.Forms.Control>();
            foreach (System.Windows.Forms.Control child in parent.Controls)
            {
                controls.Add(child);
                controls.AddRange(CollectChildControls(child));
            }
            return controls;
        }
        /// <summary>
        /// Gets a configuration value, or the given default when it is not stored.
        /// </summary>
        private object GetConfigValue(int n, object d)
        {
            // Falls back to d when n is past the end of the stored configuration. For example,
            // with 10 stored values, n = 12 returns d.
            if (n < Ledger.Config.Count)
            {
                return Ledger.Config[n];
            }
            return d;
        }

        /// <summary>
        /// Automatically extends a “繰り返し入力” pattern.
        /// </summary>
        private void GenerateRepeatEntries()
        {
            // The count is reset so that ShowNotices reports only entries added in this run. Ticks
            // start at the current time and increase by one for each candidate date, so every
            // generated entry gets a distinct tick.
            AutoEntryCount = 0;
            var @now = System.DateTime.Now.Ticks;
            for (int pn = 0, loopTo = InputPatterns.Count - 1; pn <= loopTo; pn++)
            {
                var repeat = InputPatterns[pn].RepeatDay;
                int firstYear = 0;
                // Patterns without a name, and patterns of type 3, produce no entries.
                if (InputPatterns[pn].Name == "" || InputPatterns[pn].Name is null || repeat.Type == 3)
                {
                    continue;
                }
                // Stored years are offsets from 2000, so BeginYear 5 means 2005. A value of -1
                // leaves the bound open, which spans 1930 to 2029. That is the same range outside
                // which AddAutoEntry replaces a date with BaseDate.
                if (repeat.BeginYear == -1) // No limit.
                {
                    firstYear = 1930;
                }
                else
                {
                    firstYear = repeat.BeginYear + 2000;
                }
                int lastYear = 0;
                if (repeat.EndYear == -1) // No limit.
                {
                    lastYear = 2029;
                }
                else
                {
                    lastYear = repeat.EndYear + 2000;
                }

                // Type 0 is yearly: one date per year in the zero-based month repeat.Month.
                if (repeat.Type == 0)
                {
                    for (int n = firstYear; n <= lastYear; n++)
                    {
                        System.DateTime date = default;
                        // Day 0 to 27 is the day of the month minus one, so the result is at most
                        // the 28th, which exists in every month. Day 28 means the last day of the
                        // month.
                        if (repeat.Day >= 0 && repeat.Day <= 27)
                        {
                            date = new System.DateTime(n, repeat.Month + 1, repeat.Day + 1);
                        }
                        else if (repeat.Day == 28) // Last day of month(End of the month).
                        {
                            date = new System.DateTime(n, repeat.Month + 1, 1).AddMonths(1).AddDays(-1d);
                        }

                        else
                        {
                            // Day 29 and above encode a weekday and a week. (Day - 29) % 7 is the
                            // weekday, with Sunday as 0, and (Day - 29) / 7 is the number of weeks
                            // after that weekday's first occurrence. For example, Day 38 gives 9,
                            // so weekday 2 and week 1: the second Tuesday.
                            int dayOfWeek = (repeat.Day - 29) % 7;
                            int week = (repeat.Day - 29) / 7;
                            date = new System.DateTime(n, repeat.Month + 1, 1);
                            while ((int)date.DayOfWeek != dayOfWeek)
                                date = date.AddDays(1);
                            date = date.AddDays(week * 7d);
                        }

                        // Each candidate date goes to AddAutoEntry, which decides whether it
                        // becomes a row.
                        AddAutoEntry(date, InputPatterns[pn], repeat.Shift, @now++);
                    }
                }
                else if (repeat.Type == 1)
                {
                    // Type 1 is monthly. It runs from the first day of BeginMonth in the first
                    // year to the last day of EndMonth in the last year, using the same Day
                    // encoding for every month.
                    var first = new System.DateTime(firstYear, repeat.BeginMonth + 1, 1);
                    var last = new System.DateTime(lastYear, repeat.EndMonth + 1, 1).AddMonths(1).AddDays(-1d); // End of the month.
                    for (var n = first; n <= last; n = n.AddMonths(1))
                    {
                        System.DateTime date = default;
                        if (repeat.Day >= 0 && repeat.Day <= 27)
                        {
                            date = new System.DateTime(n.Year, n.Month, repeat.Day + 1);
                        }
                        else if (repeat.Day == 28) // Last day of month(End of the month).
                        {
                            date = new System.DateTime(n.Year, n.Month, 1).AddMonths(1).AddDays(-1d);
                        }

                        else
                        {
                            int dayOfWeek = (repeat.Day - 29) % 7;
                            int week = (repeat.Day - 29) / 7;
                            date = new System.DateTime(n.Year, n.Month, 1);
                            while ((int)date.DayOfWeek != dayOfWeek)
                                date = date.AddDays(1);
                            date = date.AddDays(week * 7d);
                        }

                        AddAutoEntry(date, InputPatterns[pn], repeat.Shift, @now++);
                    }
                }
                else if (repeat.Type == 2)
                {
                    // Type 2 is weekly. The start moves forward to the first date whose weekday
                    // equals repeat.Days, then every seventh day up to the end of EndMonth in the
                    // last year is used.
                    var first = new System.DateTime(firstYear, repeat.BeginMonth + 1, 1);
                    var last = new System.DateTime(lastYear, repeat.EndMonth + 1, 1).AddMonths(1).AddDays(-1d); // End of the month
                    while ((int)first.DayOfWeek != repeat.Days)
                        first = first.AddDays(1);
                    for (var n = first; n <= last; n = n.AddDays(7d))
                    {
                        AddAutoEntry(n, InputPatterns[pn], repeat.Shift, @now++);
                    }
                }
            }
        }

        /// <summary>
        /// Writes data
        /// </summary>
        /// <param name="date">Date</param>
        /// <param name="pattern">Pattern</param>
        /// <param name="shift">Shift type. (0:None 1:Before 2:After)</param>
        /// <param name="tick">Tick</param>
        private void AddAutoEntry(System.DateTime date, ClassInputPattern pattern, int shift, long tick)
        {
            var day = date;
            // Returns when AutoEntries already holds this pattern's tick with the same calendar
            // day, ignoring time. The match uses the unshifted date, because that is the date
            // recorded at the end.
            for (int n = 0; n <= AutoEntries.Count - 1; n++)
            {
                if (pattern.RepeatDay.Type != 0 && pattern.RepeatDay.Type != 1 && pattern.RepeatDay.Type != 2
                    || AutoEntries[n].Date.Year == day.Year && AutoEntries[n].Date.Month == day.Month && AutoEntries[n].Date.Day == day.Day && AutoEntries[n].Ticks == pattern.Ticks)
                {
                    return;
                }
            }
            int dayNumber;
            if (shift == 1) // Before
            {
                // For shift 1, the date becomes an index into IsHoliday by counting whole days
                // since DayNumberEpoch. It then steps back while the day is a holiday or a
                // Saturday; for example, Saturday the 15th moves to Friday the 14th unless the
                // 14th is a holiday. Stepping off the start of the table (index -1) makes the date
                // unusable.
                dayNumber = (int)((day.Ticks - DayNumberEpoch.Ticks) / TimeSpanDay);
                while (dayNumber >= 0 && (IsHoliday[dayNumber] || day.DayOfWeek == System.DayOfWeek.Saturday))
                {
                    day = day.AddDays(-1d);
                    dayNumber -= 1;
                }
                if (dayNumber == -1)
                    day = System.DateTime.MaxValue;
            }
            if (shift == 2) // After
            {
                // For shift 2, the date steps forward the same way. Reaching the end of the table
                // marks the date unusable.
                dayNumber = (int)((day.Ticks - DayNumberEpoch.Ticks) / TimeSpanDay);
                while (dayNumber < IsHoliday.Length && (IsHoliday[dayNumber] || day.DayOfWeek == System.DayOfWeek.Saturday))
                {
                    day = day.AddDays(1d);
                    dayNumber += 1;
                }
                if (dayNumber == IsHoliday.Length)
                    day = System.DateTime.MaxValue;
            }
            if (day == System.DateTime.MaxValue)
            {
                return;
            }
            // Dates after today are not entered. Since nothing is recorded in AutoEntries for
            // them, a later run can add them once they fall due.
            if (day > System.DateTime.Today)
            {
                return;
            }
            // The new entry copies the pattern's additional info, category, memo and amount, and
            // takes the tick supplied by the caller.
            var money = new ClassMoneyData();
            for (int n = 0, loopTo = pattern.AddInfo.Count - 1; n <= loopTo; n++)
                money.AddInfo.Add(pattern.AddInfo[n]);
            money.Category = pattern.Category;
            money.Date = day;
            // A date outside 1930 to 2029 is replaced with BaseDate.
            if (money.Date.Year < 1930 | money.Date.Year > 2029)
                money.Date = BaseDate;
            money.Memo = pattern.Memo;
            money.Money = pattern.Money;
            money.Tick = tick;
            Ledger.MoneyData.Add(money);
            AutoEntryCount += 1;
            // Records the unshifted date together with pattern.Ticks, which is the key checked at
            // the top, and marks the ledger changed once per added entry.
            var entried = new ClassAutoEntried();
            entried.Date = date;
            entried.Ticks = pattern.Ticks;
            AutoEntries.Add(entried);
            MarkChangedAndLog("", true, true);
        }

        /// <summary>
        /// Extends a “クレジット収支”
        /// </summary>
        private void AddCreditEntries()
        {
            // Withdrawal and payment ticks share one counter starting at the current time.
            var @now = System.DateTime.Now;
            long @tick = @now.Ticks;
            System.Collections.Generic.List<ClassMoneyData> payments = new System.Collections.Generic.List<ClassMoneyData>();
            CreditEntryCount = 0;
            for (int n = 0, loopTo = Ledger.MoneyData.Count - 1; n <= loopTo; n++)
            {
                var money = default(ClassMoneyData);
                money = Ledger.MoneyData[n];
                // A purchase qualifies when its first additional info is set and refers to a
                // credit entry, its tick is not yet in AutoEntryIds, its category kind is 0 and
                // its amount is filled in.
                if (money.AddInfo[0] != short.MaxValue && Ledger.AddInfoData[0][money.AddInfo[0]].Credit && AutoEntryIds.IndexOf(money.Tick) == -1 && CategoryKinds[money.Category] == 0 && money.Money != long.MaxValue)
                {
                    var account = Ledger.AddInfoData[0][money.AddInfo[0]];
                    System.DateTime payDate;
                    // Day1 is the zero-based closing day, with 28 meaning the month end. The pay
                    // date starts at the closing date in the purchase month and moves to the next
                    // month when the purchase day falls after it. It then advances account.Month
                    // months, and its day becomes Day2 + 1, or the month end when Day2 is 28.
                    if (account.Day1 == 28)
                    {
                        payDate = new System.DateTime(money.Date.Year, money.Date.Month, 1).AddMonths(1).AddDays(-1d);
                    }
                    else
                    {
                        payDate = new System.DateTime(money.Date.Year, money.Date.Month, account.Day1 + 1);
                    }
                    if (money.Date.Day > account.Day1 + 1 & account.Day1 != 28)
                    {
                        payDate = payDate.AddMonths(1);
                    }
                    // Example: Day1 14, Month 1, Day2 9, purchase on 20 March. The closing date is
                    // 15 March; 20 is after 15, so it becomes 15 April. One more month gives 15
                    // May, and the pay date is 10 May.
                    payDate = payDate.AddMonths(account.Month);
                    if (account.Day2 == 28)
                    {
                        payDate = new System.DateTime(payDate.Year, payDate.Month, 1).AddMonths(1).AddDays(-1d);
                    }
                    else
                    {
                        payDate = new System.DateTime(payDate.Year, payDate.Month, account.Day2 + 1);
                    }
                    // Only withdrawals due on or before today are created; later ones wait for a
                    // later run.
                    if (payDate <= System.DateTime.Today)
                    {
                        // The withdrawal has category 2 and the same amount as the purchase. Its
                        // first additional info becomes account.CreditAccount, and the purchase's
                        // other additional info is copied. Its memo joins the card name, the
                        // purchase date (era year when UseEraYear is set), the category name and
                        // the purchase memo.
                        var withdrawal = new ClassMoneyData();
                        withdrawal.AddInfo = new System.Collections.Generic.List<short>();
                        withdrawal.AddInfo.Add((short)account.CreditAccount);
                        for (int m = 1, loopTo1 = money.AddInfo.Count - 1; m <= loopTo1; m++)
                            withdrawal.AddInfo.Add(money.AddInfo[m]);
                        withdrawal.Category = 2;
                        withdrawal.Date = payDate;
                        if (withdrawal.Date.Year < 1930 | withdrawal.Date.Year > 2029)
                            withdrawal.Date = BaseDate;
                        string s = Ledger.AddInfoList[0][money.AddInfo[0]];
                        if (UseEraYear)
                        {
                            s += money.Date.ToString(" ggyy年M月d日利用分引落とし", Culture);
                        }
                        else
                        {
                            s += money.Date.ToString(" yyyy年M月d日利用分引落とし", Culture);
                        }
                        s = s + "(" + Ledger.CategoryNode[money.Category].Text;
                        if (money.Memo != "" && money.Memo != null)
                            s = s + "," + money.Memo;
                        s += ")";
                        withdrawal.Memo = s;
                        withdrawal.Money = money.Money;
                        withdrawal.Tick = @tick++;
                        Ledger.MoneyData.Add(withdrawal);
                        CreditEntryCount += 1;
                        // The purchase tick is added to AutoEntryIds so the same purchase is not
                        // withdrawn twice.
                        AutoEntryIds.Add(money.Tick);
                        // Withdrawals with the same date and the same card are summed into one
                        // payment. For example, purchases of 3000 and 2000 on one card due the
                        // same day give a single payment of 5000.
                        int match = -1;
                        for (int n2 = 0, loopTo3 = payments.Count - 1;  n2 <= loopTo3;  n2++)
                            if (payments[n2].Date == withdrawal.Date && payments[n2].AddInfo[0] == money.AddInfo[0])
                                match = n2;
                        if (match == -1)
                        {
                            var payment = new ClassMoneyData();
                            payment.AddInfo = new System.Collections.Generic.List<short>();
                            payment.AddInfo.Add(money.AddInfo[0]);
                            // The payment's remaining additional-info slots are all set to
                            // short.MaxValue, one per additional-info list after the first.
                            for (int m2 = 1, loopTo4 = Ledger.AddInfoData.Count - 1; m2 <= loopTo4; m2++)
                                payment.AddInfo.Add(short.MaxValue);
                            payment.Category = 3;
                            payment.Date = withdrawal.Date;
                            if (payment.Date.Year < 1930 | payment.Date.Year > 2029)
                                payment.Date = BaseDate;
                            payment.Memo = Ledger.AddInfoList[0][money.AddInfo[0]] + "支払い";
                            payment.Money = withdrawal.Money;
                            payment.Tick = tick++;
                            payments.Add(payment);
                        }
                        else
                        {
                            payments[match].Money += withdrawal.Money;
                        }
                    }
                }
            }
            // Payments are appended only after all withdrawals. Every payment has category 3, so
            // each is given a fresh tick here, larger than any withdrawal tick.
            for (int n3 = 0, loopTo5 = payments.Count - 1; n3 <= loopTo5; n3++)
            {
                if (payments[n3].Category == 3)
                    payments[n3].Tick = tick++;
                Ledger.MoneyData.Add(payments[n3]);
                CreditEntryCount += 1;
                MarkChangedAndLog("", true, true);
            }
        }

        /// <summary>
        /// Displays a up-coming message.
        /// </summary>
        /// <param name="sender">Component that raised the event.</param>
        /// <param name="e">event data.</param>
        /// <remarks>This is a event-handler method.</remarks>
        private void ShowNotices(object sender, System.EventArgs e)
        {
            // The KeyMap dialog is reused as the notice window: it is centered, titled, and its
            // text is cleared.
            KeyMap.NoticeTextBox.ForeColor = ColorText;
            KeyMap.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            KeyMap.NoticeTextBox.Font = BaseFont;
            KeyMap.Text = "お知らせ";
            KeyMap.NoticeTextBox.Text = "";
            // Counts unfilled fields over all rows. The last row is included only when
            // HasNonDefaultValues reports content in it, so an empty trailing row is not counted.
            // Each row adds one each for an empty category, amount and first additional info,
            // plus, when CountEmptyAddInfo is set, one per empty further additional info outside
            // categories 2 to 4.
            int cnt = 0;

            // Show alerm of error.
            for (int x = 0, loopTo = Ledger.MoneyData.Count - (HasNonDefaultValues(Ledger.MoneyData[Ledger.MoneyData.Count - 1]) ? 1 : 2); x <= loopTo; x++)
            {
                var money = Ledger.MoneyData[x];
                if (money.Category == short.MaxValue)
                {
                    cnt += 1;
                }
                if (money.Money == long.MaxValue)
                {
                    cnt += 1;
                }
                if (money.AddInfo[0] == short.MaxValue)
                {
                    cnt += 1;
                }
                if (CountEmptyAddInfo)
                {
                    var loopTo1 = money.AddInfo.Count - 1;
                    for (int c = 1; c <= loopTo1; c++)
                    {
                        if (money.AddInfo[c] == short.MaxValue & money.Category != 2 & money.Category != 3 & money.Category != 4)
                        {
                            cnt += 1;
                        }
                    }
                }
            }
            // The blank-line separator is added only when text already exists, so the notice never
            // starts with empty lines. The same pattern is used before each later section.
            if (cnt > 0)
            {
                if (KeyMap.NoticeTextBox.Text != null && KeyMap.NoticeTextBox.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("未入力セルが " + cnt.ToString() + "個あります。", System.Drawing.Color.Red);
            }

            // Show date alerm.

            // Loops rows (Today, Tomorrow or Day after tomorrow)
            for (int x = 0; x <= DiaryNoticeDays; x++)
            {
                // Covers rows from LastClickY, which is today's row, through DiaryNoticeDays days
                // later. x values 0, 1 and 2 get titles for today, tomorrow and the day after;
                // larger x values get an "x days later" title. Term index ctr belongs to category
                // column ctr + 2, and terms in hidden columns are skipped.
                int row = LastClickY + x;
                // Loops columns.
                var loopTo3 = CalendarRows[row].Terms.Count - 1;
                for (int ctr = 0; ctr <= loopTo3; ctr++)
                {
                    if (CalendarRows[row].Terms[ctr] != null && CategoryColumns[ctr + 2].Visible)
                    {
                        // Set the title.
                        string ttl;
                        switch (x)
                        {
                            case 0: // Today.
                                {
                                    ttl = "今日の";
                                    break;
                                }

                            case 1: // Tomorrow.
                                {
                                    ttl = "明日の";
                                    break;
                                }

                            case 2: // Day after tomorrow.
                                {
                                    ttl = "明後日の";
                                    break;
                                }

                            default: // Others.
                                {
                                    ttl = x.ToString() + "日後の";
                                    break;
                                }
                        }

                        // Make a message.
                        if (KeyMap.NoticeTextBox.Text != null && KeyMap.NoticeTextBox.Text != "")
                        {
                            AppendNotice("\n\n");
                        }
                        AppendColoredNotice(ttl + CategoryColumns[ctr + 2].Name + "\n", System.Drawing.Color.Blue);
                        AppendColoredNotice(CalendarRows[row].Terms[ctr], ColorText);
                    }
                }
            }

            // The counts from GenerateRepeatEntries and AddCreditEntries are shown only when
            // NotifyAutoEntries is set.
            if (AutoEntryCount > 0 && NotifyAutoEntries)
            {
                if (KeyMap.NoticeTextBox.Text != null && KeyMap.NoticeTextBox.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("パターンが" + AutoEntryCount.ToString() + "行自動記入されました。", System.Drawing.Color.Green);
            }
            if (CreditEntryCount > 0 && NotifyAutoEntries)
            {
                if (KeyMap.NoticeTextBox.Text != null && KeyMap.NoticeTextBox.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("クレジット収支が" + CreditEntryCount.ToString() + "行自動記入されました。", System.Drawing.Color.Green);
            }
            // The dialog opens only when some notice was written. Shortcuts are cleared while it
            // is modal and restored afterward.
            if (KeyMap.NoticeTextBox.Text != "")
            {
                ClearAllShortcuts();
                KeyMap.ShowDialog();
                RefreshShortcuts();
            }
        }

        /// <summary>
        /// Sets the color of the text added to KeyMap.NoticeTextBox.
        /// </summary>
        /// <param name="color">Color of new line.</param>
        private void SetNoticeColor(System.Drawing.Color color)
        {
            // SelectionColor applies to text inserted next at the caret.
            KeyMap.NoticeTextBox.SelectionColor = color;
        }

        /// <summary>
        /// Add a new line at the end of KeyMap.NoticeTextBox.
        /// </summary>
        /// <param name="text">Text of new line.</param>
        private void AppendNotice(string text)
        {
            // Setting SelectedText inserts at the caret and leaves the caret after the inserted
            // text, so successive calls after the box is cleared append in order.
            KeyMap.NoticeTextBox.SelectedText = text;
        }

        /// <summary>
        /// Add a new line at the end of KeyMap.NoticeTextBox.
        /// </summary>
        /// <param name="text">Text of new line.</param>
        /// <param name="color">Color of text.</param>
        private void AppendColoredNotice(string text, System.Drawing.Color color)
        {
            // The color is set before inserting so the new text takes it.
            KeyMap.NoticeTextBox.SelectionColor = color;
            AppendNotice(text);
        }

        /// <summary>
        /// Add two columns text at the end of KeyMap.NoticeTextBox.
        /// </summary>
        /// <param name="label">Text of new line.</param>
        /// <param name="text">Additional text of new line.</param>
        private void AppendNoticeWithIndent(string label, string text)
        {
            KeyMap.NoticeTextBox.SelectedText = label;
            this.CreateGraphics().Dispose();
            // The hanging indent is the label's measured width minus 12 pixels, applied while the
            // text is inserted. Resetting it to 0 afterward keeps later text from being indented.
            KeyMap.NoticeTextBox.SelectionHangingIndent = System.Windows.Forms.TextRenderer.MeasureText(label, KeyMap.NoticeTextBox.Font).Width - 12;
            KeyMap.NoticeTextBox.SelectedText = text;
            KeyMap.NoticeTextBox.SelectionHangingIndent = 0;
        }

        /// <summary>
        /// Add two columns text at the end of KeyMap.NoticeTextBox.
        /// </summary>
        /// <param name="label">Text of new line.</param>
        /// <param name="text">Additional text of new line.</param>
        /// <param name="color">Text color of new line.</param>
        private void AppendNoticeWithIndentColored(string label, string text, System.Drawing.Color color)
        {
            // The color is set once and applies to both the label and the text inserted after it.
            KeyMap.NoticeTextBox.SelectionColor = color;
            AppendNoticeWithIndent(label, text);
        }

        /// <summary>
        /// このフォームの FormClosing イベントです。
        /// </summary>
        /// <param name="sender">このイベントの発生源。</param>
        /// <param name="e">イベント引数。</param>
        private void OnFormClosingCheck(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // When ForceExit is set, the form closes without saving. Otherwise, closing is
            // cancelled whenever SaveFile(true) returns false.
            if (ForceExit == true)
            {
                return;
            }
            if (SaveFile(true) == false)
            {
                e.Cancel = true;
                return;
            }
            return;
        }
    }
}
