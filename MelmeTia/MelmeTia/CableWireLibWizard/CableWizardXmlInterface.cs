/*
 * Moves a cable library between an XML file and the shared library tables held by CableWizardData.
 * Loading reads the whole file into one XmlDocument. It then reads cable, wire and ribbon cable
 * elements row by row into private name/value buffers, and copies those buffers into the matching
 * library tables; each cable's core elements become a child table attached to that cable's row.
 * Saving empties the same XmlDocument, rebuilds it from the shared tables under a CableLibrary
 * root, and writes it to a path. Column elements carry their value in a value attribute, and
 * columns outside a fixed set per kind are written as AdditionalProperty name/value pairs, which
 * loading turns back into columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows;
using System.Xml;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// An instance keeps the XML document and the per-kind buffers between calls, so loading and
    /// saving through one instance share the same document.
    /// </summary>
    public class CableWizardXmlInterface
    {

        /// <summary>
        /// Stores the file that LoadData reads and creates empty column buffers and row collections
        /// for cables, cores, wires and ribbon cables, which the load methods fill.
        /// </summary>
        public CableWizardXmlInterface(string strXmlFile)
        {
            m_strXmlFilePath = strXmlFile;
            m_CurXmlDoc = new XmlDocument();

            m_cableTableCoName = new List<c_xmlColumnData>();
            m_coreTableCoName = new List<c_xmlColumnData>();
            m_wireTableCoName = new List<c_xmlColumnData>();
            m_ribTableCoName = new List<c_xmlColumnData>();

            m_cableTableData = new c_xmlTableData();
            m_coreTableData = new c_xmlTableData();
            m_wireTableData = new c_xmlTableData();
            m_ribTableData = new c_xmlTableData();
        }

        /// <summary>
        /// Creates only the document; the file path, column buffers and row collections stay null.
        /// The save methods need only the document and the shared tables.
        /// </summary>
        public CableWizardXmlInterface()
        {
            m_CurXmlDoc = new XmlDocument();
        }
        #region "Load Xml Data"
        /// <summary>
        /// Returns false without touching any table when the file does not exist. All three loaders
        /// run every time because each result is stored before testing, so each kind is refreshed
        /// or cleared on its own.
        /// </summary>
        public bool LoadData()
        {
            if (!File.Exists(m_strXmlFilePath))
                return false;

            // XmlDocument.Load replaces the document's content with the file and throws when the
            // file is not well-formed XML; this method does not catch that.
            m_CurXmlDoc.Load(m_strXmlFilePath);

            bool bLoadCableResult = LoadCableData();
            bool bLoadWireResult = LoadWireData();
            bool bLoadRibbonResult = LoadRibbonCableData();
            if (bLoadCableResult && bLoadWireResult && bLoadRibbonResult)
                return true;
            else if (!bLoadCableResult && !bLoadWireResult && !bLoadRibbonResult)
            {
                // Every kind failed, which includes any file whose root is not CableLibrary, so
                // the user is warned and the load is reported as failed.
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_InvalidCableFile"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            else
            {
                // Here one or two kinds failed, never all three, so at most two labels are
                // collected. For example, with cables loaded but wires and ribbons missing, the
                // message ends with the wire and ribbon labels joined by an ampersand.
                List<string> sFailedComponent = new List<string>();
                if (!bLoadCableResult)
                    sFailedComponent.Add(RTCSResource.LoadResource("CWLB_String_CableLibrary"));
                if (!bLoadWireResult)
                    sFailedComponent.Add(RTCSResource.LoadResource("CWLB_String_WireLibrary"));
                if (!bLoadRibbonResult)
                    sFailedComponent.Add(RTCSResource.LoadResource("CWLB_String_Ribbon"));

                if (sFailedComponent.Count > 1)
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_InvalidData") + " " + sFailedComponent[0] + " & " + sFailedComponent[1] + ".", RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                else
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CLBW_String_InvalidData") + " " + sFailedComponent[0] + ".", RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);

                sFailedComponent.Clear();
                // A partial load still counts as success, so callers carry on with whatever tables
                // did load.
                return true;
            }
        }

        /// <summary>
        /// Finds every element named cable anywhere in the document, matched by qualified name, and
        /// accepts them only under a CableLibrary root. Each cable element becomes one row, in
        /// document order, and its core children become the child table for that row index.
        /// </summary>
        public bool LoadCableData()
        {
            XmlNodeList cbAssyLst = m_CurXmlDoc.GetElementsByTagName("cable");
            // On an empty or foreign library, any table whose runtime type name is CableLibTable
            // is emptied, rows and child tables both, so the wizard does not keep data from an
            // earlier file.
            if (cbAssyLst.Count <= 0 || m_CurXmlDoc.DocumentElement.Name.Equals("CableLibrary") == false)
            {
                if (CableWizardData.m_arrAllLibTable != null)
                {
                    for (int i1 = 0; i1 < CableWizardData.m_arrAllLibTable.Count; i1++)
                        if (CableWizardData.m_arrAllLibTable[i1].GetType().Name.Equals("CableLibTable"))
                        {
                            CableWizardData.m_arrAllLibTable[i1].ClearRows();
                            CableWizardData.m_arrAllLibTable[i1].ClearChilds();
                        }
                }
                return false;
            }

            // When no cable table exists yet, CreateAllTable is called and the lookup repeated.
            // Otherwise the existing table is emptied, child core tables included, before it is
            // refilled.
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.Cable);
            if (cableTable == null)
            {
                CableWizardData.CreateAllTable();
                cableTable = CableWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.Cable);
            }
            else
            {
                cableTable.ClearRows();
                cableTable.ClearChilds();
            }

            int iRowIndex = 0;
            XmlNodeList oneCableRow;
            XmlNodeList oneCableList;
            for (int i1 = 0; i1 < cbAssyLst.Count; i1++)
            {
                // Both variables hold the same child list: one feeds the cable's own columns, the
                // other the search for core elements.
                oneCableRow = cbAssyLst[i1].ChildNodes;
                oneCableList = cbAssyLst[i1].ChildNodes;

                // iRowIndex always equals i1 here, so the cable's buffered row and its core child
                // table share one index.
                GetOneRowData(iRowIndex, oneCableRow, m_cableTableCoName, m_cableTableData);
                LoadCoreData(cableTable, oneCableList, iRowIndex);
                iRowIndex++;
            }

            // Values are buffered for all cables first so that the table's columns can be built
            // from the union of names seen across every cable.
            CopyXmlTableDataToLibTable(cableTable, m_cableTableData, m_cableTableCoName);
            return true;
        }

        /// <summary>
        /// Builds a new core table from the core elements directly under one cable and attaches it
        /// to that cable's row, even when the cable has no cores. Always returns true.
        /// </summary>
        public bool LoadCoreData(LibraryTableBase cableTable, XmlNodeList nodelist, int nCableRowIndex)
        {
            LibraryTableBase coreTable = new CoreLibTable();
            // The row buffer is emptied for each cable, so only this cable's cores are copied. The
            // core column list is not emptied, so column names gathered from earlier cables carry
            // over into later core tables.
            m_coreTableData.xmlRowData.Clear();

            int iRowIndex = 0;
            for (int ii = 0; ii < nodelist.Count; ii++)
            {
                XmlNode node = nodelist[ii];
                if (node.Name.Equals("core"))
                {
                    XmlNodeList onecore = node.ChildNodes;
                    GetOneRowData(iRowIndex, onecore, m_coreTableCoName, m_coreTableData);
                    iRowIndex++;
                }
            }
            // While no core column is known yet, the new table is attached without any copy step.
            if (m_coreTableCoName.Count > 0)
                CopyXmlTableDataToLibTable(coreTable, m_coreTableData, m_coreTableCoName);

            cableTable.InsertOneChildTable(nCableRowIndex, coreTable);

            return true;
        }

        /// <summary>
        /// Follows the cable loader's pattern for wire elements, but with no child tables. A
        /// missing wire table is created alone and registered with AddOneLibTable instead of
        /// recreating all tables.
        /// </summary>
        public bool LoadWireData()
        {
            XmlNodeList WireLst = m_CurXmlDoc.GetElementsByTagName("wire");
            // On failure only the rows of a WireLibTable are cleared, since wire tables carry no
            // child tables here.
            if (WireLst.Count <= 0 || m_CurXmlDoc.DocumentElement.Name.Equals("CableLibrary") == false)
            {
                if (CableWizardData.m_arrAllLibTable != null)
                {
                    for (int i1 = 0; i1 < CableWizardData.m_arrAllLibTable.Count; i1++)
                        if (CableWizardData.m_arrAllLibTable[i1].GetType().Name.Equals("WireLibTable"))
                        {
                            CableWizardData.m_arrAllLibTable[i1].ClearRows();
                        }
                }
                return false;
            }

            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.Wire);
            if (wireTable == null)
            {
                wireTable = new WireLibTable();
                CableWizardData.AddOneLibTable(wireTable);
            }
            else
                wireTable.ClearRows();

            int iRowIndex = 0;
            XmlNodeList oneWireList;
            for (int i1 = 0; i1 < WireLst.Count; i1++)
            {
                oneWireList = WireLst[i1].ChildNodes;
                GetOneRowData(iRowIndex, oneWireList, m_wireTableCoName, m_wireTableData);
                iRowIndex++;
            }
            CopyXmlTableDataToLibTable(wireTable, m_wireTableData, m_wireTableCoName);
            return true;
        }

        /// <summary>
        /// Reads RibbonCable elements, matched case-sensitively, into the ribbon cable table in the
        /// same way as wires.
        /// </summary>
        public bool LoadRibbonCableData()
        {
            XmlNodeList RibbonableLst = m_CurXmlDoc.GetElementsByTagName("RibbonCable");
            if (RibbonableLst.Count <= 0 || m_CurXmlDoc.DocumentElement.Name.Equals("CableLibrary") == false)
            {
                if (CableWizardData.m_arrAllLibTable != null)
                {
                    for (int i1 = 0; i1 < CableWizardData.m_arrAllLibTable.Count; i1++)
                        if (CableWizardData.m_arrAllLibTable[i1].GetType().Name.Equals("RibbonCableTable"))
                        {
                            CableWizardData.m_arrAllLibTable[i1].ClearRows();
                        }
                }
                return false;
            }

            // A missing ribbon table is created and registered on its own, as for wires.
            LibraryTableBase ribbonableTable = CableWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.RibbonCable);
            if (ribbonableTable == null)
            {
                ribbonableTable = new RibbonCableTable();
                CableWizardData.AddOneLibTable(ribbonableTable);
            }
            else
                ribbonableTable.ClearRows();

            int iRowIndex = 0;
            XmlNodeList oneRibbonableList;
            for (int i1 = 0; i1 < RibbonableLst.Count; i1++)
            {
                oneRibbonableList = RibbonableLst[i1].ChildNodes;

                GetOneRowData(iRowIndex, oneRibbonableList, m_ribTableCoName, m_ribTableData);
                iRowIndex++;
            }

            CopyXmlTableDataToLibTable(ribbonableTable, m_ribTableData, m_ribTableCoName);
            return true;
        }

        /// <summary>
        /// Turns one element's children into one buffered row. The column list is shared by all
        /// rows of a kind: values are blanked first, names are kept, and new names are appended in
        /// first-seen order. For example, rows with children A, B and then A, C give columns A, B,
        /// C; the first snapshot holds A and B, the second holds A, a blank B, and C. Always
        /// returns true.
        /// </summary>
        private bool GetOneRowData(int iRowIndex, XmlNodeList oneRowList,
                                                  List<c_xmlColumnData> arrCoNameData, c_xmlTableData xmlTableData)
        {
            // Without this reset, a column missing from this element would repeat the previous
            // row's value.
            ClearOneRowData(arrCoNameData);

            for (int i1 = 0; i1 < oneRowList.Count; i1++)
            {
                XmlNode node = oneRowList[i1];
                string szNodeName = node.Name;
                // AdditionalProperty children add a named column. Core children are left to
                // LoadCoreData, and text, comment and whitespace nodes carry no column.
                if (szNodeName.Equals("AdditionalProperty"))
                    GetDataFromAdditionalPropertyNode(node, ref arrCoNameData);
                else if (szNodeName.Equals("core") || node.NodeType != XmlNodeType.Element)
                    continue;
                else
                {
                    string szNodeValue;
                    // An element without a value attribute gives an empty string rather than a
                    // skipped column. A repeated element name overwrites the earlier value in the
                    // same row.
                    GetNodeValue(node, "value", out szNodeValue);

                    c_xmlColumnData columnData = GetColumnDataByName(szNodeName, arrCoNameData);
                    if (columnData != null)
                        columnData.ColumnValue = szNodeValue;
                    else
                    {
                        columnData = new c_xmlColumnData();
                        columnData.ColumnName = szNodeName;
                        columnData.ColumnValue = szNodeValue;
                        arrCoNameData.Add(columnData);
                    }
                }
            }

            c_xmlRowData rowData = new c_xmlRowData();
            rowData.iRowIndex = iRowIndex;
            // Every column object is copied, so later resets of the shared list do not change rows
            // already stored.
            rowData.CopyFrom(arrCoNameData);
            xmlTableData.InsertOnexmlRowData(rowData);

            return true;
        }

        /// <summary>
        /// Reads the PropertyName and PropertyValue children of one AdditionalProperty element,
        /// each from its value attribute, and stores the value under that name in the shared column
        /// list. A missing child leaves its string empty; when a child is repeated, the last one
        /// wins.
        /// </summary>
        private void GetDataFromAdditionalPropertyNode(XmlNode onenode, ref List<c_xmlColumnData> arrCoNameData)
        {
            XmlNodeList ndList = onenode.ChildNodes;
            string szPropertyName, szPropertyValue;
            szPropertyName = szPropertyValue = String.Empty;
            for (int i1 = 0; i1 < ndList.Count; i1++)
            {
                XmlNode node = ndList[i1];
                string szNodeName = node.Name;
                string szNodeValue;
                GetNodeValue(node, "value", out szNodeValue);
                if (szNodeName.Equals("PropertyName"))
                    szPropertyName = szNodeValue;
                else if (szNodeName.Equals("PropertyValue"))
                    szPropertyValue = szNodeValue;
            }

            c_xmlColumnData columnData = GetColumnDataByName(szPropertyName, arrCoNameData);
            if (columnData != null)
                columnData.ColumnValue = szPropertyValue;
            else
            {
                columnData = new c_xmlColumnData();
                columnData.ColumnName = szPropertyName;
                columnData.ColumnValue = szPropertyValue;
                arrCoNameData.Add(columnData);
            }
        }

        /// <summary>
        /// Scans all attributes and keeps the last one whose name equals strAttriName exactly.
        /// Returns an empty string when none matches or the node has no attribute collection, as
        /// with text nodes.
        /// </summary>
        private void GetNodeValue(XmlNode pNode, string strAttriName, out string strAttriValue)
        {
            strAttriValue = "";
            XmlAttributeCollection attrs = pNode.Attributes;
            for (int i = 0; attrs != null && i < attrs.Count; i++)
            {
                if (attrs.Item(i).Name == strAttriName)
                {
                    strAttriValue = attrs.Item(i).Value;
                }
            }
        }

        /// <summary>
        /// Blanks values but keeps every name and its position, so the column order built so far
        /// stays fixed.
        /// </summary>
        private void ClearOneRowData(List<c_xmlColumnData> oneRowData)
        {
            for (int ii = 0; ii < oneRowData.Count; ii++)
                oneRowData[ii].ColumnValue = "";
        }

        /// <summary>
        /// Returns the first column whose name matches exactly, case included, or null when none
        /// does. Callers add a new column on null.
        /// </summary>
        private c_xmlColumnData GetColumnDataByName(string strCoName, List<c_xmlColumnData> oneRowData)
        {
            c_xmlColumnData finddata = null;
            for (int ii = 0; ii < oneRowData.Count; ii++)
            {
                if ((oneRowData[ii].ColumnName).Equals(strCoName))
                {
                    finddata = oneRowData[ii];
                    break;
                }
            }

            return finddata;
        }

        /// <summary>
        /// Rebuilds a library table from buffered rows. It clears the DataTable rows, hands the
        /// column names to the table for sorting and column setup, then inserts each row at its
        /// stored index. Returns -1 when the table or buffer is null, otherwise 0.
        /// </summary>
        private int CopyXmlTableDataToLibTable(LibraryTableBase libTable, c_xmlTableData xmlTableData,
                                               List<c_xmlColumnData> arrCoNames)
        {
            if (libTable == null || xmlTableData == null)
                return -1;

            List<string> arrColumnNames = new List<string>();
            foreach (c_xmlColumnData tmpColumn in arrCoNames)
            {
                string szColumnName = tmpColumn.ColumnName;
                arrColumnNames.Add(szColumnName);
            }

            libTable.CableLibWizardTable.Rows.Clear();
            libTable.SortColumnNamesFromXml(arrColumnNames);
            libTable.InitDataTableColumns();
            String converttype = libTable.GetSWColorXmlName();

            foreach (c_xmlRowData xmlOneRow in xmlTableData.xmlRowData)
            {
                int iRowindex = xmlOneRow.iRowIndex;
                List<object> arrDataValue = new List<object>();
                foreach (string szColumnName in arrColumnNames)
                {
                    List<c_xmlColumnData> arrcoData = xmlOneRow.xmlCoData;
                    // A row buffered before a column was first seen lacks that column, so its cell
                    // is passed as null rather than an empty string.
                    object szColumnValue = null;
                    foreach (c_xmlColumnData coData in arrcoData)
                    {
                        if (szColumnName.Equals(coData.ColumnName))
                        {
                            szColumnValue = coData.ColumnValue;
                            break;
                        }
                    }
                    // The column named by GetSWColorXmlName, compared case-sensitively, holds an
                    // integer string in the file and is turned into a brush by
                    // ConvertInt32ToBrush. Null cells are passed on unchanged.
                    if (converttype.Equals(szColumnName) && szColumnValue != null)
                    {
                        szColumnValue = MelmeTia.Utility.SWApiUtility.ConvertInt32ToBrush(szColumnValue.ToString());
                    }
                    arrDataValue.Add(szColumnValue);
                }

                // Insertion uses the index recorded at read time, the same index LoadCoreData used
                // for the cable's child table.
                libTable.InsertOneRowDataFromFile(iRowindex, arrDataValue);
            }

            return 0;
        }
        #endregion "Load Xml Data"

        #region "Save Xml Data"

        /// <summary>
        /// The document is emptied first, so a document that is already loaded or saved is
        /// written anew.
        /// </summary>
        public bool SaveToXmlData(string strFilePath)
        {
            // Any exception while building or writing ends the save with false, and the document
            // may be left partly built.
            try
            {
                XmlElement pRootNode = null;
                m_CurXmlDoc.RemoveAll();
                //creat a decalaration node 
                XmlDeclaration declareNode = m_CurXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                //append the declaration node to doc
                m_CurXmlDoc.AppendChild(declareNode);
                //creat a element node and append it..
                pRootNode = m_CurXmlDoc.CreateElement("CableLibrary", "http://www.solidworks.com/cablelibrary");
                // The root carries the library namespace. CreateOneElement gives each child its
                // parent's namespace, so every element written below stays in it.
                m_CurXmlDoc.AppendChild(pRootNode);

                List<LibraryTableBase> arrAllLibTable;
                // Tables are written in the order GetAllLibTable returns them, dispatched on
                // GetTableType. Other types are skipped, and core tables are written inside their
                // cables rather than here.
                CableWizardData.GetAllLibTable(out arrAllLibTable);
                for (int ii = 0; ii < arrAllLibTable.Count; ii++)
                {
                    switch (arrAllLibTable[ii].GetTableType())
                    {
                        case (int)MelmeTia.Utility.LibraryItemType.Cable:
                            SaveCableTableToXmlData(arrAllLibTable[ii], pRootNode);
                            break;
                        case (int)MelmeTia.Utility.LibraryItemType.Wire:
                            SaveWireTableToXmlData(arrAllLibTable[ii], pRootNode);
                            break;
                        case (int)MelmeTia.Utility.LibraryItemType.RibbonCable:
                            SaveRibbonCableTableToXmlData(arrAllLibTable[ii], pRootNode);
                            break;
                        default:
                            break;
                    }
                }

                // SaveToOldLibTable runs only after the file write returns, because a throwing
                // Save jumps to the catch.
                m_CurXmlDoc.Save(strFilePath);
                CableWizardData.SaveToOldLibTable();

            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes one cable element per DataTable row, with IDs counted from 1 and the row's core
        /// table nested inside. Returns false without writing anything when the table reports no
        /// XML column names.
        /// </summary>
        public bool SaveCableTableToXmlData(LibraryTableBase cableTable, XmlElement RootElmt)
        {
            List<string> arrColumnNames;
            cableTable.GetAllXmlColumnNames(out arrColumnNames);
            if (arrColumnNames.Count == 0)
                return false;

            DataTable cableDt = cableTable.CableLibWizardTable;
            for (int ii = 0; ii < cableDt.Rows.Count; ii++)
            {
                object[] itemarray = cableDt.Rows[ii].ItemArray;
                XmlElement xmlCable = CreateOneElement(RootElmt, "cable", "ID", (ii + 1).ToString());
                int iColumnIndex = 1;
                string tablecolorname = cableTable.GetSWColorXmlName();
                for (int jj = 0; jj < arrColumnNames.Count; jj++)
                {
                    string szColumnName = arrColumnNames[jj];
                    // DataTable column 0 is skipped: XML column jj is read from DataTable column
                    // jj + 1, so the name list must line up with the columns after the first.
                    string szCurCoValue = itemarray[jj + 1].ToString();

                    // Names in this fixed set, compared ignoring case, become elements of their
                    // own; any other column becomes an AdditionalProperty. For example, a row with
                    // two such extra columns gets AdditionalProperty IDs 1 and 2, and the next row
                    // starts again at 1.
                    if (szColumnName.Equals(CableWizardData.m_xmlCableName, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlPartNo, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlDescription, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlOuterDia, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlColour, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSWColor, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlNoOfCores, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMBR, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMass, System.StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        CreateOneAdditionalPropertyData(xmlCable, szColumnName, itemarray[jj + 1].ToString(), iColumnIndex.ToString());
                        iColumnIndex++;
                    }
                    else
                    {
                        // The colour column, matched case-sensitively, is written as the string
                        // from ConvertHexToInt32, the form the loader turns back into a brush.
                        if (tablecolorname.Equals(szColumnName))
                        {
                            szCurCoValue = MelmeTia.Utility.SWApiUtility.ConvertHexToInt32(itemarray[jj + 1].ToString());
                        }
                        CreateOneElement(xmlCable, arrColumnNames[jj], "value", szCurCoValue);
                    }
                }

                LibraryTableBase coreTable;
                // The core table is looked up by the cable's row position, matching how
                // LoadCoreData attached it.
                cableTable.GetOneChildTable(ii, out coreTable);
                if (coreTable != null)
                    SaveCoreTableToXmlData(coreTable, xmlCable);
            }

            // Marks the table as saved once its elements are in the document.
            cableTable.IsDataChanged = false;
            return true;
        }

        /// <summary>
        /// Writes each core row as a core element under the given cable element. It uses the same
        /// column split and colour conversion as cables, with its own fixed name set.
        /// </summary>
        public bool SaveCoreTableToXmlData(LibraryTableBase coreTable, XmlElement RootElmt)
        {
            List<string> arrColumnNames;
            coreTable.GetAllXmlColumnNames(out arrColumnNames);
            if (arrColumnNames.Count == 0)
                return false;

            DataTable wireDt = coreTable.CableLibWizardTable;
            String convertType = coreTable.GetSWColorXmlName();
            for (int ii = 0; ii < wireDt.Rows.Count; ii++)
            {
                object[] itemarray = wireDt.Rows[ii].ItemArray;
                // Core IDs count from 1 within each cable.
                XmlElement xmlWire = CreateOneElement(RootElmt, "core", "ID", (ii + 1).ToString());
                int iColumnIndex = 1;
                for (int jj = 0; jj < arrColumnNames.Count; jj++)
                {
                    string szColumnName = arrColumnNames[jj];
                    string szCurCoValue = itemarray[jj + 1].ToString();

                    if (szColumnName.Equals(CableWizardData.m_xmlCoreName, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlConductorSize, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlConductorOD, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlColour, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSWColor, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMBR, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSeal, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMass, System.StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        CreateOneAdditionalPropertyData(xmlWire, szColumnName, szCurCoValue, iColumnIndex.ToString());
                        iColumnIndex++;
                    }
                    else
                    {
                        if (convertType.Equals(szColumnName))
                        {
                            szCurCoValue = MelmeTia.Utility.SWApiUtility.ConvertHexToInt32(itemarray[jj + 1].ToString());
                        }
                        CreateOneElement(xmlWire, arrColumnNames[jj], "value", szCurCoValue);
                    }
                }

            }

            coreTable.IsDataChanged = false;
            return true;
        }

        /// <summary>
        /// Writes each wire row as a wire element directly under the root, using the cable scheme
        /// with the wire's fixed name set. IDs count from 1 across all wire rows.
        /// </summary>
        public bool SaveWireTableToXmlData(LibraryTableBase wireTable, XmlElement RootElmt)
        {
            List<string> arrColumnNames;
            wireTable.GetAllXmlColumnNames(out arrColumnNames);
            if (arrColumnNames.Count == 0)
                return false;

            DataTable wireDt = wireTable.CableLibWizardTable;
            String convertType = wireTable.GetSWColorXmlName();
            for (int ii = 0; ii < wireDt.Rows.Count; ii++)
            {
                object[] itemarray = wireDt.Rows[ii].ItemArray;
                XmlElement xmlWire = CreateOneElement(RootElmt, "wire", "ID", (ii + 1).ToString());
                int iColumnIndex = 1;
                for (int jj = 0; jj < arrColumnNames.Count; jj++)
                {
                    string szColumnName = arrColumnNames[jj];
                    string szCurCoValue = itemarray[jj + 1].ToString();

                    if (szColumnName.Equals(CableWizardData.m_xmlWireName, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlPartNo, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlDescription, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlWireOD, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlColour, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSWColor, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSize, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMBR, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSeal, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMass, System.StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        CreateOneAdditionalPropertyData(xmlWire, szColumnName, szCurCoValue, iColumnIndex.ToString());
                        iColumnIndex++;
                    }
                    else
                    {
                        if (convertType.Equals(szColumnName))
                        {
                            szCurCoValue = MelmeTia.Utility.SWApiUtility.ConvertHexToInt32(itemarray[jj + 1].ToString());
                        }
                        CreateOneElement(xmlWire, arrColumnNames[jj], "value", szCurCoValue);
                    }
                }

            }

            wireTable.IsDataChanged = false;
            return true;
        }

        /// <summary>
        /// Writes each ribbon cable row as a RibbonCable element under the root, using the same
        /// scheme with the ribbon's fixed name set.
        /// </summary>
        public bool SaveRibbonCableTableToXmlData(LibraryTableBase ribboncableTable, XmlElement RootElmt)
        {
            List<string> arrColumnNames;
            ribboncableTable.GetAllXmlColumnNames(out arrColumnNames);
            if (arrColumnNames.Count == 0)
                return false;

            String convertType = ribboncableTable.GetSWColorXmlName();
            DataTable RibbonableDt = ribboncableTable.CableLibWizardTable;
            for (int ii = 0; ii < RibbonableDt.Rows.Count; ii++)
            {
                object[] itemarray = RibbonableDt.Rows[ii].ItemArray;
                XmlElement xmlRibbonable = CreateOneElement(RootElmt, "RibbonCable", "ID", (ii + 1).ToString());
                int iColumnIndex = 1;
                for (int jj = 0; jj < arrColumnNames.Count; jj++)
                {
                    string szColumnName = arrColumnNames[jj];
                    string szCurCoValue = itemarray[jj + 1].ToString();

                    if (szColumnName.Equals(CableWizardData.m_xmlCableName, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                         szColumnName.Equals(CableWizardData.m_xmlPartNo, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlDescription, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlThickness, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlWidth, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlColour, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlSWColor, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlNoOfConductors, System.StringComparison.InvariantCultureIgnoreCase) == false &&
                        szColumnName.Equals(CableWizardData.m_xmlMBR, System.StringComparison.InvariantCultureIgnoreCase) == false)
                    {
                        CreateOneAdditionalPropertyData(xmlRibbonable, szColumnName, szCurCoValue, iColumnIndex.ToString());
                        iColumnIndex++;
                    }
                    else
                    {
                        if (convertType.Equals(szColumnName))
                        {
                            szCurCoValue = MelmeTia.Utility.SWApiUtility.ConvertHexToInt32(itemarray[jj + 1].ToString());
                        }
                        CreateOneElement(xmlRibbonable, arrColumnNames[jj], "value", szCurCoValue);
                    }
                }

            }

            ribboncableTable.IsDataChanged = false;
            return true;
        }

        /// <summary>
        /// Creates a child element in the parent's namespace with one attribute, normalising some
        /// values first. The checks compare strNodeName exactly, so an AdditionalProperty's value
        /// is matched under the element name PropertyValue, not under the property's own name.
        /// </summary>
        public XmlElement CreateOneElement(XmlElement xmlParent, string strNodeName, string strAttriName, string strAttriValue)
        {
            if (CableWizardData.m_xmlThickness == strNodeName || CableWizardData.m_xmlWidth == strNodeName ||
               CableWizardData.m_xmlConductorSize == strNodeName || CableWizardData.m_xmlSize == strNodeName)
            {
                // Plain decimal columns go through
                // convertDecimalValueToEnglishLanguageDecimalValue; the next group uses the
                // variant that handles units.
                strAttriValue = MelmeTia.Utility.FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(strAttriValue);
            }
            if (CableWizardData.m_xmlOuterDia == strNodeName || CableWizardData.m_xmlMBR == strNodeName ||
                CableWizardData.m_xmlWireOD == strNodeName || CableWizardData.m_xmlConductorOD == strNodeName)
            {
                strAttriValue = MelmeTia.Utility.FileApiUtility.convertDecimalValueWithUNITSToEnglishLanguageDecimalValue(strAttriValue);
            }
            if (CableWizardData.m_xmlMass == strNodeName)
            {
                String oldStringMass = strAttriValue;
                // An empty result is replaced by the original text, so the conversion alone cannot
                // blank a mass value.
                MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(strAttriValue, out strAttriValue, true);
                if (strAttriValue.Equals(""))
                {
                    strAttriValue = oldStringMass;
                }
            }
            string namespaceURI = xmlParent.NamespaceURI;
            // Taking the parent's namespace keeps children in the root's namespace, so they carry
            // no empty xmlns declaration and loading finds them by their plain names.
            XmlElement curElement = m_CurXmlDoc.CreateElement(strNodeName, namespaceURI);
            curElement.SetAttribute(strAttriName, strAttriValue);

            xmlParent.AppendChild(curElement);
            return curElement;
        }
        /// <summary>
        /// Writes an AdditionalProperty element with the given ID holding PropertyName and
        /// PropertyValue children, each in a value attribute, which is the layout
        /// GetDataFromAdditionalPropertyNode reads. Always returns true.
        /// </summary>
        public bool CreateOneAdditionalPropertyData(XmlElement xmlParent, string strNodeName, string strNodeValue, string columnId)
        {
            XmlElement AdditionPropertyNode = CreateOneElement(xmlParent, "AdditionalProperty", "ID", columnId);
            CreateOneElement(AdditionPropertyNode, "PropertyName", "value", strNodeName);
            CreateOneElement(AdditionPropertyNode, "PropertyValue", "value", strNodeValue);
            return true;
        }
        #endregion "Save Xml Data"

        #region XML breakout class
        /// <summary>
        /// Holds two string lists, both created empty by the constructor.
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
        #endregion

        #region 'Private Variables'
        /// <summary>
        /// The file read by LoadData; only the constructor that takes a path sets it.
        /// </summary>
        private string m_strXmlFilePath;
        /// <summary>
        /// Shared by loading and saving. SaveToXmlData clears it, so after a save it no longer
        /// holds the loaded file.
        /// </summary>
        private XmlDocument m_CurXmlDoc;

        /// <summary>
        /// Per-kind column buffers: the names of every column seen so far in first-seen order, with
        /// values holding only the row being read.
        /// </summary>
        private List<c_xmlColumnData> m_cableTableCoName;
        private List<c_xmlColumnData> m_coreTableCoName;
        private List<c_xmlColumnData> m_wireTableCoName;
        private List<c_xmlColumnData> m_ribTableCoName;

        /// <summary>
        /// Per-kind collections of row snapshots waiting to be copied into library tables.
        /// LoadCoreData empties the core collection once per cable.
        /// </summary>
        private c_xmlTableData m_cableTableData;
        private c_xmlTableData m_coreTableData;
        private c_xmlTableData m_wireTableData;
        private c_xmlTableData m_ribTableData;

        /// <summary>
        /// A single column name and value. Copy takes both strings from another instance and
        /// returns 0.
        /// </summary>
        private class c_xmlColumnData
        {
            #region 'Private Variables'
            private string m_strCoName;
            private string m_strCoValue;
            #endregion

            public c_xmlColumnData()
            {
            }

            #region 'Public Properties'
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

            public int Copy(c_xmlColumnData srcCoData)
            {
                m_strCoName = srcCoData.ColumnName;
                m_strCoValue = srcCoData.ColumnValue;

                return 0;
            }
            #endregion
        }

        /// <summary>
        /// One buffered row: its own copies of the column objects and the row index to insert at.
        /// </summary>
        private class c_xmlRowData
        {
            #region 'Private Variables'
            private List<c_xmlColumnData> m_xmlCoData;
            private int m_iRowIndex;
            #endregion

            public c_xmlRowData()
            {
                m_xmlCoData = new List<c_xmlColumnData>();
            }

            public List<c_xmlColumnData> xmlCoData
            {
                get
                {
                    return m_xmlCoData;
                }
                set
                {
                    m_xmlCoData = value;
                }
            }

            public int iRowIndex
            {
                get
                {
                    return m_iRowIndex;
                }
                set
                {
                    m_iRowIndex = value;
                }
            }

            /// <summary>
            /// Appends a copy of each source column to this row without clearing what is already
            /// there. Returns 0.
            /// </summary>
            public int CopyFrom(List<c_xmlColumnData> xmlSrcCoData)
            {
                for (int ii = 0; ii < xmlSrcCoData.Count; ii++)
                {
                    c_xmlColumnData coData = new c_xmlColumnData();
                    coData.Copy(xmlSrcCoData[ii]);
                    m_xmlCoData.Add(coData);
                }

                return 0;
            }
        }

        /// <summary>
        /// An ordered list of buffered rows for one kind. InsertOnexmlRowData appends and returns
        /// 0.
        /// </summary>
        private class c_xmlTableData
        {
            #region 'Private Variables'
            private List<c_xmlRowData> m_xmlRowData;
            #endregion

            public c_xmlTableData()
            {
                m_xmlRowData = new List<c_xmlRowData>();
            }

            public List<c_xmlRowData> xmlRowData
            {
                get
                {
                    return m_xmlRowData;
                }
                set
                {
                    m_xmlRowData = value;
                }
            }

            public int InsertOnexmlRowData(c_xmlRowData oneNewRowData)
            {
                xmlRowData.Add(oneNewRowData);

                return 0;
            }

        }

        #endregion
    }
}
