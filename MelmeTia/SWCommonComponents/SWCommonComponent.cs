/*
 * SWCommonComponent is the concrete component: it keeps configurations and properties in the two
 * lists its base class creates, hands those same lists back by reference, and finds a property by
 * a linear search on its name.
 */
using System;
using System.Collections.Generic;
using SWConfigurations;
using SWCommonProperties;
using SWCPoints;

namespace SWCommonComponents
{
    public class SWCommonComponent : SWComponentBase
    {
        public SWCommonComponent(EnumUtility.e_ComponentTypes compType) : base(compType)
        {
        }

        public override int InsertOneCompConfig(SWConfigBase swCompConfig)
        {
            m_arrCompConfig.Add(swCompConfig);
            return 0;
        }

        public override int InsertOneCompProperty(SWCommonBaseProperty swCompProp)
        {
            m_arrCompProperty.Add(swCompProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllCompProperty()
        {
            return m_arrCompProperty;
        }

        public override List<SWConfigBase> GetAllCompConfiguration()
        {
            return m_arrCompConfig;
        }

        /// <summary>
        /// Scans in insertion order with the ordinal, case-sensitive string Equals. With duplicate
        /// names the first one added wins, and null comes back when nothing matches.
        /// </summary>
        public override SWCommonBaseProperty GetCompPropertyByName(string strPropName)
        {
            for (int i = 0; i < m_arrCompProperty.Count; i++) 
            {
                if (m_arrCompProperty[i].PropertyName.Equals(strPropName) == true) 
                {
                    return m_arrCompProperty[i];
                }
            }
            return null;
        }
    }
}
