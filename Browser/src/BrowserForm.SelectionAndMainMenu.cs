/*
 * Handles selection in the schedule tree and the main and context menu commands of the browser
 * window. A mouse press on the tree ends pending edits on the old node and switches the property
 * tab to the clicked node's type. It then rebinds that tab's controls to the node's Tag object and
 * prepares the right-click menu, while mouse moves show the node's description as a tooltip. The
 * import commands rebuild the user tabs and reload the tree from the database. Database import
 * reads its file twice, once to check it and once to load it after all users are deleted, and
 * export writes the layout that import expects.
 */
using System;
using System.Data;
using System.Drawing;
using System.Xml;

using System.Collections;
using System.IO;
using System.Runtime.Remoting;
using System.Windows.Forms;
using TabPage = ALRINO.Scheduler.Controls.GroupPanel.TabPage;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Clears the old node's highlight, makes the clicked node (or none) the selection in both
		/// tvDB and m_SelectedNode, then fills the page for the new node. The old node's unsaved
		/// changes are discarded before the new bindings are made, so the page never shows a mix of
		/// both objects.
		/// </summary>
		private void tvDB_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode SelectedNode = tvDB.SelectedNode;
			// Mono leaves a node selected when the tree is cleared above it (tab change, imports)
			if(SelectedNode != null && SelectedNode.TreeView == null)
				SelectedNode = null;
			TreeNode ClickedNode = tvDB.GetNodeAt(e.X, e.Y);
			if(SelectedNode != null)
			{
				// The highlight is painted by hand, so the old node gets the tree's own colors
				// back and the clicked node gets the system highlight colors below.
				SelectedNode.BackColor = tvDB.BackColor;
				SelectedNode.ForeColor = tvDB.ForeColor;
				// EndEdit(false) ends a label edit without cancelling it, so the typed label is
				// kept.
				if(SelectedNode.IsEditing)
					SelectedNode.EndEdit(false);
			}
			// m_SelectedNode keeps the pressed node for the context menu handlers at the end of
			// this file, which act on it.
			m_SelectedNode = tvDB.SelectedNode = ClickedNode;

			// A press on empty space shows the root page and removes both context menus, so a
			// right click there opens none.
			if(ClickedNode == null)
			{
				tabBrowse.SelectedIndex = (int)NodeType.Root;
				blockerBar1.Title = "ACP Scheduler";
				tvDB.ContextMenu = null;
				gpUserPanel.ContextMenu = null;
			}
			else
			{
				NodeType NT = GetNodeType(ClickedNode);

				ClickedNode.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Highlight);
				ClickedNode.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.HighlightText);

				Project TheProject;
				Plan ThePlan;
				Observation TheObservation;
				Image TheImage;

				// If the old one was in edit mode, then we need to update it to get rid of unsaved data
				m_LoadingPage = true;
				// The tab pages are ordered like NodeType, so the enum value is used directly as
				// the page index. m_LoadingPage stays true until every control below is rebound.
				tabBrowse.SelectedIndex = (int)NT;
				if(SelectedNode != null)
				{
					string SelectedUIType = ""; // Tracks if the UI is of a node type that requires refreshing
					// An object still in edit mode when the user moves away is refreshed, which
					// throws away its unsaved changes; SelectedUIType names its kind for the
					// warning balloon.
					switch(GetNodeType(SelectedNode))
					{
						case NodeType.Root:
							break;
						case NodeType.Project:
							TheProject = (Project)SelectedNode.Tag;
							if(TheProject.Editing)
							{
								SelectedUIType = "Project";
								TheProject.Refresh();
							}
							break;
						case NodeType.Plan:
							ThePlan = (Plan)SelectedNode.Tag;
							if(ThePlan.Editing)
							{
								SelectedUIType = "Plan";
								ThePlan.Refresh();
							}
							break;
						case NodeType.Observation:
							TheObservation = (Observation)SelectedNode.Tag;
							if(TheObservation.Editing)
							{
								SelectedUIType = "Observation";
								TheObservation.Refresh();
							}
							break;
						case NodeType.ImageSet:
							TheImage = (Image)SelectedNode.Tag;
							if(TheImage.Editing)
							{
								SelectedUIType = "ImageSet";
								TheImage.Refresh();
							}
							break;
					}

					if (SelectedUIType != "")
					{							// Popup a balloon warning about the discarded edsits
						// The balloon points at the center of the old node: bounds at (20,40) with
						// size 100x16 give (70,48) in tree coordinates, which are then converted
						// to screen coordinates.
						Point P = new Point(SelectedNode.Bounds.X + SelectedNode.Bounds.Width/2,
							SelectedNode.Bounds.Y + SelectedNode.Bounds.Height/2);
						P = tvDB.PointToScreen(P);
						ShowBalloon(P, (SelectedUIType + " changes discarded."), "Schedule Database", SystemIcons.Warning);
					}
				}

				// Each case points its page's controls at the clicked node's Tag and then calls
				// UpdateUI. Every DataBindings collection is cleared before adding, since a
				// control cannot hold two bindings for the same property and would otherwise stay
				// tied to the previous object.
				switch(NT)
				{
					case NodeType.Root:
						blockerBar1.Title = "ACP Scheduler";
						UpdateUI();
						break;
					case NodeType.Project:
						TheProject = (Project)ClickedNode.Tag;
						// Setup the data bindings
						txtProjDesc.DataBindings.Clear();
						txtProjDesc.DataBindings.Add("Text", TheProject, "Description");
						txtObservers.DataBindings.Clear();
						txtObservers.DataBindings.Add("Text", TheProject, "Observers");
						txtExternalID.DataBindings.Clear();
						txtExternalID.DataBindings.Add("Text", TheProject, "ExternalID");
						txtContactName.DataBindings.Clear();
						txtContactName.DataBindings.Add("Text", TheProject, "ContactName");
						txtContactEmail.DataBindings.Clear();
						txtContactEmail.DataBindings.Add("Text", TheProject, "ContactEmail");
						txtContactOrg.DataBindings.Clear();
						txtContactOrg.DataBindings.Add("Text", TheProject, "ContactOrganization");
						// The owner's name is looked up from the database by the project's UserID
						// each time the project is shown.
						User TheUser = new User(TheProject.UserID, m_DB);
						lblProjUserDesc.Text = "This belongs to " + TheUser.Name + ".";
						blockerBar1.Title = "Project: " + TheProject.Name;
						UpdateUI();
						break;
					case NodeType.Plan:
						ThePlan = (Plan)ClickedNode.Tag;

						// Setup the data bindings
						txtPlanDesc.DataBindings.Clear();
						txtPlanDesc.DataBindings.Add("Text", ThePlan, "Description");
						txtPriority.DataBindings.Clear();
						txtPriority.DataBindings.Add("Text", ThePlan, "BasePriority");
						// After the Clear, index 0 is the binding just added, so the Parse handler
						// attaches to the new binding only.
						txtPriority.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);

						dtpNotBefore.DataBindings.Clear();
						dtpNotBefore.DataBindings.Add("Value", ThePlan, "Earliest");
						dtpNotBefore.DataBindings.Add("Checked", ThePlan, "EarliestValid");
						dtpNotAfter.DataBindings.Clear();
						dtpNotAfter.DataBindings.Add("Value", ThePlan, "Latest");
						dtpNotAfter.DataBindings.Add("Checked", ThePlan, "LatestValid");
						// The second pair of date pickers binds the same Earliest and Latest
						// values, so both places show and edit the same plan dates.
						dtpNotBefore2.DataBindings.Clear();
						dtpNotBefore2.DataBindings.Add("Value", ThePlan, "Earliest");
						dtpNotBefore2.DataBindings.Add("Checked", ThePlan, "EarliestValid");
						dtpNotAfter2.DataBindings.Clear();
						dtpNotAfter2.DataBindings.Add("Value", ThePlan, "Latest");
						dtpNotAfter2.DataBindings.Add("Checked", ThePlan, "LatestValid");
						chkRunAtTime.DataBindings.Clear();
						chkRunAtTime.DataBindings.Add("Checked", ThePlan, "RunAtTime");
						chkBestEfforts.DataBindings.Clear();
						chkBestEfforts.DataBindings.Add("Checked", ThePlan, "BestEfforts");
						// Index is zero based, so the third of five plans reads "Plan 3 of 5"; the
						// parent node's Tag is the owning project.
						lblPlanDesc.Text = "Plan " + (ClickedNode.Index + 1) + " of " + ClickedNode.Parent.Nodes.Count + " in Project " + ((Project)ClickedNode.Parent.Tag).Name;
						lblPlanStatus.Text = "Status: " + ThePlan.Status;
						lblPlanFailureReason.Text = ThePlan.FailureReason;
						blockerBar1.Title = "Plan: " + ThePlan.Name;
						UpdateUI();
						break;
					case NodeType.Observation:
						TheObservation = (Observation)ClickedNode.Tag;
						// Setup the data bindings
						txtObsDesc.DataBindings.Clear();
						txtObsDesc.DataBindings.Add("Text", TheObservation, "Description");
						txtRA.DataBindings.Clear();
						txtRA.DataBindings.Add("Text", TheObservation, "RA");
						txtRA.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtDec.DataBindings.Clear();
						txtDec.DataBindings.Add("Text", TheObservation, "Dec");
						txtDec.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtPA.DataBindings.Clear();
						txtPA.DataBindings.Add("Text", TheObservation, "PA");
						txtPA.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtSetCount.DataBindings.Clear();
						txtSetCount.DataBindings.Add("Text", TheObservation, "SetCount");
						txtSetCount.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtTFP.DataBindings.Clear();
						txtTFP.DataBindings.Add("Text", TheObservation, "TimeFromPrevious");
						txtTFP.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtTol.DataBindings.Clear();
						txtTol.DataBindings.Add("Text", TheObservation, "TimingTolerance");
						txtTol.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtElements.DataBindings.Clear();
						txtElements.DataBindings.Add("Text", TheObservation, "Elements");
						txtPlanet.DataBindings.Clear();
						txtPlanet.DataBindings.Add("Text", TheObservation, "Planet");
						chkAutoFocus.DataBindings.Clear();
						chkAutoFocus.DataBindings.Add("Checked", TheObservation, "AutoFocus");
						chkImmAftPrev.DataBindings.Clear();
						chkImmAftPrev.DataBindings.Add("Checked", TheObservation, "ImmediatelyAfterPrevious");
						chkOrbitalTracking.DataBindings.Clear();
						chkOrbitalTracking.DataBindings.Add("Checked", TheObservation, "OrbitalTracking");
						// The target kind is chosen from which field is filled: a planet name wins
						// over orbital elements, and coordinates are chosen when both are empty.
						if(TheObservation.Planet != "")
							rbPlanet.Checked = true;
						else if(TheObservation.Elements != "")
							rbElements.Checked = true;
						else
							rbCoordinates.Checked = true;
					
						lblObsDesc.Text = "Observation " + (ClickedNode.Index + 1) + " of " + ClickedNode.Parent.Nodes.Count + " in Plan " + ((Plan)ClickedNode.Parent.Tag).Name;
						lblObsStatus.Text = "Status: " + TheObservation.Status;
						lblObsFailureReason.Text = TheObservation.FailureReason;
						blockerBar1.Title = "Observation: " + TheObservation.Name + "(" + (ClickedNode.Index + 1) + " of " + ClickedNode.Parent.Nodes.Count + ")";

						// Sequence 0 is the first observation of its plan, which has nothing
						// before it, so the follow-on controls are forced to unchecked and zero.
						if(TheObservation.Sequence == 0)
						{
							chkImmAftPrev.Checked = false;
							txtTFP.Text = txtTol.Text = "0";
						}

						// The constraint list is rebuilt from the observation on each selection,
						// and m_LastSelConst goes back to -1 because an old index would refer to
						// the previous list. Each item's check box mirrors its Active flag.
						clbConstraints.Items.Clear();
						m_LastSelConst = -1;
						Constraint[] CA = TheObservation.ConstraintArray;
						for(int CN = 0; CN < CA.Length; CN++)
						{
							Constraint C = CA[CN];
							int CI = clbConstraints.Items.Add(C);
							if(C.Active)
								clbConstraints.SetItemCheckState(CI, CheckState.Checked);
							else
								clbConstraints.SetItemCheckState(CI, CheckState.Unchecked);

						}
						// The first constraint starts selected.
						clbConstraints.SelectedIndex = 0;

						UpdateUI();
						break;
					case NodeType.ImageSet:
						TheImage = (Image)ClickedNode.Tag;
						// Setup the data bindings
						txtImageDesc.DataBindings.Clear();
						txtImageDesc.DataBindings.Add("Text", TheImage, "Description");
						txtFilter.DataBindings.Clear();
						txtFilter.DataBindings.Add("Text", TheImage, "Filter");
						txtExposure.DataBindings.Clear();
						txtExposure.DataBindings.Add("Text", TheImage, "ExposureInterval");
						txtExposure.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtBinning.DataBindings.Clear();
						txtBinning.DataBindings.Add("Text", TheImage, "Binning");
						txtBinning.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtRepeatCount.DataBindings.Clear();
						txtRepeatCount.DataBindings.Add("Text", TheImage, "RepeatCount");
						txtRepeatCount.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtDither.DataBindings.Clear();
						txtDither.DataBindings.Add("Text", TheImage, "Dither");
						txtDither.DataBindings[0].Parse += new ConvertEventHandler(MainForm_Parse);
						txtImageDir.DataBindings.Clear();
						txtImageDir.DataBindings.Add("Text", TheImage, "Directory");
						chkAutoStack.DataBindings.Clear();
						chkAutoStack.DataBindings.Add("Checked", TheImage, "AutoStack");
						chkDarkFrame.DataBindings.Clear();
						chkDarkFrame.DataBindings.Add("Checked", TheImage, "DarkFrame");
						chkBias.DataBindings.Clear();
						chkBias.DataBindings.Add("Checked", TheImage, "Bias");
						chkDark.DataBindings.Clear();
						chkDark.DataBindings.Add("Checked", TheImage, "Dark");
						chkFlat.DataBindings.Clear();
						chkFlat.DataBindings.Add("Checked", TheImage, "Flat");
						chkHotPix.DataBindings.Clear();
						chkHotPix.DataBindings.Add("Checked", TheImage, "HotPix");
						lblImageDesc.Text = "ImageSet " + (ClickedNode.Index + 1) + " of " + ClickedNode.Parent.Nodes.Count + " in Observation " + ((Observation)ClickedNode.Parent.Tag).Name;
						lblImageStatus.Text = "Status: " + TheImage.Status;
						lblImageFailureReason.Text = TheImage.FailureReason;
						blockerBar1.Title = "ImageSet: " + TheImage.Name + "(" + (ClickedNode.Index + 1) + " of " + ClickedNode.Parent.Nodes.Count + ")";

						UpdateUI();
						break;
				}
				m_LoadingPage = false;

				// A press with any button other than the right one gives focus back to the tree. A
				// right press only sets tvDB.ContextMenu, after enabling and labelling that menu's
				// items from the current status.
				if(e.Button != MouseButtons.Right)
					tvDB.Select();
				else
				{
					// Toggle the contect menu based on what was selected...
					switch(NT)
					{
						case NodeType.Project:
							mnuDisableProject.Enabled = !((Project)ClickedNode.Tag).Disabled;
							tvDB.ContextMenu = mnuProject;
							break;
						case NodeType.Plan:
							// A running plan cannot be added to, resubmitted or deleted, and its
							// disable item is relabelled to stop it; a completed plan has only
							// Disable turned off.
							Plan.StatusValue ThePlanStatus = ((Plan)ClickedNode.Tag).Status;
							if(ThePlanStatus == Plan.StatusValue.Running)
							{
								mnuAddNewObservation.Enabled = false;
								mnuAddNewObservation.Text = "Can't add to running Plan";
								mnuDisablePlan.Text = "Stop running plan";
								mnuResubmit.Enabled = false;
								mnuResubmit.Text = "Can't resubmit running Plan";
								mnuDeletePlan.Enabled = false;
								mnuDeletePlan.Text = "Can't delete running Plan";
							}
							else
							{
								mnuAddNewObservation.Enabled = true;
								mnuAddNewObservation.Text = "Add new Observation";
								if(ThePlanStatus == Plan.StatusValue.Completed)
									mnuDisablePlan.Enabled = false;
								else
									mnuDisablePlan.Enabled = true;
								mnuDisablePlan.Text = "Disable Plan";
								mnuResubmit.Enabled = true;
								mnuResubmit.Text = "Resubmit Plan";
								mnuDeletePlan.Enabled = true;
								mnuDeletePlan.Text = "Delete Plan";
							}
							tvDB.ContextMenu = mnuPlan;
							break;
						case NodeType.Observation:
							// Observations and image sets are locked by the status of the plan
							// that owns them, reached through their parent links.
							Plan.StatusValue TheObsStatus = ((Observation)ClickedNode.Tag).Plan.Status;
							if(TheObsStatus == Plan.StatusValue.Running)
							{
								mnuAddNewImageSet.Enabled = false;
								mnuAddNewImageSet.Text = "Can't add to running Plan";
								mnuDeleteObservation.Enabled = false;
								mnuDeleteObservation.Text = "Can't delete from running Plan";
							}
							else
							{
								mnuAddNewImageSet.Enabled = true;
								mnuAddNewImageSet.Text = "Add new ImageSet";
								mnuDeleteObservation.Enabled = true;
								mnuDeleteObservation.Text = "Delete Observation";
							}
							tvDB.ContextMenu = mnuObservation;
							break;
						case NodeType.ImageSet:
							Plan.StatusValue TheImageStatus = ((Image)ClickedNode.Tag).Observation.Plan.Status;
							if(TheImageStatus == Plan.StatusValue.Running)
							{
								mnuImageDelete.Enabled = false;
								mnuImageDelete.Text = "Can't delete from running Plan";
							}
							else
							{
								mnuImageDelete.Enabled = true;
								mnuImageDelete.Text = "Delete ImageSet";
							}
							tvDB.ContextMenu = mnuImage;
							break;
					}
				}
			}
		}

		/// <summary>
		/// Shows the description of the node under the pointer as the tree's tooltip, and an empty
		/// tip over empty space or the root node.
		/// </summary>
		private void tvDB_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			TreeNode TN = tvDB.GetNodeAt(e.X, e.Y);
			if(TN == null)
				tipTreeInfo.SetToolTip(tvDB, "");
			else
			{
				NodeType NT = GetNodeType(TN);
				string tip = "";
				switch(NT)
				{
					case NodeType.Root:
						tip = "";
						break;
					case NodeType.Project:
						tip = ((Project)TN.Tag).Description;
						break;
					case NodeType.Plan:
						tip = ((Plan)TN.Tag).Description;
						break;
					case NodeType.Observation:
						tip = ((Observation)TN.Tag).Description;
						break;
					case NodeType.ImageSet:
						tip = ((Image)TN.Tag).Description;
						break;
				}
				// SetToolTip is called only when the text changes, not on every mouse move over
				// the same node.
				if(tip != tipTreeInfo.GetToolTip(tvDB))
					tipTreeInfo.SetToolTip(tvDB, tip);
			}
		}

		//----------- Main Menu Handlers ----------
		private void picSplash_Click(object sender, System.EventArgs e)
		{
			OpenHelp("AboutSplash.htm");
		}

		private void mnuImportAcpPlan_Click(object sender, System.EventArgs e)
		{
			ImportPlanForm IF = new ImportPlanForm(this);
			IF.ShowDialog(this);
		}

		private void lnkImportPlan_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			mnuImportAcpPlan_Click(sender, e);
		}

		/// <summary>
		/// Imports an RTML file into the database, then rebuilds the user tabs and the tree. The
		/// refresh timer is off during the run and turned back on at the end, even when the file
		/// dialog is cancelled.
		/// </summary>
		private void mnuImportRTML_Click(object sender, System.EventArgs e)
		{
			refreshTimer.Enabled = false;
			if(ofnImportRTML.ShowDialog() == DialogResult.OK)
			{
				RTML23.Importer RTMLI = new RTML23.Importer(m_DB);
				try
				{					
					Cursor = Cursors.WaitCursor;
					RTMLI.Import(ofnImportRTML.FileName);
				}
				catch(Exception E)
				{
					// A failed import is only reported; the code goes on to reload tabs and tree,
					// so anything the importer had already stored becomes visible.
					Cursor = Cursors.Default;
					MessageBox.Show(this, E.Message, "RTML Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				Cursor = Cursors.Default;
				// Add any new users that need adding
				ArrayList Users = m_DB.Users();
				// Every database user without a tab gets one tagged with its User object. Tabs are
				// matched by user ID, not by name or by object.
				foreach(User User in Users)
				{
					bool found = false;
					// Skip the add new user tab
					for(int TN = 1; TN < gpUserPanel.TabPages.Count; TN ++)
					{
						User TabUser = (User)gpUserPanel.TabPages[TN].Tag;
						if(TabUser.ID == User.ID)
						{
							found = true;
							break;
						}
					}
					if(!found)
					{
						TabPage TP = new TabPage(User.Name);
						TP.Tag = User;
						gpUserPanel.TabPages.Add(TP);
					}
				}

				// The first tab is selected, the tree is emptied and reloaded from the database,
				// and tvDB is placed on that tab.
				gpUserPanel.SelectedIndex = 0;
				tvDB.Nodes.Clear();
				TreeLoadProjectsAndPlans();
				gpUserPanel.TabPages[0].AddControl(tvDB);
				UpdateUI();
			}
			Refresh();
			refreshTimer.Enabled = true;
		}

		private void lnkImportRTML_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			mnuImportRTML_Click(sender, e);
		}

		/// <summary>
		/// Replaces the whole database with an exported file. A first pass checks the file before
		/// anything is deleted; then all users and their tabs are removed and a second reader loads
		/// the users one by one.
		/// </summary>
		private void mnuImportDatabase_Click(object sender, System.EventArgs e)
		{
			// Dangerous! Is ya really, rreeaallly sure about this? Chann't be odon
			DialogResult DR = MessageBox.Show(frmMain, "This will replace everything in the database. All of the current data will be lost.\r\nAre you sure?", "Database Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(DR == DialogResult.No)
				return;

			if(ofnImport.ShowDialog() != DialogResult.OK)
				return; // What a tease...

			StreamReader Input = File.OpenText(ofnImport.FileName);					
			XmlTextReader XR = new XmlTextReader(Input);
			// With no resolver, the reader fetches no external DTDs or entities named in the file.
			XR.XmlResolver = null;
			XR.WhitespaceHandling = WhitespaceHandling.Significant;
			XR.Read();
			// This skips the XML declaration and the comment that export writes ahead of
			// SchedulerData. A file that ends without it is refused.
			while(!(XR.NodeType == XmlNodeType.Element && XR.Name == "SchedulerData"))
				if(!XR.Read())
				{
					MessageBox.Show("This file does not contain database level export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					XR.Close();
					return;
				}
			// A missing or unreadable version is refused below as incompatible.
			float Version;
			// If the attribute is missing or not a number, Version becomes NaN; NaN never equals a
			// floor value, so the test below refuses the file.
			if(!float.TryParse(XR.GetAttribute("version"), out Version))
				Version = float.NaN;
			float MyVersion = m_DB.Version;
			// The whole-number part must match and the file may not be newer. With a database at
			// 3.10, a file at 3.05 is accepted, while 3.20 and 4.00 are refused.
			if(Math.Floor(Version) != Math.Floor(MyVersion) || Version > MyVersion)
			{
				MessageBox.Show(this, "The import data is for incompatible database version (" + XR.GetAttribute("version") + ")", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				XR.Close();
				return;
			}
			
			// Make sure it actually containes some data!
			XR.Read();
			// An empty SchedulerData element ends the import with no message and nothing deleted;
			// otherwise its first child must be a User element.
			if(XR.NodeType == XmlNodeType.EndElement && XR.Name == "SchedulerData")
			{
				XR.Close();
				return;
			}
			if(XR.Name != "User")
			{
				MessageBox.Show("This file does not contain database level export data.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				XR.Close();
				return;
			}

			// The first reader is closed before any deletion, so the second pass opens the file
			// anew.
			XR.Close();
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			tvDB.BeginUpdate();

			// Delete any existing users
			ArrayList Users = m_DB.Users();
			// Each user is deleted from the database and its tab removed. The tab search starts at
			// 1 and stops at the tab whose User has the same ID.
			foreach(User U in Users)
			{
				int User1TabIndex = 1; // Skip the add new user tab
				for(; User1TabIndex < gpUserPanel.TabPages.Count; User1TabIndex++)
				{
					User TabUser = (User)gpUserPanel.TabPages[User1TabIndex].Tag;
					if(TabUser.ID == U.ID)
					{
						break;
					}
				}
				m_DB.DeleteUser(U);
				gpUserPanel.TabPages.Remove(User1TabIndex);
			}

			// Clear the tree
			gpUserPanel.SelectedIndex = 0;
			tvDB.Nodes.Clear();
			gpUserPanel.TabPages[0].AddControl(tvDB);
			tabBrowse.SelectedIndex = (int)NodeType.Root;
			blockerBar1.Title = "ACP Scheduler";
			Refresh();

			// The skip loop here has no end-of-file check because the first pass already found
			// SchedulerData in this same file.
			Input = File.OpenText(ofnImport.FileName);					
			XR = new XmlTextReader(Input);
			XR.XmlResolver = null;
			XR.WhitespaceHandling = WhitespaceHandling.Significant;
			XR.Read();
			while(!(XR.NodeType == XmlNodeType.Element && XR.Name == "SchedulerData"))
				XR.Read();			

			// Loop thru and load the data, oh boy!
			// Whatever the file holds, the window is left working: file closed, tree shown, timer on.
			try
			{
				while(true)
				{
					XR.Read();
					if(XR.NodeType == XmlNodeType.EndElement && XR.Name == "SchedulerData")
					{
						break;
					}

					// Each pass of the loop reads one User element. The new user is made the
					// current user before ImportXml, so the data it reads is stored under that
					// user's ID.
					User U = new User(m_DB);
					m_DB.CurrentUser = U.ID;
					U.ImportXml(XR);
					TabPage TP = new TabPage(U.Name);
					TP.Tag = U;
					gpUserPanel.TabPages.Add(TP);
				}
			}
			finally
			{
				// Runs on success and on any exception from ImportXml, so the reader is closed,
				// the tree redrawn and reloaded, and the timer restarted either way.
				XR.Close();
				TreeLoadProjectsAndPlans();
				refreshTimer.Enabled = true;
				Cursor.Current = Cursors.Default;
				tvDB.EndUpdate();
			}
			// Shown only when the loop ended at the closing SchedulerData tag without an
			// exception.
			MessageBox.Show(this, "Database import successful.", "Database Import", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Export writes an XML declaration, a comment and a SchedulerData root holding the
		/// database version with two decimals, then lets m_DB write the contents; the import's skip
		/// loop and version check read this layout.
		/// </summary>
		private void mnuExportDatabase_Click(object sender, System.EventArgs e)
		{
			if(ofnExport.ShowDialog() != DialogResult.OK)
				return; // Too bad, ya cowardly bastard!!

			Cursor.Current = Cursors.WaitCursor;
			StreamWriter Output = File.CreateText(ofnExport.FileName);
			XmlTextWriter XW = new XmlTextWriter(Output);
			XW.Formatting = Formatting.Indented;
			XW.Indentation = 2;
			XW.WriteStartDocument();
			XW.WriteComment(" Do not hand edit or create these documents yourself! ");
			XW.WriteStartElement("SchedulerData");
			XW.WriteAttributeString("version", m_DB.Version.ToString("0.00"));
			m_DB.ExportXml(XW);
			XW.WriteEndElement();
			XW.WriteEndDocument();
			// Closing the writer also flushes and closes the file.
			XW.Close();
			Cursor.Current = Cursors.Default;
			MessageBox.Show(this, "Database export successful.", "Database Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		private void mnuBrowserExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// The dialog defaults to No, and only an explicit Yes continues. The tree is collapsed,
		/// every project enabled and every plan set pending before the project nodes are refreshed.
		/// </summary>
		private void mnuResubmitAll_Click(object sender, System.EventArgs e)
		{
			// Dangerous! Is ya really, rreeaallly sure about this? Chann't be odon
			DialogResult DR = MessageBox.Show(frmMain, "This will reset all Projects, Plans, Observations, and Images to an uncompleted state. Everything in the database will be eligible to be run.\r\nAre you sure?", "Reset All", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(DR != DialogResult.Yes)
				return;

			tvDB.CollapseAll();
			m_DB.MarkAllProjectsEnabled();
			m_DB.MarkAllPlansPending();
			TreeRefreshProjects();
		}

		private void mnuDeleteAllCompleted_Click(object sender, System.EventArgs e)
		{
			// Dangerous! Is ya really, rreeaallly sure about this? Chann't be odon
			DialogResult DR = MessageBox.Show(frmMain, "This will delete all Plans that have been completed. All items in completed items will be lost.\r\nAre you sure?", "Delete All Completed", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if(DR != DialogResult.Yes)
				return;
            
			tvDB.CollapseAll();
			int DeletedPlanCount = m_DB.DeleteCompletedPlans();
			// The change event of this deletion names no plan, so the tree is reloaded here, and
			// the page of what was selected goes with its node.
			tvDB.Nodes.Clear();
			TreeLoadProjectsAndPlans();
			tabBrowse.SelectedIndex = (int)NodeType.Root;
			blockerBar1.Title = "ACP Scheduler";
		}

		private void mnuHelpContents_Click(object sender, System.EventArgs e)
		{
			OpenHelp("contents");
		}

		private void mnuHelpIndex_Click(object sender, System.EventArgs e)
		{
			OpenHelp("index");
		}

		private void mnuHelpSearch_Click(object sender, System.EventArgs e)
		{
			OpenHelp("search");
		}

		private void mnuHelpAbout_Click(object sender, System.EventArgs e)
		{
			OpenHelp("AboutScheduler.htm");
		}

		//----------- Context Menu Handlers ----------
		private void mnuExpandAll_Click(object sender, System.EventArgs e)
		{
			// Acts on the node remembered by the last mouse press and does nothing if that press
			// hit empty space; the node is selected again after expanding.
			if(m_SelectedNode == null)
				return;
			m_SelectedNode.ExpandAll();
			tvDB.SelectedNode = m_SelectedNode;
		}

		private void mnuRename_Click(object sender, System.EventArgs e)
		{
			if(m_SelectedNode == null)
				return;
			// The remembered node is made the selection again before label editing starts, so the
			// rename applies to the node the menu was opened on.
			tvDB.SelectedNode = m_SelectedNode;
			tvDB.BeginEdit();
		}
	}
}
