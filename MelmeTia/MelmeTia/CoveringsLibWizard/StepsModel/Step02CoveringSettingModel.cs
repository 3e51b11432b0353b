/*
 * Imports a covering library from an Excel workbook into the wizard's library tables. The target
 * is the table chosen in SelTableTxt: either the piping covering table or the electrical covering
 * table. A button command opens a file dialog, records the path as the last used one, and calls
 * AnalyseXlsFile. That method starts Excel, checks the required columns against names supplied by
 * the attached Step02CoveringSetting control, loads the sheets and passes them to the save
 * routines. These remove unlisted columns, copy each row into the library table in the control's
 * column order and, for piping, give every covering row a child table of its matching material
 * rows. The selection, the last used paths and the library tables live on CoveringsWizardData,
 * which Step03CovLibTableModel also reads for SelTableTxt.
 */
using MelmeTia.CoveringsLibWizard.Steps;
using MelmeTia.LibManagerUtilityPage;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace MelmeTia.CoveringsLibWizard.StepsModel
{
    /// <summary>
    /// View model for the settings step: it turns a chosen workbook into library table rows and
    /// decides whether the wizard may move on.
    /// </summary>
    class Step02CoveringSettingModel : CoveringWizardModelBasePage
    {
        /*Command*/
        private CommonCommand m_selCoveringPathCmd;

        //控件
        private Step02CoveringSetting m_stepSettingUI;

        /// <summary>
        /// Listens to its own PropertyChanged, so the table list is rebuilt whenever any property
        /// notification arrives while this page is the current one.
        /// </summary>
        public Step02CoveringSettingModel(CoveringsWizardData wizarddata) : base(wizarddata)
        {
            this.PropertyChanged += OnCurrentPagePropertyChanged;
        }

        public override string DisplayName 
        {
            get
            {
                return Resources.RTCSResource.LoadResource("CMM_MENU_Setting");
            }
        }

        /// <summary>
        /// Routes to ElecCoveringFilePath only when the selected table text equals the electrical
        /// covering resource text, ignoring case. The piping table, any other text and a null
        /// selection all read and write CoveringFilePath.
        /// </summary>
        public string CableFilePath
        {
            get
            {
                if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                {
                    return wizardData.ElecCoveringFilePath;
                }
                else
                {
                    return wizardData.CoveringFilePath;
                }
            }
            set
            {
                if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                {
                    wizardData.ElecCoveringFilePath = value;
                }
                else
                {
                    wizardData.CoveringFilePath = value;
                }
            }
        }

        /// <summary>
        /// The save routines call into this control without a null test, so it must be assigned
        /// before a workbook is analysed.
        /// </summary>
        public Step02CoveringSetting stepSettingUI
        {
            get { return m_stepSettingUI; }
            set { m_stepSettingUI = value; }
        }

        private ReadOnlyCollection<string> m_TableList;
        /// <summary>
        /// Filled by OnCurrentPagePropertyChanged; assigning through the setter raises no change
        /// notification.
        /// </summary>
        public ReadOnlyCollection<string> TableList
        {
            get
            {
                return m_TableList;
            }
            set
            {
                m_TableList = value;
            }
        }

        /// <summary>
        /// Reads and writes the selection kept on CoveringsWizardData, so a change here is seen by
        /// every other step that reads it.
        /// </summary>
        public string SelTableTxt
        {
            get
            {
                return CoveringsWizardData.SelTableTxt;
            }
            set
            {
                CoveringsWizardData.SelTableTxt = value;
            }
        }

        /// <summary>
        /// 检查Excel中是否包含当前所选表需要的所有列，缺少时显示缺少的列
        /// </summary>
        /// <returns>所有必需列都存在时返回true</returns>
        private bool CheckRequiredColumnExistInExcel(ExcelCoveringLibInterface xlCableLib)
        {
            // bExist is never set to false; each failure path returns false directly instead.
            bool bExist = true;
            List<string> arrMissingExcelColumn;
            List<string> arrCoveringColumn = new List<string>();
            List<string> arrElecCoveringColumn = new List<string>();
            List<string> arrMaterialColumn = new List<string>();
            // Without an attached control the three required-column lists stay empty and are
            // passed to the checks as they are.
            if (m_stepSettingUI != null)
            {
                arrCoveringColumn = m_stepSettingUI.GetCoveringExcelColumnNames();
                arrMaterialColumn = m_stepSettingUI.GetMaterialExcelColumnNames();
                arrElecCoveringColumn = m_stepSettingUI.GetElecCoveringExcelColumnNames();
            }

            // Only the piping and electrical selections are checked; any other selection text
            // skips the checks and the method returns true.
            if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
            {
                // The Material sheet is checked only when the Covering sheet passes, so one failed
                // import reports the missing columns of one sheet at most.
                if (!xlCableLib.IsAllRequiredColumnExist("Covering", arrCoveringColumn, out arrMissingExcelColumn))
                {
                    List<string> arrMsgs = new List<string>();
                    for (int iMissingColumn = 0; iMissingColumn < arrMissingExcelColumn.Count; iMissingColumn++)
                    {
                        // With two missing columns A and B, the list shown is the missing-column
                        // text followed by "A.", then by "B.", two blank lines, and "2" followed
                        // by the import error text.
                        string strMsg = Resources.RTCSResource.LoadResource("CMM_MISSING_COLUMN") + arrMissingExcelColumn[iMissingColumn] + ".";
                        arrMsgs.Add(strMsg);
                    }
                    arrMsgs.Add("");
                    arrMsgs.Add("");
                    string strEndMsg = arrMissingExcelColumn.Count.ToString() +
                                       Resources.RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                    arrMsgs.Add(strEndMsg);

                    ImportStatusWin importStatusWin = new ImportStatusWin();
                    importStatusWin.InitializeListBox(arrMsgs);
                    importStatusWin.Show();

                    // Clearing the last used piping path makes IsCanMoveToNext refuse to leave the
                    // step, because File.Exists returns false for an empty path.
                    CoveringsWizardData.lastUsedPipingFilePath = "";

                    return false;
                }
                else if (!xlCableLib.IsAllRequiredColumnExist("Material", arrMaterialColumn, out arrMissingExcelColumn))
                {
                    List<string> arrMsgs = new List<string>();
                    for (int iMissingColumn = 0; iMissingColumn < arrMissingExcelColumn.Count; iMissingColumn++)
                    {
                        string strMsg = Resources.RTCSResource.LoadResource("CMM_MISSING_COLUMN") + arrMissingExcelColumn[iMissingColumn] + ".";
                        arrMsgs.Add(strMsg);
                    }
                    arrMsgs.Add("");
                    arrMsgs.Add("");
                    string strEndMsg = arrMissingExcelColumn.Count.ToString() +
                                       Resources.RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                    arrMsgs.Add(strEndMsg);

                    ImportStatusWin importStatusWin = new ImportStatusWin();
                    importStatusWin.InitializeListBox(arrMsgs);
                    importStatusWin.Show();

                    CoveringsWizardData.lastUsedPipingFilePath = "";

                    return false;
                }
            }
            else if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
            {
                // The electrical covering table needs only the single ElectricalCovering sheet.
                if (!xlCableLib.IsAllRequiredColumnExist("ElectricalCovering", arrElecCoveringColumn, out arrMissingExcelColumn))
                {
                    List<string> arrMsgs = new List<string>();
                    for (int iMissingColumn = 0; iMissingColumn < arrMissingExcelColumn.Count; iMissingColumn++)
                    {
                        string strMsg = Resources.RTCSResource.LoadResource("CMM_MISSING_COLUMN") + arrMissingExcelColumn[iMissingColumn] + ".";
                        arrMsgs.Add(strMsg);
                    }
                    arrMsgs.Add("");
                    arrMsgs.Add("");
                    string strEndMsg = arrMissingExcelColumn.Count.ToString() +
                                       Resources.RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                    arrMsgs.Add(strEndMsg);

                    ImportStatusWin importStatusWin = new ImportStatusWin();
                    importStatusWin.InitializeListBox(arrMsgs);
                    importStatusWin.Show();

                    // Clearing this path blocks moving to the next step while the electrical table
                    // is selected.
                    CoveringsWizardData.lastUsedElectricalFilePath = "";

                    return false;
                }
            }

            return bExist;
        }

        /// <summary>
        /// Returns 0 on success and -1 on any failure. The library tables are cleared first, so a
        /// failed import leaves them empty rather than holding rows from an earlier file.
        /// </summary>
        public int AnalyseXlsFile(string strFilePath)
        {
            string strMessage = "";
            CoveringsWizardData.ClearLibTables();

            ExcelCoveringLibInterface xlCableLib = new ExcelCoveringLibInterface(strFilePath);
            // If Excel cannot be started, the missing-Excel message is shown and the method
            // returns without calling EndApplication.
            if (!xlCableLib.startApplication(true))
            {
                MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                return -1;
            }

            // After Excel has started, each return path calls EndApplication before leaving.
            if (!CheckRequiredColumnExistInExcel(xlCableLib))
            {
                xlCableLib.EndApplication();
                return -1;
            }

            e_UnitType curLibrary_unit;
            if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
            {
                DataTable dtCovering = xlCableLib.LoadData("Covering");
                DataTable dtMaterial = xlCableLib.LoadData("Material");

                // Both sheets must load. Otherwise the warning names whichever of Covering and
                // Material could not be read, or both.
                if (dtCovering != null && dtMaterial != null)
                {
                    SaveData(dtCovering, dtMaterial);
                    // The file path is stored only after the rows have been saved.
                    wizardData.CoveringFilePath = strFilePath;
                }
                else
                {
                    if (dtCovering == null && dtMaterial == null)
                    {
                        strMessage = string.Format(Resources.RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheets"), "Covering", "Material",
                            Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"));
                    }
                    else if (dtCovering == null)
                    {
                        strMessage = string.Format(Resources.RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheet"), "Covering",
                            Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"));
                    }
                    else if (dtMaterial == null)
                    {
                        strMessage = string.Format(Resources.RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheet"), "Material",
                            Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"));
                    }
                    MessageBox.Show(strMessage, Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);

                    // The control's path field and the last used piping path are both cleared, so
                    // the step cannot be left with a rejected file.
                    m_stepSettingUI.ClearFilePathContents();
                    CoveringsWizardData.lastUsedPipingFilePath = "";

                    xlCableLib.EndApplication();
                    return -1;
                }
            }
            else if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
            {
                DataTable dtElecCovering = xlCableLib.LoadData("ElectricalCovering");
                if (dtElecCovering != null)
                {
                    SaveElectricalCoveringData(dtElecCovering);
                    wizardData.ElecCoveringFilePath = strFilePath;
                }
                else
                {
                    strMessage = string.Format(Resources.RTCSResource.LoadResource("CVLW_Invalid_Excel_Sheet"), "ElectricalCovering",
                        Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"));
                    MessageBox.Show(strMessage, Resources.RTCSResource.LoadResource("CMM_MessageBox_Caption"), MessageBoxButton.OK, MessageBoxImage.Warning);

                    m_stepSettingUI.ClearFilePathContents();
                    CoveringsWizardData.lastUsedElectricalFilePath = "";
                    xlCableLib.EndApplication();
                    return -1;
                }
            }
            // Imported values are converted from meters to the library manager's current unit,
            // which is then recorded as the table unit. This step also runs when the selection
            // matches neither table and nothing was loaded.
            curLibrary_unit=LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
            wizardData.TransformByUnit(e_UnitType.e_Meter, curLibrary_unit);
            wizardData.CurTableUnit = curLibrary_unit;
            xlCableLib.EndApplication();

            return 0;
        }

        /// <summary>
        /// Prepares the electrical covering library table: it sets the column order from the
        /// control's Excel and data grid name lists and creates the columns. Each workbook row is
        /// then written at the same row index, with its values in the order of the required Excel
        /// columns. Returns 0.
        /// </summary>
        private int SaveElectricalCoveringData(DataTable dtElecCovering)
        {
            /*
             * 注意：这里只是根据配置文件中的指定设置列信息和导入列的数据。
             */
            List<string> arrReqExcelColumnName = m_stepSettingUI.GetElecCoveringExcelColumnNames();
            // The data grid name list is paired with the Excel name list by
            // SortColumnNamesFromXls.
            List<string> arrReqDataGridColumnName = m_stepSettingUI.GetElecCoveringDataGridColumnNames();
            LibraryTableBases elecCoveringLibTable = CoveringsWizardData.GetLibTableByType((int)(LibraryItemType.ElectricCovering));
            elecCoveringLibTable.SortColumnNamesFromXls(arrReqExcelColumnName, arrReqDataGridColumnName);
            elecCoveringLibTable.InitDataTableColumns();
            string strCurColumnID = "";
            if (m_stepSettingUI != null)
            {
                strCurColumnID = m_stepSettingUI.GetElecCoveringIDColumn();
            }

            // 删除导入excel中当配置文件不需要列的数据
            DeleteDataTableInValidColumns(dtElecCovering, arrReqExcelColumnName);

            // The source row index is reused as the target row index, so the library table keeps
            // the workbook's row order.
            for (int iRow = 0; iRow < dtElecCovering.Rows.Count; iRow++)
            {
                DataRow dataRow = dtElecCovering.Rows[iRow];
                List<string> arrOneRowData = GetOneRowData(dtElecCovering, iRow, arrReqExcelColumnName);

                elecCoveringLibTable.InsertOneRowData(iRow, arrOneRowData, null);
            }

            return 0;
        }

        /// <summary>
        /// Copies the Covering rows into the covering library table. For each covering row it also
        /// builds a child table from the Material rows that carry the same covering ID. Returns 0.
        /// </summary>
        private int SaveData(DataTable dtCovering, DataTable dtMaterial)
        {
            /*
             * 注意：这里只是根据配置文件中的指定设置列信息和导入列的数据。
             */
            List<string> arrCoveringExcelColumnName = m_stepSettingUI.GetCoveringExcelColumnNames();
            List<string> arrCoveringDataGridColumnName = m_stepSettingUI.GetCoveringDataGridColumnNames();
            LibraryTableBases coveringLibTable = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
            coveringLibTable.SortColumnNamesFromXls(arrCoveringExcelColumnName, arrCoveringDataGridColumnName);
            coveringLibTable.InitDataTableColumns();
            string strCurColumnID = "";
            if (m_stepSettingUI != null)
            {
                // The covering ID column must be one of the required covering Excel columns.
                // Unlisted columns are removed below, before the ID is read from each row.
                strCurColumnID = m_stepSettingUI.GetCoveringIDColumn();
            }

            // 删除导入excel中当配置文件不需要列的数据
            DeleteDataTableInValidColumns(dtCovering, arrCoveringExcelColumnName);

            // 删除导入excel中当配置文件不需要列的数据
            List<string> arrMaterialExcelColumnName = m_stepSettingUI.GetMaterialExcelColumnNames();
            // This uses the full material column list, so the covering ID column of the Material
            // sheet survives here if it is listed. SaveMaterialData removes that ID from its own
            // copy of the list afterwards.
            DeleteDataTableInValidColumns(dtMaterial, arrMaterialExcelColumnName);

            for (int iRow = 0; iRow < dtCovering.Rows.Count; iRow++)
            {
                DataRow dataRow = dtCovering.Rows[iRow];
                List<string> arrOneRowData = GetOneRowData(dtCovering, iRow, arrCoveringExcelColumnName);

                coveringLibTable.InsertOneRowData(iRow, arrOneRowData, null);

                // This ID selects the material rows for this covering row. Each call to
                // SaveMaterialData scans every Material row, so the cost grows with covering rows
                // times material rows.
                string strCoverID = dataRow[strCurColumnID].ToString();
                SaveMaterialData(iRow, coveringLibTable, strCoverID, dtMaterial);
            }
            return 0;
        }

        /// <summary>
        /// Builds a new material table for one covering row and attaches it as that row's child
        /// table. The child is attached even when dtMaterial is null or no row matches, in which
        /// case it has no rows.
        /// </summary>
        private void SaveMaterialData(int iCoverRow, LibraryTableBases libCoverTable, string strCurCoverID, DataTable dtMaterial)
        {
            LibraryTableBases materialLibTable = new MaterialLibTable();

            if (dtMaterial != null)
            {
                string strCoverIDExcel = "";
                if (m_stepSettingUI != null)
                {
                    strCoverIDExcel = m_stepSettingUI.GetCoveringIDColumnInMaterialTable();
                }

                string strCoverIDDataGrid = m_stepSettingUI.GetCoverIDDataGridColumnInMaterialTable();

                List<string> arrMaterialExcelColumnName = m_stepSettingUI.GetMaterialExcelColumnNames();
                // The covering ID column is taken out of both name lists, so the child rows store
                // only the material columns and not the link back to the covering.
                arrMaterialExcelColumnName.Remove(strCoverIDExcel);
                List<string> arrMaterialDataGridColumnName = m_stepSettingUI.GetMaterialDataGridColumnNames();
                arrMaterialDataGridColumnName.Remove(strCoverIDDataGrid);

                materialLibTable.SortColumnNamesFromXls(arrMaterialExcelColumnName, arrMaterialDataGridColumnName);
                materialLibTable.InitDataTableColumns();

                // materialLibTable中的行索引
                int iCurCoverRow = 0;
                for (int iRow = 0; iRow < dtMaterial.Rows.Count; iRow++)
                {
                    DataRow dataRow = dtMaterial.Rows[iRow];

                    // Rows are matched on the ID text compared exactly, including case; "c1" does
                    // not match "C1".
                    string strCoverID = dataRow[strCoverIDExcel].ToString();
                    if (strCurCoverID.Equals(strCoverID))
                    {
                        List<string> arrOneRowData = GetOneRowData(dtMaterial, iRow, arrMaterialExcelColumnName);

                        // Matching rows are packed from index 0 in the child table, whatever their
                        // position in the sheet. For example, matches at sheet rows 3 and 7 become
                        // child rows 0 and 1.
                        materialLibTable.InsertOneRowData(iCurCoverRow, arrOneRowData, null);
                        iCurCoverRow++;
                    }
                }
            }

            libCoverTable.InsertOneChildTable(iCoverRow, materialLibTable);
        }


        /// <summary>
        /// Removes from dtData every column whose name is not in the required list, comparing names
        /// case-insensitively. Columns Name, Size and Note with required names "name" and "size"
        /// leave Name and Size. Returns 0.
        /// </summary>
        private int DeleteDataTableInValidColumns(DataTable dtData, List<string> arrReqExcelColumnName)
        {
            List<string> arrInValidColumns = new List<string>();
            for (int iCol = 0; iCol < dtData.Columns.Count; iCol++)
            {
                string strCurColName = dtData.Columns[iCol].ColumnName;
                bool bInArray = false;
                for (int iArrIndex = 0; iArrIndex < arrReqExcelColumnName.Count; iArrIndex++)
                {
                    if (arrReqExcelColumnName[iArrIndex].ToLower().Equals(strCurColName.ToLower()))
                    {
                        bInArray = true;
                        break;
                    }
                }

                if (bInArray == false)
                {
                    // Names are gathered first and removed in a second loop, because removing
                    // while indexing forward would shift the columns and skip the one after each
                    // removal.
                    arrInValidColumns.Add(strCurColName);
                }
            }

            for (int iInValidCol = 0; iInValidCol < arrInValidColumns.Count; iInValidCol++)
            {
                dtData.Columns.Remove(arrInValidColumns[iInValidCol]);
            }
            return 0;
        }

        /// <summary>
        /// Returns one row's values in the order of the required name list, not in the sheet's
        /// column order. With required [Size, Name] and sheet columns Name and Size holding "A" and
        /// "10", the result is ["10", "A"].
        /// </summary>
        private List<string> GetOneRowData(DataTable dtData, int iCurRowIndex, List<string> arrReqExcelColumnName)
        {
            List<string> arrOneRowData = new List<string>();
            for (int iNeedColIndex = 0; iNeedColIndex < arrReqExcelColumnName.Count; iNeedColIndex++)
            {
                string strColName = arrReqExcelColumnName[iNeedColIndex];

                // 由于在 DeleteDataTableInValidColumns 中已经删除所有无效的列，因此这里只使用导入列的值
                // 并且通过动态配置文件中的关系来获取数据，对导入数据所对应的excel列顺序不做要求。
                int iColIndex = -1;
                for (int iColIndexInExcel = 0; iColIndexInExcel < dtData.Columns.Count; iColIndexInExcel++)
                {
                    // Names are compared case-insensitively, the same way
                    // DeleteDataTableInValidColumns keeps columns.
                    if (dtData.Columns[iColIndexInExcel].ColumnName.ToLower().Equals(strColName.ToLower()))
                    {
                        iColIndex = iColIndexInExcel;
                        break;
                    }
                }
                string strColVal = "";
                // A required column missing from the sheet yields an empty string, so the result
                // always has one entry per required name.
                if (iColIndex != -1)
                {
                    strColVal = dtData.Rows[iCurRowIndex].ItemArray[iColIndex].ToString();
                }
                arrOneRowData.Add(strColVal);
            }

            return arrOneRowData;
        }

        /// <summary>
        /// The command is created on first read and the same instance is returned afterwards.
        /// </summary>
        public ICommand SelCoveringPathCmd
        {
            get
            {
                if (m_selCoveringPathCmd == null)
                {
                    m_selCoveringPathCmd = new CommonCommand(BtnSelCoveringPath, null);
                }
                return m_selCoveringPathCmd;
            }
        }

        private void BtnSelCoveringPath()
        {
            string strPath = "";
            string sFilePath = null;
            string strFilter = Resources.RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strCaption = Resources.RTCSResource.LoadResource("CMM_TITLE_Open");
            // The dialog starts with an empty initial path and an empty default file name; the
            // chosen file is used only when the call returns 0 and the file exists.
            int iRet = FileApiUtility.OpenFileDialog(strPath, "", strFilter, strCaption, false, out sFilePath);

            if (iRet == 0 && File.Exists(sFilePath))
            {
                SWApiUtility.SetWaitCursor();
                // The last used path is recorded before the analysis so that the failure paths in
                // AnalyseXlsFile can clear it again.
                if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
                {
                    CoveringsWizardData.lastUsedPipingFilePath = sFilePath;
                }
                else if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true) == 0)
                {
                    CoveringsWizardData.lastUsedElectricalFilePath = sFilePath;
                }

                int bRet = AnalyseXlsFile(sFilePath);
                if (bRet == 0)
                {
                    // AnalyseXlsFile already stored the path on the wizard data. Setting it again
                    // and raising the notification lets bindings on CableFilePath show the new
                    // file.
                    CableFilePath = sFilePath;
                    OnPropertyChanged("CableFilePath");
                }
                SWApiUtility.SetNormalCursor();
            }
        }
        /// <summary>
        /// Allows moving on only while the last used path for the selected table names an existing
        /// file. Failed column and sheet checks clear that path, and any other selection always
        /// returns false.
        /// </summary>
        public override bool IsCanMoveToNext()
        {
            bool bIsPipingFileExists = File.Exists(CoveringsWizardData.lastUsedPipingFilePath);
            bool bIsElectricalFileExists = File.Exists(CoveringsWizardData.lastUsedElectricalFilePath);

            if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"), true) == 0)
            {
                if (bIsPipingFileExists)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else if (string.Compare(CoveringsWizardData.SelTableTxt, Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"), true)==0)
            {
                if (bIsElectricalFileExists)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Rebuilds the table list each time a property notification arrives on the current page.
        /// With routing on, both tables are offered; with only electricals on, only the electrical
        /// table; otherwise the list is empty.
        /// </summary>
        private void OnCurrentPagePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (IsCurrentPage)
            {
                List<string> tableList = new List<string>();
                if (SWApiUtility.IsRoutingOn())
                {
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_PipingCoveringTable"));
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"));
                }
                else if (SWApiUtility.IsSWElectricalsOn())
                {
                    tableList.Add(Resources.RTCSResource.LoadResource("CVLW_Page3_ElecCoveringTable"));
                }

                m_TableList = new ReadOnlyCollection<string>(tableList);
                // A null selection defaults to the first offered table. A selection that is
                // already set is kept even if it is not in the new list.
                if (CoveringsWizardData.SelTableTxt == null)
                {
                    if (tableList.Count > 0)
                    {
                        CoveringsWizardData.SelTableTxt = tableList[0];
                    }
                }
            }

        }
    }
}
