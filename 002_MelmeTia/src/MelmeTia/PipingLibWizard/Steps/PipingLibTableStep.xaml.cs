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
        /// Passed unchanged to GetUserPreferenceStringValue in browseButton_Click.
        /// </summary>
        private const int LibraryFolderPreference = 37;

        /// <summary>
        /// The three tables behind the grids: the components of the active library, the
        /// configurations of one component, and the connection points of one configuration. Column
        /// 0 of each holds the 1-based row number, and every row lookup here subtracts one from it.
        /// </summary>
        DataTable m_compTable;
        DataTable m_configTable;
        DataTable m_cpointTable;
        PipingLibTableStepModel m_tablStepModel;
        static int m_iColumnAddNum = 0;
        public DataTable compTable
        {
            get
            {
                if (this.m_compTable == null)
                {
                    // Lazily loaded from the library type active at first read. The handler is
                    // attached here because this path does not go through the setter.
                    PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                    this.m_compTable = pipingLibTableByType.PipingLibDataTable;
                    this.m_compTable.RowDeleted += new DataRowChangeEventHandler(this.m_compTable_RowDeleted);
                }
                return this.m_compTable;
            }
            set
            {
                // Returning on the same reference keeps the handler from being subscribed twice.
                // value must not be null, because subscribing to it would throw.
                if (this.m_compTable == value)
                {
                    return;
                }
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
                if (this.m_configTable == null)
                {
                    // This lazy path attaches no RowDeleted handler. A handler is attached only
                    // when a table arrives through the setter.
                    PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                    PipingLibTableBase oneChildByRowIndex = pipingLibTableByType.GetOneChildByRowIndex(0);
                    this.m_configTable = oneChildByRowIndex.PipingLibDataTable;
                }
                return this.m_configTable;
            }
            set
            {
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
                if (this.m_cpointTable == null)
                {
                    // Always the reducer library, since only it has connection points. The first
                    // read shows component 0, configuration 0.
                    PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                    PipingLibTableBase oneChildByRowIndex = pipingLibTableByType.GetOneChildByRowIndex(0);
                    PipingLibTableBase oneChildByRowIndex2 = oneChildByRowIndex.GetOneChildByRowIndex(0);
                    this.m_cpointTable = oneChildByRowIndex2.PipingLibDataTable;
                }
                return this.m_cpointTable;
            }
            set
            {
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
            // The wait cursor stays until UserControl_Loaded resets it.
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
                return;
            }
            //加载文件数据到表格
            this.LoadDataFromXmlFile(strFilePath);
            SelectedDataGridRow(0, 0, 0);
        }

        private void SaveFile_Click(object sender, RoutedEventArgs e)
        {
            switch (this.m_tablStepModel.WizardData.selectType)
            {
                // Modes 0 and 2 fall back to a Save As dialog when the current path does not
                // exist. Mode 1 saves only to an existing file and otherwise does nothing.
                case 0:
                case 2:
                    {
                        string path = this.m_tablStepModel.WizardData.PipingLibFilePath;
                        if (File.Exists(path))
                        {
                            // The extension is compared case-sensitively, so only lowercase xls
                            // and xlsx go to Excel. Anything else is saved as XML, including a
                            // path with no dot, where the whole path is compared.
                            int num2 = path.LastIndexOf('.');
                            string text = path.Substring(num2 + 1);
                            if (text.Equals("xls") || text.Equals("xlsx"))
                            {
                                this.SaveExcelData(path);
                            }
                            else
                            {
                                this.SaveXmlData(path);
                            }
                        }
                        else
                        {
                            string iniDir = "";
                            string defaultFileName = "";
                            string filter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
                            string title = RTCSResource.LoadResource("CMM_String_SaveAs");
                            string text2;
                            int num3 = 1;
                            // Filter indices 1 and 2 count as Excel and any other as XML, so the
                            // entries of CLBW_SaveAs_Filter must keep that order.
                            if (FileApiUtility.SaveFileDialog(iniDir, defaultFileName, filter, title, out text2, out num3) == 0)
                            {
                                if (num3 == 1 || num3 == 2)
                                {
                                    this.SaveExcelData(text2);
                                }
                                else
                                {
                                    this.SaveXmlData(text2);
                                }
                                // Here the path is recorded whether or not the save succeeded.
                                // SaveAsDataToFile records it only on success.
                                this.FilePath.Text = text2;
                                this.m_tablStepModel.WizardData.PipingLibFilePath = text2;
                            }
                        }
                        break;
                    }
                case 1:
                    {
                        string path2 = this.m_tablStepModel.WizardData.PipingLibFilePath;
                        if (File.Exists(path2))
                        {
                            int num4 = path2.LastIndexOf('.');
                            string text3 = path2.Substring(num4 + 1);
                            if (text3.Equals("xls") || text3.Equals("xlsx"))
                            {
                                this.SaveExcelData(path2);
                            }
                            else
                            {
                                this.SaveXmlData(path2);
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

        private void TableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;
            switch (comboBox.SelectedIndex)
            {
                case 0:
                    this.LoadDataFromTable(LibraryItemType.PipingComp, 0, 0);
                    this.lbCPointList.Visibility = Visibility.Visible;
                    this.cpointGrid.Visibility = Visibility.Visible;
                    this.ShowDataGridTableData(true, true, true);
                    this.SelectedDataGridRow(0, 0, 0);
                    break;
                case 1:
                    this.LoadDataFromTable(LibraryItemType.PipingPipeComp, 0, 0);
                    // The library type that the save, add and delete paths use comes from this
                    // visibility, not from the combo box.
                    this.lbCPointList.Visibility = Visibility.Hidden;
                    this.cpointGrid.Visibility = Visibility.Hidden;
                    this.ShowDataGridTableData(true, true, false);
                    // -1 leaves the selection of the hidden connection point grid untouched.
                    this.SelectedDataGridRow(0, 0, -1);
                    break;
            }
        }

        private void browseButton_Click(object sender, RoutedEventArgs e)
        {
            SldWorks swAppObject = SWApiUtility.GetSWAppObject();
            string text = "";
            if (swAppObject != null)
            {
                // The last backslash-separated segment of this path is cut off to get the dialog's
                // start folder: C:\Lib\Parts gives C:\Lib\. A path ending in a backslash has an
                // empty last segment and is kept whole.
                string userPreferenceStringValue = swAppObject.GetUserPreferenceStringValue(LibraryFolderPreference);
                string[] array = userPreferenceStringValue.Split(new char[]
                {
                    '\\'
                });
                int length = array[array.Length - 1].Length;
                text = userPreferenceStringValue.Substring(0, userPreferenceStringValue.Length - length);
            }
            string strFilePath;
            string strFilter = RTCSResource.LoadResource("CLBW_SelSldDoc_Filter");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");

            //选择文件对话框
            if (FileApiUtility.OpenFileDialog("", text, strFilter, strTitle, false, out strFilePath) != 0)
            {
                return;
            }
            // Only the file name after the last backslash is stored, not its folder.
            int num = strFilePath.LastIndexOf('\\');
            string fileName = strFilePath.Substring(num + 1);
            int num2 = -1;
            try
            {
                // The target is the row selected in compGrid, not necessarily the row whose button
                // was clicked. With no selection, or a non-numeric column 0, nothing is written.
                object obj = ((DataRowView)this.compGrid.SelectedItem).Row.ItemArray[0];
                if (obj != null)
                {
                    num2 = Convert.ToInt32(obj) - 1;
                }
            }
            catch
            {
            }
            PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
            if (pipingLibTableByType != null && num2 != -1)
            {
                int swDocNameColumnIndex = pipingLibTableByType.GetSWDocNameColumnIndex();
                if (swDocNameColumnIndex != -1)
                {
                    // The value is written through the library model rather than into the
                    // DataTable directly.
                    pipingLibTableByType.EditTableOneCellValue(fileName, num2, swDocNameColumnIndex);
                }
            }
        }

        private void menuleft_Click(object sender, RoutedEventArgs e)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            DependencyObject dependencyObject = (DependencyObject)e.OriginalSource;
            // A context menu lives in its own visual tree, so walk up from the clicked item to the
            // menu and take the header from PlacementTarget. Each header style shares one menu
            // instance, and PlacementTarget tells which header opened it.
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
                    this.InsertDataGridColumnHeader(dataGridColumnHeader, dataGridColumnHeader, true);
                }
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }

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
            // An explicit cast, so a DataContext of any other type throws. A null DataContext
            // skips loading.
            this.m_tablStepModel = (PipingLibTableStepModel)base.DataContext;
            // Only mode 1 fills the grids and sets the button states here. Other modes load
            // nothing on Loaded.
            if (this.m_tablStepModel != null && this.m_tablStepModel.WizardData.selectType == 1)//由已有管件库 转换为Excel表格文件
            {
                this.LoadDataFromTable(this.GetCurrentCompType(), 0, 0);
                this.EnableButton();
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
        }
        private void compGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                object obj = null;
                if (this.compGrid.SelectedCells.Count > 0)
                {
                    object item = this.compGrid.SelectedCells[0].Item;
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        obj = ((DataRowView)item).Row.ItemArray[0];
                    }
                }
                if (obj != null)
                {
                    int pipingCompRowIndex = Convert.ToInt32(obj) - 1;
                    // Reloads configurations for the selected component.
                    // ReLoadConfigDataGridFromDataTable always returns true, so the connection
                    // points of configuration 0 are reloaded too.
                    if (this.ReLoadConfigDataGridFromDataTable(this.GetCurrentCompType(), pipingCompRowIndex))
                    {
                        this.ReLoadCPointDataGridFromDataTable(pipingCompRowIndex, 0);
                    }
                    this.SelectedDataGridRow(pipingCompRowIndex, 0, 0);
                }
                else
                {
                    // With no usable selection, the lower grids are emptied but keep their
                    // columns.
                    this.ReLoadConfigDataGridFromDataTable(this.GetCurrentCompType(), -1);
                }
            }
            catch
            {
            }
            this.ShowDataGridTableData(true, true, true);
        }

        private void configGrid_SelectedCellsChanged(object sender, SelectedCellsChangedEventArgs e)
        {
            // Pipe configurations have no connection points, so there is nothing to reload.
            if (this.GetCurrentCompType() == LibraryItemType.PipingPipeComp)
            {
                return;
            }
            try
            {
                object obj = null;
                if (this.compGrid.SelectedCells.Count > 0)
                {
                    object item = this.compGrid.SelectedCells[0].Item;
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        obj = ((DataRowView)item).Row.ItemArray[0];
                    }
                }
                object obj2 = null;
                if (this.configGrid.SelectedCells.Count > 0)
                {
                    object item2 = this.configGrid.SelectedCells[0].Item;
                    if (item2.ToString() == "System.Data.DataRowView")
                    {
                        obj2 = ((DataRowView)item2).Row.ItemArray[0];
                    }
                }
                if (obj2 != null && obj != null)
                {
                    int selectedCompIndex = Convert.ToInt32(obj) - 1;
                    int selectedConfigIndex = Convert.ToInt32(obj2) - 1;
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
                    object obj = ((DataRowView)row.Item).Row.ItemArray[0];
                    if (obj != null)
                    {
                        try
                        {
                            // Convert.ToInt32 throws when the first cell is not a number, for
                            // example DBNull or text. That case adds a real row through the
                            // library model instead of letting the grid edit its own row.
                            Convert.ToInt32(obj);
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
                // Cancelling keeps the grid from editing its own row. The row added through the
                // model is shown instead, and the selection moves to it.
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
                // A configuration row can only be added under a selected component.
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
                        object obj = ((DataRowView)row.Item).Row.ItemArray[0];
                        if (obj != null)
                        {
                            try
                            {
                                Convert.ToInt32(obj);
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
                this.ShowDataGridTableData(false, true, true);
                this.SelectedDataGridRow(-1, iNewRowIndex, 0);
            }
        }

        private void cpointGrid_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            int iNewRowIndex = -1;
            try
            {
                // A connection point row can only be added under a selected configuration.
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
                        object obj = ((DataRowView)row.Item).Row.ItemArray[0];
                        if (obj != null)
                        {
                            try
                            {
                                Convert.ToInt32(obj);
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
                this.SelectedDataGridRow(-1, -1, iNewRowIndex);
            }
        }
        private void m_compTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // A row removed in a grid, for example with the Delete key, is passed to the model
            // here so that it can renumber.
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
        /// Runs after a grid row is deleted. It notifies the model table of that type and, for
        /// configurations and connection points, resets the parent row's child number value.
        /// Returns false when no table resolves for the type.
        /// </summary>
        private bool ResetDataGridRowIndex(LibraryItemType iTableType)
        {
            PipingLibTableBase pipingLibTableBase = null;
            switch (iTableType)
            {
                case LibraryItemType.PipingPipeComp:
                    pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                    break;
                case LibraryItemType.PipingComp:
                    pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                    break;
                case LibraryItemType.PipingPipeConfig:
                    {
                        // The parent is found from the current grid selection, so the deleted row
                        // must belong to the selected component.
                        int curSelectedRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        pipingLibTableBase = pipingLibTableByType.GetOneChildByRowIndex(curSelectedRowIndex);
                        pipingLibTableByType.ResetChildNumberColumnValue(curSelectedRowIndex);
                        break;
                    }
                case LibraryItemType.PipingConfig:
                    {
                        int curSelectedRowIndex2 = this.GetCurSelectedRowIndex(this.compGrid);
                        PipingLibTableBase pipingLibTableByType2 = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        pipingLibTableBase = pipingLibTableByType2.GetOneChildByRowIndex(curSelectedRowIndex2);
                        pipingLibTableByType2.ResetChildNumberColumnValue(curSelectedRowIndex2);
                        break;
                    }
                case LibraryItemType.PipingCPoint:
                    {
                        int curSelectedRowIndex3 = this.GetCurSelectedRowIndex(this.compGrid);
                        int curSelectedRowIndex4 = this.GetCurSelectedRowIndex(this.configGrid);
                        PipingLibTableBase pipingLibConfigTableByRowIndex = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, curSelectedRowIndex3);
                        pipingLibTableBase = pipingLibConfigTableByRowIndex.GetOneChildByRowIndex(curSelectedRowIndex4);
                        pipingLibConfigTableByRowIndex.ResetChildNumberColumnValue(curSelectedRowIndex4);
                        break;
                    }
            }
            if (pipingLibTableBase == null)
            {
                return false;
            }
            pipingLibTableBase.DataTableRowDeletedNotify();
            this.ShowDataGridTableData(true, true, true);
            return true;
        }

        /// <summary>
        /// Returns the 0-based row index of the first selected cell's row. Returns -1 when nothing
        /// is selected, when the item is not a DataRowView, or when column 0 does not convert to an
        /// integer.
        /// </summary>
        private int GetCurSelectedRowIndex(System.Windows.Controls.DataGrid dg)
        {
            int result = -1;
            try
            {
                object obj = null;
                if (dg.SelectedCells.Count > 0)
                {
                    object item = dg.SelectedCells[0].Item;
                    // DataRowView does not override ToString, so this compares the type name and
                    // skips any grid item that is not a data row. Column 0 holds the 1-based row
                    // number, so "3" gives index 2.
                    if (item.ToString() == "System.Data.DataRowView")
                    {
                        obj = ((DataRowView)item).Row.ItemArray[0];
                    }
                }
                if (obj != null)
                {
                    result = Convert.ToInt32(obj) - 1;
                }
            }
            catch
            {
            }
            return result;
        }

        /// <summary>
        /// Appends one row to the table of the given type. For a new component it also creates the
        /// child tables. For a new configuration or connection point it raises the parent row's
        /// child count by one. Returns false only when no table resolves for the type.
        /// </summary>
        private bool AddOneNewRowForGrid(LibraryItemType iTableType, out int iNewRowIndex)
        {
            iNewRowIndex = -1;
            PipingLibTableBase pipingLibTableBase = null;
            PipingLibTableBase pipingLibTableBase2 = null;
            PipingLibTableBase pipingLibTableBase3 = null;
            string text = "";
            string text2 = "";
            int num = -1;
            int num2 = -1;
            switch (iTableType)
            {
                case LibraryItemType.PipingComp:
                    {
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        //生成新的一行索引
                        iNewRowIndex = this.m_compTable.Rows.Count;
                        pipingLibTableBase2 = new PipingLibConfigTable();
                        // The new component's configuration and connection point tables copy their
                        // column names from component 0 and its configuration 0. At least one
                        // component with a configuration must therefore exist as a template.
                        PipingLibTableBase oneChildByRowIndex = pipingLibTableBase.GetOneChildByRowIndex(0);
                        pipingLibTableBase2.CopyColumnNameFrom(oneChildByRowIndex);
                        pipingLibTableBase3 = new PipingLibCPointTable();
                        PipingLibTableBase oneChildByRowIndex2 = oneChildByRowIndex.GetOneChildByRowIndex(0);
                        pipingLibTableBase3.CopyColumnNameFrom(oneChildByRowIndex2);
                        // The connection point table goes under the new configuration table before
                        // that table goes under the component. A new component thus has one
                        // connection point child table even though its configuration table has no
                        // rows yet.
                        pipingLibTableBase2.InsertOneChildTable(0, pipingLibTableBase3);
                        pipingLibTableBase.InsertOneChildTable(iNewRowIndex, pipingLibTableBase2);
                        text = RTCSResource.LoadResource("PPLW_DefaultRowName_Comp");
                        text2 = RTCSResource.LoadResource("PPLW_DefaultRowName_CompTypeReducer");
                        num = pipingLibTableBase.GetCompNameColumnIndex();
                        num2 = pipingLibTableBase.GetCompTypeColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingPipeComp:
                    {
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        //生成新的一行索引
                        iNewRowIndex = this.m_compTable.Rows.Count;
                        pipingLibTableBase2 = new PipingLibPipeConfigTable();
                        PipingLibTableBase oneChildByRowIndex3 = pipingLibTableBase.GetOneChildByRowIndex(0);
                        pipingLibTableBase2.CopyColumnNameFrom(oneChildByRowIndex3);
                        pipingLibTableBase.InsertOneChildTable(iNewRowIndex, pipingLibTableBase2);
                        text = RTCSResource.LoadResource("PPLW_DefaultRowName_Comp");
                        text2 = RTCSResource.LoadResource("PPLW_DefaultRowName_CompTypePipe");
                        num = pipingLibTableBase.GetCompNameColumnIndex();
                        num2 = pipingLibTableBase.GetCompTypeColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingPipeConfig:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_configTable.Rows.Count;
                        int curSelectedRowIndex = this.GetCurSelectedRowIndex(this.compGrid);
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingPipeComp, curSelectedRowIndex);
                        PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                        if (pipingLibTableByType != null)
                        {
                            // Keeps the selected component's child count in step with its
                            // configuration rows. ResetDataGridRowIndex adjusts the count again
                            // after a delete.
                            pipingLibTableByType.ChildNumberColumnPlusNumber(1, curSelectedRowIndex);
                        }
                        text = RTCSResource.LoadResource("PPLW_DefaultRowName_Config");
                        num = pipingLibTableBase.GetConfigNameColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingConfig:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_configTable.Rows.Count;
                        int curSelectedRowIndex2 = this.GetCurSelectedRowIndex(this.compGrid);
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, curSelectedRowIndex2);
                        pipingLibTableBase3 = new PipingLibCPointTable();
                        PipingLibTableBase oneChildByRowIndex4 = pipingLibTableBase.GetOneChildByRowIndex(0);
                        pipingLibTableBase3.CopyColumnNameFrom(oneChildByRowIndex4);
                        pipingLibTableBase.InsertOneChildTable(iNewRowIndex, pipingLibTableBase3);
                        PipingLibTableBase pipingLibTableByType2 = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                        if (pipingLibTableByType2 != null)
                        {
                            pipingLibTableByType2.ChildNumberColumnPlusNumber(1, curSelectedRowIndex2);
                        }
                        text = RTCSResource.LoadResource("PPLW_DefaultRowName_Config");
                        num = pipingLibTableBase.GetConfigNameColumnIndex();
                        break;
                    }
                case LibraryItemType.PipingCPoint:
                    {
                        //生成新的一行索引
                        iNewRowIndex = this.m_cpointTable.Rows.Count;
                        int curSelectedRowIndex3 = this.GetCurSelectedRowIndex(this.compGrid);
                        int curSelectedRowIndex4 = this.GetCurSelectedRowIndex(this.configGrid);
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibCPointTableByRowIndex(curSelectedRowIndex3, curSelectedRowIndex4);
                        PipingLibTableBase pipingLibConfigTableByRowIndex = PipingLibWizardData.GetPipingLibConfigTableByRowIndex(LibraryItemType.PipingComp, curSelectedRowIndex3);
                        if (pipingLibConfigTableByRowIndex != null)
                        {
                            pipingLibConfigTableByRowIndex.ChildNumberColumnPlusNumber(1, curSelectedRowIndex4);
                        }
                        text = RTCSResource.LoadResource("PPLW_DefaultRowName_CPoint");
                        num = pipingLibTableBase.GetCPointNameColumnIndex();
                        break;
                    }
            }
            if (pipingLibTableBase == null)
            {
                return false;
            }
            //向表格中添加一行信息
            int noOfColIndex = pipingLibTableBase.GetNoOfColumnIndex();
            int columnCount = pipingLibTableBase.GetColumnCount();
            int rowCount = pipingLibTableBase.PipingLibDataTable.Rows.Count;
            List<string> list = new List<string>();
            // Column 0 is skipped because it is the row number column. The child count cell starts
            // at "0", the name gets the next row number appended, and the type cell gets the
            // library default. Example: with 2 rows, the name is the resource prefix followed by
            // "3". Because the child count column is tested first, it wins if it shares an index
            // with the name column.
            for (int i = 1; i < columnCount; i++) //多个类型分别有不同个数的数据列
            {
                if (noOfColIndex == i)
                {
                    list.Add("0");
                }
                else if (i == num)
                {
                    text += (rowCount + 1).ToString();
                    list.Add(text);
                }
                else if (i == num2)
                {
                    list.Add(text2);
                }
                else
                {
                    list.Add(RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                }
            }
            pipingLibTableBase.InsertOneRowData(iNewRowIndex, list);
            if (pipingLibTableBase2 != null)
            {
                // Points the lower grids at the new component's still empty tables. The setters
                // move the RowDeleted handlers over to them.
                this.configTable = pipingLibTableBase2.PipingLibDataTable;
            }
            if (pipingLibTableBase3 != null)
            {
                this.cpointTable = pipingLibTableBase3.PipingLibDataTable;
            }
            return true;
        }


        private bool LoadDataFromXmlFile(string strXmlPath)
        {
            //从xml导入            
            try
            {
                // 如果文件不存在则返回
                if (System.IO.File.Exists(strXmlPath) == false)
                {
                    // Returns false only for a missing file. A failed load or an exception still
                    // returns true. The path and the grids change only when LoadData succeeds.
                    return false;
                }
                PipingLibXmlUtility pipingLibXmlUtility = new PipingLibXmlUtility(strXmlPath);
                if (pipingLibXmlUtility.LoadData())
                {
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
        /// Rebuilds the columns of the grid that matches the table's type, in model order. Returns
        /// -1 for a null table or a type with no grid.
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
                    // The row number column is read-only and narrow because the model numbers the
                    // rows.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 50, true);
                }
                else if (i == swDocNameColumnIndex)//SW文档名
                {
                    // The read-only flag has no effect on this column, since CreateDataGridColumn
                    // applies it only to text columns. The cell shows txtblockTemplate and
                    // switches to the browse button when edited.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.BrowseCellTemplate, allColumnName[i], allColumnName[i], 100, true);
                }
                else if (i == noOfColumnIndex)//编号
                {
                    // The child count column is read-only because adding and deleting rows keep it
                    // in step.
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 100, true);
                }
                else
                {
                    this.CreateDataGridColumn(dataGrid, AddColumnType.TextBox, allColumnName[i], allColumnName[i], 100, false);
                }
            }
            // The grid bindings name compTable, configTable and cpointTable, which exist on this
            // control. They do not exist on the step model, which is the UserControl's
            // DataContext.
            dataGrid.DataContext = this;
            return 0;
        }

        private int RemoveColumnFromDataGrid(System.Windows.Controls.DataGrid dataGrid, int iRemoveCoIndex)
        {
            // An index beyond the grid's columns is ignored.
            if (dataGrid.Columns.Count > iRemoveCoIndex)
            {
                dataGrid.Columns.RemoveAt(iRemoveCoIndex);
            }
            return 0;
        }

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
                        // The binding path is the DataTable column name, so a header must match
                        // its column exactly. WPF parses characters such as '.' or '[' in a path,
                        // so a column name containing them does not bind as a plain column.
                        dataGridTextColumn.Binding = new System.Windows.Data.Binding(strBindCo);
                        dataGrid.Columns.Insert(iCoIndex, dataGridTextColumn);
                        break;
                    }
                case AddColumnType.BrowseCellTemplate:
                    {
                        // Unlike CreateDataGridColumn, this uses the browse button as the display
                        // template, so it shows without entering edit mode.
                        System.Windows.DataTemplate resource = this.FindResource("browseTemplate") as DataTemplate;
                        DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
                        dataGridTemplateColumn.Header = strCoHeader;
                        dataGridTemplateColumn.Width = iWidth;
                        dataGridTemplateColumn.CellTemplate = resource;
                        dataGrid.Columns.Insert(iCoIndex, dataGridTemplateColumn);
                        break;
                    }
                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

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
                        System.Windows.DataTemplate resource = this.FindResource("browseTemplate") as DataTemplate;
                        System.Windows.DataTemplate resource2 = this.FindResource("txtblockTemplate") as DataTemplate;
                        DataGridTemplateColumn dataGridTemplateColumn = new DataGridTemplateColumn();
                        dataGridTemplateColumn.Header = strCoHeader;
                        dataGridTemplateColumn.Width = iWidth;
                        dataGridTemplateColumn.CellTemplate = resource2;
                        dataGridTemplateColumn.CellEditingTemplate = resource;
                        dataGrid.Columns.Add(dataGridTemplateColumn);
                        break;
                    }

                case AddColumnType.Button:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Rebuilds the columns and tables of all three grids from the library of compType, showing
        /// the children of the given component and configuration rows. Lower levels are skipped
        /// when a child is missing.
        /// </summary>
        private int LoadDataFromTable(LibraryItemType compType, int iCompTableCurRowIndex, int iConfigTableCurRowIndex)
        {
            PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(compType);
            if (pipingLibTableByType != null)
            {
                this.InitOneTableDataGridColumn(pipingLibTableByType);
                // These tables are assigned through the setters, which move the RowDeleted
                // handlers over to them. The grids see the new tables only through the
                // notifications raised at the end.
                this.compTable = pipingLibTableByType.PipingLibDataTable;
                PipingLibTableBase oneChildByRowIndex = pipingLibTableByType.GetOneChildByRowIndex(iCompTableCurRowIndex);
                if (oneChildByRowIndex != null)
                {
                    this.InitOneTableDataGridColumn(oneChildByRowIndex);
                    this.configTable = oneChildByRowIndex.PipingLibDataTable;
                    PipingLibTableBase oneChildByRowIndex2 = oneChildByRowIndex.GetOneChildByRowIndex(iConfigTableCurRowIndex);
                    if (oneChildByRowIndex2 != null)
                    {
                        this.InitOneTableDataGridColumn(oneChildByRowIndex2);
                        this.cpointTable = oneChildByRowIndex2.PipingLibDataTable;
                    }
                }
            }
            this.ShowDataGridTableData(true, true, true);
            return 0;
        }

        /// <summary>
        /// Points the configuration grid at the child table of component iCompGridRowIndex. With no
        /// such child, it empties the configuration table and, for the reducer library, the
        /// connection point table too.
        /// </summary>
        private bool ReLoadConfigDataGridFromDataTable(LibraryItemType compType, int iCompGridRowIndex)
        {
            PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(compType);
            if (pipingLibTableByType != null)
            {
                PipingLibTableBase oneChildByRowIndex = pipingLibTableByType.GetOneChildByRowIndex(iCompGridRowIndex);
                if (oneChildByRowIndex != null)
                {
                    this.InitOneTableDataGridColumn(oneChildByRowIndex);
                    this.configTable = oneChildByRowIndex.PipingLibDataTable;
                }
                else
                {
                    DataTable dataTable = new DataTable();
                    for (int i = 0; i < this.m_configTable.Columns.Count; i++)
                    {
                        string columnName = this.m_configTable.Columns[i].ColumnName;
                        dataTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                    }
                    // When the component has no child table (index -1, for example), an empty
                    // all-string table with the same column names stands in, so the grid keeps its
                    // columns but shows no rows. The field is written without a notification, so
                    // the caller must refresh.
                    this.m_configTable = dataTable;
                    if (compType == LibraryItemType.PipingComp)
                    {
                        DataTable dataTable2 = new DataTable();
                        for (int j = 0; j < this.m_cpointTable.Columns.Count; j++)
                        {
                            string columnName2 = this.m_cpointTable.Columns[j].ColumnName;
                            dataTable2.Columns.Add(new DataColumn(columnName2, typeof(string)));
                        }
                        this.m_cpointTable = dataTable2;
                    }
                }
            }
            // Always true, even when no library table is found, so callers always go on to reload
            // the connection points.
            return true;
        }

        /// <summary>
        /// Points the connection point grid at the table of the given component and configuration
        /// of the reducer library, or empties it when either index has no child.
        /// </summary>
        private int ReLoadCPointDataGridFromDataTable(int iCompGridRowIndex, int iConfigRowIndex)
        {
            PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            if (pipingLibTableByType != null)
            {
                PipingLibTableBase oneChildByRowIndex = pipingLibTableByType.GetOneChildByRowIndex(iCompGridRowIndex);
                if (oneChildByRowIndex != null)
                {
                    PipingLibTableBase oneChildByRowIndex2 = oneChildByRowIndex.GetOneChildByRowIndex(iConfigRowIndex);
                    if (oneChildByRowIndex2 != null)
                    {
                        this.InitOneTableDataGridColumn(oneChildByRowIndex2);
                        this.cpointTable = oneChildByRowIndex2.PipingLibDataTable;
                    }
                    else
                    {
                        DataTable dataTable = new DataTable();
                        for (int i = 0; i < this.m_cpointTable.Columns.Count; i++)
                        {
                            string columnName = this.m_cpointTable.Columns[i].ColumnName;
                            dataTable.Columns.Add(new DataColumn(columnName, typeof(string)));
                        }
                        this.m_cpointTable = dataTable;
                    }
                }
                else
                {
                    DataTable dataTable2 = new DataTable();
                    for (int j = 0; j < this.m_cpointTable.Columns.Count; j++)
                    {
                        string columnName2 = this.m_cpointTable.Columns[j].ColumnName;
                        dataTable2.Columns.Add(new DataColumn(columnName2, typeof(string)));
                    }
                    this.m_cpointTable = dataTable2;
                }
            }
            return 0;
        }

        private int SelectedDataGridRow(int iCompIndex, int iConfigIndex, int iCPIndex)
        {
            // -1 leaves that grid's selection unchanged.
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

        private int ShowDataGridTableData(bool bShowComp, bool bShowConfig, bool bShowCPoint)
        {
            if (bShowComp)
            {
                // Tables replaced directly elsewhere reach the grids only through these
                // notifications, which make the ItemsSource bindings read the properties again.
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

        private bool IsCPointDataGridShow()
        {
            return this.cpointGrid.Visibility != Visibility.Hidden;
        }
        private LibraryItemType GetCurrentCompType()
        {
            // The visibility of the connection point grid is the only record of which library is
            // active. Hidden means the pipe library. Collapsed would still read as the reducer
            // library.
            if (this.IsCPointDataGridShow())
            {
                return LibraryItemType.PipingComp;
            }
            return LibraryItemType.PipingPipeComp;
        }

        private LibraryItemType GetCurrentConfigType()
        {
            if (this.GetCurrentCompType() == LibraryItemType.PipingComp)
            {
                return LibraryItemType.PipingConfig;
            }
            return LibraryItemType.PipingPipeConfig;
        }

        private void EnableButton()
        {
            // Modes 0 and 1 fix the library path. Only mode 2 lets the user edit the path or open
            // another file.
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
        /// Removes the column under header from the model tables behind its grid and from the grid
        /// itself. Returns true once a grid is found, even when no column matched.
        /// </summary>
        private bool DeleteDataGridColumnHeader(DataGridColumnHeader header, DependencyObject dep)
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
            string text = header.Column.Header.ToString();
            PipingLibTableBase pipingLibTableBase = null;
            switch (dataGrid.Name)
            {
                case "compGrid":
                    {
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        // The column position comes from the model and is used directly as the
                        // grid column index. This relies on InitOneTableDataGridColumn having
                        // created the grid columns in model order.
                        int columnIndexByColumnName = pipingLibTableBase.GetColumnIndexByColumnName(text);
                        if (columnIndexByColumnName == -1)
                        {
                            break;
                        }
                        pipingLibTableBase.RemoveOneColumnName(text);
                        pipingLibTableBase.RemoveColumnFromTable(text);
                        this.RemoveColumnFromDataGrid(dataGrid, columnIndexByColumnName);
                        break;
                    }
                case "configGrid":
                    {
                        PipingLibTableBase pipingLibTableByType2 = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        pipingLibTableBase = pipingLibTableByType2.GetOneChildByRowIndex(0);
                        int columnIndexByColumnName2 = pipingLibTableBase.GetColumnIndexByColumnName(text);
                        if (columnIndexByColumnName2 == -1)
                        {
                            break;
                        }
                        pipingLibTableBase.RemoveOneColumnName(text);
                        pipingLibTableBase.RemoveColumnFromTable(text);
                        // Every component has its own configuration table with the same column
                        // set. The column is removed from child 0 above and from children 1 onward
                        // here.
                        for (int i = 1; i < pipingLibTableByType2.GetChildCount(); i++)
                        {
                            pipingLibTableBase = pipingLibTableByType2.GetOneChildByRowIndex(i);
                            pipingLibTableBase.RemoveOneColumnName(text);
                            pipingLibTableBase.RemoveColumnFromTable(text);
                        }
                        this.RemoveColumnFromDataGrid(dataGrid, columnIndexByColumnName2);
                        break;
                    }
                case "cpointGrid":
                    {
                        PipingLibTableBase pipingLibTableByType3 = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        PipingLibTableBase oneChildByRowIndex = pipingLibTableByType3.GetOneChildByRowIndex(0);
                        if (oneChildByRowIndex != null)
                        {
                            pipingLibTableBase = oneChildByRowIndex.GetOneChildByRowIndex(0);
                            int columnIndexByColumnName3 = pipingLibTableBase.GetColumnIndexByColumnName(text);
                            // Only the first connection point table is checked for the column. The
                            // removal then runs over every connection point table of every
                            // configuration of every component.
                            if (columnIndexByColumnName3 == -1)
                            {
                                break;
                            }
                            for (int j = 0; j < pipingLibTableByType3.GetChildCount(); j++)
                            {
                                oneChildByRowIndex = pipingLibTableByType3.GetOneChildByRowIndex(j);
                                for (int k = 0; k < oneChildByRowIndex.GetChildCount(); k++)
                                {
                                    pipingLibTableBase = oneChildByRowIndex.GetOneChildByRowIndex(k);
                                    pipingLibTableBase.RemoveOneColumnName(text);
                                    pipingLibTableBase.RemoveColumnFromTable(text);
                                }
                            }
                            this.RemoveColumnFromDataGrid(dataGrid, columnIndexByColumnName3);
                        }
                        break;
                    }
            }
            return true;
        }

        /// <summary>
        /// Inserts a new text column left or right of header into every model table behind that
        /// grid and into the grid. Each existing row gets the default new value.
        /// </summary>
        private bool InsertDataGridColumnHeader(DataGridColumnHeader header, DependencyObject dep, bool bLeft)
        {
            if (header == null || dep == null)
            {
                return false;
            }
            // The grid's Name picks which library tables change, so the x:Name values in the XAML
            // must match the case labels below.
            while (dep != null && !(dep is System.Windows.Controls.DataGrid))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            System.Windows.Controls.DataGrid dataGrid = dep as System.Windows.Controls.DataGrid;
            if (dataGrid == null)
            {
                return false;
            }
            string text = header.Column.Header.ToString();
            PipingLibTableBase pipingLibTableBase = null;
            switch (dataGrid.Name)
            {
                case "compGrid":
                    {
                        pipingLibTableBase = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        // DisplayIndex follows columns the user has dragged, yet it is used both
                        // as the model column position and as the Columns collection position. The
                        // two agree only while the columns stay in their created order. Inserting
                        // right of display index 3 inserts at 4.
                        int gridColumnDisplayIndex = this.GetGridColumnDisplayIndex(text, ref dataGrid);
                        if (gridColumnDisplayIndex == -1)
                        {
                            break;
                        }
                        if (!bLeft)
                        {
                            gridColumnDisplayIndex++;
                        }
                        // This static counter is shared by every instance and never reset, so each
                        // inserted column gets a fresh name: the resource prefix plus 1, 2, 3 and
                        // so on. Columns are later found by header name, so the names must stay
                        // distinct.
                        PipingLibTableStep.m_iColumnAddNum++;
                        string text2 = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                        pipingLibTableBase.AddOneColumnName(text2, gridColumnDisplayIndex);
                        pipingLibTableBase.InitNewColumnRowValue(text2, gridColumnDisplayIndex, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, gridColumnDisplayIndex, text2, text2, 150, false);
                        break;
                    }
                case "configGrid":
                    {
                        PipingLibTableBase pipingLibTableByType = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        pipingLibTableBase = pipingLibTableByType.GetOneChildByRowIndex(0);
                        int gridColumnDisplayIndex2 = this.GetGridColumnDisplayIndex(text, ref dataGrid);
                        if (gridColumnDisplayIndex2 == -1)
                        {
                            break;
                        }
                        if (!bLeft)
                        {
                            gridColumnDisplayIndex2++;
                        }
                        PipingLibTableStep.m_iColumnAddNum++;
                        string text3 = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                        pipingLibTableBase.AddOneColumnName(text3, gridColumnDisplayIndex2);
                        pipingLibTableBase.InitNewColumnRowValue(text3, gridColumnDisplayIndex2, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        // All components' configuration tables share one column set, so each gets
                        // the new column at the same position.
                        for (int i = 1; i < pipingLibTableByType.GetChildCount(); i++)
                        {
                            pipingLibTableBase = pipingLibTableByType.GetOneChildByRowIndex(i);
                            pipingLibTableBase.AddOneColumnName(text3, gridColumnDisplayIndex2);
                            pipingLibTableBase.InitNewColumnRowValue(text3, gridColumnDisplayIndex2, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                        }
                        this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, gridColumnDisplayIndex2, text3, text3, 150, false);
                        this.SelectedDataGridRow(0, -1, -1);
                        break;
                    }
                case "cpointGrid":
                    {
                        PipingLibTableBase pipingLibTableByType2 = PipingLibWizardData.GetPipingLibTableByType(this.GetCurrentCompType());
                        PipingLibTableBase oneChildByRowIndex = pipingLibTableByType2.GetOneChildByRowIndex(0);
                        if (oneChildByRowIndex != null)
                        {
                            pipingLibTableBase = oneChildByRowIndex.GetOneChildByRowIndex(0);
                            int gridColumnDisplayIndex3 = this.GetGridColumnDisplayIndex(text, ref dataGrid);
                            if (gridColumnDisplayIndex3 == -1)
                            {
                                break;
                            }
                            if (!bLeft)
                            {
                                gridColumnDisplayIndex3++;
                            }
                            PipingLibTableStep.m_iColumnAddNum++;
                            string text4 = RTCSResource.LoadResource("CMM_AddColumn_NewName") + PipingLibTableStep.m_iColumnAddNum.ToString();
                            // The new column is added at the same position to every connection
                            // point table of every configuration of every component.
                            for (int j = 0; j < pipingLibTableByType2.GetChildCount(); j++)
                            {
                                oneChildByRowIndex = pipingLibTableByType2.GetOneChildByRowIndex(j);
                                for (int k = 0; k < oneChildByRowIndex.GetChildCount(); k++)
                                {
                                    pipingLibTableBase = oneChildByRowIndex.GetOneChildByRowIndex(k);
                                    pipingLibTableBase.AddOneColumnName(text4, gridColumnDisplayIndex3);
                                    pipingLibTableBase.InitNewColumnRowValue(text4, gridColumnDisplayIndex3, RTCSResource.LoadResource("CMM_AddRow_NewValue"));
                                }
                            }
                            this.InsertDataGridColumn(dataGrid, AddColumnType.TextBox, gridColumnDisplayIndex3, text4, text4, 150, false);
                            this.SelectedDataGridRow(0, 0, -1);
                        }
                        break;
                    }
            }
            return true;
        }

        private int GetGridColumnDisplayIndex(string colName, ref System.Windows.Controls.DataGrid currentDgCtrl)
        {
            foreach (DataGridColumn dataGridColumn in currentDgCtrl.Columns)
            {
                // Headers match ignoring case under the current culture, and the first match wins.
                if (dataGridColumn.Header.ToString().Equals(colName, StringComparison.CurrentCultureIgnoreCase))
                {
                    return dataGridColumn.DisplayIndex;
                }
            }
            return -1;
        }

        public bool SaveXmlData(string xmlPath)
        {
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            // No path is passed to the constructor. The target file comes only from the SaveToXml
            // argument.
            PipingLibXmlUtility pipingLibXmlUtility = new PipingLibXmlUtility();
            bool result = pipingLibXmlUtility.SaveToXml(xmlPath);
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
            if (result)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveSuccessMsg"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return result;
            }
            System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveXmlFail"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            return result;
        }

        public bool SaveExcelData(string excelPath)
        {
            bool flag = false;
            MelmeTia.Utility.SWApiUtility.SetWaitCursor();
            ExcelPipingLibInterface excelPipingLibInterface = new ExcelPipingLibInterface(excelPath);
            // Only the library shown in the grids is written: the reducer library while connection
            // points are visible, otherwise the pipe library.
            if (this.GetCurrentCompType() == LibraryItemType.PipingComp)
            {
                flag = excelPipingLibInterface.SaveReducerLibraryDataToExcel(excelPath);
            }
            else
            {
                flag = excelPipingLibInterface.SavePipeLibraryDataToExcel(excelPath);
            }
            MelmeTia.Utility.SWApiUtility.SetNormalCursor();
            if (flag)
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveSuccessMsg"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                System.Windows.MessageBox.Show(RTCSResource.LoadResource("CMM_SaveExcelFail"), RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            return flag;
        }

        public bool SaveAsDataToFile()
        {
            bool flag = false;
            string iniDir = "";
            string defaultFileName = "";
            string filter = RTCSResource.LoadResource("CLBW_SaveAs_Filter");
            string title = RTCSResource.LoadResource("CMM_String_SaveAs");
            string text;
            int num = 1;
            if (FileApiUtility.SaveFileDialog(iniDir, defaultFileName, filter, title, out text, out num) == 0)
            {
                if (num == 1 || num == 2)
                {
                    flag = this.SaveExcelData(text);
                }
                else
                {
                    flag = this.SaveXmlData(text);
                }
                // The path and the text box are updated only when the save succeeded.
                if (flag)
                {
                    this.FilePath.Text = text;
                    this.m_tablStepModel.WizardData.PipingLibFilePath = text;
                }
            }
            return flag;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // A local copy, so a handler removed between the null check and the call cannot cause
            // a call on null.
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
