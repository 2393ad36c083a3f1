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
        public const int MarginSmall = 5;

        public const int RowHeight = 10;

        public const int DefaultWidth = 70;

        public const int MaxRecords = 5000;

        public const int PageSize = 20;

        public const int ButtonGap = 15;

        public const int ModeNone = 0;

        public const int ModeIncome = 1;

        public const int ModeExpense = 2;

        public const int ModeTransfer = 3;

        public const int ModeSaving = 4;

        public const int ModeLoan = 5;

        public const int ModeOther = 6;

        public const int DaysPerWeekTable = 39;

        public const string AccountFileKey = "khb";

        public const string CategoryFileKey = "kcg";

        public const int EpochDayOffset = 10958;

        public const int DayCountBase = 36525;

        public const int MonthsInHalfYear = 6;

        public const int DayCountLimit = 25567;

        public const string NewAccountLabel = "新しい口座を作る";

        public const string DeleteAccountLabel = "選択している口座を削除する";

        public const string RenameAccountLabel = "口座名を変更する";

        public const string NewCategoryLabel = "新しい費目を作る";

        public const string DeleteCategoryLabel = "選択している費目を削除する";

        public const string RenameCategoryLabel = "費目名を変更する";

        public const string AppTitle = "こむぎの家計簿";

        public const string VersionOld = "1.00";

        public const string VersionCurrent = "1.19";

        public const long TimeSpanDay = 864000000000L;

        public const long TimeSpanMax = 9223372036853775807L;

        public const int DefaultIndent = 20;

        public ClassRecord Ledger;

        public CalendarForm ItemAttributes;

        public CategoryTreeForm Picker;

        public EntryStore Entries;

        public ConfigForm Shortcuts;

        public CalcBoxForm HeaderPanelView;

        public CategoryView Categories;

        public Journal AddEntryDialog;

        public ViewState FooterPanelView;

        public SearchDialog SearchPanel;

        public KeyMap KeyMap;

        public RepeatDayForm SearchPanelView;

        public MonthView CategoryPanelView;

        public ColumnSet CategoryView;

        public ExceptionDialog ErrorDialog;

        public string AppName;

        public string CreatedVersion;

        public string SavedVersion;

        public Font BaseFont;

        public string DateFormat;

        public static short CheckedCategory;

        public Size GridSize;

        public Color ColorSunday;

        public Color ColorSelectedBack;

        public Color ColorText;

        public Color ColorBack;

        public Color ColorGridLine;

        public Color ColorRepeatedDate;

        public bool AutoFitColumns;

        public bool AutoFitMemoColumn;

        public string BackupFolder;

        public int BackupGenerations;

        public bool ShowTotals;

        public bool AutoCompleteEnabled;

        public static bool ImeOn;

        public bool AlignLeft;

        public Color ColorExpenseCategory;

        public Color ColorIncomeCategory;

        public Color ColorTransferCategory;

        public int[] CategoryColumnWidths;

        public int CurrentMonth;

        public DateTime StartDate;

        public bool IsExporting;

        public int[] AccountColumnWidths;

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

        public bool ConvertToUpper;

        public bool ConvertToWide;

        public bool ConvertToHiragana;

        public List<string> RecentFiles;

        public bool RemoveEmptyRowsOnSave;

        public bool CountEmptyAddInfo;

        public bool ShowWeekends;

        public Size WindowSize;

        public int YearFrom;

        public int YearTo;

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

        public new Point MousePosition;

        public bool IsDragging;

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

        public int ExportFormat;

        public bool IsFirstRun;

        public bool IsSaving;

        public bool IsLoading;

        public bool HasChanges;

        public bool HasErrors;

        public bool[][] CellFlags;

        public int FirstVisibleRow;

        public int LastVisibleRow;

        public int SavedToMonth;

        public int SavedViewIndex;

        public bool IsMultiSelect;

        public bool IsSingleSelect;

        public int IdCounter;

        public int MinWidth;

        public int EndMonthIndex;

        public int DefaultHeight;

        public int[] BarItemSelections;

        public int GroupTypeIndex;

        public int GroupIndex;

        public int[] PiePeriodSelections;

        public int[] PieItemSelections;

        public bool LogEnabled;

        public int ActiveColumn;

        public int ActiveRow;

        public int DayIndex;

        public string CachedKeyText = "";

        public string CachedMemoText = "";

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

        public static List<int> SortDirections;

        public AutoCompleteStringCollection AutoCompleteItems;

        public static bool SettingsChanged;

        public static bool GridLoaded;

        public static bool DailyLoaded;

        public static bool SummaryLoaded;

        public static bool ChartLoaded;

        public static bool ListRebuildPending;

        public static bool BalanceLoaded;

        public static bool MonthLoaded;

        public static bool ItemsLoaded;

        public static bool NotesLoaded;

        public bool IsInitializing;

        public string EditText;

        public string NoteText;

        public string OwnerName;

        public string FolderPath;

        public Bitmap IconNormal;

        public Bitmap IconHover;

        public Bitmap IconDisabled;

        public ClassMoneyData CurrentMoney;

        public List<string> DateFormats;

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

        public int LastSortKey = -10;  // 開いた時の日付順 (BuildGrids と同じ)

        public List<MoneySnapshot> ChangedRows;

        public List<TextMatch> DiaryEntries;

        public bool ClipboardHasCells;

        public bool DiaryDirty;

        public DataGridViewCell[] CellsSelected;

        public bool[] ColumnHidden;

        public string[] LabelsShort;

        public DataGridViewCellStyle CellStyleDefault;

        public DataGridViewCellStyle CellStyleHeader;

        public DataGridViewCellStyle CellStyleSelected;

        public DataGridViewCellStyle CellStyleAlternate;

        public DataGridViewCellStyle CellStyleIncome;

        public DataGridViewCellStyle CellStyleExpense;

        public DataGridViewCellStyle CellStyleTransfer;

        public DataGridViewCellStyle CellStyleSaving;

        public DataGridViewCellStyle CellStyleWarning;

        public DataGridViewCellStyle CellStyleTotal;

        public List<ClassMoneyData> PendingMoneyData;

        public bool ForceExit;

        public long LastTick;

        public string[] CategoryLabels;

        public Color[] ColorPairs;

        public ChartRenderer AccountPanelView;

        public AccountTree AccountTreeView;

        public AccountList AccountListView;

        public int FocusedIndex;

        public int HoverIndex;

        public int GroupViewMode;

        public static List<int> CategoryRowIndices;

        public static List<int> CategoryNodeIds;

        public static List<int> CategoryKinds;

        public string[] LeftLabels;

        public string[] RightLabels;

        public string[] TopLabels;

        public string[] BottomLabels;

        public static List<List<int>> GroupedYears;

        public static List<List<int>> AccountOrder;

        public List<string[]> AddInfoValues;

        public List<string[]> AddInfoValuesShifted;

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

        public static int InstanceCount;

        private int CalendarWeekRow;

        private int DiaryRow;

        public DataGridViewTextBoxEditingControl CategoryCellEditor;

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

        public string[][] GridValues;

        public string[][] ComboItems;

        public string[] CategoryNames;

        public int[] CategoryIds;

        public bool GridUpdating;

        public DataGridViewTextBoxEditingControl EditingTextBox;

        public bool IsEditorOpen;

        public DataGridViewTextBoxEditingControl NameEditor;

        private bool IsNameEditing;

        private DataGridViewTextBoxCell EditingCell;

        private bool IsCellEditing;

        private DataGridViewTextBoxEditingControl AmountEditor;

        private long[][] IncomeTotals;

        private long[][] ExpenseTotals;

        private long[][,] AccountTotals;

        private long[][,] CategoryTotals;

        private long[][,] BalanceMatrix;

        private long[][][,] AddInfoIncomeTotals;

        private long[][][,] AddInfoExpenseTotals;

        private DateTime[][] PeriodStarts;

        private string[][] PeriodLabels;

        private DateTime[] RangeStarts;

        private DateTime[] EndDates;

        public DateTime EarliestDate;

        public DateTime LatestDate;

        private IContainer Components;

        public ContextMenuStrip RowContextMenu;

        public ContextMenuStrip ColumnContextMenu;

        public ContextMenuStrip AccountMenu;

        public ContextMenuStrip CategoryMenu;

        public ContextMenuStrip DayContextMenu;

        public CategoryGridView PrimaryPicker;

        public CategoryGridView CategoryGrid;

        public BufferedGridView MoneyGrid;

        public DataGridViewTextBoxColumn DateColumn;

        public DataGridViewTextBoxColumn AmountColumn;

        public DataGridViewTextBoxColumn NoteColumn;

        public ListBox AddInfoList;

        public MenuStrip MainMenu;

        public StatusStrip StatusBar;

        public ConfigTabControl ViewSelector;

        public TabPage SummaryTab;

        public TabPage MonthTab;

        public TabPage ReportTab;

        public TabPage SettingsTab;

        public TextBox SearchTextBox;

        public ToolStripMenuItem CopyMenuItem;

        public ToolStripMenuItem DeleteRowsMenuItem;

        public ToolStripMenuItem SaveMenuItem;

        public ToolStripMenuItem SaveAsMenuItem;

        public ToolStripMenuItem ExitMenuItem;

        public ToolStripMenuItem EditMenuItem;

        public ToolStripMenuItem UndoMenuItem;

        public ToolStripMenuItem RedoMenuItem;

        public ToolStripMenuItem CutMenuItem;

        public ToolStripMenuItem CopyMenuItem2;

        public ToolStripMenuItem NewEntryMenuItem;

        public ToolStripMenuItem DeleteMenuItem;

        public ToolStripMenuItem HelpMenuItem;

        public ToolStripMenuItem AboutMenuItem;

        public ToolStripMenuItem ReportMenuItem;

        public ToolStripMenuItem ExitMenuItem2;

        public ToolStripStatusLabel StatusLabel;

        public TreeView CategoryTree;

        public ContextMenuStrip GridContextMenu;

        public Panel SidePanel;

        public SaveFileDialog SaveDialog;

        private ContextMenuStrip AccountContextMenu;

        private ToolStripMenuItem AccountNewMenuItem;

        private ToolStripMenuItem AccountDeleteMenuItem;

        private ToolStripMenuItem AccountRenameMenuItem;

        private ToolStripMenuItem AccountMenuItem;

        private ToolStripMenuItem CategoryDeleteMenuItem;

        private TabPage LedgerTab;

        public CalendarGrid CalendarGrid;

        private DataGridViewTextBoxColumn ColumnDate;

        private DataGridViewTextBoxColumn ColumnAmount;

        private DataGridViewTextBoxColumn ColumnNote;

        private DataGridViewTextBoxColumn ColumnBalance;

        private ToolStripMenuItem DeleteMenuItem2;

        private ToolStripSeparator ViewSeparatorOne;

        private ToolStripSeparator ViewSeparatorTwo;

        private ToolStripSeparator ViewSeparatorThree;

        private ToolStripMenuItem ImportMenuItem;

        private ToolStripMenuItem ExportMenuItem;

        private ToolStripMenuItem CopyMenuItem3;

        private ToolStripMenuItem FindNextItem;

        private ToolStripSeparator ViewSeparatorFour;

        private ToolStripMenuItem ClearMenuItem;

        private ToolStripMenuItem RedoMenuItem2;

        private ToolStripMenuItem SelectAllMenuItem;

        private ToolStripMenuItem ShowStatusMenuItem;

        private ToolStripMenuItem FullScreenMenuItem;

        private ToolStripMenuItem CompactMenuItem;

        private ToolStripSeparator ViewSeparatorFive;

        private ToolStripMenuItem ChartMenuItem;

        private ToolStripMenuItem NextCellItem;

        private ToolStripMenuItem FilterMenuItem;

        private ToolStripMenuItem SortMenuItem;

        public ContextMenuStrip ColumnContextMenu2;

        private SplitContainer MainSplitter;

        private SplitContainer SideSplitter;

        private ToolStripSeparator ToolsSeparator;

        private ToolStripMenuItem BudgetMenuItem;

        private Panel FilterPanelBox;

        public CategoryGridView MainGrid;

        public ComboBox AccountCombo;

        private ComboBox CategoryCombo;

        private ComboBox PeriodCombo;

        private Label MeasureLabel;

        private DataGridViewTextBoxColumn FilterDateColumn;

        private DataGridViewTextBoxColumn FilterAmountColumn;

        private DataGridViewTextBoxColumn FilterNoteColumn;

        private DataGridViewTextBoxColumn FilterTypeColumn;

        private DataGridViewTextBoxColumn FilterTagColumn;

        private DataGridViewTextBoxColumn ReportDateColumn;

        private DataGridViewTextBoxColumn ReportAmountColumn;

        private DataGridViewTextBoxColumn ReportNoteColumn;

        private DataGridViewTextBoxColumn ReportTotalColumn;

        private ToolStripMenuItem ExportMenuItem2;

        public ToolStripMenuItem PrintMenuItem;

        public ContextMenuStrip ChartContextMenu;

        private ToolStripMenuItem AddEntryItem;

        private ToolStripMenuItem AboutMenuItem2;

        private ToolStripMenuItem FilterItem;

        public ContextMenuStrip CategoryContextMenu;

        public ToolStripMenuItem TransferNewMenuItem;

        public ToolStripMenuItem TransferDeleteMenuItem;

        public ToolStripMenuItem TransferEditMenuItem;

        public ToolStripMenuItem TransferCopyMenuItem;

        private ToolStripSeparator TransferSeparator;

        private DataGridViewCheckBoxColumn TransferSelectColumn;

        private DataGridViewTextBoxColumn TransferDateColumn;

        private DataGridViewTextBoxColumn TransferFromColumn;

        private DataGridViewTextBoxColumn TransferToColumn;

        private DataGridViewComboBoxColumn TransferKindColumn;

        private DataGridViewTextBoxColumn TransferAmountColumn;

        public OpenFileDialog OpenDialog;

        private ToolStripMenuItem CloseMenuItem;

        private ToolStripMenuItem ClearFilterItem;

        private ToolStripMenuItem AddTransferItem;

        private ToolStripSeparator HelpSeparatorOne;

        private ToolStripSeparator HelpSeparatorTwo;

        private TabPage TransferTab;

        public CategoryGridView TransferPicker;

        private ContextMenuStrip CategoryContextMenu2;

        private ToolStripMenuItem CategoryEditMenuItem;

        private ToolStripMenuItem CategoryCopyMenuItem;

        private ToolStripMenuItem CategoryMoveMenuItem;

        private ToolStripMenuItem CategoryRenameMenuItem;

        private ToolStripSeparator CategorySeparator;

        private ContextMenuStrip MonthContextMenu;

        private DataGridViewCheckBoxColumn MonthSelectColumn;

        private DataGridViewTextBoxColumn MonthDateColumn;

        private DataGridViewTextBoxColumn MonthIncomeColumn;

        private DataGridViewTextBoxColumn MonthExpenseColumn;

        private DataGridViewTextBoxColumn MonthBalanceColumn;

        private DataGridViewTextBoxColumn MonthNoteColumn;

        private TabPage GraphTab;

        private ContextMenuStrip EntryContextMenu;

        private ToolStripMenuItem EntryNewMenuItem;

        private ToolStripMenuItem EntryDeleteMenuItem;

        private ToolStripSeparator EntrySeparator;

        private ToolStripMenuItem EntryEditMenuItem;

        private ToolStripMenuItem EntryCopyMenuItem;

        private ToolStripMenuItem EntryPasteMenuItem;

        private ToolStripMenuItem EntryMoveMenuItem;

        private ContextMenuStrip PatternContextMenu;

        private ToolStripMenuItem PatternNewMenuItem;

        private ToolStripMenuItem PatternDeleteMenuItem;

        private ToolStripSeparator PatternSeparator;

        private ToolStripMenuItem PatternEditMenuItem;

        private ToolStripMenuItem PatternCopyMenuItem;

        private ContextMenuStrip ItemContextMenu;

        private ToolStripMenuItem ItemNewMenuItem;

        private ContextMenuStrip ItemListContextMenu;

        private ToolStripMenuItem ItemDeleteMenuItem;

        private ToolStripMenuItem ItemEditMenuItem;

        private ToolStripMenuItem ItemCopyMenuItem;

        private ToolStripMenuItem EditMenuItem2;

        private ToolStripMenuItem ItemRenameMenuItem;

        private ToolStripMenuItem ItemSortMenuItem;

        private TabControl MainTabControl;

        private ChartCanvas AccountTabPanel;

        private ChartCanvas CategoryTabPanel;

        private ChartCanvas ReportTabPanel;

        public ComboBox FromMonthCombo;

        public ComboBox IntervalCombo;

        public ComboBox DayCombo;

        private CheckBox BudgetCheck;

        private CheckBox CumulativeCheck;

        private CheckedListBox ItemCheckList;

        private Label YearLabel;

        private Label MonthLabel;

        private Label DayLabel;

        private DataGridViewTextBoxColumn ItemNameColumn;

        private DataGridViewTextBoxColumn ItemCodeColumn;

        private DataGridViewTextBoxColumn ItemKindColumn;

        private DataGridViewTextBoxColumn ItemOrderColumn;

        private DataGridViewTextBoxColumn ItemNoteColumn;

        private CheckBox ShowBaselineCheck;

        private CheckBox ShowArchivedCheck;

        private DataGridViewTextBoxColumn AccountNameColumn;

        private DataGridViewTextBoxColumn AccountCodeColumn;

        private DataGridViewComboBoxColumn AccountKindColumn;

        private DataGridViewTextBoxColumn AccountOrderColumn;

        private DataGridViewTextBoxColumn AccountNoteColumn;

        private DataGridViewComboBoxColumn AccountTypeColumn;

        private CheckBox ShowDetailCheck;

        private Label RoundingLabel;

        private CheckBox CumulativeCheck2;

        public ComboBox MainCategoryCombo;

        public ComboBox StartMonthCombo;

        public ComboBox PeriodCombo2;

        public ComboBox EndYearCombo;

        private CheckBox ShowMarkersCheck;

        public ComboBox EndMonthCombo;

        public ComboBox EndDayCombo;

        public ComboBox CompareYearCombo;

        public ComboBox CompareMonthCombo;

        private Label CompareLabel;

        public ComboBox CompareDayCombo;

        public ComboBox EndMonthCombo2;

        private Label FilterMonthLabel;

        private Label FilterDayLabel;

        private Label FilterTypeLabel;

        private Label FilterNameLabel;

        public MainForm()
        {
            InitializeComponent();
        }
    }
}
