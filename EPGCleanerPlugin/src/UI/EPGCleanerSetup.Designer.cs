namespace EPGCleanerPlugin.UI
{
    partial class EPGCleanerSetup
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EPGCleanerSetup));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            this.imageListSchedRepair = new System.Windows.Forms.ImageList(this.components);
            this.tabPageSettings = new System.Windows.Forms.TabPage();
            this.pnlIgnoreList = new System.Windows.Forms.Panel();
            this.labelIgnoreList = new System.Windows.Forms.Label();
            this.bttnIgnoreListHide = new System.Windows.Forms.Button();
            this.pnlIgnoreListPadding = new System.Windows.Forms.Panel();
            this.tbIgnoreList = new System.Windows.Forms.TextBox();
            this.cbShowHideGenSettings = new System.Windows.Forms.CheckBox();
            this.lblGeneral = new System.Windows.Forms.Label();
            this.pnlFilterBttns = new System.Windows.Forms.Panel();
            this.bttnFilterAdd = new System.Windows.Forms.Button();
            this.bttnFilterMoveUp = new System.Windows.Forms.Button();
            this.bttnFilterMoveDn = new System.Windows.Forms.Button();
            this.bttnFilterDelete = new System.Windows.Forms.Button();
            this.lblHasInvalidFilters = new System.Windows.Forms.Label();
            this.tabControlFilters = new System.Windows.Forms.TabControl();
            this.tabPageTitleFilters = new System.Windows.Forms.TabPage();
            this.bttnTestTitle = new System.Windows.Forms.Button();
            this.bttnTestTitleContext = new System.Windows.Forms.Button();
            this.gbTestTitle = new System.Windows.Forms.GroupBox();
            this.lblTestTitleMatch = new System.Windows.Forms.Label();
            this.lblTestTitleFailed = new System.Windows.Forms.Label();
            this.dgvTitleFilters = new System.Windows.Forms.DataGridView();
            this.col_title_enabled = new DGVNoNullsCheckBoxColumn();
            this.col_title_regex = new DGVNoNullsTextBoxColumn();
            this.col_title_move = new DGVNoNullsCheckBoxColumn();
            this.col_title_replace = new DGVNoNullsTextBoxColumn();
            this.col_title_channels = new DGVNoNullsTextBoxColumn();
            this.col_title_chSelect = new DGVDisableButtonColumn();
            this.col_title_regexInvalid = new DGVNoNullsCheckBoxColumn();
            this.col_title_regexError = new DGVNoNullsTextBoxColumn();
            this.cmsFilters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopyFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPasteFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClearSelection = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTestSelectedFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEnableSelectedFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDisableSelectedFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuMoveFiltersUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveFiltersDn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddFilter = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuConvertToRegex = new System.Windows.Forms.ToolStripMenuItem();
            this.menuConvertToSimple = new System.Windows.Forms.ToolStripMenuItem();
            this.tbTestTitleResult = new System.Windows.Forms.TextBox();
            this.tbTestTitle = new System.Windows.Forms.TextBox();
            this.tabPageDescFilters = new System.Windows.Forms.TabPage();
            this.bttnTestDescContext = new System.Windows.Forms.Button();
            this.bttnTestDesc = new System.Windows.Forms.Button();
            this.dgvDescFilters = new System.Windows.Forms.DataGridView();
            this.col_desc_enabled = new DGVNoNullsCheckBoxColumn();
            this.col_desc_regex = new DGVNoNullsTextBoxColumn();
            this.col_desc_move = new DGVNoNullsCheckBoxColumn();
            this.col_desc_replace = new DGVNoNullsTextBoxColumn();
            this.col_desc_channels = new DGVNoNullsTextBoxColumn();
            this.col_desc_chSelect = new DGVDisableButtonColumn();
            this.col_desc_regexInvalid = new DGVNoNullsCheckBoxColumn();
            this.col_desc_regexError = new DGVNoNullsTextBoxColumn();
            this.gbTestDesc = new System.Windows.Forms.GroupBox();
            this.lblTestDescMatch = new System.Windows.Forms.Label();
            this.lblTestDescFailed = new System.Windows.Forms.Label();
            this.pnlTestDescIcon = new System.Windows.Forms.Panel();
            this.bttnTestDescDn = new System.Windows.Forms.Button();
            this.bttnTestDescUp = new System.Windows.Forms.Button();
            this.syncTbTestDescResult = new SyncTextBox();
            this.syncTbTestDesc = new SyncTextBox();
            this.gbGeneral = new System.Windows.Forms.GroupBox();
            this.cbFiltersMatchAll = new System.Windows.Forms.CheckBox();
            this.pnlRepairSchedules = new System.Windows.Forms.Panel();
            this.nbSchedRepairMins = new System.Windows.Forms.NumericUpDown();
            this.cbRepairSchedules = new System.Windows.Forms.CheckBox();
            this.pnlFixShortDesc = new System.Windows.Forms.Panel();
            this.tbSeparator = new System.Windows.Forms.TextBox();
            this.cbFixShortDesc = new System.Windows.Forms.CheckBox();
            this.tbFixShortDescChannels = new System.Windows.Forms.TextBox();
            this.bttnFixShortDescChannels = new System.Windows.Forms.Button();
            this.pnlUpperToTitleCase = new System.Windows.Forms.Panel();
            this.bttnUpperToTitleChannels = new System.Windows.Forms.Button();
            this.bttnIgnoreListShow = new System.Windows.Forms.Button();
            this.tbUpperToTitleChannels = new System.Windows.Forms.TextBox();
            this.cbUpperToTitleCase = new System.Windows.Forms.CheckBox();
            this.pbRefreshingEPG = new System.Windows.Forms.PictureBox();
            this.cbLogging = new System.Windows.Forms.CheckBox();
            this.bttnRefreshEPG = new System.Windows.Forms.Button();
            this.cbSimpleFilter = new System.Windows.Forms.CheckBox();
            this.tabControlSetup = new System.Windows.Forms.TabControl();
            this.tabPageLogging = new System.Windows.Forms.TabPage();
            this.progressBarLog = new System.Windows.Forms.ProgressBar();
            this.cbDebug = new System.Windows.Forms.CheckBox();
            this.tabControlLogging = new System.Windows.Forms.TabControl();
            this.tabPageCleanerLog = new System.Windows.Forms.TabPage();
            this.bttnExpandCleanerLog = new System.Windows.Forms.Button();
            this.bttnCollapseCleanerLog = new System.Windows.Forms.Button();
            this.bttnRefreshCleanerLog = new System.Windows.Forms.Button();
            this.scCleanerLog = new System.Windows.Forms.SplitContainer();
            this.lblCleanerLogNoData = new System.Windows.Forms.Label();
            this.listViewCleanerLog = new ListViewCleanerLog();
            this.cleanerLog_col_Status = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cleanerLog_col_Channel = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cleanerLog_col_CleanedTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cleanerLog_col_OriginalTitle = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.cleanerLog_col_Time = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.imageListCleanerLog = new System.Windows.Forms.ImageList(this.components);
            this.scCleanerLogDesc = new System.Windows.Forms.SplitContainer();
            this.syncTbCleanerLogDescOrig = new SyncTextBox();
            this.syncTbCleanerLogDescNew = new SyncTextBox();
            this.cbCleanerLogDesc = new System.Windows.Forms.CheckBox();
            this.bttnClearCleanerLog = new System.Windows.Forms.Button();
            this.tabPageRepairLog = new System.Windows.Forms.TabPage();
            this.bttnExpandScheduleLog = new System.Windows.Forms.Button();
            this.bttnCollapseScheduleLog = new System.Windows.Forms.Button();
            this.lblSchedLogNoData = new System.Windows.Forms.Label();
            this.listViewSchedRepairLog = new ListViewScheduleLog();
            this.schedRepairCol_SchedId = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_Channel = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_Schedule = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_Day = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_Date = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_Start = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_End = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_StartOffset = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_EndOffset = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.schedRepairCol_OrigName = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.bttnRefreshSchedRepairLog = new System.Windows.Forms.Button();
            this.cbSchedLogAll = new System.Windows.Forms.CheckBox();
            this.nbSchedLogKeepDays = new System.Windows.Forms.NumericUpDown();
            this.lblKeepDaysSchedRepairLog = new System.Windows.Forms.Label();
            this.bttnClearSchedRepairLog = new System.Windows.Forms.Button();
            this.tabPageDebugLog = new System.Windows.Forms.TabPage();
            this.lblDebugLogNoData = new System.Windows.Forms.Label();
            this.bttnRefreshDebugLog = new System.Windows.Forms.Button();
            this.rtbDebugLog = new System.Windows.Forms.RichTextBox();
            this.cmsTextLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCopyText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGoToTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGoToEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.menuWrapLines = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBox1 = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.nbDebugLogKeepDays = new System.Windows.Forms.NumericUpDown();
            this.lblKeepDaysDebugLog = new System.Windows.Forms.Label();
            this.bttnClearDebugLog = new System.Windows.Forms.Button();
            this.bttnDebugLogEnd = new System.Windows.Forms.Button();
            this.bttnDebugLogTop = new System.Windows.Forms.Button();
            this.tabPageErrorLog = new System.Windows.Forms.TabPage();
            this.lblErrorLogNoData = new System.Windows.Forms.Label();
            this.bttnRefreshErrorLog = new System.Windows.Forms.Button();
            this.rtbErrorLog = new System.Windows.Forms.RichTextBox();
            this.nbErrorLogKeepDays = new System.Windows.Forms.NumericUpDown();
            this.lblKeepDaysErrorLog = new System.Windows.Forms.Label();
            this.bttnClearErrorLog = new System.Windows.Forms.Button();
            this.bttnErrorLogEnd = new System.Windows.Forms.Button();
            this.bttnErrorLogTop = new System.Windows.Forms.Button();
            this.tabPageTestApp = new System.Windows.Forms.TabPage();
            this.testBttnTestLogWrite = new System.Windows.Forms.Button();
            this.testBttnClearDatabaseSettings = new System.Windows.Forms.Button();
            this.testBttnExceptionTest = new System.Windows.Forms.Button();
            this.testTextBoxChannelName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.testBttnModifyAllProgramTimes = new System.Windows.Forms.Button();
            this.testBttnTestScheduleRepair = new System.Windows.Forms.Button();
            this.testNumBoxProgOffset = new System.Windows.Forms.NumericUpDown();
            this.testBttnWhatsMyScheds = new System.Windows.Forms.Button();
            this.testBttnModifyCancelledSchedules = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.testBttnModifyScheduleProgramTitles = new System.Windows.Forms.Button();
            this.dataGridViewComboBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.dataGridViewComboBoxColumn3 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.cmsCleanerLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuSendTitleToTester = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSendDescToTester = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowDescChanges = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsCleanerLogSeperator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCollapseGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCollapseAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandAll = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSortByUpdateTime = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortByDisplayOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSortByDisplayName = new System.Windows.Forms.ToolStripMenuItem();
            this.bttnHelpRegex = new System.Windows.Forms.Button();
            this.bttnHelp = new System.Windows.Forms.Button();
            this.cmsTestFilters = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAllFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectedFilters = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFiltersForChannel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuChannelsALL = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.bgwCleanerLog = new System.ComponentModel.BackgroundWorker();
            this.bgwSchedRepairLog = new System.ComponentModel.BackgroundWorker();
            this.bgwDebugLog = new System.ComponentModel.BackgroundWorker();
            this.bgwErrorLog = new System.ComponentModel.BackgroundWorker();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsScheduleLog = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuShowAll = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsScheduleLogSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCollapseGroup2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandGroup2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCollapseAll2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExpandAll2 = new System.Windows.Forms.ToolStripMenuItem();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn4 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewCheckBoxColumn5 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewCheckBoxColumn6 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.toolTipMsg = new System.Windows.Forms.ToolTip(this.components);
            this.tabPageSettings.SuspendLayout();
            this.pnlIgnoreList.SuspendLayout();
            this.pnlIgnoreListPadding.SuspendLayout();
            this.pnlFilterBttns.SuspendLayout();
            this.tabControlFilters.SuspendLayout();
            this.tabPageTitleFilters.SuspendLayout();
            this.gbTestTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvTitleFilters)).BeginInit();
            this.cmsFilters.SuspendLayout();
            this.tabPageDescFilters.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDescFilters)).BeginInit();
            this.gbTestDesc.SuspendLayout();
            this.gbGeneral.SuspendLayout();
            this.pnlRepairSchedules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSchedRepairMins)).BeginInit();
            this.pnlFixShortDesc.SuspendLayout();
            this.pnlUpperToTitleCase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefreshingEPG)).BeginInit();
            this.tabControlSetup.SuspendLayout();
            this.tabPageLogging.SuspendLayout();
            this.tabControlLogging.SuspendLayout();
            this.tabPageCleanerLog.SuspendLayout();
            this.scCleanerLog.Panel1.SuspendLayout();
            this.scCleanerLog.Panel2.SuspendLayout();
            this.scCleanerLog.SuspendLayout();
            this.scCleanerLogDesc.Panel1.SuspendLayout();
            this.scCleanerLogDesc.Panel2.SuspendLayout();
            this.scCleanerLogDesc.SuspendLayout();
            this.tabPageRepairLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSchedLogKeepDays)).BeginInit();
            this.tabPageDebugLog.SuspendLayout();
            this.cmsTextLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbDebugLogKeepDays)).BeginInit();
            this.tabPageErrorLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbErrorLogKeepDays)).BeginInit();
            this.tabPageTestApp.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testNumBoxProgOffset)).BeginInit();
            this.cmsCleanerLog.SuspendLayout();
            this.cmsTestFilters.SuspendLayout();
            this.cmsScheduleLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListSchedRepair
            // 
            this.imageListSchedRepair.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSchedRepair.ImageStream")));
            this.imageListSchedRepair.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListSchedRepair.Images.SetKeyName(0, "img_schedLog_once.png");
            this.imageListSchedRepair.Images.SetKeyName(1, "img_schedLog_onceRec.png");
            this.imageListSchedRepair.Images.SetKeyName(2, "img_schedLog_series.png");
            this.imageListSchedRepair.Images.SetKeyName(3, "img_schedLog_seriesRec.png");
            this.imageListSchedRepair.Images.SetKeyName(4, "img_schedLog_cancelled.png");
            // 
            // tabPageSettings
            // 
            this.tabPageSettings.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageSettings.Controls.Add(this.pnlIgnoreList);
            this.tabPageSettings.Controls.Add(this.cbShowHideGenSettings);
            this.tabPageSettings.Controls.Add(this.lblGeneral);
            this.tabPageSettings.Controls.Add(this.pnlFilterBttns);
            this.tabPageSettings.Controls.Add(this.lblHasInvalidFilters);
            this.tabPageSettings.Controls.Add(this.tabControlFilters);
            this.tabPageSettings.Controls.Add(this.gbGeneral);
            this.tabPageSettings.Location = new System.Drawing.Point(4, 22);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSettings.Size = new System.Drawing.Size(476, 399);
            this.tabPageSettings.TabIndex = 0;
            this.tabPageSettings.Text = "Settings";
            // 
            // pnlIgnoreList
            // 
            this.pnlIgnoreList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(28)))), ((int)(((byte)(81)))), ((int)(((byte)(128)))));
            this.pnlIgnoreList.Controls.Add(this.labelIgnoreList);
            this.pnlIgnoreList.Controls.Add(this.bttnIgnoreListHide);
            this.pnlIgnoreList.Controls.Add(this.pnlIgnoreListPadding);
            this.pnlIgnoreList.Location = new System.Drawing.Point(187, 203);
            this.pnlIgnoreList.Name = "pnlIgnoreList";
            this.pnlIgnoreList.Padding = new System.Windows.Forms.Padding(2);
            this.pnlIgnoreList.Size = new System.Drawing.Size(135, 85);
            this.pnlIgnoreList.TabIndex = 23;
            this.pnlIgnoreList.Visible = false;
            // 
            // labelIgnoreList
            // 
            this.labelIgnoreList.AutoSize = true;
            this.labelIgnoreList.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIgnoreList.ForeColor = System.Drawing.Color.White;
            this.labelIgnoreList.Location = new System.Drawing.Point(28, 4);
            this.labelIgnoreList.Name = "labelIgnoreList";
            this.labelIgnoreList.Size = new System.Drawing.Size(68, 13);
            this.labelIgnoreList.TabIndex = 24;
            this.labelIgnoreList.Text = "Ignore List";
            this.toolTip1.SetToolTip(this.labelIgnoreList, "Enter words to keep upper case one per line.");
            // 
            // bttnIgnoreListHide
            // 
            this.bttnIgnoreListHide.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.bttnIgnoreListHide.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up;
            this.bttnIgnoreListHide.Location = new System.Drawing.Point(0, 0);
            this.bttnIgnoreListHide.Name = "bttnIgnoreListHide";
            this.bttnIgnoreListHide.Size = new System.Drawing.Size(22, 22);
            this.bttnIgnoreListHide.TabIndex = 26;
            this.bttnIgnoreListHide.UseVisualStyleBackColor = true;
            this.bttnIgnoreListHide.Click += new System.EventHandler(this.bttnIgnoreListHide_Click);
            // 
            // pnlIgnoreListPadding
            // 
            this.pnlIgnoreListPadding.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlIgnoreListPadding.BackColor = System.Drawing.SystemColors.Window;
            this.pnlIgnoreListPadding.Controls.Add(this.tbIgnoreList);
            this.pnlIgnoreListPadding.Location = new System.Drawing.Point(2, 22);
            this.pnlIgnoreListPadding.Name = "pnlIgnoreListPadding";
            this.pnlIgnoreListPadding.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.pnlIgnoreListPadding.Size = new System.Drawing.Size(131, 61);
            this.pnlIgnoreListPadding.TabIndex = 0;
            // 
            // tbIgnoreList
            // 
            this.tbIgnoreList.AcceptsReturn = true;
            this.tbIgnoreList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbIgnoreList.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbIgnoreList.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.tbIgnoreList.Location = new System.Drawing.Point(3, 2);
            this.tbIgnoreList.Multiline = true;
            this.tbIgnoreList.Name = "tbIgnoreList";
            this.tbIgnoreList.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbIgnoreList.Size = new System.Drawing.Size(128, 58);
            this.tbIgnoreList.TabIndex = 23;
            this.tbIgnoreList.WordWrap = false;
            this.tbIgnoreList.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // cbShowHideGenSettings
            // 
            this.cbShowHideGenSettings.Appearance = System.Windows.Forms.Appearance.Button;
            this.cbShowHideGenSettings.BackgroundImage = global::EPGCleanerPlugin.Properties.Resources.img_slide_bg;
            this.cbShowHideGenSettings.FlatAppearance.BorderSize = 0;
            this.cbShowHideGenSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbShowHideGenSettings.Image = global::EPGCleanerPlugin.Properties.Resources.img_slide_up;
            this.cbShowHideGenSettings.Location = new System.Drawing.Point(218, 115);
            this.cbShowHideGenSettings.Name = "cbShowHideGenSettings";
            this.cbShowHideGenSettings.Size = new System.Drawing.Size(40, 14);
            this.cbShowHideGenSettings.TabIndex = 1;
            this.toolTip1.SetToolTip(this.cbShowHideGenSettings, "Hide General Settings");
            this.cbShowHideGenSettings.UseVisualStyleBackColor = true;
            this.cbShowHideGenSettings.CheckedChanged += new System.EventHandler(this.cbShowHideGenSettings_CheckedChanged);
            this.cbShowHideGenSettings.MouseEnter += new System.EventHandler(this.cbShowHideGenSettings_MouseEnter);
            this.cbShowHideGenSettings.MouseLeave += new System.EventHandler(this.cbShowHideGenSettings_MouseLeave);
            // 
            // lblGeneral
            // 
            this.lblGeneral.AutoSize = true;
            this.lblGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.lblGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGeneral.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(70)))), ((int)(((byte)(213)))));
            this.lblGeneral.Location = new System.Drawing.Point(10, 3);
            this.lblGeneral.MinimumSize = new System.Drawing.Size(48, 0);
            this.lblGeneral.Name = "lblGeneral";
            this.lblGeneral.Size = new System.Drawing.Size(48, 13);
            this.lblGeneral.TabIndex = 20;
            this.lblGeneral.Text = "General";
            this.lblGeneral.Visible = false;
            // 
            // pnlFilterBttns
            // 
            this.pnlFilterBttns.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlFilterBttns.Controls.Add(this.bttnFilterAdd);
            this.pnlFilterBttns.Controls.Add(this.bttnFilterMoveUp);
            this.pnlFilterBttns.Controls.Add(this.bttnFilterMoveDn);
            this.pnlFilterBttns.Controls.Add(this.bttnFilterDelete);
            this.pnlFilterBttns.Location = new System.Drawing.Point(385, 128);
            this.pnlFilterBttns.Name = "pnlFilterBttns";
            this.pnlFilterBttns.Size = new System.Drawing.Size(83, 20);
            this.pnlFilterBttns.TabIndex = 3;
            // 
            // bttnFilterAdd
            // 
            this.bttnFilterAdd.Image = global::EPGCleanerPlugin.Properties.Resources.img_add;
            this.bttnFilterAdd.Location = new System.Drawing.Point(42, 0);
            this.bttnFilterAdd.Name = "bttnFilterAdd";
            this.bttnFilterAdd.Size = new System.Drawing.Size(20, 20);
            this.bttnFilterAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.bttnFilterAdd, "Insert New Filter");
            this.bttnFilterAdd.UseVisualStyleBackColor = true;
            this.bttnFilterAdd.Click += new System.EventHandler(this.bttnFilterMenu_Click);
            // 
            // bttnFilterMoveUp
            // 
            this.bttnFilterMoveUp.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up_blue;
            this.bttnFilterMoveUp.Location = new System.Drawing.Point(0, 0);
            this.bttnFilterMoveUp.Name = "bttnFilterMoveUp";
            this.bttnFilterMoveUp.Size = new System.Drawing.Size(20, 20);
            this.bttnFilterMoveUp.TabIndex = 0;
            this.toolTip1.SetToolTip(this.bttnFilterMoveUp, "Move Selected Filters Up");
            this.bttnFilterMoveUp.UseVisualStyleBackColor = true;
            this.bttnFilterMoveUp.Click += new System.EventHandler(this.bttnFilterMenu_Click);
            // 
            // bttnFilterMoveDn
            // 
            this.bttnFilterMoveDn.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn_blue;
            this.bttnFilterMoveDn.Location = new System.Drawing.Point(21, 0);
            this.bttnFilterMoveDn.Name = "bttnFilterMoveDn";
            this.bttnFilterMoveDn.Size = new System.Drawing.Size(20, 20);
            this.bttnFilterMoveDn.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnFilterMoveDn, "Move Selected Filters Down");
            this.bttnFilterMoveDn.UseVisualStyleBackColor = true;
            this.bttnFilterMoveDn.Click += new System.EventHandler(this.bttnFilterMenu_Click);
            // 
            // bttnFilterDelete
            // 
            this.bttnFilterDelete.Image = global::EPGCleanerPlugin.Properties.Resources.img_delete;
            this.bttnFilterDelete.Location = new System.Drawing.Point(63, 0);
            this.bttnFilterDelete.Name = "bttnFilterDelete";
            this.bttnFilterDelete.Size = new System.Drawing.Size(20, 20);
            this.bttnFilterDelete.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnFilterDelete, "Delete Selected Filters");
            this.bttnFilterDelete.UseVisualStyleBackColor = true;
            this.bttnFilterDelete.Click += new System.EventHandler(this.bttnFilterMenu_Click);
            // 
            // lblHasInvalidFilters
            // 
            this.lblHasInvalidFilters.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblHasInvalidFilters.AutoSize = true;
            this.lblHasInvalidFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHasInvalidFilters.ForeColor = System.Drawing.Color.Firebrick;
            this.lblHasInvalidFilters.Location = new System.Drawing.Point(174, 132);
            this.lblHasInvalidFilters.Name = "lblHasInvalidFilters";
            this.lblHasInvalidFilters.Size = new System.Drawing.Size(211, 13);
            this.lblHasInvalidFilters.TabIndex = 10;
            this.lblHasInvalidFilters.Text = "Some filters are invalid and will be ignored!";
            this.lblHasInvalidFilters.Visible = false;
            this.lblHasInvalidFilters.MouseLeave += new System.EventHandler(this.lblHasInvalidFilters_MouseLeave);
            this.lblHasInvalidFilters.MouseHover += new System.EventHandler(this.lblHasInvalidFilters_MouseHover);
            // 
            // tabControlFilters
            // 
            this.tabControlFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlFilters.Controls.Add(this.tabPageTitleFilters);
            this.tabControlFilters.Controls.Add(this.tabPageDescFilters);
            this.tabControlFilters.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlFilters.Location = new System.Drawing.Point(6, 131);
            this.tabControlFilters.Name = "tabControlFilters";
            this.tabControlFilters.SelectedIndex = 0;
            this.tabControlFilters.Size = new System.Drawing.Size(464, 268);
            this.tabControlFilters.TabIndex = 2;
            // 
            // tabPageTitleFilters
            // 
            this.tabPageTitleFilters.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageTitleFilters.Controls.Add(this.bttnTestTitle);
            this.tabPageTitleFilters.Controls.Add(this.bttnTestTitleContext);
            this.tabPageTitleFilters.Controls.Add(this.gbTestTitle);
            this.tabPageTitleFilters.Controls.Add(this.dgvTitleFilters);
            this.tabPageTitleFilters.Controls.Add(this.tbTestTitleResult);
            this.tabPageTitleFilters.Controls.Add(this.tbTestTitle);
            this.tabPageTitleFilters.Location = new System.Drawing.Point(4, 22);
            this.tabPageTitleFilters.Name = "tabPageTitleFilters";
            this.tabPageTitleFilters.Size = new System.Drawing.Size(456, 242);
            this.tabPageTitleFilters.TabIndex = 0;
            this.tabPageTitleFilters.Text = "Title Filters";
            // 
            // bttnTestTitle
            // 
            this.bttnTestTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnTestTitle.Location = new System.Drawing.Point(5, 188);
            this.bttnTestTitle.Name = "bttnTestTitle";
            this.bttnTestTitle.Size = new System.Drawing.Size(36, 23);
            this.bttnTestTitle.TabIndex = 0;
            this.bttnTestTitle.Text = "Test";
            this.toolTip1.SetToolTip(this.bttnTestTitle, "Test Selected Filter(s)");
            this.bttnTestTitle.UseVisualStyleBackColor = true;
            this.bttnTestTitle.Click += new System.EventHandler(this.bttnTestTitle_Click);
            // 
            // bttnTestTitleContext
            // 
            this.bttnTestTitleContext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestTitleContext.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_rt;
            this.bttnTestTitleContext.Location = new System.Drawing.Point(40, 188);
            this.bttnTestTitleContext.Name = "bttnTestTitleContext";
            this.bttnTestTitleContext.Size = new System.Drawing.Size(14, 23);
            this.bttnTestTitleContext.TabIndex = 1;
            this.bttnTestTitleContext.UseVisualStyleBackColor = true;
            this.bttnTestTitleContext.Click += new System.EventHandler(this.bttnTestTitleContext_Click);
            // 
            // gbTestTitle
            // 
            this.gbTestTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbTestTitle.Controls.Add(this.lblTestTitleMatch);
            this.gbTestTitle.Controls.Add(this.lblTestTitleFailed);
            this.gbTestTitle.Location = new System.Drawing.Point(6, 209);
            this.gbTestTitle.Name = "gbTestTitle";
            this.gbTestTitle.Size = new System.Drawing.Size(47, 27);
            this.gbTestTitle.TabIndex = 22;
            this.gbTestTitle.TabStop = false;
            // 
            // lblTestTitleMatch
            // 
            this.lblTestTitleMatch.BackColor = System.Drawing.Color.Transparent;
            this.lblTestTitleMatch.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestTitleMatch.ForeColor = System.Drawing.Color.Blue;
            this.lblTestTitleMatch.Location = new System.Drawing.Point(7, 11);
            this.lblTestTitleMatch.Name = "lblTestTitleMatch";
            this.lblTestTitleMatch.Size = new System.Drawing.Size(35, 10);
            this.lblTestTitleMatch.TabIndex = 23;
            this.lblTestTitleMatch.Text = "Match";
            this.toolTip1.SetToolTip(this.lblTestTitleMatch, "Match Found");
            this.lblTestTitleMatch.Visible = false;
            // 
            // lblTestTitleFailed
            // 
            this.lblTestTitleFailed.BackColor = System.Drawing.Color.Transparent;
            this.lblTestTitleFailed.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestTitleFailed.ForeColor = System.Drawing.Color.Red;
            this.lblTestTitleFailed.Location = new System.Drawing.Point(7, 11);
            this.lblTestTitleFailed.Name = "lblTestTitleFailed";
            this.lblTestTitleFailed.Size = new System.Drawing.Size(35, 10);
            this.lblTestTitleFailed.TabIndex = 2;
            this.lblTestTitleFailed.Text = "Failed";
            this.toolTip1.SetToolTip(this.lblTestTitleFailed, "No Match Found");
            this.lblTestTitleFailed.Visible = false;
            // 
            // dgvTitleFilters
            // 
            this.dgvTitleFilters.AllowUserToResizeRows = false;
            this.dgvTitleFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvTitleFilters.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgvTitleFilters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvTitleFilters.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvTitleFilters.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvTitleFilters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvTitleFilters.ColumnHeadersHeight = 22;
            this.dgvTitleFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvTitleFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_title_enabled,
            this.col_title_regex,
            this.col_title_move,
            this.col_title_replace,
            this.col_title_channels,
            this.col_title_chSelect,
            this.col_title_regexInvalid,
            this.col_title_regexError});
            this.dgvTitleFilters.ContextMenuStrip = this.cmsFilters;
            this.dgvTitleFilters.Location = new System.Drawing.Point(-3, 0);
            this.dgvTitleFilters.Name = "dgvTitleFilters";
            this.dgvTitleFilters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(3);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvTitleFilters.RowHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvTitleFilters.RowHeadersWidth = 25;
            this.dgvTitleFilters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvTitleFilters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvTitleFilters.Size = new System.Drawing.Size(459, 176);
            this.dgvTitleFilters.TabIndex = 4;
            this.dgvTitleFilters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellContentClick);
            this.dgvTitleFilters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellEndEdit);
            this.dgvTitleFilters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellEnter);
            this.dgvTitleFilters.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellLeave);
            this.dgvTitleFilters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFilters_CellMouseDown);
            this.dgvTitleFilters.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFilters_CellMouseUp);
            this.dgvTitleFilters.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvFilters_CellPainting);
            this.dgvTitleFilters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellValueChanged);
            this.dgvTitleFilters.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFilters_DefaultValuesNeeded);
            this.dgvTitleFilters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFilters_EditingControlShowing);
            this.dgvTitleFilters.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvFilters_RowPostPaint);
            this.dgvTitleFilters.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvFilters_RowsAdded);
            this.dgvTitleFilters.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvFilters_Scroll);
            this.dgvTitleFilters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFilters_KeyDown);
            // 
            // col_title_enabled
            // 
            this.col_title_enabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_title_enabled.HeaderText = "";
            this.col_title_enabled.Name = "col_title_enabled";
            this.col_title_enabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_title_enabled.ToolTipText = "Filter Enabled";
            this.col_title_enabled.Width = 20;
            // 
            // col_title_regex
            // 
            this.col_title_regex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_title_regex.FillWeight = 60F;
            this.col_title_regex.HeaderText = LblRegexExpression;
            this.col_title_regex.Name = "col_title_regex";
            this.col_title_regex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_title_move
            // 
            this.col_title_move.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_title_move.HeaderText = "";
            this.col_title_move.Name = "col_title_move";
            this.col_title_move.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_title_move.ToolTipText = "Move To Description";
            this.col_title_move.Width = 20;
            // 
            // col_title_replace
            // 
            this.col_title_replace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_title_replace.FillWeight = 30F;
            this.col_title_replace.HeaderText = "Replace with:";
            this.col_title_replace.Name = "col_title_replace";
            this.col_title_replace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_title_channels
            // 
            this.col_title_channels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_title_channels.FillWeight = 30F;
            this.col_title_channels.HeaderText = "Channel(s)";
            this.col_title_channels.Name = "col_title_channels";
            this.col_title_channels.ReadOnly = true;
            this.col_title_channels.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_title_channels.ToolTipText = "Apply filter only to these channels";
            // 
            // col_title_chSelect
            // 
            this.col_title_chSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_title_chSelect.HeaderText = "";
            this.col_title_chSelect.MinimumWidth = 20;
            this.col_title_chSelect.Name = "col_title_chSelect";
            this.col_title_chSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_title_chSelect.Width = 20;
            // 
            // col_title_regexInvalid
            // 
            this.col_title_regexInvalid.HeaderText = "RegexIsInvalid";
            this.col_title_regexInvalid.Name = "col_title_regexInvalid";
            this.col_title_regexInvalid.Visible = false;
            // 
            // col_title_regexError
            // 
            this.col_title_regexError.HeaderText = "RegexError";
            this.col_title_regexError.Name = "col_title_regexError";
            this.col_title_regexError.Visible = false;
            // 
            // cmsFilters
            // 
            this.cmsFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopyFilter,
            this.menuPasteFilter,
            this.toolStripSeparator1,
            this.menuSelectAll,
            this.menuClearSelection,
            this.menuTestSelectedFilters,
            this.toolStripSeparator2,
            this.menuEnableSelectedFilters,
            this.menuDisableSelectedFilters,
            this.toolStripSeparator3,
            this.menuMoveFiltersUp,
            this.menuMoveFiltersDn,
            this.menuAddFilter,
            this.menuDeleteFilters,
            this.toolStripSeparator7,
            this.menuConvertToRegex,
            this.menuConvertToSimple});
            this.cmsFilters.Name = "cmsFilters";
            this.cmsFilters.Size = new System.Drawing.Size(218, 314);
            this.cmsFilters.Opening += new System.ComponentModel.CancelEventHandler(this.cmsFilters_Opening);
            this.cmsFilters.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsFilters_ItemClicked);
            // 
            // menuCopyFilter
            // 
            this.menuCopyFilter.Name = "menuCopyFilter";
            this.menuCopyFilter.Size = new System.Drawing.Size(217, 22);
            this.menuCopyFilter.Text = "Copy";
            // 
            // menuPasteFilter
            // 
            this.menuPasteFilter.Name = "menuPasteFilter";
            this.menuPasteFilter.Size = new System.Drawing.Size(217, 22);
            this.menuPasteFilter.Text = "Paste";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
            // 
            // menuSelectAll
            // 
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.Size = new System.Drawing.Size(217, 22);
            this.menuSelectAll.Text = "Select All";
            // 
            // menuClearSelection
            // 
            this.menuClearSelection.Name = "menuClearSelection";
            this.menuClearSelection.Size = new System.Drawing.Size(217, 22);
            this.menuClearSelection.Text = "Clear Selection";
            // 
            // menuTestSelectedFilters
            // 
            this.menuTestSelectedFilters.Image = ((System.Drawing.Image)(resources.GetObject("menuTestSelectedFilters.Image")));
            this.menuTestSelectedFilters.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuTestSelectedFilters.Name = "menuTestSelectedFilters";
            this.menuTestSelectedFilters.Size = new System.Drawing.Size(217, 22);
            this.menuTestSelectedFilters.Text = "Test Selected Filters";
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(214, 6);
            // 
            // menuEnableSelectedFilters
            // 
            this.menuEnableSelectedFilters.Image = global::EPGCleanerPlugin.Properties.Resources.img_checkBoxChecked2;
            this.menuEnableSelectedFilters.Name = "menuEnableSelectedFilters";
            this.menuEnableSelectedFilters.Size = new System.Drawing.Size(217, 22);
            this.menuEnableSelectedFilters.Text = "Enable Selected Filters";
            // 
            // menuDisableSelectedFilters
            // 
            this.menuDisableSelectedFilters.Image = global::EPGCleanerPlugin.Properties.Resources.img_checkBox2;
            this.menuDisableSelectedFilters.Name = "menuDisableSelectedFilters";
            this.menuDisableSelectedFilters.Size = new System.Drawing.Size(217, 22);
            this.menuDisableSelectedFilters.Text = "Disable Selected Filters";
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(214, 6);
            // 
            // menuMoveFiltersUp
            // 
            this.menuMoveFiltersUp.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up_blue;
            this.menuMoveFiltersUp.Name = "menuMoveFiltersUp";
            this.menuMoveFiltersUp.Size = new System.Drawing.Size(217, 22);
            this.menuMoveFiltersUp.Text = "Move Selected Filters Up";
            // 
            // menuMoveFiltersDn
            // 
            this.menuMoveFiltersDn.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn_blue;
            this.menuMoveFiltersDn.Name = "menuMoveFiltersDn";
            this.menuMoveFiltersDn.Size = new System.Drawing.Size(217, 22);
            this.menuMoveFiltersDn.Text = "Move Selected Filters Down";
            // 
            // menuAddFilter
            // 
            this.menuAddFilter.Image = global::EPGCleanerPlugin.Properties.Resources.img_add;
            this.menuAddFilter.Name = "menuAddFilter";
            this.menuAddFilter.Size = new System.Drawing.Size(217, 22);
            this.menuAddFilter.Text = "Insert New Filter";
            // 
            // menuDeleteFilters
            // 
            this.menuDeleteFilters.Image = global::EPGCleanerPlugin.Properties.Resources.img_delete;
            this.menuDeleteFilters.Name = "menuDeleteFilters";
            this.menuDeleteFilters.Size = new System.Drawing.Size(217, 22);
            this.menuDeleteFilters.Text = "Delete Selected Filters";
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(214, 6);
            // 
            // menuConvertToRegex
            // 
            this.menuConvertToRegex.Name = "menuConvertToRegex";
            this.menuConvertToRegex.Size = new System.Drawing.Size(217, 22);
            this.menuConvertToRegex.Text = "Convert Selected To Regex";
            // 
            // menuConvertToSimple
            // 
            this.menuConvertToSimple.Name = "menuConvertToSimple";
            this.menuConvertToSimple.Size = new System.Drawing.Size(217, 22);
            this.menuConvertToSimple.Text = "Convert Selected To Simple";
            // 
            // tbTestTitleResult
            // 
            this.tbTestTitleResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTestTitleResult.BackColor = System.Drawing.SystemColors.Control;
            this.tbTestTitleResult.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTestTitleResult.Location = new System.Drawing.Point(59, 215);
            this.tbTestTitleResult.Name = "tbTestTitleResult";
            this.tbTestTitleResult.ReadOnly = true;
            this.tbTestTitleResult.Size = new System.Drawing.Size(390, 21);
            this.tbTestTitleResult.TabIndex = 3;
            this.tbTestTitleResult.TabStop = false;
            this.tbTestTitleResult.Text = "Result";
            // 
            // tbTestTitle
            // 
            this.tbTestTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTestTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTestTitle.Location = new System.Drawing.Point(59, 189);
            this.tbTestTitle.Name = "tbTestTitle";
            this.tbTestTitle.Size = new System.Drawing.Size(390, 21);
            this.tbTestTitle.TabIndex = 2;
            this.tbTestTitle.Text = "Enter program title to test";
            this.tbTestTitle.TextChanged += new System.EventHandler(this.tbTestTitle_TextChanged);
            // 
            // tabPageDescFilters
            // 
            this.tabPageDescFilters.BackColor = System.Drawing.SystemColors.Window;
            this.tabPageDescFilters.Controls.Add(this.bttnTestDescContext);
            this.tabPageDescFilters.Controls.Add(this.bttnTestDesc);
            this.tabPageDescFilters.Controls.Add(this.dgvDescFilters);
            this.tabPageDescFilters.Controls.Add(this.gbTestDesc);
            this.tabPageDescFilters.Controls.Add(this.pnlTestDescIcon);
            this.tabPageDescFilters.Controls.Add(this.bttnTestDescDn);
            this.tabPageDescFilters.Controls.Add(this.bttnTestDescUp);
            this.tabPageDescFilters.Controls.Add(this.syncTbTestDescResult);
            this.tabPageDescFilters.Controls.Add(this.syncTbTestDesc);
            this.tabPageDescFilters.Location = new System.Drawing.Point(4, 22);
            this.tabPageDescFilters.Name = "tabPageDescFilters";
            this.tabPageDescFilters.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageDescFilters.Size = new System.Drawing.Size(456, 242);
            this.tabPageDescFilters.TabIndex = 1;
            this.tabPageDescFilters.Text = "Description Filters";
            // 
            // bttnTestDescContext
            // 
            this.bttnTestDescContext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestDescContext.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_rt;
            this.bttnTestDescContext.Location = new System.Drawing.Point(40, 166);
            this.bttnTestDescContext.Name = "bttnTestDescContext";
            this.bttnTestDescContext.Size = new System.Drawing.Size(14, 34);
            this.bttnTestDescContext.TabIndex = 1;
            this.bttnTestDescContext.UseVisualStyleBackColor = true;
            this.bttnTestDescContext.Click += new System.EventHandler(this.bttnTestDescContext_Click);
            // 
            // bttnTestDesc
            // 
            this.bttnTestDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestDesc.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bttnTestDesc.Location = new System.Drawing.Point(5, 166);
            this.bttnTestDesc.Name = "bttnTestDesc";
            this.bttnTestDesc.Size = new System.Drawing.Size(36, 34);
            this.bttnTestDesc.TabIndex = 0;
            this.bttnTestDesc.Text = "Test";
            this.toolTip1.SetToolTip(this.bttnTestDesc, "Test Selected Filter(s)");
            this.bttnTestDesc.UseVisualStyleBackColor = true;
            this.bttnTestDesc.Click += new System.EventHandler(this.bttnTestDesc_Click);
            // 
            // dgvDescFilters
            // 
            this.dgvDescFilters.AllowUserToResizeRows = false;
            this.dgvDescFilters.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvDescFilters.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dgvDescFilters.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvDescFilters.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dgvDescFilters.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvDescFilters.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvDescFilters.ColumnHeadersHeight = 22;
            this.dgvDescFilters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvDescFilters.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_desc_enabled,
            this.col_desc_regex,
            this.col_desc_move,
            this.col_desc_replace,
            this.col_desc_channels,
            this.col_desc_chSelect,
            this.col_desc_regexInvalid,
            this.col_desc_regexError});
            this.dgvDescFilters.ContextMenuStrip = this.cmsFilters;
            this.dgvDescFilters.Location = new System.Drawing.Point(-3, 0);
            this.dgvDescFilters.Name = "dgvDescFilters";
            this.dgvDescFilters.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle7.Padding = new System.Windows.Forms.Padding(3);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvDescFilters.RowHeadersDefaultCellStyle = dataGridViewCellStyle7;
            this.dgvDescFilters.RowHeadersWidth = 25;
            this.dgvDescFilters.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvDescFilters.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgvDescFilters.Size = new System.Drawing.Size(459, 154);
            this.dgvDescFilters.TabIndex = 6;
            this.dgvDescFilters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellContentClick);
            this.dgvDescFilters.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellEndEdit);
            this.dgvDescFilters.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellEnter);
            this.dgvDescFilters.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellLeave);
            this.dgvDescFilters.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFilters_CellMouseDown);
            this.dgvDescFilters.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvFilters_CellMouseUp);
            this.dgvDescFilters.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvFilters_CellPainting);
            this.dgvDescFilters.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvFilters_CellValueChanged);
            this.dgvDescFilters.DefaultValuesNeeded += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvFilters_DefaultValuesNeeded);
            this.dgvDescFilters.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvFilters_EditingControlShowing);
            this.dgvDescFilters.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvFilters_RowPostPaint);
            this.dgvDescFilters.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvFilters_RowsAdded);
            this.dgvDescFilters.Scroll += new System.Windows.Forms.ScrollEventHandler(this.dgvFilters_Scroll);
            this.dgvDescFilters.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgvFilters_KeyDown);
            // 
            // col_desc_enabled
            // 
            this.col_desc_enabled.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_desc_enabled.HeaderText = "";
            this.col_desc_enabled.Name = "col_desc_enabled";
            this.col_desc_enabled.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_desc_enabled.ToolTipText = "Filter Enabled";
            this.col_desc_enabled.Width = 20;
            // 
            // col_desc_regex
            // 
            this.col_desc_regex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_desc_regex.FillWeight = 60F;
            this.col_desc_regex.HeaderText = LblRegexExpression;
            this.col_desc_regex.Name = "col_desc_regex";
            this.col_desc_regex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_desc_move
            // 
            this.col_desc_move.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_desc_move.HeaderText = "";
            this.col_desc_move.Name = "col_desc_move";
            this.col_desc_move.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_desc_move.ToolTipText = "Move To Description";
            this.col_desc_move.Visible = false;
            this.col_desc_move.Width = 20;
            // 
            // col_desc_replace
            // 
            this.col_desc_replace.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_desc_replace.FillWeight = 30F;
            this.col_desc_replace.HeaderText = "Replace with:";
            this.col_desc_replace.Name = "col_desc_replace";
            this.col_desc_replace.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // col_desc_channels
            // 
            this.col_desc_channels.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.col_desc_channels.FillWeight = 30F;
            this.col_desc_channels.HeaderText = "Channel(s)";
            this.col_desc_channels.Name = "col_desc_channels";
            this.col_desc_channels.ReadOnly = true;
            this.col_desc_channels.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col_desc_channels.ToolTipText = "Apply filter only to these channels";
            // 
            // col_desc_chSelect
            // 
            this.col_desc_chSelect.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.col_desc_chSelect.HeaderText = "";
            this.col_desc_chSelect.MinimumWidth = 20;
            this.col_desc_chSelect.Name = "col_desc_chSelect";
            this.col_desc_chSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.col_desc_chSelect.Width = 20;
            // 
            // col_desc_regexInvalid
            // 
            this.col_desc_regexInvalid.HeaderText = "RegexIsInvalid";
            this.col_desc_regexInvalid.Name = "col_desc_regexInvalid";
            this.col_desc_regexInvalid.Visible = false;
            // 
            // col_desc_regexError
            // 
            this.col_desc_regexError.HeaderText = "RegexError";
            this.col_desc_regexError.Name = "col_desc_regexError";
            this.col_desc_regexError.Visible = false;
            // 
            // gbTestDesc
            // 
            this.gbTestDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.gbTestDesc.Controls.Add(this.lblTestDescMatch);
            this.gbTestDesc.Controls.Add(this.lblTestDescFailed);
            this.gbTestDesc.Location = new System.Drawing.Point(6, 198);
            this.gbTestDesc.Name = "gbTestDesc";
            this.gbTestDesc.Size = new System.Drawing.Size(47, 22);
            this.gbTestDesc.TabIndex = 28;
            this.gbTestDesc.TabStop = false;
            // 
            // lblTestDescMatch
            // 
            this.lblTestDescMatch.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTestDescMatch.BackColor = System.Drawing.Color.Transparent;
            this.lblTestDescMatch.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestDescMatch.ForeColor = System.Drawing.Color.Blue;
            this.lblTestDescMatch.Location = new System.Drawing.Point(7, 9);
            this.lblTestDescMatch.Name = "lblTestDescMatch";
            this.lblTestDescMatch.Size = new System.Drawing.Size(35, 10);
            this.lblTestDescMatch.TabIndex = 2;
            this.lblTestDescMatch.Text = "Match";
            this.toolTip1.SetToolTip(this.lblTestDescMatch, "Match Found");
            this.lblTestDescMatch.Visible = false;
            // 
            // lblTestDescFailed
            // 
            this.lblTestDescFailed.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lblTestDescFailed.BackColor = System.Drawing.Color.Transparent;
            this.lblTestDescFailed.Font = new System.Drawing.Font("Tahoma", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestDescFailed.ForeColor = System.Drawing.Color.Red;
            this.lblTestDescFailed.Location = new System.Drawing.Point(7, 9);
            this.lblTestDescFailed.Name = "lblTestDescFailed";
            this.lblTestDescFailed.Size = new System.Drawing.Size(35, 10);
            this.lblTestDescFailed.TabIndex = 1;
            this.lblTestDescFailed.Text = "Failed";
            this.toolTip1.SetToolTip(this.lblTestDescFailed, "No Match Found");
            this.lblTestDescFailed.Visible = false;
            // 
            // pnlTestDescIcon
            // 
            this.pnlTestDescIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pnlTestDescIcon.BackgroundImage = global::EPGCleanerPlugin.Properties.Resources.img_testMatch;
            this.pnlTestDescIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlTestDescIcon.Location = new System.Drawing.Point(6, 217);
            this.pnlTestDescIcon.Name = "pnlTestDescIcon";
            this.pnlTestDescIcon.Size = new System.Drawing.Size(47, 3);
            this.pnlTestDescIcon.TabIndex = 35;
            this.pnlTestDescIcon.Visible = false;
            // 
            // bttnTestDescDn
            // 
            this.bttnTestDescDn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestDescDn.BackgroundImage = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn;
            this.bttnTestDescDn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bttnTestDescDn.Location = new System.Drawing.Point(5, 223);
            this.bttnTestDescDn.Name = "bttnTestDescDn";
            this.bttnTestDescDn.Size = new System.Drawing.Size(25, 14);
            this.bttnTestDescDn.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnTestDescDn, "Decrease text box size");
            this.bttnTestDescDn.UseVisualStyleBackColor = true;
            this.bttnTestDescDn.Click += new System.EventHandler(this.bttnTestDescResize_Click);
            // 
            // bttnTestDescUp
            // 
            this.bttnTestDescUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnTestDescUp.BackgroundImage = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up;
            this.bttnTestDescUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bttnTestDescUp.Location = new System.Drawing.Point(29, 223);
            this.bttnTestDescUp.Name = "bttnTestDescUp";
            this.bttnTestDescUp.Size = new System.Drawing.Size(25, 14);
            this.bttnTestDescUp.TabIndex = 4;
            this.toolTip1.SetToolTip(this.bttnTestDescUp, "Increase text box size");
            this.bttnTestDescUp.UseVisualStyleBackColor = true;
            this.bttnTestDescUp.Click += new System.EventHandler(this.bttnTestDescResize_Click);
            // 
            // syncTbTestDescResult
            // 
            this.syncTbTestDescResult.AcceptsReturn = true;
            this.syncTbTestDescResult.AcceptsTab = true;
            this.syncTbTestDescResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.syncTbTestDescResult.BackColor = System.Drawing.SystemColors.Control;
            this.syncTbTestDescResult.Buddy = this.syncTbTestDesc;
            this.syncTbTestDescResult.ForeColor = System.Drawing.SystemColors.WindowText;
            this.syncTbTestDescResult.Location = new System.Drawing.Point(59, 204);
            this.syncTbTestDescResult.Multiline = true;
            this.syncTbTestDescResult.Name = "syncTbTestDescResult";
            this.syncTbTestDescResult.ReadOnly = true;
            this.syncTbTestDescResult.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.syncTbTestDescResult.Size = new System.Drawing.Size(390, 32);
            this.syncTbTestDescResult.TabIndex = 5;
            this.syncTbTestDescResult.TabStop = false;
            this.syncTbTestDescResult.Text = "Result";
            // 
            // syncTbTestDesc
            // 
            this.syncTbTestDesc.AcceptsReturn = true;
            this.syncTbTestDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.syncTbTestDesc.Buddy = this.syncTbTestDescResult;
            this.syncTbTestDesc.Location = new System.Drawing.Point(59, 167);
            this.syncTbTestDesc.Multiline = true;
            this.syncTbTestDesc.Name = "syncTbTestDesc";
            this.syncTbTestDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.syncTbTestDesc.Size = new System.Drawing.Size(390, 32);
            this.syncTbTestDesc.TabIndex = 2;
            this.syncTbTestDesc.Text = "Enter description text to test";
            this.syncTbTestDesc.TextChanged += new System.EventHandler(this.syncTbTestDesc_TextChanged);
            // 
            // gbGeneral
            // 
            this.gbGeneral.Controls.Add(this.cbFiltersMatchAll);
            this.gbGeneral.Controls.Add(this.pnlRepairSchedules);
            this.gbGeneral.Controls.Add(this.pnlFixShortDesc);
            this.gbGeneral.Controls.Add(this.pnlUpperToTitleCase);
            this.gbGeneral.Controls.Add(this.pbRefreshingEPG);
            this.gbGeneral.Controls.Add(this.cbLogging);
            this.gbGeneral.Controls.Add(this.bttnRefreshEPG);
            this.gbGeneral.Controls.Add(this.cbSimpleFilter);
            this.gbGeneral.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbGeneral.Location = new System.Drawing.Point(6, 5);
            this.gbGeneral.Name = "gbGeneral";
            this.gbGeneral.Size = new System.Drawing.Size(462, 118);
            this.gbGeneral.TabIndex = 0;
            this.gbGeneral.TabStop = false;
            this.gbGeneral.Text = "General";
            // 
            // cbFiltersMatchAll
            // 
            this.cbFiltersMatchAll.AutoSize = true;
            this.cbFiltersMatchAll.Location = new System.Drawing.Point(12, 88);
            this.cbFiltersMatchAll.Name = "cbFiltersMatchAll";
            this.cbFiltersMatchAll.Size = new System.Drawing.Size(151, 17);
            this.cbFiltersMatchAll.TabIndex = 3;
            this.cbFiltersMatchAll.Text = "Filters process all matches";
            this.toolTip1.SetToolTip(this.cbFiltersMatchAll, "Only the first match in a program title or description is filtered.\r\nChecking thi" +
        "s option will process all found matches.");
            this.cbFiltersMatchAll.UseVisualStyleBackColor = true;
            this.cbFiltersMatchAll.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // pnlRepairSchedules
            // 
            this.pnlRepairSchedules.BackColor = System.Drawing.SystemColors.Window;
            this.pnlRepairSchedules.Controls.Add(this.nbSchedRepairMins);
            this.pnlRepairSchedules.Controls.Add(this.cbRepairSchedules);
            this.pnlRepairSchedules.Location = new System.Drawing.Point(245, 78);
            this.pnlRepairSchedules.Name = "pnlRepairSchedules";
            this.pnlRepairSchedules.Size = new System.Drawing.Size(212, 23);
            this.pnlRepairSchedules.TabIndex = 6;
            this.pnlRepairSchedules.Tag = "245, 76";
            // 
            // nbSchedRepairMins
            // 
            this.nbSchedRepairMins.Location = new System.Drawing.Point(168, 1);
            this.nbSchedRepairMins.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.nbSchedRepairMins.Name = "nbSchedRepairMins";
            this.nbSchedRepairMins.Size = new System.Drawing.Size(39, 21);
            this.nbSchedRepairMins.TabIndex = 1;
            this.nbSchedRepairMins.Tag = "414, 78";
            this.toolTip1.SetToolTip(this.nbSchedRepairMins, "Maximum minutes to adjust schedules");
            this.nbSchedRepairMins.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.nbSchedRepairMins.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // cbRepairSchedules
            // 
            this.cbRepairSchedules.AutoSize = true;
            this.cbRepairSchedules.Checked = true;
            this.cbRepairSchedules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbRepairSchedules.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbRepairSchedules.Location = new System.Drawing.Point(6, 3);
            this.cbRepairSchedules.Name = "cbRepairSchedules";
            this.cbRepairSchedules.Size = new System.Drawing.Size(163, 17);
            this.cbRepairSchedules.TabIndex = 0;
            this.cbRepairSchedules.Tag = "343, 19 | 253, 80";
            this.cbRepairSchedules.Text = "Repair Schedules (+/- mins):";
            this.toolTip1.SetToolTip(this.cbRepairSchedules, "Repairs schedules and cancelled episodes where\r\nthe program time has changed. (r" +
        "ecommended)");
            this.cbRepairSchedules.UseVisualStyleBackColor = true;
            this.cbRepairSchedules.CheckedChanged += new System.EventHandler(this.cbRepairSchedules_CheckedChanged);
            // 
            // pnlFixShortDesc
            // 
            this.pnlFixShortDesc.Controls.Add(this.tbSeparator);
            this.pnlFixShortDesc.Controls.Add(this.cbFixShortDesc);
            this.pnlFixShortDesc.Controls.Add(this.tbFixShortDescChannels);
            this.pnlFixShortDesc.Controls.Add(this.bttnFixShortDescChannels);
            this.pnlFixShortDesc.Location = new System.Drawing.Point(6, 38);
            this.pnlFixShortDesc.Name = "pnlFixShortDesc";
            this.pnlFixShortDesc.Size = new System.Drawing.Size(324, 23);
            this.pnlFixShortDesc.TabIndex = 1;
            // 
            // tbSeparator
            // 
            this.tbSeparator.Enabled = false;
            this.tbSeparator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbSeparator.Location = new System.Drawing.Point(176, 1);
            this.tbSeparator.MaxLength = 1;
            this.tbSeparator.Name = "tbSeparator";
            this.tbSeparator.Size = new System.Drawing.Size(20, 20);
            this.tbSeparator.TabIndex = 1;
            this.tbSeparator.Text = "-";
            this.tbSeparator.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.toolTip1.SetToolTip(this.tbSeparator, "Any single character or white space.");
            this.tbSeparator.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // cbFixShortDesc
            // 
            this.cbFixShortDesc.AutoSize = true;
            this.cbFixShortDesc.Location = new System.Drawing.Point(6, 4);
            this.cbFixShortDesc.Name = "cbFixShortDesc";
            this.cbFixShortDesc.Size = new System.Drawing.Size(173, 17);
            this.cbFixShortDesc.TabIndex = 0;
            this.cbFixShortDesc.Tag = "15,46";
            this.cbFixShortDesc.Text = "Remove/Separate desc prefix:";
            this.toolTip1.SetToolTip(this.cbFixShortDesc, "Remove description prefix if matches title or separate episode name. \r\nUse specif" +
        "ied separator and apply to selected channels.");
            this.cbFixShortDesc.UseVisualStyleBackColor = true;
            this.cbFixShortDesc.CheckedChanged += new System.EventHandler(this.cbFixShortDesc_CheckedChanged);
            // 
            // tbFixShortDescChannels
            // 
            this.tbFixShortDescChannels.BackColor = System.Drawing.SystemColors.Window;
            this.tbFixShortDescChannels.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbFixShortDescChannels.Location = new System.Drawing.Point(203, 1);
            this.tbFixShortDescChannels.Name = "tbFixShortDescChannels";
            this.tbFixShortDescChannels.ReadOnly = true;
            this.tbFixShortDescChannels.Size = new System.Drawing.Size(95, 21);
            this.tbFixShortDescChannels.TabIndex = 2;
            this.tbFixShortDescChannels.EnabledChanged += new System.EventHandler(this.tbChannels_EnabledChanged);
            this.tbFixShortDescChannels.TextChanged += new System.EventHandler(this.tbChannels_TextChanged);
            this.tbFixShortDescChannels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChannels_KeyDown);
            this.tbFixShortDescChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbChannels_MouseDown);
            // 
            // bttnFixShortDescChannels
            // 
            this.bttnFixShortDescChannels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bttnFixShortDescChannels.BackgroundImage")));
            this.bttnFixShortDescChannels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bttnFixShortDescChannels.Location = new System.Drawing.Point(300, 1);
            this.bttnFixShortDescChannels.Name = "bttnFixShortDescChannels";
            this.bttnFixShortDescChannels.Size = new System.Drawing.Size(20, 20);
            this.bttnFixShortDescChannels.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnFixShortDescChannels, "Open Channel Selector");
            this.bttnFixShortDescChannels.UseVisualStyleBackColor = true;
            this.bttnFixShortDescChannels.Click += new System.EventHandler(this.bttnFixShortDescChannels_Click);
            // 
            // pnlUpperToTitleCase
            // 
            this.pnlUpperToTitleCase.BackColor = System.Drawing.SystemColors.Window;
            this.pnlUpperToTitleCase.Controls.Add(this.bttnUpperToTitleChannels);
            this.pnlUpperToTitleCase.Controls.Add(this.bttnIgnoreListShow);
            this.pnlUpperToTitleCase.Controls.Add(this.tbUpperToTitleChannels);
            this.pnlUpperToTitleCase.Controls.Add(this.cbUpperToTitleCase);
            this.pnlUpperToTitleCase.Location = new System.Drawing.Point(6, 15);
            this.pnlUpperToTitleCase.Name = "pnlUpperToTitleCase";
            this.pnlUpperToTitleCase.Size = new System.Drawing.Size(324, 23);
            this.pnlUpperToTitleCase.TabIndex = 0;
            // 
            // bttnUpperToTitleChannels
            // 
            this.bttnUpperToTitleChannels.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bttnUpperToTitleChannels.BackgroundImage")));
            this.bttnUpperToTitleChannels.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.bttnUpperToTitleChannels.Location = new System.Drawing.Point(300, 1);
            this.bttnUpperToTitleChannels.Name = "bttnUpperToTitleChannels";
            this.bttnUpperToTitleChannels.Size = new System.Drawing.Size(20, 20);
            this.bttnUpperToTitleChannels.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnUpperToTitleChannels, "Open Channel Selector");
            this.bttnUpperToTitleChannels.UseVisualStyleBackColor = true;
            this.bttnUpperToTitleChannels.Click += new System.EventHandler(this.bttnUpperToTitleChannels_Click);
            // 
            // bttnIgnoreListShow
            // 
            this.bttnIgnoreListShow.FlatAppearance.BorderColor = System.Drawing.Color.DarkGray;
            this.bttnIgnoreListShow.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn;
            this.bttnIgnoreListShow.Location = new System.Drawing.Point(175, 0);
            this.bttnIgnoreListShow.Name = "bttnIgnoreListShow";
            this.bttnIgnoreListShow.Size = new System.Drawing.Size(22, 22);
            this.bttnIgnoreListShow.TabIndex = 1;
            this.toolTip1.SetToolTip(this.bttnIgnoreListShow, "Enter words to keep upper case one per line.\r\nAcronyms are automatically ignored" +
        ", but title parts which should be\r\nupper case such as \"CSI\" or \"NFL\" may need to" +
        " be entered here.");
            this.bttnIgnoreListShow.UseVisualStyleBackColor = true;
            this.bttnIgnoreListShow.Click += new System.EventHandler(this.bttnIgnoreListShow_Click);
            // 
            // tbUpperToTitleChannels
            // 
            this.tbUpperToTitleChannels.BackColor = System.Drawing.SystemColors.Window;
            this.tbUpperToTitleChannels.Cursor = System.Windows.Forms.Cursors.Default;
            this.tbUpperToTitleChannels.Location = new System.Drawing.Point(203, 1);
            this.tbUpperToTitleChannels.Name = "tbUpperToTitleChannels";
            this.tbUpperToTitleChannels.ReadOnly = true;
            this.tbUpperToTitleChannels.Size = new System.Drawing.Size(95, 21);
            this.tbUpperToTitleChannels.TabIndex = 2;
            this.tbUpperToTitleChannels.EnabledChanged += new System.EventHandler(this.tbChannels_EnabledChanged);
            this.tbUpperToTitleChannels.TextChanged += new System.EventHandler(this.tbChannels_TextChanged);
            this.tbUpperToTitleChannels.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbChannels_KeyDown);
            this.tbUpperToTitleChannels.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tbChannels_MouseDown);
            // 
            // cbUpperToTitleCase
            // 
            this.cbUpperToTitleCase.AutoSize = true;
            this.cbUpperToTitleCase.Location = new System.Drawing.Point(6, 4);
            this.cbUpperToTitleCase.Name = "cbUpperToTitleCase";
            this.cbUpperToTitleCase.Size = new System.Drawing.Size(173, 17);
            this.cbUpperToTitleCase.TabIndex = 0;
            this.cbUpperToTitleCase.Tag = "15,79";
            this.cbUpperToTitleCase.Text = "Upper case titles to Title Case:";
            this.toolTip1.SetToolTip(this.cbUpperToTitleCase, "Convert titles which are entirely upper case to title case.\r\nOptionally ignore sp" +
        "ecified words and apply to selected channels.");
            this.cbUpperToTitleCase.UseVisualStyleBackColor = true;
            this.cbUpperToTitleCase.CheckedChanged += new System.EventHandler(this.cbUpperToTitleCase_CheckedChanged);
            // 
            // pbRefreshingEPG
            // 
            this.pbRefreshingEPG.Image = global::EPGCleanerPlugin.Properties.Resources.img_wait;
            this.pbRefreshingEPG.Location = new System.Drawing.Point(334, 15);
            this.pbRefreshingEPG.Name = "pbRefreshingEPG";
            this.pbRefreshingEPG.Size = new System.Drawing.Size(22, 22);
            this.pbRefreshingEPG.TabIndex = 67;
            this.pbRefreshingEPG.TabStop = false;
            this.pbRefreshingEPG.Visible = false;
            // 
            // cbLogging
            // 
            this.cbLogging.AutoSize = true;
            this.cbLogging.Location = new System.Drawing.Point(360, 51);
            this.cbLogging.Name = "cbLogging";
            this.cbLogging.Size = new System.Drawing.Size(98, 17);
            this.cbLogging.TabIndex = 5;
            this.cbLogging.Tag = "359, 47";
            this.cbLogging.Text = "Enable Logging";
            this.toolTip1.SetToolTip(this.cbLogging, "Log cleaned programs and repairs to schedules");
            this.cbLogging.UseVisualStyleBackColor = true;
            this.cbLogging.CheckedChanged += new System.EventHandler(this.cbLogging_CheckedChanged);
            // 
            // bttnRefreshEPG
            // 
            this.bttnRefreshEPG.Location = new System.Drawing.Point(359, 15);
            this.bttnRefreshEPG.Name = "bttnRefreshEPG";
            this.bttnRefreshEPG.Size = new System.Drawing.Size(94, 23);
            this.bttnRefreshEPG.TabIndex = 4;
            this.bttnRefreshEPG.Text = "Refresh EPG";
            this.toolTip1.SetToolTip(this.bttnRefreshEPG, "Clear and refresh all current EPG data.\r\nSame as: Manual Control -> Refresh DVB " +
        "EPG");
            this.bttnRefreshEPG.UseVisualStyleBackColor = true;
            this.bttnRefreshEPG.Click += new System.EventHandler(this.bttnRefreshEPG_Click);
            // 
            // cbSimpleFilter
            // 
            this.cbSimpleFilter.AutoSize = true;
            this.cbSimpleFilter.Location = new System.Drawing.Point(12, 65);
            this.cbSimpleFilter.Name = "cbSimpleFilter";
            this.cbSimpleFilter.Size = new System.Drawing.Size(188, 17);
            this.cbSimpleFilter.TabIndex = 2;
            this.cbSimpleFilter.Text = "Use simple filters instead of regex";
            this.toolTip1.SetToolTip(this.cbSimpleFilter, " *   Any text\r\n ?   Any single character\r\n <   Marks the start of the line\r\n >" +
        "   Marks the end of the line");
            this.cbSimpleFilter.UseVisualStyleBackColor = true;
            this.cbSimpleFilter.CheckedChanged += new System.EventHandler(this.cbSimpleFilter_CheckedChanged);
            // 
            // tabControlSetup
            // 
            this.tabControlSetup.Controls.Add(this.tabPageSettings);
            this.tabControlSetup.Controls.Add(this.tabPageLogging);
            this.tabControlSetup.Controls.Add(this.tabPageTestApp);
            this.tabControlSetup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlSetup.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlSetup.Location = new System.Drawing.Point(0, 0);
            this.tabControlSetup.Name = "tabControlSetup";
            this.tabControlSetup.SelectedIndex = 0;
            this.tabControlSetup.Size = new System.Drawing.Size(484, 425);
            this.tabControlSetup.TabIndex = 0;
            this.tabControlSetup.Tag = "484, 425";
            this.tabControlSetup.SelectedIndexChanged += new System.EventHandler(this.tabControlSetup_SelectedIndexChanged);
            // 
            // tabPageLogging
            // 
            this.tabPageLogging.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageLogging.Controls.Add(this.progressBarLog);
            this.tabPageLogging.Controls.Add(this.cbDebug);
            this.tabPageLogging.Controls.Add(this.tabControlLogging);
            this.tabPageLogging.Location = new System.Drawing.Point(4, 22);
            this.tabPageLogging.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageLogging.Name = "tabPageLogging";
            this.tabPageLogging.Size = new System.Drawing.Size(476, 399);
            this.tabPageLogging.TabIndex = 2;
            this.tabPageLogging.Text = "Logging";
            // 
            // progressBarLog
            // 
            this.progressBarLog.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBarLog.Location = new System.Drawing.Point(288, 7);
            this.progressBarLog.Name = "progressBarLog";
            this.progressBarLog.Size = new System.Drawing.Size(123, 13);
            this.progressBarLog.TabIndex = 56;
            this.progressBarLog.Tag = "288, 7";
            // 
            // cbDebug
            // 
            this.cbDebug.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDebug.AutoSize = true;
            this.cbDebug.Location = new System.Drawing.Point(419, 6);
            this.cbDebug.Name = "cbDebug";
            this.cbDebug.Size = new System.Drawing.Size(57, 17);
            this.cbDebug.TabIndex = 0;
            this.cbDebug.Text = "Debug";
            this.toolTip1.SetToolTip(this.cbDebug, "Enable Debug Log\r\nShould only be used for tracking down problems\r\nas this will sl" +
        "ow down processing considerably.");
            this.cbDebug.UseVisualStyleBackColor = true;
            this.cbDebug.CheckedChanged += new System.EventHandler(this.cbDebug_CheckedChanged);
            // 
            // tabControlLogging
            // 
            this.tabControlLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlLogging.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControlLogging.Controls.Add(this.tabPageCleanerLog);
            this.tabControlLogging.Controls.Add(this.tabPageRepairLog);
            this.tabControlLogging.Controls.Add(this.tabPageDebugLog);
            this.tabControlLogging.Controls.Add(this.tabPageErrorLog);
            this.tabControlLogging.ItemSize = new System.Drawing.Size(70, 20);
            this.tabControlLogging.Location = new System.Drawing.Point(1, 3);
            this.tabControlLogging.Multiline = true;
            this.tabControlLogging.Name = "tabControlLogging";
            this.tabControlLogging.SelectedIndex = 0;
            this.tabControlLogging.Size = new System.Drawing.Size(476, 402);
            this.tabControlLogging.TabIndex = 0;
            this.tabControlLogging.SelectedIndexChanged += new System.EventHandler(this.tabControlLogging_SelectedIndexChanged);
            // 
            // tabPageCleanerLog
            // 
            this.tabPageCleanerLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageCleanerLog.Controls.Add(this.bttnExpandCleanerLog);
            this.tabPageCleanerLog.Controls.Add(this.bttnCollapseCleanerLog);
            this.tabPageCleanerLog.Controls.Add(this.bttnRefreshCleanerLog);
            this.tabPageCleanerLog.Controls.Add(this.scCleanerLog);
            this.tabPageCleanerLog.Controls.Add(this.cbCleanerLogDesc);
            this.tabPageCleanerLog.Controls.Add(this.bttnClearCleanerLog);
            this.tabPageCleanerLog.Location = new System.Drawing.Point(4, 24);
            this.tabPageCleanerLog.Name = "tabPageCleanerLog";
            this.tabPageCleanerLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCleanerLog.Size = new System.Drawing.Size(468, 374);
            this.tabPageCleanerLog.TabIndex = 0;
            this.tabPageCleanerLog.Text = "Epg Cleaner";
            // 
            // bttnExpandCleanerLog
            // 
            this.bttnExpandCleanerLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnExpandCleanerLog.Image = ((System.Drawing.Image)(resources.GetObject("bttnExpandCleanerLog.Image")));
            this.bttnExpandCleanerLog.Location = new System.Drawing.Point(195, 345);
            this.bttnExpandCleanerLog.Name = "bttnExpandCleanerLog";
            this.bttnExpandCleanerLog.Size = new System.Drawing.Size(22, 22);
            this.bttnExpandCleanerLog.TabIndex = 5;
            this.bttnExpandCleanerLog.Tag = "238, 344";
            this.toolTip1.SetToolTip(this.bttnExpandCleanerLog, "Expand Groups");
            this.bttnExpandCleanerLog.UseVisualStyleBackColor = true;
            this.bttnExpandCleanerLog.Click += new System.EventHandler(this.bttnExpandCleanerLog_Click);
            // 
            // bttnCollapseCleanerLog
            // 
            this.bttnCollapseCleanerLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnCollapseCleanerLog.Image = ((System.Drawing.Image)(resources.GetObject("bttnCollapseCleanerLog.Image")));
            this.bttnCollapseCleanerLog.Location = new System.Drawing.Point(168, 345);
            this.bttnCollapseCleanerLog.Name = "bttnCollapseCleanerLog";
            this.bttnCollapseCleanerLog.Size = new System.Drawing.Size(22, 22);
            this.bttnCollapseCleanerLog.TabIndex = 4;
            this.bttnCollapseCleanerLog.Tag = "209, 344";
            this.toolTip1.SetToolTip(this.bttnCollapseCleanerLog, "Collapse Groups");
            this.bttnCollapseCleanerLog.UseVisualStyleBackColor = true;
            this.bttnCollapseCleanerLog.Click += new System.EventHandler(this.bttnCollapseCleanerLog_Click);
            // 
            // bttnRefreshCleanerLog
            // 
            this.bttnRefreshCleanerLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnRefreshCleanerLog.Location = new System.Drawing.Point(84, 344);
            this.bttnRefreshCleanerLog.Name = "bttnRefreshCleanerLog";
            this.bttnRefreshCleanerLog.Size = new System.Drawing.Size(75, 23);
            this.bttnRefreshCleanerLog.TabIndex = 3;
            this.bttnRefreshCleanerLog.Text = "Refresh";
            this.bttnRefreshCleanerLog.UseVisualStyleBackColor = true;
            this.bttnRefreshCleanerLog.Click += new System.EventHandler(this.bttnRefreshCleanerLog_Click);
            // 
            // scCleanerLog
            // 
            this.scCleanerLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scCleanerLog.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scCleanerLog.Location = new System.Drawing.Point(0, 1);
            this.scCleanerLog.Name = "scCleanerLog";
            this.scCleanerLog.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scCleanerLog.Panel1
            // 
            this.scCleanerLog.Panel1.Controls.Add(this.lblCleanerLogNoData);
            this.scCleanerLog.Panel1.Controls.Add(this.listViewCleanerLog);
            // 
            // scCleanerLog.Panel2
            // 
            this.scCleanerLog.Panel2.Controls.Add(this.scCleanerLogDesc);
            this.scCleanerLog.Panel2MinSize = 39;
            this.scCleanerLog.Size = new System.Drawing.Size(468, 338);
            this.scCleanerLog.SplitterDistance = 264;
            this.scCleanerLog.SplitterIncrement = 26;
            this.scCleanerLog.SplitterWidth = 5;
            this.scCleanerLog.TabIndex = 1;
            this.scCleanerLog.TabStop = false;
            this.scCleanerLog.Paint += new System.Windows.Forms.PaintEventHandler(this.scCleanerLog_Paint);
            // 
            // lblCleanerLogNoData
            // 
            this.lblCleanerLogNoData.AutoSize = true;
            this.lblCleanerLogNoData.BackColor = System.Drawing.SystemColors.Window;
            this.lblCleanerLogNoData.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCleanerLogNoData.ForeColor = System.Drawing.Color.DarkGray;
            this.lblCleanerLogNoData.Location = new System.Drawing.Point(14, 34);
            this.lblCleanerLogNoData.Name = "lblCleanerLogNoData";
            this.lblCleanerLogNoData.Size = new System.Drawing.Size(59, 16);
            this.lblCleanerLogNoData.TabIndex = 56;
            this.lblCleanerLogNoData.Text = "No Data";
            this.lblCleanerLogNoData.Visible = false;
            // 
            // listViewCleanerLog
            // 
            this.listViewCleanerLog.CollapseImage = ((System.Drawing.Image)(resources.GetObject("listViewCleanerLog.CollapseImage")));
            this.listViewCleanerLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.cleanerLog_col_Status,
            this.cleanerLog_col_Channel,
            this.cleanerLog_col_CleanedTitle,
            this.cleanerLog_col_OriginalTitle,
            this.cleanerLog_col_Time});
            this.listViewCleanerLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewCleanerLog.EnableSelection = true;
            this.listViewCleanerLog.ExpandImage = ((System.Drawing.Image)(resources.GetObject("listViewCleanerLog.ExpandImage")));
            this.listViewCleanerLog.FullRowSelect = true;
            this.listViewCleanerLog.GroupHeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewCleanerLog.GroupHeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(50)))), ((int)(((byte)(150)))));
            this.listViewCleanerLog.GroupItemTypeLabel = "Programs";
            this.listViewCleanerLog.GroupSubHeadingFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewCleanerLog.GroupSubHeadingForeColor = System.Drawing.Color.Gray;
            this.listViewCleanerLog.LabelWrap = false;
            this.listViewCleanerLog.Location = new System.Drawing.Point(0, 0);
            this.listViewCleanerLog.MultiSelect = false;
            this.listViewCleanerLog.Name = "listViewCleanerLog";
            this.listViewCleanerLog.RowHeight = 16;
            this.listViewCleanerLog.ShowGroupItemCount = true;
            this.listViewCleanerLog.ShowHiddenItems = true;
            this.listViewCleanerLog.ShowItemToolTips = true;
            this.listViewCleanerLog.Size = new System.Drawing.Size(468, 264);
            this.listViewCleanerLog.SmallImageList = this.imageListCleanerLog;
            this.listViewCleanerLog.TabIndex = 57;
            this.listViewCleanerLog.UseCompatibleStateImageBehavior = false;
            this.listViewCleanerLog.VirtualMode = true;
            this.listViewCleanerLog.SelectedIndexChanged += new System.EventHandler(this.listViewCleanerLog_SelectedIndexChanged);
            this.listViewCleanerLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewCleanerLog_MouseUp);
            // 
            // cleanerLog_col_Status
            // 
            this.cleanerLog_col_Status.Text = "";
            this.cleanerLog_col_Status.Width = 25;
            // 
            // cleanerLog_col_Channel
            // 
            this.cleanerLog_col_Channel.Text = "Channel";
            this.cleanerLog_col_Channel.Width = 56;
            // 
            // cleanerLog_col_CleanedTitle
            // 
            this.cleanerLog_col_CleanedTitle.Text = "Cleaned Title";
            this.cleanerLog_col_CleanedTitle.Width = 138;
            // 
            // cleanerLog_col_OriginalTitle
            // 
            this.cleanerLog_col_OriginalTitle.Text = "Original Title";
            this.cleanerLog_col_OriginalTitle.Width = 138;
            // 
            // cleanerLog_col_Time
            // 
            this.cleanerLog_col_Time.Text = "Time";
            this.cleanerLog_col_Time.Width = 100;
            // 
            // imageListCleanerLog
            // 
            this.imageListCleanerLog.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCleanerLog.ImageStream")));
            this.imageListCleanerLog.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCleanerLog.Images.SetKeyName(0, "img_cleanerLog_desc.png");
            this.imageListCleanerLog.Images.SetKeyName(1, "img_cleanerLog_descChanged.png");
            // 
            // scCleanerLogDesc
            // 
            this.scCleanerLogDesc.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scCleanerLogDesc.IsSplitterFixed = true;
            this.scCleanerLogDesc.Location = new System.Drawing.Point(0, 0);
            this.scCleanerLogDesc.Name = "scCleanerLogDesc";
            this.scCleanerLogDesc.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scCleanerLogDesc.Panel1
            // 
            this.scCleanerLogDesc.Panel1.Controls.Add(this.syncTbCleanerLogDescOrig);
            this.scCleanerLogDesc.Panel1MinSize = 1;
            // 
            // scCleanerLogDesc.Panel2
            // 
            this.scCleanerLogDesc.Panel2.Controls.Add(this.syncTbCleanerLogDescNew);
            this.scCleanerLogDesc.Panel2MinSize = 1;
            this.scCleanerLogDesc.Size = new System.Drawing.Size(468, 69);
            this.scCleanerLogDesc.SplitterDistance = 34;
            this.scCleanerLogDesc.SplitterWidth = 1;
            this.scCleanerLogDesc.TabIndex = 0;
            this.scCleanerLogDesc.TabStop = false;
            // 
            // syncTbCleanerLogDescOrig
            // 
            this.syncTbCleanerLogDescOrig.AcceptsReturn = true;
            this.syncTbCleanerLogDescOrig.BackColor = System.Drawing.SystemColors.Window;
            this.syncTbCleanerLogDescOrig.Buddy = this.syncTbCleanerLogDescNew;
            this.syncTbCleanerLogDescOrig.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncTbCleanerLogDescOrig.ForeColor = System.Drawing.Color.DarkGray;
            this.syncTbCleanerLogDescOrig.Location = new System.Drawing.Point(0, 0);
            this.syncTbCleanerLogDescOrig.Multiline = true;
            this.syncTbCleanerLogDescOrig.Name = "syncTbCleanerLogDescOrig";
            this.syncTbCleanerLogDescOrig.ReadOnly = true;
            this.syncTbCleanerLogDescOrig.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.syncTbCleanerLogDescOrig.Size = new System.Drawing.Size(468, 34);
            this.syncTbCleanerLogDescOrig.TabIndex = 0;
            this.syncTbCleanerLogDescOrig.Text = LblCleanerLogDescOrig;
            // 
            // syncTbCleanerLogDescNew
            // 
            this.syncTbCleanerLogDescNew.AcceptsReturn = true;
            this.syncTbCleanerLogDescNew.BackColor = System.Drawing.SystemColors.Window;
            this.syncTbCleanerLogDescNew.Buddy = this.syncTbCleanerLogDescOrig;
            this.syncTbCleanerLogDescNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.syncTbCleanerLogDescNew.ForeColor = System.Drawing.Color.DarkGray;
            this.syncTbCleanerLogDescNew.Location = new System.Drawing.Point(0, 0);
            this.syncTbCleanerLogDescNew.Multiline = true;
            this.syncTbCleanerLogDescNew.Name = "syncTbCleanerLogDescNew";
            this.syncTbCleanerLogDescNew.ReadOnly = true;
            this.syncTbCleanerLogDescNew.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.syncTbCleanerLogDescNew.Size = new System.Drawing.Size(468, 34);
            this.syncTbCleanerLogDescNew.TabIndex = 1;
            this.syncTbCleanerLogDescNew.Text = LblCleanerLogDescNew;
            // 
            // cbCleanerLogDesc
            // 
            this.cbCleanerLogDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbCleanerLogDesc.AutoSize = true;
            this.cbCleanerLogDesc.Checked = true;
            this.cbCleanerLogDesc.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbCleanerLogDesc.Location = new System.Drawing.Point(357, 349);
            this.cbCleanerLogDesc.Name = "cbCleanerLogDesc";
            this.cbCleanerLogDesc.Size = new System.Drawing.Size(112, 17);
            this.cbCleanerLogDesc.TabIndex = 6;
            this.cbCleanerLogDesc.Text = "Show descriptions";
            this.cbCleanerLogDesc.UseVisualStyleBackColor = true;
            this.cbCleanerLogDesc.CheckedChanged += new System.EventHandler(this.cbCleanerLogDesc_CheckedChanged);
            // 
            // bttnClearCleanerLog
            // 
            this.bttnClearCleanerLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnClearCleanerLog.Location = new System.Drawing.Point(0, 344);
            this.bttnClearCleanerLog.Name = "bttnClearCleanerLog";
            this.bttnClearCleanerLog.Size = new System.Drawing.Size(75, 23);
            this.bttnClearCleanerLog.TabIndex = 2;
            this.bttnClearCleanerLog.Text = "Clear";
            this.bttnClearCleanerLog.UseVisualStyleBackColor = true;
            this.bttnClearCleanerLog.Click += new System.EventHandler(this.bttnClearCleanerLog_Click);
            // 
            // tabPageRepairLog
            // 
            this.tabPageRepairLog.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageRepairLog.Controls.Add(this.bttnExpandScheduleLog);
            this.tabPageRepairLog.Controls.Add(this.bttnCollapseScheduleLog);
            this.tabPageRepairLog.Controls.Add(this.lblSchedLogNoData);
            this.tabPageRepairLog.Controls.Add(this.listViewSchedRepairLog);
            this.tabPageRepairLog.Controls.Add(this.bttnRefreshSchedRepairLog);
            this.tabPageRepairLog.Controls.Add(this.cbSchedLogAll);
            this.tabPageRepairLog.Controls.Add(this.nbSchedLogKeepDays);
            this.tabPageRepairLog.Controls.Add(this.lblKeepDaysSchedRepairLog);
            this.tabPageRepairLog.Controls.Add(this.bttnClearSchedRepairLog);
            this.tabPageRepairLog.Location = new System.Drawing.Point(4, 24);
            this.tabPageRepairLog.Name = "tabPageRepairLog";
            this.tabPageRepairLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRepairLog.Size = new System.Drawing.Size(468, 374);
            this.tabPageRepairLog.TabIndex = 1;
            this.tabPageRepairLog.Text = "Schedule Repair";
            // 
            // bttnExpandScheduleLog
            // 
            this.bttnExpandScheduleLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnExpandScheduleLog.Image = ((System.Drawing.Image)(resources.GetObject("bttnExpandScheduleLog.Image")));
            this.bttnExpandScheduleLog.Location = new System.Drawing.Point(195, 345);
            this.bttnExpandScheduleLog.Name = "bttnExpandScheduleLog";
            this.bttnExpandScheduleLog.Size = new System.Drawing.Size(22, 22);
            this.bttnExpandScheduleLog.TabIndex = 3;
            this.bttnExpandScheduleLog.Tag = "238, 344";
            this.toolTip1.SetToolTip(this.bttnExpandScheduleLog, "Expand Groups");
            this.bttnExpandScheduleLog.UseVisualStyleBackColor = true;
            this.bttnExpandScheduleLog.Click += new System.EventHandler(this.bttnExpandScheduleLog_Click);
            // 
            // bttnCollapseScheduleLog
            // 
            this.bttnCollapseScheduleLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnCollapseScheduleLog.Image = ((System.Drawing.Image)(resources.GetObject("bttnCollapseScheduleLog.Image")));
            this.bttnCollapseScheduleLog.Location = new System.Drawing.Point(168, 345);
            this.bttnCollapseScheduleLog.Name = "bttnCollapseScheduleLog";
            this.bttnCollapseScheduleLog.Size = new System.Drawing.Size(22, 22);
            this.bttnCollapseScheduleLog.TabIndex = 2;
            this.bttnCollapseScheduleLog.Tag = "209, 344";
            this.toolTip1.SetToolTip(this.bttnCollapseScheduleLog, "Collapse Groups");
            this.bttnCollapseScheduleLog.UseVisualStyleBackColor = true;
            this.bttnCollapseScheduleLog.Click += new System.EventHandler(this.bttnCollapseScheduleLog_Click);
            // 
            // lblSchedLogNoData
            // 
            this.lblSchedLogNoData.AutoSize = true;
            this.lblSchedLogNoData.BackColor = System.Drawing.SystemColors.Window;
            this.lblSchedLogNoData.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSchedLogNoData.ForeColor = System.Drawing.Color.DarkGray;
            this.lblSchedLogNoData.Location = new System.Drawing.Point(14, 35);
            this.lblSchedLogNoData.Name = "lblSchedLogNoData";
            this.lblSchedLogNoData.Size = new System.Drawing.Size(59, 16);
            this.lblSchedLogNoData.TabIndex = 55;
            this.lblSchedLogNoData.Text = "No Data";
            this.lblSchedLogNoData.Visible = false;
            // 
            // listViewSchedRepairLog
            // 
            this.listViewSchedRepairLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewSchedRepairLog.CollapseImage = ((System.Drawing.Image)(resources.GetObject("listViewSchedRepairLog.CollapseImage")));
            this.listViewSchedRepairLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.schedRepairCol_SchedId,
            this.schedRepairCol_Channel,
            this.schedRepairCol_Schedule,
            this.schedRepairCol_Day,
            this.schedRepairCol_Date,
            this.schedRepairCol_Start,
            this.schedRepairCol_End,
            this.schedRepairCol_StartOffset,
            this.schedRepairCol_EndOffset,
            this.schedRepairCol_OrigName});
            this.listViewSchedRepairLog.EnableSelection = true;
            this.listViewSchedRepairLog.ExpandImage = ((System.Drawing.Image)(resources.GetObject("listViewSchedRepairLog.ExpandImage")));
            this.listViewSchedRepairLog.FullRowSelect = true;
            this.listViewSchedRepairLog.GroupHeaderFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewSchedRepairLog.GroupHeaderForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(50)))), ((int)(((byte)(150)))));
            this.listViewSchedRepairLog.GroupItemTypeLabel = "";
            this.listViewSchedRepairLog.GroupSubHeadingFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listViewSchedRepairLog.GroupSubHeadingForeColor = System.Drawing.Color.Gray;
            this.listViewSchedRepairLog.LabelWrap = false;
            this.listViewSchedRepairLog.Location = new System.Drawing.Point(0, 1);
            this.listViewSchedRepairLog.MultiSelect = false;
            this.listViewSchedRepairLog.Name = "listViewSchedRepairLog";
            this.listViewSchedRepairLog.RowHeight = 16;
            this.listViewSchedRepairLog.ShowGroupItemCount = true;
            this.listViewSchedRepairLog.ShowHiddenItems = true;
            this.listViewSchedRepairLog.ShowItemToolTips = true;
            this.listViewSchedRepairLog.Size = new System.Drawing.Size(466, 338);
            this.listViewSchedRepairLog.SmallImageList = this.imageListSchedRepair;
            this.listViewSchedRepairLog.TabIndex = 56;
            this.listViewSchedRepairLog.UseCompatibleStateImageBehavior = false;
            this.listViewSchedRepairLog.VirtualMode = true;
            this.listViewSchedRepairLog.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewSchedRepairLog_MouseUp);
            // 
            // schedRepairCol_SchedId
            // 
            this.schedRepairCol_SchedId.Text = "";
            this.schedRepairCol_SchedId.Width = 25;
            // 
            // schedRepairCol_Channel
            // 
            this.schedRepairCol_Channel.Text = "Channel";
            this.schedRepairCol_Channel.Width = 55;
            // 
            // schedRepairCol_Schedule
            // 
            this.schedRepairCol_Schedule.Text = "Schedule";
            this.schedRepairCol_Schedule.Width = 65;
            // 
            // schedRepairCol_Day
            // 
            this.schedRepairCol_Day.Text = "Day";
            this.schedRepairCol_Day.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_Day.Width = 35;
            // 
            // schedRepairCol_Date
            // 
            this.schedRepairCol_Date.Text = "Date";
            this.schedRepairCol_Date.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_Date.Width = 40;
            // 
            // schedRepairCol_Start
            // 
            this.schedRepairCol_Start.Text = "Start";
            this.schedRepairCol_Start.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_Start.Width = 40;
            // 
            // schedRepairCol_End
            // 
            this.schedRepairCol_End.Text = "End";
            this.schedRepairCol_End.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_End.Width = 40;
            // 
            // schedRepairCol_StartOffset
            // 
            this.schedRepairCol_StartOffset.Text = "Start +/-";
            this.schedRepairCol_StartOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_StartOffset.Width = 55;
            // 
            // schedRepairCol_EndOffset
            // 
            this.schedRepairCol_EndOffset.Text = "End +/-";
            this.schedRepairCol_EndOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.schedRepairCol_EndOffset.Width = 55;
            // 
            // schedRepairCol_OrigName
            // 
            this.schedRepairCol_OrigName.Text = "Original Name";
            this.schedRepairCol_OrigName.Width = 50;
            // 
            // bttnRefreshSchedRepairLog
            // 
            this.bttnRefreshSchedRepairLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnRefreshSchedRepairLog.Location = new System.Drawing.Point(84, 344);
            this.bttnRefreshSchedRepairLog.Name = "bttnRefreshSchedRepairLog";
            this.bttnRefreshSchedRepairLog.Size = new System.Drawing.Size(75, 23);
            this.bttnRefreshSchedRepairLog.TabIndex = 1;
            this.bttnRefreshSchedRepairLog.Text = "Refresh";
            this.bttnRefreshSchedRepairLog.UseVisualStyleBackColor = true;
            this.bttnRefreshSchedRepairLog.Click += new System.EventHandler(this.bttnRefreshSchedRepairLog_Click);
            // 
            // cbSchedLogAll
            // 
            this.cbSchedLogAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cbSchedLogAll.AutoSize = true;
            this.cbSchedLogAll.Checked = true;
            this.cbSchedLogAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbSchedLogAll.Location = new System.Drawing.Point(295, 348);
            this.cbSchedLogAll.Name = "cbSchedLogAll";
            this.cbSchedLogAll.Size = new System.Drawing.Size(65, 17);
            this.cbSchedLogAll.TabIndex = 4;
            this.cbSchedLogAll.Text = "Show all";
            this.toolTip1.SetToolTip(this.cbSchedLogAll, "Show/Hide multiple repairs to each schedule");
            this.cbSchedLogAll.UseVisualStyleBackColor = true;
            this.cbSchedLogAll.CheckedChanged += new System.EventHandler(this.cbSchedLogAll_CheckedChanged);
            // 
            // nbSchedLogKeepDays
            // 
            this.nbSchedLogKeepDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nbSchedLogKeepDays.Location = new System.Drawing.Point(427, 345);
            this.nbSchedLogKeepDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nbSchedLogKeepDays.Name = "nbSchedLogKeepDays";
            this.nbSchedLogKeepDays.Size = new System.Drawing.Size(38, 21);
            this.nbSchedLogKeepDays.TabIndex = 5;
            this.nbSchedLogKeepDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nbSchedLogKeepDays.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.nbSchedLogKeepDays.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // lblKeepDaysSchedRepairLog
            // 
            this.lblKeepDaysSchedRepairLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeepDaysSchedRepairLog.AutoSize = true;
            this.lblKeepDaysSchedRepairLog.Location = new System.Drawing.Point(367, 348);
            this.lblKeepDaysSchedRepairLog.Name = "lblKeepDaysSchedRepairLog";
            this.lblKeepDaysSchedRepairLog.Size = new System.Drawing.Size(61, 13);
            this.lblKeepDaysSchedRepairLog.TabIndex = 45;
            this.lblKeepDaysSchedRepairLog.Text = "Keep days:";
            // 
            // bttnClearSchedRepairLog
            // 
            this.bttnClearSchedRepairLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnClearSchedRepairLog.Location = new System.Drawing.Point(0, 344);
            this.bttnClearSchedRepairLog.Name = "bttnClearSchedRepairLog";
            this.bttnClearSchedRepairLog.Size = new System.Drawing.Size(75, 23);
            this.bttnClearSchedRepairLog.TabIndex = 0;
            this.bttnClearSchedRepairLog.Text = "Clear";
            this.bttnClearSchedRepairLog.UseVisualStyleBackColor = true;
            this.bttnClearSchedRepairLog.Click += new System.EventHandler(this.bttnClearSchedRepairLog_Click);
            // 
            // tabPageDebugLog
            // 
            this.tabPageDebugLog.Controls.Add(this.lblDebugLogNoData);
            this.tabPageDebugLog.Controls.Add(this.bttnRefreshDebugLog);
            this.tabPageDebugLog.Controls.Add(this.rtbDebugLog);
            this.tabPageDebugLog.Controls.Add(this.nbDebugLogKeepDays);
            this.tabPageDebugLog.Controls.Add(this.lblKeepDaysDebugLog);
            this.tabPageDebugLog.Controls.Add(this.bttnClearDebugLog);
            this.tabPageDebugLog.Controls.Add(this.bttnDebugLogEnd);
            this.tabPageDebugLog.Controls.Add(this.bttnDebugLogTop);
            this.tabPageDebugLog.Location = new System.Drawing.Point(4, 24);
            this.tabPageDebugLog.Name = "tabPageDebugLog";
            this.tabPageDebugLog.Size = new System.Drawing.Size(468, 374);
            this.tabPageDebugLog.TabIndex = 2;
            this.tabPageDebugLog.Text = "Debug";
            this.tabPageDebugLog.UseVisualStyleBackColor = true;
            // 
            // lblDebugLogNoData
            // 
            this.lblDebugLogNoData.AutoSize = true;
            this.lblDebugLogNoData.BackColor = System.Drawing.SystemColors.Window;
            this.lblDebugLogNoData.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDebugLogNoData.ForeColor = System.Drawing.Color.DarkGray;
            this.lblDebugLogNoData.Location = new System.Drawing.Point(15, 15);
            this.lblDebugLogNoData.Name = "lblDebugLogNoData";
            this.lblDebugLogNoData.Size = new System.Drawing.Size(59, 16);
            this.lblDebugLogNoData.TabIndex = 57;
            this.lblDebugLogNoData.Text = "No Data";
            this.lblDebugLogNoData.Visible = false;
            // 
            // bttnRefreshDebugLog
            // 
            this.bttnRefreshDebugLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnRefreshDebugLog.Location = new System.Drawing.Point(84, 344);
            this.bttnRefreshDebugLog.Name = "bttnRefreshDebugLog";
            this.bttnRefreshDebugLog.Size = new System.Drawing.Size(75, 23);
            this.bttnRefreshDebugLog.TabIndex = 1;
            this.bttnRefreshDebugLog.Text = "Refresh";
            this.bttnRefreshDebugLog.UseVisualStyleBackColor = true;
            this.bttnRefreshDebugLog.Click += new System.EventHandler(this.bttnRefreshDebugLog_Click);
            // 
            // rtbDebugLog
            // 
            this.rtbDebugLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbDebugLog.BackColor = System.Drawing.SystemColors.Window;
            this.rtbDebugLog.ContextMenuStrip = this.cmsTextLog;
            this.rtbDebugLog.DetectUrls = false;
            this.rtbDebugLog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbDebugLog.Location = new System.Drawing.Point(0, 1);
            this.rtbDebugLog.Name = "rtbDebugLog";
            this.rtbDebugLog.ReadOnly = true;
            this.rtbDebugLog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.rtbDebugLog.ShowSelectionMargin = true;
            this.rtbDebugLog.Size = new System.Drawing.Size(466, 337);
            this.rtbDebugLog.TabIndex = 53;
            this.rtbDebugLog.Text = "";
            this.rtbDebugLog.WordWrap = false;
            // 
            // cmsTextLog
            // 
            this.cmsTextLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCopyText,
            this.toolStripSeparator4,
            this.menuGoToTop,
            this.menuGoToEnd,
            this.menuWrapLines,
            this.menuShowSearch,
            this.toolStripMenuItem1});
            this.cmsTextLog.Name = "cmsTextLog";
            this.cmsTextLog.ShowCheckMargin = true;
            this.cmsTextLog.ShowImageMargin = false;
            this.cmsTextLog.Size = new System.Drawing.Size(176, 142);
            this.cmsTextLog.Opening += new System.ComponentModel.CancelEventHandler(this.cmsTextLog_Opening);
            this.cmsTextLog.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTextLog_ItemClicked);
            // 
            // menuCopyText
            // 
            this.menuCopyText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuCopyText.Name = "menuCopyText";
            this.menuCopyText.Size = new System.Drawing.Size(175, 22);
            this.menuCopyText.Text = "Copy to clipboard";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(172, 6);
            // 
            // menuGoToTop
            // 
            this.menuGoToTop.Name = "menuGoToTop";
            this.menuGoToTop.Size = new System.Drawing.Size(175, 22);
            this.menuGoToTop.Text = "Go to top";
            // 
            // menuGoToEnd
            // 
            this.menuGoToEnd.Name = "menuGoToEnd";
            this.menuGoToEnd.Size = new System.Drawing.Size(175, 22);
            this.menuGoToEnd.Text = "Go to end";
            // 
            // menuWrapLines
            // 
            this.menuWrapLines.CheckOnClick = true;
            this.menuWrapLines.Name = "menuWrapLines";
            this.menuWrapLines.Size = new System.Drawing.Size(175, 22);
            this.menuWrapLines.Text = "Wrap lines";
            this.menuWrapLines.Visible = false;
            // 
            // menuShowSearch
            // 
            this.menuShowSearch.CheckOnClick = true;
            this.menuShowSearch.Name = "menuShowSearch";
            this.menuShowSearch.Size = new System.Drawing.Size(175, 22);
            this.menuShowSearch.Text = "Show search panel";
            this.menuShowSearch.Visible = false;
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox1,
            this.toolStripSeparator5,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItem1.Text = "Find text...";
            this.toolStripMenuItem1.Visible = false;
            // 
            // toolStripTextBox1
            // 
            this.toolStripTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox1.ForeColor = System.Drawing.Color.RoyalBlue;
            this.toolStripTextBox1.Name = "toolStripTextBox1";
            this.toolStripTextBox1.Size = new System.Drawing.Size(100, 21);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(157, 6);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem2.Text = "Next";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem3.Text = "Previous";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem4.Text = "First";
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem5.Text = "Last";
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.CheckOnClick = true;
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(160, 22);
            this.toolStripMenuItem6.Text = "Highlight";
            // 
            // nbDebugLogKeepDays
            // 
            this.nbDebugLogKeepDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nbDebugLogKeepDays.Location = new System.Drawing.Point(427, 345);
            this.nbDebugLogKeepDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nbDebugLogKeepDays.Name = "nbDebugLogKeepDays";
            this.nbDebugLogKeepDays.Size = new System.Drawing.Size(38, 21);
            this.nbDebugLogKeepDays.TabIndex = 4;
            this.nbDebugLogKeepDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nbDebugLogKeepDays.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nbDebugLogKeepDays.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // lblKeepDaysDebugLog
            // 
            this.lblKeepDaysDebugLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeepDaysDebugLog.AutoSize = true;
            this.lblKeepDaysDebugLog.Location = new System.Drawing.Point(367, 348);
            this.lblKeepDaysDebugLog.Name = "lblKeepDaysDebugLog";
            this.lblKeepDaysDebugLog.Size = new System.Drawing.Size(61, 13);
            this.lblKeepDaysDebugLog.TabIndex = 50;
            this.lblKeepDaysDebugLog.Text = "Keep days:";
            // 
            // bttnClearDebugLog
            // 
            this.bttnClearDebugLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnClearDebugLog.Location = new System.Drawing.Point(0, 344);
            this.bttnClearDebugLog.Name = "bttnClearDebugLog";
            this.bttnClearDebugLog.Size = new System.Drawing.Size(75, 23);
            this.bttnClearDebugLog.TabIndex = 0;
            this.bttnClearDebugLog.Text = "Clear";
            this.bttnClearDebugLog.UseVisualStyleBackColor = true;
            this.bttnClearDebugLog.Click += new System.EventHandler(this.bttnClearDebugLog_Click);
            // 
            // bttnDebugLogEnd
            // 
            this.bttnDebugLogEnd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bttnDebugLogEnd.BackColor = System.Drawing.SystemColors.Control;
            this.bttnDebugLogEnd.FlatAppearance.BorderSize = 0;
            this.bttnDebugLogEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnDebugLogEnd.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn;
            this.bttnDebugLogEnd.Location = new System.Drawing.Point(210, 347);
            this.bttnDebugLogEnd.Name = "bttnDebugLogEnd";
            this.bttnDebugLogEnd.Size = new System.Drawing.Size(22, 16);
            this.bttnDebugLogEnd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.bttnDebugLogEnd, "Go to end");
            this.bttnDebugLogEnd.UseVisualStyleBackColor = false;
            this.bttnDebugLogEnd.Click += new System.EventHandler(this.bttnDebugLogEnd_Click);
            // 
            // bttnDebugLogTop
            // 
            this.bttnDebugLogTop.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bttnDebugLogTop.BackColor = System.Drawing.SystemColors.Control;
            this.bttnDebugLogTop.FlatAppearance.BorderSize = 0;
            this.bttnDebugLogTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnDebugLogTop.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up;
            this.bttnDebugLogTop.Location = new System.Drawing.Point(235, 347);
            this.bttnDebugLogTop.Name = "bttnDebugLogTop";
            this.bttnDebugLogTop.Size = new System.Drawing.Size(22, 16);
            this.bttnDebugLogTop.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnDebugLogTop, "Go to top");
            this.bttnDebugLogTop.UseVisualStyleBackColor = false;
            this.bttnDebugLogTop.Click += new System.EventHandler(this.bttnDebugLogTop_Click);
            // 
            // tabPageErrorLog
            // 
            this.tabPageErrorLog.Controls.Add(this.lblErrorLogNoData);
            this.tabPageErrorLog.Controls.Add(this.bttnRefreshErrorLog);
            this.tabPageErrorLog.Controls.Add(this.rtbErrorLog);
            this.tabPageErrorLog.Controls.Add(this.nbErrorLogKeepDays);
            this.tabPageErrorLog.Controls.Add(this.lblKeepDaysErrorLog);
            this.tabPageErrorLog.Controls.Add(this.bttnClearErrorLog);
            this.tabPageErrorLog.Controls.Add(this.bttnErrorLogEnd);
            this.tabPageErrorLog.Controls.Add(this.bttnErrorLogTop);
            this.tabPageErrorLog.Location = new System.Drawing.Point(4, 24);
            this.tabPageErrorLog.Name = "tabPageErrorLog";
            this.tabPageErrorLog.Size = new System.Drawing.Size(468, 374);
            this.tabPageErrorLog.TabIndex = 3;
            this.tabPageErrorLog.Text = "Error";
            this.tabPageErrorLog.UseVisualStyleBackColor = true;
            // 
            // lblErrorLogNoData
            // 
            this.lblErrorLogNoData.AutoSize = true;
            this.lblErrorLogNoData.BackColor = System.Drawing.SystemColors.Window;
            this.lblErrorLogNoData.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblErrorLogNoData.ForeColor = System.Drawing.Color.DarkGray;
            this.lblErrorLogNoData.Location = new System.Drawing.Point(15, 15);
            this.lblErrorLogNoData.Name = "lblErrorLogNoData";
            this.lblErrorLogNoData.Size = new System.Drawing.Size(59, 16);
            this.lblErrorLogNoData.TabIndex = 59;
            this.lblErrorLogNoData.Text = "No Data";
            this.lblErrorLogNoData.Visible = false;
            // 
            // bttnRefreshErrorLog
            // 
            this.bttnRefreshErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnRefreshErrorLog.Location = new System.Drawing.Point(84, 344);
            this.bttnRefreshErrorLog.Name = "bttnRefreshErrorLog";
            this.bttnRefreshErrorLog.Size = new System.Drawing.Size(75, 23);
            this.bttnRefreshErrorLog.TabIndex = 1;
            this.bttnRefreshErrorLog.Text = "Refresh";
            this.bttnRefreshErrorLog.UseVisualStyleBackColor = true;
            this.bttnRefreshErrorLog.Click += new System.EventHandler(this.bttnRefreshErrorLog_Click);
            // 
            // rtbErrorLog
            // 
            this.rtbErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rtbErrorLog.BackColor = System.Drawing.SystemColors.Window;
            this.rtbErrorLog.ContextMenuStrip = this.cmsTextLog;
            this.rtbErrorLog.DetectUrls = false;
            this.rtbErrorLog.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rtbErrorLog.Location = new System.Drawing.Point(0, 1);
            this.rtbErrorLog.Name = "rtbErrorLog";
            this.rtbErrorLog.ReadOnly = true;
            this.rtbErrorLog.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.ForcedBoth;
            this.rtbErrorLog.ShowSelectionMargin = true;
            this.rtbErrorLog.Size = new System.Drawing.Size(466, 337);
            this.rtbErrorLog.TabIndex = 52;
            this.rtbErrorLog.Text = "";
            this.rtbErrorLog.WordWrap = false;
            // 
            // nbErrorLogKeepDays
            // 
            this.nbErrorLogKeepDays.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.nbErrorLogKeepDays.Location = new System.Drawing.Point(427, 345);
            this.nbErrorLogKeepDays.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.nbErrorLogKeepDays.Name = "nbErrorLogKeepDays";
            this.nbErrorLogKeepDays.Size = new System.Drawing.Size(38, 21);
            this.nbErrorLogKeepDays.TabIndex = 4;
            this.nbErrorLogKeepDays.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.nbErrorLogKeepDays.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nbErrorLogKeepDays.ValueChanged += new System.EventHandler(this.numericUpDown_ValueChanged);
            // 
            // lblKeepDaysErrorLog
            // 
            this.lblKeepDaysErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblKeepDaysErrorLog.AutoSize = true;
            this.lblKeepDaysErrorLog.Location = new System.Drawing.Point(367, 348);
            this.lblKeepDaysErrorLog.Name = "lblKeepDaysErrorLog";
            this.lblKeepDaysErrorLog.Size = new System.Drawing.Size(61, 13);
            this.lblKeepDaysErrorLog.TabIndex = 50;
            this.lblKeepDaysErrorLog.Text = "Keep days:";
            // 
            // bttnClearErrorLog
            // 
            this.bttnClearErrorLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bttnClearErrorLog.Location = new System.Drawing.Point(0, 344);
            this.bttnClearErrorLog.Name = "bttnClearErrorLog";
            this.bttnClearErrorLog.Size = new System.Drawing.Size(75, 23);
            this.bttnClearErrorLog.TabIndex = 0;
            this.bttnClearErrorLog.Text = "Clear";
            this.bttnClearErrorLog.UseVisualStyleBackColor = true;
            this.bttnClearErrorLog.Click += new System.EventHandler(this.bttnClearErrorLog_Click);
            // 
            // bttnErrorLogEnd
            // 
            this.bttnErrorLogEnd.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bttnErrorLogEnd.BackColor = System.Drawing.SystemColors.Control;
            this.bttnErrorLogEnd.FlatAppearance.BorderSize = 0;
            this.bttnErrorLogEnd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnErrorLogEnd.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn;
            this.bttnErrorLogEnd.Location = new System.Drawing.Point(210, 347);
            this.bttnErrorLogEnd.Name = "bttnErrorLogEnd";
            this.bttnErrorLogEnd.Size = new System.Drawing.Size(22, 16);
            this.bttnErrorLogEnd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.bttnErrorLogEnd, "Go to end");
            this.bttnErrorLogEnd.UseVisualStyleBackColor = false;
            this.bttnErrorLogEnd.Click += new System.EventHandler(this.bttnErrorLogEnd_Click);
            // 
            // bttnErrorLogTop
            // 
            this.bttnErrorLogTop.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.bttnErrorLogTop.BackColor = System.Drawing.SystemColors.Control;
            this.bttnErrorLogTop.FlatAppearance.BorderSize = 0;
            this.bttnErrorLogTop.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bttnErrorLogTop.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_up;
            this.bttnErrorLogTop.Location = new System.Drawing.Point(235, 347);
            this.bttnErrorLogTop.Name = "bttnErrorLogTop";
            this.bttnErrorLogTop.Size = new System.Drawing.Size(22, 16);
            this.bttnErrorLogTop.TabIndex = 3;
            this.toolTip1.SetToolTip(this.bttnErrorLogTop, "Go to top");
            this.bttnErrorLogTop.UseVisualStyleBackColor = false;
            this.bttnErrorLogTop.Click += new System.EventHandler(this.bttnErrorLogTop_Click);
            // 
            // tabPageTestApp
            // 
            this.tabPageTestApp.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageTestApp.Controls.Add(this.testBttnTestLogWrite);
            this.tabPageTestApp.Controls.Add(this.testBttnClearDatabaseSettings);
            this.tabPageTestApp.Controls.Add(this.testBttnExceptionTest);
            this.tabPageTestApp.Controls.Add(this.testTextBoxChannelName);
            this.tabPageTestApp.Controls.Add(this.label6);
            this.tabPageTestApp.Controls.Add(this.testBttnModifyAllProgramTimes);
            this.tabPageTestApp.Controls.Add(this.testBttnTestScheduleRepair);
            this.tabPageTestApp.Controls.Add(this.testNumBoxProgOffset);
            this.tabPageTestApp.Controls.Add(this.testBttnWhatsMyScheds);
            this.tabPageTestApp.Controls.Add(this.testBttnModifyCancelledSchedules);
            this.tabPageTestApp.Controls.Add(this.label3);
            this.tabPageTestApp.Controls.Add(this.testBttnModifyScheduleProgramTitles);
            this.tabPageTestApp.Location = new System.Drawing.Point(4, 22);
            this.tabPageTestApp.Name = "tabPageTestApp";
            this.tabPageTestApp.Size = new System.Drawing.Size(476, 399);
            this.tabPageTestApp.TabIndex = 3;
            this.tabPageTestApp.Text = "Test App";
            // 
            // testBttnTestLogWrite
            // 
            this.testBttnTestLogWrite.Location = new System.Drawing.Point(17, 218);
            this.testBttnTestLogWrite.Name = "testBttnTestLogWrite";
            this.testBttnTestLogWrite.Size = new System.Drawing.Size(212, 23);
            this.testBttnTestLogWrite.TabIndex = 94;
            this.testBttnTestLogWrite.Text = "Test Log Write";
            this.testBttnTestLogWrite.UseVisualStyleBackColor = true;
            this.testBttnTestLogWrite.Click += new System.EventHandler(this.testBttnTestLogWrite_Click);
            // 
            // testBttnClearDatabaseSettings
            // 
            this.testBttnClearDatabaseSettings.ForeColor = System.Drawing.Color.Firebrick;
            this.testBttnClearDatabaseSettings.Location = new System.Drawing.Point(17, 290);
            this.testBttnClearDatabaseSettings.Name = "testBttnClearDatabaseSettings";
            this.testBttnClearDatabaseSettings.Size = new System.Drawing.Size(212, 23);
            this.testBttnClearDatabaseSettings.TabIndex = 96;
            this.testBttnClearDatabaseSettings.Text = "Clear Settings From Database";
            this.testBttnClearDatabaseSettings.UseVisualStyleBackColor = true;
            this.testBttnClearDatabaseSettings.Click += new System.EventHandler(this.testBttnClearDatabaseSettings_Click);
            // 
            // testBttnExceptionTest
            // 
            this.testBttnExceptionTest.Location = new System.Drawing.Point(17, 247);
            this.testBttnExceptionTest.Name = "testBttnExceptionTest";
            this.testBttnExceptionTest.Size = new System.Drawing.Size(212, 23);
            this.testBttnExceptionTest.TabIndex = 95;
            this.testBttnExceptionTest.Text = "Exception Test";
            this.testBttnExceptionTest.UseVisualStyleBackColor = true;
            this.testBttnExceptionTest.Click += new System.EventHandler(this.testBttnExceptionTest_Click);
            // 
            // testTextBoxChannelName
            // 
            this.testTextBoxChannelName.Location = new System.Drawing.Point(38, 102);
            this.testTextBoxChannelName.Name = "testTextBoxChannelName";
            this.testTextBoxChannelName.Size = new System.Drawing.Size(103, 21);
            this.testTextBoxChannelName.TabIndex = 92;
            this.testTextBoxChannelName.Text = "ABC";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 105);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 13);
            this.label6.TabIndex = 93;
            this.label6.Text = "ch:";
            // 
            // testBttnModifyAllProgramTimes
            // 
            this.testBttnModifyAllProgramTimes.Location = new System.Drawing.Point(17, 76);
            this.testBttnModifyAllProgramTimes.Name = "testBttnModifyAllProgramTimes";
            this.testBttnModifyAllProgramTimes.Size = new System.Drawing.Size(212, 23);
            this.testBttnModifyAllProgramTimes.TabIndex = 91;
            this.testBttnModifyAllProgramTimes.Text = "Modify All Program Times";
            this.testBttnModifyAllProgramTimes.UseVisualStyleBackColor = true;
            this.testBttnModifyAllProgramTimes.Click += new System.EventHandler(this.testBttnModifyAllProgramTimes_Click);
            // 
            // testBttnTestScheduleRepair
            // 
            this.testBttnTestScheduleRepair.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.testBttnTestScheduleRepair.Location = new System.Drawing.Point(19, 173);
            this.testBttnTestScheduleRepair.Name = "testBttnTestScheduleRepair";
            this.testBttnTestScheduleRepair.Size = new System.Drawing.Size(212, 23);
            this.testBttnTestScheduleRepair.TabIndex = 80;
            this.testBttnTestScheduleRepair.Text = "Test Schedule Repair";
            this.testBttnTestScheduleRepair.UseVisualStyleBackColor = true;
            this.testBttnTestScheduleRepair.Click += new System.EventHandler(this.testBttnTestScheduleRepair_Click);
            // 
            // testNumBoxProgOffset
            // 
            this.testNumBoxProgOffset.Location = new System.Drawing.Point(189, 102);
            this.testNumBoxProgOffset.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.testNumBoxProgOffset.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
            this.testNumBoxProgOffset.Name = "testNumBoxProgOffset";
            this.testNumBoxProgOffset.Size = new System.Drawing.Size(39, 21);
            this.testNumBoxProgOffset.TabIndex = 87;
            this.testNumBoxProgOffset.Value = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            // 
            // testBttnWhatsMyScheds
            // 
            this.testBttnWhatsMyScheds.Location = new System.Drawing.Point(19, 144);
            this.testBttnWhatsMyScheds.Name = "testBttnWhatsMyScheds";
            this.testBttnWhatsMyScheds.Size = new System.Drawing.Size(212, 23);
            this.testBttnWhatsMyScheds.TabIndex = 81;
            this.testBttnWhatsMyScheds.Text = "What are my schedules";
            this.testBttnWhatsMyScheds.UseVisualStyleBackColor = true;
            this.testBttnWhatsMyScheds.Click += new System.EventHandler(this.testBttnWhatsMyScheds_Click);
            // 
            // testBttnModifyCancelledSchedules
            // 
            this.testBttnModifyCancelledSchedules.Location = new System.Drawing.Point(17, 47);
            this.testBttnModifyCancelledSchedules.Name = "testBttnModifyCancelledSchedules";
            this.testBttnModifyCancelledSchedules.Size = new System.Drawing.Size(212, 23);
            this.testBttnModifyCancelledSchedules.TabIndex = 82;
            this.testBttnModifyCancelledSchedules.Text = "Modify Cancelled Schedues";
            this.testBttnModifyCancelledSchedules.UseVisualStyleBackColor = true;
            this.testBttnModifyCancelledSchedules.Click += new System.EventHandler(this.testBttnModifyCancelledSchedules_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(147, 104);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(40, 13);
            this.label3.TabIndex = 89;
            this.label3.Text = "offset:";
            // 
            // testBttnModifyScheduleProgramTitles
            // 
            this.testBttnModifyScheduleProgramTitles.Location = new System.Drawing.Point(17, 18);
            this.testBttnModifyScheduleProgramTitles.Name = "testBttnModifyScheduleProgramTitles";
            this.testBttnModifyScheduleProgramTitles.Size = new System.Drawing.Size(212, 23);
            this.testBttnModifyScheduleProgramTitles.TabIndex = 84;
            this.testBttnModifyScheduleProgramTitles.Text = "Modify Schedule Program Titles";
            this.testBttnModifyScheduleProgramTitles.UseVisualStyleBackColor = true;
            this.testBttnModifyScheduleProgramTitles.Click += new System.EventHandler(this.testBttnModifyScheduleProgramTitles_Click);
            // 
            // dataGridViewComboBoxColumn2
            // 
            this.dataGridViewComboBoxColumn2.HeaderText = "Channel(s)";
            this.dataGridViewComboBoxColumn2.Items.AddRange(new object[] {
            "All",
            "None",
            "ABC",
            "ABC2",
            "ABC3",
            "Seven",
            "7mate",
            "Nine",
            "GO",
            "GEM",
            "Ten",
            "Eleven",
            "ONE",
            "SBS",
            "SBS2",
            "ABC News 24"});
            this.dataGridViewComboBoxColumn2.Name = "dataGridViewComboBoxColumn2";
            this.dataGridViewComboBoxColumn2.ToolTipText = "Apply filter only to these channels";
            // 
            // dataGridViewComboBoxColumn3
            // 
            this.dataGridViewComboBoxColumn3.HeaderText = "Channel(s)";
            this.dataGridViewComboBoxColumn3.Items.AddRange(new object[] {
            "All",
            "None",
            "ABC",
            "ABC2",
            "ABC3",
            "Seven",
            "7mate",
            "Nine",
            "GO",
            "GEM",
            "Ten",
            "Eleven",
            "ONE",
            "SBS",
            "SBS2",
            "ABC News 24"});
            this.dataGridViewComboBoxColumn3.Name = "dataGridViewComboBoxColumn3";
            this.dataGridViewComboBoxColumn3.ToolTipText = "Apply filter only to these channels";
            // 
            // cmsCleanerLog
            // 
            this.cmsCleanerLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuSendTitleToTester,
            this.menuSendDescToTester,
            this.menuShowDescChanges,
            this.cmsCleanerLogSeperator1,
            this.menuCollapseGroup,
            this.menuExpandGroup,
            this.menuCollapseAll,
            this.menuExpandAll,
            this.toolStripSeparator6,
            this.menuSortByUpdateTime,
            this.menuSortByDisplayOrder,
            this.menuSortByDisplayName});
            this.cmsCleanerLog.Name = "contextMenuStrip1";
            this.cmsCleanerLog.Size = new System.Drawing.Size(240, 236);
            this.cmsCleanerLog.Opening += new System.ComponentModel.CancelEventHandler(this.cmsCleanerLog_Opening);
            this.cmsCleanerLog.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsCleanerLog_ItemClicked);
            // 
            // menuSendTitleToTester
            // 
            this.menuSendTitleToTester.Image = global::EPGCleanerPlugin.Properties.Resources.img_sendToFilterTester;
            this.menuSendTitleToTester.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuSendTitleToTester.Name = "menuSendTitleToTester";
            this.menuSendTitleToTester.Size = new System.Drawing.Size(239, 22);
            this.menuSendTitleToTester.Text = "Send Title to filter tester";
            // 
            // menuSendDescToTester
            // 
            this.menuSendDescToTester.Image = global::EPGCleanerPlugin.Properties.Resources.img_sendToFilterTester;
            this.menuSendDescToTester.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuSendDescToTester.Name = "menuSendDescToTester";
            this.menuSendDescToTester.Size = new System.Drawing.Size(239, 22);
            this.menuSendDescToTester.Text = "Send Description to filter tester";
            // 
            // menuShowDescChanges
            // 
            this.menuShowDescChanges.Checked = true;
            this.menuShowDescChanges.CheckOnClick = true;
            this.menuShowDescChanges.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuShowDescChanges.Name = "menuShowDescChanges";
            this.menuShowDescChanges.Size = new System.Drawing.Size(239, 22);
            this.menuShowDescChanges.Text = "Show Description changes";
            // 
            // cmsCleanerLogSeperator1
            // 
            this.cmsCleanerLogSeperator1.Name = "cmsCleanerLogSeperator1";
            this.cmsCleanerLogSeperator1.Size = new System.Drawing.Size(236, 6);
            // 
            // menuCollapseGroup
            // 
            this.menuCollapseGroup.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_rt_blue;
            this.menuCollapseGroup.Name = "menuCollapseGroup";
            this.menuCollapseGroup.Size = new System.Drawing.Size(239, 22);
            this.menuCollapseGroup.Text = "Collapse Group";
            // 
            // menuExpandGroup
            // 
            this.menuExpandGroup.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn_blue;
            this.menuExpandGroup.Name = "menuExpandGroup";
            this.menuExpandGroup.Size = new System.Drawing.Size(239, 22);
            this.menuExpandGroup.Text = "Expand Group";
            // 
            // menuCollapseAll
            // 
            this.menuCollapseAll.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_rt_blue;
            this.menuCollapseAll.Name = "menuCollapseAll";
            this.menuCollapseAll.Size = new System.Drawing.Size(239, 22);
            this.menuCollapseAll.Text = "Collapse All Groups";
            // 
            // menuExpandAll
            // 
            this.menuExpandAll.Image = global::EPGCleanerPlugin.Properties.Resources.img_arrow_dn_blue;
            this.menuExpandAll.Name = "menuExpandAll";
            this.menuExpandAll.Size = new System.Drawing.Size(239, 22);
            this.menuExpandAll.Text = "Expand All Groups";
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(236, 6);
            // 
            // menuSortByUpdateTime
            // 
            this.menuSortByUpdateTime.CheckOnClick = true;
            this.menuSortByUpdateTime.Name = "menuSortByUpdateTime";
            this.menuSortByUpdateTime.Size = new System.Drawing.Size(239, 22);
            this.menuSortByUpdateTime.Text = "Sort Channels By: Update Time";
            // 
            // menuSortByDisplayOrder
            // 
            this.menuSortByDisplayOrder.Checked = true;
            this.menuSortByDisplayOrder.CheckOnClick = true;
            this.menuSortByDisplayOrder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuSortByDisplayOrder.Name = "menuSortByDisplayOrder";
            this.menuSortByDisplayOrder.Size = new System.Drawing.Size(239, 22);
            this.menuSortByDisplayOrder.Text = "Sort Channels By: Display Order";
            // 
            // menuSortByDisplayName
            // 
            this.menuSortByDisplayName.CheckOnClick = true;
            this.menuSortByDisplayName.Name = "menuSortByDisplayName";
            this.menuSortByDisplayName.Size = new System.Drawing.Size(239, 22);
            this.menuSortByDisplayName.Text = "Sort Channels By: Display Name";
            // 
            // bttnHelpRegex
            // 
            this.bttnHelpRegex.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnHelpRegex.Image = global::EPGCleanerPlugin.Properties.Resources.img_help_regex;
            this.bttnHelpRegex.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnHelpRegex.Location = new System.Drawing.Point(376, -1);
            this.bttnHelpRegex.Name = "bttnHelpRegex";
            this.bttnHelpRegex.Size = new System.Drawing.Size(23, 21);
            this.bttnHelpRegex.TabIndex = 1;
            this.bttnHelpRegex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.bttnHelpRegex, "Open Regular Expression Reference");
            this.bttnHelpRegex.UseVisualStyleBackColor = true;
            this.bttnHelpRegex.Click += new System.EventHandler(this.bttnHelpRegex_Click);
            // 
            // bttnHelp
            // 
            this.bttnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bttnHelp.Image = global::EPGCleanerPlugin.Properties.Resources.img_help;
            this.bttnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.bttnHelp.Location = new System.Drawing.Point(398, -1);
            this.bttnHelp.Name = "bttnHelp";
            this.bttnHelp.Size = new System.Drawing.Size(85, 21);
            this.bttnHelp.TabIndex = 2;
            this.bttnHelp.Text = "User Guide";
            this.bttnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolTip1.SetToolTip(this.bttnHelp, "Open User Guide");
            this.bttnHelp.UseVisualStyleBackColor = true;
            this.bttnHelp.Click += new System.EventHandler(this.bttnHelp_Click);
            // 
            // cmsTestFilters
            // 
            this.cmsTestFilters.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAllFilters,
            this.menuSelectedFilters,
            this.menuFiltersForChannel});
            this.cmsTestFilters.Name = "cmsTestFilters";
            this.cmsTestFilters.ShowImageMargin = false;
            this.cmsTestFilters.Size = new System.Drawing.Size(149, 70);
            this.cmsTestFilters.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTestFilters_ItemClicked);
            // 
            // menuAllFilters
            // 
            this.menuAllFilters.Name = "menuAllFilters";
            this.menuAllFilters.Size = new System.Drawing.Size(148, 22);
            this.menuAllFilters.Text = "All Filters";
            // 
            // menuSelectedFilters
            // 
            this.menuSelectedFilters.Name = "menuSelectedFilters";
            this.menuSelectedFilters.Size = new System.Drawing.Size(148, 22);
            this.menuSelectedFilters.Text = "Selected Filters";
            this.menuSelectedFilters.Visible = false;
            // 
            // menuFiltersForChannel
            // 
            this.menuFiltersForChannel.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuChannelsALL,
            this.menuSeparator1});
            this.menuFiltersForChannel.Name = "menuFiltersForChannel";
            this.menuFiltersForChannel.Size = new System.Drawing.Size(148, 22);
            this.menuFiltersForChannel.Text = "Filters for Channel";
            this.menuFiltersForChannel.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsTestFilters_ItemClicked);
            // 
            // menuChannelsALL
            // 
            this.menuChannelsALL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.menuChannelsALL.Name = "menuChannelsALL";
            this.menuChannelsALL.Size = new System.Drawing.Size(102, 22);
            this.menuChannelsALL.Text = "ALL";
            this.menuChannelsALL.Visible = false;
            // 
            // menuSeparator1
            // 
            this.menuSeparator1.Name = "menuSeparator1";
            this.menuSeparator1.Size = new System.Drawing.Size(99, 6);
            this.menuSeparator1.Visible = false;
            // 
            // bgwCleanerLog
            // 
            this.bgwCleanerLog.WorkerReportsProgress = true;
            this.bgwCleanerLog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwCleanerLog_DoWork);
            this.bgwCleanerLog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwCleanerLog_ProgressChanged);
            this.bgwCleanerLog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwCleanerLog_RunWorkerCompleted);
            // 
            // bgwSchedRepairLog
            // 
            this.bgwSchedRepairLog.WorkerReportsProgress = true;
            this.bgwSchedRepairLog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwSchedRepairLog_DoWork);
            this.bgwSchedRepairLog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwSchedRepairLog_ProgressChanged);
            this.bgwSchedRepairLog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwSchedRepairLog_RunWorkerCompleted);
            // 
            // bgwDebugLog
            // 
            this.bgwDebugLog.WorkerReportsProgress = true;
            this.bgwDebugLog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwDebugLog_DoWork);
            this.bgwDebugLog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwDebugLog_ProgressChanged);
            this.bgwDebugLog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwDebugLog_RunWorkerCompleted);
            // 
            // bgwErrorLog
            // 
            this.bgwErrorLog.WorkerReportsProgress = true;
            this.bgwErrorLog.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgwErrorLog_DoWork);
            this.bgwErrorLog.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.bgwErrorLog_ProgressChanged);
            this.bgwErrorLog.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgwErrorLog_RunWorkerCompleted);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem10.Text = "Cleaned Title";
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem11.Text = "Original Title";
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(147, 22);
            this.toolStripMenuItem12.Text = "Time";
            // 
            // cmsScheduleLog
            // 
            this.cmsScheduleLog.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuShowAll,
            this.cmsScheduleLogSeparator1,
            this.menuCollapseGroup2,
            this.menuExpandGroup2,
            this.menuCollapseAll2,
            this.menuExpandAll2});
            this.cmsScheduleLog.Name = "cmsScheduleLog";
            this.cmsScheduleLog.Size = new System.Drawing.Size(177, 120);
            this.cmsScheduleLog.Opening += new System.ComponentModel.CancelEventHandler(this.cmsScheduleLog_Opening);
            this.cmsScheduleLog.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsScheduleLog_ItemClicked);
            // 
            // menuShowAll
            // 
            this.menuShowAll.Checked = true;
            this.menuShowAll.CheckOnClick = true;
            this.menuShowAll.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuShowAll.Name = "menuShowAll";
            this.menuShowAll.Size = new System.Drawing.Size(176, 22);
            this.menuShowAll.Text = "Show All";
            this.menuShowAll.ToolTipText = "Show/Hide multiple repairs to each schedule";
            // 
            // cmsScheduleLogSeparator1
            // 
            this.cmsScheduleLogSeparator1.Name = "cmsScheduleLogSeparator1";
            this.cmsScheduleLogSeparator1.Size = new System.Drawing.Size(173, 6);
            // 
            // menuCollapseGroup2
            // 
            this.menuCollapseGroup2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuCollapseGroup2.Name = "menuCollapseGroup2";
            this.menuCollapseGroup2.Size = new System.Drawing.Size(176, 22);
            this.menuCollapseGroup2.Text = "Collapse Group";
            // 
            // menuExpandGroup2
            // 
            this.menuExpandGroup2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuExpandGroup2.Name = "menuExpandGroup2";
            this.menuExpandGroup2.Size = new System.Drawing.Size(176, 22);
            this.menuExpandGroup2.Text = "Expand Group";
            // 
            // menuCollapseAll2
            // 
            this.menuCollapseAll2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuCollapseAll2.Name = "menuCollapseAll2";
            this.menuCollapseAll2.Size = new System.Drawing.Size(176, 22);
            this.menuCollapseAll2.Text = "Collapse All Groups";
            // 
            // menuExpandAll2
            // 
            this.menuExpandAll2.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.menuExpandAll2.Name = "menuExpandAll2";
            this.menuExpandAll2.Size = new System.Drawing.Size(176, 22);
            this.menuExpandAll2.Text = "Expand All Groups";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle15;
            this.dataGridViewTextBoxColumn4.HeaderText = "";
            this.dataGridViewTextBoxColumn4.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn4.ToolTipText = "Apply filter only to these channels";
            this.dataGridViewTextBoxColumn4.Width = 20;
            // 
            // dataGridViewCheckBoxColumn3
            // 
            this.dataGridViewCheckBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn3.HeaderText = "";
            this.dataGridViewCheckBoxColumn3.Name = "dataGridViewCheckBoxColumn3";
            this.dataGridViewCheckBoxColumn3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn3.ToolTipText = "Filter Enabled";
            this.dataGridViewCheckBoxColumn3.Width = 20;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle12;
            this.dataGridViewTextBoxColumn5.HeaderText = "Regex Expression: ( * = any characters)";
            this.dataGridViewTextBoxColumn5.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewTextBoxColumn6.DefaultCellStyle = dataGridViewCellStyle13;
            this.dataGridViewTextBoxColumn6.FillWeight = 40F;
            this.dataGridViewTextBoxColumn6.HeaderText = "Replace with:";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewCheckBoxColumn4
            // 
            this.dataGridViewCheckBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn4.HeaderText = "";
            this.dataGridViewCheckBoxColumn4.Name = "dataGridViewCheckBoxColumn4";
            this.dataGridViewCheckBoxColumn4.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn4.ToolTipText = "Move To Description";
            this.dataGridViewCheckBoxColumn4.Width = 20;
            // 
            // dataGridViewCheckBoxColumn5
            // 
            this.dataGridViewCheckBoxColumn5.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn5.HeaderText = "";
            this.dataGridViewCheckBoxColumn5.Name = "dataGridViewCheckBoxColumn5";
            this.dataGridViewCheckBoxColumn5.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn5.ToolTipText = "Filter Enabled";
            this.dataGridViewCheckBoxColumn5.Width = 20;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGridViewTextBoxColumn7.DefaultCellStyle = dataGridViewCellStyle10;
            this.dataGridViewTextBoxColumn7.HeaderText = "";
            this.dataGridViewTextBoxColumn7.MaxInputLength = 2;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn7.Visible = false;
            this.dataGridViewTextBoxColumn7.Width = 20;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewTextBoxColumn8.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGridViewTextBoxColumn8.HeaderText = LblRegexExpression;
            this.dataGridViewTextBoxColumn8.MinimumWidth = 50;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            // 
            // dataGridViewCheckBoxColumn6
            // 
            this.dataGridViewCheckBoxColumn6.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.dataGridViewCheckBoxColumn6.HeaderText = "...";
            this.dataGridViewCheckBoxColumn6.Name = "dataGridViewCheckBoxColumn6";
            this.dataGridViewCheckBoxColumn6.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewCheckBoxColumn6.ToolTipText = "Move To Description";
            this.dataGridViewCheckBoxColumn6.Width = 20;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            this.dataGridViewTextBoxColumn9.DefaultCellStyle = dataGridViewCellStyle14;
            this.dataGridViewTextBoxColumn9.FillWeight = 40F;
            this.dataGridViewTextBoxColumn9.HeaderText = "Replace with:";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Channel(s)";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.ToolTipText = "Apply filter only to these channels";
            // 
            // toolTip1
            // 
            this.toolTip1.Popup += new System.Windows.Forms.PopupEventHandler(this.toolTip1_Popup);
            // 
            // EPGCleanerSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bttnHelpRegex);
            this.Controls.Add(this.bttnHelp);
            this.Controls.Add(this.tabControlSetup);
            this.DoubleBuffered = true;
            this.Name = "EPGCleanerSetup";
            this.Size = new System.Drawing.Size(484, 425);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.pnlIgnoreList.ResumeLayout(false);
            this.pnlIgnoreList.PerformLayout();
            this.pnlIgnoreListPadding.ResumeLayout(false);
            this.pnlIgnoreListPadding.PerformLayout();
            this.pnlFilterBttns.ResumeLayout(false);
            this.tabControlFilters.ResumeLayout(false);
            this.tabPageTitleFilters.ResumeLayout(false);
            this.tabPageTitleFilters.PerformLayout();
            this.gbTestTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvTitleFilters)).EndInit();
            this.cmsFilters.ResumeLayout(false);
            this.tabPageDescFilters.ResumeLayout(false);
            this.tabPageDescFilters.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDescFilters)).EndInit();
            this.gbTestDesc.ResumeLayout(false);
            this.gbGeneral.ResumeLayout(false);
            this.gbGeneral.PerformLayout();
            this.pnlRepairSchedules.ResumeLayout(false);
            this.pnlRepairSchedules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSchedRepairMins)).EndInit();
            this.pnlFixShortDesc.ResumeLayout(false);
            this.pnlFixShortDesc.PerformLayout();
            this.pnlUpperToTitleCase.ResumeLayout(false);
            this.pnlUpperToTitleCase.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbRefreshingEPG)).EndInit();
            this.tabControlSetup.ResumeLayout(false);
            this.tabPageLogging.ResumeLayout(false);
            this.tabPageLogging.PerformLayout();
            this.tabControlLogging.ResumeLayout(false);
            this.tabPageCleanerLog.ResumeLayout(false);
            this.tabPageCleanerLog.PerformLayout();
            this.scCleanerLog.Panel1.ResumeLayout(false);
            this.scCleanerLog.Panel1.PerformLayout();
            this.scCleanerLog.Panel2.ResumeLayout(false);
            this.scCleanerLog.ResumeLayout(false);
            this.scCleanerLogDesc.Panel1.ResumeLayout(false);
            this.scCleanerLogDesc.Panel1.PerformLayout();
            this.scCleanerLogDesc.Panel2.ResumeLayout(false);
            this.scCleanerLogDesc.Panel2.PerformLayout();
            this.scCleanerLogDesc.ResumeLayout(false);
            this.tabPageRepairLog.ResumeLayout(false);
            this.tabPageRepairLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbSchedLogKeepDays)).EndInit();
            this.tabPageDebugLog.ResumeLayout(false);
            this.tabPageDebugLog.PerformLayout();
            this.cmsTextLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nbDebugLogKeepDays)).EndInit();
            this.tabPageErrorLog.ResumeLayout(false);
            this.tabPageErrorLog.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nbErrorLogKeepDays)).EndInit();
            this.tabPageTestApp.ResumeLayout(false);
            this.tabPageTestApp.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.testNumBoxProgOffset)).EndInit();
            this.cmsCleanerLog.ResumeLayout(false);
            this.cmsTestFilters.ResumeLayout(false);
            this.cmsScheduleLog.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

        private System.Windows.Forms.ImageList imageListSchedRepair;
        private System.Windows.Forms.TabPage tabPageSettings;
        private System.Windows.Forms.Panel pnlIgnoreList;
        private System.Windows.Forms.Label labelIgnoreList;
        private System.Windows.Forms.Button bttnIgnoreListHide;
        private System.Windows.Forms.Panel pnlIgnoreListPadding;
        private System.Windows.Forms.TextBox tbIgnoreList;
        private System.Windows.Forms.CheckBox cbShowHideGenSettings;
        private System.Windows.Forms.Label lblGeneral;
        private System.Windows.Forms.Panel pnlFilterBttns;
        private System.Windows.Forms.Button bttnFilterAdd;
        private System.Windows.Forms.Button bttnFilterMoveUp;
        private System.Windows.Forms.Button bttnFilterMoveDn;
        private System.Windows.Forms.Button bttnFilterDelete;
        private System.Windows.Forms.Label lblHasInvalidFilters;
        private System.Windows.Forms.TabControl tabControlFilters;
        private System.Windows.Forms.TabPage tabPageTitleFilters;
        private System.Windows.Forms.Button bttnTestTitle;
        private System.Windows.Forms.Button bttnTestTitleContext;
        private System.Windows.Forms.GroupBox gbTestTitle;
        private System.Windows.Forms.Label lblTestTitleMatch;
        private System.Windows.Forms.Label lblTestTitleFailed;
        private System.Windows.Forms.DataGridView dgvTitleFilters;
        private DGVNoNullsCheckBoxColumn col_title_enabled;
        private DGVNoNullsTextBoxColumn col_title_regex;
        private DGVNoNullsCheckBoxColumn col_title_move;
        private DGVNoNullsTextBoxColumn col_title_replace;
        private DGVNoNullsTextBoxColumn col_title_channels;
        private DGVDisableButtonColumn col_title_chSelect;
        private DGVNoNullsCheckBoxColumn col_title_regexInvalid;
        private DGVNoNullsTextBoxColumn col_title_regexError;
        private System.Windows.Forms.ContextMenuStrip cmsFilters;
        private System.Windows.Forms.ToolStripMenuItem menuCopyFilter;
        private System.Windows.Forms.ToolStripMenuItem menuPasteFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuClearSelection;
        private System.Windows.Forms.ToolStripMenuItem menuTestSelectedFilters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem menuEnableSelectedFilters;
        private System.Windows.Forms.ToolStripMenuItem menuDisableSelectedFilters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem menuMoveFiltersUp;
        private System.Windows.Forms.ToolStripMenuItem menuMoveFiltersDn;
        private System.Windows.Forms.ToolStripMenuItem menuAddFilter;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteFilters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem menuConvertToRegex;
        private System.Windows.Forms.ToolStripMenuItem menuConvertToSimple;
        private System.Windows.Forms.TextBox tbTestTitleResult;
        private System.Windows.Forms.TextBox tbTestTitle;
        private System.Windows.Forms.TabPage tabPageDescFilters;
        private System.Windows.Forms.Button bttnTestDescContext;
        private System.Windows.Forms.Button bttnTestDesc;
        private System.Windows.Forms.DataGridView dgvDescFilters;
        private DGVNoNullsCheckBoxColumn col_desc_enabled;
        private DGVNoNullsTextBoxColumn col_desc_regex;
        private DGVNoNullsCheckBoxColumn col_desc_move;
        private DGVNoNullsTextBoxColumn col_desc_replace;
        private DGVNoNullsTextBoxColumn col_desc_channels;
        private DGVDisableButtonColumn col_desc_chSelect;
        private DGVNoNullsCheckBoxColumn col_desc_regexInvalid;
        private DGVNoNullsTextBoxColumn col_desc_regexError;
        private System.Windows.Forms.GroupBox gbTestDesc;
        private System.Windows.Forms.Label lblTestDescMatch;
        private System.Windows.Forms.Label lblTestDescFailed;
        private System.Windows.Forms.Panel pnlTestDescIcon;
        private System.Windows.Forms.Button bttnTestDescDn;
        private System.Windows.Forms.Button bttnTestDescUp;
        private SyncTextBox syncTbTestDescResult;
        private SyncTextBox syncTbTestDesc;
        private System.Windows.Forms.GroupBox gbGeneral;
        private System.Windows.Forms.CheckBox cbFiltersMatchAll;
        private System.Windows.Forms.Panel pnlRepairSchedules;
        private System.Windows.Forms.NumericUpDown nbSchedRepairMins;
        private System.Windows.Forms.CheckBox cbRepairSchedules;
        private System.Windows.Forms.Panel pnlFixShortDesc;
        private System.Windows.Forms.TextBox tbSeparator;
        private System.Windows.Forms.CheckBox cbFixShortDesc;
        private System.Windows.Forms.TextBox tbFixShortDescChannels;
        private System.Windows.Forms.Button bttnFixShortDescChannels;
        private System.Windows.Forms.Panel pnlUpperToTitleCase;
        private System.Windows.Forms.Button bttnUpperToTitleChannels;
        private System.Windows.Forms.Button bttnIgnoreListShow;
        private System.Windows.Forms.TextBox tbUpperToTitleChannels;
        private System.Windows.Forms.CheckBox cbUpperToTitleCase;
        private System.Windows.Forms.PictureBox pbRefreshingEPG;
        private System.Windows.Forms.CheckBox cbLogging;
        private System.Windows.Forms.Button bttnRefreshEPG;
        private System.Windows.Forms.CheckBox cbSimpleFilter;
        private System.Windows.Forms.TabControl tabControlSetup;
        private System.Windows.Forms.TabPage tabPageLogging;
        private System.Windows.Forms.ProgressBar progressBarLog;
        private System.Windows.Forms.CheckBox cbDebug;
        private System.Windows.Forms.TabControl tabControlLogging;
        private System.Windows.Forms.TabPage tabPageCleanerLog;
        private System.Windows.Forms.Button bttnExpandCleanerLog;
        private System.Windows.Forms.Button bttnCollapseCleanerLog;
        private System.Windows.Forms.Button bttnRefreshCleanerLog;
        private System.Windows.Forms.SplitContainer scCleanerLog;
        private System.Windows.Forms.Label lblCleanerLogNoData;
        private ListViewCleanerLog listViewCleanerLog;
        private System.Windows.Forms.ColumnHeader cleanerLog_col_Status;
        private System.Windows.Forms.ColumnHeader cleanerLog_col_Channel;
        private System.Windows.Forms.ColumnHeader cleanerLog_col_CleanedTitle;
        private System.Windows.Forms.ColumnHeader cleanerLog_col_OriginalTitle;
        private System.Windows.Forms.ColumnHeader cleanerLog_col_Time;
        private System.Windows.Forms.ImageList imageListCleanerLog;
        private System.Windows.Forms.SplitContainer scCleanerLogDesc;
        private SyncTextBox syncTbCleanerLogDescOrig;
        private SyncTextBox syncTbCleanerLogDescNew;
        private System.Windows.Forms.CheckBox cbCleanerLogDesc;
        private System.Windows.Forms.Button bttnClearCleanerLog;
        private System.Windows.Forms.TabPage tabPageRepairLog;
        private System.Windows.Forms.Button bttnExpandScheduleLog;
        private System.Windows.Forms.Button bttnCollapseScheduleLog;
        private System.Windows.Forms.Label lblSchedLogNoData;
        private ListViewScheduleLog listViewSchedRepairLog;
        private System.Windows.Forms.ColumnHeader schedRepairCol_SchedId;
        private System.Windows.Forms.ColumnHeader schedRepairCol_Channel;
        private System.Windows.Forms.ColumnHeader schedRepairCol_Schedule;
        private System.Windows.Forms.ColumnHeader schedRepairCol_Day;
        private System.Windows.Forms.ColumnHeader schedRepairCol_Date;
        private System.Windows.Forms.ColumnHeader schedRepairCol_Start;
        private System.Windows.Forms.ColumnHeader schedRepairCol_End;
        private System.Windows.Forms.ColumnHeader schedRepairCol_StartOffset;
        private System.Windows.Forms.ColumnHeader schedRepairCol_EndOffset;
        private System.Windows.Forms.ColumnHeader schedRepairCol_OrigName;
        private System.Windows.Forms.Button bttnRefreshSchedRepairLog;
        private System.Windows.Forms.CheckBox cbSchedLogAll;
        private System.Windows.Forms.NumericUpDown nbSchedLogKeepDays;
        private System.Windows.Forms.Label lblKeepDaysSchedRepairLog;
        private System.Windows.Forms.Button bttnClearSchedRepairLog;
        private System.Windows.Forms.TabPage tabPageDebugLog;
        private System.Windows.Forms.Label lblDebugLogNoData;
        private System.Windows.Forms.Button bttnRefreshDebugLog;
        private System.Windows.Forms.RichTextBox rtbDebugLog;
        private System.Windows.Forms.ContextMenuStrip cmsTextLog;
        private System.Windows.Forms.ToolStripMenuItem menuCopyText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem menuGoToTop;
        private System.Windows.Forms.ToolStripMenuItem menuGoToEnd;
        private System.Windows.Forms.ToolStripMenuItem menuWrapLines;
        private System.Windows.Forms.ToolStripMenuItem menuShowSearch;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.NumericUpDown nbDebugLogKeepDays;
        private System.Windows.Forms.Label lblKeepDaysDebugLog;
        private System.Windows.Forms.Button bttnClearDebugLog;
        private System.Windows.Forms.Button bttnDebugLogEnd;
        private System.Windows.Forms.Button bttnDebugLogTop;
        private System.Windows.Forms.TabPage tabPageErrorLog;
        private System.Windows.Forms.Label lblErrorLogNoData;
        private System.Windows.Forms.Button bttnRefreshErrorLog;
        private System.Windows.Forms.RichTextBox rtbErrorLog;
        private System.Windows.Forms.NumericUpDown nbErrorLogKeepDays;
        private System.Windows.Forms.Label lblKeepDaysErrorLog;
        private System.Windows.Forms.Button bttnClearErrorLog;
        private System.Windows.Forms.Button bttnErrorLogEnd;
        private System.Windows.Forms.Button bttnErrorLogTop;
        private System.Windows.Forms.TabPage tabPageTestApp;
        private System.Windows.Forms.Button testBttnTestLogWrite;
        private System.Windows.Forms.Button testBttnClearDatabaseSettings;
        private System.Windows.Forms.Button testBttnExceptionTest;
        private System.Windows.Forms.TextBox testTextBoxChannelName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button testBttnModifyAllProgramTimes;
        private System.Windows.Forms.Button testBttnTestScheduleRepair;
        private System.Windows.Forms.NumericUpDown testNumBoxProgOffset;
        private System.Windows.Forms.Button testBttnWhatsMyScheds;
        private System.Windows.Forms.Button testBttnModifyCancelledSchedules;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button testBttnModifyScheduleProgramTitles;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn dataGridViewComboBoxColumn3;
        private System.Windows.Forms.ContextMenuStrip cmsCleanerLog;
        private System.Windows.Forms.ToolStripMenuItem menuSendTitleToTester;
        private System.Windows.Forms.ToolStripMenuItem menuSendDescToTester;
        private System.Windows.Forms.ToolStripMenuItem menuShowDescChanges;
        private System.Windows.Forms.ToolStripSeparator cmsCleanerLogSeperator1;
        private System.Windows.Forms.ToolStripMenuItem menuCollapseGroup;
        private System.Windows.Forms.ToolStripMenuItem menuExpandGroup;
        private System.Windows.Forms.ToolStripMenuItem menuCollapseAll;
        private System.Windows.Forms.ToolStripMenuItem menuExpandAll;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem menuSortByUpdateTime;
        private System.Windows.Forms.ToolStripMenuItem menuSortByDisplayOrder;
        private System.Windows.Forms.ToolStripMenuItem menuSortByDisplayName;
        private System.Windows.Forms.Button bttnHelpRegex;
        private System.Windows.Forms.Button bttnHelp;
        private System.Windows.Forms.ContextMenuStrip cmsTestFilters;
        private System.Windows.Forms.ToolStripMenuItem menuAllFilters;
        private System.Windows.Forms.ToolStripMenuItem menuSelectedFilters;
        private System.Windows.Forms.ToolStripMenuItem menuFiltersForChannel;
        private System.Windows.Forms.ToolStripMenuItem menuChannelsALL;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.ComponentModel.BackgroundWorker bgwCleanerLog;
        private System.ComponentModel.BackgroundWorker bgwSchedRepairLog;
        private System.ComponentModel.BackgroundWorker bgwDebugLog;
        private System.ComponentModel.BackgroundWorker bgwErrorLog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ContextMenuStrip cmsScheduleLog;
        private System.Windows.Forms.ToolStripMenuItem menuShowAll;
        private System.Windows.Forms.ToolStripSeparator cmsScheduleLogSeparator1;
        private System.Windows.Forms.ToolStripMenuItem menuCollapseGroup2;
        private System.Windows.Forms.ToolStripMenuItem menuExpandGroup2;
        private System.Windows.Forms.ToolStripMenuItem menuCollapseAll2;
        private System.Windows.Forms.ToolStripMenuItem menuExpandAll2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn4;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolTip toolTipMsg;
    }
}
