/*
 * Base class for the piping library tables. It keeps a DataTable of string cells, three parallel
 * column-name lists (display, XML, Excel), and a map from a row of this table to the child table
 * listed under it. Derived classes fill the name lists in InitColumnNames, and
 * InitDataTableColumns then turns the display list into DataTable columns, so DataTable ordinal i
 * matches display name i. Column 0 holds a 1-based row number: InsertOneRowData writes it and
 * DataTableRowDeletedNotify renumbers it, also shifting the child map keys so that each child
 * stays with its row.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public abstract class PipingLibTableBase
    {
        #region 成员变量定义

        /// <summary>
        /// Display names, including the ID column at index 0; the XML and Excel lists hold one
        /// fewer entry and are offset by one from this list.
        /// </summary>
        protected List<string> m_arrColumnName;
        protected List<string> m_arrXmlColumnName;
        protected List<string> m_arrExcelColumnName;
        /// <summary>
        /// No method in this class sets the flag; callers set it through IsDataChanged.
        /// </summary>
        protected bool m_bDataChanged;
        protected int m_LibTableType;

        protected System.Data.DataTable m_PipingLibDataTable;
        
        // 记录所有的子表，Key为主表的行号，值为对应行下的子表
        protected System.Collections.Hashtable m_allChildTable;

        #endregion

        #region 构造函数

        /// <summary>
        /// The lists and the DataTable are created here, before a derived constructor calls
        /// InitColumnNames, so the derived code can add to them straight away.
        /// </summary>
        public PipingLibTableBase(int iTableType)
        {
            m_LibTableType = iTableType;
            m_arrColumnName = new List<string>();
            m_arrExcelColumnName = new List<string>();
            m_arrXmlColumnName = new List<string>();
            m_PipingLibDataTable = new System.Data.DataTable();
            m_allChildTable = new System.Collections.Hashtable();
            m_bDataChanged = false;
        }

        #endregion

        #region 成员方法定义

        //设置表格是否被修改过。
        public virtual bool IsDataChanged
        {
            get { return m_bDataChanged; }
            set
            {
                m_bDataChanged = value;
            }

        }

        //管件库内部的DataTable
        public virtual System.Data.DataTable PipingLibDataTable
        {
            get { return m_PipingLibDataTable; }
            set
            {
                m_PipingLibDataTable = value;
            }
        }

        //本表格的类型。
        public virtual int LibTableType
        {
            get { return m_LibTableType; }

        }

        //初始化表格中列的信息
        /*
         * m_arrColumnName表示在界面上应该显示的各个列的名字。
         * m_arrXmlColumnName表示写入到Xml文档中的节点名字。
         * m_arrExcelColumnName表示写入到EXCEL文档中的列名字。
         */
        protected virtual int InitColumnNames()
        {
            return 0;
        }

        //在管理器里面初始化管件库的每个表的列信息
        public virtual int InitDataTableColumns()
        {
            // Clearing first lets this run again after the name lists change, as
            // CopyColumnNameFrom does. Every column is typed as string.
            m_PipingLibDataTable.Columns.Clear(); 
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                string strColumnName = m_arrColumnName[i];
                // The document-name column gets the fixed name SWDocName instead of its localized
                // text, so it can be addressed by the same name in any UI language.
                if (strColumnName.Equals(Resources.RTCSResource.LoadResource("PPLW_Column_SWName")))
                {
                    strColumnName = "SWDocName";
                }
                System.Data.DataColumn dataColumn = new System.Data.DataColumn(strColumnName, typeof(System.String));
                m_PipingLibDataTable.Columns.Add(dataColumn);
            }
            return 0;
        }

        public virtual int GetNoOfColumnIndex()
        {
            // -1 means the table has no child-count column, which makes
            // ChildNumberColumnPlusNumber and ResetChildNumberColumnValue do nothing.
            return -1;
        }

        public virtual int GetSWDocNameColumnIndex()
        {
            return -1;
        }

        public virtual int GetCompNameColumnIndex()
        {
            int iReturn = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_CompName")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        public virtual int GetCompTypeColumnIndex()
        {
            int iReturn = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_CompType")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        public virtual string GetCompNameColumn()
        {
            return PipingLibWizardData.m_XmlComponentName;
        }

        public virtual string GetConfigNameColumn()
        {
            return PipingLibWizardData.m_XmlConfigName;

        }

        public virtual int GetConfigNameColumnIndex()
        {
            int iReturn = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_ConfigName")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        public virtual int GetCPointNameColumnIndex()
        {
            int iReturn = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_CPointName")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        public virtual int GetChildCount()
        {
            return m_allChildTable.Count;
        }

        public virtual int InsertOneChildTable(int nRowIndex, PipingLibTableBase childTable)
        {
            // If the row already has a child, it is replaced, so each row keeps at most one child
            // table.
            if (m_allChildTable.ContainsKey(nRowIndex) == false)
            {
                m_allChildTable.Add(nRowIndex, childTable);
            }
            else
            {
                m_allChildTable[nRowIndex] = childTable;
            }
            return 0;
        }

        public virtual PipingLibTableBase GetOneChildByRowIndex(int iRowIndex)
        {
            PipingLibTableBase pipingLibTable = null;
            // Returns null when the row has no child. Any exception, such as a stored value that
            // is not a table, is swallowed and also yields null.
            try
            {
                if (m_allChildTable.ContainsKey(iRowIndex))
                {
                    pipingLibTable = (PipingLibTableBase)m_allChildTable[iRowIndex];
                }
            }
            catch
            {
            }
            return pipingLibTable;
        }

        public virtual List<string> GetAllColumnName()
        {
            // Hands out the live list, so changes made by the caller alter this table's display
            // names.
            return m_arrColumnName;
        }

        public virtual int GetColumnCount()
        {
            return m_arrColumnName.Count;
        }

        public virtual void CopyColumnNameFrom(PipingLibTableBase srcPipeLibTable)
        {
            // Each list is copied entry by entry, so the two tables do not share lists afterwards,
            // and the DataTable columns are then rebuilt to match.
            List<string> arrColumnName = srcPipeLibTable.GetAllColumnName();
            m_arrColumnName.Clear();
            for (int i = 0; i < arrColumnName.Count; i++)
            {
                m_arrColumnName.Add(arrColumnName[i]);
            }

            List<string> arrExcelColName;
            srcPipeLibTable.GetAllExcelColumnNames(out arrExcelColName);
            m_arrExcelColumnName.Clear();
            for (int i = 0; i < arrExcelColName.Count; i++)
            {
                m_arrExcelColumnName.Add(arrExcelColName[i]);
            }

            List<string> arrXmlColName;
            srcPipeLibTable.GetAllXmlColumnNames(out arrXmlColName);
            m_arrXmlColumnName.Clear();
            for (int i = 0; i < arrXmlColName.Count; i++)
            {
                m_arrXmlColumnName.Add(arrXmlColName[i]);
            }

            InitDataTableColumns();
        }

        /// <summary>
        /// nIndex is a display-list position and must be at least 1, because the XML and Excel
        /// lists are written at nIndex-1 to skip the ID column; 0 would pass -1 to Insert, which
        /// throws. Each list independently skips the insert if it already holds the name. The
        /// DataTable is not changed; InitNewColumnRowValue adds the matching column.
        /// </summary>
        public virtual void AddOneColumnName(string strColumnName, int nIndex)
        {
            if (m_arrColumnName.Contains(strColumnName) == false)
            {
                m_arrColumnName.Insert(nIndex, strColumnName);
            }
            if (m_arrExcelColumnName.Contains(strColumnName) == false)
            {
                m_arrExcelColumnName.Insert(nIndex - 1, strColumnName);
            }
            if (m_arrXmlColumnName.Contains(strColumnName) == false)
            {
                m_arrXmlColumnName.Insert(nIndex - 1, strColumnName);
            }
        }

        public void InitNewColumnRowValue(string strNewColumnName, int iIndex, string strNewValue)
        {
            // DataTable.Columns.Add throws if a column with this name already exists. The new
            // column is moved to ordinal iIndex and every existing row is filled with strNewValue;
            // the name lists are not touched.
            m_PipingLibDataTable.Columns.Add(strNewColumnName);
            m_PipingLibDataTable.Columns[strNewColumnName].SetOrdinal(iIndex);

            foreach (System.Data.DataRow dRow in m_PipingLibDataTable.Rows)
            {
                dRow[strNewColumnName] = strNewValue;
            }
        }

        /// <summary>
        /// 从数据表中移除列
        /// </summary>
        /// <param name="strColumnName">名称</param>
        public virtual void RemoveColumnFromTable(string strColumnName)
        {
            // Names compare case-sensitively; if no column matches, nothing is removed and no
            // error is raised.
            for (int i = 0; i < m_PipingLibDataTable.Columns.Count; i++)
            {
                if (strColumnName.Equals(m_PipingLibDataTable.Columns[i].ColumnName))
                {
                    m_PipingLibDataTable.Columns.Remove(strColumnName);
                    return;
                }
            }
        }

        public virtual void RemoveOneColumnName(string strColumnName)
        {
            // Only the first occurrence is removed from each list, and only the name lists change;
            // RemoveColumnFromTable removes the DataTable column.
            if (m_arrColumnName.Contains(strColumnName) == true)
            {
                m_arrColumnName.Remove(strColumnName);
            }
            if (m_arrExcelColumnName.Contains(strColumnName) == true)
            {
                m_arrExcelColumnName.Remove(strColumnName);
            }
            if (m_arrXmlColumnName.Contains(strColumnName) == true)
            {
                m_arrXmlColumnName.Remove(strColumnName);
            }
        }

        public int GetColumnIndexByColumnName(string strCoName)
        {
            int iReturn = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                // Exact, case-sensitive match against the display names, so the caller must pass
                // the localized text, not the XML name.
                if (m_arrColumnName[i].Equals(strCoName))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        /// <summary>
        /// arrRowData holds every value except the row number, so it must be one shorter than the
        /// column count; otherwise -1 is returned and nothing is inserted. Column 0 receives
        /// iRowIndex+1, so inserting at position 2 gives row number 3. Rows after it are not
        /// renumbered here.
        /// </summary>
        public virtual int InsertOneRowData(int iRowIndex, List<string> arrRowData)
        {
            if (m_PipingLibDataTable.Columns.Count != arrRowData.Count + 1)
            {
                return -1;
            }
            System.Data.DataRow dRow = m_PipingLibDataTable.NewRow();
            dRow[0] = iRowIndex + 1;
            for (int i = 1; i < m_PipingLibDataTable.Columns.Count; i++)
            {
                string strValue = arrRowData[i - 1];
                dRow[i] = strValue;
            }
            m_PipingLibDataTable.Rows.InsertAt(dRow, iRowIndex);
            return 0;
        }

        /// <summary>
        /// Writes the child table's row count plus iNum into this row's count column: a child of 3
        /// rows with iNum 1 gives 4, and with iNum -1 gives 2. Nothing happens if the row is out of
        /// range, the table has no count column, or the row has no child.
        /// </summary>
        public virtual void ChildNumberColumnPlusNumber(int iNum, int iRowIndex)
        {
            if (m_PipingLibDataTable.Rows.Count > iRowIndex)
            {
                System.Data.DataRow dRow = m_PipingLibDataTable.Rows[iRowIndex];
                int iNumColIndex = GetNoOfColumnIndex();
                if (iNumColIndex != -1)
                {
                    PipingLibTableBase childTable = GetOneChildByRowIndex(iRowIndex);
                    if (childTable != null)
                    {
                        int iChildRowCount = childTable.PipingLibDataTable.Rows.Count;
                        dRow[iNumColIndex] = iChildRowCount + iNum;
                    }
                }
            }
        }

        public virtual void ResetChildNumberColumnValue(int iRowIndex)
        {
            if (m_PipingLibDataTable.Rows.Count > iRowIndex)
            {
                System.Data.DataRow dRow = m_PipingLibDataTable.Rows[iRowIndex];
                int iNumColIndex = GetNoOfColumnIndex();
                if (iNumColIndex != -1)
                {
                    PipingLibTableBase childTable = GetOneChildByRowIndex(iRowIndex);
                    if (childTable != null)
                    {
                        int iChildRowCount = childTable.PipingLibDataTable.Rows.Count;
                        dRow[iNumColIndex] = iChildRowCount;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike InsertOneRowData, the values include column 0, so their count must equal the
        /// column count. The row is appended and its index returned, or -1 on a mismatch.
        /// </summary>
        public virtual int AddOneRowValue(List<string> arrRowValue)
        {
            if (m_PipingLibDataTable.Columns.Count != arrRowValue.Count)
            {
                return -1;
            }
            int iInsertRowIndex = m_PipingLibDataTable.Rows.Count;
            System.Data.DataRow dRow = m_PipingLibDataTable.NewRow();
            for (int i = 0; i < arrRowValue.Count; i++)
            {
                string strValue = arrRowValue[i];
                dRow[i] = strValue;
            }
            m_PipingLibDataTable.Rows.InsertAt(dRow, iInsertRowIndex);
            return iInsertRowIndex;
        }

        /// <summary>
        /// Finds where a row was deleted by looking for the first row whose number in column 0
        /// differs from its position+1. It then renumbers the rows and removes the child at that
        /// position, shifting later keys. Numbers 1,2,3,4 with the second row deleted leave 1,3,4;
        /// at i=1 the number 3 is not 2, so 1 is returned and the rows become 1,2,3. Deleting the
        /// last row leaves no mismatch, so -1 is returned and the child map stays as it is.
        /// </summary>
        public virtual int DataTableRowDeletedNotify()
        {
            int iReturn = -1;
            for (int i = 0; i < m_PipingLibDataTable.Rows.Count; i++)
            {
                System.Data.DataRow dRow = m_PipingLibDataTable.Rows[i];
                try
                {
                    int iNumber = System.Convert.ToInt32(dRow[0]);
                    if (iReturn == -1)
                    {
                        if (iNumber != i + 1)
                        {
                            iReturn = i;
                        }
                    }
                    // Every row is renumbered, not only those after the gap. A value that cannot
                    // be converted stops the loop and leaves the later rows unnumbered.
                    dRow[0] = i + 1;
                }
                catch
                {
                    break;
                }
            }
            if (iReturn != -1)
            {
                RemoveOneChildByRowIndex(iReturn);
            }
            return iReturn;
        }

        /// <summary>
        /// Hashtable keys cannot be changed in place, so a new map is built in which keys above the
        /// removed row move down by one. Keys 0,1,2,3 with row 1 removed become 0,1,2. Later keys
        /// move down even when the removed row has no child.
        /// </summary>
        protected virtual int RemoveOneChildByRowIndex(int iRowIndex)
        {
            if (m_allChildTable.Count > 0)
            {
                System.Collections.Hashtable hsTemporary = new System.Collections.Hashtable();
                // If building the new map throws, the old map is kept unchanged.
                try
                {
                    int iKey = 0;
                    foreach (System.Collections.DictionaryEntry de in m_allChildTable)
                    {
                        int iTableIndex = System.Convert.ToInt32(de.Key);
                        // The deleted row's own child is dropped by not copying it.
                        if (iRowIndex != iTableIndex)
                        {
                            if (iTableIndex > iRowIndex)
                            {
                                iKey = iTableIndex - 1;
                            }
                            else
                            {
                                iKey = iTableIndex;
                            }
                            hsTemporary.Add(iKey, de.Value);
                        }
                    }
                    m_allChildTable = hsTemporary;
                }
                catch
                {
                }
            }
            return 0;
        }

        /// <summary>
        /// Out-of-range row or column indices are ignored and 0 is still returned, so the caller
        /// cannot tell whether a cell changed.
        /// </summary>
        public virtual int EditTableOneCellValue(string strNewValue, int iRowIndex, int iCoIndex)
        {
            for (int i = 0; i < m_PipingLibDataTable.Rows.Count; i++)
            {
                if (i == iRowIndex)
                {
                    if (iCoIndex >= m_PipingLibDataTable.Rows[i].ItemArray.Length)
                    {
                        break;
                    }
                    m_PipingLibDataTable.Rows[i][iCoIndex] = strNewValue;
                    break;
                }
            }
            return 0;
        }

        public virtual void GetAllXmlColumnNames(out List<string> arrXmlColumnName)
        {
            // Returns the internal list itself, not a copy; GetAllExcelColumnNames does the same.
            arrXmlColumnName = m_arrXmlColumnName;
        }

        public virtual void GetAllExcelColumnNames(out List<string> arrExcelColumnName)
        {
            arrExcelColumnName = m_arrExcelColumnName;
        }

        public virtual int ResetColumnNamesFromXmlNodeName(List<string> arrNodeName)
        {
            return 0;
        }

        public virtual int ResetColumnNamesFromExcelColumnName(List<string> arrExcelColumnName)
        {
            // Excel headers are treated the same as XML node names, and the derived method's
            // return value is discarded.
            ResetColumnNamesFromXmlNodeName(arrExcelColumnName);
            return 0;
        }
        #endregion
    }
}
