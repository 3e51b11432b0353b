/*
 * Keeps three editable two-column mapping tables, each pairing a localized library column label
 * with a spreadsheet column name, and shows them in three DataGrids that bind back to this
 * control. Two radio buttons switch between a piping layout (covering and material grids) and an
 * electrical layout (one grid), record the choice in the shared CoveringsWizardData, and reload
 * that table's last workbook through the step model taken from DataContext. A dropped .xls or
 * .xlsx file goes to the same model for analysis. Row-header context menus insert or delete
 * mapping rows, and the public getters turn the current rows into lists and lookups. The
 * constructor sets the wait cursor and Loaded restores it after the radio buttons have been set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using MelmeTia.CoveringsLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.CoveringsLibWizard.Steps
{
    /// <summary>
    /// Step02CoveringSetting.xaml 的交互逻辑
    /// </summary>
    public partial class Step02CoveringSetting : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Counter appended to the label of each inserted row. Being static, it is shared by every
        /// instance of this control and keeps rising for the life of the process, so a second
        /// wizard run goes on from where the first stopped.
        /// </summary>
        private static int s_addedrowindex = 1;
        /// <summary>
        /// Each of the three tables has the columns LibColumnName and ExcelColumnName; every getter
        /// below reads rows by those two names.
        /// </summary>
        private DataTable m_CoveringGridTable;
        private DataTable m_MaterialGridTable;
        private DataTable m_ElecCoveringGridTable;
        /// <summary>
        /// Step model taken from DataContext in UserControl_Loaded; it stays null until then, so
        /// the handlers that call it check for null first.
        /// </summary>
        private Step02CoveringSettingModel m_stepSettingModel;

        public Step02CoveringSetting()
        {
            InitializeComponent();

            InitUIStrings();

            // 用来显示列模板的数据
            InitializeTable();

            // The wait cursor set here is only restored at the end of UserControl_Loaded, so it
            // covers the time between construction and first load.
            SWApiUtility.SetWaitCursor();
        }

        /// <summary>
        /// Getter-only; after a row is inserted or deleted, OnPropertyChanged("CoveringGridTable")
        /// tells bindings to read it again.
        /// </summary>
        public DataTable CoveringGridTable { get => m_CoveringGridTable; }

        public DataTable MaterialGridTable { get => m_MaterialGridTable; }

        public DataTable ElecCoveringGridTable { get => m_ElecCoveringGridTable; }

        /// <summary>
        /// Linear search for the first row whose library label equals the localized cover ID label;
        /// returns that row's spreadsheet column, or an empty string if no such row remains in the
        /// table.
        /// </summary>
        public string GetCoveringIDColumn()
        {
            string strResult = "";
            for (int i = 0; i < m_CoveringGridTable.Rows.Count; i++)
            {
                // Compares with the live resource string, so a match depends on the row still
                // holding the exact text it was given in InitializeCoveringTable.
                if (m_CoveringGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    strResult = m_CoveringGridTable.Rows[i]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return strResult;
        }

        /// <summary>
        /// Same lookup as GetCoveringIDColumn, run over the material table.
        /// </summary>
        public string GetCoveringIDColumnInMaterialTable()
        {
            string strResult = "";
            for (int i = 0; i < m_MaterialGridTable.Rows.Count; i++)
            {
                if (m_MaterialGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    strResult = m_MaterialGridTable.Rows[i]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return strResult;
        }

        /// <summary>
        /// Returns the library label itself rather than the spreadsheet column: the cover ID
        /// resource text when a row with it exists in the material table, otherwise an empty
        /// string.
        /// </summary>
        public string GetCoverIDDataGridColumnInMaterialTable()
        {
            string strResult = "";
            for (int i = 0; i < m_MaterialGridTable.Rows.Count; i++)
            {
                string colName = m_MaterialGridTable.Rows[i]["LibColumnName"].ToString();
                if (colName.Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    strResult = colName;
                    break;
                }
            }
            return strResult;
        }

        /// <summary>
        /// Walks the rows in table order, so this list lines up index for index with
        /// GetCoveringDataGridColumnNames. A row added through the insert menu only sets column 0,
        /// so its ExcelColumnName is DBNull and shows up here as an empty string.
        /// </summary>
        public List<string> GetCoveringExcelColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_CoveringGridTable.Rows.Count; i++)
            {
                string colName = m_CoveringGridTable.Rows[i]["ExcelColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        /// <summary>
        /// Library labels of the covering table in row order, index-aligned with
        /// GetCoveringExcelColumnNames; inserted rows add entries of the form new-value label plus
        /// counter.
        /// </summary>
        public List<string> GetCoveringDataGridColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_CoveringGridTable.Rows.Count; i++)
            {
                string colName = m_CoveringGridTable.Rows[i]["LibColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        /// <summary>
        /// Material counterpart of GetCoveringExcelColumnNames, aligned by index with
        /// GetMaterialDataGridColumnNames.
        /// </summary>
        public List<string> GetMaterialExcelColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_MaterialGridTable.Rows.Count; i++)
            {
                string colName = m_MaterialGridTable.Rows[i]["ExcelColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        public List<string> GetMaterialDataGridColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_MaterialGridTable.Rows.Count; i++)
            {
                string colName = m_MaterialGridTable.Rows[i]["LibColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        /// <summary>
        /// Electrical counterpart of GetCoveringExcelColumnNames, aligned by index with
        /// GetElecCoveringDataGridColumnNames.
        /// </summary>
        public List<string> GetElecCoveringExcelColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_ElecCoveringGridTable.Rows.Count; i++)
            {
                string colName = m_ElecCoveringGridTable.Rows[i]["ExcelColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        public List<string> GetElecCoveringDataGridColumnNames()
        {
            List<string> list = new List<string>();
            for (int i = 0; i < m_ElecCoveringGridTable.Rows.Count; i++)
            {
                string colName = m_ElecCoveringGridTable.Rows[i]["LibColumnName"].ToString();
                list.Add(colName);
            }
            return list;
        }

        /// <summary>
        /// Same lookup as GetCoveringIDColumn, run over the electrical table.
        /// </summary>
        public string GetElecCoveringIDColumn()
        {
            string strResult = "";
            for (int i = 0; i < m_ElecCoveringGridTable.Rows.Count; i++)
            {
                if (m_ElecCoveringGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    strResult = m_ElecCoveringGridTable.Rows[i]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return strResult;
        }

        /// <summary>
        /// Empties only the text box; the last-used paths in CoveringsWizardData are left as they
        /// are, so switching radio buttons can bring a path back.
        /// </summary>
        public void ClearFilePathContents()
        {
            filePath.Clear();
        }
        
        /// <summary>
        /// Fills the labels and column headers from localized resources; the covering and
        /// electrical grids share one label-column header, and all three grids share one
        /// spreadsheet-column header.
        /// </summary>
        private void InitUIStrings()
        {
            lb_CoveringList.Content = RTCSResource.LoadResource("CVLW_Setting_CoverColumnList");
            lb_MaterialList.Content = RTCSResource.LoadResource("CVLW_Setting_MaterColumnList");
            //cavering list
            CoverLibColumnNameTmp.Header = RTCSResource.LoadResource("CVLW_Setting_CoverColumn");
            ElecCoverLibColumnNameTmp.Header = RTCSResource.LoadResource("CVLW_Setting_CoverColumn");
            //material list
            MaterialLibColumnNameTmp.Header = RTCSResource.LoadResource("CVLW_Setting_MaterColumn");
            //excel column
            dgComboTemp.Header = RTCSResource.LoadResource("CVLW_Setting_ExcelColumn");
            dgElecComboTemp.Header = RTCSResource.LoadResource("CVLW_Setting_ExcelColumn");
            dgMaterialComboTemp.Header = RTCSResource.LoadResource("CVLW_Setting_ExcelColumn");
        }

        /// <summary>
        /// Builds the default piping covering mapping: ten rows, each a localized library label
        /// paired with the default spreadsheet column name held in CoveringsWizardData. Row order
        /// here is the order shown in the grid.
        /// </summary>
        private void InitializeCoveringTable()
        {
            m_CoveringGridTable = new DataTable();
            m_CoveringGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_CoveringGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            // The row is added to the table before its cells are set; the DataTable accepts values
            // written to a row it already holds.
            DataRow row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverID");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringID;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverName");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringName;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverType");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringType;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Width");
            row["ExcelColumnName"] = CoveringsWizardData.m_Width;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Thickness");
            row["ExcelColumnName"] = CoveringsWizardData.m_Thickness;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Packing");
            row["ExcelColumnName"] = CoveringsWizardData.m_Packing;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_PartNumber");
            row["ExcelColumnName"] = CoveringsWizardData.m_PartNumber;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Application");
            row["ExcelColumnName"] = CoveringsWizardData.m_Application;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_VoltageBreakdown");
            row["ExcelColumnName"] = CoveringsWizardData.m_VoltageBDItems;

            row = m_CoveringGridTable.NewRow();
            m_CoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Shape");
            row["ExcelColumnName"] = CoveringsWizardData.m_Shape;
        }

        /// <summary>
        /// Builds the default material mapping of fourteen rows; the first row repeats the cover ID
        /// pairing, which links material rows to covering rows and is what
        /// GetCoveringIDColumnInMaterialTable finds.
        /// </summary>
        private void InitializeMaterialTable()
        {
            m_MaterialGridTable = new DataTable();
            m_MaterialGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_MaterialGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverID");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringID;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_MaterLib");
            row["ExcelColumnName"] = CoveringsWizardData.m_swMaterialLib;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_swMater");
            row["ExcelColumnName"] = CoveringsWizardData.m_swMaterial;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_swMaterId");
            row["ExcelColumnName"] = CoveringsWizardData.m_swMaterialID;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Material");
            row["ExcelColumnName"] = CoveringsWizardData.m_Material;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Color");
            row["ExcelColumnName"] = CoveringsWizardData.m_Color;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Construction");
            row["ExcelColumnName"] = CoveringsWizardData.m_Construction;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_ServiceTemp");
            row["ExcelColumnName"] = CoveringsWizardData.m_serviceTemp;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_MeltPoint");
            row["ExcelColumnName"] = CoveringsWizardData.m_meltingPoint;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Reinforcement");
            row["ExcelColumnName"] = CoveringsWizardData.m_ReinforcementIst;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Insert");
            row["ExcelColumnName"] = CoveringsWizardData.m_Insert;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Composition");
            row["ExcelColumnName"] = CoveringsWizardData.m_Composition;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_LossOnIgnition");
            row["ExcelColumnName"] = CoveringsWizardData.m_LossOnIgnition;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Elongation");
            row["ExcelColumnName"] = CoveringsWizardData.m_Elongation;

            row = m_MaterialGridTable.NewRow();
            m_MaterialGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_PeelAdhesion");
            row["ExcelColumnName"] = CoveringsWizardData.m_PeelAdhesion;
        }

        /// <summary>
        /// Builds the default electrical covering mapping of twelve rows; it starts with the same
        /// cover ID, name and type rows as the piping table and then adds electrical fields such as
        /// outer diameter, density and cost.
        /// </summary>
        private void InitializeElecCoveringTable()
        {
            m_ElecCoveringGridTable = new DataTable();
            m_ElecCoveringGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_ElecCoveringGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverID");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringID;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverName");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringName;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_CoverType");
            row["ExcelColumnName"] = CoveringsWizardData.m_CoveringType;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Application");
            row["ExcelColumnName"] = CoveringsWizardData.m_Application;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Thickness");
            row["ExcelColumnName"] = CoveringsWizardData.m_Thickness;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
            row["ExcelColumnName"] = CoveringsWizardData.m_OuterDiameter;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Color");
            row["ExcelColumnName"] = CoveringsWizardData.m_Color;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            // This label comes from a CLIB_ resource key, unlike the CVLW_ keys used for the other
            // rows.
            row["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_SWColor");
            row["ExcelColumnName"] = CoveringsWizardData.m_SWColor;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_PartNumber");
            row["ExcelColumnName"] = CoveringsWizardData.m_PartNumber;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Description");
            row["ExcelColumnName"] = CoveringsWizardData.m_Description;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Density");
            row["ExcelColumnName"] = CoveringsWizardData.m_Density;

            row = m_ElecCoveringGridTable.NewRow();
            m_ElecCoveringGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("CVLW_Column_Cost");
            row["ExcelColumnName"] = CoveringsWizardData.m_Cost;
        }

        /// <summary>
        /// All three tables must exist before the grids get this control as DataContext, because
        /// bindings to the table properties resolve as soon as the context is set.
        /// </summary>
        private void InitializeTable()
        {
            InitializeCoveringTable();
            InitializeMaterialTable();
            InitializeElecCoveringTable();

            // Gives the grids this control as DataContext, not the step model, so their bindings
            // read CoveringGridTable, MaterialGridTable and ElecCoveringGridTable and refresh on
            // this class's PropertyChanged.
            CoveringGrid.DataContext = this;
            MaterialGrid.DataContext = this;
            ElecCoveringGrid.DataContext = this;
        }

        /// <summary>
        /// Works out which grid a context-menu item belongs to. A WPF ContextMenu lives in its own
        /// popup tree, so the walk first climbs from the clicked item to the menu, then jumps to
        /// the menu's PlacementTarget and climbs from there to the DataGrid. It returns null when
        /// no menu is found or the menu was not opened on a row header.
        /// </summary>
        private DataGrid GetDataGridByDependencyFromMenuItem(DependencyObject dep)
        {
            DataGrid grid = null;
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                ContextMenu menu = (ContextMenu)dep;
                // Only row-header menus are handled; a menu opened on a cell or elsewhere yields
                // null, and both click handlers then do nothing.
                if (menu.PlacementTarget is DataGridRowHeader)
                {
                    dep = menu.PlacementTarget as DataGridRowHeader;
                    while (dep != null && !(dep is DataGrid))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }
                    grid = (DataGrid)dep;
                }
            }
            return grid;
        }

        /// <summary>
        /// Same climb to the ContextMenu as above, then from its PlacementTarget up to the
        /// enclosing DataGridRow, whose item index comes from the grid's container generator.
        /// Returns -1 if either climb fails.
        /// </summary>
        private int GetRowIndexFromMenuItem(DependencyObject dep, DataGrid grid)
        {
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep == null) return -1;
            dep = ((ContextMenu)dep).PlacementTarget;
            while (dep != null && !(dep is DataGridRow))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            // IndexFromContainer gives the position in the grid's Items, which includes the
            // new-item placeholder row when the grid shows one.
            return dep == null ? -1 : grid.ItemContainerGenerator.IndexFromContainer(dep);
        }

        /// <summary>
        /// 用户控件加载时的事件响应
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // A direct cast: a DataContext of another type throws here, and a null DataContext
            // leaves the model null. Giving the model a reference to this control lets it reach
            // the control after analysis.
            m_stepSettingModel = (Step02CoveringSettingModel)DataContext;
            if (m_stepSettingModel != null)
            {
                m_stepSettingModel.stepSettingUI = this;
            }
            // Setting IsChecked to true raises that button's Checked handler, which sets the grid
            // layout and reloads the last file for that table type. The match ignores case, and
            // text that matches neither resource checks no button at all.
            if (CoveringsWizardData.SelTableTxt != null && !CoveringsWizardData.SelTableTxt.Equals(""))
            {
                if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
                {
                    pipingRadioButton.IsChecked = true;
                    electricalRadioButton.IsChecked = false;
                }
                else if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                {
                    electricalRadioButton.IsChecked = true;
                    pipingRadioButton.IsChecked = false;
                }
            }
            else
            {
                // With no table chosen yet, piping is the default.
                pipingRadioButton.IsChecked = true;
                electricalRadioButton.IsChecked = false;
            }

            // 恢复鼠标形状
            SWApiUtility.SetNormalCursor();
        }

        /// <summary>
        /// Deletes the mapping row whose header opened the menu. The grid's Name picks which table
        /// and which property name to raise, so renaming a grid in the XAML without changing these
        /// case labels turns the handler into a no-op.
        /// </summary>
        private void menudel_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            DataGrid grid = GetDataGridByDependencyFromMenuItem(dep);
            if (grid == null) return;
            // This is the row whose header opened the menu. The
            // placeholder row's index equals Rows.Count, so the bound check below skips it when
            // deleting.
            int index = GetRowIndexFromMenuItem(dep, grid);
            if (index == -1)
                return;
            // Any other grid name leaves dataTable null, and the bound check below then skips the
            // delete.
            string txt = grid.Name;

            DataTable dataTable = null;
            string strProp = "";
            switch (txt)
            {
                case "CoveringGrid":
                    dataTable = this.m_CoveringGridTable;
                    strProp = "CoveringGridTable";
                    break;
                case "ElecCoveringGrid":
                    dataTable = this.m_ElecCoveringGridTable;
                    strProp = "ElecCoveringGridTable";
                    break;
                case "MaterialGrid":
                    dataTable = this.m_MaterialGridTable;
                    strProp = "MaterialGridTable";
                    break;
            }

            if ((dataTable != null) && (index < dataTable.Rows.Count))
            {
                dataTable.Rows.RemoveAt(index);
                // Raising the property name makes bound grids refresh after the row is removed.
                OnPropertyChanged(strProp);
            }
        }

        /// <summary>
        /// Inserts a new mapping row. Unlike delete, the position comes from the grid's
        /// SelectedIndex rather than from the header that was clicked, and nothing happens when no
        /// row is selected.
        /// </summary>
        private void menuinsert_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            DataGrid grid = GetDataGridByDependencyFromMenuItem(dep);
            if (grid == null) return;
            // Example: with 10 rows and the third row selected, index is 2 and the new row goes in
            // before it; with the placeholder row selected, index equals 10 and the row is
            // appended.
            int index = grid.SelectedIndex;
            if (index == -1) return;
            string txt = grid.Name;

            DataTable dataTable = null;
            string strProp = "";
            switch (txt)
            {
                case "CoveringGrid":
                    dataTable = this.m_CoveringGridTable;
                    strProp = "CoveringGridTable";
                    break;
                case "ElecCoveringGrid":
                    dataTable = this.m_ElecCoveringGridTable;
                    strProp = "ElecCoveringGridTable";
                    break;
                case "MaterialGrid":
                    dataTable = this.m_MaterialGridTable;
                    strProp = "MaterialGridTable";
                    break;
            }

            if (dataTable != null)
            {
                if (index < dataTable.Rows.Count)
                {
                    DataRow row = dataTable.NewRow();
                    // Only column 0, the library label, is set; the spreadsheet column stays
                    // DBNull until the user edits it. The counter makes each label distinct, e.g.
                    // the first insert gets the new-value text followed by 1 and the next one gets
                    // 2.
                    row[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex;
                    s_addedrowindex++;
                    dataTable.Rows.InsertAt(row, index);
                    OnPropertyChanged(strProp);
                }
                else if (index == dataTable.Rows.Count)
                {
                    // Selecting the placeholder row gives an index equal to Rows.Count, which
                    // InsertAt cannot take, so the row is appended instead.
                    DataRow row = dataTable.NewRow();
                    row[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex;
                    s_addedrowindex++;
                    dataTable.Rows.Add(row);
                    OnPropertyChanged(strProp);
                }
            }
        }

        /// <summary>
        /// Picks the row-header menu before it opens: first it finds the row and header under the
        /// pointer, then gives the header the general menu, and swaps in the other menu for the
        /// placeholder row and for rows holding any predefined library label.
        /// </summary>
        private void CoveringGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                DependencyObject dep = (DependencyObject)e.OriginalSource;
                while (dep != null && !(dep is DataGridRow))
                {
                    dep = VisualTreeHelper.GetParent(dep);
                }
                // A direct cast of null is allowed, so when no row is above the clicked element
                // the method simply falls through with no menu set.
                DataGridRow row = (DataGridRow)dep;

                if (row != null)
                {
                    dep = (DependencyObject)e.OriginalSource;
                    while (dep != null && !(dep is DataGridRowHeader))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }
                    DataGridRowHeader header = (DataGridRowHeader)dep;

                    if (header != null)
                    {
                        header.ContextMenu = FindResource("rowcontextmenu") as ContextMenu;

                        // WPF's new-item placeholder is not a DataRowView, and its ToString gives
                        // this text; it is checked first so that the cast to DataRowView below
                        // only runs for real data rows.
                        if (row.Item.ToString().Equals("{NewItemPlaceholder}"))
                        {
                            header.ContextMenu = FindResource("rowContextOneMenu") as ContextMenu;
                            return;
                        }
                        else
                        {
                            // Column 0 is LibColumnName, the library label, in all three tables.
                            DataRow dataRow = ((DataRowView)row.Item).Row;
                            string text = dataRow.ItemArray[0].ToString();
                            // The labels are read from RTCSResource properties rather than through
                            // LoadResource, and the list covers the piping, material and
                            // electrical defaults plus a mass label. A row renamed by the user or
                            // added through the insert menu matches none of them and keeps the
                            // general menu.
                            if (text.Equals(RTCSResource.CVLW_Column_MaterLib) || text.Equals(RTCSResource.CVLW_Column_swMater) || text.Equals(RTCSResource.CVLW_Column_swMaterId) || text.Equals(RTCSResource.CVLW_Column_Material) || text.Equals(RTCSResource.CVLW_Column_Color) || text.Equals(RTCSResource.CVLW_Column_Construction) || text.Equals(RTCSResource.CVLW_Column_ServiceTemp) || text.Equals(RTCSResource.CVLW_Column_MeltPoint) || text.Equals(RTCSResource.CVLW_Column_Reinforcement) || text.Equals(RTCSResource.CVLW_Column_Insert) || text.Equals(RTCSResource.CVLW_Column_Composition) || text.Equals(RTCSResource.CVLW_Column_LossOnIgnition) || text.Equals(RTCSResource.CVLW_Column_Elongation) || text.Equals(RTCSResource.CVLW_Column_PeelAdhesion) || text.Equals(RTCSResource.CVLW_Column_CoverID) || text.Equals(RTCSResource.CVLW_Column_CoverName) || text.Equals(RTCSResource.CVLW_Column_CoverType) || text.Equals(RTCSResource.CVLW_Column_Width) || text.Equals(RTCSResource.CVLW_Column_Thickness) || text.Equals(RTCSResource.CVLW_Column_Packing) || text.Equals(RTCSResource.CVLW_Column_PartNumber) || text.Equals(RTCSResource.CVLW_Column_Application) || text.Equals(RTCSResource.CVLW_Column_VoltageBreakdown) || text.Equals(RTCSResource.CVLW_Column_Shape) || text.Equals(RTCSResource.CVLW_Column_Cost) || text.Equals(RTCSResource.CVLW_Column_OuterDiameter) || text.Equals(RTCSResource.CVLW_Column_Description) || text.Equals(RTCSResource.CVLW_Column_Mass) || text.Equals(RTCSResource.CVLW_Column_Density))
                            {
                                header.ContextMenu = FindResource("rowContextOneMenu") as ContextMenu;
                                return;
                            }
                        }
                    }
                }
            }
            catch
            {

            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Passes the property name as given; the delete and insert handlers use the names of the
        /// three table properties.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Handling the Preview event and marking it handled lets the text box accept a file being
        /// dragged over it instead of its built-in text drag handling deciding the drop effect.
        /// </summary>
        private void filePath_PreviewDragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }

        /// <summary>
        /// Takes only the first dropped file and accepts it if its extension is xls or xlsx in any
        /// letter case. Other files, and drops that are not file lists, are ignored without a
        /// message.
        /// </summary>
        private void filePath_PreviewDrop(object sender, DragEventArgs e)
        {
            object obj = e.Data.GetData(DataFormats.FileDrop);
            if (obj == null) return;
            if (!(sender is TextBox)) return;

            TextBox txtBox = sender as TextBox;

            string[] fns = (string[])obj;
            string p = string.Format("{0}", fns[0]);

            // Example: for a path ending in lib.XLSX, n points at the last dot and end becomes
            // XLSX, which lowercases to xlsx and is accepted. With no dot, n is -1 and
            // Substring(0) returns the whole path, which will not match.
            int n = p.LastIndexOf(".");
            string end = p.Substring((n + 1));
            if (end.ToLower().Equals("xls") || end.ToLower().Equals("xlsx"))
            {
                // The text box is updated even when no model is attached, but the path is only
                // recorded and analysed when a model exists.
                txtBox.Text = p;
                if (m_stepSettingModel != null)
                {
                    SWApiUtility.SetWaitCursor();
                    // As the browse button does: the last used workbook of the selected table, which
                    // IsCanMoveToNext reads and a failed analysis clears.
                    if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
                        CoveringsWizardData.lastUsedPipingFilePath = p;
                    else if (string.Compare(CoveringsWizardData.SelTableTxt, RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                        CoveringsWizardData.lastUsedElectricalFilePath = p;
                    // The file is analysed before CableFilePath is updated, so the model's
                    // analysis runs while CableFilePath still holds the earlier path.
                    m_stepSettingModel.AnalyseXlsFile(p);
                    m_stepSettingModel.CableFilePath = p;
                    SWApiUtility.SetNormalCursor();
                }
            }
        }

        /// <summary>
        /// Piping layout: shows the covering and material grids at fixed heights and collapses the
        /// electrical grid. The button's content is stored as SelTableTxt, which the drop handler
        /// and UserControl_Loaded later compare with the table resources.
        /// </summary>
        private void pipingRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            CoveringGrid.Visibility = Visibility.Visible;
            CoveringGrid.Height = 130;
            lb_MaterialList.Visibility = Visibility.Visible;
            MaterialGrid.Visibility = Visibility.Visible;
            MaterialGrid.Height = 110;
            ElecCoveringGrid.Visibility = Visibility.Collapsed;
            ElecCoveringGrid.Height = 130;
            CoveringsWizardData.SelTableTxt = pipingRadioButton.Content.ToString();

            // Brings back the workbook last used for piping and analyses it again, so returning to
            // this layout refreshes the model; with no saved path the box is cleared and no
            // analysis runs.
            if (CoveringsWizardData.lastUsedPipingFilePath != null && !CoveringsWizardData.lastUsedPipingFilePath.Equals(""))
            {
                filePath.Text = CoveringsWizardData.lastUsedPipingFilePath;
                if (m_stepSettingModel != null)
                {
                    m_stepSettingModel.AnalyseXlsFile(filePath.Text);
                }
            }
            else
            {
                filePath.Clear();
            }
        }

        /// <summary>
        /// Electrical layout: the piping grids are collapsed and their height is set to 1, and the
        /// electrical grid is sized to its rows.
        /// </summary>
        private void electricalRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            CoveringGrid.Visibility = Visibility.Collapsed;
            CoveringGrid.Height = 1;
            lb_MaterialList.Visibility = Visibility.Collapsed;
            MaterialGrid.Visibility = Visibility.Collapsed;
            MaterialGrid.Height = 1;
            ElecCoveringGrid.Visibility = Visibility.Visible;
            // When the grid has no items its height is left unchanged.
            if (ElecCoveringGrid.Items.Count > 0)
            {
                if (ElecCoveringGrid.Items.Count <= 9)
                {
                    // 20 per item plus 30 for the header; e.g. 5 items give 130. At 9 items the
                    // formula reaches 210, which is also the fixed height above 9, so the height
                    // grows steadily and then stays at 210.
                    ElecCoveringGrid.Height = 20 * ElecCoveringGrid.Items.Count + 30;
                }
                else
                {
                    ElecCoveringGrid.Height = 210;
                }
            }
            // The stored text is the button's content, as in the piping handler, and is read back
            // by the drop handler and UserControl_Loaded.
            CoveringsWizardData.SelTableTxt = electricalRadioButton.Content.ToString();

            // Same restore as in the piping handler, but using the electrical table's last
            // workbook.
            if (CoveringsWizardData.lastUsedElectricalFilePath != null && !CoveringsWizardData.lastUsedElectricalFilePath.Equals(""))
            {
                filePath.Text = CoveringsWizardData.lastUsedElectricalFilePath;
                if (m_stepSettingModel != null)
                {
                    m_stepSettingModel.AnalyseXlsFile(filePath.Text);
                }
            }
            else
            {
                filePath.Clear();
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
