using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ALRINO.Scheduler;
using ALRINO.Scheduler.Controls;
using Umbrae.Windows.Forms;
using Xunit;

namespace Browser.Tests
{
	/// <summary>
	/// Each test opens the Browser's window on a fresh database and does one job through the
	/// form's own handlers, then checks the database through a separate connection.
	/// </summary>
	public class BrowserTests : IDisposable
	{
		readonly BrowserWindow W = new BrowserWindow();
		Database m_Check;

		/// <summary>
		/// xUnit makes a new instance of this class for every test and disposes it afterwards, so
		/// each test has its own window. The check connection is closed before the window goes.
		/// </summary>
		public void Dispose()
		{
			if (m_Check != null) m_Check.Disconnect();
			W.Dispose();
		}

		/// <summary>A second connection to the database, as another program would see it.</summary>
		Database Check
		{
			get
			{
				// Opened only on first use, so a test that never reads the database back opens no
				// second connection.
				if (m_Check == null) { m_Check = new Database(); m_Check.Connect(); m_Check.CurrentUser = 0; }
				return m_Check;
			}
		}

		GroupPanel Observers
		{
			get { return W.Field<GroupPanel>("gpUserPanel"); }
		}

		/// <summary>
		/// The edit pages of tabBrowse as these tests see them: 1 project, 2 plan, 3 observation, 4
		/// image set, 5 observer, and 0 once the selected plan is deleted.
		/// </summary>
		int Page
		{
			get { return W.Field<TabControl>("tabBrowse").SelectedIndex; }
		}

		void ClickTab(int index, MouseButtons b = MouseButtons.Left)
		{
			// Calling the handler does not change the selected tab. A left click therefore also
			// sets SelectedIndex, as a real click would; any other button leaves the selection as
			// it is.
			W.Do("gpUserPanel_TabPageMouseDown", Observers.TabPages[index], new MouseEventArgs(b, 1, 5, 5, 0));
			if (b == MouseButtons.Left) BrowserWindow.UI(delegate { Observers.SelectedIndex = index; });
		}

		[Fact]
		public void OpensOnTheDatabaseWithObserverTabsAndTree()
		{
			Assert.True(W.Form.StartupOK);
			Assert.Equal(new[] { "All Observers", "Alice" }, Observers.TabPages.Cast<GroupPanel.TabPage>().Select(t => t.Text));
			Assert.NotNull(W.Node("Galaxies", "M31 plan"));
			Assert.StartsWith("Database version 2.00", W.Field<StatusBar>("statusBar").Text);
		}

		[Fact]
		public void PlanDatedAfter2010CanBeSelected()
		{
			W.Click(W.Node("Galaxies", "M31 plan"));
			Assert.Equal(2, Page);
			// The seeded plan's start date lies after 2010, and the picker must show it as it is.
			Assert.Equal(new DateTime(2027, 1, 15), W.Field<DateTimeSlicker>("dtpNotBefore").Value.Date);
		}

		[Fact]
		public void EditPagesKeepTheirControlsInsideThePage()
		{
			// The form is scaled to the font as it is shown; the fields and Save button that keep to the
			// page's right or bottom edge stay on the page.
			string[] outside = W.UI(() => W.Field<TabControl>("tabBrowse").TabPages.Cast<TabPage>()
				.SelectMany(p => p.Controls.Cast<Control>().Where(c => (c.Anchor & (AnchorStyles.Right | AnchorStyles.Bottom)) != 0
					&& !p.ClientRectangle.Contains(c.Bounds)))
				.Select(c => c.Name + " " + c.Bounds).ToArray());
			// Each control anchored right or bottom whose bounds leave the page's client area is
			// listed by name and bounds, so a failure shows which control it is.
			Assert.Empty(outside);
		}

