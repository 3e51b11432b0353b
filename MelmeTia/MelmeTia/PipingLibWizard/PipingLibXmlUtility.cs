/*
 * Reads a piping component library from an XML file into the shared PipingLibWizardData tables,
 * and writes those tables back out as XML. Loading walks the first Reducer element and then the
 * first Pipe element. Each child becomes a component row, its Config children become rows of a
 * per-component child table, and each Config's CPoint children become rows of a per-config child
 * table. Field values come from each element's value attribute and are staged in column lists and
 * row snapshots before being copied into the library tables. Saving rebuilds the XmlDocument from
 * the same tables in the same three-level nesting.
 */
using System.Xml;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.IO;
using MelmeTia.Utility;

#pragma warning disable CA1416   // 跨平台警告是32 bit限制的 不影响功能

namespace MelmeTia.PipingLibWizard
{
    // 管道库设计 导出xml文件
    public class PipingLibXmlUtility
    {
        /// <summary>
        /// Prepares everything LoadData needs: the path to read plus empty column lists and row
        /// buffers for the component, configuration and connection-point levels.
        /// </summary>
        public PipingLibXmlUtility(string strXmlFile)
        {
            m_strXmlFilePath = strXmlFile;
            m_CurXmlDoc = new XmlDocument();

            m_compTableCoName = new List<c_xmlColumnData>();//配管部件表列名
            m_configTableCoName = new List<c_xmlColumnData>();//配置表列名
            m_cpointTableCoName = new List<c_xmlColumnData>();//连接点表列名

            m_compTableData = new c_xmlTableData();
            m_configTableData = new c_xmlTableData();
            m_cpointTableData = new c_xmlTableData();
        }

        /// <summary>
        /// Creates only the XmlDocument and leaves the path, column lists and row buffers null.
        /// LoadData then returns false because File.Exists gets a null path, while SaveToXml still
        /// works because it uses only the document and the library tables.
        /// </summary>
        public PipingLibXmlUtility()
        {

            m_CurXmlDoc = new XmlDocument();
        }

        //读取XML数据
        public bool LoadData()
        {
            // A missing file returns false without touching the library tables; an existing file
            // that is not well-formed XML makes Load throw, and that exception is not caught here.
            if (!File.Exists(m_strXmlFilePath))
            {
                return false;
            }
            m_CurXmlDoc.Load(m_strXmlFilePath);

            //读取异径管数据表
            LoadReducerData();

            //读取管道数据表
            LoadPipeData();

            // Returns true once the file is parsed, whatever the two section loaders return, so a
            // file lacking a Reducer or Pipe element still counts as loaded.
            return true;
        }

        #region 异径管
        //读取异径管数据
        private bool LoadReducerData()
        {
            // Clears the library tables before anything is read, which is why LoadData calls this
            // before LoadPipeData; the pipe loader does not clear, so reversing the order would
            // wipe the pipe data just loaded.
            PipingLibWizardData.ClearLibTablesData();

            PipingLibTableBase libCompTable =
            PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            // If the tables have not been created yet, builds all of them and fetches the
            // component table again.
            if (libCompTable == null)
            {
                PipingLibWizardData.CreateAllTable();
                libCompTable =
            PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            }
            // 1、取得组件数据并存入libCompTable
            //
            m_compTableData.xmlRowData.Clear();
            // The row index follows the component's position in the file; the Component ID
            // attribute written by SaveToXml is not read back.
            int iCompRowIndex = 0;
            // Only the first Reducer element is used; any later Reducer elements are ignored.
            XmlNodeList xmlNodes = m_CurXmlDoc.GetElementsByTagName("Reducer"); //返回节点集合
            XmlNodeList xmlSubNodes = null;

            if (xmlNodes.Count > 0)
            {
                //遍历根节点
                xmlSubNodes = xmlNodes[0].ChildNodes;
            }
            // With no Reducer element, xmlSubNodes stays null and the method returns false after
            // the tables were already cleared.
            if (xmlSubNodes == null)
            {
                return false;
            }

            //逐一遍历Reducer下所有Component
            for (int i = 0; i < xmlSubNodes.Count; i++)
            {

                //读取一个Component数据
                this.LoadOneCompRowData(libCompTable, xmlSubNodes[i], iCompRowIndex);
                // Every child of Reducer is taken as one component row, whatever its element name,
                // so indexes run 0, 1, 2 in document order.
                iCompRowIndex += 1;     //组件置下一行

            }
            // An empty Reducer element copies nothing, so the component table keeps whatever
            // ClearLibTablesData left in it.
            if (xmlSubNodes.Count != 0)
            {  //将XML管件数据生成DataTable结构
                // Copying waits until every component is read because later components can still
                // add columns, and the copy lays out every row by the final list.
                CopyXmlTableDataToLibTable(libCompTable, m_compTableData, m_compTableCoName);
            }
            return true;
        }
        #endregion

