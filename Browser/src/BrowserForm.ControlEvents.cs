/*
 * Event handlers for the browser form, in four groups. Validators refuse bad text in number
 * fields, show a balloon and pass the result to KeepRefusal, which switches the field's bindings.
 * The observer tabs share one tree view, tvDB, which moves to whichever tab is selected and is
 * reloaded for that user. Tree nodes load their children when expanded and rename the object held
 * in their Tag. The constraint list uses m_LastSelConst to save the editors into the constraint
 * being left before showing the editors for the new one, and m_LoadingPage is set while several of
 * these handlers run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Text.RegularExpressions;
using System.Runtime.Remoting;

using ALRINO;
using ALRINO.Scheduler;
using static ALRINO.Scheduler.Database;
using TabPage = ALRINO.Scheduler.Controls.GroupPanel.TabPage;

namespace ALRINO.Scheduler
{
  public partial class BrowserForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Refuses empty text, text that Convert.ToSingle cannot parse (its exception message becomes
    /// the balloon text) and any value equal to zero. For example, "2.5" passes, while "0" and
    /// "0.0" are refused.
    /// </summary>
    private void MainForm_ValidateNumericNonZero(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string txt = ((TextBox)sender).Text;
      if (txt == "")
      {
        ShowBalloon((TextBox)sender, "This field can't be empty.",
          "Input Error", System.Drawing.SystemIcons.Exclamation);
        e.Cancel = true;
      }
      else
      {
        try
        {
          if (Convert.ToSingle(txt) == 0.0)
          {
            ShowBalloon((TextBox)sender, "Field must have a non-zero value.",
              "Input Error", System.Drawing.SystemIcons.Exclamation);
            e.Cancel = true;
          }
        }
        catch (Exception ex)
        {
          ShowBalloon((TextBox)sender, ex.Message,
            "Input Error", System.Drawing.SystemIcons.Exclamation);
          e.Cancel = true;
        }
        frmMain.BringToFront();
      }
      // Runs last so that it sees the final e.Cancel; a field that was refused before and is
      // accepted now gets OnValidation back here.
      KeepRefusal(sender, e);
    }

    /// <summary>
    /// Same pattern as the non-zero check, but with an integer minimum of 180 seconds. "179" is
    /// refused and "180" passes; "180.5" makes Convert.ToInt32 throw a FormatException, and its
    /// message is shown.
    /// </summary>
    private void txtTFP_Validate(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string txt = ((TextBox)sender).Text;
      if (txt == "")
      {
        ShowBalloon((TextBox)sender, "This field can't be empty.",
          "Input Error", System.Drawing.SystemIcons.Exclamation);
        e.Cancel = true;
      }
      else
      {
        try
        {
          if (Convert.ToInt32(txt) < 180)
          {
            ShowBalloon((TextBox)sender, "Time from previous Observation must be at least 180 seconds.",
              "Input Error", System.Drawing.SystemIcons.Exclamation);
            e.Cancel = true;
          }
        }
        catch (Exception ex)
        {
          ShowBalloon((TextBox)sender, ex.Message,
            "Input Error", System.Drawing.SystemIcons.Exclamation);
          e.Cancel = true;
        }
        frmMain.BringToFront();
      }
      KeepRefusal(sender, e);
    }

    /// <summary>
    /// Integer minimum of 120 seconds. Decimal or out-of-range text is reported through the message
    /// of the FormatException or OverflowException that Convert.ToInt32 throws.
    /// </summary>
    private void txtTol_Validate(object sender, System.ComponentModel.CancelEventArgs e)
    {
      string txt = ((TextBox)sender).Text;
      if (txt == "")
      {
        ShowBalloon((TextBox)sender, "This field can't be empty.",
          "Input Error", System.Drawing.SystemIcons.Exclamation);
        e.Cancel = true;
      }
      else
      {
        try
        {
          if (Convert.ToInt32(txt) < 120)
          {
            ShowBalloon((TextBox)sender, "Observation time spacing tolerance must be at least 120 seconds.",
              "Input Error", System.Drawing.SystemIcons.Exclamation);
            e.Cancel = true;
          }
        }
        catch (Exception ex)
        {
          ShowBalloon((TextBox)sender, ex.Message,
            "Input Error", System.Drawing.SystemIcons.Exclamation);
          e.Cancel = true;
        }
      }
      KeepRefusal(sender, e);
    }

    // A bound field's own Validating handler comes after the validators (the bindings are made
    // when a node is clicked). Mono's sets e.Cancel from whether the text could be stored, so a
    // refusal was lost: the focus moved on and the page's Save button got the click. A refused
    // field stores nothing until its validator accepts it again.
    private void KeepRefusal(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Every binding on the control is switched, not only Text; a control with no bindings is
      // left as it is.
      foreach (Binding b in ((Control)sender).DataBindings)
        b.DataSourceUpdateMode = e.Cancel ? DataSourceUpdateMode.Never : DataSourceUpdateMode.OnValidation;
    }

    /// <summary>
    /// Binding Parse handler that converts the text to the type of the bound property. When the
    /// conversion fails, e.Value is left as it was.
    /// </summary>
    private void MainForm_Parse(object sender, System.Windows.Forms.ConvertEventArgs e)
    {
      try
      {
        // Convert the value to the appropriate type.
        e.Value = Convert.ChangeType(e.Value, e.DesiredType);
      }
      catch (Exception ex)
      {
        // A failed conversion of an empty string is silent, so a cleared field shows no balloon;
        // only non-empty text shows the conversion error on the bound control.
        if (e.Value.GetType() == typeof(string) && ((string) e.Value) != "")
        {
          ShowBalloon(((Binding)sender).Control, ex.Message,
            "Input Error", System.Drawing.SystemIcons.Exclamation);
        }
      }
    }



    /// <summary>
    /// Tabs are matched by user ID, not by reference, so a new User object with an existing ID
    /// reselects that user's tab. Tabs with a null Tag are skipped; an unknown user gets a new tab,
    /// titled with its name, which is then selected.
    /// </summary>
    public void UpdateTreeUser(User U)
    {
      foreach (TabPage t in gpUserPanel.TabPages)
      {
        if (t.Tag != null && ((User)t.Tag).ID == U.ID)
        {
          gpUserPanel.SelectedTab = t;
          return;
        }
      }
      TabPage page = new TabPage(U.Name);
      page.Tag = U;
      gpUserPanel.TabPages.Add(page);
      gpUserPanel.SelectedTab = page;
    }

    /// <summary>
    /// sender is cast to the tab page, not to the panel. The single tree view is taken from the tab
    /// that holds it, the current user is set (0 for a tab with no user), and only then are the
    /// nodes cleared and reloaded before the tree is attached to the new page.
    /// </summary>
    private void gpUserPanel_SelectedIndexChanged(object sender, EventArgs e)
    {
      foreach (TabPage t in gpUserPanel.TabPages)
      {
        if (t.Controls.Contains(tvDB))
        {
          t.Controls.Remove(tvDB);
          break;
        }
      }
      TabPage page = (TabPage)sender;
      User u = (User)page.Tag;
      if (u == null) m_DB.CurrentUser = 0;
      else m_DB.CurrentUser = u.ID;
      tvDB.Nodes.Clear();
      TreeLoadProjectsAndPlans();
      page.AddControl(tvDB);
      UpdateUI();
    }

    /// <summary>
    /// Renames the user of the selected tab. A blank or whitespace-only label cancels the edit;
    /// otherwise the trimmed name is stored and saved with Update, while the title bar shows
    /// e.Label as typed.
    /// </summary>
    private void gpUserPanel_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
    {
      User u = (User)gpUserPanel.SelectedTab.Tag;
      if (e.Label.Trim() == "")
      {
        UserBalloon("The name cannot be empty. Try again.",
          "Renaming an Observer", System.Drawing.SystemIcons.Exclamation);
        e.CancelEdit = true;
      }
      else
      {
        u.Name = e.Label.Trim();
        u.Update();
        blockerBar1.Title = "Observer: " + e.Label;
      }
    }


    /// <summary>
    /// Children load only when a node is expanded. A project refreshes its plans and then loads the
    /// observations of those plans; a plan loads the images of its observations; other node types
    /// load nothing. The expanded node is then selected.
    /// </summary>
    private void tvDB_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
    {
      Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
      TreeNode selNode = e.Node;
      switch (GetNodeType(selNode))
      {
        case NodeType.Project:
          TreeRefreshProjectPlans(selNode);
          TreeLoadObservationsForProjectPlans(selNode);
          break;
        case NodeType.Plan:
          TreeLoadImagesForPlanObservations(selNode);
          break;
      }
      tvDB.SelectedNode = e.Node;
      Cursor.Current = System.Windows.Forms.Cursors.Default;
    }

    private void tvDB_AfterCollapse(object sender, System.Windows.Forms.TreeViewEventArgs e)
    {
      // Prevents the controls from disappearing into the cracks (if you don't do this,
      // and if the user collapses a node that has a selected node in it or a child of it,
      // the controls will show up somewhere else.
      foreach (TreeNode n in e.Node.Nodes) n.Collapse();
    }

    //======================
    // Event Handler
    //======================

    private void tvDB_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
    {
      // Before editing, removes the " (n)" count suffix shown for observations with SetCount > 1
      // and image sets with RepeatCount > 1, so the user edits the bare name.
      NodeType nt = GetNodeType(e.Node);
      int n;
      switch (nt)
      {
        case NodeType.Observation:
          n = ((Observation)e.Node.Tag).SetCount;
          break;
        case NodeType.ImageSet:
          n = ((Image)e.Node.Tag).RepeatCount;
          break;
        default:
          n = 0;
          break;
      }
      // Example: with SetCount 3, "M31 (3)" matches " \(3\)$" and becomes "M31". "M31 (2)" is left
      // unchanged, because only a suffix equal to the current count is removed.
      if(n > 1)
      {
        Regex r = new Regex(" \\("+n+"\\)$");
        e.Node.Text = r.Replace(e.Node.Text,"");
      }
    }

    /// <summary>
    /// Refuses a blank label and any label that contains one of the 13 listed characters. For
    /// example, "M31.a" is refused because of the '.'.
    /// </summary>
    private void tvDB_ValidateLabelEdit(object sender, ValidateLabelEditEventArgs e)
    {
      if (e.Label.Trim() == "")
      {
        TreeBalloon("The name cannot be empty. Try again.",
          "Renaming an Object", System.Drawing.SystemIcons.Exclamation);
        e.Cancel = true;
      }
      else if (!(e.Label.IndexOfAny(new char[] { '@', '.', ',', '!', '\\', '/', '<', '>',
      '*', ':', '?', '"', '|' }) == -1))
      {
        TreeBalloon("Invalid character(s) in name.\nCan't contain @ . , \\ / < > * : ? \" | or !.\nTry again.",
          "Naming an Object", System.Drawing.SystemIcons.Exclamation);
        e.Cancel = true;
      }
    }

    /// <summary>
    /// For a non-null label, the trimmed name goes to both the node text and the Name of the object
    /// in the node's Tag, and that object is then saved.
    /// </summary>
    private void tvDB_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
    {
      // The value of e.Label is the new name, unless we've cancelled the edit.  In that
      // case, it is null.
      if (e.Label == null)
      {
        // No changes.
        return;
      }

      // Ends edit mode without cancelling it, before the node text is overwritten below.
      e.Node.EndEdit(false);
      String Name;
      NodeType nt = GetNodeType(e.Node);
      Name = e.Label.Trim();
      e.Node.Text = Name;
      switch (nt)
      {
        case NodeType.Project:
          blockerBar1.Title = "Project: " + Name;
          ((ALRINO.Scheduler.Project)e.Node.Tag).Name = Name;
          ((ALRINO.Scheduler.Project)e.Node.Tag).Update();
          break;
        case NodeType.Plan:
          blockerBar1.Title = "Plan: " + Name;
          ((Plan)e.Node.Tag).Name = Name;
          ((Plan)e.Node.Tag).Update(false);
          break;
        case NodeType.Observation:
          blockerBar1.Title = "Observation: " + Name;
          ((Observation)e.Node.Tag).Name = Name;
          ((Observation)e.Node.Tag).Update(false);
          // Observation and image set nodes get their label from SetObservationLabel or
          // SetImageLabel, so their text is not left as the plain trimmed name.
          SetObservationLabel(e.Node);
          break;
        case NodeType.ImageSet:
          blockerBar1.Title = "ImageSet: " + Name;
          ((Image)e.Node.Tag).Name = Name;
          ((Image)e.Node.Tag).Update(false);
          SetImageLabel(e.Node);
          break;
      }
    }

    /// <summary>
    /// m_LastSelConst is the index of the constraint whose editors are on screen, or -1 if there is
    /// none. When the selection moves, the editors are first saved into that constraint's
    /// ParamValue: a checked item stores the editor values, and an unchecked item stores nulls.
    /// </summary>
    private void clbConstraints_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      int i = clbConstraints.SelectedIndex;
      if (i == -1) return;
      if (i != m_LastSelConst)
      {
        if (m_LastSelConst != -1)
        {
          Constraint c = (Constraint)clbConstraints.Items[m_LastSelConst];
          if (clbConstraints.GetItemChecked(m_LastSelConst))
          {
            // The first parameter's type string decides the source. "True/False" stores true,
            // because the check itself is the value; "Sky" stores the combo box's SelectedValue;
            // any other type converts the text to ParamType[0], so with a double, "1.5" becomes
            // 1.5.
            switch (c.ParamTypeString[0])
            {
              case "True/False":
                ((object[])c.ParamValue)[0] = true;
                break;
              case "Sky":
                ((object[])c.ParamValue)[0] = cbSkyCondition.SelectedValue;
                break;
              default:
                try
                {
                  ((object[])c.ParamValue)[0] =
                  Convert.ChangeType(txtConstraint1.Text, c.ParamType[0]);
                }
                catch
                {
                  ShowBalloon(txtConstraint1, "The value must be " + c.ParamTypeString[0] + ".",
                    "Input Error", System.Drawing.SystemIcons.Exclamation);
                  // Setting the selection back runs this handler again with i equal to
                  // m_LastSelConst, so nothing is saved twice, and the user stays on the value
                  // that failed.
                  clbConstraints.SelectedIndex = m_LastSelConst;
                  return;
                }
                break;
            }
            if (c.ParamName.Length > 1)
            {
              // This switch also tests the first parameter's type string: for "True/False" the
              // second slot is also set to true, and any other type, "Sky" included, converts
              // txtConstraint2 to ParamType[1].
              switch (c.ParamTypeString[0])
              {
                case "True/False":
                  ((object[])c.ParamValue)[1] = true;
                  break;
                default:
                  try
                  {
                    ((object[])c.ParamValue)[1] =
                    Convert.ChangeType(txtConstraint2.Text, c.ParamType[1]);
                  }
                  catch
                  {
                    ShowBalloon(txtConstraint2, "The value must be " + c.ParamTypeString[1] + ".",
                      "Input Error", System.Drawing.SystemIcons.Exclamation);
                    clbConstraints.SelectedIndex = m_LastSelConst;
                    return;
                  }
                  break;
              }
            }
          }
          else
          {
            ((object[])c.ParamValue)[0] = null;  //treat it as inactive
            if (c.ParamName.Length > 1) ((object[])c.ParamValue)[1] = null;
          }
        }
        // Builds event arguments whose current and new states are equal, so ItemCheck only redraws
        // the editors for the new item and does not raise MainForm_FieldChanged.
        CheckState chkstate = clbConstraints.GetItemCheckState(i);
        ItemCheckEventArgs ice = new ItemCheckEventArgs(i, chkstate, chkstate);
        m_LoadingPage = true;
        clbConstraints_ItemCheck(sender, ice);
        m_LoadingPage = false;
      }
      // Not reached after a failed conversion, so the constraint being left stays the one that is
      // saved next time.
      m_LastSelConst = i;
    }

    /// <summary>
    /// ItemCheck fires before the item's check state changes, so e.NewValue is used to decide which
    /// editors to show. Editors are filled with stored values only when c.Active; otherwise they
    /// start empty, or PHOTOMETRIC for a sky condition. An unchecked item hides every editor.
    /// </summary>
    private void clbConstraints_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
    {
      if (e.CurrentValue != e.NewValue)
      {
        MainForm_FieldChanged(sender, new EventArgs());
      }

      Constraint c = (Constraint)clbConstraints.Items[e.Index];
      if (e.NewValue == System.Windows.Forms.CheckState.Checked)
      {
        switch (c.ParamTypeString[0])
        {
          case "True/False":
            lblConstraint1.Visible = false;
            lblConstType1.Visible = false;
            txtConstraint1.Visible = false;
            cbSkyCondition.Visible = false;
            break;
          case "Sky":
            if (c.Active)
              cbSkyCondition.SelectedValue = Convert.ToInt32(((object[])c.ParamValue)[0]);
            else
              cbSkyCondition.SelectedValue =
                Convert.ToInt32(SkyConditionValue.PHOTOMETRIC);
            lblConstraint1.Visible = false;
            lblConstType1.Visible = false;
            txtConstraint1.Visible = false;
            cbSkyCondition.Visible = true;
            break;
          default:
            if (c.Active) txtConstraint1.Text = ((object[])c.ParamValue)[0].ToString();
            else txtConstraint1.Text = "";
            lblConstraint1.Text = c.ParamName[0];
            lblConstType1.Text = c.ParamTypeString[0];
            lblConstraint1.Visible = true;
            lblConstType1.Visible = true;
            txtConstraint1.Visible = true;
            cbSkyCondition.Visible = false;
            break;
        }
        // The second row is shown only for two-parameter constraints and, as when the values are
        // saved, is hidden when the first type is "True/False".
        if (c.ParamName.Length > 1)
        {
          switch (c.ParamTypeString[0])
          {
            case "True/False":
              lblConstraint2.Visible = false;
              lblConstType2.Visible = false;
              txtConstraint2.Visible = false;
              break;
            default:
              if (c.Active) txtConstraint2.Text = ((object[])c.ParamValue)[1].ToString();
              else txtConstraint2.Text = "";
              lblConstraint2.Text = c.ParamName[1];
              lblConstType2.Text = c.ParamTypeString[1];
              lblConstraint2.Visible = true;
              lblConstType2.Visible = true;
              txtConstraint2.Visible = true;
              break;
          }
        }
        else
        {
          lblConstraint2.Visible = false;
          lblConstType2.Visible = false;
          txtConstraint2.Visible = false;
        }
      }
      else
      {
        lblConstraint1.Visible = lblConstraint2.Visible = false;
        lblConstType1.Visible = lblConstType2.Visible = false;
        txtConstraint1.Visible = txtConstraint2.Visible = false;
        cbSkyCondition.Visible = false;
      }
    }

    /// <summary>
    /// Shared handler for the target-type radio buttons, which acts on the observation in the
    /// selected tree node. A planet clears Elements; orbital elements clear Planet; RA/Dec clears
    /// both and unchecks orbital tracking, which is hidden only in this mode.
    /// </summary>
    private void TargetType_CheckedChanged(object sender, System.EventArgs e)
    {
      if (rbPlanet.Checked)
      {
        lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = false;
        ((Observation)tvDB.SelectedNode.Tag).Elements = "";
        btnObsEditEph.Visible = false;
        txtPlanet.Visible = true;
        chkOrbitalTracking.Visible = true;
      }
      else if (rbElements.Checked)
      {
        lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = false;
        btnObsEditEph.Visible = true;
        ((Observation)tvDB.SelectedNode.Tag).Planet = "";
        txtPlanet.Visible = false;
        chkOrbitalTracking.Visible = true;
      }
      else
      {
        lblRA.Visible = lblDec.Visible = txtRA.Visible = txtDec.Visible = true;
        ((Observation)tvDB.SelectedNode.Tag).Elements = "";
        txtElements.Visible = false;
        ((Observation)tvDB.SelectedNode.Tag).Planet = "";
        btnObsEditEph.Visible = false;
        txtPlanet.Visible = false;
        chkOrbitalTracking.Checked = false;
        chkOrbitalTracking.Visible = false;
      }
    }
    /// <summary>
    /// Edits the observation's element string in a modal ElementsForm. Cancel leaves the
    /// observation unchanged; any other result stores the string, marks the tab as being edited and
    /// refreshes the UI.
    /// </summary>
    private void btnObsEditEph_Click(object sender, EventArgs e)
    {
      Observation obs = (Observation)tvDB.SelectedNode.Tag;
      ElementsForm eForm = new ElementsForm();
      eForm.DBString = obs.Elements;
      if (eForm.ShowDialog(this) == DialogResult.Cancel)
        return;
      obs.Elements = eForm.DBString;
      CurrentTabEditing = true;
      UpdateUI();
    }


    //======================
    // Event Handler
    //======================



    // Event handler for the Browse button click event.
    private void hypBrowse_Click(object sender, System.EventArgs e)
    {
      fldBrowse.Description = "Select the folder into which you want the images from this ImageSet stored.";
      fldBrowse.ShowNewFolderButton = true; //this doesn't seem to do anything
      fldBrowse.RootFolder = Environment.SpecialFolder.Desktop;
      // Starts at the last folder chosen. On OK, the path goes into txtImageDir and is saved to
      // the profile under "browser"/"last folder", so the next browse opens there.
      fldBrowse.SelectedPath = m_LastFolder;
      if (fldBrowse.ShowDialog() == DialogResult.OK)
      {
        txtImageDir.Focus();
        txtImageDir.Text = fldBrowse.SelectedPath;
        m_LastFolder = fldBrowse.SelectedPath;
        m_Profile.SetValue("browser", "last folder", m_LastFolder);
      }
    }

    /// <summary>
    /// m_LoadingPage stays set while the tab switch is handled and is cleared on every path before
    /// a return. If the previous observer is being edited, it is refreshed before the new tab is
    /// handled.
    /// </summary>
    private void gpUserPanel_TabPageMouseDown(object sender, MouseEventArgs e)
    {
      m_LoadingPage = true;
      TabPage prevTab = gpUserPanel.SelectedTab;
      TabPage newTab = (TabPage)sender;
      newTab.Select();
      if (prevTab.Tag != null) //if the observer tab is selecte
      {
        User prevUser = (User)prevTab.Tag;
        if (prevUser.Editing) prevUser.Refresh();
      }

      if (e.Button == MouseButtons.Left)
      {
        if (newTab.Tag != null)
        {
          // Each binding is cleared first, because WinForms does not allow two bindings to the
          // same "Text" property. These bindings are also the ones that KeepRefusal switches.
          txtOrganization.DataBindings.Clear();
          txtOrganization.DataBindings.Add("Text", newTab.Tag,"Organization");
          txtEmail.DataBindings.Clear();
          txtEmail.DataBindings.Add("Text", newTab.Tag, "Email");
          blockerBar1.Title = "Observer: " + ((User)newTab.Tag).Name;
          // The NodeType value is used as a page index, so the tabBrowse pages must stay in the
          // same order as NodeType.
          tabBrowse.SelectedIndex = (int)NodeType.User;
          m_SelectedNode = tvDB.SelectedNode = null; //prevents context menu from appearing
        }
        else
        {
          tabBrowse.SelectedIndex = (int)NodeType.Root;
          blockerBar1.Title = "ACP Scheduler";
          tvDB.ContextMenu = null;
          gpUserPanel.ContextMenu = null;
        }
        m_LoadingPage = false;
      }
      else
      {
        m_LoadingPage = false;    //if the observer tabe isn't selected pop up a baloon to tell
        //the observer that it needs to be selected in order to rename, delete or add children
        if (e.Button != MouseButtons.Right) return;
        // A right click on a tab that is not selected gives no menu. For an observer tab it shows
        // a balloon instead; the tab with no user is ignored.
        if (newTab.Index != gpUserPanel.SelectedIndex)
        {
          if (newTab.Tag == null) return; //don't do anything if right-clicked on an unselected create observer tab

          ShowBalloon(gpUserPanel,"You need to select " + ((User)newTab.Tag).Name +
            " before you can rename, delete, or add new projects." +
            " Left-click the " + ((User)newTab.Tag).Name + " tab to select and view the Project tree." +
            " Then you can right click again and see the menu.",
            "Modifying Users and Projects", System.Drawing.SystemIcons.Information);
          gpUserPanel.ContextMenu = null;
        }
        else
        {
          gpUserPanel.ContextMenu = mnuUser;
          // On the selected tab, the user menu is shown, and its project and user commands are
          // enabled only when the tab holds an observer.
          if (newTab.Tag == null) //this is the create observer tab
          {
            mnuAddNewProject.Enabled = false;
            mnuImportProject.Enabled = false;
            mnuRenameUser.Enabled = false;
            mnuDeleteUser.Enabled = false;
            mnuExportUserProjects.Enabled = false;
          }
          else
          {
            mnuAddNewProject.Enabled = true;
            mnuImportProject.Enabled = true;
            mnuRenameUser.Enabled = true;
            mnuDeleteUser.Enabled = true;
            mnuExportUserProjects.Enabled = true;
          }
        }
      }
    }
  }
}