		[Fact]
		public void BrowseTabsLazyTreeTooltipsAndExpandAll()
		{
			ClickTab(1);
			Assert.Equal(5, Page);
			Assert.Equal("Alice", ((User)Observers.SelectedTab.Tag).Name);
			Assert.True(Observers.SelectedTab.Controls.Contains(W.Tree));
			TreeNode project = W.Node("Galaxies");
			Assert.Equal("M31 plan", project.Nodes[0].Text);
			Assert.Equal(0, project.Nodes[0].Nodes.Count);           // observations load on expansion
			BrowserWindow.UI(delegate { project.Expand(); });
			Assert.Equal("M31", project.Nodes[0].Nodes[0].Text);
			Assert.Equal(0, project.Nodes[0].Nodes[0].Nodes.Count);  // image sets on the plan's
			W.Click(project);
			W.Do("mnuExpandAll_Click");
			Assert.Equal("Lum", project.Nodes[0].Nodes[0].Nodes[0].Text);
			Assert.True(project.Nodes[0].Nodes[0].IsExpanded);

			Plan plan = (Plan)project.Nodes[0].Tag;
			// This changes only the object in the node's Tag and saves nothing, so the tooltip has
			// to be read from the Tag.
			plan.Description = "Andromeda, deep";
			BrowserWindow.UI(delegate
			{
				System.Drawing.Rectangle r = project.Nodes[0].Bounds;
				// The mouse is placed 2 pixels inside the plan node's bounds, so the handler finds
				// that node under it.
				typeof(BrowserForm).GetMethod("tvDB_MouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(W.Form, new object[] { W.Tree, new MouseEventArgs(MouseButtons.None, 0, r.Left + 2, r.Top + 2, 0) });
			});
			Assert.Equal("Andromeda, deep", W.Field<ToolTip>("tipTreeInfo").GetToolTip(W.Tree));
		}

		[Fact]
		public void ProjectOpensAfterTheObserverTabChangedUnderASelectedPlan()
		{
			ClickTab(1);
			W.Click(W.Node("Galaxies", "M31 plan"));
			ClickTab(0);                                         // the tree is cleared and reloaded
			// A plan that was selected before the tree was reloaded must not keep the project page
			// from opening.
			W.Click(W.Node("Galaxies"));
			Assert.Equal(1, Page);
		}

		[Fact]
		public void FreshWindowClosesOnDataExit()
		{
			W.Do("mnuBrowserExit_Click");
			Assert.True(W.Form.IsDisposed);
		}

		[Fact]
		public void LiveRefreshWhenTheSchedulerCompletesAPlan()
		{
			// Tree icons for plan status in these tests: 4 pending, 0 completed, 6 disabled.
			TreeNode node = W.Node("Galaxies", "M31 plan");
			Assert.Equal(4, node.ImageIndex);   // pending
			Plan p = (Plan)Check.Plans()[0];
			// Changed through the second connection, as the scheduler would change it.
			p.Status = Plan.StatusValue.Completed;
			p.UpdateStatus();
			// The scheduler's change event reaches the Browser's sink; its timer applies it.
			BrowserForm.DBChangeEventSink sink = new BrowserForm.DBChangeEventSink();
			sink.RemotableChangeEvent(this, new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, p.ID));
			// The tick is run at once rather than waiting for the timer's interval.
			W.Do("refreshTimer_Tick");
			Assert.Equal(0, node.ImageIndex);
			// The node's Tag must carry the new status, not just the icon.
			Assert.Equal(Plan.StatusValue.Completed, ((Plan)node.Tag).Status);
		}
		/// <summary>
		/// Read back through the check connection on every call, so it sees only what was saved.
		/// First throws if the plan is gone.
		/// </summary>
		Plan CheckPlan(int id)
		{
			return Check.Plans().Cast<Plan>().First(p => p.ID == id);
		}

		Observation CheckObservation()
		{
			return (Observation)CheckPlan(W.PlanID).Observations[0];
		}

		[Fact]
		public void EditAndSaveProject()
		{
			W.Click(W.Node("Galaxies"));
			Assert.Equal(1, Page);
			W.Type("txtProjDesc", "Local group");
			W.Type("txtObservers", "A. Observer");
			W.Type("txtExternalID", "EXT-7");
			W.Type("txtContactName", "Bob");
			W.Type("txtContactEmail", "bob@example.org");
			W.Type("txtContactOrg", "Obs Inc");
			// Typing into the fields must turn Save on.
			Assert.True(W.Field<Button>("btnSaveProject").Enabled);
			W.Do("btnSaveProject_Click");
			Project p = (Project)Check.Projects()[0];
			Assert.Equal(new[] { "Local group", "A. Observer", "EXT-7", "Bob", "bob@example.org", "Obs Inc" },
				new[] { p.Description, p.Observers, p.ExternalID, p.ContactName, p.ContactEmail, p.ContactOrganization });
		}

		[Fact]
		public void EditAndSavePlan()
		{
			W.Click(W.Node("Galaxies", "M31 plan"));
			W.Type("txtPriority", "7");
			W.Check("chkBestEfforts", true);
			W.Check("chkRunAtTime", true);
			DateTimeSlicker after = W.Field<DateTimeSlicker>("dtpNotAfter");
			BrowserWindow.UI(delegate { after.Checked = true; after.Value = new DateTime(2027, 2, 1, 3, 0, 0); });
			W.Leave(after);
			Assert.True(W.Field<DateTimeSlicker>("dtpNotAfter2").Checked);   // the time picker follows
			W.Do("btnSavePlan_Click");
			Plan p = CheckPlan(W.PlanID);
			Assert.Equal(7, p.BasePriority);
			Assert.True(p.BestEfforts);
			Assert.True(p.RunAtTime);
			// EarliestValid comes from the seeded plan's start date, which this test leaves
			// untouched.
			Assert.True(p.EarliestValid);
			Assert.True(p.LatestValid);
			// Only the date is compared.
			Assert.Equal(new DateTime(2027, 2, 1), p.Latest.Date);
		}

