/*
 * Defines the column layout of the component table, registered under LibraryItemType.PipingComp
 * and used by CreateAllTable as the root of the component tree. As with the other tables, it keeps
 * display captions alongside XML and Excel node names, filling them in the constructor before
 * InitDataTableColumns is called. ResetColumnNamesFromXmlNodeName rebuilds the lists from supplied
 * node names, giving captions to the eight known component names.
 */
using MelmeTia.Resources;
using MelmeTia.Utility;
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public partial class PipingLibCompTable : PipingLibTableBase
    {
        public PipingLibCompTable()
            : base(Convert.ToInt32(LibraryItemType.PipingComp))
        {
            // The three name lists are populated first, so they are complete before the data-table
            // columns are initialised.
            InitColumnNames();
            InitDataTableColumns();
        }

        protected override int InitColumnNames()
        {
            // 1. column name for UI
            m_arrColumnName.Add(RTCSResource.LoadResource("CMM_Column_ID"));
            // The ID caption makes the display list 9 entries long against 8 XML and 8 Excel
            // names. For example, caption 8 (config count) corresponds to XML/Excel index 7,
            // m_XmlNoOfConfig.
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_CompName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_DocName"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_CompLoc"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_CompType"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_CompSubType"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_CompSkey"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_RouteOnDrop"));
            m_arrColumnName.Add(RTCSResource.LoadResource("PCLW_Column_ConfigCountNum"));

            // 2. column name for xml
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlSWDocName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentLocation);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentSubType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlIsogenSkey);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlRouteOnDrop);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlNoOfConfig);

            // 3. column name for excel
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlSWDocName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentLocation);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentType);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentSubType);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlIsogenSkey);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlRouteOnDrop);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlNoOfConfig);

            return base.InitColumnNames();
        }

        /// <summary>
        /// Rebuilds the lists in input order from the given node names. Each name is lowercased and
        /// compared with the eight lowercased component constants; a match takes the localized
        /// caption and anything else keeps its raw text as the caption. Example: ["ComponentName",
        /// "Weight"] gives captions [ID caption, CompName caption, "Weight"] and XML/Excel lists
        /// ["ComponentName", "Weight"]. An empty list leaves only the ID caption. The method always
        /// returns 0.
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
                // No two constants coincide after lowercasing, so at most one branch changes
                // strDisplayName. A null name throws at ToLower.
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlComponentName.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_CompName");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlSWDocName.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_DocName");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlComponentLocation.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_CompLoc");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlComponentType.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_CompType");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlComponentSubType.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_CompSubType");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlIsogenSkey.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_CompSkey");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlRouteOnDrop.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_RouteOnDrop");
                }
                if (arrNodeName[iIndex].ToLower() == PipingLibWizardData.m_XmlNoOfConfig.ToLower())
                {
                    strDisplayName = RTCSResource.LoadResource("PCLW_Column_ConfigCountNum");
                }

                // Each name is added to all three lists at the same step, keeping display index i
                // + 1 aligned with XML/Excel index i.
                arrDisplayName.Add(strDisplayName);
                m_arrExcelColumnName.Add(arrNodeName[iIndex]);
                m_arrXmlColumnName.Add(arrNodeName[iIndex]);
            }
            // The previous display list is cleared before being replaced, so any outside reference
            // to it sees an empty list afterwards.
            m_arrColumnName.Clear();
            m_arrColumnName = arrDisplayName;
            return 0;
        }




    }
}
