/*
 * Defines the cable library table's column layout and keeps three parallel name lists in step:
 * grid headings loaded from resources, spreadsheet header names and XML node names. The
 * constructor loads the default layout. The two sort methods later rebuild all three lists in the
 * column order of an imported spreadsheet or XML file. Only the grid list starts with an ID
 * heading, so grid position i lines up with Excel and XML position i - 1. The index getters search
 * the grid list, so their results follow whatever layout was loaded last.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Utility;
using MelmeTia.Resources;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// Cable variant of LibraryTableBase; the base receives the integer value of
    /// LibraryItemType.Cable.
    /// </summary>
    public class CableLibTable : LibraryTableBase
    {
        public CableLibTable()
            : base(Convert.ToInt32(LibraryItemType.Cable))
        {
            // The name lists are filled first, so they already hold the default cable layout when
            // the base's InitDataTableColumns is called.
            this.InitColumnNames();
            this.InitDataTableColumns();
        }

        /// <summary>
        /// Appends to the lists without clearing them, so each call adds another full set of names.
        /// </summary>
        public override void InitColumnNames()
        {
            // Default grid order has ten headings: ID 0, name 1, part number 2, description 3,
            // outer diameter 4, color 5, SW color 6, core count 7, minimum bend radius 8, mass 9.
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_ID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_CableName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_PartNumber"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Description"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_OuterDia"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Color"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWColor"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_NoOfCores"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_MinBendRadius"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_Mass"));

            // Nine spreadsheet names in the same order without ID, so each sits one position
            // before its grid heading; for example, outer diameter is grid 4 but Excel 3.
            m_arrExcelColumnName.Add(CableWizardData.m_CableName);
            m_arrExcelColumnName.Add(CableWizardData.m_partNumber);
            m_arrExcelColumnName.Add(CableWizardData.m_description);
            m_arrExcelColumnName.Add(CableWizardData.m_outerDia);
            m_arrExcelColumnName.Add(CableWizardData.m_color);
            m_arrExcelColumnName.Add(CableWizardData.m_SWColor);
            m_arrExcelColumnName.Add(CableWizardData.m_NoOfCores);
            m_arrExcelColumnName.Add(CableWizardData.m_MinBendRadius);
            m_arrExcelColumnName.Add(CableWizardData.m_Mass);

            // The XML names follow the same nine-entry order, keeping the Excel and XML lists
            // index-aligned.
            m_arrXmlColumnName.Add(CableWizardData.m_xmlCableName);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlPartNo);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlDescription);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlOuterDia);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlColour);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSWColor);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlNoOfCores);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlMBR);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlMass);
        }

        public override int GetODColumnIndex()
        {
            // Returns the first grid position that exactly matches the localized outer-diameter
            // heading (case-sensitive), or -1 when no heading matches, for example after importing
            // a spreadsheet without that column. The default layout gives 4.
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

        public override int GetMBRColumnIndex()
        {
            // Same search for the minimum-bend-radius heading; the default layout gives 8.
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

        public override string GetExcelColumnCableName()
        {
            // Returns the spreadsheet header name itself, not a position.
            return CableWizardData.m_CableName;
        }

        public override int GetNoOfColumnIndex()
        {
            // The default layout gives 7, counting the leading ID column.
            int index = -1;
            for (int a = 0; a < m_arrColumnName.Count; a++)
            {
                if (m_arrColumnName[a].Equals(RTCSResource.LoadResource("CLIB_Column_NoOfCores")))
                {
                    index = a;
                    break;
                }
            }
            return index;
        }

        public override int GetColorColumnIndex()
        {
            // The default layout gives 5.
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

        public override int GetSWColorColumnIndex()
        {
            // The default layout gives 6.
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

        public override string GetSWColorXmlName()
        {
            // The three SW color accessors return the XML, grid and spreadsheet names of the same
            // column.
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

        public override int GetMassColumnIndex()
        {
            // The default layout gives 9; after an XML load a Mass heading is always present.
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

        /// <summary>
        /// Rebuilds all three lists from a spreadsheet header row. arrGridColumnName is read at
        /// every index of arrXlsColumnName, so it must be at least as long. Known cable headers,
        /// matched ignoring case, get the localized heading and canonical XML name. Unknown headers
        /// keep the supplied grid heading and use their own text as the XML name.
        /// </summary>
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();

            // Built separately and swapped in at the end, with ID prepended so grid positions stay
            // one ahead of the Excel and XML positions.
            List<string> arrCableColumnheads = new List<string>();
            arrCableColumnheads.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int a = 0; a < arrXlsColumnName.Count; a++)
            {
                string strGridColumnHeads = arrGridColumnName[a];
                string strXmlColumnName = arrXlsColumnName[a];

                // These are separate ifs, so if two known names were equal ignoring case, the
                // later check would win. Example: headers [X, Y], where X matches m_CableName in
                // any casing and Y matches nothing, give grid [ID, cable-name heading,
                // arrGridColumnName[1]], XML [m_xmlCableName, Y] and Excel [X, Y].
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_CableName.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_CableName");
                    strXmlColumnName = CableWizardData.m_xmlCableName;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_partNumber.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_PartNumber");
                    strXmlColumnName = CableWizardData.m_xmlPartNo;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_description.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Description");
                    strXmlColumnName = CableWizardData.m_xmlDescription;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_outerDia.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_OuterDia");
                    strXmlColumnName = CableWizardData.m_xmlOuterDia;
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
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_NoOfCores.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_NoOfCores");
                    strXmlColumnName = CableWizardData.m_xmlNoOfCores;                    
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_MinBendRadius.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
                    strXmlColumnName = CableWizardData.m_xmlMBR;
                }
                if (arrXlsColumnName[a].ToLower() == CableWizardData.m_Mass.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                    strXmlColumnName = CableWizardData.m_xmlMass;
                }

                // All three lists grow together to stay aligned; the Excel list keeps the header
                // exactly as written, and no mass column is added here when the spreadsheet lacks
                // one.
                arrCableColumnheads.Add(strGridColumnHeads);
                m_arrXmlColumnName.Add(strXmlColumnName);
                m_arrExcelColumnName.Add(arrXlsColumnName[a]);
            }

            // The old list object is emptied, then the field points at the newly built list.
            m_arrColumnName.Clear();
            m_arrColumnName = arrCableColumnheads;
        }

        /// <summary>
        /// Rebuilds the lists from XML node names in file order. An unknown node's own name becomes
        /// both its grid heading and its Excel header. The XML list stores each node name as given,
        /// in its original casing.
        /// </summary>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            // Records whether any node matched the mass name, so a mass column can be appended
            // afterwards.
            bool bMassFound = false;

            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> arrCableColumnheads = new List<string>();
            arrCableColumnheads.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int a = 0; a < arrXmlNodeName.Count; a++)
            {
                string strGridColumnHeads = arrXmlNodeName[a];
                string strExcelColumnHead = arrXmlNodeName[a];

                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlCableName.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_CableName");
                    strExcelColumnHead = CableWizardData.m_CableName;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlPartNo.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_PartNumber");
                    strExcelColumnHead = CableWizardData.m_partNumber;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlDescription.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Description");
                    strExcelColumnHead = CableWizardData.m_description;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlOuterDia.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_OuterDia");
                    strExcelColumnHead = CableWizardData.m_outerDia;
                }
                // Color and SW color also accept the spreadsheet spelling, so a node named in
                // either the XML or the Excel form maps to the same column.
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlColour.ToLower() || arrXmlNodeName[a].ToLower() == CableWizardData.m_color.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Color");
                    strExcelColumnHead = CableWizardData.m_color;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlSWColor.ToLower() || arrXmlNodeName[a].ToLower() == CableWizardData.m_SWColor.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strExcelColumnHead = CableWizardData.m_SWColor;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlNoOfCores.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_NoOfCores");
                    strExcelColumnHead = CableWizardData.m_NoOfCores;                    
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlMBR.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_MinBendRadius");
                    strExcelColumnHead = CableWizardData.m_MinBendRadius;
                }
                if (arrXmlNodeName[a].ToLower() == CableWizardData.m_xmlMass.ToLower())
                {
                    strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                    strExcelColumnHead = CableWizardData.m_Mass;
                    bMassFound = true;
                }
                

                arrCableColumnheads.Add(strGridColumnHeads);
                m_arrExcelColumnName.Add(strExcelColumnHead);
                m_arrXmlColumnName.Add(arrXmlNodeName[a]);
            }

            // Makes every XML load end with a Mass column in all three lists. Example: eight nodes
            // without mass give ten grid headings (ID, eight, Mass) and nine Excel and XML names.
            if (!bMassFound)
            {
                string strGridColumnHeads = RTCSResource.LoadResource("CLIB_Column_Mass");
                string strExcelColumnHead = CableWizardData.m_Mass;
                string strXmlColumnName = CableWizardData.m_xmlMass;

                arrCableColumnheads.Add(strGridColumnHeads);
                m_arrExcelColumnName.Add(strExcelColumnHead);
                m_arrXmlColumnName.Add(strXmlColumnName);
            }

            m_arrColumnName.Clear();
            m_arrColumnName = arrCableColumnheads;
        }
    }
}
