/*
 * Reads a component library or an interconnects-and-accessories library from XML into the wizard's
 * in-memory tables and data grids, and writes those tables back out as XML. Loading turns each
 * matching element's children into name/value rows in m_complibTableData.
 * CopyXmlTableDataToLibTable then rebuilds the library table's columns, adds grid columns for
 * names outside each type's fixed set, and inserts the rows, taking per-pin extra properties from
 * PinsAdditionalProperty_ children. SaveToXmlData writes one component element per table row.
 * SaveInterconnectsXmlData rereads the existing file, keeps the rows of every other type and
 * rewrites only the edited type from the table. Both save paths empty and reuse m_CurXmlDoc, and
 * they build every element through CreateOneElement and CreateTopElement so that all elements
 * share the root's namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Windows.Controls;
using MelmeTia.Utility;
using System.Data;
using System.Data.SQLite;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System.Windows;
using System.IO;

namespace MelmeTia.ComponentLibWizard
{
    /// <summary>
    /// State flows from LoadData into CopyXmlTableDataToLibTable through the fields below. A second
    /// LoadData on the same instance appends to the rows and column names already gathered, because
    /// neither m_complibTableData nor m_arrAllNodeName is reset anywhere.
    /// </summary>
    public class CompLibXmlInterface
    {
        /// <summary>
        /// File read by LoadData; only the path constructor sets it.
        /// </summary>
        string m_strXmlFilePath;
        /// <summary>
        /// Running union of every child-element name met so far, in first-appearance order; the
        /// entries' values are overwritten for each row as it is read.
        /// </summary>
        List<c_xmlColumnData> m_arrAllNodeName;
        /// <summary>
        /// One document shared by loading and both save paths, so a save discards whatever LoadData
        /// had loaded into it.
        /// </summary>
        XmlDocument m_CurXmlDoc;
        /// <summary>
        /// Row snapshots produced by GetOneRowData, in document order; CopyXmlTableDataToLibTable
        /// reads them to fill the library table.
        /// </summary>
        c_xmlTableData m_complibTableData;
        /// <summary>
        /// Fixed pin-grid column count: saving writes pin extras only when the pin table has more
        /// columns than this, and loading inserts pin extras starting at grid index 5.
        /// </summary>
        const int defaultPinListColCount = 5;
        /// <summary>
        /// Items of the type combo box past the first five are user-defined types, so their count
        /// is Items.Count minus this.
        /// </summary>
        const int defaultInterConnAccTypeCount = 5;      // default is Terminals, Seals, Plugs, Misc and Splice.
        /// <summary>
        /// The two lists run in parallel, so index j in both describes the same child element, in
        /// document order; GetOneInterconnectsRowData fills them and the Add...Data methods write
        /// them back.
        /// </summary>
        public class InterconnectsRow
        {
            public List<string> m_arrColumnName;
            public List<string> m_arrColumnValue;
            public InterconnectsRow()
            {
                m_arrColumnName = new List<string>();
                m_arrColumnValue = new List<string>();
            }
        }

        /// <summary>
        /// Needed before LoadData, which uses the path, the column list and the row table that only
        /// this constructor creates.
        /// </summary>
        public CompLibXmlInterface(string strXmlFile)
        {
            m_strXmlFilePath = strXmlFile;
            m_arrAllNodeName = new List<c_xmlColumnData>();
            m_complibTableData = new c_xmlTableData();
            m_CurXmlDoc = new XmlDocument();
        }

        /// <summary>
        /// Creates only the document, which is enough for the save methods and the element helpers
        /// but not for LoadData.
        /// </summary>
        public CompLibXmlInterface()
        {
            m_CurXmlDoc = new XmlDocument();
        }

        /// <summary>
        /// compType is the XML tag of one row, such as "component" or "Terminal". Returns false
        /// when the file is missing, when the root element is wrong for the type, or when anything
        /// throws; otherwise it parses every row and copies them into CompWizardData.m_complibtable
        /// and the two grids.
        /// </summary>
        public bool LoadData(string compType, ref DataGrid dataGrid, ref DataGrid pinGrid, bool isFileValid = false)
        {
            try
            {
                // A missing file returns false quietly, with no message box.
                if (!File.Exists(m_strXmlFilePath))
                { return false; }
                // Load replaces any earlier content of m_CurXmlDoc; CopyXmlTableDataToLibTable
                // later queries this same document again for pin properties and column names.
                m_CurXmlDoc.Load(m_strXmlFilePath);
                // GetElementsByTagName matches at any depth in document order, so "Terminal" rows
                // are found inside their Terminals container.
                XmlNodeList ndList = m_CurXmlDoc.GetElementsByTagName(compType);

                if (ndList.Count < 0)
                {
                    if (compType.Equals("component"))
                    {
                        MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_String_InvalidCompFile") + " " + Resources.RTCSResource.LoadResource("CMM_String_EndConnector") + ".", Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    else if (compType.Equals("Terminal") || compType.Equals("Seal") || compType.Equals("Plug") || compType.Equals("Misc"))
                    {
                        MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_String_InvalidAccessoriesFile") + " " + compType + ".", Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    return false;
                }

                // The root name decides which kind of file this is: "component" needs a
                // ComponentLibrary root, and any other type needs the interconnects root.
                if (compType.Equals("component"))
                {
                    if (!m_CurXmlDoc.DocumentElement.Name.Equals("ComponentLibrary"))
                    {
                        MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_String_InvalidCompFile") + " " + Resources.RTCSResource.LoadResource("CMM_String_EndConnector") + ".", Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
                else
                {
                    if (!m_CurXmlDoc.DocumentElement.Name.Equals("InterconnectsAndAccessoriesLibrary"))
                    {
                        MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_String_InvalidAccessoriesFile") + " " + compType + ".", Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }

                // iRowIndex always equals i, so each row keeps its zero-based position among the
                // matching elements.
                int iRowIndex = 0;
                for (int i = 0; i < ndList.Count; i++)
                {
                    XmlNodeList oneRowList = ndList[i].ChildNodes;
                    // The bool result is always true and is not used.
                    GetOneRowData(oneRowList, iRowIndex,compType);
                    iRowIndex++;
                }

                // The target table is always the shared CompWizardData.m_complibtable, whatever
                // compType is.
                CopyXmlTableDataToLibTable(CompWizardData.m_complibtable, m_complibTableData, m_arrAllNodeName, ref dataGrid, ref pinGrid, compType);
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Builds one row snapshot from an element's children. Because m_arrAllNodeName is a union
        /// across rows, each snapshot has every column seen so far, blank where this row lacks it.
        /// For example, a row with A and B followed by a row with B and C gives column list A, B,
        /// C; the second snapshot is A="", B, C, while the first keeps only A and B.
        /// </summary>
        public bool GetOneRowData(XmlNodeList oneRowList,int iRowIndex,string compType = "")
        {

            // Only the values are blanked and the names stay, so a column missing from this row
            // reads "" instead of the previous row's value.
            ClearOneRowData(m_arrAllNodeName);

            for (int j = 0; j < oneRowList.Count; j++)
            {
                XmlNode oneNd = oneRowList[j];
                string strCoName = oneNd.Name;
                // The plug child is skipped whatever its letter case, by lowering both sides
                // before comparing.
                if (strCoName.ToLower() == CompWizardData.m_XmlPlug.ToLower())
                {
                    continue;
                }
                // Pin extras are left out of the row here; CopyXmlTableDataToLibTable reads them
                // straight from the document into a separate per-row dictionary.
                if (strCoName.Contains("PinsAdditionalProperty_"))
                {
                    continue;
                }
                string strCoValue;
                // A child without a value attribute gives "".
                GetNodeValue(oneNd, "value", out strCoValue);

                // A known name has its value overwritten, so if a row repeats a child name the
                // last value wins. A new name is appended and becomes a column for this row and
                // every later one.
                c_xmlColumnData FiCoData = GetColumnDataByName(strCoName, m_arrAllNodeName);
                if (FiCoData != null)
                {
                    FiCoData.ColumnValue = strCoValue;
                }
                else
                {
                    FiCoData = new c_xmlColumnData();
                    FiCoData.ColumnName = strCoName;
                    FiCoData.ColumnValue = strCoValue;
                    m_arrAllNodeName.Add(FiCoData);
                }
            }
            // Terminal rows always carry a TerminationType column, blank when the file has none;
            // the match on "Terminal" is exact and case-sensitive.
            if (compType.Equals("Terminal"))
            {
                c_xmlColumnData FiCoData = GetColumnDataByName("TerminationType", m_arrAllNodeName);
                if (FiCoData == null)
                {
                    FiCoData = new c_xmlColumnData();
                    FiCoData.ColumnName = "TerminationType";
                    FiCoData.ColumnValue = "";
                    m_arrAllNodeName.Add(FiCoData);
                }
            }
            c_xmlRowData oneRowData = new c_xmlRowData();
            oneRowData.iRowIndex = iRowIndex;
            // CopyFrom makes new column objects, so the next ClearOneRowData on the shared list
            // cannot blank values already stored in this snapshot.
            oneRowData.CopyFrom(m_arrAllNodeName);
            m_complibTableData.InsertOnexmlRowData(oneRowData);
            return true;
        }

        /// <summary>
        /// Unlike GetOneRowData, nothing is skipped or merged: every child, plug and pin extras
        /// included, is appended in order, duplicates too, so the row can be written back unchanged
        /// by the Add...Data methods.
        /// </summary>
        public void GetOneInterconnectsRowData(XmlNodeList oneRowList, InterconnectsRow objRowData)
        {
            for (int j = 0; j < oneRowList.Count; j++)
            {
                XmlNode oneNd = oneRowList[j];
                string strCoName = oneNd.Name;
                string strCoValue;
                GetNodeValue(oneNd, "value", out strCoValue);
                objRowData.m_arrColumnName.Add(strCoName);
                objRowData.m_arrColumnValue.Add(strCoValue);
            }
        }

        /// <summary>
        /// The attribute name match is exact and case-sensitive, and the first match wins.
        /// </summary>
        private void GetNodeValue(XmlNode pNode, string strAttriName, out string strAttriValue)
        {
            strAttriValue = ""; // 先给strAttriValue赋一个默认值
            XmlAttributeCollection ndAttriCollection = pNode.Attributes;
            for (int i = 0; i < ndAttriCollection.Count; i++)
            {
                // 如果找到指定的属性名称，则将其值赋给strAttriValue
                if (ndAttriCollection.Item(i).Name == strAttriName)
                {
                    strAttriValue = ndAttriCollection.Item(i).Value;
                    // 找到匹配项后可以立即跳出循环，无需继续检查其他属性
                    break;
                }
            }
            // 如果没有找到匹配的属性名称，strAttriValue 仍然保持为空字符串
        }

        /// <summary>
        /// The list keeps its length and names; only the values become "".
        /// </summary>
        private void ClearOneRowData(List<c_xmlColumnData> oneRowData)
        {
            for (int i = 0; i < oneRowData.Count; i++)
            {
                oneRowData[i].ColumnValue = "";
            }
        }

        /// <summary>
        /// Linear search with a case-sensitive ordinal comparison; returns the first match, or null
        /// when the name is absent.
        /// </summary>
        private c_xmlColumnData GetColumnDataByName(string strCoName, List<c_xmlColumnData> oneRowData)
        {
            c_xmlColumnData FiCoData = null;
            for (int i = 0; i < oneRowData.Count; i++)
            {
                if (oneRowData[i].ColumnName.Equals(strCoName))
                {
                    FiCoData = oneRowData[i];
                    break;
                }
            }
            return FiCoData;
        }

        /// <summary>
        /// Takes names only from the first matching element, so a name found only in later rows is
        /// not included. Unlike GetOneRowData it keeps PinsAdditionalProperty_ names, which is how
        /// pin extras reach the pin table. Returns an empty list when there is no such element and
        /// null if anything throws.
        /// </summary>
        private List<string> GetAllXmlColumnNames(string compType)
        {
            try
            {
                List<string> colNames = new List<string>();
                XmlNodeList ndList = m_CurXmlDoc.GetElementsByTagName(compType);
                if (ndList.Count > 0)
                { 
                    XmlNodeList oneRowList = ndList[0].ChildNodes;
                    for (int j = 0; j < oneRowList.Count; j++)
                    {
                        XmlNode oneNd = oneRowList[j];
                        string strCoName = oneNd.Name;
                        if (strCoName.ToLower() == CompWizardData.m_XmlPlug.ToLower())
                        {
                            continue;
                        }
                        colNames.Add(strCoName);
                    }
                }
                return colNames;
            }
            catch
            { return null; }
        }

        /// <summary>
        /// Returns -1 for a null table or data or on any exception, and 0 on success. In order, it
        /// settles the column list, rebuilds the library table's (and for components the pin
        /// table's) columns, inserts grid columns for extra names, and then inserts every row's
        /// values in the settled column order.
        /// </summary>
        private int CopyXmlTableDataToLibTable(CompLibTable libTable, c_xmlTableData xmlTableData, List<c_xmlColumnData> arrCoNames, ref DataGrid dataGrid, ref DataGrid pinGrid, string compType)
        {
            try
            {
                if (libTable == null || xmlTableData == null)
                { return -1; }

                //20150326
                if (compType.Equals("component"))
                {
                    // For components, a CompOD column is inserted just before Gauge when the file
                    // has none. If there is no Gauge column either, nothing is inserted. For
                    // example, CompName, Gauge, Pins becomes CompName, CompOD, Gauge, Pins.
                    // arrCoNames is the m_arrAllNodeName field, so the entry stays there, and
                    // because no snapshot holds CompOD its cells are filled with "".
                    c_xmlColumnData pstiXmlData = new c_xmlColumnData();
                    pstiXmlData.ColumnName = "CompOD";
                    pstiXmlData.ColumnValue = "";
                    bool bIsExsit = false;
                    for (int i = 0; i < arrCoNames.Count; i++)
                    {
                        if (arrCoNames[i].ColumnName.Equals("CompOD"))
                        {
                            bIsExsit = true;
                        }
                    }
                    if (!bIsExsit)
                    {
                        for (int i = 0; i < arrCoNames.Count; i++)
                        {
                            if (arrCoNames[i].ColumnName == "Gauge")
                            {
                                arrCoNames.Insert(i, pstiXmlData);
                                break;
                            }
                        }
                    }
                }

                //20150326, sorting column name
                List<string> colNamesFromXML = null;
                // This order is the final column order: it places the extra grid columns and
                // orders each row's values below.
                List<string> arrRealColNames = new List<string>();
                foreach (c_xmlColumnData coData in arrCoNames)
                {
                    string strCoName = coData.ColumnName;
                    arrRealColNames.Add(strCoName);
                }
                // With no columns at all, the table's rows and layout are left as they were.
                if (arrRealColNames.Count != 0)
                {
                    // Old rows are removed before the columns are re-sorted and rebuilt, so no row
                    // outlives the column change.
                    libTable.CompWizardDataTable.Rows.Clear();
                    libTable.SortColumnNamesFromXml(arrRealColNames);

                    //20150326, 讀取完XML後將次資料排序成我們想要的資料排列表格後，才重新InitDataTableColumns(Template排序為目前是有排序過得了)
                    libTable.InitDataTableColumns();

                    //20150326, 因為admin prp是XML來控制，希望能像Template一樣，在XML中有的Column我們就Show出來，如果沒有就不要隱藏，同理Pin list 那邊也是一樣
                    if (compType.Equals("component"))
                    {
                        // The pin table is rebuilt from the first component element's names, which
                        // include the PinsAdditionalProperty_ names; nothing changes when that
                        // list is empty or null.
                        colNamesFromXML = GetAllXmlColumnNames(compType);
                        if (colNamesFromXML != null && colNamesFromXML.Count > 0)
                        {
                            //清空PinList資料 
                            CompWizardData.m_pinlibtable.CompWizardDataTable.Rows.Clear();
                            CompWizardData.m_pinlibtable.SortColumnNamesFromXml(colNamesFromXML);
                            CompWizardData.m_pinlibtable.InitDataTableColumns();
                        }
                    }
                }

                //insert additional columns
                List<string>arrComAdditionalData = new List<string>();
                // Every case runs the same steps and differs only in the fixed-name list that
                // GetTheNameOfAdditionalColumns picks by compType; "component" also adds pin-grid
                // columns.
                switch (compType)
                {
                    case "component":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        // The grid column goes one place past its index in the
                                        // column list. For example, with CompName, SWDocName,
                                        // Color, the extra Color is at j=2 and is inserted at grid
                                        // index 3.
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }

                        //additional data for Pin list
                        arrComAdditionalData = GetTheNameOfPinListAdditionalColumns(colNamesFromXML);
                        // colNamesFromXML is set only in the component branch above, and only when
                        // the column list was not empty.
                        if (arrComAdditionalData.Count > 0 && colNamesFromXML != null)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < colNamesFromXML.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == colNamesFromXML[j])
                                    {
                                        // The prefix is stripped so that header and binding use
                                        // the plain name, and i is the position among the extras.
                                        // For example, PinsAdditionalProperty_Color and
                                        // PinsAdditionalProperty_Size go in at grid indexes 5 and
                                        // 6 as Color and Size.
                                        string strRealStr = arrComAdditionalData[i].Replace("PinsAdditionalProperty_", "");
                                        InsertAdditionalDataGridColumn(ref pinGrid, 5+i, strRealStr, strRealStr, 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case "Terminal":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case "Seal":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case "Plug":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case "Misc":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    case "Splice":
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                    // A type not listed above uses the Terminal fixed-name list.
                    default:
                        arrComAdditionalData = GetTheNameOfAdditionalColumns(compType, arrRealColNames);
                        if (arrComAdditionalData.Count > 0)
                        {
                            for (int i = 0; i < arrComAdditionalData.Count; i++)
                            {
                                for (int j = 0; j < arrRealColNames.Count; j++)
                                {
                                    if (arrComAdditionalData[i] == arrRealColNames[j])
                                    {
                                        InsertAdditionalDataGridColumn(ref dataGrid, j + 1, arrComAdditionalData[i], arrComAdditionalData[i], 150, false);
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }
                
                //将内存表填满
                if (compType.Equals("component"))
                {
                    //沿用Txt Comp Wizard的做法, cannot directly foreach on XML so need a new method to get a certain XML alln
                    XmlNodeList ndList = null;
                    int iWhichXmlRow = -1;
                    //get pin list row type
                    Dictionary<string, string> additionalPinPropertyRow = null;
                    // The nth snapshot is paired with the nth element by position. This lines up
                    // because LoadData made one snapshot per element of this tag, in the same
                    // document order.
                    ndList = m_CurXmlDoc.GetElementsByTagName(compType);
                    iWhichXmlRow = 0;
                    //cid 1030260 Resolved(Copy_Paste_Error) , 1030238 and 1030239 Unresolved(Dereference_Null)
                    foreach (c_xmlRowData RowData in xmlTableData.xmlRowData)
					{
						//cid 1030238 Resolved(Dereference_Null)
						additionalPinPropertyRow = new Dictionary<string, string>();
						// A fresh dictionary per row keeps one row's pin properties from leaking
						// into the next.
						int iRowIndex = RowData.iRowIndex;
						List<string> arrStrRowData = new List<string>();
						// Each row yields exactly one value per column, in arrRealColNames order,
						// with "" where the snapshot lacks the name; the match is case-sensitive.
						foreach (string strColName in arrRealColNames)
						{
							List<c_xmlColumnData> arrColDataInRow = RowData.xmlCoData;
							string strValue = "";
							foreach (c_xmlColumnData coData in arrColDataInRow)
							{
								if (strColName.Equals(coData.ColumnName))
								{
									strValue = coData.ColumnValue;
									break;
								}
							}
							arrStrRowData.Add(strValue);
						}

						//get pin list values
						if (ndList != null)
						{
							if (ndList.Count > 0 && iWhichXmlRow != -1)
							{
								// The current element holds this row's PinsAdditionalProperty_
								// children, which GetOneRowData left out.
								XmlNodeList oneRowList = ndList[iWhichXmlRow].ChildNodes;
								for (int i = 0; i < oneRowList.Count; i++)
								{
									XmlNode oneNd = oneRowList[i];
									string strCoName = oneNd.Name;
									if (strCoName.Contains("PinsAdditionalProperty_"))
									{
										string strCoValue;
										GetNodeValue(oneNd, "value", out strCoValue);
										// Keys lose the prefix, so PinsAdditionalProperty_Color is
										// stored as Color. Two such children with the same name
										// make Add throw, and the catch turns that into -1.
										additionalPinPropertyRow.Add(strCoName.Replace("PinsAdditionalProperty_", ""), strCoValue);
									}
								}
								// Moves to the element that pairs with the next snapshot.
								iWhichXmlRow += 1;
							}
						}
						// The original zero-based position goes along with the values and the
						// pin-property dictionary.
						libTable.InsertOneRowData(iRowIndex, arrStrRowData, additionalPinPropertyRow);
					}
                }
                else
                {
                    // Non-component types have no pin data, so rows are inserted with values only.
                    foreach (c_xmlRowData RowData in xmlTableData.xmlRowData)
                    {
                        int iRowIndex = RowData.iRowIndex;
                        List<string> arrStrRowData = new List<string>();
                        foreach (string strColName in arrRealColNames)
                        {
                            List<c_xmlColumnData> arrColDataInRow = RowData.xmlCoData;
                            string strValue = "";
                            foreach (c_xmlColumnData coData in arrColDataInRow)
                            {
                                if (strColName.Equals(coData.ColumnName))
                                {
                                    strValue = coData.ColumnValue;
                                    break;
                                }
                            }
                            arrStrRowData.Add(strValue);
                        }
                        libTable.InsertOneRowData(iRowIndex, arrStrRowData);
                    }
                }
                // Reached only when every row was inserted without an exception.
                return 0;
            }
            catch
            { return -1; }
        }

        //if found additionl column for Pin list
        private List<string> GetTheNameOfPinListAdditionalColumns(List<string> allXmlColNames)
        {
            // Matches the prefix anywhere in a name, not only at its start, and keeps the input
            // order; a null list throws inside the loop, so null is returned.
            List<string> retArr = new List<string>();
            try
            {
                foreach (string colName in allXmlColNames)
                {
                    if (colName.Contains("PinsAdditionalProperty_"))
                    {
                        retArr.Add(colName);
                    }
                }

                return retArr;
            }
            catch
            {
                return null;
            }
        }

        private List<string> GetTheNameOfAdditionalColumns(string compType, List<string> colNamesFromXML)
        {
            List<string> arrReturn = new List<string>();
            // Returns the names of compType that are not in its fixed set, in input order;
            // comparison is exact and case-sensitive. For example, a Seal list SealName, Vendor,
            // Color, Weight gives Color, Weight.
            switch (compType)
            {
                case "component":
                    for (int i = 0; i < colNamesFromXML.Count; i++)
                    {
                        if (!(colNamesFromXML[i].Equals("CompName") ||
                             colNamesFromXML[i].Equals("SWDocName") ||
                             colNamesFromXML[i].Equals("Config") ||
                             colNamesFromXML[i].Equals("Description") ||
                             colNamesFromXML[i].Equals("Pins") ||
                             colNamesFromXML[i].Equals("Terminals") ||
                             colNamesFromXML[i].Equals("CompOD") ||
                             colNamesFromXML[i].Equals("Gauge") ||
                             colNamesFromXML[i].Equals("Pins_Seals") ||
                             colNamesFromXML[i].Equals("Pins_Plugs") ||
                             colNamesFromXML[i].Equals("Pins_Miscellaneous") ||
                             colNamesFromXML[i].Equals("SWDocID")))
                        {
                            arrReturn.Add(colNamesFromXML[i]);
                        }
                    }
                    return arrReturn;
                case "Terminal":
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("TerminalName") ||
                             colNamesFromXML[j].Equals("GaugeRange") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("PartNumber") ||
                             colNamesFromXML[j].Equals("Vendor") ||
                             colNamesFromXML[j].Equals("Note") ||
                             colNamesFromXML[j].Equals("TerminationType")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
                case "Seal":
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("SealName") ||
                             colNamesFromXML[j].Equals("Vendor") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("PartNumber")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
                case "Plug":
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("PlugName") ||
                             colNamesFromXML[j].Equals("PartNumber") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("Vendor") ||
                             colNamesFromXML[j].Equals("Note") ||
                             colNamesFromXML[j].Equals("Pin") ||
                             colNamesFromXML[j].Equals("Mode")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
                case "Misc":
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("MiscName") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("PartNumber") ||
                             colNamesFromXML[j].Equals("Vendor") ||
                             colNamesFromXML[j].Equals("Cost") ||
                             colNamesFromXML[j].Equals("Note") ||
                             colNamesFromXML[j].Equals("Loom")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
                case "Splice":
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("SpliceName") ||
                             colNamesFromXML[j].Equals("SpliceType") ||
                             colNamesFromXML[j].Equals("SWDocName") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("Vendor")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
                // Unknown types use the same fixed set as Terminal.
                default:
                    for (int j = 0; j < colNamesFromXML.Count; j++)
                    {
                        if (!(colNamesFromXML[j].Equals("TerminalName") ||
                             colNamesFromXML[j].Equals("GaugeRange") ||
                             colNamesFromXML[j].Equals("Description") ||
                             colNamesFromXML[j].Equals("PartNumber") ||
                             colNamesFromXML[j].Equals("Vendor") ||
                             colNamesFromXML[j].Equals("Note") ||
                             colNamesFromXML[j].Equals("TerminationType")))
                        {
                            arrReturn.Add(colNamesFromXML[j]);
                        }
                    }
                    return arrReturn;
            }
        }

        private void InsertAdditionalDataGridColumn(ref DataGrid dataGrid, int iCoIndex, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            // Builds a text column with the given header and width, read-only only when asked, and
            // binds it by the path strBindCo.
            DataGridTextColumn newColumnData = new DataGridTextColumn();
            newColumnData.Header = strCoHeader;
            newColumnData.Width = iWidth;
            if (bReadOnly)
            {
                newColumnData.IsReadOnly = true;
            }
            System.Windows.Data.Binding oneBinding = new System.Windows.Data.Binding(strBindCo);
            newColumnData.Binding = oneBinding;

            // There can be many columns that are returned from an XML so 
            // only insert them if they are already not present.
            bool bInsertCol = true;
            // Headers are compared as strings with exact case, so reloading a file with the same
            // extra names leaves the grid unchanged.
            for (int i = 0; i < dataGrid.Columns.Count; i++)
            {
                if (dataGrid.Columns[i].Header.ToString().Equals(strCoHeader))
                {
                    bInsertCol = false;
                }
            }
            if (bInsertCol)
            {
                // iCoIndex must lie between 0 and the current column count; a larger value makes
                // Insert throw, which callers inside CopyXmlTableDataToLibTable turn into -1.
                dataGrid.Columns.Insert(iCoIndex, newColumnData); 
            }
        }

        /// <summary>
        /// m_CurXmlDoc is emptied first, so a document that is already loaded or saved is written
        /// anew.
        /// </summary>
        public bool SaveToXmlData(CompLibTable compLibTable, string strFilePath)
        {
            // Writes one component element per row of compLibTable's DataTable, with one child per
            // column, and adds pin extras when the pin table has any. Returns false when there are
            // no columns or anything throws, otherwise true after saving to strFilePath.
            try
            {
                XmlElement XmlRootElmt = null;
                m_CurXmlDoc.RemoveAll();
                XmlDeclaration XmlDec = m_CurXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_CurXmlDoc.AppendChild(XmlDec);
                // The root takes the namespace, and CreateOneElement and CreateTopElement give
                // each child its parent's namespace, so the whole tree shares it.
                XmlRootElmt = m_CurXmlDoc.CreateElement("ComponentLibrary", "http://www.solidworks.com/componentlibrary");
                m_CurXmlDoc.AppendChild(XmlRootElmt);

                List<string> colNameArr;
                // The document is already emptied by this point, so a false return still leaves
                // m_CurXmlDoc holding only the declaration and root.
                compLibTable.GetAllXmlColumnNames(out colNameArr);
                if (colNameArr.Count == 0)
                {
                    return false;
                }

                // More pin columns than the fixed five means the pin table has extra property
                // columns to save.
                int pinListColCount = CompWizardData.m_pinlibtable.GetColumnCount();
                List<string> pinListAdditionalColumn = null;
                if (pinListColCount > defaultPinListColCount)
                {
                    pinListAdditionalColumn = CompWizardData.m_pinlibtable.GetPinListTableAdditionalColumns();
                }

                DataTable dt = compLibTable.CompWizardDataTable;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    object[] oneRowData = dt.Rows[i].ItemArray;
                    // IDs are renumbered 1 to n by row position, whatever IDs the loaded file had.
                    XmlElement oneComponent = CreateOneElement(XmlRootElmt, "component", "ID", (i + 1).ToString());
                    for (int j = 0; j < colNameArr.Count; j++)
                    {
                        // colNameArr[j] pairs with DataTable column j + 1, so the table's first
                        // column is never written; a DBNull cell becomes "".
                        CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                    }

                    //write pin list data
                    if (pinListAdditionalColumn != null && pinListAdditionalColumn.Count > 0)
                    {
                        // All pins' values for one property are joined with commas into a single
                        // attribute. For example, pins with Color Red and Blue give
                        // value="Red,Blue", and pins without the key add nothing.
                        string allValueForOneProp = "";
                        foreach (string additionalColName in pinListAdditionalColumn)
                        { 
                            //actual data
                            if (CompWizardData.m_complibtable.connectorDataList[i].PinDataList.Count > 0)
                            { 
                                foreach (PinData oneRowPinData in CompWizardData.m_complibtable.connectorDataList[i].PinDataList)
                                {
                                    foreach (KeyValuePair<string, string> pair in oneRowPinData.additionalProperty)
                                    {
                                        if (additionalColName.Equals(pair.Key))
                                        {
                                            if (!allValueForOneProp.Equals(""))
                                            {
                                                allValueForOneProp += ",";
                                            }
                                            allValueForOneProp += pair.Value;
                                        }
                                    }
                                }
                                // The prefix stripped on load is restored, so reloading reads this
                                // element as a pin property again.
                                CreateOneElement(oneComponent, "PinsAdditionalProperty_" + additionalColName, "value", allValueForOneProp);
                                allValueForOneProp = "";
                            }
                            else
                            {
                                // A connector with no pins still gets the element, with an empty
                                // value, so every component carries the same pin-property
                                // children.
                                allValueForOneProp = "";
                                CreateOneElement(oneComponent, "PinsAdditionalProperty_" + additionalColName, "value", allValueForOneProp);
                            }
                        }
                        
                    }

                }

                // The document is written out only after every row is built, so an exception in
                // any row leaves the file untouched.
                m_CurXmlDoc.Save(strFilePath);
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Rewrites the whole interconnects file. Rows of each type other than the one being edited
        /// are read back from the existing file and written unchanged, while the edited type is
        /// written from compLibTable's DataTable. User-defined types are the combo-box items after
        /// the first five and are stored as "&lt;name&gt;_Parent" containers holding "&lt;name&gt;"
        /// elements.
        /// </summary>
        public bool SaveInterconnectsXmlData(CompLibTable compLibTable, string strFilePath, string currentSelCompType,
            int currentCompSelIndex, System.Windows.Controls.ItemCollection comboBoxItems = null, string previousXmlPath = null)
        {
            // Number of user-defined types, that is, combo items past the first five; it stays 0
            // when there are none.
            int UserDefinedTypeCount = 0;
            List<string> colNameArr;
            compLibTable.GetAllXmlColumnNames(out colNameArr);
            if (colNameArr.Count == 0)
            {
                return false;
            }

            DataTable dt = compLibTable.CompWizardDataTable;
            XmlDocument xmlDocTemP = new XmlDocument();

            // Loading happens before the try, so a malformed file throws to the caller instead of
            // returning false. When previousXmlPath is given, its load replaces the file read just
            // before.
            if (File.Exists(strFilePath))
            {
                xmlDocTemP.Load(strFilePath);
            }
            if (previousXmlPath != null && !previousXmlPath.Trim().Equals(""))
            {
                xmlDocTemP.Load(previousXmlPath);
            }

            List<InterconnectsRow> arrTerminalData = new List<InterconnectsRow>();
            List<InterconnectsRow> arrSealData = new List<InterconnectsRow>();
            List<InterconnectsRow> arrPlugData = new List<InterconnectsRow>();
            List<InterconnectsRow> arrMiscData = new List<InterconnectsRow>();
            List<InterconnectsRow> arrSpliceData = new List<InterconnectsRow>();
            List<InterconnectsRow>[] arrUserDefintionTypeData = null;

            // The edited type is skipped here because its rows come from the DataTable. The
            // selection is compared without case against the plural label, while the tags read are
            // singular.
            if (!currentSelCompType.Equals("Terminals", StringComparison.InvariantCultureIgnoreCase))
            {
                XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName("Terminal");
                for (int i = 0; i < oneNdList.Count; i++)
                {
                    XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                    InterconnectsRow newRow = new InterconnectsRow();
                    GetOneInterconnectsRowData(oneRowList, newRow);
                    arrTerminalData.Add(newRow);
                }
            }

            if (!currentSelCompType.Equals("Seals", StringComparison.InvariantCultureIgnoreCase))
            {
                XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName("Seal");
                for (int i = 0; i < oneNdList.Count; i++)
                {
                    XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                    InterconnectsRow newRow = new InterconnectsRow();
                    GetOneInterconnectsRowData(oneRowList, newRow);
                    arrSealData.Add(newRow);
                }
            }

            if (!currentSelCompType.Equals("Plugs", StringComparison.InvariantCultureIgnoreCase))
            {
                XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName("Plug");
                for (int i = 0; i < oneNdList.Count; i++)
                {
                    XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                    InterconnectsRow newRow = new InterconnectsRow();
                    GetOneInterconnectsRowData(oneRowList, newRow);
                    arrPlugData.Add(newRow);
                }
            }

            if (!currentSelCompType.Equals("Misc", StringComparison.InvariantCultureIgnoreCase))
            {
                XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName("Misc");
                for (int i = 0; i < oneNdList.Count; i++)
                {
                    XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                    InterconnectsRow newRow = new InterconnectsRow();
                    GetOneInterconnectsRowData(oneRowList, newRow);
                    arrMiscData.Add(newRow);
                }
            }

            if (!currentSelCompType.Equals("Splice", StringComparison.InvariantCultureIgnoreCase))
            {
                XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName("Splice");
                for (int i = 0; i < oneNdList.Count; i++)
                {
                    XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                    InterconnectsRow newRow = new InterconnectsRow();
                    GetOneInterconnectsRowData(oneRowList, newRow);
                    arrSpliceData.Add(newRow);
                }
            }

            //write down another user defined type data
            if (comboBoxItems.Count > defaultInterConnAccTypeCount)
            {
                UserDefinedTypeCount = comboBoxItems.Count - defaultInterConnAccTypeCount;
                if (!currentSelCompType.Equals("Terminals", StringComparison.InvariantCultureIgnoreCase) &&
                    !currentSelCompType.Equals("Seals", StringComparison.InvariantCultureIgnoreCase) &&
                    !currentSelCompType.Equals("Plugs", StringComparison.InvariantCultureIgnoreCase) &&
                    !currentSelCompType.Equals("Misc", StringComparison.InvariantCultureIgnoreCase) &&
                    !currentSelCompType.Equals("Splices", StringComparison.InvariantCultureIgnoreCase))
                {
                    // When a user type is being edited, it needs no saved rows, so one list fewer
                    // is made. With 3 user types that gives 2 lists; with only 1, none are made.
                    if (UserDefinedTypeCount > 1)
                    {
                        arrUserDefintionTypeData = new List<InterconnectsRow>[UserDefinedTypeCount - 1];
                        for (int i = 0; i < (UserDefinedTypeCount - 1); i++)
                        {
                            arrUserDefintionTypeData[i] = new List<InterconnectsRow>();
                        }
                    }
                }
                else
                {
                    arrUserDefintionTypeData = new List<InterconnectsRow>[UserDefinedTypeCount];
                    for (int i = 0; i < UserDefinedTypeCount; i++)
                    {
                        arrUserDefintionTypeData[i] = new List<InterconnectsRow>();
                    }
                }
                // writeIndex packs the kept types into consecutive lists. For example, with 3 user
                // types and item 6 selected, j=0 fills list 0, j=1 is skipped, and j=2 fills list
                // 1.
                int writeIndex = 0;
                for (int j = 0; j < UserDefinedTypeCount; j++)
                {
                    if (defaultInterConnAccTypeCount + j != currentCompSelIndex)
                    {
                        // The combo item's text is used as the element tag; a type with no rows in
                        // the file still takes its slot, holding an empty list.
                        XmlNodeList oneNdList = xmlDocTemP.GetElementsByTagName(comboBoxItems[defaultInterConnAccTypeCount + j].ToString());
                        if (oneNdList.Count != 0)
                        {
                            for (int i = 0; i < oneNdList.Count; i++)
                            {
                                XmlNodeList oneRowList = oneNdList[i].ChildNodes;
                                InterconnectsRow newRow = new InterconnectsRow();
                                GetOneInterconnectsRowData(oneRowList, newRow);
                                arrUserDefintionTypeData[writeIndex].Add(newRow);
                            }
                        }
                        writeIndex++;
                    }
                }
            }

            // Built-in termination type names; a TerminationType value found in neither this list
            // nor the user list is treated as new.
            List<string> terminationTypeList = new List<string>();
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_Ferrule);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_Fork);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_FemaleBullet);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_FemaleTab);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_MaleBullet);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_MaleTab);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_Pin);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_Ring);
            terminationTypeList.Add(Resources.RTCSResource.CLIB_TerminationType_Splice);

            List<string> userDefinedTerminationType = new List<string>();
            // The user-defined termination types are loaded so that new values found while writing
            // can be added and stored again.
            FileApiUtility.GetUserTerminationTypesFromReg(out userDefinedTerminationType);

            try
            {
                //save it
                XmlElement XmlRootElmt = null;
                // As in SaveToXmlData, m_CurXmlDoc is emptied first.
                m_CurXmlDoc.RemoveAll();
                XmlDeclaration XmlDec = m_CurXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_CurXmlDoc.AppendChild(XmlDec);
                XmlRootElmt = m_CurXmlDoc.CreateElement("InterconnectsAndAccessoriesLibrary", "http://www.solidworks.com/interconnectsandaccessorieslibrary");
                m_CurXmlDoc.AppendChild(XmlRootElmt);

                // Containers are always written in the order Terminals, Seals, Plugs, MiscParts,
                // Splices, then user types in combo order, with the edited type written from the
                // DataTable in its own place.
                if (currentSelCompType.Equals("Terminals", StringComparison.InvariantCultureIgnoreCase))
                {
                    XmlElement Parent = CreateTopElement(XmlRootElmt, "Terminals");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object[] oneRowData = dt.Rows[i].ItemArray;
                        XmlElement oneComponent = CreateOneElement(Parent, "Terminal", "ID", (i + 1).ToString());
                        for (int j = 0; j < colNameArr.Count; j++)
                        {
                            CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                            // For example, a TerminationType value that is in neither list is
                            // added once, however many rows use it; a blank value is added as ""
                            // in the same way.
                            if (colNameArr[j].Equals("TerminationType"))
                            {
                                if (!userDefinedTerminationType.Contains(oneRowData[j + 1].ToString())
                                    && !terminationTypeList.Contains(oneRowData[j + 1].ToString()))
                                {
                                    userDefinedTerminationType.Add(oneRowData[j + 1].ToString());
                                }
                            }
                        }
                    }
                    //additional part
                    AddSealData(XmlRootElmt, arrSealData);
                    AddPlugData(XmlRootElmt, arrPlugData);
                    AddMiscData(XmlRootElmt, arrMiscData);
                    AddSpliceData(XmlRootElmt, arrSpliceData);

                    //save user defined type data for other type
                    if (UserDefinedTypeCount != 0) 
                    { 
                        // A built-in type is being edited here, so there is one list per user
                        // type, and list i matches combo item 5 + i.
                        for (int i = 0; i < UserDefinedTypeCount; i++)
                        {
                            AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[i], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                        }
                    }

                    // Termination types are stored only from this branch and the user-type branch,
                    // the two that collect them.
                    FileApiUtility.SetUserTerminationTypesToReg(userDefinedTerminationType);
                }
                else if (currentSelCompType.Equals("Seals", StringComparison.InvariantCultureIgnoreCase))
                {
                    //additional part
                    AddTerminalData(XmlRootElmt, arrTerminalData);
                    XmlElement Parent = CreateTopElement(XmlRootElmt, "Seals");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object[] oneRowData = dt.Rows[i].ItemArray;
                        XmlElement oneComponent = CreateOneElement(Parent, "Seal", "ID", (i + 1).ToString());
                        for (int j = 0; j < colNameArr.Count; j++)
                        {
                            CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                        }
                    }
                    //additional part
                    AddPlugData(XmlRootElmt, arrPlugData);
                    AddMiscData(XmlRootElmt, arrMiscData);
                    AddSpliceData(XmlRootElmt, arrSpliceData);
                    if (UserDefinedTypeCount != 0)
                    {
                        for (int i = 0; i < UserDefinedTypeCount; i++)
                        {
                            AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[i], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                        }
                    }
                }
                else if (currentSelCompType.Equals("Plugs", StringComparison.InvariantCultureIgnoreCase))
                {
                    //additional part
                    AddTerminalData(XmlRootElmt, arrTerminalData);
                    AddSealData(XmlRootElmt, arrSealData);
                    XmlElement Parent = CreateTopElement(XmlRootElmt, "Plugs");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object[] oneRowData = dt.Rows[i].ItemArray;
                        XmlElement oneComponent = CreateOneElement(Parent, "Plug", "ID", (i + 1).ToString());
                        for (int j = 0; j < colNameArr.Count; j++)
                        {
                            CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                        }
                    }
                    //additional part
                    AddMiscData(XmlRootElmt, arrMiscData);
                    AddSpliceData(XmlRootElmt, arrSpliceData);
                    if (UserDefinedTypeCount != 0)
                    {
                        for (int i = 0; i < UserDefinedTypeCount; i++)
                        {
                            AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[i], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                        }
                    }
                }
                else if (currentSelCompType.Equals("Misc", StringComparison.InvariantCultureIgnoreCase))
                {
                    //additional part
                    AddTerminalData(XmlRootElmt, arrTerminalData);
                    AddSealData(XmlRootElmt, arrSealData);
                    AddPlugData(XmlRootElmt, arrPlugData);
                    XmlElement Parent = CreateTopElement(XmlRootElmt, "MiscParts");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object[] oneRowData = dt.Rows[i].ItemArray;
                        XmlElement oneComponent = CreateOneElement(Parent, "Misc", "ID", (i + 1).ToString());
                        for (int j = 0; j < colNameArr.Count; j++)
                        {
                            CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                        }
                    }
                    //additional part
                    AddSpliceData(XmlRootElmt, arrSpliceData);
                    if (UserDefinedTypeCount != 0)
                    {
                        for (int i = 0; i < UserDefinedTypeCount; i++)
                        {
                            AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[i], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                        }
                    }
                }
                else if (currentSelCompType.Equals("Splices", StringComparison.InvariantCultureIgnoreCase))
                {
                    //additional part
                    AddTerminalData(XmlRootElmt, arrTerminalData);
                    AddSealData(XmlRootElmt, arrSealData);
                    AddPlugData(XmlRootElmt, arrPlugData);
                    AddMiscData(XmlRootElmt, arrMiscData);

                    XmlElement Parent = CreateTopElement(XmlRootElmt, "Splices");
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        object[] oneRowData = dt.Rows[i].ItemArray;
                        XmlElement oneComponent = CreateOneElement(Parent, "Splice", "ID", (i + 1).ToString());
                        for (int j = 0; j < colNameArr.Count; j++)
                        {
                            CreateOneElement(oneComponent, colNameArr[j], "value", oneRowData[j + 1].ToString());
                        }
                    }
                    if (UserDefinedTypeCount != 0)
                    {
                        for (int i = 0; i < UserDefinedTypeCount; i++)
                        {
                            AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[i], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                        }
                    }
                }
                else
                {
                    // A user-defined type is being edited: all five built-in containers are
                    // written from the saved rows, then the user types in combo order.
                    if (comboBoxItems.Count > defaultInterConnAccTypeCount)
                    {
                        //additional part
                        AddTerminalData(XmlRootElmt, arrTerminalData);
                        AddSealData(XmlRootElmt, arrSealData);
                        AddPlugData(XmlRootElmt, arrPlugData);
                        AddMiscData(XmlRootElmt, arrMiscData);
                        AddSpliceData(XmlRootElmt, arrSpliceData);
                        int haveWritedDataCount = 0;              //avoid having null exception

                        for (int i = 0, iMax = comboBoxItems.Count - defaultInterConnAccTypeCount; i < iMax; i++)
                        {
                            // The selected type is written from the DataTable, with its
                            // TerminationType values collected as in the Terminals branch.
                            if (currentCompSelIndex == defaultInterConnAccTypeCount + i)
                            {
                                //write this data specially, it has been changed
                                XmlElement Parent = CreateTopElement(XmlRootElmt, comboBoxItems[currentCompSelIndex].ToString() + "_Parent");

                                // With no rows, the container created just above stays in the
                                // document empty.
                                if (dt.Rows.Count > 0)
                                { 
                                    for (int j = 0; j < dt.Rows.Count; j++)
                                    {
                                        object[] oneRowData = dt.Rows[j].ItemArray;
                                        XmlElement oneComponent = CreateOneElement(Parent, comboBoxItems[currentCompSelIndex].ToString(), "ID", (j + 1).ToString());
                                        for (int k = 0; k < colNameArr.Count; k++)
                                        {
                                            CreateOneElement(oneComponent, colNameArr[k], "value", oneRowData[k + 1].ToString());
                                            if (colNameArr[k].Equals("TerminationType"))
                                            {
                                                if (!userDefinedTerminationType.Contains(oneRowData[k + 1].ToString())
                                                    && !terminationTypeList.Contains(oneRowData[k + 1].ToString()))
                                                {
                                                    userDefinedTerminationType.Add(oneRowData[k + 1].ToString());
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    string str = comboBoxItems[currentCompSelIndex].ToString() + "_Parent";
                                    string parentUri = Parent.NamespaceURI;
                                    XmlElement UserData = m_CurXmlDoc.CreateElement(str, parentUri);
                                }
                            }
                            else
                            {
                                // haveWritedDataCount walks the same packed lists that writeIndex
                                // filled, so each unselected type gets its own saved rows.
                                AddNewInterconnectsAndAccessoriesTypeData(XmlRootElmt, arrUserDefintionTypeData[haveWritedDataCount], comboBoxItems[defaultInterConnAccTypeCount + i].ToString());
                                haveWritedDataCount++;
                            }
                            FileApiUtility.SetUserTerminationTypesToReg(userDefinedTerminationType);
                        }
                    }
                }

                // The target file is written only once the whole tree is built.
                m_CurXmlDoc.Save(strFilePath); 
                return true;
            }
            catch
            { return false; }
        }

        /// <summary>
        /// Always writes the Terminals container, empty when there are no rows; each row gets a
        /// fresh ID from 1 and its children in stored order.
        /// </summary>
        public void AddTerminalData(XmlElement RootElmt, List<InterconnectsRow> arrTerminalData)
        {
            XmlElement Parent = CreateTopElement(RootElmt, "Terminals");
            for (int i = 0; i < arrTerminalData.Count; i++)
            {
                XmlElement oneComponent = CreateOneElement(Parent, "Terminal", "ID", (i + 1).ToString());
                InterconnectsRow oneRowData = arrTerminalData[i];
                for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                {
                    CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                }
            }
        }

        /// <summary>
        /// Same shape as AddTerminalData, with a Seals container and Seal rows.
        /// </summary>
        public void AddSealData(XmlElement RootElmt, List<InterconnectsRow> arrSealData)
        {
            XmlElement Parent = CreateTopElement(RootElmt, "Seals");
            for (int i = 0; i < arrSealData.Count; i++)
            {
                XmlElement oneComponent = CreateOneElement(Parent, "Seal", "ID", (i + 1).ToString());
                InterconnectsRow oneRowData = arrSealData[i];
                for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                {
                    CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                }
            }
        }

        /// <summary>
        /// Same shape, with a Plugs container and Plug rows.
        /// </summary>
        public void AddPlugData(XmlElement RootElmt, List<InterconnectsRow> arrPlugData)
        {
            XmlElement Parent = CreateTopElement(RootElmt, "Plugs");
            for (int i = 0; i < arrPlugData.Count; i++)
            {
                XmlElement oneComponent = CreateOneElement(Parent, "Plug", "ID", (i + 1).ToString());
                InterconnectsRow oneRowData = arrPlugData[i];
                for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                {
                    CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                }
            }
        }

        /// <summary>
        /// The container is MiscParts, not Misc, while each row element is named Misc.
        /// </summary>
        public void AddMiscData(XmlElement RootElmt, List<InterconnectsRow> arrMiscData)
        {
            XmlElement Parent = CreateTopElement(RootElmt, "MiscParts");
            for (int i = 0; i < arrMiscData.Count; i++)
            {
                XmlElement oneComponent = CreateOneElement(Parent, "Misc", "ID", (i + 1).ToString());
                InterconnectsRow oneRowData = arrMiscData[i];
                for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                {
                    CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                }
            }
        }

        /// <summary>
        /// Same shape, with a Splices container and Splice rows.
        /// </summary>
        public void AddSpliceData(XmlElement RootElmt, List<InterconnectsRow> arrSpliceData)
        {
            XmlElement Parent = CreateTopElement(RootElmt, "Splices");
            for (int i = 0; i < arrSpliceData.Count; i++)
            {
                XmlElement oneComponent = CreateOneElement(Parent, "Splice", "ID", (i + 1).ToString());
                InterconnectsRow oneRowData = arrSpliceData[i];
                for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                {
                    CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                }
            }
        }

        /// <summary>
        /// The container is named selectedType plus "_Parent" and its rows selectedType; an empty
        /// list still leaves the empty container appended by CreateTopElement.
        /// </summary>
        public void AddNewInterconnectsAndAccessoriesTypeData(XmlElement RootElmt, List<InterconnectsRow> arrUserDefTypeData, string selectedType)
        {
            XmlElement Parent = CreateTopElement(RootElmt, selectedType + "_Parent");
            if (arrUserDefTypeData.Count > 0)
            { 
                for (int i = 0; i < arrUserDefTypeData.Count; i++)
                {
                    XmlElement oneComponent = CreateOneElement(Parent, selectedType, "ID", (i + 1).ToString());
                    InterconnectsRow oneRowData = arrUserDefTypeData[i];
                    for (int j = 0; j < oneRowData.m_arrColumnName.Count; j++)
                    {
                        CreateOneElement(oneComponent, oneRowData.m_arrColumnName[j], "value", oneRowData.m_arrColumnValue[j]);
                    }
                }
            }
            else
            {
                string str = selectedType + "_Parent";
                string parentUri = Parent.NamespaceURI;
                XmlElement UserData = m_CurXmlDoc.CreateElement(str, parentUri);
            }
        }

        /// <summary>
        /// Appends a child with one attribute to xmlParent and returns it, so callers can nest rows
        /// under it.
        /// </summary>
        public XmlElement CreateOneElement(XmlElement xmlParent, string strNodeName, string strAttriName, string strAttriValue)
        {
            // Only the node named by CompWizardData.m_XmlSizeGauge has its value passed through
            // the decimal conversion before it is written.
            if (CompWizardData.m_XmlSizeGauge == strNodeName)
            {
                strAttriValue = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(strAttriValue);
            }
            string strXmlNameSpace = xmlParent.NamespaceURI;
            strNodeName = strNodeName.Trim();
            // XML names cannot hold spaces, so "Part Number" is written as "Part-Number"; other
            // characters not allowed in names still make CreateElement throw.
            if (strNodeName.Contains(' '))
            {
                strNodeName = strNodeName.Replace(' ', '-');
            }
            // Taking the parent's namespace keeps the child from being written with an empty
            // namespace declaration.
            XmlElement xmlOneComponent = m_CurXmlDoc.CreateElement(strNodeName, strXmlNameSpace);
            xmlOneComponent.SetAttribute(strAttriName, strAttriValue);
            xmlParent.AppendChild(xmlOneComponent);
            return xmlOneComponent;
        }

        /// <summary>
        /// Same as CreateOneElement but without an attribute, gauge conversion or name clean-up, so
        /// strNodeName must already be a valid XML name.
        /// </summary>
        public XmlElement CreateTopElement(XmlElement xmlParent, string strNodeName)
        {
            string strXmlNameSpace = xmlParent.NamespaceURI;
            XmlElement xmlOneComponent = m_CurXmlDoc.CreateElement(strNodeName, strXmlNameSpace);
            xmlParent.AppendChild(xmlOneComponent);
            return xmlOneComponent;
        }

        /// <summary>
        /// One name/value pair from a row; the value is the child's value attribute or "".
        /// </summary>
        private class c_xmlColumnData
        {
            private string m_strCoName;
            private string m_strCoValue;

            public c_xmlColumnData()
            {
            }

            public string ColumnName
            {
                get { return m_strCoName; }
                set { m_strCoName = value; }
            }

            public string ColumnValue
            {
                get { return m_strCoValue; }
                set { m_strCoValue = value; }
            }

            /// <summary>
            /// Copies both strings from the source and always returns 0.
            /// </summary>
            public int Copy(c_xmlColumnData srcCoData)
            {
                m_strCoName = srcCoData.ColumnName;
                m_strCoValue = srcCoData.ColumnValue;
                return 0;
            }
        }

        /// <summary>
        /// Snapshot of one parsed row: its column pairs plus its zero-based position among the
        /// matching elements.
        /// </summary>
        private class c_xmlRowData
        {
            private List<c_xmlColumnData> m_xmlCoData;
            private int m_iRowIndex;

            public c_xmlRowData()
            {
                m_xmlCoData = new List<c_xmlColumnData>();
            }

            public List<c_xmlColumnData> xmlCoData
            {
                get { return m_xmlCoData; }
                set { m_xmlCoData = value; }
            }

            public int iRowIndex
            {
                get { return m_iRowIndex; }
                set { m_iRowIndex = value; }
            }

            /// <summary>
            /// Appends a copy of each source entry to any entries already here and always returns
            /// 0.
            /// </summary>
            public int CopyFrom(List<c_xmlColumnData> xmlSrcCoData)
            {
                for (int i = 0; i < xmlSrcCoData.Count; i++)
                {
                    c_xmlColumnData oneCoData = new c_xmlColumnData();
                    oneCoData.Copy(xmlSrcCoData[i]);
                    m_xmlCoData.Add(oneCoData);
                }
                return 0;
            }
        }

        /// <summary>
        /// All parsed rows, in the order GetOneRowData added them.
        /// </summary>
        private class c_xmlTableData
        {
            private List<c_xmlRowData> m_xmlRowData;

            public c_xmlTableData()
            {
                m_xmlRowData = new List<c_xmlRowData>();
            }

            public List<c_xmlRowData> xmlRowData
            {
                get { return m_xmlRowData; }
                set { m_xmlRowData = value; }
            }

            /// <summary>
            /// Appends the row at the end and always returns 0.
            /// </summary>
            public int InsertOnexmlRowData(c_xmlRowData oneNewRowData)
            {
                xmlRowData.Add(oneNewRowData);
                return 0;
            }
        }
    }
}
