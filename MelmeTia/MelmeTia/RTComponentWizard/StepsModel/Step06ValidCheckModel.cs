/*
 * Drives the wizard step that adds, names and checks the reference features a routing component
 * needs in the active SolidWorks document: axes, coordinate systems, sketches, dimensions,
 * extrusions, thin sweeps, connection points and route points. Each Add* entry point asks
 * New/Existing/Cancel. "New" records the wanted name in m_strFeatureName, snapshots the current
 * feature names, starts a SolidWorks command and shrinks the wizard. "Existing" lets the user pick
 * a feature to rename. SolidWorks notifications are posted through the SynchronizationContext
 * captured at construction. Their handlers rename the newly created feature, rerun
 * ComponentWizardProxy.ModelDocValidCheck and redraw the Step06ValidCheck grid.
 */
using SolidWorks.Interop.sldworks;
using System;
using MelmeTia.LibManagerUtilityPage;
using MelmeTia.Utility;
using System.Windows.Controls;
using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.RTComponentWizard;
using System.Collections.Generic;
using MelmeTia.Resources;
using System.Xml;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.SWRoutingLib;
using System.Windows;
using System.Threading;
using System.ComponentModel;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    /// <summary>
    /// Wizard page model for the validity-check step. It overrides the base page's Add* hooks,
    /// which the page view calls, and the SolidWorks notification hooks, which arrive from outside
    /// the UI flow. Its state ties a command it started to the notification that reports that
    /// command finished.
    /// </summary>
    public class Step06ValidCheckModel : WizardPageStepModelBase
    {
        // Command ids reported by the command close notification.
        private const int SwCommandExtrude = 8;
        private const int SwCommandInsertSketch = 45;
        private const int SwCommandCrossSection = 22;
        private const int SwCommandFourPointSurface = 154;
        private const int SwCommandEdgeFlange = 1223;
        private const int SwCommandLoftRefSurface = 1222;

        // Reasons reported by the command close notification.
        private const int CommandCloseReasonAccept = -2;
        /// <summary>
        /// OnCommandCloseNotify compares c_CommandCloseNotify.Reason with these two values. The
        /// InsertSketch case treats every reason other than accept as an escape. The LoftRefSurface
        /// case tests only for escape, so any third reason value counts as accepted there.
        /// </summary>
        private const int CommandCloseReasonEscape = -1;

        // Route type and routing library folder values used for the connection point.
        private const int RouteTypeRigidConduit = 3;
        /// <summary>
        /// AddConnectionPoint maps fitting types onto these values. Misc and Branch share the value
        /// 2, so the Branch case label in that switch also catches a fitting type reported as 2,
        /// and a separate Misc label could not be added to the same switch.
        /// </summary>
        private const int LibraryFolderUnknown = 0;
        private const int LibraryFolderAssemblyFittingsMisc = 2;
        private const int LibraryFolderAssemblyFittingsBranch = 2;
        private const int LibraryFolderAssemblyFittingsStraight = 14;
        private const int LibraryFolderConnectorsProprietary = 13;
        private const int LibraryFolderAssemblyFittingsNonfluid = 29;
        private const int LibraryFolderAssemblyFittingsElectrical = 30;

        /// <summary>
        /// Name that the next feature created by a wizard-started command should receive. Null
        /// means no rename is pending. The rename paths clear it after applying it, and the
        /// connection-point and route-point commands set it to null on purpose.
        /// </summary>
        private string m_strFeatureName;
        /// <summary>
        /// Snapshot of the feature names in the active document, filled by GetAllExistFeature. It
        /// is taken before a command starts so ChangeSketchName can tell a newly added feature from
        /// an old one. The rename dialogs also use it for duplicate-name checks.
        /// </summary>
        private List<string> m_arrExistFeature;
        /// <summary>
        /// Context of the thread that constructed the model. Each notification override posts its
        /// work here, so handlers that touch WPF and SolidWorks objects run on that thread rather
        /// than on the caller's thread.
        /// </summary>
        private SynchronizationContext m_uiSyncContext;
        /// <summary>
        /// Sketch that was active right after AddSketch succeeded, or that was still active when a
        /// sketch command closed without acceptance. ChangeSketchName consumes it, renames it and
        /// then sets it back to null.
        /// </summary>
        private Sketch m_oldExistSketch;
        /// <summary>
        /// True while the wizard is shrunk because it launched a SolidWorks command itself.
        /// OnCommandCloseNotify restores the main window only when this is set and then clears it,
        /// so commands the user starts alone do not pop the wizard back up.
        /// </summary>
        private bool isCommandInvokedFromRLM;
        //For EventHandling 
        public event System.EventHandler RequestShowMainWnd;
        public event System.EventHandler RequestSmallMainWnd;
        public event System.EventHandler RequestLayOutGrid;

        /// <summary>
        /// The handler is copied to a local first so that an unsubscribe between the null test and
        /// the call cannot leave a null delegate to invoke.
        /// </summary>
        public void OnRequestLayOutGrid()
        {
            System.EventHandler handler = RequestLayOutGrid;
            if (handler != null)
            {

                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raises RequestShowMainWnd for any subscribers. It then restores the main window through
        /// RLMMainWindowMinMax whether or not anyone subscribed, so the window comes back even with
        /// no listeners.
        /// </summary>
        public void OnRequestShowMainWnd()
        {
            System.EventHandler handler = RequestShowMainWnd;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// Besides raising RequestSmallMainWnd, this sets isCommandInvokedFromRLM. Every "New" path
        /// calls it right after starting a command, which arms the window restore in
        /// OnCommandCloseNotify.
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            System.EventHandler handler = RequestSmallMainWnd;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
            isCommandInvokedFromRLM = true;
        }

        /// <summary>
        /// The model subscribes to its own PropertyChanged to notice when the page becomes current.
        /// It also captures SynchronizationContext.Current, so it must be constructed on the UI
        /// thread that should receive the posted notifications.
        /// </summary>
        public Step06ValidCheckModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
            m_arrExistFeature = new List<string>();
            m_uiSyncContext = SynchronizationContext.Current;
        }

        /// <summary>
        /// Builds a breadcrumb from the display names, for example "A&gt;B" for route type A and
        /// component type B. When SubComponentType is set it becomes "A&gt;B&gt;C", with C taken
        /// from DisplaySubCompType. The null test is made on SubComponentType, not on the display
        /// value.
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string routeType =   ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType ;
                if (ComponentWizard.SubComponentType != null)
                {
                    routeType = ComponentWizard.DisplayRouteType + ">" + ComponentWizard.DisplayCompType + ">" + ComponentWizard.DisplaySubCompType ;
                }
                return routeType;
            }
        }

        /// <summary>
        /// Picks the caption by document type. An assembly gets the "_New" resource, and every
        /// other result of GetCurrentDocumentType, including part documents, gets
        /// RTCW_ValidCheck_DisplayName.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                var displayName = string.Empty;
                
                if (SWApiUtility.GetCurrentDocumentType() == e_CurrentDocumentType.e_swAssembly)
                {
                    displayName = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName_New");
                }
                else
                {
                    displayName = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName");
                }

                return displayName;
            }
        }

        /// <summary>
        /// Resolves the step picture. An XPath built from route, component and sub-component type
        /// selects an image node in the wizard XML. The node's Name_ValidCheck attribute is
        /// appended to the local resource folder for that route and component type. Only a missing
        /// node yields the empty string.
        /// </summary>
        public string PictureSource
        {
            get
            {
                string picSource = "";

                string routeType = ComponentWizard.RouteType;
                string compType = ComponentWizard.ComponentType;
                string subCompType = ComponentWizard.SubComponentType;

                string xPath = ComponentWizardProxy.GetWizardXmlImagePath(routeType, compType, subCompType);
                XmlNode imgNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(xPath);
                if (imgNode != null)
                {
                    string picName = imgNode.Attributes.GetNamedItem("Name_ValidCheck").Value;
                    picSource = ComponentWizardProxy.GetLocalResourceFolderPath(routeType, compType) + picName;
                }

                return picSource;
            }
        }
        
 
        /// <summary>
        /// True until the first check after the page becomes current. OnCurrentPagePropertyChanged
        /// resets it when the page stops being current, so each visit runs the initial check
        /// exactly once.
        /// </summary>
        private bool bInitial = true;

        /// <summary>
        /// Single entry for the validity check. The proxy inspects the active model document
        /// against this page's requirements. Callers redraw the grid through LayOutGridTable
        /// afterwards when the view exists.
        /// </summary>
        private void ValidCheck()
        {
            ComponentWizardProxy.ModelDocValidCheck(this);
        }

        /// <summary>
        /// "Existing" path for axes. It lists the RefAxis features, lets the user pick one in a
        /// MessageWindow combo, and renames the feature whose name equals
        /// ComponentWizard.ToBeEditFeatureName after the dialog returns true. It returns 0 on every
        /// path and restores the normal cursor before each return.
        /// </summary>
        private int ChangeExistAxisName(string strNewAxisName)
        {
            SWApiUtility.SetWaitCursor();

            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            var listFeat = SWApiUtility.GetExistFeatureInCurModelDoc2("RefAxis");
            // With no reference axis in the document, the user gets an information message and no
            // dialog is shown.
            if (listFeat.Count == 0)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_NoAxisExist_NEW"),
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
               
                SWApiUtility.SetNormalCursor();
                return 0;
            }
    
            var itemList = new List<string>();
            for (int i = 0; i < listFeat.Count; i++)
            {
                string strName = listFeat[i].Name;
                itemList.Add(strName);
            }

            MessageWindow rlmMsgWnd = new MessageWindow();
            string strCaption = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");

            rlmMsgWnd.InitComboBoxList(itemList, this, strCaption);
            // ShowDialog returns a nullable bool. Only true continues; false or null, from cancel
            // or close, falls through to restoring the cursor with nothing renamed.
            if (rlmMsgWnd.ShowDialog() == true)
            {
                for (int i = 0; i < listFeat.Count; i++)
                {
                    if (listFeat[i].Name.Equals(ComponentWizard.ToBeEditFeatureName))
                    {
                        // The snapshot is refreshed right before the duplicate test so it reflects
                        // the current tree. Because the snapshot includes the selected axis
                        // itself, choosing an axis that already carries strNewAxisName is also
                        // reported as a duplicate.
                        GetAllExistFeature();
                        bool alreadyExist = false;
                        foreach (string featName in m_arrExistFeature)
                        {
                            if (featName.Equals(strNewAxisName))
                            {
                                alreadyExist = true;
                                break;
                            }
                        }

                        if (alreadyExist == true)
                        {
                            System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist") + "\n" + strNewAxisName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                            SWApiUtility.SetNormalCursor();
                            return 0 ;
                        }
                        
                        // Setting Name renames the feature in the document. The break stops after
                        // the first feature matching ToBeEditFeatureName.
                        listFeat[i].Name = strNewAxisName;
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelAxisNameChanged") + strNewAxisName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// Same flow as ChangeExistAxisName, applied to CoordSys features and using the
        /// coordinate-system messages. It also returns 0 on every path.
        /// </summary>
        private int ChangeExistCoordSysName(string strNewName)
        {
            SWApiUtility.SetWaitCursor();

            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            var listFeat = SWApiUtility.GetExistFeatureInCurModelDoc2("CoordSys");
            if (listFeat.Count == 0)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_NoCoordSysExist"),
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                SWApiUtility.SetNormalCursor();
                return 0;
            }

            var itemList = new List<string>();
            for (int i = 0; i < listFeat.Count; i++)
            {
                string strName = listFeat[i].Name;
                itemList.Add(strName);
            }

            MessageWindow rlmMsgWnd = new MessageWindow();
            string strCaption = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");

            rlmMsgWnd.InitComboBoxList(itemList, this, strCaption);
            if (rlmMsgWnd.ShowDialog() == true)
            {
                for (int i = 0; i < listFeat.Count; i++)
                {
                    if (listFeat[i].Name.Equals(ComponentWizard.ToBeEditFeatureName))
                    {
                        GetAllExistFeature();
                        bool alreadyExist = false;
                        foreach (string featName in m_arrExistFeature)
                        {
                            if (featName.Equals(strNewName))
                            {
                                alreadyExist = true;
                                break;
                            }
                        }

                        if (alreadyExist == true)
                        {
                            System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist") + "\n" + strNewName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                            SWApiUtility.SetNormalCursor();
                            return 0;
                        }

                        listFeat[i].Name = strNewName;
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCoordSysNameChanged") + strNewName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// "Existing" path for sketches. ProfileFeature features are kept only when their specific
        /// feature is a non-null Sketch. The user picks one, and it is renamed after a duplicate
        /// check and a sketch validity check for the new role.
        /// </summary>
        private int ChangeExistSketchName(string strNewName)
        {
            SWApiUtility.SetWaitCursor();

            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            var listFeat = SWApiUtility.GetExistFeatureInCurModelDoc2("ProfileFeature");
            var listSketchFeat = new List<Feature>();
            for (int i = 0; i < listFeat.Count; i++)
            {
                Sketch sketchObj = (Sketch)listFeat[i].GetSpecificFeature2();
                if (sketchObj != null)
                {
                    listSketchFeat.Add(listFeat[i]);
                }
            }

            if (listSketchFeat.Count == 0)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_NoSketchExist"),
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                SWApiUtility.SetNormalCursor();
                return 0;
            }

            var itemList = new List<string>();
            for (int i = 0; i < listSketchFeat.Count; i++)
            {
                string strName = listSketchFeat[i].Name;
                itemList.Add(strName);
            }

            MessageWindow rlmMsgWnd = new MessageWindow();
            string strCaption = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");

            rlmMsgWnd.InitComboBoxList(itemList, this, strCaption);
            if (rlmMsgWnd.ShowDialog() == true)
            {
                for (int i = 0; i < listSketchFeat.Count; i++)
                {
                    string keyName = listSketchFeat[i].Name;
                    if (keyName.Equals(ComponentWizard.ToBeEditFeatureName))
                    {
                        // When the chosen sketch already has the target name, the duplicate check
                        // is skipped, since the snapshot would find the sketch's own name. It
                        // still goes through validation and the confirmation message.
                        if (!keyName.Equals(strNewName))
                        {
                            GetAllExistFeature();
                            bool alreadyExist = false;
                            foreach (string featName in m_arrExistFeature)
                            {
                                if (featName.Equals(strNewName))
                                {
                                    alreadyExist = true;
                                    break;
                                }
                            }

                            if (alreadyExist == true)
                            {
                                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_FeatName_AlreadyExist") + "\n" + strNewName + " .",
                                    strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                                SWApiUtility.SetNormalCursor();
                                return 0;
                            }
                        }

                        // IsSWSketchValid judges the sketch against the component wizard's rules
                        // for the role named strNewName. On failure its message is shown as a
                        // warning and the sketch keeps its old name.
                        Sketch skc = (Sketch)listSketchFeat[i].GetSpecificFeature2();
                        e_InvalidSketchErrorType errorType;
                        string errorMessage;
                        if (!SWApiUtility.IsSWSketchValid(ComponentWizard, skc, strNewName, out errorType, out errorMessage))
                        {
                            System.Windows.MessageBox.Show(errorMessage,
                                    strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Warning);
                            SWApiUtility.SetNormalCursor();
                            return 0;
                        }

                        listSketchFeat[i].Name = strNewName;
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelSketchNameChanged") + strNewName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                        break;
                    }
                }
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// Names a dimension in a sketch. GetSketchDimemsions returns the dimensions plus a
        /// parallel list of names. With names present, the user chooses New (edit the sketch to add
        /// a dimension) or Existing (pick one and rename it). With none, the sketch opens for
        /// editing straight away. It returns 0 on every path.
        /// </summary>
        private int ChangeExistDimName(string strSketchName, string strNewDimName)
        {
            SWApiUtility.SetWaitCursor();
            List<string> arrFeatureInComp;
            var arrDimensions = SWApiUtility.GetSketchDimemsions(strSketchName, out arrFeatureInComp);
            if (arrFeatureInComp.Count > 0)
            {
                string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_DimQuestion");
                string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                         RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                          RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};

                var msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);
                // The button texts map New to Yes, Existing to No and Cancel to Cancel. Every
                // New/Existing/Cancel prompt in this class uses that order, so Yes always means
                // "create new".
                if (msgResult == MessageBoxResult.Yes)
                {
                    // The snapshot is taken before the sketch opens for editing, so later
                    // notifications can tell added features from old ones.
                    GetAllExistFeature();
                    ComponentWizardProxy.EditSketchByName(strSketchName);
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else if (msgResult == MessageBoxResult.No)
                {
                    MessageWindow rlmMsgWnd = new MessageWindow();
                    string strCaption = RTCSResource.LoadResource("RTCW_MessageWin_EditInfor");
                    rlmMsgWnd.InitComboBoxList(arrFeatureInComp, this, strCaption);
                    if (rlmMsgWnd.ShowDialog() == true)
                    {
                        SWApiUtility.SetWaitCursor();

                        // The index found in arrFeatureInComp is used directly into arrDimensions.
                        // The two lists must therefore have the same length and order, as
                        // GetSketchDimemsions produces them.
                        for (int i = 0; i < arrFeatureInComp.Count; i++)
                        {
                            if (arrFeatureInComp[i].Equals(ComponentWizard.ToBeEditFeatureName))
                            {
                                // The old name is kept so the rename can be reverted if the
                                // validity check reports an invalid sketch.
                                string oldDimName = arrDimensions[i].Name;
                                arrDimensions[i].Name = strNewDimName;

                                ValidCheck();
                                // incase an editting operation goes beyond the bounds of modification
                                if (ComponentWizard.s_changeSwFeature.ShowInvalidSketchMessage() != 0)
                                {
                                    // Reverting restores the dimension's previous name. The break
                                    // then skips the grid redraw and the success message.
                                    arrDimensions[i].Name = oldDimName;
                                    break;
                                }
                                // OwnUserControl is null while the page view has not been created,
                                // and the cast assumes the view is a Step06ValidCheck.
                                if (OwnUserControl != null)
                                    ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelDimNameChanged") + strNewDimName + " .",
                                strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                                break;
                            }
                        }

                        SWApiUtility.SetNormalCursor();

                    }
                }
            }
            else
            {
                // No named dimension exists in the sketch, so there is nothing to pick from. The
                // sketch opens for editing and the wizard shrinks, as in the New branch.
                GetAllExistFeature();
                ComponentWizardProxy.EditSketchByName(strSketchName);
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            SWApiUtility.SetNormalCursor();
            return 0;
        }

        /// <summary>
        /// Returns true when any feature in the active document is named exactly strFeatureName,
        /// using an ordinal, case-sensitive Equals. It clears the snapshot afterwards, so callers
        /// that need it later must call GetAllExistFeature again, as the sketch paths do.
        /// </summary>
        private bool IsSuppressFeatureExist(string strFeatureName)
        {
            SWApiUtility.SetWaitCursor();
            GetAllExistFeature();
            bool alreadyExist = false;
            foreach (string featName in m_arrExistFeature)
            {
                if (featName.Equals(strFeatureName))
                {
                    alreadyExist = true;
                    break;
                }
            }
            m_arrExistFeature.Clear();

            SWApiUtility.SetNormalCursor();

            return alreadyExist;
        }

        /// <summary>
        /// Pattern shared by every axis and coordinate-system adder. It does nothing while another
        /// command's PropertyManager page is active. Otherwise it asks New/Existing/Cancel. New
        /// refuses a name already in use, then starts the axis command and arms the pending rename.
        /// Existing renames a chosen axis. Cancel does nothing.
        /// </summary>
        public override void AddClipAxis()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strClipAxis = RTCSResource.LoadResource("RTCW_FuncPoint_ClipAxis");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"), 
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};


            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information); 
              
            if (msgResult == MessageBoxResult.Yes)
            {
                // The name clash is refused before the command starts, because the rename applied
                // when the command completes would otherwise collide with the existing feature.
                if (IsSuppressFeatureExist(strClipAxis))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strClipAxis + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // When AddAxis reports failure, no rename is armed and the wizard keeps its size.
                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strClipAxis;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistAxisName(strClipAxis);
            }

        }


        /// <summary>
        /// Same flow as AddClipAxis, with the axis-of-rotation name.
        /// </summary>
        public override void AddRotationAxis()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strRotAxis = RTCSResource.LoadResource("RTCW_FuncPoint_AxisOfRotation");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information); 
                 
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strRotAxis))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strRotAxis + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strRotAxis;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistAxisName(strRotAxis);
            }
        }

        /// <summary>
        /// Same flow as AddClipAxis, with the vertical-axis name.
        /// </summary>
        public override void AddVerticalAxis()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strVerticalAxis = RTCSResource.LoadResource("RTCW_FuncPoint_Vertical");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);
                 
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strVerticalAxis))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strVerticalAxis + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strVerticalAxis;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistAxisName(strVerticalAxis);
            }
        }

        /// <summary>
        /// Same flow as the axis adders, but it starts the coordinate-system command and uses
        /// ChangeExistCoordSysName for the Existing branch.
        /// </summary>
        public override void AddCoordinateSystem()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strCoordSys = RTCSResource.LoadResource("RTCW_FuncPoint_CoordinateSystem");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_CoordSysQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);
                 
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strCoordSys))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strCoordSys + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddCoordinateSystem())
                {
                    m_strFeatureName = strCoordSys;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistCoordSysName(strCoordSys);
            }
        }

        /// <summary>
        /// Pattern shared by the sketch adders. New closes any open sketch, snapshots the tree,
        /// starts a sketch and remembers it in m_oldExistSketch for ChangeSketchName. Existing goes
        /// through ChangeExistSketchName. The target name here is the literal "PipeSketch".
        /// </summary>
        public override void AddPipeSketch()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strPipeSketch = "PipeSketch";

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"), 
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);

            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strPipeSketch))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strPipeSketch + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // Without an application object or an active document, no sketch is started, but
                // the wizard still shrinks and arms the window restore.
                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc != null)
                {
                    var curSketchMgr = curModDoc.SketchManager;
                    // InsertSketch(false) on an active sketch leaves sketch mode. Clearing the
                    // selection afterwards means the new sketch does not start from leftover
                    // selected entities.
                    if (curSketchMgr.ActiveSketch != null)
                    {
                        curSketchMgr.InsertSketch(false);
                    }
                    curModDoc.ClearSelection2(true);

                    // The snapshot must come before AddSketch so the new sketch's name is absent
                    // from it. m_strFeatureName is set in the same step to arm the rename.
                    GetAllExistFeature();
                    m_strFeatureName = strPipeSketch;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        // The sketch made active by AddSketch is the one ChangeSketchName later
                        // checks, validates and renames.
                        m_oldExistSketch = curSketchMgr.ActiveSketch;
                    }
                }

                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistSketchName(strPipeSketch);
                
            }
        }

        /// <summary>
        /// Same flow as AddPipeSketch, with the filter-sketch resource name.
        /// </summary>
        public override void AddFilterSketch()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);

            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strFilterSketch))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strFilterSketch + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc != null)
                {
                    var curSketchMgr = curModDoc.SketchManager;
                    if (curSketchMgr.ActiveSketch != null)
                    {
                        curSketchMgr.InsertSketch(false);
                    }
                    curModDoc.ClearSelection2(true);

                    GetAllExistFeature();
                    m_strFeatureName = strFilterSketch;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = curSketchMgr.ActiveSketch;
                    }
                }
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistSketchName(strFilterSketch);
            }
        }

        /// <summary>
        /// Same flow as AddPipeSketch, with the duct-sketch resource name.
        /// </summary>
        public override void AddDuctSketch()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strGeometry = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);                

            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strGeometry))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strGeometry + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc != null)
                {
                    var curSketchMgr = curModDoc.SketchManager;
                    if (curSketchMgr.ActiveSketch != null)
                    {
                        curSketchMgr.InsertSketch(false);
                    }
                    curModDoc.ClearSelection2(true);

                    GetAllExistFeature();
                    m_strFeatureName = strGeometry;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = curSketchMgr.ActiveSketch;
                    }
                }
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistSketchName(strGeometry);
            }
        }

        /// <summary>
        /// Pattern shared by the dimension adders. It resolves the sketch name first: the resource
        /// name, or the component's alternate name when only that feature exists. If the proxy
        /// counts at least one sketch of that name, ChangeExistDimName handles it. Otherwise a
        /// warning asks the user to add the sketch first.
        /// </summary>
        public override void AddPipeSketchInnerDiameter()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

            // The alternate name replaces the resource name only when a feature with the alternate
            // name actually exists. If neither exists, the resource name is kept and the count
            // below decides.
            if (SWApiUtility.GetFeatureByName(strPipeSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strPipeSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strPipeSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strInnerDiameter = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");
                ChangeExistDimName(strPipeSketch, strInnerDiameter);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Filter sketch inner diameter, following the pattern described at
        /// AddPipeSketchInnerDiameter.
        /// </summary>
        public override void AddFilterSketchInnerDiameter()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            if (SWApiUtility.GetFeatureByName(strFilterSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strFilterSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strFilterSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strInnerDiameter = RTCSResource.LoadResource("RTCW_FuncPoint_InnerDiameter");
                ChangeExistDimName(strFilterSketch, strInnerDiameter);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Pipe sketch outer diameter, following the same resolve, count and rename pattern.
        /// </summary>
        public override void AddPipeSketchOuterDiameter()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

            if (SWApiUtility.GetFeatureByName(strPipeSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strPipeSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strPipeSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strOuterDiameter = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");
                ChangeExistDimName(strPipeSketch, strOuterDiameter);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Filter sketch nominal diameter, following the same pattern.
        /// </summary>
        public override void AddFilterSketchNominalDiameter()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            if (SWApiUtility.GetFeatureByName(strFilterSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strFilterSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strFilterSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strNominalDiameter = RTCSResource.LoadResource("RTCW_FuncPoint_NominalDiameter");
                ChangeExistDimName(strFilterSketch, strNominalDiameter);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Filter sketch outer diameter, following the same pattern.
        /// </summary>
        public override void AddFilterSketchOuterDiameter()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            if (SWApiUtility.GetFeatureByName(strFilterSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strFilterSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strFilterSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strOuterDiameter = RTCSResource.LoadResource("RTCW_FuncPoint_OuterDiameter");
                ChangeExistDimName(strFilterSketch, strOuterDiameter);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Duct sketch height, with the duct-sketch warning when no duct sketch is found.
        /// </summary>
        public override void AddDuctSketchHeight()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strDuctSketch = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");

            if (SWApiUtility.GetFeatureByName(strDuctSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strDuctSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strDuctSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strDuctSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strDuctHeight = RTCSResource.LoadResource("RTCW_FuncPoint_DuctHeight");
                ChangeExistDimName(strDuctSketch, strDuctHeight);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Duct sketch width, with the same resolution and warning as the height.
        /// </summary>
        public override void AddDuctSketchWidth()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strDuctSketch = RTCSResource.LoadResource("RTCW_FuncPoint_DuctSketch");

            if (SWApiUtility.GetFeatureByName(strDuctSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strDuctSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strDuctSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strDuctSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strDuctWidth = RTCSResource.LoadResource("RTCW_FuncPoint_DuctWidth");
                ChangeExistDimName(strDuctSketch, strDuctWidth);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_DUCTSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Resolves the extrusion's feature name from RTCW_GeometryTypeName_Extrusion and counts it
        /// with the same proxy call the sketch adders use. The thickness dimension is then named
        /// through ChangeExistDimName.
        /// </summary>
        public override void AddExtrusionThickness()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strExtrusion = RTCSResource.LoadResource("RTCW_GeometryTypeName_Extrusion");

            if (SWApiUtility.GetFeatureByName(strExtrusion) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strExtrusion);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strExtrusion = strAlternateName;
                }
            }

            int iFeatNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strExtrusion, out iFeatNum);
            if (iFeatNum > 0)
            {
                string strDuctThickness = RTCSResource.LoadResource("RTCW_FuncPoint_DuctThickness");
                ChangeExistDimName(strExtrusion, strDuctThickness);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_EXTRUSION_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Filter sketch nominal width, using the RTCW_FuncPoint_DuctNominalWidth name.
        /// </summary>
        public override void AddFilterSketchNominalWidth()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            if (SWApiUtility.GetFeatureByName(strFilterSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strFilterSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strFilterSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strNominalWidth = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalWidth");
                ChangeExistDimName(strFilterSketch, strNominalWidth);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Filter sketch nominal height, using the RTCW_FuncPoint_DuctNominalHeight name.
        /// </summary>
        public override void AddFilterSketchNominalHeight()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }
            string strFilterSketch = RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch");

            if (SWApiUtility.GetFeatureByName(strFilterSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strFilterSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strFilterSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strFilterSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strNominalHeight = RTCSResource.LoadResource("RTCW_FuncPoint_DuctNominalHeight");
                ChangeExistDimName(strFilterSketch, strNominalHeight);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_FILTERSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Needs a pipe sketch. If no extrusion exists for it yet, it snapshots the tree, opens the
        /// sketch, starts the extrusion and arms the rename. If one already exists,
        /// ShowExistFeatureMessage decides whether the check and grid are refreshed.
        /// </summary>
        public override void AddExtrusionFeature()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

            if (SWApiUtility.GetFeatureByName(strPipeSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strPipeSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strPipeSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strExtrusion = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");
                if (!ComponentWizardProxy.IsSketchExtrusionExist(strPipeSketch, strExtrusion))
                {
                    // The snapshot is taken before the extrusion command starts, so the extrusion
                    // it adds can be recognised as new.
                    GetAllExistFeature();
                    ComponentWizardProxy.EditSketchByName(strPipeSketch);
                    ComponentWizardProxy.AddExtrusion();
                    m_strFeatureName = strExtrusion;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else
                {
                    if (ComponentWizard.s_changeSwFeature.ShowExistFeatureMessage())
                    {
                        ValidCheck();
                        if (OwnUserControl != null)
                            ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                    }

                }

            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same structure as AddExtrusionFeature for a thin sweep. FindSweepProfileAndPath must
        /// succeed first; otherwise it warns that a 3D sketch is needed and returns without
        /// starting anything.
        /// </summary>
        public override void AddThinSweepFeature()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

            if (SWApiUtility.GetFeatureByName(strPipeSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strPipeSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strPipeSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strThinSweep = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
                if (!ComponentWizardProxy.IsSketchThinSweepExist(strPipeSketch, strThinSweep))
                {
                    GetAllExistFeature();
                    // When this fails, the snapshot has already been refreshed, but no rename is
                    // armed and the wizard keeps its size.
                    if (!SWApiUtility.FindSweepProfileAndPath(strPipeSketch))
                    {
                        System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_3DSketch_FIRST"),
                            RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                        return;
                    }
                    ComponentWizardProxy.AddThinSweep();
                    m_strFeatureName = RTCSResource.LoadResource("RTCW_FuncPoint_ThinSweep");
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
                else
                {
                    if (ComponentWizard.s_changeSwFeature.ShowExistFeatureMessage())
                    {
                        ValidCheck();
                        if (OwnUserControl != null)
                            ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                    }

                }
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Unlike the other adders, this has no PropertyManager guard. When an extrusion exists,
        /// the proxy renames its dimension to the length name, the check and grid are refreshed,
        /// the change-name list is cleared and a warning-style message follows.
        /// </summary>
        public override void ChangeLengthExtrusion()
        {
            string strExtrusion = RTCSResource.LoadResource("RTCW_FuncPoint_Extrusion");

            int iExtrusionNum = 0;
            ComponentWizardProxy.GetExtrusionNumber(strExtrusion, out iExtrusionNum);
            if (iExtrusionNum > 0)
            {
                string strExtrusionLength = RTCSResource.LoadResource("RTCW_FuncPoint_Length");
                ComponentWizardProxy.ChangeExtrusionDimName(strExtrusion, strExtrusionLength);
                ValidCheck();
                if (OwnUserControl != null)
                    ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                ComponentWizard.s_changeSwFeature.ClearListChangeName();
                string msg = RTCSResource.LoadResource("CMM_ADD_ExtrusionDim_MSG");
                System.Windows.MessageBox.Show(msg,
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_EXTRUSION_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// After AddCPoint succeeds, it sets the routing manager's route type and subroute type so
        /// the point shows in the selected route type. For example, rigid conduit with a fitting
        /// type of 13 calls SetRouteTypeAndSubRouteType(3, 2). Any other route type passes -1 as
        /// the subroute value.
        /// </summary>
        public override void AddConnectionPoint()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            if (ComponentWizardProxy.AddCPoint())
            {
                RoutingComponentManager routingCompMgr = SWApiUtility.GetRoutingCompManager(null);
                if (routingCompMgr != null)
                {
                    int routeType = SWApiUtility.GetRouteTypeEnumValueFromXml(ComponentWizard.RouteType);
                    
                    // A route type of -1 means the XML route type could not be mapped, and the
                    // routing manager is left unchanged.
                    if(routeType != -1)
                    {
                        //Set Relation between RouteType and subroutetype(Show the Connect Point in the selected route Type).
                        int typeValue = -1;
                        if (routeType == RouteTypeRigidConduit)
                        {
                            int fittingType = -1;
                            int subFittingType = -1;
                            SWApiUtility.GetEnumTypeAndSubTypeFromFitDesp(ComponentWizard.ComponentType, ComponentWizard.SubComponentType, out fittingType, out subFittingType);
                            switch (fittingType)
                            {
                                // Branch and straight fittings map to the unknown folder.
                                // Proprietary connectors, non-fluid and electrical fittings map to
                                // the misc folder. Any other fitting type keeps -1.
                                case LibraryFolderAssemblyFittingsBranch:
                                    typeValue = LibraryFolderUnknown;
                                    break;
                                case LibraryFolderAssemblyFittingsStraight:
                                    typeValue = LibraryFolderUnknown;
                                    break;
                                case LibraryFolderConnectorsProprietary:
                                case LibraryFolderAssemblyFittingsNonfluid:
                                case LibraryFolderAssemblyFittingsElectrical:
                                    typeValue = LibraryFolderAssemblyFittingsMisc;
                                    break;
                                default:
                                    break;
                            }
                        }
                        routingCompMgr.SetRouteTypeAndSubRouteType(routeType, typeValue);
                    }
                }
                // A connection point must not take a name left pending by an earlier add, so the
                // pending rename is dropped.
                m_strFeatureName = null;
                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);

            }
        }


        /// <summary>
        /// Starts the route-point command. On success it drops any pending rename and shrinks the
        /// wizard.
        /// </summary>
        public override void AddRoutePoint()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            //Make sure what is returned by ComponentWizardProxy.AddRPoint() is the real valid state of a Route Point
            if (ComponentWizardProxy.AddRPoint())
            {
                m_strFeatureName = null; //Avoid the pipe sketch be renamed to RoutePoint.

                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
        }

        /// <summary>
        /// Empty override: calling it has no effect on the document or on this model.
        /// </summary>
        public override void EditConnectionPoint()
        {
        }

        /// <summary>
        /// Empty override, like EditConnectionPoint.
        /// </summary>
        public override void EditRoutePoint()
        {
        }
        
        /// <summary>
        /// Same flow as AddClipAxis, with the OLet axis name.
        /// </summary>
        public override void AddOletAxis()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strOLetAxis = RTCSResource.LoadResource("RTCW_FuncPoint_OLetAxis");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);
             
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strOLetAxis))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strOLetAxis + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strOLetAxis;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistAxisName(strOLetAxis);
            }

        }

        /// <summary>
        /// Same flow as AddClipAxis, with the alignment-axis name.
        /// </summary>
        public override void AddAlignmentAxis()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strAlignmentAxis = RTCSResource.LoadResource("RTCW_FuncPoint_AlignmentAxis");

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_AxisQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information); 
            
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strAlignmentAxis))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strAlignmentAxis + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                if (ComponentWizardProxy.AddAxis())
                {
                    m_strFeatureName = strAlignmentAxis;
                    OnRequestSmallMainWnd();
                    SWApiUtility.MaxAndMinSwWindow(true);
                }
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistAxisName(strAlignmentAxis);
            }

        }

        /// <summary>
        /// Names the branch-pipe OD dimension in the resolved pipe sketch through
        /// ChangeExistDimName.
        /// </summary>
        public override void AddODofBranchPipeDim()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch");

            if (SWApiUtility.GetFeatureByName(strPipeSketch) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strPipeSketch);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strPipeSketch = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strPipeSketch, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strODofBranchPipeSketch = RTCSResource.LoadResource("RTCW_FuncPoint_ODofBranchPipe");
                ChangeExistDimName(strPipeSketch, strODofBranchPipeSketch);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_PIPESKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Names the bend-angle dimension in the elbow-arc sketch. It resolves the name and counts
        /// sketches as the other dimension adders do.
        /// </summary>
        public override void AddElbowArcBendAngle()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strElbowArc = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");

            if (SWApiUtility.GetFeatureByName(strElbowArc) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strElbowArc);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strElbowArc = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strElbowArc, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strBendAngle = RTCSResource.LoadResource("RTCW_FuncPoint_BendAngle");
                ChangeExistDimName(strElbowArc, strBendAngle);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_ELBOWARCSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same as AddElbowArcBendAngle, for the bend-radius dimension.
        /// </summary>
        public override void AddElbowArcBendRadius()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strElbowArc = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");

            if (SWApiUtility.GetFeatureByName(strElbowArc) == null)
            {
                string strAlternateName = SWApiUtility.GetAlternateNameFromComponent(strElbowArc);
                if (SWApiUtility.GetFeatureByName(strAlternateName) != null)
                {
                    strElbowArc = strAlternateName;
                }
            }

            int iSketchNum = 0;
            ComponentWizardProxy.GetSketchNumInCompByName(strElbowArc, out iSketchNum);
            if (iSketchNum > 0)
            {
                string strBendRadius = RTCSResource.LoadResource("RTCW_FuncPoint_BendRadius");
                ChangeExistDimName(strElbowArc, strBendRadius);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_ADD_ELBOWARCSKETCH_FIRST"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// Same flow as AddPipeSketch for the elbow-arc sketch. The resource name is loaded after
        /// the prompt, and only the Yes and No branches use it.
        /// </summary>
        public override void AddElbowArcSketch()
        {
            if (SWApiUtility.IsAnotherCommandsPMActive())
            {
                return;
            }

            string strMsgInfo = RTCSResource.LoadResource("RTCW_ADD_SketchQuestion");
            string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string[] arrButtonText = { RTCSResource.LoadResource("CMM_RTMessageBox_New"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Existing"),
                                       RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            MessageBoxResult msgResult = RTShowMessageBox.Show(strMsgInfo, strMsgCaption, MessageBoxButton.YesNoCancel, arrButtonText, MessageBoxImage.Information);

            string strElbowArc = RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc");
            if (msgResult == MessageBoxResult.Yes)
            {
                if (IsSuppressFeatureExist(strElbowArc))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SuppressFeat_Exist") + strElbowArc + " .",
                        strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc != null)
                {
                    var curSketchMgr = curModDoc.SketchManager;
                    if (curSketchMgr.ActiveSketch != null)
                    {
                        curSketchMgr.InsertSketch(false);
                    }
                    curModDoc.ClearSelection2(true);

                    GetAllExistFeature();
                    m_strFeatureName = strElbowArc;
                    if (ComponentWizardProxy.AddSketch())
                    {
                        m_oldExistSketch = curSketchMgr.ActiveSketch;
                    }
                }

                OnRequestSmallMainWnd();
                SWApiUtility.MaxAndMinSwWindow(true);
            }
            else if (msgResult == MessageBoxResult.No)
            {
                ChangeExistSketchName(strElbowArc);
            }
        }


        /// <summary>
        /// Rebuilds m_arrExistFeature from the active document's feature manager, using
        /// GetFeatureCount and GetFeatures with the argument false. The list stays empty when there
        /// is no application object, document or feature manager. The loop trusts the count, so the
        /// returned array must hold at least that many features.
        /// </summary>
        private void GetAllExistFeature()
        {
            m_arrExistFeature.Clear();
            if (SWApiUtility.GetSWAppObject() != null)
            {
                ModelDoc2 swModelDoc = SWApiUtility.GetSWAppObject().IActiveDoc2 ;
                if (swModelDoc != null)
                {
                    FeatureManager swFeatMgr = swModelDoc.FeatureManager ;
                    if (swFeatMgr != null)
                    {
                        int NumOfFeatures = swFeatMgr.GetFeatureCount(false);
                        Object[] features = new Object[NumOfFeatures];
                        object ob = new object();
                        ob = swFeatMgr.GetFeatures(false);
                        object[] newfeatures = new object[NumOfFeatures];
                        newfeatures = ob as object[];

                        Feature swFeat;
                        for (int i = 0; i < NumOfFeatures; i++)
                        {
                            swFeat = (Feature)newfeatures[i];
                            m_arrExistFeature.Add(swFeat.Name);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Gate before the page shows. It returns 1, blocking display, at the first failed
        /// condition and 0 when all pass. The conditions are a checked component type, exactly one
        /// running visible SolidWorks with a valid build, an open part unless the type needs none,
        /// and a loaded routing add-in.
        /// </summary>
        public override int OnBeforShowPage()
        {
            if (ComponentWizard.ComponentType == null || !ComponentWizard.IsCompTypeChecked)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return 1;
            }

            //Check whether SldWorks has been open & SldWorks Main Window is Displayed.
            int nRet = SWApiUtility.IsSldWorksOpen();
            // IsSldWorksOpen returns -1 and 0 for two separate failure cases, each with its own
            // message. Any other value passes on to the window-visibility test.
            if (-1 == nRet)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            else if (0 == nRet)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            else if (!SWApiUtility.IsSwWindowVisible())
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            //Check whether SldWorks Version is Valid.
            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                    MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            //Check whether the route type fitting need load part document.
            string strAssemblyConnector = RTCSResource.CMM_String_AssemblyConnector;
            string strAssemblyFitting = RTCSResource.CMM_String_AssemblyFitting;
            string strMiscellaneous = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            string strClip = RTCSResource.LoadResource("CMM_String_Clip");
            // An open part is required unless the component type is assembly fitting, assembly
            // connector or clip, the sub-type is clip, or the route type is miscellaneous. This
            // failure returns 1 without any message.
            if (string.Compare(ComponentWizard.DisplayCompType, strAssemblyFitting) != 0 && string.Compare(ComponentWizard.DisplayCompType,  
                strAssemblyConnector) != 0 && string.Compare(ComponentWizard.DisplayCompType, strClip) != 0 &&
                string.Compare(ComponentWizard.DisplaySubCompType, strClip) != 0 &&
                string.Compare(ComponentWizard.DisplayRouteType, strMiscellaneous) != 0 && !SWApiUtility.IsPartOpen())
                return 1;
            
            // Without the routing add-in, the page can still show when the electrical add-in is
            // loaded and the route type is "ElectricalRouting", compared case-insensitively.
            if (!SldWorksEventHandling.isRtAddinLoaded) 
            {
                if (!(SWApiUtility.IsElectricalAddinLoaded() && ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase)))
                {
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"),
                        RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return 1;
                }
            }
            
            return 0;
        }

        /// <summary>
        /// If the pending-change message is accepted, the check and grid are refreshed under a wait
        /// cursor. The invalid-sketch list is cleared in either case. It returns 0, so the page
        /// never blocks here.
        /// </summary>
        public override int OnAfterShowPage()
        {
            if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
            {
                SWApiUtility.SetWaitCursor();
                ValidCheck();
                if (OwnUserControl != null)
                    ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                SWApiUtility.SetNormalCursor();
            }
            //clear the invalid Sketch list, that will not need query twice
            ComponentWizard.s_changeSwFeature.ClearInvalidSketchList();
            return 0;
        }

        /// <summary>
        /// Runs the same environment checks as OnBeforShowPage without messages, but IsSldWorksOpen
        /// must return exactly 1. If missing items remain, the user may still continue: answering
        /// No makes the page invalid, while Yes keeps it valid.
        /// </summary>
        internal override bool IsValid()
        {
            //Check whether SldWorks has been open & SldWorks Main Window is Displayed.
            if (1 != SWApiUtility.IsSldWorksOpen())
            {
                return false;
            }
            else if (!SWApiUtility.IsSwWindowVisible())
            {
                return false;
            }

            //Check whether SldWorks Version is Valid.
            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                return false;
            }

            //Check whether the route type fitting need load part document.
            string strAssemblyFitting = RTCSResource.CMM_String_AssemblyFitting;
            string strAssemblyConnector = RTCSResource.CMM_String_AssemblyConnector;

            string strMiscellaneous = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            string strClip = RTCSResource.LoadResource("CMM_String_Clip");
            if (string.Compare(ComponentWizard.DisplayCompType, strAssemblyFitting) != 0 && string.Compare(ComponentWizard.DisplayCompType,  
                strAssemblyConnector) != 0 && string.Compare(ComponentWizard.DisplayCompType, strClip) != 0 &&
                string.Compare(ComponentWizard.DisplaySubCompType, strClip) != 0 && string.Compare(ComponentWizard.DisplayRouteType, strMiscellaneous) != 0 && !SWApiUtility.IsPartOpen())
                return false;

            if (ComponentWizard.ComponentType == null)
                return false;

            SWApiUtility.SetWaitCursor();

            bool bIsValid = true;

            if (ComponentWizardProxy.IsExistMissingItems(this))
            {
                if (MessageBox.Show(RTCSResource.LoadResource("RTCW_ValidCheck_Tip"),
                    RTCSResource.LoadResource("CMM_SldWorks_Name"), MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                {
                    bIsValid = false;
                }
            }

            SWApiUtility.SetNormalCursor();

            return bIsValid;
        }
        //For EventHandling 
        private bool IsNewFeatureRealAdded(Feature newFeat)
        {
            // Walks the document's features with FirstFeature and GetNextFeature. It returns true
            // only when one has the same name as newFeat, and false when no application object or
            // document is available.
            bool ret = false;
            string newFeatName = newFeat.Name;
            if (SWApiUtility.GetSWAppObject() != null)
            {
                ModelDoc2 modDoc = SWApiUtility.GetSWAppObject().IActiveDoc2 ;
                if (modDoc != null)
                {
                    for (Feature feat = modDoc.FirstFeature() as Feature;
                                 feat != null; feat = feat.GetNextFeature() as Feature)
                    {
                        if (feat.Name.Equals(newFeatName))
                        {
                            ret = true;
                            break;
                        }
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Handles every property change on this model. Setting bInitial to false before raising
        /// ShowRouteType matters: that notification re-enters this handler, and the flag stops the
        /// check from running again.
        /// </summary>
        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (IsCurrentPage)
            {
                if (bInitial)
                {
                    SWApiUtility.SetWaitCursor();
                    ComponentWizard.s_changeSwFeature.ClearListChangeName();
                    ValidCheck();
                    bInitial = false;
                    // Update the ShowRouteType whenever the page becomes current.
                    OnPropertyChanged("ShowRouteType");
                }
            }
            else
            {
                bInitial = true;
            }
        }

        /// <summary>
        /// Applies the pending rename after a sketch or extrude command. Path one uses
        /// m_oldExistSketch: validate, ask the user, rename on Yes. Path two uses the last added
        /// feature: if it is absent from the snapshot, validate and rename it silently. Results go
        /// back through the ref flags, and the return value is 0 on every path.
        /// </summary>
        private int ChangeSketchName(ref bool bCanBeCheck, ref e_InvalidSketchErrorType errorType, ref bool bInvalidSketchAdded, ref string strErrorMsg)
        {
            if (m_oldExistSketch != null && m_strFeatureName != null)
            {
                // The remembered Sketch is used as a Feature so its tree name can be read and set.
                Feature newFeat = (Feature)m_oldExistSketch ;
                if (newFeat != null && IsNewFeatureRealAdded(newFeat))
                {
                    string strOldFeatName = newFeat.Name;

                    // When the sketch already has the target name, nothing is asked and
                    // m_strFeatureName stays set. Only m_oldExistSketch is cleared below.
                    if (!(strOldFeatName.Equals(m_strFeatureName)))
                    {
                        if (!SWApiUtility.IsSWSketchValid(ComponentWizard,
                            m_oldExistSketch, m_strFeatureName,
                            out errorType, out strErrorMsg))
                        {
                            // An invalid sketch keeps its name. The caller shows strErrorMsg after
                            // restoring the wizard, and the pending name remains set.
                            bInvalidSketchAdded = true;
                            m_oldExistSketch = null;
                            return 0;
                        }

                        string strInfo;
                        string strCaption;
                        strInfo = RTCSResource.LoadResource("RTCW_ChangeName_ExistSketch");
                        strInfo = strInfo+"\n"+strOldFeatName+"->"+m_strFeatureName;
                        strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        // The wizard is restored before the question so the message box appears
                        // with it. The pending name is cleared whether or not the user agrees.
                        OnRequestShowMainWnd();
                        if (System.Windows.MessageBox.Show(strInfo, strCaption, MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                        {
                            newFeat.Name = m_strFeatureName;
                        }

                        m_strFeatureName = null;
                    }
                }

                m_oldExistSketch = null;

                return 0;
            }
            
            if (m_strFeatureName != null)
            {
                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc!= null)
                {
                    Feature GeometryFeat = curModDoc.Extension.GetLastFeatureAdded();
                    // The proxy may substitute or reject the last added feature. A null result
                    // cancels the validity check the caller requested.
                    GeometryFeat = ComponentWizardProxy.CheckLastAddedFeature(GeometryFeat);


                    if (GeometryFeat == null)
                    {
                        bCanBeCheck = false;
                        return 0 ;
                    }

                    string strOldFeatName = GeometryFeat.Name;
 
                    // A name found in the snapshot existed before the command, so it is never
                    // renamed. For example, with snapshot {Sketch1, Plane1} and a last-added
                    // "Sketch2", Sketch2 is validated and then renamed to the pending name.
                    if (!m_arrExistFeature.Contains(strOldFeatName))
                    {
                        var skeGeo = (Sketch)(((Feature)GeometryFeat).GetSpecificFeature2());

                        if (!SWApiUtility.IsSWSketchValid(ComponentWizard, skeGeo, m_strFeatureName, out errorType, out strErrorMsg))
                        {
                            bInvalidSketchAdded = true;
                            return 0;
                        }

                        if (!(strOldFeatName.Equals(m_strFeatureName)))
                        {
                            GeometryFeat.Name = m_strFeatureName;

                            string strInfo = RTCSResource.LoadResource("RTCW_Wizard_FeatNameChanged") + m_strFeatureName;
                            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                            System.Windows.MessageBox.Show(strInfo, strCaption);
                        }
                    }
                }

                m_strFeatureName = null;
            }
            return 0 ;
        }
        //For EventHandling 
        public void OnCommandCloseNotify(object obj)
        {
            // Runs on the UI context after CommandCloseNotify posts. It decides by command id
            // whether to rename, whether to restore the wizard (bShowMainWnd) and whether to rerun
            // the check (bCanBeCheck). ChangeSketchName reports an invalid sketch through
            // bInvalidSketchAdded and strErrorMsg.
            try
            {
                c_CommandCloseNotify eventParam = ( c_CommandCloseNotify ) obj ;

                bool bShowMainWnd = true;
                bool bCanBeCheck = false;
                bool bInvalidSketchAdded = false;
                string strErrorMsg = "";
                e_InvalidSketchErrorType errorType = e_InvalidSketchErrorType.e_NoError;
                switch (eventParam.Command)
                {
                    // When the pending name is the pipe, filter or elbow-arc sketch, the extrude
                    // close is handled as that sketch's rename, and no check follows. Otherwise,
                    // on accept, a last-added "Extrusion" or "ICE" feature takes the pending name
                    // and a check is requested.
                    case SwCommandExtrude:
                        if (m_strFeatureName != null)
                        {
                            if (m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch"))
                                || m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch"))
                                || m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc")))
                            {
                                bShowMainWnd = true;
                                ChangeSketchName(ref bCanBeCheck,
                                    ref errorType,
                                    ref bInvalidSketchAdded,
                                    ref strErrorMsg);
                            }
                            else if ((eventParam.Reason == CommandCloseReasonAccept)
                                && SWApiUtility.GetSWAppObject() != null)
                            {
                                var curModDoc = SWApiUtility.GetSWAppObject().IActiveDoc2;
                                var GeometryFeat = curModDoc.Extension.GetLastFeatureAdded();
                                var strOldFeatType = GeometryFeat.GetTypeName2();
                                if (strOldFeatType.Equals("Extrusion") || strOldFeatType.Equals("ICE"))
                                {
                                    if (m_strFeatureName != null &&
                                        !(GeometryFeat.Name.Equals(m_strFeatureName)))
                                    {
                                        GeometryFeat.Name = m_strFeatureName;
                                        m_strFeatureName = null;
                                        bCanBeCheck = true;
                                    }
                                }
                            }
                        }
                        break;
                    // Accepting a sketch requests a check, which ChangeSketchName may cancel. Any
                    // other reason reads the sketch still active after a short delay, so the
                    // wizard can stay small while the user keeps sketching.
                    case SwCommandInsertSketch:
                        {
                            bShowMainWnd = true;
                            if (eventParam.Reason == CommandCloseReasonAccept)
                            {
                                bCanBeCheck = true;
                                ChangeSketchName(ref bCanBeCheck,
                                    ref errorType,
                                    ref bInvalidSketchAdded,
                                    ref strErrorMsg);
                            }
                            else if (SWApiUtility.GetSWAppObject() != null)
                            {

                                // Count for the User Escaping without any Change.
                                System.Threading.Thread.Sleep(500); //wait for 500ms to wait swModelDoc get effect.
                                // A missing document makes the property access throw. The error is
                                // ignored, and m_oldExistSketch then keeps whatever value it had
                                // before.
                                try
                                {
                                    var curSketchMgr = SWApiUtility.GetSWAppObject().IActiveDoc2.SketchManager;
                                    m_oldExistSketch = curSketchMgr.ActiveSketch;

                                }
                                catch 
                                {
                                    //ignore the error;
                                }
                                
                                // A sketch that is still active keeps the wizard small and leaves
                                // isCommandInvokedFromRLM set, so a later command close can still
                                // restore it.
                                if (m_oldExistSketch != null)
                                    bShowMainWnd = false;
               
                            }

                        }
                        break;

                    // Accepting one of these commands keeps the wizard small. Any other reason
                    // restores it. None of them triggers a check.
                    case SwCommandCrossSection:
                    case SwCommandFourPointSurface:
                    case SwCommandEdgeFlange:
                        {
                            if (eventParam.Reason == CommandCloseReasonAccept)
                            {
                                bShowMainWnd = false;
                            }
                        }
                        break;

                    // The wizard is restored for any reason, and only an escape skips the check.
                    case SwCommandLoftRefSurface:
                        {
                            bShowMainWnd = true;
                            bCanBeCheck = true;
                            if (eventParam.Reason == CommandCloseReasonEscape)
                            {
                                bCanBeCheck = false;
                            }
                        }
                        break;
                    default:
                        break;      
                }

                // The restore, and the invalid-sketch message with it, happen only for commands
                // the wizard launched. The flag is cleared so the next unrelated command close
                // leaves the window alone.
                if (bShowMainWnd && isCommandInvokedFromRLM)
                {
                    OnRequestShowMainWnd();
                    isCommandInvokedFromRLM = false;
                    if (bInvalidSketchAdded)
                    {
                        string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        System.Windows.MessageBox.Show(strErrorMsg,
                                       strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
                if( bCanBeCheck )
                {
                    OnValidCheck();
                }
            }
            catch{   //consider this case:an already posted event delivered just after a model close event
            }
        }

        /// <summary>
        /// Clears the change-name list and checks. If the change message box is accepted, it checks
        /// a second time so the grid reflects those changes, then redraws the grid.
        /// </summary>
        public void OnValidCheck()
        { 
                SWApiUtility.SetWaitCursor();
                ComponentWizard.s_changeSwFeature.ClearListChangeName();
                ValidCheck();
        
                if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
                {
                    ValidCheck();
                }   
                if (OwnUserControl != null)
                    ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                SWApiUtility.SetNormalCursor();
        }

        // The validity check is done only when a rename happens on an actual feature in the document.
        public void OnRenameItemNotify(object objInfor)
        {
            // The wait cursor goes up before the entity-type test, so the early return for
            // non-feature renames has to restore it.
            SWApiUtility.SetWaitCursor();
            if (((c_RenameItemNotify)objInfor).EntityType != (int)swNotifyEntityType_e.swNotifyFeature)
            {
                SWApiUtility.SetNormalCursor();
                return;
            }
            ValidCheck();
            if (OwnUserControl != null)
            ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// For any pending name other than the three sketch names, which command close handles, the
        /// added item is looked up by name in a part or assembly and renamed to it. In both cases
        /// it then rechecks, may restore the wizard, and redraws. Other document types return
        /// early.
        /// </summary>
        public void OnAddItemNotify(object obj)
        {
            try
            {
                SWApiUtility.SetWaitCursor();
                if (m_strFeatureName != null && !m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_PipeSketch"))
                    && !m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_FilterSketch"))
                    && !m_strFeatureName.Equals(RTCSResource.LoadResource("RTCW_FuncPoint_ElbowArc")))
                {
                c_AddItemNotify eventParam = (c_AddItemNotify)obj;

                var curModDoc = SWApiUtility.GetSWAppObject() != null ? SWApiUtility.GetSWAppObject().IActiveDoc2 : null;
                if (curModDoc != null)
                {
                    // GetType returns a swDocumentTypes_e value, and only part and assembly have a
                    // FeatureByName lookup here.
                    int modelType = curModDoc.GetType();
                    switch (modelType)
                    {
                        case (int)swDocumentTypes_e.swDocPART:
                            var partDoc = SWApiUtility.GetSWAppObject().IActiveDoc2 as PartDoc;
                            var newFeat = (Feature)partDoc.FeatureByName(eventParam.ItemName);

                            if (newFeat != null && m_strFeatureName != null &&
                                !(newFeat.Name.Equals(m_strFeatureName)))
                            {
                                // For example, a pending name with a SolidWorks-generated "Axis1"
                                // renames Axis1 and clears the pending name, so later additions
                                // keep their own names.
                                newFeat.Name = m_strFeatureName;
                                m_strFeatureName = null;
                            }
                            break;
                        case (int)swDocumentTypes_e.swDocASSEMBLY:
                            var asmDoc = SWApiUtility.GetSWAppObject().IActiveDoc2 as AssemblyDoc;
                            var newFeatInAsm = (Feature)asmDoc.FeatureByName(eventParam.ItemName);

                            if (newFeatInAsm != null && m_strFeatureName != null &&
                                !(newFeatInAsm.Name.Equals(m_strFeatureName)))
                            {
                                newFeatInAsm.Name = m_strFeatureName;
                                m_strFeatureName = null;
                            }
                            break;
                        default:
                            return;
                    }
                }
                }
                ComponentWizard.s_changeSwFeature.ClearListChangeName();
                ValidCheck();
                // While a PropertyManager page is pinned, the main window is left as it is.
                if (!SWApiUtility.IsPropertyManagerPagePinned())
                {
                    OnRequestShowMainWnd();
                }

                // A second check runs only when the change message box returns true, so the grid
                // shows the state after those changes.
                if (ComponentWizard.s_changeSwFeature.ShowMessageBox())
                {
                    ValidCheck();            
                }
                if (OwnUserControl != null)
                    ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
                        SWApiUtility.SetNormalCursor();

            }
            catch{    //consider the case from event handle
            }
        }

        public void OnDeleteItemNotify(object obj)
        {
            //need no process
        }

        // Nothing to do: OwnUserControl is null here and will be initialized again.
        public void OnFeatureManagerTreeRebuildNotify()
        {
             
        }

        // Runs the validity check after an undo.
        public void OnUndoPostNotify()
        {
            
            SWApiUtility.SetWaitCursor();
            // Undo can restore or remove features, so the check is rerun and the grid redrawn from
            // the current tree.
            ValidCheck();
            if (OwnUserControl != null)
                ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
            SWApiUtility.SetNormalCursor();
        }

        // Runs the validity check after a redo.
        public void OnRedoPostNotify()
        {
            SWApiUtility.SetWaitCursor();
            // Same refresh as OnUndoPostNotify, after a redo.
            ValidCheck();
            if (OwnUserControl != null)
                ((Step06ValidCheck)OwnUserControl).LayOutGridTable(this);
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Posts the no-op rebuild handler to the UI context and returns 0 at once, without waiting
        /// for it. An exception from posting is swallowed.
        /// </summary>
        public override int FeatureManagerTreeRebuildNotify()
        {
            try
            {
                SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
                {
                    OnFeatureManagerTreeRebuildNotify();
                });

               m_uiSyncContext.Post(sendOrPostCallback, null);
            }
            catch (System.Exception)
            {
                    //consider the case that multiple event is delivered when trying to repair missing item
                    //after solidworks return.
            }
            return 0;
        }


        /// <summary>
        /// Packs the command id and close reason into c_CommandCloseNotify and posts them to
        /// OnCommandCloseNotify. When the routing add-in is not loaded, showFirstPage runs
        /// synchronously on the calling thread, before the posted handler gets its turn.
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            try
            {
                SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
                {
                    OnCommandCloseNotify(state);
                });

                m_uiSyncContext.Post(sendOrPostCallback, new c_CommandCloseNotify(Command, reason));

                if (!SldWorksEventHandling.isRtAddinLoaded)
                {
                    ComponentWizardProxy.showFirstPage();
                }
            }
            catch (System.Exception)
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }


        /// <summary>
        /// Posts the entity type and both names to OnRenameItemNotify, which acts only on feature
        /// renames, and returns 0 without waiting.
        /// </summary>
        public override int RenameItemNotify(int EntityType,//swNotifyEntityType
                                             string oldName,
                                             string NewName)
        {
            try
            {
            SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
            {
                OnRenameItemNotify(state);
            });
            m_uiSyncContext.Post(sendOrPostCallback, new c_RenameItemNotify(EntityType, oldName, NewName));
            }
            catch (System.Exception)
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }

        /// <summary>
        /// Posts the entity type and item name. OnAddItemNotify uses the name to find the new
        /// feature for the pending rename.
        /// </summary>
        public override int AddItemNotify(int EntityType, //swNotifyEntityType_e
                                          string itemName)
        {
            try
            {
                SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
                {
                    OnAddItemNotify(state);
                });

                m_uiSyncContext.Post(sendOrPostCallback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (System.Exception)
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }

        /// <summary>
        /// Posts to OnDeleteItemNotify, which does nothing, so deletions trigger no check.
        /// </summary>
        public override int DeleteItemNotify(int EntityType, string itemName)
        {
            try
            {
                SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
                {
                    OnDeleteItemNotify(state); 
                });

               m_uiSyncContext.Post(sendOrPostCallback, new c_AddItemNotify(EntityType, itemName));
            }
            catch (System.Exception)
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }


        /// <summary>
        /// Posts OnUndoPostNotify to the UI context. The bare catch swallows any exception raised
        /// while posting.
        /// </summary>
        public override int UndoPostNotify()
        {
            try
            {
               SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
               {
                   OnUndoPostNotify();
               });

               m_uiSyncContext.Post(sendOrPostCallback, null);
            }
            catch
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }

        /// <summary>
        /// Posts OnRedoPostNotify to the UI context in the same way as UndoPostNotify.
        /// </summary>
        public override int RedoPostNotify()
        {
            try
            {
               SendOrPostCallback sendOrPostCallback = new SendOrPostCallback((object state) =>
               {
                  OnRedoPostNotify();
               });
               m_uiSyncContext.Post(sendOrPostCallback, null);
            }
            catch
            {
                //consider the case that multiple event is delivered when trying to repair missing item
                //after solidworks return.
            }
            return 0;
        }
    }
}
