/*
 * Declares the main window's state: compile-time constants, user settings, colours and cell
 * styles, cached totals, editing and drag state, and the fields for its controls and menus. The
 * only method is a constructor that calls InitializeComponent. Most members are public instance
 * fields. A group of static fields is shared by every MainForm created in the process, so a write
 * through one form is seen by all others. Only three fields have initializers. Every other field
 * keeps its type's default (null, zero, false, Color.Empty or DateTime.MinValue) until some code
 * assigns it, so code reading one must allow for that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// A public const is copied into each assembly that reads it when that assembly is
        /// compiled. Changing a value here therefore reaches an already built consumer only after
        /// that consumer is rebuilt; inside this project the new value applies everywhere on the
        /// next build.
        /// </summary>
        public const int MarginSmall = 5;

        public const int RowHeight = 10;

        public const int DefaultWidth = 70;

        public const int MaxRecords = 5000;

        public const int PageSize = 20;

        public const int ButtonGap = 15;

        /// <summary>
        /// The seven mode values run from 0 to 6 with no gaps and no repeats. A new mode needs a
        /// number outside that range, because code that compares against these constants cannot
        /// tell two equal values apart.
        /// </summary>
        public const int ModeNone = 0;

        public const int ModeIncome = 1;

        public const int ModeExpense = 2;

        public const int ModeTransfer = 3;

        public const int ModeSaving = 4;

        public const int ModeLoan = 5;

        public const int ModeOther = 6;

        public const int DaysPerWeekTable = 39;

        /// <summary>
        /// As const strings these two can serve as switch case labels. Comparing them with == is
        /// ordinal and case-sensitive, so differently cased text does not match.
        /// </summary>
        public const string AccountFileKey = "khb";

        public const string CategoryFileKey = "kcg";

        public const int CalendarDayCount = 10958;

        public const int DayNumberCount = 36525;

        public const int MonthsInHalfYear = 6;

        public const int CalendarStartDayNumber = 25567;

        /// <summary>
        /// The six account and category captions are Japanese text held as constants. Editing one
        /// changes the wording wherever the constant is read, subject to the rebuild rule for
        /// consts.
        /// </summary>
        public const string NewAccountLabel = "新しい口座を作る";

        public const string DeleteAccountLabel = "選択している口座を削除する";

        public const string RenameAccountLabel = "口座名を変更する";

        public const string NewCategoryLabel = "新しい費目を作る";

        public const string DeleteCategoryLabel = "選択している費目を削除する";

        public const string RenameCategoryLabel = "費目名を変更する";

        public const string AppTitle = "こむぎの家計簿";

        public const string VersionOld = "1.00";

        public const string VersionCurrent = "1.19";

        /// <summary>
        /// One day in ticks. A tick is 100 nanoseconds, so 24 × 60 × 60 seconds × 10,000,000 ticks
        /// = 864,000,000,000, the same value as TimeSpan.TicksPerDay.
        /// </summary>
        public const long TimeSpanDay = 864000000000L;

        /// <summary>
        /// Exactly 1,000,000,000 ticks (100 seconds) below long.MaxValue, which is
        /// 9,223,372,036,854,775,807. Adding more than that many ticks to it overflows a long:
        /// unchecked code wraps to a negative number and checked code throws OverflowException.
        /// </summary>
        public const long TimeSpanMax = 9223372036853775807L;

        public const int DefaultIndent = 20;

        public ClassRecord Ledger;

        /// <summary>
        /// These dialog fields are reference types and stay null until some code creates and
        /// assigns them. The constructor does not touch them, so a method that uses one must not
        /// run before it exists.
        /// </summary>
        public CalendarForm CalendarDialog;

        public CategoryTreeForm CategoryTreeDialog;

        public EntryStore ItemListDialog;

        public ConfigForm ConfigDialog;

        public CalcBoxForm CalcBox;

        public CategoryView TransferDialog;

        public Journal AdjustBalanceDialog;

        public ViewState AboutDialog;

        public SearchDialog SearchPanel;

        public KeyMap KeyMap;

        public RepeatDayForm RepeatDayDialog;

        public MonthView FilterDialog;

        public ColumnSet CreditDialog;

        public ExceptionDialog ErrorDialog;

        public string AppName;

        public string CreatedVersion;

        public string SavedVersion;

        public Font BaseFont;

        public string DateFormat;

        /// <summary>
        /// Static, so one value is shared by all MainForm instances and outlives a closed form
        /// within the same process. As a short it can hold only -32,768 to 32,767.
        /// </summary>
        public static short CheckedCategory;

        public Size GridSize;

        /// <summary>
        /// Color is a struct. Until assigned, this field and every other Color field here equal
        /// Color.Empty, whose alpha is 0 and whose IsEmpty is true. It is not the same as black.
        /// </summary>
        public Color ColorSunday;

        public Color ColorSelectedBack;

        public Color ColorText;

        public Color ColorBack;

        public Color ColorGridLine;

        public Color ColorRepeatedDate;

        /// <summary>
        /// bool options start as false, so each reads as off until assigned.
        /// </summary>
        public bool AutoFitColumns;

        public bool AutoFitMemoColumn;

        public string BackupFolder;

        /// <summary>
        /// int settings start at zero until assigned. Code that loops up to one of them or uses it
        /// as a count sees zero before configuration.
        /// </summary>
        public int BackupGenerations;

        public bool OpenListWhenEmpty;

        public bool AutoCompleteEnabled;

        /// <summary>
        /// Static like CheckedCategory, so every open form reads and writes the same flag.
        /// </summary>
        public static bool ImeOn;

        public bool AlignLeft;

        public Color ColorExpenseCategory;

        public Color ColorIncomeCategory;

        public Color ColorTransferCategory;

        /// <summary>
        /// Width arrays are null until allocated, and nothing in this class fixes their length.
        /// Code indexing them must keep within the length it was given.
        /// </summary>
        public int[] CategoryColumnWidths;

        public int CalcBoxWidth;

        /// <summary>
        /// A DateTime field that has not been assigned equals DateTime.MinValue. Comparisons treat
        /// that value as earlier than any real date.
        /// </summary>
        public DateTime StartDate;

        public bool TabSkipsFilledCells;

        public int[] AccountColumnWidths;

        /// <summary>
        /// A static list shared by all instances and null until assigned. Calling Add or reading
        /// Count before assignment throws NullReferenceException.
        /// </summary>
        public static List<ClassColumnData> ColumnDefinitions;

        public static List<short> ColumnIndexes;

        public int[] RowHeights;

        public Size PanelSize;

        public Keys[] KeyCodes;

        public bool[] AltFlags;

        public bool[] CtrlFlags;

        public int ActiveTab;

        public List<ClassColumnData> CategoryColumns;

        public bool UseEraYear;

        public bool JapaneseWeekdays;

        public Color ColorDiaryMark;

        public bool TrimDiary;

        public bool SearchCaseSensitive;

        public bool SearchWidthSensitive;

        public bool SearchKanaSensitive;

        public List<string> SearchHistory;

        public bool RemoveEmptyRowsOnSave;

        public bool CountEmptyAddInfo;

        public bool ShowWeekends;

        public Size ItemListSize;

        public int CategorySplitterDistance;

        public int AccountSplitterDistance;

        public bool DrawDateDividers;

        public bool FadeRepeatedDates;

        public int DiaryNoticeDays;

        public int WeekStartDay;

        public int MonthStartDay;

        public int YearStartMonth;

        public Color ColorNegative;

        public Color ColorError;

        public int RetentionDays;

        public int MaxHistory;

        public int AutoCompleteDelay;

        public int SortColumn;

        public Color ColorSaturday;

        public int CursorRow;

        public int CursorColumn;

        /// <summary>
        /// The new modifier hides the inherited static Control.MousePosition. Inside this class the
        /// name MousePosition refers to this stored Point, not the live cursor position. Reading
        /// the real cursor needs Control.MousePosition written out in full.
        /// </summary>
        public new Point MousePosition;

        public bool SearchAllFields;

        public bool ShortcutFromName;

        public List<ClassInputPattern> InputPatterns;

        public List<int> PatternColumnWidths;

        public int NameIndex;

        public bool FuzzyShortcut;

        public List<ClassAutoEntried> AutoEntries;

        public List<long> AutoEntryIds;

        public bool NotifyAutoEntries;

        public bool IncludeSubcategories;

        public bool HideEmptyRows;

        public bool ColorAllForms;

        public bool FontAllForms;

        public int OpacityPercent;

        public int ColumnOffset;

        public int PageIndex;

        public bool FocusFirstEmptyCell;

        public Color[] ColorPalette;

        public bool ShowToday;

        public bool ShowCurrentExpense;

        public bool ShowCurrentIncome;

        public bool ShowTodayExpense;

        public bool ShowTodayIncome;

        public bool ShowMonthlyExpense;

        public bool ShowMonthlyIncome;

        public bool ShowYearExpense;

        public bool ShowYearIncome;

        public bool ShowMonthChange;

        public bool ShowYearChange;

        public bool ShowCashBalance;

        public bool ShowTotalBalance;

        public bool ExcludeFuture;

        public int GraphTabIndex;

        public bool LineTotalChecked;

        public bool LineBudgetChecked;

        public bool LineMarkerChecked;

        public bool LineXScaleChecked;

        public bool LineYScaleChecked;

        /// <summary>
        /// A jagged array: allocating the outer array leaves every inner array null. Each row needs
        /// its own allocation before an element can be read or set.
        /// </summary>
        public bool[][] LineItemChecks;

        public int LinePeriodIndex;

        public int LineStartIndex;

        public int LineEndIndex;

        public int LineKindIndex;

        public bool BarTotalChecked;

        public bool BarYScaleChecked;

        public int BarPeriodIndex;

        public int BarStartIndex;

        public int BarEndIndex;

        public int BarKindIndex;

        public int[] BarItemSelections;

        public int PiePeriodIndex;

        public int PieKindIndex;

        public int[] PiePeriodSelections;

        public int[] PieItemSelections;

        public bool LogEnabled;

        public int ActiveColumn;

        public int ActiveRow;

        public int DayIndex;

        /// <summary>
        /// Starts as an empty string instead of null, so Length, Equals or concatenation on it work
        /// before anything else is stored.
        /// </summary>
        public string CachedKeyText = "";

        public string CachedMemoText = "";

        /// <summary>
        /// Keys is an enum, so before assignment this holds Keys.None, which is 0.
        /// </summary>
        public Keys LastKey;

        public bool IsKeyHeld;

        public bool IsCtrlHeld;

        public DateTime LastSaveTime;

        public bool CommitEdits;

        public DateTime ClickedDate;

        public DateTime LastCloseTime;

        public short FilterCategory;

        public short CurrentCategory;

        public long FirstTicks;

        public long LastTicks;

        public short FirstMonthShort;

        public short LastMonthShort;

        public bool IsSorting;

        public bool CopyInProgress;

        public List<Keys> AllowedKeys;

        public List<Keys> KeyBindings;

        /// <summary>
        /// Static, so all forms share one list of directions, and it is null until assigned.
        /// </summary>
        public static List<int> SortDirections;

        public AutoCompleteStringCollection AutoCompleteItems;

        /// <summary>
        /// These ten static flags start false and are shared across instances. Setting one from any
        /// form is visible to every other form, and clearing it does the same.
        /// </summary>
        public static bool SettingsChanged;

        public static bool TotalsPending;

        public static bool CalendarGridPending;

        public static bool YearMonthChoicesPending;

        public static bool LineChartPending;

        public static bool ListRebuildPending;

        public static bool BarChartPending;

        public static bool BarItemsPending;

        public static bool PieChartPending;

        public static bool PieItemsPending;

        public bool IsInitializing;

        public string EditText;

        public string CategoryCellOldText;

        public string OwnerName;

        public string AddInfoCellOldText;

        public Bitmap IconNormal;

        public Bitmap IconHover;

        public Bitmap IconDisabled;

        public ClassMoneyData CurrentMoney;

        public List<string> DateFormats;

        /// <summary>
        /// Null until assigned. When a null provider is passed to ToString or String.Format, .NET
        /// falls back to the current thread culture, so output can change with the system settings.
        /// </summary>
        public CultureInfo Culture;

        public DateTime ReferenceDate;

        public string[] JapaneseDayNames;

        public string[] EnglishDayNames;

        public Bitmap FilledIcon;

        public Bitmap ImageAdd;

        public Bitmap EmptyIcon;

        public DateTime CalendarStartDate;

        public DateTime DayNumberEpoch;

        public SearchCriteria[] CalendarRows;

        public ClassMoneyData SelectedMoney;

        /// <summary>
        /// Field initializers run before the constructor body. This -10 is therefore already in
        /// place when InitializeComponent runs and when any event raised during it reads the field.
        /// </summary>
        public int LastSortKey = -10;  // 開いた時の日付順 (BuildGrids と同じ)

        public List<MoneySnapshot> ChangedRows;

        public List<TextMatch> DiaryEntries;

        public bool StartsEdit;

        public bool DiaryDirty;

        public DataGridViewCell[] CellsSelected;

        public bool[] IsHoliday;

        public string[] HolidayNames;

        public DataGridViewCellStyle CellStyleDefault;

        public DataGridViewCellStyle CellStyleRepeatedDate;

        public DataGridViewCellStyle CellStyleSelected;

        public DataGridViewCellStyle CellStyleAlternate;

        public DataGridViewCellStyle CellStyleSunday;

        public DataGridViewCellStyle CellStyleSundayWrap;

        public DataGridViewCellStyle CellStyleSaturday;

        public DataGridViewCellStyle CellStyleSaturdayWrap;

        public DataGridViewCellStyle CellStyleWarning;

        public DataGridViewCellStyle CellStyleTotal;

        public List<ClassMoneyData> PendingMoneyData;

        public bool ForceExit;

        public long LastTick;

        public string[] CategoryLabels;

        public Color[] ColorPairs;

        public ChartRenderer LineChart;

        public AccountTree BarChart;

        public AccountList PieChart;

        public int LineOptionsMode;

        public int BarOptionsMode;

        public int PieOptionsMode;

        /// <summary>
        /// Static lists shared by all instances and null until assigned. Each must be created
        /// before use.
        /// </summary>
        public static List<int> CategoryRowIndices;

        public static List<int> CategoryNodeIds;

        public static List<int> CategoryKinds;

        public string[] LeftLabels;

        public string[] RightLabels;

        public string[] TopLabels;

        public string[] BottomLabels;

        /// <summary>
        /// Assigning the outer list creates no inner lists. Each inner List&lt;int&gt; must be
        /// added separately before it can hold years.
        /// </summary>
        public static List<List<int>> GroupedYears;

        public static List<List<int>> AccountOrder;

        public List<string[]> AddInfoValues;

        public List<string[]> AddInfoValuesShifted;

        /// <summary>
        /// Private, so only MainForm members can read or change it, in any of MainForm's partial
        /// declarations.
        /// </summary>
        private int AutoEntryCount;

        private int CreditEntryCount;

        private int LastClickY;

        private bool IsDoubleClick;

        public DataGridViewTextBoxEditingControl ActiveEditor;

        private TreeNode DragNode;

        private DateTime DragStartTime;

        private TreeNode DraggedNode;

        private TreeNode DropTargetNode;

        private int DraggedCategory;

        private int DropTargetCategory;

        private int ScrollStep;

        /// <summary>
        /// One count for the whole process rather than one per form. It starts at zero.
        /// </summary>
        public static int InstanceCount;

        private int CalendarWeekRow;

        private int DiaryRow;

        public DataGridViewTextBoxEditingControl CalendarGridEditor;

        private bool IsHeaderEditing;

        private List<string> PendingNames;

        private List<int> PendingIds;

        private List<int> PendingOrder;

        private string PendingTitle;

        private string PendingNote;

        private int PendingIndex;

        private int PendingCount;

        public string YearFormat;

        public string YearMonthDayFormat;

        /// <summary>
        /// Both levels are null until allocated: the outer array first, then each row, and the rows
        /// may differ in length.
        /// </summary>
        public string[][] GridValues;

        public string[][] ComboItems;

        public string[] CategoryNames;

        public int[] CategoryIds;

        public bool GridUpdating;

        public DataGridViewTextBoxEditingControl CategoryGridEditor;

        public bool IsEditorOpen;

        public DataGridViewTextBoxEditingControl AddInfoSheetEditor;

        private bool IsNameEditing;

        private DataGridViewTextBoxCell EditingCell;

        private bool IsCellEditing;

        private DataGridViewTextBoxEditingControl AmountEditor;

        /// <summary>
        /// Totals are long, so a running sum can reach about 9.2 × 10^18 before overflowing,
        /// against 2,147,483,647 for int.
        /// </summary>
        private long[][] IncomeTotals;

        private long[][] ExpenseTotals;

        /// <summary>
        /// Each outer element is a separate rectangular block that stays null until allocated.
        /// Different blocks may have different sizes, but within one block every row has the same
        /// length.
        /// </summary>
        private long[][,] AccountTotals;

        private long[][,] CategoryTotals;

        private long[][,] BalanceMatrix;

        /// <summary>
        /// Two jagged levels sit above a rectangular block. Both outer levels must be allocated
        /// before any [,] element exists to be summed into.
        /// </summary>
        private long[][][,] AddInfoOutflowTotals;

        private long[][][,] AddInfoInflowTotals;

        /// <summary>
        /// Jagged DateTime array. Once allocated, each element holds DateTime.MinValue until it is
        /// set.
        /// </summary>
        private DateTime[][] PeriodStarts;

        private string[][] PeriodLabels;

        private DateTime[] RangeStarts;

        private DateTime[] EndDates;

        public DateTime EarliestDate;

        public DateTime LatestDate;

        private IContainer Components;

        public ContextMenuStrip AccountSheetMenu;

        public ContextMenuStrip AddInfoListMenu;

        public ContextMenuStrip OtherMenu;

        public ContextMenuStrip FileMenu;

        public ContextMenuStrip EditMenu;

        /// <summary>
        /// Control fields are null until created. A handler that reaches one before the controls
        /// exist throws NullReferenceException.
        /// </summary>
        public CategoryGridView AddInfoSheet;

        public CategoryGridView CategoryGrid;

        public BufferedGridView MoneyGrid;

        public DataGridViewTextBoxColumn UnusedAccountColumn;

        public DataGridViewTextBoxColumn UnusedShortCutColumn;

        public DataGridViewTextBoxColumn UnusedCommentColumn;

        public ListBox AddInfoList;

        public MenuStrip MainMenu;

        public StatusStrip StatusBar;

        public ConfigTabControl MainTabs;

        public TabPage AccountTab;

        public TabPage CategoryTab;

        public TabPage MoneyTab;

        public TabPage TotalTab;

        public TextBox AddInfoTextBox;

        public ToolStripMenuItem CopyMenuItem;

        public ToolStripMenuItem DeleteRowsMenuItem;

        public ToolStripMenuItem PasteMenuItem;

        public ToolStripMenuItem NewAccountMenuItem;

        public ToolStripMenuItem NewColumnMenuItem;

        public ToolStripMenuItem DeleteAccountMenuItem;

        public ToolStripMenuItem DeleteColumnMenuItem;

        public ToolStripMenuItem OtherMenuItem;

        public ToolStripMenuItem FileMenuItem;

        public ToolStripMenuItem MoveMenuItem;

        public ToolStripMenuItem SaveMenuItem;

        public ToolStripMenuItem SettingsMenuItem;

        public ToolStripMenuItem EditMenuItem;

        public ToolStripMenuItem SaveAsMenuItem;

        public ToolStripMenuItem RenameColumnMenuItem;

        public ToolStripMenuItem ExitWithoutSavingMenuItem;

        public ToolStripStatusLabel StatusLabel;

        public TreeView CategoryTree;

        public ContextMenuStrip EmptyMenu;

        public Panel SidePanel;

        public SaveFileDialog SaveDialog;

        private ContextMenuStrip AccountContextMenu;

        private ToolStripMenuItem PreviousDayMenuItem;

        private ToolStripMenuItem NextDayMenuItem;

        private ToolStripMenuItem PreviousMonthMenuItem;

        private ToolStripMenuItem NextMonthMenuItem;

        private ToolStripMenuItem AboutMenuItem;

        private TabPage DiaryTab;

        public CalendarGrid CalendarGrid;

        private DataGridViewTextBoxColumn UnusedCategoryColumn2;

        private DataGridViewTextBoxColumn UnusedShortCutColumn2;

        private DataGridViewTextBoxColumn UnusedBudgetColumn2;

        private DataGridViewTextBoxColumn UnusedCommentColumn2;

        private ToolStripMenuItem UndoMenuItem;

        private ToolStripSeparator EditSeparatorOne;

        private ToolStripSeparator EditSeparatorTwo;

        private ToolStripSeparator MoveSeparatorOne;

        private ToolStripMenuItem TodayMenuItem;

        private ToolStripMenuItem FindMenuItem;

        private ToolStripMenuItem FindPreviousMenuItem;

        private ToolStripMenuItem FindNextItem;

        private ToolStripSeparator MoveSeparatorTwo;

        private ToolStripMenuItem ClearMenuItem;

        private ToolStripMenuItem HelpMenuItem;

        private ToolStripMenuItem InsertRowMenuItem;

        private ToolStripMenuItem UnusedMenuItem;

        private ToolStripMenuItem SortLaterMenuItem;

        private ToolStripMenuItem SortEarlierMenuItem;

        private ToolStripSeparator UnusedSeparatorOne;

        private ToolStripMenuItem PreviousEmptyCellMenuItem;

        private ToolStripMenuItem NextCellItem;

        private ToolStripMenuItem MoveHereMenuItem;

        private ToolStripMenuItem MoveIntoMenuItem;

        public ContextMenuStrip DragMenu;

        private SplitContainer CategorySplitter;

        private SplitContainer AccountSplitter;

        private ToolStripSeparator FileSeparator;

        private ToolStripMenuItem ExportCsvMenuItem;

        private Panel TotalOptionsPanel;

        public CategoryGridView TotalSheet;

        public ComboBox TotalPeriodCombo;

        private ComboBox TotalYearCombo;

        private ComboBox TotalMonthCombo;

        private Label MeasureLabel;

        private DataGridViewTextBoxColumn UnusedBudgetColumn;

        private DataGridViewTextBoxColumn UnusedCategoryColumn3;

        private DataGridViewTextBoxColumn UnusedShortCutColumn3;

        private DataGridViewTextBoxColumn UnusedBudgetColumn3;

        private DataGridViewTextBoxColumn UnusedCommentColumn3;

        private DataGridViewTextBoxColumn UnusedAccountColumn4;

        private DataGridViewTextBoxColumn UnusedShortCutColumn4;

        private DataGridViewTextBoxColumn UnusedBudgetColumn4;

        private DataGridViewTextBoxColumn UnusedCommentColumn4;

        private ToolStripMenuItem ImportCsvMenuItem;

        public ToolStripMenuItem ToolsMenuItem;

        public ContextMenuStrip ToolsMenu;

        private ToolStripMenuItem AdjustBalanceMenuItem;

        private ToolStripMenuItem SumMenuItem;

        private ToolStripMenuItem FilterItem;

        public ContextMenuStrip CategoryContextMenu;

        public ToolStripMenuItem NewSiblingCategoryMenuItem;

        public ToolStripMenuItem NewChildCategoryMenuItem;

        public ToolStripMenuItem DeleteCategoryMenuItem;

        public ToolStripMenuItem RenameCategoryMenuItem;

        private ToolStripSeparator UnusedSeparatorTwo;

        private DataGridViewCheckBoxColumn CategoryCheckColumn;

        private DataGridViewTextBoxColumn CategoryNameColumn;

        private DataGridViewTextBoxColumn CategoryShortCutColumn;

        private DataGridViewTextBoxColumn CategoryBudgetColumn;

        private DataGridViewComboBoxColumn CategoryAccountColumn;

        private DataGridViewTextBoxColumn CategoryCommentColumn;

        public OpenFileDialog OpenDialog;

        private ToolStripMenuItem CloseMenuItem;

        private ToolStripMenuItem ClearFilterItem;

        private ToolStripMenuItem AddTransferItem;

        private ToolStripSeparator ToolsSeparatorOne;

        private ToolStripSeparator ToolsSeparatorTwo;

        private TabPage PatternTab;

        public CategoryGridView PatternSheet;

        private ContextMenuStrip PatternMenu;

        private ToolStripMenuItem AddPatternMenuItem;

        private ToolStripMenuItem DeletePatternMenuItem;

        private ToolStripMenuItem InputPatternMenuItem;

        private ToolStripMenuItem RegisterPatternMenuItem;

        private ToolStripSeparator ToolsSeparatorThree;

        private ContextMenuStrip PatternInputMenu;

        private DataGridViewCheckBoxColumn AccountCheckColumn;

        private DataGridViewTextBoxColumn AccountNameColumn;

        private DataGridViewTextBoxColumn AccountShortCutColumn;

        private DataGridViewTextBoxColumn AccountBudgetColumn;

        private DataGridViewTextBoxColumn AccountCommentColumn;

        private DataGridViewTextBoxColumn UnusedCreditColumn;

        private TabPage GraphTab;

        private ContextMenuStrip MoneyMenu;

        private ToolStripMenuItem MoneyUndoMenuItem;

        private ToolStripMenuItem MoneyClearMenuItem;

        private ToolStripSeparator MoneySeparator;

        private ToolStripMenuItem MoneyCutMenuItem;

        private ToolStripMenuItem MoneyCopyMenuItem;

        private ToolStripMenuItem MoneyPasteMenuItem;

        private ToolStripMenuItem MoneyDeleteRowsMenuItem;

        private ContextMenuStrip DiaryMenu;

        private ToolStripMenuItem DiaryUndoMenuItem;

        private ToolStripMenuItem DiaryClearMenuItem;

        private ToolStripSeparator DiarySeparator;

        private ToolStripMenuItem DiaryCutMenuItem;

        private ToolStripMenuItem DiaryCopyMenuItem;

        private ContextMenuStrip TotalMenu;

        private ToolStripMenuItem TotalCopyMenuItem;

        private ContextMenuStrip GraphMenu;

        private ToolStripMenuItem GraphCopyMenuItem;

        private ToolStripMenuItem ResetCurrentMenuItem;

        private ToolStripMenuItem ConsumptionTaxMenuItem;

        private ToolStripMenuItem CutMenuItem;

        private ToolStripMenuItem MoneyInsertRowMenuItem;

        private ToolStripMenuItem DiaryPasteMenuItem;

        private TabControl GraphTabs;

        private ChartCanvas LineGraphTab;

        private ChartCanvas BarGraphTab;

        private ChartCanvas PieGraphTab;

        public ComboBox LineStartCombo;

        public ComboBox LinePeriodCombo;

        public ComboBox LineKindCombo;

        private CheckBox LineBudgetCheck;

        private CheckBox LineTotalCheck;

        private CheckedListBox LineItemList;

        private Label TotalUnitLabel;

        private Label TotalPeriodLabel;

        private Label LineUnitLabel;

        private DataGridViewTextBoxColumn AccountCreditColumn;

        private DataGridViewTextBoxColumn PatternNameColumn;

        private DataGridViewTextBoxColumn PatternDateColumn;

        private DataGridViewTextBoxColumn PatternMoneyColumn;

        private DataGridViewTextBoxColumn PatternMemoColumn;

        private CheckBox LineMarkerCheck;

        private CheckBox LineYScaleCheck;

        private DataGridViewTextBoxColumn UnusedPatternNameColumn;

        private DataGridViewTextBoxColumn UnusedPatternDateColumn;

        private DataGridViewComboBoxColumn PatternCategoryColumn;

        private DataGridViewTextBoxColumn UnusedPatternMoneyColumn;

        private DataGridViewTextBoxColumn UnusedPatternMemoColumn;

        private DataGridViewComboBoxColumn PatternAccountColumn;

        private CheckBox BarYScaleCheck;

        private Label BarUnitLabel;

        private CheckBox BarTotalCheck;

        public ComboBox BarKindCombo;

        public ComboBox BarStartCombo;

        public ComboBox BarPeriodCombo;

        public ComboBox BarItemCombo;

        private CheckBox LineXScaleCheck;

        public ComboBox PieItemCombo;

        public ComboBox PieKindCombo;

        public ComboBox PieMonthCombo;

        public ComboBox PiePeriodCombo;

        private Label PieUnitLabel;

        public ComboBox LineEndCombo;

        public ComboBox BarEndCombo;

        private Label LineEndLabel;

        private Label LineStartLabel;

        private Label BarEndLabel;

        private Label BarStartLabel;

        /// <summary>
        /// Calls only InitializeComponent. By that point the three field initializers have already
        /// run, and every other field still holds its default value when the call starts.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
        }
    }
}
