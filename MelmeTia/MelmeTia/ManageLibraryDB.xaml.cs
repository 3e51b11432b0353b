/*
 * Shows the routing library's component table in a WPF DataGrid bound to a ManageLibraryDBModel,
 * with filter controls in each column header, user-added and mapped attribute columns, undo/redo,
 * and buttons that open the import, update and type-editor dialogs. On each Loaded event it checks
 * the routing library folder and database, may offer a batch upload and import when connected,
 * loads or resets the model's table, and applies any route-spec filter set earlier through
 * SetFilterString, SetPipeStandard and SetFilterSchedule. In route-spec mode the Accept button is
 * shown and the grid becomes read-only with single-row selection. Accept copies the selected row
 * into a RouteSpecEventArgs, which callers read through GetRouteSpecData after
 * RaiseRequestShowRouteSpecWizard fires. Filter state lives in the FilterDataMgr singleton, and
 * header controls are found by walking up the visual tree from the clicked element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Controls.Primitives;
using System.Data;
using System.Windows.Media.TextFormatting;
using SolidWorks.Interop.sldworks;
using System.Data.SQLite;
using MelmeTia.AdminTool;
using MelmeTia.AdminTool.UpdateData;
using System.Windows.Media.Effects;
using System.IO;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SQLiteManager;

namespace MelmeTia
{
    /// <summary>
    /// Interaction logic for ManageLibraryDB.xaml
    /// </summary>
    public partial class ManageLibraryDB : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Public owner window. It is set as Owner on the attribute window, the component type
        /// editor, both progress bar windows and the update window before each ShowDialog call, so
        /// those dialogs stay in front of the hosting window.
        /// </summary>
        public System.Windows.Window m_Owner;
        /// <summary>
        /// Compared exactly with m_PipeStandard. On a match, Accept, the elbow filter and the
        /// selection text read the schedule straight from the ComponentSchedule column instead of
        /// cutting it out of ConfigName.
        /// </summary>
        private const string Schedule_string = "Schedule;Sch";
        /// <summary>
        /// Builds and tracks the grid's columns. UserControl_Loaded swaps in a fresh pipe creator
        /// when no pre-existing columns are recorded. Its m_iAddedColumns counts user-added
        /// columns, which ImageAdd_MouseLeftButtonDown caps at 4 and DeleteColumn decrements.
        /// </summary>
        DataGridColumnCreaterBase m_columnCreater;
        /// <summary>
        /// The component-type combo box last opened from a header. It is kept so the type OK button
        /// and the route-spec filters can close its dropdown. DoInitialize resets it to null, and
        /// every use checks for null.
        /// </summary>
        private ComboBox m_setComptTypeUI;

        /// <summary>
        /// At most one attribute window is kept. Both header handlers close an existing one before
        /// creating a new window.
        /// </summary>
        private AttributeWindow myAttributeWin;

        #region Shortcut
        /// <summary>
        /// Alt-shortcut table rebuilt by DoInitialize. Each entry pairs a resource label with an
        /// action that calls the matching button handler with null sender and args.
        /// MainWindowPreviewKeyDown scans the entries in order, so the first key match wins.
        /// </summary>
        private List<MelmeTia.Utility.ShortCutKeyTool> m_arrShortCutKey = new List<MelmeTia.Utility.ShortCutKeyTool>();
        #endregion

        #region Event
        /// <summary>
        /// Result of a route-spec selection. btnAccept_Click fills it from the selected grid row,
        /// and Cancel in route-spec mode empties it before the wizard event is raised.
        /// </summary>
        public class RouteSpecEventArgs : System.EventArgs
        {
            public string path;
            public string schedule;
            public string couplingClass;
            public string bendAngle; 
            public string bendRadius;
            public string swDocID;
            /// <summary>
            /// Empties path, schedule, coupling class, bend angle and bend radius. Accept calls it
            /// before filling the fields again, so no value from a previous selection carries over.
            /// </summary>
            public void ClearAll()
            {
                path = string.Empty;
                schedule = string.Empty;
                couplingClass = string.Empty;
                bendAngle = string.Empty;
                bendRadius = string.Empty;
            }
        }

        /// <summary>
        /// Raised by Accept after m_RouteSpecData is filled and by Cancel after it is cleared, both
        /// only in route-spec mode. The args passed are the button's RoutedEventArgs, so
        /// subscribers read the route data through GetRouteSpecData.
        /// </summary>
        public event EventHandler RaiseRequestShowRouteSpecWizard;
        #endregion

        /// <summary>
        /// One instance, reused for every selection. GetRouteSpecData returns this same object
        /// rather than a snapshot.
        /// </summary>
        ManageLibraryDB.RouteSpecEventArgs m_RouteSpecData = new ManageLibraryDB.RouteSpecEventArgs();
        /// <summary>
        /// Set from outside through SetFilterString. "Pipe", "Elbow" or "Coupling" (compared
        /// case-insensitively) puts the control into route-spec mode on load and on radio changes.
        /// Empty means normal editing, and only then is the upload prompt offered. Accept and
        /// Cancel clear it.
        /// </summary>
        private string m_FilterType = string.Empty;
        /// <summary>
        /// Copied from m_FilterType only after a route-spec filter was applied successfully. It
        /// selects which attributes the selection text shows. SetAcceptButtonVisibility empties it
        /// when leaving route-spec mode, and the selection handler lowercases it in place.
        /// </summary>
        private string m_LastFilterType = string.Empty;
        /// <summary>
        /// One-shot schedule value. SetFilterForElbow uses it when the pipe standard is
        /// Schedule_string and empties it once the filter has been applied.
        /// </summary>
        private string m_FilterSchedule = string.Empty;
        /// <summary>
        /// Empty, Schedule_string, or a prefix that Accept and the selection text look for inside
        /// the ConfigName column to cut out a schedule-like token.
        /// </summary>
        private string m_PipeStandard = string.Empty;
        /// <summary>
        /// False while in route-spec mode. It blocks both the component-type dropdown and the
        /// ComponentSubType filter combo from opening.
        /// </summary>
        private bool m_IsCompTypeUIOpen = true;

        /// <summary>
        /// Pieces of the CurrentSelection text. The tab spacing and class prefixes start with a
        /// newline, so the schedule or class appears on a second, indented line under the file
        /// name.
        /// </summary>
        const string m_CurrentSelection = "Current Selection:";
        const string m_FileName = "\t\tFile Name: ";
        const string m_tabSpacing = "\n                  \t\t";
        const string m_Schedule = "Schedule: ";
        const string m_CouplingClass = "\n                  \t\tClass: ";

        /// <summary>
        /// Prompts shown in CurrentSelection when route-spec mode starts. The pipe prompt is used
        /// for both Pipe and Elbow filter types.
        /// </summary>
        const string m_PipeSelection = "Select a row from the parts listed below that will define 'File Name' and 'Schedule' for the selected Route Property template";
        const string m_CouplingSelection = "Select a row from the parts listed below that will define 'File Name' and 'Class' for the selected Route Property template";

        /// <summary>
        /// True while dataGridMain_SelectedCellsChanged is attached. When hiding Accept, the
        /// restore branch runs only if this is set, so it does nothing when route-spec mode was
        /// never entered.
        /// </summary>
        bool m_bEventAdded;
        /// <summary>
        /// Loaded can run more than once for a WPF control. This flag makes the model's undo/redo
        /// setup and its event subscriptions happen only once, so handlers are not attached twice.
        /// </summary>
        bool m_bUndoRedoInitialized;

        /// <summary>
        /// Starts with a pipe column creator tied to the grid. UserControl_Loaded may replace it
        /// before columns are created. Accept stays hidden until a route-spec filter is applied.
        /// </summary>
        public ManageLibraryDB()
        {
            InitializeComponent();
            ComboBoxFix.Initialize();

            DataGridColumnCreaterPipe columnCreater = new DataGridColumnCreaterPipe();
            columnCreater.m_DataGrid = dataGridMain;
            columnCreater.m_parentCtl = this;
            m_columnCreater = columnCreater;
            btnAccept.Visibility = Visibility.Hidden;
            m_bEventAdded= false;
            m_bUndoRedoInitialized = false;
        }

        #region Initialization

        /// <summary>
        /// Runs at the start of every Loaded event. It sets button texts and tooltips and switches
        /// between the connected layout (upload-status radio buttons) and the local layout (init,
        /// import and update buttons). It also rebuilds the shortcut table.
        /// </summary>
        private void DoInitialize()
        {
            dataGridMain.AutoGenerateColumns = false;
            m_setComptTypeUI = null;

            // The Content values set in this block are replaced at the end by InitControlName,
            // which builds wrapping TextBlocks. Only the tooltips set here stay in effect.
            btnAccept.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("Label_RouteProperties_AcceptButton"));
            SetAcceptButtonVisibility(Visibility.Hidden);
            btnInitData.Content =  SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("Admin_ButtonStr_TypeEdit"));
            btnInitData.ToolTip = MelmeTia.Resources.RTCSResource.LoadResource("Admin_SelectComponentsBtn_ToolTip");
            btnImportData.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_ImportData"));
            btnImportData.ToolTip = MelmeTia.Resources.RTCSResource.Admin_ImportBtn_ToolTip_New;
            btnUpdateData.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_UpdateData"));
            btnUpdateData.ToolTip = MelmeTia.Resources.RTCSResource.Admin_UpdateBtn_ToolTip_New;
            btnUndo.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_Undo"));
            btnUndo.ToolTip = MelmeTia.Resources.RTCSResource.LoadResource("Admin_UndoBtn_ToolTip");
            btnRedo.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_Redo"));
            btnRedo.ToolTip = MelmeTia.Resources.RTCSResource.LoadResource("Admin_RedoBtn_ToolTip");

            labelResult.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.ADMIN_String_FoundConfig);
            btnSave.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Save"));
            btnOk.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_OK"));
            btnCancel.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"));
            btnHelp.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Help"));

            // In the connected layout the init, import and update buttons keep whatever visibility
            // they already have. The in-context application type hides them and moves the unit
            // text into the init button's place.
            if (SWApiUtility.IsSWConnectedOrUES(true))
            {
                txtComponentStatus.Visibility = Visibility.Visible;

                btnUploaded.Visibility = Visibility.Visible;
                btnUploaded.ToolTip = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_ROUTING_UPLOADED_TO_PLATFORM"));

                btnNotUploaded.Visibility = Visibility.Visible;
                btnNotUploaded.ToolTip = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_ROUTING_NOT_UPLOADED_TO_PLATFORM"));

                if (SWApiUtility.GetSWApplicationType() == SolidWorks.Interop.swconst.swApplicationType_e.swAPPLICATION_INCONTEXT)
                {
                    btnInitData.Visibility = Visibility.Hidden;
                    btnImportData.Visibility = Visibility.Hidden;
                    btnUpdateData.Visibility = Visibility.Hidden;
                    txtCurUnit.Margin = btnInitData.Margin;
                }
            }
            else
            {
                txtComponentStatus.Visibility = Visibility.Hidden;

                btnUploaded.Visibility = Visibility.Hidden;
                btnNotUploaded.Visibility = Visibility.Hidden;

                btnInitData.Visibility = Visibility.Visible;
                btnImportData.Visibility = Visibility.Visible;
                btnUpdateData.Visibility = Visibility.Visible;
            }

            // Cleared first so repeated Loaded events do not add duplicate shortcut entries.
            m_arrShortCutKey.Clear();
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("Admin_ButtonStr_TypeEdit"), () => { btnInitData_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_ImportData"), () => { btnImportData_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_UpdateData"), () => { btnUpdateData_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_Undo"), () => { btnUndo_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_String_Redo"), () => { btnRedo_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Save"), () => { btnSave_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_OK"), () => { btnOK_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Cancel"), () => { btnCancel_Click(null, null); }));
            m_arrShortCutKey.Add(new ShortCutKeyTool(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Help"), () => { btnHelp_Click(null, null); }));

            InitControlName(false);
            // Shows the current unit as "<label>=<unit text>", using the unit object from
            // LibraryManagerUnit.
            this.txtCurUnit.Text = MelmeTia.Resources.RTCSResource.LoadResource("CMM_Current_Units") + "=" + LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitText();
            this.txtCurUnit.ToolTip = MelmeTia.Resources.RTCSResource.CMM_ChangeUnit_Tooltip_1;

            txtComponentStatus.Text = MelmeTia.Resources.RTCSResource.Msg_Component_Status;


        }

        /// <summary>
        /// Load sequence: show the wait cursor, initialize the UI, and require a
        /// ManageLibraryDBModel DataContext. Then check the library folder and database, set up
        /// columns, handle a missing import, and load or reset the table. After that, select the
        /// first row, set up undo/redo once, apply any route-spec filter, and queue the
        /// invalid-size check. Each later step depends on PipingDBUtility.RoutingLibraryPath being
        /// set first.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();

            DoInitialize();

            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return;
            }

            string routeLibPath = FileApiUtility.GetRoutingLibraryPath();
            // A missing library folder stops the load after the message. The model is asked to
            // show the file-location tab so a valid folder can be chosen.
            if (false == System.IO.Directory.Exists(routeLibPath))
            {
                string strFolderNotExisted = MelmeTia.Resources.RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid"); 
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strFolderNotExisted, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                model.OnRequestShowFileLocationTab();
                return;
            }

            SWApiUtility.CheckDataBaseFile();

            // Set before anything that reads it, including the local upload scan, Open Part path
            // building and the database path lookups below.
            PipingDBUtility.RoutingLibraryPath = routeLibPath;

            // With no recorded pre-existing columns, a fresh creator is built, handed to the model
            // before CreateColumns, and stored. Otherwise the existing creator only re-shows its
            // columns, so user-added columns survive reloads.
            if (m_columnCreater.m_arrPreExistColumn.Count == 0)
            {
                DataGridColumnCreaterPipe columnCreater = new DataGridColumnCreaterPipe();
                columnCreater.m_DataGrid = dataGridMain;
                columnCreater.m_parentCtl = this;
                m_columnCreater = columnCreater;
                model.SetColumnCreater(m_columnCreater);
                m_columnCreater.CreateColumns();
            }
            else
            {
                m_columnCreater.ShowExistingColumns();

            }

            // Three cases follow. Not imported and not connected shows an information message
            // only. Not imported and connected offers to upload and import. Already imported skips
            // both.
            bool bTableExisted = AdminToolUtility.IsDataBaseImported(true);

            if (!bTableExisted && !SWApiUtility.IsSWConnectedOrUES(false))
            {
                string strTableNotExisted = string.Format(MelmeTia.Resources.RTCSResource.LoadResource("CMM_ROUTING_DB_INVALID"), FileApiUtility.GetRoutingLibraryPath());
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strTableNotExisted, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
            }
            else if (!bTableExisted && SWApiUtility.IsSWConnectedOrUES(true))
            {
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                // With no application object the upload cannot run, so the rest of the load is
                // skipped.
                if (SWApiUtility.GetSldWorks() == null)
                {
                    MessageBox.Show(MelmeTia.Resources.RTCSResource.CMM_3dX_RUNSOLID_ERROR, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }


                // The upload prompt is offered only in normal editing mode. In route-spec mode the
                // Not Uploaded radio button is checked instead.
                if (m_FilterType.Trim().Equals(string.Empty))
                {
                    string strSync = string.Format(MelmeTia.Resources.RTCSResource.CMM_ROUTING_UPLOADTOPLATFORM_SYNCHRONIZE, FileApiUtility.GetRoutingLibraryPath());
                    MessageBoxResult msgRes = MessageBox.Show(strSync, strCaption, MessageBoxButton.YesNo);
                    if (MessageBoxResult.Yes == msgRes)
                    {

                        // Two upload paths follow. With bEnableConnectedDesignLib set, the batch
                        // save dialog and process are used. Otherwise the library folder is
                        // scanned locally and the found files are imported.
                        if (SWApiUtility.bEnableConnectedDesignLib)
                        {
                            if (SWApiUtility.GetSldWorks() is SldWorks sld)
                            {
                                // The library window is minimized and read-only attributes are
                                // removed under the local library folder before the batch save
                                // dialog opens. An empty local path skips the attribute removal.
                                RLMMainWindowMinMax.MinimizeRLMWindow();
                                String localrlmPath;
                                MelmeTia.RoutingOption.RoutingOptionUtility.GetRoutingLibraryPath(out localrlmPath);
                                if (!string.IsNullOrEmpty(localrlmPath))
                                {
                                    FileApiUtility.RemoveReadOnlyAttribute(new DirectoryInfo(localrlmPath));
                                }
                                // Only a dialog status of 1 runs the batch process. A one-second
                                // pause follows the dialog and another follows the batch run,
                                // before the uploaded-file results are read.
                                int iSaveToStatus = sld.ShowBatchSaveTo3DExperienceDlg(localrlmPath, 1);
                                System.Threading.Thread.Sleep(1000);
                                if (iSaveToStatus == 1)
                                {
                                    // Set for the duration of the import, then reset on both the
                                    // success and the no-result branches.
                                    SWApiUtility.bUploadFilesByBatchSave = true;
                                    sld.RunBatchSaveProcess();
                                    System.Threading.Thread.Sleep(1000);
                                    // The results come back as untyped arrays and are turned into
                                    // string arrays through IEnumerable. A null uploaded-file
                                    // array skips both the import and the failure report.
                                    sld.GetBatchUploadedFilesInfo(out object arrFilepathsUploaded, out object arrFilesFailed, out object arrFailureReason);
                                    if (arrFilepathsUploaded != null)
                                    {
                                        string[] files = (from x in ((System.Collections.IEnumerable)arrFilepathsUploaded).Cast<object>()
                                                          select x.ToString()).ToArray();
                                        List<string> arrFilePath = new List<string>();
                                        for (int filecount = 0; filecount < files.Length; filecount++)
                                        {
                                            arrFilePath.Add(files[filecount]);
                                        }
                                        AutoStartImport(arrFilePath);
                                        SWApiUtility.bUploadFilesByBatchSave = false;

                                        // Failure reasons are listed under the error text. The
                                        // header is followed by a blank line, then each reason on
                                        // its own line. For example, reasons "a" and "b" give
                                        // header + "\r\n\r\na\r\nb".
                                        if (arrFailureReason != null)
                                        {
                                            string[] sFailures = (from x in ((System.Collections.IEnumerable)arrFailureReason).Cast<object>()
                                                                  select x.ToString()).ToArray();
                                            if (sFailures.Count() > 0)
                                            {
                                                string messageText = MelmeTia.Resources.RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                                                string NewLine = "\r\n";
                                                messageText = messageText + NewLine;
                                                for (int i = 0; i < sFailures.Count(); i++)
                                                {
                                                    messageText = messageText + NewLine;
                                                    messageText = messageText + sFailures[i];
                                                }
                                                MessageBox.Show(messageText, strCaption, MessageBoxButton.OK, MessageBoxImage.Stop);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        SWApiUtility.bUploadFilesByBatchSave = false;
                                    }
                                }
                            }
                        }

                        else
                        {
                            // Local path: the whole library tree is scanned. Accepted files are
                            // imported through the same progress window, and rejected names are
                            // reported in one message.
                            List<string> filesFailed = new List<string>();
                            List<string> filesUploaded = new List<string>();
                            BrowseFilesFromDirectory(MelmeTia.AdminTool.PipingDBUtility.RoutingLibraryPath, ref filesFailed, ref filesUploaded);
                            AutoStartImport(filesUploaded);
                            if (filesFailed.Count() > 0)
                            {
                                string messageText = MelmeTia.Resources.RTCSResource.FILE_UPLOADTOPLATFORM_ERROR;
                                string NewLine = "\r\n";
                                messageText = messageText + NewLine;
                                for (int i = 0; i < filesFailed.Count(); i++)
                                {
                                    messageText = messageText + NewLine;
                                    messageText = messageText + filesFailed[i];
                                }
                                MessageBox.Show(messageText, strCaption, MessageBoxButton.OK, MessageBoxImage.Stop);
                            }
                        }
                    }
                }
                else
                {
                    btnUploaded.IsChecked = false;
                    btnNotUploaded.IsChecked = true;
                }
            }


            // When the piping/tubing update flag is set and the database file exists, the default
            // table is reloaded and the flag is cleared, so the reload happens once per update.
            if (AdminToolUtility.GetPipingAndTubingUpdateFlag())
            {
                string strPipingLibraryFilePath = MelmeTia.AdminTool.PipingDBUtility.GetDataBasePathName();

                if (File.Exists(strPipingLibraryFilePath))
                {
                    var pipingSqliteMgr = new c_PipingLibSQLiteMgr();
                    pipingSqliteMgr.SetDataBaseSource(strPipingLibraryFilePath);

                    // update model
                    model.LoadDefaultTable();
                    AdminToolUtility.SetPipingAndTubingUpdateFlag(false);
                }
            }

            // When connected, the table is marked uninitialized so it is reloaded from the
            // database on every load.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                model.IsDataTableInitialized = false;
            }

            // On a first load (or when connected) the default table is loaded. On a later load the
            // table is kept, and CheckFilterIsOn clears any filters left from the previous visit.
            if (false == model.IsDataTableInitialized)
            {
                string strPipingLibraryFilePath = MelmeTia.AdminTool.PipingDBUtility.GetDataBasePathName();

                if (File.Exists(strPipingLibraryFilePath))
                {
                    var pipingSqliteMgr = new c_PipingLibSQLiteMgr();
                    pipingSqliteMgr.SetDataBaseSource(strPipingLibraryFilePath);

                    // initialize model
                    model.LoadDefaultTable();                    
                }
            }
            else
            {
                CheckFilterIsOn(model);
            }


            // Selecting row 0 gives the grid a selection from the start, so Accept and the
            // selection text have a row to work with.
            if (dataGridMain.Items.Count > 0)
            {
                dataGridMain.SelectedIndex = 0;
            }

            if (!m_bUndoRedoInitialized)
            {
                InitializaUndoRedoEnvironment();
                m_bUndoRedoInitialized = true;
            }

            // The comparison ignores case, so "PIPE" or "pipe" also selects the pipe filter. Any
            // other value, including empty, keeps Accept hidden and the grid editable.
            if (0 == string.Compare(m_FilterType, "Pipe", true))
            {
                SetFilterForPipe();
            }
            else if (0 == string.Compare(m_FilterType, "Elbow", true))
            {
                SetFilterForElbow();
            }
            else if (0 == string.Compare(m_FilterType, "Coupling", true))
            {
                SetFilterForCoupling();
            }
            else
            {
                SetAcceptButtonVisibility(Visibility.Hidden);
            }

            // Crash Fix:Unable to create AdminTool from SolidWorks
            // delay the check to make sure Admin Tool has been opened
            Dispatcher.BeginInvoke(new Action(() => { CheckInvalidConfigComponents(); }));

            SWApiUtility.SetNormalCursor();
        }
        /// <summary>
        /// Walks the folder tree depth-first and appends to both lists across recursion: files of
        /// this folder first, then each subfolder. A part or assembly whose base name ends with a
        /// space is rejected and stored by file name only. For example, "Tee .sldprt" has base "Tee
        /// " and is rejected. Every other file is kept with its full path for import.
        /// </summary>
        private void BrowseFilesFromDirectory(string PathToSearch, ref List<string> filesFailed, ref List<string> filesUploaded)
        {
            string[] files = Directory.GetFiles(PathToSearch, "*.sldprt");
            string[] files2 = Directory.GetFiles(PathToSearch, "*.sldasm");
            string[] folders = Directory.GetDirectories(PathToSearch);

            for (int i = 0; i < files.Count(); i++)
            {
                // The name is cut after the last backslash, and the base name is cut before the
                // last dot. The search pattern guarantees a dot is present.
                int index = files[i].LastIndexOf("\\");
                string temp = files[i].Substring(index + 1);
                int index1 = temp.LastIndexOf(".");
                if (temp.Substring(0, index1).EndsWith(" "))
                    filesFailed.Add(temp);
                else
                    filesUploaded.Add(files[i]);
            }

            for (int i = 0; i < files2.Count(); i++)
            {
                int index = files2[i].LastIndexOf("\\");
                string temp = files2[i].Substring(index + 1);
                int index1 = temp.LastIndexOf(".");
                if (temp.Substring(0, index1).EndsWith(" "))
                    filesFailed.Add(temp);
                else
                    filesUploaded.Add(files2[i]);
            }

            for (int i = 0; i < folders.Count(); i++)
            {
                string subDirectory = folders[i];
                BrowseFilesFromDirectory(subDirectory, ref filesFailed, ref filesUploaded);
            }

        }


        // check if every data grid row has configuration with invalid size values
        private void CheckInvalidConfigComponents()
        {
            if (dataGridMain.Items.Count > 0)
            {
                List<string> invalidPaths = new List<string>();
                foreach (var item in dataGridMain.Items)
                {
                    var rowView = (DataRowView)item;
                    DataRow row = rowView.Row;
                    double val = 0;
                    if (double.TryParse(row["Size1"].ToString(), out val))
                    {
                        if (val < 0 && !invalidPaths.Contains(row["Path"].ToString()))
                            invalidPaths.Add(row["Path"].ToString());
                    }
                    

                }

                if (invalidPaths.Count > 0)
                {
                    string message = MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_Invalid_Size_Configurations") + System.Environment.NewLine + System.Environment.NewLine;
                    string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    foreach (var path in invalidPaths)
                    {
                        message += path + System.Environment.NewLine;
                    }

                    MessageBox.Show(message, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        /// <summary>
        /// A filter counts as active when its maximum is not +infinity, its minimum is not
        /// -infinity, or its string is non-empty. Each active filter is reset to those neutral
        /// values. The original table is reloaded once, and only if at least one filter was active.
        /// </summary>
        private void CheckFilterIsOn(ManageLibraryDBModel model)
        {
            List<FilterData> fds = FilterDataMgr.GetInstance.GetFilterData;
            bool bNeedLoadOriTab = false;
            for (int i = 0; i < fds.Count; ++i)
            {
                if (fds[i].FilterMaxValue != Double.PositiveInfinity || fds[i].FilterMinValue != Double.NegativeInfinity || fds[i].FilterStrValue != "")
                {
                    bNeedLoadOriTab = true;
                    fds[i].FilterMaxValue = Double.PositiveInfinity;
                    fds[i].FilterMinValue = Double.NegativeInfinity;
                    fds[i].FilterStrValue = "";
                }
            }
            if (bNeedLoadOriTab)
            {
                model.LoadOriginalTable();
            }
        }

        /// <summary>
        /// Fills a header filter combo with the values of the clicked column. An empty entry is
        /// inserted at index 0 so the user can pick a blank filter. It always returns 0.
        /// </summary>
        private int FillConfigNameToComboBox(ComboBox cmBox, DependencyObject dep)
        {
            string colName = GetColHeaderName(dep);
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            List<string> arrStr = model.GetDataTableRowByColumnName(colName);
            arrStr.Insert(0, "");
            cmBox.ItemsSource = arrStr;
            return 0;
        }
        #endregion

        #region Mouse Event

        /// <summary>
        /// Toggles a header's filter. The click is marked handled first so it does not reach the
        /// column header. The branch is chosen by which control the header contains: a
        /// component-type combo, a string filter combo, or numeric From/To boxes. The filter icon
        /// is then flipped, except on the early returns. Any exception is caught and ignored.
        /// </summary>
        private void ImageFilter_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                var model = (ManageLibraryDBModel)DataContext;

                DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                object objComboBoxComptType = this.GetControlObject(oriDep, "comboComptType");
                if (objComboBoxComptType != null)
                {
                    ComboBox comboBox = objComboBoxComptType as ComboBox;
                    if (comboBox != null)
                    {
                        // In route-spec mode the type dropdown stays closed and the click does
                        // nothing further.
                        if (m_IsCompTypeUIOpen)
                        {
                            m_setComptTypeUI = comboBox;

                            System.Windows.Controls.ItemsControl itemConpTypesCtl = comboBox.FindName("comptTypesCtl") as System.Windows.Controls.ItemsControl;

                            // Types are reloaded before binding, so the dropdown lists the types
                            // present in the current data.
                            model.ReloadAllComponentType();
                            itemConpTypesCtl.ItemsSource = ((ManageLibraryDBModel)(this.DataContext)).AvailableComptTypes;

                            comboBox.Visibility = Visibility.Visible;
                            comboBox.IsDropDownOpen = true;
                        }
                        return;
                    }
                }

                object objComboBox = this.GetControlObject(oriDep, "ComboBoxFilter");
                if (objComboBox != null)
                {
                    ComboBox comboBox = objComboBox as ComboBox;
                    if (comboBox != null)
                    {
                        // A hidden combo means the string filter is off, so this branch turns it
                        // on. The else branch turns it off by clearing the text, hiding the combo
                        // and delete icon, and running an empty filter for the column.
                        if (Visibility.Hidden == comboBox.Visibility)
                        {
                            string strColName = GetColHeaderName(oriDep);

                            // for component schedule , should reset filter list
                            if (0 == string.Compare(strColName, "ComponentSchedule", true) && Visibility.Visible == btnAccept.Visibility)
                            {
                                ManageLibraryDBModel modle = this.DataContext as ManageLibraryDBModel;
                                modle.RunFilterString("ComponentSchedule", "%");
                            }


                            if (0 == string.Compare(strColName, "ComponentSubType", true))
                            {
                                if (!m_IsCompTypeUIOpen)
                                {
                                    return;
                                }
                            }

                            comboBox.Visibility = Visibility.Visible;

                            FillConfigNameToComboBox(comboBox, oriDep);
                            object objImageDelete = this.GetControlObject(oriDep, "ImageDelete");
                            {
                                if (objImageDelete != null)
                                {
                                    Image imgDelete = (Image)objImageDelete;
                                    if (imgDelete != null)
                                    {
                                        imgDelete.Visibility = Visibility.Visible;
                                    }
                                }
                            }
                            // For pipe standard
                            if (model.CheckSubType(strColName))
                                return;
                        }
                        else
                        {
                            comboBox.Text = "";

                            comboBox.Visibility = Visibility.Hidden;
                            object objImageDelete = this.GetControlObject(oriDep, "ImageDelete");
                            {
                                if (objImageDelete != null)
                                {
                                    Image imgDelete = (Image)objImageDelete;
                                    if (imgDelete != null)
                                    {
                                        imgDelete.Visibility = Visibility.Hidden;
                                    }
                                }

                            }
                            string strColName = GetColHeaderName(oriDep);
                            ((ManageLibraryDBModel)this.DataContext).RunFilterString(strColName, "");

                        }
                    }
                }
                else
                {
                    // Numeric column. A visible delete icon means a range filter is on, so it is
                    // removed by hiding the boxes and filtering from -infinity to +infinity.
                    // Otherwise the Size1 header's From/To texts are blanked, whichever column was
                    // clicked, and the boxes are shown.
                    object objImageDelete = this.GetControlObject(oriDep, "ImageDelete");
                    if (objImageDelete != null)
                    {
                        Image imgDelete = (Image)objImageDelete;
                        if (Visibility.Visible == imgDelete.Visibility)
                        {
                            imgDelete.Visibility = Visibility.Hidden;
                            ShowSizeNumberColumn(sender, (DependencyObject)e.OriginalSource, false);

                            double dMin = Double.NegativeInfinity;
                            double dMax = Double.PositiveInfinity;
                            string strColName = GetColHeaderName(oriDep);
                            ((ManageLibraryDBModel)this.DataContext).RunFilterDecimal(strColName, dMin, dMax);
                        }
                        else
                        {
                            imgDelete.Visibility = Visibility.Visible;
                            foreach (DataGridColumn column in dataGridMain.Columns)
                            {
                                myTemplateHeader myHeader = column.Header as myTemplateHeader;
                                if (myHeader != null && "Size1" == myHeader.HeadName)
                                {
                                    myHeader.SizeFrom = "";
                                    myHeader.SizeTo = "";
                                }
                            }

                            ShowSizeNumberColumn(sender, (DependencyObject)e.OriginalSource, true);
                        }
                    }
                }

                // Walks up from the clicked image to the ContentPresenter holding the header
                // object. It then swaps the icon between the plain and in-use images and raises
                // the change so the binding updates.
                DependencyObject parent = (DependencyObject)sender;
                while (parent != null && !(parent is ContentPresenter))
                {
                    parent = VisualTreeHelper.GetParent(parent);
                }
                myTemplateHeader header = (myTemplateHeader)((ContentPresenter)parent).Content;
                if (header.ImageFilterPath == ImageResourceUtility.ImageFilter)
                {
                    header.ImageFilterPath = ImageResourceUtility.ImageFilterInUse;
                }
                else
                {
                    header.ImageFilterPath = ImageResourceUtility.ImageFilter;
                }
                header.RunPropertyChanged("ImageFilterPath");
            }
            catch (Exception ex)
            { 
            }

        }
        /// <summary>
        /// Clears one column's filter according to the model's filter type. String: hide the combo
        /// and run an empty string filter. Decimal: hide the boxes and run an unbounded range. Any
        /// other type: hide both without running a filter. The icon always goes back to the plain
        /// filter image.
        /// </summary>
        private void ImageDelete_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Image imgDelete = sender as Image;
            if (imgDelete != null)
            {
                imgDelete.Visibility = Visibility.Hidden;
            }

            DependencyObject oriDep = (DependencyObject)e.OriginalSource;

            string strColName = GetColHeaderName(oriDep);
            EnumUtility.FilterType_e eFilterType = ((ManageLibraryDBModel)this.DataContext).GetColumnFilterType(strColName);
            if ( eFilterType == EnumUtility.FilterType_e.swFilterString)
            {
                object objComboBox = this.GetControlObject(oriDep, "ComboBoxFilter");
                if (objComboBox != null)
                {
                    ComboBox comboBox = (ComboBox)objComboBox;
                    if (comboBox != null)
                    {
                        comboBox.Text = "";
                        comboBox.Visibility = Visibility.Hidden;
                    }
                }
                ((ManageLibraryDBModel)this.DataContext).RunFilterString(strColName, "");
            }
            else if (eFilterType == EnumUtility.FilterType_e.swFilterDecimal)
            {
                ShowSizeNumberColumn(sender, (DependencyObject)e.OriginalSource, false);

                double dMin = Double.NegativeInfinity;
                double dMax = Double.PositiveInfinity;
                ((ManageLibraryDBModel)this.DataContext).RunFilterDecimal(strColName, dMin, dMax);
            }
            else
            {
                object objComboBox = this.GetControlObject(oriDep, "ComboBoxFilter");
                if (objComboBox != null)
                {
                    ComboBox comboBox = (ComboBox)objComboBox;
                    if (comboBox != null)
                    {
                        comboBox.Text = "";
                        comboBox.Visibility = Visibility.Hidden;
                    }
                }
                ShowSizeNumberColumn(sender, (DependencyObject)e.OriginalSource, false);
            }

            object objImageFilter = this.GetControlObject(oriDep, "ImageFilter");
            if (objImageFilter != null)
            {
                Image imgFilter = (Image)objImageFilter;
                if (imgFilter != null)
                {
                    UpdatePicture(imgFilter, ImageResourceUtility.ImageFilter);
                }
            }
            e.Handled = true;
        }
        /// <summary>
        /// Adds an attribute column. After 4 added columns it only shows a warning. Otherwise it
        /// opens the attribute window in add mode, listing the attributes the model still offers.
        /// Nothing opens when that list is empty. The window receives this control through
        /// SetManageLibraryDB.
        /// </summary>
        private void ImageAdd_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;

            if (this.m_columnCreater.m_iAddedColumns >= 4)
            {
                string strTitle = MelmeTia.Resources.RTCSResource.LoadResource("Admin_Warning_MaxNewColumn");
                string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(strTitle, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return;
            }
            List<string> arrAttributes = model.GetNeedAddAttribute();
            if (arrAttributes.Count > 0)
            {
                if (null != myAttributeWin)
                {
                    myAttributeWin.Close();
                }
                myAttributeWin = new AttributeWindow();

                myAttributeWin.IsAddNewColumn = true;

                if (arrAttributes.Count > 0)
                {
                    myAttributeWin.AddComboBoxItem(arrAttributes);
                }

                myAttributeWin.Owner = m_Owner; 
                myAttributeWin.SetManageLibraryDB( this );
                myAttributeWin.SetComboBoxEditable(false);
                myAttributeWin.SetWindType(EnumUtility.AttributeWindType_e.e_AddorDelete);
                myAttributeWin.ShowDialog();
            }
        }
        /// <summary>
        /// Opens the attribute window in mapping mode for the clicked column. It requires grid rows
        /// and loaded tables; each early return leaves the click unhandled.
        /// </summary>
        private void ImageSetting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (dataGridMain.Items.Count <= 0)
            {
                return;
            }

            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return;
            }

            if (false == model.IsGridLoadedTables())
            {
                return;
            }

            List<string> arrAttributes = model.GetMappingAttributes();
            if (arrAttributes.Count > 0)
            {
                if (null != myAttributeWin)
                {
                    myAttributeWin.Close();
                }
                myAttributeWin = new AttributeWindow();

                myAttributeWin.IsAddNewColumn = false;

                if (arrAttributes.Count > 0)
                {
                    myAttributeWin.AddComboBoxItem(arrAttributes);
                }

                DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                myAttributeWin.CurrentColumnName = GetColHeaderName(oriDep);


                myAttributeWin.SetManageLibraryDB(this );
                myAttributeWin.SetComboBoxEditable(false);
                myAttributeWin.SetWindType(EnumUtility.AttributeWindType_e.e_Mapping);
                myAttributeWin.Owner = m_Owner;
                myAttributeWin.ShowDialog();
            }

            e.Handled = true;
        }
        #endregion

        #region Key down event
        /// <summary>
        /// Only the left Ctrl key is checked. Ctrl+Z runs Undo and Ctrl+Y runs Redo, both through
        /// the model so the buttons stay in sync.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.Z)
            {
                Undo();
                e.Handled = true;
            }
            if (Keyboard.IsKeyDown(Key.LeftCtrl) && e.Key == Key.Y)
            {
                Redo();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Return applies the combo's typed text as the string filter of the header column that
        /// holds the combo.
        /// </summary>
        private void ComboBoxFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                ComboBox comboBox = (ComboBox)sender;
                if (comboBox == null)
                {
                    return;
                }
                string str = comboBox.Text;
                DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                string strColName = "";
                strColName = GetColHeaderName(oriDep);

                ((ManageLibraryDBModel)this.DataContext).RunFilterString(strColName, str);
            }
        }

        /// <summary>
        /// A null selection is ignored, which happens when the items are replaced. The empty entry
        /// added by FillConfigNameToComboBox is not null, so picking it runs an empty filter. In
        /// route-spec mode the value is passed as a one-item list, which uses the model's list
        /// overload instead of the string overload.
        /// </summary>
        private void ComboBoxFilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            if (comboBox == null)
            {
                return;
            }

            if (comboBox.SelectedItem != null)
            {
                string str = comboBox.SelectedItem.ToString();
                DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                string strColName = "";
                strColName = GetColHeaderName(oriDep);
                ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                if (Visibility.Visible == btnAccept.Visibility)
                {
                    List<string> list = new List<string>();
                    list.Add(str);
                    model.RunFilterString(strColName, list);
                }
                else
                {
                    model.RunFilterString(strColName, str);
                }
            }

        }

        /// <summary>
        /// Same as the combo's Return handling, but for a text filter box.
        /// </summary>
        private void FilterStr_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                TextBox textBox = (TextBox)sender;
                if (textBox == null)
                {
                    return;
                }
                string str = textBox.Text;
                DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                string strColName = "";
                strColName = GetColHeaderName(oriDep);

                ((ManageLibraryDBModel)this.DataContext).RunFilterString(strColName, str);
            }
        }

        private void headerFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            string str = ((TextBox)sender).Text;
            double dFrom;
            if (str == "")
            {
                dFrom = System.Convert.ToDouble(Double.NegativeInfinity);
            }
            else
            {
                try
                {
                    dFrom = System.Convert.ToDouble(str);
                }
                catch
                {
                    MessageBox.Show("the type in data is invalid!");
                    return;
                }
            }

            DependencyObject oriDep = (DependencyObject)e.OriginalSource;
            object objHeaderTo = this.GetControlObject(oriDep, "headerTo");
            double dTo = 0;
            if (objHeaderTo != null)
            {
                string strTo = ((TextBox)objHeaderTo).Text;
                if (strTo == "")
                {
                    dTo = System.Convert.ToDouble(Double.PositiveInfinity);
                }
                else
                {
                    try
                    {
                        dTo = System.Convert.ToDouble(strTo);
                    }
                    catch
                    {
                        MessageBox.Show("the type in data is invalid!");
                        return;
                    }
                }
            }

            string strColName = "";
            strColName = GetColHeaderName(oriDep);
            ((ManageLibraryDBModel)this.DataContext).RunFilterDecimal(strColName, dFrom, dTo);
        }

        /// <summary>
        /// Mirror of headerFrom_KeyDown. Here the To box is read from the sender, and From is found
        /// in the same header. A missing From box leaves the lower bound at -infinity.
        /// </summary>
        private void headerTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key != Key.Return)
            {
                return;
            }

            string strTo = ((TextBox)sender).Text;
            double dTo;
            if (strTo == "")
            {
                dTo = System.Convert.ToDouble(Double.PositiveInfinity);
            }
            else
            {
                try
                {
                    dTo = System.Convert.ToDouble(strTo);
                }
                catch
                {
                    MessageBox.Show("the type in data is invalid!");
                    return;
                }
            }

            DependencyObject oriDep = (DependencyObject)e.OriginalSource;
            object objHeaderFrom = this.GetControlObject(oriDep, "headerFrom");
            double dFrom = Double.NegativeInfinity;
            if (objHeaderFrom != null)
            {
                string str = ((TextBox)objHeaderFrom).Text;
                if (str == "")
                {
                    dFrom = System.Convert.ToDouble(Double.NegativeInfinity);
                }
                else
                {
                    try
                    {
                        dFrom = System.Convert.ToDouble(str);
                    }
                    catch
                    {
                        MessageBox.Show("the type in data is invalid!");
                        return;
                    }
                }
            }

            string strColName = "";
            strColName = GetColHeaderName(oriDep);
            ((ManageLibraryDBModel)this.DataContext).RunFilterDecimal(strColName, dFrom, dTo);
        }
        /// <summary>
        /// Backspace is also let through. The "-" and "+" accepted are only the numeric-keypad
        /// keys. Every other key, arrows and Delete included, is marked handled so it never reaches
        /// the box.
        /// </summary>
        private void textboxNumber_KeyDown(object sender, KeyEventArgs e)
        {
            // allow digits, "." "-" "+" and Tab
            if ((e.Key < Key.D0 || e.Key > Key.D9) && e.Key != Key.Decimal && e.Key != Key.Subtract && e.Key != Key.Add
                && e.Key != Key.Tab && e.Key != Key.OemPeriod)
            {
                if (e.Key < Key.NumPad0 || e.Key > Key.NumPad9)
                {
                    if (Key.Back != e.Key)
                    {
                        e.Handled = true;
                    }
                }
            }

        }
        #endregion

        #region Click event

        /// <summary>
        /// Dispatches by button name. OK closes the type dropdown before the model applies the
        /// checked types.
        /// </summary>
        private void btnComptTypeButton_Click(object sender, RoutedEventArgs e)
        {
            string sButton = (sender as Button).Name;
            switch (sButton)
            {
                case "btnComptTypeAll":
                    ((ManageLibraryDBModel)this.DataContext).CheckAllComponentType();
                    break;
                case "btnComptTypeNone":
                    ((ManageLibraryDBModel)this.DataContext).DeCheckAllComponentType();
                    break;
                case "btnComptTypeOK":
                    {

                        if (null != m_setComptTypeUI)
                        {
                            m_setComptTypeUI.IsDropDownOpen = false;
                        }

                        ((ManageLibraryDBModel)this.DataContext).ComponentTypeOKClick();
                    }

                    break;
            }
        }
        /// <summary>
        /// Dispatches by menu item name. Open Part requires a running, visible application of a
        /// valid build. It joins the row's relative Path to the library path and reports the full
        /// path if that file is missing. Refresh and Load Default call RefreshDataGrid with false
        /// and true. Delete acts only when the menu was opened on a column header.
        /// </summary>
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            string strObjectName = (sender as MenuItem).Name;
            switch (strObjectName)
            {
                case "menuCopy":
                    {
                        ApplicationCommands.Copy.Execute(null, dataGridMain);
                        break;
                    }
                case "menuPaste":
                    {
                        ApplicationCommands.Paste.Execute(null, dataGridMain);
                        break;
                    }
                case "menuUndo":
                    {
                        Undo();
                        break;
                    }
                case "menuOpenPart":
                    {
                        // IsSldWorksOpen must return exactly 1. Any other value shows the
                        // run-application message.
                        if (1 == SWApiUtility.IsSldWorksOpen() && SWApiUtility.IsSwWindowVisible() )
                        {
                            if (!SWApiUtility.IsSldWorksBuildValid())
                            {
                                MessageBox.Show(MelmeTia.Resources.RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"),
                                                MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                                MessageBoxButton.OK, MessageBoxImage.Information);
                                break;
                            }

                            SWApiUtility.SetWaitCursor();
                            // Only the row of the first selected cell is opened.
                            if (dataGridMain.SelectedCells.Count > 0)
                            {
                                var curCellInfoList = dataGridMain.SelectedCells[0];
                                object item = curCellInfoList.Item;
                                if (item != null)
                                {
                                    DataRowView rowView = (DataRowView)item;
                                    string strPath = rowView.Row["Path"].ToString();
                                    strPath = PipingDBUtility.RoutingLibraryPath + "\\" + strPath;
                                    if (false == File.Exists(strPath))
                                    {
                                        SWApiUtility.SetNormalCursor();
                                        string strInvalidPath = MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_PartPath_Invalid");

                                        strInvalidPath = strInvalidPath + strPath;
                                        string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                                        MessageBox.Show(strInvalidPath, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                                        break;
                                    }

                                    AdminToolUtility.OpenPart(SWApiUtility.GetSWAppObject(), strPath);
                                }
                            }
                            SWApiUtility.SetNormalCursor();
                        }
                        else
                        {
                            MessageBox.Show(MelmeTia.Resources.RTCSResource.LoadResource("CMM_OpenPartError_RunSld"), 
                                            MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                            MessageBoxButton.OK, MessageBoxImage.Information);
                        }

                        break;
                    }
                case "menuFreshPart":
                    {
                        ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                        model.RefreshDataGrid(false);
                        break;
                    }
                case "menuLoadDefault":
                    {
                        ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                        model.RefreshDataGrid(true);
                        break;
                    }
                case "menudelete":
                    {
                        SWApiUtility.SetWaitCursor();
                        DependencyObject oriDep = (DependencyObject)e.OriginalSource;
                        // The click source is a menu item, so the tree is walked up to the
                        // ContextMenu to reach its PlacementTarget, which is the header that was
                        // right-clicked.
                        while (oriDep != null && !(oriDep is ContextMenu))
                        {
                            oriDep = VisualTreeHelper.GetParent(oriDep);
                        }
                        if (oriDep != null)
                        {
                            var menu = (ContextMenu)oriDep;
                            if (menu.PlacementTarget is System.Windows.Controls.Primitives.DataGridColumnHeader)
                            {
                                myTemplateHeader header = (myTemplateHeader)((System.Windows.Controls.Primitives.DataGridColumnHeader)menu.PlacementTarget).Content;
                                if (header != null)
                                {
                                    DeleteColumn(header.HeadName);
                                }
                            }

                        }
                        SWApiUtility.SetNormalCursor();
                    }
                    break;

            }

        }
        /// <summary>
        /// Opens the component type editor modally. Afterwards the window is reactivated and the
        /// grid refreshed without a default reload, so type changes show at once.
        /// </summary>
        private void btnInitData_Click(object sender, RoutedEventArgs e)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;

            var componentTypeEditor = new ComponentTypeEditor(this);
            componentTypeEditor.InitCompTypeDataGridTable();

            componentTypeEditor.Owner = m_Owner;
            componentTypeEditor.ShowDialog();
            model.RequestActiveWind();
            model.RefreshDataGrid(false);

        }

        /// <summary>
        /// Shows the progress window in auto-load mode for the given file paths and blocks until it
        /// closes, then reactivates the window. It always returns 0. UserControl_Loaded uses it
        /// after both upload paths.
        /// </summary>
        public int AutoStartImport(List<string> arrExistTypeComponent)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;

            var progressBar = new SwProgressbarWin.ProgressbarWin();

            progressBar.parentUserControlModel = this.DataContext as MelmeTia.ManageLibraryDBModel;
            progressBar.IsAutoLoad = true;
            progressBar.arrExistTypeComponent = arrExistTypeComponent;
            progressBar.Owner = m_Owner;
            progressBar.ShowDialog();

            model.RequestActiveWind();

            return 0;
        }

        /// <summary>
        /// Manual import: the same progress window without auto-load. Its list box margin is
        /// shifted up for this layout.
        /// </summary>
        private void btnImportData_Click(object sender, RoutedEventArgs e)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;

            var progressBar = new SwProgressbarWin.ProgressbarWin();
            progressBar.lstbox.Margin = new Thickness(14, -34, 18, 6);

            progressBar.parentUserControlModel = this.DataContext as MelmeTia.ManageLibraryDBModel;

            progressBar.Owner = m_Owner;
            progressBar.ShowDialog();

            model.RequestActiveWind();
        }

        private void btnUpdateData_Click(object sender, RoutedEventArgs e)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;

            var updatingDataBar = new UpdateProgressBar();
            updatingDataBar.Owner = m_Owner;
            updatingDataBar.ShowDialog();

            model.RequestActiveWind();
        }


        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            ((ManageLibraryDBModel)this.DataContext).SaveTableDataToDB(true);
        }

        /// <summary>
        /// Saves the table, then stores the column layout as pre-existing, then asks the model to
        /// close. Saving first means the close never discards edits.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            {
                model.SaveTableDataToDB(true);
                m_columnCreater.SavePreExistingColumn();

                model.RequestCloseWind();
            }
        }

        /// <summary>
        /// In route-spec mode, Cancel clears the route data, the filter type and all filters, then
        /// raises the wizard event. Otherwise it calls SaveTableDataToDB(false) and asks whether to
        /// keep changed columns, saving the layout only on Yes. It then clears the change flag and
        /// closes.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            if ( Visibility.Visible == btnAccept.Visibility)
            {
                m_RouteSpecData.ClearAll();
                m_FilterType = string.Empty;
                ClearFilters();
                RaiseRequestShowRouteSpecWizard?.Invoke(this, e);

            }
            else
            {
                ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;

                model.SaveTableDataToDB(false);

          
                    if (m_columnCreater.m_bDataGridColumnChanged)
                    {
                        string strTitle = MelmeTia.Resources.RTCSResource.LoadResource("Admin_DataGridColumnChanged");
                        string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
                        MessageBoxResult msgRes = MessageBox.Show(strTitle, strCaption, MessageBoxButton.YesNo);
                        if (msgRes == MessageBoxResult.Yes)
                        {
                            m_columnCreater.SavePreExistingColumn();
                        }
                    }

                    m_columnCreater.m_bDataGridColumnChanged = false;

                    model.RequestCloseWind();
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            model.OnShowHelp();
    
        }
        #endregion
                
                #region Undo Redo
                /// <summary>
                /// Sets up the model's undo/redo and subscribes to its modification and
                /// table-change events. Both buttons start disabled until the first edit is
                /// recorded. It runs once per control through m_bUndoRedoInitialized, because a
                /// second call would add duplicate handlers.
                /// </summary>
                public void InitializaUndoRedoEnvironment()
                {
                    ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                    if (model == null)
                    {
                        return;
                    }

                    model.InitializaUndoRedoEnvironment();
                    model.RTDataOriginator.ModificationAdding += new EventHandler(OnModificationAdding);
                    model.RTDataOriginator.ModificationAdded += new EventHandler(OnModificationAdded);

                    this.btnUndo.IsEnabled = false;
                    this.btnRedo.IsEnabled = false;

                    ((ManageLibraryDBModel)this.DataContext).DataTableChangedEvent += new EventHandler(OnDataTableChanged);
                }

                private void btnUndo_Click(object sender, RoutedEventArgs e)
                {
                    Undo();
                }

                private void btnRedo_Click(object sender, RoutedEventArgs e)
                {
                    Redo();
                }

                /// <summary>
                /// The model runs the step and reports what remains possible, and both buttons
                /// follow those flags. Redo below works the same way.
                /// </summary>
                public void Undo()
                {
                    bool bCanUndo;
                    bool bCanRedo;

                    ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                    if (model == null)
                    {
                        return;
                    }

                    model.ExcuteUndo(out bCanUndo, out bCanRedo);
                    this.btnUndo.IsEnabled = bCanUndo;
                    this.btnRedo.IsEnabled = bCanRedo;
                }

                public void Redo()
                {
                    bool bCanUndo;
                    bool bCanRedo;

                    ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                    if (model == null)
                    {
                        return;
                    }

                    model.ExcuteRedo(out bCanUndo, out bCanRedo);
                    this.btnUndo.IsEnabled = bCanUndo;
                    this.btnRedo.IsEnabled = bCanRedo;
                }

                /// <summary>
                /// Redo is disabled as soon as a new modification starts being recorded. Undo is
                /// enabled once it has been recorded.
                /// </summary>
                private void OnModificationAdding(object sender, EventArgs e)
                {
                    this.btnRedo.IsEnabled = false;
                }

                private void OnModificationAdded(object sender, EventArgs e)
                {
                    this.btnUndo.IsEnabled = true;
                }
                /// <summary>
                /// Raised by the model through DataTableChangedEvent. Both buttons are disabled
                /// whenever the table is replaced.
                /// </summary>
                private void OnDataTableChanged(object sender, EventArgs e)
                {
                    this.btnUndo.IsEnabled = false;
                    this.btnRedo.IsEnabled = false;
                }

                #endregion

                #region Context menu opened
                /// <summary>
                /// Rebuilds the menu state on each opening. Undo follows the Undo button, and Paste
                /// needs text on the clipboard. Any Open Part item is removed first, so items from
                /// earlier openings never pile up. It is re-added from resources only when exactly
                /// one cell is selected in the column whose display name matches the component-name
                /// label.
                /// </summary>
                private void ContextMenu_Opened(object sender, RoutedEventArgs e)
                { 
                    ContextMenu menu = sender as ContextMenu;

                    List<MenuItem> arrDelMenu = new List<MenuItem>();
                    foreach (MenuItem menuItem in menu.Items)
                    {
                        if (menuItem.Name == "menuUndo")
                        {
                            menuItem.IsEnabled = btnUndo.IsEnabled;
                        }
                        if (menuItem.Name == "menuPaste")
                        {
                            menuItem.IsEnabled = true;
                            if (!Clipboard.ContainsText())
                            {
                                menuItem.IsEnabled = false;
                            }

                        }

                        if (menuItem.Name == "menuOpenPart")
                        {
                            arrDelMenu.Add(menuItem);
                        }
                    }

                    for (int i = 0; i < arrDelMenu.Count; i++)
                    {
                        menu.Items.Remove(arrDelMenu[i]);
                    }


                    if (dataGridMain.SelectedCells.Count == 1)
                    {
                       myTemplateHeader colHeader = (myTemplateHeader)dataGridMain.SelectedCells[0].Column.Header;
               
                        if (colHeader != null && colHeader.HeaderDisplayName.Equals(MelmeTia.Resources.RTCSResource.LoadResource("Admin_ColumnName_CompName")))
                        {
                            MenuItem menuOpen = (MenuItem)this.FindResource("menuItemOpen");
                            menu.Items.Add(menuOpen);
                        }
                    }

                }
                #endregion
        #region Protected function
        /// <summary>
        /// Shows or hides a header's numeric From/To boxes and "to" label. Showing attaches the
        /// digit-only key filter. Hiding clears the text and detaches it; the removal works because
        /// delegates for the same method and target compare equal. Paste is blocked on both boxes.
        /// Only showing touches the delete icon, so callers hide it themselves.
        /// </summary>
        private void ShowSizeNumberColumn(object sender, DependencyObject dep, bool bShow)
        {
            object objHeaderFrom = this.GetControlObject(dep, "headerFrom");
            if (objHeaderFrom != null)
            {
                TextBox textBox = (TextBox)objHeaderFrom;
                if (bShow)
                {
                    textBox.Visibility = Visibility.Visible;
                    textBox.KeyDown += new KeyEventHandler(textboxNumber_KeyDown);
                }
                else
                {
                    textBox.Text = "";
                    textBox.Visibility = Visibility.Hidden;
                    textBox.KeyDown -= new KeyEventHandler(textboxNumber_KeyDown);
                }
                textBox.AddHandler(CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(CommandForbidExecuted));
            }

            object objLabel = this.GetControlObject(dep, "labelTo");
            if (objLabel != null)
            {
                Label label = (Label)objLabel;
                if (bShow)
                {
                    label.Visibility = Visibility.Visible;
                }
                else
                {
                    label.Visibility = Visibility.Hidden;
                }
            }

            object objHeaderTo = this.GetControlObject(dep, "headerTo");
            if (objHeaderTo != null)
            {
                TextBox textBox = (TextBox)objHeaderTo;
                if (bShow)
                {
                    textBox.KeyDown += new KeyEventHandler(textboxNumber_KeyDown);
                    textBox.Visibility = Visibility.Visible;
                }
                else
                {
                    textBox.Text = "";
                    textBox.Visibility = Visibility.Hidden;
                    textBox.KeyDown -= new KeyEventHandler(textboxNumber_KeyDown);
                }
                textBox.AddHandler(CommandManager.PreviewExecutedEvent, new ExecutedRoutedEventHandler(CommandForbidExecuted));
            }
            if (bShow)
            {
                object objImageDelete = this.GetControlObject(dep, "ImageDelete");
                {
                    if (objImageDelete != null)
                    {
                        Image imgDelete = (Image)objImageDelete;
                        imgDelete.Visibility = Visibility.Visible;
                    }
                }
            }
        }

        /// <summary>
        /// Any cell edit marks the shared filter manager's cell-changed flag.
        /// </summary>
        private void dataGridMain_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            FilterDataMgr.GetInstance.DataTableCellValueChanged = true;
        }

        private void dataGridMain_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            
        }
        /// <summary>
        /// Cancels Paste on the numeric boxes, because pasted text would bypass the key filter.
        /// </summary>
        private void CommandForbidExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Command == ApplicationCommands.Paste)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Walks up to the DataGridHeaderBorder around the element and looks the name up in that
        /// border's name scope. It returns null when the element is not inside a column header.
        /// </summary>
        private object GetControlObject(DependencyObject dep, string strCompName)
        {
            while (dep != null && !(dep is Microsoft.Windows.Themes.DataGridHeaderBorder))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            Microsoft.Windows.Themes.DataGridHeaderBorder header = (Microsoft.Windows.Themes.DataGridHeaderBorder)dep;
            object obj = null;
            if (header != null)
            {
                obj = header.FindName(strCompName);
            }
            return obj;
        }

        /// <summary>
        /// Converts the display name to the database name and binds it. Only when the model reports
        /// the column as existing does it count toward the 4-column limit and return true.
        /// </summary>
        public bool AddNewDataGridColumn(string strColumn)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return false;
            }

            bool bExistCol;
            string strColumnDataBase = AdminToolUtility.GetDataBaseNameFromDisplay(strColumn);
            model.BindingNewColumn(strColumnDataBase, strColumn, out bExistCol);
            if (bExistCol)
            {
                m_columnCreater.m_iAddedColumns++;
                return true;
            }

            return false;
        }

        public Boolean IsAttributeExisted(string strColumn)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return false;
            }

            return model.IsAttributeExisted(strColumn);

        }

        public void MappingColumn(string strOriHeader, string strHeadName, string strColumnDisplay)
        {
            ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return;
            }
            model.MappingNewAttribute(strOriHeader, strHeadName, strColumnDisplay);
        }

        /// <summary>
        /// Removes the first column whose header HeadName matches. The layout is saved as
        /// pre-existing before removal and the attribute is dropped from the model. The
        /// added-column count never goes below zero. The break matters, because removing from
        /// Columns during the foreach would invalidate the enumeration.
        /// </summary>
        public void DeleteColumn(string strPropertyName)
        {
            foreach (DataGridColumn column in dataGridMain.Columns)
            {
                myTemplateHeader header = column.Header as myTemplateHeader;
                if (header != null && header.HeadName == strPropertyName)
                {
                    ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                    if (model == null)
                    {
                        return;
                    }
                    m_columnCreater.SavePreExistingColumn();

                    string strColumnDataBase = AdminToolUtility.GetDataBaseNameFromDisplay(strPropertyName);
                    model.RemoveAddedAttribute(strColumnDataBase);
                    dataGridMain.Columns.Remove(column);
                    {
                        if (m_columnCreater.m_iAddedColumns > 0)
                        {
                            m_columnCreater.m_iAddedColumns--;
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Returns the HeadName of the column header containing the element, or "" when it is
        /// outside a header. Filters use this name to pick the column.
        /// </summary>
        public string GetColHeaderName(DependencyObject dep)
        {
            string strColName = "";

            while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            System.Windows.Controls.Primitives.DataGridColumnHeader colHeader = (System.Windows.Controls.Primitives.DataGridColumnHeader)dep;
            if (colHeader != null)
            {
                strColName = ((myTemplateHeader)colHeader.Content).HeadName;
            }
            return strColName;
        }
        /// <summary>
        /// Sets the filter icon of the header containing the element and raises the change so the
        /// binding updates.
        /// </summary>
        public void UpdatePicture(object sender, string strImgName)
        {
            DependencyObject dep = (DependencyObject)sender;
            while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            System.Windows.Controls.Primitives.DataGridColumnHeader colHeader = (System.Windows.Controls.Primitives.DataGridColumnHeader)dep;
            if (colHeader != null)
            {
                myTemplateHeader header = (myTemplateHeader)colHeader.Content;
                header.ImageFilterPath = strImgName;
                header.RunPropertyChanged("ImageFilterPath");
            }
        }
        /// <summary>
        /// Deletes the grid's SelectedIndex row through the model. With nothing selected (-1) it
        /// only resets the cursor.
        /// </summary>
        private void rowmenudel_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            int rowIndex = dataGridMain.SelectedIndex;

            if (rowIndex != -1)
            {
                ManageLibraryDBModel model = this.DataContext as ManageLibraryDBModel;
                if (model == null)
                {
                    return;
                }
                model.DeleteRowNotify(rowIndex);
            }
            SWApiUtility.SetNormalCursor();

        }

        /// <summary>
        /// This Method is called to buttontext on LibraryManager for display underline
        /// </summary>
        /// <param name="bUnderLine">Is True then its underlined</param>
        private void InitControlName(bool bUnderLine)
        {
            // Each button gets a wrapping TextBlock built from its resource key, underlined when
            // bUnderLine is true. These keys are the same ones used for the shortcut labels in
            // DoInitialize.
            var btnTextBlock1 = SWApiUtility.GetTextBlockString("Admin_ButtonStr_TypeEdit", bUnderLine);
            btnTextBlock1.TextWrapping = TextWrapping.Wrap;
            btnInitData.Content = btnTextBlock1;

            var btnTextBlock2 = SWApiUtility.GetTextBlockString("ADMIN_String_ImportData", bUnderLine);
            btnTextBlock2.TextWrapping = TextWrapping.Wrap;
            this.btnImportData.Content = btnTextBlock2;

            var btnTextBlock3 = SWApiUtility.GetTextBlockString("ADMIN_String_UpdateData", bUnderLine);
            btnTextBlock3.TextWrapping = TextWrapping.Wrap;
            this.btnUpdateData.Content = btnTextBlock3;
                
            var btnTextBlock4 = SWApiUtility.GetTextBlockString("ADMIN_String_Undo", bUnderLine);
            btnTextBlock4.TextWrapping = TextWrapping.Wrap;
            this.btnUndo.Content = btnTextBlock4;

            var btnTextBlock5 = SWApiUtility.GetTextBlockString("ADMIN_String_Redo", bUnderLine);
            btnTextBlock5.TextWrapping = TextWrapping.Wrap;
            this.btnRedo.Content = btnTextBlock5;

            var btnTextBlock6 = SWApiUtility.GetTextBlockString("CMM_String_Save", bUnderLine);
            btnTextBlock6.TextWrapping = TextWrapping.Wrap;
            this.btnSave.Content = btnTextBlock6;

            var btnTextBlock7 = SWApiUtility.GetTextBlockString("CMM_String_OK", bUnderLine);
            btnTextBlock7.TextWrapping = TextWrapping.Wrap;
            this.btnOk.Content = btnTextBlock7;

            var btnTextBlock8 = SWApiUtility.GetTextBlockString("CMM_String_Cancel", bUnderLine);
            btnTextBlock8.TextWrapping = TextWrapping.Wrap;
            this.btnCancel.Content = btnTextBlock8;

            var btnTextBlock9 = SWApiUtility.GetTextBlockString("CMM_String_Help", bUnderLine);
            btnTextBlock9.TextWrapping = TextWrapping.Wrap;
            this.btnHelp.Content = btnTextBlock9;

            var btnTextBlock10 = SWApiUtility.GetTextBlockString("Label_RouteProperties_AcceptButton", bUnderLine);
            btnTextBlock10.TextWrapping = TextWrapping.Wrap;
            this.btnAccept.Content = btnTextBlock10;
        }

        /// <summary>
        /// Called by the hosting window. When either Alt key is up the underlines are removed. It
        /// always returns 0.
        /// </summary>
        public int MainWindowPreviewKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyboardDevice.IsKeyUp(Key.LeftAlt) || e.KeyboardDevice.IsKeyUp(Key.RightAlt))
            {
                InitControlName(false);
            }
            return 0;
        }
        public int MainWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            //支持快捷键
            try
            {
                // A shortcut fires only while Alt is the sole modifier. Underlines are cleared
                // before the action runs, and only the first matching key runs. Alt with no
                // matching key shows the underlines instead. Exceptions are caught, and the method
                // always returns 0.
                bool bFind = false;
                for (int i = 0; i < this.m_arrShortCutKey.Count; i++)
                {
                    if (e.KeyboardDevice.IsKeyDown(m_arrShortCutKey[i].CurKey) && Keyboard.Modifiers == ModifierKeys.Alt)
                    {
                        InitControlName(false);
                        m_arrShortCutKey[i].Excute();
                        bFind = true;
                        break;
                    }
                }
                if (bFind == false && Keyboard.Modifiers == ModifierKeys.Alt)
                {
                    InitControlName(true);
                }
            }
            catch
            {
                
            }
            return 0;
        }
        #endregion

        /// <summary>
        /// Requires a selected row. It clears the filter type and filter values, then rejects a
        /// numeric Size1 of zero or less. The rows' Path, SwDocID, schedule, BendAngle,
        /// ComponentClass and BendRadius go into m_RouteSpecData before the wizard event is raised.
        /// </summary>
        private void btnAccept_Click(object sender, RoutedEventArgs e)
        {
            string strCaption = MelmeTia.Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption");
            if (-1 == dataGridMain.SelectedIndex)
            {
                MessageBox.Show(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_Select_Component_Configuration"), 
                    strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            m_FilterType = string.Empty;
            ClearFilters();

            ManageLibraryDBModel model = (ManageLibraryDBModel)dataGridMain.DataContext;
            if (model != null)
            {
                var strData = model.GetDataTableRowByColumnNameAndIndex("Size1", dataGridMain.SelectedIndex);

                double outSize = 0;
                if (double.TryParse(strData, out outSize) && outSize <= 0)
                {
                    MessageBox.Show(string.Format(MelmeTia.Resources.RTCSResource.LoadResource("ADMIN_Selected_Invalid_Size_Configuration"), Environment.NewLine), 
                        strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                
                m_RouteSpecData.ClearAll();
                m_RouteSpecData.path = model.GetDataTableRowByColumnNameAndIndex("Path", dataGridMain.SelectedIndex);
                m_RouteSpecData.swDocID = model.GetDataTableRowByColumnNameAndIndex("SwDocID", dataGridMain.SelectedIndex);

                // Schedule source depends on the pipe standard. Empty or Schedule_string reads
                // ComponentSchedule. Any other standard cuts a token out of ConfigName, and no
                // match gives empty.
                if (m_PipeStandard == string.Empty)
                {
                    string schedule = model.GetDataTableRowByColumnNameAndIndex("ComponentSchedule", dataGridMain.SelectedIndex);
                    if (schedule != string.Empty)
                    {
                        m_RouteSpecData.schedule = schedule;
                    }
                    else
                    {
                        m_RouteSpecData.schedule = string.Empty;
                    }
                }
                else if (m_PipeStandard == Schedule_string)
                {
                    m_RouteSpecData.schedule = model.GetDataTableRowByColumnNameAndIndex("ComponentSchedule", dataGridMain.SelectedIndex);
                }
                else
                {
                    // Example: standard "DN" and ConfigName "DN 50, PN16". The match is found,
                    // Substring(2) gives " 50, PN16", Trim gives "50, PN16", the scan stops at the
                    // comma at i=2, and the result is "DN" + "50" = "DN50".
                    string configName = model.GetDataTableRowByColumnNameAndIndex("ConfigName", dataGridMain.SelectedIndex);
                    int iStandardIdx = configName.IndexOf(m_PipeStandard, StringComparison.InvariantCultureIgnoreCase);
                    if (-1 != iStandardIdx)
                    {
                        configName = configName.Substring(m_PipeStandard.Length);
                        configName = configName.Trim();
                        int i = 0;
                        for (; i < configName.Length; ++i)
                        {
                            if (' ' == configName[i] || ',' == configName[i])
                            {
                                break;
                            }
                        }
                        configName = configName.Substring(0, i);
                        configName = m_PipeStandard + configName;
                    }
                    else
                    {
                        configName = string.Empty;
                    }
                    m_RouteSpecData.schedule = configName;
                }

                m_RouteSpecData.bendAngle = model.GetDataTableRowByColumnNameAndIndex("BendAngle", dataGridMain.SelectedIndex);
                m_RouteSpecData.couplingClass = model.GetDataTableRowByColumnNameAndIndex("ComponentClass", dataGridMain.SelectedIndex);
                var bendRadius = model.GetDataTableRowByColumnNameAndIndex("BendRadius", dataGridMain.SelectedIndex);
                // Bend radius is converted from inches to millimetres before it is stored.
                string useMM = SWApiUtility.ConvertTo(bendRadius, e_UnitType.e_Inch, e_UnitType.e_Millimeter, false);
                m_RouteSpecData.bendRadius = useMM;

            }
            if (RaiseRequestShowRouteSpecWizard != null)
                RaiseRequestShowRouteSpecWizard(this, e);
        }
        /// <summary>
        /// Resets every active filter in the shared manager to neutral values, like
        /// CheckFilterIsOn, but does not reload the table.
        /// </summary>
        private void ClearFilters()
        {
            List<FilterData> fds = FilterDataMgr.GetInstance.GetFilterData;
            for (int i = 0; i < fds.Count; ++i)
            {
                if (fds[i].FilterMaxValue != Double.PositiveInfinity || fds[i].FilterMinValue != Double.NegativeInfinity || fds[i].FilterStrValue != "")
                {
                    fds[i].FilterMaxValue = Double.PositiveInfinity;
                    fds[i].FilterMinValue = Double.NegativeInfinity;
                    fds[i].FilterStrValue = "";
                }
            }
        }
        public ManageLibraryDB.RouteSpecEventArgs GetRouteSpecData()
        {
            return m_RouteSpecData;
        }

        /// <summary>
        /// Visible enters route-spec mode: a read-only grid with single full-row selection, and OK,
        /// Save, init, import and update disabled. It also blocks the type dropdown, shows the
        /// selection prompt and attaches the selection handler. Hidden restores editing only if
        /// that handler was attached. When connected, Accept takes the init button's position, and
        /// the unit text takes the import button's position while visible.
        /// </summary>
        private void SetAcceptButtonVisibility(Visibility visible)
        {
            btnAccept.Visibility = visible;
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                btnAccept.Margin = btnInitData.Margin;
                if (Visibility.Visible == btnAccept.Visibility)
                    this.txtCurUnit.Margin = this.btnImportData.Margin;
            }

            if (Visibility.Visible == visible)
            {
                // Fixed unit-text position in route-spec mode. It overrides the connected-layout
                // margin set just above.
                this.txtCurUnit.Margin = new Thickness(5, 310, 0, 0);
                dataGridMain.SelectionUnit = DataGridSelectionUnit.FullRow;
                dataGridMain.SelectionMode = DataGridSelectionMode.Single;
                dataGridMain.IsReadOnly = true;

                btnOk.IsEnabled = false;
                btnSave.IsEnabled = false;

                btnInitData.IsEnabled = false;
                btnImportData.IsEnabled = false;
                btnUpdateData.IsEnabled = false;

                m_IsCompTypeUIOpen = false;

                CurrentSelection.Text = string.Empty;

                CurrentSelection.Visibility = Visibility.Visible;
                
                string strText = string.Empty;
                if ( 0 == string.Compare(m_FilterType,"Pipe",true) || 0 == string.Compare(m_FilterType,"Elbow",true))
                {
                    strText = m_PipeSelection;
                }
                else if ( 0 == string.Compare(m_FilterType,"Coupling",true) )
                {
                    strText = m_CouplingSelection;
                }
                CurrentSelection.Text = strText;
                dataGridMain.SelectedCellsChanged += dataGridMain_SelectedCellsChanged;
                m_bEventAdded = true;
            }
            else
            {
                if (m_bEventAdded)
                {
                    dataGridMain.SelectionUnit = DataGridSelectionUnit.CellOrRowHeader;
                    dataGridMain.SelectionMode = DataGridSelectionMode.Extended;
                    dataGridMain.IsReadOnly = false;
                    btnOk.IsEnabled = true;
                    btnSave.IsEnabled = true;

                    btnInitData.IsEnabled = true;
                    btnImportData.IsEnabled = true;
                    btnUpdateData.IsEnabled = true;

                    m_IsCompTypeUIOpen = true;
                    m_LastFilterType = string.Empty;

                    CurrentSelection.Visibility = Visibility.Hidden;

                    dataGridMain.SelectedCellsChanged -= dataGridMain_SelectedCellsChanged;

                    m_bEventAdded = false;
                }
            }
        }
        /// <summary>
        /// Enters route-spec mode first, then asks the model for the pipe filter. On false the mode
        /// stays on, but m_LastFilterType is not updated, so the selection text shows only the file
        /// name. On success the type dropdown is closed and the component types applied.
        /// </summary>
        private void SetFilterForPipe()
        {
            SetAcceptButtonVisibility(Visibility.Visible);

            if (false == ((ManageLibraryDBModel)(this.DataContext)).SetRouteSpecPipeFilter())
            {
                return;
            }

            if (null != m_setComptTypeUI)
            {
                m_setComptTypeUI.IsDropDownOpen = false;
            }

            ((ManageLibraryDBModel)this.DataContext).ComponentTypeOKClick();
            m_LastFilterType = m_FilterType;
        }
        private void SetFilterForElbow()
        {
            SetAcceptButtonVisibility(Visibility.Visible);

            if (false == ((ManageLibraryDBModel)(this.DataContext)).SetRouteSpecElbowFilter())
            {
                return;
            }

            if (null != m_setComptTypeUI)
            {
                m_setComptTypeUI.IsDropDownOpen = false;
            }

            ((ManageLibraryDBModel)this.DataContext).ComponentTypeOKClick();
            // With the Schedule_string standard, ComponentSchedule is filtered by both the given
            // schedule and its number alone. For example, "Sch 40" is lowercased to "sch 40", and
            // the text after "sch" trims to "40", so the filter list is ["Sch 40", "40"].
            List<string> schedule = new List<string>();
            if (m_PipeStandard == Schedule_string)
            {
                schedule.Add(m_FilterSchedule);

                m_FilterSchedule = m_FilterSchedule.ToLower();
                int iScheduleIdx = m_FilterSchedule.IndexOf("sch", 0, StringComparison.InvariantCultureIgnoreCase);
                if (-1 != iScheduleIdx)
                {
                    m_FilterSchedule = m_FilterSchedule.Substring(iScheduleIdx + 3);
                    m_FilterSchedule = m_FilterSchedule.Trim();
                    schedule.Add(m_FilterSchedule);
                }

                ((ManageLibraryDBModel)this.DataContext).RunFilterString("ComponentSchedule", schedule);
            }
            // Cleared after use so a later elbow filter does not reuse an old schedule. The early
            // return above skips this.
            m_FilterSchedule = string.Empty;
            m_LastFilterType = m_FilterType;
        }
        /// <summary>
        /// Same sequence as the pipe filter, plus a ComponentSubType filter of "Coupling/Union".
        /// </summary>
        private void SetFilterForCoupling()
        {
            SetAcceptButtonVisibility(Visibility.Visible);

            if (false == ((ManageLibraryDBModel)(this.DataContext)).SetRouteSpecCouplingFilter())
            {
                return;
            }

            if (null != m_setComptTypeUI)
            {
                m_setComptTypeUI.IsDropDownOpen = false;
            }

            ((ManageLibraryDBModel)this.DataContext).ComponentTypeOKClick();
            ((ManageLibraryDBModel)this.DataContext).RunFilterString("ComponentSubType", "Coupling/Union");
            m_LastFilterType = m_FilterType;
        }
        /// <summary>
        /// Write-only. It takes effect at the next Loaded event or radio button change, which
        /// choose the filter from it.
        /// </summary>
        public string SetFilterString
        {
            set
            {
                m_FilterType = value;
            }
        }
        public void SetPipeStandard(string standard)
        {
            m_PipeStandard = standard;
        }
        public void SetFilterSchedule(string schedule)
        {
            m_FilterSchedule = schedule;
        }

        /// <summary>
        /// Rebuilds the selection text for route-spec mode. It starts with the file name, then adds
        /// the schedule (pipe/elbow) or the class (coupling) on an indented second line. For
        /// example, pipe with Schedule_string gives "Current Selection:\t\tFile Name: X", then a
        /// newline, tabs and "Schedule: 40". No selection empties the text.
        /// </summary>
        public void dataGridMain_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            if (-1 == dataGridMain.SelectedIndex)
            {
                CurrentSelection.Text = string.Empty;
                return;
            }

            var text = m_CurrentSelection;
            var  model = (ManageLibraryDBModel)(dataGridMain.DataContext);
            string fileName = model.GetDataTableRowByColumnNameAndIndex("ComponentName", dataGridMain.SelectedIndex);
            if(string.Empty != fileName)
            {
                text += m_FileName + fileName;
            }

            string strAttribute1 = string.Empty;
            string strAttribute2 = string.Empty;

            // Lowercased in place so the cases match however the filter type was written.
            m_LastFilterType = m_LastFilterType.ToLower();
            switch (m_LastFilterType)
            {
                case "pipe":
                    {

                        if (m_PipeStandard != string.Empty)
                        {
                            if (m_PipeStandard == Schedule_string)
                            {
                                strAttribute1 = model.GetDataTableRowByColumnNameAndIndex("ComponentSchedule", dataGridMain.SelectedIndex);
                                text += m_tabSpacing + m_Schedule + strAttribute1;
                            }
                            else
                            {
                                // Same ConfigName cut as in Accept. For example, standard "DN" on
                                // "DN 50, PN16" displays "DN: DN50".
                                strAttribute1 = model.GetDataTableRowByColumnNameAndIndex("ConfigName", dataGridMain.SelectedIndex);
                                int index = strAttribute1.IndexOf(m_PipeStandard, StringComparison.InvariantCultureIgnoreCase);
                                if (-1 != index)
                                {
                                    strAttribute1 = strAttribute1.Substring(m_PipeStandard.Length);
                                    strAttribute1 = strAttribute1.Trim();
                                    int i = 0;
                                    for (; i < strAttribute1.Length; ++i)
                                    {
                                        if (' ' == strAttribute1[i] || ',' == strAttribute1[i])
                                        {
                                            break;
                                        }
                                    }
                                    strAttribute1 = strAttribute1.Substring(0, i);
                                    strAttribute1 = m_PipeStandard + strAttribute1;
                                }
                                else
                                {
                                    strAttribute1 = string.Empty;
                                }
                                text += m_tabSpacing + m_PipeStandard + ": " + strAttribute1;
                            }
                        }
                        break;
                    }
                case "elbow":
                    {
                        if (m_PipeStandard != string.Empty)
                        {
                            if (m_PipeStandard == Schedule_string)
                            {
                                strAttribute1 = model.GetDataTableRowByColumnNameAndIndex("ComponentSchedule", dataGridMain.SelectedIndex);
                                text += m_tabSpacing + m_Schedule + strAttribute1;
                            }
                            else
                            {
                                strAttribute1 = model.GetDataTableRowByColumnNameAndIndex("ConfigName", dataGridMain.SelectedIndex);
                                int index = strAttribute1.IndexOf(m_PipeStandard, StringComparison.InvariantCultureIgnoreCase);
                                if (-1 != index)
                                {
                                    strAttribute1 = strAttribute1.Substring(m_PipeStandard.Length);
                                    strAttribute1 = strAttribute1.Trim();
                                    int i = 0;
                                    for (; i < strAttribute1.Length; ++i)
                                    {
                                        if (' ' == strAttribute1[i] || ',' == strAttribute1[i])
                                        {
                                            break;
                                        }
                                    }
                                    strAttribute1 = strAttribute1.Substring(0, i);
                                    strAttribute1 = m_PipeStandard + strAttribute1;
                                }
                                else
                                {
                                    strAttribute1 = string.Empty;
                                }
                                text += m_tabSpacing + m_PipeStandard + ": " + strAttribute1;
                            }
                        }
                        break;
                    }
                case "coupling":
                    {
                        strAttribute2 = model.GetDataTableRowByColumnNameAndIndex("ComponentClass", dataGridMain.SelectedIndex);
                        text += m_CouplingClass + strAttribute2;
                        break;
                    }
            }



            CurrentSelection.Text = text;
        }
        #region RadioButton
        /// <summary>
        /// Switches between not-uploaded (index 0, read-only grid) and uploaded (index 1, editable
        /// grid) data, but only when the database file exists. Accept is enabled in both cases. In
        /// route-spec mode, or when a filter type is set, that filter is reapplied. Otherwise the
        /// default table is reloaded after the current event finishes.
        /// </summary>
        private void componentsRadioBtnChnaged(object sender, RoutedEventArgs e)
        {
            RadioButton rdoButton = sender as RadioButton;

            ManageLibraryDBModel model = DataContext as ManageLibraryDBModel;
            if (model == null)
            {
                return;
            }

            string strPipingLibraryFilePath = MelmeTia.AdminTool.PipingDBUtility.GetDataBasePathName();

            if (File.Exists(strPipingLibraryFilePath))
            {
                var pipingSqliteMgr = new c_PipingLibSQLiteMgr();
                pipingSqliteMgr.SetDataBaseSource(strPipingLibraryFilePath);

                if (rdoButton.Name.Equals("btnNotUploaded"))
                {
                    model.setAppTypeIndex(0);
                    this.dataGridMain.IsReadOnly = true;
                    this.btnAccept.IsEnabled = true;
                }
                else
                {
                    model.setAppTypeIndex(1);
                    this.dataGridMain.IsReadOnly = false;
                    this.btnAccept.IsEnabled = true;
                }

                if (btnAccept.Visibility != Visibility.Hidden || false == m_FilterType.Trim().Equals(string.Empty))
                {
                    if (0 == string.Compare(m_FilterType, "Pipe", true))
                    {
                        SetFilterForPipe();
                    }
                    else if (0 == string.Compare(m_FilterType, "Elbow", true))
                    {
                        SetFilterForElbow();
                    }
                    else if (0 == string.Compare(m_FilterType, "Coupling", true))
                    {
                        SetFilterForCoupling();
                    }

                }
                else
                {
                    // Crash Fix:Unable to create AdminTool from SolidWorks
                    // delay the check to make sure Admin Tool has been opened
                    Dispatcher.BeginInvoke(new Action(() =>
                    {
                        model.LoadDefaultTable();
                    }));
                }

                SWApiUtility.SetNormalCursor();

            }
        }
        #endregion
    }
}
