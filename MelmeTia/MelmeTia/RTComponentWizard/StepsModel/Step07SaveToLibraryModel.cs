/*
 * View model for the wizard page that saves a component to the library. Its setters copy name,
 * folder, description and library file into the shared ComponentWizard. When the page first
 * becomes current, the handler fills these values from the wizard, from the open model or from
 * library path defaults, then raises change notifications for the view. OnBeforShowPage decides
 * whether the page may open. LaunchEndViewDialog can start an end-connector illustration and store
 * the route page. The later CommandCloseNotify then restores the window, returns to the first page
 * and shows the save success dialog.
 */
using MelmeTia.RTComponentWizard.Steps;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.SWRoutingLib;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Forms;
using Panel = System.Windows.Controls.Panel;
using System.Windows;
using MessageBox = System.Windows.MessageBox;

namespace MelmeTia.RTComponentWizard.StepsModel
{
    /// <summary>
    /// Page model that keeps a local copy of each save option and writes most of them through to
    /// ComponentWizard.
    /// </summary>
    public class Step07SaveToLibraryModel : WizardPageStepModelBase
    {
        private string m_ComponentName;
        private string m_LibFolderLocation;
        private string m_Description;
        private List<string> m_ConfigList;
        private string m_LibraryFile;
        /// <summary>
        /// Read by LaunchEndViewDialog; it is forced to false on page entry when HideSpecControl is
        /// set.
        /// </summary>
        private bool m_bCreateIllustration;
        /// <summary>
        /// Both hide flags are set only through their public setters.
        /// </summary>
        private bool m_bHideSomeControl;
        private bool m_bHideSpecControl;
        /// <summary>
        /// True until the entry handler has filled the page; set back to true whenever a property
        /// change arrives while the page is not current.
        /// </summary>
        private bool bInitial = true;
        private bool isCommandInvokedFromRLM;
        /// <summary>
        /// Set only together with m_routePage in LaunchEndViewDialog, so m_routePage is non-null
        /// whenever CommandCloseNotify sees this flag.
        /// </summary>
        private bool m_bNeedSave;
        private ComponentWizardStepModel m_routePage;

        #region Constructor
        public Step07SaveToLibraryModel(ComponentWizard componentWizard)
            : base(componentWizard)
        {
            Initial();
        }

