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
            var loopTo = ColumnDefinitions.Count - 1;
            for (var col = 0; col <= loopTo; col++)
            {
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

            CellStyleTotal.WrapMode = System.Windows.Forms.DataGridViewTriState.True;

            CellStyleTotal.BackColor = BackgroundColor;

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

            RebuildCategoryMaps();

            RebuildAddInfoTables();
            RestoreExpandedState();

            for (var i = 0; i <= 4; i++)
                CategoryTree.Nodes.Add(Ledger.CategoryNode[i]);
            for (int i = 0, loopTo2 = Ledger.CategoryNode.Count - 1; i <= loopTo2; i++)
            {
                if (Ledger.CategoryData[i].Comment != "")
                    Ledger.CategoryNode[i].ToolTipText = Ledger.CategoryData[i].Comment;
            }

            CategoryGrid.Columns[0].Width = 20;
            CategoryGrid.Columns[1].MinimumWidth = 20;
            CategoryGrid.Columns[2].MinimumWidth = 20;
            CategoryGrid.Columns[3].MinimumWidth = 20;
            CategoryGrid.Columns[4].MinimumWidth = 20;
            CategoryGrid.Columns[5].MinimumWidth = 20;
            PrimaryPicker.Columns[0].Width = 20;
            PrimaryPicker.Columns[1].MinimumWidth = 20;
            PrimaryPicker.Columns[2].MinimumWidth = 20;
            PrimaryPicker.Columns[3].MinimumWidth = 20;
            PrimaryPicker.Columns[4].MinimumWidth = 20;
            PrimaryPicker.Columns[5].MinimumWidth = 20;
            PrimaryPicker.Columns[5].DisplayIndex = 4;

            AddInfoList.Items.Clear();
            for (int i = 0, loopTo3 = Ledger.AddInfoList.Count - 1; i <= loopTo3; i++)
                AddInfoList.Items.Add(ColumnDefinitions[i + 6].Name);
            AddInfoList.SelectedIndex = 0;

            InitializeHolidays();
            ApplyColorTheme();
            ApplyLayout();
            SortDirections = new System.Collections.Generic.List<int>();
            var loopTo4 = ColumnDefinitions.Count - 1;
            for (var i = 0; i <= loopTo4; i++)
                SortDirections.Add(1);
            SettingsChanged = false;
            GenerateRepeatEntries();
            AddCreditEntries();
            SortDirections[0] = -1;
            Ledger.MoneyData.Sort(CompareByDate);
            SortDirections[0] = 1;
            if (Ledger.MoneyData.Count > 0)
            {
                MoneyGrid.Rows.Add(Ledger.MoneyData.Count);
            }
            else
            {
                InsertMoneyData(CreateMoneyEntry(ClickedDate, System.DateTime.Now.Ticks), -1, true, true, true);
            }
            CalendarGrid.Rows.Add(10958);
            ApplyCalendarStyles();
            if (FocusFirstEmptyCell)
            {
                int cell = -1;
                for (int row = 0, loopTo5 = Ledger.MoneyData.Count - 2; row <= loopTo5; row++)
                {
                    var rd = Ledger.MoneyData[row];

                    if (rd.Category == 32767)
                    {
                        cell = 1;
                    }
                    else if (rd.Money == long.MaxValue)
                    {
                        int ca = CategoryKinds[rd.Category];
                        if (ca == 0 | ca == 2)
                        {
                            cell = 2;
                        }
                        else
                        {
                            cell = 3;
                        }
                    }
                    else if (rd.AddInfo[0] == 32767)
                    {
                        cell = 6;
                    }
                    else if (HasAddInfoFlags)
                    {
                        // Cell of additional information columns.
                        var loopTo6 = rd.AddInfo.Count - 1;
                        for (int n = 1; n <= loopTo6; n++)
                        {
                            if (rd.AddInfo[n] == 32767 && rd.Category != 2 && rd.Category != 3 && rd.Category != 4)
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
                if (cell == -1)
                {
                    MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), MoneyGrid.Rows.Count - 1];
                }
            }

            else
            {
                MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), MoneyGrid.Rows.Count - 1];
            }
            CaptureCurrentCell();
            ApplyDayStyles();
            AutoCompleteItems.AddRange(Ledger.AutoCompleteString.ToArray());
            FitColumnsToView(true);
            LastClickY = ToCalendarDayIndex(System.DateTime.Today);
            if (LastClickY < 0)
            {
                LastClickY = 0;
            }
            if (LastClickY > 10957)
            {
                LastClickY = 10957;
            }
            CalendarGrid.CurrentCell = CalendarGrid[1, LastClickY];

            ViewSelector.SelectedIndex = 1;
            ViewSelector.SelectedIndex = 4;
            ViewSelector.SelectedIndex = 5;
            ViewSelector.SelectedIndex = 6;
            ViewSelector.SelectedIndex = 0;
            GridLoaded = true;
            DailyLoaded = true;
            SummaryLoaded = true;
            ChartLoaded = true;
            ListRebuildPending = true;
            BalanceLoaded = true;
            MonthLoaded = true;
            ItemsLoaded = true;
            NotesLoaded = true;

            AccountPanelView.LabelFont = BaseFont;
            AccountTreeView.LabelFont = BaseFont;
            AccountListView.LabelFont = BaseFont;

            EnableAllControls();
        }

        /// <summary>
        /// Adjusts backcolor and forecolor of the Controls and fonts according to configuration.
        /// </summary>
        public void ApplyColorTheme()
        {
            ApplyThemeToControl(Entries);
            ApplyThemeToControl(AddEntryDialog);
            ApplyThemeToControl(HeaderPanelView);
            ApplyThemeToControl(ItemAttributes);
            ApplyThemeToControl(Picker);
            ApplyThemeToControl(Shortcuts);
            ApplyThemeToControl(CategoryView);
            ApplyThemeToControl(CategoryPanelView);
            ApplyThemeToControl(KeyMap);
            ApplyThemeToControl(Categories);
            ApplyThemeToControl(SearchPanelView);
            ApplyThemeToControl(SearchPanel);
            ApplyThemeToControl(FooterPanelView);
            ApplyThemeToControl(CategoryTree);
            ApplyThemeToControl(this);
            ApplyThemeToControl(ColumnContextMenu);
            ApplyThemeToControl(RowContextMenu);
            ApplyThemeToControl(CategoryContextMenu);
            ApplyThemeToControl(ColumnContextMenu2);
            ApplyThemeToControl(DayContextMenu);
            ApplyThemeToControl(AccountMenu);
            ApplyThemeToControl(CategoryMenu);
            ApplyThemeToControl(AccountContextMenu);
            ApplyThemeToControl(CategoryContextMenu2);
            ApplyThemeToControl(ChartContextMenu);
            ApplyThemeToControl(Shortcuts.BackupPathLabel);
            ApplyThemeToControl(AddEntryDialog.ajy);
            ApplyThemeToControl(AddEntryDialog.ajz);
        }

        /// <summary>
        /// Adjusts backcolor and forecolor of the Controls and fonts according to configuration.
        /// </summary>
        /// <param name="ctr">Head of controls to adjust.</param>
        public void ApplyThemeToControl(System.Windows.Forms.Control ctr)
        {
            if (ctr.GetType() == typeof(System.Windows.Forms.Label) && IsRefreshing)
            {
                ctr.BackColor = ColorSaving;
                return;
            }

            var cl = CollectChildControls(ctr);
            cl.Add(ctr);
            var loopTo = cl.Count - 1;
            for (var cn = 0; cn <= loopTo; cn++)
            {
                var ct = cl[cn].GetType();
                if (ct == typeof(System.Windows.Forms.DataGridView) 
                    || ct == typeof(BufferedGridView)
                    || ct == typeof(CalendarGrid)
                    || ct == typeof(CategoryGridView))
                {
                    if (IsRefreshing)
                    {
                        ((System.Windows.Forms.DataGridView)cl[cn]).RowsDefaultCellStyle.ForeColor = ColorTransfer;
                        ((System.Windows.Forms.DataGridView)cl[cn]).RowsDefaultCellStyle.BackColor = ColorSaving;
                        ((System.Windows.Forms.DataGridView)cl[cn]).GridColor = ColorLoan;
                        ((System.Windows.Forms.DataGridView)cl[cn]).BackgroundColor = ColorLoan;
                    }
                    if (IsBusy)
                    {
                        var dt = new System.Drawing.Font(BaseFont.FontFamily, cl[cn].Font.Size, BaseFont.Style);
                        ((System.Windows.Forms.DataGridView)cl[cn]).RowsDefaultCellStyle.Font = dt;
                    }
                }
                if (IsBusy)
                {
                    var fn = new System.Drawing.Font(BaseFont.FontFamily, cl[cn].Font.Size, BaseFont.Style);
                    cl[cn].Font = fn;
                }
                if (IsRefreshing)
                {
                    if (ct != typeof(System.Windows.Forms.ContextMenuStrip))
                    {
                        cl[cn].ForeColor = ColorTransfer;
                    }
                    if (ct == typeof(System.Windows.Forms.ComboBox)
                        || ct == typeof(System.Windows.Forms.TextBox)
                        || ct == typeof(System.Windows.Forms.NumericUpDown)
                        || ct == typeof(System.Windows.Forms.CheckedListBox)
                        || ct == typeof(System.Windows.Forms.ListBox)
                        || ct == typeof(System.Windows.Forms.TreeView))
                    {
                        cl[cn].BackColor = ColorSaving;
                    }
                }
            }
        }

        /// <summary>
        /// Gets a child controls of Component as array.
        /// </summary>
        public System.Collections.Generic.List<System.Windows.Forms.Control> CollectChildControls(System.Windows.Forms.Control p)
        {
            var ctr = new System.Collections.Generic.List<System.Windows.Forms.Control>();
            foreach (System.Windows.Forms.Control c in p.Controls)
            {
                ctr.Add(c);
                ctr.AddRange(CollectChildControls(c));
            }
            return ctr;
        }
        /// <summary>
        /// Gets a configuration value, or the given default when it is not stored.
        /// </summary>
        private object GetConfigValue(int n, object d)
        {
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
            AutoEntryCount = 0;
            var @now = System.DateTime.Now.Ticks;
            for (int pn = 0, loopTo = InputPatterns.Count - 1; pn <= loopTo; pn++)
            {
                var Rd = InputPatterns[pn].RepeatDay;
                int Wc1 = 0;
                if (InputPatterns[pn].Name == "" || InputPatterns[pn].Name is null || Rd.Type == 3)
                {
                    continue;
                }
                if (Rd.BeginYear == -1) // No limit.
                {
                    Wc1 = 1930;
                }
                else
                {
                    Wc1 = Rd.BeginYear + 2000;
                }
                int Wc2 = 0;
                if (Rd.EndYear == -1) // No limit.
                {
                    Wc2 = 2029;
                }
                else
                {
                    Wc2 = Rd.EndYear + 2000;
                }

                if (Rd.Type == 0)
                {
                    for (int n = Wc1, loopTo1 = Wc2; n <= loopTo1; n++)
                    {
                        System.DateTime Wd = default;
                        if (Rd.Day >= 0 && Rd.Day <= 27)
                        {
                            Wd = new System.DateTime(n, Rd.Month + 1, Rd.Day + 1);
                        }
                        else if (Rd.Day == 28) // Last day of month(End of the month).
                        {
                            Wd = new System.DateTime(n, Rd.Month + 1, 1).AddMonths(1).AddDays(-1d);
                        }

                        else
                        {
                            int Daysofweek = (Rd.Day - 29) % 7;
                            int Wc = (Rd.Day - 29) / 7;
                            Wd = new System.DateTime(n, Rd.Month + 1, 1);
                            while ((int)Wd.DayOfWeek != Daysofweek)
                                Wd = Wd.AddDays(1);
                            Wd = Wd.AddDays(Wc * 7d);
                        }

                        AddAutoEntry(Wd, InputPatterns[pn], Rd.Shift, @now++);
                    }
                }
                else if (Rd.Type == 1)
                {
                    var bgnYearsMonths = new System.DateTime(Wc1, Rd.BeginMonth + 1, 1);
                    var endYearsMonths = new System.DateTime(Wc2, Rd.EndMonth + 1, 1).AddMonths(1).AddDays(-1d); // End of the month.
                    for (var n = bgnYearsMonths; n <= endYearsMonths; n = n.AddMonths(1))
                    {
                        System.DateTime Wd = default;
                        if (Rd.Day >= 0 && Rd.Day <= 27)
                        {
                            Wd = new System.DateTime(n.Year, n.Month, Rd.Day + 1);
                        }
                        else if (Rd.Day == 28) // Last day of month(End of the month).
                        {
                            Wd = new System.DateTime(n.Year, n.Month, 1).AddMonths(1).AddDays(-1d);
                        }

                        else
                        {
                            int Daysofweek = (Rd.Day - 29) % 7;
                            int Wc = (Rd.Day - 29) / 7;
                            Wd = new System.DateTime(n.Year, n.Month, 1);
                            while ((int)Wd.DayOfWeek != Daysofweek)
                                Wd = Wd.AddDays(1);
                            Wd = Wd.AddDays(Wc * 7d);
                        }

                        AddAutoEntry(Wd, InputPatterns[pn], Rd.Shift, @now++);
                    }
                }
                else if (Rd.Type == 2)
                {
                    var bgnYearsMonths = new System.DateTime(Wc1, Rd.BeginMonth + 1, 1);
                    var endYearsMonths = new System.DateTime(Wc2, Rd.EndMonth + 1, 1).AddMonths(1).AddDays(-1d); // End of the month
                    while ((int)bgnYearsMonths.DayOfWeek != Rd.Days)
                        bgnYearsMonths = bgnYearsMonths.AddDays(1);
                    for (var n = bgnYearsMonths; n <= endYearsMonths; n = n.AddDays(7d))
                    {
                        AddAutoEntry(n, InputPatterns[pn], Rd.Shift, @now++);
                    }
                }
            }
        }

        /// <summary>
        /// Writes data
        /// </summary>
        /// <param name="yt">Date</param>
        /// <param name="ip">Pattern</param>
        /// <param name="u">Shift type. (0:None 1:Before 2:After)</param>
        /// <param name="t">Tick</param>
        private void AddAutoEntry(System.DateTime yt, ClassInputPattern ip, int u, long t)
        {
            var a5 = yt;
            for (int n = 0; n <= AutoEntries.Count - 1; n++)
            {
                if (ip.RepeatDay.Type != 0 && ip.RepeatDay.Type != 1 && ip.RepeatDay.Type != 2
                    || AutoEntries[n].Date.Year == a5.Year && AutoEntries[n].Date.Month == a5.Month && AutoEntries[n].Date.Day == a5.Day && AutoEntries[n].Ticks == ip.Ticks)
                {
                    return;
                }
            }
            int zx;
            if (u == 1) // Before
            {
                zx = (int)((a5.Ticks - BaseDate2.Ticks) / 864000000000L);
                while (zx >= 0 && (ColumnHidden[zx] || a5.DayOfWeek == System.DayOfWeek.Saturday))
                {
                    a5 = a5.AddDays(-1d);
                    zx -= 1;
                }
                if (zx == -1)
                    a5 = System.DateTime.MaxValue;
            }
            if (u == 2) // After
            {
                zx = (int)((a5.Ticks - BaseDate2.Ticks) / 864000000000L);
                while (zx < ColumnHidden.Length && (ColumnHidden[zx] || a5.DayOfWeek == System.DayOfWeek.Saturday))
                {
                    a5 = a5.AddDays(1d);
                    zx += 1;
                }
                if (zx == ColumnHidden.Length)
                    a5 = System.DateTime.MaxValue;
            }
            if (a5 == System.DateTime.MaxValue)
            {
                return;
            }
            if (a5 > System.DateTime.Today)
            {
                return;
            }
            var rd = new ClassMoneyData();
            for (int n = 0, loopTo = ip.AddInfo.Count - 1; n <= loopTo; n++)
                rd.AddInfo.Add(ip.AddInfo[n]);
            rd.Category = ip.Category;
            rd.Date = a5;
            if (rd.Date.Year < 1930 | rd.Date.Year > 2029)
                rd.Date = BaseDate;
            rd.Memo = ip.Memo;
            rd.Money = ip.Money;
            rd.Tick = t;
            Ledger.MoneyData.Add(rd);
            AutoEntryCount += 1;
            var erd = new ClassAutoEntried();
            erd.Date = yt;
            erd.Ticks = ip.Ticks;
            AutoEntries.Add(erd);
            MarkChangedAndLog("", true, true);
        }

        /// <summary>
        /// Extends a “クレジット収支”
        /// </summary>
        private void AddCreditEntries()
        {
            var @now = System.DateTime.Now;
            long @tick = @now.Ticks;
            System.Collections.Generic.List<ClassMoneyData> crl = new System.Collections.Generic.List<ClassMoneyData>();
            CreditEntryCount = 0;
            for (int n = 0, loopTo = Ledger.MoneyData.Count - 1; n <= loopTo; n++)
            {
                var rd = default(ClassMoneyData);
                rd = Ledger.MoneyData[n];
                if (rd.AddInfo[0] != 32767 && Ledger.AddInfoData[0][rd.AddInfo[0]].Credit && AutoEntryIds.IndexOf(rd.Tick) == -1 && CategoryKinds[rd.Category] == 0 && rd.Money != long.MaxValue)
                {
                    var adid = Ledger.AddInfoData[0][rd.AddInfo[0]];
                    System.DateTime acct;
                    if (adid.Day1 == 28)
                    {
                        acct = new System.DateTime(rd.Date.Year, rd.Date.Month, 1).AddMonths(1).AddDays(-1d);
                    }
                    else
                    {
                        acct = new System.DateTime(rd.Date.Year, rd.Date.Month, adid.Day1 + 1);
                    }
                    if (rd.Date.Day > adid.Day1 + 1 & adid.Day1 != 28)
                    {
                        acct = acct.AddMonths(1);
                    }
                    acct = acct.AddMonths(adid.Month);
                    if (adid.Day2 == 28)
                    {
                        acct = new System.DateTime(acct.Year, acct.Month, 1).AddMonths(1).AddDays(-1d);
                    }
                    else
                    {
                        acct = new System.DateTime(acct.Year, acct.Month, adid.Day2 + 1);
                    }
                    if (acct <= System.DateTime.Today)
                    {
                        var rd2 = new ClassMoneyData();
                        rd2.AddInfo = new System.Collections.Generic.List<short>();
                        rd2.AddInfo.Add((short)adid.CreditAccount);
                        for (int m = 1, loopTo1 = rd.AddInfo.Count - 1; m <= loopTo1; m++)
                            rd2.AddInfo.Add(rd.AddInfo[m]);
                        rd2.Category = 2;
                        rd2.Date = acct;
                        if (rd2.Date.Year < 1930 | rd2.Date.Year > 2029)
                            rd2.Date = BaseDate;
                        string s = Ledger.AddInfoList[0][rd.AddInfo[0]];
                        if (UseEraYear)
                        {
                            s += rd.Date.ToString(" ggyy年M月d日利用分引落とし", Culture);
                        }
                        else
                        {
                            s += rd.Date.ToString(" yyyy年M月d日利用分引落とし", Culture);
                        }
                        s = s + "(" + Ledger.CategoryNode[rd.Category].Text;
                        if (rd.Memo != "" && rd.Memo != null)
                            s = s + "," + rd.Memo;
                        s += ")";
                        rd2.Memo = s;
                        rd2.Money = rd.Money;
                        rd2.Tick = @tick++;
                        Ledger.MoneyData.Add(rd2);
                        CreditEntryCount += 1;
                        AutoEntryIds.Add(rd.Tick);
                        int match = -1;
                        for (int n2 = 0, loopTo3 = crl.Count - 1;  n2 <= loopTo3;  n2++)
                            if (crl[n2].Date == rd2.Date && crl[n2].AddInfo[0] == rd.AddInfo[0])
                                match = n2;
                        if (match == -1)
                        {
                            var rdi = new ClassMoneyData();
                            rdi.AddInfo = new System.Collections.Generic.List<short>();
                            rdi.AddInfo.Add(rd.AddInfo[0]);
                            for (int m2 = 1, loopTo4 = Ledger.AddInfoData.Count - 1; m2 <= loopTo4; m2++)
                                rdi.AddInfo.Add((short)32767);
                            rdi.Category = 3;
                            rdi.Date = rd2.Date;
                            if (rdi.Date.Year < 1930 | rdi.Date.Year > 2029)
                                rdi.Date = BaseDate;
                            rdi.Memo = Ledger.AddInfoList[0][rd.AddInfo[0]] + "支払い";
                            rdi.Money = rd2.Money;
                            rdi.Tick = tick++;
                            crl.Add(rdi);
                        }
                        else
                        {
                            crl[match].Money += rd2.Money;
                        }
                    }
                }
            }
            for (int n3 = 0, loopTo5 = crl.Count - 1; n3 <= loopTo5; n3++)
            {
                if (crl[n3].Category == 3)
                    crl[n3].Tick = tick++;
                Ledger.MoneyData.Add(crl[n3]);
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
            KeyMap.akq.ForeColor = ColorTransfer;
            KeyMap.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            KeyMap.akq.Font = BaseFont;
            KeyMap.Text = "お知らせ";
            KeyMap.akq.Text = "";
            int cnt = 0;

            // Show alerm of error.
            for (int x = 0, loopTo = Ledger.MoneyData.Count - (HasNonDefaultValues(Ledger.MoneyData[Ledger.MoneyData.Count - 1]) ? 1 : 2); x <= loopTo; x++)
            {
                var rmd = Ledger.MoneyData[x];
                if (rmd.Category == 32767)
                {
                    cnt += 1;
                }
                if (rmd.Money == long.MaxValue)
                {
                    cnt += 1;
                }
                if (rmd.AddInfo[0] == 32767)
                {
                    cnt += 1;
                }
                if (HasAddInfoFlags)
                {
                    var loopTo1 = rmd.AddInfo.Count - 1;
                    for (int c = 1; c <= loopTo1; c++)
                    {
                        if (rmd.AddInfo[c] == 32767 & rmd.Category != 2 & rmd.Category != 3 & rmd.Category != 4)
                        {
                            cnt += 1;
                        }
                    }
                }
            }
            if (cnt > 0)
            {
                if (KeyMap.akq.Text != null && KeyMap.akq.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("未入力セルが " + cnt.ToString() + "個あります。", System.Drawing.Color.Red);
            }

            // Show date alerm.

            // Loops rows (Today, Tomorrow or Day after tomorrow)
            var loopTo2 = MaxDayOffset;
            for (int x = 0; x <= loopTo2; x++)
            {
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
                        if (KeyMap.akq.Text != null && KeyMap.akq.Text != "")
                        {
                            AppendNotice("\n\n");
                        }
                        AppendColoredNotice(ttl + CategoryColumns[ctr + 2].Name + "\n", System.Drawing.Color.Blue);
                        AppendColoredNotice(CalendarRows[row].Terms[ctr], ColorTransfer);
                    }
                }
            }

            if (AutoEntryCount > 0 && IsAutoFilling)
            {
                if (KeyMap.akq.Text != null && KeyMap.akq.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("パターンが" + AutoEntryCount.ToString() + "行自動記入されました。", System.Drawing.Color.Green);
            }
            if (CreditEntryCount > 0 && IsAutoFilling)
            {
                if (KeyMap.akq.Text != null && KeyMap.akq.Text != "")
                {
                    AppendNotice("\n\n");
                }
                AppendColoredNotice("クレジット収支が" + CreditEntryCount.ToString() + "行自動記入されました。", System.Drawing.Color.Green);
            }
            if (KeyMap.akq.Text != "")
            {
                ClearAllShortcuts();
                KeyMap.ShowDialog();
                RefreshShortcuts();
            }
        }

        /// <summary>
        /// Sets the color of the text added to KeyMap.akq.
        /// </summary>
        /// <param name="color">Color of new line.</param>
        private void SetNoticeColor(System.Drawing.Color color)
        {
            KeyMap.akq.SelectionColor = color;
        }

        /// <summary>
        /// Add a new line at the end of KeyMap.akq.
        /// </summary>
        /// <param name="ChrStr">Text of new line.</param>
        private void AppendNotice(string ChrStr)
        {
            KeyMap.akq.SelectedText = ChrStr;
        }

        /// <summary>
        /// Add a new line at the end of KeyMap.akq.
        /// </summary>
        /// <param name="ChrStr">Text of new line.</param>
        /// <param name="color">Color of text.</param>
        private void AppendColoredNotice(string ChrStr, System.Drawing.Color color)
        {
            KeyMap.akq.SelectionColor = color;
            AppendNotice(ChrStr);
        }

        /// <summary>
        /// Add two columns text at the end of KeyMap.akq.
        /// </summary>
        /// <param name="ChrStr1">Text of new line.</param>
        /// <param name="ChrStr2">Additional text of new line.</param>
        private void AppendNoticeWithIndent(string ChrStr1, string ChrStr2)
        {
            KeyMap.akq.SelectedText = ChrStr1;
            this.CreateGraphics().Dispose();
            KeyMap.akq.SelectionHangingIndent = System.Windows.Forms.TextRenderer.MeasureText(ChrStr1, KeyMap.akq.Font).Width - 12;
            KeyMap.akq.SelectedText = ChrStr2;
            KeyMap.akq.SelectionHangingIndent = 0;
        }

        /// <summary>
        /// Add two columns text at the end of KeyMap.akq.
        /// </summary>
        /// <param name="ChrStr1">Text of new line.</param>
        /// <param name="ChrStr2">Additional text of new line.</param>
        /// <param name="Color1">Text color of new line.</param>
        private void AppendNoticeWithIndentColored(string ChrStr1, string ChrStr2, System.Drawing.Color Color1)
        {
            KeyMap.akq.SelectionColor = Color1;
            AppendNoticeWithIndent(ChrStr1, ChrStr2);
        }

        /// <summary>
        /// このフォームの FormClosing イベントです。
        /// </summary>
        /// <param name="sender">このイベントの発生源。</param>
        /// <param name="e">イベント引数。</param>
        private void OnFormClosingCheck(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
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
