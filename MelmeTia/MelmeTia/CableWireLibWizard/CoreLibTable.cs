/*
 * Defines the core library table's column layout with the same three parallel lists as the cable
 * table: localized grid headings, spreadsheet header names and XML node names. The constructor
 * loads the default nine-heading layout. The two sort methods later rebuild all three lists in the
 * order of an imported spreadsheet or XML file. Only the grid list starts with an ID heading, so
 * grid position i matches Excel and XML position i - 1. The index getters search the grid list and
 * follow the last layout loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// Core variant; the base receives the integer value of LibraryItemType.Core.
    /// </summary>
    public class CoreLibTable : LibraryTableBase

    {
        public CoreLibTable()
            : base(Convert.ToInt32(LibraryItemType.Core))
        {
            // Names are filled first, so the lists already hold the default core layout when the
            // base's InitDataTableColumns is called.
            this.InitColumnNames();
            this.InitDataTableColumns();
        }

        /// <summary>
        /// Appends without clearing, so each call adds another full set of names. Default grid
        /// order is ID 0, component name 1, gauge 2, outer diameter 3, color 4, SW color 5, minimum
        /// bend radius 6, seal 7, mass 8.
        /// </summary>
        public override void InitColumnNames()
        {
            // Initalize the Columns related to Core Library Table
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            // The name heading uses the component-name resource; below, it pairs with the
            // wire-name spreadsheet header and the core-name XML node.
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_CompName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Gauge"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_OuterDia"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Color"));        // User, Color Name
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWColor"));      // User, Standard SolidWoks Color
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_MinBendRadius"));// Minimum Bend Radius
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Seal"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Mass"));

            // Column names to be used while Excel file export
            m_arrExcelColumnName.Add(CableWizardData.m_WireName);
            m_arrExcelColumnName.Add(CableWizardData.m_Size);
            m_arrExcelColumnName.Add(CableWizardData.m_outerDia);
            m_arrExcelColumnName.Add(CableWizardData.m_color);
            m_arrExcelColumnName.Add(CableWizardData.m_SWColor);
            m_arrExcelColumnName.Add(CableWizardData.m_MinBendRadius);
            m_arrExcelColumnName.Add(CableWizardData.m_Seal);
            m_arrExcelColumnName.Add(CableWizardData.m_Mass);

            // Column names to be used while Xml file export
            m_arrXmlColumnName.Add(CableWizardData.m_xmlCoreName);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlConductorSize);
            // Outer diameter maps to the conductor-OD node name, not the cable table's
            // outer-diameter node, so the two tables store this column under different XML names.
            m_arrXmlColumnName.Add(CableWizardData.m_xmlConductorOD);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlColour);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSWColor);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlMBR);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSeal);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlMass);
        }

        // returns the MBR index based on Column name
        public override int GetMBRColumnIndex()
        {
            // Exact, case-sensitive match against the localized heading; returns -1 when absent.
            // The default layout gives 6, counting ID at 0.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_MinBendRadius")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        // returns the Out Dia index based on Column name
        public override int GetODColumnIndex()
        {
            // The default layout gives 3, one lower than in the cable table, which has more
            // columns before it.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_OuterDia")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        // returns the color index based on Column name
        public override int GetColorColumnIndex()
        {
            // The default layout gives 4.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_Color")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        // returns the Sw color index based on Column name
        public override int GetSWColorColumnIndex()
        {
            // The default layout gives 5.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        // returns the Mass index based on Column name
        public override int GetMassColumnIndex()
        {
            // The default layout gives 8; an XML load always leaves a Mass heading in place.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_Mass")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        public override string GetSWColorXmlName()
        {
            // The three SW color accessors give the same column's name in the XML, grid and
            // spreadsheet lists.
            return CableWizardData.m_xmlSWColor;
        }

        public override string GetSWColorColumnName()
        {
            return RTCSResource.LoadResource("CLIB_Column_SWColor");
        }

        public override string GetSWColorExcelColumnName()
        {
            return CableWizardData.m_SWColor;
        }

        // Sorts Excel column names and corresponding Xml Column names 
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            // Each spreadsheet header is compared with the core Excel names, ignoring case. A
            // match gets the localized heading and canonical XML name. Any other header keeps the
            // caller's grid heading at the same index and uses its own text as the XML name.
            // arrGridColumnName must be at least as long as arrXlsColumnName.
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();

            // ID is prepended so grid positions stay one ahead of the Excel and XML positions.
            List<string> arrCoreColumnheads = new List<string>();
            arrCoreColumnheads.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int a = 0; a < arrXlsColumnName.Count; a++)
            {
                string strGridColumnHeads = arrGridColumnName[a];
                string strXmlColumnName = arrXlsColumnName[a];

                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_WireName.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_CompName");
                    strXmlColumnName = CableWizardData.m_xmlCoreName;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_Size.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Gauge");
                    strXmlColumnName = CableWizardData.m_xmlConductorSize;
                }
                // Example: a header matching m_outerDia in any casing becomes the outer-diameter
                // heading with XML name m_xmlConductorOD. These are separate ifs, so if two known
                // names were equal ignoring case, the later one would win.
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_outerDia.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_OuterDia");
                    strXmlColumnName = CableWizardData.m_xmlConductorOD;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_color.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Color");
                    strXmlColumnName = CableWizardData.m_xmlColour;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_SWColor.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strXmlColumnName = CableWizardData.m_xmlSWColor;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_MinBendRadius.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
                    strXmlColumnName = CableWizardData.m_xmlMBR;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_Seal.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Seal");
                    strXmlColumnName = CableWizardData.m_xmlSeal;                                        
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_Mass.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                    strXmlColumnName = CableWizardData.m_xmlMass;
                }
                
                // All three lists grow together to stay aligned; the Excel list keeps headers as
                // written, and a spreadsheet without a mass column gets none added here.
                arrCoreColumnheads.Add(strGridColumnHeads);
                m_arrXmlColumnName.Add(strXmlColumnName);
                m_arrExcelColumnName.Add(arrXlsColumnName[a]);
            }

            // The old list object is emptied, then the field points at the new list.
            m_arrColumnName.Clear();
            m_arrColumnName = arrCoreColumnheads;
        }

        // Sorts Xml column names and corresponding Excel Column names 
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            // An unknown node's own name becomes its grid heading and Excel header, and the XML
            // list stores each node name as given. Unlike the cable table, nodes are not matched
            // against the Excel spellings of color or SW color.
            bool bMassFound = false;

            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> arrCoreColumnheads = new List<string>();
            arrCoreColumnheads.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int a = 0; a < arrXmlNodeName.Count; a++)
            {
                string strGridColumnHeads = arrXmlNodeName[a];
                string strExcelColumnHead = arrXmlNodeName[a];

                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlCoreName.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_CompName");
                    strExcelColumnHead = CableWizardData.m_WireName;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlConductorSize.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Gauge");
                    strExcelColumnHead = CableWizardData.m_Size;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlConductorOD.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_OuterDia");
                    strExcelColumnHead = CableWizardData.m_outerDia;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlColour.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Color");
                    strExcelColumnHead = CableWizardData.m_color;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlSWColor.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strExcelColumnHead = CableWizardData.m_SWColor;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlMBR.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
                    strExcelColumnHead = CableWizardData.m_MinBendRadius;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlSeal.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Seal");
                    strExcelColumnHead = CableWizardData.m_Seal;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlMass.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                    strExcelColumnHead = CableWizardData.m_Mass;
                    // Setting the flag here stops the fallback below from adding a second Mass
                    // column.
                    bMassFound = true;
                }
                arrCoreColumnheads.Add(strGridColumnHeads);
                m_arrExcelColumnName.Add(strExcelColumnHead);
                m_arrXmlColumnName.Add(arrXmlNodeName[a]);
            }

            // Appends Mass to all three lists when no node matched, so the grid always has a Mass
            // column after an XML load. Example: seven nodes without mass give nine grid headings
            // and eight Excel and XML names.
            if (!bMassFound)
            {
                string strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                string strExcelColumnHead = CableWizardData.m_Mass;
                string strXmlColumnName = CableWizardData.m_xmlMass;

                arrCoreColumnheads.Add(strGridColumnHeads);
                m_arrExcelColumnName.Add(strExcelColumnHead);
                m_arrXmlColumnName.Add(strXmlColumnName);
            }

            m_arrColumnName.Clear();
            m_arrColumnName = arrCoreColumnheads;
        }
    }
}