        /// <summary>
        /// Subscribes to this model's own PropertyChanged, so the page fills itself when the base
        /// class reports that it became current.
        /// </summary>
        void Initial()
        {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
            m_ConfigList = new List<string>();
            m_bCreateIllustration = false;
        }
        #endregion
        /// <summary>
        /// Same display path as the mate reference page, for example "A&gt;B&gt;C" when
        /// SubComponentType is set.
        /// </summary>
        public string ShowRouteType
        {
            get
            {
                string temp;
                temp = temp = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType;
                if (this.ComponentWizard.SubComponentType != null)
                {
                    temp = this.ComponentWizard.DisplayRouteType + ">" + this.ComponentWizard.DisplayCompType + ">" + this.ComponentWizard.DisplaySubCompType;
                }
                return temp;
            }
        }
        #region Public properties
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("RTCW_SaveOptions_DisplayName");
            }
        }

        public string ComponentName
        {
            get
            {
                return m_ComponentName;
            }
            // Writes through to the wizard but raises no change notification.
            set
            {
                m_ComponentName = value;
                this.ComponentWizard.ComponentName = m_ComponentName;
            }
        }

        public string LibFolderLocation
        {
            get
            {
                return m_LibFolderLocation;
            }
            set
            {
                m_LibFolderLocation = value;
                this.ComponentWizard.LibFolderLocation = value;
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
                this.ComponentWizard.Description = value;
            }
        }

        public List<string> ConfigList
        {
            get
            {
                return m_ConfigList;
            }
            // Unlike the other setters, this one does not update ComponentWizard.
            set
            {
                m_ConfigList = value;
            }
        }

        public string LibraryFile
        {
            get
            {
                return m_LibraryFile;
            }
            set
            {
                m_LibraryFile = value;
                this.ComponentWizard.LibraryFile = value;
            }
        }

        public bool CreateIllustration
        {
            get
            {
                return m_bCreateIllustration;
            }
            set
            {
                m_bCreateIllustration = value;
            }
        }

        public ICommand SelectLibFolder
        {
            // Returns a new command on each read.
            get
            {
                return new CommonCommand(() =>
                {
                    SelectLibraryFolder();
                });
            }
        }

        public bool HideSomeControl
        {
            get
            {
                return m_bHideSomeControl;
            }
            set
            {
                m_bHideSomeControl = value;
            }
        }

        public bool HideSpecControl
        {
            get
            {
                return m_bHideSpecControl;
            }
            set
            {
                m_bHideSpecControl = value;
            }
        }

        /// <summary>
        /// IsLibraryPart property used to enable or disable Create illustrations
        /// checkbox. 
        /// </summary>
        public bool IsLibraryPart
        {
            // True only for a model with a non-empty full path that lies under the routing library
            // path.
            get
            {
                string filePath;
                SWApiUtility.GetModelFullPathName(out filePath);
                if (string.IsNullOrEmpty(filePath))
                    return false;
                else
                    return CheckLibraryFolderLocation(filePath);
            }
        }

        public bool EnableCheckbox
        {
            // Enabled only for library parts whose route type is exactly "Tubing" or "Piping",
            // compared with case.
            get
            {
                string RouteType = this.ComponentWizard.RouteType;
                if (IsLibraryPart)
                {
                    // Create illustration should be checked each time when saved as a library part
                    if (RouteType == "Tubing" || RouteType == "Piping")
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        public bool EnableComboBox
        {
            // True when at least one configuration name was loaded on page entry.
            get
            {
                if (this.m_ConfigList.Count != 0)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// The browser starts at the current folder and does not offer a new folder button. On OK
        /// the path is stored, announced and written to the wizard; exceptions are swallowed and
        /// leave the values unchanged.
        /// </summary>
        private void SelectLibraryFolder()
        {
            try
            {
                System.Windows.Forms.FolderBrowserDialog openFolder = new System.Windows.Forms.FolderBrowserDialog();
                openFolder.SelectedPath = m_LibFolderLocation;
                openFolder.ShowNewFolderButton = false;
                if (openFolder.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    m_LibFolderLocation = openFolder.SelectedPath;
                    this.OnPropertyChanged("LibFolderLocation");
                    this.ComponentWizard.LibFolderLocation = m_LibFolderLocation;
                }
            }
            catch
            {
            }
        }

        // if setupbrowse is set to false; and if user selects none for subtype
        /// <summary>
        /// SetNewPartFolderLocation
        /// Bug-590062 - Network Tubing/Piping "Save to Library" tab "Folder Location" is not valid.
        /// </summary>
        public void SetNewPartFolderLocation(String partLocation)
        {
            // Changes only the wizard value; m_LibFolderLocation and the view stay unchanged until
            // the next page entry.
            this.ComponentWizard.LibFolderLocation = partLocation;
        }
        public ICommand SelectLibFile
        {
            get
            {
                return new CommonCommand(() =>
            {
                SelectLibraryFile();
            }
                );
            }
        }
        /// <summary>
        /// The initial name is the text after the last backslash: "lib\\a.xml" gives lastpos 3 and
        /// "a.xml". A path with no backslash gives -1, so the whole string is used. A null
        /// m_LibraryFile leaves the name "".
        /// </summary>
        private void SelectLibraryFile()
        {
            string strFileName;
            string strOpenFileFilter = RTCSResource.LoadResource("CMM_ElectricalCmpLib_XmlFilter");
            string strOpenTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            string strInitialFileName = "";
            if (m_LibraryFile != null)
            {
                int lastpos = m_LibraryFile.LastIndexOf("\\");
                strInitialFileName = m_LibraryFile.Substring(lastpos + 1);
            }
            if (FileApiUtility.OpenFileDialog(strInitialFileName, m_LibraryFile, strOpenFileFilter, strOpenTitle, false, out strFileName) == CMDResult.OK)
            {
                m_LibraryFile = strFileName;
                this.OnPropertyChanged("LibraryFile");
                this.ComponentWizard.LibraryFile = m_LibraryFile;
            }
        }

        /// <summary>
        /// Case-insensitive substring test: "D:\\Lib\\Parts\\x" contains "d:\\lib", so the result
        /// is true. Both arguments must be non-null.
        /// </summary>
        public bool CheckLibraryFolderLocation(string currentLocation)
        {
            string sFolderPath = FileApiUtility.GetRoutingLibraryPath();
            if (currentLocation.ToLower().Contains(sFolderPath.ToLower()))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Keeps a folder already chosen in the wizard. Otherwise it takes the default for the
        /// route type and writes it back, so later entries reuse it.
        /// </summary>
        private void InitRoutingLibraryPath()
        {
            // else the Save tab case
            if (this.ComponentWizard.LibFolderLocation != null)
            {
                m_LibFolderLocation = this.ComponentWizard.LibFolderLocation;
            }
            else
            {
                string libPath = FileApiUtility.GetRoutingLibraryPathForRouteType(this.ComponentWizard.RouteType);
                m_LibFolderLocation = libPath;
                this.ComponentWizard.LibFolderLocation = m_LibFolderLocation;
            }
        }

        /// <summary>
        /// With spec controls hidden, the wizard gets null and the local field gets "". Otherwise a
        /// multi-entry setting keeps only its first item: "a.xml;b.xml" gives "a.xml".
        /// </summary>
        private void InitCompLibFilePath()
        {
            if (m_bHideSpecControl)
            {
                // toolbox or imagelib
                this.ComponentWizard.LibraryFile = null;
                m_LibraryFile = "";
                return;
            }

            string temp = FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingCompLibPathKeyName);
            if (temp.Contains(";"))
            {
                string[] sArr = temp.Split(';');
                if (sArr.Length > 0)
                {
                    temp = sArr[0];
                }
            }

            m_LibraryFile = temp;
            this.ComponentWizard.LibraryFile = m_LibraryFile;
        }


        #endregion

        /// <summary>
        /// Fills the page on the first property change after it becomes current. The name comes
        /// from the wizard, or from the model file name, which is then stored back. Description is
        /// set through its property, so ComponentType also reaches the wizard. bInitial is cleared
        /// before the notifications, because each one re-enters this handler.
        /// </summary>
        public void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsCurrentPage)
            {
                if (bInitial)
                {
                    SWApiUtility.SetWaitCursor();
                    if (this.ComponentWizard.ComponentName != null)
                    {
                        m_ComponentName = this.ComponentWizard.ComponentName;
                    }
                    else
                    {
                        string filename;
                        SWApiUtility.GetModelFileName(out filename);
                        m_ComponentName = filename;
                        this.ComponentWizard.ComponentName = m_ComponentName;
                    }

                    string compType = this.ComponentWizard.ComponentType;
                    if(m_Description != compType)
                    {
                        Description = compType;
                    }


                    List<string> configList = new List<string>();
                    SWApiUtility.GetConfigrationsName(ref configList);
                    m_ConfigList = configList;

                    InitRoutingLibraryPath();
                    InitCompLibFilePath();
                    if (m_bHideSpecControl)
                        m_bCreateIllustration = false;

                    bInitial = false;

                    this.OnPropertyChanged("LibraryFile");
                    this.OnPropertyChanged("LibFolderLocation");
                    this.OnPropertyChanged("ComponentName");
                    this.OnPropertyChanged("Description");
                    this.OnPropertyChanged("ConfigList");
                    this.OnPropertyChanged("ShowRouteType");
                    SWApiUtility.SetNormalCursor();
                }
            }
            else
            {
                bInitial = true;
            }
        }

        /// <summary>
        /// Same gate as the mate reference page, in the same order, without refreshing the license
        /// flag.
        /// </summary>
        public override int OnBeforShowPage()
        {
            // check symbol component type
            if (this.ComponentWizard.ComponentType == null || (this.ComponentWizard.IsCompTypeChecked != true))
            {
                MessageBox.Show(RTCSResource.LoadResource("RTCW_SelCompType_Error"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                return 1;
            }

            int nSldWorksOpen = SWApiUtility.IsSldWorksOpen();
            if (nSldWorksOpen == -1)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNMULTIPLESOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }
            else if (nSldWorksOpen == 0)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSwWindowVisible())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_RUNSOLID_ERROR"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            if (!SWApiUtility.IsSldWorksBuildValid())
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                return 1;
            }

            // Check the component type
            String strAssConnector = RTCSResource.CMM_String_AssemblyConnector;
            String strAssFitting = RTCSResource.CMM_String_AssemblyFitting;
            String strMisc = RTCSResource.LoadResource("CMM_String_Miscellaneous");
            String strClip = RTCSResource.LoadResource("CMM_String_Clip");
            if (string.Compare(this.ComponentWizard.DisplayCompType, strAssFitting) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayCompType, strAssConnector) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayCompType, strClip) != 0 &&
                    string.Compare(this.ComponentWizard.DisplaySubCompType, strClip) != 0 &&
                    string.Compare(this.ComponentWizard.DisplayRouteType, strMisc) != 0 &&
                    !SWApiUtility.IsPartOpen())
            {
                return 1;
            }
            if (!SldWorksEventHandling.isRtAddinLoaded)
            {
                if (!(SWApiUtility.IsElectricalAddinLoaded() && this.ComponentWizard.RouteType.Equals("ElectricalRouting", StringComparison.InvariantCultureIgnoreCase)))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_ROUTINGADDIN_NOLOADED"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Information);
                    return 1;
                }
            }

            return 0;
        }

        /// <summary>
        /// Ignores its arguments. After a LaunchEndViewDialog that returned -1, it returns to the
        /// first page and shows the success dialog topmost and modal. Replace removes every ".", so
        /// "Saved." becomes "Saved".
        /// </summary>
        public override int CommandCloseNotify(int Command, int reason)
        {
            if (isCommandInvokedFromRLM)
            {
                OnRequestShowMainWnd();
                isCommandInvokedFromRLM = false;
            }

            if (m_bNeedSave)
            {
                m_bNeedSave = false;
                m_routePage.ShowFirstPage();
                string strfinished = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                strfinished = strfinished.Replace(".", string.Empty);
                string subMessage = RTCSResource.LoadResource("CMM_SaveSuccessful_Msg_Subtext");
                SaveSuccessful savedialog = new SaveSuccessful(strfinished, subMessage);
                savedialog.TopMost = true;
                savedialog.ShowDialog();
            }

            return 0;
        }
        public event EventHandler RequestSmallMainWnd;
        public event EventHandler RequestShowMainWnd;

        /// <summary>
        /// Raises the shrink request, then marks the command as started here so that its close
        /// restores the main window.
        /// </summary>
        public void OnRequestSmallMainWnd()
        {
            EventHandler handler = RequestSmallMainWnd;
            if (handler != null)
                handler(this, new EventArgs());
            isCommandInvokedFromRLM = true;
        }

        /// <summary>
        /// Called even when no handler is attached.
        /// </summary>
        public void OnRequestShowMainWnd()
        {
            EventHandler handler = RequestShowMainWnd;
            if (handler != null)
                handler(this, new EventArgs());

            // network routing RLM has nothing while other routing is ok
            RLMMainWindowMinMax.RestoreRLMWindow();
        }

        /// <summary>
        /// This page never blocks the wizard's validation.
        /// </summary>
        internal override bool IsValid()
        {
            return true;
        }

        /// <summary>
        /// Returns -1 after it starts the illustration, stores routePage, shrinks the main window
        /// and marks a pending save. It returns 0 when CreateIllustration is false or no routing
        /// component manager is returned; in that case nothing is deferred to CommandCloseNotify.
        /// </summary>
        public override int LaunchEndViewDialog(ComponentWizardStepModel routePage)
        {
            if (m_bCreateIllustration)
            {
                RoutingComponentManager compMgr = SWApiUtility.GetRoutingCompManager(null);
                if (compMgr != null)
                {
                    compMgr.CreateEndConnectorIllustration();
                    m_routePage = routePage;
                    OnRequestSmallMainWnd();
                    m_bNeedSave = true;
                    return -1;
                }
            }

            return 0;
        }
    }
}
