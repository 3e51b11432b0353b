/*
 * View model for the wizard page that lists mate references and lets the user add, edit or delete
 * them. When the page becomes current, CheckMateReference asks
 * ComponentWizardProxy.CheckMateRefNew to rebuild the list, and bInitial keeps that from repeating
 * until the page is left. Host notifications (command close, feature tree rebuild, item delete)
 * may arrive off the UI thread, so they are posted to the SynchronizationContext captured in the
 * constructor. A partially finished command sets m_bNeedRecheck, and the next tree rebuild
 * consumes it. isCommandInvokedFromRLM records that the main window was shrunk for a command, so
 * that the finished close can restore it.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.ComponentModel;
using System.Windows.Input;
using Panel = System.Windows.Controls.Panel;
using System.Windows;
using Application = System.Windows.Application;
using MessageBox = System.Windows.MessageBox;
using MelmeTia.RTComponentWizard.Steps;
using System.Threading;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    /// <summary>
    /// Page model whose add, edit and delete overrides run proxy commands, and whose notify
    /// overrides queue UI work and always return 0.
    /// </summary>
    public class Step05MateReferenceModel : WizardPageStepModelBase
    {
        /// <summary>
        /// Close reason that, in OnCommandCloseNotify, restores the main window when a command from
        /// this page shrank it.
        /// </summary>
        private const int CommandCloseReasonFinished = -1;

        /// <summary>
        /// Close reason that only sets m_bNeedRecheck; the recheck happens on the next feature tree
        /// rebuild.
        /// </summary>
        private const int CommandCloseReasonPartiallyFinished = -2;

        /// <summary>
        /// Set on the UI thread by a partially finished close, then read and cleared in
        /// ReckMateRefThreading on m_RecheckThread.
        /// </summary>
        private bool m_bNeedRecheck;

        /// <summary>
        /// True until CheckMateReference runs while this page is current; set back to true whenever
        /// a property change arrives while the page is not current.
        /// </summary>
        private bool bInitial = true;

        private bool m_ElectricalAddinPresent;

        /// <summary>
        /// A new thread is created on each feature tree rebuild, and only the latest is kept here.
        /// </summary>
        private Thread m_RecheckThread;

        /// <summary>
        /// If the constructor runs on a thread with no context, this is null, so each Post call
        /// throws and the surrounding catch drops the notification.
        /// </summary>
        private System.Threading.SynchronizationContext m_uiSyncContext;

        /// <summary>
        /// Set by OnRequestSmallMainWnd and cleared only when a command closes with
        /// CommandCloseReasonFinished.
        /// </summary>
        private bool isCommandInvokedFromRLM;

        /// <summary>
        /// Visibility strings for the view; the getters below overwrite these fields on every read.
        /// </summary>
        private string m_OtherRoutingMateRef = "Visible";

        private string m_ElectricalRoutingMateRef = "Hidden";

        private string m_HasElecLicense = "Hidden";

        #region Constructor

        public Step05MateReferenceModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
            // Must run on the UI thread, because every later Post targets this context.
            this.m_uiSyncContext = System.Threading.SynchronizationContext.Current;
            // For when the addin is loaded all the commands should appear.
            this.m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
        }

        #endregion

        #region Public properties
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_MateReference_DisplayName");
            }
        }

        /// <summary>
        /// Joins display names with "&gt;": for example "A" and "B" give "A&gt;B", and
        /// "A&gt;B&gt;C" when SubComponentType is set. The test uses SubComponentType, but the
        /// appended text is DisplaySubCompType.
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string temp;
                temp = temp = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType;
                if (this.ComponentWizard.SubComponentType != null)
                {
                    temp = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType + ">" + this.ComponentWizard.DisplaySubCompType;
                }
                return temp;
            }
        }       

        /// <summary>
        /// Finds the XML node for the route, component and sub component, then prefixes its
        /// Name_MateRef attribute with the local resource folder. It returns "" when no node
        /// matches. A matching node must carry Name_MateRef, or reading .Value throws.
        /// </summary>
        public string PictureSource
        {
            get
            {
                string picSource = "";
                String routeType = this.ComponentWizard.RouteType;
                string mainCompType = this.ComponentWizard.ComponentType;
                string subCompType = this.ComponentWizard.SubComponentType;

                string xmlPath = ComponentWizardProxy.GetWizardXmlImagePath(routeType, mainCompType, subCompType);

                System.Xml.XmlNode rootNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xmlPath);

                if (rootNode != null)
                {
                    string strImageName = rootNode.Attributes.GetNamedItem("Name_MateRef").Value;
                    picSource = ComponentWizardProxy.GetLocalResourceFolderPath(routeType, mainCompType) + strImageName;
                }

                return picSource;
            }
        }

        /// <summary>
        /// This is used in electrical case to display the light bulb image
        /// </summary>
        public string OtherPicSource
        {
            // Same lookup as PictureSource, but it uses Name_MateRef2 and returns "" when either
            // the node or that attribute is missing.
            get
            {
                string picSource = "";
                String routeType = this.ComponentWizard.RouteType;
                string mainCompType = this.ComponentWizard.ComponentType;
                string subCompType = this.ComponentWizard.SubComponentType;

                string xmlPath = ComponentWizardProxy.GetWizardXmlImagePath(routeType, mainCompType, subCompType);

                System.Xml.XmlNode rootNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xmlPath);

                if (rootNode != null)
                {
                    if (rootNode.Attributes.GetNamedItem("Name_MateRef2") != null)
                    {
                        string strImageName = rootNode.Attributes.GetNamedItem("Name_MateRef2").Value;
                        picSource = ComponentWizardProxy.GetLocalResourceFolderPath(routeType, mainCompType) + strImageName;
                    }
                }

                return picSource;
            }
        }

        /// <summary>
        /// Always returns "Visible", whatever the route type.
        /// </summary>
        public string ElectricalRoutingMateRef
        {
            get
            {
                String routeType = this.ComponentWizard.RouteType;

                // For when the addin is loaded all the commands should appear.
                m_ElectricalRoutingMateRef = "Visible";
                return m_ElectricalRoutingMateRef;
            }
        }

        /// <summary>
        /// Always returns "Hidden".
        /// </summary>
        public string OtherRoutingMateRef
        {
            get
            {
                m_OtherRoutingMateRef = "Hidden";
                return m_OtherRoutingMateRef;
            }
        }

        /// <summary>
        /// To show Has Electrical License message
        /// </summary>
        public string ElectricalAddInPresent
        {
            // Checks the license again on every read and refreshes the cached flag, so the view's
            // visibility follows the current license state.
            get
            {
                m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
                if (m_ElectricalAddinPresent)
                {
                    m_HasElecLicense = "Visible";
                }
                else
                {
                    m_HasElecLicense = "Hidden";
                }

                return m_HasElecLicense;
            }
        }

        private string m_MaterefType;

        /// <summary>
        /// Picks one of two resource keys from a fresh license check; without the license the text
        /// equals DisplayName.
        /// </summary>
        public string MaterefType
        {
            get
            {
                m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
                if (m_ElectricalAddinPresent)
                {
                    m_MaterefType = RTCSResource.LoadResource("RTCW_MateReferenceType_DisplayName");
                }
                else
                {
                    m_MaterefType = RTCSResource.LoadResource("RTCW_MateReference_DisplayName");
                }

                return m_MaterefType;
            }
        }

        CommonCommand m_DefineFaceCmd;

        /// <summary>
        /// Created once on first read; later reads return the same cached command.
        /// </summary>
        public ICommand DefineFaceCmd
        {
            get
            {
                if (m_DefineFaceCmd == null)
                {
                    m_DefineFaceCmd = new CommonCommand(ComponentWizardProxy.DefineFaces);
                }
                return m_DefineFaceCmd;
            }
        }
        #endregion
        /// <summary>
        /// Clears bInitial before raising ShowRouteType. This class handles its own PropertyChanged
        /// in OnCurrentPagePropertyChanged, so that handler now sees bInitial false and does not
        /// run the check a second time.
        /// </summary>
        private void CheckMateReference()
        {
            this.m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
            ComponentWizardProxy.CheckMateRefNew(this, m_ElectricalAddinPresent);
            this.bInitial = false;
            this.OnPropertyChanged("ShowRouteType");
        }

        /// <summary>
        /// Does nothing while another command's property manager is active. On success it shrinks
        /// the main window and, through OnRequestSmallMainWnd, marks the command as started here.
        /// strMateName must be non-null, because ToString is called on it.
        /// </summary>
        public override void EditMateReference(object strMateName)
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
                return;

            if (ComponentWizardProxy.EditMateReference(strMateName.ToString()))
            {
                OnRequestSmallMainWnd();
            }
        }

        /// <summary>
        /// Same guard and window handling as EditMateReference, plus a call to
        /// SWApiUtility.MaxAndMinSwWindow(true).
        /// </summary>
        public override void AddMateReference()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
                return;

            if (ComponentWizardProxy.AddMateReference())
            {
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
        }

        
        /// <summary>
        /// Asks for confirmation unless the DoNotShowAgain status for DisplayName is set; any
        /// answer other than "Yes" returns without deleting. A wait cursor brackets the proxy
        /// delete in both paths.
        /// </summary>
        public override void DeleteMateReference(object strMateName)
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
                return;

            String Routetype = this.ComponentWizard.RouteType;
            string strConfirm = RTCSResource.LoadResource("RTCW_DelFeat_ConfirmMsg");
            DoNotShowAgain DoNotShowAgain = new DoNotShowAgain();
            if (DoNotShowAgain.GetDoNotShowAgainCheckStatus(DisplayName) == false)
            {
                if (DoNotShowAgain.Show(strConfirm, DisplayName, true, true) == "Yes")
                {
                    SWApiUtility.SetWaitCursor();
                    ComponentWizardProxy.DeleteMateReference(strMateName.ToString());
                    SWApiUtility.SetNormalCursor();
                }
                else
                {
                    return;
                }
            }
            else
            {
                SWApiUtility.SetWaitCursor();
                ComponentWizardProxy.DeleteMateReference(strMateName.ToString());
                SWApiUtility.SetNormalCursor();
            }
        }

        /// <summary>
        /// Returns 1 to block the page and 0 to allow it. The checks run in order: component type
        /// chosen and checked, IsSldWorksOpen result (-1 and 0 each show a message, other values
        /// continue), window visible, build valid, component type, then add-in. Each of the first
        /// four failures shows a message.
        /// </summary>
        public override int OnBeforShowPage()
        {
            // check symbol component type
            if (this.ComponentWizard.ComponentType == null || (this.ComponentWizard.IsCompTypeChecked != true))
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return 1;
            }

            int nSldWorksOpen = SWApiUtility.IsSldWorksOpen();
            if (nSldWorksOpen == -1)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            else if (nSldWorksOpen == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            if (!SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            // bug 588833 for including false for electrical,tubing and piping in this.ComponentWizard.
            //For checking the addin if loaded and then checking compType.
            m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();

            // Check the component type
            String strAssConnector = RTCSResource.CMM_String_AssemblyConnector;
            String strAssFitting = RTCSResource.CMM_String_AssemblyFitting;
            String strMisc = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            String strClip = RTCSResource.LoadResource("CMM_String_Clip");
            // Returns 1 with no message only when the type is none of assembly fitting, assembly
            // connector or clip, the sub type is not clip, the route is not miscellaneous, and no
            // part is open. Those listed types may proceed without an open part.
            if (string.Compare(this.ComponentWizard.DisplayCompType, strAssFitting) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayCompType, strAssConnector) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayCompType, strClip) != 0 &&
                    string.Compare(this.ComponentWizard.DisplaySubCompType, strClip) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayRouteType, strMisc) != 0 &&
                    !SWApiUtility.IsPartOpen())
            {
                return 1;
            }
            // Without the routing add-in, the page is allowed only when the electrical add-in is
            // loaded and the route type equals "ElectricalRouting", ignoring case.
            if (!SldWorksEventHandling.isRtAddinLoaded)
            {
                if (!(SWApiUtility.IsElectricalAddinLoaded() && this.ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase)))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Runs on every property change, including the ones this class raises itself. It checks
        /// mate references only on the first change seen while the page is current. The wait cursor
        /// set here is not reset in this handler.
        /// </summary>
        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsCurrentPage)
            {
                if (bInitial)
                {
                    SWApiUtility.SetWaitCursor();
                    CheckMateReference();
                }
            }
            else
            {
                bInitial = true;
            }
        }

        /// <summary>
        /// obj must be a c_CommandCloseNotify, or the cast throws. Reasons other than -1 and -2 are
        /// ignored.
        /// </summary>
        public void OnCommandCloseNotify(object obj)
        {
            c_CommandCloseNotify d = (c_CommandCloseNotify)obj;
            if (d.Reason == CommandCloseReasonFinished)
            {
                if (isCommandInvokedFromRLM)
                {
                    OnRequestShowMainWnd();
                    isCommandInvokedFromRLM = false;
                }
            }
            else if (d.Reason == CommandCloseReasonPartiallyFinished)
            {
                m_bNeedRecheck = true;
            }
        }

        /// <summary>
        /// Rechecks and then re-lays out the grid. OwnUserControl, when set, must be a
        /// Step05MateReference.
        /// </summary>
        public void OnRcheckMateRef()
        {
            SWApiUtility.SetWaitCursor();
            CheckMateReference();
            if (this.OwnUserControl != null)
            {
                ((Step05MateReference)OwnUserControl).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Runs on m_RecheckThread. It posts the recheck to the UI context and then clears the
        /// flag, so one partial close causes at most one recheck.
        /// </summary>
        public void ReckMateRefThreading()
        {
            if (m_bNeedRecheck)
            {
                try
                {
                    SendOrPostCallback callback = delegate
                    {
                        OnRcheckMateRef();
                    };
                    m_uiSyncContext.Post(callback, null);
                }
                catch (Exception)
                { }

                m_bNeedRecheck = false;
            }
        }

        /// <summary>
        /// Reached on the UI thread through the post in FeatureManagerTreeRebuildNotify. The
        /// background thread only decides whether to post a recheck back, and the main window is
        /// restored without waiting for it.
        /// </summary>
        public void OnFeatureManagerTreeRebuild()
        {
            m_RecheckThread = new Thread(ReckMateRefThreading);
            m_RecheckThread.Start();
            OnRequestShowMainWnd();
        }

        /// <summary>
        /// The posted c_AddItemNotify is ignored; every delete triggers a full recheck and grid
        /// layout.
        /// </summary>
        public void OnDeleteItemNotify(object obj)
        {
            SWApiUtility.SetWaitCursor();
            CheckMateReference();
            if (this.OwnUserControl != null)
            {
                ((Step05MateReference)OwnUserControl).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// The window decision is posted to the UI thread, while the license comparison runs on the
        /// calling thread. If the license state differs from the value cached at the last check, or
        /// the routing add-in is not loaded, the wizard returns to its first page.
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                SendOrPostCallback callback = delegate(object state)
                {
                    OnCommandCloseNotify(state);
                };
                m_uiSyncContext.Post(callback, new c_CommandCloseNotify(Command, reason));
                bool hasElec = SWApiUtility.HasElectricalLicense();
                if ((m_ElectricalAddinPresent != hasElec) || !SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (Exception)
            { }

            return 0;
        }

        /// <summary>
        /// Only posts OnFeatureManagerTreeRebuild to the UI context; any exception is swallowed and
        /// 0 is still returned.
        /// </summary>
        public override int FeatureManagerTreeRebuildNotify()
        {
            try
            {
                SendOrPostCallback callback = delegate(object state)
                {
                    OnFeatureManagerTreeRebuild();
                };
                m_uiSyncContext.Post(callback, null);
            }
            catch (Exception)
            { }

            return 0;
        }

        /// <summary>
        /// Posts the entity type and item name to OnDeleteItemNotify, which does not read them.
        /// </summary>
        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            try
            {
                SendOrPostCallback callback = delegate(object state)
                {
                    OnDeleteItemNotify(state);
                };
                m_uiSyncContext.Post(callback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (Exception)
            { }

            return 0;
        }

        public event EventHandler RequestShowMainWnd;
        public event EventHandler RequestSmallMainWnd;
        public event EventHandler RequestLayOutGrid;
        /// <summary>
        /// The handler is copied to a local first, so an unsubscribe between the null test and the
        /// call cannot cause a null call.
        /// </summary>
        public void OnRequestLayOutGrid()
        {
            EventHandler handler = RequestLayOutGrid;
            if (handler != null)
                handler(this, new EventArgs());
        }

        public void OnRequestSmallMainWnd()
        {
            EventHandler handler = RequestSmallMainWnd;
            if (handler != null)
                handler(this, new EventArgs());
            // Set after the handlers run, so that the next finished close restores the main
            // window.
            isCommandInvokedFromRLM = true;
        }

        public void OnRequestShowMainWnd()
        {
            EventHandler handler = RequestShowMainWnd;
            if (handler != null)
                handler(this, new EventArgs());

            // network routing RLM has nothing while other routing is ok
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// This page never blocks the wizard's validation.
        /// </summary>
        internal override bool IsValid()
        {
            return true;
        }
    }
}