		[Fact]
		public void EditAndSaveObservationWithConstraints()
		{
			W.Click(W.Node("Galaxies", "M31 plan", "M31"));
			Assert.Equal(3, Page);
			// RA is shown as hours, minutes and seconds, to milliseconds.
			Assert.Equal("00:42:44.280", W.Field<TextBox>("txtRA").Text);
			Assert.True(W.Type("txtRA", "05:35:17.3"));
			Assert.True(W.Type("txtDec", "-05 23 28"));
			W.Type("txtPA", "12.5");
			W.Type("txtSetCount", "3");
			W.Check("chkAutoFocus", true);
			CheckedListBox clb = W.Field<CheckedListBox>("clbConstraints");
			int air = Index(clb, "AirMass"), sky = Index(clb, "SkyCondition");
			// Each constraint is selected before it is checked and its parameter set, so the
			// parameter field edited belongs to that constraint.
			BrowserWindow.UI(delegate
			{
				clb.SelectedIndex = sky;
				clb.SetItemChecked(sky, true);
				W.Field<ComboBox>("cbSkyCondition").SelectedValue = 1;   // Fair
				clb.SelectedIndex = air;
				clb.SetItemChecked(air, true);
				W.Field<TextBox>("txtConstraint1").Text = "2.5";
			});
			W.Do("btnSaveObs_Click");
			Observation o = CheckObservation();
			// RA 05:35:17.3 gives 5 + 35/60 + 17.3/3600 = 5.588139 hours, and Dec -05 23 28 gives
			// -(5 + 23/60 + 28/3600) = -5.391111 degrees, both compared to 5 places.
			Assert.Equal(5.588139, o.RA, 5);
			Assert.Equal(-5.391111, o.Dec, 5);
			Assert.Equal(12.5, o.PA);
			Assert.Equal(3, o.SetCount);
			Assert.True(o.AutoFocus);
			// ParamValue holds the parameters as an object array, with the value first.
			Assert.Equal(2.5, Convert.ToDouble(((object[])o.Constraints["AirMass"].ParamValue)[0]));
			Assert.Equal(1, Convert.ToInt32(((object[])o.Constraints["SkyCondition"].ParamValue)[0]));
			// The observation's node shows the set count in brackets.
			Assert.Equal("M31 (3)", W.Node("Galaxies", "M31 plan", "M31").Text);
		}

		static int Index(CheckedListBox clb, string constraint)
		{
			for (int i = 0; i < clb.Items.Count; i++)
				if (clb.Items[i].ToString().Contains(constraint)) return i;
			throw new InvalidOperationException(constraint);
		}

		[Fact]
		public void ObservationTargetByPlanetOrOrbitalElements()
		{
			W.Click(W.Node("Galaxies", "M31 plan", "M31"));
			BrowserWindow.UI(delegate { W.Field<RadioButton>("rbPlanet").Checked = true; });
			W.Type("txtPlanet", "Mars");
			W.Do("btnSaveObs_Click");
			Assert.Equal("Mars", CheckObservation().Planet);

			const string elements = "C/2025 A1  2025 12 1.5 0.5 1.0 10.0 20.0 30.0";
			BrowserWindow.UI(delegate { W.Field<RadioButton>("rbElements").Checked = true; });
			// The dialog that btnObsEditEph_Click opens is filled with the elements line and
			// confirmed with OK.
			BrowserWindow.Answer(delegate (Form f)
			{
				BrowserWindow.Controls<TextBox>(f).First().Text = elements;
				BrowserWindow.Buttons(f).First(b => b.Text == "OK").PerformClick();
			});
			W.Do("btnObsEditEph_Click");
			W.Do("btnSaveObs_Click");
			Observation o = CheckObservation();
			Assert.Equal(elements, o.Elements);
			// Switching to orbital elements clears the planet to an empty string.
			Assert.Equal("", o.Planet);
		}

		[Fact]
		public void ObservationTimingAfterThePreviousOne()
		{
			W.Click(W.Node("Galaxies", "M31 plan"));
			W.Do("mnuAddNew_Click");
			TypeLabel("M32");
			W.Click(W.Node("Galaxies", "M31 plan", "M32"));
			Assert.True(W.Field<TextBox>("txtTFP").Visible);
			// 600 and 300 lie above the lowest values the validators accept, 180 and 120.
			Assert.True(W.Type("txtTFP", "600"));
			Assert.True(W.Type("txtTol", "300"));
			W.Do("btnSaveObs_Click");
			Observation o = (Observation)CheckPlan(W.PlanID).Observations[1];
			Assert.Equal(600, Convert.ToInt32(o.TimeFromPrevious));
			Assert.Equal(300, Convert.ToInt32(o.TimingTolerance));
			// A time from the previous observation means it does not follow immediately.
			Assert.False(o.ImmediatelyAfterPrevious);
		}

