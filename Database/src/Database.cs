/*
 * Reads and writes a shared scheduling database file through one OLE DB connection and one command
 * object that every method in the class reuses. Connecting reads the install folder from the
 * registry, opens the .mdb file, rejects an old schema version and picks a default current user.
 * Connect also lists the constraint plug-in DLLs and reads each matching "_Constraint" table's
 * columns into parallel arrays. Lookups, inserts and bulk updates set the shared command's type,
 * text and parameters, run it through the Safe* retry helpers, and then most of them restore
 * CommandType.Text and clear parameters, so calls must not overlap. Additions, deletions and bulk
 * changes raise OnObjectChange, and at most one transaction at a time is attached to the shared
 * command.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using System.Collections;
using System.Xml;
using System.Globalization;				// For DateTimeFormatInfo
using System.Text.RegularExpressions;	// For regular expression work
using System.IO;						// For DirectoryInfo
using Microsoft.Win32;

namespace ALRINO.Scheduler
{
	//
	// CLASS: Database
	// PURPOSE: Instances interface with the Microsoft Jet database, through the OLE-DB API
	//
	[Guid("1D5229D3-E0F7-35FE-A73C-F448B40C71C0")]
	[Serializable]
	public class Database
	{
		/// <summary>
		/// Lowest Version value accepted from the Constants table: ConnectNoConstraints throws for
		/// 1.9 but accepts 2.0 or higher.
		/// </summary>
		private const float REQ_VERSION = (float)2.0;
		/// <summary>
		/// Number of attempts each retry loop makes. With RETRY_DELAY of 500 ms and a sleep after
		/// every failed attempt, a call that keeps failing gives up after about 10 × 0.5 s = 5 s.
		/// </summary>
		public const int RETRY_COUNT = 10;
		public const int RETRY_DELAY = 500; // in milliseconds

		/// <summary>
		/// Folder of constraint plug-in DLLs, set by ConnectNoConstraints and read by Connect.
		/// </summary>
		private string m_ConstPath;
		/// <summary>
		/// Holds "not connected" until ConnectNoConstraints runs, and again after Disconnect; while
		/// connecting it briefly holds only the install folder.
		/// </summary>
		private string m_DatabasePath;
		private OleDbConnection m_DB;
		/// <summary>
		/// Created once per connection and shared by every query; each method overwrites its
		/// CommandType, CommandText and Parameters, so a call made while another is still using it
		/// clobbers that call's settings.
		/// </summary>
		private OleDbCommand m_CMD;
		private OleDbTransaction m_Transaction;
		/// <summary>
		/// Zero means "no user filter" in Projects; otherwise it is the UserID passed to
		/// SelectProjectsByUserID and stored with new projects.
		/// </summary>
		private int m_CurrentUserID;

		private float m_Version;

		/// <summary>
		/// Parallel arrays: index i refers to the same plug-in in each one. They are filled only by
		/// Connect and stay null after ConnectNoConstraints alone.
		/// </summary>
		private short m_NumConstraints;
		private string[] m_ConstraintNames;
		private short[] m_ConstraintParamCounts;
		private string[][] m_ConstraintParamNames;
		private Type[][] m_ConstraintParamTypes;			// .NET data types
		/// <summary>
		/// Filled by the type switch in Connect; a column type that the switch does not list leaves
		/// its entry null.
		/// </summary>
		private string[][] m_ConstraintParamTypeStrings;	// C++ names for data types, such as exposed by ITypeInfo

		public Database()
		{
			// No connection is opened here; Connect or ConnectNoConstraints must run before any
			// query, since m_CMD stays null until then.
			m_DB = null;
			m_Transaction = null;
			m_DatabasePath = "not connected";
		}

		/// <summary>
		/// An open transaction is rolled back before the connection closes, so uncommitted work is
		/// discarded rather than committed.
		/// </summary>
		~Database()
		{
			if (m_DB != null)
			{
				if (m_Transaction != null)
					m_Transaction.Rollback();

				Disconnect();
			}
		}

		public string DatabasePath
		{
			// Same value as the Path property.
			get { return m_DatabasePath; }
		}

		//
		// CLASS: ChangeEventArgs
		// PURPOSE: Arguments passed with change event callbacks
		//
		[Serializable]
		public class ChangeEventArgs : EventArgs
		{
			private ChangeTypeValue m_ChgType;
			private ObjectTypeValue m_ObjType;
			private int m_ID;
			/// <summary>
			/// ID names the changed row; bulk operations in this class pass 0 because many rows may
			/// have changed.
			/// </summary>
			public ChangeEventArgs(ObjectTypeValue ObjectType, ChangeTypeValue ChangeType, int ID)
			{
				m_ObjType = ObjectType;
				m_ChgType = ChangeType;
				m_ID = ID;
			}
			public ChangeTypeValue ChangeType { get { return m_ChgType; } }
			public ObjectTypeValue ObjectType { get { return m_ObjType; } }
			public int ID { get { return m_ID; } }
		};

		public delegate void ChangeEventHandler(object sender, ChangeEventArgs e);
		/// <summary>
		/// Raised through FireChangeEvent after additions, deletions and bulk updates made by this
		/// class.
		/// </summary>
		public event ChangeEventHandler OnObjectChange;
		/// <summary>
		/// Raised only through FirePlanCompletionEvent.
		/// </summary>
		public event ChangeEventHandler OnPlanCompletion;

		public void FireChangeEvent(ChangeEventArgs e)
		{
			// The null check avoids a NullReferenceException when nobody has subscribed; handlers
			// run synchronously on the calling thread before the caller continues.
			if (OnObjectChange != null)
				OnObjectChange(this, e);
		}
		public void FirePlanCompletionEvent(ChangeEventArgs e)
		{
			if (OnPlanCompletion != null)
				OnPlanCompletion(this, e);
		}


		// Called by Browser.  Doesn't check to make sure the constraints all match between the database and local constraint DLLs.
		public void ConnectNoConstraints()
		{
			// A missing key throws the "run the Scheduler engine" exception; the using block
			// closes the key before any database work starts.
			using (RegistryKey SchedulerKey = Registry.LocalMachine.OpenSubKey(@"Software\Exemplar\ACP Scheduler"))
			{
				// Short-circuit evaluation skips GetValue when the key is null. The assignment
				// inside the test stores the install folder in m_DatabasePath, and the "" default
				// makes a missing InstallPath value take the throw path.
				if ((SchedulerKey == null) || (m_DatabasePath = (string)SchedulerKey.GetValue("InstallPath", "")) == "")
					throw new Exception("You must run the Scheduler engine at least once before using the browser");
			}
			// The plug-in folder must be derived before the file name is appended: install folder
			// F gives F\ConstraintPlugIns and F\SchedulerData.mdb.
			m_ConstPath = m_DatabasePath + "\\ConstraintPlugIns";
			m_DatabasePath += "\\SchedulerData.mdb";

			// Open a connection on the "sky" database
			m_DB = new System.Data.OleDb.OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + m_DatabasePath
				+ @";Mode=Share Deny None;Jet OLEDB:Engine Type=5;Jet OLEDB:Database Locking Mode=1;Jet OLEDB:Global Partial Bulk Ops=2;Jet OLEDB:Global Bulk Transactions=2;Jet OLEDB:Registry Path=Software\Exemplar\ACP Scheduler\DBSettings");
			// Share Deny None in the connection string lets other processes open the same file at
			// the same time.
			m_DB.Open();
			// This command object is reused by every later call until Disconnect.
			m_CMD = new OleDbCommand();
			m_CMD.Connection = m_DB;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "SELECT TOP 1 Version FROM Constants;";
			// Unboxing to float succeeds only if the column comes back as a single-precision
			// value; a null result from an empty Constants table also throws here.
			m_Version = (float)SafeExecuteScalar(m_CMD);
			if (m_Version < REQ_VERSION)
				throw new Exception("Database version mismatch");
			// The first user returned becomes current; with no users the ID is 0, which makes
			// Projects list every project.
			ArrayList users = Users();
			if (users.Count == 0)
				m_CurrentUserID = 0;
			else
				m_CurrentUserID = ((User)users[0]).ID;
			m_Transaction = null;
		}


		public void Connect()
		{
			// Must run first: it sets m_ConstPath and creates the m_CMD that the schema reads
			// below depend on.
			ConnectNoConstraints();

			//
			// Check list of constraint DLLs
			//

			DirectoryInfo dir = new DirectoryInfo(m_ConstPath);
			// Every .dll in the folder counts as a constraint, and the count is cast to short to
			// size the arrays.
			FileInfo[] List = dir.GetFiles("*.dll");
			m_NumConstraints = (short)List.Length;
			m_ConstraintNames = new string[m_NumConstraints];
			m_ConstraintParamCounts = new short[m_NumConstraints];
			m_ConstraintParamNames = new string[m_NumConstraints][];
			m_ConstraintParamTypes = new Type[m_NumConstraints][];
			m_ConstraintParamTypeStrings = new string[m_NumConstraints][];

			for (int i = 0; i < m_NumConstraints; i++)
			{
				// Example: "AirmassConstraint.dll" loses its extension to become
				// "AirmassConstraint", then the anchored regex strips the trailing "Constraint" to
				// give "Airmass", which is read from table Airmass_Constraint.
				string name = List[i].Name.Replace(List[i].Extension, "");
				Regex regex = new Regex("Constraint$");
				name = regex.Replace(name, "");
				m_ConstraintNames[i] = name;

				// Read number of params
				m_CMD.CommandText = "SELECT TOP 1 * FROM " + name + "_Constraint;";
				// Only the column schema matters here: Fill builds the DataTable columns from the
				// result even when the table has no rows. A missing table throws, and Connect
				// fails.
				OleDbDataAdapter da = new OleDbDataAdapter();
				da.SelectCommand = m_CMD;
				DataSet ds = new DataSet();
				da.Fill(ds);
				DataTable dt = ds.Tables[0];
				// Column 0 is taken to be ObservationID, the key that CreateExtensionTable puts
				// first, so 3 columns give 2 parameters, read from columns 1 and 2.
				short NumParams = (short)(dt.Columns.Count - 1);
				m_ConstraintParamCounts[i] = NumParams;
				m_ConstraintParamNames[i] = new string[NumParams];
				m_ConstraintParamTypes[i] = new Type[NumParams];
				m_ConstraintParamTypeStrings[i] = new string[NumParams];
				for (int j = 0; j < NumParams; j++)
				{
					int index = j + 1;
					m_ConstraintParamNames[i][j] = dt.Columns[index].ColumnName;
					m_ConstraintParamTypes[i][j] = dt.Columns[index].DataType;
					// Byte maps to "Sky", which matches CreateExtensionTable creating "sky"
					// columns as TINYINT; Int16 and Int32 both show as "Integer".
					switch (m_ConstraintParamTypes[i][j].Name)
					{
						case "Int32":	m_ConstraintParamTypeStrings[i][j] = "Integer";		break;
						case "Int16":	m_ConstraintParamTypeStrings[i][j] = "Integer";		break;
						case "Double":	m_ConstraintParamTypeStrings[i][j] = "Decimal";		break;
						case "String":	m_ConstraintParamTypeStrings[i][j] = "String";		break;
						case "Boolean":	m_ConstraintParamTypeStrings[i][j] = "True/False";	break;
						case "Byte":	m_ConstraintParamTypeStrings[i][j] = "Sky";			break;
					}
				}
			}
		}


		public void Disconnect()
		{
			// The references are dropped without Commit or Rollback; the finalizer rolls back
			// before calling here, and other callers must end any transaction themselves.
			m_CMD = null;
			m_Transaction = null;
			// Up to 5 close attempts; exceptions are swallowed so a failing Close is simply
			// retried.
			for (int i = 0; i < 5; i++)
			{
				try {
					if (m_DB.State != ConnectionState.Closed)
						m_DB.Close();
					else
						break;
				} catch {} // In case it was already closed or in a bad state, ignore all errors and just try again
				// The sleep also follows a successful Close, so the loop only sees Closed on the
				// next pass, and a normal disconnect takes about 500 ms.
				System.Threading.Thread.Sleep(RETRY_DELAY);
			}
			m_DB = null;
			m_DatabasePath = "not connected";
		}


		public void BeginTransaction()
		{
			// Only expecting to use transactions with executing queries, so just assume command objects are ok to use
			if (m_Transaction != null)
				throw new ApplicationException("Transaction already in progress");
			// Only one transaction at a time. OleDb requires commands on a connection with a
			// pending transaction to carry that transaction, so it is attached to the shared
			// command, and the data adapters built on m_CMD use it too.
			m_Transaction = m_DB.BeginTransaction();
			m_CMD.Transaction = m_Transaction;
		}
		public void CommitTransaction()
		{
			if (m_Transaction == null)
				throw new ApplicationException("No transaction in progress");
			m_Transaction.Commit();
			// Detaching keeps later commands from referring to a finished transaction.
			m_CMD.Transaction = null;
			m_Transaction = null;
		}
		public void RollbackTransaction()
		{
			if (m_Transaction == null)
				throw new ApplicationException("No transaction in progress");
			m_Transaction.Rollback();
			m_CMD.Transaction = null;
			m_Transaction = null;
		}


		// Public properties


		public string Path
		{
			get { return m_DatabasePath; }
		}

		public OleDbConnection Connection
		{
			get { return m_DB; }
		}

		/// <summary>
		/// Callers using the shared command directly share its state with every method here and
		/// must leave CommandType, CommandText and Parameters in a state the next call expects.
		/// </summary>
		public OleDbCommand Command
		{
			get { return m_CMD; }
		}

		public OleDbTransaction Transaction
		{
			get { return m_Transaction; }
		}

		public float Version
		{
			get { return m_Version; }
		}

		public int CurrentUser
		{
			get { return m_CurrentUserID; }
			// Changing this changes both the filter used by Projects and the owner given to
			// projects created by AddNewProject.
			set { m_CurrentUserID = value; }
		}


		//
		// Manage constraint info
		//


		public short NumConstraints
		{
			get { return m_NumConstraints; }
		}
		/// <summary>
		/// These constraint properties return the internal arrays themselves, so a caller that
		/// edits an element changes this object's data; all are null until Connect runs.
		/// </summary>
		public string[] ConstraintNames
		{
			get { return m_ConstraintNames; }
		}

		public short[] ConstraintParamCounts
		{
			get { return m_ConstraintParamCounts; }
		}
		public string[][] ConstraintParamNames
		{
			get { return m_ConstraintParamNames; }
		}
		public Type[][] ConstraintParamTypes
		{
			get { return m_ConstraintParamTypes; }
		}
		public string[][] ConstraintParamTypeStrings
		{
			get { return m_ConstraintParamTypeStrings; }
		}


		//
		// Retrieval of Objects by ID or query
		//


		// NOTE: ALL QUERY PARAMETERS MUST HAVE STATEMENT, NOT JUST NAME

		public Image Image(int ID)
		{
			// Pattern shared by the by-ID lookups: switch to a stored procedure, bind the ID, let
			// SafeReadOneRow execute and advance to the first row, build the object from that row,
			// then close the reader and reset the command.
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectImageByID";

			m_CMD.Parameters.Add("ImageID", OleDbType.Integer).Value = ID;
			OleDbDataReader rdr = SafeReadOneRow(m_CMD);
			Image NewObj = new Image(rdr, this);
			rdr.Close();
			// OleDb binds parameters by position rather than by name, so a leftover parameter
			// would be sent to the next query; Clear must follow every call that adds parameters.
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObj;
		}

		public Observation Observation(int ID)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectObservationByID";
			m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = ID;
			OleDbDataReader rdr = SafeReadOneRow(m_CMD);
			Observation NewObj = new Observation(rdr, this);
			rdr.Close();
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObj;
		}
		public Observation ObservationToAcquire
		{
			get
			{
				// The stored procedure runs again on every read of this property.
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectObservationToAcquire";
				// null when no observation waits to be acquired
				Observation NewObj = SafeReadOptionalObservation(m_CMD);
				m_CMD.CommandType = CommandType.Text;
				return NewObj;
			}
		}

		public Plan Plan(int ID)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPlanByID";
			m_CMD.Parameters.Add("PlanID", OleDbType.Integer).Value = ID;
			OleDbDataReader rdr = SafeReadOneRow(m_CMD);
			Plan NewObj = new Plan(rdr, this);
			rdr.Close();
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObj;
		}
		public ArrayList Plans()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectAllPlans";
			ArrayList NewObjs = SafeReadListPlan(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}
		public ArrayList Plans(Plan.StatusValue Status)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPlansByStatus";
			// The enum is cast to short to match the SmallInt parameter type.
			m_CMD.Parameters.Add("Status", OleDbType.SmallInt).Value = (short)Status;
			ArrayList NewObjs = SafeReadListPlan(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}
		public ArrayList PendingPlansWithNoTimeSpan() // Used only by engine
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPendingPlansWithNoTimeSpan";
			ArrayList NewObjs = SafeReadListPlan(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}
		public ArrayList PendingPlansWithRunAtTime() // Used only by engine
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPendingPlansWithRunAtTime";
			ArrayList NewObjs = SafeReadListPlan(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}
		public ArrayList PlansExcept(Plan.StatusValue Status)
		{
			// This version used only by browser
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectPlansExceptStatus";
			m_CMD.Parameters.Add("Status", OleDbType.SmallInt).Value = (short)Status;
			ArrayList NewObjs = SafeReadListPlan(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}

		public int NumRunningPlans
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "CountRunningPlans";
				// Recounted on every get; the unboxing cast needs the procedure to return a 32-bit
				// integer.
				int retval = (int)SafeExecuteScalar(m_CMD);
				m_CMD.CommandType = CommandType.Text;
				return retval;
			}
		}

		public ArrayList DirtyImageIDs
		{
			// Used only in engine
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectDirtyImageIDs";
				// The result holds boxed Int32 IDs taken from the first column.
				ArrayList NewObjs = SafeReadListInt(m_CMD);
				m_CMD.CommandType = CommandType.Text;
				return NewObjs;
			}
		}

		public ArrayList DirtyObservationIDs
		{
			// Used only in engine
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectDirtyObservationIDs";
				ArrayList NewObjs = SafeReadListInt(m_CMD);
				m_CMD.CommandType = CommandType.Text;
				return NewObjs;
			}
		}
		public ArrayList DirtyPlanIDs
		{
			// Used only in engine
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectDirtyPlanIDs";
				ArrayList NewObjs = SafeReadListInt(m_CMD);
				m_CMD.CommandType = CommandType.Text;
				return NewObjs;
			}
		}

		public Project Project(int ID)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectProjectByID";

			m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = ID;
			OleDbDataReader rdr = SafeReadOneRow(m_CMD);
			Project NewObj = new Project(rdr, this);
			rdr.Close();
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObj;
		}

		public ArrayList Projects()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			// A positive current user limits the list to that user's projects, while 0 lists all
			// of them.
			if (m_CurrentUserID > 0)
			{
				m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = (Int16)m_CurrentUserID;
				m_CMD.CommandText = "SelectProjectsByUserID";
			} else
				m_CMD.CommandText = "SelectAllProjects";
			ArrayList NewObjs = SafeReadListProject(m_CMD);
			// Clear also runs on the unfiltered path, where it has nothing to remove.
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}

		public User User(int ID)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectUserByID";
			m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = ID;
			OleDbDataReader rdr = SafeReadOneRow(m_CMD);
			User NewObj = new User(rdr, this);
			rdr.Close();
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			return NewObj;
		}

		public ArrayList Users()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectAllUsers";
			ArrayList NewObjs = SafeReadListUser(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			return NewObjs;
		}

		/// <summary>
		/// One row of NominalTimesForRunningObservations, filled from result columns 0 to 3 in
		/// field order.
		/// </summary>
		public struct ObsNominalTimes
		{
			public string ObservationName;
			public string PlanName;
			public DateTime StartTime;
			public DateTime EndTime;
		};
		/// <summary>
		/// This method repeats the retry loop of the Safe* helpers inline, because it builds
		/// ObsNominalTimes rows that no helper produces.
		/// </summary>
		public ArrayList NominalTimesForRunningObservations()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectNominalTimesForRunningObservations";
			OleDbDataReader rdr = null;
			ArrayList Retval = new ArrayList();
			// A NULL name or time makes GetString or GetDateTime throw, which counts as a failed
			// attempt and re-reads the whole result.
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++)
			{
				try
				{
					rdr = m_CMD.ExecuteReader();
					while (rdr.Read())
					{
						ObsNominalTimes Row = new ObsNominalTimes();
						Row.ObservationName = rdr.GetString(0);
						Row.PlanName = rdr.GetString(1);
						Row.StartTime = rdr.GetDateTime(2);
						Row.EndTime = rdr.GetDateTime(3);
						Retval.Add(Row);
					}
					rdr.Close();
				}
				catch (Exception e)
				{
					System.Diagnostics.Debug.Assert(e != null);
					if (rdr != null)
						rdr.Close();
					rdr = null;
					// On the tenth attempt (Attempts == 9) it throws at once without sleeping, and
					// the original exception message is not kept.
					if (Attempts >= (RETRY_COUNT - 1))
						throw new Exception("Database reading failed");
					// Rows read before the failure are discarded so the retry does not add
					// duplicates.
					Retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
					continue;
				}
				// Reached only after a clean read, and ends the retry loop.
				break;
			}
			m_CMD.CommandType = CommandType.Text;
			return Retval;
		}

		//
		// General Support Routines
		//


		public OleDbDataReader GetNewRow(string table)
		{
			// Takes the table's highest ID to be the row just inserted, which holds while no other
			// insert lands in between. On an empty table Max returns DBNull, and the int cast
			// throws.
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "SELECT  Max(ID) AS NewID FROM " + table + ";";
			int NewID = (int)SafeExecuteScalar(m_CMD);
			m_CMD.CommandText = "SELECT * FROM " + table + " WHERE ID = " + NewID + ";";
			return SafeReadOneRow(m_CMD);
		}

		public int GetNextSequence(string Table, string Parent, int ParentID)
		{
			m_CMD.CommandType = CommandType.Text;
			// Counting first is needed because Max over zero rows would yield NULL instead of a
			// number.
			m_CMD.CommandText = "SELECT Count(*) FROM " + Table + " WHERE " + Parent + "ID = " + ParentID + ";";
			int count = (int)SafeExecuteScalar(m_CMD);
			// Sequences run from 0, so children numbered 0, 1 and 2 give a count of 3, and the
			// method returns 2 + 1 = 3; no children returns 0.
			if (count > 0)
			{
				m_CMD.CommandText = "SELECT  Max(Sequence) + 1 AS NxtSeq FROM " + Table + " WHERE " + Parent + "ID = " + ParentID + " GROUP BY " + Parent + "ID;";
				return (int)SafeExecuteScalar(m_CMD);
			}
			else
				return 0;
		}

		public User AddNewUser()
		{
			// No row is inserted and no change event is raised here; both are left to the User
			// constructor and its callers.
			return new User(this);
		}
		public Project AddNewProject()
		{
			m_CMD.CommandType = CommandType.Text;
			// Jet SQL accepts the double-quoted literal; the new project belongs to the current
			// user, which may be 0.
			m_CMD.CommandText = "INSERT INTO Project (UserID, Name) VALUES (" + m_CurrentUserID + ", \"New Project\");";
			SafeExecuteNonQuery(m_CMD);
			OleDbDataReader rdr = GetNewRow("Project");
			Project NewObj = new Project(rdr, this);
			rdr.Close();
			// Listeners learn of the new row only after it has been read back, so the event
			// carries its real ID.
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Project, ChangeTypeValue.Addition, NewObj.ID));
			return NewObj;
		}
		public Plan AddNewPlan(int ProjectID)
		{
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "INSERT INTO Plan (ProjectID, Name) VALUES (" + ProjectID + ", \"New Plan\");";
			SafeExecuteNonQuery(m_CMD);
			OleDbDataReader rdr = GetNewRow("Plan");
			Plan NewObj = new Plan(rdr, this);
			rdr.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Addition, NewObj.ID));
			return NewObj;
		}
		public Observation AddNewObservation(int PlanID)
		{
			int Seq = GetNextSequence("Observation", "Plan", PlanID);
			int TimeFromPrevious = 0, TimingTolerance = 0;
			// Only the first observation of a plan (sequence 0) has no predecessor, so it keeps 0
			// for both fields; later ones start at 600 and 180. DeleteObservation restores the
			// zeros when a different observation becomes first.
			if (Seq > 0)
			{
				TimeFromPrevious = 600;
				TimingTolerance = 180;
			}
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "INSERT INTO Observation (PlanID, Name, Sequence, TimeFromPrevious, TimingTolerance) VALUES (" +
				PlanID + ", \"New Observation\", " + Seq + ", " + TimeFromPrevious + ", " + TimingTolerance + ");";
			SafeExecuteNonQuery(m_CMD);
			OleDbDataReader rdr = GetNewRow("Observation");
			Observation NewObj = new Observation(rdr, this);
			rdr.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Observation, ChangeTypeValue.Addition, NewObj.ID));
			return NewObj;
		}
		public Image AddNewImage(int ObservationID)
		{
			m_CMD.CommandType = CommandType.Text;
			// Image rows live in table Image_ and are numbered per observation, just as
			// observations are numbered per plan.
			int Seq = GetNextSequence("Image_", "Observation", ObservationID);
			m_CMD.CommandText = "INSERT INTO Image_ (ObservationID, Name, Sequence) VALUES (" + ObservationID + ", \"New ImageSet\", " + Seq + ");";
			SafeExecuteNonQuery(m_CMD);
			OleDbDataReader rdr = GetNewRow("Image_");
			Image NewObj = new Image(rdr, this);
			rdr.Close();
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Image, ChangeTypeValue.Addition, NewObj.ID));
			return NewObj;
		}

		//
		// Deletion Support Routines
		//

		private string TableName(ObjectTypeValue objType)
		{
			// Maps each object type to its table, including the underscored names User_ and
			// Image_; any other value throws.
			switch(objType)
			{
				case ObjectTypeValue.User:			return "User_";
				case ObjectTypeValue.Project:		return "Project";
				case ObjectTypeValue.Plan:			return "Plan";
				case ObjectTypeValue.Observation:	return "Observation";
				case ObjectTypeValue.Image:			return "Image_";
				default:							throw new Exception("Database.TableName() got unknown type");
			}
		}
		private void DeleteObject(ObjectTypeValue ObjType, int ID)
		{
			m_CMD.CommandType = CommandType.Text;
			// Removes one row by ID, then reports a Deletion with that ID.
			m_CMD.CommandText = "DELETE * FROM " + TableName(ObjType) + " WHERE ID = " + ID + ";";
			SafeExecuteNonQuery(m_CMD);
			FireChangeEvent(new ChangeEventArgs(ObjType, ChangeTypeValue.Deletion, ID));
		}

		private void Resequence(ObjectTypeValue objType, string ParentIDPrefix, int ParentID)
		{
			m_CMD.CommandType = CommandType.Text;
			// ID is selected along with Sequence so that OleDbCommandBuilder can build an UPDATE
			// keyed on it; without a key column the Update call fails.
			m_CMD.CommandText = "SELECT ID, Sequence FROM " + TableName(objType) + " WHERE " + ParentIDPrefix + "ID = " + ParentID + " ORDER BY Sequence;";
			OleDbDataAdapter da = new OleDbDataAdapter();
			da.SelectCommand = m_CMD;
			OleDbCommandBuilder builder = new OleDbCommandBuilder(da);  // does magic of creating insert, delete, update cmts for this table
			DataSet ds = new DataSet();
			da.Fill(ds);
			DataTable dt = ds.Tables[0];
			int seq = 0;

			// Renumbers the children in their current order from 0, so sequences 0, 1 and 3 left
			// after deleting 2 become 0, 1 and 2.
			foreach(DataRow row in dt.Rows)
			{
				DataColumn cs = dt.Columns[1];  // sequence column
				row[cs] = seq++;
			}
			// Writes the modified rows back with the generated UPDATE commands; no change event is
			// raised for the renumbering.
			da.Update(ds);
		}

		public void DeleteUser(User U)
		{
			DeleteObject(ObjectTypeValue.User, U.ID);
		}
		public void DeleteProject(Project R)
		{
			DeleteObject(ObjectTypeValue.Project, R.ID);
		}
		public void DeletePlan(Plan P)
		{
			DeleteObject(ObjectTypeValue.Plan, P.ID);
		}
		public void DeleteObservation(Observation O)
		{
			// PlanID is read before the delete because Resequence needs it afterwards.
			int planID = O.PlanID;
			DeleteObject(ObjectTypeValue.Observation, O.ID);
			Resequence(ObjectTypeValue.Observation, "Plan", planID);
			// Update first observation since we might have deleted it
			m_CMD.CommandType = CommandType.Text;
			// This UPDATE applies to every row with Sequence 0 in the Observation table, not only
			// to rows of this plan.
			m_CMD.CommandText = "UPDATE Observation SET TimeFromPrevious = 0, TimingTolerance = 0 WHERE Sequence = 0;";
			SafeExecuteNonQuery(m_CMD);
		}
		public void DeleteImage(Image I)
	{
			// ObservationID is kept so the remaining images of that observation can be renumbered
			// after the delete.
			int observationID = I.ObservationID;
			DeleteObject(ObjectTypeValue.Image, I.ID);
			Resequence(ObjectTypeValue.Image, "Observation", observationID);
		}

		public int MarkAllProjectsEnabled()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetAllProjectsEnabled";
			// The return value is the affected-row count reported by ExecuteNonQuery. The event's
			// ID of 0 marks a bulk change.
			int retval = SafeExecuteNonQuery(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Project, ChangeTypeValue.Modification, 0));
			return retval;
		}
		public int MarkAllPlansPending()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetAllPlansPending";
			int retval = SafeExecuteNonQuery(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Modification, 0));
			return retval;
		}
		public int MarkUncompletedPlansPending()
		{
			m_CMD.CommandType  = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetUncompletedPlansPending";
			int retval = SafeExecuteNonQuery(m_CMD);
			m_CMD.CommandType  = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Modification, 0));
			return retval;
		}
		public int MarkDeferredPlansPending(DateTime CurrentTime)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SetDeferredPlansPending";
			// The caller's time is bound as an OLE DB Date parameter named ClockTime.
			m_CMD.Parameters.Add("ClockTime", OleDbType.Date).Value = CurrentTime;
			int retval = SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Modification, 0));
			return retval;
		}
		public int DeleteCompletedPlans()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "DeleteCompletedPlans";
			int retval = SafeExecuteNonQuery(m_CMD);
			m_CMD.CommandType = CommandType.Text;
			// Fires a single Deletion event with ID 0 however many plans were removed.
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Deletion, 0));
			return retval;
		}

		public int NormalizePriorities(bool perUser)
		{
			// Filter planIDs by ones not yet scheduled and check priorities only among those
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectUserIDs";
			// The count of user IDs found here is what the method returns, even for users whose
			// plans are skipped later.
			ArrayList usersWithPlans = SafeReadListInt(m_CMD);
			if (usersWithPlans.Count == 0)
				return 0;  // No reason to bother

			OleDbDataReader rdr;
			if (!perUser)
			{
				m_CMD.CommandType = CommandType.Text;
				m_CMD.CommandText = "SELECT Avg(BasePriority), Min(BasePriority) FROM Plan;";
				rdr = SafeReadOneRow(m_CMD);
				// A NULL average means the query found no plan rows; the method then returns early
				// without firing an event.
				if (rdr.GetValue(0) == System.DBNull.Value)
				{
					rdr.Close();
					return usersWithPlans.Count;  // no pending plans, so nothing to do here
				}
				float bias = (float)rdr.GetDouble(0);
				// Avg comes back as a double, while GetInt16 requires the BasePriority minimum to
				// be a 16-bit value.
				float floor = rdr.GetInt16(1);
				rdr.Close();
				// Example: if every plan has priority 5, the average and minimum are both 5, so
				// the minimum becomes 5.0001 to keep them apart.
				if (bias == floor)
					floor = floor + (float).0001;   // This should never happen, but if priorities are all the same, cannot divide properly
				// In this mode every user receives the same global minimum and mean.
				foreach ( object obj in usersWithPlans )
				{
					int ID = (int)obj;
					m_CMD.CommandType = CommandType.StoredProcedure;
					m_CMD.Parameters.Clear();
					m_CMD.CommandText = "UpdatePlanPrioritiesForUser";
					m_CMD.Parameters.Add("UserID", OleDbType.Integer);
					m_CMD.Parameters.Add("MinPrio", OleDbType.Single);
					m_CMD.Parameters.Add("MeanPrio", OleDbType.Single);
					m_CMD.Parameters[0].Value = ID;
					m_CMD.Parameters[1].Value = floor;
					m_CMD.Parameters[2].Value = bias;
					SafeExecuteNonQuery(m_CMD);
				}
			}
			else
			{
				// Changed flow to deal with SELECT cursor first.  Before, the SELECT was being tied up when we tried to do the UPDATE query, and it would not update
				foreach ( object obj in usersWithPlans)
				{
					int ID = (int)obj;
					// The User lookup resets the shared command to Text and clears its parameters,
					// which is why the lines that follow set both up again.
					User U = User(ID);
					// This version normalizes the priorities separately for each user
					m_CMD.CommandType = CommandType.StoredProcedure;
					m_CMD.Parameters.Clear();
					m_CMD.CommandText = "SelectPlanBasePriorityStatsByUserID";
					m_CMD.Parameters.Add("UserID", OleDbType.Integer);
					m_CMD.Parameters[0].Value = ID;
					rdr = SafeReadOneRow(m_CMD);
					if (rdr.GetValue(0) == System.DBNull.Value)
					{
						rdr.Close();
						continue;					// no pending plans, so nothing to do here, but keep checking other users
					}
					float bias = (float)rdr.GetDouble(0);
					// In this mode the minimum and mean come from each user's own plans, so every
					// user is normalized separately.
					float floor = rdr.GetInt16(1);
					if (bias ==  floor)
						floor = floor + (float).0001;   // This should never happen, but if priorities are all the same, cannot divide properly
					rdr.Close();
					m_CMD.Parameters.Clear();
					m_CMD.CommandText = "UpdatePlanPrioritiesForUser";
					m_CMD.Parameters.Add("UserID", OleDbType.Integer);
					m_CMD.Parameters.Add("MinPrio", OleDbType.Single);
					m_CMD.Parameters.Add("MeanPrio", OleDbType.Single);
					m_CMD.Parameters[0].Value = ID;
					m_CMD.Parameters[1].Value = floor;
					m_CMD.Parameters[2].Value = bias;
					SafeExecuteNonQuery(m_CMD);
				}
			}
			// The command is reset after the loops, because each update left it as a stored
			// procedure with three parameters.
			m_CMD.Parameters.Clear();
			m_CMD.CommandType  = CommandType.Text;
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Plan, ChangeTypeValue.Modification, 0));
			return usersWithPlans.Count;
		}

		public void ExportXml(XmlTextWriter X)
		{
			// Users are written in the order SelectAllUsers returns them; each User writes its own
			// part of the XML.
			ArrayList Users = this.Users();
			foreach (User U in Users)
				U.ExportXml(X);
		}

		public void SetFoldersForObject(int ID, string obj, string path)
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			// The procedure name is built from obj, so obj "Plan" calls
			// SetImageDirectoriesForPlan. The path is bound as BSTR.
			m_CMD.CommandText = "SetImageDirectoriesFor" + obj;  
			m_CMD.Parameters.Add("ID", OleDbType.Integer).Value = ID;
			m_CMD.Parameters.Add("Path", OleDbType.BSTR).Value = path;

			SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			// The event always reports an Image modification with ID 0, whatever obj was.
			FireChangeEvent(new ChangeEventArgs(ObjectTypeValue.Image, ChangeTypeValue.Modification, 0));
		}

		//
		// Object Types (for change event and other stuff)
		//


		public enum ObjectTypeValue { User, Project, Plan, Observation, Image };
		/// <summary>
		/// Status (2) marks a plan's completion or failure, sent through OnPlanCompletion; stored or
		/// compared values depend on these numbers.
		/// </summary>
		public enum ChangeTypeValue { Addition, Deletion, Status, Modification = 3 };


		// Retry handling routines


		public OleDbDataReader SafeReadOneRow(OleDbCommand C)
		{
			// Returns the open reader already moved to its first row, and the caller must close
			// it. On an empty result the reader is not on a row, so the first Get call throws.
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					// Each retry runs the whole command again; only the message of the last
					// failure is kept.
					rdr = C.ExecuteReader();
					rdr.Read();
					return rdr;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			// Reached after all RETRY_COUNT attempts fail; the exception carries only the last
			// message, not the original exception type.
			throw new Exception(exceptionMessage);
		}

		public ArrayList SafeReadListImage(OleDbCommand C)
		{
			// Each list helper reads every row into new objects built from the same reader. A
			// failure part-way through discards the partial list and starts again.
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					while (rdr.Read())
						retval.Add(new Image(rdr,this));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		public ArrayList SafeReadListObservation(OleDbCommand C)
		{
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					while (rdr.Read())
						retval.Add(new Observation(rdr,this));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}
		public ArrayList SafeReadListPlan(OleDbCommand C)
		{
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					while (rdr.Read())
						retval.Add(new Plan(rdr,this));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}
		public ArrayList SafeReadListProject(OleDbCommand C)
		{
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					while (rdr.Read())
						retval.Add(new Project(rdr,this));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}
		public ArrayList SafeReadListUser(OleDbCommand C)
		{
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					while (rdr.Read())
						retval.Add(new User(rdr,this));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		public ArrayList SafeReadListInt(OleDbCommand C)
		{
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			ArrayList retval = new ArrayList();
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					// The first column must be a 32-bit integer; the values are stored as boxed
					// ints.
					while (rdr.Read())
						retval.Add(rdr.GetInt32(0));
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					retval.Clear();
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		public Observation SafeReadOptionalObservation(OleDbCommand C)
		{
			// Unlike SafeReadOneRow, an empty result yields null here instead of a reader that is
			// not on a row.
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					Observation retval = null;
					// HasRows is checked before Read so the constructor is only ever given a row
					// that exists.
					if (rdr.HasRows)
					{
						rdr.Read();
						retval = new Observation(rdr, this);
					}
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}
		public Image SafeReadOptionalImage(OleDbCommand C)
		{
			// Same as SafeReadOptionalObservation, but it builds an Image.
			OleDbDataReader rdr = null;
			string exceptionMessage = "";
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					rdr = C.ExecuteReader();
					Image retval = null;
					if (rdr.HasRows)
					{
						rdr.Read();
						retval = new Image(rdr, this);
					}
					rdr.Close();
					return retval;
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					if (rdr != null)
						rdr.Close();
					rdr = null;
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		public Object SafeExecuteScalar(OleDbCommand C)
		{
			// ExecuteScalar returns the first column of the first row, null when there are no rows
			// and DBNull for a NULL value. Callers unbox the result directly, so they need a
			// non-null value of the exact type.
			string exceptionMessage = "";
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					return C.ExecuteScalar();
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		public int SafeExecuteNonQuery(OleDbCommand C)
		{
			// Returns the affected-row count; a failed statement is run again as a whole on the
			// next attempt.
			string exceptionMessage = "";
			for (int Attempts = 0; Attempts < RETRY_COUNT; Attempts++ )
			{
				try
				{
					return C.ExecuteNonQuery();
				}
				catch(Exception e)
				{
					exceptionMessage = e.Message;
					System.Threading.Thread.Sleep(RETRY_DELAY);
				}
			}
			throw new Exception(exceptionMessage);
		}

		//
		// Data Conversions
		//

		public bool ReadDateTime(OleDbDataReader D, int Field, out DateTime dt)
		{
			//DBNull
			object obj = D.GetValue(Field);
			// A NULL field returns false and sets dt to the current UTC time, so callers must
			// check the result before using dt.
			if (obj == System.DBNull.Value)
			{	// Return valid = false and the dt will be DateTime.UtcNow
				dt = DateTime.UtcNow;
				return false;
			}
			else
			{
				// The cast requires the field to hold a date/time value; any other type throws.
				dt = (DateTime)obj;
				return true;
			}
		}

		/// <summary>
		/// Produces a Jet date literal: "G" with the invariant culture gives month/day/year
		/// followed by 24-hour time, wrapped in # signs. An invalid value yields the unquoted NULL
		/// keyword, so the result can be concatenated straight into SQL.
		/// </summary>
		public string GetSqlDateTime(DateTime dt, bool valid)
		{
			if (valid)
				return "#" + dt.ToString("G", DateTimeFormatInfo.InvariantInfo) + "#";
			else
				return "NULL";
		}

		public void CreateExtensionTable(string ConstraintName, string ColumnDefs)
		{
			//
			// Check if table exists
			//
			string ConstraintTableName = ConstraintName + "_Constraint";
			// The table counts as existing if selecting ObservationID succeeds, and the method
			// then returns without checking that its columns match ColumnDefs. Any error here,
			// including a missing table, leads to creating the table.
			this.m_CMD.CommandType = CommandType.Text;
			this.m_CMD.CommandText = "SELECT ObservationID FROM " + ConstraintTableName + ";";
			OleDbDataReader rdr;
			try
			{
				// The probe is not retried, and its reader is closed right away because only
				// success or failure matters.
				rdr = this.m_CMD.ExecuteReader();
				rdr.Close();
				return;
			}
			catch (Exception)
			{
			}

			//
			// Create table
			//
			m_CMD.CommandType = CommandType.Text;
			// Column 0 is ObservationID and the primary key, which Connect relies on when it skips
			// the first column.
			m_CMD.CommandText = "CREATE TABLE " + ConstraintTableName + " (ObservationID INTEGER NOT NULL CONSTRAINT OIDIndex PRIMARY KEY);";
			SafeExecuteNonQuery(m_CMD);
			// The cascading foreign key means updating or deleting an Observation's ID updates or
			// removes its constraint row. A constraint named Airmass gets the key name
			// OIDAirmassFK.
			m_CMD.CommandText = "ALTER TABLE " + ConstraintTableName + " ADD CONSTRAINT OID" + ConstraintName + "FK FOREIGN KEY (ObservationID) REFERENCES Observation (ID) ON UPDATE CASCADE ON DELETE CASCADE;";
			SafeExecuteNonQuery(m_CMD);

			//
			// Add extra fields
			//
			string[] CDefs = ColumnDefs.Split(',');
			foreach (string ColumnDef in CDefs)
			{
				string[] NameAndType = ColumnDef.Split('=');
				string query = "ALTER TABLE " + ConstraintTableName + " ADD COLUMN "
					+ NameAndType[0].Trim() + " ";
				// The type is lower-cased, so "Double" and "double" both match the switch below.
				string type = NameAndType[1].Trim().ToLower();
				int size = 50, size_paren_start, size_paren_end;
				size_paren_start = type.IndexOf('(');
				if (size_paren_start != -1)
				{
					size_paren_end = type.IndexOf(')');
					if (size_paren_end == -1)
						throw new Exception("Mismatched parentheses in string field size");
					else
					{
						string size_string = type.Substring(size_paren_start + 1,
							size_paren_end - size_paren_start - 1);
						// A size that is not a number makes Convert throw a FormatException; a
						// type without parentheses keeps the default size of 50.
						size = Convert.ToInt32(size_string);
					}
					// The size suffix is removed before the switch, so "string(20)" is matched as
					// "string".
					type = type.Substring(0, size_paren_start);
				}

				switch (type)
				{
					case "bool":	query += "BIT";								break;
					case "integer":	query += "INTEGER";							break;
					case "sky":		query += "TINYINT";							break;
					case "double":	query += "FLOAT";							break;
					case "string":	query += "CHAR(" + size + ")";				break;
					// An unknown type empties the query, and the check below then skips that
					// column without raising an error.
					default:		query = ""; break; // just skip this column
				}

				if (query == "")
					continue;

				// Every added column is NOT NULL.
				query += " NOT NULL;";
				m_CMD.CommandText = query;
				SafeExecuteNonQuery(m_CMD);
			}
		}

	}   // Database
}   // namespace Scheduler
