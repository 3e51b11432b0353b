/*
 * Moves cable, core, wire and ribbon-cable library data between an Excel workbook driven through
 * COM interop and ADO.NET DataTables. A caller must first call startApplication, which fills the
 * shared m_xApp and m_xBook fields that every load and save method reads; EndApplication shuts
 * Excel down again. Loading reads header names along row 1, then reads data rows from row 2 until
 * it meets a wholly blank row, converting length and mass cells to the current language's decimal
 * form. Saving reuses or creates a named sheet, clears it, writes a header row and the table rows
 * with mass converted back to English form, and then saves the workbook. Most methods swallow
 * exceptions and report failure only through a false, -1, null or partly filled result.
 */
using System;
using System.Collections.Generic;
using System;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Windows;
using MelmeTia.Utility;
using System.IO;
using System.Data;
using System.Data.SQLite;
using MelmeTia.Resources;
using Application = Microsoft.Office.Interop.Excel.Application;
using Range = Microsoft.Office.Interop.Excel.Range;
using DataTable = System.Data.DataTable;

namespace MelmeTia.CableWireLibWizard
{
    public class ExcelCableLibInterface
    {
        /// <summary>
        /// Path given to the constructor; each save method overwrites it with its target path.
        /// </summary>
        private string m_strExcelPath = null;
        /// <summary>
        /// Excel instance started by startApplication; null means no instance is running.
        /// </summary>
        Application m_xApp = null;
        /// <summary>
        /// Workbook opened or created by startApplication; every sheet lookup and save goes through
        /// it, so calls made before startApplication fail.
        /// </summary>
        Workbook m_xBook = null;
        /// <summary>
        /// 1-based Excel coordinates of the first header cell. Data rows start on the row below the
        /// header, and GetOneRowData maps a cell's column back to its header by subtracting 1,
        /// which matches only while the header starts in column 1.
        /// </summary>
        int m_nStartHeaderCoNum = 1;
        int m_nStartHeaderRowNum = 1;

        public ExcelCableLibInterface(string strPath)
        {
            m_strExcelPath = strPath;
        }

        #region open application

