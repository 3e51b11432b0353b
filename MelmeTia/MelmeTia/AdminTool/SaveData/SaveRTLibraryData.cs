/*
 * Writes edits from an administration grid back to a SQLite piping library. SaveTableDataToDB
 * loads the original tables into the FilterDataMgr's dataset and then moves components whose type
 * was changed in the grid. For each such component, its configurations and connection points are
 * copied into model objects, the old rows are marked deleted, and the copies are re-added to the
 * new type's tables. Next, grid rows holding a cell whose text equals WPF's Colors.Red string are
 * copied into the Components and per-type configuration tables. The dataset in
 * dataMgr.DBOriginTables is shared state that every helper reads and edits in place, and all of it
 * is written to the database in one commit bracket that is rolled back if the write reports
 * failure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

using SQLiteManager;

using SWCommonComponents;
using SWCommonProperties;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;

using EnumUtility;

using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.AdminTool.SaveData
{
    /// <summary>
    /// Keeps no state of its own: every helper works on the DataTables passed in or on
    /// dataMgr.DBOriginTables, and most helpers return 0 whatever they do, with -1 only for a few
    /// missing-table or unknown-type cases.
    /// </summary>
    public class SaveRTLibraryData : SaveRTLibraryDataBase
    {
        public SaveRTLibraryData() { }

        /// <summary>
        /// Returns 0 after a successful save, and also when dtData or dataMgr is null or no table
        /// index is selected, in which case the database is not touched. Returns -1 if the database
        /// file is missing or the dataset write fails. arrSelTableIndex and dtData are both changed
        /// in place: component types reached by a type migration are appended to the selection, and
        /// their rows are merged into the grid data. arrShownColumn limits which columns are copied
        /// from the grid into the database tables.
        /// </summary>
        public override int SaveTableDataToDB(DataTable dtData, List<int> arrSelTableIndex,
            FilterDataMgr dataMgr, List<string> arrShownColumn)
        {
            if (dtData == null || arrSelTableIndex.Count == 0 || dataMgr == null)
            {
                return 0;
            }

            // The file check comes before the wait cursor is set, so this early return leaves the
            // cursor as it was.
            string strDatabasePathname = PipingDBUtility.GetDataBasePathName();
            if (!File.Exists(strDatabasePathname))
            {
                return -1;
            }

            // From here both return paths reset the cursor, so any new exit added below must call
            // SetNormalCursor as well.
            SWApiUtility.SetWaitCursor();

            c_PipingLibSQLiteMgr sqliteMgr = new c_PipingLibSQLiteMgr();
            sqliteMgr.SetDataBaseSource(strDatabasePathname);

            // Turn on commit mode
            sqliteMgr.StartCommit();

            // Runs before MoveModelDataToCorrectTable and UpdateDataToDataSet, since both read and
            // edit the tables of dataMgr.DBOriginTables.
            dataMgr.FillDBOriginTables();

            List<string> arrChangedTableName = new List<string>();
            // Moves components whose ComponentType in the grid differs from the database, and
            // collects the name of every table it touched; the same name may appear more than
            // once.
            MoveModelDataToCorrectTable(dtData, dataMgr, ref arrChangedTableName);

            // A migration can move a component into a type that was not selected. That type is
            // appended to the selection here, so its configuration table is updated below, and its
            // current rows are merged into dtData. For example, if only valves were selected and a
            // component moved to equipment, the equipment index is appended. Names that map to no
            // component type (-1) are skipped.
            for (int i = 0; i < arrChangedTableName.Count; i++)
            {
                int iSelCompTypeEnum = AdminToolUtility.GetComponentTypeFromConfigDataBaseTabeName(arrChangedTableName[i]);
                if (iSelCompTypeEnum != -1 && !arrSelTableIndex.Contains(iSelCompTypeEnum))
                {
                    arrSelTableIndex.Add(iSelCompTypeEnum);

                    DataTable dtComponent = sqliteMgr.GetConfigDataTableMergedCompDataTable(
                        arrChangedTableName[i], false);
                    if (dtComponent != null)
                    {
                        dtData.Merge(dtComponent);
                    }
                }
            }

            // Runs after the migration, so the configuration updates can find the rows
            // ReSaveConfiguration has just added (see MakeDestTableIDSameWithSrcTable).
            UpdateDataToDataSet(dtData, arrSelTableIndex, dataMgr, arrShownColumn);

            // Tables handed to UpdateDataSet: Components, then each selected configuration table,
            // then any other table the migration changed, such as an old configuration table or
            // ConnectionPoints. The Contains check keeps each changed name once even though
            // arrChangedTableName can hold repeats.
            List<string> arrTableNames = new List<string>();
            arrTableNames.Add("Components");

            for (int i = 0; i < arrSelTableIndex.Count; i++)
            {
                string strName = AdminToolUtility.GetConfigDataBaseTableNameByCompType(arrSelTableIndex[i]);
                arrTableNames.Add(strName);
            }

            for (int i = 0; i < arrChangedTableName.Count; i++)
            {
                if (!arrTableNames.Contains(arrChangedTableName[i]))
                {
                    arrTableNames.Add(arrChangedTableName[i]);
                }
            }

            // Save data to source data base; a failed write is rolled back and not reported as saved.
            if (sqliteMgr.UpdateDataSet(dataMgr.DBOriginTables, arrTableNames.ToArray()) != 0)
            {
                sqliteMgr.DataRollBack();
                SWApiUtility.SetNormalCursor();
                return -1;
            }

            // Turn on save mode
            sqliteMgr.EndCommit();

            SWApiUtility.SetNormalCursor();

            // The success message is reached only after EndCommit; failure paths show nothing and
            // leave the return value to the caller.
            string strMessage = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
            string strTitle = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            System.Windows.MessageBox.Show(strMessage, strTitle,
                System.Windows.MessageBoxButton.OK,
                System.Windows.MessageBoxImage.Information);

            return 0;
        }

        /// <summary>
        /// Builds two lists parallel to arrSelTableIndex (the configuration table name and the
        /// user-facing type name for each index), then updates one component type per index.
        /// Position i in all three lists refers to the same type. Always returns 0.
        /// </summary>
        private int UpdateDataToDataSet(DataTable dtData, List<int> arrSelTableIndex, FilterDataMgr dataMgr, List<string> arrShownColumn)
        {
            List<string> arrConfigTableName = new List<string>();
            for (int i = 0; i < arrSelTableIndex.Count; i++)
            {
                string strName = AdminToolUtility.GetConfigDataBaseTableNameByCompType(arrSelTableIndex[i]);
                arrConfigTableName.Add(strName);
            }

            List<string> arrCompTypeUserName = new List<string>();
            for (int i = 0; i < arrSelTableIndex.Count; i++)
            {
                string strName = AdminToolUtility.GetStringCompTypeUserName((int)AdminToolUtility.GetDBCompTypeEnum(arrSelTableIndex[i]));
                arrCompTypeUserName.Add(strName);
            }

            for (int i = 0; i < arrConfigTableName.Count; i++)
            {
                UpdateOneCompDataToDataSet(dtData, arrConfigTableName[i], arrSelTableIndex[i],
                    arrCompTypeUserName[i], dataMgr, arrShownColumn);
            }

            return 0;
        }

        /// <summary>
        /// Adds one record per row of dt that has at least one cell whose text equals
        /// Colors.Red.ToString(), which serves here as the changed-row marker. The inner break
        /// stops at the first such cell, so a row with three red cells still yields one record.
        /// Rows with no red cell are ignored, and an empty table adds nothing. Each row must have
        /// ComponentName and ConfigName columns.
        /// </summary>
        private int GetArrDBRecords(DataTable dt, ref List<ChangedDBRecords> arrDBRecords)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                for (int k = 0; k < dt.Columns.Count; k++)
                {
                    if (dt.Rows[i][k].ToString().Equals(System.Windows.Media.Colors.Red.ToString()))
                    {
                        ChangedDBRecords oneRec = new ChangedDBRecords();
                        oneRec.fileName = dt.Rows[i]["ComponentName"].ToString();
                        oneRec.configName = dt.Rows[i]["ConfigName"].ToString();

                        arrDBRecords.Add(oneRec);
                        break;
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Copies the changed grid rows of one component type into the original dataset in three
        /// steps. First the Components table, matched on grid ID1 and ComponentType. Then
        /// UserAttributes_Component, where rows for deleted filter columns are removed. Last the
        /// type's configuration table, matched on ID. Changed rows of type Connectors are included
        /// for every type. Always returns 0.
        /// </summary>
        private int UpdateOneCompDataToDataSet(DataTable dtData, string strConfigTableName, int iSelCompTypeEnum, string strCompTypeUserName, FilterDataMgr dataMgr, List<string> arrShownColumn)
        {
            List<ChangedDBRecords> arrDBRecords = new List<ChangedDBRecords>();
            // Rescans the whole grid for red cells; the result is the same for every component
            // type processed.
            GetArrDBRecords(dtData, ref arrDBRecords);

            DataTable dtCompDesData = dataMgr.DBOriginTables.Tables["Components"];
            DataTable dtCompSrcData = GetComponentDataTable(dtData, strCompTypeUserName, arrDBRecords);

            // Positional pairs: grid column ID1 is compared with Components.ID, and ComponentType
            // with ComponentType.
            string[] arrSrcCompFilerColumn = new string[] { "ID1", "ComponentType" };
            string[] arrDesCompFilerColumn = new string[] { "ID", "ComponentType" };
            List<string> arrCompUpdateColumn = GetDataTableUpdateColumn(arrShownColumn, dtCompDesData);
            // ModifiedTime is always included, and UpdateCompDataTable stamps it with the current
            // time instead of copying the grid value. Because the list is never empty, the
            // Components step always runs, even when no shown column exists in Components.
            arrCompUpdateColumn.Add("ModifiedTime");

            // Update Components
            UpdateCompDataTable(dtCompSrcData, dtCompDesData, arrCompUpdateColumn,
                arrSrcCompFilerColumn, arrDesCompFilerColumn, strCompTypeUserName);

            DataTable dtUserAttributesDesData = dataMgr.DBOriginTables.Tables["UserAttributes_Component"];
            // Keeps only the deleted filter headers that are also column names in
            // UserAttributes_Component; the rows whose FieldName equals one of them are removed
            // next.
            List<string> arrDeleteColumn = GetDataTableDeleteColumn(dataMgr.arrDelFilterData, dtUserAttributesDesData);

            // Update UserAttributes_Component
            UpdateCompUserAttributesTable(dtUserAttributesDesData, arrDeleteColumn);

            // Get Config source data tables
            DataTable dtConfigSrcData = GetConfigSrcDataTable(dtData, strCompTypeUserName, arrDBRecords);

            // Update Config data table
            DataTable dtConfigDesData = dataMgr.DBOriginTables.Tables[strConfigTableName];
            // Configuration rows are matched on ID in both tables. UpdateDataTable may first
            // rewrite the grid's ID to that of a row re-added by a migration.
            string[] arrConfigSrcFilterColumn = new string[] { "ID" };
            string[] arrConfigDesFilterColumn = new string[] { "ID" };
            // Valves, other fittings and equipment go through UpdateFittingDataTable, which also
            // receives the ConnectionPoints table; every other type goes straight to
            // UpdateDataTable.
            if (iSelCompTypeEnum == (int)e_ComponentTypes.e_Valves ||
                iSelCompTypeEnum == (int)e_ComponentTypes.e_OtherFittings ||
                iSelCompTypeEnum == (int)e_ComponentTypes.e_Equipment)
            {
                DataTable dtConfigCPDesData = dataMgr.DBOriginTables.Tables["ConnectionPoints"];
                UpdateFittingDataTable(dtConfigSrcData, dtConfigDesData, dtConfigCPDesData,
                    arrShownColumn, arrConfigSrcFilterColumn, strConfigTableName);
            }
            else
            {
                List<string> arrConfigUpdateColumn = GetDataTableUpdateColumn(arrShownColumn, dtConfigDesData);

                UpdateDataTable(dtConfigSrcData, dtConfigDesData, arrConfigUpdateColumn,
                    arrConfigSrcFilterColumn, arrConfigDesFilterColumn);
            }

            return 0;
        }

        /// <summary>
        /// Writes the shown columns that also exist in the fitting's configuration table, matching
        /// on arrFilterColumn in both tables, and returns 0. An empty column list returns at once.
        /// </summary>
        private int UpdateFittingDataTable(DataTable dtSrcData, DataTable dtDesData,
            DataTable dtDesCPData, List<string> arrUpdateColumn, 
            string[] arrFilterColumn, string strConfigTableName)
        {
            if (arrUpdateColumn.Count == 0)
            {
                return 0;
            }

            List<string> arrCPColumn = new List<string>();
            List<string> arrDataTableColumn = new List<string>();
            for (int i = 0; i < arrUpdateColumn.Count; i++)
            {
                string strHeaderName = arrUpdateColumn[i];
                if (!dtDesData.Columns.Contains(strHeaderName) &&
                    dtDesCPData.Columns.Contains(strHeaderName))
                {
                    arrCPColumn.Add(arrUpdateColumn[i]);
                }
                else
                {
                    arrDataTableColumn.Add(arrUpdateColumn[i]);
                }
            }

            List<string> arrConfigUpdateColumn = GetDataTableUpdateColumn(
                arrUpdateColumn, dtDesData);

            // Update Config data table
            UpdateDataTable(dtSrcData, dtDesData, arrConfigUpdateColumn,
                arrFilterColumn, arrFilterColumn);

            return 0;
        }

        /// <summary>
        /// Matches each source row to a ConnectionPoints row by ConfigTableName equal to
        /// strConfigTableName and ConfigurationID equal to the source's ID2. A single match has the
        /// listed columns overwritten. No match adds a new row with only those columns set. Two or
        /// more matches leave the table untouched for that row.
        /// </summary>
        private int UpdateConnectionPointTable(DataTable dtSrcData, DataTable dtDesData,
            List<string> arrUpdateColumn, string strConfigTableName)
        {
            if (arrUpdateColumn.Count == 0)
            {
                return 0;
            }

            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string str = dtSrcData.Rows[i]["ID2"].ToString();

                // Single quotes are doubled so a value such as O'Ring stays inside the
                // DataTable.Select string literal.
                string strFilter = "ConfigTableName = '" + strConfigTableName.Replace("'", "''") + "' AND ";
                strFilter = strFilter + "ConfigurationID = '" + str.Replace("'", "''") + "'";

                DataRow[] arrRows = dtDesData.Select(strFilter);
                if (arrRows.Length == 1)
                {
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        arrRows[0][strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                    }
                }
                else if (arrRows.Length == 0)
                {
                    DataRow rowNew = dtDesData.NewRow();
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        rowNew[strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                    }

                    dtDesData.Rows.Add(rowNew);
                }
            }

            return 0;
        }

        /// <summary>
        /// Upserts rows into Components. For each source row a Select filter is built by pairing
        /// arrFilterSrcColumn[j], read from the source row, with arrFilterDesColumn[j], the column
        /// tested, so the destination array must be at least as long as the source array. Exactly
        /// one match is updated, no match adds a row, and two or more matches are skipped.
        /// </summary>
        private int UpdateCompDataTable(DataTable dtSrcData, DataTable dtDesData,
            List<string> arrUpdateColumn, string[] arrFilterSrcColumn,
            string[] arrFilterDesColumn, string strCompType)
        {
            if (arrUpdateColumn.Count == 0)
            {
                return 0;
            }

            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string strFilter = "";
                for (int j = 0; j < arrFilterSrcColumn.Length; j++)
                {
                    string strSrcColumn = arrFilterSrcColumn[j];
                    string strFilterValue = dtSrcData.Rows[i][strSrcColumn].ToString().Replace("'", "''");

                    // Example: with ID1 = 12 and ComponentType = Valve, the filter becomes ID='12'
                    // AND ComponentType='Valve'; only the last pair omits the trailing AND.
                    if (j == arrFilterSrcColumn.Length - 1)
                    {
                        strFilter = strFilter + arrFilterDesColumn[j] + "='" + strFilterValue + "'";
                    }
                    else
                    {
                        strFilter = strFilter + arrFilterDesColumn[j] + "='" + strFilterValue + "' AND ";
                    }
                }

                DataRow[] arrRows = dtDesData.Select(strFilter);
                if (arrRows.Length == 1)
                {
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        // ModifiedTime is never read from the source. It gets the current local
                        // time in myDateTimeUtility.m_strTimeFormat, for updated and new rows
                        // alike.
                        if (strUpdateColumn.Equals("ModifiedTime"))
                        {
                            arrRows[0][strUpdateColumn] = myDateTimeUtility.ConvertToStringFromDateTime(DateTime.Now,
                                myDateTimeUtility.m_strTimeFormat);
                        }
                        else
                        {
                            arrRows[0][strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                        }
                    }
                }
                else if (arrRows.Length == 0)
                {
                    // A new row gets only the update columns; its other columns, including ID
                    // unless it is listed, keep the table's defaults.
                    DataRow rowNew = dtDesData.NewRow();
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        if (strUpdateColumn.Equals("ModifiedTime"))
                        {
                            rowNew[strUpdateColumn] = myDateTimeUtility.ConvertToStringFromDateTime(DateTime.Now,
                                myDateTimeUtility.m_strTimeFormat);
                        }
                        else
                        {
                            rowNew[strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                        }
                    }

                    dtDesData.Rows.Add(rowNew);
                }
            }

            return 0;
        }

        /// <summary>
        /// Same upsert as UpdateCompDataTable for configuration tables, but without the
        /// ModifiedTime stamp. It may first change the ID of source rows, so that rows added
        /// earlier in this save are found by the ID filter instead of being added a second time.
        /// </summary>
        private int UpdateDataTable(DataTable dtSrcData, DataTable dtDesData,
            List<string> arrUpdateColumn, string[] arrFilterSrcColumn, string[] arrFilterDesColumn)
        {
            if (arrUpdateColumn.Count == 0)
            {
                return 0;
            }

            // Make the ID of new added records in dest table has the same ID with new 
            // added records in src table.
            MakeDestTableIDSameWithSrcTable(dtDesData, dtSrcData, "ConfigName");

            // Example: a migrated configuration named A was re-added with ID 57 while the grid
            // still holds its old ID 12. After the call above, the source row holds 57, so the
            // filter ID='57' finds the new row and updates it rather than adding a duplicate.
            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string strFilter = "";
                for (int j = 0; j < arrFilterSrcColumn.Length; j++)
                {
                    string strSrcColumn = arrFilterSrcColumn[j];
                    string strFilterValue = dtSrcData.Rows[i][strSrcColumn].ToString().Replace("'", "''");

                    if (j == arrFilterSrcColumn.Length - 1)
                    {
                        strFilter = strFilter + arrFilterDesColumn[j] + "='" + strFilterValue + "'";
                    }
                    else
                    {
                        strFilter = strFilter + arrFilterDesColumn[j] + "='" + strFilterValue + "' AND ";
                    }
                }

                // Two or more matches are skipped without any change.
                DataRow[] arrRows = dtDesData.Select(strFilter);
                if (arrRows.Length == 1)
                {
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        arrRows[0][strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                    }
                }
                else if (arrRows.Length == 0)
                {
                    DataRow rowNew = dtDesData.NewRow();
                    for (int j = 0; j < arrUpdateColumn.Count; j++)
                    {
                        string strUpdateColumn = arrUpdateColumn[j];
                        rowNew[strUpdateColumn] = dtSrcData.Rows[i][strUpdateColumn];
                    }

                    dtDesData.Rows.Add(rowNew);
                }
            }

            return 0;
        }

        /// <summary>
        /// Edits dtSrc, not dtDest. For each source row it looks for the first destination row in
        /// Added state with the same strIDColumn value; if the two ID columns differ, it copies the
        /// destination ID into the source row. Unchanged, modified or deleted destination rows are
        /// never matched, and a source row with no match keeps its ID. Always returns 0.
        /// </summary>
        private int MakeDestTableIDSameWithSrcTable(DataTable dtDest, DataTable dtSrc, string strIDColumn)
        {
            int iSrcRowCount = dtSrc.Rows.Count;
            for (int i = 0; i < iSrcRowCount; i++)
            {
                string strSrcID = dtSrc.Rows[i][strIDColumn].ToString();

                int iDestRowCount = dtDest.Rows.Count;
                for (int j = 0; j < iDestRowCount; j++)
                {
                    if (dtDest.Rows[j].RowState == DataRowState.Added)
                    {
                        string strDestID = dtDest.Rows[j][strIDColumn].ToString();
                        if (strSrcID.Equals(strDestID))
                        {
                            // Src ID is the same with Dest ID.
                            string strSrcConfigID = dtSrc.Rows[i]["ID"].ToString();
                            string strDestConfigID = dtDest.Rows[j]["ID"].ToString();
                            if (strSrcConfigID.Equals(strDestConfigID))
                            {
                                // Source Configuration is the same with Dest Configuration
                                // so no need to change.
                                break;
                            }
                            
                            // Stored as the string form of the destination ID. The source table's
                            // columns were created without a type, so they hold strings anyway.
                            dtSrc.Rows[i]["ID"] = strDestConfigID;
                            break;
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// For each name, removes every row whose FieldName equals it. Select returns a separate
        /// array, so removing its rows inside the loop does not disturb the rows still to be
        /// removed.
        /// </summary>
        private int UpdateCompUserAttributesTable(DataTable dtUserAttributes, List<string> arrDelColumn)
        {
            for (int i = 0; i < arrDelColumn.Count; i++)
            {
                string strColumnName = arrDelColumn[i];

                DataRow[] arrRow = dtUserAttributes.Select("FieldName = '" + strColumnName.Replace("'", "''") + "'");
                for (int j = 0; j < arrRow.Length; j++)
                {
                    dtUserAttributes.Rows.Remove(arrRow[j]);
                }
            }

            return 0;
        }

        /// <summary>
        /// Builds a string-typed copy of dtSrcData holding the rows of strCompType or Connectors
        /// whose ConfigName appears in the changed records. Column order matches the source, so
        /// values are copied by position. The source table is not changed.
        /// </summary>
        private DataTable GetConfigSrcDataTable(DataTable dtSrcData, string strCompType, List<ChangedDBRecords> arrChangedRecords)
        {
            DataTable dtSrc = new DataTable();
            for (int i = 0; i < dtSrcData.Columns.Count; i++)
            {
                dtSrc.Columns.Add(dtSrcData.Columns[i].ColumnName);
            }

            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string strTableName = dtSrcData.Rows[i]["ComponentType"].ToString();
                bool bFound = false;

                for (int j = 0; j < arrChangedRecords.Count; j++)
                {
                    if (arrChangedRecords[j].configName.Equals(dtSrcData.Rows[i]["ConfigName"].ToString()))
                    {
                        bFound = true;
                        break;
                    }
                }

                // Both conditions are required: a changed configuration of another type is left
                // out, and Connectors rows pass whatever strCompType is.
                if ((strTableName.Equals(strCompType) || strTableName.Equals("Connectors")) && bFound)
                {
                    DataRow row = dtSrc.NewRow();
                    for (int k = 0; k < dtSrcData.Rows[i].ItemArray.Length; k++)
                    {
                        row[k] = dtSrcData.Rows[i].ItemArray[k];
                    }
                    dtSrc.Rows.Add(row);
                }
            }

            return dtSrc;
        }

        /// <summary>
        /// Works like GetConfigSrcDataTable but matches on ComponentName and keeps only the first
        /// qualifying row for each name, so a component with several configuration rows yields one
        /// Components row. Example: rows (P1, cfg A) and (P1, cfg B), both red, give one row, the
        /// one for cfg A.
        /// </summary>
        private DataTable GetComponentDataTable(DataTable dtSrcData, string strCompType, List<ChangedDBRecords> arrChangedRecords)
        {
            DataTable dtSrc = new DataTable();
            for (int i = 0; i < dtSrcData.Columns.Count; i++)
            {
                dtSrc.Columns.Add(dtSrcData.Columns[i].ColumnName);
            }

            List<string> arrCompName = new List<string>();
            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string strCompTableName = dtSrcData.Rows[i]["ComponentType"].ToString();
                if (strCompTableName.Equals(strCompType) || strCompTableName.Equals("Connectors"))
                {
                    string strName = dtSrcData.Rows[i]["ComponentName"].ToString();
                    bool bFound = false;
                    for (int j = 0; j < arrChangedRecords.Count; j++)
                    {
                        if (arrChangedRecords[j].fileName.Equals(strName))
                        {
                            bFound = true;
                            break;
                        }
                    }

                    if (!arrCompName.Contains(strName) && bFound)
                    {
                        DataRow row = dtSrc.NewRow();
                        for (int k = 0; k < dtSrcData.Rows[i].ItemArray.Length; k++)
                        {
                            row[k] = dtSrcData.Rows[i].ItemArray[k];
                        }
                        dtSrc.Rows.Add(row);

                        arrCompName.Add(strName);
                    }
                }
            }

            return dtSrc;
        }

        /// <summary>
        /// Returns the entries of arrShownColumn that are exact, case-sensitive column names of
        /// dtData, in arrShownColumn's order. Repeated entries stay repeated. An empty or fully
        /// foreign list gives an empty result, which makes the update methods return at once.
        /// </summary>
        private List<string> GetDataTableUpdateColumn(List<string> arrShownColumn, DataTable dtData)
        {
            List<string> arrResults = new List<string>();

            for (int i = 0; i < arrShownColumn.Count; i++)
            {
                string strHeaderName = arrShownColumn[i];
                for (int j = 0; j < dtData.Columns.Count; j++)
                {
                    if (dtData.Columns[j].ColumnName.Equals(strHeaderName))
                    {
                        arrResults.Add(strHeaderName);
                        break;
                    }
                }
            }

            return arrResults;
        }

        /// <summary>
        /// Same filter as GetDataTableUpdateColumn, applied to the HeaderName of each deleted
        /// filter.
        /// </summary>
        private List<string> GetDataTableDeleteColumn(List<FilterData> arrDelFilter, DataTable dtData)
        {
            List<string> arrResults = new List<string>();

            for (int i = 0; i < arrDelFilter.Count; i++)
            {
                string strHeaderName = arrDelFilter[i].HeaderName;
                for (int j = 0; j < dtData.Columns.Count; j++)
                {
                    if (dtData.Columns[j].ColumnName.Equals(strHeaderName))
                    {
                        arrResults.Add(strHeaderName);
                        break;
                    }
                }
            }

            return arrResults;
        }

        // Migrate the altered model data to correct table in original dataset
        private int MoveModelDataToCorrectTable(DataTable dtSrcData, FilterDataMgr dataMgr, ref List<string> arrChangedTableName)
        {
            // Check whether the model type is altered
            DataTable dtComponents = dataMgr.DBOriginTables.Tables["Components"];
            if (dtComponents == null && dtSrcData == null)
            {
                return -1;
            }

            // Maps the grid's type user names to database type numbers.
            DataTable dtCompType = dataMgr.DBOriginTables.Tables["Component_Type"];

            // Collect the changed data
            List<string> arrChangedModelName = new List<string>();
            // Store the new model data, and call the save data function to save new model data.
            List<SWComponentBase> arrChangedModel = new List<SWComponentBase>();

            SWObjectFactory objFactory = new SWObjectFactory();

            // Only the first Components row with the same ComponentName is considered. A match
            // whose type is unchanged, or whose name was already handled, ends the inner search.
            for (int i = 0; i < dtSrcData.Rows.Count; i++)
            {
                string strSrcComponentName = dtSrcData.Rows[i]["ComponentName"].ToString();
                // The grid's ComponentType holds the type's user name, the same text looked up in
                // Component_Type.UserName.
                string strSrcComponentTypeEnum = dtSrcData.Rows[i]["ComponentType"].ToString();

                for (int j = 0; j < dtComponents.Rows.Count; j++)
                {
                    string strDataBaseComponentName = dtComponents.Rows[j]["ComponentName"].ToString();
                    string strDataBaseComponentTypeEnum = dtComponents.Rows[j]["ComponentType"].ToString();
                    if (strDataBaseComponentName.Equals(strSrcComponentName))
                    {
                        if (strDataBaseComponentTypeEnum.Equals(strSrcComponentTypeEnum) ||
                            arrChangedModelName.Contains(strSrcComponentName))
                        {
                            break;
                        }

                        // Example: a grid row reads Equipment while Components holds Valve. The
                        // text Equipment is looked up in Component_Type to get its Type number,
                        // and that number is mapped to the component enum. A result of e_NoDefine
                        // leaves the component where it is.
                        e_ComponentTypes eNewCompType = AdminToolUtility.GetCompTypeByDataBaseEnum(
                            GetDataBaseCompTypeEnumValue(dtCompType, strSrcComponentTypeEnum) );
                        if (eNewCompType == e_ComponentTypes.e_NoDefine)
                        {
                            break;
                        }

                        arrChangedModelName.Add(strSrcComponentName);
                        // The new object starts with only its ComponentName property.
                        // FillChangedModelData adds the other columns later, and
                        // GetChangedComponentByName finds the object by this property.
                        SWComponentBase oneComp = objFactory.CreateSWComponent(eNewCompType);

                        // Name
                        SWCommonBaseProperty prop = objFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCompProp);
                        prop.PropertyName = "ComponentName";
                        prop.PropValue = strSrcComponentName;
                        oneComp.InsertOneCompProperty(prop);

                        // Generate the new model data.
                        arrChangedModel.Add(oneComp);

                        break;
                    }
                }
            }

            // With no changed component the three steps below are skipped, so the tables and
            // arrChangedTableName stay as they were.
            if (arrChangedModelName.Count == 0)
            {
                return 0;
            }

            // Fill migrated model data
            FillChangedModelData(arrChangedModel, dataMgr);

            // Delete the old migrated model data.
            List<DataRow> arrChangedCompRow = null;
            // Order matters. FillChangedModelData must read the old configuration and
            // connection-point rows before this call marks them Deleted, because a Deleted row's
            // current values can no longer be read. This call also returns the Components rows
            // that ReSaveChangedModelNewData updates in place; those rows are kept, not deleted.
            DeleteChangedModelOldData(arrChangedModelName, dataMgr, ref arrChangedTableName, out arrChangedCompRow);

            // Save the dynamic created new model data into the table
            ReSaveChangedModelNewData(arrChangedModel, arrChangedCompRow, dataMgr, ref arrChangedTableName);

            return 0;
        }

        /// <summary>
        /// Returns the Type of the first Component_Type row whose UserName equals strUserName
        /// exactly, or 0 when none does. A non-numeric Type makes Convert.ToInt32 throw.
        /// </summary>
        private int GetDataBaseCompTypeEnumValue(DataTable dtCompType, string strUserName)
        {
            int iValue = 0;

            for (int i = 0, iCount = dtCompType.Rows.Count; i < iCount; i++)
            {
                if (dtCompType.Rows[i]["UserName"].ToString().Equals(strUserName))
                {
                    iValue = Convert.ToInt32(dtCompType.Rows[i]["Type"].ToString());
                    break;
                }
            }

            return iValue;
        }

        /// <summary>
        /// Linear search by the ComponentName property; returns null when no model has that name.
        /// Each model created in MoveModelDataToCorrectTable gets that property first.
        /// </summary>
        private SWComponentBase GetChangedComponentByName(string strName, List<SWComponentBase> arrChangedModel)
        {
            SWComponentBase oneComp = null;

            for (int i = 0, iCount = arrChangedModel.Count; i < iCount; i++)
            {
                string strCompName = arrChangedModel[i].GetCompPropertyByName("ComponentName").PropValue;
                if (strName.Equals(strCompName))
                {
                    oneComp = arrChangedModel[i];
                    break;
                }
            }

            return oneComp;
        }

        /// <summary>
        /// Adds to oneConfig one connection point per ConnectionPoints row whose ConfigTableName
        /// and ConfigurationID equal the given values. Every column except ID and ConfigurationID
        /// becomes a string property. ConfigTableName is copied too, and ReSaveCPoint later
        /// overwrites it with the new table name. Returns -1 if the table is missing, otherwise 0.
        /// </summary>
        private int FillConfigCPoint(SWConfigBase oneConfig, string strConfigTableName,
            string strConfigID, FilterDataMgr dataMgr)
        {
            string strTableName = "ConnectionPoints";
            DataTable dt = dataMgr.DBOriginTables.Tables[strTableName];
            if (dt == null)
            {
                return -1;
            }

            int iRows = dt.Rows.Count;
            SWObjectFactory objFactory = new SWObjectFactory();
            for (int i = 0; i < iRows; i++)
            {
                string strName = dt.Rows[i]["ConfigTableName"].ToString();
                string strID = dt.Rows[i]["ConfigurationID"].ToString();

                if (strName.Equals(strConfigTableName) && strID.Equals(strConfigID))
                {
                    SWCPoint oneCP = objFactory.CreateSWCPoint();
                    oneCP.DBTableName = strTableName;

                    for (int k = dt.Columns.Count, j = 0; j < k; j++)
                    {
                        string strColumnName = dt.Columns[j].ColumnName;
                        if (strColumnName.Equals("ID") || strColumnName.Equals("ConfigurationID"))
                        {
                            continue;
                        }

                        string strValue = dt.Rows[i][strColumnName].ToString();

                        SWCommonBaseProperty prop = objFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCPointProp);
                        prop.PropertyName = strColumnName;
                        prop.PropValue = strValue;

                        oneCP.InsertOneCPointProperty(prop);
                    }

                    oneConfig.InsertOneConfigCPoint(oneCP);
                }
            }

            return 0;
        }

        /// <summary>
        /// Copies each configuration row of the component's old type whose ComponentID equals
        /// strCompID into a configuration object tagged with the table name of the component's new
        /// type. ID and ComponentID are dropped because ReSaveConfiguration assigns fresh ones.
        /// Connection points are looked up by the old table name and the old configuration ID.
        /// Returns -1 if the old type name is unknown.
        /// </summary>
        private int FillCompConfigurations(SWComponentBase oneComp, string strOldCompType, string strCompID, FilterDataMgr dataMgr)
        {
            DataTable dtCompType = dataMgr.DBOriginTables.Tables["Component_Type"];
            e_ComponentTypes eCompType = AdminToolUtility.GetCompTypeByDataBaseEnum(
                GetDataBaseCompTypeEnumValue(dtCompType, strOldCompType));
            if (eCompType == e_ComponentTypes.e_NoDefine)
            {
                return -1;
            }

            string strSrcTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)eCompType);
            string strDesTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)oneComp.ComponentType);

            DataTable dt = dataMgr.DBOriginTables.Tables[strSrcTableName];
            int iRows = dt.Rows.Count;
            SWObjectFactory objFactory = new SWObjectFactory();
            for (int i = 0; i < iRows; i++)
            {
                string strID = dt.Rows[i]["ComponentID"].ToString();
                if (strCompID.Equals(strID))
                {
                    // Found the config data
                    SWConfigBase oneConfig = objFactory.CreateSWConfiguration(AdminToolUtility.GetConfigTypesByCompType(eCompType));
                    // The configuration object's type comes from the old component type, while its
                    // table name is that of the new type.
                    oneConfig.DBTableName = strDesTableName;
                    if (oneConfig != null)
                    {
                        for (int k = dt.Columns.Count, j = 0; j < k; j++)
                        {
                            string strColumnName = dt.Columns[j].ColumnName;
                            if (strColumnName.Equals("ID") || strColumnName.Equals("ComponentID"))
                            {
                                continue;
                            }

                            string strValue = dt.Rows[i][strColumnName].ToString();

                            SWCommonBaseProperty prop = objFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingConfigProp);
                            prop.PropertyName = strColumnName;
                            prop.PropValue = strValue;

                            oneConfig.InsertOneConfigProperty(prop);
                        }

                        // Other fittings and valves carry connection points only when
                        // SearchInCPTable is "1". Equipment always looks them up, and other types
                        // carry none.
                        if (eCompType == e_ComponentTypes.e_OtherFittings ||
                            eCompType == e_ComponentTypes.e_Valves)
                        {
                            string searchCPTable = dt.Rows[i]["SearchInCPTable"].ToString();
                            string strConfigID = dt.Rows[i]["ID"].ToString();

                            if (searchCPTable.Equals("1"))
                            {
                                // Get the connection points based on config ID
                                FillConfigCPoint(oneConfig, strSrcTableName, strConfigID, dataMgr);
                            }
                        }
                        else if (eCompType == e_ComponentTypes.e_Equipment) // Equipment
                        {
                            // Get the connection points based on config ID
                            string strConfigID = dt.Rows[i]["ID"].ToString();
                            FillConfigCPoint(oneConfig, strSrcTableName, strConfigID, dataMgr);
                        }

                        oneComp.InsertOneCompConfig(oneConfig);
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// For each Components row whose name matches a changed model, copies every column except
        /// ID and ComponentName (already set) into the model as string properties, then loads its
        /// configurations. ComponentType is copied with its old value here.
        /// ReSaveChangedModelNewData sets the table row's type from the model's ComponentType, not
        /// from this property.
        /// </summary>
        private int FillChangedModelData(List<SWComponentBase> arrChangedModel, FilterDataMgr dataMgr)
        {
            DataTable dtComponents = dataMgr.DBOriginTables.Tables["Components"];

            SWObjectFactory objFactory = new SWObjectFactory();
            for (int i = 0; i < dtComponents.Rows.Count; i++)
            {
                string strDataBaseComponentName = dtComponents.Rows[i]["ComponentName"].ToString();
                SWComponentBase oneComp = GetChangedComponentByName(strDataBaseComponentName, arrChangedModel);

                if (oneComp != null)
                {
                    // Fill component props
                    for (int k = dtComponents.Columns.Count, j = 0; j < k; j++)
                    {
                        string strColumnName = dtComponents.Columns[j].ColumnName;
                        if (strColumnName.Equals("ID") || strColumnName.Equals("ComponentName"))
                        {
                            continue;
                        }

                        string strValue = dtComponents.Rows[i][strColumnName].ToString();

                        SWCommonBaseProperty prop = objFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCompProp);
                        prop.PropertyName = strColumnName;
                        prop.PropValue = strValue;

                        oneComp.InsertOneCompProperty(prop);
                    }

                    // Fill configuration
                    string strOldCompType = dtComponents.Rows[i]["ComponentType"].ToString();
                    string strCompID = dtComponents.Rows[i]["ID"].ToString();

                    FillCompConfigurations(oneComp, strOldCompType, strCompID, dataMgr);
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds Components and each old configuration table to arrChangedTableName, possibly more
        /// than once, and returns through arrChangedCompRow the Components rows of the changed
        /// names. Those rows stay in place; only their configuration rows in the old type's table,
        /// and the ConnectionPoints rows tied to them, are deleted. A component whose old type is
        /// unknown keeps its configuration rows.
        /// </summary>
        private int DeleteChangedModelOldData(List<string> arrChangedModelName,
            FilterDataMgr dataMgr, ref List<string> arrChangedTableName, 
            out List<DataRow> arrChangedCompRow)
        {
            DataTable dtComponents = dataMgr.DBOriginTables.Tables["Components"];
            arrChangedTableName.Add("Components");

            DataTable dtCompType = dataMgr.DBOriginTables.Tables["Component_Type"];

            // Delete the Components and original config tables data
            arrChangedCompRow = new List<DataRow>();
            for (int i = 0; i < dtComponents.Rows.Count; i++)
            {
                string strDataBaseComponentName = dtComponents.Rows[i]["ComponentName"].ToString();
                if (arrChangedModelName.Contains(strDataBaseComponentName))
                {
                    arrChangedCompRow.Add(dtComponents.Rows[i]);

                    string strCompID = dtComponents.Rows[i]["ID"].ToString();
                    string strCompTypeUserName = dtComponents.Rows[i]["ComponentType"].ToString();
                    e_ComponentTypes eOldCompType = AdminToolUtility.GetCompTypeByDataBaseEnum(
                        GetDataBaseCompTypeEnumValue(dtCompType, strCompTypeUserName));
                    if (eOldCompType != e_ComponentTypes.e_NoDefine)
                    {
                        List<DataRow> arrNeedRemoveRow = new List<DataRow>();

                        // Delete the record in the original table
                        string strOldTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)eOldCompType);
                        arrChangedTableName.Add(strOldTableName);

                        DataTable dtOldCompConfig = dataMgr.DBOriginTables.Tables[strOldTableName];
                        for (int j = 0, iRowsCount = dtOldCompConfig.Rows.Count; j < iRowsCount; j++)
                        {
                            // Deleted rows are skipped because reading a field of a Deleted row
                            // throws; such rows can come from an earlier pass of the outer loop.
                            if (dtOldCompConfig.Rows[j].RowState == DataRowState.Deleted)
                            {
                                continue;
                            }

                            string strTestCompID = dtOldCompConfig.Rows[j]["ComponentID"].ToString();
                            if (strCompID.Equals(strTestCompID))
                            {
                                arrNeedRemoveRow.Add(dtOldCompConfig.Rows[j]);

                                // Delete the record in the ConnectionPoints table
                                string strConfigID = dtOldCompConfig.Rows[j]["ID"].ToString();
                                DataTable dtCP = dataMgr.DBOriginTables.Tables["ConnectionPoints"];
                                List<DataRow> arrCPRow = new List<DataRow>();
                                for (int k = 0, iCPRowsCount = dtCP.Rows.Count; k < iCPRowsCount; k++)
                                {
                                    if (dtCP.Rows[k].RowState == DataRowState.Deleted)
                                    {
                                        continue;
                                    }

                                    string strCPConfigTableName = dtCP.Rows[k]["ConfigTableName"].ToString();
                                    string strCPConfigID = dtCP.Rows[k]["ConfigurationID"].ToString();
                                    if (strCPConfigTableName.Equals(strOldTableName) && strCPConfigID.Equals(strConfigID))
                                    {
                                        arrCPRow.Add(dtCP.Rows[k]);
                                    }
                                }

                                // Rows are deleted only after the scan. Calling Delete on a row
                                // that was only Added removes it from the collection at once,
                                // which would shift the indices the scan relies on.
                                for (int k = 0; k < arrCPRow.Count; k++)
                                {
                                    int index = dtCP.Rows.IndexOf(arrCPRow[k]);
                                    dtCP.Rows[index].Delete();
                                }
                            }
                        }

                        // Delete the records
                        for (int j = 0; j < arrNeedRemoveRow.Count; j++)
                        {
                            int index = dtOldCompConfig.Rows.IndexOf(arrNeedRemoveRow[j]);
                            dtOldCompConfig.Rows[index].Delete();
                        }
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Inverse of GetDataBaseCompTypeEnumValue: returns the UserName of the first
        /// Component_Type row whose Type text equals iDBEnumType, or an empty string when none
        /// matches.
        /// </summary>
        private string GetCompTypeUserName(DataTable dtCompType, int iDBEnumType)
        {
            string strUserName = "";

            for (int i = 0; i < dtCompType.Rows.Count; i++)
            {
                if (dtCompType.Rows[i]["Type"].ToString().Equals(iDBEnumType.ToString()))
                {
                    strUserName = dtCompType.Rows[i]["UserName"].ToString();
                    break;
                }
            }

            return strUserName;
        }

        /// <summary>
        /// For each changed model, updates its kept Components row in place: ModifiedTime is set to
        /// now and ComponentType to the user name of the new type. It then re-adds the model's
        /// configurations to the new type's table under that row's ID. If no kept row has the
        /// model's name, or its ID cannot be converted, the configurations are written with
        /// ComponentID 0.
        /// </summary>
        private int ReSaveChangedModelNewData(List<SWComponentBase> arrChangedModel, List<DataRow> arrChangedCompRow, FilterDataMgr dataMgr, ref List<string> arrChangedTableName)
        {
            DataTable dtComponents = dataMgr.DBOriginTables.Tables["Components"];
            DataTable dtCompType = dataMgr.DBOriginTables.Tables["Component_Type"];

            for (int i = 0; i < arrChangedModel.Count; i++)
            {
                SWComponentBase oneChanggedModel = arrChangedModel[i];

                // Write component into Components table
                List<SWCommonBaseProperty> arrCompProp = oneChanggedModel.GetAllCompProperty();
                // The generated row is never added to the table; it only supplies the model's
                // ComponentName.
                DataRow newRow = GenerateDataTableRow(arrCompProp, dtComponents);
                string strChangedModelName = newRow["ComponentName"].ToString();

                int iID = 0;
                for (int j = 0; j < arrChangedCompRow.Count; j++)
                {
                    if (arrChangedCompRow[j]["ComponentName"].ToString().Equals(strChangedModelName))
                    {
                        int index = dtComponents.Rows.IndexOf(arrChangedCompRow[j]);

                        dtComponents.Rows[index]["ModifiedTime"] = myDateTimeUtility.ConvertToStringFromDateTime(DateTime.Now,
                            myDateTimeUtility.m_strTimeFormat);

                        e_DataBaseCompTypes eDBCompType = AdminToolUtility.GetDBCompTypeEnum((int)oneChanggedModel.ComponentType);
                        dtComponents.Rows[index]["ComponentType"] = GetCompTypeUserName(dtCompType, (int)eDBCompType);

                        // Conversion failures are swallowed, leaving iID at 0.
                        try
                        {
                            iID = Convert.ToInt32(dtComponents.Rows[index]["ID"]);
                        }
                        catch { }
                        break;
                    }
                }

                // Write component configuration into table
                string strConfigTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)oneChanggedModel.ComponentType);
                arrChangedTableName.Add(strConfigTableName);

                List<SWConfigBase> arrCompConfig = oneChanggedModel.GetAllCompConfiguration();
                ReSaveConfiguration(strConfigTableName, iID, arrCompConfig, dataMgr, ref arrChangedTableName);
            }

            return 0;
        }

        /// <summary>
        /// Adds one row per configuration to strConfigTableName, with ComponentID set to iNewCompID
        /// and an ID one above the last row's ID. Each row is added before the next ID is computed,
        /// so the IDs run in sequence: with a last ID of 40, three configurations get 41, 42 and
        /// 43. Returns -1 if the table is missing.
        /// </summary>
        private int ReSaveConfiguration(string strConfigTableName, int iNewCompID, List<SWConfigBase> arrConfig, FilterDataMgr dataMgr, ref List<string> arrChangedTableName)
        {
            DataTable dtData = dataMgr.DBOriginTables.Tables[strConfigTableName];
            if (dtData == null)
            {
                return -1;
            }

            for (int i = 0; i < arrConfig.Count; i++)
            {
                SWConfigBase oneConfig = arrConfig[i];

                List<SWCommonBaseProperty> arrConfigProp = oneConfig.GetAllConfigProperty();
                DataRow rowNew = GenerateDataTableRow(arrConfigProp, dtData);
                rowNew["ComponentID"] = iNewCompID;
                int iID = GetLastDataTableRowID(dtData) + 1;
                rowNew["ID"] = iID;

                dtData.Rows.Add(rowNew);

                // Write connection points if exist
                List<SWCPoint> arrCPs = oneConfig.GetAllConfigCPoint();
                // Connection points are written with the configuration's new ID, which replaces
                // their link to the old configuration ID.
                if (arrCPs != null && arrCPs.Count > 0)
                {
                    arrChangedTableName.Add("ConnectionPoints");
                    ReSaveCPoint(strConfigTableName, iID, arrCPs, dataMgr);
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds one ConnectionPoints row per point, pointing at the new configuration table and ID,
        /// with its own ID one above the last row's. Returns -1 if the table is missing.
        /// </summary>
        private int ReSaveCPoint(string strConfigTableName, int iNewConfigID, List<SWCPoint> arrCPoint, FilterDataMgr dataMgr)
        {
            DataTable dtData = dataMgr.DBOriginTables.Tables["ConnectionPoints"];
            if (dtData == null)
            {
                return -1;
            }

            for (int i = 0; i < arrCPoint.Count; i++)
            {
                List<SWCommonBaseProperty> arrCPProp = arrCPoint[i].GetAllCPointProperty();
                DataRow rowNew = GenerateDataTableRow(arrCPProp, dtData);
                // Set after GenerateDataTableRow, so the new table name replaces the one copied
                // from the old row.
                rowNew["ConfigTableName"] = strConfigTableName;
                rowNew["ConfigurationID"] = iNewConfigID;
                int iID = GetLastDataTableRowID(dtData) + 1;
                rowNew["ID"] = iID;

                dtData.Rows.Add(rowNew);
            }

            return 0;
        }

        /// <summary>
        /// Returns a new detached row of dtData with each property whose name is a column of dtData
        /// copied in. Properties with no such column are dropped, and columns with no property keep
        /// their defaults. The caller decides whether to add the row.
        /// </summary>
        private DataRow GenerateDataTableRow(List<SWCommonBaseProperty> arrProp, DataTable dtData)
        {
            DataRow row = dtData.NewRow();
            for (int i = 0; i < arrProp.Count; i++)
            {
                string strPropName = arrProp[i].PropertyName;

                if (dtData.Columns.Contains(strPropName))
                {
                    row[strPropName] = arrProp[i].PropValue;
                }
            }

            return row;
        }

        /// <summary>
        /// Returns the ID of the last row in the collection, not the largest ID, so callers rely on
        /// IDs rising with row order. An empty table gives 0, making the first new ID 1. Example:
        /// IDs 3, 7, 9 give 9 and a next ID of 10.
        /// </summary>
        private int GetLastDataTableRowID(DataTable dtData)
        {
            int iValue = 0;
            if (dtData.Rows.Count <= 0)
            {
                iValue = 0;
            }
            else
            {
                DataRow lastRow = dtData.Rows[dtData.Rows.Count - 1];
                // A Deleted row's current values cannot be read, so its Original version is used.
                // A row deleted while still Added leaves the collection, so any Deleted row here
                // has an Original version.
                DataRowVersion version = lastRow.RowState == DataRowState.Deleted
                    ? DataRowVersion.Original : DataRowVersion.Default;
                // An empty or non-numeric ID makes Convert.ToInt32 throw.
                iValue = Convert.ToInt32( lastRow["ID", version].ToString() );
            }

            return iValue;
        }
    }
}
