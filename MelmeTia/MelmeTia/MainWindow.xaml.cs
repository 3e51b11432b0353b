/*
 * Hosts the library manager's tabbed main window, where each tab page is a child UserControl built
 * once in Window_Loaded, stored in m_arrChildUserControl and found again by matching a substring
 * of its ToString() text. A tab can be selected by the user, by ShowTabContentByType, or by a
 * request a child posts through the UI synchronization context. Any of these raises
 * TabControl_SelectionChanged, whose switch on the tab's Tag calls a Show method that puts the
 * matching child into that tab's content host. Children ask for a reset through RequestClose,
 * which clears every host, rewinds the wizards and returns to the welcome tab. The route component
 * wizard model is given to the SolidWorks event handler only while its tab is shown, and closing
 * the window saves its size and releases any open Excel design table.
 */
#region "Using directives"

using MelmeTia.AdminTool;
using MelmeTia.Resources;
using MelmeTia.ComponentLibWizard.Steps;
using MelmeTia.ComponentLibWizard.StepsModel;
using MelmeTia.RouteSpec;

using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Windows;
using System.Windows.Controls;
using System.Threading;
using System.Windows.Input;

//Database Integration
using System.IO;
using System.Diagnostics;

using MelmeTia.CableWireLibWizard.StepsModel;
using MelmeTia.CableWireLibWizard.Steps;

using MelmeTia.CoveringsLibWizard.Steps;
using MelmeTia.CoveringsLibWizard.StepsModel;

using MelmeTia.RoutingOption;

using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.RTComponentWizard.StepsModel;
using MelmeTia.Utility;
using MelmeTia.RTComponentWizard;
using MelmeTia.LibManagerUtilityPage;

#endregion

