/*
 * Keeps the column layout and rows of the component library wizard grid in a DataTable, plus three
 * parallel name lists: grid display names, Excel header names and XML node names. In the lists
 * built by InitColumnNames and the two SortColumnNamesFrom methods, the grid list starts with an
 * ID column that has no Excel or XML counterpart. So grid index k pairs with Excel/XML index k-1,
 * and the add, remove and rename methods rely on that offset. After column names are set up,
 * InitDataTableColumns must build the DataTable columns before rows are inserted. Row inserts keep
 * column 0 as a 1-based row number, and when all five pin-related columns exist they also split
 * the pin cells into a ConnectorData entry in connectorDataList.
 */
using System;
using System.Windows;
using System.Data;
using System.Collections.Generic;

using SolidWorks.Interop.swconst;
using SolidWorks.Interop.sldworks;
using MelmeTia.Resources;

namespace MelmeTia.ComponentLibWizard
{
    /// <summary>
    /// CompLibTable is the table class for component spreadsheet.
    /// </summary>
    public class CompLibTable
    {
        /// <summary>
        /// Grid display names in column order; entry 0 is the ID column, so this list has one more
        /// entry than the Excel and XML lists built alongside it.
        /// </summary>
        List<string> m_arrColumnName;
        /// <summary>
        /// Excel header names, where entry k-1 belongs to grid column k.
        /// </summary>
        List<string> m_arrExcelColumnName;
        /// <summary>
        /// XML node names, indexed like the Excel list (one less than the grid index).
        /// </summary>
        List<string> m_arrXmlColumnName;
        /// <summary>
        /// Holds the rows shown in the grid; its columns are built from m_arrColumnName by
        /// InitDataTableColumns, and column 0 holds a 1-based row number.
        /// </summary>
        DataTable m_CompWizardDataTable;

        /// <summary>
        /// One ConnectorData per inserted row, built only when the table has all five pin,
        /// terminal, plug, seal and misc columns; each PinData pairs the i-th entry of those
        /// comma-separated cells.
        /// </summary>
        public List<ConnectorData> connectorDataList = new List<ConnectorData>();

        // True: select different files or different column names
        // False: select the same files and the same column names
        bool m_bDataChanged;

        /// <summary>
        /// The name lists must be filled before InitDataTableColumns runs, because it builds the
        /// DataTable columns from m_arrColumnName; swapping the two calls would leave the table
        /// with no columns.
        /// </summary>
        public CompLibTable()
        {
            m_arrColumnName = new List<string>();
            m_arrExcelColumnName = new List<string>();
            m_arrXmlColumnName = new List<string>();
            m_CompWizardDataTable = new DataTable();
            m_bDataChanged = false;
            
            InitColumnNames();
            InitDataTableColumns();
        }
        /// <summary>
        /// The setter swaps in another table without touching the name lists, so the caller must
        /// keep its columns consistent with them.
        /// </summary>
        public DataTable CompWizardDataTable
        {
            get { return m_CompWizardDataTable; }
            set { m_CompWizardDataTable = value; }
        }
        /// <summary>
        /// Both ClearAllData and ClearAllRows set this back to false.
        /// </summary>
        public bool IsDataChanged
        {
            get { return m_bDataChanged; }
            set { m_bDataChanged = value; }
        }
        
        /// <summary>
        /// DataTable.Copy returns a new table with the same schema and rows, so any caller still
        /// holding the old table object no longer sees later changes made through this instance.
        /// Always returns 0.
        /// </summary>
        public virtual int ResetDataTable()
        {
            DataTable tableClone = m_CompWizardDataTable.Copy();
            m_CompWizardDataTable = tableClone;
            return 0;
        }

        /// <summary>
        /// The three name lists are copied element by element into this instance's own lists. Clone
        /// takes the source table's columns but none of its rows, so the result is an empty table
        /// with the source layout. ClearAllData runs first, so previous names and the changed flag
        /// are dropped.
        /// </summary>
        public void InitData(CompLibTable complibtable)
        {
            ClearAllData();
            List<string> arrColumnNameSrc;
            complibtable.GetAllColumnNames(out arrColumnNameSrc);
            for (int i = 0; i < arrColumnNameSrc.Count; i++)
            {
                m_arrColumnName.Add(arrColumnNameSrc[i]);
            }
            List<string> arrExcelColumnNameSrc;
            complibtable.GetAllExcelColumnNames(out arrExcelColumnNameSrc);
            for (int i = 0; i < arrExcelColumnNameSrc.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumnNameSrc[i]);
            }

            List<string> arrXmlColumnNameSrc;
            complibtable.GetAllXmlColumnNames(out arrXmlColumnNameSrc);
            for (int i = 0; i < arrXmlColumnNameSrc.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumnNameSrc[i]);
            }

