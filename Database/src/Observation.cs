/*
 * Wraps one row of the Observation table as an editable object: the constructor and Refresh fill
 * every field from a data reader in fixed column order, properties change values in memory, and
 * Update or UpdateStatus write them back and raise a change event through the Database. Images,
 * the owning plan and image-time totals are not cached but queried on each property read through
 * the command borrowed from the Database. Constraints are built lazily into one array shared by
 * Constraints, ConstraintArray and GetConstraint. ExportXml and ImportXml convert the observation,
 * its active constraints and its images to and from XML, and ImportXml ends by saving through
 * Update.
 */
using System;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.Collections;
using System.Xml;

namespace ALRINO.Scheduler
{
	public class Observation
	{
		/// <summary>
		/// Stored in the database as a short (cast in _load and Update) and exported to XML as its
		/// integer value, so the numbers must stay stable.
		/// </summary>
		public enum StatusValue
		{
			Pending = 0,
			Running = 1,
			Completed = 2,
			Failed = 3,
			Vetoed = 4,
			Disabled = 5
		};

		private Database	m_DB = null;
		/// <summary>
		/// Command taken from the Database at construction and reused by every query here; each use
		/// sets its type and text, then clears its parameters afterwards.
		/// </summary>
		private OleDbCommand	m_CMD = null;
		private int		m_ID;
		private int		m_PlanID;
		private string	m_Name;
		private string	m_Type;
		private string	m_Description;
		private short	m_Sequence;
		private bool	m_ImmediatelyAfterPrevious;
		private int		m_TimeFromPrevious;
		private int		m_TimingTolerance;
		private int		m_EstimatedTime;
		private DateTime m_Earliest;
		/// <summary>
		/// Each DateTime field has a matching flag; when false the date counts as absent, is passed
		/// as such to GetSqlDateTime and is left out of XML export.
		/// </summary>
		private bool	m_EarliestValid;
		private DateTime m_Latest;
		private bool	m_LatestValid;
		private StatusValue	m_Status;
		private DateTime m_StartTime;
		private bool	m_StartTimeValid;
		private DateTime m_CompletionTime;
		private bool	m_CompletionTimeValid;
		private string	m_FailureReason;
		private double	m_RA;
		private double	m_Dec;
		private double	m_PA;
		private string	m_Elements;
		private string	m_Planet;
		private bool	m_OrbitalTracking;
		private bool	m_FlatField;
		private bool	m_AutoFocus;
		private int		m_SetCount;
		private int		m_SetsCompleted;
		private bool	m_AcquireNow;
		/// <summary>
		/// Cleared by _load and by Update; nothing else in this class reads it.
		/// </summary>
		private bool	m_Editing;
		/// <summary>
		/// Lazy cache of one Constraint per database constraint slot; null until first needed and
		/// reset to null by Refresh.
		/// </summary>
		private Constraint[]	m_Constraints;

