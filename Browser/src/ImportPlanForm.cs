using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions; // for plan name extraction
using ALRINO;

namespace ALRINO.Scheduler
{
  public class ImportPlanForm : Form
  {
    private BrowserForm m_Parent;
    List<ACP.Target> m_UsableTargets;

    #region local_helper_functions_and_classes

    /// <summary>
    /// Totals for one target, where ImageTime is in the unit of ImageSet.Interval (seconds, per the
    /// 3600 divisor).
    /// </summary>
    private class TargetStats
    {
      public int GroupCount;
      public int ImageCount;
      public float ImageTime;

      public TargetStats()
      {
	GroupCount = 0;
	ImageCount = 0;
	ImageTime = 0.0f;
      }
    }

    private string SafeName(string n)
    {
      // Strips @ . , ! and backslash, then trims, so "M 31, core." becomes "M 31 core".
      return Regex.Replace(n, @"[\@\.\,\!\\]", "").Trim();
    }

    /// <summary>
    /// Each image set counts as one group.
    /// </summary>
    private TargetStats GetStats(ACP.Target Tgt)
    {
      TargetStats stats = new TargetStats();

      foreach (ACP.ImageSet img in Tgt.ImageSets)
      {
	stats.GroupCount++;
	stats.ImageCount += img.Count;
	// The time for a set is interval × count, so 10 frames of 60 s add 600.
	stats.ImageTime += img.Interval * img.Count;
      }
      
      return stats;
    }

    #endregion

    #region ImportPlanForm_generated_stuff

    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCompile;
    private System.Windows.Forms.ComboBox cbUsers;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.Button btnImport;
    private System.Windows.Forms.TextBox txtLog;
    private System.Windows.Forms.OpenFileDialog ofnImport;

    public ImportPlanForm(BrowserForm parentForm)
    {
      InitializeComponent();
      m_Parent = parentForm;
      cbUsers.DataSource = m_Parent.Database.Users();
      cbUsers.DisplayMember = "Name";
      // Import stays off until a compile fills m_UsableTargets, so btnImport_Click never sees a
      // null list.
      btnImport.Enabled = false;
    }

    private void ImportPlanForm_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // Show the browser help
      Help.ShowHelp(this,
		    "file://" + m_Parent.AppPath + "\\Help\\ACP Scheduler Help.chm",
		    HelpNavigator.Topic,
		    "ImportExport.htm"
		    );
    }

    #endregion

    #region gui_callbacks