namespace MelmeTia
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    /// 

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Captured in the constructor and used by every Post call below. Work that children
        /// request (tab switches, exit, restore, minimize) is queued onto this context instead of
        /// running inside the child's own event handler.
        /// </summary>
        private SynchronizationContext m_uiSyncContext = null;
        /// <summary>
        /// Filled only by CreateAllChildUserControl. The order in which controls are added matters,
        /// because every lookup loop in this class stops at the first control whose ToString() text
        /// contains the key. A new control whose type text contains an existing key such as
        /// "ComponentWizardStep" would be found in place of the intended one.
        /// </summary>
        private readonly List<UserControl> m_arrChildUserControl;   //Used to track all child User Control
        /// <summary>
        /// Label of the tab that was selected last, reset to normal weight when the selection
        /// moves. It starts as an unnamed TextBlock, so on the first selection change its empty
        /// Name skips both the reset and the Route Option unsaved-change check.
        /// </summary>
        private TextBlock lastSelectedTxtBlock = new TextBlock();

        /// <summary>
        /// Baseline of the Route Option settings. GetCurrentRouteOptionsData fills it when that tab
        /// is entered, IsRoutingFileLocationSettingChanged compares the control's current values
        /// against it, and SaveRoutingFileLocationsSettingsData passes it by ref to the save call.
        /// </summary>
        private RoutingOptionData m_RoutingFileLocData = new RoutingOptionData();
        /// <summary>
        /// Static size kept up to date by Window_SizeChanged and read through GetCurrentHeight and
        /// GetCurrentWidth. Both values stay 0 until the first SizeChanged event arrives.
        /// </summary>
        private static double mwCurrentHeight = 0;
        private static double mwCurrentWidth = 0;
        /// <summary>
        /// Set in the constructor, so it always refers to the most recently constructed MainWindow,
        /// which GetRLMMainWindow returns.
        /// </summary>
        private static Window mainWinRLM = null;

        public MainWindow()
        {
            InitializeComponent();
            mainWinRLM = this;
            SWApiUtility.bEnableConnectedDesignLib = true;

            // Taken on the thread that constructs the window. The handlers below post their work
            // back to this context, so that work runs on this thread even when the event was
            // raised from elsewhere.
            m_uiSyncContext = SynchronizationContext.Current;
            //Sets localized strings to Tab
            InitTabItemText();

            // Created empty here. Children are added only in Window_Loaded, so any lookup before
            // the window has loaded finds nothing.
            m_arrChildUserControl = new List<UserControl>();

            //Set RLM Height and Width
            double dHeight, dWidth;
            dHeight = dWidth = 0;
            // The saved size is applied only when both values reach MinHeight and MinWidth. For
            // example, a missing setting returned as 0 by 0 keeps the size from XAML.
            // Window_Closing saves the size under the same rule, so a size below the minimum is
            // neither written nor restored.
            FileApiUtility.GetRLMHeightAndWidth(out dHeight, out dWidth);
            if (dHeight >= MinHeight && dWidth >= MinWidth)
            {
                Height = dHeight;
                Width = dWidth;
            }

        }

        /// <summary>
        /// Tab Text are set by retrieving from the Resource 
        /// </summary>
        /// <remarks> </remarks>
        private void InitTabItemText()
        {

            // Tab header texts come from the resource class, so the headers follow the localized
            // strings rather than any text set in XAML.
            txt_AdminTool.Text = RTCSResource.MainWnd_Tab_AdminTool;
            txt_CableWireWizard.Text = RTCSResource.MainWnd_Tab_CableWireWizard;
            txt_CompLibWizard.Text = RTCSResource.MainWnd_Tab_CompLibWizard;
            txt_CompWizard.Text = RTCSResource.MainWnd_Tab_CompWizard;
            txt_RouteOption.Text = RTCSResource.MainWnd_Tab_RouteOption;
            txt_TagManager.Text = RTCSResource.MainWnd_Tab_TagManager;
            txt_CovLibWizard.Text = RTCSResource.MainWnd_TAB_COVLIBWIZARD;
            txt_RouteSpecWizard.Text = RTCSResource.MainWnd_Tab_RouteProperties;
        }

        /// <summary>
        /// Creates an instance of all the child User controls
        /// </summary>
        /// <remarks> </remarks>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1806:DoNotIgnoreMethodResults", MessageId = "MelmeTia.RTComponentWizard.SldWorksEventHandling.CreateSldEventHandleInstance")]
        private void CreateAllChildUserControl()
        {
            // The route option UI receives this window as its constructor argument and is added
            // first. Its RequestClose, like that of every child here, resets all tabs through
            // OnStepsModelRequestClose.
            RoutingOptionMainUI routingOptionUI = new RoutingOptionMainUI(this);
            routingOptionUI.RequestClose += new EventHandler(OnStepsModelRequestClose);
            m_arrChildUserControl.Add(routingOptionUI);

            //Create an instance of CableWizardSteps
            CableWizardStep cableWizardSteps = new CableWizardStep();
            // Each step wizard follows the same pattern: the model's RequestClose is wired to the
            // reset, ShowCurrentPage is called on the model, the model becomes the view's
            // DataContext, and the view is added to the list. InitAllTabContent and the F1 handler
            // later cast this DataContext back to the model type.
            CableWizardStepModel cableWizardStepsModel = new CableWizardStepModel();
            cableWizardStepsModel.RequestClose += new EventHandler(OnStepsModelRequestClose);
            cableWizardStepsModel.ShowCurrentPage();
            cableWizardSteps.DataContext = cableWizardStepsModel;
            m_arrChildUserControl.Add(cableWizardSteps);

            //Create an instance of ComponentLibWizardSteps
            CompLibWizardStep compLibWizardSteps = new CompLibWizardStep();
            ComponentWizardModel componentWizardStepsModel = new ComponentWizardModel();
            componentWizardStepsModel.RequestClose += new EventHandler(OnStepsModelRequestClose);
            componentWizardStepsModel.ShowCurrentPage();
            compLibWizardSteps.DataContext = componentWizardStepsModel;
            m_arrChildUserControl.Add(compLibWizardSteps);

            //Create an instance of SW Route Comp  and add it to child usercontrol        


            ComponentWizardStep1 routeCompWizardSteps = new ComponentWizardStep1();
            // Besides close, the route component wizard model can restore or minimize the main
            // window and can ask for the Route Option tab. All of these requests are handled by
            // methods of this class.
            ComponentWizardStepModel routeCompWizardStepsModel = new ComponentWizardStepModel();
            routeCompWizardStepsModel.RequestClose += new EventHandler(OnStepsModelRequestClose);
            routeCompWizardStepsModel.RequestShowMainWnd += new EventHandler(OnStepsModelRequestShowMainWnd);
            routeCompWizardStepsModel.RequestSmallMainWnd += new EventHandler(OnStepsModelRequestSmallMainWnd);
            routeCompWizardStepsModel.RequestShowFileLocationTab += RequestShowFileLocationTab;
             
            //Set ComponentWizard Images and save it in the ComponentWizard Model that is only created once in Application Life 
            routeCompWizardStepsModel.ComponentWizard.CheckBoxImage = FindResource("checkBoxImage") as System.Windows.Controls.Image;
            // FindResource throws if a key is missing. The as-cast yields null for a resource that
            // is not an Image, and that null is then stored on the wizard.
            routeCompWizardStepsModel.ComponentWizard.EditEnableImage = FindResource("editEnableImage") as System.Windows.Controls.Image;
            routeCompWizardStepsModel.ComponentWizard.InValidCPointImage = FindResource("InValidCPImage") as System.Windows.Controls.Image;

           

            routeCompWizardStepsModel.ComponentWizard.OptionMsgImage = FindResource("OptionMsgImage") as System.Windows.Controls.Image;
            routeCompWizardStepsModel.ComponentWizard.DeleteEnableImage = FindResource("DeleteEnableImage") as System.Windows.Controls.Image;
            routeCompWizardStepsModel.ComponentWizard.DeleteDisableImage = FindResource("DeleteDisableImage") as System.Windows.Controls.Image;
            routeCompWizardStepsModel.ComponentWizard.EditDisableImage = FindResource("EditDiabledImage") as System.Windows.Controls.Image;

            routeCompWizardSteps.DataContext = routeCompWizardStepsModel;

            m_arrChildUserControl.Add(routeCompWizardSteps);

            // Both calls go to the object returned by CreateSldEventHandleInstance. The wizard
            // model is not handed to it here; that happens only when the route component tab is
            // shown, through compWizardStepModel.
            SldWorksEventHandling.CreateSldEventHandleInstance().ConnectToSW();
            SldWorksEventHandling.CreateSldEventHandleInstance().SetFirstOpenDocMark();

        // The admin tool (ManageLibraryDB) and, further down, RouteSpecBaseUI are created only
        // when routing is on. When routing is off, lookups for "ManageLibraryDB" or
        // "RouteSpecBaseUI" find nothing, and Window_Loaded removes their tabs.
        if (SWApiUtility.IsRoutingOn())
        {
            ManageLibraryDB manageLibraryDB = new ManageLibraryDB();
            manageLibraryDB.m_Owner = this;
            ManageLibraryDBModel manageLibraryDBModel = new ManageLibraryDBModel();
            manageLibraryDB.DataContext = manageLibraryDBModel;
            manageLibraryDBModel.RequestClose += new EventHandler(OnStepsModelRequestClose);
            manageLibraryDBModel.RequestActive += new EventHandler(OnRequestActive);
            manageLibraryDBModel.RequestShowFileLocationTab += RequestShowFileLocationTab;
            // The admin tool can ask to open the route spec UI. This handler is wired under the
            // same IsRoutingOn check that creates RouteSpecBaseUI below.
            manageLibraryDB.RaiseRequestShowRouteSpecWizard += new EventHandler(OnRequestShowRouteSpecWizardUI);
            m_arrChildUserControl.Add(manageLibraryDB);
        }

        //Create an instance of CoveringLibWizardSteps
        CoveringsWizardStep coveringsWizardSteps = new CoveringsWizardStep();
        CoveringWizardStepModel coveringsWizardModel = new CoveringWizardStepModel();
        coveringsWizardModel.RequestClose += new EventHandler(OnStepsModelRequestClose);
        coveringsWizardModel.ShowCurrentPage();
        coveringsWizardSteps.DataContext = coveringsWizardModel;
        m_arrChildUserControl.Add(coveringsWizardSteps);

        //set tag schema mgr visibility
        if (SWApiUtility.IsSWConnectedOrUES(false) && SWApiUtility.GetSWApplicationType() == swApplicationType_e.swApplicationType_3DEXPERIENCE)
        {
            tabTagSkemeMgr.Visibility = Visibility.Hidden;
        }

        //create tag Tag Manager and add it to child list
        CTagSchemaManager tagMgr = new CTagSchemaManager(this);
        tagMgr.RequestClose += new EventHandler(OnStepsModelRequestClose);

        // The path starts empty, and a schema is loaded only when the returned path names an
        // existing file. Otherwise the manager is added without any schema loaded.
        string strTagSchemaPath = "";
        RoutingOption.RoutingOptionUtility.GetRoutingRouteTagLibPath(out strTagSchemaPath);
        if (File.Exists(strTagSchemaPath))
            tagMgr.LoadSchemaFile(strTagSchemaPath);

        m_arrChildUserControl.Add(tagMgr);

        if (SWApiUtility.IsRoutingOn())
        {
           RouteSpecBaseUI routeSpecBaseUI = new RouteSpecBaseUI(this);
           routeSpecBaseUI.RequestClose += new EventHandler(OnStepsModelRequestClose);
           // Requests from the route spec UI to show piping database content are handled by
           // OnRequestShowPipingDB, which selects the admin tool tab and sets its filters.
           routeSpecBaseUI.RequestShowPipingDB += new RouteSpecBaseUI.OnRequestShowPipingDB(OnRequestShowPipingDB);
            m_arrChildUserControl.Add(routeSpecBaseUI);
        }

        //Add RTLibMgrWelcome User Control
        RTLibMgrWelcome welcomepage = new RTLibMgrWelcome();
        // The welcome page is added last. Its tab requests and its exit request both arrive
        // through handlers that post to the UI context.
        welcomepage.ShowTabContentHandler += new EventHandler<LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab>(welcomepage_ShowTabContentHandler);
        welcomepage.RequestExit += new EventHandler(welcomepage_RequestExit);
        m_arrChildUserControl.Add(welcomepage);

    }
    /// <summary>
    /// Unlike the welcome page handlers, this switches the selection directly. Content is placed
    /// immediately through TabControl_SelectionChanged.
    /// </summary>
    private void RequestShowFileLocationTab(object sender, EventArgs e)
    {
        ShowTabContentByType(e_LibraryManagerType.e_tabRouteOption);
    }
    private void OnRequestExit()
    {
        Close();
    }
    /// <summary>
    /// Close is posted instead of called inline, so the window closes after the welcome page's
    /// event handler has returned. Any exception thrown while posting is swallowed.
    /// </summary>
    private void welcomepage_RequestExit(object sender, EventArgs e)
    {
        try
        {
            SendOrPostCallback aSendOrPostCallback = delegate (object state)
            {
                OnRequestExit();
            };
            m_uiSyncContext.Post(aSendOrPostCallback, null);
        }
        catch (Exception)
        { }
    }

    /// <summary>
    /// The requested tab type travels as the Post state object, and ShowTabContentByType accepts
    /// object so it can take that state directly. Other methods also call this handler with
    /// arguments they build themselves.
    /// </summary>
    private void welcomepage_ShowTabContentHandler(object sender, LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab e)
    {
        try
        {
            SendOrPostCallback aSendOrPostCallback = delegate (object state)
            {
                ShowTabContentByType(state);
            };
            m_uiSyncContext.Post(aSendOrPostCallback, e.iTabType);
        }
        catch (Exception)
        { }
    }
    /// <summary>
    /// Sets All tab content as empty, except welcome page
    /// </summary>
    /// <remarks> </remarks>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
    private int InitAllTabContent()
    {
        // Clearing every host detaches each child from its tab. A child is put back only when its
        // tab is selected again and the matching Show method runs.
        ComponentWizardCtl.Content = null;
        CableWizardCtl.Content = null;
        ComponentLibWizardCtl.Content = null;
        TagSkemeMgrCtl.Content = null;
        RouteOptionCtl.Content = null;
        AdminToolCtl.Content = null;

        CoveringLibWizardCtl.Content = null;

        RouteSpecCtl.Content = null;

        // This selection goes through TabControl_SelectionChanged like any other, so leaving the
        // Route Option tab by a reset still runs its unsaved-change prompt.
        tabControl.SelectedItem = tabWelcomePage;

        // After a reset no tab holds the route component wizard model, so the SolidWorks event
        // handler has no model until ShowRTComponentWizard runs again.
        SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;

        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            // Each wizard is recognised by a substring of its ToString() text, and its DataContext
            // is cast to the model type wired in CreateAllChildUserControl. Every wizard goes back
            // to its first page, not only the one that asked to close.
            string selectedObjType = m_arrChildUserControl[i].ToString();

            if (selectedObjType.Contains("ComponentWizardStep"))
            {
                ((ComponentWizardStepModel)m_arrChildUserControl[i].DataContext).ShowFirstPage();
            }

            //Reset CableWireLibWizard
            if (selectedObjType.Contains("CableWizardStep"))
            {
                ((CableWizardStepModel)m_arrChildUserControl[i].DataContext).ShowFirstPage();
            }

            //Reset CompLibWizard
            if (selectedObjType.Contains("CompLibWizardStep"))
            {
                ((ComponentWizardModel)m_arrChildUserControl[i].DataContext).ShowFirstPage();
            }

            //Reset CoveringsWizards
            if (selectedObjType.Contains("CoveringsWizardStep"))
            {
                ((CoveringWizardStepModel)m_arrChildUserControl[i].DataContext).ShowFirstPage();
            }
        }

        // Only the welcome page is placed here. All other hosts stay empty until their tab is
        // selected.
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RTLibMgrWelcome"))
            {
                WelcomePageCtl.Content = m_arrChildUserControl[i];

                break;
            }
        }

        // Always returns 0, and the callers in this class ignore the value.
        return 0;//Success
    }

    /// <summary>
    /// Subscribing for the RequestClose event for Tab controller
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks> </remarks>
    private void OnStepsModelRequestClose(object sender, EventArgs e)
    {
        // Every child's RequestClose is routed here whatever its sender, so closing any one wizard
        // resets all tabs and all wizards.
        InitAllTabContent();
    }
    #region "RouteSpecStepsModel Events handler"
    /// <summary>
        /// Request to call the Pipe automation components
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRequestShowPipingDB(object sender, RoutePropertyEventArgs e)
        {
            // Maps the route spec selection to admin tool filters, comparing case-insensitively.
            // "Pipe" sets filter Pipe and the pipe standard. "DefaultElbow" and "CustomElbow" both
            // set filter Elbow, the standard and the schedule. "Coupling" sets its filter and the
            // standard. Any other selection leaves the filters as they were, but the admin tool
            // tab is still requested.
            UserControl pipingLib = ShowPipingLibWizardfromRouteProperty();
            if (string.Compare(e.m_CurrentSelection, "Pipe", true) == 0)
            {
                ((ManageLibraryDB)pipingLib).SetFilterString = "Pipe";
                // Ensure the 'e.m_FilterString' is
                // populated correctly: user may select a pipe and
                // then select Elbow (and select the pipe based on pipe
                // standard) and then come back to Pipe and RSW wont remember
                // the Pipe std, however, the right std is still in the spec data.
                ((ManageLibraryDB)pipingLib).SetPipeStandard(e.m_FilterString);
            }
            else if (string.Compare(e.m_CurrentSelection, "DefaultElbow", true) == 0)
            {
                ((ManageLibraryDB)pipingLib).SetFilterString = "Elbow";
                ((ManageLibraryDB)pipingLib).SetPipeStandard(e.m_FilterString);
                ((ManageLibraryDB)pipingLib).SetFilterSchedule(e.m_Schedule);
            }
            else if (string.Compare(e.m_CurrentSelection, "CustomElbow", true) == 0)
            {
                ((ManageLibraryDB)pipingLib).SetFilterString = "Elbow";
                ((ManageLibraryDB)pipingLib).SetPipeStandard(e.m_FilterString);
                ((ManageLibraryDB)pipingLib).SetFilterSchedule(e.m_Schedule);
            }
            else if (string.Compare(e.m_CurrentSelection, "Coupling", true) == 0)
            {
                ((ManageLibraryDB)pipingLib).SetFilterString = "Coupling";
                ((ManageLibraryDB)pipingLib).SetPipeStandard(e.m_FilterString);
            }
        }

        /// <summary>
        /// Shows piping library wizard for selected item
        /// </summary>
        /// <returns>Usercontrol</returns>
        private UserControl ShowPipingLibWizardfromRouteProperty()
        {
            // The tab switch is only posted, so this returns the ManageLibraryDB control before
            // the admin tool tab is actually selected, and the caller sets its filters first. It
            // returns null when routing is off, because that control was never created.
            LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab customEArgs = new LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab((int)e_LibraryManagerType.e_tabAdminTool);
            welcomepage_ShowTabContentHandler(this, customEArgs);
            for (int i = 0; i < m_arrChildUserControl.Count; i++)
            {
                if (m_arrChildUserControl[i].ToString().Contains("ManageLibraryDB"))
                {
                    return m_arrChildUserControl[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Request from the Piping Wizard to show the route spec data user interface
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void OnRequestShowRouteSpecWizardUI(object sender, EventArgs e)
        {
            // The route spec tab switch is posted, while the route spec data is copied from the
            // admin tool into RouteSpecBaseUI straight away. Both controls come from the same
            // IsRoutingOn check that wires this handler.
            LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab customEArgs = new LibManagerUtilityPage.RTLibMgrWelcome.EventArgsTab((int)e_LibraryManagerType.e_tabRouteSpec);
            welcomepage_ShowTabContentHandler(this, customEArgs);
            UserControl pipingLib = null, routeSpec = null;
            pipingLib = routeSpec = null;

            for (int i = 0; i < m_arrChildUserControl.Count; i++)
            {
                String uiName = m_arrChildUserControl[i].ToString();
                if (uiName.Contains("ManageLibraryDB"))
                {
                    pipingLib = (ManageLibraryDB)m_arrChildUserControl[i];
                }
                else if (uiName.Contains("RouteSpecBaseUI"))
                {
                    routeSpec = (RouteSpecBaseUI)m_arrChildUserControl[i];
                }
            }

            ((RouteSpecBaseUI)routeSpec).SetRouteSpecInputData(((ManageLibraryDB)pipingLib).GetRouteSpecData());
        }
    #endregion

    //Main window event handlers to Request Close, Request Hide , Request Show
    private void OnStepsModelRequestHideMainWnd(object sender, EventArgs e)
    {
        // Hides the window without closing it, so all children and their state stay as they are.
        Hide();
    }
    private void OnRequestActive(object sender, EventArgs e)
    {
        Activate();
    }

    private void StepsModelRequestShowMainWnd()
    {
        // Runs on the UI context via Post and brings a minimized window back to normal size.
        WindowState = System.Windows.WindowState.Normal;
    }
    private void OnStepsModelRequestShowMainWnd(object sender, EventArgs e)
    {
        //Show the Main Window
        try
        {
            // The restore is queued, but Activate is called at once. Activation therefore happens
            // before the posted WindowState change is processed.
            SendOrPostCallback aSendOrPostCallback = delegate (object state)
            {
                StepsModelRequestShowMainWnd();
            };
            m_uiSyncContext.Post(aSendOrPostCallback, null);
            OnRequestActive(sender, e);
        }
        catch (Exception)
        { }

    }
    private void StepsModelRequestSmallMainWnd()
    {
        WindowState = System.Windows.WindowState.Minimized;
    }
    private void OnStepsModelRequestSmallMainWnd(object sender, EventArgs e)
    {
        //Make the MainWinfdow Small
        try
        {
            // Minimizing is posted to the UI context, and any exception thrown while posting is
            // swallowed.
            SendOrPostCallback aSendOrPostCallback = delegate (object state)
            {
                StepsModelRequestSmallMainWnd();
            };
            m_uiSyncContext.Post(aSendOrPostCallback, null);
        }
        catch (Exception)
        { }

    }
    /// <summary>
    /// For Route Option, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    public void ShowRouteOptionUI()
    {
        // Places the route option control in its host and asks it to show its file location page.
        // This runs on every selection of the Route Option tab.
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RoutingOptionMainUI"))
            {
                RouteOptionCtl.Content = m_arrChildUserControl[i];

                ((RoutingOptionMainUI)m_arrChildUserControl[i]).ShowRoutingFileLocUI();
                break;
            }
        }
    }

    /// <summary>
    /// Call Class RoutingOption to provide the current options data
    /// </summary>
    /// <remarks> </remarks>
    public void GetCurrentRouteOptionsData()
    {
        // Takes the baseline snapshot into m_RoutingFileLocData. TabControl_SelectionChanged calls
        // this right after ShowRouteOptionUI, so the baseline holds the values shown when the tab
        // is entered.
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RoutingOptionMainUI"))
            {
                RouteOptionCtl.Content = m_arrChildUserControl[i];
                ((RoutingOptionMainUI)m_arrChildUserControl[i]).GetCurrentRoutingFileLocSettings(ref m_RoutingFileLocData);
                break;
            }
        }
    }
    /// <summary>
    /// Check to see if the data has been modified from tab
    /// </summary>
    /// <returns> status</returns>
    /// <remarks> </remarks>
    public bool IsRoutingFileLocationSettingChanged()
    {
        // Returns false when no routing option control exists in the list. Otherwise it returns
        // the control's comparison of its current values against the snapshot taken on entry.
        bool bChanged = false;
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RoutingOptionMainUI"))
            {
                RouteOptionCtl.Content = m_arrChildUserControl[i];
                bChanged = ((RoutingOptionMainUI)m_arrChildUserControl[i]).IsFileLocationsAndUnitChanged(m_RoutingFileLocData);
                break;

            }

        }
        return bChanged;

    }
    /// <summary>
    /// Save the data in RoutingOption
    /// </summary>
    /// <returns> success or failure</returns>
    /// <remarks> </remarks>
    public bool SaveRoutingFileLocationsSettingsData()
    {
        // Returns false when no routing option control is found. The snapshot is passed by ref, so
        // the control can update it during the save.
        bool bSaveSuccess = false;
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RoutingOptionMainUI"))
            {
                RouteOptionCtl.Content = m_arrChildUserControl[i];
                bSaveSuccess = ((RoutingOptionMainUI)m_arrChildUserControl[i]).SaveRoutingFileLocSettings(ref m_RoutingFileLocData);
                break;
            }

        }
        return bSaveSuccess;
    }


    /// <summary>
    /// For Cable Wizard, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    private void ShowCableWizardUI()
    {
        try
        {
            // FindResource throws for a missing key, and a non-Image resource gives null, so
            // .Source throws. Either failure is caught and leaves the previous header image.
            System.Windows.Controls.Image headerimage = FindResource("headercable") as System.Windows.Controls.Image;
            MainHeaderImage.Source = headerimage.Source;

        }
        catch
        { }
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("CableWizardStep"))
            {
                CableWizardCtl.Content = m_arrChildUserControl[i];

                break;
            }
        }
    }

    /// <summary>
    /// For Component Library Wizard, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    private void ShowComponentLibWizardUI()
    {
        // Unlike the cable and route component tabs, this leaves MainHeaderImage as it was.
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("CompLibWizardStep"))
            {
                ComponentLibWizardCtl.Content = m_arrChildUserControl[i];
                break;
            }
        }
    }

    /// <summary>
    /// For SW Route Comp Wizard, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    public void ShowRTComponentWizard()
    {
        try
        {
            // Same header handling as the cable wizard: a failure keeps the previous image.
            System.Windows.Controls.Image headerimage = FindResource("headerroutecomp") as System.Windows.Controls.Image;
            MainHeaderImage.Source = headerimage.Source;

        }
        catch
        { }
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("ComponentWizardStep"))
            {
                //Populate ComponentType from DB            
                ComponentWizardProxy.InsertComponentSubTypesFromDB();

                // Component subtypes are reloaded from the database on every selection of this
                // tab, before the model shows its current page.
                ComponentWizardStepModel clwizMdl = ((ComponentWizardStepModel)m_arrChildUserControl[i].DataContext);
                clwizMdl.ShowCurrentPage();

                ComponentWizardCtl.Content = m_arrChildUserControl[i];
                //Create instance of ComponentWizard StepModel to listen to Sw events
                SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = clwizMdl;
                break;
            }
        }
    }

    public void ShowRouteSpecUI()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("RouteSpecBaseUI"))
            {
                // Places the route spec UI in its host. When routing is off the control does not
                // exist and the host stays empty.
                RouteSpecCtl.Content = m_arrChildUserControl[i];
                break;
            }

        }
    }

    /// <summary>
    /// For Administration Tool, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    public void ShowAdministrationUI()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {

            if (m_arrChildUserControl[i].ToString().Contains("ManageLibraryDB"))
            {
                // Places the admin tool in its host. When routing is off the control does not
                // exist and the host stays empty.
                AdminToolCtl.Content = m_arrChildUserControl[i];
                break;
            }

        }
    }


    /// <summary>
    /// For Covering Library Wizard, Set the tab content
    /// </summary>
    /// <remarks> </remarks>
    private void ShowCoveringLibWizardUI()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("CoveringsWizardStep"))
            {
                // Places the coverings wizard in its host, keeping the page it was on unless a
                // reset sent it back to the first page.
                CoveringLibWizardCtl.Content = m_arrChildUserControl[i];
                break;
            }

        }


    }



    private void ShowPipingLibWizardUI()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("PipingLibWizardStep"))
            {
                break;
            }

        }
    }


    /// <summary>
    /// Used to call style update function, needs to be revisited for the Wpf
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks> </remarks>
    private void Window_Loaded(System.Object sender, System.Windows.RoutedEventArgs e)
    {

        // Routing settings are applied before the children are built. The children must exist
        // before InitAllTabContent and ShowTabContentByType search the list below.
        FileApiUtility.setSWRoutingSettings();
        CreateAllChildUserControl();

        // Process the list of command line arguments
        string[] args = System.Environment.GetCommandLineArgs();
        // args[0] is the executable, args[2] the tab type and args[4] the wizard page, while
        // args[1] and args[3] are not read. For example, three arguments [exe, x, "3"] select tab
        // type 3. A non-numeric args[2] leaves TabTypeValue at -1.
        if (args.Length > 2)//Atleast one argument required.. 1st argument will be executable name
        {
            int TabTypeValue = -1;
            try
            {
                TabTypeValue = Convert.ToInt32(args[2]);
            }
            catch
            {
            }
            // The tab control selected its first tab before the pages existed: start from the welcome tab.
            InitAllTabContent();
            // Because the welcome tab is now selected, choosing the requested tab is a real
            // selection change and places that tab's content.
            ShowTabContentByType(TabTypeValue);

            // A page number is read only when at least five arguments are given. Values of 0 or
            // below skip page selection, and the requested tab stays shown as selected above.
            if (args.Length > 4)
            {
                int activePg = Convert.ToInt32(args[4]);
                if (activePg > 0)
                {
                    String activePgName;
                    // Turns the page number into the wizard page's localized display name, because
                    // ShowPageByPageName looks pages up by that name. Numbers 1 and 2, and
                    // anything above 9, all give the route and component types page. Page 6 uses
                    // the assembly variant of the name when the current SolidWorks document is an
                    // assembly.
                    switch (activePg)
                    {
                        case 1:
                            activePgName = RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName"); //"ComponentWizardPage1";
                            break;
                        case 2:
                            activePgName = RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName"); //"ComponentWizardPage2";
                            break;
                        case 3:
                            activePgName = RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName"); //"ComponentWizardPage3";
                            break;
                        case 4:
                            activePgName = RTCSResource.LoadResource("RTCW_RoutingGeometry_DisplayName"); //"ComponentWizardPage4";
                            break;
                        case 5:
                            activePgName = RTCSResource.LoadResource("RTCW_MateReference_DisplayName"); //"ComponentWizardPage5";
                            break;
                        case 6:
                            activePgName = RTCSResource.LoadResource(SWApiUtility.GetCurrentDocumentType() == e_CurrentDocumentType.e_swAssembly ? "RTCW_ValidCheck_DisplayName_New" : "RTCW_ValidCheck_DisplayName"); //"ComponentWizardPage6";
                            break;
                        case 7:
                            activePgName = RTCSResource.LoadResource("RTCW_DesignTable_DisplayName"); //"ComponentWizardPage7";
                            break;
                        case 8:
                            activePgName = RTCSResource.LoadResource("RTCW_Component_DisplayName"); //"ComponentWizardPage8";
                            break;
                        case 9:
                            activePgName = RTCSResource.LoadResource("RTCW_SaveOptions_DisplayName"); //"ComponentWizardPage9";
                            break;
                        default:
                            activePgName = RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName"); //"ComponentWizardPage1";
                            break;
                    }
                    // The second reset and reselection put the wizard back on its first page and
                    // register its model with the SolidWorks event handler before it jumps to the
                    // requested page.
                    InitAllTabContent();
                    ShowTabContentByType(TabTypeValue);
                    for (int i = 0; i < m_arrChildUserControl.Count; i++)
                    {
                        if (m_arrChildUserControl[i].ToString().Contains("ComponentWizardStep"))
                        {
                            ComponentWizardStepModel compwizMdl = ((ComponentWizardStepModel)m_arrChildUserControl[i].DataContext);
                            // Reads the route type, component type and subtype of the current
                            // SolidWorks document to prefill the wizard.
                            int iRTIntType = SWApiUtility.GetRouteType();
                            int iRTComponentType = SWApiUtility.GetComponentType();
                            int iRTComponentSubType = SWApiUtility.GetComponentSubType();

                            // The numeric route type is turned into its name through XML. When no
                            // name is found, electrical routing and its localized display name are
                            // used.
                            compwizMdl.CurrentPage.ComponentWizard.RouteType = SWApiUtility.GetRouteTypeStringNameFromXml(iRTIntType);
                            if (compwizMdl.CurrentPage.ComponentWizard.RouteType == null)
                            {
                                compwizMdl.CurrentPage.ComponentWizard.RouteType = "ElectricalRouting";
                                // Make compatible with ML translations
                                compwizMdl.CurrentPage.ComponentWizard.DisplayRouteType = RTCSResource.LoadResource("RTCW_RouteType_ElectricalRouting");
                            }
                            // Only an end connector changes the component type, setting it to
                            // Connectors and marking it checked. Other component types keep the
                            // wizard's current choice.
                            if (iRTComponentType == (int)swRouteComponentType_e.swRouteComponentType_EndConnector)
                            {
                                compwizMdl.CurrentPage.ComponentWizard.ComponentType = "Connectors";//Set Type to Connector
                                compwizMdl.CurrentPage.ComponentWizard.DisplayCompType = RTCSResource.LoadResource("CMM_String_EndConnector");
                                compwizMdl.CurrentPage.ComponentWizard.IsCompTypeChecked = true;
                            }
                            // The pages are adjusted to the document before jumping, so the named
                            // page is looked up among the pages that apply to it.
                            compwizMdl.AdjustPageFromDocChange();
                            compwizMdl.ShowPageByPageName(activePgName);
                            break;
                        }
                    }

                }
            }
        }

        else
        {
            // Without a tab argument the window opens on the welcome tab, with every wizard reset.
            InitAllTabContent();
        }

        // When routing is off, the admin tool, route spec and tag schema tabs are removed; their
        // first two controls were never created.
        if (SWApiUtility.IsRoutingOn() == false)
        {
            //Remove the Administration Tool, Route Specification and Tag Scheme Manager tabs from the LibManager
            TabControl tabMgr = tabControl;
            for (int iTabIndex = 0; iTabIndex < tabMgr.Items.Count; iTabIndex++)
            {
                int Tinde = Convert.ToInt32(((TabItem)tabMgr.Items[iTabIndex]).Tag);
                if (Tinde != (int)e_LibraryManagerType.e_tabAdminTool && Tinde != (int)e_LibraryManagerType.e_tabRouteSpec && Tinde != (int)e_LibraryManagerType.e_tabTagSkemeMgr)
                    continue;
                // The index is decremented after removal because the next tab shifts into this
                // slot. For example, with [A, Admin, RouteSpec, B] the loop removes Admin at 1,
                // goes back to 0, steps to 1 and finds RouteSpec there.
                tabMgr.Items.RemoveAt(iTabIndex--);
            }
        }
        else
        {
            // Only with routing on is the piping database path written to the registry.
            CheckPipingLibPath();
        }


        //Initialize Unit for StockStepModel and RouteMaterialsGridModel here.
        LibraryManagerUnit.GetLibraryManagerUnit().InitCurrentUnitFromReg();

        //Main UI has been loaded. Hide cursor waiting.
        System.Windows.Input.Mouse.OverrideCursor = null;
    }
    /// <summary>
    /// Copies the piping database path into a current-user registry value. It does nothing when the
    /// database file does not exist, creates the key if it is missing, writes only when the stored
    /// value differs, and swallows every exception.
    /// </summary>
    public void CheckPipingLibPath()
    {
        try
        {
            string strPath = PipingDBUtility.GetDataBasePathName();
            if (File.Exists(strPath))
            {
                String reg_Path = PipingDBUtility.DatabaseRegisterPath;
                String reg_PathName = PipingDBUtility.DatabaseRegisterKeyName;

                if (FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, reg_Path, reg_PathName, true) == false)
                {
                    FileApiUtility.CreateRegKey(RegOptions_e.Reg_CurrentUser, reg_Path, reg_PathName);
                }
                // The value is read after the key is guaranteed to exist. It is rewritten only on
                // a mismatch, so an unchanged path causes no registry write.
                String savedPath = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_CurrentUser, reg_Path, reg_PathName);
                if (strPath != savedPath)
                    FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, reg_Path, reg_PathName, strPath);
            }
        }
        catch { }

    }
    /// <summary>
    /// Load Tag Scheme Manager.
    /// </summary>
    /// <param></param>
    public void ShowTagSchemaMgrUI()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("CTagSchemaManager"))
            {
                // Places the tag schema manager, whose schema was loaded during creation if the
                // file existed.
                TagSkemeMgrCtl.Content = m_arrChildUserControl[i];
                break;
            }

        }

    }

    /// <summary>
    /// Load Spec Driven Routing Wizard
    /// </summary>
    /// <param></param>
    public void ShowSpecDrivenRoutingWizard()
    {
        for (int i = 0; i < m_arrChildUserControl.Count; i++)
        {
            if (m_arrChildUserControl[i].ToString().Contains("SpecWizardSteps"))
            {
                break;
            }

        }

    }

    /// <summary>
    /// Change the Tab Content based upon tab selection
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <remarks> </remarks>
    private void TabControl_SelectionChanged(System.Object sender, System.Windows.Controls.SelectionChangedEventArgs e)
    {
        //Sanity check, called ShowAdministrationUI() from PipingLibWizStepModel once the DataBase has been copied in localcache
        if (e.OriginalSource.GetType().FullName.Equals("System.Windows.Controls.TabControl") == false)
            return;
        // Only the tab control's own selection gets past the check above. SelectionChanged is a
        // bubbling routed event, so selectors inside the tab pages also raise it here. Because the
        // check compares the exact full type name, subclasses of TabControl are dropped as well.
        TabControl tab = (TabControl)sender;
        if (tab != null)
        {
            TabItem item = (TabItem)tab.SelectedItem;
            if (item == null) return;
            // The tab's Tag is converted to an e_LibraryManagerType value, and that value decides
            // both which content is placed and which help applies on F1.
            int tagValue = Convert.ToInt32(item.Tag);

            //Check if the Work-In-Progress is saved for Route Option
            if (lastSelectedTxtBlock != null)
            {
                // Runs before the new tab's content is placed, so when leaving Route Option the
                // changed settings are compared while its control is still current.
                if (!(lastSelectedTxtBlock.Name.Equals("")))
                {
                    lastSelectedTxtBlock.FontWeight = System.Windows.FontWeights.Normal;

                    if (lastSelectedTxtBlock.Equals(txt_RouteOption))
                    {
                        //Check if the data has been changed on leaving the tab
                        if (IsRoutingFileLocationSettingChanged())
                        {
                            //Prompt Dialog to save the data when leaving the tab , if user wants to save it
                            String text = RTCSResource.LoadResource("RTOP_RTFILE_SETTINGS_CHANGED");
                            String caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            // Yes saves the settings. No leaves them unsaved, and the next entry
                            // to the tab takes a fresh snapshot.
                            if (MessageBoxResult.Yes == MessageBox.Show(text, caption, MessageBoxButton.YesNo, MessageBoxImage.Warning))
                            {
                                SaveRoutingFileLocationsSettingsData();

                            }
                            //else record will be updated from DB

                            //nb:This is an extreme condition, user had not clicked on save or reset button
                        }


                    }

                }

            }//lastSelectedTxtBlock != null

            // In each case the new tab's label is made bold and remembered, the SolidWorks event
            // handler's wizard model is set or cleared, and the tab's content is placed.
            switch (tagValue)
            {

                // This is the only case that hands the route component wizard model to the
                // SolidWorks event handler, through ShowRTComponentWizard. Every other case clears
                // it.
                case (int)e_LibraryManagerType.e_tabRTComponent:
                    txt_CompWizard.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_CompWizard;
                    ShowRTComponentWizard();
                    break;

                case (int)e_LibraryManagerType.e_tabCableWireLibWizard:
                    txt_CableWireWizard.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_CableWireWizard;
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowCableWizardUI();
                    break;

                case (int)e_LibraryManagerType.e_tabComponentLibWizard:
                    txt_CompLibWizard.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_CompLibWizard;
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowComponentLibWizardUI();
                    break;

                case (int)e_LibraryManagerType.e_tabTagSkemeMgr:
                    txt_TagManager.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_TagManager;
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowTagSchemaMgrUI();
                    break;

                // The order matters: the route option UI is shown first and then the snapshot is
                // taken. The check made on leaving the tab therefore compares against the values
                // shown on entry.
                case (int)e_LibraryManagerType.e_tabRouteOption:
                    txt_RouteOption.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_RouteOption;
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowRouteOptionUI();
                    GetCurrentRouteOptionsData();
                    break;

                case (int)e_LibraryManagerType.e_tabAdminTool:
                    txt_AdminTool.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_AdminTool;
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowAdministrationUI();
                    break;

                case (int)e_LibraryManagerType.e_tabCoveringLibWizard:
                    txt_CovLibWizard.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_CovLibWizard;
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowCoveringLibWizardUI();
                    break;


                case (int)e_LibraryManagerType.e_tabPipingLibWizard:
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowPipingLibWizardUI();
                    break;
                case (int)e_LibraryManagerType.e_tabSpecDrivenRoutingWizard:
                    //Create instance of ComponentWizard StepModel to listen to Sw events
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowSpecDrivenRoutingWizard();
                    break;
                case (int)e_LibraryManagerType.e_tabRouteSpec:
                    txt_RouteSpecWizard.FontWeight = System.Windows.FontWeights.Bold;
                    lastSelectedTxtBlock = txt_RouteSpecWizard;
                    SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel = null;
                    ShowRouteSpecUI();
                    break;
            }
        }
    }


    /// <summary>
    /// Set the current tab content based upon the tab selection from User Interface
    /// </summary>
    /// <param name="iTabObjType"></param>
    /// <returns></returns>
    /// <remarks> </remarks>
    public int ShowTabContentByType(object iTabObjType)
    {
        // Only changes the selected tab, and TabControl_SelectionChanged then places the content.
        // Layout, piping manager, piping library, spec driven and unknown values leave the
        // selection unchanged. Selecting the tab that is already selected raises no
        // SelectionChanged.
        switch (Convert.ToInt32(iTabObjType))
        {
            case (int)e_LibraryManagerType.e_tabRTComponent:
                tabControl.SelectedItem = tabComponentWizard;
                break;
            case (int)e_LibraryManagerType.e_tabCableWireLibWizard:
                tabControl.SelectedItem = tabCableWizard;
                break;
            case (int)e_LibraryManagerType.e_tabComponentLibWizard:
                tabControl.SelectedItem = tabComponentLibWizard;
                break;
            case (int)e_LibraryManagerType.e_tabTagSkemeMgr:
                tabControl.SelectedItem = tabTagSkemeMgr;
                break;
            case (int)e_LibraryManagerType.e_tabRouteOption:
                tabControl.SelectedItem = tabRouteOption;
                break;
            case (int)e_LibraryManagerType.e_tabAdminTool:
                tabControl.SelectedItem = tabAdminTool;
                break;
            case (int)e_LibraryManagerType.e_tabCoveringLibWizard:
                tabControl.SelectedItem = tabCoveringLibWizard;
                break;
            case (int)e_LibraryManagerType.e_tabRouteSpec:
                tabControl.SelectedItem = RouteSpecTab;
                break;




            case (int)e_LibraryManagerType.e_tabLayOutSymbManager:
                break;
            case (int)e_LibraryManagerType.e_tabPipingMgr:

                break;

            case (int)e_LibraryManagerType.e_tabPipingLibWizard:
                break;
            case (int)e_LibraryManagerType.e_tabSpecDrivenRoutingWizard:
                break;

        }

        // Always returns 0.
        return 0;
    }

    /// <summary>
    /// Handle the F1 keyboard  event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
    {
        // F1 opens help for the selected tab. The step wizards delegate to their own model's
        // ShowHelp, and the other tabs open help by tab type.
        if ((e.Key == System.Windows.Input.Key.F1))
        {
            TabItem item = (TabItem)tabControl.SelectedItem;
            if (item == null) return;
            int tagValue = Convert.ToInt32(item.Tag);

            // To call for specific help file according to selected tab and the window type
            switch (tagValue)
            {
                case (int)e_LibraryManagerType.e_tabLayOutSymbManager:
                    break;
                case (int)e_LibraryManagerType.e_tabPipingMgr:
                    break;
                case (int)e_LibraryManagerType.e_tabPipingLibWizard:
                    break;
                case (int)e_LibraryManagerType.e_tabSpecDrivenRoutingWizard:
                    break;
                // The wizard is found by the same substring used at creation and reset, and its
                // DataContext is cast to the matching model type.
                case (int)e_LibraryManagerType.e_tabRTComponent:
                    for (int i = 0; i < m_arrChildUserControl.Count; i++)
                    {
                        if (m_arrChildUserControl[i].ToString().Contains("ComponentWizardStep"))
                        {
                            ((ComponentWizardStepModel)m_arrChildUserControl[i].DataContext).ShowHelp();
                            break;
                        }
                    }
                    break;
                case (int)e_LibraryManagerType.e_tabCableWireLibWizard:
                    for (int i = 0; i < m_arrChildUserControl.Count; i++)
                    {
                        if (m_arrChildUserControl[i].ToString().Contains("CableWizardStep"))
                        {
                            ((CableWizardStepModel)m_arrChildUserControl[i].DataContext).ShowHelp();
                            break;
                        }
                    }
                    break;
                case (int)e_LibraryManagerType.e_tabComponentLibWizard:
                    for (int i = 0; i < m_arrChildUserControl.Count; i++)
                    {
                        if (m_arrChildUserControl[i].ToString().Contains("CompLibWizardStep"))
                        {
                            ((ComponentWizardModel)m_arrChildUserControl[i].DataContext).ShowHelp();
                            break;
                        }
                    }
                    break;
                case (int)e_LibraryManagerType.e_tabTagSkemeMgr:
                    {
                        // The tag schema, route option, admin and welcome tabs do not go through a
                        // child; help is launched for their tab type.
                        LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabTagSkemeMgr);
                        break;
                    }
                case (int)e_LibraryManagerType.e_tabRouteOption:
                    LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabRouteOption);
                    break;
                case (int)e_LibraryManagerType.e_tabAdminTool:
                    LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool);
                    break;
                case (int)e_LibraryManagerType.e_tabCoveringLibWizard:
                    for (int i = 0; i < m_arrChildUserControl.Count; i++)
                    {
                        if (m_arrChildUserControl[i].ToString().Contains("CoveringsWizardStep"))
                        {
                            ((CoveringWizardStepModel)m_arrChildUserControl[i].DataContext).ShowHelp();
                            break;
                        }
                    }
                    break;
                case (int)e_LibraryManagerType.e_tabWelcomePage:
                    LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabWelcomePage);
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// Window Closing event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    private void Window_Closing(object sender, CancelEventArgs e)
    {
        try
        {
            // The size is saved under the same minimum rule used when restoring it in the
            // constructor.
            double dHeight = Height;
            double dWidth = Width;
            SWApiUtility.SetWaitCursor();
            if (dHeight >= MinHeight && Width >= MinWidth)
                FileApiUtility.SetRLMHeightAndWidth(dHeight, dWidth);

            //Need to Unprotect the current Excel Window
            if ((DesignTableCheckModel.designTable != null) && DesignTableCheckModel.designTable.IsActive())
            {
                Microsoft.Office.Interop.Excel.Worksheet worksheet = DesignTableCheckModel.designTable.Worksheet as Microsoft.Office.Interop.Excel.Worksheet;
                if (worksheet != null)
                {
                    // Protection is removed only when the sheet is protected now but was not
                    // protected before, recorded in isDTAlreadyProtected. The design table is then
                    // updated from Excel with all options.
                    if (DesignTableCheckModel.isDTAlreadyProtected == false && worksheet.ProtectContents)
                    {
                        worksheet.Unprotect(System.Type.Missing);
                    }

                    DesignTableCheckModel.designTable.UpdateTable((int)swDesignTableUpdateOptions_e.swUpdateDesignTableAll, true);
                    if (DesignTableCheckModel.m_excelAppProcessId != -1)
                    {
                        // The Excel process is ended by its stored id unless the id is -1.
                        // GetProcessById throws when no process has that id, and the catch below
                        // only restores the cursor.
                        Process ExcelProc = Process.GetProcessById(DesignTableCheckModel.m_excelAppProcessId);
                        if (ExcelProc != null)
                        {
                            ExcelProc.Kill();
                        }
                    }
                    // Cleared so that no later code treats this design table as still open.
                    DesignTableCheckModel.designTable = null;
                }
            }
            SWApiUtility.SetNormalCursor();
        }
        catch
        {
            // Any failure only restores the cursor. e.Cancel is never set, so the window closes in
            // every case.
            SWApiUtility.SetNormalCursor();
        }
    }
    /// <summary>
    /// Window Activated event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_Activated(object sender, EventArgs e)
    {
        // This functionality doesn't need to be execute, if the 'sw window' is windowed, and the app is not
        // even visible...
        if (!SWApiUtility.IsSwWindowVisible()) return;
        // The active-document-change message is shown only when the SolidWorks window is visible
        // and the route component tab currently holds the wizard model.
        if (SldWorksEventHandling.CreateSldEventHandleInstance().compWizardStepModel != null)
        {
            SldWorksEventHandling.CreateSldEventHandleInstance().ShowActiveDocChangeMsg();
        }
    }

    /// <summary>
    /// To handle the key down event on KeyDown event defined in XAML file
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        // Preview key events tunnel, so the window sees each key before the focused element. Key
        // down is forwarded to the tag schema manager, the admin tool or the route spec UI when
        // its tab is selected.
        TabItem item = (TabItem)tabControl.SelectedItem;
        if (item == null) return;
        int tagValue = Convert.ToInt32(item.Tag);
        switch (tagValue)
        {
            case (int)e_LibraryManagerType.e_tabTagSkemeMgr:
                for (int i = 0; i < m_arrChildUserControl.Count; i++)
                {
                    if (m_arrChildUserControl[i].ToString().Contains("CTagSchemaManager"))
                    {
                        ((CTagSchemaManager)m_arrChildUserControl[i]).MainWindowPreviewKeyDown(sender, e);
                        break;
                    }
                }
                break;
            case (int)e_LibraryManagerType.e_tabAdminTool:
                for (int i = 0; i < m_arrChildUserControl.Count; i++)
                {
                    if (m_arrChildUserControl[i].ToString().Contains("ManageLibraryDB"))
                    {
                        ((ManageLibraryDB)m_arrChildUserControl[i]).MainWindowPreviewKeyDown(sender, e);
                        break;
                    }
                }
                break;
            case (int)e_LibraryManagerType.e_tabRouteSpec:
                for (int i = 0; i < m_arrChildUserControl.Count; i++)
                {
                    if (m_arrChildUserControl[i].ToString().Contains("RouteSpecBaseUI"))
                    {
                        ((RouteSpecBaseUI)m_arrChildUserControl[i]).MainWindowPreviewKeyDown(sender, e);
                        break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// To handle the key down event on KeyUp event defined in XAML file
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_PreviewKeyUp(object sender, KeyEventArgs e)
    {
        // Key up is forwarded only for the tag schema manager and admin tool tabs. The route spec
        // UI receives key down only.
        TabItem item = (TabItem)tabControl.SelectedItem;
        if (item == null) return;
        int tagValue = Convert.ToInt32(item.Tag);
        switch (tagValue)
        {
            case (int)e_LibraryManagerType.e_tabTagSkemeMgr:
                for (int i = 0; i < m_arrChildUserControl.Count; i++)
                {
                    if (m_arrChildUserControl[i].ToString().Contains("CTagSchemaManager"))
                    {
                        ((CTagSchemaManager)m_arrChildUserControl[i]).MainWindowPreviewKeyUp(sender, e);
                        break;
                    }
                }
                break;
            case (int)e_LibraryManagerType.e_tabAdminTool:
                for (int i = 0; i < m_arrChildUserControl.Count; i++)
                {
                    if (m_arrChildUserControl[i].ToString().Contains("ManageLibraryDB"))
                    {
                        ((ManageLibraryDB)m_arrChildUserControl[i]).MainWindowPreviewKeyUp(sender, e);
                        break;
                    }
                }
                break;

        }
    }
    private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        // Stores the new size for the static getters, which other code can read without a window
        // reference.
        mwCurrentHeight = e.NewSize.Height;
        mwCurrentWidth = e.NewSize.Width;
    }

    //To take care of the window resize
    public static double GetCurrentHeight()
    {
        // Returns the height from the last SizeChanged event, or 0 before the first one.
        return mwCurrentHeight;

    }
    //To take care of the window resize
    public static double GetCurrentWidth()
    {
        // Returns the width from the last SizeChanged event, or 0 before the first one.
        return mwCurrentWidth;
    }
    public static Window GetRLMMainWindow()
    {
        // Returns the MainWindow most recently constructed, or null before any has been created.
        return mainWinRLM;
    }

}
}
