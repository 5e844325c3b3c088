using System;
using System.Drawing;
using System.Windows.Forms;
using static ALRINO.Scheduler.Database;

namespace ALRINO.Scheduler
{
	///////////////////////////////////////////////////////////////////////////
	///// class BrowserForm
	///////////////////////////////////////////////////////////////////////////
	public partial class BrowserForm : System.Windows.Forms.Form
	{
	///////////////////////////////////////////////////////////////////////
	///// Private Methods
	///////////////////////////////////////////////////////////////////////

		//-------------------------------------------------------------------
		// UpdateUI
		//-------------------------------------------------------------------
		private void UpdateUI()
		{
			bool editing = false;

			// The first switch works out the editing state and colours the tree node; the second
			// sets controls for the current tab.
			switch (tabBrowse.SelectedIndex)
			{
				case 0:		// Projects
					break;

				case 1:		// Project
				case 2:		// Plan
				case 3:		// Observation
				case 4:		// Image
				// Any tab index other than 0 and 5 colours the selected tree node.
				default:
					//- - - - - - - - - - - - - - - - - - - - - - - - - - - -
					// If the current page is in edit mode and has a selected
					// object, then show that node in red.
					//- - - - - - - - - - - - - - - - - - - - - - - - - - - -
					TreeNode node = tvDB.SelectedNode;
					if (node != null)
					{
						editing = this.CurrentTabEditing;
						if (editing)
						{
							// White on red marks the node being edited; the system highlight
							// colours restore the normal selected look.
							node.ForeColor = Color.White;
							node.BackColor = Color.Red;
						}
						else
						{
							node.ForeColor = SystemColors.HighlightText;
							node.BackColor = SystemColors.Highlight;
						}
					}
					break;

				case 5:		// User
					// The user tab gets its state from the selected user page, not the tree; a
					// page with no user counts as not editing.
					if (gpUserPanel.SelectedTab.Tag != null)
						editing = ((User)gpUserPanel.SelectedTab.Tag).Editing;
					else
						editing = false;
					break;
			}

			//--------------------------------------------------------------
			// tab-specific changes
			//--------------------------------------------------------------
			switch (tabBrowse.SelectedIndex)
			{
				case 0:		// Projects
					break;

				case 1:		// Project
					btnSaveProject.Enabled = editing;
					break;
			
				case 2:		// Plan
				{
					Plan plan = (Plan)tvDB.SelectedNode.Tag;

					// best effort checkbox is disabled for single best effor plans
					chkBestEfforts.Enabled = plan.ObservationCount > 1 || plan.FirstObservationSetCount > 1;

					// Save Plan button state depends on "Editing" state and
					//	plan state
					if (editing && plan.Status == Plan.StatusValue.Running)
					{
						ShowBalloon(btnSavePlan,
							"Can't change running Plan",
							"Schedule Database",
							SystemIcons.Warning);
						btnSavePlan.Enabled = false;
					}
					else
						btnSavePlan.Enabled = editing;

					// run at preffered time checkbox is only enabled if
					//	earliest constraint is valid, by definition run at pref
					//	time state is ignored if earliest constraint isn't valid
					if (plan.EarliestValid)
					{
						chkRunAtTime.Enabled = true;
					}
					else
					{
						// The box is unchecked before it is disabled, so a disabled box never
						// keeps a checked state.
						chkRunAtTime.Checked = false;
						chkRunAtTime.Enabled = false;
					}
					// force blank priority if run at pref is checked, which is the default
					//	for valid earliest constraint
					txtPriority.Enabled = !chkRunAtTime.Checked;
					break;
				}
		
				case 3:		// Observation
				{
					Observation observation = (Observation)tvDB.SelectedNode.Tag;

					// For sequence 0 the immediate-after-previous box and the TFP and tolerance
					// fields are hidden.
					if (observation.Sequence == 0)
					{
						chkImmAftPrev.Visible = false;
						lblTFP.Visible = false;
						lblTol.Visible = false;
						txtTFP.Visible = false;
						txtTol.Visible = false;
					}
					else
					{
						chkImmAftPrev.Visible = true;
						// When checked, the TFP and tolerance fields are hidden.
						if (chkImmAftPrev.Checked)
						{
							lblTFP.Visible = false;
							lblTol.Visible = false;
							txtTFP.Visible = false;
							txtTol.Visible = false;
						}
						else
						{
							lblTFP.Visible = true;
							lblTol.Visible = true;
							txtTFP.Visible = true;
							txtTol.Visible = true;
						}
					}

					// disable edit if parent plan is running
					if (editing && observation.Plan.Status == Plan.StatusValue.Running)
					{
						ShowBalloon(btnSaveObs,
							"Can't change Observation in running Plan",
							"Schedule Database",
							SystemIcons.Warning);
						btnSaveObs.Enabled = false;
					}
					else
						btnSaveObs.Enabled = editing;
					break;
				}
				
				case 4:		// Image
					//----------------------------------------------------------
					// disable edit if parent plan is running
					//----------------------------------------------------------
					if (editing && ((Image)tvDB.SelectedNode.Tag).Observation.Plan.Status == Plan.StatusValue.Running)
					{
						ShowBalloon(btnSaveImage,
							"Can't change ImageSet in running Plan",
							"Schedule Database",
							SystemIcons.Warning);
						btnSaveImage.Enabled = false;
					}
					else
						btnSaveImage.Enabled = editing;

					//----------------------------------------------------------
					// enable/disable 'auto stack' checkbox
					//----------------------------------------------------------
					int count;
					// Text that doesn't parse as a 16-bit integer, such as blank, "abc" or 40000,
					// counts as 1, which disables auto stack.
					try { count = Convert.ToInt16(txtRepeatCount.Text); }
					catch { count = 1; }
					if( count >= 2 )
						txtDither.Enabled = chkAutoStack.Enabled = true;
					else
						chkAutoStack.Checked = txtDither.Enabled = chkAutoStack.Enabled = false;

					//----------------------------------------------------------
					// enable/disable controls
					//----------------------------------------------------------
					txtDither.Enabled &= !chkDarkFrame.Checked;

					txtFilter.Enabled = !chkDarkFrame.Checked;

					// The &= only ever clears the check when dark frame is chosen; it never sets
					// it back when dark frame is cleared.
					chkBias.Checked &= !chkDarkFrame.Checked;
					chkBias.Enabled = !chkDarkFrame.Checked;

					chkDark.Checked &= !chkDarkFrame.Checked;
					chkDark.Enabled = !chkDarkFrame.Checked;

					chkFlat.Checked &= !chkDarkFrame.Checked;
					chkFlat.Enabled = !chkDarkFrame.Checked;
					
					chkHotPix.Checked &= !chkDarkFrame.Checked;
					chkHotPix.Enabled = !chkDarkFrame.Checked;
					break;

				case 5:		// User
					btnSaveUser.Enabled = editing;
					break;
			}//switch
		}