        //读取管道数据
        private bool LoadPipeData()
        {
            PipingLibTableBase libCompTable =
                PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            if (libCompTable == null)
            {
                PipingLibWizardData.CreateAllTable();
                libCompTable =
            PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            }
            // Fresh column lists and row buffers keep reducer columns out of the pipe tables;
            // m_cpointTableCoName is not recreated, so connection-point names collected under
            // Reducer stay in that list.
            m_compTableCoName = new List<c_xmlColumnData>();//配管部件表列名
            m_configTableCoName = new List<c_xmlColumnData>();//配置表列名
            m_compTableData = new c_xmlTableData();
            m_configTableData = new c_xmlTableData();

            int iCompRowIndex = 0;
            // Same walk as LoadReducerData, over the first Pipe element, feeding the
            // PipingPipeComp table.
            XmlNodeList xmlNodes = m_CurXmlDoc.GetElementsByTagName("Pipe"); //返回节点集合
            XmlNodeList xmlSubNodes = null;

            if (xmlNodes.Count > 0)
            {
                //遍历根节点
                xmlSubNodes = xmlNodes[0].ChildNodes;
            }
            if (xmlSubNodes == null)
            {
                return false;
            }

            //逐一遍历Pipe下所有Component
            for (int i = 0; i < xmlSubNodes.Count; i++)
            {

                //读取一个Component数据
                this.LoadOneCompRowData(libCompTable, xmlSubNodes[i], iCompRowIndex);
                iCompRowIndex += 1;     //组件置下一行
            }
            if (xmlSubNodes.Count != 0)
            {  //将XML管件数据生成DataTable结构
                CopyXmlTableDataToLibTable(libCompTable, m_compTableData, m_compTableCoName);
            }
            return true;
        }

