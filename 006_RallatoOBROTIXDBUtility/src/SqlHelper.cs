/*
 * Each public call either opens a fresh connection from a connection string or uses the connection
 * of a given transaction. It then hands off to a private overload that builds the command with
 * PrepareCommand, runs it, and empties its parameter collection in a finally block; ExecuteScalar
 * does the same inline. DataSet and scalar results are complete before the connection is disposed,
 * so the reader is the only result still tied to an open connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace Rallato.OBROTIX.DBUtility
{
    /// <summary>
    /// Runs commands against SQL Server for the business layer. The forms that take no
    /// CommandType run a stored procedure. Null entries of a parameter array are skipped, a null
    /// Value goes as DBNull, and the parameters are detached after each run, so one array can
    /// serve several calls. A reader opened from a connection string closes its connection when
    /// it is closed.
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// Builds the command on the given connection and transaction. Only Input and InputOutput
        /// parameters with a null Value get DBNull, since a null Value makes SQL Server report the
        /// parameter as not supplied. Output and ReturnValue parameters are left for the server to
        /// fill.
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = new SqlCommand(commandText, connection, transaction);
            cmd.CommandType = commandType;
            if (commandParameters != null)
            {
                foreach (SqlParameter p in commandParameters)
                {
                    if (p == null)
                    {
                        continue;
                    }
                    if (p.Value == null && (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput))
                    {
                        p.Value = DBNull.Value;
                    }
                    // A SqlParameter can belong to only one command's collection at a time, which
                    // is why every runner clears Parameters afterwards.
                    cmd.Parameters.Add(p);
                }
            }
            return cmd;
        }

        public static int ExecuteNonQuery(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                // The count is read before the using block disposes the connection.
                return ExecuteNonQuery(conn, null, commandType, commandText, commandParameters);
            }
        }

        public static int ExecuteNonQuery(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // Runs on the transaction's own connection, which the caller opened and keeps; nothing
            // here commits or closes it.
            return ExecuteNonQuery(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        private static int ExecuteNonQuery(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = PrepareCommand(connection, transaction, commandType, commandText, commandParameters);
            try
            {
                return cmd.ExecuteNonQuery();
            }
            finally
            {
                // Detaching in finally frees the caller's parameter objects even when the command
                // throws, so a retry with the same array does not fail on adding them to a second
                // collection.
                cmd.Parameters.Clear();
            }
        }

        public static DataSet ExecuteDataset(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                return ExecuteDataset(conn, null, commandType, commandText, commandParameters);
            }
        }

        public static DataSet ExecuteDataset(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            return ExecuteDataset(transaction.Connection, transaction, commandType, commandText, commandParameters);
        }

        private static DataSet ExecuteDataset(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters)
        {
            SqlCommand cmd = PrepareCommand(connection, transaction, commandType, commandText, commandParameters);
            try
            {
                DataSet ds = new DataSet();
                // Fill leaves an already open connection open. The filled DataSet stays usable
                // after the connection-string overload disposes its connection, and each result
                // set becomes one table, Tables[0] first.
                new SqlDataAdapter(cmd).Fill(ds);
                return ds;
            }
            finally
            {
                cmd.Parameters.Clear();
            }
        }

        public static SqlDataReader ExecuteReader(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // No using here: the returned reader owns this connection through CloseConnection. If
            // opening or executing fails, the catch closes the connection before rethrowing, since
            // no reader exists to do so.
            SqlConnection conn = new SqlConnection(connectionString);
            try
            {
                conn.Open();
                return ExecuteReader(conn, null, commandType, commandText, commandParameters, CommandBehavior.CloseConnection);
            }
            catch
            {
                conn.Close();
                throw;
            }
        }

        public static SqlDataReader ExecuteReader(SqlTransaction transaction, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            // Default behavior leaves the transaction's connection open when the reader is closed.
            return ExecuteReader(transaction.Connection, transaction, commandType, commandText, commandParameters, CommandBehavior.Default);
        }

        /// <summary>Runs the stored procedure spName.</summary>
        public static SqlDataReader ExecuteReader(string connectionString, string spName, params SqlParameter[] commandParameters)
        {
            return ExecuteReader(connectionString, CommandType.StoredProcedure, spName, commandParameters);
        }

        private static SqlDataReader ExecuteReader(SqlConnection connection, SqlTransaction transaction, CommandType commandType, string commandText, SqlParameter[] commandParameters, CommandBehavior behavior)
        {
            SqlCommand cmd = PrepareCommand(connection, transaction, commandType, commandText, commandParameters);
            try
            {
                return cmd.ExecuteReader(behavior);
            }
            finally
            {
                // The parameters are detached as soon as ExecuteReader returns, while the caller
                // may still be reading rows.
                cmd.Parameters.Clear();
            }
        }

        public static object ExecuteScalar(string connectionString, CommandType commandType, string commandText, params SqlParameter[] commandParameters)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = PrepareCommand(conn, null, commandType, commandText, commandParameters);
                try
                {
                    // Returns the first column of the first row, or null when there is no row.
                    return cmd.ExecuteScalar();
                }
                finally
                {
                    cmd.Parameters.Clear();
                }
            }
        }

        /// <summary>Runs the stored procedure spName.</summary>
        public static object ExecuteScalar(string connectionString, string spName, params SqlParameter[] commandParameters)
        {
            return ExecuteScalar(connectionString, CommandType.StoredProcedure, spName, commandParameters);
        }
    }
}
