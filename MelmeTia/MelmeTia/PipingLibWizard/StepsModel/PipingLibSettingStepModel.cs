/*
 * Imports a piping library from a workbook chosen on the settings page into the shared wizard
 * tables. The select command first checks that the settings control has every needed column
 * setting. It then opens the workbook through ExcelPipingLibInterface, verifies the Components,
 * Configurations and, when required, CPoints columns, and loads them as DataTables. The existing
 * tables are cleared and refilled, and the path stored, only after every check and load has
 * passed. Component rows are split by their type column into reducer and pipe tables. Each
 * component gets a child table of its matching configurations, and each reducer configuration gets
 * a child table of its matching CPoint rows.
 */
using System;
using System.Windows.Input;
using MelmeTia.PipingLibWizard.Steps;
using System.Windows;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace MelmeTia.PipingLibWizard.StepsModel {
    /// <summary>
    /// The model reads every column choice from the attached PipingLibSettingStep. stepUserControl
    /// must be set before an import runs, because SaveData and its helpers call it directly.
    /// </summary>
    public class PipingLibSettingStepModel : PipingLibStepModelBase
    {
        private ICommand m_selCompPathCmd;
        private PipingLibSettingStep m_stepUserControl;

        private bool m_bInit = false;
        /// <summary>
        /// Subscribes to its own PropertyChanged, so OnCurrentPagePropertyChanged runs for every
        /// notice this object raises, including IsCurrentPage and CompFilePath.
        /// </summary>
        public PipingLibSettingStepModel(PipingLibWizardData wizarddata) : base(wizarddata) {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
        }

        /// <summary>
        /// Set from the view side. Every column name and column list used during the import is
        /// fetched from this control at the moment it is needed.
        /// </summary>
        public PipingLibSettingStep stepUserControl
        {
            get { return m_stepUserControl; }
            set { m_stepUserControl = value; }
        }
        public override string DisplayName {
            get {
                return RTCSResource.LoadResource("CMM_MENU_Setting");
            }
        }
        /// <summary>
        /// There is no backing field. The value lives in the shared WizardData, so the table step's
        /// FilePath reads the same path.
        /// </summary>
        public string CompFilePath {
            get { return WizardData.PipingLibFilePath; }
            set { WizardData.PipingLibFilePath = value; }
        }
        public ICommand SelCompPathCmd {
            get {
                // Created on first read and then cached, so every binding that reads the property
                // gets the same command instance.
                if (m_selCompPathCmd == null)
                    m_selCompPathCmd = new CommonCommand(new Action(BtnSelCompPath));
                return m_selCompPathCmd;
            }
        }
        /// <summary>
        /// Lets the user pick a file using a filter and title loaded from resources. The path is
        /// stored and announced only when the file exists and AnalyseExcelFile returns 0, so a
        /// cancelled or failed import leaves the previous path in place.
        /// </summary>
        private void BtnSelCompPath() {
            string strOldPath = "";
            string strInit = "";
            string strPathFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strPathTitle = RTCSResource.LoadResource("CMM_TITLE_Open");
            // A return value of 0 from the dialog means a file was chosen; any other result ends
            // the method with nothing changed.
            if (FileApiUtility.OpenFileDialog(strOldPath, strInit, strPathFilter, strPathTitle, false, out string strSelPath) == 0) {
                if (File.Exists(strSelPath)) {
                    // The wait cursor covers the whole workbook load and is reset once
                    // AnalyseExcelFile returns, whether the import succeeded or not.
                    SWApiUtility.SetWaitCursor();

                    // By the time this returns 0, the library tables have already been replaced,
                    // so the stored path always belongs to data that actually loaded.
                    if (AnalyseExcelFile(strSelPath) == 0) {
                        WizardData.PipingLibFilePath = strSelPath;
                        // The CompFilePath setter raises no notice, so after writing straight to
                        // WizardData the binding is told here.
                        OnPropertyChanged("CompFilePath");
                    }

                    SWApiUtility.SetNormalCursor();
                }
            }
        }
        /// <summary>
        /// Joins the names with commas, with no trailing comma, and places them on a new line under
        /// the header. For example, ["A","B"] shows "header\nA,B", and an empty list shows only the
        /// header and a newline. The method returns 0 in every case.
        /// </summary>
        private int ShowMissingColumnMessage(string strMessageHeader, List<string> arrMissingColumn) {
            string strMessage = "";
            for (int iRowIndex = 0; iRowIndex < arrMissingColumn.Count; iRowIndex++) {
                if (iRowIndex == arrMissingColumn.Count - 1) {
                    strMessage += arrMissingColumn[iRowIndex];
                } else {
                    strMessage += arrMissingColumn[iRowIndex] + ",";
                }
            }
            MessageBox.Show(strMessageHeader + "\n" + strMessage);

            return 0;
        }
        /// <summary>
        /// Validates the settings control's column choices before any workbook is opened. At the
        /// first rule that fails it shows one warning and returns false. The component column list
        /// must not be empty and a type column must be set. The name and link columns are required
        /// only when their table has columns listed. The two CPoint rules also require
        /// bIsNeedCheckCPoint.
        /// </summary>
        private bool CheckMustExistColumn(bool bIsNeedCheckCPoint) {
            bool bExist = true;
            List<string> arrCompColumnName = null;
            List<string> arrConfigColumnName = null;
            List<string> arrCPointColumnName = null;

            string strExcelCompNameColumn = "";
            string strExcelConfigNameColumn = "";
            string strExcelCPointNameColumn = "";
            string strExcelCompTypeColumn = "";
            string strExcelConfigTable_CompNameColumn = "";
            string strExcelCPointTable_ConfigNameColumn = "";

            if (m_stepUserControl != null) {
                arrCompColumnName = m_stepUserControl.GetComponentExcelColumnName();
                strExcelCompNameColumn = m_stepUserControl.GetExcelCompNameColumn();
                strExcelCompTypeColumn = m_stepUserControl.GetExcelCompTypeColumn();
                arrConfigColumnName = m_stepUserControl.GetConfigExcelColumnName();
                strExcelConfigNameColumn = m_stepUserControl.GetExcelConfigNameColumn();
                strExcelConfigTable_CompNameColumn = m_stepUserControl.GetExcelConfigTableCompNameColumn();
                arrCPointColumnName = m_stepUserControl.GetCPointExcelColumnName();
                strExcelCPointNameColumn = m_stepUserControl.GetExcelCPointNameColumn();
                strExcelCPointTable_ConfigNameColumn = m_stepUserControl.GetExcelCPointTableConfigNameColumn();
            }

            // Because an empty component list stops here, the Count > 0 test in the component-name
            // rule below is always true when it is reached.
            if (arrCompColumnName.Count == 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_CompColumnList_EmptyError"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            // The type column is mandatory because SaveData routes each component row to the
            // reducer or pipe table by its value.
            if (strExcelCompTypeColumn.Equals("")) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_CompType"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            if (strExcelCompNameColumn.Equals("") && arrCompColumnName.Count > 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_CompName"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            // With an empty configuration column list, both configuration rules are skipped and no
            // configuration name or link column is needed.
            if (strExcelConfigNameColumn.Equals("") && arrConfigColumnName.Count > 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_ConfigName"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            if (strExcelConfigTable_CompNameColumn.Equals("") && arrConfigColumnName.Count > 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_CompNameInConfigTable"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            // When the caller turns CPoint checking off, CPoint name and link settings are never
            // examined.
            if (bIsNeedCheckCPoint && strExcelCPointNameColumn.Equals("") && arrCPointColumnName.Count > 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_CPointName"),
                    strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            if (bIsNeedCheckCPoint && strExcelCPointTable_ConfigNameColumn.Equals("") && arrCPointColumnName.Count > 0) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_ADD_ConfigNameInCPointTable"),
                    strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            return bExist;
        }
        /// <summary>
        /// Returns 0 after replacing the in-memory library tables with the workbook's data. On any
        /// failure it shows a message and returns -1. Every failure after the workbook starts calls
        /// EndApplication before returning, and the old tables are left untouched.
        /// </summary>
        private int AnalyseExcelFile(string strSelPath) {
            // With no settings control attached, CPoint checking stays on by default.
            bool bIsNeedCheckCPoint = true;
            if (m_stepUserControl != null) {
                bIsNeedCheckCPoint = m_stepUserControl.IsNeedCPointCheck();
            }
            if (!CheckMustExistColumn(bIsNeedCheckCPoint)) {
                return -1;
            }

            List<string> arrCompColumnName = null;
            List<string> arrConfigColumnName = null;
            List<string> arrCPointColumnName = null;

            string strExcelCompNameColumn = "";
            string strExcelConfigNameColumn = "";
            string strExcelCPointNameColumn = "";
            if (m_stepUserControl != null) {
                arrCompColumnName = m_stepUserControl.GetComponentExcelColumnName();
                strExcelCompNameColumn = m_stepUserControl.GetExcelCompNameColumn();
                string strExcelCompTypeColumn = m_stepUserControl.GetExcelCompTypeColumn();
                arrConfigColumnName = m_stepUserControl.GetConfigExcelColumnName();
                strExcelConfigNameColumn = m_stepUserControl.GetExcelConfigNameColumn();
                arrCPointColumnName = m_stepUserControl.GetCPointExcelColumnName();
                strExcelCPointNameColumn = m_stepUserControl.GetExcelCPointNameColumn();
            }
            ExcelPipingLibInterface excelInter = new ExcelPipingLibInterface(strSelPath);
            // A false result is reported as Excel being unavailable, and the import stops before
            // any data is read.
            if (!excelInter.startApplication(true)) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return -1;
            }
            // The three tables are addressed by the fixed names Components, Configurations and
            // CPoints. The same arrMustFieldMissing variable receives the absent column names from
            // each check in turn and feeds the message.
            if (!excelInter.IsAllRequiredColumnExist("Components", arrCompColumnName, out List<string> arrMustFieldMissing)) {
                ShowMissingColumnMessage(RTCSResource.LoadResource("CMM_MISSING_COLUMN"), arrMustFieldMissing);
                excelInter.EndApplication();
                return -1;
            }
            if (!excelInter.IsAllRequiredColumnExist("Configurations", arrConfigColumnName, out arrMustFieldMissing)) {
                ShowMissingColumnMessage(RTCSResource.LoadResource("CMM_MISSING_COLUMN"), arrMustFieldMissing);
                excelInter.EndApplication();
                return -1;
            }
            if (bIsNeedCheckCPoint && !excelInter.IsAllRequiredColumnExist("CPoints", arrCPointColumnName, out arrMustFieldMissing)) {
                ShowMissingColumnMessage(RTCSResource.LoadResource("CMM_MISSING_COLUMN"), arrMustFieldMissing);
                excelInter.EndApplication();
                return -1;
            }

            // The sheet is loaded together with the name column chosen on the settings page. A
            // null result counts as a load failure.
            DataTable dtCompData = excelInter.LoadData("Components", strExcelCompNameColumn);
            if (dtCompData == null) {
                var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                MessageBox.Show(RTCSResource.LoadResource("PPLW_LoadExcelData_Fail"),
                   strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                excelInter.EndApplication();
                return -1;
            }
            DataTable dtConfigData = null;
            DataTable dtCPointData = null;
            // Configurations are loaded only when there are component rows and configuration
            // columns. CPoints are loaded only when the configurations loaded with rows and the
            // CPoint check is on. Otherwise the table stays null, and the save helpers attach
            // empty child tables.
            if ((dtCompData.Rows.Count > 0) && (arrConfigColumnName.Count > 0)) {
                dtConfigData = excelInter.LoadData("Configurations", strExcelConfigNameColumn);
                // bLoadFailed carries a null result from either load to the single error branch
                // below.
                bool bLoadFailed = (dtConfigData == null);
                if (!bLoadFailed && (dtConfigData.Rows.Count > 0) && bIsNeedCheckCPoint) {
                    dtCPointData = excelInter.LoadData("CPoints", strExcelCPointNameColumn);
                    bLoadFailed = (dtCPointData == null);
                }
                if (bLoadFailed) {
                    var strCaption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                    MessageBox.Show(RTCSResource.LoadResource("PPLW_LoadExcelData_Fail"),
                       strCaption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    excelInter.EndApplication();
                    return -1;
                }
            }

            // Clearing comes first so that SaveData, whose insert indices count up from 0, fills
            // emptied tables.
            PipingLibWizardData.ClearLibTablesData();
            SaveData(dtCompData, dtConfigData, dtCPointData);

            excelInter.EndApplication();

            return 0;
        }
        /// <summary>
        /// Routes each component row by the exact, case-sensitive text in its type column.
        /// "Reducer" rows go to the PipingComp table, "Pipe" rows go to the PipingPipeComp table,
        /// and any other value is skipped. Each type keeps its own row counter. For example, types
        /// Pipe, Reducer, Pipe are inserted as pipe 0, reducer 0 and pipe 1.
        /// </summary>
        private void SaveData(DataTable dtCompData, DataTable dtConfigData, DataTable dtCPointData) {
            string strExcelCompTypeColumn = "";
            strExcelCompTypeColumn = m_stepUserControl.GetExcelCompTypeColumn();
            int iReducerIndex = 0;
            int iPipeIndex = 0;

            // Root-table columns mirror every column of the component sheet in order, because
            // GetOneRowData copies every cell of the row, including the type and name cells.
            List<string> compColumnNameList = new List<string>();
            for (int iColumnIndex = 0; iColumnIndex < dtCompData.Columns.Count; iColumnIndex++) {
                compColumnNameList.Add(dtCompData.Columns[iColumnIndex].ColumnName);
            }
            for (int iCompIndex = 0; iCompIndex < dtCompData.Rows.Count; iCompIndex++) {
                string strCompType = dtCompData.Rows[iCompIndex][strExcelCompTypeColumn].ToString();
                switch (strCompType) {
                    case "Reducer":
                        // Only the first row of each type resets that root table's columns before
                        // inserting. If no row has the type, its table keeps its current columns.
                        if (iReducerIndex == 0) {
                            PipingLibTableBase rootTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                            if (rootTable != null) {
                                rootTable.ResetColumnNamesFromExcelColumnName(compColumnNameList);
                                rootTable.InitDataTableColumns();
                            }
                        }
                        SaveReducerCompData(iReducerIndex, dtCompData.Rows[iCompIndex], dtConfigData, dtCPointData);
                        iReducerIndex++;
                        break;
                    case "Pipe":
                        if (iPipeIndex == 0) {
                            PipingLibTableBase rootTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                            if (rootTable != null) {
                                rootTable.ResetColumnNamesFromExcelColumnName(compColumnNameList);
                                rootTable.InitDataTableColumns();
                            }
                        }
                        SavePipeCompData(iPipeIndex, dtCompData.Rows[iCompIndex], dtConfigData);
                        iPipeIndex++;
                        break;
                }
            }
        }
        /// <summary>
        /// Inserts the component row at iReducerRowIndex. It then builds a fresh configuration
        /// table from the configuration rows whose link column equals this row's name, and attaches
        /// that table as the child of the same row index.
        /// </summary>
        private void SaveReducerCompData(int iReducerRowIndex, DataRow onerow, 
            DataTable dtConfigData, DataTable dtCPointData) {
            PipingLibTableBase rootTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            List<string> rowData = GetOneRowData(onerow);
            rootTable.InsertOneRowData(iReducerRowIndex, rowData);

            // A new table is created for each component, so it holds only that component's
            // configurations. It is attached even when dtConfigData is null, in which case it
            // stays empty with no columns set.
            PipingLibTableBase configTable = new PipingLibConfigTable();
            if (dtConfigData != null) {
                string strExcelConfigTable_CompName = "";
                strExcelConfigTable_CompName = m_stepUserControl.GetExcelConfigTableCompNameColumn();
                string strExcelCompName = "";
                strExcelCompName = m_stepUserControl.GetExcelCompNameColumn();
                string strCompName = onerow[strExcelCompName].ToString();
                string strExcelConfigName = "";
                strExcelConfigName = m_stepUserControl.GetExcelConfigNameColumn();

                int iConfigIndex = 0;
                List<string> configColumnNameList = new List<string>();
                int iCompNameColumnIndex = 0;
                // The link column is left out of the child table's columns and its position
                // remembered, so every copied row can drop the same cell. For sheet columns Name,
                // Comp, Size with Comp as the link, the table gets Name, Size and
                // iCompNameColumnIndex is 1.
                for (int iColumnIndex = 0; iColumnIndex < dtConfigData.Columns.Count; iColumnIndex++) {
                    if (!strExcelConfigTable_CompName.Equals(dtConfigData.Columns[iColumnIndex].ColumnName)) {
                        configColumnNameList.Add(dtConfigData.Columns[iColumnIndex].ColumnName);
                    } else {
                        iCompNameColumnIndex = iColumnIndex;
                    }
                }
                configTable.ResetColumnNamesFromExcelColumnName(configColumnNameList);
                configTable.InitDataTableColumns();
                for (int iConfigDataRowIndex = 0; iConfigDataRowIndex < dtConfigData.Rows.Count; iConfigDataRowIndex++) {
                    // Every configuration row is scanned for each component, and rows are matched
                    // by an exact comparison of cell text.
                    string strConfigRelateCompName = dtConfigData.Rows[iConfigDataRowIndex][strExcelConfigTable_CompName].ToString();
                    if (strCompName.Equals(strConfigRelateCompName)) {
                        List<string> configData = GetOneRowData(dtConfigData.Rows[iConfigDataRowIndex]);
                        // Removing the cell at the remembered index keeps the copied values
                        // aligned with configColumnNameList.
                        configData.RemoveAt(iCompNameColumnIndex);
                        configTable.InsertOneRowData(iConfigIndex, configData);
                        // The configuration's own name is the key for its CPoint rows.
                        // iConfigIndex ties the CPoint table to the configuration row that was
                        // just inserted.
                        string strConfigName = dtConfigData.Rows[iConfigDataRowIndex][strExcelConfigName].ToString();
                        SaveCPointData(iConfigIndex, strConfigName, configTable, dtCPointData);
                        iConfigIndex++;
                    }
                }
            }
            rootTable.InsertOneChildTable(iReducerRowIndex, configTable);
        }
        /// <summary>
        /// Follows the same steps as the reducer path, but targets the PipingPipeComp table with a
        /// PipingLibPipeConfigTable child. It never calls SaveCPointData, so pipe configurations
        /// get no child tables here.
        /// </summary>
        private void SavePipeCompData(int iPipeRowIndex, DataRow onerow, DataTable dtConfigData) {
            PipingLibTableBase rootTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            List<string> rowData = GetOneRowData(onerow);
            rootTable.InsertOneRowData(iPipeRowIndex, rowData);

            PipingLibTableBase configTable = new PipingLibPipeConfigTable();
            if (dtConfigData != null) {
                string strExcelConfigTable_CompName = "";
                strExcelConfigTable_CompName = m_stepUserControl.GetExcelConfigTableCompNameColumn();
                string strExcelCompName = "";
                strExcelCompName = m_stepUserControl.GetExcelCompNameColumn();
                string strCompName = onerow[strExcelCompName].ToString();
                string strExcelConfigName = m_stepUserControl.GetExcelConfigNameColumn();

                int iConfigIndex = 0;
                List<string> configColumnNameList = new List<string>();
                int iCompNameColumnIndex = 0;
                for (int iColumnIndex = 0; iColumnIndex < dtConfigData.Columns.Count; iColumnIndex++) {
                    if (!strExcelConfigTable_CompName.Equals(dtConfigData.Columns[iColumnIndex].ColumnName)) {
                        configColumnNameList.Add(dtConfigData.Columns[iColumnIndex].ColumnName);
                    } else {
                        iCompNameColumnIndex = iColumnIndex;
                    }
                }
                configTable.ResetColumnNamesFromExcelColumnName(configColumnNameList);
                configTable.InitDataTableColumns();
                for (int iConfigDataRowIndex = 0; iConfigDataRowIndex < dtConfigData.Rows.Count; iConfigDataRowIndex++) {
                    string strConfigRelateCompName = dtConfigData.Rows[iConfigDataRowIndex][strExcelConfigTable_CompName].ToString();
                    if (strCompName.Equals(strConfigRelateCompName)) {
                        List<string> configData = GetOneRowData(dtConfigData.Rows[iConfigDataRowIndex]);
                        configData.RemoveAt(iCompNameColumnIndex);
                        configTable.InsertOneRowData(iConfigIndex, configData);
                        iConfigIndex++;
                    }
                }
            }
            rootTable.InsertOneChildTable(iPipeRowIndex, configTable);
        }
        /// <summary>
        /// Builds one configuration's CPoint table from the CPoint rows whose link column equals
        /// strConfigName, dropping the link column in the same way as the configuration table. It
        /// attaches the result as the child of configTable's row iConfigRowIndex; with no CPoint
        /// data that child is empty.
        /// </summary>
        private void SaveCPointData(int iConfigRowIndex, string strConfigName, PipingLibTableBase configTable, DataTable dtCPointData) {
            PipingLibTableBase cpointTable = new PipingLibCPointTable();
            if (dtCPointData != null) {
                string strExcelCPointTable_ConfigName = "";
                strExcelCPointTable_ConfigName = m_stepUserControl.GetExcelCPointTableConfigNameColumn();

                List<string> cpointColumnNameList = new List<string>();
                int iConfigNameColumnIndex = 0;
                for (int iColumnIndex = 0; iColumnIndex < dtCPointData.Columns.Count; iColumnIndex++) {
                    if (strExcelCPointTable_ConfigName.Equals(dtCPointData.Columns[iColumnIndex].ColumnName)) {
                        iConfigNameColumnIndex = iColumnIndex;
                    } else {
                        cpointColumnNameList.Add(dtCPointData.Columns[iColumnIndex].ColumnName);
                    }
                }
                cpointTable.ResetColumnNamesFromExcelColumnName(cpointColumnNameList);
                cpointTable.InitDataTableColumns();
                
                int cPointIndex = 0;
                // This loop walks the rows of dtCPointData.
                for (int iColumnIndex = 0; iColumnIndex < dtCPointData.Rows.Count; iColumnIndex++) {
                    string strCPointRelateConfigName = dtCPointData.Rows[iColumnIndex][strExcelCPointTable_ConfigName].ToString();
                    // Rows are matched by configuration name alone. Configurations that share a
                    // name under different components therefore receive the same CPoint rows.
                    if (strConfigName.Equals(strCPointRelateConfigName)) {
                        List<string> cpointData = GetOneRowData(dtCPointData.Rows[iColumnIndex]);
                        cpointData.RemoveAt(iConfigNameColumnIndex);
                        cpointTable.InsertOneRowData(cPointIndex, cpointData);
                        cPointIndex++;
                    }
                }
            }
            configTable.InsertOneChildTable(iConfigRowIndex, cpointTable);
        }
        /// <summary>
        /// Converts every cell to its ToString text in column order, so a DBNull cell becomes an
        /// empty string.
        /// </summary>
        private List<string> GetOneRowData(DataRow onerow) {
            List<string> strArray = new List<string>();
            for (int iColumnIndex = 0; iColumnIndex < onerow.ItemArray.Length; iColumnIndex++) {
                string strValue = onerow.ItemArray[iColumnIndex].ToString();
                strArray.Add(strValue);
            }
            return strArray;
        }
        /// <summary>
        /// Moving on is allowed even before any workbook has been imported.
        /// </summary>
        public override bool IsCanMoveToNext() {
            return true;
        }
        private void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            bool bPageStateChanged = IsCurrentPage && !m_bInit;
            if (bPageStateChanged) {
                m_bInit = true;
            } else {
                m_bInit = false;
            }
        }
    }
}
