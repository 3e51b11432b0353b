/*
 * Exposes a SQLite-backed library of piping components and route specifications through a
 * COM-visible class, turning each call into SQL text or a call into the XmlUtility,
 * UtilityFunction and SQLiteHelper classes. A caller first points the shared static connection in
 * SQLiteHelper at a database file, through SetDataBaseSource or IsComponentTypeTableExist; every
 * later query runs against that file. Most methods catch every exception and report the outcome as
 * an integer code, usually 0 for success and -1 or -100 for failure, while the out parameters keep
 * the defaults set before the call. GetTableRowsAndColumnsCount fills a cached DataSet, and
 * GetTableOneRowData reads rows back from it, so the two must be called in that order. Returned
 * tables that contain a Size1 column have it rebuilt as a string column before they reach the
 * caller.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using SQLiteManager.ComDB;
using SQLiteManager.Utility;
// the SQLiteManager
namespace SQLiteManager
{
    /// <summary>
    /// The fixed Guid gives the class a stable COM class identity, so COM clients bind to this
    /// identifier rather than to a generated one.
    /// </summary>
    [Guid("DFFEC8D4-2665-4F0D-891C-8E2F554ABC28")]
    public class c_PipingLibSQLiteMgr : IPipingLibSQLiteMgr 
    {
        /// <summary>
        /// Holds the result of the last GetTableRowsAndColumnsCount call so that GetTableOneRowData
        /// can read it row by row later; one instance keeps one cached result at a time.
        /// </summary>
        private DataSet m_dsData = null; //use for the method GetTableData;
        /// <summary>
        /// Smallest row count of Component_Type that IsComponentTypeTableExist accepts; a table
        /// with fewer rows is dropped there.
        /// </summary>
        private const int CURRENTCOMPONENTTYPECOUNT = 26;
        /// <summary>
        /// Smallest row count of Component_SubType that IsComponentTypeTableExist accepts, checked
        /// together with an IsUserAdded column.
        /// </summary>
        private const int CURRENTCOMPONENTSUBTYPECOUNT = 46;

        /*----------------------------------------------------------------
         * doubles the single quotes of a value written into a quoted sql literal
        */
        private static string EscapeSqlValue(string strValue)
        {
            // A single quote becomes two, so the value cannot close the surrounding literal early:
            // "it's" becomes "it''s". A null input stays null, and C# string concatenation then
            // writes it as nothing, which gives the empty literal ''.
            return strValue == null ? null : strValue.Replace("'", "''");
        }

        /*----------------------------------------------------------------
        * set the data base source which is used by the other methods;
        */ 
        public int SetDataBaseSource(string strDBSource)
        {
            // The path is stored on a static member of SQLiteHelper, so it applies to every
            // instance of this class and to every method that runs afterwards, not only to this
            // object.
            try
            {
                SQLiteHelper.ConnectionStringLocalDB = strDBSource;
            }
            catch (System.Exception)
            {
                // -1 is returned only when the property setter itself throws; the path is not
                // opened or checked here.
                return -1;
            }

            return 0;
        }

        /*----------------------------------------------------------------
         * Get all the tables name in the current data base;
        */ 
        public int GetDataBaseAllTableNames([MarshalAs(UnmanagedType.LPArray)] out string[] arrTableName)
        {
            // Starts as failure, so each early return and the catch path report -1, while the out
            // array stays null.
            int iSuccess = -1;
            arrTableName = null;
            try
            {
                // sqlite_master lists every schema object, and the filter keeps only real tables,
                // leaving out indexes, views and triggers; ORDER BY makes the returned array
                // alphabetical.
                DataSet dsTableNames = SQLiteHelper.ExecuteDataset("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name;", "sqlite_master");
                if (dsTableNames == null)
                    return iSuccess;
                // The helper is asked to load the rows under the name "sqlite_master", so the
                // table is looked up by that same name.
                DataTable dataTableTableNames = dsTableNames.Tables["sqlite_master"];
                if (dataTableTableNames == null)
                    return iSuccess;
                List<string> listTableName = new List<string>();
                for (int iTableIndex = 0; iTableIndex < dataTableTableNames.Rows.Count; iTableIndex++)
                {

                    string strTableName = dataTableTableNames.Rows[iTableIndex]["name"].ToString();

                    listTableName.Add(strTableName);
                }
                // An empty database gives an empty array and a result of 0, which differs from the
                // null array of the failure path.
                arrTableName = listTableName.ToArray();
                iSuccess = 0;
            }
            catch
            {
                iSuccess = -1;
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         * Determine if the spec table exist 
        */
        public bool IsTableExistInDataBase(string strTableName)
        {
            // A failed check is reported the same way as a missing table, because the catch leaves
            // this at false.
            bool bExist = false;
            try
            {
                bExist = UtilityFunction.IsTableExistInDataBase(strTableName);
            }
            catch
            {

            }
            return bExist;
        }
        /*----------------------------------------------------------------
        * the method is used to read the xml file, create the data base tables and fill the initialize data for the data base  
         * params :strDBPath , the target data base path
        */ 
        public int CreateDataBaseFromXmlFile(XmlDocument xmlDoc,string strDBPath)
        {
            // On success this is whatever XmlUtility.CreateDBFromXml reports; -100 is used only
            // when that call throws, so callers can tell the two apart.
            int iSuccess = 0;
            
            try
            {
                XmlUtility xmlUtility = new XmlUtility();

                iSuccess = xmlUtility.CreateDBFromXml(xmlDoc, strDBPath);
            }
            catch
            {
                // The failure is written to the debug output only; the caller sees only the -100
                // code.
                System.Diagnostics.Debug.WriteLine("Failed to create DB from Xml");
                iSuccess = -100;
            }
           
            return iSuccess;
        }
        /*----------------------------------------------------------------
       * the method is called when the db exists but it has old data for Route Properties tables  
        * params :strDBPath , the target data base path
       */
        public int CreateRoutePropertiesTables(XmlDocument xmlDoc, string strDBPath)
        {
            // Same pattern as CreateDataBaseFromXmlFile: the XmlUtility result is passed through,
            // and -100 stands for an exception.
            int iSuccess = 0;

            try
            {
                XmlUtility xmlUtility = new XmlUtility();

                // Only the route property tables described in the XML are created, in the file at
                // strDBPath, rather than the whole database.
                iSuccess = xmlUtility.CreateRoutePropertiesTablesFromXml(xmlDoc, strDBPath);
            }
            catch
            {

                iSuccess = -100;
            }

            return iSuccess;
        }
        /*----------------------------------------------------------------
       * the method is called when the db exists but doesnt have all tables 
        * params :xmlDoc 
       */
        public int CreateUnExistDataBaseTable(XmlDocument xmlDoc)
        {
            // Passes through the XmlUtility code, or -100 when the call throws.
            int iSuccess = 0;

            try
            {
                XmlUtility xmlUtility = new XmlUtility();

                // Works on the database behind the current static connection, because no path is
                // passed.
                iSuccess = xmlUtility.CreateUnExistDataBaseTable(xmlDoc);
            }
            catch
            {

                iSuccess = -100;
            }

            return iSuccess;
        }
        /*----------------------------------------------------------------
        * create a new table to the current database 
        * params:strTableName  the new table name
         * params ColumnName   the first string is the id; the other is the target columns;use for the table header 
        */
         public int CreateTable(string strTableName,[MarshalAs(UnmanagedType.LPArray)] string[] ColumnNames)
        {
            // Holds the helper's result on success and -1 if building or running the statement
            // throws, for example when ColumnNames is null.
            int iSuccess = 0;
            try
            {
                // The table name and column names go into the SQL text as given, so each must
                // already be a valid SQLite identifier.
                string strSQL = "CREATE TABLE " + strTableName + "(";
                // Every column gets the TEXT type, and the last one also closes the list: ("Pipe",
                // ["ID","Name"]) gives "CREATE TABLE Pipe(ID TEXT,Name TEXT);".
                for (int i = 0; i < ColumnNames.Length; i++)
                {
                    if (i == ColumnNames.Length - 1)
                        strSQL += (ColumnNames[i] + " TEXT);");
                    else
                        strSQL += (ColumnNames[i] + " TEXT,");
                }
                iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
            }
            catch
            {
                iSuccess = -1;
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         * delete a table in the current database 
         * params:strTableName  the table name
         */
        public int DropTable(string strTableName)
        {
            int iSuccess = 0;
            try
            {
                // The actual DROP is done by UtilityFunction; here an exception only becomes -1.
                iSuccess = UtilityFunction.DropTable(strTableName);
            }
            catch 
            {
                iSuccess = -1;
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         * Insert table columns to the specified table
         * params:strTableName  the table name; newColumnNames: the Column add to the table Name
         */
        public int InsertColumns(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] newColumnNames)
        {
            // Stays -1 when the table cannot be read or any step throws, since the catch block
            // does not change it.
            int iSuccess = -1;
            try
            {
                // An empty column list returns success at once, without reading or rebuilding the
                // table.
                if (newColumnNames.Length == 0)
                    return 0;
                // Every row is loaded only to learn the table's current column names from the
                // resulting DataTable.
                string strSQL = "SELECT * FROM " + strTableName;
                DataSet ds = SQLiteHelper.ExecuteDataset(strSQL, strTableName);
                if (ds != null)
                {
                    DataTable dt = ds.Tables[strTableName];
                    if (dt != null)
                    {
                        // The existing column names, in table order, are reused both for the
                        // backup table and for the rebuilt table.
                        List<string> columnNames = new List<string>();
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            columnNames.Add(dt.Columns[i].ColumnName);
                        }
                        //Step 1: Create a temp table t1_backup
                        strSQL = "CREATE TEMPORARY TABLE t1_backup(";
                        // The backup table repeats the old column names, so the later SELECT *
                        // copies each value into the same position.
                        for (int i = 0; i < columnNames.Count; i++)
                        {
                            if (i == columnNames.Count - 1)
                                strSQL += (columnNames[i] + ");");
                            else
                                strSQL += (columnNames[i] + ",");
                        }
                        //Step2 : Insert the original data to temp table
                        strSQL += ("INSERT INTO t1_backup SELECT * FROM " + strTableName + ";");
                        //Step3 : Delete the original table
                        strSQL += ("DROP TABLE " + strTableName + ";");
                        // Step4: Create the new table with the new columns
                        strSQL += ("CREATE TABLE " + strTableName + "(");
                        // Each old column is written with a trailing comma, because at least one
                        // new column always follows; the empty case has already returned.
                        for (int i = 0; i < columnNames.Count; i++)
                        {
                            strSQL += (columnNames[i] + ",");
                        }
                        // The columns are declared by name only in the rebuilt table, and the new
                        // ones come after all the old ones.
                        for (int i = 0; i < newColumnNames.Length; i++)
                        {
                            if (i == newColumnNames.Length - 1)
                                strSQL += (newColumnNames[i] + " );");
                            else
                                strSQL += (newColumnNames[i] + ",");
                        }
                        //Step5 : Insert data to the new table and drop the backup table ; finished ...
                        strSQL += ("INSERT INTO " + strTableName + "(" + string.Join(",", columnNames) + ") SELECT * FROM t1_backup;" + "DROP TABLE t1_backup;");
                        // The whole five-step batch is handed to a single ExecuteNonQuery call.
                        // Example: table T(ID,Name) plus ["Size"] gives CREATE TEMPORARY TABLE
                        // t1_backup(ID,Name); INSERT INTO t1_backup SELECT * FROM T; DROP TABLE T;
                        // CREATE TABLE T(ID,Name,Size ); INSERT INTO T(ID,Name) SELECT * FROM
                        // t1_backup; DROP TABLE t1_backup;. The new column is left empty in every
                        // copied row.
                        iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
                    }
                }

            }
            catch
            {
            }
            return iSuccess;
        }
        /*----------------------------------------------------------------
        * Delete table columns from the specified table
        * params:strTableName  the table name; delColumnNames: the Columns removed from the table
        */
        public int DeleteColumns(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] delColumnNames)
        {
            // Stays -1 if the table cannot be read or any step throws.
            int iSuccess = -1;
            try
            {
                // An empty list of columns to delete returns 0 without touching the table.
                if (delColumnNames.Length == 0)
                    return 0;
                string strSQL = "SELECT * FROM " + strTableName;
                DataSet ds = SQLiteHelper.ExecuteDataset(strSQL, strTableName);
                if (ds != null)
                {
                    DataTable dt = ds.Tables[strTableName];
                    if (dt != null)
                    {
                        // The current column names are read from the DataTable columns of a full
                        // SELECT on the table.
                        List<string> columnNames = new List<string>();
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            columnNames.Add(dt.Columns[i].ColumnName);
                        }
                        string strLeftColumNames = "";
                        // Contains here is the LINQ extension on the string array, so it uses
                        // exact, case-sensitive matching; names that are not in the table are
                        // ignored.
                        for (int i = 0; i < columnNames.Count; i++)
                        {
                            if (!delColumnNames.Contains(columnNames[i]))
                            {
                                if (i == columnNames.Count - 1)
                                    strLeftColumNames += (columnNames[i]);
                                else
                                    strLeftColumNames += (columnNames[i] + ",");
                            }
                        }
                        // Removes the trailing comma left behind when the last column is among the
                        // deleted ones: columns ID,Name,Size minus ["Size"] build "ID,Name," and
                        // end as "ID,Name".
                        strLeftColumNames = strLeftColumNames.TrimEnd(',');
                        //Step 1: Create a temp table t1_backup
                        strSQL = "CREATE TEMPORARY TABLE t1_backup(" + strLeftColumNames + ");";
                        //Step2 : Insert the original data to temp table
                        strSQL += ("INSERT INTO t1_backup SELECT " + strLeftColumNames + " FROM " + strTableName + ";");
                        //Step3 : Delete the original table
                        strSQL += ("DROP TABLE " + strTableName + ";");
                        // Step4: Create the new table with new columns
                        strSQL += ("CREATE TABLE " + strTableName + "(" + strLeftColumNames + ");");
                        //Step5 : Insert data to the new table and drop the backup table ; finished ...
                        strSQL += ("INSERT INTO " + strTableName + " SELECT * FROM t1_backup;" + "DROP TABLE t1_backup;");
                        // The batch copies only the kept columns into the backup table, recreates
                        // the table from that same list and copies the rows back. With "ID,Name"
                        // kept, the final INSERT INTO T SELECT * FROM t1_backup lines up because
                        // both tables share that column order.
                        iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
                    }
                }

            }
            catch
            {
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         * insert one row to the table
         * params:strTableName  the table name;
         * params :arrColoumn  must with the same size as arrRowValue
         * params :arrRowValue the insert value for each cell
        */
        public int InsertOneRowData(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName, [MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue)
        {
            // Stays -1 when building or running the statement throws, such as on a null array.
            int iSuccess = -1;
            try
            {
                // An empty value array is treated as nothing to insert and reported as success.
                if (arrRowValue.Length == 0)
                    return 0;
                // Table and column names are wrapped in square brackets, which SQLite accepts as
                // identifier quotes, so names with spaces still parse.
                string strSQL = "INSERT INTO [" + strTableName + "](";
                for (int i = 0; i < arrColumnName.Length; i++)
                {
                    if (i == arrColumnName.Length - 1)
                        strSQL += ("[" + arrColumnName[i] + "])");
                    else
                        strSQL += ("[" + arrColumnName[i] + "],");
                }
                // Every value is written as a quoted text literal, so it is stored as the text
                // given, not as a number.
                strSQL += " VALUES('";
                // Values are paired with columns by position and their counts are not compared.
                // ("T", ["A","B"], ["x","it's"]) gives INSERT INTO [T]([A],[B])
                // VALUES('x','it''s').
                for (int i = 0; i < arrRowValue.Length; i++)
                {
                    if (i == arrRowValue.Length - 1)
                        strSQL += (EscapeSqlValue(arrRowValue[i]) + "')");
                    else
                        strSQL += (EscapeSqlValue(arrRowValue[i]) + "','");
                }
                iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
            }
            catch
            {

            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         *use the parmas to specify the update row
         * params :strTableName  the source table name;
         * params :arrConditionColumn the condition Columns which first should show in the expression
         * params :arrConditionValue  the condition Values
         * params :arrColoumn    arrColomn size should equal to the arrRowValue size
         * params :arrRowValue the insert value for each cell
        */
        public int UpdateOneRowData(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionColumn, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionValue, [MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName, [MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue)
        {
            // Stays -1 if the statement cannot be built or run; for example, a value array shorter
            // than the column array throws an index error that the catch absorbs.
            int iSuccess = -1;
            try
            {
                // An empty value array returns 0 and no statement is run.
                if (arrRowValue.Length == 0)
                    return 0;
                string strSQL = "UPDATE " + strTableName + " SET ";
                // Each column takes the value at its own index, as an escaped text literal.
                for (int i = 0; i < arrColumnName.Length; i++)
                {
                    if (i == arrColumnName.Length - 1)
                        strSQL += (arrColumnName[i] + "='" + EscapeSqlValue(arrRowValue[i]) + "'");
                    else
                        strSQL += (arrColumnName[i] + "='" + EscapeSqlValue(arrRowValue[i]) + "',");
                }
                strSQL += " WHERE ";
                // Condition pairs are joined with "and", so a row is changed only when it matches
                // every condition. (["ID"],["7"],["Name"],["x"]) gives UPDATE T SET Name='x' WHERE
                // ID='7';.
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';");
                    else
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ");
                }
                // The helper's return value is passed straight back to the caller.
                iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
            }
            catch
            {

            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         *use the parmas to specify the delete rows
         * params :strTableName  the source table name;
         * params :arrConditionColumn the condition Columns which first should show in the expression
         * params :arrConditionValue  the condition Values
        */
        public int DeleteRowsData(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionColumn, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionValue)
        {
            // Stays -1 when building or running the statement throws.
            int iSuccess = -1;
            try
            {
                string strSQL = "DELETE FROM " + strTableName + " WHERE ";
                // As in UpdateOneRowData, the condition pairs are joined with "and", so only rows
                // matching all of them are deleted: (["Type","Name"],["1","a"]) gives DELETE FROM
                // T WHERE Type='1' and Name='a';.
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';");
                    else
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ");
                }
                iSuccess = SQLiteHelper.ExecuteNonQuery(strSQL);
            }
            catch
            {
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         *get the current row table and column count for the execute result expression
         * params :iRowCount  the expression's return row count
         * params :iColumnCount  the expression's return column count
         * params :strSQL  the sql  expression 
        */
        public int GetTableRowsAndColumnsCount(out int iRowCount, out int iColumnCount, string strSQL)
        {

            // The counts start at -1 and stay there whenever the query fails, which is the only
            // failure signal, because the method returns 0 on every path.
            iRowCount = -1;
            iColumnCount = -1;
            try
            {
                // The result replaces the cached DataSet, and it is cached even when it is null.
                // If the call throws, the assignment does not happen and the previous cache
                // remains for GetTableOneRowData.
                m_dsData = SQLiteHelper.ExecuteDataset(strSQL, "mytable");

                if (m_dsData != null)
                {
                    DataTable dtTable = m_dsData.Tables["mytable"];
                    if (dtTable != null)
                    {
                        // Any SQL can be passed here; the counts describe its result set, not a
                        // stored table.
                        iRowCount = dtTable.Rows.Count;
                        iColumnCount = dtTable.Columns.Count;
                    }
                }
            }
            catch
            {

            }
            return 0;
        }
        
        /*----------------------------------------------------------------
         * will be used after the GetTableRowAndColumnsCount
         * params :iRowIndex  the target row;
         * params :iColumnCount the column count of the row
        */
        public int GetTableOneRowData(int iRowIndex, int iColumnCount, [MarshalAs(UnmanagedType.LPArray)]out string[] columns)
        {
            // A null array with a return of 0 means the row index was out of range or no cached
            // result exists.
            columns = null;
            try
            {
                if (m_dsData != null)
                {
                    if (m_dsData.Tables.Count > 0)
                    {
                        // The first table of the cached DataSet is read, which is the "mytable"
                        // result of the last GetTableRowsAndColumnsCount call.
                        DataTable tbDataTable = m_dsData.Tables[0];
                        if (tbDataTable != null)
                        {
                            // A negative index passes this test and then throws when the row is
                            // read, which ends in the catch with a return of -1.
                            if (tbDataTable.Rows.Count > iRowIndex)
                            {
                                // The array is allocated from the caller's count, but it is filled
                                // only when that count matches the row's real width. On a mismatch
                                // the caller gets an array of nulls with a return of 0.
                                columns = new string[iColumnCount];
                                int iColumnArray = tbDataTable.Rows[iRowIndex].ItemArray.Length;
                                if (iColumnArray == iColumnCount)
                                {
                                    for (int i = 0; i < iColumnArray; i++)
                                    {
                                        // Database nulls come back as DBNull, whose ToString gives
                                        // an empty string.
                                        columns[i] = tbDataTable.Rows[iRowIndex].ItemArray[i].ToString();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                columns = null;
                return -1;
            }
            return 0;
        }

        /*----------------------------------------------------------------
         * Get the left join table from two tables
        */
        public DataTable GetLeftJoinDataTable(string strTableName1, string strTableName2, [MarshalAs(UnmanagedType.LPArray)] string[] arrTable1Field, [MarshalAs(UnmanagedType.LPArray)] string[] arrTable2Fild)
        {
            // Stays null on any failure, and in that case the Size1 conversion below is skipped.
            DataTable dtTable = null;
            try
            {
                // The two tables are aliased as tb1 and tb2 so that the join conditions can
                // qualify fields that have the same name in both.
                string strSQL = "SELECT * FROM [" + strTableName1 + "] tb1 LEFT JOIN [" + strTableName2 + "] tb2 ON ";
                // Fields are paired by index and joined with AND: ["A","B"] with ["X","Y"] gives
                // ON tb1.A=tb2.X AND tb1.B=tb2.Y;. The second array must be at least as long as
                // the first, or the index error sends control to the catch.
                for (int i = 0; i < arrTable1Field.Length; i++)
                {
                    if (i == arrTable1Field.Length - 1)
                        strSQL += ("tb1." + arrTable1Field[i] + "=" + "tb2." + arrTable2Fild[i] + ";");
                    else
                        strSQL += ("tb1." + arrTable1Field[i] + "=" + "tb2." + arrTable2Fild[i] + " AND ");
                }
                DataSet dsTable = SQLiteHelper.ExecuteDataset(strSQL, "newtable");
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables["newtable"];
                }
            }
            catch 
            {
            }
            // The Size1 conversion runs outside the try, so an exception from it reaches the
            // caller.
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }
        /*----------------------------------------------------------------
       * Get the table information for specified table
       * params:strTableName  the source table name
      */
        public DataTable GetTableData(string strTableName)
        {
            // Null is returned when the table cannot be read.
            DataTable dtTable = null;
            try
            {
                // The DataSet table is named after the source table, so the lookup below uses the
                // same name.
                DataSet dsTable = SQLiteHelper.ExecuteDataset("SELECT * FROM " + strTableName + ";", strTableName);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[strTableName];
                }

            }
            catch
            {

            }
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }

        public DataTable GetDataTableByExpression(string strExpression)
        {
            // Only the empty string is rejected here; a null expression is passed on to the
            // helper.
            if (strExpression == "")
                return null;
            DataTable dtTable = null;
            try
            {
                // Unlike the other readers, this uses the helper's
                // ExecuteQueryDatasetWithoutCommit variant and takes the first table of its result
                // instead of looking it up by name.
                DataSet dsTable = SQLiteHelper.ExecuteQueryDatasetWithoutCommit(strExpression);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[0];
                }

            }
            catch
            {

            }
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }

        public DataTable GetConnectedComponentsTableData(string strTableName)
        {
            DataTable dtTable = null;
            try
            {
                // The WHERE clause names the Components table directly, so the query resolves only
                // when that table is part of the FROM clause. In SQL a NULL SwDocID makes != ''
                // unknown, so rows with a null SwDocID are left out along with the empty ones.
                DataSet dsTable = SQLiteHelper.ExecuteDataset("SELECT * FROM " + strTableName + " WHERE Components.SwDocID != '';", strTableName);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[strTableName];
                }

            }
            catch
            {
            }
            // Unlike the other table readers, this one leaves Size1 in its original column type.
            return dtTable;
        }

        public bool IsDBUpdatedToSW2021Connected()
        {
            // Check UI update
            DataTable dtComptable = null;
            // Components and RouteSpec_SpecData are both read in full so that their column counts
            // can be compared.
            DataTable dtPropTable = null;
            string compTableName = "Components";
            string propTableName = "RouteSpec_SpecData";
            try
            {
                // Check Database updates and add SwDocID column;
                DataSet dsCompTable = SQLiteHelper.ExecuteDataset("SELECT * FROM Components;", compTableName);
                DataSet dsPropTable = SQLiteHelper.ExecuteDataset("SELECT * FROM RouteSpec_SpecData;", propTableName);
                if ((dsCompTable != null) && (dsPropTable != null))
                {
                    dtComptable = dsCompTable.Tables[compTableName];
                    dtPropTable = dsPropTable.Tables[propTableName];
                    // False is returned only when both tables are read and Components has fewer
                    // than 20 columns and RouteSpec_SpecData fewer than 15. Every other outcome,
                    // including a failed read or an exception, reports true.
                    if (((dtComptable != null) && (dtComptable.Columns.Count < 20)) && ((dtPropTable != null) && (dtPropTable.Columns.Count < 15)))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return true;
            }
            return true;
        }

        public int AddSwDocIDColumnToComponentsTable()
        {
            try
            {
                // Add SwDocID column
                string comptableColumn = "ALTER TABLE Components ADD COLUMN SwDocID VARCHAR(255) NULL";
                // ExecuteScalar is used only to run the ALTER statement, and its result is
                // ignored.
                SQLiteHelper.ExecuteScalar(comptableColumn);
            }
            catch
            {
                // 0 is returned only when the statement throws; 1 means it ran without an
                // exception.
                return 0;
            }
            return 1;
        }
        public int AddSwDocIDsColumnToRouteSpecTable()
        {
            try
            {
                // Add SwDocIDs Columns in RouteSpec tables
                string proppipecolumn = "ALTER TABLE RouteSpec_SpecData ADD COLUMN PipeSwDocID VARCHAR(255) NULL";
                // The three ALTER statements run in the order shown. If one throws, the later ones
                // are skipped and 0 is returned, while the columns already added are not removed
                // here.
                string propCouplingcolumn = "ALTER TABLE RouteSpec_SpecData ADD COLUMN CouplingSwDocID VARCHAR(255) NULL";
                string propElbowcolumn = "ALTER TABLE RouteSpec_ElbowData ADD COLUMN ElbowSwDocID VARCHAR(255) NULL";
                SQLiteHelper.ExecuteScalar(proppipecolumn);
                SQLiteHelper.ExecuteScalar(propCouplingcolumn);
                SQLiteHelper.ExecuteScalar(propElbowcolumn);
            }
            catch
            {
                return 0;
            }
            return 1;
        }
                
        public int AddRouteSpecTableColumns()
        {
            try
            {
                // Add Schedule String and Schedule bool Columns in RouteSpec tables
                string scheduleString = "ALTER TABLE RouteSpec_SpecData ADD COLUMN Schedule_string VARCHAR(20) DEFAULT 'Schedule;Sch' NOT NULL";
                // SQLite accepts a NOT NULL column in ALTER TABLE ADD COLUMN only when it has a
                // non-null default, and existing rows take that default.
                string useScheduleBool = "ALTER TABLE RouteSpec_SpecData ADD COLUMN UseSchedule INTEGER DEFAULT '0' NOT NULL";
                SQLiteHelper.ExecuteScalar(scheduleString);
                SQLiteHelper.ExecuteScalar(useScheduleBool);
            }
            catch
            {
            }
            // 1 is returned even when an ALTER throws, so a caller cannot tell success from
            // failure by this value.
            return 1;
        }

        /*----------------------------------------------------------------
        *Get the table information with condition expression 
            params:strTableName  the source table name;
            params:arrConditionColumn the condition names;arrConditionValue the column values
        */
        public DataTable GetTableData(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionColumn, [MarshalAs(UnmanagedType.LPArray)] string[] arrConditionValue)
        {
            // Null is returned on any failure before the Size1 conversion.
            DataTable dtTable = null;
            try
            {
                // Builds SELECT * with equality conditions joined by "and", such as WHERE Name='x'
                // and Type='1'; every value is compared as an escaped text literal.
                string strSQL = "SELECT * FROM " + strTableName + " WHERE ";
                for (int i = 0; i < arrConditionColumn.Length; i++)
                {
                    if (i == arrConditionColumn.Length - 1)
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "';");
                    else
                        strSQL += (arrConditionColumn[i] + "='" + EscapeSqlValue(arrConditionValue[i]) + "' and ");
                }
                DataSet dsTable = SQLiteHelper.ExecuteDataset(strSQL, strTableName);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[strTableName];
                }

            }
            catch
            {
            }
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }

        /// <summary>
        /// Every row whose ComponentName equals componentName gets the same identifier, and the
        /// method returns 1 whether or not the update succeeds.
        /// </summary>
        public int UpdateComponentTableWithPLMID(string strTableName, string componentName, string plmId)
        {
            try
            {
                // SQLite query
                string sqlStr = "UPDATE " + strTableName + " SET SWDocID = '" + EscapeSqlValue(plmId) + "'" + " WHERE ComponentName = '" + EscapeSqlValue(componentName) + "'";

                SQLiteHelper.ExecuteNonQuery(sqlStr);

            }
            catch
            {
            }
            return 1;
        }
        /*----------------------------------------------------------------
        * commit the dataSet to the database
        * param dsSrcData: The source dataSet and which should to be commited
        * param arrTableName: The table names which dataset belongs to 
        */
        public int UpdateDataSet(DataSet dsSrcData,[MarshalAs(UnmanagedType.LPArray)] string[] arrTableName)
        {
            // Stays -1 when anything throws, for example when a listed table is missing from the
            // DataSet.
            int iSuccess =-1;
            
            try
            {
                // Set to -1 once any table fails, while the loop still goes on to the remaining
                // tables.
                int iResult = 0;
                for (int i = 0; i < arrTableName.Length; i++)
                {
                    string strTablename = arrTableName[i];

                    //Update
                    string strUpdate = "UPDATE " + strTablename + " SET ";
                    string strInsert = "INSERT INTO " + strTablename + " (";
                    string strValues = " VALUES(";

                    // Delete, update and insert all use parameter placeholders named after the
                    // columns, with ID as the row key; the values are bound by
                    // SQLiteHelper.UpdateDataSet.
                    string strDelete = "DELETE " + " FROM " + strTablename + " WHERE ID = @ID;";

                    DataTable dtSrcTable = dsSrcData.Tables[strTablename];
                    for (int j = 0; j < dtSrcTable.Columns.Count; j++)
                    {
                        string strSrcColumnName = dtSrcTable.Columns[j].ColumnName;
                        // ID is left out of the SET and INSERT lists, so an existing row is found
                        // by ID and is never renumbered.
                        if (strSrcColumnName.Equals("ID"))
                            continue;
                        // The last column also closes each statement. For columns ID,Name,Size:
                        // UPDATE T SET Name=@Name,Size=@Size WHERE ID=@ID; and INSERT INTO T
                        // (Name,Size) VALUES(@Name,@Size);.
                        if (j == dtSrcTable.Columns.Count - 1)
                        {
                            strUpdate += (strSrcColumnName + "=@" + strSrcColumnName + " WHERE ID=@ID;");
                            strInsert += (strSrcColumnName + ")");
                            strValues += ("@" + strSrcColumnName + ");");
                        }
                        else
                        {
                            strUpdate += (strSrcColumnName + "=@" + strSrcColumnName + ",");

                            strInsert += (strSrcColumnName + ",");
                            strValues += ("@" + strSrcColumnName + ",");
                        }
                    }
                    // The VALUES part is appended to the column list, so strInsert becomes one
                    // complete INSERT statement.
                    strInsert += strValues;
                    // Any nonzero return from the helper counts as a failure for the whole call.
                    if (SQLiteHelper.UpdateDataSet(strUpdate, strInsert, strDelete, dsSrcData, strTablename) != 0)
                        iResult = -1;
                    
                }
                iSuccess = iResult;
            }
            catch
            {
            }

            return iSuccess;

        }
        /*
         * This function has been added to create valid sql statements by using column names 
         * instead of "*" in update queries
         */
        public int UpdateDataSet(DataSet dsSrcData, string strTableName, string[] arrColumn)
        {
            // The helper's result is returned on success, and -1 if building the statements
            // throws.
            int iSuccess = -1;

            try
            {


                //Update
                string strUpdate = "UPDATE " + strTableName + " SET ";
                string strInsert = "INSERT INTO " + strTableName + " (";
                string strValues = " VALUES(";

                string strDelete = "DELETE " + " FROM " + strTableName + " WHERE ID = @ID;";

                DataTable dtSrcTable = dsSrcData.Tables[strTableName];
                // The column list comes from arrColumn rather than from the DataTable, so only the
                // named columns are written.
                for (int j = 0; j < arrColumn.Length; j++)
                {
                    string strSrcColumnName = arrColumn[j];
                    // ID is skipped here as in the other overload, because it only keys the UPDATE
                    // and DELETE statements.
                    if (strSrcColumnName.Equals("ID"))
                        continue;
                    if (j == arrColumn.Length - 1)
                    {
                        strUpdate += (strSrcColumnName + "=@" + strSrcColumnName + " WHERE ID=@ID;");
                        strInsert += (strSrcColumnName + ")");
                        strValues += ("@" + strSrcColumnName + ");");
                    }
                    else
                    {
                        strUpdate += (strSrcColumnName + "=@" + strSrcColumnName + ",");

                        strInsert += (strSrcColumnName + ",");
                        strValues += ("@" + strSrcColumnName + ",");
                    }
                }
                strInsert += strValues;
                // arrColumn is also passed to the helper, so the parameters it binds match the
                // columns named in the statements.
                iSuccess = SQLiteHelper.UpdateDataSet(strUpdate, strInsert, strDelete, dsSrcData, strTableName, arrColumn);

            }
            catch
            {
            }

            return iSuccess;

        }
        /*----------------------------------------------------------------
        * read the dataSet from the database
        * param dsSrcData: The source dataSet and which should to be commited
        * param arrTableName:The table names which dataset belongs to 
        */
        public int FillDataSet(ref DataSet dsSrcData, [MarshalAs(UnmanagedType.LPArray)] string[] arrTableName)
        {
            int iSuccess = 0;
            try
            {
                // dsSrcData is passed by reference, so whatever DataSet the helper leaves in it is
                // what the caller gets back.
                iSuccess = SQLiteHelper.ExecuteDataSet(ref dsSrcData, arrTableName);
            }
            catch
            {
                iSuccess = -1;
            }
            return iSuccess;
        }
        /*----------------------------------------------------------------
        * add data table to the dataset
        * params: strTableName: the table name
        * params: arrColumnName the new table's column count's column name;
        */
        public int AddDataTableToDataSet(string strTableName, [MarshalAs(UnmanagedType.LPArray)] string[] arrColumnName)
        {
            // The return value is -1 on every path, and the new DataTable is not kept.
            int iSuccess = -1;
            try
            {
                DataTable dtNew = new DataTable();
            }
            catch
            {
            }
            return iSuccess;
        }
        
        /*----------------------------------------------------------------
        * insert data row to the dataset
        * params: strTableName: the table name
        * params: iRowIndex: the index will be inserted ;
         * params: arrRowValue: the data row value, we will insert to the specified Row Index in the table
        */
        public int InsertDataTableOneRowToDataSet(string strTableName, int iRowIndex, [MarshalAs(UnmanagedType.LPArray)] string[] arrRowValue)
        {
            // Returns -1 without reading its arguments.
            int iSuccess = -1;
            return iSuccess;
        }
       /*----------------------------------------------------------------
        * commit to the database
        * params: strTableName: the table name
       */
        public int CommitToDB(string strTableName)
        {
            // Returns -1 without reading its argument.
            int iSuccess = -1;
            return iSuccess;
        }

        /*----------------------------------------------------------------
         *search the exist file, this is a complicated function; try to fix the condition,
        * param: arrFilter: is a 5*4 array; the indicate the criteria by the user select
         * 
         *               Tube           Elbow          Flange        Gasket
         * Facing         Int            Int            Int           Int
         * RF Flg Type    bool           bool           Int           bool
         * RF Gsk         bool           bool           bool          bool
         * Seat joint     bool           bool           bool          bool
         * Annular Groove bool           bool           bool          bool
         * 
         * if all params is false; we should just return the component count for each componentEnum Type
         * return iComponentCount value
        */
        public int SearchComponentsNumber([MarshalAs(UnmanagedType.SafeArray)]int[] arrFilter, [MarshalAs(UnmanagedType.SafeArray)]string[] arrStrFilter)
        {
            // -1 is the result when the search throws.
            int iSuccess = -1;
            try
            {
                // At least four entries are required in each filter array, one per component
                // column in the table above; shorter input returns -100 before any search.
                if (arrFilter.Length < 4 || arrStrFilter.Length < 4)
                    return -100;
                // The count itself comes from UtilityFunction.SearchComponentNumber, and its value
                // is passed straight through.
                iSuccess = UtilityFunction.SearchComponentNumber(arrFilter, arrStrFilter);
            }
            catch
            {
            }
            return iSuccess;
        }

        /*----------------------------------------------------------------
         *search the file path of componnet, this is a really complicated function; try to fix the condition,data should be returned is,
         * param: arrFilter: is a 5*4 array; the indicate the criteria by the user select
         * 
         *               T(  ube)           Elbow          Flange        Gasket
         * Facing         Int            Int            Int           Int
         * RF Flg Type    bool           bool           Int           bool
         * RF Gsk         bool           bool           bool          bool
         * Seat joint     bool           bool           bool          bool
         * Annular Groove bool           bool           bool          bool
         * 
         * param: arrFilter: the 4 column  or(4 ComponentEnumType)  string key in the table while searching
         * param:arrCompName  the file name in one column; the component name is exist in the table Components ,ComponentName Column
         * param:arrCompPath  the file path ,( the file path may not equal the file name );A ,B, which the key is different.
         * value iComponentCount mean the file or the path count in the table element; when include the duplicate file;
        */
        public int SearchComponentsPath([MarshalAs(UnmanagedType.SafeArray)]int[] arrFilter, [MarshalAs(UnmanagedType.SafeArray)]string[] arrStrFilter, [MarshalAs(UnmanagedType.SafeArray)]out string[] arrCompName, [MarshalAs(UnmanagedType.SafeArray)]out string[] arrCompPath)
        {
            // Both out arrays stay null on failure, and a short filter returns -1 here, not the
            // -100 used by SearchComponentsNumber.
            int iSuccess = -1;
            arrCompName = null;
            arrCompPath = null;
            try
            {
                if (arrFilter.Length < 4 || arrStrFilter.Length < 4)
                    return iSuccess;
                // Names and paths come back in two separate arrays filled by the same search;
                // duplicates are kept.
                iSuccess = UtilityFunction.SearchComponentPathName(arrFilter, arrStrFilter, out arrCompName, out arrCompPath);
            }
            catch
            {
            }
            return iSuccess;
        }
        /*----------------------------------------------------------------
         *search The Component Name, this is a simple function; try to fix the condition,
         * param: arrFilter: is a 5*4 array; the indicate the criteria by the user select means the first is the key
         * 
         *                   Tube           Elbow          Flange        Gasket
         * Facing         Int            Int            Int           Int
         * RF Flg Type    bool           bool           Int           bool
         * RF Gsk         bool           bool           bool          bool
         * Seat joint     bool           bool           bool          bool
         * Annular Groove bool           bool           bool          bool
         * 
         * arrCompName include duplicate file name 
        */
        public int SearchConfigListFromCompName([MarshalAs(UnmanagedType.SafeArray)] int[] arrFilter, [MarshalAs(UnmanagedType.SafeArray)]string[] arrStrFilter, [MarshalAs(UnmanagedType.SafeArray)]out string[] arrConfigName)
        {
            int iSuccess = -1;
            arrConfigName = null;
            try
            {
                // This search accepts three filter entries per array, one fewer than the other two
                // searches.
                if (arrFilter.Length < 3 || arrStrFilter.Length < 3)
                    return iSuccess;
                iSuccess = UtilityFunction.SearchConfigListFromCompName(arrFilter, arrStrFilter, out arrConfigName);
            }
            catch
            {
            }
            return iSuccess;
        }
        #region            ROUTING


        #region Route property dalog

        public int GetAllRouteElbowTemplates([MarshalAs(UnmanagedType.R8)] double size, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrSpecName)
        {
            // -1 remains the result when the lookup throws.
            int iSuccess = -1;
            arrSpecName = null;
            try
            {
                // The size is passed through as given; matching templates come back as names in
                // arrSpecName.
                iSuccess = UtilityFunction.GetAllRouteElbowTemplates(size, out arrSpecName);
            }
            catch
            {

            }
            return iSuccess;
        }

        public int GetRouteElbowTemplateData([MarshalAs(UnmanagedType.BStr)] string SpecName, [MarshalAs(UnmanagedType.BStr)]string size,
                            [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowPath, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowSchedule, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrBendAngle,
                            [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowBendRadius, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipePath, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipeSchedule,
                            [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingPath, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingClass, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrWeldGap,
                            [MarshalAs(UnmanagedType.SafeArray)] out string[] arrStandardLength, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrUseCoupling, [MarshalAs(UnmanagedType.SafeArray)]out int[] arrUseElbowOption,
                            [MarshalAs(UnmanagedType.SafeArray)] out int[] arrFormBendOption, [MarshalAs(UnmanagedType.SafeArray)]out string[] arrSizeMin, [MarshalAs(UnmanagedType.SafeArray)]out string[] arrSizeMax,
                            [MarshalAs(UnmanagedType.SafeArray)] out string[] arrUseSizeRange, [MarshalAs(UnmanagedType.SafeArray)] out int[] arrUseScheduleOption, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrPipeSwDocID
                            , [MarshalAs(UnmanagedType.SafeArray)] out string[] arrCouplingDocID, [MarshalAs(UnmanagedType.SafeArray)] out string[] arrElbowDocID)
        {
            // Every out parameter is set before the call, because C# needs them assigned on the
            // catch path. If the helper throws after filling some of them, those partly filled
            // values still reach the caller, because out arguments are passed by reference.
            int iSuccess = -1;
            arrElbowPath =null;
            arrElbowSchedule = null;
            arrBendAngle = null;
            arrElbowBendRadius = null;
            arrPipePath = null;
            arrPipeSchedule = null;
            arrCouplingPath = null;
            arrCouplingClass = null;
            arrWeldGap = null;
            arrStandardLength = null;
            arrUseCoupling = null;
            arrUseElbowOption = null;
            arrFormBendOption =null;
            arrSizeMin =null;
            arrSizeMax =null;
            arrUseSizeRange = null;
            arrUseScheduleOption = null;
            arrPipeSwDocID = null;
            arrCouplingDocID = null;
            arrElbowDocID = null;

            try
            {
                // All twenty outputs are filled by one call to UtilityFunction, whose code is
                // returned unchanged.
                iSuccess = UtilityFunction.GetRouteElbowTemplateData(SpecName, size, out arrElbowPath, out arrElbowSchedule, out arrBendAngle, out arrElbowBendRadius,
                                                                out arrPipePath, out arrPipeSchedule, out arrCouplingPath, out arrCouplingClass, out arrWeldGap, out arrStandardLength,
                                                                out arrUseCoupling, out arrUseElbowOption, out arrFormBendOption, out arrSizeMin, out arrSizeMax, out arrUseSizeRange,
                                                                out arrUseScheduleOption, out arrPipeSwDocID , out arrCouplingDocID , out arrElbowDocID);
            }
            catch { }
            return iSuccess;
        }



        public int GetRouteElbowConfigName([MarshalAs(UnmanagedType.BStr)] string schedule, [MarshalAs(UnmanagedType.R8)] double size, [MarshalAs(UnmanagedType.R8)] double BendAngle,
                                        [MarshalAs(UnmanagedType.BStr)] string elbowPath, [MarshalAs(UnmanagedType.BStr)] out string configName)
        {
            // The configuration name stays empty and the result -1 when the lookup throws.
            configName = "";
            int iSuccess = -1;
            try
            {
                // Schedule, size, bend angle and elbow path are all forwarded to UtilityFunction,
                // which builds the configuration name.
                iSuccess = UtilityFunction.GetRouteElbowConfigName(schedule, size, BendAngle, elbowPath, out configName);
            }
            catch
            {
            }
            return iSuccess;
        }

        public int GetRouteElbowConfigNameWithoutSch([MarshalAs(UnmanagedType.BStr)] string schedule, [MarshalAs(UnmanagedType.R8)] double size, [MarshalAs(UnmanagedType.R8)] double BendAngle,
                                        [MarshalAs(UnmanagedType.BStr)] string elbowPath, [MarshalAs(UnmanagedType.BStr)] out string configName)
        {
            // Starts with the same empty name and -1 result as GetRouteElbowConfigName.
            configName = "";
            int iSuccess = -1;
            try
            {
                // Takes the same inputs as GetRouteElbowConfigName but calls the WithoutSch
                // variant of the lookup.
                iSuccess = UtilityFunction.GetRouteElbowConfigNameWithoutSch(schedule, size, BendAngle, elbowPath, out configName);
            }
            catch
            {
            }
            return iSuccess;
        }

        public int GetRoutePipeConfigName([MarshalAs(UnmanagedType.BStr)] string schedule, [MarshalAs(UnmanagedType.R8)] double size, [MarshalAs(UnmanagedType.BStr)] string PipePath , [MarshalAs(UnmanagedType.BStr)] out string configName)
        {
            // An empty name with -1 signals failure.
            configName = "";
            int iSuccess = -1;
            try
            {
                // The pipe configuration is looked up from schedule, size and part path.
                iSuccess = UtilityFunction.GetRoutePipeConfigName(schedule, size, PipePath , out configName);
            }
            catch
            {
            }
            return iSuccess;
        }

        public int GetRoutePipeConfigNameWithoutSch([MarshalAs(UnmanagedType.BStr)] string schedule, [MarshalAs(UnmanagedType.R8)] double size, [MarshalAs(UnmanagedType.BStr)] string PipePath, [MarshalAs(UnmanagedType.BStr)] out string configName)
        {
            // Takes the same defaults and inputs as GetRoutePipeConfigName.
            configName = "";
            int iSuccess = -1;
            try
            {
                // Calls the WithoutSch variant of the pipe lookup.
                iSuccess = UtilityFunction.GetRoutePipeConfigNameWithoutSch(schedule, size, PipePath, out configName);
            }
            catch
            {
            }
            return iSuccess;
        }

        public int GetRouteSpecPipeData([MarshalAs(UnmanagedType.BStr)] string specName, 
                                [MarshalAs(UnmanagedType.BStr)] out string pipePath , [MarshalAs(UnmanagedType.BStr)] out string schedule , [MarshalAs(UnmanagedType.BStr)] out string couplingPath ,
                                [MarshalAs(UnmanagedType.BStr)] out string couplingClass, [MarshalAs(UnmanagedType.BStr)] out string useWeldGap , [MarshalAs(UnmanagedType.BStr)] out string standardLength ,
                                [MarshalAs(UnmanagedType.Bool)] out bool useCoupling, [MarshalAs(UnmanagedType.Bool)] out bool useSizeRange , [MarshalAs(UnmanagedType.BStr)] out string sizeMin , 
                                [MarshalAs(UnmanagedType.BStr)] out string sizeMax, [MarshalAs(UnmanagedType.BStr)] out string scheduleString, [MarshalAs(UnmanagedType.Bool)] out bool useSchedule,
                                [MarshalAs(UnmanagedType.BStr)] out string pipeSwDocID, [MarshalAs(UnmanagedType.BStr)] out string couplingSwDocID)
        {
            // Defaults are empty strings and false rather than null, so a COM caller gets usable
            // values when the lookup fails before filling them.
            pipePath = string.Empty;
            schedule = string.Empty;
            couplingPath = string.Empty;
            couplingClass = string.Empty;
            useWeldGap = string.Empty;
            standardLength = string.Empty;
            useCoupling = false;
            useSizeRange = false;
            sizeMin = string.Empty;
            sizeMax = string.Empty;
            scheduleString = string.Empty;
            useSchedule = false;
            pipeSwDocID = string.Empty;
            couplingSwDocID = string.Empty;

            int iSuccess = -1;
            try
            {
                // All fourteen outputs describing the spec's pipe and coupling come from one
                // UtilityFunction call, whose result code is returned.
                iSuccess = UtilityFunction.GetRouteSpecPipeData(specName, out pipePath, out schedule , out couplingPath, out couplingClass, out useWeldGap, out standardLength,
                    out useCoupling, out useSizeRange, out sizeMin, out sizeMax , out scheduleString, out useSchedule, out pipeSwDocID, out couplingSwDocID);
            }
            catch
            {
            }
            return iSuccess;
        }
        public int GetRouteSpecElbowData([MarshalAs(UnmanagedType.BStr)] string specName, 
                                [MarshalAs(UnmanagedType.SafeArray)] out string[] elbowPath, [MarshalAs(UnmanagedType.SafeArray)] out string[] schedule,[MarshalAs(UnmanagedType.SafeArray)] out string[] bendAngle,
                                [MarshalAs(UnmanagedType.SafeArray)] out int[] useElbowOption, [MarshalAs(UnmanagedType.SafeArray)] out int[] formBendOption , [MarshalAs(UnmanagedType.SafeArray)] out string[] elbowDocID )
        {
            // The array outputs default to null and are filled together by the lookup.
            elbowPath = null;
            schedule = null;
            bendAngle = null;
            useElbowOption = null;
            formBendOption = null;
            elbowDocID = null;
            
            int iSuccess = -1;
            try
            {
                // The elbow data of one spec comes back as six separate arrays.
                iSuccess = UtilityFunction.GetRouteSpecElbowData(specName, out elbowPath, out schedule, out bendAngle, out useElbowOption, out formBendOption, out elbowDocID);
            }
            catch
            {
            }
            return iSuccess;
        }

        public int GetCouplingConfigFromRouteSpec([MarshalAs(UnmanagedType.BStr)] string couplingPath,[MarshalAs(UnmanagedType.BStr)] string couplingClass, [MarshalAs(UnmanagedType.R8)] double couplingSize, [MarshalAs(UnmanagedType.BStr)] out string couplingConfig )
        {
            int iSuccess = -1;
            // An empty configuration with -1 means no coupling configuration was found or the
            // lookup threw.
            couplingConfig = string.Empty;
            try
            {
                iSuccess = UtilityFunction.GetCouplingConfigFromRouteSpec(couplingPath, couplingClass, couplingSize, out couplingConfig);
            }
            catch{ }
            return iSuccess;
        }
        
        public int AddNewRouteProperty([MarshalAs(UnmanagedType.BStr)] string specName, [MarshalAs(UnmanagedType.BStr)] string pipePath , [MarshalAs(UnmanagedType.BStr)] string pipeSchedule,
                                                [MarshalAs(UnmanagedType.BStr)] string couplingName ,[MarshalAs(UnmanagedType.BStr)] string couplingClass, [MarshalAs(UnmanagedType.BStr)] string weldGap ,
                                                [MarshalAs(UnmanagedType.BStr)] string stdLength, [MarshalAs(UnmanagedType.Bool)] bool useSizeRange, [MarshalAs(UnmanagedType.BStr)] string sizeMin, [MarshalAs(UnmanagedType.BStr)] string sizeMax
                                                , [MarshalAs(UnmanagedType.Bool)] bool useCoupling ,[MarshalAs(UnmanagedType.I4)] int useElbowOption, [MarshalAs(UnmanagedType.BStr)] string defaultElbowName, [MarshalAs(UnmanagedType.BStr)] string bendAngle
                                      , [MarshalAs(UnmanagedType.I4)] int formBendOption ,[MarshalAs(UnmanagedType.BStr)] string elbowSchedule ,[MarshalAs(UnmanagedType.BStr)] string scheduleString, [MarshalAs(UnmanagedType.Bool)] bool useSchedule
                                      ,[MarshalAs(UnmanagedType.BStr)] string swPipeDocID ,[MarshalAs(UnmanagedType.BStr)] string swCoupliingDocID , [MarshalAs(UnmanagedType.BStr)] string swElbowDocID)
        {
            // Stays -1 if adding the property throws.
            int iSuccess = -1;
            try
            {
                // Every argument is forwarded in the same order to
                // UtilityFunction.AddNewRouteProperty, which does the actual insert.
                iSuccess = UtilityFunction.AddNewRouteProperty(specName, pipePath,pipeSchedule, couplingName, couplingClass, weldGap, stdLength, useSizeRange, sizeMin, sizeMax, useCoupling, useElbowOption
                                                            , defaultElbowName, bendAngle, formBendOption, elbowSchedule, scheduleString, useSchedule , swPipeDocID , swCoupliingDocID , swElbowDocID);

            }
            catch { }
            return iSuccess;
        }

        public int AddNewCustomElbow([MarshalAs(UnmanagedType.BStr)] string specName, [MarshalAs(UnmanagedType.BStr)] string customElbowName,
        [MarshalAs(UnmanagedType.BStr)] string customElbowSchedule, [MarshalAs(UnmanagedType.BStr)] string customBendAngle, [MarshalAs(UnmanagedType.I4)] int useCustomElbowOption, [MarshalAs(UnmanagedType.I4)] int formBendOption)
        {
            // Stays -1 if the helper throws.
            int iSuccess = -1;
            try
            {
                // The custom elbow is added under specName through UtilityFunction.
                iSuccess = UtilityFunction.AddNewCustomElbow(specName, customElbowName, customElbowSchedule, customBendAngle, useCustomElbowOption, formBendOption);
            }
            catch { }
            return iSuccess;
        }

        public int DeleteRouteProperty([MarshalAs(UnmanagedType.BStr)] string specName)
        {
            // -1 is returned if the delete throws; otherwise the helper's code.
            int iSuccess = -1;

            try
            {
                iSuccess = UtilityFunction.DeleteRouteProperty(specName);
            }
            catch { }
            return iSuccess;
        }
        #endregion

        /*----------------------------------------------------------------
        * start commit the data to the database
        */
        public int StartCommit()
        {
            // No exception is caught here, so a failure reaches the caller. StartCommit is meant
            // to come before a group of changes, which then end with EndCommit or DataRollBack.
            SQLiteHelper.StartCommit();
            return 0;
        }

        /*----------------------------------------------------------------
        * commit data roll back
        */
        public int DataRollBack()
        {
            // Returns 0 on every path that completes; an exception from the helper propagates.
            SQLiteHelper.DataRollBack();
            return 0;
        }

        /*----------------------------------------------------------------
        * commit end; commit the data to the database
        */
        public int EndCommit()
        {
            // Returns 0 once the helper returns; there is no try block.
            SQLiteHelper.EndCommit();
            return 0;
        }
        #endregion


        /*----------------------------------------------------------------
       * Clear all tables' data;
       * params: specified tables array
       */


        //use for the ConvertSWMatFileTo old way or import lib part;
        public int ClearAllTablesData([MarshalAs(UnmanagedType.LPArray)] string[] arrTableName)
        {
            // A null array is the only case that reports -1.
            if (arrTableName == null)
                return -1;
            // Tables are cleared one at a time in array order. With no try block, an exception
            // stops the loop and reaches the caller, and the tables already cleared stay cleared
            // here.
            for (int i = 0; i < arrTableName.Length; i++)
            {
                string strTableName = arrTableName[i];
                string strClearSQL = "DELETE FROM " + strTableName;
                // The helper's result is ignored, so 0 is returned even if some DELETE reports
                // failure.
                SQLiteHelper.ExecuteNonQuery(strClearSQL);
            }
            return 0;
        }

        public int FillComponentTypeTable(XmlDocument xmlDoc,Assembly ResLib,int ResourceDLLIndex)
        {
            // Holds the XmlUtility result, or -100 if that call throws.
            int iSuccess = 0;

            try
            {
                XmlUtility xmlUtility = new XmlUtility();

                // The assembly and index are passed through to XmlUtility along with the XML
                // document.
                iSuccess = xmlUtility.FillComponentTypeTable(xmlDoc,ResLib,ResourceDLLIndex);
            }
            catch
            {

                iSuccess = -100;
            }

            return iSuccess;
        }


        public int GetStringComponentUserType(int iCompType, [MarshalAs(UnmanagedType.BStr)] out string strCompType)
        {
            // Stays empty unless exactly one Component_Type row has this Type value.
            strCompType = "";
            // The integer type is written into the SQL as a number, so no quoting or escaping is
            // needed. There is no try block, so database exceptions reach the caller.
            DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_Type where Type = " + iCompType.ToString() + ";", "Component_Type");
            if (tab != null)
            {
                DataTable tbRes = tab.Tables["Component_Type"];
                if (tbRes.Rows.Count == 1)
                    strCompType = tbRes.Rows[0]["UserName"].ToString();
            }
            // 0 is returned whether or not a name was found; an empty string marks the miss.
            return 0;
        }

        public int GetStringCompTypeFittingDescription(int iCompType, [MarshalAs(UnmanagedType.BStr)] out string strTypeFitDesp)
        {
            // Stays empty unless exactly one row matches.
            strTypeFitDesp = "";
            // Uses the same lookup as GetStringComponentUserType but returns the
            // FittingDescription column.
            DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_Type where Type = " + iCompType.ToString() + ";", "Component_Type");
            if (tab != null)
            {
                DataTable tbRes = tab.Tables["Component_Type"];
                if (tbRes.Rows.Count == 1)
                    strTypeFitDesp = tbRes.Rows[0]["FittingDescription"].ToString();
            }
            return 0;
        }

        public int GetStringCompSubTypeFittingDescription(int iCompType, int iCompSubType, [MarshalAs(UnmanagedType.BStr)] out string strSubTypeFitDesp)
        {
            // Stays empty unless exactly one subtype row matches both numbers.
            strSubTypeFitDesp = "";
            // The subtype is selected by Type and SubType together.
            DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_SubType where Type = " + iCompType.ToString() + " and SubType = " + iCompSubType.ToString() + ";", "Component_SubType");
            if (tab != null)
            {
                DataTable tbRes = tab.Tables["Component_SubType"];
                if (tbRes.Rows.Count == 1)
                    strSubTypeFitDesp = tbRes.Rows[0]["FittingDescription"].ToString();
            }
            return 0;
        }



        public int GetStringComponentUserSubType(int iCompType, int iCompSubType, [MarshalAs(UnmanagedType.BStr)] out string strCompSubType)
        {
            // Stays empty unless exactly one subtype row matches.
            strCompSubType = "";
            // Uses the same Type and SubType lookup but returns the UserName column.
            DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_SubType where Type = " + iCompType.ToString() + " and SubType = " + iCompSubType.ToString() + ";", "Component_SubType");
            if (tab != null)
            {
                DataTable tbRes = tab.Tables["Component_SubType"];
                if (tbRes.Rows.Count == 1)
                    strCompSubType = tbRes.Rows[0]["UserName"].ToString();
            }
            return 0;

        }

        public int GetEnumTypeAndSubTypeFromFitDesp(string strTypeFitDesp, string strSubTypeFitDesp, out int iType, out int iSubType)
        {
            // Both outputs start at 0 and stay at 0 when no row matches.
            iType = 0;
            iSubType = 0;
            try
            {
                // When several types share the description, the first returned row wins.
                DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_Type where FittingDescription = '" + EscapeSqlValue(strTypeFitDesp) + "';", "Component_Type");
                if (tab != null)
                {
                    DataTable tbRes = tab.Tables["Component_Type"];
                    if (tbRes.Rows.Count >= 1)
                        iType = Convert.ToInt32(tbRes.Rows[0]["Type"]);
                }
                // A null subtype description skips the second lookup, so only the type is
                // resolved.
                if (strSubTypeFitDesp != null)
                {
                    // The subtype is looked up within the type just found. If the type was not
                    // found, this searches with Type 0.
                    tab = SQLiteHelper.ExecuteDataset("select * from Component_SubType where Type = " + iType.ToString() + " and FittingDescription = '" + EscapeSqlValue(strSubTypeFitDesp) + "';", "Component_SubType");
                    if (tab != null)
                    {
                        DataTable tbRes = tab.Tables["Component_SubType"];
                        if (tbRes.Rows.Count >= 1)
                            iSubType = Convert.ToInt32(tbRes.Rows[0]["SubType"]);
                    }
                }


            }
            catch
            {
            }
            // Returns 0 on every path, including exceptions; only the outputs show whether
            // anything matched.
            return 0;
        }

        public int GetEnumComponentTypeFromUserName([MarshalAs(UnmanagedType.BStr)] string strUserType)
        {
            // Delegated without a try block, so an exception from UtilityFunction reaches the
            // caller.
            return UtilityFunction.GetEnumComponentTypeFromUserName(strUserType);
        }

        public int GetEnumCompSubTypeFromUserName(int iCompType, string strSubTypeUserName)
        {
            // 0 is returned when no row matches, when several rows match, or when the query
            // throws.
            int iSubType = 0;
            try
            {
                DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_SubType where Type = " + iCompType.ToString() + " and UserName = '" + EscapeSqlValue(strSubTypeUserName) + "';", "Component_SubType");
                if (tab != null)
                {
                    DataTable tbRes = tab.Tables["Component_SubType"];
                    // The value is taken only when exactly one row matches, so an ambiguous user
                    // name gives 0.
                    if (tbRes.Rows.Count == 1 && tbRes.Rows.Count == 1)
                        iSubType = Convert.ToInt32(tbRes.Rows[0]["SubType"]);
                }

            }
            catch
            {
            }
            return iSubType;
        }

        //for the material manager
        public DataTable GetComponentTypeTable()
        {
            // Null is returned when the query fails.
            DataTable tb = null;
            try
            {
                // The whole Component_Type table is returned as is, with no Size1 conversion.
                DataSet tab = SQLiteHelper.ExecuteDataset("Select * from Component_Type;", "Component_Type");
                if (tab != null)
                    tb = tab.Tables["Component_Type"];
            }
            catch
            {
            }
            return tb;
        }

        //for the material manager
        public DataTable GetComponentsTable()
        {
            // Null is returned when the query fails.
            DataTable tb = null;
            try
            {
                // The full Components table is returned without the Size1 conversion done by
                // GetTableData.
                DataSet tab = SQLiteHelper.ExecuteDataset("Select * from Components;", "Components");
                if (tab != null)
                    tb = tab.Tables["Components"];
            }
            catch
            {
            }
            return tb;
        }

        //for the mateiral manager
        public DataTable GetComponentSubTypeTable()
        {
            // Null is returned when the query fails.
            DataTable tb = null;
            try
            {
                DataSet tab = SQLiteHelper.ExecuteDataset("select * from Component_SubType;", "Component_SubType");
                if (tab != null)
                    tb = tab.Tables["Component_SubType"];
            }
            catch
            {
            }
            return tb;
        }
        //for material manager DataGridView
        public DataTable GetCompSubTypeTableForDataGrid()
        {
            // Null is returned when the query fails.
            DataTable tb = null;
            try
            {
                // The LEFT JOIN keeps subtypes whose Type has no Component_Type row; their
                // CompType comes back null. The aliases rename the type's user name to CompType
                // and the subtype description to CompSubType. Only subtypes of Type 19 or 23 are
                // listed.
                DataSet tab = SQLiteHelper.ExecuteDataset("select Component_Type.UserName CompType,Component_SubType.FittingDescription CompSubType,Component_SubType.UserName," +
                    "Component_SubType.VisioName,Component_SubType.ThrdPartyName1,Component_SubType.ThrdPartyName2 from Component_SubType" +
                    " left join Component_Type on Component_SubType.Type = Component_Type.Type where Component_SubType.Type = 19 or Component_SubType.Type = 23;", "Component_SubType");
                if (tab != null)
                    tb = tab.Tables["Component_SubType"];
            }
            catch
            {
            }
            return tb;
        }


        // for the convert SWMat Old way and ImportLib
        public Boolean IsComponentTypeTableExist(string strDBPath)
        {
            // False is returned when the file is missing, when a table is missing or too small,
            // and on any exception.
            bool bSuccess = false;
            try
            {
                if (File.Exists(strDBPath))
                {
                    // This switches the shared static connection to the given file, so later calls
                    // by any instance use it, whatever the result of the check.
                    SQLiteHelper.ConnectionStringLocalDB = strDBPath;
                    bool bTable1 = UtilityFunction.IsTableExistInDataBase("Component_Type");
                    bool bTable2 = UtilityFunction.IsTableExistInDataBase("Component_SubType");
                    // If only one of the two tables exists, that one is dropped as well, so they
                    // are never left half present.
                    if (!bTable1 || !bTable2)
                    {
                        if (bTable1)
                            UtilityFunction.DropTable("Component_Type");
                        if (bTable2)
                            UtilityFunction.DropTable("Component_SubType");
                    }
                    else
                    {
                        DataSet dsCompType = SQLiteHelper.ExecuteDataset("select * from Component_Type;", "Component_Type");
                        if (dsCompType != null)
                        {
                            // With 26 or more Component_Type rows the type table is accepted; with
                            // fewer, both tables are dropped. If the read returns null, nothing is
                            // dropped and the result stays false.
                            int iRowCount = dsCompType.Tables["Component_Type"].Rows.Count;
                            if (iRowCount >= CURRENTCOMPONENTTYPECOUNT)
                                bSuccess = true;
                            else
                            {
                                UtilityFunction.DropTable("Component_Type");
                                UtilityFunction.DropTable("Component_SubType");
                            }
                        }
                        if (bSuccess)
                        {
                            DataSet dsCompSubType = SQLiteHelper.ExecuteDataset("select * from Component_SubType;", "Component_SubType");
                            if (dsCompSubType != null)
                            {
                                DataTable dt = dsCompSubType.Tables["Component_SubType"];
                                // The subtype table must have an IsUserAdded column and at least
                                // 46 rows, or both tables are dropped. Example: 26 types and 40
                                // subtypes give false and leave neither table.
                                if (dt.Columns.Contains("IsUserAdded") && dt.Rows.Count >= CURRENTCOMPONENTSUBTYPECOUNT)
                                    bSuccess = true;
                                else
                                {
                                    bSuccess = false;
                                    UtilityFunction.DropTable("Component_Type");
                                    UtilityFunction.DropTable("Component_SubType");
                                }
                            }
                        }

                    }
                }




            }
            catch
            {
            }
            return bSuccess;
        }

        public DataTable GetUserAddedCompSubType()
        {
            // Null is returned when the query fails.
            DataTable tb = null;
            try
            {
                // Only subtypes with IsUserAdded set to 1 are listed, with the type and subtype
                // descriptions aliased as comptype and compsubtype.
                DataSet tab = SQLiteHelper.ExecuteDataset("select Component_Type.FittingDescription as comptype, Component_SubType.FittingDescription as compsubtype" +
                    ",Component_SubType.UserName as username from Component_SubType left join Component_Type on " +
                    " Component_SubType.Type = Component_Type.Type where Component_SubType.IsUserAdded = 1;", "Component_SubType");
                if (tab != null)
                    tb = tab.Tables["Component_SubType"];
            }
            catch
            {
            }
            return tb;
        }

        // the config table is merged with component table.
        public System.Data.DataTable GetConfigDataTableMergedCompDataTable(string strTabbleName, bool isConnected = false)
        {
            // Null is returned when the query fails.
            DataTable dtTable = null;
            try
            {
                String strSQL;
                // With isConnected set, only components whose SwDocID is NULL are joined in.
                // GetConfigDataTableWithPLMIDs takes the rows whose SwDocID is non-empty, so a row
                // holding an empty string appears in neither result.
                if (isConnected)
                {
                    strSQL = "SELECT* FROM " + strTabbleName + ", Components WHERE " + strTabbleName + ".ComponentID=Components.ID AND Components.SwDocID IS NULL;";
                }
                else
                {
                    // The comma join with the WHERE match pairs each configuration row with its
                    // component through ComponentID = Components.ID, so a configuration without a
                    // component is left out.
                    strSQL = "SELECT* FROM " + strTabbleName + ", Components WHERE " + strTabbleName + ".ComponentID=Components.ID;";
                }
                DataSet dsTable = SQLiteHelper.ExecuteDataset(strSQL, strTabbleName);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[strTabbleName];
                    // For pipe and tube configurations, Size1 is overwritten with NominalDiameter,
                    // so the later string conversion shows the nominal diameter.
                    if (strTabbleName.Equals("Configurations_Pipe") || strTabbleName.Equals("Configurations_Tube"))
                    {
                        for (int i = 0; i < dtTable.Rows.Count; i++)
                        {
                            dtTable.Rows[i]["Size1"] = dtTable.Rows[i]["NominalDiameter"];
                        }
                    }
                }
                    
            }
            catch
            {
            }
            // The conversion sits outside the try, so an exception from it is not caught here.
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }

        public System.Data.DataTable GetConfigDataTableWithPLMIDs(string strTabbleName)
        {
            // Null is returned when the query fails.
            DataTable dtTable = null;
            try
            {
                String strSQL;
                    // != '' also excludes NULL, because in SQL a comparison with NULL is never
                    // true, so only components with a non-empty SwDocID are kept.
                    strSQL = "SELECT* FROM " + strTabbleName + ", Components WHERE " + strTabbleName + ".ComponentID=Components.ID AND Components.SwDocID != '';";
                DataSet dsTable = SQLiteHelper.ExecuteDataset(strSQL, strTabbleName);
                if (dsTable != null)
                {
                    dtTable = dsTable.Tables[strTabbleName];
                    // As in the merged variant, pipe and tube rows take NominalDiameter as their
                    // Size1.
                    if (strTabbleName.Equals("Configurations_Pipe") || strTabbleName.Equals("Configurations_Tube"))
                    {
                        for (int i = 0; i < dtTable.Rows.Count; i++)
                        {
                            dtTable.Rows[i]["Size1"] = dtTable.Rows[i]["NominalDiameter"];
                        }
                    }

                }

            }
            catch
            {
            }
            // The Size1 conversion is done after the try, so its exceptions reach the caller.
            if (dtTable != null)
                if (dtTable.Columns.Contains("Size1"))
                    ChangeSizeColumnTypeToString(ref dtTable);
            return dtTable;
        }


        public void ChangeSizeColumnTypeToString(ref DataTable dataTable)
        {
            // The column type of an existing DataTable column cannot be changed once it holds
            // data, so a string column is added, filled, and then given the old name.
            dataTable.Columns.Add("Size1_Temp", typeof(string));
            // Each value is copied through ToString, so database nulls become empty strings and
            // numbers become their text form.
            foreach (DataRow row in dataTable.Rows)
                row["Size1_Temp"] = row["Size1"].ToString();

            // After the swap Size1 is the last column of the table instead of keeping its former
            // position; the table must already have a Size1 column, which every caller checks.
            dataTable.Columns.Remove("Size1");
            dataTable.Columns["Size1_Temp"].ColumnName = "Size1";
        }

        public string GetComponentTypeUserName(string fittingDescription)
        {
            // Stays empty unless exactly one Component_Type row has this description.
            String username = "";
            // No try block here, so a failing query reaches the caller; the description is escaped
            // before it is quoted.
            DataSet dsTable = SQLiteHelper.ExecuteDataset("SELECT UserName FROM Component_Type WHERE FittingDescription = '" + EscapeSqlValue(fittingDescription) + "';", "Component_Type");
            if (dsTable != null)
            {
                DataTable dt = dsTable.Tables["Component_Type"];
                if (dt.Rows.Count == 1)
                {
                    username = dt.Rows[0]["UserName"].ToString();
                }
            }
            return username;
        }
    }
}
