/*
 * Shows the component files of a routing design library, checked against the Components table of
 * the library database, and loads them into that database on a BackgroundWorker. Window_Loaded
 * fills the list box, either from paths the caller supplied or by sorting library files into new,
 * update and remove groups, and then enables the import or the synchronize action depending on
 * whether the database is already imported. StartImport and StartSynch check the host application,
 * disable its window and pass a RunWorkerCommand to the worker. DoWork picks NewLoadData,
 * CheckDBAndSyncLoadData or CreateDBAndSyncLoadData from that command; these report progress and
 * leave a ProgressBarStatusMessage in e.Result. ProgressChanged stores the removed and unimported
 * lists that RunWorkerCompleted later shows, and RunWorkerCompleted then restores the host window
 * and the buttons.
 */
using MelmeTia;
using MelmeTia.AdminTool;
using MelmeTia.LibManagerUtilityPage;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CreateDataBase;

namespace SwProgressbarWin
{
    public partial class ProgressbarWin : System.Windows.Window
    {
        /// <summary>
        /// One worker serves both import and synchronize. Its handlers are attached in
        /// Window_Loaded, so StartImport and StartSynch depend on the window having loaded first.
        /// Window_Closing refuses to close while IsBusy is true.
        /// </summary>
        private BackgroundWorker backgroundWorker1 =new BackgroundWorker();
        /// <summary>
        /// Taken from the Loaded sender and used as the owner of the completion message boxes.
        /// While it is null, the success message in RunWorkerCompleted is skipped.
        /// </summary>
        private System.Windows.Window progBarWinObj;
        /// <summary>
        /// Optional. After an End result, RunWorkerCompleted asks it to refresh its grid, but only
        /// when it has been set.
        /// </summary>
        ManageLibraryDBModel m_parentUserControlModel;
        /// <summary>
        /// Full paths chosen by the caller. It starts empty, so the Count checks below hold until a
        /// setter replaces it. When it is non-empty it replaces the computed list box content. It
        /// is also handed to the worker and decides the single-removal step in AutoStartLoading and
        /// the count match in ShowUnImportModelMsg.
        /// </summary>
        private List<string> m_arrExistTypeComponent = new List<string>();
        /// <summary>
        /// Filled from progress reports, but only when a report carries a non-empty list.
        /// RunWorkerCompleted shows it and then clears it.
        /// </summary>
        private List<string> m_arrRemovedComp;
        /// <summary>
        /// Filled from progress reports. ShowUnImportModelMsg shows it and then clears it.
        /// </summary>
        private List<string> m_arrUnImportModel;

        /// <summary>
        /// Read once in Window_Loaded and reset there, so that a later Loaded event does not start
        /// a second automatic run.
        /// </summary>
        bool m_bAutoLoad;
        /// <summary>
        /// When true, the window closes after every completed run, whatever the outcome. It also
        /// lets AutoStartLoading remove a single supplied component before loading.
        /// </summary>
        bool m_bNeedAutoExit = false;

        public ProgressbarWin()
        {
            //initialize component
            InitializeComponent();
            
        }

        /// <summary>
        /// A write-only property, read only in Window_Loaded. It therefore has an effect only when
        /// it is set before the window loads.
        /// </summary>
        public bool IsAutoLoad
        {
            set
            {
                m_bAutoLoad = value;
            }
        }

        public bool IsAutoExit
        {
            set
            {
                m_bNeedAutoExit = value;
            }
        }

        /// <summary>
        /// Stores the caller's list reference itself. Items the caller changes later are seen here
        /// and also by the worker, which receives the same reference.
        /// </summary>
        public List<string> arrExistTypeComponent
        {
            set
            {
                m_arrExistTypeComponent = value;
            }
        }
        /// <summary>
        /// With an owner set, this window stays above the given window.
        /// </summary>
        public void SetWindowOwner(System.Windows.Window win)
        {
            this.Owner = win;
        }
        public ManageLibraryDBModel parentUserControlModel
        {
            set
            {
                m_parentUserControlModel = value;
            }
        }

        // When window is created, execute this function.
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Any exception during setup shows its message and stops the remaining setup steps.
            // Those steps include attaching the worker handlers.
            try
            {
                // Kept so that message boxes raised later from RunWorkerCompleted can be owned by
                // this window.
                progBarWinObj = sender as System.Windows.Window;

                //Set text of components 
                this.btnHelp.Content = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnHelp");
                this.SynchBtn.Content = RTCSResource.LoadResource("CMM_ProgressBar_SynchBtnStr");
                this.startAsyncButton.Content = RTCSResource.LoadResource("CMM_ProgressBar_StartBtnStr");
                // The Cancel caption goes through SWApiUtility.GetDispContent, unlike the other
                // captions, which are used as loaded.
                this.btnCancel.Content = MelmeTia.Utility.SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
                this.btnExit.Content = RTCSResource.LoadResource("CMM_String_Close");
                // txtModelPath is set again below in both branches of the imported-database check,
                // so the text set here does not remain.
                this.txtbl_infor.Text = RTCSResource.LoadResource("CMM_ProgressBar_WelcomeInfor");
                this.txtModelPath.Text = RTCSResource.LoadResource("CMM_ProgressBar_ModelPath");

                List<string> arrExistComp = new List<string>();

                // The two fills are exclusive. Here plain strings go in through ItemsSource, while
                // InitListBox adds ListBoxItem objects through Items. WPF rejects Items.Add once
                // ItemsSource is set.
                if (m_arrExistTypeComponent.Count != 0)
                {
                    for (int i = 0; i < m_arrExistTypeComponent.Count; i++)
                    {
                        // Shortens each path for display. For example,
                        // "C:\lib\routing\pipes\a.part" is shown as "\pipes\a.part".
                        string path = GetRelativePath(m_arrExistTypeComponent[i]);
                        arrExistComp.Add(path);
                    }
                    this.lstbox.ItemsSource = arrExistComp; 
                }
                else
                    InitListBox();

                this.Title = RTCSResource.LoadResource("CMM_ProgressBar_Win");
                // Cancel has effect only while the worker runs. StartImport and StartSynch enable
                // it, and RunWorkerCompleted disables it again.
                this.btnCancel.IsEnabled = false;

                // Create backgroundWorker to import routing component  and load property defination in library component 
                backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
                // These handlers are wired here rather than in the constructor. ProgressChanged
                // and RunWorkerCompleted run on the UI thread because RunWorkerAsync is called
                // from it, which lets them touch the controls directly.
                backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
                backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);

