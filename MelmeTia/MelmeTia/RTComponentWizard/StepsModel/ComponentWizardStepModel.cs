/*
 * Drives a multi-page wizard that reads the routing type codes of the document open in the host
 * CAD application, lets the user step through page models that edit one shared ComponentWizard
 * object, and finally writes the collected properties back to the model and saves it into a
 * component library. All eight page models are built once, in a fixed order, into m_AllPages.
 * AdjustPages then filters them into the visible WizardPages list, based on route, component and
 * sub-component type. Every page change follows the same order: the target's OnBeforShowPage (a
 * nonzero result cancels the move), the old page's OnBeforeHiddenPage, the CurrentPage swap, the
 * target's OnAfterShowPage, and then reconnection of the CAD event handler. Saving goes through
 * SaveCompWizard or MoveToNextPage into SaveToLibrary, which validates input, writes data through
 * RealSaveToLibrary and returns to the first page.
 */
namespace MelmeTia.RTComponentWizard.StepsModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using System.Xml;
    using MelmeTia.AdminTool;
    using MelmeTia.RoutingOption;
    using MelmeTia.LibManagerUtilityPage;
    using MelmeTia.Resources;
    using MelmeTia.Utility;
    using SolidWorks.Interop.swconst;

    /// <summary>
    /// View model bound by the wizard window: it exposes navigation, save, close and help commands,
    /// keeps the current page, and raises window requests as events that the hosting view
    /// subscribes to.
    /// </summary>
    public class ComponentWizardStepModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Static, so it is shared by every instance. It records the direction of the last
        /// completed Next or Previous move and is set only after the target page's OnBeforShowPage
        /// has succeeded. Jumps through ShowPageByPageName leave it unchanged.
        /// </summary>
        public static bool isMovingNext;
        #region public members

        /// <summary>
        /// The single data object handed to every page model constructor. All pages therefore read
        /// and write the same route, component, naming and library settings that the save methods
        /// later consume.
        /// </summary>
        private ComponentWizard m_ComponentWizard;
        #endregion

        #region private members
        private ICommand m_MoveNextCmd;
        private ICommand m_MovePreviousCmd;
        private ICommand m_CancelCmd;
        private ICommand m_FinishCmd;
        private ICommand m_HelpCmd;

        /// <summary>
        /// The page shown now. It is changed only through the CurrentPage setter, so the
        /// IsCurrentPage flags stay consistent.
        /// </summary>
        private WizardPageStepModelBase m_CurrentPage;
        /// <summary>
        /// The visible, filtered page sequence that AdjustPages rebuilds. Navigation indexes,
        /// IsOnLastPage and CurrentPageIndex all refer to this list, not to m_AllPages.
        /// </summary>
        private ReadOnlyCollection<WizardPageStepModelBase> m_WizardPages;
        /// <summary>
        /// All eight page models in construction order. AdjustPages picks them by fixed positions 0
        /// to 7, so inserting or reordering a page in CreateWizardPages shifts every index used
        /// there.
        /// </summary>
        private ReadOnlyCollection<WizardPageStepModelBase> m_AllPages;
        /// <summary>
        /// Helper that receives a back-reference to this model in the constructor.
        /// </summary>
        private ComponentWizardProxy m_ComponentWizardProxy;
        /// <summary>
        /// The page that was current before the last switch. It is rewritten on every move and on
        /// every reset to the first page.
        /// </summary>
        private WizardPageStepModelBase m_PreviousPage;
        #endregion

        #region constructor/destructor
        public ComponentWizardStepModel()
        {
            // Only the shared data and the proxy are created here. The page lists are built lazily
            // on the first read of WizardPages, which also reads the active document's type codes.
            m_ComponentWizard = new ComponentWizard();

            m_ComponentWizardProxy = new ComponentWizardProxy();
            m_ComponentWizardProxy.ComponentWizardStepModel = this;
        }

        #endregion

        /// <summary>
        /// Returns -1 when nothing needs to change: either no route type was ever loaded, or the
        /// active document still has the same route, component and sub-component codes that were
        /// cached. Otherwise it notifies the user, replaces the three type names and the three
        /// cached codes in the shared data, and returns 0. It does not rebuild the page list
        /// itself; AdjustPageFromDocChange does that.
        /// </summary>
        public int ResetWizardFromActiveDocChanged()
        {
            // RouteType stays null when GetComponentType found no routing library folder, so in
            // that case the wizard never tracks document changes.
            if (m_ComponentWizard.RouteType == null)
            {
                return -1;
            }
            int newPrePartRouteType = SWApiUtility.GetRouteType();
            int newPrePartCompType = SWApiUtility.GetComponentType();
            int newPrePartSubCompTye = SWApiUtility.GetComponentSubType();
            // The comparison uses the raw integer codes cached by GetComponentType or by an
            // earlier reset, not the translated names.
            if (m_ComponentWizard.PrePartRouteType == newPrePartRouteType
                && m_ComponentWizard.PrePartCompType == newPrePartCompType
                && m_ComponentWizard.PrePartSubCompTye == newPrePartSubCompTye)
            {
                return -1;
            }

            string message = RTCSResource.LoadResource("RTCW_ActiveDocChanged");
            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            DoNotShowAgain NotShowAgain = new DoNotShowAgain();
            // The don't-show-again status is keyed by the route type page's display name, so
            // suppressing the notice once hides it for all later document changes.
            if (!DoNotShowAgain.GetDoNotShowAgainCheckStatus(RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName")))
            {
                NotShowAgain.Show(message, RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName"), false, true);
            }

            string newRouteType = SWApiUtility.GetRouteTypeStringNameFromXml(newPrePartRouteType);
            string componentType = null;
            string subComponentType = null;
            // Converts the two integer codes into the name strings that the page models and the
            // page filters compare against.
            SWApiUtility.GetStringTypeAndSubTypeFitDesp(newPrePartCompType, newPrePartSubCompTye, out componentType, out subComponentType);

            m_ComponentWizard.RouteType = newRouteType;
            m_ComponentWizard.ComponentType = componentType;
            m_ComponentWizard.SubComponentType = subComponentType;
            m_ComponentWizard.PrePartRouteType = newPrePartRouteType;
            m_ComponentWizard.PrePartCompType = newPrePartCompType;
            m_ComponentWizard.PrePartSubCompTye = newPrePartSubCompTye;
            return 0;
        }

        /// <summary>
        /// Shows the first page.
        /// </summary>
        public void ShowFirstPage()
        {
            // Reading WizardPages here builds the pages on first use. Clearing IsoKeyValue means
            // SaveSkeyToCustomProperty writes nothing until a page sets a new key.
            CurrentPage = WizardPages[0];
            m_PreviousPage = CurrentPage;

            m_ComponentWizard.IsoKeyValue = null;
        }

        public void AdjustPageFromDocChange()
        {
            // Requires that WizardPages has been read at least once, because AdjustPages indexes
            // m_AllPages, which CreateWizardPages fills.
            AdjustPages();
        }

        /// <summary>
        /// Redisplays the current page, or the first page when none is set, without running any
        /// page show or hide hooks.
        /// </summary>
        public void ShowCurrentPage()
        {
            if (CurrentPage == null)
            {
                CurrentPage = WizardPages[0];
            }
            else
            {
                // Setting null and then the same page again raises CurrentPage twice and toggles
                // IsCurrentPage false then true. That makes bound views refresh, which assigning
                // the same reference once would not do visibly.
                m_PreviousPage = CurrentPage;
                CurrentPage = null;
                CurrentPage = m_PreviousPage;
            }
            m_PreviousPage = CurrentPage;
        }

        /// <summary>
        /// Jumps directly to the page whose DisplayName equals strPageName, for example when the
        /// user clicks a step in a list. CurrentPage must already be set, because its DisplayName
        /// is read first.
        /// </summary>
        public void ShowPageByPageName(String strPageName)
        {
            if (CurrentPage.DisplayName.Equals(strPageName))
            {
                return;
            }

            // Navigation needs an open document. With none, it only warns and stays on the current
            // page.
            e_CurrentDocumentType currentType = SWApiUtility.GetCurrentDocumentType();
            if (currentType == e_CurrentDocumentType.e_swNoDocument)
            {
                string warningInfo1 = RTCSResource.LoadResource("CMM_WARNING_OPENPART");
                string warningTitle = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(warningInfo1, warningTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            string DesignTablePageName = RTCSResource.LoadResource("RTCW_DesignTable_DisplayName");
            // The design table page is checked before any other rule. If its
            // IsValidDesignTableData reports -1, the jump is refused with an informational
            // message. The loop stops at the first page carrying that name.
            if (string.Equals(strPageName, DesignTablePageName, StringComparison.InvariantCultureIgnoreCase))
            {
                for (int i = 0; i < m_WizardPages.Count; i++)
                {
                    if (m_WizardPages[i].DisplayName.Equals(DesignTablePageName))
                    {
                        if (-1 == m_WizardPages[i].IsValidDesignTableData())
                        {
                            MessageBox.Show(String.Format(MelmeTia.Resources.RTCSResource.RTCW_EXCEL_NOT_INSTALLED, MelmeTia.Resources.RTCSResource.LoadResource("RTCW_DesignTable_DisplayName")), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                            return;
                        }
                        break;
                    }
                }
            }

            // All three indices default to 0. A name that matches no visible page therefore
            // targets the first page, and a missing validation page leaves validationPageIndex at
            // 0 with ValidCheckPage null.
            int validationPageIndex = 0;
            int newPageIndex = 0;
            WizardPageStepModelBase ValidCheckPage = null;
            int CurrentPageIndex = 0;
            String ValidCheckPageName = String.Empty;
            // The validation page has a different display name when the active document is an
            // assembly, so the lookup has to match the one that was actually built.
            if (currentType == e_CurrentDocumentType.e_swAssembly)
            {
                ValidCheckPageName = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName_New");
            }
            else
            {
                ValidCheckPageName = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName");
            }
            // A single pass finds the validation page, the target and the current page by display
            // name. If names repeat, the last match wins.
            for (int i = 0; i < m_WizardPages.Count; i++)
            {
                if (m_WizardPages[i].DisplayName.Equals(ValidCheckPageName))
                {
                    ValidCheckPage = m_WizardPages[i];
                    validationPageIndex = i;
                }

                if (m_WizardPages[i].DisplayName.Equals(strPageName))
                {
                    newPageIndex = i;
                }

                if (CurrentPage.DisplayName.Equals(m_WizardPages[i].DisplayName))
                {
                    CurrentPageIndex = i;
                }
            }

            // The component attributes page is validated only on forward jumps, so a user can
            // always go back from it. Every other page except the validation page must pass
            // IsValid before leaving in either direction. The validation page is not checked here,
            // because it is gated below.
            if (CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_Component_DisplayName")))
            {
                if ((CurrentPageIndex < newPageIndex) && (!CurrentPage.IsValid()))// the component page is only validated when moving forward
                {
                    return;
                }
            }
            else if (ValidCheckPage != CurrentPage)
            {
                if (!CurrentPage.IsValid())
                {
                    return;
                }
            }

            if (!CanMoveToNextPage)
            {
                return;
            }

            // A jump from at or before the validation page to a page after it must pass through
            // validation. Example: validation at index 4, current 1, target 6; since 4 < 6 and 1
            // <= 4, the validation page is prepared and checked. If it passes, the user lands on
            // page 6; if not, the user lands on page 4 instead.
            if (validationPageIndex < newPageIndex && CurrentPageIndex <= validationPageIndex)
            {
                // The validation page's preparation runs even when the user will end up on a
                // different page. A nonzero result cancels the whole jump.
                if (ValidCheckPage.OnBeforShowPage() != 0)
                {
                    return;
                }
                if (ValidCheckPage.IsValid())
                {
                    WizardPageStepModelBase newPage = WizardPages[newPageIndex];
                    if (newPage.OnBeforShowPage() != 0)
                    {
                        return ;
                    }
                    CurrentPage.OnBeforeHiddenPage();
                    m_PreviousPage = CurrentPage;
                    CurrentPage = WizardPages[newPageIndex];
                    newPage.OnAfterShowPage();

                    AttachSWEvents();
                }
                else
                {
                    // When validation fails, the wizard switches straight to the validation page,
                    // so the user sees its findings. The target's OnBeforShowPage and the old
                    // page's OnBeforeHiddenPage are not run on this path.
                    m_PreviousPage = CurrentPage;
                    CurrentPage = ValidCheckPage;
                    ValidCheckPage.OnAfterShowPage();
                    AttachSWEvents();
                }
            }
            else
            {
                // Backward jumps, and jumps that do not cross the validation page, use the normal
                // show and hide sequence.
                WizardPageStepModelBase newPage = WizardPages[newPageIndex];
                if (newPage.OnBeforShowPage() != 0)
                {
                    return ;
                }
                CurrentPage.OnBeforeHiddenPage();
                m_PreviousPage = CurrentPage;
                CurrentPage = WizardPages[newPageIndex];
                newPage.OnAfterShowPage();
                AttachSWEvents();
            }
        }

        #region public properties
        /// <summary>
        /// Builds all pages and the filtered list on first access. Later reads return the list that
        /// AdjustPages last produced.
        /// </summary>
        public ReadOnlyCollection<WizardPageStepModelBase> WizardPages
        {
            get
            {
                if (m_WizardPages == null)
                {
                    CreateWizardPages();
                }

                return m_WizardPages;
            }
        }

        public ComponentWizard ComponentWizard
        {
            get
            {
                return m_ComponentWizard;
            }
        }

        /// <summary>
        /// The private setter keeps exactly the current page flagged through IsCurrentPage. It also
        /// raises IsOnLastPage, because that value is derived from the current page's position and
        /// has no setter of its own.
        /// </summary>
        public WizardPageStepModelBase CurrentPage
        {
            get { return m_CurrentPage; }
            private set
            {
                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = false;
                }

                m_CurrentPage = value;

                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = true;
                }

                OnPropertyChanged("CurrentPage");
                OnPropertyChanged("IsOnLastPage");
            }
        }

        public ICommand MovePreviousCommand
        {
            get
            {
                // The command is created once and cached. Its can-execute delegate lets bound
                // buttons disable themselves on the first page.
                if (m_MovePreviousCmd == null)
                {
                    m_MovePreviousCmd = new Utility.CommonCommand(
                        () => MoveToPreviousPage(),
                        () => CanMoveToPreviousPage);
                }
                return m_MovePreviousCmd;
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                if (m_CancelCmd == null)
                {
                    // Close has no can-execute delegate, so it is always enabled. The choice of
                    // what closing means is made in OnRequestClose.
                    m_CancelCmd = new Utility.CommonCommand(
                        () => CloseWizard());

                }
                return m_CancelCmd;
            }
        }

        public ICommand SaveCommand
        {
            get
            {
                if (m_FinishCmd == null)
                {
                    // Save is always enabled. SaveCompWizard performs all of its own prerequisite
                    // checks and reports failures in message boxes.
                    m_FinishCmd = new Utility.CommonCommand(
                        () => SaveCompWizard()
                        );

                }
                return m_FinishCmd;
            }
        }

        public ICommand MoveNextCommand
        {
            get
            {
                if (m_MoveNextCmd == null)
                {
                    // Next is enabled whenever a page is current. Page validation happens only
                    // when the command executes, in MoveToNextPage.
                    m_MoveNextCmd = new Utility.CommonCommand(
                        () => MoveToNextPage(),
                        () => CanMoveToNextPage);
                }

                return m_MoveNextCmd;
            }
        }
        #region onHelpCommand
        public ICommand OnHelpCommand
        {
            get
            {
                if (m_HelpCmd == null)
                {
                    m_HelpCmd = new Utility.CommonCommand(
                        () => ShowHelp());
                }
                return m_HelpCmd;
            }
        }
        #endregion
        /// <summary>
        /// CurrentPageIndex is -1 when no page is current, so this is false then, because the
        /// visible list always holds at least five pages.
        /// </summary>
        public bool IsOnLastPage
        {
            get { return CurrentPageIndex == WizardPages.Count - 1; }
        }
        #endregion public properties

        #region private properties
        private bool CanMoveToPreviousPage
        {
            // True from the second visible page onward.
            get { return 0 < CurrentPageIndex; }
        }

        private void MoveToPreviousPage()
        {
            if (!CanMoveToPreviousPage)
            {
                return;
            }

            // The wait cursor is set before page preparation, which may call into the CAD
            // application.
            SWApiUtility.SetWaitCursor();
            WizardPageStepModelBase PreviousPage = WizardPages[CurrentPageIndex - 1];
            // A design table page whose data check returns -1 is skipped. Example: current index
            // 6, page 5 is the design table and fails its check, so the wizard goes to page 4
            // after the message. The skip assumes such a page is never at index 0, which holds
            // because AdjustPages places it after index 4.
            if (-1 == PreviousPage.IsValidDesignTableData())
            {
                MessageBox.Show(String.Format(MelmeTia.Resources.RTCSResource.RTCW_EXCEL_NOT_INSTALLED, MelmeTia.Resources.RTCSResource.LoadResource("RTCW_DesignTable_DisplayName")), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                PreviousPage = WizardPages[CurrentPageIndex - 2];
            }
            if (PreviousPage.OnBeforShowPage() != 0)
            {
                return ;
            }

            // The direction flag is recorded only once the move is certain to happen. Event
            // handlers are reattached after each switch, so the new page receives CAD events.
            isMovingNext = false;
            CurrentPage.OnBeforeHiddenPage();
            m_PreviousPage = CurrentPage;
            CurrentPage = PreviousPage;
            PreviousPage.OnAfterShowPage();

            AttachSWEvents();

            SWApiUtility.SetNormalCursor();
        }

        private bool CanMoveToNextPage
        {
            get { return CurrentPage != null; }
        }

        private void MoveToNextPage()
        {
            // The current page must pass IsValid before any forward move or final save.
            if (CanMoveToNextPage && CurrentPage.IsValid())
            {
                if (CurrentPageIndex < WizardPages.Count - 1)
                {
                    SWApiUtility.SetWaitCursor();
                    WizardPageStepModelBase NextPage = WizardPages[CurrentPageIndex + 1];
                    // Mirrors MoveToPreviousPage: an invalid design table page is skipped by
                    // moving two positions. In AdjustPages it is always followed by the attributes
                    // page, so CurrentPageIndex + 2 exists.
                    if ( -1 == NextPage.IsValidDesignTableData())
                    {
                        MessageBox.Show(String.Format(MelmeTia.Resources.RTCSResource.RTCW_EXCEL_NOT_INSTALLED, MelmeTia.Resources.RTCSResource.LoadResource("RTCW_DesignTable_DisplayName")), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                        NextPage = WizardPages[CurrentPageIndex + 2];
                    }
                    if (NextPage.OnBeforShowPage() != 0)
                    {
                        return ;
                    }

                    // The old page is hidden only after the new page's OnBeforShowPage accepted
                    // the move. A page that refuses keeps the wizard where it was.
                    isMovingNext = true;
                    CurrentPage.OnBeforeHiddenPage();
                    m_PreviousPage = CurrentPage;
                    CurrentPage = NextPage;
                    NextPage.OnAfterShowPage();

                    AttachSWEvents();

                    SWApiUtility.SetNormalCursor();
                }
                else
                {
                   // On the last page, Next saves directly through SaveToLibrary, skipping the
                   // confirmation dialogs and environment checks of SaveCompWizard.
                   this.SaveToLibrary();
                }
            }
        }

        private int CurrentPageIndex
        {
            // IndexOf compares references, so a current page that AdjustPages removed from the
            // visible list also yields -1.
            get { return (CurrentPage == null) ? -1 : WizardPages.IndexOf(CurrentPage); }
        }
        #endregion private properties

        #region public methods

        /// <summary>
        /// Maps the current page's display name to a help tab and opens it. Unrecognised pages,
        /// including the design table page, keep the route type tab set at the start. Both save
        /// pages open the same tab. m_CurrentPage must not be null.
        /// </summary>
        public void ShowHelp()
        {
            e_LibraryManagerType libraryType = e_LibraryManagerType.e_tabRTCompWizardRouteType;
            string strActive = string.Empty;
            // The validation page's name depends on document type, as in ShowPageByPageName, so
            // the matching name is chosen first.
            if (SWApiUtility.GetCurrentDocumentType() == e_CurrentDocumentType.e_swAssembly)
            {
                strActive = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName_New");
            }
            else
            {
                strActive = RTCSResource.LoadResource("RTCW_ValidCheck_DisplayName");
            }

            if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_RouteAndComponentTypes_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardRouteType;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_ComponentType_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardCompType;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_FunctionalityPoints_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardFunPoint;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_RoutingGeometry_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardGeometry;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_MateReference_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardMateRef;
            }
            else if (m_CurrentPage.DisplayName.Equals(strActive))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardValidCheck;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_SaveToLibrary_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardSaveToLib;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_SaveOptions_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardSaveToLib;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("RTCW_Component_DisplayName")))
            {
                libraryType = e_LibraryManagerType.e_tabRTCompWizardAttribute;
            }

            LibraryManagerTool.LauchSWHelpFile(libraryType);
        }

        /// <summary>
        /// Save command handler. Each failed prerequisite (type selection, CAD application state,
        /// build, open document kind, add-in) stops with at most one message. It then saves in one
        /// of three ways: confirm-and-save on the last page, save or save-as from an earlier page,
        /// or upload when the CAD session reports a connected mode.
        /// </summary>
        private void SaveCompWizard()
        {
            // Route and component type are both needed, because the later property writes compare
            // and convert them.
            if (CurrentPage.ComponentWizard.RouteType == null)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelRouteType_Error"), RTCSResource.LoadResource("CMM_SldWorks_Name"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            if (CurrentPage.ComponentWizard.ComponentType == null)
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"), RTCSResource.LoadResource("CMM_SldWorks_Name"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // IsSldWorksOpen results -1 and 0 each stop the save with their own message; any other
            // value continues.
            int runMultipleSolid = SWApiUtility.IsSldWorksOpen();
            if (-1 == runMultipleSolid)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (0 == runMultipleSolid)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (!SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            string AssemblyConnector = RTCSResource.CMM_String_AssemblyConnector;
            string AssemblyFitting = RTCSResource.CMM_String_AssemblyFitting;
            string misc = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            string clip = RTCSResource.LoadResource("CMM_String_Clip");
            // Ordinary component types need an open part, unless the route type is Miscellaneous.
            // Assembly fittings and connectors need an open assembly instead. Clips, whether as
            // component or sub-component type, need neither check. These branches return without a
            // message of their own here.
            if (string.Compare(ComponentWizard.DisplayCompType, AssemblyFitting) != 0
               && string.Compare(ComponentWizard.DisplayCompType, AssemblyConnector) != 0
               && string.Compare(ComponentWizard.DisplayCompType, clip) != 0
               && string.Compare(ComponentWizard.DisplaySubCompType, clip) != 0)
            {
                if ((string.Compare(ComponentWizard.DisplayRouteType, misc) != 0) 
                    && (!SWApiUtility.IsPartOpen()))
                {
                    return;
                }
            }
            else
            {
                if (string.Compare(ComponentWizard.DisplayCompType, clip) != 0
                   && string.Compare(ComponentWizard.DisplaySubCompType, clip) != 0
                   && !SWApiUtility.IsAssemblyOpen())
                {
                    return;
                }
            }
            // Without the routing add-in, saving is allowed only when the electrical add-in is
            // loaded and the route type is ElectricalRouting, compared without case.
            if (SldWorksEventHandling.isRtAddinLoaded == false)
            {
                if (!SWApiUtility.IsElectricalAddinLoaded() || !(this.ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase)))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
            }

            // When no name was entered, the model's own file name becomes the component name.
            if (ComponentWizard.ComponentName == null)
            {
                string filename;
                SWApiUtility.GetModelFileName(out filename);
                ComponentWizard.ComponentName = filename;
            }

            string dlgSaveFilePathName = string.Empty;
            string message = string.Empty;
            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            string btnName;
            {
                btnName = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnSaveProp");
                btnName += " " + RTCSResource.LoadResource("CMM_Part_Or_Assembly");// Part or Assembly
            }
            // On the last page, the save folder defaults to the library path for the route type
            // when the folder field is blank. The user then confirms with Yes/No, where Yes is the
            // default button. LibFolderLocation must not be null for the Trim call.
            if (IsOnLastPage)
            {
                if (String.IsNullOrEmpty(ComponentWizard.LibFolderLocation.Trim()))
                {
                    dlgSaveFilePathName = FileApiUtility.GetRoutingLibraryPathForRouteType(this.ComponentWizard.RouteType);
                    ComponentWizard.LibFolderLocation = dlgSaveFilePathName;
                }

                if (SWApiUtility.GetCurrentDocumentType() == e_CurrentDocumentType.e_swAssembly)
                {
                    message = RTCSResource.LoadResource("RTCW_AssemblyFitting_SAVE_WARNING");
                }
                else
                {
                    message = RTCSResource.LoadResource("RTCW_SaveQuestion");
                }
                MessageBoxButton button = MessageBoxButton.YesNo;

                if (MessageBox.Show(message, caption, button, MessageBoxImage.Question,MessageBoxResult.Yes) == MessageBoxResult.No) 
                {
                    return;
                }

                SaveToLibrary();
            }
            else
            {
                int posOfDot = 0;
                string realName = "";
                string tmpExt = "";
                string strFolder = "";
                string strFile = "";
                int sortInde = -1;

                // Builds the default file name for the dialogs. Only the part or assembly default
                // extension is stripped. Example: a name with the part extension loses it, while
                // "Valve.v2" keeps its whole text because ".v2" matches neither extension.
                if (ComponentWizard.ComponentName.Contains("."))
                {
                    posOfDot = ComponentWizard.ComponentName.LastIndexOf('.');
                    tmpExt = ComponentWizard.ComponentName.Substring(posOfDot);
                    if (tmpExt.Equals(RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt")) 
                        || tmpExt.Equals(RTCSResource.LoadResource("RTCW_DefaultExt_SldAsm")))
                    {
                        realName = ComponentWizard.ComponentName.Substring(0, ComponentWizard.ComponentName.Length - tmpExt.Length);
                    }
                    else
                    {
                        realName = ComponentWizard.ComponentName;
                    }
                }
                else
                {
                    realName = ComponentWizard.ComponentName;
                }

                string btnName1;
                btnName1 = RTCSResource.LoadResource("CMM_String_SaveAs");
                e_CurrentDocumentType modelType = SWApiUtility.GetCurrentDocumentType();
                string strPSExt = "";
                // A missing-items notice is prepended so that it appears above whichever save
                // question follows.
                if (ComponentWizardProxy.IsExistMissingItems(CurrentPage))
                {
                    message = RTCSResource.RTCW_ItemsMissing_Msg + System.Environment.NewLine;
                }

                // The false branch is the local-file path, with a three-button prompt: save in
                // place, save as, or cancel. The else branch asks OK/Cancel and uploads the model
                // instead of calling SaveToLibrary.
                if (false == SWApiUtility.IsSWConnectedOrUES(false))
                {
                    if (modelType == e_CurrentDocumentType.e_swAssembly)
                    {
                        message += RTCSResource.LoadResource("RTCW_AssemblyFitting_SAVE_WARNING") + System.Environment.NewLine
                            + System.Environment.NewLine + RTCSResource.LoadResource("RTCW_SaveSaveAsAndCancel_Msg");
                        // The file filter passed to the save dialog follows the active document
                        // type.
                        strPSExt = RTCSResource.RTCW_Assembly_Filter;
                    }
                    else
                    {
                        message += RTCSResource.LoadResource("RTCW_SaveQuestion") + System.Environment.NewLine
                            + System.Environment.NewLine + RTCSResource.LoadResource("RTCW_SaveSaveAsAndCancel_Msg");
                        strPSExt = RTCSResource.RTCW_Part_Filter;
                    }
                    MessageBoxResult result;
                    string[] partiClass = {
                        RTCSResource.LoadResource("Admin_TypeEditorUI_BtnSaveProp") + Environment.NewLine + RTCSResource.LoadResource("CMM_Save_Part_Or_Assembly"),
                        RTCSResource.LoadResource("CMM_String_SaveAs") + Environment.NewLine + RTCSResource.LoadResource("CMM_SaveAs_Part_Or_Assembly"),
                        RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
                    // Once the user has ticked don't-show-again, the prompt is skipped and the
                    // answer is taken as Yes, which means save in place.
                    if (true != RTMessageBox1.GetDoNotShowAgainCheckStatus1())
                    {
                        result = RTShowMessageBox1.Show(message, btnName, MessageBoxButton.YesNoCancel, partiClass, MessageBoxImage.Question, true);

                    }
                    else
                    {
                        result = MessageBoxResult.Yes;
                    }
                    if (result == MessageBoxResult.Yes)
                    {
                        // When the static designTable of DesignTableCheckModel is set, the wizard
                        // returns to the first page before saving. SaveToLibrary resets to the
                        // first page again after a successful save.
                        if (DesignTableCheckModel.designTable != null)
                        {
                            CurrentPage = WizardPages[0];
                            m_PreviousPage = CurrentPage;
                        }

                        string strModelFullPathName;
                        SWApiUtility.GetModelFullPathName(out strModelFullPathName);
                        // A model that has never been saved has no full path, so the user must
                        // pick a file. Cancelling that dialog abandons the save.
                        if (strModelFullPathName.Equals(string.Empty))
                        {
                            if (0 == FileApiUtility.SaveFileDialog(realName, dlgSaveFilePathName, strPSExt, btnName1
                                , out strFile, out sortInde))
                            {
                                // The chosen path is split at its last backslash into folder and
                                // name. Example: "C:\Lib\Elbow.sldprt" gives folder "C:\Lib" and
                                // name "Elbow.sldprt".
                                posOfDot = strFile.LastIndexOf("\\");
                                ComponentWizard.LibFolderLocation = strFile.Substring(0, posOfDot);
                                ComponentWizard.ComponentName = strFile.Substring(posOfDot + 1);
                                SaveToLibrary();
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // For an already saved model, its own folder becomes the library
                            // folder and ComponentName is left as it is.
                            posOfDot = strModelFullPathName.LastIndexOf("\\");
                            strModelFullPathName = strModelFullPathName.Substring(0, posOfDot);
                            ComponentWizard.LibFolderLocation = strModelFullPathName;
                            SaveToLibrary();
                        }
                    }
                    else if (result == MessageBoxResult.No)
                    {
                        string strModelFullPathName;
                        SWApiUtility.GetModelFullPathName(out strModelFullPathName);
                        if (!strModelFullPathName.Equals(string.Empty))
                        {
                            posOfDot = strModelFullPathName.LastIndexOf("\\");
                            strFolder = strModelFullPathName.Substring(0, posOfDot);
                        }

                        if (0 == FileApiUtility.SaveFileDialog(realName, strFolder, strPSExt, btnName1
                            , out strFile, out sortInde))
                        {
                            if (DesignTableCheckModel.designTable != null)
                            {
                                CurrentPage = WizardPages[0];
                                m_PreviousPage = CurrentPage;
                            }

                            posOfDot = strFile.LastIndexOf("\\");
                            ComponentWizard.LibFolderLocation = strFile.Substring(0, posOfDot);
                            ComponentWizard.ComponentName = strFile.Substring(posOfDot + 1);
                            SaveToLibrary();
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    string strmsg1 = RTCSResource.CMM_STILL_SAVEQUESTION;
                    message = message + strmsg1;
                    MessageBoxResult result;
                    result = MessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Question);

                    // After OK, the model is uploaded. If an id comes back, it is recorded in the
                    // routing component library under the name with its extension stripped. No
                    // library save or page reset happens on this path.
                    if (MessageBoxResult.OK == result)
                    {
                        string plmid;
                        SWApiUtility.UploadModelTo3DExperience(out plmid);
                        if (plmid.Length != 0)
                        {
                            string compLibPath;
                            RoutingOptionUtility.GetRoutingCompLibPath(out compLibPath);
                            SWApiUtility.AddPLMIDToComponentLibrary(compLibPath, realName, plmid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests to the hosting window. The view subscribes to these, and this model raises them
        /// through the OnRequest methods below.
        /// </summary>
        public event EventHandler RequestClose;
        public event EventHandler RequestShowMainWnd;
        public event EventHandler RequestSmallMainWnd;
        public event EventHandler RequestShowFileLocationTab;
        public event EventHandler RequestMainWndSetTopmost;

        /// <summary>
        /// Asks how to close. Cancel does nothing. No returns to the first page without raising any
        /// event. OK shuts down the whole WPF application. Any other result raises RequestClose for
        /// the host. With the prompt suppressed by don't-show-again, the result is taken as OK.
        /// </summary>
        private void OnRequestClose()
        {
            string strRouteType = ComponentWizard.RouteType;
            MessageBoxResult result;
            string caption = RTCSResource.LoadResource("CMM_Close_Wizard");
            // Four captions in order: close the wizard and return, close everything, restart the
            // wizard, cancel. RTShowMessageBox1 decides which result each caption returns.
            string[] SaveArray = {
                                RTCSResource.LoadResource("CMM_Close_Routing_CompWizard") + Environment.NewLine + RTCSResource.LoadResource("CMM_Close_Wizard_Return_RLM")
                                ,RTCSResource.LoadResource("CMM_Close_RLM") + Environment.NewLine + RTCSResource.LoadResource("CMM_Close_RCW_RLM")
                                ,RTCSResource.LoadResource("CMM_Restart_wizard") + Environment.NewLine + RTCSResource.LoadResource("CMM_Restart_the_wizard")
                                , RTCSResource.LoadResource("CMM_RTMessageBox_Cancel")};
            string message = RTCSResource.LoadResource("CMM_Library_CancelAll");
            if (true != RTMessageBox1.GetDoNotShowAgainCheckStatus2())
            {
                result = RTShowMessageBox1.Show(message, caption, MessageBoxButton.YesNoCancel, SaveArray, MessageBoxImage.Question, false);
            }
            else
            {
                result = MessageBoxResult.OK;
            }

            if (result != MessageBoxResult.Cancel)
            {
                if (result == MessageBoxResult.No)
                {
                    CurrentPage = WizardPages[0];
                    return;
                }
                else if (result == MessageBoxResult.OK)
                {
                    Application.Current.Shutdown();
                    return;
                }
                // The delegate is copied to a local before the null test, so an unsubscribe
                // between test and call cannot cause a null invocation.
                EventHandler handler = RequestClose;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }

        }

        public void OnRequestShowFileLocationTab()
        {
            EventHandler handler = RequestShowFileLocationTab;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void OnRequestShowMainWnd()
        {
            EventHandler handler = RequestShowMainWnd;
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
        }

        public void OnRequestMainWndSetTopmost()
        {
            EventHandler handler = RequestMainWndSetTopmost;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Overloads with the EventHandler signature let page models subscribe directly. They
        /// forward to the parameterless raisers, so page requests bubble up to the window.
        /// </summary>
        private void OnRequestShowMainWnd(object sender, EventArgs e)
        {
            this.OnRequestShowMainWnd();
        }

        public void OnRequestSmallMainWnd(object sender, EventArgs e)
        {
            this.OnRequestSmallMainWnd();
        }

        public void OnRequestMainWndSetTopmost(object sender, EventArgs e)
        {
            this.OnRequestMainWndSetTopmost();
        }

        /// <summary>
        /// Raised by the route type page after the user changes the type. The visible list is
        /// rebuilt first, and then the sender is made current again, so the wizard stays on the
        /// route page even if indexes shifted. The sender must be a WizardPageStepModelBase, or the
        /// cast throws.
        /// </summary>
        public void OnRequestAdjustPages(object sender, EventArgs e)
        {
            AdjustPages();

            CurrentPage = (WizardPageStepModelBase)sender;
        }

        #endregion public methods

        #region private methods

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged for bindings, copying the delegate first for the same reason as
        /// the request raisers.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Obtains the event-handling instance from its factory method and connects it to the CAD
        /// application, with a wait cursor during the call. It runs after each page switch.
        /// </summary>
        private void AttachSWEvents()
        {
            SWApiUtility.SetWaitCursor();
            SldWorksEventHandling swEventHandling = SldWorksEventHandling.CreateSldEventHandleInstance();
            swEventHandling.ConnectToSW();
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Construction order defines the m_AllPages positions used by AdjustPages: 0 route type, 1
        /// functionality points, 2 routing geometry, 3 mate reference, 4 validation, 5 design
        /// table, 6 component attributes, 7 save to library.
        /// </summary>
        private void CreateWizardPages()
        {
            List<WizardPageStepModelBase> pageList = new List<WizardPageStepModelBase>();

            var routeTypePageModel = new Step01RouteTypeModel(m_ComponentWizard);
            routeTypePageModel.RequestAdjustPages += OnRequestAdjustPages;
            pageList.Add(routeTypePageModel);

            var functionalityPointsPageModel = new Step03FunctionalityPointsModel(m_ComponentWizard);
            functionalityPointsPageModel.RequestSmallMainWnd += OnRequestSmallMainWnd;
            functionalityPointsPageModel.RequestShowMainWnd += OnRequestShowMainWnd;
            pageList.Add(functionalityPointsPageModel);

            var RoutingGeometryPageModel = new Step04RoutingGeometryModel(m_ComponentWizard);
            RoutingGeometryPageModel.RequestShowMainWnd += OnRequestShowMainWnd;
            RoutingGeometryPageModel.RequestSmallMainWnd += OnRequestSmallMainWnd;
            pageList.Add(RoutingGeometryPageModel);

            var mateReferencePageModel = new Step05MateReferenceModel(m_ComponentWizard);
            mateReferencePageModel.RequestSmallMainWnd += OnRequestSmallMainWnd;
            mateReferencePageModel.RequestShowMainWnd += OnRequestShowMainWnd;
            pageList.Add(mateReferencePageModel);

            var validChecksPageModel = new Step06ValidCheckModel(m_ComponentWizard);
            validChecksPageModel.RequestShowMainWnd += OnRequestShowMainWnd;
            validChecksPageModel.RequestSmallMainWnd += OnRequestSmallMainWnd;
            pageList.Add(validChecksPageModel);

            var DesignTableCheckPageModel = new DesignTableCheckModel(m_ComponentWizard);
            // These two pages subscribe the delegate list that this class's own events hold at
            // this moment, not the raiser methods used by the other pages. Handlers that the view
            // adds to those events later do not reach these pages.
            DesignTableCheckPageModel.RequestShowMainWnd += this.RequestShowMainWnd;
            DesignTableCheckPageModel.RequestSmallMainWnd += this.RequestSmallMainWnd;
            pageList.Add(DesignTableCheckPageModel);

            var ComponentAttributesPageModel = new StepCompAttributesModel(m_ComponentWizard);
            ComponentAttributesPageModel.RequestShowMainWnd += this.RequestShowMainWnd;
            ComponentAttributesPageModel.RequestSmallMainWnd += this.RequestSmallMainWnd;
            pageList.Add(ComponentAttributesPageModel);

            var saveToLibraryPageModel = new Step07SaveToLibraryModel(m_ComponentWizard);
            saveToLibraryPageModel.RequestSmallMainWnd += OnRequestSmallMainWnd;
            saveToLibraryPageModel.RequestShowMainWnd += OnRequestShowMainWnd;            
            pageList.Add(saveToLibraryPageModel);
            m_AllPages = new ReadOnlyCollection<WizardPageStepModelBase>(pageList);
            // Type codes are read from the active document before filtering, because every
            // page-need test depends on RouteType, ComponentType and SubComponentType.
            GetComponentType();

            AdjustPages();
        }

        /// <summary>
        /// Adjusts the route page.
        /// 1. Remove these pages which not needed.
        /// 2. If needed page, initialize model.
        /// </summary>
        private void AdjustPages()
        {
            // Positions 0, 1, 4, 6 and 7 are always present, and 2, 3 and 5 depend on the current
            // types. Example: a piping Tee in a part document drops routing geometry, keeps the
            // design table, and includes mate reference only if the wizard XML has a node for that
            // type.
            List<WizardPageStepModelBase> pageList = new List<WizardPageStepModelBase>();
            pageList.Add(m_AllPages[0]);
            pageList.Add(m_AllPages[1]);
            if (IsNeedRoutingGeometryPage())
            {
                pageList.Add(m_AllPages[2]);
            }

            if (IsNeedMateReferencePage())
            {
                pageList.Add(m_AllPages[3]);
            }

            pageList.Add(m_AllPages[4]);

            if (IsNeedDesignTablePage())
            {
                pageList.Add(m_AllPages[5]);
            }

            pageList.Add(m_AllPages[6]);
            // The save page's control flags are recomputed on every rebuild, so they follow route
            // type changes.
            Step07SaveToLibraryModel savePageModel = (Step07SaveToLibraryModel)m_AllPages[7];
            savePageModel.HideSomeControl = IsNeedHideSomeControlInSaveToPage();
            savePageModel.HideSpecControl = IsNeedHideSpecControlInSaveToPage();
            pageList.Add(m_AllPages[7]);
            // A new list replaces the old one, so CurrentPageIndex can become -1 if the current
            // page was dropped. Callers such as OnRequestAdjustPages reset CurrentPage afterwards.
            m_WizardPages = new ReadOnlyCollection<WizardPageStepModelBase>(pageList);
            OnPropertyChanged("WizardPages");
        }

        private void CloseWizard()
        {
            OnRequestClose();
        }

        /// <summary>
        /// Validates and normalises the save inputs, showing a warning and returning false at the
        /// first failure. It can append an extension to ComponentName as a side effect, and
        /// SaveToLibrary relies on that before building paths.
        /// </summary>
        private bool CheckInputValue()
        {
            string strCompName = m_ComponentWizard.ComponentName;
            if (strCompName != null)
            {
                // Empty, "." and ".." are rejected because they cannot be used as file names. A
                // null name passes this check.
                if (strCompName.Equals("") || strCompName.Equals(".") || strCompName.Equals(".."))
                {
                    string warningInfo = RTCSResource.LoadResource("RTCW_Warning_ComponentName");
                    string warningTitle = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(warningInfo, warningTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }
            string strExt = "";


            // The expected extension follows the document type. For a document that is neither
            // part nor assembly it stays empty, and nothing visible is appended.
            e_CurrentDocumentType nType = SWApiUtility.GetCurrentDocumentType();
            if (nType == e_CurrentDocumentType.e_swAssembly)
            {
                strExt = RTCSResource.LoadResource("RTCW_DefaultExt_SldAsm");
            }
            else if (nType == e_CurrentDocumentType.e_swPart)
            {
                strExt = RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt");
            }

            if (strCompName != null)
            {
                if (!strCompName.Contains("."))
                {
                    m_ComponentWizard.ComponentName += strExt;
                }
                else
                {
                    // The text after the last dot is lowercased and compared with the expected
                    // extension. If it differs, the extension is appended to the full name.
                    // Example: "Valve.v2" in a part document becomes "Valve.v2" plus the part
                    // extension.
                    int posOfDot = strCompName.LastIndexOf('.');
                    string exts;
                    exts = strCompName.Substring(posOfDot).ToLower();
                    if (!exts.Equals(strExt))
                    {
                        m_ComponentWizard.ComponentName += strExt;
                    }
                }
            }

            // The target folder must already exist. A null or empty folder also fails this check,
            // which guarantees SaveToLibrary a non-empty folder string.
            if (!Directory.Exists(m_ComponentWizard.LibFolderLocation))
            {
                string warningInfo2 = RTCSResource.LoadResource("RTCW_Warning_DesignLibPath");
                string warningTitle2 = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(warningInfo2, warningTitle2, MessageBoxButton.OK, MessageBoxImage.Warning);
                return false;
            }
            // An optional library file must exist and end in "xml" after its last dot. The
            // comparison is case-sensitive, so "lib.XML" is rejected.
            if ((m_ComponentWizard.LibraryFile != null) && (!m_ComponentWizard.LibraryFile.Equals("")))
            {
                if (File.Exists(m_ComponentWizard.LibraryFile))
                {
                    int nLastDot = m_ComponentWizard.LibraryFile.LastIndexOf(".");
                    if (!m_ComponentWizard.LibraryFile.Substring(nLastDot + 1).Equals("xml"))
                    {
                        string warningInfo1 = RTCSResource.LoadResource("RTCW_Warning_ComponentLibPath");
                        string warningTitle1 = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        MessageBox.Show(warningInfo1, warningTitle1, MessageBoxButton.OK, MessageBoxImage.Warning);
                        return false;
                    }
                }
                else
                {
                    string warningInfo1 = RTCSResource.LoadResource("RTCW_Warning_ComponentLibPath");
                    string warningTitle1 = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(warningInfo1, warningTitle1, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns -1 on invalid input, on a nonzero end-dialog result, or on any exception, which
        /// is reported in a message. Returns 0 after saving and going back to the first page.
        /// </summary>
        private int SaveToLibrary()
        {
            try
            {

                // CheckInputValue runs first because it may add an extension to ComponentName
                // before RealSaveToLibrary and the path building below use it.
                if (!CheckInputValue())
                {
                    return -1;
                }
                
                RealSaveToLibrary();

                // The current page's end dialog receives this model. Any nonzero result aborts
                // before the page reset, after the data has already been written.
                if(this.CurrentPage.LaunchEndViewDialog(this) != 0)
                {
                    return -1;
                }

                string strCompName = m_ComponentWizard.ComponentName;
                if (strCompName != null)
                {
                    if (!strCompName.Contains("."))
                    {
                        strCompName += RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt");
                    }
                }
                // A separator is added only if the folder does not already end with a backslash.
                // Example: "C:\Lib" gives "C:\Lib\x.sldprt", and "C:\Lib\" gives the same path.
                int folderNameCount = m_ComponentWizard.LibFolderLocation.Length;
                string strFilePathName = m_ComponentWizard.LibFolderLocation + "\\" + strCompName;

                if (m_ComponentWizard.LibFolderLocation[folderNameCount - 1].Equals('\\'))
                {
                    strFilePathName = m_ComponentWizard.LibFolderLocation + strCompName;
                }

                // The success message appears only on the last page and only when AutoStartImport
                // returns nonzero, meaning it skipped or failed. When the importer path returns 0,
                // no message is shown.
                if (IsOnLastPage && AutoStartImport(strFilePathName) != 0)
                {
                    string message = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // After a completed save the wizard goes back to the first page and flags the part
                // as saved in the shared data.
                CurrentPage = WizardPages[0];
                m_PreviousPage = CurrentPage;

                if(CurrentPage == WizardPages[0])
                {
                    this.ComponentWizard.IsPartSavedSuccessful = true;
                }
                return 0;
            }
            catch (Exception ex)
            {
                // Any exception in validation, writing or path handling is reported with its
                // message, and the cursor is reset because the writers set a wait cursor.
                SWApiUtility.SetNormalCursor();
                MessageBox.Show(ex.Message, RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return -1;
            }
        }

        /// <summary>
        /// Auto Start the PCModelingImporter to the selected component.
        /// </summary>
        /// <param name="strFilePathName">The STR file path name.</param>
        /// <returns>
        /// int type value
        /// -1: failed to start the PCModelingImporter
        /// 0: success to start the PCModelingImporter
        /// 1: not need execute the function(ie: the selected component of user is in the EST_Specifications folder,or other types ,not only pipe and tube)
        /// </returns>
        private int AutoStartImport(string strFilePathName)
        {
            // Judge the selected name of the component whether is in the excluded folder such as : EST_Specifications folder name
            if (m_ComponentWizard.RouteType.Equals("Piping") || m_ComponentWizard.RouteType.Equals("Tubing"))
            {
                // Exclusion is a substring test of root plus backslash plus folder against the
                // full file path. Example: a path containing the library root followed by an
                // excluded folder name returns 1 and skips the import.
                string[] excludeFolderArray = FileApiUtility.GetExcludedFolder();
                bool excludeFlag = false;
                string ExcludedFolderRootPath = FileApiUtility.GetRoutingLibraryPath();
                // A missing library root returns -1 before any exclusion test.
                if (!Directory.Exists(ExcludedFolderRootPath))
                {
                    return -1;
                }
                for (int i = 0; i < excludeFolderArray.Length; i++)
                {
                    string ExcludedFolderSubPath = ExcludedFolderRootPath+ "\\" + excludeFolderArray[i];
                    if (strFilePathName.Contains(ExcludedFolderSubPath))
                    {
                        excludeFlag = true;
                        break;
                    }
                }

                if (excludeFlag)
                {
                    return 1;
                }

                // Only when the database option is checked does a modal progress window run,
                // loading the single saved file and then exiting automatically. The method returns
                // 0 for an unexcluded piping or tubing path either way.
                if (this.ComponentWizard.IsSaveToDataBaseChecked)
                {
                    
                        SwProgressbarWin.ProgressbarWin pbWin;
                        List<string> StrListFileNames = new List<string>();
                        StrListFileNames.Add(strFilePathName);
                        pbWin = new SwProgressbarWin.ProgressbarWin();
                        pbWin.parentUserControlModel = null;
                        pbWin.IsAutoLoad = true;
                        pbWin.IsAutoExit = true;
                        pbWin.arrExistTypeComponent = StrListFileNames;
                        // The static library path is set before ShowDialog so the importer works
                        // against the same root used for exclusion.
                        PipingDBUtility.RoutingLibraryPath = ExcludedFolderRootPath;
                        pbWin.ShowDialog();
                    }
                    return 0;
                }

            // Any route type other than Piping or Tubing returns 1, compared case-sensitively.
            return 1;
        }

        /// <summary>
        /// Save the model and the component properties to the library/database
        /// </summary>
        public int RealSaveToLibrary()
        {
            SWApiUtility.SetWaitCursor();
            if ((m_ComponentWizard.LibraryFile != null) && (!m_ComponentWizard.LibraryFile.Equals("")))
            {
                SaveToCompXml();
            }

            SaveConfigProperties();
            SavePartProperties();
            SaveSkeyToCustomProperty();
            SaveCPointConfiguration();
            SWApiUtility.SetRouteComponentTypeSetThrRLM(true, null);
            // Type codes are written after the property writes and before SaveAs, so the saved
            // file carries them.
            SaveComponentType();

            if ((m_ComponentWizard.LibFolderLocation != null) && (!m_ComponentWizard.LibFolderLocation.Equals("")))
            {
                string strCompName = m_ComponentWizard.ComponentName;
                if (strCompName != null)
                {
                    // A name without a dot gets the part extension, regardless of document type.
                    // Unlike SaveToLibrary, this path always inserts a backslash separator.
                    if (!strCompName.Contains("."))
                    {
                        strCompName += RTCSResource.LoadResource("CLIB_DefaultExt_SldPrt");
                    }
                }
                string strFilePathName = m_ComponentWizard.LibFolderLocation + "\\" + strCompName;
                SaveAsModel(strFilePathName);
            }

            if (true == SWApiUtility.IsSWConnectedOrUES(true))
            {
                string PLMID = string.Empty;
                string strPartFullPath;
                {

                    SWApiUtility.GetModelFullPathName(out strPartFullPath);
                    // The name recorded with the id is the file name after the last backslash of
                    // the model's current full path, which after SaveAs is the library copy.
                    int nPos1 = strPartFullPath.LastIndexOf("\\");
                    string strName = strPartFullPath.Substring(nPos1 + 1);

                    // The upload runs only when the document's route type code is 3. An empty id
                    // skips the library record.
                    if (3 == SWApiUtility.GetRouteType())
                    {
                        SWApiUtility.UploadModelTo3DExperience(out PLMID);
                    }

                    if (PLMID.Length != 0)
                    {
                        string compLibPath;
                        RoutingOptionUtility.GetRoutingCompLibPath(out compLibPath);
                        SWApiUtility.AddPLMIDToComponentLibrary(compLibPath, strName, PLMID);
                    }
                }
            }

            SWApiUtility.SetNormalCursor();
            return 0;
        }

        private int SaveConfigProperties()
        {
            // Pipe, Tube and Conduit are handled through the design table when there are several
            // configurations. Every other type gets configuration-specific updates.
            bool isPipeOrTube = false;
            if (ComponentWizard.ComponentType.Equals("Pipe") ||
               ComponentWizard.ComponentType.Equals("Tube") ||
               ComponentWizard.ComponentType.Equals("Conduit"))
            {
                isPipeOrTube = true;
            }

            // The shared attribute table is loaded from the model once, and its IsInit flag keeps
            // later saves from reloading and overwriting edits.
            if (isPipeOrTube && !ComponentAttributesTable.GetComponentAttributeTable().IsInit)
            {
                //init component properties from sldworks.
                ComponentWizardProxy.InitializeComponentAttributes(ComponentWizard);
                ComponentAttributesTable.GetComponentAttributeTable().IsInit = true;
            }

            //Save to Design Table
            SwDesignTableInterface designTableInterface = new SwDesignTableInterface();
            List<string> ConfigNameList = new List<string>();
            ComponentAttributesTable.GetComponentAttributeTable().GetAllConfigNames(ref ConfigNameList);

            // A non-pipe type, or a pipe with zero or one configuration, updates each
            // configuration directly. Example: a Tube with configurations "A" and "B" goes to
            // UpdateSWDesignTable instead.
            if (!isPipeOrTube || ConfigNameList.Count <= 1)
            {
                designTableInterface.UpdateConfigSpecific(ConfigNameList);
            }
            else if (ConfigNameList.Count > 0)
            {
                designTableInterface.UpdateSWDesignTable(ConfigNameList, this.ComponentWizard);
            }

            return 0;
        }
        /// <summary>
        /// Copies the part property table into the model's custom properties. Rows use column 0 for
        /// the name, 1 for the type and 2 for the value, and a row with any of these blank is
        /// skipped. It returns 0 even when no table exists.
        /// </summary>
        private int SavePartProperties()
        {
            PropertyTableBase PartPropertiesTable =
                ComponentAttributesTable.GetComponentAttributeTable().GetPropertyTableByType(
                    e_PropertyTableType.e_PartPropertyTable);
            if (PartPropertiesTable == null)
            {
                return 0;
            }

            string[] strExistNameArray;
            string[] strValueArray;
            int[] nTypeArray;
            int propNumber;
            SWApiUtility.GetAllConfigPropValue("", out strExistNameArray, out strValueArray, out nTypeArray, out propNumber);

            for (int i = 0; i < PartPropertiesTable.PropertyDataTable.Rows.Count; ++i)
            {
                DataRow datarow = PartPropertiesTable.PropertyDataTable.Rows[i];
                string strName = datarow[0].ToString();
                if (strName.Trim().Equals(""))
                {
                    continue;
                }
                string strValue = datarow[2].ToString();
                if (strValue.Trim().Equals(""))
                {
                    continue;
                }
                string strType = datarow[1].ToString();
                if (strType.Trim().Equals(""))
                {
                    continue;
                }

                // existing model properties are replaced instead of duplicated
                bool isExists = false;
                // Existing names are trimmed before they are compared with the table name. On a
                // match, the model's original spelling is kept. Example: the model has "Material "
                // and the table has "Material"; "Material " is deleted and re-added with the new
                // value, so no duplicate appears.
                for (int j = 0; j < strExistNameArray.Length; ++j)
                {
                    if (strExistNameArray[j].Trim().Equals(strName))
                    {
                        strName = strExistNameArray[j];
                        isExists = true;
                        break;
                    }
                }
                if (isExists)
                {
                    ComponentWizardProxy.DeleteCustomProperty("", strName);

                }
                // The type text from the table is converted to its index before the property is
                // added.
                int valueType = PartPropertiesTable.GetPropertyTypeIndexByString(strType);
                SWApiUtility.AddCustomPropertyValue("", strName, strValue, valueType);

            }
            return 0;
        }

        private int SaveCPointConfiguration()
        {
            bool bNeedXCenterFlag = false;
            bool bNeedYCenterFlag = false;

            ComponentWizardProxy.GetCPointRequiredNum(m_ComponentWizard.RouteType, m_ComponentWizard.ComponentType
                                                    , m_ComponentWizard.SubComponentType, out bNeedXCenterFlag, out bNeedYCenterFlag);
            // Only types needing a Y centre get a C-point configuration. A non-positive stored
            // value becomes 1, and any positive value is written as it is.
            if (bNeedYCenterFlag == true)
            {
                if (m_ComponentWizard.CPointConfiguration <= 0)
                {
                    SWApiUtility.SetCPointConfiguration(1);
                }
                else
                {
                    SWApiUtility.SetCPointConfiguration(m_ComponentWizard.CPointConfiguration);
                }
            }
            return 0;
        }

        /// <summary>
        /// Loads the type names and cached codes from the active document into the shared data. It
        /// does nothing when the routing library folder is missing, which leaves RouteType null.
        /// </summary>
        private void GetComponentType()
        {
            if (!Directory.Exists(FileApiUtility.GetRoutingLibraryPath()))
            {
                return;
            }

            // It is possible that the active part is not from library.
            int newPrePartRouteType = SWApiUtility.GetRouteType();
            int newPrePartCompType = SWApiUtility.GetComponentType();
            int newPrePartSubCompTye = SWApiUtility.GetComponentSubType();

            string newRouteType = SWApiUtility.GetRouteTypeStringNameFromXml(newPrePartRouteType);
            string componentType = null;
            string subComponentType = null;
            SWApiUtility.GetStringTypeAndSubTypeFitDesp(newPrePartCompType, newPrePartSubCompTye, out componentType, out subComponentType);
            // For ResetName.
            if (componentType != null && componentType.Equals("Pipe"))
            {
                newRouteType = "Piping";
            }
            if (componentType != null && componentType.Equals("Tube"))
            {
                newRouteType = "Tubing";
            }

            m_ComponentWizard.RouteType = newRouteType;
            // User-defined route types also carry a custom name and cross-section type, which are
            // read only in that case.
            if ((int)e_RouteType.e_UserDefined == newPrePartRouteType)
            {
                m_ComponentWizard.UserDefinedRouteType = SWApiUtility.GetUserDefinedRouteTypeName();
                m_ComponentWizard.CrossSectionType = SWApiUtility.GetCrossSectionType();
            }
            m_ComponentWizard.ComponentType = componentType;
            m_ComponentWizard.SubComponentType = subComponentType;
            m_ComponentWizard.PrePartRouteType = newPrePartRouteType;
            m_ComponentWizard.PrePartCompType = newPrePartCompType;
            m_ComponentWizard.PrePartSubCompTye = newPrePartSubCompTye;
        }

        /// <summary>
        /// Reverse of GetComponentType. It converts the chosen names back to integer codes and
        /// writes them to the document, including the user-defined name and cross-section when that
        /// route type is chosen.
        /// </summary>
        private int SaveComponentType()
        {
            int nRouteType = SWApiUtility.GetRouteTypeEnumValueFromXml(m_ComponentWizard.RouteType);
            int nComponentType = -1;
            int nsubComponentType = -1;
            SWApiUtility.GetEnumTypeAndSubTypeFromFitDesp(m_ComponentWizard.ComponentType, m_ComponentWizard.SubComponentType,
                                                    out nComponentType, out nsubComponentType);

            SWApiUtility.SetRouteType(nRouteType);
            if ((int)e_RouteType.e_UserDefined == nRouteType)
            {
                SWApiUtility.SetUserDefinedRouteTypeName(m_ComponentWizard.UserDefinedRouteType);
                SWApiUtility.SetCrossSectionType(m_ComponentWizard.CrossSectionType);
            }
            SWApiUtility.SetComponentType(nComponentType);

            SWApiUtility.SetComponentSubType(nsubComponentType);

            return 0;
        }

        public int SaveAsModel(string strToFilePath)
        {
            SWApiUtility.SaveAsModel(strToFilePath);
            return 0;
        }

        public int SaveToCompXml()
        {
            RouteWizardXmlUtility myXmlUtility = new RouteWizardXmlUtility();
            // Adds one component entry with name, configuration and description; the remaining
            // four fields are passed empty. A -1 result shows a message, and the code is returned
            // to the caller.
            int nret = myXmlUtility.InsertOneComponent(m_ComponentWizard.LibraryFile, m_ComponentWizard.ComponentName, m_ComponentWizard.ComponentConfig,
                m_ComponentWizard.Description, "", "", "", "");
            if (-1 == nret)
            {
                string message = RTCSResource.LoadResource("RTCW_SaveCompXmlFail");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            return nret;
        }

        public int SaveSkeyToCustomProperty()
        {
            // Runs only for types that need Isogen and only when a key is set. ShowFirstPage
            // clears the key, so a restarted wizard writes nothing until a page sets a new one.
            if (ComponentWizardProxy.IsNeedIsogen(m_ComponentWizard.RouteType, m_ComponentWizard.ComponentType, m_ComponentWizard.SubComponentType))
            {

                string strValue = m_ComponentWizard.IsoKeyValue;
                if ((strValue != null) && (!strValue.Equals("")))
                {
                    string SkeyValue = "";
                    // The key is the text before the first '(' or '*'. If a '*' appears anywhere,
                    // the uppercased remainder entered by the user is appended. Example: "AB*"
                    // with remainder "cd" gives "ABCD", and "AB(x)" gives "AB".
                    for (int nIndex = 0; nIndex < strValue.Length; ++nIndex)
                    {
                        if (strValue[nIndex].Equals('('))
                        {
                            break;
                        }
                        else if (strValue[nIndex].Equals('*'))
                        {
                            break;
                        }

                        SkeyValue += strValue[nIndex].ToString();
                    }

                    if (strValue.Contains("*"))
                    {
                        SkeyValue += m_ComponentWizard.txtRemainSkeyValue.ToUpper();
                    }

                    // The property is deleted before it is added, so the model keeps a single text
                    // value under IsogenSkey.
                    SWApiUtility.DeleteCustomProperty("", "IsogenSkey");
                    SWApiUtility.AddCustomPropertyValue("", "IsogenSkey", SkeyValue, Convert.ToInt32(swCustomInfoType_e.swCustomInfoText));
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns 0 on success and 1 on any exception. File.Copy does not overwrite, so an
        /// existing destination also returns 1.
        /// </summary>
        public static int CopyFile(string strSrcFile, string strDestFile)
        {
            int nret = 0;
            try
            {
                File.Copy(strSrcFile, strDestFile);
            }
            catch
            {
                nret = 1;
            }
            return nret;
        }

        private bool IsNeedMateReferencePage()
        {
            // For Design-Based, Mate Reference Page may be needed.
            if (SWApiUtility.GetCurrentDocumentType() == e_CurrentDocumentType.e_swAssembly)
            {
                return true;
            }

            String strPath = ComponentWizardProxy.GetWizardXmlMateRefPath(this.m_ComponentWizard.RouteType, m_ComponentWizard.ComponentType,
              m_ComponentWizard.SubComponentType);
            XmlDocument theDocument;
            theDocument = ComponentWizardProxy.GetComponentWizardXmlDoc();
            XmlNode xn = theDocument.SelectSingleNode(strPath);
            if (xn != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool IsNeedDesignTablePage()
        {

            // Only the active document type matters here: any non-assembly document gets the
            // design table page.
            e_CurrentDocumentType type = SWApiUtility.GetCurrentDocumentType();

            string strClipType = RTCSResource.LoadResource("CMM_String_Clip");

            // no design table page when the active document is an assembly
            if (type != e_CurrentDocumentType.e_swAssembly)
            {
                return true;
            }
            
            return false;
        }

        private bool IsNeedHideSomeControlInSaveToPage()
        {
            // Only ElectricalRouting shows the extra save page controls, and the comparison is
            // case-sensitive.
            if (this.m_ComponentWizard.RouteType == "ElectricalRouting")
            {
                return false;
            }

            return true;
        }

        private bool IsNeedHideSpecControlInSaveToPage()
        {
            // The spec control is shown only for electrical Connectors and Assembly Fittings and
            // is hidden for every other combination.
            if (this.m_ComponentWizard.RouteType == "ElectricalRouting")
            {
                if (this.m_ComponentWizard.ComponentType == "Connectors" || this.m_ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Returns true unless the route, component and sub-component names match one of the exact,
        /// case-sensitive exclusions below. Example: Tubing Reducer with sub-type "Standard
        /// Reducer" drops the page, while any other Tubing Reducer keeps it.
        /// </summary>
        private bool IsNeedRoutingGeometryPage()
        {
            if (this.m_ComponentWizard.RouteType == "Piping")
            {
                if (this.m_ComponentWizard.ComponentType == "Cross" || this.m_ComponentWizard.ComponentType == "ReducingCross"
                    || this.m_ComponentWizard.ComponentType == "Reducer" || this.m_ComponentWizard.ComponentType == "Tee"
                    || this.m_ComponentWizard.ComponentType == "Gasket" || this.m_ComponentWizard.ComponentType == "Nipple")
                {
                    return false;
                }

                if (this.m_ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Equipment")
                    {
                        return false;
                    }
                }
            }
            else if (this.m_ComponentWizard.RouteType == "Tubing")
            {
                if (this.m_ComponentWizard.ComponentType == "Tee" || this.m_ComponentWizard.ComponentType == "Cross" || this.m_ComponentWizard.ComponentType == "Gasket")
                {
                    return false;
                }

                if (this.m_ComponentWizard.ComponentType == "Reducer")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Standard Reducer")
                    {
                        return false;
                    }
                }
                else if (this.m_ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Equipment")
                    {
                        return false;
                    }
                }
            }
            else if (this.m_ComponentWizard.RouteType == "ElectricalRouting")
            {
                if (this.m_ComponentWizard.ComponentType == "Connectors"
                    || this.m_ComponentWizard.ComponentType == "Assembly Fittings"
                    || this.m_ComponentWizard.ComponentType == "FlexCableConnector"
                    || this.m_ComponentWizard.ComponentType == "Din Rail Component"
                    || this.m_ComponentWizard.ComponentType == "Splice")
                {
                    return false;
                }

                // For electrical routes, a RibbonCable loses the page only with the Connectors
                // sub-type. Conduit, ducting and cable tray types lose it only for the listed
                // fitting sub-types, so their straight runs keep the page.
                if (this.m_ComponentWizard.ComponentType == "RibbonCable")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Connectors")
                    {
                        return false;
                    }
                }
                else if (this.m_ComponentWizard.ComponentType == "Conduit"
                    || this.m_ComponentWizard.ComponentType == "Ducting/Trunking"
                    || this.m_ComponentWizard.ComponentType == "Cable Tray")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Adapter"
                        || this.m_ComponentWizard.SubComponentType == "Cross"
                        || this.m_ComponentWizard.SubComponentType == "End Fitting"
                        || this.m_ComponentWizard.SubComponentType == "Reducer"
                        || this.m_ComponentWizard.SubComponentType == "Tee"
                        || this.m_ComponentWizard.SubComponentType == "Other Fitting")
                    {
                        return false;
                    }
                }
            }
            else if (this.m_ComponentWizard.RouteType == "Miscellaneous")
            {
                if (this.m_ComponentWizard.ComponentType == "Equipment"
                    || this.m_ComponentWizard.ComponentType == "HybridComponents")
                {
                    return false;
                }
            }
            else if (this.m_ComponentWizard.RouteType == "UserDefined")
            {
                // For UserDefined routes, Assembly Fittings lose the page only with the Equipment
                // sub-type, while the listed fitting types always lose it.
                if (this.m_ComponentWizard.ComponentType == "Assembly Fittings")
                {
                    if (this.m_ComponentWizard.SubComponentType == "Equipment")
                    {
                        return false;
                    }
                }
                else if (this.m_ComponentWizard.ComponentType == "Cross"
                         || this.m_ComponentWizard.ComponentType == "Gasket"
                         || this.m_ComponentWizard.ComponentType == "Reducer"
                         || this.m_ComponentWizard.ComponentType == "ReducingCross"
                         || this.m_ComponentWizard.ComponentType == "Tee")
                {
                    return false;
                }
            }
            return true;
        }
        #endregion private methods
    }
}
