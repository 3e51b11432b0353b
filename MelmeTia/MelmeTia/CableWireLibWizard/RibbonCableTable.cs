/*
 * Describes the ribbon cable library table's columns under three naming schemes, kept in parallel
 * lists: localized grid titles in m_arrColumnName, Excel headers in m_arrExcelColumnName and XML
 * node names in m_arrXmlColumnName. The constructor fills a fixed default layout. The two sort
 * methods rebuild all three lists in the order of an imported Excel sheet or XML file, matching
 * each header case-insensitively against the CableWizardData constants. The index getters then
 * find a column by its localized title in whatever order the last build left, so an index read
 * before a sort no longer holds after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MelmeTia.CableWireLibWizard
{
    /// <summary>
    /// Ribbon cable variant of LibraryTableBase. The base receives the ribbon cable item type
    /// converted to int, and this class fills the inherited column-name lists.
    /// </summary>
    public class RibbonCableTable : LibraryTableBase
    {
        /// <summary>
        /// InitColumnNames appends to the lists rather than replacing them, so it runs once here;
        /// calling it a second time would leave every name in twice.
        /// </summary>
        public RibbonCableTable() :
            base(Convert.ToInt32(MelmeTia.Utility.LibraryItemType.RibbonCable))
        {
            InitColumnNames();
            InitDataTableColumns();
        }

        public override void InitColumnNames()
        {
            // Default grid titles come from localized resources. Index 0 is the ID column,
            // followed by nine data columns, so Thickness sits at 4, Width at 5, Color at 6,
            // SWColor at 7, NoOfConductors at 8 and MinBendRadius at 9 until a sort reorders them.
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_CableName"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_PartNumber"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Description"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Thickness"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Width"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Color"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_SWColor"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_NoOfConductors"));
            m_arrColumnName.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_MinBendRadius"));

            // Excel headers have no ID entry, so entry k here pairs with grid title k+1; the nine
            // entries follow the same order as the titles above.
            m_arrExcelColumnName.Add(CableWizardData.m_CableName);
            m_arrExcelColumnName.Add(CableWizardData.m_partNumber);
            m_arrExcelColumnName.Add(CableWizardData.m_description);
            m_arrExcelColumnName.Add(CableWizardData.m_Thickness);
            m_arrExcelColumnName.Add(CableWizardData.m_Width);
            m_arrExcelColumnName.Add(CableWizardData.m_color);
            m_arrExcelColumnName.Add(CableWizardData.m_SWColor);
            m_arrExcelColumnName.Add(CableWizardData.m_NoOfConductors);
			m_arrExcelColumnName.Add(CableWizardData.m_MinBendRadius);

            // XML node names, in the same order and with the same one-place offset from the grid
            // titles as the Excel headers.
            m_arrXmlColumnName.Add(CableWizardData.m_xmlCableName);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlPartNo);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlDescription);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlThickness);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlWidth);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlColour);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlSWColor);
            m_arrXmlColumnName.Add(CableWizardData.m_xmlNoOfConductors);
			m_arrXmlColumnName.Add(CableWizardData.m_xmlMBR);
        }

        /// <summary>
        /// Linear scan for the first grid title equal, by exact ordinal comparison, to the
        /// localized outer-diameter title; returns -1 when none matches. The default ribbon layout
        /// lists no such title, so it yields -1 there.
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
        /// Same scan for the minimum bend radius title. The returned index counts the ID column, so
        /// the default layout gives 9.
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
        /// Default layout gives 4. After a sort the value follows the imported order: a sheet whose
        /// first header is the thickness constant gives 1, because ID always stays at 0.
        /// </summary>
        public override int GetThicknessColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Thickness")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 5; -1 if an import left no width title.
        /// </summary>
        public override int GetWidthColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_Width")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        /// <summary>
        /// Default layout gives 8.
        /// </summary>
        public override int GetNoOfConductorsIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_NoOfConductors")))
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
        /// The three SWColor accessors name one column in each scheme: the Excel header here, the
        /// localized grid title and the XML node name further down. A caller can use whichever list
        /// it holds.
        /// </summary>
        public override string GetSWColorExcelColumnName()
        {
            return CableWizardData.m_SWColor;
        }

        public override string GetSWColorColumnName()
        {
            return MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_SWColor");
        }

        /// <summary>
        /// Default layout gives 7; the index is into the grid list, so subtract one to reach the
        /// matching Excel or XML entry.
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
        /// Looks up the same number-of-conductors title as GetNoOfConductorsIndex, so both return
        /// the same index.
        /// </summary>
        public override int GetNoOfColumnIndex()
        {
            int nColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; ++i)
            {
                if (m_arrColumnName[i].Equals(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_NoOfConductors")))
                {
                    nColumnIndex = i;
                    break;
                }
            }
            return nColumnIndex;
        }

        public override string GetSWColorXmlName()
        {
            return CableWizardData.m_xmlSWColor;
        }

        //sorting column list from Excel columns according to XML column names
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName,
            List<string> arrGridColumnName)
        {
            // Rebuilds all three lists in the column order of an imported sheet. arrXlsColumnName
            // holds the sheet headers and arrGridColumnName the grid titles for the same
            // positions. The grid list is read with the same counter, so it needs at least as many
            // entries, or ArgumentOutOfRangeException is thrown. The Excel and XML lists are
            // cleared first because the loop appends to them.
            m_arrExcelColumnName.Clear();
            m_arrXmlColumnName.Clear();

            // The grid list is built separately and swapped in at the end. ID goes first so that
            // each grid title stays one place ahead of its Excel and XML entries.
            List<string> arrSortedList = new List<string>();

            arrSortedList.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));

            for (int ct = 0; ct < arrXlsColumnName.Count; ++ct)
            {
                // Fallbacks for a header that matches no known constant: the caller's grid title,
                // with the raw header reused as the XML name.
                string strColName = arrGridColumnName[ct];
                string strXmlColName = arrXlsColumnName[ct];

                // Comparison is case-insensitive, so a header in any casing maps like the
                // constant. The checks are separate ifs rather than else-ifs, so if two constants
                // compared equal, the later assignment would stand.
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_CableName.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_CableName");
                    strXmlColName = CableWizardData.m_xmlCableName;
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
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_Thickness.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Thickness");
                    strXmlColName = CableWizardData.m_xmlThickness;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_Width.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Width");
                    strXmlColName = CableWizardData.m_xmlWidth;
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
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_NoOfConductors.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_NoOfConductors");
                    strXmlColName = CableWizardData.m_xmlNoOfConductors;
                }
                if (arrXlsColumnName[ct].ToLower() == CableWizardData.m_MinBendRadius.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_MinBendRadius");
                    strXmlColName = CableWizardData.m_xmlMBR;
                }

                // Each pass appends one entry to each list, keeping them aligned. For example,
                // headers [Width, Color] give grid [ID, width title, color title], XML
                // [m_xmlWidth, m_xmlColour], and Excel the headers exactly as spelled in the
                // sheet.
                arrSortedList.Add(strColName);
                m_arrXmlColumnName.Add(strXmlColName);
                m_arrExcelColumnName.Add(arrXlsColumnName[ct]);
            }

            // Clearing before reassignment empties the old list object itself, so any other holder
            // of that reference also sees it empty.
            m_arrColumnName.Clear();
            m_arrColumnName = arrSortedList;
        }

        /// <summary>
        /// Mirror of the Excel sort for an XML file. arrXmlNodeName sets the order and, for
        /// unmatched nodes, also serves as both the grid title and the Excel header. Known nodes
        /// get the localized title and the matching Excel constant. The XML list keeps each node
        /// name as read, casing included.
        /// </summary>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> arrSortedList = new List<string>();

            // ID leads the grid list here too, preserving the one-place offset from the Excel and
            // XML lists.
            arrSortedList.Add(MelmeTia.Resources.RTCSResource.LoadResource(
                "CLIB_Column_ID"));

            for (int ct = 0; ct < arrXmlNodeName.Count; ++ct)
            {
                string strColName = arrXmlNodeName[ct];
                string strExcelColName = arrXmlNodeName[ct];

                // Case-insensitive match against each XML constant; as in the Excel sort, a later
                // matching if would overwrite an earlier one.
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlCableName.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_CableName");
                    strExcelColName = CableWizardData.m_CableName;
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
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlThickness.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Thickness");
                    strExcelColName = CableWizardData.m_Thickness;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlWidth.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_Width");
                    strExcelColName = CableWizardData.m_Width;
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
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlNoOfConductors.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_NoOfConductors");
                    strExcelColName = CableWizardData.m_NoOfConductors;
                }
                if (arrXmlNodeName[ct].ToLower() == CableWizardData.m_xmlMBR.ToLower())
                {
                    strColName = MelmeTia.Resources.RTCSResource.LoadResource(
                        "CLIB_Column_MinBendRadius");
                    strExcelColName = CableWizardData.m_MinBendRadius;
                }
                // For example, nodes [m_xmlMBR value, an unknown name N] give grid [ID, min bend
                // radius title, N], Excel [m_MinBendRadius, N] and XML [both names as read].
                arrSortedList.Add(strColName);
                m_arrExcelColumnName.Add(strExcelColName);
                m_arrXmlColumnName.Add(arrXmlNodeName[ct]);
            }

            // Same swap as in the Excel sort: the previous list object is emptied, then replaced
            // by the newly built one.
            m_arrColumnName.Clear();
            m_arrColumnName = arrSortedList;
        }
    }
}
