/*
 * Moves library data between Excel workbooks and DataTables through a hidden Excel instance driven
 * by COM interop. startApplication opens m_strExcelPath or creates a blank workbook. LoadData
 * turns a sheet's header row into string columns and reads the rows below until an all-empty one,
 * converting unit-bearing cells through FileApiUtility. IsAllRequiredColumnExist checks required
 * names against that same header. The two public save methods open or create the target file,
 * rewrite their sheets from a LibraryTableBases tree, save, and shut Excel down. Every sheet
 * method uses the shared m_xBook, so startApplication must succeed first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Excel = Microsoft.Office.Interop.Excel;
using System.Data;
using System.Windows;
using System.Reflection;
using MelmeTia.Utility;

namespace MelmeTia.CoveringsLibWizard
{
    public class ExcelCoveringLibInterface
    {
        /// <summary>
        /// Path of the workbook that startApplication opens when asked to open an existing file;
        /// the save methods replace it only when their target file already exists.
        /// </summary>
        public string m_strExcelPath = null;
        /// <summary>
        /// Hidden Excel instance; null means none is running, and startApplication creates one only
        /// in that state.
        /// </summary>
        Excel.Application m_xApp = null;
        /// <summary>
        /// Workbook used by every sheet lookup and write; it is reassigned each time
        /// startApplication creates a new instance.
        /// </summary>
        Excel.Workbook m_xBook = null;
        //For load different language excel file
        private int m_nStartHeaderCoNum = 1;
        /// <summary>
        /// These are the 1-based column and row of the first header cell, and data rows start one
        /// row below. Both are 1 here, so the header is read from A1 rightward.
        /// </summary>
        private int m_nStartHeaderRowNum = 1;

        public ExcelCoveringLibInterface(string strPath)
        {
            m_strExcelPath = strPath;
        }

        /// <summary>
        /// Leaves m_strExcelPath null, so a path must be set before startApplication(true) can open
        /// a file.
        /// </summary>
        public ExcelCoveringLibInterface()
        {
        }

        /// <summary>
        /// Does nothing and returns true when an Excel instance already exists, so it neither
        /// reopens nor switches workbooks; callers change files by calling EndApplication first, as
        /// the save methods do.
        /// </summary>
        public bool startApplication(bool bIsOpen)
        {
            try
            {
                if (m_xApp == null)
                {
                    m_xApp = new Excel.ApplicationClass();
                    m_xApp.Visible = false;
                    // bIsOpen chooses between opening m_strExcelPath and adding a blank workbook;
                    // the Missing.Value arguments leave every other open option at Excel's
                    // default.
                    if (bIsOpen)
                    {
                        m_xBook = m_xApp.Workbooks._Open(m_strExcelPath
                            , Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value,
                            Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);
                    }
                    else
                    {
                        m_xBook = m_xApp.Workbooks.Add(Missing.Value);
                    }
                }
            }
            catch
            {
                // Any failure here, such as Excel being unavailable or the file failing to open,
                // shuts down the partly created instance so a later call starts fresh.
                EndApplication();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns 0 in every case, and m_xApp is cleared even when shutting Excel down throws, so
        /// the next startApplication creates a new instance. LoadData and the header checks leave
        /// Excel running; only the save methods call this themselves.
        /// </summary>
        public int EndApplication()
        {
            try
            {
                if (m_xApp != null)
                {
                    //Try to close Excel.exe Process if exist
                    KillExcelProcess.shutExcel(m_xApp);
                    m_xApp = null;
                }
            }
            catch
            {
                m_xApp = null;
            }
            return 0x00;
        }

        //Load Excel data to DataTable
        public DataTable LoadData(string strSheetName)
        {
            // Returns null only when the sheet does not exist; if reading throws, for example
            // because two header names are identical and Columns.Add rejects the second, the table
            // keeps the columns and rows built so far.
            DataTable dataTab = new DataTable();
            try
            {
                Excel.Worksheet curSheet = GetWorkSheetByName(strSheetName);
                if (curSheet == null)
                    return null;
                //Get All Column Name
                List<string> arrExistColumnName = new List<string>();
                // Header names become string columns in sheet order; the header ends at the first
                // empty cell, so a gap in the header row hides every column after it.
                GetAllExcelHeaderColumn(strSheetName, ref arrExistColumnName);
                for (int i = 0; i < arrExistColumnName.Count; i++)
                {
                    string strColumnName = arrExistColumnName[i];

                    DataColumn dataCol = new DataColumn(strColumnName, typeof(string));
                    dataTab.Columns.Add(dataCol);
                }
                // Example: with headers in A1:C1, row 2 is read across columns 1 to 3, then row 3,
                // and so on.
                int nRowIndex = m_nStartHeaderRowNum + 1;
                int nEndCoIndex = arrExistColumnName.Count;
                while (true)
                {
                    List<string> arrRowData = new List<string>();
                    GetOneRowData(nRowIndex, m_nStartHeaderCoNum, nEndCoIndex, curSheet, ref arrRowData, arrExistColumnName);
                    // A row whose cells all read as empty strings ends the load, so data after a
                    // blank row is never read.
                    bool bEnd = true;
                    for (int nIndex = 0; nIndex < arrRowData.Count; nIndex++)
                    {
                        if (!arrRowData[nIndex].Equals(""))
                        {
                            bEnd = false;
                            break;
                        }
                    }
                    if (bEnd)
                        break;
                    else
                        InsertOneRowData(dataTab, arrRowData);
                    nRowIndex++;
                }
            }
            catch
            {
            }  

            return dataTab;
        }

        //Get Sheet Header column cells
        public bool GetAllExcelHeaderColumn(string strSheetName, ref List<string> arrExistColumnName)
        {
            // Appends to the caller's list rather than replacing it; returns false when the sheet
            // is missing or a cell read throws, leaving any names already added.
            bool bSuccess = false;
            try
            {
                Excel.Worksheet curSheet = GetWorkSheetByName(strSheetName);
                if (curSheet == null)
                    return bSuccess;
                Excel.Range curRange = null;
                //For different language excel file
                int nColumnIndex = m_nStartHeaderCoNum;
                while (true)
                {
                    curRange = curSheet.Cells[m_nStartHeaderRowNum, nColumnIndex] as Excel.Range;
                    // A cell with no value ends the header; a cell holding only spaces still
                    // counts and is stored trimmed as an empty name.
                    if (curRange == null || curRange.Value2 == null)
                        break;
                    else
                    {
                        string strName = curRange.Value2.ToString();
                        arrExistColumnName.Add(strName.Trim());
                        nColumnIndex++;
                    }
                }
                bSuccess = true;
            }
            catch
            {

            }
            return bSuccess;
        }

        //Check whether all required columns exist
        public bool IsAllRequiredColumnExist(string strSheetName, List<string> arrRequiredColumnName, out List<string> arrMissingColumnName)
        {
            // The result starts true, so a missing sheet, an unreadable header or an exception in
            // the loop all report every column present with an empty missing list.
            bool bIsExist = true;
            arrMissingColumnName = new List<string>();
            try
            {
                List<string> arrExistColumnName = new List<string>();
                if (!GetAllExcelHeaderColumn(strSheetName, ref arrExistColumnName))
                    return bIsExist;
                List<string> arrColumnName = arrExistColumnName;
                for (int nIndex = 0; nIndex < arrRequiredColumnName.Count; nIndex++)
                {
                    // Matching ignores case. Example: a required "Mass (kg/m)" matches a plain
                    // header "mass" because the required name contains the header text, while a
                    // header "mass;masse" matches only a required name exactly equal to one of its
                    // parts.
                    string strRequiredName = arrRequiredColumnName[nIndex].ToLower();
                    bool bFindOut = false;
                    for (int j = 0; j < arrColumnName.Count; j++)
                    {
                        string strExistName = arrColumnName[j].ToLower();
                        if (strExistName.Contains(";"))//表头中存在多个匹配
                        {
                            string[] arrNames = strExistName.Split(';');
                            foreach (string subStr in arrNames)
                            {
                                if (subStr.Equals(strRequiredName))
                                {
                                    bFindOut = true;
                                    break;
                                }
                            }
                            if (bFindOut)
                                break;
                        }
                        else
                        {
                            if (strRequiredName.Contains(strExistName))
                            {
                                bFindOut = true;
                                break;
                            }
                        }
                    }

                    // Mass, density, thickness and covering type are never reported missing even
                    // when no header matches; this check compares the original, case-sensitive
                    // required name.
                    if (!bFindOut && arrRequiredColumnName[nIndex] != CoveringsWizardData.m_Mass && arrRequiredColumnName[nIndex] != CoveringsWizardData.m_Density && arrRequiredColumnName[nIndex] != CoveringsWizardData.m_Thickness && arrRequiredColumnName[nIndex] != CoveringsWizardData.m_CoveringType)//M156098
                        arrMissingColumnName.Add(arrRequiredColumnName[nIndex]);
                }
                if (arrMissingColumnName.Count != 0)
                    bIsExist = false;
            }
            catch
            {

            }
            return bIsExist;
        }

        //Insert One Row Covering Lib Data to column
        private int InsertOneRowData(DataTable dtData, List<string> arrRowData)
        {
            // Values are copied by position, so arrRowData must hold at least one entry per table
            // column; inserting at Rows.Count appends the row at the end. Always returns 0.
            DataRow tempRowData = dtData.NewRow();
            for (int i = 0; i < dtData.Columns.Count; i++)
            {
                string strRowData = arrRowData[i];
                tempRowData[i] = strRowData;
            }
            int nRowNum = dtData.Rows.Count;
            dtData.Rows.InsertAt(tempRowData, nRowNum);
            return 0x00;
        }

        //Use sheet name to get workSheet
        private Excel.Worksheet GetWorkSheetByName(string strSheetName)
        {
            // Excel's Worksheets collection is 1-based; the name match is exact and
            // case-sensitive, and null is returned when no sheet matches. m_xBook must already be
            // open.
            Excel.Worksheet tempSheet = null;
            //Find WorkSheet according to WorkName
            for (int i = 1; i <= m_xBook.Worksheets.Count; i++)
            {
                Excel.Worksheet curSheet = (m_xBook.Worksheets[i] as Excel.Worksheet);
                if (curSheet.Name.Equals(strSheetName))
                {
                    tempSheet = curSheet;
                    break;
                }
            }
            return tempSheet;
        }

        //Get one Row Data
        private bool GetOneRowData(int nRowIndex, int nStartCoIndex, int nEndCoIndex, Excel.Worksheet curSheet, ref List<string> arrRowData, List<string> arrExistColumnName)
        {
            // Appends one trimmed string per column from nStartCoIndex to nEndCoIndex, with an
            // empty string for blank cells; returns false if a cell read or conversion throws,
            // leaving a shorter list.
            bool bSuccess = false;
            try
            {
                Excel.Range curRange = null;
                for (int n = nStartCoIndex; n <= nEndCoIndex; n++)
                {
                    curRange = curSheet.Cells[nRowIndex, n] as Excel.Range;
                    if (curRange == null)
                        arrRowData.Add("");
                    else
                    {
                        if (curRange.Value2 != null)
                        {
                            // The sheet column number picks the header name at index col - 1,
                            // which lines up with arrExistColumnName only while the header starts
                            // in column 1.
                            int col = curRange.Column;
                            string strName = arrExistColumnName[col - 1].ToString();
                            string strValue = "";
                            // Headers are compared against both the CoveringsWizardData name and
                            // the localized resource name, so either header wording gets the same
                            // conversion.
                            if (strName.Equals(CoveringsWizardData.m_Mass) || strName.Equals(Resources.RTCSResource.LoadResource("CVLW_Column_Mass")))
                            {
                                strValue = curRange.Value2.ToString();
                                if (strValue.Trim().Equals(""))
                                {
                                    //Default empty mass value to 0kg/m to avoid invalid xml data when import library
                                    strValue = "0kg/m"; 

                                }

                                // When the converter returns an empty string, the raw cell text
                                // (or the 0kg/m default) is kept instead.
                                string strResult = FileApiUtility.convertMassStringCurrentLanguage(strValue.ToString());
                                if (strResult.Equals(""))
                                    strResult = strValue;
                                arrRowData.Add(strResult.Trim());
                            }
                            else if (strName.Equals(CoveringsWizardData.m_Density) || strName.Equals(Resources.RTCSResource.LoadResource("CVLW_Column_Density")))
                            {
                                strValue = curRange.Value2.ToString();
                                if (strValue.Trim().Equals(""))
                                {
                                    //Default empty density value to 0kg/m^3 to avoid invalid xml data when import library
                                    strValue = "0kg/m^3";

                                }

                                string strResult = "";
                                // The density converter returns its result through strResult and
                                // is called with true here but with false when saving; an empty
                                // result again falls back to the raw text.
                                FileApiUtility.convertDensityStringCurrentLanguage(strValue.ToString(), out strResult, true);
                                if (strResult.Equals(""))
                                    strResult = strValue;
                                arrRowData.Add(strResult.Trim());
                            }
                            //Supports the thickness and outer diameter both at the same time.
                            else if (strName.Equals(CoveringsWizardData.m_Thickness) || strName.Equals(Resources.RTCSResource.LoadResource("CVLW_Column_Thickness")) || strName.Equals(CoveringsWizardData.m_OuterDiameter) || strName.Equals(Resources.RTCSResource.LoadResource("CVLW_Column_OuterDiameter")))
                            {
                                // A value that trims to empty becomes "0m" before the
                                // decimal-with-units conversion.
                                strValue = curRange.Value2.ToString();
                                if (strValue.Trim().Equals(""))
                                {
                                    strValue = "0m";
                                }

                                string strResult = "";
                                FileApiUtility.convertDecimalValueWithUNITSToCurrentLanguageDecimalValue(strValue, out strResult, false);
                                if (strResult.Equals(""))
                                    strResult = strValue;
                                arrRowData.Add(strResult.Trim());
                            }
                            else
                            {
                                // Every other column is stored as its trimmed cell text with no
                                // unit conversion.
                                strValue = curRange.Value2.ToString();
                                arrRowData.Add(strValue.Trim());
                            }

                        }
                        else
                        {
                            arrRowData.Add("");
                        }
                    }
                }
                bSuccess = true;
            }
            catch
            {
            }
            return bSuccess;
        }

        //Create WorkSheet By sheet name
        private Excel.Worksheet CreateWorkSheet(string strSheetName)
        {
            // Reuses a sheet with the exact name, or else adds one new worksheet and names it, so
            // calling twice with the same name yields one sheet.
            Excel.Worksheet tempSheet = null;
            //Find WorkSheet according to WorkName
            for (int i = 1; i <= m_xBook.Worksheets.Count; i++)
            {
                Excel.Worksheet curSheet = (m_xBook.Worksheets[i] as Excel.Worksheet);
                if (curSheet.Name.Equals(strSheetName))
                {
                    tempSheet = curSheet;
                    break;
                }
            }
            if (tempSheet == null)
            {
                tempSheet = m_xBook.Worksheets.Add(Type.Missing, Type.Missing, 1, Excel.XlSheetType.xlWorksheet) as Excel.Worksheet;
                tempSheet.Name = strSheetName;
            }
            return tempSheet;
        }

        //Save data to excel file
        private bool SaveLibraryDataToExcel(Excel.Worksheet curSheet, DataTable dtData, List<string> arrColumnName)
        {
            // Returns false only for a null sheet; exceptions from Excel propagate to the caller's
            // catch.
            if (curSheet == null)
                return false;
            // Existing rows are cleared first so nothing from a longer earlier save stays below
            // the new data.
            curSheet.Rows.Clear();
            //Add Column Name with size as required
            //For different language excel file
            int nCount = 0;
            // Both loop conditions stop after arrColumnName.Count cells; with the header at column
            // 1, the names go to columns 1 through Count of the header row.
            for (int nCo = m_nStartHeaderCoNum; nCo < arrColumnName.Count + m_nStartHeaderCoNum && nCount < arrColumnName.Count; nCo++, nCount++)
            {
                Excel.Range curRange = curSheet.Cells[m_nStartHeaderRowNum, nCo] as Excel.Range;
                curRange.Value2 = arrColumnName[nCount];
            }
            //Add Data
            int nExcelRow = m_nStartHeaderRowNum + 1;
            for (int m = 0; m < dtData.Rows.Count; m++)
            {
                // Row values are taken by position, so dtData needs at least as many columns as
                // arrColumnName.
                object[] objRowData = dtData.Rows[m].ItemArray;
                //For different language excel file
                int nCoNum = 0;
                for (int nCo = m_nStartHeaderCoNum; nCo < arrColumnName.Count + m_nStartHeaderCoNum && nCoNum < arrColumnName.Count; nCo++, nCoNum++)
                {
                    Excel.Range tempRange = curSheet.Cells[nExcelRow, nCo] as Excel.Range;
                    //Convert string value to data format value
                    if (arrColumnName[nCoNum] == Resources.RTCSResource.CVLW_Column_Mass)
                    {
                        string strResult = "";
                        FileApiUtility.convertMassDecimalValueWithUNITSToEnglishLanguageDecimalValue(objRowData[nCoNum].ToString(), out strResult, true);//M95002
                        if (strResult.Equals(""))
                            strResult = objRowData[nCoNum].ToString();
                        tempRange.Value2 = strResult;
                    }
                    else if (arrColumnName[nCoNum] == Resources.RTCSResource.CVLW_Column_Density)
                    {
                        string strResult = "";
                        FileApiUtility.convertDensityStringCurrentLanguage(objRowData[nCoNum].ToString(), out strResult, false);
                        if (strResult.Equals(""))
                            strResult = objRowData[nCoNum].ToString();
                        tempRange.Value2 = strResult;
                    }
                    else
                        tempRange.Value2 = objRowData[nCoNum];
                }
                nExcelRow++;
            }
            return true;
        }

        //Fill Covering Library row data, when save to excel
        private DataTable GetCoveringExcelDataTable(LibraryTableBases libCoverTable, List<string> arrCoverExcelCo)
        {
            // Each Excel column name becomes one untyped DataTable column.
            DataTable dtData = new DataTable();
            for (int i = 0; i < arrCoverExcelCo.Count; i++)
            {
                dtData.Columns.Add(arrCoverExcelCo[i]);
            }

            //Add Data
            for (int m = 0; m < libCoverTable.CovLibWizardTable.Rows.Count; m++)
            {
                //Remove id row
                object[] objRowData = libCoverTable.CovLibWizardTable.Rows[m].ItemArray;
                // The source row's first item is dropped by shifting each later item one slot
                // left. Example: a source row [7, "PVC", "0.5kg/m"] with two Excel columns becomes
                // ["PVC", "0.5kg/m"]; the new row needs room for every shifted item.
                object[] objNewRow = new object[arrCoverExcelCo.Count];
                for (int i = 1; i < objRowData.Length; i++)
                {
                    objNewRow[i - 1] = objRowData[i];
                }
                dtData.Rows.Add(objNewRow);
            }
            return dtData;
        }

        //Fill Material library row data, when save to excel
        private DataTable GetMaterialExcelDataTable(LibraryTableBases libCoverTable, List<string> arrMaterExcelCo)
        {
            DataTable dtMaterData = new DataTable();
            for (int i = 0; i < arrMaterExcelCo.Count; i++)
            {
                dtMaterData.Columns.Add(arrMaterExcelCo[i]);
            }

            // Each covering row's child table supplies material rows; coverings with no child or
            // an empty child are skipped.
            int nCoveringIDColoum = libCoverTable.GetCoveringIDColumnIndex();
            //Add Data
            for (int m = 0; m < libCoverTable.CovLibWizardTable.Rows.Count; m++)
            {
                LibraryTableBases tempChild = libCoverTable.GetOneChildByRowIndex(m);
                if (tempChild == null || tempChild.CovLibWizardTable.Rows.Count <= 0)
                    continue;
                string strCoveringID = libCoverTable.CovLibWizardTable.Rows[m][nCoveringIDColoum].ToString();

                for (int n = 0; n < tempChild.CovLibWizardTable.Rows.Count; n++)
                {
                    //Remove id row
                    object[] objRowData = tempChild.CovLibWizardTable.Rows[n].ItemArray;
                    // The child row's first item is replaced by the parent covering's ID, so every
                    // material row lands under the covering-ID column that GetMaterialExcelColumn
                    // puts first.
                    objRowData[0] = strCoveringID;
                    dtMaterData.Rows.Add(objRowData);
                }
            }
            return dtMaterData;
        }

        //Get Material Excel column
        private List<string> GetMaterialExcelColumn(LibraryTableBases libCoverTable)
        {
            // Material column names come from the first covering row's child, or from a new
            // MaterialLibTable when there are no covering rows, so the Material sheet keeps its
            // header even when empty.
            List<string> arrMaterExcelCo = new List<string>();
            if (libCoverTable.CovLibWizardTable.Rows.Count > 0)
            {
                LibraryTableBases tempChild = libCoverTable.GetOneChildByRowIndex(0);
                List<string> arrMaterExcelDis;
                tempChild.GetAllExcelColumnNames(out arrMaterExcelDis);
                for (int i = 0; i < arrMaterExcelDis.Count; i++)
                {
                    arrMaterExcelCo.Add(arrMaterExcelDis[i]);
                }
            }
            else
            {
                MaterialLibTable tempMater = new MaterialLibTable();
                List<string> arrMaterExcelDis;
                tempMater.GetAllExcelColumnNames(out arrMaterExcelDis);
                for (int i = 0; i < arrMaterExcelDis.Count; i++)
                {
                    arrMaterExcelCo.Add(arrMaterExcelDis[i]);
                }
            }

            string strCoveringIDColoumName = libCoverTable.GetCoveringIDExcelColumnName();
            // The covering-ID column name goes first to line up with the ID written into slot 0 of
            // each material row.
            arrMaterExcelCo.Insert(0, strCoveringIDColoumName);
            return arrMaterExcelCo;
        }

        //Save lib data when cancel
        public bool SaveToExcelData(LibraryTableBases libCoverTable, string strFilePath)
        {
            try
            {
                // An existing file is opened and saved in place; a missing file gets a new
                // workbook saved under strFilePath. The current instance is shut down and
                // m_strExcelPath changed only when an existing file differs from the current path.
                bool bIsOpen = File.Exists(strFilePath);
                if (bIsOpen && m_strExcelPath != strFilePath)
                {
                    EndApplication();
                    m_strExcelPath = strFilePath;
                }
                // If Excel cannot be started, a localized message is shown and false is returned.
                if (!startApplication(bIsOpen))
                {
                    MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                    return false;
                }

                //Save Decimal Covering library data
                Excel.Worksheet curSheet = CreateWorkSheet("Covering");
                if (curSheet != null)
                {
                    List<string> arrCoverExcelCo;
                    // Covering sheet columns come from libCoverTable's own Excel column names, and
                    // each row's first item is dropped to fit them.
                    libCoverTable.GetAllExcelColumnNames(out arrCoverExcelCo);
                    DataTable dtData = GetCoveringExcelDataTable(libCoverTable, arrCoverExcelCo);

                    SaveLibraryDataToExcel(curSheet, dtData, arrCoverExcelCo);
                }

                //Save Material library data
                Excel.Worksheet materSheet = CreateWorkSheet("Material");
                if (materSheet != null)
                {
                    List<string> arrMaterExcelCo = GetMaterialExcelColumn(libCoverTable);
                    DataTable dtMaterData = GetMaterialExcelDataTable(libCoverTable, arrMaterExcelCo);
                    //Save Material library data
                    SaveLibraryDataToExcel(materSheet, dtMaterData, arrMaterExcelCo);
                }

                //Save Excel File as design library file
                if (bIsOpen)
                    m_xBook.Save();
                else
                    m_xBook.SaveAs(strFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                // Excel is shut down after saving and on any exception, so a save call leaves no
                // instance running; the result is false whenever anything threw.
                EndApplication();
            }
            catch
            {
                EndApplication();
                return false;
            }
            return true;
        }

        //Save Electrical Covering Library Data to Excel
        public bool SaveElecCoveringToExcelData(LibraryTableBases libCoverTable, string strFilePath)
        {
            try
            {
                // Follows the same open, write, save and shut-down flow as SaveToExcelData, but
                // writes only the covering rows, to an "ElectricalCovering" sheet, with no
                // Material sheet.
                bool bIsOpen = File.Exists(strFilePath);
                if (bIsOpen && m_strExcelPath != strFilePath)
                {
                    EndApplication();
                    m_strExcelPath = strFilePath;
                }
                if (!startApplication(bIsOpen))
                {
                    MessageBox.Show(Resources.RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                    return false;
                }

                //Save Decimal Covering library data
                Excel.Worksheet curSheet = CreateWorkSheet("ElectricalCovering");
                if (curSheet != null)
                {
                    List<string> arrCoverExcelCo;
                    libCoverTable.GetAllExcelColumnNames(out arrCoverExcelCo);
                    DataTable dtData = GetCoveringExcelDataTable(libCoverTable, arrCoverExcelCo);

                    SaveLibraryDataToExcel(curSheet, dtData, arrCoverExcelCo);
                }

                //Save Excel File as design library file
                if (bIsOpen)
                    m_xBook.Save();
                else
                    m_xBook.SaveAs(strFilePath, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, Missing.Value, Missing.Value, Missing.Value, Missing.Value, Missing.Value);

                EndApplication();
            }
            catch
            {
                EndApplication();
                return false;
            }
            return true;
        }
    }
}
