/*
 * Shows a window that lists library components whose database modified and update times differ and
 * whose file exists under the routing library path, then updates them on a background worker.
 * Start checks that the SW host is open, visible and of a valid build, asks for confirmation,
 * shrinks and disables the SW window, and runs the worker with the listed paths. The worker first
 * loads database model data for those paths, then saves database data to the model, checking for
 * cancellation after each stage. The completion handler resets the buttons, restores the SW
 * window, and either reports success and closes or reactivates this window. Closing is refused
 * while the worker is busy.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.ComponentModel;
using System.Threading;
using MelmeTia.Utility;
using MelmeTia.Resources;
using MelmeTia.RTComponentWizard;
using SQLiteManager;

namespace MelmeTia.AdminTool.UpdateData
{
    public partial class UpdateProgressBar : Window
    {
        /// <summary>
        /// Shared worker: its handlers are attached in Window_Loaded, it is started from
        /// startAsyncButton_Click and stopped by btnCancel_Click.
        /// </summary>
        private BackgroundWorker backgroundWorker1 = new BackgroundWorker();
        /// <summary>
        /// Captured on load and used as the owner of the success message box, so that box is
        /// parented to this window.
        /// </summary>
        private Window updateProgBarWinObj = null;
        /// <summary>
        /// Filled by InitListBox in the same order as the list box, and passed unchanged as the
        /// worker argument that DoWork reads back through e.Argument.
        /// </summary>
        private List<string> m_arrNeedUpdateComponent = new List<string>();

        public UpdateProgressBar()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.updateProgBarWinObj = sender as Window;

            this.btnHelp.Content = RTCSResource.LoadResource("Admin_TypeEditorUI_BtnHelp");
            this.startAsyncButton.Content = RTCSResource.LoadResource("CMM_ProgressBar_StartBtnStr");
            this.btnCancel.Content = SWApiUtility.GetDispContent(RTCSResource.LoadResource("CMM_String_Cancel"));
            this.btnExit.Content = RTCSResource.LoadResource("CMM_String_Close");
            this.txtbl_infor.Text = RTCSResource.CMM_UpdateProgressBar_Start_Msg;
            this.Title = RTCSResource.LoadResource("CMM_UpdateProgressBar_Title");
            this.btnCancel.IsEnabled = false;
            // The handlers are attached here, so the worker is only usable after the window has
            // loaded.
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker1_RunWorkerCompleted);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(backgroundWorker1_ProgressChanged);

            InitListBox();

            // With nothing pending, Start stays disabled, so the worker is never run with an empty
            // list.
            if (this.lstbox.Items.Count == 0)
            {
                this.startAsyncButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// A row qualifies when both time cells are non-null, their string forms differ and the
        /// file exists; for example ModifiedTime 5 and UpdateTime 3 is listed, while 5 and 5 is
        /// skipped. A DBNull cell passes the null check and compares as an empty string.
        /// </summary>
        private void InitListBox()
        {
            DataTable compTable = null;
            string sRoutingLibPath = "";

            compTable = GetDataBaseAllComponent();
            sRoutingLibPath = PipingDBUtility.RoutingLibraryPath;
            for (int i = 0; i < compTable.Rows.Count; i++)
            {
                object modifyTimeObj = compTable.Rows[i]["ModifiedTime"];
                object updateTimeObj = compTable.Rows[i]["UpdateTime"];
                if (modifyTimeObj != null && updateTimeObj != null
                    && !modifyTimeObj.ToString().Equals(updateTimeObj.ToString())
                    && CheckPathIsValid(compTable.Rows[i]["Path"].ToString(), sRoutingLibPath))
                {
                    // The field and the list box get the same path together, so what is shown is
                    // exactly what is sent to the worker.
                    this.m_arrNeedUpdateComponent.Add(compTable.Rows[i]["Path"].ToString());
                    this.lstbox.Items.Add(compTable.Rows[i]["Path"].ToString());
                }
            }
        }

        private bool CheckPathIsValid(string strPath, string strRoutingLibPath)
        {
            // Joins the library folder and the stored relative path with a backslash; with an
            // empty library path the result is rooted at the current drive.
            string strModelPath = strRoutingLibPath + "\\" + strPath;
            return File.Exists(strModelPath);
        }

        //Get Component Path from the database
        private DataTable GetDataBaseAllComponent()
        {
            // A new manager is created on each call and pointed at the database file named by
            // PipingDBUtility; the whole Components table is returned.
            c_PipingLibSQLiteMgr pLibSQLiteMgr = new c_PipingLibSQLiteMgr();
            string sDatabaseName = PipingDBUtility.GetDataBasePathName();

            pLibSQLiteMgr.SetDataBaseSource(sDatabaseName);
            return pLibSQLiteMgr.GetTableData("Components");
        }

        // This event handler updates the progress bar.
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Mirrors one percentage to the window's bar, the percent label and the SW progress
            // bar.
            this.progressBar1.Visibility = Visibility.Visible;
            this.progressBar1.Value = e.ProgressPercentage;
            SWApiUtility.UpdateProgressBar(e.ProgressPercentage);
            this.resultLabel.Visibility = Visibility.Visible;
            this.resultLabel.Content = e.ProgressPercentage.ToString() + "%";
            if (e.UserState != null)
            {
                ProgressBarStatusMessage statusMessage = (ProgressBarStatusMessage)e.UserState;
            }
        }

        // This event handler deals with the results of the 
        // background operation.
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Stays null if the worker set no result; then only the button reset and reactivation
            // below take effect.
            ProgressBarStatusMessage statusMessage = null;
            if (e.Result != null)
            {
                statusMessage = (ProgressBarStatusMessage)e.Result;
                // Paired with StartProgressBar in startAsyncButton_Click; it runs only when a
                // result is present.
                SWApiUtility.EndProgressBar();
                switch (statusMessage.status)
                {
                    // Cancel and error both return the bar to 0, success sets it to 100.
                    case EnumUtility.e_ProgressBarStatus.e_Status_Cancel: 
                        this.resultLabel.Content = "0%";
                        this.progressBar1.Value = 0;
                        break;
                    case EnumUtility.e_ProgressBarStatus.e_Status_Error: 
                        this.resultLabel.Content = "0%";
                        this.progressBar1.Value = 0;
                        break;
                    case EnumUtility.e_ProgressBarStatus.e_Status_Success: 
                        this.resultLabel.Content = "100%";
                        this.progressBar1.Value = 100;
                        break;
                    default:
                        break;
                }
            }

            // The pending list is not rebuilt after a run, so pressing Start again sends the same
            // paths.
            this.startAsyncButton.IsEnabled = true;
            this.btnExit.IsEnabled = true;
            this.btnCancel.IsEnabled = false;

            this.progressBar1.Visibility = Visibility.Hidden;
            this.resultLabel.Visibility = Visibility.Hidden;

            // Restore SW and Active this progress bar win
            SWApiUtility.EnableAndUnableSwWindow(true);
            // Undoes the SetSWSize(false) and EnableAndUnableSwWindow(false) done before the
            // worker was started.
            SWApiUtility.SetSWSize(true);
            // Only success shows the message and closes; cancel, error or no result leave the
            // window open and bring it to the front.
            if (statusMessage != null
               && EnumUtility.e_ProgressBarStatus.e_Status_Success == statusMessage.status)
            {
                string msgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                string msgInfo = RTCSResource.ADMIN_PropUpdated_Msg;

                MessageBox.Show(updateProgBarWinObj, msgInfo, msgCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                this.Close();
            }
            else
            {
                this.Activate();
            }
        }

        // This event handler is where the actual work is done.
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try{
                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;

                // Assign the result of the computation
                // to the Result property of the DoWorkEventArgs
                // object. This is will be available to the 
                // RunWorkerCompleted eventhandler.
                worker.WorkerReportsProgress = true;
                ProgressBarStatusMessage statusMessage = new ProgressBarStatusMessage();
                statusMessage.Message = RTCSResource.LoadResource("CMM_UpdateProgressBar_UpdateInfor");
                // The message travels as UserState of this first progress report.
                worker.ReportProgress(0, statusMessage);
                LoadDBModelData loadDBModel = new LoadDBModelData();
                // Stage one gets the worker and the pending paths; a return of -100 is treated as
                // a cancel.
                int loadDBModelRst = loadDBModel.InitLoadDBModelData(worker, e.Argument as List<string>);
                // Cancellation is only checked when a stage returns, so Cancel takes effect once
                // the current stage finishes.
                if (worker.CancellationPending || loadDBModelRst == -100)
                {
                    statusMessage.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    statusMessage.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                    e.Result = statusMessage;
                    System.Threading.Thread.Sleep(500);
                    return;
                }
                // Resets progress to 0 before the second stage.
                worker.ReportProgress(0);
                System.Threading.Thread.Sleep(20);

                ProgressBarStatusMessage statusMessage1 = new ProgressBarStatusMessage();
                SaveDBDataToModel saveDbDataToModel = new SaveDBDataToModel();
                // Stage two; only -100 or a pending cancel counts as cancelled, any other value
                // leads to success.
                int Result = saveDbDataToModel.BeginSaveDBDataToModel(worker);
                if (worker.CancellationPending || Result == -100)
                {
                    statusMessage1.status = EnumUtility.e_ProgressBarStatus.e_Status_Cancel;
                    statusMessage1.Message = RTCSResource.LoadResource("CMM_ProgressBar_CancelSuccStr");
                    e.Result = statusMessage1;
                    System.Threading.Thread.Sleep(500);
                    return;
                }

                statusMessage1.status = EnumUtility.e_ProgressBarStatus.e_Status_Success;
                statusMessage1.Message = RTCSResource.LoadResource("CMM_UpdateProgressBar_Complete");
                e.Result = statusMessage1;
                // Result is already set, so the completion handler sees Success whatever this
                // report shows.
                worker.ReportProgress(100);
                System.Threading.Thread.Sleep(20);
            } catch {
                ProgressBarStatusMessage statusMessage = new ProgressBarStatusMessage();
                statusMessage.status = EnumUtility.e_ProgressBarStatus.e_Status_Error;
                statusMessage.Message = RTCSResource.LoadResource("MSG_UpdateData_Failed");
                e.Result = statusMessage;
            }
        }

        private void startAsyncButton_Click(object sender, RoutedEventArgs e)
        {
            // A value of 1 means open; the SW window must also be visible before any update is
            // offered.
            int isSwOpen = SWApiUtility.IsSldWorksOpen();

            if (isSwOpen == 1 && SWApiUtility.IsSwWindowVisible())
            {
                // An invalid build stops here, before any confirmation or change to the SW window.
                if (!SWApiUtility.IsSldWorksBuildValid())
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_SLDWORK_INVALID_BUILD"), 
                        RTCSResource.LoadResource("CMM_MessageBox_Caption"), 
                        MessageBoxButton.OK, 
                        MessageBoxImage.Information);
                    return;
                }
                string strMsgWarnChange = RTCSResource.LoadResource("CMM_UpdateProgressBar_WarnChange");
                string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                if (MessageBox.Show(strMsgWarnChange, 
                                  strMsgCaption, 
                                    MessageBoxButton.YesNo, 
                                    MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    // From here the SW window is shrunk and disabled; each exit path below
                    // restores it, either directly or through the completion handler.
                    SWApiUtility.SetSWSize(false);
                    SWApiUtility.EnableAndUnableSwWindow(false);
                    SldWorksEventHandling sldWorksEventHandling = SldWorksEventHandling.CreateSldEventHandleInstance();
                    sldWorksEventHandling.ConnectToSW();
                    // An empty routing library path would make every component path invalid, so
                    // the run is abandoned with a message.
                    if(PipingDBUtility.RoutingLibraryPath.Equals(""))
                    {
                        string msg = RTCSResource.LoadResource("CMM_RoutingLibPath_Invalid");
                        string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                        MessageBox.Show(msg, caption,
                                               MessageBoxButton.OK,
                                               MessageBoxImage.Information);

                        SWApiUtility.EnableAndUnableSwWindow(true);
                        SWApiUtility.SetSWSize(true);
                        return;
                    }

                    // A missing database file abandons the run silently, restoring only the SW
                    // window.
                    if(File.Exists(PipingDBUtility.GetDataBasePathName()) == true)
                    {
                        SWApiUtility.StartProgressBar(this.Title);
                        // Start and Exit stay disabled and Cancel enabled until RunWorkerCompleted
                        // reverses them.
                        this.startAsyncButton.IsEnabled = false;
                        this.btnExit.IsEnabled = false;
                        this.btnCancel.IsEnabled = true;

                        //Start Async Working
                        backgroundWorker1.WorkerReportsProgress = true;
                        backgroundWorker1.WorkerSupportsCancellation = true;
                        // The shared pending list is handed to DoWork as its argument.
                        backgroundWorker1.RunWorkerAsync(this.m_arrNeedUpdateComponent);
                    }
                    else
                    {
                        SWApiUtility.EnableAndUnableSwWindow(true);
                        SWApiUtility.SetSWSize(true);
                    }
                }
            }
            else
            {
                string msg = RTCSResource.LoadResource("AdminTool_UpdateData_NeedRunSld");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                MessageBox.Show(msg, caption, 
                                         MessageBoxButton.OK, 
                                         MessageBoxImage.Information);
            }
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only requests cancellation; DoWork acts on it when the current stage returns.
            backgroundWorker1.CancelAsync();
        }

        private void btnExit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Covers Exit, Escape and the title bar, since each of them goes through this handler.
            if (backgroundWorker1.IsBusy)
            {
                string strMsg = RTCSResource.LoadResource("CMM_UpdateProgressBar_NoExitStr");
                string strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                MessageBox.Show(strMsg, strCaption, MessageBoxButton.OK, MessageBoxImage.Information);
                e.Cancel = true;
            }
        }

        public void SetWindowOwner(Window win)
        {
            this.Owner = win;
        }

        #region Handle ESC and F1 Key Message Area

        /// <summary>
        /// Escape closes through Window_Closing, so it is refused while the worker is busy.
        /// </summary>
        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                this.Close();
                return;
            }

            if (e.Key == System.Windows.Input.Key.F1)
            {
                // F1 opens the same help topic as the Help button.
                LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_Export);
            }
        }

        private void btnHelp_Click(object sender, RoutedEventArgs e)
        {
            LibraryManagerTool.LauchSWHelpFile(e_LibraryManagerType.e_tabAdminTool_Export);
        }

        #endregion
    }
}
