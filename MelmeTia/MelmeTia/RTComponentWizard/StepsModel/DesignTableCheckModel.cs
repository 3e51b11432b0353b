/*
 * Checks the active SolidWorks part's design table against the columns that the chosen route and
 * component type need, and lets the user add, replace or delete design-table columns from a wizard
 * page. When the page becomes current, the model reloads the configuration names and whether a
 * design table exists. It then compares the required column list with the table's own columns and
 * hands the missing and matched sets to ComponentWizardProxy. AddRequiredComponentColumns must
 * fill the required list before that comparison means anything, and IsValidDesignTableData does
 * this. SolidWorks notifications for design-table close, command close and item deletion can
 * arrive off the UI thread, so they are posted to the SynchronizationContext captured in the
 * constructor. Column edits go through SwDesignTableInterface, which updates m_listDTColumns and
 * m_DTColNamesAndStatus by ref, and each successful edit is followed by a recount and a grid
 * relayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections.ObjectModel;
using SolidWorks.Interop.sldworks;
using MelmeTia.Utility;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard.Steps;
using SolidWorks.Interop.swconst;
using System.Windows;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    /// <summary>
    /// Wizard step model whose state is shared between the page-activation handler, the SolidWorks
    /// notification callbacks and the column-editing commands.
    /// </summary>
    internal class DesignTableCheckModel : WizardPageStepModelBase
    {       
        /// <summary>
        /// Subscribing to its own PropertyChanged lets a change of the current page drive the
        /// reload. The context is taken from the constructing thread, so the model must be built on
        /// the UI thread for the posted notification callbacks to run there.
        /// </summary>
        public DesignTableCheckModel(ComponentWizard componentWizard) : base(componentWizard) 
        {
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
            m_uiSyncContext = SynchronizationContext.Current;
        }

        ReadOnlyCollection<string> m_arrKeyList;

        /// <summary>
        /// Trimmed configuration names, replaced as a whole by UpdateConfigurationList. The field
        /// is null until that first runs, and CheckMultiDesignTable reads its Count.
        /// </summary>
        List<string> m_ConfigList;

        /// <summary>
        /// View that CheckMultiDesignTable uses to start design-table creation when the user
        /// agrees.
        /// </summary>
        DesignTableCheck m_DesignTableCheck;

        public DesignTableCheck DesignTableCheckPage
        {
            get { return m_DesignTableCheck; }
            set { m_DesignTableCheck = value; }
        }

        string m_ComponentType;

        /// <summary>
        /// Builds a breadcrumb from the wizard's display names, for example "Piping&gt;Elbow", or
        /// "Piping&gt;Other Fittings&gt;Valve" when a sub component type is set. The null test is
        /// on SubComponentType, but the text appended is DisplaySubCompType.
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string strInfo = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType;

                if (this.ComponentWizard.SubComponentType != null)
                {
                    strInfo = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType + ">" + this.ComponentWizard.DisplaySubCompType;
                }

                return strInfo;
            }
        }

        public override string DisplayName
        {
            get { return RTCSResource.LoadResource("RTCW_DesignTable_DisplayName"); }
        }

        public string ComponentType
        {
            get {  return m_ComponentType; }
            set { m_ComponentType = value;}
        }

        /// <summary>
        /// True means the next activation of the page must reload. It is cleared while a visit is
        /// in progress and set again when the page stops being current.
        /// </summary>
        bool m_IsBeenInitFinsh = true;
        /// <summary>
        /// True when a design table exists. Only this field backs both CanEditDesignTable and its
        /// negation CanCreateDesignTable.
        /// </summary>
        bool m_bCanEditDesignTable = true;
        /// <summary>
        /// Snapshot of design-table existence taken by InitPage for OnAfterShowPage. It starts
        /// true, so no prompt appears before the first InitPage.
        /// </summary>
        bool isDesignTablePresent = true;
        /// <summary>
        /// This page never blocks navigation through IsValid. The blocking checks live in
        /// OnBeforShowPage.
        /// </summary>
        internal override bool IsValid()
        {
            return true;
        }

        public List<string> ConfigList
        {
            get {  return m_ConfigList; }
            set {  m_ConfigList = value;}
        }

        /// <summary>
        /// Pass-through to the wizard's list. The same list instance is returned, not a copy.
        /// </summary>
        public List<string> arrLockedPropertyName
        {
            get { return ComponentWizard.arrLockedPropertyName; }
        }

        /// <summary>
        /// Returns false to tell the caller to stop, either because SolidWorks is unavailable or
        /// because the user chose to create a design table. With zero or one configuration, with no
        /// active document, or when a table already exists, it returns true. If the user answers No
        /// to the prompt, it also returns true. UpdateConfigurationList must have run first,
        /// because m_ConfigList is dereferenced immediately.
        /// </summary>
        public bool CheckMultiDesignTable()
        {
            bool bRet = true;
            // One configuration, or none, needs no table to vary it, so the check passes without
            // touching SolidWorks.
            if (m_ConfigList.Count <= 1)
            {                
                return true;
            }

            if (SWApiUtility.GetSldWorks() == null)
            {
                return false;
            }

            ModelDoc2 swModel = SWApiUtility.GetSldWorks().IActiveDoc2;
            if (swModel != null)
            {
                if (false == swModel.Extension.HasDesignTable())
                {
                    string strMessage = RTCSResource.LoadResource("RTCW_CompAttri_CheckDesignTable");
                    string strMessageBoxHeader = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBoxResult enResult = System.Windows.MessageBox.Show(strMessage, strMessageBoxHeader, MessageBoxButton.YesNo, MessageBoxImage.Exclamation);
                    if (MessageBoxResult.Yes == enResult)
                    {
                        // The click handler is called directly with null sender and arguments to
                        // reuse its create logic. Returning false keeps the caller from carrying
                        // on while the new table is being made.
                        m_DesignTableCheck.CreateTable_Click(null, null);
                        bRet = false;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Runs on the UI thread after CloseDesignTableNotify posts it, once the user has finished
        /// editing the table in SolidWorks. It reloads configurations and marks the table editable,
        /// because a table now exists. It then re-reads the table's columns, recomputes missing and
        /// matched columns, relays the grid and restores the main window, all under a wait cursor.
        /// </summary>
        public int OnCloseDesignTableNotify(object designTable)
        {
            SWApiUtility.SetWaitCursor();

            UpdateConfigurationList();
            m_bCanEditDesignTable = true;
            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");

            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            if (dtHandler != null)
            {
                // Emptied before the handler refills it by ref, so the comparison below sees only
                // the table's current headers.
                m_listDTColumns.Clear();
                dtHandler.GetAllColumnsFromDesignTable(ref m_listDTColumns);
            }

            UpdateDesignTableUI(m_bCanEditDesignTable);
            ((DesignTableCheck)OwnUserControl).LayOutGridTable();
            OnRequestShowMainWnd();

            SWApiUtility.SetNormalCursor();

            return 0;
        }

        /// <summary>
        /// SolidWorks callback that may run off the UI thread. The real work is posted
        /// asynchronously, so this returns 0 at once. Any exception from posting is discarded, so
        /// the callback never fails back into SolidWorks.
        /// </summary>
        public override int CloseDesignTableNotify(object designTable)
        {
            try
            {
                SendOrPostCallback cb = new SendOrPostCallback((state) =>
                {
                    OnCloseDesignTableNotify(state);
                });
                // The design table object travels as the post state. OnCloseDesignTableNotify
                // receives it but does not read it.
                m_uiSyncContext.Post(cb, designTable);
            }
            catch (Exception)
            { }

            return 0;
        }

        /// <summary>
        /// Posts the command-close handling to the UI thread. When the routing add-in is not
        /// loaded, it also shows the wizard's first page synchronously on the calling thread, which
        /// can be before the posted handler runs.
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                SendOrPostCallback cb = new SendOrPostCallback((state) =>
                {
                    OnCommandCloseNotify(state);
                });
                // The command id and reason are packed into one object, because SendOrPostCallback
                // carries a single state value.
                m_uiSyncContext.Post(cb, new c_CommandCloseNotify(Command, reason));

                if (false == SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (Exception)
            { }

            return 0;
        }

        /// <summary>
        /// Armed by OnRequestSmallMainWnd after a successful design-table creation, and cleared
        /// once a matching command close restores the window.
        /// </summary>
        bool isCommandInvokedFromRLM = false;
        /// <summary>
        /// Restores the main window only for reason -1 and only when this model shrank it, so
        /// command closes started elsewhere leave the window alone. The flag is cleared so later
        /// closes do nothing.
        /// </summary>
        public void OnCommandCloseNotify(object obj)
        {
            if (((c_CommandCloseNotify)obj).Reason == -1 && isCommandInvokedFromRLM)
            {
                OnRequestShowMainWnd();

                isCommandInvokedFromRLM = false;
            }
        }

        /// <summary>
        /// Re-queries existence rather than assuming, because the deleted item may or may not have
        /// been the design table. Both bound properties are refreshed together since they derive
        /// from one field.
        /// </summary>
        public void OnDeleteItemNotify(object obj)
        {
            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            m_bCanEditDesignTable = dtHandler.IsSwDesignTableExist();
            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");
        }

        /// <summary>
        /// The entity type and name are wrapped only to travel as post state, and
        /// OnDeleteItemNotify ignores them. Exceptions are discarded and 0 is returned, as in the
        /// other notification callbacks.
        /// </summary>
        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            try
            {
                c_AddItemNotify returnValue = new c_AddItemNotify(EntityType, itemName);
                SendOrPostCallback cb = new SendOrPostCallback((state) =>
                {
                    OnDeleteItemNotify(state);
                });
                m_uiSyncContext.Post(cb, returnValue);
            }
            catch (Exception)
            {}
            return 0;
        }


        string m_MessageBoxHeader;

        /// <summary>
        /// Gate for showing the page. Each check shows at most one message and returns 1 to refuse,
        /// and 0 means the page may show. The order matters: route type, component type chosen and
        /// checked, exactly one SolidWorks instance, visible window, supported build, open part,
        /// then routing add-in. Only the first failure is reported. AddRequiredComponentColumns
        /// reuses this gate, so these messages can also appear from that path.
        /// </summary>
        public override int OnBeforShowPage()
        {
            if (ComponentWizard.RouteType == null)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelRouteType_Error"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Exclamation);
                return 1;
            }
            if ((ComponentWizard.ComponentType == null) || (false == this.ComponentWizard.IsCompTypeChecked))
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Exclamation);
                return 1;
            }

            // Per the branches below, -1 means more than one SolidWorks instance and 0 means none,
            // and any other value passes.
            int err = SWApiUtility.IsSldWorksOpen();
            if (-1 == err)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                return 1;
            }
            else if (0 == err)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                return 1;
            }

            // Check if SolidWorks window is visible.
            if (!SWApiUtility.IsSwWindowVisible())
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                return 1;
            }

            // Validate SolidWorks build
            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                return 1;
            }
            
            string clipCategoryName = RTCSResource.LoadResource("CMM_String_Clip");

            // Clip components, matched by display component type or display sub type against the
            // localized clip name, skip the open-part check. Other types refuse here when no part
            // is open, without showing a message box of their own.
            if (string.Compare(ComponentWizard.DisplayCompType, clipCategoryName) != 0 &&
                string.Compare(ComponentWizard.DisplaySubCompType, clipCategoryName) != 0 && false == SWApiUtility.IsPartOpen())
            {
                return 1;
            }

            // Without the routing add-in, the page can show only when the electrical add-in is
            // loaded and the route type is ElectricalRouting, compared case-insensitively. Any
            // other route type is refused even if the electrical add-in is loaded.
            if (false == SldWorksEventHandling.isRtAddinLoaded)
            {
                if (false == SWApiUtility.IsElectricalAddinLoaded()
                            || !ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Prompts the user to create a design table when InitPage found none. It always returns 0,
        /// so the prompt never stops the page.
        /// </summary>
        public override int OnAfterShowPage()
        {
            if (!isDesignTablePresent)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_CREATE_DESIGNTABLE"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                System.Windows.MessageBoxButton.OK,
                                System.Windows.MessageBoxImage.Information);
            }
            return 0;
        }

        /// <summary>
        /// Static fields are shared by every instance of this model, not reset per wizard run.
        /// </summary>
        public static DesignTable designTable = null;

        //This is set when the Design Table is already protected.
        public static bool isDTAlreadyProtected = false;

        //This is set when the RT Addin is protecting the Design Table.
        public static bool isDTManuallyProtected = false;

        public static int m_excelAppProcessId = -1;

        /// <summary>
        /// When the sheet was not protected before the add-in touched it, the active worksheet is
        /// unprotected as the workbook closes, so it is not left locked. Type.Missing supplies no
        /// password. Cancel is never set, so the close always proceeds.
        /// </summary>
        private void DtExcelApp_WorkbookBeforeClose(Microsoft.Office.Interop.Excel.Workbook Wb, ref bool Cancel)
        {
            if (false == isDTAlreadyProtected)
            {
                if (null != Wb)
                {
                    var worksheet = Wb.ActiveSheet as Microsoft.Office.Interop.Excel.Worksheet;
                    if (null != worksheet)
                    {
                        if (worksheet.ProtectContents)
                        {
                            worksheet.Unprotect(System.Type.Missing);
                        }
                    }
                }
            }
        }
        
        SynchronizationContext m_uiSyncContext;
        /// <summary>
        /// Column count of the table as last read by IsValidDesignTableData.
        /// </summary>
        int actualDTColCount;
        Microsoft.Office.Interop.Excel.Workbook m_DTExcelWorkBook;
        Microsoft.Office.Interop.Excel.Application m_DTExcelApp;
        
        /// <summary>
        /// Returns -1 when Excel is unavailable, 0 when there is nothing to check, and 1 when the
        /// caller should run the column check. There is nothing to check when the component type
        /// has no required columns or when the table has no header columns. As side effects it
        /// rebuilds the required list, clears the column-status dictionary and reloads
        /// m_listDTColumns.
        /// </summary>
        public override int IsValidDesignTableData()
        {
            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            if (!dtHandler.IsExcelApplicationPresent())
            {
                return -1;  // Excel Application is not there.
            }     

            // If the page gate fails, this returns before clearing, so m_listRequiredColumns keeps
            // whatever it held from an earlier run.
            AddRequiredComponentColumns();

            if (m_listRequiredColumns.Count <= 0)
            {
                // DesignTable Check functionality is skipped for this type of component. Hence returning TRUE.
                return 0;
            }

            if (m_DTColNamesAndStatus != null)
            {
                m_DTColNamesAndStatus.Clear();
            }

            // Get all columns present in the Design Table from its 1st row
            if(m_listDTColumns != null)
            {
                m_listDTColumns.Clear();
            }

            // Headers are read from the table's first row into the list passed by ref.
            dtHandler.GetAllColumnsFromDesignTable(ref m_listDTColumns);

            if(m_listDTColumns.Count <= 0)
            {
               // Design Table has no column. hence returning TRUE;
               return 0;
            }

            actualDTColCount = m_listDTColumns.Count;
            return 1;
        }

        /// <summary>
        /// Required headers for the current component type, filled by AddRequiredComponentColumns.
        /// </summary>
        List<string> m_listRequiredColumns = new List<string>();
        /// <summary>
        /// Required headers that no table header satisfies, rebuilt by each UpdateDesignTableUI.
        /// </summary>
        List<string> m_listMissingColumns = new List<string>();
        /// <summary>
        /// Required headers that are satisfied, that is, the required list minus the missing ones.
        /// </summary>
        List<string> m_listOptionalColumns = new List<string>();
        /// <summary>
        /// Headers currently in the design table, as last read or as updated by the add, replace
        /// and delete handlers.
        /// </summary>
        List<string> m_listDTColumns = new List<string>();

        /// <summary>
        /// Localized name parts joined into SolidWorks design-table headers of the form
        /// name@feature. Headers prefixed with $PRP@ address custom properties.
        /// </summary>
        string csCPoint         = RTCSResource.RLM_MSG_CONNECTION_POINT_BASENAME;
        string csDiameter       = RTCSResource.RLM_IDS_DIM_DIAMETER;
        string csSpecification  = RTCSResource.RLM_MSG_ROUTE_SPECIFICATION;
        string csBendRadius     = RTCSResource.RLM_MSG_ROUTENAME_BENDRADIUS;
        string csBendAngle      = RTCSResource.RLM_MSG_ROUTENAME_BENDANGLE;
        string csElbowArc       = RTCSResource.RLM_MSG_ROUTENAME_ELBOWARC;
        string csPipeSketch     = RTCSResource.RTCW_FuncPoint_PipeSketch;
        string csFilterSketch   = RTCSResource.RTCW_FuncPoint_FilterSketch;
        string csNominalDiameter= RTCSResource.RLM_MSG_ROUTENAME_NOMINAL;
        string csOuterDiameter  = RTCSResource.RLM_MSG_ROUTENAME_OUTER;
        string csInnerDiameter  = RTCSResource.RLM_MSG_ROUTENAME_INNER;
        string csPipeIdentifier = RTCSResource.RLM_MSG_ROUTE_NAME_PIPE_ID;
        string csMinStraightLength = RTCSResource.RLM_MSG_ROUTE_MIN_STRAIGHT_LENGTH;
        string csEndLength      = RTCSResource.RLM_MSG_ROUTE_END_LENGTH_ADJUSTMENT;
        string csStubLength     = RTCSResource.RLM_MSG_STUBLEN;
        string csNominalPipeSize= RTCSResource.NominalPipeSize; 
        string csRoute          = RTCSResource.RLM_MSG_ROUTE;
        string csRoutingTerminalBlock = RTCSResource.RLM_MSG_ROUTE_TBLOCK_PROPNAME;
        string csSketch         = RTCSResource.RLM_MO_NAME_SKETCH;

        string csDuctSketch     = RTCSResource.RLM_MSG_DuctSketch;
        string csDuctHeight     = RTCSResource.RLM_MSG_DuctHeight;
        string csDuctWidth      = RTCSResource.RLM_MSG_DuctWidth;
        string csDuctThickness  = RTCSResource.RLM_MSG_DuctThickness;
        string csDuctNominalWidth = RTCSResource.RLM_MSG_DuctNominalWidth;
        string csDuctNominalHeight = RTCSResource.RLM_MSG_DuctNominalHeight;
        string csExtrusion      = RTCSResource.RTCW_FuncPoint_Extrusion;
        string csDepth          = RTCSResource.RLM_MSG_DuctDepth;

        /// <summary>
        /// Status per design-table column name, maintained only through SwDesignTableInterface's
        /// add, replace and delete calls, and cleared before each validity check.
        /// </summary>
        Dictionary<string, string> m_DTColNamesAndStatus = new Dictionary<string, string>();

        /// <summary>
        /// For each required header, three tests run in order. First an exact, case-sensitive
        /// match, then a match on its alternate name, then an equivalence test against each table
        /// header through the routing translator. Only when all three fail is the header recorded
        /// as missing. For example, with required [A, B, C], a table holding A and the alternate
        /// name of C gives missing [B] and matched [A, C].
        /// </summary>
        public void UpdateDesignTableUI(bool optionalArgIsDTPresent = true)
        {
            SWApiUtility.SetWaitCursor();

            // Missing columns
            m_listMissingColumns.Clear();
            for (int i = 0; i < m_listRequiredColumns.Count; ++i)
            {
                string requiredColumn = m_listRequiredColumns[i];
                if(m_listDTColumns.Contains(requiredColumn)) // Exact match
                {
                    continue;
                }

                // extract alternate name
                string alternateCol = SWApiUtility.GetAlternateNameFromComponent(requiredColumn);
                if (m_listDTColumns.Contains(alternateCol))
                {
                    continue;
                }

                // let's check if any DT col name is equalent to the required col name.
                bool isEquivalent = false;
                for (int k = 0; k < m_listDTColumns.Count; ++k)
                {
                    string dtColName = m_listDTColumns[k];

                    // Stops at the first equivalent header, so isEquivalent stays true only when a
                    // match was found.
                    isEquivalent = SWApiUtility.ValidateBOMTableEntryFromRoutingTranslator(requiredColumn, dtColName);

                    if (isEquivalent)
                    {
                        break;  // if found, break from the for loop.
                    }
                }

                if (!isEquivalent)
                {
                    m_listMissingColumns.Add(m_listRequiredColumns[i]);
                }   
            }

            // Optional columns
            m_listOptionalColumns = new List<string>(m_listRequiredColumns);
            for (int i = 0; i < m_listMissingColumns.Count; ++i)           
            {
                m_listOptionalColumns.Remove(m_listMissingColumns[i]);
            }

            // Both lists go by ref, so the proxy may change or replace them. The flag tells it
            // whether a design table exists.
            ComponentWizardProxy.CheckDesignTableRequiredColumns(this, ref m_listMissingColumns, ref m_listOptionalColumns, ComponentWizard.ComponentType, optionalArgIsDTPresent);

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Replaces m_ConfigList with a new list rather than editing the old one, so earlier
        /// references keep the previous names. Each name is trimmed, so " Default " becomes
        /// "Default". Duplicates are kept, and no configurations give an empty list.
        /// </summary>
        public void UpdateConfigurationList()
        {
            List<string> arrConfigList = new List<string>();

            SWApiUtility.GetConfigrationsName(ref arrConfigList);

            m_ConfigList = new List<string>();

            for (int i = 0; i < arrConfigList.Count; i++)
            {
                //Remove the leading and trailing spaces if any.
                string strConfig = arrConfigList[i].Trim();

                m_ConfigList.Add(strConfig);
            }
        }

        /// <summary>
        /// Leaving the page is never refused.
        /// </summary>
        public override int OnBeforeHiddenPage()
        {
            return 0;
        }

        public event EventHandler RequestSmallMainWnd;
        public event EventHandler RequestShowMainWnd;

        /// <summary>
        /// Raises the event through a copied delegate and then arms isCommandInvokedFromRLM. That
        /// lets a later command close with reason -1 restore the window.
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler tmpRequestRolczMainWnd = RequestSmallMainWnd;
            if (tmpRequestRolczMainWnd != null)
            {
                tmpRequestRolczMainWnd(this, EventArgs.Empty);
            }
            isCommandInvokedFromRLM = true;
        }

        /// <summary>
        /// Raises the event if anyone listens, then restores the main window through
        /// RLMMainWindowMinMax either way.
        /// </summary>
        public void OnRequestShowMainWnd()
        {
            // Copy to a temporary variable to be thread-safe.
            EventHandler tmpRequestRolczMainWnd = RequestShowMainWnd;
            if (tmpRequestRolczMainWnd != null)
            {
                tmpRequestRolczMainWnd(this, EventArgs.Empty);
            }
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// Reloads configurations and records whether a table exists, both for editing state and
        /// for the OnAfterShowPage prompt. It then raises both bound properties.
        /// </summary>
        public void InitPage()
        {
            UpdateConfigurationList();

            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            m_bCanEditDesignTable = dtHandler.IsSwDesignTableExist();
            isDesignTablePresent = m_bCanEditDesignTable;

            OnPropertyChanged("CanEditDesignTable");
            OnPropertyChanged("CanCreateDesignTable");
        }

        /// <summary>
        /// Each visit reloads the configurations and the column lists once, as the attributes page does.
        /// </summary>
        public void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // This handler receives every PropertyChanged of the model, including the two that
            // InitPage raises. Clearing the flag before InitPage keeps those nested events from
            // starting a second reload.
            if (IsCurrentPage)
            {
                if (m_IsBeenInitFinsh)
                {
                    SWApiUtility.SetWaitCursor();
                    m_IsBeenInitFinsh = false;
                    InitPage();
                    UpdateDesignTableUI(m_bCanEditDesignTable);
                    SWApiUtility.SetNormalCursor();
                }
            }
            else
            {
                // Any change seen while another page is current re-arms the reload for the next
                // visit.
                m_IsBeenInitFinsh = true;
            }
        }

        void GenenrateIsoSkeys()
        {

        }

        public bool CanEditDesignTable
        {
            get { return m_bCanEditDesignTable; }
        }

        /// <summary>
        /// Always the opposite of CanEditDesignTable, so exactly one of the two commands is
        /// enabled.
        /// </summary>
        public bool CanCreateDesignTable
        {
            get { return !m_bCanEditDesignTable; }
        }

        /// <summary>
        /// Shrinks the main window only when the proxy reports that the table was created. That
        /// also arms the command-close restore. The return value is always 0.
        /// </summary>
        public int CreateDesignTable()
        {
            if (ComponentWizardProxy.CreateDesignTable())
            {
                OnRequestSmallMainWnd();
            }
            return 0;
        }

        public override void AddDesignTableColumn(string strFeatName)
        {
            AddMissingColumnToDesignTable(strFeatName);
        }

        /// <summary>
        /// Removes the column through the handler, which updates the header list and status
        /// dictionary by ref. A result of 1 means success, and only then are the missing and
        /// matched sets recomputed and the grid relaid out.
        /// </summary>
        public override void DeleteDesignTableColumn(string strFeatName)
        {
            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            int result = dtHandler.DeleteColumn_UpdateDictionary(
                                        strFeatName,
                                        ref this.m_listDTColumns,
                                        ref this.m_DTColNamesAndStatus
                                        );

            if (1 == result)
            {
                this.UpdateDesignTableUI();
                ((DesignTableCheck)this.OwnUserControl).LayOutGridTable();
                string strMsg = RTCSResource.LoadResource("Deleted_Column_Header");
                strMsg = strFeatName + strMsg;                
            }
            else
            {
                string strMsg = RTCSResource.LoadResource("Error_Deleting_Column_Header");              
            }
        }

        /// <summary>
        /// Asks whether to add the required header as a new column or to rename an existing table
        /// column to it. Cancel leaves the table unchanged. The new and existing choices are tested
        /// separately, and the existing path is offered only when the table has at least one
        /// header. Any exception from the dialogs or Excel is discarded, leaving the lists as the
        /// last successful call left them.
        /// </summary>
        void AddMissingColumnToDesignTable(string columnName)
        {
            try
            {
                int result = 0;
                NewColumnForm addNewColForm = new NewColumnForm();
                addNewColForm.ShowDialog();
                if (addNewColForm.IsCancel)
                {
                    return;
                }

                if (addNewColForm.IsNew)
                {
                    List<string> colNames = new List<string>();
                    colNames.Add(columnName);

                    SwDesignTableInterface dtHandler = new SwDesignTableInterface();
                    // A result of 1 means the column was added, and only then is the UI refreshed.
                    result = dtHandler.AddNewColumnData_UpdateDictionary(
                                        columnName,
                                        ref this.m_listDTColumns,
                                        ref this.m_DTColNamesAndStatus
                                        );

                    if (1 == result)
                    {                           
                        this.UpdateDesignTableUI();
                        ((DesignTableCheck)this.OwnUserControl).LayOutGridTable();
                    }
                }

                if (addNewColForm.IsExisting && m_listDTColumns != null && m_listDTColumns.Count > 0)
                {
                    // The header list goes by ref so the dialog can offer the table's current
                    // columns.
                    SelectColumnForm selectColForm = new SelectColumnForm(ref m_listDTColumns);
                    if (selectColForm != null)
                    {
                        selectColForm.ShowDialog();
                        if (selectColForm.IsCancel)
                        {
                            return;
                        }

                        if (selectColForm.IsOk)
                        {
                            // Renames the chosen column to the required header. A result of 1
                            // means success, and is followed by a confirmation naming the new
                            // header and a UI refresh.
                            result = ReplaceExistingColumnWithNewColumnInDesignTable(selectColForm.ColumnName, columnName);
                            if (1 == result)
                            {
                                System.Windows.MessageBox.Show(string.Format(RTCSResource.RTCW_Replace_DesignTableCol_Msg, columnName),
                                                               this.m_MessageBoxHeader,
                                                               System.Windows.MessageBoxButton.OK,
                                                               System.Windows.MessageBoxImage.Information);

                                // Update the UI.
                                this.UpdateDesignTableUI();
                                ((DesignTableCheck)this.OwnUserControl).LayOutGridTable();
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
        /// Passes both names and the shared lists by ref to the handler, and returns its result
        /// unchanged, where 1 means replaced.
        /// </summary>
        int ReplaceExistingColumnWithNewColumnInDesignTable(string existingColumn, string newColumn)
        {
            SwDesignTableInterface dtHandler = new SwDesignTableInterface();
            return dtHandler.ReplaceExistingColumnData_UpdateDictionary(
                                        existingColumn, newColumn,
                                        ref this.m_listDTColumns,
                                        ref this.m_DTColNamesAndStatus
                                        );
        }

        /// <summary>
        /// Rebuilds m_listRequiredColumns for the current route and component type. The switch key
        /// comes in three ways: electrical routes prefix the route type, for example
        /// "ElectricalRouting-Conduit". Otherwise "Other Fittings" switches on the sub component
        /// type, and everything else uses the component type as is. A key no case lists leaves the
        /// list empty, which makes IsValidDesignTableData skip the check.
        /// </summary>
        void AddRequiredComponentColumns()
        {
            string strRouteType = ComponentWizard.RouteType;
            string strCompType = ComponentWizard.ComponentType;
            string strSubCompType = ComponentWizard.SubComponentType;

            // Reuses the page gate, so a refusal returns before the clear below and may show its
            // message again.
            if (OnBeforShowPage() == 1)
            {
                return;
            }

            if (strRouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
            {
                // The electrical prefix takes precedence, so electrical components never take the
                // "Other Fittings" branch.
                strCompType = strRouteType + '-' + strCompType;  // e.g. "ElectricalRouting-Tee"
            }
            else if(strCompType.Equals("Other Fittings", StringComparison.InvariantCultureIgnoreCase))
            {
                strCompType = ComponentWizard.SubComponentType;
            }

            m_listRequiredColumns.Clear();
            // Case labels match exactly and case-sensitively, unlike the case-insensitive tests
            // above.
            switch(strCompType)
            {
                case "Elbow":
                {
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    // The appended digit selects the connection point, so a two-port elbow needs
                    // diameter and specification for points 1 and 2.
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csDiameter + "@" + csRoute);
                    // Bend radius and angle are both read from the elbow arc feature.
                    m_listRequiredColumns.Add(csBendRadius + "@" + csElbowArc);
                    m_listRequiredColumns.Add(csBendAngle + "@" + csElbowArc);
                    break;
                }
                // Both cross variants need diameter and specification at all four connection
                // points.
                case "Cross":
                case "ReducingCross":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '3');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '4');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '3');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '4');
                    break;
                }
                // Gasket headers mix localized names with fixed property names, and the fixed ones
                // must appear literally.
                case "Gasket":
                {
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add("$PRP@CLASS");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add("$PRP@Diametre Nominal");
                    m_listRequiredColumns.Add("$PRP@Diameter C-Point");
                    break;
                }
                // "O-let" and "Olet" are separate keys with different lists. This one also needs
                // pipe-sketch dimensions and a routing property.
                case "O-let":
                {
                    m_listRequiredColumns.Add("$PRP@" + csRoutingTerminalBlock);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add("OD of branch pipe@" + csPipeSketch);
                    m_listRequiredColumns.Add("a@" + csPipeSketch);
                    m_listRequiredColumns.Add("B@" + csPipeSketch);
                    m_listRequiredColumns.Add("C@" + csPipeSketch);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csStubLength + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csEndLength + "@" + csCPoint + '1');
                    break;
                }
                // Tube and pipe share one list. It uses lowercase "$prp@", which the exact-match
                // step in UpdateDesignTableUI does not treat as equal to "$PRP@".
                case "Tube":
                case "Pipe":
                {                                        
                    m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                    m_listRequiredColumns.Add("$prp@" + csSpecification);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csPipeSketch);                    
                    break;
                }
                // The eccentric reducer needs the same sketch offset as the reducer but no
                // specification columns.
                case "EccentricReducer":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add("H@" + csSketch + '1');
                    break;
                }
                case "Reducer":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add("H@" + csSketch + '1');
                    break;
                }
                // A tee has three connection points plus a diameter on a feature named literally
                // RunRoute.
                case "Tee":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '3');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '3');
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@RunRoute");
                    break;
                }
                // Flange and end flange share one connection point and two properties.
                case "Flange":
                case "End Flange":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add("$PRP@Class");
                    break;
                }
                case "Splice":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + '1');
                    break;
                }
                case "Olet":
                {
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csStubLength + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csMinStraightLength + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csEndLength + "@" + csCPoint + '1');
                    break;
                }
                case "End Cap":
                {
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    break;
                }
                case "Coupling/Union":
                {
                    m_listRequiredColumns.Add("$PRP@" + csNominalPipeSize);
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csSpecification + "@" + csCPoint + '2');
                    break;
                }
                case "Valves":
                {
                    m_listRequiredColumns.Add("$prp@Nominal Diameter");
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    break;
                }
                // Electrical tee, elbow and cross need only connection-point diameters, with 3, 2
                // and 4 points respectively, while the elbow also needs its arc bend values.
                case "ElectricalRouting-Tee":
                {                    
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '3');
                    break;
                }
                case "ElectricalRouting-ConduitElbow":
                {                    
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csBendRadius + "@" + csElbowArc);
                    m_listRequiredColumns.Add(csBendAngle + "@" + csElbowArc);
                    break;
                }
                case "ElectricalRouting-Cross":
                {                    
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '1');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '2');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '3');
                    m_listRequiredColumns.Add(csDiameter + "@" + csCPoint + '4');
                    break;
                }
                // Electrical conduit matches the pipe list without the specification property.
                case "ElectricalRouting-Conduit":
                {                    
                    m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csPipeSketch);
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csPipeSketch);
                    break;
                }
                // Both keys land here, and the sub component type picks the columns.
                // Ducting/Trunking or Cable Tray add straight-section properties and dimensions.
                // Cross, Elbow or Tee add depth and width at 4, 2 or 3 connection points. Any
                // other sub type adds nothing.
                case "ElectricalRouting-Ducting/Trunking":
                case "ElectricalRouting-Cable Tray":
                {
                    if (strSubCompType.Equals("Ducting/Trunking", StringComparison.InvariantCultureIgnoreCase) ||
                        strSubCompType.Equals("Cable Tray", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add("$prp@" + csPipeIdentifier);
                        m_listRequiredColumns.Add("$prp@" + csSpecification);
                        m_listRequiredColumns.Add(csDuctNominalWidth + "@" + csFilterSketch);
                        m_listRequiredColumns.Add(csDuctNominalHeight + "@" + csFilterSketch);
                        m_listRequiredColumns.Add(csDuctHeight + "@" + csDuctSketch);
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csDuctSketch);
                        m_listRequiredColumns.Add(csDuctThickness + "@" + csExtrusion);
                    }

                    if(strSubCompType.Equals("Cross", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '2');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '3');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '4');
                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '2');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '3');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '4');
                    }
                    else if(strSubCompType.Equals("Elbow", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '2');
                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '2');
                    }
                    else if(strSubCompType.Equals("Tee", StringComparison.InvariantCultureIgnoreCase))
                    {
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '2');
                        m_listRequiredColumns.Add(csDepth + "@" + csCPoint + '3');
                        
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '1');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '2');
                        m_listRequiredColumns.Add(csDuctWidth + "@" + csCPoint + '3');
                    }
                    break;
                }
                // Clips take inner, nominal and outer diameters from the filter sketch, not the
                // pipe sketch.
                case "ElectricalRouting-Clips":
                {
                    m_listRequiredColumns.Add(csInnerDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csNominalDiameter + "@" + csFilterSketch);
                    m_listRequiredColumns.Add(csOuterDiameter + "@" + csFilterSketch);
                    break;
                }
            }
        }
    }
}
