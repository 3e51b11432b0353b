/*
 * Drives the design-table step of a SolidWorks component wizard. It builds the list of
 * design-table columns that the chosen route and component type require, compares that list with
 * the columns the part's design table actually has, and passes the missing and matched sets to
 * ComponentWizardProxy for display. Callbacks from SolidWorks (table closed, command closed, item
 * deleted) may arrive off the UI thread, so they are posted to the UI thread through the
 * synchronization context captured at construction. Column edits go through
 * SwDesignTableInterface, which updates the shared column list and status dictionary; after each
 * edit UpdateDesignTableUI and the grid layout run again. IsValidDesignTableData fills the
 * required-column list that every later comparison reads, so it has to run first.
 */
using Excel = Microsoft.Office.Interop.Excel;
using SolidWorks.Interop.sldworks;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    /// <summary>
    /// Page model for the design-table check. The base class supplies the notification hooks
    /// overridden here and OwnUserControl, which is cast to DesignTableCheck1 whenever the grid is
    /// laid out again.
    /// </summary>
    internal class DesignTableCheckModel1 : WizardPageStepModelBase
    {
        /// <summary>
        /// Must be constructed on the UI thread. SynchronizationContext.Current is captured here
        /// and every SolidWorks notification is later posted through it. If the context is null,
        /// those posts throw inside their empty catch blocks and the handler never runs.
        /// </summary>
        public DesignTableCheckModel1(ComponentWizard componentWizard)
        : base(componentWizard)
        {
            // Subscribes the base handler OnCurrentPagePropertyChanged to this model's own
            // PropertyChanged events.
            this.PropertyChanged += this.OnCurrentPagePropertyChanged;
            m_uiSyncContext = SynchronizationContext.Current;
        }

        readonly ReadOnlyCollection<string> m_arrKeyList;
        private List<string> m_ConfigList;
        string m_ComponentType;
        string m_MessageBoxHeader;

        /// <summary>
        /// These are static, so every instance of the page model shares them. isDTAlreadyProtected
        /// is read by the workbook-close handler to decide whether to lift sheet protection.
        /// </summary>
        public static SolidWorks.Interop.sldworks.DesignTable designTable = null;
        public static bool isDTAlreadyProtected = false;
        public static bool isDTManuallyProtected = false;
        public static Int32 m_excelAppProcessId = -1;
        private bool m_IsBeenInitFinsh = true;
        /// <summary>
        /// True when the part already has a design table. It switches the page between edit and
        /// create modes and is the only state behind CanEditDesignTable and CanCreateDesignTable.
        /// </summary>
        private bool m_bCanEditDesignTable = true;
        /// <summary>
        /// The view assigned through DesignTableCheckPage. CheckMultiDesignTable calls its
        /// CreateTable_Click, so it must be assigned before that path runs.
        /// </summary>
        MelmeTia.RTComponentWizard.Steps.DesignTableCheck1 m_DesignTableCheck;
        private SynchronizationContext m_uiSyncContext; // UI thread sync context
        /// <summary>
        /// Column count stored by IsValidDesignTableData when it reports a partial table.
        /// </summary>
        private int actualDTColCount = 0;
        private Excel.Workbook m_DTExcelWorkBook = null;
        private Excel.Application m_DTExcelApp = null;
        /// <summary>
        /// When false, OnAfterShowPage prompts the user to create a design table.
        /// </summary>
        private bool isDesignTablePresent = true;
        /// <summary>
        /// Set when the main window is shrunk for a design-table command. OnCommandCloseNotify
        /// restores the window only while this is set, then clears it.
        /// </summary>
        private bool isCommandInvokedFromRLM = false;

        /// <summary>
        /// The required list holds the columns the component type demands. The missing list holds
        /// the required ones with no match in the table, and the optional list holds the required
        /// ones that were matched. UpdateDesignTableUI rebuilds the last two from the first.
        /// </summary>
        List<String> m_listRequiredColumns = new List<String>(),
            m_listMissingColumns = new List<String>(),
            m_listOptionalColumns = new List<String>();
        /// <summary>
        /// Column headers read from the design table. SwDesignTableInterface calls take this list
        /// by reference together with m_DTColNamesAndStatus, so both are updated in place after
        /// add, delete and replace.
        /// </summary>
        List<string> m_listDTColumns = new List<string>();
        Dictionary<string, string> m_DTColNamesAndStatus = new Dictionary<string, string>();

        // Constants
        string csCPoint = RTCSResource.RLM_MSG_CONNECTION_POINT_BASENAME;
        /// <summary>
        /// Localized name fragments that are joined with '@' into required headers of the form
        /// name@owner. For example, the diameter at connection point 1 is csDiameter, then '@',
        /// then csCPoint followed by "1".
        /// </summary>
        string csDiameter = RTCSResource.RLM_IDS_DIM_DIAMETER;
        string csSpecification = RTCSResource.RLM_MSG_ROUTE_SPECIFICATION;
        string csBendRadius = RTCSResource.RLM_MSG_ROUTENAME_BENDRADIUS;
        string csBendAngle = RTCSResource.RLM_MSG_ROUTENAME_BENDANGLE;
        string csElbowArc = RTCSResource.RLM_MSG_ROUTENAME_ELBOWARC;
        string csPipeSketch = RTCSResource.RTCW_FuncPoint_PipeSketch;
        string csFilterSketch = RTCSResource.RTCW_FuncPoint_FilterSketch;
        string csNominalDiameter = RTCSResource.RLM_MSG_ROUTENAME_NOMINAL;
        string csOuterDiameter = RTCSResource.RLM_MSG_ROUTENAME_OUTER;
        string csInnerDiameter = RTCSResource.RLM_MSG_ROUTENAME_INNER;
        string csPipeIdentifier = RTCSResource.RLM_MSG_ROUTE_NAME_PIPE_ID;
        string csMinStraightLength = RTCSResource.RLM_MSG_ROUTE_MIN_STRAIGHT_LENGTH;
        string csEndLength = RTCSResource.RLM_MSG_ROUTE_END_LENGTH_ADJUSTMENT;
        string csStubLength = RTCSResource.RLM_MSG_STUBLEN;
        string csNominalPipeSize = RTCSResource.NominalPipeSize;
        string csRoute = RTCSResource.RLM_MSG_ROUTE;
        string csRoutingTerminalBlock = RTCSResource.RLM_MSG_ROUTE_TBLOCK_PROPNAME;
        string csSketch = RTCSResource.RLM_MO_NAME_SKETCH;
        string csDuctSketch = RTCSResource.RLM_MSG_DuctSketch;
        string csDuctHeight = RTCSResource.RLM_MSG_DuctHeight;
        string csDuctWidth = RTCSResource.RLM_MSG_DuctWidth;
        string csDuctThickness = RTCSResource.RLM_MSG_DuctThickness;
        string csDuctNominalWidth = RTCSResource.RLM_MSG_DuctNominalWidth;
        string csDuctNominalHeight = RTCSResource.RLM_MSG_DuctNominalHeight;
        string csExtrusion = RTCSResource.RTCW_FuncPoint_Extrusion;
        string csDepth = RTCSResource.RLM_MSG_DuctDepth;
        
        public DesignTableCheck1 DesignTableCheckPage
        {
            get { return m_DesignTableCheck; }
            set { m_DesignTableCheck = value; }
        }       

        /// <summary>
        /// Breadcrumb for the page header. It joins the route and component display names with
        /// '&gt;' and appends the sub-component only when SubComponentType is set, giving "R&gt;C"
        /// or "R&gt;C&gt;S".
        /// </summary>
        public string ShowRouteType
        {

            get
            {
                string showRouteType;
                showRouteType = ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType;
                if (ComponentWizard.SubComponentType != null)
                {
                    showRouteType = ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType + ">" + ComponentWizard.DisplaySubCompType;
                }
                return showRouteType;
            }
        }

        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_DesignTable_DisplayName");
            }
        }

        public string ComponentType
        {
            get { return m_ComponentType; }
            set { m_ComponentType = value; }
        }

        /// <summary>
        /// Both flags raise notifications together wherever m_bCanEditDesignTable changes, so bound
        /// controls stay in step.
        /// </summary>
        public bool CanEditDesignTable
        {
            get { return m_bCanEditDesignTable; }
        }

        /// <summary>
        /// Always the complement of CanEditDesignTable, so the create and edit modes are never both
        /// enabled.
        /// </summary>
        public bool CanCreateDesignTable
        {
            get { return !m_bCanEditDesignTable; }
        }

        /// <summary>
        /// Always returns true. Blocking this page is done by OnBeforShowPage returning 1, not
        /// here.
        /// </summary>
        internal override bool IsValid()
        {
            return true;
        }

        public List<string> ConfigList
        {
            get { return m_ConfigList; }
            set { m_ConfigList = value; }
        }

        public List<string> arrLockedPropertyName
        {
            get
            {
                return ComponentWizard.arrLockedPropertyName;
            }
        }

        // Check to see if there is multi Configurations.
        // if yes, then the design table must be present.
        // Create a design table when there is another multiple configurations
        public bool CheckMultiDesignTable()
        {
            // Returns true to let the wizard advance. With one configuration or none, no table is
            // needed. With no SolidWorks session it returns false. With several configurations and
            // no design table, a Yes answer opens table creation through the page's button handler
            // and returns false so the user stays on the page; a No answer, or no active document,
            // still returns true.
            bool nextStep = true;
            if (m_ConfigList.Count <= 1)
            {
                return nextStep;
            }
            if (SWApiUtility.GetSldWorks() == null)
                return false;
            ModelDoc2 activeDoc = SWApiUtility.GetSldWorks().IActiveDoc2;
            if (activeDoc != null && !activeDoc.Extension.HasDesignTable())
            {
                String strprompt = RTCSResource.LoadResource("RTCW_CompAttri_CheckDesignTable");
                String Caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                if (MessageBoxResult.Yes == MessageBox.Show(strprompt, Caption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                {
                    m_DesignTableCheck.CreateTable_Click(null, null);
                    nextStep = false;
                }
            }
            return nextStep;

        }

        /// <summary>
        /// Runs on the UI thread after the design table closes. It rereads the configurations, sets
        /// edit mode, refills the column list, recomputes the missing and matched lists, lays out
        /// the grid again and restores the main window. The column list must be refilled before
        /// UpdateDesignTableUI, because that method compares against it.
        /// </summary>
        public int OnCloseDesignTableNotify(Object designTable)
        {
            SWApiUtility.SetWaitCursor();
            UpdateConfigurationList();
            // update m_bCanEditDesignTable flag
            m_bCanEditDesignTable = true;
            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");            
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
            if (objSwDesignTable != null)
            {
                // Cleared so the refill from the table starts from an empty list.
                if (m_listDTColumns != null) m_listDTColumns.Clear();
                objSwDesignTable.GetAllColumnsFromDesignTable(ref m_listDTColumns);
            }
            // Passes true, so the proxy is told that a table is present.
            UpdateDesignTableUI(m_bCanEditDesignTable);
            (OwnUserControl as DesignTableCheck1).LayOutGridTable();

            OnRequestShowMainWnd();

            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// May be called off the UI thread. The work is posted to the captured context and this
        /// method returns 0 at once, before the UI handler has run. Any exception raised while
        /// posting is swallowed.
        /// </summary>
        public override int CloseDesignTableNotify(Object designTable)
        {
            try
            {
                SendOrPostCallback callback = (state) =>
                {
                    this.OnCloseDesignTableNotify(state);
                };

                m_uiSyncContext.Post(callback, designTable);
            }
            catch (System.Exception)
            {
            }

            return 0;
        }

        /// <summary>
        /// Posts the command-close details to the UI thread. When the routing add-in is not loaded,
        /// it also returns the wizard to its first page, directly on the calling thread and
        /// possibly before the posted handler runs.
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                SendOrPostCallback callback = (state) =>
                {
                    this.OnCommandCloseNotify(state);
                };

                m_uiSyncContext.Post(callback, new c_CommandCloseNotify(Command, reason));

                if (!(SldWorksEventHandling.isRtAddinLoaded))
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (System.Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Restores the main window only when Reason is -1 and the command was started from this
        /// page through OnRequestSmallMainWnd. The flag is then cleared so a later close does not
        /// restore again. obj must be a c_CommandCloseNotify, or the cast throws.
        /// </summary>
        public void OnCommandCloseNotify(Object obj)
        {
            if (((MelmeTia.RTComponentWizard.StepsModel.c_CommandCloseNotify)(obj)).Reason == -1 && isCommandInvokedFromRLM)
            {
                this.OnRequestShowMainWnd();
                isCommandInvokedFromRLM = false;
            }
        }
        /// <summary>
        /// Ignores the posted argument. After any deletion it asks again whether a design table
        /// exists and refreshes both bound flags.
        /// </summary>
        public void OnDeleteItemNotify(Object obj)
        {
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
            m_bCanEditDesignTable = objSwDesignTable.IsSwDesignTableExist();
            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");
        }


        /// <summary>
        /// Posts to the UI thread. EntityType and itemName are packed into a c_AddItemNotify, which
        /// OnDeleteItemNotify does not read.
        /// </summary>
        public override int DeleteItemNotify(int EntityType, string itemName)
        {

            try
            {
                SendOrPostCallback callback = (state) =>
                {
                    this.OnDeleteItemNotify(state);
                };

                m_uiSyncContext.Post(callback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (System.Exception)
            {
            }

            return 0;

        }

        /// <summary>
        /// Gate that runs before the page shows: it returns 1 to block, usually after a message,
        /// and 0 to allow. The checks run in order: a route type, a checked component type, a
        /// single running and visible SolidWorks session with a valid build, an open part unless
        /// the component is a clip, and a loaded routing add-in.
        /// </summary>
        public override int OnBeforShowPage()
        {

            if (ComponentWizard.RouteType == null)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelRouteType_Error"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return 1;
            }
            if (ComponentWizard.ComponentType == null ||  ! ComponentWizard.IsCompTypeChecked)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
                return 1;
            }
            // Values -1 and 0 each block the page with their own message; any other value passes
            // on to the next check.
            int isSldOpen = SWApiUtility.IsSldWorksOpen();
            if (-1 == isSldOpen)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"),
                   RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return 1;
            }

            if (0 == isSldOpen)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                   RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return 1;
            }

            // A session whose window is not visible gets the same message as no session at all.
            if (!(SWApiUtility.IsSwWindowVisible()))
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                   RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return 1;
            }

            if (!(SWApiUtility.IsSldWorksBuildValid()))
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return 1;
            }

            string sClip = RTCSResource.LoadResource("CMM_String_Clip");
            // Clip components skip the open-part check. A part must be open only when neither the
            // component nor the sub-component display type equals the clip string, and that
            // failure returns 1 without a message here.
            if (string.Compare(this.ComponentWizard.DisplayCompType, sClip) != 0 && string.Compare(this.ComponentWizard.DisplaySubCompType, sClip) != 0)
            {
                if (!(SWApiUtility.IsPartOpen()))
                    return 1;

            }
            // Without the routing add-in, the page can still open only for the ElectricalRouting
            // route with the electrical add-in loaded. Every other combination is rejected.
            if (!(SldWorksEventHandling.isRtAddinLoaded))
            {
                if (!SWApiUtility.IsElectricalAddinLoaded() || !this.ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"),
                      RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return 1;
                }
            }
            return 0;
        }

        /// <summary>
        /// Runs after the page appears and never blocks it. It only prompts for table creation when
        /// isDesignTablePresent is false.
        /// </summary>
        public override int OnAfterShowPage()
        {
            if (!isDesignTablePresent)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_CREATE_DESIGNTABLE"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return 0;
        }

        /// <summary>
        /// Unless isDTAlreadyProtected is set, lifts protection from the closing workbook's active
        /// sheet, passing no password. An active sheet that is not a worksheet fails the as-cast
        /// and is skipped.
        /// </summary>
        void DtExcelApp_WorkbookBeforeClose(Excel.Workbook Wb, ref bool Cancel)
        {
            if (!isDTAlreadyProtected)
                if (Wb != null)
                {
                    Excel.Worksheet activeSheet = Wb.ActiveSheet as Excel.Worksheet;
                    if (activeSheet != null && activeSheet.ProtectContents)
                    {
                        activeSheet.Unprotect(Type.Missing);
                    }
                }
        }

        /// <summary>
        /// Classifies the table for the wizard. It returns invalid when Excel is unavailable, and
        /// valid when the component type needs no columns or the table reports none. Otherwise it
        /// returns partial and stores the column count.
        /// </summary>
        public override int IsValidDesignTableData()
        {
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
            if(!objSwDesignTable.IsExcelApplicationPresent())
            {
                return (int)DesignTableType.eInvalidDesignTable; 
            }

            // The required list is rebuilt on every call from the wizard's current route and
            // component choices.
            AddRequiredComponentColumns();
            if (m_listRequiredColumns.Count <= 0)
            {
                return (int)DesignTableType.eValidDesignTable;
            }

            // The status dictionary is cleared together with the column list, so neither keeps
            // entries from an earlier read.
            if (m_DTColNamesAndStatus != null) m_DTColNamesAndStatus.Clear();
            if (m_listDTColumns != null) m_listDTColumns.Clear();
            objSwDesignTable.GetAllColumnsFromDesignTable(ref m_listDTColumns);

            if (m_listDTColumns.Count <= 0)
            {
                return (int)DesignTableType.eValidDesignTable;
            }
            actualDTColCount = m_listDTColumns.Count;
            return (int)DesignTableType.ePartialDesignTable;
        }

        /// <summary>
        /// Matches each required column in three steps: the exact header, then the alternate name
        /// from GetAlternateNameFromComponent, then the routing translator tried against every
        /// table header until the first hit. For example, with required A, B, C and table headers A
        /// and B's alternate name, only C is missing and the matched list is A, B. The argument
        /// goes straight to the proxy as whether a table is present.
        /// </summary>
        public void UpdateDesignTableUI(bool optionalArgIsDTPresent = true)
        {
            SWApiUtility.SetWaitCursor();
            m_listMissingColumns.Clear();
            for (int i = 0; i < m_listRequiredColumns.Count; i++)
            {
                var c = m_listRequiredColumns[i];
                if (!m_listDTColumns.Contains(c))
                {
                    string strAlternateColName = SWApiUtility.GetAlternateNameFromComponent(c);
                    if (!m_listDTColumns.Contains(strAlternateColName))
                    {
                        bool ismatch = false;
                        for (int i1 = 0; i1 < m_listDTColumns.Count; i1++)
                        {
                            string strDTcol = m_listDTColumns[i1];
                            ismatch = SWApiUtility.ValidateBOMTableEntryFromRoutingTranslator(c, strDTcol);
                            if (ismatch)
                                break;
                        }
                        if (!ismatch)
                            m_listMissingColumns.Add(m_listRequiredColumns[i]);
                    }
                }
            }

            // Rebuilt as a copy of the required list minus the missing entries, which leaves the
            // required columns that were matched. Remove drops only the first equal entry.
            m_listOptionalColumns = new List<string>(m_listRequiredColumns);
            for (int i = 0; i < m_listMissingColumns.Count; i++)
            {
                m_listOptionalColumns.Remove(m_listMissingColumns[i]);
            }
            
            {
                // Both lists are passed by reference, so the proxy may replace or edit them before
                // they are read again.
                ComponentWizardProxy.CheckDesignTableRequiredColumns(this, ref m_listMissingColumns, ref m_listOptionalColumns, ComponentWizard.ComponentType, optionalArgIsDTPresent);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Replaces m_ConfigList with a new list of trimmed configuration names instead of editing
        /// it in place. Anything still holding the old list keeps the previous contents.
        /// </summary>
        public void UpdateConfigurationList()
        {
            List<string> configs = new List<string>();

            SWApiUtility.GetConfigrationsName(ref configs);

            m_ConfigList = new List<string>();

            for (int i = 0; i < configs.Count; i++)
            {
                String config = configs[i].Trim();
                m_ConfigList.Add(config);
            }

		}
        public override int OnBeforeHiddenPage()
        {
            // do nothing
            return 0;
        }
        public event EventHandler RequestSmallMainWnd;
        public event EventHandler RequestShowMainWnd;
        /// <summary>
        /// Raises the shrink request, then records that the command started here, so the matching
        /// command-close can restore the window.
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            if (RequestSmallMainWnd != null)
                RequestSmallMainWnd(this, EventArgs.Empty);

            isCommandInvokedFromRLM = true;
        }
        /// <summary>
        /// Raises the show request, then restores the main window in SolidWorks whether or not any
        /// handler is attached.
        /// </summary>
        public void OnRequestShowMainWnd()
        {
            if (RequestShowMainWnd != null)
                RequestShowMainWnd(this, EventArgs.Empty);

            // Restore MainWindow in Solidworks
            RLMMainWindowMinMax.RestoreRLMWindow();
        }
		
        /// <summary>
        /// Prepares the page. It reads the configurations and sets edit or create mode from whether
        /// a design table already exists, then raises both property notifications.
        /// </summary>
        public void InitPage()
        {
            UpdateConfigurationList();
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
            m_bCanEditDesignTable = objSwDesignTable.IsSwDesignTableExist();
            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");
        }

        private void GenenrateIsoSkeys()
        {

        }

        /// <summary>
        /// Shrinks the main window only when the proxy returns true for table creation. The method
        /// returns 0 in every case.
        /// </summary>
        public int CreateDesignTable()
        {
           if(ComponentWizardProxy.CreateDesignTable())
           {
               OnRequestSmallMainWnd();
           }
            return 0;
        }

        /// <summary>
        /// Entry point for adding a required column. AddMissingColumnToDesignTable lets the user
        /// either add it as new or replace an existing header with it.
        /// </summary>
        public override void AddDesignTableColumn(string strFeatName)
        {
             AddMissingColumnToDesignTable(strFeatName);
            
        }
        /// <summary>
        /// A result of 1 means the column was removed. Only then are the missing and matched lists
        /// recomputed and the grid laid out again.
        /// </summary>
        public override void DeleteDesignTableColumn(string strFeatName)
        {
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
           int deleteResult= objSwDesignTable.DeleteColumn_UpdateDictionary(strFeatName,ref m_listDTColumns, ref m_DTColNamesAndStatus );
           if (1 == deleteResult)
           {
               UpdateDesignTableUI();
               (OwnUserControl as DesignTableCheck1).LayOutGridTable();
               string successMsg = RTCSResource.LoadResource("Deleted_Column_Header");             
               successMsg = strFeatName + successMsg;
           }
           else
           {
               string errMsg = RTCSResource.LoadResource("Error_Deleting_Column_Header");
           }
        }
        // To Add missing and optional column to design table
        private void AddMissingColumnToDesignTable(string columnName)
        {
            // Any exception from the dialogs or the table calls is swallowed, and the lists keep
            // whatever state they had reached.
            try
            {
                int addResult = 0;
                NewColumnForm newColumnForm = new NewColumnForm();
                newColumnForm.ShowDialog();
                // Cancel leaves the table untouched. The new and existing choices are tested
                // independently, so both branches would run if the form set both flags.
                if (newColumnForm.IsCancel)
                    return;
                if (newColumnForm.IsNew)
                {
                    List<string> lstColumnsToBeAdded = new List<string>();
                    lstColumnsToBeAdded.Add(columnName);
                    SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
                    addResult = objSwDesignTable.AddNewColumnData_UpdateDictionary(columnName, ref m_listDTColumns, ref m_DTColNamesAndStatus);
                    if (1 == addResult)
                    {
                        UpdateDesignTableUI();
                        (OwnUserControl as DesignTableCheck1).LayOutGridTable();
                    }

                }

                if (newColumnForm.IsExisting)
                {
                    // Replacing needs at least one existing header to choose from; with an empty
                    // or null list, this branch does nothing.
                    if (m_listDTColumns != null && m_listDTColumns.Count > 0)
                    {
                        SelectColumnForm selectColumnForm = new SelectColumnForm(ref m_listDTColumns);

                        if (selectColumnForm != null)
                        {
                            selectColumnForm.ShowDialog();
                            if (selectColumnForm.IsCancel)
                                return;
                            if (selectColumnForm.IsOk)
                            {
                                // The chosen existing header is replaced by the required name. A
                                // result of 1 triggers a confirmation and refreshes the lists and
                                // the grid.
                                addResult = ReplaceExistingColumnWithNewColumnInDesignTable(selectColumnForm.ColumnName, columnName);
                                if (1 == addResult)
                                {
                                    System.Windows.MessageBox.Show(string.Format(RTCSResource.RTCW_Replace_DesignTableCol_Msg, columnName), m_MessageBoxHeader,
                                    System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                                    UpdateDesignTableUI();
                                    (OwnUserControl as DesignTableCheck1).LayOutGridTable();
                                }
                            }

                        }
                    }
                }
            }
            catch (System.Exception)
            {

            }
        }

        /// <summary>
        /// Passes both shared collections by reference, so the interface can update them along with
        /// the table.
        /// </summary>
        private int ReplaceExistingColumnWithNewColumnInDesignTable(string existingColumn, string newColumn)
        {
            SwDesignTableInterface objSwDesignTable = new SwDesignTableInterface();
            int replaceResult = objSwDesignTable.ReplaceExistingColumnData_UpdateDictionary(existingColumn, newColumn, ref m_listDTColumns, ref m_DTColNamesAndStatus);
            return replaceResult;
        }

        /// <summary>
        /// fills the list of columns the design table requires for the selected component type
        /// </summary>
        private void AddRequiredComponentColumns()
        {
            // Derives the switch key from the wizard's choices. Electrical routes prefix the
            // component type, so route ElectricalRouting with component Tee gives
            // ElectricalRouting-Tee. The Other Fittings type is replaced by its sub-component
            // type.
            string strRouteType = ComponentWizard.RouteType;
            string strCompType = ComponentWizard.ComponentType;
            string strSubComponentType = ComponentWizard.SubComponentType;
            // If the page checks fail, the method returns before the list is cleared, so
            // m_listRequiredColumns keeps its earlier contents. The check itself may show a
            // message box.
            if (OnBeforShowPage() == 1)
            {
                return;
            }
            if (strRouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
            {
                strCompType = strRouteType + "-" + strCompType;
            }
            else if (strCompType.Equals("Other Fittings", StringComparison.InvariantCultureIgnoreCase))
            {
                strCompType = ComponentWizard.SubComponentType;
            }
            // An unknown key leaves the list empty, which IsValidDesignTableData then reports as a
            // valid table.
            m_listRequiredColumns.Clear();
            switch (strCompType)
            {
                case "Elbow":
                    // Headers beginning with $PRP@ name custom-property columns in a SolidWorks
                    // design table. The other headers are name@owner pairs, such as a dimension on
                    // a numbered connection point.
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csDiameter + "@" + csRoute);
                    m_listRequiredColumns.Add(csBendRadius + "@" + csElbowArc);
                    m_listRequiredColumns.Add(csBendAngle + "@" + csElbowArc);
                    break;
                // Both cross types share the same diameter and specification columns for four
                // connection points.
                case "Cross":
                case "ReducingCross":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "3");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "4");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "3");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "4");
                    break;
                case "Gasket":
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add("$PRP@CLASS");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add("$PRP@Diametre Nominal");
                    m_listRequiredColumns.Add("$PRP@Diameter C-Point");
                    break;
                case "O-let":
                    m_listRequiredColumns.Add("$PRP@" + csRoutingTerminalBlock);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add("OD of branch pipe@" + csPipeSketch);
                    m_listRequiredColumns.Add("a@" + csPipeSketch);
                    m_listRequiredColumns.Add("B@" + csPipeSketch);
                    m_listRequiredColumns.Add("C@" + csPipeSketch);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csStubLength + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csEndLength + "@" + csCPoint + "1");
                    break;
                // Tube and Pipe share identifier and specification property columns, plus nominal,
                // outer and inner diameters.
                case "Tube":
                case "Pipe":
                    m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                    m_listRequiredColumns.Add("$prp@" + csSpecification);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csPipeSketch);
                    break;
                case "EccentricReducer":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add("H@" + csSketch + "1");
                    break;
                case "Reducer":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add("H@" + csSketch + "1");
                    break;
                case "Tee":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "3");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "3");
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@RunRoute");
                    break;
                // Both flange types need one connection-point diameter plus size and class
                // property columns.
                case "Flange":
                case "End Flange":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add("$PRP@Class");
                    break;
                case "Splice":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + "1");
                    break;
                case "Olet":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csStubLength + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csEndLength + "@" + csCPoint + "1");
                    break;
                case "End Cap":
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    break;
                case "Coupling/Union":
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + "2");
                    break;
                case "Valves":
                    m_listRequiredColumns.Add("$prp@Nominal Diameter");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    break;
                // The electrical fittings need diameters only at their connection points; the
                // conduit elbow adds the bend radius and bend angle.
                case "ElectricalRouting-Tee":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "3");
                    break;
                case "ElectricalRouting-ConduitElbow":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csBendRadius + "@" + csElbowArc);
                    m_listRequiredColumns.Add(csBendAngle + "@" + csElbowArc);
                    break;
                case "ElectricalRouting-Cross":
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "1");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "2");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "3");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + "4");
                    break;
                case "ElectricalRouting-Conduit":
                    m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csPipeSketch);
                    break;
                case "ElectricalRouting-Ducting/Trunking":
                case "ElectricalRouting-Cable Tray":
                    // Both electrical tray keys share this branch, and SubComponentType must be
                    // non-null here. Ducting/Trunking and Cable Tray sub-types take
                    // straight-section columns. Cross, Elbow and Tee take depth and width at four,
                    // two and three connection points respectively; any other sub-type leaves the
                    // list empty.
                    if (strSubComponentType.Equals("Ducting/Trunking", StringComparison.InvariantCultureIgnoreCase) ||
                        strSubComponentType.Equals("Cable Tray", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                        m_listRequiredColumns.Add("$prp@" + csSpecification);
                        m_listRequiredColumns.Add(csDuctNominalWidth + "@" + csFilterSketch);
                        m_listRequiredColumns.Add(csDuctNominalHeight + "@" + csFilterSketch);
                        m_listRequiredColumns.Add(csDuctHeight + "@" + csDuctSketch);
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csDuctSketch);
                        m_listRequiredColumns.Add(csDuctThickness + "@" + csExtrusion);
                    }
                    if (strSubComponentType.Equals("Cross", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "2");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "3");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "4");                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "2");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "3");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "4");
                        break;
                    }
                    //Add Elbow Required Column
                    if (strSubComponentType.Equals("Elbow", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "2");                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "2");                        
                        break;
                    }

                    //Add T Required Column
                    if (strSubComponentType.Equals("Tee", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "2");
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + "3");                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "1");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "2");
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + "3");                        
                        break;
                    }

                    break;
                // Clip columns are all on the filter sketch: inner, nominal and outer diameter.
                case "ElectricalRouting-Clips":
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csFilterSketch);
                    break;

            }
        }
    }
}
