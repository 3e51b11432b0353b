/*
 * View model for a three-page piping library wizard: pages at index 0, 1 and 2, built in
 * CreateWizardPages, all sharing one PipingLibWizardData. The shared selectType decides
 * navigation. For eExtFile and eLocalFile, Next and Previous step two pages, between index 0 and
 * 2; any other value steps one. The CurrentPage setter moves the IsCurrentPage flag and raises
 * change notifications for CurrentPage and IsOnLastPage. ShowCurrentPage must run first: until it
 * does, CurrentPage is null and CanMoveToNextPage is false. Cancel asks for confirmation and then
 * returns to the first page.
 */
using MelmeTia.PipingLibWizard.Model;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace MelmeTia.PipingLibWizard.StepsModel
{
    public class PipingLibWizardStepModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Each command is created on the first read of its property, so later reads return the
        /// same instance.
        /// </summary>
        MelmeTia.Utility.CommonCommand m_MoveNextCmd;
        MelmeTia.Utility.CommonCommand m_MovePreviousCmd;
        MelmeTia.Utility.CommonCommand m_CancelCmd;
        MelmeTia.Utility.CommonCommand m_HelpCmd;

        /// <summary>
        /// This collection contains the read only wizard pages which are presented to the user.
        /// </summary>
        private ReadOnlyCollection<PipingLibStepModelBase> m_WizardPages;

        /// <summary>
        /// This value contains the current page of the wizard which is being displayed to the user.
        /// </summary>
        private PipingLibStepModelBase m_CurrentPage;

        /// <summary>
        /// The single shared data object handed to every page. selectType and PipingLibFilePath set
        /// through the pages drive navigation here.
        /// </summary>
        private PipingLibWizardData m_wizardData;

        public PipingLibWizardStepModel()
        {
            m_wizardData = new PipingLibWizardData();
        }

        #region public props
        private int CurrentPageIndex
        {
            get
            {
                // Returns -1 when no page is current. IndexOf also gives -1 for a page that is not
                // in the collection.
                if (this.CurrentPage == null)
                {
                    return -1;
                }

                return this.WizardPages.IndexOf(this.CurrentPage);
            }
        }

        /// <summary>
        /// This property exposes the wizard pages which are presented to the user.
        /// </summary>
        public ReadOnlyCollection<PipingLibStepModelBase> WizardPages
        {
            get
            {
                // The pages are built on first access, so any member reading WizardPages triggers
                // creation.
                if (m_WizardPages == null)
                {
                    CreateWizardPages();
                }

                return m_WizardPages;
            }
        }

        /// <summary>
        /// This property exposes the page of the wizard which is currently running.
        /// </summary>
        public PipingLibStepModelBase CurrentPage
        {
            get
            {
                return m_CurrentPage;
            }
            set
            {
                // Assigning the same page returns early, so no flags change and no notifications
                // fire.
                if (value == m_CurrentPage)
                {
                    return;
                }

                if (m_CurrentPage != null)
                {
                    // The old page loses IsCurrentPage before the new page gains it, so the flag
                    // moves with the assignment.
                    m_CurrentPage.IsCurrentPage = false;
                }

                m_CurrentPage = value;

                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = true;
                }

                OnPropertyChanged("CurrentPage");
                // IsOnLastPage is computed, so its notification has to be raised here along with
                // CurrentPage.
                OnPropertyChanged("IsOnLastPage");
            }
        }

        public bool IsOnLastPage
        {
            get
            {
                // With three pages this is true only at index 2. Index -1 for a null page gives
                // false.
                return this.CurrentPageIndex == this.WizardPages.Count - 1;
            }
        }
        #endregion

        #region commands
        public ICommand MovePreviousCommand
        {
            get
            {
                if (m_MovePreviousCmd == null)
                {
                    m_MovePreviousCmd = new CommonCommand(
                                    () => MoveToPreviousPage()
                                    , () => CanMoveToPreviousPage
                                    );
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
                    m_CancelCmd = new CommonCommand(() => CancelWizard());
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
                    m_MoveNextCmd = new CommonCommand(
                                    () => MoveToNextPage()
                                    , () => CanMoveToNextPage
                                    );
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
                    m_HelpCmd = new CommonCommand(() => ShowHelp());
                }
                return m_HelpCmd;
            }
        }

        private void ShowHelp()
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabPipingLibWizard);  //PipingLibWizard
        }
        #endregion

        #region command methods
        private bool CanMoveToPreviousPage
        {
            get
            {
                // True from index 1 upward, so Previous is disabled on the first page and while no
                // page is set.
                return (0 < this.CurrentPageIndex);
            }
        }

        private void MoveToPreviousPage()
        {
            if (this.CanMoveToPreviousPage)
            {
                // The current page is saved before moving backward.
                this.CurrentPage.SaveToFile();
                // In the file modes, Previous from the table page at index 2 goes to index 0. In
                // the other mode it steps back one.
                switch (m_wizardData.selectType)
                {
                    case (int)enumCablePanelCreationType.eExtFile:
                    case (int)enumCablePanelCreationType.eLocalFile:
                        // Both target indexes are computed from the old page, because CurrentPage
                        // changes only on the next line. OnBeforeShow runs before the switch and
                        // OnAfterShow runs on the new page after it.
                        this.WizardPages[this.CurrentPageIndex - 2].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 2];
                        this.CurrentPage.OnAfterShow();
                        break;
                    case (int)enumCablePanelCreationType.eWizard:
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
                // Enabled whenever a page is current. The page's own IsCanMoveToNext check happens
                // only when the command executes.
                return (null != this.CurrentPage);       
            }
        }

        private void MoveToNextPage()
        {
            // The current page can block moving forward, for example while its input is
            // incomplete.
            if (this.CurrentPage.IsCanMoveToNext())
            {
                if (this.CurrentPageIndex < this.WizardPages.Count - 1)
                {
                    // File modes go from index 0 straight to 2, skipping index 1. The other mode
                    // steps 0, 1, 2. Moving forward does not call SaveToFile.
                    switch (m_wizardData.selectType)
                    {
                        case (int)enumCablePanelCreationType.eExtFile:
                        case (int)enumCablePanelCreationType.eLocalFile:
                            this.WizardPages[this.CurrentPageIndex + 2].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 2];
                            this.CurrentPage.OnAfterShow();
                            break;
                        case (int)enumCablePanelCreationType.eWizard:
                        default:
                            this.WizardPages[this.CurrentPageIndex + 1].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 1];
                            this.CurrentPage.OnAfterShow();
                            break;
                    }

                }
                else
                {
                    // On the last page, Next saves and then wraps back to the first page.
                    // OnBeforeShow and OnAfterShow are not called for that page.
                    this.CurrentPage.SaveToFile();
                    this.CurrentPage = this.WizardPages[0];
                }
            }
        }

        private void CancelWizard()
        {
            OnRequestClose();
        }
        #endregion

        #region public functions

        public void ShowCurrentPage()
        {
            // Starts the wizard on the first page and builds the pages if they do not exist yet.
            this.CurrentPage = this.WizardPages[0];
        }

        #endregion


        private void CreateWizardPages()
        {
            // Page order here fixes the indexes that navigation relies on: welcome is 0, settings
            // is 1, table is 2.
            List<PipingLibStepModelBase> baseStepModels = new List<PipingLibStepModelBase>();

            PipingLibWelcomeStepModel welcomePageModel = new PipingLibWelcomeStepModel(m_wizardData);
            baseStepModels.Add(welcomePageModel);

            PipingLibSettingStepModel settingsPageModel = new PipingLibSettingStepModel(m_wizardData);
            baseStepModels.Add(settingsPageModel);

            PipingLibTableStepModel tablePageModel = new PipingLibTableStepModel(m_wizardData);
            baseStepModels.Add(tablePageModel);

            m_WizardPages = new ReadOnlyCollection<PipingLibStepModelBase>(baseStepModels);
        }

        public void ShowPageByPageName(string strPageName)
        {
            // CurrentPage must already be set, since its DisplayName is read first. Asking for the
            // current page's name does nothing.
            if(CurrentPage.DisplayName.Equals(strPageName))
            {
                return;
            }

            if(CanMoveToNextPage)
            {
                for(int i=0;i<m_WizardPages.Count;i++)
                {
                    // Pages are matched by DisplayName. A name that matches no page leaves the
                    // wizard unchanged.
                    if (m_WizardPages[i].DisplayName.Equals(strPageName))
                    {
                        if (m_wizardData.selectType == (int)enumCablePanelCreationType.eExtFile || m_wizardData.selectType == (int)enumCablePanelCreationType.eLocalFile)
                        {
                            // In the file modes only index 0 or 2 can be reached, and only index 2
                            // gets OnBeforeShow. A request for index 1 is ignored.
                            if (i == 0 || i == 2)
                            {
                                if (i == 2)
                                {
                                    this.WizardPages[i].OnBeforeShow();
                                }
                                this.CurrentPage = this.WizardPages[i];
                            }
                            return;
                        }

                        if (m_wizardData.selectType == (int)enumCablePanelCreationType.eWizard)
                        {
                            // In wizard mode the allowed jumps are 0 to 1, 1 to 0, 1 to 2 and from
                            // 2 to either 0 or 1. Going from 1 to 2 also needs a non-empty
                            // PipingLibFilePath. Jumps never call SaveToFile or OnAfterShow.
                            string sCurPageName = CurrentPage.DisplayName;
                            if (sCurPageName.Equals(m_WizardPages[0].DisplayName))
                            {
                                if (i == 1)
                                {
                                    this.CurrentPage = this.WizardPages[i];
                                }
                                return;
                            }

                            if (sCurPageName.Equals(m_WizardPages[1].DisplayName))
                            {
                                if (i == 0)
                                {
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }

                                if (i == 2 && m_wizardData.PipingLibFilePath!=null && m_wizardData.PipingLibFilePath != "")
                                {
                                    this.CurrentPage = this.WizardPages[i];
                                    return;
                                }

                                return;
                            }

                            if (sCurPageName.Equals(m_WizardPages[2].DisplayName))
                            {
                                if (i == 0 || i == 1)
                                {
                                    this.CurrentPage = this.WizardPages[i];
                                }
                                return;
                            }
                        }

                        // With any other selectType value, a matched name causes no jump.
                        return;
                    }
                }
            }

        }


        public event PropertyChangedEventHandler PropertyChanged;

        private void OnRequestClose()
        {
            string strMsg = RTCSResource.LoadResource("CMM_Library_CancelAll");
            string strTitle = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            // Choosing Cancel in the message box keeps the wizard as it is. OK returns to the
            // first page without saving, and m_wizardData is not reset.
            if (MessageBox.Show(strMsg, strTitle, MessageBoxButton.OKCancel, MessageBoxImage.Question) == MessageBoxResult.Cancel)
                return;

            this.CurrentPage = this.WizardPages[0];
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Same local-copy pattern, so a handler removed during the check cannot cause a null
            // call.
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
