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
				if (m_Check == null) { m_Check = new Database(); m_Check.Connect(); m_Check.CurrentUser = 0; }
				return m_Check;
			}
		}

		GroupPanel Observers
		{
			get { return W.Field<GroupPanel>("gpUserPanel"); }
		}

		int Page
		{
			get { return W.Field<TabControl>("tabBrowse").SelectedIndex; }
		}

		void ClickTab(int index, MouseButtons b = MouseButtons.Left)
		{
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
			Assert.Equal(new DateTime(2027, 1, 15), W.Field<DateTimeSlicker>("dtpNotBefore").Value.Date);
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
			plan.Description = "Andromeda, deep";
			BrowserWindow.UI(delegate
			{
				System.Drawing.Rectangle r = project.Nodes[0].Bounds;
				typeof(BrowserForm).GetMethod("tvDB_MouseMove", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(W.Form, new object[] { W.Tree, new MouseEventArgs(MouseButtons.None, 0, r.Left + 2, r.Top + 2, 0) });
			});
			Assert.Equal("Andromeda, deep", W.Field<ToolTip>("tipTreeInfo").GetToolTip(W.Tree));
		}

		[Fact]
		public void LiveRefreshWhenTheSchedulerCompletesAPlan()
		{
			TreeNode node = W.Node("Galaxies", "M31 plan");
			Assert.Equal(4, node.ImageIndex);   // pending
			Plan p = (Plan)Check.Plans()[0];
			p.Status = Plan.StatusValue.Completed;
			p.UpdateStatus();
			// The scheduler's change event reaches the Browser's sink; its timer applies it.
			BrowserForm.DBChangeEventSink sink = new BrowserForm.DBChangeEventSink();
			sink.RemotableChangeEvent(this, new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, p.ID));
			W.Do("refreshTimer_Tick");
			Assert.Equal(0, node.ImageIndex);
			Assert.Equal(Plan.StatusValue.Completed, ((Plan)node.Tag).Status);
		}
	}
}