		[Fact]
		public void EditAndSaveImageSet()
		{
			W.Click(W.Node("Galaxies"));
			// Image set nodes exist only once their plan is expanded, so Expand All comes before
			// the image set is clicked.
			W.Do("mnuExpandAll_Click");
			W.Click(W.Node("Galaxies", "M31 plan", "M31", "Lum"));
			Assert.Equal(4, Page);
			W.Type("txtFilter", "R");
			W.Type("txtExposure", "120");
			W.Type("txtBinning", "2");
			W.Type("txtRepeatCount", "5");
			W.Check("chkAutoStack", true);
			W.Type("txtDither", "1.5");
			W.Check("chkBias", true);
			W.Check("chkDark", true);
			W.Check("chkFlat", true);
			W.Check("chkHotPix", true);
			W.Do("btnSaveImage_Click");
			Image i = (Image)CheckObservation().Images[0];
			Assert.Equal("R", i.Filter);
			Assert.Equal(120f, i.ExposureInterval);
			Assert.Equal(2, i.Binning);
			Assert.Equal(5, i.RepeatCount);
			Assert.Equal(1.5f, i.Dither);
			Assert.True(i.AutoStack && i.Bias && i.Dark && i.Flat && i.HotPix);
			// The image set's node shows the repeat count in brackets.
			Assert.Equal("Lum (5)", W.Node("Galaxies", "M31 plan", "M31", "Lum").Text);
		}

		[Fact]
		public void EditAndSaveObserver()
		{
			ClickTab(1);
			W.Type("txtOrganization", "Obs Inc");
			W.Type("txtEmail", "alice@example.org");
			Assert.True(W.Field<Button>("btnSaveUser").Enabled);
			W.Do("btnSaveUser_Click");
			User u = new User(W.UserID, Check);
			Assert.Equal("Obs Inc", u.Organization);
			Assert.Equal("alice@example.org", u.Email);
		}

