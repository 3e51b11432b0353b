/*
 * Two WPF views live here: a modal window listing text messages with a copy-to-clipboard command,
 * and a welcome panel whose clickable images and texts ask a host to open a given tab.
 * ImportStatusWin.ShowMe builds the window, fills its list box and blocks until the window closes.
 * Copying from the button goes through the same routed Copy command as any Copy gesture on the
 * list box, so both share one handler and one enable rule. RTLibMgrWelcome raises no navigation
 * itself: each image click raises ShowTabContentHandler with an int tab code, and the Close button
 * raises RequestExit. Which entries show depends on the SolidWorks connection, the application
 * type and whether routing is on.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

using MelmeTia.Resources;
using MelmeTia.Utility;
using swconst = SolidWorks.Interop.swconst;

namespace MelmeTia.LibManagerUtilityPage
{
    /// <summary>
    /// Interaction logic for ImportStatusWin.xaml
    /// </summary>
    public partial class ImportStatusWin : Window
    {
        public ImportStatusWin()
        {
            InitializeComponent();
            // Captions are looked up by resource key at construction, so they follow whatever text
            // the resources supply.
            this.Title = RTCSResource.LoadResource("CMM_ImprotStatusWinTitle");
            btnCopy.Content = RTCSResource.LoadResource("CMM_String_Copy");
            btnClose.Content = RTCSResource.LoadResource("CMM_String_Close");

            // The binding sits on the list box, so the command is handled when it is routed from
            // the list box, and CopyCmdCanExecute decides whether it is enabled.
            CommandBinding cbCopy = new CommandBinding(ApplicationCommands.Copy, this.CopyCmdExecuted, this.CopyCmdCanExecute);
            lstbox.CommandBindings.Add(cbCopy);
            
        }

        /// <summary>
        /// The caller's list becomes the ItemsSource as is. List&lt;string&gt; raises no change
        /// notifications, so items added afterwards do not appear on their own. Always returns 0.
        /// </summary>
        public int InitializeListBox(List<string> arrMsg)
        {
            lstbox.ItemsSource = arrMsg;
            return 0;
        }

        /// <summary>
        /// Shows the messages in a modal window; true only when the window closes with DialogResult true.
        /// </summary>
        public static bool ShowMe(List<string> arrMsg)
        {
            ImportStatusWin statusWin = new ImportStatusWin();
            // The list must be filled before ShowDialog, because ShowDialog blocks until the
            // window closes.
            statusWin.InitializeListBox(arrMsg);
            // ShowDialog returns bool?, and comparing with true turns both null and false into
            // false. Closing through btnClose sets no DialogResult, so that path returns false.
            return statusWin.ShowDialog() == true;
        }

        private void CopyCmdExecuted(object target, ExecutedRoutedEventArgs e)
        {
            // The target is the list box that holds the binding.
            ListBox lstbox = target as ListBox;
            string strCopy=string.Empty;
            // Each item is followed by CRLF, so items "A" and "B" give "A\r\nB\r\n", including a
            // trailing line break.
            foreach(string strItem in lstbox.Items)
            {
                strCopy += strItem;
                strCopy += "\r\n";
            }
            // Replaces whatever text the clipboard held before.
            Clipboard.SetText(strCopy);
        }

        private void CopyCmdCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Copy is enabled only when the list has at least one item.
            if ((sender as ListBox).Items.Count > 0)
            {
                e.CanExecute = true;
            }
            else
            {
                e.CanExecute = false;
            }
        }

        private void btnPrint_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnCopy_Click(object sender, RoutedEventArgs e)
        {
            // Passing lstbox as the target starts the routed command at the list box, whatever has
            // focus. The button therefore gets the same handler and the same item-count rule.
            ApplicationCommands.Copy.Execute(null, lstbox);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // DialogResult stays unset here, so ShowMe reports false.
            this.Close();
        }

    }

    /// <summary>
    /// Interaction logic for RTLibMgrWelcome.xaml
    /// </summary>
    public partial class RTLibMgrWelcome : UserControl
    {
        /// <summary>
        /// Subscribers receive the tab code and decide what to show. The event is raised only when
        /// something has subscribed.
        /// </summary>
        public event EventHandler<EventArgsTab> ShowTabContentHandler = null;
        /// <summary>
        /// Carries the requested tab as an int cast from e_LibraryManagerType. The value is fixed
        /// at construction and read-only afterwards.
        /// </summary>
        public class EventArgsTab : EventArgs  
        {
            private int m_iTabType;
            public EventArgsTab(int iType)
            { 
                m_iTabType = iType;
            }
            public int iTabType
            {
                get
                {
                    return m_iTabType;
                }
            }
        }

        /// <summary>
        /// Raised by the Close button. The control does not close or hide itself.
        /// </summary>
        public event EventHandler RequestExit = null;

        public RTLibMgrWelcome()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named elements it sets exist only after
            // that call.
            InitTabItemText();
        }

        void InitTabItemText()
        {
            HelpBtn.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
            txt_AdminTool.Text = RTCSResource.MainWnd_Tab_AdminTool;
            txt_CableWireWizard.Text = RTCSResource.MainWnd_Tab_CableWireWizard;
            txt_CompLibWizard.Text = RTCSResource.MainWnd_Tab_CompLibWizard;
            txt_CompWizard.Text = RTCSResource.MainWnd_Tab_CompWizard;
            txt_RouteOption.Text = RTCSResource.MainWnd_Tab_RouteOption;
            txt_TagManager.Text = RTCSResource.MainWnd_Tab_TagManager;
            txt_CovLibWizard.Text = RTCSResource.MainWnd_TAB_COVLIBWIZARD;
            this.txt_PipingLibWizard.Text = RTCSResource.MainWnd_TAB_PipingLibWizard;
            this.txt_SpecDrivenRouting.Text = RTCSResource.LoadResource("MainWnd_TAB_SpecDrivenRouting");
            // Tag manager entries are hidden when the Route Designer application type is reported.
            // Hidden, unlike Collapsed, keeps their layout space.
            if (SWApiUtility.IsSWConnectedOrUES(false) && SWApiUtility.GetSWApplicationType() == swconst.swApplicationType_e.swApplicationRouteDesigner)
            {
                im_Tag.Visibility = System.Windows.Visibility.Hidden;
                txt_TagManager.Visibility = System.Windows.Visibility.Hidden;
                txt_Description_TagManager.Visibility = System.Windows.Visibility.Hidden;
            }
            // With routing off, the admin tool, tag manager and route property entries are hidden.
            // Tag manager is then hidden whatever the first check found.
            if (!SWApiUtility.IsRoutingOn())
            {
                im_AdminTool.Visibility = System.Windows.Visibility.Hidden;
                txt_AdminTool.Visibility = System.Windows.Visibility.Hidden;
                txt_Description_AdminTool.Visibility = System.Windows.Visibility.Hidden;
                im_Tag.Visibility = System.Windows.Visibility.Hidden;
                txt_TagManager.Visibility = System.Windows.Visibility.Hidden;
                txt_Description_TagManager.Visibility = System.Windows.Visibility.Hidden;
                im_RouteProperty.Visibility = System.Windows.Visibility.Hidden;
                textBlockRouteProperty.Visibility = System.Windows.Visibility.Hidden;
                // SetCurrentValue moves the route option image and texts to grid row 0 without
                // replacing the value source of Grid.Row set in markup.
                im_RTOption.SetCurrentValue(Grid.RowProperty, 0);
                txt_RouteOption.SetCurrentValue(Grid.RowProperty, 0);
                txt_Description_RouteOption.SetCurrentValue(Grid.RowProperty, 0);
            }
           

            this.CloseBtn.Content = RTCSResource.LoadResource("CMM_String_Close");
        }

        private void CloseBtn_Click(object sender, RoutedEventArgs e)
        {
            OnRequestExit();
        }

        private void HelpBtn_Click(object sender, RoutedEventArgs e)
        {
            // Opens help for the welcome page. HelpBtn_KeyDown opens the same topic on F1.
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabWelcomePage);
        }

        private void im_Piping_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each image handler maps to one e_LibraryManagerType value cast to int and passes it
            // to OnShowTabContent.
            OnShowTabContent((int)e_LibraryManagerType.e_tabPipingLibWizard);
        }

        private void im_Tag_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabTagMgr);      
        }

        private void im_RTOption_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabRouteOption);      
        }

        private void im_AdminTool_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabAdminTool);      
        }

        private void im_RTCompWizard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabCompWizard);      
        }

        private void im_CableLibWizard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabCableLibWizard);      
        }

        private void im_CompLibWizard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabCompLibWizard);      
        }

        private void im_CoverWizard_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabCovLibWizard);      
        }

        private void im_SpecDriRT_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabSpecDrivRouting);      
        }


        private int OnShowTabContent(int iType)
        {

            // Copying the delegate to a local first means an unsubscribe between the null check
            // and the call cannot leave it null. Always returns 0.
            EventHandler<EventArgsTab> handler = this.ShowTabContentHandler;
            if (handler != null)
            {
                handler(this,new EventArgsTab(iType));
            }
            return 0;
        }

        private void OnRequestExit()
        {
            // Same local-copy pattern, raised with EventArgs.Empty because there is no payload.
            EventHandler handler = this.RequestExit;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void HelpBtn_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 counts only while the Help button has keyboard focus, because the key event is
            // handled on that button.
            if (e.Key == Key.F1)
            {
                LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabWelcomePage);
            }
        }

        private void im_RouteProperty_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            OnShowTabContent((int)e_LibraryManagerType.e_tabRouteProperty);      
        }
    }
}
