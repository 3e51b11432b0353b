/*
 * Moves library tables between an Excel workbook and DataTables through Excel COM interop.
 * startApplication starts a hidden Excel instance and either opens the workbook at m_strExcelPath
 * or creates an empty one. EndApplication releases that instance, and the sheet helpers all work
 * on the held workbook, so they must run between those two calls. Reading treats row 1 as a header
 * row, scanned rightward from column 1 until the first empty cell, and LoadData turns a sheet into
 * a string-column DataTable. The two save methods take tables from PipingLibWizardData, flatten
 * each child level into one sheet keyed by the parent name, write them with
 * SaveLibraryDataToExcel, then save and close the workbook.
 */
using System;
using System.IO;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using MelmeTia.Utility;
using MelmeTia.Resources;
using System.Windows;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    /// <summary>
    /// Holds one Excel application and workbook in m_xApp and m_xBook from startApplication until
    /// EndApplication; every worksheet helper dereferences m_xBook.
    /// </summary>
    internal class ExcelPipingLibInterface
    {
        /// <summary>
        /// Only records the path; nothing is opened until startApplication(true) is called.
        /// </summary>
        public ExcelPipingLibInterface(string strPath)
        {
            m_strExcelPath = strPath;
        }

        /// <summary>
        /// Leaves m_strExcelPath null, so before opening a file either assign m_strExcelPath or use
        /// startApplication(false) for a blank workbook.
        /// </summary>
        public ExcelPipingLibInterface()
        { 
        }

        /// <summary>
        /// Starts Excel only when none is held yet; if m_xApp is already set it returns true
        /// without opening anything, so the workbook from the earlier call stays in use. On any
        /// exception while creating Excel or opening the workbook it releases what was created and
        /// returns false.
        /// </summary>
        public bool startApplication(bool bIsOpen)
        {
            try
            {
                if (m_xApp == null)
                {
                    m_xApp = new Excel.Application();
                    // The instance runs hidden, so nothing appears to the user while sheets are
                    // read or written.
                    m_xApp.Visible = false;
                    if (bIsOpen)
                    {
                        // This opens m_strExcelPath, the path given to the constructor or save method.
                        m_xBook = m_xApp.Workbooks._Open(m_strExcelPath);
                    }
                    else
                    {
                        // With bIsOpen false a blank workbook is added and m_strExcelPath is not
                        // used; the save methods then name the file with SaveAs.
                        m_xBook = m_xApp.Workbooks.Add();
                    }
                }
            }
            catch (System.Exception e1)
            {
                // Releasing here keeps a half-started instance from lingering when Excel started
                // but the workbook step threw.
                EndApplication();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Shuts the held instance through KillExcelProcess.shutExcel and clears both fields so a
        /// later startApplication starts a fresh one. It always returns 0, and it does nothing when
        /// no instance is held.
        /// </summary>
        public int EndApplication()
        {
            try
            {
                if (m_xApp != null)
                {
                    KillExcelProcess.shutExcel(m_xApp);
                    m_xApp = null;
                    m_xBook = null;
                }
            }
            catch (System.Exception e1)
            {
                // m_xBook stays set here, but because m_xApp is null the next startApplication
                // replaces it.
                m_xApp = null;
            }

            return 0;
        }

        /// <summary>
        /// Appends, without clearing the list, the trimmed header texts of row
        /// m_nStartHeaderRowNum, reading rightward from column m_nStartHeaderCoNum until the first
        /// cell whose value is null. For headers A, B, empty, D it yields only A and B. Returns
        /// false when the sheet is not found or Excel throws, otherwise true, even when no header
        /// was read.
        /// </summary>
        public bool GetAllExcelHeaderColumn(string strSheetName, ref List<string> arrExistColumnName)
        {
            bool bResult = false;
            try
            {
                Excel.Worksheet curSheet = GetWorkSheetByName(strSheetName);
                if (curSheet == null)
                {
                    return bResult;
                }
                Excel.Range headerRange = null;

                int nCurColumn = m_nStartHeaderCoNum;
                while (true)
                {
                    headerRange = curSheet.Cells[m_nStartHeaderRowNum, nCurColumn] as Excel.Range;
                    if (headerRange == null || headerRange.Value2 == null)
                    {
                        break;
                    }
                    string strColumnName = headerRange.Value2.ToString();
                    arrExistColumnName.Add(strColumnName.Trim());
                    nCurColumn++;
                }
                bResult = true;
            }
            catch
            { 
            }
            return bResult;
        }
        
        /// <summary>
        /// Compares each required name with the sheet's headers ignoring case; a required name
        /// counts as present when it contains a header as a substring, so required "Pipe Name" is
        /// matched by a header "name". Missing names are returned in lower case and make the result
        /// false. If the sheet is absent the header list stays empty, so every required name is
        /// reported missing.
        /// </summary>
        public bool IsAllRequiredColumnExist(string strSheetName,      List<string> arrRequiredColumnName,  out List<string> arrMissingColumnName)
        {
            bool bResult = true;
            arrMissingColumnName = new List<string>();
            try
            {
                List<string> arrExistColumnName = new List<string>();
                GetAllExcelHeaderColumn(strSheetName, ref arrExistColumnName);
                
                // Refers to the same list as arrExistColumnName, with its original casing; each
                // entry is lowered only when compared below.
                List<string> arrLowerCaseExcelColumn = arrExistColumnName;
                for (int nIndex = 0; nIndex < arrRequiredColumnName.Count; nIndex++)
                {
                    string strCur = arrRequiredColumnName[nIndex].ToLower();
                    bool bFindMatch = false;
                    for (int nNexIndex = 0; nNexIndex < arrLowerCaseExcelColumn.Count; nNexIndex++)
                    {
                        string strExcel = arrLowerCaseExcelColumn[nNexIndex].ToLower();
                        if (strCur.Contains(strExcel))
                        {
                            bFindMatch = true;
                            break;
                        }
                    }

                    if (!bFindMatch)
                    {
                        arrMissingColumnName.Add(strCur);
                    }
                }
                if (arrMissingColumnName.Count != 0)
                {
                    bResult = false;
                }
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Returns the 1-based column whose header equals strColumnName ignoring case, or -1 when
        /// no header before the first empty header cell matches or Excel throws. It compares
        /// untrimmed cell text, so a header "ID " does not match "ID".
        /// </summary>
        private int FindColumnIndexByColumnName(Excel.Worksheet curSheet, string strColumnName)
        {
            int nResult = -1;
            try
            {
                int nCurColumn = m_nStartHeaderCoNum;
                Excel.Range headerRange = null;
                bool bIsFind = false;
                while (true)
                {
                    headerRange = curSheet.Cells[m_nStartHeaderRowNum, nCurColumn] as Excel.Range;
                    if (headerRange == null || headerRange.Value2 == null)
                    {
                        break;
                    }
                    string curColumnName = headerRange.Value2.ToString();
                    if (curColumnName.ToLower().Equals(strColumnName.ToLower()))
                    {
                        bIsFind = true;
                        break;
                    }
                    nCurColumn++;
                }
                if (bIsFind)
                {
                    nResult = nCurColumn;
                }
            }
            catch
            { 
            }
            return nResult;
        }

        /// <summary>
        /// Appends trimmed values from nStartRowIndex downward until the first empty cell, so the
        /// count added equals the length of that unbroken run. Returns false only when an exception
        /// interrupts the read, leaving values already appended in place.
        /// </summary>
        private bool GetOneColumnData(int nStartRowIndex, int nColumnIndex, Excel.Worksheet curSheet, ref List<string> arrColumnData)
        {
            bool bResult = false;
            try
            {
                Excel.Range dataRange = null;
                while (true)
                {
                    dataRange = curSheet.Cells[nStartRowIndex, nColumnIndex] as Excel.Range;
                    if (dataRange == null || dataRange.Value2 == null)
                    {
                        break;
                    }
                    string curVal = dataRange.Value2.ToString();
                    arrColumnData.Add(curVal.Trim());
                    nStartRowIndex ++;
                }
                bResult = true;
            }
            catch
            { 
            }
            return bResult;
        }

        /// <summary>
        /// Fills a new row positionally, one entry per table column, and appends it, since
        /// inserting at Rows.Count places it last. arrRowData must hold at least as many entries as
        /// the table has columns; extra entries are ignored. Always returns 0.
        /// </summary>
        private int InsertOneRowData(DataTable dtData, List<string> arrRowData)
        {
            DataRow dr = dtData.NewRow();
            for (int nIndex = 0; nIndex < dtData.Columns.Count; nIndex++)
            {
                string strVal = arrRowData[nIndex];
                dr[nIndex] = strVal;
            }
            int nRowCount = dtData.Rows.Count;
            dtData.Rows.InsertAt(dr, nRowCount);
            return 0;
        }

        /// <summary>
        /// Finds a sheet by exact, case-sensitive name through the 1-based Worksheets collection,
        /// returning null when none matches; m_xBook must already be set by startApplication.
        /// </summary>
        private Excel.Worksheet GetWorkSheetByName(string strSheetName)
        {
            Excel.Worksheet curSheet = null;
            for (int nIndex = 1; nIndex <= m_xBook.Worksheets.Count; nIndex++)
            {
                Excel.Worksheet activeSheet = m_xBook.Worksheets[nIndex] as Excel.Worksheet;
                if (activeSheet.Name.Equals(strSheetName))
                {
                    curSheet = activeSheet;
                    break;
                }
            }
            return curSheet;
        }

        /// <summary>
        /// Adds one entry for every column from nStartCoIndex to nEndCoIndex inclusive, with an
        /// empty string for empty cells, so columns stay aligned: reading columns 1 to 5 adds five
        /// entries unless Excel throws.
        /// </summary>
        private bool GetOneRowData(int nRowIndex, int nStartCoIndex, int nEndCoIndex, Excel.Worksheet curSheet, ref List<string> arrRowData)
        {
            bool bResult = false;
            try
            {
                Excel.Range dataRange = null;
                for (int nCoIndex = nStartCoIndex; nCoIndex <= nEndCoIndex; nCoIndex++)
                {
                    dataRange = curSheet.Cells[nRowIndex, nCoIndex] as Excel.Range;
                    if (dataRange == null)
                    {
                        arrRowData.Add("");
                    }
                    else if (dataRange.Value2 != null)
                    {
                        string curVal = dataRange.Value2.ToString();
                        arrRowData.Add(curVal.Trim());
                    }
                    else
                    {
                        arrRowData.Add("");
                    }
                }
                bResult = true;
            }
            catch
            {
            }
            return bResult;
        }

        /// <summary>
        /// Reads a sheet into a DataTable with one string column per header. The row count comes
        /// from the ID column, as the run of non-empty cells below its header: with the header in
        /// row 1 and IDs in rows 2 to 4, the end row is 1 + 3 = 4, and rows 2 to 4 are read across
        /// all header columns. Returns null when the sheet is missing or the ID column read fails;
        /// any other exception returns the table built so far.
        /// </summary>
        public DataTable LoadData(string strSheetName, string strIDColumnName)
        {
            DataTable dtResult = new DataTable();
            try
            {
                Excel.Worksheet curSheet = GetWorkSheetByName(strSheetName);
                if (curSheet == null)
                {
                    return null;
                }
                List<string> arrExcelColumn = new List<string>();
                GetAllExcelHeaderColumn(strSheetName, ref arrExcelColumn);
                for (int nIndex = 0; nIndex < arrExcelColumn.Count; nIndex++)
                {
                    string strHeaderText = arrExcelColumn[nIndex];
                    // DataTable column names must be unique, so an identical repeated header makes
                    // Columns.Add throw, and the catch returns a table with only the earlier
                    // columns and no rows.
                    dtResult.Columns.Add(new DataColumn(strHeaderText, typeof(string)));
                }

                int nStartIndex = m_nStartHeaderRowNum + 1;
                //get row count
                int nSelectColumnIndex = FindColumnIndexByColumnName(curSheet, strIDColumnName);
                List<string> arrID = new List<string>();
                if (!GetOneColumnData(nStartIndex, nSelectColumnIndex, curSheet, ref arrID))
                {
                    return null;
                }
                int nEndRowIndex = m_nStartHeaderRowNum + arrID.Count;
                // The last column equals the header count because reading starts at column 1;
                // cells to the right of the header run are not read.
                int nEndColumnIndex = arrExcelColumn.Count;
                for (int nRowIndex = nStartIndex; nRowIndex <= nEndRowIndex; nRowIndex++)
                {
                    List<string> arrRowData = new List<string>();
                    GetOneRowData(nRowIndex, m_nStartHeaderCoNum, nEndColumnIndex, curSheet, ref arrRowData);
                    InsertOneRowData(dtResult, arrRowData);
                }
            }
            catch
            { 
            }
            return dtResult;
        }

        /// <summary>
        /// Returns the sheet with this exact name if present, otherwise adds one new worksheet and
        /// renames it; with neither a Before nor an After sheet given, Excel places it before the
        /// active sheet.
        /// </summary>
        private Excel.Worksheet CreateWorkSheet(string strSheetName)
        {
            Excel.Worksheet curSheet = null;
            for (int nIndex = 1; nIndex <= m_xBook.Worksheets.Count; nIndex++)
            {
                Excel.Worksheet activeSheet = m_xBook.Worksheets[nIndex] as Excel.Worksheet;
                if (activeSheet.Name.Equals(strSheetName))
                {
                    curSheet = activeSheet;
                    break;
                }
            }
            if (curSheet == null)
            {
                curSheet = m_xBook.Worksheets.Add(Missing.Value, Missing.Value, 1, Excel.XlSheetType.xlWorksheet) as Excel.Worksheet;
                curSheet.Name = strSheetName;
            }
            return curSheet;
        }

        /// <summary>
        /// Writes the PipingPipeComp library to strFilePath as a Components sheet and a
        /// Configurations sheet. An existing file is opened and saved in place, with sheets of
        /// those names cleared and rewritten and other sheets kept; a missing file is created with
        /// SaveAs. Excel is closed on success and on failure. startApplication opens strFilePath
        /// only when no instance is held, so this expects a fresh or ended interface.
        /// </summary>
        public bool SavePipeLibraryDataToExcel(string strFilePath)
        {
            try
            {
                bool bIsFileExist = File.Exists(strFilePath);
                m_strExcelPath = strFilePath;
                if (!startApplication(bIsFileExist))
                {
                    // A start failure is reported to the user here; failures further down only
                    // return false.
                    MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                    return false;
                }
                PipingLibTableBase pipeTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
                if (pipeTable != null)
                {
                    List<string> arrExcelCompColumn;
                    pipeTable.GetAllExcelColumnNames(out arrExcelCompColumn);
                    DataTable dtCompData = GetCompExcelDataTable(pipeTable, arrExcelCompColumn);
                    Excel.Worksheet compSheet = CreateWorkSheet("Components");
                    if (compSheet != null)
                    {
                        SaveLibraryDataToExcel(compSheet, dtCompData, arrExcelCompColumn);
                    }

                    // false picks the pipe configuration columns when the library has no
                    // components to take them from.
                    List<string> arrExcelColumn = GetConfigExcelColumn(pipeTable, false);
                    DataTable dtConfigTable = GetConfigExcelDataTable(pipeTable, arrExcelColumn);
                    Excel.Worksheet curSheet = CreateWorkSheet("Configurations");
                    if (dtConfigTable != null && curSheet != null)
                    {
                        SaveLibraryDataToExcel(curSheet, dtConfigTable, arrExcelColumn);
                    }
                }
                
                // Save keeps the opened file's name and format; SaveAs is needed only because a
                // blank workbook has no file yet.
                if (bIsFileExist)
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath);
                }
                EndApplication();
            }
            catch (System.Exception e1) 
            {
                EndApplication();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same sequence as SavePipeLibraryDataToExcel for the PipingComp library, plus a third
        /// sheet, CPoints, holding the children of each configuration.
        /// </summary>
        public bool SaveReducerLibraryDataToExcel(string strFilePath)
        {
            try
            {
                bool bIsFileExist = File.Exists(strFilePath);
                m_strExcelPath = strFilePath;
                if (!startApplication(bIsFileExist))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                    return false;
                }
                PipingLibTableBase libCompTable = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
                if (libCompTable != null)
                {
                    List<string> arrExcelCompColumn;
                    libCompTable.GetAllExcelColumnNames(out arrExcelCompColumn);
                    DataTable dtCompData = GetCompExcelDataTable(libCompTable, arrExcelCompColumn);
                    Excel.Worksheet compSheet = CreateWorkSheet("Components");
                    if (compSheet != null)
                    {
                        SaveLibraryDataToExcel(compSheet, dtCompData, arrExcelCompColumn);
                    }

                    // true picks the PipingLibConfigTable columns when the library is empty.
                    List<string> arrExcelConfigColumn = GetConfigExcelColumn(libCompTable, true);
                    DataTable dtConfigTable = GetConfigExcelDataTable(libCompTable, arrExcelConfigColumn);
                    Excel.Worksheet curSheet = CreateWorkSheet("Configurations");
                    if (dtConfigTable != null && curSheet != null)
                    {
                        SaveLibraryDataToExcel(curSheet, dtConfigTable, arrExcelConfigColumn);
                    }

                    List<string> arrExcelCPointColumn = GetCPointExcelColumn(libCompTable);
                    DataTable dtCPointTable = GetCPointExcelDataTable(libCompTable, arrExcelCPointColumn);
                    Excel.Worksheet cPointSheet = CreateWorkSheet("CPoints");
                    if (dtCPointTable != null && cPointSheet!= null)
                    {
                        SaveLibraryDataToExcel(cPointSheet, dtCPointTable, arrExcelCPointColumn);
                    }
                }
                
                if (bIsFileExist)
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath);
                }
                EndApplication();
            }
            catch (System.Exception e1) 
            {
                EndApplication();
                return false;
            }
            return true;
        }


        /// <summary>
        /// Builds the Configurations header: the component name column, then the child table's
        /// Excel columns. These come from the first component's child, so all components are
        /// expected to share that layout; with no components a fresh PipingLibConfigTable
        /// (bIsReducer) or PipingLibPipeConfigTable supplies them.
        /// </summary>
        private List<string> GetConfigExcelColumn(PipingLibTableBase libCompTable, bool bIsReducer)
        {
            List<string> arrResult = new List<string>();
            string strCompName = libCompTable.GetCompNameColumn();
            if (libCompTable.PipingLibDataTable.Rows.Count > 0)
            {
                //choose the first one
                List<string> arrExcelConfigColumn;
                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(0);
                libConfigTable.GetAllExcelColumnNames(out arrExcelConfigColumn);
                for (int nIndex = 0; nIndex < arrExcelConfigColumn.Count; nIndex++)
                {
                    arrResult.Add(arrExcelConfigColumn[nIndex]);
                }
            }
            else
            {
                if (bIsReducer)
                {
                    List<string> arrExcelConfigColumn;
                    PipingLibTableBase libConfigTable = new PipingLibConfigTable();
                    libConfigTable.GetAllExcelColumnNames(out arrExcelConfigColumn);
                    for (int nIndex = 0; nIndex < arrExcelConfigColumn.Count; nIndex++)
                    {
                        arrResult.Add(arrExcelConfigColumn[nIndex]);
                    }
                }
                else
                {
                    List<string> arrExcelConfigColumn;
                    PipingLibTableBase libConfigTable = new PipingLibPipeConfigTable();
                    libConfigTable.GetAllExcelColumnNames(out arrExcelConfigColumn);
                    for (int nIndex = 0; nIndex < arrExcelConfigColumn.Count; nIndex++)
                    {
                        arrResult.Add(arrExcelConfigColumn[nIndex]);
                    }
                }
            }
            // Inserting at 0 puts the name column first, matching GetConfigExcelDataTable, which
            // writes the component name into element 0 of every row.
            arrResult.Insert(0, strCompName);
            return arrResult;
        }


        /// <summary>
        /// Builds the CPoints header one level deeper: the configuration name column, then the
        /// Excel columns of the first child of the first component's first configuration. If any
        /// step of that chain is empty or null, a fresh PipingLibCPointTable supplies the columns.
        /// </summary>
        private List<string> GetCPointExcelColumn(PipingLibTableBase libCompTable)
        {
            List<string> arrResult = new List<string>();
            string strConfigName = libCompTable.GetConfigNameColumn();
            bool bIsFind = false;
            if (libCompTable.PipingLibDataTable.Rows.Count > 0)
            {
                //choose the first one
                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(0);
                if (libConfigTable != null)
                {
                    if (libConfigTable.PipingLibDataTable.Rows.Count > 0)
                    {
                        PipingLibTableBase libCPointTable = libConfigTable.GetOneChildByRowIndex(0);
                        if (libCPointTable != null)
                        {
                            List<string> arrExcelCPointColumn;
                            libCPointTable.GetAllExcelColumnNames(out arrExcelCPointColumn);
                            for (int nIndex = 0; nIndex < arrExcelCPointColumn.Count; nIndex++)
                            {
                                arrResult.Add(arrExcelCPointColumn[nIndex]);
                            }
                            bIsFind = true;
                        }
                    }
                }
            }
            if (!bIsFind)
            {
                List<string> arrExcelCPointColumn;
                PipingLibTableBase libCPointTable = new PipingLibCPointTable();
                libCPointTable.GetAllExcelColumnNames(out arrExcelCPointColumn);
                for (int nIndex = 0; nIndex < arrExcelCPointColumn.Count; nIndex++)
                {
                    arrResult.Add(arrExcelCPointColumn[nIndex]);
                }
            }
            arrResult.Insert(0, strConfigName);
            return arrResult;
        }

        /// <summary>
        /// Flattens every component's configuration rows into one table. Each row's values are
        /// copied positionally and element 0 is replaced with the owning component's name, so [x,
        /// 10, 20] under component P1 becomes [P1, 10, 20]. ItemArray returns a new array, so the
        /// library rows keep their own first value. Components without a child table or without
        /// rows add nothing.
        /// </summary>
        private DataTable GetConfigExcelDataTable(PipingLibTableBase libCompTable, List<string> arrConfigExcelCo)
        {
            DataTable dtResult = new DataTable();
            for (int nIndex = 0; nIndex < arrConfigExcelCo.Count; nIndex++)
            {
                dtResult.Columns.Add(arrConfigExcelCo[nIndex]);
            }
            int nCompIdIndex = libCompTable.GetCompNameColumnIndex();
            for (int nIndex = 0; nIndex < libCompTable.PipingLibDataTable.Rows.Count; nIndex++)
            {
                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(nIndex);
                if (libConfigTable != null)
                {
                    if (libConfigTable.PipingLibDataTable.Rows.Count > 0)
                    {
                        string strCompName = libCompTable.PipingLibDataTable.Rows[nIndex][nCompIdIndex].ToString();
                        for (int nNextIndex = 0; nNextIndex < libConfigTable.PipingLibDataTable.Rows.Count; nNextIndex++)
                        {
                            object[] arrRowData = libConfigTable.PipingLibDataTable.Rows[nNextIndex].ItemArray;
                            arrRowData[0] = strCompName;
                            // Rows.Add maps values by position and throws when the array is longer
                            // than the column list; the calling save method then returns false.
                            dtResult.Rows.Add(arrRowData);
                        }
                    }
                }
            }
            return dtResult;
        }

        /// <summary>
        /// Flattens component, configuration and CPoint levels into one table: each CPoint row is
        /// copied with element 0 replaced by its configuration's name, read from the column given
        /// by GetConfigNameColumnIndex. Configurations without a CPoint child are skipped.
        /// </summary>
        private DataTable GetCPointExcelDataTable(PipingLibTableBase libCompTable, List<string> arrCPointExcelCo)
        {
            DataTable dtResult = new DataTable();
            for (int nIndex = 0; nIndex < arrCPointExcelCo.Count; nIndex++)
            {
                dtResult.Columns.Add(arrCPointExcelCo[nIndex]);
            }
            for (int nIndex = 0; nIndex < libCompTable.PipingLibDataTable.Rows.Count; nIndex++)
            {
                PipingLibTableBase libConfigTable = libCompTable.GetOneChildByRowIndex(nIndex);
                if (libConfigTable!=null && libConfigTable.PipingLibDataTable.Rows.Count > 0)
                {
                    int nConfigIdIndex = libConfigTable.GetConfigNameColumnIndex();
                    for (int nNextIndex = 0; nNextIndex < libConfigTable.PipingLibDataTable.Rows.Count; nNextIndex++)
                    {
                        PipingLibTableBase libCPointTable = libConfigTable.GetOneChildByRowIndex(nNextIndex);
                        if (libCPointTable != null)
                        {
                            string strConfigName = libConfigTable.PipingLibDataTable.Rows[nNextIndex][nConfigIdIndex].ToString();
                            for (int nCPIndex = 0; nCPIndex < libCPointTable.PipingLibDataTable.Rows.Count; nCPIndex++)
                            {
                                object[] arrRowData = libCPointTable.PipingLibDataTable.Rows[nCPIndex].ItemArray;
                                arrRowData[0] = strConfigName;
                                dtResult.Rows.Add(arrRowData);
                            }
                        }
                    }
                }
            }
            return dtResult;
        }

        /// <summary>
        /// Copies each component row without its first value, shifting the rest left by one, so
        /// [id, A, B] with two Excel columns becomes [A, B]. The Excel column list must cover every
        /// value after the first, or the copy throws.
        /// </summary>
        private DataTable GetCompExcelDataTable(PipingLibTableBase libCompTable, List<string> arrCompExcelCo)
        {
            DataTable dtResult = new DataTable();
            for (int nIndex = 0; nIndex < arrCompExcelCo.Count; nIndex++)
            {
                dtResult.Columns.Add(arrCompExcelCo[nIndex]);
            }
             for (int nIndex = 0; nIndex < libCompTable.PipingLibDataTable.Rows.Count; nIndex++)
            {
                object[] arrRowData = libCompTable.PipingLibDataTable.Rows[nIndex].ItemArray;

                object[] arrNewData = new object[arrCompExcelCo.Count];
                for (int nCoIndex = 1; nCoIndex < arrRowData.Length; nCoIndex++)
                {
                    arrNewData[nCoIndex -1] = arrRowData[nCoIndex];
                }
                dtResult.Rows.Add(arrNewData);
            }
            return dtResult;
        }

        /// <summary>
        /// Clears the sheet's rows, writes arrColumnName across the header row from column 1, then
        /// writes each data row below it cell by cell; with 3 names and 2 rows, headers fill A1:C1
        /// and data fills A2:C3. Every row must hold at least as many values as there are names.
        /// Returns false only for a null sheet.
        /// </summary>
        private bool SaveLibraryDataToExcel(Excel.Worksheet curSheet, DataTable dtData, List<string> arrColumnName)
        {
            if (curSheet == null)
            {
                return false;
            }
            // Clearing first removes rows left by an earlier save, including any beyond the new
            // row count, and their formatting.
            curSheet.Rows.Clear();
            {
                //first, insert the header
                int nExcelArrayIndex = 0;
                // The two loop bounds are equivalent; both stop after arrColumnName.Count cells.
                for (int nCoIndex = m_nStartHeaderCoNum; nCoIndex < arrColumnName.Count + m_nStartHeaderCoNum && nExcelArrayIndex < arrColumnName.Count; nCoIndex++, nExcelArrayIndex++)
                {
                    Excel.Range curRange = curSheet.Cells[m_nStartHeaderRowNum, nCoIndex] as Excel.Range;
                    string strHeaderValue = arrColumnName[nExcelArrayIndex];
                    curRange.Value2 = strHeaderValue;
                }
            }

            int nStartIndex = m_nStartHeaderRowNum + 1;
            for (int nIndex = 0; nIndex < dtData.Rows.Count; nIndex++)
            {
                object[] arrValue = dtData.Rows[nIndex].ItemArray;
                
                for (int nCoIndex = m_nStartHeaderCoNum, nExcelArrayIndex = 0; nCoIndex < arrColumnName.Count + m_nStartHeaderCoNum && nExcelArrayIndex < arrColumnName.Count; nCoIndex++, nExcelArrayIndex++)
                {
                    Excel.Range curRange = curSheet.Cells[nStartIndex, nCoIndex] as Excel.Range;
                    curRange.Value2 = arrValue[nExcelArrayIndex];
                }
                nStartIndex++;
            }
            return true;
        }

        /// <summary>
        /// Public so callers can set the file that startApplication(true) opens; the save methods
        /// overwrite it with their target path.
        /// </summary>
        public string m_strExcelPath;
        private Excel.Application m_xApp;
        private Excel.Workbook m_xBook;

        /// <summary>
        /// Both are 1-based Excel indices: headers sit in row 1 from column 1, and data starts in
        /// row 2.
        /// </summary>
        private int m_nStartHeaderCoNum = 1 ;
        private int m_nStartHeaderRowNum = 1;
    }
}