		/// <summary>The field's validator, as its Validating event calls it: true if it refuses.</summary>
		bool Refuses(string validator, string box, string text)
		{
			// Calls the validator by reflection with the text already in the box. A Cancel of true
			// is a refusal, as a Validating event would take it.
			TextBox t = W.Field<TextBox>(box);
			System.ComponentModel.CancelEventArgs ce = new System.ComponentModel.CancelEventArgs();
			BrowserWindow.UI(delegate
			{
				t.Text = text;
				typeof(BrowserForm).GetMethod(validator, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(W.Form, new object[] { t, ce });
			});
			return ce.Cancel;
		}

		[Fact]
		public void ValidatorsRefuseWhatTheyCheck()
		{
			W.Click(W.Node("Galaxies"));
			// The limit is 255 characters: 256 is refused and 255 passes.
			Assert.True(Refuses("MainForm_ValidateString255", "txtProjDesc", new string('x', 256)));
			Assert.False(Refuses("MainForm_ValidateString255", "txtProjDesc", new string('x', 255)));
			W.Click(W.Node("Galaxies", "M31 plan"));
			Assert.True(Refuses("MainForm_ValidateNonBlank", "txtPriority", ""));
			W.Click(W.Node("Galaxies", "M31 plan", "M31"));
			// The lowest accepted values are 180 for the time from the previous observation and
			// 120 for the tolerance.
			Assert.True(Refuses("txtTFP_Validate", "txtTFP", "179"));
			Assert.False(Refuses("txtTFP_Validate", "txtTFP", "180"));
			Assert.True(Refuses("txtTol_Validate", "txtTol", "119"));
			Assert.False(Refuses("txtTol_Validate", "txtTol", "120"));
			W.Do("mnuExpandAll_Click");
			W.Click(W.Node("Galaxies", "M31 plan", "M31", "Lum"));
			// Zero and text that is not a number are refused; a fraction passes.
			Assert.True(Refuses("MainForm_ValidateNumericNonZero", "txtExposure", "0"));
			Assert.True(Refuses("MainForm_ValidateNumericNonZero", "txtExposure", "abc"));
			Assert.False(Refuses("MainForm_ValidateNumericNonZero", "txtExposure", "0.5"));
		}

		[Fact]
		public void RefusedFieldKeepsTheSaveButtonFromSaving()
		{
			W.Click(W.Node("Galaxies"));
			W.Do("mnuExpandAll_Click");
			W.Click(W.Node("Galaxies", "M31 plan", "M31", "Lum"));
			TextBox exposure = W.Field<TextBox>("txtExposure");
			Button save = W.Field<Button>("btnSaveImage");
			// The box must hold the focus, so that pressing Save moves the focus away and its
			// validation runs.
			BrowserWindow.UI(delegate { exposure.Select(); exposure.Text = "0"; });
			W.Press(save);
			// 60 is the seeded exposure. The refused 0 saved nothing, and the focus stays in the
			// box.
			Assert.Equal(60f, ((Image)CheckObservation().Images[0]).ExposureInterval);
			Assert.Same(exposure, W.Form.ActiveControl);
			BrowserWindow.UI(delegate { exposure.Text = "90"; });
			W.Press(save);
			Assert.Equal(90f, ((Image)CheckObservation().Images[0]).ExposureInterval);
		}

		/// <summary>Types a new label into the open in-place editor of the tree and presses Enter.</summary>
		void TypeLabel(string text)
		{
			BrowserWindow.UI(delegate
			{
				// The first visible text box in the tree is the open label editor.
				TextBox box = BrowserWindow.Controls<TextBox>(W.Tree).First(b => b.Visible);
				box.Text = text;
				// With cancel false, the edit is committed. DoEvents then lets the label-edit
				// handling run before the checks.
				W.Tree.SelectedNode.EndEdit(false);
				Application.DoEvents();
			});
		}

		/// <summary>Types a new name into the open editor of an observer tab and presses Enter.</summary>
		void TypeTabLabel(string text)
		{
			BrowserWindow.UI(delegate
			{
				TextBox box = BrowserWindow.Controls<TextBox>(Observers).First();
				box.Text = text;
				// Calls the protected OnKeyDown by reflection, which raises KeyDown with Enter as
				// a key press would.
				typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(box, new object[] { new KeyEventArgs(Keys.Enter) });
				Application.DoEvents();
			});
		}

		[Fact]
		public void AddRenameAndDeleteObservers()
		{
			ClickTab(1);
			W.Do("mnuAddNewUser_Click");                         // trial licence: one observer only
			// The trial licence allows one observer, so adding another leaves the count at 1.
			Assert.Equal(1, Check.Users().Count);
			// The answer is given before the handler that asks for confirmation.
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuDeleteUser_Click");                         // with everything under it
			Assert.Equal(0, Check.Users().Count);
			Assert.Equal(0, Check.Projects().Count);
			Assert.Equal(0, Check.Plans().Count);
			// Only the All Observers tab is left.
			Assert.Equal(1, Observers.TabPages.Count);
			W.Do("mnuAddNewUser_Click");
			Assert.Equal(2, Observers.TabPages.Count);
			W.Do("mnuRenameUser_Click");
			TypeTabLabel("");                                    // refused: blank name
			// The blank name was refused, so the new observer keeps its default name.
			Assert.Equal("New Observer", ((User)Check.Users()[0]).Name);
			W.Do("mnuRenameUser_Click");
			TypeTabLabel("Bob ");
			User u = (User)Check.Users()[0];
			// The saved name is trimmed, while the tab keeps the text as typed.
			Assert.Equal("Bob", u.Name);
			Assert.Equal("Bob ", Observers.TabPages[1].Text);
		}

		[Fact]
		public void AddProjectPlanObservationAndImageSetCopyingItsSibling()
		{
			ClickTab(1);
			W.Do("mnuAddNewProject_Click");
			Assert.Equal(2, Check.Projects().Count);
			W.Click(W.Node("Galaxies"));
			W.Do("mnuAddNew_Click");
			TypeLabel("NGC 253 plan");
			W.Click(W.Node("Galaxies", "M31 plan"));
			W.Do("mnuAddNew_Click");
			TypeLabel("M32");
			W.Click(W.Node("Galaxies", "M31 plan", "M31"));
			W.Do("mnuAddNew_Click");
			TypeLabel("Red");
			Project p = Check.Projects().Cast<Project>().First(x => x.ID == W.ProjectID);
			// Sorted, as the order of the plans is not checked.
			Assert.Equal(new[] { "M31 plan", "NGC 253 plan" }, p.Plans.Cast<Plan>().Select(x => x.Name).OrderBy(n => n));
			Plan plan = CheckPlan(W.PlanID);
			Assert.Equal(new[] { "M31", "M32" }, plan.Observations.Cast<Observation>().Select(x => x.Name));
			ArrayList images = ((Observation)plan.Observations[0]).Images;
			Assert.Equal(2, images.Count);
			Image red = (Image)images[1];
			Assert.Equal("Red", red.Name);
			// The new image set copies the filter and exposure of its sibling Lum.
			Assert.Equal("L", red.Filter);
			Assert.Equal(60f, red.ExposureInterval);
		}

		[Fact]
		public void RenameAndDeleteProjectPlanObservationAndImageSet()
		{
			W.Click(W.Node("Galaxies"));
			W.Do("mnuExpandAll_Click");
			W.Click(W.Node("Galaxies", "M31 plan", "M31", "Lum"));
			W.Do("mnuImgRename_Click");
			TypeLabel("a/b");                                    // refused: invalid character
			Assert.Equal("Lum", ((Image)CheckObservation().Images[0]).Name);
			W.Do("mnuRename_Click");
			TypeLabel("  ");                                     // refused: blank name
			Assert.Equal("Lum", ((Image)CheckObservation().Images[0]).Name);
			W.Do("mnuRename_Click");
			TypeLabel(" Luminance ");
			Assert.Equal("Luminance", ((Image)CheckObservation().Images[0]).Name);
			W.Click(W.Node("Galaxies", "M31 plan"));
			W.Do("mnuRename_Click");
			TypeLabel("Andromeda");
			Assert.Equal("Andromeda", CheckPlan(W.PlanID).Name);

			// The path uses the plan's new name.
			W.Click(W.Node("Galaxies", "Andromeda", "M31", "Luminance"));
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuImageDelete_Click");
			Assert.Equal(0, CheckObservation().Images.Count);
			W.Click(W.Node("Galaxies", "Andromeda", "M31"));
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuDelete_Click");
			Assert.Equal(0, CheckPlan(W.PlanID).Observations.Count);
			W.Click(W.Node("Galaxies"));
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuDelete_Click");
			Assert.Equal(0, Check.Projects().Count);
			Assert.Equal(0, Check.Plans().Count);
			Assert.Null(W.Node("Galaxies"));
		}

		[Fact]
		public void ResubmitAndDisablePlansAndProjects()
		{
			TreeNode planNode = W.Node("Galaxies", "M31 plan");
			W.Click(planNode);
			W.Do("mnuDisablePlan_Click");
			Assert.Equal(Plan.StatusValue.Disabled, CheckPlan(W.PlanID).Status);
			// The tree icon follows the status.
			Assert.Equal(6, planNode.ImageIndex);
			W.Do("mnuResubmit_Click");
			Assert.Equal(Plan.StatusValue.Pending, CheckPlan(W.PlanID).Status);

			W.Click(W.Node("Galaxies"));
			// Disabling the project also disables its plan, and resubmitting enables both again.
			W.Do("mnuDisableProject_Click");
			Assert.True(((Project)Check.Projects()[0]).Disabled);
			Assert.Equal(Plan.StatusValue.Disabled, CheckPlan(W.PlanID).Status);
			W.Do("mnuResubmit_Click");
			Assert.False(((Project)Check.Projects()[0]).Disabled);
			Assert.Equal(Plan.StatusValue.Pending, CheckPlan(W.PlanID).Status);
		}

		[Fact]
		public void UtilityResubmitAllAndDeleteAllCompleted()
		{
			W.Click(W.Node("Galaxies"));
			W.Do("mnuDisableProject_Click");
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuResubmitAll_Click");
			Assert.False(((Project)Check.Projects()[0]).Disabled);
			Assert.Equal(Plan.StatusValue.Pending, CheckPlan(W.PlanID).Status);

			Plan p = CheckPlan(W.PlanID);
			p.Status = Plan.StatusValue.Completed;
			p.UpdateStatus();
			BrowserWindow.AnswerButton("Yes");
			W.Do("mnuDeleteAllCompleted_Click");
			Assert.Equal(0, Check.Plans().Count);
			Assert.Null(W.Node("Galaxies", "M31 plan"));
			// With the selected plan deleted, the window goes back to page 0.
			Assert.Equal(0, Page);
		}

		[Fact]
		public void ImageSetFolderOfProjectPlanOrObservation()
		{
			string folder = Path.Combine(W.Dir, "images");
			Directory.CreateDirectory(folder);
			W.Click(W.Node("Galaxies"));
			// Set by reflection so the folder browser opens at this folder and OK takes it.
			BrowserWindow.UI(delegate { typeof(BrowserForm).GetField("m_LastFolder", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(W.Form, folder); });
			// Answers are given in the order the dialogs appear: the choice first, then the folder
			// browser.
			BrowserWindow.AnswerButton("Choose...");
			BrowserWindow.AnswerButton("OK");                    // the folder browser, at the last folder
			W.Do("mnuProjectFolder_Click");
			Assert.Equal(folder, ((Image)CheckObservation().Images[0]).Directory);

			W.Click(W.Node("Galaxies", "M31 plan"));
			BrowserWindow.AnswerButton("Use default");
			W.Do("mnuPlanFolder_Click");
			// Use default stores an empty folder.
			Assert.Equal("", ((Image)CheckObservation().Images[0]).Directory);

			W.Click(W.Node("Galaxies", "M31 plan", "M31"));
			BrowserWindow.AnswerButton("Choose...");
			BrowserWindow.AnswerButton("OK");
			W.Do("mnuObservationFolder_Click");
			Assert.Equal(folder, ((Image)CheckObservation().Images[0]).Directory);
		}

		string Export(string handler, params string[] node)
		{
			// The name is made from the handler and the node depth, for example
			// mnuExport_Click3.xml for an observation, so the exports in one test do not overwrite
			// each other.
			string file = Path.Combine(W.Dir, handler + node.Length + ".xml");
			// With no node given, the handler runs on the current selection.
			if (node.Length > 0) W.Click(W.Node(node));
			BrowserWindow.AnswerFile(file);
			W.Do(handler);
			Assert.True(File.Exists(file));
			return file;
		}

		void Import(string handler, string file, params string[] node)
		{
			if (node.Length > 0) W.Click(W.Node(node));
			BrowserWindow.AnswerFile(file);
			W.Do(handler);
		}

		[Fact]
		public void ExportAndImportAtEachLevel()
		{
			W.Click(W.Node("Galaxies"));
			W.Do("mnuExpandAll_Click");
			string project = Export("mnuExport_Click", "Galaxies");
			string plan = Export("mnuExport_Click", "Galaxies", "M31 plan");
			string obs = Export("mnuExport_Click", "Galaxies", "M31 plan", "M31");
			string image = Export("mnuExport_Click", "Galaxies", "M31 plan", "M31", "Lum");
			ClickTab(1);
			string observer = Export("mnuExportUserProjects_Click");
			Assert.Contains("<Project", File.ReadAllText(observer));

			Import("mnuImport_Click", image, "Galaxies", "M31 plan", "M31");
			// An image set imported under its own observation is added beside the original,
			// keeping the same name.
			Assert.Equal(new[] { "Lum", "Lum" }, CheckObservation().Images.Cast<Image>().Select(i => i.Name));
			Import("mnuImport_Click", obs, "Galaxies", "M31 plan");
			Assert.Equal(2, CheckPlan(W.PlanID).Observations.Count);
			Import("mnuImport_Click", plan, "Galaxies");
			Assert.Equal(2, Check.Plans().Count);
			ClickTab(1);
			Import("mnuImportProject_Click", project);
			Assert.Equal(new[] { "Galaxies", "Galaxies" }, Check.Projects().Cast<Project>().Select(p => p.Name));
			// The original plan, the imported plan and the plan of the imported project make 3.
			Assert.Equal(3, Check.Plans().Count);
		}

		[Fact]
		public void ImportsRefuseAFileWithoutExportData()
		{
			string file = Path.Combine(W.Dir, "other.xml");
			// A well-formed file whose root is not export data.
			File.WriteAllText(file, "<?xml version=\"1.0\"?>\n<Settings version=\"2.00\" />\n");
			// Confirms replacing the database before the file is asked for.
			BrowserWindow.AnswerButton("Yes");
			BrowserWindow.AnswerFile(file);
			// A limit of 10000 ms: a handler that does not return in time counts as hung.
			Assert.True(W.DoWithin(10000, "mnuImportDatabase_Click"), "the database import hangs");
			W.Click(W.Node("Galaxies"));
			BrowserWindow.AnswerFile(file);
			Assert.True(W.DoWithin(10000, "mnuImport_Click"), "the plan import hangs");
			ClickTab(1);
			BrowserWindow.AnswerFile(file);
			Assert.True(W.DoWithin(10000, "mnuImportProject_Click"), "the project import hangs");
			// The refused imports changed nothing.
			Assert.Single(Check.Users());
			Assert.Single(Check.Plans());
		}

		/// <summary>
		/// Data › Import ACP Plan...: in its dialog, Compile... with a file of data/, then Import Plan
		/// if that is on. The answer to the dialog holds the answering timer, so the file dialog gets a
		/// timer of its own. Gives the dialog's log after each, and which of its buttons are off.
		/// </summary>
		string ImportAcpPlan(string file)
		{
			string log = null;
			BrowserWindow.Answer(delegate (Form f)
			{
				Button compile = BrowserWindow.Buttons(f).First(b => b.Name == "btnCompile");
				Button import = BrowserWindow.Buttons(f).First(b => b.Name == "btnImport");
				// Polls every 100 ms for the file dialog, which opens while the Compile click is
				// still running; the timer stops once the dialog has been filled.
				Timer t = new Timer { Interval = 100 };
				t.Tick += delegate
				{
					Form d = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Visible && x.Text == "Select ACP Observing Plan to Import");
					if (d == null) return;
					t.Stop();
					BrowserWindow.TypeFile(d, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file));
				};
				t.Start();
				// Returns only after the file dialog has closed.
				compile.PerformClick();
				t.Dispose();
				Control txtLog = f.Controls.Find("txtLog", true)[0];
				log = txtLog.Text + (compile.Enabled ? "" : "\nCompile... is off");
				if (!import.Enabled) log += "\nImport Plan is off";
				else { import.PerformClick(); log += "\n" + txtLog.Text; }
				// The dialog is closed so that mnuImportAcpPlan_Click can return.
				f.Close();
			});
			W.Do("mnuImportAcpPlan_Click");
			return log;
		}