            DataTable tableCompSrc = complibtable.CompWizardDataTable;
            m_CompWizardDataTable = tableCompSrc.Clone();
        }
        /// <summary>
        /// DataTable.Clear removes the rows but keeps the columns, so the table still has its old
        /// layout while the three name lists become empty until one of the Init methods refills
        /// them.
        /// </summary>
        public void ClearAllData()
        {
            m_bDataChanged = false;
            m_CompWizardDataTable.Clear();
            m_arrColumnName.Clear();
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();
        }
        /// <summary>
        /// Only the rows go; columns and all name lists stay, so new rows can be inserted at once.
        /// </summary>
        public void ClearAllRows()
        {
            m_bDataChanged = false;
            m_CompWizardDataTable.Rows.Clear();
        }
        /// <summary>
        /// Builds the default component layout: 12 grid names (ID plus 11 data columns from
        /// localized resources) against 11 Excel and 11 XML names. This keeps grid index k matched
        /// to Excel/XML index k-1. The DataTable is not rebuilt here.
        /// </summary>
        public void InitColumnNames()
        {
            m_arrColumnName.Clear();
            
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_CompName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWDocName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Config"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Terminals"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLBW_Column_CompOD"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Gauge"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Seals"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Plugs"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Miscs"));

            // Same order as the grid list minus the ID entry, e.g. grid[1] (component name) pairs
            // with m_PartNumber at Excel index 0.
            m_arrExcelColumnName.Clear();
            m_arrExcelColumnName.Add(CompWizardData.m_PartNumber);
            m_arrExcelColumnName.Add(CompWizardData.m_SldDoc);
            m_arrExcelColumnName.Add(CompWizardData.m_Config);
            m_arrExcelColumnName.Add(CompWizardData.m_Description);
            m_arrExcelColumnName.Add(CompWizardData.m_PinList);
            m_arrExcelColumnName.Add(CompWizardData.m_Terminal);
            m_arrExcelColumnName.Add(CompWizardData.m_CompOD);
            m_arrExcelColumnName.Add(CompWizardData.m_SizeGauge);
            m_arrExcelColumnName.Add(CompWizardData.m_PinSeals);
            m_arrExcelColumnName.Add(CompWizardData.m_PinPlugs);
            m_arrExcelColumnName.Add(CompWizardData.m_PinMiscs);

            // XML node names in the same order as the Excel list.
            m_arrXmlColumnName.Clear();
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlSldDoc);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlConfig);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlDescription);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinList);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlTerminal);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlCompOD);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlSizeGauge);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinSeals);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinPlugs);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinMiscs);
        }

        /// <summary>
        /// Fills the three lists exactly as InitColumnNames does; InitDataTableColumns has to be
        /// called afterwards for the table to follow.
        /// </summary>
        public void InitComponentColumnNames()
        {
            m_arrColumnName.Clear();

            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_CompName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWDocName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Config"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Terminals"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLBW_Column_CompOD"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Gauge"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Seals"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Plugs"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Pins_Miscs"));

            m_arrExcelColumnName.Clear();
            m_arrExcelColumnName.Add(CompWizardData.m_PartNumber);
            m_arrExcelColumnName.Add(CompWizardData.m_SldDoc);
            m_arrExcelColumnName.Add(CompWizardData.m_Config);
            m_arrExcelColumnName.Add(CompWizardData.m_Description);
            m_arrExcelColumnName.Add(CompWizardData.m_PinList);
            m_arrExcelColumnName.Add(CompWizardData.m_Terminal);
            m_arrExcelColumnName.Add(CompWizardData.m_CompOD);
            m_arrExcelColumnName.Add(CompWizardData.m_SizeGauge);
            m_arrExcelColumnName.Add(CompWizardData.m_PinSeals);
            m_arrExcelColumnName.Add(CompWizardData.m_PinPlugs);
            m_arrExcelColumnName.Add(CompWizardData.m_PinMiscs);

            m_arrXmlColumnName.Clear();
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlSldDoc);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlConfig);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlDescription);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinList);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlTerminal);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlCompOD);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlSizeGauge);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinSeals);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinPlugs);
            m_arrXmlColumnName.Add(CompWizardData.m_XmlPinMiscs);
        }

        /// <summary>
        /// Picks a grid and XML layout by a case-insensitive match of compType against Terminal,
        /// Seal, Plug, Misc or Splice, and uses a generic Name/Description/PartNumber/Vendor/Note
        /// layout for anything else. Only the grid and XML lists are replaced, and the Excel list
        /// is left as it was. Each XML list drops the ID entry, so the k to k-1 pairing still holds
        /// between those two.
        /// </summary>
        public void InitTerminalColumnNames(string compType)
        {
            if (0 == string.Compare(compType, "Terminal", true))
            {
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("TerminalName");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_TerminationType"));
                m_arrColumnName.Add("GaugeRange");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrColumnName.Add("PartNumber");
                m_arrColumnName.Add("Vendor");
                m_arrColumnName.Add("Note");

                // Seven XML names for eight grid names, one less because ID has no XML node.
                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("TerminalName");
                m_arrXmlColumnName.Add("TerminationType");
                m_arrXmlColumnName.Add("GaugeRange");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrXmlColumnName.Add("PartNumber");
                m_arrXmlColumnName.Add("Vendor");
                m_arrXmlColumnName.Add("Note");
            }
            else if (0 == string.Compare(compType, "Seal", true))
            {
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("SealName");
                m_arrColumnName.Add("Vendor");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrColumnName.Add("PartNumber");

                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("SealName");
                m_arrXmlColumnName.Add("Vendor");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrXmlColumnName.Add("PartNumber");
            }
            else if (0 == string.Compare(compType, "Plug", true))
            {
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("PlugName");
                m_arrColumnName.Add("PartNumber");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrColumnName.Add("Vendor");
                m_arrColumnName.Add("Note");
                m_arrColumnName.Add("Pin");
                m_arrColumnName.Add("Mode");

                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("PlugName");
                m_arrXmlColumnName.Add("PartNumber");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrXmlColumnName.Add("Vendor");
                m_arrXmlColumnName.Add("Note");
                m_arrXmlColumnName.Add("Pin");
                m_arrXmlColumnName.Add("Mode");
            }
            else if (0 == string.Compare(compType, "Misc", true))
            {
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("MiscName");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrColumnName.Add("PartNumber");
                m_arrColumnName.Add("Vendor");
                m_arrColumnName.Add("Cost");
                m_arrColumnName.Add("Note");
                m_arrColumnName.Add("Loom");

                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("MiscName");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrXmlColumnName.Add("PartNumber");
                m_arrXmlColumnName.Add("Vendor");
                m_arrXmlColumnName.Add("Cost");
                m_arrXmlColumnName.Add("Note");
                m_arrXmlColumnName.Add("Loom");
            }
            else if (0 == string.Compare(compType, "Splice", true))
            {
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("SpliceName");
                m_arrColumnName.Add("SpliceType");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWDocName"));
                m_arrColumnName.Add("Description");
                m_arrColumnName.Add("Vendor");

                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("SpliceName");
                m_arrXmlColumnName.Add("SpliceType");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWDocName"));
                m_arrXmlColumnName.Add("Description");
                m_arrXmlColumnName.Add("Vendor");
            }
            else
            {
                // Fallback for any type not matched above, including null or an empty string.
                m_arrColumnName.Clear();

                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
                m_arrColumnName.Add("Name");
                m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrColumnName.Add("PartNumber");
                m_arrColumnName.Add("Vendor");
                m_arrColumnName.Add("Note");

                m_arrXmlColumnName.Clear();

                m_arrXmlColumnName.Add("Name");
                m_arrXmlColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
                m_arrXmlColumnName.Add("PartNumber");
                m_arrXmlColumnName.Add("Vendor");
                m_arrXmlColumnName.Add("Note");
            }
        }

        /// <summary>
        /// Rebuilds the DataTable columns from m_arrColumnName, all typed as string. Always returns
        /// 0.
        /// </summary>
        public int InitDataTableColumns()
        {
            m_CompWizardDataTable.Columns.Clear();
            for (int iIndex = 0; iIndex < m_arrColumnName.Count; iIndex++)
            {
                string columnName = m_arrColumnName[iIndex];
                // Empty names get no column, so the table can end up with fewer columns than the
                // name list, which shifts later grid and table indexes apart.
                if (!columnName.Equals(""))
                {
                    // These two localized grid names are stored under fixed column names, so the
                    // table schema does not depend on the UI language. Every other column keeps
                    // its display name.
                    if (columnName.Equals(RTCSResource.LoadResource("CLIB_Column_SWDocName")))
                    {
                        columnName = "SWDocName";
                    }
                    else if (columnName.Equals(RTCSResource.LoadResource("CLIB_Column_TerminationType")))
                    {
                        columnName = "TerminationType";
                    }

                    // A repeated name yields only one column, which is another case where table
                    // and name-list counts differ.
                    if (!m_CompWizardDataTable.Columns.Contains(columnName)) {
                       m_CompWizardDataTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                    }

                }
            }
            return 0;
        }

        /// <summary>
        /// Walks the rows to find iRowIndex and writes the value into column iCoIndex of that row.
        /// A row index past the end or a column index at or beyond the item count changes nothing.
        /// Always returns 0.
        /// </summary>
        public int EditTableOneCellValue(string strNewValue, int iRowIndex, int iCoIndex)
        {
            for (int iIndex = 0; iIndex < m_CompWizardDataTable.Rows.Count; iIndex++)
            {
                if (iIndex == iRowIndex)
                {
                    if (iCoIndex >= m_CompWizardDataTable.Rows[iIndex].ItemArray.Length)
                    {
                        break;
                    }
                    m_CompWizardDataTable.Rows[iIndex][iCoIndex] = strNewValue;
                    break;
                }
            }
            return 0;
        }
        /// <summary>
        /// Counts grid names including ID, which can exceed the DataTable column count when names
        /// are empty or repeated.
        /// </summary>
        public int GetColumnCount()
        {
            return m_arrColumnName.Count;
        }
        /// <summary>
        /// Returns the live list, not a copy, so callers that change it change this table's layout.
        /// </summary>
        public List<string> GetAllColumnName()
        {
            return m_arrColumnName;
        }

        /// <summary>
        /// Index in the grid name list of the localized component-name column, or -1 when absent.
        /// With InitColumnNames this is 1.
        /// </summary>
        public int GetCompNameColumnIndex()
        {
            for (int iIndex = 0; iIndex < m_arrColumnName.Count; iIndex++)
            {
                if (m_arrColumnName[iIndex].Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                {
                    return iIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Exact, case-sensitive match that returns the first hit or -1.
        /// </summary>
        public int GetSpecifiedColumnIndex(string colName)
        {
            for (int iIndex = 0; iIndex < m_arrColumnName.Count; iIndex++)
            {
                if (m_arrColumnName[iIndex].Equals(colName))
                {
                    return iIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches the localized display name, not "SWDocName", because the name list keeps
        /// display names while only the DataTable column is renamed.
        /// </summary>
        public int GetSWDocNameColumnIndex()
        {
            for (int iIndex = 0; iIndex < m_arrColumnName.Count; iIndex++)
            {
                if (m_arrColumnName[iIndex].Equals(RTCSResource.LoadResource("CLIB_Column_SWDocName")))
                {
                    return iIndex;
                }
            }
            return -1;
        }
        public int GetTerminationTypeColumnIndex()
        {
            for (int iIndex = 0; iIndex < m_arrColumnName.Count; iIndex++)
            {
                if (m_arrColumnName[iIndex].Equals(RTCSResource.LoadResource("CLIB_Column_TerminationType")))
                {
                    return iIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same search as GetSpecifiedColumnIndex, kept as a separate loop with a break.
        /// </summary>
        public int GetColumnIndexByColumnName(string strCoName)
        {
            int iIndex = -1;
            for (int iCo = 0; iCo < m_arrColumnName.Count; iCo++)
            {
                if (m_arrColumnName[iCo].Equals(strCoName))
                {
                    iIndex = iCo;
                    break;
                }
            }
            return iIndex;
        }
        /// <summary>
        /// Hands out the internal list reference; the same holds for the Excel and XML getters
        /// below.
        /// </summary>
        public void GetAllColumnNames(out List<string> arrColumnName)
        {
            arrColumnName = m_arrColumnName;
        }

        public void GetAllExcelColumnNames(out List<string> arrExcelColumnName)
        {
            arrExcelColumnName = m_arrExcelColumnName;
        }

        public void GetAllXmlColumnNames(out List<string> arrXmlColumnName)
        {
            arrXmlColumnName = m_arrXmlColumnName;
        }
        /// <summary>
        /// Stores the caller's list itself, so later changes by either side affect both, and the
        /// Excel and XML lists are not adjusted to match.
        /// </summary>
        public void AddColumnNames(List<string> arrColumnName)
        {
            m_arrColumnName = arrColumnName;
        }
        /// <summary>
        /// Copies all three name lists element by element, then rebuilds the DataTable columns from
        /// the new grid names.
        /// </summary>
        public void CopyColumnNameFrom(CompLibTable srcLibTable)
        {
            List<string> arrColumnNameSrc = srcLibTable.GetAllColumnName();
            m_arrColumnName.Clear();
           
            for (int i = 0; i < arrColumnNameSrc.Count; i++)
            {
                m_arrColumnName.Add(arrColumnNameSrc[i]);
            }

            List<string> arrExcelColumnNameSrc;
            srcLibTable.GetAllExcelColumnNames(out arrExcelColumnNameSrc);
            m_arrExcelColumnName.Clear();

            for (int i = 0; i < arrExcelColumnNameSrc.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumnNameSrc[i]);
            }

            List<string> arrXmlColumnNameSrc;
            srcLibTable.GetAllXmlColumnNames(out arrXmlColumnNameSrc);
            m_arrXmlColumnName.Clear();

            for (int i = 0; i < arrXmlColumnNameSrc.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumnNameSrc[i]);
            }

            InitDataTableColumns();
        }
        /// <summary>
        /// nIndex is a grid position, so the Excel and XML names go in at nIndex-1. Example: nIndex
        /// 3 with "Part Color" puts it at grid[3], Excel[2] and XML[2] as "Part-Color". A name
        /// already present in a list is not inserted again there. nIndex 0 would make the Excel/XML
        /// index -1, so callers pass at least 1.
        /// </summary>
        public void AddOneColumnName(string strColumnName,int nIndex)
        {
            if (!m_arrColumnName.Contains(strColumnName))
            {
                m_arrColumnName.Insert(nIndex, strColumnName);
            }
            if (!m_arrExcelColumnName.Contains(strColumnName))//调用者应保证
            {
                m_arrExcelColumnName.Insert(nIndex - 1, strColumnName);
            }

            if (!m_arrXmlColumnName.Contains(strColumnName))
            {
                // Spaces become hyphens in the XML name only; the grid and Excel names keep the
                // spaces.
                m_arrXmlColumnName.Insert(nIndex - 1, strColumnName.Replace(' ', '-'));
            }
        }
        /// <summary>
        /// Adds a string column to the DataTable, moves it to position nIndex and fills every
        /// existing row with strNewValue. Adding a name the table already has makes Columns.Add
        /// throw.
        /// </summary>
        public void InitNewColumnRowValue(string strNewColumnName, int nIndex, string strNewValue)
        {
            m_CompWizardDataTable.Columns.Add(strNewColumnName);
            m_CompWizardDataTable.Columns[strNewColumnName].SetOrdinal(nIndex);

            foreach (DataRow row in m_CompWizardDataTable.Rows)
            {
                row[strNewColumnName] = strNewValue;
            } 
        }

        /// <summary>
        /// Removes by table position; an index at or beyond the column count is ignored.
        /// </summary>
        public void RemoveColumnFromTable(int iCoIndex)
        {
            if (iCoIndex < m_CompWizardDataTable.Columns.Count)
            {
                m_CompWizardDataTable.Columns.RemoveAt(iCoIndex);
            }
        }
        /// <summary>
        /// Removes the first grid entry equal to strColumnName, then the Excel and XML entries one
        /// position earlier, following the k to k-1 pairing.
        /// </summary>
        public void RemoveOneColumnName(string strColumnName)
        {
            int iIndex = 0;
            for (int iCoName = 0; iCoName < m_arrColumnName.Count; iCoName++)
            {
                if (m_arrColumnName[iCoName].Equals(strColumnName))
                {
                    iIndex = iCoName;
                    break;
                }
            }
            m_arrColumnName.RemoveAt(iIndex);
            m_arrExcelColumnName.RemoveAt(iIndex -1);//调用者保证excel、xml名字的索引
            m_arrXmlColumnName.RemoveAt(iIndex -1);
        }
        /// <summary>
        /// Renames the first grid entry that matches strOldColumnName, then writes the new name
        /// into the Excel and XML lists at the position one lower. The DataTable column itself is
        /// not renamed here. Returns 0.
        /// </summary>
        public virtual int ChangeOneColumnName(string strNewColumnName, string strOldColumnName)
        {
            int iIndex = 0;
            for (int iCoName = 0; iCoName < m_arrColumnName.Count; iCoName++)
            {
                if (m_arrColumnName[iCoName].Equals(strOldColumnName))
                {
                    m_arrColumnName[iCoName] = strNewColumnName;
                    iIndex = iCoName;
                    break;
                }
            }
            m_arrExcelColumnName[iIndex-1] = strNewColumnName;
            m_arrXmlColumnName[iIndex -1] = strNewColumnName;
    
            return 0;
        }

        /// <summary>
        /// Inserts arrRowData as a new row at iRowIndex, with column 0 holding the row number, and
        /// mirrors the same row into newTable when one is given. The caller must pass exactly one
        /// value per non-ID column, otherwise -1 is returned and nothing changes. After the insert,
        /// the rows below are renumbered. When all five pin-related columns are present, a
        /// ConnectorData is built from the pin cells and inserted at the same index, which keeps
        /// connectorDataList aligned with the rows.
        /// </summary>
        public int InsertOneRowData(int iRowIndex, List<string> arrRowData, DataTable newTable = null)
        {
            // Column 0 is the ID, so a table with 12 columns needs exactly 11 values.
            if (m_CompWizardDataTable.Columns.Count != arrRowData.Count + 1)
            {
                return -1;
            }

            DataRow newRow = m_CompWizardDataTable.NewRow();
            // Row numbers are 1-based, e.g. iRowIndex 0 stores 1.
            newRow[0] = iRowIndex + 1;
            DataRow newRowEx = null;
            // newTable is filled column by column by position, so it is assumed to share this
            // table's column layout.
            if (newTable!=null)
            {
                newRowEx = newTable.NewRow();
                newRowEx[0] = iRowIndex + 1;
            }

            int iCoPin = -1;
            int iCoTerminal = -1;
            int iCoPlugs = -1;
            int iCoSeals = -1;
            int iCoMiscs = -1;

            string strPin = RTCSResource.LoadResource("CLIB_Column_Pins");
            string strTerminal = RTCSResource.LoadResource("CLIB_Column_Terminals");
            string strPlugs = RTCSResource.LoadResource("CLIB_Column_Pins_Plugs");
            string strSeals = RTCSResource.LoadResource("CLIB_Column_Pins_Seals");
            string strMiscs = RTCSResource.LoadResource("CLIB_Column_Pins_Miscs");


            // Starts at 1 because column 0 is the ID; arrRowData[i-1] feeds table column i. Column
            // names are compared to the localized resource names, which InitDataTableColumns
            // leaves unchanged for these five columns.
            for (int i = 1; i < m_CompWizardDataTable.Columns.Count; i++)
            {
                string strNewData = arrRowData[i - 1];
                if (m_CompWizardDataTable.Columns[i].ColumnName == strPin)
                {
                    iCoPin = i;
                    // A pin cell holding only the new-row placeholder text is stored as empty, so
                    // such a row yields a ConnectorData with no pins.
                    if (strNewData.Equals(RTCSResource.LoadResource("CMM_AddRow_NewValue")))
                    {
                        strNewData = string.Empty;
                    }
                }
                else if (m_CompWizardDataTable.Columns[i].ColumnName == strTerminal)
                {
                    iCoTerminal = i;
                } else if (m_CompWizardDataTable.Columns[i].ColumnName == strPlugs)
                {
                    iCoPlugs = i;
                } else if (m_CompWizardDataTable.Columns[i].ColumnName == strSeals)
                {
                    iCoSeals = i;
                }
                else if (m_CompWizardDataTable.Columns[i].ColumnName == strMiscs)
                {
                    iCoMiscs = i;
                }
                newRow[i] = strNewData;
                if (newRowEx != null)
                {
                    newRowEx[i] = strNewData;
                }
            }
            // Inserting shifts every later row down by one, so the loop below rewrites their
            // numbers. Example: inserting at 1 in rows numbered 1,2,3 gives 1,2,3,4.
            m_CompWizardDataTable.Rows.InsertAt(newRow, iRowIndex);
            for (int nRow = iRowIndex + 1; nRow < m_CompWizardDataTable.Rows.Count; nRow++)
            {
                m_CompWizardDataTable.Rows[nRow][0] = nRow + 1;
            }

            if (newTable != null)
            {
                newTable.Rows.InsertAt(newRowEx, iRowIndex);
                for (int nRow = iRowIndex + 1; nRow < newTable.Rows.Count; nRow++)
                {
                    newTable.Rows[nRow][0] = nRow + 1;
                }
            }

            // ConnectorData is built only when all five columns were found; the default layout
            // from InitColumnNames has all of them, while the terminal, seal, plug, misc and
            // splice layouts do not.
            if (iCoPin > -1 && iCoTerminal > -1 && iCoPlugs > -1 && iCoSeals > -1 && iCoMiscs > -1)
            {
                List<string> arrPin = null;
                List<string> arrSeal = null;
                List<string> arrMisc = null;
                List<string> arrPlug = null;
                List<string> arrTerminal = null;

                string strPinData = newRow.ItemArray[iCoPin].ToString();
                // The terminal, plug, seal and misc cells are split only when the pin cell is
                // non-empty. Empty plug, seal or misc cells leave their lists null.
                if (!strPinData.Equals(string.Empty))
                {
                    arrPin = new List<string>(strPinData.Split(','));
                    arrTerminal = new List<string>(newRow.ItemArray[iCoTerminal].ToString().Split(','));

                    string strPlugData = newRow.ItemArray[iCoPlugs].ToString();
                    if (strPlugData != string.Empty) {
                        arrPlug = new List<string>(strPlugData.Split(','));
                    }
                    
                    string strSealData = newRow.ItemArray[iCoSeals].ToString();
                    if (strSealData != string.Empty) {
                        arrSeal = new List<string>(strSealData.Split(','));
                    }
                    
                    string strMiscData = newRow.ItemArray[iCoMiscs].ToString();
                    if (strMiscData != string.Empty) {
                        arrMisc = new List<string>(strMiscData.Split(','));
                    }
                }

                // Pin i takes entry i from each split list when that list is long enough. Example:
                // pins "1,2,3" with terminals "T1,T2" gives pin 3 no terminal name.
                ConnectorData pds = new ConnectorData();
                
                if (arrPin != null)
                {
                    for (int i = 0; i < arrPin.Count; i++)
                    {
                        PinData pd = new PinData();
                        pd.pinID = arrPin[i];
                        if (arrTerminal != null && i < arrTerminal.Count)
                        {
                            pd.terminalName = arrTerminal[i];
                        }
                        if (arrPlug != null && i < arrPlug.Count)
                        {
                            pd.plugName = arrPlug[i];
                        }
                        if (arrSeal != null && i < arrSeal.Count)
                        {
                            pd.sealName = arrSeal[i];
                        }
                        if (arrMisc != null && i < arrMisc.Count)
                        {
                            pd.miscName = arrMisc[i];
                        }
                        pds.PinDataList.Add(pd);
                    }
                }

                // Inserted at iRowIndex rather than appended, so entry k stays tied to table row
                // k.
                connectorDataList.Insert(iRowIndex,pds);
            }

            return 0;
        }

        /// <summary>
        /// Works like the other InsertOneRowData overload, without a mirror table, but adds per-pin
        /// extra properties and always splits the terminal cell. It returns -1 on a column-count
        /// mismatch and 0 otherwise, including when an exception is thrown.
        /// </summary>
        public int InsertOneRowData(int iRowIndex, List<string> arrRowData, Dictionary<string, string> additionalProperties)
        {
            try
            {
                if (m_CompWizardDataTable.Columns.Count != arrRowData.Count + 1)
                {
                    return -1;
                }

                DataRow newRow = m_CompWizardDataTable.NewRow();
                newRow[0] = iRowIndex + 1;

                int iCoPin = -1;
                int iCoTerminal = -1;
                int iCoPlugs = -1;
                int iCoSeals = -1;
                int iCoMiscs = -1;

                string strPin = RTCSResource.LoadResource("CLIB_Column_Pins");
                string strTerminal = RTCSResource.LoadResource("CLIB_Column_Terminals");
                string strPlugs = RTCSResource.LoadResource("CLIB_Column_Pins_Plugs");
                string strSeals = RTCSResource.LoadResource("CLIB_Column_Pins_Seals");
                string strMiscs = RTCSResource.LoadResource("CLIB_Column_Pins_Miscs");


                for (int i = 1; i < m_CompWizardDataTable.Columns.Count; i++)
                {
                    string strNewData = arrRowData[i - 1];
                    if (m_CompWizardDataTable.Columns[i].ColumnName == strPin)
                    {
                        iCoPin = i;
                    }
                    else if (m_CompWizardDataTable.Columns[i].ColumnName == strTerminal)
                    {
                        iCoTerminal = i;
                    }
                    else if (m_CompWizardDataTable.Columns[i].ColumnName == strPlugs)
                    {
                        iCoPlugs = i;
                    }
                    else if (m_CompWizardDataTable.Columns[i].ColumnName == strSeals)
                    {
                        iCoSeals = i;
                    }
                    else if (m_CompWizardDataTable.Columns[i].ColumnName == strMiscs)
                    {
                        iCoMiscs = i;
                    }
                    newRow[i] = strNewData;
                }
                m_CompWizardDataTable.Rows.InsertAt(newRow, iRowIndex);
                for (int nRow = iRowIndex + 1; nRow < m_CompWizardDataTable.Rows.Count; nRow++)
                {
                    m_CompWizardDataTable.Rows[nRow][0] = nRow + 1;
                }

                if (iCoPin > -1 && iCoTerminal > -1 && iCoPlugs > -1 && iCoSeals > -1 && iCoMiscs > -1)
                {
                    // The pin cell is split even when it is empty. Splitting an empty string
                    // yields one empty entry, so such a row still gets one PinData.
                    List<string> arrPin = new List<string>(newRow.ItemArray[iCoPin].ToString().Split(','));
                    if (arrPin != null)
                    {
                        for (int i = 0; i < arrPin.Count; i++)
                        {
                            // Each pin entry equal to the new-row placeholder is replaced by its
                            // 1-based position. Example: placeholder, "A", placeholder becomes
                            // "1","A","3".
                            if (arrPin[i].Equals(RTCSResource.LoadResource("CMM_AddRow_NewValue")))
                            {
                                arrPin[i] = Convert.ToString(i + 1);//value set to iPinIndex + 1                                
                            }
                        }
                    }

                    // The terminal list is never null here, so only its length is checked below.
                    List<string> arrTerminal = new List<string>(newRow.ItemArray[iCoTerminal].ToString().Split(','));
                    List<string> arrMisc = null;
                    List<string> arrPlug = null;
                    List<string> arrSeal = null;
                                        
                    string strPlugData = newRow.ItemArray[iCoPlugs].ToString();
                    if (strPlugData != string.Empty)
                    {
                        arrPlug = new List<string>(strPlugData.Split(','));
                    }

                    string strSealData = newRow.ItemArray[iCoSeals].ToString();
                    if (strSealData != string.Empty)
                    {
                        arrSeal = new List<string>(strSealData.Split(','));
                    }

                    string strMiscData = newRow.ItemArray[iCoMiscs].ToString();
                    if (strMiscData != string.Empty)
                    {
                        arrMisc = new List<string>(strMiscData.Split(','));
                    }

                    ConnectorData pds = new ConnectorData();
                    for (int i = 0; i < arrPin.Count; i++)
                    {
                        PinData pd = new PinData();
                        pd.pinID = arrPin[i];
                        if (i < arrTerminal.Count) pd.terminalName = arrTerminal[i];
                        if (arrPlug != null && i < arrPlug.Count) pd.plugName = arrPlug[i];
                        if (arrSeal != null && i < arrSeal.Count) pd.sealName = arrSeal[i];
                        if (arrMisc != null && i < arrMisc.Count) pd.miscName = arrMisc[i];
                        // Each property value is split by commas and pin i gets entry i, or ""
                        // when the value is empty or too short. Example: {"Color": "red,blue"}
                        // with three pins gives the third pin Color = "".
                        if (additionalProperties != null && additionalProperties.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> entry in additionalProperties)
                            {
                                List<string> additionalValues = null;
                                string dataVlaue = entry.Value;
                                if (dataVlaue != string.Empty)
                                {
                                    additionalValues = new List<string>(dataVlaue.Split(','));
                                }
                                if (additionalValues != null && i < additionalValues.Count)
                                {
                                    pd.additionalProperty.Add(entry.Key, additionalValues[i]);
                                }
                                else
                                {
                                    pd.additionalProperty.Add(entry.Key, "");
                                }
                            }
                        }
                        pds.PinDataList.Add(pd);
                    }
                    // Appended, not inserted at iRowIndex, so list order matches row order only
                    // when rows are added at the end.
                    connectorDataList.Add(pds);
                }

                return 0;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Renumbers column 0 to 1..n after rows were removed and returns the index of the first
        /// row whose old number did not match its position, or -1 if all matched. Example: numbers
        /// 1,2,4,5 become 1,2,3,4 and 2 is returned.
        /// </summary>
        public int DataTableRowDeletedNotify()
        {
            int iRowIndex = -1;
            for (int iRow = 0; iRow < m_CompWizardDataTable.Rows.Count; iRow++)
            {
                DataRow row = m_CompWizardDataTable.Rows[iRow];
                try
                {
                    // If the ID cannot be converted to an integer, the loop stops and the rows
                    // after it keep their old numbers.
                    int iKey = Convert.ToInt32(row[0]);
                    // Only the first mismatch is recorded; later rows are still renumbered.
                    if (iRowIndex == -1 && iKey != iRow + 1)
                    {
                        iRowIndex = iRow;
                    }
                    row[0] = iRow + 1;
                }
                catch
                {
                    break;
                }
            }
            return iRowIndex;
        }
        /// <summary>
        /// Rebuilds all three lists from the column order of an Excel sheet. arrGridColumnName must
        /// be at least as long as arrXlsColumnName. The grid list gets ID first, then one name per
        /// Excel column, so grid index k pairs with Excel/XML index k-1. The DataTable is not
        /// rebuilt here.
        /// </summary>
        public void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();
            List<string> arrResultColumnName = new List<string>();
            arrResultColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            for (int i = 0; i < arrXlsColumnName.Count; i++)
            {
                string strGridName = arrGridColumnName[i];
                string strXmlName = arrXlsColumnName[i];
                // Known Excel headers, matched case-insensitively, get the localized grid name and
                // the fixed XML name. An unknown header keeps the caller's grid name, and the
                // header itself becomes its XML name.
                if (arrXlsColumnName[i].ToLower() == CompWizardData.m_PartNumber.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_CompName");
                    strXmlName = CompWizardData.m_XmlPartNumber;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_SldDoc.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_SWDocName");
                    strXmlName = CompWizardData.m_XmlSldDoc;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_Config.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Config");
                    strXmlName = CompWizardData.m_XmlConfig;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_Description.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Description");
                    strXmlName = CompWizardData.m_XmlDescription;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_PinList.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Pins");
                    strXmlName = CompWizardData.m_XmlPinList;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_Terminal.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Terminals");
                    strXmlName = CompWizardData.m_XmlTerminal;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_CompOD.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLBW_Column_CompOD");
                    strXmlName = CompWizardData.m_XmlCompOD;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_SizeGauge.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Gauge");
                    strXmlName = CompWizardData.m_XmlSizeGauge;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_Plug.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Plug");
                    strXmlName = CompWizardData.m_XmlPlug;
                }
                else if (arrXlsColumnName[i].ToLower() == CompWizardData.m_TerminationType.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_TerminationType");
                    strXmlName = CompWizardData.m_XmlTerminationType;
                }

                // The Excel list keeps the header exactly as read, not the canonical spelling.
                arrResultColumnName.Add(strGridName);
                m_arrXmlColumnName.Add(strXmlName);
                m_arrExcelColumnName.Add(arrXlsColumnName[i]);
            }
             // The old grid list object is replaced by the new one, so references taken earlier
             // through GetAllColumnName no longer follow this table.
             m_arrColumnName.Clear();
            m_arrColumnName = arrResultColumnName;
        }
        /// <summary>
        /// Rebuilds all three lists from XML node names in order, with ID first in the grid list.
        /// Known nodes, matched case-insensitively, get the localized grid name and the fixed Excel
        /// header. An unknown node uses its own name for both.
        /// </summary>
        public void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();
            List<string> arrResultColumnName = new List<string>();
            arrResultColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            for (int i = 0; i < arrXmlNodeName.Count; i++)
            {
                string strGridName = arrXmlNodeName[i];
                string strExcelName = arrXmlNodeName[i];
                if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPartNumber.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_CompName");
                    strExcelName = CompWizardData.m_PartNumber;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlSldDoc.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_SWDocName");
                    strExcelName = CompWizardData.m_SldDoc;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlConfig.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Config");
                    strExcelName = CompWizardData.m_Config;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlDescription.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Description");
                    strExcelName = CompWizardData.m_Description;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPinList.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Pins");
                    strExcelName = CompWizardData.m_PinList;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlTerminal.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Terminals");
                    strExcelName = CompWizardData.m_Terminal;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlCompOD.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLBW_Column_CompOD");
                    strExcelName = CompWizardData.m_CompOD;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlSizeGauge.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Gauge");
                    strExcelName = CompWizardData.m_SizeGauge;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPlug.ToLower())
                {
                    // A node equal to m_XmlPlug is skipped entirely and appears in none of the
                    // three lists, so the pairing between the lists stays intact.
                    continue;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPinPlugs.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Pins_Plugs");
                    strExcelName = CompWizardData.m_PinPlugs;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPinSeals.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Pins_Seals");
                    strExcelName = CompWizardData.m_PinSeals;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_XmlPinMiscs.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_Pins_Miscs");
                    strExcelName = CompWizardData.m_PinMiscs;
                }
                else if (arrXmlNodeName[i].ToLower() == CompWizardData.m_TerminationType.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_TerminationType");
                    strExcelName = CompWizardData.m_XmlTerminationType;
                }

                // The XML list stores the node name exactly as given, so its spelling is kept when
                // written back.
                arrResultColumnName.Add(strGridName);
                m_arrExcelColumnName.Add(strExcelName);
                m_arrXmlColumnName.Add(arrXmlNodeName[i]);
            }
            m_arrColumnName.Clear();
            m_arrColumnName = arrResultColumnName;
        }
    }
}
