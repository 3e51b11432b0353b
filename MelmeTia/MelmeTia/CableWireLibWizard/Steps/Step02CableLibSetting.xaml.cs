/*
 * Provides a WPF wizard step for mapping library columns to Excel columns for four libraries:
 * cable, core, wire and ribbon cable. Each library has a two-column DataTable (LibColumnName,
 * ExcelColumnName) shown in a data grid whose DataContext is this control. The constructor fills
 * labels from resources, builds the tables with default Excel names from CableWizardData and binds
 * the grids, leaving a wait cursor that UserControl_Loaded resets once it has attached this
 * control to the step model. Row-header context menus insert or delete mapping rows, raising
 * PropertyChanged with the table's property name, and the public getters read the mappings back
 * for other code. Dropping an .xls or .xlsx file on a text box hands its path to the model for
 * analysis.
 */
using MelmeTia.CableWireLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace MelmeTia.CableWireLibWizard.Steps
{
    /// <summary>
    /// Interaction logic for Step02CableLibSetting.xaml
    /// </summary>
    public partial class Step02CableLibSetting : UserControl,INotifyPropertyChanged
    {
        /// <summary>
        /// Counter shared by every instance of this control and appended to the text of each row
        /// added by menuinsert_Click. It starts at 1 and only grows, so after two inserts anywhere
        /// the next row gets the resource text followed by "3".
        /// </summary>
        private static int s_addedrowindex = 1;
        /// <summary>
        /// Cable mapping table: column 0 (LibColumnName) holds localized library column text,
        /// column 1 (ExcelColumnName) the Excel header mapped to it. Exposed as CaleGridTable,
        /// which is also the name raised in PropertyChanged.
        /// </summary>
        private DataTable m_CaleGridTable;
        private DataTable m_CoreGridTable;
        private DataTable m_WireGridTable;
        private DataTable m_RibbonCableGridTable;
        /// <summary>
        /// Taken from this control's DataContext in UserControl_Loaded and null before that, so a
        /// file dropped before Loaded is not analysed.
        /// </summary>
        private Step02CableLibSettingModel m_stepSettingModel;

        /// <summary>
        /// InitializeComponent must run first, because InitializeUI and InitializeDataTable use
        /// named XAML elements. The wait cursor set here stays until UserControl_Loaded restores
        /// the normal cursor.
        /// </summary>
        public Step02CableLibSetting()
        {
            InitializeComponent();
            SWApiUtility.SetWaitCursor();
            InitializeUI();
            InitializeDataTable();

        }
        /// <summary>
        /// Read-only access to the table instances. Rows are edited in place by the menu handlers,
        /// which then raise PropertyChanged with these exact property names.
        /// </summary>
        public DataTable CaleGridTable
        {
           get { return m_CaleGridTable; }
        }
        public DataTable CoreGridTable
        {
            get { return m_CoreGridTable; }
        }
        public DataTable WireGridTable
        {
            get { return m_WireGridTable; }
        }
        public DataTable RibbonCableGridTable
        {
            get { return m_RibbonCableGridTable; }
        }

        #region Method
        /// <summary>
        /// Collects ExcelColumnName from every cable row in table order, user-inserted rows
        /// included. Those rows never get column 1 set, so the DBNull value turns into "" through
        /// ToString. The list is index-aligned with GetCableDataGridColumnNames as long as the
        /// table is not edited between the two calls.
        /// </summary>
        public List<string> GetCableRequiredExcelColumn()
        {
            List<string> requiredExcelColumn = new List<string>();
            for (int rowIndex = 0; rowIndex < m_CaleGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_CaleGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                requiredExcelColumn.Add(excelString);
            }
            return requiredExcelColumn;
        }
        /// <summary>
        /// Library-side counterpart of GetCableRequiredExcelColumn: entry i here and entry i there
        /// come from the same cable row.
        /// </summary>
        public List<string> GetCableDataGridColumnNames()
        {
            List<string> dataColumn = new List<string> ();
            for (int rowIndex = 0; rowIndex < m_CaleGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_CaleGridTable.Rows[rowIndex]["LibColumnName"].ToString();
                dataColumn.Add(excelString);
            }
            return dataColumn;
        }

        /// <summary>
        /// Same scan as the cable version but over the core table. An empty table returns an empty
        /// list.
        /// </summary>
        public List<string> GetCoreRequiredExcelColumn()
        {
            List<string> requiredExcelColumn = new List<string>();
            for (int rowIndex = 0; rowIndex < m_CoreGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_CoreGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                requiredExcelColumn.Add(excelString);
            }
            return requiredExcelColumn;
        }
        /// <summary>
        /// Library names of the core table, index-aligned with GetCoreRequiredExcelColumn.
        /// </summary>
        public List<string> GetCoreDataGridColumnNames()
        {
            List<string> dataColumn = new List<string> ();
            for (int rowIndex = 0; rowIndex < m_CoreGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_CoreGridTable.Rows[rowIndex]["LibColumnName"].ToString();
                dataColumn.Add(excelString);
            }
            return dataColumn;
        }

        /// <summary>
        /// Excel column names of every wire row in table order, with "" for rows that have no Excel
        /// name.
        /// </summary>
        public List<string> GetWireRequiredExcelColumn()
        {
            List<string> requiredExcelColumn = new List<string>();
            for (int rowIndex = 0; rowIndex < m_WireGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_WireGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                requiredExcelColumn.Add(excelString);
            }
            return requiredExcelColumn;
        }

        /// <summary>
        /// Library names of the wire table, index-aligned with GetWireRequiredExcelColumn.
        /// </summary>
        public List<string> GetWireDataGridColumnNames()
        {
             List<string> dataColumn = new List<string> ();
            for (int rowIndex = 0; rowIndex < m_WireGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_WireGridTable.Rows[rowIndex]["LibColumnName"].ToString();
                dataColumn.Add(excelString);
            }
            return dataColumn;
        }

        /// <summary>
        /// Library names of the ribbon-cable table, index-aligned with
        /// GetRibbonRequiredExcelColumn.
        /// </summary>
        public List<string> GetRibbonDataGridColumnNames()
        {
             List<string> dataColumn = new List<string> ();
            for (int rowIndex = 0; rowIndex < m_RibbonCableGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_RibbonCableGridTable.Rows[rowIndex]["LibColumnName"].ToString();
                dataColumn.Add(excelString);
            }
            return dataColumn;
        }

        /// <summary>
        /// Excel column names of every ribbon-cable row in table order.
        /// </summary>
        public List<string> GetRibbonRequiredExcelColumn()
        {
            List<string> requiredExcelColumn = new List<string>();
            for (int rowIndex = 0; rowIndex < m_RibbonCableGridTable.Rows.Count; rowIndex++)
            {
                string excelString = m_RibbonCableGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                requiredExcelColumn.Add(excelString);
            }
            return requiredExcelColumn;
        }

        /// <summary>
        /// Linear scan for the first cable row whose LibColumnName exactly equals the localized
        /// cable-name text (a case-sensitive string.Equals). It returns that row's Excel column, or
        /// "" when no row matches, for example after the user deleted it. The resource is loaded
        /// again on each iteration.
        /// </summary>
        public string GetCableNameInCableExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CaleGridTable.Rows.Count; rowIndex++)
            {
                if (m_CaleGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_CableName")))
                {
                    columnName = m_CaleGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Returns the Excel column mapped to the number-of-cores row of the cable table, or "" if
        /// that row is gone.
        /// </summary>
        public string GetNoOfCoreColumnInCableExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CaleGridTable.Rows.Count; rowIndex++)
            {
                if (m_CaleGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_NoOfCores")))
                {
                    columnName = m_CaleGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }
        /// <summary>
        /// Returns the Excel column mapped to the part-number row of the cable table, or "" when
        /// absent.
        /// </summary>
        public string GetPartNoInCableExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CaleGridTable.Rows.Count; rowIndex++)
            {
                if (m_CaleGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_PartNumber")))
                {
                    columnName = m_CaleGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Same first-match lookup, searching the core table for the SWColor row.
        /// </summary>
        public string GetSWColorInCoreExcelColumn()
        {
           string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CoreGridTable.Rows.Count; rowIndex++)
            {
                if (m_CoreGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    columnName = m_CoreGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Searches the core table for its cable-name row, whose Excel name defaults to the same
        /// CableWizardData value as the cable table's row.
        /// </summary>
        public string GetCableNameInCoreExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CoreGridTable.Rows.Count; rowIndex++)
            {
                if (m_CoreGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_CableName")))
                {
                    columnName = m_CoreGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }
        /// <summary>
        /// Searches the core table for the CLIB_Column_CompName row, which InitializeCoreDataTable
        /// seeds with CableWizardData.m_WireName.
        /// </summary>
        public string GetWireNameInCoreExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_CoreGridTable.Rows.Count; rowIndex++)
            {
                if (m_CoreGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                {
                    columnName = m_CoreGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Searches the wire table for its CLIB_Column_CompName row and returns "" if none matches.
        /// </summary>
        public string GetWireNameInWireExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_WireGridTable.Rows.Count; rowIndex++)
            {
                if (m_WireGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_CompName")))
                {
                    columnName = m_WireGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }

        /// <summary>
        /// Searches the wire table for the SWColor row.
        /// </summary>
        public string GetSWColorInWireExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_WireGridTable.Rows.Count; rowIndex++)
            {
                if (m_WireGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    columnName = m_WireGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }
        /// <summary>
        /// Searches the ribbon-cable table for the SWColor row.
        /// </summary>
        public string GetSWColorInRibbonExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_RibbonCableGridTable.Rows.Count; rowIndex++)
            {
                if (m_RibbonCableGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    columnName = m_RibbonCableGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }
        /// <summary>
        /// Searches the ribbon-cable table for the part-number row, returning "" when it has been
        /// deleted.
        /// </summary>
        public string GetPartNoInRibbonExcelColumn()
        {
            string columnName = "";
            for (int rowIndex = 0; rowIndex < m_RibbonCableGridTable.Rows.Count; rowIndex++)
            {
                if (m_RibbonCableGridTable.Rows[rowIndex]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("CLIB_Column_PartNumber")))
                {
                    columnName = m_RibbonCableGridTable.Rows[rowIndex]["ExcelColumnName"].ToString();
                    break;
                }
            }
            return columnName;
        }
        #endregion

        #region private function
        /// <summary>
        /// Sets every label and column header text from resources, then fills TableList. The list
        /// order (cable, wire, ribbon) must match the case indices in TableList_SelectionChanged.
        /// The core grid has no entry of its own and is shown together with the cable grid.
        /// </summary>
        private void InitializeUI()
        {
            lb_CableList.Content = RTCSResource.LoadResource("CWLW_Setting_CableColumnList");
            lb_CoreList.Content = RTCSResource.LoadResource("CWLW_Setting_CoreColumnList");
            lb_WireList.Content = RTCSResource.LoadResource("CWLW_Setting_WireColumnList");
            lb_RibbonCableList.Content = RTCSResource.LoadResource("CWLW_Setting_RibbonColumnList");

            dgGridCableNameTmp.Header = RTCSResource.LoadResource("CWLW_Setting_CableColumnName");
            dgGridCoreNameTmp.Header = RTCSResource.LoadResource("CWLW_Setting_CoreColumnName");
            dgGridWireNameTmp.Header = RTCSResource.LoadResource("CWLW_Setting_WireColumnName");
            dgGridRibbonNameTmp.Header = RTCSResource.LoadResource("CWLW_Setting_RibbonColumnName");

            dgCableComboTemp.Header = RTCSResource.LoadResource("CWLW_Setting_ExcelColumn");
            dgCoreComboTemp.Header = RTCSResource.LoadResource("CWLW_Setting_ExcelColumn");
            dgWireComboTemp.Header = RTCSResource.LoadResource("CWLW_Setting_ExcelColumn");
            dgRibbonCableComboTemp.Header = RTCSResource.LoadResource("CWLW_Setting_ExcelColumn");

            List<string> TableListItemList = new List<string>();
            TableListItemList.Add(RTCSResource.LoadResource("CWLW_Page3_CableLib"));
            TableListItemList.Add(RTCSResource.LoadResource("CWLW_Page3_WireLib"));
            TableListItemList.Add(RTCSResource.LoadResource("CWLW_Page3_RibbonCableLib"));
            // The wrapper keeps the three entries fixed. Selecting index 0 makes the cable view
            // the starting one.
            TableList.ItemsSource = new ReadOnlyCollection<string>(TableListItemList);
            TableList.SelectedIndex = 0;
        }
        /// <summary>
        /// Builds the nine default cable rows. Their LibColumnName values are the localized texts
        /// that the lookup getters and CableGrid_ContextMenuOpening compare against, and their
        /// Excel names come from static CableWizardData fields.
        /// </summary>
        private void InitializeCableDataTable()
        {
            m_CaleGridTable = new DataTable();
            m_CaleGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_CaleGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            // Each row is added to the table before its fields are set. The values are still
            // assigned to the same DataRow object, so the order has no effect on the result.
            DataRow rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_CableName");
            rowTmp["ExcelColumnName"] = CableWizardData.m_CableName;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_PartNumber");
            rowTmp["ExcelColumnName"] = CableWizardData.m_partNumber;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Description");
            rowTmp["ExcelColumnName"] = CableWizardData.m_description;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_OuterDia");
            rowTmp["ExcelColumnName"] = CableWizardData.m_outerDia;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Color");
            rowTmp["ExcelColumnName"] = CableWizardData.m_color;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_SWColor");
            rowTmp["ExcelColumnName"] = CableWizardData.m_SWColor;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_NoOfCores");
            rowTmp["ExcelColumnName"] = CableWizardData.m_NoOfCores;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
            rowTmp["ExcelColumnName"] = CableWizardData.m_MinBendRadius;

            rowTmp = m_CaleGridTable.NewRow();
            m_CaleGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Mass");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Mass;
        }

        /// <summary>
        /// Builds the nine default core rows. Unlike the cable table it has no part-number,
        /// description or core-count rows, and adds Gauge, Seal and the CompName row tied to the
        /// wire name.
        /// </summary>
        private void InitializeCoreDataTable()
        {
            m_CoreGridTable = new DataTable();
            m_CoreGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_CoreGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_CableName");
            rowTmp["ExcelColumnName"] = CableWizardData.m_CableName;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_CompName");
            rowTmp["ExcelColumnName"] = CableWizardData.m_WireName;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Gauge");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Size;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_OuterDia");
            rowTmp["ExcelColumnName"] = CableWizardData.m_outerDia;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Color");
            rowTmp["ExcelColumnName"] = CableWizardData.m_color;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_SWColor");
            rowTmp["ExcelColumnName"] = CableWizardData.m_SWColor;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
            rowTmp["ExcelColumnName"] = CableWizardData.m_MinBendRadius;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Seal");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Seal;

            rowTmp = m_CoreGridTable.NewRow();
            m_CoreGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Mass");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Mass;
        }
        /// <summary>
        /// Builds the ten default wire rows: the cable table's set without the cable-name and
        /// core-count rows, plus CompName, Gauge and Seal.
        /// </summary>
        private void InitializeWireDataTable()
        {
            m_WireGridTable = new DataTable();
            m_WireGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_WireGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_CompName");
            rowTmp["ExcelColumnName"] = CableWizardData.m_WireName;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_PartNumber");
            rowTmp["ExcelColumnName"] = CableWizardData.m_partNumber;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Description");
            rowTmp["ExcelColumnName"] = CableWizardData.m_description;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_OuterDia");
            rowTmp["ExcelColumnName"] = CableWizardData.m_outerDia;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Color");
            rowTmp["ExcelColumnName"] = CableWizardData.m_color;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_SWColor");
            rowTmp["ExcelColumnName"] = CableWizardData.m_SWColor;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
            rowTmp["ExcelColumnName"] = CableWizardData.m_MinBendRadius;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Gauge");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Size;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Seal");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Seal;

            rowTmp = m_WireGridTable.NewRow();
            m_WireGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Mass");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Mass;
        }
        /// <summary>
        /// Builds the nine default ribbon-cable rows, which use Thickness, Width and NoOfConductors
        /// instead of outer diameter and core count.
        /// </summary>
        private void InitializeRibbonDataTable()
        {
            m_RibbonCableGridTable = new DataTable();
            m_RibbonCableGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_RibbonCableGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_CableName");
            rowTmp["ExcelColumnName"] = CableWizardData.m_CableName;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_PartNumber");
            rowTmp["ExcelColumnName"] = CableWizardData.m_partNumber;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Description");
            rowTmp["ExcelColumnName"] = CableWizardData.m_description;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Thickness");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Thickness;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Width");
            rowTmp["ExcelColumnName"] = CableWizardData.m_Width;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_Color");
            rowTmp["ExcelColumnName"] = CableWizardData.m_color;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_SWColor");
            rowTmp["ExcelColumnName"] = CableWizardData.m_SWColor;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_NoOfConductors");
            rowTmp["ExcelColumnName"] = CableWizardData.m_NoOfConductors;

            rowTmp = m_RibbonCableGridTable.NewRow();
            m_RibbonCableGridTable.Rows.Add(rowTmp);
            rowTmp["LibColumnName"] = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
            rowTmp["ExcelColumnName"] = CableWizardData.m_MinBendRadius;
        }

        /// <summary>
        /// The tables are created before the grids get their DataContext, so bindings resolve
        /// against filled tables. Setting DataContext on each grid stops them inheriting the
        /// control's DataContext, which UserControl_Loaded expects to be the step model.
        /// </summary>
        private void InitializeDataTable()
        {
            InitializeCableDataTable();
            InitializeCoreDataTable();
            InitializeWireDataTable();
            InitializeRibbonDataTable();

            CableGrid.DataContext = this;
            CoreGrid.DataContext = this;
            WireGrid.DataContext = this;
          RibbonCableGrid.DataContext = this;
        }
        /// <summary>
        /// Walks up the visual tree from the clicked menu element to its ContextMenu, then from the
        /// menu's PlacementTarget up to the owning DataGrid. It returns null when no ContextMenu is
        /// found or the menu was not opened on a row header, so only row-header menus act.
        /// </summary>
        private DataGrid GetDataGridByDependencyFromMenuItem(DependencyObject dep)
        {
            DataGrid dataGrid = null;
            //Get ContextMenu
            while (dep != null && !(dep is ContextMenu))
            {
                dep = VisualTreeHelper.GetParent(dep);
            }
            if (dep != null)
            {
                //Get the context menu
                ContextMenu m = (ContextMenu)dep;

                if (m.PlacementTarget is System.Windows.Controls.Primitives.DataGridRowHeader)
                {
                    dep = (m.PlacementTarget as System.Windows.Controls.Primitives.DataGridRowHeader);
                    while (dep != null && !(dep is DataGrid))
                    {
                        dep = VisualTreeHelper.GetParent(dep);
                    }

                    // If the row header has no DataGrid ancestor, dep is null here and the cast
                    // yields null.
                    dataGrid = (DataGrid)dep;
                }

            }

            return dataGrid;
        }

        /// <summary>
        /// Finds the ContextMenu the same way, climbs from its PlacementTarget to the enclosing
        /// DataGridRow, and asks the grid's ItemContainerGenerator for that row's item index. It
        /// returns -1 when the menu or the row is not found.
        /// </summary>
        private int GetRowIndexFromMenuItem(DependencyObject dep, DataGrid dataGrid)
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
            return dep == null ? -1 : dataGrid.ItemContainerGenerator.IndexFromContainer(dep);
        }
        #endregion
        #region event
        /// <summary>
        /// Index 0 shows the cable and core grids together, 1 shows only the wire grid and 2 only
        /// the ribbon-cable grid. Any other index, such as -1 with nothing selected, falls back to
        /// the index 0 layout. Hidden keeps each grid's layout space, unlike Collapsed.
        /// </summary>
        private void TableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (TableList.SelectedIndex)
            {
                case 0:
                    {
                        lb_CableList.Visibility = Visibility.Visible;
                        CableGrid.Visibility = Visibility.Visible;

                        lb_CoreList.Visibility = Visibility.Visible;
                        CoreGrid.Visibility = Visibility.Visible;

                        lb_WireList.Visibility = Visibility.Hidden;
                        WireGrid.Visibility = Visibility.Hidden;

                        lb_RibbonCableList.Visibility = Visibility.Hidden;
                        RibbonCableGrid.Visibility = Visibility.Hidden;
                    }
                    break;
                case 1:
                    {
                        lb_CableList.Visibility = Visibility.Hidden;
                        CableGrid.Visibility = Visibility.Hidden;

                        lb_CoreList.Visibility = Visibility.Hidden;
                        CoreGrid.Visibility = Visibility.Hidden;

                        lb_WireList.Visibility = Visibility.Visible;
                        WireGrid.Visibility = Visibility.Visible;

                        lb_RibbonCableList.Visibility = Visibility.Hidden;
                        RibbonCableGrid.Visibility = Visibility.Hidden;
                    }
                    break;
                case 2:
                    {
                        lb_CableList.Visibility = Visibility.Hidden;
                        CableGrid.Visibility = Visibility.Hidden;

                        lb_CoreList.Visibility = Visibility.Hidden;
                        CoreGrid.Visibility = Visibility.Hidden;

                        lb_WireList.Visibility = Visibility.Hidden;
                        WireGrid.Visibility = Visibility.Hidden;

                        lb_RibbonCableList.Visibility = Visibility.Visible;
                        RibbonCableGrid.Visibility = Visibility.Visible;
                    }
                    break;
                default:
                    {
                        lb_CableList.Visibility = Visibility.Visible;
                        CableGrid.Visibility = Visibility.Visible;

                        lb_CoreList.Visibility = Visibility.Visible;
                        CoreGrid.Visibility = Visibility.Visible;

                        lb_WireList.Visibility = Visibility.Hidden;
                        WireGrid.Visibility = Visibility.Hidden;

                        lb_RibbonCableList.Visibility = Visibility.Hidden;
                        RibbonCableGrid.Visibility = Visibility.Hidden;
                    }
                    break;
            }
        }

        /// <summary>
        /// The direct cast throws if DataContext is set but is not a Step02CableLibSettingModel. A
        /// null DataContext passes and leaves the model unset.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            m_stepSettingModel = (Step02CableLibSettingModel)this.DataContext;
            if (m_stepSettingModel != null)
            {
                // Stores this control on the model so the model can reach it.
                m_stepSettingModel.stepSettingUI = this;
            }
            // Resets the wait cursor that the constructor set.
            SWApiUtility.SetNormalCursor();
        }
        /// <summary>
        /// Deletes the row whose header opened the menu, unlike menuinsert_Click, which uses the
        /// grid's selection. The grid's x:Name picks the table and the property name to raise, so a
        /// grid with any other name does nothing.
        /// </summary>
        private void menudel_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            DataGrid dataGrid = GetDataGridByDependencyFromMenuItem(dep);
            if (dataGrid == null)
            {
                return;
            }
            
            // Acts on the row whose header opened the menu. A value of -1 means no row was found,
            // and nothing happens.
            int index = GetRowIndexFromMenuItem(dep, dataGrid);
            if (index != -1)
            {
                string DataGridName = dataGrid.Name;
                DataTable dataTable = null;
                string propertyName = "";
                // These strings must match the x:Name values of the grids in the XAML.
                switch( DataGridName)
                {
                    case "CableGrid":
                        dataTable = m_CaleGridTable;
                        propertyName = "CaleGridTable";
                        break;
                    case "CoreGrid":
                        dataTable = m_CoreGridTable;
                        propertyName = "CoreGridTable";
                        break;
                    case "WireGrid":
                        dataTable = m_WireGridTable;
                        propertyName = "WireGridTable";
                        break;
                    case "RibbonCableGrid":
                        dataTable = m_RibbonCableGridTable;
                        propertyName = "RibbonCableGridTable";
                        break;
                }
                if(dataTable != null)
                {
                    // The bounds check skips the new-item placeholder row. For a nine-row table
                    // the placeholder sits at index 9, and 9 < 9 is false, so nothing is removed.
                    if (index < dataTable.Rows.Count)
                    {
                        dataTable.Rows.RemoveAt(index);
                        OnPropertyChanged (propertyName);
                    }
                }
            }
        }
        /// <summary>
        /// Inserts a new row at the grid's SelectedIndex, not at the row under the menu, and does
        /// nothing when there is no selection.
        /// </summary>
        private void menuinsert_Click(object sender, RoutedEventArgs e)
        {
            DependencyObject dep = (DependencyObject)e.OriginalSource;
            DataGrid dataGrid = GetDataGridByDependencyFromMenuItem(dep);
            if (dataGrid == null)
            {
                return;
            }
            
            int index = dataGrid.SelectedIndex;
            if (index != -1)
            {
                string DataGridName = dataGrid.Name;
                DataTable dataTable = null;
                string propertyName = "";
                switch( DataGridName)
                {
                    case "CableGrid":
                        dataTable = m_CaleGridTable;
                        propertyName = "CaleGridTable";
                        break;
                    case "CoreGrid":
                        dataTable = m_CoreGridTable;
                        propertyName = "CoreGridTable";
                        break;
                    case "WireGrid":
                        dataTable = m_WireGridTable;
                        propertyName = "WireGridTable";
                        break;
                    case "RibbonCableGrid":
                        dataTable = m_RibbonCableGridTable;
                        propertyName = "RibbonCableGridTable";
                        break;
                }
                if (dataTable != null)
                {
                    // A selected real row gets the new row inserted before it. When the selected
                    // row is the placeholder, its index equals Rows.Count, so the else branch
                    // appends instead. Anything larger is ignored.
                    if (index < dataTable.Rows.Count)
                    {
                        DataRow row = dataTable.NewRow();
                        // Only column 0 is filled, for example the resource text followed by "4",
                        // so ExcelColumnName stays DBNull and the getters read it as "".
                        row[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex.ToString();
                        ++s_addedrowindex;
                        dataTable.Rows.InsertAt(row, index);
                        OnPropertyChanged(propertyName);
                    }
                    else if (index == dataTable.Rows.Count)
                    {
                        DataRow row = dataTable.NewRow();
                        row[0] = RTCSResource.LoadResource("CMM_AddRow_NewValue") + s_addedrowindex.ToString();
                        ++s_addedrowindex;
                        dataTable.Rows.Add(row);
                        OnPropertyChanged(propertyName);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the row header's menu before it opens. The default is "rowcontextmenu", but the
        /// new-item placeholder row and every row whose first column equals one of the fifteen
        /// built-in library names get "rowContextOneMenu" instead. Any exception is swallowed,
        /// which leaves whatever menu the header already had.
        /// </summary>
        private void CableGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                DependencyObject depRow = (DependencyObject)e.OriginalSource;

                //find row ui
                while (depRow != null && !(depRow is DataGridRow))
                {
                    depRow = VisualTreeHelper.GetParent(depRow);
                }
                // depRow is null when the click was outside any row. The cast then yields null and
                // nothing is changed.
                DataGridRow dataGridRow = (DataGridRow)depRow;
                if (dataGridRow != null)
                {
                    //find head ui
                    depRow = (DependencyObject)e.OriginalSource;

                    // Searches again from the original source, because the header lies below the
                    // DataGridRow in the tree and not above it.
                    while (depRow != null && !(depRow is System.Windows.Controls.Primitives.DataGridRowHeader))
                    {
                        depRow = VisualTreeHelper.GetParent(depRow);
                    }
                    System.Windows.Controls.Primitives.DataGridRowHeader dataGridRowHead = (System.Windows.Controls.Primitives.DataGridRowHeader)depRow;

                    if (dataGridRowHead != null)
                    {
                        //set context menu
                        dataGridRowHead.ContextMenu = FindResource("rowcontextmenu") as ContextMenu;

                        // WPF's new-item placeholder object renders as this text, so this branch
                        // catches the empty row at the bottom of an editable grid.
                        if (dataGridRow.Item.ToString().Equals("{NewItemPlaceholder}"))
                        {
                            dataGridRowHead.ContextMenu = FindResource("rowContextOneMenu") as ContextMenu;
                        }
                        else
                        {
                            // Column 0 of the bound DataRowView is LibColumnName, the text that
                            // identifies built-in rows.
                            string s = ((DataRowView)dataGridRow.Item).Row.ItemArray[0].ToString();
                            // The fifteen names here cover every LibColumnName used by the four
                            // Initialize methods. Inserted rows, whose names carry the counter
                            // suffix, normally fall through and keep the default menu.
                            if (s.Equals(RTCSResource.CLIB_Column_CableName) ||
                                s.Equals(RTCSResource.CLIB_Column_PartNumber) ||
                                s.Equals(RTCSResource.CLIB_Column_Description) ||
                                s.Equals(RTCSResource.CLIB_Column_OuterDia) ||
                                s.Equals(RTCSResource.CLIB_Column_NoOfCores) ||
                                s.Equals(RTCSResource.CLIB_Column_MinBendRadius) ||
                                s.Equals(RTCSResource.CLIB_Column_CompName) ||
                                s.Equals(RTCSResource.CLIB_Column_Gauge) ||
                                s.Equals(RTCSResource.CLIB_Column_Color) ||
                                s.Equals(RTCSResource.CLIB_Column_SWColor) ||
                                s.Equals(RTCSResource.CLIB_Column_Seal) ||
                                s.Equals(RTCSResource.CLIB_Column_Thickness) ||
                                s.Equals(RTCSResource.CLIB_Column_Width) ||
                                s.Equals(RTCSResource.CLIB_Column_NoOfConductors) ||
                                s.Equals(RTCSResource.CLIB_Column_Mass))
                            {
                                dataGridRowHead.ContextMenu = FindResource("rowContextOneMenu") as ContextMenu;
                            }

                        }
                    }
                }
            }
            catch (Exception)
            {
                 
            }
        }

        /// <summary>
        /// Raised after rows are inserted or deleted, with the public property name of the edited
        /// table.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed between the null check and
        /// the call cannot make the call fail.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Accepts every drop effect and marks the event handled, so the TextBox's own drag
        /// handling does not replace the effect during the preview phase.
        /// </summary>
        private void filePath_PreviewDragEnter(object sender, DragEventArgs e)
        {
            e.Effects = DragDropEffects.All;
            e.Handled = true;
        }

        /// <summary>
        /// Uses only the first dropped file. The suffix is the text after the last dot, and with no
        /// dot LastIndexOf returns -1, so Substring(0) yields the whole path. For example
        /// "lib.XLSX" gives "XLSX", which lowercases to "xlsx" and is accepted; other extensions
        /// are ignored.
        /// </summary>
        private void filePath_PreviewDrop(object sender, DragEventArgs e)
        {

            object data = e.Data.GetData(DataFormats.FileDrop);
            if (data == null)
            {
                return;
            }
            TextBox textBox = sender as TextBox;
            if (textBox != null)
            {
                // The cast assumes the FileDrop data is a string array, and string.Format only
                // turns its first element into a string.
                string input = string.Format("{0}", ((string[])data)[0]);
                int pos = input.LastIndexOf(".");
                string suffix = input.Substring(pos + 1);
                if ((suffix.ToLower().Equals("xls") || suffix.ToLower().Equals("xlsx")))
                {
                    textBox.Text = input;
                    if (m_stepSettingModel != null)
                    {
                        SWApiUtility.SetWaitCursor();
                        // The model analyses the workbook first, and only then is the path stored
                        // in the wizard data, with the wait cursor shown throughout.
                        m_stepSettingModel.AnalyseXlsFile(input);
                        m_stepSettingModel.wizardData.CableWireFilePath = input;
                        SWApiUtility.SetNormalCursor();
                    }
                }
            }
        }
        #endregion
    }
}
