using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// Project - a scheduler project
	/// </summary>
	public class Project
	{
		/// <summary>
		/// The Database is held for the lifetime of this object and released in the finalizer.
		/// </summary>
		private Database m_DB = null;			// because finalizers are run in unknown order
		OleDbCommand m_CMD = null;

		// Database fields
		int m_ID;
		int m_UserID;
		string m_Name;
		string m_Description;
		string m_ContactName;
		string m_ContactEmail;
		string m_ContactOrganization;
		string m_Observers;
		string m_ExternalID;
		bool m_Disabled;

		bool m_Editing;
	
		/*===============================================================
		 * Constructor
		 */
		public Project(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			_load(D);
		}// Project()


		/*===============================================================
		 * Finalizer
		 */
		~Project()
		{
			m_CMD = null;
			m_DB = null;
		}// Project()


		/*===============================================================
		 * Update local data with database data
		 */
		public void _load(OleDbDataReader D)
		{
			// Column order must match the rows returned by the project queries: ID at 0 through
			// Disabled at 9.
			m_ID					= D.GetInt32(0);
			m_UserID				= D.GetInt32(1);
			m_Name					= D.GetString(2);
			m_Description			= D.GetString(3);
			m_ContactName			= D.GetString(4);
			m_ContactEmail			= D.GetString(5);
			m_ContactOrganization	= D.GetString(6);
			m_Observers				= D.GetString(7);
			m_ExternalID			= D.GetString(8);
			m_Disabled				= D.GetBoolean(9);

			m_Editing				= false;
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
			// No ID setter - must Create new record to set
		}
		public int UserID
		{
			get
			{
				return m_UserID;
			}
			// No UserID setter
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
		public string ContactName
		{
			get
			{
				return m_ContactName;
			}
			set
			{
				m_ContactName = value;
			}
		}
		public string ContactEmail
		{
			get
			{
				return m_ContactEmail;
			}
			set
			{
				m_ContactEmail = value;
			}
		}
		public string ContactOrganization
		{
			get
			{
				return m_ContactOrganization;
			}
			set
			{
				m_ContactOrganization = value;
			}
		}
		public string Observers
		{
			get
			{
				return m_Observers;
			}
			set
			{
				m_Observers = value;
			}
		}
		public string ExternalID
		{
			get
			{
				return m_ExternalID;
			}
			set
			{
				m_ExternalID = value;
			}
		}
		public bool Disabled
		{
			get
			{
				return m_Disabled;
			}
			set
			{
				m_Disabled = value;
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

		/*===============================================================
		 * GetPlans - get ArrayList of Plan objects that belong to this Project
		 */
		public ArrayList Plans
		{
			get
			{
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectPlansByProjectID";
				m_CMD.Parameters.Add("ProjID", OleDbType.Integer).Value = m_ID;
				ArrayList L = m_DB.SafeReadListPlan(m_CMD);
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				return L;
			}// Plans()get
		}// Plans()getset


		/*===============================================================
		 * GetUser - get the User who owns this Project
		 */
		public User User
		{
			get
			{
				// Create and fill the SQL Command:
				m_CMD.CommandType = CommandType.StoredProcedure;
				m_CMD.CommandText = "SelectUserByID";
				m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_UserID;

				// Execute the command and get a reader
                OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);

				// Create a new User instance
				User Result = new User(R, m_DB);

				// Clean up
				R.Close();
				m_CMD.Parameters.Clear();
				m_CMD.CommandType = CommandType.Text;

				// Return the instance to the caller
				return Result;
			}// User()get
		}// User()getset


		// Update - push local changes back to database
		public void Update()
		{
			m_CMD.CommandType = CommandType.Text;
			// OLE DB placeholders are positional, so the seven Parameters.Add calls below must
			// stay in the same order as the ? marks.
			m_CMD.CommandText = "UPDATE Project SET "
				+"Name = ?"
				+", Description = ?"
				+", ContactName = ?"
				+", ContactEmail = ?"
				+", ContactOrganization = ?"
				+", Observers = ?"
				+", ExternalID = ?"
				+", Disabled = "+m_Disabled
				+" WHERE ID="+m_ID+";";
			// Null text fields are stored as empty strings.
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = m_Name ?? "";
			m_CMD.Parameters.Add("Description", OleDbType.VarWChar).Value = m_Description ?? "";
			m_CMD.Parameters.Add("ContactName", OleDbType.VarWChar).Value = m_ContactName ?? "";
			m_CMD.Parameters.Add("ContactEmail", OleDbType.VarWChar).Value = m_ContactEmail ?? "";
			m_CMD.Parameters.Add("ContactOrganization", OleDbType.VarWChar).Value = m_ContactOrganization ?? "";
			m_CMD.Parameters.Add("Observers", OleDbType.VarWChar).Value = m_Observers ?? "";
			m_CMD.Parameters.Add("ExternalID", OleDbType.VarWChar).Value = m_ExternalID ?? "";

			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			m_Editing = false;

			// Broadcast that I changed
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.Project, Database.ChangeTypeValue.Modification, ID));
		}// Update()


		// Refresh()
		public void Refresh()
		{
			// Create and fill the SQL Command:
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectProjectByID";
			m_CMD.Parameters.Add("ProjectID", OleDbType.Integer).Value = m_ID;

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


		public void ExportXml(System.Xml.XmlTextWriter X)
		{
			X.WriteStartElement("Project");
			X.WriteElementString("Name", m_Name);
			// Empty text fields are left out of the export; on import a missing element keeps
			// whatever value the target record already has.
			if (m_Description != "")
				X.WriteElementString("Description", m_Description);
			if (m_ContactName != "")
				X.WriteElementString("ContactName", m_ContactName);
			if (m_ContactEmail != "")
				X.WriteElementString("ContactEmail", m_ContactEmail);
			if (m_ContactOrganization != "")
				X.WriteElementString("ContactOrganization", m_ContactOrganization);
			if (m_Observers != "")
				X.WriteElementString("Observers", m_Observers);
			if (m_ExternalID != "")
				X.WriteElementString("ExternalID", m_ExternalID);
			X.WriteElementString("Disabled", m_Disabled.ToString());

			// Each plan exports its own observations, so the output nests Project, then Plan, then
			// Observation.
			foreach (Plan P in this.Plans)
				P.ExportXml(X);

			X.WriteEndElement();
		}// ExportXml()


		// Import expects:
		//   <Project ...>
		// to have already been read before it's called
		// -> leaves with reader at </Project>
		public void ImportXml(System.Xml.XmlTextReader X)
		{
			if (X.NodeType != System.Xml.XmlNodeType.Element || X.Name != "Project")
				throw new Exception("Import sync error - Node not <Project>");

			while (X.Read())
			{
				// Check for end of project:
				if (X.NodeType == System.Xml.XmlNodeType.EndElement && X.Name == "Project")
					break;

				// Check for Plan node:
				if (X.Name == "Plan")
				{
					// A new Plan record is created before its XML is read; Plan.ImportXml saves it
					// with Update(true) when it reaches </Plan>.
					Plan P = m_DB.AddNewPlan(this.ID);
					P.ImportXml(X);
					continue;
				}

				// Other nodes:
				string Node = X.Name;
				// Field elements must be simple start, text, end triples, or an empty element,
				// which gives an empty value.
				if (!X.IsEmptyElement && !X.Read())
					break;

				string V = X.IsEmptyElement ? "" : X.Value;
				if (!X.IsEmptyElement && !X.Read())
					break;

				switch (Node)
				{
					case "Name":
						m_Name = V;
						break;

					case "Description":
						m_Description = V;
						break;

					case "ContactName":
						m_ContactName = V;
						break;

					case "ContactEmail":
						m_ContactEmail = V;
						break;

					case "ContactOrganization":
						m_ContactOrganization = V;
						break;

					case "Observers":
						m_Observers = V;
						break;

					case "ExternalID":
						m_ExternalID = V;
						break;

					case "Disabled":
						m_Disabled = bool.Parse(V);
						break;

				}// switch node
			}// for all nodes

			// Send changes to database
			Update();

		}// ImportXml()


	}// class Project
} // namespace ALRINO
