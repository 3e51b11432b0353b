/*
 * Builds the component wizard's attribute tables from the active SolidWorks model.
 * InitializeComponentAttributes reads the active configuration name and passes it to
 * InitCompAttributeTable. That method clears the shared ComponentAttributesTable singleton and
 * then adds two tables in order: a configuration table from GenerateConfigPropertyTable and a
 * model-level table from GeneratePartPropertyTable. Both builders merge predefined attribute names
 * from the configuration-attribute XML with the model's custom properties, matching names after
 * trimming. IsNeedIsogen and CheckLastAddedFeature are standalone helpers that query the wizard
 * XML and normalise a feature reference.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Resources;
using MelmeTia.Utility;

namespace MelmeTia.RTComponentWizard
{
    public partial class ComponentWizardProxy
    {
        /// <summary>
        /// Returns true when the XPath built from the route, component and sub type selects any
        /// node in the wizard XML document; the node's content is never read, so presence alone
        /// decides.
        /// </summary>
        public static bool IsNeedIsogen(string strRouteType, string strCompType, string strSubType)
        {
            string strXPath = GetWizardXmlIsogenPath(strRouteType, strCompType, strSubType);
            System.Xml.XmlNode modeNode = ComponentWizardProxy.GetComponentWizardXmlDoc().SelectSingleNode(strXPath);

            if (modeNode != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static SolidWorks.Interop.sldworks.Feature CheckLastAddedFeature(SolidWorks.Interop.sldworks.Feature pLastAddedFeat)
        {
            SolidWorks.Interop.sldworks.Feature pTempFeat = pLastAddedFeat;

            // Features of type "Extrusion" or "ICE" are replaced by their owner feature; for any
            // other type the same object that was passed in is returned.
            string lastFeatureType = pLastAddedFeat.GetTypeName2();
            if (lastFeatureType.Equals("Extrusion") || lastFeatureType.Equals("ICE"))
            {
                pTempFeat = pLastAddedFeat.GetOwnerFeature();
            }
            return pTempFeat;
        }

        /// <summary>
        /// Returns 0 on every path, including when no SolidWorks application object is available,
        /// in which case no table is touched; callers cannot tell the two cases apart from the
        /// result.
        /// </summary>
        public static int InitializeComponentAttributes(ComponentWizard ComponentWizard)
        {
            if (MelmeTia.Utility.SWApiUtility.GetSWAppObject() == null)
            {
                return 0;
            }
            // Stays empty when there is no active document, so the configuration table is then
            // built for an empty configuration name and predefined attributes default to that
            // empty string.
            string configName = "";
            SolidWorks.Interop.sldworks.ModelDoc2 swDoc = MelmeTia.Utility.SWApiUtility.GetSWAppObject().IActiveDoc2;
            if (swDoc != null)
            {
                //get the active configuration name
                configName = swDoc.ConfigurationManager.ActiveConfiguration.Name;
            }
            InitCompAttributeTable(configName, ComponentWizard);

            // Clear runs on the old list before the reference is replaced by the columns the
            // design table reports for this configuration, so any other holder of the old list
            // sees it emptied.
            ComponentWizard.arrLockedPropertyName.Clear();
            SwDesignTableInterface cSwDesignTableInterface = new SwDesignTableInterface();
            ComponentWizard.arrLockedPropertyName = cSwDesignTableInterface.GetSpecialColmonsNamesFromDesignTable(configName);

            return 0;
        }

        public static void InitCompAttributeTable(string configName, ComponentWizard ComponentWizard)
        {
            // Clearing first makes the two tables added below the only ones in the shared
            // singleton after this call; without it, repeated initialisation would stack extra
            // tables.
            ComponentAttributesTable.GetComponentAttributeTable().ClearTables();
            List<string> listStr = new List<string>();
            // Starts as an empty array, so for component types other than Pipe, Tube and Conduit
            // the configuration table gets no predefined rows and lists only the configuration's
            // own properties.
            string[] strCommonAttributes = listStr.ToArray();
            if (ComponentWizard.ComponentType.Equals("Pipe") || ComponentWizard.ComponentType.Equals("Tube")
                || ComponentWizard.ComponentType.Equals("Conduit"))
            {
                string xPath = "/ConfigAttributes/SpecificalAttributes";
                // The node text is split on line feeds only; carriage returns or indentation left
                // on each name are removed later by Trim in the builders. The XML must contain
                // this element, because InnerText is read straight from the SelectSingleNode
                // result.
                strCommonAttributes = GetConfigAttibuteXmlDoc().SelectSingleNode(xPath).InnerText.Split('\n');
            }

            GenerateConfigPropertyTable(configName, strCommonAttributes);

            //伴随公式、配管itemcode等等这些属性放着Part/Asm中
            string[] arrPropName;
            string[] arrPropValue;
            int[] arrPropType;
            int nPropCount;
            // Returns the document-level custom properties as parallel arrays that share one
            // index; the loops are driven by the array lengths, not by nPropCount.
            MelmeTia.Utility.SWApiUtility.GetAllCustomPropValue(out arrPropName, out arrPropValue, out arrPropType, out nPropCount);
            GeneratePartPropertyTable(arrPropName, arrPropType, arrPropValue);

            ComponentWizard.arrLockedPropertyName.Clear();
            SwDesignTableInterface cSwDesignTableInterface = new SwDesignTableInterface();
            ComponentWizard.arrLockedPropertyName = cSwDesignTableInterface.GetSpecialColmonsNamesFromDesignTable(configName);
        }

        #region 汇总属性
        /// <summary>
        /// Each row is name, type string, value. Example: attributes ["Size","Schedule"] and
        /// configuration "Default" with Size=2in, Weight=5 and Color="- none -". Row 0 is Size with
        /// its stored type and 2in. Row 1 is Schedule with the default text type and value
        /// "Default". Row 2 is Weight, and Color is dropped. Always returns 0.
        /// </summary>
        public static int GenerateConfigPropertyTable(string configName, string[] strAttributes)
        {
            string tmpConfigName = configName.Trim();
            string[] PropName;
            string[] PropValue;
            int[] PropType;
            int Count;
            MelmeTia.Utility.SWApiUtility.GetAllConfigPropValue(tmpConfigName, out PropName, out PropValue, out PropType, out Count);

            PropertyTableBase cPropertyTable = new ConfigPropertyTable(tmpConfigName);
            // i is declared outside the first loop so that, once that loop finishes, it equals
            // strAttributes.Length and serves as the next free row index for the second loop.
            int i = 0;
            //Generate specific properties at first
            for (i = 0; i < strAttributes.Length; i++) //处理要求在属性列已经预定义了的特章属性
            {
                List<string> rkPropertyList = new List<string>();
                string strSpecialPropName = strAttributes[i].Trim();
                rkPropertyList.Add(strSpecialPropName);
                //给缺省值
                string strSpecialPropValue = tmpConfigName;
                string strSpecialTypeValue = RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Text");
                for (int k = 0; k < PropName.Length; k++)
                {
                    // The first matching property wins; later properties with the same trimmed
                    // name are ignored for this row.
                    if (PropName[k].Trim().Equals(strSpecialPropName))
                    {
                        strSpecialPropValue = PropValue[k];
                        int iType = PropType[k];
                        strSpecialTypeValue = cPropertyTable.GetPropertyTypeStringByIndex(iType);
                        break;
                    }
                }
                rkPropertyList.Add(strSpecialTypeValue);
                rkPropertyList.Add(strSpecialPropValue);
                cPropertyTable.InsertOneRowData(i, rkPropertyList);
            }
            //接着生成自定义属性
            for (int sConfig = 0; sConfig < PropName.Length; sConfig++)
            {
                string strPropName = PropName[sConfig];
                // A property whose name equals a predefined attribute already produced a row above
                // and is skipped so it does not appear twice.
                bool bFound = false;
                for (int i1 = 0; i1 < strAttributes.Length; i1++)
                {
                    if (strAttributes[i1].Trim().Equals(strPropName))
                    {
                        bFound = true;
                        break;
                    }
                }
                if (!bFound)//在第一循环中跳过的自定义属性这个值中
                {
                    int iTypeValue = PropType[sConfig];
                    string strPropValue = PropValue[sConfig];
                    // Properties whose trimmed value is "- none -" are left out of the table
                    // entirely.
                    if (!strPropValue.Trim().Equals("- none -"))
                    {
                        string strTypeValue = cPropertyTable.GetPropertyTypeStringByIndex(iTypeValue);
                        List<string> rkPropertyList = new List<string>();
                        rkPropertyList.Add(strPropName);
                        rkPropertyList.Add(strTypeValue);
                        rkPropertyList.Add(strPropValue);
                        cPropertyTable.InsertOneRowData(i, rkPropertyList);
                        i++;
                    }
                }
            }
            // The finished table is registered in the shared singleton; no reference to it is kept
            // here.
            ComponentAttributesTable.GetComponentAttributeTable().InsertOnePropertyTable(cPropertyTable);

            return 0;
        }
        #endregion

        #region 配置形成的属性值表
        /// <summary>
        /// Uses the same row-building rules as GenerateConfigPropertyTable, repeated for every name
        /// in configList. One table per configuration is added to the singleton in list order, and
        /// each configuration's row counter restarts at zero. Always returns 0.
        /// </summary>
        private static int GenerateConfigPropertyTables_Obsolete(List<string> configList, string[] strAttributes)
        {
            for (int config = 0; config < configList.Count; config++) //组合所有configuration(当前的,默认的,还有其他的)的属性值表
            {
                string tmpConfig = configList[config].Trim();
                string[] PropName;
                string[] PropValue;
                int[] PropType;
                int Count;
                MelmeTia.Utility.SWApiUtility.GetAllConfigPropValue(tmpConfig, out PropName, out PropValue, out PropType, out Count);

                PropertyTableBase cPropertyTable = new ConfigPropertyTable(tmpConfig);
                int i = 0;
                //Generate specific properties at first
                for (i = 0; i < strAttributes.Length; i++) //处理要求在属性列已经预定义了的特章属性
                {
                    List<string> rkPropertyList = new List<string>();
                    string strSpecialPropName = strAttributes[i].Trim();
                    rkPropertyList.Add(strSpecialPropName);
                    //给缺省值
                    string strSpecialPropValue = tmpConfig;
                    string strSpecialTypeValue = RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Text");
                    for (int k = 0; k < PropName.Length; k++)
                    {
                        if (PropName[k].Trim().Equals(strSpecialPropName))
                        {
                            strSpecialPropValue = PropValue[k];
                            int iType = PropType[k];
                            strSpecialTypeValue = cPropertyTable.GetPropertyTypeStringByIndex(iType);
                            break;
                        }
                    }
                    rkPropertyList.Add(strSpecialTypeValue);
                    rkPropertyList.Add(strSpecialPropValue);
                    cPropertyTable.InsertOneRowData(i, rkPropertyList);
                }
                //接着生成自定义属性
                for (int sConfig = 0; sConfig < PropName.Length; sConfig++)
                {
                    string strPropName = PropName[sConfig];
                    bool bFound = false;
                    for (int i1 = 0; i1 < strAttributes.Length; i1++)
                    {
                        if (strAttributes[i1].Trim().Equals(strPropName))
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)//在第一循环中跳过的自定义属性这个值中
                    {

                        int iTypeValue = PropType[sConfig];
                        string strPropValue = PropValue[sConfig];
                        if (!strPropValue.Trim().Equals("- none -"))
                        {
                            string strTypeValue = cPropertyTable.GetPropertyTypeStringByIndex(iTypeValue);
                            List<string> rkPropertyList = new List<string>();
                            rkPropertyList.Add(strPropName);
                            rkPropertyList.Add(strTypeValue);
                            rkPropertyList.Add(strPropValue);
                            cPropertyTable.InsertOneRowData(i, rkPropertyList);
                            i++;
                        }
                    }
                }
                ComponentAttributesTable.GetComponentAttributeTable().InsertOnePropertyTable(cPropertyTable);
            }// end of for (int config=0;config<configList.Count;config++)

            return 0;
        }
        #endregion

        #region 模型形成的属性值表
        /// <summary>
        /// Rows come in two groups. First comes every model custom property except IsogenSkey, in
        /// the order received. Then comes each XML common attribute the model lacks, with an empty
        /// type and value. Example: model properties ItemCode and IsogenSkey and common list
        /// ItemCode, Material give rows ItemCode, then a blank Material.
        /// </summary>
        private static int GeneratePartPropertyTable(string[] arrPropName, int[] arrPropType, string[] arrPropValue)
        {
            PropertyTableBase cPropertyTable = new PartPropertyTable();

            string xPath = "/ConfigAttributes/CommonAttributes";
            string[] strCommonAttributes = GetConfigAttibuteXmlDoc().SelectSingleNode(xPath).InnerText.Split('\n');
            //生成模型汇总属性表
            int i = 0;
            //先生成特定的系统定义的属性
            for (int k = 0; k < arrPropName.Length; k++)
            {
                string PropName = arrPropName[k];
                // Exact, case-sensitive match; the property gets no row but still counts as
                // present when the common attributes are checked below.
                if (PropName.Equals("IsogenSkey")) // skip the isogen property
                {
                    continue;
                }
                int PropType = arrPropType[k];
                string PropValue = arrPropValue[k];
                string TypeValue = cPropertyTable.GetPropertyTypeStringByIndex(PropType);
                List<string> rkPropertyList = new List<string>();
                rkPropertyList.Add(PropName);
                rkPropertyList.Add(TypeValue);
                rkPropertyList.Add(PropValue);
                cPropertyTable.InsertOneRowData(i, rkPropertyList);
                i++;
            }
            //处理WizXML中的公共定义属性
            for (int k = 0; k < strCommonAttributes.Length; k++)
            {
                string strCommonPropName = strCommonAttributes[k].Trim();
                bool bCommonPropFoundOnModel = false;
                // Both sides are compared trimmed, so whitespace around a model property name does
                // not produce an extra placeholder row.
                for (int m = 0; m < arrPropName.Length; m++)
                {
                    if (arrPropName[m].Trim().Equals(strCommonPropName))
                    {
                        bCommonPropFoundOnModel = true;
                        break;
                    }
                }
                if (!bCommonPropFoundOnModel)
                {
                    List<string> rkPropertyList = new List<string>();
                    rkPropertyList.Add(strCommonPropName);
                    rkPropertyList.Add("");
                    rkPropertyList.Add("");
                    cPropertyTable.InsertOneRowData(i, rkPropertyList);
                    i++;
                }
            }
            ComponentAttributesTable.GetComponentAttributeTable().InsertOnePropertyTable(cPropertyTable);

            return 0;
        }
        #endregion
    }
}
