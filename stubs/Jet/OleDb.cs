// Stand-in for the Jet (Access) OLE DB provider, which Mono does not have: the System.Data.OleDb
// types and members that the data layer calls, compiled into Database.dll, doing the work in
// SQLite through Mono.Data.Sqlite. It accepts the Jet SQL the data layer writes, runs a saved
// query by name from the SavedQuery table of the database file, binds ? parameters by position,
// and gives values back as Jet types (no 64-bit integers).
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType { SmallInt = 2, Integer = 3, Single = 4, Date = 7, BSTR = 8, VarWChar = 202 }

	public sealed class OleDbConnection
	{
		private string m_Path;
		internal SqliteConnection Inner;

		public OleDbConnection(string ConnectionString)
		{
			foreach (string part in ConnectionString.Split(';'))
			{
				string[] kv = part.Split(new char[] { '=' }, 2);
				if (kv.Length == 2 && kv[0].Trim().ToLowerInvariant() == "data source")
					m_Path = kv[1].Trim().Replace('\\', Path.DirectorySeparatorChar);
			}
		}

		public ConnectionState State
		{
			get { return (Inner == null) ? ConnectionState.Closed : Inner.State; }
		}

		public void Open()
		{
			if (!File.Exists(m_Path))
				throw new FileNotFoundException("Could not find file '" + m_Path + "'.");
			Inner = new SqliteConnection("Data Source=" + m_Path);
			Inner.Open();
			using (SqliteCommand c = new SqliteCommand("PRAGMA foreign_keys = ON;", Inner))
				c.ExecuteNonQuery();
		}

		public void Close()
		{
			if (Inner != null)
				Inner.Close();
			Inner = null;
		}

		public OleDbTransaction BeginTransaction()
		{
			return new OleDbTransaction(Inner.BeginTransaction());
		}
	}

	public sealed class OleDbTransaction
	{
		internal SqliteTransaction Inner;

		internal OleDbTransaction(SqliteTransaction T)
		{
			Inner = T;
		}

		public void Commit()
		{
			Inner.Commit();
		}

		public void Rollback()
		{
			Inner.Rollback();
		}
	}

	public sealed class OleDbParameter
	{
		public string ParameterName;
		public OleDbType OleDbType;
		public object Value;
	}

	public sealed class OleDbParameterCollection : IEnumerable
	{
		private ArrayList m_List = new ArrayList();

		public OleDbParameter Add(string Name, OleDbType Type)
		{
			OleDbParameter p = new OleDbParameter();
			p.ParameterName = Name;
			p.OleDbType = Type;
			m_List.Add(p);
			return p;
		}

		public OleDbParameter AddWithValue(string Name, object Value)
		{
			OleDbParameter p = Add(Name, OleDbType.VarWChar);
			p.Value = Value;
			return p;
		}

		public OleDbParameter this[int Index]
		{
			get { return (OleDbParameter)m_List[Index]; }
		}

		public void Clear()
		{
			m_List.Clear();
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}

	public sealed class OleDbCommand
	{
		private OleDbParameterCollection m_Parameters = new OleDbParameterCollection();

		public OleDbConnection Connection;
		public OleDbTransaction Transaction;
		public CommandType CommandType = CommandType.Text;
		public string CommandText = "";

		public OleDbParameterCollection Parameters
		{
			get { return m_Parameters; }
		}

		// The SQLite command for the current text (or saved query), with the parameters in order.
		internal SqliteCommand Build()
		{
			SqliteConnection cnn = Connection.Inner;
			string sql = (CommandType == CommandType.StoredProcedure) ? SavedQuery(cnn, CommandText) : Jet.Translate(cnn, CommandText);
			SqliteCommand c = new SqliteCommand(sql, cnn);
			if (Transaction != null)
				c.Transaction = Transaction.Inner;
			foreach (OleDbParameter p in m_Parameters)
			{
				// Only each parameter's value reaches SQLite, bound by position as the real
				// provider also binds them; the stated OleDbType is dropped, whereas the real
				// OleDbCommand converts the value to that type.
				SqliteParameter sp = new SqliteParameter();
				// A null Value is sent here as DBNull, whereas the real provider fails with a "no
				// default value" error for a parameter whose Value is null.
				sp.Value = p.Value ?? DBNull.Value;
				c.Parameters.Add(sp);
			}
			return c;
		}

		private static string SavedQuery(SqliteConnection cnn, string Name)
		{
			using (SqliteCommand c = new SqliteCommand("SELECT SQL FROM SavedQuery WHERE Name = ?;", cnn))
			{
				c.Parameters.Add(new SqliteParameter(DbType.String, (object)Name));
				object sql = c.ExecuteScalar();
				if (sql == null)
					throw new InvalidOperationException("The database engine cannot find the input table or query '" + Name + "'.");
				return (string)sql;
			}
		}

		public OleDbDataReader ExecuteReader()
		{
			SqliteCommand c = Build();
			try
			{
				return new OleDbDataReader(c, c.ExecuteReader());
			}
			catch
			{
				c.Dispose();
				throw;
			}
		}

		public object ExecuteScalar()
		{
			using (SqliteCommand c = Build())
				return Jet.Value(c.ExecuteScalar());
		}

		public int ExecuteNonQuery()
		{
			using (SqliteCommand c = Build())
				return c.ExecuteNonQuery();
		}
	}

	public sealed class OleDbDataReader
	{
		private SqliteCommand m_Cmd;
		private SqliteDataReader m_Rdr;

		internal OleDbDataReader(SqliteCommand C, SqliteDataReader R)
		{
			m_Cmd = C;
			m_Rdr = R;
		}

		public bool HasRows { get { return m_Rdr.HasRows; } }
		public bool Read() { return m_Rdr.Read(); }

		public object GetValue(int i) { return Jet.Value(m_Rdr.GetValue(i)); }
		/// <summary>
		/// The typed getters convert with Convert, so a Single of 2.7 read by GetInt32 gives 3,
		/// whereas the real OleDbDataReader throws InvalidCastException unless the column already
		/// holds that type.
		/// </summary>
		public int GetInt32(int i) { return Convert.ToInt32(NotNull(i)); }
		public short GetInt16(int i) { return Convert.ToInt16(NotNull(i)); }
		public bool GetBoolean(int i) { return Convert.ToBoolean(NotNull(i)); }
		public double GetDouble(int i) { return Convert.ToDouble(NotNull(i)); }
		public float GetFloat(int i) { return Convert.ToSingle(NotNull(i)); }
		public string GetString(int i) { return (string)NotNull(i); }
		public DateTime GetDateTime(int i)
		{
			object v = NotNull(i);
			// Text is parsed here with the invariant culture, whereas the real GetDateTime accepts
			// only a stored date.
			return (v is string) ? DateTime.Parse((string)v, CultureInfo.InvariantCulture) : (DateTime)v;
		}

		private object NotNull(int i)
		{
			object v = GetValue(i);
			if (v == DBNull.Value)
				throw new InvalidCastException("Column " + i + " is null.");
			return v;
		}

		public void Close()
		{
			m_Rdr.Close();
			m_Cmd.Dispose();
		}
	}

	public sealed class OleDbDataAdapter
	{
		private SqliteDataAdapter m_Inner;
		internal bool Builder;

		public OleDbCommand SelectCommand;

		public int Fill(DataSet ds)
		{
			m_Inner = new SqliteDataAdapter(SelectCommand.Build());
			if (Builder)
				new SqliteCommandBuilder(m_Inner);
			return m_Inner.Fill(ds);
		}

		public int Update(DataSet ds)
		{
			return m_Inner.Update(ds);
		}
	}

	public sealed class OleDbCommandBuilder
	{
		public OleDbCommandBuilder(OleDbDataAdapter Adapter)
		{
			// The real OleDbCommandBuilder makes the update commands when Update runs. This one
			// only marks the adapter, and Fill then attaches a SQLite builder, so it takes effect
			// only if made before Fill.
			Adapter.Builder = true;
		}
	}

	// Jet SQL and values in SQLite terms.
	internal static class Jet
	{
		private const RegexOptions Opts = RegexOptions.IgnoreCase | RegexOptions.Singleline;

		// Jet has no 64-bit integers: whole numbers come back as Int32.
		internal static object Value(object v)
		{
			if (v is long)
				return Convert.ToInt32(v);
			return v;
		}

		internal static string Translate(SqliteConnection cnn, string sql)
		{
			// #MM/dd/yyyy HH:mm:ss# dates become ISO text, which SQLite compares and reads back
			sql = Regex.Replace(sql, @"#([^#]+)#", m => "'" + DateTime.ParseExact(m.Groups[1].Value.Trim(),
				new string[] { "MM/dd/yyyy HH:mm:ss", "MM/dd/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None)
				.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'");
			// "text" literals
			sql = Regex.Replace(sql, "\"([^\"]*)\"", m => "'" + m.Groups[1].Value.Replace("'", "''") + "'");
			// DELETE * FROM
			sql = Regex.Replace(sql, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", Opts);
			// SELECT TOP n ... becomes SELECT ... LIMIT n
			Match m2 = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*?)[\s;]*$", Opts);
			if (m2.Success)
				sql = "SELECT " + m2.Groups[2].Value + " LIMIT " + m2.Groups[1].Value + ";";
			// Jet's INTEGER is 32 bits
			sql = Regex.Replace(sql, @"^(\s*ALTER\s+TABLE\s+\w+\s+ADD\s+COLUMN\s+\w+\s+)INTEGER\b", "${1}INT", Opts);
			// SQLite takes a foreign key only in CREATE TABLE: the table is made again with it
			m2 = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+(CONSTRAINT\s+\w+\s+FOREIGN\s+KEY\b.*?)[\s;]*$", Opts);
			if (m2.Success)
			{
				string table = m2.Groups[1].Value;
				string create;
				using (SqliteCommand c = new SqliteCommand("SELECT sql FROM sqlite_master WHERE type = 'table' AND name = ?;", cnn))
				{
					c.Parameters.Add(new SqliteParameter(DbType.String, (object)table));
					create = (string)c.ExecuteScalar();
				}
				create = create.Substring(0, create.LastIndexOf(')')) + ", " + m2.Groups[2].Value + ")";
				sql = "ALTER TABLE " + table + " RENAME TO " + table + "_Old; " + create + "; INSERT INTO " + table
					+ " SELECT * FROM " + table + "_Old; DROP TABLE " + table + "_Old;";
			}
			return sql;
		}
	}

	// Creates a database file from the schema script that ships in Database.dll (SchedulerData.sql).
	public static class JetDatabase
	{
		public static void Create(string MdbPath)
		{
			string script;
			using (Stream s = typeof(JetDatabase).Assembly.GetManifestResourceStream("SchedulerData.sql"))
			using (StreamReader r = new StreamReader(s))
				script = r.ReadToEnd();
			SqliteConnection.CreateFile(MdbPath);
			using (SqliteConnection cnn = new SqliteConnection("Data Source=" + MdbPath))
			{
				cnn.Open();
				using (SqliteCommand c = new SqliteCommand(script, cnn))
					c.ExecuteNonQuery();
			}
		}
	}
}