		//-------------------------------------------------------------------
		// refreshTimer_Tick
		//-------------------------------------------------------------------
		private void refreshTimer_Tick(object sender, System.EventArgs e)
		{
			// refresh
			Database.ChangeEventArgs args = null;
			TreeNode node;
			bool refreshing = false;

			while (true)
			{
				args = null;

				//---------------------------------------------------------------
				// start of thread safe area
				//---------------------------------------------------------------
				lock (m_PndChgEvts.SyncRoot)
				{
					if (m_PndChgEvts.Count > 0)
					{
						args = (Database.ChangeEventArgs)m_PndChgEvts[0];
						m_PndChgEvts.RemoveAt(0);
					}
				}//lock
				//---------------------------------------------------------------
				// end of thread safe area
				//---------------------------------------------------------------

				if (args == null)
					break;

				// ignore evens with invalid IDs
				if (args.ID == 0)
					continue;

				switch (args.ChangeType)
				{
					case Database.ChangeTypeValue.Addition:
						break;
				
					case Database.ChangeTypeValue.Deletion:
						node = TreeFindEventNode(args);
						if (node == null)
							break;

						// node is in tree, force it to be the selected node before we remove it
						m_SelectedNode = tvDB.SelectedNode = node;

						// remove it
						TreeDeleteSelectedNode();

						// at least one update has been done so we'll want to refresh
						// after loop
						refreshing = true;
						break;

					case Database.ChangeTypeValue.Modification:
						node = TreeFindEventNode(args);
						if (node == null)
							break;

						// node is in tree, reload it
						switch (args.ObjectType)
						{
							case Database.ObjectTypeValue.Project:
								Project project = (Project)node.Tag;
								project.Refresh();

								// at least one update has been done so we'll want to refresh
								// after loop
								refreshing = true;
								break;
							
							case Database.ObjectTypeValue.Plan:
								Plan plan = (Plan)node.Tag;
								plan.Refresh();
								SetPlanIcon(node);

								// at least one update has been done so we'll want to refresh
								// after loop
								refreshing = true;
								break;

							case Database.ObjectTypeValue.Observation:
								Observation observation = (Observation)node.Tag;
								observation.Refresh();
								SetObservationIcon(node);

								// at least one update has been done so we'll want to refresh
								// after loop
								refreshing = true;
								break;

							case Database.ObjectTypeValue.Image:
								Image image = (Image)node.Tag;
								image.Refresh();
								SetImageIcon(node);

								// at least one update has been done so we'll want to refresh
								// after loop
								refreshing = true;
								break;
						}

						//- - - - - - - - - - - - - - - - - - - - - - - - - - - -
						// if updated node is selected, then reselect it,
						// this lets us refresh UI in Tabs efficiently
						//- - - - - - - - - - - - - - - - - - - - - - - - - - - -
						if (m_SelectedNode == node)
						{
							// A synthetic left click one pixel inside the node's bounds goes
							// through the normal selection handler, so the tab controls reload
							// from the refreshed object.
							Rectangle rect = node.Bounds;
							MouseEventArgs mouseArgs = new MouseEventArgs(MouseButtons.Left, 1, rect.Left + 1, rect.Top + 1, 0);
							tvDB_MouseDown(sender, mouseArgs);
						}

						break;
				}//switch
			}//while

			// The form is repainted once after all pending events, not once per event.
			if (refreshing)
				this.Refresh();
		}

