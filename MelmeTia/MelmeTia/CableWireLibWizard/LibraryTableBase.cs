/*
 * Holds one library table of the cable and wire wizard as a DataTable whose column 0 carries a
 * 1-based row ordinal and whose other columns follow a list of display names, with parallel Excel
 * and XML name lists. Rows come in through InsertOneRowDataFromFile for imported data,
 * InsertOneRowData for rows added by the user, or AddOneRowValue for appends. The first two turn
 * empty or locale-dependent numbers into stored text. Each row may own a child table, kept in a
 * Hashtable keyed by row position, so inserts and deletes must shift those keys to keep them on
 * the same rows. Subclasses report special column positions through virtual getters that return -1
 * here, and the row code uses them to pick which cells to normalize.
 */
using System;
using System.Data;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Collections;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System.Xml.Linq;
using System.Linq;
using System.Windows;
using System.Xml;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// Column positions from the virtual getters and from m_arrColumnName index straight into
    /// m_CableLibWizardTable, so the name list and the table schema must stay in the same order.
    /// </summary>
    public abstract class LibraryTableBase
    {
        #region abstract section
        /// <summary>
        /// Display names in data table column order; InitDataTableColumns builds the schema from
        /// this list.
        /// </summary>
        protected List<string> m_arrColumnName;
        /// <summary>
        /// Excel header names; AddOneColumnName, RemoveOneColumnName and ChangeOneColumnName
        /// address this list one position lower than m_arrColumnName.
        /// </summary>
        protected List<string> m_arrExcelColumnName;
        /// <summary>
        /// XML names, addressed with the same one-lower offset as the Excel list.
        /// </summary>
        protected List<string> m_arrXmlColumnName;
        /// <summary>
        /// Column 0 holds the 1-based ordinal of each row; EditColorColumnValues and
        /// DataTableRowDeletedNotify rely on it matching the row position plus one.
        /// </summary>
        protected DataTable m_CableLibWizardTable = null;
        // indicates whether the layout table was changed.
        protected bool m_bDataChanged = false;
        protected int m_LibTableType = -1; // -1: no library, 0:  CableTable, 1: ConductorTable, 2: BundleTable, 3: HarnessTable
        /// <summary>
        /// Maps a row position in this table (boxed int) to that row's child LibraryTableBase; keys
        /// are shifted by InsertOneRowData and RemoveOneChildByRowIndex so they keep following
        /// rows.
        /// </summary>
        protected Hashtable m_allChildTable;
        public ContentControl m_parentCtl = null;
        #endregion

        /// <summary>
        /// itemtype is stored as the table type and later compared against LibraryItemType values
        /// in GetNameColumnIndex.
        /// </summary>
        public LibraryTableBase(int itemtype)
        {
            m_LibTableType = itemtype;
            m_arrColumnName = new List<string>();
            m_arrExcelColumnName = new List<string>();
            m_arrXmlColumnName = new List<string>();
            m_CableLibWizardTable = new DataTable();
            m_allChildTable = new Hashtable();
            m_bDataChanged = false;
        }

        #region Abstract data functions  
        // OD column will defer between cable, conductor
        // MBR column will be created for cable and bundle
        #region get data function
        public virtual bool IsDataChanged
        {
            get
            {
                // Only the setter and ClearRows change this flag in the code shown, so callers
                // must set it when they edit rows.
                return m_bDataChanged;
            }
            set
            {
                m_bDataChanged = value;
            }
        }
        public virtual DataTable CableLibWizardTable
        {
            get
            {
                return m_CableLibWizardTable;
            }
            set
            {
                m_CableLibWizardTable = value;
            }
        }
        public virtual int LibTableType
        {
            get
            {
                return m_LibTableType;
            }
        }

        public virtual int ResetDataTable()
        {
            // DataTable.Copy duplicates schema and rows into a new instance, so anyone still
            // holding the old table reference no longer sees later changes made through this
            // object.
            DataTable _tblClone = m_CableLibWizardTable.Copy();
            m_CableLibWizardTable = _tblClone;
            return 0;
        }

        /// <summary>
        /// Each index getter returns -1 here to mean "no such column"; every caller in this class
        /// compares against -1 (or simply never matches a real index) before touching a cell.
        /// </summary>
        public virtual int GetODColumnIndex()
        {
            return -1;
        }

        public virtual int GetMBRColumnIndex()
        {
            return -1;
        }
        // get thickness column index
        public virtual int GetThicknessColumnIndex()
        {
            return -1;
        }

        // get width column index
        public virtual int GetWidthColumnIndex()
        {
            return -1;
        }

        // GetNoOfConductorsIndex
        public virtual int GetNoOfConductorsIndex()
        {
            return -1;
        }

        // from excel file. Cable, Conductor, bundle, Harness don't have this column.
        public virtual int GetNoOfColumnIndex()
        {
            return -1;
        }
        public virtual int GetSWColorColumnIndex()
        {
            return -1;
        }
        // from excel file. conductor can have color file.
        public virtual int GetColorColumnIndex()
        {
            return -1;
        }
        // get column count
        public virtual int GetColumnCount()
        {
            // Counts display names, not data table columns, so it can differ from
            // GetAllDataTableColumnName when InitDataTableColumns added suffixed duplicates or
            // InitNewColumnRowValue added a column.
            return m_arrColumnName.Count;
        }
        // GetSWColorXmlName
        public virtual string GetSWColorXmlName()
        {
            return "";
        }
        // GetSWColorColumnName
        public virtual string GetSWColorColumnName()
        {
            return "";
        }
        // get GetSWColorExcelColumnName
        public virtual string GetSWColorExcelColumnName()
        {
            return "";
        }
        public virtual List<string> GetAllColumnName()
        {
            // Returns the live list, so a caller that edits it changes this table's column names
            // too.
            return m_arrColumnName;
        }
        public virtual int GetMassColumnIndex()
        {
            return -1;
        }
        // get all the data table column names
        // date table column names is different than local class column name
        // cable data table don't contain "BundleInStock" column
        public virtual List<string> GetAllDataTableColumnName()
        {
            // Reads the names actually present in the DataTable, including any numeric suffixes
            // given to duplicates.
            List<string> strColName = new List<string>();
            for (int i = 0; i < m_CableLibWizardTable.Columns.Count; i++)
            {
                strColName.Add(m_CableLibWizardTable.Columns[i].ColumnName);
            }
            return strColName;
        }
        #endregion

        #region setting function
        /// <summary>
        /// InitDataTableColumns should be inheriting only the basic tables, which is from Excel Spreadsheet only.
        /// </summary>
        /// <returns></returns>
        public virtual int InitDataTableColumns()
        {
            // Dropping all columns first means the schema is rebuilt purely from m_arrColumnName.
            m_CableLibWizardTable.Columns.Clear();
            // One counter is shared by all duplicates, so names A, B, A, A become columns A, B,
            // A1, A2.
            int iRepeat = 1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                string strCoName = m_arrColumnName[i];
                if (!m_CableLibWizardTable.Columns.Contains(strCoName))
                {
                    if (strCoName == RTCSResource.LoadResource("CLIB_Column_OuterDia"))
                    {
                        m_CableLibWizardTable.Columns.Add(new DataColumn(strCoName, typeof(string)));
                    }
                    else if (strCoName == RTCSResource.LoadResource("CLIB_Column_MinBendRadius"))
                    {
                        m_CableLibWizardTable.Columns.Add(new DataColumn(strCoName, typeof(string)));
                    }
                    else if (strCoName == RTCSResource.LoadResource("CLIB_Column_NoOfConductors"))
                    {
                        // The conductor-count column is the only typed one; storing a non-numeric
                        // value in it fails, which is why the row insert methods replace empty
                        // values there with 0.
                        m_CableLibWizardTable.Columns.Add(new DataColumn(strCoName, typeof(uint)));
                    }
                    else
                    {
                        m_CableLibWizardTable.Columns.Add(new DataColumn(strCoName, typeof(string)));
                    }
                }
                else
                {
                    // Duplicate names always get a string column, whatever the base name.
                    m_CableLibWizardTable.Columns.Add(new DataColumn(strCoName + iRepeat.ToString(), typeof(string)));
                    iRepeat++;
                }
            }

            return 0;
        }

        /// <summary>
        /// InitDataTableColumns should be inheriting only the basic tables, which is from Excel Spreadsheet only.
        /// </summary>
        /// <returns></returns>
        public virtual int InsertOneRowDataFromFile(int iRowIndex, List<object> arrRowData)
        {
            DataRow arrValues = m_CableLibWizardTable.NewRow();
            // Column 0 receives the 1-based ordinal; file values start at column 1.
            arrValues[0] = iRowIndex + 1;
            int iODCol = GetODColumnIndex();
            int iMBRCol = GetMBRColumnIndex();
            for (int i = 1; i < m_CableLibWizardTable.Columns.Count; i++)
            {
                object oValue = "";
                // arrRowData[i - 1] fills column i; when the row has fewer values than the table,
                // for example 2 values for 4 columns, columns 3 and beyond get an empty string.
                if (i <= arrRowData.Count)
                {
                    oValue = arrRowData[i - 1];
                }
                
                // set none value to 0.
                if (iODCol == i || iMBRCol == i || GetNoOfConductorsIndex() == i)
                {
                    // Empty OD, MBR and conductor-count cells become 0 before the conversions
                    // below, so the unit conversion further down never sees an empty string for
                    // those columns.
                    if (oValue == null || oValue.ToString().Trim().Equals(""))
                    {
                        oValue = 0;
                    }
                }
                string strColName = m_CableLibWizardTable.Columns[i].ColumnName;

                // change the decimal seperator in data according to the current language (Thickness, Width, Conductor Size, Conductor OD).
                if (((RTCSResource.LoadResource("CLIB_Column_Thickness") == strColName) ||
                   (RTCSResource.LoadResource("CLIB_Column_Width") == strColName) ||
                   (RTCSResource.LoadResource("CLIB_Column_ConductorSize") == strColName) ||
                   (RTCSResource.LoadResource("CLIB_Column_WireOD") == strColName) ||
                   (RTCSResource.LoadResource("CLIB_Column_Size") == strColName) ||
                    (RTCSResource.LoadResource("CLIB_Column_ConductorOD") == strColName)))
                {
                    string convertedValue = string.Empty;
                    // A value that cannot be converted to the current decimal separator is stored
                    // as "0" instead of the raw text.
                    if (FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue(oValue.ToString(), out convertedValue))
                    {
                        oValue = convertedValue;
                    }
                    else
                        oValue = "0";
                }

                // change the decimal seperator in data according to current language. (Outter Dia, Min Bend Radius).
                if ((RTCSResource.LoadResource("CLIB_Column_MinBendRadius") == strColName) ||
                    (RTCSResource.LoadResource("CLIB_Column_OuterDia") == strColName))
                {
                    string converValue = "";
                    // Converts a value that carries a unit; an empty result means it could not be
                    // read, and the cell then gets "0" followed by the current unit text.
                    FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(oValue.ToString(), out converValue, false);
                    if (converValue.Equals(""))
                    {
                        LibraryManagerUnit libUnit = LibraryManagerUnit.GetLibraryManagerUnit();
                        converValue = "0" + libUnit.GetCurrentUnitText1();

                    }
                    oValue = converValue.ToString();
                }
                // change the decimal seperator in Mass according to current language.
                if ((RTCSResource.LoadResource("CLIB_Column_Mass") == strColName ))
                {
                    string strMass = FileApiUtility.convertMassStringCurrentLanguage(oValue.ToString());
                    // If the mass conversion yields nothing, the original text is kept unchanged
                    // rather than zeroed.
                    if (strMass.Equals(""))
                    {
                        strMass = oValue.ToString();
                    }
                    oValue = strMass.ToString();                        
                }
                

                arrValues[i] = oValue;
            }
            // Rows after iRowIndex keep their old ordinals here; unlike InsertOneRowData, this
            // method does not renumber them or shift child keys.
            m_CableLibWizardTable.Rows.InsertAt(arrValues, iRowIndex);
            return 0;
        }

        /// <summary>
        /// if layout table data updated, notify the child using this interface, child will decide how to reflect the change.
        /// Conductor update the ChildNumber This function is used in AddRow.cs for insert new row.
        /// </summary>
        /// <returns></returns>
        public virtual int InsertOneRowData(int iRowIndex, List<object> arrRowData, DataTable newTable = null)
        {
            // The caller must supply exactly one value per column after the ordinal; otherwise -1
            // is returned and neither table nor child map changes.
            if (m_CableLibWizardTable.Columns.Count != arrRowData.Count + 1)
            {
                return -1;
            }
            DataRow arrValuesNew = null;
            // newTable is a second table that receives an identical row at the same position, with
            // its own ordinals renumbered below.
            if (newTable != null)
            {
                arrValuesNew = newTable.NewRow();
                arrValuesNew[0] = iRowIndex + 1;
            }
            DataRow arrValues = m_CableLibWizardTable.NewRow();
            arrValues[0] = iRowIndex + 1;
            int iODCol = GetODColumnIndex();
            int iMBRCol = GetMBRColumnIndex();
            int iThickCol = GetThicknessColumnIndex();
            int iWidthCol = GetWidthColumnIndex();
            int iNumOfConductorsCol = GetNoOfConductorsIndex();
            for (int i = 1; i < m_CableLibWizardTable.Columns.Count; i++)
            {
                object oValue = arrRowData[i - 1];

                // user's do null data when adding row, replace the data with 0 and one unit.
                if (iODCol == i || iMBRCol == i)
                {

                    LibraryManagerUnit objUnit = LibraryManagerUnit.GetLibraryManagerUnit();
                    // An empty OD or MBR entry becomes "0" plus the current unit text, for example
                    // "0mm" when that is the unit text.
                    if (oValue.ToString().Trim().Equals(""))
                    {
                        oValue = 0.ToString() + objUnit.GetCurrentUnitText1();
                    }
                    else
                    {
                        string tempValue = oValue.ToString();
                        // Exactly one comma and no dot is read as a decimal comma, so "2,5mm"
                        // becomes "2.5mm", while "1,234.5" and "1,2,3" pass through unchanged.
                        if (1 == (tempValue.Count((char commaStr) => commaStr == ',')))
                        {
                            if ((tempValue.Count((char dotStr) => dotStr == '.')) == 0)
                            {
                                tempValue = tempValue.Replace(",", ".");
                            }
                        }
                        string columnName = string.Empty;
                        string value = "";
                        FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(tempValue, out value, false);
                        // An empty result means the value and its unit could not be read; the user
                        // is told which column is wrong and the cell falls back to "0" with the
                        // current unit.
                        if (value.Length == 0)
                        {
                            if (iODCol == i)
                            {
                                columnName = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");

                            }
                            else if (iMBRCol == i)
                            {
                                columnName = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");

                            }

                            System.Windows.Forms.MessageBox.Show(String.Format(RTCSResource.LoadResource("CLIB_CellIncorrectUnitMessage"), columnName));

                            oValue = "0" + objUnit.GetCurrentUnitText1();

                        }
                        else
                            oValue = value;

                    }

                }
                // user's do null data when adding row, replace the data with 0.
                if ((iThickCol == i || iWidthCol == i))
                {
                    string notApplicable = RTCSResource.LoadResource("CLBW_AddRow_NewValue");
                    // Empty thickness or width, or the placeholder text the add-row form uses for
                    // a new value, is stored as 0.
                    if ((oValue.ToString().Trim().Equals("")) || (oValue.ToString().Trim().Equals(notApplicable)))
                    {
                        oValue = 0;
                    }
                    else
                    {
                        string tempValue = oValue.ToString();
                        if (1 == (tempValue.Count((char commaStr) => commaStr == ',')))
                        {
                            if ((tempValue.Count((char dotStr) => dotStr == '.')) == 0)
                            {
                                tempValue = tempValue.Replace(",", ".");
                            }
                        }
                        string convertedValue = string.Empty;
                        // Same one-comma rule as above, then conversion to the current decimal
                        // separator; on failure a message is shown and "0" is stored.
                        if (FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue(tempValue, out convertedValue))
                        {
                            oValue = convertedValue;
                        }
                        else
                        {
                            string columnName = string.Empty;
                            System.Windows.Forms.MessageBox.Show(String.Format(RTCSResource.LoadResource("InvalidColumnValue"), columnName));

                            oValue = "0";
                        }
                    }
                }
                // if there is no conductors, user's do null data when adding row, replace the data with 0.
                if (iNumOfConductorsCol == i && oValue.ToString().Trim().Equals(""))
                {
                    oValue = 0;
                }

                arrValues[i] = oValue;
                if (arrValuesNew != null)
                {
                    arrValuesNew[i] = oValue;
                }
            }

            // change the Child Hash key index after cable row Index.
            try
            {
                Hashtable newHash = new Hashtable();
                int newKey = 0;

                foreach (DictionaryEntry item in m_allChildTable)
                {
                    // Children at or after the insert position move down one key, so keys 0, 2, 3
                    // with a row inserted at 2 become 0, 3, 4; the shift never makes two keys
                    // equal.
                    int key = Convert.ToInt32(item.Key);
                    if (key >= iRowIndex)
                    {
                        newKey = key + 1;
                    }

                    else
                    {
                        newKey = key;
                    }

                    newHash.Add(newKey, item.Value);
                }
                // The new map replaces the old one only if every key converted; on any failure the
                // catch keeps the old map untouched.
                m_allChildTable = newHash;
            }
            catch
            {
            }
            // insert row value to cable table
            m_CableLibWizardTable.Rows.InsertAt(arrValues, iRowIndex);
            // set the ordinal the cable table.
            for (int i = iRowIndex + 1; i < m_CableLibWizardTable.Rows.Count; i++)
            {
                // Each following row gets its position plus one as ordinal, restoring the rule
                // that column 0 equals position + 1.
                m_CableLibWizardTable.Rows[i][0] = i + 1;
            }
            if (newTable != null)
            {
                newTable.Rows.InsertAt(arrValuesNew, iRowIndex);
                for (int i = iRowIndex + 1; i < newTable.Rows.Count; i++)
                {
                    // newTable is renumbered by its own positions, which can differ from the main
                    // table when it holds only a subset of rows.
                    newTable.Rows[i][0] = i + 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// When combined all the data is collected, do the insert from database work.
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="childTable"></param>
        /// <returns></returns>

        public virtual int InsertOneChildTable(int nRowIndex, LibraryTableBase childTable)
        {
            // One child per row: an existing entry at nRowIndex is replaced, not duplicated.
            if (!m_allChildTable.ContainsKey(nRowIndex))
            {
                m_allChildTable.Add(nRowIndex, childTable);
            }
            else
            {
                m_allChildTable[nRowIndex] = childTable;
            }

            return 0;
        }

        public virtual int RemoveOneChildTable(int nRowIndex)
        {
            // Only drops the entry; other keys are not shifted, unlike RemoveOneChildByRowIndex.
            if (m_allChildTable.ContainsKey(nRowIndex))
            {
                m_allChildTable.Remove(nRowIndex);
            }

            return 0;
        }

        public virtual int GetChildCount()
        {
            return m_allChildTable.Count;
        }

        public virtual bool HasChildTable()
        {
            return (m_allChildTable.Count == 0 ? false : true);
        }

        public virtual int GetOneChildTable(int nRowIndex, out LibraryTableBase childTable)
        {
            // Returns 0 whether or not a child exists; callers must check childTable for null,
            // which it stays when the row has no child or the entry is not a LibraryTableBase.
            childTable = null;
            try
            {
                if (m_allChildTable.ContainsKey(nRowIndex))
                {
                    childTable = (LibraryTableBase)m_allChildTable[nRowIndex];
                }
            }
            catch
            {
            }

            return 0;
        }

        public virtual LibraryTableBase GetOneChildByRowIndex(int iRowIndex)
        {
            LibraryTableBase childTable = null;
            try
            {
                if (m_allChildTable.ContainsKey(iRowIndex))
                {
                    childTable = (LibraryTableBase)m_allChildTable[iRowIndex];
                }
            }
            catch
            {
            }

            return childTable;
        }

        public virtual int GetChildTables(ref List<LibraryTableBase> arrChildTable)
        {
            // Appends to the caller's list, which must not be null; order follows Hashtable
            // enumeration, not row order.
            foreach (DictionaryEntry enEntry in m_allChildTable)
            {
                LibraryTableBase childTable = (LibraryTableBase)enEntry.Value;
                arrChildTable.Add(childTable);
            }

            return 0;
        }

        public virtual int GetNameColumnIndex()
        {
            int iNameColIndex = -1;
            // Cable and ribbon cable tables look for the cable name column, core and wire tables
            // for the component name column; any other type returns -1. The first matching name
            // wins.
            switch (m_LibTableType)
            {
                case (int)LibraryItemType.Cable:
                    {
                        for (int i = 0; i < m_arrColumnName.Count; i++)
                        {
                            if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_CableName")))
                            {
                                iNameColIndex = i;
                                break;
                            }
                        }
                    }
                    break;
                case (int)LibraryItemType.Core:
                    {
                        for (int i = 0; i < m_arrColumnName.Count; i++)
                        {
                            if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                            {
                                iNameColIndex = i;
                                break;
                            }
                        }
                    }
                    break;
                case (int)LibraryItemType.Wire:
                    {
                        for (int i = 0; i < m_arrColumnName.Count; i++)
                        {
                            if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                            {
                                iNameColIndex = i;
                                break;
                            }
                        }
                    }
                    break;
                case (int)LibraryItemType.RibbonCable:
                    {
                        for (int i = 0; i < m_arrColumnName.Count; i++)
                        {
                            if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_CableName")))
                            {
                                iNameColIndex = i;
                                break;
                            }
                        }
                    }
                    break;

                default:
                    break;
            }

            return iNameColIndex;
        }
        
        public virtual string GetExcelColumnCableName()
        {
            return "";
        }
        
        public virtual int GetPartNumberColumnIndex()
        {
            // Returns the first position whose display name matches the part number resource, or
            // -1.
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_PartNumber")))
                {
                    return i;
                }
            }
            return -1;
        }
        public int GetColumnIndexByColumnName(string strCoName)
        {
            int iIndex = -1;
            // Exact, case-sensitive match on display names; the first match wins, and -1 means not
            // found.
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strCoName))
                {
                    iIndex = i;
                    break;
                }
            }
            return iIndex;
        }
        
        // Get nocore column index
        public virtual int GetNoOfCoreColumnIndex()
        {
            // The core count column holds each row's number of children, which
            // ChildNumberColumnPlusNumber and ResetChildNumberColumnValue rewrite.
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_NoOfCores")))
                {
                    return i;
                }
            }
            return -1;
        }
        public virtual int GetTableType()
        {
            return m_LibTableType;
        }

        /// <summary>
        /// Init data with inherited parrent table
        /// </summary>
        /// <param name="libtable"></param>
        public virtual void InitData(LibraryTableBase libtable)
        {
            // Rows and children are cleared before the schema is taken from libtable.
            ClearRows();
            ClearChilds();
            List<string> arrColumNames = new List<string>();
            // call inherited parent's GetAllColumnNames update child local arrColumnName
            libtable.GetAllColumnNames(out arrColumNames);
            // Names are appended without clearing the lists first, so they are expected to be
            // empty when InitData runs.
            for (int i = 0; i < arrColumNames.Count; i++)
            {
                m_arrColumnName.Add(arrColumNames[i]);
            }
            List<string> arrExcelColumNames = new List<string>();
            // call inherited parent's GetAllExcelColumnNames update child local arrExcelColumnName
            libtable.GetAllExcelColumnNames(out arrExcelColumNames);
            for (int i = 0; i < arrExcelColumNames.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumNames[i]);
            }
            List<string> arrXmlColumNames = new List<string>();
            // call inherited parent's GetAllXmlColumnNames update child local arrXmlColumnName
            libtable.GetAllXmlColumnNames(out arrXmlColumNames);
            for (int i = 0; i < arrXmlColumNames.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumNames[i]);
            }
            // call m_CableLibWizardTable.Clone(); 
            DataTable dtTable = libtable.CableLibWizardTable;
            // DataTable.Clone copies only the schema, so this table ends up with the parent's
            // columns and no rows.
            m_CableLibWizardTable = dtTable.Clone();
        }
        public virtual void ClearRows()
        {
            m_bDataChanged = false;
            m_CableLibWizardTable.Rows.Clear();
        }

        public virtual void ClearChilds()
        {
            // An empty map stays empty; a non-empty one is reset to a single new CoreLibTable
            // under key 0.
            if (m_allChildTable.Count > 0)
            {
                m_allChildTable.Clear();
                // Add default 0 conductor table
                LibraryTableBase newTable = new CoreLibTable();
                m_allChildTable.Add(0, newTable);
            }
        }

        public virtual void InitColumnNames()
        {
            
        }

        public virtual void GetAllColumnNames(out List<string> arrColumnName)
        {
            // Hands out the live list rather than a copy, so edits by the caller reach this table.
            arrColumnName = m_arrColumnName;
        }
        public virtual void GetAllExcelColumnNames(out List<string> arrExcelColumnName)
        {
            arrExcelColumnName = m_arrExcelColumnName;
        }
        public virtual void GetAllXmlColumnNames(out List<string> arrXmlColumnName)
        {
            arrXmlColumnName = m_arrXmlColumnName;
        }
        public virtual void ChildNumberColumnPlusNumber(int iNum, int iRowIndex)
        {
            // Writes the child's current row count plus iNum into the row's core count cell; for
            // example 3 child rows with iNum 1 gives 4. Nothing happens if the row is out of
            // range, there is no core count column, or the row has no child.
            if (m_CableLibWizardTable.Rows.Count > iRowIndex)
            {
                DataRow row = m_CableLibWizardTable.Rows[iRowIndex];
                int iChildColIndex = GetNoOfCoreColumnIndex();
                if (iChildColIndex != -1)
                {
                    LibraryTableBase childTable = GetOneChildByRowIndex(iRowIndex);
                    if (childTable != null)
                    {
                        int iCount = childTable.CableLibWizardTable.Rows.Count;
                        row[iChildColIndex] = iCount + iNum;
                    }
                }
            }
        }
        public virtual void ResetChildNumberColumnValue(int iRowIndex)
        {
            // Sets the core count cell to the child's actual row count, under the same guards as
            // ChildNumberColumnPlusNumber.
            if (m_CableLibWizardTable.Rows.Count > iRowIndex)
            {
                DataRow row = m_CableLibWizardTable.Rows[iRowIndex];
                int iChildColIndex = GetNoOfCoreColumnIndex();
                if (iChildColIndex != -1)
                {
                    LibraryTableBase childTable = GetOneChildByRowIndex(iRowIndex);
                    if (childTable != null)
                    {
                        int iCount = childTable.CableLibWizardTable.Rows.Count;
                        row[iChildColIndex] = iCount;
                    }
                }
            }
        }

        public virtual void EditColorColumnValues(int iRowIndex, string strHexColor, string strColorName, DataTable filteredTable = null)
        {
            if (filteredTable != null)
            {
                if (filteredTable.Rows.Count > iRowIndex)
                {
                    DataRow row = filteredTable.Rows[iRowIndex];
                    // The main table row is found through the ordinal in column 0: a filtered row
                    // with ordinal 5 maps to main row 4. This depends on ordinals matching
                    // positions in the main table.
                    DataRow rowInMain = m_CableLibWizardTable.Rows[Convert.ToInt32(filteredTable.Rows[iRowIndex].ItemArray[0])-1];
                    // The color name goes to the color column and the hex value to the SW color
                    // column, each only when the subclass reports that column.
                    int iColCol = GetColorColumnIndex();
                    if (iColCol != -1)
                    {
                        row[iColCol] = strColorName;
                        rowInMain[iColCol] = strColorName;
                    }

                    int iSWColCol = GetSWColorColumnIndex();
                    if (iSWColCol != -1)
                    {
                        row[iSWColCol] = strHexColor;
                        rowInMain[iSWColCol] = strHexColor;
                    }
                }
            }
            else
            {

            // Without a filtered table, iRowIndex addresses the main table directly; an
            // out-of-range index changes nothing.
            if (m_CableLibWizardTable.Rows.Count > iRowIndex)
            {
                DataRow row = m_CableLibWizardTable.Rows[iRowIndex];
                int iColCol = GetColorColumnIndex();
                if (iColCol != -1)
                {
                    row[iColCol] = strColorName;
                }
                int iSWColCol = GetSWColorColumnIndex();
                if (iSWColCol != -1)
                {
                    row[iSWColCol] = strHexColor;
                }
            }
        }
        }

        public virtual void AddColumnNames(List<string> arrColumnName)
        {
            // Stores the caller's list itself, so later changes by either side are shared; the
            // data table schema is not rebuilt here.
            m_arrColumnName = arrColumnName;
        }
        
        public virtual void CopyColumnNameFrom(LibraryTableBase srcLibTable)
        {
            List<string> arrColumn = srcLibTable.GetAllColumnName();
            // Each list is copied item by item, so the source table's lists are not shared
            // afterwards.
            m_arrColumnName.Clear();
            for (int i = 0; i < arrColumn.Count; i++)
            {
                m_arrColumnName.Add(arrColumn[i]);
            }
            List<string> arrExcelColumnName;
            srcLibTable.GetAllExcelColumnNames(out arrExcelColumnName);
            m_arrExcelColumnName.Clear();
            for (int i = 0; i < arrExcelColumnName.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumnName[i]);
            }
            List<string> arrXmlColumnName;
            srcLibTable.GetAllXmlColumnNames(out arrXmlColumnName);
            m_arrXmlColumnName.Clear();
            for (int i = 0; i < arrXmlColumnName.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumnName[i]);
            }
            // Rebuilds the data table columns from the copied names, dropping the current columns.
            InitDataTableColumns();
        }

        public virtual void AddOneColumnName(string strColumnName, int nIndex)
        {
            // Each list is checked on its own, so a name already present in one list is still
            // inserted into the others.
            if (!m_arrColumnName.Contains(strColumnName))
            {
                m_arrColumnName.Insert(nIndex, strColumnName);
            }
            if (!m_arrExcelColumnName.Contains(strColumnName))
            {
                // nIndex - 1 keeps the Excel and XML lists at the same one-lower offset that
                // RemoveOneColumnName and ChangeOneColumnName use.
                m_arrExcelColumnName.Insert(nIndex - 1, strColumnName);
            }
            if (!m_arrXmlColumnName.Contains(strColumnName))
            {
                m_arrXmlColumnName.Insert(nIndex - 1, strColumnName);
            }
        }

        // used in add new column dialog. and set other rows to predefined value
        public virtual void InitNewColumnRowValue(string strNewColumnName, int nIndex, string strNewValue)
        {
            // Columns.Add with only a name creates a string column; a name that already exists in
            // the table makes the add throw.
            m_CableLibWizardTable.Columns.Add(strNewColumnName);
            // SetOrdinal moves the new column to nIndex and shifts later columns right, so nIndex
            // should match the position used in AddOneColumnName to keep names and columns
            // aligned.
            m_CableLibWizardTable.Columns[strNewColumnName].SetOrdinal(nIndex);

            // Add new column value to each node 
            // Set all table row value to same value.
            foreach (DataRow row in m_CableLibWizardTable.Rows)
            {
                row[strNewColumnName] = strNewValue;
            }
        }

        public virtual void RemoveColumnFromTable(int iCoIndex)
        {
            // An index past the last column is ignored; the name lists are not touched.
            if (m_CableLibWizardTable.Columns.Count > iCoIndex)
            {
                m_CableLibWizardTable.Columns.RemoveAt(iCoIndex);
            }
        }
        // remove one column from local class column name list, don't modify the data table.
        public virtual void RemoveOneColumnName(string strColumnName)
        {
            int iIndex = 0;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strColumnName))
                {
                    iIndex = i;
                    break;
                }
            }
            // The display list loses the matched entry and the Excel and XML lists lose the entry
            // one position lower.
            m_arrColumnName.RemoveAt(iIndex);
            m_arrExcelColumnName.RemoveAt(iIndex - 1);
            m_arrXmlColumnName.RemoveAt(iIndex - 1);
        }

        // change column name value. form dlg
        public virtual int ChangeOneColumnName(string strNewColumnName, string strOldColumnName)
        {
            int index = 0;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strOldColumnName))
                {
                    m_arrColumnName[i] = strNewColumnName;
                    index = i;
                    break;
                }
            }
            // The same one-lower offset is applied to the Excel and XML lists.
            m_arrExcelColumnName[index - 1] = strNewColumnName;
            m_arrXmlColumnName[index - 1] = strNewColumnName;
            return 0;
        }
        // add one row to the table data. return the row index. insert at the end.
        public virtual int AddOneRowValue(List<object> arrRowValue)
        {
            // Same length rule as InsertOneRowData: one value per column after the ordinal,
            // otherwise -1 and no change.
            if (m_CableLibWizardTable.Columns.Count != arrRowValue.Count + 1)
            {
                return -1;
            }

            int index = m_CableLibWizardTable.Rows.Count;
            DataRow arrValues = m_CableLibWizardTable.NewRow();
            // The ordinal is inserted at the front of the caller's own list, which grows by one;
            // with 3 existing rows the new row gets ordinal 4 and index 3.
            arrRowValue.Insert(0, index + 1);
            int iODCol = GetODColumnIndex();
            int iMBRCol = GetMBRColumnIndex();
            for (int i = 0; i < arrRowValue.Count; i++)
            {
                object oValue = arrRowValue[i];

                // user's do null data when adding row, replace the data with 0.
                if (iODCol == i || iMBRCol == i || GetNoOfConductorsIndex() == i)
                {
                    // Only empty OD, MBR and conductor count values are replaced by 0; no decimal
                    // or unit conversion is done on this path.
                    if (oValue.ToString().Trim().Equals(""))
                    {
                        oValue = 0;
                    }
                }

                arrValues[i] = oValue;
            }
            // Inserting at Rows.Count places the row last, so no ordinals or child keys need
            // shifting.
            m_CableLibWizardTable.Rows.InsertAt(arrValues, index);

            return index;
        }

        public virtual int DataTableRowDeletedNotify()
        {
            int iDelRowIndex = -1;
            // Meant to run after a row was removed from the table elsewhere: the first row whose
            // ordinal differs from its position plus one marks where the removed row was. Ordinals
            // 1, 2, 3, 4 with the second row removed leave 1, 3, 4; position 1 holds 3, so
            // iDelRowIndex is 1 and rows are renumbered 1, 2, 3.
            for (int i = 0; i < m_CableLibWizardTable.Rows.Count; i++)
            {
                DataRow row = m_CableLibWizardTable.Rows[i];
                try
                {
                    int iOrdinary = Convert.ToInt32(row[0]);
                    if (iDelRowIndex == -1 && iOrdinary != i + 1)
                    {
                        iDelRowIndex = i;
                    }
                    row[0] = i + 1;
                }
                catch
                {
                    // A cell that cannot be converted stops the scan, leaving later rows with
                    // their old ordinals.
                    break;
                }
            }
            // When the last row was removed no ordinal mismatches, so -1 is returned and no child
            // is removed or shifted.
            if (iDelRowIndex != -1)
            {
                RemoveOneChildByRowIndex(iDelRowIndex);
            }
            return iDelRowIndex;
        }

        /// <summary>
        /// Drops the child at iRowIndex and moves every higher key down by one, so keys keep
        /// following row positions. For example, keys 1, 2, 3 with row 2 removed become 1, 2. Keys
        /// are shifted even when iRowIndex has no child.
        /// </summary>
        protected virtual int RemoveOneChildByRowIndex(int iRowIndex)
        {
            if (m_allChildTable.Count > 0)
            {
                Hashtable newHash = new Hashtable();
                try
                {
                    int newKey = 0;
                    foreach (DictionaryEntry item in m_allChildTable)
                    {
                        int key = Convert.ToInt32(item.Key);
                        if (iRowIndex != key)
                        {
                            if (key > iRowIndex)
                            {
                                newKey = key - 1;
                            }
                            else
                            {
                                newKey = key;
                            }
                            newHash.Add(newKey, item.Value);
                        }
                    }

                    // The rebuilt map is swapped in only after every key converted; if a
                    // conversion fails, the catch leaves the old map as it was.
                    m_allChildTable = newHash;
                }
                catch
                {
                }
            }
            return 0;
        }


        /// <summary>
        /// Here we want to implement the functionality for sorting the columns based on an "reference", i.e., process it such that Excel columns
        /// are located wherever they are present on private Xml file. The main idea is to facilitate the reading of the columns from the Xml file and
        /// xlsData (after importing "data" from an Excel file).
        /// </summary>
        /// <param name="arrXlsColumnName"></param>
        /// <param name="arrGridColumnName"></param>
        public virtual void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            
        }

        public virtual void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {

        }
        #endregion

        #endregion
    }
}
