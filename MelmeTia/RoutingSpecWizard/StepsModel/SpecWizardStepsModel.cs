/*
 * Drives the wizard: it holds an ordered, fixed list of page models, tracks which one is current
 * and exposes Help, Previous, Next and Cancel as commands for the view. The page list is built
 * lazily on first access to WizardPages, and the current page stays null until ShowCurrentPage
 * sets it. Setting CurrentPage clears the old page's IsCurrentPage flag, sets the new one's and
 * raises PropertyChanged. Cancel asks the user, then stays put, returns to the first page or
 * raises RequestClose.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using System.Windows;
using MelmeTia.Resources;

namespace RoutingSpecWizard.StepsModel
{
    class SpecWizardStepsModel : INotifyPropertyChanged
    {
        #region Private Member Variables

        private SpecWizardBaseModel m_CurrentPage;
        private ReadOnlyCollection<SpecWizardBaseModel> m_WizardPages;
        private CommonCommand m_HelpCmd;
        private CommonCommand m_MoveNextCmd;
        private CommonCommand m_MovePreviousCmd;
        private CommonCommand m_CancelCmd;

        #endregion 

        /// <summary>
        /// Starts at index 0, the General page; Next and ShowPageByPageName need a current page, so
        /// this must run first.
        /// </summary>
        public void ShowCurrentPage()
        {
            this.CurrentPage = this.WizardPages[0];
        }

        #region WizardPages

        public ReadOnlyCollection<SpecWizardBaseModel> WizardPages
        {
            get
            {
                // Built on first read, so any index into the list finds the pages already created.
                if (m_WizardPages == null)
                {
                    this.CreateWizardPages();
                }

                return m_WizardPages;
            }
        }

        #endregion 

        #region CurrentPage

        public SpecWizardBaseModel CurrentPage
        {
            get { return m_CurrentPage; }
            private set
            {
                if (value == m_CurrentPage)
                {
                    return;
                }
                // The old page is cleared before the new one is flagged, keeping IsCurrentPage in
                // step with CurrentPage.
                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = false;
                }

                m_CurrentPage = value;

                if (m_CurrentPage != null)
                {
                    m_CurrentPage.IsCurrentPage = true;
                }

                this.OnPropertyChanged("CurrentPage");
            }
        }

        #endregion 

        #region Private Helpers

        /// <summary>
        /// Insertion order is navigation order: 0 General, 1 Parameters, 2 Components; Previous and
        /// Next step one index through this list.
        /// </summary>
        private void CreateWizardPages()
        {
            System.Collections.Generic.List<SpecWizardBaseModel> pages = new System.Collections.Generic.List<SpecWizardBaseModel>();

            SpecWizardGeneralModel generalStep = new SpecWizardGeneralModel();
            pages.Add(generalStep);

            SpecWizardParametersStepModel paraStep = new SpecWizardParametersStepModel();
            pages.Add(paraStep);

            SpecWizardComponentsStepModel compStep = new SpecWizardComponentsStepModel();
            pages.Add(compStep);

            this.m_WizardPages = new ReadOnlyCollection<SpecWizardBaseModel>(pages);
        }

        #endregion // Private Helpers

        #region Help

        public ICommand OnHelpCommand
        {
            get
            {
                if (m_HelpCmd == null)
                {
                    // Created once and reused; with no predicate it is always enabled.
                    m_HelpCmd = new CommonCommand(this.ShowHelp);
                }
                return m_HelpCmd;
            }
        }

        private void ShowHelp()
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabSpecDrivenRoutingWizard);
        }

        #endregion

        #region MovePrevious

        public ICommand MovePreviousCommand
        {
            get
            {
                if (m_MovePreviousCmd == null)
                {
                    // Enabled only while the current page index is above 0.
                    m_MovePreviousCmd = new CommonCommand(this.MoveToPreviousPage, () => { return this.CanMoveToPreviousPage; });
                }
                return m_MovePreviousCmd;
            }
        }

        #endregion 

        #region MoveToNextPage

        public ICommand MoveToNextPageCommand
        {
            get
            {
                if (m_MoveNextCmd == null)
                {
                    // Enabled whenever a page is current; the page's own IsCanMoveToNext and the
                    // last-page limit are checked only when the command runs.
                    m_MoveNextCmd = new CommonCommand(this.MoveToNextPage, () => this.CanMoveToNextPage);
                }
                return m_MoveNextCmd;
            }
        }

        #endregion // MoveToNextPageCommand 

        #region Cancel

        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCmd == null)
                {
                    m_CancelCmd = new CommonCommand(this.CancelWizard);
                }

                return m_CancelCmd;
            }
        }

        private void MoveToPreviousPage()
        {
            if (this.CanMoveToPreviousPage)
            {
                this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 1];
            }
        }

        private void MoveToNextPage()
        {
            // Example: on Components (index 2 of 3) the test 2 < 2 fails, so Next does nothing; on
            // General (index 0) with IsCanMoveToNext true it moves to index 1.
            if (this.CurrentPage.IsCanMoveToNext() && this.CurrentPageIndex < this.WizardPages.Count - 1)
            {
                this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 1];
            }
        }

        /// <summary>
        /// Returns -1 when no page is current, otherwise the page's position in WizardPages found
        /// with IndexOf.
        /// </summary>
        private Int32 CurrentPageIndex
        {
            get
            {
                if (this.CurrentPage == null)
                {
                    return -1;
                }
                return this.WizardPages.IndexOf(this.CurrentPage);
            }
        }

        #endregion 

        #region CanMoveToPreviousPage

        private Boolean CanMoveToPreviousPage
        {
            // False both on the first page (0) and with no page (-1).
            get { return 0 < this.CurrentPageIndex; }
        }

        #endregion 

        #region CanMoveToNextPage

        private Boolean CanMoveToNextPage
        {
            // Only a null check; the per-page rule is applied in MoveToNextPage.
            get { return this.CurrentPage != null; }
        }

        #endregion 

        #region CancelWizard

        private void CancelWizard()
        {
            this.OnRequestClose();
        }

        /// <summary>
        /// Needs a current page, because its DisplayName is read first; asking for the current
        /// page's name returns at once. Names are compared with case-sensitive Equals, an unknown
        /// name changes nothing, and the loop does not stop at a match, so with duplicate names the
        /// last one would win. Reading m_WizardPages directly works because a current page can only
        /// have come from WizardPages, which builds the list.
        /// </summary>
        public void ShowPageByPageName(string strPageName)
        {
            if (CurrentPage.DisplayName.Equals(strPageName))
                return;

            if (this.CanMoveToNextPage)
            {
                for(int i=0;i<m_WizardPages.Count;i++)
                {
                    if (m_WizardPages[i].DisplayName.Equals(strPageName))
                        this.CurrentPage = this.WizardPages[i];
                }
            }
        }

        #endregion // CancelWizard

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #region RequestClose [event]

        /// <summary>
        /// Handlers receive this model as sender and EventArgs.Empty.
        /// </summary>
        public event EventHandler RequestClose;

        private void OnRequestClose()
        {
            string strContent = RTCSResource.LoadResource("CMM_Library_CancelAll");
            string strMsgBoxCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            MessageBoxResult result = MessageBox.Show(strContent,
                strMsgBoxCaption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

            // Cancel leaves the wizard where it is, No returns to the first page without closing,
            // and only Yes falls through to raise RequestClose.
            if (result == MessageBoxResult.Cancel)
                return;

            if (result == MessageBoxResult.No)
            {
                this.CurrentPage = this.WizardPages[0];
                return;
            }

            EventHandler handler = RequestClose;
            if (handler != null)
                handler(this, EventArgs.Empty);

        }

        #endregion // RequestClose [event]
    }

    /// <summary>
    /// Minimal ICommand over an Action and an optional Func&lt;bool&gt; predicate; the command
    /// parameter is ignored by both CanExecute and Execute.
    /// </summary>
    public class CommonCommand : ICommand
    {
        Action m_Execute = null;
        Func<bool> m_MethodCall = null;
        public CommonCommand(Action execute)
            : this(execute, null)
        {
        }

        public CommonCommand(Action execute, Func<bool> methodInvoke)
        {
            m_Execute = execute;
            m_MethodCall = methodInvoke;
        }

        public bool CanExecute(object parameter)
        {
            return m_MethodCall == null ? true : m_MethodCall();
        }

        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers join CommandManager.RequerySuggested only when a predicate exists, so
                // WPF re-evaluates CanExecute for those commands alone; commands without a
                // predicate never raise the event.
                if (m_MethodCall != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (m_MethodCall != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }


        public void Execute(object parameter)
        {
            m_Execute();
        }
    }
}
