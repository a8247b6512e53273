// Stand-in for the Jet (Access) OLE DB provider, which Mono does not implement.
// Compiled into Site.dll so that these types take the place of Mono's System.Data.OleDb;
// each hands its work on to Mono.Data.Sqlite over the same connection string.
using System.Data;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        public OleDbConnection(string connectionString)
        {
            Inner = new SqliteConnection(connectionString);
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public void Dispose()
        {
            Inner.Dispose();
        }

        // Jet's "select top N ... order by Rnd(x)" becomes SQLite's "select ... order by random() limit N".
        internal static string ToSqlite(string sql)
        {
            sql = Regex.Replace(sql, @"\bRnd\s*\([^)]*\)", "random()", RegexOptions.IgnoreCase);
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            return top.Success ? "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value : sql;
        }
    }

    public class OleDbParameterCollection
    {
        private readonly SqliteCommand command;

        internal OleDbParameterCollection(SqliteCommand command)
        {
            this.command = command;
        }

        // OLE DB binds by position to "?": the parameter is added without its name.
        public void AddWithValue(string parameterName, object value)
        {
            command.Parameters.Add(new SqliteParameter { Value = value });
        }
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand inner;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            inner = new SqliteCommand(OleDbConnection.ToSqlite(cmdText), connection.Inner);
            Parameters = new OleDbParameterCollection(inner);
        }

        public OleDbParameterCollection Parameters { get; private set; }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(inner.ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }
    }

    public class OleDbDataReader
    {
        private readonly SqliteDataReader inner;

        internal OleDbDataReader(SqliteDataReader inner)
        {
            this.inner = inner;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter inner;

        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            inner = new SqliteDataAdapter(OleDbConnection.ToSqlite(selectCommandText), selectConnection.Inner);
        }

        public int Fill(DataSet dataSet)
        {
            return inner.Fill(dataSet);
        }
    }
}
