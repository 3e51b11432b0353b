/*
 * Wraps System.Data.SQLite for the manager class, in one of two modes chosen by the static
 * s_bUseCommit flag. Normally each call builds its own pooled connection from
 * ConnectionStringLocalDB, so each statement is committed on its own. StartCommit opens one shared
 * connection, command and transaction and sets the flag; ExecuteNonQuery, ExecuteDataset and
 * ExecuteDataSet then forward to their WithoutCommit forms on that connection until EndCommit
 * commits and clears it. UpdateDataSet builds parameterised commands and passes them to
 * UpdateDataset, which saves DataTable changes through a data adapter.
 */
using System;
using System.Data;
using System.Data.SQLite;

namespace NETSearch.DB.DBUtility
{
    /// <summary>
    /// Static members only; the private constructor keeps it from being instantiated.
    /// </summary>
    internal class SQLiteHelper
    {
        private SQLiteHelper()
        {
        }

        /// <summary>
        /// A data source such as a file path, placed into the Data Source slot by
        /// GetSQLiteConnection; being static, one value serves every caller.
        /// </summary>
        public static string ConnectionStringLocalDB = "";

        private static SQLiteConnection GetSQLiteConnection()
        {
            // Returns a new, unopened connection each time. FailIfMissing=false lets SQLite create
            // the database file if it does not exist yet.
            return new SQLiteConnection(string.Format("Data Source={0};Pooling=true;FailIfMissing=false", ConnectionStringLocalDB), true);
        }

        /// <summary>
        /// 执行插入、更新、删除操作
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(string strSql)
        {
            // In commit mode the statement joins the shared transaction and is committed later by
            // EndCommit.
            if (s_bUseCommit)
            {
                return ExecuteNonQueryWithoutCommit(strSql);
            }
            int iRes = 0;
            try
            {
                using (SQLiteConnection conn = GetSQLiteConnection())
                if (conn != null)
                {
                    conn.Open();
                    SQLiteCommand cmd = new SQLiteCommand(strSql, conn);
                    // Commit runs only after ExecuteNonQuery succeeds; if it throws, the catch
                    // returns -1 and the using block disposes the connection without a commit.
                    SQLiteTransaction tran = conn.BeginTransaction();
                    cmd.Transaction = tran;
                    iRes = cmd.ExecuteNonQuery();
                    tran.Commit();
                    conn.Close();
                }
            }
            catch 
            {
                iRes = (-1);
            }
            return iRes;
        }

        public static DataSet ExecuteDataset(string strSql, string strTableName)
        {
            if (s_bUseCommit)
            {
                return ExecuteDatasetWithoutCommit( strSql, strTableName);
            }
            DataSet objRS = null;
            try
            {
                SQLiteConnection conn = GetSQLiteConnection();
                if (conn != null)
                {
                    // Created before Fill, so a failed query returns an empty DataSet rather than
                    // null, and callers must check for the named table. Fill opens the closed
                    // connection itself and closes it again afterwards.
                    objRS = new DataSet();
                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter(strSql, conn))
                    {
                        sda.Fill(objRS, strTableName);
                    }
                }
            }
            catch 
            {
            }
            return objRS;
        }

        public static int ExecuteDataSet(ref DataSet dsSrcData, string[] arrTableName)
        {
            if (s_bUseCommit)
            {
                return ExecuteDataSetWithoutCommit( ref dsSrcData, arrTableName);
            }
            int iRes = 0;
            try
            {
                SQLiteConnection conn = GetSQLiteConnection();
                if (conn != null)
                {
                    // Each table is read with SELECT * into a DataTable of the same name; an
                    // exception stops the loop, and tables read before it stay in dsSrcData.
                    for (int i = 0; i < arrTableName.Length; i++)
                    {
                        string strTableName = arrTableName[i];
                        using (SQLiteDataAdapter sda = new SQLiteDataAdapter("SELECT * FROM " + strTableName + ";", conn))
                        {
                            sda.Fill(dsSrcData, strTableName);
                        }
                    }
                }
            }
            catch 
            {
            }
            return iRes;
        }

        public static int UpdateDataSet(string strUpdateCmd, string strInsertCmd, string strDelCmd, DataSet dataSet, string tableName, string[] arrColumn)
        {
            int iRes = 0;
            try
            {
                SQLiteConnection conn = GetSQLiteConnection();
                if (conn != null)
                {
                    SQLiteCommand update = new SQLiteCommand(strUpdateCmd, conn);
                    SQLiteCommand insert = new SQLiteCommand(strInsertCmd, conn);
                    for (int i = 0; i < arrColumn.Length; i++)
                    {
                        string strColName = arrColumn[i];
                        if (strColName.Equals("ID"))
                        {
                            update.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                        }
                        else
                        {
                            update.Parameters.Add("@" + strColName, DbType.String, 20, strColName);
                            insert.Parameters.Add("@" + strColName, DbType.String, 20, strColName);
                        }
                    }
                    SQLiteCommand del = new SQLiteCommand(strDelCmd, conn);
                    del.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                    iRes = UpdateDataset(insert, del, update, dataSet, tableName);
                }
            }
            catch 
            {
                iRes = -1;
            }
            return iRes;
        }

