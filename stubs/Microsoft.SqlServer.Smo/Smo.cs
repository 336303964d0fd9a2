// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Smo.Server and
// Microsoft.SqlServer.Management.Common.ServerConnection). The NuGet package that is served here is built on
// Microsoft.Data.SqlClient, which takes no System.Data.SqlClient connection and does not run under Mono on Linux.
// This one does what the code asks of SMO: it runs a T-SQL script, split into batches at its GO lines, over the
// System.Data.SqlClient connection it was given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.SqlServer.Management.Common
{
    /// <summary>A connection that runs whole scripts, GO separators included.</summary>
    public class ServerConnection
    {
        private static readonly Regex GoLine = new Regex(@"^\s*GO(?:\s+(\d+))?\s*(?:--.*)?$",
            RegexOptions.IgnoreCase | RegexOptions.Multiline);

        public ServerConnection(SqlConnection sqlConnection)
        {
            if (sqlConnection == null) throw new ArgumentNullException("sqlConnection");
            SqlConnectionObject = sqlConnection;
            StatementTimeout = 600;
        }

        public SqlConnection SqlConnectionObject { get; private set; }

        /// <summary>Seconds each batch may run.</summary>
        public int StatementTimeout { get; set; }

        /// <summary>Runs the script batch by batch and returns the rows the batches affected.</summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            if (sqlCommand == null) throw new ArgumentNullException("sqlCommand");
            bool opened = false;
            if (SqlConnectionObject.State != ConnectionState.Open)
            {
                SqlConnectionObject.Open();
                opened = true;
            }
            try
            {
                int total = 0;
                foreach (string batch in SplitBatches(sqlCommand))
                {
                    using (SqlCommand cmd = SqlConnectionObject.CreateCommand())
                    {
                        cmd.CommandText = batch;
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandTimeout = StatementTimeout;
                        int n = cmd.ExecuteNonQuery();
                        if (n > 0) total += n;
                    }
                }
                return total;
            }
            finally
            {
                if (opened) SqlConnectionObject.Close();
            }
        }

        /// <summary>The script's batches: the text between GO lines ("GO n" repeats a batch n times).</summary>
        internal static IEnumerable<string> SplitBatches(string script)
        {
            List<string> batches = new List<string>();
            int start = 0;
            foreach (Match m in GoLine.Matches(script))
            {
                AddBatch(batches, script.Substring(start, m.Index - start), m.Groups[1].Success ? int.Parse(m.Groups[1].Value) : 1);
                start = m.Index + m.Length;
            }
            AddBatch(batches, script.Substring(start), 1);
            return batches;
        }

        private static void AddBatch(List<string> batches, string batch, int count)
        {
            if (batch.Trim().Length == 0) return;
            for (int i = 0; i < count; i++) batches.Add(batch);
        }
    }
}

namespace Microsoft.SqlServer.Management.Smo
{
    using Microsoft.SqlServer.Management.Common;

    /// <summary>A SQL Server instance reached through a ServerConnection.</summary>
    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            if (serverConnection == null) throw new ArgumentNullException("serverConnection");
            ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; private set; }
    }
}
