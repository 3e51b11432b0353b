/*
 * Holds a pin list as a DataTable of string columns together with three parallel name lists:
 * display names, which begin with the pin number column, and Excel and XML names, which leave that
 * column out. Methods that edit names by display index use index - 1 for the Excel and XML lists.
 * The constructor fills the names from resources and builds matching table columns, while
 * InitData, CopyColumnNameFrom and SortColumnNamesFromXml replace the names from another table or
 * from XML node names. The column-mapping methods change table columns and names in separate
 * calls, and the list insert and DataTableRowDeletedNotify renumber rows after changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using MelmeTia.Resources;

namespace MelmeTia.ComponentLibWizard
{
    public class PinLibTable
    {
        /// <summary>
        /// The name lists must exist before InitColumnNames fills them, and InitDataTableColumns
        /// builds columns from those names, so this order is required.
        /// </summary>
        public PinLibTable()
        {
            m_arrColumnName = new List<string>();
            m_arrExcelColumnName = new List<string>();
            m_arrXmlColumnName = new List<string>();
            m_CompWizardDataTable = new DataTable();
            m_bDataChanged = false;
            InitColumnNames();
            InitDataTableColumns();
        }

        #region Data
        //The DataTable holding the data from the component file
        private DataTable m_CompWizardDataTable;
        public DataTable CompWizardDataTable
        {
            get { return m_CompWizardDataTable; }
            set { m_CompWizardDataTable = value; }
        }

        // Specifies whether data has been modified after it was last saved.
        private bool m_bDataChanged;
        public bool IsDataChanged
        {
            get { return m_bDataChanged; }
            set { m_bDataChanged = value; }
        }

        /// <summary>
        /// Swaps in a copy with the same columns and rows, so any code still holding the old
        /// DataTable no longer sees later edits. Always returns 0.
        /// </summary>
        public virtual int ResetDataTable()
        {
            // create a copy of the original
            DataTable tempDT = m_CompWizardDataTable.Copy();
            m_CompWizardDataTable = tempDT;
            return 0;
        }
        #endregion

        #region ColumnName
        private List<string> m_arrColumnName;
        private List<string> m_arrExcelColumnName;
        private List<string> m_arrXmlColumnName;

        /// <summary>
        /// Makes this table match pinlibtable's names and schema. The lists are copied element by
        /// element, and Clone copies columns but no rows, so the result is empty.
        /// </summary>
        public void InitData(PinLibTable pinlibtable)
        {
            ClearAllData();
            List<string> arrColumnName = new List<string>();
            pinlibtable.GetAllColumnNames(out arrColumnName);
            for (int i = 0; i < arrColumnName.Count; i++)
            {
                m_arrColumnName.Add(arrColumnName[i]);
            }

            List<string> arrExcelColumnName = new List<string>();
            pinlibtable.GetAllExcelColumnNames(out arrExcelColumnName);
            for (int i = 0; i < arrExcelColumnName.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumnName[i]);
            }

            List<string> arrXmlColumnName = new List<string>();
            pinlibtable.GetAllXmlColumnNames(out arrXmlColumnName);
            for (int i = 0; i < arrXmlColumnName.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumnName[i]);
            }

            DataTable newDt = pinlibtable.CompWizardDataTable;
            m_CompWizardDataTable = newDt.Clone();
        }

        /// <summary>
        /// Resets the change flag and empties the rows and all three name lists, but keeps the
        /// table's columns. ClearAllRows keeps the names as well.
        /// </summary>
        public void ClearAllData()
        {
            m_bDataChanged = false;
            m_CompWizardDataTable.Clear();
            m_arrColumnName.Clear();
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();
        }

        public void ClearAllRows()
        {
            m_bDataChanged = false;
            m_CompWizardDataTable.Rows.Clear();
        }

        /// <summary>
        /// Each display name comes from a resource and falls back to an English default when the
        /// resource is an empty string. The Excel and XML lists hold the same four names without
        /// the pin number, in the order Terminal, Plug, Seal, Miscellaneous. The display order is
        /// Pin No, Terminal, Seal, Plug, Miscellaneous.
        /// </summary>
        public void InitColumnNames()
        {
            m_arrColumnName.Clear();

            string strColumn3 = RTCSResource.LoadResource("CMM_String_PinNumber");
            if (string.Compare(strColumn3, "", true) == 0)
                strColumn3 = "Pin No";
            m_arrColumnName.Add(strColumn3);

            string strColumn4 = RTCSResource.LoadResource("CLIB_Column_Terminal");
            if (string.Compare(strColumn4, "", true) == 0)
                strColumn4 = "Terminal";
            m_arrColumnName.Add(strColumn4);

            string strColumn5 = RTCSResource.LoadResource("CLIB_Column_Seal");
            if (string.Compare(strColumn5, "", true) == 0)
                strColumn5 = "Seal";
            m_arrColumnName.Add(strColumn5);

            string strColumn6 = RTCSResource.LoadResource("CLIB_Column_Plug");
            if (string.Compare(strColumn6, "", true) == 0)
                strColumn6 = "Plug";
            m_arrColumnName.Add(strColumn6);

            string strColumn8 = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            if (string.Compare(strColumn8, "", true) == 0)
                strColumn8 = "Miscellaneous";
            m_arrColumnName.Add(strColumn8);


            m_arrExcelColumnName.Clear();
            m_arrExcelColumnName.Add(strColumn4);
            m_arrExcelColumnName.Add(strColumn6);
            m_arrExcelColumnName.Add(strColumn5);
            m_arrExcelColumnName.Add(strColumn8);

            m_arrXmlColumnName.Clear();
            m_arrXmlColumnName.Add(strColumn4);
            m_arrXmlColumnName.Add(strColumn6);
            m_arrXmlColumnName.Add(strColumn5);
            m_arrXmlColumnName.Add(strColumn8);
        }

        /// <summary>
        /// Rebuilds every column from the display names as string columns. A name already present
        /// is skipped, so the column count can be smaller than GetColumnCount. Always returns 0.
        /// </summary>
        public int InitDataTableColumns()
        {
            m_CompWizardDataTable.Columns.Clear();
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                string strColumn = m_arrColumnName[i];
                if (!m_CompWizardDataTable.Columns.Contains(strColumn))
                    m_CompWizardDataTable.Columns.Add(
                        new DataColumn(strColumn, typeof(string)));
            }
            return 0;
        }

        //nRowIndex, nCoIndex are 0-based here.
        public int EditTableOneCellValue(string strNewValue, int iRowIndex, int iCoIndex)
        {
            // The loop only locates row iRowIndex. An out-of-range row or column leaves the table
            // unchanged, and the method always returns 0.
            for (int i = 0; i < m_CompWizardDataTable.Rows.Count; i++)
            {
                if (i != iRowIndex)
                    continue;

                object[] rowData = m_CompWizardDataTable.Rows[i].ItemArray;
                if (iCoIndex >= rowData.Length)
                    break;

                m_CompWizardDataTable.Rows[i][iCoIndex] = strNewValue;
                break;
            }
            return 0;
        }

        public int GetColumnCount()
        {
            return m_arrColumnName.Count;
        }

        /// <summary>
        /// Returns the live list, not a copy, and the out-parameter getters below do the same.
        /// Callers that change a returned list therefore change this table's names.
        /// </summary>
        public List<string> GetAllColumnName()
        {
            return m_arrColumnName;
        }

        /// <summary>
        /// Uses an exact, case-sensitive match on display names. The first match wins, and the
        /// result is -1 if the name is absent.
        /// </summary>
        public int GetColumnIndexByColumnName(string strCoName)
        {
            int coIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strCoName))
                {
                    coIndex = i;
                    break;
                }
            }
            return coIndex;
        }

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
        /// Keeps the caller's list object itself as the display names. The Excel and XML lists and
        /// the table columns are left as they are.
        /// </summary>
        public void AddColumnNames(List<string> arrColumnName)
        {
            m_arrColumnName = arrColumnName;
        }


        /// <summary>
        /// Copies the three lists element by element, so later changes to srcLibTable's lists do
        /// not reach this table. Table columns are not touched.
        /// </summary>
        public void CopyColumnNameFrom(PinLibTable srcLibTable)
        {
            List<string> arrColumnName = srcLibTable.GetAllColumnName();
            m_arrColumnName.Clear();
            for (int i = 0; i < arrColumnName.Count; i++)
            {
                m_arrColumnName.Add(arrColumnName[i]);
            }

            List<string> arrExcelColumnName = new List<string>();
            srcLibTable.GetAllExcelColumnNames(out arrExcelColumnName);
            m_arrExcelColumnName.Clear();
            for (int i = 0; i < arrExcelColumnName.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColumnName[i]);
            }

            List<string> arrXmlColumnName = new List<string>();
            srcLibTable.GetAllXmlColumnNames(out arrXmlColumnName);
            m_arrXmlColumnName.Clear();
            for (int i = 0; i < arrXmlColumnName.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColumnName[i]);
            }
        }

        /// <summary>
        /// Inserts at display index nIndex and at nIndex - 1 in the Excel and XML lists, checking
        /// each list for the name on its own, and turns spaces into hyphens for the XML name. For
        /// example, "Wire Color" at 3 goes to display[3], Excel[2] and XML[2] as "Wire-Color".
        /// nIndex must be at least 1 whenever the Excel or XML list lacks the name.
        /// </summary>
        public void AddOneColumnName(string strColumnName, int nIndex)
        {
            if (!m_arrColumnName.Contains(strColumnName))
                m_arrColumnName.Insert(nIndex, strColumnName);

            if (!m_arrExcelColumnName.Contains(strColumnName))
                m_arrExcelColumnName.Insert(nIndex - 1, strColumnName);

            if (!m_arrXmlColumnName.Contains(strColumnName))
                m_arrXmlColumnName.Insert(nIndex - 1, strColumnName.Replace(' ','-'));
        }

        //use in columnn mapping
        public void InitNewColumnRowValue(string strNewColumnName, int nIndex, string strNewValue)
        {
            // Adds a string column, moves it to position nIndex and fills every existing row with
            // strNewValue. The name lists are not updated here.
            m_CompWizardDataTable.Columns.Add(strNewColumnName);
            m_CompWizardDataTable.Columns[strNewColumnName].SetOrdinal(nIndex);
            foreach (object item in m_CompWizardDataTable.Rows)
            {
                DataRow dtRow = (DataRow)item;
                dtRow[strNewColumnName] = strNewValue;
            }
        }

        //use in columnn mapping
        public void RemoveColumnFromTable(int iCoIndex)
        {
            // Removes the column only when the index is below the column count. The name lists
            // stay unchanged, so RemoveOneColumnName is the matching call.
            if (iCoIndex < m_CompWizardDataTable.Columns.Count)
                m_CompWizardDataTable.Columns.RemoveAt(iCoIndex);
        }

        /// <summary>
        /// Removes the first display entry equal to strColumnName, plus the Excel and XML entries
        /// one position earlier. The name is expected at display index 1 or later.
        /// </summary>
        public void RemoveOneColumnName(string strColumnName)
        {
            int nIndex = 0;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strColumnName))
                {
                    nIndex = i;
                    break;
                }
            }
            m_arrColumnName.RemoveAt(nIndex);
            m_arrExcelColumnName.RemoveAt(nIndex - 1);
            m_arrXmlColumnName.RemoveAt(nIndex - 1);
        }

        /// <summary>
        /// Renames the display entry and writes the new name at index - 1 in the Excel list. The
        /// XML name keeps a PinsAdditionalProperty_ prefix if the old one contained it in any case,
        /// and spaces become hyphens: renaming "PinsAdditionalProperty_Wire-Color" to "Core Size"
        /// gives "PinsAdditionalProperty_Core-Size". Table columns are not renamed, and the method
        /// always returns 0.
        /// </summary>
        public virtual int ChangeOneColumnName(string strNewColumnName, string strOldColumnName)
        {
            int nIndex = 0;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strOldColumnName))
                {
                    m_arrColumnName[i] = strNewColumnName;
                    nIndex = i;
                    break;
                }
            }

            m_arrExcelColumnName[nIndex - 1] = strNewColumnName;
            string strOldXmlName = m_arrXmlColumnName[nIndex - 1];
            m_arrXmlColumnName[nIndex - 1] = (strOldXmlName.ToLower().Contains(("PinsAdditionalProperty_").ToLower()) ? "PinsAdditionalProperty_" : "") + strNewColumnName.Replace(' ', '-');
            
            return 0;
        }
        #endregion

        #region Row
        /// <summary>
        /// Needs exactly one entry per column, or returns -1. Each column takes the value whose key
        /// equals its name, and column 0 starts as the 1-based row number unless a key matches it.
        /// The row is inserted at iRowIndex without renumbering later rows, and the method returns
        /// 1, or 0 if anything throws.
        /// </summary>
        public int InsertOneRowData(int iRowIndex, Dictionary<string, string> arrRowKeyValData)
        {
            try
            {
                if (m_CompWizardDataTable.Columns.Count != arrRowKeyValData.Count)
                    return -1;

                DataRow newRow = m_CompWizardDataTable.NewRow();
                newRow = m_CompWizardDataTable.NewRow();
                //First column is the index of the Row dispalyed in the ListView as "No"
                newRow[0] = iRowIndex+1;
                for (int i = 0; i < m_CompWizardDataTable.Columns.Count; i++)
                {
                    foreach(KeyValuePair<string, string> kv in arrRowKeyValData)
                    {
                        string curColumn = m_CompWizardDataTable.Columns[i].ToString();
                        if (curColumn.Equals(kv.Key))
                            newRow[i] = kv.Value;
                    }
                }
                m_CompWizardDataTable.Rows.InsertAt(newRow, iRowIndex);
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Needs one value per column, or returns -1. The loop overwrites column 0 with
        /// arrRowData[0], so the number set just before it does not survive.
        /// </summary>
        public int InsertOneRowData(int iRowIndex, List<string> arrRowData)
        {
            int PeerIndex = -1;
            string peerIndex = string.Empty;
            if (m_CompWizardDataTable.Columns.Count != arrRowData.Count)
                return -1;
            
            DataRow newRow = m_CompWizardDataTable.NewRow();
            //First column is the index of the Row dispalyed in the ListView as "No"
            newRow[0] = iRowIndex + 1;
            for (int i = 0; i < m_CompWizardDataTable.Columns.Count; i++)
            {
                string strPinData = arrRowData[i];
                newRow[i] = strPinData;
            }
            m_CompWizardDataTable.Rows.InsertAt(newRow, iRowIndex);

            // Runs only when rows follow the inserted one. The column whose caption equals the pin
            // number resource is made writable, and from the inserted row down every pin number
            // that parses as an integer becomes its row position + 1. For example, inserting at
            // index 1 into 3 rows renumbers rows 1 to 3 as 2, 3 and 4, while empty or non-numeric
            // values stay as they are.
            if (iRowIndex + 1 < m_CompWizardDataTable.Rows.Count)
            {
                for (int i = 0; i < m_CompWizardDataTable.Columns.Count; i++)
                {
                    if (m_CompWizardDataTable.Columns[i].Caption.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")))
                    {
                        m_CompWizardDataTable.Columns[i].ReadOnly = false;
                        PeerIndex = i;
                        break;
                    }
                }
                for (int iRow = iRowIndex; iRow < this.m_CompWizardDataTable.Rows.Count; iRow++)
                {
                    peerIndex = this.m_CompWizardDataTable.Rows[iRow][PeerIndex].ToString();
                    if (string.IsNullOrEmpty(peerIndex))
                        continue;

                    //User may input invalid pin number
                    int PN = 0;
                    if (!int.TryParse(peerIndex, out PN))
                        continue;

                    this.m_CompWizardDataTable.Rows[iRow][PeerIndex] = (iRow + 1);
                }
            }
            
            return 0;
        }

        /// <summary>
        /// Renumbers column 0 to 1-based row positions and returns the index of the first row whose
        /// old number did not match, or -1. For example, numbers 1, 2, 4, 5 return 2 and become 1,
        /// 2, 3, 4. A value that cannot convert to an int stops the pass at that row.
        /// </summary>
        public int DataTableRowDeletedNotify()
        {
            int nDeletedRowIndex = -1;
            for (int i = 0; i < m_CompWizardDataTable.Rows.Count; i++)
            {
                DataRow newRow = m_CompWizardDataTable.Rows[i];
                try
                {
                    int iPinNumber = Convert.ToInt32(newRow[0]);
                    if (nDeletedRowIndex == -1 && iPinNumber != i + 1)
                        nDeletedRowIndex = i;

                    newRow[0] = i + 1;
                }
                catch
                {
                    break;
                }
            }
            return nDeletedRowIndex;
        }
        #endregion

        /// <summary>
        /// Reads the shared CompWizardData.m_pinlibtable rather than this instance. It returns that
        /// table's display names other than the five standard resource names, in order, or null if
        /// an exception occurs.
        /// </summary>
        public List<string> GetPinListTableAdditionalColumns()
        {
            try
            {
                List<string> colName = new List<string>();
                List<string> newList = new List<string>();
                CompWizardData.m_pinlibtable.GetAllColumnNames(out colName);
                if (colName != null && colName.Count > 0)
                {
                    foreach (string str in colName)
                    {
                        if (!str.Equals(RTCSResource.LoadResource("CMM_String_PinNumber")) &&
                        !str.Equals(RTCSResource.LoadResource("CLIB_Column_Terminal")) &&
                         !str.Equals(RTCSResource.LoadResource("CLIB_Column_Seal")) &&
                         !str.Equals(RTCSResource.LoadResource("CLIB_Column_Plug")) &&
                        !str.Equals(RTCSResource.LoadResource("CMM_String_Miscellaneous")))
                        {
                            newList.Add(str);
                        }
                    }
                }
                return newList;
            }
            catch
            {
                return null;
            }

        }

        /// <summary>
        /// Rebuilds the names from XML node names in node order, with the display list starting at
        /// the pin number name. Nodes matching the static CompWizardData tags for terminals, plugs,
        /// seals and miscellaneous (ignoring case) map to the standard names, nodes containing
        /// PinsAdditionalProperty_ use the rest of the name, and all others are skipped. For
        /// example, Terminals, Gauge, PinsAdditionalProperty_Color give display [pin number,
        /// terminal, Color], Excel [terminal, Color] and XML [Terminals,
        /// PinsAdditionalProperty_Color].
        /// </summary>
        public void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            try
            {
                m_arrXmlColumnName.Clear();
                m_arrExcelColumnName.Clear();

                List<string> newList = new List<string>();
                newList.Add(RTCSResource.LoadResource("CMM_String_PinNumber"));

                for (int nodeIndex = 0; nodeIndex < arrXmlNodeName.Count; nodeIndex++)
                {
                    string strColumeName = arrXmlNodeName[nodeIndex];
                    string strExcelColumeName = arrXmlNodeName[nodeIndex];
                    if (arrXmlNodeName[nodeIndex].ToLower() == CompWizardData.m_XmlTerminal.ToLower())
                    {
                        strColumeName = RTCSResource.LoadResource("CLIB_Column_Terminal");
                        strExcelColumeName = RTCSResource.LoadResource("CLIB_Column_Terminal");
                    }
                    else if (arrXmlNodeName[nodeIndex].ToLower() == CompWizardData.m_XmlPinPlugs.ToLower())
                    {
                        strColumeName = RTCSResource.LoadResource("CLIB_Column_Plug");
                        strExcelColumeName = RTCSResource.LoadResource("CLIB_Column_Plug");
                    }
                    else if (arrXmlNodeName[nodeIndex].ToLower() == CompWizardData.m_XmlPinSeals.ToLower())
                    {
                        strColumeName = RTCSResource.LoadResource("CLIB_Column_Seal");
                        strExcelColumeName = RTCSResource.LoadResource("CLIB_Column_Seal");
                    }
                    else if (arrXmlNodeName[nodeIndex].ToLower() == CompWizardData.m_XmlPinMiscs.ToLower())
                    {
                        strColumeName = RTCSResource.LoadResource("CMM_String_Miscellaneous");
                        strExcelColumeName = RTCSResource.LoadResource("CMM_String_Miscellaneous");
                    }
                    else if (arrXmlNodeName[nodeIndex].ToLower().Contains(("PinsAdditionalProperty_").ToLower()))
                    {
                        // Replace is case-sensitive, so only the exact PinsAdditionalProperty_
                        // casing is removed, although the test above ignores case.
                        strColumeName = arrXmlNodeName[nodeIndex].Replace("PinsAdditionalProperty_", "");
                        strExcelColumeName = strColumeName;
                    }
                    else
                        continue;

                    newList.Add(strColumeName);
                    m_arrExcelColumnName.Add(strExcelColumeName);
                    m_arrXmlColumnName.Add(arrXmlNodeName[nodeIndex]);
                }
                m_arrColumnName.Clear();
                // The display list becomes a new object, so lists handed out earlier by
                // GetAllColumnName no longer track this table. Table columns are not rebuilt here.
                m_arrColumnName = newList;
                return;
            }
            catch
            {
            }
        }
    }
}
