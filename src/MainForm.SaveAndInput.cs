/*
 * Saves the ledger and handles keyboard entry in the money grid. SaveFile copies the on-screen
 * layout, graph selections and settings into Ledger, can prune empty rows, and writes the file
 * through Calculator.CsvFile.Save. After a successful write it makes a timestamped backup copy and
 * deletes the oldest backups beyond BackupGenerations. The cell handlers work as a pipeline:
 * OnCellEnter records the current cell and keeps its stored value, OnCellKeyPress builds a typed
 * buffer in CachedKeyText and shows a live preview while setting a pending value, and
 * CommitCellEdit or CommitMemoEdit writes that value to every selected cell of the same column.
 * CommitEdits makes the enter and key-press handlers ignore events while a commit runs, and
 * LastKey, recorded on key down, decides whether Tab skips a cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Kakeibo
{
public partial class MainForm : System.Windows.Forms.Form
{
    //保存
    public bool SaveFile(bool increment)
    {
        // Returns true when there is nothing to save or the data file was written, even if a later
        // backup step fails. Returns false only when the save dialog is cancelled or the write
        // fails. When increment is true, ActiveTab is raised by one, but only if pending records
        // exist.
        string folder;
        string backupFile;
        string[] files;
        List<string> backupFiles;
        List<DateTime> writeTimes;
        int i;

        // An edit still open in a cell is committed first, so HasPendingChanges sees it; with no
        // changes the method returns at once and makes no write and no backup.
        CommitPendingEdit();
        if(HasPendingChanges() == false)return true;

        //未保存のレコードがあるなら
        if(HasPendingRecords() == true)
        {
            //指定された時はインクリメントする
            if(increment == true)ActiveTab ++;
        }

        //日記データを取り込む
        Ledger.DiaryData.Clear();
        // Diary data is rebuilt from the calendar grid, and only non-null terms are kept. Only the
        // first CategoryColumns.Count minus two columns are scanned, so with 7 category columns k
        // runs from 0 to 4.
        int j, k;
        for(j = 0; j < CalendarRows.Length; j ++)
        {
            for(k = 0; k < CategoryColumns.Count - 2; k ++)
            {
                if(CalendarRows[j].Terms[k] != null)
                {
                    Ledger.DiaryData.Add(new ClassDiaryData(j, k, CalendarRows[j].Terms[k]));
                }
            }
        }
        // The form's current Location is kept in MousePosition so that it is written out with the
        // other settings below.
        MousePosition = Location;
        // Grid column widths are copied back into their definitions so that column resizing done
        // by the user is kept in the saved configuration.
        for(i = 0; i < ColumnDefinitions.Count; i ++)
        {
            ColumnDefinitions[i].Width = MoneyGrid.Columns[i].Width;
        }
        for(i = 0; i < CategoryColumns.Count; i ++)
        {
            CategoryColumns[i].Width = CalendarGrid.Columns[i].Width;
        }
        // Category grid columns 1 to 4 go into CategoryColumnWidths slots 0 to 3; grid column 0 is
        // not recorded.
        for(i = 0; i < 4; i ++)
        {
            CategoryColumnWidths[i] = CategoryGrid.Columns[i + 1].Width;
        }
        // Only AddInfoSheet columns 1, 2, 3 and 5 are recorded, in that order, into the four width
        // slots; column 4 is skipped.
        AccountColumnWidths[0] = AddInfoSheet.Columns[1].Width;
        AccountColumnWidths[1] = AddInfoSheet.Columns[2].Width;
        AccountColumnWidths[2] = AddInfoSheet.Columns[3].Width;
        AccountColumnWidths[3] = AddInfoSheet.Columns[5].Width;
        // Stored widths with no matching sheet column get 100. For example, with 6 stored widths
        // and 4 sheet columns, indexes 4 and 5 become 100.
        for(i = 0; i < PatternColumnWidths.Count; i ++)
        {
            if(i > PatternSheet.Columns.Count - 1)
            {
                PatternColumnWidths[i] = 100;
            }
            else
            {
                PatternColumnWidths[i] = PatternSheet.Columns[i].Width;
            }
        }
        CategorySplitterDistance = CategorySplitter.SplitterDistance;
        AccountSplitterDistance = AccountSplitter.SplitterDistance;
        GraphTabIndex = GraphTabs.SelectedIndex;

        // Line graph settings are copied only when a period is selected; with SelectedIndex -1 the
        // previously held values are saved unchanged. The bar and pie blocks below follow the same
        // rule.
        if(LinePeriodCombo.SelectedIndex != -1)
        {
            LineTotalChecked = LineTotalCheck.Checked;
            LineBudgetChecked = LineBudgetCheck.Checked;
            LineMarkerChecked = LineMarkerCheck.Checked;
            LineXScaleChecked = LineXScaleCheck.Checked;
            LineYScaleChecked = LineYScaleCheck.Checked;
            LinePeriodIndex = LinePeriodCombo.SelectedIndex;
            LineStartIndex = LineStartCombo.SelectedIndex;
            LineEndIndex = LineEndCombo.SelectedIndex;
            LineKindIndex = LineKindCombo.SelectedIndex;
        }

        if(BarPeriodCombo.SelectedIndex != -1)
        {
            BarTotalChecked = BarTotalCheck.Checked;
            BarYScaleChecked = BarYScaleCheck.Checked;
            BarPeriodIndex = BarPeriodCombo.SelectedIndex;
            BarStartIndex = BarStartCombo.SelectedIndex;
            BarEndIndex = BarEndCombo.SelectedIndex;
            BarKindIndex = BarKindCombo.SelectedIndex;
        }

        if(PiePeriodCombo.SelectedIndex != -1)
        {
            PiePeriodIndex = PiePeriodCombo.SelectedIndex;
            PieKindIndex = PieKindCombo.SelectedIndex;
        }

        // Config is a positional list, so each Add appends in this exact order. Inserting,
        // removing or reordering an entry shifts the index of every later value in Ledger.Config.
        Ledger.Config.Clear();
        Ledger.Config.Add(AppName);
        Ledger.Config.Add(CreatedVersion);
        Ledger.Config.Add(SavedVersion);
        Ledger.Config.Add(BaseFont);
        Ledger.Config.Add(DateFormat);
        Ledger.Config.Add(CheckedCategory);
        Ledger.Config.Add(GridSize);
        Ledger.Config.Add(ColorSunday);
        Ledger.Config.Add(ColorSelectedBack);
        Ledger.Config.Add(ColorText);
        Ledger.Config.Add(ColorBack);
        Ledger.Config.Add(ColorGridLine);
        Ledger.Config.Add(ColorRepeatedDate);
        Ledger.Config.Add(AutoFitColumns);
        Ledger.Config.Add(AutoFitMemoColumn);
        Ledger.Config.Add(BackupFolder);
        Ledger.Config.Add(BackupGenerations);
        Ledger.Config.Add(OpenListWhenEmpty);
        Ledger.Config.Add(AutoCompleteEnabled);
        Ledger.Config.Add(ImeOn);
        Ledger.Config.Add(AlignLeft);
        Ledger.Config.Add(ColorExpenseCategory);
        Ledger.Config.Add(ColorIncomeCategory);
        Ledger.Config.Add(ColorTransferCategory);
        Ledger.Config.Add(CategoryColumnWidths);
        Ledger.Config.Add(CalcBoxWidth);
        Ledger.Config.Add(StartDate);
        Ledger.Config.Add(TabSkipsFilledCells);
        Ledger.Config.Add(AccountColumnWidths);
        Ledger.Config.Add(ColumnDefinitions);
        Ledger.Config.Add(ColumnIndexes);
        Ledger.Config.Add(RowHeights);
        Ledger.Config.Add(PanelSize);
        Ledger.Config.Add(KeyCodes);
        Ledger.Config.Add(AltFlags);
        Ledger.Config.Add(CtrlFlags);
        Ledger.Config.Add(ActiveTab);
        Ledger.Config.Add(CategoryColumns);
        Ledger.Config.Add(UseEraYear);
        Ledger.Config.Add(JapaneseWeekdays);
        Ledger.Config.Add(ColorDiaryMark);
        Ledger.Config.Add(TrimDiary);
        Ledger.Config.Add(SearchCaseSensitive);
        Ledger.Config.Add(SearchWidthSensitive);
        Ledger.Config.Add(SearchKanaSensitive);
        Ledger.Config.Add(SearchHistory);
        Ledger.Config.Add(RemoveEmptyRowsOnSave);
        Ledger.Config.Add(CountEmptyAddInfo);
        Ledger.Config.Add(ShowWeekends);
        Ledger.Config.Add(ItemListSize);
        Ledger.Config.Add(CategorySplitterDistance);
        Ledger.Config.Add(AccountSplitterDistance);
        Ledger.Config.Add(DrawDateDividers);
        Ledger.Config.Add(FadeRepeatedDates);
        Ledger.Config.Add(DiaryNoticeDays);
        Ledger.Config.Add(WeekStartDay);
        Ledger.Config.Add(MonthStartDay);
        Ledger.Config.Add(YearStartMonth);
        Ledger.Config.Add(ColorNegative);
        Ledger.Config.Add(ColorError);
        Ledger.Config.Add(RetentionDays);
        Ledger.Config.Add(MaxHistory);
        Ledger.Config.Add(AutoCompleteDelay);
        Ledger.Config.Add(SortColumn);
        Ledger.Config.Add(ColorSaturday);
        Ledger.Config.Add(CursorRow);
        Ledger.Config.Add(CursorColumn);
        // This is the form location captured above, not a pointer position.
        Ledger.Config.Add(MousePosition);
        Ledger.Config.Add(SearchAllFields);
        Ledger.Config.Add(ShortcutFromName);
        Ledger.Config.Add(InputPatterns);
        Ledger.Config.Add(PatternColumnWidths);
        Ledger.Config.Add(NameIndex);
        Ledger.Config.Add(FuzzyShortcut);
        Ledger.Config.Add(AutoEntries);
        Ledger.Config.Add(AutoEntryIds);
        Ledger.Config.Add(NotifyAutoEntries);
        Ledger.Config.Add(IncludeSubcategories);
        Ledger.Config.Add(HideEmptyRows);
        Ledger.Config.Add(ColorAllForms);
        Ledger.Config.Add(FontAllForms);
        Ledger.Config.Add(OpacityPercent);
        Ledger.Config.Add(ColumnOffset);
        Ledger.Config.Add(PageIndex);
        Ledger.Config.Add(FocusFirstEmptyCell);
        Ledger.Config.Add(ColorPalette);
        Ledger.Config.Add(ShowToday);
        Ledger.Config.Add(ShowCurrentExpense);
        Ledger.Config.Add(ShowCurrentIncome);
        Ledger.Config.Add(ShowTodayExpense);
        Ledger.Config.Add(ShowTodayIncome);
        Ledger.Config.Add(ShowMonthlyExpense);
        Ledger.Config.Add(ShowMonthlyIncome);
        Ledger.Config.Add(ShowYearExpense);
        Ledger.Config.Add(ShowYearIncome);
        Ledger.Config.Add(ShowMonthChange);
        Ledger.Config.Add(ShowYearChange);
        Ledger.Config.Add(ShowCashBalance);
        Ledger.Config.Add(ShowTotalBalance);
        Ledger.Config.Add(ExcludeFuture);
        Ledger.Config.Add(GraphTabIndex);
        Ledger.Config.Add(LineTotalChecked);
        Ledger.Config.Add(LineBudgetChecked);
        Ledger.Config.Add(LineMarkerChecked);
        Ledger.Config.Add(LineXScaleChecked);
        Ledger.Config.Add(LineYScaleChecked);
        Ledger.Config.Add(LineItemChecks);
        Ledger.Config.Add(LinePeriodIndex);
        Ledger.Config.Add(LineStartIndex);
        Ledger.Config.Add(LineEndIndex);
        Ledger.Config.Add(LineKindIndex);
        Ledger.Config.Add(BarTotalChecked);
        Ledger.Config.Add(BarYScaleChecked);
        Ledger.Config.Add(BarPeriodIndex);
        Ledger.Config.Add(BarStartIndex);
        Ledger.Config.Add(BarEndIndex);
        Ledger.Config.Add(BarKindIndex);
        Ledger.Config.Add(BarItemSelections);
        Ledger.Config.Add(PiePeriodIndex);
        Ledger.Config.Add(PieKindIndex);
        Ledger.Config.Add(PiePeriodSelections);
        Ledger.Config.Add(PieItemSelections);

        // The autocomplete strings are replaced with the current items in their current order,
        // oldest first, as CommitMemoEdit keeps them.
        Ledger.AutoCompleteString.Clear();
        for(i = 0; i < AutoCompleteItems.Count; i ++)
        {
            Ledger.AutoCompleteString.Add(AutoCompleteItems[i]);
        }

        RestoreFilteredRecords();

        //入力パターンを並べ替える
        InputPatterns.Sort(CompareInputPatterns);

        //ファイル名がないなら
        if(Program.FilePath == "")
        {
            //保存するために、ファイル名を付ける
            SaveDialog.Title = "名前を付けて保存";
            // With no file path the user must choose a .khb name before anything is written.
            SaveDialog.DefaultExt = "khb";
            SaveDialog.Filter = "*.khb|*.khb";
            SaveDialog.FileName = "";
            // On cancel the method returns false after Config and diary data have already been
            // rebuilt in memory. Nothing is written and the change flags stay set.
            if(SaveDialog.ShowDialog() != DialogResult.OK) return false;

            //ファイル名を保存する
            Program.FilePath = SaveDialog.FileName;
        }

        // Empty records are removed in place, and at least one record always stays. i advances
        // only when a record is kept, because a removal shifts the later records down. For
        // example, rows [empty, filled, empty] become [filled, empty] at i=0, then i moves to 1
        // and that row is removed, leaving [filled].
        if(RemoveEmptyRowsOnSave == true)
        {
            i = 0;
            while(i < Ledger.MoneyData.Count && Ledger.MoneyData.Count > 1)
            {
                //データの妥当性確認
                if(HasNonDefaultValues(Ledger.MoneyData[i]) == false)
                {
                    RemoveMoneyRecord(i);
                }
                else
                {
                    i ++;
                }
            }
        }

        // The grid is redrawn and the day styles reapplied after the possible row removals, before
        // the file is written.
        MoneyGrid.Refresh();
        ApplyDayStyles();

        //データファイルを保存する
        if(Calculator.CsvFile.Save(Ledger, Program.FilePath, ref Program.FileLock) == false)
        {
            // On a failed write an error is shown and false is returned. ChangedRows, DiaryEntries
            // and SettingsChanged are left untouched, so the data still counts as unsaved.
            Calculator.MessageDialogs.ShowError("ファイルの保存に失敗しました。\n\"名前を付けて保存\"で別の場所に保存して下さい。");
            return false;
        }

        // Change tracking is cleared only after a successful write.
        ChangedRows.Clear();
        DiaryEntries.Clear();

        //変更フラグをクリアする
        SettingsChanged = false;

        //タイトルを更新する
        UpdateWindowTitle();

        //バックアップ世代数が1以上なら
        if(BackupGenerations > 0)
        {
            // An empty BackupFolder means backups go next to the data file, in the folder of its
            // full path.
            folder = BackupFolder;
            if(folder == "")
            {
                //データファイルが保存されたフォルダを使う
                folder = Path.GetDirectoryName(Path.GetFullPath(Program.FilePath));
            }
            // A trailing directory separator is added if missing so that the folder and the file
            // name can be joined by plain concatenation.
            if(folder.Substring(folder.Length - 1) != Path.DirectorySeparatorChar.ToString())
            {
                folder += Path.DirectorySeparatorChar;
            }

            //フォルダと新しいファイル名を組み立てる
            backupFile = folder + Path.GetFileNameWithoutExtension(Program.FilePath);
            // The backup name is the data file's base name plus an underscore, a two-digit year,
            // month and day, another underscore, hours, minutes and seconds, then .khb. A second
            // save within the same second overwrites the same backup, since File.Copy is called
            // with overwrite set to true.
            backupFile += DateTime.Now.ToString("_yyMMdd_HHmmss") + ".khb";
            // Backup failures return true because the data file itself was already saved; each
            // failure shows its own message and stops the backup step.
            try
            {
                //バックアップファイルを保存する
                File.Copy(Program.FilePath, backupFile, true);
            }
            catch
            {
                Calculator.MessageDialogs.ShowError("バックアップファイルの保存に失敗しました。");
                return true;
            }

            //バックアップファイル名のパターンを作成する
            backupFile = Path.GetFileNameWithoutExtension(Program.FilePath) + "_??????_??????.khb";
            // files starts empty so that it holds a value on every path to the code below.
            files = new string[0];
            try
            {
                //バックアップファイル一覧を取得する
                files = Directory.GetFiles(folder, backupFile);
            }
            catch
            {
                Calculator.MessageDialogs.ShowError("バックアップファイルの更新に失敗しました。");
                return true;
            }
            // The two lists are parallel: the entry at index n in writeTimes is the last write
            // time of the file at index n in backupFiles.
            backupFiles = new List<string>();
            writeTimes = new List<DateTime>();
            try
            {
                for(i = 0;i < files.Length;i ++)
                {
                    //ファイル名と最終更新日時をリストに追加する
                    backupFiles.Add(files[i]);
                    writeTimes.Add(File.GetLastWriteTime(files[i]));
                }
            }
            catch
            {
                Calculator.MessageDialogs.ShowError("バックアップファイルの更新に失敗しました。");
                return true;
            }

            //バックアップ世代数を超過しているなら
            while(backupFiles.Count > BackupGenerations)
            {
                // The loop deletes the file with the oldest last write time until no more than
                // BackupGenerations remain. For example, with 3 generations and 5 matches it
                // deletes twice. On equal times the strict comparison keeps the first one found.
                long oldestTicks;
                int oldest;

                //バックアップファイルの中から、一番古いファイルを見つける
                oldestTicks = long.MaxValue;
                oldest = -1;
                for(i = 0;i < backupFiles.Count;i ++)
                {
                    if(writeTimes[i].Ticks < oldestTicks)
                    {
                        oldestTicks = writeTimes[i].Ticks;
                        oldest = i;
                    }
                }

                //一番古いバックアップファイルを削除する
                try
                {
                    // If a delete fails, the method stops there with true and leaves the remaining
                    // surplus files in place.
                    File.Delete(backupFiles[oldest]);
                }
                catch
                {
                    Calculator.MessageDialogs.ShowError("バックアップファイルの削除に失敗しました。");
                    return true;
                }

                //リストから一番古いバックアップファイルを除外する
                backupFiles.RemoveAt(oldest);
                // Both lists drop the same index so that they stay aligned for the next search.
                writeTimes.RemoveAt(oldest);
            }
        }

        return true;
    }

    //入力カーソルのある場所の、画面表示されている行・列のインデックスを取得する
    //入力カーソルのある行のデータを取得する
    private void CaptureCurrentCell()
    {
        // DayIndex maps grid columns from 6 onward to add-info lists, so column 6 is list 0 and
        // column 8 is list 2. CurrentMoney is the record behind the row, which requires the grid
        // row index to equal the Ledger.MoneyData index.
        ActiveColumn = MoneyGrid.CurrentCell.ColumnIndex;
        ActiveRow = MoneyGrid.CurrentCell.RowIndex;
        DayIndex = ActiveColumn - 6;
        CurrentMoney = Ledger.MoneyData[ActiveRow];
    }

    //セルに入る時の処理
    private void OnCellEnter(object sender, DataGridViewCellEventArgs e)
    {
        // The status text, the cell capture and the flag reset run even during a commit, because
        // the CommitEdits check comes after them. The rest of the method only prepares the entered
        // cell for typing.
        ShowStatusText();
        CaptureCurrentCell();       //入力カーソルのある場所の、画面表示されている行・列のインデックスを取得する
        CopyInProgress = false;     //入力変更フラグをクリア

        //処理中なら何もしない
        if(CommitEdits) return;

        //入力文字列を空白にする
        CachedKeyText = "";

        //備考セルなら
        if(ActiveColumn == 4)
        {
            //IMEを操作する
            ApplyImeMode(MoneyGrid);
        }
        else
        {
            //IMEを無効にする
            MoneyGrid.ImeMode = ImeMode.Disable;
        }

        //日付セルなら
        if(ActiveColumn == 0)
        {
            //Tabキーで移動してきた場合で、飛ばす設定なら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true)
            {
                // In the date column, Tab with TabSkipsFilledCells moves on whatever the cell
                // holds, unlike the other columns, which skip only when filled.
                SendKeys.Send("{TAB}");
            }
            else
            {
                //日付を設定する
                ClickedDate = CurrentMoney.Date;
                // A stored date outside 1930 to 2029 starts editing from BaseDate instead. For
                // example, a record dated 1900 opens at BaseDate.
                if(ClickedDate.Year < 1930 || ClickedDate.Year > 2029)
                {
                    ClickedDate = BaseDate;
                }
                // LastCloseTime is the working date that the step keys move and that the commit
                // writes; ClickedDate keeps the value that Escape restores.
                LastCloseTime = ClickedDate;
                // Keys.A is only a non-Tab value, so later LastKey == Keys.Tab checks fail until
                // the next real key down.
                LastKey = Keys.A;
            }
        }

        //分類セルなら
        if(ActiveColumn == 1)
        {
            //Tabキーで移動してきた場合で、飛ばす設定で、分類が入力済みなら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true && CurrentMoney.Category != short.MaxValue)
            {
                // short.MaxValue marks an unset category, so only a filled category is skipped.
                SendKeys.Send("{TAB}");
            }
            else
            {
                //分類名称を設定する
                FilterCategory = CurrentMoney.Category;
                // FilterCategory keeps the original category for Escape and for a failed lookup,
                // while CurrentCategory holds the pending choice that CommitCellEdit applies.
                MoneyGrid[ActiveColumn, ActiveRow].Value = GetCategoryName(FilterCategory);
                CurrentCategory = FilterCategory;

                //設定が有効なら
                if(OpenListWhenEmpty == true)
                {
                    //分類が未入力なら
                    if(CurrentMoney.Category == short.MaxValue)
                    {
                        //空白を送って選択入力を開く
                        SendKeys.Send(" ");
                    }
                }
                // Sending a space here reaches OnCellKeyPress, which opens the selection editor
                // through OnSpaceInCategoryCell.
                LastKey = Keys.A;
            }
        }

        //入金セルなら ※分類不正なら入力できない
        if(ActiveColumn == 2)
        {
            //Tabキーで移動してきた場合で、飛ばす設定で、金額が入力済みなら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true && CurrentMoney.Money != long.MaxValue)
            {
                // long.MaxValue marks an unset amount, so only a filled amount is skipped.
                SendKeys.Send("{TAB}");
            }
            else
            {
                //入金の分類でないなら
                if(GetMoneyKind(ActiveRow) != 0)
                {
                    //Tabキーで移動してきた場合なら
                    if(LastKey == Keys.Tab)
                    {
                        // Column 2 accepts input only for kind 0 rows. On other rows Tab passes
                        // through, and any other arrival leaves the cell without loading a value.
                        SendKeys.Send("{TAB}");
                    }
                }
                else
                {
                    //入金を設定する
                    FirstTicks = CurrentMoney.Money;
                    // An unset amount is edited as 0.
                    if(FirstTicks == long.MaxValue)
                    {
                        FirstTicks = 0;
                    }
                    // N0 shows the amount with group separators and no decimals, so 1234567
                    // appears as 1,234,567 in a culture that uses commas.
                    MoneyGrid[ActiveColumn, ActiveRow].Value = FirstTicks.ToString("N0");
                    // LastTicks is the pending amount; FirstTicks is what Escape restores.
                    LastTicks = FirstTicks;
                    LastKey = Keys.A;
                }
            }
        }

        //出金セルなら ※分類不正なら入力できない
        if(ActiveColumn == 3)
        {
            //Tabキーで移動してきた場合で、飛ばす設定で、金額が入力済みなら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true && CurrentMoney.Money != long.MaxValue)
            {
                SendKeys.Send("{TAB}");
            }
            else
            {
                //出金の分類でないなら
                if(GetMoneyKind(ActiveRow) != 1)
                {
                    //Tabキーで移動してきた場合なら
                    if(LastKey == Keys.Tab)
                    {
                        // Column 3 follows the same rule for kind 1 rows.
                        SendKeys.Send("{TAB}");
                    }
                }
                else
                {
                    //出金を設定する
                    FirstTicks = CurrentMoney.Money;
                    if(FirstTicks == long.MaxValue)
                    {
                        FirstTicks = 0;
                    }
                    MoneyGrid[ActiveColumn, ActiveRow].Value = FirstTicks.ToString("N0");
                    LastTicks = FirstTicks;
                    LastKey = Keys.A;
                }
            }
        }

        //備考セルなら
        if(ActiveColumn == 4)
        {
            //Tabキーで移動してきた場合で、飛ばす設定で、備考が入力済みなら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true && CurrentMoney.Memo != "")
            {
                // The memo is skipped on Tab only when it is not empty.
                SendKeys.Send("{TAB}");
            }
            else
            {
                LastKey = Keys.A;
            }
        }

        //区切りセルなら
        if(ActiveColumn == 5)
        {
            //Tabキーで移動してきたなら
            if(LastKey == Keys.Tab)
            {
                // The separator column holds no input, so on Tab it is passed over every time.
                SendKeys.Send("{TAB}");
            }
        }

        //追加情報セルなら
        if(ActiveColumn >= 6)
        {
            //Tabキーで移動してきた場合で、飛ばす設定で、本項目を入力しているなら
            if(LastKey == Keys.Tab && TabSkipsFilledCells == true && CurrentMoney.AddInfo[DayIndex] != short.MaxValue)
            {
                // The return prevents the pending value from being loaded for a cell that is
                // skipped.
                SendKeys.Send("{TAB}");
                return;
            }

            //追加情報を設定する
            FirstMonthShort = CurrentMoney.AddInfo[DayIndex];
            // FirstMonthShort is the stored index in this column's list, and LastMonthShort is the
            // pending one; short.MaxValue means unset and shows as blank.
            LastMonthShort = FirstMonthShort;
            if(LastMonthShort == short.MaxValue)
            {
                MoneyGrid[ActiveColumn, ActiveRow].Value = "";
            }
            else
            {
                MoneyGrid[ActiveColumn, ActiveRow].Value = Ledger.AddInfoList[DayIndex][LastMonthShort];
            }

            //設定が有効なら
            if(OpenListWhenEmpty == true)
            {
                //追加情報が未入力なら
                if(CurrentMoney.AddInfo[DayIndex] == short.MaxValue)
                {
                    //空白を送って選択入力を開く
                    SendKeys.Send(" ");
                }
            }
            LastKey = Keys.A;
        }
    }

    //セル入力時の処理
    private void OnCellKeyPress(object sender, KeyPressEventArgs e)
    {
        // The key is uppercased once, so letters match shortcuts and step keys regardless of
        // Shift. Each column block handles only its own column. Keys not accepted return early and
        // leave the display unchanged.
        char c;
        ShowStatusText();

        //処理中なら何もしない
        if(CommitEdits) return;

        //大文字に変換
        c = Char.ToUpper(e.KeyChar);

        //日付セルなら
        if(ActiveColumn == 0)
        {
            string yearText, digits, dayText;
            string[] parts;
            bool canParse;
            int year;
            string monthText;

            //X空白なら日付入力を開く
            if(c == ' ')
            {
                // Space opens the date editor instead of being typed.
                OnSpaceInDateCell();
                return;
            }

            //Xエスケープなら元に戻す
            if(c == 27)
            {
                //文字列を初期化
                CachedKeyText = "";

                //日付の表示
                MoneyGrid[ActiveColumn, ActiveRow].Value = ClickedDate.ToString(DateFormat, Culture);
                // Escape drops the typed text and restores both the display and the working date
                // to ClickedDate.
                LastCloseTime = ClickedDate;
                CopyInProgress = false;
                ApplyDayStyles();
                return;
            }

            //Xが一日進める設定文字で
            //かつ、Altキーが押されていない
            //かつ、コントロールキーが押されていないなら
            if(c.ToString() == KeyCodes[1].ToString() && IsKeyHeld == false && IsCtrlHeld == false)
            {
                //文字列を初期化
                CachedKeyText = "";

                //一日追加
                LastCloseTime = LastCloseTime.AddDays(1);

                //日付表示を更新
                MoneyGrid[ActiveColumn, ActiveRow].Value = LastCloseTime.ToString(DateFormat, Culture);

                //日付が変更されたので入力変更フラグをセット
                CopyInProgress = true;
                // The step keys move LastCloseTime and clear the buffer. Pressing the forward key
                // after typing 12 therefore drops the 12 and moves one day from the current
                // working date. IsKeyHeld is the Alt state recorded on key down.
                return;
            }

            //Xが一日戻す設定文字で
            //かつ、Altキーが押されていない
            //かつ、コントロールキーが押されていないなら
            if(c.ToString() == KeyCodes[0].ToString() && IsKeyHeld == false && IsCtrlHeld == false)
            {
                //文字列を初期化
                CachedKeyText = "";

                //一日引く
                LastCloseTime = LastCloseTime.AddDays(-1);

                //日付表示を更新
                MoneyGrid[ActiveColumn, ActiveRow].Value = LastCloseTime.ToString(DateFormat, Culture);

                //日付が変更されたので入力変更フラグをセット
                CopyInProgress = true;
                // Same as above, one day back.
                return;
            }

            //Xが数字かスラッシュキーなら
            if((c >= '0' && c <= '9') || c == '/')
            {
                //文字数制限以内なら
                if(CachedKeyText.Length < 8)
                {
                    //日付の表示スタイルを設定する
                    MoneyGrid.CurrentCell.Style = CellStyleSelected;

                    //入力した文字を文字列に追加
                    CachedKeyText += c.ToString();

                    //日付が変更されたので入力変更フラグをセット
                    CopyInProgress = true;
                }
                else
                {
                    //終了
                    return;
                }
            }
            else
            {
                //バックスペースキーでないか、文字数0なら
                if(c != 8 || CachedKeyText.Length == 0)
                {
                    //以外のキーは終了する
                    return;
                }
                else
                {
                    //文字列を一文字削除
                    CachedKeyText = CachedKeyText.Substring(0, CachedKeyText.Length - 1);
                }
            }

            //基準の日付を取得
            string baseDigits = BaseDate.ToString("yyMMdd", Culture);

            //スラッシュキーが文字列にないなら
            if(CachedKeyText.IndexOf('/') == -1)
            {
                // Without a slash, the digit count decides the meaning; year and month come from
                // BaseDate unless typed. For example, 5 gives day 05 of the base month, 312 gives
                // month 03 and day 12, and 40312 gives year 04, month 03 and day 12. An empty
                // buffer falls back to ClickedDate.
                switch (CachedKeyText.Length)
                {
                    //空なら
                    case 0:
                        //日付を設定する
                        digits = ClickedDate.ToString("yyMMdd", Culture);
                        yearText = digits.Substring(0, 2);
                        monthText = digits.Substring(2, 2);
                        dayText = digits.Substring(4, 2);
                        break;

                    //1 ※日
                    case 1:
                        //日付を設定する
                        yearText = baseDigits.Substring(0, 2);
                        monthText = baseDigits.Substring(2, 2);
                        dayText = "0" + CachedKeyText;
                        break;

                    //2 ※日
                    case 2:
                        //日付を設定する
                        yearText = baseDigits.Substring(0, 2);
                        monthText = baseDigits.Substring(2, 2);
                        dayText = CachedKeyText.Substring(0, 2);
                        break;

                    //3 ※月日
                    case 3:
                        //日付を設定する
                        yearText = baseDigits.Substring(0, 2);
                        monthText = "0" + CachedKeyText.Substring(0, 1);
                        dayText = CachedKeyText.Substring(1, 2);
                        break;

                    //4 ※月日
                    case 4:
                        //日付を設定する
                        yearText = baseDigits.Substring(0, 2);
                        monthText = CachedKeyText.Substring(0, 2);
                        dayText = CachedKeyText.Substring(2, 2);
                        break;

                    //5 ※年月日
                    case 5:
                        //日付を設定する
                        yearText = "0" + CachedKeyText.Substring(0, 1);
                        monthText = CachedKeyText.Substring(1, 2);
                        dayText = CachedKeyText.Substring(3, 2);
                        break;

                    //6 ※年月日
                    case 6:
                        //日付を設定する
                        yearText = CachedKeyText.Substring(0, 2);
                        monthText = CachedKeyText.Substring(2, 2);
                        dayText = CachedKeyText.Substring(4, 2);
                        break;

                    // Seven or eight digits leave all parts empty, so parsing fails and the date
                    // becomes invalid.
                    default:
                        //弾く為に設定
                        yearText = "";
                        monthText = "";
                        dayText = "";
                        break;
                }
            }
            else
            {
                //データをスラッシュで分離
                parts = CachedKeyText.Split('/');

                //分離したデータが3つより多いなら空にする
                if(parts.Length > 3)
                {
                    // More than two slashes make the input invalid.
                    yearText = "";
                    monthText = "";
                    dayText = "";
                }
                else
                {
                    //日付をすべて設定する
                    if(parts.Length == 2)
                    {
                        // Two parts are read as month and day. One slash with three parts is read
                        // as year, month and day.
                        yearText = "";
                        monthText = parts[0];
                        dayText = parts[1];
                    }
                    else
                    {
                        yearText = parts[0];
                        monthText = parts[1];
                        dayText = parts[2];
                    }

                    //年が空なら、基準の年を代入
                    if(yearText == "")
                    {
                        yearText = baseDigits.Substring(0, 2);
                    }
                    else
                    {
                        //二桁でないなら、年の前に0を入れる
                        digits = "0" + yearText;
                        // Each part is padded by prefixing 0 and keeping the last two characters:
                        // 3 becomes 03 and 2024 becomes 24. For example, /5 splits into an empty
                        // month and 5, giving the base month and day 05.
                        yearText = digits.Substring(digits.Length - 2);
                    }

                    //月が空なら、基準の月を代入
                    if(monthText == "")
                    {
                        monthText = baseDigits.Substring(2, 2);
                    }
                    else
                    {
                        //二桁でないなら、月の前に0を入れる
                        digits = "0" + monthText;
                        monthText = digits.Substring(digits.Length - 2);
                    }

                    //日が空なら、基準の日を代入
                    if (dayText == "")
                    {
                        dayText = baseDigits.Substring(4, 2);
                    }
                    else
                    {
                        //二桁でないなら、日の前に0を入れる
                        digits = "0" + dayText;
                        dayText = digits.Substring(digits.Length - 2);
                    }
                }
            }

            //和暦を入力可能にしているなら
            canParse = true;
            // With era years on, the typed year is treated as an era number. Years 1 to 41 get
            // 1988 added, so 5 becomes 1993 and then 93. Years 42 to 64 get 1925 added, so 50
            // becomes 1975 and then 75. Any other value, including 0 from a failed parse, is
            // invalid.
            if(UseEraYear == true)
            {
                int.TryParse(yearText, out year);

                //年が1～41なら平成
                if(year >= 1 && year <= 41)
                {
                    year += 1988;
                    yearText = year.ToString().Substring(2, 2);

                }
                //年が42～64なら昭和
                else if(year >= 42 && year <= 64)
                {
                    year += 1925;
                    yearText = year.ToString().Substring(2, 2);
                }
                else
                {
                    // DateTime.MaxValue is the invalid marker that CommitCellEdit checks before
                    // writing.
                    LastCloseTime = DateTime.MaxValue;
                    canParse = false;
                }
            }
            if(canParse == true)
            {
                //日付を設定
                try
                {
                    // ParseExact uses the current culture, and its calendar decides the century of
                    // the two-digit year; an impossible date such as month 13 throws and is marked
                    // invalid.
                    LastCloseTime = DateTime.ParseExact(yearText + monthText + dayText, "yyMMdd", null);
                }
                catch
                {
                    // The range check that follows also invalidates parsed dates outside 1930 to
                    // 2029. The cell then shows the raw typed text, while the parsed result waits
                    // in LastCloseTime until the commit.
                    LastCloseTime = DateTime.MaxValue;
                }
            }

            //年が1930と2029の間にないなら
            if(LastCloseTime.Year < 1930 || LastCloseTime.Year > 2029)
            {
                //データ不正とする
                LastCloseTime = DateTime.MaxValue;
            }

            //日付表示を更新
            MoneyGrid[ActiveColumn, ActiveRow].Value = CachedKeyText;
        }

        //分類セルなら
        if(ActiveColumn == 1)
        {
            string text;
            List<string> names, texts;
            int i;
            short index;

            //X空白なら分類入力を開く
            if(c == ' ')
            {
                // Space opens the category editor.
                OnSpaceInCategoryCell();
                return;
            }

            //Xエスケープなら元に戻す
            if(c == 27)
            {
                //文字列を初期化
                CachedKeyText = "";

                //分類を設定する
                MoneyGrid[ActiveColumn, ActiveRow].Value = GetCategoryName(FilterCategory);
                // Escape restores the original category, and clearing CopyInProgress makes the
                // commit exit early.
                CurrentCategory = FilterCategory;

                //入力変更フラグをクリア
                CopyInProgress = false;
                return;
            }

            //バックスペースキーでないか、文字数0なら
            if(c != 8 || CachedKeyText.Length == 0)
            {
                //アルファベットか数字以外は終了する
                if((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                {
                    //入力した文字を文字列に追加
                    CachedKeyText += c.ToString();

                    //入力変更フラグをセット
                    CopyInProgress = true;
                }
                else
                {
                    // Only letters and digits are typed. Backspace on an empty buffer also lands
                    // here, because character 8 is neither, so it does nothing.
                    return;
                }
            }
            else
            {
                //文字列を一文字削除
                CachedKeyText = CachedKeyText.Substring(0, CachedKeyText.Length - 1);
            }

            //ショートカットキーと名称で分類を検索する
            names = new List<string>();
            // The names and texts lists are built per key press in CategoryData order, so an index
            // that FindItemIndex returns is a category index.
            texts = new List<string>();
            for(i = 0;i < Ledger.CategoryData.Count;i ++)
            {
                names.Add(Ledger.CategoryData[i].ShortCut);
                texts.Add(Ledger.CategoryNode[i].Text);
            }
            index = FindItemIndex(names, texts, CachedKeyText);

            //文字数0なら
            if(CachedKeyText == "")
            {
                //分類名称を復元する
                text = GetCategoryName(FilterCategory);
                // Erasing every typed character shows the original category again.
                CurrentCategory = FilterCategory;
            }
            else
            {
                //見つからないなら
                if(index == -1)
                {
                    //入力文字列を表示する
                    text = CachedKeyText;
                    // short.MaxValue marks no match, so the display keeps the typed text and the
                    // commit restores the original.
                    CurrentCategory = short.MaxValue;
                }
                else
                {
                    //分類名称を設定する
                    text = Ledger.CategoryNode[index].Text;
                    CurrentCategory = index;
                }
            }

            //表示を更新
            MoneyGrid[ActiveColumn, ActiveRow].Value = text;
        }

        //入金または出金セルなら ※分類不正なら入力できない
        if(ActiveColumn == 2 && GetMoneyKind(ActiveRow) == 0 || ActiveColumn == 3 && GetMoneyKind(ActiveRow) == 1)
        {
            // The && operators bind before ||, so the amount handler runs for column 2 on kind 0
            // rows or for column 3 on kind 1 rows.
            HandleAmountKeyPress(e);
        }

        //追加情報セルなら
        if(ActiveColumn >= 6)
        {
            string text;
            List<string> names, texts;
            int i;
            short index;

            //X空白なら追加情報入力を開く
            if(c == ' ')
            {
                // Space opens the add-info editor.
                OnSpaceInAddInfoCell();
                return;
            }

            //Xエスケープなら元に戻す
            if(c == 27)
            {
                //文字列を初期化
                CachedKeyText = "";

                //追加情報を設定する
                if(FirstMonthShort == short.MaxValue)
                {
                    // Escape restores the value held on entry, blank when it was unset.
                    MoneyGrid[ActiveColumn, ActiveRow].Value = "";
                }
                else
                {
                    MoneyGrid[ActiveColumn, ActiveRow].Value = Ledger.AddInfoList[DayIndex][FirstMonthShort];
                }
                LastMonthShort = FirstMonthShort;

                //入力変更フラグをクリア
                CopyInProgress = false;
                return;
            }

            //バックスペースキーでないか、文字数0なら
            if(c != 8 || CachedKeyText.Length == 0)
            {
                //アルファベットか数字以外は終了する
                if((c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9'))
                {
                    //入力した文字を文字列に追加
                    CachedKeyText += c.ToString();

                    //入力変更フラグをセット
                    CopyInProgress = true;
                }
                else
                {
                    // As in the category column, only letters and digits are typed, and Backspace
                    // on an empty buffer does nothing.
                    return;
                }
            }
            else
            {
                //文字列を一文字削除
                CachedKeyText = CachedKeyText.Substring(0, CachedKeyText.Length - 1);
            }

            //ショートカットキーと名称で追加情報を検索する
            names = new List<string>();
            // The lookup covers only the list of the column being edited, which DayIndex selects.
            texts = new List<string>();
            for(i = 0;i < Ledger.AddInfoData[DayIndex].Count;i ++)
            {
                names.Add(Ledger.AddInfoData[DayIndex][i].ShortCut);
                texts.Add(Ledger.AddInfoList[DayIndex][i]);
            }
            index = FindItemIndex(names, texts, CachedKeyText);

            //文字数0なら
            if(CachedKeyText == "")
            {
                //元の追加情報を復元する
                if(FirstMonthShort == short.MaxValue)
                {
                    text = "";
                }
                else
                {
                    text = Ledger.AddInfoList[DayIndex][FirstMonthShort];
                }
                // An empty buffer brings back the value held on entry.
                LastMonthShort = FirstMonthShort;
            }
            else
            {
                //見つからないなら
                if (index == -1)
                {
                    //入力文字列を表示する
                    text = CachedKeyText;
                    // No match is marked with short.MaxValue, and the commit then restores the
                    // value held on entry.
                    LastMonthShort = short.MaxValue;
                }
                else
                {
                    //追加情報の名称を設定する
                    text = Ledger.AddInfoList[DayIndex][index];
                    LastMonthShort = index;
                }
            }

            //表示を更新
            MoneyGrid[ActiveColumn, ActiveRow].Value = text;
        }
    }

    //入金または出金セル入力時の処理
    private void HandleAmountKeyPress(KeyPressEventArgs e)
    {
        //X空白なら金額入力を開く
        if(e.KeyChar == ' ')
        {
            // Space opens the amount editor. Typing 0 when the buffer is exactly 0 skips the
            // append but still redraws the display below.
            OnSpaceInAmountCell();
            return;
        }

        //X0のとき文字列が0なら文字列は変えない
        if(e.KeyChar != '0' || CachedKeyText != "0")
        {
            //X数字で
            //かつ、文字列数が制限以下なら
            if(e.KeyChar >= '0' && e.KeyChar <= '9' && CachedKeyText.Length < 15)
            {
                // Up to 15 characters are kept, so digits alone stay well inside the long range; a
                // leading minus adds one character.
                CachedKeyText += e.KeyChar.ToString();

                //入力変更フラグをセット
                CopyInProgress = true;
            }
            else
            {
                //Xマイナス符合で
                //かつ、文字数が0なら
                if(e.KeyChar == '-' && CachedKeyText == "")
                {
                    // A minus sign is accepted only as the first character.
                    CachedKeyText = "-";

                    //入力変更フラグをセット
                    CopyInProgress = true;
                }
                else
                {
                    //Xバックスペースキーで文字数が0より多いなら
                    if(e.KeyChar == 8 && CachedKeyText.Length > 0)
                    {
                        CachedKeyText = CachedKeyText.Substring(0, CachedKeyText.Length - 1);
                    }
                    else
                    {
                        //Xエスケープなら
                        if(e.KeyChar == 27)
                        {
                            //元に戻す
                            CachedKeyText = "";
                            // Escape restores the amount held on entry and clears the change flag,
                            // so the commit exits early.
                            MoneyGrid[ActiveColumn, ActiveRow].Value = FirstTicks.ToString("N0");
                            LastTicks = FirstTicks;

                            //入力変更フラグをクリア
                            CopyInProgress = false;
                        }

                        // Keys not accepted leave the display as it is.
                        return;
                    }
                }
            }
        }

        //入力文字列がマイナス符合なら
        if(CachedKeyText == "-")
        {
            //表示文字を設定
            MoneyGrid[ActiveColumn, ActiveRow].Value = "-";

            //入力数値0
            LastTicks = 0;
            // A lone minus shows as typed but counts as 0.
            return;
        }

        //入力文字列なしなら
        if(CachedKeyText == "")
        {
            //表示文字を設定
            MoneyGrid[ActiveColumn, ActiveRow].Value = "0";

            //入力数値0
            LastTicks = 0;
            // An empty buffer shows 0. Any other buffer is parsed and shown with separators, so
            // -1200 is displayed as -1,200 and becomes the pending amount.
            return;
        }

        //入力数字を取得する
        long amount = long.Parse(CachedKeyText);

        //表示文字を設定
        MoneyGrid[ActiveColumn, ActiveRow].Value = amount.ToString("N0");

        //入力数値を設定
        LastTicks = amount;
    }

    //セル入力確定時の処理
    private void CommitCellEdit(object sender, DataGridViewCellEventArgs e)
    {
        int i, col, row;

        // The commit returns early when nothing was typed, except in the memo column. CommitEdits
        // is then set so that the enter and key-press handlers ignore events raised by the value
        // assignments below.
        CachedMemoText = "";

        //入力変更フラグが立っていない
        //かつ、備考セルでないならば終了する
        if(CopyInProgress == false && ActiveColumn != 4) return;

        //入力変更フラグをクリア
        CopyInProgress = false;

        //処理中
        CommitEdits = true;

        //選択されているセルを取得する
        if(CellsSelected == null)
        {
            // The selection is copied only when no snapshot exists yet, and it is cleared at the
            // end so the next commit takes a fresh one.
            CellsSelected = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
            MoneyGrid.SelectedCells.CopyTo(CellsSelected, 0);
        }

        //日付セルなら
        if(ActiveColumn == 0)
        {
            //日付が不正なら
            if(LastCloseTime == DateTime.MaxValue)
            {
                //元に戻す
                MoneyGrid[ActiveColumn, ActiveRow].Value = ClickedDate;
                // An invalid date puts the original date back and warns, and no selected cell is
                // changed.
                LastCloseTime = ClickedDate;
                Calculator.MessageDialogs.ShowWarning("日付が不正です。");
            }
            else
            {
                if(LastCloseTime.Year < 1930 || LastCloseTime.Year > 2029)
                {
                    LastCloseTime = BaseDate;
                }
                // ClickedDate takes the new date, so a later Escape in this cell returns to it.
                ClickedDate = LastCloseTime;
                StartsEdit = true;

                //選択されている日付セルすべてに設定する
                for(i = 0; i < CellsSelected.Length; i ++)
                {
                    col = CellsSelected[i].ColumnIndex;
                    row = CellsSelected[i].RowIndex;
                    // Only the date cells of a mixed selection are changed. RecordMoneyChange runs
                    // for each row before its value is overwritten.
                    if(col == 0)
                    {
                        RecordMoneyChange(Ledger.MoneyData[row], 0);
                        MoneyGrid[col, row].Value = LastCloseTime;
                        MarkChangedAndLog("", false, true);
                    }
                }
            }
            ApplyDayStyles();
        }

        //分類セルなら
        if(ActiveColumn == 1)
        {
            //分類が見つからなかったなら
            if(CurrentCategory == short.MaxValue)
            {
                //元に戻す
                MoneyGrid[ActiveColumn, ActiveRow].Value = FilterCategory;
                // With no category match the original category is written back to the active cell
                // only.
                CurrentCategory = FilterCategory;
            }
            else
            {
                FilterCategory = CurrentCategory;
                StartsEdit = true;

                //選択されている分類セルすべてに設定する
                for(i = 0; i < CellsSelected.Length; i ++)
                {
                    col = CellsSelected[i].ColumnIndex;
                    row = CellsSelected[i].RowIndex;
                    if(col == 1)
                    {
                        RecordMoneyChange(Ledger.MoneyData[row], 0);
                        MoneyGrid[col, row].Value = CurrentCategory;
                        // After a category change, the record's existing amount is written into
                        // both the income and expense columns of that row.
                        MoneyGrid[2, row].Value = Ledger.MoneyData[row].Money;
                        MoneyGrid[3, row].Value = Ledger.MoneyData[row].Money;
                        MarkChangedAndLog("", false, true);

                        //分類に口座が設定されているなら
                        if(Ledger.CategoryData[CurrentCategory].Account != short.MaxValue)
                        {
                            // When the new category has an account, that account is written into
                            // column 6, the first add-info column.
                            MoneyGrid[6, row].Value = Ledger.CategoryData[CurrentCategory].Account;
                        }
                    }
                }
            }
        }

        //入金セルなら
        if(ActiveColumn == 2 && GetMoneyKind(ActiveRow) == 0)
        {
            StartsEdit = true;

            //選択されている入金セルすべてに設定する
            for(i = 0; i < CellsSelected.Length; i ++)
            {
                col = CellsSelected[i].ColumnIndex;
                row = CellsSelected[i].RowIndex;
                // Only income cells whose row category kind is 0 are changed. A column 2 selection
                // across income and expense rows therefore updates only the income rows.
                if(col == 2 && NormalizeCategoryIndex(Ledger.MoneyData[row].Category) == 0)
                {
                    RecordMoneyChange(Ledger.MoneyData[row], 0);
                    MoneyGrid[col, row].Value = LastTicks;
                    MarkChangedAndLog("", false, true);
                }
            }
        }

        //出金セルなら
        if(ActiveColumn == 3 && GetMoneyKind(ActiveRow) == 1)
        {
            StartsEdit = true;

            //選択されている出金セルすべてに設定する
            for(i = 0; i < CellsSelected.Length; i ++)
            {
                col = CellsSelected[i].ColumnIndex;
                row = CellsSelected[i].RowIndex;
                // Likewise, only expense cells on kind 1 rows receive the amount.
                if(col == 3 && NormalizeCategoryIndex(Ledger.MoneyData[row].Category) == 1)
                {
                    RecordMoneyChange(Ledger.MoneyData[row], 0);
                    MoneyGrid[col, row].Value = LastTicks;
                    MarkChangedAndLog("", false, true);
                }
            }
        }

        //追加情報セルなら
        if(ActiveColumn >= 6)
        {
            //追加情報が見つからなかったなら
            if(LastMonthShort == short.MaxValue)
            {
                //元に戻す
                MoneyGrid[ActiveColumn, ActiveRow].Value = FirstMonthShort;
                // With no add-info match the active cell gets back its value from entry.
                LastMonthShort = FirstMonthShort;
            }
            else
            {
                FirstMonthShort = LastMonthShort;
                StartsEdit = true;

                //選択されている同じ列のセルすべてに設定する
                for(i = 0; i < CellsSelected.Length; i ++)
                {
                    col = CellsSelected[i].ColumnIndex;
                    row = CellsSelected[i].RowIndex;
                    // Only selected cells in the same add-info column are updated, since each
                    // column has its own list.
                    if(col == ActiveColumn)
                    {
                        RecordMoneyChange(Ledger.MoneyData[row], 0);
                        MoneyGrid[col, row].Value = LastMonthShort;
                        MarkChangedAndLog("", false, true);
                    }
                }
            }
        }

        //処理終了
        CommitEdits = false;
        CellsSelected = null;
    }

    //備考入力確定時の処理
    private void CommitMemoEdit(object sender, DataGridViewCellEventArgs e)
    {
        // Runs when the memo editor closes. The typed text is added to the autocomplete history,
        // and when it differs from the current row's memo it is written to every selected memo
        // cell.
        int i, col, row, index;
        string memo;

        CachedMemoText = "";
        CopyInProgress = false;

        //処理中
        CommitEdits = true;

        memo = ActiveEditor.Text;

        //入力候補を使うなら
        if(AutoCompleteEnabled == true)
        {
            //入力候補の最後に移す
            index = AutoCompleteItems.IndexOf(memo);
            // The memo is moved to the end of the history, most recent last, and duplicates are
            // removed first. Empty text is stored too.
            if(index != -1)
            {
                AutoCompleteItems.RemoveAt(index);
            }
            AutoCompleteItems.Add(memo);

            //入力候補の数を制限する
            while(AutoCompleteItems.Count > 5000)
            {
                // Past 5000 items the oldest entries at the front are dropped.
                AutoCompleteItems.RemoveAt(0);
            }
        }

        //備考が変更されたなら
        if(memo != Ledger.MoneyData[MoneyGrid.CurrentCell.RowIndex].Memo)
        {
            //選択されているセルを取得する
            if(CellsSelected == null)
            {
                CellsSelected = new DataGridViewCell[MoneyGrid.SelectedCells.Count];
                MoneyGrid.SelectedCells.CopyTo(CellsSelected, 0);
            }
            // The comparison uses only the current row's memo. When that memo already matches,
            // other selected rows are left as they are.
            StartsEdit = true;

            //選択されている備考セルすべてに設定する
            for(i = 0; i < CellsSelected.Length; i ++)
            {
                col = CellsSelected[i].ColumnIndex;
                row = CellsSelected[i].RowIndex;
                if(col == 4)
                {
                    RecordMoneyChange(Ledger.MoneyData[row], 0);
                    MoneyGrid[col, row].Value = memo;
                    MarkChangedAndLog("", false, false);
                }
            }
        }

        // Clearing the style removes any per-cell style and falls back to the grid's defaults.
        MoneyGrid[ActiveColumn, ActiveRow].Style = null;
        // CopyInProgress is left set after the memo commit, so the next CommitCellEdit passes its
        // early check.
        CopyInProgress = true;
        MoneyGrid.ImeMode = ImeMode.Disable;

        //編集用コントロールを解放する
        ActiveEditor.KeyDown -= HandleEditorKeyDown;
        // The key handler is removed before the reference is dropped, because DataGridView can
        // reuse its editing control for later edits.
        ActiveEditor = null;

        //処理終了
        CommitEdits = false;
        CellsSelected = null;
    }

    //日付セルで空白が押された時の処理
    private void OnSpaceInDateCell()
    {
        // After the editor closes, a Tab arrival is replayed so the cursor keeps moving forward.
        EditDateCell();
        if(LastKey == Keys.Tab)
        {
            SendKeys.Send("{TAB}");
        }
    }

    //分類セルで空白が押された時の処理
    private void OnSpaceInCategoryCell()
    {
        EditCategoryCell();
        if(LastKey == Keys.Tab)
        {
            SendKeys.Send("{TAB}");
        }
    }

    //金額セルで空白が押された時の処理
    private void OnSpaceInAmountCell()
    {
        // The amount and add-info editors also replay Left and Right arrivals so that arrow
        // navigation continues.
        EditMoneyCell();
        if(LastKey == Keys.Tab)
        {
            SendKeys.Send("{TAB}");
        }
        if(LastKey == Keys.Left)
        {
            SendKeys.Send("{LEFT}");
        }
        if(LastKey == Keys.Right)
        {
            SendKeys.Send("{RIGHT}");
        }
    }

    //追加情報セルで空白が押された時の処理
    private void OnSpaceInAddInfoCell()
    {
        EditAddInfoCell();
        if(LastKey == Keys.Tab)
        {
            SendKeys.Send("{TAB}");
        }
        if(LastKey == Keys.Left)
        {
            SendKeys.Send("{LEFT}");
        }
        if(LastKey == Keys.Right)
        {
            SendKeys.Send("{RIGHT}");
        }
    }

    //入力キーダウン時の処理
    private void OnMoneyGridKeyDown(object sender, KeyEventArgs e)
    {
        // LastKey, IsKeyHeld and IsCtrlHeld are recorded before anything else because the enter
        // and key-press handlers read them.
        int dayIndex;

        //押されたキーを保存する
        LastKey = e.KeyCode;
        IsKeyHeld = e.Alt;
        IsCtrlHeld = e.Control;

        //Tabキーが残らないようにする
        if(IsDoubleClick == true)
        {
            // IsDoubleClick is set after the last-cell Tab in OnGridPreviewKeyDown, so exactly one
            // following key down is swallowed.
            e.Handled = true;
            IsDoubleClick = false;
        }

        //キーが標準処理するキーなら終了
        if(AllowedKeys.IndexOf(e.KeyData) != -1) return;

        //キーイベントを処理済みにする
        e.Handled = true;

        //F2キーなら
        if(e.KeyData == Keys.F2)
        {
            //セルをクリックした時の処理をする
            HandleCellClick(null, new DataGridViewCellEventArgs(ActiveColumn, ActiveRow));
            // Keys in AllowedKeys keep their default grid handling; every other key is marked
            // handled, and F2 acts like clicking the current cell.
            return;
        }

        //区切りセルでエンターキーなら
        if(ActiveColumn == 5 && e.KeyData == Keys.Return)
        {
            //日付が範囲外なら終了する
            dayIndex = ToCalendarDayIndex(Ledger.MoneyData[ActiveRow].Date);
            // A record date outside the calendar's day range leaves the view unchanged.
            if(dayIndex < 0 || dayIndex > CalendarDayCount - 1) return;

            //カレンダーを移動する
            CalendarGrid.CurrentCell = CalendarGrid[1, dayIndex];
            // The selected day is centred by starting the view half a screen earlier. For example,
            // day 40 with 20 fully visible rows starts at day 30, and a negative start is clamped
            // to 0.
            dayIndex -= CalendarGrid.DisplayedRowCount(true) / 2;
            if(dayIndex < 0) dayIndex = 0;

            //該当日を画面の中ほどに表示する
            CalendarGrid.FirstDisplayedCell = CalendarGrid[0, dayIndex];

            //カレンダー表示にする
            MainTabs.SelectedIndex = 1;
            // Ordinary keys in the memo column open the editor without selecting the existing
            // text, so typing continues where the cursor lands.
            return;
        }

        //備考セルで文字キーなら
        if(ActiveColumn == 4 && e.Alt == false && e.Control == false && e.KeyCode != Keys.Return && e.KeyCode != Keys.Escape)
        {
            //IMEを操作する
            ApplyImeMode(MoneyGrid);

            //編集を開始する
            MoneyGrid.BeginEdit(false);

            //処理終了
            return;
        }

        //エンターキーなら
        if(e.KeyData == Keys.Return)
        {
            //入力データを確定する
            CommitPendingEdit();

            //変更フラグをセットする
            StartsEdit = true;

            //最終行ならば
            if(ActiveRow == Ledger.MoneyData.Count - 1)
            {
                //変更された行が存在するなら
                if(ChangedRows.Count > 0)
                {
                    // Enter on the last row commits and adds a new record. The new record uses the
                    // working date if any row has changed, otherwise BaseDate, and it gets the
                    // current tick count.
                    InsertMoneyData(CreateMoneyEntry(LastCloseTime, System.DateTime.Now.Ticks), -1, true, true, true);
                }
                else
                {
                    InsertMoneyData(CreateMoneyEntry(BaseDate, System.DateTime.Now.Ticks), -1, true, true, true);
                }
            }
            else
            {
                //次の行に移動
                MoneyGrid.CurrentCell = MoneyGrid[GetFirstColumnIndex(), ActiveRow + 1];
            }
        }
    }

    //Tab入力検出用
    private void OnGridPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
        // Runs before the grid handles Tab. On the last column of the last row it commits the edit
        // and appends a new record dated ClickedDate.
        int i, lastColumn;

        //キーがタブキーでなかったら
        if(e.KeyCode != Keys.Tab)
        {
            //終了
            return;
        }

        //最後に表示される列を検索する
        lastColumn = 0;
        // The last visible column is the definition whose Order is Count minus 1; if none matches,
        // column 0 is used.
        for(i = 0;i < ColumnDefinitions.Count;i ++)
        {
            if(ColumnDefinitions[i].Order == ColumnDefinitions.Count - 1)
            {
                lastColumn = i;
            }
        }

        //最終行かつ最後の列なら
        if(ActiveColumn == lastColumn && ActiveRow == Ledger.MoneyData.Count - 1)
        {
            //入力データを確定する
            CommitPendingEdit();

            //変更フラグをセットする
            StartsEdit = true;

            //新規行を追加する
            InsertMoneyData(CreateMoneyEntry(ClickedDate, System.DateTime.Now.Ticks), -1, true, true, true);

            //Tabで最終セルに入力カーソルが移らないようにする
            SendKeys.Send("{TAB}");
            // IsDoubleClick makes the next key down be swallowed.
            IsDoubleClick = true;
        }
    }

}
}
