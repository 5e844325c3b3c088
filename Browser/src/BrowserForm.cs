/*
 * Starts the schedule browser and builds its main window. Main lets only one instance run and
 * requires a valid license. The constructor then finds the application folder, connects to the
 * schedule database and fills the observer pages, and when it can it subscribes over an IPC
 * remoting channel to the scheduler's database change events. The tree holds projects at the top
 * and plans, observations and images below them, each node carrying its database object in Tag;
 * children are loaded one level at a time, and icons and labels follow each object's status and
 * counts. TreeFindEventNode and TreeDeleteSelectedNode serve refreshTimer_Tick, which needs
 * m_SelectedNode set to the doomed node first, and Dispose undoes the subscription, sponsors and
 * channel before closing the database.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Serialization.Formatters;

using ALRINO;
using ALRINO.Scheduler;
using ALRINO.Scheduler.Controls;
using ALRINO.Scheduler.Interfaces;
using TabPage = ALRINO.Scheduler.Controls.GroupPanel.TabPage;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		#region MEMBERS
		
		/// <summary>
		/// The single form instance, assigned in Main before the message loop starts.
		/// </summary>
		public static BrowserForm frmMain;
		
		/// <summary>
		/// Folder the program runs from, cut out of the entry assembly path in the constructor; the
		/// profile file and the help file are found under it.
		/// </summary>
		private string m_AppPath;
		/// <summary>
		/// The node the tab pages currently show; refreshTimer_Tick compares refreshed nodes
		/// against it, and TreeDeleteSelectedNode removes it.
		/// </summary>
		private System.Windows.Forms.TreeNode m_SelectedNode;
		/// <summary>
		/// Starts at -1 when the form is built.
		/// </summary>
		private int m_LastSelConst;
		
		/// <summary>
		/// Null whenever connecting or the user check failed, which makes StartupOK false.
		/// </summary>
		private Database m_DB;
		/// <summary>
		/// True from the start of the constructor until the user pages are filled.
		/// </summary>
		private bool m_LoadingPage;
		private bool m_DtpCheckboxLock;
		/// <summary>
		/// Read from the profile's "browser" section, "last folder" key, falling back to an empty
		/// string.
		/// </summary>
		private string m_LastFolder;
		private ALRINO.Profile.Xml m_Profile;
		private bool m_bSingleUser;
		/// <summary>
		/// Set only after the license and user-count check passes; StartupOK needs it along with a
		/// live database.
		/// </summary>
		private bool m_bMuSuOK;
		
		/// <summary>
		/// IPC channel registered under the "ACPSBrowserIpc" port name, through which this process
		/// receives the scheduler's callbacks.
		/// </summary>
		private IpcChannel m_Channel;
		/// <summary>
		/// Remote scheduler proxy, or null when the scheduler couldn't be reached at startup;
		/// Dispose skips all remote cleanup when it is null.
		/// </summary>
		private ISchedulerRemote m_ISchedulerRemote;
		private RemoteSponsor m_SchedulerRemoteSponsor;
		/// <summary>
		/// Keeps the lease on m_ChgEvtSink renewed so the scheduler can keep calling it.
		/// </summary>
		private RemoteSponsor m_ChgEvtSponsor;
		private DBChangeEventSink m_ChgEvtSink;
		/// <summary>
		/// Queue of pending database change events; refreshTimer_Tick takes entries off its front
		/// while holding a lock on its SyncRoot.
		/// </summary>
		private ArrayList m_PndChgEvts;

		private BlockerBar blockerBar1;
		private System.Windows.Forms.MainMenu mnuMain;
		private System.Windows.Forms.MenuItem mnuData;
		private System.Windows.Forms.MenuItem mnuBrowserExit;
		/// <summary>
		/// Project tree; nodes one to four levels deep hold a Project, Plan, Observation or Image
		/// in Tag.
		/// </summary>
		private TreeLE tvDB;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuItem mnuResubmit;
		private System.Windows.Forms.ContextMenu mnuImage;
		private System.Windows.Forms.MenuItem mnuImgRename;
		private System.Windows.Forms.MenuItem mnuImageDelete;
		private System.Windows.Forms.ToolTip tipTreeInfo;
		private System.Windows.Forms.Splitter splitter1;
		/// <summary>
		/// Its page index picks the editing rules in UpdateUI and CurrentTabEditing: 0 projects, 1
		/// project, 2 plan, 3 observation, 4 image, 5 user.
		/// </summary>
		private System.Windows.Forms.TabControl tabBrowse;
		private System.Windows.Forms.TabPage tpSplash;
		private System.Windows.Forms.TabPage tpProject;
		private System.Windows.Forms.TabPage tpPlan;
		private System.Windows.Forms.TabPage tpObservation;
		private System.Windows.Forms.TabPage tpImage;
		private System.Windows.Forms.TabPage tpUser;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtProjDesc;
		private System.Windows.Forms.TextBox txtPlanDesc;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtPriority;
		private System.Windows.Forms.TextBox txtObsDesc;
		private System.Windows.Forms.TextBox txtImageDesc;
		private System.Windows.Forms.Label label13;
		private HmsTextBox txtRA;
		private DmsTextBox txtDec;
		private System.Windows.Forms.TextBox txtTFP;
		private System.Windows.Forms.Label lblTFP;
		private System.Windows.Forms.Label lblTol;
		private System.Windows.Forms.TextBox txtTol;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label22;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotBefore;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotAfter;
		private System.Windows.Forms.TextBox txtExposure;
		private System.Windows.Forms.TextBox txtFilter;
		private System.Windows.Forms.Button btnSaveProject;
		private System.Windows.Forms.Button btnSavePlan;
		private System.Windows.Forms.Button btnSaveObs;
		private System.Windows.Forms.Button btnSaveImage;
		private System.Windows.Forms.TextBox txtRepeatCount;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox chkAutoStack;
		/// <summary>
		/// One page per observer plus a leading "All Observers" page whose Tag is null.
		/// </summary>
		private GroupPanel gpUserPanel;
		private System.Windows.Forms.ContextMenu mnuUser;
		private System.Windows.Forms.MenuItem mnuRenameUser;
		private System.Windows.Forms.MenuItem mnuDeleteUser;
		private System.Windows.Forms.MenuItem mnuAddNewUser;
		private System.Windows.Forms.MenuItem mnuSep3;
		private System.Windows.Forms.MenuItem mnuAddNewProject;
		private System.Windows.Forms.TextBox txtOrganization;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtEmail;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Button btnSaveUser;
		private System.Windows.Forms.CheckBox chkDarkFrame;
		private System.Windows.Forms.Label lblImageStatus;
		private System.Windows.Forms.Label lblImageFailureReason;
		private System.Windows.Forms.Label lblImageDesc;
		private System.Windows.Forms.Label lblConstraint1;
		private System.Windows.Forms.Label lblConstraint2;
		private System.Windows.Forms.CheckedListBox clbConstraints;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtConstraint2;
		private System.Windows.Forms.TextBox txtConstraint1;
		private System.Windows.Forms.CheckBox chkAutoFocus;
		private System.Windows.Forms.Label lblObsDesc;
		private System.Windows.Forms.Label lblObsStatus;
		private System.Windows.Forms.Label lblObsFailureReason;
		private System.Windows.Forms.Label lblPlanDesc;
		private System.Windows.Forms.Label lblPlanStatus;
		private System.Windows.Forms.Label lblPlanFailureReason;
		private System.Windows.Forms.Label lblProjUserDesc;
		private System.Windows.Forms.Label lblConstType1;
		private System.Windows.Forms.Label lblConstType2;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.MenuItem mnuResubmitAll;
		private System.Windows.Forms.MenuItem mnuDeleteAllCompleted;
		private System.Windows.Forms.MenuItem mnuUtility;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtBinning;
		/// <summary>
		/// Node icons by index: 0 completed, 1 running, 2 failed, 3 deferred or vetoed, 4 pending,
		/// 5 project, 6 disabled.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Enabled at the end of a successful constructor; its ticks drain m_PndChgEvts.
		/// </summary>
		private System.Windows.Forms.Timer refreshTimer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkBias;
		private System.Windows.Forms.CheckBox chkHotPix;
		private System.Windows.Forms.CheckBox chkFlat;
		private System.Windows.Forms.CheckBox chkDark;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox txtContactName;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtContactEmail;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.TextBox txtContactOrg;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox txtObservers;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.TextBox txtExternalID;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuImportRTML;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox txtDither;
		private System.Windows.Forms.ComboBox cbSkyCondition;
		private System.Windows.Forms.Label lblRA;
		private System.Windows.Forms.Label lblDec;
		private System.Windows.Forms.RadioButton rbCoordinates;
		private System.Windows.Forms.TextBox txtPlanet;
		private System.Windows.Forms.TextBox txtElements;
		private System.Windows.Forms.RadioButton rbElements;
		private System.Windows.Forms.RadioButton rbPlanet;
		private System.Windows.Forms.CheckBox chkOrbitalTracking;
		private System.Windows.Forms.ContextMenu mnuPlan;
		private System.Windows.Forms.ContextMenu mnuProject;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.ContextMenu mnuObservation;
		private System.Windows.Forms.MenuItem menuItem13;
		private System.Windows.Forms.MenuItem mnuExpandAllProject;
		private System.Windows.Forms.MenuItem mnuRenameProject;
		private System.Windows.Forms.MenuItem mnuAddNewPlan;
		private System.Windows.Forms.MenuItem mnuDeleteProject;
		private System.Windows.Forms.MenuItem mnuExpandAllObservation;
		private System.Windows.Forms.MenuItem mnuRenameObservation;
		private System.Windows.Forms.MenuItem mnuAddNewImageSet;
		private System.Windows.Forms.MenuItem mnuDeleteObservation;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuExpandAllPlan;
		private System.Windows.Forms.MenuItem mnuRenamePlan;
		private System.Windows.Forms.MenuItem mnuAddNewObservation;
		private System.Windows.Forms.MenuItem mnuDeletePlan;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem6;
		private System.Windows.Forms.MenuItem mnuDisablePlan;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnuResubmitProject;
		private System.Windows.Forms.MenuItem menuItem10;
		private System.Windows.Forms.MenuItem mnuDisableProject;
		private System.Windows.Forms.StatusBar statusBar;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotBefore2;
		private Umbrae.Windows.Forms.DateTimeSlicker dtpNotAfter2;
		private System.Windows.Forms.CheckBox chkRunAtTime;
		private System.Windows.Forms.TextBox txtImageDir;
		private System.Windows.Forms.FolderBrowserDialog fldBrowse;
		private System.Windows.Forms.Label hypBrowse;
		private System.Windows.Forms.MenuItem mnuExportProject;
		private System.Windows.Forms.MenuItem mnuExportPlan;
		private System.Windows.Forms.MenuItem mnuExportObs;
		private System.Windows.Forms.MenuItem mnuExportImage;
		private System.Windows.Forms.OpenFileDialog ofnImportRTML;
		private System.Windows.Forms.MenuItem mnuExportUserProjects;
		private System.Windows.Forms.MenuItem mnuExportDatabase;
		private System.Windows.Forms.MenuItem mnuImportImage;
		private System.Windows.Forms.OpenFileDialog ofnImport;
		private System.Windows.Forms.MenuItem mnuImportObs;
		private System.Windows.Forms.MenuItem mnuImportPlan;
		private System.Windows.Forms.MenuItem mnuImportProject;
		private System.Windows.Forms.MenuItem mnuImportDatabase;
		private System.Windows.Forms.MenuItem mnuProjectFolder;
		private System.Windows.Forms.MenuItem mnuPlanFolder;
		private System.Windows.Forms.MenuItem mnuObservationFolder;
		private System.Windows.Forms.Button btnObsEditEph;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtPA;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.CheckBox chkBestEfforts;
		private System.Windows.Forms.TextBox txtSetCount;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.CheckBox chkImmAftPrev;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpContents;
		private System.Windows.Forms.MenuItem mnuHelpIndex;
		private System.Windows.Forms.MenuItem mnuHelpSearch;
		private System.Windows.Forms.MenuItem menuItem15;
		private System.Windows.Forms.MenuItem mnuHelpAbout;
		private System.Windows.Forms.PictureBox picSplash;
		private System.Windows.Forms.MenuItem mnuImportAcpPlan;
		private System.Windows.Forms.LinkLabel lnkImportPlan;
		private System.Windows.Forms.LinkLabel lnkImportRTML;
		private System.Windows.Forms.SaveFileDialog ofnExport;
		
		#endregion

        #region ACP Browser MAIN

        /// <summary>
        /// Runs as a single-threaded apartment, which Windows Forms needs. When another browser
        /// instance already holds the single-instance name, that instance is raised and this one
        /// exits.
        /// </summary>
        [STAThread]
		static void Main() 
		{
			// ACP_BROWSER and ACP_SCHEDULER can both run at the same time
			// ACP_SCHEDULER & ACP_BROWSER are single-instances
            using (SingleProgramInstance SytariaInstance = new SingleProgramInstance("ACPSBrowser"))
            {
                if (SytariaInstance.IsSingleInstance)
                {
                    if (License.Valid)
                    {
                        // A demo license with 10 or fewer days left only warns, and the browser
                        // still starts: 10 days left shows the warning, 11 does not.
                        if (License.Type == License.LicenseType.Demo && License.DaysLeft <= 10)
                            MessageBox.Show("Only " + License.DaysLeft.ToString() +
                                " days left for evaluating ACP Scheduler. To buy a license go to http://www.vendor.example/.",
                                "Demo Expires Soon", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        frmMain = new BrowserForm();
                        // The constructor returns early on database or user-count errors, so the
                        // message loop runs only if StartupOK says both steps succeeded.
                        if (frmMain.StartupOK)
                            Application.Run(frmMain);
                    }
                    else
                    {
                        // Any license that isn't valid ends the program here without building the
                        // form.
                        MessageBox.Show("Sorry, your demo period has expired, or there is some problem with your license information.\r\n" +
                            "Start the Scheduler to enter your license information. The Browser will now exit.",
                            "ACP Schedule Browser", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
                else
                {
                    SytariaInstance.RaiseOtherProcess();
                }
            }
        }

        #endregion

        #region ACP Browser Constructor/Destructor

        /// <summary>
        /// Set-up order matters: the profile comes from the application folder, the controls must
        /// exist before the combo box and user pages are filled, and the database must be connected
        /// before the users can be read. Remote events are wired last and may fail without stopping
        /// startup.
        /// </summary>
        public BrowserForm()
        {
            m_LastSelConst = -1;
            m_LoadingPage = true;
            m_DtpCheckboxLock = false;
            m_bMuSuOK = false;
            m_PndChgEvts = new ArrayList();

            m_bSingleUser = (License.Type != License.LicenseType.MultiUser);

            // The path is trimmed at the last "\Browser\bin\", so a program at
            // ...\Sched\Browser\bin\Release\B.exe yields ...\Sched; without that part it is
            // trimmed at the last separator, giving the exe's own folder.
            m_AppPath = Assembly.GetEntryAssembly().Location;

            int indx = m_AppPath.LastIndexOf(@"\Browser\bin\");
			if (indx == -1) indx = m_AppPath.LastIndexOf(System.IO.Path.DirectorySeparatorChar);
            m_AppPath = m_AppPath.Remove(indx, m_AppPath.Length - indx);
			m_Profile = new ALRINO.Profile.Xml(m_AppPath + "\\Scheduler.exe.xml");
			m_LastFolder = m_Profile.GetValue("browser", "last folder", "");

            // The designer-built controls exist only after this call, so every control access must
            // come after it.
            InitializeComponent();

			tvDB.ValidateLabelEdit += new TreeLE.ValidateLabelEditEventHandler(this.tvDB_ValidateLabelEdit);

            // Sky-Conditions Combo box
			ArrayList skyConditions = new ArrayList();
            // Each sky condition is shown by name and bound to a number from 3 for Excellent down
            // to 0 for Poor.
            skyConditions.Add(new NameValue("Excellent", 3));
            skyConditions.Add(new NameValue("Good", 2));
            skyConditions.Add(new NameValue("Fair", 1));
            skyConditions.Add(new NameValue("Poor", 0));
            // The drop-down is as tall as the list, so all four entries show without scrolling.
            cbSkyCondition.MaxDropDownItems = skyConditions.Count;
            cbSkyCondition.DataSource = skyConditions;
            cbSkyCondition.DisplayMember = "Name";
            cbSkyCondition.ValueMember = "Value";

			try {
				m_DB = new Database();
                m_DB.Connect();
			} 
			catch (Exception ex) {
				// An error message mentioning "Constraint" means the database is reachable but its
				// constraint tables aren't set up, so the connection is closed again.
				if (ex.Message.Contains("Constraint")) {
					MessageBox.Show("Constraint tables not initialized. Run the Scheduler to initialize the database constraint tables",
						"Schedule Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					m_DB.Disconnect();
				}
				else
					MessageBox.Show("Failed to connect to database: " + ex.Message,
						"Schedule Database Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// A null database makes StartupOK false, so Main doesn't run the form.
				m_DB = null;
				return;
			}
			
            gpUserPanel.TabPages.Clear();
			// Always add a special "ALL" user
			TabPage tp = new TabPage("All Observers");
			// A null Tag marks the all-observers page, which UpdateUI treats as not editing.
			tp.Tag = null;
			gpUserPanel.TabPages.Add(tp);
            ArrayList users = m_DB.Users();
			// A single-user or trial license refuses a database with more than one user; one user
			// or none is accepted.
			if (m_bSingleUser && users.Count > 1) {
				MessageBox.Show(this, "Single-user license or trial period, but database has multiple users. Cannot continue.",
					"Incompatible Database", MessageBoxButtons.OK, MessageBoxIcon.Error);
				m_DB.Disconnect();
				m_DB = null;
				return;
			}

			m_bMuSuOK = true;
			foreach (User user in users) {
				tp = new TabPage(user.Name);
				tp.Tag = user;
				gpUserPanel.TabPages.Add(tp);
			}

			// Page 0 is the all-observers page added above.
			gpUserPanel.SelectedIndex = 0; // Select ALL panel page

			// Loading ends here, before the timer is enabled.
			m_LoadingPage = false;
			
			// start our timer to read the database for new images
			refreshTimer.Enabled = true;
			
			// Address of the scheduler's remote object on its own IPC port.
			String connectionString = "ipc://ACPSchedulerIpc/SchedulerRemote";
			BinaryServerFormatterSinkProvider sProvider;
			BinaryClientFormatterSinkProvider cProvider;
			Hashtable serverProps;
			
			// Create the ChannelSinkProvider specifying the TypeFilterLevel property.
			sProvider = new BinaryServerFormatterSinkProvider();
			// Full type filtering lets this channel's server side deserialize the object
			// references and delegates that the change event callback needs.
			sProvider.TypeFilterLevel = TypeFilterLevel.Full;
			
			cProvider = new BinaryClientFormatterSinkProvider();
			serverProps = new Hashtable();
			serverProps["portName"] = "ACPSBrowserIpc";
			
			// Create a client channel to receive callbacks.
			m_Channel = new IpcChannel(serverProps, cProvider, sProvider);
			// This would also register a remoting channel to receive callbacks
            ChannelServices.RegisterChannel(m_Channel, false);
			
			try
			{
				// GetObject only builds a proxy; reading ClockUtcNow makes the first real call, so
				// a scheduler that isn't running throws here and lands in the catch.
				m_ISchedulerRemote = (ISchedulerRemote)Activator.GetObject(typeof(ISchedulerRemote), connectionString);
				DateTime theTime = m_ISchedulerRemote.ClockUtcNow;
				
				//
				// Create a lease sponsor to renew the lease on m_ISchedulerRemote
				//
				m_SchedulerRemoteSponsor = new RemoteSponsor();
				// Renews the proxy's lease in two-minute steps while the browser runs.
				m_SchedulerRemoteSponsor.RenewalTime = TimeSpan.FromMinutes(2);
				m_SchedulerRemoteSponsor.Register((MarshalByRefObject)m_ISchedulerRemote);
				
				//
				// The send and receive objects are marshaled by reference over the channel
				//
				m_ChgEvtSink = new DBChangeEventSink();
				//
				// (1) register the receive object to monitor the OnDatabaseChange event of the send object
				//
				m_ISchedulerRemote.OnDatabaseChange += new DatabaseChangeEventHandler(m_ChgEvtSink.RemotableChangeEvent);
				
				//
				// remote object lifecycle renewal -- here we use a RemoteSponsor
				//
				m_ChgEvtSponsor = new RemoteSponsor();
				//
				// RenewalTime tells the sponsor how long to hold the lease, this value should be less than the lease time set by the server
				//
				m_ChgEvtSponsor.RenewalTime = TimeSpan.FromMinutes(2.5);
				//
				// Register the remote object with the sponsor which is now responsible for renewing the lease should time expire and initiate garbage collection
				//
				m_ChgEvtSponsor.Register(m_ChgEvtSink);
			}
			catch (Exception)
			{
				// Startup goes on without live updates; the status bar then reports that there is
				// no connection.
				MessageBox.Show("To see see dynamic changes by the Scheduler, start it then" +
					" stop and restart the Browser.", "Schedule Browser", MessageBoxButtons.OK, MessageBoxIcon.Information);
				m_ISchedulerRemote = null;
			}
			
			// The version is shown with two decimals, e.g. 3.1 as "3.10".
			statusBar.Text = "Database version " + m_DB.Version.ToString("0.00") +
                "    -    " + ((m_ISchedulerRemote == null) ? "No connection to Scheduler" : "Dynamic display from Scheduler enabled");
        }
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Stopping the timer first keeps ticks from reading the tree or database during
                // teardown.
                refreshTimer.Enabled = false;
				if (m_ISchedulerRemote != null)
				{
					try
					{
						// A new delegate with the same target and method equals the subscribed
						// one, so this unsubscribes the sink.
						m_ISchedulerRemote.OnDatabaseChange -= new DatabaseChangeEventHandler(m_ChgEvtSink.RemotableChangeEvent);
						m_SchedulerRemoteSponsor.Unregister((MarshalByRefObject)m_ISchedulerRemote);
						m_ChgEvtSponsor.Unregister(m_ChgEvtSink);
						m_ISchedulerRemote = null;
						// Remote cleanup errors are swallowed so that the database is still
						// disconnected below.
						ChannelServices.UnregisterChannel(m_Channel);
					}
					catch (Exception)
					{}
				}
			
				if (m_DB != null) {
					m_DB.Disconnect();
					m_DB = null;
				}
				
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The form's AutoScaleBaseSize scaling (on Mono, where the fonts are wider) resizes
		/// tabBrowse, and Mono's TabControl resizes all its pages at once, before their own
		/// controls are scaled: the anchored controls were moved by the page's growth and then
		/// scaled as well, off the page. The pages lay out again once all is scaled.
		/// </summary>
		protected override void ScaleCore(float dx, float dy)
		{
			foreach (Control page in tabBrowse.Controls) page.SuspendLayout();
			base.ScaleCore(dx, dy);
			foreach (Control page in tabBrowse.Controls) page.ResumeLayout(false);
		}

		/// <summary>
		/// Mono validates every selectable control before the form closes, also the fields of the
		/// edit pages not shown, whose validators refuse them blank, so the form never closed.
		/// Only the shown controls are validated.
		/// </summary>
		public override bool ValidateChildren()
		{
			return ValidateChildren(ValidationConstraints.Selectable | ValidationConstraints.Visible);
		}

		#endregion ACP Browser Constructor/Destructor
	
		#region ACP Browser Property Accesors

		/// <summary>
		/// Exposes the project tree as a plain TreeView.
		/// </summary>
		public TreeView Tree
		{
			get { return tvDB; }
		}
		
		public bool StartupOK
		{
			get { return (m_bMuSuOK && m_DB != null); }
		}
		
		public string AppPath
		{
			get { return m_AppPath; }
		}
		
		public Database Database
		{
			get { return m_DB; }
		}

		#endregion ACP Browser Property Accesors

		#region ACP Browser Tree public methods

        /// <summary>
        /// Builds the top two levels: one node per project with icon 5, or 6 when disabled, and its
        /// plans below; observations are loaded later by TreeLoadObservationsForProjectPlans.
        /// BeginUpdate and EndUpdate hold back redraw until all nodes are added.
        /// </summary>
        private void TreeLoadProjectsAndPlans()
        {
			tvDB.BeginUpdate();
			foreach (Project P in m_DB.Projects())
			{
				TreeNode node = tvDB.Nodes.Add(P.Name);
				node.Tag = P;
				if (P.Disabled)
					node.SelectedImageIndex = node.ImageIndex = 6;
				else
					node.SelectedImageIndex = node.ImageIndex = 5;

                node.Nodes.Clear();
				ArrayList plans = P.Plans;
				foreach (Plan plan in plans) {
					TreeNode tPlan = node.Nodes.Add(plan.Name);
					tPlan.Tag = plan;
					SetPlanIcon(tPlan);
				}
			}
			tvDB.EndUpdate();
		}

        /// <summary>
        /// Reloads each top-level project from the database and resets its icon, leaving the child
        /// nodes as they are.
        /// </summary>
        private void TreeRefreshProjects()
        {
			tvDB.BeginUpdate();
			foreach (TreeNode nodeP in tvDB.Nodes) {
				Project P = (Project)nodeP.Tag;
				P.Refresh();
				if (P.Disabled)
					nodeP.SelectedImageIndex = nodeP.ImageIndex = 6;
				else
					nodeP.SelectedImageIndex = nodeP.ImageIndex = 5;
			}
			tvDB.EndUpdate();
		}

        /// <summary>
        /// N is a project node; each plan below it is reloaded and its icon reset.
        /// </summary>
        private void TreeRefreshProjectPlans(TreeNode N)
        {
			tvDB.BeginUpdate();
			foreach (TreeNode nodeN in N.Nodes) {
				Plan plan = (Plan)nodeN.Tag;
				plan.Refresh();
				SetPlanIcon(nodeN);
			}
			tvDB.EndUpdate();
		}

        /// <summary>
        /// N is a project node; each of its plan nodes is emptied and refilled, so calling it again
        /// doesn't duplicate observations.
        /// </summary>
        private void TreeLoadObservationsForProjectPlans(TreeNode N)
        {
			tvDB.BeginUpdate();
			foreach (TreeNode nodeP in N.Nodes) {
				nodeP.Nodes.Clear();
				ArrayList observations = ((Plan)nodeP.Tag).Observations;
				foreach (Observation observation in observations) {
					TreeNode nodeO = nodeP.Nodes.Add(observation.Name);
					nodeO.Tag = observation;
					SetObservationIcon(nodeO);
					SetObservationLabel(nodeO);
				}
			}
			tvDB.EndUpdate();
		}

        /// <summary>
        /// N is a plan node; each observation below it is emptied and refilled with its images.
        /// </summary>
        private void TreeLoadImagesForPlanObservations(TreeNode N)
        {
			tvDB.BeginUpdate();
			foreach (TreeNode nodeP in N.Nodes) {
				nodeP.Nodes.Clear();
				ArrayList images = ((Observation)nodeP.Tag).Images;
                foreach (Image image in images)
                {
					TreeNode nodeO = nodeP.Nodes.Add(image.Name);
					nodeO.Tag = image;
					SetImageIcon(nodeO);
					SetImageLabel(nodeO);
				}
			}
			tvDB.EndUpdate();
		}

        /// <summary>
        /// Searches only down to the depth of the event's object type and returns the first node
        /// whose object ID matches, or null. A project event checks top-level nodes only; any type
        /// other than project, plan or observation is looked for among the images.
        /// </summary>
        private TreeNode TreeFindEventNode(Database.ChangeEventArgs e)
        {
			foreach (TreeNode nodeP in tvDB.Nodes) {
				if (e.ObjectType == Database.ObjectTypeValue.Project) {
					if (e.ID == ((Project)nodeP.Tag).ID)
						return nodeP;
				} else {
					foreach (TreeNode nodePlan in nodeP.Nodes) {
						if (e.ObjectType == Database.ObjectTypeValue.Plan) {
							if (e.ID == ((Plan)nodePlan.Tag).ID)
								return nodePlan;
						} else {
							foreach (TreeNode nodeObser in nodePlan.Nodes) {
								if (e.ObjectType == Database.ObjectTypeValue.Observation) {
									if (e.ID == ((Observation)nodeObser.Tag).ID)
										return nodeObser;
								} else {
									foreach (TreeNode nodeImag in nodeObser.Nodes)
                                    {
										if (e.ID == ((Image)nodeImag.Tag).ID)
											return nodeImag;
									}
								}
							}
						}
					}
				}
			}
			return null;
		}

        /// <summary>
        /// Removes m_SelectedNode, so callers must set it first. A child node hands the selection
        /// to its parent, which is collapsed and re-expanded and then clicked so the tabs show the
        /// parent; a top-level node sends the tabs back to the root page and drops the context
        /// menus.
        /// </summary>
        private void TreeDeleteSelectedNode()
        {
			if (m_SelectedNode.Parent != null) {
				TreeNode parent = m_SelectedNode.Parent;
				m_SelectedNode.Remove();
				m_SelectedNode = tvDB.SelectedNode = parent;
				parent.Collapse();
				parent.Expand();
				// move the mouse pointer btwn expansion, so it doesn't block expanding
				Rectangle rect = parent.Bounds;
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 
					rect.Left + 1, rect.Top + 1, 0);
				// A synthetic click one pixel inside the parent's bounds goes through the normal
				// selection handler.
				tvDB_MouseDown(this, e);
			} else {				// It's a project tab node
				m_SelectedNode.Remove();
				tabBrowse.SelectedIndex = (int)NodeType.Root;
                blockerBar1.Title = "ACP Scheduler";
				tvDB.ContextMenu = null;
				gpUserPanel.ContextMenu = null;
			}

			// Focus returns to the tree after either branch.
			tvDB.Select();
		}

        #endregion ACP Browser Tree public methods
		
		#region ACP Browser Tree private methods
		/// <summary>
		/// The depth of a node is counted from its full path, e.g. "Proj\Plan1\Obs" splits into 3
		/// fields and becomes node type 3.
		/// </summary>
		private NodeType GetNodeType(TreeNode N)
        {
			string path = N.FullPath;

			string[] fields = path.Split('\\');

			return (NodeType)fields.Length;

		}

        /// <summary>
        /// Maps plan status to icons 0 to 4 or 6; any other status leaves the current icon.
        /// </summary>
        private void SetPlanIcon(TreeNode N)
        {
			switch (((Plan)N.Tag).Status) {
				case Plan.StatusValue.Running:
					N.SelectedImageIndex = N.ImageIndex = 1;
					break;
				case Plan.StatusValue.Failed:
					N.SelectedImageIndex = N.ImageIndex = 2;
					break;
				case Plan.StatusValue.Completed:
					N.SelectedImageIndex = N.ImageIndex = 0;
					break;
				case Plan.StatusValue.Deferred:
					N.SelectedImageIndex = N.ImageIndex = 3;
					break;
				case Plan.StatusValue.Pending:
					N.SelectedImageIndex = N.ImageIndex = 4;
					break;
				// The same icon is used for a disabled project.
				case Plan.StatusValue.Disabled:
					N.SelectedImageIndex = N.ImageIndex = 6;
					break;
			}
		}

        /// <summary>
        /// Vetoed shares icon 3 with a deferred plan; a status not listed keeps the old icon.
        /// </summary>
        private void SetObservationIcon(TreeNode N)
        {
			switch (((Observation)N.Tag).Status) {
				case Observation.StatusValue.Running:
					N.SelectedImageIndex = N.ImageIndex = 1;
					break;
				case Observation.StatusValue.Completed:
					N.SelectedImageIndex = N.ImageIndex = 0;
					break;
				case Observation.StatusValue.Vetoed:
					N.SelectedImageIndex = N.ImageIndex = 3;
					break;
				case Observation.StatusValue.Pending:
					N.SelectedImageIndex = N.ImageIndex = 4;
					break;
				case Observation.StatusValue.Failed:
					N.SelectedImageIndex = N.ImageIndex = 2;
					break;
				case Observation.StatusValue.Disabled:
					N.SelectedImageIndex = N.ImageIndex = 6;
					break;
			}
            
        }

        /// <summary>
        /// More than one set adds the count, e.g. name M31 with 3 sets reads "M31 (3)"; 0 or 1
        /// shows the name alone.
        /// </summary>
        private void SetObservationLabel(TreeNode N)
        {
			Observation observation = (Observation)N.Tag;
			if (observation.SetCount > 1)
				N.Text = observation.Name + " (" + observation.SetCount + ")";
			else
				N.Text = observation.Name;
        }

        /// <summary>
        /// A failed image gets icon 3, not the failed icon 2 used by plans and observations.
        /// </summary>
        private void SetImageIcon(TreeNode N)
        {
			switch (((Image)N.Tag).Status) {
				case Image.StatusValue.Running:
					N.SelectedImageIndex = N.ImageIndex = 1;
					break;
				case Image.StatusValue.Completed:
					N.SelectedImageIndex = N.ImageIndex = 0;
					break;
				case Image.StatusValue.Failed:
					N.SelectedImageIndex = N.ImageIndex = 3;
					break;
				case Image.StatusValue.Pending:
					N.SelectedImageIndex = N.ImageIndex = 4;
					break;
				case Image.StatusValue.Disabled:
					N.SelectedImageIndex = N.ImageIndex = 6;
					break;

			}
		}

        /// <summary>
        /// A repeat count above 1 is added to the name, e.g. 5 repeats reads "Name (5)".
        /// </summary>
        private void SetImageLabel(TreeNode N)
        {
            Image image = (Image)N.Tag;
            if (image.RepeatCount > 1)
                N.Text = image.Name + " (" + image.RepeatCount + ")";
            else
                N.Text = image.Name;
        }

        #endregion ACP Browser Tree private methods

		#region ACP Browser Validation

        /// <summary>
        /// An empty box shows a balloon and cancels validation, which keeps focus in the field;
        /// whitespace-only text passes.
        /// </summary>
        private void MainForm_ValidateNonBlank(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (((TextBox)sender).Text == "") {
                ShowBalloon((TextBox)sender, "This field can't be empty.", "Input Error", SystemIcons.Exclamation);
                e.Cancel = true;
            }
            KeepRefusal(sender, e);
        }

        /// <summary>
        /// Up to 255 characters pass; 256 or more are refused in the same way as a blank field.
        /// </summary>
        private void MainForm_ValidateString255(object sender, System.ComponentModel.CancelEventArgs e)
        {
			if (((TextBox)sender).Text.Length > 255) {
				ShowBalloon((TextBox)sender, "This field is limited to 255 characters.", "Input Error", SystemIcons.Exclamation);
				e.Cancel = true;
			}
			KeepRefusal(sender, e);
        }

		#endregion ACP Browser Validation
	}
}
