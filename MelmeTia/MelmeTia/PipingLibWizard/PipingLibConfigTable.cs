/*
 * Defines the column layout of the configuration-level piping library table. It has ten display
 * columns, beginning with the row-number ID column and ending with the NoCP count column, plus
 * nine XML and Excel names without the ID. The constructor fills the name lists before building
 * the DataTable columns from them. Unlike the component tables, it does not override
 * GetSWDocNameColumnIndex, so that lookup returns the base class's -1. A loaded file can replace
 * the layout through ResetColumnNamesFromXmlNodeName.
 */
using System;
using System.Collections.Generic;

namespace MelmeTia.PipingLibWizard
{
    public class PipingLibConfigTable : PipingLibTableBase
    {
        #region 构造函数

        public PipingLibConfigTable()
            : base(Convert.ToInt32(Utility.LibraryItemType.PipingConfig))
        {
            // Order matters: the DataTable columns are created from the display names that
            // InitColumnNames has just added.
            InitColumnNames();
            InitDataTableColumns();
        }

        #endregion

        #region 成员方法定义

        public override int GetNoOfColumnIndex()
        {
            // ChildNumberColumnPlusNumber and ResetChildNumberColumnValue write child row counts
            // into the column found here. The default layout places NoCP at index 9; 7 is returned
            // only when the localized text is not found.
            int iReturn = 7;
            for (int i = 0; i < m_arrColumnName.Count; i++)
            {
                if (m_arrColumnName[i].Equals(Resources.RTCSResource.LoadResource("PPLW_Column_NoCP")))
                {
                    iReturn = i;
                    break;
                }
            }
            return iReturn;
        }

        protected override int InitColumnNames()
        {
            // The three lists are parallel: display entry i+1 corresponds to XML and Excel entry
            // i, because only the display list carries the ID column. A column added here has to
            // go into all three at the matching position.
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("CMM_Column_ID"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_ConfigName"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_PartNum"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_Material"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_Manufacturer"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_Description"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_Comment"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompClass"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_CompSchedule"));
            m_arrColumnName.Add(Resources.RTCSResource.LoadResource("PPLW_Column_NoCP"));

            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlConfigName);

            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlPartNumber);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlMaterial);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlManufacturer);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlDescription);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComment);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentClass);
            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlComponentSchedule);

            m_arrXmlColumnName.Add(PipingLibWizardData.m_XmlNoOfCPoint);

            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlConfigName);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlPartNumber);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlMaterial);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlManufacturer);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlDescription);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComment);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentClass);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlComponentSchedule);
            m_arrExcelColumnName.Add(PipingLibWizardData.m_XmlNoOfCPoint);

            return base.InitColumnNames();
        }

        /// <summary>
        /// Replaces the default layout with the node names of a loaded file, in file order. A node
        /// equal to a known configuration XML name, compared in lower case, maps to its localized
        /// display text; any other node is shown under its raw name. The XML and Excel lists
        /// receive the raw names unchanged, and the ID column is added only to the display list.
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
                // The checks are independent ifs rather than else-ifs, so if two known XML names
                // were equal ignoring case, the later mapping would win.
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlConfigName.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_ConfigName");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlPartNumber.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_PartNum");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlMaterial.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_Material");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlManufacturer.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_Manufacturer");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlDescription.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_Description");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComment.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_Comment");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentClass.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompClass");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlComponentSchedule.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_CompSchedule");
                }
                if (arrNodeName[i].ToLower() == PipingLibWizardData.m_XmlNoOfCPoint.ToLower())
                {
                    strTmpName = Resources.RTCSResource.LoadResource("PPLW_Column_NoCP");
                }
                strNewColumnName.Add(strTmpName);
                m_arrExcelColumnName.Add(arrNodeName[i]);
                m_arrXmlColumnName.Add(arrNodeName[i]);
            }
            // The DataTable keeps its previous columns after this; InitDataTableColumns rebuilds
            // them from the new display names.
            m_arrColumnName.Clear();
            m_arrColumnName = strNewColumnName;
            return 0;
        }

        #endregion
    }
}
