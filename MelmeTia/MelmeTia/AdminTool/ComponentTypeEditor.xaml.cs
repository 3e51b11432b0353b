/*
 * Lists the SolidWorks part and assembly files under a routing library folder next to the
 * components already stored in the SQLite library database. It lets the user edit their component
 * type and subtype, choose files to import or components to remove, and keep a list of excluded
 * folders in the registry. InitCompPropDataGridTable sorts the scanned files into DataTables that
 * share one column order: a snapshot of components already in the database, files not yet
 * imported, files whose checkbox is checked in the not-yet-imported mode, and files from excluded
 * folders. The grid always shows m_CompPropDataTable, which RunFilterString rebuilds from the
 * tables for the current radio button mode, so edits and checkbox changes are first copied back
 * into those tables. Scanning, saving, removing and importing run on one BackgroundWorker whose
 * DoWork picks a method by RunWorkerCommand.RunCmd, and RunWorkerCompleted merges the results back
 * and re-enables the controls and the SolidWorks window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.SWRoutingLib;
using SQLiteManager;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard;
using MelmeTia.Resources;
using Microsoft.Windows.Themes;

namespace MelmeTia.AdminTool
{
    /// <summary>
    /// The class is used to create a window according to xaml.
    /// This class lets the user edit the file path, type, subtype of modesls.
    /// </summary>
    public partial class ComponentTypeEditor : Window, INotifyPropertyChanged
    { 
        /// <summary>
        /// An object handles various operation of SQLite Database.
        /// </summary>
        private c_PipingLibSQLiteMgr        m_sqlMgr = null;
        
        /// <summary>
        /// A parent window of this window.
        /// </summary>
        private ManageLibraryDB             m_ParentWind    = null;

        /// <summary>
        /// A BackgroundWorker object to run progress bar.
        /// </summary>
        private BackgroundWorker            backgroundWorker1 = new BackgroundWorker();

        /// <summary>
        /// Record the models which are already set properties.
        /// </summary>
        private List<string>                m_arrSetPropModel = new List<string>();

        /// <summary>
        /// To specified whether the datagrid value is modified.
        /// </summary>
        private bool                        m_dataGridValueChanged;

        /// <summary>
        /// To store expressions which are used to filter by user. 
        /// </summary>
        private List<string>                m_arrPathColumnFilter = new List<string>();

        /// <summary>
        /// To specified whether init component subtype datagrid. 
        /// </summary>
        private bool InitializeSubType      = false;

        /// <summary>
        /// To specified whether type and subtype part are hiden.
        /// </summary>
        private bool TypeAndSubTypeIsClose  = true;

        /// <summary>
        /// To store component paths that have been excluded.
        /// </summary>
        private List<DataRow>               m_arrExcludedRows = new List<DataRow>();

        /// <summary>
        /// A checkbox.
        /// </summary>
        private CheckBox selectAllCb   = null;

        /// <summary>
        /// removeAllCompState and excludeAllCompState remember the select-all checkbox value
        /// separately for the "already in database" and "not yet imported" modes. When the user
        /// switches mode, the radio button handlers write the remembered value back into the
        /// checkbox and replay SelectAll_Click. CheckBox_Click and SelectAll_Click keep both values
        /// current.
        /// </summary>
        private bool removeAllCompState = false;
        private bool excludeAllCompState = false;

        /// <summary>
        /// Column names shared by every component table built by InitCompPropColumns and
        /// CreateCompPropDataTable. Those tables list the columns in one fixed order: name, path,
        /// type, subtype, enabled, checked, then the colors. RunFilterString, RunOneFilterString
        /// and UpdateOriginalCompPropDataTable copy cells by column index, so that order must be
        /// the same in every table; the grid handlers also read ItemArray[2] as the type.
        /// </summary>
        private static string s_strCompName    = "CompName";
        private static string s_strCompPath    = "CompPath";
        private static string s_strCompType    = "CompType";
        private static string s_strCompSubType = "CompSubType";
        /// <summary>
        /// IsCheckEnabled decides whether a row's checkbox can be used and IsExcluded holds its
        /// checked value. The columns are string columns, so the values are the text "True" or
        /// "False". Some checks compare with "True" directly, while others go through
        /// Convert.ToBoolean, which accepts that text.
        /// </summary>
        private static string s_strExcludeIsEnabled = "IsCheckEnabled";
        private static string s_strExcludeIsChecked = "IsExcluded";
        private static string s_strCheckBoxCellColor = "CheckBoxCellColor";
        /// <summary>
        /// VisioName and UserName are columns of the component type grid and of the database type
        /// tables. Type holds the numeric type id that GetComponentEnumType and
        /// GetComponentSubTypeData look up.
        /// </summary>
        private static string s_strVisioName   = "VisioName";
        private static string s_strUserName    = "UserName";
        private static string s_strType        = "Type";
        /// <summary>
        /// The four color columns and CheckBoxCellColor hold a brush per cell area. Rows read from
        /// the database and rows from excluded folders are given LightGray throughout.
        /// GetTypeAndSubType sets a scanned row's subtype cell to Transparent, unless its checkbox
        /// is both disabled and unchecked, in which case it is LightGray.
        /// </summary>
        private static string s_strSubTypeColor= "SubTypeColor";
        private static string s_strTypeColor   = "TypeColor";
        private static string s_strPathColor   = "PathColor";
        private static string s_strNameColor   = "NameColor";
        
        /// <summary>
        /// This class defines data structure for filtering.
        /// </summary>
        private class TypeFilterData
        {
            /// <summary>
            /// A new filter starts as valid; ExcuteFilter then sets its validity from whether the
            /// condition is one of the combo box values.
            /// </summary>
            public TypeFilterData()
            {
                this.m_bIsFilterDataValid = true;
            }

            /// <summary>
            /// To specified filter tyep.
            /// </summary>
            private EnumUtility.FilterType_e m_eFilterType;
            /// <summary>
            /// Names the column the filter applies to. ExcuteFilter keeps at most one
            /// TypeFilterData per filter type, reusing the entry when the same column is filtered
            /// again.
            /// </summary>
            public EnumUtility.FilterType_e eFilterType
            {
                get { return this.m_eFilterType; }
                set { this.m_eFilterType = value; }
            }

            /// <summary>
            /// Filter condition.
            /// </summary>
            private string m_strFilterCondition;
            /// <summary>
            /// Text that RunOneFilterString looks for as a case-sensitive substring of the name or
            /// path cell.
            /// </summary>
            public string strFilterCondition
            {
                get { return this.m_strFilterCondition; }
                set { this.m_strFilterCondition = value; }
            }

            /// <summary>
            /// To check filter data whether exist.
            /// </summary>
            private bool m_bIsFilterDataValid;
            /// <summary>
            /// When false, RunFilterString stops before copying anything, so the grid is left empty
            /// rather than showing unfiltered rows.
            /// </summary>
            public bool bIsFilterDataValid
            {
                get { return this.m_bIsFilterDataValid; }
                set { this.m_bIsFilterDataValid = value; }
            }
        } 
        
        /// <summary>
        /// store all filter conditions.
        /// </summary>
        private List<TypeFilterData> m_arrFilterData = new List<TypeFilterData>();
        
        /// <summary>
        /// datatable for store comp type and subtype.
        /// </summary>
        private DataTable m_CompTypeDataTable        = null;
        
        /// <summary>
        /// datatable for store comp path,type,subtype for display.
        /// </summary>
        private DataTable m_CompPropDataTable        = null;
        
        /// <summary>
        /// datatable for store no excluded comp path,type,subtype from db before modify.
        /// </summary>
        private DataTable m_OriginCompPropNoExcludeDataTable = null;
        
        /// <summary>
        /// datatable for store excluded comp path,type,subtype from db before modify.
        /// </summary>
        private DataTable m_OriginCompPropExcludeDataTable = null;
        
        /// <summary>
        /// datatable for store all comp path,type,subtype from db before modify.
        /// </summary>
        private DataTable m_OriginUnEditCompPropDataTable = null;
       
        /// <summary>
        /// datatable for compare to db if included modified comp path,type,subtype.
        /// </summary>
        private DataTable  m_CompPropExcludeDataTableToUpdate = null;
        
        /// <summary>
        /// Compoments which are not in db, will be excluded from db.
        /// </summary>
        List<DataRow> rowsToRemoveFromActualDg = new List<DataRow>();
        
        /// <summary>
        /// Components which are included and savaed in db.
        /// </summary>
        List<DataRow> compsToAddIntoDb = new List<DataRow>();

        /// <summary>
        /// Components which are included and savaed in db.
        /// </summary>
        List<DataRow> compsToSave = new List<DataRow>();    

        /// <summary>
        /// The constructor of ComponentTypeEditor class.
        /// </summary>
        /// <param name="ParentWind"> parent window of this window.</param>
        public ComponentTypeEditor(ManageLibraryDB ParentWind)
        {
            // Builds the controls declared in XAML; everything below touches those named controls,
            // so this call comes first.
            InitializeComponent();

            // m_sqlMgr is used by InitCompTypeDataGridTable and SaveType. The worker methods and
            // lookup helpers open their own c_PipingLibSQLiteMgr on the same database path
            // instead.
            m_sqlMgr = new c_PipingLibSQLiteMgr();          
            String strPipingDBFullName = PipingDBUtility.GetDataBasePathName();
            m_sqlMgr.SetDataBaseSource(strPipingDBFullName); 
           
            // Both grids bind against this window, so they read CompTypeDataTable and
            // CompPropDataTable and pick up a replaced table when OnPropertyChanged is raised with
            // that property name.
            this.dgCompType.DataContext = this;
            this.dgCompProp.DataContext = this;

            // editTandSubT_Click uses m_ParentWind.m_Owner to recenter this window when its height
            // changes.
            m_ParentWind = ParentWind;
            
            // Initialize ui by resource.
            InitializeUI();

            // Check database, if not exist, create assigned database.
            CheckDataBase();
        }

        /// <summary>
        /// To get and set datatable for comp type and subtype.
        /// </summary>
        public DataTable CompTypeDataTable
        {
            get
            {
                // Created on first read so a binding never receives null; the empty table has no
                // columns until InitCompTypeDataGridTable supplies one.
                if (this.m_CompTypeDataTable == null)
                {
                    this.m_CompTypeDataTable = new DataTable();
                }
                return this.m_CompTypeDataTable;
            }
            set
            {
                this.m_CompTypeDataTable = value;
            }
        }

        /// <summary>
        /// To get and set datatable for comp path,type,subtype.
        /// </summary>
        public DataTable CompPropDataTable
        {
            get
            {
                // Same lazy creation as CompTypeDataTable; InitCompPropColumns normally replaces
                // this field with a table that has all eleven columns.
                if (this.m_CompPropDataTable == null)
                {
                    this.m_CompPropDataTable = new DataTable();
                }
                return this.m_CompPropDataTable;
            }
            set
            {
                this.m_CompPropDataTable = value;
            }
        }

        /// <summary>
        /// Initialize DataGrid of component type and subtype.
        /// </summary>
        /// <returns>A integer to specified whether function succeed.</returns>
        public int InitCompTypeDataGridTable()
        {
            // Loads the type and subtype grid from the database. When the query gives null, an
            // empty table with path, type, Visio name and user name columns is used so the grid
            // still binds.
            DataTable dtTemp = m_sqlMgr.GetCompSubTypeTableForDataGrid();
            if (dtTemp != null)
            {
                m_CompTypeDataTable = dtTemp;
            }
            else
            {
                m_CompTypeDataTable = new DataTable();
                m_CompTypeDataTable.Columns.Add(s_strCompPath);
                m_CompTypeDataTable.Columns.Add(s_strCompType);
                m_CompTypeDataTable.Columns.Add(s_strVisioName);
                m_CompTypeDataTable.Columns.Add(s_strUserName);
            }
            
            // Any later cell change in this table raises m_CompTypeDataTable_ColumnChanged, which
            // sets m_dataGridValueChanged so that closing asks before discarding edits.
            m_CompTypeDataTable.ColumnChanged += new DataColumnChangeEventHandler(m_CompTypeDataTable_ColumnChanged);

            //notify property to refresh.
            OnPropertyChanged("CompTypeDataTable");
            // Always returns 0; no failure is reported to callers.
            return 0;
        }

        /// <summary>
        /// To update the un-edited data table of component type and subtype.
        /// </summary>
        /// <param name="modifiedRow">The modified row in the edited data table of component type and subtype.</param>
        public void UpdateOriginalCompPropDataTable(DataRow modifiedRow)
        {
            // Called after a type or subtype cell edit in the component grid. It copies the
            // display row back into whichever source table holds the same name and path, so later
            // filters, scans and SetTypeAndSubType see the edit.
            string strCompName = modifiedRow[s_strCompName].ToString();
            string strCompPath = modifiedRow[s_strCompPath].ToString();
            
            // ToString never yields null here, so only a blank name or path stops the update.
            if (strCompName == null || strCompName.Trim().Equals("") || strCompPath == null || strCompPath.Trim().Equals(""))
            {
                return;
            }
            
            int index = -1;
            DataTable tableToFind = null;

            int j = 0;
            // The rows under an excluded folder are searched first. When the loop runs to the end
            // without a match, j equals the row count and the no-exclude table, or the exclude
            // table for a checked row, is searched instead.
            for (j = 0; j < this.m_CompPropExcludeDataTableToUpdate.Rows.Count; j++)
            {
                if (strCompName.Equals(this.m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && strCompPath.Equals(this.m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    tableToFind = this.m_CompPropExcludeDataTableToUpdate;
                    break;
                }
            }

            // Example: a row "valve.sldprt" at "Valves\valve.sldprt" that is not in the to-update
            // table and whose IsExcluded text is "True" is looked up in
            // m_OriginCompPropExcludeDataTable. With "False" it is looked up in
            // m_OriginCompPropNoExcludeDataTable.
            if (j == this.m_CompPropExcludeDataTableToUpdate.Rows.Count)
            {
                tableToFind = this.m_OriginCompPropNoExcludeDataTable;
                if (modifiedRow[s_strExcludeIsChecked].ToString() == "True")
                {
                    tableToFind = this.m_OriginCompPropExcludeDataTable;
                }
            }
            
            // Name and path are compared ignoring case and the first match wins. If none is found,
            // index stays -1 and nothing below runs, so the change flag is not set either.
            for (int i = 0; i < tableToFind.Rows.Count; i++)
            {
                string strCurrentCompName = tableToFind.Rows[i][s_strCompName].ToString();
                string strCurrentCompPath = tableToFind.Rows[i][s_strCompPath].ToString();
                if (strCurrentCompName.Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && strCurrentCompPath.Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                {
                    index = i;
                    break;
                }
            }

            if (index >= 0)
            {
                // A checked source row outside the exclude table is recorded so the next scan
                // completion moves it to the exclude table.
                if (tableToFind.Rows[index][s_strExcludeIsChecked].ToString() == "True" && tableToFind != this.m_OriginCompPropExcludeDataTable)
                {
                    m_arrExcludedRows.Add(tableToFind.Rows[index]);
                }
                
                //modify un-edited table value.
                if (m_dataGridValueChanged == false)
                {
                    // Marks unsaved work so Window_Closing and btnExit_Click ask before closing.
                    m_dataGridValueChanged = true;
                }
                
                //only update type and subtype,no replace whole row.
                if (!tableToFind.Rows[index][s_strCompType].ToString().Equals(modifiedRow[s_strCompType].ToString(), StringComparison.InvariantCultureIgnoreCase) || !tableToFind.Rows[index][s_strCompSubType].ToString().Equals(modifiedRow[s_strCompSubType].ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    // The whole row is copied by column index, including the checkbox and color
                    // cells, which is why the tables must share one column order.
                    for (int i = 0; i < tableToFind.Columns.Count; i++)
                    {
                        tableToFind.Rows[index][i] = modifiedRow[i];
                    }
                    
                    //add into list only once.
                    bool isCompExisted = false;
                    // compsToSave keeps one entry per name and path. It stores a copy of the
                    // display row.
                    foreach (DataRow compData in compsToSave)
                    {
                        if (compData[s_strCompName].ToString().Equals(modifiedRow[s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && compData[s_strCompPath].ToString().Equals(modifiedRow[s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            isCompExisted = true;
                            break;
                        }
                    }

                    // Example: editing the type of "a.sldprt" at "Valves\a.sldprt" twice adds one
                    // compsToSave entry. SetTypeAndSubType later opens only the models found in
                    // this list.
                    if (!isCompExisted)
                    {
                        // The values are imported into a table of their own, so the list entry
                        // keeps them after RunFilterString clears and rebuilds the display rows.
                        DataTable dtSaved = CreateCompPropDataTable();
                        dtSaved.ImportRow(modifiedRow);
                        compsToSave.Add(dtSaved.Rows[0]);
                    }                   
                }              
            }
        }
        
        /// <summary>
        /// To check "Already In DB" option is selected or not.
        /// </summary>
        /// <returns> A bool to specified whether the radiobutton is checked.</returns>
        public bool IsAlreadyRadioButtonChecked()
        {
            // A null IsChecked counts as false.
            return this.alreadyRadioButton.IsChecked.GetValueOrDefault();
        }
        #region Private Function
        /// <summary>
        /// To initialize UI by resoure string.
        /// </summary>
        /// <returns>An integer to specified function succeed or not.</returns>
        private int InitializeUI()
        {
            // Every caption, header and tooltip is read from RTCSResource, either by key or
            // through a generated property.
            this.Title = RTCSResource.LoadResource("Admin_TypeEditorUI_Title");

            this.btnExit.Content     = RTCSResource.LoadResource("CMM_String_Close");
            this.btnHelp.Content     = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnHelp");

            this.btnSaveType.Content = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnSaveType");
            
            this.btnSaveProp.Content = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnSaveProp");
            
            this.lbLibPath.Content       = RTCSResource.LoadResource("Admin_ProgressBar_RoutingPath");
            this.gbCompType.Header    = RTCSResource.LoadResource("Admin_TypeEditorUI_GBHeader1");

            this.gbProp.Header      = RTCSResource.Admin_TypeEditorUI_GBHeader3;
            
            this.editTandSubT.Content = RTCSResource.LoadResource("Admin_TypeEditor_ShowTypeBtnStr");
            this.alreadyRadioButton.Content = RTCSResource.LoadResource("Admin_TypeEditor_AlreadyImport");
            this.notyetRadioButton.Content = RTCSResource.Admin_TypeEditor_NotyetImport_New;
            this.notyetRadioButton.ToolTip = RTCSResource.LoadResource("Admin_TypeEditor_NotyetImportHint");

            this.labelTypeEditResult.Content = RTCSResource.ADMIN_String_FoundComponents;

            this.excludedFolders.Header = RTCSResource.LoadResource("ADMIN_TypeEditor_ExcludedFolders");
            this.btnAddFolder.Content = RTCSResource.LoadResource("ADMIN_TypeEditor_AddFolder");
            this.btnDeleteFolder.Content = RTCSResource.ADMIN_TypeEditor_RemoveFolder;

            this.btnCancelProp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            this.btnScan.Content       = SWApiUtility.GetDispContent(RTCSResource.LoadResource("Admin_TypeEditor_Btn_Scan"));
            this.btnScan.ToolTip       = SWApiUtility.GetDispContent(RTCSResource.LoadResource("Admin_TypeEditor_Btn_Scan_Tooltip"));
            // The Scan button stays hidden until the "not yet imported" mode is chosen;
            // NotyetRadioButton_Checked shows it and AlreadyRadioButton_Checked hides it again.
            this.btnScan.Visibility    = Visibility.Hidden;
            this.chkBoxScanExcluded.Content = RTCSResource.Admin_TypeEditor_ChkBox_ScanExcludedFolders;
            this.chkBoxScanExcluded.ToolTip = RTCSResource.ChkBox_ScanExcludedFolders_Tooltip;

            // Save stays disabled until SetSaveButtonState finds a row that qualifies.
            this.btnSaveProp.IsEnabled = false;

            // The name and path headers carry delete and filter images. The last argument becomes
            // HeadName, which GetColHeaderName returns and ExcuteFilter compares with
            // s_strCompName and s_strCompPath to pick the filter type. The other headers get no
            // images and so offer no filter.
            this.propNameColumn.Header    = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                            ImageResourceUtility.ImageFilter,
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompName"),
                                            s_strCompName); 
            this.propPathColumn.Header    = new myTemplateHeader(ImageResourceUtility.ImageDelete,
                                            ImageResourceUtility.ImageFilter,
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompPath"),
                                            s_strCompPath);
            this.propTypeColumn.Header    = new myTemplateHeader("",
                                            "",
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompType"),
                                            s_strCompType);
            this.propSubTypeColumn.Header = new myTemplateHeader("",
                                            "",
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_CompSubType"),
                                            s_strCompSubType);
                   
            this.excludedColumn.Header = new myTemplateHeader("",
                                            "",
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_RemoveComponents"),
                                            "");

            //to init dataGrid, first get library path from regedit or textbox, then scan model and load type and subtype from db.
            string strLibraryPath = PipingDBUtility.RoutingLibraryPath;
            // The path shown in the text box is the one later used by Scan, Save and the excluded
            // folder list; the grid tables are built from it right away.
            this.txtLibPath.Text  = strLibraryPath;
            InitCompPropDataGridTable(strLibraryPath );
            return 0;
        }
        
        /// <summary>
        /// To initialize comp path,type,subtype datatable columns.
        /// </summary>
        /// <returns> An integer to specified function succeed or not.</returns>
        private int InitCompPropColumns()
        {
            //init show datatable.
            this.m_CompPropDataTable = new DataTable()
            {
                Columns = {s_strCompName,s_strCompPath,s_strCompType,s_strCompSubType,s_strExcludeIsEnabled,s_strExcludeIsChecked,s_strSubTypeColor,s_strTypeColor,s_strPathColor,s_strNameColor,s_strCheckBoxCellColor}
            };
            
            //init excluded models datatable.
            this.m_OriginCompPropExcludeDataTable = new DataTable()
            {
                Columns = {s_strCompName,s_strCompPath,s_strCompType,s_strCompSubType,s_strExcludeIsEnabled,s_strExcludeIsChecked,s_strSubTypeColor,s_strTypeColor,s_strPathColor,s_strNameColor,s_strCheckBoxCellColor}
            };

            //init no excluded datatable.
            this.m_OriginCompPropNoExcludeDataTable = new DataTable()
            {
                Columns = { s_strCompName,s_strCompPath, s_strCompType,s_strCompSubType,s_strExcludeIsEnabled,s_strExcludeIsChecked,s_strSubTypeColor,s_strTypeColor,s_strPathColor,s_strNameColor,s_strCheckBoxCellColor}
            }; 
            // Editable and uneditiable model paths are stored in m_OriginUnEditCompPropDataTable.
            this.m_OriginUnEditCompPropDataTable = new DataTable()
            {
                Columns = {s_strCompName,s_strCompPath,s_strCompType,s_strCompSubType,s_strExcludeIsEnabled,s_strExcludeIsChecked,s_strSubTypeColor,s_strTypeColor,s_strPathColor,s_strNameColor,s_strCheckBoxCellColor}
            };
            // Changed and excluded paths are stored in this datatable.
            this.m_CompPropExcludeDataTableToUpdate = new DataTable()
            {
                Columns = { s_strCompName,s_strCompPath, s_strCompType,s_strCompSubType,s_strExcludeIsEnabled, s_strExcludeIsChecked,s_strSubTypeColor,s_strTypeColor,s_strPathColor,s_strNameColor,s_strCheckBoxCellColor}
            }; 
            // All five tables are replaced with new empty ones on every call, so rows from an
            // earlier scan are dropped. Their eleven columns match CreateCompPropDataTable in name
            // and order.
            return 0;
        }
        
        /// <summary>
        /// To initialize comp path,type,subtype dataGrid.
        /// </summary>
        /// <param name="strRoutingLibPath"> routing library path.</param>
        /// <returns>An integer to specified function succeed or not.</returns>
        private int InitCompPropDataGridTable(string strRoutingLibPath)
        {
            // Starts from empty tables each time, so calling this for a new library path rebuilds
            // the grid from scratch.
            InitCompPropColumns();
            //try to set comp path,type,subtype.
            if (strRoutingLibPath.Length > 0)
            {
                // A trailing backslash is removed so the relative path below can be taken by
                // skipping exactly one separator. For example, "C:\Lib\" becomes "C:\Lib", and
                // "C:\Lib\Valves\v.sldprt" then yields "Valves\v.sldprt".
                if (strRoutingLibPath[strRoutingLibPath.Length - 1].Equals('\\'))
                {
                    strRoutingLibPath = strRoutingLibPath.Remove(strRoutingLibPath.Length - 1);
                }
            }
            
            //To get routing library file directory.
            int index = strRoutingLibPath.LastIndexOf("\\");
            
            //To get routing library file name.
            string strRoutingLibFileName = strRoutingLibPath.Substring(index + 1, strRoutingLibPath.Length - index - 1);
            
            // All possible urouting library components.
            List<string> arrRoutingLibComp = AdminToolUtility.GetDesignlibraryComponents(strRoutingLibPath);
            
            //get data from database.
            DataTable tmpDataTable     = AdminToolUtility.GetComponentsDataTable();
            // Set true when a database match is found and set back to false only by
            // InitUnEditCompPropDataTable through its ref parameter, so it reads false at the
            // start of each file.
            bool      bIsExistInDataBase = false;

            //To get excluded folder
            string[] arrValue = FileApiUtility.GetExcludedFolder();
           
            //To get model short name for example"model.sldprt".
            for (int i = 0; i < arrRoutingLibComp.Count; i++)
            {
                //To get routing library comp full path name.
                String strCompFullName = arrRoutingLibComp[i];
                // Short name such as "v.sldprt". Files whose short name does not contain "sldprt"
                // or "sldasm", in any letter case, are skipped below.
                String strModelITemName = AdminToolUtility.GetModelShortNameFromFullPathName(strCompFullName);
                // The relative path, such as "Valves\v.sldprt", is what is compared with the
                // database Path column.
                string relativeName = strCompFullName.Substring(strRoutingLibPath.Length + 1);
                
                //skip temporary file.
                if ((strModelITemName.ToLower().LastIndexOf("sldprt") != -1) || (strModelITemName.ToLower().LastIndexOf("sldasm") != -1))
                {
                    //compare routing library with file in database.
                    int j = 0;
                    // Linear search of the database rows by file name and relative path, both
                    // ignoring case. On a match, j is left at that row and passed on so its type
                    // and subtype can be copied.
                    for (j = 0; j < tmpDataTable.Rows.Count; j++)
                    {
                        if (strModelITemName.Equals(tmpDataTable.Rows[j]["ComponentName"].ToString(), StringComparison.InvariantCultureIgnoreCase) && relativeName.Equals(tmpDataTable.Rows[j]["Path"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            bIsExistInDataBase = true;
                            break;
                        }
                    }
                    // Files already in the database go to the snapshot and the display table. All
                    // others are sorted by DiffEditCompPropDataTable into the excluded or
                    // not-yet-imported tables, which only the second mode shows.
                    if (bIsExistInDataBase == true)
                    {
                        //to init show datatable.
                        InitUnEditCompPropDataTable(strCompFullName,strRoutingLibPath,ref bIsExistInDataBase,tmpDataTable,j);
                    }
                    else
                    {
                        //to get diffent datatable of excluded and non-excluded.
                        DiffEditCompPropDataTable(strCompFullName,strRoutingLibPath,arrValue);
                    }
                }
            }
            
            // To init column filter.
            InitColumnFilter(strRoutingLibPath);

            //notify property to refresh.
            OnPropertyChanged("CompPropDataTable");

            return 0;
        }
        
        /// <summary>
        /// Initialize column filter from datatable.
        /// </summary>
        /// <param name="strRoutingLibPath">routing library path.</param>
        /// <returns>An integer to specified function succeed or not.</returns>
        private int InitColumnFilter(string strRoutingLibPath)
        {
            // A null or empty library path leaves the folder filter list untouched.
            if (strRoutingLibPath != null && !strRoutingLibPath.Equals(""))
            {
                // Generation column filter list
                //get filter datalist from table.
                for (int i = 0; i < this.m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                {
                    // Every ancestor folder of each path is added once. Example:
                    // "Valves\Ball\v.sldprt" adds "Valves\Ball" and then "Valves", while a file at
                    // the library root adds nothing.
                    string strCompPath = this.m_OriginUnEditCompPropDataTable.Rows[i][s_strCompPath].ToString();
                    while (strCompPath.Contains("\\"))
                    {
                        int iCutLength = strCompPath.LastIndexOf("\\");
                        strCompPath = strCompPath.Substring(0, iCutLength);
                        if (!this.m_arrPathColumnFilter.Contains(strCompPath))
                        {
                            this.m_arrPathColumnFilter.Add(strCompPath);
                        }
                    }

                }

                // Not-yet-imported files contribute their folders too. The list is not cleared
                // here, so folders gathered for an earlier library path stay in it.
                for (int i = 0; i < this.m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
                {
                    string strCompPath = this.m_OriginCompPropNoExcludeDataTable.Rows[i][s_strCompPath].ToString();
                    while (strCompPath.Contains("\\"))
                    {
                        int iCutLength = strCompPath.LastIndexOf("\\");
                        strCompPath = strCompPath.Substring(0, iCutLength);
                        if (!this.m_arrPathColumnFilter.Contains(strCompPath))
                        {
                            this.m_arrPathColumnFilter.Add(strCompPath);
                        }
                    }
                }
                // Sorted so the path filter combo box lists folders alphabetically;
                // FillColumnContentToComboBox uses this list as it is for the path column.
                m_arrPathColumnFilter.Sort();
            }

            return 0;
        }

        /// <summary>
        /// To initialize library listbox.
        /// </summary>
        private void InitListBox()
        {
            // A failure while reading the registry leaves the list box cleared or partly filled,
            // and no message is shown.
            try
            {
                lstbox.Items.Clear(); 
                string excludedFolderValues = string.Empty;
                // The excluded folder string is read from the local machine hive when the key
                // exists there, otherwise from the current user hive; SaveExcludedFolders writes
                // the same value to both.
                if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, true))
                {
                    excludedFolderValues = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                }
                else if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, true))
                {
                    excludedFolderValues = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName);
                }
                // The value is a semicolon-separated list of folders relative to the library.
                // Example: "Valves;Old\Parts" with library "C:\Lib" shows "C:\Lib\Valves" and
                // "C:\Lib\Old\Parts".
                string[] arrValue = excludedFolderValues.Split(';');

                // An empty value would split into one empty entry, so it is tested before adding
                // items.
                if (!excludedFolderValues.Equals(""))
                {
                    for (int i = 0; i < arrValue.Length; i++)
                    {
                        string strExcludedFolder = this.txtLibPath.Text + "\\" + arrValue[i];
                        lstbox.Items.Add(strExcludedFolder);
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// To return all different component path between routing library and db.
        /// </summary>
        /// <param name="strCompFullName">component full path.</param>
        /// <param name="strRoutingLibPath">routing library path.</param>
        /// <param name="arrStrValue">array values of excluded files.</param>
        /// <returns></returns>
        private int DiffEditCompPropDataTable(string strCompFullName,string strRoutingLibPath,string[] arrStrValue)
        {
            //To get model short name for example "model.sldprt".
            String strModelITemName = AdminToolUtility.GetModelShortNameFromFullPathName(strCompFullName);
            
            //To get routing library file directory.
            int index = strRoutingLibPath.LastIndexOf("\\");

            //To get routing library file name.
            string strRoutingLibFileName = strRoutingLibPath.Substring(index + 1, strRoutingLibPath.Length - index - 1);
            
            // Handles one scanned file that is not in the database. Depending on the excluded
            // folders and the scan-excluded checkbox, it is placed in the to-update table, placed
            // in the no-exclude table, or dropped.
            bool isExcluded = false;
            //To check whether the component path value includes excluded folder values
            if (arrStrValue != null)
            {
                // A file counts as excluded when its path relative to the library starts with one
                // of the registry entries. This is a prefix test with the default string
                // comparison, so letter case must match.
                for (int j = 0; j < arrStrValue.Length; j++)
                {
                    if(strCompFullName.Substring(strRoutingLibPath.Length + 1).StartsWith(arrStrValue[j]))
                    {
                        isExcluded = true;
                        break;
                    }
                }
            }

            if (isExcluded)
            {
                // Files in excluded folders are listed only when the scan-excluded checkbox is
                // checked; otherwise they are left out of every table.
                if (chkBoxScanExcluded.IsChecked == true)
                {
                    DataRow temprow = m_CompPropExcludeDataTableToUpdate.NewRow();
                    temprow[s_strCompName] = strModelITemName;
                    //To remain sub-components directory in component path value.
                    string strCompPath = strCompFullName;
                    // Removing the library path and then a leading backslash gives the relative
                    // path: "C:\Lib\Valves\v.sldprt" with library "C:\Lib" becomes
                    // "Valves\v.sldprt".
                    string tmp = strCompPath.Replace(strRoutingLibPath, "");
                    if (strRoutingLibFileName.Contains("\\"))
                    {
                        strRoutingLibFileName = strRoutingLibFileName.Replace("\\", "");
                    }

                    strCompPath = tmp;
                    index = strCompPath.IndexOf("\\");
                    if (index == 0)
                    {
                        strCompPath = strCompPath.Substring(index + 1);
                    }
                    temprow[s_strCompPath] = strCompPath;
                    temprow[s_strCompType] = "";
                    temprow[s_strCompSubType] = "";
                    temprow[s_strSubTypeColor] = Brushes.LightGray;
                    // A disabled, unchecked checkbox and grey cells mark these rows as
                    // display-only; dgCompProp_BeginningEdit refuses edits for rows in this table.
                    temprow[s_strExcludeIsEnabled] = false;
                    temprow[s_strExcludeIsChecked] = false;
                    temprow[s_strPathColor] = Brushes.LightGray;
                    temprow[s_strNameColor] = Brushes.LightGray;
                    temprow[s_strTypeColor] = Brushes.LightGray;
                    temprow[s_strCheckBoxCellColor] = Brushes.LightGray;
                    this.m_CompPropExcludeDataTableToUpdate.Rows.Add(temprow);
                }
            }
            else
            {
                // Files outside excluded folders start unchecked, with an enabled checkbox and no
                // type. Only the subtype cell gets a color; the other color cells stay unset.
                DataRow temprow = m_OriginCompPropNoExcludeDataTable.NewRow();
                temprow[s_strCompName] = strModelITemName;

                //To remain sub-assemblies directory in component path value.
                string strCompPath = strCompFullName;
                string tmp = strCompPath.Replace(strRoutingLibPath, "");
                if (strRoutingLibFileName.Contains("\\"))
                {
                    strRoutingLibFileName = strRoutingLibFileName.Replace("\\", "");
                }
                strCompPath = tmp;
                index = strCompPath.IndexOf("\\");

                if (index == 0)
                {
                    strCompPath = strCompPath.Substring(index + 1);
                }

                temprow[s_strCompPath] = strCompPath;
                temprow[s_strCompType] = "";
                temprow[s_strCompSubType] = "";
                temprow[s_strSubTypeColor] = Brushes.LightGray;
                temprow[s_strExcludeIsEnabled] = true;
                temprow[s_strExcludeIsChecked] = false;
                
                this.m_OriginCompPropNoExcludeDataTable.Rows.Add(temprow);
            }
            return 0;
        }
        
        /// <summary>
        /// To Initialize com path,type,subtype datatable.
        /// </summary>
        /// <param name="strCompFullName">component full name.</param>
        /// <param name="strRoutingLibPath">routing library path.</param>
        /// <param name="dataBaseExist">whether the component exist in database.</param>
        /// <param name="tmpDataTable">datatable which store database information about models.</param>
        /// <param name="j">the row index of tmpDataTable.</param>
        /// <returns></returns>
        private int InitUnEditCompPropDataTable(string strCompFullName,string strRoutingLibPath,ref bool dataBaseExist,DataTable tmpDataTable, int j)
        {
            //To get model short name for example "model.sldprt".
            String strModelITemName = AdminToolUtility.GetModelShortNameFromFullPathName(strCompFullName);

            //To get routing library file directory.
            int index = strRoutingLibPath.LastIndexOf("\\");
            
            //To get routing library file name.
            string strRoutingLibFileName = strRoutingLibPath.Substring(index + 1, strRoutingLibPath.Length - index - 1);
            
            // Builds two rows with the same values. One goes to the
            // m_OriginUnEditCompPropDataTable snapshot, the source for the "already in database"
            // mode; the other goes to the display table shown at start.
            DataRow temprowUn = m_OriginUnEditCompPropDataTable.NewRow();
            DataRow temprowEdit = m_CompPropDataTable.NewRow();
            temprowUn[s_strCompName] = strModelITemName;
            temprowEdit[s_strCompName] = strModelITemName;
            
            //To remain sub-components directory in component path value.
            string strCompPath = strCompFullName;
            string tmp = strCompPath.Replace(strRoutingLibPath, "");
            if (strRoutingLibFileName.Contains("\\"))
            {
                strRoutingLibFileName = strRoutingLibFileName.Replace("\\", "");
            }
            strCompPath = tmp;
            index = strCompPath.IndexOf("\\");

            if (index == 0)
            {
                strCompPath = strCompPath.Substring(index + 1);
            }

            temprowUn[s_strCompPath] = strCompPath;
            temprowEdit[s_strCompPath] = strCompPath;
            // Type and subtype come from row j of the database table, as found by the caller.
            temprowUn[s_strCompType] = tmpDataTable.Rows[j]["ComponentType"].ToString();
            temprowEdit[s_strCompType] = tmpDataTable.Rows[j]["ComponentType"].ToString();
            temprowUn[s_strCompSubType] = tmpDataTable.Rows[j]["ComponentSubType"].ToString();
            temprowEdit[s_strCompSubType] = tmpDataTable.Rows[j]["ComponentSubType"].ToString();
            // All cells are grey and the checkbox is enabled and unchecked. In this mode, checking
            // it marks the component for removal from the database in SaveProp.
            temprowUn[s_strPathColor] = Brushes.LightGray;
            temprowEdit[s_strPathColor] = Brushes.LightGray;
            temprowUn[s_strNameColor] = Brushes.LightGray;
            temprowEdit[s_strNameColor] = Brushes.LightGray;
            temprowUn[s_strTypeColor] = Brushes.LightGray;
            temprowEdit[s_strTypeColor] = Brushes.LightGray;
            temprowUn[s_strSubTypeColor] = Brushes.LightGray;
            temprowEdit[s_strSubTypeColor] = Brushes.LightGray;
            temprowUn[s_strExcludeIsEnabled] = true;
            temprowEdit[s_strExcludeIsEnabled] = true;
            temprowUn[s_strExcludeIsChecked] = false;
            temprowEdit[s_strExcludeIsChecked] = false;
            this.m_OriginUnEditCompPropDataTable.Rows.Add(temprowUn);
            this.m_CompPropDataTable.Rows.Add(temprowEdit);

            // Resets the caller's flag for the next file.
            dataBaseExist = false;
            return 0;
        }
        
        /// <summary>
        /// To check database files, creat the files if not exist.
        /// </summary>
        /// <returns>An integer,to specifid function is succeed or not.</returns>
        private int CheckDataBase()
        {
            //To check database path ,if not exist, just creat it.
            string filePathName = PipingDBUtility.GetDataBasePathName();
            // Creates the library database file only when it is missing; an existing file is left
            // as it is.
            if (!File.Exists(filePathName))
            {
                AdminToolUtility.CreateLibraryDataBase();
            }
            return 0;
        }
       
        /// <summary>
        /// To Get enum type from comp type username or type adding by user.
        /// </summary>
        /// <param name="strCompTypeUserName">comp type username.</param>
        /// <param name="dtCompType">datatable which store comp type and subtype enum values.</param>
        /// <returns></returns>
        private string GetComponentEnumType(string strCompTypeUserName, DataTable dtCompType)
        {
            // Looks up the type table by user name with an exact, case-sensitive compare. It
            // returns the Type value of the first match, or "" when nothing matches;
            // OpenAndSetPartProperty later turns that text into an int.
            string strCompType = "";
            for (int i = 0; i < dtCompType.Rows.Count; i++)
            {
                if (dtCompType.Rows[i][s_strUserName].ToString().Equals(strCompTypeUserName))
                {
                    strCompType = dtCompType.Rows[i][s_strType].ToString();
                    break;
                }
            }
            return strCompType;
        }

        /// <summary>
        /// To Get enum type from comp sub type username or type adding by user.
        /// </summary>
        /// <param name="strFitDescrip">comp sub type user name.</param>
        /// <param name="dtCompSubType">datatable which store comp type and subtype enum values.</param>
        /// <returns></returns>
        private string GetComponentSubEnumType(string strFitDescrip,DataTable dtCompSubType)
        {
            // Same lookup for subtypes: matches the UserName column exactly and returns the
            // SubType value, or "" when it is absent.
            string strCompSubType = "";
            for (int i = 0; i < dtCompSubType.Rows.Count; i++)
            {
                if (dtCompSubType.Rows[i][s_strUserName].ToString().Equals(strFitDescrip))
                {
                    strCompSubType = dtCompSubType.Rows[i]["SubType"].ToString();
                    break;
                }
                
            }
            return strCompSubType;
        }

        /// <summary>
        /// Control the controls' state.
        /// </summary>
        /// <param name="bIsEnable">bool value specified to enable or unable control.</param>
        /// <returns></returns>
        private int EnableControls(bool bIsEnable)
        {
            // Enables or disables the controls that must not be used while the worker runs. Save,
            // Help, the folder buttons and the list box are switched separately by the callers.
            this.btnSelLibPath.IsEnabled = bIsEnable;
            this.dgCompProp.IsEnabled    = bIsEnable;
            
            this.btnSaveType.IsEnabled = bIsEnable;
            this.dgCompType.IsEnabled  = bIsEnable;
            this.editTandSubT.IsEnabled= bIsEnable;

            this.alreadyRadioButton.IsEnabled = bIsEnable;
            this.notyetRadioButton.IsEnabled  = bIsEnable;

            this.btnScan.IsEnabled = bIsEnable;
            this.chkBoxScanExcluded.IsEnabled = bIsEnable;

            return 0;
        }
        
        /// <summary>
        /// To control the controls visibility.
        /// </summary>
        /// <param name="bVisible">bool value specified to visible or hidden.</param>
        /// <returns></returns>
        private int VisibilityControls(Visibility bVisible)
        {
            // Shows or hides the cancel button and the progress bar together.
            this.btnCancelProp.Visibility = bVisible;
            this.initPropBar.Visibility   = bVisible;
            return 0;
        }
        #endregion

        #region Start ProgressBar function
        /// <summary>
        /// Init tool properties.
        /// </summary>
        /// <returns> An integer to specified function is succeed or not.</returns>
        private int StartInitProperty()
        {
            // Used by SaveProp in the "not yet imported" mode. The worker runs SetTypeAndSubType
            // over a merged copy of the scan tables, and RunWorkerCompleted then offers to import
            // the models it reported.
            VisibilityControls(Visibility.Visible);
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;

            //Init Arguments.
            RunWorkerCommand cmd = new RunWorkerCommand();
            cmd.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_SetTypeAndSubtype;
            cmd.RoutingLibraryPath = txtLibPath.Text;
            // MergeTables imports copies, so the worker's writes go to the copy and not to the
            // tables the grid is built from.
            cmd.dtOriginalTable = MergeTables();
            //Run Progress Bar.
            backgroundWorker1.RunWorkerAsync(cmd);
            return 0;
        }
       
        /// <summary>
        /// Merge 2 datatbales.
        /// </summary>
        /// <returns> A datatable.</returns>
        private DataTable MergeTwoTables()
        {
            // Copies the rows of the no-exclude table and then of the exclude table into a new
            // table; unlike MergeTables, it leaves out the to-update table.
            DataTable dtCompInfo = CreateCompPropDataTable();

            for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
            {
                dtCompInfo.ImportRow(m_OriginCompPropNoExcludeDataTable.Rows[i]);
            }

            for (int i = 0; i < m_OriginCompPropExcludeDataTable.Rows.Count; i++)
            {
                dtCompInfo.ImportRow(m_OriginCompPropExcludeDataTable.Rows[i]);
            }

            return dtCompInfo;

        }
        
        /// <summary>
        /// Open a model and get `its type and subtype.
        /// </summary>
        /// <param name="strModelPath">model path.</param>
        /// <param name="type">comp type.</param>
        /// <param name="subType">comp subtype.</param>
        /// <param name="arrOpenningDoc">openning document.</param>
        /// <returns> An integer ,to specified function is succeed or not.</returns>
        private int OpenAndGetPartProperty(string strModelPath, ref string type, ref string subType, List<string> arrOpenningDoc, ref bool IsExclude)
        {
            // Without a running SolidWorks instance it returns at once, leaving type, subType and
            // IsExclude as the caller passed them.
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            if (swApp == null)
            {
                return 0;
            }
            
            ModelDoc2 swModel = null;
            // Only documents opened here are closed at the end; a model the user already had open
            // stays open.
            bool bNeedClose = true;

            //if model is already opening.
            if (!arrOpenningDoc.Contains(strModelPath))
            {
                // Open the document in the running instance of SolidWorks
                int openErrorCode = 0, openWarnCode = 0;
                // Only files ending in .sldasm or .sldprt, in any case, are opened. Anything else
                // leaves swModel null and is reported as excluded below.
                bool bCanOpen = true;

                //To check whether it's a SolidWorks model.
                int index = strModelPath.LastIndexOf(".");
                string strFileAttachFix = strModelPath.Substring(index);
                
                if (!strFileAttachFix.ToLower().Equals(".sldasm") && !strFileAttachFix.ToLower().Equals(".sldprt"))
                {
                    bCanOpen = false;
                }

                // A path containing ".sldasm" anywhere is opened as an assembly, otherwise as a
                // part. Both are opened with the silent option.
                if (strModelPath.ToLower().Contains(".sldasm") && bCanOpen)
                {
                    swModel = swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_Silent,
                                                "", ref openErrorCode, ref openWarnCode);
                }
                else if (bCanOpen)
                {
                    swModel = swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocPART, (int)swOpenDocOptions_e.swOpenDocOptions_Silent,
                                                "", ref openErrorCode, ref openWarnCode);
                }
            }
            else
            {
                //find active opening document, because model may be opened as a layout, not in SW window.
                swModel = AdminToolUtility.ActiveOpenningDocument(strModelPath);
                // arrOpenningDoc is the list taken before the loop, so a document counts as
                // already open only if it was open when the scan began.
                bNeedClose = false;
            }
            
            //get type and subtype or write comp type and subtype if not exist.
            if (swModel != null)
            {
                //get document file routing manager and get type and subtype, transfer enum type from object.
                RoutingComponentManager comMgr = SWApiUtility.GetRoutingCompManager(swModel);
                // A document without a routing component manager keeps the caller's type and
                // subtype, which are "" during a scan.
                if (comMgr != null)
                {
                    int swRtImportType = -1;
                    int swRtImportSubType = -1;
                    swRtImportType = comMgr.GetComponentType();
                    swRtImportSubType = comMgr.GetRouteComponentSubType();
                    
                    // Ids of 0 or below leave the value unchanged. Positive ids are turned into
                    // database user names: id 3 gives the UserName of the type row whose Type text
                    // is "3".
                    if (swRtImportType > 0)
                    {
                        type = GetTypeById(swRtImportType);
                    }

                    if (swRtImportSubType > 0)
                    {
                        subType = GetSubTypeById(swRtImportSubType);
                    }
                }

                string attribute = "";
                // The SWLibraryIgnore custom property with the text "true" makes the model be
                // reported as excluded.
                ComponentWizardProxy.GetCustomPropertyValue("", "SWLibraryIgnore", out attribute);

                if (attribute == "true")
                {
                    IsExclude = true;
                }
            }
            else
            {
                // A model that could not be opened, or was skipped for its extension, is also
                // reported as excluded.
                IsExclude = true;
            }

            // Close the document if it was opened by this macro and don't continue with a type and sub-type
            if (bNeedClose)
            {
                swApp.CloseDoc(strModelPath);
            }
            return 0;
        }

        /// <summary>
        /// Get Comp type user name bye comp type id.
        /// </summary>
        /// <param name="typeId"> Id of comp type .</param>
        /// <returns>Component type username.</returns>
        private string GetTypeById(int typeId)
        {
            // Opens its own SQLite manager on each call and compares the Type column as text with
            // the id, so 12 matches "12". Returns "" when there is no match or any exception
            // occurs.
            string strTypeUserName = "";
            try
            {
                c_PipingLibSQLiteMgr      tmpsqlMgr = new c_PipingLibSQLiteMgr();
                string strPipingDBFullName = PipingDBUtility.GetDataBasePathName();
                tmpsqlMgr.SetDataBaseSource(strPipingDBFullName);

                DataTable tmpdtCompType = tmpsqlMgr.GetComponentTypeTable();
                if (tmpdtCompType != null)
                {
                    for (int i = 0; i < tmpdtCompType.Rows.Count; i++)
                    {
                        if (tmpdtCompType.Rows[i]["Type"].ToString() == typeId.ToString())
                        {
                            strTypeUserName = tmpdtCompType.Rows[i]["UserName"].ToString();
                            return strTypeUserName;
                        }
                    }
                }
            }
            catch
            { 
            
            }
            return strTypeUserName;
        }

        /// <summary>
        /// Get comp subtype user name by comp subtype id.
        /// </summary>
        /// <param name="subTypeId"> id of comp subtype.</param>
        /// <returns> Component subtype user name.</returns>
        private string GetSubTypeById(int subTypeId)
        {
            // Same as GetTypeById, but against the subtype table's SubType column.
            string strSubTypeUserName = "";
            try
            {
                c_PipingLibSQLiteMgr tmpsqlMgr = new c_PipingLibSQLiteMgr();
                String strPipingDBFullName = PipingDBUtility.GetDataBasePathName();
                tmpsqlMgr.SetDataBaseSource(strPipingDBFullName);
                DataTable tmpdtCompSubType = tmpsqlMgr.GetComponentSubTypeTable();
                if (tmpdtCompSubType != null)
                {
                    for (int i = 0; i < tmpdtCompSubType.Rows.Count; i++)
                    {
                        if (tmpdtCompSubType.Rows[i]["SubType"].ToString() == subTypeId.ToString())
                        {
                            strSubTypeUserName = tmpdtCompSubType.Rows[i]["UserName"].ToString();
                            return strSubTypeUserName;
                        }
                    }
                }
            }
            catch
            { 
            
            }
            return strSubTypeUserName;
        }        
       
        /// <summary>
        /// Open a model and  set its type and subtype attribute.
        /// </summary>
        /// <param name="strModelPath"> model path.</param>
        /// <param name="strEnumCompType"> enum value of component type username.</param>
        /// <param name="strEnumCompSubType"> enum value of component subtype username.</param>
        /// <param name="arrOpenningDoc"> openning document.</param>
        /// <param name="setAttribute"> whether set attribute.</param>
        /// <returns> an integer,to specified function is succeed or not.</returns>
        private int OpenAndSetPartProperty(string strModelPath,string strEnumCompType,string strEnumCompSubType,List<string> arrOpenningDoc,bool setAttribute)
        {
            // Opens and closes documents the same way as OpenAndGetPartProperty; without
            // SolidWorks, nothing is written.
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            if (swApp == null)
            {
                return 0;
            }

            ModelDoc2 swModel = null;
            bool bNeedClose = true;
            //If model is already opening document
            if (!arrOpenningDoc.Contains(strModelPath))
            {
                // Open the document in the running instance of SolidWorks
                int openErrorCode = 0, openWarnCode = 0;
                bool bCanOpen = true;

                //To check whether it's a SolidWorks model.
                int index = strModelPath.LastIndexOf(".");
                string strFileAttachFix = strModelPath.Substring(index);
                if (!strFileAttachFix.ToLower().Equals(".sldasm") && !strFileAttachFix.ToLower().Equals(".sldprt"))
                {
                    bCanOpen = false;
                }

                if (strModelPath.ToLower().Contains(".sldasm") && bCanOpen)
                {
                    swModel = swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, 
                                                "", ref openErrorCode, ref openWarnCode);
                }
                else if (bCanOpen)
                {
                    swModel =  swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocPART, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, 
                                                "", ref openErrorCode, ref openWarnCode);
                }
            }
            else //model is already opening in SW windows.
            {
                //find active opening document, because model may be opened as a layout, not in SW window.
                swModel = AdminToolUtility.ActiveOpenningDocument(strModelPath);
                bNeedClose = false;
            }
            //get type and subtype or write comp type and subtype if not exist.
            if (swModel != null)
            {
                //To reset "SWLibraryIgnore" attribute.
                ComponentWizardProxy.DeleteCustomProperty("","SWLibraryIgnore");

                if (setAttribute)
                {
                    //To set exist excluded components.
                    ComponentWizardProxy.AddCustomPropertyValue("","SWLibraryIgnore","true", Convert.ToInt32(swCustomInfoType_e.swCustomInfoText));
                }

                //get routing component manager from the document.
                RoutingComponentManager comMgr = SWApiUtility.GetRoutingCompManager(swModel);
                if (comMgr != null)
                {
                    // Both ids stay -1 when the enum text is not a number, for example the ""
                    // returned by a failed lookup. The -1 is then passed to the setters below.
                    int swRtImportType    = -1;
                    int swRtImportSubType = -1;

                    //Block dialog
                    //Call SetRouteComponentTypeSetThrRLM(True) on the routing component manager. 
                    //This suppresses the dialog that appears when the "Import As Component" PropertyManager is running.
                    comMgr.SetRouteComponentTypeSetThrRLM(true);

                    try
                    {
                        //Get enum type value by result of enum string value database.   
                        swRtImportType = Convert.ToInt32(strEnumCompType); 
                    }
                    catch
                    { }
              
                    try
                    {
                        //get enum subtype value by result of enum string value database.
                        swRtImportSubType = Convert.ToInt32(strEnumCompSubType); 
                    }
                    catch
                    { }

                    //write comp type and fittingDes to swModel opened document
                    comMgr.SetComponentType(swRtImportType);
                    comMgr.SetRouteComponentSubType(swRtImportSubType);

                }
                //save changes to file.
                SWApiUtility.SaveAsModel(swModel, strModelPath);
            }

            // Close the document if it was opened by this macro and don't continue with a type and sub-type
            if (bNeedClose)
            {
                swApp.CloseDoc(strModelPath);
            }
            return 0;
        }

        /// <summary>
        /// According to component type username in database to get component subtype from database by enum type.
        /// </summary>
        /// <param name="strCompEnumType"> enum value of comp type.</param>
        /// <returns> List component subtype data.</returns>
        private List<string> GetComponentSubTypeData(string strCompEnumType)
        {
            // Returns the user names of all subtypes whose Type text equals strCompEnumType. Any
            // database error gives an empty list, and the subtype combo box then shows nothing.
            List<string> arrCompSubTypeData = new List<string>();
            try
            {
                c_PipingLibSQLiteMgr tmpsqlMgr = new c_PipingLibSQLiteMgr();
                String strPipingDBFullName = PipingDBUtility.GetDataBasePathName();
                tmpsqlMgr.SetDataBaseSource(strPipingDBFullName);
                DataTable tableCompSubType = tmpsqlMgr.GetComponentSubTypeTable();
                if (tableCompSubType != null)
                {
                    for (int i = 0; i < tableCompSubType.Rows.Count; i++)
                    {
                        string strType = tableCompSubType.Rows[i][s_strType].ToString();
                        if (strCompEnumType.Equals(strType))
                        {
                            arrCompSubTypeData.Add(tableCompSubType.Rows[i][s_strUserName].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
           
            return arrCompSubTypeData;
        }
        
        /// <summary>
        /// To execute filter from user input.
        /// </summary>
        /// <param name="strHeadName"> column name</param>
        /// <param name="strFitlerData"> filter condition.</param>
        /// <param name="arrColumnFilter"> filter source data.</param>
        /// <returns></returns>
        private int ExcuteFilter(string strHeadName, string strFitlerData, List<string> arrColumnFilter)
        {
            // A header other than the name or path column leaves the type as swFilterInvalid,
            // which RunOneFilterString treats like a path filter.
            TypeFilterData oneFilterData = null;
            EnumUtility.FilterType_e   fType = EnumUtility.FilterType_e.swFilterInvalid;
            if (strHeadName == s_strCompName)
            {
                fType = EnumUtility.FilterType_e.e_TypeEditor_FilterName;
            }
            else if (strHeadName == s_strCompPath)
            {
                fType = EnumUtility.FilterType_e.e_TypeEditor_FilterPath;
            }
            
            //if filter column already operated.
            for (int i = 0; i < m_arrFilterData.Count; i++)
            {
                if (m_arrFilterData[i].eFilterType == fType)
                {
                    oneFilterData = m_arrFilterData[i];
                    break;
                }
            }

            if (oneFilterData == null)
            {
                oneFilterData = new TypeFilterData();
                oneFilterData.eFilterType = fType;
                m_arrFilterData.Add(oneFilterData);
            }
            
            bool bExist = false;
            // The condition is valid only if it equals one of the combo box items exactly.
            // Example: typing "Valv" when the list holds "Valves" marks the filter invalid, and
            // RunFilterString then leaves the grid empty.
            for (int i = 0; i < arrColumnFilter.Count; i++)
            {
                if ((strFitlerData) == (arrColumnFilter[i]))
                {
                    bExist = true;
                    break;
                }
            }
            
            //check strFitlerData is Valid.
            oneFilterData.bIsFilterDataValid = bExist;
            
            oneFilterData.strFilterCondition = strFitlerData;
            // All active filters, not only this one, are applied again from the unfiltered source.
            RunFilterString(this.m_arrFilterData);
            return 0;
        }

        private DataTable GetOriginalTableFromSel()
        {
            // The "already in database" mode shows the snapshot table. The other mode shows the
            // no-exclude, exclude and to-update tables merged in that order.
            if (alreadyRadioButton.IsChecked == true)
            {
                return m_OriginUnEditCompPropDataTable;
            }
            else
            {
                return MergeTables();
            }
        }

        /// <summary>
        /// To filter data and display.
        /// </summary>
        /// <param name="strExpression">expression of one filter.</param>
        /// <returns> An integer, to specified function is succeed or not.</returns>
        private int RunFilterString(List<TypeFilterData> strExpression)
        {
            // The display table is emptied first and refilled from the source for the current
            // mode. Edits therefore must already be copied into the source tables by
            // UpdateOriginalCompPropDataTable or AddRemoveOriginalCompPropDataTableRows before
            // this runs.
            SWApiUtility.SetWaitCursor();
            this.m_CompPropDataTable.Rows.Clear();
            DataTable dtCompInfo = GetOriginalTableFromSel();

            if (strExpression.Count == 0)
            {
                for (int i = 0; i < dtCompInfo.Rows.Count; i++)
                {
                    DataRow newRow = this.m_CompPropDataTable.NewRow();
                    for (int j = 0; j < dtCompInfo.Columns.Count; j++)
                    {
                        // Cells are copied as text by column index into the display table, whose
                        // string columns match the source's.
                        newRow[j] = dtCompInfo.Rows[i][j].ToString();
                    }
                    this.m_CompPropDataTable.Rows.Add(newRow);
                }
            }
            else
            {
                // Filters work on a copy, so the source tables are not changed; each filter
                // narrows the result of the previous one.
                DataTable dtSrc = dtCompInfo.Copy();
                for (int i = 0; i < strExpression.Count; i++)
                {
                    // An invalid filter stops here with the display still empty, after restoring
                    // the cursor.
                    if (strExpression[i].bIsFilterDataValid == false)
                    {
                        SWApiUtility.SetNormalCursor();
                        return 0;
                    }
                    List<DataRow> dataList = RunOneFilterString(strExpression[i], dtSrc);
                    // RunOneFilterString creates its rows with dtSrc.NewRow, so after dtSrc is
                    // cleared they can be added back to it.
                    dtSrc.Rows.Clear();
                    for (int ii = 0; ii < dataList.Count; ii++)
                    {
                        dtSrc.Rows.Add(dataList[ii]);
                    }
                }
                
                for (int i = 0; i < dtSrc.Rows.Count; i++)
                {
                    DataRow newRow = this.m_CompPropDataTable.NewRow();
                    for (int j = 0; j < dtSrc.Columns.Count; j++)
                    {
                        newRow[j] = dtSrc.Rows[i][j].ToString();
                    }
                    this.m_CompPropDataTable.Rows.Add(newRow);
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// To filter one column according to one user input.
        /// </summary>
        /// <param name="oneFilterData"> expression data.</param>
        /// <param name="dtSrc">source data will be filtered.</param>
        /// <returns> The rows that match the filter.</returns>
        private List<DataRow> RunOneFilterString(TypeFilterData oneFilterData, DataTable dtSrc)
        {
            List<DataRow> dataList = new List<DataRow>();
            string strFilterName = null;
            // Any type other than the name filter filters the path column.
            if (oneFilterData.eFilterType == EnumUtility.FilterType_e.e_TypeEditor_FilterName)
            {
                strFilterName = s_strCompName;
            }
            else
            {
                strFilterName = s_strCompPath;
            }
            for (int i = 0; i < dtSrc.Rows.Count; i++)
            {
                DataRow newRow = dtSrc.NewRow();
                // Contains is ordinal, case-sensitive and matches anywhere in the cell. A path
                // filter "Valves" keeps "Valves\a.sldprt" and also "Old\Valves\b.sldprt".
                if (dtSrc.Rows[i][strFilterName].ToString().Contains(oneFilterData.strFilterCondition))
                {
                    for (int j = 0; j < dtSrc.Columns.Count; j++)
                    {
                        newRow[j] = dtSrc.Rows[i][j].ToString();
                    }
                    dataList.Add(newRow);
                }
            }
            return dataList;
        }

        /// <summary>
        /// filter the data and fill column content to combobox for user for select.
        /// </summary>
        /// <param name="cmBox"> the combobox which will fill the content.</param>
        /// <param name="strHeadName"> left header name.</param>
        /// <returns> An integer, to specitified function is succeed or not.</returns>
        private int FillColumnContentToComboBox(ComboBox cmBox, string strHeadName)
        {
            // Returns 1 and leaves the combo box unfilled when the grid shows no rows.
            if (this.m_CompPropDataTable.Rows.Count == 0)
            {
                return 1;
            }
            if (this.m_CompPropDataTable != null)
            {
                if (this.m_CompPropDataTable.Columns.Contains(strHeadName))
                {
                    if (strHeadName == s_strCompPath)
                    {
                        // The path column uses the folder list prepared by InitColumnFilter rather
                        // than the cell values, so it offers parent folders instead of file paths.
                        cmBox.ItemsSource = m_arrPathColumnFilter;
                    }
                    else
                    {
                        // Other columns get the distinct values of the rows currently displayed,
                        // sorted, so the list reflects the filters already in effect.
                        List<string> columnSource = new List<string>();
                        //filter data from un-edited datatable
                        for (int i = 0; i < this.m_CompPropDataTable.Rows.Count; i++)
                        {
                            string strCurComp = this.m_CompPropDataTable.Rows[i][strHeadName].ToString();
                            if (!columnSource.Contains(strCurComp))
                            {
                                columnSource.Add(strCurComp);
                            }
                        }
                        columnSource.Sort();
                        cmBox.ItemsSource = columnSource;
                    }
                }
            }
            return 0;
        }
        /// <summary>
        /// to get WPF control header name which depended.
        /// </summary>
        /// <param name="dep"> dependency object by context menu.</param>
        /// <returns> column name.</returns>
        private string GetColHeaderName(DependencyObject dep)
        {
            string strHeadName = "";

            // Walks up from the clicked element to the column header, whose content must be a
            // myTemplateHeader. Returns "" when the element is not inside a header.
            while (dep != null && !(dep is DataGridColumnHeader))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            DataGridColumnHeader colCell = (DataGridColumnHeader)dep;
            if (colCell != null)
            {
                myTemplateHeader tmptemp = (myTemplateHeader)colCell.Content;
                strHeadName = tmptemp.HeadName;
            }
            return strHeadName;
        }

        /// <summary>
        /// to get controls from column header by control name.
        /// </summary>
        /// <param name="dep"> dependency object.</param>
        /// <param name="strCompName"> component name.</param>
        /// <returns> the control object.</returns>
        private object GetControlObject(DependencyObject dep, string strCompName)
        {
            // Walks up to the header border and looks up the named control in its name scope;
            // returns null when no border is found.
            while (dep != null && !(dep is DataGridHeaderBorder))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            DataGridHeaderBorder dgheader = (DataGridHeaderBorder)dep;
            object scmCombox = null;
            if (dgheader != null)
            {
                scmCombox = dgheader.FindName(strCompName);

            }
            return scmCombox;
        }
        
        /// <summary>
        /// to get cell from datagrid.
        /// </summary>
        /// <param name="row"> row index.</param>
        /// <param name="column"> column index.</param>
        /// <returns>cell object from datagrid.</returns>
        private DataGridCell GetCell(int row, int column)
        {
            // Rows and cells can be virtualized, so GetCell and GetRow scroll the item into view
            // and ask again when its container has not been generated yet.
            DataGridRow rowContainer = GetRow(row);
            if (rowContainer != null)
            {
                DataGridCellsPresenter presenter = GetVisualChild<DataGridCellsPresenter>(rowContainer);

                // try to get the cell, but it may possibly be virtualized, if not get it by scrolling into view
                DataGridCell cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                if (cell == null)
                {
                    dgCompProp.ScrollIntoView(rowContainer, dgCompProp.Columns[column]);
                    cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(column);
                }
                return cell;
            }
            return null;
        }
        
        /// <summary>
        /// to get row from datagrid.
        /// </summary>
        /// <param name="index"> index of the datagrid row.</param>
        /// <returns> datagrid row object.</returns>
        private DataGridRow GetRow(int index)
        {
            DataGridRow row = (DataGridRow)dgCompProp.ItemContainerGenerator.ContainerFromIndex(index);
            if (row == null)
            {
                // may be virtualized, bring into view and try again
                dgCompProp.UpdateLayout();
                dgCompProp.ScrollIntoView(dgCompProp.Items[index]);
                row = (DataGridRow)dgCompProp.ItemContainerGenerator.ContainerFromIndex(index);
            }
            return row;
        }


        /// <summary>
        /// Remove selected components.
        /// </summary>
        /// <param name="worker"> backgroundWorker1</param>
        /// <param name="cmd"> RunWorkerCommand object.</param>
        /// <param name="e"> DoWorkEventArgs.</param>
        private void RemoveSelectedDBComponents(BackgroundWorker worker, RunWorkerCommand cmd, DoWorkEventArgs e)
        {   
            // Runs on the worker thread in the "already in database" mode. It removes from the
            // database each component whose name and path match a row that SaveProp queued in
            // rowsToRemoveFromActualDg. It sets no e.Result, so RunWorkerCompleted skips its
            // status branch and only restores the controls; any exception ends the work silently.
            try
            {
                CreateDataBase.LoadModelsData ldClass = new CreateDataBase.LoadModelsData();
                DataTable dt = ldClass.GetDataBaseAllComponent();
                List<SWCommonComponents.SWComponentBase> removeCompData = new List<SWCommonComponents.SWComponentBase>();
                if (dt != null)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string name = dt.Rows[i]["ComponentName"].ToString();
                        string path = dt.Rows[i]["Path"].ToString();
                        bool isContained = false;
                        // The queued rows come from the display grid, and matching ignores case on
                        // both name and path.
                        foreach (DataRow data in this.rowsToRemoveFromActualDg)
                        {
                            if (data[s_strCompName].ToString().Equals(name, StringComparison.InvariantCultureIgnoreCase) && data[s_strCompPath].ToString().Equals(path, StringComparison.InvariantCultureIgnoreCase))
                            {
                                isContained = true;
                                break;
                            }
                        }
                        if (isContained)
                        {
                            //Just add NewComponentNameTemp &TempIDTemp for insert.
                            SWObjectFactoryFunction.SWObjectFactory swOf = new SWObjectFactoryFunction.SWObjectFactory();

                            // Each match becomes a component object for the Components table,
                            // carrying the row's name, type and database ID.
                            SWCommonComponents.SWComponentBase swComponent = swOf.CreateSWComponent(EnumUtility.e_ComponentTypes.e_NoDefine);
                            swComponent.DBTableName = "Components";

                            SWCommonProperties.SWCommonBaseProperty aProperty = swOf.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
                            aProperty.PropertyName = "ComponentName";
                            aProperty.PropValue    = name;
                            swComponent.InsertOneCompProperty(aProperty);

                            aProperty = swOf.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
                    		aProperty.PropertyName = "ComponentType";
                    		aProperty.PropValue    = dt.Rows[i]["ComponentType"].ToString();
                    		swComponent.InsertOneCompProperty(aProperty);
				
                            aProperty = swOf.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
                    		aProperty.PropertyName = "ID";
                    		aProperty.PropValue    = dt.Rows[i]["ID"].ToString();
                    		swComponent.InsertOneCompProperty(aProperty);
				
                    		aProperty = swOf.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
                    		aProperty.PropertyName = "ComponentType";
                    		aProperty.PropValue    = dt.Rows[i]["ComponentType"].ToString();
                    		swComponent.InsertOneCompProperty(aProperty);

                            removeCompData.Add(swComponent);
                        }
                    }

                    //To remove selected db components by SWComponentManager.
                    SWComponentManager.SWCompManager swCompMgr = SWComponentManager.SWCompManager.CreateInstance();
                    CreateDataBase.SaveToDataBase saveobj = new CreateDataBase.SaveToDataBase();
                    // Each component is registered with the component manager and also removed
                    // through SaveToDataBase.
                    for (int i = 0; i < removeCompData.Count; i++)
                    {
                        swCompMgr.InsertOneRemoveSWComponent(removeCompData[i]);
                        saveobj.RemoveOneComponent(removeCompData[i]);
                    }

                    //Delete selected db data from OriginUnEditCompPropDataTable.
                    foreach(DataRow row in this.rowsToRemoveFromActualDg)
                    {
                        for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                        {
                            if (row[s_strCompName].ToString().Equals(m_OriginUnEditCompPropDataTable.Rows[i][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && row[s_strCompPath].ToString().Equals(m_OriginUnEditCompPropDataTable.Rows[i][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                            {
                                m_OriginUnEditCompPropDataTable.Rows[i].Delete();
                                break;
                            }
                        }
                    }
                    
                    //Add removed Eecluded data into OriginCompPropNoExcludeDataTable.
                    foreach (DataRow rowFull in this.rowsToRemoveFromActualDg)
                    {
                        rowFull[s_strPathColor] = Brushes.Transparent;
                        rowFull[s_strNameColor] = Brushes.Transparent;
                        rowFull[s_strTypeColor] = Brushes.Transparent;
                        rowFull[s_strSubTypeColor] = Brushes.Transparent;
                        rowFull[s_strExcludeIsChecked] = false;
                        m_OriginCompPropNoExcludeDataTable.ImportRow(rowFull);
                    }

                    // Refresh scanned files table.
                    Action AddChunk = () =>
                    {
                        RunFilterString(m_arrFilterData);
                    };

                    this.Dispatcher.Invoke(AddChunk);
                    //refresh db datagrid;
                    ManageLibraryDBModel mdbModel = new ManageLibraryDBModel();
                    if (mdbModel != null)
                    {
                        Action addFix = () =>
                        {
                            mdbModel.RefreshDataGrid(false);
                        };
                        this.Dispatcher.Invoke(addFix);
                    }
                }
            }
            catch(Exception)
            {
                
            }
        }

        /// <summary>
        /// Write user type in component type manager table  and fittingDes in component subtype manager table.
        /// </summary>
        private void SaveProp()
        {
            try
            {
                // In the "already in database" mode, saving removes checked components from the
                // database. In the other mode it saves the excluded folders and then writes types
                // and the ignore flag to the checked models.
                if (alreadyRadioButton.IsChecked == true)
                {
                    if(m_CompPropDataTable != null && m_CompPropDataTable.Rows.Count > 0)
                    {
                        rowsToRemoveFromActualDg.Clear();
                        for (int i = 0; i < m_CompPropDataTable.Rows.Count; i++)
                        {
                            // Convert.ToBoolean accepts the "True" and "False" text stored in the
                            // display table.
                            if (Convert.ToBoolean(m_CompPropDataTable.Rows[i][s_strExcludeIsChecked]))
                            {
                                rowsToRemoveFromActualDg.Add(m_CompPropDataTable.Rows[i]);
                            }
                        }
                        if (rowsToRemoveFromActualDg != null && rowsToRemoveFromActualDg.Count > 0)
                        {
                            string msg = RTCSResource.Admin_ShowExistDbComps_Grid_ConfirmRemove;
                            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            // Nothing is removed unless the user confirms; the worker then runs
                            // RemoveSelectedDBComponents.
                            MessageBoxResult messageResult = MessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Question);
                            if (MessageBoxResult.Yes == messageResult)
                            {
                                RunWorkerCommand cmd = new RunWorkerCommand();
                                cmd.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_RemoveSelectedDBComponents;

                                //set routing library path.
                                cmd.RoutingLibraryPath = PipingDBUtility.RoutingLibraryPath;
                                backgroundWorker1.RunWorkerAsync(cmd);
                            }
                        }
                    }                   
                }
                else if(notyetRadioButton.IsChecked == true)
                {
                    compsToAddIntoDb.Clear();
                    // Excluded folders are written to the registry even when no component is
                    // checked.
                    SaveExcludedFolders();
                    if (m_CompPropDataTable != null && m_CompPropDataTable.Rows.Count > 0)
                    {
                        foreach (DataRow row in m_CompPropDataTable.Rows)
                        {
                            // Only rows that are checked and have an enabled checkbox count, so
                            // rows from excluded folders are never added. A name and path pair,
                            // compared ignoring case, is added once.
                            if (Convert.ToBoolean(row[s_strExcludeIsEnabled]) && Convert.ToBoolean(row[s_strExcludeIsChecked]))
                            {
                                bool isCompExisted = false;
                                foreach (DataRow data in compsToAddIntoDb)
                                {
                                    if (data[s_strCompName].ToString().Equals(row[s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && data[s_strCompPath].ToString().Equals(row[s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        //already added
                                        isCompExisted = true;
                                        break;
                                    }
                                }
                                if (!isCompExisted)
                                {
                                    //Add the newly marked files.
                                    compsToAddIntoDb.Add(row);
                                }
                            }
                        }

                        if (compsToAddIntoDb != null && compsToAddIntoDb.Count > 0)
                        {
                            // SolidWorks must be running, visible and of a valid build, since
                            // SetTypeAndSubType opens each model in it.
                            if (1 == SWApiUtility.IsSldWorksOpen() && SWApiUtility.IsSwWindowVisible())
                            {
                                if (!SWApiUtility.IsSldWorksBuildValid())
                                {
                                    MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                    return;
                                }

                                // The controls stay disabled until RunWorkerCompleted enables them
                                // again.
                                SldWorksEventHandling.CreateSldEventHandleInstance().ConnectToSW();
                                EnableControls(false);
                                btnSaveProp.IsEnabled = false;
                                btnHelp.IsEnabled = false;
                                btnAddFolder.IsEnabled = false;
                                btnDeleteFolder.IsEnabled = false;
                                lstbox.IsEnabled = false;
                                StartInitProperty();
                            }
                            else
                            {
                                MessageBox.Show(RTCSResource.LoadResource("AdminTool_InitData_NeedRunSld"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Save excluded folders into registry.
        /// </summary>
        private void SaveExcludedFolders()
        {
            // Turns each list box entry back into a path relative to the library: with library
            // "C:\Lib\", the entry "C:\Lib\Valves" becomes "Valves". Entries are joined with ";"
            // and written to both registry hives; an empty list writes "".
            string strExcludedFolders = "";
            if (lstbox.Items.Count != 0)
            {
                for (int i = 0; i < lstbox.Items.Count; i++)
                {
                    string strFolder = lstbox.Items[i].ToString();
                    strFolder = strFolder.Remove(0, txtLibPath.Text.TrimEnd('\\').Length).TrimStart('\\');
                    if (i != lstbox.Items.Count - 1)
                    {
                        strExcludedFolders = strExcludedFolders + strFolder + ";";
                    }
                    else
                    {
                        strExcludedFolders += strFolder;
                    }
                }
            }
            FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_LocalMachine, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, strExcludedFolders);
            FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPath, RoutingFilePathRegKeyName.s_RoutingLibraryRegisterPathKeyName, strExcludedFolders);
        }

        /// <summary>
        /// Save component type and subtype into database.
        /// </summary>
        private void SaveType()
        {
            // The whole update runs between StartCommit and EndCommit on m_sqlMgr.
            SWApiUtility.SetWaitCursor();
            m_sqlMgr.StartCommit();
            DataTable dtCompSubType = AdminToolUtility.GetComponentSubTypeDataTable();
            DataTable dtCompType = m_sqlMgr.GetComponentTypeTable();
            // Rows are written only when the database has at least one component type; the delete
            // pass below runs in either case.
            if (dtCompType != null && dtCompType.Rows.Count > 0)
            {
                for (int i = 0; i < m_CompTypeDataTable.Rows.Count; i++)
                {
                    string strCompTypeUserName = m_CompTypeDataTable.Rows[i][s_strCompType].ToString();
                    string strEnumType = GetComponentEnumType(strCompTypeUserName, dtCompType);
                    string strFitDescrip = m_CompTypeDataTable.Rows[i][s_strCompSubType].ToString();
                    // A grid row whose subtype matches an existing FittingDescription updates that
                    // record; otherwise a new record is inserted with IsUserAdded "1". In both
                    // cases, rows with a blank subtype, user name or Visio name are skipped.
                    bool bExist = false;
                    for (int j = 0; j < dtCompSubType.Rows.Count; j++)
                    {
                        string strCurFitDescrip = dtCompSubType.Rows[j]["FittingDescription"].ToString();
                        if (strFitDescrip.Equals(strCurFitDescrip))
                        {
                            bExist = true;
                            break;
                        }
                    }

                    if (bExist)
                    {
                        //update existing subtype.
                        string strUserName = m_CompTypeDataTable.Rows[i][s_strUserName].ToString();
                        string strVisioName = m_CompTypeDataTable.Rows[i][s_strVisioName].ToString();
                        if (!strFitDescrip.Trim().Equals("") && !strUserName.Trim().Equals("") && !strVisioName.Trim().Equals(""))
                        {
                            string[] arrWhereColumns = new string[] { "FittingDescription" };
                            string[] arrWhereValues = new string[] { strFitDescrip };
                            string[] arrColumns = new string[] { s_strType, s_strUserName, s_strVisioName };
                            string[] arrValues = new string[] { strEnumType, strUserName, strVisioName };
                            m_sqlMgr.UpdateOneRowData("Component_SubType", arrWhereColumns, arrWhereValues, arrColumns, arrValues);
                        }
                    }
                    else
                    {
                        //insert new subtype added by user.
                        string strUserName = m_CompTypeDataTable.Rows[i][s_strUserName].ToString();
                        string strVisioName = m_CompTypeDataTable.Rows[i][s_strVisioName].ToString();
                        if (!strFitDescrip.Trim().Equals("") && !strUserName.Trim().Equals("") && !strVisioName.Trim().Equals(""))
                        {
                            string[] arrColumns = new string[] { s_strType, "FittingDescription", s_strUserName, s_strVisioName, "IsUserAdded" };
                            string[] arrValues = new string[] { strEnumType, strFitDescrip, strUserName, strVisioName, "1" };
                            m_sqlMgr.InsertOneRowData("Component_SubType", arrColumns, arrValues);
                        }
                    }
                }
            }

            //delete subtypes removed by user and not used by any component.
            List<string> arrExistingSubType = AdminToolUtility.GetAllExistingCompSubType();
            // A database subtype is deleted only when no grid row names it and
            // GetAllExistingCompSubType does not list it, so listed subtypes stay even if removed
            // from the grid.
            for (int i = 0; i < dtCompSubType.Rows.Count; i++)
            {
                bool bFound = false;
                string strFitDescrip = dtCompSubType.Rows[i]["FittingDescription"].ToString();
                for (int j = 0; j < m_CompTypeDataTable.Rows.Count; j++)
                {
                    string strCurFitDescrip = m_CompTypeDataTable.Rows[j][s_strCompSubType].ToString();
                    if (strFitDescrip.Equals(strCurFitDescrip))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound && !arrExistingSubType.Contains(strFitDescrip))
                {
                    string[] arrWhereColumns = new string[] { "FittingDescription" };
                    string[] arrWhereValues = new string[] { strFitDescrip };
                    m_sqlMgr.DeleteRowsData("Component_SubType", arrWhereColumns, arrWhereValues);
                }
            }
            m_sqlMgr.EndCommit();
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Show saved type and subtype values in the edit datatables, matching by name only.
        /// </summary>
        /// <param name="dt">datatable with saved values.</param>
        /// <returns>An integer to specified function succeed or not.</returns>
        private int ShowSavedValueToEditDataTable_Obsolete(DataTable dt)
        {
            // Copies type, subtype and subtype color from dt into the first row with the same
            // name, compared by value, in the no-exclude table, or failing that in the exclude
            // table. Paths are not compared and no rows are removed.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int j = 0;
                for (j = 0; j < m_OriginCompPropNoExcludeDataTable.Rows.Count; j++)
                {
                    if (dt.Rows[i][s_strCompName].Equals(m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompName]))
                    {
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompType] = dt.Rows[i][s_strCompType];
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompSubType] = dt.Rows[i][s_strCompSubType];
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strSubTypeColor] = dt.Rows[i][s_strSubTypeColor];
                        break;
                    }
                }
                if (j == m_OriginCompPropNoExcludeDataTable.Rows.Count)
                {
                    for (j = 0; j < m_OriginCompPropExcludeDataTable.Rows.Count; j++)
                    {
                        if (dt.Rows[i][s_strCompName].Equals(m_OriginCompPropExcludeDataTable.Rows[j][s_strCompName]))
                        {
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strCompType] = dt.Rows[i][s_strCompType];
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strCompSubType] = dt.Rows[i][s_strCompSubType];
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strSubTypeColor] = dt.Rows[i][s_strSubTypeColor];
                            break;
                        }
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Show saved type and subtype values in the edit datatables.
        /// </summary>
        /// <param name="dt">datatable with scanned values.</param>
        /// <returns>An integer to specified function succeed or not.</returns>
        private int ShowSavedValueToEditDataTable(DataTable dt)
        {
            // Writes the scan results in dt back into the three scan tables, then rebuilds each
            // table from the matched rows only. A row that is not in dt is dropped, and the rows
            // follow dt's order.
            bool bInNoExclude = false;
            bool bInExclude = false;
            DataTable dtNoExclude = CreateCompPropDataTable();
            DataTable dtExclude = CreateCompPropDataTable();
            DataTable dtExcludeToUpdate = CreateCompPropDataTable();
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bInNoExclude = false;
                bInExclude = false;
                int j = 0;
                // The no-exclude table is searched first, then the exclude table, then the
                // to-update table. Each scanned row updates the first match by name and path,
                // ignoring case.
                for (j = 0; j < m_OriginCompPropNoExcludeDataTable.Rows.Count; j++)
                {
                    if (dt.Rows[i][s_strCompName].ToString().Equals(m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && dt.Rows[i][s_strCompPath].ToString().Equals(m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompType] = dt.Rows[i][s_strCompType];
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strCompSubType] = dt.Rows[i][s_strCompSubType];
                        m_OriginCompPropNoExcludeDataTable.Rows[j][s_strSubTypeColor] = dt.Rows[i][s_strSubTypeColor];
                        dtNoExclude.ImportRow(m_OriginCompPropNoExcludeDataTable.Rows[j]);
                        bInNoExclude = true;
                        break;
                    }
                }
                if (j == m_OriginCompPropNoExcludeDataTable.Rows.Count)
                {
                    for (j = 0; j < m_OriginCompPropExcludeDataTable.Rows.Count; j++)
                    {
                        if (dt.Rows[i][s_strCompName].ToString().Equals(m_OriginCompPropExcludeDataTable.Rows[j][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && dt.Rows[i][s_strCompPath].ToString().Equals(m_OriginCompPropExcludeDataTable.Rows[j][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strCompType] = dt.Rows[i][s_strCompType];
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strCompSubType] = dt.Rows[i][s_strCompSubType];
                            m_OriginCompPropExcludeDataTable.Rows[j][s_strSubTypeColor] = dt.Rows[i][s_strSubTypeColor];
                            dtExclude.ImportRow(m_OriginCompPropExcludeDataTable.Rows[j]);
                            bInExclude = true;
                            break;
                        }
                    }
                }
                if (!bInNoExclude && !bInExclude)
                {
                    for (j = 0; j < m_CompPropExcludeDataTableToUpdate.Rows.Count; j++)
                    {
                        if (dt.Rows[i][s_strCompName].ToString().Equals(m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && dt.Rows[i][s_strCompPath].ToString().Equals(m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                        {
                            m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompType] = dt.Rows[i][s_strCompType];
                            m_CompPropExcludeDataTableToUpdate.Rows[j][s_strCompSubType] = dt.Rows[i][s_strCompSubType];
                            m_CompPropExcludeDataTableToUpdate.Rows[j][s_strSubTypeColor] = dt.Rows[i][s_strSubTypeColor];
                            dtExcludeToUpdate.ImportRow(m_CompPropExcludeDataTableToUpdate.Rows[j]);
                            bInNoExclude = true;
                            break;
                        }
                    }
                }
            }

            // The tables are cleared only after all matches are found, because the loops above
            // read the old rows.
            m_OriginCompPropNoExcludeDataTable.Rows.Clear();
            m_OriginCompPropExcludeDataTable.Rows.Clear();
            m_CompPropExcludeDataTableToUpdate.Rows.Clear();
            foreach (DataRow row in dtNoExclude.Rows)
            {
                m_OriginCompPropNoExcludeDataTable.ImportRow(row);
            }
            foreach (DataRow row in dtExclude.Rows)
            {
                m_OriginCompPropExcludeDataTable.ImportRow(row);
            }
            foreach (DataRow row in dtExcludeToUpdate.Rows)
            {
                m_CompPropExcludeDataTableToUpdate.ImportRow(row);
            }
            return 0;
        }

        /// <summary>
        /// Get the row index of a row in the datatable by component name.
        /// </summary>
        /// <param name="row">the row to find.</param>
        /// <param name="CompPropDataTable">datatable to search.</param>
        /// <returns>row index, -1 if not found.</returns>
        private int GetRowIndex(DataRow row, DataTable CompPropDataTable)
        {
            // Matches by name only, with object equality, and returns the first index or -1.
            int index = -1;
            for (int i = 0; i < CompPropDataTable.Rows.Count; i++)
            {
                if (row[s_strCompName].Equals(CompPropDataTable.Rows[i][s_strCompName]))
                {
                    index = i;
                    return index;
                }
            }
            return index;
        }

        /// <summary>
        /// To get the first visual child of the specified type.
        /// </summary>
        /// <param name="parent">parent visual.</param>
        /// <returns>visual child.</returns>
        private static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Depth-first search that returns the first descendant of type T, or null when there
            // is none.
            T child = default(T);
            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;
                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }
                if (child != null)
                {
                    break;
                }
            }
            return child;
        }

        /// <summary>
        /// Select a row of the type datagrid.
        /// </summary>
        private int SelectedDataGridRow(int iCoverRowIndex, int iMaterRowIndex)
        {
            // Selects the type grid row unless the index is -1.
            if (iCoverRowIndex != -1)
            {
                dgCompType.SelectedIndex = iCoverRowIndex;
            }
            return 0;
        }

        /// <summary>
        /// Open each model and read its type and subtype.
        /// </summary>
        private void GetTypeAndSubType(BackgroundWorker worker, RunWorkerCommand cmd, DoWorkEventArgs e)
        {
            // Runs on the worker thread when a scan starts and opens each model in the merged
            // table in SolidWorks to read its type, subtype and ignore flag. Results are written
            // into cmd.dtOriginalTable and collected in statusMsg.CmdDataTable, which
            // RunWorkerCompleted passes to ShowSavedValueToEditDataTable. An exception leaves
            // e.Result null, and the grid is then not updated.
            try
            {
                List<string> arrOpenningDoc;
                // Documents open before the scan are listed once, so OpenAndGetPartProperty
                // neither reopens nor closes them.
                AdminToolUtility.GetAllOpenningDocument(out arrOpenningDoc);

                string strRoutingLibPath = string.IsNullOrEmpty(cmd.RoutingLibraryPath) ? PipingDBUtility.RoutingLibraryPath : cmd.RoutingLibraryPath;
                // The library path may end with a backslash. It is trimmed so
                // library path + "\" + relative path does not double the separator.
                if (strRoutingLibPath[strRoutingLibPath.Length - 1].Equals('\\'))
                {
                    strRoutingLibPath = strRoutingLibPath.Remove(strRoutingLibPath.Length - 1);
                }
                int index = strRoutingLibPath.LastIndexOf("\\");
                string strRoutingLibFileName = strRoutingLibPath.Substring(index + 1);

                int iRowCount = cmd.dtOriginalTable.Rows.Count;
                ProgressBarStatusMessage statusMsg = new ProgressBarStatusMessage();
                statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
                // These flags make RunWorkerCompleted take the grid-update branch rather than the
                // import prompt.
                statusMsg.bNeedAutoStartImportDialog = false;
                statusMsg.bNeedUpdatePropertyDataGrid = true;

                // Only rows whose type is in this list get their subtype color set below.
                List<string> arrExistCompType = AdminToolUtility.GetAllExistCompTypeIncludeSubType();
                statusMsg.CmdDataTable = CreateCompPropDataTable();
                for (int i = 0; i < iRowCount; i++)
                {
                    // On cancel the loop stops and the status becomes Cancel; the rows processed
                    // so far are still returned.
                    if (worker.CancellationPending)
                    {
                        statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                        break;
                    }

                    string strModelPath = cmd.dtOriginalTable.Rows[i][s_strCompPath].ToString();
                    // The relative path is joined to the library path to form the full path, for
                    // example "C:\Lib" + "\" + "Valves\v.sldprt".
                    strModelPath = strRoutingLibPath + "\\" + strModelPath;
                    int pathEndIndex = strModelPath.LastIndexOf("\\");
                    string strModelShortName = strModelPath.Substring(pathEndIndex + 1);

                    string strType = "";
                    string strSubType = "";
                    bool bIsExclude = false;
                    OpenAndGetPartProperty(strModelPath, ref strType, ref strSubType, arrOpenningDoc, ref bIsExclude);
                    // A model marked with SWLibraryIgnore, or one that could not be opened, is
                    // recorded here. It is matched by short name and relative path, with an
                    // ordinal compare, and the first such row is taken. SwitchBetweenTwoDataTable later
                    // moves the recorded rows to the exclude table.
                    if (bIsExclude)
                    {
                        for (int j = 0; j < cmd.dtOriginalTable.Rows.Count; j++)
                        {
                            if (strModelShortName.Equals(cmd.dtOriginalTable.Rows[j][s_strCompName].ToString()) && cmd.dtOriginalTable.Rows[i][s_strCompPath].ToString().Equals(cmd.dtOriginalTable.Rows[j][s_strCompPath].ToString()))
                            {
                                m_arrExcludedRows.Add(cmd.dtOriginalTable.Rows[j]);
                                break;
                            }
                        }
                    }

                    // Type and subtype are overwritten with what the model holds, or "" when it
                    // holds none.
                    cmd.dtOriginalTable.Rows[i][s_strCompType] = strType;
                    cmd.dtOriginalTable.Rows[i][s_strCompSubType] = strSubType;
                    if (arrExistCompType.Contains(strType))
                    {
                        // The subtype cell turns grey when the checkbox is both disabled and
                        // unchecked, as for rows from excluded folders, and transparent otherwise.
                        if (!Convert.ToBoolean(cmd.dtOriginalTable.Rows[i][s_strExcludeIsEnabled]) && !Convert.ToBoolean(cmd.dtOriginalTable.Rows[i][s_strExcludeIsChecked]))
                        {
                            cmd.dtOriginalTable.Rows[i][s_strSubTypeColor] = Brushes.LightGray;
                        }
                        else
                        {
                            cmd.dtOriginalTable.Rows[i][s_strSubTypeColor] = Brushes.Transparent;
                        }
                    }

                    // Progress in percent after each model: with 3 rows it reports 33, 66, then
                    // 100. iRowCount is nonzero whenever the loop body runs.
                    worker.ReportProgress((i + 1) * 100 / iRowCount, null);
                    Thread.Sleep(20);
                    // The row is copied after its cells are set, so the copy carries the type and
                    // colors just read.
                    statusMsg.CmdDataTable.ImportRow(cmd.dtOriginalTable.Rows[i]);
                }
                e.Result = statusMsg;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Open each model and write its type and subtype.
        /// </summary>
        private void SetTypeAndSubType(BackgroundWorker worker, RunWorkerCommand cmd, DoWorkEventArgs e)
        {
            // Runs on the worker thread after Save in the "not yet imported" mode. It writes type,
            // subtype and the ignore flag to the models listed in compsToSave, and reports the
            // paths to import. Nothing here catches exceptions; backgroundWorker1_DoWork swallows
            // anything thrown.
            List<string> arrOpenningDoc;
            AdminToolUtility.GetAllOpenningDocument(out arrOpenningDoc);

            c_PipingLibSQLiteMgr tmpsqlMgr = new c_PipingLibSQLiteMgr();
            string strPipingDBFullName = PipingDBUtility.GetDataBasePathName();
            tmpsqlMgr.SetDataBaseSource(strPipingDBFullName);

            string strRoutingLibPath = cmd.RoutingLibraryPath;
            if (strRoutingLibPath[strRoutingLibPath.Length - 1].Equals('\\'))
            {
                strRoutingLibPath = strRoutingLibPath.Remove(strRoutingLibPath.Length - 1);
            }
            int index = strRoutingLibPath.LastIndexOf("\\");
            string strRoutingLibFileName = strRoutingLibPath.Substring(index + 1);

            // The type and subtype tables are read once and reused for every row.
            DataTable dtCompType = tmpsqlMgr.GetComponentTypeTable();
            DataTable dtCompSubType = tmpsqlMgr.GetComponentSubTypeTable();
            int iRowCount = cmd.dtOriginalTable.Rows.Count;
            ProgressBarStatusMessage statusMsg = new ProgressBarStatusMessage();
            statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
            // RunWorkerCompleted uses these flags to offer importing the reported models instead
            // of refreshing the grid.
            statusMsg.bNeedAutoStartImportDialog = true;
            statusMsg.bNeedUpdatePropertyDataGrid = false;

            bool bNeedSave = false;
            for (int i = 0; i < iRowCount; i++)
            {
                bNeedSave = false;
                if (worker.CancellationPending)
                {
                    statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    break;
                }

                string strModelPath = cmd.dtOriginalTable.Rows[i][s_strCompPath].ToString();
                strModelPath = strRoutingLibPath + "\\" + strModelPath;
                string strCompTypeUserName = cmd.dtOriginalTable.Rows[i][s_strCompType].ToString();
                // User names in the row are turned into the numeric ids the routing component
                // manager takes, or "" when no database row matches.
                string strEnumCompType = GetComponentEnumType(strCompTypeUserName, dtCompType);
                string strFitDescrip = cmd.dtOriginalTable.Rows[i][s_strCompSubType].ToString();
                string strEnumCompSubType = GetComponentSubEnumType(strFitDescrip, dtCompSubType);
                string strSetModelPath = null;
                string strIsChecked = cmd.dtOriginalTable.Rows[i][s_strExcludeIsChecked].ToString();
                string strIsEnabled = cmd.dtOriginalTable.Rows[i][s_strExcludeIsEnabled].ToString();
                bool setAttribute = false;
                // The cells are compared with the text "True" because the merged table holds
                // string values.
                if (strIsChecked == "True" && strIsEnabled == "True")
                {
                    setAttribute = true;
                }

                bNeedSave = false;
                // Only models whose type or subtype was edited, as recorded by
                // UpdateOriginalCompPropDataTable, are opened and saved.
                foreach (DataRow compData in compsToSave)
                {
                    if (cmd.dtOriginalTable.Rows[i][s_strCompName].ToString().Equals(compData[s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && cmd.dtOriginalTable.Rows[i][s_strCompPath].ToString().Equals(compData[s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                    {
                        bNeedSave = true;
                        break;
                    }
                }
                if (bNeedSave)
                {
                    OpenAndSetPartProperty(strModelPath, strEnumCompType, strEnumCompSubType, arrOpenningDoc, setAttribute);
                }

                // A checked row with a known type is reported for import even if its model was not
                // rewritten. The path travels as the progress UserState to
                // backgroundWorker1_ProgressChanged.
                if (strEnumCompType != null && !strEnumCompType.Equals("") && strIsChecked == "True")
                {
                    strSetModelPath = strModelPath;
                }
                worker.ReportProgress((i + 1) * 100 / iRowCount, strSetModelPath);
                Thread.Sleep(20);
            }
            e.Result = statusMsg;
        }
        #endregion

        #region Event
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local first, so a listener removed between the null check
            // and the call cannot cause a null call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 opens the same help topic as the Help button.
            if (e.Key == Key.F1)
            {
                LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_SelectComponents);
            }
        }

        private void btnSaveType_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// SolidWorks is resized and disabled first. RunWorkerCompleted enables it again, or this
        /// handler does when no worker starts.
        /// </summary>
        private void btnSaveProp_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetSWSize(false);
            SWApiUtility.EnableAndUnableSwWindow(false);
            // With the type panel hidden, only the component grid is saved. When the panel is
            // shown, SaveType writes the type table to the database first.
            if (TypeAndSubTypeIsClose)
            {
                SaveProp();
                RestoreSwWindowWhenIdle();
                return;
            }
            SaveType();
            SaveProp();
            RestoreSwWindowWhenIdle();
        }

        private void RestoreSwWindowWhenIdle()
        {
            // Restores SolidWorks only when no worker was started; otherwise RunWorkerCompleted
            // does it when the work ends.
            if (!backgroundWorker1.IsBusy)
            {
                SWApiUtility.EnableAndUnableSwWindow(true);
                SWApiUtility.SetSWSize(true);
            }
        }

        private void btnCancelProp_Click(object sender, RoutedEventArgs e)
        {
            // Only requests cancellation. The worker loops check CancellationPending before each
            // model and stop at the next check.
            backgroundWorker1.CancelAsync();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.btnCancelProp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            InitListBox();
            this.btnCancelProp.Visibility = Visibility.Hidden;
            // Handlers are attached here, once per load. The radio button Checked handlers are
            // attached only now, so a checked state set before loading does not run them.
            backgroundWorker1.DoWork += new DoWorkEventHandler(backgroundWorker1_DoWork);
            backgroundWorker1.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            backgroundWorker1.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);
            alreadyRadioButton.Checked += new RoutedEventHandler(AlreadyRadioButton_Checked);
            notyetRadioButton.Checked += new RoutedEventHandler(NotyetRadioButton_Checked);
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // initPropBar shows the percentage in this window, and UpdateProgressBar passes it to
            // SWApiUtility's progress bar.
            initPropBar.Value = e.ProgressPercentage;
            SWApiUtility.UpdateProgressBar(e.ProgressPercentage);
            if (e.UserState != null)
            {
                string strModelPath = e.UserState.ToString();
                // Only states whose text contains PipingDBUtility.RoutingLibraryPath are recorded.
                // SetTypeAndSubType sends full model paths built from txtLibPath, so when that
                // text names another folder, nothing is collected.
                if (strModelPath.Contains(PipingDBUtility.RoutingLibraryPath))
                {
                    m_arrSetPropModel.Add(strModelPath);
                }
            }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after any worker command. e.Result is null when the worker
            // method threw or set no result.
            initPropBar.Value = 0;
            VisibilityControls(Visibility.Hidden);
            SWApiUtility.EndProgressBar();
            EnableControls(true);
            if (e.Result != null)
            {
                ProgressBarStatusMessage statusMsg = (ProgressBarStatusMessage)e.Result;
                // Only SetTypeAndSubType sets bNeedAutoStartImportDialog, so this branch follows a
                // save.
                if (statusMsg.status == EnumUtility.e_ProgressBarStatus.e_Status_Success && statusMsg.bNeedAutoStartImportDialog)
                {
                    m_dataGridValueChanged = false;
                    if (m_arrSetPropModel.Count > 0)
                    {
                        string msg = RTCSResource.Admin_TypeEditor_Import_Confirmation_Msg;
                        string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        // On Yes the collected paths start CheckDBAndSyncLoadData and the imported
                        // rows move to the snapshot. The early return skips re-enabling the
                        // controls and clearing the list; the next completion does both.
                        if (MessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                        {
                            VisibilityControls(Visibility.Visible);
                            RunWorkerCommand cmd = new RunWorkerCommand();
                            cmd.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_CheckDBAndSyncLoadData;
                            cmd.RoutingLibraryPath = PipingDBUtility.RoutingLibraryPath;
                            // The worker and RefreshScannedDataTable both read this same list
                            // object, so it is not cleared on this path.
                            cmd.arrExistTypeComponent = m_arrSetPropModel;
                            if (!backgroundWorker1.IsBusy)
                            {
                                backgroundWorker1.RunWorkerAsync(cmd);
                            }
                            if (m_arrSetPropModel != null && m_arrSetPropModel.Count > 0)
                            {
                                RefreshScannedDataTable();
                            }
                            return;
                        }
                        // On No the collected paths are dropped.
                        m_arrSetPropModel.Clear();
                    }
                }

                if (statusMsg.bNeedUpdatePropertyDataGrid)
                {
                    // Follows a scan. Rows flagged while scanning move to the exclude table first;
                    // the flag list is then cleared so it does not carry into the next scan, and
                    // the scan values are merged in before the grid is rebuilt.
                    SwitchBetweenTwoDataTable();
                    m_arrExcludedRows.Clear();
                    ShowSavedValueToEditDataTable(statusMsg.CmdDataTable);
                    RunFilterString(m_arrFilterData);
                    if (statusMsg.status == EnumUtility.e_ProgressBarStatus.e_Status_Success || statusMsg.status == EnumUtility.e_ProgressBarStatus.e_Status_Cancel)
                    {
                        // Marks that scan tables exist, so NotyetRadioButton_Checked no longer
                        // empties them.
                        InitializeSubType = true;
                    }
                }
            }

            btnSaveProp.IsEnabled = true;
            btnHelp.IsEnabled = true;
            btnAddFolder.IsEnabled = true;
            btnDeleteFolder.IsEnabled = true;
            lstbox.IsEnabled = true;
            // The select-all checkbox is usable only while the grid has rows.
            if (selectAllCb != null)
            {
                if (dgCompProp.Items.Count != 0)
                {
                    selectAllCb.IsEnabled = true;
                }
                else
                {
                    selectAllCb.IsEnabled = false;
                }
            }
            labelNum.Visibility = Visibility.Visible;
            labelTypeEditResult.Visibility = Visibility.Visible;
            // SolidWorks is re-enabled on every completion that reaches this point, undoing the
            // disabling done by Save and Scan.
            SWApiUtility.EnableAndUnableSwWindow(true);
            SWApiUtility.SetSWSize(true);
            this.Activate();
            // Cleared here because ProgressChanged adds paths only during SetTypeAndSubType runs.
            m_arrSetPropModel.Clear();
            SetSaveButtonState();
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// Move imported components into the table of components already in database.
        /// </summary>
        private void RefreshScannedDataTable()
        {
            // After the user agrees to import, moves each exclude-table row whose model was
            // reported into the snapshot, so it appears under "already in database". All other
            // rows stay in the exclude table.
            try
            {
                string strLibPath = txtLibPath.Text;
                string strCompName, strCompPath;
                bool bImported = false;
                DataTable dtRemain = CreateCompPropDataTable();
                foreach (DataRow row in m_OriginCompPropExcludeDataTable.Rows)
                {
                    bImported = false;
                    for (int i = 0; i < m_arrSetPropModel.Count; i++)
                    {
                        string strModelPath = m_arrSetPropModel[i];
                        strCompName = AdminToolUtility.GetModelShortNameFromFullPathName(strModelPath);
                        // The relative path is cut after the library folder and one separator:
                        // with "C:\Lib\" and "C:\Lib\Valves\a.sldprt" it gives "Valves\a.sldprt".
                        strCompPath = strModelPath.Substring(strLibPath.TrimEnd('\\').Length + 1);
                        if (row[s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && row[s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // Imported rows become unchecked and grey, like other database rows.
                            row[s_strExcludeIsChecked] = false;
                            row[s_strNameColor] = Brushes.LightGray;
                            row[s_strPathColor] = Brushes.LightGray;
                            row[s_strTypeColor] = Brushes.LightGray;
                            row[s_strSubTypeColor] = Brushes.LightGray;
                            m_OriginUnEditCompPropDataTable.ImportRow(row);
                            bImported = true;
                            break;
                        }
                    }
                    if (!bImported)
                    {
                        dtRemain.ImportRow(row);
                    }
                }
                // The exclude table is rebuilt from the rows kept aside, because rows cannot be
                // removed from the collection being enumerated above.
                m_OriginCompPropExcludeDataTable.Rows.Clear();
                foreach (DataRow row in dtRemain.Rows)
                {
                    m_OriginCompPropExcludeDataTable.ImportRow(row);
                }
                RunFilterString(m_arrFilterData);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Move excluded rows from the no-exclude table to the exclude table.
        /// </summary>
        private int SwitchBetweenTwoDataTable()
        {
            // Moves no-exclude rows whose name and path, ignoring case, match a row in
            // m_arrExcludedRows into the exclude table, with an enabled and checked checkbox.
            List<DataRow> rowsToRemove = new List<DataRow>();
            for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
            {
                string strCompName = m_OriginCompPropNoExcludeDataTable.Rows[i][s_strCompName].ToString();
                string strCompPath = m_OriginCompPropNoExcludeDataTable.Rows[i][s_strCompPath].ToString();
                foreach (DataRow excludedRow in m_arrExcludedRows)
                {
                    if (excludedRow[s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && excludedRow[s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        rowsToRemove.Add(m_OriginCompPropNoExcludeDataTable.Rows[i]);
                        m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsEnabled] = true;
                        m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsChecked] = true;
                        m_OriginCompPropExcludeDataTable.ImportRow(m_OriginCompPropNoExcludeDataTable.Rows[i]);
                    }
                }
            }
            // Removal is deferred to a second pass so the index loop above does not skip rows.
            for (int i = 0; i < rowsToRemove.Count; i++)
            {
                m_OriginCompPropNoExcludeDataTable.Rows.Remove(rowsToRemove[i]);
            }
            return 0;
        }

        private void AlreadyRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // Restores the select-all value remembered for this mode. The replayed event is
                // Checked, not a button Click, so an unchecked value does not clear row checks in
                // SelectAll_Click.
                if (selectAllCb != null)
                {
                    selectAllCb.IsChecked = removeAllCompState;
                    SelectAll_Click(selectAllCb, e);
                }
                // This mode has no excluded folder box or Scan button, so the grid group is made
                // taller.
                gbProp.Height = 623;
                excludedFolders.Visibility = Visibility.Hidden;
                btnScan.Visibility = Visibility.Hidden;
                this.excludedColumn.Header = new myTemplateHeader("",
                                            "",
                                            RTCSResource.LoadResource("Admin_TypeEditorUI_ColumnName_RemoveComponents"),
                                            "");
                // Redisplays from the snapshot table.
                RunFilterString(m_arrFilterData);
                if (selectAllCb != null)
                {
                    if (dgCompProp.Items.Count != 0)
                    {
                        selectAllCb.IsEnabled = true;
                    }
                    else
                    {
                        selectAllCb.IsEnabled = false;
                    }
                }
            }
            catch
            {
            }
        }

        private void NotyetRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            if (selectAllCb != null)
            {
                selectAllCb.IsChecked = excludeAllCompState;
                SelectAll_Click(selectAllCb, e);
            }
            this.excludedColumn.Header = new myTemplateHeader("",
                                        "",
                                        RTCSResource.Admin_TypeEditorUI_ColumnName_AddComponents,
                                        "");
            // Before the first scan, the three scan tables are emptied, so this mode shows an
            // empty grid until Scan is used. After a scan, the existing results are shown.
            if (InitializeSubType)
            {
                RunFilterString(m_arrFilterData);
            }
            else
            {
                m_OriginCompPropExcludeDataTable.Clear();
                m_OriginCompPropNoExcludeDataTable.Clear();
                m_CompPropExcludeDataTableToUpdate.Clear();
                RunFilterString(m_arrFilterData);
            }
            // A shorter grid group leaves room for the excluded folder box and the Scan button.
            gbProp.Height = 416;
            excludedFolders.Visibility = Visibility.Visible;
            btnScan.Visibility = Visibility.Visible;
            if (selectAllCb != null)
            {
                if (dgCompProp.Items.Count != 0)
                {
                    selectAllCb.IsEnabled = true;
                    return;
                }
                selectAllCb.IsEnabled = false;
            }
        }

        private void btnAddFolder_Click(object sender, RoutedEventArgs e)
        {
            string strFolder = "";
            // A folder is accepted only when it lies under the library path, compared as a prefix
            // ignoring case, and is not the library itself. A duplicate, compared exactly, shows a
            // warning instead.
            if (FileApiUtility.OpenFolderBrowserDialog(this, txtLibPath.Text, out strFolder) == 0)
            {
                //the folder must be subfolder of routing file path.
                if (strFolder.StartsWith(txtLibPath.Text, StringComparison.InvariantCultureIgnoreCase) && !strFolder.Equals(txtLibPath.Text, StringComparison.InvariantCultureIgnoreCase))
                {
                    int i = 0;
                    for (i = 0; i < lstbox.Items.Count; i++)
                    {
                        if (strFolder.Equals(lstbox.Items[i].ToString()))
                        {
                            string msg = RTCSResource.LoadResource("Admin_TypeEdtor_FolderAlreadyExistWarning");
                            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            break;
                        }
                    }
                    if (i == lstbox.Items.Count)
                    {
                        // A new folder is saved to the registry at once, without waiting for Save.
                        lstbox.Items.Add(strFolder);
                        SaveExcludedFolders();
                        return;
                    }
                }
                else
                {
                    string msg = RTCSResource.LoadResource("Admin_TypeEdtor_FolderValidWarning");
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
            }
        }

        private void btnDeleteFolder_Click(object sender, RoutedEventArgs e)
        {
            int index = -1;
            index = lstbox.SelectedIndex;
            if (index != -1)
            {
                // A removal is also saved to the registry at once.
                lstbox.Items.RemoveAt(index);
                SaveExcludedFolders();
            }
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread and dispatches on RunCmd. An exception in any command is
            // swallowed, leaving e.Result as it was when the exception was thrown.
            BackgroundWorker worker = sender as BackgroundWorker;
            worker.WorkerReportsProgress = true;
            try
            {
                RunWorkerCommand cmd = (RunWorkerCommand)e.Argument;
                switch (cmd.RunCmd)
                {
                    case EnumUtility.e_ProgressBarCommand.e_Command_GetTypeAndSubtype:
                        GetTypeAndSubType(worker, cmd, e);
                        break;
                    case EnumUtility.e_ProgressBarCommand.e_Command_SetTypeAndSubtype:
                        SetTypeAndSubType(worker, cmd, e);
                        break;
                    case EnumUtility.e_ProgressBarCommand.e_Command_RemoveSelectedDBComponents:
                        RemoveSelectedDBComponents(worker, cmd, e);
                        break;
                    case EnumUtility.e_ProgressBarCommand.e_Command_CheckDBAndSyncLoadData:
                        CheckDBAndSyncLoadData(worker, cmd, e);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check database tables and then load data.
        /// </summary>
        private int CheckDBAndSyncLoadData(BackgroundWorker worker, RunWorkerCommand cmd, DoWorkEventArgs e)
        {
            ProgressBarStatusMessage statusMsg = new ProgressBarStatusMessage();
            statusMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CheckDBStr");
            worker.ReportProgress(0, statusMsg);
            // Missing database tables are created before any loading.
            AdminToolUtility.CreateUnExistDataBaseTable();
            if (worker.CancellationPending)
            {
                statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                statusMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = statusMsg;
                Thread.Sleep(500);
                return 0;
            }
            statusMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
            statusMsg.Message = "Check DataBase completely.";
            e.Result = statusMsg;
            worker.ReportProgress(100, null);
            Thread.Sleep(20);
            // The result set above is replaced by SyncLoadData's results as it proceeds.
            SyncLoadData(worker, e);
            return 0;
        }

        /// <summary>
        /// Load component data from library and save it to database.
        /// </summary>
        private int SyncLoadData(BackgroundWorker worker, DoWorkEventArgs e)
        {
            // Runs in two stages: UpdateLoadAllSWComponent reads the listed models, then
            // UpdateModelDataToDB writes them to the database. A result of -100 or a pending
            // cancel ends with status Cancel after a 500 ms pause. A result of -1 from loading
            // stops with e.Result still holding the earlier success message.
            ProgressBarStatusMessage loadMsg = new ProgressBarStatusMessage();
            loadMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
            worker.ReportProgress(0, loadMsg);
            RunWorkerCommand cmd = (RunWorkerCommand)e.Argument;
            CreateDataBase.LoadModelsData ldClass = new CreateDataBase.LoadModelsData();
            int iLoadResult = ldClass.UpdateLoadAllSWComponent(cmd.RoutingLibraryPath, worker, cmd.arrExistTypeComponent);
            if (worker.CancellationPending || iLoadResult == -100)
            {
                loadMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                loadMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = loadMsg;
                Thread.Sleep(500);
                return 0;
            }
            if (iLoadResult == -1)
            {
                return 0;
            }
            loadMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
            loadMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataSuccStr");
            e.Result = loadMsg;
            worker.ReportProgress(100, null);
            Thread.Sleep(20);

            ProgressBarStatusMessage saveMsg = new ProgressBarStatusMessage();
            saveMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataStr");
            worker.ReportProgress(0, saveMsg);
            CreateDataBase.SaveToDataBase saveobj = new CreateDataBase.SaveToDataBase();
            int iSaveResult = saveobj.UpdateModelDataToDB(worker);
            if (worker.CancellationPending || iSaveResult == -100)
            {
                saveMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                saveMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = saveMsg;
                Thread.Sleep(500);
                return 0;
            }
            saveMsg.status = EnumUtility.e_ProgressBarStatus.e_Status_End;
            saveMsg.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataSuccStr");
            e.Result = saveMsg;
            worker.ReportProgress(100, null);
            Thread.Sleep(20);
            return 0;
        }

        private void menuinsert_Click(object sender, RoutedEventArgs e)
        {
            // Inserts a row after the selected one, copying only its first column. Selecting the
            // new-item placeholder, whose index equals the row count, appends instead, copying the
            // first column of the last row when there is one.
            int index = dgCompType.SelectedIndex;
            if (index != -1)
            {
                if (index < m_CompTypeDataTable.Rows.Count)
                {
                    DataRow newRow = m_CompTypeDataTable.NewRow();
                    newRow[0] = m_CompTypeDataTable.Rows[index][0];
                    m_CompTypeDataTable.Rows.InsertAt(newRow, index + 1);
                    OnPropertyChanged("CompTypeDataTable");
                }
                else if (index == m_CompTypeDataTable.Rows.Count)
                {
                    DataRow newRow = m_CompTypeDataTable.NewRow();
                    if (m_CompTypeDataTable.Rows.Count > 0)
                    {
                        newRow[0] = m_CompTypeDataTable.Rows[index - 1][0];
                    }
                    m_CompTypeDataTable.Rows.Add(newRow);
                    OnPropertyChanged("CompTypeDataTable");
                }
                m_dataGridValueChanged = true;
            }
        }

        private void dgCompType_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Starting to edit the placeholder row turns it into a real appended row, cancels the
            // edit on the placeholder and selects the new row.
            int index = dgCompType.SelectedIndex;
            if (index != -1)
            {
                if (index == m_CompTypeDataTable.Rows.Count)
                {
                    DataRow newRow = m_CompTypeDataTable.NewRow();
                    if (m_CompTypeDataTable.Rows.Count > 0)
                    {
                        newRow[0] = m_CompTypeDataTable.Rows[index - 1][0];
                    }
                    m_CompTypeDataTable.Rows.Add(newRow);
                    e.Cancel = true;
                    SelectedDataGridRow(index, -1);
                    OnPropertyChanged("CompTypeDataTable");
                }
            }
        }

        private void menudel_Click(object sender, RoutedEventArgs e)
        {
            // The placeholder row has no table row to delete; the change flag is set either way.
            int index = dgCompType.SelectedIndex;
            if (index != -1)
            {
                if (index < m_CompTypeDataTable.Rows.Count)
                {
                    m_CompTypeDataTable.Rows.RemoveAt(index);
                    OnPropertyChanged("CompTypeDataTable");
                }
                m_dataGridValueChanged = true;
            }
        }

        private void btnSelLibPath_Click(object sender, RoutedEventArgs e)
        {
            string strFolder = "";
            if (FileApiUtility.OpenFolderBrowserDialog(this, txtLibPath.Text, out strFolder) == 0)
            {
                txtLibPath.Text = strFolder;
                InitCompPropDataGridTable(strFolder);
            }
        }

        private void dgCompType_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                // Picks the row header menu: the full menu for normal rows, and the reduced one
                // for the placeholder row or for a row whose second column holds a subtype listed
                // by GetAllExistingCompSubType.
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                while (dep != null && !(dep is DataGridRow))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }
                DataGridRow row = (DataGridRow)dep;
                if (row != null)
                {
                    dep = (DependencyObject)e.OriginalSource;
                    while (dep != null && !(dep is DataGridRowHeader))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }
                    DataGridRowHeader rowHeader = (DataGridRowHeader)dep;
                    if (rowHeader != null)
                    {
                        rowHeader.ContextMenu = this.FindResource("rowcontextmenu") as ContextMenu;
                        if (row.Item.ToString().Equals("{NewItemPlaceholder}"))
                        {
                            rowHeader.ContextMenu = this.FindResource("rowContextOneMenu") as ContextMenu;
                        }
                        else
                        {
                            string strSubType = ((DataRowView)row.Item).Row.ItemArray[1].ToString();
                            if (AdminToolUtility.GetAllExistingCompSubType().Contains(strSubType))
                            {
                                rowHeader.ContextMenu = this.FindResource("rowContextOneMenu") as ContextMenu;
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void dgCompProp_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            // Rows already in the database and rows from excluded folders cannot be edited.
            DataRow editRow = ((DataRowView)e.Row.Item).Row;
            string strCompName = editRow[s_strCompName].ToString();
            string strCompPath = editRow[s_strCompPath].ToString();
            for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
            {
                if (strCompName.Equals(m_OriginUnEditCompPropDataTable.Rows[i][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && strCompPath.Equals(m_OriginUnEditCompPropDataTable.Rows[i][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Cancel = true;
                    return;
                }
            }
            for (int i = 0; i < m_CompPropExcludeDataTableToUpdate.Rows.Count; i++)
            {
                if (strCompName.Equals(m_CompPropExcludeDataTableToUpdate.Rows[i][s_strCompName].ToString(), StringComparison.InvariantCultureIgnoreCase) && strCompPath.Equals(m_CompPropExcludeDataTableToUpdate.Rows[i][s_strCompPath].ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    e.Cancel = true;
                    return;
                }
            }
            try
            {
                // The subtype cell is editable only when the row's type, in the third column, maps
                // to a FittingDescription listed by GetAllExistCompTypeIncludeSubType; otherwise
                // the edit is cancelled.
                if (((myTemplateHeader)e.Column.Header).HeaderDisplayName.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_CompSubType))
                {
                    e.Cancel = true;
                    string strCompType = ((DataRowView)e.Row.Item).Row.ItemArray[2].ToString();
                    DataTable dtCompType = AdminToolUtility.GetComponentTypeDataTable();
                    string strFitDescrip = "";
                    for (int i = 0; i < dtCompType.Rows.Count; i++)
                    {
                        string strUserName = dtCompType.Rows[i][s_strUserName].ToString();
                        if (strCompType.Equals(strUserName))
                        {
                            strFitDescrip = dtCompType.Rows[i]["FittingDescription"].ToString();
                            break;
                        }
                    }
                    if (AdminToolUtility.GetAllExistCompTypeIncludeSubType().Contains(strFitDescrip))
                    {
                        e.Cancel = false;
                    }
                }
            }
            catch
            {
            }
        }

        private void ComboBox_Loaded(object sender, RoutedEventArgs e)
        {
            // Fills the subtype combo box from the row of the last selected cell. Its type user
            // name is mapped to a type id, and the sorted subtype user names for that id become
            // the items.
            IList<DataGridCellInfo> selectedCells = dgCompProp.SelectedCells;
            if (selectedCells.Count == 0)
            {
                return;
            }
            int index = -1;
            foreach (DataGridCellInfo cellInfo in selectedCells)
            {
                // Each pass overwrites index, so the last selected cell decides the row.
                index = dgCompProp.Items.IndexOf(cellInfo.Item);
            }
            if (index < 0)
            {
                return;
            }
            string strCompType = m_CompPropDataTable.Rows[index][s_strCompType].ToString();
            DataTable dtCompType = AdminToolUtility.GetComponentTypeDataTable();
            string strEnumType = "";
            bool bFound = false;
            for (int i = 0; i < dtCompType.Rows.Count; i++)
            {
                string strUserName = dtCompType.Rows[i][s_strUserName].ToString();
                if (strCompType.Equals(strUserName))
                {
                    strEnumType = dtCompType.Rows[i][s_strType].ToString();
                    bFound = true;
                    break;
                }
            }
            if (bFound)
            {
                List<string> arrSubType = GetComponentSubTypeData(strEnumType);
                arrSubType.Sort();
                ((ComboBox)sender).ItemsSource = arrSubType;
            }
        }

        private void dgCompProp_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // Type and subtype edits are copied back into the source tables. A new type whose
                // FittingDescription is not listed by GetAllExistCompTypeIncludeSubType also gets
                // its subtype cleared and greyed.
                string strHeader = ((myTemplateHeader)e.Column.Header).HeaderDisplayName;
                if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_CompType))
                {
                    DataRow editRow = ((DataRowView)e.Row.Item).Row;
                    string strCompType = editRow.ItemArray[2].ToString();
                    DataTable dtCompType = AdminToolUtility.GetComponentTypeDataTable();
                    string strFitDescrip = "";
                    for (int i = 0; i < dtCompType.Rows.Count; i++)
                    {
                        string strUserName = dtCompType.Rows[i][s_strUserName].ToString();
                        if (strCompType.Equals(strUserName))
                        {
                            strFitDescrip = dtCompType.Rows[i]["FittingDescription"].ToString();
                            break;
                        }
                    }
                    List<string> arrExistCompType = AdminToolUtility.GetAllExistCompTypeIncludeSubType();
                    // The edited display row itself is the one updated.
                    int index = m_CompPropDataTable.Rows.IndexOf(editRow);
                    if (index == -1)
                    {
                        return;
                    }
                    if (!arrExistCompType.Contains(strFitDescrip))
                    {
                        m_CompPropDataTable.Rows[index][s_strSubTypeColor] = Brushes.LightGray;
                        m_CompPropDataTable.Rows[index][s_strCompSubType] = "";
                        UpdateOriginalCompPropDataTable(m_CompPropDataTable.Rows[index]);
                    }
                    else
                    {
                        m_CompPropDataTable.Rows[index][s_strSubTypeColor] = Brushes.Transparent;
                        UpdateOriginalCompPropDataTable(m_CompPropDataTable.Rows[index]);
                    }
                    // Commits the display table's pending changes.
                    m_CompPropDataTable.AcceptChanges();
                }
                else if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_CompSubType))
                {
                    DataRow editRow = ((DataRowView)e.Row.Item).Row;
                    UpdateOriginalCompPropDataTable(editRow);
                }
            }
            catch
            {
            }
        }

        private void dgCompType_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // The column header text picks the column checked for duplicates: subtype 1, Visio
                // name 2, user name 3, anything else 0. The type column itself is not checked.
                string strHeader = e.Column.Header.ToString();
                if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_CompType))
                {
                    return;
                }
                int iColumn = 0;
                if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_CompSubType))
                {
                    iColumn = 1;
                }
                if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_VisioName))
                {
                    iColumn = 2;
                }
                if (strHeader.Equals(RTCSResource.Admin_TypeEditorUI_ColumnName_UserName))
                {
                    iColumn = 3;
                }
                int iRowIndex = dgCompType.ItemContainerGenerator.IndexFromContainer(e.Row);
                ContentPresenter presenter = e.EditingElement as ContentPresenter;
                TextBox txtBox = (TextBox)presenter.ContentTemplate.FindName("txtBox", presenter);
                string strNewValue = txtBox.Text;
                // New text that, once trimmed, equals a nonblank value in another row of the same
                // column is cleared with a warning. Example: typing " Elbow " when another row
                // holds "Elbow" empties the box.
                for (int i = 0; i < m_CompTypeDataTable.Rows.Count; i++)
                {
                    if (iRowIndex != i)
                    {
                        string strValue = m_CompTypeDataTable.Rows[i][iColumn].ToString();
                        if (!strValue.Trim().Equals("") && strNewValue.Trim().Equals(strValue))
                        {
                            txtBox.Text = "";
                            string msg = strValue + RTCSResource.LoadResource("Admin_TypeEdtor_ValveExistWarning");
                            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Closing is refused while the worker runs; with unsaved changes, the user can still
            // choose to stay.
            if (backgroundWorker1.IsBusy)
            {
                string msg = RTCSResource.LoadResource("Admin_TypeEditor_NoExitStr");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(msg, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Cancel = true;
                return;
            }
            if (m_dataGridValueChanged)
            {
                string msg = RTCSResource.LoadResource("Admin_TypeEditor_ExitWarn");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                if (MessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                }
            }
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            if (m_dataGridValueChanged)
            {
                string msg = RTCSResource.LoadResource("Admin_TypeEditor_ExitWarn");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                // The flag is reset before closing so Window_Closing does not ask a second time.
                if (MessageBox.Show(msg, caption, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
                {
                    m_dataGridValueChanged = false;
                    this.Close();
                }
            }
            else
            {
                this.Close();
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_SelectComponents);
        }

        private void editTandSubT_Click(object sender, RoutedEventArgs e)
        {
            // Shows or hides the type panel: height 710 with the buttons moved down by 310, or
            // height 410 with them back. The window is recentered on the parent's owner, e.g.
            // owner Top 100 and height 900 with height 710 gives Top 195. TypeAndSubTypeIsClose
            // also decides whether Save writes types.
            if (TypeAndSubTypeIsClose)
            {
                this.editTandSubT.Content = RTCSResource.LoadResource("Admin_TypeEditor_HideTypeBtnStr");
                this.Height = 710;
                this.gbCompType.Visibility = Visibility.Visible;
                this.btnExit.Margin = new Thickness(0, 310, 26, 0);
                this.btnHelp.Margin = new Thickness(0, 310, 126, 0);
                this.btnSaveProp.Margin = new Thickness(0, 310, 226, 0);
                this.Top = m_ParentWind.m_Owner.Top + (m_ParentWind.m_Owner.Height - this.Height) / 2;
                TypeAndSubTypeIsClose = false;
                return;
            }
            this.editTandSubT.Content = RTCSResource.LoadResource("Admin_TypeEditor_ShowTypeBtnStr");
            this.Height = 410;
            this.gbCompType.Visibility = Visibility.Hidden;
            this.btnExit.Margin = new Thickness(0, 0, 26, 0);
            this.btnHelp.Margin = new Thickness(0, 0, 126, 0);
            this.btnSaveProp.Margin = new Thickness(0, 0, 226, 0);
            this.Top = m_ParentWind.m_Owner.Top + (m_ParentWind.m_Owner.Height - this.Height) / 2;
            TypeAndSubTypeIsClose = true;
        }

        private void ComboBoxFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter applies the typed text as a filter on the column whose header holds this combo
            // box.
            if (e.Key == Key.Enter)
            {
                ComboBox cmBox = (ComboBox)sender;
                if (cmBox == null)
                {
                    return;
                }
                string strFilterData = cmBox.Text;
                List<string> arrColumnFilter = cmBox.ItemsSource as List<string>;
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                string strHeadName = "";
                strHeadName = GetColHeaderName(dep);
                ExcuteFilter(strHeadName, strFilterData, arrColumnFilter);
            }
        }

        private void ComboBoxFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox cmBox = (ComboBox)sender;
            if (cmBox == null)
            {
                return;
            }
            // Choosing an item applies it as the filter; a cleared selection does nothing.
            if (cmBox.SelectedItem != null)
            {
                string strFilterData = cmBox.SelectedItem.ToString();
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                string strHeadName = "";
                strHeadName = GetColHeaderName(dep);
                List<string> arrColumnFilter = cmBox.ItemsSource as List<string>;
                ExcuteFilter(strHeadName, strFilterData, arrColumnFilter);
            }
        }

        private void ImageFilter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Toggles a header's filter combo box. Showing it fills its items and shows the delete
            // image. Hiding it clears the text, removes that column's filter, treating any header
            // other than the path as the name column, and redisplays the grid.
            if (m_CompPropDataTable.Rows.Count == 0)
            {
                return;
            }
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            string strHeadName = GetColHeaderName(dep);
            try
            {
                e.Handled = true;
                dep = (DependencyObject)e.OriginalSource;
                object objComboBox = GetControlObject(dep, "ComboBoxFilter");
                if (objComboBox != null)
                {
                    ComboBox cmBox = objComboBox as ComboBox;
                    if (cmBox != null)
                    {
                        if (Visibility.Hidden == cmBox.Visibility)
                        {
                            cmBox.Visibility = Visibility.Visible;
                            FillColumnContentToComboBox(cmBox, strHeadName);
                            object objImage = GetControlObject(dep, "ImageDelete");
                            if (objImage != null)
                            {
                                Image imageDelete = (Image)objImage;
                                if (imageDelete != null)
                                {
                                    imageDelete.Visibility = Visibility.Visible;
                                }
                            }
                        }
                        else
                        {
                            cmBox.Text = "";
                            cmBox.Visibility = Visibility.Hidden;
                            object objImage = GetControlObject(dep, "ImageDelete");
                            if (objImage != null)
                            {
                                Image imageDelete = (Image)objImage;
                                if (imageDelete != null)
                                {
                                    imageDelete.Visibility = Visibility.Hidden;
                                }
                            }
                            EnumUtility.FilterType_e fType = EnumUtility.FilterType_e.e_TypeEditor_FilterPath;
                            if (!strHeadName.Equals(s_strCompPath))
                            {
                                fType = EnumUtility.FilterType_e.e_TypeEditor_FilterName;
                            }
                            for (int i = 0; i < m_arrFilterData.Count; i++)
                            {
                                if (m_arrFilterData[i].eFilterType == fType)
                                {
                                    m_arrFilterData.RemoveAt(i);
                                    break;
                                }
                            }
                            RunFilterString(m_arrFilterData);
                        }
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Hides the filter controls and drops the filter of the name or path column; other headers
        /// leave the filters as they are.
        /// </summary>
        private void ImageDelete_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image imageDelete = sender as Image;
            if (imageDelete != null)
            {
                imageDelete.Visibility = Visibility.Hidden;
            }
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            string strHeadName = GetColHeaderName(dep);
            object objComboBox = GetControlObject(dep, "ComboBoxFilter");
            if (objComboBox != null)
            {
                ComboBox cmBox = (ComboBox)objComboBox;
                if (cmBox != null)
                {
                    cmBox.Text = "";
                    cmBox.Visibility = Visibility.Hidden;
                }
                if (strHeadName == s_strCompName)
                {
                    int index = -1;
                    for (int i = 0; i < m_arrFilterData.Count; i++)
                    {
                        if (m_arrFilterData[i].eFilterType == EnumUtility.FilterType_e.e_TypeEditor_FilterName)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        m_arrFilterData.RemoveAt(index);
                    }
                    RunFilterString(m_arrFilterData);
                }
                else if (strHeadName == s_strCompPath)
                {
                    int index = -1;
                    for (int i = 0; i < m_arrFilterData.Count; i++)
                    {
                        if (m_arrFilterData[i].eFilterType == EnumUtility.FilterType_e.e_TypeEditor_FilterPath)
                        {
                            index = i;
                            break;
                        }
                    }
                    if (index != -1)
                    {
                        m_arrFilterData.RemoveAt(index);
                    }
                    RunFilterString(m_arrFilterData);
                }
            }
            // Marked as handled so the click does not route any further.
            e.Handled = true;
        }

        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            // Copy and paste run the grid's standard commands on dgCompProp.
            string strMenuName = (sender as MenuItem).Name;
            switch (strMenuName)
            {
                case "menuCopy":
                    ApplicationCommands.Copy.Execute(null, dgCompProp);
                    break;
                case "menuPaste":
                    ApplicationCommands.Paste.Execute(null, dgCompProp);
                    break;
            }
        }

        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // In the "already in database" mode every menu item is disabled; in the other mode all
            // of them are enabled.
            if (alreadyRadioButton.IsChecked.GetValueOrDefault())
            {
                foreach (object item in (sender as ContextMenu).Items)
                {
                    ((MenuItem)item).IsEnabled = false;
                }
            }
            else
            {
                foreach (object item in (sender as ContextMenu).Items)
                {
                    ((MenuItem)item).IsEnabled = true;
                }
            }
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Finds the grid row of the clicked checkbox and stores its state in the display row,
            // then copies it into the source tables and updates the Save button.
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is DataGridRow))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            DataRow row = ((DataRowView)((DataGridRow)dep).Item).Row;
            CheckBox checkBox = sender as CheckBox;
            row[s_strExcludeIsChecked] = checkBox.IsChecked;
            if (selectAllCb != null)
            {
                // Unchecking any row also unchecks select-all, and the current select-all value is
                // remembered for the active mode.
                if (selectAllCb.IsChecked.GetValueOrDefault() && !Convert.ToBoolean(row[s_strExcludeIsChecked]))
                {
                    selectAllCb.IsChecked = false;
                }
                if (alreadyRadioButton.IsChecked.GetValueOrDefault())
                {
                    removeAllCompState = Convert.ToBoolean(selectAllCb.IsChecked);
                }
                else if (notyetRadioButton.IsChecked.GetValueOrDefault())
                {
                    excludeAllCompState = Convert.ToBoolean(selectAllCb.IsChecked);
                }
            }
            AddRemoveOriginalCompPropDataTableRows(row);
            SetSaveButtonState();
        }

        /// <summary>
        /// Keep the original datatables in step with the checked state of a row.
        /// </summary>
        /// <param name="row">the changed row.</param>
        private void AddRemoveOriginalCompPropDataTableRows(DataRow row)
        {
            // Keeps the source tables in step with one row's checkbox. In the "already in
            // database" mode, the checked state is copied to every snapshot row with the same name
            // and path. In the other mode, a checked row moves to the exclude table and an
            // unchecked row moves back to the no-exclude table: it is added only when absent, and
            // the first match is removed from the other table.
            string strCompName = "";
            string strCompPath = "";
            if (alreadyRadioButton.IsChecked.GetValueOrDefault())
            {
                strCompName = row[s_strCompName].ToString();
                strCompPath = row[s_strCompPath].ToString();
                if (strCompName == null || strCompName.Trim().Equals("") || strCompPath == null || strCompPath.Trim().Equals(""))
                {
                    return;
                }
                for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                {
                    if (m_OriginUnEditCompPropDataTable.Rows[i][s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && m_OriginUnEditCompPropDataTable.Rows[i][s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_OriginUnEditCompPropDataTable.Rows[i][s_strExcludeIsChecked] = row[s_strExcludeIsChecked];
                    }
                }
                return;
            }

            if (notyetRadioButton.IsChecked.GetValueOrDefault())
            {
                strCompName = row[s_strCompName].ToString();
                strCompPath = row[s_strCompPath].ToString();
                if (strCompName == null || strCompName.Trim().Equals("") || strCompPath == null || strCompPath.Trim().Equals(""))
                {
                    return;
                }
                bool bExist = false;
                // Checked rows belong in m_OriginCompPropExcludeDataTable, which
                // SetSaveButtonState inspects to enable Save.
                if (Convert.ToBoolean(row[s_strExcludeIsChecked]))
                {
                    bExist = false;
                    foreach (DataRow excludeRow in m_OriginCompPropExcludeDataTable.Rows)
                    {
                        if (excludeRow[s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && excludeRow[s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            bExist = true;
                            break;
                        }
                    }
                    if (!bExist)
                    {
                        m_OriginCompPropExcludeDataTable.ImportRow(row);
                    }
                    for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
                    {
                        if (m_OriginCompPropNoExcludeDataTable.Rows[i][s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && m_OriginCompPropNoExcludeDataTable.Rows[i][s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                        {
                            m_OriginCompPropNoExcludeDataTable.Rows.RemoveAt(i);
                            return;
                        }
                    }
                    return;
                }

                bExist = false;
                foreach (DataRow noExcludeRow in m_OriginCompPropNoExcludeDataTable.Rows)
                {
                    if (noExcludeRow[s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && noExcludeRow[s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        bExist = true;
                        break;
                    }
                }
                if (!bExist)
                {
                    m_OriginCompPropNoExcludeDataTable.ImportRow(row);
                }
                for (int i = 0; i < m_OriginCompPropExcludeDataTable.Rows.Count; i++)
                {
                    if (m_OriginCompPropExcludeDataTable.Rows[i][s_strCompName].ToString().Equals(strCompName, StringComparison.InvariantCultureIgnoreCase) && m_OriginCompPropExcludeDataTable.Rows[i][s_strCompPath].ToString().Equals(strCompPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_OriginCompPropExcludeDataTable.Rows.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        private void m_CompTypeDataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Any change in the type table marks the window as having unsaved changes.
            if (!m_dataGridValueChanged)
            {
                m_dataGridValueChanged = true;
            }
        }

        private void dgCompProp_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            try
            {
                // The cell tooltip is shown only in the "already in database" mode; otherwise it
                // is suppressed.
                if (IsAlreadyRadioButtonChecked())
                {
                    (sender as TextBlock).ToolTip = RTCSResource.LoadResource("Admin_ShowExistDbComps_Grid_ToolTip");
                }
                else
                {
                    e.Handled = true;
                }
            }
            catch
            {
                e.Handled = true;
            }
        }

        private void SelectAll_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Caches the checkbox for later handlers. Checking marks all rows. Unchecking
                // clears them only on a real click (a ButtonBase Click event), not when a radio
                // handler replays this method with a Checked event.
                selectAllCb = sender as CheckBox;
                if (alreadyRadioButton.IsChecked.GetValueOrDefault())
                {
                    // In the "already in database" mode, the snapshot rows are changed directly
                    // and the grid is rebuilt.
                    removeAllCompState = Convert.ToBoolean(selectAllCb.IsChecked);
                    if (m_OriginUnEditCompPropDataTable != null && m_OriginUnEditCompPropDataTable.Rows.Count > 0)
                    {
                        if (selectAllCb.IsChecked.GetValueOrDefault())
                        {
                            for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                            {
                                m_OriginUnEditCompPropDataTable.Rows[i][s_strExcludeIsChecked] = true;
                            }
                        }
                        else if (e.RoutedEvent.OwnerType.Name.Equals("ButtonBase"))
                        {
                            for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                            {
                                m_OriginUnEditCompPropDataTable.Rows[i][s_strExcludeIsChecked] = false;
                            }
                        }
                        RunFilterString(m_arrFilterData);
                    }
                }
                else if (notyetRadioButton.IsChecked.GetValueOrDefault())
                {
                    excludeAllCompState = Convert.ToBoolean(selectAllCb.IsChecked);
                    if (m_OriginCompPropNoExcludeDataTable != null && m_OriginCompPropExcludeDataTable != null)
                    {
                        DataTable dtTemp = null;
                        if (selectAllCb.IsChecked.GetValueOrDefault())
                        {
                            for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToBoolean(m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsEnabled]))
                                {
                                    m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsChecked] = true;
                                }
                            }
                            // The rows are copied to a separate table first because
                            // AddRemoveOriginalCompPropDataTableRows removes rows from the table
                            // being walked; each copy is then moved to the exclude table.
                            dtTemp = m_OriginCompPropNoExcludeDataTable.Clone();
                            if (dtTemp != null)
                            {
                                foreach (DataRow row in m_OriginCompPropNoExcludeDataTable.Rows)
                                {
                                    dtTemp.ImportRow(row);
                                }
                                foreach (DataRow row in dtTemp.Rows)
                                {
                                    AddRemoveOriginalCompPropDataTableRows(row);
                                }
                            }
                        }
                        else
                        {
                            // On a real click, every enabled row in both tables is unchecked, and
                            // then the enabled exclude-table rows are moved back to the no-exclude
                            // table through copies.
                            if (e.RoutedEvent.OwnerType.Name.Equals("ButtonBase"))
                            {
                                for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
                                {
                                    if (Convert.ToBoolean(m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsEnabled]))
                                    {
                                        m_OriginCompPropNoExcludeDataTable.Rows[i][s_strExcludeIsChecked] = false;
                                    }
                                }
                                for (int i = 0; i < m_OriginCompPropExcludeDataTable.Rows.Count; i++)
                                {
                                    if (Convert.ToBoolean(m_OriginCompPropExcludeDataTable.Rows[i][s_strExcludeIsEnabled]))
                                    {
                                        m_OriginCompPropExcludeDataTable.Rows[i][s_strExcludeIsChecked] = false;
                                    }
                                }
                            }
                            dtTemp = m_OriginCompPropExcludeDataTable.Clone();
                            if (dtTemp != null)
                            {
                                foreach (DataRow row in m_OriginCompPropExcludeDataTable.Rows)
                                {
                                    if (Convert.ToBoolean(row[s_strExcludeIsEnabled]))
                                    {
                                        dtTemp.ImportRow(row);
                                    }
                                }
                                foreach (DataRow row in dtTemp.Rows)
                                {
                                    AddRemoveOriginalCompPropDataTableRows(row);
                                }
                            }
                        }
                        // The grid is rebuilt, and select-all stays enabled only when rows remain.
                        RunFilterString(m_arrFilterData);
                        if (dgCompProp.Items.Count != 0)
                        {
                            selectAllCb.IsEnabled = true;
                        }
                        else
                        {
                            selectAllCb.IsEnabled = false;
                        }
                    }
                }
                SetSaveButtonState();
            }
            catch
            {
            }
        }

        private void chkBoxScanExcluded_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void btnScan_Click(object sender, RoutedEventArgs e)
        {
            // A scan needs SolidWorks running, visible and of a valid build, since each model is
            // opened in it.
            if (1 == SWApiUtility.IsSldWorksOpen() && SWApiUtility.IsSwWindowVisible())
            {
                if (!SWApiUtility.IsSldWorksBuildValid())
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                // Select-all is cleared because the rows are about to be replaced.
                if (selectAllCb != null)
                {
                    if (selectAllCb.IsChecked.GetValueOrDefault())
                    {
                        selectAllCb.IsChecked = false;
                    }
                }
                m_OriginCompPropNoExcludeDataTable.Clear();
                m_OriginCompPropExcludeDataTable.Clear();
                m_CompPropExcludeDataTableToUpdate.Clear();
                // The tables are rebuilt from the folder in txtLibPath before the merged copy is
                // handed to the worker.
                InitCompPropDataGridTable(txtLibPath.Text);
                // SolidWorks is disabled during the scan; RunWorkerCompleted re-enables it.
                SWApiUtility.SetSWSize(false);
                SWApiUtility.EnableAndUnableSwWindow(false);
                VisibilityControls(Visibility.Visible);
                SWApiUtility.StartProgressBar(RTCSResource.Admin_TypeEditor_NotyetImport_New);
                EnableControls(false);
                SldWorksEventHandling.CreateSldEventHandleInstance().ConnectToSW();
                backgroundWorker1.WorkerReportsProgress = true;
                backgroundWorker1.WorkerSupportsCancellation = true;
                RunWorkerCommand cmd = new RunWorkerCommand();
                cmd.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_GetTypeAndSubtype;
                cmd.RoutingLibraryPath = txtLibPath.Text;
                // The worker reads a copy of the scan tables, so the grid tables change again only
                // in RunWorkerCompleted.
                cmd.dtOriginalTable = MergeTables();
                backgroundWorker1.RunWorkerAsync(cmd);
                // Marks that scan tables exist, so switching modes keeps them.
                InitializeSubType = true;
                btnSaveProp.IsEnabled = false;
                lstbox.IsEnabled = false;
                btnHelp.IsEnabled = false;
                btnAddFolder.IsEnabled = false;
                btnDeleteFolder.IsEnabled = false;
                // The result labels are hidden while scanning and shown again by
                // RunWorkerCompleted.
                labelNum.Visibility = Visibility.Hidden;
                labelTypeEditResult.Visibility = Visibility.Hidden;
                return;
            }
            MessageBox.Show(RTCSResource.LoadResource("AdminTool_LoadData_NeedRunSld"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// Scan models and display their type and subtype.
        /// </summary>
        private void ScanAndDisplayData()
        {
            // Starts the same scan as btnScan_Click on the current tables, without the SolidWorks
            // checks, the table reset or disabling the SolidWorks window.
            VisibilityControls(Visibility.Visible);
            SWApiUtility.StartProgressBar(RTCSResource.Admin_TypeEditor_NotyetImport_New);
            EnableControls(false);
            backgroundWorker1.WorkerReportsProgress = true;
            backgroundWorker1.WorkerSupportsCancellation = true;
            RunWorkerCommand cmd = new RunWorkerCommand();
            cmd.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_GetTypeAndSubtype;
            cmd.RoutingLibraryPath = txtLibPath.Text;
            cmd.dtOriginalTable = MergeTables();
            backgroundWorker1.RunWorkerAsync(cmd);
            InitializeSubType = true;
            btnSaveProp.IsEnabled = false;
            lstbox.IsEnabled = false;
            btnHelp.IsEnabled = false;
            btnAddFolder.IsEnabled = false;
            btnDeleteFolder.IsEnabled = false;
        }

        /// <summary>
        /// Merge the no-exclude, exclude and exclude-to-update datatables.
        /// </summary>
        /// <returns> A datatable.</returns>
        private DataTable MergeTables()
        {
            // Rows are imported as copies in the order no-exclude, exclude, to-update.
            // GetOriginalTableFromSel shows them in this order, and the worker commands read this
            // copy.
            DataTable dtCompInfo = CreateCompPropDataTable();
            for (int i = 0; i < m_OriginCompPropNoExcludeDataTable.Rows.Count; i++)
            {
                dtCompInfo.ImportRow(m_OriginCompPropNoExcludeDataTable.Rows[i]);
            }
            for (int i = 0; i < m_OriginCompPropExcludeDataTable.Rows.Count; i++)
            {
                dtCompInfo.ImportRow(m_OriginCompPropExcludeDataTable.Rows[i]);
            }
            for (int i = 0; i < m_CompPropExcludeDataTableToUpdate.Rows.Count; i++)
            {
                dtCompInfo.ImportRow(m_CompPropExcludeDataTableToUpdate.Rows[i]);
            }
            return dtCompInfo;
        }

        private void SelectAll_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Caches the select-all checkbox when it loads, before any click. When the
                // platform is Win32NT and the OS version's minor number is above 1, for example
                // 6.2, its left margin is set to 10.
                selectAllCb = sender as CheckBox;
                OperatingSystem os = Environment.OSVersion;
                Version version = os.Version;
                if (os.Platform == PlatformID.Win32NT && version.Minor > 1)
                {
                    selectAllCb.Margin = new Thickness(10, 0, 0, 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Create a datatable with comp path,type,subtype columns.
        /// </summary>
        /// <returns> A datatable.</returns>
        private DataTable CreateCompPropDataTable()
        {
            // Eleven string columns in the same order as the tables from InitCompPropColumns, so
            // rows copied by index line up.
            return new DataTable()
            {
                Columns = { s_strCompName, s_strCompPath, s_strCompType, s_strCompSubType, s_strExcludeIsEnabled, s_strExcludeIsChecked, s_strSubTypeColor, s_strTypeColor, s_strPathColor, s_strNameColor, s_strCheckBoxCellColor }
            };
        }

        private void headerBorder_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            try
            {
                DataGridHeaderBorder headerBorder = sender as DataGridHeaderBorder;
                // The header tooltip follows the mode: remove-components text in the "already in
                // database" mode, add-components text otherwise.
                if (IsAlreadyRadioButtonChecked())
                {
                    headerBorder.ToolTip = RTCSResource.Admin_TypeEditor_Remove_Components;
                }
                else
                {
                    headerBorder.ToolTip = RTCSResource.Admin_TypeEditor_Add_Components;
                }
            }
            catch
            {
            }
        }

        private void Border_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            try
            {
                Border border = sender as Border;
                // The cell border gets the same mode-dependent tooltip.
                if (IsAlreadyRadioButtonChecked())
                {
                    border.ToolTip = RTCSResource.Admin_TypeEditor_Remove_Components;
                }
                else
                {
                    border.ToolTip = RTCSResource.Admin_TypeEditor_Add_Components;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Enable the save button only when some component is checked.
        /// </summary>
        private void SetSaveButtonState()
        {
            // Save is enabled when any snapshot row is checked in the "already in database" mode,
            // or in the other mode when the exclude table holds a row with an enabled checkbox.
            // Rows from excluded folders have disabled checkboxes and do not count.
            bool bEnable = false;
            if (alreadyRadioButton.IsChecked.GetValueOrDefault())
            {
                for (int i = 0; i < m_OriginUnEditCompPropDataTable.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(m_OriginUnEditCompPropDataTable.Rows[i][s_strExcludeIsChecked]))
                    {
                        bEnable = true;
                        break;
                    }
                }
            }
            else if (notyetRadioButton.IsChecked.GetValueOrDefault())
            {
                for (int i = 0; i < m_OriginCompPropExcludeDataTable.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(m_OriginCompPropExcludeDataTable.Rows[i][s_strExcludeIsEnabled]))
                    {
                        bEnable = true;
                        break;
                    }
                }
            }
            if (bEnable)
            {
                btnSaveProp.IsEnabled = true;
                return;
            }
            btnSaveProp.IsEnabled = false;
        }
        #endregion
    }
}
