/*
 * Backs a WPF data grid that edits piping component configuration rows held in an SQLite library
 * database. Loads and filters fetch each selected component type's configuration table, either
 * through c_PipingLibSQLiteMgr or through filter SQL joined with Components. They copy
 * NominalDiameter into Size1 for pipe and tube tables, merge the results into the one long-lived
 * DataTable, convert Size1 from meters to the display unit, and add per-row list columns for the
 * grid's combo boxes. Filter state lives in the shared FilterDataMgr singleton. Edits pass through
 * a DataTableOriginator for undo and redo, and saving converts Size1 back to meters before handing
 * a copy to SaveRTLibraryData. SetColumnCreater and InitializaUndoRedoEnvironment must run before
 * most other methods.
 */
using EnumUtility;
using MelmeTia.Utility;
using SQLiteManager;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Forms;
using System.Windows.Markup;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using Application = System.Windows.Application;
using Binding = System.Windows.Data.Binding;
using ColorConverter = System.Windows.Media.ColorConverter;
using DataTable = System.Data.DataTable;
using MessageBox = System.Windows.MessageBox;
using Orientation = System.Windows.Controls.Orientation;
using RelativeSource = System.Windows.Data.RelativeSource;
using Style = System.Windows.Style;
using TextBox = System.Windows.Controls.TextBox;

namespace MelmeTia
{
    #region ManageLibraryDBModel
    /// <summary>   Manage library database model. </summary>
    public class ManageLibraryDBModel : INotifyPropertyChanged
    {
        #region member variable
        /// <summary>
        /// Supplies the grid, its parent control and m_arrShowedArrti, the list of attribute column
        /// names currently shown. It is set only through SetColumnCreater. The attribute, mapping,
        /// save and component-type methods dereference it without a null check, so it must be set
        /// before any of them runs.
        /// </summary>
        private DataGridColumnCreaterBase       m_ColumnCreater;
        /// <summary>
        /// Cache built once by the AvailableComptTypes getter. The IsSelected flags of its items
        /// decide which component types are loaded. ReloadAllComponentType, CheckAllComponentType,
        /// DeCheckAllComponentType, ComponentTypeOKClick and LoadOriginalTable iterate this field
        /// directly, so the getter must have run first. The SetRouteSpec methods return false
        /// instead when it is still null.
        /// </summary>
        private ReadOnlyCollection<OptionModel<e_ComponentTypes>> m_AvailableComptTypes;
        /// <summary>
        /// Set to true by LoadDefaultTable only when that load produced at least one row. Apart
        /// from the public setter, nothing in the class sets it back to false.
        /// </summary>
        private bool                            m_bDataTableInitialized;
        /// <summary>
        /// Created lazily by GetSQLiteConn, which also re-points the connection string on every
        /// call so it follows the current library path. The SQLiteDataAdapter fills below open and
        /// close this connection themselves when it is closed.
        /// </summary>
        private SQLiteConnection                m_SqliteConn;
        private DataSet                         m_dataSet;
        /// <summary>
        /// The single table the grid binds to. It is created in the constructor and never
        /// reassigned. Loads use Clear, Rows.Clear and Merge on this same instance, so the
        /// originator's SourceTable reference and the grid binding stay valid across reloads.
        /// </summary>
        private DataTable                       m_dataTable;
        //0: Ribbon Ctrl 1: UES plugin 2: only piping dll 
        private int                             m_AppTypeIndex;

        /// <summary>
        /// Undo and redo recorder, null until InitializaUndoRedoEnvironment runs.
        /// ChangeDataTableColumnUnit, RefreshDataGrid and UpdateColumnForColorItemSourceBinding
        /// check it for null, and LoadConfigTables returns early without it. The filter, save and
        /// column-change paths dereference it directly.
        /// </summary>
        protected DataTableOriginator           m_dtOriginator;
        #endregion

        /// <summary>
        /// Windows shell API that reports whether a path string names a network resource.
        /// GetNeedAddAttribute and GetDataTableByExpression use it to choose between reading
        /// through c_PipingLibSQLiteMgr and filling a local SQLiteDataAdapter.
        /// </summary>
        [DllImport("shlwapi.dll")]
        public static extern bool PathIsNetworkPath(string pszPath);

        #region property
        /// <summary>   Gets or sets a value indicating whether this object is data table initialized. </summary>
        ///
        /// <value> true if this object is data table initialized, false if not. </value>
        public bool IsDataTableInitialized
        {
            get { return m_bDataTableInitialized; }
            set { m_bDataTableInitialized = value; }
        }

        /// <summary>   Gets the data table. </summary>
        ///
        /// <value> The data grid table. </value>
        public DataTable DataGridTable
        {
            // Reading this property has side effects. Every read adds any color column registered
            // in FilterDataMgr.arrColumnColor that the table lacks and fills it with black.
            // OnPropertyChanged("DataGridTable") makes the binding read it again, which is how a
            // color column registered by MappingNewAttribute reaches the table.
            get
            {
                SWApiUtility.SetWaitCursor();
                UpdateColumnForColorItemSourceBinding(m_dataTable);
                SWApiUtility.SetNormalCursor();
                return m_dataTable;
            }
        }

        public ReadOnlyCollection<OptionModel<e_ComponentTypes>> AvailableComptTypes
        {
            get
            {
                // Built once. Later changes to the supported component types are not picked up,
                // and the same OptionModel instances keep their IsSelected flags for the life of
                // the model.
                if(m_AvailableComptTypes == null)
                {
                    List<OptionModel<e_ComponentTypes>> List_AvailableComptTypes = new List<OptionModel<e_ComponentTypes>>();
                    List<e_ComponentTypes> Support_CompTypes = AdminTool.AdminToolUtility.GetSupportComponentTypes();

                    int l_OrderCount = 0;
                    foreach (e_ComponentTypes CompType in Support_CompTypes)
                    {
                        String locName = String.Empty;
                        // The component type enum is first mapped to its database enum value,
                        // which then selects the user name. The same string is used for both the
                        // display name and the localized name.
                        String userName = locName = AdminTool.AdminToolUtility.GetStringCompTypeUserName((int)AdminTool.AdminToolUtility.GetDBCompTypeEnum((int)CompType));
                        // l_OrderCount records each type's position in the
                        // GetSupportComponentTypes order before sorting. For example, the third
                        // supported type gets 2.
                        List_AvailableComptTypes.Add(
                            new OptionModel<e_ComponentTypes>(userName, CompType, l_OrderCount++, locName));
                    }
                    // Ordering follows OptionModel's own comparison. The order numbers assigned
                    // above still keep each item's original position.
                    List_AvailableComptTypes.Sort();
                    // The read-only wrapper stops callers from adding or removing entries. The
                    // items themselves stay mutable, and their IsSelected flags are toggled
                    // throughout this class.
                    m_AvailableComptTypes = new ReadOnlyCollection<OptionModel<e_ComponentTypes>>(List_AvailableComptTypes);
                }

                return m_AvailableComptTypes;
            }
        }
        #endregion

        /// <summary>   Change data table column unit. </summary>
        ///
        /// <returns>   An int. </returns>
        private int ChangeDataTableColumnUnit()
        {
            // The preview unit is the unit Size1 currently holds, and the current unit is the one
            // to show. Every load and filter path resets the preview unit to meters just before
            // calling this method, because the rows arrive in meters (RecoverUnitSaveToDB converts
            // back to meters before saving).
            e_UnitType curUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetPreviewUnit();
            e_UnitType destUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();

            // Returns -1 when no conversion is needed and 0 after converting. No caller in this
            // class uses the result.
            if(curUnit == destUnit) return -1;

            if (m_dtOriginator != null)
            {
                // Writing the converted values back is bracketed by StopRecording and
                // ResumeRecording on the originator, when one exists.
                m_dtOriginator.StopRecording();
            }

            //convert unit
            for (int i = 0; i < m_dataTable.Rows.Count; i++)
            {
                // Size1 is read as text, and DBNull gives an empty string. Every row is passed
                // through ConvertTo from the preview unit to the current unit. The table must have
                // a Size1 column unless it has no rows.
                string size = m_dataTable.Rows[i]["Size1"].ToString();
                m_dataTable.Rows[i]["Size1"] = SWApiUtility.ConvertTo(size, curUnit, destUnit, true);
            }

            if (m_dtOriginator != null)
            {
                m_dtOriginator.ResumeRecording();
            }

            return 0;
        }
        #region  mutable variable
        /// <summary>
        /// Maps a database column name to the header string offered in its place. A mapped empty
        /// string hides that column from GetNeedAddAttribute and GetMappingAttributes. Unmapped
        /// columns are offered under their own name.
        /// </summary>
        Hashtable m_htUserAttriHeader = new Hashtable();
        /// <summary>
        /// Integer component-type values of the loaded tables, in selection order. Empty means
        /// nothing is loaded. The first entry picks the table that GetNeedAddAttribute and
        /// GetMappingAttributes query, and more than one entry makes those methods treat the grid
        /// as a composite table.
        /// </summary>
        private List<int> m_arrTableSelIndex = new List<int>();
        /// <summary>
        /// Distinct Isogen skey values seen in loaded or edited rows. They are appended to every
        /// SkeyItems list so that values outside the wizard's lists stay selectable.
        /// AddColumnForItemSourceBinding clears and rebuilds it, while OnColumnChanged and
        /// InsertNewExistSkey only add to it.
        /// </summary>
        private List<String> m_arrExistSkey = new List<string>();
        #endregion

        //constructor
        public ManageLibraryDBModel()
        {
            m_SqliteConn = null;
            m_dataSet = null;
            // The grid table is created empty here and kept for the life of the model.
            m_dataTable = new DataTable();
            m_dataSet = new DataSet();

            // The starting application type index is 1 when IsSWConnectedOrUES(true) is true and 0
            // otherwise; setAppTypeIndex can change it later. The load and filter paths recheck
            // IsSWConnectedOrUES at call time and combine that result with this index to pick a
            // query.
            if (SWApiUtility.IsSWConnectedOrUES(true))
            {
                m_AppTypeIndex = 1;
                return;
            }

            m_AppTypeIndex = 0;
        }