        /// <summary>
        /// Does nothing if Excel is already running, so a second call keeps the first workbook.
        /// True opens the path given to the constructor, and false starts an empty workbook. If
        /// opening throws, Excel is shut down again before false is returned.
        /// </summary>
        public bool startApplication(bool bIsOpen)
        {
            try
            {
                if (m_xApp == null)
                {
                    m_xApp = new ApplicationClass();
                    // The instance is hidden, so the workbook is driven without showing an Excel
                    // window.
                    m_xApp.Visible = false;
                    if (bIsOpen)
                    {
                        // Every optional argument of _Open is passed as Type.Missing, so Excel
                        // uses its own default for each one.
                        m_xBook = m_xApp.Workbooks._Open(m_strExcelPath,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                    }
                    else
                    {
                        m_xBook = m_xApp.Workbooks.Add(Type.Missing);
                    }
                }
            }
            catch
            {
                EndApplication();
                return false;
            }
            return true;
        }

        public int EndApplication()
        {
            try
            {
                // Only m_xApp is reset, so the next startApplication creates a fresh instance. If
                // shutting down throws, the reference is still cleared, and the method returns 0
                // in every case.
                if (m_xApp != null)
                {
                    KillExcelProcess.shutExcel(m_xApp);
                    m_xApp = null;
                }
            }
            catch
            {
                m_xApp = null;
            }
            return 0;
        }
        #endregion

        #region load

        /// <summary>
        /// Returns null when the sheet cannot be found. Otherwise it returns a table with one
        /// string column per header cell. If an exception occurs part way, the rows read so far are
        /// returned.
        /// </summary>
        public DataTable LoadExcelData(string strSheetName)
        {
            DataTable dtData = new DataTable();
            try
            {
                Worksheet curSheet = null;
                // A null sheet name means the first worksheet. GetAllExcelHeaderColumn applies the
                // same rule, so headers and data come from the same sheet.
                if(strSheetName != null)
                {
                    curSheet = GetWorkSheetByName(strSheetName);
                }
                else if (m_xBook.Worksheets.Count > 0)
                {
                    curSheet = m_xBook.Worksheets[1] as Worksheet;
                }
                if (curSheet == null) return null;
                List<string> arrExistColumnName = new List<string>();
                // Header names become the DataTable column names, so two identical headers would
                // clash when the columns are added.
                GetAllExcelHeaderColumn(strSheetName, ref arrExistColumnName);
                for (int i = 0; i < arrExistColumnName.Count; i++)
                {
                    string strColumnName = arrExistColumnName[i];
                    dtData.Columns.Add(new DataColumn(strColumnName, typeof(string)));
                }
                int rowIndex = m_nStartHeaderRowNum + 1;
                int endCoIndex = arrExistColumnName.Count;
                // Reading stops at the first row whose cells are all empty. For example, with 3
                // headers, data in rows 2 to 5 and row 6 blank, rows 2 to 5 give 4 DataRows, and
                // anything below the blank row is ignored.
                while (true)
                {
                    List<string> arrRowData = new List<string>();
                    // Reads columns 1 through the header count, so cells to the right of the last
                    // header are never read.
                    GetOneRowData(rowIndex, m_nStartHeaderCoNum, endCoIndex, curSheet, ref arrRowData, arrExistColumnName);
                    bool bIsAllEmptyData = true;
                    for (int i = 0; i < arrRowData.Count; i++)
                    {
                        if (!arrRowData[i].Equals(""))
                        {
                            bIsAllEmptyData = false;
                            break;
                        }
                    }
                    if (bIsAllEmptyData)
                    {
                        break;
                    }
                    InsertOneRowData(dtData, arrRowData);
                    rowIndex++;
                }
            }
            catch
            { }

            return dtData;
        }

        /// <summary>
        /// Matching is case-insensitive on the required side. A header holding ';' is split, and
        /// one of its parts must equal the required name exactly. Any other header matches when it
        /// is a substring of the required name: header "mass" satisfies required "total mass", and
        /// header "od;outer dia" satisfies "od".
        /// </summary>
        public bool IsAllRequiredColumnExist(string strSheetName, List<string> arrRequiredColumnName, out List<string> arrMissingColumnName)
        {
            bool retValue = true;
            arrMissingColumnName = new List<string>();
            try
            {
                List<string> arrExistColumnName = new List<string>();
                GetAllExcelHeaderColumn(strSheetName, ref arrExistColumnName);
                // This is the same list object, not a lowered copy; each name is lowered inside
                // the loop instead.
                List<string> arrExistColumnNameLower = arrExistColumnName;
                for (int i = 0; i < arrRequiredColumnName.Count; i++)
                {
                    string strRequredColumnName = arrRequiredColumnName[i].ToLower();
                    bool bFind = false;
                    for (int j = 0; j < arrExistColumnNameLower.Count; j++)
                    {
                        string strExistColumnName = arrExistColumnNameLower[j].ToLower();

                        if (strExistColumnName.Contains(";"))
                        {
                            string[] arrName = strExistColumnName.Split(';');
                            foreach (string strName in arrName)
                            {
                                if (strName.Equals(strRequredColumnName))
                                {
                                    bFind = true;
                                    break;
                                }
                            }
                            if (bFind)
                            {
                                break;
                            }
                            else
                            {
                                // A ';' header that has no matching part is skipped and never goes
                                // on to the substring test.
                                continue;
                            }
                        }

                        if (strRequredColumnName.Contains(strExistColumnName))
                        {
                            bFind = true;
                            break;
                        }
                    }

                    // The mass column is never reported as missing, even when no header matches
                    // it; the comparison uses the required name as given, not the lowered form.
                    if (!bFind && arrRequiredColumnName[i] != RTCSResource.LoadResource("CLIB_Column_Mass"))
                    {
                        arrMissingColumnName.Add(arrRequiredColumnName[i]);
                    }
                }
                if (arrMissingColumnName.Count != 0)
                {
                    retValue = false;
                }
            }
            catch
            { }
            return retValue;
        }

        /// <summary>
        /// Returns true when the workbook has no sheet named exactly "Cable"; the save methods
        /// always create that sheet for cable data. An exception leaves the result false.
        /// </summary>
        public bool IsOldExcelData()
        {
            bool bIsExist = false;
            try
            {
                Worksheet curSheet = GetWorkSheetByName("Cable");
                if (curSheet == null)
                {
                    bIsExist = true;
                }
            }
            catch
            {

            }
            return bIsExist;
        }

        /// <summary>
        /// Exact, case-sensitive match on the sheet name; returns the first match, or null when
        /// none matches.
        /// </summary>
        private Worksheet GetWorkSheetByName(string strSheetName)
        {
            Worksheet curSheet = null;
            for (int i = 1; i <= m_xBook.Worksheets.Count; i++)
            {
                Worksheet curIndexSheet = m_xBook.Worksheets[i] as Worksheet;
                if (curIndexSheet.Name.Equals(strSheetName))
                {
                    curSheet = curIndexSheet;
                    break;
                }
            }
            return curSheet;
        }

        /// <summary>
        /// Appends one string per column from nStartCoIndex to nEndCoIndex inclusive, so the list
        /// lines up with the header list by position. Empty cells give "", which is how
        /// LoadExcelData detects the end of the data.
        /// </summary>
        private bool GetOneRowData(int nRowIndex, int nStartCoIndex, int nEndCoIndex, Worksheet curSheet, ref List<string> arrRowData, List<string> arrExistColumnName)
        {
            bool bIsSuccessful = false;
            try
            {
                Range curCell = null;
                for (int i = nStartCoIndex; i <= nEndCoIndex; i++)
                {
                    curCell = (Range)curSheet.Cells[nRowIndex, i];
                    if (curCell == null)
                    {
                        arrRowData.Add("");
                    }
                    else if (curCell.Value2 != null)
                    {
                        // The cell's 1-based column minus 1 gives its position in the header list;
                        // this holds because the header starts in column 1.
                        int nIndex = curCell.Column;
                        string strODColumn = arrExistColumnName[nIndex - 1].ToString();

                        if (strODColumn.Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")) ||
                            strODColumn.Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")) ||
                            strODColumn.Equals(RTCSResource.LoadResource("CVLW_Column_OuterDiameter")))
                        {
                            string strValue = curCell.Value2.ToString();
                            string strOutDia = "";
                            // Length-type columns (outer diameter, minimum bend radius) are
                            // rewritten into the current language's decimal form with units.
                            FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(strValue.ToString(), out strOutDia, false);
                            // When conversion yields nothing, the value becomes "0" followed by
                            // the current unit text, so the cell never stays blank or unparsed.
                            if (strOutDia.Equals(""))
                            {
                                LibraryManagerUnit curUnit = LibraryManagerUnit.GetLibraryManagerUnit();
                                strOutDia = "0" + curUnit.GetCurrentUnitText1();
                            }
                            strValue = strOutDia.ToString();
                            arrRowData.Add(strValue.Trim());
                        }
                        else if (strODColumn.Equals(RTCSResource.LoadResource("CLIB_Column_Mass")))
                        {
                            string strValue = curCell.Value2.ToString();
                            string strOutMass = FileApiUtility.convertMassStringCurrentLanguage(strValue.ToString());
                            // When the mass conversion gives an empty string, the raw cell text is
                            // kept.
                            if (strOutMass.Equals(""))
                            {
                                strOutMass = strValue;
                            }
                            arrRowData.Add(strOutMass.Trim());
                        }
                        else
                        {
                            string strValue = curCell.Value2.ToString();
                            arrRowData.Add(strValue.Trim());
                        }
                    }
                    else
                    {
                        arrRowData.Add("");
                    }
                }
                bIsSuccessful = true;
            }
            catch
            { }

            return bIsSuccessful;
        }

        /// <summary>
        /// Collects trimmed values down one column from nStartRowIndex and stops at the first empty
        /// cell, so a gap ends the list early.
        /// </summary>
        private bool GetOneColumnData(int nStartRowIndex, int nColumnIndex, Worksheet curSheet, ref List<string> arrColumnData)
        {
            bool bIsSuccessful = false;
            try
            {
                Range curCell = null;
                while (true)
                {
                    curCell = (Range)curSheet.Cells[nStartRowIndex, nColumnIndex];
                    if (curCell == null)
                    {
                        break;
                    }
                    if (curCell.Value2 == null)
                    {
                        break;
                    }
                    string strValue = curCell.Value2.ToString();
                    arrColumnData.Add(strValue.Trim());
                    nStartRowIndex++;
                }
                bIsSuccessful = true;
            }
            catch
            { }

            return bIsSuccessful;
        }

        /// <summary>
        /// Copies one value per table column by position, so arrRowData must be at least as long as
        /// the table has columns. Inserting at Rows.Count appends the row at the end. The return
        /// value is 0 in every case.
        /// </summary>
        private int InsertOneRowData(DataTable dtData, List<string> arrRowData)
        {
            DataRow newRow = dtData.NewRow();
            for (int j = 0; j < dtData.Columns.Count; j++)
            {
                string strValue = arrRowData[j];
                newRow[j] = strValue;
            }

            int nRowCount = dtData.Rows.Count;
            dtData.Rows.InsertAt(newRow, nRowCount);
            return 0;
        }

        /// <summary>
        /// Reads header cells to the right from the start column and stops at the first empty cell.
        /// For example, with headers in A1:C1 and D1 blank, three names are read. It returns false
        /// when the sheet is missing or reading throws.
        /// </summary>
        private bool GetAllExcelHeaderColumn(string strSheetName, ref List<string> arrExistColumnName)
        {
            bool bIsSuccessful = false;
            try
            {
                Worksheet curSheet = null;
                if (strSheetName == null && m_xBook.Worksheets.Count > 0)
                {
                    curSheet = m_xBook.Worksheets[1] as Worksheet;
                }
                else
                {
                    curSheet = GetWorkSheetByName(strSheetName);
                }

                if (curSheet == null) return bIsSuccessful;

                Range curCell = null;
                // Despite its name this variable counts columns; the header row stays fixed at
                // m_nStartHeaderRowNum.
                int nRowIndex = m_nStartHeaderCoNum;
                while (true)
                {
                    curCell = (Range)curSheet.Cells[m_nStartHeaderRowNum, nRowIndex];
                    if (curCell == null)
                    {
                        break;
                    }
                    if (curCell.Value2 == null)
                    {
                        break;
                    }
                    string strValue = curCell.Value2.ToString();
                    arrExistColumnName.Add(strValue.Trim());
                    nRowIndex++;
                }
                bIsSuccessful = true;
            }
            catch
            { }

            return bIsSuccessful;
        }

        /// <summary>
        /// Returns the 1-based column of the first header that equals strColumnName ignoring case,
        /// or -1 when it is not found before the first empty header cell or when reading throws.
        /// </summary>
        private int FindColumnIndexByColumnName(Worksheet curSheet, string strColumnName)
        {
            int nIndex = -1;
            try
            {
                Range curCell = null;
                int nCoIndex = m_nStartHeaderCoNum;
                bool bIsFind = false;
                while (true)
                {
                    curCell = (Range)curSheet.Cells[m_nStartHeaderRowNum, nCoIndex];
                    if (curCell == null)
                    {
                        break;
                    }
                    if (curCell.Value2 == null)
                    {
                        break;
                    }
                    if (curCell.Value2.ToString().ToLower().Equals(strColumnName.ToLower()))
                    {
                        bIsFind = true;
                        break;
                    }
                    nCoIndex++;
                }
                if (bIsFind)
                {
                    nIndex = nCoIndex;
                }
            }
            catch
            { }
            return nIndex;
        }
        #endregion

        #region save data
        /// <summary>
        /// Returns the existing sheet of that name when there is one, so saving again rewrites that
        /// sheet rather than adding a duplicate.
        /// </summary>
        private Worksheet CreateWorkSheet(string strSheetName)
        {
            Worksheet curSheet = null;
            for (int i = 1; i <= m_xBook.Worksheets.Count; i++)
            {
                Worksheet curIndexSheet = m_xBook.Worksheets[i] as Worksheet;
                if (curIndexSheet.Name.Equals(strSheetName))
                {
                    curSheet = curIndexSheet;
                    break;
                }
            }

            if (curSheet == null)
            {
                // Adds one worksheet with no Before or After argument, so Excel places it before
                // the active sheet; it is then renamed.
                curSheet = m_xBook.Worksheets.Add (Type.Missing, Type.Missing, 1, XlSheetType.xlWorksheet) as Worksheet;
                curSheet.Name = strSheetName;
            }
            return curSheet;
        }

        /// <summary>
        /// The sheet is cleared first, so rows left from an earlier save do not remain below
        /// shorter data. The header goes in the start row and each DataRow goes in the rows below
        /// it. Only the first arrColumnName.Count values of each row are written.
        /// </summary>
        private bool SaveLibraryDataToExcel(Worksheet curSheet, DataTable dtData, List<string> arrColumnName)
        {
            if (curSheet == null)
            {
                return false;
            }
            curSheet.Rows.Clear();
            //write head
            {
                int nExcelColumnIndex = 0;
                for (int i = m_nStartHeaderCoNum; i < (arrColumnName.Count + m_nStartHeaderCoNum) && nExcelColumnIndex < arrColumnName.Count; i++, nExcelColumnIndex++)
                {
                    ((Range)curSheet.Cells[m_nStartHeaderRowNum, i]).Value2 = arrColumnName[nExcelColumnIndex];
                }
            }
            int nRowExcelIndex = m_nStartHeaderRowNum + 1;

            for (int i = 0; i < dtData.Rows.Count; i++)
            {
                object[] arrRowData = dtData.Rows[i].ItemArray;
                for (int nCoIndex = 0, nExcelColumnIndex = m_nStartHeaderCoNum; nExcelColumnIndex < (arrColumnName.Count + m_nStartHeaderCoNum) && nCoIndex < arrColumnName.Count; nExcelColumnIndex++, nCoIndex++)
                {
                    Range curCell = curSheet.Cells[nRowExcelIndex, nExcelColumnIndex] as Range;
                    // Mass values are converted to English-language decimal form with units; when
                    // that gives "", the raw value is written instead.
                    if (arrColumnName[nCoIndex] == RTCSResource.CLIB_Column_Mass)
                    {
                        string strOutMass = "";
                        FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(arrRowData[nCoIndex].ToString(), out strOutMass,true);
                        if (strOutMass.Equals(""))
                        {
                            strOutMass = arrRowData[nCoIndex].ToString();
                        }
                        curCell.Value2 = strOutMass;
                    }
                    else
                    {
                        curCell.Value2 = arrRowData[nCoIndex];
                    }
                }
                nRowExcelIndex++;
            }
            return true;
        }

        /// <summary>
        /// Drops the first item of each library row and shifts the rest left by one. For example, a
        /// source row [key, "A", "B"] becomes ["A", "B"] under the Excel column names. Positions
        /// with no source value stay null.
        /// </summary>
        private DataTable GetExcelDataTableFromLibrary(LibraryTableBase libTable, List<string> arrExcelCo)
        {
            DataTable dtData = new DataTable();
            for (int j = 0; j < arrExcelCo.Count; j++)
            {
                dtData.Columns.Add(arrExcelCo[j]);
            }

            for (int i = 0; i < libTable.CableLibWizardTable.Rows.Count; i++)
            {

                object[] arrSourceRow = libTable.CableLibWizardTable.Rows[i].ItemArray;
                object[] arrRowData = new object[arrExcelCo.Count];
                for (int j = 1; j < arrSourceRow.Length; j++)
                {
                    arrRowData[j - 1] = arrSourceRow[j];
                }
                dtData.Rows.Add(arrRowData);
            }
            return dtData;
        }

        private List<string> GetCoreExcelColumn(LibraryTableBase libCable)
        {
            List<string> arrCoreCo = new List<string>();
            // When the library has cables, the core column names come from the first cable's child
            // table. When it has none, they come from a new CoreLibTable, so the Core sheet still
            // gets a header.
            if (libCable.CableLibWizardTable.Rows.Count > 0)//get columns from cable core table
            {
                List<string> arrCoreColumns;
                LibraryTableBase libCable_One = libCable.GetOneChildByRowIndex(0);
                libCable_One.GetAllExcelColumnNames(out arrCoreColumns);
                for (int i = 0; i < arrCoreColumns.Count; i++)
                {
                    arrCoreCo.Add(arrCoreColumns[i]);
                }
            }
            else//get columns from default cable core table
            {
                List<string> arrCoreColumns;
                CoreLibTable libCore = new CoreLibTable();
                libCore.GetAllExcelColumnNames(out arrCoreColumns);
                for (int i = 0; i < arrCoreColumns.Count; i++)
                {
                    arrCoreCo.Add(arrCoreColumns[i]);
                }

            }
            string strNameCol = libCable.GetExcelColumnCableName();
            // The cable-name column is put first so that each core row on the Core sheet names the
            // cable it belongs to.
            arrCoreCo.Insert(0, strNameCol);
            return arrCoreCo;
        }

        private DataTable GetCoreExcelDataTable(LibraryTableBase libCable, List<string> arrCoreExcelCo)
        {
            DataTable dtCoreData = new DataTable();

            for (int i = 0; i < arrCoreExcelCo.Count; i++)
            {
                dtCoreData.Columns.Add(arrCoreExcelCo[i]);
            }

            // Index of the name column in the cable rows; each core row written below takes its
            // cable name from that column.
            int nNameIndex = libCable.GetNameColumnIndex();

            for (int i = 0; i < libCable.CableLibWizardTable.Rows.Count; i++)
            {
                LibraryTableBase libCore = libCable.GetOneChildByRowIndex(i);

                if (libCore != null && libCore.CableLibWizardTable.Rows.Count > 0)
                {
                    string strCableName = libCable.CableLibWizardTable.Rows[i][nNameIndex].ToString();
                    for (int j = 0; j < libCore.CableLibWizardTable.Rows.Count; j++)
                    {
                        object[] arrCoreData = libCore.CableLibWizardTable.Rows[j].ItemArray;
                        // Overwrites the first item of each core row with its parent cable's name.
                        // This changes only the array copy, so the library table itself is not
                        // changed. Cables with no core rows add nothing to the sheet.
                        arrCoreData[0] = strCableName;
                        dtCoreData.Rows.Add(arrCoreData);
                    }
                }
            }
            return dtCoreData;
        }
       
        public bool SaveRibbonCableToExcelData(LibraryTableBase libRibbonTable, string strFilePath)
        {
            try
            {
                Worksheet curSheet = CreateWorkSheet("RibbonCable");
                if (curSheet != null)
                {
                    List<string> arrExcelColumn;
                    libRibbonTable.GetAllExcelColumnNames(out arrExcelColumn);
                    DataTable dtCableData = GetExcelDataTableFromLibrary(libRibbonTable, arrExcelColumn);
                    SaveLibraryDataToExcel(curSheet, dtCableData, arrExcelColumn);
                }

                // If a file already exists at that path, the workbook is saved in place with Save.
                // Otherwise SaveAs writes it to the path.
                m_strExcelPath = strFilePath;
                if (File.Exists(strFilePath))
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        
        public bool SaveWireToExcelData(LibraryTableBase libWireTable , string strFilePath)
        {
            try
            {
                // wire
                Worksheet curSheet = CreateWorkSheet("Wire");
                if (curSheet != null)
                {
                    List<string> arrExcelColumn;
                    libWireTable.GetAllExcelColumnNames(out arrExcelColumn);
                    
                    DataTable dtCableData = GetExcelDataTableFromLibrary(libWireTable, arrExcelColumn);
                    SaveLibraryDataToExcel(curSheet, dtCableData, arrExcelColumn);
                }
                // Same save rule as the ribbon-cable export: if the file exists the workbook is
                // saved with Save, otherwise it is written to the path with SaveAs.
                m_strExcelPath = strFilePath;
                if (File.Exists(strFilePath))
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public bool SaveCableCoreToExcelData(LibraryTableBase libCableTable, string strFilePath)
        {
            try
            {
                m_strExcelPath = strFilePath;
                // File existence is checked before any sheet is written, and that result decides
                // between Save and SaveAs at the end.
                bool bIsExist = File.Exists(strFilePath);

                // CABLE
                Worksheet   curSheet = CreateWorkSheet("Cable");
                if (curSheet != null)
                {
                    List<string> arrExcelColumn;
                    libCableTable.GetAllExcelColumnNames(out arrExcelColumn);
                    
                    DataTable dtCableData = GetExcelDataTableFromLibrary(libCableTable, arrExcelColumn);
                    SaveLibraryDataToExcel(curSheet, dtCableData, arrExcelColumn);
                }

                // core
                Worksheet curCoreSheet = CreateWorkSheet("Core");
                if (curCoreSheet != null)
                {
                    List<string> arrCoreExcelColumn = GetCoreExcelColumn(libCableTable);
                    DataTable dtCoreTableData = GetCoreExcelDataTable(libCableTable, arrCoreExcelColumn);
                    SaveLibraryDataToExcel(curCoreSheet, dtCoreTableData, arrCoreExcelColumn);
                }

                if (bIsExist)
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                        Type.Missing, XlSaveAsAccessMode.xlNoChange, Type.Missing, Type.Missing,
                        Type.Missing, Type.Missing, Type.Missing);
                }
                
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion
    }
}
