// Stand-in for the System.Data.OracleClient types that ShtatCSO uses: no Oracle server or
// client library can be had here, so each type hands on to Mono.Data.Sqlite.
using Mono.Data.Sqlite;

namespace System.Data.OracleClient
{
    public enum OracleType
    {
        NVarChar
    }

    /// <summary>
    /// Not disposable here, unlike the real OracleConnection, so it cannot be used in a using
    /// block.
    /// </summary>
    public class OracleConnection
    {
        internal readonly SqliteConnection Inner;

        public OracleConnection(string connectionString)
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
    }

    public class OracleParameter
    {
        public OracleType OracleType;
        public string ParameterName;
        public bool IsNullable;
        public object Value;
    }

    public class OracleParameterCollection
    {
        internal readonly Collections.Generic.List<OracleParameter> Items = new Collections.Generic.List<OracleParameter>();

        public OracleParameter Add(OracleParameter parameter)
        {
            Items.Add(parameter);
            return parameter;
        }
    }

    public class OracleCommand
    {
        public OracleConnection Connection;
        public int CommandTimeout;
        public string CommandText;
        public readonly OracleParameterCollection Parameters = new OracleParameterCollection();

        public OracleDataReader ExecuteReader()
        {
            SqliteCommand cmd = new SqliteCommand(CommandText, Connection.Inner);
            cmd.CommandTimeout = CommandTimeout;
            // OracleType and IsNullable are ignored here. System.Data.OracleClient binds each
            // parameter as its OracleType.
            foreach (OracleParameter p in Parameters.Items)
                cmd.Parameters.Add(new SqliteParameter(":" + p.ParameterName.TrimStart(':'), p.Value));
            return new OracleDataReader(cmd.ExecuteReader());
        }
    }

    public class OracleDataReader
    {
        private readonly SqliteDataReader inner;

        internal OracleDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public bool HasRows
        {
            get { return inner.HasRows; }
        }

        public object this[int i]
        {
            get { return inner[i]; }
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
}
