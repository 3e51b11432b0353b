/*
 * Hosts the route spec editor as a tab page with Save, OK, Cancel and Help buttons. Selecting the
 * tab whose Tag is 0 creates a RoutingSpecMainUI once and places it in FileLocationsCtl; the
 * buttons then delegate to it, and OK or Cancel raise RequestClose when it returns true. The inner
 * editor disables or enables the toolbar through its events and asks for the piping library
 * wizard, which is forwarded as RequestShowPipingDB. On load the control checks the database and
 * registers Alt shortcuts, which the host window drives through MainWindowPreviewKeyDown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System.Collections.Generic;

namespace MelmeTia.RouteSpec
{
    /// <summary>
    /// Interaction logic for RouteSpecBaseUI.xaml
    /// </summary>
    public partial class RouteSpecBaseUI : UserControl
    {
        /// <summary>
        /// Window passed on to the inner editor when it is created.
        /// </summary>
        private MainWindow parentWind = null;
        /// <summary>
        /// Inner editor; stays null until ShowRoutePropertiesUI runs, and every button handler
        /// dereferences it.
        /// </summary>
        private RoutingSpecMainUI m_mainUI = null;
        private string m_CurrentSelection = string.Empty;
        /// <summary>
        /// Set by SetRouteSpecInputData and consumed by the next Loaded, which then skips the
        /// database check once.
        /// </summary>
        private bool m_BrowseInProgress = false;

        public delegate void OnRequestShowPipingDB(object sender, RoutePropertyEventArgs args);
        /// <summary>
        /// Alt shortcuts for the four buttons; rebuilt on each load.
        /// </summary>
        private List<ShortCutKeyTool> m_arrShortCutKey = new List<ShortCutKeyTool>();

        public RouteSpecBaseUI(MainWindow pwin)
        {
            InitializeComponent();

            this.parentWind = pwin;

            btnSave.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Save"));
            btnOk.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_OK"));
            btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            m_mainUI = null;
            m_CurrentSelection = string.Empty;
        }
        public event EventHandler RequestClose;
        public event OnRequestShowPipingDB RequestShowPipingDB;

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // Shortcut lambdas call this handler directly, so this check keeps Alt+key from acting
            // while the button is disabled by OnHideToolBarButtons.
            if (false == btnSave.IsEnabled)
            {
                return;
            }
            m_mainUI.OnSave();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            if (false == btnOk.IsEnabled)
            {
                return;
            }
            // The window closes only when the editor accepts OK; a false result keeps the control
            // open.
            if (m_mainUI.OnOk())
            {
                if (this.RequestClose != null)
                {
                    this.RequestClose(this, EventArgs.Empty);
                }
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if (false == btnCancel.IsEnabled)
            {
                return;
            }
            // Same close rule as OK: RequestClose fires only if the editor's OnCancel returns
            // true.
            if (m_mainUI.OnCancel())
            {
                if (this.RequestClose != null)
                {
                    this.RequestClose(this, EventArgs.Empty);
                }
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            if (false == btnHelp.IsEnabled)
            {
                return;
            }
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabRouteOption);
        }

        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged bubbles up from nested selectors such as a ComboBox inside the tab;
            // comparing the exact type name drops those, e.g. a ComboBox change has full name
            // System.Windows.Controls.ComboBox and is marked handled and ignored.
            if (false == e.OriginalSource.GetType().FullName.Equals("System.Windows.Controls.TabControl"))
            {
                e.Handled = true;
                return;
            }

            TabControl ctl = (TabControl)sender;
            if (ctl != null)
            {
                TabItem tabItem = (TabItem)ctl.SelectedItem;
                if (tabItem == null)
                {
                    return;
                }

                // Convert.ToInt32 turns a null Tag into 0, so a tab with no Tag also opens the
                // route properties page.
                if (Convert.ToInt32(tabItem.Tag) == 0)
                {
                    ShowRoutePropertiesUI();
                }
            }
            e.Handled = true;
        }

        public void ShowRoutePropertiesUI()
        {
            SWApiUtility.SetWaitCursor();
            // The editor is created only while the host is empty; later calls just toggle the wait
            // cursor, keeping the existing editor and its event subscriptions.
            if (this.FileLocationsCtl.Content == null)
            {
                m_mainUI = new RoutingSpecMainUI(this.parentWind);
                m_mainUI.RequestHideToolBarButtons += new EventHandler(this.OnHideToolBarButtons);
                m_mainUI.RequestShowToolBarButtons += new EventHandler(this.OnShowToolBarButtons);
                m_mainUI.RequestShowPipingLibWizard += new RoutingSpecMainUI.OnRequestShowPipingLibWizard(OnRequestShowPipingLibWizard);
                this.FileLocationsCtl.Content = m_mainUI;
            }
            SWApiUtility.SetNormalCursor();
        }

        private void OnHideToolBarButtons(object sender, EventArgs e)
        {
            // OK is left enabled here; only Cancel, Save and Help are switched.
            btnCancel.IsEnabled = false;
            btnSave.IsEnabled = false;
            btnHelp.IsEnabled = false;
        }

        private void OnShowToolBarButtons(object sender, EventArgs e)
        {
            btnCancel.IsEnabled = true;
            btnSave.IsEnabled = true;
            btnHelp.IsEnabled = true;
        }

        private void OnRequestShowPipingLibWizard(object sender, RoutePropertyEventArgs e)
        {
            if (this.RequestShowPipingDB != null)
            {
                this.RequestShowPipingDB(this, e);
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Requires the editor to exist already, since m_mainUI is used without a null check; the
        /// flag makes the following Loaded treat the database as valid.
        /// </summary>
        public void SetRouteSpecInputData(ManageLibraryDB.RouteSpecEventArgs inData)
        {
            m_BrowseInProgress = true;
            m_mainUI.SetRouteSpecInputData(inData);
        }

        private void UserControl_loaded(object sender, RoutedEventArgs e)
        {
            if (m_mainUI != null)
            {
                bool bValidDB = false;
                // After a browse the database check is skipped and the flag is cleared, so only
                // the next load is affected.
                if (m_BrowseInProgress)
                {
                    bValidDB = true;
                    m_BrowseInProgress = false;
                }
                else
                {
                    bValidDB = m_mainUI.CheckIfDBExists();
                }

                if (!bValidDB)
                {
                    string strMessage = string.Format(RTCSResource.LoadResource("CMM_ROUTING_DB_INVALID"), FileApiUtility.GetRoutingLibraryPath());
                    string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(strMessage, caption, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                // Clearing first stops repeated Loaded events from stacking duplicate shortcuts.
                m_arrShortCutKey.Clear();
                m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Save"), () => {
                    this.btnSave_Click(null, null);
                }));

                m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_OK"), () => {
                    this.btnOk_Click(null, null);
                }));

                m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Cancel"), () => {
                    this.btnCancel_Click(null, null);
                }));

                m_arrShortCutKey.Add(new ShortCutKeyTool(RTCSResource.LoadResource("CMM_String_Help"), () => {
                    this.btnHelp_Click(null, null);
                }));
                // Replaces the constructor's button content with TextBlocks, with no underline
                // until Alt is held.
                InitControlName(false);
            }
        }

        public int MainWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                bool isHotKeyNormal = false;

                for (int nIx = 0; nIx < m_arrShortCutKey.Count; nIx++)
                {
                    // Requires the modifier state to be exactly Alt, so Ctrl+Alt or Shift+Alt with
                    // a shortcut key does nothing; the first matching shortcut runs and the loop
                    // stops.
                    if (e.KeyboardDevice.IsKeyDown(m_arrShortCutKey[nIx].CurKey) &&
                        Keyboard.Modifiers == ModifierKeys.Alt)
                    {
                        InitControlName(false);
                        m_arrShortCutKey[nIx].Excute();
                        isHotKeyNormal = true;
                        break;
                    }
                }

                // Alt held with no matching key underlines the access letters on the buttons as a
                // hint.
                if (!isHotKeyNormal && Keyboard.Modifiers == ModifierKeys.Alt)
                {
                    InitControlName(true);
                }
            }
            catch { }
            // Any exception from a shortcut is swallowed, and the result is always 0; e.Handled is
            // never set here.
            return 0;
        }
        private void InitControlName(bool bUnderLine)
        {
            // Rebuilds each button's text from its resource key, with bUnderLine choosing whether
            // the access letter is underlined; wrapping lets long labels fit the button.
            System.Windows.Controls.TextBlock btnSaveTextBlock = SWApiUtility.GetTextBlockString("CMM_String_Save", bUnderLine);
            btnSaveTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            btnSave.Content = btnSaveTextBlock;

            System.Windows.Controls.TextBlock btnOkTextBlock = SWApiUtility.GetTextBlockString("CMM_String_OK", bUnderLine);
            btnOkTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            btnOk.Content = btnOkTextBlock;

            System.Windows.Controls.TextBlock btnCancelTextBlock = SWApiUtility.GetTextBlockString("CMM_String_Cancel", bUnderLine);
            btnCancelTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            btnCancel.Content = btnCancelTextBlock;

            System.Windows.Controls.TextBlock btnHelpTextBlock = SWApiUtility.GetTextBlockString("CMM_String_Help", bUnderLine);
            btnHelpTextBlock.TextWrapping = System.Windows.TextWrapping.Wrap;
            btnHelp.Content = btnHelpTextBlock;
        }

    }
    /// <summary>
    /// Carries the current selection to the wizard request; the filter and schedule start empty and
    /// are public fields that receivers can fill in.
    /// </summary>
    public class RoutePropertyEventArgs : EventArgs
    {
        public RoutePropertyEventArgs(string currentSelction)
        {
            this.m_CurrentSelection = currentSelction;
            this.m_FilterString = string.Empty;
            this.m_Schedule = string.Empty;
        }
        public string m_CurrentSelection;
        public string m_FilterString;
        public string m_Schedule;
    }
}
