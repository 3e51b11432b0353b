using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

using System.ComponentModel;
using System.Windows.Controls.Primitives;
using System.Threading;
using System.IO;

using MelmeTia.Utility;
using MelmeTia.RoutingOption;
using MelmeTia.Resources;
using MelmeTia.CoveringsLibWizard.StepsModel;
using System.Globalization;

namespace MelmeTia.CoveringsLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step03CovLibTable.xaml
    /// </summary>
    public partial class Step03CovLibTable : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// When true, the CoverDataTable, ElecCoverDataTable and MaterDataTable getters re-fetch
        /// their tables from CoveringsWizardData instead of returning the cached field. Handlers
        /// raise it just before ShowDataGridTableData and lower it afterwards, and
        /// UpdateModifiedRowData and DeleteRowFromTable report through it, by ref, whether the
        /// library changed.
        /// </summary>
        bool m_bIsTabledataModified;
        /// <summary>
        /// m_NewGridTable stays null until the search box filters a grid or GetModifiedDataTable
        /// refreshes it; while it is non-null the cached table bound to the visible grid may be a
        /// filtered copy, so edit paths write to that cached table as well as the library.
        /// m_CoverDataTable is the piping table cached by the CoverDataTable getter.
        /// </summary>
        private DataTable m_NewGridTable, m_CoverDataTable;
        /// <summary>
        /// Copies taken once, during the first UserControl_Loaded, that IsTableDataModified
        /// compares the current tables against to decide whether anything was changed.
        /// </summary>
        private DataTable m_CoverDataTableOrg, m_ElecCoverDataTableOrg, m_MaterDataTableOrg;
        /// <summary>
        /// Step model taken from DataContext on load; its wizardData holds the stored file paths,
        /// the selectType mode and the unit state used when saving.
        /// </summary>
        private MelmeTia.CoveringsLibWizard.StepsModel.Step03CovLibTableModel m_tablStepModel;
        /// <summary>
        /// Backed by a static field, so the chosen density unit index is shared by every instance
        /// of this control. InitOneTableDataGridColumn resets it to 0, the density combo sets it,
        /// and density formatting during edits reads it to pick the unit text.
        /// </summary>
        public int SetDensityComboIndex { set { densityIndex = value; } get { return densityIndex; } }
        private static int densityIndex;
        /// <summary>
        /// Static counters appended to generated names: m_iColumnAddNum to new column headers and
        /// m_iRowAddNum to default row names. Being static, both keep counting across instances of
        /// the control.
        /// </summary>
        private static int m_iColumnAddNum = 0;
        private static int m_iRowAddNum = 0;
        /// <summary>
        /// Main window size, read on every layout pass; each grid is made 280 narrower than the
        /// window.
        /// </summary>
        private double mainWinHeight = -1, mainWinWidth = -1;
        /// <summary>
        /// Current top margins of the material label and material grid, recomputed on layout as the
        /// piping grid height plus 10 and plus 40.
        /// </summary>
        private Thickness marginMaterialLable, marginMaterDataGrid;
        /// <summary>
        /// Cell text before and after an edit. ModifyDataTableAfterEdit pushes a change to the
        /// library only when the two differ, and the edit-ending validator stores the last warned
        /// text in CellValBeforeEdit so the same invalid text is not warned about twice.
        /// </summary>
        private string CellValBeforeEdit = string.Empty;
        private string CellValAfterEdit = string.Empty;

        /// <summary>
        /// Sizes a grid to a given number of rows; used only by UserControl_LayoutUpdated.
        /// </summary>
        ManageTableHeights objTblHeight;

        public Step03CovLibTable()
        {
            InitializeComponent();
            // Starting heights only; the first layout pass resizes the grids from the main window
            // height.
            CoverDataGrid.Height = 65;
            MaterDataGrid.Height = 40;
            ElecCoverDataGrid.Height = 65;
            // The margins from the XAML layout are kept before layout code starts replacing them.
            marginMaterialLable = this.MaterialLable.Margin;
            marginMaterDataGrid = this.MaterDataGrid.Margin;
            objTblHeight = new ManageTableHeights();

            SaveFile.Content = SWApiUtility.GetDispContent(MelmeTia.Resources.RTCSResource.LoadResource("CMM_String_Save"));

            // The wait cursor stays on through loading and is restored at the end of
            // UserControl_Loaded.
            SWApiUtility.SetWaitCursor();
        }

        /// <summary>
        /// Loads a covering XML chosen by the user and then refreshes the visible grids.
        /// </summary>
        private void SelFile_Click(Object sender, RoutedEventArgs e)
        {
            string szFilePath;
            string strFilter = RTCSResource.LoadResource("CMM_ElectricalCmpLib_XmlFilter");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            // A return of 0 means the user clicked OK; on cancel nothing is loaded, but the
            // refresh below still runs.
            int iRet = FileApiUtility.OpenFileDialog("", "", strFilter, strTitle, false, out szFilePath);
            if (iRet == 0) //click ok
            {
                LoadDataFromXmlFile(szFilePath);
            }
            // With a snapshot in place the cached tables may be stale or filtered copies, so the
            // flag is raised for the refresh to make the getters re-fetch from
            // CoveringsWizardData, and lowered again afterwards.
            if (m_NewGridTable != null)
            {
                m_bIsTabledataModified = true;

                // The piping view refreshes the covering and material grids; otherwise only the
                // electrical grid is refreshed.
                if (CoverDataGrid.IsVisible == true)
                {
                    ShowDataGridTableData(true, true, false);
                }
                else
                {
                    ShowDataGridTableData(false, false, true);
                }

                m_bIsTabledataModified = false;
            }
        }

        /// <summary>
        /// Saves the table of the checked radio button to its stored path, choosing Excel or XML
        /// from the file extension, or asks for a new path when no file exists there.
        /// </summary>
        private void SaveFile_Click(Object sender, RoutedEventArgs e)
        {
            LibraryItemType schemaTransStandard = this.GetCurLibTypeBySelectedRadioBtn();

            // Stays empty when neither radio button is checked; File.Exists is then false, so mode
            // 1 saves nothing and modes 0 and 2 go to the Save As dialog.
            string savePath = "";
            if (schemaTransStandard == LibraryItemType.Covering)
            {
                savePath = m_tablStepModel.wizardData.CoveringFilePath;
            }
            else if (schemaTransStandard == LibraryItemType.ElectricCovering)
            {
                savePath = m_tablStepModel.wizardData.ElecCoveringFilePath;
            }

            // selectType chooses the save behaviour: mode 1 only overwrites an existing file,
            // while modes 0 and 2 also fall back to a Save As dialog.
            int iSelType = m_tablStepModel.wizardData.selectType;
            switch (iSelType)
            {
                case 1:
                    {
                        if (System.IO.File.Exists(savePath))
                        {
                            // The text after the last dot decides the format: "lib.xlsx" gives
                            // "xlsx" and goes to Excel. A path without a dot makes LastIndexOf
                            // return -1, so Substring(0) yields the whole path and the save goes
                            // to XML.
                            int nIndex = savePath.LastIndexOf('.');
                            string fileflag = savePath.Substring(nIndex + 1);
                            if (fileflag.Equals("xls") || fileflag.Equals("xlsx"))
                            {
                                SaveExcelData(savePath);
                            }
                            else
                            {
                                SaveXmlData(savePath);
                            }

                        }
                    }
                    break;
                case 0: //Create. 
                case 2: //Imported
                    {
                        if (System.IO.File.Exists(savePath))
                        {
                            int nIndex = savePath.LastIndexOf('.');
                            string fileflag = savePath.Substring(nIndex + 1);

                            if (fileflag.Equals("xls") || fileflag.Equals("xlsx"))
                            {
                                SaveExcelData(savePath);
                            }
                            else
                            {
                                bool bSaved = SaveXmlData(savePath);
                                // Only successful XML saves of the piping covering table refresh the
                                // standard pipe covering path and its modification time.
                                if (bSaved && schemaTransStandard == LibraryItemType.Covering)
                                {
                                    RoutingOptionUtility.UpdateStandardPipeCoveringPath(savePath, System.IO.File.GetLastWriteTime(savePath)); //Update the last time modified. 
                                }
                            }
                        }
                        else
                        {
                            // No file at the stored path: ask for one, and adopt it as the stored
                            // path for the table type only if the save succeeded.
                            string szInitFolder = "";
                            string szInitFile = "";
                            string szFilter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
                            string szTitle = RTCSResource.LoadResource("CMM_String_SaveAs");
                            string szSaveFileName;
                            int nFilterIndex = 1;

                            int iRet = MelmeTia.Utility.FileApiUtility.SaveFileDialog(szInitFile, szInitFolder, szFilter,
                                                                                    szTitle, out szSaveFileName,
                                                                                    out nFilterIndex);
                            if (iRet == 0) //click ok button. 
                            {
                                bool bOk = false;
                                // Filter entries 1 and 2 of the save-as filter are treated as
                                // Excel formats; any other filter index saves XML.
                                if (nFilterIndex == 1 || nFilterIndex == 2)
                                {
                                    bOk = SaveExcelData(szSaveFileName);
                                }
                                else
                                {
                                    bOk = SaveXmlData(szSaveFileName);
                                }

                                if (bOk)
                                {
                                    // The chosen file is shown in the path box and both tooltips
                                    // and becomes the stored path for the table type that was
                                    // saved.
                                    if (schemaTransStandard == LibraryItemType.Covering)
                                    {
                                        this.FilePath.Text = szSaveFileName;
                                        this.FilePath.ToolTip = szSaveFileName;
                                        this.FilePathBorder.ToolTip = szSaveFileName;

                                        m_tablStepModel.wizardData.CoveringFilePath = szSaveFileName;
                                    }
                                    else if (schemaTransStandard == LibraryItemType.ElectricCovering)
                                    {
                                        this.FilePath.Text = szSaveFileName;
                                        this.FilePath.ToolTip = szSaveFileName;
                                        this.FilePathBorder.ToolTip = szSaveFileName;

                                        m_tablStepModel.wizardData.ElecCoveringFilePath = szSaveFileName;
                                    }
                                }
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        private void SaveAsFile_Click(object sender, RoutedEventArgs e)
        {
            // Result of the save is ignored here; SaveAsDataToFile shows its own messages.
            SaveAsDataToFile();
        }

        /// <summary>
        /// Piping covering table for the covering grid. It is fetched lazily from
        /// CoveringsWizardData and re-fetched whenever m_bIsTabledataModified is true, which lets a
        /// refresh replace a filtered copy left by the search box with the library's table.
        /// </summary>
        public DataTable CoverDataTable
        {
            get
            {
                if (m_CoverDataTable == null || this.m_bIsTabledataModified == true)
                {
                    LibraryTableBases covTable;
                    covTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    m_CoverDataTable = covTable.CovLibWizardTable;
                    
                    // Row deletions in the fetched table are passed on to the library through
                    // ResetDataGridRowIndex; the subscription is made on every re-fetch.
                    m_CoverDataTable.RowDeleted += m_CoverDataTable_RowDeleted;
                }

                return m_CoverDataTable;
            }
            // The setter only replaces the cache; it does not subscribe to RowDeleted.
            set
            {
                m_CoverDataTable = value;
            }
        }

        /// <summary>
        /// A deleted piping row makes the library table run DataTableRowDeletedNotify.
        /// </summary>
        private void m_CoverDataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.ResetDataGridRowIndex(LibraryItemType.Covering);
        }

        private DataTable m_ElecCoverDataTable;

        /// <summary>
        /// Electrical covering table, cached and re-fetched under the same rule as CoverDataTable.
        /// </summary>
        public DataTable ElecCoverDataTable
        {
            get
            {
                if (m_ElecCoverDataTable == null || this.m_bIsTabledataModified == true)
                {
                    LibraryTableBases covTable;
                    covTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                    m_ElecCoverDataTable = covTable.CovLibWizardTable;

                    m_ElecCoverDataTable.RowDeleted += m_ElecCoverDataTable_RowDeleted;
                }

                return m_ElecCoverDataTable;
            }
            set
            {
                m_ElecCoverDataTable = value;
            }
        }

        /// <summary>
        /// A deleted electrical row makes the library table run DataTableRowDeletedNotify.
        /// </summary>
        private void m_ElecCoverDataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.ResetDataGridRowIndex(LibraryItemType.ElectricCovering);
        }

        private DataTable m_MaterDataTable;

        /// <summary>
        /// Material table shown under the piping grid. A fetch here always takes the child table of
        /// the first piping row (index 0); selecting another piping row replaces it through
        /// ReLoadMaterDataGridFromDataTable instead.
        /// </summary>
        public DataTable MaterDataTable
        {
            get
            {
                if (m_MaterDataTable == null || this.m_bIsTabledataModified == true)
                {
                    LibraryTableBases covLib;

                    int firstCableRowIndex = 0;
                    covLib = CoveringsWizardData.GetLibTableByCableRowIndex(firstCableRowIndex);

                    m_MaterDataTable = covLib.CovLibWizardTable;
                }

                return m_MaterDataTable;
            }
            set
            {
                m_MaterDataTable = value;
            }
        }

        /// <summary>
        /// Prepares the step when it is shown: restores the radio choice, wires the step model,
        /// sets up the path box for the current mode, builds all grid columns and takes the
        /// original copies used for change detection.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // SelTableTxt holds the radio button text chosen last time and is compared
            // case-insensitively with the two table captions; with no stored value the piping
            // table is the default. Checking a radio button raises its Checked handler, which
            // switches the visible grids.
            if (CoveringsWizardData.SelTableTxt != null)
            {
                string cableTxt = CoveringsWizardData.SelTableTxt;
                if (string.Compare(cableTxt, RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
                {
                    this.pipingRadioButton.IsChecked = true;
                    this.electricalRadioButton.IsChecked = false;
                }
                else if (string.Compare(cableTxt, RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                {
                    this.electricalRadioButton.IsChecked = true;
                    this.pipingRadioButton.IsChecked = false;
                }
            }
            else
            {
                this.pipingRadioButton.IsChecked = true;
                this.electricalRadioButton.IsChecked = false;
            }
            // The step model is expected as DataContext; a null context skips the mode setup, and
            // a context of another type makes this cast throw.
            m_tablStepModel = (Step03CovLibTableModel)this.DataContext;

            if (m_tablStepModel != null)
            {
                // Gives the model a reference to this control; EnableButton then fills the path
                // box and, in mode 2, loads both library files.
                m_tablStepModel.Step03CovLibControl = this;
                EnableButton();

                // File selection is enabled only in mode 2. In mode 1 only the radio button of the
                // previously chosen table stays enabled, so the table type cannot be switched.
                if (m_tablStepModel.wizardData.selectType == 2)
                {
                    SelFile.IsEnabled = true;
                    FilePath.IsEnabled = true;
                }
                else if (m_tablStepModel.wizardData.selectType == 1)
                {
                    SelFile.IsEnabled = false;
                    FilePath.IsEnabled = false;
                    if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
                    {
                        pipingRadioButton.IsEnabled = true;
                        electricalRadioButton.IsEnabled = false;
                    }
                    else if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                    {
                        pipingRadioButton.IsEnabled = false;
                        electricalRadioButton.IsEnabled = true;
                    }
                }
                else if (m_tablStepModel.wizardData.selectType == 0)
                {
                    SelFile.IsEnabled = false;
                    FilePath.IsEnabled = false;
                }
            }

            // Rebuilds the columns of all three grids from the library and shows the current unit
            // label.
            this.Initialize(true, true, true);
            InitUnitText();
            // The originals are copied only on the first load, because later loads find them
            // non-null; a cached field that is still null is skipped.
            if (m_CoverDataTableOrg == null && m_CoverDataTable != null)
            {
                m_CoverDataTableOrg = new DataTable();
                m_CoverDataTableOrg = m_CoverDataTable.Copy();
            }

            if (this.m_ElecCoverDataTableOrg == null && m_ElecCoverDataTable != null)
            {
                m_ElecCoverDataTableOrg = new DataTable();
                m_ElecCoverDataTableOrg = m_ElecCoverDataTable.Copy();
            }

            if (m_MaterDataTableOrg == null && m_MaterDataTable != null)
            {
                m_MaterDataTableOrg = new DataTable();
                m_MaterDataTableOrg = m_MaterDataTable.Copy();
            }

            // With both tables empty there is nothing to search, so the search box is hidden. This
            // reads the cached fields directly, so both must have been filled by the getters by
            // this point.
            if (m_CoverDataTable.Rows.Count == 0 && m_ElecCoverDataTable.Rows.Count == 0)
            {
                CoveringLibWizardSearchBoxBorder.Visibility = Visibility.Hidden;
            }
            
            // Ends the wait cursor started in the constructor.
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Before the electrical grid edits a cell, remembers the displayed text and turns an edit
        /// on an empty line into appending a real library row.
        /// </summary>
        private void ElecCoverDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iRowIndex = -1;

            try
            {
                // The original source is expected to be the cell's TextBlock; when it is not, or
                // there are no editing event args, the cast or dereference throws and the outer
                // catch skips the rest.
                CellValBeforeEdit = ((e.EditingEventArgs.Source as System.Windows.Controls.TextBlock).Text.Trim());

                DataGridRow dgrow = e.Row;
                if (dgrow != null)
                {
                    Object obj = null;
                    // Column 0 holds the integer row ID. A row whose ID does not convert, such as
                    // a new row whose ID is still DBNull, counts as an empty line: Convert.ToInt32
                    // throws and the catch appends a library row instead.
                    obj = ((DataRowView)dgrow.Item).Row.ItemArray[0];

                    if (obj != null)
                    {
                        try
                        {
                            Convert.ToInt32(obj);
                        }
                        catch //An empty line.
                        {
                            AddOneNewRowForGrid(LibraryItemType.ElectricCovering, out iRowIndex);
                        }
                    }
                }
            }
            catch
            {
            }

            // When a row was appended, the edit on the empty line is cancelled.
            if (iRowIndex != -1)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Same as the electrical handler but for the piping grid; it does not record the pre-edit
        /// text.
        /// </summary>
        private void CoverDataGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iRowIndex = -1;

            try
            {
                DataGridRow dgrow = e.Row;
                if (dgrow != null)
                {
                    Object obj = null;
                    obj = ((DataRowView)dgrow.Item).Row.ItemArray[0];

                    if (obj != null)
                    {
                        try
                        {
                            Convert.ToInt32(obj);
                        }
                        catch //An empty line.
                        {
                            AddOneNewRowForGrid(LibraryItemType.Covering, out iRowIndex);
                        }
                    }
                }
            }
            catch
            {
            }

            // Cancels the edit on the empty line and selects the appended row, whose selection
            // change reloads the material grid for it.
            if (iRowIndex != -1)
            {
                e.Cancel = true; 
                SelectedDataGridRow(iRowIndex, -1);
            }
        }

        /// <summary>
        /// Keeps the material grid in step with the selected piping row.
        /// </summary>
        private void CoverDataGrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            try
            {
                // While a cell holds an invalid value the selection change is ignored, so the
                // material grid is not swapped under an unfinished edit.
                if (CoveringsWizardData.m_IsInvalidValInDataGridCell) //Default thickness or other is invalid
                {
                    return;
                }
                Object obj = null;
                if (CoverDataGrid.SelectedCells.Count > 0)
                {
                    DataGridCellInfo dgCellinfo = CoverDataGrid.SelectedCells[0];
                    object item = dgCellinfo.Item;
                    // The type-name string check lets only DataRowView items through, so the
                    // grid's new-item placeholder gives no ID.
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        obj = ((DataRowView)item).Row.ItemArray[0];
                    }
                }

                if (obj != null)
                {
                    // The ID minus 1 is used as the child table position, e.g. ID 3 loads the
                    // child at index 2; with no ID the index -1 produces an empty material table.
                    int iCoverRowIndex = Convert.ToInt32(obj) - 1;

                    ReLoadMaterDataGridFromDataTable(iCoverRowIndex);
                }
                else
                {
                    ReLoadMaterDataGridFromDataTable(-1);
                }
            }
            catch { }

            // Runs even when an exception was swallowed above, so the material grid is notified
            // after every selection change that passes the invalid check.
            ShowDataGridTableData(false, true, false);
        }

        /// <summary>
        /// Merges the piping and electrical covering XML files found at the configured library
        /// paths; a return of 0 means success, after which the material grid is reloaded for the
        /// first piping row.
        /// </summary>
        private void btn_Merge_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            string strPipingCovPath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingCoverLibPathKeyName);
            string strElecCovPath = MelmeTia.Utility.FileApiUtility.GetRoutingLibraryFileFullPath(RoutingFilePathRegKeyName.s_RoutingElectricalCoverLibPathKeyName);
            CoveringWizardXmlInterface xmlMerger = new CoveringWizardXmlInterface();

            Int32 iRet = xmlMerger.MergeCoveringXmlFile(strPipingCovPath, strElecCovPath);
            SWApiUtility.SetNormalCursor();
            if (iRet != 0)
            {
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveXmlFail");
                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg1, strMsgCaption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
            else
            {
                ReLoadMaterDataGridFromDataTable(0);
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveSuccessMsg");
                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg1, strMsgCaption, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Asterisk);
            }
        }

        private void FilePath_PreviewDragEnter(object sender, DragEventArgs e)
        {
        }

        private void FilePath_PreviewDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Backspace on an empty line, one whose ID does not convert to an integer, is swallowed;
        /// backspace on a normal row passes through, and an exception also swallows the key.
        /// </summary>
        private void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Back)
            {
                try
                {
                    DataGrid dgCur = (DataGrid)sender;
                    if (dgCur.CurrentItem != null && dgCur.CurrentItem is DataRowView)
                    {
                        Object obj = null;
                        obj = ((DataRowView)dgCur.CurrentItem).Row.ItemArray[0];

                        if (obj != null)
                        {
                            try
                            {
                                Convert.ToInt32(obj);
                            }
                            catch //An empty line.
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                catch
                {
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Delete)
            {
                // Delete clears the clipboard, so a copied row reference cannot be pasted after
                // rows may have gone; the paste menu item checks the clipboard for that reference.
                Clipboard.Clear();
            }
        }

        #region For Notification

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised with a table property name to tell bindings to re-read that property. The handler
        /// is copied to a local first, so an unsubscribe between the null check and the call cannot
        /// leave it null.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        void InitUnitText()
        {
            // The label is the resource text and the current unit text joined by "=".
            UnitText.Text = RTCSResource.LoadResource("CMM_Current_Units") + "=" +
                MelmeTia.Utility.LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitText();
            UnitText.ToolTip = RTCSResource.CMM_ChangeUnit_Tooltip_1;
        }

        /// <summary>
        /// Refreshes m_NewGridTable as a copy of the library table behind whichever grid is
        /// visible. Working on a copy keeps search filtering from deleting library rows; when
        /// neither grid is visible the snapshot is left unchanged.
        /// </summary>
        private void GetModifiedDataTable()
        {
            DataTable dt = null;

            if (CoverDataGrid.IsVisible == true)
            {
                dt = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering).CovLibWizardTable;
                // Subscribed again so deletions in this table still reach ResetDataGridRowIndex.
                dt.RowDeleted += m_CoverDataTable_RowDeleted;
            }
            else if (ElecCoverDataGrid.IsVisible == true)
            {
                dt = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering).CovLibWizardTable;
                dt.RowDeleted += m_ElecCoverDataTable_RowDeleted;
            }

            if (dt != null)
            {
                m_NewGridTable = dt.Copy();
            }
        }

        /// <summary>
        /// Writes a committed cell edit back to the library by row ID and column display position,
        /// then refreshes the snapshot if the library reports a change.
        /// </summary>
        private void ModifyDataTableAfterEdit(DataGridCellEditEndingEventArgs e)
        {
            try
            {
                // A non-TextBox editor, a non-numeric ID or an editor without a cell parent makes
                // a cast or dereference throw, and the catch ignores the edit.
                TextBox editTextBox = (TextBox)e.EditingElement;
                Object obj = editTextBox.Parent;
                DataGridCell dc = null;
                dc = obj as DataGridCell;
                int iID = Convert.ToInt32(((DataRowView)e.Row.Item).Row.ItemArray[0]);
                CellValAfterEdit = editTextBox.Text;

                // An unchanged value makes no library call.
                if (!CellValBeforeEdit.Equals(CellValAfterEdit))
                {
                    // Cleared first so afterwards it shows only whether this update changed the
                    // library.
                    m_bIsTabledataModified = false;
                    if (CoverDataGrid.IsVisible == true)
                    {
                        // The column is identified by its display position, passed together with
                        // the row ID and the new text.
                        CoveringsWizardData.UpdateModifiedRowData((int)LibraryItemType.Covering, ref m_bIsTabledataModified, iID,
                            dc.Column.DisplayIndex, CellValAfterEdit);
                    }
                    else if (ElecCoverDataGrid.IsVisible == true)
                    {
                        CoveringsWizardData.UpdateModifiedRowData((int)LibraryItemType.ElectricCovering, ref m_bIsTabledataModified, iID,
                            dc.Column.DisplayIndex, CellValAfterEdit);
                    }

                    if (m_bIsTabledataModified)
                    {
                        GetModifiedDataTable();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Puts the search box into its placeholder state; the light gray foreground is what the
        /// mouse-down handler checks to know the placeholder must be cleared before typing.
        /// </summary>
        private void UpdateSearchBoxText()
        {
            CoveringLibWizardSearchBox.Text = RTCSResource.LoadResource("CVLW_Search_Covering");
            CoveringLibWizardSearchBox.FontStyle = FontStyles.Italic;
            CoveringLibWizardSearchBox.Foreground = Brushes.LightGray;
            CoveringLibWizardClearTextImage.Visibility = System.Windows.Visibility.Hidden;
        }

        #region LoadFromXml
        /// <summary>
        /// Tells the library table of the given type that rows were deleted; for Core it uses the
        /// material child of the selected piping row. Returns false for other types or when no
        /// table is found.
        /// </summary>
        private bool ResetDataGridRowIndex(LibraryItemType iTableType)
        {
            LibraryTableBases targetTable = null;
            switch (iTableType)
            {
                case LibraryItemType.Covering:
                    targetTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    break;
                case LibraryItemType.ElectricCovering:
                    targetTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                    break;
                case LibraryItemType.Core:
                    int iRowIndex = GetCurSelectedRowIndex(this.CoverDataGrid);
                    targetTable = CoveringsWizardData.GetLibTableByCableRowIndex(iRowIndex);
                    break;
                default:
                    break;
            }

            if (targetTable == null)
            {
                return false;
            }

            targetTable.DataTableRowDeletedNotify();
            return true;
        }

        /// <summary>
        /// Returns the 0-based position derived from the first selected cell's row ID: ID 5 gives
        /// 4. Returns -1 when nothing is selected, the item is not a DataRowView, or the ID does
        /// not convert.
        /// </summary>
        private int GetCurSelectedRowIndex(DataGrid dg)
        {
            int iRowIndex = -1;
            try
            {
                Object obj = null;
                if (dg.SelectedCells.Count > 0)
                {
                    DataGridCellInfo dgCellinfo = dg.SelectedCells[0];
                    object item = dgCellinfo.Item;
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        obj = ((DataRowView)item).Row.ItemArray[0];
                    }
                }

                if (obj != null)
                {
                    iRowIndex = Convert.ToInt32(obj) - 1;
                }
            }
            catch { }

            return iRowIndex;
        }

        /// <summary>
        /// Inserts a duplicate of the grid row at iNewRowIndex into the library at that same index,
        /// pushing the original down; for piping rows a copy of that row's material child table is
        /// inserted at the same index.
        /// </summary>
        private bool InsertOneNewRowForGrid(LibraryItemType iTableType, int iNewRowIndex)
        {
            LibraryTableBases curTable = null;
            LibraryTableBases materTable = null;

            List<string> newRowValues = new List<string>();

            switch (iTableType)
            {
                case LibraryItemType.Covering:
                    materTable = new MaterialLibTable();
                    curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    if (curTable != null)
                    {
                        // The new material table takes its column names from the first row's
                        // child, so every child table keeps the same columns.
                        LibraryTableBases baseMaterTable = curTable.GetOneChildByRowIndex(0);
                        materTable.CopyColumnNameFrom(baseMaterTable);

                        DataRowView dataRowView = CoverDataGrid.Items[iNewRowIndex] as DataRowView;
                        if (dataRowView != null)
                        {
                            // Values start at column 1; the ID in column 0 is left to the library.
                            for (int i = 1; i < CoverDataGrid.Columns.Count; i++)
                            {
                                newRowValues.Add(dataRowView[i].ToString());
                            }
                        }

                        // The material rows come from the child at the copied row's ID minus 1; if
                        // the row view is null or its ID is not numeric, the catch leaves the new
                        // material table with column names only.
                        try
                        {
                            int iCableRow = Convert.ToInt32(dataRowView[0]);
                            materTable.CovLibWizardTable = curTable.GetOneChildByRowIndex(iCableRow - 1).CovLibWizardTable.Copy();
                        }
                        catch { }
                    }
                    break;
                case LibraryItemType.ElectricCovering:
                    {
                        curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);

                        DataRowView dataRowView = ElecCoverDataGrid.Items[iNewRowIndex] as DataRowView;
                        if (dataRowView != null)
                        {
                            for (int i = 1; i < ElecCoverDataGrid.Columns.Count; i++)
                            {
                                newRowValues.Add(dataRowView[i].ToString());
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            if (curTable == null)
            {
                return false;
            }

            // These indexes count library columns from 0 including the ID, while newRowValues
            // starts at column 1, which is why positions below are shifted by one.
            int iColumnCount = curTable.GetColumnCount();
            int iNameColumnIndex = curTable.GetNameColumnIndex();
            int iOptionColumnIndex = curTable.GetCoveringIDColumnIndex();
            int iODColumnIndex = curTable.GetODColumnIndex();

            // Nothing was copied, so defaults are built. The name column gets the default row name
            // plus a running number, e.g. with m_iRowAddNum at 2 the name ends in 3 and the
            // counter becomes 3; the covering ID column gets the library default for a new ID, the
            // outer diameter column "0", and every other column the new-value resource text.
            if (newRowValues.Count == 0)
            {
                for (int i = 1; i < iColumnCount; i++)
                {
                    string strNewAddValue = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                    if (i == iNameColumnIndex)
                    {
                        int iTempNum = m_iRowAddNum + 1;
                        strNewAddValue = RTCSResource.LoadResource("CVLW_DefaultRowName") + iTempNum.ToString();
                        m_iRowAddNum++;
                    }
                    else if (iOptionColumnIndex == i)
                    {
                        strNewAddValue = curTable.GetCoveringIDDefaultValue("NewCoveringID");
                    }
                    else if (iODColumnIndex == i)
                    {
                        strNewAddValue = "0";
                    }

                    newRowValues.Add(strNewAddValue);
                }
            }
            else
            {
                // A copied row keeps its values except the covering ID, which the library derives
                // from the copied one; with the ID column at index 4, list entry 3 is replaced.
                newRowValues[iOptionColumnIndex - 1] = curTable.GetCoveringIDDefaultValue(newRowValues[iOptionColumnIndex - 1]);
            }

            // With a snapshot the cached grid table may be a filtered copy, so the row also goes
            // into it and the snapshot is refreshed; without one only the library call is made,
            // with null for the extra table.
            if (this.m_NewGridTable != null)
            {
                if (newRowValues.Count != 0)
                {
                    this.m_bIsTabledataModified = true;
                }

                switch (iTableType)
                {
                    case LibraryItemType.Covering:
                        curTable.InsertOneRowData(iNewRowIndex, newRowValues, m_CoverDataTable);
                        break;
                    case LibraryItemType.ElectricCovering:
                        curTable.InsertOneRowData(iNewRowIndex, newRowValues, m_ElecCoverDataTable);
                        break;
                    default:
                        break;
                }

                if (this.m_bIsTabledataModified)
                {
                    this.GetModifiedDataTable();
                }
            }
            else
            {
                curTable.InsertOneRowData(iNewRowIndex, newRowValues, null);
            }

            // An empty material table gets one blank row before being attached as the child at the
            // same index, and the material grid's table is switched to it.
            if (materTable != null)
            {
                if (materTable.CovLibWizardTable.Rows.Count < 1)
                {
                    materTable.InsertOneEmptyRow();
                }
                curTable.InsertOneChildTable(iNewRowIndex, materTable);

                m_MaterDataTable = materTable.CovLibWizardTable;
            }

            return true;
        }

        /// <summary>
        /// Appends a row at the end of the piping or electrical table, duplicating the last row
        /// when there is one, and returns the new position through iNewRowIndex, which stays -1 for
        /// other types.
        /// </summary>
        private bool AddOneNewRowForGrid(LibraryItemType iTableType, out int iNewRowIndex)
        {
            iNewRowIndex = -1;

            LibraryTableBases curTable = null;
            LibraryTableBases materTable = null;

            List<string> newRowValues = new List<string>();

            switch (iTableType)
            {
                case LibraryItemType.Covering:
                    // The new position equals the cached row count, e.g. 4 rows give index 4; the
                    // source row is the grid item just before it, index 3. The cached table must
                    // not be null here.
                    iNewRowIndex = m_CoverDataTable.Rows.Count;

                    materTable = new MaterialLibTable();
                    curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    if (curTable != null)
                    {
                        LibraryTableBases baseMaterTable = curTable.GetOneChildByRowIndex(0);
                        materTable.CopyColumnNameFrom(baseMaterTable);

                        // With an empty table nothing is copied, defaults are built below, and the
                        // material table gets only column names plus one blank row.
                        if (iNewRowIndex > 0)
                        {
                            DataRowView dataRowView = CoverDataGrid.Items[iNewRowIndex - 1] as DataRowView;
                            if (dataRowView != null)
                            {
                                for (int i = 1; i < CoverDataGrid.Columns.Count; i++)
                                {
                                    newRowValues.Add(dataRowView[i].ToString());
                                }
                            }

                            try
                            {
                                int iCableRow = Convert.ToInt32(dataRowView[0]);
                                materTable.CovLibWizardTable = curTable.GetOneChildByRowIndex(iCableRow - 1).CovLibWizardTable.Copy();
                            }
                            catch { }
                        }
                    }
                    break;
                case LibraryItemType.ElectricCovering:
                    // Electrical rows have no material child table, so materTable stays null.
                    iNewRowIndex = m_ElecCoverDataTable.Rows.Count;
                    
                    curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);

                    if (iNewRowIndex > 0)
                    {
                        DataRowView dataRowView = ElecCoverDataGrid.Items[iNewRowIndex - 1] as DataRowView;
                        if (dataRowView != null)
                        {
                            for (int i = 1; i < ElecCoverDataGrid.Columns.Count; i++)
                            {
                                newRowValues.Add(dataRowView[i].ToString());
                            }
                        }
                    }

                    break;
                default:
                    break;
            }

            if (curTable == null)
            {
                return false;
            }

            int iColumnCount = curTable.GetColumnCount();
            int iNameColumnIndex = curTable.GetNameColumnIndex();
            int iOptionColumnIndex = curTable.GetCoveringIDColumnIndex();
            int iODColumnIndex = curTable.GetODColumnIndex();

            // Defaults for a row with no source, built the same way as in InsertOneNewRowForGrid,
            // including the shared row-name counter.
            if (newRowValues.Count == 0)
            {
                for (int i = 1; i < iColumnCount; i++)
                {
                    string strNewAddValue = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                    if (i == iNameColumnIndex)
                    {
                       int iTempNum =  m_iRowAddNum + 1;
                       strNewAddValue = RTCSResource.LoadResource("CVLW_DefaultRowName") + iTempNum.ToString();
                       m_iRowAddNum++;
                    }
                    else if (iOptionColumnIndex == i)
                    {
                        strNewAddValue = curTable.GetCoveringIDDefaultValue("NewCoveringID");
                    }
                    else if (iODColumnIndex == i)
                    {
                        strNewAddValue = "0";
                    }   
                    
                    newRowValues.Add(strNewAddValue);
                }
            }
            else
            {
                // A duplicated row gets a covering ID derived by the library from the copied one;
                // the other values are kept.
                newRowValues[iOptionColumnIndex - 1] = curTable.GetCoveringIDDefaultValue(newRowValues[iOptionColumnIndex - 1]);
            }

            // A snapshot means the cached table may be a filtered copy, so the row is added to it
            // as well and the snapshot refreshed.
            if (this.m_NewGridTable != null)
            {
                if (newRowValues.Count != 0)
                {
                    this.m_bIsTabledataModified = true;
                }
                
                switch (iTableType)
                {
                    case LibraryItemType.Covering:
                        curTable.InsertOneRowData(iNewRowIndex, newRowValues, m_CoverDataTable);
                        break;
                    case LibraryItemType.ElectricCovering:
                        curTable.InsertOneRowData(iNewRowIndex, newRowValues, m_ElecCoverDataTable);
                        break;
                    default:
                        break;
                }

                if (this.m_bIsTabledataModified)
                {
                    this.GetModifiedDataTable();
                }
            }
            else
            {
                curTable.InsertOneRowData(iNewRowIndex, newRowValues, null);
            }

            // The material child goes in at the new index; an empty one gets a blank row first,
            // and the material grid is pointed at it.
            if (materTable != null)
            {
                if (materTable.CovLibWizardTable.Rows.Count < 1)
                {
                    materTable.InsertOneEmptyRow();
                }
                curTable.InsertOneChildTable(iNewRowIndex, materTable);

                m_MaterDataTable = materTable.CovLibWizardTable;
            }

            return true;
        }

        /// <summary>
        /// Loads a covering XML into CoveringsWizardData and rebuilds the matching grid columns.
        /// The return value only reports whether the file exists; load failures and exceptions
        /// still return true.
        /// </summary>
        private bool LoadDataFromXmlFile(string strXmlPath)
        {
            try
            {
                if (!File.Exists(strXmlPath))
                {
                    return false;
                }

                CoveringWizardXmlInterface xmlLoader = new CoveringWizardXmlInterface(strXmlPath);

                // The file's content decides the type: a piping covering file sets the piping path
                // and rebuilds the piping and material columns, anything else is loaded as
                // electrical and rebuilds only the electrical columns.
                if (xmlLoader.IsLoadPipingCoveringXml(strXmlPath))
                {
                    if (xmlLoader.LoadPipingCoveringXmlData())
                    {
                        m_tablStepModel.wizardData.CoveringFilePath = strXmlPath;
                        this.FilePath.Text = strXmlPath;

                        Initialize(true, false, true);
                    }
                }
                else
                {
                    if (xmlLoader.LoadElecCoveringXmlData())
                    {
                        m_tablStepModel.wizardData.ElecCoveringFilePath = strXmlPath;
                        this.FilePath.Text = strXmlPath;

                       Initialize(false, true, false);
                    }
                }
            }
            catch { }

            return true;
        }

        /// <summary>
        /// Rebuilds grid columns from the current library tables, one flag per grid; a table that
        /// is not found leaves its grid unchanged.
        /// </summary>
        private void Initialize(bool bInitPipingCovering, bool bInitElecCovering, bool bInitMater)
        {
            if (bInitPipingCovering)
            {
                LibraryTableBases xmlData = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                if (xmlData != null)
                {
                    this.InitOneTableDataGridColumn(xmlData);
                }

            }

            if (bInitElecCovering)
            {
                LibraryTableBases xmlData = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                if (xmlData != null)
                {
                    this.InitOneTableDataGridColumn(xmlData);
                }
                
            }

            if (bInitMater)
            {
                // Material columns come from the child table of the first piping row, since all
                // child tables share one set of columns.
                LibraryTableBases materData = CoveringsWizardData.GetLibTableByCableRowIndex(0);
                if (materData != null)
                {
                    this.InitOneTableDataGridColumn(materData);
                }
            }
        }

        /// <summary>
        /// Replaces the columns of the grid that matches the table's type with one column per
        /// library column name, each bound to the DataTable column of the same name. Returns -1
        /// when the type has no grid, else 0.
        /// </summary>
        private int InitOneTableDataGridColumn(LibraryTableBases libTable)
        {
            DataGrid dataGrid = null;

            switch (libTable.LibTableType)
            {
                case (int)LibraryItemType.Covering:
                    dataGrid = CoverDataGrid;
                    break;
                case (int)LibraryItemType.ElectricCovering:
                    dataGrid = ElecCoverDataGrid;
                    break;
                case (int)LibraryItemType.Material:
                    dataGrid = MaterDataGrid;
                    break;
                default:
                    break;
            }

            if (dataGrid == null)
            {
                return -1;
            }

            // Old columns are removed first, so the grid ends up with exactly the library's
            // columns in library order; deleting and inserting columns later rely on that order.
            dataGrid.Columns.Clear();

            List<string> columnNames = libTable.GetAllColumnName();

            int iColIndex_SwColor = libTable.GetSWColorColumnIndex();
            int iColIndex_Density = libTable.GetDensityColumnIndex();

            // Every rebuild resets the shared density unit index to its first entry.
            SetDensityComboIndex=0;
            for (int i = 0; i < columnNames.Count; i++)
            {
                // Column 0 is the ID column, narrow and read-only. The color column shows a
                // swatch, the density column is 175 wide, and the rest are 100 wide text columns.
                if (i == 0)
                {
                    CreateDataGridColumn(dataGrid, AddColumnType.TextBox, columnNames[i], columnNames[i], 50, true);
                }
                else if (i == iColIndex_SwColor)
                {
                    CreateDataGridColumn(dataGrid, AddColumnType.ColorCellTemplate, columnNames[i], columnNames[i], 100, false);
                }
                else if (i == iColIndex_Density)
                {
                    CreateDataGridColumn(dataGrid, AddColumnType.TextBox, columnNames[i], columnNames[i], 175, false);
                }
                else
                {
                    CreateDataGridColumn(dataGrid, AddColumnType.TextBox, columnNames[i], columnNames[i], 100, false);
                }
            }

            // The grid's DataContext becomes this control, so bindings in the grid resolve against
            // the table properties defined here.
            dataGrid.DataContext = this;

            return 0;
        }

        /// <summary>
        /// Removes the grid column at the given position; a position at or beyond the column count
        /// is ignored. Returns 0.
        /// </summary>
        private int RemoveColumnFromDataGrid(DataGrid dataGrid, int iRemoveCoIndex)
        {
            if (dataGrid.Columns.Count > iRemoveCoIndex)
            {
                dataGrid.Columns.RemoveAt(iRemoveCoIndex);
            }

            return 0;
        }

        /// <summary>
        /// Builds a column like CreateDataGridColumn but inserts it at iCoIndex, so it lines up
        /// with the column just added to the library.
        /// </summary>
        private int InsertDataGridColumn(DataGrid dataGrid, AddColumnType coType,
                            int iCoIndex, string strCoHeader, string strBindCo,
                            int iWidth, bool bReadOnly)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:
                    DataGridTextColumn textboxColumn = new DataGridTextColumn();
                    textboxColumn.Header = strCoHeader;
                    textboxColumn.Width = iWidth;
                    if (bReadOnly)
                    {
                        textboxColumn.IsReadOnly = true;
                    }
                    textboxColumn.Binding = new Binding(strBindCo);
                    dataGrid.Columns.Insert(iCoIndex, textboxColumn);

                    break;
                case AddColumnType.ColorCellTemplate:

                    // The color cell template is built as XAML at run time: a TextBlock whose
                    // Background binds to the column value, so a color string in the cell paints
                    // the swatch. The explicit xmlns attribute lets XamlReader resolve the WPF
                    // element names.
                    XNamespace xmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                    XElement textBlockXaml = new XElement(xmlns + "TextBlock",
                                                new XAttribute("Background", "{Binding Path=" + strBindCo + "}"));
                    XElement dataTemplateXaml = new XElement(xmlns + "DataTemplate",
                                                new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                                                textBlockXaml);

                    DataTemplate dataTemplate = XamlReader.Load(dataTemplateXaml.CreateReader()) as DataTemplate;

                    DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
                    templateColumn.Header = strCoHeader;
                    templateColumn.Width = iWidth;
                    templateColumn.CellTemplate = dataTemplate;
                    dataGrid.Columns.Insert(iCoIndex, templateColumn);

                    break;

                // Uses the browseTemplate resource; FindResource throws if no such resource is in
                // scope.
                case AddColumnType.BrowseCellTemplate:
                    DataTemplate btnBrowseTemplate = this.FindResource("browseTemplate") as DataTemplate;

                    DataGridTemplateColumn btnColumn = new DataGridTemplateColumn();
                    btnColumn.Header = strCoHeader;
                    btnColumn.Width = iWidth;
                    btnColumn.CellTemplate = btnBrowseTemplate;
                    dataGrid.Columns.Insert(iCoIndex, btnColumn);

                    break;
                // Button columns are not created.
                case AddColumnType.Button:
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Swaps the settings image in a template for the density unit combo and its units label
        /// and opens the drop-down. The event is marked handled so the click is not routed further;
        /// the three elements are looked up by name in the template around the click.
        /// </summary>
        private void ImageSetting_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                e.Handled = true;
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                Object cb = GetControlObject(dep, "DensityUnitComboBox");
                Object unitsTextBlock = GetControlObject(dep, "Units");
                Image imagesetting = (Image)GetControlObject(dep, "imageSetting");

                if (cb != null)
                {
                    System.Windows.Controls.ComboBox densityUnitComboBox = cb as System.Windows.Controls.ComboBox;
                    System.Windows.Controls.TextBlock densityUnitsTextBlock = (System.Windows.Controls.TextBlock)unitsTextBlock;

                    if (densityUnitComboBox != null)
                    {
                        densityUnitsTextBlock.Visibility = Visibility.Visible;
                        densityUnitComboBox.Visibility = Visibility.Visible;
                        imagesetting.Visibility = Visibility.Hidden;
                        densityUnitComboBox.IsDropDownOpen = true;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Applies a density unit picked in the combo. Index 0 hides the combo, shows the image and
        /// clears the units label; any other entry shows its unit in the label and converts the
        /// electrical table's density values to it.
        /// </summary>
        private void DensityUnitComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            System.Windows.Controls.TextBlock densityUnitsTextBlock = (System.Windows.Controls.TextBlock)GetControlObject(dep, "Units");
            System.Windows.Controls.ComboBox unitComboBox = (System.Windows.Controls.ComboBox)sender;
            Image imagesetting = (Image)GetControlObject(dep, "imageSetting");
            // The settings image moves to the right edge whatever entry is chosen.
            if (imagesetting != null)
                imagesetting.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            if (unitComboBox == null)
            {
                return;
            }

            if(unitComboBox.SelectedIndex == 0)
            {
                unitComboBox.Visibility = Visibility.Hidden;
                if (imagesetting != null)
                    imagesetting.Visibility = Visibility.Visible;
                densityUnitsTextBlock.Text = "";
            }
         
            String unit = "";
            // Stored in the shared index that density formatting reads during cell edits.
            SetDensityComboIndex = unitComboBox.SelectedIndex;
            if (unitComboBox.SelectedIndex != 0 && unitComboBox.SelectedItem != null && densityUnitsTextBlock!=null)
            {
                String text = unitComboBox.SelectedItem.ToString();
                densityUnitsTextBlock.Visibility = Visibility.Visible;
                unitComboBox.Visibility = Visibility.Hidden;
                imagesetting.Visibility = Visibility.Visible;
                // The unit is the second space-separated word of the item text, e.g. an item "a b"
                // gives "b" and the label "(b)".
                string[] tempStr = text.Split(' ');
                densityUnitsTextBlock.Text = "(" + tempStr[1]+")";
                unit = tempStr[1];
            }
            // Only the electrical covering table is converted, taken from the library rather than
            // from the cached field.
            LibraryTableBases materTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
            if (unitComboBox.SelectedIndex != 0)
            {
                changingDensityUnitsFromCombo(materTable.CovLibWizardTable, ElecCoverDataGrid, unit);
            }
            
        }

        /// <summary>
        /// Rewrites every value in the column captioned with the density resource name, converting
        /// it to the given unit in place, and returns the same table.
        /// </summary>
        DataTable changingDensityUnitsFromCombo(DataTable table, System.Windows.Controls.DataGrid grid, String unit)
        {
            string densityColumnName = RTCSResource.LoadResource("CVLW_Column_Density");
            if (table.Columns.Contains(densityColumnName))
            {
                int index = -1;
                // Columns.Contains tests the column name, while this loop finds the position by
                // caption.
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    if (table.Columns[j].Caption.Equals(densityColumnName))
                    {
                        index = j;
                        break;
                    }
                }
                foreach (DataRow row in table.Rows)
                {
                    int rowIndex = Convert.ToInt32(row[0]);

                    String density = row[index].ToString();

                    if (index > -1)
                    {
                        String convertedDensity = "";
                        FileApiUtility.convertDensityStringToCurrentComboUnit(density, out convertedDensity, unit, true);
                        row[index] = convertedDensity;
                    }

                }
            }
            return table;
        }

        /// <summary>
        /// When the drop-down closes, the combo is hidden and the settings image shown again; the
        /// template lookup starts from the combo itself.
        /// </summary>
        private void DensityUnitComboBox_DropDownClosed(object sender, EventArgs e)
        {
            DependencyObject dep = (DependencyObject)sender;
            System.Windows.Controls.ComboBox densityUnitComboBox = (System.Windows.Controls.ComboBox)sender;
            Image imagesetting = (Image)GetControlObject(dep, "imageSetting");
            if(densityUnitComboBox.IsDropDownOpen == false)
            {
                densityUnitComboBox.Visibility = Visibility.Hidden;
                imagesetting.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Appends a text or color swatch column, built as in InsertDataGridColumn; Button and
        /// other types add nothing. Returns 0.
        /// </summary>
        private int CreateDataGridColumn(DataGrid dataGrid, AddColumnType coType,
                            string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:

                    DataGridTextColumn textboxColumn = new DataGridTextColumn();
                    textboxColumn.Header = strCoHeader;
                    textboxColumn.Width = iWidth;
                    if (bReadOnly)
                    {
                        textboxColumn.IsReadOnly = true;
                    }
                    textboxColumn.Binding = new Binding(strBindCo);
                    dataGrid.Columns.Add(textboxColumn);

                    break;

                case AddColumnType.ColorCellTemplate:

                    XNamespace xmlns = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
                    XElement textBlockXaml = new XElement(xmlns + "TextBlock",
                                                new XAttribute("Background", "{Binding Path=" + strBindCo + "}"));
                    XElement dataTemplateXaml = new XElement(xmlns + "DataTemplate",
                                                new XAttribute("xmlns", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                                                textBlockXaml);

                    DataTemplate dataTemplate = XamlReader.Load(dataTemplateXaml.CreateReader()) as DataTemplate;

                    DataGridTemplateColumn templateColumn = new DataGridTemplateColumn();
                    templateColumn.Header = strCoHeader;
                    templateColumn.Width = iWidth;
                    templateColumn.CellTemplate = dataTemplate;
                    dataGrid.Columns.Add(templateColumn);

                    break;

                case AddColumnType.Button:
                    break;
                default:
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Points the material grid at the child table of the piping row at the given 0-based
        /// position and rebuilds its columns. Without such a child, e.g. at index -1, it
        /// substitutes an empty table with the same column names, so the grid keeps headers but
        /// shows no rows. It raises no notification; callers follow with ShowDataGridTableData.
        /// </summary>
        private bool ReLoadMaterDataGridFromDataTable(int iCableGridRowIndex)
        {
            LibraryTableBases xmlData = CoveringsWizardData.GetLibTableByCableRowIndex(iCableGridRowIndex);
            if (xmlData != null)
            {
                this.InitOneTableDataGridColumn(xmlData);

                m_MaterDataTable = xmlData.CovLibWizardTable;
            }
            else
            {
                // This branch copies the column names of the current m_MaterDataTable, which
                // therefore must already be set; all new columns are typed as string.
                DataTable tempTabel = new DataTable();
                for (int i = 0; i < m_MaterDataTable.Columns.Count; i++)
                {
                    string dataColumnName = m_MaterDataTable.Columns[i].ColumnName;

                    DataColumn dataColumn = new DataColumn(dataColumnName, typeof(string));
                    tempTabel.Columns.Add(dataColumn);
                }

                m_MaterDataTable = tempTabel;
            }

            return true;
        }

        /// <summary>
        /// Selects rows by position in the piping and material grids; -1 leaves that grid's
        /// selection as it is. Returns 0.
        /// </summary>
        public int SelectedDataGridRow(int iCoverRowIndex, int iMaterRowIndex)
        {
            if (iCoverRowIndex != -1)
            {
                CoverDataGrid.SelectedIndex = iCoverRowIndex;
            }

            if (iMaterRowIndex != -1)
            {
                MaterDataGrid.SelectedIndex = iMaterRowIndex;
            }

            return 0;
        }

        /// <summary>
        /// Raises PropertyChanged for each requested table property and selects the first row of
        /// each non-empty table. Callers that raise m_bIsTabledataModified beforehand make the
        /// getters re-fetch from the library when the bindings read them. Selecting row 0 of the
        /// piping grid can also raise its SelectionChanged, which reloads the material grid.
        /// </summary>
        public int ShowDataGridTableData(bool bShowCover, bool bShowMater, bool bShowElec)
        {
            if (bShowCover)
            {
                OnPropertyChanged("CoverDataTable");
                if (m_CoverDataTable.Rows.Count != 0)
                {
                    this.CoverDataGrid.SelectedIndex = 0;
                }
            }

            if (bShowMater)
            {
                OnPropertyChanged("MaterDataTable");
                if (m_MaterDataTable.Rows.Count != 0)
                {
                    MaterDataGrid.SelectedIndex = 0;
                }
            }

            if (bShowElec)
            {
                OnPropertyChanged("ElecCoverDataTable");
                if (m_ElecCoverDataTable.Rows.Count != 0)
                {
                    ElecCoverDataGrid.SelectedIndex = 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// True when the file exists and the text from the last dot contains "xml", e.g. "lib.xml"
        /// gives ".xml"; the test is case-sensitive.
        /// </summary>
        private bool isXmlFileValid(string strCablePath)
        {
            if (File.Exists(strCablePath))
            {
                int indexX = strCablePath.LastIndexOf(".");
                if (!(strCablePath.Substring(indexX)).Contains("xml"))
                { return false; }
                else { return true; }
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Fills the file path box for the current mode and the checked table type; in mode 2 it
        /// also loads both configured library files and converts their values to the current unit.
        /// </summary>
        private void EnableButton()
        {
            int iSelectType = m_tablStepModel.wizardData.selectType;

            switch (iSelectType)
            {
                case 0: //Create. 
                    {
                        // Shows the stored path of the checked table; the tooltips are set only
                        // when the path is not empty.
                        LibraryItemType schemaTransStandard = this.GetCurLibTypeBySelectedRadioBtn();

                        if (schemaTransStandard == LibraryItemType.Covering)
                        {
                            this.FilePath.Text = m_tablStepModel.wizardData.CoveringFilePath;
                            if (FilePath.Text != "")
                            {
                                this.FilePath.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
                                this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
                            }
                        }
                        else if (schemaTransStandard == LibraryItemType.ElectricCovering)
                        {
                            this.FilePath.Text = m_tablStepModel.wizardData.ElecCoveringFilePath;
                            if (FilePath.Text != "")
                            {
                                this.FilePath.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
                                this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
                            }
                        }
                    }
                    break;
                // Mode 1 shows the stored path, or the last used file of that type when no path is
                // stored.
                case 1:
                    {
                        LibraryItemType schemaTransStandard = this.GetCurLibTypeBySelectedRadioBtn();
                        if (schemaTransStandard == LibraryItemType.Covering)
                        {
                            string strCoveringFilePath = m_tablStepModel.wizardData.CoveringFilePath;
                            if (!string.IsNullOrEmpty(strCoveringFilePath))
                            {
                                FilePath.Text = strCoveringFilePath;
                                this.FilePath.ToolTip = strCoveringFilePath;
                                this.FilePathBorder.ToolTip = strCoveringFilePath;
                            }
                            else if (!string.IsNullOrEmpty(CoveringsWizardData.lastUsedPipingFilePath))
                            {
                                FilePath.Text = CoveringsWizardData.lastUsedPipingFilePath;
                                this.FilePath.ToolTip = CoveringsWizardData.lastUsedPipingFilePath;
                                this.FilePathBorder.ToolTip = CoveringsWizardData.lastUsedPipingFilePath;
                            }
                        }
                        else if (schemaTransStandard == LibraryItemType.ElectricCovering)
                        {
                            string strElecCoveringFilePath = m_tablStepModel.wizardData.ElecCoveringFilePath;
                            if (!string.IsNullOrEmpty(strElecCoveringFilePath))
                            {
                                FilePath.Text = strElecCoveringFilePath;
                                this.FilePath.ToolTip = strElecCoveringFilePath;
                                this.FilePathBorder.ToolTip = strElecCoveringFilePath;
                            }
                            else if (!string.IsNullOrEmpty(CoveringsWizardData.lastUsedElectricalFilePath))
                            {
                                FilePath.Text = CoveringsWizardData.lastUsedElectricalFilePath;
                                this.FilePath.ToolTip = CoveringsWizardData.lastUsedElectricalFilePath;
                                this.FilePathBorder.ToolTip = CoveringsWizardData.lastUsedElectricalFilePath;
                            }
                        }
                    }
                    break;
                case 2: //Imported
                    {
                        // Reads the configured electrical and piping library paths and loads both
                        // files; each successful load sets its stored path and rebuilds its
                        // columns.
                        string strElecCoverLibPath = "";
                        RoutingOptionUtility.GetRoutingElectricalCoverLibPath(out strElecCoverLibPath);
                        string strRouteCoverLibPath = "";
                        RoutingOptionUtility.GetRoutingRouteCoverLibPath(out strRouteCoverLibPath);

                        SWApiUtility.SetWaitCursor();
                        LoadDataFromXmlFile(strElecCoverLibPath);
                        LoadDataFromXmlFile(strRouteCoverLibPath);

                        LibraryItemType schemaTransStandard = this.GetCurLibTypeBySelectedRadioBtn();
                        if (schemaTransStandard == LibraryItemType.Covering)
                        {
                            FilePath.Text = m_tablStepModel.wizardData.CoveringFilePath;
                            this.FilePath.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
                            this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
                        }
                        else if (schemaTransStandard == LibraryItemType.ElectricCovering)
                        {
                            FilePath.Text = m_tablStepModel.wizardData.ElecCoveringFilePath;
                            this.FilePath.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
                            this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
                        }

                        // Loaded values are treated as meters and converted to the current unit,
                        // which is recorded as CurTableUnit; the save methods convert from
                        // CurTableUnit back to meters before writing.
                        if (m_tablStepModel != null)
                        {
                            e_UnitType curUnit = MelmeTia.Utility.LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
                            m_tablStepModel.wizardData.TransformByUnit(e_UnitType.e_Meter, curUnit);
                            m_tablStepModel.wizardData.CurTableUnit = curUnit;
                        }
                        SWApiUtility.SetNormalCursor();
                    }
                    break;
                default:
                    break;
            }
        }

        #region EventHandler
        /// <summary>
        /// Renames a column in the library behind the header's grid after checking that the new
        /// name is free. Returns true when renamed or unchanged and false when another column
        /// already has the name.
        /// </summary>
        private bool ChangeDataGridColumnHeader(System.Windows.Controls.Primitives.DataGridColumnHeader header, string strNewHeader)
        {
            DependencyObject dep = header;
            // Walks up the visual tree from the header to the owning DataGrid; the grid's name
            // decides which library table is affected.
            while ((dep != null) && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            System.Windows.Controls.DataGrid dataGrid = (System.Windows.Controls.DataGrid)dep;
            if (dataGrid == null)
            {
                return false;
            }

            string strOldHeader = header.Column.Header.ToString().Trim();
            string strGridName = dataGrid.Name.Trim();

            LibraryTableBases libTable = null;
            List<string> columnNames = null;

            switch (strGridName)
            {
                case "CoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    columnNames = libTable.GetAllColumnName();

                    // Names are compared trimmed and case-insensitively. Renaming "Cost" to "COST"
                    // matches the old name and returns true with no library change; renaming it to
                    // another column's name shows a warning and returns false.
                    for (int i = 0; i < columnNames.Count; i++)
                    {
                        if (columnNames[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            if (strNewHeader.ToUpper().Equals(strOldHeader.ToUpper()))
                            {
                                return true;
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(
                                    string.Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                    MessageBoxButton.OK, MessageBoxImage.Stop);
                                return false;
                            }
                        }
                    }

                    libTable.ChangeOneColumnName(strNewHeader, strOldHeader);

                    return true;

                case "ElecCoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                    columnNames = libTable.GetAllColumnName();

                    for (int i = 0; i < columnNames.Count; i++)
                    {
                        if (columnNames[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            if (strNewHeader.ToUpper().Equals(strOldHeader.ToUpper()))
                            {
                                return true;
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(
                                    string.Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                    MessageBoxButton.OK, MessageBoxImage.Stop);
                                return false;
                            }
                        }
                    }

                    libTable.ChangeOneColumnName(strNewHeader, strOldHeader);

                    return true;

                // Material names are checked against the first row's child table only, then
                // renamed in every child table so all piping rows keep identical material columns.
                case "MaterDataGrid":
                    LibraryTableBases libMasterTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    libTable = libMasterTable.GetOneChildByRowIndex(0);
                    columnNames = libTable.GetAllColumnName();

                    for (int i = 0; i < columnNames.Count; i++)
                    {
                        if (columnNames[i].Trim().ToUpper().Equals(strNewHeader.ToUpper()))
                        {
                            if (strNewHeader.ToUpper().Equals(strOldHeader.ToUpper()))
                            {
                                return true;
                            }
                            else
                            {
                                System.Windows.MessageBox.Show(
                                    string.Format(RTCSResource.LoadResource("CLBW_String_ColumnExists"), strNewHeader),
                                    RTCSResource.LoadResource("CMM_MessageBox_Caption"),
                                    MessageBoxButton.OK, MessageBoxImage.Stop);
                                return false;
                            }
                        }
                    }
                    for (int i = 0; i < libMasterTable.GetChildCount(); i++)
                    {
                        libTable = libMasterTable.GetOneChildByRowIndex(i);
                        libTable.ChangeOneColumnName(strNewHeader, strOldHeader);
                    }

                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Deletes the header's column from the library table and from the grid, then rebinds the
        /// grid to the reset table. The library column position is used as the grid column
        /// position, relying on InitOneTableDataGridColumn building grid columns in library order.
        /// </summary>
        private bool DeleteDataGridColumnHeader(System.Windows.Controls.Primitives.DataGridColumnHeader header, DependencyObject dep)
        {
            if (header == null || dep == null)
            {
                return false;
            }

            while ((dep != null) && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            System.Windows.Controls.DataGrid dataGrid = (System.Windows.Controls.DataGrid)dep;
            if (dataGrid == null)
            {
                return false;
            }

            string strOldHeader = header.Column.Header.ToString();
            string strGridName = dataGrid.Name;

            LibraryTableBases libTable = null;
            LibraryTableBases libParentTable = null;


            int iChildIndex_Temp = -1;
            int iColIndex_Temp = -1;

            switch (strGridName)
            {
                case "CoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    iChildIndex_Temp = libTable.GetColumnIndexByColumnName(strOldHeader);

                    // A header name the library does not know leaves everything unchanged.
                    if (iChildIndex_Temp == -1)
                    {
                        break;
                    }

                    libTable.RemoveOneColumnName(strOldHeader);
                    libTable.RemoveColumnFromTable(iChildIndex_Temp);

                    RemoveColumnFromDataGrid(dataGrid, iChildIndex_Temp);
                    // After the column is removed, the library rebuilds its DataTable and the
                    // cached field and binding are pointed at the result.
                    libTable.ResetDataTable();
                    m_CoverDataTable = libTable.CovLibWizardTable;

                    OnPropertyChanged("CoverDataTable");
                    break;

                case "ElecCoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                    iChildIndex_Temp = libTable.GetColumnIndexByColumnName(strOldHeader);

                    if (iChildIndex_Temp == -1)
                    {
                        break;
                    }

                    libTable.RemoveOneColumnName(strOldHeader);
                    libTable.RemoveColumnFromTable(iChildIndex_Temp);

                    RemoveColumnFromDataGrid(dataGrid, iChildIndex_Temp);
                    libTable.ResetDataTable();
                    m_ElecCoverDataTable = libTable.CovLibWizardTable;

                    OnPropertyChanged("ElecCoverDataTable");
                    break;

                // Material columns are removed from the first child and then from every other
                // child, keeping the child tables in step; the grid column is removed once.
                case "MaterDataGrid":
                    libParentTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    libTable = libParentTable.GetOneChildByRowIndex(0);
                    iColIndex_Temp = libTable.GetColumnIndexByColumnName(strOldHeader);

                    if (iColIndex_Temp == -1)
                    {
                        break;
                    }

                    libTable.RemoveOneColumnName(strOldHeader);
                    libTable.RemoveColumnFromTable(iColIndex_Temp);

                    for (int i = 1; i < libParentTable.GetChildCount(); i++)
                    {
                        libTable = libParentTable.GetOneChildByRowIndex(i);
                        libTable.RemoveOneColumnName(strOldHeader);
                        libTable.RemoveColumnFromTable(iColIndex_Temp);
                    }

                    RemoveColumnFromDataGrid(dataGrid, iColIndex_Temp);
                    int iCurSelRow = GetCurSelectedRowIndex(CoverDataGrid);

                    // The material grid is rebound to the reset child only when a piping row is
                    // selected.
                    if (iCurSelRow != -1)
                    {
                        libTable = libParentTable.GetOneChildByRowIndex(iCurSelRow);
                        libTable.ResetDataTable();
                        m_MaterDataTable = libTable.CovLibWizardTable;

                        OnPropertyChanged("MaterDataTable");
                    }

                    break;
                default:
                    break;
            }

            return true;
        }

        /// <summary>
        /// Adds a column beside the header's column, on its left when bLeft is true, in both the
        /// library and the grid; the electrical grid can instead add a color column named
        /// newColumnHeader.
        /// </summary>
        private bool InsertDataGridColumnHeader(System.Windows.Controls.Primitives.DataGridColumnHeader header, DependencyObject dep,
            bool bLeft, string newColumnHeader = "")
        {
            if (header == null || dep == null)
            {
                return false;
            }

            while ((dep != null) && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            System.Windows.Controls.DataGrid dataGrid = (System.Windows.Controls.DataGrid)dep;
            if (dataGrid == null)
            {
                return false;
            }

            string strOldHeader = header.Column.Header.ToString();
            string strGridName = dataGrid.Name;

            LibraryTableBases libTable = null;

            switch (strGridName)
            {
                case "CoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);

                    // Position comes from the clicked header's display index, e.g. a header at
                    // display index 2 inserts at 2 on the left or 3 on the right.
                    int iColIndex = GetGridColumnDisplayIndex(strOldHeader, ref dataGrid);

                    if (iColIndex == -1)
                    {
                        break;
                    }

                    if (!bLeft)
                    {
                        iColIndex++;
                    }
                    // The counter is incremented before use, so the first generated name ends in
                    // 1; every existing row gets the new-value resource text in the new column.
                    m_iColumnAddNum++;
                    string strNewColumnName = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum.ToString();
                    libTable.AddOneColumnName(strNewColumnName, iColIndex);
                    libTable.InitNewColumnRowValue(strNewColumnName, iColIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColIndex, strNewColumnName, strNewColumnName, 150, false);

                    break;
                case "ElecCoverDataGrid":
                    libTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);

                    int iColIndex1 = GetGridColumnDisplayIndex(strOldHeader, ref dataGrid);

                    if (iColIndex1 == -1)
                    {
                        break;
                    }

                    if (!bLeft)
                    {
                        iColIndex1++;
                    }
                    // A header equal to the color column resource name creates a color swatch
                    // column with empty values instead of a generated text column.
                    if (newColumnHeader.Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                    {
                        libTable.AddOneColumnName(newColumnHeader, iColIndex1);
                        libTable.InitNewColumnRowValue(newColumnHeader, iColIndex1, "");
                        InsertDataGridColumn(dataGrid, AddColumnType.ColorCellTemplate, iColIndex1, newColumnHeader, newColumnHeader, 150, false);

                        break;
                    }
                    else
                    {
                        m_iColumnAddNum++;
                        string strNewColumnName1 = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum.ToString();

                        libTable.AddOneColumnName(strNewColumnName1, iColIndex1);
                        libTable.InitNewColumnRowValue(strNewColumnName1, iColIndex1, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColIndex1, strNewColumnName1, strNewColumnName1, 150, false);
                        break;
                    }
                    
                // Material columns are added to the first child and then to every other child
                // table, so all piping rows keep the same material columns; the grid column is
                // inserted once.
                case "MaterDataGrid":
                    LibraryTableBases libMasterTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    libTable = libMasterTable.GetOneChildByRowIndex(0);

                    int iColIndex2 = GetGridColumnDisplayIndex(strOldHeader, ref dataGrid);

                    if (iColIndex2 == -1)
                    {
                        break;
                    }

                    if (!bLeft)
                    {
                        iColIndex2++;
                    }
                    m_iColumnAddNum++;
                    string strNewColumnName2 = RTCSResource.LoadResource("CMM_AddColumn_NewName") + m_iColumnAddNum.ToString();
                    
                    libTable.AddOneColumnName(strNewColumnName2, iColIndex2);
                    libTable.InitNewColumnRowValue(strNewColumnName2, iColIndex2, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    for (int i = 1; i < libMasterTable.GetChildCount(); i++)
                    {
                        libTable = libMasterTable.GetOneChildByRowIndex(i);

                        libTable.AddOneColumnName(strNewColumnName2, iColIndex2);
                        libTable.InitNewColumnRowValue(strNewColumnName2, iColIndex2, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                    }

                    InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColIndex2, strNewColumnName2, strNewColumnName2, 150, false);

                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Writes the checked table type to XML and shows a success or failure message. The wizard
        /// data is converted from CurTableUnit to meters for writing and back afterwards, so the
        /// file holds meters while the grids keep the user's unit.
        /// </summary>
        public bool SaveXmlData(string xmlPath)
        {
            SWApiUtility.SetWaitCursor();
            if (m_tablStepModel != null)
            {
                this.ConvertTableUnit(m_tablStepModel.wizardData.CurTableUnit, e_UnitType.e_Meter);
            }

            CoveringWizardXmlInterface xmlWriter = new CoveringWizardXmlInterface();
            LibraryItemType curLibraryItemType = this.GetCurLibTypeBySelectedRadioBtn();
            // The table type comes from the checked radio button, which decides which table is
            // written.
            Boolean bRet = xmlWriter.SaveToXmlData(xmlPath, (int)curLibraryItemType);

            if (m_tablStepModel != null)
            {
                this.ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
            }
            SWApiUtility.SetNormalCursor();
            if (bRet)
            {
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveSuccessMsg");

                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg1, strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveXmlFail");

                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg1, strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            return bRet;
        }

        /// <summary>
        /// Converts all wizard data between two units; does nothing without a step model. Returns
        /// 0.
        /// </summary>
        private int ConvertTableUnit(MelmeTia.Utility.e_UnitType from, MelmeTia.Utility.e_UnitType to)
        {
            if (m_tablStepModel != null)
            {
                m_tablStepModel.wizardData.TransformByUnit(from, to);
            }

            return 0;
        }

        public bool SaveExcelData(string excelPath) //It will convert DataTable, and save to Excel. 
        {
            bool bRet = false;
            SWApiUtility.SetWaitCursor();
            if (m_tablStepModel != null)
            {
                this.ConvertTableUnit(m_tablStepModel.wizardData.CurTableUnit, e_UnitType.e_Meter);
            }

            // Uses the same unit conversion before and after writing as SaveXmlData.
            LibraryItemType curLibraryItemType = this.GetCurLibTypeBySelectedRadioBtn();
            ExcelCoveringLibInterface excelImpExp = new ExcelCoveringLibInterface(excelPath);

            List<LibraryTableBases> allLibTable = null;
            CoveringsWizardData.GetAllLibTable(out allLibTable);
            // The first library table whose type matches the checked radio button is written with
            // the piping or electrical Excel writer; if none matches, bRet stays false and the
            // failure message is shown.
            for (int i = 0; i < allLibTable.Count; i++)
            {
                if (allLibTable[i].GetTableType() == (int)curLibraryItemType)
                {
                    if (curLibraryItemType == LibraryItemType.Covering)
                    {
                        bRet = excelImpExp.SaveToExcelData(allLibTable[i], excelPath);
                        break;
                    }
                    else if (curLibraryItemType == LibraryItemType.ElectricCovering)
                    {
                        bRet = excelImpExp.SaveElecCoveringToExcelData(allLibTable[i], excelPath);
                        break;
                    }
                }
            }

            if (m_tablStepModel != null)
            {
                this.ConvertTableUnit(e_UnitType.e_Meter, m_tablStepModel.wizardData.CurTableUnit);
            }
            SWApiUtility.SetNormalCursor();
            if (bRet)
            {
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveSuccessMsg");

                String strSaveMsg = strMsg1;
                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strSaveMsg, strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                String strMsg1 = RTCSResource.LoadResource("CMM_SaveExcelFail");

                String strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(strMsg1, strMsgCaption, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }

            return bRet;
        }

        /// <summary>
        /// Asks for a file name, saves the checked table there, then adopts that path as the stored
        /// path for the table type. Returns false when the dialog is cancelled or the save fails.
        /// </summary>
        public bool SaveAsDataToFile()
        {
            bool bRet = false;
            string initFolder = "";
            string initFile = "";
            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XML");
            string strTitle = RTCSResource.LoadResource("CMM_String_SaveAs");
            string szFilePath;
            int iFilterIndex = 1;
            // The filter that includes Excel formats is offered only when Excel is installed;
            // otherwise only XML can be chosen.
            if (KillExcelProcess.IsExcelInstalled())
            {
                strFilter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
            }

            int iRet = MelmeTia.Utility.FileApiUtility.SaveFileDialog(initFile, initFolder, strFilter, strTitle,
                out szFilePath, out iFilterIndex);

            if (iRet == 0)
            {
                // Filter indexes 1 and 2 mean Excel only in the combined filter; with the XML-only
                // filter every choice saves XML.
                if (strFilter.Equals(RTCSResource.LoadResource("CLBW_SaveAs_Filter")))
                {
                    if (iFilterIndex == 1 || iFilterIndex == 2)
                    {
                        bRet = SaveExcelData(szFilePath);
                    }
                    else
                    {
                        bRet = SaveXmlData(szFilePath);
                    }
                }
                else
                {
                    bRet = SaveXmlData(szFilePath);
                }

                if (bRet)
                {
                    LibraryItemType schemaTransStandard = this.GetCurLibTypeBySelectedRadioBtn();

                        if (schemaTransStandard == LibraryItemType.Covering)
                        {
                            this.FilePath.Text = szFilePath;
                            this.FilePath.ToolTip = szFilePath;
                            this.FilePathBorder.ToolTip = szFilePath;

                            m_tablStepModel.wizardData.CoveringFilePath = szFilePath;
                        }
                        else if (schemaTransStandard == LibraryItemType.ElectricCovering)
                        {
                            this.FilePath.Text = szFilePath;
                            this.FilePath.ToolTip = szFilePath;
                            this.FilePathBorder.ToolTip = szFilePath;

                            m_tablStepModel.wizardData.ElecCoveringFilePath = szFilePath;
                        }
                    
                }
            }

            return bRet;
        }

        /// <summary>
        /// Maps a grid name to its cached table; unknown names give null.
        /// </summary>
        private DataTable GetDataTableByGridName(string strGridName)
        {
            DataTable dtRet = null;
            switch (strGridName)
            {
                case "CoverDataGrid":
                    dtRet = m_CoverDataTable;
                    break;
                case "ElecCoverDataGrid":
                    dtRet = m_ElecCoverDataTable;
                    break;
                case "MaterDataGrid":
                    dtRet = m_MaterDataTable;
                    break;
            }

            return dtRet;
        }

        /// <summary>
        /// Maps a grid name to its table type; unknown names give NotDefine.
        /// </summary>
        private LibraryItemType GetCurLibraryItemTypeByGridName(string strGridName)
        {
            LibraryItemType itemType = LibraryItemType.NotDefine;
            switch (strGridName)
            {
                case "CoverDataGrid":
                    itemType = LibraryItemType.Covering;
                    break;
                case "ElecCoverDataGrid":
                    itemType = LibraryItemType.ElectricCovering;
                    break;
                case "MaterDataGrid":
                    itemType = LibraryItemType.Material;
                    break;
            }

            return itemType;
        }

        /// <summary>
        /// Piping wins when both radio buttons are checked, and NotDefine is returned when neither
        /// is; a null IsChecked counts as unchecked.
        /// </summary>
        private LibraryItemType GetCurLibTypeBySelectedRadioBtn()
        {
            LibraryItemType curType = LibraryItemType.NotDefine;

            
            if (pipingRadioButton.IsChecked.GetValueOrDefault())
            {
              curType = LibraryItemType.Covering;
            }
            else if (electricalRadioButton.IsChecked.GetValueOrDefault())
            {
               curType = LibraryItemType.ElectricCovering;
            }
            
            return curType;
        }

        /// <summary>
        /// Finds a named element inside a data template: walks up from dep to the nearest
        /// ContentPresenter and looks the name up in that presenter's ContentTemplate. Returns null
        /// when there is no ContentPresenter above dep.
        /// </summary>
        private Object GetControlObject(DependencyObject dep, string strCompName)
        {
            while ((dep != null) && !(dep is ContentPresenter))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (dep == null)
            {
                return null;
            }

            ContentPresenter cp = (ContentPresenter)dep; //在ContentPresenter._contentNode里查控件
            Object obj = cp.ContentTemplate.FindName(strCompName, cp);

            return obj;
        }

        /// <summary>
        /// Deletes the selected row of the grid whose row header opened the context menu; the
        /// material grid and unknown grids are ignored.
        /// </summary>
        private void rowmenudel_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            // The clicked item sits inside the ContextMenu, whose PlacementTarget is the row
            // header; the owning grid is found by walking up from that header.
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                ContextMenu contextMenu = (ContextMenu)dep;
                if (contextMenu.PlacementTarget is DataGridRowHeader)
                {
                    dep = (contextMenu.PlacementTarget as DataGridRowHeader);

                    while (dep != null && !(dep is DataGrid))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }

                    DataGrid dgCur = (DataGrid)dep;
                    if (dgCur == null)
                    {
                        return;
                    }

                    LibraryItemType libItemType = GetCurLibraryItemTypeByGridName(dgCur.Name);
                    if (libItemType == LibraryItemType.NotDefine || libItemType == LibraryItemType.Material)
                    {
                        return;
                    }

                    DataTable dt = GetDataTableByGridName(dgCur.Name);
                    if (dt == null)
                    {
                        return;
                    }

                    // Only a real table row is removed; the new-item placeholder has an index
                    // equal to the row count and is skipped.
                    int iCurRowIndex = dgCur.SelectedIndex;

                    if (iCurRowIndex != -1)
                    {
                        if (iCurRowIndex < dt.Rows.Count)
                        {
                            // With a snapshot the cached table may be a filtered copy, so the row
                            // is also deleted from the library by its ID; a row with ID 0 is not
                            // sent to the library.
                            if (this.m_NewGridTable != null)
                            {
                                m_bIsTabledataModified = false;
                                int iID = Convert.ToInt32((dt.Rows[iCurRowIndex]).ItemArray[0]);
                                if (iID != 0)
                                {
                                    if (dgCur.Name.Equals("CoverDataGrid"))
                                    {
                                        CoveringsWizardData.DeleteRowFromTable((int)LibraryItemType.Covering, ref m_bIsTabledataModified, iID);
                                    }
                                    else if (dgCur.Name.Equals("ElecCoverDataGrid"))
                                    {
                                        CoveringsWizardData.DeleteRowFromTable((int)LibraryItemType.ElectricCovering, ref m_bIsTabledataModified, iID);
                                    }

                                    if (this.m_bIsTabledataModified)
                                    {
                                        this.GetModifiedDataTable();
                                    }
                                }
                            }

                            // Removing from the cached table raises RowDeleted; for a table
                            // obtained through a getter, that handler calls ResetDataGridRowIndex.
                            dt.Rows.RemoveAt(iCurRowIndex);
                            
                        }
                    }
                }
            }

            // Clearing the clipboard drops any copied row reference, which could name the deleted
            // row.
            Clipboard.Clear();
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Inserts a row for the grid whose row header opened the context menu.
        /// </summary>
        private void rowmenuinsert_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }

            if (dep != null)
            {
                ContextMenu contextMenu = (ContextMenu)dep;
                if (contextMenu.PlacementTarget is DataGridRowHeader)
                {
                    dep = (contextMenu.PlacementTarget as DataGridRowHeader);

                    while (dep != null && !(dep is DataGrid))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }

                    DataGrid dgCur = (DataGrid)dep;
                    if (dgCur == null)
                    {
                        return;
                    }

                    InsertRowToDataGrid(dgCur);
                }
            }

            Clipboard.Clear();
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Inserts before the selected row, or appends when no table is cached or the selection is
        /// the new-item placeholder, then selects that row in the piping grid so its material table
        /// shows. With nothing selected no row is added and piping row 0 is selected.
        /// </summary>
        int InsertRowToDataGrid(DataGrid dgCur)
        {
            // Rows are not inserted into the material grid or into unknown grids.
            LibraryItemType libItemType = GetCurLibraryItemTypeByGridName(dgCur.Name);
            if (libItemType == LibraryItemType.NotDefine || libItemType == LibraryItemType.Material)
            {
                return 0;
            }

            DataTable dt = GetDataTableByGridName(dgCur.Name);
            int iRowIndex = 0;
            if (dt == null)
            {
                this.AddOneNewRowForGrid(libItemType, out iRowIndex);
            }
            else
            {
                int iCurRowIndex = dgCur.SelectedIndex;
                if (iCurRowIndex != -1)
                {
                    if (iCurRowIndex < dt.Rows.Count)
                    {
                        this.InsertOneNewRowForGrid(libItemType, iCurRowIndex);
                        iRowIndex = iCurRowIndex;
                    }
                    else //The selected row is the new item placeholder.
                    {
                        this.AddOneNewRowForGrid(libItemType, out iRowIndex);
                    }
                }
            }

            if (libItemType == LibraryItemType.Covering)
            {
                SelectedDataGridRow(iRowIndex, -1);
            }

            return 0;
        }

        /// <summary>
        /// Confirms a header rename typed in the header's edit box. An empty name is ignored; the
        /// color column name turns the column into a color column; any other name is renamed in the
        /// library and, if accepted, becomes the header and the panels switch back.
        /// </summary>
        private void okborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            Object childGridObj = GetControlObject(dep, "childGrid");
            Grid childGrid = (Grid)childGridObj;

            if (childGrid != null)
            {
                while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                    (System.Windows.Controls.Primitives.DataGridColumnHeader)dep;
                if (dcHeader == null)
                {
                    return;
                }

                // The typed name is read from txtbox_HeaderTmp in the same template and trimmed.
                childGridObj = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                string strHeaderNew = ((TextBox)childGridObj).Text.Trim();

                if (strHeaderNew.Trim().Equals(""))
                {
                    return;
                }

                // The color column is inserted to the left of the edited column and the edited
                // column deleted, which replaces it; the panels are not switched in this case.
                if (strHeaderNew.Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    InsertDataGridColumnHeader(dcHeader, dcHeader, true, strHeaderNew);
                    DeleteDataGridColumnHeader(dcHeader, dcHeader);
                }
                else
                if (ChangeDataGridColumnHeader(dcHeader, strHeaderNew))
                {
                    dcHeader.Column.Header = strHeaderNew;

                    childGridObj = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");

                    if (childGridObj != null)
                    {
                        ((Grid)childGridObj).Visibility = Visibility.Visible;
                    }

                    childGrid.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Abandons a header rename: the edit box gets the current header text back, childGrid1 is
        /// shown and childGrid hidden.
        /// </summary>
        private void cancelborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            Object childGridObj = GetControlObject(dep, "childGrid");
            Grid childGrid = (Grid)childGridObj;
            if (childGrid != null)
            {
                while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                    (System.Windows.Controls.Primitives.DataGridColumnHeader)dep;
                if (dcHeader == null)
                {
                    return;
                }

                childGridObj = GetControlObject((DependencyObject)e.OriginalSource, "txtbox_HeaderTmp");
                ((TextBox)childGridObj).Text = dcHeader.Column.Header.ToString();

                childGridObj = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");

                if (childGridObj != null)
                {
                    ((Grid)childGridObj).Visibility = Visibility.Visible;
                }

                childGrid.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Starts a header rename: shows childGrid and hides childGrid1.
        /// </summary>
        private void editborder_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;

            Object childGridObj = GetControlObject(dep, "childGrid");
            Grid childGrid = (Grid)childGridObj;
            if (childGrid != null)
            {
                while (dep != null && !(dep is System.Windows.Controls.Primitives.DataGridColumnHeader))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }

                System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                    (System.Windows.Controls.Primitives.DataGridColumnHeader)dep;
                if (dcHeader == null)
                {
                    return;
                }

                childGridObj = GetControlObject((DependencyObject)e.OriginalSource, "childGrid1");
                if (childGridObj != null)
                {
                    ((Grid)childGridObj).Visibility = Visibility.Hidden;
                }
                childGrid.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Column header menu item that inserts a generated column to the right of the clicked
        /// header.
        /// </summary>
        private void menuright_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                ContextMenu contextMenu = (ContextMenu)dep;
                if (contextMenu.PlacementTarget is System.Windows.Controls.Primitives.DataGridColumnHeader)
                {
                    System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                        contextMenu.PlacementTarget as System.Windows.Controls.Primitives.DataGridColumnHeader;

                    InsertDataGridColumnHeader(dcHeader, dcHeader, false);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Column header menu item that inserts a generated column to the left of the clicked
        /// header.
        /// </summary>
        private void menuleft_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                ContextMenu contextMenu = (ContextMenu)dep;
                if (contextMenu.PlacementTarget is System.Windows.Controls.Primitives.DataGridColumnHeader)
                {
                    System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                        contextMenu.PlacementTarget as System.Windows.Controls.Primitives.DataGridColumnHeader;

                    InsertDataGridColumnHeader(dcHeader, dcHeader, true);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Column header menu item that deletes the clicked column from the library and the grid.
        /// </summary>
        private void menudelete_Click(object sender, RoutedEventArgs e)
        {
            SWApiUtility.SetWaitCursor();
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                ContextMenu contextMenu = (ContextMenu)dep;
                if (contextMenu.PlacementTarget is System.Windows.Controls.Primitives.DataGridColumnHeader)
                {
                    System.Windows.Controls.Primitives.DataGridColumnHeader dcHeader =
                        contextMenu.PlacementTarget as System.Windows.Controls.Primitives.DataGridColumnHeader;

                    DeleteDataGridColumnHeader(dcHeader, dcHeader);
                }
            }
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Enables the copy and paste items each time a grid's context menu opens. Copy needs a
        /// selected DataRowView; paste needs clipboard text made by CopyOneRowFromGrid for this
        /// same grid and a selection that is not a row with an ID.
        /// </summary>
        private void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Clipboard text is split on tabs; a copied row looks like
            // "DataGridName@CoverDataGrid\tID@7\t" and splits into the grid part, the ID part and
            // an empty string. Empty clipboard text gives one element, which disables paste.
            string[] column = System.Windows.Forms.Clipboard.GetText().Split('\t');
            System.Windows.Controls.ContextMenu cMenu = sender as System.Windows.Controls.ContextMenu;

            System.Windows.Controls.DataGrid dgFrom = cMenu.PlacementTarget as System.Windows.Controls.DataGrid;

            foreach (System.Windows.Controls.MenuItem subMenu in cMenu.Items)
            {
                if (subMenu.Name == "ElecCoverDataGridCopy" || subMenu.Name == "CoverDataGridMenuCopy")
                {
                    subMenu.IsEnabled = true;
                    if (dgFrom == null)
                    {
                        subMenu.IsEnabled = false;
                    }
                    else
                    {
                        if (!((dgFrom.SelectedItem is DataRowView)))
                        {
                            subMenu.IsEnabled = false;
                        }
                    }
                }
                else if (subMenu.Name == "ElecCoverDataGridPaste" || subMenu.Name == "CoverDataGridMenuPaste")
                {

                    if (!Clipboard.ContainsText() || column.Length < 2)
                    {
                        subMenu.IsEnabled = false;
                    }
                    else
                    {
                        if (column[0].IndexOf("DataGridName@") == -1)
                        {
                            subMenu.IsEnabled = false;
                        }
                        else
                        {
                            // Removing 13 characters strips the "DataGridName@" prefix, leaving
                            // the grid name to compare with this grid's name.
                            string temp = column[0].Remove(0, 13);
                            if (dgFrom == null)
                            {
                                subMenu.IsEnabled = false;
                            }
                            else if (dgFrom.Name != temp)
                            {
                                subMenu.IsEnabled = false;
                            }
                            else
                            {
                                // Paste stays enabled only when the selection is not a
                                // DataRowView, such as the new-item placeholder; a selected row
                                // whose ID cell is not null disables it.
                                DataRowView drv = dgFrom.SelectedItem as DataRowView;
                                if (drv == null)
                                {
                                    subMenu.IsEnabled = true;
                                } 
                                else if (drv[RTCSResource.LoadResource("CMM_Column_ID")] != null)
                                {
                                    subMenu.IsEnabled = false;
                                }
                            }
                        }
                        // The second field must carry the "ID@" marker; a copy taken from a grid
                        // without an ID column leaves it empty, which disables paste.
                        if (column.Length > 1 && column[1].IndexOf("ID@") == -1){
                            subMenu.IsEnabled = false;
                        }
                        
                    }
                }
            }
        }

        /// <summary>
        /// Dispatches copy and paste by menu item name; paste inserts at the selected position and
        /// then selects that position again.
        /// </summary>
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            int pasteRowIndex = 0;
            switch ((sender as System.Windows.Controls.MenuItem).Name)
            {
                case "CoverDataGridMenuCopy":
                    this.CopyOneRowFromGrid(this.CoverDataGrid);
                    break;
                case "CoverDataGridMenuPaste":
                    pasteRowIndex = this.CoverDataGrid.SelectedIndex;
                    this.PasteToNewRowForGrid(LibraryItemType.Covering, pasteRowIndex);
                    this.CoverDataGrid.SelectedIndex = pasteRowIndex;
                    break;
                case "ElecCoverDataGridCopy":
                    this.CopyOneRowFromGrid(this.ElecCoverDataGrid);
                    break;
                case "ElecCoverDataGridPaste":
                    pasteRowIndex = this.ElecCoverDataGrid.SelectedIndex;
                    this.PasteToNewRowForGrid(LibraryItemType.ElectricCovering, pasteRowIndex);
                    this.ElecCoverDataGrid.SelectedIndex = pasteRowIndex;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// Copies a reference to the selected row rather than its values: the grid name and the row
        /// ID, tab separated. Returns false and leaves the clipboard alone when no row is selected.
        /// </summary>
        private bool CopyOneRowFromGrid(DataGrid datagrid)
        {
            string strCopyValue = String.Empty;

            strCopyValue += "DataGridName@" + datagrid.Name;
            strCopyValue += "\t";

            DataRowView dataRowView = datagrid.SelectedItem as DataRowView;
            if (dataRowView == null)
            {
                return false;
            }

            int iColumnCount = datagrid.Columns.Count;
            for (int i = 0; i < iColumnCount; i++)
            {
                // The ID column is found by header text; without one only the grid name part is
                // copied.
                if (datagrid.Columns[i].Header.ToString().Equals(RTCSResource.LoadResource("CMM_Column_ID")))
                {
                    strCopyValue += "ID@" + dataRowView[i];
                    strCopyValue += "\t";
                    break;
                }
            }

            System.Windows.Forms.Clipboard.Clear();
            System.Windows.Forms.Clipboard.SetText(strCopyValue);

            return true;
        }

        /// <summary>
        /// Inserts a duplicate of the copied row, found by its ID in the cached table, at the
        /// selected position; for piping rows a copy of the source row's material child table is
        /// inserted at the same position.
        /// </summary>
        private bool PasteToNewRowForGrid(LibraryItemType type, int pasteRowIndex)
        {
            string[] copyData = System.Windows.Forms.Clipboard.GetText().Split('\t');
            int id = -1;
            try
            {
                // Strips the 3-character "ID@" prefix, e.g. "ID@7" gives 7; a missing field or a
                // non-number gives -1, and the pasted row then gets default values.
                id = Convert.ToInt32(copyData[1].Remove(0, 3));
            }
            catch
            {
                id = -1;
            }


            LibraryTableBases curTable = null;
            LibraryTableBases materTable = null;

            List<string> newRowValues = new List<string>();

            int iCurRowIndex = 0;
            switch (type)
            {
                case LibraryItemType.Covering:
                    iCurRowIndex = this.CoverDataGrid.SelectedIndex;

                    materTable = new MaterialLibTable();
                    curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
                    if (curTable != null)
                    {
                        LibraryTableBases baseMaterTable = curTable.GetOneChildByRowIndex(0);
                        materTable.CopyColumnNameFrom(baseMaterTable);

                        if (id >= 0)
                        {
                            // The source row is looked up by ID in the cached table and its values
                            // from column 1 on are copied, leaving the ID to the library.
                            for (int i = 0; i < m_CoverDataTable.Rows.Count; i++)
                            {
                                if (Convert.ToInt32(m_CoverDataTable.Rows[i][RTCSResource.LoadResource("CMM_Column_ID")]) == id)
                                {
                                    for (int j = 1; j < m_CoverDataTable.Columns.Count; j++)
                                    {
                                        newRowValues.Add(m_CoverDataTable.Rows[i][j].ToString());
                                    }
                                    break;
                                }
                            }

                            try
                            {
                                // The material source is the child at ID minus 1, e.g. ID 7 uses
                                // child 6; if that fails, the new material table keeps only its
                                // column names.
                                int iCableRow = Convert.ToInt32(id);
                                materTable.CovLibWizardTable = curTable.GetOneChildByRowIndex(iCableRow - 1).CovLibWizardTable.Copy();
                            }
                            catch { }
                        }
                    }
                    break;
                case LibraryItemType.ElectricCovering:
                    iCurRowIndex = this.ElecCoverDataGrid.SelectedIndex;

                    curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);

                    if (id > 0)
                    {
                        for (int i = 0; i < m_ElecCoverDataTable.Rows.Count; i++)
                        {
                            if (Convert.ToInt32(m_ElecCoverDataTable.Rows[i][RTCSResource.LoadResource("CMM_Column_ID")]) == id)
                            {
                                for (int j = 1; j < m_ElecCoverDataTable.Columns.Count; j++)
                                {
                                    string covering = m_ElecCoverDataTable.Rows[i][j].ToString();
                                    string colName = m_ElecCoverDataTable.Columns[j].Caption;
                                    // Cost and outer diameter values are turned into
                                    // English-format decimals before being copied.
                                    if (colName.Equals(RTCSResource.LoadResource("CVLW_Column_Cost")) || colName.Equals(RTCSResource.LoadResource("CVLW_Column_OuterDiameter")))
                                    {
                                        covering = MelmeTia.Utility.FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(covering.ToString());
                                    }
                                    newRowValues.Add(covering);
                                }
                                break;
                            }
                        }
                    }

                    break;
                default:
                    break;
            }

            if (curTable == null)
            {
                return false;
            }

            int iColumnCount = curTable.GetColumnCount();
            int iNameColumnIndex = curTable.GetNameColumnIndex();
            int iOptionColumnIndex = curTable.GetCoveringIDColumnIndex();
            int iODColumnIndex = curTable.GetODColumnIndex();

            if (newRowValues.Count == 0)
            {
                for (int i = 1; i < iColumnCount; i++)
                {
                    string strNewAddValue = RTCSResource.LoadResource("CMM_AddRow_NewValue");
                    if (i == iNameColumnIndex)
                    {
                        int iTempNum = m_iRowAddNum + 1;
                        strNewAddValue = RTCSResource.LoadResource("CVLW_DefaultRowName") + iTempNum.ToString();
                        m_iRowAddNum++;
                    }
                    else if (iOptionColumnIndex == i)
                    {
                        strNewAddValue = curTable.GetCoveringIDDefaultValue("NewCoveringID");
                    }
                    else if (iODColumnIndex == i)
                    {
                        strNewAddValue = "0";
                    }

                    newRowValues.Add(strNewAddValue);
                }
            }
            else
            {
                // As for inserted rows, the covering ID is replaced by a library default derived
                // from the copied one.
                newRowValues[iOptionColumnIndex - 1] = curTable.GetCoveringIDDefaultValue(newRowValues[iOptionColumnIndex - 1]);
            }

            // A negative selection falls back to the position passed by the caller.
            if (iCurRowIndex < 0)
            {
                iCurRowIndex = pasteRowIndex;
            }

            // With a snapshot the cached table may be a filtered copy, so the row is inserted
            // there too and the snapshot refreshed.
            if (this.m_NewGridTable != null)
            {
                if (newRowValues.Count != 0)
                {
                    this.m_bIsTabledataModified = true;
                }

                switch (type)
                {
                    case LibraryItemType.Covering:
                        curTable.InsertOneRowData(iCurRowIndex, newRowValues, m_CoverDataTable);
                        break;
                    case LibraryItemType.ElectricCovering:
                        curTable.InsertOneRowData(iCurRowIndex, newRowValues, m_ElecCoverDataTable);
                        break;
                    default:
                        break;
                }

                if (this.m_bIsTabledataModified)
                {
                    this.GetModifiedDataTable();
                }
            }
            else
            {
                curTable.InsertOneRowData(iCurRowIndex, newRowValues, null);
            }

            if (materTable != null)
            {
                // The copied material child goes in at the same position and becomes the material
                // grid's table.
                curTable.InsertOneChildTable(iCurRowIndex, materTable);

                m_MaterDataTable = materTable.CovLibWizardTable;
            }

            return true;
        }

        /// <summary>
        /// Switches to the piping view: resets the search box, refreshes the electrical grid from
        /// the library and drops any snapshot, shows the piping and material grids with the piping
        /// file path, and records the choice in SelTableTxt for the next load.
        /// </summary>
        private void pipingRadioButton_Checked(object sender, RoutedEventArgs e)
        {

            CoveringLibWizardSearchBox.Clear();
            UpdateSearchBoxText();
            // With a snapshot the electrical grid may show a filtered copy; raising the flag makes
            // the refresh re-fetch the full library table before the snapshot is discarded.
            if (this.m_NewGridTable != null)
            {
                this.m_bIsTabledataModified = true;
                if (this.ElecCoverDataGrid.IsVisible == true)
                {
                    this.ShowDataGridTableData(false, false, true);
                }

                this.m_NewGridTable = null;
                m_bIsTabledataModified = false;

            }

            CoverDataGrid.Visibility = Visibility.Visible;
            MaterialLable.Visibility = Visibility.Visible;
            MaterDataGrid.Visibility = Visibility.Visible;
            ElecCoverDataGrid.Visibility = Visibility.Hidden;
            if (m_tablStepModel != null)
            {
                this.FilePath.Text = m_tablStepModel.wizardData.CoveringFilePath;

                this.FilePath.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
                this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.CoveringFilePath;
            }

            // The radio button text is what UserControl_Loaded compares with the table captions
            // next time.
            CoveringsWizardData.SelTableTxt = pipingRadioButton.Content.ToString();
        }
         
        /// <summary>
        /// Switches to the electrical view, mirroring the piping handler; the piping side is
        /// restored by reloading the first row's material table and refreshing both piping grids
        /// before the snapshot is dropped.
        /// </summary>
        private void electricalRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            CoveringLibWizardSearchBox.Clear();
            UpdateSearchBoxText();
            if (this.m_NewGridTable != null)
            {
                this.m_bIsTabledataModified = true;
                if (this.CoverDataGrid.IsVisible == true)
                {
                    this.ReLoadMaterDataGridFromDataTable(0);
                    this.ShowDataGridTableData(true, true, false);
                }

                this.m_NewGridTable = null;

                m_bIsTabledataModified = false;
            }

            CoverDataGrid.Visibility = Visibility.Hidden;
            MaterialLable.Visibility = Visibility.Hidden;
            MaterDataGrid.Visibility = Visibility.Hidden;
            ElecCoverDataGrid.Visibility = Visibility.Visible;

            if (m_tablStepModel != null)
            {
                this.FilePath.Text = m_tablStepModel.wizardData.ElecCoveringFilePath;

                this.FilePath.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
                this.FilePathBorder.ToolTip = m_tablStepModel.wizardData.ElecCoveringFilePath;
            }
            CoveringsWizardData.SelTableTxt = electricalRadioButton.Content.ToString();
        }

        /// <summary>
        /// Runs on every layout pass: checks the electrical mass column until an invalid value is
        /// found, and sizes the grids to the main window.
        /// </summary>
        private void UserControl_LayoutUpdated(object sender, EventArgs e)
        {
            // gridTableFilled turns true once validateMassColumn marks a mass cell red; until then
            // the check repeats on every pass.
            if (!gridTableFilled)
            {
                LibraryTableBases materTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
                validateMassColumn(materTable.CovLibWizardTable, ElecCoverDataGrid);

            }

            mainWinHeight = MainWindow.GetCurrentHeight();
            mainWinWidth = MainWindow.GetCurrentWidth();

            CoverDataGrid.Width = mainWinWidth - 280;
            MaterDataGrid.Width = mainWinWidth - 280;
            ElecCoverDataGrid.Width = mainWinWidth - 280;

            // Heights follow three window height bands: 835 to 935, above 935 up to 1000, and
            // above 1000; below 835 heights are left as they are. The grids of the hidden view get
            // height 0.
            if (mainWinHeight >= 835 && mainWinHeight <= 935)
            {
                if (this.pipingRadioButton.IsChecked == true)
                {
                    ElecCoverDataGrid.Height = 0;
                    // With 4 or more material rows the material grid is held to 4 rows and the
                    // piping grid to 6; otherwise the piping grid gets 7 rows and the material
                    // grid its own item count. The label sits at the piping grid height plus 10
                    // and the material grid plus 40, e.g. a piping grid of height 200 puts them at
                    // 210 and 240.
                    if (MaterDataGrid.Items.Count >= 4)
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 6);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, 4);
                    }
                    else
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 7);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, MaterDataGrid.Items.Count);
                    }
                }
                else if (this.electricalRadioButton.IsChecked == true)
                {
                    CoverDataGrid.Height = 0;
                    MaterDataGrid.Height = 0;
                    // The electrical grid alone gets 9 rows in this band.
                    objTblHeight.RestrictGridHeight(ref ElecCoverDataGrid, 9);
                }
            }

            else if (mainWinHeight > 935 && mainWinHeight <= 1000)
            {
                if (this.pipingRadioButton.IsChecked == true)
                {
                    ElecCoverDataGrid.Height = 0;
                    // In this band the piping grid gets 10 rows in both cases; the material grid
                    // gets 4 rows or its item count.
                    if (MaterDataGrid.Items.Count >= 4)
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 10);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, 4);
                    }
                    else
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 10);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, MaterDataGrid.Items.Count);
                    }
                }
                else if (this.electricalRadioButton.IsChecked == true)
                {
                    CoverDataGrid.Height = 0;
                    MaterDataGrid.Height = 0;
                    // The electrical grid gets 14 rows in this band.
                    objTblHeight.RestrictGridHeight(ref ElecCoverDataGrid, 14);
                }
            }

            else if (mainWinHeight > 1000)
            {
                if (this.pipingRadioButton.IsChecked == true)
                {
                    ElecCoverDataGrid.Height = 0;

                    // Above 1000 the piping grid gets 10 rows when there are 4 or more material
                    // rows, else 15.
                    if (MaterDataGrid.Items.Count >= 4)
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 10);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, 4);
                    }
                    else
                    {
                        objTblHeight.RestrictGridHeight(ref CoverDataGrid, 15);
                        marginMaterialLable = new Thickness(10, (CoverDataGrid.Height + 10), 0, 0);
                        MaterialLable.Margin = marginMaterialLable;
                        marginMaterDataGrid = new Thickness(10, (CoverDataGrid.Height + 40), 0, 0);
                        MaterDataGrid.Margin = marginMaterDataGrid;
                        objTblHeight.RestrictGridHeight(ref MaterDataGrid, MaterDataGrid.Items.Count);
                    }
                }
                else if (this.electricalRadioButton.IsChecked == true)
                {
                    CoverDataGrid.Height = 0;
                    MaterDataGrid.Height = 0;
                    // The electrical grid gets 20 rows in this band.
                    objTblHeight.RestrictGridHeight(ref ElecCoverDataGrid, 20);
                }
            }
        }

        public bool IsTableDataModified()    ///perform the isDirty function with the expectation of saving covering libraray wizard
        {
            // Compares the current tables with the originals taken on first load, cheapest checks
            // first: column counts, then row counts, then cell values. Any exception, such as one
            // caused by an original that was never taken, counts as not modified.
            try
            {
                if (m_CoverDataTable.Columns.Count != m_CoverDataTableOrg.Columns.Count)
                { return true; }
                if (m_ElecCoverDataTable.Columns.Count != m_ElecCoverDataTableOrg.Columns.Count)
                { return true; }
                if (m_MaterDataTable.Columns.Count != m_MaterDataTableOrg.Columns.Count)
                { return true; }

                if (m_CoverDataTable.Rows.Count != m_CoverDataTableOrg.Rows.Count)
                { return true; }
                if (m_ElecCoverDataTable.Rows.Count != m_ElecCoverDataTableOrg.Rows.Count)
                { return true; }
                if (m_MaterDataTable.Rows.Count != m_MaterDataTableOrg.Rows.Count)
                { return true; }

                if (CompareTableData(m_CoverDataTable, m_CoverDataTableOrg))
                { return true; }

                if (CompareTableData(m_ElecCoverDataTable, m_ElecCoverDataTableOrg))
                { return true; }

                if (CompareTableData(m_MaterDataTable, m_MaterDataTableOrg))
                { return true; }
                return false;
            }
            catch
            {
                return false;
            }



        }

        /// <summary>
        /// Returns true if any column caption or cell text differs between the two tables, position
        /// by position and ignoring case, so "Steel" and "STEEL" count as equal. It expects equal
        /// row counts, which IsTableDataModified checks first; more original rows than current ones
        /// would make xmlIntree[i] throw.
        /// </summary>
        private bool CompareTableData(DataTable currentDataTable, DataTable originalDataTable)
        {
            List<CoveringWizardXmlInterface.InterconnectsRow> xmlIntree = new List<CoveringWizardXmlInterface.InterconnectsRow>();

            int i = 0, j = 0;

            // The current table is first flattened into one caption list and one value list per
            // row.
            foreach (DataRow curDataRow in currentDataTable.Rows)
            {
                CoveringWizardXmlInterface.InterconnectsRow irow = new CoveringWizardXmlInterface.InterconnectsRow();

                foreach (DataColumn curDataColumn in currentDataTable.Columns)
                {
                    irow.m_arrColumnName.Add(curDataColumn.Caption);
                    irow.m_arrColumnValue.Add(curDataRow[curDataColumn].ToString());
                }
                xmlIntree.Add(irow);
            }

            i = 0;
            foreach (DataRow orgDataRow in originalDataTable.Rows)
            {
                CoveringWizardXmlInterface.InterconnectsRow irow = xmlIntree[i];
                j = 0;

                foreach (DataColumn orgDataColumn in originalDataTable.Columns)
                {
                    string strColName = orgDataColumn.Caption;
                    string strRowValue = orgDataRow[orgDataColumn].ToString();

                    if (string.Compare(strColName, irow.m_arrColumnName[j], true) != 0)
                    {
                        xmlIntree.Clear();
                        return true;
                    }

                    if (string.Compare(strRowValue, irow.m_arrColumnValue[j], true) != 0)
                    {
                        xmlIntree.Clear();
                        return true;
                    }
                    j++;
                }
                i++;
            }

            xmlIntree.Clear();

            return false;
        }

        public bool AskToOverwriteTableData()    ///perform the Ask Overwrite function when last created model/covering model file was not saved
        {
            bool bRetVal = false;
            // The path box decides the target: an existing file prompts Yes to overwrite, No to
            // save as, or Cancel to return false; a missing file goes straight to save as.
            string szCurrentModelFilePath = this.FilePath.Text.Trim();
            try
            {
                if (File.Exists(szCurrentModelFilePath))
                {
                    string strMsg1 = szCurrentModelFilePath + " " + RTCSResource.LoadResource("RTCW_Model_Exist");
                    string strMsgCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");

                    System.Windows.MessageBoxResult res = System.Windows.MessageBox.Show(strMsg1, strMsgCaption,
                        System.Windows.MessageBoxButton.YesNoCancel, System.Windows.MessageBoxImage.Exclamation);

                    if (res == System.Windows.MessageBoxResult.Yes)
                    {
                        // Overwriting picks Excel or XML by extension; a successful piping XML
                        // save also updates the standard pipe covering path with the file's write
                        // time.
                        int nIndex = szCurrentModelFilePath.LastIndexOf('.');
                        string fileflag = szCurrentModelFilePath.Substring(nIndex + 1);
                        if (fileflag.Equals("xls") || fileflag.Equals("xlsx"))
                        {
                            bRetVal = SaveExcelData(szCurrentModelFilePath);
                        }
                        else
                        {
                            bRetVal = SaveXmlData(szCurrentModelFilePath);
                            if (bRetVal && this.GetCurLibTypeBySelectedRadioBtn() == LibraryItemType.Covering)
                            {
                                RoutingOptionUtility.UpdateStandardPipeCoveringPath(szCurrentModelFilePath, System.IO.File.GetLastWriteTime(szCurrentModelFilePath)); //Update the last time modified. 
                            }
                        }
                    }
                    else if (res == System.Windows.MessageBoxResult.No)
                    {
                        bRetVal = SaveAsDataToFile();
                    }
                    else
                    {
                        return bRetVal;
                    }
                }
                else
                {
                    bRetVal = SaveAsDataToFile();
                }
            }
            catch
            {
                return bRetVal;//equal to click cancel
            }
            return bRetVal;
        }

        /// <summary>
        /// Marks electrical mass cells red when their text cannot be converted, and sets
        /// gridTableFilled so the layout handler stops calling this.
        /// </summary>
        private void validateMassColumn(DataTable table, System.Windows.Controls.DataGrid grid)
        {
            // Runs only when the grid has exactly one item more than the table has rows, the extra
            // being the new-item row, so grid items correspond to table rows.
            if (table.Rows.Count != grid.Items.Count - 1)
            {
                return;
            }
            string massColumnName = RTCSResource.LoadResource("CVLW_Column_Mass");
            if (table.Columns.Contains(massColumnName))
            {
                int index = -1;
                for (int j = 0; j < table.Columns.Count; j++)
                {
                    if (table.Columns[j].Caption.Equals(massColumnName))
                    {
                        index = j;
                        break;
                    }
                }
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    if (index > -1)
                    {
                        // The table column position is used for the grid column as well, relying
                        // on grid columns following table order.
                        System.Windows.Controls.DataGridCellInfo dgCellInfo = new System.Windows.Controls.DataGridCellInfo(grid.Items[i], grid.Columns[index]);
                        // GetCellContent gives null for rows with no generated cell, and those
                        // rows are skipped.
                        FrameworkElement dc = dgCellInfo.Column.GetCellContent(dgCellInfo.Item);
                        if (dc != null)
                        {
                            DataGridCell dgc = (DataGridCell)dc.Parent;
                            if (dgc != null)
                            {
                                string orgMass = "";
                                // Only a cell that is not in edit mode is read, as a TextBlock.
                                if (!dgc.IsEditing)
                                {
                                    TextBlock tb = (TextBlock)dc;
                                    if (tb != null)
                                    {
                                        orgMass = tb.Text;
                                    }
                                }

                                string tmpMass = "";
                                // Cells still holding the new-row resource text are not checked.
                                if (!orgMass.Equals(RTCSResource.LoadResource("CMM_AddRow_NewValue")))
                                {
                                    MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(orgMass, out tmpMass, false);
                                    if (tmpMass.Equals(""))
                                    {
                                        dgc.Foreground = Brushes.Red;
                                        this.gridTableFilled = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// gridTableFilled stops the mass check once an invalid value has been found.
        /// textBoxValChanged is set by TextBoxTextChanged when the user types in a checked cell and
        /// cleared when the edit ends, telling the validator whether the text changed during this
        /// edit.
        /// </summary>
        bool gridTableFilled = false, textBoxValChanged = false;
        /// <summary>
        /// Validates and normalizes the edited text first, so ModifyDataTableAfterEdit reads the
        /// normalized value when pushing it into the library; that push happens only with a
        /// snapshot, otherwise the cell binding alone commits the value.
        /// </summary>
        private void ElecCoverDataGrid_cellEditEvent(object sender, DataGridCellEditEndingEventArgs e)
        {
            gridCellEditEndingEventMessageHandling(ref sender, ref e);
            if (this.m_NewGridTable != null)
            {
                this.ModifyDataTableAfterEdit(e);
            }
        }

        private void ElecCoverDataGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            gridPreparingCellForEditEventMessageHandling(ref sender, ref e);
        }

        private void ElecCoverDataGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            gridLostFocusEventMessageHandling(ref sender, ref e);
        }

        private void CoverDataGrid_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            gridCellEditEndingEventMessageHandling(ref sender, ref e);
            if (this.m_NewGridTable != null)
            {
                this.ModifyDataTableAfterEdit(e);
            }
        }
       
        /// <summary>
        /// Checks and normalizes an edit ending in a mass, density, outer diameter or thickness
        /// column. Invalid text cancels the commit and keeps focus in the editor, with a unit
        /// warning shown once per distinct text; valid text is rewritten in normalized form and
        /// clears the shared invalid flag.
        /// </summary>
        private void gridCellEditEndingEventMessageHandling(ref object sender, ref DataGridCellEditEndingEventArgs e)
        {
            string strMassColumnHeader = RTCSResource.LoadResource("CVLW_Column_Mass");
            string strDensityColumnHeader = RTCSResource.LoadResource("CVLW_Column_Density");
            string strOuterDiameterColumnHeader = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
            string strThicknessColumnHeader = RTCSResource.LoadResource("CVLW_Column_Thickness");
            string colHeader = (string)e.Column.Header;
            if (colHeader.Equals(strMassColumnHeader) || colHeader.Equals(strDensityColumnHeader) || colHeader.Equals(strOuterDiameterColumnHeader) || colHeader.Equals(strThicknessColumnHeader))
            {
                TextBox editTextBox = (TextBox)e.EditingElement;
                if (editTextBox == null)
                {
                    return;
                }
                Object obj = editTextBox.Parent;
                DataGridCell dgc = null;
                dgc = obj as DataGridCell;

                if (dgc == null)
                {
                    return;
                }
                // If nothing was typed in this edit, a red cell, or an empty density value, makes
                // the editor red as well.
                if (dgc.Foreground == Brushes.Red && !textBoxValChanged)
                {
                    editTextBox.Foreground = Brushes.Red;
                }
                if (!textBoxValChanged && editTextBox.Text.Equals("") && colHeader.Equals(strDensityColumnHeader))
                {
                    editTextBox.Foreground = Brushes.Red;
                }
                // The shared invalid flag blocks piping selection reloads and sorting until a
                // valid value is committed.
                if (editTextBox.Foreground == Brushes.Red)
                {
                    CoveringsWizardData.m_IsInvalidValInDataGridCell = true;
                    // Without typing, an empty editor is let through; any other red text cancels
                    // the commit and puts the caret at its end.
                    if (!textBoxValChanged)
                    {
                        if (editTextBox.Text.Equals(""))
                        {
                            return;
                        }
                        e.Cancel = true;
                        System.Windows.Input.Keyboard.Focus(editTextBox);
                        editTextBox.SelectionStart = editTextBox.Text.Length;
                        return;
                    }
                    e.Cancel = true;
                    System.Windows.Input.Keyboard.Focus(editTextBox);
                    editTextBox.SelectionStart = editTextBox.Text.Length;
                    CellValAfterEdit = editTextBox.Text;
                    // The warning names the column's unit problem; storing the shown text in
                    // CellValBeforeEdit means leaving the same invalid text again shows no second
                    // message.
                    if (!CellValAfterEdit.Equals(CellValBeforeEdit))
                    {
                        string strMessage = "";
                        if (colHeader.Equals(strOuterDiameterColumnHeader) || colHeader.Equals(strThicknessColumnHeader))
                        {
                            strMessage = RTCSResource.LoadResource("CLIB_CellIncorrectUnitMessage");
                            strMessage = string.Format(strMessage, colHeader);
                        }
                        else if (colHeader.Equals(strMassColumnHeader))
                        {
                            strMessage = RTCSResource.LoadResource("CVLW_CellIncorrectMassUnitMessage");
                        }
                        else if (colHeader.Equals(strDensityColumnHeader))
                        {
                            strMessage = RTCSResource.LoadResource("CVLW_CellIncorrectDensityUnitMessage");
                        }
                        CellValBeforeEdit = editTextBox.Text;
                        System.Windows.MessageBox.Show(strMessage, RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                    CellValAfterEdit = "";
                }
                else
                {
                    string resultStr = "";
                    string editText = editTextBox.Text;


                    // Mass text is converted to an English-format decimal with its units.
                    if (colHeader.Equals(strMassColumnHeader))
                    {
                        MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(editText.ToString(), out resultStr, false);
                    }
                    else if (colHeader.Equals(strDensityColumnHeader))
                    {
                        // Density: text parsed as a number with en-US rules gets the combo's unit
                        // text appended to the parsed value, e.g. "1.5" with unit U gives "1.5U";
                        // with an empty unit text the result stays empty and the edit is rejected.
                        // Non-numeric text is converted to the combo unit when one is set,
                        // otherwise converted with its own units.
                        decimal test;

                        CultureInfo provider = new CultureInfo("en-US", false);

                        int index = this.SetDensityComboIndex;
                        string unit = MelmeTia.Utility.LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitTextForDensity(index);
                        if (Decimal.TryParse(editText.ToString(), NumberStyles.Number, provider, out test))
                        {
                            if (!unit.Equals(""))
                                resultStr = test.ToString() + unit;
                        }
                        else if (!unit.Equals(""))
                        {
                            MelmeTia.Utility.FileApiUtility.convertDensityStringToCurrentComboUnit(editText, out resultStr, unit, true);
                        }
                        else
                        {
                            MelmeTia.Utility.FileApiUtility.convertDensityDecimalValueWithUNITSToEnglishLanguageDecimalValue(editText, out resultStr, true);
                        }

                    }
                    else
                    {
                        // Outer diameter and thickness become current-language decimals with
                        // units; text that does not convert becomes 0 in the current unit.
                        MelmeTia.Utility.FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(editText.ToString(), out resultStr, true);
                        if (resultStr.Length == 0)
                        {
                            MelmeTia.Utility.LibraryManagerUnit unitManager = MelmeTia.Utility.LibraryManagerUnit.GetLibraryManagerUnit();
                            resultStr = "0" + unitManager.GetCurrentUnitText1();
                        }

                    }
                    // An empty result rejects the edit, keeps focus in the editor and marks it
                    // red.
                    if (resultStr.Length == 0)
                    {
                        e.Cancel = true;
                        System.Windows.Input.Keyboard.Focus(editTextBox);
                        editTextBox.SelectionStart = editTextBox.Text.Length;
                        editTextBox.Foreground = Brushes.Red;

                        return;
                    }

                    if (dgc.Foreground == Brushes.Red)
                    {
                        dgc.Foreground = Brushes.Black;
                    }

                    // The normalized text replaces the editor text before the commit, so the table
                    // receives it.
                    editTextBox.Text = resultStr;
                    CoveringsWizardData.m_IsInvalidValInDataGridCell = false;
                }
                textBoxValChanged = false;
            }
        }

        private void CoverDataGrid_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            gridPreparingCellForEditEventMessageHandling(ref sender, ref e);
        }

        /// <summary>
        /// Colors the editor black or red on each change in a mass, density, outer diameter or
        /// thickness cell, and records that the user typed.
        /// </summary>
        private void TextBoxTextChanged(Object sender, TextChangedEventArgs e)
        {
            TextBox tbCur = (TextBox)e.OriginalSource;
            if (tbCur != null)
            {
                DataGridCell dc = tbCur.Parent as DataGridCell; //对textbox的判断，可保证是DataGrid

                if (dc != null)
                {
                    // The header object is compared with the resource column names to pick the
                    // check.
                    Object colHeader = dc.Column.Header;
                    string resultStr = "";

                    if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Mass")))
                    {
                        if (MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(tbCur.Text, out resultStr, false) == true)
                        {
                            tbCur.Foreground = Brushes.Black;
                        }
                        else
                        {
                            tbCur.Foreground = Brushes.Red;
                        }
                    }
                    else if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Density")))
                    {
                        // Density: a number parsed with en-US rules turns black only when a combo
                        // unit is set and otherwise keeps its color; non-numeric text turns black
                        // whenever a combo unit is set; with no unit the unit-bearing conversion
                        // decides between black and red.
                        decimal test;

                        CultureInfo provider = new CultureInfo("en-US", false);

                        int index = this.SetDensityComboIndex;
                        string unit = MelmeTia.Utility.LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnitTextForDensity(index);
                        if (Decimal.TryParse(tbCur.Text.ToString(), NumberStyles.Number, provider, out test))
                        {
                            if (!unit.Equals(""))
                            {
                                resultStr = test.ToString() + unit;
                                tbCur.Foreground = Brushes.Black;
                            }
                        }
                        else if (!unit.Equals(""))
                        {
                            MelmeTia.Utility.FileApiUtility.convertDensityStringToCurrentComboUnit(tbCur.Text, out resultStr, unit, true);
                            tbCur.Foreground = Brushes.Black;
                        }
                        else if (MelmeTia.Utility.FileApiUtility.convertDensityDecimalValueWithUNITSToEnglishLanguageDecimalValue(tbCur.Text, out resultStr, false) == true)
                        {
                            tbCur.Foreground = Brushes.Black;
                        }
                        else
                        {
                            tbCur.Foreground = Brushes.Red;
                        }


                    }
                    else if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_OuterDiameter"))
                        || colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Thickness")))
                    {
                        // Outer diameter and thickness turn black when
                        // checkUserInputForCorrectUnit accepts the text.
                        if (MelmeTia.Utility.FileApiUtility.checkUserInputForCorrectUnit(tbCur.Text))
                        {
                            tbCur.Foreground = Brushes.Black;
                        }
                        else
                        {
                            tbCur.Foreground = Brushes.Red;
                        }
                    }
                    // Set for any text box inside a data grid cell, even in columns that are not
                    // checked.
                    textBoxValChanged = true;
                }
            }
        }
        private void CoverDataGrid_LostFocus(object sender, RoutedEventArgs e)
        {
            gridLostFocusEventMessageHandling(ref sender, ref e);
        }

        /// <summary>
        /// When a cell editor loses focus: red text keeps the invalid flag set and pulls focus
        /// back; other text is normalized for its column and clears the flag.
        /// </summary>
        private void gridLostFocusEventMessageHandling(ref Object sender, ref RoutedEventArgs e)
        {
            Object eOri = e.OriginalSource;
            if (eOri != null)
            {
                // A TextBox's ToString starts with its type name, which is what identifies the
                // source as a text box here.
                if (eOri.ToString().Contains("TextBox"))
                {
                    TextBox tb = (TextBox)eOri;
                    if (tb != null)
                    {
                        if (tb.Foreground == Brushes.Red)
                        {
                            // The focus call is queued on the dispatcher so it runs after the
                            // current focus change has finished.
                            ThreadStart action = () => { tb.Focus(); };
                            tb.SelectionStart = tb.Text.Length;
                            this.Dispatcher.BeginInvoke(action);
                            CoveringsWizardData.m_IsInvalidValInDataGridCell = true;
                        }
                        else
                        {
                            DataGridColumn cur = (sender as DataGrid).CurrentColumn;
                            if (cur != null)
                            {
                                Object colHeader = cur.Header;
                                DataGridCell dgCell = tb.Parent as DataGridCell;

                                if (dgCell == null)
                                {
                                    return;
                                }
                                // Columns other than the four checked ones keep their text
                                // unchanged.
                                string resultStr = tb.Text;

                                if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Mass")))
                                {
                                    MelmeTia.Utility.FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(tb.Text, out resultStr, false);
                                }
                                else if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Density")))
                                {
                                    MelmeTia.Utility.FileApiUtility.convertDensityStringCurrentLanguage(tb.Text, out resultStr, true);
                                }
                                else if (colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_OuterDiameter"))
                                    || colHeader.Equals(RTCSResource.LoadResource("CVLW_Column_Thickness")))
                                {
                                    MelmeTia.Utility.FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(tb.Text, out resultStr, false);
                                }

                                // An empty conversion result pulls focus back, but the empty text
                                // is still written and the flag cleared.
                                if (resultStr.Length == 0)
                                {
                                    ThreadStart action = () => { tb.Focus(); };
                                    tb.SelectionStart = tb.Text.Length;
                                    this.Dispatcher.BeginInvoke(action);
                                }
                                if (dgCell.Foreground == Brushes.Red)
                                {
                                    dgCell.Foreground = Brushes.Black;
                                }
                                tb.Text = resultStr;
                                CoveringsWizardData.m_IsInvalidValInDataGridCell = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sorting is suppressed while an invalid cell value is pending.
        /// </summary>
        private void ElecCoverDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (CoveringsWizardData.m_IsInvalidValInDataGridCell)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double-clicking a cell in the electrical color column opens a color dialog and stores
        /// the chosen color as a hex string and a color name.
        /// </summary>
        private void ElecCoverDataGrid_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            int rowIndex = 0;
            try
            {
                // rowIndex is the row ID minus 1; a selection that is not a DataRowView or has no
                // numeric ID ends the handler.
                rowIndex = Convert.ToInt32(((DataRowView) ElecCoverDataGrid.SelectedItem).Row.ItemArray[0])-1;
                
            }
            catch
            {
                return;
            }
            DataGridCellInfo dgCellInfo = ElecCoverDataGrid.CurrentCell;

            if (dgCellInfo.Column == null) { return; }

            dgCellInfo = ElecCoverDataGrid.CurrentCell;
            string strColumnHeader = dgCellInfo.Column.Header.ToString();

            int iCurGridRow = GetCurSelectedRowIndex(ElecCoverDataGrid);
            LibraryTableBases curTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
            if (curTable != null && rowIndex != -1)
            {
                // Only the column whose header matches the library's color column name reacts to
                // the double click.
                if (curTable.GetSWColorColumnName().Equals(strColumnHeader))
                {
                    System.Drawing.Color clrSelColor;

                    // A dialog result of 0 means a color was chosen.
                    int iRet = SWApiUtility.ShowColorDialog(out clrSelColor);
                    if (iRet == 0)
                    {
                        string strHexValue = SWApiUtility.ToHexColor(clrSelColor);
                        string strSelColorName = clrSelColor.Name;

                        // With a snapshot, the color is written by the grid's selected position
                        // into the cached table, which may be a filtered copy, then the grid and
                        // snapshot are refreshed; without one it is written at the ID-derived
                        // position with no extra table.
                        if (this.m_NewGridTable != null)
                        {
                            m_bIsTabledataModified = false;
                            curTable.EditColorColumnValues(ElecCoverDataGrid.SelectedIndex, strHexValue, strSelColorName, m_ElecCoverDataTable);
                            ShowDataGridTableData(false, false, true);

                            this.GetModifiedDataTable();
                        }
                        else
                        {
                            curTable.EditColorColumnValues(rowIndex, strHexValue, strSelColorName, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For the four checked columns, hooks TextBoxTextChanged to the cell's editing TextBox so
        /// its text is checked as the user types.
        /// </summary>
        private void gridPreparingCellForEditEventMessageHandling(ref object sender, ref DataGridPreparingCellForEditEventArgs e)
        {
            string strMassColumnHeader = RTCSResource.LoadResource("CVLW_Column_Mass");
            string strDensityColumnHeader = RTCSResource.LoadResource("CVLW_Column_Density");
            string strOuterDiameterColumnHeader = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
            string strThicknessColumnHeader = RTCSResource.LoadResource("CVLW_Column_Thickness");
            if (e.Column.Header.Equals(strMassColumnHeader) || e.Column.Header.Equals(strDensityColumnHeader) ||
                e.Column.Header.Equals(strOuterDiameterColumnHeader) || e.Column.Header.Equals(strThicknessColumnHeader))
            {
                TextBox tb = (e.Column.GetCellContent(e.Row)) as TextBox;
                if (tb != null)
                {
                    tb.TextChanged += new TextChangedEventHandler(TextBoxTextChanged);
                }
            }
        }

        private void CoverDataGrid_Sorting(object sender, DataGridSortingEventArgs e)
        {
            if (CoveringsWizardData.m_IsInvalidValInDataGridCell)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Returns the display index of the first column whose header text matches colName,
        /// ignoring case; -1 when none does.
        /// </summary>
        private int GetGridColumnDisplayIndex(string colName, ref DataGrid currentDgCtrl)
        {
            foreach (DataGridColumn dgc in currentDgCtrl.Columns)
            {
                if (dgc.Header.ToString().Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return dgc.DisplayIndex;
                }
            }
            return -1;

        }

        /// <summary>
        /// Filters the visible grid to rows whose cover name, part number or description contains
        /// the search text, ignoring case. After each run m_NewGridTable holds all rows and the
        /// cached table bound to the grid holds only the matching ones.
        /// </summary>
        private void CoveringLibWizardSearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text containing the search placeholder resource is not treated as a query.
            if (CoveringLibWizardSearchBox.Text.Contains(RTCSResource.LoadResource("CWLB_Search")))
            {
                return;
            }
            // The filter runs only when the piping cache exists, even for the electrical grid; an
            // empty query with no snapshot has nothing to restore.
            if (this.m_CoverDataTable != null)
            {
                if (string.IsNullOrEmpty(CoveringLibWizardSearchBox.Text))
                {
                    if (this.m_NewGridTable == null)
                    {
                        return;
                    }
                }
                // Kept false so the getters return the filtered copies instead of re-fetching from
                // the library.
                m_bIsTabledataModified = false;
                if (CoveringLibWizardSearchBox.Text.Length > 0)
                {
                    CoveringLibWizardClearTextImage.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    CoveringLibWizardClearTextImage.Visibility = System.Windows.Visibility.Hidden;
                }
                if (this.CoverDataGrid.IsVisible == true)
                {
                    // The first search copies the full table into the snapshot; later searches
                    // first restore the cached table from the snapshot, so each query starts from
                    // all rows.
                    if (m_NewGridTable == null)
                    {
                        m_NewGridTable = new DataTable();
                        m_NewGridTable = this.m_CoverDataTable.Copy();
                    }
                    else
                    {
                        this.m_CoverDataTable = m_NewGridTable.Copy();
                    }
                }
                else if (this.ElecCoverDataGrid.IsVisible == true)
                {
                    if (m_NewGridTable == null)
                    {
                        m_NewGridTable = new DataTable();
                        m_NewGridTable = this.m_ElecCoverDataTable.Copy();
                    }
                    else
                    {
                        this.m_ElecCoverDataTable = m_NewGridTable.Copy();
                    }
                }
                // IDs of matching rows in the order found: columns are scanned in turn, and each
                // column's rows top to bottom.
                List<int> iCoveringIDs = new List<int>();
                for (int j = 0; j < m_NewGridTable.Columns.Count; j++)
                {
                    if (m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_CoverName"))
                        || m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_PartNumber"))
                        || m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_Description")))
                    {
                        for (int i = 0; i < m_NewGridTable.Rows.Count; i++)
                        {
                            string partNumber = "";
                            if (m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_CoverName")))
                            {
                                partNumber = m_NewGridTable.Rows[i][j].ToString();
                            }
                            else if (m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_PartNumber")))
                            {
                                partNumber = m_NewGridTable.Rows[i][j].ToString();
                            }
                            else if (m_NewGridTable.Columns[j].ColumnName.Equals(RTCSResource.LoadResource("CVLW_Column_Description")))
                            {
                                partNumber = m_NewGridTable.Rows[i][j].ToString();
                            }

                            // An empty query matches every row, since every string contains the
                            // empty string.
                            if (partNumber.ToLower().Contains(CoveringLibWizardSearchBox.Text.ToLower()))
                            {
                                if (!iCoveringIDs.Contains(Convert.ToInt32(m_NewGridTable.Rows[i][0])))
                                    iCoveringIDs.Add(Convert.ToInt32(m_NewGridTable.Rows[i][0]));
                            }
                        }
                    }
                }

                // Every row whose ID was not matched is deleted from the working copy, stepping
                // back one position after each deletion.
                for (int i = 0; i < m_NewGridTable.Rows.Count; i++)
                {
                    if (!iCoveringIDs.Contains(Convert.ToInt32(m_NewGridTable.Rows[i][0])))
                    {
                        m_NewGridTable.Rows[i].Delete();
                        i--;
                    }
                }
                if (CoverDataGrid.IsVisible == true)
                {
                    // The material grid follows the first matching ID, e.g. IDs [5, 2] load the
                    // child at index 4; no match loads an empty material table.
                    if (iCoveringIDs.Count > 0)
                    {
                        ReLoadMaterDataGridFromDataTable(iCoveringIDs[0] - 1);
                    }
                    else
                    {
                        ReLoadMaterDataGridFromDataTable(-1);
                    }
                }
                // The swap leaves the filtered rows in the cached table for the grid and the full
                // rows in m_NewGridTable for the next query, then refreshes the grid.
                DataTable tempTable = new DataTable();
                if (this.CoverDataGrid.IsVisible == true)
                {
                    tempTable = this.m_CoverDataTable.Copy();
                    this.m_CoverDataTable = m_NewGridTable.Copy();
                    m_NewGridTable = tempTable.Copy();
                    this.ShowDataGridTableData(true, true, false);
                }
                else if (this.ElecCoverDataGrid.IsVisible == true)
                {
                    tempTable = this.m_ElecCoverDataTable.Copy();
                    this.m_ElecCoverDataTable = m_NewGridTable.Copy();
                    m_NewGridTable = tempTable.Copy();
                    this.ShowDataGridTableData(false, false, true);
                }
            }

        }

        /// <summary>
        /// Clears the query, which with a snapshot present runs the filter with an empty query and
        /// restores every row, then shows the placeholder again.
        /// </summary>
        private void CoveringLibWizardClearTextImage_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            CoveringLibWizardSearchBox.Clear();
            UpdateSearchBoxText();
        }

        /// <summary>
        /// Light gray text means the placeholder is showing; the first click clears it and switches
        /// to normal black, upright text.
        /// </summary>
        private void CoveringLibWizardSearchBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (CoveringLibWizardSearchBox.Foreground == Brushes.LightGray)
            {
                CoveringLibWizardSearchBox.Clear();
                CoveringLibWizardSearchBox.FontStyle = FontStyles.Normal;
                CoveringLibWizardSearchBox.Foreground = Brushes.Black;
            }
        }

        /// <summary>
        /// An empty box gets the placeholder back when it loses focus.
        /// </summary>
        private void CoveringLibWizardSearchBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if (CoveringLibWizardSearchBox.Text.Length == 0)
            {
                UpdateSearchBoxText();
            }
        }

        #endregion
    }
}
