/*
 * Reads an RTML document into scheduler database rows inside one transaction. It walks Request,
 * then Target, then Picture through ImportRequest, NewPlan, ImportTarget and ImportPicture. m_DB
 * must be set, by the constructor or the DB property, before Import or ImportString is called.
 * Each row is created through the database, filled only from RTML values whose IsValid flag is
 * set, and written with Update. The Users, Projects and Plans lists gather the objects created;
 * they grow across calls and are emptied when an import fails.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using ALRINO.Scheduler;
using LiquidTechnologies.Runtime.Net20;

namespace ALRINO.RTML23
{
	/// <summary>
	/// Turns an RTML 2.3 document into scheduler rows: per Request the observer named by UserName
	/// (added if new), one project, and one plan per Target, each with its observation and one
	/// image set per Picture. A Target that gives a time from the previous one (timefromprev)
	/// continues the plan of the Target before it instead. The rows are committed when Import
	/// returns; on any error nothing is kept.
	/// </summary>
	[Guid("4ea21538-cdca-4f15-88cf-cc9d7606f23c"), ClassInterface(ClassInterfaceType.None)]
	public class Importer : _Importer
	{
		/// <summary>
		/// Every row is created, and every transaction run, through this database, so it must be
		/// set before an import.
		/// </summary>
		private ALRINO.Scheduler.Database m_DB;
		/// <summary>
		/// Distinct users met so far, compared by ID; kept across imports until one fails.
		/// </summary>
		private ArrayList m_Users = new ArrayList();
		/// <summary>
		/// Every project and plan created, in creation order. ImportString clears these lists and
		/// m_Users on failure, which also drops entries from earlier imports that did commit.
		/// </summary>
		private ArrayList m_Projects = new ArrayList();
		private ArrayList m_Plans = new ArrayList();

		public Importer()
		{
		}

		public Importer(ALRINO.Scheduler.Database DB)
		{
			m_DB = DB;
		}

		public ALRINO.Scheduler.Database DB
		{
			get { return m_DB; }
			set { m_DB = value; }
		}

		public ArrayList Users { get { return m_Users; } }
		public ArrayList Projects { get { return m_Projects; } }
		public ArrayList Plans { get { return m_Plans; } }

		public void Import(string RtmlFile)
		{
			ImportString(File.ReadAllText(RtmlFile));
		}

		public void ImportString(string XML)
		{
			RTML doc = new RTML();
			// Parsing happens before the transaction opens, so malformed XML throws before the
			// database is touched.
			doc.FromXml(XML, XmlSerializationContext.Default);

			m_DB.BeginTransaction();
			try
			{
				foreach (Request req in doc.Requests)
					ImportRequest(doc.Contact, req);
				m_DB.CommitTransaction();
			}
			catch
			{
				// Rolls back every row of this call, then clears the lists to match; the bare
				// throw rethrows the original exception.
				m_DB.RollbackTransaction();
				m_Users.Clear();
				m_Projects.Clear();
				m_Plans.Clear();
				throw;
			}
		}

		private void ImportRequest(Contact contact, Request req)
		{
			// Two requests with the same UserName give users with the same ID, so m_Users gets one
			// entry. The loop folds every comparison with |= and keeps scanning after a match.
			User user = new User(req.UserName, m_DB);
			bool known = false;
			foreach (User u in m_Users)
				known |= u.ID == user.ID;
			if (!known)
				m_Users.Add(user);
			// Set before any project, plan or row of this request is added.
			m_DB.CurrentUser = user.ID;

			Project project = m_DB.AddNewProject();
			// When Project is absent, the request ID names the project.
			project.Name = req.IsValidProject ? req.Project : req.ID;
			if (req.IsValidDescription) project.Description = req.Description;
			// The document's single Contact fills the contact fields of every request's project.
			// Each field is copied only when present, since reading an absent one throws.
			if (contact.IsValidUser) project.ContactName = contact.User;
			if (contact.IsValidEmail) project.ContactEmail = contact.Email;
			if (contact.IsValidOrganization) project.ContactOrganization = contact.Organization;
			if (req.IsValidObservers) project.Observers = req.Observers;
			project.Update();
			m_Projects.Add(project);

			// plan starts null, so the first Target always opens a plan, even if it has
			// timefromprev. After that, a Target with timefromprev joins the current plan and one
			// without opens a new plan. Example: Targets A, B (with timefromprev) and C give two
			// plans, {A, B} and {C}.
			ALRINO.Scheduler.Plan plan = null;
			foreach (Target tgt in req.Targets)
			{
				if (plan == null || !tgt.IsValidTimefromprev)
					plan = NewPlan(project, req, tgt);
				ImportTarget(plan, req, tgt);
			}
		}

		private ALRINO.Scheduler.Plan NewPlan(Project project, Request req, Target tgt)
		{
			ALRINO.Scheduler.Plan plan = m_DB.AddNewPlan(project.ID);
			// The plan takes the name of the Target that opens it; Targets chained to it keep
			// their own names only on their observations.
			plan.Name = tgt.Name;
			if (req.IsValidDescription) plan.Description = req.Description;
			if (req.IsValidBestefforts) plan.BestEfforts = req.Bestefforts;
			// The timestamp is stored as UTC.
			if (req.IsValidTimeStamp) plan.TimeStamp = req.TimeStamp.AsUtcDateTime;
			Schedule sch = req.Schedule;
			// Schedule may be absent, so each use of it checks for null.
			if (sch != null && sch.IsValidPriority) plan.BasePriority = sch.Priority;
			// Times with a year below 10 stay as they are: the Receiver reads them as offsets.
			if (sch != null && sch.TimeRange != null)
			{
				plan.Earliest = sch.TimeRange.Earliest.AsUtcDateTime;
				plan.Latest = sch.TimeRange.Latest.AsUtcDateTime;
			}
			plan.Update(false);
			m_Plans.Add(plan);
			return plan;
		}

		private void ImportTarget(ALRINO.Scheduler.Plan plan, Request req, Target tgt)
		{
			Observation obs = m_DB.AddNewObservation(plan.ID);
			obs.Name = tgt.Name;
			if (tgt.IsValidDescription) obs.Description = tgt.Description;
			TargetType tt = tgt.TargetType;
			// Only one kind of target is stored: coordinates take precedence over a planet, and a
			// planet over orbital elements. Example: a RightAscension of 150 degrees becomes RA
			// 10.0 hours.
			if (tt.Coordinates != null)
			{
				obs.RA = tt.Coordinates.RightAscension / 15.0;	// RTML degrees, database hours
				obs.Dec = tt.Coordinates.Declination;
			}
			else if (tt.IsValidPlanet)
				obs.Planet = tt.Planet;
			else if (tt.IsValidOrbitalElements)
				obs.Elements = tt.OrbitalElements;
			if (tgt.IsValidPositionAngle) obs.PA = tgt.PositionAngle;
			// Count, time from previous and tolerance are truncated to int.
			if (tgt.IsValidCount) obs.SetCount = (int)tgt.Count;
			if (tgt.IsValidTimefromprev) obs.TimeFromPrevious = (int)tgt.Timefromprev;
			if (tgt.IsValidTolfromprev) obs.TimingTolerance = (int)tgt.Tolfromprev;
			if (tgt.IsValidAutofocus) obs.AutoFocus = tgt.Autofocus;

			// The request's single Schedule sets the same constraints on every observation it
			// yields, each value going into a ParamValue slot of a named constraint. The
			// SkyCondition flip below turns RTML 1 into 2 and 3 into 0.
			Schedule sch = req.Schedule;
			if (sch != null)
			{
				if (sch.IsValidHorizon)
					obs.Constraints["Horizon"].ParamValue[0] = (double)sch.Horizon;
				if (sch.IsValidAirmass)
					obs.Constraints["AirMass"].ParamValue[0] = (double)sch.Airmass;
				if (sch.Moon != null && sch.Moon.Lorentzian != null)
				{
					obs.Constraints["MoonAvoid"].ParamValue[0] = (double)sch.Moon.Lorentzian.Distance;
					obs.Constraints["MoonAvoid"].ParamValue[1] = (double)sch.Moon.Lorentzian.Width;
				}
				// RTML runs Excellent (0) to Poor (3); the database runs Poor (0) to Excellent (3).
				if (sch.IsValidSkyCondition)
					obs.Constraints["SkyCondition"].ParamValue[0] = (byte)(3 - (int)sch.SkyCondition);
			}
			// The observation is updated before its pictures are imported under obs.ID.
			obs.Update(false);

			foreach (Picture pic in tgt.Pictures)
				ImportPicture(obs, req.Correction, pic);
		}

		private void ImportPicture(Observation obs, Correction cor, Picture pic)
		{
			// One image per Picture, added under the observation's ID.
			ALRINO.Scheduler.Image img = m_DB.AddNewImage(obs.ID);
			img.Name = pic.Name;
			if (pic.IsValidDescription) img.Description = pic.Description;
			if (pic.ExposureSpec.IsValidExposureTime) img.ExposureInterval = pic.ExposureSpec.ExposureTime;
			if (pic.ExposureSpec.IsValidLimitingMagnitude) img.LimitingMagnitude = pic.ExposureSpec.LimitingMagnitude;
			if (pic.IsValidBinning) img.Binning = (short)pic.Binning;
			if (pic.IsValidFilter) img.Filter = pic.Filter;
			if (pic.IsValidCount) img.RepeatCount = (short)pic.Count;
			if (pic.IsValidAutostack) img.AutoStack = pic.Autostack;
			if (pic.ExposureOption != null && pic.ExposureOption.IsValidDither) img.Dither = pic.ExposureOption.Dither;
			// Correction belongs to the request, so every image gets the same calibration flags;
			// each is true only when present and true. Zero maps to Bias and FixPix to HotPix.
			if (cor != null)
			{
				img.Dark = cor.IsValidDark && cor.Dark;
				img.Flat = cor.IsValidFlat && cor.Flat;
				img.Bias = cor.IsValidZero && cor.Zero;
				img.HotPix = cor.IsValidFixPix && cor.FixPix;
			}
			img.Update(false);
		}
	}
}
