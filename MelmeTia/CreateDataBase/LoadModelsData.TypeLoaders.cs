/*
 * Builds the in-memory configuration data of one component type from an open CAD model, with one
 * small loader per component type. Every typed loader goes through LoadCPointConfigModelData and
 * passes it five things: a configuration type, a table name, dimension columns paired by position
 * with the parameter names they are read from, a number of connection-point columns, and a
 * reducing flag. That method takes the basic column values from LoadConfigBasicData and the
 * dimension values from each configuration's parameters. It then walks the model's connection
 * points, so the first iCPColumnNum points become CPn_ columns and the rest become
 * ConnectionPoints records on the configuration. The fitting, valve and equipment loaders then
 * make a second pass over the configurations already inserted into swCompbase to add a derived
 * column.
 */
using System.Collections.Generic;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SWCommonComponents;
using SWCommonProperties;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;

namespace CreateDataBase
{
    /// <summary>
    /// The per-type loaders of LoadModelsData. Each reads every configuration of the model in the
    /// form LoadBasicConfigModelData gives, then the type's dimensions and connection points into
    /// the columns the configuration tables and SaveToDataBase name.
    /// </summary>
    public partial class LoadModelsData
    {
        /// <summary>
        /// The two arrays are parallel: index i of one names the column and index i of the other
        /// names the parameter it is read from, so they must keep the same length and order. For
        /// example, column NominalDiameter (index 2) is read from NominalDiameter@FilterSketch.
        /// </summary>
        private static readonly string[] s_DiameterColumns = { "InnerDiameter", "OuterDiameter", "NominalDiameter" };
        private static readonly string[] s_DiameterFeatures = { "InnerDiameter@PipeSketch", "OuterDiameter@PipeSketch", "NominalDiameter@FilterSketch" };
        /// <summary>
        /// Used by types with no dimension columns, so the dimension loop runs zero times.
        /// </summary>
        private static readonly string[] s_NoDimension = { };

        private void LoadPipeModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // With zero CP columns every connection point of a pipe becomes a ConnectionPoints
            // record, while Size1 still comes from the first point.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingPipeConfig, "Configurations_Pipe", s_DiameterColumns, s_DiameterFeatures, 0, false);
        }

