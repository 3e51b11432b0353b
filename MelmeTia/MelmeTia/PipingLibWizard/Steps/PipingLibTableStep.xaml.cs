/*
 * Shows a three-level piping library (components, each component's configurations, each
 * configuration's connection points) in three DataGrids. The user can add rows and columns, delete
 * columns, pick a SolidWorks document per component, load from XML and save to Excel or XML. Edits
 * go into PipingLibTableBase objects fetched from PipingLibWizardData, and the grids see them
 * through the compTable, configTable and cpointTable properties, which ShowDataGridTableData
 * refreshes by raising PropertyChanged. The active library, components with connection points or
 * pipes without, is read from whether cpointGrid is Hidden, so choosing in TableList switches the
 * mode for every later handler. Selecting a component reloads its configurations and selecting a
 * configuration reloads its connection points; each grid's first column holds a 1-based row number
 * that becomes the 0-based index for these lookups. The wizard model is taken from DataContext
 * when the control loads, and the file handlers depend on it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using MelmeTia.PipingLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;


namespace MelmeTia.PipingLibWizard.Steps
{
    /// <summary>
    /// PipingLibTableStep.xaml 的交互逻辑
    /// </summary>
    public partial class PipingLibTableStep : System.Windows.Controls.UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Preference id passed to SldWorks.GetUserPreferenceStringValue in browseButton_Click; the
        /// returned string is split on backslashes to derive the folder the document picker opens
        /// in.
        /// </summary>
        private const int LibraryFolderPreference = 37;

        /// <summary>
        /// Backing field of compTable: the component-level DataTable now shown, from either the
        /// component or the pipe library depending on the mode.
        /// </summary>
        DataTable m_compTable;
        /// <summary>
        /// Backing field of configTable: the configuration table of the selected component, or an
        /// empty string-typed copy of its columns when that component has none.
        /// </summary>
        DataTable m_configTable;
        /// <summary>
        /// Backing field of cpointTable: the connection-point table of the selected configuration,
        /// or an empty copy of its columns.
        /// </summary>
        DataTable m_cpointTable;
        /// <summary>
        /// Wizard step model read from DataContext in UserControl_Loaded; its WizardData supplies
        /// selectType and the library file path, so the file handlers need the control to have
        /// loaded first.
        /// </summary>
        PipingLibTableStepModel m_tablStepModel;
        /// <summary>
        /// Counter shared by every instance for the life of the process; each inserted column takes
        /// the next value as its name suffix, so the third insert ever made gets suffix 3 even if
        /// it lands in a different grid.
        /// </summary>
        static int m_iColumnAddNum = 0;
        /// <summary>
        /// DataTable the component grid binds to; ShowDataGridTableData raises PropertyChanged with
        /// this exact name so the binding re-reads it.
        /// </summary>
        public DataTable compTable
        {
            get
            {
                // The first read while the field is null fetches the table for the current mode
                // and subscribes to RowDeleted, so deletions renumber rows through
                // ResetDataGridRowIndex.
                if (this.m_compTable == null)
                {
                    PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                    this.m_compTable = compLibTable.PipingLibDataTable;
                    this.m_compTable.RowDeleted += new DataRowChangeEventHandler(this.m_compTable_RowDeleted);
                }
                return this.m_compTable;
            }
            set
            {
                // Reassigning the same table returns early so the RowDeleted handler is not
                // attached twice.
                if (this.m_compTable == value)
                {
                    return;
                }
                // Removing with a new delegate works because delegates compare equal by target and
                // method, so the old table stops renumbering once it is no longer shown. The value
                // must not be null, because the subscription that follows dereferences it.
                if (this.m_compTable != null && this.m_compTable != value)
                {
                    this.m_compTable.RowDeleted -= new DataRowChangeEventHandler(this.m_compTable_RowDeleted);
                }
                this.m_compTable = value;
                this.m_compTable.RowDeleted += new DataRowChangeEventHandler(this.m_compTable_RowDeleted);
            }
        }
        public DataTable configTable
        {
            get
            {
                // Lazily takes the configuration table of the first component, row 0, of the
                // current mode, so before any selection the grid shows that component's
                // configurations.
                if (this.m_configTable == null)
                {
                    PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                    PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(0);
                    this.m_configTable = configLibTable.PipingLibDataTable;
                }
                return this.m_configTable;
            }
            set
            {
                // Same swap as compTable: an identical table returns early, the handler moves from
                // the old table to the new one, and null must not be assigned.
                if (this.m_configTable == value)
                {
                    return;
                }
                if (this.m_configTable != null && this.m_configTable != value)
                {
                    this.m_configTable.RowDeleted -= new DataRowChangeEventHandler(this.m_configTable_RowDeleted);
                }
                this.m_configTable = value;
                this.m_configTable.RowDeleted += new DataRowChangeEventHandler(this.m_configTable_RowDeleted);
            }
        }
        public DataTable cpointTable
        {
            get
            {
                // Lazily walks component row 0, then its configuration row 0, to reach a
                // connection-point table; this path starts from the component library whatever the
                // current mode.
                if (this.m_cpointTable == null)
                {
                    PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                    PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(0);
                    PipingLibTableBase cpointLibTable = configLibTable.GetOneChildByRowIndex(0);
                    this.m_cpointTable = cpointLibTable.PipingLibDataTable;
                }
                return this.m_cpointTable;
            }
            set
            {
                // Same handler swap as the other setters; AddOneNewRowForGrid and the reload
                // methods assign through here so deletions in the shown table renumber it.
                if (this.m_cpointTable == value)
                {
                    return;
                }
                if (this.m_cpointTable != null && this.m_cpointTable != value)
                {
                    this.m_cpointTable.RowDeleted -= new DataRowChangeEventHandler(this.m_cpointTable_RowDeleted);
                }
                this.m_cpointTable = value;
                this.m_cpointTable.RowDeleted += new DataRowChangeEventHandler(this.m_cpointTable_RowDeleted);
            }
        }

        public PipingLibTableStep()
        {
            this.InitializeComponent();
            // The wait cursor set here is set back to normal at the end of UserControl_Loaded.
            SWApiUtility.SetWaitCursor();
        }


        private void SelFile_Click(object sender, RoutedEventArgs e)
        {
            //选择打开一个新的库文件
            string strFilePath;
            string strFilter = RTCSResource.LoadResource("CMM_ElectricalCmpLib_XmlFilter");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            
            //选择文件对话框
            if (FileApiUtility.OpenFileDialog("", "", strFilter, strTitle, false, out strFilePath) != 0)
            {
                // A non-zero result from the dialog helper means no file was chosen, so nothing is
                // loaded.
                return;
            }
            //加载文件数据到表格
            this.LoadDataFromXmlFile(strFilePath);
            // After loading, the first component, its first configuration and its first connection
            // point are selected; any index that changes raises that grid's selection handler.
            SelectedDataGridRow(0, 0, 0);
        }

        /// <summary>
        /// Saves to the file recorded in the wizard data. For selectType 0 or 2 a missing file
        /// falls back to a Save As dialog; for 1 a missing file means nothing is saved.
        /// </summary>
        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            switch (this.m_tablStepModel.WizardData.selectType)
            {
                case 0:
                case 2:
                    {
                        string strFilePath = this.m_tablStepModel.WizardData.PipingLibFilePath;
                        if (File.Exists(strFilePath))
                        {
                            // The extension is the text after the last dot. Only the exact
                            // lower-case strings xls and xlsx pick Excel; anything else goes to
                            // XML, including a path with no dot, where the whole path is compared.
                            int iDotIndex = strFilePath.LastIndexOf('.');
                            string strExtension = strFilePath.Substring(iDotIndex + 1);
                            if (strExtension.Equals("xls") || strExtension.Equals("xlsx"))
                            {
                                this.SaveExcelData(strFilePath);
                            }
                            else
                            {
                                this.SaveXmlData(strFilePath);
                            }
                        }
                        else
                        {
                            string strDefaultFileName = "";
                            string strInitDir = "";
                            string strFilter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
                            string strTitle = RTCSResource.LoadResource("CMM_String_SaveAs");
                            string strSaveAsPath;
                            // Filter indexes 1 and 2 returned by the dialog helper write Excel;
                            // any other index writes XML.
                            int iFilterIndex = 1;
                            if (FileApiUtility.SaveFileDialog(strDefaultFileName, strInitDir, strFilter, strTitle, out strSaveAsPath, out iFilterIndex) == 0)
                            {
                                if (iFilterIndex == 1 || iFilterIndex == 2)
                                {
                                    this.SaveExcelData(strSaveAsPath);
                                }
                                else
                                {
                                    this.SaveXmlData(strSaveAsPath);
                                }
                                // The new path is shown and recorded whatever the save returned,
                                // so the next Save writes to it directly.
                                this.FilePath.Text = strSaveAsPath;
                                this.m_tablStepModel.WizardData.PipingLibFilePath = strSaveAsPath;
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        // With selectType 1 an existing file is overwritten in place using the
                        // same extension rule; if the file is gone nothing is saved and no message
                        // appears.
                        string strFilePath = this.m_tablStepModel.WizardData.PipingLibFilePath;
                        if (File.Exists(strFilePath))
                        {
                            int iDotIndex = strFilePath.LastIndexOf('.');
                            string strExtension = strFilePath.Substring(iDotIndex + 1);
                            if (strExtension.Equals("xls") || strExtension.Equals("xlsx"))
                            {
                                this.SaveExcelData(strFilePath);
                            }
                            else
                            {
                                this.SaveXmlData(strFilePath);
                            }
                        }
                        break;
                    }
            }
        }

        private void SaveAsFile_Click(object sender, RoutedEventArgs e)
        {
            SaveAsDataToFile();
        }

        /// <summary>
        /// Index 0 shows the component library with its connection-point grid, index 1 the pipe
        /// library without it.
        /// </summary>
        private void TableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            switch (comboBox.SelectedIndex)
            {
                case 0:
                    this.LoadDataFromTable(LibraryItemType.PipingComp, 0, 0);
                    // The connection-point grid's visibility set here is the mode flag read by
                    // GetCurrentCompType, so later handlers follow this choice.
                    this.lbCPointList.Visibility = Visibility.Visible;
                    this.cpointGrid.Visibility = Visibility.Visible;
                    this.ShowDataGridTableData(true, true, true);
                    this.SelectedDataGridRow(0, 0, 0);
                    break;
                case 1:
                    this.LoadDataFromTable(LibraryItemType.PipingPipeComp, 0, 0);
                    this.lbCPointList.Visibility = Visibility.Hidden;
                    this.cpointGrid.Visibility = Visibility.Hidden;
                    this.ShowDataGridTableData(true, true, false);
                    // -1 leaves the connection-point grid's selection untouched, since that grid
                    // is hidden in pipe mode.
                    this.SelectedDataGridRow(0, 0, -1);
                    break;
            }
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            SldWorks swAppObject = SWApiUtility.GetSWAppObject();
            string strInitDir = "";
            // Without a SolidWorks application object the dialog opens with no initial folder.
            if (swAppObject != null)
            {
                string strPreferencePath = swAppObject.GetUserPreferenceStringValue(LibraryFolderPreference);
                string[] pathParts = strPreferencePath.Split(new char[]
                {
                    '\\'
                });
                // The folder is the preference string minus its last backslash-separated part,
                // keeping the trailing backslash: for a\b\c the dialog starts in a\b\.
                int lastPartLength = pathParts[pathParts.Length - 1].Length;
                strInitDir = strPreferencePath.Substring(0, strPreferencePath.Length - lastPartLength);
            }
            string strFilePath;
            string strFilter = RTCSResource.LoadResource("CLBW_SelSldDoc_Filter");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");

            //选择文件对话框
            if (FileApiUtility.OpenFileDialog("", strInitDir, strFilter, strTitle, false, out strFilePath) != 0)
            {
                return;
            }
            // Only the file name after the last backslash is stored, not the full path.
            int iLastSlashIndex = strFilePath.LastIndexOf('\\');
            string fileName = strFilePath.Substring(iLastSlashIndex + 1);
            int iRowIndex = -1;
            try
            {
                // Column 0 holds the 1-based row number. With nothing selected the cast yields
                // null and .Row throws, and a non-data item fails the cast; the empty catch turns
                // both into index -1, so nothing is written.
                object rowNumber = ((DataRowView)this.compGrid.SelectedItem).Row.ItemArray[0];
                if (rowNumber != null)
                {
                    iRowIndex = Convert.ToInt32(rowNumber) - 1;
                }
            }
            catch
            {
            }
            PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
            if (compLibTable != null && iRowIndex != -1)
            {
                int swDocNameColumnIndex = compLibTable.GetSWDocNameColumnIndex();
                if (swDocNameColumnIndex != -1)
                {
                    // The chosen name is written through the library table, at the selected row's
                    // 0-based index and the document-name column that table reports.
                    compLibTable.EditTableOneCellValue(fileName, iRowIndex, swDocNameColumnIndex);
                }
            }
        }

        /// <summary>
        /// Context menu handler. It climbs the visual tree from the clicked menu element to its
        /// ContextMenu, whose PlacementTarget is the column header the menu was opened on, and
        /// inserts a new column to that header's left.
        /// </summary>
        private void menuleft_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            while (dependencyObject != null && !(dependencyObject is ContextMenu))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            if (dependencyObject != null)
            {
                ContextMenu contextMenu = (ContextMenu)dependencyObject;
                if (contextMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader dataGridColumnHeader = contextMenu.PlacementTarget as DataGridColumnHeader;
                    // The header is passed both as the header and as the starting point of the
                    // walk up to its DataGrid.
                    this.InsertDataGridColumnHeader(dataGridColumnHeader, dataGridColumnHeader, true);
                }
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Same lookup as menuleft_Click, inserting the new column to the right of the header.
        /// </summary>
        private void menuright_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            while (dependencyObject != null && !(dependencyObject is ContextMenu))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            if (dependencyObject != null)
            {
                ContextMenu contextMenu = (ContextMenu)dependencyObject;
                if (contextMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader dataGridColumnHeader = contextMenu.PlacementTarget as DataGridColumnHeader;
                    this.InsertDataGridColumnHeader(dataGridColumnHeader, dataGridColumnHeader, false);
                }
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Same lookup, deleting the header's column from the grid and from every library table at
        /// that level.
        /// </summary>
        private void menudelete_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            while (dependencyObject != null && !(dependencyObject is ContextMenu))
            {
                dependencyObject = VisualTreeHelper.GetParent(dependencyObject);
            }
            if (dependencyObject != null)
            {
                ContextMenu contextMenu = (ContextMenu)dependencyObject;
                if (contextMenu.PlacementTarget is DataGridColumnHeader)
                {
                    DataGridColumnHeader dataGridColumnHeader = contextMenu.PlacementTarget as DataGridColumnHeader;
                    this.DeleteDataGridColumnHeader(dataGridColumnHeader, dataGridColumnHeader);
                }
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The model must be in DataContext by the time the control loads; an object of another
            // type throws InvalidCastException here, while null skips the loading below.
            this.m_tablStepModel = (PipingLibTableStepModel)base.DataContext;
            if (this.m_tablStepModel != null && this.m_tablStepModel.WizardData.selectType == 1)//由已有管件库 转换为Excel表格文件
            {
                this.LoadDataFromTable(this.GetCurrentCompType(), 0, 0);
                // For other selectType values the path box and select button keep whatever state
                // they already have.
                this.EnableButton();
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }
        private void compGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                object rowNumber = null;
                if (this.compGrid.SelectedCells.Count > 0)
                {
                    object item = this.compGrid.SelectedCells[0].Item;
                    // DataRowView does not override ToString, so the type name picks out real data
                    // rows and skips any other item, such as the grid's new-row placeholder.
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        rowNumber = ((DataRowView)item).Row.ItemArray[0];
                    }
                }
                if (rowNumber != null)
                {
                    // A row numbered 3 in column 0 becomes component index 2.
                    int pipingCompRowIndex = Convert.ToInt32(rowNumber) - 1;
                    // ReLoadConfigDataGridFromDataTable always returns true, so the connection
                    // points of the component's first configuration are always loaded next.
                    if (this.ReLoadConfigDataGridFromDataTable(this.GetCurrentCompType(), pipingCompRowIndex))
                    {
                        this.ReLoadCPointDataGridFromDataTable(pipingCompRowIndex, 0);
                    }
                    this.SelectedDataGridRow(pipingCompRowIndex, 0, 0);
                }
                else
                {
                    // With no numbered row, the configuration grid is reloaded for index -1 and
                    // the connection-point grid is left as it was.
                    this.ReLoadConfigDataGridFromDataTable(this.GetCurrentCompType(), -1);
                }
            }
            catch
            {
            }
            // This runs after the try even when a step threw, so all three grids re-read their
            // tables.
            this.ShowDataGridTableData(true, true, true);
        }

        private void configGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Pipe mode has no connection points, so configuration clicks change nothing there.
            if (this.GetCurrentCompType() == LibraryItemType.PipingPipeComp)
            {
                return;
            }
            try
            {
                object compRowNumber = null;
                if (this.compGrid.SelectedCells.Count > 0)
                {
                    object compItem = this.compGrid.SelectedCells[0].Item;
                    if (compItem.ToString() == "System.Data.DataRowView")
                    {
                        compRowNumber = ((DataRowView)compItem).Row.ItemArray[0];
                    }
                }
                object configRowNumber = null;
                if (this.configGrid.SelectedCells.Count > 0)
                {
                    object configItem = this.configGrid.SelectedCells[0].Item;
                    if (configItem.ToString() == "System.Data.DataRowView")
                    {
                        configRowNumber = ((DataRowView)configItem).Row.ItemArray[0];
                    }
                }
                // Both grids need a numbered selection: component row 2 and configuration row 1 in
                // column 0 give indexes 1 and 0.
                if (configRowNumber != null && compRowNumber != null)
                {
                    int selectedCompIndex = Convert.ToInt32(compRowNumber) - 1;
                    int selectedConfigIndex = Convert.ToInt32(configRowNumber) - 1;
                    this.ReLoadCPointDataGridFromDataTable(selectedCompIndex, selectedConfigIndex);
                }
                else
                {
                    this.ReLoadCPointDataGridFromDataTable(-1, -1);
                }
            }
            catch
            {
            }
            this.ShowDataGridTableData(true, true, true);
        }

        private void compGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                DataGridRow row = e.Row;
                if (row != null)
                {
                    object rowNumber = ((DataRowView)row.Item).Row.ItemArray[0];
                    if (rowNumber != null)
                    {
                        try
                        {
                            // The conversion only tests the first cell. A numbered row is edited
                            // normally; a first cell that cannot be converted, such as DBNull in a
                            // row the library does not yet hold, throws, and a new component row
                            // is added to the library instead.
                            Convert.ToInt32(rowNumber);
                        }
                        catch
                        {
                            this.AddOneNewRowForGrid(this.GetCurrentCompType(), out iNewRowIndex);
                        }
                    }
                }
            }
            catch
            {
            }
            if (iNewRowIndex != -1)
            {
                // The grid's own edit is cancelled because the row now exists in the library
                // table; refreshing and selecting its index moves the user to it.
                e.Cancel = true;
                this.ShowDataGridTableData(true, true, true);
                this.SelectedDataGridRow(iNewRowIndex, 0, 0);
            }
        }

        private void configGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                // A configuration needs a parent, so editing is refused until a numbered component
                // row is selected.
                if (this.GetCurSelectedRowIndex(this.compGrid) == -1)
                {
                    e.Cancel = true;
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("PPLW_CreateCompFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    DataGridRow row = e.Row;
                    if (row != null)
                    {
                        object rowNumber = ((DataRowView)row.Item).Row.ItemArray[0];
                        if (rowNumber != null)
                        {
                            try
                            {
                                Convert.ToInt32(rowNumber);
                            }
                            catch
                            {
                                this.AddOneNewRowForGrid(this.GetCurrentConfigType(), out iNewRowIndex);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            if (iNewRowIndex != -1)
            {
                e.Cancel = true;
                // Only the configuration and connection-point grids are refreshed, and -1 leaves
                // the component selection unchanged.
                this.ShowDataGridTableData(false, true, true);
                this.SelectedDataGridRow(-1, iNewRowIndex, 0);
            }
        }

        private void cpointGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                // Connection points are added under the selected configuration, so one must be
                // selected first.
                if (this.GetCurSelectedRowIndex(this.configGrid) == -1)
                {
                    e.Cancel = true;
                    System.Windows.MessageBox.Show(RTCSResource.LoadResource("PPLW_CreateConfigFirst"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    DataGridRow row = e.Row;
                    if (row != null)
                    {
                        object rowNumber = ((DataRowView)row.Item).Row.ItemArray[0];
                        if (rowNumber != null)
                        {
                            try
                            {
                                Convert.ToInt32(rowNumber);
                            }
                            catch
                            {
                                this.AddOneNewRowForGrid(LibraryItemType.PipingCPoint, out iNewRowIndex);
                            }
                        }
                    }
                }
            }
            catch
            {
            }
            if (iNewRowIndex != -1)
            {
                e.Cancel = true;
                this.ShowDataGridTableData(false, false, true);
                // Only the connection-point grid is refreshed and reselected; -1 keeps the
                // component and configuration selections.
                this.SelectedDataGridRow(-1, -1, iNewRowIndex);
            }
        }
        /// <summary>
        /// Each RowDeleted handler renumbers the level whose table fired, with the component and
        /// configuration level chosen from the current mode.
        /// </summary>
        private void m_compTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.ResetDataGridRowIndex(this.GetCurrentCompType());
        }

        private void m_configTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.ResetDataGridRowIndex(this.GetCurrentConfigType());
        }

        private void m_cpointTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            this.ResetDataGridRowIndex(LibraryItemType.PipingCPoint);
        }

        /// <summary>
        /// After a deletion, finds the library table at the given level, calls
        /// ResetChildNumberColumnValue on its parent for the affected parent row, notifies the
        /// table and refreshes all grids. Returns false when no table is found.
        /// </summary>
        private bool ResetDataGridRowIndex(LibraryItemType iTableType)
        {
            PipingLibTableBase libTable = null;
            switch (iTableType)
            {
                case LibraryItemType.PipingPipeComp:
                    libTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                    break;
                case LibraryItemType.PipingComp:
                    libTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                    break;
                case LibraryItemType.PipingPipeConfig:
                    {
                        // Configuration tables hang off component rows, so the component grid's
                        // current selection decides which table is renumbered.
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        libTable = compLibTable.GetOneChildByRowIndex(iCompRowIndex);
                        compLibTable.ResetChildNumberColumnValue(iCompRowIndex);
                        break;
                    }
                case LibraryItemType.PipingConfig:
                    {
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        libTable = compLibTable.GetOneChildByRowIndex(iCompRowIndex);
                        compLibTable.ResetChildNumberColumnValue(iCompRowIndex);
                        break;
                    }
                case LibraryItemType.PipingCPoint:
                    {
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        int iConfigRowIndex = this.GetCurSelectedRowIndex(this.configGrid);
                        // Connection-point tables are reached through the component library only,
                        // using both the selected component row and the selected configuration
                        // row.
                        PipingLibTableBase configLibTable = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, iCompRowIndex);
                        libTable = configLibTable.GetOneChildByRowIndex(iConfigRowIndex);
                        configLibTable.ResetChildNumberColumnValue(iConfigRowIndex);
                        break;
                    }
            }
            // The component-level cases have no parent to update, so only a missing table stops
            // the refresh.
            if (libTable == null)
            {
                return false;
            }
            libTable.DataTableRowDeletedNotify();
            this.ShowDataGridTableData(true, true, true);
            return true;
        }

        /// <summary>
        /// Returns the 0-based index held in column 0 of the first selected cell's row, so a row
        /// numbered 5 gives 4. No selection, a non-data item or a value that cannot be converted
        /// each give -1.
        /// </summary>
        private int GetCurSelectedRowIndex(System.Windows.Controls.DataGrid dg)
        {
            int result = -1;
            try
            {
                object rowNumber = null;
                if (dg.SelectedCells.Count > 0)
                {
                    object item = dg.SelectedCells[0].Item;
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        rowNumber = ((DataRowView)item).Row.ItemArray[0];
                    }
                }
                if (rowNumber != null)
                {
                    result = Convert.ToInt32(rowNumber) - 1;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Appends a row at the end of the table of the given level and returns its index. New
        /// components also get child tables, and adding a configuration or connection point raises
        /// the parent row's child-number column by one. Returns false when the target table cannot
        /// be found.
        /// </summary>
        private bool AddOneNewRowForGrid(LibraryItemType iTableType, out int iNewRowIndex)
        {
            iNewRowIndex = -1;
            PipingLibTableBase libTable = null;
            PipingLibTableBase newConfigTable = null;
            PipingLibTableBase newCPointTable = null;
            string strDefaultName = "";
            string strDefaultType = "";
            int iNameColumnIndex = -1;
            int iTypeColumnIndex = -1;
            switch (iTableType)
            {
                case LibraryItemType.PipingComp:
                    {
                        libTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        //生成新的一行索引
                        iNewRowIndex = this.m_compTable.Rows.Count;
                        // A new component needs its own configuration table with one
                        // connection-point table inside it; both copy the column names found under
                        // component row 0, so every component shares the same columns.
                        newConfigTable = new PipingLibConfigTable();
                        PipingLibTableBase templateConfigTable = libTable.GetOneChildByRowIndex(0);
                        newConfigTable.CopyColumnNameFrom(templateConfigTable);
                        newCPointTable = new PipingLibCPointTable();
                        PipingLibTableBase templateCPointTable = templateConfigTable.GetOneChildByRowIndex(0);
                        newCPointTable.CopyColumnNameFrom(templateCPointTable);
                        newConfigTable.InsertOneChildTable(0, newCPointTable);
                        libTable.InsertOneChildTable(iNewRowIndex, newConfigTable);
                        strDefaultName = RTCSResource.LoadResource("PPLW_DefaultRowName_Comp");
                        strDefaultType = RTCSResource.LoadResource("PPLW_DefaultRowName_CompTypeReducer");
                        iNameColumnIndex = libTable.GetCompNameColumnIndex();
                        iTypeColumnIndex = libTable.GetCompTypeColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingPipeComp:
                    {
                        libTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        //生成新的一行索引
                        iNewRowIndex = this.m_compTable.Rows.Count;
                        // Pipe components have no connection points, so only a configuration table
                        // is created.
                        newConfigTable = new PipingLibPipeConfigTable();
                        PipingLibTableBase templateConfigTable = libTable.GetOneChildByRowIndex(0);
                        newConfigTable.CopyColumnNameFrom(templateConfigTable);
                        libTable.InsertOneChildTable(iNewRowIndex, newConfigTable);
                        strDefaultName = RTCSResource.LoadResource("PPLW_DefaultRowName_Comp");
                        strDefaultType = RTCSResource.LoadResource("PPLW_DefaultRowName_CompTypePipe");
                        iNameColumnIndex = libTable.GetCompNameColumnIndex();
                        iTypeColumnIndex = libTable.GetCompTypeColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingPipeConfig:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_configTable.Rows.Count;
                        // The new configuration goes under the component currently selected in
                        // compGrid.
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        libTable = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingPipeComp, iCompRowIndex);
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        if (compLibTable != null)
                        {
                            // Raises the child-number column of the parent component row by one to
                            // account for the new configuration.
                            compLibTable.ChildNumberColumnPlusNumber(1, iCompRowIndex);
                        }
                        strDefaultName = RTCSResource.LoadResource("PPLW_DefaultRowName_Config");
                        iNameColumnIndex = libTable.GetConfigNameColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingConfig:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_configTable.Rows.Count;
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        libTable = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, iCompRowIndex);
                        // Each component configuration owns a connection-point table, built from
                        // the columns of this component's first one.
                        newCPointTable = new PipingLibCPointTable();
                        PipingLibTableBase templateCPointTable = libTable.GetOneChildByRowIndex(0);
                        newCPointTable.CopyColumnNameFrom(templateCPointTable);
                        libTable.InsertOneChildTable(iNewRowIndex, newCPointTable);
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        if (compLibTable != null)
                        {
                            compLibTable.ChildNumberColumnPlusNumber(1, iCompRowIndex);
                        }
                        strDefaultName = RTCSResource.LoadResource("PPLW_DefaultRowName_Config");
                        iNameColumnIndex = libTable.GetConfigNameColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingCPoint:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_cpointTable.Rows.Count;
                        int iCompRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        int iConfigRowIndex = this.GetCurSelectedRowIndex(this.configGrid);
                        // The connection-point table is found from the selected component and
                        // configuration rows, and the parent configuration row's child number is
                        // raised by one.
                        libTable = PipingLibWizardData.GetPipingLibCPointTableByRowIndex(iCompRowIndex, iConfigRowIndex);
                        PipingLibTableBase configLibTable = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, iCompRowIndex);
                        if (configLibTable != null)
                        {
                            configLibTable.ChildNumberColumnPlusNumber(1, iConfigRowIndex);
                        }
                        strDefaultName = RTCSResource.LoadResource("PPLW_DefaultRowName_CPoint");
                        iNameColumnIndex = libTable.GetCPointNameColumnIndex();
                        break;
                    }
            }
            if (libTable == null)
            {
                return false;
            }
            //向表格中添加一行信息
            int noOfColIndex = libTable.GetNoOfColumnIndex();
            int columnCount = libTable.GetColumnCount();
            int rowCount = libTable.PipingLibDataTable.Rows.Count;
            List<string> rowValues = new List<string>();
            for (int i = 1; i < columnCount; i++) //多个类型分别有不同个数的数据列
            {
                if (noOfColIndex == i)
                {
                    // The NoOf column starts at 0 for a new row.
                    rowValues.Add("0");
                }
                else if (i == iNameColumnIndex)
                {
                    // The default name gets the row count plus one appended: with four rows
                    // already present, the new row's name ends in 5.
                    strDefaultName += (rowCount + 1).ToString();
                    rowValues.Add(strDefaultName);
                }
                else if (i == iTypeColumnIndex)
                {
                    rowValues.Add(strDefaultType);
                }
                else
                {
                    rowValues.Add(RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                }
            }
            libTable.InsertOneRowData(iNewRowIndex, rowValues);
            // Switching configTable and cpointTable to the new child tables through the setters
            // makes the lower grids show the new component's empty children and moves the
            // RowDeleted handlers to them.
            if (newConfigTable != null)
            {
                this.configTable = newConfigTable.PipingLibDataTable;
            }
            if (newCPointTable != null)
            {
                this.cpointTable = newCPointTable.PipingLibDataTable;
            }
            return true;
        }


        /// <summary>
        /// Returns false only for a missing file. If LoadData returns false or throws, the method
        /// still returns true but leaves the recorded path and the grids unchanged.
        /// </summary>
        private bool LoadDataFromXmlFile(string strXmlPath)
        {
            //从xml导入            
            try
            {
                // 如果文件不存在则返回
                if (System.IO.File.Exists(strXmlPath) == false)
                {
                    return false;
                }
                PipingLibXmlUtility pipingLibXmlUtility = new PipingLibXmlUtility(strXmlPath);
                if (pipingLibXmlUtility.LoadData())
                {
                    // The path is recorded and shown only after LoadData succeeds, then the grids
                    // are rebuilt for the current mode starting from row 0.
                    m_tablStepModel.WizardData.PipingLibFilePath = strXmlPath;
                    FilePath.Text = strXmlPath;
                    LoadDataFromTable(GetCurrentCompType(), 0, 0);
                }
            }
            catch
            {
            }
            return true;
        }

        /// <summary>
        /// Rebuilds a grid's columns from the library table's column names, choosing the grid from
        /// LibTableType. Returns -1 for a null table or an unmatched type and 0 otherwise; each
        /// column binds to the DataTable column of the same name.
        /// </summary>
        private int InitOneTableDataGridColumn(PipingLibTableBase libTable)
        {
            if (libTable == null)
            {
                return -1;
            }
            System.Windows.Controls.DataGrid dataGrid = null;
            switch (libTable.LibTableType)
            {
                case (int)LibraryItemType.PipingComp:
                case (int)LibraryItemType.PipingPipeComp:
                    dataGrid = this.compGrid;
                    break;
                case (int)LibraryItemType.PipingConfig:
                case (int)LibraryItemType.PipingPipeConfig:
                    dataGrid = this.configGrid;
                    break;
                case (int)LibraryItemType.PipingCPoint:
                    dataGrid = this.cpointGrid;
                    break;
            }
            if (dataGrid == null)
            {
                return -1;
            }
            dataGrid.Columns.Clear();
            List<string> allColumnName = libTable.GetAllColumnName();
            int swDocNameColumnIndex = libTable.GetSWDocNameColumnIndex();
            int noOfColumnIndex = libTable.GetNoOfColumnIndex();
            for (int i = 0; i < allColumnName.Count; i++)
            {
                if (i == 0)//行号
                {
                    // The row-number column is narrow and read-only, so the 1-based numbers the
                    // handlers rely on cannot be edited by hand.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 50, true);
                }
                else if (i == swDocNameColumnIndex)//SW文档名
                {
                    // The document-name column shows text and switches to the browse template
                    // while editing; the read-only flag is not applied to template columns.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.BrowseCellTemplate, allColumnName[i], allColumnName[i], 100, true);
                }
                else if (i == noOfColumnIndex)//编号
                {
                    // The NoOf column is read-only in the grid.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 100, true);
                }
                else
                {
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 100, false);
                }
            }
            // Setting DataContext to this control lets bindings on the grid resolve against its
            // table properties.
            dataGrid.DataContext = this;
            return 0;
        }

        /// <summary>
        /// Removes the grid column at the given index; an index at or past the column count is
        /// ignored.
        /// </summary>
        private int RemoveColumnFromDataGrid(System.Windows.Controls.DataGrid dataGrid, int iRemoveCoIndex)
        {
            if (dataGrid.Columns.Count > iRemoveCoIndex)
            {
                dataGrid.Columns.RemoveAt(iRemoveCoIndex);
            }
            return 0;
        }

        /// <summary>
        /// Inserts a column at a position, where CreateDataGridColumn appends. Template columns
        /// here get only browseTemplate as the cell template, with no editing template, and Button
        /// adds nothing.
        /// </summary>
        private int InsertDataGridColumn(System.Windows.Controls.DataGrid dataGrid, AddColumnType coType, int iCoIndex, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:
                    {
                        DataGridTextColumn dataGridTextColumn = new DataGridTextColumn();
                        dataGridTextColumn.Header = strCoHeader;
                        dataGridTextColumn.Width = iWidth;
                        if (bReadOnly)
                        {
                            dataGridTextColumn.IsReadOnly = true;
                        }
                        dataGridTextColumn.Binding = new System.Windows.Data.Binding(strBindCo);
                        dataGrid.Columns.Insert(iCoIndex, dataGridTextColumn);
                        break;
                    }
                case AddColumnType.BrowseCellTemplate:
                    {
                        System.Windows.DataTemplate browseTemplate = this.FindResource("browseTemplate") as DataTemplate;
                        DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
                        dataGridTemplateColumn.Header = strCoHeader;
                        dataGridTemplateColumn.Width = iWidth;
                        dataGridTemplateColumn.CellTemplate = browseTemplate;
                        dataGrid.Columns.Insert(iCoIndex, dataGridTemplateColumn);
                        break;
                    }
                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Appends a column of the given kind. TextBox columns bind to strBindCo; template columns
        /// show txtblockTemplate and switch to browseTemplate while editing; Button adds nothing.
        /// FindResource throws if either template resource is missing.
        /// </summary>
        private int CreateDataGridColumn(System.Windows.Controls.DataGrid dataGrid, AddColumnType coType, string strCoHeader, string strBindCo, int iWidth, bool bReadOnly)
        {
            switch (coType)
            {
                case AddColumnType.TextBox:
                    {
                        DataGridTextColumn dataGridTextColumn = new DataGridTextColumn();
                        dataGridTextColumn.Header = strCoHeader;
                        dataGridTextColumn.Width = iWidth;
                        if (bReadOnly)
                        {
                            dataGridTextColumn.IsReadOnly = true;
                        }
                        dataGridTextColumn.Binding = new System.Windows.Data.Binding(strBindCo);
                        dataGrid.Columns.Add(dataGridTextColumn);
                        break;
                    }
                case AddColumnType.BrowseCellTemplate:
                    {
                        System.Windows.DataTemplate browseTemplate = this.FindResource("browseTemplate") as DataTemplate;
                        System.Windows.DataTemplate textBlockTemplate = this.FindResource("txtblockTemplate") as DataTemplate;
                        DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
                        dataGridTemplateColumn.Header = strCoHeader;
                        dataGridTemplateColumn.Width = iWidth;
                        dataGridTemplateColumn.CellTemplate = textBlockTemplate;
                        dataGridTemplateColumn.CellEditingTemplate = browseTemplate;
                        dataGrid.Columns.Add(dataGridTemplateColumn);
                        break;
                    }

                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Loads one mode's library into all three grids along a single chain: the component table,
        /// the configurations of the given component row, then the connection points of the given
        /// configuration row. A missing level stops the chain and leaves the lower grids with their
        /// previous tables.
        /// </summary>
        private int LoadDataFromTable(LibraryItemType compType, int iCompTableCurRowIndex, int iConfigTableCurRowIndex)
        {
            PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(compType);
            if (compLibTable != null)
            {
                this.InitOneTableDataGridColumn(compLibTable);
                // These tables are assigned through the setters, which move the RowDeleted
                // handlers over to them. The grids see the new tables only through the
                // notifications raised at the end.
                this.compTable = compLibTable.PipingLibDataTable;
                PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(iCompTableCurRowIndex);
                if (configLibTable != null)
                {
                    this.InitOneTableDataGridColumn(configLibTable);
                    this.configTable = configLibTable.PipingLibDataTable;
                    PipingLibTableBase cpointLibTable = configLibTable.GetOneChildByRowIndex(iConfigTableCurRowIndex);
                    if (cpointLibTable != null)
                    {
                        this.InitOneTableDataGridColumn(cpointLibTable);
                        this.cpointTable = cpointLibTable.PipingLibDataTable;
                    }
                }
            }
            this.ShowDataGridTableData(true, true, true);
            return 0;
        }

        /// <summary>
        /// Shows the configuration table of the given component row. When that row has no child
        /// table, the grid keeps its columns but gets a new string-typed table with no rows, and in
        /// component mode the connection-point grid is emptied the same way.
        /// </summary>
        private bool ReLoadConfigDataGridFromDataTable(LibraryItemType compType, int iCompGridRowIndex)
        {
            PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(compType);
            if (compLibTable != null)
            {
                PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(iCompGridRowIndex);
                if (configLibTable != null)
                {
                    this.InitOneTableDataGridColumn(configLibTable);
                    this.configTable = configLibTable.PipingLibDataTable;
                }
                else
                {
                    // The column names come from the table now shown, so the empty table matches
                    // the grid's existing columns.
                    DataTable emptyConfigTable = new DataTable();
                    for (int i = 0; i < this.m_configTable.Columns.Count; i++)
                    {
                        string columnName = this.m_configTable.Columns[i].ColumnName;
                        emptyConfigTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                    }
                    // The field is set directly, not through the setter, so no RowDeleted
                    // subscription changes for the empty table.
                    this.m_configTable = emptyConfigTable;
                    if (compType == LibraryItemType.PipingComp)
                    {
                        DataTable emptyCPointTable = new DataTable();
                        for (int j = 0; j < this.m_cpointTable.Columns.Count; j++)
                        {
                            string columnName = this.m_cpointTable.Columns[j].ColumnName;
                            emptyCPointTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                        }
                        this.m_cpointTable = emptyCPointTable;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Shows the connection points of one configuration of one component, always taken from the
        /// component library. When the configuration or connection-point level is missing, the grid
        /// gets an empty copy of the current columns; if the component library itself is missing,
        /// nothing changes.
        /// </summary>
        private int ReLoadCPointDataGridFromDataTable(int iCompGridRowIndex, int iConfigRowIndex)
        {
            PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            if (compLibTable != null)
            {
                PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(iCompGridRowIndex);
                if (configLibTable != null)
                {
                    PipingLibTableBase cpointLibTable = configLibTable.GetOneChildByRowIndex(iConfigRowIndex);
                    if (cpointLibTable != null)
                    {
                        this.InitOneTableDataGridColumn(cpointLibTable);
                        this.cpointTable = cpointLibTable.PipingLibDataTable;
                    }
                    else
                    {
                        DataTable emptyCPointTable = new DataTable();
                        for (int i = 0; i < this.m_cpointTable.Columns.Count; i++)
                        {
                            string columnName = this.m_cpointTable.Columns[i].ColumnName;
                            emptyCPointTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                        }
                        this.m_cpointTable = emptyCPointTable;
                    }
                }
                else
                {
                    DataTable emptyCPointTable = new DataTable();
                    for (int j = 0; j < this.m_cpointTable.Columns.Count; j++)
                    {
                        string columnName = this.m_cpointTable.Columns[j].ColumnName;
                        emptyCPointTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                    }
                    this.m_cpointTable = emptyCPointTable;
                }
            }
            return 0;
        }

        /// <summary>
        /// Sets each grid's selected index, where -1 means leave that grid's selection as it is;
        /// changing an index raises that grid's selection handler.
        /// </summary>
        private int SelectedDataGridRow(int iCompIndex, int iConfigIndex, int iCPIndex)
        {
            if (iCompIndex != -1)
            {
                this.compGrid.SelectedIndex = iCompIndex;
            }
            if (iConfigIndex != -1)
            {
                this.configGrid.SelectedIndex = iConfigIndex;
            }
            if (iCPIndex != -1)
            {
                this.cpointGrid.SelectedIndex = iCPIndex;
            }
            return 0;
        }

        /// <summary>
        /// Raises PropertyChanged for each chosen table property so the bound grids re-read it; a
        /// getter loads its table lazily if the field is still null.
        /// </summary>
        private int ShowDataGridTableData(bool bShowComp, bool bShowConfig, bool bShowCPoint)
        {
            if (bShowComp)
            {
                this.OnPropertyChanged("compTable");
            }
            if (bShowConfig)
            {
                this.OnPropertyChanged("configTable");
            }
            if (bShowCPoint)
            {
                this.OnPropertyChanged("cpointTable");
            }
            return 0;
        }

        /// <summary>
        /// Only Hidden counts as not shown; Visible and Collapsed both count as showing connection
        /// points.
        /// </summary>
        private bool IsCPointDataGridShow()
        {
            return this.cpointGrid.Visibility != Visibility.Hidden;
        }
        /// <summary>
        /// The mode lives in the connection-point grid's visibility: shown means the component
        /// library, hidden means the pipe library.
        /// </summary>
        private LibraryItemType GetCurrentCompType()
        {
            if (this.IsCPointDataGridShow())
            {
                return LibraryItemType.PipingComp;
            }
            return LibraryItemType.PipingPipeComp;
        }

        /// <summary>
        /// Configuration level that pairs with the current component mode.
        /// </summary>
        private LibraryItemType GetCurrentConfigType()
        {
            if (this.GetCurrentCompType() == LibraryItemType.PipingComp)
            {
                return LibraryItemType.PipingConfig;
            }
            return LibraryItemType.PipingPipeConfig;
        }

        /// <summary>
        /// selectType 0 and 1 disable the file path box and the select button, 2 enables them, and
        /// any other value leaves them unchanged.
        /// </summary>
        private void EnableButton()
        {
            switch (this.m_tablStepModel.WizardData.selectType)
            {
                case 0:
                case 1:
                    this.FilePath.IsEnabled = false;
                    this.SelFile.IsEnabled = false;
                    break;
                case 2:
                    this.FilePath.IsEnabled = true;
                    this.SelFile.IsEnabled = true;
                    break;
            }
        }

        /// <summary>
        /// Deletes the clicked column by name from the library tables of the grid's level, then
        /// from the grid at the index the library reports. Returns false only when the header or
        /// its DataGrid is missing; a name the library does not hold changes nothing but still
        /// returns true.
        /// </summary>
        private bool DeleteDataGridColumnHeader(DataGridColumnHeader header, DependencyObject dep)
        {
            if (header == null || dep == null)
            {
                return false;
            }
            // Walks up the visual tree from the header to the owning DataGrid, which is then
            // identified by its Name.
            while (dep != null && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            System.Windows.Controls.DataGrid dataGrid = dep as System.Windows.Controls.DataGrid;
            if (dataGrid == null)
            {
                return false;
            }
            string strColumnName = header.Column.Header.ToString();
            PipingLibTableBase libTable = null;
            switch (dataGrid.Name)
            {
                case "compGrid":
                    {
                        libTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        int iColumnIndex = libTable.GetColumnIndexByColumnName(strColumnName);
                        if (iColumnIndex == -1)
                        {
                            break;
                        }
                        libTable.RemoveOneColumnName(strColumnName);
                        libTable.RemoveColumnFromTable(strColumnName);
                        // The library's column index is used as the grid column index, so both
                        // must keep the same column order.
                        this.RemoveColumnFromDataGrid(dataGrid, iColumnIndex);
                        break;
                    }
                case "configGrid":
                    {
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        // Configuration columns are shared by all components: the index comes from
                        // the first configuration table, and the column is removed from that table
                        // and from the configuration tables of components 1 onward.
                        libTable = compLibTable.GetOneChildByRowIndex(0);
                        int iColumnIndex = libTable.GetColumnIndexByColumnName(strColumnName);
                        if (iColumnIndex == -1)
                        {
                            break;
                        }
                        libTable.RemoveOneColumnName(strColumnName);
                        libTable.RemoveColumnFromTable(strColumnName);
                        for (int i = 1; i < compLibTable.GetChildCount(); i++)
                        {
                            libTable = compLibTable.GetOneChildByRowIndex(i);
                            libTable.RemoveOneColumnName(strColumnName);
                            libTable.RemoveColumnFromTable(strColumnName);
                        }
                        this.RemoveColumnFromDataGrid(dataGrid, iColumnIndex);
                        break;
                    }
                case "cpointGrid":
                    {
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(0);
                        if (configLibTable != null)
                        {
                            libTable = configLibTable.GetOneChildByRowIndex(0);
                            int iColumnIndex = libTable.GetColumnIndexByColumnName(strColumnName);
                            if (iColumnIndex == -1)
                            {
                                break;
                            }
                            // The column is removed from every connection-point table of every
                            // configuration of every component, with the grid index taken from the
                            // first such table.
                            for (int j = 0; j < compLibTable.GetChildCount(); j++)
                            {
                                configLibTable = compLibTable.GetOneChildByRowIndex(j);
                                for (int k = 0; k < configLibTable.GetChildCount(); k++)
                                {
                                    libTable = configLibTable.GetOneChildByRowIndex(k);
                                    libTable.RemoveOneColumnName(strColumnName);
                                    libTable.RemoveColumnFromTable(strColumnName);
                                }
                            }
                            this.RemoveColumnFromDataGrid(dataGrid, iColumnIndex);
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Adds a new column next to the clicked header, named from a resource string plus the
        /// shared counter, to every library table of the grid's level and to the grid. Insertion on
        /// the right shifts the position by one. Returns false only when the header or its DataGrid
        /// is missing.
        /// </summary>
        private bool InsertDataGridColumnHeader(DataGridColumnHeader header, DependencyObject dep, bool bLeft)
        {
            if (header == null || dep == null)
            {
                return false;
            }
            while (dep != null && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            System.Windows.Controls.DataGrid dataGrid = dep as System.Windows.Controls.DataGrid;
            if (dataGrid == null)
            {
                return false;
            }
            string strColumnName = header.Column.Header.ToString();
            PipingLibTableBase libTable = null;
            switch (dataGrid.Name)
            {
                case "compGrid":
                    {
                        libTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        // The position comes from the grid's DisplayIndex, not the library: a
                        // header shown at position 3 gives 3 for a left insert and 4 for a right
                        // insert.
                        int iColumnIndex = this.GetGridColumnDisplayIndex(strColumnName, ref dataGrid);
                        if (iColumnIndex == -1)
                        {
                            break;
                        }
                        if (!bLeft)
                        {
                            iColumnIndex++;
                        }
                        // The counter is raised before use, so the first column added in the
                        // process gets suffix 1.
                        PipingLibTableStep.m_iColumnAddNum++;
                        string strNewColumnName = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                        libTable.AddOneColumnName(strNewColumnName, iColumnIndex);
                        // Existing rows get the placeholder value in the new column.
                        libTable.InitNewColumnRowValue(strNewColumnName, iColumnIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColumnIndex, strNewColumnName, strNewColumnName, 150, false);
                        break;
                    }
                case "configGrid":
                    {
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        libTable = compLibTable.GetOneChildByRowIndex(0);
                        int iColumnIndex = this.GetGridColumnDisplayIndex(strColumnName, ref dataGrid);
                        if (iColumnIndex == -1)
                        {
                            break;
                        }
                        if (!bLeft)
                        {
                            iColumnIndex++;
                        }
                        PipingLibTableStep.m_iColumnAddNum++;
                        string strNewColumnName = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                        libTable.AddOneColumnName(strNewColumnName, iColumnIndex);
                        libTable.InitNewColumnRowValue(strNewColumnName, iColumnIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        // Components 1 onward get the same column at the same position, so all
                        // configuration tables keep matching columns.
                        for (int i = 1; i < compLibTable.GetChildCount(); i++)
                        {
                            libTable = compLibTable.GetOneChildByRowIndex(i);
                            libTable.AddOneColumnName(strNewColumnName, iColumnIndex);
                            libTable.InitNewColumnRowValue(strNewColumnName, iColumnIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        }
                        this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColumnIndex, strNewColumnName, strNewColumnName, 150, false);
                        this.SelectedDataGridRow(0, -1, -1);
                        break;
                    }
                case "cpointGrid":
                    {
                        PipingLibTableBase compLibTable = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        PipingLibTableBase configLibTable = compLibTable.GetOneChildByRowIndex(0);
                        if (configLibTable != null)
                        {
                            libTable = configLibTable.GetOneChildByRowIndex(0);
                            int iColumnIndex = this.GetGridColumnDisplayIndex(strColumnName, ref dataGrid);
                            if (iColumnIndex == -1)
                            {
                                break;
                            }
                            if (!bLeft)
                            {
                                iColumnIndex++;
                            }
                            PipingLibTableStep.m_iColumnAddNum++;
                            string strNewColumnName = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                            // Every connection-point table under every configuration of every
                            // component gets the column at the same position.
                            for (int j = 0; j < compLibTable.GetChildCount(); j++)
                            {
                                configLibTable = compLibTable.GetOneChildByRowIndex(j);
                                for (int k = 0; k < configLibTable.GetChildCount(); k++)
                                {
                                    libTable = configLibTable.GetOneChildByRowIndex(k);
                                    libTable.AddOneColumnName(strNewColumnName, iColumnIndex);
                                    libTable.InitNewColumnRowValue(strNewColumnName, iColumnIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                }
                            }
                            this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, iColumnIndex, strNewColumnName, strNewColumnName, 150, false);
                            this.SelectedDataGridRow(0, 0, -1);
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Finds a column by header text, ignoring case under the current culture, and returns its
        /// DisplayIndex; the first match wins, and -1 means no header matched.
        /// </summary>
        private int GetGridColumnDisplayIndex(string colName, ref System.Windows.Controls.DataGrid currentDgCtrl)
        {
            foreach (DataGridColumn dataGridColumn in currentDgCtrl.Columns)
            {
                if (dataGridColumn.Header.ToString().Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return dataGridColumn.DisplayIndex;
                }
            }
            return -1;
        }

        /// <summary>
        /// Writes the library to XML through a PipingLibXmlUtility created without a path, then
        /// shows a success or failure message and returns the result.
        /// </summary>
        public bool SaveXmlData(string xmlPath)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            PipingLibXmlUtility pipingLibXmlUtility = new PipingLibXmlUtility();
            bool bSaved = pipingLibXmlUtility.SaveToXml(xmlPath);
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
            if (bSaved)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveSuccessMsg"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return bSaved;
            }
            System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveXmlFail"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            return bSaved;
        }

        /// <summary>
        /// Chooses the Excel export by mode: the reducer export when connection points are shown,
        /// the pipe export otherwise. The path is given both to the constructor and to the save
        /// call.
        /// </summary>
        public bool SaveExcelData(string excelPath)
        {
            bool bSaved = false;
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            ExcelPipingLibInterface excelPipingLibInterface = new ExcelPipingLibInterface(excelPath);
            if (this.GetCurrentCompType() == LibraryItemType.PipingComp)
            {
                bSaved = excelPipingLibInterface.SaveReducerLibraryDataToExcel(excelPath);
            }
            else
            {
                bSaved = excelPipingLibInterface.SavePipeLibraryDataToExcel(excelPath);
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
            if (bSaved)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveSuccessMsg"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveExcelFail"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return bSaved;
        }

        /// <summary>
        /// Asks for a target in the Save As dialog: filter indexes 1 and 2 write Excel, any other
        /// writes XML. The path is shown and recorded only when the save succeeded, and a cancelled
        /// dialog returns false.
        /// </summary>
        public bool SaveAsDataToFile()
        {
            bool bSaved = false;
            string strDefaultFileName = "";
            string strInitDir = "";
            string strFilter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
            string strTitle = RTCSResource.LoadResource("CMM_String_SaveAs");
            string strFilePath;
            int iFilterIndex = 1;
            if (FileApiUtility.SaveFileDialog(strDefaultFileName, strInitDir, strFilter, strTitle, out strFilePath, out iFilterIndex) == 0)
            {
                if (iFilterIndex == 1 || iFilterIndex == 2)
                {
                    bSaved = this.SaveExcelData(strFilePath);
                }
                else
                {
                    bSaved = this.SaveXmlData(strFilePath);
                }
                if (bSaved)
                {
                    this.FilePath.Text = strFilePath;
                    this.m_tablStepModel.WizardData.PipingLibFilePath = strFilePath;
                }
            }
            return bSaved;
        }

        /// <summary>
        /// Raised by ShowDataGridTableData so the grids re-read the table properties.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The handler is copied to a local so that one removed after the null check is not
            // invoked as null.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
