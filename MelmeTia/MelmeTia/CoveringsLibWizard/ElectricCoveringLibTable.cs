/*
 * Defines the electric covering table, which keeps three parallel lists of column names: localized
 * grid headers, spreadsheet headers and XML attribute names. Columns are found by searching the
 * grid header list for localized resource strings. The constructor fills a default layout and only
 * then runs InitDataTableColumns. When data is loaded, SortColumnNamesFromXls or
 * SortColumnNamesFromXml rebuilds all three lists in the file's own column order, mapping known
 * names to the shared names in CoveringsWizardData and passing unknown names through. In every
 * case the grid list begins with an ID column that the other two lists lack, so its indexes run
 * one ahead of theirs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.CoveringsLibWizard
{
    /// <summary>
    /// Its type code is ElectricCovering, which CoveringsWizardData's switches use to recreate this
    /// class when copying tables.
    /// </summary>
    public class ElectricCoveringLibTable:LibraryTableBases
    {
        public ElectricCoveringLibTable()
            : base(Convert.ToInt32(LibraryItemType.ElectricCovering))
        {
            // The names must be in place before InitDataTableColumns runs. They are read from
            // CoveringsWizardData's static fields, which stay null until a CoveringsWizardData
            // instance has been constructed.
            InitColumnNames();
            InitDataTableColumns();
        }

        /// <summary>
        /// Searches the grid headers for the localized OD header and returns -1 when it is absent.
        /// The index counts the leading ID column, so OD sits at 6 in the default layout.
        /// </summary>
        public override int GetODColumnIndex()
        {
            int iColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                // The resource is loaded on every pass, so a match depends on the current
                // localized text being equal to the text stored when the list was built.
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_OuterDiameter")))
                {
                    iColumnIndex = i;
                    break;
                }
            }
            return iColumnIndex;
        }

        /// <summary>
        /// Same search for the cover-name header, which sits at index 2 in the default layout.
        /// </summary>
        public override int GetNameColumnIndex()
        {
            int iColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_CoverName")))
                {
                    iColumnIndex = i;
                    break;
                }
            }
            return iColumnIndex;
        }

        /// <summary>
        /// Same search for the color header, which sits at index 7 in the default layout.
        /// </summary>
        public override int GetColorColumnIndex()
        {
            int iColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_Color")))
                {
                    iColumnIndex = i;
                    break;
                }
            }
            return iColumnIndex;
        }

        /// <summary>
        /// The Color and SWColor XML names come from the material group of names in
        /// CoveringsWizardData.
        /// </summary>
        public override string GetColorXmlName()
        {
            return CoveringsWizardData.m_XmlColor;
        }

        public override string GetSWColorXmlName()
        {
            return CoveringsWizardData.m_XmlSWColor;
        }

        /// <summary>
        /// Uses the same CLIB_ resource key that InitColumnNames and both sort methods use for this
        /// header, so the search finds it after any of them; it sits at index 8 in the default
        /// layout.
        /// </summary>
        public override int GetSWColorColumnIndex()
        {
            int iColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CLIB_Column_SWColor")))
                {
                    iColumnIndex = i;
                    break;
                }
            }
            return iColumnIndex;
        }

        /// <summary>
        /// Density sits at 11 in the default layout. It is still found after an XML load, because
        /// SortColumnNamesFromXml appends it when the file lacks it.
        /// </summary>
        public override int GetDensityColumnIndex()
        {
            int iColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_Density")))
                {
                    iColumnIndex = i;
                    break;
                }
            }
            return iColumnIndex;
        }

        /// <summary>
        /// Appends to the lists as they stand, without clearing them. The grid list gets 13 entries
        /// (ID plus 12) and the spreadsheet and XML lists get 12 each, matched by position: grid
        /// index i pairs with spreadsheet and XML index i-1, so CoverID at 1 pairs with CoveringID
        /// at 0.
        /// </summary>
        public override void InitColumnNames()
        {
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverID"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_CoverType"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Application"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Thickness"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_OuterDiameter"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Color"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CLIB_Column_SWColor"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_PartNumber"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Description"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Density"));
            m_arrColumnName.Add(RTCSResource.LoadResource("CVLW_Column_Cost"));


            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringID);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringName);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_CoveringType);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Application);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Thickness);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_OuterDiameter);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Color);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_SWColor);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_PartNumber);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Description);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Density);
            m_arrExcelColumnName.Add(CoveringsWizardData.m_Cost);

            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringID);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringName);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCoveringType);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlApplication);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlThickness);

            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlOuterDiameter);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlColor);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlSWColor);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlDescription);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlDensity);
            m_arrXmlColumnName.Add(CoveringsWizardData.m_XmlCost);

        }

        /// <summary>
        /// Rebuilds all three lists from the spreadsheet headers in sheet order. arrGridColumnName
        /// supplies the grid header for any header not recognized and needs at least as many
        /// entries as arrXlsColumnName. A recognized header gets the localized grid header and the
        /// known XML name, while the spreadsheet list keeps the header text exactly as read.
        /// Example: header "od" gives the OD grid header, XML "OD" and spreadsheet "od"; an unknown
        /// header "Note" keeps its supplied grid name and also becomes its own XML name.
        /// </summary>
        public override void SortColumnNamesFromXls(List<string> arrXlsColumnName, List<string> arrGridColumnName)
        {
            m_arrExcelColumnName.Clear(); // data will come from the excel table
            List<string> arrColumn = new List<string>();
            arrColumn.Add(RTCSResource.LoadResource("CMM_Column_ID")); // first column is id column

            m_arrXmlColumnName.Clear();
            for (int i = 0; i < arrXlsColumnName.Count; i++)
            {
                string strGridColumn = arrGridColumnName[i];
                string strModXmlColumn = arrXlsColumnName[i];

                // These are separate ifs, not else-if. The known names all differ from one another
                // even after ToLower, so at most one of them matches a header.
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringID.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverID");
                    strModXmlColumn = CoveringsWizardData.m_XmlCoveringID;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringName.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverName");
                    strModXmlColumn = CoveringsWizardData.m_XmlCoveringName;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_CoveringType.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverType");
                    strModXmlColumn = CoveringsWizardData.m_XmlCoveringType;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Application.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Application");
                    strModXmlColumn = CoveringsWizardData.m_XmlApplication;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Cost.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Cost");
                    strModXmlColumn = CoveringsWizardData.m_XmlCost; 
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_OuterDiameter.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
                    strModXmlColumn = CoveringsWizardData.m_XmlOuterDiameter;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Color.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Color");
                    strModXmlColumn = CoveringsWizardData.m_XmlColor;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_PartNumber.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_PartNumber");
                    strModXmlColumn = CoveringsWizardData.m_XmlPartNumber;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Description.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Description");
                    strModXmlColumn = CoveringsWizardData.m_XmlDescription;
                }

                // Mass is recognized even though the default layout has no mass column, so a sheet
                // that has one gains that column here.
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Mass.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Mass");
                    strModXmlColumn = CoveringsWizardData.m_XmlMass;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Density.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Density");
                    strModXmlColumn = CoveringsWizardData.m_XmlDensity;
                }

                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_Thickness.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Thickness");
                    strModXmlColumn = CoveringsWizardData.m_XmlThickness;
                }

                // SWColor maps to the CLIB_ grid header, which keeps GetSWColorColumnIndex able to
                // find it.
                if (arrXlsColumnName[i].ToLower() == CoveringsWizardData.m_SWColor.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strModXmlColumn = CoveringsWizardData.m_XmlSWColor;
                }

                arrColumn.Add(strGridColumn);
                m_arrXmlColumnName.Add(strModXmlColumn);
                m_arrExcelColumnName.Add(arrXlsColumnName[i]);

            }

            // Clearing the old list before replacing it also empties that list for anyone still
            // holding a reference to it.
            m_arrColumnName.Clear();
            m_arrColumnName = arrColumn;
        }

        /// <summary>
        /// Rebuilds the lists from the attribute names found in an XML file, in file order. A known
        /// attribute, matched case-insensitively, gets the localized grid header and the
        /// spreadsheet name from CoveringsWizardData. An unknown attribute uses its raw name in
        /// both of those lists. The XML list keeps each attribute name exactly as read.
        /// </summary>
        public override void SortColumnNamesFromXml(List<string> arrXmlNodeName)
        {
            bool bHasDensity = false;
            m_arrXmlColumnName.Clear(); // data will come from Xml file
            m_arrExcelColumnName.Clear();
            List<string> arrColumn = new List<string>();
            arrColumn.Add(RTCSResource.LoadResource("CLIB_Column_ID"));

            for (int i = 0; i < arrXmlNodeName.Count; i++)
            {
                string strGridColumn = arrXmlNodeName[i];
                string strModCoveCol = arrXmlNodeName[i];

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringID.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverID");
                    strModCoveCol = CoveringsWizardData.m_CoveringID;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringName.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverName");
                    strModCoveCol = CoveringsWizardData.m_CoveringName;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCoveringType.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_CoverType");
                    strModCoveCol = CoveringsWizardData.m_CoveringType;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlApplication.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Application");
                    strModCoveCol = CoveringsWizardData.m_Application;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlCost.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Cost");
                    strModCoveCol = CoveringsWizardData.m_Cost;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlOuterDiameter.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_OuterDiameter");
                    strModCoveCol = CoveringsWizardData.m_OuterDiameter;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlColor.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Color");
                    strModCoveCol = CoveringsWizardData.m_Color;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlPartNumber.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_PartNumber");
                    strModCoveCol = CoveringsWizardData.m_PartNumber;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlDescription.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Description");
                    strModCoveCol = CoveringsWizardData.m_Description;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlMass.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Mass");
                    strModCoveCol = CoveringsWizardData.m_Mass;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlDensity.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Density");
                    strModCoveCol = CoveringsWizardData.m_Density;
                    // Recorded so that a Density column can be appended below when the file has
                    // none.
                    bHasDensity = true;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlThickness.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CVLW_Column_Thickness");
                    strModCoveCol = CoveringsWizardData.m_Thickness;
                }

                if (arrXmlNodeName[i].ToLower() == CoveringsWizardData.m_XmlSWColor.ToLower())
                {
                    strGridColumn = RTCSResource.LoadResource("CLIB_Column_SWColor");
                    strModCoveCol = CoveringsWizardData.m_SWColor;
                }

                arrColumn.Add(strGridColumn);
                m_arrExcelColumnName.Add(strModCoveCol);
                m_arrXmlColumnName.Add(arrXmlNodeName[i]); // arrXmlNodeName[i] get from xmlColumn;

            }

            // Example: attributes [CoveringID, coveringName, OD] yield grid headers for [ID,
            // CoverID, CoverName, OD, Density], spreadsheet [CoveringID, CoveringName, OD,
            // Density] and XML [CoveringID, coveringName, OD, Density].
            if (bHasDensity == false) //to support old files, which do not have density
            {
                string strAddGridColumn = RTCSResource.LoadResource("CVLW_Column_Density");
                string strAddExcelColumn = CoveringsWizardData.m_Density;
                string strAddXmlColumn = CoveringsWizardData.m_XmlDensity;
                arrColumn.Add(strAddGridColumn);
                m_arrExcelColumnName.Add(strAddExcelColumn);
                m_arrXmlColumnName.Add(strAddXmlColumn);
            }
            // The old list is cleared before being replaced, exactly as in SortColumnNamesFromXls.
            m_arrColumnName.Clear();
            m_arrColumnName = arrColumn;
        }

        /// <summary>
        /// Searches the grid list, so the result includes the ID offset: 1 in the default layout.
        /// </summary>
        public override int GetCoveringIDColumnIndex()
        {
            int iCoverIDColumnIndex = -1;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(RTCSResource.LoadResource("CVLW_Column_CoverID")))
                {
                    iCoverIDColumnIndex = i;
                    break;
                }
            }
            return iCoverIDColumnIndex;
        }

        /// <summary>
        /// Searches the XML list, which has no ID entry, so the result is one less than
        /// GetCoveringIDColumnIndex: 0 in the default layout. The comparison here is exact and
        /// case-sensitive.
        /// </summary>
        public override int GetCoveringIDXmlColumnIndex()
        {
            int iCoverIDColumnIndex = -1;
            for (int i = 0; i < m_arrXmlColumnName.Count; i++)
            {
                if (m_arrXmlColumnName[i].Equals(CoveringsWizardData.m_XmlCoveringID))
                {
                    iCoverIDColumnIndex = i;
                    break;
                }
            }
            return iCoverIDColumnIndex;
        }

        /// <summary>
        /// Returns the localized header text, the same string that GetSWColorColumnIndex searches
        /// for.
        /// </summary>
        public override string GetSWColorColumnName()
        {
            return RTCSResource.LoadResource("CLIB_Column_SWColor");
        }

    }
}
