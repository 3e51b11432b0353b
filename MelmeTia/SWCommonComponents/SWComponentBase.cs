/*
 * Defines the abstract shape every component shares. Each component has a type fixed at
 * construction and two lists, one of properties and one of configurations, which subclasses fill
 * and expose through the abstract members. It also carries two settable text fields, a document id
 * and a table name.
 */
using System.Collections.Generic;
using SWConfigurations;
using SWCommonProperties;

namespace SWCommonComponents
{
    public abstract class SWComponentBase
    {
        protected EnumUtility.e_ComponentTypes m_compType;
        protected List<SWCommonBaseProperty> m_arrCompProperty;
        protected List<SWConfigBase> m_arrCompConfig;
        protected string m_strDBTableName;

        protected string m_swDocID;

        public abstract int InsertOneCompConfig(SWConfigBase swCompConfig);
        public abstract int InsertOneCompProperty(SWCommonBaseProperty swCompProp);
        public abstract List<SWCommonBaseProperty> GetAllCompProperty();
        public abstract List<SWConfigBase> GetAllCompConfiguration();
        public abstract SWCommonBaseProperty GetCompPropertyByName(string strPropName);

        /// <summary>
        /// Both lists are created here so subclasses can add to them at once. ComponentType has no
        /// setter, so callers cannot change the type after construction.
        /// </summary>
        public SWComponentBase(EnumUtility.e_ComponentTypes compType)
        {
            m_compType = compType;

            m_arrCompProperty = new List<SWCommonBaseProperty>();
            m_arrCompConfig = new List<SWConfigBase>();
        }

        public EnumUtility.e_ComponentTypes ComponentType
        {
            get { return m_compType; }
        }

        public string SWDocID 
        { 
            get { return m_swDocID; } 
            set { m_swDocID = value; }
        }

        public string DBTableName 
        { 
            get { return m_strDBTableName; } 
            set { m_strDBTableName = value; } 
        }


    }

}
