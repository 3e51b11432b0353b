/*
 * Five configuration classes, each tied to one value of EnumUtility.e_ConfigTypes that it passes
 * to the SWConfigBase constructor. Each appends properties and SWCPoint objects to the two lists
 * it inherits from the base, and returns those lists by reference. Only the type passed to the
 * base differs between them, so a change to the list handling has to be repeated in each class.
 */
using System.Collections.Generic;
using SWCommonProperties;
using SWCPoints;

namespace SWConfigurations
{
    public class SWOletConfig : SWConfigBase
    {
        public SWOletConfig() : base(EnumUtility.e_ConfigTypes.e_PipingOletConfig)
        {
        }
        /// <summary>
        /// Appends with no check for null or duplicates, and the return value is a constant 0, so
        /// callers learn nothing from it.
        /// </summary>
        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        /// <summary>
        /// Returns the inherited list itself, not a copy, so edits made through it change this
        /// configuration.
        /// </summary>
        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
        /// <summary>
        /// SWCPoint objects go into their own list, kept in insertion order and apart from the
        /// properties.
        /// </summary>
        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Same storage behaviour as SWOletConfig; only the configuration type given to the base
    /// differs.
    /// </summary>
    public class SWFittingConfig : SWConfigBase
    {
        public SWFittingConfig() : base(EnumUtility.e_ConfigTypes.e_PipingFittingConfig)
        {
        }
        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Identical in body to the other configurations here, tagged with e_PipingValveConfig.
    /// </summary>
    public class SWValvesConfig : SWConfigBase
    {
        public SWValvesConfig() : base(EnumUtility.e_ConfigTypes.e_PipingValveConfig)
        {
        }
        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Identical in body to the other configurations here, tagged with e_PipingEquipmentConfig.
    /// </summary>
    public class SWEquipmentConfig : SWConfigBase
    {
        public SWEquipmentConfig() : base(EnumUtility.e_ConfigTypes.e_PipingEquipmentConfig)
        {
        }
        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Tagged with e_NippleConfig, the only type here without the Piping prefix; the body matches
    /// the other four.
    /// </summary>
    public class SWNippleConfig : SWConfigBase
    {
        public SWNippleConfig() : base(EnumUtility.e_ConfigTypes.e_NippleConfig)
        {
        }
        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }
}