		public Observation( OleDbDataReader D, Database DB )
		{
			m_DB = DB;
			m_CMD = m_DB.Command;

			// _load calls m_DB.ReadDateTime, so m_DB must be set before this call.
			_load( D );
		}
		~Observation( )
		{
			m_CMD = null;
			m_DB = null;
		}
		/// <summary>
		/// Reads the current row by position, so the query that produced the reader must return
		/// columns in this order, 0 for ID through 26 for AcquireNow. Nullable dates go through
		/// ReadDateTime, whose return value becomes the matching valid flag.
		/// </summary>
		private void	_load( OleDbDataReader D )
		{
			m_ID = D.GetInt32( 0 );
			m_PlanID = D.GetInt32( 1 );
			m_Name = D.GetString( 2 );
			m_Type = D.GetString( 3 );
			m_Description = D.GetString( 4 );
			m_Sequence = D.GetInt16( 5 );
			m_ImmediatelyAfterPrevious = D.GetBoolean( 6 );
			m_TimeFromPrevious = D.GetInt32( 7 );
			m_TimingTolerance = D.GetInt32( 8 );
			m_EstimatedTime = D.GetInt32( 9 );
			m_EarliestValid = m_DB.ReadDateTime( D, 10, out m_Earliest );
			m_LatestValid = m_DB.ReadDateTime( D, 11, out m_Latest );
			m_Status = (StatusValue) D.GetInt16( 12 );
			m_StartTimeValid = m_DB.ReadDateTime( D, 13, out m_StartTime );
			m_CompletionTimeValid = m_DB.ReadDateTime( D, 14, out m_CompletionTime );
			m_FailureReason = D.GetString( 15 );
			m_RA = D.GetDouble( 16 );
			m_Dec = D.GetDouble( 17 );
			m_PA = D.GetDouble( 18 );
			m_Elements = D.GetString( 19 );
			m_Planet = D.GetString( 20 );
			m_OrbitalTracking = D.GetBoolean( 21 );
			m_FlatField = D.GetBoolean( 22 );
			m_AutoFocus = D.GetBoolean( 23 );
			m_SetCount = D.GetInt32( 24 );
			m_SetsCompleted = D.GetInt32( 25 );
			m_AcquireNow = D.GetBoolean( 26 );

			// A reload also resets the editing flag and drops cached constraints so they are
			// rebuilt against the new data.
			m_Editing = false;
			m_Constraints = null;
		}

