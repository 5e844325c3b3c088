using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;

namespace ALRINO.Scheduler
{
	/// <summary>
	/// User - an observer, the owner of projects (table User_)
	/// </summary>
	public class User
	{
		private Database m_DB = null;
		OleDbCommand m_CMD = null;

		// Database fields
		int m_ID;
		string m_Name;
		string m_Organization;
		string m_Email;

		bool m_Editing;

		/*===============================================================
		 * Constructors
		 */
		public User(OleDbDataReader D, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			_load(D);
		}// User()

		// Adds a new observer to the database
		public User(Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			_insert("New Observer");
		}// User()

		public User(int ID, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			m_ID = ID;
			Refresh();
		}// User()

		// The observer of that name, added if there is none
		public User(string Name, Database DB)
		{
			m_DB = DB;
			m_CMD = m_DB.Command;
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "SELECT * FROM User_ WHERE Name = ? ORDER BY ID;";
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = Name;
			OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);
			bool found = R.HasRows;
			if (found)
				_load(R);
			R.Close();
			m_CMD.Parameters.Clear();
			if (!found)
				_insert(Name);
		}// User()


		/*===============================================================
		 * Finalizer
		 */
		~User()
		{
			m_CMD = null;
			m_DB = null;
		}// User()


		/*===============================================================
		 * Update local data with database data
		 */
		public void _load(OleDbDataReader D)
		{
			m_ID			= D.GetInt32(0);
			m_Name			= D.GetString(1);
			m_Organization	= D.GetString(2);
			m_Email			= D.GetString(3);

			m_Editing		= false;
		}// _load()

		private void _insert(string Name)
		{
			m_CMD.CommandType = CommandType.Text;
			m_CMD.CommandText = "INSERT INTO User_ (Name) VALUES (?);";
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = Name;
			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();
			OleDbDataReader R = m_DB.GetNewRow("User_");
			_load(R);
			R.Close();
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.User, Database.ChangeTypeValue.Addition, m_ID));
		}// _insert()


		/*===============================================================
		 * Getters & Setters
		 */
		public int ID
		{
			get { return m_ID; }
			// No ID setter - must Create new record to set
		}
		public string Name
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		public string Organization
		{
			get { return m_Organization; }
			set { m_Organization = value; }
		}
		public string Email
		{
			get { return m_Email; }
			set { m_Email = value; }
		}
		public bool Editing
		{
			get { return m_Editing; }
			set { m_Editing = value; }
		}

		// Update - push local changes back to database
		public void Update()
		{
			m_CMD.CommandType = CommandType.Text;
			// Positional placeholders: the Parameters.Add calls below keep the order of the ? marks.
			m_CMD.CommandText = "UPDATE User_ SET Name = ?, Organization = ?, Email = ? WHERE ID = ?;";
			m_CMD.Parameters.Add("Name", OleDbType.VarWChar).Value = m_Name ?? "";
			m_CMD.Parameters.Add("Organization", OleDbType.VarWChar).Value = m_Organization ?? "";
			m_CMD.Parameters.Add("Email", OleDbType.VarWChar).Value = m_Email ?? "";
			m_CMD.Parameters.Add("ID", OleDbType.Integer).Value = m_ID;

			m_DB.SafeExecuteNonQuery(m_CMD);
			m_CMD.Parameters.Clear();

			m_Editing = false;

			// Broadcast that I changed
			m_DB.FireChangeEvent(new Database.ChangeEventArgs(Database.ObjectTypeValue.User, Database.ChangeTypeValue.Modification, ID));
		}// Update()


		// Refresh()
		public void Refresh()
		{
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectUserByID";
			m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_ID;

			OleDbDataReader R = m_DB.SafeReadOneRow(m_CMD);
			_load(R);
			R.Close();

			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
		}// Refresh()


		public void ExportXml(System.Xml.XmlTextWriter X)
		{
			X.WriteStartElement("User");
			X.WriteElementString("Name", m_Name);
			// Empty text fields are left out, as for Project.
			if (m_Organization != "")
				X.WriteElementString("Organization", m_Organization);
			if (m_Email != "")
				X.WriteElementString("Email", m_Email);

			// This user's projects, each exporting its plans
			m_CMD.CommandType = CommandType.StoredProcedure;
			m_CMD.CommandText = "SelectProjectsByUserID";
			m_CMD.Parameters.Add("UserID", OleDbType.Integer).Value = m_ID;
			ArrayList L = m_DB.SafeReadListProject(m_CMD);
			m_CMD.Parameters.Clear();
			m_CMD.CommandType = CommandType.Text;
			foreach (Project P in L)
				P.ExportXml(X);

			X.WriteEndElement();
		}// ExportXml()


		// Import expects:
		//   <User ...>
		// to have already been read before it's called, with this User current in the Database
		// -> leaves with reader at </User>
		public void ImportXml(System.Xml.XmlTextReader X)
		{
			if (X.NodeType != System.Xml.XmlNodeType.Element || X.Name != "User")
				throw new Exception("Import sync error - Node not <User>");

			while (X.Read())
			{
				// Check for end of user:
				if (X.NodeType == System.Xml.XmlNodeType.EndElement && X.Name == "User")
					break;

				// Check for Project node:
				if (X.Name == "Project")
				{
					Project P = m_DB.AddNewProject();
					P.ImportXml(X);
					continue;
				}

				// Other nodes:
				string Node = X.Name;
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

					case "Organization":
						m_Organization = V;
						break;

					case "Email":
						m_Email = V;
						break;
				}// switch node
			}// for all nodes

			// Send changes to database
			Update();

		}// ImportXml()

	}// class User
} // namespace ALRINO.Scheduler