                // An imported database shows only the synchronize button. Otherwise only the start
                // (import) button is shown, and the other button is hidden as well as disabled.
                if (AdminToolUtility.IsDataBaseImported(true))
                {
                    this.startAsyncButton.IsEnabled = false;
                    this.SynchBtn.IsEnabled = true;
                    this.startAsyncButton.Visibility = System.Windows.Visibility.Hidden;
                    this.txtModelPath.Text = MelmeTia.Resources.RTCSResource.CMM_ProgressBar_Synchronize_Msg1;
                }
                else
                {
                    this.startAsyncButton.IsEnabled = true;
                    this.SynchBtn.IsEnabled = false;
                    this.SynchBtn.Visibility = System.Windows.Visibility.Hidden;
                    this.txtModelPath.Text = MelmeTia.Resources.RTCSResource.CMM_ProgressBar_Start_Msg;
                }
                // Items.Count works for both fill paths. An empty list leaves both actions
                // disabled, whichever of the two is visible.
                if (this.lstbox.Items.Count <= 0)
                {
                    this.startAsyncButton.IsEnabled = false;
                    this.SynchBtn.IsEnabled = false;
                }
                // The flag is cleared before starting, so the automatic start happens at most once
                // for this window.
                if (m_bAutoLoad)
                {
                    m_bAutoLoad = false;
                    AutoStartLoading();
                }

            }
            catch (Exception err)
            {
                System.Windows.MessageBox.Show(err.Message);
            }
        }

        private void InitListBox()
        {
            // Every exception here is swallowed. The list box keeps whatever items were added
            // before the failure, and when it stays empty, Window_Loaded disables both start
            // buttons.
            try
            {
                //@ database all rows
                DataTable compDt = GetDataBaseAllComponent();
                //@ from design libray
                List<string> dataList = AdminToolUtility.GetDesignlibraryComponents(PipingDBUtility.RoutingLibraryPath);

                List<string> arrNewComp;
                List<string> arrUpdateComp;
                List<string> arrRemoveComp;

                // The connected mode compares by component name and SwDocID only and never
                // produces updates. The other mode compares name and relative path and uses stored
                // timestamps to find updates.
                if (SWApiUtility.IsSWConnectedOrUES(false))
                {
                    SeparateConectedSWComponents(dataList, compDt,
                        out arrNewComp, out arrUpdateComp, out arrRemoveComp);
                }
                else
                {
                    SeparateSWComponent(dataList, compDt,
                        out arrNewComp, out arrUpdateComp, out arrRemoveComp);
                }

                List<string> arrComponent;
                // Flattens the three groups into one display list of headers, component paths and
                // blank separator rows.
                MergerSwComponents(arrNewComp, arrUpdateComp, arrRemoveComp, out arrComponent);

                if (arrComponent != null && arrComponent.Count > 0)
                {
                    for (int i = 0; i < arrComponent.Count; i++)
                    {
                        // A row counts as a header when it contains one of the three group header
                        // texts. Headers are shown extra bold; paths and the single-space
                        // separators are plain.
                        if (arrComponent[i].ToString().Contains(RTCSResource.LoadResource("Admin_Import_StatusWinNewList"))
                            || arrComponent[i].ToString().Contains(RTCSResource.LoadResource("Admin_Import_StatusWinUpdateList"))
                            || arrComponent[i].ToString().Contains(RTCSResource.LoadResource("Admin_Import_StatusWinRemoveList")))
                        {
                            ListBoxItem newItem = new ListBoxItem();
                            newItem.Content = arrComponent[i].ToString();
                            newItem.FontWeight = FontWeights.ExtraBold;
                            this.lstbox.Items.Add(newItem);
                        }
                        else
                        {
                            ListBoxItem newItem = new ListBoxItem();
                            newItem.Content = arrComponent[i].ToString();
                            this.lstbox.Items.Add(newItem);
                        }
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Cuts everything up to and including the first "\routing" match, which is case-sensitive.
        /// The leading backslash of the rest is kept. Paths without a match come back unchanged. A
        /// folder such as "\routing2" also matches, leaving "2\..." behind.
        /// </summary>
        private string GetRelativePath(string path)
        {
            string toDelPath = "routing";
            int index = -1;

            // Only a backslash followed by "routing" counts. A path that uses forward slashes is
            // returned unchanged.
            index = path.IndexOf("\\" + toDelPath);

            if (index != -1)
            {
                // The offset is the match position plus 8, the length of "\routing". For
                // "C:\lib\routing\pipes", the match is at 6, so the substring starts at 14, giving
                // "\pipes".
                path = path.Substring(index + toDelPath.Length + 1);
            }

            return path;

        }

        /// <summary>
        /// Each non-empty group adds a header line and then its paths, shortened by
        /// GetRelativePath. A single-space row comes before the update and remove groups, so the
        /// list never begins with a blank row. Empty groups add nothing, and three empty groups
        /// give an empty list. The method always returns 0.
        /// </summary>
        private int MergerSwComponents(List<string> arrNewComp, List<string> arrUpdateComp, List<string> arrRemoveComp, out List<string> arrComp)
        {
            arrComp = new List<string>();

            if (arrNewComp.Count > 0)
            {
                string value = RTCSResource.LoadResource("Admin_Import_StatusWinNewList");
                // For example, a header text "New" with two items becomes "New ( 2 ):".
                value = value + " ( " + arrNewComp.Count.ToString() + " ):";
                arrComp.Add(value);
                for (int counter = 0; counter < arrNewComp.Count; counter++)
                {
                    string path = GetRelativePath(arrNewComp[counter]);
                    arrComp.Add(path);
                }
            }

            if (arrUpdateComp.Count > 0)
            {
                arrComp.Add(" ");
                string value = RTCSResource.LoadResource("Admin_Import_StatusWinUpdateList");
                value = value + " ( " + arrUpdateComp.Count.ToString() + " ):";
                arrComp.Add(value);
                for (int counter = 0; counter < arrUpdateComp.Count; counter++)
                {
                    string path = GetRelativePath(arrUpdateComp[counter]);
                    arrComp.Add(path);
                }
            }

            if (arrRemoveComp.Count > 0)
            {
                arrComp.Add(" ");
                string value = RTCSResource.LoadResource("Admin_Import_StatusWinRemoveList");
                value = value + " ( " + arrRemoveComp.Count.ToString() + " ):";
                arrComp.Add(value);
                for (int counter = 0; counter < arrRemoveComp.Count; counter++)
                {
                    string path = GetRelativePath(arrRemoveComp[counter]);
                    arrComp.Add(path);
                }
            }

            return 0;
        }
        /// <summary>
        /// Compares by short component name only. A library file counts as known when the first row
        /// with the same name has a non-empty SwDocID; every other file goes to arrNewComp. A row
        /// goes to arrRemoveComp when no library file has its name, and the row's Path value is
        /// what gets added. arrUpdateComp is always returned empty. The method always returns 0.
        /// </summary>
        private int SeparateConectedSWComponents(List<string> arrComponent, DataTable compDt, out List<string> arrNewComp, out List<string> arrUpdateComp, out List<string> arrRemoveComp)
        {

            arrNewComp = new List<string>();
            arrUpdateComp = new List<string>();
            arrRemoveComp = new List<string>();

            string rootPath = PipingDBUtility.RoutingLibraryPath;
            string compName = string.Empty;
            string compPath = string.Empty;
            string fullPath = string.Empty;
            string dbCompFullPath = string.Empty;
            string timeStamp = string.Empty;
            string swDocID = string.Empty;


            for (int counter = 0; counter < arrComponent.Count; counter++)
            {
                string result = arrComponent[counter];
                // The short name is what gets compared with the ComponentName column. The
                // comparison ignores case and culture.
                dbCompFullPath = AdminToolUtility.GetModelShortNameFromFullPathName(result);
                // Each library path must be at least one character longer than the root path. A
                // shorter string throws ArgumentOutOfRangeException, which InitListBox swallows.
                string relativePath = result.Substring(rootPath.Length + 1);

                // Despite its name, this flag is set when the file is already in the database with
                // a SwDocID. Files for which it stays false are the ones listed as new.
                bool bIsNew = false;

                for (int rowCounter = 0; rowCounter < compDt.Rows.Count; rowCounter++)
                {
                    compName = compDt.Rows[rowCounter]["ComponentName"].ToString();
                    compPath = compDt.Rows[rowCounter]["Path"].ToString();
                    swDocID = compDt.Rows[rowCounter]["SwDocID"].ToString();

                    if (compName.Equals(dbCompFullPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        // A matching row without a SwDocID stops the search with the flag still
                        // false. The file is then listed as new, although a row for it exists.
                        if (string.IsNullOrEmpty(swDocID))
                        {
                            break;
                        }

                        bIsNew = true;
                        break;
                    }
                }

                if (!bIsNew)
                {
                    arrNewComp.Add(arrComponent[counter]);
                }
            }

            //for delete 

            for (int rowCounter = 0; rowCounter < compDt.Rows.Count; rowCounter++)
            {
                // Removal pass: each database row is checked against every library file. The cost
                // therefore grows with rows times files, and one GetModelShortNameFromFullPathName
                // call is made for each pair.
                compName = compDt.Rows[rowCounter]["ComponentName"].ToString();
                compPath = compDt.Rows[rowCounter]["Path"].ToString();
                swDocID = compDt.Rows[rowCounter]["SwDocID"].ToString();

                bool bIsDel = false;

                for (int counter = 0; counter < arrComponent.Count; counter++)
                {
                    string result = arrComponent[counter];
                    dbCompFullPath = AdminToolUtility.GetModelShortNameFromFullPathName(result);

                    string relativePath = result.Substring(rootPath.Length + 1);

                    // Only the name decides here, so a file moved to another folder keeps its row
                    // out of the remove list.
                    if (dbCompFullPath.Equals(compName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        bIsDel = true;
                        break;
                    }
                }

                if (!bIsDel)
                {
                    arrRemoveComp.Add(compPath);
                }
            }

            return 0;
        }

        /// <summary>
        /// A file matches a row only when both the short name and the path relative to the library
        /// root agree, ignoring case. Unmatched files are new. Matched files whose stored timestamp
        /// is non-empty and differs from the file's modified time are updates. Rows with no
        /// matching file are removed. A file cannot be both new and an update. The method always
        /// returns 0.
        /// </summary>
        private int SeparateSWComponent(List<string> arrComponent, DataTable compDt, out List<string> arrNewComp, out List<string> arrUpdateComp, out List<string> arrRemoveComp)
        {

            arrNewComp = new List<string>();
            arrUpdateComp = new List<string>();
            arrRemoveComp = new List<string>();

            string rootPath = PipingDBUtility.RoutingLibraryPath;
            string compName = string.Empty;
            string compPath = string.Empty;
            string fullPath = string.Empty;
            string dbCompFullPath = string.Empty;
            string timeStamp = string.Empty;

            for (int counter = 0; counter < arrComponent.Count; counter++)
            {
                string result = arrComponent[counter];
                dbCompFullPath = AdminToolUtility.GetModelShortNameFromFullPathName(result);

                // This form has no leading separator. For root "C:\lib\routing" and file
                // "C:\lib\routing\pipes\a.part", it is "pipes\a.part", and that is the form
                // compared with the Path column, unlike the display form from GetRelativePath.
                string relativePath = result.Substring(rootPath.Length + 1);

                // Set on a match, so a false value at the end means the file is new.
                bool bIsNew = false;
                bool bIsUpdate = false;


                for (int rowCounter = 0; rowCounter < compDt.Rows.Count; rowCounter++)
                {
                    compName = compDt.Rows[rowCounter]["ComponentName"].ToString();
                    compPath = compDt.Rows[rowCounter]["Path"].ToString();

                    if (compName.Equals(dbCompFullPath, StringComparison.InvariantCultureIgnoreCase) &&
                        compPath.Equals(relativePath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        bIsNew = true;
                        timeStamp = compDt.Rows[rowCounter]["TimeStamp"].ToString();

                        // An empty stored timestamp, which is also what DBNull.ToString gives,
                        // counts as unchanged. The file is then neither new nor an update.
                        if (timeStamp.Equals(""))
                        {
                            break;
                        }

                        string loadTimeStamp = myDateTimeUtility.GetFileModifiedTime(result);

                        // A result of 0 from CompareDateTime means the stored and current times
                        // agree and the file is unchanged. Any other result marks it as an update.
                        if (myDateTimeUtility.CompareDateTime(timeStamp, loadTimeStamp) == 0)
                        {
                            break;
                        }
                        else
                        {
                            bIsUpdate = true;
                            break;
                        }
                    }
                }

                if (!bIsNew)
                {
                    arrNewComp.Add(arrComponent[counter]);
                }
                if (bIsUpdate)
                {
                    arrUpdateComp.Add(arrComponent[counter]);
                }
            }

            //for delete 

            for (int rowCounter = 0; rowCounter < compDt.Rows.Count; rowCounter++)
            {
                // Removal pass: a row stays only when some file matches both its name and its
                // relative path. A file moved from "a\x.part" to "b\x.part" therefore shows up
                // twice: as new under b and as removed under a.
                compName = compDt.Rows[rowCounter]["ComponentName"].ToString();
                compPath = compDt.Rows[rowCounter]["Path"].ToString();
                bool bIsDel = false;

                for (int counter = 0; counter < arrComponent.Count; counter++)
                {
                    string result = arrComponent[counter];
                    dbCompFullPath = AdminToolUtility.GetModelShortNameFromFullPathName(result);

                    string relativePath = result.Substring(rootPath.Length + 1);

                    if (dbCompFullPath.Equals(compName, StringComparison.InvariantCultureIgnoreCase) &&
                        relativePath.Equals(compPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        bIsDel = true;
                        break;
                    }
                }

                if (!bIsDel)
                {
                    arrRemoveComp.Add(compPath);
                }
            }

            return 0;
        }
        
        /// <summary>
        /// Opens the database file named by PipingDBUtility with a fresh SQLite manager and returns
        /// the whole Components table. The callers read the ComponentName, Path, SwDocID and
        /// TimeStamp columns from it.
        /// </summary>
        private DataTable GetDataBaseAllComponent()
        {
            SQLiteManager.c_PipingLibSQLiteMgr sqliteMgr = new SQLiteManager.c_PipingLibSQLiteMgr();

            string fileName = PipingDBUtility.GetDataBasePathName();

            sqliteMgr.SetDataBaseSource(fileName);

            DataTable compDt = sqliteMgr.GetTableData("Components");

            return compDt;

        }

        /// <summary>
        /// With auto-exit set and exactly one supplied component, that component's database record
        /// is removed before loading starts. The method then synchronizes when the database is
        /// already imported and imports otherwise. It always returns 0.
        /// </summary>
        private int AutoStartLoading()
        {
            if (m_bNeedAutoExit)
            {
                if (m_arrExistTypeComponent.Count == 1)
                {
                    SaveToDataBase saveToDB = new SaveToDataBase();
                    saveToDB.RemoveOneComponent(CreateDataBase.LoadModelsData.GenerateRemoveComponent(m_arrExistTypeComponent[0]));
                }
            }

            // The import path reached from here does not call SWApiUtility.StartProgressBar, which
            // startAsyncButton_Click does. progressBar1 becomes visible at the first progress
            // report.
            if (AdminToolUtility.IsDataBaseImported(true))
            {
                StartSynch();
            }
            else
            {
                StartImport();
            }
            return 0;
        }

        /// <summary>
        /// Starts a run only when SWApiUtility.IsSldWorksOpen returns 1. The two early returns
        /// happen before the host window is shrunk or disabled, so nothing needs restoring. Once
        /// the worker starts, only RunWorkerCompleted puts the host window back.
        /// </summary>
        public void StartImport()
        {
            if (1 == SWApiUtility.IsSldWorksOpen())
            {
                // An empty component list together with a hidden host window stops the import with
                // a prompt. A caller-supplied list bypasses the visibility check.
                if (m_arrExistTypeComponent.Count == 0 && SWApiUtility.IsSwWindowVisible() == false)
                {
                    MessageBox.Show(RTCSResource.LoadResource("AdminTool_ImportData_NeedRunSld"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                if (!SWApiUtility.IsSldWorksBuildValid())
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }


                SldWorksEventHandling.CreateSldEventHandleInstance().ConnectToSW();
                SWApiUtility.SetSWSize(false);
                // RunWorkerCompleted reverses this step and the SetSWSize call above on every
                // completion.
                SWApiUtility.EnableAndUnableSwWindow(false);
                this.startAsyncButton.IsEnabled = false;
                this.btnExit.IsEnabled = false;
                this.btnCancel.IsEnabled = true;

                //Open cancel and report progress function.
                this.backgroundWorker1.WorkerReportsProgress = true;
                // btnCancel_Click calls CancelAsync, which throws InvalidOperationException unless
                // cancellation support is switched on before the run starts.
                this.backgroundWorker1.WorkerSupportsCancellation = true;

                // Create routing component instance and be set value.
                RunWorkerCommand runWorkerCommand = new RunWorkerCommand();
                runWorkerCommand.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_NewLoadData;
                runWorkerCommand.RoutingLibraryPath = PipingDBUtility.RoutingLibraryPath;
                // The worker receives the same list reference as this window. Nothing on the UI
                // side changes it while the run is in progress.
                runWorkerCommand.arrExistTypeComponent = m_arrExistTypeComponent;
                // RunWorkerAsync throws when the worker is already busy. Disabling the start
                // button above keeps a second click from reaching this call.
                this.backgroundWorker1.RunWorkerAsync(runWorkerCommand);

            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("AdminTool_ImportData_NeedRunSld"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        /// <summary>
        /// Starts the host application's progress display with this window's title before
        /// importing. RunWorkerCompleted ends that display through EndProgressBar.
        /// </summary>
        private void startAsyncButton_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.StartProgressBar(this.Title);
            progressBar1.Visibility = System.Windows.Visibility.Visible;

            StartImport();
        }

        //***********************
        //backgroundWorker1
        //***********************
        // Excute this function per progressbar changed.
        private void backgroundWorker1_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // Each report is shown in three places: progressBar1, resultLabel as a percentage (for
            // example 40 becomes "40%") and the host application's progress bar.
            this.progressBar1.Visibility = System.Windows.Visibility.Visible;
            this.progressBar1.Value = e.ProgressPercentage;

            this.resultLabel.Visibility = System.Windows.Visibility.Visible;
            this.resultLabel.Content = e.ProgressPercentage.ToString() + "%";
            SWApiUtility.UpdateProgressBar(e.ProgressPercentage);

            if (e.UserState != null)
            {
                // Every report that carries a user state has to carry a ProgressBarStatusMessage,
                // or this cast throws. Its Message text is not displayed here; only the two lists
                // are read.
                ProgressBarStatusMessage userState = (ProgressBarStatusMessage)e.UserState;
                if (userState != null)
                {
                    if (userState.arrRemovedComp != null)
                    {
                        // An empty removed list does not replace a non-empty one received earlier.
                        // A non-null unimported list, however, always replaces the stored one,
                        // even when it is empty.
                        if (userState.arrRemovedComp.Count > 0)
                        {
                            this.m_arrRemovedComp = userState.arrRemovedComp;
                        }
                    }
                    if (userState.arrUnImportModel != null)
                    {
                        this.m_arrUnImportModel = userState.arrUnImportModel;
                    }
                }
            }

        }

        /// <summary>
        /// Returns 1 only when the dialog was shown and the number of unimported models equals the
        /// number of caller-supplied components. For example, 2 supplied and 2 unimported gives 1,
        /// which suppresses the success message. It returns 0 otherwise, including when nothing was
        /// stored. The stored list is cleared after display.
        /// </summary>
        int ShowUnImportModelMsg()
        {
            int bSame = 0;
            if (m_arrUnImportModel != null)
            {
                if (m_arrUnImportModel.Count > 0)
                {
                    string value = RTCSResource.LoadResource("Admin_Import_StatusWinUnImport");
                    List<String> arrComponent = new List<string>();
                    arrComponent.Add(value);

                    for (int counter = 0; counter < m_arrUnImportModel.Count; counter++)
                    {
                        string result = m_arrUnImportModel[counter];

                        //convert result to relative path
                        string path = GetRelativePath(result);
                        arrComponent.Add(path);
                    }

                    ImportStatusWin showResultWin = new ImportStatusWin();
                    showResultWin.InitializeListBox(arrComponent);
                    // ShowDialog blocks until the dialog is closed, so RunWorkerCompleted waits
                    // before refreshing the grid and showing the success message.
                    showResultWin.ShowDialog();
                    
                    if (m_arrExistTypeComponent != null)
                    {
                        if (m_arrExistTypeComponent.Count == m_arrUnImportModel.Count)
                        {
                            bSame = 1;
                        }
                    }
                    m_arrUnImportModel.Clear();
                    return bSame;
                }
            }
            return bSame;
        }

        // Excute this function per progressbar completed.
        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // e.Result is null only when DoWork received an unknown command. DoWork never sets
            // e.Cancel and catches its own exceptions, so reading Result here avoids the cases in
            // which the property throws.
            if (e.Result != null)
            {
                ProgressBarStatusMessage resultValue = (ProgressBarStatusMessage)e.Result;

                // The bar and label are hidden before their values are set. The values chosen
                // below are what they show when the next run makes them visible again.
                this.progressBar1.Visibility = System.Windows.Visibility.Hidden;
                this.resultLabel.Visibility = System.Windows.Visibility.Hidden;

                SWApiUtility.EndProgressBar();
                switch (resultValue.status)
                {
                    case EnumUtility.e_ProgressBarStatus.e_Status_Cancel:
                        this.resultLabel.Content = "0%";
                        this.progressBar1.Value = 0;
                        break;
                    case EnumUtility.e_ProgressBarStatus.e_Status_Error:
                        this.resultLabel.Content = "0%";
                        this.progressBar1.Value = 0;
                        break;
                    // Success arrives as the final result when loading returns -1 after the
                    // database was checked, created or found. In that case nothing is refreshed
                    // and the window stays open.
                    case EnumUtility.e_ProgressBarStatus.e_Status_Success:
                        this.resultLabel.Content = "100%";
                        this.progressBar1.Value = 100;
                        break;
                    case EnumUtility.e_ProgressBarStatus.e_Status_End:
                        {
                            string resultStr = string.Empty;
                            string caption = string.Empty;

                            this.resultLabel.Content = "100%";
                            this.progressBar1.Value = 100;
                                                        
                            if (this.m_arrRemovedComp != null && m_arrRemovedComp.Count > 0)
                            {
                                // The removed-component message appears only in the mode that is
                                // not connected, but the list is cleared in both modes.
                                if (!SWApiUtility.IsSWConnectedOrUES(false))
                                {
                                    resultStr = RTCSResource.LoadResource("CMM_ProgressBar_RemoveCompFromDB") + "\n";
                                    for (int counter = 0; counter < m_arrRemovedComp.Count; counter++)
                                    {
                                        // The names are joined with line breaks and no trailing
                                        // break. For example, ["a","b"] becomes the header, then
                                        // "a", then "b" on separate lines.
                                        if (counter == m_arrRemovedComp.Count - 1)
                                        {
                                            resultStr += m_arrRemovedComp[counter];
                                        }
                                        else
                                        {
                                            resultStr += m_arrRemovedComp[counter] + "\n";
                                        }
                                    }
                                    
                                    caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                    MessageBox.Show(progBarWinObj, resultStr, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                                this.m_arrRemovedComp.Clear();
                            }

                            // Unimported models are reported before the grid refresh and the
                            // success message, whose display depends on this return value.
                            int bSameComp = ShowUnImportModelMsg();

                            if (m_parentUserControlModel != null)
                            {
                                m_parentUserControlModel.RefreshDataGrid(false);
                            }

                            // Convert.ToBoolean treats any non-zero value as true, so the success
                            // message appears only when ShowUnImportModelMsg returned 0.
                            if (!Convert.ToBoolean(bSameComp))
                            {
                                resultStr = RTCSResource.CMM_ProgressBar_UpdateSuccess_Msg;
                                caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                                if (progBarWinObj != null)
                                {
                                    MessageBox.Show(progBarWinObj, resultStr, caption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                                }
                            }

                            // IsBusy is already false when RunWorkerCompleted runs, so
                            // Window_Closing lets this close through. The statements after the
                            // switch still run and restore the host window.
                            this.Close();

                            break;
                        }
                }
            }

            // Auto-exit closes the window after Cancel, Error and Success results too, not only
            // after End.
            if (m_bNeedAutoExit == true)
            {
                this.Close();
            }

            // Only enablement is recalculated here. Visibility set in Window_Loaded is left
            // unchanged, so a hidden button stays hidden.
            if (AdminToolUtility.IsDataBaseImported(true))
            {
                this.startAsyncButton.IsEnabled = false;
                this.SynchBtn.IsEnabled = true;
            }
            else
            {
                this.startAsyncButton.IsEnabled = true;
                this.SynchBtn.IsEnabled = false;
            }
            //open SW windows, resume SW size 
            SWApiUtility.EnableAndUnableSwWindow(true);
            // This reverses the shrinking and disabling done when the run started, and it runs
            // after every completion.
            SWApiUtility.SetSWSize(true);
            this.btnExit.IsEnabled = true;
            this.btnCancel.IsEnabled = false;
            // Brings this window back to the front after the message boxes and dialogs.
            this.Activate();
        }

        /// <summary>
        /// Runs on the worker thread in two phases, a model load and then a database save. Each
        /// phase reports 0 with a message and 100 when it succeeds. Cancellation, or -100 from
        /// either phase, ends with a Cancel result. The save phase ends with End. The return value
        /// is always 0, so the outcome lives only in e.Result.
        /// </summary>
        int SyncLoadData(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
            mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
            // The message object matches what ProgressChanged casts user states to. Its text is
            // not shown by that handler.
            worker.ReportProgress(0, mesg);

            RunWorkerCommand runWorkerCommand = (RunWorkerCommand)e.Argument;
            LoadModelsData loadMgr = new LoadModelsData();
            int result = 0;

            if (!SWApiUtility.IsSWConnectedOrUES(false))
            {
                // Outside connected mode the update loader is used. In connected mode the same
                // connected loader is called as in NewLoadData.
                result = loadMgr.UpdateLoadAllSWComponent(runWorkerCommand.RoutingLibraryPath, worker, runWorkerCommand.arrExistTypeComponent);
            }
            else
            {
                result = loadMgr.UpdateLoadAllSWConnectedComponents(runWorkerCommand.RoutingLibraryPath, worker, runWorkerCommand.arrExistTypeComponent);
            }

            // The loader's -100 is treated the same as a pending cancellation, even when Cancel
            // was never pressed.
            if (worker.CancellationPending || result == -100)
            {
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = mesg;
                Thread.Sleep(500);
                return 0;
            }
            else if (result == -1)
            {
                // When the loader returns -1, the method reports 0 without a message and returns.
                // e.Result keeps whatever the caller stored, which for both callers is a Success
                // message.
                worker.ReportProgress(0);
                Thread.Sleep(20);
                return 0;
            }

            mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
            mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataSuccStr");
            // Success is stored between the phases, so the result is Success only until the save
            // phase replaces it.
            e.Result = mesg;
            worker.ReportProgress(100);
            Thread.Sleep(20);

            ProgressBarStatusMessage mesg1 = new ProgressBarStatusMessage();
            mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataStr");
            worker.ReportProgress(0, mesg1);

            SaveToDataBase saveMgr = new SaveToDataBase();
            // The save phase has no -1 branch. Any result other than -100 without a pending
            // cancellation leads to End.
            result = saveMgr.UpdateModelDataToDB(worker);
            if (worker.CancellationPending || result == -100)
            {
                mesg1.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = mesg1;
                Thread.Sleep(500);
                return 0;
            }

            // End is the only status that makes RunWorkerCompleted show lists, refresh the parent
            // grid and close the window.
            mesg1.status = EnumUtility.e_ProgressBarStatus.e_Status_End;
            mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataSuccStr");
            e.Result = mesg1;
            worker.ReportProgress(100);
            Thread.Sleep(20);

            return 0;
        }

        /// <summary>
        /// Creates any missing database tables, then checks for cancellation and stores a Success
        /// result whose message is a fixed English string. SyncLoadData then replaces that result
        /// unless its loader returns -1.
        /// </summary>
        int CheckDBAndSyncLoadData(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
            mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CheckDBStr");
            worker.ReportProgress(0, mesg);

            // The helper always returns 0, so table creation cannot produce an Error result here.
            // Only an exception, caught in DoWork, can.
            CreateUnExistDataBaseTable();

            if (worker.CancellationPending  )
            {
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = mesg;
                Thread.Sleep(500);
                return 0;
            }

            mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
            mesg.Message = "Check DataBase completely.";
            e.Result = mesg;
            worker.ReportProgress(100);
            Thread.Sleep(20);

            SyncLoadData(worker, e);

            return 0;
        }
        /// <summary>
        /// Creates the library database and then synchronizes. A creation failure stores Error and
        /// skips the load. CreateLibraryDataBase, running here on the worker thread, has already
        /// shown its own failure box by then.
        /// </summary>
        int CreateDBAndSyncLoadData(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
            mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBStr");
            worker.ReportProgress(0, mesg);

            int result = CreateLibraryDataBase();

            // Cancellation is checked only after creation has finished, so a cancelled run can
            // leave a newly created database behind.
            if (worker.CancellationPending)
            {
                mesg = new ProgressBarStatusMessage();
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                e.Result = mesg;
                Thread.Sleep(500);
                return 0;
            }

            if (result == 0)
            {
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBSuccStr");
                e.Result = mesg;
                worker.ReportProgress(100);
                Thread.Sleep(20);
            }
            else
            {
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Error;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBFailStr");
                e.Result = mesg;
                Thread.Sleep(500);
                return 0;
            }

            SyncLoadData(worker, e);

            return 0;
        }
        /// <summary>
        /// Creates the database only when its file is missing, then loads and saves. Unlike
        /// SyncLoadData, the load phase has no -1 branch, so -1 passes on to the save phase.
        /// </summary>
        int NewLoadData(BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e)
        {
            if (!File.Exists(PipingDBUtility.GetDataBasePathName()))
            {
                ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBStr");
                worker.ReportProgress(0, mesg);

                int result = CreateLibraryDataBase();

                if (worker.CancellationPending)
                {
                    mesg = new ProgressBarStatusMessage();
                    mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                    e.Result = mesg;
                    Thread.Sleep(500);
                    return 0;
                }

                if (result == 0)
                {
                    mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
                    mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBSuccStr");
                    e.Result = mesg;
                    worker.ReportProgress(100);
                    Thread.Sleep(20);
                }
                else
                {
                    mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Error;
                    mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CreateDBFailStr");
                    e.Result = mesg;
                    Thread.Sleep(500);
                    return 0;
                }
            }

            {
                // The bare braces give each phase its own scope, so mesg and result can be
                // declared again without clashing.
                ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
                worker.ReportProgress(0, mesg);

                RunWorkerCommand runWorkerCommand = (RunWorkerCommand)e.Argument;
                LoadModelsData loadMgr = new LoadModelsData();
                int result = 0;
                if (!SWApiUtility.IsSWConnectedOrUES(false))
                {
                    result = loadMgr.NewLoadAllSWComponent(runWorkerCommand.RoutingLibraryPath, worker, runWorkerCommand.arrExistTypeComponent);
                }
                else
                {
                    // In connected mode this import uses the same update loader as
                    // synchronization, not a separate new-load call.
                    result = loadMgr.UpdateLoadAllSWConnectedComponents(runWorkerCommand.RoutingLibraryPath, worker, runWorkerCommand.arrExistTypeComponent);
                }

                if (worker.CancellationPending || result == -100)
                {
                    mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                    e.Result = mesg;
                    Thread.Sleep(500);
                    return 0;
                }

                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
                mesg.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataSuccStr");
                e.Result = mesg;
                worker.ReportProgress(100);
                Thread.Sleep(20);
            }

            {
                ProgressBarStatusMessage mesg1 = new ProgressBarStatusMessage();
                mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataStr");
                worker.ReportProgress(0, mesg1);

                SaveToDataBase saveMgr = new SaveToDataBase();
                int result = saveMgr.UpdateModelDataToDB(worker);
                if (worker.CancellationPending || result == -100)
                {
                    mesg1.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                    e.Result = mesg1;
                    Thread.Sleep(500);
                    return 0;
                }

                mesg1.status = EnumUtility.e_ProgressBarStatus.e_Status_End;
                mesg1.Message = RTCSResource.LoadResource("CMM_ProgressBar_SaveDataSuccStr");
                e.Result = mesg1;
                worker.ReportProgress(100);
                Thread.Sleep(20);
            }

            return 0;
        }

        /// <summary>
        /// Runs on the worker thread and dispatches on the command's RunCmd. An unknown command
        /// leaves e.Result null, which makes RunWorkerCompleted skip its status switch. Any
        /// exception is replaced by an Error result with the import-failed text, discarding any
        /// partial result.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true. Setting it again here covers every command before the first report.
            worker.WorkerReportsProgress = true;
            try
            {
                RunWorkerCommand runWorkerCommand = (RunWorkerCommand)e.Argument;
                switch (runWorkerCommand.RunCmd)
                {
                    case EnumUtility.e_ProgressBarCommand.e_Command_NewLoadData:
                        NewLoadData(worker, e);
                        break;
                    case EnumUtility.e_ProgressBarCommand.e_Command_CheckDBAndSyncLoadData:
                        CheckDBAndSyncLoadData(worker, e);
                        break;
                    case EnumUtility.e_ProgressBarCommand.e_Command_CreateDBAndSyncLoadData:
                        CreateDBAndSyncLoadData(worker, e);
                        break;
                    default:
                        break;
                }
            }
            catch
            {
                ProgressBarStatusMessage mesg = new ProgressBarStatusMessage();
                mesg.status = EnumUtility.e_ProgressBarStatus.e_Status_Error;
                mesg.Message = RTCSResource.LoadResource("MSG_ImportData_Failed");
                e.Result = mesg;
            }
        }

        /// <summary>
        /// A wrapper that always returns 0, whatever the utility call does.
        /// </summary>
        int CreateUnExistDataBaseTable()
        {
            //Create all Table Data for default data.
            AdminToolUtility.CreateUnExistDataBaseTable();

            return 0;
        }

        /// <summary>
        /// Returns the utility's code, where 0 means success. Any other value shows a failure box
        /// first, with the Hand icon, on whichever thread is calling.
        /// </summary>
        int CreateLibraryDataBase()
        {
            //Create all Table Data for default data.
            int result = AdminToolUtility.CreateLibraryDataBase();
            if (result != 0)
            {
                string strMessage = MelmeTia.Resources.RTCSResource.LoadResource("ADMINTOOL_CreateDB_Failed");
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMessage, strCaption, MessageBoxButton.OK, MessageBoxImage.Hand);
            }

            return result;
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The phase methods, and the loaders that
        /// receive the worker, check it at their steps, and the run then ends with a Cancel result.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.backgroundWorker1.CancelAsync();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            // The close passes through Window_Closing, which blocks it while the worker is busy.
            this.Close();
        }

        //***********************
        //Interface
        //***********************
        // Keep the window open while the import is running
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // This check covers every way of closing, including Escape, the Exit button, auto-exit
            // and the title bar. The close is cancelled after the user has been told why.
            if (this.backgroundWorker1.IsBusy == true)
            {
                string strMsg = MelmeTia.Resources.RTCSResource.LoadResource("CMM_ProgressBar_NoExitStr");
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg, strCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                e.Cancel = true;
            }
        }

        //***************intern function******************
        public void CheckPipingLibPath()
        {
            // When the database file exists, this makes sure the current-user registry value under
            // the configured key holds its path. The key is created first when it is missing. The
            // value is written only when it differs, using a case-sensitive comparison. A missing
            // file changes nothing, and all exceptions are swallowed.
            try
            {
                string registerLibPath = PipingDBUtility.GetDataBasePathName();

                if (File.Exists(registerLibPath))
                {
                    string keyPath = PipingDBUtility.DatabaseRegisterPath;
                    string keyLibraryPath = PipingDBUtility.DatabaseRegisterKeyName;

                    if (!FileApiUtility.IsRegKeyExist(RegOptions_e.Reg_CurrentUser, keyPath, keyLibraryPath, true))
                    {
                        FileApiUtility.CreateRegKey(RegOptions_e.Reg_CurrentUser, keyPath, keyLibraryPath);
                    }

                    string strPath = FileApiUtility.GetRegKeyValve(RegOptions_e.Reg_CurrentUser, keyPath, keyLibraryPath);
                    if (registerLibPath != strPath)
                    {
                        FileApiUtility.SetRegKeyValve(RegOptions_e.Reg_CurrentUser, keyPath, keyLibraryPath, registerLibPath);
                    }
                }
            }
            catch
            {

            }
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            //exit when press Escape key.
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
            }
            // The two key checks are independent. F1 opens the import help, as the Help button
            // does.
            if (e.Key == Key.F1)
            {
                LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_Import);
            }
        }

        /// <summary>
        /// Synchronizes only when IsSldWorksOpen returns 1. An existing database file leads to the
        /// check-and-load command. A missing file leads to a Yes/No question; Yes runs
        /// create-and-load, and No restores the host window right away. The host progress display
        /// starts before the checks below.
        /// </summary>
        private void StartSynch()
        {
            if (1 == SWApiUtility.IsSldWorksOpen())
            {
                SWApiUtility.StartProgressBar(this.Title);
                progressBar1.Visibility = System.Windows.Visibility.Visible;

                if (m_arrExistTypeComponent.Count == 0 && SWApiUtility.IsSwWindowVisible() == false)
                {
                    MessageBox.Show(RTCSResource.LoadResource("AdminTool_ImportData_NeedRunSld"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                if (!SWApiUtility.IsSldWorksBuildValid())
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }

                SWApiUtility.SetSWSize(false);
                SWApiUtility.EnableAndUnableSwWindow(false);
                // The host window is shrunk and disabled here before connecting, the reverse of
                // the order used in StartImport.
                SldWorksEventHandling.CreateSldEventHandleInstance().ConnectToSW();

                if (File.Exists(PipingDBUtility.GetDataBasePathName()))
                {
                    this.startAsyncButton.IsEnabled = false;
                    this.SynchBtn.IsEnabled = false;
                    this.btnExit.IsEnabled = false;
                    this.btnCancel.IsEnabled = true;

                    this.backgroundWorker1.WorkerReportsProgress = true;
                    this.backgroundWorker1.WorkerSupportsCancellation = true;

                    {
                        // Create CheckDataBaseStatus instance and be set value.
                        RunWorkerCommand runWorkerCommand = new RunWorkerCommand();
                        runWorkerCommand.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_CheckDBAndSyncLoadData;
                        runWorkerCommand.RoutingLibraryPath = PipingDBUtility.RoutingLibraryPath;
                        runWorkerCommand.arrExistTypeComponent = this.m_arrExistTypeComponent;
                        // The caller's component list reference goes to the worker unchanged, as
                        // it does in StartImport.
                        this.backgroundWorker1.RunWorkerAsync(runWorkerCommand);
                    }
                }
                else
                {
                    string strMessage = MelmeTia.Resources.RTCSResource.LoadResource("ADMINTOOL_CreateDB_Question");
                    string caption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    // Answering Yes runs the create-and-load command in the background. Answering
                    // No falls through to restoring the host window.
                    if (System.Windows.MessageBoxResult.Yes == System.Windows.MessageBox.Show(strMessage, caption, MessageBoxButton.YesNo, MessageBoxImage.Question))
                    {
                        this.startAsyncButton.IsEnabled = false;
                        this.SynchBtn.IsEnabled = false;
                        this.btnExit.IsEnabled = false;
                        this.btnCancel.IsEnabled = true;

                        this.backgroundWorker1.WorkerReportsProgress = true;
                        this.backgroundWorker1.WorkerSupportsCancellation = true;

                        // Create createDB and CheckDataBaseStatus instance and be set value.
                        RunWorkerCommand runWorkerCommand = new RunWorkerCommand();
                        runWorkerCommand.RunCmd = EnumUtility.e_ProgressBarCommand.e_Command_CreateDBAndSyncLoadData;
                        runWorkerCommand.RoutingLibraryPath = PipingDBUtility.RoutingLibraryPath;
                        runWorkerCommand.arrExistTypeComponent = this.m_arrExistTypeComponent;
                        this.backgroundWorker1.RunWorkerAsync(runWorkerCommand);
                    }
                    else
                    {
                        // No worker run follows in this branch, so RunWorkerCompleted will not
                        // restore the host window. It is re-enabled and resized here instead.
                        SWApiUtility.EnableAndUnableSwWindow(true);
                        SWApiUtility.SetSWSize(true);
                    }
                }
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("AdminTool_ImportData_NeedRunSld"),
                    RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        private void SynchBtn_Click(object sender, RoutedEventArgs e)
        {
            // The button path and AutoStartLoading both reach StartSynch, which does its own
            // checks and starts the host progress display.
            StartSynch();
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            // Opens the same help topic as the F1 key in Window_KeyDown.
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_Import);
        }
    }
}