		[Fact]
		public void AcpPlanIsImportedAsNewProjectForTheObserver()
		{
			string log = ImportAcpPlan("sample-plan.txt");
			Assert.Contains("Compiled successfully: 2 targets in plan", log);
			Assert.Contains("New project sample-plan imported successfully.", log);

			Project project = Check.Projects().Cast<Project>().Single(p => p.Name == "sample-plan");
			Assert.Equal(W.UserID, project.UserID);
			// One row for each image set, with RA in hours and Dec in degrees to 4 places.
			string[] rows = project.Plans.Cast<Plan>().SelectMany(p => p.Observations.Cast<Observation>()
				.SelectMany(o => o.Images.Cast<Image>().Select(i => p.Name + "|" + o.RA.ToString("0.0000") + "|" + o.Dec.ToString("0.0000")
					+ "|" + o.AutoFocus + "|" + i.Filter + "|" + i.RepeatCount + "|" + i.ExposureInterval + "|" + i.Binning))).ToArray();
			Assert.Equal(new[] {
				"NGC 7000|20.9797|44.3300|False|Red|5|60|2", "NGC 7000|20.9797|44.3300|False|Blue|3|120|2",
				"M 57 (1 of 2)|18.8931|33.0292|True|V|4|30|1", "M 57 (1 of 2)|18.8931|33.0292|True|B|2|90|1",
				"M 57 (2 of 2)|18.8931|33.0292|True|V|4|30|1", "M 57 (2 of 2)|18.8931|33.0292|True|B|2|90|1" }, rows);
			// The observer's tab stays selected after the import.
			Assert.Equal("Alice", Observers.SelectedTab.Text);
		}

