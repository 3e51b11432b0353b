using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.swcommands;
using MelmeTia.Utility;
using System.Windows.Controls;
using MelmeTia.Resources;
using System.Threading;
using System.Xml;
using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.LibManagerUtilityPage;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    public class Step04RoutingGeometryModel : WizardPageStepModelBase
    {
        /// <summary>
        /// Name the wizard expects for the feature being added or edited. Add and Edit methods set
        /// it before handing control to SolidWorks, and the notify handlers consume it, usually
        /// clearing it once they have renamed a feature. While it is null, no handler renames
        /// anything.
        /// </summary>
        string m_strFeatureName = null;
        /// <summary>
        /// Snapshot of the names of every feature in the active document, filled by
        /// GetAllExistFeature just before a command starts. ChangeSketchName uses it to tell a
        /// feature the command created from one that was already there. The duplicate-name checks
        /// use it too, and IsSuppressFeatureExist empties it again after its lookup.
        /// </summary>
        List<string> m_arrExistFeature = null;
        /// <summary>
        /// Context of the thread that built this model. Every SolidWorks notify override posts its
        /// handler through it, so the renaming, checking and message boxes run on that thread
        /// rather than inside the SolidWorks callback.
        /// </summary>
        readonly SynchronizationContext m_uiSyncContext = null;
        /// <summary>
        /// Sketch that was active right after an add or edit sketch command began. When the
        /// sketch-plane command is cancelled, ChangeSketchName uses it to offer a rename of that
        /// sketch, and then clears it.
        /// </summary>
        Sketch m_oldExistSketch = null;
        /// <summary>
        /// Feature opened by an Edit method. When any command closes, OnCommandCloseNotify sets its
        /// name back to m_strFeatureName if the two differ.
        /// </summary>
        Feature m_curEditFeature = null;
        /// <summary>
        /// Set by OnRequestSmallMainWnd when the wizard shrinks so the user can work in SolidWorks.
        /// OnCommandCloseNotify restores the wizard window only while this is true and then resets
        /// it, so one shrink leads to at most one restore.
        /// </summary>
        bool isCommandInvokedFromRLM = false;
        /// <summary>
        /// True until the first geometry check of a page visit has run. It is set back to true
        /// whenever the page stops being current, so each later visit checks again exactly once.
        /// </summary>
        bool bInitial = true;

        #region '--- Constructor'

        public Step04RoutingGeometryModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            // The page listens to its own PropertyChanged. The handler reacts to any property
            // change but only acts when IsCurrentPage is true, which is how the first geometry
            // check of a visit is triggered.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
            m_arrExistFeature = new List<string>();
            // Captured here because every notify override posts through it. The model must
            // therefore be built on the UI thread; if Current is null here, the later Post calls
            // throw and their catch blocks drop the notification.
            m_uiSyncContext = SynchronizationContext.Current;
        }

        #endregion

        #region '--- Properties'

        /// <summary>
        /// Breadcrumb text built from the display names, joined with '&gt;'. For example, route "A"
        /// and component "B" give "A&gt;B". When SubComponentType is not null, the display
        /// subcomponent is appended as well, giving "A&gt;B&gt;C".
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string strRegPath = this.ComponentWizard.DisplayRouteType + ">" +
                                           this.ComponentWizard.DisplayCompType;
                if (this.ComponentWizard.SubComponentType != null)
                {
                    strRegPath = this.ComponentWizard.DisplayRouteType + ">" +
                                           this.ComponentWizard.DisplayCompType + ">" +
                                           this.ComponentWizard.DisplaySubCompType;
                }

                return strRegPath;
            }
        }

        public override string DisplayName
        {
            // The same text is used by DeleteGeometry as the key for its "do not show again"
            // setting.
            get { return RTCSResource.LoadResource("RTCW_RoutingGeometry_DisplayName"); }
        }

        /// <summary>
        /// Image path for the page. It selects the wizard XML node that GetWizardXmlImagePath
        /// builds for the current route, component and subcomponent types, then joins the local
        /// resource folder with that node's Name_Geometry attribute. If no node matches, it returns
        /// an empty string.
        /// </summary>
        public string PictureSource
        {
            get
            {
                string strImgPath = "";

                string compRouteType = this.ComponentWizard.RouteType;
                string compType = this.ComponentWizard.ComponentType;
                string subCompType = this.ComponentWizard.SubComponentType;
                string xmlPath = ComponentWizardProxy.GetWizardXmlImagePath(compRouteType, compType, subCompType);
                XmlNode node = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xmlPath);
                if (node != null)
                {
                    string imgName = node.Attributes.GetNamedItem("Name_Geometry").Value;
                    string strImgFolder = ComponentWizardProxy.GetLocalResourceFolderPath(compRouteType, compType);

                    // The folder and file name are joined by plain concatenation, with no
                    // separator added.
                    strImgPath = strImgFolder + imgName; 
                }

                return strImgPath;                                                                                       
            }
        }

        /// <summary>
        /// Optional second image. It uses the same XML lookup as PictureSource but reads
        /// Name_Geometry2. A missing node or a missing attribute both give an empty string.
        /// </summary>
        public string OtherPicSource
        {
            get
            {
                string otherPicSource = "";

                string compRouteType = this.ComponentWizard.RouteType;
                string compType = this.ComponentWizard.ComponentType;
                string subCompType = this.ComponentWizard.SubComponentType;
                string xmlPath = ComponentWizardProxy.GetWizardXmlImagePath(compRouteType, compType, subCompType);
                XmlNode xmlNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xmlPath);

                if (xmlNode != null)
                {
                    XmlNode otherPicNode = xmlNode.Attributes.GetNamedItem("Name_Geometry2");

                    // GetNamedItem returns null when the attribute is absent, so this test is what
                    // makes the attribute optional.
                    if (otherPicNode != null)
                    {
                        string strName_Geometry2 = otherPicNode.Value;
                        string strImgFolder = ComponentWizardProxy.GetLocalResourceFolderPath(compRouteType, compType);

                        otherPicSource = strImgFolder + strName_Geometry2;
                    }
                }

                return otherPicSource;
            }
        }
        #endregion

        #region '--- Event Handlers'

        /// <summary>
        /// Runs on every property change of this model. Only the first change seen while the page
        /// is current does any work: it clears the change-name list, checks the geometry and
        /// refreshes ShowRouteType. bInitial blocks repeats until the page is left.
        /// </summary>
        public void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (this.IsCurrentPage)
            {
                if (this.bInitial)
                {
                    SWApiUtility.SetWaitCursor();

                    // Clears the shared change-name list before CheckGeometry, so that only
                    // entries from this check remain for later message boxes, such as the one in
                    // OnAfterShowPage.
                    ComponentWizard.s_changeSwFeature.ClearListChangeName();
                    this.CheckGeometry();

                    // Must be cleared before the notification below. Raising PropertyChanged calls
                    // this handler again, and with bInitial already false that inner call does
                    // nothing.
                    this.bInitial = false;

                    this.OnPropertyChanged("ShowRouteType");
                }
            }
            else
            {
                // Leaving the page arms the first check for the next visit.
                this.bInitial = true;
            }
        }

        /// <summary>
        /// Runs after the page is shown. When the change-feature message box returns true, the
        /// geometry is checked again and the grid is laid out again. The invalid-sketch message is
        /// then shown in either case. The method returns 0 on every path.
        /// </summary>
        public override int OnAfterShowPage()
        {
            //show exist definitions warning message, use the change feature name hashtable.
            if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
            {
                SWApiUtility.SetWaitCursor();
                this.CheckGeometry();

                // OwnUserControl is cast with 'as', so the grid is only laid out when a control is
                // attached; other control types would give a null here.
                if (this.OwnUserControl != null)
                {
                    (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                }
                SWApiUtility.SetNormalCursor();
                
            }

            ComponentWizard.s_changeSwFeature.ShowInvalidSketchMessage();
            return 0;
        }

        /// <summary>
        /// Decides whether the page may open: it returns 1 to refuse and 0 to allow. Checks run in
        /// order and stop at the first failure: a component type is chosen and checked, SolidWorks
        /// is running as a single visible instance of a valid build, a part is open when the
        /// component type requires it, and a routing add-in is loaded.
        /// </summary>
        public override int OnBeforShowPage()
        {
            if (this.ComponentWizard.ComponentType == null || this.ComponentWizard.IsCompTypeChecked == false)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"),
                       RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);

                return 1;
            }

            // A result of -1 gives the multiple-instance message and 0 gives the not-running
            // message. Any other value passes this check.
            int iCheckAppStatus = SWApiUtility.IsSldWorksOpen();

            if (iCheckAppStatus == -1)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            else if (iCheckAppStatus == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return 1;
            }

            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            string cmpTypeConn = RTCSResource.CMM_String_AssemblyConnector;
            string cmpTypeFtng = RTCSResource.CMM_String_AssemblyFitting;
            string routeTypeMisc = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            string compTypeClip = RTCSResource.LoadResource("CMM_String_Clip");

            // The open-part requirement only applies when the display component type is none of
            // fitting, connector or clip, the subcomponent is not a clip, and the route is not
            // miscellaneous. For example, a clip component skips it. String.Compare treats a null
            // subcomponent as different from the clip text, so null does not skip the check.
            if (String.Compare(ComponentWizard.DisplayCompType, cmpTypeFtng) != 0 &&
                String.Compare(ComponentWizard.DisplayCompType, cmpTypeConn) != 0 &&
                String.Compare(ComponentWizard.DisplayCompType, compTypeClip) != 0 &&
                String.Compare(ComponentWizard.DisplaySubCompType, compTypeClip) != 0 &&
                String.Compare(ComponentWizard.DisplayRouteType, routeTypeMisc) != 0)
            {
                if (!SWApiUtility.IsPartOpen())
                {
                    // No message is shown at this point before the page is refused.
                    return 1;
                }
            }

            // Without the routing add-in flag, the page still opens when the electrical add-in is
            // loaded and the route type is "ElectricalRouting", compared case-insensitively. Any
            // other combination shows the add-in message and refuses the page.
            if (!SldWorksEventHandling.isRtAddinLoaded)
            {
                if (!SWApiUtility.IsElectricalAddinLoaded() || !ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return 1;
                }
            }


            return 0;
        }

        /// <summary>
        /// Posted handler for rename notifications. Only feature renames lead to a new geometry
        /// check and grid layout; renames of other entity types return at once.
        /// </summary>
        void OnRenameItemNotify(object objInfor)
        {
            SWApiUtility.SetWaitCursor();
            // The RenameItemNotify override always posts a c_RenameItemNotify, so this cast
            // matches what it receives.
            c_RenameItemNotify renameNotify = (c_RenameItemNotify)objInfor;

            if (renameNotify.EntityType != (int)swNotifyEntityType_e.swNotifyFeature)
            {
                return;
            }

            CheckGeometry();

            if (this.OwnUserControl != null)
            {
                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Reconciles a sketch's name after a sketch-plane command is cancelled, reporting through
        /// its ref parameters. Path one runs when a sketch was captured: it validates that sketch
        /// and asks the user whether to rename it. Path two runs otherwise: it takes the last added
        /// feature, and if that feature is not in the snapshot it validates it and renames it
        /// without asking. The method returns 0 on every path; any exception sets bCanBeCheck to
        /// false.
        /// </summary>
        private int ChangeSketchName(ref bool bCanBeCheck, ref e_InvalidSketchErrorType errorType, ref bool bInvalidSketchAdded, ref string strErrorMsg)
        {

            try
            {
                // Path one needs both a captured sketch and an expected name; it ends by clearing
                // both fields, whatever the user answers.
                if (m_oldExistSketch != null && m_strFeatureName != null)
                {
                    // The captured sketch is viewed as a Feature so that its name can be read and
                    // set. If that cast gives null, the rename is skipped but the fields are still
                    // cleared below.
                    Feature feat = m_oldExistSketch as Feature;

                    // IsNewFeatureRealAdded searches the document for the feature's current name.
                    // A sketch that is no longer in the feature tree, for example after an undo,
                    // is therefore left alone.
                    if (feat != null && IsNewFeatureRealAdded(feat))
                    {
                        string oldFeatureName= feat.Name; 

                        if (oldFeatureName.Equals(m_strFeatureName) == false)
                        {

                            // First Check if the Sketch is valid or not
                            if (!SWApiUtility.IsSWSketchValid(ComponentWizard, m_oldExistSketch, m_strFeatureName, out errorType, out strErrorMsg))
                            {
                                // An invalid sketch is reported through bInvalidSketchAdded and
                                // strErrorMsg, not renamed. Both fields are dropped so that later
                                // notifications do not try again.
                                bInvalidSketchAdded = true;
                                m_oldExistSketch = null;
                                m_strFeatureName = null;
                                return 0;
                            }

                            // The question shows the change as "old->new", for example "Sketch3->"
                            // followed by the expected sketch name.
                            string strMsg = RTCSResource.LoadResource("RTCW_ChangeName_ExistSketch");
                            strMsg += "\n" + oldFeatureName + "->" + m_strFeatureName;

                            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            // The wizard window is restored before the modal question is asked.
                            OnRequestShowMainWnd();
                            if (MessageBox.Show(strMsg, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                            {
                                feat.Name = m_strFeatureName;
                            }
                            m_strFeatureName = null;
                        }
                    }
                    // Reached whatever the answer and whatever the earlier tests gave, so a
                    // captured sketch is handled only once.
                    m_strFeatureName = null;
                    m_oldExistSketch = null;
                    return 0;
                }

                // Path two: there is no captured sketch, but a name is still pending, for example
                // when AddSketch did not report success.
                if (m_strFeatureName != null && SWApiUtility.GetSWAppObject()!= null)
                {
                    // IActiveDoc2 being null here raises an exception, which the catch at the end
                    // turns into bCanBeCheck = false.
                    Feature latestFeature = SWApiUtility.GetSWAppObject().IActiveDoc2.Extension.GetLastFeatureAdded() as Feature;
                    // ComponentWizardProxy may replace the feature or return null. A null result
                    // ends the method with bCanBeCheck false and m_strFeatureName still set.
                    latestFeature = ComponentWizardProxy.CheckLastAddedFeature(latestFeature);


                    // compare it with the exist features, if it is a new feature, then check if it is a sketch
                    if (latestFeature == null)
                    {
                        bCanBeCheck = false;
                        return 0;
                    }

                    string latestFeatureName = latestFeature.Name; 
                    // Only a feature whose name is missing from the snapshot counts as new. If
                    // GetAllExistFeature was not run before the command, the snapshot may be empty
                    // and any last feature passes this test.
                    if (m_arrExistFeature.Contains(latestFeatureName) == false)
                    {
                        // Validation only applies when the new feature is a sketch. Other new
                        // features go straight to the rename below.
                        ISketch newSketch = latestFeature.GetSpecificFeature2() as ISketch;

                        if (newSketch != null)
                        {
                            if (!SWApiUtility.IsSWSketchValid(ComponentWizard, newSketch, m_strFeatureName, out errorType, out strErrorMsg))
                            {
                                bInvalidSketchAdded = true;
                                // The expected name stays set on this return, so a later
                                // notification can still act on it.
                                return 0;
                            }
                        }

                        // Here the rename happens without a question, and the user is told
                        // afterwards. In path one the user is asked first.
                        if (latestFeatureName.Equals(m_strFeatureName) == false)
                        {
                            latestFeature.Name = m_strFeatureName;
                            string strMsg = RTCSResource.LoadResource("RTCW_Wizard_FeatNameChanged") + m_strFeatureName;
                            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                            MessageBox.Show(strMsg, strCaption);
                        }
                        
                    }
                    // Cleared whether or not a rename happened, so a pre-existing last feature
                    // consumes the pending name as well.
                    m_strFeatureName = null;
                }
            }
            catch
            {
                bCanBeCheck = false;
            }

            return 0;
        }

        /// <summary>
        /// Posted handler for command-close notifications. A switch on the closed command sets two
        /// flags: bCanBeCheck decides whether the wizard window is restored, and bUndo decides
        /// whether the geometry is checked again. After the switch, a feature opened by an Edit
        /// method gets its expected name back. All exceptions are swallowed.
        /// </summary>
        public void OnCommandCloseNotify(object obj)
        {
            try
            {
                c_CommandCloseNotify commandClose = (c_CommandCloseNotify)obj;

                bool bCanBeCheck = false;
                bool bUndo = false;
                bool bInvalidSketchAdded = false;

                string strErrorMsg = "";
                e_InvalidSketchErrorType errorType = e_InvalidSketchErrorType.e_NoError;

                switch (commandClose.Command)
                {
                    // Picking and window-list commands only restore the wizard window.
                    case (int)swCommands_e.swCommands_Pick:
                    case (int)swCommands_e.swCommands_Window_List:
                        bCanBeCheck = true;
                        break;
                    // Both outcomes leave the two flags false, so closing a sketch or 3D sketch
                    // command neither rechecks nor restores the window.
                    case (int)swCommands_e.swCommands_Sketch:
                    case (int)swCommands_e.swCommands_3DSketch:
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelCancel)
                        {
                            bCanBeCheck = false;
                        }
                        break;
                    // Both edit commands restore the window. The geometry is rechecked unless the
                    // command was accepted; for example, a cancel leaves bUndo true and runs
                    // OnCheckGeometry.
                    case (int)swCommands_e.swCommands_EditExtrude:
                        bCanBeCheck = true;
                        bUndo = true;
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelAccept)
                        {
                            bUndo = false;
                        }
                        break;
                    case (int)swCommands_e.swCommands_EditSketch:
                        bCanBeCheck = true;
                        bUndo = true;
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelAccept)
                        {
                            bUndo = false;
                        }
                        break;
                    //swCommands_EditPlane
                    case (int)swCommands_e.swCommands_EditPlane:
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelAccept || commandClose.Reason == (int)swCancelEnum_e.swCancelCancel)
                        {
                            bCanBeCheck = true;
                        }
                        break;
                    // Redo is ignored while the pipe, filter or elbow-arc sketch name is pending.
                    // For other pending names, a cancel reason renames the last added feature when
                    // its type name is "Extrusion" or "ICE" and its name differs, then rechecks.
                    case (int)swCommands_e.swCommands_Redo:
                        if (m_strFeatureName != null)
                        {
                            if (m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch")) ||
                                    m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch")) ||
                                     m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc")))
                            {
                                bCanBeCheck = false;
                            }
                            else
                            {
                                if (commandClose.Reason == (int)swCancelEnum_e.swCancelCancel &&
                                    SWApiUtility.GetSWAppObject() != null)
                                {
                                    Feature latestFeature = SWApiUtility.GetSWAppObject().IActiveDoc2.Extension.GetLastFeatureAdded() as Feature;
                                    string strType = latestFeature.GetTypeName2();
                                    if ((strType.Equals("Extrusion") || strType.Equals("ICE")) && latestFeature.Name.Equals(m_strFeatureName) == false)
                                    {
                                        latestFeature.Name = m_strFeatureName;
                                        // The pending name is consumed here, so the common rename
                                        // block below finds m_strFeatureName null.
                                        m_strFeatureName = null;
                                        bUndo = true;
                                    }
                                }
                            }
                        }
                        break;
                    // On cancel, ChangeSketchName reconciles the sketch name. bUndo is passed as
                    // its bCanBeCheck argument, so a failure inside it also cancels the recheck.
                    // Any other reason captures the sketch that is now active; if one is found,
                    // the window stays small while the user sketches.
                    case (int)swCommands_e.swCommands_SketchPlane:
                        bCanBeCheck = true;
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelCancel)
                        {
                            bUndo = true;

                            ChangeSketchName(ref bUndo, ref errorType, ref bInvalidSketchAdded, ref strErrorMsg);
                        }
                        else
                        {
                            if (SWApiUtility.GetSWAppObject() != null)
                            {
                                // Sleeps on the UI thread for 500 ms before reading the active
                                // sketch, so the wizard does not respond for that time.
                                System.Threading.Thread.Sleep(500);

                                try
                                {
                                    // A failure is swallowed, and m_oldExistSketch then keeps
                                    // whatever value it had before.
                                    SketchManager oldSketchMgr = SWApiUtility.GetSWAppObject().IActiveDoc2.SketchManager; 
                                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                                    
                                }
                                catch
                                {
                                   
                                }

                                if (m_oldExistSketch != null)
                                {
                                    bCanBeCheck = false;
                                }
                            }
                        }
                        break;
                    // Extruded-cut commands restore the window only on accept or cancel.
                    case (int)swCommands_e.swCommands_ExtrusionCut:
                        bCanBeCheck = false;
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelCancel ||
                            commandClose.Reason == (int)swCancelEnum_e.swCancelAccept)
                        {
                            bCanBeCheck = true;
                        }
                        break;
                    // The axis property-manager command follows the same accept-or-cancel rule.
                    case (int)swCommands_e.swCommands_AxisPMUsercontrol:
                        if (commandClose.Reason == (int)swCancelEnum_e.swCancelCancel ||
                            commandClose.Reason == (int)swCancelEnum_e.swCancelAccept)
                        {
                            bCanBeCheck = true;
                        }
                        break;
                    // This command only triggers a recheck.
                    case (int)swCommands_e.swCommands_cl_c1_GroupBox:
                        bUndo = true;
                        break;
                    default:
                        break;
                }

                // Restores the name of a feature opened by an Edit method if the command left it
                // with a different name. Both fields are cleared only when a rename happens; when
                // the names already match, they stay set for later notifications.
                if (m_curEditFeature != null && m_strFeatureName != null)
                {
                    // if the feature has been renamed explicitly in the post command notify, then do not touch
                    // else restore the name    
                    if (m_curEditFeature.Name.Equals(m_strFeatureName) == false)
                    {
                        m_curEditFeature.Name = m_strFeatureName;

                        m_curEditFeature = null;
                        m_strFeatureName = null;
                    }
                }

                // OnCheckGeometry rechecks, shows the change message, and lays out the grid.
                if (bUndo)
                {
                    OnCheckGeometry();
                }

                // The window is only restored when the wizard itself shrank for this command. The
                // flag is reset so that later closes do not restore it again.
                if (bCanBeCheck && isCommandInvokedFromRLM)
                {
                    OnRequestShowMainWnd();
                    isCommandInvokedFromRLM = false;
                    // An invalid-sketch warning from ChangeSketchName is only shown inside this
                    // branch.
                    if (bInvalidSketchAdded)
                    {
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        MessageBox.Show(strErrorMsg, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }


            }
            catch
            {
            }
        }

        /// <summary>
        /// Full refresh: it clears the change-name list, checks the geometry, shows the change
        /// message, checks again if that message returns true, and lays out the grid. Unlike the
        /// other handlers, it does not test OwnUserControl for null before the layout call.
        /// </summary>
        public void OnCheckGeometry()
        {
            SWApiUtility.SetWaitCursor();

            ComponentWizard.s_changeSwFeature.ClearListChangeName();
            this.CheckGeometry();

            //show exist definitions warning message, use the change feature name hashtable.
            if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
            {
                this.CheckGeometry();
            }
            (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Posted handler for added items. When a name is pending, the added feature is renamed to
        /// it; the pipe, filter and elbow-arc sketch names are skipped here, and ChangeSketchName
        /// handles those. The handler then rechecks, prepares the next clip-axis name if needed,
        /// restores the window, and lays out the grid.
        /// </summary>
        public void OnAddItemNotify(object obj)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                
                // Copied because the rename below clears m_strFeatureName, and the clip-axis step
                // further down still needs the name.
                string addFeatureName = m_strFeatureName;

                if (m_strFeatureName != null && 
                    m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch")) == false &&
                     m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch")) == false &&
                      m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc")) == false)
                {
                    c_AddItemNotify addItem = (c_AddItemNotify)obj;

                    // The feature is looked up through PartDoc or AssemblyDoc depending on the
                    // active document type. Any other document type returns at the default case,
                    // skipping the recheck and layout below.
                    ModelDoc2 swModel = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                    if (swModel != null)
                    {
                        switch (swModel.GetType())
                        {
                            case (int)swDocumentTypes_e.swDocPART:
                                PartDoc edittingPart = SWApiUtility.GetSWAppObject().IActiveDoc2 as PartDoc;
                                // The feature is found by the item name from the notification. A
                                // null result leaves the pending name in place.
                                Feature addFeature = edittingPart != null ? edittingPart.FeatureByName(addItem.ItemName) as Feature : null;
                                if (addFeature != null)
                                {
                                    if (addFeature.Name.Equals(m_strFeatureName) == false)
                                    {
                                        addFeature.Name = m_strFeatureName;
                                        // Cleared only after an actual rename. If the feature
                                        // already has the expected name, the name stays pending.
                                        m_strFeatureName = null;
                                    }
                                }
                                break;
                            case (int)swDocumentTypes_e.swDocASSEMBLY:
                                AssemblyDoc edittingAssem = SWApiUtility.GetSWAppObject().IActiveDoc2 as AssemblyDoc;
                                Feature newFeature = edittingAssem != null ? edittingAssem.FeatureByName(addItem.ItemName) as Feature : null;
                                if (newFeature != null)
                                {
                                    if (newFeature.Name.Equals(m_strFeatureName) == false)
                                    {
                                        newFeature.Name = m_strFeatureName;
                                        m_strFeatureName = null;
                                    }
                                }

                                break;
                            // do nothing else 
                            default:
                                return;
                        }

                     
                    }
                }


                // recheck the geometry
                ComponentWizard.s_changeSwFeature.ClearListChangeName();
                // Rechecked after the change-name list was cleared, so the message below only
                // reports changes found by this check.
                this.CheckGeometry();
                
                //if clipaxis, need to change feat name (hack)
                string strClipAxisName = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");
                // When the added feature was a clip axis, the name for the next clip axis is
                // generated from the clip-axis geometry that was just found. That name becomes
                // pending, so the next added axis is renamed to it.
                if (addFeatureName != null && addFeatureName.Contains(strClipAxisName))
                {
                    string strLocalName = "";
                    SWGeometyObj curGeom = this.ComponentWizard.SWExistGeometries.GetSpecificSWGeometry(strClipAxisName, out strLocalName);

                    if (curGeom != null)
                    {
                        m_strFeatureName = ComponentWizardProxy.GenerateClipAxisName(curGeom, strClipAxisName);
                    }
                }
                

              //If SldWorkspane is in Select state then dont pick the App in top of SldWorks
                if (!SWApiUtility.IsPropertyManagerPagePinned())
                {
                    // The wizard window is restored unless the property-manager page is pinned.
                    OnRequestShowMainWnd();
                }

                // A true result from the message box means names were changed, so the geometry is
                // checked once more.
                if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
                {
                    this.CheckGeometry();
                }

                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                SWApiUtility.SetNormalCursor();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Posted handler for deletions. It rechecks and lays out the grid for any deleted entity;
        /// the posted data is not read.
        /// </summary>
        public void OnDeleteItemNotify(object obj)
        {
            SWApiUtility.SetWaitCursor();
            this.CheckGeometry();

            if (this.OwnUserControl != null)
            {
                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// FeatureManagerTreeRebuildNotify posts here, so tree rebuilds have no effect on the page.
        /// </summary>
        public void OnFeatureManagerTreeRebuildNotify()
        {
        }

        /// <summary>
        /// After an undo, the geometry is rechecked and the grid is laid out again.
        /// </summary>
        public void OnUndoPostNotify()
        {
            SWApiUtility.SetWaitCursor();
            this.CheckGeometry();

            if (this.OwnUserControl != null)
            {
                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }
        /// <summary>
        /// After a redo, the geometry is rechecked and the grid is laid out again.
        /// </summary>
        public void OnRedoPostNotify()
        {
            SWApiUtility.SetWaitCursor();
            this.CheckGeometry();

            if (this.OwnUserControl != null)
            {
                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
            }
            SWApiUtility.SetNormalCursor();
        }
        /// <summary>
        /// Each SolidWorks notify override follows this pattern: wrap the handler in a callback,
        /// Post it to the captured context, and return 0 at once. Post does not wait, so the
        /// handler runs after SolidWorks gets its return value. Exceptions from posting are
        /// swallowed.
        /// </summary>
        public override int FeatureManagerTreeRebuildNotify()
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback filterUIUpdateCallback = (state) =>
                {
                    OnFeatureManagerTreeRebuildNotify();
                };

                m_uiSyncContext.Post(filterUIUpdateCallback, null);
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnCommandCloseNotify(state);
                };

                // The command id and close reason travel as the state object, and
                // OnCommandCloseNotify casts them back to c_CommandCloseNotify.
                m_uiSyncContext.Post(updatePMCallback, new c_CommandCloseNotify(Command, reason));
                // This check runs right away on the calling thread, before the posted handler. So
                // when the routing add-in flag is false, the wizard returns to its first page
                // before the close is processed.
                if (!SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int RenameItemNotify(int EntityType, string oldName, string NewName)
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnRenameItemNotify(state);
                };

                // The entity type and both names are posted together. OnRenameItemNotify only uses
                // the entity type.
                m_uiSyncContext.Post(updatePMCallback, new c_RenameItemNotify(EntityType, oldName, NewName));
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int AddItemNotify(int EntityType, string itemName)
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnAddItemNotify(state);
                };

                // The entity type and item name are posted. OnAddItemNotify looks up the added
                // feature by the item name.
                m_uiSyncContext.Post(updatePMCallback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnDeleteItemNotify(state);
                };

                // A c_AddItemNotify carries the data here too, but OnDeleteItemNotify ignores its
                // argument.
                m_uiSyncContext.Post(updatePMCallback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (Exception)
            {
            }
            return 0;
        }

        public override int UndoPostNotify()
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnUndoPostNotify();
                };

                // No state is needed; the handler rechecks the whole document.
                m_uiSyncContext.Post(updatePMCallback, null);
            }
            catch
            {
            }
            return 0;
        }

        public override int RedoPostNotify()
        {
            try
            {
                // change the busniess logic back to the synchronization context
                SendOrPostCallback updatePMCallback = (state) =>
                {
                    OnRedoPostNotify();
                };

                // No state is needed; the handler rechecks the whole document.
                m_uiSyncContext.Post(updatePMCallback, null);
            }
            catch
            {
            }

            return 0;
        }
        /// <summary>
        /// Raised by OnRequestShowMainWnd whenever the wizard returns to the front after work in
        /// SolidWorks.
        /// </summary>
        public event EventHandler RequestShowMainWnd;
        /// <summary>
        /// Raised by OnRequestSmallMainWnd just before control passes to a SolidWorks command.
        /// </summary>
        public event EventHandler RequestSmallMainWnd;
        /// <summary>
        /// Raised by OnRequestLayOutGrid for listeners that lay out the grid.
        /// </summary>
        public event EventHandler RequestLayOutGrid;
        public void OnRequestLayOutGrid()
        {
            // Copied to a local so that an unsubscribe between the null test and the call cannot
            // leave a null delegate to invoke.
            EventHandler handler = RequestLayOutGrid;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
        /// <summary>
        /// Raises RequestShowMainWnd if anyone subscribed, then calls
        /// RLMMainWindowMinMax.RestoreRLMWindow whether or not anyone did.
        /// </summary>
        public void OnRequestShowMainWnd()
        {
            EventHandler handler = RequestShowMainWnd;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// Shrinks the wizard and marks the command as started from the wizard.
        /// OnCommandCloseNotify reads that mark to restore the window once the command closes.
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            EventHandler handler = RequestSmallMainWnd;

            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            
            isCommandInvokedFromRLM = true;
        }

        #endregion

        #region '--- Private Methods'
        /// <summary>
        /// Every geometry check in this class goes through here. The page model itself is passed to
        /// the proxy, which reads and updates the page's state.
        /// </summary>
        private void CheckGeometry()
        {
            ComponentWizardProxy.CheckGeometryOtherPointsNew(this);
        }


        #region '--- axis relative'

        /// <summary>
        /// Handles the "Existing" answer for axes. It lists every RefAxis feature, lets the user
        /// pick one in MessageWindow, and renames the pick to strNewAxisName unless some feature
        /// already has that name. The picked name comes back through
        /// ComponentWizard.ToBeEditFeatureName and is matched against the list. The method returns
        /// 0 on every path.
        /// </summary>
        private int ChangeExistAxisName(string strNewAxisName)
        {
            SWApiUtility.SetWaitCursor();
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            List<Feature> arrFeatures = SWApiUtility.GetExistFeatureInCurModelDoc2("RefAxis");
            // With no reference axes, there is nothing to pick, so an information message is shown
            // and the cursor is reset.
            if (arrFeatures.Count == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_NoAxisExist_NEW"), strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                SWApiUtility.SetNormalCursor();
                return 0;
            }

            List<string> strNames = new List<string>();
            for (int i = 0; i < arrFeatures.Count; i++)
            {
                string strName = arrFeatures[i].Name;
                strNames.Add(strName);
            }

            MessageWindow messageWindow = new MessageWindow();
            string strMsg = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");
            messageWindow.InitComboBoxList(strNames, this, strMsg);
            // ShowDialog returns a nullable bool, and GetValueOrDefault treats a null result the
            // same as false, that is, as a cancel.
            if (messageWindow.ShowDialog().GetValueOrDefault())
            {
                for (int i = 0; i < arrFeatures.Count; i++)
                {
                    if (arrFeatures[i].Name.Equals(this.ComponentWizard.ToBeEditFeatureName))
                    {
                        // The snapshot includes the picked axis itself. Picking an axis that
                        // already has strNewAxisName therefore ends in the already-exists message.
                        GetAllExistFeature();
                        bool bExist = false;
                        foreach (string strName in m_arrExistFeature)
                        {
                            if (strName.Equals(strNewAxisName))
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if (bExist)
                        {
                            MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist")+ "\n" + strNewAxisName + " .",
                                strCaption,  MessageBoxButton.OK, MessageBoxImage.Information);
                            return 0;
                        }

                        // After the rename, the geometry is rechecked and the grid laid out before
                        // the user is told, so the grid shows the new name when the message
                        // appears.
                        arrFeatures[i].Name = strNewAxisName;
                        this.CheckGeometry();
                        if (this.OwnUserControl != null)
                        {
                            (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                        }
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_SelAxisNameChanged") + strNewAxisName + " .",
                               strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// Same flow as ChangeExistAxisName, for CoordSys features: list them, let the user pick
        /// one, refuse a name already in use, rename, recheck, lay out and confirm. With no
        /// coordinate systems, it only shows a message.
        /// </summary>
        private int ChangeExistCoordSysName(string strNewName)
        {
            SWApiUtility.SetWaitCursor();
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            List<Feature> arrFeatures = SWApiUtility.GetExistFeatureInCurModelDoc2("CoordSys");
            if (arrFeatures.Count == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_NoCoordSysExist"), strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                SWApiUtility.SetNormalCursor();
                return 0;
            }

            List<string> strNames = new List<string>();
            for (int i = 0; i < arrFeatures.Count; i++)
            {
                string strName = arrFeatures[i].Name;
                strNames.Add(strName);
            }

            MessageWindow messageWindow = new MessageWindow();
            string strMsg = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");
            messageWindow.InitComboBoxList(strNames, this, strMsg);
            if (messageWindow.ShowDialog().GetValueOrDefault())
            {
                for (int i = 0; i < arrFeatures.Count; i++)
                {
                    if (arrFeatures[i].Name.Equals(this.ComponentWizard.ToBeEditFeatureName))
                    {
                        // As with axes, the snapshot includes the picked feature, so a pick that
                        // already has the target name is reported as a duplicate.
                        GetAllExistFeature();
                        bool bExist = false;
                        foreach (string strExistName in m_arrExistFeature)
                        {
                            if (strExistName.Equals(strNewName))
                            {
                                bExist = true;
                                break;
                            }
                        }
                        if (bExist)
                        {
                            MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist")+ "\n" + strNewName + " .",
                                strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                            return 0;
                        }

                        arrFeatures[i].Name = strNewName;
                        this.CheckGeometry();
                        if (this.OwnUserControl != null)
                        {
                            (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                        }
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCoordSysNameChanged") + strNewName + " .",
                               strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        #endregion

        #region '--- sketch relative'

        /// <summary>
        /// Same flow for sketches, with two differences. The duplicate check is skipped when the
        /// picked sketch already has the target name, and the sketch must pass IsSWSketchValid
        /// under the new name before it is renamed.
        /// </summary>
        private int ChangeExistSketchName(string strNewName)
        {
            SWApiUtility.SetWaitCursor();
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            // ProfileFeature entries are kept only when their specific feature is an ISketch.
            List<Feature> listFeatures = SWApiUtility.GetExistFeatureInCurModelDoc2("ProfileFeature");
            List<Feature> arrFeatures = new List<Feature>();
            for (int i = 0; i < listFeatures.Count; i++)
            {
                if ((listFeatures[i].GetSpecificFeature2() as ISketch) != null)
                {
                    arrFeatures.Add(listFeatures[i]);
                }
            }
            if (arrFeatures.Count == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_NoSketchExist"), strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                SWApiUtility.SetNormalCursor();
                return 0;
            }

            List<string> strNames = new List<string>();
            for (int i = 0; i < arrFeatures.Count; i++)
            {
                string strName = arrFeatures[i].Name;
                strNames.Add(strName);
            }

            MessageWindow messageWindow = new MessageWindow();
            string strMsg = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");
            messageWindow.InitComboBoxList(strNames, this, strMsg);
            if (messageWindow.ShowDialog().GetValueOrDefault())
            {
                for (int i = 0; i < arrFeatures.Count; i++)
                {
                    string currtName = arrFeatures[i].Name;
                    if (currtName.Equals(this.ComponentWizard.ToBeEditFeatureName))
                    {
                        // Skipping the snapshot here lets the user re-pick a sketch that already
                        // has the target name, which is then only validated and reported.
                        if (currtName.Equals(strNewName) == false)
                        {
                            GetAllExistFeature();
                            bool bExist = false;
                            foreach (string strExistName in m_arrExistFeature)
                            {
                                if (strExistName.Equals(strNewName))
                                {
                                    bExist = true;
                                    break;
                                }
                            }
                            if (bExist)
                            {
                                MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist")+ "\n" + strNewName + " .",
                                    strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                                return 0;
                            }
                        }

                        // validate the sketch
                        ISketch newExistSketch = arrFeatures[i].GetSpecificFeature2() as ISketch;
                        e_InvalidSketchErrorType errorType;
                        string strErrorMsg;
                        // Validation runs against the new name before anything is renamed, so an
                        // invalid sketch keeps its old name and the error text is shown.
                        if (!SWApiUtility.IsSWSketchValid(ComponentWizard, newExistSketch, strNewName, out errorType, out strErrorMsg))
                        {
                             MessageBox.Show(strErrorMsg, strCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                             return 0;
                        }

                        arrFeatures[i].Name = strNewName;
                        this.CheckGeometry();
                        if (this.OwnUserControl != null)
                        {
                            (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                        }
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_SelSketchNameChanged") + strNewName + " .",
                               strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        #endregion

        #region '--- dimension relative'

        /// <summary>
        /// Names a dimension of the sketch strSketchName. When the sketch has dimensions, the user
        /// picks New, Existing or Cancel, mapped to Yes, No and Cancel. New, or a sketch with no
        /// dimensions, opens the sketch for editing and hands over to SolidWorks. Existing renames
        /// the picked dimension and rolls the rename back if the invalid-sketch message reports a
        /// problem.
        /// </summary>
        private int ChangeExistDimName(string strSketchName, string strNewDimName)
        {

            SWApiUtility.SetWaitCursor();

            List<string> strNames;
            // The names list is filled in parallel with the returned dimensions, and the rename
            // below relies on matching indexes.
            List<Dimension> arrDimensions = SWApiUtility.GetSketchDimemsions(strSketchName, out strNames);

            if (strNames.Count > 0)
            {
                string strMessage = RTCSResource.LoadResource("RTCW_ADD_DimQuestion");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
                System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information); 
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    // The feature snapshot is taken before the sketch opens, so the features the
                    // user adds can be told apart afterwards.
                    GetAllExistFeature();
                    ComponentWizardProxy.EditSketchByName(strSketchName);
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else if (result == System.Windows.MessageBoxResult.No)
                {
                    MessageWindow messageWindow = new MessageWindow();
                    string strMsg = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");
                    messageWindow.InitComboBoxList(strNames, this, strMsg);
                    if (messageWindow.ShowDialog().GetValueOrDefault())
                    {
                        SWApiUtility.SetWaitCursor();
                        for (int i = 0; i < strNames.Count; i++)
                        {
                            if (strNames[i].Equals(this.ComponentWizard.ToBeEditFeatureName))
                            {
                                // The old name is kept so that the rename can be undone below.
                                string strOldName = arrDimensions[i].Name;
                                arrDimensions[i].Name = strNewDimName;
                                this.CheckGeometry();
                                //show exist definitions warning message, use the change feature name hashtable.
                                if (ComponentWizard.s_changeSwFeature.ShowInvalidSketchMessage() != 0)
                                {
                                    arrDimensions[i].Name = strOldName;
                                    break;
                                }
                                if (this.OwnUserControl != null)
                                {
                                    (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                                }
                                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelDimNameChanged") + strNewDimName + " .",
                                   strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                                break;
                            }
                        }
                        SWApiUtility.SetNormalCursor();
                    }
                }
            }
            else // if no dimension, show it.
            {
                // With no dimensions to pick from, the sketch is opened directly, as for the New
                // answer.
                GetAllExistFeature();
                ComponentWizardProxy.EditSketchByName(strSketchName);
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            SWApiUtility.SetNormalCursor();

            return 0;
        }

        #endregion

        /// <summary>
        /// Returns true when any feature of the active document has exactly the name
        /// strFeatureName; suppression is not examined. The snapshot is emptied afterwards, which
        /// is why callers that need it later call GetAllExistFeature again.
        /// </summary>
        private bool IsSuppressFeatureExist(string strFeatureName)
        {
            SWApiUtility.SetWaitCursor();
            GetAllExistFeature();
            bool bExist = false;
            foreach (string strExistName in m_arrExistFeature)
            {
                if (strExistName.Equals(strFeatureName))
                {
                    bExist = true;
                    break;
                }
            }
            m_arrExistFeature.Clear();
            SWApiUtility.SetNormalCursor();
            return bExist;
        }

        /// <summary>
        /// Deletes one geometry item according to its type. The name is resolved first through the
        /// alternate-name fallback. Axes, the coordinate system, the extrusion and the thin sweep
        /// are deleted through ComponentWizardProxy. Dimension types open their host sketch, delete
        /// the dimension and then recheck. Sketch types ask before deleting child features. Unknown
        /// types do nothing. The method returns 0 on every path.
        /// </summary>
        private int DeleteOneGeometry(SWGeometryTypeName oneGeometry)
        {
            string strGeometryName = oneGeometry.GeometryName;

            // When no feature has the stored name, the alternate name from the component is tried.
            // For an alternate "X@Y", only "Y" is looked up, but "X@Y" becomes the name used for
            // the deletion.
            if (SWApiUtility.GetFeatureByName(strGeometryName) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strGeometryName);

                if (strAlternateName.Contains("@")) // alternate name format from GetAlternateNameFromComponent is the component name @ name.
                {
                    int i = strAlternateName.IndexOf("@");

                    if (SWApiUtility.GetFeatureByName(strAlternateName.Substring(i + 1)) != null)
                        strGeometryName = strAlternateName;
                }
                else if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                    strGeometryName = strAlternateName;
            }
            // Only the dimension branches call CheckGeometry and lay out the grid here; the other
            // branches do not recheck here.
            switch (oneGeometry.eType)
            {
                case e_WizardGeometryType.e_ClipAxis:
                case e_WizardGeometryType.e_RotationAxis:
                case e_WizardGeometryType.e_VerticalAxis:
                case e_WizardGeometryType.e_OletAxis:
                case e_WizardGeometryType.e_AlignmentAxis:
                    ComponentWizardProxy.DeleteAxis(strGeometryName);
                    break;
                case e_WizardGeometryType.e_CoordinateSystem:
                    ComponentWizardProxy.DeleteCoordinateSystem(strGeometryName);
                    break;
                case e_WizardGeometryType.e_ElbowArcBendAngle:
                case e_WizardGeometryType.e_ElbowArcBendRadius:
                    // The dimension belongs to the elbow-arc sketch, whose name is resolved with
                    // the same alternate-name fallback.
                    string strElbowArcSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");

                    if (SWApiUtility.GetFeatureByName(strElbowArcSketchName) == null)
                    {
                        string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strElbowArcSketchName);

                        if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                            strElbowArcSketchName = strAlternateName;
                    }

                    // Dimensions are deleted inside an open sketch, so the sketch is opened for
                    // editing if it is not already active.
                    if (SWApiUtility.IsSketchActived(strElbowArcSketchName) == false)
                    {
                        ComponentWizardProxy.EditSketchByName(strElbowArcSketchName);
                    }
                    string strElbowArcModelFileName = "";
                    SWApiUtility.GetModelFileName(out strElbowArcModelFileName);

                    // The full dimension name is the geometry name, '@', and the model file name.
                    // For example, geometry "D1" and model name "M" give "D1@M".
                    ComponentWizardProxy.DeleteDimension(strGeometryName + "@" + strElbowArcModelFileName);

                    // The sketch is left after the deletion whether or not this method opened it.
                    SWApiUtility.ExitSketch();
                    this.CheckGeometry();
                    if (this.OwnUserControl != null)
                    {
                        (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                    }
                    break;
                case e_WizardGeometryType.e_FilterSketchInnerDiameter:
                case e_WizardGeometryType.e_FilterSketchNominalDiameter:
                case e_WizardGeometryType.e_FilterSketchOuterDiameter:
                case e_WizardGeometryType.e_FilterSketchNominalWidth:
                case e_WizardGeometryType.e_FilterSketchNominalHeight:
                    // Filter-sketch dimensions use the same steps: resolve the sketch, open it,
                    // delete the dimension, leave the sketch, recheck.
                    string strFilterSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
                    if (SWApiUtility.GetFeatureByName(strFilterSketchName) == null)
                    {
                        string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketchName);

                        if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                            strFilterSketchName = strAlternateName;
                    }

                    if (SWApiUtility.IsSketchActived(strFilterSketchName) == false)
                    {
                        ComponentWizardProxy.EditSketchByName(strFilterSketchName);
                    }
                    string strFilterModelFileName = "";
                    SWApiUtility.GetModelFileName(out strFilterModelFileName);


                    ComponentWizardProxy.DeleteDimension(strGeometryName + "@" + strFilterModelFileName);

                    SWApiUtility.ExitSketch();
                    this.CheckGeometry();
                    if (this.OwnUserControl != null)
                    {
                        (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                    }
                    break;
                case e_WizardGeometryType.e_PipeSketchInnerDiameter:
                case e_WizardGeometryType.e_PipeSketchOuterDiameter:
                case e_WizardGeometryType.e_ODofBranchPipeDim:
                    // Pipe-sketch dimensions, including the branch-pipe outside diameter, use the
                    // same steps with the pipe sketch.
                    string strPipeSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
                    if (SWApiUtility.GetFeatureByName(strPipeSketchName) == null)
                    {
                        string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketchName);

                        if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                            strPipeSketchName = strAlternateName;
                    }

                    if (SWApiUtility.IsSketchActived(strPipeSketchName) == false)
                    {
                        ComponentWizardProxy.EditSketchByName(strPipeSketchName);
                    }
                    string strPipeModelFileName = "";
                    SWApiUtility.GetModelFileName(out strPipeModelFileName);

                   
                    ComponentWizardProxy.DeleteDimension(strGeometryName + "@" + strPipeModelFileName);

                    SWApiUtility.ExitSketch();
                    this.CheckGeometry();
                    if (this.OwnUserControl != null)
                    {
                        (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                    }
                    break;
                case e_WizardGeometryType.e_ElbowArcSketch:
                    // A sketch with no child features is deleted straight away, after leaving it
                    // if it is active.
                    if (SWApiUtility.IsFeatureIncludeChild(strGeometryName) == false)
                    {
                        if (SWApiUtility.IsSketchActived(strGeometryName))
                        {
                            SWApiUtility.ExitSketch();
                        }
                        ComponentWizardProxy.DeleteSketch(strGeometryName);
                    }
                    else
                    {
                        string strMsg = RTCSResource.LoadResource("RTCW_DelGeometry_DelChildFeatures");
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        // No is the default button, so deleting the child features needs an
                        // explicit Yes.
                        if (MessageBox.Show(strMsg, strCaption, 
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            if (SWApiUtility.IsSketchActived(strGeometryName))
                            {
                                SWApiUtility.ExitSketch();
                            }
                            // Children are deleted before the sketch that they depend on.
                            ComponentWizardProxy.DeleteFeatureWithChildren(SWApiUtility.GetFeatureByName(strGeometryName));
                            ComponentWizardProxy.DeleteSketch(strGeometryName);
                        }
                    }
                    break;
                case e_WizardGeometryType.e_FilterSketch:
                    if (SWApiUtility.IsFeatureIncludeChild(strGeometryName) == false)
                    {
                        if (SWApiUtility.IsSketchActived(strGeometryName))
                        {
                            SWApiUtility.ExitSketch();
                        }
                        ComponentWizardProxy.DeleteSketch(strGeometryName);
                    }
                    else
                    {
                        string strMsg = RTCSResource.LoadResource("RTCW_DelGeometry_DelChildFeatures");
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        if (MessageBox.Show(strMsg, strCaption,
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            if (SWApiUtility.IsSketchActived(strGeometryName))
                            {
                                SWApiUtility.ExitSketch();
                            }
                            ComponentWizardProxy.DeleteFeatureWithChildren(SWApiUtility.GetFeatureByName(strGeometryName));
                            ComponentWizardProxy.DeleteSketch(strGeometryName);
                        }
                    }
                    break;
                case e_WizardGeometryType.e_PipeSketch:
                    if (SWApiUtility.IsFeatureIncludeChild(strGeometryName) == false)
                    {
                        if (SWApiUtility.IsSketchActived(strGeometryName))
                        {
                            SWApiUtility.ExitSketch();
                        }
                        ComponentWizardProxy.DeleteSketch(strGeometryName);
                    }
                    else
                    {
                        string strMsg = RTCSResource.LoadResource("RTCW_DelGeometry_DelChildFeatures");
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        if (MessageBox.Show(strMsg, strCaption,
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            if (SWApiUtility.IsSketchActived(strGeometryName))
                            {
                                SWApiUtility.ExitSketch();
                            }
                            ComponentWizardProxy.DeleteFeatureWithChildren(SWApiUtility.GetFeatureByName(strGeometryName));
                            ComponentWizardProxy.DeleteSketch(strGeometryName);
                        }
                    }
                    break;
                // The extrusion and the thin sweep are deleted by name through their dedicated
                // proxy calls.
                case e_WizardGeometryType.e_ExtrusionFeature:
                    ComponentWizardProxy.DeleteExtrusionFeature(strGeometryName);
                    break;
                case e_WizardGeometryType.e_ThinSweepFeature:
                    ComponentWizardProxy.DeleteThinSweepFeature(strGeometryName);
                    break;
                case e_WizardGeometryType.e_DuctSketch:
                    if (SWApiUtility.IsFeatureIncludeChild(strGeometryName) == false)
                    {
                        if (SWApiUtility.IsSketchActived(strGeometryName))
                        {
                            SWApiUtility.ExitSketch();
                        }
                        ComponentWizardProxy.DeleteSketch(strGeometryName);
                    }
                    else
                    {
                        string strMsg = RTCSResource.LoadResource("RTCW_DelGeometry_DelChildFeatures");
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        if (MessageBox.Show(strMsg, strCaption,
                            MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                        {
                            if (SWApiUtility.IsSketchActived(strGeometryName))
                            {
                                SWApiUtility.ExitSketch();
                            }
                            ComponentWizardProxy.DeleteFeatureWithChildren(SWApiUtility.GetFeatureByName(strGeometryName));
                            ComponentWizardProxy.DeleteSketch(strGeometryName);
                        }
                    }
                    break;
                case e_WizardGeometryType.e_DuctSketchHeight:
                case e_WizardGeometryType.e_DuctSketchWidth:
                    // Duct-sketch height and width dimensions follow the same open, delete and
                    // leave steps as the other sketch dimensions.
                    string strDuctSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
                    if (SWApiUtility.GetFeatureByName(strDuctSketchName) == null)
                    {
                        string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strDuctSketchName);

                        if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                            strDuctSketchName = strAlternateName;
                    }

                    if (SWApiUtility.IsSketchActived(strDuctSketchName) == false)
                    {
                        ComponentWizardProxy.EditSketchByName(strDuctSketchName);
                    }
                    string strDuctModelFileName = "";
                    SWApiUtility.GetModelFileName(out strDuctModelFileName);

                    ComponentWizardProxy.DeleteDimension(strGeometryName + "@" + strDuctModelFileName);

                    SWApiUtility.ExitSketch();
                    this.CheckGeometry();
                    if (this.OwnUserControl != null)
                    {
                        (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                    }
                    break;
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Drops the pending rename so that a name left over from an earlier command cannot rename
        /// the wrong feature. m_oldExistSketch is not touched here.
        /// </summary>
        private void ClearCurrentMember()
        {
            m_curEditFeature = null;
            m_strFeatureName = null;
        }
        #endregion

        #region '--- Geometry relative'
        /// <summary>
        /// Public entry for deleting one grid item. It does nothing while another command's
        /// property-manager page is open. Otherwise it asks for confirmation unless the user chose
        /// "do not show again" for this page. Only a "Yes" result from the dialog deletes; any
        /// other result cancels.
        /// </summary>
        public override void DeleteGeometry(object objGeometryName)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strDeleteMsg = RTCSResource.LoadResource("RTCW_DelFeat_ConfirmMsg");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

            DoNotShowAgain dno = new DoNotShowAgain();

            if (!DoNotShowAgain.GetDoNotShowAgainCheckStatus(this.DisplayName))
            {
                if (dno.Show(strDeleteMsg, this.DisplayName,true, true) == "Yes")
                {
                    SWApiUtility.SetWaitCursor();
                    // The argument must be an SWGeometryTypeName; the direct cast throws for any
                    // other type.
                    DeleteOneGeometry((SWGeometryTypeName)objGeometryName);
                    SWApiUtility.SetNormalCursor();
                }
            }

            else
            {
                SWApiUtility.SetWaitCursor();
                DeleteOneGeometry((SWGeometryTypeName)objGeometryName);
                SWApiUtility.SetNormalCursor();
            }
        }

        #region '--- axis'

        /// <summary>
        /// Adds a clip axis. The target name is generated from the existing clip-axis geometry, and
        /// without that geometry the method returns at once. New refuses a name that is already
        /// taken, otherwise starts the axis command and makes the name pending for OnAddItemNotify.
        /// Existing renames a picked axis through ChangeExistAxisName.
        /// </summary>
        public override void AddClipAxis()
        {      
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            String strClipAxisName = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");
            string strLocalName = "";
            SWGeometyObj curGeom = this.ComponentWizard.SWExistGeometries.GetSpecificSWGeometry(strClipAxisName, out strLocalName);
            if (curGeom == null)
            {
                return;
            }
            
            string strFeatName = ComponentWizardProxy.GenerateClipAxisName(curGeom, strClipAxisName);
            string strMessage = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                // Any existing feature with the target name blocks the new axis, and the user is
                // told which name is taken.
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // The name only becomes pending, and the wizard only shrinks, when the proxy
                // reports that the axis command started.
                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistAxisName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the axis named by obj for editing. The wizard window shrinks only when the proxy
        /// reports success.
        /// </summary>
        public override void EditClipAxis(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            if (ComponentWizardProxy.EditAxis(obj.ToString()))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- rotation geometry'
        /// <summary>
        /// Same New, Existing and Cancel flow as AddClipAxis, with the fixed axis-of-rotation name
        /// as the target.
        /// </summary>
        public override void AddRotationAxis()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            
            ClearCurrentMember();
            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistAxisName(strFeatName);
            }
        }
        /// <summary>
        /// Opens the axis of rotation for editing by its fixed name; m_curEditFeature is not set,
        /// so no name is restored when the command closes.
        /// </summary>
        public override void EditRotationAxis(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            
            ClearCurrentMember();
            if (ComponentWizardProxy.EditAxis(RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation")))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- vertical geometry'
        /// <summary>
        /// Same flow as AddRotationAxis, with the fixed vertical-axis name as the target.
        /// </summary>
        public override void AddVerticalAxis()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_Vertical");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistAxisName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the vertical axis by its fixed name and shrinks the wizard when the proxy reports
        /// success.
        /// </summary>
        public override void EditVerticalAxis(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            
            ClearCurrentMember();
            if (ComponentWizardProxy.EditAxis(RTCSResource.LoadResource("RTCW_FuncPoint_Vertical")))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '---coordinator system'
        /// <summary>
        /// Same New, Existing and Cancel flow as the axis methods, for the coordinate system;
        /// Existing goes to ChangeExistCoordSysName.
        /// </summary>
        public override void AddCoordinateSystem()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
       
            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_CoordSysQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddCoordinateSystem())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                ChangeExistCoordSysName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the coordinate system by its fixed name for editing and shrinks the wizard when
        /// the proxy reports success.
        /// </summary>
        public override void EditCoordinateSystem(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            
            ClearCurrentMember();

            if (ComponentWizardProxy.EditCoordinateSystem(RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem")))
            {
                OnRequestSmallMainWnd();
            }
        }

        #endregion

        #region '---pipe sketch' 
        /// <summary>
        /// Starts a new pipe sketch, or renames an existing sketch on Existing. The pipe-sketch
        /// name is skipped by OnAddItemNotify, so the new sketch is named later by ChangeSketchName
        /// from the sketch-plane close, using m_oldExistSketch and the snapshot.
        /// </summary>
        public override void AddPipeSketch()
        {
            try
            {
                // take care only one PM page at a time might be opened, it should  cancel first
                if (SWApiUtility.IsAnotherCommandsPMActive())
                {
                    return;
                }

                ClearCurrentMember();
                String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

                string strMessage = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                string[] buttonCaptions = new string[] {
                    RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                    RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                    RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
                };
                System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    if (IsSuppressFeatureExist(strFeatName))
                    {
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                            strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                    if (swModelDoc != null)
                    {
                        SketchManager oldSketchMgr = swModelDoc.SketchManager;

                        // An already active sketch is closed with InsertSketch(false) before the
                        // new one starts.
                        if (oldSketchMgr.ActiveSketch != null)
                        {
                            oldSketchMgr.InsertSketch(false);
                        }

                        // The selection is cleared and the feature snapshot taken before the
                        // sketch command begins, so only features created from here on look new.
                        swModelDoc.ClearSelection2(true);
                        GetAllExistFeature();

                        // Made pending before AddSketch, so any handler that runs after the
                        // command finds the expected name.
                        m_strFeatureName = strFeatName;
                        if (ComponentWizardProxy.AddSketch())
                        {
                            // The active sketch right after AddSketch succeeds is the one
                            // ChangeSketchName will rename.
                            m_oldExistSketch = oldSketchMgr.ActiveSketch;
                        }
                    }

                    // The wizard shrinks and SolidWorks is maximised even when no document was
                    // found.
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else if (result == System.Windows.MessageBoxResult.No)
                {
                    ChangeExistSketchName(strFeatName);
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Same flow as AddPipeSketch, for the duct sketch. The duct-sketch name is not one that
        /// OnAddItemNotify skips, so the new sketch can also be renamed there when its add
        /// notification arrives.
        /// </summary>
        public override void AddDuctSketch()
        {
            try
            {
                // take care only one PM page at a time might be opened, it should  cancel first
                if (SWApiUtility.IsAnotherCommandsPMActive())
                {
                    return;
                }

                ClearCurrentMember();
                String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");

                string strMessage = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                string[] buttonCaptions = new string[] {
                    RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                    RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                    RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
                };
                System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
                if (result == System.Windows.MessageBoxResult.Yes)
                {
                    if (IsSuppressFeatureExist(strFeatName))
                    {
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                            strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        return;
                    }

                    // Unlike the pipe and filter versions, the document is not tested for null
                    // before use. Any failure ends in the empty catch, and the wizard then does
                    // not shrink.
                    ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    if (oldSketchMgr.ActiveSketch != null)
                    {
                        oldSketchMgr.InsertSketch(false);
                    }

                    swModelDoc.ClearSelection2(true);
                    GetAllExistFeature();

                    m_strFeatureName = strFeatName;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = oldSketchMgr.ActiveSketch;
                    }

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else if (result == System.Windows.MessageBoxResult.No)
                {
                    ChangeExistSketchName(strFeatName);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the pipe sketch for editing. The expected name and the feature are stored first,
        /// so that OnCommandCloseNotify can restore the name if the edit changes it.
        /// </summary>
        public override void EditPipeSketch(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                // The feature may carry its alternate name; translate the feature name to it before the operation.
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            // EditSketchByName returns -1 on failure. In that case the stored name and feature
            // stay set, but the wizard does not shrink.
            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);            

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    // The active sketch is captured so that ChangeSketchName can reconcile it if
                    // the sketch-plane command is cancelled.
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        /// <summary>
        /// Same steps as EditPipeSketch, for the duct sketch: store the name and feature with the
        /// alternate-name fallback, open the sketch, capture it, and shrink.
        /// </summary>
        public override void EditDuctSketch(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        #region '--- filter sketch'
        /// <summary>
        /// Same New, Existing and Cancel flow as AddPipeSketch, for the filter sketch. Its name is
        /// also skipped by OnAddItemNotify.
        /// </summary>
        public override void AddFilterSketch()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;

                    if (oldSketchMgr.ActiveSketch != null)
                    {
                        oldSketchMgr.InsertSketch(false);
                    }

                    swModelDoc.ClearSelection2(true);
                    GetAllExistFeature();

                    m_strFeatureName = strFeatName;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = oldSketchMgr.ActiveSketch;
                    }
                }

                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }

            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistSketchName(strFeatName);
            }
        }
        #endregion

        /// <summary>
        /// Same steps as EditPipeSketch, for the filter sketch.
        /// </summary>
        public override void EditFilterSketch(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        #region '--- pipe sketch InnerDiameter'
        /// <summary>
        /// Names the inner-diameter dimension of the pipe sketch. At least one pipe sketch must
        /// exist in the component; otherwise the user is told to add the pipe sketch first.
        /// </summary>
        public override void AddPipeSketchInnerDiameter()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);

            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");                
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// The inner-diameter edit opens the whole pipe sketch, with the same name tracking as
        /// EditPipeSketch.
        /// </summary>
        public override void EditPipeSketchInnerDiameter(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- filter sketch InnerDiameter'
        /// <summary>
        /// Same as AddPipeSketchInnerDiameter, but for the filter sketch and its own missing-sketch
        /// message.
        /// </summary>
        public override void AddFilterSketchInnerDiameter()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");                
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the filter sketch for editing, with the same name tracking as EditFilterSketch.
        /// </summary>
        public override void EditFilterSketchInnerDiameter(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }


            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        #endregion

        #region '--- pipe sketch OuterDiameter'
        /// <summary>
        /// Names the outer-diameter dimension of the pipe sketch, once a pipe sketch exists.
        /// </summary>
        public override void AddPipeSketchOuterDiameter()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;
            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");               
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the pipe sketch for editing, with the same name tracking as EditPipeSketch.
        /// </summary>
        public override void EditPipeSketchOuterDiameter(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }


            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName); 

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion


        #region '--- duct sketch height'
        /// <summary>
        /// Names the height dimension of the duct sketch, once a duct sketch exists; otherwise the
        /// user is told to add the duct sketch first.
        /// </summary>
        public override void AddDuctSketchHeight()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctHeight");             
                this.ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the duct sketch for editing, with the same name tracking as EditDuctSketch.
        /// </summary>
        public override void EditDuctSketchHeight(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- duct sketch width'
        /// <summary>
        /// Names the width dimension of the duct sketch, once a duct sketch exists.
        /// </summary>
        public override void AddDuctSketchWidth()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;
            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctWidth");
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the duct sketch for editing, with the same name tracking as EditDuctSketch.
        /// </summary>
        public override void EditDuctSketchWidth(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }


            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName); 

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- extrusion thickness'
        /// <summary>
        /// The thickness dimension is looked up in the sketch named by the extrusion geometry-type
        /// name, and it is given the duct-thickness name.
        /// </summary>
        public override void AddExtrusionThickness()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Extrusion");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctThickness");               
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_EXTRUSION_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens that extrusion-named sketch for editing, with the same name tracking as the other
        /// sketch edits.
        /// </summary>
        public override void EditExtrusionThickness(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_GeometryTypeName_Extrusion");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion


        #region '--- duct sketch NominalWidth'
        /// <summary>
        /// Looks up the duct sketch, not the filter sketch, and names its nominal-width dimension.
        /// </summary>
        public override void AddFilterSketchNominalWidth()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalWidth");               
                ChangeExistDimName(strSketchName, strDimName);

            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the duct sketch for editing, with the same name tracking as EditDuctSketch.
        /// </summary>
        public override void EditFilterSketchNominalWidth(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName); 

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- duct sketch NominalHeight'
        /// <summary>
        /// Also works on the duct sketch, naming its nominal-height dimension.
        /// </summary>
        public override void AddFilterSketchNominalHeight()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalHeight");                
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the duct sketch for editing, with the same name tracking as EditDuctSketch.
        /// </summary>
        public override void EditFilterSketchNominalHeight(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);

            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- duct sketch NominalDiameter'
        /// <summary>
        /// Names the nominal-diameter dimension of the filter sketch, once a filter sketch exists.
        /// </summary>
        public override void AddFilterSketchNominalDiameter()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter");                
                ChangeExistDimName(strSketchName, strDimName);

            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the filter sketch for editing, with the same name tracking as EditFilterSketch.
        /// </summary>
        public override void EditFilterSketchNominalDiameter(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName); 
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- duct sketch OuterDiameter'
        /// <summary>
        /// Names the outer-diameter dimension of the filter sketch, once a filter sketch exists.
        /// </summary>
        public override void AddFilterSketchOuterDiameter()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;

           String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");                
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the filter sketch for editing, with the same name tracking as EditFilterSketch.
        /// </summary>
        public override void EditFilterSketchOuterDiameter(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- pipe extrusion'
        /// <summary>
        /// Adds the extrusion of the pipe sketch. A pipe sketch is required. If the pipe sketch has
        /// no extrusion yet, the method takes a snapshot, opens the sketch, starts the extrusion
        /// command and makes the extrusion name pending. If an extrusion already exists, the
        /// existing-feature message is shown, and a true result leads to a recheck.
        /// </summary>
        public override void AddExtrusionFeature()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;
            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strExtrusionName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
                if (ComponentWizardProxy.IsSketchExtrusionExist(strSketchName, strExtrusionName) == false)
                {
                    GetAllExistFeature();
                    ComponentWizardProxy.EditSketchByName(strSketchName);
                    ComponentWizardProxy.AddExtrusion();
                    // The name becomes pending after AddExtrusion returns; the posted add and
                    // close handlers run later and still find it.
                    m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else
                {
                   if( ComponentWizard.s_changeSwFeature.ShowExistFeatureMessage())
                   {
                       this.CheckGeometry();
                       (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);

                   }
                }
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the extrusion for editing under its fixed name or its alternate name. No name is
        /// stored, so nothing is restored when the command closes.
        /// </summary>
        public override void EditExtrusionFeature(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            string strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
            if (SWApiUtility.GetFeatureByName(strFeatName) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFeatName);

                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                    strFeatName = strAlternateName;
            }

            if (ComponentWizardProxy.EditExtrusionFeature(strFeatName))
            {
                OnRequestSmallMainWnd();
            }
        }

        #endregion

        #region '--- thin sweep'

        /// <summary>
        /// Adds the thin sweep from the pipe sketch. Beyond the extrusion-style checks,
        /// FindSweepProfileAndPath must succeed; otherwise the user is told to add the 3D sketch
        /// first and nothing starts.
        /// </summary>
        public override void AddThinSweepFeature()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            int iNum = 0;
            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)           
            {
                String strThinSweepName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
                if (ComponentWizardProxy.IsSketchThinSweepExist(strSketchName, strThinSweepName) == false)
                {
                    GetAllExistFeature();
                    if (SWApiUtility.FindSweepProfileAndPath(strSketchName) == false)
                    {
                        MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_3DSketch_FIRST"),
                        RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    // The sweep name becomes pending after the command starts, as with the
                    // extrusion.
                    ComponentWizardProxy.AddThinSweep();
                    m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else
                {
                    if (ComponentWizard.s_changeSwFeature.ShowExistFeatureMessage())
                    {
                        this.CheckGeometry();
                        (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                    }
                }
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the thin sweep under its fixed name or its alternate name; no name is stored for
        /// restoring.
        /// </summary>
        public override void EditThinSweepFeature(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            string strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
            if (SWApiUtility.GetFeatureByName(strFeatName) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFeatName);

                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                    strFeatName = strAlternateName;
            }

            if (ComponentWizardProxy.EditThinSweepFeature(strFeatName))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- extrusion length'
        /// <summary>
        /// Renames the extrusion's dimension to the length name when an extrusion exists. This runs
        /// without the property-manager guard and without ClearCurrentMember. The change-name list
        /// is cleared after the check here, not before it.
        /// </summary>
        public override void ChangeLengthExtrusion()
        {
            int iNum = 0;
            String strExtrusionName = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
            ComponentWizardProxy.GetExtrusionNumber(strExtrusionName, out iNum);

            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_Length");
                ComponentWizardProxy.ChangeExtrusionDimName(strExtrusionName, strDimName);
                this.CheckGeometry();
                (this.OwnUserControl as Steps.Step04RoutingGeometry1).LayOutGridTable(this);
                ComponentWizard.s_changeSwFeature.ClearListChangeName();

                MessageBox.Show(RTCSResource.LoadResource("CMM_ADD_ExtrusionDim_MSG"),
                               RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                               MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_EXTRUSION_FIRST"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
        #endregion

        #region '--- oletaxis'
        /// <summary>
        /// Same New, Existing and Cancel flow as the other axis methods, with the fixed olet-axis
        /// name.
        /// </summary>
        public override void AddOletAxis()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();

            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistAxisName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the olet axis by its fixed name and shrinks the wizard when the proxy reports
        /// success.
        /// </summary>
        public override void EditOletAxis(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            if (ComponentWizardProxy.EditAxis(RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis")))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '---alignment axis' 
        /// <summary>
        /// Same flow as the other axis methods, with the fixed alignment-axis name.
        /// </summary>
        public override void AddAlignmentAxis()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            
            ClearCurrentMember();
            String strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strFeatName;

                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistAxisName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the alignment axis by its fixed name and shrinks the wizard when the proxy reports
        /// success.
        /// </summary>
        public override void EditAlignmentAxis(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            if (ComponentWizardProxy.EditAxis(RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis")))
            {
                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '--- pipe sketch OuterDiameter'
        /// <summary>
        /// Names the branch-pipe outside-diameter dimension of the pipe sketch. Unlike most Add
        /// methods, it leaves m_strFeatureName and m_curEditFeature as they are.
        /// </summary>
        public override void AddODofBranchPipeDim()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            int iNum = 0;

            String strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");           
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                String strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe");                
                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Opens the pipe sketch for editing, with the same name tracking as EditPipeSketch.
        /// </summary>
        public override void EditODofBranchPipeDim(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

           int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }

        }
        #endregion

        #region '--- ElbowArc'
        /// <summary>
        /// Names the bend-angle dimension of the elbow-arc sketch. A wait cursor is shown during
        /// the lookup. The sketch must exist and must be neither suppressed nor rolled back;
        /// otherwise a formatted message names the dimension and the sketch.
        /// </summary>
        public override void AddElbowArcBendAngle()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            int iNum = 0;

            string strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");   

            SWApiUtility.SetWaitCursor();
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);

            if (iNum > 0)
            {

                // IsFeatureSuppressed also returns true for a rolled-back sketch, so either state
                // blocks adding the dimension.
                if (this.IsFeatureSuppressed(strSketchName) == true)
                {
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(string.Format(RTCSResource.LoadResource("RTCW_CAN_NOT_ADD_DIMENSIONS"), RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle_ElbowArc"), strSketchName),
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                   return;
                }

                string strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle");

                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_ELBOWARCSKETCH_FIRST"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            SWApiUtility.SetNormalCursor();
         }

        /// <summary>
        /// Opens the elbow-arc sketch for editing, with the same name tracking as EditPipeSketch.
        /// </summary>
        public override void EditElbowArcBendAngle(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            ClearCurrentMember();
            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        /// <summary>
        /// Same checks as AddElbowArcBendAngle, for the bend-radius dimension.
        /// </summary>
        public override void AddElbowArcBendRadius()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            int iNum = 0;

            string strSketchName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");

            SWApiUtility.SetWaitCursor();           
            ComponentWizardProxy.GetSketchNumInCompByName(strSketchName, out iNum);
            if (iNum > 0)
            {
                if (this.IsFeatureSuppressed(strSketchName) == true)
                {
                    string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(string.Format(RTCSResource.LoadResource("RTCW_CAN_NOT_ADD_DIMENSIONS"), RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius_ElbowArc"), strSketchName),
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                string strDimName = RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius"); 

                ChangeExistDimName(strSketchName, strDimName);
            }
            else
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_ELBOWARCSKETCH_FIRST"),
                RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Opens the elbow-arc sketch without calling ClearCurrentMember first; both fields are set
        /// at once, so no stale pending name remains.
        /// </summary>
        public override void EditElbowArcBendRadius(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            int iEdit = ComponentWizardProxy.EditSketchByName(m_strFeatureName);
            if (iEdit != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }

        /// <summary>
        /// Same New, Existing and Cancel flow as AddPipeSketch, for the elbow-arc sketch, whose
        /// name OnAddItemNotify also skips.
        /// </summary>
        public override void AddElbowArcSketch()
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strFeatName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");

            string strMessage = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] buttonCaptions = new string[] {
                RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")
            };
            System.Windows.MessageBoxResult result = RTShowMessageBox.Show(strMessage, strCaption, MessageBoxButton.YesNoCancel, buttonCaptions, MessageBoxImage.Information);
            if (result == System.Windows.MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFeatName))
                {
                    MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFeatName + " .",
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;

                    if (oldSketchMgr.ActiveSketch != null)
                    {
                        oldSketchMgr.InsertSketch(false);
                    }

                    swModelDoc.ClearSelection2(true);
                    GetAllExistFeature();
                    m_strFeatureName = strFeatName;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = oldSketchMgr.ActiveSketch;
                    }
                }

                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            else if (result == System.Windows.MessageBoxResult.No)
            {
                this.ChangeExistSketchName(strFeatName);
            }
        }

        /// <summary>
        /// Opens the elbow-arc sketch for editing, storing the name and the feature so that
        /// OnCommandCloseNotify can restore the name.
        /// </summary>
        public override void EditElbowArcSketch(object obj)
        {
            // take care only one PM page at a time might be opened, it should  cancel first
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
            m_curEditFeature = SWApiUtility.GetFeatureByName(m_strFeatureName);
            if (m_curEditFeature == null)
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(m_strFeatureName);
                m_curEditFeature = SWApiUtility.GetFeatureByName(alternateName);
                if (m_curEditFeature != null)
                    m_strFeatureName = alternateName;
            }

            if (ComponentWizardProxy.EditSketchByName(m_strFeatureName) != -1)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;

                if (swModelDoc != null)
                {
                    SketchManager oldSketchMgr = swModelDoc.SketchManager;
                    m_oldExistSketch = oldSketchMgr.ActiveSketch;
                }

                OnRequestSmallMainWnd();
            }
        }
        #endregion

        #region '---helper function for elbowarc'

        /// <summary>
        ///  Added For ManualName change from Radius to Angle For ElbowArc
        /// </summary>
        /// <param name="featureName"></param>
        /// <returns></returns>
        private bool IsFeatureSuppressed(string featureName)
        {
            // Finds the first feature whose name equals the trimmed featureName and reports
            // whether it is rolled back or suppressed. A missing document, an unknown name or any
            // exception gives false.
            try 
	        {	       
                bool flgFound = false;

                Feature pSWFeat = null;

                if (SWApiUtility.GetSWAppObject() != null)
                {
                    object pSWDocument = SWApiUtility.GetSWAppObject().IActiveDoc2;

                    if (pSWDocument != null)
                    {
                        FeatureManager pSWFeatRoot = (pSWDocument as ModelDoc2).FeatureManager;

                        if (pSWFeatRoot != null)
                        {
                            // The count from GetFeatureCount sets the loop bound; the array
                            // returned by GetFeatures replaces the one allocated on the next line.
                            int totalSWFeats = (pSWFeatRoot as FeatureManager).GetFeatureCount(false);

                            object[] pSWFeatArray = new object[totalSWFeats];

                            pSWFeatArray = (pSWFeatRoot as FeatureManager).GetFeatures(false) as object[];

                            for (int myLoop = 0; myLoop < totalSWFeats; myLoop++)
                            {
                                pSWFeat = pSWFeatArray[myLoop] as Feature;
                                if (pSWFeat != null &&
                                    pSWFeat.Name.Equals(featureName.Trim()))
                                {
                                    flgFound = true;
                                    break;
                                }
                            }

                            // Only the feature found by name is tested. If no name matched, the
                            // result stays false.
                            if (flgFound)
                            {
                                if (pSWFeat.IsRolledBack() == true || pSWFeat.IsSuppressed())
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }

                return false;
	        }
	        catch (Exception)
	        {
		        return false;
	        }
        }

        /// <summary>
        /// Rebuilds the snapshot of feature names in the active document. Passing false to
        /// GetFeatureCount and GetFeatures asks for every feature, not only top-level ones. With no
        /// application or no document, the list stays empty.
        /// </summary>
        private void GetAllExistFeature()
        {
            m_arrExistFeature.Clear();
            if (SWApiUtility.GetSWAppObject() != null)
            {
                object pSWDocument = SWApiUtility.GetSWAppObject().IActiveDoc2;

                if (pSWDocument != null)
                {
                    FeatureManager pSWFeatRoot = (pSWDocument as ModelDoc2).FeatureManager;

                    if (pSWFeatRoot != null)
                    {
                        int totalSWFeats = (pSWFeatRoot as FeatureManager).GetFeatureCount(false);

                        object[] pSWFeatArray = new object[totalSWFeats];

                        pSWFeatArray = (pSWFeatRoot as FeatureManager).GetFeatures(false) as object[];

                        for (int myLoop = 0; myLoop < totalSWFeats; myLoop++)
                        {
                            Feature pSWFeat = pSWFeatArray[myLoop] as Feature;
                            // Names are added in the order GetFeatures returns them; duplicates
                            // would be kept, since List allows them.
                            m_arrExistFeature.Add(pSWFeat.Name);                           
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reports whether a feature with the same name as newFeat can still be reached in the
        /// active document. It walks the chain from FirstFeature through GetNextFeature and stops
        /// at the first match.
        /// </summary>
        private bool IsNewFeatureRealAdded(Feature newFeat)
        {
            bool bRet = false;
            string strName = newFeat.Name;

            if (SWApiUtility.GetSWAppObject() != null)
            {
                object pSWDocument = SWApiUtility.GetSWAppObject().IActiveDoc2;

                if (pSWDocument != null)
                {
                    // The loop ends when GetNextFeature yields null, so an empty document returns
                    // false.
                    for (Feature pSWFeat = (pSWDocument as ModelDoc2).FirstFeature() as Feature;
                        pSWFeat != null;
                        pSWFeat = pSWFeat.GetNextFeature() as Feature)
                    {

                        if (pSWFeat.Name.Equals(strName))
                        {
                            bRet = true;
                            break;
                        }
                    }
                }
            }
            return bRet;
        }

        #endregion

        #endregion

        #region override function

        /// <summary>
        /// Returns true unconditionally; this page adds no validation of its own.
        /// </summary>
        internal override bool IsValid()
        {
            return true;
        }

        #endregion
    }
}