        private void LoadTubeModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_TubeConfig, "Configurations_Tube", s_DiameterColumns, s_DiameterFeatures, 0, false);
        }

        private void LoadElbowModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // An elbow keeps two points in columns, so a third point of the model would become a
            // ConnectionPoints record.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingElbowConfig, "Configurations_Elbow",
                new string[] { "BendRadius", "BendAngle" }, new string[] { "BendRadius@ElbowArc", "BendAngle@ElbowArc" }, 2, false);
        }

        private void LoadGasketModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_GasketConfig, "Configurations_Gasket", s_NoDimension, s_NoDimension, 2, false);
        }

        private void LoadAdapterModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_AdapterConfig, "Configurations_Adapter", s_NoDimension, s_NoDimension, 2, false);
        }

        private void LoadTeeModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // With three columns a tee gets CP1_ to CP3_, so a tee model with only two points gets
            // CP3_ filled empty with size 0.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingTeeConfig, "Configurations_Tee", s_NoDimension, s_NoDimension, 3, false);
        }

        private void LoadReducerModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // This is the only loader that passes isReducing as true; it goes only to
            // LoadConfigBasicData.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingReducerConfig, "Configurations_Reducer", s_NoDimension, s_NoDimension, 2, true);
        }

        private void LoadFlangeModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // A flange keeps one point in columns, so any second point becomes a ConnectionPoints
            // record.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingFlangeConfig, "Configurations_Flange", s_NoDimension, s_NoDimension, 1, false);
        }

        private void LoadCrossModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // A cross keeps four points in columns.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingCrossConfig, "Configurations_Cross", s_NoDimension, s_NoDimension, 4, false);
        }

        private void LoadOletModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // Parameter names may contain spaces: the column ODOfBranchPipe is read from "OD of
            // branch pipe@PipeSketch".
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingOletConfig, "Configurations_Olet",
                new string[] { "OuterDiameter", "ODOfBranchPipe" }, new string[] { "OuterDiameter@PipeSketch", "OD of branch pipe@PipeSketch" }, 1, false);
        }

        private void LoadFittingModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingFittingConfig, "Configurations_Fitting", s_NoDimension, s_NoDimension, 2, false);
            // Must run after the load, because it walks the configurations the load has just
            // inserted into swCompbase.
            SetSearchInCPTable(swCompbase);
        }

        private void LoadValvesModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingValveConfig, "Configurations_Valves", s_NoDimension, s_NoDimension, 2, false);
            SetSearchInCPTable(swCompbase);
        }

        /// <summary>
        /// Equipment keeps every connection point in ConnectionPoints and their number in
        /// CPointNumber.
        /// </summary>
        private void LoadEquipmentModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // Zero CP columns here, so every equipment point goes to a ConnectionPoints record;
            // the loop below must follow this call, because it reads the configurations the call
            // inserted.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingEquipmentConfig, "Configurations_Equipment", s_NoDimension, s_NoDimension, 0, false);
            SWObjectFactory factory = new SWObjectFactory();
            foreach (SWConfigBase config in swCompbase.GetAllCompConfiguration())
            {
                // The count is written as decimal text: a configuration holding three points gets
                // "3".
                AddConfigProperty(factory, config, "CPointNumber", config.GetAllConfigCPoint().Count.ToString());
            }
        }

        /// <summary>
        /// An assembly fitting has no configuration type (CreateSWConfiguration gives none), so it
        /// keeps only its Components data.
        /// </summary>
        private void LoadAssemblyFittingModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
        }

        private void LoadNippleModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            // A nipple keeps two points in columns.
            LoadCPointConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_NippleConfig, "Configurations_Nipple", s_NoDimension, s_NoDimension, 2, false);
        }

        /// <summary>
        /// Fittings and valves look their further points up in ConnectionPoints only when
        /// SearchInCPTable is "1" (SaveRTLibraryData.FillCompConfigurations).
        /// </summary>
        private void SetSearchInCPTable(SWComponentBase swCompbase)
        {
            SWObjectFactory factory = new SWObjectFactory();
            foreach (SWConfigBase config in swCompbase.GetAllCompConfiguration())
            {
                // For a fitting with two CP columns, a model with two points gives "0" and a model
                // with three points gives "1".
                AddConfigProperty(factory, config, "SearchInCPTable", config.GetAllConfigCPoint().Count > 0 ? "1" : "0");
            }
        }

        /// <summary>
        /// The basic columns of every configuration, then the given dimensions and the first
        /// iCPColumnNum connection points as CPn_CPointName, CPn_PortID and CPn_Size1. Further
        /// points go to ConnectionPoints (only the configuration types that keep points store
        /// them). Size1 is the size of the first connection point. Every point column of the type
        /// gets a value, as the save copies rows column by column into typed tables.
        /// </summary>
        private void LoadCPointConfigModelData(ModelDoc2 pModel, SWComponentBase swCompbase, EnumUtility.e_ConfigTypes configType, string tableName,
            string[] dimColumns, string[] dimFeatures, int iCPColumnNum, bool isReducing)
        {
            // These names are matched by position to the values of LoadConfigBasicData, so both
            // lists need the same order, and the values list must be at least as long as this one
            // or values[i] throws.
            List<string> columnNames = GetBaseConfigTableColumnName();
            SWObjectFactory factory = new SWObjectFactory();
            ConfigurationManager configMgr = pModel.ConfigurationManager;
            // The points are read once from the model and reused for every configuration; only
            // their sizes are worked out again per configuration.
            List<SWCPoint> cpoints = GetModelCPoint(pModel);
            // SaveDBDataToModel writes these parameters in inches, so they are read back as inches.
            e_UnitType srcUnit = GetSourceUnitType("in");
            // Passed by ref to every size lookup, across all points and configurations, so
            // whatever that method stores here carries over from one call to the next.
            string translatedDiameter = string.Empty;
            foreach (string configName in pModel.GetConfigurationNames() as string[])
            {
                // configMgr is the same for every name, so a null manager skips all configurations
                // and nothing is inserted.
                if (configMgr == null)
                {
                    continue;
                }
                List<string> values = LoadConfigBasicData(pModel, configMgr, configName, "", isReducing);
                SWConfigBase config = factory.CreateSWConfiguration(configType);
                // DBTableName tells the save which configuration table this configuration belongs
                // to.
                config.DBTableName = tableName;
                for (int i = 0; i < columnNames.Count; i++)
                {
                    AddConfigProperty(factory, config, columnNames[i], values[i]);
                }

                object paramNames = null;
                object paramValues = null;
                // The parameters come back as two parallel arrays of names and values; a result
                // that is not a string array becomes an empty array, so the lookups below find
                // nothing instead of failing.
                configMgr.GetConfigurationParams(configName, out paramNames, out paramValues);
                string[] names = paramNames as string[] ?? new string[0];
                string[] valueArray = paramValues as string[] ?? new string[0];
                for (int i = 0; i < dimColumns.Length; i++)
                {
                    // Each dimension column is looked up by its paired parameter name and read as
                    // inches; the value for a missing parameter is whatever
                    // GetFeatureDimensionFromConfigParam returns.
                    AddConfigProperty(factory, config, dimColumns[i], GetFeatureDimensionFromConfigParam(names, valueArray, dimFeatures[i], srcUnit));
                }

                for (int i = 0; i < cpoints.Count; i++)
                {
                    // Reset for each point before the lookup fills it.
                    string actualCpointName = string.Empty;
                    string size = GetDiameterSizeAtGivenCpoint(names, valueArray, cpoints[i], ref translatedDiameter, ref actualCpointName, srcUnit);
                    // Without a diameter parameter the point's own route diameter is kept.
                    if (size.Equals("0"))
                    {
                        size = cpoints[i].GetPropertyByName("Size1").PropValue;
                    }
                    if (i == 0)
                    {
                        // The configuration's Size1 comes from the first point only and overwrites
                        // the basic Size1 property, so Size1 must be one of the basic columns.
                        config.GetConfigPropertyByName("Size1").PropValue = size;
                    }
                    string cpointName = cpoints[i].GetPropertyByName("CPointName").PropValue;
                    // Example: a tee with three columns and four points puts points 0 to 2 in CP1_
                    // to CP3_ and makes point 3 a ConnectionPoints record.
                    if (i < iCPColumnNum)
                    {
                        // Column numbers start at 1, so point index 0 gives the prefix CP1_.
                        string prefix = "CP" + (i + 1).ToString() + "_";
                        AddConfigProperty(factory, config, prefix + "CPointName", cpointName);
                        AddConfigProperty(factory, config, prefix + "PortID", GetGivenCPointPortId(cpoints[i]));
                        AddConfigProperty(factory, config, prefix + "Size1", size);
                    }
                    else
                    {
                        SWCPoint point = factory.CreateSWCPoint();
                        point.DBTableName = "ConnectionPoints";
                        // Points are later found by ConfigTableName together with ConfigurationID,
                        // which is how LoadDBModelData reads them back.
                        AddCPointProperty(factory, point, "ConfigTableName", tableName);
                        // Left empty, as no configuration ID is known at this point.
                        AddCPointProperty(factory, point, "ConfigurationID", "");
                        AddCPointProperty(factory, point, "CPointName", cpointName);
                        AddCPointProperty(factory, point, "CPointPortID", GetGivenCPointPortId(cpoints[i]));
                        AddCPointProperty(factory, point, "Size1", size);
                        config.InsertOneConfigCPoint(point);
                    }
                }
                // A model with fewer points than the type's columns leaves the rest empty, size 0.
                for (int i = cpoints.Count; i < iCPColumnNum; i++)
                {
                    string prefix = "CP" + (i + 1).ToString() + "_";
                    AddConfigProperty(factory, config, prefix + "CPointName", "");
                    AddConfigProperty(factory, config, prefix + "PortID", "");
                    AddConfigProperty(factory, config, prefix + "Size1", "0");
                }
                // Inserted only after all its columns and points are in place.
                swCompbase.InsertOneCompConfig(config);
            }
        }

        /// <summary>
        /// Creates a new configuration property for each call and inserts it; used for the basic,
        /// dimension and CP columns and by the second-pass loaders.
        /// </summary>
        private static void AddConfigProperty(SWObjectFactory factory, SWConfigBase config, string name, string value)
        {
            SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingConfigProp);
            property.PropertyName = name;
            property.PropValue = value;
            config.InsertOneConfigProperty(property);
        }
    }
}
