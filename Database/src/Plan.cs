/*
 * Keeps one row of the Plan table in memory, reads related Observation and Project rows, writes
 * changes back and moves plans to and from XML. The constructor and Refresh fill every field
 * through _load from a reader's columns by position. Each nullable date has a companion Valid
 * flag, which is set when the date is read, assigned or imported, and passed with the date
 * whenever SQL is built. Every database member sets m_CMD's type, text and parameters, runs it
 * through the Database, then clears the parameters, so the next member on this plan starts with an
 * empty parameter list. Update and UpdateStatus write the row back and then fire change events on
 * the Database; ImportXml ends by calling Update(true).
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Collections;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Plan - a scheduler plan
	/// </summary>
	public class Plan
	{
		/// <summary>
		/// Instances of this class only exist within the scope of a Database instance.
		/// </summary>

		// Parent Database instance
		Database m_DB = null;
		/// <summary>
		/// The command object taken from the Database at construction; every query and update in
		/// this class is built on it.
		/// </summary>
		OleDbCommand m_CMD = null;

		// The database fields which we map:
		protected int m_ID;
		int m_ProjectID;
		string m_Name;
		string m_Description;
		short m_BasePriority;
		double m_Priority;
		bool m_BestEfforts;
		short m_MonitorInterval;
		DateTime m_TimeStamp;
		bool m_TimeStampValid;
		int m_TimeSpan;
		DateTime m_Earliest;
		bool m_EarliestValid;
		DateTime m_Latest;
		bool m_LatestValid;
		bool m_RunAtTime;
		short m_RetryCount;
		/// <summary>
		/// Status is stored and exported as its integer, so member order fixes the values: Pending
		/// 0, Deferred 1, Running 2, Completed 3, Failed 4, Disabled 5. Reordering members would
		/// change the meaning of stored rows and exported files.
		/// </summary>
		public enum StatusValue { Pending, Deferred, Running, Completed, Failed, Disabled };
		StatusValue m_Status;
		DateTime m_StartTime;
		bool m_StartTimeValid;
		DateTime m_CompletionTime;
		bool m_CompletionTimeValid;
		string m_FailureReason;
		DateTime m_DeferralExpires;
		bool m_DeferralExpiresValid;
		DateTime m_AllowExpires;
		bool m_AllowExpiresValid;
		bool m_Considered;

		/// <summary>
		/// Cleared by _load (and so by Refresh), by Update and by the construction path; within
		/// this class only the Editing setter can set it to true.
		/// </summary>
		bool m_Editing;

		/*===============================================================
		 * Constructor
		 */
		public Plan(OleDbDataReader D, Database DB)
		{
			// The reader must already be positioned on a row whose columns follow the order _load
			// expects.
			m_DB = DB;
			m_CMD = m_DB.Command;
			_load(D);
			
		}// Plan()


		/*===============================================================
		 * Finalizer
		 */
		~Plan()
		{
			m_CMD = null;
			m_DB = null;
		}// Plan()


		/*===============================================================
		 * Load data from an existing record
		 */
		private void _load(OleDbDataReader D)
		{
			// Columns are read by position, so the select list behind the reader must match this
			// order exactly, with 0 for ID through 20 for MonitorInterval. Date columns go through
			// ReadDateTime, which returns the Valid flag and writes the value through its out
			// parameter.
			m_ID			= D.GetInt32(0);
			m_ProjectID		= D.GetInt32(1);
			m_Name			= D.GetString(2);
			m_Description	= D.GetString(3);
			m_BasePriority	= D.GetInt16(4);
			m_Priority		= D.GetDouble(5);
			m_TimeStampValid= m_DB.ReadDateTime(D, 6, out m_TimeStamp);
			m_TimeSpan		= D.GetInt32(7);
			m_EarliestValid	= m_DB.ReadDateTime(D, 8, out m_Earliest);
			m_LatestValid	= m_DB.ReadDateTime(D, 9, out m_Latest);
			m_RunAtTime		= D.GetBoolean(10);
			m_RetryCount	= D.GetInt16(11);
			// The stored small integer is cast straight to StatusValue; for example, 4 becomes
			// Failed.
			m_Status		= (StatusValue) D.GetInt16(12);
			m_StartTimeValid = m_DB.ReadDateTime(D, 13, out m_StartTime);
			m_CompletionTimeValid = m_DB.ReadDateTime(D, 14, out m_CompletionTime);
			m_FailureReason	= D.GetString(15);
			m_DeferralExpiresValid = m_DB.ReadDateTime(D, 16, out m_DeferralExpires);
			m_Considered	= D.GetBoolean(17);
			m_AllowExpiresValid = m_DB.ReadDateTime(D, 18, out m_AllowExpires);
			m_BestEfforts	= D.GetBoolean(19);
			m_MonitorInterval = D.GetInt16(20);

			m_Editing = false;
		}// _load()

		/*===============================================================
		 * Getters & Setters
		 */
		public int ID
		{
			get
			{
				return m_ID;
			}
		}
		public int ProjectID
		{
			get
			{
				return m_ProjectID;
			}
		}
		public string Name
		{
			get
			{
				return m_Name;
			}
			set
			{
				m_Name = value;
			}
		}
		public string Description
		{
			get
			{
				return m_Description;
			}
			set
			{
				m_Description = value;
			}
		}
		public short BasePriority
		{
			get
			{
				return m_BasePriority;
			}
			set
			{
				m_BasePriority = value;
			}
		}
		public double Priority
		{
			get
			{
				return m_Priority;
			}
			set
			{
				m_Priority = value;
			}
		}
		public bool BestEfforts
		{
			get
			{
				return m_BestEfforts;
			}
			set
			{
				m_BestEfforts = value;
			}
		}
		public short MonitorInterval
		{
			get
			{
				return m_MonitorInterval;
			}
			set
			{
				m_MonitorInterval = value;
			}
		}
		public DateTime TimeStamp
		{
			get
			{
				return m_TimeStamp;
			}
			set
			{
				m_TimeStamp = value;
				// Assigning a date also marks it valid, so a later Update writes the value. Only
				// setting the Valid property to false makes Update write the date as empty again.
				m_TimeStampValid = true;
			}
		}
		public bool TimeStampValid
		{
			get
			{
				return m_TimeStampValid;
			}
			set
			{
				m_TimeStampValid = value;
			}
		}
		public int TimeSpan
		{
			get
			{
				return m_TimeSpan;
			}
			set
			{
				m_TimeSpan = value;
			}
		}
		public DateTime Earliest
		{
			get
			{
				return m_Earliest;
			}
			set
			{
				m_Earliest = value;
				m_EarliestValid = true;
			}
		}
		public bool EarliestValid
		{
			get
			{
				return m_EarliestValid;
			}
			set
			{
				m_EarliestValid = value;
			}
		}
		public DateTime Latest
		{
			get
			{
				return m_Latest;
			}
			set
			{
				m_Latest = value;
				m_LatestValid = true;
			}
		}
		public bool LatestValid
		{
			get
			{
				return m_LatestValid;
			}
			set
			{
				m_LatestValid = value;
			}
		}
		public bool RunAtTime
		{
			get
			{
				return m_RunAtTime;
			}
			set
			{
				m_RunAtTime = value;
			}
		}
		public short RetryCount
		{
			get
			{
				return m_RetryCount;
			}
			set
			{
				m_RetryCount = value;
			}
		}
		public Plan.StatusValue Status
		{
			get
			{
				return m_Status;
			}
			set
			{
				m_Status = value;
			}
		}
		public DateTime StartTime
		{
			get
			{
				return m_StartTime;
			}
			set
			{
				m_StartTime = value;
				m_StartTimeValid = true;
			}
		}
		public bool StartTimeValid
		{
			get
			{
				return m_StartTimeValid;
			}
			set
			{
				m_StartTimeValid = value;
			}
		}
		public DateTime CompletionTime
		{
			get
			{
				return m_CompletionTime;
			}
			set
			{
				m_CompletionTime = value;
				m_CompletionTimeValid = true;
			}
		}
		public bool CompletionTimeValid
		{
			get
			{
				return m_CompletionTimeValid;
			}
			set
			{
				m_CompletionTimeValid = value;
			}
		}
		public string FailureReason
		{
			get
			{
				return m_FailureReason;
			}
			set
			{
				m_FailureReason = value;
			}
		}
		public DateTime DeferralExpires
		{
			get
			{
				return m_DeferralExpires;
			}
			set
			{
				m_DeferralExpires = value;
				m_DeferralExpiresValid = true;
			}
		}
		public bool DeferralExpiresValid
		{
			get
			{
				return m_DeferralExpiresValid;
			}
			set
			{
				m_DeferralExpiresValid = value;
			}
		}
		public DateTime AllowExpires
		{
			get
			{
				return m_AllowExpires;
			}
			set
			{
				m_AllowExpires = value;
				m_AllowExpiresValid = true;
			}
		}
		public bool AllowExpiresValid
		{
			get
			{
				return m_AllowExpiresValid;
			}
			set
			{
				m_AllowExpiresValid = value;
			}
		}
		public bool Considered
		{
			get
			{
				return m_Considered;
			}
			set
			{
				m_Considered = value;
			}
		}
		public bool Editing
		{
			get
			{
				return m_Editing;
			}
			set
			{
				m_Editing = value;
			}
		}
		// Other get/put:

		/*===============================================================
		 * GetObservations - return an ArrayList
		 * of Observations associated with this Plan
		 */
		public ArrayList Observations
		{
			get
			{
				// Runs the stored procedure with this plan's ID and builds a fresh list on every
				// get, so each read of the property queries the database again.
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListObservation(m_CMD);
				// The parameter list is cleared and the type reset to Text so that the next user
				// of m_CMD does not inherit the PlanID parameter.
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return L;
			}
		}// Observations


		/*===============================================================
		 * GetRemainingObservations - return an ArrayList
		 * of Observations not yet complete associated with this Plan
		 */
		public ArrayList RemainingObservations
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectRemainingObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return L;
			}
		}// RemainingObservations


		/*===============================================================
		 * GetFirstObservation - return the first Observation object (or
		 * null if none)
		 */
		public Observation FirstObservation
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectFirstObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				// Unlike the list properties, this gives a single Observation through
				// SafeReadOptionalObservation, which may yield null when the plan has none.
				Observation O = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return O;
			}
		}


		/*===============================================================
		 * GetFirstObservationSetCount - return ObservationSetCount of the first Observation
		 */
		public int FirstObservationSetCount
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectFirstObservationSetCount";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				int Cnt;
				try
				{
					// Any exception from the call or from the cast to int, such as a result that
					// is not a boxed int, makes the count 0.
					Cnt = (int)m_DB.SafeExecuteScalar(m_CMD);
				}
				catch (Exception)
				{
					Cnt = 0;
				}
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return Cnt;
			}
		}


		/*===============================================================
		 * GetNextObservation - return the first ready, not complete,
		 * non-failed Observation object (or null if none)
		 */
		public Observation NextObservation
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectNextObservation";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				Observation O = m_DB.SafeReadOptionalObservation(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return O;
			}
		}


		/*===============================================================
		 * GetObservationCount - return count of Observations associated with this Plan
		 */
		public int ObservationCount
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "CountObservationsForPlan";
				m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
				// The scalar result is cast directly to int here, with no fallback.
				int Cnt = (int)m_DB.SafeExecuteScalar(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return Cnt;
			}
		}// ObservationCount


		/*===============================================================
		 * GetProject - get the Project that owns this Plan
		 */
		public Project Project
		{
			get
			{
				// Create and fill the SQL Command:
				m_CMD.CommandType = CommandType.StoredProcedure;
				// Looks up the owning project by m_ProjectID and builds a new Project instance on
				// every get.
				m_CMD.CommandText = "SelectProjectByID";
				m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = m_ProjectID;

				// Execute the command and get a reader
                OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);

				// Create a new Project instance
				Project Result = new Project(R, m_DB);

				// Clean up
				R.Close();
				// The reader is closed before the parameters are cleared and the command is
				// reused.
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				// Return the instance to the caller
				return Result;
			}// Project()
		}
		/*===============================================================
		 * ToString
		 */
		public override string ToString()
		{
			// Gives the plan name, so lists that display Plan objects show their names.
			return m_Name;
		}// ToString()

		/*===============================================================
		 * Update - push local changes back to database
		 */
		public void Update(bool SetDirty)
		{
			// Create the SQL command to perform the Update:
			m_CMD.CommandType = CommandType.Text;
			// The three strings go in as ? placeholders; every other value is concatenated into
			// the text. Priority is formatted with the invariant culture, so 2.5 is written as 2.5
			// and never as 2,5, which would break the SQL. Bools concatenate as True or False,
			// Status as its integer, and each date goes through GetSqlDateTime together with its
			// Valid flag. SetDirty decides what is written to the Dirty column.
			m_CMD.CommandText = "UPDATE Plan SET Name = ?"
				+", Description = ?"
				+", BasePriority = "+m_BasePriority
				+", Priority = "+m_Priority.ToString(CultureInfo.InvariantCulture)
				+", BestEfforts = "+m_BestEfforts
				+", MonitorInterval = "+m_MonitorInterval
				+", TimeStamp_ = "+m_DB.GetSqlDateTime(m_TimeStamp, m_TimeStampValid)
				+", TimeSpan = "+m_TimeSpan
				+", EarliestTime = "+m_DB.GetSqlDateTime(m_Earliest, m_EarliestValid)
				+", LatestTime = "+m_DB.GetSqlDateTime(m_Latest, m_LatestValid)
				+", RunAtTime = "+m_RunAtTime
				+", RetryCount = "+m_RetryCount
				+", Status = "+(int)m_Status
				+", StartTime = "+m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid)
				+", CompletionTime = "+m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid)
				+", FailureReason = ?"
				+", DeferralExpires = "+m_DB.GetSqlDateTime(m_DeferralExpires, m_DeferralExpiresValid)
				+", AllowExpires = "+m_DB.GetSqlDateTime(m_AllowExpires, m_AllowExpiresValid)
				+", Dirty = "+SetDirty
				+", Considered = "+m_Considered
				+" WHERE ID="+m_ID+";";
			// OleDb binds ? placeholders by position, not by name. These adds must therefore stay
			// in the same order as Name, Description and FailureReason appear in the text. A null
			// string is sent as an empty string.
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = m_Name ?? "";
			m_CMD.Parameters.Add("Description", OleDbType.VarWChar).Value = m_Description ?? "";
			m_CMD.Parameters.Add("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";

			// Execute the command:
			try
			{
				// The finally clears the parameters even when the write throws; the exception
				// still propagates, and in that case no event fires.
				m_DB.SafeExecuteNonQuery(m_CMD);
			}
			finally
			{
				m_CMD.Parameters.Clear();
			}

			// Only after a successful write is m_Editing cleared and a Modification event fired. A
			// Completed or Failed status also fires the plan completion event, on every Update
			// that finds that status, not just on the first change to it.
			m_Editing = false;

			// Broadcast that I changed
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, ID));
			// extra for completed/failed plan
			if (m_Status == StatusValue.Completed || m_Status == StatusValue.Failed)
				m_DB.FirePlanCompletionEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Status, ID));

		}// Update()


		/*===============================================================
		 * UpdateStatus - push local changes back to database.
		 * Used by Scheduler Service when updating Plan status
		 * (Combination of Disable, Resubmit, and General Update)
		 */
		public void UpdateStatus()
		{
			// Create the SQL command to perform the Update:
			m_CMD.CommandType = CommandType.Text;
			// Writes only Status, FailureReason, the two expiry dates and Considered, and always
			// sets Dirty to True. Other fields changed in memory are not written here.
			m_CMD.CommandText = "UPDATE Plan SET Status = "+(int)m_Status
				+", FailureReason = ?"
				+", DeferralExpires = "+m_DB.GetSqlDateTime(m_DeferralExpires, m_DeferralExpiresValid)
				+", AllowExpires = "+m_DB.GetSqlDateTime(m_AllowExpires, m_AllowExpiresValid)
				+", Dirty = True, Considered = "+m_Considered
				+" WHERE ID="+m_ID+";";
			// This is the only ? placeholder, so this is the only parameter added. It fires the
			// same pair of events as Update but leaves m_Editing unchanged.
			m_CMD.Parameters.Add("FailureReason", OleDbType.VarWChar).Value = m_FailureReason ?? "";

			// Execute the command:
			m_DB.SafeExecuteNonQuery(m_CMD);
			// This clear is not in a finally, so if SafeExecuteNonQuery throws, the FailureReason
			// parameter stays on m_CMD.
			m_CMD.Parameters.Clear();

			// Broadcast that I changed
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, ID));
			// extra for completed/failed plan
			if (m_Status == StatusValue.Completed || m_Status == StatusValue.Failed)
				m_DB.FirePlanCompletionEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Status, ID));

		}// UpdateStatus()


		/*===============================================================
		 * Refresh - retrieve updated data from database
		 */
		public void Refresh()
		{
			// Create and fill the SQL Command:
			m_CMD.CommandType = CommandType.StoredProcedure;
			// Reloads this same object in place through _load. Any unsaved local edits are
			// overwritten, and m_Editing goes back to false.
			m_CMD.CommandText = "SelectPlanByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;

			// Execute the command and get a reader
            OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);

			// Open the existing instance again:
			// (can't just call constructor, because caller
			//   expects existing instance to be updated, 
			//   not a second one created)
			_load(R);

			// Clean up
			R.Close();

			// Reset the SQL command
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
		}// Refresh()



		// XML stuff:
		public void ExportXml(System.Xml.XmlTextWriter X)
		{
			// Writes one Plan element. A date is written only when its Valid flag is set, so
			// ImportXml leaves that date unchanged for an element that is missing.
			X.WriteStartElement("Plan");
			X.WriteElementString("Name", m_Name);
			if (m_Description != "")
				X.WriteElementString("Description", m_Description);
			X.WriteElementString("BasePriority", m_BasePriority.ToString());
			// This keeps two decimals, so 1.234 is exported as 1.23. Both this and double.Parse on
			// import use the current culture.
			X.WriteElementString("Priority", m_Priority.ToString("0.00"));
			if (m_TimeStampValid)
				X.WriteElementString("TimeStamp", m_TimeStamp.ToString("s"));
			X.WriteElementString("TimeSpan", m_TimeSpan.ToString());
			if (m_EarliestValid)
				X.WriteElementString("EarliestTime", m_Earliest.ToString("s"));
			if (m_LatestValid)
				X.WriteElementString("LatestTime", m_Latest.ToString("s"));
			X.WriteElementString("RunAtTime", m_RunAtTime.ToString());
			X.WriteElementString("RetryCount", m_RetryCount.ToString());
			// Written as an integer; for example, Completed is written as 3.
			X.WriteElementString("Status", ((int) m_Status).ToString());
			if (m_StartTimeValid)
				X.WriteElementString("StartTime", m_StartTime.ToString("s"));
			if (m_CompletionTimeValid)
				X.WriteElementString("CompletionTime", m_CompletionTime.ToString("s"));
			if (m_FailureReason != "")
				X.WriteElementString("FailureReason", m_FailureReason);
			if (m_DeferralExpiresValid)
				X.WriteElementString("DeferralExpires", m_DeferralExpires.ToString("s"));
			if (m_AllowExpiresValid)
				X.WriteElementString("AllowExpires", m_AllowExpires.ToString("s"));
			X.WriteElementString("BestEfforts", m_BestEfforts.ToString());
			X.WriteElementString("MonitorInterval", m_MonitorInterval.ToString());

			// Observations are nested inside the Plan element after its fields, which is where
			// ImportXml expects Observation elements.
			foreach (Observation O in this.Observations)
				O.ExportXml(X);

			X.WriteEndElement();
		}// ExportXml()


		// Import expects:
		//   <Plan ...>
		// to have already been read before it's called
		// -> leaves with reader at </Plan>
		public void ImportXml(System.Xml.XmlTextReader X)
		{
			// Precondition: the reader is on the <Plan> start tag. Fields missing from the XML
			// keep their current values, and the method ends by calling Update(true), so the row
			// is written with Dirty set.
			if (X.NodeType != System.Xml.XmlNodeType.Element || X.Name != "Plan")
				throw new Exception("Import sync error - Node not <Plan>");

			// Each field element is consumed as three reads: start tag, text node, end tag. An
			// empty element such as <Name/> is a single node and gives an empty value.
			while (X.Read())
			{
				// Check for end of plan:
				if (X.NodeType == System.Xml.XmlNodeType.EndElement && X.Name == "Plan")
					break;

				// Check for Observation node:
				if (X.Name == "Observation")
				{
					// Each Observation element creates a new observation row under this plan's ID,
					// then hands the reader to that observation to consume its content.
					Observation O = m_DB.AddNewObservation(this.ID);
					O.ImportXml(X);
					continue;
				}

				// Other nodes:
				string Node = X.Name;
				// For a non-empty element, the first Read moves to the text and the second moves
				// to its end tag. If the input runs out first, the loop stops and the Update still
				// happens.
				if (!X.IsEmptyElement && !X.Read())
					break;

				// For example, <RetryCount>3</RetryCount> gives Node = "RetryCount" and V = "3",
				// with the reader left on the end tag for the next loop pass.
				string V = X.IsEmptyElement ? "" : X.Value;
				if (!X.IsEmptyElement && !X.Read())
					break;

				// Element names not listed here are read and then ignored, since the switch has no
				// default.
				switch (Node)
				{
					case "Name":
						m_Name = V;
						break;

					case "Description":
						m_Description = V;
						break;

					case "BasePriority":
						// An empty element gives V = "", and short.Parse("") throws
						// FormatException, which aborts the import before Update runs. The same
						// holds for the other numeric, bool and date fields.
						m_BasePriority = short.Parse(V);
						break;

					case "Priority":
						m_Priority = double.Parse(V);
						break;

					case "BestEfforts":
						m_BestEfforts = bool.Parse(V);
						break;

					case "MonitorInterval":
						m_MonitorInterval = short.Parse(V);
						break;

					case "TimeStamp":
						// Importing a date element also sets its Valid flag, so the date is
						// written by the final Update.
						m_TimeStamp = DateTime.Parse(V);
						m_TimeStampValid = true;
						break;

					case "TimeSpan":
						m_TimeSpan = int.Parse(V);
						break;

					case "EarliestTime":
						m_Earliest = DateTime.Parse(V);
						m_EarliestValid = true;
						break;

					case "LatestTime":
						m_Latest = DateTime.Parse(V);
						m_LatestValid = true;
						break;

					case "RunAtTime":
						m_RunAtTime = bool.Parse(V);
						break;

					case "RetryCount":
						m_RetryCount = short.Parse(V);
						break;

					case "Status":
						// The number is read as a short and cast, the reverse of the export of
						// (int)m_Status.
						m_Status = (StatusValue)short.Parse(V);
						break;

					case "StartTime":
						m_StartTime = DateTime.Parse(V);
						m_StartTimeValid = true;
						break;

					case "CompletionTime":
						m_CompletionTime = DateTime.Parse(V);
						m_CompletionTimeValid = true;
						break;

					case "FailureReason":
						m_FailureReason = V;
						break;

					case "DeferralExpires":
						m_DeferralExpires = DateTime.Parse(V);
						m_DeferralExpiresValid = true;
						break;

					case "AllowExpires":
						m_AllowExpires = DateTime.Parse(V);
						m_AllowExpiresValid = true;
						break;

				}// switch node
			}// for all nodes

			// Send changes to database
			Update(true);

		}// ImportXml()


		/*===============================================================
		 * DisablePlan - mark plan status as disabled
		 */
		public void Disable()
		{
			// The stored procedure changes the status in the database directly, not through
			// Update.
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetPlanDisabledByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
			m_DB.SafeExecuteNonQuery(m_CMD);

			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;

			// The refresh pulls the new status into this object, discarding any unsaved local
			// edits. Only a Modification event follows; the completion event is not fired.
			Refresh();
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, ID));
		}// DisablePlan()


		/*===============================================================
		 * ResubmitPlan - mark plan status as pending
		 */
		public void Resubmit()
		{
			// This mirrors Disable, using the stored procedure that sets the plan back to pending.
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetPlanPendingByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = m_ID;
			m_DB.SafeExecuteNonQuery(m_CMD);

			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;

			// Reloading makes Status reflect the database change before listeners hear the
			// Modification event.
			Refresh();
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Plan, Database.ChangeTypeValue.Modification, ID));
		}// ResubmitPlan()



	}// class Plan

} // package ALRINO.Scheduler
