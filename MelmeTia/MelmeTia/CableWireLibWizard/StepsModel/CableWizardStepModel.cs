/*
 * Drives a three-page cable library wizard. It creates the pages lazily in a fixed order, all
 * sharing one CableWizardData, tracks the current page, and exposes Next, Previous, Cancel and
 * Help commands. When selectType is 0 or 2, a move steps two pages, which skips the setting page;
 * other types step one page. Each command move calls OnBeforeShow on the target page before making
 * it current and OnAfterShow afterwards. The static m_IsInvalidValInDataGridCell flag blocks
 * backward, menu and reset navigation while a grid cell holds an invalid value.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Windows.Documents;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Input;
using System.Xml.Serialization;
using Microsoft.Win32;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard.StepsModel
{
    /// <summary>
    /// 向导的数据类
    /// </summary>
    internal class CableWizardStepModel : INotifyPropertyChanged
    {
        #region 构造函数
        public CableWizardStepModel()
        {
            m_wizardData = new CableWizardData();
        }
        #endregion

        #region 属性声明
        /// <summary>
        /// Each command is created on the first read of its property and reused after that.
        /// </summary>
        private CommonCommand m_MoveNextCmd;
        private CommonCommand m_MovePreviousCmd;
        private CommonCommand m_CancelCmd;
        private CommonCommand m_HelpCmd;
        private CableWizardModelBasePage m_CurrentPage;
        private CableWizardData m_wizardData = null;
        #endregion

        #region 绑定属性
        /// <summary>
        /// Index of the current page in WizardPages, or -1 when no page is current. Reading it
        /// forces the pages to be created.
        /// </summary>
        int CurrentPageIndex
        {
            get
            {
                if (this.CurrentPage == null)
                    return -1;

                return this.WizardPages.IndexOf(this.CurrentPage);
            }
        }

        /// <summary>
        /// 向导的所有页面
        /// </summary>
        public ReadOnlyCollection<CableWizardModelBasePage> WizardPages
        {
            // The pages are built on first access, so any read of WizardPages, IsOnLastPage or
            // CurrentPageIndex creates all three.
            get
            {
                if (m_WizardPages == null)
                {
                    this.CreateWizardPages();
                }

                return m_WizardPages;
            }
        }
        ReadOnlyCollection<CableWizardModelBasePage> m_WizardPages;


        /// <summary>
        /// 当前显示的页面
        /// </summary>
        public CableWizardModelBasePage CurrentPage
        {
            get { return m_CurrentPage; }
            set
            {
                if (value == m_CurrentPage)
                    return;

                // The old page's flag is cleared before the new page's flag is set, so pages
                // switched through this setter never both report being current.
                if (m_CurrentPage != null)
                    m_CurrentPage.IsCurrentPage = false;

                m_CurrentPage = value;

                if (m_CurrentPage != null)
                    m_CurrentPage.IsCurrentPage = true;

                OnPropertyChanged("CurrentPage");
                // IsOnLastPage is raised again because it depends on which page is current.
                OnPropertyChanged("IsOnLastPage");
            }
        }

        /// <summary>
        /// 是不是当前显示的页面的最后一页
        /// </summary>
        public bool IsOnLastPage
        {
            get
            {
                // With three pages this is true only at index 2. With no current page the index is
                // -1, so it is false.
                return this.CurrentPageIndex == this.WizardPages.Count - 1;
            }
        }

        /// <summary>
        /// 页面回退的按钮
        /// </summary>
        public ICommand MovePreviousCommand
        {
            get
            {
                if (m_MovePreviousCmd == null)
                    m_MovePreviousCmd = new CommonCommand(this.MoveToPreviousPage, () => { return this.CanMoveToPreviousPage; });

                return m_MovePreviousCmd;
            }
        }

        /// <summary>
        /// 取消向导的按钮
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                if (m_CancelCmd == null)
                    m_CancelCmd = new CommonCommand(this.CancelWizard);

                return m_CancelCmd;
            }
        }

        /// <summary>
        /// 下一步的按钮
        /// </summary>
        public ICommand MoveNextCommand
        {
            get
            {
                if (m_MoveNextCmd == null)
                    m_MoveNextCmd = new CommonCommand(this.MoveToNextPage, () => { return this.CanMoveToNextPage; });

                return m_MoveNextCmd;
            }
        }

        /// <summary>
        ///帮助按钮
        /// </summary>
        public ICommand OnHelpCommand
        {
            get
            {
                if (m_HelpCmd == null)
                    m_HelpCmd = new CommonCommand(this.ShowHelp);

                return m_HelpCmd;
            }
        }
        /// <summary>
        /// 根据当前页面切换不同的help文档显示
        /// </summary>
        public void ShowHelp()
        {
            // The welcome help is the default when the current page's name matches none of the
            // three resources. Matching is by localized display name, so it depends on these
            // resource keys being the ones the pages use for DisplayName.
            e_LibraryManagerType helpType = e_LibraryManagerType.e_tabLibraryWizardWelcome;
            if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CMM_MENU_WELCOME")))
            {
                helpType = e_LibraryManagerType.e_tabLibraryWizardWelcome;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CMM_MENU_Setting")))
            {
                helpType = e_LibraryManagerType.e_tabLibraryWizardSetting;
            }
            else if (m_CurrentPage.DisplayName.Equals(RTCSResource.LoadResource("CWLW_MENU_Library")))
            {
                helpType = e_LibraryManagerType.e_tabLibraryWizardActual;
            }

            LibraryManagerTool.LauchSWHelpFile(helpType);
        }
        #endregion
        #region Command Functions

        #region Move To Previous


        bool CanMoveToPreviousPage
        {
            get
            {
                // False on the first page and when no page is current. True from index 1 onward.
                return 0 < this.CurrentPageIndex;
            }
        }

        void MoveToPreviousPage()
        {
            if (CanMoveToPreviousPage)
            {
                // A pending invalid grid value keeps the user on the current page.
                if (CableWizardData.m_IsInvalidValInDataGridCell)
                {
                    return;
                }

                int type = m_wizardData.selectType;
                switch (type)
                {
                    // For types 0 and 2 the move goes two pages back, for example from index 2 to
                    // 0, skipping the setting page. Any other type goes back one page.
                    case 0:
                    case 2:
                        this.WizardPages[this.CurrentPageIndex - 2].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 2];
                        this.CurrentPage.OnAfterShow();
                        break;
                    default:
                        this.WizardPages[this.CurrentPageIndex - 1].OnBeforeShow();
                        this.CurrentPage = this.WizardPages[this.CurrentPageIndex - 1];
                        this.CurrentPage.OnAfterShow();
                        break;
                }
            }
        }
        #endregion

        #region Move To Next

        bool CanMoveToNextPage
        {
            get
            {
                // This only requires a current page. Whether the page allows leaving is checked
                // inside MoveToNextPage through IsCanMoveToNext.
                return this.CurrentPage != null;
            }
        }

        void MoveToNextPage()
        {
            if (this.CurrentPage.IsCanMoveToNext())
            {
                // Any page before the last one advances. The last page saves instead.
                if (this.CurrentPageIndex < this.WizardPages.Count - 1)
                {
                    // Moving forward resets the invalid-cell flag, so a stale value from an
                    // earlier page does not block later navigation.
                    CableWizardData.m_IsInvalidValInDataGridCell = false;

                    int type = m_wizardData.selectType;
                    switch (type)
                    {
                        // Types 0 and 2 jump from index 0 straight to 2, bypassing the setting
                        // page. Type 1 visits every page.
                        case 0:
                        case 2:
                            WizardPages[CurrentPageIndex + 2].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 2];
                            this.CurrentPage.OnAfterShow();
                            break;
                        default:
                            WizardPages[CurrentPageIndex + 1].OnBeforeShow();
                            this.CurrentPage = this.WizardPages[this.CurrentPageIndex + 1];
                            this.CurrentPage.OnAfterShow(); 
                            break;
                    }
                }
                else
                {
                    // On the last page, a SaveToFile result of 1 with no invalid cell returns the
                    // wizard to the first page. Any other result leaves it on the last page.
                    if (this.CurrentPage.SaveToFile() == 1 && !CableWizardData.m_IsInvalidValInDataGridCell)
                    {
                        CurrentPage = WizardPages[0];
                    }
                }
            }
        }

        #endregion // MoveToNextPageCommand 

        #region CancelCommand
        /// <summary>
        /// 取消向导
        /// </summary>
        void CancelWizard()
        {
            // Whether the wizard actually closes is decided by the user's answer in
            // OnRequestClose.
            this.OnRequestClose();
        }
        #endregion

        #region showFirstPage
        public void ShowFirstPage()
        {
            // Resets the wizard: the first page becomes current, the file path is emptied and the
            // shared library tables are cleared.
            this.CurrentPage = this.WizardPages[0];
            m_wizardData.CableWireFilePath = "";
            CableWizardData.ClearLibTables();
        }
        /// <summary>
        /// The list is copied, so later changes to the caller's list do not reach the welcome page.
        /// The cast relies on index 0 being the welcome model, as built in CreateWizardPages.
        /// </summary>
        public void SetTextBoxListToFirstPage(List<TextBlock> listBlock)
        {
            ((Step01CableLibWelcomeModel)this.WizardPages[0]).m_listBlock = new List<TextBlock>(listBlock);
        }
        #endregion

        #region showCurrentPage
        public void ShowCurrentPage()
        {
            // Unlike ShowFirstPage, this only switches to the first page and keeps the file path
            // and tables as they are.
            this.CurrentPage = this.WizardPages[0];
        }
        /// <summary>
        /// 点击Project Wizard菜单根据名称进入某一步 
        /// </summary>
        public void ShowPageByPageName(string strPageName)
        {
            // Navigates by display name from the wizard menu. Choosing the page that is already
            // current does nothing.
            string currentPageName = this.CurrentPage.DisplayName;
            if (currentPageName.Equals(strPageName))
            {    
                return;
            }

            if (CanMoveToNextPage)
            {
                // The loop reads m_WizardPages directly. That field is filled once WizardPages has
                // been read, which happens whenever this class assigns CurrentPage.
                for (int i = 0; i < m_WizardPages.Count; i++)
                {
                    if (m_WizardPages[i].DisplayName.Equals(strPageName))
                    {
                        if (CableWizardData.m_IsInvalidValInDataGridCell)
                        {
                            return;
                        }

                        int type = m_wizardData.selectType;
                        switch (type)
                        {
                            case 0:
                            case 2:
                                // For types 0 and 2, only the welcome and table pages (indices 0
                                // and 2) can be reached from the menu. OnBeforeShow is called
                                // here, but OnAfterShow is not.
                                if (i == 0 || i == 2)
                                {
                                    WizardPages[i].OnBeforeShow();
                                    this.CurrentPage = this.WizardPages[i];
                                }
                                break;

                            case 1:
                                // Type 1 allows these moves: welcome to setting, setting back to
                                // welcome, setting to table only once a file path is set, and
                                // table back to welcome or setting. No hooks are called in this
                                // branch, and any selectType outside 0 to 2 matches no case, so
                                // nothing happens.
                                if (currentPageName.Equals(WizardPages[0].DisplayName))//第一步
                                {
                                    if (i == 1)//第二步
                                    {
                                        this.CurrentPage = this.WizardPages[i];
                                    }
                                }
                                else if (currentPageName.Equals(m_WizardPages[1].DisplayName))//第二步
                                {
                                    if (i == 0)//第一步
                                    {
                                        this.CurrentPage = this.WizardPages[i];
                                    }
                                    else if (i == 2)//第三步
                                    {
                                        if (m_wizardData.CableWireFilePath != null && m_wizardData.CableWireFilePath != "")
                                        {
                                            this.CurrentPage = this.WizardPages[i];
                                        }
                                    }
                                }
                                else if (currentPageName.Equals(m_WizardPages[2].DisplayName))//第三步
                                {
                                    if (i == 0 || i == 1)
                                    {
                                        this.CurrentPage = this.WizardPages[i];
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }
        #endregion

        #region Create Wizard Pages
        void CreateWizardPages()
        {
            // The list order fixes the indices used throughout: 0 is welcome, 1 is setting and 2
            // is table. The two-page jumps and the name checks depend on exactly three pages in
            // this order. All pages share m_wizardData, so a choice made on one page is seen by
            // the others.
            List<CableWizardModelBasePage> pages = new List<CableWizardModelBasePage>();

            // Add all the pages in the order they are shown.
            Step01CableLibWelcomeModel stepPg1 = new Step01CableLibWelcomeModel(m_wizardData);
            pages.Add(stepPg1);

            Step02CableLibSettingModel stepPg2 = new Step02CableLibSettingModel(m_wizardData);
            pages.Add(stepPg2);
            Step03CableLibTableModel stepPg3 = new Step03CableLibTableModel(m_wizardData);
            pages.Add(stepPg3);

            m_WizardPages = new ReadOnlyCollection<CableWizardModelBasePage>(pages);
        }

        #endregion // Create Wizard Pages

        #endregion // Commands

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised only when the user answers Yes to the cancel prompt. The view is expected to
        /// close in response.
        /// </summary>
        public event EventHandler RequestClose;

        void OnRequestClose()
        {
            string strCancel = RTCSResource.LoadResource("CMM_Library_CancelAll");
            string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            MessageBoxResult result;
            // Yes raises RequestClose. No keeps the wizard open but returns to the first page,
            // unless a grid cell is invalid. Cancel changes nothing.
            result = MessageBox.Show(strCancel, strCaption, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
            if (result == MessageBoxResult.Cancel)
                return;
            else if (result == MessageBoxResult.No)
            {
                if (!CableWizardData.m_IsInvalidValInDataGridCell)
                {
                    this.CurrentPage = this.WizardPages[0];
                }
                return;
            }

            EventHandler handler = this.RequestClose;
            // With no subscriber, nothing closes even after Yes.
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

        #endregion // INotifyPropertyChanged Members
    }
}
