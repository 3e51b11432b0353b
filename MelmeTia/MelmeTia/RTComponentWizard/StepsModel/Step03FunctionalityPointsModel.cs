/*
 * Drives the wizard step where the user adds, edits and deletes route points and connection points
 * on the open SolidWorks document and picks a connection-point configuration. When the page
 * becomes current, OnCurrentPagePropertyChanged runs CheckFunctionPoints, which passes add
 * commands to ComponentWizardProxy.CheckRouteFuncPointsNew and receives the required route-point
 * count, then SetCPointsConfiguration syncs the radio options with
 * ComponentWizard.CPointConfiguration. Point commands call the part or assembly variant in
 * ComponentWizardProxy, then shrink the wizard through OnRequestSmallMainWnd, which also sets
 * isCommandInvokedFromRLM. SolidWorks notifications arrive through the *Notify overrides and are
 * posted to the UI SynchronizationContext captured in the constructor. Their On* handlers recheck
 * the points, relayout the grid and, when the flags show the command came from the wizard, restore
 * its window.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Xml;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.SWRoutingLib;
using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    public class Step03FunctionalityPointsModel : WizardPageStepModelBase
    {
        /// <summary>
        /// Counts CheckFunctionPoints calls; the count is only written to Trace output.
        /// </summary>
        int checkNum;

        /// <summary>
        /// Filled by reference in CheckFunctionPoints from CheckRouteFuncPointsNew; RPointAddButton
        /// uses its absolute value, so a negative count such as -3 is handled the same as 3.
        /// </summary>
        int m_RequiredRPoints = 0;

        /// <summary>
        /// store the r point num which can be added
        /// </summary>
        int m_ShowAddRPointNum = 0;

        /// <summary>
        /// indicates whether the Electrical License is present
        /// </summary>
        bool m_ElectricalAddinPresent = false;

        /// <summary>
        /// True while the page is current and its first-show work has run; cleared whenever the
        /// page stops being current, so the work runs again on every later visit.
        /// </summary>
        bool m_IsBeenInitFinsh = false;

        public Step03FunctionalityPointsModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            // Every property change on this model is routed here, but OnCurrentPagePropertyChanged
            // acts only on changes in whether the page is current.
            this.PropertyChanged += OnCurrentPagePropertyChanged;

            {
                // Builds the three connection-point configuration options, each carrying a
                // swCPointConfig_e value, a display name, an index and a tooltip from resources.
                var configList = new List<OptionModel<int>>();
                int configValue;
                string configDisplayName;
                string configToolTip;

                configDisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_AddCP");
                configValue = (Int32)swCPointConfig_e.swCPointConfig_Add;
                configToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_ADD_CP");
                configList.Add(new OptionModel<int>(configDisplayName, configValue, 0, configToolTip));

                configValue = (Int32)swCPointConfig_e.swCPointConfig_None;
                configDisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_Option_None");
                configToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_Option_None");
                configList.Add(new OptionModel<int>(configDisplayName, configValue, 1, configToolTip));

                configValue = (Int32)swCPointConfig_e.swCPointConfig_Sculpt;
                configDisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_Option_Sl_CP");
                configToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_Sl_CP");
                configList.Add(new OptionModel<int>(configDisplayName, configValue, 2, configToolTip));

                // Subscribing before the sort means each option, wherever it ends up, writes its
                // value to ComponentWizard.CPointConfiguration when it reports being selected.
                foreach (var op in configList)
                {
                    op.PropertyChanged += OnCPointConfigsOptionPropertyChanged;
                }

                // The order comes from OptionModel<int>'s own comparison; the positional indexes 0
                // to 2 used in SetCPointsConfiguration and OnBeforShowPage refer to the order
                // after this sort.
                configList.Sort();

                m_AvailableCPointConfigs = new ReadOnlyCollection<OptionModel<int>>(configList);
            }


            // Must run on the UI thread: every *Notify override posts its work to this context,
            // and if it were null the Post call would throw and the empty catch would drop the
            // notification.
            m_uiSyncContext = SynchronizationContext.Current;

            // Remembered so CommandCloseNotify can detect that the license state has changed since
            // this model was built or last checked.
            m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
        }

        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName");
            }
        }

        public string ShowRouteType
        {
            get
            {
                string showheadertext;
                // Header text such as "route>component"; a third ">subcomponent" segment is added
                // only when a subcomponent type is set.
                showheadertext = showheadertext = ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType;
                if (ComponentWizard.SubComponentType != null)
                {
                    showheadertext = ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType + ">" + ComponentWizard.DisplaySubCompType;
                }

                return showheadertext;
            }
        }

        /// <summary>
        /// available connection types
        /// </summary>
        ReadOnlyCollection<OptionModel<int>> m_AvailableCPointConfigs;

        public ReadOnlyCollection<OptionModel<int>> AvailableCPointConfigs
        {
            get { return m_AvailableCPointConfigs; }
        }

        /// <summary>
        /// The visiblity of ConfigurationGroup  Visible  or  Hidden
        /// </summary>
        private string m_CPConfigVisible = "Visible";

        public string CPConfigVisible
        {
            get
            {
                // Only the two out flags from GetCPointRequiredNum are used; its return value is
                // ignored.
                bool canDelete = false;
                bool canEdit   = false;

                ComponentWizardProxy.GetCPointRequiredNum(ComponentWizard.RouteType, ComponentWizard.ComponentType, ComponentWizard.SubComponentType, out canDelete, out canEdit);
                // The group is shown only when points are editable but not deletable; in every
                // other case it is hidden and CPointConfiguration is reset to 0, which
                // SetCPointsConfiguration treats as "not chosen yet".
                if (canEdit && !canDelete)
                {
                    m_CPConfigVisible = "Visible";
                }
                else
                {
                    m_CPConfigVisible = "Hidden";
                    ComponentWizard.CPointConfiguration = 0;
                }

                return m_CPConfigVisible;
            }
        }

        public string PictureSource
        {
            get
            {
                // Looks up the picture node for the current route/component/subcomponent in the
                // wizard XML and joins the local resource folder with its Name_FuncPoint
                // attribute; an empty string is returned when no node is found.
                string picturepath = "";
                string Routetype = this.ComponentWizard.RouteType;
                string Compoentype = this.ComponentWizard.ComponentType;
                string subCompoentype = this.ComponentWizard.SubComponentType;
                string xmlpath = ComponentWizardProxy.GetWizardXmlImagePath(Routetype, Compoentype, subCompoentype);
                XmlDocument configXmlDoc = ComponentWizardProxy.GetComponentWizardXmlDoc();
                XmlNode pictureNode = configXmlDoc.SelectSingleNode(xmlpath);
                if (pictureNode != null)
                {
                    string pictureName = pictureNode.Attributes.GetNamedItem("Name_FuncPoint").Value;
                    picturepath = ComponentWizardProxy.GetLocalResourceFolderPath(Routetype, Compoentype) + pictureName;
                }
                return picturepath;
            }
        }

        /// <summary>
        /// other function picture path
        /// </summary>
        public string OtherPicSource
        {
            get
            {
                // Like PictureSource but reads the optional Name_FuncPoint2 attribute; when the
                // node exists and that attribute does not, the result is the resource folder path
                // alone rather than an empty string.
                string strpicpath = "";
                string Routetype = this.ComponentWizard.RouteType;
                string Compoentype = this.ComponentWizard.ComponentType;
                string subCompoentype = this.ComponentWizard.SubComponentType;
                string xmlpath = ComponentWizardProxy.GetWizardXmlImagePath(Routetype, Compoentype, subCompoentype);
                XmlDocument configXmlDoc = ComponentWizardProxy.GetComponentWizardXmlDoc();
                XmlNode pictureNode = configXmlDoc.SelectSingleNode(xmlpath);
                if (pictureNode != null)
                {
                    string pictureName = "";
                    if (pictureNode.Attributes.GetNamedItem("Name_FuncPoint2") != null)
                    {       
                        pictureName = pictureNode.Attributes.GetNamedItem("Name_FuncPoint2").Value;
                    }
                    strpicpath =  ComponentWizardProxy.GetLocalResourceFolderPath(Routetype, Compoentype) + pictureName;
                }

                return strpicpath;
            }
        }

        public string RPointAddButton
        {
            get
            {
                int componentRNum;
                int componentCNum;
                string m_RPointColorName ;
                // Counts existing points in the component; only the route-point count is used
                // here.
                ComponentWizardProxy.GetPointNumberInComponent(out componentCNum, out componentRNum, ComponentWizard);

                // Points still to add equal the absolute required count minus existing route
                // points, floored at 0. Example: required -3 with 1 existing gives 2, so Black;
                // required 2 with 2 existing gives 0, so Blue.
                if (m_RequiredRPoints < 0)
                {
                    m_ShowAddRPointNum = (-m_RequiredRPoints - componentRNum) > 0 ? (-m_RequiredRPoints - componentRNum) : 0;
                }
                else
                {
                    m_ShowAddRPointNum = (m_RequiredRPoints - componentRNum) > 0 ? (m_RequiredRPoints - componentRNum) : 0;
                }   

                // The field m_ShowAddRPointNum is updated as a side effect each time this getter
                // is read.
                if (m_ShowAddRPointNum == 0)
                {
                    m_RPointColorName = "Blue";
                    return m_RPointColorName;
                }

                m_RPointColorName =  "Black";

                return m_RPointColorName;
            }
        }

        /// <summary>
        /// store the point type
        /// </summary>
        string m_PointType;

        /// <summary>
        /// point type name
        /// </summary>
        public string PointType
        {
            get
            {
                // Requeries the license on every read, so the column header follows license
                // changes without waiting for another page check.
                m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();

                if (m_ElectricalAddinPresent)
                {
                    m_PointType =  RTCSResource.LoadResource("PPLW_Column_CPointType");
                }
                else
                {
                    m_PointType =  RTCSResource.LoadResource("CMM_Type_CPoint");
                }

                return m_PointType;
            }
        }

        /// <summary>
        /// command to add route point
        /// </summary>
        public System.Windows.Input.ICommand AddRpCmd
        {
            get
            {
                // Created lazily once and then reused, so bindings always see the same command
                // instance.
                if (m_AddRpCmd == null)
                {
                    m_AddRpCmd = new CommonCommand(AddRoutePoint);
                }

                return m_AddRpCmd;
            }
        }

        /// <summary>
        /// Reacts after the current page property changed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        public void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Cursor is set to waiting around the point check and configuration sync, which query
            // SolidWorks and can be slow.
            if (this.IsCurrentPage)
            {
                if (!m_IsBeenInitFinsh)
                {
                    SWApiUtility.SetWaitCursor();
                    m_IsBeenInitFinsh = true;
                    this.CheckFunctionPoints();
                    SetCPointsConfiguration();
                    SWApiUtility.SetNormalCursor();
                }
            }
            else
            {
                m_IsBeenInitFinsh = false;
            }
        }

        /// <summary>
        /// Sets the cpoints configuration.
        /// </summary>
        private void SetCPointsConfiguration()
        {
            // Zero means no configuration chosen yet. In that case the value from
            // SWApiUtility.GetCPointConfiguration is used, and if that is also 0 the first option
            // after sorting is selected and its value stored.
            if (0 == ComponentWizard.CPointConfiguration)
            {
                var configValue = SWApiUtility.GetCPointConfiguration();
                if (0 == configValue)
                {
                    m_AvailableCPointConfigs[0].IsSelected = true;
                    ComponentWizard.CPointConfiguration = m_AvailableCPointConfigs[0].GetValue();
                }
                else
                {
                    // Clears every option and selects those whose value matches; when none
                    // matches, no option stays selected and CPointConfiguration remains 0.
                    for (int i = 0; i < m_AvailableCPointConfigs.Count; i++)
                    {
                        m_AvailableCPointConfigs[i].IsSelected = false;
                        if (m_AvailableCPointConfigs[i].GetValue() == configValue)
                        {
                            m_AvailableCPointConfigs[i].IsSelected = true;
                            ComponentWizard.CPointConfiguration = configValue;
                        }
                    }
                }
            }
            else
            {
                // A value is already chosen, so only the radio selection is rebuilt to match it;
                // the stored value is not changed here.
                for (int i = 0; i < m_AvailableCPointConfigs.Count; i++)
                {
                    m_AvailableCPointConfigs[i].IsSelected = false;
                    if (m_AvailableCPointConfigs[i].GetValue() == ComponentWizard.CPointConfiguration)
                    {
                        m_AvailableCPointConfigs[i].IsSelected = true;
                    }
                }
            }
        }

        /// <summary>
        /// Check function points
        /// </summary>
        private void CheckFunctionPoints()
        {
            // Recomputes the point table, so it runs on first show and after every add, delete,
            // undo, redo or rebuild notification handled below.
            checkNum = checkNum + 1;
            Trace.WriteLine(checkNum);

            string strRouteType = ComponentWizard.RouteType;
            string strCompType = ComponentWizard.ComponentType;
            string strSubCompType = ComponentWizard.SubComponentType;

            // whether the Electrical License is present
            m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();

            CommonCommand addConPointCmd = new CommonCommand(AddConnectionPoint);
            CommonCommand editConPointCmd = new CommonCommand(EditConnectionPoint);

            CommonCommand addRotePointCmd = new CommonCommand(AddRoutePoint);
            CommonCommand editRotePointCmd = new CommonCommand(EditRoutePoint);

            // Both delete commands pass an empty point name to DeletePoints.
            ComCommandWithPara deleteRotePointCmd = new ComCommandWithPara((s) =>
                {
                    DeletePoints(e_WizardGeometryType.e_RPoint, "");
                });

            ComCommandWithPara deleteConPointCmd = new ComCommandWithPara((s) =>
                {
                    DeletePoints(e_WizardGeometryType.e_CPoint, "");
                });

            // check point functionality
            ComponentWizardProxy.CheckRouteFuncPointsNew(RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName"),
                                                strRouteType,
                                                strCompType,
                                                strSubCompType,
                                                addConPointCmd,
                                                addRotePointCmd,                
                                                ComponentWizard,
                                                m_ElectricalAddinPresent,
                                                ref m_RequiredRPoints,
												this
                                               );         
        }

        /// <summary>
        /// Determines whether this instance is valid.
        /// </summary>
        /// <returns>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </returns>
        internal override bool IsValid()
        {
            // This page never blocks moving on; its checks happen in OnBeforShowPage.
            return true;
        }

        /// <summary>
        /// Called when [before show page].
        /// </summary>
        /// <returns></returns>
        public override int OnBeforShowPage()
        {

            // Returning 1 refuses to show the page and returning 0 allows it; the checks run in
            // order and the first failure wins, most with a message box.
            if (ComponentWizard.ComponentType == null)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Warning);

                return 1;
            }

            // A result of -1 and a result of 0 each get their own message; any other value passes.
            int nIsSldWorksOpen = SWApiUtility.IsSldWorksOpen(); 
            if (nIsSldWorksOpen == -1)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
                return 1;
            }
            else if (nIsSldWorksOpen == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
                return 1;
            }

            // determine if the Electrical License is present
            m_ElectricalAddinPresent = SWApiUtility.HasElectricalLicense();
            string componentTypeParameter = RTCSResource.CMM_String_AssemblyConnector;
            string msgcompTypeParameter = RTCSResource.CMM_String_AssemblyFitting;
            string msgRouteTypeParameter = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            string msgCompTypeParameter = RTCSResource.LoadResource("CMM_String_Clip");
            // A component type other than fitting, connector or clip needs an open part unless the
            // route type is miscellaneous; a fitting or connector that is not a clip needs an open
            // assembly. Clips skip both checks. These two refusals show no message.
            if ((string.Compare(ComponentWizard.DisplayCompType, msgcompTypeParameter) != 0) && (string.Compare(ComponentWizard.DisplayCompType, componentTypeParameter) != 0)
                 && (string.Compare(ComponentWizard.DisplayCompType, msgCompTypeParameter) != 0) && (string.Compare(ComponentWizard.DisplaySubCompType, msgCompTypeParameter) != 0))
            {
                if ((string.Compare(ComponentWizard.DisplayRouteType, msgRouteTypeParameter) != 0) && (!SWApiUtility.IsPartOpen()))
                {
                    return 1;
                }
            }
            else if ((string.Compare(ComponentWizard.DisplayCompType, msgCompTypeParameter) != 0) && (string.Compare(ComponentWizard.DisplaySubCompType, msgCompTypeParameter) != 0) && !SWApiUtility.IsAssemblyOpen())
            {
                return 1;
            }

            // Without the routing add-in, the page may still open only if the electrical add-in is
            // loaded and the route type is ElectricalRouting, compared case-insensitively.
            if (!SldWorksEventHandling.isRtAddinLoaded)
            {
                if ((!SWApiUtility.IsElectricalAddinLoaded())
                    || !ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"),
                                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Information);
                    return 1;
                }
            }

            // Stored here so AddRoutePoint and AddConnectionPoint can choose between the part and
            // assembly proxy calls.
            ComponentWizard.CurrentDocumentType = SWApiUtility.GetCurrentDocumentType();

            // For assembly fittings, the same resource texts used in the constructor are written
            // onto positions 0 to 2 of the sorted collection.
            if (string.Compare(ComponentWizard.DisplayCompType, msgcompTypeParameter) == 0)
            {
                m_AvailableCPointConfigs[0].DisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_AddCP");
                m_AvailableCPointConfigs[0].RadioToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_ADD_CP");
                m_AvailableCPointConfigs[1].DisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_Option_None");
                m_AvailableCPointConfigs[1].RadioToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_Option_None");
                m_AvailableCPointConfigs[2].DisplayName = RTCSResource.LoadResource("RTCW_FuncPoint_Option_Sl_CP");
                m_AvailableCPointConfigs[2].RadioToolTip = RTCSResource.LoadResource("RTCW_CPConfigTip_Sl_CP");
            }
            return 0;
        }

        public override void AddRoutePoint()
        {
            // Does nothing while another command's PropertyManager page is active, so two point
            // commands never run together; every point command below starts with this guard.
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            bool ret = false;

            // The document type saved in OnBeforShowPage decides the call: a part uses AddRPoint,
            // anything else AddARPoint.
            if (this.ComponentWizard.CurrentDocumentType == e_CurrentDocumentType.e_swPart)
            {
                ret = ComponentWizardProxy.AddRPoint();                    
            }
            else
            {
                ret = ComponentWizardProxy.AddARPoint();
            }

            // Only a started command shrinks the wizard. OnRequestSmallMainWnd also marks the
            // command as started from the wizard, so later notifications know to restore it.
            if (ret)
            {
                OnRequestSmallMainWnd();

                SWApiUtility.MaxAndMinSwWindow(true);
            }
        }

        public override void EditRoutePoint()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string compTypeParameter = RTCSResource.CMM_String_AssemblyFitting;
            // With no existing route points the method does nothing; with one it edits that one;
            // with several the user picks one from a dialog.
            List<string> allExistVirutualPointName = ComponentWizard.SwExistRPoints.GetAllExistRPoint();

            if (1 == allExistVirutualPointName.Count)
            {
                string virtualPointName = allExistVirutualPointName[0];
                // The assembly-fitting display type chooses EditARPoint and every other type
                // EditRPoint; this depends on the component type, not on the document type used
                // when adding.
                if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                {
                    bool ret = ComponentWizardProxy.EditARPoint(virtualPointName);
                    if (ret )
                    {
                        OnRequestSmallMainWnd();
                    }
                }
                else
                {
                    bool ret = ComponentWizardProxy.EditRPoint(virtualPointName);
                    if (ret)
                    {
                        OnRequestSmallMainWnd();
                    }
                }
            }
            else if (1 < allExistVirutualPointName.Count)
            {
                MessageWindow ms = new MessageWindow();
                ms.Title = RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName");

                string message = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor_RPoint");
                ms.InitComboBoxList(allExistVirutualPointName, this, message);
                // After the dialog returns true, the point name is read from
                // ComponentWizard.ToBeEditFeatureName, not from the dialog; this method never sets
                // it.
                bool? result = ms.ShowDialog();

                if (true == result)
                {
                    {

                        if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                        {
                            bool ret = ComponentWizardProxy.EditARPoint(ComponentWizard.ToBeEditFeatureName);
                            if (ret)
                            {
                                OnRequestSmallMainWnd();
                            }
                        }
                        else
                        {
                             bool ret = ComponentWizardProxy.EditRPoint(ComponentWizard.ToBeEditFeatureName);
                             if (ret)
                             {
                                 OnRequestSmallMainWnd();
                             }
                        }
                    }
                }
            }
        }

        public override void EditRoutePointForRouting(string pointName)
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return ;
            }

            // Stores the name where the edit and delete paths read it, then always uses the
            // part-level EditRPoint regardless of component type.
            ComponentWizard.ToBeEditFeatureName = pointName;
            {
                bool ret = ComponentWizardProxy.EditRPoint(ComponentWizard.ToBeEditFeatureName);
                if (ret)
                {
                    OnRequestSmallMainWnd();
                }
            }            
        }

        public override void DeletePoints(object objPointType, string pointName)
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strRouteType = ComponentWizard.RouteType;

            //Put a do not show message window at the beggining of the delete command
            string confirmMessage  = RTCSResource.LoadResource("RTCW_DelFeat_ConfirmMsg");
            string warnningCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            // The confirmation's "do not show again" state is keyed by this page's DisplayName;
            // once suppressed, points are deleted with no prompt.
            DoNotShowAgain noshow = new DoNotShowAgain();

            if (!DoNotShowAgain.GetDoNotShowAgainCheckStatus(this.DisplayName))
            {
                if (noshow.Show(confirmMessage, this.DisplayName, true, true) == "Yes")
                {
                    // objPointType must hold a boxed e_WizardGeometryType or the cast throws; any
                    // value other than route or connection point does nothing.
                    e_WizardGeometryType eType = (e_WizardGeometryType)objPointType;
                    switch (eType)
                    {
                        case e_WizardGeometryType.e_CPoint:
                            {
                                DeleteConnectionPoint(pointName);
                            }
                            break;
                        case e_WizardGeometryType.e_RPoint:
                            {
                                DeleteRoutePoint(pointName);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                e_WizardGeometryType eType = (e_WizardGeometryType)objPointType;
                switch (eType)
                {
                    case e_WizardGeometryType.e_CPoint:
                        {
                            DeleteConnectionPoint(pointName);
                        }
                        break;
                    case e_WizardGeometryType.e_RPoint:
                        {
                            DeleteRoutePoint(pointName);
                        }
                        break;
                    default:
                        break;
                }
            }           
        }

        // Delete
        private int DeleteRoutePoint(string pointName)
        {
            // Returns 0 in every case; success is reported only through isDeletePointSuccess,
            // which OnFeatureManagerTreeRebuildNotify consumes to restore the wizard.
            string strRouteType = ComponentWizard.RouteType;
            string compTypeParameter = RTCSResource.CMM_String_AssemblyFitting;
            string VirtualPointName = null;

            // The name goes through ComponentWizard.ToBeEditFeatureName, so it stays there after
            // this call; a null name skips the delete.
            ComponentWizard.ToBeEditFeatureName = pointName;
            VirtualPointName = ComponentWizard.ToBeEditFeatureName;

            if (null != VirtualPointName)
            {
                string confirmMessage  = RTCSResource.LoadResource("RTCW_DelGeometry_ConfirmMsg");
                string warnningCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                // The assembly-fitting display type deletes through DeleteARPoint and every other
                // type through DeleteRPoint.
                if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                {
                    if (ComponentWizardProxy.DeleteARPoint(VirtualPointName))
                    {
                        isDeletePointSuccess = true;
                    }

                }
                else
                {
                    if (ComponentWizardProxy.DeleteRPoint(VirtualPointName))
                    {
                        isDeletePointSuccess = true;
                    }
                }


            }
            else
            {
                return 0;
            }

            return 0;

        }

        /// <summary>
        /// Adds the connection point.
        /// </summary>
        public override void AddConnectionPoint()
        {

            // Same guard, part/assembly choice and window handling as AddRoutePoint, plus a route
            // type set on the routing component manager after success.
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            bool ret = false;
            if (ComponentWizard.CurrentDocumentType == e_CurrentDocumentType.e_swPart)
            {
                ret = ComponentWizardProxy.AddCPoint();
            }
            else
            {
                ret = ComponentWizardProxy.AddACPoint();
            }

            if (ret)
            {
                // Passing null asks SWApiUtility for the manager; when it is null or the route
                // type is not found (-1), the route settings are skipped and the window is still
                // shrunk.
                RoutingComponentManager routingCompManager = SWApiUtility.GetRoutingCompManager(null);
                if (routingCompManager != null)
                {
                    int routeType = SWApiUtility.GetRouteTypeEnumValueFromXml(ComponentWizard.RouteType);
                    if (routeType != -1)
                    {
                        int subRouteType = -1;
                        // Only route type 3 gets a sub route type taken from the component type.
                        // Example: compType 13 or 29 gives 2, compType 24 gives 30. Unlisted types
                        // and every other route type keep -1.
                        if (routeType == 3)
                        {
                            int compType = -1;
                            int subCompType = -1;
                            SWApiUtility.GetEnumTypeAndSubTypeFromFitDesp(ComponentWizard.ComponentType, ComponentWizard.SubComponentType, out compType, out subCompType);
                            switch (compType)
                            {
                                case 2:
                                case 14:
                                    subRouteType = 0;
                                    break;
                                case 13:
                                case 29:
                                    subRouteType = 2;
                                    break;
                                case 24:
                                    subRouteType = 30;
                                    break;
                                case 30:
                                    subRouteType = 50;
                                    break;
                                case 31:
                                    subRouteType = 40;
                                    break;
                                case 32:
                                    subRouteType = 60;
                                    break;
                                default:
                                    break;
                            }
                        }

                        routingCompManager.SetRouteTypeAndSubRouteType(routeType, subRouteType);
                    }
                }

                OnRequestSmallMainWnd();

                SWApiUtility.MaxAndMinSwWindow(true);
            }
        }

        /// <summary>
        /// edit the connection point
        /// </summary>
        public override void EditConnectionPoint()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string compTypeParameter = RTCSResource.CMM_String_AssemblyFitting;
            // Mirrors EditRoutePoint for connection points: nothing for zero, direct edit for one,
            // and a pick dialog over the strCPName values for several.
            List<SwConnectionPoint> allExistCPName = ComponentWizard.SwExistCPoints.GetAllExistCPoint();

            if (1 == allExistCPName.Count)
            {
                string existCPName = allExistCPName[0].strCPName;

                // The assembly-fitting display type edits through EditACPoint and every other type
                // through EditCPoint.
                if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                {
                    bool ret = ComponentWizardProxy.EditACPoint(existCPName);
                    if (ret)
                    {
                        OnRequestSmallMainWnd();
                    }
                }
                else
                {
                    bool ret = ComponentWizardProxy.EditCPoint(existCPName);
                    if (ret)
                    {
                        OnRequestSmallMainWnd();
                    }
                }
            }
            else if (1 < allExistCPName.Count)
            {
                MessageWindow ms = new MessageWindow();
                ms.Title = RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName");
                List<string> ValueList = new List<string>();

                for (int i = 0; i < allExistCPName.Count; i++)
                {
                    ValueList.Add(allExistCPName[i].strCPName);
                }

                string message = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor_CPoint");
                ms.InitComboBoxList(ValueList, this, message);
                bool? result = ms.ShowDialog();

                // After a true result, the choice is read from
                // ComponentWizard.ToBeEditFeatureName, as in EditRoutePoint.
                if (true == result)
                {
                    {

                        if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                        {
                            bool ret = ComponentWizardProxy.EditACPoint(ComponentWizard.ToBeEditFeatureName);
                            if (ret)
                            {
                                OnRequestSmallMainWnd();
                            }

                        }
                        else
                        {
                            bool ret = ComponentWizardProxy.EditCPoint(ComponentWizard.ToBeEditFeatureName);
                            if (ret)
                            {
                                OnRequestSmallMainWnd();
                            }
                        }
                    }
                }
            }
        }

        public override void EditConnectionPointForRouting(string pointName)
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            // Always uses the part-level EditCPoint regardless of component type.
            ComponentWizard.ToBeEditFeatureName = pointName;
            {
                bool ret = ComponentWizardProxy.EditCPoint(ComponentWizard.ToBeEditFeatureName);
                if (ret)
                {
                    OnRequestSmallMainWnd();
                }
            }

        }

        /// <summary>
        /// Deletes the connection point.
        /// </summary>
        /// <param name="pointName">Name of the point.</param>
        /// <returns></returns>
        private int DeleteConnectionPoint(string pointName)
        {
            // Works like DeleteRoutePoint: it always returns 0 and reports success through
            // isDeletePointSuccess for the next tree rebuild.
            string strRouteType = ComponentWizard.RouteType;
            string compTypeParameter = RTCSResource.CMM_String_AssemblyFitting;
            string cPointVirtualName = null;

            ComponentWizard.ToBeEditFeatureName = pointName;
            cPointVirtualName = ComponentWizard.ToBeEditFeatureName;
            if (null != cPointVirtualName)
            {
                string confirmMessage  = RTCSResource.LoadResource("RTCW_DelGeometry_ConfirmMsg");
                string warnningCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                // The assembly-fitting display type deletes through DeleteACPoint and every other
                // type through DeleteCPoint.
                if (0 == string.Compare(ComponentWizard.DisplayCompType, compTypeParameter))
                {
                    if (ComponentWizardProxy.DeleteACPoint(cPointVirtualName))
                    {
                        isDeletePointSuccess = true;
                    }

                }
                else
                {
                    if (ComponentWizardProxy.DeleteCPoint(cPointVirtualName))
                    {
                        isDeletePointSuccess = true;
                    }
                }
            }
            else
            {
                return 0;
            }

            return 0;

        }

        /// <summary>
        /// Set when any command-close notification is handled; OnFeatureManagerTreeRebuildNotify
        /// restores the wizard only when this and isCommandInvokedFromRLM are both true, and
        /// OnRequestShowMainWnd clears it.
        /// </summary>
        bool isCommandClosed = false; 


        /// <summary>
        /// Runs on the UI thread through CommandCloseNotify; obj must be a c_CommandCloseNotify.
        /// </summary>
        public void OnCommandCloseNotify(object obj)
        {
            isCommandClosed = true;

            SWApiUtility.SetWaitCursor();

            c_CommandCloseNotify argsData = (c_CommandCloseNotify)obj;

            bool isRLMCmdClosed = false;

            // For the listed command ids, the command counts as closed only when Reason is -1; any
            // other id counts as closed when ComponentWizardProxy.GetElectricalDveStatus returns
            // true.
            switch (argsData.Command)
            {
                case 1222:
                    if (argsData.Reason == -1)
                    {
                        isRLMCmdClosed = true;
                    }
                    break;
                case 1223:
                    if (argsData.Reason == -1)
                    {
                        isRLMCmdClosed = true;
                    }
                    break;
                case 623:
                    if (argsData.Reason == -1)
                    {
                        isRLMCmdClosed = true;
                    }
                    break;
                case 1734:
                case 1735:
                    if (argsData.Reason == -1)
                    {
                        isRLMCmdClosed = true;
                    }
                    break;
                default:
                    if (ComponentWizardProxy.GetElectricalDveStatus())
                    {
                        isRLMCmdClosed = true;
                    }
                    break;
            }


            // The wizard is restored only for commands it started, and the flag is cleared so a
            // later close does not restore it again.
            if (isRLMCmdClosed && isCommandInvokedFromRLM)
            {
                this.OnRequestShowMainWnd();
                isCommandInvokedFromRLM = false;
            }

            SWApiUtility.SetNormalCursor();

        }


        /// <summary>
        /// Runs on the UI thread after an item is added: it rechecks the points, relayouts the grid
        /// and restores the wizard if the PropertyManager page is not pinned.
        /// </summary>
        public void OnAddItemNotify(object obj)
        {
            SWApiUtility.SetWaitCursor();

            this.CheckFunctionPoints();

            if (null != this.OwnUserControl)
            {
                ((Step03FunctionalityPoints1)this.OwnUserControl).LayOutGridTable(this);
            }

            // isCommandInvokedFromRLM is not cleared here, so a later close or rebuild
            // notification can still restore the window.
            if ( !SWApiUtility.IsPropertyManagerPagePinned() && isCommandInvokedFromRLM)
            {
                OnRequestShowMainWnd();
            }

            SWApiUtility.SetNormalCursor();

         
        }

        /// <summary>
        /// Only refreshes the point table and grid; restoring the window after a delete is handled
        /// by the tree rebuild handler.
        /// </summary>
        public void OnDeleteItemNotify(object obj)
        {
            SWApiUtility.SetWaitCursor();

            this.CheckFunctionPoints();

            if (null != this.OwnUserControl)
            {
                ((Step03FunctionalityPoints1)this.OwnUserControl).LayOutGridTable(this);
            }

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Undo and redo can add or remove points, so both refresh the table and grid and change
        /// nothing else.
        /// </summary>
        public void OnUndoPostNotify()
        {
            SWApiUtility.SetWaitCursor();

            this.CheckFunctionPoints();

            if (null != this.OwnUserControl)
            {
                ((Step03FunctionalityPoints1)this.OwnUserControl).LayOutGridTable(this);
            }

            SWApiUtility.SetNormalCursor();
        }

        public void OnRedoPostNotify()
        {
            SWApiUtility.SetWaitCursor();

            this.CheckFunctionPoints();

            if (null != this.OwnUserControl)
            {
                ((Step03FunctionalityPoints1)this.OwnUserControl).LayOutGridTable(this);
            }

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// SolidWorks can call this outside the UI thread, so the real work is posted to the UI
        /// context and this method returns 0 at once.
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                {
                    OnCommandCloseNotify(state);
                });

                m_uiSyncContext.Post(onNotify, new c_CommandCloseNotify(Command, reason));

                // Runs right away, before the posted handler: if the license state changed or the
                // routing add-in is gone, the wizard returns to its first page.
                if ((SWApiUtility.HasElectricalLicense() != m_ElectricalAddinPresent) || !SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                
                }

            }
            catch (System.Exception)
            {
            }

            return 0;
        }

        public override int AddItemNotify(int EntityType, string itemName)
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                {
                    OnAddItemNotify(state);
                });

                // Posted, not sent, so the caller does not wait for the UI refresh.
                m_uiSyncContext.Post(onNotify, new c_AddItemNotify(EntityType, itemName));
            }
            catch (System.Exception)
            {

            }

            return 0;
        }


        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                {
                    OnDeleteItemNotify(state);
                });

                // The payload is a c_AddItemNotify even for deletes; OnDeleteItemNotify does not
                // read it.
                m_uiSyncContext.Post(onNotify, new c_AddItemNotify(EntityType, itemName));
            }
            catch (System.Exception)
            {

            }

            return 0;
        }

        /// <summary>
        /// called when feature manager tree rebuild
        /// </summary>
        public void OnFeatureManagerTreeRebuildNotify()
        {
            // Runs on the UI thread after a rebuild; any exception is swallowed.
            try
            {

                SWApiUtility.SetWaitCursor();

                this.CheckFunctionPoints();

                if (null != this.OwnUserControl)
                {
                    ((Step03FunctionalityPoints1)this.OwnUserControl).LayOutGridTable(this);
                }
                // A command started from the wizard and since closed brings the wizard back here,
                // and both flags are cleared so the restore happens once.
                if (isCommandInvokedFromRLM && isCommandClosed)
                {
                    OnRequestShowMainWnd();
                    isCommandInvokedFromRLM = false;
                    isCommandClosed = false;
                }

                SWApiUtility.SetNormalCursor();

                // A successful delete from DeleteRoutePoint or DeleteConnectionPoint brings the
                // wizard back on the next rebuild, and the flag is cleared.
                if (isDeletePointSuccess )
                {
                    isDeletePointSuccess = false;
                    OnRequestShowMainWnd();
                }
            }
            catch
            {

            }

        }

        public override int FeatureManagerTreeRebuildNotify()
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                    {
                        OnFeatureManagerTreeRebuildNotify();

                    });

                // No payload is needed; the handler reads all its state from this model.
                m_uiSyncContext.Post(onNotify, null);
            }
            catch (System.Exception)
            {

            }


            return 0;
        }

        public override int UndoPostNotify()
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                    {
                        OnUndoPostNotify();
                    });

                m_uiSyncContext.Post(onNotify, null);
            }
            catch (System.Exception)
            {

            }


            return 0;
        }

        public override int RedoPostNotify()
        {
            try
            {
                System.Threading.SendOrPostCallback onNotify = new System.Threading.SendOrPostCallback((state) =>
                    {
                        OnRedoPostNotify();
                    });

                m_uiSyncContext.Post(onNotify, null);
            }
            catch (System.Exception)
            {

            }


            return 0;
        }

        /// <summary>
        /// Captured in the constructor; all posted notification handlers run through it.
        /// </summary>
        SynchronizationContext m_uiSyncContext;

        /// <summary>
        /// Raised to shrink the wizard while a SolidWorks point command runs.
        /// </summary>
        public event EventHandler RequestSmallMainWnd;

        /// <summary>
        /// Raised to bring the wizard back once that command has finished.
        /// </summary>
        public event EventHandler RequestShowMainWnd;

        public event EventHandler RequestLayOutGrid;

   

        public void OnRequestLayOutGrid()
        {
            // Copying the delegate to a local first stops a handler removed between the null check
            // and the call from causing a null reference.
            EventHandler handler = RequestLayOutGrid;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void OnRequestSmallMainWnd()
        {
            EventHandler handler = RequestSmallMainWnd;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }

            // Set even with no subscribers; it tells the close, add and rebuild handlers that the
            // current command came from the wizard.
            isCommandInvokedFromRLM = true;


        }

        /// <summary>
        /// Set by OnRequestSmallMainWnd; cleared by the command-close and tree-rebuild handlers
        /// after they restore the window.
        /// </summary>
        bool isCommandInvokedFromRLM = false;

        /// <summary>
        /// Set by the delete helpers on proxy success and consumed by
        /// OnFeatureManagerTreeRebuildNotify.
        /// </summary>
        bool isDeletePointSuccess = false;

        public void OnRequestShowMainWnd()
        {
            EventHandler handler = RequestShowMainWnd;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }

           
            // Restores the window through RLMMainWindowMinMax even with no event subscribers. It
            // clears isCommandClosed but not isCommandInvokedFromRLM; callers clear that
            // themselves.
            RLMMainWindowMinMax.RestoreRLMWindow(); 
            isCommandClosed = false;
        }

        /// <summary>
        /// command to add route point
        /// </summary>
        CommonCommand m_AddRpCmd;

        private void OnCPointConfigsOptionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // sender is assumed to be an OptionModel<int>. Changes on an option that is not
            // selected are ignored, so only the selected option's value reaches
            // CPointConfiguration.
            var selectedOption = sender as OptionModel<int>;
            if (selectedOption.IsSelected)
            {
                ComponentWizard.CPointConfiguration = selectedOption.GetValue();
            }
        }
    }
}