        // 读取一个组件数据
        private bool LoadOneCompRowData(PipingLibTableBase libCompTable, XmlNode oneCompNode, int iCompRowIndex)
        {
            // A null node is skipped but still reported as success; the caller still advances the
            // row index, so that index gets no row.
            if (oneCompNode == null)
            {
                return true;
            }

            // 1、取得配管部件中的数据并存入m_compTableData
            //
            ClearOneRowData(m_compTableCoName);  // 清空每行的值
            // The configuration child table is created only when the first Config child appears,
            // so components without Config children take the fallback branch after the loop.
            PipingLibTableBase configLibTable = null;

            XmlNodeList xmlSubNodes = oneCompNode.ChildNodes;
            int iConfigRowIndex = 0;
            foreach (XmlNode itemSubNodes in xmlSubNodes)
            {
                string strNodeName = itemSubNodes.Name;//"Config"表示配置表节点
                // Config children are nested rows, not fields; every other child element is one
                // field of the component row.
                if (strNodeName.Equals("Config"))
                {
                    if (configLibTable == null)
                    {
                        // The config table class follows the component table type;
                        // GetConfigurationTable returns null for any type other than PipingComp or
                        // PipingPipeComp.
                        configLibTable = GetConfigurationTable(libCompTable.LibTableType);
                        // Config rows are buffered per component, so the buffer is emptied here
                        // rather than once per load.
                        m_configTableData.xmlRowData.Clear();
                    }
                    LoadOneConfigRowData(configLibTable, itemSubNodes, iConfigRowIndex);
                    iConfigRowIndex++;
                }
                else
                {
                    string strAttriValue = "";
                    // A field element without a value attribute is stored as an empty string.
                    GetNodeValue(itemSubNodes, "value", out strAttriValue);

                    // Field names are matched against the shared column list, and an unknown name
                    // appends a new column. Example: component 1 has Size and Schedule, component
                    // 2 has only Size; the list is Size, Schedule, and row 2 stores Schedule as an
                    // empty string after ClearOneRowData blanked it.
                    c_xmlColumnData xmlColumn = GetColumnDataByName(strNodeName, m_compTableCoName);
                    if (xmlColumn != null)
                    {
                        xmlColumn.ColumnValue = strAttriValue;
                    }
                    else
                    {
                        xmlColumn = new c_xmlColumnData();
                        xmlColumn.ColumnName = strNodeName;
                        xmlColumn.ColumnValue = strAttriValue;
                        m_compTableCoName.Add(xmlColumn);
                    }
                }
            }
            // Config rows are copied into their table only after all Config children are read, and
            // the table is then attached as the child for this component's row index.
            if (configLibTable != null)
            {
                CopyXmlTableDataToLibTable(configLibTable, m_configTableData, m_configTableCoName);
                libCompTable.InsertOneChildTable(iCompRowIndex, configLibTable);
            }
            else
            {
                // A component with no Config children still gets an empty PipingLibConfigTable as
                // its child, whichever section it belongs to.
                configLibTable = new PipingLibConfigTable();
                libCompTable.InsertOneChildTable(iCompRowIndex, configLibTable);

            }

            // The row is stored as copies of the column objects because the shared list is blanked
            // and overwritten for the next component.
            c_xmlRowData xmlRowData = new c_xmlRowData();
            xmlRowData.iRowIndex = iCompRowIndex;
            xmlRowData.CopyFrom(m_compTableCoName);
            m_compTableData.InsertOnexmlRowData(xmlRowData);
            return true;
        }
        // 读取一个配置数据
        private bool LoadOneConfigRowData(PipingLibTableBase libConfigTable, XmlNode oneConfigNode, int iConfigRowIndex)
        {
            // A null node is skipped and reported as success, leaving a gap at that config index.
            if (oneConfigNode == null)
            {
                return true;
            }

            // 1、取得配置中的数据并存入m_configTableData
            //
            ClearOneRowData(m_configTableCoName);// 清空每行的值
            // The connection-point table is built only when the first CPoint child appears, and
            // its row buffer is emptied then, so each config's table holds only its own connection
            // points.
            PipingLibTableBase cpointLibTable = null;
            XmlNodeList xmlSubNodes = oneConfigNode.ChildNodes;
            int iCPRowIndex = 0;
            foreach (XmlNode itemSubNodes in xmlSubNodes)
            {
                string strNodeName = itemSubNodes.Name;//"CPoint"表示连接点表节点
                if (strNodeName.Equals("CPoint"))
                {
                    if (cpointLibTable == null)
                    {
                        cpointLibTable = new PipingLibCPointTable();
                        m_cpointTableData.xmlRowData.Clear();
                    }
                    // LoadOneCPointRowData only fills m_cpointTableData; the table itself is
                    // filled after the loop.
                    LoadOneCPointRowData(itemSubNodes, iCPRowIndex);
                    iCPRowIndex++;
                }
                else
                {
                    string strAttriValue = "";
                    GetNodeValue(itemSubNodes, "value", out strAttriValue);

                    // Config columns accumulate across every config read in the section, not just
                    // this component's, and any value missing from a config is stored as an empty
                    // string.
                    c_xmlColumnData xmlColumn = GetColumnDataByName(strNodeName, m_configTableCoName);
                    if (xmlColumn != null)
                    {
                        xmlColumn.ColumnValue = strAttriValue;
                    }
                    else
                    {
                        xmlColumn = new c_xmlColumnData();
                        xmlColumn.ColumnName = strNodeName;
                        xmlColumn.ColumnValue = strAttriValue;
                        m_configTableCoName.Add(xmlColumn);
                    }
                }
            }

            // Attaches the filled connection-point table at this config's row index.
            if (cpointLibTable != null)
            {
                CopyXmlTableDataToLibTable(cpointLibTable, m_cpointTableData, m_cpointTableCoName);
                libConfigTable.InsertOneChildTable(iConfigRowIndex, cpointLibTable);
            }
            else if (libConfigTable.LibTableType != (int)LibraryItemType.PipingPipeConfig)
            {
                // A config that is not of type PipingPipeConfig and has no CPoint children gets an
                // empty connection-point table; PipingPipeConfig configs are left without a child.
                cpointLibTable = new PipingLibCPointTable();
                libConfigTable.InsertOneChildTable(iConfigRowIndex, cpointLibTable);

            }
            // Snapshot by copy for the same reason as in LoadOneCompRowData, since the shared
            // config list is reused for the next config.
            c_xmlRowData xmlRowData = new c_xmlRowData();
            xmlRowData.iRowIndex = iConfigRowIndex;
            xmlRowData.CopyFrom(m_configTableCoName);
            m_configTableData.InsertOnexmlRowData(xmlRowData);
            return true;
        }
        // 读取一个连接点数据
        private bool LoadOneCPointRowData(XmlNode oneCPNode, int iCPRowIndex)
        {
            // A null node is skipped and reported as success.
            if (oneCPNode == null)
            {
                return true;
            }
            #region   // 取得连接点表中的数据并存入m_cpointTableData
            // Connection-point fields are read as flat elements with no deeper nesting, and names
            // not seen before add columns to the shared list.
            ClearOneRowData(m_cpointTableCoName);// 清空每行的值
            XmlNodeList xmlSubNodes = oneCPNode.ChildNodes;
            foreach (XmlNode itemSubNodes in xmlSubNodes)
            {
                string strNodeName = itemSubNodes.Name;
                string strAttriValue = "";
                GetNodeValue(itemSubNodes, "value", out strAttriValue);

                c_xmlColumnData xmlColumn = GetColumnDataByName(strNodeName, m_cpointTableCoName);
                if (xmlColumn != null)
                {
                    xmlColumn.ColumnValue = strAttriValue;
                }
                else
                {
                    xmlColumn = new c_xmlColumnData();
                    xmlColumn.ColumnName = strNodeName;
                    xmlColumn.ColumnValue = strAttriValue;
                    m_cpointTableCoName.Add(xmlColumn);
                }

            }

            // Stores a copy, with the connection point's position under its config as the row
            // index.
            c_xmlRowData xmlRowData = new c_xmlRowData();
            xmlRowData.iRowIndex = iCPRowIndex;
            xmlRowData.CopyFrom(m_cpointTableCoName);
            m_cpointTableData.InsertOnexmlRowData(xmlRowData);
            #endregion

            return true;
        }

