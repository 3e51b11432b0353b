/*
 * Defines the column layout of the pipe-component table. It has six display columns, starting with
 * the ID column and ending with the NoConfig count, plus five matching XML and Excel names. It has
 * no subtype, Skey or route-on-drop columns, and its reset maps only the five names it knows. The
 * constructor fills the names before building the DataTable columns.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public class PipingLibPipeCompTable : PipingLibTableBase
    {
        #region 构造函数

        public PipingLibPipeCompTable()
            : base(Convert.ToInt32(Utility.LibraryItemType.PipingPipeComp))
        {
            // InitDataTableColumns reads the display names, so it has to follow InitColumnNames.
            InitColumnNames();
            InitDataTableColumns();
        }

        #endregion

        #region 成员方法定义

        protected override int InitColumnNames()
        {
            // Display index 0 is the ID column; the XML and Excel lists start at the component
            // name, one position behind.
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("CMM_Column_ID"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompName"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_SWName"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompLoc"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompType"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_NoConfig"));

            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlSWDocName);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentLocation);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentType);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlNoOfConfig);

            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlSWDocName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentLocation);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentType);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlNoOfConfig);

            return base.InitColumnNames();
        }

        public override int GetNoOfColumnIndex()
        {
            // With the default layout the NoConfig column is at index 5, so the loop returns 5.
            // The value 7 is returned only when the localized text is missing from the display
            // names.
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
        /// Returns -1 if no display name equals the localized SWName text, for instance after a
        /// reset from nodes that lack the document-name node.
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
        /// Node names matching one of the five known XML names, ignoring case, become localized
        /// display text. Others stay raw, including nodes the component table would map, such as
        /// the subtype node. The XML and Excel lists get the raw names, and the display list gets
        /// the ID column in front.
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
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlNoOfConfig.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_NoConfig");
                }
                strNewColumnName.Add(strTmpName);

                m_arrExcelColumnName.Add(arrNodeName[i]);
                m_arrXmlColumnName.Add(arrNodeName[i]);
            }
            // The old display list object is emptied, which affects callers still holding it from
            // GetAllColumnName. The DataTable columns are left as they were.
            m_arrColumnName.Clear();
            m_arrColumnName = strNewColumnName;
            return 0;
        }
        #endregion
    }
}