		//-------------------------------------------------------------------
		// ShowBalloon
		//-------------------------------------------------------------------
		private void ShowBalloon(Point P, string Text, string Caption, Icon Icon)
		{
			Rilling.Common.UI.Forms.MessageBalloon.Show(
				Text, Caption, Icon,
				Rilling.Common.UI.Forms.MessageBalloonOptions.Left |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Right |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Near |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Fit,
				P);
			this.BringToFront();
		}


		//-------------------------------------------------------------------
		// ShowBalloon
		//-------------------------------------------------------------------
		private void ShowBalloon(Control C, string Text, string Caption, Icon Icon)
		{
			Rilling.Common.UI.Forms.MessageBalloon.Show(
				Text, Caption, Icon,
				Rilling.Common.UI.Forms.MessageBalloonOptions.Left |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Right |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Near |
				Rilling.Common.UI.Forms.MessageBalloonOptions.Fit,
				C);
			this.BringToFront();
		}

		//-------------------------------------------------------------------
		// UserBalloon
		//-------------------------------------------------------------------
		private void UserBalloon(string Text, string Caption, Icon Icon)
		{
			// CenterPoint is converted from panel to screen coordinates before it reaches
			// ShowBalloon.
			Point P = gpUserPanel.SelectedTab.CenterPoint;

			P = gpUserPanel.PointToScreen(P);

			ShowBalloon(P, Text, Caption, Icon);
			this.BringToFront();
		}

