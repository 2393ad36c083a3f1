using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        //起動時の初期化とファイルの読込み
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Hooked first, so an exception anywhere in the rest of loading reaches
            // OnThreadException and its error dialog.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(OnThreadException);
            // Stays true for the whole load and is cleared only as the last step, after the grids
            // and status text are built.
            IsInitializing = true;

            //画面
            CalendarDialog = new CalendarForm();
            CategoryTreeDialog = new CategoryTreeForm();
            ItemListDialog = new EntryStore();
            ConfigDialog = new ConfigForm();
            CalcBox = new CalcBoxForm();
            TransferDialog = new CategoryView();
            AdjustBalanceDialog = new Journal();
            AboutDialog = new ViewState();
            SearchPanel = new SearchDialog();
            KeyMap = new KeyMap();
            RepeatDayDialog = new RepeatDayForm();
            FilterDialog = new MonthView();
            CreditDialog = new ColumnSet();
            ErrorDialog = new ExceptionDialog();
            CalendarDialog.Owner = this;
            ItemListDialog.Owner = this;
            ConfigDialog.Owner = this;
            CalcBox.Owner = this;
            TransferDialog.Owner = this;
            AdjustBalanceDialog.Owner = this;
            AboutDialog.Owner = this;
            SearchPanel.Owner = this;
            RepeatDayDialog.Owner = this;
            FilterDialog.Owner = this;
            CreditDialog.Owner = this;
            LineChart = new ChartRenderer(Font);
            BarChart = new AccountTree(Font);
            PieChart = new AccountList(Font);

            //作業用の値（祝日表は1930年から、日記は2000年から2029年まで）
            Ledger = new ClassRecord();
            // Start of the holiday table, 1930 per the comment above. IsHoliday and HolidayNames
            // below share the DayNumberCount length.
            DayNumberEpoch = new DateTime(1930, 1, 1);
            // Start of the diary range, 2000 to 2029 per the comment above. BaseDate falls back to
            // a fixed day outside these years.
            CalendarStartDate = new DateTime(2000, 1, 1);
            ColorPairs = new Color[] { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown,
                Color.DeepPink, Color.Teal, Color.Olive, Color.Navy, Color.Gray, Color.Maroon };
            // Same length as ColorPairs, holding empty colours until key 85 of a loaded file
            // replaces it.
            ColorPalette = new Color[ColorPairs.Length];
            AllowedKeys = new List<Keys>();
            // Each navigation key is allowed plain, with Shift and with Control: 9 keys × 3 = 27
            // entries. Combined Shift+Control is not included.
            foreach (Keys key in new Keys[] { Keys.Up, Keys.Down, Keys.Left, Keys.Right, Keys.PageUp, Keys.PageDown, Keys.Home, Keys.End, Keys.Tab })
            {
                AllowedKeys.Add(key);
                AllowedKeys.Add(key | Keys.Shift);
                AllowedKeys.Add(key | Keys.Control);
            }
            AutoCompleteItems = new AutoCompleteStringCollection();
            DateFormats = new List<string>(new string[] { "yy/MM/dd(ddd)", "yyyy/MM/dd(ddd)", "yyyy/MM/dd", "yyyy/M/d", "yy/MM/dd", "yy/M/d", "yyyy-MM-dd", "M/d" });
            // Both lists begin with Sunday, matching DayOfWeek numbering where Sunday is 0.
            JapaneseDayNames = new string[] { "日", "月", "火", "水", "木", "金", "土" };
            EnglishDayNames = new string[] { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
            ChangedRows = new List<MoneySnapshot>();
            DiaryEntries = new List<TextMatch>();
            IsHoliday = new bool[DayNumberCount];
            HolidayNames = new string[DayNumberCount];
            PendingMoneyData = new List<ClassMoneyData>();
            // One saved status text per tab. ShowStatusText indexes it by the selected tab.
            CategoryLabels = new string[MainTabs.TabCount];
            CategoryRowIndices = new List<int>();
            CategoryNodeIds = new List<int>();
            CategoryKinds = new List<int>();
            CellStyleDefault = new DataGridViewCellStyle();
            CellStyleRepeatedDate = new DataGridViewCellStyle();
            CellStyleSelected = new DataGridViewCellStyle();
            CellStyleSunday = new DataGridViewCellStyle();
            CellStyleSaturday = new DataGridViewCellStyle();
            CellStyleWarning = new DataGridViewCellStyle();
            CellStyleTotal = new DataGridViewCellStyle();

            //新しい家計簿の値（読み込む家計簿にない設定の既定値にもなる）
            string path = Program.FilePath;
            // Sets the values of a new ledger. Every GetConfigValue call below falls back to what
            // this leaves in place.
            ResetDocument();

            //ファイルを開く
            if (path != "")
            {
                Program.FilePath = path;
                // A null result means the load failed. The defaults from ResetDocument then stay,
                // and the path is cleared so the window opens untitled.
                ClassRecord record = Calculator.CsvFile.Load(Program.FilePath, Program.FileLock);
                if (record == null)
                {
                    Calculator.MessageDialogs.ShowError("ファイルの読込みに失敗しました。");
                    Program.FilePath = "";
                }
                else
                {
                    // From here each number is a settings key in the file, paired with its field.
                    // The result is unboxed to that field's exact type, so a key whose stored type
                    // differs throws InvalidCastException. Keep each number with its field.
                    Ledger = record;
                    AppName = (string)GetConfigValue(0, AppName);
                    CreatedVersion = (string)GetConfigValue(1, CreatedVersion);
                    SavedVersion = (string)GetConfigValue(2, SavedVersion);
                    BaseFont = (Font)GetConfigValue(3, BaseFont);
                    DateFormat = (string)GetConfigValue(4, DateFormat);
                    // Unboxing needs the stored object to be exactly a short; an int stored under
                    // key 5 would throw here.
                    CheckedCategory = (short)GetConfigValue(5, CheckedCategory);
                    GridSize = (Size)GetConfigValue(6, GridSize);
                    ColorSunday = (Color)GetConfigValue(7, ColorSunday);
                    ColorSelectedBack = (Color)GetConfigValue(8, ColorSelectedBack);
                    ColorText = (Color)GetConfigValue(9, ColorText);
                    ColorBack = (Color)GetConfigValue(10, ColorBack);
                    ColorGridLine = (Color)GetConfigValue(11, ColorGridLine);
                    ColorRepeatedDate = (Color)GetConfigValue(12, ColorRepeatedDate);
                    AutoFitColumns = (bool)GetConfigValue(13, AutoFitColumns);
                    AutoFitMemoColumn = (bool)GetConfigValue(14, AutoFitMemoColumn);
                    BackupFolder = (string)GetConfigValue(15, BackupFolder);
                    BackupGenerations = (int)GetConfigValue(16, BackupGenerations);
                    OpenListWhenEmpty = (bool)GetConfigValue(17, OpenListWhenEmpty);
                    AutoCompleteEnabled = (bool)GetConfigValue(18, AutoCompleteEnabled);
                    ImeOn = (bool)GetConfigValue(19, ImeOn);
                    AlignLeft = (bool)GetConfigValue(20, AlignLeft);
                    ColorExpenseCategory = (Color)GetConfigValue(21, ColorExpenseCategory);
                    ColorIncomeCategory = (Color)GetConfigValue(22, ColorIncomeCategory);
                    ColorTransferCategory = (Color)GetConfigValue(23, ColorTransferCategory);
                    CategoryColumnWidths = (int[])GetConfigValue(24, CategoryColumnWidths);
                    CalcBoxWidth = (int)GetConfigValue(25, CalcBoxWidth);
                    StartDate = (DateTime)GetConfigValue(26, StartDate);
                    TabSkipsFilledCells = (bool)GetConfigValue(27, TabSkipsFilledCells);
                    AccountColumnWidths = (int[])GetConfigValue(28, AccountColumnWidths);
                    ColumnDefinitions = (List<ClassColumnData>)GetConfigValue(29, ColumnDefinitions);
                    ColumnIndexes = (List<short>)GetConfigValue(30, ColumnIndexes);
                    RowHeights = (int[])GetConfigValue(31, RowHeights);
                    PanelSize = (Size)GetConfigValue(32, PanelSize);
                    KeyCodes = (Keys[])GetConfigValue(33, KeyCodes);
                    AltFlags = (bool[])GetConfigValue(34, AltFlags);
                    CtrlFlags = (bool[])GetConfigValue(35, CtrlFlags);
                    ActiveTab = (int)GetConfigValue(36, ActiveTab);
                    CategoryColumns = (List<ClassColumnData>)GetConfigValue(37, CategoryColumns);
                    UseEraYear = (bool)GetConfigValue(38, UseEraYear);
                    JapaneseWeekdays = (bool)GetConfigValue(39, JapaneseWeekdays);
                    ColorDiaryMark = (Color)GetConfigValue(40, ColorDiaryMark);
                    TrimDiary = (bool)GetConfigValue(41, TrimDiary);
                    SearchCaseSensitive = (bool)GetConfigValue(42, SearchCaseSensitive);
                    SearchWidthSensitive = (bool)GetConfigValue(43, SearchWidthSensitive);
                    SearchKanaSensitive = (bool)GetConfigValue(44, SearchKanaSensitive);
                    SearchHistory = (List<string>)GetConfigValue(45, SearchHistory);
                    RemoveEmptyRowsOnSave = (bool)GetConfigValue(46, RemoveEmptyRowsOnSave);
                    CountEmptyAddInfo = (bool)GetConfigValue(47, CountEmptyAddInfo);
                    ShowWeekends = (bool)GetConfigValue(48, ShowWeekends);
                    ItemListSize = (Size)GetConfigValue(49, ItemListSize);
                    CategorySplitterDistance = (int)GetConfigValue(50, CategorySplitterDistance);
                    AccountSplitterDistance = (int)GetConfigValue(51, AccountSplitterDistance);
                    DrawDateDividers = (bool)GetConfigValue(52, DrawDateDividers);
                    FadeRepeatedDates = (bool)GetConfigValue(53, FadeRepeatedDates);
                    DiaryNoticeDays = (int)GetConfigValue(54, DiaryNoticeDays);
                    WeekStartDay = (int)GetConfigValue(55, WeekStartDay);
                    MonthStartDay = (int)GetConfigValue(56, MonthStartDay);
                    YearStartMonth = (int)GetConfigValue(57, YearStartMonth);
                    ColorNegative = (Color)GetConfigValue(58, ColorNegative);
                    ColorError = (Color)GetConfigValue(59, ColorError);
                    RetentionDays = (int)GetConfigValue(60, RetentionDays);
                    MaxHistory = (int)GetConfigValue(61, MaxHistory);
                    AutoCompleteDelay = (int)GetConfigValue(62, AutoCompleteDelay);
                    SortColumn = (int)GetConfigValue(63, SortColumn);
                    ColorSaturday = (Color)GetConfigValue(64, ColorSaturday);
                    CursorRow = (int)GetConfigValue(65, CursorRow);
                    CursorColumn = (int)GetConfigValue(66, CursorColumn);
                    MousePosition = (Point)GetConfigValue(67, MousePosition);
                    SearchAllFields = (bool)GetConfigValue(68, SearchAllFields);
                    ShortcutFromName = (bool)GetConfigValue(69, ShortcutFromName);
                    InputPatterns = (List<ClassInputPattern>)GetConfigValue(70, InputPatterns);
                    PatternColumnWidths = (List<int>)GetConfigValue(71, PatternColumnWidths);
                    NameIndex = (int)GetConfigValue(72, NameIndex);
                    FuzzyShortcut = (bool)GetConfigValue(73, FuzzyShortcut);
                    AutoEntries = (List<ClassAutoEntried>)GetConfigValue(74, AutoEntries);
                    AutoEntryIds = (List<long>)GetConfigValue(75, AutoEntryIds);
                    NotifyAutoEntries = (bool)GetConfigValue(76, NotifyAutoEntries);
                    IncludeSubcategories = (bool)GetConfigValue(77, IncludeSubcategories);
                    HideEmptyRows = (bool)GetConfigValue(78, HideEmptyRows);
                    ColorAllForms = (bool)GetConfigValue(79, ColorAllForms);
                    FontAllForms = (bool)GetConfigValue(80, FontAllForms);
                    OpacityPercent = (int)GetConfigValue(81, OpacityPercent);
                    ColumnOffset = (int)GetConfigValue(82, ColumnOffset);
                    PageIndex = (int)GetConfigValue(83, PageIndex);
                    FocusFirstEmptyCell = (bool)GetConfigValue(84, FocusFirstEmptyCell);
                    ColorPalette = (Color[])GetConfigValue(85, ColorPalette);
                    ShowToday = (bool)GetConfigValue(86, ShowToday);
                    ShowCurrentExpense = (bool)GetConfigValue(87, ShowCurrentExpense);
                    ShowCurrentIncome = (bool)GetConfigValue(88, ShowCurrentIncome);
                    ShowTodayExpense = (bool)GetConfigValue(89, ShowTodayExpense);
                    ShowTodayIncome = (bool)GetConfigValue(90, ShowTodayIncome);
                    ShowMonthlyExpense = (bool)GetConfigValue(91, ShowMonthlyExpense);
                    ShowMonthlyIncome = (bool)GetConfigValue(92, ShowMonthlyIncome);
                    ShowYearExpense = (bool)GetConfigValue(93, ShowYearExpense);
                    ShowYearIncome = (bool)GetConfigValue(94, ShowYearIncome);
                    ShowMonthChange = (bool)GetConfigValue(95, ShowMonthChange);
                    ShowYearChange = (bool)GetConfigValue(96, ShowYearChange);
                    ShowCashBalance = (bool)GetConfigValue(97, ShowCashBalance);
                    ShowTotalBalance = (bool)GetConfigValue(98, ShowTotalBalance);
                    ExcludeFuture = (bool)GetConfigValue(99, ExcludeFuture);
                    GraphTabIndex = (int)GetConfigValue(100, GraphTabIndex);
                    LineTotalChecked = (bool)GetConfigValue(101, LineTotalChecked);
                    LineBudgetChecked = (bool)GetConfigValue(102, LineBudgetChecked);
                    LineMarkerChecked = (bool)GetConfigValue(103, LineMarkerChecked);
                    LineXScaleChecked = (bool)GetConfigValue(104, LineXScaleChecked);
                    LineYScaleChecked = (bool)GetConfigValue(105, LineYScaleChecked);
                    LineItemChecks = (bool[][])GetConfigValue(106, LineItemChecks);
                    LinePeriodIndex = (int)GetConfigValue(107, LinePeriodIndex);
                    LineStartIndex = (int)GetConfigValue(108, LineStartIndex);
                    LineEndIndex = (int)GetConfigValue(109, LineEndIndex);
                    LineKindIndex = (int)GetConfigValue(110, LineKindIndex);
                    BarTotalChecked = (bool)GetConfigValue(111, BarTotalChecked);
                    BarYScaleChecked = (bool)GetConfigValue(112, BarYScaleChecked);
                    BarPeriodIndex = (int)GetConfigValue(113, BarPeriodIndex);
                    BarStartIndex = (int)GetConfigValue(114, BarStartIndex);
                    BarEndIndex = (int)GetConfigValue(115, BarEndIndex);
                    BarKindIndex = (int)GetConfigValue(116, BarKindIndex);
                    BarItemSelections = (int[])GetConfigValue(117, BarItemSelections);
                    PiePeriodIndex = (int)GetConfigValue(118, PiePeriodIndex);
                    PieKindIndex = (int)GetConfigValue(119, PieKindIndex);
                    PiePeriodSelections = (int[])GetConfigValue(120, PiePeriodSelections);
                    PieItemSelections = (int[])GetConfigValue(121, PieItemSelections);
                }
            }
            // Runs after the load outcome is known, since the title depends on Program.FilePath.
            UpdateWindowTitle();
            // Runs on every start, whether or not a file opened, with the AppName a loaded file
            // may have changed.
            RegisterFileAssociation();

            //日記
            CalendarRows = new SearchCriteria[CalendarDayCount];
            for (int i = 0; i < CalendarRows.Length; i++)
            {
                CalendarRows[i] = new SearchCriteria();
                for (int k = 0; k < CategoryColumns.Count - 2; k++)
                {
                    CalendarRows[i].Terms.Add(null);
                }
            }
            // Each stored entry needs Day below CalendarDayCount and Column below the slot count
            // made above, or the indexing throws.
            foreach (ClassDiaryData diary in Ledger.DiaryData)
            {
                CalendarRows[diary.Day].Terms[diary.Column] = diary.Text;
            }

            BuildGrids();
            // Passing true stores the summary as this tab's status, so the parameterless
            // ShowStatusText can show it again.
            ShowStatusText(BuildSummaryText(), true);
            IsInitializing = false;
        }
    }
}
