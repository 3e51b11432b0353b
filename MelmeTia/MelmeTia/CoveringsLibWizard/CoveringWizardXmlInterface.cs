/*
 * Converts a covering library between XML files and the wizard's library tables, in both
 * directions. Loading reads each "covering" element's children into column-name/value pairs and
 * buffers them as rows in memory. It then copies those rows into a piping or electric library
 * table; for piping, each row's "materialProperty" children also become a child material table.
 * Saving rebuilds the XML document from the first library table of the requested type. Merging
 * appends the electric coverings to the piping file and then reloads the result as piping data.
 * The shared XmlDocument and the column lists are reused across calls, so each load clears them
 * before filling them again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;

namespace MelmeTia.CoveringsLibWizard
{
    class CoveringWizardXmlInterface
    {
        /// <summary>
        /// Holds two lists of strings, created empty by the constructor.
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
        /// Holds one name/value pair. The same type serves both as a column definition, where the
        /// value is ignored or blank, and as one cell of a buffered row.
        /// </summary>
        private class c_xmlColumnData
        {
            string m_strCoName;
            string m_strCoValue;
            public c_xmlColumnData()
            {

            }
            public string ColumnName
            {
                get
                {
                    return m_strCoName;
                }
                set
                {
                    m_strCoName = value;
                }
            }
            public string ColumnValue
            {
                get
                {
                    return m_strCoValue;
                }
                set
                {
                    m_strCoValue = value;
                }
            }
            /// <summary>
            /// Overwrites both strings with those of the source. It always returns 0.
            /// </summary>
            public int Copy(c_xmlColumnData srcCoData)
            {
                m_strCoName = srcCoData.ColumnName;
                m_strCoValue = srcCoData.ColumnValue;

                return 0;
            }
        }
        /// <summary>
        /// Holds one buffered XML row: an independent list of cells plus the row index the loader
        /// assigned to it.
        /// </summary>
        private class c_xmlRowData
        {
            List<c_xmlColumnData> m_xmlCoData;
            int m_iRowIndex;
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
            /// Appends a fresh copy of each source cell rather than the source objects. The loader
            /// reuses the source list for every row and blanks it first, so storing the source
            /// objects would make all rows show the last row's values.
            /// </summary>
            public int CopyFrom(List<c_xmlColumnData> xmlSrcCoData)
            {
                for (int i = 0; i < xmlSrcCoData.Count; i++)
                {
                    c_xmlColumnData tmpCoData = new c_xmlColumnData();
                    tmpCoData.Copy(xmlSrcCoData[i]);
                    m_xmlCoData.Add(tmpCoData);
                }
                return 0;
            }
            /// <summary>
            /// Linear, case-sensitive search. It returns the first cell whose name matches, or null
            /// if none does.
            /// </summary>
            public c_xmlColumnData GetColumnDataByName(string strCoName)
            {
                c_xmlColumnData tmpColumnData = null;
                for (int i = 0; i < m_xmlCoData.Count; i++)
                {
                    if (m_xmlCoData[i].ColumnName.Equals(strCoName))
                    {
                        tmpColumnData = m_xmlCoData[i];
                        break;
                    }
                }
                return tmpColumnData;
            }
        }
        /// <summary>
        /// Holds the buffered rows of one XML table in insertion order.
        /// </summary>
        private class c_xmlTableData
        {
            List<c_xmlRowData> m_xmlRowData;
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
                this.xmlRowData.Add(oneNewRowData);
                return 0;
            }
            /// <summary>
            /// Matches on the stored iRowIndex, not on position in the list. It returns null when
            /// no row has that index.
            /// </summary>
            public c_xmlRowData GetRowDataByRowIndex(int iRowIndex)
            {
                c_xmlRowData tmpRowData = null;
                for (int i = 0; i < m_xmlRowData.Count; i++)
                {
                    if (m_xmlRowData[i].iRowIndex == iRowIndex)
                    {
                        tmpRowData = m_xmlRowData[i];
                        break;
                    }
                }
                return tmpRowData;
            }
        }

        /// <summary>
        /// Stores the file path that the two Load...XmlData methods read. It also creates empty
        /// buffers so the loaders never see null lists.
        /// </summary>
        public CoveringWizardXmlInterface(string strXmlFile)
        {
            m_strXmlFilePath = strXmlFile;
            m_CurXmlDoc = new XmlDocument();
            m_coverTableCoName = new List<c_xmlColumnData>();
            m_materTableCoName = new List<c_xmlColumnData>();
            m_coverTableData = new c_xmlTableData();
            m_materTableData = new c_xmlTableData();
        }
        /// <summary>
        /// Leaves the path null. File.Exists(null) returns false, so the Load...XmlData methods
        /// return false until a path is set. MergeCoveringXmlFile and SaveToXmlData take their own
        /// paths, so they still work.
        /// </summary>
        public CoveringWizardXmlInterface()
        {
            m_CurXmlDoc = new XmlDocument();
            m_coverTableCoName = new List<c_xmlColumnData>();
            m_materTableCoName = new List<c_xmlColumnData>();
            m_coverTableData = new c_xmlTableData();
            m_materTableData = new c_xmlTableData();
        }

        /// <summary>
        /// Returns false only when the file is missing. It returns true even if the document holds
        /// no "covering" element, because the inner loader's result is not checked.
        /// XmlDocument.Load throws on malformed XML, and that exception reaches the caller.
        /// </summary>
        public bool LoadPipingCoveringXmlData()
        {
            if(!File.Exists(m_strXmlFilePath))
                return false;
            m_CurXmlDoc.Load(this.m_strXmlFilePath);
            LoadPipingCoveringsData();
            return true;
        }

        /// <summary>
        /// Same contract as the piping loader. It fills the electric covering table instead.
        /// </summary>
        public bool LoadElecCoveringXmlData()
        {
            if (!File.Exists(m_strXmlFilePath))
                return false;
            m_CurXmlDoc.Load(this.m_strXmlFilePath);
            LoadElecCoveringsData();
            return true;
        }

        /// <summary>
        /// Uses a separate XmlDocument, so the loaded state is left untouched. It returns true when
        /// at least one "materialProperty" element exists anywhere in the file. Load errors are not
        /// caught here.
        /// </summary>
        public bool IsLoadPipingCoveringXml(string strXmlFilePathName)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(strXmlFilePathName);
            if (xmlDoc.GetElementsByTagName("materialProperty").Count <= 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        private string m_strXmlFilePath;
        private XmlDocument m_CurXmlDoc;
        /// <summary>
        /// Serves both as the ordered list of covering columns and as the scratch row that
        /// GetOneRowData blanks and refills for each covering.
        /// </summary>
        private List<c_xmlColumnData> m_coverTableCoName;
        /// <summary>
        /// Same double role for material columns. It is regenerated only when the document contains
        /// "materialProperty" elements.
        /// </summary>
        private List<c_xmlColumnData> m_materTableCoName;
        /// <summary>
        /// Buffered rows. They are cleared at the start of each load before being refilled.
        /// </summary>
        private c_xmlTableData m_coverTableData;
        private c_xmlTableData m_materTableData;

        #region XmlToLibTableData
        /// <summary>
        /// Unlike the piping loader, this seeds the columns from the table's own XML column names,
        /// not from the file. Child nodes the table does not list are appended as extra columns by
        /// GetOneRowData.
        /// </summary>
        private bool LoadElecCoveringsData()
        {
            XmlNodeList nodelist;
            nodelist = m_CurXmlDoc.GetElementsByTagName("covering");
            if (nodelist.Count <= 0)
            {
                return false;
            }

            // When the table does not exist yet, all tables are created and the lookup repeated.
            // An existing table only has its rows cleared.
            LibraryTableBases elecCoverTable = CoveringsWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.ElectricCovering);
            if (elecCoverTable == null)
            {
                CoveringsWizardData.CreateAllTable();
                elecCoverTable = CoveringsWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.ElectricCovering);
            }
            else 
                elecCoverTable.ClearRows();

            List<string> arrXmlColumnNames;
            elecCoverTable.GetAllXmlColumnNames(out arrXmlColumnNames);
            this.m_coverTableCoName.Clear();
            this.m_coverTableData.xmlRowData.Clear();

            for (int i = 0; i < arrXmlColumnNames.Count; i++)
            {
                c_xmlColumnData columnData = new c_xmlColumnData();
                columnData.ColumnName = arrXmlColumnNames[i];
                columnData.ColumnValue = "";
                // Each seeded column starts with a blank value, so a covering lacking that child
                // yields "".
                m_coverTableCoName.Insert(i, columnData);
            }

            int rowIndex = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode oneRowElmt = nodelist[i];
                XmlNodeList oneRowRecordList = oneRowElmt.ChildNodes;
                string strID = "";
                // A covering without an ID attribute makes GetNamedItem return null, so reading
                // Value throws. The empty catch keeps strID as "".
                try
                {
                    strID = oneRowElmt.Attributes.GetNamedItem("ID").Value;
                }
                catch
                {

                }
                // Buffers a snapshot of this covering. Its row index is rowIndex, which counts the
                // "covering" elements from 0 in document order.
                GetOneRowData(rowIndex, oneRowRecordList, this.m_coverTableCoName, this.m_coverTableData);

                // The ID comes from the attribute, not from a child node, so it is written into
                // the snapshot's ID column afterwards. If no column carries the ID name, the ID is
                // dropped.
                c_xmlRowData xmlRowData = m_coverTableData.GetRowDataByRowIndex(rowIndex);
                if (xmlRowData != null)
                {
                    c_xmlColumnData xmlColumnData = xmlRowData.GetColumnDataByName(CoveringsWizardData.m_XmlCoveringID);
                    if (xmlColumnData != null)
                        xmlColumnData.ColumnValue = strID;
                }

                rowIndex++;
            }
            
            // Rows are copied in the order they were buffered, using the column list as it stands
            // after all rows were read.
            CopyXmlTableDataToLibTable(elecCoverTable, this.m_coverTableData, this.m_coverTableCoName);
            return true;
        }
        /// <summary>
        /// Derives the covering columns from the file. That is the union of child element names
        /// over all "covering" elements, excluding "materialProperty", with the ID column put
        /// first. The material columns are derived from all "materialProperty" elements in the
        /// document.
        /// </summary>
        private bool LoadPipingCoveringsData()
        {
            XmlNodeList nodelist;
            nodelist = m_CurXmlDoc.GetElementsByTagName("covering");
            if (nodelist.Count <= 0)
            {
                return false;
            }
            //first get column names
            int retCode;
            bool bContainMychildNode = true;
            // Example: covering 1 has children A, B and materialProperty, and covering 2 has B and
            // C. The resulting column list is A, B, C.
            retCode = GenerateColumnDatas(nodelist, "materialProperty", ref m_coverTableCoName);

            XmlNodeList materPropList;
            materPropList = m_CurXmlDoc.GetElementsByTagName("materialProperty");
            if (materPropList.Count <= 0)
            {
                bContainMychildNode = false;
            }
            // Skipped when the file has no material elements. In that case m_materTableCoName
            // keeps whatever an earlier load left in it, and LoadMaterData is never called.
            if (bContainMychildNode)
                retCode = GenerateColumnDatas(materPropList, null, ref m_materTableCoName);

            LibraryTableBases pipingCoverTable = CoveringsWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.Covering);
            if (pipingCoverTable == null)
            {
                CoveringsWizardData.CreateAllTable();
                pipingCoverTable = CoveringsWizardData.GetLibTableByType((int)MelmeTia.Utility.LibraryItemType.Covering);
            }
            else
            {
                // Rows and child material tables are both cleared. Stale children would otherwise
                // stay attached to row indexes that new rows reuse.
                pipingCoverTable.ClearRows();
                pipingCoverTable.ClearChilds();
            }
            int rowIndex = 0;
            c_xmlColumnData columnData = new c_xmlColumnData();
            columnData.ColumnName = (CoveringsWizardData.m_XmlCoveringID);
            columnData.ColumnValue = "";
            // The ID column is inserted after the file-derived columns were generated, so it
            // always sits at position 0 of the covering columns.
            m_coverTableCoName.Insert(0, columnData);
            this.m_coverTableData.xmlRowData.Clear();
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode oneRowElmt = nodelist[i];
                XmlNodeList oneRowRecordList = oneRowElmt.ChildNodes;
                string strID = "";
                try
                {
                    strID = oneRowElmt.Attributes.GetNamedItem("ID").Value;
                }
                catch
                {

                }
                GetOneRowData(rowIndex, oneRowRecordList, m_coverTableCoName, this.m_coverTableData);

                c_xmlRowData xmlRowData = m_coverTableData.GetRowDataByRowIndex(rowIndex);
                if (xmlRowData != null)
                {
                    c_xmlColumnData xmlColumnData = xmlRowData.GetColumnDataByName(CoveringsWizardData.m_XmlCoveringID);
                    if (xmlColumnData != null)
                        xmlColumnData.ColumnValue = strID;
                }
                // The material table is attached under the same rowIndex as the covering row,
                // which lets the save side pair them again by row position.
                if (bContainMychildNode)
                    LoadMaterData(pipingCoverTable, oneRowRecordList, rowIndex);

                rowIndex++;
            }

            CopyXmlTableDataToLibTable(pipingCoverTable, this.m_coverTableData, this.m_coverTableCoName);
            return true;
        }
        /// <summary>
        /// Builds one material table for a single covering. It takes the covering's direct
        /// "materialProperty" children, each of which becomes one row numbered from 0.
        /// </summary>
        private bool LoadMaterData(LibraryTableBases coverTable, XmlNodeList nodelist, int nCoverRowIndex)
        {
            // A new table is created on each call. Only the buffered material rows are shared
            // state, and they are cleared so one covering's materials do not carry into the next.
            LibraryTableBases materTable = new MaterialLibTable();
            this.m_materTableData.xmlRowData.Clear();
            int rindex = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode nd = nodelist[i];
                if (nd.Name.Equals("materialProperty"))
                {
                    XmlNodeList oneRowList = nd.ChildNodes;
                    GetOneRowData(rindex, oneRowList, this.m_materTableCoName, this.m_materTableData);
                    rindex++;
                }
            }
            // The material columns are the union over the whole document, so every covering's
            // material table gets the same columns. With no material columns at all, one empty row
            // is inserted instead.
            if (this.m_materTableCoName.Count > 0)
                CopyXmlTableDataToLibTable(materTable, this.m_materTableData, this.m_materTableCoName);
            else
                materTable.InsertOneEmptyRow();

            coverTable.InsertOneChildTable(nCoverRowIndex, materTable);
            return true;
        }
        /// <summary>
        /// Turns one element's children into a row. Each child's name is the column and its "value"
        /// attribute is the cell. The filled column list is then snapshotted into xmlTableData
        /// under iRowIndex.
        /// </summary>
        private bool GetOneRowData(int iRowIndex, XmlNodeList oneRowList, List<c_xmlColumnData> arrCoNameData, c_xmlTableData xmlTableData)
        {
            // Blanks the shared row buffer first, so a column missing from this element reads ""
            // instead of the previous element's value.
            this.ClearOneRowData(arrCoNameData);
            for (int i = 0; i < oneRowList.Count; i++)
            {
                XmlNode nd = oneRowList[i];
                string strName = nd.Name;
                // Material children are handled by LoadMaterData, not as covering cells.
                if (strName.Equals("materialProperty"))
                    continue;
                string strColumnValue;
                GetNodeValue(nd, "value", out strColumnValue);

                // A name not yet known is appended to the shared column list. Later rows then
                // include it, while rows buffered earlier lack it and read "" when copied into the
                // table.
                c_xmlColumnData colData = GetColumnDataByName(strName, arrCoNameData);
                if (colData != null)
                    colData.ColumnValue = strColumnValue;
                else
                {
                    colData = new c_xmlColumnData();
                    colData.ColumnName = strName;
                    colData.ColumnValue = strColumnValue;
                    arrCoNameData.Add(colData);
                }
            }
            c_xmlRowData rowdata = new c_xmlRowData();
            rowdata.iRowIndex = iRowIndex;
            // The snapshot copies the cells, so later blanking of arrCoNameData does not change
            // this row.
            rowdata.CopyFrom(arrCoNameData);
            xmlTableData.InsertOnexmlRowData(rowdata);
            return true;
        }
        #endregion
        #region CommonXmlProcess
        //for "covering" and "materialProperty" node is similar
        private void GetNodeValue(XmlNode pNode, string strAttriName, out string strAttriValue)
        {
            // Returns "" when the node has no attribute of that name.
            strAttriValue = "";
            XmlAttributeCollection atributesall;//管理节点的所有属性
            atributesall = pNode.Attributes;//获取节点的属性方法
            for (int i = 0; i < atributesall.Count; i++)
            {
                // The loop does not break, so with several matches the last one wins.
                if (atributesall.Item(i).Name == strAttriName)
                {
                    strAttriValue = atributesall.Item(i).Value;
                }
            }
        }
        //lib table column data
        private void ClearOneRowData(List<c_xmlColumnData> oneRowData)
        {
            // Only values are reset. Names and order are kept, because the list also serves as the
            // column definition.
            for (int i = 0; i < oneRowData.Count; i++)
            {
                oneRowData[i].ColumnValue = "";
            }
        }
        /// <summary>
        /// Case-sensitive, first match wins, and null when absent. GenerateColumnDatas and
        /// GetOneRowData rely on null to decide whether to append a new column.
        /// </summary>
        private c_xmlColumnData GetColumnDataByName(string strCoName, List<c_xmlColumnData> oneRowData)
        {
            c_xmlColumnData returnData = null;
            for (int i = 0; i < oneRowData.Count; i++)
            {
                if (oneRowData[i].ColumnName.Equals(strCoName))
                {
                    returnData = oneRowData[i];
                    break;
                }
            }
            return returnData;
        }
        /// <summary>
        /// Rebuilds the library table's rows from buffered XML rows. It returns -1 if the table or
        /// row buffer is null, and 0 otherwise.
        /// </summary>
        private int CopyXmlTableDataToLibTable(LibraryTableBases libTable,c_xmlTableData xmlTableData,List<c_xmlColumnData> arrCoNames)
        {
            if (libTable == null || xmlTableData == null)
                return -1;
            List<string> arrCoNamesString = new List<string>();
            foreach (c_xmlColumnData colData in arrCoNames)
            {
                string strColName = colData.ColumnName;
                arrCoNamesString.Add(strColName);
            }
            // Existing rows go before the columns are reinitialized. The column names from the XML
            // are handed to the table before its DataTable columns are set up.
            libTable.CovLibWizardTable.Rows.Clear();
            libTable.SortColumnNamesFromXml(arrCoNamesString);
            libTable.InitDataTableColumns();

            // Names of the plain color column and of the SW color column in this table. They drive
            // the color fallback below.
            string strReadColorColumnName = libTable.GetColorXmlName();
            string strReadSWColorColumnName = libTable.GetSWColorXmlName();
            foreach (c_xmlRowData rowData in xmlTableData.xmlRowData)
            {
                int rowIndex = rowData.iRowIndex;
                List<object> rowValues = new List<object>();
                foreach (string strColName in arrCoNamesString)
                {
                    List<c_xmlColumnData> one_c_xmlColumnData = rowData.xmlCoData;
                    // A column absent from a row stays "", which happens when a name was appended
                    // after that row was buffered.
                    object curValue = "";
                    string curReadColorValue = "";
                    foreach (c_xmlColumnData col_c_xmlcol in one_c_xmlColumnData)
                    {
                        if (strColName.Equals(col_c_xmlcol.ColumnName))
                        {
                            curValue = col_c_xmlcol.ColumnValue;
                            break;
                        }
                    }

                    // A non-empty SW color value is converted to a brush directly. Only when it is
                    // blank does the plain color column supply a value.
                    if (strReadSWColorColumnName.Equals(strColName))
                    {
                        if (curValue != null && !curValue.ToString().Trim().Equals(""))
                        {
                            curValue = MelmeTia.Utility.SWApiUtility.ConvertInt32ToBrush(curValue.ToString());
                        }
                        else
                        {
                            foreach (c_xmlColumnData col_c_xmlcol in one_c_xmlColumnData)
                            {
                                if (strReadColorColumnName.Equals(col_c_xmlcol.ColumnName))
                                {
                                    curReadColorValue = col_c_xmlcol.ColumnValue;
                                    break;
                                }
                            }
                            if (curReadColorValue != null && !curReadColorValue.ToString().Trim().Equals(""))
                            {
                                // Accepts a three-letter code or its localized resource name,
                                // compared case-insensitively. Each recognized name is replaced by
                                // the fixed integer text the code pairs with it. Example: color
                                // "red" with an empty SW color matches "RED", becomes "255", and
                                // is converted to a brush.
                                if (curReadColorValue.Equals("BLK", System.StringComparison.InvariantCultureIgnoreCase)
                                    || curReadColorValue.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_String_Black"), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curReadColorValue = System.Convert.ToString(0);
                                }
                                else if (curReadColorValue.Equals("YEL", System.StringComparison.InvariantCultureIgnoreCase)
                                   || curReadColorValue.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_String_Yellow"), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curReadColorValue = System.Convert.ToString(65535);
                                }
                                else if (curReadColorValue.Equals("RED", System.StringComparison.InvariantCultureIgnoreCase)
                                   || curReadColorValue.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_Red"), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curReadColorValue = System.Convert.ToString(255);
                                }
                                else if (curReadColorValue.Equals("GRN", System.StringComparison.InvariantCultureIgnoreCase)
                                   || curReadColorValue.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_Green"), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curReadColorValue = System.Convert.ToString(65280);
                                }
                                else if (curReadColorValue.Equals("BLU", System.StringComparison.InvariantCultureIgnoreCase) 
                                    || curReadColorValue.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_String_Blue"), System.StringComparison.InvariantCultureIgnoreCase))
                                {
                                    curReadColorValue = System.Convert.ToString(16711680);
                                }
                                else
                                {
                                    // An unrecognized color name yields "", so the cell keeps its
                                    // default value "".
                                    curReadColorValue = "";
                                }
                                if (!curReadColorValue.ToString().Trim().Equals(""))
                                {
                                    curValue = MelmeTia.Utility.SWApiUtility.ConvertInt32ToBrush(curReadColorValue);
                                }
                            }
                        }
                    }
                    rowValues.Add(curValue);
                }
                // Values follow the order of arrCoNames, and the row is inserted under the index
                // the loader gave it.
                libTable.InsertOneRowDataFromFile(rowIndex, rowValues);

            }
            return 0;
        }
        /// <summary>
        /// Collects distinct child element names in first-seen order across all nodes, skipping
        /// strExcludeNode when it is non-null. Any earlier contents of arrCoNames are discarded.
        /// </summary>
        private int GenerateColumnDatas(XmlNodeList nodelist, string strExcludeNode, ref List<c_xmlColumnData> arrCoNames)
        {
            arrCoNames.Clear();
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNodeList childList = nodelist[i].ChildNodes;
                for (int ci = 0; ci < childList.Count; ci++)
                {
                    string strName = childList[ci].Name;
                    if (strExcludeNode != null && strName.Equals(strExcludeNode))
                        continue;
                    c_xmlColumnData colData = GetColumnDataByName(strName, arrCoNames);
                    if (colData == null)
                    {
                        colData = new c_xmlColumnData();
                        colData.ColumnName = strName;
                        arrCoNames.Add(colData);
                    }
                }
            }
            return 0;
        }
        #endregion
        #region ExportLibTableDataToXml
        /// <summary>
        /// Returns 0 or -1 only. Any exception, such as a missing file, malformed XML, or an
        /// electric child without a "value" attribute, makes it return -1. When neither file
        /// exists, nothing is loaded into m_CurXmlDoc before the reload runs.
        /// </summary>
        public int MergeCoveringXmlFile(string strPipeCove, string strElecCove)
        {
            int retStatus = 0;
            try
            {
                bool bPipeExists = File.Exists(strPipeCove);
                bool bElecExists = File.Exists(strElecCove);
                // With only one file present, that file is loaded as is and then read as piping
                // data.
                if (bPipeExists && !bElecExists)
                {
                    m_CurXmlDoc.Load(strPipeCove);
                }
                else if (!bPipeExists && bElecExists)
                {
                    m_CurXmlDoc.Load(strElecCove);
                }
                else if (bPipeExists && bElecExists)
                {
                    // The piping file is the base. Each electric covering is appended under its
                    // root as a new "covering" with the same ID.
                    m_CurXmlDoc.Load(strPipeCove);
                    XmlElement rootElement = m_CurXmlDoc.DocumentElement;
                    //load elec to xml
                    XmlDocument xmlDocElec = new XmlDocument();
                    xmlDocElec.Load(strElecCove);

                    XmlNodeList elecXmlNodeList = xmlDocElec.GetElementsByTagName("covering");
                    for (int ei = 0; ei < elecXmlNodeList.Count; ei++)
                    {
                        XmlNode elecXmlNode = elecXmlNodeList[ei];
                        // A covering without an ID attribute throws here, which ends the whole
                        // merge with -1.
                        string strID = elecXmlNode.Attributes.GetNamedItem("ID").Value;

                        XmlElement covElement = CreateOneElement(rootElement, "covering", "ID", strID);
                        // Every merged covering gets one "materialProperty" element, even when all
                        // of its children turn out to be covering columns.
                        XmlElement materElement = CreateOneElement(covElement, "materialProperty", null, null);

                        XmlNodeList materNodeList = elecXmlNode.ChildNodes;
                        for (int mni = 0; mni < materNodeList.Count; mni++)
                        {
                            XmlNode materNode = materNodeList[mni];
                            string strNodeName = materNode.Name;
                            string strNodeValue = materNode.Attributes.GetNamedItem("value").Value;
                            // Children whose names match the covering column list stay on the
                            // covering. All others move into the "materialProperty" element.
                            // Values pass through CreateOneElement, so unit and decimal
                            // normalization applies to them.
                            if (IsCoveringNode(strNodeName))
                            {
                                CreateOneElement(covElement, strNodeName, "value", strNodeValue);
                            }
                            else
                            {
                                CreateOneElement(materElement, strNodeName, "value", strNodeValue);
                            }
                        }
                    }
                }
                // The merged document is read back as piping data. Its true/false result is not
                // used, so the method returns 0 even when no covering was found.
                LoadPipingCoveringsData();
            }
            catch
            {
                return -1;
            }
            return retStatus;
        }
        /// <summary>
        /// Writes only the first library table whose type equals iCurSaveType, then saves the file
        /// and calls SaveToOldLibTable. If no table matches, the file holds just the declaration
        /// and the root element. Any exception returns false.
        /// </summary>
        public bool SaveToXmlData(string strFilePath, int iCurSaveType)
        {
            try
            {
                XmlElement rootRlmt = null;
                // The document is emptied first, so a document already loaded is written anew.
                m_CurXmlDoc.RemoveAll();
                XmlDeclaration dec = m_CurXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_CurXmlDoc.AppendChild(dec);

                // The root is created in a namespace. CreateOneElement copies the parent's
                // namespace onto every child, so no child gets an empty xmlns declaration.
                rootRlmt = m_CurXmlDoc.CreateElement("CoveringLibrary", "http://www.solidworks.com/coveringlibrary");
                m_CurXmlDoc.AppendChild(rootRlmt);//将xml文档的根节点
                List<LibraryTableBases> arrAllLibTables;
                CoveringsWizardData.GetAllLibTable(out arrAllLibTables);
                for (int i = 0; i < arrAllLibTables.Count; i++)
                {
                    int iTableType = arrAllLibTables[i].GetTableType();
                    // Types other than the electric covering and covering types also end the loop,
                    // but nothing is written for them.
                    if (iCurSaveType != iTableType)
                        continue;
                    switch (iTableType)
                    {
                        case (int)MelmeTia.Utility.LibraryItemType.ElectricCovering:
                            {
                                SaveElecCoveringTableToXmlData(arrAllLibTables[i], rootRlmt);
                                break;
                            }
                        case (int)MelmeTia.Utility.LibraryItemType.Covering:
                            {
                                SaveCoveringTableToXmlData(arrAllLibTables[i], rootRlmt);
                                break;
                            }
                        default: break;
                    }
                    // Reached for the first matching table, so later tables of the same type are
                    // ignored.
                    break;
                }
                m_CurXmlDoc.Save(strFilePath);
                CoveringsWizardData.SaveToOldLibTable();
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes one "covering" element per DataTable row, with the ID as an attribute. Each other
        /// XML column becomes a child element with a "value" attribute.
        /// </summary>
        private bool SaveElecCoveringTableToXmlData(LibraryTableBases elecCoverTable, XmlElement RootElmt)
        {
            List<string> arrXmlColumnName;
            elecCoverTable.GetAllXmlColumnNames(out arrXmlColumnName);
            if (arrXmlColumnName.Count == 0)
                return false;
            DataTable dataTable = elecCoverTable.CovLibWizardTable;
            // The ID is read from the DataTable's own index, and the XML column at the XML index
            // is skipped below so it is not written again as a child.
            int iIDColIndex = elecCoverTable.GetCoveringIDColumnIndex();
            int iIDXmlColIndex = elecCoverTable.GetCoveringIDXmlColumnIndex();
            string strSWColorColumnName = elecCoverTable.GetSWColorXmlName();
            for (int ri = 0; ri < dataTable.Rows.Count; ri++)
            {
                object[] itmArr = dataTable.Rows[ri].ItemArray;
                object[] realValue = new object[arrXmlColumnName.Count];
                // DataTable column 0 is not part of the XML columns, so column i maps to XML
                // column i-1. Example: row items [x, a, b, c] give realValue [a, b, c].
                for (int i = 1; i < itmArr.Length; i++)
                {
                    realValue[i - 1] = itmArr[i];
                }

                XmlElement covElmt = CreateOneElement(RootElmt, "covering", "ID", itmArr[iIDColIndex].ToString());
                for (int ccnti = 0; ccnti < arrXmlColumnName.Count; ccnti++)
                {
                    if (ccnti == iIDXmlColIndex)
                        continue;
                    // The SW color cell is converted with ConvertHexToInt32 before writing. On
                    // load, ConvertInt32ToBrush turns the stored value back into a brush.
                    if (strSWColorColumnName.Equals(arrXmlColumnName[ccnti]))
                        realValue[ccnti] = MelmeTia.Utility.SWApiUtility.ConvertHexToInt32(realValue[ccnti].ToString());
                    CreateOneElement(covElmt, arrXmlColumnName[ccnti], "value", realValue[ccnti].ToString());
                }
            }
            return true;
        }
        /// <summary>
        /// Same layout as the electric save, without color conversion. Each row's child material
        /// table is written inside its covering element.
        /// </summary>
        private bool SaveCoveringTableToXmlData(LibraryTableBases coverTable, XmlElement RootElmt)
        {
            List<string> arrXmlColumnName;
            coverTable.GetAllXmlColumnNames(out arrXmlColumnName);
            if (arrXmlColumnName.Count == 0)
                return false;
            DataTable dataTable = coverTable.CovLibWizardTable;
            int iIDColIndex = coverTable.GetCoveringIDColumnIndex();
            int iIDXmlColIndex = coverTable.GetCoveringIDXmlColumnIndex();
            for (int ri = 0; ri < dataTable.Rows.Count; ri++)
            {
                object[] itmArr = dataTable.Rows[ri].ItemArray;
                object[] realValue = new object[arrXmlColumnName.Count];
                for (int i = 1; i < itmArr.Length; i++)
                {
                    realValue[i - 1] = itmArr[i];
                }

                XmlElement covElmt = CreateOneElement(RootElmt, "covering", "ID", itmArr[iIDColIndex].ToString());
                for (int ccnti = 0; ccnti < arrXmlColumnName.Count; ccnti++)
                {
                    if (ccnti == iIDXmlColIndex)
                        continue;
                    CreateOneElement(covElmt, arrXmlColumnName[ccnti], "value", realValue[ccnti].ToString());
                }

                // The child is looked up by the row's position ri. This matches the index
                // LoadMaterData attached it under when rows keep their load order.
                LibraryTableBases materTable = coverTable.GetOneChildByRowIndex(ri);
                if (materTable != null)
                {
                    SaveMaterTableToXmlData(materTable, covElmt);
                }
            }
            return true;
        }
        /// <summary>
        /// Writes one "materialProperty" element per material row, each with one child per XML
        /// column.
        /// </summary>
        private bool SaveMaterTableToXmlData(LibraryTableBases materTable, XmlElement RootElmt)
        {
            List<string> arrColumnName;
            materTable.GetAllXmlColumnNames(out arrColumnName);
            if (arrColumnName.Count == 0)
                return false;
            DataTable dataTable = materTable.CovLibWizardTable;
            for (int ri = 0; ri < dataTable.Rows.Count; ri++)
            {
                object[] itmArr = dataTable.Rows[ri].ItemArray;
                // IDs are 1-based row positions. The third row, for example, gets ID "3".
                XmlElement materialProperty = CreateOneElement(RootElmt, "materialProperty", "ID", Convert.ToString((ri + 1)));

                for (int ccnti = 0; ccnti < arrColumnName.Count; ccnti++)
                {
                    // The same one-column offset as the covering tables applies: XML column ccnti
                    // reads DataTable column ccnti+1.
                    CreateOneElement(materialProperty, arrColumnName[ccnti], "value", itmArr[ccnti + 1].ToString());
                }
            }
            return true;
        }
        /// <summary>
        /// Creates a child element in the parent's namespace, sets one attribute if a name is
        /// given, and appends the element to the parent. Cost, thickness, outer diameter, mass and
        /// density values are normalized first. Each of these columns is matched by its XML name or
        /// by its localized column caption.
        /// </summary>
        private XmlElement CreateOneElement(XmlElement xmlParent, string strNodeName, string strAttriName, string strAttriValue)
        {
            // Decimal values are normalized so the written file does not depend on the current
            // language's number format.
            if(strNodeName.Equals(CoveringsWizardData.m_XmlCost)
                || strNodeName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_Column_Cost")))
            {
                strAttriValue = MelmeTia.Utility.FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(strAttriValue);
            }
            else if (strNodeName.Equals(CoveringsWizardData.m_XmlThickness)
                || strNodeName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_Column_Thickness"))
                || strNodeName.Equals(CoveringsWizardData.m_XmlOuterDiameter)
                || strNodeName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_Column_OuterDiameter")))
            {
                strAttriValue = MelmeTia.Utility.FileApiUtility.convertDecimalValueWithUNITSToEnglishLanguageDecimalValue(strAttriValue);
            }
            else if (strNodeName.Equals(CoveringsWizardData.m_XmlMass)
                || strNodeName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_Column_Mass")))
            {
                string sCurValue = strAttriValue;
                MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(strAttriValue, out strAttriValue, true);
                // When the mass conversion gives "", the original text is written instead of an
                // empty value.
                if (strAttriValue.Equals(""))
                    strAttriValue = sCurValue;
            }
            else if (strNodeName.Equals(CoveringsWizardData.m_XmlDensity)
                || strNodeName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("CVLW_Column_Density")))
            {
                string sCurValue = strAttriValue;
                MelmeTia.Utility.FileApiUtility.convertDensityStringCurrentLanguage(strAttriValue, out strAttriValue,false);
                if (strAttriValue.Equals(""))
                    strAttriValue = sCurValue;
            }
            string strNamespaceUri = xmlParent.NamespaceURI;
            // The element is created from m_CurXmlDoc, so the parent must belong to that document,
            // as the merge and save paths ensure.
            XmlElement returnElmt = m_CurXmlDoc.CreateElement(strNodeName, strNamespaceUri);
            if (strAttriName != null)
            {
                returnElmt.SetAttribute(strAttriName, strAttriValue);
            }
            xmlParent.AppendChild(returnElmt);
            return returnElmt;
        }

        /// <summary>
        /// Case-insensitive match against nine covering column names. Any other name is treated as
        /// a material property when merging.
        /// </summary>
        private bool IsCoveringNode(string strNodeName)
        {
            if (CoveringsWizardData.m_XmlCoveringName.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlCoveringType.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlWidth.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlThickness.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlPacking.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlPartNumber.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlApplication.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlVoltageBDItems.ToLower().Equals(strNodeName.ToLower())
                || CoveringsWizardData.m_XmlShape.ToLower().Equals(strNodeName.ToLower())
                )
                return true;
            else 
                return false;
        }
        #endregion
    }
}
