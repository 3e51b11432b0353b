/*
 * Defines the column layout of the component-level piping library table. It has nine display
 * columns, starting with the row-number ID column, and eight matching XML and Excel names that
 * leave out the ID. The constructor fills the three name lists and then builds the DataTable
 * columns from the display names, so every index lookup depends on that order. Lookups match the
 * current localized resource text. ResetColumnNamesFromXmlNodeName can replace the default layout
 * with the nodes a loaded file supplies.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public class PipingLibCompTable : PipingLibTableBase
    {
        #region 构造函数

        public PipingLibCompTable()
            : base(Convert.ToInt32(Utility.LibraryItemType.PipingComp))
        {
            // InitColumnNames must run first, because InitDataTableColumns creates one DataTable
            // column per display name; with the order swapped the table would have no columns.
            InitColumnNames();
            InitDataTableColumns();
        }

        #endregion

        #region 成员方法定义

        protected override int InitColumnNames()
        {
            // Display names are localized resource strings. Index 0 is the ID column, which has no
            // XML or Excel counterpart, so display index i lines up with XML/Excel index i-1.
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("CMM_Column_ID"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompName"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_SWName"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompLoc"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompType"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompSubType"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_Skey"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_RouteOnDrop"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_NoConfig"));
            
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlSWDocName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentLocation);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentSubType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlIsogenSkey);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlRouteOnDrop);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlNoOfConfig);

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

        public override int GetNoOfColumnIndex()
        {
            // Falls back to 7 when the localized NoConfig text is not among the display names, for
            // example after a reset from nodes that lack that node. With the default layout the
            // loop finds index 8.
            int iReturn = 7;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_NoConfig")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        /// <summary>
        /// Returns -1 when absent. The DataTable column at this index is named SWDocName rather
        /// than the localized text, because InitDataTableColumns renames it.
        /// </summary>
        public override int GetSWDocNameColumnIndex()
        {
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_SWName")))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Rebuilds all three name lists from node names read from a file, keeping the file's
        /// order. Each node that matches a known XML name, ignoring case, gets the localized
        /// display text; any other node keeps its own name, so an unknown node Extra shows as
        /// Extra. The ID column is prepended only to the display list, so that list ends one entry
        /// longer than the node list. DataTable columns are not rebuilt here.
        /// </summary>
        public override int ResetColumnNamesFromXmlNodeName(List<string> arrNodeName)
        {
            m_arrXmlColumnName.Clear();
            m_arrExcelColumnName.Clear();

            List<string> strNewColumnName = new List<string>();
            strNewColumnName.Add(Resources.RTCSResource.LoadResource("CMM_Column_ID"));
            for (int i = 0; i < arrNodeName.Count; i++)
            {
                string strTmpName = arrNodeName[i];
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentName.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompName");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlSWDocName.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_SWName");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentLocation.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompLoc");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentType.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompType");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentSubType.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompSubType");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlIsogenSkey.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_Skey");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlRouteOnDrop.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_RouteOnDrop");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlNoOfConfig.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_NoConfig");
                }
                strNewColumnName.Add(strTmpName);

                m_arrExcelColumnName.Add(arrNodeName[i]);
                m_arrXmlColumnName.Add(arrNodeName[i]);
            }
            // Clearing before reassigning empties any list a caller got earlier from
            // GetAllColumnName, since that method hands out the live list.
            m_arrColumnName.Clear();
            m_arrColumnName = strNewColumnName;
            return 0;
        }

        #endregion
    }
}
