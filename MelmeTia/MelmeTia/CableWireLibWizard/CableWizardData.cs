/*
 * Keeps the cable-wire library wizard's tables and column names in static fields that the whole
 * wizard shares. The constructor sets the Excel and XML column names, builds fresh lists and seeds
 * the default tables: a cable table with a core child table, plus a wire table and a ribbon-cable
 * table. SaveToOldLibTable copies every top-level table into a snapshot list, and RecoverData
 * rebuilds the live list from that snapshot, so an edit session can be rolled back. The static
 * helpers find a table by its type number and then edit, delete or clear its DataTable rows, and
 * TransformByUnit converts the Thickness and Width cells between unit types.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using EXCEL = Microsoft.Office.Interop.Excel;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// The instance holds only view settings (show-data flag, selected table text, file path, unit,
    /// cable view visibility). The column names and table lists are static, so every instance and
    /// every static caller shares one set of them.
    /// </summary>
    public class CableWizardData
    {
        /// <summary>
        /// Column headers expected in the Excel sheet. They are set by
        /// InitRequriedExcelXmlColumnName when an instance is built and stay null until then.
        /// </summary>
        public static string m_CableName;
        public static string m_partNumber;
        public static string m_description;        
        public static string m_outerDia;
        public static string m_MinBendRadius;
        public static string m_NoOfCores;
        public static string m_Mass;

        public static string m_WireName;
        public static string m_Size;
        public static string m_color;
        public static string m_SWColor;
        public static string m_Seal;
        public static string m_Thickness;
        public static string m_Width;
        public static string m_NoOfConductors;


        /// <summary>
        /// Element names for the XML form of the same data. Some match their Excel counterparts,
        /// such as "Description" and "Seal".
        /// </summary>
        public static string m_xmlCableName;
        public static string m_xmlPartNo;
        public static string m_xmlDescription;
        public static string m_xmlOuterDia;
        public static string m_xmlNoOfCores;
          
         public static string m_xmlMBR;  

             public static string m_xmlCoreName;
             public static string m_xmlConductorSize;
             public static string m_xmlConductorOD;
            public static string m_xmlColour;
            public static string m_xmlSWColor;
            public static string m_xmlSeal;

            public static string m_xmlWireName;
            public static string m_xmlWireOD;
            public static string m_xmlSize;
            public static string m_xmlThickness;
            public static string m_xmlWidth;
            public static string m_xmlNoOfConductors;
            public static string m_xmlMass;

        /// <summary>
        /// Live top-level tables. After CreateAllTable the core table is a child of the cable
        /// table, not an entry in this list.
        /// </summary>
        public static List<LibraryTableBase> m_arrAllLibTable;
        /// <summary>
        /// Snapshot that RecoverData restores from. It is filled only by SaveToOldLibTable.
        /// </summary>
        public static List<LibraryTableBase> m_arrOldLibTable;

        private bool m_ShowDataIsChecked = true;
        public static int m_nStartHeaderRowNum = 1;
        public static int m_nStartHeaderCoNum = 1;
        private string m_SelTableTxt;
        public string m_CableWireFilePath;

        public int m_selectType;

        /// <summary>
        /// Unit of the values in the tables. It starts as meters, and TransformByUnit does not
        /// change it.
        /// </summary>
        private e_UnitType m_curTableUnit;
        public static bool m_IsInvalidValInDataGridCell;
        private bool m_CableViewVisible = true; 

        public CableWizardData()
        {
            // The lists must exist before CreateAllTable adds to them. Because they are static,
            // building another instance replaces both lists and drops all earlier tables and the
            // snapshot.
            m_selectType = 0;
            m_arrAllLibTable = new List<LibraryTableBase>();
            m_arrOldLibTable = new List<LibraryTableBase>();
            InitRequriedExcelXmlColumnName();
            CreateAllTable();
            m_curTableUnit = e_UnitType.e_Meter;
            m_IsInvalidValInDataGridCell = false;

        }

        /// <summary>
        /// Copies each live table into a new table of the same type through InitData, so later
        /// edits to the live tables leave the snapshot alone. Any earlier snapshot is cleared
        /// first.
        /// </summary>
        public static void SaveToOldLibTable()
        { 
            m_arrOldLibTable.Clear();
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                LibraryTableBase oneLibTable = m_arrAllLibTable[i];
                int tableType = oneLibTable.GetTableType();
                LibraryTableBase tmpLibTable = null;
                // Picks the concrete class from the type number so the copy keeps its type, for
                // example Wire gives a WireLibTable.
                switch (tableType)
                {
                    case (int)LibraryItemType.Cable:
                        tmpLibTable = new CableLibTable();
                        break;
                    case (int)LibraryItemType.Core:
                        tmpLibTable = new CoreLibTable();
                        break;
                    case (int)LibraryItemType.Wire:
                        tmpLibTable = new WireLibTable();
                        break;
                    case (int)LibraryItemType.RibbonCable:
                        tmpLibTable = new RibbonCableTable();
                        break;
                }

                tmpLibTable.InitData(oneLibTable);
                m_arrOldLibTable.Add(tmpLibTable);

            }
        }

        /// <summary>
        /// Mirror of SaveToOldLibTable. It empties the live list and refills it with fresh copies
        /// of the snapshot tables. The snapshot itself stays intact, so it can be restored again.
        /// </summary>
        public static void RecoverData()
        {
            m_arrAllLibTable.Clear();
            for (int i = 0; i < m_arrOldLibTable.Count; i++)
            {
                LibraryTableBase oneLibTable = m_arrOldLibTable[i];
                int tableType = oneLibTable.GetTableType();
                LibraryTableBase tmpLibTable = null;
                switch (tableType)
                {
                    case (int)LibraryItemType.Cable:
                        tmpLibTable = new CableLibTable();
                        break;
                    case (int)LibraryItemType.Core:
                        tmpLibTable = new CoreLibTable();
                        break;
                    case (int)LibraryItemType.Wire:
                        tmpLibTable = new WireLibTable();
                        break;
                    case (int)LibraryItemType.RibbonCable:
                        tmpLibTable = new RibbonCableTable();
                        break;
                }

                tmpLibTable.InitData(oneLibTable);
                m_arrAllLibTable.Add(tmpLibTable);

            }
        }

        /// <summary>
        /// Adds to the existing list without clearing it. The constructor calls it right after
        /// making a new list, which yields three top-level tables: cable, wire and ribbon cable.
        /// The core table goes in at child index 0 of the cable table.
        /// </summary>
        public static void CreateAllTable()
        { 
           LibraryTableBase oneTable = null;
           oneTable = new CableLibTable();
           m_arrAllLibTable.Add(oneTable);
           LibraryTableBase coreTable = new CoreLibTable();
           oneTable.InsertOneChildTable(0, coreTable);
           LibraryTableBase wireTable = new WireLibTable();
           m_arrAllLibTable.Add(wireTable); 
           LibraryTableBase ribbonCableTable = new RibbonCableTable();
           m_arrAllLibTable.Add(ribbonCableTable);            
        }

        /// <summary>
        /// Hands out the live list itself, not a copy, so any change the caller makes shows up
        /// here.
        /// </summary>
        public static void GetAllLibTable(out List<LibraryTableBase> arrLibTable)
        { 
            arrLibTable = m_arrAllLibTable;
        }

        /// <summary>
        /// Looks up the cable table with GetLibTableByType, so a missing cable table is created
        /// first. It then asks that table for the child tied to the given cable row.
        /// </summary>
        public static LibraryTableBase GetCoreLibTableByCableRowIndex(int iCableRowIndex)
        {   
            return CableWizardData.GetLibTableByType((int)LibraryItemType.Cable).GetOneChildByRowIndex(iCableRowIndex);      
        }


        /// <summary>
        /// Returns the first top-level table whose type matches. If none matches, it creates an
        /// empty table of that type and appends it. A Core request therefore adds a separate
        /// top-level core table, because the seeded core table is only a child of the cable table.
        /// </summary>
        public static LibraryTableBase GetLibTableByType(int nType)
        {
            LibraryTableBase libTable = null;
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                if (m_arrAllLibTable[i].GetTableType() == nType)
                {
                    libTable = m_arrAllLibTable[i];
                    break;
                }
            }

            if (libTable == null)
            {
                switch (nType)
                {
                    case (int)LibraryItemType.Cable:
                        libTable = new CableLibTable();
                        break;
                    case (int)LibraryItemType.Core:
                        libTable = new CoreLibTable();
                        break;
                    case (int)LibraryItemType.Wire:
                        libTable = new WireLibTable();
                        break;
                    case (int)LibraryItemType.RibbonCable:
                        libTable = new RibbonCableTable();
                        break;
                }

                m_arrAllLibTable.Add(libTable); 
            }


            return libTable;
        }

        /// <summary>
        /// Appends only when Contains does not find the table, so adding the same table again does
        /// nothing.
        /// </summary>
        public static void AddOneLibTable(LibraryTableBase oneLibTable)
        {
            if (!m_arrAllLibTable.Contains(oneLibTable))
            {
                m_arrAllLibTable.Add(oneLibTable);
            }
        }

        /// <summary>
        /// Empties rows and child tables but keeps every table object in the list. Lookups by type
        /// still succeed afterwards.
        /// </summary>
        public static void ClearLibTables()
        {
            for (int i = 0; i < m_arrAllLibTable.Count ; i++)
            {
                m_arrAllLibTable[i].ClearRows();
                m_arrAllLibTable[i].ClearChilds(); 
            }
        }


        public bool ShowDataIsChecked
        {
            get { return m_ShowDataIsChecked; }
            set { m_ShowDataIsChecked = value; }
        }

        
        public string SelTableTxt
        {
            get { return m_SelTableTxt; }
            set { m_SelTableTxt = value; }
        }

        public int selectType
        { 
            get {return m_selectType;}
            set {m_selectType = value;}
        }

        public string CableWireFilePath
        {
            get { return m_CableWireFilePath; }
            set { m_CableWireFilePath = value; }
        }

        public e_UnitType CurTableUnit
        {
            get { return m_curTableUnit; }
            set { m_curTableUnit = value; }
        }

        public bool CableViewVisible
        {
            get { return m_CableViewVisible; }
            set { m_CableViewVisible = value; }
        }

        /// <summary>
        /// Sets the shared Excel and XML column names. It runs on every construction and overwrites
        /// any earlier values.
        /// </summary>
        void InitRequriedExcelXmlColumnName()
        {
            m_CableName = "Cablename";
            m_WireName = "Wirename";
            m_partNumber = "PartNo";
            m_MinBendRadius = "Min Bend Radius";
            m_description = "Description";
            m_outerDia = "Outer Diameter";
            m_NoOfCores = "NoOfCores";
            m_color = "Colour";
            m_SWColor = "DispColour";
            m_Seal = "Seal";
            m_Width = "Width";
            m_NoOfConductors = "NoOfConductors";

            m_Thickness = "Thickness";
            m_Size = "Size";
            m_Mass = "Mass per Unit Length";


            m_xmlCableName = "cableName";
            m_xmlPartNo = "partNumber";
            m_xmlDescription = "Description";
            m_xmlOuterDia = "outerDia";
            m_xmlNoOfCores = "NoOfCores";
            m_xmlMBR = "MinBendRadius";


            m_xmlCoreName = "coreName";
            m_xmlConductorSize = "conductorSize";
            m_xmlConductorOD = "conductorOD";
            m_xmlColour = "color";
            m_xmlSWColor = "SWColor";
            m_xmlSeal = "Seal";



            m_xmlWireName = "WireName";
            m_xmlWireOD = "WireOD";
            m_xmlSize = "Size";
            m_xmlThickness = "Thickness";
            m_xmlWidth = "Width";
            m_xmlNoOfConductors = "NoOfConductors";

            m_xmlMass = "MassperUnitLength";
        }

        /// <summary>
        /// Replaces one cell in the row whose first column equals id, in the first table of type
        /// nType. It scans rows in order and stops at the first match. If no row matches, or no
        /// table has that type, nothing changes and the flag is left as it was.
        /// </summary>
        public static void UpdateModifiedRowData(int nType, ref bool IsTableDataModified, int id = 0, int columnIndex = 0, string strModCellval = "")
        {
            for (int i = 0; i < CableWizardData.m_arrAllLibTable.Count; i++)
            {
                if (CableWizardData.m_arrAllLibTable[i].GetTableType() == nType)
                {
                    int numRows = CableWizardData.m_arrAllLibTable[i].CableLibWizardTable.Rows.Count;
                    for (int rowIndex = 0; rowIndex < numRows; rowIndex++)
                    {
                        DataRow icdr = CableWizardData.m_arrAllLibTable[i].CableLibWizardTable.Rows[rowIndex];
                        if (Convert.ToInt32(icdr.ItemArray[0]) == id)
                        {
                            // NewRow is never added to the table. It only serves as a buffer with
                            // the right columns to build the new value array.
                            DataRow dataRow = CableWizardData.m_arrAllLibTable[i].CableLibWizardTable.NewRow();
                            
                            for (int columnIndxIndex = 0; columnIndxIndex < icdr.ItemArray.Length; columnIndxIndex++)
                            {
                                // Example: row [3, "A", "B"], columnIndex 2, strModCellval "C"
                                // gives [3, "A", "C"]. The flag is set only when columnIndex is
                                // inside the row.
                                if (columnIndxIndex == columnIndex)
                                {
                                    dataRow[columnIndxIndex] = strModCellval;
                                    IsTableDataModified = true;

                                }
                                else
                                {
                                    dataRow[columnIndxIndex] = icdr.ItemArray[columnIndxIndex];

                                }
                            }

                            // Assigning the whole ItemArray writes every column back in one step.
                            // The flag is passed by ref, so a true from an earlier call also
                            // forces the write.
                            if (IsTableDataModified)
                                CableWizardData.m_arrAllLibTable[i].CableLibWizardTable.Rows[rowIndex].ItemArray = dataRow.ItemArray;
                            return;
                        }
                    }
                    // Only the first table of the requested type is searched.
                    return;
                }
            }
        }




        /// <summary>
        /// Converts numeric Thickness and Width cells in place from one unit to the other using
        /// SWApiUtility.ConvertTo. The caller must update CurTableUnit to match.
        /// </summary>
        public void TransformByUnit(e_UnitType from, e_UnitType to)
        {
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                DataTable libTable = m_arrAllLibTable[i].CableLibWizardTable;
                // The column header comes from the resource table, so only tables whose column
                // name matches that resource text are converted.
                string strThickness = RTCSResource.LoadResource("CLIB_Column_Thickness");
                if (libTable.Columns.Contains(strThickness))
                {

                    for (int index = 0; index < libTable.Rows.Count; index++)
                    {
                        double tmpVal = 0.0;

                        // Cells that are empty or not numeric fail TryParse and keep their text
                        // unchanged.
                        if (double.TryParse(libTable.Rows[index][strThickness].ToString(), out tmpVal))
                        {
                            libTable.Rows[index][strThickness] = SWApiUtility.ConvertTo(tmpVal, from, to);
                        }

                    }
                }

                string strWidth = RTCSResource.LoadResource("CLIB_Column_Width");
                if (libTable.Columns.Contains(strWidth))
                {

                    for (int index = 0; index < libTable.Rows.Count; index++)
                    {
                        double tmpVal = 0.0;

                        if (double.TryParse(libTable.Rows[index][strWidth].ToString(), out tmpVal))
                        {
                            libTable.Rows[index][strWidth] = SWApiUtility.ConvertTo(tmpVal, from, to);
                        }

                    }
                }


                List<LibraryTableBase> childTables = new List<LibraryTableBase>();
                m_arrAllLibTable[i].GetChildTables(ref childTables);

            }
        }

        /// <summary>
        /// Removes the row at position deletedId - 1, so deletedId is taken as a 1-based position
        /// rather than matched against the id column. Example: deletedId 1 removes the first row.
        /// Only the first table of type nType is touched, and the flag is set to true whenever that
        /// table exists.
        /// </summary>
        public static void DeleteRowFromTable(int nType, ref bool IsTableDataModified, int deletedId)
        {
            for (int i = 0; i < CableWizardData.m_arrAllLibTable.Count; i++)
            {
                if (CableWizardData.m_arrAllLibTable[i].GetTableType() == nType)
                {
                    CableWizardData.m_arrAllLibTable[i].CableLibWizardTable.Rows.RemoveAt(deletedId - 1);
                    IsTableDataModified = true;

                    return;
                }
            }
        }
    }
}
