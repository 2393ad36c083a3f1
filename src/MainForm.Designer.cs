using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Kakeibo
{
    public partial class MainForm : Form
    {
        #region "Designer generated code "
        private void InitializeComponent() {
            Components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle13 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle14 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle15 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle16 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle17 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle18 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle19 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle20 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle21 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle22 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle23 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle24 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle25 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle26 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle27 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle28 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle29 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle30 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle31 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle32 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle33 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle34 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle35 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle36 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle37 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle38 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle39 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            DayContextMenu = new ContextMenuStrip(Components);
            DeleteMenuItem2 = new ToolStripMenuItem();
            ClearMenuItem = new ToolStripMenuItem();
            ViewSeparatorOne = new ToolStripSeparator();
            EditMenuItem2 = new ToolStripMenuItem();
            CopyMenuItem = new ToolStripMenuItem();
            SaveMenuItem = new ToolStripMenuItem();
            DeleteRowsMenuItem = new ToolStripMenuItem();
            SelectAllMenuItem = new ToolStripMenuItem();
            ViewSeparatorTwo = new ToolStripSeparator();
            CompactMenuItem = new ToolStripMenuItem();
            FullScreenMenuItem = new ToolStripMenuItem();
            HelpMenuItem = new ToolStripMenuItem();
            ColumnContextMenu = new ContextMenuStrip(Components);
            ExitMenuItem = new ToolStripMenuItem();
            UndoMenuItem = new ToolStripMenuItem();
            ReportMenuItem = new ToolStripMenuItem();
            RowContextMenu = new ContextMenuStrip(Components);
            SaveAsMenuItem = new ToolStripMenuItem();
            EditMenuItem = new ToolStripMenuItem();
            CutMenuItem = new ToolStripMenuItem();
            CategoryMenu = new ContextMenuStrip(Components);
            NewEntryMenuItem = new ToolStripMenuItem();
            AboutMenuItem = new ToolStripMenuItem();
            CloseMenuItem = new ToolStripMenuItem();
            ExitMenuItem2 = new ToolStripMenuItem();
            ToolsSeparator = new ToolStripSeparator();
            BudgetMenuItem = new ToolStripMenuItem();
            ExportMenuItem2 = new ToolStripMenuItem();
            MainMenu = new MenuStrip();
            CopyMenuItem2 = new ToolStripMenuItem();
            AccountContextMenu = new ContextMenuStrip(Components);
            AccountNewMenuItem = new ToolStripMenuItem();
            AccountDeleteMenuItem = new ToolStripMenuItem();
            AccountRenameMenuItem = new ToolStripMenuItem();
            AccountMenuItem = new ToolStripMenuItem();
            ImportMenuItem = new ToolStripMenuItem();
            ViewSeparatorThree = new ToolStripSeparator();
            ChartMenuItem = new ToolStripMenuItem();
            NextCellItem = new ToolStripMenuItem();
            ViewSeparatorFour = new ToolStripSeparator();
            ExportMenuItem = new ToolStripMenuItem();
            CopyMenuItem3 = new ToolStripMenuItem();
            FindNextItem = new ToolStripMenuItem();
            PrintMenuItem = new ToolStripMenuItem();
            ChartContextMenu = new ContextMenuStrip(Components);
            AddTransferItem = new ToolStripMenuItem();
            AddEntryItem = new ToolStripMenuItem();
            HelpSeparatorOne = new ToolStripSeparator();
            AboutMenuItem2 = new ToolStripMenuItem();
            ItemCopyMenuItem = new ToolStripMenuItem();
            ItemEditMenuItem = new ToolStripMenuItem();
            HelpSeparatorTwo = new ToolStripSeparator();
            FilterItem = new ToolStripMenuItem();
            ClearFilterItem = new ToolStripMenuItem();
            CategorySeparator = new ToolStripSeparator();
            CategoryMoveMenuItem = new ToolStripMenuItem();
            CategoryRenameMenuItem = new ToolStripMenuItem();
            RedoMenuItem = new ToolStripMenuItem();
            AccountMenu = new ContextMenuStrip(Components);
            DeleteMenuItem = new ToolStripMenuItem();
            RedoMenuItem2 = new ToolStripMenuItem();
            CategoryDeleteMenuItem = new ToolStripMenuItem();
            StatusBar = new StatusStrip();
            StatusLabel = new ToolStripStatusLabel();
            GridContextMenu = new ContextMenuStrip(Components);
            SidePanel = new Panel();
            ViewSelector = new ConfigTabControl();
            ReportTab = new TabPage();
            MoneyGrid = new BufferedGridView();
            EntryContextMenu = new ContextMenuStrip(Components);
            EntryNewMenuItem = new ToolStripMenuItem();
            EntryDeleteMenuItem = new ToolStripMenuItem();
            EntrySeparator = new ToolStripSeparator();
            EntryEditMenuItem = new ToolStripMenuItem();
            EntryCopyMenuItem = new ToolStripMenuItem();
            EntryPasteMenuItem = new ToolStripMenuItem();
            EntryMoveMenuItem = new ToolStripMenuItem();
            ItemRenameMenuItem = new ToolStripMenuItem();
            LedgerTab = new TabPage();
            CalendarGrid = new CalendarGrid();
            PatternContextMenu = new ContextMenuStrip(Components);
            PatternNewMenuItem = new ToolStripMenuItem();
            PatternDeleteMenuItem = new ToolStripMenuItem();
            PatternSeparator = new ToolStripSeparator();
            PatternEditMenuItem = new ToolStripMenuItem();
            PatternCopyMenuItem = new ToolStripMenuItem();
            ItemSortMenuItem = new ToolStripMenuItem();
            SettingsTab = new TabPage();
            MeasureLabel = new Label();
            MainGrid = new CategoryGridView();
            ItemContextMenu = new ContextMenuStrip(Components);
            ItemNewMenuItem = new ToolStripMenuItem();
            FilterPanelBox = new Panel();
            MonthLabel = new Label();
            YearLabel = new Label();
            PeriodCombo = new ComboBox();
            CategoryCombo = new ComboBox();
            AccountCombo = new ComboBox();
            GraphTab = new TabPage();
            MainTabControl = new System.Windows.Forms.TabControl();
            AccountTabPanel = new ChartCanvas();
            ItemListContextMenu = new ContextMenuStrip(Components);
            ItemDeleteMenuItem = new ToolStripMenuItem();
            FilterMonthLabel = new Label();
            FilterDayLabel = new Label();
            CompareDayCombo = new ComboBox();
            FromMonthCombo = new ComboBox();
            ShowArchivedCheck = new CheckBox();
            ShowMarkersCheck = new CheckBox();
            ShowBaselineCheck = new CheckBox();
            DayLabel = new Label();
            ItemCheckList = new CheckedListBox();
            BudgetCheck = new CheckBox();
            CumulativeCheck = new CheckBox();
            DayCombo = new ComboBox();
            IntervalCombo = new ComboBox();
            CategoryTabPanel = new ChartCanvas();
            EndMonthCombo2 = new ComboBox();
            StartMonthCombo = new ComboBox();
            FilterTypeLabel = new Label();
            FilterNameLabel = new Label();
            EndYearCombo = new ComboBox();
            ShowDetailCheck = new CheckBox();
            RoundingLabel = new Label();
            CumulativeCheck2 = new CheckBox();
            MainCategoryCombo = new ComboBox();
            PeriodCombo2 = new ComboBox();
            ReportTabPanel = new ChartCanvas();
            CompareLabel = new Label();
            EndMonthCombo = new ComboBox();
            EndDayCombo = new ComboBox();
            CompareYearCombo = new ComboBox();
            CompareMonthCombo = new ComboBox();
            MonthTab = new TabPage();
            MainSplitter = new System.Windows.Forms.SplitContainer();
            CategoryTree = new TreeView();
            CategoryContextMenu = new ContextMenuStrip(Components);
            TransferNewMenuItem = new ToolStripMenuItem();
            TransferDeleteMenuItem = new ToolStripMenuItem();
            TransferEditMenuItem = new ToolStripMenuItem();
            TransferCopyMenuItem = new ToolStripMenuItem();
            CategoryGrid = new CategoryGridView();
            TransferSelectColumn = new DataGridViewCheckBoxColumn();
            TransferDateColumn = new DataGridViewTextBoxColumn();
            TransferFromColumn = new DataGridViewTextBoxColumn();
            TransferToColumn = new DataGridViewTextBoxColumn();
            TransferKindColumn = new DataGridViewComboBoxColumn();
            TransferAmountColumn = new DataGridViewTextBoxColumn();
            SummaryTab = new TabPage();
            SearchTextBox = new TextBox();
            SideSplitter = new System.Windows.Forms.SplitContainer();
            AddInfoList = new ListBox();
            PrimaryPicker = new CategoryGridView();
            MonthSelectColumn = new DataGridViewCheckBoxColumn();
            MonthDateColumn = new DataGridViewTextBoxColumn();
            MonthIncomeColumn = new DataGridViewTextBoxColumn();
            MonthExpenseColumn = new DataGridViewTextBoxColumn();
            MonthBalanceColumn = new DataGridViewTextBoxColumn();
            ItemNameColumn = new DataGridViewTextBoxColumn();
            TransferTab = new TabPage();
            TransferPicker = new CategoryGridView();
            ItemCodeColumn = new DataGridViewTextBoxColumn();
            ItemKindColumn = new DataGridViewTextBoxColumn();
            AccountKindColumn = new DataGridViewComboBoxColumn();
            ItemOrderColumn = new DataGridViewTextBoxColumn();
            ItemNoteColumn = new DataGridViewTextBoxColumn();
            AccountTypeColumn = new DataGridViewComboBoxColumn();
            CategoryContextMenu2 = new ContextMenuStrip(Components);
            CategoryEditMenuItem = new ToolStripMenuItem();
            CategoryCopyMenuItem = new ToolStripMenuItem();
            SaveDialog = new SaveFileDialog();
            ShowStatusMenuItem = new ToolStripMenuItem();
            ViewSeparatorFive = new ToolStripSeparator();
            ColumnContextMenu2 = new ContextMenuStrip(Components);
            FilterMenuItem = new ToolStripMenuItem();
            SortMenuItem = new ToolStripMenuItem();
            OpenDialog = new OpenFileDialog();
            TransferSeparator = new ToolStripSeparator();
            MonthContextMenu = new ContextMenuStrip(Components);
            AccountNameColumn = new DataGridViewTextBoxColumn();
            AccountCodeColumn = new DataGridViewTextBoxColumn();
            AccountOrderColumn = new DataGridViewTextBoxColumn();
            AccountNoteColumn = new DataGridViewTextBoxColumn();
            MonthNoteColumn = new DataGridViewTextBoxColumn();
            FilterAmountColumn = new DataGridViewTextBoxColumn();
            FilterNoteColumn = new DataGridViewTextBoxColumn();
            FilterTypeColumn = new DataGridViewTextBoxColumn();
            FilterTagColumn = new DataGridViewTextBoxColumn();
            ReportDateColumn = new DataGridViewTextBoxColumn();
            ReportAmountColumn = new DataGridViewTextBoxColumn();
            ReportNoteColumn = new DataGridViewTextBoxColumn();
            ReportTotalColumn = new DataGridViewTextBoxColumn();
            FilterDateColumn = new DataGridViewTextBoxColumn();
            ColumnDate = new DataGridViewTextBoxColumn();
            ColumnAmount = new DataGridViewTextBoxColumn();
            ColumnNote = new DataGridViewTextBoxColumn();
            ColumnBalance = new DataGridViewTextBoxColumn();
            DateColumn = new DataGridViewTextBoxColumn();
            AmountColumn = new DataGridViewTextBoxColumn();
            NoteColumn = new DataGridViewTextBoxColumn();
            DayContextMenu.SuspendLayout();
            ColumnContextMenu.SuspendLayout();
            RowContextMenu.SuspendLayout();
            CategoryMenu.SuspendLayout();
            MainMenu.SuspendLayout();
            AccountContextMenu.SuspendLayout();
            ChartContextMenu.SuspendLayout();
            AccountMenu.SuspendLayout();
            StatusBar.SuspendLayout();
            SidePanel.SuspendLayout();
            ViewSelector.SuspendLayout();
            ReportTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MoneyGrid).BeginInit();
            EntryContextMenu.SuspendLayout();
            LedgerTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CalendarGrid).BeginInit();
            PatternContextMenu.SuspendLayout();
            SettingsTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MainGrid).BeginInit();
            ItemContextMenu.SuspendLayout();
            FilterPanelBox.SuspendLayout();
            GraphTab.SuspendLayout();
            MainTabControl.SuspendLayout();
            AccountTabPanel.SuspendLayout();
            ItemListContextMenu.SuspendLayout();
            CategoryTabPanel.SuspendLayout();
            ReportTabPanel.SuspendLayout();
            MonthTab.SuspendLayout();
            MainSplitter.Panel1.SuspendLayout();
            MainSplitter.Panel2.SuspendLayout();
            MainSplitter.SuspendLayout();
            CategoryContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CategoryGrid).BeginInit();
            SummaryTab.SuspendLayout();
            SideSplitter.Panel1.SuspendLayout();
            SideSplitter.Panel2.SuspendLayout();
            SideSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PrimaryPicker).BeginInit();
            TransferTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TransferPicker).BeginInit();
            CategoryContextMenu2.SuspendLayout();
            ColumnContextMenu2.SuspendLayout();
            SuspendLayout();
            // 
            // DayContextMenu
            // 
            DayContextMenu.Items.AddRange(new ToolStripItem[] { DeleteMenuItem2, ClearMenuItem, ViewSeparatorOne, EditMenuItem2, CopyMenuItem, SaveMenuItem, DeleteRowsMenuItem, SelectAllMenuItem, ViewSeparatorTwo, CompactMenuItem, FullScreenMenuItem });
            DayContextMenu.Name = "contextMenuStrip1";
            DayContextMenu.OwnerItem = HelpMenuItem;
            DayContextMenu.RenderMode = ToolStripRenderMode.System;
            DayContextMenu.ShowImageMargin = false;
            DayContextMenu.Size = new Size(146, 214);
            DayContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnSecondMenuOpening);
            DayContextMenu.Closing += new ToolStripDropDownClosingEventHandler(OnSecondDropDownClosing);
            // 
            // DeleteMenuItem2
            // 
            DeleteMenuItem2.Name = "MainMenuItem元に戻す";
            DeleteMenuItem2.Size = new Size(145, 22);
            DeleteMenuItem2.Text = "元に戻す(&Z)";
            DeleteMenuItem2.Click += new EventHandler(OnUndoClick);
            // 
            // ClearMenuItem
            // 
            ClearMenuItem.Name = "MainMenuItem未入力にする";
            ClearMenuItem.Size = new Size(145, 22);
            ClearMenuItem.Text = "未入力にする(&U)";
            ClearMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // ViewSeparatorOne
            // 
            ViewSeparatorOne.Name = "toolStripSeparator1";
            ViewSeparatorOne.Size = new Size(142, 6);
            // 
            // EditMenuItem2
            // 
            EditMenuItem2.Name = "MainMenuItem切り取り";
            EditMenuItem2.Size = new Size(145, 22);
            EditMenuItem2.Text = "切り取り(&X)";
            EditMenuItem2.Click += new EventHandler(CutClick);
            // 
            // CopyMenuItem
            // 
            CopyMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            CopyMenuItem.Name = "MainMenuItemコピー";
            CopyMenuItem.Size = new Size(145, 22);
            CopyMenuItem.Text = "コピー(&C)";
            CopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // SaveMenuItem
            // 
            SaveMenuItem.Name = "MainMenuItem貼り付け";
            SaveMenuItem.Size = new Size(145, 22);
            SaveMenuItem.Text = "貼り付け(&P)";
            SaveMenuItem.Click += new EventHandler(PasteClick);
            // 
            // DeleteRowsMenuItem
            // 
            DeleteRowsMenuItem.Name = "MainMenuItem行削除";
            DeleteRowsMenuItem.Size = new Size(145, 22);
            DeleteRowsMenuItem.Text = "行削除(&D)";
            DeleteRowsMenuItem.Click += new EventHandler(DeleteRowsClick);
            // 
            // SelectAllMenuItem
            // 
            SelectAllMenuItem.Name = "MainMenuItem行挿入";
            SelectAllMenuItem.Size = new Size(145, 22);
            SelectAllMenuItem.Text = "行挿入(&I)";
            SelectAllMenuItem.Click += new EventHandler(InsertRowClick);
            // 
            // ViewSeparatorTwo
            // 
            ViewSeparatorTwo.Name = "toolStripSeparator2";
            ViewSeparatorTwo.Size = new Size(142, 6);
            // 
            // CompactMenuItem
            // 
            CompactMenuItem.Name = "MainMenuItem入力昇順にソート";
            CompactMenuItem.Size = new Size(145, 22);
            CompactMenuItem.Text = "入力昇順にソート(&A)";
            CompactMenuItem.Click += new EventHandler(SortEarlierClick);
            // 
            // FullScreenMenuItem
            // 
            FullScreenMenuItem.Name = "MainMenuItem入力降順にソート";
            FullScreenMenuItem.Size = new Size(145, 22);
            FullScreenMenuItem.Text = "入力降順にソート(&B)";
            FullScreenMenuItem.Click += new EventHandler(SortLaterClick);
            // 
            // HelpMenuItem
            // 
            HelpMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            HelpMenuItem.DropDown = DayContextMenu;
            HelpMenuItem.Name = "MainMenu編集";
            HelpMenuItem.Size = new Size(56, 20);
            HelpMenuItem.Text = "編集(&E)";
            // 
            // ColumnContextMenu
            // 
            ColumnContextMenu.Items.AddRange(new ToolStripItem[] { ExitMenuItem, UndoMenuItem, ReportMenuItem });
            ColumnContextMenu.Name = "cmsAddInfoList";
            ColumnContextMenu.RenderMode = ToolStripRenderMode.System;
            ColumnContextMenu.ShowImageMargin = false;
            ColumnContextMenu.ShowItemToolTips = false;
            ColumnContextMenu.Size = new Size(171, 70);
            // 
            // ExitMenuItem
            // 
            ExitMenuItem.Name = "ToolStripMenuItem新規列作成";
            ExitMenuItem.Size = new Size(170, 22);
            ExitMenuItem.Text = "新しい列を作る";
            ExitMenuItem.Click += new EventHandler(AddColumnClick);
            // 
            // UndoMenuItem
            // 
            UndoMenuItem.Enabled = false;
            UndoMenuItem.Name = "ToolStripMenuItem列削除";
            UndoMenuItem.Size = new Size(170, 22);
            UndoMenuItem.Text = "選択している列を削除する";
            UndoMenuItem.Click += new EventHandler(DeleteColumnClick);
            // 
            // ReportMenuItem
            // 
            ReportMenuItem.Enabled = false;
            ReportMenuItem.Name = "ToolStripMenuItem列名変更";
            ReportMenuItem.Size = new Size(170, 22);
            ReportMenuItem.Text = "列の名前を変更する";
            ReportMenuItem.Click += new EventHandler(RenameColumnClick);
            // 
            // RowContextMenu
            // 
            RowContextMenu.Items.AddRange(new ToolStripItem[] { SaveAsMenuItem, EditMenuItem });
            RowContextMenu.Name = "cmsAccountConfigSheet";
            RowContextMenu.RenderMode = ToolStripRenderMode.System;
            RowContextMenu.ShowImageMargin = false;
            RowContextMenu.ShowItemToolTips = false;
            RowContextMenu.Size = new Size(183, 48);
            // 
            // SaveAsMenuItem
            // 
            SaveAsMenuItem.Name = "ToolStripMenuItem新規口座作成";
            SaveAsMenuItem.Size = new Size(182, 22);
            SaveAsMenuItem.Text = "新しい口座を作る";
            SaveAsMenuItem.Click += new EventHandler(AddAccountClick);
            // 
            // EditMenuItem
            // 
            EditMenuItem.Name = "ToolStripMenuItem口座削除";
            EditMenuItem.Size = new Size(182, 22);
            EditMenuItem.Text = "選択している口座を削除する";
            EditMenuItem.Click += new EventHandler(DeleteAccountClick);
            // 
            // CutMenuItem
            // 
            CutMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            CutMenuItem.DropDown = CategoryMenu;
            CutMenuItem.Name = "MainMenuファイル";
            CutMenuItem.Size = new Size(66, 20);
            CutMenuItem.Text = "ファイル(&F)";
            // 
            // CategoryMenu
            // 
            CategoryMenu.Items.AddRange(new ToolStripItem[] { NewEntryMenuItem, AboutMenuItem, CloseMenuItem, ExitMenuItem2, ToolsSeparator, BudgetMenuItem, ExportMenuItem2 });
            CategoryMenu.Name = "cmsFile";
            CategoryMenu.OwnerItem = CutMenuItem;
            CategoryMenu.RenderMode = ToolStripRenderMode.System;
            CategoryMenu.ShowImageMargin = false;
            CategoryMenu.ShowItemToolTips = false;
            CategoryMenu.Size = new Size(153, 142);
            CategoryMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFirstMenuOpening);
            CategoryMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFirstDropDownClosing);
            // 
            // NewEntryMenuItem
            // 
            NewEntryMenuItem.Name = "MainMenuItem上書き保存";
            NewEntryMenuItem.Size = new Size(152, 22);
            NewEntryMenuItem.Text = "上書き保存(&S)";
            NewEntryMenuItem.Click += new EventHandler(HandleSaveMenuClick);
            // 
            // AboutMenuItem
            // 
            AboutMenuItem.Name = "MainMenuItem名前を付けて保存";
            AboutMenuItem.Size = new Size(152, 22);
            AboutMenuItem.Text = "名前を付けて保存(&A)";
            AboutMenuItem.Click += new EventHandler(HandleSaveAsClick);
            // 
            // CloseMenuItem
            // 
            CloseMenuItem.Name = "MainMenuItem保存して終了";
            CloseMenuItem.Size = new Size(152, 22);
            CloseMenuItem.Text = "保存して終了(&E)";
            CloseMenuItem.Click += new EventHandler(HandleCloseClick);
            // 
            // ExitMenuItem2
            // 
            ExitMenuItem2.Name = "MainMenuItem保存せず終了";
            ExitMenuItem2.Size = new Size(152, 22);
            ExitMenuItem2.Text = "保存せず終了(&B)";
            ExitMenuItem2.Click += new EventHandler(HandleExitClick);
            // 
            // ToolsSeparator
            // 
            ToolsSeparator.Name = "toolStripSeparator7";
            ToolsSeparator.Size = new Size(149, 6);
            // 
            // BudgetMenuItem
            // 
            BudgetMenuItem.Name = "MainMenuItemCSV形式で保存";
            BudgetMenuItem.Size = new Size(152, 22);
            BudgetMenuItem.Text = "CSV形式で保存(&C)";
            BudgetMenuItem.Click += new EventHandler(OnExportClick);
            // 
            // ExportMenuItem2
            // 
            ExportMenuItem2.Name = "MainMenuItemCSV形式を読込み";
            ExportMenuItem2.Size = new Size(152, 22);
            ExportMenuItem2.Text = "CSV形式を読込み(&R)";
            ExportMenuItem2.Click += new EventHandler(OnImportClick);
            // 
            // MainMenu
            // 
            MainMenu.BackColor = SystemColors.Control;
            MainMenu.BackgroundImageLayout = ImageLayout.None;
            MainMenu.Items.AddRange(new ToolStripItem[] { CutMenuItem, HelpMenuItem, CopyMenuItem2, PrintMenuItem, RedoMenuItem });
            MainMenu.Location = new Point(0, 0);
            MainMenu.Name = "MainMenu";
            MainMenu.Padding = new Padding(7, 2, 0, 2);
            MainMenu.RenderMode = ToolStripRenderMode.System;
            MainMenu.Size = new Size(632, 24);
            MainMenu.TabIndex = 3;
            MainMenu.Text = "menuStrip1";
            // 
            // CopyMenuItem2
            // 
            CopyMenuItem2.DropDown = AccountContextMenu;
            CopyMenuItem2.Name = "MainMenu移動";
            CopyMenuItem2.Size = new Size(56, 20);
            CopyMenuItem2.Text = "移動(&J)";
            // 
            // AccountContextMenu
            // 
            AccountContextMenu.Items.AddRange(new ToolStripItem[] { AccountNewMenuItem, AccountDeleteMenuItem, AccountRenameMenuItem, AccountMenuItem, ImportMenuItem, ViewSeparatorThree, ChartMenuItem, NextCellItem, ViewSeparatorFour, ExportMenuItem, CopyMenuItem3, FindNextItem });
            AccountContextMenu.Name = "cmsSearch";
            AccountContextMenu.OwnerItem = CopyMenuItem2;
            AccountContextMenu.RenderMode = ToolStripRenderMode.System;
            AccountContextMenu.ShowImageMargin = false;
            AccountContextMenu.ShowItemToolTips = false;
            AccountContextMenu.Size = new Size(173, 236);
            AccountContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnThirdMenuOpening);
            AccountContextMenu.Closing += new ToolStripDropDownClosingEventHandler(OnThirdDropDownClosing);
            // 
            // AccountNewMenuItem
            // 
            AccountNewMenuItem.Name = "MainMenuItem前の日に移動";
            AccountNewMenuItem.Size = new Size(172, 22);
            AccountNewMenuItem.Text = "前の日に移動(&B)";
            AccountNewMenuItem.Click += new EventHandler(PrevDayClick);
            // 
            // AccountDeleteMenuItem
            // 
            AccountDeleteMenuItem.Name = "MainMenuItem次の日に移動";
            AccountDeleteMenuItem.Size = new Size(172, 22);
            AccountDeleteMenuItem.Text = "次の日に移動(&N)";
            AccountDeleteMenuItem.Click += new EventHandler(NextDayClick);
            // 
            // AccountRenameMenuItem
            // 
            AccountRenameMenuItem.Name = "MainMenuItem前の月初めに移動";
            AccountRenameMenuItem.Size = new Size(172, 22);
            AccountRenameMenuItem.Text = "前の月初めに移動(&V)";
            AccountRenameMenuItem.Click += new EventHandler(GoPreviousMonth);
            // 
            // AccountMenuItem
            // 
            AccountMenuItem.Name = "MainMenuItem次の月初めに移動";
            AccountMenuItem.Size = new Size(172, 22);
            AccountMenuItem.Text = "次の月初めに移動(&M)";
            AccountMenuItem.Click += new EventHandler(GoNextMonth);
            // 
            // ImportMenuItem
            // 
            ImportMenuItem.Name = "MainMenuItem今日に移動";
            ImportMenuItem.Size = new Size(172, 22);
            ImportMenuItem.Text = "今日に移動(&T)";
            ImportMenuItem.Click += new EventHandler(GoToToday);
            // 
            // ViewSeparatorThree
            // 
            ViewSeparatorThree.Name = "toolStripSeparator3";
            ViewSeparatorThree.Size = new Size(169, 6);
            // 
            // ChartMenuItem
            // 
            ChartMenuItem.Name = "MainMenuItem前の未入力セルに移動";
            ChartMenuItem.Size = new Size(172, 22);
            ChartMenuItem.Text = "前の未入力セルに移動(&A)";
            ChartMenuItem.Click += new EventHandler(SelectPreviousCell);
            // 
            // NextCellItem
            // 
            NextCellItem.Name = "MainMenuItem次の未入力セルに移動";
            NextCellItem.Size = new Size(172, 22);
            NextCellItem.Text = "次の未入力セルに移動(&B)";
            NextCellItem.Click += new EventHandler(SelectNextCell);
            // 
            // ViewSeparatorFour
            // 
            ViewSeparatorFour.Name = "toolStripSeparator4";
            ViewSeparatorFour.Size = new Size(169, 6);
            // 
            // ExportMenuItem
            // 
            ExportMenuItem.Name = "MainMenuItem検索";
            ExportMenuItem.Size = new Size(172, 22);
            ExportMenuItem.Text = "検索(&F)";
            ExportMenuItem.Click += new EventHandler(ShowSearchPanel);
            // 
            // CopyMenuItem3
            // 
            CopyMenuItem3.Name = "MainMenuItem上検索";
            CopyMenuItem3.Size = new Size(172, 22);
            CopyMenuItem3.Text = "上検索(&G)";
            CopyMenuItem3.Click += new EventHandler(FindPrevious);
            // 
            // FindNextItem
            // 
            FindNextItem.Name = "MainMenuItem下検索";
            FindNextItem.Size = new Size(172, 22);
            FindNextItem.Text = "下検索(H)";
            FindNextItem.Click += new EventHandler(FindNextHandler);
            // 
            // PrintMenuItem
            // 
            PrintMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            PrintMenuItem.DropDown = ChartContextMenu;
            PrintMenuItem.Name = "MainMenuツール";
            PrintMenuItem.Size = new Size(61, 20);
            PrintMenuItem.Text = "ツール(&T)";
            // 
            // ChartContextMenu
            // 
            ChartContextMenu.Items.AddRange(new ToolStripItem[] { AddTransferItem, AddEntryItem, HelpSeparatorOne, AboutMenuItem2, ItemCopyMenuItem, ItemEditMenuItem, HelpSeparatorTwo, FilterItem, ClearFilterItem, CategorySeparator, CategoryMoveMenuItem, CategoryRenameMenuItem });
            ChartContextMenu.Name = "cmsTool";
            ChartContextMenu.OwnerItem = PrintMenuItem;
            ChartContextMenu.RenderMode = ToolStripRenderMode.System;
            ChartContextMenu.ShowImageMargin = false;
            ChartContextMenu.Size = new Size(142, 220);
            ChartContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFourthMenuOpening);
            ChartContextMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFourthDropDownClosing);
            // 
            // AddTransferItem
            // 
            AddTransferItem.Name = "MainMenuItem口座間移動";
            AddTransferItem.Size = new Size(141, 22);
            AddTransferItem.Text = "口座間移動(&M)";
            AddTransferItem.Click += new EventHandler(AddTransferEntries);
            // 
            // AddEntryItem
            // 
            AddEntryItem.Name = "MainMenuItem残高調整";
            AddEntryItem.Size = new Size(141, 22);
            AddEntryItem.Text = "残高調整(&A)";
            AddEntryItem.Click += new EventHandler(AddEntry);
            // 
            // HelpSeparatorOne
            // 
            HelpSeparatorOne.Name = "toolStripSeparator8";
            HelpSeparatorOne.Size = new Size(138, 6);
            // 
            // AboutMenuItem2
            // 
            AboutMenuItem2.Name = "MainMenuItem合計計算";
            AboutMenuItem2.Size = new Size(141, 22);
            AboutMenuItem2.Text = "合計計算(&S)";
            AboutMenuItem2.Click += new EventHandler(ShowSelectionTotal);
            // 
            // ItemCopyMenuItem
            // 
            ItemCopyMenuItem.Name = "MainMenuItem消費税計算";
            ItemCopyMenuItem.Size = new Size(141, 22);
            ItemCopyMenuItem.Text = "消費税計算(&Z)";
            ItemCopyMenuItem.Click += new EventHandler(ApplyConsumptionTax);
            // 
            // ItemEditMenuItem
            // 
            ItemEditMenuItem.Name = "MainMenuItem今回収支リセット";
            ItemEditMenuItem.Size = new Size(141, 22);
            ItemEditMenuItem.Text = "今回収支リセット(&R)";
            ItemEditMenuItem.Click += new EventHandler(AssignNewestTick);
            // 
            // HelpSeparatorTwo
            // 
            HelpSeparatorTwo.Name = "toolStripSeparator9";
            HelpSeparatorTwo.Size = new Size(138, 6);
            // 
            // FilterItem
            // 
            FilterItem.Name = "MainMenuItemフィルタ適用";
            FilterItem.Size = new Size(141, 22);
            FilterItem.Text = "フィルタ適用(&F)";
            FilterItem.Click += new EventHandler(ApplyFilter);
            // 
            // ClearFilterItem
            // 
            ClearFilterItem.Name = "MainMenuItemフィルタ解除";
            ClearFilterItem.Size = new Size(141, 22);
            ClearFilterItem.Text = "フィルタ解除(&C)";
            ClearFilterItem.Click += new EventHandler(ClearFilter);
            // 
            // CategorySeparator
            // 
            CategorySeparator.Name = "toolStripSeparator10";
            CategorySeparator.Size = new Size(138, 6);
            // 
            // CategoryMoveMenuItem
            // 
            CategoryMoveMenuItem.Name = "MainMenuItemパターン入力";
            CategoryMoveMenuItem.Size = new Size(141, 22);
            CategoryMoveMenuItem.Text = "パターン入力(&P)";
            CategoryMoveMenuItem.Click += new EventHandler(ShowInputPatternMenu);
            // 
            // CategoryRenameMenuItem
            // 
            CategoryRenameMenuItem.Name = "MainMenuItemパターン登録";
            CategoryRenameMenuItem.Size = new Size(141, 22);
            CategoryRenameMenuItem.Text = "パターン登録(&T)";
            CategoryRenameMenuItem.Click += new EventHandler(AddSelectedRowsToPatternClick);
            // 
            // RedoMenuItem
            // 
            RedoMenuItem.DropDown = AccountMenu;
            RedoMenuItem.Name = "MainMenuその他";
            RedoMenuItem.Size = new Size(64, 20);
            RedoMenuItem.Text = "その他(&O)";
            // 
            // AccountMenu
            // 
            AccountMenu.AutoSize = false;
            AccountMenu.Items.AddRange(new ToolStripItem[] { DeleteMenuItem, RedoMenuItem2, CategoryDeleteMenuItem });
            AccountMenu.Name = "cmsEtc";
            AccountMenu.OwnerItem = RedoMenuItem;
            AccountMenu.RenderMode = ToolStripRenderMode.System;
            AccountMenu.ShowImageMargin = false;
            AccountMenu.ShowItemToolTips = false;
            AccountMenu.Size = new Size(131, 92);
            AccountMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFifthMenuOpening);
            AccountMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFifthDropDownClosing);
            // 
            // DeleteMenuItem
            // 
            DeleteMenuItem.Name = "MainMenuItem設定";
            DeleteMenuItem.Size = new Size(130, 22);
            DeleteMenuItem.Text = "設定(&E)";
            DeleteMenuItem.Click += new EventHandler(ShowSettingsDialogClick);
            // 
            // RedoMenuItem2
            // 
            RedoMenuItem2.Name = "MainMenuItemヘルプ";
            RedoMenuItem2.Size = new Size(130, 22);
            RedoMenuItem2.Text = "ヘルプ(&H)";
            RedoMenuItem2.Click += new EventHandler(ShowHelpClick);
            // 
            // CategoryDeleteMenuItem
            // 
            CategoryDeleteMenuItem.Name = "MainMenuItemバージョン情報";
            CategoryDeleteMenuItem.Size = new Size(130, 22);
            CategoryDeleteMenuItem.Text = "バージョン情報(&V)";
            CategoryDeleteMenuItem.Click += new EventHandler(ShowVersionInfoClick);
            // 
            // StatusBar
            // 
            StatusBar.Items.AddRange(new ToolStripItem[] { StatusLabel });
            StatusBar.Location = new Point(0, 368);
            StatusBar.Name = "statusStrip1";
            StatusBar.Size = new Size(632, 22);
            StatusBar.TabIndex = 4;
            // 
            // StatusLabel
            // 
            StatusLabel.Name = "StatusLabel";
            StatusLabel.Overflow = ToolStripItemOverflow.Always;
            StatusLabel.Size = new Size(617, 17);
            StatusLabel.Spring = true;
            StatusLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // GridContextMenu
            // 
            GridContextMenu.Name = "contextMenuStrip1";
            GridContextMenu.Size = new Size(61, 4);
            // 
            // SidePanel
            // 
            SidePanel.Controls.Add(ViewSelector);
            SidePanel.Dock = DockStyle.Fill;
            SidePanel.Location = new Point(0, 24);
            SidePanel.Name = "panel1";
            SidePanel.Size = new Size(632, 344);
            SidePanel.TabIndex = 7;
            // 
            // ViewSelector
            // 
            ViewSelector.Controls.Add(ReportTab);
            ViewSelector.Controls.Add(LedgerTab);
            ViewSelector.Controls.Add(SettingsTab);
            ViewSelector.Controls.Add(GraphTab);
            ViewSelector.Controls.Add(MonthTab);
            ViewSelector.Controls.Add(SummaryTab);
            ViewSelector.Controls.Add(TransferTab);
            ViewSelector.Dock = DockStyle.Fill;
            ViewSelector.Location = new Point(0, 0);
            ViewSelector.Multiline = true;
            ViewSelector.Name = "MainTab";
            ViewSelector.Padding = new Point(0, 0);
            ViewSelector.SelectedIndex = 0;
            ViewSelector.Size = new Size(632, 344);
            ViewSelector.TabIndex = 0;
            ViewSelector.TabStop = false;
            ViewSelector.SelectedIndexChanged += new EventHandler(OnViewModeChanged);
            // 
            // ReportTab
            // 
            ReportTab.Controls.Add(MoneyGrid);
            ReportTab.ForeColor = SystemColors.ControlText;
            ReportTab.Location = new Point(4, 22);
            ReportTab.Name = "tabMoney";
            ReportTab.Padding = new Padding(1);
            ReportTab.Size = new Size(624, 318);
            ReportTab.TabIndex = 0;
            ReportTab.Text = "収支";
            ReportTab.UseVisualStyleBackColor = true;
            // 
            // MoneyGrid
            // 
            MoneyGrid.AllowUserToAddRows = false;
            MoneyGrid.AllowUserToDeleteRows = false;
            MoneyGrid.AllowUserToOrderColumns = true;
            MoneyGrid.AllowUserToResizeRows = false;
            MoneyGrid.BorderStyle = BorderStyle.None;
            MoneyGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            MoneyGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            MoneyGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            MoneyGrid.ContextMenuStrip = EntryContextMenu;
            MoneyGrid.Dock = DockStyle.Fill;
            MoneyGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            MoneyGrid.ImeMode = ImeMode.Disable;
            MoneyGrid.Location = new Point(1, 1);
            MoneyGrid.Name = "MoneySheet";
            MoneyGrid.RowHeadersVisible = false;
            MoneyGrid.RowTemplate.DefaultCellStyle.Font = new Font("MS UI Gothic", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            MoneyGrid.RowTemplate.Height = 12;
            MoneyGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MoneyGrid.ShowCellErrors = false;
            MoneyGrid.ShowCellToolTips = false;
            MoneyGrid.ShowEditingIcon = false;
            MoneyGrid.ShowRowErrors = false;
            MoneyGrid.Size = new Size(622, 316);
            MoneyGrid.TabIndex = 0;
            MoneyGrid.VirtualMode = true;
            MoneyGrid.Scroll += new ScrollEventHandler(HandleGridScroll);
            MoneyGrid.MouseDown += new MouseEventHandler(HandleGridRightClick);
            MoneyGrid.CellBeginEdit += new DataGridViewCellCancelEventHandler(HandleCellBeginEdit);
            MoneyGrid.CellLeave += new DataGridViewCellEventHandler(CommitCellEdit);
            MoneyGrid.CellDoubleClick += new DataGridViewCellEventHandler(HandleCellClick);
            MoneyGrid.CellValueNeeded += new DataGridViewCellValueEventHandler(HandleCellValueNeeded);
            MoneyGrid.PreviewKeyDown += new PreviewKeyDownEventHandler(OnGridPreviewKeyDown);
            MoneyGrid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(HandleColumnReordered);
            MoneyGrid.CellEndEdit += new DataGridViewCellEventHandler(CommitMemoEdit);
            MoneyGrid.CellClick += new DataGridViewCellEventHandler(OnColumnHeaderClickSort);
            MoneyGrid.CellValuePushed += new DataGridViewCellValueEventHandler(HandleCellValuePushed);
            MoneyGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(HandleEditingControlShowing);
            MoneyGrid.KeyDown += new KeyEventHandler(OnMoneyGridKeyDown);
            MoneyGrid.CellEnter += new DataGridViewCellEventHandler(OnCellEnter);
            MoneyGrid.KeyPress += new KeyPressEventHandler(OnCellKeyPress);
            MoneyGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(HandleColumnWidthChanged);
            // 
            // EntryContextMenu
            // 
            EntryContextMenu.Items.AddRange(new ToolStripItem[] { EntryNewMenuItem, EntryDeleteMenuItem, EntrySeparator, EntryEditMenuItem, EntryCopyMenuItem, EntryPasteMenuItem, EntryMoveMenuItem, ItemRenameMenuItem });
            EntryContextMenu.Name = "cmsMoney";
            EntryContextMenu.RenderMode = ToolStripRenderMode.System;
            EntryContextMenu.ShowImageMargin = false;
            EntryContextMenu.ShowItemToolTips = false;
            EntryContextMenu.Size = new Size(144, 164);
            // 
            // EntryNewMenuItem
            // 
            EntryNewMenuItem.Name = "toolStripMoney0";
            EntryNewMenuItem.Size = new Size(143, 22);
            EntryNewMenuItem.Text = "toolStripMenuItem0";
            EntryNewMenuItem.Click += new EventHandler(OnUndoClick);
            // 
            // EntryDeleteMenuItem
            // 
            EntryDeleteMenuItem.Name = "toolStripMoney1";
            EntryDeleteMenuItem.Size = new Size(143, 22);
            EntryDeleteMenuItem.Text = "toolStripMenuItem1";
            EntryDeleteMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // EntrySeparator
            // 
            EntrySeparator.Name = "toolStripSeparator11";
            EntrySeparator.Size = new Size(140, 6);
            // 
            // EntryEditMenuItem
            // 
            EntryEditMenuItem.Name = "toolStripMoney2";
            EntryEditMenuItem.Size = new Size(143, 22);
            EntryEditMenuItem.Text = "toolStripMenuItem2";
            EntryEditMenuItem.Click += new EventHandler(CutClick);
            // 
            // EntryCopyMenuItem
            // 
            EntryCopyMenuItem.Name = "toolStripMoney3";
            EntryCopyMenuItem.Size = new Size(143, 22);
            EntryCopyMenuItem.Text = "toolStripMenuItem3";
            EntryCopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // EntryPasteMenuItem
            // 
            EntryPasteMenuItem.Name = "toolStripMoney4";
            EntryPasteMenuItem.Size = new Size(143, 22);
            EntryPasteMenuItem.Text = "toolStripMenuItem4";
            EntryPasteMenuItem.Click += new EventHandler(PasteClick);
            // 
            // EntryMoveMenuItem
            // 
            EntryMoveMenuItem.Name = "toolStripMoney5";
            EntryMoveMenuItem.Size = new Size(143, 22);
            EntryMoveMenuItem.Text = "toolStripMenuItem5";
            EntryMoveMenuItem.Click += new EventHandler(DeleteRowsClick);
            // 
            // ItemRenameMenuItem
            // 
            ItemRenameMenuItem.Name = "toolStripMoney6";
            ItemRenameMenuItem.Size = new Size(143, 22);
            ItemRenameMenuItem.Text = "toolStripMenuItem6";
            ItemRenameMenuItem.Click += new EventHandler(InsertRowClick);
            // 
            // LedgerTab
            // 
            LedgerTab.Controls.Add(CalendarGrid);
            LedgerTab.Location = new Point(4, 22);
            LedgerTab.Name = "tabDiary";
            LedgerTab.Padding = new Padding(1);
            LedgerTab.Size = new Size(624, 318);
            LedgerTab.TabIndex = 4;
            LedgerTab.Text = "日記";
            LedgerTab.UseVisualStyleBackColor = true;
            // 
            // CalendarGrid
            // 
            CalendarGrid.AllowUserToAddRows = false;
            CalendarGrid.AllowUserToDeleteRows = false;
            CalendarGrid.AllowUserToOrderColumns = true;
            CalendarGrid.AllowUserToResizeRows = false;
            CalendarGrid.BorderStyle = BorderStyle.None;
            CalendarGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            CalendarGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            CalendarGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            CalendarGrid.ContextMenuStrip = PatternContextMenu;
            CalendarGrid.Dock = DockStyle.Fill;
            CalendarGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            CalendarGrid.ImeMode = ImeMode.Disable;
            CalendarGrid.Location = new Point(1, 1);
            CalendarGrid.Name = "DiarySheet";
            CalendarGrid.RowHeadersVisible = false;
            CalendarGrid.RowTemplate.Height = 21;
            CalendarGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            CalendarGrid.ShowCellErrors = false;
            CalendarGrid.ShowCellToolTips = false;
            CalendarGrid.ShowEditingIcon = false;
            CalendarGrid.ShowRowErrors = false;
            CalendarGrid.Size = new Size(622, 316);
            CalendarGrid.TabIndex = 0;
            CalendarGrid.VirtualMode = true;
            CalendarGrid.CellLeave += new DataGridViewCellEventHandler(OnEditCellLeaveStyle);
            CalendarGrid.CellDoubleClick += new DataGridViewCellEventHandler(OnCellClickNavigate);
            CalendarGrid.CellValueNeeded += new DataGridViewCellValueEventHandler(OnCellValueNeeded);
            CalendarGrid.ColumnDisplayIndexChanged += new DataGridViewColumnEventHandler(OnColumnDisplayIndexChanged);
            CalendarGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit);
            CalendarGrid.CellValuePushed += new DataGridViewCellValueEventHandler(OnCellValuePushed);
            CalendarGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnEditingControlShowing);
            CalendarGrid.KeyDown += new KeyEventHandler(OnCalendarGridKeyDown);
            CalendarGrid.CellEnter += new DataGridViewCellEventHandler(OnEditCellEnterStyle);
            CalendarGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnColumnWidthChanged);
            // 
            // PatternContextMenu
            // 
            PatternContextMenu.Items.AddRange(new ToolStripItem[] { PatternNewMenuItem, PatternDeleteMenuItem, PatternSeparator, PatternEditMenuItem, PatternCopyMenuItem, ItemSortMenuItem });
            PatternContextMenu.Name = "cmsDiary";
            PatternContextMenu.RenderMode = ToolStripRenderMode.System;
            PatternContextMenu.ShowImageMargin = false;
            PatternContextMenu.ShowItemToolTips = false;
            PatternContextMenu.Size = new Size(144, 120);
            // 
            // PatternNewMenuItem
            // 
            PatternNewMenuItem.Name = "toolStripDiary0";
            PatternNewMenuItem.Size = new Size(143, 22);
            PatternNewMenuItem.Text = "toolStripMenuItem0";
            PatternNewMenuItem.Click += new EventHandler(OnUndoClick);
            // 
            // PatternDeleteMenuItem
            // 
            PatternDeleteMenuItem.Name = "toolStripDiary1";
            PatternDeleteMenuItem.Size = new Size(143, 22);
            PatternDeleteMenuItem.Text = "toolStripMenuItem1";
            PatternDeleteMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // PatternSeparator
            // 
            PatternSeparator.Name = "toolStripSeparator12";
            PatternSeparator.Size = new Size(140, 6);
            // 
            // PatternEditMenuItem
            // 
            PatternEditMenuItem.Name = "toolStripDiary2";
            PatternEditMenuItem.Size = new Size(143, 22);
            PatternEditMenuItem.Text = "toolStripMenuItem2";
            PatternEditMenuItem.Click += new EventHandler(CutClick);
            // 
            // PatternCopyMenuItem
            // 
            PatternCopyMenuItem.Name = "toolStripDiary3";
            PatternCopyMenuItem.Size = new Size(143, 22);
            PatternCopyMenuItem.Text = "toolStripMenuItem3";
            PatternCopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // ItemSortMenuItem
            // 
            ItemSortMenuItem.Name = "toolStripDiary4";
            ItemSortMenuItem.Size = new Size(143, 22);
            ItemSortMenuItem.Text = "toolStripMenuItem4";
            ItemSortMenuItem.Click += new EventHandler(PasteClick);
            // 
            // SettingsTab
            // 
            SettingsTab.Controls.Add(MeasureLabel);
            SettingsTab.Controls.Add(MainGrid);
            SettingsTab.Controls.Add(FilterPanelBox);
            SettingsTab.Location = new Point(4, 22);
            SettingsTab.Name = "tabTotal";
            SettingsTab.Size = new Size(624, 318);
            SettingsTab.TabIndex = 3;
            SettingsTab.Text = "集計";
            SettingsTab.UseVisualStyleBackColor = true;
            // 
            // MeasureLabel
            // 
            MeasureLabel.AutoSize = true;
            MeasureLabel.Location = new Point(444, 95);
            MeasureLabel.Name = "ColumnAdjustLabel";
            MeasureLabel.Size = new Size(71, 13);
            MeasureLabel.TabIndex = 2;
            MeasureLabel.Text = "AdjustLabel";
            MeasureLabel.Visible = false;
            // 
            // MainGrid
            // 
            MainGrid.AllowUserToAddRows = false;
            MainGrid.AllowUserToDeleteRows = false;
            MainGrid.AllowUserToResizeColumns = false;
            MainGrid.AllowUserToResizeRows = false;
            MainGrid.BorderStyle = BorderStyle.None;
            MainGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            MainGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            MainGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            MainGrid.ColumnHeadersVisible = false;
            MainGrid.ContextMenuStrip = ItemContextMenu;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            MainGrid.DefaultCellStyle = dataGridViewCellStyle4;
            MainGrid.Dock = DockStyle.Fill;
            MainGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            MainGrid.Location = new Point(0, 28);
            MainGrid.Name = "TotalSheet";
            MainGrid.ReadOnly = true;
            MainGrid.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            MainGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            MainGrid.RowHeadersVisible = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            MainGrid.RowsDefaultCellStyle = dataGridViewCellStyle6;
            MainGrid.RowTemplate.Height = 21;
            MainGrid.RowTemplate.ReadOnly = true;
            MainGrid.SelectionMode = DataGridViewSelectionMode.CellSelect;
            MainGrid.ShowCellErrors = false;
            MainGrid.ShowCellToolTips = false;
            MainGrid.ShowEditingIcon = false;
            MainGrid.ShowRowErrors = false;
            MainGrid.Size = new Size(624, 290);
            MainGrid.TabIndex = 1;
            MainGrid.CellDoubleClick += new DataGridViewCellEventHandler(ApplyCellFilter);
            MainGrid.Paint += new PaintEventHandler(OnPaintDeferredUpdates);
            MainGrid.KeyDown += new KeyEventHandler(OnKeyDownFilter);
            MainGrid.CellEnter += new DataGridViewCellEventHandler(OnCellHoverText);
            // 
            // ItemContextMenu
            // 
            ItemContextMenu.Items.AddRange(new ToolStripItem[] { ItemNewMenuItem });
            ItemContextMenu.Name = "cmsTotal";
            ItemContextMenu.RenderMode = ToolStripRenderMode.System;
            ItemContextMenu.ShowImageMargin = false;
            ItemContextMenu.ShowItemToolTips = false;
            ItemContextMenu.Size = new Size(144, 26);
            // 
            // ItemNewMenuItem
            // 
            ItemNewMenuItem.Name = "toolStripTotal0";
            ItemNewMenuItem.Size = new Size(143, 22);
            ItemNewMenuItem.Text = "toolStripMenuItem2";
            ItemNewMenuItem.Click += new EventHandler(CopyClick);
            // 
            // FilterPanelBox
            // 
            FilterPanelBox.Controls.Add(MonthLabel);
            FilterPanelBox.Controls.Add(YearLabel);
            FilterPanelBox.Controls.Add(PeriodCombo);
            FilterPanelBox.Controls.Add(CategoryCombo);
            FilterPanelBox.Controls.Add(AccountCombo);
            FilterPanelBox.Dock = DockStyle.Top;
            FilterPanelBox.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FilterPanelBox.Location = new Point(0, 0);
            FilterPanelBox.Name = "panel2";
            FilterPanelBox.Size = new Size(624, 28);
            FilterPanelBox.TabIndex = 0;
            // 
            // MonthLabel
            // 
            MonthLabel.AutoSize = true;
            MonthLabel.Location = new Point(171, 6);
            MonthLabel.Name = "label2";
            MonthLabel.Size = new Size(37, 15);
            MonthLabel.TabIndex = 5;
            MonthLabel.Text = "期間";
            // 
            // YearLabel
            // 
            YearLabel.AutoSize = true;
            YearLabel.Location = new Point(4, 6);
            YearLabel.Name = "label1";
            YearLabel.Size = new Size(67, 15);
            YearLabel.TabIndex = 4;
            YearLabel.Text = "集計単位";
            // 
            // PeriodCombo
            // 
            PeriodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            PeriodCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PeriodCombo.FormattingEnabled = true;
            PeriodCombo.Items.AddRange(new object[] { "１月", "２月", "３月", "４月", "５月", "６月", "７月", "８月", "９月", "10月", "11月", "12月" });
            PeriodCombo.Location = new Point(305, 2);
            PeriodCombo.Name = "T_ComboBoxMonth";
            PeriodCombo.Size = new Size(60, 23);
            PeriodCombo.TabIndex = 3;
            PeriodCombo.SelectedIndexChanged += new EventHandler(OnFromMonthChanged);
            // 
            // CategoryCombo
            // 
            CategoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            CategoryCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CategoryCombo.FormattingEnabled = true;
            CategoryCombo.Location = new Point(213, 2);
            CategoryCombo.Name = "T_ComboBoxYear";
            CategoryCombo.Size = new Size(90, 23);
            CategoryCombo.TabIndex = 2;
            CategoryCombo.SelectedIndexChanged += new EventHandler(OnIntervalChanged);
            // 
            // AccountCombo
            // 
            AccountCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            AccountCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            AccountCombo.FormattingEnabled = true;
            AccountCombo.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年", "全期間" });
            AccountCombo.Location = new Point(74, 2);
            AccountCombo.Name = "T_ComboBoxPeriod";
            AccountCombo.Size = new Size(85, 23);
            AccountCombo.TabIndex = 0;
            AccountCombo.SelectedIndexChanged += new EventHandler(OnPeriodChanged);
            // 
            // GraphTab
            // 
            GraphTab.Controls.Add(MainTabControl);
            GraphTab.Location = new Point(4, 22);
            GraphTab.Name = "tabGraph";
            GraphTab.Size = new Size(624, 318);
            GraphTab.TabIndex = 6;
            GraphTab.Text = "グラフ";
            GraphTab.UseVisualStyleBackColor = true;
            // 
            // MainTabControl
            // 
            MainTabControl.Controls.Add(AccountTabPanel);
            MainTabControl.Controls.Add(CategoryTabPanel);
            MainTabControl.Controls.Add(ReportTabPanel);
            MainTabControl.Dock = DockStyle.Fill;
            MainTabControl.Location = new Point(0, 0);
            MainTabControl.Multiline = true;
            MainTabControl.Name = "GraphTab";
            MainTabControl.SelectedIndex = 0;
            MainTabControl.Size = new Size(624, 318);
            MainTabControl.TabIndex = 0;
            // 
            // AccountTabPanel
            // 
            AccountTabPanel.ContextMenuStrip = ItemListContextMenu;
            AccountTabPanel.Controls.Add(FilterMonthLabel);
            AccountTabPanel.Controls.Add(FilterDayLabel);
            AccountTabPanel.Controls.Add(CompareDayCombo);
            AccountTabPanel.Controls.Add(FromMonthCombo);
            AccountTabPanel.Controls.Add(ShowArchivedCheck);
            AccountTabPanel.Controls.Add(ShowMarkersCheck);
            AccountTabPanel.Controls.Add(ShowBaselineCheck);
            AccountTabPanel.Controls.Add(DayLabel);
            AccountTabPanel.Controls.Add(ItemCheckList);
            AccountTabPanel.Controls.Add(BudgetCheck);
            AccountTabPanel.Controls.Add(CumulativeCheck);
            AccountTabPanel.Controls.Add(DayCombo);
            AccountTabPanel.Controls.Add(IntervalCombo);
            AccountTabPanel.Location = new Point(4, 22);
            AccountTabPanel.Name = "tabGraphLine";
            AccountTabPanel.Padding = new Padding(3);
            AccountTabPanel.Size = new Size(616, 292);
            AccountTabPanel.TabIndex = 0;
            AccountTabPanel.Text = "折線グラフ";
            AccountTabPanel.UseVisualStyleBackColor = true;
            AccountTabPanel.Paint += new PaintEventHandler(OnSummaryPaint);
            AccountTabPanel.Resize += new EventHandler(OnOptionChanged);
            // 
            // ItemListContextMenu
            // 
            ItemListContextMenu.Items.AddRange(new ToolStripItem[] { ItemDeleteMenuItem });
            ItemListContextMenu.Name = "cmsGraph";
            ItemListContextMenu.RenderMode = ToolStripRenderMode.System;
            ItemListContextMenu.ShowImageMargin = false;
            ItemListContextMenu.ShowItemToolTips = false;
            ItemListContextMenu.Size = new Size(144, 26);
            ItemListContextMenu.Click += new EventHandler(CopyClick);
            // 
            // ItemDeleteMenuItem
            // 
            ItemDeleteMenuItem.Name = "toolStripGraph0";
            ItemDeleteMenuItem.Size = new Size(143, 22);
            ItemDeleteMenuItem.Text = "toolStripMenuItem2";
            // 
            // FilterMonthLabel
            // 
            FilterMonthLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FilterMonthLabel.AutoSize = true;
            FilterMonthLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FilterMonthLabel.Location = new Point(462, 59);
            FilterMonthLabel.Name = "label7";
            FilterMonthLabel.Size = new Size(37, 15);
            FilterMonthLabel.TabIndex = 15;
            FilterMonthLabel.Text = "終了";
            // 
            // FilterDayLabel
            // 
            FilterDayLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FilterDayLabel.AutoSize = true;
            FilterDayLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FilterDayLabel.Location = new Point(462, 33);
            FilterDayLabel.Name = "label6";
            FilterDayLabel.Size = new Size(37, 15);
            FilterDayLabel.TabIndex = 14;
            FilterDayLabel.Text = "開始";
            // 
            // CompareDayCombo
            // 
            CompareDayCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CompareDayCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            CompareDayCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CompareDayCombo.FormattingEnabled = true;
            CompareDayCombo.Location = new Point(500, 54);
            CompareDayCombo.Name = "G_ComboBoxYearMonthLineEd";
            CompareDayCombo.Size = new Size(115, 23);
            CompareDayCombo.TabIndex = 12;
            CompareDayCombo.SelectedIndexChanged += new EventHandler(OnOptionChanged);
            // 
            // FromMonthCombo
            // 
            FromMonthCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FromMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            FromMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FromMonthCombo.FormattingEnabled = true;
            FromMonthCombo.Location = new Point(500, 28);
            FromMonthCombo.Name = "G_ComboBoxYearMonthLineSt";
            FromMonthCombo.Size = new Size(115, 23);
            FromMonthCombo.TabIndex = 1;
            FromMonthCombo.SelectedIndexChanged += new EventHandler(OnOptionChanged);
            // 
            // ShowArchivedCheck
            // 
            ShowArchivedCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ShowArchivedCheck.AutoSize = true;
            ShowArchivedCheck.Checked = true;
            ShowArchivedCheck.CheckState = CheckState.Checked;
            ShowArchivedCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ShowArchivedCheck.Location = new Point(538, 126);
            ShowArchivedCheck.Name = "G_CheckBoxYScaleLine";
            ShowArchivedCheck.Size = new Size(65, 19);
            ShowArchivedCheck.TabIndex = 9;
            ShowArchivedCheck.Text = "Y目盛";
            ShowArchivedCheck.UseVisualStyleBackColor = true;
            ShowArchivedCheck.CheckedChanged += new EventHandler(OnOptionChanged);
            // 
            // ShowMarkersCheck
            // 
            ShowMarkersCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ShowMarkersCheck.AutoSize = true;
            ShowMarkersCheck.Checked = true;
            ShowMarkersCheck.CheckState = CheckState.Checked;
            ShowMarkersCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ShowMarkersCheck.Location = new Point(467, 126);
            ShowMarkersCheck.Name = "G_CheckBoxXScaleLine";
            ShowMarkersCheck.Size = new Size(65, 19);
            ShowMarkersCheck.TabIndex = 8;
            ShowMarkersCheck.Text = "X目盛";
            ShowMarkersCheck.UseVisualStyleBackColor = true;
            ShowMarkersCheck.CheckedChanged += new EventHandler(OnOptionChanged);
            // 
            // ShowBaselineCheck
            // 
            ShowBaselineCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ShowBaselineCheck.AutoSize = true;
            ShowBaselineCheck.Checked = true;
            ShowBaselineCheck.CheckState = CheckState.Checked;
            ShowBaselineCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ShowBaselineCheck.Location = new Point(467, 104);
            ShowBaselineCheck.Name = "G_CheckBoxLineMarker";
            ShowBaselineCheck.Size = new Size(72, 19);
            ShowBaselineCheck.TabIndex = 7;
            ShowBaselineCheck.Text = "マーカー";
            ShowBaselineCheck.UseVisualStyleBackColor = true;
            ShowBaselineCheck.CheckedChanged += new EventHandler(OnOptionChanged);
            // 
            // DayLabel
            // 
            DayLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            DayLabel.AutoSize = true;
            DayLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            DayLabel.Location = new Point(462, 7);
            DayLabel.Name = "label3";
            DayLabel.Size = new Size(37, 15);
            DayLabel.TabIndex = 10;
            DayLabel.Text = "単位";
            // 
            // ItemCheckList
            // 
            ItemCheckList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            ItemCheckList.CheckOnClick = true;
            ItemCheckList.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ItemCheckList.FormattingEnabled = true;
            ItemCheckList.IntegralHeight = false;
            ItemCheckList.Location = new Point(463, 174);
            ItemCheckList.Name = "G_CheckedListBoxLine";
            ItemCheckList.Size = new Size(152, 121);
            ItemCheckList.TabIndex = 11;
            ItemCheckList.ItemCheck += new ItemCheckEventHandler(OnItemChecked);
            // 
            // BudgetCheck
            // 
            BudgetCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BudgetCheck.AutoSize = true;
            BudgetCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BudgetCheck.Location = new Point(538, 82);
            BudgetCheck.Name = "G_CheckBoxBudgetLine";
            BudgetCheck.Size = new Size(56, 19);
            BudgetCheck.TabIndex = 6;
            BudgetCheck.Text = "予算";
            BudgetCheck.UseVisualStyleBackColor = true;
            BudgetCheck.CheckedChanged += new EventHandler(OnOptionChanged);
            // 
            // CumulativeCheck
            // 
            CumulativeCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CumulativeCheck.AutoSize = true;
            CumulativeCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CumulativeCheck.Location = new Point(467, 82);
            CumulativeCheck.Name = "G_CheckBoxTotalLine";
            CumulativeCheck.Size = new Size(56, 19);
            CumulativeCheck.TabIndex = 5;
            CumulativeCheck.Text = "累計";
            CumulativeCheck.UseVisualStyleBackColor = true;
            CumulativeCheck.CheckedChanged += new EventHandler(OnOptionChanged);
            // 
            // DayCombo
            // 
            DayCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            DayCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            DayCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            DayCombo.FormattingEnabled = true;
            DayCombo.Location = new Point(463, 149);
            DayCombo.Name = "G_ComboBoxKindLine";
            DayCombo.Size = new Size(152, 23);
            DayCombo.TabIndex = 10;
            DayCombo.SelectedIndexChanged += new EventHandler(OnViewSelectionChanged);
            // 
            // IntervalCombo
            // 
            IntervalCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            IntervalCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            IntervalCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            IntervalCombo.FormattingEnabled = true;
            IntervalCombo.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年" });
            IntervalCombo.Location = new Point(500, 2);
            IntervalCombo.Name = "G_ComboBoxPeriodLine";
            IntervalCombo.Size = new Size(115, 23);
            IntervalCombo.TabIndex = 0;
            IntervalCombo.SelectedIndexChanged += new EventHandler(OnOptionChanged);
            // 
            // CategoryTabPanel
            // 
            CategoryTabPanel.ContextMenuStrip = ItemListContextMenu;
            CategoryTabPanel.Controls.Add(EndMonthCombo2);
            CategoryTabPanel.Controls.Add(StartMonthCombo);
            CategoryTabPanel.Controls.Add(FilterTypeLabel);
            CategoryTabPanel.Controls.Add(FilterNameLabel);
            CategoryTabPanel.Controls.Add(EndYearCombo);
            CategoryTabPanel.Controls.Add(ShowDetailCheck);
            CategoryTabPanel.Controls.Add(RoundingLabel);
            CategoryTabPanel.Controls.Add(CumulativeCheck2);
            CategoryTabPanel.Controls.Add(MainCategoryCombo);
            CategoryTabPanel.Controls.Add(PeriodCombo2);
            CategoryTabPanel.Location = new Point(4, 22);
            CategoryTabPanel.Name = "tabGraphBar";
            CategoryTabPanel.Padding = new Padding(3);
            CategoryTabPanel.Size = new Size(616, 292);
            CategoryTabPanel.TabIndex = 1;
            CategoryTabPanel.Text = "棒グラフ";
            CategoryTabPanel.UseVisualStyleBackColor = true;
            CategoryTabPanel.Paint += new PaintEventHandler(OnListPaint);
            CategoryTabPanel.Resize += new EventHandler(OnSubItemChanged);
            // 
            // EndMonthCombo2
            // 
            EndMonthCombo2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EndMonthCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
            EndMonthCombo2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            EndMonthCombo2.FormattingEnabled = true;
            EndMonthCombo2.Location = new Point(515, 54);
            EndMonthCombo2.Name = "G_ComboBoxYearMonthBarEd";
            EndMonthCombo2.Size = new Size(100, 23);
            EndMonthCombo2.TabIndex = 24;
            EndMonthCombo2.SelectedIndexChanged += new EventHandler(OnSubItemChanged);
            // 
            // StartMonthCombo
            // 
            StartMonthCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            StartMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            StartMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            StartMonthCombo.FormattingEnabled = true;
            StartMonthCombo.Location = new Point(515, 28);
            StartMonthCombo.Name = "G_ComboBoxYearMonthBarSt";
            StartMonthCombo.Size = new Size(100, 23);
            StartMonthCombo.TabIndex = 1;
            StartMonthCombo.SelectedIndexChanged += new EventHandler(OnSubItemChanged);
            // 
            // FilterTypeLabel
            // 
            FilterTypeLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FilterTypeLabel.AutoSize = true;
            FilterTypeLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FilterTypeLabel.Location = new Point(462, 59);
            FilterTypeLabel.Name = "label8";
            FilterTypeLabel.Size = new Size(52, 15);
            FilterTypeLabel.TabIndex = 27;
            FilterTypeLabel.Text = "集計終";
            // 
            // FilterNameLabel
            // 
            FilterNameLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FilterNameLabel.AutoSize = true;
            FilterNameLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            FilterNameLabel.Location = new Point(462, 33);
            FilterNameLabel.Name = "label9";
            FilterNameLabel.Size = new Size(52, 15);
            FilterNameLabel.TabIndex = 26;
            FilterNameLabel.Text = "集計始";
            // 
            // EndYearCombo
            // 
            EndYearCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EndYearCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            EndYearCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            EndYearCombo.FormattingEnabled = true;
            EndYearCombo.Location = new Point(463, 132);
            EndYearCombo.Name = "G_ComboBoxItemBar";
            EndYearCombo.Size = new Size(152, 23);
            EndYearCombo.TabIndex = 8;
            EndYearCombo.SelectedIndexChanged += new EventHandler(OnSubItemChanged);
            // 
            // ShowDetailCheck
            // 
            ShowDetailCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ShowDetailCheck.AutoSize = true;
            ShowDetailCheck.Checked = true;
            ShowDetailCheck.CheckState = CheckState.Checked;
            ShowDetailCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            ShowDetailCheck.Location = new Point(529, 82);
            ShowDetailCheck.Name = "G_CheckBoxYScaleBar";
            ShowDetailCheck.Size = new Size(65, 19);
            ShowDetailCheck.TabIndex = 6;
            ShowDetailCheck.Text = "Y目盛";
            ShowDetailCheck.UseVisualStyleBackColor = true;
            ShowDetailCheck.CheckedChanged += new EventHandler(OnSubItemChanged);
            // 
            // RoundingLabel
            // 
            RoundingLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            RoundingLabel.AutoSize = true;
            RoundingLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            RoundingLabel.Location = new Point(462, 7);
            RoundingLabel.Name = "label4";
            RoundingLabel.Size = new Size(37, 15);
            RoundingLabel.TabIndex = 23;
            RoundingLabel.Text = "単位";
            // 
            // CumulativeCheck2
            // 
            CumulativeCheck2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CumulativeCheck2.AutoSize = true;
            CumulativeCheck2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CumulativeCheck2.Location = new Point(467, 82);
            CumulativeCheck2.Name = "G_CheckBoxTotalBar";
            CumulativeCheck2.Size = new Size(56, 19);
            CumulativeCheck2.TabIndex = 5;
            CumulativeCheck2.Text = "累計";
            CumulativeCheck2.UseVisualStyleBackColor = true;
            CumulativeCheck2.CheckedChanged += new EventHandler(OnSubItemChanged);
            // 
            // MainCategoryCombo
            // 
            MainCategoryCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            MainCategoryCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            MainCategoryCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            MainCategoryCombo.FormattingEnabled = true;
            MainCategoryCombo.Location = new Point(463, 106);
            MainCategoryCombo.Name = "G_ComboBoxKindBar";
            MainCategoryCombo.Size = new Size(152, 23);
            MainCategoryCombo.TabIndex = 7;
            MainCategoryCombo.SelectedIndexChanged += new EventHandler(OnMainCategoryChanged);
            // 
            // PeriodCombo2
            // 
            PeriodCombo2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PeriodCombo2.DropDownStyle = ComboBoxStyle.DropDownList;
            PeriodCombo2.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PeriodCombo2.FormattingEnabled = true;
            PeriodCombo2.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年" });
            PeriodCombo2.Location = new Point(515, 2);
            PeriodCombo2.Name = "G_ComboBoxPeriodBar";
            PeriodCombo2.Size = new Size(100, 23);
            PeriodCombo2.TabIndex = 0;
            PeriodCombo2.SelectedValueChanged += new EventHandler(OnSubItemChanged);
            // 
            // ReportTabPanel
            // 
            ReportTabPanel.ContextMenuStrip = ItemListContextMenu;
            ReportTabPanel.Controls.Add(CompareLabel);
            ReportTabPanel.Controls.Add(EndMonthCombo);
            ReportTabPanel.Controls.Add(EndDayCombo);
            ReportTabPanel.Controls.Add(CompareYearCombo);
            ReportTabPanel.Controls.Add(CompareMonthCombo);
            ReportTabPanel.Location = new Point(4, 22);
            ReportTabPanel.Name = "tabGraphCircle";
            ReportTabPanel.Size = new Size(616, 292);
            ReportTabPanel.TabIndex = 2;
            ReportTabPanel.Text = "円グラフ";
            ReportTabPanel.UseVisualStyleBackColor = true;
            ReportTabPanel.Paint += new PaintEventHandler(OnPaintChartArea);
            ReportTabPanel.Resize += new EventHandler(OnGroupSubChanged);
            // 
            // CompareLabel
            // 
            CompareLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CompareLabel.AutoSize = true;
            CompareLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CompareLabel.Location = new Point(462, 6);
            CompareLabel.Name = "label5";
            CompareLabel.Size = new Size(37, 15);
            CompareLabel.TabIndex = 24;
            CompareLabel.Text = "単位";
            // 
            // EndMonthCombo
            // 
            EndMonthCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EndMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            EndMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            EndMonthCombo.FormattingEnabled = true;
            EndMonthCombo.Location = new Point(462, 80);
            EndMonthCombo.Name = "G_ComboBoxItemCircle";
            EndMonthCombo.Size = new Size(152, 23);
            EndMonthCombo.TabIndex = 3;
            EndMonthCombo.SelectedIndexChanged += new EventHandler(OnGroupSubChanged);
            // 
            // EndDayCombo
            // 
            EndDayCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EndDayCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            EndDayCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            EndDayCombo.FormattingEnabled = true;
            EndDayCombo.Location = new Point(462, 54);
            EndDayCombo.Name = "G_ComboBoxKindCircle";
            EndDayCombo.Size = new Size(152, 23);
            EndDayCombo.TabIndex = 2;
            EndDayCombo.SelectedIndexChanged += new EventHandler(OnGroupChanged);
            // 
            // CompareYearCombo
            // 
            CompareYearCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CompareYearCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            CompareYearCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CompareYearCombo.FormattingEnabled = true;
            CompareYearCombo.Location = new Point(462, 28);
            CompareYearCombo.Name = "G_ComboBoxYearMonthCircle";
            CompareYearCombo.Size = new Size(152, 23);
            CompareYearCombo.TabIndex = 1;
            CompareYearCombo.SelectedIndexChanged += new EventHandler(OnGroupSubChanged);
            // 
            // CompareMonthCombo
            // 
            CompareMonthCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            CompareMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            CompareMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CompareMonthCombo.FormattingEnabled = true;
            CompareMonthCombo.Items.AddRange(new object[] { "１ヶ月", "３ヶ月", "６ヶ月", "１年", "全期間" });
            CompareMonthCombo.Location = new Point(514, 2);
            CompareMonthCombo.Name = "G_ComboBoxPeriodCircle";
            CompareMonthCombo.Size = new Size(100, 23);
            CompareMonthCombo.TabIndex = 0;
            CompareMonthCombo.SelectedIndexChanged += new EventHandler(OnGroupChanged);
            // 
            // MonthTab
            // 
            MonthTab.Controls.Add(MainSplitter);
            MonthTab.Location = new Point(4, 22);
            MonthTab.Name = "tabCategory";
            MonthTab.Size = new Size(624, 318);
            MonthTab.TabIndex = 1;
            MonthTab.Text = "分類";
            MonthTab.UseVisualStyleBackColor = true;
            // 
            // MainSplitter
            // 
            MainSplitter.Dock = DockStyle.Fill;
            MainSplitter.FixedPanel = FixedPanel.Panel1;
            MainSplitter.Location = new Point(0, 0);
            MainSplitter.Name = "splitContainer1";
            MainSplitter.Panel1.Controls.Add(CategoryTree);
            MainSplitter.Panel2.Controls.Add(CategoryGrid);
            MainSplitter.Size = new Size(624, 318);
            MainSplitter.SplitterDistance = 130;
            MainSplitter.TabIndex = 9;
            MainSplitter.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
            // 
            // CategoryTree
            // 
            CategoryTree.AllowDrop = true;
            CategoryTree.BackColor = SystemColors.Window;
            CategoryTree.BorderStyle = BorderStyle.None;
            CategoryTree.ContextMenuStrip = CategoryContextMenu;
            CategoryTree.Dock = DockStyle.Fill;
            CategoryTree.HideSelection = false;
            CategoryTree.ImeMode = ImeMode.Disable;
            CategoryTree.ItemHeight = 16;
            CategoryTree.Location = new Point(0, 0);
            CategoryTree.Name = "CategoryTreeView";
            CategoryTree.Size = new Size(130, 318);
            CategoryTree.TabIndex = 7;
            CategoryTree.TabStop = false;
            CategoryTree.AfterLabelEdit += new NodeLabelEditEventHandler(HandleCategoryLabelEdited);
            CategoryTree.BeforeExpand += new TreeViewCancelEventHandler(HandleTreeBeforeCollapse);
            CategoryTree.BeforeCollapse += new TreeViewCancelEventHandler(HandleTreeBeforeExpand);
            CategoryTree.DragDrop += new DragEventHandler(HandleTreeDragDrop);
            CategoryTree.AfterSelect += new TreeViewEventHandler(HandleCategorySelected);
            CategoryTree.MouseDown += new MouseEventHandler(HandleTreeMouseDown);
            CategoryTree.NodeMouseClick += new TreeNodeMouseClickEventHandler(HandleCategoryTreeMouseClick);
            CategoryTree.KeyDown += new KeyEventHandler(HandleCategoryTreeKeyUp);
            CategoryTree.ItemDrag += new ItemDragEventHandler(HandleTreeItemDrag);
            CategoryTree.DragOver += new DragEventHandler(HandleTreeDragOver);
            // 
            // CategoryContextMenu
            // 
            CategoryContextMenu.Items.AddRange(new ToolStripItem[] { TransferNewMenuItem, TransferDeleteMenuItem, TransferEditMenuItem, TransferCopyMenuItem });
            CategoryContextMenu.Name = "contextMenuStrip1";
            CategoryContextMenu.RenderMode = ToolStripRenderMode.System;
            CategoryContextMenu.ShowImageMargin = false;
            CategoryContextMenu.Size = new Size(186, 92);
            CategoryContextMenu.Opening += new System.ComponentModel.CancelEventHandler(HandleCategoryMenuOpening);
            // 
            // TransferNewMenuItem
            // 
            TransferNewMenuItem.Name = "ToolStripMenuItem同階層新規分類作成";
            TransferNewMenuItem.Size = new Size(185, 22);
            TransferNewMenuItem.Text = "この階層に新しい分類を作る";
            TransferNewMenuItem.Click += new EventHandler(HandleAddChildCategoryClick);
            // 
            // TransferDeleteMenuItem
            // 
            TransferDeleteMenuItem.Name = "ToolStripMenuItem下階層新規分類作成";
            TransferDeleteMenuItem.Size = new Size(185, 22);
            TransferDeleteMenuItem.Text = "下の階層に新しい分類を作る";
            TransferDeleteMenuItem.Click += new EventHandler(HandleAddCategoryClick);
            // 
            // TransferEditMenuItem
            // 
            TransferEditMenuItem.Name = "ToolStripMenuItem分類削除";
            TransferEditMenuItem.Size = new Size(185, 22);
            TransferEditMenuItem.Text = "選択している分類を削除する";
            TransferEditMenuItem.Click += new EventHandler(HandleDeleteCategoryClick);
            // 
            // TransferCopyMenuItem
            // 
            TransferCopyMenuItem.Name = "ToolStripMenuItem分類名変更";
            TransferCopyMenuItem.Size = new Size(185, 22);
            TransferCopyMenuItem.Text = "分類名を変更する";
            TransferCopyMenuItem.Click += new EventHandler(HandleRenameCategoryClick);
            // 
            // CategoryGrid
            // 
            CategoryGrid.AllowUserToAddRows = false;
            CategoryGrid.AllowUserToDeleteRows = false;
            CategoryGrid.AllowUserToResizeRows = false;
            CategoryGrid.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.BackColor = SystemColors.Control;
            dataGridViewCellStyle7.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle7.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle7.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = DataGridViewTriState.False;
            CategoryGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle7;
            CategoryGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            CategoryGrid.Columns.AddRange(new DataGridViewColumn[] { TransferSelectColumn, TransferDateColumn, TransferFromColumn, TransferToColumn, TransferKindColumn, TransferAmountColumn });
            CategoryGrid.ContextMenuStrip = CategoryContextMenu;
            CategoryGrid.Dock = DockStyle.Fill;
            CategoryGrid.EditMode = DataGridViewEditMode.EditOnKeystroke;
            CategoryGrid.ImeMode = ImeMode.Disable;
            CategoryGrid.Location = new Point(0, 0);
            CategoryGrid.MultiSelect = false;
            CategoryGrid.Name = "CategorySheet";
            CategoryGrid.RowHeadersVisible = false;
            CategoryGrid.RowTemplate.Height = 21;
            CategoryGrid.ShowCellToolTips = false;
            CategoryGrid.Size = new Size(490, 318);
            CategoryGrid.TabIndex = 8;
            CategoryGrid.TabStop = false;
            CategoryGrid.CellValueChanged += new DataGridViewCellEventHandler(OnCategoryCellValueChanged);
            CategoryGrid.MouseDown += new MouseEventHandler(OnGridMouseDown);
            CategoryGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCellEndEdit2);
            CategoryGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnEditingControlShowing2);
            CategoryGrid.CellEnter += new DataGridViewCellEventHandler(OnCategoryCellClick);
            CategoryGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnCategoryColumnClick);
            CategoryGrid.CellContentClick += new DataGridViewCellEventHandler(OnCategoryCellContentClick);
            // 
            // TransferSelectColumn
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = "False";
            TransferSelectColumn.DefaultCellStyle = dataGridViewCellStyle8;
            TransferSelectColumn.HeaderText = "";
            TransferSelectColumn.Name = "CategorySheetCheckBox";
            TransferSelectColumn.ReadOnly = true;
            TransferSelectColumn.Resizable = DataGridViewTriState.False;
            // 
            // TransferDateColumn
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TransferDateColumn.DefaultCellStyle = dataGridViewCellStyle9;
            TransferDateColumn.HeaderText = "分類";
            TransferDateColumn.Name = "dataGridViewTextBoxColumn1";
            TransferDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // TransferFromColumn
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            TransferFromColumn.DefaultCellStyle = dataGridViewCellStyle10;
            TransferFromColumn.HeaderText = "ショートカット";
            TransferFromColumn.Name = "dataGridViewTextBoxColumn2";
            TransferFromColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // TransferToColumn
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            TransferToColumn.DefaultCellStyle = dataGridViewCellStyle11;
            TransferToColumn.HeaderText = "予算";
            TransferToColumn.Name = "dataGridViewTextBoxColumn3";
            TransferToColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // TransferKindColumn
            // 
            TransferKindColumn.AutoComplete = false;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TransferKindColumn.DefaultCellStyle = dataGridViewCellStyle12;
            TransferKindColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            TransferKindColumn.FlatStyle = FlatStyle.Flat;
            TransferKindColumn.HeaderText = "口座";
            TransferKindColumn.Name = "Account";
            // 
            // TransferAmountColumn
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            TransferAmountColumn.DefaultCellStyle = dataGridViewCellStyle13;
            TransferAmountColumn.HeaderText = "コメント";
            TransferAmountColumn.Name = "dataGridViewTextBoxColumn4";
            TransferAmountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // SummaryTab
            // 
            SummaryTab.Controls.Add(SearchTextBox);
            SummaryTab.Controls.Add(SideSplitter);
            SummaryTab.Location = new Point(4, 22);
            SummaryTab.Name = "tabAccount";
            SummaryTab.Size = new Size(624, 318);
            SummaryTab.TabIndex = 2;
            SummaryTab.Text = "口座";
            SummaryTab.UseVisualStyleBackColor = true;
            // 
            // SearchTextBox
            // 
            SearchTextBox.BackColor = Color.Gainsboro;
            SearchTextBox.BorderStyle = BorderStyle.None;
            SearchTextBox.Location = new Point(36, 201);
            SearchTextBox.Name = "AddInfoTextBox";
            SearchTextBox.ShortcutsEnabled = false;
            SearchTextBox.Size = new Size(100, 13);
            SearchTextBox.TabIndex = 1;
            SearchTextBox.Visible = false;
            SearchTextBox.KeyDown += new KeyEventHandler(OnAddInfoTextKeyDown);
            SearchTextBox.Leave += new EventHandler(OnAddInfoTextLeave);
            SearchTextBox.KeyPress += new KeyPressEventHandler(OnAddInfoTextKeyPress);
            // 
            // SideSplitter
            // 
            SideSplitter.Dock = DockStyle.Fill;
            SideSplitter.FixedPanel = FixedPanel.Panel1;
            SideSplitter.Location = new Point(0, 0);
            SideSplitter.Name = "splitContainer2";
            SideSplitter.Panel1.Controls.Add(AddInfoList);
            SideSplitter.Panel2.Controls.Add(PrimaryPicker);
            SideSplitter.Size = new Size(624, 318);
            SideSplitter.SplitterDistance = 130;
            SideSplitter.TabIndex = 5;
            SideSplitter.SplitterMoved += new SplitterEventHandler(OnSplitterDragged);
            // 
            // AddInfoList
            // 
            AddInfoList.BorderStyle = BorderStyle.FixedSingle;
            AddInfoList.ContextMenuStrip = ColumnContextMenu;
            AddInfoList.Dock = DockStyle.Fill;
            AddInfoList.FormattingEnabled = true;
            AddInfoList.IntegralHeight = false;
            AddInfoList.Location = new Point(0, 0);
            AddInfoList.Name = "AddInfoColumnListBox";
            AddInfoList.Size = new Size(130, 318);
            AddInfoList.TabIndex = 4;
            AddInfoList.SelectedIndexChanged += new EventHandler(OnAddInfoListSelectedIndexChanged);
            AddInfoList.MouseDown += new MouseEventHandler(OnAddInfoListMouseDown);
            // 
            // PrimaryPicker
            // 
            PrimaryPicker.AllowDrop = true;
            PrimaryPicker.AllowUserToAddRows = false;
            PrimaryPicker.AllowUserToDeleteRows = false;
            PrimaryPicker.AllowUserToResizeRows = false;
            PrimaryPicker.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = SystemColors.Control;
            dataGridViewCellStyle14.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle14.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
            PrimaryPicker.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            PrimaryPicker.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            PrimaryPicker.Columns.AddRange(new DataGridViewColumn[] { MonthSelectColumn, MonthDateColumn, MonthIncomeColumn, MonthExpenseColumn, MonthBalanceColumn, ItemNameColumn });
            PrimaryPicker.ContextMenuStrip = RowContextMenu;
            PrimaryPicker.Dock = DockStyle.Fill;
            PrimaryPicker.EditMode = DataGridViewEditMode.EditOnKeystroke;
            PrimaryPicker.ImeMode = ImeMode.Disable;
            PrimaryPicker.Location = new Point(0, 0);
            PrimaryPicker.MultiSelect = false;
            PrimaryPicker.Name = "AddInfoSheet";
            PrimaryPicker.RowHeadersVisible = false;
            PrimaryPicker.RowTemplate.Height = 21;
            PrimaryPicker.SelectionMode = DataGridViewSelectionMode.CellSelect;
            PrimaryPicker.ShowCellErrors = false;
            PrimaryPicker.ShowCellToolTips = false;
            PrimaryPicker.ShowEditingIcon = false;
            PrimaryPicker.ShowRowErrors = false;
            PrimaryPicker.Size = new Size(490, 318);
            PrimaryPicker.TabIndex = 3;
            PrimaryPicker.CellValueChanged += new DataGridViewCellEventHandler(OnAccountCellValueChanged);
            PrimaryPicker.MouseDown += new MouseEventHandler(OnAccountGridMouseDown);
            PrimaryPicker.CellDoubleClick += new DataGridViewCellEventHandler(OnAccountCellDoubleClick);
            PrimaryPicker.MouseMove += new MouseEventHandler(OnAccountGridMouseMove);
            PrimaryPicker.DragOver += new DragEventHandler(OnAccountGridDragOver);
            PrimaryPicker.CellEndEdit += new DataGridViewCellEventHandler(OnAccountCellEndEdit);
            PrimaryPicker.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnAccountEditingControlShowing);
            PrimaryPicker.CellEnter += new DataGridViewCellEventHandler(OnSummaryCellClick);
            PrimaryPicker.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnSummaryColumnClick);
            PrimaryPicker.DragDrop += new DragEventHandler(OnAccountGridDragDrop);
            PrimaryPicker.CellContentClick += new DataGridViewCellEventHandler(OnAccountCellContentClick);
            // 
            // MonthSelectColumn
            // 
            MonthSelectColumn.HeaderText = "";
            MonthSelectColumn.Name = "AccountSheetCheckBox";
            MonthSelectColumn.ReadOnly = true;
            MonthSelectColumn.Resizable = DataGridViewTriState.False;
            // 
            // MonthDateColumn
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MonthDateColumn.DefaultCellStyle = dataGridViewCellStyle15;
            MonthDateColumn.HeaderText = "口座";
            MonthDateColumn.Name = "dataGridViewTextBoxColumn5";
            MonthDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MonthIncomeColumn
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            MonthIncomeColumn.DefaultCellStyle = dataGridViewCellStyle16;
            MonthIncomeColumn.HeaderText = "ショートカット";
            MonthIncomeColumn.Name = "dataGridViewTextBoxColumn6";
            MonthIncomeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MonthExpenseColumn
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = null;
            MonthExpenseColumn.DefaultCellStyle = dataGridViewCellStyle17;
            MonthExpenseColumn.HeaderText = "予算";
            MonthExpenseColumn.Name = "dataGridViewTextBoxColumn7";
            MonthExpenseColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MonthBalanceColumn
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            MonthBalanceColumn.DefaultCellStyle = dataGridViewCellStyle18;
            MonthBalanceColumn.HeaderText = "コメント";
            MonthBalanceColumn.Name = "dataGridViewTextBoxColumn8";
            MonthBalanceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ItemNameColumn
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ItemNameColumn.DefaultCellStyle = dataGridViewCellStyle19;
            ItemNameColumn.HeaderText = "クレジット";
            ItemNameColumn.Name = "dataGridViewTextBoxColumn9";
            ItemNameColumn.ReadOnly = true;
            ItemNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // TransferTab
            // 
            TransferTab.Controls.Add(TransferPicker);
            TransferTab.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            TransferTab.Location = new Point(4, 22);
            TransferTab.Name = "tabPattern";
            TransferTab.Size = new Size(624, 318);
            TransferTab.TabIndex = 5;
            TransferTab.Text = "パターン";
            TransferTab.UseVisualStyleBackColor = true;
            // 
            // TransferPicker
            // 
            TransferPicker.AllowUserToAddRows = false;
            TransferPicker.AllowUserToDeleteRows = false;
            TransferPicker.AllowUserToResizeRows = false;
            TransferPicker.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = SystemColors.Control;
            dataGridViewCellStyle20.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle20.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
            TransferPicker.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            TransferPicker.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            TransferPicker.Columns.AddRange(new DataGridViewColumn[] { ItemCodeColumn, ItemKindColumn, AccountKindColumn, ItemOrderColumn, ItemNoteColumn, AccountTypeColumn });
            TransferPicker.ContextMenuStrip = CategoryContextMenu2;
            TransferPicker.Dock = DockStyle.Fill;
            TransferPicker.EditMode = DataGridViewEditMode.EditOnKeystroke;
            TransferPicker.ImeMode = ImeMode.NoControl;
            TransferPicker.Location = new Point(0, 0);
            TransferPicker.Name = "PatternSheet";
            TransferPicker.RowHeadersVisible = false;
            TransferPicker.RowTemplate.Height = 21;
            TransferPicker.SelectionMode = DataGridViewSelectionMode.CellSelect;
            TransferPicker.ShowCellErrors = false;
            TransferPicker.ShowCellToolTips = false;
            TransferPicker.ShowEditingIcon = false;
            TransferPicker.ShowRowErrors = false;
            TransferPicker.Size = new Size(624, 318);
            TransferPicker.TabIndex = 0;
            TransferPicker.CellValueChanged += new DataGridViewCellEventHandler(GridCellEndEdit);
            TransferPicker.DoubleClick += new EventHandler(EditRepeatDayClick);
            TransferPicker.CellEndEdit += new DataGridViewCellEventHandler(GridCellLeave);
            TransferPicker.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(GridEditingControlShowing);
            TransferPicker.KeyDown += new KeyEventHandler(GridKeyDown);
            TransferPicker.CellEnter += new DataGridViewCellEventHandler(GridCellClick);
            TransferPicker.ColumnWidthChanged += new DataGridViewColumnEventHandler(GridColumnResized);
            // 
            // ItemCodeColumn
            // 
            ItemCodeColumn.HeaderText = "パターン名";
            ItemCodeColumn.MinimumWidth = 20;
            ItemCodeColumn.Name = "dataGridViewTextBoxColumn10";
            ItemCodeColumn.Resizable = DataGridViewTriState.True;
            ItemCodeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ItemKindColumn
            // 
            ItemKindColumn.HeaderText = "日付";
            ItemKindColumn.MinimumWidth = 20;
            ItemKindColumn.Name = "dataGridViewTextBoxColumn11";
            ItemKindColumn.ReadOnly = true;
            ItemKindColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountKindColumn
            // 
            AccountKindColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            AccountKindColumn.FlatStyle = FlatStyle.Flat;
            AccountKindColumn.HeaderText = "分類";
            AccountKindColumn.MinimumWidth = 20;
            AccountKindColumn.Name = "PatCategory";
            // 
            // ItemOrderColumn
            // 
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            ItemOrderColumn.DefaultCellStyle = dataGridViewCellStyle21;
            ItemOrderColumn.HeaderText = "金額";
            ItemOrderColumn.MinimumWidth = 20;
            ItemOrderColumn.Name = "dataGridViewTextBoxColumn12";
            ItemOrderColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ItemNoteColumn
            // 
            ItemNoteColumn.HeaderText = "メモ";
            ItemNoteColumn.MinimumWidth = 20;
            ItemNoteColumn.Name = "dataGridViewTextBoxColumn13";
            ItemNoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountTypeColumn
            // 
            AccountTypeColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            AccountTypeColumn.FlatStyle = FlatStyle.Flat;
            AccountTypeColumn.HeaderText = "口座";
            AccountTypeColumn.MinimumWidth = 20;
            AccountTypeColumn.Name = "PatAccount";
            // 
            // CategoryContextMenu2
            // 
            CategoryContextMenu2.Items.AddRange(new ToolStripItem[] { CategoryEditMenuItem, CategoryCopyMenuItem });
            CategoryContextMenu2.Name = "cmsPattern";
            CategoryContextMenu2.RenderMode = ToolStripRenderMode.System;
            CategoryContextMenu2.ShowImageMargin = false;
            CategoryContextMenu2.Size = new Size(116, 48);
            CategoryContextMenu2.Opening += new System.ComponentModel.CancelEventHandler(ContextMenuOpening);
            // 
            // CategoryEditMenuItem
            // 
            CategoryEditMenuItem.Name = "toolStripMenuItemパターンを追加";
            CategoryEditMenuItem.Size = new Size(115, 22);
            CategoryEditMenuItem.Text = "パターンを追加";
            CategoryEditMenuItem.Click += new EventHandler(AddPatternClick);
            // 
            // CategoryCopyMenuItem
            // 
            CategoryCopyMenuItem.Name = "toolStripMenuItemパターンを削除";
            CategoryCopyMenuItem.Size = new Size(115, 22);
            CategoryCopyMenuItem.Text = "パターンを削除";
            CategoryCopyMenuItem.Click += new EventHandler(DeletePatternClick);
            // 
            // SaveDialog
            // 
            SaveDialog.DefaultExt = "khb";
            SaveDialog.Filter = "*.khb|*.khb";
            SaveDialog.Title = "名前を付けて保存";
            // 
            // ShowStatusMenuItem
            // 
            ShowStatusMenuItem.Name = "toolStripMenuItem1";
            ShowStatusMenuItem.Size = new Size(127, 22);
            // 
            // ViewSeparatorFive
            // 
            ViewSeparatorFive.Name = "toolStripSeparator5";
            ViewSeparatorFive.Size = new Size(148, 6);
            // 
            // ColumnContextMenu2
            // 
            ColumnContextMenu2.Items.AddRange(new ToolStripItem[] { FilterMenuItem, SortMenuItem });
            ColumnContextMenu2.Name = "cmsDrag";
            ColumnContextMenu2.RenderMode = ToolStripRenderMode.System;
            ColumnContextMenu2.ShowImageMargin = false;
            ColumnContextMenu2.Size = new Size(125, 48);
            // 
            // FilterMenuItem
            // 
            FilterMenuItem.Name = "ToolStripMenuItemこの位置に移動";
            FilterMenuItem.Size = new Size(124, 22);
            FilterMenuItem.Text = "この位置に移動";
            FilterMenuItem.Click += new EventHandler(HandleMoveHereClick);
            // 
            // SortMenuItem
            // 
            SortMenuItem.Name = "ToolStripMenuItem下の階層に移動";
            SortMenuItem.Size = new Size(124, 22);
            SortMenuItem.Text = "下の階層に移動";
            SortMenuItem.Click += new EventHandler(HandleMoveIntoClick);
            // 
            // OpenDialog
            // 
            OpenDialog.FileName = "openFileDialog1";
            // 
            // TransferSeparator
            // 
            TransferSeparator.Name = "toolStripSeparator6";
            TransferSeparator.Size = new Size(142, 6);
            // 
            // MonthContextMenu
            // 
            MonthContextMenu.Name = "cmsPatternInput";
            MonthContextMenu.RenderMode = ToolStripRenderMode.System;
            MonthContextMenu.ShowImageMargin = false;
            MonthContextMenu.Size = new Size(36, 4);
            // 
            // AccountNameColumn
            // 
            AccountNameColumn.HeaderText = "パターン名";
            AccountNameColumn.MinimumWidth = 20;
            AccountNameColumn.Name = "PatName";
            AccountNameColumn.Resizable = DataGridViewTriState.True;
            AccountNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountCodeColumn
            // 
            AccountCodeColumn.HeaderText = "日付";
            AccountCodeColumn.MinimumWidth = 20;
            AccountCodeColumn.Name = "PatDate";
            AccountCodeColumn.ReadOnly = true;
            AccountCodeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountOrderColumn
            // 
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleRight;
            AccountOrderColumn.DefaultCellStyle = dataGridViewCellStyle22;
            AccountOrderColumn.HeaderText = "金額";
            AccountOrderColumn.MinimumWidth = 20;
            AccountOrderColumn.Name = "PatMoney";
            AccountOrderColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountNoteColumn
            // 
            AccountNoteColumn.HeaderText = "メモ";
            AccountNoteColumn.MinimumWidth = 20;
            AccountNoteColumn.Name = "PatMemo";
            AccountNoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // MonthNoteColumn
            // 
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleCenter;
            MonthNoteColumn.DefaultCellStyle = dataGridViewCellStyle23;
            MonthNoteColumn.HeaderText = "クレジット";
            MonthNoteColumn.Name = "Column4";
            MonthNoteColumn.ReadOnly = true;
            MonthNoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FilterAmountColumn
            // 
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleLeft;
            FilterAmountColumn.DefaultCellStyle = dataGridViewCellStyle24;
            FilterAmountColumn.HeaderText = "分類";
            FilterAmountColumn.Name = "CategorySheetCategory";
            FilterAmountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FilterNoteColumn
            // 
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleLeft;
            FilterNoteColumn.DefaultCellStyle = dataGridViewCellStyle25;
            FilterNoteColumn.HeaderText = "ショートカット";
            FilterNoteColumn.Name = "CategorySheetShortCut";
            FilterNoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FilterTypeColumn
            // 
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N0";
            dataGridViewCellStyle26.NullValue = null;
            FilterTypeColumn.DefaultCellStyle = dataGridViewCellStyle26;
            FilterTypeColumn.HeaderText = "予算";
            FilterTypeColumn.Name = "CategorySheetBudget";
            FilterTypeColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FilterTagColumn
            // 
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleLeft;
            FilterTagColumn.DefaultCellStyle = dataGridViewCellStyle27;
            FilterTagColumn.HeaderText = "コメント";
            FilterTagColumn.Name = "CategorySheetComment";
            FilterTagColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ReportDateColumn
            // 
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ReportDateColumn.DefaultCellStyle = dataGridViewCellStyle28;
            ReportDateColumn.HeaderText = "口座";
            ReportDateColumn.Name = "AccountSheetAccount";
            ReportDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ReportAmountColumn
            // 
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ReportAmountColumn.DefaultCellStyle = dataGridViewCellStyle29;
            ReportAmountColumn.HeaderText = "ショートカット";
            ReportAmountColumn.Name = "AccountSheetShortCut";
            ReportAmountColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ReportNoteColumn
            // 
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "N0";
            dataGridViewCellStyle30.NullValue = null;
            ReportNoteColumn.DefaultCellStyle = dataGridViewCellStyle30;
            ReportNoteColumn.HeaderText = "予算";
            ReportNoteColumn.Name = "AccountSheetBudget";
            ReportNoteColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ReportTotalColumn
            // 
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ReportTotalColumn.DefaultCellStyle = dataGridViewCellStyle31;
            ReportTotalColumn.HeaderText = "コメント";
            ReportTotalColumn.Name = "AccountSheetComment";
            ReportTotalColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // FilterDateColumn
            // 
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleRight;
            FilterDateColumn.DefaultCellStyle = dataGridViewCellStyle32;
            FilterDateColumn.HeaderText = "予算";
            FilterDateColumn.Name = "Column5";
            FilterDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // ColumnDate
            // 
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColumnDate.DefaultCellStyle = dataGridViewCellStyle33;
            ColumnDate.HeaderText = "分類";
            ColumnDate.Name = "Category";
            // 
            // ColumnAmount
            // 
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ColumnAmount.DefaultCellStyle = dataGridViewCellStyle34;
            ColumnAmount.HeaderText = "ショートカット";
            ColumnAmount.Name = "ShortCut";
            // 
            // ColumnNote
            // 
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle35.Format = "N0";
            dataGridViewCellStyle35.NullValue = null;
            ColumnNote.DefaultCellStyle = dataGridViewCellStyle35;
            ColumnNote.HeaderText = "予算";
            ColumnNote.Name = "Budget";
            // 
            // ColumnBalance
            // 
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleLeft;
            ColumnBalance.DefaultCellStyle = dataGridViewCellStyle36;
            ColumnBalance.HeaderText = "コメント";
            ColumnBalance.Name = "Comment";
            // 
            // DateColumn
            // 
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleLeft;
            DateColumn.DefaultCellStyle = dataGridViewCellStyle37;
            DateColumn.HeaderText = "口座";
            DateColumn.Name = "Column1";
            // 
            // AmountColumn
            // 
            dataGridViewCellStyle38.Alignment = DataGridViewContentAlignment.MiddleCenter;
            AmountColumn.DefaultCellStyle = dataGridViewCellStyle38;
            AmountColumn.HeaderText = "ショートカット";
            AmountColumn.Name = "Column2";
            // 
            // NoteColumn
            // 
            dataGridViewCellStyle39.Alignment = DataGridViewContentAlignment.MiddleLeft;
            NoteColumn.DefaultCellStyle = dataGridViewCellStyle39;
            NoteColumn.HeaderText = "コメント";
            NoteColumn.Name = "Column3";
            // 
            // MainForm
            // 
            AutoScaleDimensions = new SizeF(7F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(632, 390);
            Controls.Add(SidePanel);
            Controls.Add(StatusBar);
            Controls.Add(MainMenu);
            Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            Icon = (Icon)resources.GetObject("$this.Icon");
            MinimumSize = new Size(640, 400);
            Name = "ClassMainForm";
            StartPosition = FormStartPosition.Manual;
            Text = "ひなたの家計簿";
            Load += new EventHandler(OnFormLoad);
            Shown += new EventHandler(ShowNotices);
            FormClosing += new FormClosingEventHandler(OnFormClosingCheck);
            Resize += new EventHandler(HandleResize);
            DayContextMenu.ResumeLayout(false);
            ColumnContextMenu.ResumeLayout(false);
            RowContextMenu.ResumeLayout(false);
            CategoryMenu.ResumeLayout(false);
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
            AccountContextMenu.ResumeLayout(false);
            ChartContextMenu.ResumeLayout(false);
            AccountMenu.ResumeLayout(false);
            StatusBar.ResumeLayout(false);
            StatusBar.PerformLayout();
            SidePanel.ResumeLayout(false);
            ViewSelector.ResumeLayout(false);
            ReportTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)MoneyGrid).EndInit();
            EntryContextMenu.ResumeLayout(false);
            LedgerTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)CalendarGrid).EndInit();
            PatternContextMenu.ResumeLayout(false);
            SettingsTab.ResumeLayout(false);
            SettingsTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)MainGrid).EndInit();
            ItemContextMenu.ResumeLayout(false);
            FilterPanelBox.ResumeLayout(false);
            FilterPanelBox.PerformLayout();
            GraphTab.ResumeLayout(false);
            MainTabControl.ResumeLayout(false);
            AccountTabPanel.ResumeLayout(false);
            AccountTabPanel.PerformLayout();
            ItemListContextMenu.ResumeLayout(false);
            CategoryTabPanel.ResumeLayout(false);
            CategoryTabPanel.PerformLayout();
            ReportTabPanel.ResumeLayout(false);
            ReportTabPanel.PerformLayout();
            MonthTab.ResumeLayout(false);
            MainSplitter.Panel1.ResumeLayout(false);
            MainSplitter.Panel2.ResumeLayout(false);
            MainSplitter.ResumeLayout(false);
            CategoryContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)CategoryGrid).EndInit();
            SummaryTab.ResumeLayout(false);
            SummaryTab.PerformLayout();
            SideSplitter.Panel1.ResumeLayout(false);
            SideSplitter.Panel2.ResumeLayout(false);
            SideSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PrimaryPicker).EndInit();
            TransferTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)TransferPicker).EndInit();
            CategoryContextMenu2.ResumeLayout(false);
            ColumnContextMenu2.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
