/*
 * Drives the wizard page for component attributes. The first time the page becomes current after
 * another page, it builds the Isogen skey list from two XML documents and the configuration list
 * from the active SolidWorks document, and sets the visibility strings that the bound view reads
 * by property name. OnBeforShowPage runs a chain of environment checks, and any of them can cancel
 * the page. IsValid requires a design table when more than one configuration exists. Command-close
 * callbacks are posted to the synchronization context captured in the constructor. After
 * CreateDesignTable has minimized the main window, a command close with reason -1 restores it
 * once.
 */
using System.Collections.Generic;
using System.Windows;
using System.Xml;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using SolidWorks.Interop.sldworks;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    internal class StepCompAttributesModel : WizardPageStepModelBase
    {
        /// <summary>
        /// True means InitPage runs the next time a property change arrives while this is the
        /// current page; it is cleared before InitPage and set again when a change arrives while
        /// another page is current.
        /// </summary>
        private bool m_IsBeenInitFinsh = true;
        private string m_IsShowIsogen;
        private string m_IsShowSubType;

        public StepCompAttributesModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            PropertyChanged += OnCurrentPagePropertyChanged;
            // Captured here so that CommandCloseNotify can marshal work back to this thread, so
            // the model must be constructed on the UI thread.
            m_uiSyncContext = SynchronizationContext.Current;
        }

        private ReadOnlyCollection<string> m_arrKeyList;
        private List<string> m_ConfigList;
        private string m_ComponentType;
        private string m_SubComponentType;
        private string m_strSkeyValue;
        private MelmeTia.RTComponentWizard.Steps.StepCompAttributes m_StepCompAttribute;

        #region PublicProperty

        public MelmeTia.RTComponentWizard.Steps.StepCompAttributes StepCompAttribute
        {
            get { return m_StepCompAttribute; }
            set { m_StepCompAttribute = value; }
        }
        /// <summary>
        /// Builds the breadcrumb from the wizard's display names, for example "A&gt;B" without a
        /// sub type or "A&gt;B&gt;C" with one; the sub type is appended only when the wizard's
        /// SubComponentType is non-null.
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string retCompAttri = this.ComponentWizard.DisplayRouteType + ">"
                    + this.ComponentWizard.DisplayCompType;
                if (this.ComponentWizard.SubComponentType != null)
                {
                    retCompAttri = this.ComponentWizard.DisplayRouteType + ">"
                           + this.ComponentWizard.DisplayCompType + ">"
                           + this.ComponentWizard.DisplaySubCompType;
                }
                return retCompAttri;
            }
        }
        /// <summary>
        /// Holds a Visibility name, "Visible" or "Hidden", that shows the extra skey text field
        /// only when the selected skey contains "*".
        /// </summary>
        public string visibleRemainSkey { get; set; } = "Hidden";
        /// <summary>
        /// The display name
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.RTCSResource.LoadResource("RTCW_Component_DisplayName");
            }
        }

        public string ComponentType
        {
            get
            {

                return m_ComponentType;

            }
            set { m_ComponentType = value; }
        }

        public string SubComponentType
        {
            get
            {

                return m_SubComponentType;
            }
            set { m_SubComponentType = value; }
        }
        public string IsShowSubType
        {
            get
            {
                return m_IsShowSubType;
            }
            set { m_IsShowSubType = value; }
        }

        internal override bool IsValid()
        {
            return CheckMultiDesignTable();
        }

        public ReadOnlyCollection<string> IsoSkeyList
        {
            get
            {
                return m_arrKeyList;
            }
            set
            {
                m_arrKeyList = value;
            }
        }

        public string IsoKetyValue
        {
            get
            {
                return m_strSkeyValue;
            }
            set
            {
                m_strSkeyValue = value;
                // A null or empty selection is kept locally but not forwarded, so the wizard keeps
                // its previous value until OnBeforeHiddenPage copies the local value over.
                if (m_strSkeyValue != null && !m_strSkeyValue.Equals(""))
                {
                    this.ComponentWizard.IsoKeyValue = value;
                }
                if (m_strSkeyValue != null && m_strSkeyValue.Contains("*"))
                {
                    visibleRemainSkey = "Visible";
                }
                else
                {
                    visibleRemainSkey = "Hidden";
                }
                // Raised on every set, because visibility may change even when the value itself is
                // not forwarded.
                OnPropertyChanged("visibleRemainSkey");
            }
        }

        public string txtRemainSkeyValue
        {
            // Stored on the wizard rather than here, so the text survives InitPage rebuilding this
            // page.
            get => this.ComponentWizard.txtRemainSkeyValue;
            set => this.ComponentWizard.txtRemainSkeyValue = value;
        }

        public string IsShowIsogen
        {
            get
            {
                return m_IsShowIsogen;
            }
            set { m_IsShowIsogen = value; }
        }

        public List<string> ConfigList
        {
            get
            {
                return m_ConfigList;
            }
            set { m_ConfigList = value; }
        }

        public List<string> arrLockedPropertyName
        {
            get
            {
                return this.ComponentWizard.arrLockedPropertyName;
            }
        }

        /// <summary>
        /// 判断多表.
        /// </summary>
        /// <returns></returns>
        public bool CheckMultiDesignTable()
        {
            bool hasTable = true;
            // With zero or one configuration, no design table is needed and the page is always
            // valid.
            if (m_ConfigList.Count <= 1)
            {
                return true;
            }
            // Without a SolidWorks application object the check fails and the page stays invalid.
            if (null == Utility.SWApiUtility.GetSWAppObject())
            {
                return false;
            }
            ModelDoc2 partDoc = ((ISldWorks)Utility.SWApiUtility.GetSWAppObject()).IActiveDoc2;
            // A missing active document or an existing design table passes; only a document
            // without a table prompts the user.
            if (null != partDoc
                && !partDoc.Extension.HasDesignTable())
            {
                string strMesssage = Resources.RTCSResource.LoadResource("RTCW_CompAttri_CheckDesignTable");
                string strCaption = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBoxResult retVal = MessageBox.Show(strMesssage, strCaption, MessageBoxButton.YesNo,
                    MessageBoxImage.Exclamation);
                // Answering No accepts the page as it is; answering Yes starts table creation
                // through the view and reports invalid so the wizard stays on this page.
                if (MessageBoxResult.Yes == retVal)
                {
                    // Relies on StepCompAttribute having been assigned by the view beforehand.
                    m_StepCompAttribute.CreateTable_Click(null, null);
                    hasTable = false;
                }
            }
            return hasTable;

        }

        //判断多表处理结束

        public int OnCloseDesignTableNotify(object designTable)
        {
            return 0;
        }



        /// <summary>
        /// Design-table-close and item-delete notifications are acknowledged with 0 and take no
        /// action.
        /// </summary>
        public override int CloseDesignTableNotify(object designTable)
        {
            return 0;
        }
        private System.Threading.SynchronizationContext m_uiSyncContext = null;

        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                // This callback can arrive off the UI thread, so the handling is posted and the
                // method returns 0 at once instead of waiting for it.
                System.Threading.SendOrPostCallback message =
                    delegate (object state)
                    {
                        this.OnCommandCloseNotify(state);
                    };
                // The command and reason travel in a c_CommandCloseNotify as the post state, which
                // OnCommandCloseNotify casts back.
                this.m_uiSyncContext.Post(message, new c_CommandCloseNotify(Command, reason));

                //When creation is without command RT_Add-In it does not show first step until rt_add-in loads.
                if (!SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (System.Exception)
            { }
            return 0;
        }

        bool isCommandInvokedFromRLM = false;
        public void OnCommandCloseNotify(object obj)
        {
            // Restores only after OnRequestSmallMainWnd has armed the flag, and clears it so later
            // command closes leave the window alone.
            if (((c_CommandCloseNotify)obj).Reason == -1 && isCommandInvokedFromRLM)
            {
                OnRequestShowMainWnd();
                isCommandInvokedFromRLM = false;
            }
        }





        public void OnDeleteItemNotify(object obj)
        {
        }




        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            return 0;
        }

        /// <summary>
        /// Each check below shows a message and returns CANCEL on failure, in order: component type
        /// chosen, SolidWorks status, window visibility, build, open part and add-in; returning 0
        /// lets the page show.
        /// </summary>
        public override int OnBeforShowPage()
        {
            if (this.ComponentWizard.ComponentType == null || this.ComponentWizard.IsCompTypeChecked == false)
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("RTCW_SelCompType_Error"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return (int)WizardWindow.ACTION.CANCEL;
            }

            #region 判断原软件是否启动
            // 原软件已启动,且为最小化状态，提示需手动打开原软件

            int ret = Utility.SWApiUtility.IsSldWorksOpen();
            // A result of -1 and a result of 0 each get their own message, and only other values
            // continue.
            if (ret == -1)
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return (int)WizardWindow.ACTION.CANCEL;
            }
            if (ret == 0)
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return (int)WizardWindow.ACTION.CANCEL;
            }
            if (!Utility.SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return (int)WizardWindow.ACTION.CANCEL;
            }

            if (!Utility.SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);


                return (int)WizardWindow.ACTION.CANCEL;
            }
            string assemblyconnectors = string.Empty;
            string Assemblyfitting = string.Empty;
            string miscellaneous = string.Empty;
            string clip = string.Empty;
            assemblyconnectors = Resources.RTCSResource.CMM_String_AssemblyConnector;
            Assemblyfitting = Resources.RTCSResource.CMM_String_AssemblyFitting;
            miscellaneous = Resources.RTCSResource.LoadResource("CMM_String_Miscellaneous");
            clip = Resources.RTCSResource.LoadResource("CMM_String_Clip");

            //This condition checks that component is created from assembly or creation is without command RT_Add-In.
            if (string.Compare(this.ComponentWizard.DisplayCompType, Assemblyfitting, false) != 0 &&
                string.Compare(this.ComponentWizard.DisplayRouteType, miscellaneous, false) != 0 &&
                string.Compare(this.ComponentWizard.DisplayCompType, assemblyconnectors, false) != 0 &&
                string.Compare(this.ComponentWizard.DisplayCompType, clip, false) != 0 &&
                (string.Compare(this.ComponentWizard.DisplaySubCompType, clip, false) != 0) &&
                !Utility.SWApiUtility.IsPartOpen())
            {
                return (int)WizardWindow.ACTION.CANCEL;
            }

            // When the routing add-in is not loaded, only electrical routing with the electrical
            // add-in loaded may proceed.
            if (!SldWorksEventHandling.isRtAddinLoaded)
            {
                if (!Utility.SWApiUtility.IsElectricalAddinLoaded() ||
                   !this.ComponentWizard.RouteType.Equals("ElectricalRouting", System.StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"), Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return (int)WizardWindow.ACTION.CANCEL;
                }
            }
            #endregion
            return 0;
        }

        #endregion
        /// <summary>
        /// Called when [current page property changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The e.</param>
        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for every property change of this model, including the ones InitPage raises
            // itself.
            if (IsCurrentPage)
            {
                if (m_IsBeenInitFinsh)
                {
                    MelmeTia.Utility.SWApiUtility.SetWaitCursor();
                    // Cleared before InitPage so the OnPropertyChanged calls inside it do not
                    // re-enter initialization.
                    m_IsBeenInitFinsh = false;
                    InitPage();
                    Utility.SWApiUtility.SetNormalCursor();
                }
            }
            else
            {
                m_IsBeenInitFinsh = true;
            }
        }

        public override int OnBeforeHiddenPage()
        {
            // Copies the local value unconditionally, so an empty selection does reach the wizard
            // when leaving the page, unlike in the IsoKetyValue setter.
            this.ComponentWizard.IsoKeyValue = m_strSkeyValue;

            return (int)WizardWindow.ACTION.NEXT;
        }
        
        public event System.EventHandler RequestSmallMainWnd;//声明事件
        public event System.EventHandler RequestShowMainWnd;//声明事件
        #region Functions
        /// <summary>
        /// Call the invocation list
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            // The event is raised only when it has subscribers, but the restore flag below is
            // armed either way.
            if (RequestSmallMainWnd != null)
            {
                RequestSmallMainWnd(this, System.EventArgs.Empty);//触发事件
            }
            isCommandInvokedFromRLM = true;
        }
        public void OnRequestShowMainWnd()
        {
            if (RequestShowMainWnd != null)
            {
                RequestShowMainWnd(this, System.EventArgs.Empty);//触发事件
            }
            // Restores the main window even when no handler is attached to RequestShowMainWnd.
            RLMMainWindowMinMax.RestoreRLMWindow();
        }
        /// <summary>
        /// Inits the page.
        /// </summary>
        public void InitPage()
        {
            //判断是否是需要显示的领域
            if (ComponentWizardProxy.IsNeedIsogen(this.ComponentWizard.RouteType, this.ComponentWizard.ComponentType, this.ComponentWizard.SubComponentType))
            {
                m_IsShowIsogen = "Visible";
                GenenrateIsoSkeys();
            }
            else
            {
                m_IsShowIsogen = "Hidden";
            }
            if (null == Utility.SWApiUtility.GetSWAppObject())
            {
                // Without SolidWorks the configuration list and type fields keep their previous
                // values.
                return;
            }
            string configName = "";
            ModelDoc2 partDoc = ((ISldWorks)Utility.SWApiUtility.GetSWAppObject()).IActiveDoc2;
            if (null != partDoc)
            {
                configName = partDoc.ConfigurationManager.ActiveConfiguration.Name;
                //从软件内取得Part的配置名
            }
            List<string> configList = new List<string>();
            Utility.SWApiUtility.GetConfigrationsName(ref configList);
            //get the configration name list
            if (configList != null && configList.Count > 0)
            {
                // Moves the active configuration to the front, for example [A, B, C] with C active
                // becomes [C, A, B]; a name not in the list leaves the order unchanged.
                if (configList.Contains(configName))
                {
                    if (!configList[0].Equals(configName))
                    {
                        configList.Remove(configName);
                        configList.Insert(0, configName);
                    }
                }
            }
            m_ConfigList = new List<string>();
            // Names are trimmed after reordering, so the comparison above uses the untrimmed
            // active name.
            for (int intIndex = 0; intIndex < configList.Count; intIndex++)
            {
                string strItemName = configList[intIndex].Trim();
                m_ConfigList.Add(strItemName);
            }

            // Lets the proxy fill the wizard's attributes before the type names are copied from
            // the wizard.
            ComponentWizardProxy.InitializeComponentAttributes(this.ComponentWizard);
            m_ComponentType = this.ComponentWizard.ComponentType;
            if (this.ComponentWizard.SubComponentType != null)
            {
                m_SubComponentType = this.ComponentWizard.SubComponentType;
                m_IsShowSubType = "Visible";
            }
            else
            {
                // Without a sub type the sub-type row is hidden, and m_SubComponentType is not
                // reassigned here.
                m_IsShowSubType = "Hidden";
            }
            // Notifies every bound property at once, because InitPage writes the backing fields
            // directly and bypasses the setters.
            OnPropertyChanged("SubComponentType");
            OnPropertyChanged("ComponentType");
            OnPropertyChanged("ConfigList");
            OnPropertyChanged("ShowRouteType");
            OnPropertyChanged("visibleRemainSkey");
            OnPropertyChanged("IsoSkeyList");
            OnPropertyChanged("IsoKetyValue");
            OnPropertyChanged("IsShowIsogen");
            OnPropertyChanged("IsShowSubType");
        }

        /// <summary>
        /// 根据xml初始化skey控件
        /// </summary>
        private void GenenrateIsoSkeys()
        {
            // Starts from the IsogenSkey property value already stored, so a previous choice can
            // be preselected.
            string strSKeyOld = "";
            ComponentWizardProxy.GetCustomPropertyValue("", "IsogenSkey", out strSKeyOld);
            string strRouteType = this.ComponentWizard.RouteType;
            string strComponentType = this.ComponentWizard.ComponentType;
            string strSubComponentType = this.ComponentWizard.SubComponentType;
            string strIsogenPath = ComponentWizardProxy.GetWizardXmlIsogenPath(strRouteType, strComponentType, strSubComponentType);
            XmlNode nodeIsogen = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strIsogenPath);
            // When the wizard XML has no Isogen node for this type, the list, selection and
            // visibility are left unchanged.
            if (nodeIsogen != null)
            {
                string strSkeyPath = ComponentWizardProxy.GetWizardXmlSkeysPath(nodeIsogen.Attributes.GetNamedItem("Name").Value);
                XmlNodeList arrXmlNodes = ComponentWizardProxy.GetSkeyXmlDoc().SelectNodes(strSkeyPath);
                List<string> arrSKeys = new List<string>();
                // The empty first entry lets the user choose no skey.
                arrSKeys.Add("");
                bool hadSKeyOld = false;
                foreach (XmlNode node in arrXmlNodes)
                {
                    string strSkeyValue = node.Attributes.GetNamedItem("Value").Value;
                    XmlNodeList arrDesNodes = node.ChildNodes;
                    // Skey nodes without children are skipped; only the first child's ResStrId
                    // supplies the description, and entries whose resource text is empty are left
                    // out.
                    if (arrDesNodes.Count <= 0)
                    {
                        continue;
                    }

                    string strSkeyResValue = Resources.RTCSResource.LoadResource(arrDesNodes[0].Attributes.GetNamedItem("ResStrId").Value);
                    if (strSkeyResValue != null && !strSkeyResValue.Equals(""))
                    {
                        // The display text is the skey value, two spaces, then the description in
                        // parentheses, for example "AB" with text "T" becomes "AB  (T)".
                        string allValue = strSkeyValue + "  (" + strSkeyResValue + ")";
                        arrSKeys.Add(allValue);
                        // When the stored value matches by trimmed code, it is replaced by this
                        // display form so the selection equals an item in the list.
                        if (strSKeyOld.Trim().Equals(strSkeyValue.Trim()))
                        {
                            hadSKeyOld = true;
                            strSKeyOld = allValue;
                        }
                    }
                }
                // A stored value with no matching entry is appended as it is so that it remains
                // selectable.
                if (!hadSKeyOld && !strSKeyOld.Equals(""))
                {
                    arrSKeys.Add(strSKeyOld);
                }
                // A value already held by the wizard takes priority; otherwise the stored value
                // seeds both the wizard and this page.
                if (this.ComponentWizard.IsoKeyValue != null && !this.ComponentWizard.IsoKeyValue.Equals(""))
                {
                    m_strSkeyValue = this.ComponentWizard.IsoKeyValue;
                }
                else
                {
                    this.ComponentWizard.IsoKeyValue = strSKeyOld;
                    m_strSkeyValue = strSKeyOld;
                }
                // Same visibility rule as the IsoKetyValue setter, applied here because that
                // setter is bypassed.
                if (m_strSkeyValue != null && m_strSkeyValue.Contains("*"))
                {
                    visibleRemainSkey = "Visible";
                }
                else
                {
                    visibleRemainSkey = "Hidden";
                }
                m_arrKeyList = new ReadOnlyCollection<string>(arrSKeys);

            }
        }

        public int CreateDesignTable()
        {
            // The window is minimized and the restore flag armed only when the proxy reports that
            // creation started.
            if (ComponentWizardProxy.CreateDesignTable())
            {
                OnRequestSmallMainWnd();
            }
            return 0;
        }
        #endregion //Functions
    }
}
