/*
 * Defines the column layout of the pipe configuration table, registered under
 * LibraryItemType.PipingPipeConfig, as parallel display, XML and Excel name lists. The constructor
 * builds the lists before InitDataTableColumns is called. ResetColumnNamesFromXmlNodeName replaces
 * all three with names taken from an incoming node-name list, mapping the known pipe-config names
 * to localized captions.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public class PipingLibPipeConfigTable : PipingLibTableBase
    {
        public PipingLibPipeConfigTable()
            : base(Convert.ToInt32(LibraryItemType.PipingPipeConfig))
        {
            // InitColumnNames must come first so that the column name lists are populated by the
            // time the data-table columns are set up.
            InitColumnNames();
            InitDataTableColumns();
        }

        protected override int InitColumnNames()
        {
            // 1. column name for UI
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            // With the leading ID caption the display list holds 7 entries while the XML and Excel
            // lists hold 6. Caption 6 (schedule value) therefore pairs with XML/Excel index 5,
            // m_XmlScheduleValue.
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_ConfigName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_PartNum"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_NominalDia"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_OuterDia"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_InnerDia"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PPLW_Column_ScheduleValue"));

            // 2. column name for xml
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlConfigName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlNominalDiameter);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlOuterDiameter);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlInnerDiameter);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlScheduleValue);

            // 3. column name for excel
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlConfigName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlPartNumber);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlNominalDiameter);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlOuterDiameter);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlInnerDiameter);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlScheduleValue);

            return base.InitColumnNames();
        }

        /// <summary>
        /// Replaces the XML and Excel lists with the given node names in their given order and
        /// builds fresh captions, prefixed with the ID caption. Matching ignores case, so
        /// "outerdiameter" maps to the OuterDia caption while keeping "outerdiameter" as its
        /// XML/Excel name. Unknown names are displayed unchanged. The return value is always 0.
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
                // At most one of the six checks can succeed because the constants are distinct
                // when lowercased. A null entry in arrNodeName throws at ToLower.
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlConfigName.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_ConfigName");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlPartNumber.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_PartNum");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlNominalDiameter.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_NominalDia");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlOuterDiameter.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_OuterDia");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlInnerDiameter.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_InnerDia");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlScheduleValue.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PPLW_Column_ScheduleValue");
                }
                arrDisplayName.Add(strDisplayName);
                m_arrExcelColumnName.Add(arrNodeName[iIndex]);
                m_arrXmlColumnName.Add(arrNodeName[iIndex]);
            }
            // Clearing the old list before reassigning the field also empties it for any caller
            // still holding that list.
            m_arrColumnName.Clear();
            m_arrColumnName = arrDisplayName;
            return 0;
        }



    }
}