        /// <summary>
        /// Same binding as the overload above, but over every column of the DataSet's table instead
        /// of a given list.
        /// </summary>
        public static int UpdateDataSet(string strUpdateCmd, string strInsertCmd, string strDelCmd, DataSet dataSet, string tableName)
        {
            int iRes = 0;
            try
            {
                SQLiteConnection conn = GetSQLiteConnection();
                if (conn != null)
                {
                    DataTable dt = dataSet.Tables[tableName];
                    SQLiteCommand update = new SQLiteCommand(strUpdateCmd, conn);
                    SQLiteCommand insert = new SQLiteCommand(strInsertCmd, conn);
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string strColName = dt.Columns[i].ColumnName;
                        if (strColName.Equals("ID"))
                        {
                            update.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                        }
                        else
                        {
                            update.Parameters.Add("@" + strColName, DbType.String, 20, strColName);
                            insert.Parameters.Add("@" + strColName, DbType.String, 20, strColName);
                        }
                    }
                    SQLiteCommand del = new SQLiteCommand(strDelCmd, conn);
                    del.Parameters.Add("@ID", DbType.Int32, 10, "ID");
                    iRes = UpdateDataset(insert, del, update, dataSet, tableName);
                }
            }
            catch 
            {
                iRes = -1;
            }
            return iRes;
        }

        /// <summary>
        /// Saves one DataTable's pending changes: the adapter runs insertCommand for added rows,
        /// updateCommand for modified rows and deleteCommand for deleted rows, then accepts the
        /// changes so those rows count as unchanged. A null command or empty table name returns 0
        /// with nothing saved; -1 means Update threw.
        /// </summary>
        public static int UpdateDataset(SQLiteCommand insertCommand, SQLiteCommand deleteCommand, SQLiteCommand updateCommand, DataSet dataSet, string tableName)
        {
            if (insertCommand == null)
            {
                return 0;
            }
            if (deleteCommand == null)
            {
                return 0;
            }
            if (updateCommand == null)
            {
                return 0;
            }
            if (tableName == null || tableName.Length == 0)
            {
                return 0;
            }
            int iRes = 0;
            try
            {
                using (SQLiteDataAdapter da = new SQLiteDataAdapter())
                {
                    da.UpdateCommand = updateCommand;
                    da.InsertCommand = insertCommand;
                    da.DeleteCommand = deleteCommand;
                    da.Update(dataSet, tableName);
                }
            }
            catch 
            {
                iRes = -1;
            }
            return iRes;
        }

        /// <summary>
        /// Shared state for commit mode, set by StartCommit and reset by EndCommit: one open
        /// connection, one reused command and the transaction they work in.
        /// </summary>
        private static SQLiteConnection s_SqliteConn = null;
        private static SQLiteCommand s_SqliteCmd = null;
        private static SQLiteTransaction s_SqliteTrans = null;
        /// <summary>
        /// Checked at the top of the three query methods to route them to the shared connection.
        /// </summary>
        private static bool s_bUseCommit = false;
        public static int StartCommit()
        {
            // An earlier shared connection that is still open is closed here, not committed,
            // before a new one replaces it.
            if (s_SqliteConn != null && s_SqliteConn.State == ConnectionState.Open)
            {
                s_SqliteConn.Close();
            }
            s_bUseCommit = true;
            s_SqliteConn = GetSQLiteConnection();
            s_SqliteConn.Open();
            s_SqliteCmd = s_SqliteConn.CreateCommand();
            s_SqliteCmd.Connection = s_SqliteConn;
            // Stays open across calls until EndCommit commits it.
            s_SqliteTrans = s_SqliteConn.BeginTransaction();
            return 0;
        }

        /// <summary>
        /// Uses the shared connection, which is already open, so Fill leaves it open for the next
        /// call.
        /// </summary>
        private static DataSet ExecuteDatasetWithoutCommit(string strSql, string strTableName)
        {
            DataSet objRS = null;
            try
            {
                objRS = new DataSet();
                using (SQLiteDataAdapter sda = new SQLiteDataAdapter(strSql, s_SqliteConn))
                {
                    sda.Fill(objRS, strTableName);
                }
            }
            catch 
            {
            }
            return objRS;
        }

        private static int ExecuteDataSetWithoutCommit(ref DataSet dsSrcData, string[] arrTableName)
        {
            int iRes = 0;
            try
            {
                for (int i = 0; i < arrTableName.Length; i++)
                {
                    string strTableName = arrTableName[i];
                    using (SQLiteDataAdapter sda = new SQLiteDataAdapter("SELECT * FROM " + strTableName + ";", s_SqliteConn))
                    {
                        sda.Fill(dsSrcData, strTableName);
                    }
                }
            }
            catch 
            {
            }
            return iRes;
        }

        /// <summary>
        /// 执行插入、更新、删除操作
        /// </summary>
        /// <param name="strSql"></param>
        /// <returns></returns>
        private static int ExecuteNonQueryWithoutCommit(string strSql)
        {
            int iRes = 0;
            try
            {
                // The one shared command is reused, each call replacing its text, so statements
                // run one after another in the shared transaction.
                s_SqliteCmd.CommandText = strSql;
                iRes = s_SqliteCmd.ExecuteNonQuery();
            }
            catch 
            {
                iRes = (-1);
            }
            return iRes;
        }

        public static int EndCommit()
        {
            // Cleared first, so later calls go back to per-call connections even when there is
            // nothing to commit.
            s_bUseCommit = false;
            if (s_SqliteConn != null && s_SqliteConn.State == System.Data.ConnectionState.Open && s_SqliteTrans != null)
            {
                // Commit must come before Close, because everything run since StartCommit is held
                // in this open transaction.
                s_SqliteTrans.Commit();
                s_SqliteConn.Close();
                // Fields are reset so that a later StartCommit begins with fresh objects.
                s_SqliteConn = null;
                s_SqliteCmd = null;
                s_SqliteTrans = null;
            }
            return 0;
        }
    }
}
