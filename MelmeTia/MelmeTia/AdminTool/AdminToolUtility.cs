/*
 * Static helpers for a routing-library admin tool. They translate between component-type enums,
 * configuration table names and localized column captions, drive a running SolidWorks session, and
 * read or extend the SQLite piping library database. Every database method builds its own
 * c_PipingLibSQLiteMgr and points it at PipingDBUtility.GetDataBasePathName(), so no connection or
 * cache is held between calls. Schema creation reads XML from WPF application resources, so those
 * methods need Application.Current and the LibraryDataBaseXml and RouteComptTypesXML resources.
 * Folder scanning recurses through a design library and keeps part and assembly files while
 * skipping hidden '~$' companions. The only shared state is a static piping-and-tubing update
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Data;
using System.Xml;
using MelmeTia.Resources;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.SWRoutingLib;
using SQLiteManager;
using Application = System.Windows.Application;

namespace MelmeTia.AdminTool
{
    /// <summary>
    /// Several int-returning methods return 0 whatever happens underneath and hand their real
    /// results back through out parameters, so callers should read the outputs rather than the
    /// status. Only OpenPart and CheckAndCreateRoutingDataBase return -1 as an early-exit status.
    /// </summary>
    public class AdminToolUtility
    {
        /// <summary>
        /// The private constructor blocks instantiation, since every member is static.
        /// </summary>
        private AdminToolUtility() { }
        /// <summary>
        /// Process-wide flag that only SetPipingAndTubingUpdateFlag and
        /// GetPipingAndTubingUpdateFlag touch. It starts false and keeps its value until set again,
        /// with no locking around access.
        /// </summary>
        static private bool _PipingAndTubingUpdateFlag = false;

        /// <summary>
        /// Chooses the configuration type for a component type with a plain switch. Any component
        /// type without a case, for example e_AssemblyFitting or e_NoDefine, keeps the initial
        /// e_NoDefine, so that value means no configuration type exists for the input.
        /// </summary>
        public static EnumUtility.e_ConfigTypes GetConfigTypesByCompType(EnumUtility.e_ComponentTypes compType)
        {
            var configType = EnumUtility.e_ConfigTypes.e_NoDefine;
            switch (compType)
            {
                case EnumUtility.e_ComponentTypes.e_Pipe:
                    configType = EnumUtility.e_ConfigTypes.e_PipingPipeConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Elbow:
                    configType = EnumUtility.e_ConfigTypes.e_PipingElbowConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Tee:
                    configType = EnumUtility.e_ConfigTypes.e_PipingTeeConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Reducer:
                    configType = EnumUtility.e_ConfigTypes.e_PipingReducerConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Flange:
                    configType = EnumUtility.e_ConfigTypes.e_PipingFlangeConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Cross:
                    configType = EnumUtility.e_ConfigTypes.e_PipingCrossConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Support:
                    configType = EnumUtility.e_ConfigTypes.e_PipingSupportConfig;
                    break;
                // Hanger, Gasket, Adapter, Tube and Nipple map to config types without the Piping
                // prefix. Each component type with a case still gets its own distinct config type.
                case EnumUtility.e_ComponentTypes.e_Hanger:
                    configType = EnumUtility.e_ConfigTypes.e_HangerConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Olet:
                    configType = EnumUtility.e_ConfigTypes.e_PipingOletConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Valves:
                    configType = EnumUtility.e_ConfigTypes.e_PipingValveConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_OtherFittings:
                    configType = EnumUtility.e_ConfigTypes.e_PipingFittingConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Equipment:
                    configType = EnumUtility.e_ConfigTypes.e_PipingEquipmentConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Gasket:
                    configType = EnumUtility.e_ConfigTypes.e_GasketConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Adapter:
                    configType = EnumUtility.e_ConfigTypes.e_AdapterConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Tube:
                    configType = EnumUtility.e_ConfigTypes.e_TubeConfig;
                    break;
                case EnumUtility.e_ComponentTypes.e_Nipple:
                    configType = EnumUtility.e_ConfigTypes.e_NippleConfig;
                    break;
            }
            return configType;
        }

        /// <summary>
        /// Reverses GetConfigDataBaseTableNameByCompType: an exact, case-sensitive match on the
        /// table name returns the component type as an int. Anything else returns -1, including
        /// null, because a switch on a null string takes no case. 'Configurations_AssemblyFitting'
        /// also returns -1, since it has no case here. Example: 'Configurations_Fitting' gives
        /// (int)e_OtherFittings, while 'configurations_fitting' gives -1.
        /// </summary>
        public static int GetComponentTypeFromConfigDataBaseTabeName(string strConfigDBName)
        {
            int iType = -1;

            switch (strConfigDBName)
            {
                case "Configurations_Pipe":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Pipe;
                    break;
                case "Configurations_Tube":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Tube;
                    break;
                case "Configurations_Elbow":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Elbow;
                    break;
                case "Configurations_Tee":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Tee;
                    break;
                case "Configurations_Reducer":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Reducer;
                    break;
                case "Configurations_Flange":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Flange;
                    break;
                case "Configurations_Cross":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Cross;
                    break;
                case "Configurations_Support":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Support;
                    break;
                case "Configurations_Hanger":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Hanger;
                    break;
                case "Configurations_Olet":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Olet;
                    break;
                case "Configurations_Fitting":
                    iType = (int)EnumUtility.e_ComponentTypes.e_OtherFittings;
                    break;
                case "Configurations_Valves":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Valves;
                    break;
                case "Configurations_Equipment":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Equipment;
                    break;
                case "Configurations_Gasket":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Gasket;
                    break;
                case "Configurations_Adapter":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Adapter;
                    break;
                case "Configurations_Nipple":
                    iType = (int)EnumUtility.e_ComponentTypes.e_Nipple;
                    break;
            }
            return iType;
        }

        /// <summary>
        /// Turns a localized column caption shown in the admin grid back into its database column
        /// name. The checks are separate ifs, not else-ifs, so every comparison runs on each call;
        /// if two captions had the same text, the later check would win. Text that matches no
        /// caption comes back unchanged. strDisplay must not be null, since Equals is called on it
        /// directly.
        /// </summary>
        public static string GetDataBaseNameFromDisplay(string strDisplay)
        {
            string strDBName = strDisplay;
            // The four pressure and temperature captions come from typed RTCSResource properties,
            // the same ones GetDisplayNameFromDataBase returns for those columns.
            if (strDisplay.Equals(RTCSResource.Admin_MinimumPressure))
                strDBName = "PressureMin";
            if (strDisplay.Equals(RTCSResource.Admin_MaximumPressure))
                strDBName = "PressureMax";
            if (strDisplay.Equals(RTCSResource.Admin_MinimumTemperature))
                strDBName = "TemperatureMin";
            if (strDisplay.Equals(RTCSResource.Admin_MaximumTemperature))
                strDBName = "TemperatureMax";
            // From here on each caption is loaded by key with LoadResource, so every call loads
            // all fifty keyed captions, whether or not an earlier one already matched.
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_Reducing")))
                strDBName = "Reducing";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_SectionType")))  
                strDBName = "SectionType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_CPointName")))
                strDBName = "CP1_CPointName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_ConnectionName")))
                strDBName = "CP1_ConnectionName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_PortID")))
                strDBName = "CP1_PortID";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_Size1")))
                strDBName = "CP1_Size1";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_Size2")))
                strDBName = "CP1_Size2";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_EndType")))
                strDBName = "CP1_EndType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP1_RouteStyle")))
                strDBName = "CP1_RouteStyle";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_CPointName")))
                strDBName = "CP2_CPointName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_ConnectionName")))
                strDBName = "CP2_ConnectionName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_PortID")))
                strDBName = "CP2_PortID";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_Size1")))
                strDBName = "CP2_Size1";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_Size2")))
                strDBName = "CP2_Size2";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_EndType")))
                strDBName = "CP2_EndType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP2_RouteStyle")))
                strDBName = "CP2_RouteStyle";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_CPointName")))
                strDBName = "CP3_CPointName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_ConnectionName")))
                strDBName = "CP3_ConnectionName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_PortID")))
                strDBName = "CP3_PortID";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_Size1")))
                strDBName = "CP3_Size1";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_Size2")))
                strDBName = "CP3_Size2";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_EndType")))
                strDBName = "CP3_EndType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP3_RouteStyle")))
                strDBName = "CP3_RouteStyle";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_CPointName")))
                strDBName = "CP4_CPointName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_ConnectionName")))
                strDBName = "CP4_ConnectionName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_PortID")))
                strDBName = "CP4_PortID";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_Size1")))
                strDBName = "CP4_Size1";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_Size2")))
                strDBName = "CP4_Size2";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_EndType")))
                strDBName = "CP4_EndType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CP4_RouteStyle")))
                strDBName = "CP4_RouteStyle";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_BendRadius")))
                strDBName = "BendRadius";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_BendAngle")))
                strDBName = "BendAngle";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_CPointNumber")))
                strDBName = "CPointNumber";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_OuterDiameter")))
                strDBName = "OuterDiameter";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_RouteType")))
                strDBName = "RouteType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_RouteSubType")))
                strDBName = "RouteSubType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ODOfBranchPipe")))
                strDBName = "ODOfBranchPipe";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_CompType")))
                strDBName = "ComponentType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_CompSubType")))
                strDBName = "ComponentSubType";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Skey")))
                strDBName = "IsogenSkey";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_CompName")))
                strDBName = "ComponentName";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_ConfigName")))
                strDBName = "ConfigName";
            // Example: the text of Admin_ColumnName_Size maps to 'Size1', the same column name
            // that GetDisplayNameFromDataBase turns back into that caption.
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Size")))
                strDBName = "Size1";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Schedule")))
                strDBName = "ComponentSchedule";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Class")))
                strDBName = "ComponentClass";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_PartNum")))
                strDBName = "PartNumber";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Path")))
                strDBName = "Path";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Description")))
                strDBName = "Description";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Material")))
                strDBName = "Material";
            if (strDisplay.Equals(RTCSResource.LoadResource("Admin_ColumnName_Manufacturer")))
                strDBName = "Manufacturer";

            return strDBName;
        }

        /// <summary>
        /// Inverse of GetDataBaseNameFromDisplay: an exact, case-sensitive column name selects its
        /// localized caption. Column names without a case are returned as given. A null argument
        /// matches no case and comes back as null.
        /// </summary>
        public static string GetDisplayNameFromDataBase(string strDB) 
        {
            string strDisplay = strDB;
            switch (strDB)
            {
                case "ComponentType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_CompType");
                        break;
                    }
                case "ComponentSubType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_CompSubType");
                        break;
                    }
                case "IsogenSkey":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Skey");
                        break;
                    }
                case "ComponentName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_CompName");
                        break;
                    }
                case "ConfigName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_ConfigName");
                        break;
                    }
                case "Size1":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Size");
                        break;
                    }
                case "ComponentSchedule":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Schedule");
                        break;
                    }
                case "ComponentClass":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Class");
                        break;
                    }
                case "PartNumber":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_PartNum");
                        break;
                    }
                case "Path":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Path");
                        break;
                    }
                case "Description":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Description");
                        break;
                    }
                case "Material":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Material");
                        break;
                    }
                case "Manufacturer":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ColumnName_Manufacturer");
                        break;
                    }
                // Pressure and temperature use the typed resource properties rather than
                // LoadResource, matching the comparisons in GetDataBaseNameFromDisplay.
                case "PressureMin":
                    {
                        strDisplay = RTCSResource.Admin_MinimumPressure;
                        break;
                    }
                case "PressureMax":
                    {
                        strDisplay = RTCSResource.Admin_MaximumPressure;
                        break;
                    }
                case "TemperatureMin":
                    {
                        strDisplay = RTCSResource.Admin_MinimumTemperature;
                        break;
                    }
                case "TemperatureMax":
                    {
                        strDisplay = RTCSResource.Admin_MaximumTemperature;
                        break;
                    }
                case "Reducing":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_Reducing");
                        break;
                    }
                case "SectionType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_SectionType");
                        break;
                    }
                case "CP1_CPointName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_CPointName");
                        break;
                    }
                case "CP1_ConnectionName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_ConnectionName");
                        break;
                    }
                case "CP1_PortID":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_PortID");
                        break;
                    }
                case "CP1_Size1":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_Size1");
                        break;
                    }
                case "CP1_Size2":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_Size2");
                        break;
                    }
                case "CP1_EndType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_EndType");
                        break;
                    }
                case "CP1_RouteStyle":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP1_RouteStyle");
                        break;
                    }
                case "CP2_CPointName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_CPointName");
                        break;
                    }
                case "CP2_ConnectionName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_ConnectionName");
                        break;
                    }
                case "CP2_PortID":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_PortID");
                        break;
                    }
                case "CP2_Size1":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_Size1");
                        break;
                    }
                case "CP2_Size2":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_Size2");
                        break;
                    }
                case "CP2_EndType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_EndType");
                        break;
                    }
                case "CP2_RouteStyle":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP2_RouteStyle");
                        break;
                    }
                case "CP3_CPointName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_CPointName");
                        break;
                    }
                case "CP3_ConnectionName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_ConnectionName");
                        break;
                    }
                case "CP3_PortID":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_PortID");
                        break;
                    }
                case "CP3_Size1":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_Size1");
                        break;
                    }
                case "CP3_Size2":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_Size2");
                        break;
                    }
                case "CP3_EndType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_EndType");
                        break;
                    }
                case "CP3_RouteStyle":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP3_RouteStyle");
                        break;
                    }
                case "CP4_CPointName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_CPointName");
                        break;
                    }
                case "CP4_ConnectionName":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_ConnectionName");
                        break;
                    }
                case "CP4_PortID":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_PortID");
                        break;
                    }
                case "CP4_Size1":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_Size1");
                        break;
                    }
                case "CP4_Size2":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_Size2");
                        break;
                    }
                case "CP4_EndType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_EndType");
                        break;
                    }
                case "CP4_RouteStyle":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CP4_RouteStyle");
                        break;
                    }
                case "BendRadius":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_BendRadius");
                        break;
                    }
                case "BendAngle":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_BendAngle");
                        break;
                    }
                case "CPointNumber":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_CPointNumber");
                        break;
                    }
                case "OuterDiameter":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_OuterDiameter");
                        break;
                    }
                case "RouteType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_RouteType");
                        break;
                    }
                case "RouteSubType":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_RouteSubType");
                        break;
                    }
                case "ODOfBranchPipe":
                    {
                        strDisplay = RTCSResource.LoadResource("Admin_ODOfBranchPipe");
                        break;
                    }
            }
            return strDisplay;
        }

        /// <summary>
        /// Maps a component type number to its configuration table name. The int is cast to the
        /// enum without a range check, so any number without a case, including values outside the
        /// enum, returns an empty string. Unlike GetConfigTypesByCompType, e_AssemblyFitting has a
        /// table name here.
        /// </summary>
        public static string GetConfigDataBaseTableNameByCompType(int compType)
        {
            string configTableName = "";
            switch ((EnumUtility.e_ComponentTypes)compType)
            {
                case EnumUtility.e_ComponentTypes.e_Pipe:
                    configTableName = "Configurations_Pipe";
                    break;
                case EnumUtility.e_ComponentTypes.e_Tube:
                    configTableName = "Configurations_Tube";
                    break;
                case EnumUtility.e_ComponentTypes.e_Elbow:
                    configTableName = "Configurations_Elbow";
                    break;
                case EnumUtility.e_ComponentTypes.e_Gasket:
                    configTableName = "Configurations_Gasket";
                    break;
                case EnumUtility.e_ComponentTypes.e_Adapter:
                    configTableName = "Configurations_Adapter";
                    break;
                case EnumUtility.e_ComponentTypes.e_Tee:
                    configTableName = "Configurations_Tee";
                    break;
                case EnumUtility.e_ComponentTypes.e_Reducer:
                    configTableName = "Configurations_Reducer";
                    break;
                case EnumUtility.e_ComponentTypes.e_Flange:
                    configTableName = "Configurations_Flange";
                    break;
                case EnumUtility.e_ComponentTypes.e_Cross:
                    configTableName = "Configurations_Cross";
                    break;
                case EnumUtility.e_ComponentTypes.e_Support:
                    configTableName = "Configurations_Support";
                    break;
                case EnumUtility.e_ComponentTypes.e_Hanger:
                     configTableName = "Configurations_Hanger";
                     break;
                case EnumUtility.e_ComponentTypes.e_Olet:
                    configTableName = "Configurations_Olet";
                    break;
                case EnumUtility.e_ComponentTypes.e_OtherFittings:
                    configTableName = "Configurations_Fitting";
                    break;
                case EnumUtility.e_ComponentTypes.e_Valves:
                    configTableName = "Configurations_Valves";
                    break;
                case EnumUtility.e_ComponentTypes.e_Equipment:
                    configTableName = "Configurations_Equipment";
                    break;
                case EnumUtility.e_ComponentTypes.e_AssemblyFitting:
                    configTableName = "Configurations_AssemblyFitting";
                    break;
                case EnumUtility.e_ComponentTypes.e_Nipple:
                    configTableName = "Configurations_Nipple";
                    break;
            }
            return configTableName;
        }

        /// <summary>
        /// Opens a part or assembly read-only in the given SolidWorks session. A path with no dot,
        /// or with any extension other than .sldprt or .sldasm (compared case-insensitively),
        /// returns -1 before SolidWorks is called. Otherwise the result is 0 whether or not
        /// OpenDoc6 succeeded, because its error and warning codes are read into locals and not
        /// examined.
        /// </summary>
        public static int OpenPart(SldWorks pSld, string strModelPath)
        {
            int lError = 0;
            int lWasWarnings = 0;
            int period_position = strModelPath.LastIndexOf(".");
            if (-1 == period_position)
            {
                return -1;
            }
            // Holds the text from the last dot on, dot included. For 'C:\lib\valve.SLDPRT' it
            // holds '.SLDPRT', which lowercases to '.sldprt' and passes the check.
            string model_name_without_postfix = strModelPath.Substring(period_position);
            if (!model_name_without_postfix.ToLower().Equals(".sldasm") && !model_name_without_postfix.ToLower().Equals(".sldprt"))
            {
                return -1;
            }

            // With the extension already limited to the two model types, a lowercased path
            // containing '.sldasm' opens as an assembly document, and every other path opens as a
            // part document.
            if (strModelPath.ToLower().Contains(".sldasm"))
            {
                // The empty configuration argument leaves the choice of configuration to
                // SolidWorks; lError and lWasWarnings are filled but ignored.
                pSld.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_ReadOnly, "", ref lError, ref lWasWarnings);
            }
            else
            {
                pSld.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocPART, (int)swOpenDocOptions_e.swOpenDocOptions_ReadOnly, "", ref lError, ref lWasWarnings);
            }

            // A 0 here only says the extension check passed, not that a document was opened.
            return 0;
        }

        /// <summary>
        /// Lists every document the running SolidWorks session has open by walking GetFirstDocument
        /// and then GetNext until null. When GetSWAppObject returns null the list stays empty; the
        /// return value is 0 in both cases.
        /// </summary>
        public static int GetAllOpenningDocument(out List<string> arrOpenningDoc)
        {
            arrOpenningDoc = new List<string>();

            SldWorks pSWApp = SWApiUtility.GetSWAppObject();
            if (null != pSWApp)
            {
                ModelDoc2 pModelDoc2 = (ModelDoc2)pSWApp.GetFirstDocument();

                while (null != pModelDoc2)
                {
                    string strPathName = pModelDoc2.GetPathName();
                    // Documents that were never saved have an empty path, so their window title is
                    // stored instead. Such entries are not file paths, and ActiveOpenningDocument
                    // returns null for them because File.Exists fails.
                    if (strPathName.Equals(""))
                    {
                        strPathName = pModelDoc2.GetTitle();
                    }
                    arrOpenningDoc.Add(strPathName);
                    pModelDoc2 = (ModelDoc2)pModelDoc2.GetNext();
                }
            }

            return 0;
        }

        /// <summary>
        /// Brings an already open document to the front by full path and returns it. The path must
        /// exist on disk, so the title of an unsaved document gives null. Any exception from the
        /// SolidWorks call is swallowed and also gives null. The error code set by ActivateDoc2 is
        /// not read, so null is the only failure signal.
        /// </summary>
        public static ModelDoc2 ActiveOpenningDocument(string strPathName)
        {
            if (!File.Exists(strPathName))
            {
                return null;
            }
            ModelDoc2 pModelDoc2 = null;
            try
            {
                int lError = 0;
                SldWorks pSWApp = SWApiUtility.GetSWAppObject();
                if (null != pSWApp)
                {
                    // The activated document comes back as an object and is cast to ModelDoc2;
                    // when GetSWAppObject returns null the method returns null.
                    pModelDoc2 = (ModelDoc2)pSWApp.ActivateDoc2(strPathName, true, ref lError);
                }
            }
            catch
            {
                //some exception happened
            }
            return pModelDoc2;
        }

        /// <summary>
        /// Reads the routing component type and subtype through the document's
        /// RoutingComponentManager. If the document has no manager, both outputs stay 0. The method
        /// returns 0 either way, so callers test the outputs, not the return value.
        /// </summary>
        public static int GetComponentTypeAndSubType(ModelDoc2 pModelDoc2, out int iCompType, out int iCompSubType)
        {
            iCompType = 0;
            iCompSubType = 0;
            RoutingComponentManager pCompMgr = SWApiUtility.GetRoutingCompManager(pModelDoc2);
            if (null != pCompMgr)
            {
                iCompType = pCompMgr.GetComponentType();
                iCompSubType = pCompMgr.GetRouteComponentSubType();
            }

            return 0;
        }

        /// <summary>
        /// Writes the routing component type and subtype into the document. A value of 0 or less is
        /// skipped, so passing 0 for one argument changes only the other. With no manager nothing
        /// is written and 0 is still returned.
        /// </summary>
        public static int SetComponentTypeAndSubType(ModelDoc2 pModelDoc2, int iCompType, int iCompSubType)
        {
            RoutingComponentManager pCompMgr = SWApiUtility.GetRoutingCompManager(pModelDoc2);
            if (null != pCompMgr)
            {
                // Runs before either setter whenever a manager exists, even when both values are 0
                // or less and nothing else gets written.
                pCompMgr.SetRouteComponentTypeSetThrRLM(true);
                if (iCompType > 0)
                {
                    pCompMgr.SetComponentType(iCompType);
                }
                if (iCompSubType > 0)
                {
                    pCompMgr.SetRouteComponentSubType(iCompSubType);
                }
            }

            return 0;
        }

        /// <summary>
        /// Reads only the route type. iRouteSubType is set to 0 and never changed, and both outputs
        /// stay 0 when the document has no RoutingComponentManager.
        /// </summary>
        public static int GetComponentRouteTypeAndSubType(ModelDoc2 pModelDoc2, out int iRouteType, out int iRouteSubType)
        {
            iRouteType = 0;
            iRouteSubType = 0;
            RoutingComponentManager pCompMgr = SWApiUtility.GetRoutingCompManager(pModelDoc2);
            if (null != pCompMgr)
            {
                iRouteType = pCompMgr.GetComponentRouteType();
            }

            return 0;
        }

        /// <summary>
        /// Looks up the user-facing name of a component type in the piping library database. A new
        /// c_PipingLibSQLiteMgr is created and pointed at the database file on every call. The
        /// result is whatever GetStringComponentUserType writes to its out parameter, starting from
        /// an empty string.
        /// </summary>
        public static string GetStringCompTypeUserName(int iCompType)
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            string strCompTypeUserName = "";

            pipingLibSQL.GetStringComponentUserType(iCompType, out strCompTypeUserName);

            return strCompTypeUserName;
        }

        /// <summary>
        /// Fills both user names using one manager instance. The type name is looked up from the
        /// type number, and the subtype name from the type and subtype together, since that lookup
        /// takes the pair. Outputs start as empty strings and the return value is always 0.
        /// </summary>
        public static int GetStringCompTypeAndSubTypeUserName(int iCompType, int iCompSubType, out string strCompType, out string strCompSubType)
        {
            strCompType = "";
            strCompSubType = "";
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            pipingLibSQL.GetStringComponentUserType(iCompType, out strCompType);
            pipingLibSQL.GetStringComponentUserSubType(iCompType, iCompSubType, out strCompSubType);

            return 0;
        }

        /// <summary>
        /// Follows the same pattern as GetStringCompTypeAndSubTypeUserName but reads the fitting
        /// description strings: one for the type, and one for the type/subtype pair. Always returns
        /// 0.
        /// </summary>
        public static int GetStringCompTypeAndSubTypeFitDesp(int iCompType, int iCompSubType, out string strCompFitDesp, out string strCompSubFitDescp)
        {
            strCompFitDesp = "";
            strCompSubFitDescp = "";
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);

            pipingLibSQL.GetStringCompTypeFittingDescription(iCompType, out strCompFitDesp);
            pipingLibSQL.GetStringCompSubTypeFittingDescription(iCompType, iCompSubType, out strCompSubFitDescp);
            return 0;
        }
        /// <summary>
        /// Maps a swConnectorSystemTypes_e value to a fixed English route name; these names are
        /// literals, not loaded from RTCSResource. swConnectorSystemNone and any unlisted value
        /// leave strRouteType empty. iRouteSubType is not read, and strRouteSubType is always
        /// returned empty. Example: (int)swConnectorSystemTypes_e.swTubing gives 'Tubing'.
        /// </summary>
        public static int GetStringRouteTypeAndSubType(int iRouteType, int iRouteSubType, out string strRouteType, out string strRouteSubType)
        {
            strRouteType = "";
            strRouteSubType = "";
            // The cases compare against enum members cast to int because the route type arrives as
            // a raw int, such as the value GetComponentRouteTypeAndSubType reads.
            switch (iRouteType)
            {
                case (int)swConnectorSystemTypes_e.swConnectorSystemNone :
                    {
                        break;
                    }
                case (int)swConnectorSystemTypes_e.swElectrical:
                    {
                        strRouteType = "Electrical";
                        break;
                    }
                case (int)swConnectorSystemTypes_e.swPiping:
                    {
                        strRouteType = "Piping";
                        break;
                    }
                case (int)swConnectorSystemTypes_e.swTubing:
                    {
                        strRouteType = "Tubing";
                        break;
                    }
                case (int)swConnectorSystemTypes_e.swMisc_routing:
                    {
                        strRouteType = "Miscellaneous";
                        break;
                    }
            }
            return 0;
        }

        /// <summary>
        /// Reverses GetStringCompTypeAndSubTypeFitDesp: the database resolves the two fitting
        /// descriptions to type and subtype numbers. Both outputs start at 0, and the return value
        /// is 0 whether or not a match was found.
        /// </summary>
        public static int GetEnumTypeAndSubTypeFromFitDesp(string strTypeFitDesp, string strSubTypeFitDesp, out int  iType, out int iSubType)
        {
            iType = 0;
            iSubType = 0;
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName(); 
            pipingLibSQL.SetDataBaseSource(strDataBase);

            pipingLibSQL.GetEnumTypeAndSubTypeFromFitDesp(strTypeFitDesp, strSubTypeFitDesp, out iType, out iSubType);
            return 0;
        }

        /// <summary>
        /// Returns the component type number whose user name matches strDBUserName, as reported by
        /// the database manager. The manager's result overwrites the initial 0.
        /// </summary>
        public static int GetEnumComponentTypeFromUserName(string strDBUserName)
        {
            int iType = 0;
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);

            iType = pipingLibSQL.GetEnumComponentTypeFromUserName(strDBUserName);
            return iType;
        }

        /// <summary>
        /// Looks up a subtype number by user name, scoped to iCompType because the manager resolves
        /// subtype names per type. Returns the manager's result directly.
        /// </summary>
        public static int GetEnumComponentSubTypeFromUserName(int iCompType, string strDBUserName)
        {
            int iSubType = 0;
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);

            iSubType = pipingLibSQL.GetEnumCompSubTypeFromUserName(iCompType, strDBUserName);
            return iSubType;
        }

        /// <summary>
        /// Tells whether a part or assembly holds at least one connection point feature. It fetches
        /// the top-level feature list, walks it in order, and stops at the first feature whose
        /// lowercased type name is 'connectionpoint' or 'assemblyconnectionpoint'. A null document
        /// gives false. Any exception inside the try is swallowed and yields false, because the
        /// flag is set only just before the loop breaks.
        /// </summary>
        public static bool IsModelDocIncludeCPoint(ModelDoc2 pModelDoc2)
        {
            bool bIncludeCP = false;
            try
            {
                if (pModelDoc2 != null)
                {
                    ConfigurationManager configmgr = pModelDoc2.ConfigurationManager;
                    if (configmgr != null)
                    {
                        string strActiveConfig = configmgr.ActiveConfiguration.Name;
                    }

                    FeatureManager featmgr = pModelDoc2.FeatureManager;
                    if (featmgr != null)
                    {
                        int iCompCount = featmgr.GetFeatureCount(false);//false means do not include subassembly features
                        // This array is replaced by the cast of GetFeatures' result. If that
                        // result is not an object[], the cast gives null, indexing it throws, and
                        // the catch turns that into false.
                        object[] featureArr = new object[iCompCount];
                        object featArr = featmgr.GetFeatures(false);

                        featureArr = featArr as object[];
                        // The loop bound comes from GetFeatureCount, not featureArr.Length, so
                        // both calls must use the same subassembly option, as they do here.
                        for (int i = 0; i < iCompCount; i++)
                        {
                            Feature oneFeature = featureArr[i] as Feature;

                            string strType = oneFeature.GetTypeName2();
                            string strName = oneFeature.Name;
                            // Lowercasing makes the match case-insensitive, so 'ConnectionPoint'
                            // matches; every other type name is passed over.
                            if (strType.ToLower().Equals("connectionpoint") ||
                                strType.ToLower().Equals("assemblyconnectionpoint"))
                            {
                                // The first match settles the answer, so the scan ends here.
                                bIncludeCP = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch
            {
                //some exception happened
            }

            return bIncludeCP;
        }

        /// <summary>
        /// Maps a component type number to the database enum. Unknown values give e_DBNoDefine.
        /// </summary>
        public static e_DataBaseCompTypes GetDBCompTypeEnum(int iCompType)
        {
            // The default branch sets the same value the variable starts with, so any number
            // without a case, e_NoDefine included, gives e_DBNoDefine.
            e_DataBaseCompTypes dbConpTypeEnum = e_DataBaseCompTypes.e_DBNoDefine;
            switch (iCompType)
            {
                case (int)EnumUtility.e_ComponentTypes.e_Pipe:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBPipe;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Tube:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBTube;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Elbow:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBElbow;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Gasket:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBGasket;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Tee:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBTee;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Reducer:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBReducer;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Flange:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBFlange;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Cross:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBCross;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Support:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBSupport;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Hanger:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBHanger;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Olet:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBOlet;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Adapter:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBAdapter;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Equipment:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBEquipment;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Valves:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBValves;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_OtherFittings:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBOtherFittings;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_AssemblyFitting:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBAssemblyFitting;
                    break;
                case (int)EnumUtility.e_ComponentTypes.e_Nipple:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBNipple;
                    break;
                default:
                    dbConpTypeEnum = e_DataBaseCompTypes.e_DBNoDefine;
                    break;
            }

            return dbConpTypeEnum;
        }

        /// <summary>
        /// Maps a database enum value back to a component type. e_DBCross and e_DBReducingCross both become
        /// e_Cross, so the round trip is not one-to-one: e_DBReducingCross goes to e_Cross, which
        /// GetDBCompTypeEnum turns into e_DBCross.
        /// </summary>
        public static EnumUtility.e_ComponentTypes GetCompTypeByDataBaseEnum(int iCompTypeDB)
        {
            // Both the starting value and the default branch give e_NoDefine for any database
            // number without a case.
            EnumUtility.e_ComponentTypes dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_NoDefine;
            switch (iCompTypeDB)
            {
                case (int)e_DataBaseCompTypes.e_DBPipe:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Pipe;
                    break;
                case (int)e_DataBaseCompTypes.e_DBTube:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Tube;
                    break;
                case (int)e_DataBaseCompTypes.e_DBElbow:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Elbow;
                    break;
                case (int)e_DataBaseCompTypes.e_DBGasket:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Gasket;
                    break;
                case (int)e_DataBaseCompTypes.e_DBTee:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Tee;
                    break;
                case (int)e_DataBaseCompTypes.e_DBReducer:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Reducer;
                    break;
                case (int)e_DataBaseCompTypes.e_DBFlange:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Flange;
                    break;
                case (int)e_DataBaseCompTypes.e_DBCross:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Cross;
                    break;
                case (int)e_DataBaseCompTypes.e_DBReducingCross:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Cross;
                    break;
                case (int)e_DataBaseCompTypes.e_DBSupport:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Support;
                    break;
                case (int)e_DataBaseCompTypes.e_DBHanger:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Hanger;
                    break;
                case (int)e_DataBaseCompTypes.e_DBOlet:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Olet;
                    break;
                case (int)e_DataBaseCompTypes.e_DBAdapter:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Adapter;
                    break;
                case (int)e_DataBaseCompTypes.e_DBEquipment:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Equipment;
                    break;
                case (int)e_DataBaseCompTypes.e_DBValves:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Valves;
                    break;
                case (int)e_DataBaseCompTypes.e_DBOtherFittings:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_OtherFittings;
                    break;
                case (int)e_DataBaseCompTypes.e_DBAssemblyFitting:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_AssemblyFitting;
                    break;
                case (int)e_DataBaseCompTypes.e_DBNipple:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_Nipple;
                    break;
                default:
                    dbConpTypeEnum = EnumUtility.e_ComponentTypes.e_NoDefine;
                    break;
            }

            return dbConpTypeEnum;
        }

        /// <summary>
        /// Builds a new list of 16 component types on each call, in the order added, so callers may
        /// sort or change it without affecting later calls. e_Equipment, which the other mappings
        /// handle, is not in it.
        /// </summary>
        public static List<EnumUtility.e_ComponentTypes> GetSupportComponentTypes()
        {
            List<EnumUtility.e_ComponentTypes> arrCompType = new List<EnumUtility.e_ComponentTypes>();

            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Cross);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Elbow);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Flange);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Olet);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_OtherFittings);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Pipe);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Reducer);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Support);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Tee);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Valves);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Gasket);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Adapter);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Hanger);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Tube);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_AssemblyFitting);
            arrCompType.Add(EnumUtility.e_ComponentTypes.e_Nipple);
            return arrCompType;
        }

        /// <summary>
        /// Returns the text after the last backslash. With no backslash, LastIndexOf gives -1 and
        /// Substring(0) returns the whole string; a trailing backslash gives an empty string.
        /// Example: 'D:\lib\elbow.sldprt' gives 'elbow.sldprt'. Forward slashes are not treated as
        /// separators.
        /// </summary>
        public static string GetModelShortNameFromFullPathName(string strFullName)
        {
            int iPosition = strFullName.LastIndexOf("\\");
            string strModelName = strFullName.Substring(iPosition + 1);

            return strModelName;
        }

        /// <summary>
        /// Appends to arrComponent, depth first, every .sldprt or .sldasm file in strFolderPath and
        /// then in each subfolder, skipping the hidden '~$' copies that IsTemporaryModelFile
        /// detects. Files of a folder come before those of its subfolders. Exceptions from
        /// Directory.GetFiles or GetDirectories, such as for a missing or inaccessible folder, are
        /// not caught and end the whole scan. Returns 0.
        /// </summary>
        public static int GetOneFolderValidComponent(ref List<string> arrComponent, string strFolderPath)
        {
            // Directory.GetFiles without a pattern lists the files of this folder only, as full
            // paths; subfolders are reached by the recursion below.
            string[] arrFile = Directory.GetFiles(strFolderPath);
            for (int i = 0; i < arrFile.Length; i++)
            {
                // The extension test runs first, so IsTemporaryModelFile, which reads file
                // attributes, is called only for model files.
                if (IsModelFileValid(arrFile[i]) && !IsTemporaryModelFile(arrFile[i], arrFile))
                {
                    string strPath = arrFile[i];
                    arrComponent.Add(strPath);
                }
            }

            string[] arrSubDir = Directory.GetDirectories(strFolderPath);
            for (int i = 0; i < arrSubDir.Length; i++)
            {
                // Each recursive call receives the same list, so results from all depths collect
                // in one place.
                GetOneFolderValidComponent(ref arrComponent, arrSubDir[i]);
            }
            return 0;
        }

        /// <summary>
        /// Treats a file as a temporary copy only when three conditions all hold: its short name
        /// starts with '~$', it has the Hidden attribute, and arrFile holds a file in the same
        /// folder whose name equals the name without '~$', ignoring case. Example: a hidden
        /// '~$Valve.sldprt' next to 'valve.SLDPRT' is temporary. A hidden '~$Valve.sldprt' alone,
        /// or a visible one, is kept.
        /// </summary>
        private static bool IsTemporaryModelFile(string modelFile, string[] arrFile)
        {
            var modelFileName = GetModelShortNameFromFullPathName(modelFile);

            // The name test runs before File.GetAttributes, so the disk is read only for names
            // starting with '~$'.
            if (modelFileName.StartsWith("~$") && File.GetAttributes(modelFile).HasFlag(FileAttributes.Hidden))
            {
                // The folder part is everything before the last backslash. Comparing folders keeps
                // the partner search within the file's own folder, even if arrFile mixes folders.
                var folderOfCurrentFile = modelFile.Substring(0, modelFile.LastIndexOf("\\"));
                var folderOfFile = "";
                foreach (var file in arrFile)
                {
                    folderOfFile = file.Substring(0, file.LastIndexOf("\\"));
                    if (folderOfCurrentFile.Equals(folderOfFile, StringComparison.InvariantCultureIgnoreCase))
                    {
                        var temporaryPrefix = "~$";
                        // Strips exactly the two-character prefix: '~$pipe.sldprt' becomes
                        // 'pipe.sldprt'.
                        var nonTemporaryFileName = modelFileName.Substring(temporaryPrefix.Length);
                        var fileName = GetModelShortNameFromFullPathName(file);
                        // Names are compared ignoring case, so the partner is found whatever
                        // casing either file uses.
                        if (nonTemporaryFileName.Equals(fileName, StringComparison.InvariantCultureIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// Get all sldprt and sldasm components in the specified folder
        /// </summary>
        /// <param name="strRoutingPath">the specified folder path</param>
        /// <returns></returns>
        public static List<string> GetDesignlibraryComponents(string strRoutingPath)
        {
            List<string> arrDesignlibraryComponents = new List<string>();

            // A null or empty path returns an empty list without touching the disk; any other
            // string, whitespace included, is handed to the folder scan.
            if ((null == strRoutingPath) || (null != strRoutingPath && strRoutingPath.Equals("")))
            {
                return arrDesignlibraryComponents;
            }

            GetOneFolderValidComponent(ref arrDesignlibraryComponents, strRoutingPath);

            return arrDesignlibraryComponents;
        }
        /// <summary>
        /// judge a model file is sldprt/sldasm
        /// </summary>
        /// <param name="strModelPath">path of the file</param>
        /// <returns></returns>
        public static bool IsModelFileValid(string strModelPath)
        {
            bool bValid = true;

            int period_position = strModelPath.LastIndexOf(".");
            if (-1 == period_position)//if there's no dot, impossible to be ".sldprt" or ".sldasm", assure fast excution
            {
                return false;
            }

            // The extension is taken from the last dot, dot included, and compared lowercased.
            // 'Tee.SLDASM' is valid, but 'tee.sldprt.bak' is not, because its extension is '.bak'.
            string model_name_without_postfix = strModelPath.Substring(period_position);
            if (!model_name_without_postfix.ToLower().Equals(".sldasm") && !model_name_without_postfix.ToLower().Equals(".sldprt"))
            {
                bValid = false;
                return bValid;//not file we want, exit
            }

            return bValid;
        }

        /// <summary>
        /// Reports whether the Components table holds data. A missing database file gives false.
        /// When checkSWConnected is true and SWApiUtility.IsSWConnectedOrUES() is true, only
        /// connected components are read; otherwise the full table is read. The single &amp;
        /// evaluates IsSWConnectedOrUES even when checkSWConnected is false.
        /// </summary>
        public static bool IsDataBaseImported(bool checkSWConnected = true)
        {
            bool bImported = false;
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            if (File.Exists(strDataBase))
            {
                c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
                pipingLibSQL.SetDataBaseSource(strDataBase);
                DataTable dtComponents = null;
                if (SWApiUtility.IsSWConnectedOrUES() & checkSWConnected)
                {
                    dtComponents = pipingLibSQL.GetConnectedComponentsTableData("Components");
                }
                else
                {
                    dtComponents = pipingLibSQL.GetTableData("Components");
                }
                // Only a non-null table with zero rows yields false. A null result counts as
                // imported, as does any row count above zero.
                if (null == dtComponents || (null != dtComponents && dtComponents.Rows.Count > 0))
                {
                    bImported = true;
                }
            }
            
            return bImported;
        }

        /// <summary>
        /// Adds the document ID columns to the Components and route spec tables. Nothing happens
        /// when the database file is missing, when IsDBUpdatedToSW2021Connected already reports the
        /// update, or when SWApiUtility.IsRoutingOn() is false.
        /// </summary>
        public static void AddPLMIdColoumnsToDatabase()
        {
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            if (File.Exists(strDataBase))
            {
                c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();

                if ((!pipingLibSQL.IsDBUpdatedToSW2021Connected()) && SWApiUtility.IsRoutingOn())
                {
                    // Resetting the attributes to Normal clears flags such as ReadOnly before the
                    // two schema changes write to the file.
                    File.SetAttributes(strDataBase, FileAttributes.Normal);
                    pipingLibSQL.AddSwDocIDColumnToComponentsTable();
                    pipingLibSQL.AddSwDocIDsColumnToRouteSpecTable();
                }
            }
        }

        public static void AddRouteSpecTableColumns()
        {
            // It's important to update (add new columns to) the table RouteSpec_SpecData, 
            // otherwise there will be exception, 'table does not have specific column'.
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            if (File.Exists(strDataBase))
            {
                c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();

                pipingLibSQL.SetDataBaseSource(strDataBase);

                DataTable dtAllSpec = pipingLibSQL.GetTableData("RouteSpec_SpecData");
                // Both a null table and a table with fewer than 14 columns trigger
                // AddRouteSpecTableColumns; with 14 or more columns the table is left as is.
                if (null == dtAllSpec || (null != dtAllSpec && dtAllSpec.Columns.Count < 14))
                {
                    pipingLibSQL.AddRouteSpecTableColumns();
                }
            }
        }

        /// <summary>
        /// Builds the piping library database from the LibraryDataBaseXml resource, in the folder
        /// from PipingDBUtility.GetDataBasePath(), passed with a trailing backslash. Afterwards it
        /// fills the component type table, which must already exist, hence the order. A running WPF
        /// Application is required, and FindResource throws if a key is absent. The result of the
        /// create step is returned.
        /// </summary>
        public static int CreateLibraryDataBase()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            // The as-cast yields null when the resource is not an XmlDataProvider, and the manager
            // then receives a null document.
            XmlDataProvider librarydatabasedata = Application.Current.FindResource("LibraryDataBaseXml") as XmlDataProvider;
            XmlDocument xmldoc = null;
            if (null != librarydatabasedata)
            {
                xmldoc = librarydatabasedata.Document;
            }
            int iresult = pipingLibSQL.CreateDataBaseFromXmlFile(xmldoc, PipingDBUtility.GetDataBasePath() + "\\");

            librarydatabasedata = Application.Current.FindResource("RouteComptTypesXML") as XmlDataProvider;
            XmlDocument xmlDoc = null;
            if (null != librarydatabasedata)
            {
                xmlDoc = librarydatabasedata.Document;
            }
            // Component type rows come from RouteComptTypesXML together with the resource assembly
            // and DLL index from RTCSResource; this step's result is not returned.
            pipingLibSQL.FillComponentTypeTable(xmlDoc, RTCSResource.GetResourceAssembly(), RTCSResource.GetResourceDLLIndex());

            return iresult;
        }

        /// <summary>
        /// Returns -1 when there is no routing library folder. When the route properties tables are
        /// added, it returns the result of CreateRoutePropertiesTables. In every other case it
        /// returns 0, including after a full build by CreateLibraryDataBase, whose result is
        /// dropped.
        /// </summary>
        public static int CheckAndCreateRoutingDataBase()
        {
            //check data library only when SW have routing library folder as it is impossible to import the database when there's no routing folder
            if (!Directory.Exists(FileApiUtility.GetRoutingLibraryPath()))
            {
                return -1;//means no routing folder,so there's no need to import database
            }

            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();

            int iresult = 0;

            //create database when it's not existing only, otherwise create the route spec table if it is missing
            if (File.Exists(strDataBase))
            {
                pipingLibSQL.SetDataBaseSource(strDataBase);
                // Only RouteSpec_SpecData is checked; if it exists, no other table is checked or
                // added here.
                if (!pipingLibSQL.IsTableExistInDataBase("RouteSpec_SpecData"))
                {
                    XmlDataProvider librarydatabasedata = Application.Current.FindResource("LibraryDataBaseXml") as XmlDataProvider;
                    XmlDocument xmldoc = null;
                    if (null != librarydatabasedata)
                    {
                        xmldoc = librarydatabasedata.Document;
                    }
                    // The route properties tables come from the same LibraryDataBaseXml used for a
                    // full build, with the database folder passed with a trailing backslash; this
                    // result becomes the return value.
                    iresult = pipingLibSQL.CreateRoutePropertiesTables(xmldoc, PipingDBUtility.GetDataBasePath() + "\\");
                }
            }
            else
            {
                CreateLibraryDataBase();
            }

            return iresult;
        }
        /// <summary>
        /// Passes the LibraryDataBaseXml document to the manager's CreateUnExistDataBaseTable; a
        /// missing or mistyped resource gives it a null document. Always returns 0.
        /// </summary>
        public static int CreateUnExistDataBaseTable()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            XmlDataProvider librarydatabasedata = Application.Current.FindResource("LibraryDataBaseXml") as XmlDataProvider;
            XmlDocument xmldoc = null;
            if (null != librarydatabasedata)
            {
                xmldoc = librarydatabasedata.Document;
            }
            pipingLibSQL.CreateUnExistDataBaseTable(xmldoc);
            
            return 0;
        }

        /// <summary>
        /// Brings an existing database up to date, or builds a new one, whenever the routing
        /// library folder exists, and returns 0 on every path. With a database present it always
        /// runs CreateUnExistDataBaseTable and then AddPLMIdColoumnsToDatabase. If the component
        /// type table was missing, that table is also filled from RouteComptTypesXML.
        /// </summary>
        public static int CheckComponentTypeTableExist()
        {
            //check routing folder first
            if (!Directory.Exists(FileApiUtility.GetRoutingLibraryPath()))
            {
                return 0;
            }

            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            if (File.Exists(strDataBase))
            {
                // The component type check is made before any table is created, so it reflects the
                // file as found.
                if (!pipingLibSQL.IsComponentTypeTableExist(strDataBase))
                {
                    // Creating the missing tables first makes sure the component type table exists
                    // before FillComponentTypeTable writes its rows.
                    CreateUnExistDataBaseTable();

                    XmlDataProvider librarydatabasedata = Application.Current.FindResource("RouteComptTypesXML") as XmlDataProvider;
                    XmlDocument xmldoc = null;
                    if (null != librarydatabasedata)
                    {
                        xmldoc = librarydatabasedata.Document;
                    }
                    // Rows are filled the same way as in CreateLibraryDataBase, from
                    // RouteComptTypesXML and RTCSResource.
                    pipingLibSQL.FillComponentTypeTable(xmldoc, RTCSResource.GetResourceAssembly(), RTCSResource.GetResourceDLLIndex());
                }
                else
                {
                    // Even when the component type table exists, missing tables are still added.
                    CreateUnExistDataBaseTable();
                }
                // Runs after the table creation in both branches, so the ID columns are added once
                // the tables are present.
                AddPLMIdColoumnsToDatabase();
            }
            else
            {
                // A missing database is built from scratch; CreateLibraryDataBase already fills
                // the component type table, so no separate fill is needed here.
                CreateLibraryDataBase();
            }

            return 0;
        }

        /// <summary>
        /// Returns the component type table through a fresh manager bound to the current database
        /// path. The Components, subtype and user-added subtype readers below follow the same
        /// pattern.
        /// </summary>
        public static DataTable GetComponentTypeDataTable()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            return pipingLibSQL.GetComponentTypeTable();
        }

        public static DataTable GetComponentsDataTable()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            return pipingLibSQL.GetComponentsTable();
        }

        /// <summary>
        /// Writes plmId into the Components row for componentName, but only when
        /// SWApiUtility.IsSWConnectedOrUES(false) is true; the manager's result is then returned.
        /// Otherwise nothing is written and 0 is returned.
        /// </summary>
        public static int SynchronizeComponentTableWithPLMID(string componentName, string plmId)
        {
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
                string strDataBase = PipingDBUtility.GetDataBasePathName();
                pipingLibSQL.SetDataBaseSource(strDataBase);

                string strTableName = "Components";
                return pipingLibSQL.UpdateComponentTableWithPLMID(strTableName,
                                                                  componentName,
                                                                  plmId);
            }
            return 0;
        }

        public static DataTable GetComponentSubTypeDataTable()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            return pipingLibSQL.GetComponentSubTypeTable();
        }

        public static DataTable GetUserAddedCompSubType()
        {
            c_PipingLibSQLiteMgr pipingLibSQL = new c_PipingLibSQLiteMgr();
            string strDataBase = PipingDBUtility.GetDataBasePathName();
            pipingLibSQL.SetDataBaseSource(strDataBase);
            return pipingLibSQL.GetUserAddedCompSubType();
        }

        /// <summary>
        /// Lists, in document order, the names of ComponentType elements in RouteComptTypesXML that
        /// have at least one direct SubComponent child. Only the first element with a given Name is
        /// examined; later ones with the same Name are skipped even if they carry subtypes.
        /// Example: Elbow with SubComponent children and Pipe without any give just 'Elbow'.
        /// </summary>
        public static List<string> GetAllExistCompTypeIncludeSubType()
        {
            XmlDataProvider xmldata = Application.Current.FindResource("RouteComptTypesXML") as XmlDataProvider;
            XmlDocument xmldoc = null;
            if (null != xmldata)
            {
                xmldoc = xmldata.Document;
            }
            List<string> arrTypeIncludeSubType = new List<string>();
            // GetElementsByTagName matches ComponentType elements at any depth, not only direct
            // children of the root.
            XmlNodeList componentList = xmldoc.GetElementsByTagName("ComponentType");
            List<string> arrCompType = new List<string>();
            for (int i = 0; i < componentList.Count; i++)
            {
                XmlNode compNode = componentList[i];
                // Each ComponentType element must carry a Name attribute, since GetNamedItem's
                // result is dereferenced directly.
                string strName = compNode.Attributes.GetNamedItem("Name").Value;
                if (!arrCompType.Contains(strName))
                {
                    XmlNodeList subCompList = compNode.ChildNodes;
                    for (int j = 0; j < subCompList.Count; j++)
                    {
                        // ChildNodes also holds text and comment nodes, so the Name test keeps
                        // only SubComponent elements. The break keeps each type name to one entry.
                        if (subCompList[j].Name.Equals("SubComponent"))
                        {
                            arrTypeIncludeSubType.Add(strName);
                            break;
                        }
                    }
                    // The name is recorded whether or not it had subtypes, so any later element
                    // with the same Name is skipped.
                    arrCompType.Add(strName);
                }

            }

            return arrTypeIncludeSubType;
        }

        /// <summary>
        /// Collects the Name attribute of every SubComponent child under the first ComponentType
        /// element of each name, in document order. Subtype names are not deduplicated across
        /// types: two types that each have a 'Long' subtype give 'Long' twice. Each SubComponent
        /// must carry a Name attribute, since it is read without a null check.
        /// </summary>
        public static List<string> GetAllExistingCompSubType()
        {
            XmlDataProvider xmldata = Application.Current.FindResource("RouteComptTypesXML") as XmlDataProvider;
            XmlDocument xmldoc = null;
            if (null != xmldata)
            {
                xmldoc = xmldata.Document;
            }
            List<string> arrSubType = new List<string>();
            XmlNodeList componentList = xmldoc.GetElementsByTagName("ComponentType");
            List<string> arrCompType = new List<string>();
            for (int i = 0; i < componentList.Count; i++)
            {
                XmlNode compNode = componentList[i];
                string strName = compNode.Attributes.GetNamedItem("Name").Value;
                if (!arrCompType.Contains(strName))
                {
                    XmlNodeList subCompList = compNode.ChildNodes;
                    for (int j = 0; j < subCompList.Count; j++)
                    {
                        XmlNode subCompNode = subCompList[j];
                        if (subCompNode.Name.Equals("SubComponent"))
                        {
                            string strSubName = subCompNode.Attributes.GetNamedItem("Name").Value;
                            arrSubType.Add(strSubName);
                        }
                    }
                    arrCompType.Add(strName);
                }

            }

            return arrSubType;
        }

        public static void SetPipingAndTubingUpdateFlag(bool bSet)
        {
            // The value persists for the whole process until the next call.
            _PipingAndTubingUpdateFlag = bSet;
        }

        public static bool GetPipingAndTubingUpdateFlag()
        {
            // Returns the last value set, or false if the setter was never called.
            return _PipingAndTubingUpdateFlag;
        }
    }
}