    private void btnCompile_Click(object sender, EventArgs e)
    {
      // Disable until this compile is done
      btnCompile.Enabled = false;
      // A cancelled or failed compile leaves Import disabled, so an import always uses the list
      // from the last completed compile.
      btnImport.Enabled = false;
      cbUsers.Enabled = false;

      // Clear the log
      ClearLog();

      // Change the initial directory here to have it point to the ACP observing plans
      ofnImport.InitialDirectory =
	Environment.GetFolderPath(
				  Environment.SpecialFolder.MyDocuments
				  ) +
	"\\ACP Astronomy\\Plans";

      // Result will be false if they hit cancel in the file dialog
      if (ofnImport.ShowDialog() != DialogResult.OK)
      {
	// Enable and return control... don't proceed. Cancelled!
	btnCompile.Enabled = true;
	cbUsers.Enabled = true;
      }
      else
      {
	// Init and read the plan file        

	ACP.Plan plan = new ACP.Plan();
	// Compiler messages are routed into this dialog's log through LogMessage.
	plan.Init(new ACP.Plan.CompilerLogger(this.LogMessage), "ACP Scheduler");
	
	// Bail out if it didn't read for some reason
	if (!plan.Read(ofnImport.FileName))
	{
	  LogMessage("Compilation failed.");
	  btnCompile.Enabled = true;
	  cbUsers.Enabled = true;
	  plan.Term();
	  return;
	}
	
	// OK, plan was read but are the targets usable by scheduler?
	LogMessage("Compiled successfully: " + plan.Targets.Count + " targets in plan");
	LogMessage("");
	// A new list is built on every compile, replacing the previous one that import reads.
	m_UsableTargets = new List<ACP.Target>();
	// Targets skipped here are never imported. Every target that passes is added, even with
	// warnings.
	foreach(ACP.Target Tgt in plan.Targets)
	{
	  // Createable in Scheduler?
	  if (Tgt.NonImage || Tgt.Type == ACP.Target.TargetType.DarkFrame || Tgt.Type == ACP.Target.TargetType.BiasFrame
			   || Tgt.Type == ACP.Target.TargetType.DiskFlats || Tgt.Type == ACP.Target.TargetType.DawnFlats)
	  {
	    // Don't add this one
	    LogMessage("Target \"" + Tgt.TargetLine + "\" cannot be used, will be skipped.");
	    continue;
	  }

	  // Is deep sky catalog lookup ok?
	  if ((Tgt.Type == ACP.Target.TargetType.DeepSky) &&
	      (Double.IsNaN(Tgt.RA) || Double.IsNaN(Tgt.Dec)))
	  {
	    LogMessage("ERROR: Target \"" + Tgt.Name + "\" failed Deep Sky Catalog lookup, will be skipped.");
	    continue;
	  }

	  // These will be "ignored" by scheduler, want to warn everyone
	  if (Tgt.WaitUntil.Count > 0)
	    LogMessage("Target \"" + Tgt.Name + "\" has #waituntil(s), they will be ignored.");
	  // Any nonzero value counts as present.
	  if (Tgt.WaitInLimits != 0)
	    LogMessage("Target \"" + Tgt.Name + "\" has #waitinlimits, it will be ignored.");
	  if (Tgt.WaitFor != 0)
	    LogMessage("Target \"" + Tgt.Name + "\" has #waitfor, it will be ignored.");
	  if (Tgt.AutoGuide)
	    LogMessage("Target \"" + Tgt.Name + "\" has #autoguide, it will be ignored.");
	  if (Tgt.Pointing)
	    LogMessage("Target \"" + Tgt.Name + "\" has #pointing, it will be ignored.");

	  // Tell the user if the repeat will require splitting into multiple projects
	  if (Tgt.Repeat > 1)
	    LogMessage("NOTE: Target " + Tgt.Name + " has #repeat " + Tgt.Repeat + ". Each #repeat will be a separate Plan.");
	  
	  // Let user know if they specified a ton of time. Scheduler is probably
	  // not going to be willing to let it be run.

	  // Get $ stats
	  TargetStats stats = GetStats(Tgt);

	  // 7200 seconds is two hours. For example, three sets of 20 × 180 s give 10800 s, which is
	  // logged as "3.0" hours. The target is still kept; this only warns.
	  if (stats.ImageTime > (3600.0f * 2.0f))
	  {
	    float hours = stats.ImageTime / 3600.0f;
	    LogMessage("WARNING: Target " + Tgt.Name + " has " + hours.ToString("0.0") + " hours in " + stats.ImageCount + " image(s) and " + stats.GroupCount + " group(s).");
	    LogMessage("         You should really split this into several targets with less time.");
	    if (Tgt.Repeat > 1)
	      LogMessage("         The #repeats have already been spit into separate plans but it's still large.");
	    if (stats.GroupCount > 1)
	      LogMessage("         Perhaps you can make separate targets for each filter?");
	    LogMessage("         Try to reduce the total time for each target to less than two hours.");
	    LogMessage("         Consider this: If you request one target that lasts the entire night,");
	    LogMessage("         what's the point of having a scheduler?");
	  }
 
	  // Added to targets we will use
	  m_UsableTargets.Add(Tgt);

	  // Space it out
	  LogMessage("");
	}

	LogMessage("");
	LogMessage("Will use " + m_UsableTargets.Count + " targets out of " +
		   plan.Targets.Count + " targets in ACP plan:");
	foreach (ACP.Target Tgt in m_UsableTargets)
	  LogMessage(" " + Tgt.Name + " (" + Tgt.Type + ")");

	plan.Term();

	// Scroll the log back to the top
	txtLog.SelectionStart = 0;
	txtLog.SelectionLength = 0;

	btnCompile.Enabled = true;
	btnImport.Enabled = true;
	cbUsers.Enabled = true;
      }
    }

