/*
 * Defines the column layout of the connection-point table, registered under
 * LibraryItemType.PipingCPoint. It keeps three parallel name lists: display captions loaded from
 * resources, and XML and Excel names taken from the PipingLibWizardData constants. The constructor
 * fills these lists through InitColumnNames and only then calls InitDataTableColumns.
 * ResetColumnNamesFromXmlNodeName can later rebuild all three lists from a supplied list of node
 * names.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public class PipingLibCPointTable : PipingLibTableBase
    {
        public PipingLibCPointTable()
            : base(Convert.ToInt32(LibraryItemType.PipingCPoint))
        {
            // The name lists are filled first, so all three already hold their entries when
            // InitDataTableColumns runs next.
            InitColumnNames();
            InitDataTableColumns();
        }

        protected override int InitColumnNames()
        {
            // 1. column name for UI
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            // The display list begins with an extra ID caption, so it ends with 8 entries against
            // 7 XML and 7 Excel names. Display index i lines up with XML/Excel index i - 1; for
            // example, caption 7 (port id) matches XML name 6, m_XmlPortId.
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_CPointName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_CPointType"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_Diameter"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_StubLen"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_SpecFieldName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_SpecValue"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_PortId"));

            // 2. column name for xml
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlCPointName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlCPointType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlDiameter);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlStubLength);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlSpecFieldName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlSpecValue);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlPortId);

            // 3. column name for excel
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlCPointName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlCPointType);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlDiameter);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlStubLength);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlSpecFieldName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlSpecValue);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlPortId);

            return base.InitColumnNames();
        }

        /// <summary>
        /// Rebuilds the three lists from node names, keeping the input order. Each name is compared
        /// case-insensitively, by lowercasing both sides, with the seven connection-point
        /// constants. A match gets its localized caption, and any other name is shown as it stands.
        /// Example: ["portid", "Extra"] yields captions [ID caption, PortId caption, "Extra"] and
        /// XML/Excel lists ["portid", "Extra"] in their original casing. An empty input leaves only
        /// the ID caption. The method always returns 0.
        /// </summary>
        public override int ResetColumnNamesFromXmlNodeName(List<string> arrNodeName)
        {
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();
            List<string> arrDisplayName = new List<string>();
            arrDisplayName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            for (int iIndex = 0; iIndex < arrNodeName.Count; iIndex++)
            {
                string strDisplayName = arrNodeName[iIndex];
                // These are separate ifs, not else-if, but the seven constants differ after
                // lowercasing, so at most one can match. A null entry throws
                // NullReferenceException at ToLower.
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlCPointName.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_CPointName");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlCPointType.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_CPointType");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlDiameter.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_Diameter");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlStubLength.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_StubLen");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlSpecFieldName.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_SpecFieldName");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlSpecValue.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_SpecValue");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlPortId.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_PortId");
                }
                arrDisplayName.Add(strDisplayName);
                // The node name goes into the Excel and XML lists in the same step, so those two
                // stay equal and the display list stays one entry longer because of the ID
                // caption.
                m_arrExcelColumnName.Add(arrNodeName[iIndex]);
                m_arrXmlColumnName.Add(arrNodeName[iIndex]);
            }
            // The old display list is emptied before the field is pointed at the new one, so any
            // other reference still held to the old list sees it empty.
            m_arrColumnName.Clear();
            m_arrColumnName = arrDisplayName;
            return 0;
        }

    }
}
