/*
 * Loads a cable library from an Excel workbook chosen by the user and fills the cable, core, wire
 * and ribbon-cable tables held by CableWizardData. SelCablePathCmd runs BtnSelCablePath, which
 * opens a file dialog and passes the file to AnalyseXlsFile. AnalyseXlsFile starts Excel through
 * ExcelCableLibInterface and takes one of two paths. The old single-sheet layout goes through
 * AnalyseOldXlsFile and SaveCableWireDataFromOldXls, which read cables, their core rows and wires
 * from one sheet. The newer layout checks each named sheet with CheckMustExistColumn, then fills
 * the tables with SaveCableCoreData, SaveWireData and SaveRibbonCableData and converts units.
 * Every column name comes from stepSettingUI, and the file path is stored on the shared wizard
 * data only when parsing returns 0.
 */
using MelmeTia.Utility;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using MelmeTia.CableWireLibWizard.Steps;
using System.Data;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard.StepsModel
{
    /// <summary>
    /// Wizard page model; wizardData, PropertyChanged and OnPropertyChanged used below come from
    /// CableWizardModelBasePage.
    /// </summary>
    internal class Step02CableLibSettingModel : CableWizardModelBasePage
    {
        public Step02CableLibSettingModel(CableWizardData wizarddata)
            : base(wizarddata)
        {
            // Subscribes to this page's own change notifications; the handler at the end of the
            // class takes no action on this page.
            PropertyChanged += new PropertyChangedEventHandler(OnCurrentPagePropertyChanged);
        }
        public override String DisplayName
        {
            get
            {
                return (RTCSResource.LoadResource("CMM_MENU_Setting"));
            }
        }
        /// <summary>
        /// Reads and writes the path kept on the shared wizard data, so the next step's FilePath
        /// sees the same value.
        /// </summary>
        public String CableFilePath
        {
            get
            {
                return wizardData.CableWireFilePath;
            }
            set
            {
                wizardData.CableWireFilePath = value;
            }

        }
        /// <summary>
        /// Settings view whose Get...Column methods give the Excel column names and grid column
        /// names used in parsing; CheckMustExistColumn and AnalyseOldXlsFile accept null here, but
        /// the Save and Load methods call it without a null check.
        /// </summary>
        public Step02CableLibSetting stepSettingUI
        {
            get
            {
                return m_stepSettingUI;
            }
            set
            {
                m_stepSettingUI = value;
            }
        }

        /// <summary>
        /// Created on first read and cached, so every binding gets the same command instance.
        /// </summary>
        public ICommand SelCablePathCmd
        {
            get
            {
                if (m_selCablePathCmd == null)
                    m_selCablePathCmd = new CommonCommand(BtnSelCablePath);

                return m_selCablePathCmd;
            }
        }
        /// <summary>
        /// Handles the browse button: a dialog result of 0 plus an existing file starts parsing
        /// under a wait cursor. The path is stored and announced only when AnalyseXlsFile returns
        /// 0, but AnalyseXlsFile clears the library tables before it starts, so a failed parse
        /// still leaves the tables empty while the old path stays.
        /// </summary>
        private void BtnSelCablePath()
        {
            string strInitFolder = "";
            string selfilepath;
            string FILTER_XLS = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string title = RTCSResource.LoadResource("CMM_TITLE_Open");

            int iok = FileApiUtility.OpenFileDialog(strInitFolder, "", FILTER_XLS, title, false, out selfilepath);
            if (iok == 0 && System.IO.File.Exists(selfilepath) == true)
            {
                SWApiUtility.SetWaitCursor();
                if (AnalyseXlsFile(selfilepath) == 0)
                {
                    wizardData.CableWireFilePath = selfilepath;
                    // The value was written to wizardData directly and not through the
                    // CableFilePath setter, so the notification is raised by hand to refresh
                    // bindings on CableFilePath.
                    OnPropertyChanged("CableFilePath"); //change CableWireFilePath

                }
                SWApiUtility.SetNormalCursor();

            }
        }
        /// <summary>
        /// Checks the sheets in a fixed order: Cable, Core, Wire, then RibbonCable. It stops at the
        /// first sheet that lacks required columns, shows those columns in a status window and
        /// returns false, so only one sheet's gaps are reported per attempt. When stepSettingUI is
        /// null, empty lists are checked.
        /// </summary>
        private bool CheckMustExistColumn(ExcelCableLibInterface xlCableLib)
        {
            bool bParsed = true;
            List<string> cableMustExistColumns = new List<string>();
            List<string> coreMustExistColumns = new List<string>();
            List<string> wireMustExistColumns = new List<string>();
            List<string> ribbonMustExistColumns = new List<string>();
            if (stepSettingUI != null)
            {
                cableMustExistColumns = stepSettingUI.GetCableRequiredExcelColumn(); ;
                coreMustExistColumns = stepSettingUI.GetCoreRequiredExcelColumn();
                wireMustExistColumns = stepSettingUI.GetWireRequiredExcelColumn();
                ribbonMustExistColumns = stepSettingUI.GetRibbonRequiredExcelColumn();
            }
            List<string> missColumns;
            // missColumns is an out parameter and is reused by each later sheet check.
            if(xlCableLib.IsAllRequiredColumnExist("Cable", cableMustExistColumns, out missColumns) == false)
            {
                List<string> missColumnInfos = new List<string>();
                for (int i = 0; i < missColumns.Count; i++)
                {
                    String strInfo = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + missColumns[i] + ".";
                    missColumnInfos.Add(strInfo);
                }
                // The two empty entries become blank lines that separate the per-column lines from
                // the summary line.
                missColumnInfos.Add("");
                missColumnInfos.Add("");
                // The summary puts the missing count in front of the localized text; for example,
                // two missing columns give "2" followed by the CMM_ImprotExcel_Error text.
                string strErrorInfo = missColumns.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                missColumnInfos.Add(strErrorInfo);

                LibManagerUtilityPage.ImportStatusWin statusWin = new LibManagerUtilityPage.ImportStatusWin();
                statusWin.InitializeListBox(missColumnInfos);
                // Show returns at once, so the import is abandoned whatever the user does in the
                // window.
                statusWin.Show();

                return false;
            }
            if (xlCableLib.IsAllRequiredColumnExist("Core", coreMustExistColumns, out missColumns) == false)
            {
                List<string> missColumnInfos = new List<string>();
                for (int i = 0; i < missColumns.Count; i++)
                {
                    String strInfo = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + missColumns[i] + ".";
                    missColumnInfos.Add(strInfo);
                }
                missColumnInfos.Add("");
                missColumnInfos.Add("");
                string strErrorInfo = missColumns.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                missColumnInfos.Add(strErrorInfo);

                LibManagerUtilityPage.ImportStatusWin statusWin = new LibManagerUtilityPage.ImportStatusWin();
                statusWin.InitializeListBox(missColumnInfos);
                statusWin.Show();

                return false;
            }
            if (xlCableLib.IsAllRequiredColumnExist("Wire", wireMustExistColumns, out missColumns) == false)
            {
                List<string> missColumnInfos = new List<string>();
                for (int i = 0; i < missColumns.Count; i++)
                {
                    String strInfo = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + missColumns[i] + ".";
                    missColumnInfos.Add(strInfo);
                }
                missColumnInfos.Add("");
                missColumnInfos.Add("");
                string strErrorInfo = missColumns.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                missColumnInfos.Add(strErrorInfo);

                LibManagerUtilityPage.ImportStatusWin statusWin = new LibManagerUtilityPage.ImportStatusWin();
                statusWin.InitializeListBox(missColumnInfos);
                statusWin.Show();

                return false;
            }
            if (xlCableLib.IsAllRequiredColumnExist("RibbonCable", ribbonMustExistColumns, out missColumns) == false)
            {
                List<string> missColumnInfos = new List<string>();
                for (int i = 0; i < missColumns.Count; i++)
                {
                    String strInfo = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + missColumns[i] + ".";
                    missColumnInfos.Add(strInfo);
                }
                missColumnInfos.Add("");
                missColumnInfos.Add("");
                string strErrorInfo = missColumns.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                missColumnInfos.Add(strErrorInfo);

                LibManagerUtilityPage.ImportStatusWin statusWin = new LibManagerUtilityPage.ImportStatusWin();
                statusWin.InitializeListBox(missColumnInfos);
                statusWin.Show();

                return false;
            }
            return bParsed;
        }
        /// <summary>
        /// Handles the old layout, where cables, cores and wires share one sheet. The cable, core
        /// and wire required lists are merged without repeats and checked once; ribbon columns are
        /// not part of it. For example, cable [Name, Type] and core [Name, Color] merge to [Name,
        /// Type, Color]. List.Contains compares case-sensitively, so "Name" and "name" would both
        /// be kept. The method returns -1 when columns are missing and 0 otherwise.
        /// </summary>
        private int AnalyseOldXlsFile(ExcelCableLibInterface xlCableLib, string strFilePath)
        {
            List<string> cableMustExistColumns = new List<string>();
            List<string> coreMustExistColumns = new List<string>();
            List<string> wireMustExistColumns = new List<string>();
            if (stepSettingUI != null)
            {
                cableMustExistColumns = stepSettingUI.GetCableRequiredExcelColumn(); ;
                coreMustExistColumns = stepSettingUI.GetCoreRequiredExcelColumn();
                wireMustExistColumns = stepSettingUI.GetWireRequiredExcelColumn();
            }
            List<string> requiredColumnNames = new List<string>();
            for (int i = 0; i < cableMustExistColumns.Count; i++)
            {
                if (requiredColumnNames.Contains(cableMustExistColumns[i]) == false)
                {
                    requiredColumnNames.Add(cableMustExistColumns[i]);
                }
            }
            for (int i = 0; i < coreMustExistColumns.Count; i++)
            {
                if (requiredColumnNames.Contains(coreMustExistColumns[i]) == false)
                {
                    requiredColumnNames.Add(coreMustExistColumns[i]);
                }
            }
            for (int i = 0; i < wireMustExistColumns.Count; i++)
            {
                if (requiredColumnNames.Contains(wireMustExistColumns[i]) == false)
                {
                    requiredColumnNames.Add(wireMustExistColumns[i]);
                }
            }
            List<string> missColumns;
            if (xlCableLib.IsAllRequiredColumnExist(null, requiredColumnNames, out missColumns) == false)
            {
                List<string> missColumnInfos = new List<string>();
                for (int i = 0; i < missColumns.Count; i++)
                {
                    String strInfo = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + missColumns[i] + ".";
                    missColumnInfos.Add(strInfo);
                }
                missColumnInfos.Add("");
                missColumnInfos.Add("");
                string strErrorInfo = missColumns.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                missColumnInfos.Add(strErrorInfo);

                LibManagerUtilityPage.ImportStatusWin statusWin = new LibManagerUtilityPage.ImportStatusWin();
                statusWin.InitializeListBox(missColumnInfos);
                statusWin.Show();

                return -1;
            }
            CableWizardData.ClearLibTables();
            // The method still returns 0 when LoadExcelData gives null or
            // SaveCableWireDataFromOldXls returns false, so the caller accepts the path in those
            // cases.
            DataTable dtMixCableWire = xlCableLib.LoadExcelData(null);
            if (dtMixCableWire != null)
            {
                SaveCableWireDataFromOldXls(dtMixCableWire);
            }
            return 0;
        }
        /// <summary>
        /// Public entry point; returns 0 on success and -1 on failure. Library tables are cleared
        /// first. Once Excel has started, every return path calls EndApplication. If the start
        /// fails, a message is shown and -1 is returned.
        /// </summary>
        public int AnalyseXlsFile(string strFilePath)
        {
            CableWizardData.ClearLibTables();

            ExcelCableLibInterface xlCableLib = new ExcelCableLibInterface(strFilePath);
            if (xlCableLib.startApplication(true) == false)
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                return -1;
            }
            // IsOldExcelData picks the branch; the old-layout path returns here, so it skips the
            // per-sheet checks and the unit conversion below.
            if(xlCableLib.IsOldExcelData() == true)
            {
                int iParseResult = AnalyseOldXlsFile(xlCableLib,  strFilePath);
                xlCableLib.EndApplication();
                return iParseResult;
            }

            if (CheckMustExistColumn(xlCableLib) == false)
            {
                xlCableLib.EndApplication();
                return -1;
            }

            // Sheet names match the ones checked in CheckMustExistColumn, which has already
            // confirmed each sheet's required columns.
            DataTable dtCable = xlCableLib.LoadExcelData("Cable");

            DataTable dtCore = xlCableLib.LoadExcelData("Core");

            DataTable dtWire = xlCableLib.LoadExcelData("Wire");

            DataTable dtRibbon = xlCableLib.LoadExcelData("RibbonCable");
            
            // SaveCableCoreData removes unrequired columns from dtCable and dtCore in place before
            // it copies rows.
            SaveCableCoreData(dtCable, dtCore);
            SaveWireData(dtWire);
            SaveRibbonCableData(dtRibbon);

            // TransformByUnit is called with e_Meter first and the library manager's current unit
            // second. CurTableUnit then records that current unit as the unit of the loaded
            // tables.
            e_UnitType excelUnit = LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit();
            wizardData.TransformByUnit(e_UnitType.e_Meter, excelUnit);
            wizardData.CurTableUnit = excelUnit;

            xlCableLib.EndApplication();
            return 0;
        }
        /// <summary>
        /// Returns the index of the first column whose name matches, ignoring case through ToLower,
        /// or -1 when none matches. For example, columns [Name, COLOR] searched for "color" give 1.
        /// A null strColumnName throws when ToLower is called.
        /// </summary>
        private int FindExcelColumnIndexByColumnName(DataTable dtCableWire, string strColumnName)
        {
            int columnIndex = -1;
            for (int colIndex = 0; colIndex < dtCableWire.Columns.Count; colIndex++)
            {
                if (dtCableWire.Columns[colIndex].ColumnName.ToLower().Equals(strColumnName.ToLower()))
                {
                    columnIndex = colIndex;
                    break;
                }
            }

            return columnIndex;
        }
        /// <summary>
        /// Reads the old mixed sheet. It needs the cable-name column and a cable table with at
        /// least one required column, and otherwise returns false. Wire columns are set up only
        /// when the wire table and its required list exist. Rows are then sorted by their
        /// cable-name cell: an empty cell marks a wire row, and a non-empty one starts a cable.
        /// </summary>
        private bool SaveCableWireDataFromOldXls(DataTable dtCableWire)
        {
            bool paraseResult = true;
            string strColumnName = "";
            strColumnName = stepSettingUI.GetCableNameInCableExcelColumn();
            int columnIndex = FindExcelColumnIndexByColumnName(dtCableWire, strColumnName);
            if (columnIndex == -1)
            {
                return false;
            }

            List<string> reqExcelColumnName = stepSettingUI.GetCableRequiredExcelColumn();
            List<string> arrDataGridColumnName = stepSettingUI.GetCableDataGridColumnNames();            
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableTable != null && reqExcelColumnName.Count > 0)
            {
                cableTable.SortColumnNamesFromXls(reqExcelColumnName, arrDataGridColumnName);
                cableTable.InitDataTableColumns();
            }
            else
            {
                return false;
            }
            List<string> reqWireExcelColumnName = stepSettingUI.GetWireRequiredExcelColumn();
            List<string> arrWireDataGridColumnName = stepSettingUI.GetWireDataGridColumnNames();            
            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
            if (wireTable != null && reqWireExcelColumnName.Count > 0)
            {
                wireTable.SortColumnNamesFromXls(reqWireExcelColumnName, arrWireDataGridColumnName);
                wireTable.InitDataTableColumns();
            }

            // i is passed by ref: the cable loader moves it onto the cable's last core row, and
            // i++ continues after that row. For example, rows [CableA with 2 cores, core, core,
            // wire] give i=0 for the cable, i moved to 2, and i=3 read as a wire.
            for (int i = 0; i < dtCableWire.Rows.Count; i++) 
            {
                // An empty Excel cell arrives as DBNull, whose ToString gives an empty string, so
                // it is taken as a wire row.
                if (dtCableWire.Rows[i].ItemArray[columnIndex].ToString().Equals(""))
                {
                    LoadWireDataFromOldXls(dtCableWire, ref i);
                }
                else
                {
                    LoadCableCoreDataFromOldXls(dtCableWire, ref i);
                }
            }

            return paraseResult;
        }
        private bool LoadWireDataFromOldXls(DataTable dtCableWire, ref int iCurRowIndex)
        {
            List<string> reqWireExcelColumnName = stepSettingUI.GetWireRequiredExcelColumn();
            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);
            // Reads only the row at iCurRowIndex and leaves the index as it is, so each call takes
            // exactly one row.
            object[] dtRowData = dtCableWire.Rows[iCurRowIndex].ItemArray;
            List<object> reqDataValue = new List<object>();


            // The wire's colour cell is found by name and turned into a brush before it is stored.
            string strColorInWire = stepSettingUI.GetSWColorInWireExcelColumn();
            int colorIndexInWire = FindExcelColumnIndexByColumnName(dtCableWire, strColorInWire);
            object dtCellData = "";
            for (int i = 0; i < reqWireExcelColumnName.Count; i++)
            {
                int colIndex = FindExcelColumnIndexByColumnName(dtCableWire, reqWireExcelColumnName[i]);
                if (-1 != colIndex)
                {
                    dtCellData = dtRowData[colIndex];
                    if (colIndex == colorIndexInWire)
                    {
                        dtCellData = SWApiUtility.ConvertBrushNameToBrush(dtCellData.ToString());
                    }
                }
                reqDataValue.Add(dtCellData);
            }

            wireTable.AddOneRowValue(reqDataValue);

            return true;
        }
        /// <summary>
        /// Adds one cable row, attaches a new core table as its child, and reads the cable's core
        /// count from the cable row. It then reads that many following rows as cores, moving
        /// iCurRowIndex forward by ref so the caller skips them. Values are added only for columns
        /// found in the sheet, so a cable row can hold fewer values than there are required
        /// columns.
        /// </summary>
        private bool LoadCableCoreDataFromOldXls(DataTable dtCableWire, ref int iCurRowIndex)
        {
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            List<string> reqExcelColumnName = stepSettingUI.GetCableRequiredExcelColumn();
            object[] dtRowData = dtCableWire.Rows[iCurRowIndex].ItemArray;
            List<object> reqDataValue = new List<object>();
            for (int i = 0; i < reqExcelColumnName.Count; i++)
            {
                int colIndex = FindExcelColumnIndexByColumnName(dtCableWire, reqExcelColumnName[i]);
                if (-1 != colIndex)
                {
                    reqDataValue.Add(dtRowData[colIndex]);
                }                
            }

            int cabletableRow = cableTable.AddOneRowValue(reqDataValue);
            LibraryTableBase coreTable = new CoreLibTable();
            List<string> reqCoreExcelColumnName = stepSettingUI.GetCoreRequiredExcelColumn();
            List<string> arrCoreDataGridColumnName = stepSettingUI.GetCoreDataGridColumnNames();
            string cableNameInCoreColumn = stepSettingUI.GetCableNameInCoreExcelColumn();
            for (int col = 0; col < reqCoreExcelColumnName.Count; col++)
            {
                // Both lists are cut at the same index so each Excel column name stays paired with
                // its grid column name; only the first match is removed.
                if (reqCoreExcelColumnName[col].Equals(cableNameInCoreColumn))//Remove Name of owner
                {
                    arrCoreDataGridColumnName.RemoveAt(col);
                    reqCoreExcelColumnName.RemoveAt(col);
                    break;
                }
            }
            coreTable.SortColumnNamesFromXls(reqCoreExcelColumnName, arrCoreDataGridColumnName);
            coreTable.InitDataTableColumns();

            cableTable.InsertOneChildTable(cabletableRow, coreTable);

            string coreNoInCableColumn = stepSettingUI.GetNoOfCoreColumnInCableExcelColumn();
            int coreNoColumnIndex = FindExcelColumnIndexByColumnName(dtCableWire, coreNoInCableColumn);
            // A blank or non-numeric count makes Convert.ToInt32 throw; the exception is
            // swallowed, the count stays 0, and no core rows are read. "3" gives 3 and "abc" gives
            // 0.
            int corenoInCable = 0;
            try
            {
                if (-1 != coreNoColumnIndex)
                {
                    corenoInCable = Convert.ToInt32(dtRowData[coreNoColumnIndex].ToString());
                }
            }
            catch
            {
            }
            if (corenoInCable > 0)
            {
                string strColorInCore = stepSettingUI.GetSWColorInCoreExcelColumn();
                int colorIndexInCore = FindExcelColumnIndexByColumnName(dtCableWire, strColorInCore);

                // A cable on row 5 with 3 cores reads rows 6, 7 and 8 and leaves iCurRowIndex at
                // 8. A count larger than the rows left makes Rows[iCurRowIndex] throw.
                for (int i = 1; i <= corenoInCable; i++)
                {
                    iCurRowIndex = iCurRowIndex + 1;
                    object[] coredtRowData = dtCableWire.Rows[iCurRowIndex].ItemArray;
                    // ItemArray returns a copy of the row's values, so swapping in the brush
                    // changes only coredtRowData and not the source DataTable.
                    if (-1 != colorIndexInCore && colorIndexInCore < coredtRowData.Length)
                    {
                        object dtCellData = coredtRowData[colorIndexInCore];
                        dtCellData = SWApiUtility.ConvertBrushNameToBrush(dtCellData.ToString());
                        coredtRowData[colorIndexInCore] = dtCellData;
                    }

                    List<object> coreValue = new List<object>();
                    for (int coli = 0; coli < reqCoreExcelColumnName.Count; coli++)
                    {
                        int colIndex = FindExcelColumnIndexByColumnName(dtCableWire, reqCoreExcelColumnName[coli]);
                        if (-1 != colIndex)
                        {
                            coreValue.Add(coredtRowData[colIndex]);
                        }
                    }
                    // The loop runs from 1, so i - 1 places the cores at positions 0 up to count -
                    // 1.
                    coreTable.InsertOneRowData(i - 1, coreValue,null);
                }
            }
            
            return true;
        }
        /// <summary>
        /// Fills the cable table from the Cable sheet and each cable's cores from the Core sheet.
        /// It returns false only when the cable-name column is absent. When the cable table is null
        /// or has no required columns, nothing is saved and the method still returns true.
        /// </summary>
        private bool SaveCableCoreData(DataTable dtCable,DataTable dtCore)
        {
            bool paraseResult = true;
            string strColumnName = "";
            strColumnName = stepSettingUI.GetCableNameInCableExcelColumn();
            int columnIndex = FindExcelColumnIndexByColumnName(dtCable, strColumnName);
            if (columnIndex == -1)
            {
                return false;
            }

            List<string> reqExcelColumnName = stepSettingUI.GetCableRequiredExcelColumn();
            List<string> arrDataGridColumnName = stepSettingUI.GetCableDataGridColumnNames();            
            LibraryTableBase cableTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Cable);
            if (cableTable != null && reqExcelColumnName.Count > 0)
            {
                cableTable.SortColumnNamesFromXls(reqExcelColumnName, arrDataGridColumnName);
                cableTable.InitDataTableColumns();

                // Columns are removed in place, which shifts positions. With columns [Note, Name,
                // Type] and required [Name, Type], Name moves from 1 to 0, so its index is looked
                // up again.
                DeleteDataTableInValidColumns(dtCable, reqExcelColumnName);
                columnIndex = FindExcelColumnIndexByColumnName(dtCable, strColumnName);
                List<string> coreExcelColumnName = stepSettingUI.GetCoreRequiredExcelColumn();
                DeleteDataTableInValidColumns(dtCore, coreExcelColumnName);
                for (int i=0;i<dtCable.Rows.Count;++i)
                {
                    // GetOneRowData orders the values by the required-column list, and
                    // InsertOneRowData places the cable at the same row index it had in the sheet.
                    List<object> reqDataValue = GetOneRowData(dtCable, i, reqExcelColumnName);
                    cableTable.InsertOneRowData(i, reqDataValue,null);
                    // The cable name is matched against each core row's owner cell with an exact,
                    // case-sensitive comparison in SaveCoreData.
                    string strCableInfo = dtCable.Rows[i][columnIndex].ToString();//Cable Name
                    SaveCoreData(cableTable, i, strCableInfo, dtCore);
                }                
            }

            return paraseResult;
        }
        /// <summary>
        /// Builds the core table for one cable. It scans every row of dtCore and keeps the rows
        /// whose owner-name value equals strCableNameInCableTable, so the total work grows with
        /// cables times core rows. The Excel name list is copied before the owner column is
        /// removed, so reading still uses the full list, while the grid list from stepSettingUI is
        /// cut at the same index.
        /// </summary>
        private bool SaveCoreData(LibraryTableBase cableLibTable, int iCableRowIndex, string strCableNameInCableTable, DataTable dtCore)
        {
            bool paraseResult = true;
            LibraryTableBase coreTable = new CoreLibTable();
            List<string> reqExcelColumnName = stepSettingUI.GetCoreRequiredExcelColumn();
            List<string> arrDataGridColumnName = stepSettingUI.GetCoreDataGridColumnNames();
            // As in the old layout, the owner-name column only matches cores to their cable and is not
            // kept in the core table: the Excel save writes the cable name in front of the core columns.
            List<string> arrCoreExcelColumnName = new List<string>(reqExcelColumnName);
            int iOwnerColIndex = arrCoreExcelColumnName.IndexOf(stepSettingUI.GetCableNameInCoreExcelColumn());
            if (iOwnerColIndex != -1)
            {
                arrCoreExcelColumnName.RemoveAt(iOwnerColIndex);
                arrDataGridColumnName.RemoveAt(iOwnerColIndex);
            }
            coreTable.SortColumnNamesFromXls(arrCoreExcelColumnName, arrDataGridColumnName);
            coreTable.InitDataTableColumns();

            cableLibTable.InsertOneChildTable(iCableRowIndex, coreTable);

            //Find color Column
            string strColumnName = "";
            strColumnName = stepSettingUI.GetSWColorInCoreExcelColumn();
            // Both indices are taken against the full required list because GetOneRowData returns
            // one value per name in that list. fileterColIndex comes from the same lookup as
            // iOwnerColIndex, so the RemoveAt inside the filter always has a valid index.
            int colorColumnIndex = reqExcelColumnName.IndexOf(strColumnName);

            string strFilteColumnName = "";
            strFilteColumnName = stepSettingUI.GetCableNameInCoreExcelColumn();
            int fileterColIndex = reqExcelColumnName.IndexOf(strFilteColumnName);

            for (int i = 0; i < dtCore.Rows.Count; i++)
            {
                List<object> reqDataValue = GetOneRowData(dtCore, i, reqExcelColumnName);


                //Filter
                if (-1 != fileterColIndex && fileterColIndex < reqDataValue.Count )
                {
                    if (reqDataValue[fileterColIndex].ToString().Equals(strCableNameInCableTable))
                    {
                        if (-1 != colorColumnIndex && colorColumnIndex < reqDataValue.Count)
                        {
                            object dtCellData = reqDataValue[colorColumnIndex];
                            dtCellData = SWApiUtility.ConvertBrushNameToBrush(dtCellData.ToString());
                            reqDataValue[colorColumnIndex] = dtCellData;
                        }
                        // The owner value is removed after the colour conversion, so the remaining
                        // values line up with the core table's columns, which have no owner
                        // column.
                        reqDataValue.RemoveAt(iOwnerColIndex);
                        coreTable.InsertOneRowData(i, reqDataValue,null);
                    }
                }
            }

            cableLibTable.InsertOneChildTable(iCableRowIndex, coreTable);

            return paraseResult;
        }

        /// <summary>
        /// Fills the wire table from the Wire sheet. Columns are set up only when the table exists
        /// and the required list is not empty, and rows are copied whenever the table exists. The
        /// colour index matches positions in reqDataValue because both follow the required-column
        /// list. Each row keeps its sheet index, and the method returns true.
        /// </summary>
        private bool SaveWireData(DataTable dtWire)
        {
            bool paraseResult = true;
            
            List<string> reqWireExcelColumnName = stepSettingUI.GetWireRequiredExcelColumn();
            List<string> arrWireDataGridColumnName = stepSettingUI.GetWireDataGridColumnNames();            
            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.Wire);            
            if (wireTable != null && reqWireExcelColumnName.Count > 0)
            {
                wireTable.SortColumnNamesFromXls(reqWireExcelColumnName, arrWireDataGridColumnName);
                wireTable.InitDataTableColumns();
            }

            string strColorColumnName = stepSettingUI.GetSWColorInWireExcelColumn();
            int colorColumnIndex = reqWireExcelColumnName.IndexOf(strColorColumnName);
            if (wireTable != null)
            {

                for (int i = 0; i < dtWire.Rows.Count; i++)
                {
                    List<object> reqDataValue = GetOneRowData(dtWire, i, reqWireExcelColumnName);
                    if (-1 != colorColumnIndex && colorColumnIndex < reqDataValue.Count)
                    {
                        object dtCellData = reqDataValue[colorColumnIndex];
                        dtCellData = SWApiUtility.ConvertBrushNameToBrush(dtCellData.ToString());
                        reqDataValue[colorColumnIndex] = dtCellData;
                    }
                    wireTable.InsertOneRowData(i, reqDataValue,null);
                }
            }
            return paraseResult;
        }
        /// <summary>
        /// Follows the same steps as SaveWireData, but uses the ribbon column lists, the ribbon
        /// colour column and the RibbonCable table.
        /// </summary>
        private bool SaveRibbonCableData(DataTable dtRibbon)
        {
            bool paraseResult = true;
            
            List<string> reqWireExcelColumnName = stepSettingUI.GetRibbonRequiredExcelColumn();
            List<string> arrWireDataGridColumnName = stepSettingUI.GetRibbonDataGridColumnNames();            
            LibraryTableBase wireTable = CableWizardData.GetLibTableByType((int)LibraryItemType.RibbonCable);            
            if (wireTable != null && reqWireExcelColumnName.Count > 0)
            {
                wireTable.SortColumnNamesFromXls(reqWireExcelColumnName, arrWireDataGridColumnName);
                wireTable.InitDataTableColumns();
            }

            string strColorColumnName = stepSettingUI.GetSWColorInRibbonExcelColumn();
            int colorColumnIndex = reqWireExcelColumnName.IndexOf(strColorColumnName);
            if (wireTable != null)
            {
                for (int i = 0; i < dtRibbon.Rows.Count; i++)
                {
                    List<object> reqDataValue = GetOneRowData(dtRibbon, i, reqWireExcelColumnName);
                    if (-1 != colorColumnIndex && colorColumnIndex < reqDataValue.Count)
                    {
                        object dtCellData = reqDataValue[colorColumnIndex];
                        dtCellData = SWApiUtility.ConvertBrushNameToBrush(dtCellData.ToString());
                        reqDataValue[colorColumnIndex] = dtCellData;
                    }
                    wireTable.InsertOneRowData(i, reqDataValue,null);
                }
            }
            return paraseResult;
        }
        /// <summary>
        /// Returns one value per requested name, in the order requested, matching column names
        /// without regard to case; a name missing from the table yields an empty string, so the
        /// result length equals the list length. For example, requested [Type, Name] against
        /// columns [name, TYPE] with row [C1, T1] gives [T1, C1].
        /// </summary>
        private List<object> GetOneRowData(DataTable dtData,int iCurRowIndex,List<string> arrReqExcelColumnName)
        {
            List<object> reqDataValue = new List<object>();
            for (int i = 0; i < arrReqExcelColumnName.Count; i++)
            {
                string reqColumnName = arrReqExcelColumnName[i];
                int iReqColindex = -1;
                for (int colindex = 0; colindex < dtData.Columns.Count; colindex++)
                {
                    if (dtData.Columns[colindex].ColumnName.ToLower().Equals(reqColumnName.ToLower()))
                    {
                        iReqColindex = colindex;
                        break;
                    }
                }
                object dtCellData = "";
                if (iReqColindex != -1)
                {
                    dtCellData = dtData.Rows[iCurRowIndex].ItemArray[iReqColindex];
                }
                reqDataValue.Add(dtCellData);               
            }
            return reqDataValue;
        }
        /// <summary>
        /// Removes every column whose name, ignoring case, is not in arrReqExcelColumnName;
        /// bIsDelete turns true when the column is found, meaning it is kept. Names are gathered
        /// first because removing columns while indexing through them would skip the next column.
        /// </summary>
        private int DeleteDataTableInValidColumns(DataTable dtData, List<string> arrReqExcelColumnName)
        {
            List<string> deleteColumnName = new List<string>();
            for (int i = 0; i < dtData.Columns.Count; ++i)
            {
                string strColumnName = dtData.Columns[i].ColumnName;
                bool bIsDelete = false;
                for (int j = 0; j < arrReqExcelColumnName.Count; j++)
                {
                    if (arrReqExcelColumnName[j].ToLower().Equals(strColumnName.ToLower()))
                    {
                        bIsDelete = true;
                        break;
                    }
                }
                if (bIsDelete == false)
                    deleteColumnName.Add(strColumnName);                
            }
            for (int k = 0; k < deleteColumnName.Count; k++)
            {
                dtData.Columns.Remove(deleteColumnName[k]);
            }
            return 0;
        }
        /// <summary>
        /// The stored path is written by BtnSelCablePath only after a successful parse, or through
        /// the path setters. File.Exists returns false for a null or empty path, so the wizard
        /// cannot move on before a file is chosen.
        /// </summary>
        public override bool IsCanMoveToNext()
        {
            if (System.IO.File.Exists(wizardData.CableWireFilePath) == false)
            {
                return false;
            }
			else
			{
				return true;
			}
        }

        private void OnCurrentPagePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Set on the first read of SelCablePathCmd.
        /// </summary>
        private CommonCommand m_selCablePathCmd;

        private Step02CableLibSetting m_stepSettingUI = null;
    }
}