    private void btnImport_Click(object sender, EventArgs e)
    {
      // Make sure the import list was filled out
      if (m_UsableTargets.Count == 0)
      {
	LogMessage("ERROR: No usable targets in ACP observing plan.");
	LogMessage("");
	LogMessage("Recompile and review the output in the console.");
	return;
      }
      
      // Time for some database pumpin'
      Database db = null;
      // destUser is only read after the try, and the catch returns, so it is always assigned when
      // used.
      User destUser;
      string projectName;

      try
      {
	// Begin a transaction
	db = m_Parent.Database;
	db.BeginTransaction();

	// Come up with owner as a database user
	string destName = cbUsers.Text;
	// The owner is taken from the combo text and made current before any project, plan or image is
	// added.
	destUser = new User(destName, db);
	// Make this user the current one we're talking to
	db.CurrentUser = destUser.ID;

	//
	// Create a new Scheduler project        
	//
	ClearLog();
	// The uniqueness check compares this stripped name, so two different files that strip to the
	// same name collide.
	projectName = SafeName(Path.GetFileNameWithoutExtension(ofnImport.FileName));
	//
	// Check for uniqueness
	//
	foreach (Project p in db.Projects())
	  if (p.Name == projectName)
	  {
	    LogMessage("ERROR: This ACP plan \"" + projectName + "\" has the same name as");
	    LogMessage("       an existing Scheduler Project.");
	    LogMessage("Did you already import it? You can change the Scheduler Plan name");
	    LogMessage("and then try importing again.");
	    // The transaction opened above must be rolled back on every early return, because the
	    // catch only covers exceptions.
	    db.RollbackTransaction();
	    return;
	  }

	Project project = db.AddNewProject();
	project.Name = projectName;
	project.Description = "Project created from ACP observing plan.";
	project.Update();
	
	//
	// Push ACP targets into database
	//
	foreach(ACP.Target Tgt in m_UsableTargets)
	{
	  // Push targets that do require #repeats to be handled/split later
	  for (int j = 1; j <= Tgt.Repeat; ++j)
	  {
	    // Make a new plan out of each target
	    Plan plan = db.AddNewPlan(project.ID);
	    // The repeat suffix is appended after sanitizing, so it keeps its parentheses.
	    plan.Name = SafeName(Tgt.Name);
	    /* Tack on # if the target has repeats, makes it unique */
	    if (Tgt.Repeat > 1)
	      plan.Name += " (" + j + " of " + Tgt.Repeat + ")"; 
	    // Imported plans all start at base priority 0.
	    plan.BasePriority = 0;
	    /* The deal with being placed into hierarchy is that the scheduler
	    * just won't know what to do with us... */
	    /* RelativeProject = projectID */
	    plan.Description = "Target " + Tgt.Name + " from ACP plan " + projectName;
	    plan.Update(false);
	    // Make a new observation for this plan
	    Observation observation = db.AddNewObservation(plan.ID);
	    // Copy coords and stuff                                                              
	    observation.Name = plan.Name;
	    observation.Description = plan.Description;
	    switch (Tgt.Type)
	    {
	    case ACP.Target.TargetType.AsteroidElements: // Orbital circumstances
	    case ACP.Target.TargetType.NamedAsteroid:
	    case ACP.Target.TargetType.NEO_Ephemeris:
	    case ACP.Target.TargetType.CometElements:
	      // Compile does not filter orbital targets, so an empty Elements value here aborts the
	      // whole import, not just this target.
	      if (Tgt.Elements == "")
	      {
		// MPCORB elements lookup failed, user chose to ignore it, safety valve
		LogMessage("ERROR: MPCORB target \"" + Tgt.Name + "\" failed elements lookup.");
		LogMessage("");
		LogMessage("Recompile your plan and review the output in the console.");
		db.RollbackTransaction();
		return;
	      }
	      else
	      {
		// MPCORB elements are there, write the whole MPCORB line 
		// to the observation's elements, we'll deal with it later.
		observation.Elements = Tgt.Elements;
		// Set the orbital tracking
		if (Tgt.OrbTrack)
		  observation.OrbitalTracking = true;
	      }
	      break;
	    case ACP.Target.TargetType.Planet: // Planet
	      // Set RA and Dec via database call
	      observation.Planet = Tgt.Name;
	      break;
	    case ACP.Target.TargetType.DeepSky: // deepsky
	      // Compile already skipped these targets, so this check repeats that rule inside the
	      // transaction.
	      if (Double.IsNaN(Tgt.RA) || Double.IsNaN(Tgt.Dec))
	      {
		// Deep Sky Catalog lookup failed, yank the rug...
		LogMessage("ERROR: Deepsky target \"" + Tgt.Name + "\" failed catalog lookup.");
		LogMessage("");
		LogMessage("Recompile your plan and review the output in the console.");
		db.RollbackTransaction();
		return;
	      }
	      // If both values ok then just copy RA, Dec, PA as for "point"
	      observation.RA = Tgt.RA;
	      observation.Dec = Tgt.Dec;
	      observation.PA = Tgt.PA;
	      break;
	    case ACP.Target.TargetType.CoordJ2000: // point                         
	      observation.RA = Tgt.RA;
	      observation.Dec = Tgt.Dec;
	      observation.PA = Tgt.PA;
	      break;
	    default:
	      LogMessage("ERROR: Unexpected target type " + Tgt.TargetLine);
	      LogMessage("Contact the developer...");
	      db.RollbackTransaction();
	      return;
	    }
	    // Copy seeking and enforcement parameters
	    // Copy zenith distance and airmass constraints
	    if (Tgt.WaitZenDist != null)
	      ((object[])observation.Constraints["Horizon"].ParamValue)[0] = 90 - Tgt.WaitZenDist.ZenDist;
	    if (Tgt.WaitAirMass != null)
	      ((object[])observation.Constraints["AirMass"].ParamValue)[0] = Tgt.WaitAirMass.AirMass;
	    
	    // ACP does not enforce moon avoidance, but we want to default to something
	    ((object[])observation.Constraints["MoonAvoid"].ParamValue)[0] = 15;
	    ((object[])observation.Constraints["MoonAvoid"].ParamValue)[1] = 6;
	    // ACP does not enforce sky conditions either
	    ((object[])observation.Constraints["SkyCondition"].ParamValue)[0] = (byte)2; // require at least "clear"
	    // Regarding warm/cool/dusk/dawn: ACP does not support that kind of thing... Capella does

	    // Autofocus setting
	    if (Tgt.AutoFocus)
	      observation.AutoFocus = true;
	    // Don't push ascom filter stuff since ACP handles the filter aspect

	    // Roll it up...
	    observation.Update(false);

	    // Create images for the observation
	    // "OrderIndex" for shit? How about "Name"!
	    int count = 1; // Last minute way to get around NaN filter pick...
	    // count only advances for sets without a filter, so sets [R, none, none] are named "R",
	    // "Image 1" and "Image 2".
	    foreach (ACP.ImageSet aimg in Tgt.ImageSets)
	    {
	      // Transfer image set to scheduler image
	      Image newImage = db.AddNewImage(observation.ID);
	      // First the stuff we can set right away
	      newImage.ExposureInterval = aimg.Interval;
	      newImage.Binning = aimg.Binning;
	      newImage.RepeatCount = aimg.Count;
	      // Now the stuff we should only set if there is also a target attribute
	      newImage.Dither = Tgt.Dither;
	      newImage.AutoStack = Tgt.Stack;
	      // If there's a calibration set, turn them all on w/ default frames
	      if (Tgt.Calibrate)
		newImage.Dark = newImage.Flat = newImage.Bias = newImage.HotPix = true;
	      // Write in the filter
	      if (aimg.FilterName != "")
	      {
		// The name is sanitized, but Filter keeps the raw filter name from the plan.
		newImage.Name = SafeName(aimg.FilterName);
		newImage.Filter = aimg.FilterName;
	      }
	      else
		newImage.Name = "Image " + count++;
	      // At last... done!
	      newImage.Update(false);
	    }
	  } // End of for() loop with j=1 which creates the project and #repeats
	}	       


	//
	// End of database ops, commit
	//
	db.CommitTransaction();
      }
      catch (Exception ex)
      {
	// Got to rollback now that trans is open
	if (db != null)
	  db.RollbackTransaction();

	// Only the source and message are shown; the transaction has already been rolled back.
	LogMessage("ERROR:");
	LogMessage("  Source: " + ex.Source);
	LogMessage("  " + ex.Message);
	return;
      }
      
      LogMessage("New project " + projectName + " imported successfully.");
      LogMessage("");
      // The project is created but not enabled.
      LogMessage("You must enable it (\"resubmit\") before it will be eligible to run.");
      // Tell the browser GUI to go reind itself
      m_Parent.UpdateTreeUser(destUser);

      // Leave dialog open until user closes it.
    }

