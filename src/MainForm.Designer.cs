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
            EditMenu = new ContextMenuStrip(Components);
            UndoMenuItem = new ToolStripMenuItem();
            ClearMenuItem = new ToolStripMenuItem();
            EditSeparatorOne = new ToolStripSeparator();
            CutMenuItem = new ToolStripMenuItem();
            CopyMenuItem = new ToolStripMenuItem();
            PasteMenuItem = new ToolStripMenuItem();
            DeleteRowsMenuItem = new ToolStripMenuItem();
            InsertRowMenuItem = new ToolStripMenuItem();
            EditSeparatorTwo = new ToolStripSeparator();
            SortEarlierMenuItem = new ToolStripMenuItem();
            SortLaterMenuItem = new ToolStripMenuItem();
            EditMenuItem = new ToolStripMenuItem();
            AddInfoListMenu = new ContextMenuStrip(Components);
            NewColumnMenuItem = new ToolStripMenuItem();
            DeleteColumnMenuItem = new ToolStripMenuItem();
            RenameColumnMenuItem = new ToolStripMenuItem();
            AccountSheetMenu = new ContextMenuStrip(Components);
            NewAccountMenuItem = new ToolStripMenuItem();
            DeleteAccountMenuItem = new ToolStripMenuItem();
            FileMenuItem = new ToolStripMenuItem();
            FileMenu = new ContextMenuStrip(Components);
            SaveMenuItem = new ToolStripMenuItem();
            SaveAsMenuItem = new ToolStripMenuItem();
            CloseMenuItem = new ToolStripMenuItem();
            ExitWithoutSavingMenuItem = new ToolStripMenuItem();
            FileSeparator = new ToolStripSeparator();
            ExportCsvMenuItem = new ToolStripMenuItem();
            ImportCsvMenuItem = new ToolStripMenuItem();
            MainMenu = new MenuStrip();
            MoveMenuItem = new ToolStripMenuItem();
            AccountContextMenu = new ContextMenuStrip(Components);
            PreviousDayMenuItem = new ToolStripMenuItem();
            NextDayMenuItem = new ToolStripMenuItem();
            PreviousMonthMenuItem = new ToolStripMenuItem();
            NextMonthMenuItem = new ToolStripMenuItem();
            TodayMenuItem = new ToolStripMenuItem();
            MoveSeparatorOne = new ToolStripSeparator();
            PreviousEmptyCellMenuItem = new ToolStripMenuItem();
            NextCellItem = new ToolStripMenuItem();
            MoveSeparatorTwo = new ToolStripSeparator();
            FindMenuItem = new ToolStripMenuItem();
            FindPreviousMenuItem = new ToolStripMenuItem();
            FindNextItem = new ToolStripMenuItem();
            ToolsMenuItem = new ToolStripMenuItem();
            ToolsMenu = new ContextMenuStrip(Components);
            AddTransferItem = new ToolStripMenuItem();
            AdjustBalanceMenuItem = new ToolStripMenuItem();
            ToolsSeparatorOne = new ToolStripSeparator();
            SumMenuItem = new ToolStripMenuItem();
            ConsumptionTaxMenuItem = new ToolStripMenuItem();
            ResetCurrentMenuItem = new ToolStripMenuItem();
            ToolsSeparatorTwo = new ToolStripSeparator();
            FilterItem = new ToolStripMenuItem();
            ClearFilterItem = new ToolStripMenuItem();
            ToolsSeparatorThree = new ToolStripSeparator();
            InputPatternMenuItem = new ToolStripMenuItem();
            RegisterPatternMenuItem = new ToolStripMenuItem();
            OtherMenuItem = new ToolStripMenuItem();
            OtherMenu = new ContextMenuStrip(Components);
            SettingsMenuItem = new ToolStripMenuItem();
            HelpMenuItem = new ToolStripMenuItem();
            AboutMenuItem = new ToolStripMenuItem();
            StatusBar = new StatusStrip();
            StatusLabel = new ToolStripStatusLabel();
            EmptyMenu = new ContextMenuStrip(Components);
            SidePanel = new Panel();
            MainTabs = new ConfigTabControl();
            MoneyTab = new TabPage();
            MoneyGrid = new BufferedGridView();
            MoneyMenu = new ContextMenuStrip(Components);
            MoneyUndoMenuItem = new ToolStripMenuItem();
            MoneyClearMenuItem = new ToolStripMenuItem();
            MoneySeparator = new ToolStripSeparator();
            MoneyCutMenuItem = new ToolStripMenuItem();
            MoneyCopyMenuItem = new ToolStripMenuItem();
            MoneyPasteMenuItem = new ToolStripMenuItem();
            MoneyDeleteRowsMenuItem = new ToolStripMenuItem();
            MoneyInsertRowMenuItem = new ToolStripMenuItem();
            DiaryTab = new TabPage();
            CalendarGrid = new CalendarGrid();
            DiaryMenu = new ContextMenuStrip(Components);
            DiaryUndoMenuItem = new ToolStripMenuItem();
            DiaryClearMenuItem = new ToolStripMenuItem();
            DiarySeparator = new ToolStripSeparator();
            DiaryCutMenuItem = new ToolStripMenuItem();
            DiaryCopyMenuItem = new ToolStripMenuItem();
            DiaryPasteMenuItem = new ToolStripMenuItem();
            TotalTab = new TabPage();
            MeasureLabel = new Label();
            TotalSheet = new CategoryGridView();
            TotalMenu = new ContextMenuStrip(Components);
            TotalCopyMenuItem = new ToolStripMenuItem();
            TotalOptionsPanel = new Panel();
            TotalPeriodLabel = new Label();
            TotalUnitLabel = new Label();
            TotalMonthCombo = new ComboBox();
            TotalYearCombo = new ComboBox();
            TotalPeriodCombo = new ComboBox();
            GraphTab = new TabPage();
            GraphTabs = new System.Windows.Forms.TabControl();
            LineGraphTab = new ChartCanvas();
            GraphMenu = new ContextMenuStrip(Components);
            GraphCopyMenuItem = new ToolStripMenuItem();
            LineEndLabel = new Label();
            LineStartLabel = new Label();
            LineEndCombo = new ComboBox();
            LineStartCombo = new ComboBox();
            LineYScaleCheck = new CheckBox();
            LineXScaleCheck = new CheckBox();
            LineMarkerCheck = new CheckBox();
            LineUnitLabel = new Label();
            LineItemList = new CheckedListBox();
            LineBudgetCheck = new CheckBox();
            LineTotalCheck = new CheckBox();
            LineKindCombo = new ComboBox();
            LinePeriodCombo = new ComboBox();
            BarGraphTab = new ChartCanvas();
            BarEndCombo = new ComboBox();
            BarStartCombo = new ComboBox();
            BarEndLabel = new Label();
            BarStartLabel = new Label();
            BarItemCombo = new ComboBox();
            BarYScaleCheck = new CheckBox();
            BarUnitLabel = new Label();
            BarTotalCheck = new CheckBox();
            BarKindCombo = new ComboBox();
            BarPeriodCombo = new ComboBox();
            PieGraphTab = new ChartCanvas();
            PieUnitLabel = new Label();
            PieItemCombo = new ComboBox();
            PieKindCombo = new ComboBox();
            PieMonthCombo = new ComboBox();
            PiePeriodCombo = new ComboBox();
            CategoryTab = new TabPage();
            CategorySplitter = new System.Windows.Forms.SplitContainer();
            CategoryTree = new TreeView();
            CategoryContextMenu = new ContextMenuStrip(Components);
            NewSiblingCategoryMenuItem = new ToolStripMenuItem();
            NewChildCategoryMenuItem = new ToolStripMenuItem();
            DeleteCategoryMenuItem = new ToolStripMenuItem();
            RenameCategoryMenuItem = new ToolStripMenuItem();
            CategoryGrid = new CategoryGridView();
            CategoryCheckColumn = new DataGridViewCheckBoxColumn();
            CategoryNameColumn = new DataGridViewTextBoxColumn();
            CategoryShortCutColumn = new DataGridViewTextBoxColumn();
            CategoryBudgetColumn = new DataGridViewTextBoxColumn();
            CategoryAccountColumn = new DataGridViewComboBoxColumn();
            CategoryCommentColumn = new DataGridViewTextBoxColumn();
            AccountTab = new TabPage();
            AddInfoTextBox = new TextBox();
            AccountSplitter = new System.Windows.Forms.SplitContainer();
            AddInfoList = new ListBox();
            AddInfoSheet = new CategoryGridView();
            AccountCheckColumn = new DataGridViewCheckBoxColumn();
            AccountNameColumn = new DataGridViewTextBoxColumn();
            AccountShortCutColumn = new DataGridViewTextBoxColumn();
            AccountBudgetColumn = new DataGridViewTextBoxColumn();
            AccountCommentColumn = new DataGridViewTextBoxColumn();
            AccountCreditColumn = new DataGridViewTextBoxColumn();
            PatternTab = new TabPage();
            PatternSheet = new CategoryGridView();
            PatternNameColumn = new DataGridViewTextBoxColumn();
            PatternDateColumn = new DataGridViewTextBoxColumn();
            PatternCategoryColumn = new DataGridViewComboBoxColumn();
            PatternMoneyColumn = new DataGridViewTextBoxColumn();
            PatternMemoColumn = new DataGridViewTextBoxColumn();
            PatternAccountColumn = new DataGridViewComboBoxColumn();
            PatternMenu = new ContextMenuStrip(Components);
            AddPatternMenuItem = new ToolStripMenuItem();
            DeletePatternMenuItem = new ToolStripMenuItem();
            SaveDialog = new SaveFileDialog();
            UnusedMenuItem = new ToolStripMenuItem();
            UnusedSeparatorOne = new ToolStripSeparator();
            DragMenu = new ContextMenuStrip(Components);
            MoveHereMenuItem = new ToolStripMenuItem();
            MoveIntoMenuItem = new ToolStripMenuItem();
            OpenDialog = new OpenFileDialog();
            UnusedSeparatorTwo = new ToolStripSeparator();
            PatternInputMenu = new ContextMenuStrip(Components);
            UnusedPatternNameColumn = new DataGridViewTextBoxColumn();
            UnusedPatternDateColumn = new DataGridViewTextBoxColumn();
            UnusedPatternMoneyColumn = new DataGridViewTextBoxColumn();
            UnusedPatternMemoColumn = new DataGridViewTextBoxColumn();
            UnusedCreditColumn = new DataGridViewTextBoxColumn();
            UnusedCategoryColumn3 = new DataGridViewTextBoxColumn();
            UnusedShortCutColumn3 = new DataGridViewTextBoxColumn();
            UnusedBudgetColumn3 = new DataGridViewTextBoxColumn();
            UnusedCommentColumn3 = new DataGridViewTextBoxColumn();
            UnusedAccountColumn4 = new DataGridViewTextBoxColumn();
            UnusedShortCutColumn4 = new DataGridViewTextBoxColumn();
            UnusedBudgetColumn4 = new DataGridViewTextBoxColumn();
            UnusedCommentColumn4 = new DataGridViewTextBoxColumn();
            UnusedBudgetColumn = new DataGridViewTextBoxColumn();
            UnusedCategoryColumn2 = new DataGridViewTextBoxColumn();
            UnusedShortCutColumn2 = new DataGridViewTextBoxColumn();
            UnusedBudgetColumn2 = new DataGridViewTextBoxColumn();
            UnusedCommentColumn2 = new DataGridViewTextBoxColumn();
            UnusedAccountColumn = new DataGridViewTextBoxColumn();
            UnusedShortCutColumn = new DataGridViewTextBoxColumn();
            UnusedCommentColumn = new DataGridViewTextBoxColumn();
            EditMenu.SuspendLayout();
            AddInfoListMenu.SuspendLayout();
            AccountSheetMenu.SuspendLayout();
            FileMenu.SuspendLayout();
            MainMenu.SuspendLayout();
            AccountContextMenu.SuspendLayout();
            ToolsMenu.SuspendLayout();
            OtherMenu.SuspendLayout();
            StatusBar.SuspendLayout();
            SidePanel.SuspendLayout();
            MainTabs.SuspendLayout();
            MoneyTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)MoneyGrid).BeginInit();
            MoneyMenu.SuspendLayout();
            DiaryTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CalendarGrid).BeginInit();
            DiaryMenu.SuspendLayout();
            TotalTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)TotalSheet).BeginInit();
            TotalMenu.SuspendLayout();
            TotalOptionsPanel.SuspendLayout();
            GraphTab.SuspendLayout();
            GraphTabs.SuspendLayout();
            LineGraphTab.SuspendLayout();
            GraphMenu.SuspendLayout();
            BarGraphTab.SuspendLayout();
            PieGraphTab.SuspendLayout();
            CategoryTab.SuspendLayout();
            CategorySplitter.Panel1.SuspendLayout();
            CategorySplitter.Panel2.SuspendLayout();
            CategorySplitter.SuspendLayout();
            CategoryContextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)CategoryGrid).BeginInit();
            AccountTab.SuspendLayout();
            AccountSplitter.Panel1.SuspendLayout();
            AccountSplitter.Panel2.SuspendLayout();
            AccountSplitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)AddInfoSheet).BeginInit();
            PatternTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)PatternSheet).BeginInit();
            PatternMenu.SuspendLayout();
            DragMenu.SuspendLayout();
            SuspendLayout();
            // 
            // EditMenu
            // 
            EditMenu.Items.AddRange(new ToolStripItem[] { UndoMenuItem, ClearMenuItem, EditSeparatorOne, CutMenuItem, CopyMenuItem, PasteMenuItem, DeleteRowsMenuItem, InsertRowMenuItem, EditSeparatorTwo, SortEarlierMenuItem, SortLaterMenuItem });
            EditMenu.Name = "contextMenuStrip1";
            EditMenu.OwnerItem = EditMenuItem;
            EditMenu.RenderMode = ToolStripRenderMode.System;
            EditMenu.ShowImageMargin = false;
            EditMenu.Size = new Size(146, 214);
            EditMenu.Opening += new System.ComponentModel.CancelEventHandler(OnSecondMenuOpening);
            EditMenu.Closing += new ToolStripDropDownClosingEventHandler(OnSecondDropDownClosing);
            // 
            // UndoMenuItem
            // 
            UndoMenuItem.Name = "MainMenuItem元に戻す";
            UndoMenuItem.Size = new Size(145, 22);
            UndoMenuItem.Text = "元に戻す(&Z)";
            UndoMenuItem.Click += new EventHandler(OnUndoClick);
            // 
            // ClearMenuItem
            // 
            ClearMenuItem.Name = "MainMenuItem未入力にする";
            ClearMenuItem.Size = new Size(145, 22);
            ClearMenuItem.Text = "未入力にする(&U)";
            ClearMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // EditSeparatorOne
            // 
            EditSeparatorOne.Name = "toolStripSeparator1";
            EditSeparatorOne.Size = new Size(142, 6);
            // 
            // CutMenuItem
            // 
            CutMenuItem.Name = "MainMenuItem切り取り";
            CutMenuItem.Size = new Size(145, 22);
            CutMenuItem.Text = "切り取り(&X)";
            CutMenuItem.Click += new EventHandler(CutClick);
            // 
            // CopyMenuItem
            // 
            CopyMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            CopyMenuItem.Name = "MainMenuItemコピー";
            CopyMenuItem.Size = new Size(145, 22);
            CopyMenuItem.Text = "コピー(&C)";
            CopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // PasteMenuItem
            // 
            PasteMenuItem.Name = "MainMenuItem貼り付け";
            PasteMenuItem.Size = new Size(145, 22);
            PasteMenuItem.Text = "貼り付け(&P)";
            PasteMenuItem.Click += new EventHandler(PasteClick);
            // 
            // DeleteRowsMenuItem
            // 
            DeleteRowsMenuItem.Name = "MainMenuItem行削除";
            DeleteRowsMenuItem.Size = new Size(145, 22);
            DeleteRowsMenuItem.Text = "行削除(&D)";
            DeleteRowsMenuItem.Click += new EventHandler(DeleteRowsClick);
            // 
            // InsertRowMenuItem
            // 
            InsertRowMenuItem.Name = "MainMenuItem行挿入";
            InsertRowMenuItem.Size = new Size(145, 22);
            InsertRowMenuItem.Text = "行挿入(&I)";
            InsertRowMenuItem.Click += new EventHandler(InsertRowClick);
            // 
            // EditSeparatorTwo
            // 
            EditSeparatorTwo.Name = "toolStripSeparator2";
            EditSeparatorTwo.Size = new Size(142, 6);
            // 
            // SortEarlierMenuItem
            // 
            SortEarlierMenuItem.Name = "MainMenuItem入力昇順にソート";
            SortEarlierMenuItem.Size = new Size(145, 22);
            SortEarlierMenuItem.Text = "入力昇順にソート(&A)";
            SortEarlierMenuItem.Click += new EventHandler(SortEarlierClick);
            // 
            // SortLaterMenuItem
            // 
            SortLaterMenuItem.Name = "MainMenuItem入力降順にソート";
            SortLaterMenuItem.Size = new Size(145, 22);
            SortLaterMenuItem.Text = "入力降順にソート(&B)";
            SortLaterMenuItem.Click += new EventHandler(SortLaterClick);
            // 
            // EditMenuItem
            // 
            EditMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            EditMenuItem.DropDown = EditMenu;
            EditMenuItem.Name = "MainMenu編集";
            EditMenuItem.Size = new Size(56, 20);
            EditMenuItem.Text = "編集(&E)";
            // 
            // AddInfoListMenu
            // 
            AddInfoListMenu.Items.AddRange(new ToolStripItem[] { NewColumnMenuItem, DeleteColumnMenuItem, RenameColumnMenuItem });
            AddInfoListMenu.Name = "cmsAddInfoList";
            AddInfoListMenu.RenderMode = ToolStripRenderMode.System;
            AddInfoListMenu.ShowImageMargin = false;
            AddInfoListMenu.ShowItemToolTips = false;
            AddInfoListMenu.Size = new Size(171, 70);
            // 
            // NewColumnMenuItem
            // 
            NewColumnMenuItem.Name = "ToolStripMenuItem新規列作成";
            NewColumnMenuItem.Size = new Size(170, 22);
            NewColumnMenuItem.Text = "新しい列を作る";
            NewColumnMenuItem.Click += new EventHandler(AddColumnClick);
            // 
            // DeleteColumnMenuItem
            // 
            DeleteColumnMenuItem.Enabled = false;
            DeleteColumnMenuItem.Name = "ToolStripMenuItem列削除";
            DeleteColumnMenuItem.Size = new Size(170, 22);
            DeleteColumnMenuItem.Text = "選択している列を削除する";
            DeleteColumnMenuItem.Click += new EventHandler(DeleteColumnClick);
            // 
            // RenameColumnMenuItem
            // 
            RenameColumnMenuItem.Enabled = false;
            RenameColumnMenuItem.Name = "ToolStripMenuItem列名変更";
            RenameColumnMenuItem.Size = new Size(170, 22);
            RenameColumnMenuItem.Text = "列の名前を変更する";
            RenameColumnMenuItem.Click += new EventHandler(RenameColumnClick);
            // 
            // AccountSheetMenu
            // 
            AccountSheetMenu.Items.AddRange(new ToolStripItem[] { NewAccountMenuItem, DeleteAccountMenuItem });
            AccountSheetMenu.Name = "cmsAccountConfigSheet";
            AccountSheetMenu.RenderMode = ToolStripRenderMode.System;
            AccountSheetMenu.ShowImageMargin = false;
            AccountSheetMenu.ShowItemToolTips = false;
            AccountSheetMenu.Size = new Size(183, 48);
            // 
            // NewAccountMenuItem
            // 
            NewAccountMenuItem.Name = "ToolStripMenuItem新規口座作成";
            NewAccountMenuItem.Size = new Size(182, 22);
            NewAccountMenuItem.Text = "新しい口座を作る";
            NewAccountMenuItem.Click += new EventHandler(AddAccountClick);
            // 
            // DeleteAccountMenuItem
            // 
            DeleteAccountMenuItem.Name = "ToolStripMenuItem口座削除";
            DeleteAccountMenuItem.Size = new Size(182, 22);
            DeleteAccountMenuItem.Text = "選択している口座を削除する";
            DeleteAccountMenuItem.Click += new EventHandler(DeleteAccountClick);
            // 
            // FileMenuItem
            // 
            FileMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            FileMenuItem.DropDown = FileMenu;
            FileMenuItem.Name = "MainMenuファイル";
            FileMenuItem.Size = new Size(66, 20);
            FileMenuItem.Text = "ファイル(&F)";
            // 
            // FileMenu
            // 
            FileMenu.Items.AddRange(new ToolStripItem[] { SaveMenuItem, SaveAsMenuItem, CloseMenuItem, ExitWithoutSavingMenuItem, FileSeparator, ExportCsvMenuItem, ImportCsvMenuItem });
            FileMenu.Name = "cmsFile";
            FileMenu.OwnerItem = FileMenuItem;
            FileMenu.RenderMode = ToolStripRenderMode.System;
            FileMenu.ShowImageMargin = false;
            FileMenu.ShowItemToolTips = false;
            FileMenu.Size = new Size(153, 142);
            FileMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFirstMenuOpening);
            FileMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFirstDropDownClosing);
            // 
            // SaveMenuItem
            // 
            SaveMenuItem.Name = "MainMenuItem上書き保存";
            SaveMenuItem.Size = new Size(152, 22);
            SaveMenuItem.Text = "上書き保存(&S)";
            SaveMenuItem.Click += new EventHandler(HandleSaveMenuClick);
            // 
            // SaveAsMenuItem
            // 
            SaveAsMenuItem.Name = "MainMenuItem名前を付けて保存";
            SaveAsMenuItem.Size = new Size(152, 22);
            SaveAsMenuItem.Text = "名前を付けて保存(&A)";
            SaveAsMenuItem.Click += new EventHandler(HandleSaveAsClick);
            // 
            // CloseMenuItem
            // 
            CloseMenuItem.Name = "MainMenuItem保存して終了";
            CloseMenuItem.Size = new Size(152, 22);
            CloseMenuItem.Text = "保存して終了(&E)";
            CloseMenuItem.Click += new EventHandler(HandleCloseClick);
            // 
            // ExitWithoutSavingMenuItem
            // 
            ExitWithoutSavingMenuItem.Name = "MainMenuItem保存せず終了";
            ExitWithoutSavingMenuItem.Size = new Size(152, 22);
            ExitWithoutSavingMenuItem.Text = "保存せず終了(&B)";
            ExitWithoutSavingMenuItem.Click += new EventHandler(HandleExitClick);
            // 
            // FileSeparator
            // 
            FileSeparator.Name = "toolStripSeparator7";
            FileSeparator.Size = new Size(149, 6);
            // 
            // ExportCsvMenuItem
            // 
            ExportCsvMenuItem.Name = "MainMenuItemCSV形式で保存";
            ExportCsvMenuItem.Size = new Size(152, 22);
            ExportCsvMenuItem.Text = "CSV形式で保存(&C)";
            ExportCsvMenuItem.Click += new EventHandler(OnExportClick);
            // 
            // ImportCsvMenuItem
            // 
            ImportCsvMenuItem.Name = "MainMenuItemCSV形式を読込み";
            ImportCsvMenuItem.Size = new Size(152, 22);
            ImportCsvMenuItem.Text = "CSV形式を読込み(&R)";
            ImportCsvMenuItem.Click += new EventHandler(OnImportClick);
            // 
            // MainMenu
            // 
            MainMenu.BackColor = SystemColors.Control;
            MainMenu.BackgroundImageLayout = ImageLayout.None;
            MainMenu.Items.AddRange(new ToolStripItem[] { FileMenuItem, EditMenuItem, MoveMenuItem, ToolsMenuItem, OtherMenuItem });
            MainMenu.Location = new Point(0, 0);
            MainMenu.Name = "MainMenu";
            MainMenu.Padding = new Padding(7, 2, 0, 2);
            MainMenu.RenderMode = ToolStripRenderMode.System;
            MainMenu.Size = new Size(632, 24);
            MainMenu.TabIndex = 3;
            MainMenu.Text = "menuStrip1";
            // 
            // MoveMenuItem
            // 
            MoveMenuItem.DropDown = AccountContextMenu;
            MoveMenuItem.Name = "MainMenu移動";
            MoveMenuItem.Size = new Size(56, 20);
            MoveMenuItem.Text = "移動(&J)";
            // 
            // AccountContextMenu
            // 
            AccountContextMenu.Items.AddRange(new ToolStripItem[] { PreviousDayMenuItem, NextDayMenuItem, PreviousMonthMenuItem, NextMonthMenuItem, TodayMenuItem, MoveSeparatorOne, PreviousEmptyCellMenuItem, NextCellItem, MoveSeparatorTwo, FindMenuItem, FindPreviousMenuItem, FindNextItem });
            AccountContextMenu.Name = "cmsSearch";
            AccountContextMenu.OwnerItem = MoveMenuItem;
            AccountContextMenu.RenderMode = ToolStripRenderMode.System;
            AccountContextMenu.ShowImageMargin = false;
            AccountContextMenu.ShowItemToolTips = false;
            AccountContextMenu.Size = new Size(173, 236);
            AccountContextMenu.Opening += new System.ComponentModel.CancelEventHandler(OnThirdMenuOpening);
            AccountContextMenu.Closing += new ToolStripDropDownClosingEventHandler(OnThirdDropDownClosing);
            // 
            // PreviousDayMenuItem
            // 
            PreviousDayMenuItem.Name = "MainMenuItem前の日に移動";
            PreviousDayMenuItem.Size = new Size(172, 22);
            PreviousDayMenuItem.Text = "前の日に移動(&B)";
            PreviousDayMenuItem.Click += new EventHandler(PrevDayClick);
            // 
            // NextDayMenuItem
            // 
            NextDayMenuItem.Name = "MainMenuItem次の日に移動";
            NextDayMenuItem.Size = new Size(172, 22);
            NextDayMenuItem.Text = "次の日に移動(&N)";
            NextDayMenuItem.Click += new EventHandler(NextDayClick);
            // 
            // PreviousMonthMenuItem
            // 
            PreviousMonthMenuItem.Name = "MainMenuItem前の月初めに移動";
            PreviousMonthMenuItem.Size = new Size(172, 22);
            PreviousMonthMenuItem.Text = "前の月初めに移動(&V)";
            PreviousMonthMenuItem.Click += new EventHandler(GoPreviousMonth);
            // 
            // NextMonthMenuItem
            // 
            NextMonthMenuItem.Name = "MainMenuItem次の月初めに移動";
            NextMonthMenuItem.Size = new Size(172, 22);
            NextMonthMenuItem.Text = "次の月初めに移動(&M)";
            NextMonthMenuItem.Click += new EventHandler(GoNextMonth);
            // 
            // TodayMenuItem
            // 
            TodayMenuItem.Name = "MainMenuItem今日に移動";
            TodayMenuItem.Size = new Size(172, 22);
            TodayMenuItem.Text = "今日に移動(&T)";
            TodayMenuItem.Click += new EventHandler(GoToToday);
            // 
            // MoveSeparatorOne
            // 
            MoveSeparatorOne.Name = "toolStripSeparator3";
            MoveSeparatorOne.Size = new Size(169, 6);
            // 
            // PreviousEmptyCellMenuItem
            // 
            PreviousEmptyCellMenuItem.Name = "MainMenuItem前の未入力セルに移動";
            PreviousEmptyCellMenuItem.Size = new Size(172, 22);
            PreviousEmptyCellMenuItem.Text = "前の未入力セルに移動(&A)";
            PreviousEmptyCellMenuItem.Click += new EventHandler(SelectPreviousCell);
            // 
            // NextCellItem
            // 
            NextCellItem.Name = "MainMenuItem次の未入力セルに移動";
            NextCellItem.Size = new Size(172, 22);
            NextCellItem.Text = "次の未入力セルに移動(&B)";
            NextCellItem.Click += new EventHandler(SelectNextCell);
            // 
            // MoveSeparatorTwo
            // 
            MoveSeparatorTwo.Name = "toolStripSeparator4";
            MoveSeparatorTwo.Size = new Size(169, 6);
            // 
            // FindMenuItem
            // 
            FindMenuItem.Name = "MainMenuItem検索";
            FindMenuItem.Size = new Size(172, 22);
            FindMenuItem.Text = "検索(&F)";
            FindMenuItem.Click += new EventHandler(ShowSearchPanel);
            // 
            // FindPreviousMenuItem
            // 
            FindPreviousMenuItem.Name = "MainMenuItem上検索";
            FindPreviousMenuItem.Size = new Size(172, 22);
            FindPreviousMenuItem.Text = "上検索(&G)";
            FindPreviousMenuItem.Click += new EventHandler(FindPrevious);
            // 
            // FindNextItem
            // 
            FindNextItem.Name = "MainMenuItem下検索";
            FindNextItem.Size = new Size(172, 22);
            FindNextItem.Text = "下検索(H)";
            FindNextItem.Click += new EventHandler(FindNextHandler);
            // 
            // ToolsMenuItem
            // 
            ToolsMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Text;
            ToolsMenuItem.DropDown = ToolsMenu;
            ToolsMenuItem.Name = "MainMenuツール";
            ToolsMenuItem.Size = new Size(61, 20);
            ToolsMenuItem.Text = "ツール(&T)";
            // 
            // ToolsMenu
            // 
            ToolsMenu.Items.AddRange(new ToolStripItem[] { AddTransferItem, AdjustBalanceMenuItem, ToolsSeparatorOne, SumMenuItem, ConsumptionTaxMenuItem, ResetCurrentMenuItem, ToolsSeparatorTwo, FilterItem, ClearFilterItem, ToolsSeparatorThree, InputPatternMenuItem, RegisterPatternMenuItem });
            ToolsMenu.Name = "cmsTool";
            ToolsMenu.OwnerItem = ToolsMenuItem;
            ToolsMenu.RenderMode = ToolStripRenderMode.System;
            ToolsMenu.ShowImageMargin = false;
            ToolsMenu.Size = new Size(142, 220);
            ToolsMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFourthMenuOpening);
            ToolsMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFourthDropDownClosing);
            // 
            // AddTransferItem
            // 
            AddTransferItem.Name = "MainMenuItem口座間移動";
            AddTransferItem.Size = new Size(141, 22);
            AddTransferItem.Text = "口座間移動(&M)";
            AddTransferItem.Click += new EventHandler(AddTransferEntries);
            // 
            // AdjustBalanceMenuItem
            // 
            AdjustBalanceMenuItem.Name = "MainMenuItem残高調整";
            AdjustBalanceMenuItem.Size = new Size(141, 22);
            AdjustBalanceMenuItem.Text = "残高調整(&A)";
            AdjustBalanceMenuItem.Click += new EventHandler(AddEntry);
            // 
            // ToolsSeparatorOne
            // 
            ToolsSeparatorOne.Name = "toolStripSeparator8";
            ToolsSeparatorOne.Size = new Size(138, 6);
            // 
            // SumMenuItem
            // 
            SumMenuItem.Name = "MainMenuItem合計計算";
            SumMenuItem.Size = new Size(141, 22);
            SumMenuItem.Text = "合計計算(&S)";
            SumMenuItem.Click += new EventHandler(ShowSelectionTotal);
            // 
            // ConsumptionTaxMenuItem
            // 
            ConsumptionTaxMenuItem.Name = "MainMenuItem消費税計算";
            ConsumptionTaxMenuItem.Size = new Size(141, 22);
            ConsumptionTaxMenuItem.Text = "消費税計算(&Z)";
            ConsumptionTaxMenuItem.Click += new EventHandler(ApplyConsumptionTax);
            // 
            // ResetCurrentMenuItem
            // 
            ResetCurrentMenuItem.Name = "MainMenuItem今回収支リセット";
            ResetCurrentMenuItem.Size = new Size(141, 22);
            ResetCurrentMenuItem.Text = "今回収支リセット(&R)";
            ResetCurrentMenuItem.Click += new EventHandler(AssignNewestTick);
            // 
            // ToolsSeparatorTwo
            // 
            ToolsSeparatorTwo.Name = "toolStripSeparator9";
            ToolsSeparatorTwo.Size = new Size(138, 6);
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
            // ToolsSeparatorThree
            // 
            ToolsSeparatorThree.Name = "toolStripSeparator10";
            ToolsSeparatorThree.Size = new Size(138, 6);
            // 
            // InputPatternMenuItem
            // 
            InputPatternMenuItem.Name = "MainMenuItemパターン入力";
            InputPatternMenuItem.Size = new Size(141, 22);
            InputPatternMenuItem.Text = "パターン入力(&P)";
            InputPatternMenuItem.Click += new EventHandler(ShowInputPatternMenu);
            // 
            // RegisterPatternMenuItem
            // 
            RegisterPatternMenuItem.Name = "MainMenuItemパターン登録";
            RegisterPatternMenuItem.Size = new Size(141, 22);
            RegisterPatternMenuItem.Text = "パターン登録(&T)";
            RegisterPatternMenuItem.Click += new EventHandler(AddSelectedRowsToPatternClick);
            // 
            // OtherMenuItem
            // 
            OtherMenuItem.DropDown = OtherMenu;
            OtherMenuItem.Name = "MainMenuその他";
            OtherMenuItem.Size = new Size(64, 20);
            OtherMenuItem.Text = "その他(&O)";
            // 
            // OtherMenu
            // 
            OtherMenu.AutoSize = false;
            OtherMenu.Items.AddRange(new ToolStripItem[] { SettingsMenuItem, HelpMenuItem, AboutMenuItem });
            OtherMenu.Name = "cmsEtc";
            OtherMenu.OwnerItem = OtherMenuItem;
            OtherMenu.RenderMode = ToolStripRenderMode.System;
            OtherMenu.ShowImageMargin = false;
            OtherMenu.ShowItemToolTips = false;
            OtherMenu.Size = new Size(131, 92);
            OtherMenu.Opening += new System.ComponentModel.CancelEventHandler(OnFifthMenuOpening);
            OtherMenu.Closing += new ToolStripDropDownClosingEventHandler(OnFifthDropDownClosing);
            // 
            // SettingsMenuItem
            // 
            SettingsMenuItem.Name = "MainMenuItem設定";
            SettingsMenuItem.Size = new Size(130, 22);
            SettingsMenuItem.Text = "設定(&E)";
            SettingsMenuItem.Click += new EventHandler(ShowSettingsDialogClick);
            // 
            // HelpMenuItem
            // 
            HelpMenuItem.Name = "MainMenuItemヘルプ";
            HelpMenuItem.Size = new Size(130, 22);
            HelpMenuItem.Text = "ヘルプ(&H)";
            HelpMenuItem.Click += new EventHandler(ShowHelpClick);
            // 
            // AboutMenuItem
            // 
            AboutMenuItem.Name = "MainMenuItemバージョン情報";
            AboutMenuItem.Size = new Size(130, 22);
            AboutMenuItem.Text = "バージョン情報(&V)";
            AboutMenuItem.Click += new EventHandler(ShowVersionInfoClick);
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
            // EmptyMenu
            // 
            EmptyMenu.Name = "contextMenuStrip1";
            EmptyMenu.Size = new Size(61, 4);
            // 
            // SidePanel
            // 
            SidePanel.Controls.Add(MainTabs);
            SidePanel.Dock = DockStyle.Fill;
            SidePanel.Location = new Point(0, 24);
            SidePanel.Name = "panel1";
            SidePanel.Size = new Size(632, 344);
            SidePanel.TabIndex = 7;
            // 
            // MainTabs
            // 
            MainTabs.Controls.Add(MoneyTab);
            MainTabs.Controls.Add(DiaryTab);
            MainTabs.Controls.Add(TotalTab);
            MainTabs.Controls.Add(GraphTab);
            MainTabs.Controls.Add(CategoryTab);
            MainTabs.Controls.Add(AccountTab);
            MainTabs.Controls.Add(PatternTab);
            MainTabs.Dock = DockStyle.Fill;
            MainTabs.Location = new Point(0, 0);
            MainTabs.Multiline = true;
            MainTabs.Name = "MainTab";
            MainTabs.Padding = new Point(0, 0);
            MainTabs.SelectedIndex = 0;
            MainTabs.Size = new Size(632, 344);
            MainTabs.TabIndex = 0;
            MainTabs.TabStop = false;
            MainTabs.SelectedIndexChanged += new EventHandler(OnViewModeChanged);
            // 
            // MoneyTab
            // 
            MoneyTab.Controls.Add(MoneyGrid);
            MoneyTab.ForeColor = SystemColors.ControlText;
            MoneyTab.Location = new Point(4, 22);
            MoneyTab.Name = "tabMoney";
            MoneyTab.Padding = new Padding(1);
            MoneyTab.Size = new Size(624, 318);
            MoneyTab.TabIndex = 0;
            MoneyTab.Text = "収支";
            MoneyTab.UseVisualStyleBackColor = true;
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
            MoneyGrid.ContextMenuStrip = MoneyMenu;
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
            // MoneyMenu
            // 
            MoneyMenu.Items.AddRange(new ToolStripItem[] { MoneyUndoMenuItem, MoneyClearMenuItem, MoneySeparator, MoneyCutMenuItem, MoneyCopyMenuItem, MoneyPasteMenuItem, MoneyDeleteRowsMenuItem, MoneyInsertRowMenuItem });
            MoneyMenu.Name = "cmsMoney";
            MoneyMenu.RenderMode = ToolStripRenderMode.System;
            MoneyMenu.ShowImageMargin = false;
            MoneyMenu.ShowItemToolTips = false;
            MoneyMenu.Size = new Size(144, 164);
            // 
            // MoneyUndoMenuItem
            // 
            MoneyUndoMenuItem.Name = "toolStripMoney0";
            MoneyUndoMenuItem.Size = new Size(143, 22);
            MoneyUndoMenuItem.Text = "toolStripMenuItem0";
            MoneyUndoMenuItem.Click += new EventHandler(OnUndoClick);
            // 
            // MoneyClearMenuItem
            // 
            MoneyClearMenuItem.Name = "toolStripMoney1";
            MoneyClearMenuItem.Size = new Size(143, 22);
            MoneyClearMenuItem.Text = "toolStripMenuItem1";
            MoneyClearMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // MoneySeparator
            // 
            MoneySeparator.Name = "toolStripSeparator11";
            MoneySeparator.Size = new Size(140, 6);
            // 
            // MoneyCutMenuItem
            // 
            MoneyCutMenuItem.Name = "toolStripMoney2";
            MoneyCutMenuItem.Size = new Size(143, 22);
            MoneyCutMenuItem.Text = "toolStripMenuItem2";
            MoneyCutMenuItem.Click += new EventHandler(CutClick);
            // 
            // MoneyCopyMenuItem
            // 
            MoneyCopyMenuItem.Name = "toolStripMoney3";
            MoneyCopyMenuItem.Size = new Size(143, 22);
            MoneyCopyMenuItem.Text = "toolStripMenuItem3";
            MoneyCopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // MoneyPasteMenuItem
            // 
            MoneyPasteMenuItem.Name = "toolStripMoney4";
            MoneyPasteMenuItem.Size = new Size(143, 22);
            MoneyPasteMenuItem.Text = "toolStripMenuItem4";
            MoneyPasteMenuItem.Click += new EventHandler(PasteClick);
            // 
            // MoneyDeleteRowsMenuItem
            // 
            MoneyDeleteRowsMenuItem.Name = "toolStripMoney5";
            MoneyDeleteRowsMenuItem.Size = new Size(143, 22);
            MoneyDeleteRowsMenuItem.Text = "toolStripMenuItem5";
            MoneyDeleteRowsMenuItem.Click += new EventHandler(DeleteRowsClick);
            // 
            // MoneyInsertRowMenuItem
            // 
            MoneyInsertRowMenuItem.Name = "toolStripMoney6";
            MoneyInsertRowMenuItem.Size = new Size(143, 22);
            MoneyInsertRowMenuItem.Text = "toolStripMenuItem6";
            MoneyInsertRowMenuItem.Click += new EventHandler(InsertRowClick);
            // 
            // DiaryTab
            // 
            DiaryTab.Controls.Add(CalendarGrid);
            DiaryTab.Location = new Point(4, 22);
            DiaryTab.Name = "tabDiary";
            DiaryTab.Padding = new Padding(1);
            DiaryTab.Size = new Size(624, 318);
            DiaryTab.TabIndex = 4;
            DiaryTab.Text = "日記";
            DiaryTab.UseVisualStyleBackColor = true;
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
            CalendarGrid.ContextMenuStrip = DiaryMenu;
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
            // DiaryMenu
            // 
            DiaryMenu.Items.AddRange(new ToolStripItem[] { DiaryUndoMenuItem, DiaryClearMenuItem, DiarySeparator, DiaryCutMenuItem, DiaryCopyMenuItem, DiaryPasteMenuItem });
            DiaryMenu.Name = "cmsDiary";
            DiaryMenu.RenderMode = ToolStripRenderMode.System;
            DiaryMenu.ShowImageMargin = false;
            DiaryMenu.ShowItemToolTips = false;
            DiaryMenu.Size = new Size(144, 120);
            // 
            // DiaryUndoMenuItem
            // 
            DiaryUndoMenuItem.Name = "toolStripDiary0";
            DiaryUndoMenuItem.Size = new Size(143, 22);
            DiaryUndoMenuItem.Text = "toolStripMenuItem0";
            DiaryUndoMenuItem.Click += new EventHandler(OnUndoClick);
            // 
            // DiaryClearMenuItem
            // 
            DiaryClearMenuItem.Name = "toolStripDiary1";
            DiaryClearMenuItem.Size = new Size(143, 22);
            DiaryClearMenuItem.Text = "toolStripMenuItem1";
            DiaryClearMenuItem.Click += new EventHandler(OnClearClick);
            // 
            // DiarySeparator
            // 
            DiarySeparator.Name = "toolStripSeparator12";
            DiarySeparator.Size = new Size(140, 6);
            // 
            // DiaryCutMenuItem
            // 
            DiaryCutMenuItem.Name = "toolStripDiary2";
            DiaryCutMenuItem.Size = new Size(143, 22);
            DiaryCutMenuItem.Text = "toolStripMenuItem2";
            DiaryCutMenuItem.Click += new EventHandler(CutClick);
            // 
            // DiaryCopyMenuItem
            // 
            DiaryCopyMenuItem.Name = "toolStripDiary3";
            DiaryCopyMenuItem.Size = new Size(143, 22);
            DiaryCopyMenuItem.Text = "toolStripMenuItem3";
            DiaryCopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // DiaryPasteMenuItem
            // 
            DiaryPasteMenuItem.Name = "toolStripDiary4";
            DiaryPasteMenuItem.Size = new Size(143, 22);
            DiaryPasteMenuItem.Text = "toolStripMenuItem4";
            DiaryPasteMenuItem.Click += new EventHandler(PasteClick);
            // 
            // TotalTab
            // 
            TotalTab.Controls.Add(MeasureLabel);
            TotalTab.Controls.Add(TotalSheet);
            TotalTab.Controls.Add(TotalOptionsPanel);
            TotalTab.Location = new Point(4, 22);
            TotalTab.Name = "tabTotal";
            TotalTab.Size = new Size(624, 318);
            TotalTab.TabIndex = 3;
            TotalTab.Text = "集計";
            TotalTab.UseVisualStyleBackColor = true;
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
            // TotalSheet
            // 
            TotalSheet.AllowUserToAddRows = false;
            TotalSheet.AllowUserToDeleteRows = false;
            TotalSheet.AllowUserToResizeColumns = false;
            TotalSheet.AllowUserToResizeRows = false;
            TotalSheet.BorderStyle = BorderStyle.None;
            TotalSheet.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            TotalSheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
            TotalSheet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            TotalSheet.ColumnHeadersVisible = false;
            TotalSheet.ContextMenuStrip = TotalMenu;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = SystemColors.Window;
            dataGridViewCellStyle4.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle4.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle4.Format = "N0";
            dataGridViewCellStyle4.NullValue = null;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.False;
            TotalSheet.DefaultCellStyle = dataGridViewCellStyle4;
            TotalSheet.Dock = DockStyle.Fill;
            TotalSheet.EditMode = DataGridViewEditMode.EditProgrammatically;
            TotalSheet.Location = new Point(0, 28);
            TotalSheet.Name = "TotalSheet";
            TotalSheet.ReadOnly = true;
            TotalSheet.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.False;
            TotalSheet.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            TotalSheet.RowHeadersVisible = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            TotalSheet.RowsDefaultCellStyle = dataGridViewCellStyle6;
            TotalSheet.RowTemplate.Height = 21;
            TotalSheet.RowTemplate.ReadOnly = true;
            TotalSheet.SelectionMode = DataGridViewSelectionMode.CellSelect;
            TotalSheet.ShowCellErrors = false;
            TotalSheet.ShowCellToolTips = false;
            TotalSheet.ShowEditingIcon = false;
            TotalSheet.ShowRowErrors = false;
            TotalSheet.Size = new Size(624, 290);
            TotalSheet.TabIndex = 1;
            TotalSheet.CellDoubleClick += new DataGridViewCellEventHandler(ApplyCellFilter);
            TotalSheet.Paint += new PaintEventHandler(OnPaintDeferredUpdates);
            TotalSheet.KeyDown += new KeyEventHandler(OnKeyDownFilter);
            TotalSheet.CellEnter += new DataGridViewCellEventHandler(OnCellHoverText);
            // 
            // TotalMenu
            // 
            TotalMenu.Items.AddRange(new ToolStripItem[] { TotalCopyMenuItem });
            TotalMenu.Name = "cmsTotal";
            TotalMenu.RenderMode = ToolStripRenderMode.System;
            TotalMenu.ShowImageMargin = false;
            TotalMenu.ShowItemToolTips = false;
            TotalMenu.Size = new Size(144, 26);
            // 
            // TotalCopyMenuItem
            // 
            TotalCopyMenuItem.Name = "toolStripTotal0";
            TotalCopyMenuItem.Size = new Size(143, 22);
            TotalCopyMenuItem.Text = "toolStripMenuItem2";
            TotalCopyMenuItem.Click += new EventHandler(CopyClick);
            // 
            // TotalOptionsPanel
            // 
            TotalOptionsPanel.Controls.Add(TotalPeriodLabel);
            TotalOptionsPanel.Controls.Add(TotalUnitLabel);
            TotalOptionsPanel.Controls.Add(TotalMonthCombo);
            TotalOptionsPanel.Controls.Add(TotalYearCombo);
            TotalOptionsPanel.Controls.Add(TotalPeriodCombo);
            TotalOptionsPanel.Dock = DockStyle.Top;
            TotalOptionsPanel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            TotalOptionsPanel.Location = new Point(0, 0);
            TotalOptionsPanel.Name = "panel2";
            TotalOptionsPanel.Size = new Size(624, 28);
            TotalOptionsPanel.TabIndex = 0;
            // 
            // TotalPeriodLabel
            // 
            TotalPeriodLabel.AutoSize = true;
            TotalPeriodLabel.Location = new Point(171, 6);
            TotalPeriodLabel.Name = "label2";
            TotalPeriodLabel.Size = new Size(37, 15);
            TotalPeriodLabel.TabIndex = 5;
            TotalPeriodLabel.Text = "期間";
            // 
            // TotalUnitLabel
            // 
            TotalUnitLabel.AutoSize = true;
            TotalUnitLabel.Location = new Point(4, 6);
            TotalUnitLabel.Name = "label1";
            TotalUnitLabel.Size = new Size(67, 15);
            TotalUnitLabel.TabIndex = 4;
            TotalUnitLabel.Text = "集計単位";
            // 
            // TotalMonthCombo
            // 
            TotalMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TotalMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            TotalMonthCombo.FormattingEnabled = true;
            TotalMonthCombo.Items.AddRange(new object[] { "１月", "２月", "３月", "４月", "５月", "６月", "７月", "８月", "９月", "10月", "11月", "12月" });
            TotalMonthCombo.Location = new Point(305, 2);
            TotalMonthCombo.Name = "T_ComboBoxMonth";
            TotalMonthCombo.Size = new Size(60, 23);
            TotalMonthCombo.TabIndex = 3;
            TotalMonthCombo.SelectedIndexChanged += new EventHandler(OnFromMonthChanged);
            // 
            // TotalYearCombo
            // 
            TotalYearCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TotalYearCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            TotalYearCombo.FormattingEnabled = true;
            TotalYearCombo.Location = new Point(213, 2);
            TotalYearCombo.Name = "T_ComboBoxYear";
            TotalYearCombo.Size = new Size(90, 23);
            TotalYearCombo.TabIndex = 2;
            TotalYearCombo.SelectedIndexChanged += new EventHandler(OnIntervalChanged);
            // 
            // TotalPeriodCombo
            // 
            TotalPeriodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            TotalPeriodCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            TotalPeriodCombo.FormattingEnabled = true;
            TotalPeriodCombo.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年", "全期間" });
            TotalPeriodCombo.Location = new Point(74, 2);
            TotalPeriodCombo.Name = "T_ComboBoxPeriod";
            TotalPeriodCombo.Size = new Size(85, 23);
            TotalPeriodCombo.TabIndex = 0;
            TotalPeriodCombo.SelectedIndexChanged += new EventHandler(OnPeriodChanged);
            // 
            // GraphTab
            // 
            GraphTab.Controls.Add(GraphTabs);
            GraphTab.Location = new Point(4, 22);
            GraphTab.Name = "tabGraph";
            GraphTab.Size = new Size(624, 318);
            GraphTab.TabIndex = 6;
            GraphTab.Text = "グラフ";
            GraphTab.UseVisualStyleBackColor = true;
            // 
            // GraphTabs
            // 
            GraphTabs.Controls.Add(LineGraphTab);
            GraphTabs.Controls.Add(BarGraphTab);
            GraphTabs.Controls.Add(PieGraphTab);
            GraphTabs.Dock = DockStyle.Fill;
            GraphTabs.Location = new Point(0, 0);
            GraphTabs.Multiline = true;
            GraphTabs.Name = "GraphTab";
            GraphTabs.SelectedIndex = 0;
            GraphTabs.Size = new Size(624, 318);
            GraphTabs.TabIndex = 0;
            // 
            // LineGraphTab
            // 
            LineGraphTab.ContextMenuStrip = GraphMenu;
            LineGraphTab.Controls.Add(LineEndLabel);
            LineGraphTab.Controls.Add(LineStartLabel);
            LineGraphTab.Controls.Add(LineEndCombo);
            LineGraphTab.Controls.Add(LineStartCombo);
            LineGraphTab.Controls.Add(LineYScaleCheck);
            LineGraphTab.Controls.Add(LineXScaleCheck);
            LineGraphTab.Controls.Add(LineMarkerCheck);
            LineGraphTab.Controls.Add(LineUnitLabel);
            LineGraphTab.Controls.Add(LineItemList);
            LineGraphTab.Controls.Add(LineBudgetCheck);
            LineGraphTab.Controls.Add(LineTotalCheck);
            LineGraphTab.Controls.Add(LineKindCombo);
            LineGraphTab.Controls.Add(LinePeriodCombo);
            LineGraphTab.Location = new Point(4, 22);
            LineGraphTab.Name = "tabGraphLine";
            LineGraphTab.Padding = new Padding(3);
            LineGraphTab.Size = new Size(616, 292);
            LineGraphTab.TabIndex = 0;
            LineGraphTab.Text = "折線グラフ";
            LineGraphTab.UseVisualStyleBackColor = true;
            LineGraphTab.Paint += new PaintEventHandler(OnLineGraphPaint);
            LineGraphTab.Resize += new EventHandler(OnLineOptionChanged);
            // 
            // GraphMenu
            // 
            GraphMenu.Items.AddRange(new ToolStripItem[] { GraphCopyMenuItem });
            GraphMenu.Name = "cmsGraph";
            GraphMenu.RenderMode = ToolStripRenderMode.System;
            GraphMenu.ShowImageMargin = false;
            GraphMenu.ShowItemToolTips = false;
            GraphMenu.Size = new Size(144, 26);
            GraphMenu.Click += new EventHandler(CopyClick);
            // 
            // GraphCopyMenuItem
            // 
            GraphCopyMenuItem.Name = "toolStripGraph0";
            GraphCopyMenuItem.Size = new Size(143, 22);
            GraphCopyMenuItem.Text = "toolStripMenuItem2";
            // 
            // LineEndLabel
            // 
            LineEndLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineEndLabel.AutoSize = true;
            LineEndLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineEndLabel.Location = new Point(462, 59);
            LineEndLabel.Name = "label7";
            LineEndLabel.Size = new Size(37, 15);
            LineEndLabel.TabIndex = 15;
            LineEndLabel.Text = "終了";
            // 
            // LineStartLabel
            // 
            LineStartLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineStartLabel.AutoSize = true;
            LineStartLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineStartLabel.Location = new Point(462, 33);
            LineStartLabel.Name = "label6";
            LineStartLabel.Size = new Size(37, 15);
            LineStartLabel.TabIndex = 14;
            LineStartLabel.Text = "開始";
            // 
            // LineEndCombo
            // 
            LineEndCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineEndCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            LineEndCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineEndCombo.FormattingEnabled = true;
            LineEndCombo.Location = new Point(500, 54);
            LineEndCombo.Name = "G_ComboBoxYearMonthLineEd";
            LineEndCombo.Size = new Size(115, 23);
            LineEndCombo.TabIndex = 12;
            LineEndCombo.SelectedIndexChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineStartCombo
            // 
            LineStartCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineStartCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            LineStartCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineStartCombo.FormattingEnabled = true;
            LineStartCombo.Location = new Point(500, 28);
            LineStartCombo.Name = "G_ComboBoxYearMonthLineSt";
            LineStartCombo.Size = new Size(115, 23);
            LineStartCombo.TabIndex = 1;
            LineStartCombo.SelectedIndexChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineYScaleCheck
            // 
            LineYScaleCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineYScaleCheck.AutoSize = true;
            LineYScaleCheck.Checked = true;
            LineYScaleCheck.CheckState = CheckState.Checked;
            LineYScaleCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineYScaleCheck.Location = new Point(538, 126);
            LineYScaleCheck.Name = "G_CheckBoxYScaleLine";
            LineYScaleCheck.Size = new Size(65, 19);
            LineYScaleCheck.TabIndex = 9;
            LineYScaleCheck.Text = "Y目盛";
            LineYScaleCheck.UseVisualStyleBackColor = true;
            LineYScaleCheck.CheckedChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineXScaleCheck
            // 
            LineXScaleCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineXScaleCheck.AutoSize = true;
            LineXScaleCheck.Checked = true;
            LineXScaleCheck.CheckState = CheckState.Checked;
            LineXScaleCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineXScaleCheck.Location = new Point(467, 126);
            LineXScaleCheck.Name = "G_CheckBoxXScaleLine";
            LineXScaleCheck.Size = new Size(65, 19);
            LineXScaleCheck.TabIndex = 8;
            LineXScaleCheck.Text = "X目盛";
            LineXScaleCheck.UseVisualStyleBackColor = true;
            LineXScaleCheck.CheckedChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineMarkerCheck
            // 
            LineMarkerCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineMarkerCheck.AutoSize = true;
            LineMarkerCheck.Checked = true;
            LineMarkerCheck.CheckState = CheckState.Checked;
            LineMarkerCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineMarkerCheck.Location = new Point(467, 104);
            LineMarkerCheck.Name = "G_CheckBoxLineMarker";
            LineMarkerCheck.Size = new Size(72, 19);
            LineMarkerCheck.TabIndex = 7;
            LineMarkerCheck.Text = "マーカー";
            LineMarkerCheck.UseVisualStyleBackColor = true;
            LineMarkerCheck.CheckedChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineUnitLabel
            // 
            LineUnitLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineUnitLabel.AutoSize = true;
            LineUnitLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineUnitLabel.Location = new Point(462, 7);
            LineUnitLabel.Name = "label3";
            LineUnitLabel.Size = new Size(37, 15);
            LineUnitLabel.TabIndex = 10;
            LineUnitLabel.Text = "単位";
            // 
            // LineItemList
            // 
            LineItemList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            LineItemList.CheckOnClick = true;
            LineItemList.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineItemList.FormattingEnabled = true;
            LineItemList.IntegralHeight = false;
            LineItemList.Location = new Point(463, 174);
            LineItemList.Name = "G_CheckedListBoxLine";
            LineItemList.Size = new Size(152, 121);
            LineItemList.TabIndex = 11;
            LineItemList.ItemCheck += new ItemCheckEventHandler(OnLineItemChecked);
            // 
            // LineBudgetCheck
            // 
            LineBudgetCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineBudgetCheck.AutoSize = true;
            LineBudgetCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineBudgetCheck.Location = new Point(538, 82);
            LineBudgetCheck.Name = "G_CheckBoxBudgetLine";
            LineBudgetCheck.Size = new Size(56, 19);
            LineBudgetCheck.TabIndex = 6;
            LineBudgetCheck.Text = "予算";
            LineBudgetCheck.UseVisualStyleBackColor = true;
            LineBudgetCheck.CheckedChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineTotalCheck
            // 
            LineTotalCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineTotalCheck.AutoSize = true;
            LineTotalCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineTotalCheck.Location = new Point(467, 82);
            LineTotalCheck.Name = "G_CheckBoxTotalLine";
            LineTotalCheck.Size = new Size(56, 19);
            LineTotalCheck.TabIndex = 5;
            LineTotalCheck.Text = "累計";
            LineTotalCheck.UseVisualStyleBackColor = true;
            LineTotalCheck.CheckedChanged += new EventHandler(OnLineOptionChanged);
            // 
            // LineKindCombo
            // 
            LineKindCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LineKindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            LineKindCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LineKindCombo.FormattingEnabled = true;
            LineKindCombo.Location = new Point(463, 149);
            LineKindCombo.Name = "G_ComboBoxKindLine";
            LineKindCombo.Size = new Size(152, 23);
            LineKindCombo.TabIndex = 10;
            LineKindCombo.SelectedIndexChanged += new EventHandler(OnLineKindChanged);
            // 
            // LinePeriodCombo
            // 
            LinePeriodCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            LinePeriodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            LinePeriodCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            LinePeriodCombo.FormattingEnabled = true;
            LinePeriodCombo.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年" });
            LinePeriodCombo.Location = new Point(500, 2);
            LinePeriodCombo.Name = "G_ComboBoxPeriodLine";
            LinePeriodCombo.Size = new Size(115, 23);
            LinePeriodCombo.TabIndex = 0;
            LinePeriodCombo.SelectedIndexChanged += new EventHandler(OnLineOptionChanged);
            // 
            // BarGraphTab
            // 
            BarGraphTab.ContextMenuStrip = GraphMenu;
            BarGraphTab.Controls.Add(BarEndCombo);
            BarGraphTab.Controls.Add(BarStartCombo);
            BarGraphTab.Controls.Add(BarEndLabel);
            BarGraphTab.Controls.Add(BarStartLabel);
            BarGraphTab.Controls.Add(BarItemCombo);
            BarGraphTab.Controls.Add(BarYScaleCheck);
            BarGraphTab.Controls.Add(BarUnitLabel);
            BarGraphTab.Controls.Add(BarTotalCheck);
            BarGraphTab.Controls.Add(BarKindCombo);
            BarGraphTab.Controls.Add(BarPeriodCombo);
            BarGraphTab.Location = new Point(4, 22);
            BarGraphTab.Name = "tabGraphBar";
            BarGraphTab.Padding = new Padding(3);
            BarGraphTab.Size = new Size(616, 292);
            BarGraphTab.TabIndex = 1;
            BarGraphTab.Text = "棒グラフ";
            BarGraphTab.UseVisualStyleBackColor = true;
            BarGraphTab.Paint += new PaintEventHandler(OnBarGraphPaint);
            BarGraphTab.Resize += new EventHandler(OnBarOptionChanged);
            // 
            // BarEndCombo
            // 
            BarEndCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarEndCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            BarEndCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarEndCombo.FormattingEnabled = true;
            BarEndCombo.Location = new Point(515, 54);
            BarEndCombo.Name = "G_ComboBoxYearMonthBarEd";
            BarEndCombo.Size = new Size(100, 23);
            BarEndCombo.TabIndex = 24;
            BarEndCombo.SelectedIndexChanged += new EventHandler(OnBarOptionChanged);
            // 
            // BarStartCombo
            // 
            BarStartCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarStartCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            BarStartCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarStartCombo.FormattingEnabled = true;
            BarStartCombo.Location = new Point(515, 28);
            BarStartCombo.Name = "G_ComboBoxYearMonthBarSt";
            BarStartCombo.Size = new Size(100, 23);
            BarStartCombo.TabIndex = 1;
            BarStartCombo.SelectedIndexChanged += new EventHandler(OnBarOptionChanged);
            // 
            // BarEndLabel
            // 
            BarEndLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarEndLabel.AutoSize = true;
            BarEndLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarEndLabel.Location = new Point(462, 59);
            BarEndLabel.Name = "label8";
            BarEndLabel.Size = new Size(52, 15);
            BarEndLabel.TabIndex = 27;
            BarEndLabel.Text = "集計終";
            // 
            // BarStartLabel
            // 
            BarStartLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarStartLabel.AutoSize = true;
            BarStartLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarStartLabel.Location = new Point(462, 33);
            BarStartLabel.Name = "label9";
            BarStartLabel.Size = new Size(52, 15);
            BarStartLabel.TabIndex = 26;
            BarStartLabel.Text = "集計始";
            // 
            // BarItemCombo
            // 
            BarItemCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarItemCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            BarItemCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarItemCombo.FormattingEnabled = true;
            BarItemCombo.Location = new Point(463, 132);
            BarItemCombo.Name = "G_ComboBoxItemBar";
            BarItemCombo.Size = new Size(152, 23);
            BarItemCombo.TabIndex = 8;
            BarItemCombo.SelectedIndexChanged += new EventHandler(OnBarOptionChanged);
            // 
            // BarYScaleCheck
            // 
            BarYScaleCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarYScaleCheck.AutoSize = true;
            BarYScaleCheck.Checked = true;
            BarYScaleCheck.CheckState = CheckState.Checked;
            BarYScaleCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarYScaleCheck.Location = new Point(529, 82);
            BarYScaleCheck.Name = "G_CheckBoxYScaleBar";
            BarYScaleCheck.Size = new Size(65, 19);
            BarYScaleCheck.TabIndex = 6;
            BarYScaleCheck.Text = "Y目盛";
            BarYScaleCheck.UseVisualStyleBackColor = true;
            BarYScaleCheck.CheckedChanged += new EventHandler(OnBarOptionChanged);
            // 
            // BarUnitLabel
            // 
            BarUnitLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarUnitLabel.AutoSize = true;
            BarUnitLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarUnitLabel.Location = new Point(462, 7);
            BarUnitLabel.Name = "label4";
            BarUnitLabel.Size = new Size(37, 15);
            BarUnitLabel.TabIndex = 23;
            BarUnitLabel.Text = "単位";
            // 
            // BarTotalCheck
            // 
            BarTotalCheck.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarTotalCheck.AutoSize = true;
            BarTotalCheck.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarTotalCheck.Location = new Point(467, 82);
            BarTotalCheck.Name = "G_CheckBoxTotalBar";
            BarTotalCheck.Size = new Size(56, 19);
            BarTotalCheck.TabIndex = 5;
            BarTotalCheck.Text = "累計";
            BarTotalCheck.UseVisualStyleBackColor = true;
            BarTotalCheck.CheckedChanged += new EventHandler(OnBarOptionChanged);
            // 
            // BarKindCombo
            // 
            BarKindCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarKindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            BarKindCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarKindCombo.FormattingEnabled = true;
            BarKindCombo.Location = new Point(463, 106);
            BarKindCombo.Name = "G_ComboBoxKindBar";
            BarKindCombo.Size = new Size(152, 23);
            BarKindCombo.TabIndex = 7;
            BarKindCombo.SelectedIndexChanged += new EventHandler(OnBarKindChanged);
            // 
            // BarPeriodCombo
            // 
            BarPeriodCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            BarPeriodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            BarPeriodCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            BarPeriodCombo.FormattingEnabled = true;
            BarPeriodCombo.Items.AddRange(new object[] { "１日", "１週間", "１ヶ月", "３ヶ月", "６ヶ月", "１年" });
            BarPeriodCombo.Location = new Point(515, 2);
            BarPeriodCombo.Name = "G_ComboBoxPeriodBar";
            BarPeriodCombo.Size = new Size(100, 23);
            BarPeriodCombo.TabIndex = 0;
            BarPeriodCombo.SelectedValueChanged += new EventHandler(OnBarOptionChanged);
            // 
            // PieGraphTab
            // 
            PieGraphTab.ContextMenuStrip = GraphMenu;
            PieGraphTab.Controls.Add(PieUnitLabel);
            PieGraphTab.Controls.Add(PieItemCombo);
            PieGraphTab.Controls.Add(PieKindCombo);
            PieGraphTab.Controls.Add(PieMonthCombo);
            PieGraphTab.Controls.Add(PiePeriodCombo);
            PieGraphTab.Location = new Point(4, 22);
            PieGraphTab.Name = "tabGraphCircle";
            PieGraphTab.Size = new Size(616, 292);
            PieGraphTab.TabIndex = 2;
            PieGraphTab.Text = "円グラフ";
            PieGraphTab.UseVisualStyleBackColor = true;
            PieGraphTab.Paint += new PaintEventHandler(OnPieGraphPaint);
            PieGraphTab.Resize += new EventHandler(OnPieOptionChanged);
            // 
            // PieUnitLabel
            // 
            PieUnitLabel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PieUnitLabel.AutoSize = true;
            PieUnitLabel.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PieUnitLabel.Location = new Point(462, 6);
            PieUnitLabel.Name = "label5";
            PieUnitLabel.Size = new Size(37, 15);
            PieUnitLabel.TabIndex = 24;
            PieUnitLabel.Text = "単位";
            // 
            // PieItemCombo
            // 
            PieItemCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PieItemCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            PieItemCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PieItemCombo.FormattingEnabled = true;
            PieItemCombo.Location = new Point(462, 80);
            PieItemCombo.Name = "G_ComboBoxItemCircle";
            PieItemCombo.Size = new Size(152, 23);
            PieItemCombo.TabIndex = 3;
            PieItemCombo.SelectedIndexChanged += new EventHandler(OnPieOptionChanged);
            // 
            // PieKindCombo
            // 
            PieKindCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PieKindCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            PieKindCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PieKindCombo.FormattingEnabled = true;
            PieKindCombo.Location = new Point(462, 54);
            PieKindCombo.Name = "G_ComboBoxKindCircle";
            PieKindCombo.Size = new Size(152, 23);
            PieKindCombo.TabIndex = 2;
            PieKindCombo.SelectedIndexChanged += new EventHandler(OnPieKindChanged);
            // 
            // PieMonthCombo
            // 
            PieMonthCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PieMonthCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            PieMonthCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PieMonthCombo.FormattingEnabled = true;
            PieMonthCombo.Location = new Point(462, 28);
            PieMonthCombo.Name = "G_ComboBoxYearMonthCircle";
            PieMonthCombo.Size = new Size(152, 23);
            PieMonthCombo.TabIndex = 1;
            PieMonthCombo.SelectedIndexChanged += new EventHandler(OnPieOptionChanged);
            // 
            // PiePeriodCombo
            // 
            PiePeriodCombo.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            PiePeriodCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            PiePeriodCombo.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PiePeriodCombo.FormattingEnabled = true;
            PiePeriodCombo.Items.AddRange(new object[] { "１ヶ月", "３ヶ月", "６ヶ月", "１年", "全期間" });
            PiePeriodCombo.Location = new Point(514, 2);
            PiePeriodCombo.Name = "G_ComboBoxPeriodCircle";
            PiePeriodCombo.Size = new Size(100, 23);
            PiePeriodCombo.TabIndex = 0;
            PiePeriodCombo.SelectedIndexChanged += new EventHandler(OnPieKindChanged);
            // 
            // CategoryTab
            // 
            CategoryTab.Controls.Add(CategorySplitter);
            CategoryTab.Location = new Point(4, 22);
            CategoryTab.Name = "tabCategory";
            CategoryTab.Size = new Size(624, 318);
            CategoryTab.TabIndex = 1;
            CategoryTab.Text = "分類";
            CategoryTab.UseVisualStyleBackColor = true;
            // 
            // CategorySplitter
            // 
            CategorySplitter.Dock = DockStyle.Fill;
            CategorySplitter.FixedPanel = FixedPanel.Panel1;
            CategorySplitter.Location = new Point(0, 0);
            CategorySplitter.Name = "splitContainer1";
            CategorySplitter.Panel1.Controls.Add(CategoryTree);
            CategorySplitter.Panel2.Controls.Add(CategoryGrid);
            CategorySplitter.Size = new Size(624, 318);
            CategorySplitter.SplitterDistance = 130;
            CategorySplitter.TabIndex = 9;
            CategorySplitter.SplitterMoved += new SplitterEventHandler(OnSplitterMoved);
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
            CategoryContextMenu.Items.AddRange(new ToolStripItem[] { NewSiblingCategoryMenuItem, NewChildCategoryMenuItem, DeleteCategoryMenuItem, RenameCategoryMenuItem });
            CategoryContextMenu.Name = "contextMenuStrip1";
            CategoryContextMenu.RenderMode = ToolStripRenderMode.System;
            CategoryContextMenu.ShowImageMargin = false;
            CategoryContextMenu.Size = new Size(186, 92);
            CategoryContextMenu.Opening += new System.ComponentModel.CancelEventHandler(HandleCategoryMenuOpening);
            // 
            // NewSiblingCategoryMenuItem
            // 
            NewSiblingCategoryMenuItem.Name = "ToolStripMenuItem同階層新規分類作成";
            NewSiblingCategoryMenuItem.Size = new Size(185, 22);
            NewSiblingCategoryMenuItem.Text = "この階層に新しい分類を作る";
            NewSiblingCategoryMenuItem.Click += new EventHandler(HandleAddChildCategoryClick);
            // 
            // NewChildCategoryMenuItem
            // 
            NewChildCategoryMenuItem.Name = "ToolStripMenuItem下階層新規分類作成";
            NewChildCategoryMenuItem.Size = new Size(185, 22);
            NewChildCategoryMenuItem.Text = "下の階層に新しい分類を作る";
            NewChildCategoryMenuItem.Click += new EventHandler(HandleAddCategoryClick);
            // 
            // DeleteCategoryMenuItem
            // 
            DeleteCategoryMenuItem.Name = "ToolStripMenuItem分類削除";
            DeleteCategoryMenuItem.Size = new Size(185, 22);
            DeleteCategoryMenuItem.Text = "選択している分類を削除する";
            DeleteCategoryMenuItem.Click += new EventHandler(HandleDeleteCategoryClick);
            // 
            // RenameCategoryMenuItem
            // 
            RenameCategoryMenuItem.Name = "ToolStripMenuItem分類名変更";
            RenameCategoryMenuItem.Size = new Size(185, 22);
            RenameCategoryMenuItem.Text = "分類名を変更する";
            RenameCategoryMenuItem.Click += new EventHandler(HandleRenameCategoryClick);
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
            CategoryGrid.Columns.AddRange(new DataGridViewColumn[] { CategoryCheckColumn, CategoryNameColumn, CategoryShortCutColumn, CategoryBudgetColumn, CategoryAccountColumn, CategoryCommentColumn });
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
            CategoryGrid.MouseDown += new MouseEventHandler(OnCategoryGridMouseDown);
            CategoryGrid.CellEndEdit += new DataGridViewCellEventHandler(OnCategoryCellEndEdit);
            CategoryGrid.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnCategoryEditingControlShowing);
            CategoryGrid.CellEnter += new DataGridViewCellEventHandler(OnCategoryCellEnter);
            CategoryGrid.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnCategoryColumnWidthChanged);
            CategoryGrid.CellContentClick += new DataGridViewCellEventHandler(OnCategoryCellContentClick);
            // 
            // CategoryCheckColumn
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.Format = "N0";
            dataGridViewCellStyle8.NullValue = "False";
            CategoryCheckColumn.DefaultCellStyle = dataGridViewCellStyle8;
            CategoryCheckColumn.HeaderText = "";
            CategoryCheckColumn.Name = "CategorySheetCheckBox";
            CategoryCheckColumn.ReadOnly = true;
            CategoryCheckColumn.Resizable = DataGridViewTriState.False;
            // 
            // CategoryNameColumn
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CategoryNameColumn.DefaultCellStyle = dataGridViewCellStyle9;
            CategoryNameColumn.HeaderText = "分類";
            CategoryNameColumn.Name = "dataGridViewTextBoxColumn1";
            CategoryNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // CategoryShortCutColumn
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            CategoryShortCutColumn.DefaultCellStyle = dataGridViewCellStyle10;
            CategoryShortCutColumn.HeaderText = "ショートカット";
            CategoryShortCutColumn.Name = "dataGridViewTextBoxColumn2";
            CategoryShortCutColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // CategoryBudgetColumn
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle11.Format = "N0";
            dataGridViewCellStyle11.NullValue = null;
            CategoryBudgetColumn.DefaultCellStyle = dataGridViewCellStyle11;
            CategoryBudgetColumn.HeaderText = "予算";
            CategoryBudgetColumn.Name = "dataGridViewTextBoxColumn3";
            CategoryBudgetColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // CategoryAccountColumn
            // 
            CategoryAccountColumn.AutoComplete = false;
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CategoryAccountColumn.DefaultCellStyle = dataGridViewCellStyle12;
            CategoryAccountColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            CategoryAccountColumn.FlatStyle = FlatStyle.Flat;
            CategoryAccountColumn.HeaderText = "口座";
            CategoryAccountColumn.Name = "Account";
            // 
            // CategoryCommentColumn
            // 
            dataGridViewCellStyle13.Alignment = DataGridViewContentAlignment.MiddleLeft;
            CategoryCommentColumn.DefaultCellStyle = dataGridViewCellStyle13;
            CategoryCommentColumn.HeaderText = "コメント";
            CategoryCommentColumn.Name = "dataGridViewTextBoxColumn4";
            CategoryCommentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountTab
            // 
            AccountTab.Controls.Add(AddInfoTextBox);
            AccountTab.Controls.Add(AccountSplitter);
            AccountTab.Location = new Point(4, 22);
            AccountTab.Name = "tabAccount";
            AccountTab.Size = new Size(624, 318);
            AccountTab.TabIndex = 2;
            AccountTab.Text = "口座";
            AccountTab.UseVisualStyleBackColor = true;
            // 
            // AddInfoTextBox
            // 
            AddInfoTextBox.BackColor = Color.Gainsboro;
            AddInfoTextBox.BorderStyle = BorderStyle.None;
            AddInfoTextBox.Location = new Point(36, 201);
            AddInfoTextBox.Name = "AddInfoTextBox";
            AddInfoTextBox.ShortcutsEnabled = false;
            AddInfoTextBox.Size = new Size(100, 13);
            AddInfoTextBox.TabIndex = 1;
            AddInfoTextBox.Visible = false;
            AddInfoTextBox.KeyDown += new KeyEventHandler(OnAddInfoTextKeyDown);
            AddInfoTextBox.Leave += new EventHandler(OnAddInfoTextLeave);
            AddInfoTextBox.KeyPress += new KeyPressEventHandler(OnAddInfoTextKeyPress);
            // 
            // AccountSplitter
            // 
            AccountSplitter.Dock = DockStyle.Fill;
            AccountSplitter.FixedPanel = FixedPanel.Panel1;
            AccountSplitter.Location = new Point(0, 0);
            AccountSplitter.Name = "splitContainer2";
            AccountSplitter.Panel1.Controls.Add(AddInfoList);
            AccountSplitter.Panel2.Controls.Add(AddInfoSheet);
            AccountSplitter.Size = new Size(624, 318);
            AccountSplitter.SplitterDistance = 130;
            AccountSplitter.TabIndex = 5;
            AccountSplitter.SplitterMoved += new SplitterEventHandler(OnSplitterDragged);
            // 
            // AddInfoList
            // 
            AddInfoList.BorderStyle = BorderStyle.FixedSingle;
            AddInfoList.ContextMenuStrip = AddInfoListMenu;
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
            // AddInfoSheet
            // 
            AddInfoSheet.AllowDrop = true;
            AddInfoSheet.AllowUserToAddRows = false;
            AddInfoSheet.AllowUserToDeleteRows = false;
            AddInfoSheet.AllowUserToResizeRows = false;
            AddInfoSheet.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle14.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle14.BackColor = SystemColors.Control;
            dataGridViewCellStyle14.Font = new Font("MS UI Gothic", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle14.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = DataGridViewTriState.False;
            AddInfoSheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            AddInfoSheet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            AddInfoSheet.Columns.AddRange(new DataGridViewColumn[] { AccountCheckColumn, AccountNameColumn, AccountShortCutColumn, AccountBudgetColumn, AccountCommentColumn, AccountCreditColumn });
            AddInfoSheet.ContextMenuStrip = AccountSheetMenu;
            AddInfoSheet.Dock = DockStyle.Fill;
            AddInfoSheet.EditMode = DataGridViewEditMode.EditOnKeystroke;
            AddInfoSheet.ImeMode = ImeMode.Disable;
            AddInfoSheet.Location = new Point(0, 0);
            AddInfoSheet.MultiSelect = false;
            AddInfoSheet.Name = "AddInfoSheet";
            AddInfoSheet.RowHeadersVisible = false;
            AddInfoSheet.RowTemplate.Height = 21;
            AddInfoSheet.SelectionMode = DataGridViewSelectionMode.CellSelect;
            AddInfoSheet.ShowCellErrors = false;
            AddInfoSheet.ShowCellToolTips = false;
            AddInfoSheet.ShowEditingIcon = false;
            AddInfoSheet.ShowRowErrors = false;
            AddInfoSheet.Size = new Size(490, 318);
            AddInfoSheet.TabIndex = 3;
            AddInfoSheet.CellValueChanged += new DataGridViewCellEventHandler(OnAccountCellValueChanged);
            AddInfoSheet.MouseDown += new MouseEventHandler(OnAccountGridMouseDown);
            AddInfoSheet.CellDoubleClick += new DataGridViewCellEventHandler(OnAccountCellDoubleClick);
            AddInfoSheet.MouseMove += new MouseEventHandler(OnAccountGridMouseMove);
            AddInfoSheet.DragOver += new DragEventHandler(OnAccountGridDragOver);
            AddInfoSheet.CellEndEdit += new DataGridViewCellEventHandler(OnAccountCellEndEdit);
            AddInfoSheet.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnAccountEditingControlShowing);
            AddInfoSheet.CellEnter += new DataGridViewCellEventHandler(OnAddInfoCellEnter);
            AddInfoSheet.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnAddInfoColumnWidthChanged);
            AddInfoSheet.DragDrop += new DragEventHandler(OnAccountGridDragDrop);
            AddInfoSheet.CellContentClick += new DataGridViewCellEventHandler(OnAccountCellContentClick);
            // 
            // AccountCheckColumn
            // 
            AccountCheckColumn.HeaderText = "";
            AccountCheckColumn.Name = "AccountSheetCheckBox";
            AccountCheckColumn.ReadOnly = true;
            AccountCheckColumn.Resizable = DataGridViewTriState.False;
            // 
            // AccountNameColumn
            // 
            dataGridViewCellStyle15.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AccountNameColumn.DefaultCellStyle = dataGridViewCellStyle15;
            AccountNameColumn.HeaderText = "口座";
            AccountNameColumn.Name = "dataGridViewTextBoxColumn5";
            AccountNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountShortCutColumn
            // 
            dataGridViewCellStyle16.Alignment = DataGridViewContentAlignment.MiddleCenter;
            AccountShortCutColumn.DefaultCellStyle = dataGridViewCellStyle16;
            AccountShortCutColumn.HeaderText = "ショートカット";
            AccountShortCutColumn.Name = "dataGridViewTextBoxColumn6";
            AccountShortCutColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountBudgetColumn
            // 
            dataGridViewCellStyle17.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle17.Format = "N0";
            dataGridViewCellStyle17.NullValue = null;
            AccountBudgetColumn.DefaultCellStyle = dataGridViewCellStyle17;
            AccountBudgetColumn.HeaderText = "予算";
            AccountBudgetColumn.Name = "dataGridViewTextBoxColumn7";
            AccountBudgetColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountCommentColumn
            // 
            dataGridViewCellStyle18.Alignment = DataGridViewContentAlignment.MiddleLeft;
            AccountCommentColumn.DefaultCellStyle = dataGridViewCellStyle18;
            AccountCommentColumn.HeaderText = "コメント";
            AccountCommentColumn.Name = "dataGridViewTextBoxColumn8";
            AccountCommentColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // AccountCreditColumn
            // 
            dataGridViewCellStyle19.Alignment = DataGridViewContentAlignment.MiddleCenter;
            AccountCreditColumn.DefaultCellStyle = dataGridViewCellStyle19;
            AccountCreditColumn.HeaderText = "クレジット";
            AccountCreditColumn.Name = "dataGridViewTextBoxColumn9";
            AccountCreditColumn.ReadOnly = true;
            AccountCreditColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PatternTab
            // 
            PatternTab.Controls.Add(PatternSheet);
            PatternTab.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            PatternTab.Location = new Point(4, 22);
            PatternTab.Name = "tabPattern";
            PatternTab.Size = new Size(624, 318);
            PatternTab.TabIndex = 5;
            PatternTab.Text = "パターン";
            PatternTab.UseVisualStyleBackColor = true;
            // 
            // PatternSheet
            // 
            PatternSheet.AllowUserToAddRows = false;
            PatternSheet.AllowUserToDeleteRows = false;
            PatternSheet.AllowUserToResizeRows = false;
            PatternSheet.BorderStyle = BorderStyle.None;
            dataGridViewCellStyle20.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle20.BackColor = SystemColors.Control;
            dataGridViewCellStyle20.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            dataGridViewCellStyle20.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = DataGridViewTriState.True;
            PatternSheet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle20;
            PatternSheet.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            PatternSheet.Columns.AddRange(new DataGridViewColumn[] { PatternNameColumn, PatternDateColumn, PatternCategoryColumn, PatternMoneyColumn, PatternMemoColumn, PatternAccountColumn });
            PatternSheet.ContextMenuStrip = PatternMenu;
            PatternSheet.Dock = DockStyle.Fill;
            PatternSheet.EditMode = DataGridViewEditMode.EditOnKeystroke;
            PatternSheet.ImeMode = ImeMode.NoControl;
            PatternSheet.Location = new Point(0, 0);
            PatternSheet.Name = "PatternSheet";
            PatternSheet.RowHeadersVisible = false;
            PatternSheet.RowTemplate.Height = 21;
            PatternSheet.SelectionMode = DataGridViewSelectionMode.CellSelect;
            PatternSheet.ShowCellErrors = false;
            PatternSheet.ShowCellToolTips = false;
            PatternSheet.ShowEditingIcon = false;
            PatternSheet.ShowRowErrors = false;
            PatternSheet.Size = new Size(624, 318);
            PatternSheet.TabIndex = 0;
            PatternSheet.CellValueChanged += new DataGridViewCellEventHandler(OnPatternCellValueChanged);
            PatternSheet.DoubleClick += new EventHandler(EditRepeatDayClick);
            PatternSheet.CellEndEdit += new DataGridViewCellEventHandler(OnPatternCellEndEdit);
            PatternSheet.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(OnPatternEditingControlShowing);
            PatternSheet.KeyDown += new KeyEventHandler(OnPatternSheetKeyDown);
            PatternSheet.CellEnter += new DataGridViewCellEventHandler(OnPatternCellEnter);
            PatternSheet.ColumnWidthChanged += new DataGridViewColumnEventHandler(OnPatternColumnWidthChanged);
            // 
            // PatternNameColumn
            // 
            PatternNameColumn.HeaderText = "パターン名";
            PatternNameColumn.MinimumWidth = 20;
            PatternNameColumn.Name = "dataGridViewTextBoxColumn10";
            PatternNameColumn.Resizable = DataGridViewTriState.True;
            PatternNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PatternDateColumn
            // 
            PatternDateColumn.HeaderText = "日付";
            PatternDateColumn.MinimumWidth = 20;
            PatternDateColumn.Name = "dataGridViewTextBoxColumn11";
            PatternDateColumn.ReadOnly = true;
            PatternDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PatternCategoryColumn
            // 
            PatternCategoryColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            PatternCategoryColumn.FlatStyle = FlatStyle.Flat;
            PatternCategoryColumn.HeaderText = "分類";
            PatternCategoryColumn.MinimumWidth = 20;
            PatternCategoryColumn.Name = "PatCategory";
            // 
            // PatternMoneyColumn
            // 
            dataGridViewCellStyle21.Alignment = DataGridViewContentAlignment.MiddleRight;
            PatternMoneyColumn.DefaultCellStyle = dataGridViewCellStyle21;
            PatternMoneyColumn.HeaderText = "金額";
            PatternMoneyColumn.MinimumWidth = 20;
            PatternMoneyColumn.Name = "dataGridViewTextBoxColumn12";
            PatternMoneyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PatternMemoColumn
            // 
            PatternMemoColumn.HeaderText = "メモ";
            PatternMemoColumn.MinimumWidth = 20;
            PatternMemoColumn.Name = "dataGridViewTextBoxColumn13";
            PatternMemoColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // PatternAccountColumn
            // 
            PatternAccountColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.ComboBox;
            PatternAccountColumn.FlatStyle = FlatStyle.Flat;
            PatternAccountColumn.HeaderText = "口座";
            PatternAccountColumn.MinimumWidth = 20;
            PatternAccountColumn.Name = "PatAccount";
            // 
            // PatternMenu
            // 
            PatternMenu.Items.AddRange(new ToolStripItem[] { AddPatternMenuItem, DeletePatternMenuItem });
            PatternMenu.Name = "cmsPattern";
            PatternMenu.RenderMode = ToolStripRenderMode.System;
            PatternMenu.ShowImageMargin = false;
            PatternMenu.Size = new Size(116, 48);
            PatternMenu.Opening += new System.ComponentModel.CancelEventHandler(OnPatternMenuOpening);
            // 
            // AddPatternMenuItem
            // 
            AddPatternMenuItem.Name = "toolStripMenuItemパターンを追加";
            AddPatternMenuItem.Size = new Size(115, 22);
            AddPatternMenuItem.Text = "パターンを追加";
            AddPatternMenuItem.Click += new EventHandler(AddPatternClick);
            // 
            // DeletePatternMenuItem
            // 
            DeletePatternMenuItem.Name = "toolStripMenuItemパターンを削除";
            DeletePatternMenuItem.Size = new Size(115, 22);
            DeletePatternMenuItem.Text = "パターンを削除";
            DeletePatternMenuItem.Click += new EventHandler(DeletePatternClick);
            // 
            // SaveDialog
            // 
            SaveDialog.DefaultExt = "khb";
            SaveDialog.Filter = "*.khb|*.khb";
            SaveDialog.Title = "名前を付けて保存";
            // 
            // UnusedMenuItem
            // 
            UnusedMenuItem.Name = "toolStripMenuItem1";
            UnusedMenuItem.Size = new Size(127, 22);
            // 
            // UnusedSeparatorOne
            // 
            UnusedSeparatorOne.Name = "toolStripSeparator5";
            UnusedSeparatorOne.Size = new Size(148, 6);
            // 
            // DragMenu
            // 
            DragMenu.Items.AddRange(new ToolStripItem[] { MoveHereMenuItem, MoveIntoMenuItem });
            DragMenu.Name = "cmsDrag";
            DragMenu.RenderMode = ToolStripRenderMode.System;
            DragMenu.ShowImageMargin = false;
            DragMenu.Size = new Size(125, 48);
            // 
            // MoveHereMenuItem
            // 
            MoveHereMenuItem.Name = "ToolStripMenuItemこの位置に移動";
            MoveHereMenuItem.Size = new Size(124, 22);
            MoveHereMenuItem.Text = "この位置に移動";
            MoveHereMenuItem.Click += new EventHandler(HandleMoveHereClick);
            // 
            // MoveIntoMenuItem
            // 
            MoveIntoMenuItem.Name = "ToolStripMenuItem下の階層に移動";
            MoveIntoMenuItem.Size = new Size(124, 22);
            MoveIntoMenuItem.Text = "下の階層に移動";
            MoveIntoMenuItem.Click += new EventHandler(HandleMoveIntoClick);
            // 
            // OpenDialog
            // 
            OpenDialog.FileName = "openFileDialog1";
            // 
            // UnusedSeparatorTwo
            // 
            UnusedSeparatorTwo.Name = "toolStripSeparator6";
            UnusedSeparatorTwo.Size = new Size(142, 6);
            // 
            // PatternInputMenu
            // 
            PatternInputMenu.Name = "cmsPatternInput";
            PatternInputMenu.RenderMode = ToolStripRenderMode.System;
            PatternInputMenu.ShowImageMargin = false;
            PatternInputMenu.Size = new Size(36, 4);
            // 
            // UnusedPatternNameColumn
            // 
            UnusedPatternNameColumn.HeaderText = "パターン名";
            UnusedPatternNameColumn.MinimumWidth = 20;
            UnusedPatternNameColumn.Name = "PatName";
            UnusedPatternNameColumn.Resizable = DataGridViewTriState.True;
            UnusedPatternNameColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedPatternDateColumn
            // 
            UnusedPatternDateColumn.HeaderText = "日付";
            UnusedPatternDateColumn.MinimumWidth = 20;
            UnusedPatternDateColumn.Name = "PatDate";
            UnusedPatternDateColumn.ReadOnly = true;
            UnusedPatternDateColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedPatternMoneyColumn
            // 
            dataGridViewCellStyle22.Alignment = DataGridViewContentAlignment.MiddleRight;
            UnusedPatternMoneyColumn.DefaultCellStyle = dataGridViewCellStyle22;
            UnusedPatternMoneyColumn.HeaderText = "金額";
            UnusedPatternMoneyColumn.MinimumWidth = 20;
            UnusedPatternMoneyColumn.Name = "PatMoney";
            UnusedPatternMoneyColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedPatternMemoColumn
            // 
            UnusedPatternMemoColumn.HeaderText = "メモ";
            UnusedPatternMemoColumn.MinimumWidth = 20;
            UnusedPatternMemoColumn.Name = "PatMemo";
            UnusedPatternMemoColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedCreditColumn
            // 
            dataGridViewCellStyle23.Alignment = DataGridViewContentAlignment.MiddleCenter;
            UnusedCreditColumn.DefaultCellStyle = dataGridViewCellStyle23;
            UnusedCreditColumn.HeaderText = "クレジット";
            UnusedCreditColumn.Name = "Column4";
            UnusedCreditColumn.ReadOnly = true;
            UnusedCreditColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedCategoryColumn3
            // 
            dataGridViewCellStyle24.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCategoryColumn3.DefaultCellStyle = dataGridViewCellStyle24;
            UnusedCategoryColumn3.HeaderText = "分類";
            UnusedCategoryColumn3.Name = "CategorySheetCategory";
            UnusedCategoryColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedShortCutColumn3
            // 
            dataGridViewCellStyle25.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedShortCutColumn3.DefaultCellStyle = dataGridViewCellStyle25;
            UnusedShortCutColumn3.HeaderText = "ショートカット";
            UnusedShortCutColumn3.Name = "CategorySheetShortCut";
            UnusedShortCutColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedBudgetColumn3
            // 
            dataGridViewCellStyle26.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle26.Format = "N0";
            dataGridViewCellStyle26.NullValue = null;
            UnusedBudgetColumn3.DefaultCellStyle = dataGridViewCellStyle26;
            UnusedBudgetColumn3.HeaderText = "予算";
            UnusedBudgetColumn3.Name = "CategorySheetBudget";
            UnusedBudgetColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedCommentColumn3
            // 
            dataGridViewCellStyle27.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCommentColumn3.DefaultCellStyle = dataGridViewCellStyle27;
            UnusedCommentColumn3.HeaderText = "コメント";
            UnusedCommentColumn3.Name = "CategorySheetComment";
            UnusedCommentColumn3.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedAccountColumn4
            // 
            dataGridViewCellStyle28.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedAccountColumn4.DefaultCellStyle = dataGridViewCellStyle28;
            UnusedAccountColumn4.HeaderText = "口座";
            UnusedAccountColumn4.Name = "AccountSheetAccount";
            UnusedAccountColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedShortCutColumn4
            // 
            dataGridViewCellStyle29.Alignment = DataGridViewContentAlignment.MiddleCenter;
            UnusedShortCutColumn4.DefaultCellStyle = dataGridViewCellStyle29;
            UnusedShortCutColumn4.HeaderText = "ショートカット";
            UnusedShortCutColumn4.Name = "AccountSheetShortCut";
            UnusedShortCutColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedBudgetColumn4
            // 
            dataGridViewCellStyle30.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle30.Format = "N0";
            dataGridViewCellStyle30.NullValue = null;
            UnusedBudgetColumn4.DefaultCellStyle = dataGridViewCellStyle30;
            UnusedBudgetColumn4.HeaderText = "予算";
            UnusedBudgetColumn4.Name = "AccountSheetBudget";
            UnusedBudgetColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedCommentColumn4
            // 
            dataGridViewCellStyle31.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCommentColumn4.DefaultCellStyle = dataGridViewCellStyle31;
            UnusedCommentColumn4.HeaderText = "コメント";
            UnusedCommentColumn4.Name = "AccountSheetComment";
            UnusedCommentColumn4.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedBudgetColumn
            // 
            dataGridViewCellStyle32.Alignment = DataGridViewContentAlignment.MiddleRight;
            UnusedBudgetColumn.DefaultCellStyle = dataGridViewCellStyle32;
            UnusedBudgetColumn.HeaderText = "予算";
            UnusedBudgetColumn.Name = "Column5";
            UnusedBudgetColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // UnusedCategoryColumn2
            // 
            dataGridViewCellStyle33.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCategoryColumn2.DefaultCellStyle = dataGridViewCellStyle33;
            UnusedCategoryColumn2.HeaderText = "分類";
            UnusedCategoryColumn2.Name = "Category";
            // 
            // UnusedShortCutColumn2
            // 
            dataGridViewCellStyle34.Alignment = DataGridViewContentAlignment.MiddleCenter;
            UnusedShortCutColumn2.DefaultCellStyle = dataGridViewCellStyle34;
            UnusedShortCutColumn2.HeaderText = "ショートカット";
            UnusedShortCutColumn2.Name = "ShortCut";
            // 
            // UnusedBudgetColumn2
            // 
            dataGridViewCellStyle35.Alignment = DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle35.Format = "N0";
            dataGridViewCellStyle35.NullValue = null;
            UnusedBudgetColumn2.DefaultCellStyle = dataGridViewCellStyle35;
            UnusedBudgetColumn2.HeaderText = "予算";
            UnusedBudgetColumn2.Name = "Budget";
            // 
            // UnusedCommentColumn2
            // 
            dataGridViewCellStyle36.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCommentColumn2.DefaultCellStyle = dataGridViewCellStyle36;
            UnusedCommentColumn2.HeaderText = "コメント";
            UnusedCommentColumn2.Name = "Comment";
            // 
            // UnusedAccountColumn
            // 
            dataGridViewCellStyle37.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedAccountColumn.DefaultCellStyle = dataGridViewCellStyle37;
            UnusedAccountColumn.HeaderText = "口座";
            UnusedAccountColumn.Name = "Column1";
            // 
            // UnusedShortCutColumn
            // 
            dataGridViewCellStyle38.Alignment = DataGridViewContentAlignment.MiddleCenter;
            UnusedShortCutColumn.DefaultCellStyle = dataGridViewCellStyle38;
            UnusedShortCutColumn.HeaderText = "ショートカット";
            UnusedShortCutColumn.Name = "Column2";
            // 
            // UnusedCommentColumn
            // 
            dataGridViewCellStyle39.Alignment = DataGridViewContentAlignment.MiddleLeft;
            UnusedCommentColumn.DefaultCellStyle = dataGridViewCellStyle39;
            UnusedCommentColumn.HeaderText = "コメント";
            UnusedCommentColumn.Name = "Column3";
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
            EditMenu.ResumeLayout(false);
            AddInfoListMenu.ResumeLayout(false);
            AccountSheetMenu.ResumeLayout(false);
            FileMenu.ResumeLayout(false);
            MainMenu.ResumeLayout(false);
            MainMenu.PerformLayout();
            AccountContextMenu.ResumeLayout(false);
            ToolsMenu.ResumeLayout(false);
            OtherMenu.ResumeLayout(false);
            StatusBar.ResumeLayout(false);
            StatusBar.PerformLayout();
            SidePanel.ResumeLayout(false);
            MainTabs.ResumeLayout(false);
            MoneyTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)MoneyGrid).EndInit();
            MoneyMenu.ResumeLayout(false);
            DiaryTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)CalendarGrid).EndInit();
            DiaryMenu.ResumeLayout(false);
            TotalTab.ResumeLayout(false);
            TotalTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)TotalSheet).EndInit();
            TotalMenu.ResumeLayout(false);
            TotalOptionsPanel.ResumeLayout(false);
            TotalOptionsPanel.PerformLayout();
            GraphTab.ResumeLayout(false);
            GraphTabs.ResumeLayout(false);
            LineGraphTab.ResumeLayout(false);
            LineGraphTab.PerformLayout();
            GraphMenu.ResumeLayout(false);
            BarGraphTab.ResumeLayout(false);
            BarGraphTab.PerformLayout();
            PieGraphTab.ResumeLayout(false);
            PieGraphTab.PerformLayout();
            CategoryTab.ResumeLayout(false);
            CategorySplitter.Panel1.ResumeLayout(false);
            CategorySplitter.Panel2.ResumeLayout(false);
            CategorySplitter.ResumeLayout(false);
            CategoryContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)CategoryGrid).EndInit();
            AccountTab.ResumeLayout(false);
            AccountTab.PerformLayout();
            AccountSplitter.Panel1.ResumeLayout(false);
            AccountSplitter.Panel2.ResumeLayout(false);
            AccountSplitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)AddInfoSheet).EndInit();
            PatternTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)PatternSheet).EndInit();
            PatternMenu.ResumeLayout(false);
            DragMenu.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
