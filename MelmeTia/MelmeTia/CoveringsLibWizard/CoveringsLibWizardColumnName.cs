/*
 * Defines the column layouts for two library tables, one for materials and one for coverings. Each
 * keeps three parallel name lists inherited from LibraryTableBases: localized grid headers in
 * m_arrColumnName, spreadsheet headers in m_arrExcelColumnName and XML node names in
 * m_arrXmlColumnName. The grid list carries an extra ID entry at index 0, so grid index i+1 lines
 * up with spreadsheet and XML index i. Each constructor fills the default lists with
 * InitColumnNames before InitDataTableColumns runs. On import, SortColumnNamesFromXls or
 * SortColumnNamesFromXml rebuilds all three lists in the file's own column order, translating each
 * known name, ignoring case, into its counterparts.
 */
using System;
using System.Collections.Generic;


using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CoveringsLibWizard
{
    /// <summary>
    /// Column layout for the material library. By default the grid list holds 15 entries (ID plus
    /// 14 fields), and the spreadsheet and XML lists hold 14 each, in matching order.
    /// </summary>
    public class MaterialLibTable : LibraryTableBases
    {
        /// <summary>
        /// The Material enum value is passed to the base constructor as an int.
        /// InitDataTableColumns is called second, so it runs with the name lists already filled.
        /// </summary>
        public MaterialLibTable() : base( Convert.ToInt32(LibraryItemType.Material) ) 
        {
            // must call init those two lists       
            InitColumnNames();

            InitDataTableColumns();
        }
       
        /// <summary>
        /// init the column name which is show on the UI
        /// </summary>
        public override void InitColumnNames()
        {
            // Entries are appended without clearing, so this relies on the lists starting empty,
            // as they do when the constructor calls it once. The three lists must stay in the same
            // field order. For example, the Color grid header sits at grid index 5, while m_Color
            // and m_XmlColor both sit at index 4 because those lists have no ID entry.
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_MaterLib"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_swMater"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_swMaterId"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Material"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Color"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Construction"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_ServiceTemp"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_MeltPoint"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Reinforcement"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Insert"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Composition"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_LossOnIgnition"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Elongation"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_PeelAdhesion"));

            //Excel  column  name
            m_arrExcelColumnName.Add(CoveringsWizardData.m_swMaterialLib);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_swMaterial);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_swMaterialID);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Material);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Color);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Construction);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_serviceTemp);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_meltingPoint);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_ReinforcementIst);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Insert);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Composition);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_LossOnIgnition);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Elongation);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_PeelAdhesion);

            //xml column name
            m_arrXmlColumnName.Add(CoveringsWizardData.m_swXmlMaterialLib);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_swXmlMaterial);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_swXmlMaterialID);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlMaterial);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlColor);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlConstruction);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlserviceTemp);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlmeltingPoint);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlReinforcementIst);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlInsert);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlComposition);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlLossOnIgnition);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlElongation);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlPeelAdhesion);
      

        }

        /// <summary>
        /// Because the columns name shown on GridView is not like the column in xls,
        /// so need sort the columns for the xls, otherwise, can not get correct data from GridView,
        /// the data columns must follow the name column int arrXlsColumnName following the arrGridColumnName
        /// 
        /// </summary>
        /// <param name="arrXlsColumnName"></param>
        /// <param name="arrGridColumnName"></param>
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            // Both file-side lists are rebuilt from scratch in spreadsheet order, so the defaults
            // from InitColumnNames are discarded. The caller's two lists must be in the same
            // order: arrGridColumnName is read with the same index i, and if it is shorter than
            // arrXlsColumnName an ArgumentOutOfRangeException is thrown.
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();

            // The new grid list is built separately and only swapped in after the loop, so
            // m_arrColumnName keeps its old contents while the mapping runs.
            List<string> arrGridColumnName_=new List<string>();
            // add id into it at first
            arrGridColumnName_.Add(RTCSResource.LoadResource("CMM_Column_ID"));

            for (int i = 0; i < arrXlsColumnName.Count; i++)
            {

                // These are the defaults for a header this table does not recognize: it keeps the
                // caller's grid name at the same position, and its own text doubles as its XML
                // name.
                string strGridName=arrGridColumnName[i];
                string strXmlColumnName = arrXlsColumnName[i];

                // Both sides are lowercased, so a header differing only in case from a known name
                // still matches. The tests are separate ifs rather than else-ifs, so if two
                // constants were equal ignoring case, the later block would win. A null header
                // makes ToLower throw a NullReferenceException.
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_swMaterialLib.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_MaterLib");
                    strXmlColumnName = CoveringsWizardData.m_swXmlMaterialLib;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_swMaterial.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_swMater");
                    strXmlColumnName = CoveringsWizardData.m_swXmlMaterial;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_swMaterialID.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_swMaterId");
                    strXmlColumnName = CoveringsWizardData.m_swXmlMaterialID;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Material.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Material");
                    strXmlColumnName = CoveringsWizardData.m_XmlMaterial;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Color.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Color");
                    strXmlColumnName = CoveringsWizardData.m_XmlColor;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Construction.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Construction");
                    strXmlColumnName = CoveringsWizardData.m_XmlConstruction;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_serviceTemp.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_ServiceTemp");
                    strXmlColumnName = CoveringsWizardData.m_XmlserviceTemp;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_meltingPoint.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_MeltPoint");
                    strXmlColumnName = CoveringsWizardData.m_XmlmeltingPoint;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_ReinforcementIst.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Reinforcement");
                    strXmlColumnName = CoveringsWizardData.m_XmlReinforcementIst;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Insert.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Insert");
                    strXmlColumnName = CoveringsWizardData.m_XmlInsert;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Composition.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Composition");
                    strXmlColumnName = CoveringsWizardData.m_XmlComposition;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_LossOnIgnition.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_LossOnIgnition");
                    strXmlColumnName = CoveringsWizardData.m_XmlLossOnIgnition;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Elongation.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Elongation");
                    strXmlColumnName = CoveringsWizardData.m_XmlElongation;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_PeelAdhesion.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_PeelAdhesion");
                    strXmlColumnName = CoveringsWizardData.m_XmlPeelAdhesion;
                }

                // The three lists grow together, one entry per header, plus the leading ID in the
                // grid list. For example, a header equal to m_Color followed by an unknown "Foo",
                // with grid names [g0, g1], gives grid [ID, Color header, g1], XML [m_XmlColor,
                // Foo] and Excel [m_Color, Foo].
                arrGridColumnName_.Add(strGridName);
                m_arrXmlColumnName.Add(strXmlColumnName);
                // The spreadsheet list keeps the header text exactly as read, with its original
                // case, rather than the matched constant.
                m_arrExcelColumnName.Add(arrXlsColumnName[i]);

            }

            // Clear empties the previous list object before the field is pointed at the new list,
            // so any other holder of that old reference now sees an empty list.
            m_arrColumnName.Clear();

            m_arrColumnName = arrGridColumnName_;
        }
        /// <summary>
        /// Because the columns name shown on GridView is not like the column in xml,
        /// so need sort the columns for the xml, otherwise, can not get correct data from GridView,
        /// the data columns must follow the node names in arrXmlNodeName
        /// 
        /// </summary>
        /// <param name="arrXmlNodeName"></param>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            // This mirrors the spreadsheet version but is driven only by XML node names. With no
            // grid names supplied, an unknown node name serves as its own grid header and as its
            // spreadsheet name.
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            // The leading ID grid entry here is loaded from the "CLIB_Column_ID" key, while
            // InitColumnNames and SortColumnNamesFromXls use "CMM_Column_ID".
            List<string> arrGridColumnName_ = new List<string>();
            // add id into it at first
            arrGridColumnName_.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int i = 0; i < arrXmlNodeName.Count; i++)
            {

                // Both defaults start as the raw node name, so an unmatched node passes through
                // unchanged into all three lists.
                string strGridName = arrXmlNodeName[i];
                string strXmlColumnName = arrXmlNodeName[i];
                // Node names are compared case-insensitively against the XML constants. A match
                // replaces the grid header with the localized text and the spreadsheet name with
                // the paired constant.
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_swXmlMaterialLib.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_MaterLib");
                    strXmlColumnName = CoveringsWizardData.m_swMaterialLib;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_swXmlMaterial.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_swMater");
                    strXmlColumnName = CoveringsWizardData.m_swMaterial;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_swXmlMaterialID.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_swMaterId");
                    strXmlColumnName = CoveringsWizardData.m_swMaterialID;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlMaterial.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Material");
                    strXmlColumnName = CoveringsWizardData.m_Material;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlColor.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Color");
                    strXmlColumnName = CoveringsWizardData.m_Color;
                }
                // Only this XML path handles the SW color node, mapping it to the
                // "CLIB_Column_SWColor" header and m_SWColor. InitColumnNames and
                // SortColumnNamesFromXls have no such entry, so in the spreadsheet path that
                // header falls through to the defaults.
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlSWColor.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strXmlColumnName = CoveringsWizardData.m_SWColor;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlConstruction.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Construction");
                    strXmlColumnName = CoveringsWizardData.m_Construction;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlserviceTemp.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_ServiceTemp");
                    strXmlColumnName = CoveringsWizardData.m_serviceTemp;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlmeltingPoint.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_MeltPoint");
                    strXmlColumnName = CoveringsWizardData.m_meltingPoint;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlReinforcementIst.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Reinforcement");
                    strXmlColumnName = CoveringsWizardData.m_ReinforcementIst;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlInsert.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Insert");
                    strXmlColumnName = CoveringsWizardData.m_Insert;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlComposition.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Composition");
                    strXmlColumnName = CoveringsWizardData.m_Composition;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlLossOnIgnition.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_LossOnIgnition");
                    strXmlColumnName = CoveringsWizardData.m_LossOnIgnition;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlElongation.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Elongation");
                    strXmlColumnName = CoveringsWizardData.m_Elongation;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlPeelAdhesion.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_PeelAdhesion");
                    strXmlColumnName = CoveringsWizardData.m_PeelAdhesion;
                }
             
                arrGridColumnName_.Add(strGridName);
                // Here the roles are reversed compared with the spreadsheet path: the spreadsheet
                // list gets the translated name, while the XML list keeps the node name exactly as
                // read, with its original case.
                m_arrExcelColumnName.Add(strXmlColumnName);
                m_arrXmlColumnName.Add(arrXmlNodeName[i]);
            }

            // As in the spreadsheet path, the old list object is emptied before the field takes
            // the new list, which has one more entry than arrXmlNodeName because of the ID.
            m_arrColumnName.Clear();

            m_arrColumnName = arrGridColumnName_;
        }
    }

    /// <summary>
    /// Column layout for the covering library. By default the grid list holds 11 entries (ID plus
    /// 10 fields), and the spreadsheet and XML lists hold 10 each. This class also overrides the
    /// index lookups so callers can find columns by position.
    /// </summary>
    public class CoveringLibTable : LibraryTableBases
    {
        /// <summary>
        /// The Covering enum value is passed to the base as an int. The column names are filled
        /// before InitDataTableColumns runs, as in MaterialLibTable.
        /// </summary>
        public CoveringLibTable() : base(Convert.ToInt32(LibraryItemType.Covering)) 
        {
            // must call init those two lists       
            InitColumnNames();

            InitDataTableColumns();
        }
        /// <summary>
        /// Always returns -1, the value the lookups in this class use for a column that is not
        /// present.
        /// </summary>
        public override int GetODColumnIndex()
        {
            return -1;
        }
        /// <summary>
        /// Always returns -1, the same not-present value as GetODColumnIndex.
        /// </summary>
        public override int GetMBRColumnIndex()
        {
            return -1;
        }
        /// <summary>
        /// Scans the grid list for the localized cover-name header and returns its position,
        /// counting the ID entry at 0. With the default layout the result is 2. After a sort, the
        /// result depends on the file's column order, and it is -1 if the file had no name column.
        /// </summary>
        public override int GetNameColumnIndex()
        {

            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                // The header is compared exactly with Equals, and the resource is loaded again on
                // every pass through the loop.
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_CoverName")))
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Init column name for grid and Xls/xml column name
        /// </summary>
        public override void InitColumnNames()
        {
            // The order here fixes the default positions. Cover ID is at grid index 1 and name at
            // 2, and in the spreadsheet and XML lists they sit at 0 and 1.
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));  
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverType"));          
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Width"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Thickness"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Packing"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_PartNumber"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Application"));            
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_VoltageBreakdown"));  
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Shape"));
            
      

            //Excel  column  name
            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringID);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringName);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringType);           
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Width);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Thickness);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Packing);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_PartNumber);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Application);         
            m_arrExcelColumnName.Add(CoveringsWizardData.m_VoltageBDItems);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Shape);
            
            //xml column name
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringID);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringName);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringType);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlWidth);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlThickness);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlPacking);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlApplication);           
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlVoltageBDItems);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlShape);
           

        }

        /// <summary>
        /// Because the columns name shown on GridView is not like the column in xls,
        /// so need sort the columns for the xls, otherwise, can not get correct data from GridView,
        /// the data columns must follow the name column int arrXlsColumnName following the arrGridColumnName
        /// 
        /// </summary>
        /// <param name="arrXlsColumnName"></param>
        /// <param name="arrGridColumnName"></param>
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            // As in the material version, arrGridColumnName is read with the same index as
            // arrXlsColumnName, so it must be at least as long.
            m_arrExcelColumnName.Clear();

            List<string> arrGridColumnName_ = new List<string>();
            // add id into it at first
            arrGridColumnName_.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            // The XML list is cleared only after the ID grid entry is added. This order does not
            // matter, because the grid list is a separate new list.
            m_arrXmlColumnName.Clear();
            for (int i = 0; i < arrXlsColumnName.Count; i++)
            {

                // Defaults: an unrecognized header keeps the caller's grid name at position i and
                // uses its own text as its XML name.
                string strGridName = arrGridColumnName[i];
                string strXmlColumnName = arrXlsColumnName[i];

                // Matching ignores case. The ten covering headers from InitColumnNames are the
                // only names translated here. Each test is independent, so when several constants
                // match ignoring case, the last one wins.
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringID.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverID");
                    strXmlColumnName = CoveringsWizardData.m_XmlCoveringID;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringName.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverName");
                    strXmlColumnName = CoveringsWizardData.m_XmlCoveringName;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringType.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverType");
                    strXmlColumnName = CoveringsWizardData.m_XmlCoveringType;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Width.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Width");
                    strXmlColumnName = CoveringsWizardData.m_XmlWidth;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Thickness.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Thickness");
                    strXmlColumnName = CoveringsWizardData.m_XmlThickness;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Packing.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Packing");
                    strXmlColumnName = CoveringsWizardData.m_XmlPacking;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_PartNumber.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_PartNumber");
                    strXmlColumnName = CoveringsWizardData.m_XmlPartNumber;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Application.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Application");
                    strXmlColumnName = CoveringsWizardData.m_XmlApplication;
                }              
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_VoltageBDItems.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_VoltageBreakdown");
                    strXmlColumnName = CoveringsWizardData.m_XmlVoltageBDItems;
                }
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Shape.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Shape");
                    strXmlColumnName = CoveringsWizardData.m_XmlShape;
                }

                // The lists grow together, so grid index i+1 corresponds to spreadsheet and XML
                // index i. GetCoveringIDColumnIndex and GetCoveringIDXmlColumnIndex depend on
                // this.
                arrGridColumnName_.Add(strGridName);
                // The XML list stores the matched constant, so GetCoveringIDXmlColumnIndex's exact
                // comparison finds the ID column after a spreadsheet import.
                m_arrXmlColumnName.Add(strXmlColumnName);
                m_arrExcelColumnName.Add(arrXlsColumnName[i]);

            }

            // The previous grid list object is emptied, then replaced by the rebuilt list with its
            // ID entry first.
            m_arrColumnName.Clear();

            m_arrColumnName = arrGridColumnName_;
        }
        /// <summary>
        /// Because the columns name shown on GridView is not like the column in xml,
        /// so need sort the columns for the xml, otherwise, can not get correct data from GridView,
        /// the data columns must follow the node names in arrXmlNodeName
        /// 
        /// </summary>
        /// <param name="arrXmlNodeName"></param>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            // Both lists are rebuilt in XML node order. There are no grid names to fall back on,
            // so an unknown node name is used as its own grid header.
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> arrGridColumnName_ = new List<string>();
            // add id into it at first
            arrGridColumnName_.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int i = 0; i < arrXmlNodeName.Count; i++)
            {

                // Unmatched nodes pass through unchanged as the grid header, spreadsheet name and
                // XML name.
                string strGridName = arrXmlNodeName[i];
                string strXmlColumnName = arrXmlNodeName[i];

                // Node names are compared case-insensitively with the XML constants. A match sets
                // the localized grid header and the paired spreadsheet constant.
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringID.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverID");
                    strXmlColumnName = CoveringsWizardData.m_CoveringID;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringName.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverName");
                    strXmlColumnName = CoveringsWizardData.m_CoveringName;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringType.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_CoverType");
                    strXmlColumnName = CoveringsWizardData.m_CoveringType;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlWidth.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Width");
                    strXmlColumnName = CoveringsWizardData.m_Width;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlThickness.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Thickness");
                    strXmlColumnName = CoveringsWizardData.m_Thickness;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlPacking.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Packing");
                    strXmlColumnName = CoveringsWizardData.m_Packing;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlPartNumber.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_PartNumber");
                    strXmlColumnName = CoveringsWizardData.m_PartNumber;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlApplication.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Application");
                    strXmlColumnName = CoveringsWizardData.m_Application;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlVoltageBDItems.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_VoltageBreakdown");
                    strXmlColumnName = CoveringsWizardData.m_VoltageBDItems;
                }
                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlShape.ToLower())
                {
                    strGridName = RTCSResource.LoadResource("CVLW_Column_Shape");
                    strXmlColumnName = CoveringsWizardData.m_Shape;
                }



                arrGridColumnName_.Add(strGridName);
                // The spreadsheet list gets the translated constant, while the XML list keeps the
                // node name exactly as read.
                m_arrExcelColumnName.Add(strXmlColumnName);
                m_arrXmlColumnName.Add(arrXmlNodeName[i]);
            }

            // The old list object is emptied, then the field takes the rebuilt list, which has one
            // more entry than arrXmlNodeName.
            m_arrColumnName.Clear();

            m_arrColumnName = arrGridColumnName_;
        }
        /// <summary>
        /// Returns the grid-list position of the cover-ID header, stopping at the first match, or
        /// -1 if there is none. With the default layout the result is 1, and it counts the ID entry
        /// at index 0.
        /// </summary>
        public override int GetCoveringIDColumnIndex()
        {
            int iIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    iIndex = i;
                    break;
                }
            }

            return iIndex;
         
        }
        /// <summary>
        /// Returns the XML-list position of m_XmlCoveringID, or -1 if it is absent. With the
        /// default layout the result is 0, one less than GetCoveringIDColumnIndex, because the XML
        /// list has no ID entry. The comparison is exact and case-sensitive. After
        /// SortColumnNamesFromXml, the list holds node names as read, so a node that matched there
        /// only when ignoring case is not found here and -1 is returned.
        /// </summary>
        public override int GetCoveringIDXmlColumnIndex()
        {
            int iIndex = -1;
            for (int i = 0; i < m_arrXmlColumnName.Count; i++)
            {
                if (m_arrXmlColumnName[i].Equals(CoveringsWizardData.m_XmlCoveringID))
                {
                    iIndex = i;
                    break;
                }
            }

            return iIndex;

        }

    }

    



   
}
