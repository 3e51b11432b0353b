using System.Collections.Generic;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;
using Xunit;

namespace MelmeTia.Tests
{
    public class CoreTests
    {
        private static SWCommonBaseProperty Property(SWObjectFactory factory, EnumUtility.e_PropertyTypes type, string name, string value)
        {
            SWCommonBaseProperty property = factory.CreateSWCommonProperty(type);
            property.PropertyName = name;
            property.PropValue = value;
            return property;
        }

        // As the import joins them: a component from the factory, its configurations with their
        // properties and points, the component handed to the shared manager.
        [Fact]
        public void Factory_BuildsComponentWithConfigurations_ManagerHoldsIt()
        {
            SWCompManager manager = SWCompManager.CreateInstance();
            manager.ClearAllSWComponent();
            SWObjectFactory factory = new SWObjectFactory();

            SWComponentBase component = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_Elbow);
            component.DBTableName = "Components";
            component.InsertOneCompProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingCompProp, "ComponentName", "elbow.sldprt"));
            foreach (string configName in new[] { "90L", "45L" })
            {
                SWConfigBase config = factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingElbowConfig);
                config.DBTableName = "Configurations_Elbow";
                config.InsertOneConfigProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "ConfigurationName", configName));
                SWCPoint point = factory.CreateSWCPoint();
                point.InsertOneCPointProperty(Property(factory, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "PortID", "1"));
                config.InsertOneConfigCPoint(point);
                component.InsertOneCompConfig(config);
            }
            manager.InsertOneSWComponent(component);

            SWComponentBase stored = Assert.Single(manager.GetAllSWComponent());
            Assert.Equal(EnumUtility.e_ComponentTypes.e_Elbow, stored.ComponentType);
            Assert.Equal("elbow.sldprt", stored.GetCompPropertyByName("ComponentName").PropValue);
            Assert.Null(stored.GetCompPropertyByName("componentname"));
            List<SWConfigBase> configs = stored.GetAllCompConfiguration();
            Assert.Equal(2, configs.Count);
            Assert.IsType<SWElbowConfig>(configs[0]);
            Assert.Equal("45L", configs[1].GetConfigPropertyByName("ConfigurationName").PropValue);
            Assert.Equal("1", Assert.Single(configs[1].GetAllConfigCPoint()).GetPropertyByName("PortID").PropValue);
            Assert.Same(component, manager.GetSWComponentByType(EnumUtility.e_ComponentTypes.e_Elbow));
            Assert.Null(manager.GetSWComponentByType(EnumUtility.e_ComponentTypes.e_Tee));
        }

        // Only the types with a connection point table keep points; a type without a class gives null.
        [Theory]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingPipeConfig, typeof(SWPipeConfig), false)]
        [InlineData(EnumUtility.e_ConfigTypes.e_TubeConfig, typeof(SWTubeConfig), false)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingSupportConfig, typeof(SWSupportConfig), false)]
        [InlineData(EnumUtility.e_ConfigTypes.e_HangerConfig, typeof(SWHangerConfig), false)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingElbowConfig, typeof(SWElbowConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingTeeConfig, typeof(SWTeeConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingReducerConfig, typeof(SWReducerConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingFlangeConfig, typeof(SWFlangeConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingCrossConfig, typeof(SWCrossConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_GasketConfig, typeof(SWGasketConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_AdapterConfig, typeof(SWAdapterConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingOletConfig, typeof(SWOletConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingFittingConfig, typeof(SWFittingConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingValveConfig, typeof(SWValvesConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_PipingEquipmentConfig, typeof(SWEquipmentConfig), true)]
        [InlineData(EnumUtility.e_ConfigTypes.e_NippleConfig, typeof(SWNippleConfig), true)]
        public void Factory_ConfigurationClassPerType(EnumUtility.e_ConfigTypes type, System.Type expected, bool keepsPoints)
        {
            SWConfigBase config = new SWObjectFactory().CreateSWConfiguration(type);
            Assert.IsType(expected, config);
            Assert.Equal(type, config.ConfigType);
            Assert.Equal(0, config.InsertOneConfigCPoint(new SWCPoint()));
            if (keepsPoints)
            {
                Assert.Single(config.GetAllConfigCPoint());
            }
            else
            {
                Assert.Null(config.GetAllConfigCPoint());
            }
        }

        [Fact]
        public void Factory_TypeWithoutClass_GivesNoConfiguration()
        {
            Assert.Null(new SWObjectFactory().CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_NoDefine));
        }

        // The progress count: configurations of new and updated components only, added up on
        // every call until ClearAllSWComponent.
        [Fact]
        public void Manager_CountsConfigurationsOfNewAndUpdatedComponents()
        {
            SWCompManager manager = SWCompManager.CreateInstance();
            manager.ClearAllSWComponent();
            SWObjectFactory factory = new SWObjectFactory();
            SWComponentBase added = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_Pipe);
            added.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingPipeConfig));
            added.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingPipeConfig));
            added.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingPipeConfig));
            SWComponentBase updated = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_Tee);
            updated.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingTeeConfig));
            updated.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingTeeConfig));
            SWComponentBase removed = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_Flange);
            removed.InsertOneCompConfig(factory.CreateSWConfiguration(EnumUtility.e_ConfigTypes.e_PipingFlangeConfig));

            manager.InsertOneSWComponent(added);
            manager.InsertOneNewSWComponent(added);
            manager.InsertOneUpdateSWComponent(updated);
            manager.InsertOneRemoveSWComponent(removed);

            manager.CalSWConfigurationNumber();
            Assert.Equal(5, manager.GetAllSWConfigNumber());
            manager.CalSWConfigurationNumber();
            Assert.Equal(10, manager.GetAllSWConfigNumber());
            manager.CalSWComponentNumber();
            Assert.Equal(1, manager.GetAllSWComponentNumber());

            manager.ClearSWComponent();
            Assert.Empty(manager.GetAllSWComponent());
            Assert.Single(manager.GetAllRemoveSWComponent());
            Assert.Equal(10, manager.GetAllSWConfigNumber());

            manager.ClearAllSWComponent();
            Assert.Empty(manager.GetAllNewSWComponent());
            Assert.Empty(manager.GetAllUpdateSWComponent());
            Assert.Empty(manager.GetAllRemoveSWComponent());
            Assert.Equal(0, manager.GetAllSWConfigNumber());
            Assert.Equal(0, manager.GetAllSWComponentNumber());
        }
    }
}