		//-------------------------------------------------------------------
		// TreeBalloon
		//-------------------------------------------------------------------
		void TreeBalloon(string Text, string Caption, Icon Icon )
		{
			Rectangle rect = tvDB.SelectedNode.Bounds;
			// This is the centre of the selected node, such as bounds at (10, 20) with size 100 by
			// 16, giving (60, 28) before conversion to screen coordinates.
			Point p = rect.Location + new System.Drawing.Size(rect.Width / 2, rect.Height / 2);

			p = tvDB.PointToScreen(p);

			ShowBalloon(p, Text, Caption, Icon);
 			this.BringToFront();
		}
	
		//-------------------------------------------------------------------
		// CurrentTabEditing
		//-------------------------------------------------------------------
		private bool CurrentTabEditing
		{
			get
			{
				TreeNode treeNode = tvDB.SelectedNode;
				// The user tab doesn't depend on the tree selection, so a missing node only ends
				// the lookup for the other tabs.
				if (treeNode == null && tabBrowse.SelectedIndex != (int)NodeType.User) return false;

				switch (tabBrowse.SelectedIndex)
				{
					case 0:		// Projects
						return false;
						
					case 1:		// Project
						return ((Project)treeNode.Tag).Editing;
			
					case 2:		// Plan
						return ((Plan)treeNode.Tag).Editing;
		
					case 3:		// Observation
						return ((Observation)treeNode.Tag).Editing;
				
					case 4:		// Image
						return ((Image)treeNode.Tag).Editing;
					
					case 5:		// User
						return ((User)gpUserPanel.SelectedTab.Tag).Editing;
				}
				
				// Any tab index outside 0 to 5 reads as not editing.
				return false;
			}

			set
			{
				TreeNode treeNode = tvDB.SelectedNode;
				// With no node selected, setting the value does nothing except on the user tab.
				if (treeNode == null && tabBrowse.SelectedIndex != (int)NodeType.User) return;

				switch (tabBrowse.SelectedIndex)
				{
					case 0:		// Projects
						break;
						
					case 1:		// Project
						((Project)treeNode.Tag).Editing = value;
						break;
			
					case 2:		// Plan
						((Plan)treeNode.Tag).Editing = value;
						break;
		
					case 3:		// Observation
						((Observation)treeNode.Tag).Editing = value;
						break;
				
					case 4:		// Image
						((Image)treeNode.Tag).Editing = value;
						break;

					case 5:		// User
						((User)gpUserPanel.SelectedTab.Tag).Editing = value;
						break;
				}
			}
		}

		//-------------------------------------------------------------------
		// OpenHelp
		//-------------------------------------------------------------------
		private void OpenHelp(string Target)
		{
			string HelpFile;
			HelpNavigator navType;
			Object navParam = null;

			// The help file is addressed as a file URL under the application folder.
			HelpFile = "file://" + m_AppPath + "\\Help\\ACP Scheduler Help.chm";

			// The three keywords match in any case; any other target is passed on as a topic name
			// with its case unchanged.
			switch( Target.ToLower() )
			{
				case "contents":
					navType = HelpNavigator.TableOfContents;
					break;

				case "index":
					navType = HelpNavigator.Index;
					break;

				case "search":
					navType = HelpNavigator.Find;
					navParam = "";
					break;

				default:
					// An empty target opens the table of contents.
					if( Target == "" )
					{
						navType = HelpNavigator.TableOfContents;
					}
					else
					{
						navType = HelpNavigator.Topic;
						navParam = Target;
					}
					break;
			}//switch

			Help.ShowHelp( this, HelpFile, navType, navParam );
		}
	}//class BrowserForm
}//namespace
