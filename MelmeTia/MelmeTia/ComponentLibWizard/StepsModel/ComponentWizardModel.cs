/*
 * Drives a three-page wizard. It builds the welcome, settings and table page models the first time
 * WizardPages is read, tracks which page is current, and exposes next, previous, cancel and help
 * commands for the view to bind to. Navigation branches on the selectType in the CompWizardData
 * the pages are built with. Type 1 steps one page at a time, while types 0 and 2 step two pages
 * and skip the settings page. Each move calls OnBeforeShow on the target page, then switches
 * CurrentPage, then calls OnAfterShow on the new page. Moving next from the last page asks that
 * page to SaveToFile and goes back to the first page when it returns 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using MelmeTia.Utility;
using System.Windows.Input;
using System.Windows;
using MelmeTia.Resources;

namespace MelmeTia.ComponentLibWizard.StepsModel
{
    class ComponentWizardModel : INotifyPropertyChanged
    {
        // command 
        CommonCommand m_MoveNextCmd;
        CommonCommand m_MovePreviousCmd;
        CommonCommand m_CancelCmd;
        CommonCommand m_HelpCmd;
        /// <summary>
        /// The page shown now. Change it only through CurrentPage so the pages' IsCurrentPage flags
        /// and the change notifications stay in step.
        /// </summary>
        CompWizardModelBasePage m_CurrentPage;

        /// <summary>
        /// Created in the constructor and handed to every page in CreateWizardPages. The navigation
        /// methods branch on its selectType.
        /// </summary>
        private CompWizardData m_wizardData;

        // pages 
        ReadOnlyCollection<CompWizardModelBasePage> m_WizardPages;
        
        public ComponentWizardModel()
        {
            m_wizardData = new CompWizardData();
        }
        /// <summary>
        /// Position of CurrentPage within WizardPages, or -1 when no page is current. For example,
        /// on the table page it is 2.
        /// </summary>
        private int CurrentPageIndex
        {
            get
            {
                if (this.CurrentPage == null)
                    return -1;

                return this.WizardPages.IndexOf(this.CurrentPage);
            }
        }

        /// <summary>
        /// The pages are built lazily on first read, so any member that goes through this property
        /// can trigger CreateWizardPages.
        /// </summary>
        public ReadOnlyCollection<CompWizardModelBasePage> WizardPages
        {
            get
            {
                if (this.m_WizardPages == null)
                    this.CreateWizardPages();

                return this.m_WizardPages;
            }
        }
        public CompWizardModelBasePage CurrentPage
        {
            get { return this.m_CurrentPage; }
            // Assigning the page that is already current does nothing. Otherwise the flag is
            // cleared on the old page before it is set on the new one. Setting IsCurrentPage
            // raises that page's own PropertyChanged, and the welcome page reacts by rebuilding
            // its options.
            set
            {
                if (value == this.m_CurrentPage)
                    return;

                if (this.m_CurrentPage != null)
                    this.m_CurrentPage.IsCurrentPage = false;

                this.m_CurrentPage = value;

                if (this.m_CurrentPage != null)
                    this.m_CurrentPage.IsCurrentPage = true;

                this.OnPropertyChanged("CurrentPage");
                // IsOnLastPage depends on the current page, so it is announced again after every
                // switch.
                this.OnPropertyChanged("IsOnLastPage");
            }
        }

        public bool IsOnLastPage
        {
            get
            {
                // With three pages this is true only at index 2. With no current page the index is
                // -1, so it is false.
                return this.CurrentPageIndex == this.WizardPages.Count - 1;
            }
        }

        #region Commands

        public ICommand MovePreviousCommand
        {
            get
            {
                // Created once and cached. The second delegate, CanMoveToPreviousPage, decides
                // whether the command may run.
                if (m_MovePreviousCmd == null)
                    m_MovePreviousCmd = new CommonCommand(
                        () => this.MoveToPreviousPage(),
                        () => this.CanMoveToPreviousPage);

                return m_MovePreviousCmd;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                // No can-execute delegate is given, so cancelling has no precondition here.
                if (m_CancelCmd == null)
                    m_CancelCmd = new CommonCommand(() => this.CancelWizard());

                return m_CancelCmd;
            }
        }

        //create command

        public ICommand MoveNextCommand
        {
            get
            {
                // Enabled whenever a page is current. Whether the move really happens is decided
                // inside MoveToNextPage by the page's IsCanMoveToNext.
                if (m_MoveNextCmd == null)
                    m_MoveNextCmd = new CommonCommand(
                        () => this.MoveToNextPage(),
                        () => this.CanMoveToNextPage);

                return m_MoveNextCmd;
            }
        }
        // "Help" command 
        public ICommand OnHelpCommand
        {
            get
            {
                if (this.m_HelpCmd == null)
                    this.m_HelpCmd = new CommonCommand(() => this.ShowHelp());

                return this.m_HelpCmd;
            }
        }

        #endregion // Commands

        #region help method
        /// <summary>
        /// Picks the help topic by comparing the current page's DisplayName with the same resource
        /// strings the pages return. A name that matches none of them keeps the welcome topic.
        /// </summary>
        public void ShowHelp()
        {
            // based on current page, load different help page

            e_LibraryManagerType enumHelpPage = e_LibraryManagerType.e_tabLibraryWizardWelcome;

            if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CMM_MENU_WELCOME")))
            {
                enumHelpPage = e_LibraryManagerType.e_tabLibraryWizardWelcome;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CMM_MENU_Setting")))
            {
                enumHelpPage = e_LibraryManagerType.e_tabLibraryWizardSetting;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CLBW_MENU_Library")))
            {
                enumHelpPage = e_LibraryManagerType.e_tabLibraryWizardActual;
            }
            LibraryManagerTool.LauchSWHelpFile(enumHelpPage);
        }

        #endregion
        #region command action

        private bool CanMoveToPreviousPage
        {
            // False on the first page (index 0) and when no page is current (index -1).
            get { return 0 < this.CurrentPageIndex; }
        }
        void MoveToPreviousPage()
        {
            if (this.CanMoveToPreviousPage)
            {
                // Type 1 visits every page. Types 0 and 2 skip the settings page, so going back
                // from the table page (index 2) lands on the welcome page (index 0).
                switch (m_wizardData.selectType)
                {
                    case 1:
                    default:

                        // This line and the next both compute the index while the old page is
                        // still current, so they address the same target page. OnAfterShow then
                        // runs on the page just made current. The hooks' return values are not
                        // checked.
                        this.WizardPages[CurrentPageIndex - 1].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 1];
                        this.CurrentPage.OnAfterShow();
                        break;
                    case 0:
                    case 2:

                        this.WizardPages[CurrentPageIndex - 2].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 2];
                        this.CurrentPage.OnAfterShow();
                        break;
                }
            }
        }
        private bool CanMoveToNextPage
        {
            get
            {
                if (this.CurrentPage == null)
                    return false;
                else
                    return true;
            }
        }
        void MoveToNextPage()
        {
            // The current page can block the move. The settings page, for example, refuses until
            // its chosen file exists.
            if (this.CurrentPage.IsCanMoveToNext())
            {
                if (this.CurrentPageIndex < this.WizardPages.Count - 1)
                {
                    // Same branching as going back. With type 0 or 2, next from the welcome page
                    // (index 0) goes to the table page (index 2).
                    switch (m_wizardData.selectType)
                    {
                        case 1:
                        default:

                            this.WizardPages[CurrentPageIndex + 1].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 1];
                            this.CurrentPage.OnAfterShow();
                            break;
                        case 0:
                        case 2:

                            this.WizardPages[CurrentPageIndex + 2].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 2];
                            this.CurrentPage.OnAfterShow();
                            break;
                    }
                }
                else if (this.CurrentPage.SaveToFile() == 1)
                {
                    // Reached only on the last page. When SaveToFile returns 1 the wizard starts
                    // over at the welcome page; any other result keeps the current page.
                    this.CurrentPage = this.WizardPages[0];
                }
            }
        }

        void CancelWizard()
        {
            // Closing goes through a confirmation dialog before RequestClose is raised.
            this.OnRequestClose();
        }

        public void ShowFirstPage()
        {
            this.CurrentPage = this.WizardPages[0];
        }

        public void ShowCurrentPage()
        {
            // Like ShowFirstPage, this selects the page at index 0.
            this.CurrentPage = this.WizardPages[0];
        }
        #endregion // Command Methods

        #region create pages member function

        /// <summary>
        /// The order here fixes the indexes the navigation code uses: 0 welcome, 1 settings, 2
        /// table.
        /// </summary>
        void CreateWizardPages()
        {
            List<CompWizardModelBasePage> pages = new List<CompWizardModelBasePage>();

            Step01CompLibWelComeModel model1Page = new Step01CompLibWelComeModel(this.m_wizardData);
            pages.Add(model1Page);

            Step02CompLibSettingModel model2Page = new Step02CompLibSettingModel(this.m_wizardData);
            pages.Add(model2Page);

            Step03CompLibTableModel model3Page = new Step03CompLibTableModel(this.m_wizardData);
            pages.Add(model3Page);
            
            
            this.m_WizardPages = new ReadOnlyCollection<CompWizardModelBasePage>(pages);
        }
        #endregion

        /// <summary>
        /// Jumps to the page whose DisplayName equals strPageName, but only along the moves allowed
        /// for the current selectType. A name that matches no page, or a jump that is not allowed,
        /// leaves the current page unchanged.
        /// </summary>
        public void ShowPageByPageName(string strPageName)
        {

            if (this.CurrentPage.DisplayName.Equals(strPageName))
            {
                return;
            }
            if (this.CanMoveToNextPage)
            {
                for (int i = 0; i < m_WizardPages.Count; i++)
                {
                    if (m_WizardPages[i].DisplayName.Equals(strPageName))
                    {
                        // For types 0 and 2 only the welcome page (0) and the table page (2) can
                        // be reached. OnBeforeShow is called only when going to the table page.
                        if (m_wizardData.selectType == 0 || m_wizardData.selectType == 2)
                        {
                            if (i == 0 || i == 2)
                            {
                                CompWizardModelBasePage pagePage = this.WizardPages[i];
                                if (i == 2)
                                {
                                    this.WizardPages[i].OnBeforeShow();
                                }
                                this.CurrentPage = this.WizardPages[i];
                            }
                        }
                        if (m_wizardData.selectType == 1)
                        {
                            // For type 1 the allowed jumps depend on the current page. From
                            // welcome the user can go to settings. From settings the user can go
                            // to welcome, or to the table only once CompFilePath is non-empty.
                            // From the table the user can go back to welcome or settings.
                            string strCurrentPageName = this.CurrentPage.DisplayName;
                            if (strCurrentPageName.Equals(this.m_WizardPages[0].DisplayName))
                            {
                                if (i == 1)
                                {
                                    CompWizardModelBasePage pagePage = this.WizardPages[i];
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }
                            }
                            else if (strCurrentPageName.Equals(this.m_WizardPages[1].DisplayName))
                            {
                                if (i == 0)
                                {
                                    CompWizardModelBasePage pagePage = this.WizardPages[i];
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }
                                else if (i == 2 && this.m_wizardData.CompFilePath != null && this.m_wizardData.CompFilePath != "")
                                {
                                    CompWizardModelBasePage pagePage = this.WizardPages[i];
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }
                            }
                            else if (strCurrentPageName.Equals(this.m_WizardPages[2].DisplayName))
                            {
                                if (i == 0 || i == 1)
                                {
                                    CompWizardModelBasePage pagePage = this.WizardPages[i];
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }
                            }
                        }
                        // The search stops at the first page whose name matches, whether or not
                        // the jump was allowed.
                        break;
                    }
                }
            }
        }
        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion // Events
        #region Event Handling Methods

        public event EventHandler RequestClose;
        /// <summary>
        /// Asks Yes/No/Cancel. Cancel keeps everything as it is, No returns to the welcome page
        /// without closing, and only Yes raises RequestClose.
        /// </summary>
        void OnRequestClose()
        {
            string strMsg = RTCSResource.LoadResource("CMM_Library_CancelAll");
            string strHeader = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            MessageBoxResult askRet = MessageBox.Show(strMsg, strHeader, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (askRet == MessageBoxResult.Cancel)
                return;
            else if (askRet == MessageBoxResult.No)
            {
                this.CurrentPage = this.WizardPages[0];
                return;
            }

            // The handler is copied into a local before the null check, so a subscriber removed in
            // between cannot cause a call through null.
            EventHandler handler = this.RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }
        #endregion // Event Handling Members

    }
}
