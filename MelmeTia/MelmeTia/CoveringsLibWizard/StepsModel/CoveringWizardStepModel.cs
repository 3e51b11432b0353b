/*
 * Runs the three-page covering library wizard: welcome, setting and actual table pages, which are
 * created lazily and share one CoveringsWizardData. Next, Previous, Cancel and Help are exposed as
 * lazily built commands whose actions move CurrentPage. Navigation depends on the selectType
 * stored by the welcome page. Types 0 and 2 step two pages at a time and skip the setting page,
 * while other types step one page. The static CoveringsWizardData.m_IsInvalidValInDataGridCell
 * flag blocks going back, jumping by name and resetting on cancel.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using MelmeTia.Utility;


namespace MelmeTia.CoveringsLibWizard.StepsModel
{
    class CoveringWizardStepModel : INotifyPropertyChanged
    {
        #region Fields

        private CommonCommand m_MoveNextCmd;
        private CommonCommand m_MovePreviousCmd;
        private CommonCommand m_CancelCmd;
        private CommonCommand m_HelpCmd;
        private ReadOnlyCollection<CoveringWizardModelBasePage> m_WizardPages;
        private CoveringWizardModelBasePage m_CurrentPage;
        private CoveringsWizardData m_wizardData;

        #endregion

        public CoveringWizardStepModel()
        {
            m_wizardData = new CoveringsWizardData();
        }

        /// <summary>
        /// Gives -1 when no page is current, so IsOnLastPage is false and CanMoveToPreviousPage is
        /// false before the first page is shown.
        /// </summary>
        private int CurrentPageIndex
        {
            get
            {
                if (CurrentPage == null)
                {
                    return -1;
                }

                return WizardPages.IndexOf(CurrentPage);
            }
        }
        public ReadOnlyCollection<CoveringWizardModelBasePage> WizardPages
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
        public CoveringWizardModelBasePage CurrentPage
        {
            get { return m_CurrentPage; }
            // The old page is cleared before the new one is set, so at most one page reports
            // IsCurrentPage true at any time. That flag's change is what makes the welcome page
            // rebuild its options.
            set
            {
                if (value == m_CurrentPage)
                    return;

                // De-select the current page.
                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = false;
                }
                
                m_CurrentPage = value;

                // Select the new page.
                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = true;
                }

                OnPropertyChanged("CurrentPage");
                // IsOnLastPage is derived from the current index, so it is announced along with
                // CurrentPage.
                OnPropertyChanged("IsOnLastPage");
            }
        }
        public bool IsOnLastPage
        {
            get
            {
                // With three pages this is true only at index 2.
                return this.CurrentPageIndex == this.WizardPages.Count - 1;
            }
        }
        public ICommand MovePreviousCommand
        {
            get
            {
                // Created on first access and reused; its can-execute check follows
                // CanMoveToPreviousPage, so Previous is disabled on the first page.
                if (m_MovePreviousCmd == null)
                {
                    m_MovePreviousCmd = new CommonCommand(
                        () => this.MoveToPreviousPage(),
                        () => this.CanMoveToPreviousPage);
                }

                return m_MovePreviousCmd;
            }
        }
        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCmd == null)
                {
                    // Cancel and Help are built without a can-execute check.
                    m_CancelCmd = new CommonCommand(() => this.CancelWizard());
                }

                return m_CancelCmd;
            }
        }
        public ICommand MoveNextCommand
        {
            get
            {
                if (m_MoveNextCmd == null)
                {
                     // Can-execute only needs a current page; whether the page's input allows
                     // leaving it is checked later, inside MoveToNextPage.
                     m_MoveNextCmd = new CommonCommand(
                        () => this.MoveToNextPage(),
                        () => this.CanMoveToNextPage);
                }

                return m_MoveNextCmd;

            }
        }
        public ICommand OnHelpCommand
        {
            get
            {
                if (m_HelpCmd == null)
                {
                    m_HelpCmd = new CommonCommand(() => this.ShowHelp());
                }

                return m_HelpCmd;
            }
        }
        public void ShowHelp()
        {
            // The welcome help topic is the fallback when the current page's DisplayName matches
            // none of the three resource strings below.
            e_LibraryManagerType helpType = e_LibraryManagerType.e_tabCoveringLibWizardWelcome;
            string CWLCMenu = Resources.RTCSResource.LoadResource("CMM_MENU_WELCOME");
            string CSMenu = Resources.RTCSResource.LoadResource("CMM_MENU_Setting");
            string CMMenu = Resources.RTCSResource.LoadResource("CWLC_MENU_Library");
            // Pages are matched by their localized DisplayName, so each page must load the same
            // resource key used here.
            if (m_CurrentPage.DisplayName.Equals(CWLCMenu))
            {
                helpType = e_LibraryManagerType.e_tabCoveringLibWizardWelcome;
            }
            else if (m_CurrentPage.DisplayName.Equals(CSMenu))
            {
                helpType = e_LibraryManagerType.e_tabCoveringLibWizardSetting;
            }
            else if (m_CurrentPage.DisplayName.Equals(CMMenu))
            {
                helpType = e_LibraryManagerType.e_tabCoveringLibWizardActual;
            }
            LibraryManagerTool.LauchSWHelpFile(helpType);
        }
        private bool CanMoveToPreviousPage
        {
            get { return 0 < this.CurrentPageIndex; }
        }
        private void MoveToPreviousPage()
        {
            if (CanMoveToPreviousPage)
            {
                // A pending invalid grid cell keeps the user on the current page.
                if(CoveringsWizardData.m_IsInvalidValInDataGridCell)
                {
                    return;
                }
                switch (m_wizardData.selectType)
                {
                    case 0:
                    case 2:
                        // For types 0 and 2 the setting page is skipped, so from the actual page
                        // (index 2) this goes to index 0. OnBeforeShow runs on the target before
                        // it becomes current, and OnAfterShow runs once it is current.
                        this.WizardPages[this.CurrentPageIndex - 2].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 2];
                        this.CurrentPage.OnAfterShow();
                        break;
                    case 1:
                    default:
                        this.WizardPages[this.CurrentPageIndex - 1].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 1];
                        this.CurrentPage.OnAfterShow();
                        break;
                }
            }
        }
        private bool CanMoveToNextPage
        {
            get
            {
                return this.CurrentPage != null;
            }
        }
        private void MoveToNextPage()
        {
            // The current page decides first whether its input allows leaving it.
            if (this.CurrentPage.IsCanMoveToNext())
            {
                if (this.CurrentPageIndex < this.WizardPages.Count - 1)
                {
                    // Moving forward clears the shared invalid-cell flag before the next page is
                    // shown.
                    CoveringsWizardData.m_IsInvalidValInDataGridCell = false;

                    switch (m_wizardData.selectType)
                    {
                        case 0:
                        case 2:
                            // For types 0 and 2, the welcome page (index 0) goes straight to the
                            // actual page (index 2).
                            this.WizardPages[this.CurrentPageIndex + 2].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 2];
                            this.CurrentPage.OnAfterShow();
                            break;
                        case 1:
                        default:
                            this.WizardPages[this.CurrentPageIndex + 1].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 1];
                            this.CurrentPage.OnAfterShow();
                            break;
                    }
                }
                else
                {
                    // On the last page, Next acts as finish: the wizard returns to the welcome
                    // page only when the save returns 1 and no grid cell is flagged invalid.
                    // Otherwise it stays on the last page.
                    if(1 == this.CurrentPage.SaveToFile() && (false == CoveringsWizardData.m_IsInvalidValInDataGridCell))
                    {
                        this.CurrentPage = this.WizardPages[0];
                    }
                }
            }
        }

        private void CancelWizard()
        {
            OnRequestClose();
        }
        /// <summary>
        /// Restarts the wizard by showing the welcome page, clearing both file paths in the shared
        /// data and clearing the shared library tables. ShowCurrentPage only changes the page and
        /// keeps this data.
        /// </summary>
        public void ShowFirstPage()
        {
            this.CurrentPage = this.WizardPages[0];
            m_wizardData.CoveringFilePath = "";
            m_wizardData.ElecCoveringFilePath = "";
            CoveringsWizardData.ClearLibTables();
        }
        public void ShowCurrentPage()
        {
            this.CurrentPage = this.WizardPages[0];
        }
        /// <summary>
        /// Jumps to the page whose DisplayName equals strPageName, if the selected type allows it.
        /// Nothing happens when that page is already current, when no page is current, or when a
        /// grid cell is flagged invalid.
        /// </summary>
        public void ShowPageByPageName(string strPageName)
        {
            if (CurrentPage.DisplayName.Equals(strPageName))
                return;

            if (CanMoveToNextPage)
            {
                for (int i = 0; i < m_WizardPages.Count; i++)
                {
                    if (m_WizardPages[i].DisplayName.Equals(strPageName))
                    {
                        if(CoveringsWizardData.m_IsInvalidValInDataGridCell)
                        {
                            return;
                        }
                        int CovType = m_wizardData.selectType;
                        switch (CovType)
                        {
                            case 0:
                            case 2:
                                    // For types 0 and 2 only the welcome and actual pages can be
                                    // targets. The setting page's match is skipped with continue,
                                    // and only the welcome or actual target gets OnBeforeShow,
                                    // with no OnAfterShow call.
                                    if (i == 0 || i == 2)
                                    {
                                        WizardPages[i].OnBeforeShow();
                                        this.CurrentPage = this.WizardPages[i];
                                    }
                                    else
                                        continue;
                                    break;
                            case 1:
                                    // For type 1, allowed jumps depend on the current page.
                                    // Welcome can go to setting, setting can go back to welcome,
                                    // and the actual page can go to welcome or setting. None of
                                    // these calls OnBeforeShow or OnAfterShow.
                                    string strCurPageName = this.CurrentPage.DisplayName;
                                    if (strCurPageName.Equals(m_WizardPages[0].DisplayName))//welcome
                                    {
                                        if (i == 1)
                                        {
                                            var targetPage = WizardPages[i];
                                            this.CurrentPage = this.WizardPages[i];
                                        }
                                    }
                                    else if (strCurPageName.Equals(m_WizardPages[1].DisplayName))//setting
                                    {
                                        if (i == 0)
                                        {
                                            var targetPage = WizardPages[i];
                                            this.CurrentPage = this.WizardPages[i];
                                        }
                                        else if (i == 2 && !string.IsNullOrEmpty(((Step02CoveringSettingModel)m_WizardPages[1]).CableFilePath))//process
                                        {
                                            var targetPage = WizardPages[i];
                                            this.CurrentPage = this.WizardPages[i];
                                        }
                                    }
                                    else if (strCurPageName.Equals(m_WizardPages[2].DisplayName))//actual
                                    {
                                        if (i == 0 || i == 1) 
                                        {
                                            var targetPage = WizardPages[i];
                                            this.CurrentPage = this.WizardPages[i];
                                        }
                                    }
                                    break;
                            default:
                                    break;
                        }
                    }
                }

            }
        }
        private void CreateWizardPages()
        {
            // The navigation code relies on this order: index 0 welcome, 1 setting, 2 actual. Each
            // page gets the same m_wizardData, so a selectType chosen on the welcome page changes
            // how this model navigates.
            var pages = new System.Collections.Generic.List<CoveringWizardModelBasePage>();
            //welcome
            var welcomePage = new Step01CoveringWelcomeModel(m_wizardData);
            pages.Add(welcomePage);

            //setting
            var settingPage = new Step02CoveringSettingModel(m_wizardData);
            pages.Add(settingPage);

            //actual page
            var actualPage = new Step03CovLibTableModel(m_wizardData);
            pages.Add(actualPage);

            m_WizardPages = new ReadOnlyCollection<CoveringWizardModelBasePage>(pages);

        }
        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region Cancel
        public event EventHandler RequestClose;
        private void OnRequestClose()
        {
            // The dialog offers three outcomes: Cancel keeps everything as it is, No returns to
            // the welcome page, and Yes asks the owner to close the wizard through RequestClose.
            string strMsg = Resources.RTCSResource.LoadResource("CMM_Library_CancelAll");
            string strTitle = Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
            var cancelResult = System.Windows.MessageBox.Show(
                strMsg,
                strTitle,
                System.Windows.MessageBoxButton.YesNoCancel,
                System.Windows.MessageBoxImage.Question);
            if (System.Windows.MessageBoxResult.Cancel == cancelResult)
            {
                return;
            }
            else if (System.Windows.MessageBoxResult.No == cancelResult)
            {
                // Returning to the welcome page on No is skipped while a grid cell is flagged
                // invalid.
                if (CoveringsWizardData.m_IsInvalidValInDataGridCell == false)
                {
                    this.CurrentPage = this.WizardPages[0];
                }

            }
            else
            {
                EventHandler handler = this.RequestClose;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }
        #endregion

    }
}
