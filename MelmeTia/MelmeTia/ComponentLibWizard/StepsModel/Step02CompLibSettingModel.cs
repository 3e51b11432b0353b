/*
 * Model behind the settings page. The user picks an Excel file, the file's header row is checked
 * against the required columns supplied by the attached settings view, and the rows are copied
 * into the shared component table in CompWizardData. The file path is stored only when this
 * analysis succeeds. IsCanMoveToNext lets the wizard advance only while that path points to an
 * existing file. The settings view must be attached through stepSettingUI before a file is loaded,
 * because both the column check and the row copy take their column names from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelmeTia.Resources;
using MelmeTia.Utility;
using System.Windows.Input;
using System.IO;
using System.Windows;
using MelmeTia.LibManagerUtilityPage;
using System.Data;
using System.ComponentModel;
using MelmeTia.ComponentLibWizard.Steps;
using MelmeTia.ComponentLibWizard;

namespace MelmeTia.ComponentLibWizard.StepsModel
{
    internal class Step02CompLibSettingModel : CompWizardModelBasePage
    {
        #region command
        CommonCommand m_selCompPathCmd;
        #endregion

/// <summary>
/// Set from the view side and null until then. While it is null, no required columns are known.
/// </summary>
private     Step02CompLibSetting m_stepSettingUI = null;

        public Step02CompLibSettingModel(CompWizardData wizarddata)
            : base(wizarddata)
        {
        
        }

        //MSD ID420
        #region overide abstract function
        public override string DisplayName
        {
            get
            {
                return RTCSResource.LoadResource("CMM_MENU_Setting");
            }
        }
        #endregion


        #region model constructor
        /// <summary>
        /// Reads and writes go straight to the wizard data, the same place the table page's
        /// FilePath reads from.
        /// </summary>
        public string CompFilePath
        {
            // according to the mvvm design of the wizard, the ui should be binded to data.
            set
            {
                wizardData.CompFilePath = value;
            }
            //MSD ID290
            get
            {
                return wizardData.CompFilePath;
            }
        }
        public Step02CompLibSetting stepSettingUI
        {
            set
            {
                m_stepSettingUI = value;
            }
        }
        #endregion

        #region command
        //MSD ID420
        public ICommand SelCompPathCmd
        {
            get
            {
                if (m_selCompPathCmd == null)
                    m_selCompPathCmd = new CommonCommand(() => this.BtnSelCompPath(), null);

                return m_selCompPathCmd;
            }
        }
        #endregion

        #region function
        /// <summary>
        /// Handler for the file-selection button. It opens a dialog filtered by the CMM_FILTER_XLS
        /// resource and continues only when the dialog returns 0 and the chosen file exists.
        /// </summary>
        void BtnSelCompPath()
        {
            string strInitPath = "";
            string strPath;
            string strFilter = RTCSResource.LoadResource("CMM_FILTER_XLS");
            string strTitle = RTCSResource.LoadResource("CMM_TITLE_Open");

            int ifOK = FileApiUtility.OpenFileDialog(strInitPath, "", strFilter, strTitle, false, out strPath);

            if (ifOK == 0 && File.Exists(strPath))
            {
                SWApiUtility.SetWaitCursor();

                // analyse the excel file and load the comp data from excel
                int iRet = AnalyseExcelFile(strPath);
                // On failure the stored path is emptied and the change is announced, so the page
                // shows no file and IsCanMoveToNext returns false.
                if (iRet == -1)     // error occurs
                {
                    // reset the select file path.
                    this.wizardData.CompFilePath = string.Empty;
                    this.OnPropertyChanged("CompFilePath");
                    SWApiUtility.SetNormalCursor();
                    return;
                }
                else
                {
                    this.wizardData.CompFilePath = strPath;
                    this.OnPropertyChanged("CompFilePath");
                }

                // The cursor goes back to normal on both the failure and the success path.
                SWApiUtility.SetNormalCursor();
            }

        }
        public override bool IsCanMoveToNext()
        {
            // An empty or unset path fails File.Exists, so the wizard stays on this page until a
            // file has been loaded.
            if (File.Exists(wizardData.CompFilePath))
                return true;
            else
                return false;
        }

        //MSD ID404
        int GenerateAllRequiredColumn(ref List<string> allRequiredColumn)
        {
            // Without an attached settings view the list passed in stays as it was. When called
            // from IsAllRequiredColumnExist that list is empty, so every header set passes the
            // check.
            if (m_stepSettingUI != null)
            {
                allRequiredColumn = m_stepSettingUI.GetCompExcelRequiredColumn();
            }
            return 0;
        }

        // Add the functionality to show which columns are missing in the excel.
        bool IsAllRequiredColumnExist(List<string> arrExistColumnName, out List<string> arrMissingColumn)
        {
            // Matching ignores case. A header containing ';' is treated as a list of alternative
            // names, so the header "Part;PartNo" satisfies the required column "partno". Required
            // names with no match are collected in their original spelling for the error message.
            bool bAllExist = false;
            arrMissingColumn = new List<string>();

            try
            {
                List<string> FinalcolumnNames = new List<string>();

                GenerateAllRequiredColumn(ref FinalcolumnNames);

                List<string> arrColumnName = arrExistColumnName;
                //check all that col in required list 
                for (int i = 0; i < FinalcolumnNames.Count; ++i)
                {
                    string reqColumnName = FinalcolumnNames[i].ToLower();
                    bool isMatched = false;

                    for (int j = 0; j < arrColumnName.Count; j++)
                    {
                        string excelColumnName = arrColumnName[j].ToLower();
                        if (excelColumnName.Contains(";"))
                        {
                            string[] arrSubColumns = excelColumnName.Split(';');

                            foreach (string strSubColumn in arrSubColumns)
                            {
                                if (strSubColumn.Equals(reqColumnName))
                                {
                                    isMatched = true;
                                    break;
                                }
                            }
                            // A ';' header that did not match moves the search on to the next
                            // header; a match ends the search.
                            if (isMatched == false)
                            {
                                continue;
                            }
                            else
                            {
                                break;
                            }

                        }
                        else if (excelColumnName.Equals(reqColumnName))
                        {
                            isMatched = true;
                            break;
                        }
                    }

                    if (isMatched == false)
                    {
                        //if excel columns doesn't exists required column 
                        arrMissingColumn.Add(FinalcolumnNames[i]);
                    }

                }

                // everything exists
                if (arrMissingColumn.Count == 0)
                {
                    bAllExist = true;
                }
            }
            catch
            {
            }

            // If anything throws, the empty catch leaves bAllExist false, so the file counts as
            // failing even when arrMissingColumn is empty.
            return bAllExist;
        }
        public int AnalyseExcelFile(string strFilePath)
        {
            // The shared table is emptied first, so a load that fails below leaves it without
            // rows.
            CompWizardData.m_complibtable.ClearAllRows();

            // load from the excel
            //MSD ID 405
            ExcelCompLibInterface excelInterface = new ExcelCompLibInterface(strFilePath);
            // A failed start is reported as Excel being missing. Excel is ended before each later
            // return.
            if (!excelInterface.startApplication(true))
            {
                MessageBox.Show(RTCSResource.LoadResource("CMM_EXCEL_MISSING"));
                return -1;
            }

            List<string> arrExistColumnName = new List<string>();
            if (!excelInterface.GetAllExcelHeaderColumn(ref arrExistColumnName))
            {
                excelInterface.EndApplication();
                return -1;
            }

            List<string> arrMissingColumn;

            // if missing any required column
            if (IsAllRequiredColumnExist(arrExistColumnName, out arrMissingColumn) == false)
            {
                // The message has one line per missing column, a blank line, the count followed by
                // the error resource text, another blank line and a settings note. For example,
                // two missing columns give six lines.
                List<string> strMessage = new List<string>();

                for (int i = 0; i < arrMissingColumn.Count; i++)
                {
                    string strSingleError = RTCSResource.LoadResource("CMM_MISSING_COLUMN") + "'" + arrMissingColumn[i] + "'.";
                    strMessage.Add(strSingleError);
                }

                strMessage.Add("");

                string strErrorCount = arrMissingColumn.Count.ToString() + RTCSResource.LoadResource("CMM_ImprotExcel_Error");
                strMessage.Add(strErrorCount);
                strMessage.Add("");

                strMessage.Add(RTCSResource.LoadResource("CWLW_Excel_Setting_Note"));

                ImportStatusWin importSatatusWin = new ImportStatusWin();
                importSatatusWin.InitializeListBox(strMessage);
                importSatatusWin.Show();

                excelInterface.EndApplication();
                return -1;
            }

            // Data is loaded only after the header check passes. If LoadData yields null,
            // SaveComponentData does nothing and 0 is still returned.
            DataTable dtCompData = excelInterface.LoadData();
            SaveComponentData(dtCompData);

            excelInterface.EndApplication();

            return 0;

        }
        private int SaveComponentData(DataTable dtCompData)
        {
            if (dtCompData == null)
            {
                return 0;
            }

            // The column order for the shared table comes from the settings view, and the table's
            // columns are set up again before any rows are inserted.
            List<string> arrReqColumnName = m_stepSettingUI.GetCompExcelRequiredColumn();
            List<string> arrDataGridColumnName = m_stepSettingUI.GetCompDataGridColumnNames();
            CompWizardData.m_complibtable.SortColumnNamesFromXls(arrReqColumnName, arrDataGridColumnName);
            CompWizardData.m_complibtable.InitDataTableColumns();

            // Keeps only columns whose name equals a required name, ignoring case. This is
            // stricter than the alias matching of the header check.
            this.DeleteDataTableInValidColumns(dtCompData, arrReqColumnName);

            // Each Excel row becomes one table row at the same index, with its values in
            // required-column order.
            for (int i = 0; i < dtCompData.Rows.Count; i++)
            {
                // get cur row
                List<string> arrGetData = GetOneRowData(dtCompData, i, arrReqColumnName);

                CompWizardData.m_complibtable.InsertOneRowData(i, arrGetData, (Dictionary<string, string>)null);
            }

            return 0;
        }

        int DeleteDataTableInValidColumns(DataTable dtData, List<string> arrReqExcelColumnName)
        {
            // Names are gathered first and removed afterwards, because removing inside the index
            // loop would shift the remaining columns and skip some of them.
            List<string> arrDeleteColumnName = new List<string>();

            for (int i = 0; i < dtData.Columns.Count; i++)
            {
                string strColumnName = dtData.Columns[i].ColumnName;

                bool bInValidColumn = true;
                for (int j = 0; j < arrReqExcelColumnName.Count; j++)
                {
                    if (arrReqExcelColumnName[j].ToLower().Equals(strColumnName.ToLower()))
                    {
                        bInValidColumn = false;
                        break;
                    }
                }

                if (bInValidColumn)
                {
                    arrDeleteColumnName.Add(strColumnName);
                }
            }


            for (int i = 0; i < arrDeleteColumnName.Count; i++)
            {
                dtData.Columns.Remove(arrDeleteColumnName[i]);
            }

            return 0;
        }
        //MSD ID406
        List<string> GetOneRowData(DataTable dtData, int iCurRowIndex, List<string> arrReqExcelColumnName)
        {
            // Returns one value per required column, in the required order, finding each column by
            // name without regard to case. A column that is not present yields "". For required
            // [Name, Size] and a table holding only "size", the result is "" followed by that
            // row's size value.
            List<string> arrGetData = new List<string>();
            for (int i = 0; i < arrReqExcelColumnName.Count; i++)
            {
                string strColumnName = arrReqExcelColumnName[i];

                int iCurColumnIndex = -1;
                for (int j = 0; j < dtData.Columns.Count; j++)
                {
                    if (dtData.Columns[j].ColumnName.ToLower().Equals(strColumnName.ToLower()))
                    {
                        iCurColumnIndex = j;
                        break;
                    }
                }

                string strValue = "";
                if (iCurColumnIndex != -1)
                {
                    strValue = dtData.Rows[iCurRowIndex].ItemArray[iCurColumnIndex].ToString();
                }

                arrGetData.Add(strValue);
            }

            return arrGetData;
        }

        #endregion

    }
}
