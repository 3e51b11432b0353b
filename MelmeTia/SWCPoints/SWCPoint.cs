/*
 * Holds one connection point as a list of named properties plus the database table name it maps
 * to.
 */
using System;
using System.Collections.Generic;
using SWCommonProperties;

namespace SWCPoints
{
    public class SWCPoint
    {
        protected List<SWCommonBaseProperty> m_arrConfigProperty;
        private string m_strDBTableName;

        public SWCPoint()
        {
            m_arrConfigProperty = new List<SWCommonBaseProperty>();
        }

        /// <summary>
        /// Appends without checking for an existing name and always returns 0.
        /// </summary>
        public int InsertOneCPointProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public SWCommonBaseProperty GetPropertyByName(string strPropName)
        {
            // Linear scan returning the first property whose PropertyName equals the name
            // (case-sensitive), or null when none does.
            for (int i = 0; i < m_arrConfigProperty.Count; i++)
            {
                if (m_arrConfigProperty[i].PropertyName.Equals(strPropName))
                    return m_arrConfigProperty[i];
            }

            return null;
        }

        public List<SWCommonBaseProperty> GetAllCPointProperty()
        {
            // Hands back the internal list itself, so a caller's changes alter this point.
            return m_arrConfigProperty;
        }

        public string DBTableName
        {
            get 
            { 
                return m_strDBTableName; 
            }
            set 
            { 
                m_strDBTableName = value; 
            }
        }
    }
}
