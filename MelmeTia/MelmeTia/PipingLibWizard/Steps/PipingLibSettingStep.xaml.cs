/*
 * Provides a wizard step where the user maps library columns to spreadsheet columns for either a
 * reducer library or a pipe library. Up to three grids show the mapping: component, configuration
 * and connection point. The constructor builds all five two-column tables up front and points the
 * three active-table fields at the reducer set. The list's selection handler swaps those fields
 * and raises PropertyChanged, so the grids, whose DataContext is this control, re-read
 * CompGridTable, ConfigGridTable and CPointGridTable. Other code reads the mapping back through
 * the Get... methods, which scan the active tables, and the Loaded handler links the step model to
 * this control.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Windows;
using System.Windows.Controls;

using MelmeTia.Resources;
using MelmeTia.Utility;
using MelmeTia.PipingLibWizard.StepsModel;

namespace MelmeTia.PipingLibWizard.Steps
{
    /// <summary>
    /// PipingLibSettingStep.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PipingLibSettingStep : UserControl, INotifyPropertyChanged
    {

        /// <summary>
        /// Active tables shown by the three grids; each is a reference to one of the fixed reducer
        /// or pipe tables below and is reassigned when the list selection changes.
        /// </summary>
        private DataTable m_CompGridTable;
        private DataTable m_ConfigGridTable;
        private DataTable m_CPointGridTable;

        /// <summary>
        /// Reducer set of component, configuration and connection-point tables, built once by
        /// InitializrReducerTable.
        /// </summary>
        private DataTable m_ReducerCompGridTable;
        private DataTable m_ReducerConfigGridTable;
        private DataTable m_ReducerCPointGridTable;

        /// <summary>
        /// The pipe set has no connection-point table; while pipe is selected, m_CPointGridTable
        /// keeps pointing at the reducer one.
        /// </summary>
        private DataTable m_PipeCompGridTable;
        private DataTable m_PipeConfigGridTable;

        /// <summary>
        /// Taken from DataContext in UserControl_Loaded and null before then, so selection changes
        /// made earlier do not update WizardData.SelTableTxt.
        /// </summary>
        private PipingLibSettingStepModel m_stepModel;

        public PipingLibSettingStep()
        {
            InitializeComponent();
            InitUIString();
            // InitUIString sets TableList.SelectedIndex to 0 before the tables exist;
            // InitializeTable then assigns the reducer tables directly, so the reducer set is
            // active after construction either way.
            InitializeTable();

            // The wait cursor set here is switched back to normal in UserControl_Loaded once the
            // control has loaded.
            SWApiUtility.SetWaitCursor();
        }

        /// <summary>
        /// Read by the grid bindings; OnPropertyChanged("CompGridTable") makes them fetch the new
        /// table after a swap.
        /// </summary>
        public DataTable CompGridTable
        {
            get { return m_CompGridTable; }
        }

        public DataTable ConfigGridTable
        {
            get { return m_ConfigGridTable; }
        }

        /// <summary>
        /// Still returns the reducer connection-point table while pipe is selected;
        /// IsNeedCPointCheck reports whether that table currently applies.
        /// </summary>
        public DataTable CPointGridTable
        {
            get { return m_CPointGridTable; }
        }

        /// <summary>
        /// Collects the ExcelColumnName cell of every row in the active component table, in row
        /// order: 8 entries for reducer, 5 for pipe. A DBNull cell becomes an empty string through
        /// ToString.
        /// </summary>
        public List<string> GetComponentExcelColumnName()
        {
            List<string> ExcelColumnName = new List<string>();

            for (int i = 0; i < m_CompGridTable.Rows.Count; i++)
            {
                string comExcelColumnName = m_CompGridTable.Rows[i]["ExcelColumnName"].ToString();
                ExcelColumnName.Add(comExcelColumnName);
            }

            return ExcelColumnName;
        }

        public string GetExcelCompNameColumn()
        {
            string excelCompNameColumn = "";

            for (int i = 0; i < m_CompGridTable.Rows.Count; i++)
            {
                // Matches on the localized component-name label, the same resource string the
                // tables were filled with, so both sides follow the current language. The first
                // matching row wins, and an empty string is returned when no row matches.
                if (m_CompGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_CompName")))
                {
                    excelCompNameColumn = m_CompGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelCompNameColumn;
        }

        public string GetExcelCompTypeColumn()
        {
            string excelCompTypeColumn = "";

            for (int i = 0; i < m_CompGridTable.Rows.Count; i++)
            {
                // Same lookup keyed on the component-type label; both the reducer and the pipe
                // component tables contain that row.
                if (m_CompGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_CompType")))
                {
                    excelCompTypeColumn = m_CompGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelCompTypeColumn;
        }

        /// <summary>
        /// Returns every mapped spreadsheet column of the active configuration table, in row order:
        /// 10 entries for reducer, 7 for pipe.
        /// </summary>
        public List<string> GetConfigExcelColumnName()
        {
            List<string> ExcelColumnName = new List<string>();

            for (int i = 0; i < m_ConfigGridTable.Rows.Count; i++)
            {
                string comExcelColumnName = m_ConfigGridTable.Rows[i]["ExcelColumnName"].ToString();
                ExcelColumnName.Add(comExcelColumnName);
            }

            return ExcelColumnName;
        }        
        
        public string GetExcelConfigNameColumn()
        {
            string excelConfigNameColumn = "";

            for (int i = 0; i < m_ConfigGridTable.Rows.Count; i++)
            {
                // First row labelled with the configuration-name resource string supplies the
                // result; an empty string comes back if none matches.
                if (m_ConfigGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_ConfigName")))
                {
                    excelConfigNameColumn = m_ConfigGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelConfigNameColumn;
        }

        /// <summary>
        /// Reads the configuration table, not the component table, and returns the column mapped to
        /// its component-name row, which is the first row in both the reducer and the pipe
        /// configuration tables.
        /// </summary>
        public string GetExcelConfigTableCompNameColumn()
        {
            string excelCompNameColumn = "";

            for (int i = 0; i < m_ConfigGridTable.Rows.Count; i++)
            {
                if (m_ConfigGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_CompName")))
                {
                    excelCompNameColumn = m_ConfigGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelCompNameColumn;
        }

        public List<string> GetCPointExcelColumnName()
        {
            List<string> ExcelColumnName = new List<string>();

            // Goes through the CPointGridTable property, so it yields the reducer connection-point
            // columns (8 entries) even when pipe is selected.
            for (int i = 0; i < CPointGridTable.Rows.Count; i++)
            {
                string comExcelColumnName = CPointGridTable.Rows[i]["ExcelColumnName"].ToString();
                ExcelColumnName.Add(comExcelColumnName);
            }

            return ExcelColumnName;
        }

        public string GetExcelCPointNameColumn()
        {
            string excelCPointNameColumn = "";

            for (int i = 0; i < CPointGridTable.Rows.Count; i++)
            {
                // Matches the connection-point-name label; an empty string comes back when no row
                // carries it.
                if (CPointGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_CPointName")))
                {
                    excelCPointNameColumn = CPointGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelCPointNameColumn;
        }

        /// <summary>
        /// Reads the connection-point grid, so it returns the config-name column mapped there.
        /// </summary>
        public string GetExcelCPointTableConfigNameColumn()
        {
            string excelConfigNameColumn = "";

            for (int i = 0; i < CPointGridTable.Rows.Count; i++)
            {
                // Only the reducer connection-point table has a config-name row, as its first
                // entry.
                if (CPointGridTable.Rows[i]["LibColumnName"].ToString().Equals(RTCSResource.LoadResource("PPLW_Column_ConfigName")))
                {
                    excelConfigNameColumn = CPointGridTable.Rows[i]["ExcelColumnName"].ToString();

                    break;
                }
            }

            return excelConfigNameColumn;
        }

        /// <summary>
        /// UI 스트링 처리
        /// </summary>
        private void InitUIString()
        {
            // Fills every visible label and column header from the resource table, so the
            // displayed text follows the loaded language.
            txtb_SetGuid.Text = RTCSResource.LoadResource("PPLW_Setting_Guid");

            lb_CompColumnList.Content = RTCSResource.LoadResource("PPLW_Setting_CompColumnList");
            lb_ConfigColumnList.Content = RTCSResource.LoadResource("PPLW_Setting_ConfigColumnList");
            lb_CPointColumnList.Content = RTCSResource.LoadResource("PPLW_Setting_CPointColumnList");

            dgTxt_CompLibColumnName.Header = RTCSResource.LoadResource("PPLW_Setting_CompLibColumn");
            dgTxt_ConfigLibColumnName.Header = RTCSResource.LoadResource("PPLW_Setting_ConfigLibColumn");
            dgTxt_CPointLibColumnName.Header = RTCSResource.LoadResource("PPLW_Setting_CPointColumn");
            // All three spreadsheet-column headers share one resource string.
            dgComboTemp.Header = RTCSResource.LoadResource("PPLW_Setting_ExcelColumn");
            dgConfigTemp.Header = RTCSResource.LoadResource("PPLW_Setting_ExcelColumn");
            dgCPointTemp.Header = RTCSResource.LoadResource("PPLW_Setting_ExcelColumn");


            // The list order here is what TableList_SelectionChanged relies on: index 0 is the
            // reducer library and index 1 is the pipe library.
            List<string> itemList = new List<string>();
            itemList.Add(RTCSResource.LoadResource("PPLW_Page3_ReducerLib"));
            itemList.Add(RTCSResource.LoadResource("PPLW_Page3_PipeLib"));
            // Wrapped read-only so the list's items cannot be changed through ItemsSource.
            TableList.ItemsSource = new ReadOnlyCollection<string>(itemList);


            // Starts on the reducer library, matching the tables InitializeTable makes active.
            TableList.SelectedIndex = 0;
        }

        /// <summary>
        /// Builds the three reducer tables. Each has two string columns: LibColumnName holds the
        /// localized label shown in the grid, and ExcelColumnName holds the default spreadsheet
        /// column taken from PipingLibWizardData. Row order is display order, and the Get...
        /// lookups match rows by label, not by position.
        /// </summary>
        private void InitializrReducerTable()
        {
            m_ReducerCompGridTable = new DataTable();
            m_ReducerCompGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_ReducerCompGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow row = m_ReducerCompGridTable.NewRow();
            // The row is added before its cells are set; because it is the same DataRow object,
            // the values set afterwards still appear in the table.
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentName;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_SWName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlSWDocName;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompLoc");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentLocation;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompType");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentType;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompSubType");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentSubType;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Skey");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlIsogenSkey;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_RouteOnDrop");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlRouteOnDrop;

            row = m_ReducerCompGridTable.NewRow();
            m_ReducerCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_NoConfig");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlNoOfConfig;

            //Config
            m_ReducerConfigGridTable = new DataTable();
            // Configuration table of 10 rows, beginning with component name, which
            // GetExcelConfigTableCompNameColumn reads back, followed by configuration name.
            m_ReducerConfigGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_ReducerConfigGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentName;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_ConfigName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlConfigName;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_PartNum");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlPartNumber;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Material");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlMaterial;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Manufacturer");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlManufacturer;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Description");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlDescription;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Comment");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComment;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompClass");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentClass;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompSchedule");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentSchedule;

            row = m_ReducerConfigGridTable.NewRow();
            m_ReducerConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_NoCP");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlNoOfCPoint;


            //CPoint
            m_ReducerCPointGridTable = new DataTable();
            // Connection-point table of 8 rows, beginning with configuration name, which
            // GetExcelCPointTableConfigNameColumn reads back.
            m_ReducerCPointGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_ReducerCPointGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_ConfigName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlConfigName;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CPointName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlCPointName;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CPointType");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlCPointType;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_Diameter");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlDiameter;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_StubLen");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlStubLength;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_SpecFieldName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlSpecFieldName;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_SpecValue");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlSpecValue;

            row = m_ReducerCPointGridTable.NewRow();
            m_ReducerCPointGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_PortId");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlPortId;
        }

        /// <summary>
        /// Builds the pipe component table (5 rows) and configuration table (7 rows) in the same
        /// two-column layout. The component table omits sub-type, Skey and route-on-drop. The
        /// configuration table drops the reducer's material through connection-point-count rows and
        /// adds nominal, outer and inner diameter and schedule value instead.
        /// </summary>
        private void InitializePipeTable()
        {
            //Comp
            m_PipeCompGridTable = new DataTable();
            m_PipeCompGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_PipeCompGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            DataRow row = m_PipeCompGridTable.NewRow();
            m_PipeCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentName;

            row = m_PipeCompGridTable.NewRow();
            m_PipeCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_SWName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlSWDocName;

            row = m_PipeCompGridTable.NewRow();
            m_PipeCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompLoc");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentLocation;

            row = m_PipeCompGridTable.NewRow();
            m_PipeCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompType");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentType;

            row = m_PipeCompGridTable.NewRow();
            m_PipeCompGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_NoConfig");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlNoOfConfig;

            //Config
            m_PipeConfigGridTable = new DataTable();
            m_PipeConfigGridTable.Columns.Add(new DataColumn("LibColumnName", typeof(string)));
            m_PipeConfigGridTable.Columns.Add(new DataColumn("ExcelColumnName", typeof(string)));

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_CompName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlComponentName;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_ConfigName");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlConfigName;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_PartNum");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlPartNumber;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_NominalDia");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlNominalDiameter;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_OuterDia");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlOuterDiameter;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_InnerDia");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlInnerDiameter;

            row = m_PipeConfigGridTable.NewRow();
            m_PipeConfigGridTable.Rows.Add(row);
            row["LibColumnName"] = RTCSResource.LoadResource("PPLW_Column_ScheduleValue");
            row["ExcelColumnName"] = PipingLibWizardData.m_XmlScheduleValue;
        }

        private void InitializeTable()
        {
            // Both library sets are built once here; switching libraries later only swaps
            // references and never rebuilds a table.
            InitializrReducerTable();
            InitializePipeTable();

            // The reducer set is active first, matching index 0 in TableList.
            m_CompGridTable = m_ReducerCompGridTable;
            m_ConfigGridTable = m_ReducerConfigGridTable;
            m_CPointGridTable = m_ReducerCPointGridTable;

            // Pointing each grid's DataContext at this control lets the grid bindings resolve the
            // table properties and react to PropertyChanged.
            CompGrid.DataContext = this;
            ConfigGrid.DataContext = this;
            CPointGrid.DataContext = this;
        }

        public bool IsNeedCPointCheck()
        {
            // True only while the connection-point grid is visible; TableList_SelectionChanged
            // makes it visible for reducer and hidden for pipe.
            if (CPointGrid.Visibility == Visibility.Visible)
            {
                return true;
            }

            return false;
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The cast throws if DataContext holds some other type; only a null DataContext is
            // skipped.
            m_stepModel = (PipingLibSettingStepModel)this.DataContext;
            if (m_stepModel != null)
            {
                // Gives the step model a reference back to this control, so the model can reach
                // its tables and lookups.
                m_stepModel.stepUserControl = this;
            }

            // Pairs with the wait cursor set in the constructor.
            SWApiUtility.SetNormalCursor();
        }

        private void TableList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Swaps the active tables by list index. Any other index, such as -1 when nothing is
            // selected, leaves the fields, visibility and notifications as they were.
            switch (TableList.SelectedIndex)
            {
                case 0: //Reducer
                    m_CompGridTable = m_ReducerCompGridTable;
                    m_ConfigGridTable = m_ReducerConfigGridTable;
                    m_CPointGridTable = m_ReducerCPointGridTable;

                    lb_CPointColumnList.Visibility = Visibility.Visible;
                    CPointGrid.Visibility = Visibility.Visible;

                    if (m_stepModel != null)
                    {
                        // SelTableTxt receives the same localized label shown in the list for the
                        // reducer entry.
                        m_stepModel.WizardData.SelTableTxt = RTCSResource.LoadResource("PPLW_Page3_ReducerLib");
                    }
                    

                    // Raised after the fields are reassigned, so the bound grids switch to the new
                    // tables and not the old ones.
                    OnPropertyChanged("CompGridTable");
                    OnPropertyChanged("ConfigGridTable");
                    OnPropertyChanged("CPointGridTable");
                    break;
                case 1: //Pipe
                    // m_CPointGridTable is left on the reducer table, and no CPointGridTable
                    // notice is raised, because the connection-point grid is hidden for pipe.
                    m_CompGridTable = m_PipeCompGridTable;
                    m_ConfigGridTable = m_PipeConfigGridTable;

                    // Hidden rather than Collapsed, so the hidden grid and label keep their layout
                    // space.
                    lb_CPointColumnList.Visibility = Visibility.Hidden;
                    CPointGrid.Visibility = Visibility.Hidden;

                    if (m_stepModel != null)
                    {
                        // Stores the pipe label, so SelTableTxt always carries the text of the
                        // entry chosen in the list.
                        m_stepModel.WizardData.SelTableTxt = RTCSResource.LoadResource("PPLW_Page3_PipeLib");
                    }

                    OnPropertyChanged("CompGridTable");
                    OnPropertyChanged("ConfigGridTable");

                    break;

            }
        }

        #region Event

        /// <summary>
        /// Raised by OnPropertyChanged; the grid bindings that use this control as DataContext
        /// listen to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising when no handler is attached, for example before any
            // binding has subscribed.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion

    }
}
