/*
 * Reads and rewrites the active model's design table through the host API, and mirrors column
 * edits into lists and a status dictionary the caller owns. Each method that touches the table
 * gets it from GetDesignTable, calls Attach, and reads or writes cells by row and column. It then
 * calls UpdateTable when it made edits, and finally Detach. FindColumn locates a header in row 0
 * and FindRow locates a configuration name in column 0. UpdateConfigSpecific never opens the
 * table: it copies each configuration's rows from ComponentAttributesTable into that
 * configuration's custom properties, while UpdateSWDesignTable writes the same rows into prefixed
 * table columns. The caller's lists change only after the table edit has gone through.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;

namespace MelmeTia.RTComponentWizard
{
    /// <summary>
    /// Reads and edits the active model's design table. Row 0 holds the column names, column 0 the
    /// configuration names. Without a model or a design table every call does nothing.
    /// </summary>
    public class SwDesignTableInterface
    {
        /// <summary>
        /// Marks a header whose column drives a custom property; the property name follows it, so
        /// "$PRP@Weight" stands for "Weight". Every match against it here ignores case.
        /// </summary>
        const string strPropertyPrefix = "$PRP@";

        public bool IsExcelApplicationPresent()
        {
            return KillExcelProcess.IsExcelInstalled();
        }

        /// <summary>
        /// Only checks that the active document returns a design table object; it does not Attach,
        /// so a table that cannot be opened still counts.
        /// </summary>
        public bool IsSwDesignTableExist()
        {
            return GetDesignTable() != null;
        }

        /// <summary>
        /// Returns -1 when there is no table or Attach fails, and 0 otherwise. The caller's list is
        /// appended to, not cleared, so a second call repeats every name.
        /// </summary>
        public int GetAllColumnsFromDesignTable(ref List<string> arrColumns)
        {
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return -1;
            }
            // Column 0 is skipped because it holds the configuration names; the loop takes columns
            // 1 through GetTotalColumnCount as the data columns.
            for (int col = 1; col <= designTable.GetTotalColumnCount(); col++)
            {
                arrColumns.Add(designTable.GetEntryText(0, col));
            }
            designTable.Detach();
            return 0;
        }

        /// <summary>
        /// The custom properties the design table drives ("$PRP@name" columns) for a configuration
        /// that has a row in it.
        /// </summary>
        public List<string> GetSpecialColmonsNamesFromDesignTable(string strConfigName)
        {
            List<string> arrPropNames = new List<string>();
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return arrPropNames;
            }
            // FindRow gives -1 for a missing configuration, and row 0 is the header, so only a
            // real configuration row passes. The row is not read further: every prefixed column is
            // listed whatever that configuration's cells hold.
            if (FindRow(designTable, strConfigName) > 0)
            {
                for (int col = 1; col <= designTable.GetTotalColumnCount(); col++)
                {
                    string strColumn = designTable.GetEntryText(0, col);
                    if (strColumn.StartsWith(strPropertyPrefix, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // Strips the prefix as matched case-insensitively, so "$prp@Weight" also
                        // gives "Weight".
                        arrPropNames.Add(strColumn.Substring(strPropertyPrefix.Length));
                    }
                }
            }
            designTable.Detach();
            return arrPropNames;
        }

        /// <summary>
        /// Returns 1 when the column was added to the table and to the lists.
        /// </summary>
        public int AddNewColumnData_UpdateDictionary(string strColumn, ref List<string> arrColumns, ref Dictionary<string, string> colStatus)
        {
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return 0;
            }
            // The new header goes one past the last column, e.g. column 5 when the table has 4.
            // The name is not looked up first, so a name already present gets a second column.
            designTable.SetEntryText(0, designTable.GetTotalColumnCount() + 1, strColumn);
            designTable.UpdateTable((int)swDesignTableUpdateOptions_e.swUpdateDesignTableAll, true);
            designTable.Detach();
            // The list and status are touched only after Attach succeeded and the table was
            // updated; an early return of 0 leaves them as they were.
            arrColumns.Add(strColumn);
            colStatus[strColumn] = "Added";
            return 1;
        }

        /// <summary>
        /// Returns 1 when the column was found and taken out of the table and the lists. The
        /// columns after it move one to the left.
        /// </summary>
        public int DeleteColumn_UpdateDictionary(string strColumn, ref List<string> arrColumns, ref Dictionary<string, string> colStatus)
        {
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return 0;
            }
            int nColumn = FindColumn(designTable, strColumn);
            if (nColumn < 0)
            {
                designTable.Detach();
                return 0;
            }
            // Deletion is a shift: with nColumn 2 and nLastColumn 4, each row copies 3 into 2 and
            // 4 into 3, then blanks 4. The row loop starts at 0, so the headers shift with the
            // data.
            int nLastColumn = designTable.GetTotalColumnCount();
            for (int row = 0; row <= designTable.GetTotalRowCount(); row++)
            {
                for (int col = nColumn; col < nLastColumn; col++)
                {
                    designTable.SetEntryText(row, col, designTable.GetEntryText(row, col + 1));
                }
                designTable.SetEntryText(row, nLastColumn, "");
            }
            designTable.UpdateTable((int)swDesignTableUpdateOptions_e.swUpdateDesignTableAll, true);
            designTable.Detach();
            // List.Remove compares exactly and takes only the first equal entry. When the name
            // matched the table only by ignoring case, the list keeps its entry even though the
            // table column is gone.
            arrColumns.Remove(strColumn);
            // The status is keyed by the name as passed in, not as the table spelled it.
            colStatus[strColumn] = "Deleted";
            return 1;
        }

        /// <summary>
        /// Returns 1 when the existing column was found and renamed to the new one.
        /// </summary>
        public int ReplaceExistingColumnData_UpdateDictionary(string strExistColumn, string strNewColumn, ref List<string> arrColumns, ref Dictionary<string, string> colStatus)
        {
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return 0;
            }
            int nColumn = FindColumn(designTable, strExistColumn);
            if (nColumn < 0)
            {
                designTable.Detach();
                return 0;
            }
            // Only the header cell changes; the column's values for each configuration stay as
            // they were.
            designTable.SetEntryText(0, nColumn, strNewColumn);
            designTable.UpdateTable((int)swDesignTableUpdateOptions_e.swUpdateDesignTableAll, true);
            designTable.Detach();
            // IndexOf gives -1 when the list lacks the old name, and indexing with -1 throws
            // ArgumentOutOfRangeException after the table has already been renamed.
            arrColumns[arrColumns.IndexOf(strExistColumn)] = strNewColumn;
            // The old name is marked "Replaced" and the new one "Added". A later call for the same
            // key overwrites its earlier status.
            colStatus[strExistColumn] = "Replaced";
            colStatus[strNewColumn] = "Added";
            return 1;
        }

        /// <summary>
        /// Writes each configuration's attribute table to that configuration's custom properties.
        /// </summary>
        public int UpdateConfigSpecific(List<string> arrConfigNames)
        {
            // Needs no design table and always returns 0. Configurations without a property table
            // are skipped.
            foreach (string strConfigName in arrConfigNames)
            {
                PropertyTableBase propTable = ComponentAttributesTable.GetComponentAttributeTable().GetPropertyTableByConfigName(strConfigName);
                if (propTable == null)
                {
                    continue;
                }
                foreach (DataRow datarow in propTable.PropertyDataTable.Rows)
                {
                    // Rows are read by position: 0 name, 1 type, 2 value. A row with any of the
                    // three blank after trimming is skipped, so a property cannot be cleared this
                    // way.
                    string strName = datarow[0].ToString();
                    string strType = datarow[1].ToString();
                    string strValue = datarow[2].ToString();
                    if (strName.Trim().Equals("") || strType.Trim().Equals("") || strValue.Trim().Equals(""))
                    {
                        continue;
                    }
                    // Deleting first lets the property be added again with the new type as well as
                    // the new value. The type text is turned into the host's number by
                    // GetPropertyTypeIndexByString.
                    SWApiUtility.DeleteCustomProperty(strConfigName, strName);
                    SWApiUtility.AddCustomPropertyValue(strConfigName, strName, strValue, propTable.GetPropertyTypeIndexByString(strType));
                }
            }
            return 0;
        }

        /// <summary>
        /// Writes each configuration's attribute values into the design table's "$PRP@name"
        /// columns, adding a column where the table has none for a property.
        /// </summary>
        public int UpdateSWDesignTable(List<string> arrConfigNames, ComponentWizard componentWizard)
        {
            // Returns -1 without a table and 0 otherwise, even when no configuration had a row.
            DesignTable designTable = GetDesignTable();
            if (designTable == null || !designTable.Attach())
            {
                return -1;
            }
            foreach (string strConfigName in arrConfigNames)
            {
                PropertyTableBase propTable = ComponentAttributesTable.GetComponentAttributeTable().GetPropertyTableByConfigName(strConfigName);
                // A configuration is skipped unless it has both a property table and a row in the
                // design table.
                int nRow = FindRow(designTable, strConfigName);
                if (propTable == null || nRow < 0)
                {
                    continue;
                }
                foreach (DataRow datarow in propTable.PropertyDataTable.Rows)
                {
                    // The name is trimmed for the header, but the value is written as it stands;
                    // the type column is not used here.
                    string strName = datarow[0].ToString().Trim();
                    string strValue = datarow[2].ToString();
                    if (strName.Equals("") || strValue.Trim().Equals(""))
                    {
                        continue;
                    }
                    // A property with no column gets a new "$PRP@name" header one past the last
                    // column, and its value goes into this configuration's row.
                    int nColumn = FindColumn(designTable, strPropertyPrefix + strName);
                    if (nColumn < 0)
                    {
                        nColumn = designTable.GetTotalColumnCount() + 1;
                        designTable.SetEntryText(0, nColumn, strPropertyPrefix + strName);
                    }
                    designTable.SetEntryText(nRow, nColumn, strValue);
                }
            }
            // One UpdateTable call covers every configuration and column written in the loop.
            designTable.UpdateTable((int)swDesignTableUpdateOptions_e.swUpdateDesignTableAll, true);
            designTable.Detach();
            return 0;
        }

        /// <summary>
        /// Any missing link (no application, no active document, or a result that is not a
        /// DesignTable) gives null, which every caller treats as no table.
        /// </summary>
        static DesignTable GetDesignTable()
        {
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            if (swApp == null)
            {
                return null;
            }
            ModelDoc2 swModel = swApp.IActiveDoc2;
            if (swModel == null)
            {
                return null;
            }
            return swModel.GetDesignTable() as DesignTable;
        }

        /// <summary>
        /// Scans the headers in row 0 from column 1 and returns the first match ignoring case, or
        /// -1 when none matches.
        /// </summary>
        static int FindColumn(DesignTable designTable, string strColumn)
        {
            for (int col = 1; col <= designTable.GetTotalColumnCount(); col++)
            {
                if (designTable.GetEntryText(0, col).Equals(strColumn, StringComparison.InvariantCultureIgnoreCase))
                {
                    return col;
                }
            }
            return -1;
        }

        /// <summary>
        /// Trims the cell but not the argument and compares with case, so a cell " Default "
        /// matches "Default" but not "default". Returns -1 when no row from 1 on matches.
        /// </summary>
        static int FindRow(DesignTable designTable, string strConfigName)
        {
            for (int row = 1; row <= designTable.GetTotalRowCount(); row++)
            {
                if (designTable.GetEntryText(row, 0).Trim().Equals(strConfigName))
                {
                    return row;
                }
            }
            return -1;
        }
    }
}
