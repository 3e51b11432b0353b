/*
 * Runs SQL against one SQLite database file in two modes, chosen by the static flag s_bUseCommit.
 * By default each public call opens its own connection from GetSQLiteConnection, runs its SQL,
 * commits and closes, so every statement stands alone. Between StartCommit and either EndCommit or
 * DataRollBack, calls reuse one shared connection, command and transaction held in static fields,
 * and nothing is written until EndCommit commits it. The query methods catch exceptions thrown
 * while running SQL and report failure as -1 or null. ConnectionStringLocalDB must be set before
 * the first call.
 */
using System;
using System.Data;
using System.Data.SQLite;

using SQLiteManager.Utility;

namespace SQLiteManager.ComDB
{
	class SQLiteHelper
	{
		/// <summary>
		/// The value is placed after "Data Source=" in the connection string, so it holds the
		/// database file path. It is read on every new connection, so changing it redirects later
		/// calls.
		/// </summary>
		public static string ConnectionStringLocalDB = "";
		private SQLiteHelper() { }

		/// <summary>
		/// Pooling=true lets the provider reuse the many short-lived connections opened here.
		/// FailIfMissing=false makes Open create an empty database file when the path does not
		/// exist.
		/// </summary>
		private static SQLiteConnection GetSQLiteConnection()
		{
            return new SQLiteConnection(string.Format("Data Source={0 };Pooling=true;FailIfMissing=false", ConnectionStringLocalDB), true);
        }

