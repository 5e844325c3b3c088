namespace ALRINO.Scheduler
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.IO;

	using ALRINO.Scheduler.Interfaces;
	using Umbrae.Windows.Forms; // Date/Time picker

    #region Class DatabaseBrowserForm
    /// <summary>
    /// Summary description for Database Browser MainForm
    /// </summary>
    public partial class BrowserForm : System.Windows.Forms.Form
    {
        #region Methods
		/// <summary>
		/// Docking follows Controls.Add order, last added first. blockerBar1 is added first, so it
		/// docks last, over the top of tabBrowse (Fill): it hides the tab buttons, as the code alone
		/// chooses the page, and each page's content starts below it.
		/// </summary>
		private void InitializeComponent() 
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowserForm));
			ALRINO.Scheduler.Controls.TabPageCollection userTabPages = new ALRINO.Scheduler.Controls.TabPageCollection();
			this.mnuMain = new System.Windows.Forms.MainMenu(this.components);
			this.mnuData = new System.Windows.Forms.MenuItem();
			this.mnuImportAcpPlan = new System.Windows.Forms.MenuItem();
			this.mnuImportRTML = new System.Windows.Forms.MenuItem();
			this.mnuImportDatabase = new System.Windows.Forms.MenuItem();
			this.mnuExportDatabase = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuBrowserExit = new System.Windows.Forms.MenuItem();
			this.mnuUtility = new System.Windows.Forms.MenuItem();
			this.mnuResubmitAll = new System.Windows.Forms.MenuItem();
			this.mnuDeleteAllCompleted = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuHelpContents = new System.Windows.Forms.MenuItem();
			this.mnuHelpIndex = new System.Windows.Forms.MenuItem();
			this.mnuHelpSearch = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.mnuHelpAbout = new System.Windows.Forms.MenuItem();
			this.tvDB = new ALRINO.Scheduler.Controls.TreeLE();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.mnuPlan = new System.Windows.Forms.ContextMenu();
			this.mnuAddNewObservation = new System.Windows.Forms.MenuItem();
			this.mnuImportObs = new System.Windows.Forms.MenuItem();
			this.menuItem10 = new System.Windows.Forms.MenuItem();
			this.mnuExpandAllPlan = new System.Windows.Forms.MenuItem();
			this.mnuRenamePlan = new System.Windows.Forms.MenuItem();
			this.mnuExportPlan = new System.Windows.Forms.MenuItem();
			this.mnuPlanFolder = new System.Windows.Forms.MenuItem();
			this.menuItem6 = new System.Windows.Forms.MenuItem();
			this.mnuDisablePlan = new System.Windows.Forms.MenuItem();
			this.mnuResubmit = new System.Windows.Forms.MenuItem();
			this.mnuDeletePlan = new System.Windows.Forms.MenuItem();
			this.mnuImage = new System.Windows.Forms.ContextMenu();
			this.mnuImgRename = new System.Windows.Forms.MenuItem();
			this.mnuExportImage = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuImageDelete = new System.Windows.Forms.MenuItem();
			this.tipTreeInfo = new System.Windows.Forms.ToolTip(this.components);
			this.hypBrowse = new System.Windows.Forms.Label();
			this.txtImageDir = new System.Windows.Forms.TextBox();
			this.rbPlanet = new System.Windows.Forms.RadioButton();
			this.rbElements = new System.Windows.Forms.RadioButton();
			this.rbCoordinates = new System.Windows.Forms.RadioButton();
			this.picSplash = new System.Windows.Forms.PictureBox();
			this.lnkImportRTML = new System.Windows.Forms.LinkLabel();
			this.lnkImportPlan = new System.Windows.Forms.LinkLabel();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.tabBrowse = new System.Windows.Forms.TabControl();
			this.tpSplash = new System.Windows.Forms.TabPage();
			this.label14 = new System.Windows.Forms.Label();
			this.tpProject = new System.Windows.Forms.TabPage();
			this.label25 = new System.Windows.Forms.Label();
			this.txtExternalID = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.txtObservers = new System.Windows.Forms.TextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label23 = new System.Windows.Forms.Label();
			this.txtContactOrg = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtContactEmail = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.txtContactName = new System.Windows.Forms.TextBox();
			this.lblProjUserDesc = new System.Windows.Forms.Label();
			this.btnSaveProject = new System.Windows.Forms.Button();
			this.txtProjDesc = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.tpPlan = new System.Windows.Forms.TabPage();
			this.label16 = new System.Windows.Forms.Label();
			this.chkBestEfforts = new System.Windows.Forms.CheckBox();
			this.chkRunAtTime = new System.Windows.Forms.CheckBox();
			this.dtpNotAfter2 = new Umbrae.Windows.Forms.DateTimeSlicker();
			this.dtpNotBefore2 = new Umbrae.Windows.Forms.DateTimeSlicker();
			this.btnSavePlan = new System.Windows.Forms.Button();
			this.lblPlanDesc = new System.Windows.Forms.Label();
			this.lblPlanStatus = new System.Windows.Forms.Label();
			this.lblPlanFailureReason = new System.Windows.Forms.Label();
			this.dtpNotAfter = new Umbrae.Windows.Forms.DateTimeSlicker();
			this.dtpNotBefore = new Umbrae.Windows.Forms.DateTimeSlicker();
			this.label10 = new System.Windows.Forms.Label();
			this.txtPriority = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtPlanDesc = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tpObservation = new System.Windows.Forms.TabPage();
			this.chkImmAftPrev = new System.Windows.Forms.CheckBox();
			this.txtSetCount = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.txtPA = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtTol = new System.Windows.Forms.TextBox();
			this.txtTFP = new System.Windows.Forms.TextBox();
			this.btnObsEditEph = new System.Windows.Forms.Button();
			this.chkOrbitalTracking = new System.Windows.Forms.CheckBox();
			this.txtElements = new System.Windows.Forms.TextBox();
			this.txtPlanet = new System.Windows.Forms.TextBox();
			this.lblDec = new System.Windows.Forms.Label();
			this.cbSkyCondition = new System.Windows.Forms.ComboBox();
			this.lblConstType1 = new System.Windows.Forms.Label();
			this.lblConstType2 = new System.Windows.Forms.Label();
			this.lblObsDesc = new System.Windows.Forms.Label();
			this.lblObsStatus = new System.Windows.Forms.Label();
			this.lblObsFailureReason = new System.Windows.Forms.Label();
			this.chkAutoFocus = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.lblConstraint1 = new System.Windows.Forms.Label();
			this.lblConstraint2 = new System.Windows.Forms.Label();
			this.txtConstraint2 = new System.Windows.Forms.TextBox();
			this.txtConstraint1 = new System.Windows.Forms.TextBox();
			this.clbConstraints = new System.Windows.Forms.CheckedListBox();
			this.btnSaveObs = new System.Windows.Forms.Button();
			this.lblTol = new System.Windows.Forms.Label();
			this.lblTFP = new System.Windows.Forms.Label();
			this.txtDec = new DmsTextBox();
			this.txtRA = new HmsTextBox();
			this.txtObsDesc = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.lblRA = new System.Windows.Forms.Label();
			this.tpImage = new System.Windows.Forms.TabPage();
			this.label19 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.txtDither = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkBias = new System.Windows.Forms.CheckBox();
			this.chkHotPix = new System.Windows.Forms.CheckBox();
			this.chkFlat = new System.Windows.Forms.CheckBox();
			this.chkDark = new System.Windows.Forms.CheckBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtBinning = new System.Windows.Forms.TextBox();
			this.lblImageDesc = new System.Windows.Forms.Label();
			this.lblImageStatus = new System.Windows.Forms.Label();
			this.lblImageFailureReason = new System.Windows.Forms.Label();
			this.chkDarkFrame = new System.Windows.Forms.CheckBox();
			this.chkAutoStack = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtRepeatCount = new System.Windows.Forms.TextBox();
			this.btnSaveImage = new System.Windows.Forms.Button();
			this.txtExposure = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.txtFilter = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.txtImageDesc = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.tpUser = new System.Windows.Forms.TabPage();
			this.btnSaveUser = new System.Windows.Forms.Button();
			this.txtEmail = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.txtOrganization = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.blockerBar1 = new ALRINO.Scheduler.Controls.BlockerBar();
			this.gpUserPanel = new ALRINO.Scheduler.Controls.GroupPanel();
			this.mnuUser = new System.Windows.Forms.ContextMenu();
			this.mnuAddNewProject = new System.Windows.Forms.MenuItem();
			this.mnuImportProject = new System.Windows.Forms.MenuItem();
			this.mnuSep3 = new System.Windows.Forms.MenuItem();
			this.mnuRenameUser = new System.Windows.Forms.MenuItem();
			this.mnuExportUserProjects = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuAddNewUser = new System.Windows.Forms.MenuItem();
			this.mnuDeleteUser = new System.Windows.Forms.MenuItem();
			this.refreshTimer = new System.Windows.Forms.Timer(this.components);
			this.ofnImportRTML = new System.Windows.Forms.OpenFileDialog();
			this.mnuProject = new System.Windows.Forms.ContextMenu();
			this.mnuAddNewPlan = new System.Windows.Forms.MenuItem();
			this.mnuImportPlan = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuExpandAllProject = new System.Windows.Forms.MenuItem();
			this.mnuRenameProject = new System.Windows.Forms.MenuItem();
			this.mnuExportProject = new System.Windows.Forms.MenuItem();
			this.mnuProjectFolder = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.mnuDisableProject = new System.Windows.Forms.MenuItem();
			this.mnuResubmitProject = new System.Windows.Forms.MenuItem();
			this.mnuDeleteProject = new System.Windows.Forms.MenuItem();
			this.mnuObservation = new System.Windows.Forms.ContextMenu();
			this.mnuAddNewImageSet = new System.Windows.Forms.MenuItem();
			this.mnuImportImage = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuExpandAllObservation = new System.Windows.Forms.MenuItem();
			this.mnuRenameObservation = new System.Windows.Forms.MenuItem();
			this.mnuExportObs = new System.Windows.Forms.MenuItem();
			this.mnuObservationFolder = new System.Windows.Forms.MenuItem();
			this.menuItem13 = new System.Windows.Forms.MenuItem();
			this.mnuDeleteObservation = new System.Windows.Forms.MenuItem();
			this.fldBrowse = new System.Windows.Forms.FolderBrowserDialog();
			this.ofnExport = new System.Windows.Forms.SaveFileDialog();
			this.ofnImport = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.picSplash)).BeginInit();
			this.tabBrowse.SuspendLayout();
			this.tpSplash.SuspendLayout();
			this.tpProject.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tpPlan.SuspendLayout();
			this.tpObservation.SuspendLayout();
			this.tpImage.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tpUser.SuspendLayout();
			this.SuspendLayout();
			// 
			// mnuMain
			// 
			this.mnuMain.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuData,
			this.mnuUtility,
			this.mnuHelp});
			// 
			// mnuData
			// 
			this.mnuData.Index = 0;
			this.mnuData.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuImportAcpPlan,
			this.mnuImportRTML,
			this.mnuImportDatabase,
			this.mnuExportDatabase,
			this.menuItem2,
			this.mnuBrowserExit});
			this.mnuData.Text = "Data";
			// 
			// mnuImportAcpPlan
			// 
			this.mnuImportAcpPlan.Index = 0;
			this.mnuImportAcpPlan.Text = "Import ACP Plan...";
			this.mnuImportAcpPlan.Click += new System.EventHandler(this.mnuImportAcpPlan_Click);
			// 
			// mnuImportRTML
			// 
			this.mnuImportRTML.Index = 1;
			this.mnuImportRTML.Text = "Import RTML...";
			this.mnuImportRTML.Click += new System.EventHandler(this.mnuImportRTML_Click);
			// 
			// mnuImportDatabase
			// 
			this.mnuImportDatabase.Index = 2;
			this.mnuImportDatabase.Text = "Import Database...";
			this.mnuImportDatabase.Click += new System.EventHandler(this.mnuImportDatabase_Click);
			// 
			// mnuExportDatabase
			// 
			this.mnuExportDatabase.Index = 3;
			this.mnuExportDatabase.Text = "Export Database...";
			this.mnuExportDatabase.Click += new System.EventHandler(this.mnuExportDatabase_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// mnuBrowserExit
			// 
			this.mnuBrowserExit.Index = 5;
			this.mnuBrowserExit.Text = "Exit";
			this.mnuBrowserExit.Click += new System.EventHandler(this.mnuBrowserExit_Click);
			// 
			// mnuUtility
			// 
			this.mnuUtility.Index = 1;
			this.mnuUtility.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuResubmitAll,
			this.mnuDeleteAllCompleted});
			this.mnuUtility.Text = "Utility";
			// 
			// mnuResubmitAll
			// 
			this.mnuResubmitAll.Index = 0;
			this.mnuResubmitAll.Text = "Resubmit All Plans in All Projects";
			this.mnuResubmitAll.Click += new System.EventHandler(this.mnuResubmitAll_Click);
			// 
			// mnuDeleteAllCompleted
			// 
			this.mnuDeleteAllCompleted.Index = 1;
			this.mnuDeleteAllCompleted.Text = "Delete All Completed Plans";
			this.mnuDeleteAllCompleted.Click += new System.EventHandler(this.mnuDeleteAllCompleted_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Index = 2;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuHelpContents,
			this.mnuHelpIndex,
			this.mnuHelpSearch,
			this.menuItem15,
			this.mnuHelpAbout});
			this.mnuHelp.Text = "Help";
			// 
			// mnuHelpContents
			// 
			this.mnuHelpContents.Index = 0;
			this.mnuHelpContents.Text = "Contents";
			this.mnuHelpContents.Click += new System.EventHandler(this.mnuHelpContents_Click);
			// 
			// mnuHelpIndex
			// 
			this.mnuHelpIndex.Index = 1;
			this.mnuHelpIndex.Text = "Index";
			this.mnuHelpIndex.Click += new System.EventHandler(this.mnuHelpIndex_Click);
			// 
			// mnuHelpSearch
			// 
			this.mnuHelpSearch.Index = 2;
			this.mnuHelpSearch.Text = "Search...";
			this.mnuHelpSearch.Click += new System.EventHandler(this.mnuHelpSearch_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 3;
			this.menuItem15.Text = "-";
			// 
			// mnuHelpAbout
			// 
			this.mnuHelpAbout.Index = 4;
			this.mnuHelpAbout.Text = "About Scheduler...";
			this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
			// 
			// tvDB
			// 
			this.tvDB.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tvDB.HideSelection = false;
			this.tvDB.ImageIndex = 5;
			this.tvDB.ImageList = this.imageList;
			this.tvDB.Location = new System.Drawing.Point(344, 56);
			this.tvDB.Name = "tvDB";
			this.tvDB.SelectedImageIndex = 0;
			this.tvDB.Size = new System.Drawing.Size(148, 164);
			this.tvDB.TabIndex = 0;
			this.tvDB.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.tvDB_AfterCollapse);
			this.tvDB.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvDB_AfterLabelEdit);
			this.tvDB.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDB_BeforeExpand);
			this.tvDB.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tvDB_MouseMove);
			this.tvDB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvDB_MouseDown);
			this.tvDB.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvDB_BeforeLabelEdit);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "");
			this.imageList.Images.SetKeyName(1, "");
			this.imageList.Images.SetKeyName(2, "");
			this.imageList.Images.SetKeyName(3, "");
			this.imageList.Images.SetKeyName(4, "");
			this.imageList.Images.SetKeyName(5, "");
			this.imageList.Images.SetKeyName(6, "");
			// 
			// mnuPlan
			// 
			this.mnuPlan.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuAddNewObservation,
			this.mnuImportObs,
			this.menuItem10,
			this.mnuExpandAllPlan,
			this.mnuRenamePlan,
			this.mnuExportPlan,
			this.mnuPlanFolder,
			this.menuItem6,
			this.mnuDisablePlan,
			this.mnuResubmit,
			this.mnuDeletePlan});
			// 
			// mnuAddNewObservation
			// 
			this.mnuAddNewObservation.Index = 0;
			this.mnuAddNewObservation.Text = "Add New Observation";
			this.mnuAddNewObservation.Click += new System.EventHandler(this.mnuAddNew_Click);
			// 
			// mnuImportObs
			// 
			this.mnuImportObs.Index = 1;
			this.mnuImportObs.Text = "Import Observation...";
			this.mnuImportObs.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// menuItem10
			// 
			this.menuItem10.Index = 2;
			this.menuItem10.Text = "-";
			// 
			// mnuExpandAllPlan
			// 
			this.mnuExpandAllPlan.Index = 3;
			this.mnuExpandAllPlan.Text = "Expand All";
			this.mnuExpandAllPlan.Click += new System.EventHandler(this.mnuExpandAll_Click);
			// 
			// mnuRenamePlan
			// 
			this.mnuRenamePlan.Index = 4;
			this.mnuRenamePlan.Text = "Rename Plan";
			this.mnuRenamePlan.Click += new System.EventHandler(this.mnuRename_Click);
			// 
			// mnuExportPlan
			// 
			this.mnuExportPlan.Index = 5;
			this.mnuExportPlan.Text = "Export Plan...";
			this.mnuExportPlan.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// mnuPlanFolder
			// 
			this.mnuPlanFolder.Index = 6;
			this.mnuPlanFolder.Text = "Folder for ImageSets...";
			this.mnuPlanFolder.Click += new System.EventHandler(this.mnuPlanFolder_Click);
			// 
			// menuItem6
			// 
			this.menuItem6.Index = 7;
			this.menuItem6.Text = "-";
			// 
			// mnuDisablePlan
			// 
			this.mnuDisablePlan.Index = 8;
			this.mnuDisablePlan.Text = "Disable Plan";
			this.mnuDisablePlan.Click += new System.EventHandler(this.mnuDisablePlan_Click);
			// 
			// mnuResubmit
			// 
			this.mnuResubmit.Index = 9;
			this.mnuResubmit.Text = "Resubmit Plan";
			this.mnuResubmit.Click += new System.EventHandler(this.mnuResubmit_Click);
			// 
			// mnuDeletePlan
			// 
			this.mnuDeletePlan.Index = 10;
			this.mnuDeletePlan.Text = "Delete Plan";
			this.mnuDeletePlan.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuImage
			// 
			this.mnuImage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuImgRename,
			this.mnuExportImage,
			this.menuItem8,
			this.mnuImageDelete});
			// 
			// mnuImgRename
			// 
			this.mnuImgRename.Index = 0;
			this.mnuImgRename.Text = "Rename ImageSet...";
			this.mnuImgRename.Click += new System.EventHandler(this.mnuImgRename_Click);
			// 
			// mnuExportImage
			// 
			this.mnuExportImage.Index = 1;
			this.mnuExportImage.Text = "Export ImageSet...";
			this.mnuExportImage.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// menuItem8
			// 
			this.menuItem8.Index = 2;
			this.menuItem8.Text = "-";
			// 
			// mnuImageDelete
			// 
			this.mnuImageDelete.Index = 3;
			this.mnuImageDelete.Text = "Delete ImageSet";
			this.mnuImageDelete.Click += new System.EventHandler(this.mnuImageDelete_Click);
			// 
			// hypBrowse
			// 
			this.hypBrowse.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.hypBrowse.ForeColor = System.Drawing.Color.Blue;
			this.hypBrowse.Location = new System.Drawing.Point(24, 309);
			this.hypBrowse.Name = "hypBrowse";
			this.hypBrowse.Size = new System.Drawing.Size(60, 19);
			this.hypBrowse.TabIndex = 41;
			this.hypBrowse.Text = "Folder:";
			this.tipTreeInfo.SetToolTip(this.hypBrowse, "Click to browse for a folder");
			this.hypBrowse.Click += new System.EventHandler(this.hypBrowse_Click);
			// 
			// txtImageDir
			// 
			this.txtImageDir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtImageDir.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtImageDir.Location = new System.Drawing.Point(92, 307);
			this.txtImageDir.Name = "txtImageDir";
			this.txtImageDir.Size = new System.Drawing.Size(414, 25);
			this.txtImageDir.TabIndex = 42;
			this.tipTreeInfo.SetToolTip(this.txtImageDir, "Leave blank for the default folder");
			this.txtImageDir.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// rbPlanet
			// 
			this.rbPlanet.Location = new System.Drawing.Point(24, 142);
			this.rbPlanet.Name = "rbPlanet";
			this.rbPlanet.Size = new System.Drawing.Size(92, 20);
			this.rbPlanet.TabIndex = 55;
			this.rbPlanet.Text = "Planet";
			this.tipTreeInfo.SetToolTip(this.rbPlanet, "Target given by major planet name or minor planet name, number, or designation");
			this.rbPlanet.CheckedChanged += new System.EventHandler(this.TargetType_CheckedChanged);
			// 
			// rbElements
			// 
			this.rbElements.Location = new System.Drawing.Point(24, 120);
			this.rbElements.Name = "rbElements";
			this.rbElements.Size = new System.Drawing.Size(112, 20);
			this.rbElements.TabIndex = 54;
			this.rbElements.Text = "Ephemeris";
			this.tipTreeInfo.SetToolTip(this.rbElements, "Target specified by MPC 1-line elements or set of 4 ephemeris positions");
			this.rbElements.CheckedChanged += new System.EventHandler(this.TargetType_CheckedChanged);
			// 
			// rbCoordinates
			// 
			this.rbCoordinates.Location = new System.Drawing.Point(24, 98);
			this.rbCoordinates.Name = "rbCoordinates";
			this.rbCoordinates.Size = new System.Drawing.Size(112, 20);
			this.rbCoordinates.TabIndex = 53;
			this.rbCoordinates.Text = "Coordinates";
			this.tipTreeInfo.SetToolTip(this.rbCoordinates, "Target has J2000 RA and Dec");
			this.rbCoordinates.CheckedChanged += new System.EventHandler(this.TargetType_CheckedChanged);
			// 
			// picSplash
			// 
			this.picSplash.BackColor = System.Drawing.Color.Black;
			this.picSplash.Cursor = System.Windows.Forms.Cursors.Hand;
			this.picSplash.Image = ((System.Drawing.Image)(resources.GetObject("picSplash.Image")));
			this.picSplash.Location = new System.Drawing.Point(0, 10);
			this.picSplash.Name = "picSplash";
			this.picSplash.Size = new System.Drawing.Size(530, 500);
			this.picSplash.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.picSplash.TabIndex = 1;
			this.picSplash.TabStop = false;
			this.tipTreeInfo.SetToolTip(this.picSplash, "Click for info on this image");
			this.picSplash.Click += new System.EventHandler(this.picSplash_Click);
			// 
			// lnkImportRTML
			// 
			this.lnkImportRTML.AutoSize = true;
			this.lnkImportRTML.BackColor = System.Drawing.Color.Transparent;
			this.lnkImportRTML.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkImportRTML.LinkColor = System.Drawing.Color.DeepSkyBlue;
			this.lnkImportRTML.Location = new System.Drawing.Point(415, 68);
			this.lnkImportRTML.Name = "lnkImportRTML";
			this.lnkImportRTML.Size = new System.Drawing.Size(79, 15);
			this.lnkImportRTML.TabIndex = 3;
			this.lnkImportRTML.TabStop = true;
			this.lnkImportRTML.Text = "Import RTML";
			this.tipTreeInfo.SetToolTip(this.lnkImportRTML, "Click to import RTML request data");
			this.lnkImportRTML.VisitedLinkColor = System.Drawing.Color.DeepSkyBlue;
			this.lnkImportRTML.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImportRTML_LinkClicked);
			// 
			// lnkImportPlan
			// 
			this.lnkImportPlan.AutoSize = true;
			this.lnkImportPlan.BackColor = System.Drawing.Color.Transparent;
			this.lnkImportPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lnkImportPlan.LinkColor = System.Drawing.Color.DeepSkyBlue;
			this.lnkImportPlan.Location = new System.Drawing.Point(415, 38);
			this.lnkImportPlan.Name = "lnkImportPlan";
			this.lnkImportPlan.Size = new System.Drawing.Size(96, 15);
			this.lnkImportPlan.TabIndex = 2;
			this.lnkImportPlan.TabStop = true;
			this.lnkImportPlan.Text = "Import ACP Plan";
			this.tipTreeInfo.SetToolTip(this.lnkImportPlan, "Click to import an ACP Observing Plan");
			this.lnkImportPlan.VisitedLinkColor = System.Drawing.Color.DeepSkyBlue;
			this.lnkImportPlan.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImportPlan_LinkClicked);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 537);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(772, 22);
			this.statusBar.TabIndex = 3;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(230, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(4, 537);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// tabBrowse
			// 
			this.tabBrowse.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabBrowse.Controls.Add(this.tpSplash);
			this.tabBrowse.Controls.Add(this.tpProject);
			this.tabBrowse.Controls.Add(this.tpPlan);
			this.tabBrowse.Controls.Add(this.tpObservation);
			this.tabBrowse.Controls.Add(this.tpImage);
			this.tabBrowse.Controls.Add(this.tpUser);
			this.tabBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabBrowse.ItemSize = new System.Drawing.Size(34, 20);
			this.tabBrowse.Location = new System.Drawing.Point(234, 0);
			this.tabBrowse.Name = "tabBrowse";
			this.tabBrowse.SelectedIndex = 0;
			this.tabBrowse.Size = new System.Drawing.Size(538, 537);
			this.tabBrowse.TabIndex = 5;
			// 
			// tpSplash
			// 
			this.tpSplash.BackColor = System.Drawing.Color.Black;
			this.tpSplash.Controls.Add(this.lnkImportRTML);
			this.tpSplash.Controls.Add(this.lnkImportPlan);
			this.tpSplash.Controls.Add(this.picSplash);
			this.tpSplash.Controls.Add(this.label14);
			this.tpSplash.Location = new System.Drawing.Point(4, 24);
			this.tpSplash.Name = "tpSplash";
			this.tpSplash.Padding = new System.Windows.Forms.Padding(0, 12, 0, 0);
			this.tpSplash.Size = new System.Drawing.Size(530, 509);
			this.tpSplash.TabIndex = 0;
			this.tpSplash.Text = "Intro";
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(140, 204);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(232, 23);
			this.label14.TabIndex = 0;
			this.label14.Text = "This space for rent";
			// 
			// tpProject
			// 
			this.tpProject.BackColor = System.Drawing.Color.LemonChiffon;
			this.tpProject.Controls.Add(this.label25);
			this.tpProject.Controls.Add(this.txtExternalID);
			this.tpProject.Controls.Add(this.label24);
			this.tpProject.Controls.Add(this.txtObservers);
			this.tpProject.Controls.Add(this.groupBox2);
			this.tpProject.Controls.Add(this.lblProjUserDesc);
			this.tpProject.Controls.Add(this.btnSaveProject);
			this.tpProject.Controls.Add(this.txtProjDesc);
			this.tpProject.Controls.Add(this.label3);
			this.tpProject.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpProject.Location = new System.Drawing.Point(4, 24);
			this.tpProject.Name = "tpProject";
			this.tpProject.Size = new System.Drawing.Size(530, 509);
			this.tpProject.TabIndex = 1;
			this.tpProject.Text = "Project";
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(352, 92);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(116, 24);
			this.label25.TabIndex = 43;
			this.label25.Text = "External ID:";
			// 
			// txtExternalID
			// 
			this.txtExternalID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtExternalID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExternalID.Location = new System.Drawing.Point(348, 116);
			this.txtExternalID.Name = "txtExternalID";
			this.txtExternalID.Size = new System.Drawing.Size(156, 25);
			this.txtExternalID.TabIndex = 2;
			this.txtExternalID.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(28, 92);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(104, 24);
			this.label24.TabIndex = 39;
			this.label24.Text = "Observer(s):";
			// 
			// txtObservers
			// 
			this.txtObservers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtObservers.Location = new System.Drawing.Point(24, 116);
			this.txtObservers.Name = "txtObservers";
			this.txtObservers.Size = new System.Drawing.Size(312, 25);
			this.txtObservers.TabIndex = 1;
			this.txtObservers.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.txtContactOrg);
			this.groupBox2.Controls.Add(this.label18);
			this.groupBox2.Controls.Add(this.txtContactEmail);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.txtContactName);
			this.groupBox2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox2.Location = new System.Drawing.Point(24, 170);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(480, 148);
			this.groupBox2.TabIndex = 37;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Contact";
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(16, 105);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(60, 24);
			this.label23.TabIndex = 5;
			this.label23.Text = "Org:";
			// 
			// txtContactOrg
			// 
			this.txtContactOrg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtContactOrg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContactOrg.Location = new System.Drawing.Point(76, 104);
			this.txtContactOrg.Name = "txtContactOrg";
			this.txtContactOrg.Size = new System.Drawing.Size(384, 25);
			this.txtContactOrg.TabIndex = 5;
			this.txtContactOrg.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(16, 69);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(60, 24);
			this.label18.TabIndex = 3;
			this.label18.Text = "Email:";
			// 
			// txtContactEmail
			// 
			this.txtContactEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtContactEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContactEmail.Location = new System.Drawing.Point(76, 68);
			this.txtContactEmail.Name = "txtContactEmail";
			this.txtContactEmail.Size = new System.Drawing.Size(310, 25);
			this.txtContactEmail.TabIndex = 4;
			this.txtContactEmail.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(16, 33);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(60, 24);
			this.label17.TabIndex = 1;
			this.label17.Text = "Name:";
			// 
			// txtContactName
			// 
			this.txtContactName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtContactName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtContactName.Location = new System.Drawing.Point(76, 32);
			this.txtContactName.Name = "txtContactName";
			this.txtContactName.Size = new System.Drawing.Size(310, 25);
			this.txtContactName.TabIndex = 3;
			this.txtContactName.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// lblProjUserDesc
			// 
			this.lblProjUserDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblProjUserDesc.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblProjUserDesc.Location = new System.Drawing.Point(24, 385);
			this.lblProjUserDesc.Name = "lblProjUserDesc";
			this.lblProjUserDesc.Size = new System.Drawing.Size(480, 40);
			this.lblProjUserDesc.TabIndex = 36;
			this.lblProjUserDesc.Text = "<project info here->";
			// 
			// btnSaveProject
			// 
			this.btnSaveProject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveProject.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveProject.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveProject.Location = new System.Drawing.Point(430, 463);
			this.btnSaveProject.Name = "btnSaveProject";
			this.btnSaveProject.Size = new System.Drawing.Size(80, 28);
			this.btnSaveProject.TabIndex = 6;
			this.btnSaveProject.Text = "Save";
			this.btnSaveProject.UseVisualStyleBackColor = false;
			this.btnSaveProject.Click += new System.EventHandler(this.btnSaveProject_Click);
			// 
			// txtProjDesc
			// 
			this.txtProjDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtProjDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtProjDesc.Location = new System.Drawing.Point(24, 40);
			this.txtProjDesc.Multiline = true;
			this.txtProjDesc.Name = "txtProjDesc";
			this.txtProjDesc.Size = new System.Drawing.Size(482, 46);
			this.txtProjDesc.TabIndex = 0;
			this.txtProjDesc.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtProjDesc.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateString255);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(24, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(152, 18);
			this.label3.TabIndex = 3;
			this.label3.Text = "Project Description:";
			// 
			// tpPlan
			// 
			this.tpPlan.BackColor = System.Drawing.Color.LemonChiffon;
			this.tpPlan.Controls.Add(this.label16);
			this.tpPlan.Controls.Add(this.chkBestEfforts);
			this.tpPlan.Controls.Add(this.chkRunAtTime);
			this.tpPlan.Controls.Add(this.dtpNotAfter2);
			this.tpPlan.Controls.Add(this.dtpNotBefore2);
			this.tpPlan.Controls.Add(this.btnSavePlan);
			this.tpPlan.Controls.Add(this.lblPlanDesc);
			this.tpPlan.Controls.Add(this.lblPlanStatus);
			this.tpPlan.Controls.Add(this.lblPlanFailureReason);
			this.tpPlan.Controls.Add(this.dtpNotAfter);
			this.tpPlan.Controls.Add(this.dtpNotBefore);
			this.tpPlan.Controls.Add(this.label10);
			this.tpPlan.Controls.Add(this.txtPriority);
			this.tpPlan.Controls.Add(this.label9);
			this.tpPlan.Controls.Add(this.label8);
			this.tpPlan.Controls.Add(this.label7);
			this.tpPlan.Controls.Add(this.txtPlanDesc);
			this.tpPlan.Controls.Add(this.label4);
			this.tpPlan.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpPlan.Location = new System.Drawing.Point(4, 24);
			this.tpPlan.Name = "tpPlan";
			this.tpPlan.Size = new System.Drawing.Size(530, 509);
			this.tpPlan.TabIndex = 2;
			this.tpPlan.Text = "Plan";
			// 
			// label16
			// 
			this.label16.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.label16.BackColor = System.Drawing.Color.Transparent;
			this.label16.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label16.Location = new System.Drawing.Point(143, 175);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(377, 40);
			this.label16.TabIndex = 56;
			this.label16.Text = "Applies to Plans with multiple Observations or a repeated Observation. Plan will " +
				"run until a constraint fails.";
			// 
			// chkBestEfforts
			// 
			this.chkBestEfforts.AutoSize = true;
			this.chkBestEfforts.Location = new System.Drawing.Point(28, 179);
			this.chkBestEfforts.Name = "chkBestEfforts";
			this.chkBestEfforts.Size = new System.Drawing.Size(110, 24);
			this.chkBestEfforts.TabIndex = 55;
			this.chkBestEfforts.Text = "Best Efforts";
			this.chkBestEfforts.UseVisualStyleBackColor = true;
			this.chkBestEfforts.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// chkRunAtTime
			// 
			this.chkRunAtTime.Location = new System.Drawing.Point(28, 336);
			this.chkRunAtTime.Name = "chkRunAtTime";
			this.chkRunAtTime.Size = new System.Drawing.Size(416, 24);
			this.chkRunAtTime.TabIndex = 54;
			this.chkRunAtTime.Text = "Fixed time - override dispatcher (use with caution)";
			this.chkRunAtTime.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// dtpNotAfter2
			// 
			this.dtpNotAfter2.Checked = false;
			this.dtpNotAfter2.CustomFormat = "HH:mm:ss UTC";
			this.dtpNotAfter2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtpNotAfter2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNotAfter2.Location = new System.Drawing.Point(188, 297);
			this.dtpNotAfter2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpNotAfter2.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpNotAfter2.Name = "dtpNotAfter2";
			this.dtpNotAfter2.ShowCheckBox = true;
			this.dtpNotAfter2.ShowUpDown = true;
			this.dtpNotAfter2.Size = new System.Drawing.Size(132, 23);
			this.dtpNotAfter2.TabIndex = 53;
			this.dtpNotAfter2.Value = ((System.DateTime)(resources.GetObject("dtpNotAfter2.Value")));
			this.dtpNotAfter2.ValueChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.dtpNotAfter2.CheckedChanged += new System.EventHandler(this.dtpNotAfter2_CheckedChanged);
			// 
			// dtpNotBefore2
			// 
			this.dtpNotBefore2.Checked = false;
			this.dtpNotBefore2.CustomFormat = "HH:mm:ss UTC";
			this.dtpNotBefore2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtpNotBefore2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNotBefore2.Location = new System.Drawing.Point(188, 253);
			this.dtpNotBefore2.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpNotBefore2.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpNotBefore2.Name = "dtpNotBefore2";
			this.dtpNotBefore2.ShowCheckBox = true;
			this.dtpNotBefore2.ShowUpDown = true;
			this.dtpNotBefore2.Size = new System.Drawing.Size(132, 23);
			this.dtpNotBefore2.TabIndex = 52;
			this.dtpNotBefore2.Value = ((System.DateTime)(resources.GetObject("dtpNotBefore2.Value")));
			this.dtpNotBefore2.ValueChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.dtpNotBefore2.CheckedChanged += new System.EventHandler(this.dtpNotBefore2_CheckedChanged);
			// 
			// btnSavePlan
			// 
			this.btnSavePlan.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSavePlan.BackColor = System.Drawing.SystemColors.Control;
			this.btnSavePlan.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSavePlan.Location = new System.Drawing.Point(430, 463);
			this.btnSavePlan.Name = "btnSavePlan";
			this.btnSavePlan.Size = new System.Drawing.Size(80, 28);
			this.btnSavePlan.TabIndex = 22;
			this.btnSavePlan.Text = "Save";
			this.btnSavePlan.UseVisualStyleBackColor = false;
			this.btnSavePlan.Click += new System.EventHandler(this.btnSavePlan_Click);
			// 
			// lblPlanDesc
			// 
			this.lblPlanDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPlanDesc.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlanDesc.Location = new System.Drawing.Point(24, 382);
			this.lblPlanDesc.Name = "lblPlanDesc";
			this.lblPlanDesc.Size = new System.Drawing.Size(480, 19);
			this.lblPlanDesc.TabIndex = 51;
			this.lblPlanDesc.Text = "<plan n of m in project -name->";
			// 
			// lblPlanStatus
			// 
			this.lblPlanStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPlanStatus.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlanStatus.Location = new System.Drawing.Point(24, 406);
			this.lblPlanStatus.Name = "lblPlanStatus";
			this.lblPlanStatus.Size = new System.Drawing.Size(180, 19);
			this.lblPlanStatus.TabIndex = 48;
			this.lblPlanStatus.Text = "<status>";
			// 
			// lblPlanFailureReason
			// 
			this.lblPlanFailureReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPlanFailureReason.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblPlanFailureReason.Location = new System.Drawing.Point(24, 430);
			this.lblPlanFailureReason.Name = "lblPlanFailureReason";
			this.lblPlanFailureReason.Size = new System.Drawing.Size(400, 59);
			this.lblPlanFailureReason.TabIndex = 49;
			this.lblPlanFailureReason.Text = "<failure-reason>";
			// 
			// dtpNotAfter
			// 
			this.dtpNotAfter.Checked = false;
			this.dtpNotAfter.CustomFormat = "dd-MMM-yyyy UTC";
			this.dtpNotAfter.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtpNotAfter.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNotAfter.Location = new System.Drawing.Point(24, 297);
			this.dtpNotAfter.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpNotAfter.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpNotAfter.Name = "dtpNotAfter";
			this.dtpNotAfter.ShowCheckBox = true;
			this.dtpNotAfter.Size = new System.Drawing.Size(152, 23);
			this.dtpNotAfter.TabIndex = 21;
			this.dtpNotAfter.Value = ((System.DateTime)(resources.GetObject("dtpNotAfter.Value")));
			this.dtpNotAfter.ValueChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.dtpNotAfter.CheckedChanged += new System.EventHandler(this.dtpNotAfter_CheckedChanged);
			// 
			// dtpNotBefore
			// 
			this.dtpNotBefore.Checked = false;
			this.dtpNotBefore.CustomFormat = "dd-MMM-yyyy UTC";
			this.dtpNotBefore.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dtpNotBefore.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpNotBefore.Location = new System.Drawing.Point(24, 253);
			this.dtpNotBefore.MaxDate = new System.DateTime(9998, 12, 31, 0, 0, 0, 0);
			this.dtpNotBefore.MinDate = new System.DateTime(2000, 1, 1, 0, 0, 0, 0);
			this.dtpNotBefore.Name = "dtpNotBefore";
			this.dtpNotBefore.ShowCheckBox = true;
			this.dtpNotBefore.Size = new System.Drawing.Size(152, 23);
			this.dtpNotBefore.TabIndex = 20;
			this.dtpNotBefore.Value = ((System.DateTime)(resources.GetObject("dtpNotBefore.Value")));
			this.dtpNotBefore.ValueChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.dtpNotBefore.CheckedChanged += new System.EventHandler(this.dtpNotBefore_CheckedChanged);
			// 
			// label10
			// 
			this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label10.Location = new System.Drawing.Point(108, 115);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(398, 40);
			this.label10.TabIndex = 19;
			this.label10.Text = "Use your own priority levels. They will be normalized with respect to other users" +
				".";
			// 
			// txtPriority
			// 
			this.txtPriority.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPriority.Location = new System.Drawing.Point(24, 120);
			this.txtPriority.Name = "txtPriority";
			this.txtPriority.Size = new System.Drawing.Size(64, 25);
			this.txtPriority.TabIndex = 18;
			this.txtPriority.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtPriority.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// label9
			// 
			this.label9.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label9.Location = new System.Drawing.Point(24, 96);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(116, 19);
			this.label9.TabIndex = 17;
			this.label9.Text = "Priority:";
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(24, 277);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(152, 19);
			this.label8.TabIndex = 14;
			this.label8.Text = "Must run before:";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label7.Location = new System.Drawing.Point(24, 233);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(152, 19);
			this.label7.TabIndex = 12;
			this.label7.Text = "Must run after:";
			// 
			// txtPlanDesc
			// 
			this.txtPlanDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtPlanDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPlanDesc.Location = new System.Drawing.Point(24, 40);
			this.txtPlanDesc.Multiline = true;
			this.txtPlanDesc.Name = "txtPlanDesc";
			this.txtPlanDesc.Size = new System.Drawing.Size(482, 46);
			this.txtPlanDesc.TabIndex = 9;
			this.txtPlanDesc.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtPlanDesc.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateString255);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label4.Location = new System.Drawing.Point(24, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(152, 19);
			this.label4.TabIndex = 8;
			this.label4.Text = "Plan Description:";
			// 
			// tpObservation
			// 
			this.tpObservation.BackColor = System.Drawing.Color.LemonChiffon;
			this.tpObservation.Controls.Add(this.chkImmAftPrev);
			this.tpObservation.Controls.Add(this.txtSetCount);
			this.tpObservation.Controls.Add(this.label27);
			this.tpObservation.Controls.Add(this.txtPA);
			this.tpObservation.Controls.Add(this.label2);
			this.tpObservation.Controls.Add(this.txtTol);
			this.tpObservation.Controls.Add(this.txtTFP);
			this.tpObservation.Controls.Add(this.btnObsEditEph);
			this.tpObservation.Controls.Add(this.chkOrbitalTracking);
			this.tpObservation.Controls.Add(this.txtElements);
			this.tpObservation.Controls.Add(this.txtPlanet);
			this.tpObservation.Controls.Add(this.rbPlanet);
			this.tpObservation.Controls.Add(this.rbElements);
			this.tpObservation.Controls.Add(this.rbCoordinates);
			this.tpObservation.Controls.Add(this.lblDec);
			this.tpObservation.Controls.Add(this.cbSkyCondition);
			this.tpObservation.Controls.Add(this.lblConstType1);
			this.tpObservation.Controls.Add(this.lblConstType2);
			this.tpObservation.Controls.Add(this.lblObsDesc);
			this.tpObservation.Controls.Add(this.lblObsStatus);
			this.tpObservation.Controls.Add(this.lblObsFailureReason);
			this.tpObservation.Controls.Add(this.chkAutoFocus);
			this.tpObservation.Controls.Add(this.label5);
			this.tpObservation.Controls.Add(this.lblConstraint1);
			this.tpObservation.Controls.Add(this.lblConstraint2);
			this.tpObservation.Controls.Add(this.txtConstraint2);
			this.tpObservation.Controls.Add(this.txtConstraint1);
			this.tpObservation.Controls.Add(this.clbConstraints);
			this.tpObservation.Controls.Add(this.btnSaveObs);
			this.tpObservation.Controls.Add(this.lblTol);
			this.tpObservation.Controls.Add(this.lblTFP);
			this.tpObservation.Controls.Add(this.txtDec);
			this.tpObservation.Controls.Add(this.txtRA);
			this.tpObservation.Controls.Add(this.txtObsDesc);
			this.tpObservation.Controls.Add(this.label11);
			this.tpObservation.Controls.Add(this.lblRA);
			this.tpObservation.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpObservation.Location = new System.Drawing.Point(4, 24);
			this.tpObservation.Name = "tpObservation";
			this.tpObservation.Size = new System.Drawing.Size(530, 509);
			this.tpObservation.TabIndex = 3;
			this.tpObservation.Text = "Observation";
			// 
			// chkImmAftPrev
			// 
			this.chkImmAftPrev.AutoSize = true;
			this.chkImmAftPrev.Location = new System.Drawing.Point(293, 182);
			this.chkImmAftPrev.Name = "chkImmAftPrev";
			this.chkImmAftPrev.Size = new System.Drawing.Size(222, 24);
			this.chkImmAftPrev.TabIndex = 65;
			this.chkImmAftPrev.Text = "Immediately After Previous";
			this.chkImmAftPrev.UseVisualStyleBackColor = true;
			this.chkImmAftPrev.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// txtSetCount
			// 
			this.txtSetCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSetCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSetCount.Location = new System.Drawing.Point(456, 136);
			this.txtSetCount.Name = "txtSetCount";
			this.txtSetCount.Size = new System.Drawing.Size(50, 25);
			this.txtSetCount.TabIndex = 64;
			this.txtSetCount.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtSetCount.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// label27
			// 
			this.label27.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label27.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label27.Location = new System.Drawing.Point(346, 138);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(112, 19);
			this.label27.TabIndex = 63;
			this.label27.Text = "Repeat Count:";
			// 
			// txtPA
			// 
			this.txtPA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtPA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPA.Location = new System.Drawing.Point(456, 100);
			this.txtPA.Name = "txtPA";
			this.txtPA.Size = new System.Drawing.Size(50, 25);
			this.txtPA.TabIndex = 62;
			this.txtPA.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtPA.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// label2
			// 
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label2.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.Location = new System.Drawing.Point(343, 102);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(114, 19);
			this.label2.TabIndex = 61;
			this.label2.Text = "Position Angle:";
			// 
			// txtTol
			// 
			this.txtTol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTol.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTol.Location = new System.Drawing.Point(456, 247);
			this.txtTol.Name = "txtTol";
			this.txtTol.Size = new System.Drawing.Size(50, 25);
			this.txtTol.TabIndex = 24;
			this.txtTol.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtTol.Validating += new System.ComponentModel.CancelEventHandler(this.txtTol_Validate);
			// 
			// txtTFP
			// 
			this.txtTFP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.txtTFP.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTFP.Location = new System.Drawing.Point(456, 212);
			this.txtTFP.Name = "txtTFP";
			this.txtTFP.Size = new System.Drawing.Size(50, 25);
			this.txtTFP.TabIndex = 22;
			this.txtTFP.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtTFP.Validating += new System.ComponentModel.CancelEventHandler(this.txtTFP_Validate);
			// 
			// btnObsEditEph
			// 
			this.btnObsEditEph.BackColor = System.Drawing.SystemColors.Control;
			this.btnObsEditEph.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnObsEditEph.Location = new System.Drawing.Point(140, 100);
			this.btnObsEditEph.Name = "btnObsEditEph";
			this.btnObsEditEph.Size = new System.Drawing.Size(120, 24);
			this.btnObsEditEph.TabIndex = 60;
			this.btnObsEditEph.Text = "Enter/Edit...";
			this.btnObsEditEph.UseVisualStyleBackColor = false;
			this.btnObsEditEph.Click += new System.EventHandler(this.btnObsEditEph_Click);
			// 
			// chkOrbitalTracking
			// 
			this.chkOrbitalTracking.Location = new System.Drawing.Point(140, 136);
			this.chkOrbitalTracking.Name = "chkOrbitalTracking";
			this.chkOrbitalTracking.Size = new System.Drawing.Size(144, 24);
			this.chkOrbitalTracking.TabIndex = 59;
			this.chkOrbitalTracking.Text = "Orbital Tracking";
			this.chkOrbitalTracking.Visible = false;
			this.chkOrbitalTracking.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// txtElements
			// 
			this.txtElements.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtElements.Location = new System.Drawing.Point(139, 100);
			this.txtElements.Name = "txtElements";
			this.txtElements.Size = new System.Drawing.Size(161, 25);
			this.txtElements.TabIndex = 58;
			this.txtElements.Visible = false;
			this.txtElements.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// txtPlanet
			// 
			this.txtPlanet.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPlanet.Location = new System.Drawing.Point(140, 100);
			this.txtPlanet.Name = "txtPlanet";
			this.txtPlanet.Size = new System.Drawing.Size(125, 25);
			this.txtPlanet.TabIndex = 56;
			this.txtPlanet.Visible = false;
			this.txtPlanet.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// lblDec
			// 
			this.lblDec.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblDec.Location = new System.Drawing.Point(136, 138);
			this.lblDec.Name = "lblDec";
			this.lblDec.Size = new System.Drawing.Size(40, 19);
			this.lblDec.TabIndex = 52;
			this.lblDec.Text = "Dec:";
			this.lblDec.Visible = false;
			// 
			// cbSkyCondition
			// 
			this.cbSkyCondition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSkyCondition.Location = new System.Drawing.Point(176, 305);
			this.cbSkyCondition.Name = "cbSkyCondition";
			this.cbSkyCondition.Size = new System.Drawing.Size(88, 28);
			this.cbSkyCondition.TabIndex = 50;
			this.cbSkyCondition.Visible = false;
			this.cbSkyCondition.SelectedValueChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// lblConstType1
			// 
			this.lblConstType1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConstType1.Location = new System.Drawing.Point(176, 334);
			this.lblConstType1.Name = "lblConstType1";
			this.lblConstType1.Size = new System.Drawing.Size(88, 19);
			this.lblConstType1.TabIndex = 49;
			this.lblConstType1.Text = "<const-1-u>";
			this.lblConstType1.Visible = false;
			// 
			// lblConstType2
			// 
			this.lblConstType2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConstType2.Location = new System.Drawing.Point(271, 334);
			this.lblConstType2.Name = "lblConstType2";
			this.lblConstType2.Size = new System.Drawing.Size(84, 19);
			this.lblConstType2.TabIndex = 48;
			this.lblConstType2.Text = "<const-2-u>";
			this.lblConstType2.Visible = false;
			// 
			// lblObsDesc
			// 
			this.lblObsDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblObsDesc.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblObsDesc.Location = new System.Drawing.Point(24, 382);
			this.lblObsDesc.Name = "lblObsDesc";
			this.lblObsDesc.Size = new System.Drawing.Size(480, 19);
			this.lblObsDesc.TabIndex = 47;
			this.lblObsDesc.Text = "<observation n of m in plan -name->";
			// 
			// lblObsStatus
			// 
			this.lblObsStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblObsStatus.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblObsStatus.Location = new System.Drawing.Point(24, 406);
			this.lblObsStatus.Name = "lblObsStatus";
			this.lblObsStatus.Size = new System.Drawing.Size(260, 19);
			this.lblObsStatus.TabIndex = 44;
			this.lblObsStatus.Text = "<status>";
			// 
			// lblObsFailureReason
			// 
			this.lblObsFailureReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblObsFailureReason.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblObsFailureReason.Location = new System.Drawing.Point(24, 430);
			this.lblObsFailureReason.Name = "lblObsFailureReason";
			this.lblObsFailureReason.Size = new System.Drawing.Size(400, 59);
			this.lblObsFailureReason.TabIndex = 45;
			this.lblObsFailureReason.Text = "<failure-reason>";
			// 
			// chkAutoFocus
			// 
			this.chkAutoFocus.Location = new System.Drawing.Point(24, 182);
			this.chkAutoFocus.Name = "chkAutoFocus";
			this.chkAutoFocus.Size = new System.Drawing.Size(237, 24);
			this.chkAutoFocus.TabIndex = 43;
			this.chkAutoFocus.Text = "Auto-Focus Before Observing";
			this.chkAutoFocus.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label5.Location = new System.Drawing.Point(24, 243);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(108, 19);
			this.label5.TabIndex = 41;
			this.label5.Text = "Constraints:";
			// 
			// lblConstraint1
			// 
			this.lblConstraint1.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConstraint1.Location = new System.Drawing.Point(176, 285);
			this.lblConstraint1.Name = "lblConstraint1";
			this.lblConstraint1.Size = new System.Drawing.Size(88, 19);
			this.lblConstraint1.TabIndex = 40;
			this.lblConstraint1.Text = "<const-1>";
			this.lblConstraint1.Visible = false;
			// 
			// lblConstraint2
			// 
			this.lblConstraint2.Font = new System.Drawing.Font("Trebuchet MS", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblConstraint2.Location = new System.Drawing.Point(271, 285);
			this.lblConstraint2.Name = "lblConstraint2";
			this.lblConstraint2.Size = new System.Drawing.Size(88, 19);
			this.lblConstraint2.TabIndex = 39;
			this.lblConstraint2.Text = "<const-2>";
			this.lblConstraint2.Visible = false;
			// 
			// txtConstraint2
			// 
			this.txtConstraint2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtConstraint2.Location = new System.Drawing.Point(271, 306);
			this.txtConstraint2.Name = "txtConstraint2";
			this.txtConstraint2.Size = new System.Drawing.Size(84, 25);
			this.txtConstraint2.TabIndex = 38;
			this.txtConstraint2.Visible = false;
			this.txtConstraint2.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// txtConstraint1
			// 
			this.txtConstraint1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtConstraint1.Location = new System.Drawing.Point(177, 306);
			this.txtConstraint1.Name = "txtConstraint1";
			this.txtConstraint1.Size = new System.Drawing.Size(84, 25);
			this.txtConstraint1.TabIndex = 37;
			this.txtConstraint1.Visible = false;
			this.txtConstraint1.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// clbConstraints
			// 
			this.clbConstraints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.clbConstraints.IntegralHeight = false;
			this.clbConstraints.Location = new System.Drawing.Point(24, 266);
			this.clbConstraints.Name = "clbConstraints";
			this.clbConstraints.Size = new System.Drawing.Size(144, 104);
			this.clbConstraints.Sorted = true;
			this.clbConstraints.TabIndex = 36;
			this.clbConstraints.UseTabStops = false;
			this.clbConstraints.SelectedIndexChanged += new System.EventHandler(this.clbConstraints_SelectedIndexChanged);
			this.clbConstraints.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.clbConstraints_ItemCheck);
			// 
			// btnSaveObs
			// 
			this.btnSaveObs.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveObs.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveObs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveObs.Location = new System.Drawing.Point(430, 463);
			this.btnSaveObs.Name = "btnSaveObs";
			this.btnSaveObs.Size = new System.Drawing.Size(80, 28);
			this.btnSaveObs.TabIndex = 25;
			this.btnSaveObs.Text = "Save";
			this.btnSaveObs.UseVisualStyleBackColor = false;
			this.btnSaveObs.Click += new System.EventHandler(this.btnSaveObs_Click);
			// 
			// lblTol
			// 
			this.lblTol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTol.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTol.Location = new System.Drawing.Point(322, 249);
			this.lblTol.Name = "lblTol";
			this.lblTol.Size = new System.Drawing.Size(136, 19);
			this.lblTol.TabIndex = 23;
			this.lblTol.Text = "Time Spacing Tol:";
			// 
			// lblTFP
			// 
			this.lblTFP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.lblTFP.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTFP.Location = new System.Drawing.Point(301, 213);
			this.lblTFP.Name = "lblTFP";
			this.lblTFP.Size = new System.Drawing.Size(157, 19);
			this.lblTFP.TabIndex = 21;
			this.lblTFP.Text = "Time From Previous:";
			// 
			// txtDec
			// 
			this.txtDec.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDec.Decimals = ((System.Int16)(2));
			this.txtDec.Location = new System.Drawing.Point(176, 136);
			this.txtDec.Name = "txtDec";
			this.txtDec.Size = new System.Drawing.Size(132, 25);
			this.txtDec.TabIndex = 20;
			this.txtDec.Visible = false;
			this.txtDec.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtDec.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// txtRA
			// 
			this.txtRA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRA.Decimals = ((System.Int16)(3));
			this.txtRA.Location = new System.Drawing.Point(176, 100);
			this.txtRA.Name = "txtRA";
			this.txtRA.Size = new System.Drawing.Size(108, 25);
			this.txtRA.TabIndex = 18;
			this.txtRA.Visible = false;
			this.txtRA.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtRA.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// txtObsDesc
			// 
			this.txtObsDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtObsDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtObsDesc.Location = new System.Drawing.Point(24, 40);
			this.txtObsDesc.Multiline = true;
			this.txtObsDesc.Name = "txtObsDesc";
			this.txtObsDesc.Size = new System.Drawing.Size(482, 46);
			this.txtObsDesc.TabIndex = 13;
			this.txtObsDesc.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtObsDesc.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateString255);
			// 
			// label11
			// 
			this.label11.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label11.Location = new System.Drawing.Point(24, 16);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(200, 19);
			this.label11.TabIndex = 12;
			this.label11.Text = "Observation Description:";
			// 
			// lblRA
			// 
			this.lblRA.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRA.Location = new System.Drawing.Point(144, 102);
			this.lblRA.Name = "lblRA";
			this.lblRA.Size = new System.Drawing.Size(32, 19);
			this.lblRA.TabIndex = 51;
			this.lblRA.Text = "RA:";
			this.lblRA.Visible = false;
			// 
			// tpImage
			// 
			this.tpImage.BackColor = System.Drawing.Color.LemonChiffon;
			this.tpImage.Controls.Add(this.label19);
			this.tpImage.Controls.Add(this.txtImageDir);
			this.tpImage.Controls.Add(this.hypBrowse);
			this.tpImage.Controls.Add(this.label26);
			this.tpImage.Controls.Add(this.txtDither);
			this.tpImage.Controls.Add(this.groupBox1);
			this.tpImage.Controls.Add(this.label15);
			this.tpImage.Controls.Add(this.txtBinning);
			this.tpImage.Controls.Add(this.lblImageDesc);
			this.tpImage.Controls.Add(this.lblImageStatus);
			this.tpImage.Controls.Add(this.lblImageFailureReason);
			this.tpImage.Controls.Add(this.chkDarkFrame);
			this.tpImage.Controls.Add(this.chkAutoStack);
			this.tpImage.Controls.Add(this.label1);
			this.tpImage.Controls.Add(this.txtRepeatCount);
			this.tpImage.Controls.Add(this.btnSaveImage);
			this.tpImage.Controls.Add(this.txtExposure);
			this.tpImage.Controls.Add(this.label21);
			this.tpImage.Controls.Add(this.txtFilter);
			this.tpImage.Controls.Add(this.label22);
			this.tpImage.Controls.Add(this.txtImageDesc);
			this.tpImage.Controls.Add(this.label13);
			this.tpImage.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpImage.Location = new System.Drawing.Point(4, 24);
			this.tpImage.Name = "tpImage";
			this.tpImage.Size = new System.Drawing.Size(530, 509);
			this.tpImage.TabIndex = 4;
			this.tpImage.Text = "ImageSet";
			// 
			// label19
			// 
			this.label19.Font = new System.Drawing.Font("Trebuchet MS", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label19.Location = new System.Drawing.Point(194, 259);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(151, 22);
			this.label19.TabIndex = 43;
			this.label19.Text = "(0 to disable, -1 for auto)";
			// 
			// label26
			// 
			this.label26.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label26.Location = new System.Drawing.Point(24, 256);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(124, 19);
			this.label26.TabIndex = 40;
			this.label26.Text = "Dither (pixels):";
			// 
			// txtDither
			// 
			this.txtDither.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtDither.Location = new System.Drawing.Point(152, 256);
			this.txtDither.Name = "txtDither";
			this.txtDither.Size = new System.Drawing.Size(36, 25);
			this.txtDither.TabIndex = 39;
			this.txtDither.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtDither.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNonBlank);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.chkBias);
			this.groupBox1.Controls.Add(this.chkHotPix);
			this.groupBox1.Controls.Add(this.chkFlat);
			this.groupBox1.Controls.Add(this.chkDark);
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.groupBox1.Location = new System.Drawing.Point(350, 149);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(156, 132);
			this.groupBox1.TabIndex = 38;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Calibration";
			// 
			// chkBias
			// 
			this.chkBias.Location = new System.Drawing.Point(16, 24);
			this.chkBias.Name = "chkBias";
			this.chkBias.Size = new System.Drawing.Size(124, 24);
			this.chkBias.TabIndex = 33;
			this.chkBias.Text = "Bias/Zero";
			this.chkBias.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// chkHotPix
			// 
			this.chkHotPix.Location = new System.Drawing.Point(16, 96);
			this.chkHotPix.Name = "chkHotPix";
			this.chkHotPix.Size = new System.Drawing.Size(124, 24);
			this.chkHotPix.TabIndex = 32;
			this.chkHotPix.Text = "Hot Pixels";
			this.chkHotPix.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// chkFlat
			// 
			this.chkFlat.Location = new System.Drawing.Point(16, 72);
			this.chkFlat.Name = "chkFlat";
			this.chkFlat.Size = new System.Drawing.Size(124, 24);
			this.chkFlat.TabIndex = 31;
			this.chkFlat.Text = "Flat Field";
			this.chkFlat.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// chkDark
			// 
			this.chkDark.Location = new System.Drawing.Point(16, 48);
			this.chkDark.Name = "chkDark";
			this.chkDark.Size = new System.Drawing.Size(128, 24);
			this.chkDark.TabIndex = 30;
			this.chkDark.Text = "Dark Subtract";
			this.chkDark.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label15
			// 
			this.label15.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label15.Location = new System.Drawing.Point(24, 180);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(116, 19);
			this.label15.TabIndex = 37;
			this.label15.Text = "Binning:";
			// 
			// txtBinning
			// 
			this.txtBinning.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtBinning.Location = new System.Drawing.Point(152, 180);
			this.txtBinning.Name = "txtBinning";
			this.txtBinning.Size = new System.Drawing.Size(36, 25);
			this.txtBinning.TabIndex = 36;
			this.txtBinning.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtBinning.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNumericNonZero);
			// 
			// lblImageDesc
			// 
			this.lblImageDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblImageDesc.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblImageDesc.Location = new System.Drawing.Point(24, 382);
			this.lblImageDesc.Name = "lblImageDesc";
			this.lblImageDesc.Size = new System.Drawing.Size(480, 19);
			this.lblImageDesc.TabIndex = 35;
			this.lblImageDesc.Text = "<image n of m in observation -name->";
			// 
			// lblImageStatus
			// 
			this.lblImageStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblImageStatus.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblImageStatus.Location = new System.Drawing.Point(24, 406);
			this.lblImageStatus.Name = "lblImageStatus";
			this.lblImageStatus.Size = new System.Drawing.Size(328, 19);
			this.lblImageStatus.TabIndex = 32;
			this.lblImageStatus.Text = "<status>";
			// 
			// lblImageFailureReason
			// 
			this.lblImageFailureReason.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblImageFailureReason.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblImageFailureReason.Location = new System.Drawing.Point(24, 430);
			this.lblImageFailureReason.Name = "lblImageFailureReason";
			this.lblImageFailureReason.Size = new System.Drawing.Size(400, 59);
			this.lblImageFailureReason.TabIndex = 33;
			this.lblImageFailureReason.Text = "<failure-reason>";
			// 
			// chkDarkFrame
			// 
			this.chkDarkFrame.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkDarkFrame.Location = new System.Drawing.Point(366, 120);
			this.chkDarkFrame.Name = "chkDarkFrame";
			this.chkDarkFrame.Size = new System.Drawing.Size(120, 24);
			this.chkDarkFrame.TabIndex = 31;
			this.chkDarkFrame.Text = "Dark Frames";
			this.chkDarkFrame.Visible = false;
			this.chkDarkFrame.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// chkAutoStack
			// 
			this.chkAutoStack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkAutoStack.Location = new System.Drawing.Point(366, 96);
			this.chkAutoStack.Name = "chkAutoStack";
			this.chkAutoStack.Size = new System.Drawing.Size(120, 24);
			this.chkAutoStack.TabIndex = 29;
			this.chkAutoStack.Text = "Auto-Stack";
			this.chkAutoStack.CheckedChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(24, 220);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 19);
			this.label1.TabIndex = 28;
			this.label1.Text = "Repeat count:";
			// 
			// txtRepeatCount
			// 
			this.txtRepeatCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRepeatCount.Location = new System.Drawing.Point(152, 218);
			this.txtRepeatCount.Name = "txtRepeatCount";
			this.txtRepeatCount.Size = new System.Drawing.Size(36, 25);
			this.txtRepeatCount.TabIndex = 27;
			this.txtRepeatCount.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtRepeatCount.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNumericNonZero);
			// 
			// btnSaveImage
			// 
			this.btnSaveImage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveImage.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveImage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveImage.Location = new System.Drawing.Point(430, 463);
			this.btnSaveImage.Name = "btnSaveImage";
			this.btnSaveImage.Size = new System.Drawing.Size(80, 28);
			this.btnSaveImage.TabIndex = 26;
			this.btnSaveImage.Text = "Save";
			this.btnSaveImage.UseVisualStyleBackColor = false;
			this.btnSaveImage.Click += new System.EventHandler(this.btnSaveImage_Click);
			// 
			// txtExposure
			// 
			this.txtExposure.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtExposure.Location = new System.Drawing.Point(152, 140);
			this.txtExposure.Name = "txtExposure";
			this.txtExposure.Size = new System.Drawing.Size(88, 25);
			this.txtExposure.TabIndex = 24;
			this.txtExposure.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtExposure.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateNumericNonZero);
			// 
			// label21
			// 
			this.label21.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label21.Location = new System.Drawing.Point(24, 138);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(124, 19);
			this.label21.TabIndex = 23;
			this.label21.Text = "Exposure (sec):";
			// 
			// txtFilter
			// 
			this.txtFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtFilter.Location = new System.Drawing.Point(152, 100);
			this.txtFilter.Name = "txtFilter";
			this.txtFilter.Size = new System.Drawing.Size(88, 25);
			this.txtFilter.TabIndex = 22;
			this.txtFilter.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label22
			// 
			this.label22.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label22.Location = new System.Drawing.Point(24, 104);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(96, 19);
			this.label22.TabIndex = 21;
			this.label22.Text = "Filter:";
			// 
			// txtImageDesc
			// 
			this.txtImageDesc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtImageDesc.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtImageDesc.Location = new System.Drawing.Point(24, 40);
			this.txtImageDesc.Multiline = true;
			this.txtImageDesc.Name = "txtImageDesc";
			this.txtImageDesc.Size = new System.Drawing.Size(482, 46);
			this.txtImageDesc.TabIndex = 17;
			this.txtImageDesc.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			this.txtImageDesc.Validating += new System.ComponentModel.CancelEventHandler(this.MainForm_ValidateString255);
			// 
			// label13
			// 
			this.label13.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label13.Location = new System.Drawing.Point(24, 16);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(184, 19);
			this.label13.TabIndex = 16;
			this.label13.Text = "ImageSet Description:";
			// 
			// tpUser
			// 
			this.tpUser.BackColor = System.Drawing.Color.LemonChiffon;
			this.tpUser.Controls.Add(this.btnSaveUser);
			this.tpUser.Controls.Add(this.txtEmail);
			this.tpUser.Controls.Add(this.label12);
			this.tpUser.Controls.Add(this.txtOrganization);
			this.tpUser.Controls.Add(this.label6);
			this.tpUser.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tpUser.Location = new System.Drawing.Point(4, 24);
			this.tpUser.Name = "tpUser";
			this.tpUser.Size = new System.Drawing.Size(530, 509);
			this.tpUser.TabIndex = 5;
			this.tpUser.Text = "Observer";
			// 
			// btnSaveUser
			// 
			this.btnSaveUser.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSaveUser.BackColor = System.Drawing.SystemColors.Control;
			this.btnSaveUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveUser.Location = new System.Drawing.Point(430, 463);
			this.btnSaveUser.Name = "btnSaveUser";
			this.btnSaveUser.Size = new System.Drawing.Size(80, 28);
			this.btnSaveUser.TabIndex = 27;
			this.btnSaveUser.Text = "Save";
			this.btnSaveUser.UseVisualStyleBackColor = false;
			this.btnSaveUser.Click += new System.EventHandler(this.btnSaveUser_Click);
			// 
			// txtEmail
			// 
			this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtEmail.Location = new System.Drawing.Point(24, 100);
			this.txtEmail.Name = "txtEmail";
			this.txtEmail.Size = new System.Drawing.Size(482, 25);
			this.txtEmail.TabIndex = 17;
			this.txtEmail.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label12
			// 
			this.label12.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label12.Location = new System.Drawing.Point(24, 76);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(200, 19);
			this.label12.TabIndex = 16;
			this.label12.Text = "Email Address:";
			// 
			// txtOrganization
			// 
			this.txtOrganization.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right));
			this.txtOrganization.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtOrganization.Location = new System.Drawing.Point(24, 40);
			this.txtOrganization.Name = "txtOrganization";
			this.txtOrganization.Size = new System.Drawing.Size(482, 25);
			this.txtOrganization.TabIndex = 15;
			this.txtOrganization.TextChanged += new System.EventHandler(this.MainForm_FieldChanged);
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Trebuchet MS", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.Location = new System.Drawing.Point(24, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(200, 19);
			this.label6.TabIndex = 14;
			this.label6.Text = "Organization:";
			// 
			// blockerBar1
			// 
			this.blockerBar1.BackColor = System.Drawing.SystemColors.Control;
			this.blockerBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.blockerBar1.Location = new System.Drawing.Point(234, 0);
			this.blockerBar1.Name = "blockerBar1";
			this.blockerBar1.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
			this.blockerBar1.Size = new System.Drawing.Size(538, 35);
			this.blockerBar1.TabIndex = 6;
			this.blockerBar1.Title = "ACP Scheduler";
			this.blockerBar1.TitleBackgroundColor = System.Drawing.SystemColors.Control;
			this.blockerBar1.TitleColor = System.Drawing.SystemColors.ControlText;
			this.blockerBar1.TitleImage = null;
			// 
			// gpUserPanel
			// 
			this.gpUserPanel.BackColor = System.Drawing.SystemColors.Window;
			this.gpUserPanel.ColorLeft = System.Drawing.SystemColors.ControlLight;
			this.gpUserPanel.ColorRight = System.Drawing.SystemColors.ControlLight;
			this.gpUserPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.gpUserPanel.DownImage = ((System.Drawing.Image)(resources.GetObject("gpUserPanel.DownImage")));
			this.gpUserPanel.HotTrack = true;
			this.gpUserPanel.HotTrackColor = System.Drawing.SystemColors.HotTrack;
			this.gpUserPanel.ImageList = null;
			this.gpUserPanel.LabelMaxLenght = 32767;
			this.gpUserPanel.Location = new System.Drawing.Point(0, 0);
			this.gpUserPanel.Name = "gpUserPanel";
			this.gpUserPanel.SelectedIndex = -1;
			this.gpUserPanel.SelectedTab = null;
			this.gpUserPanel.Size = new System.Drawing.Size(230, 537);
			this.gpUserPanel.TabHeight = 20;
			this.gpUserPanel.TabIndex = 7;
			this.gpUserPanel.TabPages = userTabPages;
			this.gpUserPanel.TransparentColor = System.Drawing.Color.Magenta;
			this.gpUserPanel.UpImage = ((System.Drawing.Image)(resources.GetObject("gpUserPanel.UpImage")));
			this.gpUserPanel.TabPageMouseDown += new System.Windows.Forms.MouseEventHandler(this.gpUserPanel_TabPageMouseDown);
			this.gpUserPanel.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.gpUserPanel_AfterLabelEdit);
			this.gpUserPanel.SelectedIndexChanged += new System.EventHandler(this.gpUserPanel_SelectedIndexChanged);
			// 
			// mnuUser
			// 
			this.mnuUser.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuAddNewProject,
			this.mnuImportProject,
			this.mnuSep3,
			this.mnuRenameUser,
			this.mnuExportUserProjects,
			this.menuItem3,
			this.mnuAddNewUser,
			this.mnuDeleteUser});
			// 
			// mnuAddNewProject
			// 
			this.mnuAddNewProject.Index = 0;
			this.mnuAddNewProject.Text = "Add New Project...";
			this.mnuAddNewProject.Click += new System.EventHandler(this.mnuAddNewProject_Click);
			// 
			// mnuImportProject
			// 
			this.mnuImportProject.Index = 1;
			this.mnuImportProject.Text = "Import Project...";
			this.mnuImportProject.Click += new System.EventHandler(this.mnuImportProject_Click);
			// 
			// mnuSep3
			// 
			this.mnuSep3.Index = 2;
			this.mnuSep3.Text = "-";
			// 
			// mnuRenameUser
			// 
			this.mnuRenameUser.Index = 3;
			this.mnuRenameUser.Text = "Rename Observer...";
			this.mnuRenameUser.Click += new System.EventHandler(this.mnuRenameUser_Click);
			// 
			// mnuExportUserProjects
			// 
			this.mnuExportUserProjects.Index = 4;
			this.mnuExportUserProjects.Text = "Export Projects...";
			this.mnuExportUserProjects.Click += new System.EventHandler(this.mnuExportUserProjects_Click);
			// 
			// menuItem3
			// 
			this.menuItem3.Index = 5;
			this.menuItem3.Text = "-";
			// 
			// mnuAddNewUser
			// 
			this.mnuAddNewUser.Index = 6;
			this.mnuAddNewUser.Text = "Add New Observer...";
			this.mnuAddNewUser.Click += new System.EventHandler(this.mnuAddNewUser_Click);
			// 
			// mnuDeleteUser
			// 
			this.mnuDeleteUser.Index = 7;
			this.mnuDeleteUser.Text = "Delete Observer";
			this.mnuDeleteUser.Click += new System.EventHandler(this.mnuDeleteUser_Click);
			// 
			// refreshTimer
			// 
			this.refreshTimer.Interval = 1000;
			this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
			// 
			// ofnImportRTML
			// 
			this.ofnImportRTML.DefaultExt = "rtml";
			this.ofnImportRTML.Filter = "RTML documents (*.rtml)|*.rtml|All Documents (*.*)|*.*";
			this.ofnImportRTML.ReadOnlyChecked = true;
			this.ofnImportRTML.ShowHelp = true;
			this.ofnImportRTML.ShowReadOnly = true;
			this.ofnImportRTML.Title = "Select RTML Request File";
			// 
			// mnuProject
			// 
			this.mnuProject.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuAddNewPlan,
			this.mnuImportPlan,
			this.menuItem5,
			this.mnuExpandAllProject,
			this.mnuRenameProject,
			this.mnuExportProject,
			this.mnuProjectFolder,
			this.menuItem4,
			this.mnuDisableProject,
			this.mnuResubmitProject,
			this.mnuDeleteProject});
			// 
			// mnuAddNewPlan
			// 
			this.mnuAddNewPlan.Index = 0;
			this.mnuAddNewPlan.Text = "Add New Plan";
			this.mnuAddNewPlan.Click += new System.EventHandler(this.mnuAddNew_Click);
			// 
			// mnuImportPlan
			// 
			this.mnuImportPlan.Index = 1;
			this.mnuImportPlan.Text = "Import Plan...";
			this.mnuImportPlan.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// menuItem5
			// 
			this.menuItem5.Index = 2;
			this.menuItem5.Text = "-";
			// 
			// mnuExpandAllProject
			// 
			this.mnuExpandAllProject.Index = 3;
			this.mnuExpandAllProject.Text = "Expand All";
			this.mnuExpandAllProject.Click += new System.EventHandler(this.mnuExpandAll_Click);
			// 
			// mnuRenameProject
			// 
			this.mnuRenameProject.Index = 4;
			this.mnuRenameProject.Text = "Rename Project";
			this.mnuRenameProject.Click += new System.EventHandler(this.mnuRename_Click);
			// 
			// mnuExportProject
			// 
			this.mnuExportProject.Index = 5;
			this.mnuExportProject.Text = "Export Project...";
			this.mnuExportProject.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// mnuProjectFolder
			// 
			this.mnuProjectFolder.Index = 6;
			this.mnuProjectFolder.Text = "Folder for ImageSets...";
			this.mnuProjectFolder.Click += new System.EventHandler(this.mnuProjectFolder_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 7;
			this.menuItem4.Text = "-";
			// 
			// mnuDisableProject
			// 
			this.mnuDisableProject.Index = 8;
			this.mnuDisableProject.Text = "Disable Project";
			this.mnuDisableProject.Click += new System.EventHandler(this.mnuDisableProject_Click);
			// 
			// mnuResubmitProject
			// 
			this.mnuResubmitProject.Index = 9;
			this.mnuResubmitProject.Text = "Resubmit Project";
			this.mnuResubmitProject.Click += new System.EventHandler(this.mnuResubmit_Click);
			// 
			// mnuDeleteProject
			// 
			this.mnuDeleteProject.Index = 10;
			this.mnuDeleteProject.Text = "Delete Project";
			this.mnuDeleteProject.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// mnuObservation
			// 
			this.mnuObservation.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.mnuAddNewImageSet,
			this.mnuImportImage,
			this.menuItem7,
			this.mnuExpandAllObservation,
			this.mnuRenameObservation,
			this.mnuExportObs,
			this.mnuObservationFolder,
			this.menuItem13,
			this.mnuDeleteObservation});
			// 
			// mnuAddNewImageSet
			// 
			this.mnuAddNewImageSet.Index = 0;
			this.mnuAddNewImageSet.Text = "Add New ImageSet";
			this.mnuAddNewImageSet.Click += new System.EventHandler(this.mnuAddNew_Click);
			// 
			// mnuImportImage
			// 
			this.mnuImportImage.Index = 1;
			this.mnuImportImage.Text = "Import ImageSet...";
			this.mnuImportImage.Click += new System.EventHandler(this.mnuImport_Click);
			// 
			// menuItem7
			// 
			this.menuItem7.Index = 2;
			this.menuItem7.Text = "-";
			// 
			// mnuExpandAllObservation
			// 
			this.mnuExpandAllObservation.Index = 3;
			this.mnuExpandAllObservation.Text = "Expand All";
			this.mnuExpandAllObservation.Click += new System.EventHandler(this.mnuExpandAll_Click);
			// 
			// mnuRenameObservation
			// 
			this.mnuRenameObservation.Index = 4;
			this.mnuRenameObservation.Text = "Rename Observation";
			this.mnuRenameObservation.Click += new System.EventHandler(this.mnuRename_Click);
			// 
			// mnuExportObs
			// 
			this.mnuExportObs.Index = 5;
			this.mnuExportObs.Text = "Export Observation...";
			this.mnuExportObs.Click += new System.EventHandler(this.mnuExport_Click);
			// 
			// mnuObservationFolder
			// 
			this.mnuObservationFolder.Index = 6;
			this.mnuObservationFolder.Text = "Folder for ImageSets...";
			this.mnuObservationFolder.Click += new System.EventHandler(this.mnuObservationFolder_Click);
			// 
			// menuItem13
			// 
			this.menuItem13.Index = 7;
			this.menuItem13.Text = "-";
			// 
			// mnuDeleteObservation
			// 
			this.mnuDeleteObservation.Index = 8;
			this.mnuDeleteObservation.Text = "Delete Observation";
			this.mnuDeleteObservation.Click += new System.EventHandler(this.mnuDelete_Click);
			// 
			// ofnExport
			// 
			this.ofnExport.DefaultExt = "xml";
			this.ofnExport.Filter = "XML documents (*.xml)|*.xml|All Documents (*.*)|*.*";
			this.ofnExport.ShowHelp = true;
			this.ofnExport.Title = "Specify the XML export file to be created";
			// 
			// ofnImport
			// 
			this.ofnImport.DefaultExt = "xml";
			this.ofnImport.Filter = "XML documents (*.xml)|*.xml|All Documents (*.*)|*.*";
			this.ofnImport.ReadOnlyChecked = true;
			this.ofnImport.ShowHelp = true;
			this.ofnImport.ShowReadOnly = true;
			this.ofnImport.Title = "Select exported XML data file";
			// 
			// BrowserForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(772, 559);
			this.Controls.Add(this.blockerBar1);
			this.Controls.Add(this.tabBrowse);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.tvDB);
			this.Controls.Add(this.gpUserPanel);
			this.Controls.Add(this.statusBar);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mnuMain;
			this.Name = "BrowserForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ACP Schedule Browser";
			((System.ComponentModel.ISupportInitialize)(this.picSplash)).EndInit();
			this.tabBrowse.ResumeLayout(false);
			this.tpSplash.ResumeLayout(false);
			this.tpSplash.PerformLayout();
			this.tpProject.ResumeLayout(false);
			this.tpProject.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tpPlan.ResumeLayout(false);
			this.tpPlan.PerformLayout();
			this.tpObservation.ResumeLayout(false);
			this.tpObservation.PerformLayout();
			this.tpImage.ResumeLayout(false);
			this.tpImage.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.tpUser.ResumeLayout(false);
			this.tpUser.PerformLayout();
			this.ResumeLayout(false);

		}
        #endregion Methods

	}
    #endregion
}
