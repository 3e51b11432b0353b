/*
 * Holds the covering-library wizard's shared state: name strings for spreadsheet headers and XML
 * attributes, and a static list of library tables that the rest of the wizard reads and edits.
 * Constructing an instance fills the name fields first and then builds a fresh covering table,
 * with a material table as its child, and an electric-covering table. Because the lists and names
 * are static, each construction replaces what an earlier one set up. SaveToOldLibTable and
 * RecoverData copy the table list into a backup list and back again, giving a snapshot that edits
 * can be rolled back to. Row edits, row deletion and unit conversion work directly on each table's
 * DataTable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CoveringsLibWizard
{
    /// <summary>
    /// Only the file paths, selection type, table unit and the two view flags belong to an
    /// instance; every other field and most methods are static and shared by all instances.
    /// </summary>
    public class CoveringsWizardData
    {
        /// <summary>
        /// Spreadsheet header names for covering columns. Like every name field here, they stay
        /// null until a constructor runs InitRequriedExcelColumnName.
        /// </summary>
        public static string m_CoveringID;
        public static string m_CoveringName;
        public static string m_CoveringType;
        public static string m_Width;
        public static string m_Thickness;
        public static string m_Packing;
        public static string m_PartNumber;
        public static string m_Application;  // xml and excel same
        public static string m_VoltageBDItems;
        public static string m_Shape;
        public static string m_Cost;
        public static string m_OuterDiameter;
        public static string m_Description;
        public static string m_Mass;
        public static string m_Density;

        //for xml coversTree node attribute
        public static string m_XmlCoveringID;
        /// <summary>
        /// Several XML names differ from their spreadsheet counterparts only in letter case, such
        /// as coveringName against CoveringName. The sort methods compare names after ToLower, so
        /// that difference does not stop a match.
        /// </summary>
        public static string m_XmlCoveringName;
        public static string m_XmlCoveringType;
        public static string m_XmlWidth;
        public static string m_XmlThickness;
        public static string m_XmlPacking;
        public static string m_XmlPartNumber;
        public static string m_XmlApplication; 
        public static string m_XmlVoltageBDItems;
        public static string m_XmlShape;
        public static string m_XmlCost;
        public static string m_XmlOuterDiameter;
        public static string m_XmlDescription;
        public static string m_XmlMass;
        public static string m_XmlDensity;

        //Material
        public static string m_swMaterialLib;
        /// <summary>
        /// Material-group names; the electric covering table also takes its Color and SWColor names
        /// from this group.
        /// </summary>
        public static string m_swMaterial;
        public static string m_swMaterialID;
        public static string m_Material;
        public static string m_Color;
        public static string m_SWColor;
        public static string m_Construction;
        public static string m_serviceTemp;
        public static string m_meltingPoint;
        public static string m_ReinforcementIst;
        public static string m_Insert;
        public static string m_Composition;
        public static string m_LossOnIgnition;
        public static string m_Elongation;
        public static string m_PeelAdhesion;

        //for xml materialTree node attribute
        public static string m_swXmlMaterialLib;
        public static string m_swXmlMaterial;
        public static string m_swXmlMaterialID;
        public static string m_XmlMaterial;
        public static string m_XmlColor;
        public static string m_XmlSWColor;
        public static string m_XmlConstruction;
        public static string m_XmlserviceTemp;
        public static string m_XmlmeltingPoint;
        public static string m_XmlReinforcementIst;
        public static string m_XmlInsert;
        public static string m_XmlComposition;
        public static string m_XmlLossOnIgnition;
        public static string m_XmlElongation;
        public static string m_XmlPeelAdhesion;

        private static string m_SelTableTxt;      // attributes table for seleted table 

        //for opened and new file
        public static string lastUsedPipingFilePath;
        public static string lastUsedElectricalFilePath;

        /// <summary>
        /// Live top-level tables. The material table is not in this list; it is reachable only as a
        /// child of the covering table.
        /// </summary>
        public static List<LibraryTableBases> m_arrAllLibTable;
        /// <summary>
        /// Backup copies written by SaveToOldLibTable and read back by RecoverData.
        /// </summary>
        public static List<LibraryTableBases> m_arrOldLibTable;

        private string m_CoveringFilePath;   // cabl file path 
        private string m_ElecCoveringFilePath;   // ele cable file path 
        public int m_selectType;

        // unit for covering OD (all the rest number are mm)
        // unit of mex Diameter, ConductPitch, and so on, see MelmeTia.Utility.Constants 
        MelmeTia.Utility.e_UnitType m_curTableUnit;  

        //invaid value in data grid cell for coveringlib
        public static bool m_IsInvalidValInDataGridCell;

        private bool m_ShowDataIsChecked = true;

        private bool m_CableViewVisible = true;

        //!!! attention:: each table mustn't use same table object: 
        //!!! eg. cable table used ordinaryMaterial and freqord table used ordinaryMaterial
        //    we must define two object ordinaryMaterial_1 and ordinaryMaterial_2 

        public CoveringsWizardData()
        {
            m_selectType = 0;
            // Assigning new lists instead of clearing the old ones discards the tables from any
            // earlier instance. Callers that still hold the old list references keep seeing the
            // old lists.
            m_arrAllLibTable = new List<LibraryTableBases>();
            m_arrOldLibTable = new List<LibraryTableBases>();
            // This must run before CreateAllTable. ElectricCoveringLibTable's constructor copies
            // these static names into its column lists and would copy nulls if they were not yet
            // set.
            InitRequriedExcelColumnName();
            CreateAllTable();
            m_IsInvalidValInDataGridCell = false;

        }

        public bool ShowDataIsChecked
        {
            get { return m_ShowDataIsChecked; }
            set { m_ShowDataIsChecked = value; }
        }

        public static string SelTableTxt
        {
            get { return m_SelTableTxt; }
            set { m_SelTableTxt = value; }
        }

        // electric covering for Title
        public static int m_nStartHeaderRowNum = 1;
        // electric cover for Title
        public static int m_nStartHeaderCoNum = 1;

        //called after SaveAs to ele covering library pane
        public static void ClearLibTables()
        {

            // Empties the rows and child tables of each top-level table, but the table objects
            // themselves stay in the list.
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                m_arrAllLibTable[i].ClearRows();
                m_arrAllLibTable[i].ClearChilds();
            }
        }
        public string CoveringFilePath
        {
            get { return m_CoveringFilePath; }
            set { m_CoveringFilePath = value; }
        }
        public string ElecCoveringFilePath
        {
            get { return m_ElecCoveringFilePath; }
            set { m_ElecCoveringFilePath = value; }
        }

        public int selectType
        {
            get { return m_selectType; }
            set { m_selectType = value; }
        }


        public MelmeTia.Utility.e_UnitType CurTableUnit
        {
            get { return m_curTableUnit; }
            set { m_curTableUnit = value; }
        }

        /// <summary>
        /// Assigns every static name field, including m_XmlMass and m_XmlDensity at the end of the
        /// material group; no other code in this class assigns them.
        /// </summary>
        private void InitRequriedExcelColumnName()
        {
            #region Excel column name
            m_CoveringID = "CoveringID";
            m_CoveringName = "CoveringName";
            m_CoveringType = "CoveringType";
            m_Width = "Width";
            m_Thickness = "Thickness";
            m_Packing = "Packing";
            m_PartNumber = "Partnumber";
            m_Application = "Application";
            m_VoltageBDItems = "VoltageBreakdown";
            m_Shape = "Shape";
            m_Cost = "Cost";
            m_OuterDiameter = "OD";
            m_Description = "Description";
            m_Mass = "Mass per Unit Length";
            m_Density = "Density";
            #endregion

            #region Xml attribute name
            m_XmlCoveringID = "CoveringID";
            m_XmlCoveringName = "coveringName"; //!! also node name
            m_XmlCoveringType = "coveringType";
            m_XmlWidth = "Width";
            m_XmlThickness = "Thickness";
            m_XmlPacking = "Packing";
            m_XmlPartNumber = "Partnumber";
            m_XmlApplication = "Application";
            m_XmlVoltageBDItems = "VoltageBreakdown";
            m_XmlShape = "Shape";
            m_XmlCost = "Cost";
            m_XmlOuterDiameter = "OD";
            m_XmlDescription = "Description";
            #endregion

            #region Excel column name
            m_swMaterialLib = "swMaterialLibrary";
            m_swMaterial = "swMaterial";
            m_swMaterialID = "swMaterialID";
            m_Material = "Material";
            m_Color = "Color";
            m_SWColor = "SWColor";
            m_Construction = "Construction";
            m_serviceTemp = "serviceTemp";
            m_meltingPoint = "meltingPoint";
            m_ReinforcementIst = "ReinforcementInsert";
            m_Insert = "Insert";
            m_Composition = "Composition";
            m_LossOnIgnition = "LossOnIgnition";
            m_Elongation = "Elongation";
            m_PeelAdhesion = "PeelAdhesion";
            #endregion

            #region Xml attribute name
            m_swXmlMaterialLib = "swMaterialLibrary";
            m_swXmlMaterial = "swMaterial";
            m_swXmlMaterialID="swMaterialID";
            m_XmlMaterial = "Material";
            m_XmlColor = "Color";
            m_XmlSWColor = "SWColor";
            m_XmlConstruction = "Construction";
            m_XmlserviceTemp = "serviceTemp";
            m_XmlmeltingPoint = "meltingPoint";
            m_XmlReinforcementIst = "ReinforcementInsert";
            m_XmlInsert = "Insert";
            m_XmlComposition = "Composition";
            m_XmlLossOnIgnition = "LossOnIgnition";
            m_XmlElongation = "Elongation";
            m_XmlPeelAdhesion = "PeelAdhesion";
            m_XmlMass = "MassperUnitLength";
            m_XmlDensity = "Density";
            #endregion

        }
        // creat all tables
        public static void CreateAllTable()
        {
            // Appends to the existing list without clearing it. Calling this a second time adds a
            // second covering table and a second electric-covering table, while GetLibTableByType
            // still returns the first of each type.
            LibraryTableBases cableLibTable = null;
            cableLibTable = new CoveringLibTable();
            m_arrAllLibTable.Add(cableLibTable);

            LibraryTableBases ordinaryMaterial = new MaterialLibTable();
            cableLibTable.InsertOneChildTable(0, ordinaryMaterial); // cableLibTable will delete all the childble

            LibraryTableBases elecCoveringLibTable = null;
            elecCoveringLibTable = new ElectricCoveringLibTable();
            m_arrAllLibTable.Add(elecCoveringLibTable);
        }

        // save to old lib table
        public static void SaveToOldLibTable()
        {
            // Clearing first keeps the backup at exactly one copy for each live table.
            m_arrOldLibTable.Clear();

            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                LibraryTableBases oneTable = m_arrAllLibTable[i];
                int nType = oneTable.GetTableType();

                // The table type picks the concrete class. A new object is created and filled
                // through InitData from the live table, so the backup list never holds the live
                // table objects themselves.
                LibraryTableBases libTable = null;

                switch (nType)
                {
                    case (int)LibraryItemType.Covering:
                        libTable = new CoveringLibTable();
                        break;

                    case (int)LibraryItemType.ElectricCovering:
                        libTable = new ElectricCoveringLibTable();
                        break;

                    case (int)LibraryItemType.Material:
                        libTable = new MaterialLibTable();
                        break;
                }

                libTable.InitData(oneTable);
                m_arrOldLibTable.Add(libTable);  // Ref Using data and Ref All Data can not creat new table object
            }

        }
        // recover data 
        public static void RecoverData()
        {
            // Each live table is rebuilt as a new object filled from its backup, and the backup
            // list is left in place for a later RecoverData. References obtained earlier, for
            // example through GetLibTableByType, still point to the previous objects, which are no
            // longer in the list.
            m_arrAllLibTable.Clear();

            for (int i = 0; i < m_arrOldLibTable.Count; i++)
            {
                LibraryTableBases oneOldTable = m_arrOldLibTable[i];
                int nType = oneOldTable.GetTableType();
                LibraryTableBases oneNewTable = null;

                switch (nType)
                {
                    case (int)LibraryItemType.Covering:
                        oneNewTable = new CoveringLibTable();
                        break;

                    case (int)LibraryItemType.ElectricCovering:
                        oneNewTable = new ElectricCoveringLibTable();
                        break;

                    case (int)LibraryItemType.Material:
                        oneNewTable = new MaterialLibTable();
                        break;
                }
                oneNewTable.InitData(oneOldTable);
                m_arrAllLibTable.Add(oneNewTable);
            }
        }

        // get all lib tables
        public static void GetAllLibTable(out List<LibraryTableBases> arrLibTable)
        {
            // Hands out the live list itself, not a copy, so changes made through it change the
            // shared state. A later constructor call leaves the caller holding the discarded list.
            arrLibTable = m_arrAllLibTable;
        }

        public static void GetAllOldLibTable(out List<LibraryTableBases> arrOldLibTable)
        {
            arrOldLibTable = m_arrOldLibTable;
        }

        //for cover menu: add ele cover: 2014/06/17 
        public static void AddOneLibTable(LibraryTableBases oneLibTable)
        {
            // The Contains check stops the same table from being listed twice; a duplicate would
            // make ClearLibTables and SaveToOldLibTable process that table twice.
            if (!m_arrAllLibTable.Contains(oneLibTable))
            {
                m_arrAllLibTable.Add(oneLibTable);
            }
        }

        public static void RemoveOneLibTable(LibraryTableBases oneLibTable)
        {
            if (m_arrAllLibTable.Contains(oneLibTable))
            {
                m_arrAllLibTable.Remove(oneLibTable);
            }
        }

        /// <summary>
        /// Finds the first table of type nType, then the row whose first column converts to id, and
        /// replaces that row's cell at columnIndex with strModCellval. NewRow serves only as a
        /// scratch buffer for the copied values and is never added to the table. Example: id 3,
        /// columnIndex 2 and "PVC" turn row [3, C-01, Old] into [3, C-01, PVC] and set
        /// IsTableDataModified. If columnIndex lies outside the row, no cell changes and the flag
        /// stays as the caller passed it.
        /// </summary>
        public static void UpdateModifiedRowData(int nType, ref bool IsTableDataModified, int id = 0, int columnIndex = 0, string strModCellval = "")
        {
            for (int nTableIndex = 0; nTableIndex < m_arrAllLibTable.Count; nTableIndex++)
            {
                if (m_arrAllLibTable[nTableIndex].GetTableType() == nType)
                {
                    // The row count is read once into i; the loop neither adds nor removes rows,
                    // so that count stays valid.
                    for (int i = m_arrAllLibTable[nTableIndex].CovLibWizardTable.Rows.Count, j = 0; j < i; j++)
                    {
                        DataRow row = m_arrAllLibTable[nTableIndex].CovLibWizardTable.Rows[j];

                        int nRowIndex = Convert.ToInt32(row.ItemArray[0]); // first column is ID

                        if (nRowIndex == id)
                        {
                            DataRow drRow = m_arrAllLibTable[nTableIndex].CovLibWizardTable.NewRow();

                            for (int k = 0; k < row.ItemArray.Length; k++)
                            {
                                if (k == columnIndex)
                                {
                                    drRow[k] = strModCellval;
                                    IsTableDataModified = true;
                                }
                                else
                                {
                                    drRow[k] = row.ItemArray[k];
                                }
                            }
                            // The flag is passed by ref and may already be true on entry. In that
                            // case the row is written back even when no column matched, carrying
                            // its own unchanged values.
                            if (IsTableDataModified == true)
                            {
                                m_arrAllLibTable[nTableIndex].CovLibWizardTable.Rows[j].ItemArray = drRow.ItemArray;
                            }
                            // Stops at the first matching ID, so later rows with the same ID are
                            // left untouched.
                            break;
                        }
                    }
                    // Only the first table of this type is searched.
                    break;
                }
            }
        }

        /// <summary>
        /// Removes by position and treats deletedId as a 1-based row number: deletedId 1 removes
        /// row index 0. This agrees with the ID column only while IDs run 1, 2, 3 in row order.
        /// </summary>
        public static void DeleteRowFromTable(int nType, ref bool IsTableDataModified, int deletedId)
        {

            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                if (m_arrAllLibTable[i].GetTableType() == nType)
                {
                    m_arrAllLibTable[i].CovLibWizardTable.Rows.RemoveAt(deletedId-1);
                    IsTableDataModified = true;
                    break;
                }
            }
        }

        public bool CableViewVisible
        {
            get { return m_CableViewVisible; }
            set { m_CableViewVisible = value; }
        }

        // get cable lib table by selected clicked row in covering menu 
        public static LibraryTableBases GetLibTableByCableRowIndex(int iCoveRowIndex)
        {
            // GetLibTableByType creates and lists a covering table when none exists, so a covering
            // table is always available here. The row index then selects one of its child tables.
            LibraryTableBases cableLibTable = GetLibTableByType(Convert.ToInt32(LibraryItemType.Covering));
            return cableLibTable.GetOneChildByRowIndex(iCoveRowIndex);
        }

        /// <summary>
        /// Returns the first table of the given type. When there is none, it creates a table of
        /// that type, appends it to the live list and returns it, so a plain lookup can grow the
        /// list.
        /// </summary>
        public static LibraryTableBases GetLibTableByType(int nType)
        {
            LibraryTableBases oneLibTable = null;
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                if (m_arrAllLibTable[i].GetTableType() == nType)
                {
                    oneLibTable = m_arrAllLibTable[i];
                    break;
                }
            }

            if (oneLibTable == null)
            {
                switch (nType)
                {
                    case (int)LibraryItemType.Covering:
                        oneLibTable = new CoveringLibTable();
                        break;
                    case (int)LibraryItemType.ElectricCovering:
                        oneLibTable = new ElectricCoveringLibTable();
                        break;
                    case (int)LibraryItemType.Material:
                        oneLibTable = new MaterialLibTable();
                        break;

                }
                m_arrAllLibTable.Add(oneLibTable);
            }

            return oneLibTable;
        }

        /// <summary>
        /// Converts only the outer-diameter column of every table. Cells that parse as double are
        /// converted from one unit to the other and stored back as the returned value; cells that
        /// do not parse keep their old content.
        /// </summary>
        public void TransformByUnit(e_UnitType from, e_UnitType to)
        {
            for (int i = 0; i < m_arrAllLibTable.Count; i++)
            {
                DataTable oneTable = m_arrAllLibTable[i].CovLibWizardTable;

                // The header is a localized resource string, so the column is found only when the
                // table was built with the same resource text.
                string strName = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
                if (oneTable.Columns.Contains(strName))
                {
                    double dValOne = 0;
                    for (int j = 0; j < oneTable.Rows.Count; j++)
                    {
                        if (double.TryParse(oneTable.Rows[j][strName].ToString(), out dValOne))
                        {
                            oneTable.Rows[j][strName] = SWApiUtility.ConvertTo(dValOne.ToString(), from, to, false);
                        }
                    }
                }
            }
        }
    }

}