        /// <summary>
        /// Returns the affected-row count reported by SQLite, or -1 when opening the connection or
        /// running the statement throws. In batch mode it defers to ExecuteNonQueryWithoutCommit,
        /// and the change waits for EndCommit.
        /// </summary>
        public static int ExecuteNonQuery(string strSql)
		{
			if (s_bUseCommit)
			{
				return ExecuteNonQueryWithoutCommit(strSql);
			}

            int nRet = 0;
            SQLiteConnection conn = SQLiteHelper.GetSQLiteConnection();
            try
            {
                if (null != conn)
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                    // Each statement gets its own transaction, committed before the connection
                    // closes. When ExecuteNonQuery throws, Commit is skipped and the catch closes
                    // the connection.
                    SQLiteTransaction sqlTrans = conn.BeginTransaction();
                    cmd.Transaction = sqlTrans;
                    nRet = cmd.ExecuteNonQuery();
                    sqlTrans.Commit();
                    conn.Close();
                }
            }
            catch
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                nRet = -1;
            }
            return nRet;
        }

        /// <summary>
        /// Returns the first column of the first row. A failure and a query with no rows both come
        /// back as null, so callers cannot tell them apart by the result.
        /// </summary>
        public static object ExecuteScalar(string strSql)
        {
            if (s_bUseCommit)
            {
                try
                {
                    // The shared command is reused by swapping its text, so this runs inside the
                    // open batch transaction and sees changes made earlier in the batch.
                    s_SqliteCmd.CommandText = strSql;
                    return s_SqliteCmd.ExecuteScalar();
                }
                catch
                {
                    return null;
                }
            }

            object o = null;
            SQLiteConnection conn = SQLiteHelper.GetSQLiteConnection();
            try
            {
                if (null != conn)
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                    SQLiteTransaction sqlTrans = conn.BeginTransaction();
                    cmd.Transaction = sqlTrans;
                    o = cmd.ExecuteScalar();
                    sqlTrans.Commit();
                    conn.Close();
                }
            }
            catch
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            return o;
        }
        /// <summary>
        /// Fills a new DataSet under the table name strTableName, or returns null on failure. The
        /// adapter opens the closed connection and closes it again after Fill, so no explicit Open
        /// is needed.
        /// </summary>
        public static DataSet ExecuteDataset(string strSql, string strTableName)
		{
			if (s_bUseCommit)
			{
				return ExecuteDatasetWithoutCommit(strSql, strTableName);
			}

            DataSet ds = null;
            SQLiteConnection conn = SQLiteHelper.GetSQLiteConnection();
            try
            {
                if (null != conn)
                {
                    ds = new DataSet();
                    using (SQLiteDataAdapter sqlDa = new SQLiteDataAdapter(strSql, conn))
                    {
                        sqlDa.Fill(ds, strTableName);
                    }
                }
            }
            catch
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                ds = null;
            }
            return ds;
        }

        /// <summary>
        /// Loads each named table whole with SELECT * into the caller's DataSet, under a DataTable
        /// of the same name. The result is 0 in every case; if one fill throws, the loop stops and
        /// the tables filled before it remain in dsSrcData.
        /// </summary>
        public static int ExecuteDataSet(ref DataSet dsSrcData, string[] arrTableName)
		{
			if (s_bUseCommit)
			{
				return ExecuteDataSetWithoutCommit(ref dsSrcData, arrTableName);
			}

            int nRet = 0;
            SQLiteConnection conn = SQLiteHelper.GetSQLiteConnection();
            try
            {
                if (null != conn)
                {
                    for (int i = 0; i < arrTableName.Length; i++)
                    {
                        string strTableName = arrTableName[i];
                        using (SQLiteDataAdapter sqlDa = new SQLiteDataAdapter("SELECT * FROM " + strTableName + ";", conn))
                        {
                            sqlDa.Fill(dsSrcData, strTableName);
                        }
                    }
                }
            }
            catch
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
            }
            return nRet;
        }

        public static int UpdateDataSet(string strUpdateCmd, string strInsertCmd, string strDelCmd, DataSet dataSet, string tableName, string[] arrColumn)
        {
            int nRet = 0;
            SQLiteConnection conn = SQLiteHelper.GetSQLiteConnection();
            try
            {
                if (null != conn)
                {
                    SQLiteCommand cmdUpdate = new SQLiteCommand(strUpdateCmd, conn);

                    SQLiteCommand cmdInsert = new SQLiteCommand(strInsertCmd, conn);

                    for (int i = 0; i < arrColumn.Length; i++)
                    {
                        string strColumn = arrColumn[i];
                        if (strColumn.Equals("ID"))
                        {
                            cmdUpdate.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                            // The insert @ID parameter is bound to the row's ID column.
                            cmdInsert.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                        }
                        else
                        {
                            cmdUpdate.Parameters.Add("@" + strColumn, DbType.String, 20, strColumn);

                            cmdInsert.Parameters.Add("@" + strColumn, DbType.String, 20, strColumn);
                        }
                    }

                    SQLiteCommand cmdDel = new SQLiteCommand(strDelCmd, conn);
                    cmdDel.Parameters.Add("@ID", DbType.Int32, 10, "ID");

                    nRet = UpdateDataset(cmdInsert, cmdDel, cmdUpdate, dataSet, tableName);
                }
            }
            catch
            {
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                }
                nRet = -1;
            }
            return nRet;
        }

        public static int UpdateDataSet(string strUpdateCmd, string strInsertCmd, string strDelCmd, DataSet dataSet, string tableName)
        {
            int nRet = 0;
            SQLiteConnection conn = null;
            if (s_bUseCommit)
            {
                conn = s_SqliteConn;
            }
            else
            {
                conn = GetSQLiteConnection();
            }

			try
			{
				if (null != conn)
				{
					// A missing table gives null here; reading its Columns then throws into the
					// catch, which returns -1.
					DataTable dt = dataSet.Tables[tableName];

					SQLiteCommand cmdUpdate = new SQLiteCommand(strUpdateCmd, conn);
					SQLiteCommand cmdInsert = new SQLiteCommand(strInsertCmd, conn);

					for (int i = 0; i < dt.Columns.Count; i++)
					{
						string strColumn = dt.Columns[i].ColumnName;
						if (strColumn.Equals("ID"))
						{
							cmdUpdate.Parameters.Add("@ID", DbType.Int32, 10, "ID");
						}
						else
						{
							cmdUpdate.Parameters.Add("@" + strColumn, DbType.String, 20, strColumn);

							cmdInsert.Parameters.Add("@" + strColumn, DbType.String, 20, strColumn);
						}
					}
					SQLiteCommand cmdDel = new SQLiteCommand(strDelCmd, conn);
					cmdDel.Parameters.Add("@ID", DbType.Int32, 10, "ID");

					nRet = UpdateDataset(cmdInsert,cmdDel, cmdUpdate, dataSet, tableName);

				}
			}
			catch
			{
				// In batch mode the shared connection stays open, so the pending transaction can
				// still be committed or rolled back.
				if (!s_bUseCommit && conn.State == System.Data.ConnectionState.Open)
				{
					conn.Close();
				}
				nRet = -1;
			}
            return nRet;
        }

        /// <summary>
        /// DbDataAdapter.Update sends each row to the command matching its RowState: Added rows to
        /// insertCommand, Modified rows to updateCommand and Deleted rows to deleteCommand. Returns
        /// 0 both on success and when an argument is missing, and -1 when Update throws. The
        /// affected-row count is discarded.
        /// </summary>
        public static int UpdateDataset(SQLiteCommand insertCommand, SQLiteCommand deleteCommand, SQLiteCommand updateCommand, DataSet dataSet, string tableName)
        {
            if (insertCommand == null) return 0;
            if (deleteCommand == null) return 0;
            if (updateCommand == null) return 0;
            if (tableName == null || tableName.Length == 0) return 0;

            int nRet = 0;
            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter())
                {
                    // Set the data adapter commands         
                    da.UpdateCommand = updateCommand;
                    da.InsertCommand = insertCommand;
                    da.DeleteCommand = deleteCommand;

                    int rowAffected = da.Update(dataSet, tableName);
                }
            }
            catch
            {
                nRet = -1;
            }
            return nRet;
        }

		/// <summary>
		/// Begins a batch. Any open shared connection is first closed without a commit, so its
		/// pending changes are lost. A new connection is then opened with one transaction and one
		/// reusable command, shared by the WithoutCommit methods and the batch branches until
		/// EndCommit or DataRollBack.
		/// </summary>
		public static int StartCommit()
		{
			if (s_SqliteConn != null && s_SqliteConn.State == ConnectionState.Open)
			{
				s_SqliteConn.Close();
			}

			s_bUseCommit = true;
			s_SqliteConn = GetSQLiteConnection();
			s_SqliteConn.Open();


			s_SqliteCmd = s_SqliteConn.CreateCommand();
			s_SqliteCmd.Connection = s_SqliteConn;
			s_SqliteTrans = s_SqliteConn.BeginTransaction();

			return 0;
		}

		/// <summary>
		/// Batch-mode state shared by every caller of this class. StartCommit sets all four
		/// together; EndCommit and DataRollBack turn the flag off and, when a transaction is open,
		/// release the other three.
		/// </summary>
		private static SQLiteConnection s_SqliteConn = null;
		private static SQLiteCommand s_SqliteCmd = null;
		private static SQLiteTransaction s_SqliteTrans = null;
		private static bool s_bUseCommit = false;

		/// <summary>
		/// Runs on the already open shared connection. The adapter leaves an open connection open,
		/// so the batch continues after the fill. Returns null on failure.
		/// </summary>
		private static DataSet ExecuteDatasetWithoutCommit(string strSql, string strTableName)
		{
			DataSet ds = null;
			try
			{
				ds = new DataSet();
				using (SQLiteDataAdapter sqlDa = new SQLiteDataAdapter(strSql, s_SqliteConn))
				{
					sqlDa.Fill(ds, strTableName);
				}
			}
			catch
			{
				ds = null;
			}
			return ds;
		}

		/// <summary>
		/// Batch counterpart of ExecuteDataSet: the result is 0 in every case, and a failing table
		/// stops the loop.
		/// </summary>
		private static int ExecuteDataSetWithoutCommit(ref DataSet dsSrcData, string[] arrTableName)
		{
			int nRet = 0;

			try
			{
				for (int i = 0; i < arrTableName.Length; i++)
				{
					string strTableName = arrTableName[i];
					using (SQLiteDataAdapter sqlDa = new SQLiteDataAdapter("SELECT * FROM " + strTableName + ";", s_SqliteConn))
					{
						sqlDa.Fill(dsSrcData, strTableName);
					}
				}

			}
			catch
			{
			}

			return nRet;
		}

		/// <summary>
		/// Reuses s_SqliteCmd by replacing its text. Earlier statements of the batch stay pending,
		/// and a failure here returns -1 without undoing them.
		/// </summary>
		private static int ExecuteNonQueryWithoutCommit(string strSql)
		{
			int nRet = 0;
			
            try
			{
				s_SqliteCmd.CommandText = strSql;
                nRet = s_SqliteCmd.ExecuteNonQuery();
			}
			catch
			{
                nRet = -1;
			}
			
            return nRet;
		}

        /// <summary>
        /// Unlike the other WithoutCommit methods, this one is public and does not check
        /// s_bUseCommit, so it relies on a batch being open. Fill without a name puts the rows in a
        /// table called "Table". Because the DataSet exists before Fill runs, a failure returns it
        /// empty or part-filled, not null.
        /// </summary>
        public static DataSet ExecuteQueryDatasetWithoutCommit(string strSql)
        {
            DataSet ds = null;
            try
            {
                ds = new DataSet();
                using (SQLiteDataAdapter sqlDa = new SQLiteDataAdapter(strSql, s_SqliteConn))
                {
                    sqlDa.Fill(ds);
                }
            }
            catch
            {
            }
            return ds;
        }

		/// <summary>
		/// Clears the flag first, so later calls go back to per-call connections even when there is
		/// nothing to commit. Every statement run since StartCommit is written by this single
		/// Commit; the connection is then closed and the shared objects released.
		/// </summary>
		public static int EndCommit()
		{
			s_bUseCommit = false;
			if (s_SqliteConn != null && s_SqliteConn.State == ConnectionState.Open && s_SqliteTrans != null)
			{
				s_SqliteTrans.Commit();

				s_SqliteConn.Close();
				s_SqliteConn = null;
				s_SqliteCmd = null;
				s_SqliteTrans = null;
			}

			return 0;
		}

		/// <summary>
		/// Same shape as EndCommit, except that Rollback discards every statement run since
		/// StartCommit.
		/// </summary>
		public static int DataRollBack()
		{
			s_bUseCommit = false;
			if (s_SqliteConn != null && s_SqliteConn.State == ConnectionState.Open && s_SqliteTrans != null)
			{
				s_SqliteTrans.Rollback();

				s_SqliteConn.Close();
				s_SqliteConn = null;
				s_SqliteCmd = null;
				s_SqliteTrans = null;
			}

			return 0;
		}
	}
}
