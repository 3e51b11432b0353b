/*
 * Holds the component-library wizard's shared state in static fields: the component and pin
 * tables, a second table of each type, and two sets of column names, one used as Excel headers and
 * one as XML tags. Constructing an instance recreates all four tables and resets the names, so it
 * must happen before the static helpers run. InitComponentData and InitTerminalData set up the
 * component table's columns. The row helpers then edit that table in place and report changes
 * through a ref flag that the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MelmeTia.ComponentLibWizard;
using MelmeTia.Resources;

namespace MelmeTia.ComponentLibWizard
{
    public class CompWizardData
    {       
        public CompWizardData()
        {
            // Every new instance replaces the static tables, which drops any rows the earlier
            // tables held, and it also clears the page-change flag.
            m_bCanManualChangePage = false;
            InitRequriedExcelColumnName();

            m_complibtable = new CompLibTable();
            m_OldCompLibTable = new CompLibTable();            
            m_pinlibtable = new PinLibTable();
            m_OldPinLibTable = new PinLibTable();
        }

        public static void InitComponentData()
        {
            m_complibtable.InitComponentColumnNames();
        }

        public static void InitTerminalData(string compType)
        {
            m_complibtable.InitTerminalColumnNames(compType);
        }

        /// <summary>
        /// Finds the first row whose first column, read as an integer, equals dtRow's first column,
        /// and updates only that row. A colIndex of -1 replaces the whole row with dtRow's values.
        /// Any other index writes strModCellval into that one column, and an empty strModCellval
        /// leaves the row alone. IsTableDataModified is only ever set to true here, never cleared.
        /// </summary>
        public static void UpdateModifiedRowData(ref bool IsTableDataModified, int colIndex = 0, DataRow dtRow = null, string strModCellval = "")
        {
            // When the table has a TerminationType column, indexes above 1 shift down by one, so
            // colIndex 3 becomes 2. The values 0, 1 and -1 are left as they are.
            if (CompWizardData.m_complibtable.CompWizardDataTable.Columns.Contains("TerminationType") && colIndex > 1)
                colIndex -= 1;

            int nRowCount = CompWizardData.m_complibtable.CompWizardDataTable.Rows.Count;
            for (int i = 0; i < nRowCount; i++)
            {
                DataRow dtTableRow = CompWizardData.m_complibtable.CompWizardDataTable.Rows[i];
                if (Convert.ToInt32(dtTableRow.ItemArray[0]) == Convert.ToInt32(dtRow.ItemArray[0]))
                {
                    if (colIndex != -1)
                    {
                        if (strModCellval.Length > 0)
                        {
                            // Builds a copy of the row with one cell replaced and assigns the
                            // whole ItemArray back. The flag is set only when colIndex falls
                            // inside the row, and the copy is written only while the flag is true.
                            DataRow newRow = CompWizardData.m_complibtable.CompWizardDataTable.NewRow(); ;
                            for (int j = 0; j < dtTableRow.ItemArray.Length; j++)
                            {
                                if (j == colIndex)
                                {
                                    newRow[j] = strModCellval;
                                    IsTableDataModified = true;
                                }
                                else
                                    newRow[j] = dtTableRow.ItemArray[j];
                            }
                            if (IsTableDataModified)
                                CompWizardData.m_complibtable.CompWizardDataTable.Rows[i].ItemArray = newRow.ItemArray;
                        }
                    }
                    else
                    {
                        CompWizardData.m_complibtable.CompWizardDataTable.Rows[i].ItemArray = dtRow.ItemArray;
                        IsTableDataModified = true;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// deletedId is a 1-based position, so 1 removes the first row. It is not matched against
        /// the id column.
        /// </summary>
        public static void DeleteRowFromTable(ref bool IsTableDataModified, int deletedId)
        {
            CompWizardData.m_complibtable.CompWizardDataTable.Rows.RemoveAt(deletedId-1);
            IsTableDataModified = true;
        }

        /// <summary>
        /// Fills the static name pairs: the first group are spreadsheet headers and the second are
        /// XML tags. Most pairs are identical. Part number, document, config, pin list and size
        /// differ, for example Partno against CompName.
        /// </summary>
        private void InitRequriedExcelColumnName()
        {
            m_PartNumber = "Partno";
            m_SldDoc = "LibName";
            m_Config = "Configname";
            m_Description = "Description";
            m_PinList = "PinList";

            m_Terminal = "Terminals";
            m_SizeGauge = "Size";
            m_Plug = "Plug";
            m_CompOD = "CompOD";
            m_PinPlugs = "Pins_Plugs";
            m_PinSeals = "Pins_Seals";
            m_PinMiscs = "Pins_Miscellaneous";
            m_TerminationType = "TerminationType";

            m_XmlPartNumber = "CompName";
            m_XmlSldDoc = "SWDocName";
            m_XmlConfig = "Config";
            m_XmlDescription = "Description";
            m_XmlPinList = "Pins";

            m_XmlTerminal = "Terminals";           
            m_XmlSizeGauge = "Gauge";
            m_XmlPlug = "Plug";
            m_XmlCompOD = "CompOD";
            m_XmlPinPlugs = "Pins_Plugs";
            m_XmlPinSeals = "Pins_Seals";
            m_XmlPinMiscs = "Pins_Miscellaneous";
            m_XmlTerminationType = "TerminationType";
        }

        #region Data
        #region public member fields
        public int m_selectType;

        public static bool m_bCanManualChangePage;

        //Xml Tag and Excel Column Name
        public static string m_PartNumber;
        public static string m_SldDoc;
        public static string m_Config;
        public static string m_Description;
        public static string m_PinList;
        public static string m_Terminal;        
        public static string m_CompOD; 
        public static string m_SizeGauge;
        public static string m_Plug;
        public static string m_PinPlugs;
        public static string m_PinSeals;
        public static string m_PinMiscs;

        public static string m_TerminationType;

        public static string m_XmlPartNumber;
        public static string m_XmlSldDoc;
        public static string m_XmlConfig;
        public static string m_XmlDescription;
        public static string m_XmlPinList;        
        public static string m_XmlTerminal;        
        public static string m_XmlCompOD; 
        public static string m_XmlSizeGauge;
        public static string m_XmlPlug;
        public static string m_XmlPinPlugs;
        public static string m_XmlPinSeals;
        public static string m_XmlPinMiscs;

        public static string m_XmlTerminationType;

        public string m_CompFilePath;

        /// <summary>
        /// All wizard code reaches these tables through the class rather than an instance, and each
        /// constructor call swaps in new, empty ones.
        /// </summary>
        public static CompLibTable m_complibtable;
        public static CompLibTable m_OldCompLibTable;
        public static PinLibTable m_pinlibtable;
        public static PinLibTable m_OldPinLibTable;
        public static List<ConnectorData> connectorDataListOrg;
        #endregion

        #region public properties
        public int selectType
        {
            get { return m_selectType; }
            set { m_selectType = value; }
        }

        public string CompFilePath
        {
            get { return m_CompFilePath; }
            set { m_CompFilePath = value; }
        }
        #endregion
        #endregion
    }
}
