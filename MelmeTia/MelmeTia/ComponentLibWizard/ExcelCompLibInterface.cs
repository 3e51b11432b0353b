/*
 * Moves component-library data between an Excel worksheet and DataTables through Excel COM
 * interop, using a hidden Excel instance per object. Reading expects an instance built with the
 * file path, then startApplication(true), then LoadData, then EndApplication. The header row is
 * row 1 starting at column 1, and headers and rows are read until the first empty cell or fully
 * empty row. SaveToExcelData does its own start and end and overwrites the active sheet with a
 * CompLibTable's Excel column names and rows. Most failures are caught and become false, null or a
 * partly filled table rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Data;
using Microsoft.Office.Interop.Excel;
using System.IO;
using MelmeTia.Resources;
using MelmeTia.Utility;
using Application = Microsoft.Office.Interop.Excel.Application;
using DataTable = System.Data.DataTable;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace MelmeTia.ComponentLibWizard
{
    public class ExcelCompLibInterface
    {
        /// <summary>
        /// These are the 1-based Excel row and column of the first header cell, and data rows start
        /// on the next row. They are static, so changing them affects every instance.
        /// </summary>
        public static int m_nStartHeaderRowNum = 1;
        public static int m_nStartHeaderCoNum = 1;
        private string m_strExcelPath;
        private Application m_xApp;
        private Workbook m_xBook;
        private Worksheet m_xSheet;

        public ExcelCompLibInterface()
        {
        
        }

        public ExcelCompLibInterface(string strPath)
        {
            m_strExcelPath = strPath;
        }

        /// <summary>
        /// Starts Excel only once per instance; when an application already exists, no workbook is
        /// opened. bIsOpen opens m_strExcelPath, otherwise a new workbook is added. Returns false
        /// on any exception.
        /// </summary>
        public bool startApplication(bool bIsOpen)
        {
            try
            {
                if (m_xApp == null)
                {
                    m_xApp = new ApplicationClass();
                    m_xApp.Visible = false;
                    if (bIsOpen)
                    {
                        m_xBook = m_xApp.Workbooks._Open(m_strExcelPath,
                                                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                                                          Type.Missing, Type.Missing);
                    }
                    else
                    {
                        m_xBook = m_xApp.Workbooks.Add(Type.Missing);
                    }
                    // The other methods read or write only this active sheet.
                    m_xSheet = (Worksheet)m_xBook.ActiveSheet;
                }
            }
            catch
            {
                EndApplication();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Passes the Excel application to KillExcelProcess.shutExcel and drops the reference even
        /// if that call throws, so the next startApplication starts a fresh Excel. Always returns
        /// 0.
        /// </summary>
        public int EndApplication()
        {
            try
            {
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

        /// <summary>
        /// Reads the active sheet into a table with one string column per header cell. Returns null
        /// when the workbook has no worksheets. If startApplication has not succeeded, the
        /// resulting exception is caught and an empty table comes back.
        /// </summary>
        public DataTable LoadData()
        {
            DataTable dtData = new DataTable();
            try
            {
                Worksheet curWorksheet = null;
                if (m_xBook.Worksheets.Count > 0)
                    curWorksheet = m_xSheet;
                else 
                    return null;
                if (curWorksheet == null)
                    return null;

                //First need read header column, then load other data                
                List<string> arrExistExcelColumn = new List<string>();
                // A repeated header name makes Columns.Add throw, and the catch then returns the
                // columns added so far with no rows.
                GetAllExcelHeaderColumn(ref arrExistExcelColumn);
                for (int i = 0; i < arrExistExcelColumn.Count; i++)
                {
                    string strColumnName = arrExistExcelColumn[i];
                    dtData.Columns.Add(new DataColumn(strColumnName, typeof(string)));
                }
                int nStartRowRowNum = m_nStartHeaderRowNum + 1;
                // Used as the last column index, which equals the header count because the start
                // column is 1. For example, 3 headers read columns 1 to 3.
                int nEndCoIndex = arrExistExcelColumn.Count;

                while (true)
                {
                    List<string> arrRowData = new List<string>();
                    GetOneRowData(nStartRowRowNum, m_nStartHeaderCoNum, nEndCoIndex , curWorksheet, ref arrRowData);

                    bool bAllRowDataIsEmpty = true;
                    for (int i = 0; i < arrRowData.Count; i++)
                    {
                        if (!arrRowData[i].Equals(""))
                        {
                            bAllRowDataIsEmpty = false;
                            break;
                        }
                    }

                    // The first row with every cell empty ends the load, so a blank row between
                    // data rows hides everything after it. With no headers the row list is empty
                    // and counts as blank, so no rows are read.
                    if (bAllRowDataIsEmpty)
                        break;

                    InsertOneRowData(dtData, arrRowData);
                    nStartRowRowNum++;
                }
            }
            catch
            { 
            }
            return dtData;
        }

        /// <summary>
        /// Scans the header row rightwards from the start column until a cell has no value,
        /// appending each trimmed value to the caller's list without clearing it first. Numeric
        /// headers are added as text. Returns false only if an exception stops the scan.
        /// </summary>
        public bool GetAllExcelHeaderColumn(ref List<string> arrExistColumnName)
        {
            bool bResult = false;
            try
            {
                Range range = null;
                int nRowIndex = m_nStartHeaderRowNum;
                int nStartCoIndex = m_nStartHeaderCoNum;
                int  nCoIndex = nStartCoIndex;
                while (true)
                {
                    range = (Range)m_xSheet.Cells[nRowIndex, nCoIndex];
                    if (range == null)
                        break;
                    if (range.Value2 == null)
                        break;

                    string strValue = range.Value2.ToString();
                    arrExistColumnName.Add(strValue.Trim());
                    nCoIndex++;
                }

                bResult = true;
            }
            catch
            { 
            }
            return bResult;
        }

        /// <summary>
        /// Adds one trimmed string per cell from nStartCoIndex to nEndCoIndex inclusive, with an
        /// empty string for cells that have no value. The list therefore grows by end - start + 1
        /// entries.
        /// </summary>
        private bool GetOneRowData(int nRowIndex, int nStartCoIndex, int nEndCoIndex, Worksheet curSheet, ref List<string> arrRowData)
        {
            bool bResult = false;
            try
            {
                Range range = null;
                for (int i = nStartCoIndex; i <= nEndCoIndex; i++)
                {
                    range = (Range)curSheet.Cells[nRowIndex, i];
                    if (range == null)
                    {
                        arrRowData.Add("");
                        continue;
                    }

                    if (range.Value2 != null)
                    {
                        string strValue = range.Value2.ToString();
                        arrRowData.Add(strValue.Trim());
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
        /// Takes the first Columns.Count entries of arrRowData and appends the row at the end of
        /// the table. Always returns 0.
        /// </summary>
        private int InsertOneRowData(DataTable dtData, List<string> arrRowData)
        {
            DataRow row = dtData.NewRow();
            for (int i = 0; i < dtData.Columns.Count; i++)
            {
                string strValue = arrRowData[i];
                row[i] = strValue;
            }

            int nCount = dtData.Rows.Count;
            dtData.Rows.InsertAt(row, nCount);
            return 0;
        }

        /// <summary>
        /// Writes compLibTable to strFilePath. An existing file is opened and saved in place;
        /// otherwise a new workbook is saved there. Returns false if Excel cannot start (after
        /// showing a message) or on any exception, and Excel is shut down afterwards on both the
        /// success and exception paths.
        /// </summary>
        public bool SaveToExcelData(CompLibTable compLibTable, string strFilePath)
        {
            bool bResult = true;
            try
            {
                m_strExcelPath = strFilePath;

                //Check whether ExcelFile exist
                bool bIsOpen = File.Exists(strFilePath);

                //Start the program of excel
                if (false == startApplication(bIsOpen))
                {
                    MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                    return false;
                }
                // Clears the whole sheet first so cells from an earlier, longer save do not remain
                // below the new data.
                m_xSheet.Rows.Clear();

                //Write Header
                List<string> arrTableColumnName;
                compLibTable.GetAllExcelColumnNames(out arrTableColumnName);
                // Header names go into row 1 from column 1, in the order GetAllExcelColumnNames
                // returns them. The row loop below relies on that same order.
                for (int i = 0, nCurCo = m_nStartHeaderCoNum; (nCurCo < (arrTableColumnName.Count + m_nStartHeaderCoNum)) && (i < arrTableColumnName.Count); nCurCo++, i++)
                {
                    ((Range)m_xSheet.Cells[m_nStartHeaderRowNum, nCurCo]).Value2 = arrTableColumnName[i];
                }

                //Write Row Data
                DataTable dtData = compLibTable.CompWizardDataTable;
                int nStartRowIndex = m_nStartHeaderRowNum + 1;
                // Data row i lands on sheet row i + 2, and cell j takes ItemArray[j + 1]. The
                // table therefore needs one more column than there are Excel names, in matching
                // order after the first. For example, 4 names write items 1 to 4 into columns 1 to
                // 4.
                for (int i = 0; i < dtData.Rows.Count; i++)
                {
                    object[] arrRowData = dtData.Rows[i].ItemArray;
                    
                    //First Index(Starts with 0) col is definition as the component pack name(ex."concordSC").
                    //We don't need wirte it to excel, So ignore it.
                    for (int nCurCo = m_nStartHeaderCoNum, j = 0; (nCurCo < (arrTableColumnName.Count + m_nStartHeaderCoNum)) && (j < arrTableColumnName.Count); nCurCo++, j++)
                    {
                        ((Range)m_xSheet.Cells[nStartRowIndex, nCurCo]).Value2 = arrRowData[j + 1];
                    }

                    nStartRowIndex++;
                }

                if (bIsOpen)
                {
                    m_xBook.Save();
                }
                else
                {
                    m_xBook.SaveAs(strFilePath, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, XlSaveAsAccessMode.xlNoChange,
                     Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }
            }
            catch
            {
                bResult = false;
            }
            EndApplication();
            return bResult;
        }
    }
}
