/*
 * Holds one named property as plain strings: display name, name, data type, value and document id.
 * Its property kind is fixed at construction, and SWCommonProperty is the concrete form, adding no
 * behaviour.
 */
namespace SWCommonProperties
{
    public abstract class SWCommonBaseProperty 
    { 
        protected string m_strDisplayName;
        protected string m_strPropertyName;
        protected string m_strDataType;
        /// <summary>
        /// The value is kept as a string whatever DataType says; nothing here converts it or checks
        /// it against that field.
        /// </summary>
        protected string m_strPropValue;
        protected EnumUtility.e_PropertyTypes m_CommonPropType;

        protected string m_swDocID;

        /// <summary>
        /// Only the kind is set here, and every string field stays null until its setter is called.
        /// </summary>
        public SWCommonBaseProperty(EnumUtility.e_PropertyTypes CommonPropType) 
        {
            m_CommonPropType = CommonPropType;
        }

        public string DisplayName {
            get { return m_strDisplayName; }
            set { m_strDisplayName = value;}
        }
        public string PropertyName {
            get { return m_strPropertyName; }
            set { m_strPropertyName = value;}
        }
        public string DataType { 
            get { return m_strDataType; } 
            set { m_strDataType = value; } 
        }

        public string PropValue { 
            get { return m_strPropValue; }
            set { m_strPropValue = value; }
        }

        public string swDocID { 
            get { return m_swDocID; } 
            set { m_swDocID = value; } }
    
    }

    public class SWCommonProperty : SWCommonBaseProperty 
    {
        public SWCommonProperty(EnumUtility.e_PropertyTypes CommonPropType) : base(CommonPropType) { }

    }

}
