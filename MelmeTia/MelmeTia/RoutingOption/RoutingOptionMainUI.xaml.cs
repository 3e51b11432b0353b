/*
 * Hosts the routing options page in a WPF user control, with one tab for file locations and one
 * for other routing settings. It owns a single RoutingOptionData that it passes to both child
 * controls, each built only once, when first shown. The file-locations control is built by
 * ShowRoutingFileLocUI and the settings control by the tab handler for tag 1. OK asks the parent
 * window to save; on success it may prompt about the external-reference search option and then
 * raises RequestClose. After that it syncs the library manager unit and sets the piping and tubing
 * update flag. Closing is left to whoever handles RequestClose.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MelmeTia.Resources;
using MelmeTia.Utility;
using MelmeTia.AdminTool;

namespace MelmeTia.RoutingOption
{
    /// <summary>
    /// Interaction logic for RoutingOptionMainUI.xaml
    /// </summary>
    /// 
     
    public partial class RoutingOptionMainUI : UserControl
    {
        /// <summary>
        /// May be null. btnOk_Click then skips the save, leaves its success flag false and never
        /// raises RequestClose.
        /// </summary>
        private MainWindow parentWind;
        /// <summary>
        /// Created empty in the constructor and shared by reference with both child controls. It is
        /// not reset on Cancel.
        /// </summary>
        private RoutingOptionData m_RoutingOPData;

        public RoutingOptionMainUI(MainWindow pwin)
        {
            InitializeComponent();
            m_RoutingOPData = new RoutingOptionData();
           
            parentWind = pwin; 

            btnOk.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_OK"));
            btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Help"));
        }

        /// <summary>
        /// Raised on a successful OK, on Cancel, and when the initial file-location load fails.
        /// This control never closes itself.
        /// </summary>
        public event EventHandler RequestClose;
        void OnRequestClose()
        {
            if (RequestClose != null)
            {
                RequestClose(this, EventArgs.Empty);
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();

            bool bSaveSuccess = false;
            if (parentWind != null)
            {
                // The save goes through the parent window, and only its result decides whether the
                // prompt and close below run.
                bSaveSuccess = parentWind.SaveRoutingFileLocationsSettingsData();
            }
            if (bSaveSuccess)
            {
                string szMessage = "";
                SolidWorks.Interop.sldworks.SldWorks swApp = SWApiUtility.GetSWAppObject();
                // The external-reference prompt appears only when a SOLIDWORKS application object
                // is available and IsSWConnectedOrUES(false) returns false.
                if (swApp != null && !SWApiUtility.IsSWConnectedOrUES(false))
                {
                    if (!RoutingOptionUtility.get_SearchExternalRefeDocFileLocationState())
                    {
                        string szInfo = RTCSResource.LoadResource("CMM_TOOLS_OPTION_EXTERNALREF_REFDOC_OFF");
                        szMessage = RTCSResource.LoadResource("CMM_MessageBox_Caption");
 
                        // Yes turns the external-reference search location option on. No leaves it
                        // off, and the close still goes ahead.
                        if(MessageBox.Show(szInfo,szMessage, MessageBoxButton.YesNo,MessageBoxImage.Warning) == MessageBoxResult.Yes)
                        {
                            RoutingOptionUtility.set_SearchExternalRefeDocFileLocationState(true);
                        }
                    }
 
                }
               
                OnRequestClose();
            }

            // Runs even when the save failed, and after RequestClose handlers have already run. A
            // unit chosen in the dialog is therefore applied and written to the registry whatever
            // the save result.
            if ((int)LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit() != m_RoutingOPData.iCurSelUnit)
            {
                LibraryManagerUnit.GetLibraryManagerUnit().ResetCurrentUnit(m_RoutingOPData.iCurSelUnit);
                LibraryManagerUnit.GetLibraryManagerUnit().SaveCurrentUnitToReg();
            }
            // Set on every OK, whether or not the save succeeded.
            AdminToolUtility.SetPipingAndTubingUpdateFlag(true);
            SWApiUtility.SetNormalCursor();
        }
         
         
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            OnRequestClose();
		}    

        /// <summary>
        /// support online help
        /// </summary>
        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabRouteOption);
        }
        	
        /// <summary>
        /// SelectionChanged bubbles up from selectors nested inside the tabs, such as list or combo
        /// boxes. Events whose source type name is not exactly TabControl are marked handled and
        /// ignored, so they do not trigger tab logic.
        /// </summary>
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(!e.OriginalSource.GetType().FullName.Equals("System.Windows.Controls.TabControl"))
            {
                e.Handled = true;
                return;
            }

            TabControl curTabCtrl;
            TabItem curTabItem;
            int iTag;

            curTabCtrl = (TabControl)sender;
            if(curTabCtrl != null)
            {
                curTabItem = (TabItem)curTabCtrl.SelectedItem;
                if(curTabItem == null)
                {
                    return;
                }

                // A null Tag converts to 0 and takes no action, while a non-numeric Tag makes
                // Convert.ToInt32 throw. Tag 1 builds the settings view only the first time it is
                // needed.
                iTag = Convert.ToInt32(curTabItem.Tag);
                switch(iTag)
                {
                    case 0:
                        break;

                    case 1:
                        this.ShowRoutingSettingUI();
                        break;
                }
            }

            e.Handled = true;
        }
        
        /// <summary>
        /// The child control is created and given the shared data only once, but
        /// LoadInitFileLocation runs on every call. A false result from it requests closing the
        /// page.
        /// </summary>
        public void ShowRoutingFileLocUI()
        {
            SWApiUtility.SetWaitCursor();

            if (this.FileLocationsCtl.Content == null)
            {
                RoutingFileLocations rwind = new RoutingFileLocations(parentWind);
                rwind.SetRoutingOPData(this.m_RoutingOPData);
                this.FileLocationsCtl.Content = rwind;
            }

            if (!((RoutingFileLocations)this.FileLocationsCtl.Content).LoadInitFileLocation())
            {
                OnRequestClose();
            }

            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Leaves the caller's object untouched if the file-locations tab was never created.
        /// </summary>
        public void GetCurrentRoutingFileLocSettings(ref RoutingOptionData routingFileLocData)
        {
            if (this.FileLocationsCtl.Content != null)
            {
                ((RoutingFileLocations)this.FileLocationsCtl.Content).GetCurrentFileLocationSettingsData(ref routingFileLocData);
            }
        }

        /// <summary>
        /// Returns false when the file-locations control does not exist yet, meaning no change is
        /// reported.
        /// </summary>
        public bool IsFileLocationsAndUnitChanged(RoutingOptionData routingOptData)
        {
            bool bChanged = false;
            if (this.FileLocationsCtl.Content != null)
            {
                bChanged = ((RoutingFileLocations)this.FileLocationsCtl.Content).CheckCurrentFileLocationContents(routingOptData);
            }

            return bChanged;
        }
       
        /// <summary>
        /// Saves m_RoutingOPData, not the argument. Only after a successful save are its paths,
        /// title and unit copied onto the caller's object. The ref reference itself is never
        /// reassigned.
        /// </summary>
        public bool SaveRoutingFileLocSettings(ref RoutingOptionData routingFileLocData)
        {
            bool bRet = false;

            SWApiUtility.SetWaitCursor();

            if(RoutingOptionUtility.SaveRoutingOptionData(this.m_RoutingOPData))
            {
                string strInfo = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                string szMessage = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strInfo, szMessage, MessageBoxButton.OK, MessageBoxImage.Information);

                bRet = true;

                //Update pass out new added setting
                routingFileLocData.RTLibPath = this.m_RoutingOPData.RTLibPath;
                routingFileLocData.RTLibConnectedBookmarkTitle = this.m_RoutingOPData.RTLibConnectedBookmarkTitle;
                routingFileLocData.RTTempPath = this.m_RoutingOPData.RTTempPath;
                routingFileLocData.StandTubePath = this.m_RoutingOPData.StandTubePath;
                routingFileLocData.PipeCovePath = this.m_RoutingOPData.PipeCovePath;
                routingFileLocData.PipeTagPath = this.m_RoutingOPData.PipeTagPath;
                routingFileLocData.CableWirePath = this.m_RoutingOPData.CableWirePath;
                routingFileLocData.ComplibPath = this.m_RoutingOPData.ComplibPath;
                routingFileLocData.StandCablePath = this.m_RoutingOPData.StandCablePath;
                routingFileLocData.ElecCovePath = this.m_RoutingOPData.ElecCovePath;
                routingFileLocData.InterconnectslibPath = this.m_RoutingOPData.InterconnectslibPath;

                routingFileLocData.iCurSelUnit = m_RoutingOPData.iCurSelUnit;
            }

            // Like the OK path, this unit sync runs regardless of whether the save succeeded.
            if ((int)LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit() != m_RoutingOPData.iCurSelUnit)
            {
                LibraryManagerUnit.GetLibraryManagerUnit().ResetCurrentUnit(m_RoutingOPData.iCurSelUnit);
                LibraryManagerUnit.GetLibraryManagerUnit().SaveCurrentUnitToReg();
            }

            SWApiUtility.SetNormalCursor();

            return bRet;
        }

        /// <summary>
        /// Built once and then reused. SetRoutingOPData is called before InitData, so the control
        /// already holds the shared data object when InitData runs.
        /// </summary>
        private void ShowRoutingSettingUI()
        {
            if (this.RoutingSettingsCtl.Content == null)
            {
                RoutingOptionSettings rsWind = new RoutingOptionSettings();
                rsWind.SetRoutingOPData(this.m_RoutingOPData);
                rsWind.InitData();
                this.RoutingSettingsCtl.Content = rsWind;
            }
        }

        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            
        }
    }
}
