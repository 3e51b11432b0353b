/*
 * A factory turns enum values into property, connection point, configuration and component
 * objects, so callers can build them by type without naming concrete classes. Configuration
 * creation maps each handled e_ConfigTypes value to its class through a switch, and any value
 * without a case yields null. Properties and components are each built from one common class,
 * constructed with the requested type.
 */
using SWConfigurations;
using SWCommonProperties;
using SWCPoints;
using SWCommonComponents;

namespace SWObjectFactoryFunction
{
    public class SWObjectFactory
    {
        /// <summary>
        /// Holds no fields, so one instance can serve any number of calls.
        /// </summary>
        public SWObjectFactory()
        {
        }

        /// <summary>
        /// Every property type produces an SWCommonProperty constructed with the requested type and
        /// returned through the base type.
        /// </summary>
        public SWCommonBaseProperty CreateSWCommonProperty(EnumUtility.e_PropertyTypes CommonPropType)
        {
            SWCommonBaseProperty swCommonProp = new SWCommonProperty(CommonPropType);
            return swCommonProp;
        }

        /// <summary>
        /// Each call builds a new connection point with an empty property list and no table name.
        /// </summary>
        public SWCPoint CreateSWCPoint()
        {
            return new SWCPoint();
        }

        public SWConfigBase CreateSWConfiguration(EnumUtility.e_ConfigTypes configType)
        {
            SWConfigBase swConfig = null;
            // Example: e_PipingTeeConfig creates an SWTeeConfig whose ConfigType reads back as
            // e_PipingTeeConfig; case order has no effect, since each case breaks.
            switch (configType)
            {
                case EnumUtility.e_ConfigTypes.e_PipingCrossConfig:
                    swConfig = new SWCrossConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingElbowConfig:
                    swConfig = new SWElbowConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_GasketConfig:
                    swConfig = new SWGasketConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_AdapterConfig:
                    swConfig = new SWAdapterConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingFittingConfig:
                    swConfig = new SWFittingConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingValveConfig:
                    swConfig = new SWValvesConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingFlangeConfig:
                    swConfig = new SWFlangeConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingOletConfig:
                    swConfig = new SWOletConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingPipeConfig:
                    swConfig = new SWPipeConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_TubeConfig:
                    swConfig = new SWTubeConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingReducerConfig:
                    swConfig = new SWReducerConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingSupportConfig:
                    swConfig = new SWSupportConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_HangerConfig:
                    swConfig = new SWHangerConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingTeeConfig:
                    swConfig = new SWTeeConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_PipingEquipmentConfig:
                    swConfig = new SWEquipmentConfig();
                    break;
                case EnumUtility.e_ConfigTypes.e_NippleConfig:
                    swConfig = new SWNippleConfig();
                    break;

            }

            // Callers must check for null, because unmatched values leave swConfig at its initial
            // null.
            return swConfig;

        }

        /// <summary>
        /// Every component type is built as an SWCommonComponent constructed with the given type
        /// and returned as SWComponentBase.
        /// </summary>
        public SWComponentBase CreateSWComponent(EnumUtility.e_ComponentTypes compType)
        {
            SWCommonComponent swCommonComp = new SWCommonComponent(compType);

            return swCommonComp;
        }
    }
}
