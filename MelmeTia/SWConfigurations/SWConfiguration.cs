/*
 * Models component configurations as typed property bags: SWConfigBase stores a configuration type
 * fixed at construction, a property list, a connection point list and a database table name, and
 * each subclass pins the type through its constructor. Every subclass appends properties unchecked
 * and returns its live list. Only the elbow, gasket, adapter, tee, reducer, flange and cross
 * configurations also override the connection point members; pipe, tube, support and hanger keep
 * the base versions, which store nothing. Lookups by name go through the shared base scan.
 */
using System;
using System.Collections.Generic;
using SWCommonProperties;
using SWCPoints;

namespace SWConfigurations
{
    public abstract class SWConfigBase
    {
        /// <summary>
        /// Set once by the constructor and exposed read-only through ConfigType.
        /// </summary>
        protected EnumUtility.e_ConfigTypes m_configType;
        protected List<SWCommonBaseProperty> m_arrConfigProperty;
        protected List<SWCPoint> m_arrConfigCPoint;
        /// <summary>
        /// Null until DBTableName is assigned; nothing in these classes sets it.
        /// </summary>
        protected string m_strDBTableName;

        /// <summary>
        /// Every subclass here appends to m_arrConfigProperty and returns 0, with duplicates
        /// allowed.
        /// </summary>
        public abstract int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp);
        /// <summary>
        /// Subclasses return the internal list itself, not a copy.
        /// </summary>
        public abstract List<SWCommonBaseProperty> GetAllConfigProperty();

        /// <summary>
        /// Both lists start empty, so counts and scans work before anything is added.
        /// </summary>
        public SWConfigBase(EnumUtility.e_ConfigTypes configtype)
        {
            m_configType = configtype;
            m_arrConfigProperty = new List<SWCommonBaseProperty>();
            m_arrConfigCPoint = new List<SWCPoint>();
        }

        public EnumUtility.e_ConfigTypes ConfigType
        {
            get { return m_configType; }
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

        /// <summary>
        /// The default drops the point yet still returns 0, so the result does not show that
        /// nothing was stored.
        /// </summary>
        public virtual int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            return 0;
        }

        /// <summary>
        /// The default returns null rather than an empty list, so callers must check for null on
        /// pipe, tube, support and hanger configurations.
        /// </summary>
        public virtual List<SWCPoint> GetAllConfigCPoint()
        {
            return null;
        }

        /// <summary>
        /// Returns the first property whose PropertyName equals the name by case-sensitive Equals,
        /// or null; with duplicate names, later entries are never reached.
        /// </summary>
        public virtual SWCommonBaseProperty GetConfigPropertyByName(string strPropName)
        {
            for (int i = 0; i < m_arrConfigProperty.Count; i++)
            {
                if (m_arrConfigProperty[i].PropertyName.Equals(strPropName))
                    return m_arrConfigProperty[i];
            }
            
            return null;
        }
    }

    /// <summary>
    /// Pipe configuration with properties only, tagged e_PipingPipeConfig.
    /// </summary>
    public class SWPipeConfig : SWConfigBase
    {
        public SWPipeConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingPipeConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            // Appends unconditionally; the result is always 0.
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
    }

    /// <summary>
    /// Tube configuration with properties only; its connection point calls fall through to the base
    /// defaults.
    /// </summary>
    public class SWTubeConfig : SWConfigBase
    {
        public SWTubeConfig()
            : base(EnumUtility.e_ConfigTypes.e_TubeConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
    }

    /// <summary>
    /// Elbow configuration; unlike the property-only classes, it keeps connection points.
    /// </summary>
    public class SWElbowConfig : SWConfigBase
    {
        public SWElbowConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingElbowConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        /// <summary>
        /// Appends to m_arrConfigCPoint with no duplicate check and returns 0.
        /// </summary>
        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        /// <summary>
        /// Returns the internal list, which is empty rather than null when no points were added.
        /// </summary>
        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Gasket configuration, storing properties and connection points the same way as the elbow.
    /// </summary>
    public class SWGasketConfig : SWConfigBase
    {
        public SWGasketConfig()
            : base(EnumUtility.e_ConfigTypes.e_GasketConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Adapter configuration with the same property and connection point storage as the elbow.
    /// </summary>
    public class SWAdapterConfig : SWConfigBase
    {
        public SWAdapterConfig()
            : base(EnumUtility.e_ConfigTypes.e_AdapterConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Tee configuration; connection points are kept in insertion order in the base list.
    /// </summary>
    public class SWTeeConfig : SWConfigBase
    {
        public SWTeeConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingTeeConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Reducer configuration, matching the elbow in storage apart from its type tag.
    /// </summary>
    public class SWReducerConfig : SWConfigBase
    {
        public SWReducerConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingReducerConfig)
        {
        }


        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Flange configuration with both property and connection point storage.
    /// </summary>
    public class SWFlangeConfig : SWConfigBase
    {
        public SWFlangeConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingFlangeConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Cross configuration; as in the others, GetAllConfigCPoint returns the live list.
    /// </summary>
    public class SWCrossConfig : SWConfigBase
    {
        public SWCrossConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingCrossConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }

        public override int InsertOneConfigCPoint(SWCPoint swCPoint)
        {
            this.m_arrConfigCPoint.Add(swCPoint);
            return 0;
        }

        public override List<SWCPoint> GetAllConfigCPoint()
        {
            return m_arrConfigCPoint;
        }
    }

    /// <summary>
    /// Support configuration with properties only; GetAllConfigCPoint returns null from the base.
    /// </summary>
    public class SWSupportConfig : SWConfigBase
    {
        public SWSupportConfig()
            : base(EnumUtility.e_ConfigTypes.e_PipingSupportConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
    }

    /// <summary>
    /// Hanger configuration, property-only like support, tagged e_HangerConfig.
    /// </summary>
    public class SWHangerConfig : SWConfigBase
    {
        public SWHangerConfig()
            : base(EnumUtility.e_ConfigTypes.e_HangerConfig)
        {
        }

        public override int InsertOneConfigProperty(SWCommonBaseProperty swConfigProp)
        {
            this.m_arrConfigProperty.Add(swConfigProp);
            return 0;
        }

        public override List<SWCommonBaseProperty> GetAllConfigProperty()
        {
            return m_arrConfigProperty;
        }
    }
}
