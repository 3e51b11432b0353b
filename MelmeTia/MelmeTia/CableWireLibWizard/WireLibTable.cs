/*
 * Describes the wire library table's columns as three parallel lists: localized grid titles, Excel
 * headers and XML node names. The grid list starts with an ID entry that the other two lack. The
 * constructor builds a default layout of eleven grid titles. The two sort methods rebuild the
 * lists in the order of an imported sheet or XML file, matching names case-insensitively against
 * CableWizardData constants. The index getters search the grid titles as they stand after the last
 * build. Loading from XML always ends with a mass column, appended at the end when the file has
 * none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// Wire variant of LibraryTableBase. The base receives the wire item type converted to int, and
    /// this class fills the inherited column-name lists.
    /// </summary>
    public class WireLibTable : LibraryTableBase
    {
        /// <summary>
        /// InitColumnNames appends rather than replaces, so it runs once here; a repeat call would
        /// duplicate every entry.
        /// </summary>
        public WireLibTable() :
            base(Convert.ToInt32(MelmeTia.Utility.LibraryItemType.Wire))
        {
            InitColumnNames();
            InitDataTableColumns();
        }

        public override void InitColumnNames()
        {
            // Default grid titles: ID at 0, then CompName 1, PartNumber 2, Description 3, OuterDia
            // 4, Color 5, SWColor 6, Gauge 7, MinBendRadius 8, Seal 9, Mass 10.
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_CompName"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_PartNumber"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Description"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_OuterDia"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Color"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_SWColor"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Gauge"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_MinBendRadius"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Seal"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Mass"));


            // Ten Excel headers in the same order as the titles after ID. The wire name header
            // pairs with the CompName title, and the size header with the Gauge title.
            m_arrExcelColumnName.Add(CableWizardData.m_WireName);
            m_arrExcelColumnName.Add(CableWizardData.m_partNumber);
            m_arrExcelColumnName.Add(CableWizardData.m_description);
            m_arrExcelColumnName.Add(CableWizardData.m_outerDia);
            m_arrExcelColumnName.Add(CableWizardData.m_color);
            m_arrExcelColumnName.Add(CableWizardData.m_SWColor);
            m_arrExcelColumnName.Add(CableWizardData.m_Size);
			  m_arrExcelColumnName.Add(CableWizardData.m_MinBendRadius);
            m_arrExcelColumnName.Add(CableWizardData.m_Seal);
            m_arrExcelColumnName.Add(CableWizardData.m_Mass);

            // XML node names, aligned one-to-one with the Excel headers above and offset by one
            // from the grid titles.
            m_arrXmlColumnName.Add(CableWizardData.m_xmlWireName);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlPartNo);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlDescription);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlWireOD);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlColour);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSWColor);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSize);
			   m_arrXmlColumnName.Add(CableWizardData.m_xmlMBR);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSeal);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlMass);
        }

        /// <summary>
        /// Linear scan for the first grid title equal, by exact ordinal comparison, to the
        /// outer-diameter title; returns -1 if none matches. The default layout gives 4.
        /// </summary>
        public override int GetODColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_OuterDia")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 8; the index counts the ID column, so the Excel or XML entry for it
        /// sits at index 7.
        /// </summary>
        public override int GetMBRColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_MinBendRadius")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 5.
        /// </summary>
        public override int GetColorColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Color")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 6.
        /// </summary>
        public override int GetSWColorColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_SWColor")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 10. After an XML load, a mass column is always present. After an
        /// Excel load it is present only if the sheet had a mass header, so -1 is possible.
        /// </summary>
        public override int GetMassColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Mass")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }
        /// <summary>
        /// The SWColor accessors return one column's name in each scheme, grid title, XML node and
        /// Excel header, so callers can match it in any of the three lists.
        /// </summary>
        public override string GetSWColorColumnName()
        {
            return MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_SWColor");
        }

        public override string GetSWColorXmlName()
        {
            return CableWizardData.m_xmlSWColor;
        }
        public override string GetSWColorExcelColumnName()
        {
            return CableWizardData.m_SWColor;
        }

        //sorting column list from Excel columns according to XML column names
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName,
            List<string> arrGridColumnName)
        {
            // Rebuilds the three lists in the order of the sheet headers in arrXlsColumnName,
            // taking fallback grid titles from arrGridColumnName at the same positions. The grid
            // list is indexed by the same counter, so it must be at least as long, or
            // ArgumentOutOfRangeException is thrown. Unlike the XML load, this adds no mass column
            // when the sheet lacks one.
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();

            // Built apart and swapped in at the end. ID is added first so the grid list stays one
            // entry longer than the Excel and XML lists.
            List<string> arrSortedList = new List<string>();

            arrSortedList.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));

            for (int ct = 0; ct < arrXlsColumnName.Count; ++ct)
            {
                // Fallbacks for an unknown header: the caller's grid title, and the header itself
                // as the XML name.
                string strColName = arrGridColumnName[ct];
                string strXmlColName = arrXlsColumnName[ct];

                // Case-insensitive comparisons as independent ifs; if two constants were equal,
                // the last matching block would decide the names.
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_WireName.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_CompName");
                    strXmlColName = CableWizardData.m_xmlWireName;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_partNumber.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_PartNumber");
                    strXmlColName = CableWizardData.m_xmlPartNo;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_description.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Description");
                    strXmlColName = CableWizardData.m_xmlDescription;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_outerDia.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_OuterDia");
                    strXmlColName = CableWizardData.m_xmlWireOD;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_color.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Color");
                    strXmlColName = CableWizardData.m_xmlColour;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_SWColor.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_SWColor");
                    strXmlColName = CableWizardData.m_xmlSWColor;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_MinBendRadius.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_MinBendRadius");
                    strXmlColName = CableWizardData.m_xmlMBR;
                }
                // The size header maps to the Gauge title, not to a size-named one.
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_Size.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Gauge");
                    strXmlColName = CableWizardData.m_xmlSize;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_Seal.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Seal");
                    strXmlColName = CableWizardData.m_xmlSeal;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_Mass.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Mass");
                    strXmlColName = CableWizardData.m_xmlMass;
                }

                // One entry per list per header keeps the three aligned. For example, headers
                // [Mass, Seal] give grid [ID, mass title, seal title], XML [m_xmlMass, m_xmlSeal],
                // and Excel the headers as spelled in the sheet.
                arrSortedList.Add(strColName);
                m_arrXmlColumnName.Add(strXmlColName);
                m_arrExcelColumnName.Add(arrXlsColumnName[ct]);
            }
            // Clearing the old list before the swap empties that object for any other code still
            // holding it.
            m_arrColumnName.Clear();
            m_arrColumnName = arrSortedList;
        }

        /// <summary>
        /// Mirror of the Excel sort for XML node names, which set the order and, when unknown, also
        /// serve as grid title and Excel header. bIsMassPresent records whether any node matched
        /// the mass constant, so a mass column can be appended afterwards when none did.
        /// </summary>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            bool bIsMassPresent = false;
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> arrSortedList = new List<string>();

            // ID stays first, giving the grid list its one-place offset from the other two lists.
            arrSortedList.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));

            for (int ct = 0; ct < arrXmlNodeName.Count; ++ct)
            {
                string strColName = arrXmlNodeName[ct];
                string strExcelColName = arrXmlNodeName[ct];

                // Case-insensitive match; separate ifs mean a later equal constant would overwrite
                // an earlier assignment.
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlWireName.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_CompName");
                    strExcelColName = CableWizardData.m_WireName;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlPartNo.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_PartNumber");
                    strExcelColName = CableWizardData.m_partNumber;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlDescription.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Description");
                    strExcelColName = CableWizardData.m_description;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlWireOD.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_OuterDia");
                    strExcelColName = CableWizardData.m_outerDia;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlColour.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Color");
                    strExcelColName = CableWizardData.m_color;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlSWColor.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_SWColor");
                    strExcelColName = CableWizardData.m_SWColor;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlMBR.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_MinBendRadius");
                    strExcelColName = CableWizardData.m_MinBendRadius;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlSize.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Gauge");
                    strExcelColName = CableWizardData.m_Size;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlSeal.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Seal");
                    strExcelColName = CableWizardData.m_Seal;
                }
                // Only this branch sets the flag; the match is case-insensitive, like the others.
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlMass.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Mass");
                    strExcelColName = CableWizardData.m_Mass;
                    bIsMassPresent = true;
                }
                

                arrSortedList.Add(strColName);
                m_arrExcelColumnName.Add(strExcelColName);
                m_arrXmlColumnName.Add(arrXmlNodeName[ct]);
            }

            // With no mass node, all three lists get a mass entry at the end. For example, nodes
            // [m_xmlWireName value, m_xmlPartNo value] give grid [ID, CompName title, PartNumber
            // title, mass title], Excel [m_WireName, m_partNumber, m_Mass] and XML [both as read,
            // m_xmlMass], so GetMassColumnIndex returns 3.
            if(!bIsMassPresent)
            {
                string strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Mass");
                    string strExcelColName = CableWizardData.m_Mass;
                    string strXmlColName = CableWizardData.m_xmlMass;

                    arrSortedList.Add(strColName);
                m_arrExcelColumnName.Add(strExcelColName);
                m_arrXmlColumnName.Add(strXmlColName);
            }

            // The old grid list object is emptied, then replaced by the rebuilt one.
            m_arrColumnName.Clear();
            m_arrColumnName = arrSortedList;
        }
    }
}