        //get nodes attribute value
        private void GetNodeValue(XmlNode pNode, string strAttriName, out string strAttriValue)
        {
            // Starts empty so that a missing attribute yields an empty string; attribute names are
            // compared exactly, case included.
            strAttriValue = "";
            XmlAttributeCollection xmlCollection = pNode.Attributes;
            for (int iAttIndex = 0; iAttIndex < xmlCollection.Count; iAttIndex++)
            {
                if (xmlCollection.Item(iAttIndex).Name == strAttriName)
                {
                    strAttriValue = xmlCollection.Item(iAttIndex).Value;
                }
            }
        }

        /// <summary>
        /// Blanks each value but keeps the column names and their order, so columns seen in earlier
        /// rows persist.
        /// </summary>
        private void ClearOneRowData(List<c_xmlColumnData> oneRowData)
        {

            for (int i = 0; i < oneRowData.Count; i++)
            {
                oneRowData[i].ColumnValue = "";

            }
        }

        /// <summary>
        /// Returns true when an entry in the list has exactly this column name.
        /// </summary>
        private bool IsContainColumnName(string strCoName, List<c_xmlColumnData> oneRowData)
        {
            for (int i = 0; i < oneRowData.Count; i++)
            {
                if (oneRowData[i].ColumnName.Equals(strCoName))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Linear search that returns the first entry whose name matches exactly, or null when none
        /// does; callers treat null as a new column.
        /// </summary>
        private c_xmlColumnData GetColumnDataByName(string strCoName, List<c_xmlColumnData> oneRowData)
        {
            c_xmlColumnData xmlColumn = null;
            for (int i = 0; i < oneRowData.Count; i++)
            {
                if (oneRowData[i].ColumnName.Equals(strCoName))
                {
                    xmlColumn = oneRowData[i];
                    break;
                }
            }
            return xmlColumn;
        }

        /// <summary>
        /// Rebuilds a library table from buffered XML rows: the column list sets the table's
        /// columns and their order, and each row's values are placed by column name. Returns -1
        /// when the table or buffer is null, otherwise 0.
        /// </summary>
        private int CopyXmlTableDataToLibTable(PipingLibTableBase libTable, c_xmlTableData xmlTableData, List<c_xmlColumnData> arrCoNames)
        {
            if (libTable == null || xmlTableData == null)
            {
                return -1;
            }
            List<string> arrXmlCoNames = new List<string>();
            foreach (c_xmlColumnData coName in arrCoNames)
            {
                string xmlCoName = coName.ColumnName;
                arrXmlCoNames.Add(xmlCoName);
            }

            // Rows are cleared before the columns are reset and re-initialised, so no old row
            // survives into the new column layout.
            libTable.PipingLibDataTable.Rows.Clear();
            libTable.ResetColumnNamesFromXmlNodeName(arrXmlCoNames);
            libTable.InitDataTableColumns();

            //重新按顺序添加行数据
            foreach (c_xmlRowData whiteAddRowData in xmlTableData.xmlRowData)
            {
                // Rows are inserted in buffer order at their recorded index, which comes from the
                // row's position in the XML.
                int iRowIndex = whiteAddRowData.iRowIndex;
                List<string> oneRowData = new List<string>();
                foreach (string xmlItemName in arrXmlCoNames)
                {
                    List<c_xmlColumnData> xmlCoData = whiteAddRowData.xmlCoData;
                    // A snapshot taken before a column was first seen lacks that column and gets
                    // an empty string. Example: columns Size, Schedule and a first-row snapshot
                    // holding only Size give that row its Size value and "" for Schedule.
                    string strCoValue = "";
                    foreach (c_xmlColumnData atItem in xmlCoData)
                    {
                        if (xmlItemName.Equals(atItem.ColumnName))
                        {
                            strCoValue = atItem.ColumnValue;
                            break;
                        }
                    }
                    oneRowData.Add(strCoValue);
                }
                libTable.InsertOneRowData(iRowIndex, oneRowData);  //向表中插入某行数据
            }
            return 0;
        }

        /// <summary>
        /// Chooses the config table class from the parent component table type: PipingComp gives
        /// PipingLibConfigTable, PipingPipeComp gives PipingLibPipeConfigTable, and any other type
        /// gives null.
        /// </summary>
        private PipingLibTableBase GetConfigurationTable(int libType)
        {
            PipingLibTableBase table = null;
            switch (libType)
            {
                case (int)LibraryItemType.PipingComp:
                    table = new PipingLibConfigTable();
                    break;

                case (int)LibraryItemType.PipingPipeComp:
                    table = new PipingLibPipeConfigTable();
                    break;
            }
            return table;
        }


        //将数据写入XML
        public Boolean SaveToXml(string strFilePath)
        {
            // Any exception while building or saving becomes a false result. The file is written
            // only after both sections are built, so a false return before Save leaves the target
            // file unwritten.
            try
            {
                //建立文档声明节点（标识文档的链接文件）
                XmlElement root = null;

                // m_CurXmlDoc is emptied first, then the declaration and root are appended to it.
                m_CurXmlDoc.RemoveAll();
                // Declares XML 1.0 with UTF-8 encoding; the null argument omits the standalone
                // attribute.
                XmlDeclaration newXmlDec = m_CurXmlDoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                m_CurXmlDoc.AppendChild(newXmlDec);//添加文档声明节点

                //创建根节点
                root = m_CurXmlDoc.CreateElement("PipingComponentLibrary", "http://www.solidworks.com/pipingcomponentlibrary");
                // The root carries the library namespace, and CreateOneElement gives each child
                // its parent's namespace, so every element written shares it.
                m_CurXmlDoc.AppendChild(root);

                //建异径管部分
                if (!this.SaveReducerDataToXml(root))
                {
                    // A reducer table with no XML column names aborts the whole save, and the pipe
                    // section is not attempted.
                    return false;
                }

                // 建管道部分
                if (!this.SavePipeDataToXml(root))
                {
                    // Likewise, a pipe table with no XML column names fails the save before the
                    // file is written.
                    return false;
                }
                m_CurXmlDoc.Save(strFilePath);
            }
            catch
            {
                return false;
            }
            return true;
        }

        // 将管件数据保存到xml
        private bool SaveReducerDataToXml(XmlElement RootElmt)
        {
            if (RootElmt == null) return false;

            PipingLibTableBase libCompTable =
                PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            List<string> coNameArray;
            // Column names come from the library table; an empty list returns false and makes
            // SaveToXml fail.
            libCompTable.GetAllXmlColumnNames(out coNameArray);
            if (coNameArray.Count == 0)
            {
                return false;
            }
            // An empty attribute name makes CreateOneElement add no attribute, so Reducer is
            // written bare.
            XmlElement reducerElmt = CreateOneElement(RootElmt, "Reducer", "", "");

            DataTable libDataTable = libCompTable.PipingLibDataTable;
            DataRowCollection libRows = libDataTable.Rows;

            for (int iCompNumer = 0; iCompNumer < libRows.Count; iCompNumer++)
            {
                // The Component ID is 1-based and follows row order; the loader ignores it and
                // uses position instead.
                object[] itemCompData = libRows[iCompNumer].ItemArray;

                // create one element for a new row value
                XmlElement itemcompElmt = CreateOneElement(reducerElmt, "Component", "ID", (iCompNumer + 1).ToString());

                // The value for XML column k is read from DataTable column k + 1, so the first
                // DataTable column is never written. Example: names Size, Schedule with ItemArray
                // [x, 50, 40] write Size value=50 and Schedule value=40.
                for (int iColNumer = 0; iColNumer < coNameArray.Count; iColNumer++)
                {
                    CreateOneElement(itemcompElmt, coNameArray[iColNumer],
                        "value", itemCompData[iColNumer + 1].ToString());
                }

                // The child config table for this row, if any, is nested inside the Component
                // element; its result is not checked, so an empty config table does not stop the
                // save.
                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(iCompNumer);
                if (libConfigTable != null)
                {
                    this.SaveConfigDataToXml(libConfigTable, itemcompElmt);
                }
            }

            return true;
        }

        // 将管道数据保存到xml
        private bool SavePipeDataToXml(XmlElement RootElmt)
        {
            // Same layout as SaveReducerDataToXml, written under a Pipe element from the
            // PipingPipeComp table.
            if (RootElmt == null) return false;

            PipingLibTableBase libCompTable =
                PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            List<string> coNameArray;
            libCompTable.GetAllXmlColumnNames(out coNameArray);
            if (coNameArray.Count == 0)
            {
                return false;
            }
            XmlElement pipeElmt = CreateOneElement(RootElmt, "Pipe", "", "");

            DataTable libDataTable = libCompTable.PipingLibDataTable;
            DataRowCollection libRows = libDataTable.Rows;

            for (int iCompNumer = 0; iCompNumer < libRows.Count; iCompNumer++)
            {
                object[] itemCompData = libRows[iCompNumer].ItemArray;

                // create one element for a new row value
                XmlElement itemcompElmt = CreateOneElement(pipeElmt, "Component", "ID", (iCompNumer + 1).ToString());

                for (int iColNumer = 0; iColNumer < coNameArray.Count; iColNumer++)
                {
                    CreateOneElement(itemcompElmt, coNameArray[iColNumer],
                        "value", itemCompData[iColNumer + 1].ToString());
                }

                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(iCompNumer);
                if (libConfigTable != null)
                {
                    this.SaveConfigDataToXml(libConfigTable, itemcompElmt);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes one Config element per row under the given component element, each with its
        /// connection points; returns false without writing anything when the table has no XML
        /// column names.
        /// </summary>
        private bool SaveConfigDataToXml(PipingLibTableBase configlibTable, XmlElement RootElmt)
        {
            if (RootElmt == null || configlibTable == null) return false;

            List<string> coNameArray;
            configlibTable.GetAllXmlColumnNames(out coNameArray);
            if (coNameArray.Count == 0)
            {
                return false;
            }
            DataTable libDataTable = configlibTable.PipingLibDataTable;
            int i;
            XmlElement ConfigElmt;
            object[] itemConfigData;

            for (i = 0; i < libDataTable.Rows.Count; i++)
            {
                itemConfigData = libDataTable.Rows[i].ItemArray;

                ConfigElmt = CreateOneElement(RootElmt, "Config", "ID", (i + 1).ToString());
                // Same one-column offset as the component rows: XML column j reads DataTable
                // column j + 1.
                for (int j = 0; j < coNameArray.Count; j++)
                {
                    CreateOneElement(ConfigElmt, coNameArray[j],
                        "value", itemConfigData[j + 1].ToString());
                }

                // Connection points are looked up by the config's row index; configs without a
                // child table get no CPoint elements.
                PipingLibTableBase libCPointTable = configlibTable.GetOneChildByRowIndex(i);
                if (libCPointTable != null)
                {
                    this.SaveCPointDataToXml(libCPointTable, ConfigElmt);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes one CPoint element per row, with a 1-based ID and one field element per XML
        /// column, again skipping DataTable column 0.
        /// </summary>
        private bool SaveCPointDataToXml(PipingLibTableBase cpointlibTable, XmlElement RootElmt)
        {
            if (RootElmt == null || cpointlibTable == null) return false;

            List<string> coNameArray;
            cpointlibTable.GetAllXmlColumnNames(out coNameArray);
            if (coNameArray.Count == 0)
            {
                return false;
            }
            DataTable libDataTable = cpointlibTable.PipingLibDataTable;
            int i, j;
            XmlElement CPointElmt;
            object[] itemCPointData;

            for (i = 0; i < libDataTable.Rows.Count; i++)
            {
                itemCPointData = libDataTable.Rows[i].ItemArray;

                CPointElmt = CreateOneElement(RootElmt, "CPoint", "ID", (i + 1).ToString());
                for (j = 0; j < coNameArray.Count; j++)
                {
                    CreateOneElement(CPointElmt, coNameArray[j],
                        "value", itemCPointData[j + 1].ToString());
                }
            }

            return true;
        }

        /// <summary>
        /// Creates the child in the parent's namespace so it matches the root, sets the single
        /// attribute only when its name is non-empty, and appends the child before returning it.
        /// </summary>
        private XmlElement CreateOneElement(XmlElement xmlParent, string strNodeName,
            string strAttriName, string strAttriValue)
        {
            string strXmlDocNamespace = xmlParent.NamespaceURI;
            XmlElement xmlElement = m_CurXmlDoc.CreateElement(strNodeName, strXmlDocNamespace);
            if (!strAttriName.Equals(""))
            {
                xmlElement.SetAttribute(strAttriName, strAttriValue);
            }
            xmlParent.AppendChild(xmlElement);
            return xmlElement;
        }


        /// <summary>
        /// One column name paired with its current value; in the shared lists the same object is
        /// reused across rows.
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
            /// Copies both name and value and always returns 0.
            /// </summary>
            public int Copy(c_xmlColumnData srcCoData)
            {
                this.m_strCoName = srcCoData.ColumnName;
                this.m_strCoValue = srcCoData.ColumnValue;
                return 0;
            }
        }

        /// <summary>
        /// Snapshot of one row: copied column name/value pairs plus the row index at which the row
        /// is inserted.
        /// </summary>
        private class c_xmlRowData
        {
            private List<c_xmlColumnData> m_xmlCoData;   //存储一行中的 列名 及 对应值
            private int m_iRowIndex;

            public c_xmlRowData()
            {
                this.m_xmlCoData = new List<c_xmlColumnData>();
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
            /// Appends copies rather than references, so blanking the shared column list for the
            /// next row leaves this snapshot intact; it adds to any pairs already present.
            /// </summary>
            public int CopyFrom(List<c_xmlColumnData> xmlSrcCoData)
            {
                for (int i = 0; i < xmlSrcCoData.Count; i++)
                {
                    c_xmlColumnData xmlColData = new c_xmlColumnData();
                    xmlColData.Copy(xmlSrcCoData[i]);
                    this.m_xmlCoData.Add(xmlColData);
                }
                return 0;
            }
        }

        /// <summary>
        /// Buffer of row snapshots for one library table, kept in insertion order.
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
                set { m_xmlRowData = value; }
                get { return m_xmlRowData; }
            }

            /// <summary>
            /// Appends at the end; the row's own iRowIndex, not its list position, decides where it
            /// lands in the library table.
            /// </summary>
            public int InsertOnexmlRowData(c_xmlRowData oneNewRowData)
            {
                xmlRowData.Add(oneNewRowData);
                return 0;
            }
        }


        /// <summary>
        /// Path read by LoadData; null when the parameterless constructor is used.
        /// </summary>
        private string m_strXmlFilePath;
        /// <summary>
        /// Document shared by loading and saving; SaveToXml empties it before rebuilding.
        /// </summary>
        private XmlDocument m_CurXmlDoc;

        /// <summary>
        /// Each list holds the union of field names seen so far at its level, in first-seen order,
        /// and doubles as the working row whose values are overwritten for each element.
        /// </summary>
        private List<c_xmlColumnData> m_compTableCoName;//配管部件表列名
        private List<c_xmlColumnData> m_configTableCoName;//配置表列名
        private List<c_xmlColumnData> m_cpointTableCoName;//连接点表列名

        /// <summary>
        /// Row buffers that are copied into library tables; the config and connection-point buffers
        /// are emptied per parent element before use.
        /// </summary>
        private c_xmlTableData m_compTableData;
        private c_xmlTableData m_configTableData;
        private c_xmlTableData m_cpointTableData;
    }




}
