/*
 * Carries out the browser form's context-menu commands, save buttons and field-change handlers for
 * a tree of Projects, Plans, Observations and ImageSets held in tvDB, where each node's Tag is its
 * database record. Most handlers act on m_SelectedNode and branch on GetNodeType. They change the
 * record through m_DB or the record's own methods, then add, relabel, re-icon or remove tree nodes
 * to match. Export writes a SchedulerData root carrying a version attribute. Import requires that
 * root and a compatible version, and the child elements must be of the level just below the
 * selected node. During bulk work refreshTimer is stopped and tree redraws are batched with
 * BeginUpdate/EndUpdate.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using ALRINO.Profile;
using TabPage = ALRINO.Scheduler.Controls.GroupPanel.TabPage;

namespace ALRINO.Scheduler
{
	public partial class BrowserForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Adds one new child record one level below the selected node: a Plan under a Project, an
		/// Observation under a Plan, or an ImageSet under an Observation. The record is created by
		/// m_DB with the parent's ID, and the tree node is tagged with it. The new node is then
		/// selected through the normal mouse-down path and put into label editing.
		/// </summary>
		private void mnuAddNew_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			m_SelectedNode.Expand();
			NodeType type = GetNodeType(m_SelectedNode);
			TreeNode newNode = null;

			tvDB.BeginUpdate();
			switch(type)
			{
				case NodeType.Project:
					Plan planData = m_DB.AddNewPlan(((Project)m_SelectedNode.Tag).ID);
					newNode = m_SelectedNode.Nodes.Add(planData.Name);
					newNode.Tag = planData;
					SetPlanIcon(newNode);
					break;
				case NodeType.Plan:
					Observation obsData = m_DB.AddNewObservation(((Plan)m_SelectedNode.Tag).ID);
					newNode = m_SelectedNode.Nodes.Add(obsData.Name);
					newNode.Tag = obsData;
					SetObservationIcon(newNode);
					break;
				case NodeType.Observation:
					Image imageData = m_DB.AddNewImage(((Observation)m_SelectedNode.Tag).ID);
					newNode = m_SelectedNode.Nodes.Add(imageData.Name);
					newNode.Tag = imageData;
					SetImageIcon(newNode);
					// Nodes.Add appends, so PrevNode is the ImageSet that was last before this
					// one. When it exists, its eleven acquisition settings are copied into the new
					// set. The first ImageSet under an Observation keeps the defaults from
					// AddNewImage.
					TreeNode prev = newNode.PrevNode;
					if (prev != null)
					{
						Image prevImageData = (Image) prev.Tag;
						imageData.AutoStack = prevImageData.AutoStack;
						imageData.Bias = prevImageData.Bias;
						imageData.Binning = prevImageData.Binning;
						imageData.Dark = prevImageData.Dark;
						imageData.Directory = prevImageData.Directory;
						imageData.Dither = prevImageData.Dither;
						imageData.ExposureInterval = prevImageData.ExposureInterval;
						imageData.Filter = prevImageData.Filter;
						imageData.Flat = prevImageData.Flat;
						imageData.HotPix = prevImageData.HotPix;
						imageData.RepeatCount = prevImageData.RepeatCount;
						// Update runs once, after every copied field is assigned.
						imageData.Update(false);
					}
					break;
				default:
					// Only the three parent levels can receive a child here. Root and ImageSet
					// nodes reach this branch.
					throw new System.Exception("Internal error: Wrong node type");
			}
			tvDB.EndUpdate();
			// Expanding after EndUpdate shows the new child, so its Bounds give a real rectangle
			// for the simulated click below.
			m_SelectedNode.Expand();
			
			// Simulate a mouse down event to select the node and start editing
			Rectangle rect = newNode.Bounds;
			// The click point is one pixel inside the node's top-left corner. For bounds at left
			// 40 and top 80 it is (41, 81), which lands on the new node.
			MouseEventArgs ancillaryArgs = new MouseEventArgs(MouseButtons.Left,1,rect.Left+1,rect.Top+1,0);
			tvDB_MouseDown(sender,ancillaryArgs);
			// Assigned after the simulated click so that BeginEdit works on the new node, whatever
			// tvDB_MouseDown chose.
			m_SelectedNode = newNode;
			tvDB.Select();
			tvDB.BeginEdit();
		}

		/// <summary>
		/// Deletes the selected record and its descendants after a Yes/No prompt whose default
		/// button is No. The record is removed through m_DB first, then TreeDeleteSelectedNode
		/// removes the tree node.
		/// </summary>
		private void mnuDelete_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			NodeType type = GetNodeType(m_SelectedNode);
			DialogResult d = DialogResult.No;
			switch(type)
			{
				case NodeType.Root:
					break;
				case NodeType.Project:
					d = MessageBox.Show(frmMain,
						"This will delete its Plans, Observations, and ImageSets as well as the Project.\r\n" +
						"Are you sure?", "Delete Project",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
					if (d == DialogResult.Yes)
						m_DB.DeleteProject((Project)m_SelectedNode.Tag);
					break;
				case NodeType.Plan:
					d = MessageBox.Show(frmMain,
						"This will delete its Observations, and ImageSets as well as the Plan.\r\n" +
						"Are you sure?", "Delete Plan",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
					if (d == DialogResult.Yes)
						m_DB.DeletePlan((Plan)m_SelectedNode.Tag);
					break;
				case NodeType.Observation:
					d = MessageBox.Show(frmMain,
						"This will delete its and ImageSets as well as the Observation.\r\n" +
						"Are you sure?", "Delete Observation",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
					if (d == DialogResult.Yes)
						m_DB.DeleteObservation((Observation)m_SelectedNode.Tag);
					break;
				case NodeType.ImageSet:
					d = MessageBox.Show(frmMain,
						"Are you sure you want to delete this ImageSet?", "Delete ImageSet",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question,
						MessageBoxDefaultButton.Button2);
					if (d == DialogResult.Yes)
						m_DB.DeleteImage((Image)m_SelectedNode.Tag);
					break;
			}
			// A Root node leaves d at No, and so does a declined prompt, so only confirmed
			// deletions reach the tree removal.
			if (d == DialogResult.No) return;

			TreeDeleteSelectedNode();
		}

		/// <summary>
		/// For a Project, clears Disabled, saves it, and resubmits every child Plan whose status is
		/// not Running. For a Plan that is not Running, resubmits it and re-enables its parent
		/// Project. Icon index 5 is the one used for enabled projects on import. Other node types
		/// return without a repaint.
		/// </summary>
		private void mnuResubmit_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			m_SelectedNode.Collapse();
			NodeType type = GetNodeType(m_SelectedNode);
			Plan plan;
			Project project;
			switch(type)
			{
				case NodeType.Project: // Enable the project and resubmit all plans that are not running
					project = (Project)m_SelectedNode.Tag;
					project.Disabled = false;
					project.Update();
					m_SelectedNode.SelectedImageIndex = m_SelectedNode.ImageIndex = 5;

					if(m_SelectedNode.Nodes.Count > 0 )
					{
						foreach (TreeNode node in m_SelectedNode.Nodes)
						{
							// Every child of a Project node is expected to carry a Plan in its
							// Tag.
							plan = (Plan) node.Tag;
							if(plan.Status != Plan.StatusValue.Running )
							{	plan.Resubmit();
								SetPlanIcon(node);
							}
						}
					}
					break;
				case NodeType.Plan:	// Resubmit (unless it is running), and enable the parent project
					plan = (Plan)m_SelectedNode.Tag;
					// A running Plan is left alone, and in that case its parent Project is not
					// re-enabled either.
					if(plan.Status != Plan.StatusValue.Running )
					{	
							plan.Resubmit();
						SetPlanIcon(m_SelectedNode);
						project = (Project)m_SelectedNode.Parent.Tag;
						project.Disabled = false;
						project.Update();
						m_SelectedNode.Parent.SelectedImageIndex = m_SelectedNode.Parent.ImageIndex = 5;
					}
					break;
				default:
					return;
			}

			Refresh();
		}

		/// <summary>
		/// Writes the selected record to an XML file chosen by the user. The file holds a
		/// declaration, a warning comment and a SchedulerData root. The record's own ExportXml
		/// writes its element, and any nested data, inside that root.
		/// </summary>
		private void mnuExport_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			NodeType type = GetNodeType(m_SelectedNode);

			if (ofnExport.ShowDialog() != DialogResult.OK) return;

			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			StreamWriter file = File.CreateText(ofnExport.FileName);
			XmlTextWriter xmlFile = new XmlTextWriter(file);
			xmlFile.Formatting = Formatting.Indented;
			xmlFile.Indentation = 2;
			xmlFile.WriteStartDocument();
			xmlFile.WriteComment(" Do not hand edit or create these documents yourself! ");

			xmlFile.WriteStartElement("SchedulerData");
			// Written with two decimals, so a database version of 2.1 is stored as "2.10". The
			// import handlers compare against this value.
			xmlFile.WriteAttributeString("version", m_DB.Version.ToString("0.00"));
			switch(type)
			{
				case NodeType.Project:
					((Project)m_SelectedNode.Tag).ExportXml(xmlFile);
					break;
				case NodeType.Plan:
					((Plan)m_SelectedNode.Tag).ExportXml(xmlFile);
					break;
				case NodeType.Observation:
					((Observation)m_SelectedNode.Tag).ExportXml(xmlFile);
					break;
				case NodeType.ImageSet:
					((Image)m_SelectedNode.Tag).ExportXml(xmlFile);
					break;
				default:
					return;
			}

			xmlFile.WriteEndElement();
			xmlFile.WriteEndDocument();
			xmlFile.Close();
			Cursor.Current = Cursors.Default;
			refreshTimer.Enabled = true;

			MessageBox.Show(this, type.ToString() + " export successful.",
				"Database Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Imports records from an export file as children of the selected node. Each top-level
		/// element must be the kind that belongs one level below it: Plan under a Project,
		/// Observation under a Plan, ImageSet under an Observation. For each element a new record
		/// is created through m_DB, filled by its ImportXml, and shown with nodes for the children
		/// it loaded. The last imported node ends up selected.
		/// </summary>
		private void mnuImport_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			m_SelectedNode.Expand();
			NodeType type = GetNodeType(m_SelectedNode);

			if (ofnImport.ShowDialog() != DialogResult.OK) return;

			StreamReader file = File.OpenText(ofnImport.FileName);
			XmlTextReader xmlFile = new XmlTextReader(file);
			// With no resolver, external resources such as DTDs are not fetched while reading.
			xmlFile.XmlResolver = null;
			// Indentation between elements is not reported as nodes, so each Read in the loop
			// below lands on markup rather than layout whitespace.
			xmlFile.WhitespaceHandling = WhitespaceHandling.Significant;
			xmlFile.Read();
			// Skip the declaration and the leading comment written by export until the
			// SchedulerData root is reached. A file that ends without it is refused.
			while (xmlFile.NodeType != XmlNodeType.Element ||
				xmlFile.Name != "SchedulerData")
				if (!xmlFile.Read())
				{
					MessageBox.Show("This file does not contain export data.", "Database Import",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					xmlFile.Close();
					return;
				}
			// A missing or unreadable version is refused below as incompatible.
			float version;
			if (!float.TryParse(xmlFile.GetAttribute("version"), out version))
				version = float.NaN;
			float dbVersion = m_DB.Version;
			// Accepts a file only if its whole-number part matches the database and it is not
			// newer. With a database at 1.20, "1.10" passes, while "1.30" (newer) and "2.00"
			// (different major part) are refused.
			if (Math.Floor(version) != Math.Floor(dbVersion) || version>dbVersion)
			{
				MessageBox.Show(this, "The import data is for incompatible database version (" +
					xmlFile.GetAttribute("version") + ")", "Database Import",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				xmlFile.Close();
				return;
			}
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			tvDB.BeginUpdate();
			TreeNode newNode = null;
			// Each pass reads one node past the previous record. The loop stops at the closing
			// SchedulerData tag.
			while(true)
			{
				xmlFile.Read();
				if (xmlFile.NodeType == XmlNodeType.EndElement &&
					xmlFile.Name == "SchedulerData") break;

				switch(type)
				{
					case NodeType.Project:
						// Any other node name here refuses the rest of the file. Plans already
						// imported in earlier passes stay in the database and the tree.
						if (xmlFile.Name != "Plan")
						{
							MessageBox.Show("This file does not contain Plan export data.", "Database Import",
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							xmlFile.Close();
							refreshTimer.Enabled = true;
							Cursor.Current = Cursors.Default;
							tvDB.EndUpdate();
							return;
						}
						Plan planData = m_DB.AddNewPlan(((Project)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(planData.Name);
						newNode.Tag = planData;
						planData.ImportXml(xmlFile);
						newNode.Text = planData.Name;
						SetPlanIcon(newNode);
						ArrayList obs = planData.Observations;
						foreach (Observation obsData in obs)
						{
							TreeNode newObsNode = newNode.Nodes.Add(obsData.Name);
							newObsNode.Tag = obsData;
							SetObservationIcon(newObsNode);
						}
						break;
					case NodeType.Plan:
						if (xmlFile.Name != "Observation")
						{
							MessageBox.Show("This file does not contain Observation export data.", "Database Import",
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							xmlFile.Close();
							refreshTimer.Enabled = true;
							Cursor.Current = Cursors.Default;
							tvDB.EndUpdate();
							return;
						}
						Observation observation = m_DB.AddNewObservation(((Plan)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(observation.Name);
						newNode.Tag = observation;
						// The Sequence assigned by AddNewObservation is kept, and the value in the
						// file is discarded. Update then stores the restored value.
						short sequence = observation.Sequence;
						observation.ImportXml(xmlFile);
						observation.Sequence = sequence;
						observation.Update(true);
						newNode.Text = observation.Name;
						SetObservationIcon(newNode);
						ArrayList images = observation.Images;
						foreach (Image imageData in images)
						{
							TreeNode newImageNode = newNode.Nodes.Add(imageData.Name);
							newImageNode.Tag = imageData;
							SetImageIcon(newImageNode);
						}
						break;
					case NodeType.Observation:
						if (xmlFile.Name != "ImageSet")
						{
							MessageBox.Show("This file does not contain ImageSet export data.", "Database Import",
								MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							xmlFile.Close();
							refreshTimer.Enabled = true;
							Cursor.Current = Cursors.Default;
							tvDB.EndUpdate();
							return;
						}
						Image image = m_DB.AddNewImage(((Observation)m_SelectedNode.Tag).ID);
						newNode = m_SelectedNode.Nodes.Add(image.Name);
						newNode.Tag = image;
						// Same Sequence handling as for Observations: the position given by
						// AddNewImage wins over the one in the file.
						short seq = image.Sequence;
						image.ImportXml(xmlFile);
						image.Sequence = seq;
						image.Update(true);
						newNode.Text = image.Name;
						SetImageIcon(newNode);
						break;
				}
			}
			xmlFile.Close();
			refreshTimer.Enabled = true;
			Cursor.Current = Cursors.Default;
			tvDB.EndUpdate();
			m_SelectedNode.Expand();
			// Simulate a mouse down event to select the node and start editing
			Rectangle rect = newNode.Bounds;
			MouseEventArgs ancillaryArgs = new MouseEventArgs(MouseButtons.Left,1,rect.Left+1,rect.Top+1,0);
			// Selects the last imported node through the mouse-down path, as mnuAddNew_Click does,
			// but without starting label editing.
			tvDB_MouseDown(sender,ancillaryArgs);
			m_SelectedNode = newNode;
			tvDB.Select();
			MessageBox.Show(this, "Import successful.",
				"Database Import", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Disables a single Plan and refreshes its icon. It acts only on Plan nodes.
		/// </summary>
		private void mnuDisablePlan_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Plan) return;

			m_SelectedNode.Collapse();
			Plan plan = (Plan)m_SelectedNode.Tag;
			plan.Disable();
			SetPlanIcon(m_SelectedNode);
			Refresh();
		}

		/// <summary>
		/// Removes every Completed Plan under the selected Project from both the database and the
		/// tree, without a confirmation prompt. The index advances only when a plan is kept,
		/// because removing a node shifts the next sibling into the same slot. With [Completed,
		/// Running, Completed], index 0 is removed, Running moves the index to 1, and the last
		/// Completed is removed at index 1.
		/// </summary>
		private void mnuDelCompleted_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;

			int inumber = 0;
			while (m_SelectedNode.Nodes.Count > inumber)
			{
				TreeNode n = m_SelectedNode.Nodes[inumber];
				Plan p = (Plan)n.Tag;

				if (p.Status == Plan.StatusValue.Completed)
				{
					m_DB.DeletePlan(p);
					n.Remove();
				}
				else
					inumber++;
			}
		}

		/// <summary>
		/// Marks the Project disabled and saves it, disables each child Plan that is not Running,
		/// and re-icons all plans. Index 6 is the disabled-project icon. A Project with no plans is
		/// left unchanged.
		/// </summary>
		private void mnuDisableProject_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;
			if (m_SelectedNode.Nodes.Count == 0) return;

			m_SelectedNode.Collapse();
			Project project = (Project) m_SelectedNode.Tag;
			project.Disabled = true;
			project.Update();
			
			foreach(TreeNode node in m_SelectedNode.Nodes)
			{
				Plan plan = (Plan) node.Tag;
				if(plan.Status != Plan.StatusValue.Running )
				{	plan.Disable();
				}
				SetPlanIcon(node);
			}
			m_SelectedNode.ImageIndex = m_SelectedNode.SelectedImageIndex = 6;

			Refresh();
		}

		/// <summary>
		/// The image menu's rename reuses the general rename handler.
		/// </summary>
		private void mnuImgRename_Click(object sender, System.EventArgs e)
		{
			mnuRename_Click(sender,e);
		}

		/// <summary>
		/// The image menu's delete reuses mnuDelete_Click, including its confirmation prompt.
		/// </summary>
		private void mnuImageDelete_Click(object sender, System.EventArgs e)
		{
			mnuDelete_Click(sender,e);
		}

		/// <summary>
		/// Adds a top-level Project node and makes it both the tree's selection and m_SelectedNode.
		/// It starts with icon 6, the index import uses for disabled projects.
		/// </summary>
		private void mnuAddNewProject_Click(object sender, System.EventArgs e)
		{
			tvDB.BeginUpdate();
			Project prjData = m_DB.AddNewProject();
			TreeNode newNode = tvDB.Nodes.Add(prjData.Name);
			newNode.Tag = prjData;
			m_SelectedNode = tvDB.SelectedNode = newNode;
			
			newNode.ImageIndex = newNode.SelectedImageIndex = 6;
			tvDB.EndUpdate();
			tvDB.Select();
			Refresh();
		}

		/// <summary>
		/// Reads an export file the same way as mnuImport_Click but accepts only Project elements.
		/// Each one is added as a new top-level node, with icon 6 or 5 depending on its Disabled
		/// flag and a child node for each Plan it loaded.
		/// </summary>
		private void mnuImportProject_Click(object sender, System.EventArgs e)
		{
			if (ofnImport.ShowDialog() != DialogResult.OK) return;

			StreamReader file = File.OpenText(ofnImport.FileName);
			XmlTextReader xmlFile = new XmlTextReader(file);
			xmlFile.XmlResolver = null;
			xmlFile.WhitespaceHandling = WhitespaceHandling.Significant;
			xmlFile.Read();

			while (xmlFile.NodeType != XmlNodeType.Element ||
				xmlFile.Name != "SchedulerData")
				if (!xmlFile.Read())
				{
					MessageBox.Show("This file does not contain export data.", "Database Import",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					xmlFile.Close();
					return;
				}
			// A missing or unreadable version is refused below as incompatible.
			float version;
			if (!float.TryParse(xmlFile.GetAttribute("version"), out version))
				version = float.NaN;
			float dbVersion = m_DB.Version;
			if (Math.Floor(version) != Math.Floor(dbVersion) || version>dbVersion)
			{
				MessageBox.Show(this, "The import data is for incompatible database version (" +
					xmlFile.GetAttribute("version") + ")", "Database Import",
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				xmlFile.Close();
				return;
			}
			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;

			tvDB.BeginUpdate();
			while(true)
			{
				xmlFile.Read();
				if (xmlFile.NodeType == XmlNodeType.EndElement &&
					xmlFile.Name == "SchedulerData") break;

				// Only Project elements are accepted here. Projects imported before a mismatch
				// remain in the database and the tree, and no success is reported.
				if(xmlFile.Name != "Project")
				{
					MessageBox.Show("This file does not contain Project export data.", "Database Import",
						MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					xmlFile.Close();
					refreshTimer.Enabled = true;
					Cursor.Current = Cursors.Default;
					tvDB.EndUpdate();
					return;
				}
				Project prjData = m_DB.AddNewProject();
				TreeNode newNode = tvDB.Nodes.Add(prjData.Name);
				newNode.Tag = prjData;

				prjData.ImportXml(xmlFile);
				newNode.Text = prjData.Name;
				
				if (prjData.Disabled)	newNode.ImageIndex = newNode.SelectedImageIndex = 6;
				else					newNode.ImageIndex = newNode.SelectedImageIndex = 5;
				ArrayList plans = prjData.Plans;
				foreach (Plan planData in plans)
				{
					TreeNode newPlanNode = newNode.Nodes.Add(planData.Name);
					newPlanNode.Tag = planData;
					SetPlanIcon(newPlanNode);
				}
			}
			xmlFile.Close();
			tvDB.EndUpdate();
			refreshTimer.Enabled = true;
			Cursor.Current = Cursors.Default;
			
			MessageBox.Show(this, "Import successful.",
				"Database Import", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Starts in-place renaming of the selected observer tab.
		/// </summary>
		private void mnuRenameUser_Click(object sender, System.EventArgs e)
		{
			gpUserPanel.SelectedTab.BeginEdit();
		}

		/// <summary>
		/// In single-user mode, a new observer is refused once m_DB lists at least one user.
		/// Otherwise a User is built from m_DB and shown as a new, selected tab whose Tag holds it.
		/// </summary>
		private void mnuAddNewUser_Click(object sender, System.EventArgs e)
		{
			if(m_bSingleUser)
			{
				ArrayList Users = m_DB.Users();
				if(Users.Count >= 1)
				{
					MessageBox.Show(this, "Single-user license or trial period. Cannot add another observer.", 
						"Add New Observer", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
				
			User userData = new User(m_DB);

			TabPage tpNew = new TabPage(userData.Name);
			tpNew.Tag = userData;
			gpUserPanel.TabPages.Add(tpNew);
			gpUserPanel.SelectedTab = tpNew;
		}

		/// <summary>
		/// Writes the current observer's data in the same SchedulerData wrapper and version format
		/// as mnuExport_Click.
		/// </summary>
		private void mnuExportUserProjects_Click(object sender, System.EventArgs e)
		{
			if (ofnExport.ShowDialog() != DialogResult.OK) return;

			refreshTimer.Enabled = false;
			Cursor.Current = Cursors.WaitCursor;
			StreamWriter file = File.CreateText(ofnExport.FileName);
			XmlTextWriter xmlFile = new XmlTextWriter(file);
			xmlFile.Formatting = Formatting.Indented;
			xmlFile.Indentation = 2;
			xmlFile.WriteStartDocument();
			xmlFile.WriteComment(" Do not hand edit or create these documents yourself! ");

			xmlFile.WriteStartElement("SchedulerData");
			xmlFile.WriteAttributeString("version", m_DB.Version.ToString("0.00"));

			User user = new User(m_DB.CurrentUser, m_DB);
			user.ExportXml(xmlFile);

			xmlFile.WriteEndElement();
			xmlFile.WriteEndDocument();
			xmlFile.Close();
			refreshTimer.Enabled = true;
			Cursor.Current = Cursors.Default;

			MessageBox.Show(this, "Observer export successful.",
				"Database Export", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		/// <summary>
		/// Deletes the observer shown on the selected tab after a prompt whose default button is
		/// No. The selection moves to tab 0 before the current tab is removed. The tree is cleared,
		/// and the selection-changed handler is then called directly for the new first tab so the
		/// tree is filled for that observer.
		/// </summary>
		private void mnuDeleteUser_Click(object sender, System.EventArgs e)
		{
				DialogResult d = MessageBox.Show(frmMain,
					"This will delete the Observer's Projects, Plans, Observations, and " +
					" Images as well as the Observer.\r\n" +
					"Are you sure?", "Delete Observer",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question,
					MessageBoxDefaultButton.Button2);
					
				if (d == DialogResult.Yes)
				{
					TabPage tpCurrent = gpUserPanel.SelectedTab;
					gpUserPanel.SelectedIndex = 0;
					User userData = (User) tpCurrent.Tag;
				
					m_DB.DeleteUser(userData);
					gpUserPanel.TabPages.Remove(tpCurrent);
					tvDB.Nodes.Clear();
					
					tpCurrent = gpUserPanel.TabPages[0];
					gpUserPanel_SelectedIndexChanged(tpCurrent, null);
				}
		}

		#region Folder Browsing Events
		/// <summary>
		/// Returns "-" when the user cancels either dialog, and every caller treats that as abort.
		/// Returns "" when FolderDialog answers No, and callers pass that value on like a folder.
		/// Otherwise returns the chosen path, which is remembered in m_LastFolder and in the
		/// profile under "browser"/"last folder" so the next browse starts there.
		/// </summary>
		private string getFolder(string nodeType)
		{
			FolderDialog fldDialog = new FolderDialog();
			System.Windows.Forms.DialogResult result = fldDialog.ShowDialog(this);
			if (result == DialogResult.Cancel) return "-";
			if (result == DialogResult.No) return "";
			fldBrowse.Description = "Select the folder for all ImageSets belonging to this " + nodeType +".";
			fldBrowse.ShowNewFolderButton = true;
			fldBrowse.RootFolder = Environment.SpecialFolder.Desktop;
			fldBrowse.SelectedPath = m_LastFolder;
			if (fldBrowse.ShowDialog(this) != DialogResult.OK) return "-";
			m_LastFolder = fldBrowse.SelectedPath;
			m_Profile.SetValue("browser", "last folder", m_LastFolder);
			return m_LastFolder;
		}

		/// <summary>
		/// Applies a folder choice to all ImageSets under the selected Project through
		/// SetFoldersForObject, using the object ID and the type name "Project".
		/// </summary>
		private void mnuProjectFolder_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Project) return;

			int id = ((Project)m_SelectedNode.Tag).ID;
			string folder = getFolder("Project");
			if (folder == "-") return;

			m_SelectedNode.Collapse();
			m_DB.SetFoldersForObject(id,"Project",folder);
		}

		/// <summary>
		/// Applies a folder choice to all ImageSets under the selected Plan, using the type name
		/// "Plan".
		/// </summary>
		private void mnuPlanFolder_Click(object sender, System.EventArgs e)
		{
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Plan) return;
			
			int id = ((Plan)m_SelectedNode.Tag).ID;
			string folder = getFolder("Plan");
			if (folder == "-") return;

			m_SelectedNode.Collapse();
			m_DB.SetFoldersForObject(id,"Plan",folder);
		}

		/// <summary>
		/// Applies a folder choice to the selected Observation's ImageSets. Each child Image object
		/// then calls Refresh, so the records already in the tree pick up the new folder.
		/// </summary>
		private void mnuObservationFolder_Click(object sender, System.EventArgs e)
		{		
			if (m_SelectedNode == null) return;
			if (GetNodeType(m_SelectedNode) != NodeType.Observation) return;

			int id = ((Observation)m_SelectedNode.Tag).ID;
			string folder = getFolder("Observation");
			if (folder == "-") return;

			m_DB.SetFoldersForObject(id,"Observation",folder);
			foreach (TreeNode node in m_SelectedNode.Nodes) ((Image)node.Tag).Refresh();
		}
		#endregion

		#region Update Events
		/// <summary>
		/// Saves the selected Project, confirms with a balloon tip, updates the UI state, and
		/// returns focus to the tree.
		/// </summary>
		private void btnSaveProject_Click(object sender, System.EventArgs e)
		{
			((Project)m_SelectedNode.Tag).Update();
			ShowBalloon(btnSaveProject, "Project record updated.",
				"Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		private void btnSavePlan_Click(object sender, System.EventArgs e)
		{
			Plan plan = (Plan)m_SelectedNode.Tag;
			// A Plan whose EarliestValid is false is saved with RunAtTime turned off.
			if (!plan.EarliestValid) plan.RunAtTime = false;
			plan.Update(false);
			ShowBalloon(btnSavePlan, "Plan record updated.",
				"Schedule Database", SystemIcons.Information);	
			UpdateUI();
			tvDB.Select();
		}

		/// <summary>
		/// Copies the editor values of the constraint selected in clbConstraints into its
		/// ParamValue array, then saves the Observation. For a checked constraint, "True/False"
		/// parameters become true, "Sky" takes the sky combo's value, and other types go through
		/// Convert.ChangeType. For example, "12" becomes 12 when ParamType is int, while "abc"
		/// throws and is reported. For an unchecked constraint the parameters are set to null.
		/// </summary>
		private void btnSaveObs_Click(object sender, System.EventArgs e)
		{
			int index = clbConstraints.SelectedIndex;
			// With no constraint selected, only the Observation itself is saved.
			if (index != -1)
			{
				Constraint cst = (Constraint) clbConstraints.Items[index];
				if (clbConstraints.GetItemChecked(index))
				{
					switch(cst.ParamTypeString[0])
					{
						case "True/False":
							((object[])cst.ParamValue)[0] = true;
							break;

						case "Sky":
							((object[])cst.ParamValue)[0] = cbSkyCondition.SelectedValue;
							break;

						default:
							try
							{
								((object[])cst.ParamValue)[0] = Convert.ChangeType(
									txtConstraint1.Text,cst.ParamType[0]);
							}
							catch
							{
								// On a conversion failure the handler restores the previous
								// constraint selection and returns, so nothing is saved.
								ShowBalloon(txtConstraint1,
									"The value must be " + cst.ParamTypeString[0] + ".",
									"Input Error",	SystemIcons.Exclamation);
								clbConstraints.SelectedIndex = m_LastSelConst;
								frmMain.BringToFront();
								return;
							}
							break;
					}
					// A second parameter exists only when ParamName has more than one entry. It
					// has no "Sky" case.
					if (cst.ParamName.Length > 1)
						switch(cst.ParamTypeString[1])
					{
						case "True/False":
							((object[])cst.ParamValue)[1] = true;
							break;

						default:
							try
							{
								((object[])cst.ParamValue)[1] = Convert.ChangeType(
									txtConstraint2.Text,cst.ParamType[1]);
							}
							catch
							{
								ShowBalloon(txtConstraint2,
									"The value must be " + cst.ParamTypeString[1] + ".",
									"Input Error",	SystemIcons.Exclamation);
								clbConstraints.SelectedIndex = m_LastSelConst;
								frmMain.BringToFront();
								return;
							}
							break;
					}
				}
				else
				{
					((object[])cst.ParamValue)[0] = null;
					if (cst.ParamName.Length > 1) ((object[])cst.ParamValue)[1] = null;
				}
			}
			// The node's label is reset before the Observation record is saved.
			SetObservationLabel(m_SelectedNode);
			((Observation)m_SelectedNode.Tag).Update(false);
			ShowBalloon(btnSaveObs, "Observation record updated.",
				"Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		/// <summary>
		/// Resets the ImageSet node's label, saves the record, and confirms with a balloon tip.
		/// </summary>
		private void btnSaveImage_Click(object sender, System.EventArgs e)
		{
			SetImageLabel(m_SelectedNode);
			((Image)m_SelectedNode.Tag).Update(false);
			ShowBalloon(btnSaveImage, "ImageSet record updated.",
				"Schedule Database", SystemIcons.Information);
			UpdateUI();
			tvDB.Select();
		}

		/// <summary>
		/// Saves the observer held in the selected tab's Tag.
		/// </summary>
		private void btnSaveUser_Click(object sender, System.EventArgs e)
		{
			((User)gpUserPanel.SelectedTab.Tag).Update();
			ShowBalloon(btnSaveUser, "Observer record updated.",
				"Schedule Database", SystemIcons.Information);
			UpdateUI();
		}
		#endregion

		#region UI Event Handlers
/// <summary>
/// Shared change handler for editor fields. It is ignored while m_LoadingPage is set, so filling
/// the page from a record does not mark the tab as being edited.
/// </summary>
private void MainForm_FieldChanged(object sender, System.EventArgs e)
{
	if (m_LoadingPage) return;
	CurrentTabEditing = true;
	UpdateUI();
}

/// <summary>
/// dtpNotBefore and dtpNotBefore2 mirror each other's checkbox. While m_DtpCheckboxLock is set, the
/// change event raised on the partner returns at once, so one user click does not bounce back and
/// forth and marks the page changed only once.
/// </summary>
private void dtpNotBefore_CheckedChanged(object sender, System.EventArgs e)
{
	if (m_LoadingPage || m_DtpCheckboxLock) return;
	m_DtpCheckboxLock = true;
	dtpNotBefore2.Checked = dtpNotBefore.Checked;
	m_DtpCheckboxLock = false;
	MainForm_FieldChanged(sender, e);
}

private void dtpNotBefore2_CheckedChanged(object sender, System.EventArgs e)
{
	if (m_LoadingPage || m_DtpCheckboxLock) return;
	m_DtpCheckboxLock = true;
	dtpNotBefore.Checked = dtpNotBefore2.Checked;
	m_DtpCheckboxLock = false;
	MainForm_FieldChanged(sender, e);
}

/// <summary>
/// Same mirroring for the NotAfter pair of pickers.
/// </summary>
private void dtpNotAfter_CheckedChanged(object sender, System.EventArgs e)
{
	if (m_LoadingPage || m_DtpCheckboxLock) return;
	m_DtpCheckboxLock = true;
	dtpNotAfter2.Checked = dtpNotAfter.Checked;
	m_DtpCheckboxLock = false;
	MainForm_FieldChanged(sender, e);
}

private void dtpNotAfter2_CheckedChanged(object sender, System.EventArgs e)
{
	if (m_LoadingPage || m_DtpCheckboxLock) return;
	m_DtpCheckboxLock = true;
	dtpNotAfter.Checked = dtpNotAfter2.Checked;
	m_DtpCheckboxLock = false;
	MainForm_FieldChanged(sender, e);
}

#endregion
	}
}
