/*
 * Maps rows of the scheduler database to editable objects: Image holds one row of the Image_
 * table, Constraint holds one observation's settings for one constraint type, and
 * ConstraintIndexer wraps an array of constraints for lookup by position or name. Image is filled
 * from an OleDbDataReader by its constructor or Refresh, changed through its setters, and written
 * back by Update or UpdateStatus, both of which fire a Database change event. Image borrows the
 * Database's shared command object, so each method that queries with it sets the command type and
 * text, adds parameters, runs, then clears the parameters. Constraint uses its own commands: it
 * loads its values in the constructor and saves them by deleting, updating or inserting its row.
 * Image can also be written to and read back from an ImageSet XML element.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;
using System.Xml;

namespace ALRINO.Scheduler
{
	#region Image

	public class Image
	{
		#region private members & methods

		private Database	m_DB;
		/// <summary>
		/// Taken from DB.Command and shared with other users of that Database, which is why every
		/// query here clears Parameters afterwards; a leftover parameter would be bound into the
		/// next command.
		/// </summary>
		private OleDbCommand	m_CMD;

		private int		m_ID;

		private int		m_ObservationID;
		private string		m_Name;
		private string		m_Description;
		private short		m_Sequence;
		private string		m_Filter;
		private float		m_ExposureInterval;
		private float		m_LimitingMagnitude;
		private short		m_Binning;
		private short		m_RepeatCount;
		private bool		m_AutoStack;
		private float		m_Dither;
		private bool		m_DarkFrame;
		private StatusValue	m_Status;
		private DateTime	m_StartTime;
		/// <summary>
		/// Each time field is paired with a flag. The flag is filled by ReadDateTime on load and is
		/// passed with the value to GetSqlDateTime on save, so the DateTime alone does not tell
		/// whether a time is set.
		/// </summary>
		private bool		m_StartTimeValid;
		private DateTime	m_CompletionTime;
		private bool		m_CompletionTimeValid;
		private string		m_FailureReason;
		private string		m_Directory;

		private bool		m_Bias;
		private bool		m_Dark;
		private bool		m_Flat;
		private bool		m_HotPix;

		/// <summary>
		/// Cleared on every load and after Update; otherwise it changes only through the Editing
		/// setter.
		/// </summary>
		private bool		m_Editing;


		#region Load

		/// <summary>
		/// Reads columns by ordinal 0 to 21, so any reader passed in must return the Image_ columns
		/// in exactly this order. Columns 14 and 15 go through ReadDateTime, whose bool result
		/// becomes the matching valid flag.
		/// </summary>
		private void _load(OleDbDataReader D)
		{
			m_ID			= D.GetInt32(0);

			m_ObservationID 	= D.GetInt32(1);
			m_Name 			= D.GetString(2);
			m_Description 		= D.GetString(3);
			m_Sequence 		= D.GetInt16(4);
			m_Filter 		= D.GetString(5);
			m_ExposureInterval 	= D.GetFloat(6);
			m_LimitingMagnitude 	= D.GetFloat(7);
			m_Binning 		= D.GetInt16(8);
			m_RepeatCount 		= D.GetInt16(9);
			m_AutoStack 		= D.GetBoolean(10);
			m_Dither 		= D.GetFloat(11);
			m_DarkFrame 		= D.GetBoolean(12);
			// The stored short is cast without checking that it matches a StatusValue member.
			m_Status 		= (StatusValue)D.GetInt16(13);
			m_StartTimeValid 	= m_DB.ReadDateTime(D, 14, out m_StartTime);
			m_CompletionTimeValid 	= m_DB.ReadDateTime(D, 15, out m_CompletionTime);
			m_FailureReason 	= D.GetString(16);
			m_Directory 		= D.GetString(17);

			m_Bias 			= D.GetBoolean(18);
			m_Dark 			= D.GetBoolean(19);
			m_Flat 			= D.GetBoolean(20);
			m_HotPix		= D.GetBoolean(21);

			m_Editing		= false;
		}

		#endregion

		#endregion

		#region Constructors

		/// <summary>
		/// The reader must already be positioned on a row; the constructor neither advances nor
		/// closes it.
		/// </summary>
		public Image(OleDbDataReader D, Database DB)
		{
			m_DB	= DB;
			m_CMD	= m_DB.Command;

			_load(D);
		}
		#endregion


		#region Destructor

                /// <summary>
                /// The finalizer only drops the references to the shared command and database.
                /// </summary>
                ~Image()
		{
			m_CMD		= null;
			m_DB		= null;
		}

		#endregion


		#region public properties

		public int ID
		{
			get { return m_ID; }
		}

		public int ObservationID
		{
			get { return m_ObservationID; }
		}

		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}

		public string Description
		{
			get { return m_Description; }
			set { m_Description = value; }
		}

		public short Sequence
		{
			get { return m_Sequence; }
			set { m_Sequence = value; }
		}

		public string Filter
		{
			get { return m_Filter; }
			set { m_Filter = value; }
		}

		public float ExposureInterval
		{
			get { return m_ExposureInterval; }
			set { m_ExposureInterval = value; }
		}

		public float LimitingMagnitude
		{
			get { return m_LimitingMagnitude; }
			set { m_LimitingMagnitude = value; }
		}

		public short Binning
		{
			get { return m_Binning; }
			set { m_Binning = value; }
		}

		public short RepeatCount
		{
			get { return m_RepeatCount; }
			set { m_RepeatCount = value; }
		}

		public bool AutoStack
		{
			get { return m_AutoStack; }
			set { m_AutoStack = value; }
		}

		public float Dither
		{
			get { return m_Dither; }
			set { m_Dither = value; }
		}

		public bool DarkFrame
		{
			get { return m_DarkFrame; }
			set { m_DarkFrame = value; }
		}

		public StatusValue Status
		{
			get { return m_Status; }
			set { m_Status = value; }
		}

		public DateTime StartTime
		{
			get { return m_StartTime; }
			// Setting a time also marks it valid; to clear it, set the matching Valid property to
			// false afterwards.
			set { m_StartTime = value; m_StartTimeValid = true; }
		}

		public bool StartTimeValid
		{
			get { return m_StartTimeValid; }
			set { m_StartTimeValid = value; }
		}

		public DateTime CompletionTime
		{
			get { return m_CompletionTime; }
			set { m_CompletionTime = value; m_CompletionTimeValid = true; }
		}

		public bool CompletionTimeValid
		{
			get { return m_CompletionTimeValid; }
			set { m_CompletionTimeValid = value; }
		}

		public string FailureReason
		{
			get { return m_FailureReason; }
			set { m_FailureReason = value; }
		}

		public string Directory
		{
			get { return m_Directory; }
			set { m_Directory = value; }
		}

		public bool Bias
		{
			get { return m_Bias; }
			set { m_Bias = value; }
		}

		public bool Dark
		{
			get { return m_Dark; }
			set { m_Dark = value; }
		}

		public bool Flat
		{
			get { return m_Flat; }
			set { m_Flat = value; }
		}

		public bool HotPix
		{
			get { return m_HotPix; }
			set { m_HotPix = value; }
		}

		public bool Editing
		{
			get { return m_Editing ; }
			set { m_Editing = value; }
		}

		/// <summary>
		/// Runs the SelectObservationByID stored procedure on every read and returns a new
		/// Observation each time. The command type is put back to Text afterwards because the Image
		/// methods that build SQL text expect that default.
		/// </summary>
		public Observation Observation
		{
			get 
			{
				// select Observation
				m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectObservationByID";

				m_CMD.Parameters.Add("ObservationID", OleDbType.Integer).Value = m_ObservationID;

				OleDbDataReader	D;
				Observation	O;

				D = m_DB.SafeReadOneRow(m_CMD);
				O = new Observation(D, m_DB);
				D.Close();

				m_CMD.Parameters.Clear();
				m_CMD.CommandType = System.Data.CommandType.Text;

				return O;
			}
		}
		#endregion

		#region Method: ToString

		public override string ToString()
		{
			return m_Name;
		}

		#endregion

		#region Method: Update

		/// <summary>
		/// Writes every editable column back to the row with this ID and stores SetDirty in the
		/// Dirty column. Numbers go into the SQL as invariant text: an ExposureInterval of 2.5
		/// becomes 2.50, and bools concatenate as True or False. Afterwards Editing is cleared and
		/// a Modification event is fired for this image.
		/// </summary>
		public void Update(bool SetDirty)
		{
			m_CMD.CommandType = System.Data.CommandType.Text;
			// Text fields are bound as ? parameters in this order: Name, Description, Filter,
			// FailureReason, Directory. OleDb binds by position, so the AddWithValue calls below
			// must keep that order. Numeric values are formatted into the SQL text in the invariant
			// culture.
			m_CMD.CommandText = "UPDATE Image_ SET "
				+ "Name = ?, "
				+ "Description = ?, "
				+ "Sequence = "				+ m_Sequence + ", "
				+ "Filter = ?, "
				+ "ExposureInterval = "			+ m_ExposureInterval.ToString("0.00", CultureInfo.InvariantCulture) + ", "
				+ "LimitingMagnitude = "		+ m_LimitingMagnitude.ToString("0.00", CultureInfo.InvariantCulture) + ", "
				+ "Binning="				+ m_Binning + ", "
				+ "RepeatCount = "			+ m_RepeatCount + ", "
				+ "AutoStack = "			+ m_AutoStack + ", "
				+ "Dither = "				+ m_Dither.ToString(CultureInfo.InvariantCulture) + ", "
				+ "DarkFrame = "			+ m_DarkFrame + ", "
				+ "Status = "				+ (short)m_Status + ", "
				+ "StartTime = "			+ m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) + ", "
				+ "CompletionTime = "			+ m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) + ", "
				+ "FailureReason = ?, "
				+ "Directory = ?, "
				+ "Dirty = "				+ SetDirty + ", "
				+ "Bias = "				+ m_Bias + ", "
				+ "Dark = "				+ m_Dark + ", "
				+ "Flat = "				+ m_Flat + ", "
				+ "HotPix = "				+ m_HotPix + " "
				+ "WHERE ID=" + m_ID + ";";

			// Null strings are stored as empty strings, which ExportXml later treats as absent.
			m_CMD.Parameters.AddWithValue("Name",		m_Name ?? "");
			m_CMD.Parameters.AddWithValue("Description",	m_Description ?? "");
			m_CMD.Parameters.AddWithValue("Filter",		m_Filter ?? "");
			m_CMD.Parameters.AddWithValue("FailureReason",	m_FailureReason ?? "");
			m_CMD.Parameters.AddWithValue("Directory",	m_Directory ?? "");

			m_DB.SafeExecuteNonQuery(m_CMD);

			m_CMD.Parameters.Clear();

			m_Editing		= false;

			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
		}

		/// <summary>
		/// Saves only Status, the two times and FailureReason, and always sets Dirty to True. It
		/// leaves Editing unchanged, and any other edited fields stay unsaved.
		/// </summary>
		public void UpdateStatus()
		{
			m_CMD.CommandType = System.Data.CommandType.Text;
			m_CMD.CommandText = "UPDATE Image_ SET "
				+ "Status = "				+ (short)m_Status + ", "
				+ "StartTime = "			+ m_DB.GetSqlDateTime(m_StartTime, m_StartTimeValid) + ", "
				+ "CompletionTime = "			+ m_DB.GetSqlDateTime(m_CompletionTime, m_CompletionTimeValid) + ", "
				+ "FailureReason = ?, "
				+ "Dirty = True "
				+ "WHERE ID=" + m_ID + ";";

			m_CMD.Parameters.AddWithValue("FailureReason",	m_FailureReason ?? "");

			m_DB.SafeExecuteNonQuery(m_CMD);

			m_CMD.Parameters.Clear();

			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Image, Database.ChangeTypeValue.Modification, ID));
		}
		#endregion


		#region Method: Refresh

		/// <summary>
		/// Re-reads the row by ID through _load. This discards unsaved edits and clears Editing.
		/// </summary>
		public void Refresh()
		{
			m_CMD.CommandType = System.Data.CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectImageByID";

			m_CMD.Parameters.Add("ImageID", OleDbType.Integer).Value = m_ID;

			OleDbDataReader D;
			D = m_DB.SafeReadOneRow(m_CMD);

			_load(D);
			D.Close();

			m_CMD.Parameters.Clear();
			m_CMD.CommandType = System.Data.CommandType.Text;
		}
		#endregion


		#region Method: ExportXml

		/// <summary>
		/// Writes one ImageSet element. ID and ObservationID are not written. Empty text fields and
		/// times without a valid flag are left out. Numbers use the current culture with two
		/// decimals, so Dither 0.5 becomes 0.50, and Status is written as its integer value.
		/// </summary>
		public void ExportXml(XmlTextWriter X)
		{
			X.WriteStartElement("ImageSet");

			X.WriteElementString("Name",			m_Name);
			if (m_Description != "") X.WriteElementString("Description",	m_Description);
			X.WriteElementString("Sequence",		m_Sequence.ToString());
			if (m_Filter != "") X.WriteElementString("Filter",		m_Filter);
			X.WriteElementString("ExposureInterval",	m_ExposureInterval.ToString("0.00"));
			X.WriteElementString("LimitingMagnitude",	m_LimitingMagnitude.ToString("0.00"));
			X.WriteElementString("Binning",			m_Binning.ToString());
			X.WriteElementString("RepeatCount",		m_RepeatCount.ToString());
			X.WriteElementString("AutoStack",		m_AutoStack.ToString());
			X.WriteElementString("Dither",			m_Dither.ToString("0.00"));
			X.WriteElementString("DarkFrame",		m_DarkFrame.ToString());
			X.WriteElementString("Status",			((int)m_Status).ToString());
			if (m_StartTimeValid)
			X.WriteElementString("StartTime",		m_StartTime.ToString("s")); /* "s" means "sortable" */
			if (m_CompletionTimeValid)
			X.WriteElementString("CompletionTime",		m_CompletionTime.ToString("s"));
			if (m_FailureReason != "") X.WriteElementString("FailureReason",m_FailureReason);
			if (m_Directory != "") X.WriteElementString("Directory",	m_Directory);
			X.WriteElementString("Bias",			m_Bias.ToString());
			X.WriteElementString("Dark",			m_Dark.ToString());
			X.WriteElementString("Flat",			m_Flat.ToString());
			X.WriteElementString("HotPix",			m_HotPix.ToString());

			X.WriteEndElement();
		}
		#endregion


		#region Method: ImportXml

		/// <summary>
		/// Reads elements until the closing ImageSet tag and applies the known ones to the fields.
		/// Unknown names are ignored. Elements that are absent leave their fields as they are; for
		/// example, a missing StartTime does not clear a valid flag that is already set. Parsing
		/// uses the current culture, matching ExportXml. A parse error throws before anything is
		/// saved; otherwise the result is written with Update(true), which marks the row dirty.
		/// </summary>
		public void ImportXml(XmlTextReader X)
		{
			// The reader must already sit on the opening <ImageSet> tag.
			if (X.NodeType != XmlNodeType.Element || X.Name != "ImageSet")
				throw new Exception("Import sync error - Node not <ImageSet>");

			while (true)
			{
				// Each pass reads three nodes: start tag, text, end tag. This only works for
				// simple elements with text and no whitespace nodes between them. An empty element
				// such as <Name/> is one node, read as an empty value.
				if (!X.Read()) break;
				// The loop also ends when the reader runs out of nodes, so a truncated document is
				// saved with whatever was read so far.
				if (X.NodeType == XmlNodeType.EndElement && X.Name == "ImageSet") break;

				// Element Name
				string ElementName = X.Name;

				// Element Value

				if (!X.IsEmptyElement && !X.Read()) break;
				string ElementValue = X.IsEmptyElement ? "" : X.Value;

				// End element

				if (!X.IsEmptyElement && !X.Read()) break;

				// Set values

				switch (ElementName)
				{
					case "Name": 
						m_Name = ElementValue;
						break;

					case "Description":
						m_Description = ElementValue;
						break;

					case "Sequence":
						m_Sequence = short.Parse(ElementValue);
						break;

					case "Filter":
						m_Filter = ElementValue;
						break;

					case "ExposureInterval":
						m_ExposureInterval = float.Parse(ElementValue);
						break;

					case "LimitingMagnitude":
						m_LimitingMagnitude = float.Parse(ElementValue);
						break;

					case "Binning":
						m_Binning = short.Parse(ElementValue);
						break;

					case "RepeatCount":
						m_RepeatCount = short.Parse(ElementValue);
						break;

					case "AutoStack":
						m_AutoStack = bool.Parse(ElementValue);
						break;

					case "Dither":
						m_Dither = float.Parse(ElementValue);
						break;

					case "DarkFrame":
						m_DarkFrame = bool.Parse(ElementValue);
						break;

					case "Status":
						m_Status = (StatusValue)short.Parse(ElementValue);
						break;

					case "StartTime":
						// A value written with the "s" format parses back to the same local time,
						// and reading it marks the time valid.
						m_StartTime = DateTime.Parse(ElementValue);
						m_StartTimeValid = true;
						break;

					case "CompletionTime":
						m_CompletionTime = DateTime.Parse(ElementValue);
						m_CompletionTimeValid = true;
						break;

					case "FailureReason":
						m_FailureReason = ElementValue;
						break;

					case "Directory":
						m_Directory = ElementValue;
						break;

					case "Bias":
						m_Bias = bool.Parse(ElementValue);
						break;

					case "Dark":
						m_Dark = bool.Parse(ElementValue);
						break;

					case "Flat":
						m_Flat = bool.Parse(ElementValue);
						break;

					case "HotPix":
						m_HotPix = bool.Parse(ElementValue);
						break;
				}
			}
			
			Update(true);
		}
		#endregion


		#region public enum

		/// <summary>
		/// Stored as a short in the Status column and exported as its integer value.
		/// </summary>
		public enum StatusValue
		{
			Pending		= 0,
			Running		= 1,
			Completed	= 2,
			Failed		= 3,
			Disabled	= 4
		}
		#endregion
	}

	#endregion


	#region Constraint

	/// <summary>
	/// Holds the parameter values of one constraint type for one observation. The constraint's name
	/// and parameter count come from the Database tables at Index, and its values live in a table
	/// named Name + "_Constraint", read for this observation's ID. A loaded row means the
	/// constraint is on; no row means every value is null and it is off.
	/// </summary>
	public class Constraint
	{
		#region private members

		private Observation		m_Parent;
		private Database		m_DB;

		private int			m_Index;
		private string			m_Name;
		private short			m_NumParams;
		private object[]		m_ParamValue;
		#endregion


		#region Constructors

		/// <summary>
		/// Builds its own command on the Database's connection and transaction instead of the
		/// shared one, so it leaves the shared command's state alone.
		/// </summary>
		public Constraint(int Index, Observation Parent, Database DB)
		{
			m_Index		= Index;
			m_Name		= DB.ConstraintNames[Index];
			m_NumParams	= DB.ConstraintParamCounts[Index];
			m_Parent	= Parent;
			m_DB		= DB;

			OleDbCommand cmd;
			cmd = new OleDbCommand();
			cmd.Connection = DB.Connection;
			cmd.Transaction = DB.Transaction;

			cmd.CommandType = System.Data.CommandType.Text;
			cmd.CommandText = "SELECT * FROM " + m_Name + "_Constraint WHERE ObservationID = " + m_Parent.ID;

			// don't let MS-Access go too fast, or else it crash

			OleDbDataReader D=null;
			int n;
			// Makes up to RETRY_COUNT attempts. After any exception the reader is closed and the
			// loop sleeps RETRY_DELAY before trying again, and the value array is rebuilt on each
			// attempt. When every attempt fails, a generic exception is thrown.
			for (n=0; n<Database.RETRY_COUNT; n++)
			{
				try
				{
					D = cmd.ExecuteReader();

					// load Constraint values

					m_ParamValue = new object[m_NumParams];

					// Only the first matching row is read. Column 0 is skipped, so parameter i
					// comes from column i+1.
					if (D.HasRows) // Constraint is turned on
					{
						D.Read();

						for (int i=0; i<m_NumParams; i++)
							m_ParamValue[i] = D.GetValue(i+1);

					}
					else // Constraint is turned off
					{
						for (int i=0; i<m_NumParams; i++)
							m_ParamValue[i] = null;
					}

					D.Close();
				}
				catch (Exception)
				{
					if (D != null) D.Close();
					D = null;

					System.Threading.Thread.Sleep(Database.RETRY_DELAY);

					continue; // retry
				}

				return; // success
			}

			throw new Exception("Database reading failed");
		}
		#endregion


		#region Destructor

		~Constraint()
		{
			m_DB		= null;
		}
		#endregion


		#region public properties

		public string Name
		{
			get { return m_Name; }
		}

		public int Index
		{
			get { return m_Index; }
		}

		public bool Active
		{
			// Only the first parameter decides this, so a row whose first column is null loads as
			// inactive.
			get { return (m_ParamValue[0] != null); }
		}

		public int ParamCount
		{
			get { return m_NumParams; }
		}

		/// <summary>
		/// Returns the live array, so changes made through it are what Update saves.
		/// </summary>
		public object[] ParamValue
		{
			get { return m_ParamValue; }
		}

		public string[] ParamName
		{
			get { return m_DB.ConstraintParamNames[m_Index]; }
		}

		public Type[] ParamType
		{
			get { return m_DB.ConstraintParamTypes[m_Index]; }
		}

		public string[] ParamTypeString
		{
			get { return m_DB.ConstraintParamTypeStrings[m_Index]; }
		}

		public Observation Observation
		{
			get { return m_Parent; }
		}
		#endregion


		#region public functions

		public object GetParamValue(int Index)
		{
			return m_ParamValue[Index];
		}

		/// <summary>
		/// DBNull is turned into null because Update writes null as SQL NULL, and a null in slot 0
		/// switches the constraint off.
		/// </summary>
		public void SetParamValue(int Index, object NewVal)
		{
			if (NewVal == System.DBNull.Value)
				m_ParamValue[Index] = null;
			else
				m_ParamValue[Index] = NewVal;
		}

		public string GetParamName(int Index)
		{
			return m_DB.ConstraintParamNames[m_Index][Index];
		}

		public string GetParamTypeString(int Index)
		{
			return m_DB.ConstraintParamTypeStrings[m_Index][Index];
		}
		#endregion


		#region public methods

		public override string ToString()
		{
			return m_Name;
		}
		#endregion


		#region Method: Update

		/// <summary>
		/// Brings the table in line with the values. If parameter 0 is null, any existing row is
		/// deleted; otherwise the row is updated if it exists or inserted if not. For example, with
		/// a string parameter A = "x" and a number B = 1.5, the update path builds UPDATE
		/// Name_Constraint SET A = ?, B = 1.5 WHERE ObservationID=id; with one bound parameter.
		/// </summary>
		public void Update()
		{
			OleDbCommand cmd;
			cmd = new OleDbCommand();
			cmd.Connection = m_DB.Connection;
			cmd.Transaction = m_DB.Transaction;

			cmd.CommandType = System.Data.CommandType.Text;
			cmd.CommandText = "SELECT Count(*) FROM " + m_Name + "_Constraint WHERE ObservationID = " + m_Parent.ID + ";";

			bool RowExists;
			RowExists = ((int)m_DB.SafeExecuteScalar(cmd) > 0);


			// Only slot 0 acts as the on/off switch; null values in later slots of an active
			// constraint are written as NULL.
			if (m_ParamValue[0] == null)
			{
				if (RowExists)
				{
					// delete the row (constraint is turned off)
					cmd.CommandType = System.Data.CommandType.Text;
					cmd.CommandText = "DELETE * FROM " + m_Name + "_Constraint WHERE ObservationID = " + m_Parent.ID;
					m_DB.SafeExecuteNonQuery(cmd);
				}
			}
			else
			{
				if (RowExists)
				{
					// update the row
					cmd.CommandType = System.Data.CommandType.Text;
					cmd.CommandText = "UPDATE " + m_Name + "_Constraint SET ";

					for (int i=0; i<m_NumParams; i++)
					{
						if (i>0) cmd.CommandText += ", ";

						cmd.CommandText += ParamName[i] + " = ";

						// Only string values are bound as ? parameters. Dates go into the SQL as
						// #...# literals and other values as invariant text (1.5, not 1,5).
						// OleDb binds ? by position, so parameters must be added in the same
						// order the ? marks appear.
						if (m_ParamValue[i] == null)
							cmd.CommandText += "NULL";
						else if (ParamType[i] == typeof(string))
						{
							// Strings are chosen by the declared parameter type, but dates by the
							// runtime type of the value.
							cmd.CommandText += "?";
							cmd.Parameters.AddWithValue("p" + i, m_ParamValue[i].ToString());
						}
						else if (m_ParamValue[i] is DateTime)
							cmd.CommandText += m_DB.GetSqlDateTime((DateTime)m_ParamValue[i], true);
						else
							cmd.CommandText += Convert.ToString(m_ParamValue[i], CultureInfo.InvariantCulture);
					}

					cmd.CommandText += " WHERE ObservationID=" + m_Parent.ID + ";";
				}
				else
				{
					// create the row
					cmd.CommandType = System.Data.CommandType.Text;
					// The column list follows ParamName order, and the values loop below must
					// produce values in that same order, starting after ObservationID.
					cmd.CommandText = "INSERT INTO " + m_Name + "_Constraint (ObservationID, ";

					for (int i=0; i<m_NumParams; i++)
					{
						if (i>0) cmd.CommandText += ", ";
						cmd.CommandText += ParamName[i];
					}

					cmd.CommandText += ") VALUES (" + m_Parent.ID;

					for (int i=0; i<m_NumParams; i++)
					{
						cmd.CommandText += ", ";

						if (m_ParamValue[i] == null)
							cmd.CommandText += "NULL";
						else if (ParamType[i] == typeof(string))
						{
							cmd.CommandText += "?";
							cmd.Parameters.AddWithValue("p" + i, m_ParamValue[i].ToString());
						}
						else if (m_ParamValue[i] is DateTime)
							cmd.CommandText += m_DB.GetSqlDateTime((DateTime)m_ParamValue[i], true);
						else
							cmd.CommandText += Convert.ToString(m_ParamValue[i], CultureInfo.InvariantCulture);
					}

					cmd.CommandText += ");";
				}

				// Unlike Image, this fires no change event.
				m_DB.SafeExecuteNonQuery(cmd);
			}
		}
		#endregion
	}
	#endregion


	#region ConstraintIndexer

	/// <summary>
	/// Gives indexed, named and enumerable access to an array of constraints, and keeps the
	/// caller's array itself rather than a copy.
	/// </summary>
	public class ConstraintIndexer
	{
		private Constraint[] m_Constraints;

		public ConstraintIndexer(Constraint[] CArray)
		{
			m_Constraints = CArray;
		}

		/// <summary>
		/// Reading an out-of-range index returns null because every exception is caught; writing to
		/// one still throws.
		/// </summary>
		public Constraint this[int Index]
		{
			get
			{
				try
				{
					return m_Constraints[Index];
				}
				catch
				{
					return null;
				}
			}
			set
			{
				m_Constraints[Index] = value;
			}
		}

		/// <summary>
		/// Compares names case-sensitively and returns the first match, or null when none matches.
		/// </summary>
		public Constraint this[string Name]
		{
			get
			{
				for (int i=0; i<m_Constraints.Length; i++)
					if (Name == m_Constraints[i].Name)
						return m_Constraints[i];
				return null;
			}
		}

		public Constraint[] Constraints
		{
			get { return m_Constraints; }
		}

		/// <summary>
		/// DispId -4 is the COM enumerator id, which lets COM clients iterate over this object with
		/// For Each.
		/// </summary>
		[System.Runtime.InteropServices.DispId(-4)]
		public IEnumerator GetEnumerator()
		{
			return m_Constraints.GetEnumerator();
		}

		public int Length
		{
			get { return m_Constraints.Length; }
		}
	}

	#endregion
}