    #endregion

    #region helpers_called_from_importplanform_methods

    /// <summary>
    /// Add a message to the window
    /// </summary>
    /// <param name="msg">Message to log</param>
    public void LogMessage(string msg)
    {
      // Each call reassigns the whole text, so the log grows with every line.
      this.txtLog.Text += msg + "\r\n";
    }
    
    private void ClearLog()
    {
      this.txtLog.Clear();
    }


    #endregion

    #region connected_to_main_form_dispose_fcn

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
	components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region ImportPlanForm_generated_bullshit_which_never_ends

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportPlanForm));
      this.label1 = new System.Windows.Forms.Label();
      this.btnCompile = new System.Windows.Forms.Button();
      this.cbUsers = new System.Windows.Forms.ComboBox();
      this.label2 = new System.Windows.Forms.Label();
      this.btnImport = new System.Windows.Forms.Button();
      this.txtLog = new System.Windows.Forms.TextBox();
      this.ofnImport = new System.Windows.Forms.OpenFileDialog();
      this.SuspendLayout();
      //
      // label1
      //
      this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label1.Location = new System.Drawing.Point(12, 9);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(392, 113);
      this.label1.TabIndex = 1;
      this.label1.Text = resources.GetString("label1.Text");
      //
      // btnCompile
      //
      this.btnCompile.Location = new System.Drawing.Point(433, 12);
      this.btnCompile.Name = "btnCompile";
      this.btnCompile.Size = new System.Drawing.Size(155, 24);
      this.btnCompile.TabIndex = 9;
      this.btnCompile.Text = "Compile...";
      this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
      //
      // cbUsers
      //
      this.cbUsers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbUsers.FormattingEnabled = true;
      this.cbUsers.Location = new System.Drawing.Point(433, 57);
      this.cbUsers.Name = "cbUsers";
      this.cbUsers.Size = new System.Drawing.Size(155, 21);
      this.cbUsers.TabIndex = 10;
      //
      // label2
      //
      this.label2.AutoSize = true;
      this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.label2.Location = new System.Drawing.Point(430, 39);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(158, 15);
      this.label2.TabIndex = 11;
      this.label2.Text = "Owner of imported requests";
      //
      // btnImport
      //
      this.btnImport.Location = new System.Drawing.Point(433, 93);
      this.btnImport.Name = "btnImport";
      this.btnImport.Size = new System.Drawing.Size(155, 24);
      this.btnImport.TabIndex = 12;
      this.btnImport.Text = "Import Plan";
      this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
      //
      // txtLog
      //
      this.txtLog.BackColor = System.Drawing.SystemColors.Window;
      this.txtLog.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtLog.Location = new System.Drawing.Point(12, 134);
      this.txtLog.Multiline = true;
      this.txtLog.Name = "txtLog";
      this.txtLog.ReadOnly = true;
      this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
      this.txtLog.Size = new System.Drawing.Size(576, 304);
      this.txtLog.TabIndex = 13;
      this.txtLog.WordWrap = false;
      //
      // ofnImport
      //
      this.ofnImport.DefaultExt = "txt";
      this.ofnImport.Filter = "ACP Observing Plans (*.txt; *.plan)|*.txt;*.plan|All Documents (*.*)|*.*";
      this.ofnImport.ReadOnlyChecked = true;
      this.ofnImport.ShowHelp = true;
      this.ofnImport.ShowReadOnly = true;
      this.ofnImport.Title = "Select ACP Observing Plan to Import";
      //
      // ImportPlanForm
      //
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(602, 450);
      this.Controls.Add(this.txtLog);
      this.Controls.Add(this.btnImport);
      this.Controls.Add(this.label2);
      this.Controls.Add(this.cbUsers);
      this.Controls.Add(this.btnCompile);
      this.Controls.Add(this.label1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "ImportPlanForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Import ACP Observing Plan";
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ImportPlanForm_HelpRequested);
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

  }      
}
