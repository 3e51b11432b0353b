/*
 * Builds SQL text from table names, column names and value arrays and passes it to SQLiteHelper.
 * Row-level insert, update, delete and select requests, and whole-DataSet fill and save requests,
 * all become database calls this way. SetDataBaseSource must run first, because every call reaches
 * the file path it stores in SQLiteHelper's static field. Literal values are sent as single-quoted
 * text after EscapeSqlValue doubles any embedded quote, while table and column names are inserted
 * as given. Exceptions are caught rather than thrown, so callers learn of failure from the result:
 * -1 for the row methods and null for the DataTable methods.
 */
using System;
using System.Data;
using NETSearch.DB.DBUtility;

namespace NETSearch.DB
{
    
    /// <summary>
    /// Holds no state of its own; every instance shares SQLiteHelper's static data source and
    /// commit mode, so setting the source through one instance changes it for all of them.
    /// </summary>
    internal class c_PipingLibSQLiteMgr
    {
        /// <summary>
        /// Stores a data source, such as a file path, rather than a whole connection string,
        /// because the helper inserts it into its own connection-string template; always returns 0.
        /// </summary>
        public int SetDataBaseSource(string strDBSource)
        {
            SQLiteHelper.ConnectionStringLocalDB = strDBSource;
            return 0;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside '...' in SQL, e.g. O'Neil becomes
        /// O''Neil; null becomes an empty string, so a null value is written as '' and not as NULL.
        /// </summary>
        private static string EscapeSqlValue(string strValue)
        {
            return strValue == null ? "" : strValue.Replace("'", "''");
        }

        /// <summary>
        /// 更新一行数据
        /// </summary>
        /// <param name="strTableName">要更新的表名</param>
        /// <param name="arrConditionColumn">要更新的条件列名组成的数组</param>
        /// <param name="arrConditionValue">要更新的条件列值组成的数组</param>
        /// <param name="arrColumnName">要更新列名组成的数组</param>
        /// <param name="arrRowValue">要更新的值组成的数组</param>
        /// <returns>返回更新的行数</returns>
        public int UpdateOneRowData(string strTableName, string[] arrConditionColumn, string[] arrConditionValue, string[] arrColumnName, string[] arrRowValue)
        {
            // Stays -1 if anything throws before the helper returns.
            int iResult = (-1);
            try
            {
                // With nothing to set, returns 0 without touching the database.
                if (arrRowValue.Length == 0)
                {
                    return 0;
                }
                // The SET list comes from parallel arrays, and arrRowValue[i] is read for each
                // column name, so it needs at least as many entries as arrColumnName or the index
                // error is caught and -1 returned. Example: columns {Name, Size}, values {a'b, 2},
                // condition ID=5 gives UPDATE T SET Name='a''b',Size='2' WHERE ID='5';
                string strSql = "UPDATE " + strTableName + " SET ";
                for (int i = 0; i < arrColumnName.Length; i++)
                {
                    // Only the last pair omits the trailing comma.
                    if (i == arrColumnName.Length - 1)
                    {
                        strSql = strSql + arrColumnName[i] + "='" + EscapeSqlValue(arrRowValue[i]) + "'";
                    }
                    else
                    {
                        strSql = strSql + arrColumnName[i] + "='" + EscapeSqlValue(arrRowValue[i]) + "',";
                    }
                }
                strSql = strSql + " WHERE ";
                // Conditions are compared as quoted text and joined with and, so a row must match
                // every pair. With an empty condition array the text ends in a bare WHERE, which
                // SQLite rejects, and -1 comes back.
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';";
                    }
                    else
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ";
                    }
                }
                // Affected row count from the helper, or -1 when it fails.
                iResult = SQLiteHelper.ExecuteNonQuery(strSql);
            }
            catch 
            {
            }
            return  iResult;
        }


        /// <summary>
        /// 删除一行或多行数据
        /// </summary>
        /// <param name="strTableName">要删除的表名</param>
        /// <param name="arrConditionColumn">要删除的条件列名组成的数组</param>
        /// <param name="arrConditionValue">要删除的条件列值组成的数组</param>
        /// <returns>返回成功删除的行数</returns>
        public int DeleteRowsData(string strTableName, string[] arrConditionColumn, string[] arrConditionValue)
        {
            int iResult = (-1);
            try
            {
                // Same condition builder as UpdateOneRowData. Example: {Type, Size} with {Pipe, 2}
                // gives DELETE FROM T WHERE Type='Pipe' and Size='2'; so only rows matching both
                // are removed.
                string strSql = "DELETE FROM " + strTableName + " WHERE ";
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';";
                    }
                    else
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ";
                    }
                }
                iResult = (SQLiteHelper.ExecuteNonQuery(strSql));
            }
            catch 
            {
            }
            return  iResult;
        }

        /// <summary>
        /// 单行数据插入
        /// </summary>
        /// <param name="strTableName">要插入的表名</param>
        /// <param name="arrColumnName">插入的列名组成的数组</param>
        /// <param name="arrRowValue">一行需要插入的字符串数组</param>
        /// <returns>插入的行数；-1 -- 失败</returns>
        public int InsertOneRowData(string strTableName, string[] arrColumnName, string[] arrRowValue)
        {
            int iResult = (-1);
            try
            {
                // An empty row inserts nothing and returns 0.
                if (arrRowValue.Length == 0)
                {
                    return 0;
                }
                // Table and column names are wrapped in square brackets, so names containing
                // spaces still work as SQLite identifiers. Example: table Pipe, columns {A, B},
                // values {x, y'z} gives INSERT INTO [Pipe]([A],[B]) VALUES('x','y''z').
                string strSql = "INSERT INTO [" + strTableName + "](";
                for (int i = 0; i < arrColumnName.Length; i++)
                {
                    if (i == arrColumnName.Length - 1)
                    {
                        strSql = strSql + "[" + arrColumnName[i] + "])";
                    }
                    else
                    {
                        strSql = strSql + "[" + arrColumnName[i] + "],";
                    }
                }
                // The list opens with a quote and each separator is ',', so every value, numbers
                // included, is sent as a quoted text literal; the value count must equal the
                // column count or SQLite rejects the statement.
                strSql = strSql + " VALUES('";
                for (int i = 0; i < arrRowValue.Length; i++)
                {
                    if (i == arrRowValue.Length - 1)
                    {
                        strSql = strSql + EscapeSqlValue(arrRowValue[i]) + "')";
                    }
                    else
                    {
                        strSql = strSql + EscapeSqlValue(arrRowValue[i]) + "','";
                    }
                }
                iResult = SQLiteHelper.ExecuteNonQuery(strSql);
            }
            catch 
            {
            }
            return  iResult;
        }

        /// <summary>
        /// 指定数据表数据查询
        /// </summary>
        /// <param name="strTableName">数据表名</param>
        /// <param name="arrConditionColumn">条件列组成的数组</param>
        /// <param name="arrConditionValue">条件列值组成的数组</param>
        /// <returns>满足条件的数据表（仅记录集）</returns>
        public DataTable GetTableData(string strTableName, string[] arrConditionColumn, string[] arrConditionValue)
        {
            // Stays null when the query or the table lookup fails.
            DataTable objRes = null;
            try
            {
                string strSql = "SELECT * FROM " + strTableName + " WHERE ";
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';";
                    }
                    else
                    {
                        strSql = strSql + arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ";
                    }
                }
                // The helper fills a DataTable named after strTableName, so the same name picks it
                // out; if the fill fails, the DataSet has no such table and the lookup yields
                // null.
                DataSet dataSet = SQLiteHelper.ExecuteDataset(strSql, strTableName);
                if (dataSet != null)
                {
                    objRes = dataSet.Tables[strTableName];
                }
            }
            catch 
            {
            }

            return objRes;
        }

        /// <summary>
        /// Unfiltered variant that reads every row of the table, with the name bracketed as in
        /// InsertOneRowData.
        /// </summary>
        public DataTable GetTableData(string strTableName)
        {
            DataTable objRes = null;
            try
            {
                DataSet dataSet = SQLiteHelper.ExecuteDataset("SELECT * FROM [" + strTableName + "];", strTableName);
                if (dataSet != null)
                {
                    objRes = dataSet.Tables[strTableName];
                }
            }
            catch 
            {
            }
            return objRes;
        }

        /// <summary>
        /// 检查数据库中指定表格是否存在
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <returns></returns>
        public bool IsTableExistInDataBase(string strTableName)
        {
            bool iResult = false;
            try
            {
                // Reads all table names from SQLite's catalog into a DataTable named sqlite_master
                // and then scans them.
                DataSet dataSet = SQLiteHelper.ExecuteDataset("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name;", "sqlite_master");
                if (dataSet == null)
                {
                    return false;
                }
                DataTable tableInfo = dataSet.Tables["sqlite_master"];
                if (tableInfo == null)
                {
                    return false;
                }
                for (int i = 0; i < tableInfo.Rows.Count; i++)
                {
                    // String.Equals is an ordinal, case-sensitive match, so pipe does not match a
                    // table named Pipe; the scan stops at the first hit.
                    if (tableInfo.Rows[i]["name"].ToString().Equals(strTableName))
                    {
                        iResult = true;
                        break;
                    }
                }
            }
            catch 
            {
            }
            return iResult;
        }

        /// <summary>
        /// 删除一张表
        /// </summary>
        /// <param name="strTableName">表名</param>
        /// <returns>返回成功删除的表格</returns>
        public int DropTable(string strTableName)
        {
            int iResult = 0;
            try
            {
                // Result is whatever the helper reports, with -1 on failure.
                iResult = SQLiteHelper.ExecuteNonQuery("DROP TABLE " + strTableName + ";");
            }
            catch 
            {
                iResult = (-1);
            }
            return  iResult;
        }

        /// <summary>
        /// 更新SQLite数据库
        /// </summary>
        /// <param name="dsSrcData">要更新的DataSet</param>
        /// <param name="arrTableName">数据集中要更新的表格</param>
        public int UpdateDataSet(DataSet dsSrcData, string[] arrTableName)
        {
            int iRes = (-1);
            try
            {
                int iTablesRes = 0;
                // Each listed table gets its own UPDATE, INSERT and DELETE text, with @name
                // placeholders for every column but ID, which appears only in the WHERE clauses.
                // SQLiteHelper binds those placeholders to the DataTable's columns and lets a data
                // adapter apply each changed row. Example: columns ID, Name, Size give UPDATE T
                // SET Name=@Name,Size=@Size WHERE ID=@ID; and INSERT INTO T (Name,Size)
                // VALUES(@Name,@Size);
                for (int i = 0; i < arrTableName.Length; i++)
                {
                    string strTableName = arrTableName[i];
                    string strUpdateCmd = "UPDATE " + strTableName + " SET ";
                    string strInsertCmd = "INSERT INTO " + strTableName + " (";
                    string strValues = " VALUES(";
                    string strDelCmd = "DELETE  FROM " + strTableName + " WHERE ID = @ID;";
                    // The table must already be in dsSrcData under this name, e.g. after
                    // FillDataSet; if it is missing, the null table throws and the outer catch
                    // returns -1.
                    DataTable dt = dsSrcData.Tables[strTableName];
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        string strColName = dt.Columns[j].ColumnName;
                        if (!strColName.Equals("ID"))
                        {
                            if (j == dt.Columns.Count - 1)
                            {
                                strUpdateCmd = strUpdateCmd + strColName + "=@" + strColName + " WHERE ID=@ID;";
                                strInsertCmd = strInsertCmd + strColName + ")";
                                strValues = strValues + "@" + strColName + ");";
                            }
                            else
                            {
                                strUpdateCmd = strUpdateCmd + strColName + "=@" + strColName + ",";
                                strInsertCmd = strInsertCmd + strColName + ",";
                                strValues = strValues + "@" + strColName + ",";
                            }
                        }
                    }
                    strInsertCmd = strInsertCmd + strValues;
                    // A failing table marks the whole result -1, but the loop still saves the
                    // remaining tables.
                    if (SQLiteHelper.UpdateDataSet(strUpdateCmd, strInsertCmd, strDelCmd, dsSrcData, strTableName) != 0)
                        iTablesRes = -1;
                }
                // 0 only when every table saved without error.
                iRes = iTablesRes;
            }
            catch 
            {
            }
            return  iRes;
        }

        /// <summary>
        /// 更新SQLite数据库
        /// </summary>
        /// <param name="dsSrcData">要更新的DataSet</param>
        /// <param name="strTableName">数据集中要更新的表格</param>
        /// <param name="arrColumn">要更新的列</param>
        public int UpdateDataSet(DataSet dsSrcData, string strTableName, string[] arrColumn)
        {
            int iRes = (-1);
            try
            {
                string strUpdateCmd = "UPDATE " + strTableName + " SET ";
                string strInsertCmd = "INSERT INTO " + strTableName + " (";
                string strValues = " VALUES(";
                string strDelCmd = "DELETE  FROM " + strTableName + " WHERE ID = @ID;";
                DataTable dt = dsSrcData.Tables[strTableName];
                // Columns come from arrColumn rather than from the DataTable, so only the listed
                // columns are written. The same array goes to the helper, so it creates parameters
                // for exactly the placeholders built here.
                for (int j = 0; j < arrColumn.Length; j++)
                {
                    string strColName = arrColumn[j];
                    if (!strColName.Equals("ID"))
                    {
                        if (j == arrColumn.Length - 1)
                        {
                            strUpdateCmd = strUpdateCmd + strColName + "=@" + strColName + " WHERE ID=@ID;";
                            strInsertCmd = strInsertCmd + strColName + ")";
                            strValues = strValues + "@" + strColName + ");";
                        }
                        else
                        {
                            strUpdateCmd = strUpdateCmd + strColName + "=@" + strColName + ",";
                            strInsertCmd = strInsertCmd + strColName + ",";
                            strValues = strValues + "@" + strColName + ",";
                        }
                    }
                }
                strInsertCmd = strInsertCmd + strValues;
                iRes = SQLiteHelper.UpdateDataSet(strUpdateCmd, strInsertCmd, strDelCmd, dsSrcData, strTableName, arrColumn);
            }
            catch 
            {
            }
            return  iRes;
        }

        /// <summary>
        /// 数据填充
        /// </summary>
        /// <param name="dsSrcData">要填充数据的数据集</param>
        /// <param name="arrTableName">要填充的表</param>
        public int FillDataSet(ref DataSet dsSrcData, string[] arrTableName)
        {
            int iRes = 0;
            try
            {
                // ref lets the helper add tables to the caller's DataSet; each name is read with
                // SELECT * into a table of the same name, which is the name UpdateDataSet later
                // looks up.
                iRes = SQLiteHelper.ExecuteDataSet(ref dsSrcData, arrTableName);
            }
            catch 
            {
                iRes = (-1);
            }
            return  iRes;
        }
        public int StartCommit()
        {
            // Switches the helper to one shared connection and an open transaction; until
            // EndCommit, the row methods and fills in this class run inside it.
            SQLiteHelper.StartCommit();
            return 0;
        }

        public int EndCommit()
        {
            // Commits the shared transaction and returns the helper to one connection per call.
            SQLiteHelper.EndCommit();
            return 0;
        }
    }
}