		[Fact]
		public void AcpPlanWithBadLineShowsTheErrorAndImportStaysOff()
		{
			string log = ImportAcpPlan("bad-plan.txt");
			Assert.Contains("Line 5: unknown directive #exposure: #exposure 30", log);
			Assert.Contains("Compilation failed.", log);
			Assert.EndsWith("\nImport Plan is off", log);
			// Only the seeded project remains.
			Assert.Single(Check.Projects());
		}

		[Fact]
		public void DatabaseExportAndImportReplacingEverything()
		{
			string file = Export("mnuExportDatabase_Click");
			ClickTab(1);
			W.Do("mnuAddNewProject_Click");
			Assert.Equal(2, Check.Projects().Count);
			// Confirms replacing everything.
			BrowserWindow.AnswerButton("Yes");
			Import("mnuImportDatabase_Click", file);
			Assert.Equal(new[] { "Alice" }, Check.Users().Cast<User>().Select(u => u.Name));
			Assert.Equal(new[] { "Galaxies" }, Check.Projects().Cast<Project>().Select(p => p.Name));
			Assert.Equal(new[] { "M31 plan" }, Check.Plans().Cast<Plan>().Select(p => p.Name));
			Assert.Equal("Lum", ((Image)((Observation)((Plan)Check.Plans()[0]).Observations[0]).Images[0]).Name);
			// The observer tabs are rebuilt from the imported data.
			Assert.Equal(new[] { "All Observers", "Alice" }, Observers.TabPages.Cast<GroupPanel.TabPage>().Select(t => t.Text));
		}

		[Fact]
		public void DatabaseImportThatFailsPartwayLeavesTheWindowWorking()
		{
			string file = Export("mnuExportDatabase_Click");
			// An empty Project after the users makes the import fail partway through.
			File.WriteAllText(file, File.ReadAllText(file).Replace("</User>", "</User><Project />"));
			BrowserWindow.AnswerButton("Yes");
			Assert.ThrowsAny<Exception>(() => Import("mnuImportDatabase_Click", file));
			// The refresh timer must run again after the failed import.
			Assert.True(W.Field<Timer>("refreshTimer").Enabled);
			// Opening with FileShare.None throws if the import left the file open.
			using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }   // closed
		}
	}
}
