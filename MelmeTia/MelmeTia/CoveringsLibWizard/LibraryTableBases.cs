/*
 * Keeps an in-memory library table: a DataTable whose column 0 holds a 1-based row ID, three
 * parallel name lists (grid, Excel and XML), and a map from 0-based row index to child library
 * tables. Column names must be set first, through derived InitColumnNames, CopyColumnNameFrom or
 * InitData, before InitDataTableColumns builds one string column per name. Rows then come in
 * through InsertOneRowData, InsertOneRowDataFromFile or AddOneRowValue, which normalise cost,
 * size, mass and density text for the current language and units. Inserting a row and deleting one
 * both renumber the IDs and shift the child-map keys, so each child stays with its row. The
 * virtual column lookups return -1 or "" here, meaning "no such column", and derived tables may
 * override them.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace MelmeTia.CoveringsLibWizard
{
    /// <summary>
    /// 描述: 工艺类型数据库表的基类
    /// </summary>
    public abstract class LibraryTableBases
    {
        /// <summary>
        /// Grid column names in table order; entry 0 is the ID column, which the row-insert methods
        /// fill with the row number rather than with caller data.
        /// </summary>
        protected List<string> m_arrColumnName;       //此数据库表对应的栏目名（字段名）

        /// <summary>
        /// Excel header names with no entry for the ID column; the editing methods below treat
        /// Excel entry k as matching column k+1.
        /// </summary>
        protected List<string> m_arrExcelColumnName; //在XLS表中对应的栏目名

        /// <summary>
        /// XML node names, offset by one like the Excel list; AddOneColumnName and
        /// ChangeOneColumnName replace spaces with hyphens before storing.
        /// </summary>
        protected List<string> m_arrXmlColumnName;   //在XML表中对应的栏目名

        /// <summary>
        /// Can be swapped for a new instance by ResetDataTable, InitData or the setter, after which
        /// holders of the earlier reference no longer see changes.
        /// </summary>
        protected DataTable m_CovLibWizardTable;    //库的数据表

        /// <summary>
        /// In this class only ClearRows resets it; no insert or edit method sets it, so callers set
        /// it through IsDataChanged.
        /// </summary>
        protected bool m_bDataChanged;  //数据是否发生了变化，true发生了变化，false未发生变化

        protected int m_LibTableType;   //记录每一个对应table的类型，如异性部件，连接件等，作用于中心表

        /// <summary>
        /// Keys are boxed ints; InsertOneRowData and RemoveOneChildByRowIndex rebuild the map so
        /// that keys keep following their rows.
        /// </summary>
        protected Hashtable m_allChildTable;    //此表中key为行号，从0开始记；Value为该行对应的子表。

        /// <summary>
        /// Starts with no columns at all; the table gets columns only once names are set and
        /// InitDataTableColumns runs.
        /// </summary>
        public LibraryTableBases(int itemtype)
        {
            m_LibTableType = itemtype;
            m_arrColumnName = new List<string>();
            m_arrExcelColumnName = new List<string>();
            m_arrXmlColumnName = new List<string>();

            m_CovLibWizardTable = new DataTable();
            m_allChildTable = new Hashtable();
            m_bDataChanged = false;
        }

        #region 属性

        public DataTable CovLibWizardTable
        {
            get
            {
                return m_CovLibWizardTable;
            }
            set
            {
                m_CovLibWizardTable = value;
            }
        }

        public int LibTableType
        {
            get
            {
                return m_LibTableType;
            }
            set
            {
                m_LibTableType = value;
            }
        }
        #endregion

        #region 虚方法
        /// <summary>
        /// 描述：更新数据表，Copy掉以前的，以防Clear()以后，造成swglobal中的portFacadeTable之类的引用不到正确的表
        /// </summary>   
        public virtual int ResetDataTable()
        {
            // Copy duplicates both schema and rows into a new instance, leaving the old instance
            // unchanged for anyone still holding it.
            DataTable clonedTable = m_CovLibWizardTable.Copy();
            m_CovLibWizardTable = clonedTable;
            return 0;
        }

        public virtual int InitDataTableColumns()
        {
            // Clearing first makes repeated calls rebuild the columns rather than append to them;
            // existing columns and their values are dropped.
            m_CovLibWizardTable.Columns.Clear();
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                string newColumnName = m_arrColumnName[i];
                // A duplicate name is skipped, so the table can end up with fewer columns than
                // m_arrColumnName has entries, and InsertOneRowData then returns -1 because it
                // checks the table's column count.
                if (!m_CovLibWizardTable.Columns.Contains(newColumnName))
                {
                    m_CovLibWizardTable.Columns.Add(new DataColumn(newColumnName, typeof(string)));
                }
            }
            return 0;
        }


        /// <summary>
        /// 描述：插入一行空数据
        /// </summary>   
        public virtual int InsertOneEmptyRow()
        {
            int columnsCount = m_arrColumnName.Count;
            List<string> rowData = new List<string>();
            // Starting at 1 gives Count-1 values, one per column after the ID, which is what
            // InsertOneRowData checks for; for example, 5 names give 4 empty strings.
            for (int i = 1; i < columnsCount; i++)
            {
                rowData.Add("");
            }
            // The row goes to the top, so the existing rows are renumbered from 2 and child keys
            // move up by one; the empty thickness, diameter and density cells become zero values
            // during conversion.
            InsertOneRowData(0, rowData);
            return 0;
        }

        /// <summary>
        /// 描述：从文件中插入一行数据，对某些字段要做判断，然后转换单位
        /// </summary>   
        public virtual int InsertOneRowDataFromFile(int iRowIndex, List<object> arrRowData)
        {
            DataRow drRow = m_CovLibWizardTable.NewRow();
            // The ID is the index plus one; unlike InsertOneRowData, this method neither renumbers
            // later rows nor shifts child-map keys.
            drRow[0] = (iRowIndex + 1);
            for (int j = 1; j < m_CovLibWizardTable.Columns.Count; j++)
            {
                object cellValue = "";
                // arrRowData holds columns 1 onward, so cell j comes from arrRowData[j-1]; missing
                // trailing values become "" and extra values are ignored. With 4 columns and 2
                // values, column 3 gets "".
                if (j <= arrRowData.Count)
                {
                    cellValue = arrRowData[j - 1];
                }

                string strColumnName = m_CovLibWizardTable.Columns[j].ColumnName;
                // Column names are compared with localized resource text, so a conversion applies
                // only when the name list uses those resource strings.
                if (RTCSResource.LoadResource("CVLW_Column_Cost") == strColumnName)
                {
                    // decimal point.
                    string convertDecimalValue = string.Empty;
                    bool result = FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue(cellValue.ToString(), out convertDecimalValue);

                    // If the converter rejects the text, "0" is stored instead of the raw value.
                    if (result)
                    {
                        cellValue = convertDecimalValue;
                    }
                    else
                    {
                        cellValue = "0";
                    }
                }
                else if (RTCSResource.LoadResource("CVLW_Column_Thickness") == strColumnName || RTCSResource.LoadResource("CVLW_Column_OuterDiameter") == strColumnName)
                {
                    string result = "";
                    // A blank cell is replaced by "0m" so the converter gets a number with a unit.
                    if (cellValue.ToString().Trim().Equals(""))
                    {
                        cellValue = "0m";
                    }
                    FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(cellValue.ToString(), out result, false);
                    // If conversion gives nothing, the cell becomes "0" followed by the current
                    // unit text from LibraryManagerUnit.
                    if (result.Equals(""))
                    {
                        LibraryManagerUnit libUnit = LibraryManagerUnit.GetLibraryManagerUnit();
                        result = "0" + libUnit.GetCurrentUnitText1();
                    }
                    cellValue = result.ToString();
                }
                else if (RTCSResource.LoadResource("CVLW_Column_Mass") == strColumnName)
                {
                    // The mass column is normalised only here, not in InsertOneRowData; a blank
                    // becomes "0kg/m".
                    if (cellValue.ToString().Trim().Equals(""))
                    {
                        cellValue = "0kg/m";
                    }
                    string massStr = FileApiUtility.convertMassStringCurrentLanguage(cellValue.ToString());
                    // If conversion gives nothing, the original text is kept (the default if the
                    // cell was blank).
                    if (massStr.Equals(""))
                    {
                        massStr = cellValue.ToString();
                    }
                    cellValue = massStr.ToString();
                }
                else if (RTCSResource.LoadResource("CVLW_Column_Density") == strColumnName)
                {
                    string densityStr = "";
                    if (cellValue.ToString().Trim().Equals(""))
                    {
                        cellValue = "0kg/m^3";
                    }

                    FileApiUtility.convertDensityStringCurrentLanguage(cellValue.ToString(), out densityStr, true);
                    // As with mass, an empty conversion result keeps the input text, here
                    // defaulting to "0kg/m^3" when blank.
                    if (densityStr.Equals(""))
                    {
                        densityStr = cellValue.ToString();
                    }
                    cellValue = densityStr.ToString();
                }

                drRow[j] = cellValue;
            }
            // DataRowCollection.InsertAt appends when the index is past the end of the rows.
            m_CovLibWizardTable.Rows.InsertAt(drRow, iRowIndex);
            return 0;
        }

        /// <summary>
        /// 描述：插入一行数据
        /// </summary>
        public virtual int InsertOneRowData(int iRowIndex, List<string> arrRowData, DataTable newTable = null)
        {
            // Needs exactly one value per column after the ID; on a mismatch it returns -1 and
            // changes neither the rows nor the child map.
            if (m_CovLibWizardTable.Columns.Count != arrRowData.Count + 1)
            {
                return -1;
            }
            DataRow drRow = m_CovLibWizardTable.NewRow();
            drRow[0] = (iRowIndex + 1);

            // The optional newTable gets a parallel row with the same converted values at the same
            // column positions; its column count is not checked, so it must have at least as many
            // columns as the main table.
            DataRow newdrRow = null;
            if (newTable != null)
            {
                newdrRow = newTable.NewRow();
                newdrRow[0] = (iRowIndex + 1);
            }

            for (int j = 1; j < m_CovLibWizardTable.Columns.Count; j++)
            {
                string cellValue = arrRowData[j - 1];

                string strColumnName = m_CovLibWizardTable.Columns[j].ColumnName;
                if (RTCSResource.LoadResource("CVLW_Column_Cost") == strColumnName)
                {
                    // decimal point.
                    string convertDecimalValue = string.Empty;
                    bool result = FileApiUtility.convertDecimalValueToCurrentLanguageDecimalValue(cellValue.ToString(), out convertDecimalValue);

                    if (result)
                    {
                        cellValue = convertDecimalValue;
                    }
                    else
                    {
                        cellValue = "0";
                    }
                }
                else if (RTCSResource.LoadResource("CVLW_Column_Thickness") == strColumnName || RTCSResource.LoadResource("CVLW_Column_OuterDiameter") == strColumnName)
                {
                    string result = "";
                    if (cellValue.ToString().Trim().Equals(""))
                    {
                        cellValue = "0m";
                    }
                    FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(cellValue.ToString(), out result, false);
                    if (result.Equals(""))
                    {
                        LibraryManagerUnit libUnit = LibraryManagerUnit.GetLibraryManagerUnit();
                        result = "0" + libUnit.GetCurrentUnitText1();
                    }
                    cellValue = result.ToString();
                }
                else if (RTCSResource.LoadResource("CVLW_Column_Density") == strColumnName)
                {
                    string densityStr = "";
                    if (cellValue.ToString().Trim().Equals(""))
                    {
                        cellValue = "0kg/m^3";
                    }

                    FileApiUtility.convertDensityStringCurrentLanguage(cellValue.ToString(), out densityStr, true);
                    if (densityStr.Equals(""))
                    {
                        densityStr = cellValue.ToString();
                    }
                    cellValue = densityStr.ToString();
                }

                drRow[j] = cellValue;
                if (newdrRow != null)
                {
                    newdrRow[j] = cellValue;
                }
            }

            #region 将所有的Child表的序号改正
            try
            {
                // Keys at or after the insertion point move up by one. For example, keys {0,2,3}
                // with an insert at 2 become {0,3,4}, so the row that was at 2 keeps its child at
                // 3.
                Hashtable tempChildTable = new Hashtable();
                int tempkey = 0;
                foreach (DictionaryEntry tempDicEntry in m_allChildTable)
                {
                    int tempKeyInt = Convert.ToInt32(tempDicEntry.Key);
                    if (tempKeyInt >= iRowIndex)
                    {
                        tempkey = tempKeyInt + 1;
                    }
                    else
                    {
                        tempkey = tempKeyInt;
                    }
                    tempChildTable.Add(tempkey, tempDicEntry.Value);
                }
                // The map is swapped only after the whole loop; if a key fails to convert, the
                // empty catch leaves the old map in place.
                m_allChildTable = tempChildTable;
            }
            catch { }
            #endregion

            m_CovLibWizardTable.Rows.InsertAt(drRow, iRowIndex);
            // Renumbering from the row after the new one keeps every ID equal to position+1, which
            // DataTableRowDeletedNotify and EditColorColumnValues depend on.
            for (int i = (iRowIndex + 1); i < m_CovLibWizardTable.Rows.Count; i++)
            {
                m_CovLibWizardTable.Rows[i][0] = (i + 1);
            }

            if (newTable != null)
            {
                newTable.Rows.InsertAt(newdrRow, iRowIndex);
                for (int i = (iRowIndex + 1); i < newTable.Rows.Count; i++)
                {
                    newTable.Rows[i][0] = (i + 1);
                }
            }

            return 0;
        }

        /// <summary>
        /// Adds the child or replaces an existing one at that key; other keys do not shift.
        /// </summary>
        public virtual int InsertOneChildTable(int nRowIndex, LibraryTableBases childTable)
        {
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

        /// <summary>
        /// Only drops this key; unlike RemoveOneChildByRowIndex, later keys are not shifted down.
        /// </summary>
        public virtual int RemoveOneChildTable(int nRowIndex)
        {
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
            return (m_allChildTable.Count != 0);
        }

        /// <summary>
        /// 描述：获取其子部件库的Table
        /// </summary>
        public virtual LibraryTableBases GetOneChildByRowIndex(int iRowIndex)
        {
            // Stays null when the key is absent or the stored value is not a LibraryTableBases,
            // since the catch swallows the failed cast.
            LibraryTableBases oneChild = null;
            try
            {
                if (m_allChildTable.ContainsKey(iRowIndex))
                {
                    oneChild = (LibraryTableBases)m_allChildTable[iRowIndex];
                }
            }
            catch { }
            return oneChild;
        }

        public virtual int GetChildTables(ref List<LibraryTableBases> arrChildTable)
        {
            // Appends to the caller's list without clearing it first; Hashtable enumeration order
            // does not follow the keys, so the children do not come out in row order.
            foreach (DictionaryEntry entry in m_allChildTable)
            {
                LibraryTableBases table = (LibraryTableBases)entry.Value;
                arrChildTable.Add(table);
            }
            return 0;
        }

        public virtual int GetTableType()
        {
            return m_LibTableType;
        }

        /// <summary>
        /// 描述：库数据初始化
        /// </summary>
        public virtual void InitData(LibraryTableBases libtable)
        {
            // These clear the rows and children of the current table, which is then replaced by
            // the clone below.
            ClearRows();
            ClearChilds();
            List<string> arrColumnName = new List<string>();
            // The names are appended to the existing lists, not written over them, so a second
            // call leaves the lists with every name twice.
            libtable.GetAllColumnNames(out arrColumnName);
            for (int i = 0; i < arrColumnName.Count; i++)
            {
                m_arrColumnName.Add(arrColumnName[i]);
            }
            List<string> arrHeaderName = new List<string>();
            libtable.GetAllExcelColumnNames(out arrHeaderName);
            for (int i = 0; i < arrHeaderName.Count; i++)
            {
                m_arrExcelColumnName.Add(arrHeaderName[i]);
            }
            List<string> arrNodeName = new List<string>();
            libtable.GetAllXmlColumnNames(out arrNodeName);
            for (int i = 0; i < arrNodeName.Count; i++)
            {
                m_arrXmlColumnName.Add(arrNodeName[i]);
            }
            DataTable covLibTable = libtable.CovLibWizardTable;
            // Clone copies only the schema, so this table gets libtable's columns and no rows.
            m_CovLibWizardTable = covLibTable.Clone();
        }

        public virtual void ClearRows()
        {
            m_bDataChanged = false;
            m_CovLibWizardTable.Rows.Clear();
        }

        public virtual void ClearChilds()
        {
            // A non-empty map is reset to one MaterialLibTable at key 0, so afterwards
            // HasChildTable is true and GetChildCount is 1; an empty map stays empty.
            if (m_allChildTable.Count > 0)
            {
                m_allChildTable.Clear();

                LibraryTableBases nullCBT = new MaterialLibTable();
                m_allChildTable.Add(0, nullCBT);
            }
        }


        /// <summary>
        /// 描述 : 此库的数据是否发生了改变
        /// </summary>
        public bool IsDataChanged
        {
            get
            {
                return m_bDataChanged;
            }
            set
            {
                m_bDataChanged = value;
            }
        }

        /// <summary>
        /// 描述: 初始化栏目名
        /// </summary>
        public virtual void InitColumnNames()
        {
        }

        /// <summary>
        /// 描述：获取所有栏目名
        /// </summary>
        public virtual void GetAllColumnNames(out List<string> arrColumnName)
        {
            // Hands out the internal list itself, so a caller who edits it also changes this
            // table's column names.
            arrColumnName = this.m_arrColumnName;
        }

        /// <summary>
        /// 描述：查询DataTable\CSV表单的列数
        /// </summary>
        public virtual int GetColumnCount()
        {
            return this.m_arrColumnName.Count;
        }

        /// <summary>
        /// 描述：查询DataTable\CSV表单的外径列的Index
        /// </summary>
        public virtual int GetODColumnIndex()
        {
            return -1;
        }

        /// <summary>
        /// 描述：查询MBR列的Index
        /// </summary>
        public virtual int GetMBRColumnIndex()
        {
            return -1;
        }

        /// <summary>
        /// 描述：查询名称列的Index
        /// </summary>
        public virtual int GetNameColumnIndex()
        {
            return -1;
        }

        public virtual List<string> GetAllColumnName()
        {
            // Same list instance as GetAllColumnNames returns, returned directly instead of
            // through an out parameter.
            return this.m_arrColumnName;
        }

        /// <summary>
        /// 描述：返回对应的Excel Node的名字数组
        /// </summary>
        public virtual void GetAllExcelColumnNames(out List<string> arrExcelColumnName)
        {
            // The internal Excel list itself, not a copy.
            arrExcelColumnName = this.m_arrExcelColumnName;
        }

        /// <summary>
        /// 描述：返回对应的XML Node的名字数组
        /// </summary>
        public virtual void GetAllXmlColumnNames(out List<string> arrXmlColumnName)
        {
            // The internal XML list itself, not a copy.
            arrXmlColumnName = this.m_arrXmlColumnName;
        }

        /// <summary>
        /// 描述：设置栏目名
        /// </summary>
        public virtual void AddColumnNames(List<string> arrColumnName)
        {
            // Stores the caller's list itself, so later edits on either side are seen by both; the
            // Excel and XML lists and the DataTable columns are left as they are.
            m_arrColumnName = arrColumnName;
        }

        /// <summary>
        /// 描述：根据一个已经存在的libtable的列名信息，拷贝过来，更新现在的信息
        /// </summary>
        public virtual void CopyColumnNameFrom(LibraryTableBases srcLibTable)
        {
            List<string> arrColumnName = srcLibTable.GetAllColumnName();
            // Copying element by element keeps this table from sharing the source's lists.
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
            // Rebuilds the DataTable columns from the copied names, discarding the existing
            // columns.
            InitDataTableColumns();
        }

        /// <summary>
        /// 描述：增加一列
        /// </summary>
        public virtual void AddOneColumnName(string strColumnName, int nIndex)
        {
            // Each list is checked on its own, and a name already present leaves that list
            // unchanged. With AddOneColumnName("Mass", 3), the grid list gets "Mass" at 3 and the
            // Excel and XML lists at 2; the XML form turns "Wall Mass" into "Wall-Mass".
            if (!this.m_arrColumnName.Contains(strColumnName))
            {
                this.m_arrColumnName.Insert(nIndex, strColumnName);
            }
            if (!this.m_arrExcelColumnName.Contains(strColumnName))
            {
                this.m_arrExcelColumnName.Insert(nIndex - 1, strColumnName);
            }
            if (!this.m_arrXmlColumnName.Contains(strColumnName))
            {
                this.m_arrXmlColumnName.Insert(nIndex - 1, strColumnName.Replace(' ', '-'));
            }
        }

        /// <summary>
        /// 描述：改变一列的栏目名
        /// </summary>
        public virtual void ModifyOneColumnName(string strColumnName, int nIndex)
        {
            // Overwrites positions rather than inserting, with the same per-list presence check
            // and the same one-place offset for Excel and XML; the XML entry is stored without the
            // space-to-hyphen replacement.
            if (!this.m_arrColumnName.Contains(strColumnName))
            {
                this.m_arrColumnName[nIndex] = strColumnName;
            }
            if (!this.m_arrExcelColumnName.Contains(strColumnName))
            {
                this.m_arrExcelColumnName[nIndex - 1] = strColumnName;
            }
            if (!this.m_arrXmlColumnName.Contains(strColumnName))
            {
                this.m_arrXmlColumnName[nIndex - 1] = strColumnName;
            }
        }

        /// <summary>
        /// 描述：从datatable中去掉一列
        /// </summary>
        public virtual void RemoveColumnFromTable(int iCoIndex)
        {
            // An index past the last column is ignored, and the name lists are not touched.
            if (iCoIndex < this.m_CovLibWizardTable.Columns.Count)
            {
                this.m_CovLibWizardTable.Columns.RemoveAt(iCoIndex);
            }
        }

        /// <summary>
        /// 描述：去掉一列
        /// </summary>
        public virtual void RemoveOneColumnName(string strColumnName)
        {
            int iColumnDoIndex = 0;

            // Finds the first grid entry with that name; its Excel and XML partners sit one
            // position lower.
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strColumnName))
                {
                    iColumnDoIndex = i;
                    break;
                }
            }
            m_arrColumnName.RemoveAt(iColumnDoIndex);
            m_arrExcelColumnName.RemoveAt(iColumnDoIndex - 1);
            m_arrXmlColumnName.RemoveAt(iColumnDoIndex - 1);
        }

        /// <summary>
        /// 描述：修改数据表栏目名
        /// </summary>
        public virtual int ChangeOneColumnName(string strNewColumnName, string strOldColumnName)
        {
            // Holds the grid position of the renamed column; the Excel and XML entries at Index-1
            // are overwritten to match.
            int Index = 0;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strOldColumnName))
                {
                    m_arrColumnName[i] = strNewColumnName;
                    Index = i;
                    break;
                }
            }

            m_arrExcelColumnName[Index - 1] = strNewColumnName;

            // XML names get hyphens for spaces, so "Outer Dia" is stored as "Outer-Dia".
            strNewColumnName = strNewColumnName.Replace(' ', '-');
            m_arrXmlColumnName[Index - 1] = strNewColumnName;

            return 0;
        }

        /// <summary>
        /// 描述：当数据表中有数据行被删除时执行，修改ID列，删除对应的child表
        /// </summary>
        public virtual int DataTableRowDeletedNotify()
        {
            // Meant to run after a row has already left the table, while the remaining rows still
            // carry their old IDs.
            int nDeleteRowID = -1;
            for (int i = 0; i < m_CovLibWizardTable.Rows.Count; i++)
            {
                DataRow tempdrRow = m_CovLibWizardTable.Rows[i];
                try
                {
                    int tempID = Convert.ToInt32(tempdrRow[0]);
                    // The first row whose ID is not its position+1 marks where the deleted row
                    // was. For example, IDs 1,2,4,5 give a mismatch at i=2, so row index 2 was
                    // removed and the IDs become 1 to 4.
                    if (nDeleteRowID == -1 && tempID != (i + 1))
                    {
                        nDeleteRowID = i;
                    }
                    tempdrRow[0] = (i + 1);
                }
                catch
                {
                    // A non-numeric ID stops the walk, and the rows from there on keep their old
                    // numbers.
                    break;
                }
            }

            // When the last row was the one deleted, no ID is out of place, so -1 is returned and
            // the child map stays as it is.
            if (nDeleteRowID != -1)
            {
                RemoveOneChildByRowIndex(nDeleteRowID);
            }
            return nDeleteRowID;
        }

        /// <summary>
        /// 描述：删除子库
        /// </summary>
        protected virtual int RemoveOneChildByRowIndex(int iRowIndex)
        {
            // Keys after iRowIndex are shifted down by one, and any entry at iRowIndex is dropped,
            // whether or not the removed row itself has a child entry.
            if (m_allChildTable.Count > 0)
            {
                // The new map replaces the old one only if every key converts; otherwise the empty
                // catch keeps the old map.
                Hashtable tempChildTable = new Hashtable();

                try
                {
                    int tempkey = 0;
                    foreach (DictionaryEntry tempDicEntry in m_allChildTable)
                    {
                        int tempKeyInt = Convert.ToInt32(tempDicEntry.Key);
                        if (iRowIndex == tempKeyInt)
                        {
                            continue;
                        }
                        else if (tempKeyInt > iRowIndex)
                        {
                            tempkey = tempKeyInt - 1;
                        }
                        else
                        {
                            tempkey = tempKeyInt;
                        }
                        tempChildTable.Add(tempkey, tempDicEntry.Value);
                    }
                    m_allChildTable = tempChildTable;
                }
                catch { }
            }
            return 0;
        }

        /// <summary>
        /// 描述：增加一行值
        /// </summary>
        public virtual int AddOneRowValue(List<string> arrRowValue)
        {
            // Same guard as InsertOneRowData: one value per column after the ID, otherwise -1.
            if (m_CovLibWizardTable.Columns.Count != (arrRowValue.Count + 1))
            {
                return -1;
            }
            int iNextRowID = m_CovLibWizardTable.Rows.Count;
            DataRow drRow = m_CovLibWizardTable.NewRow();

            // The ID is inserted into the caller's own list, so after the call that list holds one
            // more element at the front. With 3 rows, "4" is prepended.
            arrRowValue.Insert(0, (iNextRowID + 1).ToString());
            for (int i = 0; i < arrRowValue.Count; i++)
            {
                drRow[i] = arrRowValue[i];
            }

            m_CovLibWizardTable.Rows.InsertAt(drRow, iNextRowID);
            // Returns the new row's 0-based index (3 in that example); the child map and the
            // changed flag are not touched.
            return iNextRowID;
        }

        public void InitNewColumnRowValue(string strNewColumnName, int nIndex, string strNewValue)
        {
            // Add(string) creates a string column; the three name lists are not updated here.
            m_CovLibWizardTable.Columns.Add(strNewColumnName); // Add a new column
            // SetOrdinal moves the new column to nIndex and pushes the columns at and after it one
            // place right.
            m_CovLibWizardTable.Columns[strNewColumnName].SetOrdinal(nIndex);//move the new column to specified location
            //Set this new column's value for each row.
            foreach (DataRow tempRow in m_CovLibWizardTable.Rows)
            {
                // Every existing row gets the same value.
                tempRow[strNewColumnName] = strNewValue;
            }
        }

        /// <summary>
        /// 描述：根据栏目名字查找对应栏目名序列的Index
        /// </summary>
        public int GetColumnIndexByColumnName(string strCoName)
        {
            // Searches the grid name list, not the DataTable columns; returns the first match or
            // -1.
            int ci = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(strCoName))
                {
                    ci = i;
                    break;
                }
            }
            return ci;
        }

        /// <summary>
        /// 描述：获取栏目名"Covering ID"对应的Excel节点的名称
        /// </summary>
        /// <returns></returns>
        public virtual string GetCoveringIDExcelColumnName()
        {
            // Returns a static member of CoveringsWizardData rather than an entry from this
            // table's Excel list.
            return CoveringsWizardData.m_CoveringID;
        }
        /// <summary>
        /// 描述：获取栏目名"Covering ID"对应的列号
        /// </summary>
        /// <returns></returns>
        public virtual int GetCoveringIDColumnIndex()
        {
            // -1 means no Covering ID column; GetCoveringIDDefaultValue then returns "" for a
            // table that has rows.
            return -1;
        }

        /// <summary>
        /// 描述：获取栏目名"Covering ID"在Xml中对应的列号
        /// </summary>
        /// <returns></returns>
        public virtual int GetCoveringIDXmlColumnIndex()
        {
            return -1;
        }
        /// <summary>
        /// 描述：获取栏目名"Covering ID"对应的默认值，根据数据，得到默认的CoveringID
        /// </summary>
        /// <returns></returns>
        public virtual string GetCoveringIDDefaultValue(string currentName)
        {
            string ci = "";
            // Only the text before the first hyphen is kept, so "Foil-3" becomes the prefix
            // "Foil".
            currentName = currentName.Split('-')[0];

            int iCount = this.m_CovLibWizardTable.Rows.Count;
            if (iCount > 0)
            {
                int iMaxNumberID = 0;

                int iCoveringCol = GetCoveringIDColumnIndex();
                if (iCoveringCol != -1)
                {
                    for (int i = 0; i < iCount; i++)
                    {
                        string strCoveringID = this.m_CovLibWizardTable.Rows[i][iCoveringCol].ToString();
                        // This is a prefix match, so an ID such as "FoilX-3" is counted under
                        // "Foil" too.
                        if (strCoveringID.StartsWith(currentName))
                        {
                            string[] arrValues = strCoveringID.Split('-');
                            int nIndex = iCount + 1;
                            // Only IDs with exactly one hyphen and a numeric suffix count; the
                            // empty catch skips a non-numeric suffix such as "Foil-x".
                            if (arrValues.Length == 2)
                            {
                                try
                                {
                                    nIndex = Convert.ToInt32(arrValues[1]);
                                    iMaxNumberID = iMaxNumberID > nIndex ? iMaxNumberID : nIndex;
                                }
                                catch
                                {
                                }
                            }
                        }
                    }

                    // With "Foil-2" and "Foil-7" present, the highest number is 7, giving
                    // "Foil-8"; with no counted match the result is "Foil-1".
                    ci = currentName + "-" + (iMaxNumberID + 1).ToString();
                }
            }
            else
            {
                // An empty table gives "Tape-1" whatever currentName is.
                ci = "Tape-1";
            }

            return ci;
        }

        /// <summary>
        /// 描述：通过栏目名告诉Excel的栏目排序，为了导入Excel中，因为Excel中表头和栏目名可能不一致
        /// </summary>
        /// <returns></returns>
        public virtual void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
        }

        /// <summary>
        /// 描述：根据Xml节点名对栏目排序
        /// </summary>
        public virtual void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
        }

        /// <summary>
        /// 描述：获取"Color"的在Xml中的节点名称
        /// </summary>
        public virtual string GetColorXmlName()
        {
            // "" means there is no Color node here.
            return "";
        }

        /// <summary>
        /// 描述：获取"SWColor"的Index
        /// </summary>
        public virtual int GetSWColorColumnIndex()
        {
            // -1 means no SWColor column, and EditColorColumnValues then leaves the hex value
            // unwritten.
            return -1;
        }
        /// <summary>
        /// 描述：获取材料密度的Index
        /// </summary>
        public virtual int GetDensityColumnIndex()
        {
            return -1;
        }

        /// <summary>
        /// 描述：获取"SWColor"在Xml中的节点名称
        /// </summary>
        public virtual string GetSWColorXmlName()
        {
            return "";
        }

        /// <summary>
        /// 描述：获取"SWColor"栏目名
        /// </summary>
        public virtual string GetSWColorColumnName()
        {
            return "";
        }

        /// <summary>
        /// 描述：获取"Color"的Index
        /// </summary>
        public virtual int GetColorColumnIndex()
        {
            // -1 means no color-name column, and EditColorColumnValues then leaves the name
            // unwritten.
            return -1;
        }
        /// <summary>
        /// 描述：编辑材料库当前行的颜色
        /// </summary>
        /// <returns></returns>
        public virtual void EditColorColumnValues(int iRowIndex, string strHexColor, string strColorName, DataTable filteredTable = null)
        {
            // With a filtered table, iRowIndex refers to the filtered view, and the matching row
            // in the full table is found through its ID.
            if (filteredTable != null)
            {
                if (filteredTable.Rows.Count > iRowIndex)
                {
                    DataRow tempRow = filteredTable.Rows[iRowIndex];
                    // The ID in column 0 gives the full-table row as ID-1, so a filtered row with
                    // ID 5 maps to full row 4; this holds only while IDs equal position+1.
                    DataRow tempRealRow = this.m_CovLibWizardTable.Rows[Convert.ToInt32(filteredTable.Rows[iRowIndex].ItemArray[0]) - 1];

                    int nColorColumnIndex = GetColorColumnIndex(); //此列存储的是颜色名字
                    if (nColorColumnIndex != -1)
                    {
                        // The same column index is used on both tables, so the filtered table must
                        // have the same column layout as the full one.
                        tempRow[nColorColumnIndex] = strColorName;
                        tempRealRow[nColorColumnIndex] = strColorName;
                    }

                    int nSWColorColumnIndex = GetSWColorColumnIndex();//此列存储的是SW颜色的十六进制值
                    if (nSWColorColumnIndex != -1)
                    {
                        tempRow[nSWColorColumnIndex] = strHexColor;
                        tempRealRow[nSWColorColumnIndex] = strHexColor;
                    }
                }
            }
            else if (m_CovLibWizardTable.Rows.Count > iRowIndex)
            {
                // Without a filter, iRowIndex indexes the full table directly; an index past the
                // last row changes nothing.
                DataRow tempRow = m_CovLibWizardTable.Rows[iRowIndex];

                int nColorColumnIndex = GetColorColumnIndex(); //此列存储的是颜色名字
                if (nColorColumnIndex != -1)
                {
                    tempRow[nColorColumnIndex] = strColorName;
                }

                int nSWColorColumnIndex = GetSWColorColumnIndex();//此列存储的是SW颜色的十六进制值
                if (nSWColorColumnIndex != -1)
                {
                    tempRow[nSWColorColumnIndex] = strHexColor;
                }
            }
        }
        #endregion
    }
}