		public int ID { get { return m_ID; } }
		public int PlanID { get { return m_PlanID; } }
		public string Name
		{
			get { return m_Name; }
			set	{ m_Name = value; }
		}
		public string Type
		{
			get { return m_Type; }
			set	{ m_Type = value; }
		}
		public string Description
		{
			get { return m_Description; }
			set	{ m_Description = value; }
		}
		public short Sequence
		{
			get { return m_Sequence; }
			set	{ m_Sequence = value; }
		}
		public bool ImmediatelyAfterPrevious
		{
			get { return m_ImmediatelyAfterPrevious; }
			set	{ m_ImmediatelyAfterPrevious = value; }
		}
		public int TimeFromPrevious
		{
			get { return m_TimeFromPrevious; }
			set	{ m_TimeFromPrevious = value; }
		}
		public int TimingTolerance
		{
			get { return m_TimingTolerance; }
			set	{ m_TimingTolerance = value; }
		}
		public int EstimatedTime
		{
			get { return m_EstimatedTime; }
			set	{ m_EstimatedTime = value; }
		}
		public DateTime Earliest
		{
			get { return m_Earliest; }
			// Assigning a date also marks it valid; to clear one, set the matching Valid property
			// to false.
			set	
			{
				m_Earliest = value;
				m_EarliestValid = true;
			}
		}
		public bool EarliestValid
		{
			get { return m_EarliestValid; }
			set	{ m_EarliestValid = value; }
		}
		public DateTime Latest
		{
			get { return m_Latest; }
			set	
			{
				m_Latest = value;
				m_LatestValid = true;
			}
		}
		public bool LatestValid
		{
			get { return m_LatestValid; }
			set	{ m_LatestValid = value; }
		}
		public StatusValue Status
		{
			get { return m_Status; }
			set	{ m_Status = value; }
		}
		public DateTime StartTime
		{
			get { return m_StartTime; }
			set	
			{
				m_StartTime = value;
				m_StartTimeValid = true;
			}
		}
		public bool StartTimeValid
		{
			get { return m_StartTimeValid; }
			set	{ m_StartTimeValid = value; }
		}
		public DateTime CompletionTime
		{
			get { return m_CompletionTime; }
			set	
			{
				m_CompletionTime = value;
				m_CompletionTimeValid = true;
			}
		}
		public bool CompletionTimeValid
		{
			get { return m_CompletionTimeValid; }
			set	{ m_CompletionTimeValid = value; }
		}
		public string FailureReason
		{
			get { return m_FailureReason; }
			set	{ m_FailureReason = value; }
		}
		public double RA
		{
			get { return m_RA; }
			set	{ m_RA = value; }
		}
		public double Dec
		{
			get { return m_Dec; }
			set	{ m_Dec = value; }
		}
		public double PA
		{
			get { return m_PA; }
			set	{ m_PA = value; }
		}
		public string Elements
		{
			get { return m_Elements; }
			set	{ m_Elements = value; }
		}
		public string Planet
		{
			get { return m_Planet; }
			set	{ m_Planet = value; }
		}
		public bool FlatField
		{
			get { return m_FlatField; }
			set	{ m_FlatField = value; }
		}
		public bool OrbitalTracking
		{
			get { return m_OrbitalTracking; }
			set	{ m_OrbitalTracking = value; }
		}
		public bool AutoFocus
		{
			get { return m_AutoFocus; }
			set	{ m_AutoFocus = value; }
		}
		public bool AcquireNow
		{
			get { return m_AcquireNow; }
			set	{ m_AcquireNow = value; }
		}
		public int SetCount
		{
			get { return m_SetCount; }
			set	{ m_SetCount = value; }
		}
		public int SetsCompleted
		{
			get { return m_SetsCompleted; }
			set	{ m_SetsCompleted = value; }
		}
		public bool	Editing
		{
			get { return m_Editing; }
			set { m_Editing = value; }
		}
		public ConstraintIndexer Constraints
		{
			get
			{
				if ( m_Constraints == null )
				{
					// One Constraint per slot, numbered 0 to NumConstraints-1; the same array is
					// then reused by ConstraintArray, GetConstraint and later calls, so changes
					// made through any of them persist until Refresh.
					m_Constraints = new Constraint[m_DB.NumConstraints];
					for ( int i = 0 ; i < m_DB.NumConstraints ; i++ )
						m_Constraints[i] = new Constraint( i, this, m_DB );
				}
				// A new indexer wraps the cached array on each call, so indexers from separate
				// calls see the same Constraint objects.
				return new ConstraintIndexer( m_Constraints );
			}
		}
		public Constraint[] ConstraintArray
		{
			get
			{
				if ( m_Constraints == null )
				{
					m_Constraints = new Constraint[m_DB.NumConstraints];
					for ( int i = 0 ; i < m_DB.NumConstraints ; i++ )
						m_Constraints[i] = new Constraint( i, this, m_DB );
				}
				return m_Constraints;
			}
		}
		public Constraint GetConstraint( int Index )
		{
			if ( m_Constraints == null )
			{
				m_Constraints = new Constraint[m_DB.NumConstraints];
				for ( int i = 0 ; i < m_DB.NumConstraints ; i++ )
					m_Constraints[i] = new Constraint( i, this, m_DB );
			}
			// Index must lie in 0 to NumConstraints-1; the array access throws otherwise.
			return m_Constraints[Index];
		}
		public ArrayList Images
		{
			get 
			{
				// The command is switched to stored-procedure mode for this call and put back to
				// Text with no parameters afterwards, so the next user of m_CMD starts from that
				// state.
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectImagesByObservationID";
				m_CMD.Parameters.Add( "ObservationID", OleDbType.Integer ).Value = m_ID;
				ArrayList	L = m_DB.SafeReadListImage( m_CMD );
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return L;
			}
		}
		public Image RunningImage
		{
			get 
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectRunningImageByObservationID";
				m_CMD.Parameters.Add( "ObservationID", OleDbType.Integer ).Value = m_ID;
				Image	I = m_DB.SafeReadOptionalImage( m_CMD );
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return I;
			}
		}
		public int TotalImageTime
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectTotalImageTimeByObservationID";
				m_CMD.Parameters.Add( "ObservationID", OleDbType.Integer ).Value = m_ID;
				int Time = Convert.ToInt32( m_DB.SafeExecuteScalar( m_CMD ) );
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				// The scalar is multiplied by the planned set count, e.g. a scalar of 120 with
				// SetCount 3 gives 360.
				return Time * m_SetCount;
			}
		}
		public int CompletedImageTime
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectTotalImageTimeByObservationID";
				m_CMD.Parameters.Add( "ObservationID", OleDbType.Integer ).Value = m_ID;
				int Time = Convert.ToInt32( m_DB.SafeExecuteScalar( m_CMD ) );
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				// Same query as TotalImageTime but scaled by SetsCompleted, so a scalar of 120
				// with 2 sets done gives 240.
				return Time * m_SetsCompleted;
			}
		}
		public Plan	Plan
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectPlanByID";
				m_CMD.Parameters.Add( "PlanID", OleDbType.Integer ).Value = m_PlanID;
				OleDbDataReader D = m_DB.SafeReadOneRow( m_CMD );
				Plan	P = new Plan( D, m_DB );
				// The Plan is built before the reader is closed, so its constructor must read
				// everything it needs from the row immediately.
				D.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;
				return P;
			}
		}

		public override string ToString()
		{
			return m_Name;
		}
		public void		Update( bool SetDirty )
		{
			// Starts from a known command state, since a caller elsewhere may have left m_CMD in a
			// different mode.
			m_CMD.CommandType = CommandType.Text;
			m_CMD.Parameters.Clear();
			// String fields go in as ? placeholders; numbers, booleans and dates are concatenated
			// as literals. Doubles use the invariant culture so the decimal separator is always a
			// point, booleans render as True or False, and SetDirty is written to the Dirty
			// column.
			m_CMD.CommandText
				= "UPDATE Observation"
				+ " SET Name = ?"
				+ ", Type = ?"
				+ ", Description = ?"
				+ ", Sequence = " + m_Sequence
				+ ", ImmediatelyAfterPrevious = " + m_ImmediatelyAfterPrevious
				+ ", TimeFromPrevious = " + m_TimeFromPrevious
				+ ", TimingTolerance = " + m_TimingTolerance
				+ ", EstimatedTime = " + m_EstimatedTime
				+ ", EarliestTime = " + m_DB.GetSqlDateTime( m_Earliest, m_EarliestValid )
				+ ", LatestTime = " + m_DB.GetSqlDateTime( m_Latest, m_LatestValid )
				+ ", Status = " + (short) m_Status
				+ ", StartTime = " + m_DB.GetSqlDateTime( m_StartTime, m_StartTimeValid )
				+ ", CompletionTime = " + m_DB.GetSqlDateTime( m_CompletionTime, m_CompletionTimeValid )
				+ ", FailureReason = ?"
				+ ", RightAscension = " + m_RA.ToString( CultureInfo.InvariantCulture )
				+ ", Declination = " + m_Dec.ToString( CultureInfo.InvariantCulture )
				+ ", PositionAngle = " + m_PA.ToString( CultureInfo.InvariantCulture )
				+ ", OrbitalElements = ?"
				+ ", Planet = ?"
				+ ", FlatField = " + m_FlatField
				+ ", OrbitalTracking = " + m_OrbitalTracking
				+ ", AutoFocus = " + m_AutoFocus
				+ ", SetCount = " + m_SetCount
				+ ", SetsCompleted = " + m_SetsCompleted
				+ ", AcquireNow = " + m_AcquireNow
				+ ", Dirty = " + SetDirty
				+ " WHERE ID=" + m_ID + ";";
			// OLE DB binds ? placeholders by position, not by name, so these six must be added in
			// the order the placeholders appear above; null strings are stored as empty strings.
			m_CMD.Parameters.AddWithValue( "Name", m_Name ?? "" );
			m_CMD.Parameters.AddWithValue( "Type", m_Type ?? "" );
			m_CMD.Parameters.AddWithValue( "Description", m_Description ?? "" );
			m_CMD.Parameters.AddWithValue( "FailureReason", m_FailureReason ?? "" );
			m_CMD.Parameters.AddWithValue( "OrbitalElements", m_Elements ?? "" );
			m_CMD.Parameters.AddWithValue( "Planet", m_Planet ?? "" );
			m_DB.SafeExecuteNonQuery( m_CMD );
			m_CMD.Parameters.Clear();

			// Saves each constraint too, which builds the constraint cache first if it was not
			// loaded.
			foreach ( Constraint C in ConstraintArray )
				C.Update();

			m_Editing = false;

			// Listeners are told only after the row and all constraints have been written.
			m_DB.FireChangeEvent( new Database.ChangeEventArgs(
				Database.ObjectTypeValue.Observation,
				Database.ChangeTypeValue.Modification,
				ID
				) );
		}
		/// <summary>
		/// Writes only the run-state fields and always marks the row Dirty; unlike Update it leaves
		/// constraints and the Editing flag alone.
		/// </summary>
		public void		UpdateStatus()
		{
			m_CMD.CommandType = CommandType.Text;
			m_CMD.Parameters.Clear();
			m_CMD.CommandText
				= "UPDATE Observation"
				+ " SET Status = " + (short) m_Status
				+ ", SetsCompleted = " + m_SetsCompleted
				+ ", AcquireNow = " + m_AcquireNow
				+ ", FailureReason = ?"
				+ ", Dirty = True WHERE ID=" + m_ID + ";";
			m_CMD.Parameters.AddWithValue( "FailureReason", m_FailureReason ?? "" );
			m_DB.SafeExecuteNonQuery( m_CMD );
			m_CMD.Parameters.Clear();

			m_DB.FireChangeEvent( new Database.ChangeEventArgs(
				Database.ObjectTypeValue.Observation,
				Database.ChangeTypeValue.Modification,
				ID
				) );
		}
		/// <summary>
		/// Reloads this row by ID, overwriting any unsaved changes, and drops the constraint cache
		/// so constraints are rebuilt on next access.
		/// </summary>
		public void	Refresh()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectObservationByID";
			m_CMD.Parameters.Add( "ObservationID", OleDbType.Integer ).Value = m_ID;
			OleDbDataReader D = m_DB.SafeReadOneRow( m_CMD );
			_load( D );
			D.Close();

			m_Constraints = null;

			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
		}
		public void ExportXml( XmlTextWriter X )
		{
			// Empty optional text fields are skipped and dates are written only when their valid
			// flag is set, in the sortable "s" format; Status is written as its integer.
			X.WriteStartElement( "Observation" );
			{
				X.WriteElementString( "Name", m_Name );
				if ( m_Type != "" )
					X.WriteElementString( "Type", m_Type );
				if ( m_Description != "" )
					X.WriteElementString( "Description", m_Description );
				X.WriteElementString( "Sequence", m_Sequence.ToString() );
				X.WriteElementString( "ImmediatelyAfterPrevious", m_ImmediatelyAfterPrevious.ToString() );
				X.WriteElementString( "TimeFromPrevious", m_TimeFromPrevious.ToString() );
				X.WriteElementString( "TimingTolerance", m_TimingTolerance.ToString() );
				X.WriteElementString( "EstimatedTime", m_EstimatedTime.ToString() );
				if ( m_EarliestValid )
					X.WriteElementString( "EarliestTime", m_Earliest.ToString( "s" ) );
				if ( m_LatestValid )
					X.WriteElementString( "LatestTime", m_Latest.ToString( "s" ) );
				X.WriteElementString( "Status", ((int) m_Status).ToString() );
				if ( m_StartTimeValid )
					X.WriteElementString( "StartTime", m_StartTime.ToString( "s" ) );
				if ( m_CompletionTimeValid )
					X.WriteElementString( "CompletionTime", m_CompletionTime.ToString( "s" ) );
				if ( m_FailureReason != "" )
					X.WriteElementString( "FailureReason", m_FailureReason );
				X.WriteElementString( "RightAscension", m_RA.ToString() );
				X.WriteElementString( "Declination", m_Dec.ToString() );
				X.WriteElementString( "PositionAngle", m_PA.ToString() );
				if ( m_Elements != "" )
					X.WriteElementString( "OrbitalElements", m_Elements );
				if ( m_Planet != "" )
					X.WriteElementString( "Planet", m_Planet );
				X.WriteElementString( "FlatField", m_FlatField.ToString() );
				X.WriteElementString( "OrbitalTracking", m_OrbitalTracking.ToString() );
				X.WriteElementString( "AutoFocus", m_AutoFocus.ToString() );
				X.WriteElementString( "SetCount", m_SetCount.ToString() );
				X.WriteElementString( "SetsCompleted", m_SetsCompleted.ToString() );

				// Do we have any active constraints?

				bool	NoConstraints = true;
				{
					// This first pass only decides whether to emit a Constraints element at all,
					// so no empty element is written.
					for ( int i = 0 ; i < ConstraintArray.Length ; i++ )
					{
						if ( Constraints[i].Active )
						{
							NoConstraints = false;
							break;
						}
					}
				}

				if ( NoConstraints == false )
				{
					X.WriteStartElement( "Constraints" );
					{
						for ( int i = 0 ; i < ConstraintArray.Length ; i++ )
						{
							Constraint C = Constraints[i];
							if ( C.Active == true )
							{
								X.WriteStartElement( C.Name );
								{
									for ( int j = 0 ; j < C.ParamName.Length ; j++ )
									{
										X.WriteStartElement( C.ParamName[j] );
										X.WriteAttributeString( "type", C.ParamTypeString[j] );
										// Each parameter carries its 1-based position so ImportXml
										// can put the value back in the right slot.
										X.WriteAttributeString( "column", (j+1).ToString() );
										switch ( C.ParamTypeString[j] )
										{
											// A True/False parameter is written as the text true
											// whatever its value; ImportXml likewise sets such
											// parameters to true without reading the text.
											case "True/False":
												X.WriteString( "true" );
												break;
											default:
												X.WriteString( C.ParamValue[j].ToString() );
												break;
										}
										X.WriteEndElement();
									}
								}
								X.WriteEndElement();
							}
						}
					}
					X.WriteEndElement();
				}

				// Images are queried from the database here, and each writes its own element
				// nested inside this Observation element.
				foreach ( Image I in Images )
					I.ExportXml( X );

			}
			X.WriteEndElement();
		}
		/// <summary>
		/// Expects the reader on an &lt;Observation&gt; start element and consumes through its end
		/// tag. Elements present overwrite fields, absent ones keep current values and unknown
		/// names are ignored. Each ImageSet becomes a new image as it is met, and the observation
		/// itself is saved at the end.
		/// </summary>
		public void ImportXml( XmlTextReader X )
		{
			if ( ( X.NodeType != XmlNodeType.Element )
				|| ( X.Name != "Observation" ) )
			{
				throw new Exception( "Import sync error - Node not <Observation>" );
			}

			while ( X.Read() )
			{
				if ( ( X.NodeType == XmlNodeType.EndElement )
					&& ( X.Name == "Observation" ) )
					break;

				if ( X.Name == "ImageSet" )
				{
					// The new image is created under this observation's ID before it reads its own
					// element.
					Image	I = m_DB.AddNewImage( m_ID );
					I.ImportXml( X );
				}
				else
				{

					string	Name = X.Name;
					if ( Name != "Constraints" )
					{
						// Simple elements are expected as start tag, text, end tag. The first Read
						// moves to the text and the second to the end tag, so the outer Read then
						// moves to the next sibling. An empty element such as <Name/> is one node
						// and gives an empty value.
						if ( X.IsEmptyElement == false && X.Read() == false )
							break;
						string	Data = X.IsEmptyElement ? "" : X.Value;
						if ( X.IsEmptyElement == false && X.Read() == false )
							break;
						switch ( Name )
						{
							case "Name":
								m_Name = Data;
								break;
							case "Type":
								m_Type = Data;
								break;
							case "Description":
								m_Description = Data;
								break;
							case "Sequence":
								// Parsing throws on malformed text, so a bad value aborts the
								// import before the final Update is reached.
								m_Sequence = Int16.Parse( Data );
								break;
							case "ImmediatelyAfterPrevious":
								m_ImmediatelyAfterPrevious = Boolean.Parse( Data );
								break;
							case "TimeFromPrevious":
								m_TimeFromPrevious = Int32.Parse( Data );
								break;
							case "TimingTolerance":
								m_TimingTolerance = Int32.Parse( Data );
								break;
							case "EstimatedTime":
								m_EstimatedTime = Int32.Parse( Data );
								break;
							case "EarliestTime":
								// A parsed date is marked valid; a date element absent from the
								// XML leaves its flag as it was.
								m_Earliest = DateTime.Parse( Data );
								m_EarliestValid = true;
								break;
							case "LatestTime":
								m_Latest = DateTime.Parse( Data );
								m_LatestValid = true;
								break;
							case "Status":
								m_Status = (StatusValue) Int16.Parse( Data );
								break;
							case "StartTime":
								m_StartTime = DateTime.Parse( Data );
								m_StartTimeValid = true;
								break;
							case "CompletionTime":
								m_CompletionTime = DateTime.Parse( Data );
								m_CompletionTimeValid = true;
								break;
							case "FailureReason":
								m_FailureReason = Data;
								break;
							case "RightAscension":
								m_RA = Double.Parse( Data );
								break;
							case "Declination":
								m_Dec = Double.Parse( Data );
								break;
							case "PositionAngle":
								m_PA = Double.Parse( Data );
								break;
							case "OrbitalElements":
								m_Elements = Data;
								break;
							case "Planet":
								m_Planet = Data;
								break;
							case "FlatField":
								m_FlatField = Boolean.Parse( Data );
								break;
							case "OrbitalTracking":
								m_OrbitalTracking = Boolean.Parse( Data );
								break;
							case "AutoFocus":
								m_AutoFocus = Boolean.Parse( Data );
								break;
							case "SetCount":
								m_SetCount = Int32.Parse( Data );
								break;
							case "SetsCompleted":
								m_SetsCompleted = Int32.Parse( Data );
								break;
						}
					}
					else
					{
						// An empty <Constraints/> has no children and no end tag, so it is
						// skipped.
						if ( X.IsEmptyElement == true )
							continue;

						while ( X.Read() )
						{
							if ( ( X.NodeType == XmlNodeType.EndElement )
								&& ( X.Name == Name ) )
								break;

							// Each child is named after a constraint and looked up by that name;
							// the number of parameter elements read for it is taken from
							// ParamName.
							Constraint	C = Constraints[X.Name];
							for ( int i = 0; i < C.ParamName.Length ; i++ )
							{
								if ( X.Read() == false )
									break;

								// The 1-based column attribute selects the slot, e.g. column 2
								// fills ParamValue[1].
								int	j = Int32.Parse( X.GetAttribute( "column" ) ) - 1;
								string	Type = X.GetAttribute( "type" );

								if ( X.IsEmptyElement == false && X.Read() == false )
									break;
								else
								{

									string	Data = X.IsEmptyElement ? "" : X.Value;

									if ( X.IsEmptyElement == false && X.Read() == false )
										break;
									else
									{

										switch ( Type )
										{
											case "True/False":
												C.ParamValue[j] = true;
												break;
											case "Sky":
												// Sky values are stored as integers; any other type
												// is converted to the parameter's declared type.
												C.ParamValue[j] = Int32.Parse( Data );
												break;
											default:
												C.ParamValue[j] = Convert.ChangeType( Data, C.ParamType[j] );
												break;
										}
									}
								}
							}

							// Moves onto the constraint's end tag, so the loop's next Read reaches
							// the following constraint or the closing Constraints tag.
							if ( X.Read() == false )
								break;
						}
					}
				}
			}

			// Saves everything read and marks the row dirty; this also writes the constraints and
			// fires the change event.
			Update( true );
		}
	}
}