        /// <summary>   Query if grid loaded tables. </summary>
        ///
        /// <returns>   true if grid loaded tables, false if not. </returns>
        public bool IsGridLoadedTables()
        {
            // Reports whether any component type is selected, not whether rows exist. A selection
            // whose tables returned no rows still counts as loaded.
            if (m_arrTableSelIndex.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>   Sets a column creater. </summary>
        ///
        /// <param name="ColumnCreater">    The column creater. </param>
        public void SetColumnCreater(DataGridColumnCreaterBase ColumnCreater)
        {
            // Replaces the creater reference only. Neither the grid nor the shown-attribute list
            // is touched here.
            m_ColumnCreater = ColumnCreater;
        }

        /// <summary>   Refreshes the data grid. </summary>
        ///
        /// <param name="bIsLoadDefault">   true to is load default. </param>
        /// <returns>   An int. </returns>
        public int RefreshDataGrid(bool bIsLoadDefault)
        {
            // Clears the rows, then either reloads the current selection or falls back to the
            // default load of every type. Passing true empties the selection first, which forces
            // the default branch.
            SWApiUtility.SetWaitCursor();

            if (m_dataTable != null)
            {
                m_dataTable.Rows.Clear();
            }

            if(bIsLoadDefault)
            {
                m_arrTableSelIndex.Clear();
            }

            if (m_arrTableSelIndex.Count > 0)
            {
                // LoadConfigTables sets its own undo baseline. It does nothing at all if the
                // originator has not been created yet.
                LoadConfigTables(m_arrTableSelIndex);
            }
            else//load default table.
            {
                // LoadDefaultTable does not touch the originator, so the baseline and source table
                // are set right after it here.
                LoadDefaultTable();
               
                //init undo-redo material.
                if (m_dtOriginator != null)
                {
                    // The copy is the baseline for undo, and SourceTable points the originator at
                    // the live table the grid edits.
                    m_dtOriginator.dtOriginalSource = m_dataTable.Copy();
                    m_dtOriginator.SourceTable = m_dataTable;
                }
            }

            // Straight after a reload nothing is unsaved. Clearing the flag makes the next
            // SaveTableDataToDB return without prompting.
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// Lists the attributes that can still be added as grid columns. These are the columns of
        /// the first selected configuration table that are neither shown nor internal (ID, ModelID,
        /// ComponentID, SearchInCPTable, any UserAttributes name), plus RouteType and RouteSubType
        /// when not shown. Every entry is converted to its display name at the end.
        /// </summary>
        public List<string> GetNeedAddAttribute()
        {
            // Refreshes the connection string before the adapter below uses m_SqliteConn.
            GetSQLiteConn();

            List<String> availableAttriHeaders = new List<String>();

            // With nothing selected, an empty list is returned and no query runs.
            if (m_arrTableSelIndex.Count <= 0) return availableAttriHeaders;

            string dbTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(m_arrTableSelIndex[0]);

            string strExprssion;
            if (m_arrTableSelIndex.Count > 1)//composite Table
            {
                // A composite grid offers only the four temperature and pressure limit columns of
                // the first selected table. A single table offers all its columns.
                strExprssion = "SELECT TemperatureMin, PressureMin, PressureMax,TemperatureMax FROM " + dbTableName + ";";
            }
            else
            {
                strExprssion = "SELECT * FROM " + dbTableName + ";";
            }

            // A separate manager batch is opened here and closed after the using block. Its data
            // is only read when the library sits on a network path.
            c_PipingLibSQLiteMgr _LibSQLiteMgr = new c_PipingLibSQLiteMgr();
            string localDBPath = AdminTool.PipingDBUtility.GetDataBasePathName();
            _LibSQLiteMgr.SetDataBaseSource(localDBPath);
            _LibSQLiteMgr.StartCommit();

            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(strExprssion, m_SqliteConn))
            {
                try
                {
                    DataTable dataTable = new DataTable();
                    DataSet dataSet = new DataSet();
                    // A network path is read through the manager, and a local path through the
                    // adapter on m_SqliteConn. Either way only the column names of the result are
                    // used; the rows are ignored.
                    if (PathIsNetworkPath(localDBPath))
                    {
                        dataTable = _LibSQLiteMgr.GetDataTableByExpression(strExprssion);
                    }
                    else
                    {
                        dataAdapter.Fill(dataSet);
                        dataTable = dataSet.Tables[0];
                    }

                    // A result with no columns returns the empty list directly, without the
                    // RouteType and RouteSubType entries added below.
                    if (dataTable.Columns.Count <= 0) return availableAttriHeaders;

                    foreach (DataColumn column in dataTable.Columns)
                    {
                        string columnName = column.ColumnName;
                        string strColumnName = columnName;

                        //双引号表示处理用户属性
                        if (!m_ColumnCreater.m_arrShowedArrti.Contains(strColumnName) && !strColumnName.Equals("ID") 
                            && !strColumnName.Equals("ModelID") && !strColumnName.Equals("ComponentID") 
                            && !strColumnName.Equals("SearchInCPTable") && !strColumnName.Contains("UserAttributes"))
                        {
                            // A mapped header replaces the raw column name, and a mapped empty
                            // string drops the column. Unmapped columns are offered as they are.
                            if (m_htUserAttriHeader.ContainsKey(strColumnName))
                            {
                                string strValue = (string)m_htUserAttriHeader[strColumnName];//已经是typeSql化了
                                if (!strValue.Equals(""))
                                {
                                    availableAttriHeaders.Add(strValue);
                                }
                            }
                            else
                                availableAttriHeaders.Add(strColumnName);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failed query or fill is reported in a message box and the method goes on,
                    // so the caller still gets the routing attributes.
                    MessageBox.Show(ex.Message);
                }
            }

            _LibSQLiteMgr.EndCommit();

            //add routing type and subtype  attribute
            if (!m_ColumnCreater.m_arrShowedArrti.Contains("RouteType"))
            {
                // The routing attributes are appended whenever they are not already shown as grid
                // columns.
                availableAttriHeaders.Add("RouteType");
            }
            if (!m_ColumnCreater.m_arrShowedArrti.Contains("RouteSubType"))
            {
                availableAttriHeaders.Add("RouteSubType");
            }
            for (int i = 0; i < availableAttriHeaders.Count; i++)
            {
                // Conversion to display names happens last, so the shown-list checks and hashtable
                // lookups above all work on database names.
                availableAttriHeaders[i] = AdminTool.AdminToolUtility.GetDisplayNameFromDataBase(availableAttriHeaders[i]);
            }
            return availableAttriHeaders;
        }

        /// <summary>   Gets the mapping attributes. </summary>
        ///
        /// <returns>   The mapping attributes. </returns>
        public List<String> GetMappingAttributes()
        {
            // Same selection rules as GetNeedAddAttribute, but the query always goes through the
            // local adapter with no try/catch, so a failed query throws to the caller.
            // SearchInCPTable is not excluded here. A composite grid offers the routing, limit and
            // component description columns.
            GetSQLiteConn();

            List<string> mappingAttributeNames = new List<string>();

            if (m_arrTableSelIndex.Count <= 0) return mappingAttributeNames;

            string dbTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(m_arrTableSelIndex[0]);

            string strExprssion;
            if (m_arrTableSelIndex.Count > 1)//composite Table
            {
                strExprssion = "SELECT RouteType, RouteSubType, TemperatureMin, PressureMin, PressureMax, TemperatureMax,";
                strExprssion = strExprssion + "ComponentSchedule, ComponentClass, PartNumber, Description, Material, Manufacturer FROM ";
                // Listing Components and the configuration table together in FROM makes all the
                // named columns resolvable. Only the column names of the result are used.
                strExprssion = strExprssion + " Components, " + dbTableName + ";";//limits
            }
            else
            {
                strExprssion = "SELECT * FROM " + dbTableName + ";";
            }

            using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(strExprssion, m_SqliteConn))
            {
                DataTable dataTable = new DataTable();
                DataSet dataSet = new DataSet();
                dataAdapter.Fill(dataSet);
                dataTable = dataSet.Tables[0];

                // An empty schema returns an empty list, without the routing attributes.
                if (dataTable.Columns.Count <= 0) return mappingAttributeNames;

                foreach (DataColumn column in dataTable.Columns)
                {
                    string columnName = column.ColumnName;
                    string strColumnName = columnName;

                    //双引号表示处理用户属性
                    if (!m_ColumnCreater.m_arrShowedArrti.Contains(strColumnName) && !strColumnName.Equals("ID") 
                        && !strColumnName.Equals("ModelID") && !strColumnName.Equals("ComponentID") 
                        && !strColumnName.Contains("UserAttributes"))
                    {
                        if (m_htUserAttriHeader.ContainsKey(strColumnName))
                        {
                            string strValue = (string)m_htUserAttriHeader[strColumnName];//已经是typeSql化了
                            if (!strValue.Equals(""))
                            {
                                mappingAttributeNames.Add(strValue);
                            }
                        }
                        else
                            mappingAttributeNames.Add(strColumnName);
                        
                    }
                }
            }

            //add routing type and subtype  attribute
            if (!m_ColumnCreater.m_arrShowedArrti.Contains("RouteType") && !mappingAttributeNames.Contains("RouteType"))
            {
                // Here the routing names are also checked against the list built so far, so a
                // single-table query that already returned them does not add them twice.
                mappingAttributeNames.Add("RouteType");
            }
            if (!m_ColumnCreater.m_arrShowedArrti.Contains("RouteSubType") && !mappingAttributeNames.Contains("RouteSubType"))
            {
                mappingAttributeNames.Add("RouteSubType");
            }

            for (int i = 0; i < mappingAttributeNames.Count; i++)
            {
                mappingAttributeNames[i] = AdminTool.AdminToolUtility.GetDisplayNameFromDataBase(mappingAttributeNames[i]);
            }

            return mappingAttributeNames;
        }

        /// <summary>   Binding new column. </summary>
        ///
        /// <param name="strDB">            The database. </param>
        /// <param name="strColumn">        The column. </param>
        /// <param name="isSucceeded">      [out] true if succeeded. </param>
        public void BindingNewColumn(string strDB, string strColumn, out bool isSucceeded)
        {
            // Only a column that exists in the live table (exact, case-sensitive name match) can
            // be shown. On success the creater adds the grid column, the name is recorded as
            // shown, and the DataGridTable notification refreshes the binding. Through
            // OnPropertyChanged it also raises DataTableChangedEvent.
            bool bExist = IsColumnExistingInDataTable(strDB);
            if (bExist)
            {
                m_ColumnCreater.AddNewColumn(strDB, strColumn);
                isSucceeded = true;
                m_ColumnCreater.m_arrShowedArrti.Add(strDB);

                OnPropertyChanged("DataGridTable");
            }
            else
            {
                isSucceeded = false;
                // The warning and caption text come from resource keys. No column is added and
                // isSucceeded stays false.
                string strMsg = Resources.RTCSResource.LoadResource("Admin_Warning_NoExistProperty");
                string strTitle = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strMsg, strTitle);
            }
        }

        /// <summary>   Removes the added attribute described by the string remove. </summary>
        ///
        /// <param name="strRemove">    The remove. </param>
        public void RemoveAddedAttribute(string strRemove)
        {
            // Only the shown-attribute list and the changed flag are updated. Removing the grid
            // column itself is left to the caller or the creater.
            m_ColumnCreater.m_arrShowedArrti.Remove(strRemove);
            m_ColumnCreater.m_bDataGridColumnChanged = true;
        }

        /// <summary>   Mapping new attribute. </summary>
        ///
        /// <param name="strOriHeader">         The original header. </param>
        /// <param name="strHeadName">          Name of the header. </param>
        /// <param name="strColumnDisplay">     The column display. </param>
        /// <returns>   true if it succeeds, false if it fails. </returns>
        public bool MappingNewAttribute(string strOriHeader, string strHeadName, string strColumnDisplay)
        {
            // Replaces the grid column whose header HeadName equals strOriHeader with a template
            // column bound to strHeadName and colored by the column strHeadName + "Color". For
            // example, "Material" binds Text to Material and Foreground to MaterialColor. The
            // color column name is registered so that the DataGridTable getter creates it, filled
            // with black, on its next read.
            string strHeaderStyleColor = strHeadName + "Color";

            if(!FilterDataMgr.GetInstance.arrColumnColor.Contains(strHeaderStyleColor))
            {
                FilterDataMgr.GetInstance.arrColumnColor.Add(strHeaderStyleColor);
            }

            // Looks up the header style resource on the creater's parent control; the as cast
            // yields null if the resource is not a Style.
            Style dataGridColumnHeaderStyle = m_ColumnCreater.m_parentCtl.FindResource("headerTemp3ImagesStyle") as Style;
            ObservableCollection<DataGridColumn> listColumns = m_ColumnCreater.m_DataGrid.Columns;
            int IndexTemp = 0;
            myTemplateHeader headerPara = null;
            // IndexTemp counts the non-null headers before the match. Each header is cast to
            // myTemplateHeader, so a non-null header of any other type throws
            // InvalidCastException.
            foreach (DataGridColumn colomn in listColumns)
            {
                headerPara = (myTemplateHeader)colomn.Header;
                if (headerPara != null)
                {
                    string headerName = headerPara.HeadName;
                    if (strOriHeader == headerName)
                        break;
                    else
                        IndexTemp += 1;
                }
            }
            int iAttrIndex = IndexTemp;
            // headerPara holds the last header visited: the matching one after the break,
            // otherwise the final column's header. False is returned only when that header is
            // null, for example in an empty grid.
            if (headerPara == null)
            {
                return false;
            }
            myTemplateHeader headerNameTemp = new myTemplateHeader();
            headerNameTemp.HeadName = strHeadName;
            headerNameTemp.HeaderDisplayName = strColumnDisplay;
            headerNameTemp.HeaderFilter = headerPara.HeaderFilter;
            headerNameTemp.ImageDeletePath = headerPara.ImageDeletePath;
            headerNameTemp.ImageFilterPath = headerPara.ImageFilterPath;
            headerNameTemp.ImageSetting = headerPara.ImageSetting;
            // The shown-attribute list swaps the old name for the new one before the grid is
            // changed.
            m_ColumnCreater.m_arrShowedArrti.Remove(strOriHeader);
            m_ColumnCreater.m_arrShowedArrti.Add(strHeadName);
            XNamespace presentationns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
            // The cell template is built as an XElement tree in the WPF presentation XAML
            // namespace and parsed with XamlReader, so that the binding paths can come from
            // runtime strings.
            XElement bd = new XElement(presentationns + "TextBlock",
                new XAttribute("Foreground", "{Binding Path=" + strHeaderStyleColor + "}"),
                new XAttribute("Text", "{Binding Path=" + strHeadName + "}")
            );
            // The explicit xmlns attribute gives the parsed DataTemplate the presentation
            // namespace as its default.
            XElement root = new XElement(presentationns + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    bd
               );

            DataTemplate cellDataTemplate = System.Windows.Markup.XamlReader.Load(root.CreateReader()) as DataTemplate;
            DataGridTemplateColumn newAttrColomn = new DataGridTemplateColumn();
            newAttrColomn.HeaderStyle = dataGridColumnHeaderStyle;
            newAttrColomn.CellTemplate = cellDataTemplate;
            // The new header uses the standard delete, filter and setting images, with the new
            // display name and head name.
            newAttrColomn.Header = new myTemplateHeader(
              AdminTool.ImageResourceUtility.ImageDelete,
              AdminTool.ImageResourceUtility.ImageFilter,
              AdminTool.ImageResourceUtility.ImageSetting, strColumnDisplay, strHeadName);

            // The editing template is the same as the display template but uses a TextBox, whose
            // Text binding is two-way by default in WPF, so edits write back to the strHeadName
            // column.
            XElement bd2 = new XElement(presentationns + "TextBox",
                 new XAttribute("Foreground", "{Binding Path=" + strHeaderStyleColor + "}"),
                 new XAttribute("Text", "{Binding Path=" + strHeadName + "}")
             );
            XElement root2 = new XElement(presentationns + "DataTemplate",
                    new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    bd2
               );
            DataTemplate ediTemplateColum = System.Windows.Markup.XamlReader.Load(root2.CreateReader()) as DataTemplate;
            newAttrColomn.CellEditingTemplate = ediTemplateColum;

            // The creater keeps its column state before the grid's columns are replaced.
            m_ColumnCreater.SavePreExistingColumn();

            //mark that current library openning window modify the datagirdColums
            m_ColumnCreater.m_DataGrid.Columns.RemoveAt(iAttrIndex);
            // RemoveAt followed by Insert at the same index keeps the replaced column in the same
            // position.
            m_ColumnCreater.m_DataGrid.Columns.Insert(iAttrIndex, newAttrColomn);
            m_ColumnCreater.m_bDataGridColumnChanged = true;


            //add color attribut for user defined attribute..
            OnPropertyChanged("DataGridTable");

            return true;
        }

        /// <summary>   Gets data table row by column name. </summary>
        ///
        /// <param name="strColumnName">    Name of the column. </param>
        /// <returns>   The data table row by column name. </returns>
        public List<string> GetDataTableRowByColumnName(string strColumnName)
        {
            // Returns the distinct non-empty values of the column in row order. For example, "A",
            // "", "B", "A" gives ["A", "B"]. A null table or an unknown column gives an empty
            // list, and DBNull counts as empty.
            List<string> strItemSources = new List<string>();
            if (m_dataTable != null)
            {
                if (m_dataTable.Columns.Contains(strColumnName))
                {
                    for (int i = 0; i < m_dataTable.Rows.Count; i++)
                    {
                        string strColumnValue = m_dataTable.Rows[i][strColumnName].ToString();
                        if (!strColumnValue.Equals("") && !strItemSources.Contains(strColumnValue))
                            strItemSources.Add(strColumnValue);
                    }
                }
            }

            return strItemSources;
        }

        /// <summary>   Gets data table row by column name and index. </summary>
        ///
        /// <param name="strColumnName">    Name of the column. </param>
        /// <param name="index">            Zero-based index of the. </param>
        /// <returns>   The data table row by column name and index. </returns>
        public string GetDataTableRowByColumnNameAndIndex(string strColumnName,int index)
        {
            if (m_dataTable != null)
            {
                if (m_dataTable.Columns.Contains(strColumnName) && index < m_dataTable.Rows.Count)
                {
                    // index is the grid's row index; the grid shows the table's default view, which a
                    // click on a column header sorts.
                    string strColumnValue = m_dataTable.DefaultView[index][strColumnName].ToString();
                    // An empty value returns string.Empty, the same result as an unknown column or
                    // an index past the end.
                    if (!strColumnValue.Equals(""))
                    {
                        return strColumnValue;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>   Executes the show help operation. </summary>
        ///
        /// <returns>   An int. </returns>
        public int OnShowHelp()
        {
            // Opens the help file for the admin tool tab and always returns 0.
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool);
            return 0;
        }

        /// <summary>   Gets the data grid table. </summary>
        ///
        /// <returns>   The data grid table. </returns>
        public DataTable GetDataGridTable()
        {
            // Returns the live table directly, skipping the color-column update that reading
            // DataGridTable performs.
            return m_dataTable;
        }

        // filter functions

        /// <summary>   Query if 'strColumn' is attribute existed. </summary>
        ///
        /// <param name="strColumn">    The column. </param>
        /// <returns>   true if attribute existed, false if not. </returns>
        public bool IsAttributeExisted(string strColumn)
        {
            // The result is simply whether the shown-attribute list contains strColumn. An empty
            // list gives false.
            bool isAttriExisted = false;
            int columnCount = m_ColumnCreater.m_arrShowedArrti.Count;
            for (int i = 0; i < columnCount; i++)
            {
                if (m_ColumnCreater.m_arrShowedArrti.Contains(strColumn))
                {
                    isAttriExisted = true;
                    return isAttriExisted;
                }
            }
            return isAttriExisted;
        }

        /// <summary>   Gets the SQLite connect. </summary>
        private void GetSQLiteConn()
        {
            // The library path is read on every call, so a changed path takes effect at the next
            // query. "Version=3" selects the SQLite 3 file format.
            string strDataPathName = AdminTool.PipingDBUtility.GetDataBasePathName();
            string connectString = "Data Source=" + strDataPathName + ";Version=3;";
            if (m_SqliteConn == null)
            {
                m_SqliteConn = new SQLiteConnection(connectString, true);
            }
            else
                m_SqliteConn.ConnectionString = connectString;
        }

        /// <summary>   Loads the default table. </summary>
        public void LoadDefaultTable()
        {
            // Selects every available component type and loads all their tables. Clear removes the
            // rows but keeps the columns of earlier loads. The preview unit is reset to meters
            // before loading so the conversion in LoadAllConfig starts from meters.
            m_arrTableSelIndex.Clear();
            m_dataTable.Clear();
            //set library manager unit
            LibraryManagerUnit.GetLibraryManagerUnit().ResetPreviewUnit(e_UnitType.e_Meter);

            // IsSelected is set to true just before the test, so every available type is appended
            // in the collection's sorted order.
            foreach (OptionModel<e_ComponentTypes> model in AvailableComptTypes)
            {
                model.IsSelected = true;
                if (model.IsSelected)
                {
                    int Comptype_IntValue = (int)model.GetValue();
                    m_arrTableSelIndex.Add(Comptype_IntValue);
                }
            }

            // Notifies the checkbox list, which now shows every type selected.
            OnPropertyChanged("AvailableComptTypes");

            LoadAllConfig(m_arrTableSelIndex);

            // The initialized flag is set only when at least one row was loaded.
            if (m_dataTable.Rows.Count > 0) { m_bDataTableInitialized = true; }
        }

        /// <summary>   Loads all configuration. </summary>
        ///
        /// <param name="arrList">  The array list. </param>
        private void LoadAllConfig(List<int> arrList)
        {
            // Unlike LoadConfigTables, this load needs no originator and sets no undo baseline or
            // color columns. A StartCommit failure shows the library path with the exception text,
            // and the loop still runs afterwards.
            c_PipingLibSQLiteMgr _SqliteMgr = new c_PipingLibSQLiteMgr();
            string strPath = AdminTool.PipingDBUtility.GetDataBasePathName();
            _SqliteMgr.SetDataBaseSource(strPath);
            try
            {
                _SqliteMgr.StartCommit();
            }
            catch (Exception ex)
            {
                string strMsg1 = Resources.RTCSResource.LoadResource("CMM_RoutingLibPath_NotFound1");
                string strMsg2 = Resources.RTCSResource.LoadResource("CMM_RoutingLibPath_NotFound2");
                MessageBox.Show(strMsg1 + strPath + strMsg2 + ex.Message);
            }

            foreach (int CompType in arrList)
            {
                string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(CompType);
                // Component types without a configuration table name are skipped.
                if (strConfigTableName.Equals(""))
                {
                    continue;
                }

                DataTable dataTable;
                // Loader choice: connected with index 0 uses the merged table with the flag true;
                // connected with any other index uses the PLM ID table; not connected uses the
                // merged table with the flag false. For example, a model constructed while
                // connected has index 1 and gets GetConfigDataTableWithPLMIDs unless
                // setAppTypeIndex(0) was called.
                if (SWApiUtility.IsSWConnectedOrUES(true))
                {
                    int index = GetAppTypeIndex();
                    if (index == 0)
                    {
                        //for loading PID工程图材料库专用资源...
                        dataTable = _SqliteMgr.GetConfigDataTableMergedCompDataTable(strConfigTableName, true);
                    }
                    else
                    {
                        dataTable = _SqliteMgr.GetConfigDataTableWithPLMIDs(strConfigTableName);
                    }
                }
                else
                {
                    dataTable = _SqliteMgr.GetConfigDataTableMergedCompDataTable(strConfigTableName, false);
                }

                //add size1 for special component of piping
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    // For pipe and tube tables, Size1 is overwritten with NominalDiameter on every
                    // row, so the shared Size1 column that is converted and filtered holds the
                    // nominal diameter.
                    if (strConfigTableName.Equals("Configurations_Pipe") || strConfigTableName.Equals("Configurations_Tube"))
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            dataTable.Rows[i]["Size1"] = dataTable.Rows[i]["NominalDiameter"];
                        }
                    }

                    // Merge with MissingSchemaAction.Add adds any columns the live table lacks.
                    // Tables of different types therefore end up in one wide table, where a row
                    // holds DBNull in the other types' columns. When the tables carry primary
                    // keys, rows with equal keys are combined rather than appended.
                    m_dataTable.Merge(dataTable, true, MissingSchemaAction.Add);
                }
            }
            _SqliteMgr.EndCommit();

            //show m unit
            ChangeDataTableColumnUnit();

            // The item-source columns are added after the unit conversion. That step rebuilds the
            // table from a copy.
            AddColumnForItemSourceBinding(m_dataTable);
           
            // Raises PropertyChanged and, through OnPropertyChanged, DataTableChangedEvent as
            // well.
            OnPropertyChanged("DataGridTable");
        }

        /// <summary>   Loads the configuration tables. </summary>
        ///
        /// <param name="arrList">  The array list. </param>
        public void LoadConfigTables(List<int> arrList)
        {
            //no origin..
            if (m_dtOriginator == null) return;

            // Loads exactly the given component types. Before InitializaUndoRedoEnvironment this
            // method does nothing. An empty list clears only the rows and notifies the grid.
            if (arrList.Count <= 0)
            {
                m_dataTable.Rows.Clear();
                OnPropertyChanged("DataGridTable");
                return;
            }

            // Clear keeps the columns left by earlier loads, so columns of deselected types
            // remain, empty.
            m_dataTable.Clear();
            c_PipingLibSQLiteMgr _SqliteMgr = new c_PipingLibSQLiteMgr();
            string strPath = AdminTool.PipingDBUtility.GetDataBasePathName();
            _SqliteMgr.SetDataBaseSource(strPath);
            _SqliteMgr.StartCommit();

            foreach (int CompType in arrList)
            {
                string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(CompType);
                if (strConfigTableName.Equals(""))
                {
                    continue;
                }

                DataTable dataTable = null;
                // Uses the same loader choice as LoadAllConfig.
                if (SWApiUtility.IsSWConnectedOrUES(true))
                {
                    int index = GetAppTypeIndex();
                    if (index == 0)
                    {
                        dataTable = _SqliteMgr.GetConfigDataTableMergedCompDataTable(strConfigTableName, true);
                    }
                    else
                    {
                        dataTable = _SqliteMgr.GetConfigDataTableWithPLMIDs(strConfigTableName);
                    }
                }
                else
                {
                    dataTable = _SqliteMgr.GetConfigDataTableMergedCompDataTable(strConfigTableName, false);
                }


                // Empty or null results are not merged. For pipe and tube tables, NominalDiameter
                // is copied into Size1 first.
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    //add size1 for special component of piping
                    if (strConfigTableName.Equals("Configurations_Pipe") || strConfigTableName.Equals("Configurations_Tube"))
                    {
                        for (int i = 0; i < dataTable.Rows.Count; i++)
                        {
                            dataTable.Rows[i]["Size1"] = dataTable.Rows[i]["NominalDiameter"];
                        }
                    }

                    m_dataTable.Merge(dataTable, true, MissingSchemaAction.Add);
                }
            }
            _SqliteMgr.EndCommit();

            //add color attribute for user defined attribute and ....
            InitColumnForColorItemSourceBinding(m_dataTable);

            //default unit
            LibraryManagerUnit.GetLibraryManagerUnit().ResetPreviewUnit(e_UnitType.e_Meter);
            // Color columns are reset to black before conversion. The preview unit was reset to
            // meters just above, so Size1 goes from meters to the current unit.
            ChangeDataTableColumnUnit();

            // The item-source columns are added last, after conversion. That step clears the table
            // and merges a rebuilt copy back.
            AddColumnForItemSourceBinding(m_dataTable); //update a columnName for Binding display each row

            //init undo-redo material.
            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();

            // The undo baseline is refreshed just before this notification, which raises
            // DataTableChangedEvent and clears the undo log when a listener exists.
            OnPropertyChanged("DataGridTable");
        }

        /// <summary>   Gets the data table from database. </summary>
        ///
        /// <param name="strTabbleName">    Name of the tabble. </param>
        /// <returns>   The data table from database. </returns>
        private DataTable GetDataTableFromDB(string strTabbleName)
        {
            // Joins the named configuration table with Components on ComponentID. An empty name or
            // any exception returns null.
            if (strTabbleName == "")
                return null;
            try
            {
                DataTable dataTable = new DataTable();
                DataSet dataSet = new DataSet();
                GetSQLiteConn();

                string strConnection = "SELECT* FROM " + strTabbleName
                                       + ", Components WHERE "
                                       + strTabbleName + ".ComponentID=Components.ID;";

                using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(strConnection, m_SqliteConn))
                {
                    dataAdapter.Fill(dataSet);
                    dataTable = dataSet.Tables[0];
                }

                return dataTable;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>   Gets the data table by expression. </summary>
        ///
        /// <param name="strExpression">    The expression. </param>
        /// <returns>   The data table by expression. </returns>
        private DataTable GetDataTableByExpression(string strExpression)
        {
            // An empty expression returns null. A network path is read through the manager. A
            // local path is filled through the adapter, and its Size1 column is retyped to string
            // by the manager. Errors on the local path are shown in a message box and return null.
            if (strExpression == "")
                return null;
            DataTable dataTable = new DataTable();
            DataSet dataSet = new DataSet();
            c_PipingLibSQLiteMgr _SqliteMgr = new c_PipingLibSQLiteMgr();
            string strPath = AdminTool.PipingDBUtility.GetDataBasePathName();
            _SqliteMgr.SetDataBaseSource(strPath);
            _SqliteMgr.StartCommit();

            if (PathIsNetworkPath(strPath))
            {
                dataTable = _SqliteMgr.GetDataTableByExpression(strExpression);
                // The batch is closed again, as GetNeedAddAttribute does, so later writes commit.
                _SqliteMgr.EndCommit();
                return dataTable;
            }
            // The manager batch is closed again before the local adapter path runs.
            _SqliteMgr.EndCommit();
            try
            {
                GetSQLiteConn();

                using (SQLiteDataAdapter dataAdapter = new SQLiteDataAdapter(strExpression, m_SqliteConn))
                {
                    dataAdapter.Fill(dataSet);
                    dataTable = dataSet.Tables[0];
                    // Only the local-path table gets this retyping; network results are returned
                    // as the manager produced them.
                    if (dataTable != null && dataTable.Columns.Contains("Size1"))
                        _SqliteMgr.ChangeSizeColumnTypeToString(ref dataTable);
                    return dataTable;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        /// <summary>   Saves the table data to database. </summary>
        ///
        /// <param name="bOKBtn">   true to OK button. </param>
        /// <returns>   An int. </returns>
        public int SaveTableDataToDB(bool bOKBtn)
        {
            // Nothing happens unless a cell changed since the last load or save. With bOKBtn true
            // the data is saved without asking. With false the user is asked Yes or No. The
            // changed flag is cleared either way, so declined edits are not prompted for again.
            if (FilterDataMgr.GetInstance.DataTableCellValueChanged)
            {
                if (bOKBtn)
                {
                    //receover member
                    DataTable _temp = this.m_dataTable.Copy();

                    //非米单位处理
                    RecoverUnitSaveToDB(ref _temp);
                    //save table data to database
                    AdminTool.SaveData.SaveRTLibraryDataBase SaveLib = new AdminTool.SaveData.SaveRTLibraryData();

                    // The saver gets a copy of the selection. If the count of that copy differs
                    // afterwards, the table is fully reloaded; otherwise only the undo baseline is
                    // refreshed.
                    List<int> listIndex = new List<int>();
                    for (int i = 0; i < m_arrTableSelIndex.Count; i++)
                    {
                        listIndex.Add(m_arrTableSelIndex[i]);
                    }

                    // Saves the copy whose Size1 values were converted back to meters, together
                    // with the filter manager and the shown-attribute list.
                    SaveLib.SaveTableDataToDB(_temp, listIndex, FilterDataMgr.GetInstance, m_ColumnCreater.m_arrShowedArrti);

                    SWApiUtility.SetWaitCursor();
                    //data saved , update the data source
                    if (listIndex.Count != m_arrTableSelIndex.Count)
                    {
                        LoadConfigTables(m_arrTableSelIndex);
                    }
                    else
                    {
                        m_dtOriginator.dtOriginalSource = m_dataTable.Copy();
                    }
                    // Resets every color column to black, removing the red marks of cells that
                    // were just saved.
                    InitColumnForColorItemSourceBinding(m_dataTable);
                    // Clears the undo log when a listener is subscribed, then raises
                    // DataTableChangedEvent.
                    OnDataTableChanged();
                    SWApiUtility.SetNormalCursor();
                }
                else
                {
                    //数据发生改变，保存先新数据
                    string strMsg = Resources.RTCSResource.LoadResource("CMM_ChangeValueSaveQues");
                    string strTitle = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    // Answering No leaves the table as it is; the changed flag is still cleared
                    // after this branch.
                    if (MessageBox.Show(strMsg, strTitle, MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                    {
                        //receover member
                        DataTable _temp = this.m_dataTable.Copy();

                        //非米单位处理
                        RecoverUnitSaveToDB(ref _temp);

                        //save table data to database
                        AdminTool.SaveData.SaveRTLibraryDataBase SaveLib = new AdminTool.SaveData.SaveRTLibraryData();

                        // Same copy-and-compare handling of the selection as in the OK-button
                        // branch.
                        List<int> listIndex = new List<int>();
                        for (int i = 0; i < m_arrTableSelIndex.Count; i++)
                        {
                            listIndex.Add(m_arrTableSelIndex[i]);
                        }

                        SaveLib.SaveTableDataToDB(_temp, listIndex, FilterDataMgr.GetInstance, m_ColumnCreater.m_arrShowedArrti);

                        SWApiUtility.SetWaitCursor();
                        //data saved , update the data source
                        if (listIndex.Count != m_arrTableSelIndex.Count)
                        {
                            LoadConfigTables(m_arrTableSelIndex);
                        }
                        else
                        {
                            //init undo-redo material.
                            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();
                        }
                        InitColumnForColorItemSourceBinding(m_dataTable);
                        OnDataTableChanged();
                        SWApiUtility.SetNormalCursor();
                    }
                }
                // Cleared in both branches, including when the user declined to save.
                FilterDataMgr.GetInstance.DataTableCellValueChanged = false;
            }

            return 0;
        }

        /// <summary>   Recover unit save to database. </summary>
        ///
        /// <param name="dtTemp">   [in,out] The dt temporary. </param>
        /// <returns>   An int. </returns>
        private int RecoverUnitSaveToDB(ref DataTable dtTemp)
        {
            // Converts Size1 on the copy from the current display unit to meters, row by row. The
            // copy has the same row count as the live table, so the loop bound matches.
            e_UnitType curUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
            for (int i = 0; i < m_dataTable.Rows.Count; i++)
            {
                string size = dtTemp.Rows[i]["Size1"].ToString();
                dtTemp.Rows[i]["Size1"] = SWApiUtility.ConvertTo(size, curUnit, e_UnitType.e_Meter, true);
            }

            return 0;
        }

        /// <summary>   Query if 'strColumnName' is column existing in data table. </summary>
        ///
        /// <param name="strColumnName">    Name of the column. </param>
        /// <returns>   true if column existing in data table, false if not. </returns>
        public bool IsColumnExistingInDataTable(string strColumnName)
        {
            // Compares names with ==, so the case must match exactly.
            foreach (DataColumn dc in m_dataTable.Columns)
            {
                if (dc.ColumnName == strColumnName)
                {
                    return true;
                }
            }
            return false;
        }

        // 选项卡响应函数
        /// <summary>   Reloads all component type. </summary>
        public void ReloadAllComponentType()
        {
            // Resets the checkboxes to the types actually loaded, discarding checkbox changes that
            // were never confirmed. Duplicate entries in the selection have no extra effect.
            int iCompValue;
            bool isNeedDeselect;
            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                iCompValue = (int)model.GetValue();
                isNeedDeselect = true;
                for (int i = 0; i < m_arrTableSelIndex.Count; i++)
                {
                    if (iCompValue == m_arrTableSelIndex[i])
                    {
                        model.IsSelected = true;
                        isNeedDeselect = false;
                    }
                }
                if (isNeedDeselect)
                {
                    model.IsSelected = false;
                }
            }

            OnPropertyChanged("AvailableComptTypes");
        }

        /// <summary>   Check all component type. </summary>
        public void CheckAllComponentType()
        {
            // Changes flags only; nothing is reloaded until ComponentTypeOKClick.
            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                model.IsSelected = true;
            }

            OnPropertyChanged("AvailableComptTypes");
        }

        /// <summary>   De check all component type. </summary>
        public void DeCheckAllComponentType()
        {
            // Changes flags only; OK with nothing checked then loads an empty table.
            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                model.IsSelected = false;
            }

            OnPropertyChanged("AvailableComptTypes");
        }

        /// <summary>   Component type ok click. </summary>
        public void ComponentTypeOKClick()
        {
            //first save the data table first..
            SaveTableDataToDB(false);

            // The save prompt above runs first, while the old selection and table still hold the
            // pending edits. The columns are then reset, the selection is rebuilt from the
            // checkboxes, and the tables are reloaded.
            SWApiUtility.SetWaitCursor();
            m_ColumnCreater.Initialize();
            m_arrTableSelIndex.Clear();
            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                if (model.IsSelected)
                {
                    int Comptype_IntValue = (int)model.GetValue();
                    m_arrTableSelIndex.Add(Comptype_IntValue);
                }
            }

            LoadConfigTables(m_arrTableSelIndex);
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>   Loads the original table. </summary>
        public void LoadOriginalTable()
        {
            // Reloads from the checked types without any save prompt, discarding unsaved edits,
            // and clears the changed flag.
            m_arrTableSelIndex.Clear();
            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                if (model.IsSelected)
                {
                    int Comptype_IntValue = (int)model.GetValue();
                    m_arrTableSelIndex.Add(Comptype_IntValue);
                }
            }

            LoadConfigTables(m_arrTableSelIndex);
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;
        }

        /// <summary>   Executes the filter string operation. </summary>
        ///
        /// <param name="strHeadName">      Name of the column. </param>
        /// <param name="strExpression">    The expression. </param>
        public void RunFilterString(string strHeadName, string strExpression)
        {
            //first save the data table first..
            SaveTableDataToDB(false);

            // The save prompt runs first because the rows are cleared next. The string filter for
            // this header is then stored or updated in FilterDataMgr. Every selected type is
            // re-queried with all active filters, merged, converted and given a new undo baseline.
            SWApiUtility.SetWaitCursor();

            m_dataTable.Rows.Clear();

            FilterDataMgr _FilterDataManager = FilterDataMgr.GetInstance;
            List<FilterData> listFilterData = _FilterDataManager.GetFilterData;
            FilterData filterData = _FilterDataManager.GetFilterDataByHeaderName(strHeadName);
            // There is one filter entry per header name, and an existing entry of any type is
            // switched to a string filter.
            if (filterData == null)
            {
                FilterData tempFilterData = new FilterData();
                tempFilterData.HeaderName = strHeadName;
                tempFilterData.FilterStrValue = strExpression;
                tempFilterData.FilterType = FilterType_e.swFilterString;
                _FilterDataManager.AddFilterData(tempFilterData);
            }
            else
            {
                filterData.FilterStrValue = strExpression;
                filterData.FilterType = FilterType_e.swFilterString;
            }

            foreach (int i in m_arrTableSelIndex)
            {
                // Each selected type is queried separately with its own SQL, and the results are
                // merged into the cleared table.
                String strFilterExpression = GetFilterExpression(i);
                DataTable dataTable = GetDataTableByExpression(strFilterExpression);

                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(i);
                    if (strConfigTableName.Equals("Configurations_Pipe") || strConfigTableName.Equals("Configurations_Tube"))
                    {
                        for (int j = 0; j < dataTable.Rows.Count; j++)
                        {
                            dataTable.Rows[j]["Size1"] = dataTable.Rows[j]["NominalDiameter"];
                        }
                    }

                    m_dataTable.Merge(dataTable, true, MissingSchemaAction.Add);

                }
            }

            //change unit convert
            LibraryManagerUnit.GetLibraryManagerUnit().ResetPreviewUnit(e_UnitType.e_Meter);
            // Here the item-source columns are added before the unit conversion, the reverse of
            // LoadConfigTables. The preview unit was reset to meters just above.
            AddColumnForItemSourceBinding(m_dataTable);
            ChangeDataTableColumnUnit();

            OnPropertyChanged("DataGridTable");

            //init undo-redo material.
            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();

            //对所有筛选作用后
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>   Executes the filter string operation. </summary>
        ///
        /// <param name="strHeadName">          Name of the column. </param>
        /// <param name="strExpressions">       The expressions. </param>
        public void RunFilterString(string strHeadName, List<string> strExpressions)
        {
            // An empty list returns before any save prompt. Each expression in turn becomes the
            // header's filter and all selected types are queried, so the rows are the union of
            // matches. For example, ["A", "B"] on Material merges rows LIKE 'A%' with rows LIKE
            // 'B%'. The stored filter keeps the last expression.
            if(strExpressions.Count == 0)
            {
                return;
            }
            //first save the data table first..
            SaveTableDataToDB(false);
            SWApiUtility.SetWaitCursor();

            m_dataTable.Rows.Clear();

            foreach (string strExpression in strExpressions)
            {
                FilterDataMgr _FilterDataManager = FilterDataMgr.GetInstance;
                List<FilterData> listFilterData = _FilterDataManager.GetFilterData;
                // The first pass may add the entry; later passes update that same entry.
                FilterData filterData = _FilterDataManager.GetFilterDataByHeaderName(strHeadName);
                if (filterData == null)
                {
                    FilterData tempFilterData = new FilterData();
                    tempFilterData.HeaderName = strHeadName;
                    tempFilterData.FilterStrValue = strExpression;
                    tempFilterData.FilterType = FilterType_e.swFilterString;
                    _FilterDataManager.AddFilterData(tempFilterData);
                }
                else
                {
                    filterData.FilterStrValue = strExpression;
                    filterData.FilterType = FilterType_e.swFilterString;
                }

                foreach (int i in m_arrTableSelIndex)
                {
                    //单个筛选过滤条件
                    String strFilterExpression = GetCustomFilterExpression(i);
                    // Each expression and type pair runs its own query, and the matches are merged
                    // into the table.
                    DataTable dataTable = GetDataTableByExpression(strFilterExpression);
                    if (dataTable != null && dataTable.Rows.Count > 0)
                    {
                        string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(i);
                        if (strConfigTableName.Equals("Configurations_Pipe") || strConfigTableName.Equals("Configurations_Tube"))
                        {
                            for (int j = 0; j < dataTable.Rows.Count; j++)
                            {
                                dataTable.Rows[j]["Size1"] = dataTable.Rows[j]["NominalDiameter"];
                            }
                        }
                        m_dataTable.Merge(dataTable, true, MissingSchemaAction.Add);
                    }
                }
            }

            //change unit convert
            LibraryManagerUnit.GetLibraryManagerUnit().ResetPreviewUnit(e_UnitType.e_Meter);
            // Same post-processing order as the single-expression overload.
            AddColumnForItemSourceBinding(m_dataTable);
            ChangeDataTableColumnUnit();

            OnPropertyChanged("DataGridTable");

            //init undo-redo material.
            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();

            //对所有筛选作用后
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>   Gets the custom filter expression. </summary>
        ///
        /// <param name="nTableIndex">  Zero-based index of the table. </param>
        /// <returns>   The custom filter expression. </returns>
        private string GetCustomFilterExpression(int nTableIndex)
        {
            // Builds the SQL for one component type: a join with Components filtered by
            // application type, plus one AND clause per active filter. For example, a Material
            // filter of St'l gives AND Material LIKE 'St''l%'. The statement always ends with a
            // semicolon.
            string strExpression = "";

            string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(nTableIndex);
            int nAppTypeIndex = GetAppTypeIndex();
            //0: ribbon ctrl 1:UES plugin 2: piping dll without SWconnection
            if (nAppTypeIndex == 0)
            {
                //不带有兼容性信息

                if (SWApiUtility.IsSWConnectedOrUES(true))
                {
                    // Index 0 while connected keeps only components with a NULL SwDocID. Index 0
                    // while not connected keeps all components. Any other index requires SwDocID
                    // != '', which in SQL also excludes NULL.
                    strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID AND Components.SwDocID IS NULL";
                }
                else
                {
                    strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID";
                }

            }
            else//plm make piping down without sw connect the same as "1" colummn,so...
            {
                strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID AND Components.SwDocID != ''";
            }

            List<FilterData> FilterDataList = FilterDataMgr.GetInstance.GetFilterData;
            foreach (FilterData data in FilterDataList)
            {
                if (data.FilterType == FilterType_e.swFilterString)//字符串过滤
                {
                    string strHeadName = data.HeaderName;
                    string strFilterValue = data.FilterStrValue;
                    // An empty value adds no condition, so clearing the text disables the filter
                    // without removing its entry.
                    if (strFilterValue == "") continue;
                    // Single quotes are doubled so the value stays inside the SQL string literal.
                    strFilterValue = strFilterValue.Replace("'", "''");
                    // ComponentSchedule matches anywhere in the value, other columns match as a
                    // prefix. SQLite's LIKE ignores case for ASCII letters by default.
                    if (strHeadName.Equals("ComponentSchedule"))//schedule column
                    {
                        strExpression = strExpression + " AND " + strHeadName + " LIKE '%" + strFilterValue + "%'";
                    }
                    else
                    {
                        strExpression = strExpression + " AND " + strHeadName + " LIKE '" + strFilterValue + "%'";
                    }
                }
                else if (data.FilterType == FilterType_e.swFilterDecimal)
                {
                    string strHeadName = data.HeaderName;
                    double lowerValue = data.FilterMinValue;
                    double highValue = data.FilterMaxValue;
                    // Infinite bounds mark an open side, and when both are infinite no condition
                    // is added. Finite bounds are in the display unit and are converted to meters
                    // whatever the column. For example, (-∞, 100) gives AND col<= followed by
                    // ConvertToMeter(100). Invariant culture keeps '.' as the decimal separator.
                    e_UnitType destUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();

                    //有大于或小于
                    if (!lowerValue.Equals(double.NegativeInfinity) || !highValue.Equals(double.PositiveInfinity))
                    {
                        if (lowerValue.Equals(double.NegativeInfinity))
                        {
                            highValue = SWApiUtility.ConvertToMeter(highValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + "<=" + highValue.ToString(CultureInfo.InvariantCulture);
                        }
                        else if (highValue.Equals(double.PositiveInfinity))
                        {
                            lowerValue = SWApiUtility.ConvertToMeter(lowerValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + " >=" + lowerValue.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            highValue = SWApiUtility.ConvertToMeter(highValue, destUnit); ;
                            lowerValue = SWApiUtility.ConvertToMeter(lowerValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + " >= " + lowerValue.ToString(CultureInfo.InvariantCulture) +
                                            " AND " + strHeadName + "<=" + highValue.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            strExpression = strExpression + ";";
            return strExpression;
        }

        /// <summary>   Executes the filter decimal operation. </summary>
        ///
        /// <param name="strHeadName">  Name of the column. </param>
        /// <param name="dFrom">        Source for the. </param>
        /// <param name="dTo">          to. </param>
        public void RunFilterDecimal(string strHeadName, double dFrom, double dTo)
        {
            //first save the data table first..
            SaveTableDataToDB(false);

            // Same flow as the single-expression RunFilterString, but stores a decimal range.
            // dFrom or dTo may be infinite for an open end.
            SWApiUtility.SetWaitCursor();

            m_dataTable.Rows.Clear();

            FilterDataMgr _FilterDataManager = FilterDataMgr.GetInstance;
            List<FilterData> listFilterData = _FilterDataManager.GetFilterData;
            FilterData filterData = _FilterDataManager.GetFilterDataByHeaderName(strHeadName);
            if (filterData == null)
            {
                FilterData tempFilterData = new FilterData();
                tempFilterData.HeaderName = strHeadName;
                tempFilterData.FilterType = FilterType_e.swFilterDecimal;
                tempFilterData.FilterMaxValue = dTo;
                tempFilterData.FilterMinValue = dFrom;
                _FilterDataManager.AddFilterData(tempFilterData);
            }
            else
            {
                filterData.FilterMinValue = dFrom;
                filterData.FilterMaxValue = dTo;
                filterData.FilterType = FilterType_e.swFilterDecimal;
            }

            foreach (int i in m_arrTableSelIndex)
            {
                String strFilterExpression = GetFilterExpression(i);
                DataTable dataTable = GetDataTableByExpression(strFilterExpression);
                if (dataTable != null && dataTable.Rows.Count > 0)
                {
                    string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(i);
                    if (strConfigTableName.Equals("Configurations_Pipe") || strConfigTableName.Equals("Configurations_Tube"))
                    {
                        for (int j = 0; j < dataTable.Rows.Count; j++)
                        {
                            dataTable.Rows[j]["Size1"] = dataTable.Rows[j]["NominalDiameter"];
                        }
                    }

                    m_dataTable.Merge(dataTable, true, MissingSchemaAction.Add);
                }
            }

            //change unit convert
            LibraryManagerUnit.GetLibraryManagerUnit().ResetPreviewUnit(e_UnitType.e_Meter);
            AddColumnForItemSourceBinding(m_dataTable);
            ChangeDataTableColumnUnit();

            OnPropertyChanged("DataGridTable");

            //init undo-redo material.
            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();

            //对所有筛选作用后
            FilterDataMgr.GetInstance.DataTableCellValueChanged = false;

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>   Gets the type of the column filter. </summary>
        ///
        /// <param name="strHeaderName">    Name of the column. </param>
        /// <returns>   The column filter type. </returns>
        public FilterType_e GetColumnFilterType(string strHeaderName)
        {
            // Returns the type of the first filter entry whose header name matches exactly, or
            // swFilterInvalid when none does.
            List<FilterData> FilterDataList = FilterDataMgr.GetInstance.GetFilterData;
            foreach (FilterData data in FilterDataList)
            {
                if (data.HeaderName == strHeaderName)
                {
                    return data.FilterType;
                }
            }

            return FilterType_e.swFilterInvalid;
        }

        /// <summary>   Gets the filter expression. </summary>
        ///
        /// <param name="nTableIndex">  Zero-based index of the table. </param>
        /// <returns>   The filter expression. </returns>
        private string GetFilterExpression(int nTableIndex)
        {
            // Builds the same SQL as GetCustomFilterExpression, with the same application-type
            // base queries and filter clauses. The two must give the same results for the filter
            // overloads to agree.
            string strExpression = "";

            string strConfigTableName = AdminTool.AdminToolUtility.GetConfigDataBaseTableNameByCompType(nTableIndex);
            int nAppTypeIndex = GetAppTypeIndex();
            //0: ribbon ctrl 1:UES plugin 2: piping dll without SWconnection
            if (nAppTypeIndex == 0)
            {
                //不带有兼容性信息

                if (SWApiUtility.IsSWConnectedOrUES(true))
                {
                    // Index 0 while connected keeps only components with a NULL SwDocID.
                    strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID AND Components.SwDocID IS NULL";
                }
                else
                {
                    strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID";
                }

            }
            else//plm make piping down without sw connect the same as "1" colummn,so...
            {
                // Any nonzero index requires a non-empty SwDocID; NULL fails this test too.
                strExpression = "SELECT* FROM " + strConfigTableName
                           + ", Components WHERE " + strConfigTableName + ".ComponentID=Components.ID AND Components.SwDocID != ''";
            }

            List<FilterData> FilterDataList = FilterDataMgr.GetInstance.GetFilterData;
            foreach (FilterData data in FilterDataList)
            {
                if (data.FilterType == FilterType_e.swFilterString)//字符串过滤
                {
                    string strHeadName = data.HeaderName;
                    string strFilterValue = data.FilterStrValue;

                    // An empty value adds no condition and a quote in the value is doubled.
                    if (strFilterValue == "") continue;
                    strFilterValue = strFilterValue.Replace("'", "''");

                    if (strHeadName.Equals("ComponentSchedule"))
                    {
                        strExpression = strExpression + " AND " + strHeadName + " LIKE '%" + strFilterValue + "%'";
                    }
                    else
                    {
                        strExpression = strExpression + " AND " + strHeadName + " LIKE '" + strFilterValue + "%'";
                    }
                }
                else if (data.FilterType == FilterType_e.swFilterDecimal)
                {
                    string strHeadName = data.HeaderName;
                    double lowerValue = data.FilterMinValue;
                    double highValue = data.FilterMaxValue;
                    e_UnitType destUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();

                    //有大于或小于
                    if (!lowerValue.Equals(double.NegativeInfinity) || !highValue.Equals(double.PositiveInfinity))
                    {
                        if (lowerValue.Equals(double.NegativeInfinity))
                        {
                            highValue = SWApiUtility.ConvertToMeter(highValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + "<=" + highValue.ToString(CultureInfo.InvariantCulture);
                        }
                        else if (highValue.Equals(double.PositiveInfinity))
                        {
                            lowerValue = SWApiUtility.ConvertToMeter(lowerValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + " >=" + lowerValue.ToString(CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            highValue = SWApiUtility.ConvertToMeter(highValue, destUnit); ;
                            lowerValue = SWApiUtility.ConvertToMeter(lowerValue, destUnit); ;
                            strExpression = strExpression + " AND " + strHeadName + " >= " + lowerValue.ToString(CultureInfo.InvariantCulture) +
                                            " AND " + strHeadName + "<=" + highValue.ToString(CultureInfo.InvariantCulture);
                        }
                    }
                }
            }
            // The statement is closed with a semicolon.
            strExpression = strExpression + ";";
            return strExpression;
        }

        /// <summary>   Event queue for all listeners interested in DataTableChanged events. </summary>
        public event EventHandler DataTableChangedEvent;

        /// <summary>   Executes the data table changed action. </summary>
        private void OnDataTableChanged()
        {
            //clear undo-redo log.
            EventHandler handler = DataTableChangedEvent;
            // The undo log is cleared only when a listener is subscribed. With none, the recorded
            // history survives reloads.
            if (handler != null)
            {
                m_dtOriginator.ClearLog();
                handler(this, EventArgs.Empty);
            }
        }

        //support editcolumn component type,subtype,skegy dynamic binding.
        /// <summary>   Inserts a new exist skey. </summary>
        ///
        /// <param name="strNewSkey">   The new skey. </param>
        /// <returns>   An int. </returns>
        public int InsertNewExistSkey(string strNewSkey)
        {
            // Adds the skey once, ignoring duplicates, so it appears in the SkeyItems lists that
            // OnColumnChanged builds later. AddColumnForItemSourceBinding clears this list when it
            // runs. Always returns 0.
            if (!m_arrExistSkey.Contains(strNewSkey))
            {
                m_arrExistSkey.Add(strNewSkey);
            }
            return 0;
        }

        //Event Change

        /// <summary>   Executes the column changed action. </summary>
        ///
        /// <param name="sender">   Source of the. </param>
        /// <param name="e">        The DataColumnChangeEventArgs to process. </param>
        protected void OnColumnChanged(object sender, DataColumnChangeEventArgs e) //add a column "ComponentType"
        {
            //convert a column.
            //change type cascade change subtype,skegy
            m_dtOriginator.StopRecording();
            // Rows sharing a ComponentName are kept consistent. A change to ComponentType,
            // ComponentSubType, RouteType, RouteSubType, Description or IsogenSkey in one row is
            // copied to every row with the same name. For example, two "Elbow90" rows of different
            // sizes both get the new type, and both get rebuilt subtype and skey lists.
            if (e.Column.ColumnName == "ComponentType")
            {
                DataTable dataTable = sender as DataTable;
                if (dataTable == null) return;
                string strTargetComponentName = e.Row["ComponentName"].ToString();
                string strNewModifiedComponentType = e.ProposedValue.ToString();

                // The type and subtype lookup tables are fetched again for each event.
                DataTable dtComponentType = AdminTool.AdminToolUtility.GetComponentTypeDataTable();
                DataTable dtComponentSubType = AdminTool.AdminToolUtility.GetComponentSubTypeDataTable();

                // The current skey of every row is recorded before the lists are built, so skeys
                // already in use stay selectable.
                foreach (DataRow row in dataTable.Rows)
                {
                    string strSkegy = row["IsogenSkey"].ToString();
                    if (!m_arrExistSkey.Contains(strSkegy))
                    {
                        m_arrExistSkey.Add(strSkegy);
                    }
                }

                foreach (DataRow targetRow in dataTable.Rows)
                {
                    string strTempRowNodeName = targetRow["ComponentName"] as string;
                    // Names are matched exactly. The edited row matches as well, so its own lists
                    // are rebuilt.
                    if (strTargetComponentName.Equals(strTempRowNodeName))//logical name consistency
                    {
                        if (dataTable.Columns.Contains("ComponentSubTypeItems") && dataTable.Columns.Contains("ComponentSubTypeAvailable"))//subtype
                        {
                            //modify cascade subtype list
                            List<string> listSubType = new List<string>();
                            // An empty subtype list disables the subtype cell. A non-empty one
                            // starts with an empty entry.
                            GetSubComponentTypes(strNewModifiedComponentType, ref listSubType, dtComponentType, dtComponentSubType);
                            targetRow["ComponentSubTypeItems"] = new ReadOnlyCollection<string>(listSubType);
                            //modify cascade subtype availability
                            //for delete subType row...
                            if (listSubType.Count != 0)
                            {
                                targetRow["ComponentSubTypeAvailable"] = true;
                            }
                            else
                            {
                                targetRow["ComponentSubTypeAvailable"] = false;
                            }

                        }

                        if (dataTable.Columns.Contains("SkeyItems"))//skegy
                        {
                            //modify cascade skegy list
                            List<string> listIsogenSkegys = new List<string>();
                            // The list is an empty entry, then the wizard skeys for the new type,
                            // then every known skey not yet present.
                            GetSkeysByComponentType(strNewModifiedComponentType, ref listIsogenSkegys, dtComponentType, dtComponentSubType);
                            //加上数据库原有的skegy,但是不属于Admin许可skegy...
                            for (int i = 0; i < m_arrExistSkey.Count; i++)
                            {
                                if(!listIsogenSkegys.Contains(m_arrExistSkey[i]))
                                {
                                    listIsogenSkegys.Add(m_arrExistSkey[i]);
                                }
                            }
                            targetRow["SkeyItems"] = new ReadOnlyCollection<string>(listIsogenSkegys);
                            //modify cascade skegy availability
                            //如果无速记码，默认赋予的速记码值为""，但是其availableSkeyValues仍然是Admin管理的值对应的asset skeys..
                            //这样当速记码检查有效时，就无法加到前者...
                        }

                        //change cell
                        string strOldComponentType = targetRow["ComponentType"].ToString();
                        // Rows whose value already equals the new one are not written again.
                        if (!strNewModifiedComponentType.Equals(strOldComponentType))
                        {
                            targetRow["ComponentType"] = strNewModifiedComponentType;
                        }
                    }

                }
            }


            if (e.Column.ColumnName == "ComponentSubType")
            {
                DataTable dataTable = sender as DataTable;
                if (dataTable == null) return;
                string strTargetComponentName = e.Row["ComponentName"].ToString();
                // A ComponentSubType change needs no list rebuild; only the value is copied to
                // same-named rows.
                string strNewModifiedComponentSubType = e.ProposedValue.ToString();
                foreach (DataRow targetRow in dataTable.Rows)
                {
                    string strTempRowNodeName = targetRow["ComponentName"] as string;
                    if (strTargetComponentName.Equals(strTempRowNodeName))
                    {
                        string strOldComponentSubType = targetRow["ComponentSubType"].ToString();
                        if (!strNewModifiedComponentSubType.Equals(strOldComponentSubType))
                        {
                            targetRow["ComponentSubType"] = strNewModifiedComponentSubType;
                        }
                    }

                }
            }

            if (e.Column.ColumnName.Equals("RouteType") || e.Column.ColumnName.Equals("RouteSubType") || e.Column.ColumnName.Equals("Description"))
            {
                DataTable dataTable = sender as DataTable;
                if (dataTable == null) return;

                string strTargetComponentName = e.Row["ComponentName"].ToString();
                // These three columns are copied by name from the edited column to every row with
                // the same ComponentName.
                string strNewModifiedFeildValue = e.ProposedValue.ToString();

                foreach (DataRow targetRow in dataTable.Rows)
                {
                    string strRowNodeName = targetRow["ComponentName"] as string;
                    if (strTargetComponentName.Equals(strRowNodeName))
                    {
                        string strValue = targetRow[e.Column.ColumnName].ToString();
                        if (!strNewModifiedFeildValue.Equals(strValue))
                        {
                            targetRow[e.Column.ColumnName] = strNewModifiedFeildValue;
                        }
                    }

                }
            }

            if(e.Column.ColumnName == "IsogenSkey")
            {
                DataTable dataTable = sender as DataTable; 
                if (dataTable == null) return;
                string strTargetComponentName = e.Row["ComponentName"].ToString();
                string strNewModifiedValue = e.ProposedValue.ToString();
                foreach (DataRow targetRow in dataTable.Rows)
                {
                    // ToString turns DBNull into an empty string here, whereas the other branches
                    // use as string, which yields null for DBNull.
                    string strTempRowNodeName = targetRow["ComponentName"].ToString();
                    if (strTargetComponentName.Equals(strTempRowNodeName))
                    {
                        string strFormalValue = targetRow["IsogenSkey"].ToString();
                        if (!strNewModifiedValue.Equals(strFormalValue))
                        {
                            targetRow["IsogenSkey"] = strNewModifiedValue;
                        }
                    }

                }
            }
            // The edited cell shows red and the table counts as changed; SaveRTLibraryData saves
            // the rows holding red.
            if (e.Row.Table.Columns.Contains(e.Column.ColumnName + "Color"))
            {
                e.Row[e.Column.ColumnName + "Color"] = Colors.Red;
            }
            // Marks the table dirty so that the next save, filter or component-type change saves
            // or prompts first.
            FilterDataMgr.GetInstance.DataTableCellValueChanged = true;
            m_dtOriginator.ResumeRecording();
        }

        //Undo-Redo

        /// <summary>   Gets data originator. </summary>
        ///
        /// <value> Data originator. </value>
        public DataTableOriginator RTDataOriginator
        {
            get { return m_dtOriginator; }
        }

        /// <summary>   Initializes the undo redo environment. </summary>
        public void InitializaUndoRedoEnvironment()
        {
            //init originator
            m_dtOriginator = new DataTableOriginator(this);

            //register column change.
            m_dtOriginator.DataTableColumnChanged += new DataTableOriginator.RTEventHandler(OnColumnChanged); //修改某列的属性值...
            
            // Creates the originator bound to this model and routes its column-change event to
            // OnColumnChanged. It points the originator at the live table and stores a baseline
            // copy. This must run before LoadConfigTables, which returns early without it, and
            // before any filter, save or edit.
            m_dtOriginator.SourceTable = m_dataTable;
            //init data source included 
            m_dtOriginator.dtOriginalSource = m_dataTable.Copy();
        }

        /// <summary>   Executes the undo operation. </summary>
        ///
        /// <param name="stillCanUndo">    [out] The still can undo. </param>
        /// <param name="stillCanRedo">    [out] The still can redo. </param>
        /// <returns>   An int. </returns>
        public int ExcuteUndo(out bool stillCanUndo, out bool stillCanRedo)
        {
            // Passes through the originator's result; the out flags report whether undo and redo
            // remain possible.
            return m_dtOriginator.ExcuteUndo(out stillCanUndo, out  stillCanRedo);
        }

        /// <summary>   Executes the redo operation. </summary>
        ///
        /// <param name="stillCanUndo">    [out] The still can undo. </param>
        /// <param name="stillCanRedo">    [out] The still can redo. </param>
        /// <returns>   An int. </returns>
        public int ExcuteRedo(out bool stillCanUndo, out bool stillCanRedo)
        {
            // Same pass-through for redo.
            return m_dtOriginator.ExcuteRedo(out stillCanUndo, out  stillCanRedo);
        }

        /// <summary>   Request close wind. </summary>
        ///
        /// <returns>   An int. </returns>
        public int RequestCloseWind()
        {
            // Raises RequestClose for the view and always returns 0.
            OnRequestClose();
            return 0;
        }

        /// <summary>   Event queue for all listeners interested in RequestClose events. </summary>
        public event EventHandler RequestClose;

        /// <summary>   Executes the request close action. </summary>
        private void OnRequestClose()
        {
            EventHandler handler = RequestClose;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>   Request active wind. </summary>
        ///
        /// <returns>   An int. </returns>
        public int RequestActiveWind()
        {
            // Raises RequestActive for the view and always returns 0.
            OnRequestActive();
            return 0;
        }

        /// <summary>   Event queue for all listeners interested in RequestActive events. </summary>
        public event EventHandler RequestActive;

        /// <summary>   Executes the request active action. </summary>
        private void OnRequestActive()
        {
            EventHandler handler = RequestActive;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>   Event queue for all listeners interested in RequestShowFileLocationTab events. </summary>
        public event EventHandler RequestShowFileLocationTab;

        /// <summary>   Executes the request show file location tab action. </summary>
        public void OnRequestShowFileLocationTab()
        {
            // Public, unlike the other raisers, so callers outside the class can trigger the
            // event.
            EventHandler handler = RequestShowFileLocationTab;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>   Gets the component types. </summary>
        ///
        /// <param name="listComptTypes">   [in,out] List of compt types. </param>
        /// <param name="dtCompType">       Type of the dt composite. </param>
        private void GetComponentTypes(ref List<string> listComptTypes, DataTable dtCompType)
        {
            // Appends, for each supported type, the UserName of the first type-table row whose
            // Type text equals the type's database enum number; for example, enum value 5 matches
            // Type "5". Types with no matching row are skipped, and the list is appended to, not
            // cleared.
            List<e_ComponentTypes> Support_CompTypes = AdminTool.AdminToolUtility.GetSupportComponentTypes();
            foreach (e_ComponentTypes CompType in Support_CompTypes)
            {//添加componenttype
                int iType = (int)AdminTool.AdminToolUtility.GetDBCompTypeEnum((int)CompType);
                for (int i = 0; i < dtCompType.Rows.Count; i++)
                {
                    string typeStr = dtCompType.Rows[i]["Type"].ToString();
                    if (iType.ToString().Equals(typeStr))
                    {
                        string cptTps = dtCompType.Rows[i]["UserName"].ToString();

                        listComptTypes.Add(cptTps);
                        break;
                    }
                }
            }
        }

        /// <summary>   Gets the sub component types. </summary>
        ///
        /// <param name="strCompTypeUserName">  Name of the composite type user. </param>
        /// <param name="listSubType">          [in,out] Type of the list sub. </param>
        /// <param name="dtCompType">           Type of the dt composite. </param>
        /// <param name="dtCompSubType">        Type of the dt composite sub. </param>
        private void GetSubComponentTypes(string strCompTypeUserName, ref List<string> listSubType, DataTable dtCompType, DataTable dtCompSubType)
        {//添加subcomponenttype
            // Finds the first type row whose UserName equals the given name and collects the
            // UserNames of the subtype rows with the same Type. The result is sorted, then an
            // empty entry is put first. For example, Tee and Elbow give ["", "Elbow", "Tee"]. A
            // null or unknown name gives an empty list.
            for (int i = 0; i < dtCompType.Rows.Count; i++)
            {
                if (dtCompType.Rows[i]["UserName"].ToString().ToString().Equals(strCompTypeUserName))
                {
                    string strType = dtCompType.Rows[i]["Type"].ToString();

                    for (int j = 0; j < dtCompSubType.Rows.Count; j++)
                    {
                        if (dtCompSubType.Rows[j]["Type"].ToString().Equals(strType))
                        {
                            string strCompSubTypeUserName = dtCompSubType.Rows[j]["UserName"].ToString();
                            listSubType.Add(strCompSubTypeUserName);
                        }
                    }
                    break;
                }
            }

            listSubType.Sort();

            //delete, for grid not to crash.
            //解决表格闪退的问题,不加该空行对于完整的休息无意义
            if (listSubType.Count != 0)
            {
                // The empty entry is added only when subtypes exist, so a count of zero still
                // means that no subtype is available.
                listSubType.Insert(0, "");
            }
        }

        /// <summary>   Gets the skeys by component type. </summary>
        ///
        /// <param name="inputComptType">   Type of the input compt. </param>
        /// <param name="listSkeys">        [in,out] List of skeys. </param>
        /// <param name="dtCompType">       Type of the dt composite. </param>
        /// <param name="dtCompSubType">    Type of the dt composite sub. </param>
        private void GetSkeysByComponentType(string inputComptType, ref List<string> listSkeys, DataTable dtCompType, DataTable dtCompSubType)
        {
            //for effective with  empty skegy..
            listSkeys.Add("");
            //根据组件类型和速记类型查询速记码
            List<string> arrComponentSubTypes = new List<string>();
            // The subtype list starts with its empty entry, so the first wizard lookup uses an
            // empty subtype. The isogen names already handled are tracked, so each isogen's skeys
            // are appended once. Skeys under different isogen names are not checked against each
            // other.
            GetSubComponentTypes(inputComptType, ref arrComponentSubTypes, dtCompType, dtCompSubType);
            if (arrComponentSubTypes.Count > 0)
            {
                List<string> listTemps = new List<string>();
                for (int i = 0; i < arrComponentSubTypes.Count; i++)
                {
                    // The plant type is fixed to "Piping" for every wizard lookup.
                    string strPlanteType = "Piping";
                    //COMPONENTTYPE(压力管道)
                    string strComponentType = inputComptType;
                    //subcomponent type(弯头)
                    string strSubComponentType = arrComponentSubTypes[i];

                    string strIsogenParentNodeXPath = RTComponentWizard.ComponentWizardProxy.GetWizardXmlIsogenPath(strPlanteType, strComponentType, strSubComponentType);
                    //xpath
                    XmlNode xmlIsogenNode = RTComponentWizard.ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strIsogenParentNodeXPath);
                    if (xmlIsogenNode != null)
                    {
                        string isogenName = xmlIsogenNode.Attributes.GetNamedItem("Name").Value;
                        //以速记码类型为角标,查询对应速记码。
                        if (!listTemps.Contains(isogenName))
                        {
                            listTemps.Add(isogenName);
                            //Skeys节点
                            string strSkeyNodeXPath = RTComponentWizard.ComponentWizardProxy.GetWizardXmlSkeysPath(isogenName);
                            // The skey values are appended in document order from the skey XML.
                            XmlNodeList skeyNodeList = RTComponentWizard.ComponentWizardProxy.GetSkeyXmlDoc().SelectNodes(strSkeyNodeXPath);
                            //存储速记码
                            foreach (XmlNode node in skeyNodeList)
                            {
                                string skeyValue = node.Attributes.GetNamedItem("Value").Value;
                                listSkeys.Add(skeyValue);
                            }
                        }
                    }
                }
            }
            //如果没有匹配到速记类型
            else
            {
                string strPlanteType = "Piping";
                string strComponentType = inputComptType;
                string strSubComponentType = null;
                // With no subtypes, the wizard path is looked up with a null subtype.
                string strIsogenParentNodeXPath = RTComponentWizard.ComponentWizardProxy.GetWizardXmlIsogenPath(strPlanteType, strComponentType, strSubComponentType);

                //xpath
                XmlNode xmlIsogenNode = RTComponentWizard.ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strIsogenParentNodeXPath);
                if (xmlIsogenNode != null)
                {
                    //Skeys节点
                    string strSkeyNodeXPath = RTComponentWizard.ComponentWizardProxy.GetWizardXmlSkeysPath(xmlIsogenNode.Attributes.GetNamedItem("Name").Value);
                    XmlNodeList skeyNodeList = RTComponentWizard.ComponentWizardProxy.GetSkeyXmlDoc().SelectNodes(strSkeyNodeXPath);
                    //存储速记码
                    foreach (XmlNode node in skeyNodeList)
                    {
                        string skeyValue = node.Attributes.GetNamedItem("Value").Value;
                        listSkeys.Add(skeyValue);
                    }
                }
            }

            return;
        }

        /// <summary>   Initializes the column for color item source binding. </summary>
        ///
        /// <param name="table">    The table. </param>
        private void InitColumnForColorItemSourceBinding(DataTable table)
        {
            // Works on a copy. It adds any missing color column, sets every registered color
            // column to black on every row, then clears the original and merges the copy back.
            // This removes all red edit marks, and the table ends up holding new DataRow objects.
            DataTable _copyTable = table.Copy();
            //----------------
            //ITEM
            List<string> listColumnColor = FilterDataMgr.GetInstance.arrColumnColor;
            for (int i = 0; i < listColumnColor.Count; i++)
            {
                if (!_copyTable.Columns.Contains(listColumnColor[i]))
                {
                    _copyTable.Columns.Add(listColumnColor[i]);
                }
                foreach (DataRow dataRow in _copyTable.Rows)
                {
                    dataRow[listColumnColor[i]] = Color.FromRgb(0, 0, 0);
                }
            }

            //---------------
            //clear
            table.Clear();
            //reconstruct
            table.Merge(_copyTable, true, MissingSchemaAction.Add);

        }
        /// <summary>   Updates the column for color item source binding described by table. </summary>
        ///
        /// <param name="table">    The table. </param>
        private void UpdateColumnForColorItemSourceBinding(DataTable table)
        {
            // Unlike InitColumnForColorItemSourceBinding, this only adds missing color columns,
            // filled with black, in place and with recording paused. Existing red marks stay.
            if (m_dtOriginator != null)
            {
                m_dtOriginator.StopRecording();
            }
            List<string> listColumnColor = FilterDataMgr.GetInstance.arrColumnColor;
            for (int i = 0; i < listColumnColor.Count; i++)
            {
                if (!table.Columns.Contains(listColumnColor[i]))
                {
                    table.Columns.Add(listColumnColor[i]);

                    foreach (DataRow dataRow in table.Rows)
                    {
                        dataRow[listColumnColor[i]] = Color.FromRgb(0, 0, 0);
                    }
                }
            }
            if (m_dtOriginator != null)
            {
                m_dtOriginator.ResumeRecording();
            }
        }

        /// <summary>   Adds a column for item source binding to 'table'. </summary>
        ///
        /// <param name="table">    The table. </param>
        private void AddColumnForItemSourceBinding(DataTable table)
        {
            // A null table, or one without a ComponentType column, is left unchanged. Otherwise
            // four helper columns are added and filled per row: the type list (the same for every
            // row), the subtype list with its availability flag, and the skey list.
            if (table == null)
            {
                return;
            }

            DataTable _copyTable = table.Copy();
            if (!_copyTable.Columns.Contains("ComponentType")) //因为存储时设置了主键 row["ID"]可能未赋相应的的ID==null.
            {
                return;
            }

            if (!_copyTable.Columns.Contains("ComponentTypeItems"))
            {
                _copyTable.Columns.Add("ComponentTypeItems", typeof(object));
            }
            if (!_copyTable.Columns.Contains("ComponentSubTypeItems"))
            {
                _copyTable.Columns.Add("ComponentSubTypeItems", typeof(object));
            }
            if (!_copyTable.Columns.Contains("ComponentSubTypeAvailable"))
            {
                _copyTable.Columns.Add("ComponentSubTypeAvailable", typeof(bool));
            }
            if (!_copyTable.Columns.Contains("SkeyItems"))
            {
                _copyTable.Columns.Add("SkeyItems", typeof(object));
            }

            //----------------
            //ITEM
            DataTable dtCompType = AdminTool.AdminToolUtility.GetComponentTypeDataTable();
            DataTable dtCompSubType = AdminTool.AdminToolUtility.GetComponentSubTypeDataTable();
            // The known-skey list is rebuilt from the rows visited in this loop.
            m_arrExistSkey.Clear();
            foreach (DataRow dataRow in _copyTable.Rows)
            {
                List<string> listComponentTypeItem = new List<string>();
                GetComponentTypes(ref listComponentTypeItem, dtCompType);
                dataRow["ComponentTypeItems"] = listComponentTypeItem;

                List<string> listComponentSubType = new List<string>();
                // DBNull becomes null through the as cast, which gives an empty subtype list and
                // marks the subtype unavailable.
                GetSubComponentTypes(dataRow["ComponentType"] as string, ref listComponentSubType, dtCompType, dtCompSubType);
                dataRow["ComponentSubTypeItems"] = listComponentSubType;
                if (listComponentSubType.Count != 0)
                {
                    dataRow["ComponentSubTypeAvailable"] = true;
                }
                else
                {
                    dataRow["ComponentSubTypeAvailable"] = false;
                }

                string strSkegy = dataRow["IsogenSkey"].ToString();

                if(!m_arrExistSkey.Contains(strSkegy))
                {
                    m_arrExistSkey.Add(strSkegy);
                }

                List<string> listSkeys = new List<string>();
                GetSkeysByComponentType(dataRow["ComponentType"] as string, ref listSkeys, dtCompType, dtCompSubType);

                for (int i = 0; i < m_arrExistSkey.Count; i++)
                {
                    if(!listSkeys.Contains(m_arrExistSkey[i]))
                    {
                        listSkeys.Add(m_arrExistSkey[i]);
                    }
                }

                dataRow["SkeyItems"] = listSkeys;
            }

            //---------------
            //clear_old_table
            table.Clear();

            //reconstruct_new_table
            if (_copyTable != null && _copyTable.Rows.Count > 0)
            {
                // Every caller passes m_dataTable, so this merges into the table that was just
                // cleared. A copy with no rows leaves it empty.
                m_dataTable.Merge(_copyTable, true, MissingSchemaAction.Add);
            }
        }

        /// <summary>   Deletes the row notify described by iRowIndex. </summary>
        ///
        /// <param name="iRowIndex">    Zero-based index of the row. </param>
        /// <returns>   An int. </returns>
        public int DeleteRowNotify(int iRowIndex)
        {
            // Remove takes the row out of the collection instead of marking it Deleted. The index
            // is the grid's, so the row is found in the default view the grid shows. Indexes past
            // the end are ignored.
            if (iRowIndex < m_dataTable.Rows.Count)
            {
                m_dataTable.Rows.Remove(m_dataTable.DefaultView[iRowIndex].Row);
            }
            return 0;
        }

        #region property change support
        /// <summary>   Event queue for all listeners interested in PropertyChanged events. </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>   Executes the 'property changed' action. </summary>
        ///
        /// <param name="propertyName"> Name of the property. </param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // "DataGridTable" also raises DataTableChangedEvent, so every reload, column binding
            // and mapping clears the undo log when a listener is subscribed.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }

            if (propertyName == "DataGridTable")
            {
                OnDataTableChanged();
            }
        }

        /// <summary>   Equals datatable subTypeColumn. </summary>
        ///
        /// <param name="strHeadName">  Name of the header. </param>
        /// <returns>   true if subtype, false if not. </returns>
        public bool CheckSubType(string strHeadName)
        {
            // Returns true only when every row has an empty value in the column, and false for an
            // empty table or once any non-empty value is found. For example, "", "", "Tee" gives
            // false. An unknown column name throws from the DataRow indexer.
            bool getdatatableColumnSubTypeIsNull = true;
            if (m_dataTable.Rows.Count == 0)
            {
                return false;
            }
            for (int i = 0; i < m_dataTable.Rows.Count; i++)
            {
                if (m_dataTable.Rows[i][strHeadName].ToString() != "")
                {
                    getdatatableColumnSubTypeIsNull = false;
                    return getdatatableColumnSubTypeIsNull;
                }
            }
            return getdatatableColumnSubTypeIsNull;
        }

        /// <summary>   Sets route specifies pipe filter. </summary>
        ///
        /// <returns>   true if it succeeds, false if it fails. </returns>
        public bool SetRouteSpecPipeFilter()
        {
            // Checks only the component type whose display name is "Pipe" or the database user
            // name for Pipe, ignoring case, and unchecks all others. Nothing is reloaded or
            // notified. Returns false when the type list has not been built.
            if (m_AvailableComptTypes == null)
            {
                return false;
            }

            string UserNamePipe = new c_PipingLibSQLiteMgr().GetComponentTypeUserName("Pipe");

            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                if (String.Compare(model.DisplayName, "Pipe", true) == 0 || String.Compare(model.DisplayName, UserNamePipe, true) == 0)
                {
                    model.IsSelected = true;
                }
                else
                {
                    model.IsSelected = false;
                }
            }

            return true;
        }

        /// <summary>   Sets the route specifies elbow filter. </summary>
        ///
        /// <returns>   true if it succeeds, false if it fails. </returns>
        public bool SetRouteSpecElbowFilter()
        {
            // Same as SetRouteSpecPipeFilter, for "Elbow" and its database user name.
            if (m_AvailableComptTypes == null)
            {
                return false;
            }

            string UserNameElbow = new c_PipingLibSQLiteMgr().GetComponentTypeUserName("Elbow");

            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                if (String.Compare(model.DisplayName, "Elbow", true) == 0 || String.Compare(model.DisplayName, UserNameElbow, true) == 0)
                {
                    model.IsSelected = true;
                }
                else
                {
                    model.IsSelected = false;
                }
            }

            return true;
        }

        /// <summary>   Sets the route specifies coupling filter. </summary>
        ///
        /// <returns>   true if it succeeds, false if it fails. </returns>
        public bool SetRouteSpecCouplingFilter()
        {
            // Same as SetRouteSpecPipeFilter, for "Other Fittings" and its database user name.
            if (m_AvailableComptTypes == null)
            {
                return false;
            }

            string UserNameCoupling = new c_PipingLibSQLiteMgr().GetComponentTypeUserName("Other Fittings");

            foreach (OptionModel<e_ComponentTypes> model in m_AvailableComptTypes)
            {
                if (String.Compare(model.DisplayName, "Other Fittings", true) == 0 || String.Compare(model.DisplayName, UserNameCoupling, true) == 0)
                {
                    model.IsSelected = true;
                }
                else
                {
                    model.IsSelected = false;
                }
            }

            return true;
        }

        /// <summary>   Gets application type index. </summary>
        ///
        /// <returns>   The application type index. </returns>
        public int GetAppTypeIndex()
        {
            // Only 0 is tested in this class; every other value takes the non-zero query branches.
            return m_AppTypeIndex;
        }

        /// <summary>   Sets an application type index. </summary>
        ///
        /// <param name="index">    Zero-based index of the. </param>
        public void setAppTypeIndex(int index)
        {
            // Takes effect at the next load or filter, which read the index again.
            m_AppTypeIndex = index;
        }
        #endregion
    }
    #endregion
}
