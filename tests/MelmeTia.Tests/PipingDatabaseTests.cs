/*
 * Tests of the piping library database layer. Each test builds a new SQLite library in its own
 * temp folder through NewLibrary. NewLibrary also sets PipingDBUtility.RoutingLibraryPath, so
 * every later call that asks GetDataBasePathName for the database reaches that copy. The helpers
 * build components, configurations and points through the SWObjectFactory. The tests pass these
 * through the process-wide SWCompManager and FilterDataMgr instances, then read the tables back
 * with GetTableData. Because those instances outlive a test, tests clear or refill what they read.
 * Private methods are reached by reflection, and culture-sensitive tests switch to de-DE and
 * restore the culture in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using CreateDataBase;
using MelmeTia.AdminTool;
using MelmeTia.AdminTool.SaveData;
using MelmeTia.AdminTool.UpdateData;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.SWRoutingLib;
using SQLiteManager;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;
using Xunit;

namespace MelmeTia.Tests
{
    // The piping database page sits behind the routing licence check, which the licensing stand-in
    // refuses; these tests reach its jobs from behind the check, the database in a temp folder.
    public class PipingDatabaseTests
    {
        /// <summary>
        /// One factory for all the helpers; every property, component, configuration and point in
        /// these tests comes from it.
        /// </summary>
        private static readonly SWObjectFactory Factory = new SWObjectFactory();

        // The library folder and its database, built as CreateLibraryDataBase builds it: from the
        // XML description shipped beside the program, at the path PipingDBUtility gives.
        private static c_PipingLibSQLiteMgr NewLibrary(out string libraryPath)
        {
            // Format "N" gives 32 hex digits without hyphens, so each call gets its own folder and
            // no two tests share a database file.
            libraryPath = Path.Combine(Path.GetTempPath(), "MelmeTiaTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(libraryPath);
            // This must be set before GetDataBasePathName, whose result then lies inside the new
            // folder; the save and load classes called later reach the same file through it.
            PipingDBUtility.RoutingLibraryPath = libraryPath;
            c_PipingLibSQLiteMgr mgr = new c_PipingLibSQLiteMgr();
            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            // The folder goes in with a trailing backslash. Requiring 0 here stops the test at
            // once if creation reports anything else, so no later assertion runs against a
            // half-built database.
            Assert.Equal(0, mgr.CreateDataBaseFromXmlFile(DataBaseDescription(), libraryPath + "\\"));
            // Each pair is a type code and its description; the description fills both
            // FittingDescription and UserName.
            foreach (string[] type in new[] { new[] { "7", "Elbow" }, new[] { "19", "Other Fittings" }, new[] { "23", "Valves" } })
            {
                mgr.InsertOneRowData("Component_Type", new[] { "Type", "FittingDescription", "UserName" }, new[] { type[0], type[1], type[1] });
            }
            return mgr;
        }

        /// <summary>
        /// Reads the description from the test output folder into a new XmlDocument on every call,
        /// so each caller gets its own copy; Load throws if the file is not there.
        /// </summary>
        private static XmlDocument DataBaseDescription()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(AppContext.BaseDirectory, "LibraryDataBase.xml"));
            return doc;
        }

        /// <summary>
        /// The property's concrete type comes from the factory by its enum; name and value are both
        /// strings, and the list keeps insertion order.
        /// </summary>
        private static void Add(List<SWCommonBaseProperty> properties, EnumUtility.e_PropertyTypes type, string name, string value)
        {
            SWCommonBaseProperty property = Factory.CreateSWCommonProperty(type);
            property.PropertyName = name;
            property.PropValue = value;
            properties.Add(property);
        }

        // A component as LoadModelsData reads it from a model: its Components columns, one
        // configuration with two point columns, and for fittings one further point.
        private static SWComponentBase Component(EnumUtility.e_ComponentTypes type, string typeName, string path, EnumUtility.e_ConfigTypes configType, string table, bool extraPoint)
        {
            // The factory picks the component class from the enum; every component built here
            // belongs to the Components table.
            SWComponentBase component = Factory.CreateSWComponent(type);
            component.DBTableName = "Components";
            var props = new List<SWCommonBaseProperty>();
            // The name is the text after the last backslash: "piping\\elbows\\e90.sldprt" gives
            // "e90.sldprt". A path without a backslash gives -1 + 1 = 0, so the whole path becomes
            // the name.
            Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, "ComponentName", path.Substring(path.LastIndexOf('\\') + 1));
            Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, "Path", path);
            Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, "ComponentType", typeName);
            Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, "RouteType", "Piping");
            // The list is reused for the configuration and the point; Clear below only empties the
            // list, after its properties were handed over here.
            props.ForEach(p => component.InsertOneCompProperty(p));

            SWConfigBase config = Factory.CreateSWConfiguration(configType);
            config.DBTableName = table;
            props.Clear();
            Add(props, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "ConfigName", "2in");
            // ComponentID and, for the point, ConfigurationID are left empty; the save test
            // expects the database to supply them. 0.0508 is 2 inches in metres, matching the name
            // "2in", written with a point.
            Add(props, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "ComponentID", "");
            Add(props, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "Size1", "0.0508");
            Add(props, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "CP1_Size1", "0.0508");
            Add(props, EnumUtility.e_PropertyTypes.e_PipingConfigProp, "CP2_Size1", "0.0508");
            props.ForEach(p => config.InsertOneConfigProperty(p));
            // Only fittings get this third point. It names its configuration table, and its 0.0254
            // (1 inch) size differs from the configuration's two point sizes.
            if (extraPoint)
            {
                SWCPoint point = Factory.CreateSWCPoint();
                point.DBTableName = "ConnectionPoints";
                props.Clear();
                Add(props, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "ConfigTableName", table);
                Add(props, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "ConfigurationID", "");
                Add(props, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "CPointName", "CPoint3");
                Add(props, EnumUtility.e_PropertyTypes.e_PipingCPointProp, "Size1", "0.0254");
                props.ForEach(p => point.InsertOneCPointProperty(p));
                config.InsertOneConfigCPoint(point);
            }
            // The configuration is attached last, after its optional point, so the component holds
            // a complete configuration.
            component.InsertOneCompConfig(config);
            return component;
        }

        /// <summary>
        /// The worker is never started. Code under test receives it and runs on the test thread.
        /// Cancellation support must be on, or the CancelAsync call in the cancel test throws
        /// InvalidOperationException.
        /// </summary>
        private static BackgroundWorker Worker()
        {
            return new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
        }

        /// <summary>
        /// Filters the table on one column by one value and returns the matching rows as a
        /// DataTable.
        /// </summary>
        private static DataTable Rows(c_PipingLibSQLiteMgr mgr, string table, string column, string value)
        {
            return mgr.GetTableData(table, new[] { column }, new[] { value });
        }

        // CreateLibraryDataBase reads the description through an XmlDataProvider (WPF); this is the
        // layer below it: every table the page, the import and the save read is there.
        [Fact]
        public void DataBase_CreatedFromItsXmlDescription_HoldsTheTablesTheCodeReads()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);

            // The assertions read the shared DBOriginTables DataSet that this call fills, not the
            // database directly.
            FilterDataMgr.GetInstance.FillDBOriginTables();
            foreach (string table in new[] { "Components", "Component_Type", "Configurations_Pipe", "Configurations_Elbow", "Configurations_Fitting",
                "Configurations_Valves", "Configurations_Equipment", "Configurations_AssemblyFitting", "Configurations_Nipple", "ConnectionPoints",
                "UserAttributes_Component", "UserAttributes_Config" })
            {
                Assert.NotNull(FilterDataMgr.GetInstance.DBOriginTables.Tables[table]);
            }
            // A new database needs none of the upgrade columns AdminToolUtility adds to old ones.
            Assert.True(mgr.IsDBUpdatedToSW2021Connected());
            // The columns the route specification templates are written to and read back from.
            DataColumnCollection specColumns = mgr.GetTableData("RouteSpec_SpecData").Columns;
            // The column name is passed as the message, so a failing assertion names the missing
            // column.
            foreach (string column in new[] { "SpecName", "PipePath", "PipeSchedule", "CouplingPath", "CouplingClass", "WeldGap", "StandardLength",
                "UseCoupling", "SizeMin", "SizeMax", "SizeRange", "Schedule_string", "UseSchedule", "PipeSwDocID", "CouplingSwDocID" })
            {
                Assert.True(specColumns.Contains(column), column);
            }
            // The elbow table of a route specification is checked the same way.
            DataColumnCollection elbowColumns = mgr.GetTableData("RouteSpec_ElbowData").Columns;
            foreach (string column in new[] { "SpecName", "ElbowPath", "Schedule", "BendAngle", "UseElbowOption", "FormBendOption", "ElbowSwDocID" })
            {
                Assert.True(elbowColumns.Contains(column), column);
            }
        }

        // CreateLibraryDataBase then fills Component_Type from the component wizard's type list; the
        // type codes it writes are the ones the page maps back to component types and tables, and
        // the filled tables pass the check that otherwise drops and refills them on every start.
        [Fact]
        public void ComponentTypeTable_FilledFromTheTypeList_MapsBackToTheConfigurationTables()
        {
            // Both type tables are emptied, so the rows checked below come from the XML alone and
            // not from NewLibrary's three rows.
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            mgr.ClearAllTablesData(new[] { "Component_Type", "Component_SubType" });
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up from the output folder to the one holding the solution file. If no ancestor
            // holds it, Parent becomes null and the loop throws NullReferenceException.
            while (!File.Exists(Path.Combine(dir.FullName, "MelmeTia.sln")))
            {
                dir = dir.Parent;
            }
            XmlDocument types = new XmlDocument();
            types.Load(Path.Combine(dir.FullName, "MelmeTia", "MelmeTia", "RTComponentWizard", "Data", "RouteComptTypes.xml"));
            mgr.FillComponentTypeTable(types, null, 0);

            // Each description maps to the configuration table the page must choose. ReducingCross
            // shares Configurations_Cross with Cross.
            var tables = new Dictionary<string, string> { { "Pipe", "Configurations_Pipe" }, { "Elbow", "Configurations_Elbow" },
                { "Tee", "Configurations_Tee" }, { "Cross", "Configurations_Cross" }, { "Reducer", "Configurations_Reducer" },
                { "Flange", "Configurations_Flange" }, { "Gasket", "Configurations_Gasket" }, { "Valves", "Configurations_Valves" },
                { "Other Fittings", "Configurations_Fitting" }, { "Equipment", "Configurations_Equipment" }, { "Tube", "Configurations_Tube" },
                { "Assembly Fittings", "Configurations_AssemblyFitting" }, { "Olet", "Configurations_Olet" }, { "Adapter", "Configurations_Adapter" },
                { "Nipple", "Configurations_Nipple" }, { "Support", "Configurations_Support" }, { "Hanger", "Configurations_Hanger" },
                { "ReducingCross", "Configurations_Cross" } };
            foreach (KeyValuePair<string, string> type in tables)
            {
                // A description that the XML never wrote has no rows and adds no assertion. A
                // description with several rows has each of them checked.
                foreach (DataRow row in Rows(mgr, "Component_Type", "FittingDescription", type.Key).Rows)
                {
                    int code = Convert.ToInt32(row["Type"]);
                    // Round trip from stored code to component type enum to table name. For
                    // example, a row described "Elbow" must end at "Configurations_Elbow".
                    Assert.Equal(type.Value, AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)AdminToolUtility.GetCompTypeByDataBaseEnum(code)));
                }
            }
            Assert.True(mgr.IsComponentTypeTableExist(PipingDBUtility.GetDataBasePathName()));
        }

        [Fact]
        public void DataBaseDescription_AddsMissingTablesOnly_AndRebuildsTheRouteSpecTables()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            // A row in an existing table, and below a route specification row. Both must survive
            // the first call, which adds only what is missing.
            mgr.InsertOneRowData("Components", new[] { "ComponentName" }, new[] { "kept.sldprt" });
            mgr.AddNewRouteProperty("spec", "pipe.sldprt", "40", "", "", "0", "6", false, "", "", false, 0, "elbow.sldprt", "90", 0, "40", "Schedule;Sch", true, "", "", "");
            // Dropping one table leaves exactly one table missing, which the description must
            // recreate.
            mgr.DropTable("Configurations_Tee");

            Assert.Equal(0, mgr.CreateUnExistDataBaseTable(DataBaseDescription()));
            Assert.True(mgr.IsTableExistInDataBase("Configurations_Tee"));
            Assert.Single(mgr.GetTableData("Components").Rows);
            Assert.Single(mgr.GetTableData("RouteSpec_SpecData").Rows);

            // The route properties call is expected to empty RouteSpec_SpecData while leaving the
            // Components row alone.
            Assert.Equal(0, mgr.CreateRoutePropertiesTables(DataBaseDescription(), ""));
            Assert.Empty(mgr.GetTableData("RouteSpec_SpecData").Rows);
            Assert.Single(mgr.GetTableData("Components").Rows);
        }

        // The import's save step: the new components of the shared manager go to Components, their
        // configurations to the type's table and further points to ConnectionPoints. Removing one
        // component (as the editor and the sync do) takes all three away.
        [Fact]
        public void UpdateModelDataToDB_WritesComponentsConfigurationsAndPoints_RemoveOneComponentDeletesThem()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out string libraryPath);
            // The save reads its components from this shared manager, not from its arguments.
            SWCompManager manager = SWCompManager.CreateInstance();
            // Other tests may have left components in the manager; without this, they would be
            // saved too and the row counts below would fail.
            manager.ClearAllSWComponent();
            manager.InsertOneNewSWComponent(Component(EnumUtility.e_ComponentTypes.e_Elbow, "Elbow", "piping\\elbows\\e90.sldprt",
                EnumUtility.e_ConfigTypes.e_PipingElbowConfig, "Configurations_Elbow", false));
            manager.InsertOneNewSWComponent(Component(EnumUtility.e_ComponentTypes.e_OtherFittings, "Other Fittings", "piping\\fittings\\f.sldprt",
                EnumUtility.e_ConfigTypes.e_PipingFittingConfig, "Configurations_Fitting", true));
            // The page shows only after the licence check, whose answer is kept; the save's question
            // for the session type then takes that answer and sets no (WinForms) wait cursor.
            SWApiUtility.IsRoutingOn();

            // The save returns 0 on success and reports through the worker it is given.
            Assert.Equal(0, new SaveToDataBase().UpdateModelDataToDB(Worker()));

            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            Assert.Equal(2, mgr.GetTableData("Components").Rows.Count);
            // IDs are given by the database, so they are looked up by name and not assumed to be 1
            // and 2.
            string elbowID = Rows(mgr, "Components", "ComponentName", "e90.sldprt").Rows[0]["ID"].ToString();
            string fittingID = Rows(mgr, "Components", "ComponentName", "f.sldprt").Rows[0]["ID"].ToString();
            Assert.Single(Rows(mgr, "Configurations_Elbow", "ComponentID", elbowID).Rows);
            DataRow fittingConfig = Rows(mgr, "Configurations_Fitting", "ComponentID", fittingID).Rows[0];
            // Compared as a double, so the stored form, text or real, does not matter.
            Assert.Equal(0.0508, Convert.ToDouble(fittingConfig["CP2_Size1"]));
            DataRow point = (DataRow)Assert.Single(mgr.GetTableData("ConnectionPoints").Rows);
            Assert.Equal("Configurations_Fitting", point["ConfigTableName"].ToString());
            // The point was built with an empty ConfigurationID. The save must link it to the ID
            // the fitting configuration received.
            Assert.Equal(fittingConfig["ID"].ToString(), point["ConfigurationID"].ToString());

            // The removal is keyed by an absolute path under the library folder; the database
            // stores the path relative to that folder.
            SWComponentBase removed = LoadModelsData.GenerateRemoveComponent(libraryPath + "\\piping\\fittings\\f.sldprt");
            Assert.Equal(0, new SaveToDataBase().RemoveOneComponent(removed));

            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            DataRow left = (DataRow)Assert.Single(mgr.GetTableData("Components").Rows);
            Assert.Equal("e90.sldprt", left["ComponentName"].ToString());
            Assert.Empty(mgr.GetTableData("Configurations_Fitting").Rows);
            Assert.Empty(mgr.GetTableData("ConnectionPoints").Rows);
            // The elbow's configuration stays, so removal touches only the matched component's
            // rows.
            Assert.Single(mgr.GetTableData("Configurations_Elbow").Rows);
        }

        // Under a comma-decimal culture the model's sizes read "0,0762"; an update of an existing
        // configuration stores them in the database's form, as the insert does.
        [Fact]
        public void UpdateModelDataToDB_UnderACommaDecimalCulture_UpdatesSizesInTheDatabaseForm()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            SWCompManager manager = SWCompManager.CreateInstance();
            manager.ClearAllSWComponent();
            var types = new[] { (EnumUtility.e_ComponentTypes.e_Pipe, "Pipe", EnumUtility.e_ConfigTypes.e_PipingPipeConfig),
                (EnumUtility.e_ComponentTypes.e_Elbow, "Elbow", EnumUtility.e_ConfigTypes.e_PipingElbowConfig) };
            for (int i = 0; i < types.Length; i++)
            {
                string name = types[i].Item2;
                mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType" }, new[] { name + ".sldprt", "piping\\" + name + ".sldprt", name });
                // These configurations point at ComponentID 1 and then 2, the IDs the Components
                // rows just inserted into the empty table are expected to get.
                mgr.InsertOneRowData("Configurations_" + name, new[] { "ConfigName", "ComponentID", "Size1" }, new[] { "2in", (i + 1).ToString(), "0.0508" });
                SWComponentBase component = Component(types[i].Item1, name, "piping\\" + name + ".sldprt", types[i].Item3, "Configurations_" + name, false);
                // Every property ending in Size1 (Size1, CP1_Size1 and CP2_Size1) gets the comma
                // form, as a de-DE model would hold it.
                component.GetAllCompConfiguration()[0].GetAllConfigProperty().FindAll(p => p.PropertyName.EndsWith("Size1")).ForEach(p => p.PropValue = "0,0762");
                // Added as an update rather than a new component, so the save takes the update
                // path for rows that already exist.
                manager.InsertOneUpdateSWComponent(component);
            }
            SWApiUtility.IsRoutingOn();
            CultureInfo saved = CultureInfo.CurrentCulture;
            // de-DE writes decimals with a comma. The finally block restores the culture even when
            // the assertion throws.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(0, new SaveToDataBase().UpdateModelDataToDB(Worker()));
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
            }

            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            foreach (var type in types)
            {
                // Single: the update must change the existing row and not add a second one.
                DataRow config = (DataRow)Assert.Single(mgr.GetTableData("Configurations_" + type.Item2).Rows);
                // Read back with the invariant culture, so "0.0762" is the stored form and not a
                // local rendering.
                Assert.Equal("0.0762", Convert.ToString(config["Size1"], CultureInfo.InvariantCulture));
            }
        }

        [Fact]
        public void GenerateRemoveComponent_MatchesNameAndLibraryRelativePath_Only()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out string libraryPath);
            // The stored path is relative to the library folder.
            mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType" }, new[] { "f.sldprt", "piping\\fittings\\f.sldprt", "Other Fittings" });

            // Folder and file names in other letter case still match the stored row.
            Assert.NotNull(LoadModelsData.GenerateRemoveComponent(libraryPath + "\\PIPING\\Fittings\\F.sldprt"));
            // The same file name in another folder returns null, so a name match alone is not
            // enough.
            Assert.Null(LoadModelsData.GenerateRemoveComponent(libraryPath + "\\piping\\other\\f.sldprt"));
        }

        // SaveTableDataToDB ends in a message box (WPF); below it, the move of a component whose type
        // the grid changed, its changed tables written as the save writes them. A type name that
        // names no type moves nothing; a move away and back leaves the point on its configuration.
        [Fact]
        public void SaveTableDataToDB_MovesAComponentWhoseTypeChanged_ToTheNewTypesTable()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType" }, new[] { "v.sldprt", "piping\\v.sldprt", "Valves" });
            // One valve configuration with ID 1, and below a third point on it, so the move must
            // carry both.
            mgr.InsertOneRowData("Configurations_Valves", new[] { "ConfigName", "ComponentID", "Size1", "CP1_Size1", "CP2_Size1", "SearchInCPTable" },
                new[] { "2in", "1", "0.0508", "0.0508", "0.0508", "1" });
            mgr.InsertOneRowData("ConnectionPoints", new[] { "ConfigTableName", "ConfigurationID", "CPointName", "Size1" }, new[] { "Configurations_Valves", "1", "CPoint3", "0.0254" });

            FilterDataMgr dataMgr = FilterDataMgr.GetInstance;
            // Three saves in a row on one database, each entry giving the grid's type, the
            // expected ComponentType and the expected table. "Valve" names no type and moves
            // nothing, "Other Fittings" moves the component, and "Valves" moves it back.
            foreach (string[] save in new[] { new[] { "Valve", "Valves", "Configurations_Valves" },
                new[] { "Other Fittings", "Other Fittings", "Configurations_Fitting" }, new[] { "Valves", "Valves", "Configurations_Valves" } })
            {
                DataTable grid = new DataTable();
                grid.Columns.Add("ComponentName");
                grid.Columns.Add("ComponentType");
                grid.Rows.Add("v.sldprt", save[0]);
                // Refilled before each round, so the DataSet holds what the previous round wrote.
                dataMgr.FillDBOriginTables();
                // Invoke passes the array itself, so the list in slot 2 is the one the method
                // fills with the names of changed tables. Only those tables are written back.
                object[] args = { grid, dataMgr, new List<string>() };
                // GetMethod returns null if the private method is renamed, and the Invoke then
                // throws NullReferenceException.
                typeof(SaveRTLibraryData).GetMethod("MoveModelDataToCorrectTable", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(new SaveRTLibraryData(), args);
                mgr.UpdateDataSet(dataMgr.DBOriginTables, ((List<string>)args[2]).ToArray());

                Assert.Equal(save[1], Rows(mgr, "Components", "ComponentName", "v.sldprt").Rows[0]["ComponentType"].ToString());
                DataRow config = (DataRow)Assert.Single(mgr.GetTableData(save[2]).Rows);
                Assert.Equal("2in", config["ConfigName"].ToString());
                // The moved configuration keeps its owner, component 1.
                Assert.Equal("1", config["ComponentID"].ToString());
                DataRow point = (DataRow)Assert.Single(mgr.GetTableData("ConnectionPoints").Rows);
                Assert.Equal(save[2], point["ConfigTableName"].ToString());
                // After each move the point's ConfigurationID follows the configuration's ID in
                // its current table.
                Assert.Equal(config["ID"].ToString(), point["ConfigurationID"].ToString());
            }
        }

        [Fact]
        public void DataTableOriginator_UndoesAndRedoesACellEdit()
        {
            DataTable table = new DataTable();
            table.Columns.Add("ConfigName");
            table.Rows.Add("2in");
            // The originator starts logging edits of the table once SourceTable is set.
            var originator = new DataTableOriginator(null);
            originator.SourceTable = table;
            int added = 0;
            var passedOn = new List<string>();
            originator.ModificationAdded += (s, e) => added++;
            originator.DataTableColumnChanged += (s, e) => passedOn.Add(e.Column.ColumnName);

            // One cell edit raises ModificationAdded once.
            table.Rows[0]["ConfigName"] = "3in";
            Assert.Equal(1, added);

            // 0 means the step ran. After undoing the only edit, nothing is left to undo and one
            // redo is available.
            Assert.Equal(0, originator.ExcuteUndo(out bool canUndo, out bool canRedo));
            Assert.Equal("2in", table.Rows[0]["ConfigName"]);
            Assert.False(canUndo);
            Assert.True(canRedo);
            Assert.Equal(0, originator.ExcuteRedo(out canUndo, out canRedo));
            Assert.Equal("3in", table.Rows[0]["ConfigName"]);
            Assert.True(canUndo);
            Assert.False(canRedo);
            // The replayed values are passed on (the page keeps related rows in step) but not logged.
            Assert.Equal(3, passedOn.Count);
            // The undo and redo raised no further ModificationAdded, so the log still holds one
            // step.
            Assert.Equal(1, added);
        }

        [Fact]
        public void DataTableOriginator_LogsNothingWhileStopped_AndANewEditDropsTheRedoStep()
        {
            DataTable table = new DataTable();
            table.Columns.Add("Size1");
            table.Rows.Add("1");
            var originator = new DataTableOriginator(null);
            originator.SourceTable = table;
            int passedOn = 0;
            originator.DataTableColumnChanged += (s, e) => passedOn++;

            // While recording is stopped, an edit is neither logged nor passed on. An undo on the
            // empty log returns -1 and reports nothing to undo.
            originator.StopRecording();
            table.Rows[0]["Size1"] = "2";
            originator.ResumeRecording();
            Assert.Equal(0, passedOn);
            Assert.Equal(-1, originator.ExcuteUndo(out bool canUndo, out bool canRedo));
            Assert.False(canUndo);

            table.Rows[0]["Size1"] = "3";
            // Undoing the change to "3" restores "2", the value set while recording was stopped.
            originator.ExcuteUndo(out canUndo, out canRedo);
            Assert.Equal("2", table.Rows[0]["Size1"]);
            // A new edit after an undo drops the redo step, so redo returns -1. The new edit
            // itself can still be undone.
            table.Rows[0]["Size1"] = "4";
            Assert.Equal(-1, originator.ExcuteRedo(out canUndo, out canRedo));
            Assert.True(canUndo);

            // ClearLog empties the log, so undo fails with -1 even though an edit was logged.
            originator.ClearLog();
            Assert.Equal(-1, originator.ExcuteUndo(out canUndo, out canRedo));
        }

        // Update Data's load step: the listed components, with their configurations and points,
        // come from the database into the manager SaveDBDataToModel reads.
        [Fact]
        public void LoadDBModelData_FillsTheManagerWithTheListedComponents()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            // Only the first component gets a ModifiedTime, checked below to show that the
            // component's columns reach its properties.
            mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType", "ModifiedTime" }, new[] { "f.sldprt", "piping\\f.sldprt", "Other Fittings", "t1" });
            mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType" }, new[] { "e.sldprt", "piping\\e.sldprt", "Elbow" });
            // ComponentID 1 is f.sldprt, the first row in the empty Components table. The point's
            // ConfigurationID 1 is this configuration.
            mgr.InsertOneRowData("Configurations_Fitting", new[] { "ConfigName", "ComponentID", "CP1_Size1" }, new[] { "2in", "1", "0.0508" });
            mgr.InsertOneRowData("ConnectionPoints", new[] { "ConfigTableName", "ConfigurationID", "CPointName", "Size1" }, new[] { "Configurations_Fitting", "1", "CPoint3", "0.0254" });

            // Only f.sldprt's relative path is listed, so e.sldprt, though stored, must not be
            // loaded.
            Assert.Equal(0, new LoadDBModelData().InitLoadDBModelData(Worker(), new List<string> { "piping\\f.sldprt" }));

            // The shared manager is expected to hold only the listed component.
            SWComponentBase component = Assert.Single(SWCompManager.CreateInstance().GetAllSWComponent());
            Assert.Equal(EnumUtility.e_ComponentTypes.e_OtherFittings, component.ComponentType);
            Assert.Equal("Components", component.DBTableName);
            Assert.Equal("t1", component.GetCompPropertyByName("ModifiedTime").PropValue);
            SWConfigBase config = Assert.Single(component.GetAllCompConfiguration());
            Assert.Equal("Configurations_Fitting", config.DBTableName);
            Assert.Equal("2in", config.GetConfigPropertyByName("ConfigName").PropValue);
            // The point in ConnectionPoints comes back under its configuration.
            Assert.Equal("CPoint3", Assert.Single(config.GetAllConfigCPoint()).GetPropertyByName("CPointName").PropValue);
        }

        [Fact]
        public void LoadDBModelData_Cancelled_ReturnsMinus100()
        {
            // Called only for its side effects: the library path and a database for the load to
            // open.
            NewLibrary(out _);
            BackgroundWorker worker = Worker();
            // CancelAsync on an unstarted worker sets CancellationPending; the load is expected to
            // see it and return -100.
            worker.CancelAsync();

            Assert.Equal(-100, new LoadDBModelData().InitLoadDBModelData(worker, new List<string> { "piping\\f.sldprt" }));
        }

        // The import takes a missing schedule or class from the configuration name, written as the
        // parser's comment assumes: label, equals sign, value.
        [Fact]
        public void ParseConfigNameFromFilter_SkipsTheEqualsSignAfterTheLabel()
        {
            // The label "Sch" and the value after its equals sign, "40/XS", join with a space,
            // giving "Sch 40/XS"; the "=" and the NPD part are dropped.
            Assert.Equal("Sch 40/XS", new ParseNormalConfigName().ParseConfigNameFromFilter("Sch", "NPD = 20 mm, Sch = 40/XS"));
        }

        // Two valves moved in one save, the first with a point on the first of its two
        // configurations: each scan passes over the rows an earlier move marked deleted.
        [Fact]
        public void MoveModelDataToCorrectTable_MovesTwoComponentsOfOneTypeInOneSave()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            DataTable grid = new DataTable();
            grid.Columns.Add("ComponentName");
            grid.Columns.Add("ComponentType");
            foreach (string name in new[] { "v.sldprt", "w.sldprt" })
            {
                mgr.InsertOneRowData("Components", new[] { "ComponentName", "Path", "ComponentType" }, new[] { name, "piping\\" + name, "Valves" });
                grid.Rows.Add(name, "Other Fittings");
            }
            // Component 1 (v.sldprt) has two configurations, IDs 1 and 2; component 2 (w.sldprt)
            // has one, ID 3.
            foreach (string[] config in new[] { new[] { "2in", "1" }, new[] { "3in", "1" }, new[] { "2in", "2" } })
            {
                mgr.InsertOneRowData("Configurations_Valves", new[] { "ConfigName", "ComponentID", "Size1", "CP1_Size1", "CP2_Size1", "SearchInCPTable" },
                    new[] { config[0], config[1], "0.0508", "0.0508", "0.0508", "1" });
            }
            // The point sits on configuration 1, the first of v.sldprt's two.
            mgr.InsertOneRowData("ConnectionPoints", new[] { "ConfigTableName", "ConfigurationID", "CPointName", "Size1" }, new[] { "Configurations_Valves", "1", "CPoint3", "0.0254" });

            FilterDataMgr dataMgr = FilterDataMgr.GetInstance;
            dataMgr.FillDBOriginTables();
            object[] args = { grid, dataMgr, new List<string>() };
            typeof(SaveRTLibraryData).GetMethod("MoveModelDataToCorrectTable", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new SaveRTLibraryData(), args);
            mgr.UpdateDataSet(dataMgr.DBOriginTables, ((List<string>)args[2]).ToArray());

            Assert.Empty(mgr.GetTableData("Configurations_Valves").Rows);
            // All three configurations end in the fitting table, none skipped and none doubled.
            Assert.Equal(3, mgr.GetTableData("Configurations_Fitting").Rows.Count);
            DataRow point = (DataRow)Assert.Single(mgr.GetTableData("ConnectionPoints").Rows);
            Assert.Equal("Configurations_Fitting", point["ConfigTableName"].ToString());
        }

        // Update Data writes the type and subtype the database holds (as user names) into the
        // model; here only the subtype differs from the model's.
        [Fact]
        public void SetComponentDataToModel_WritesASubtypeThatOnlyTheDatabaseChanged()
        {
            c_PipingLibSQLiteMgr mgr = NewLibrary(out _);
            // Subtype code 2 under type 7, with the user name "Long Radius" that the component
            // carries below.
            mgr.InsertOneRowData("Component_SubType", new[] { "SubType", "Type", "UserName" }, new[] { "2", "7", "Long Radius" });
            SWComponentBase elbow = Component(EnumUtility.e_ComponentTypes.e_Elbow, "Elbow", "piping\\e.sldprt", EnumUtility.e_ConfigTypes.e_PipingElbowConfig, "Configurations_Elbow", false);
            var props = new List<SWCommonBaseProperty>();
            // The component's other properties are given empty values.
            foreach (string name in new[] { "IsogenSkey", "Description", "Comment", "RouteOnDrop" })
            {
                Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, name, "");
            }
            Add(props, EnumUtility.e_PropertyTypes.e_PipingCompProp, "ComponentSubType", "Long Radius");
            props.ForEach(p => elbow.InsertOneCompProperty(p));
            // DispatchProxy.Create returns an object that implements ModelDoc2 and routes every
            // call to CadStandIn.Invoke.
            ModelDoc2 model = DispatchProxy.Create<ModelDoc2, CadStandIn>();

            typeof(SaveDBDataToModel).GetMethod("SetComponentDataToModel", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(new SaveDBDataToModel(), new object[] { model, elbow });

            // CadStandIn reports subtype 1, while the database maps "Long Radius" to 2. The writer
            // must therefore call SetRouteComponentSubType with 2, logged as the name and its
            // arguments.
            Assert.Contains("SetRouteComponentSubType(2)", ((CadStandIn)(object)model).Calls);
        }

        // A size filter under a comma-decimal culture: the query of one filter value and the query
        // of several values of one header both write the bound in SQL's number form.
        [Fact]
        public void FilterExpressions_UnderACommaDecimalCulture_WriteTheSizeBoundWithAPoint()
        {
            SWApiUtility.IsRoutingOn();
            ManageLibraryDBModel model = new ManageLibraryDBModel();
            // The minimum is given in the library manager's current unit.
            FilterData filter = new FilterData { HeaderName = "Size1", FilterType = EnumUtility.FilterType_e.swFilterDecimal, FilterMinValue = 0.5 };
            FilterDataMgr.GetInstance.AddFilterData(filter);
            // The expected bound goes through the same metre conversion as the query, so the test
            // holds whatever unit is current.
            double bound = SWApiUtility.ConvertToMeter(0.5, LibraryManagerUnit.GetLibraryManagerUnit().GetCurrentUnit());
            CultureInfo saved = CultureInfo.CurrentCulture;
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                foreach (string method in new[] { "GetFilterExpression", "GetCustomFilterExpression" })
                {
                    string sql = (string)typeof(ManageLibraryDBModel).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(model, new object[] { (int)EnumUtility.e_ComponentTypes.e_Pipe });
                    // The bound is formatted with the invariant culture; a de-DE rendering would
                    // carry a comma and fail the match. EndsWith checks only the last clause of
                    // the query.
                    Assert.EndsWith(" AND Size1 >=" + bound.ToString(CultureInfo.InvariantCulture) + ";", sql);
                }
            }
            finally
            {
                CultureInfo.CurrentCulture = saved;
                // The filter is taken out of the shared instance, so later queries in other tests
                // do not carry it.
                FilterDataMgr.GetInstance.GetFilterData.Remove(filter);
            }
        }

        // The page passes the grid's row index; a click on a column header sorts the table's view
        // the grid shows, and the row read or deleted is the one shown at that index.
        [Fact]
        public void RowIndexOfASortedGrid_ReadsAndDeletesTheRowShownThere()
        {
            SWApiUtility.IsRoutingOn();
            ManageLibraryDBModel model = new ManageLibraryDBModel();
            // The model's own grid table, to which the test adds its column and rows.
            DataTable table = model.GetDataGridTable();
            table.Columns.Add("ComponentName");
            foreach (string name in new[] { "a.sldprt", "b.sldprt", "c.sldprt" })
            {
                table.Rows.Add(name);
            }
            // A descending sort shows c, b, a, so view index 0 is c.sldprt while table index 0 is
            // a.sldprt.
            table.DefaultView.Sort = "ComponentName DESC";

            Assert.Equal("c.sldprt", model.GetDataTableRowByColumnNameAndIndex("ComponentName", 0));
            model.DeleteRowNotify(0);
            // Deleting view index 0 removed c.sldprt; the table keeps a and b in their inserted
            // order.
            Assert.Equal(new[] { "a.sldprt", "b.sldprt" }, new[] { table.Rows[0][0], table.Rows[1][0] });
        }

        // The CAD objects the model writer reaches: each interface result is another stand-in that
        // shares the call log, and the routing manager reports type 7 (Elbow), subtype 1.
        public class CadStandIn : DispatchProxy
        {
            /// <summary>
            /// One list is shared by a proxy and every proxy it returns, so calls on nested CAD
            /// objects all land in one log.
            /// </summary>
            public List<string> Calls = new List<string>();

            /// <summary>
            /// Logs the call, then answers: interfaces with a further proxy, two routing queries
            /// with fixed numbers, other value types with their default, and anything else with
            /// null.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args)
            {
                // Null arguments are logged as an empty list, so a call without parameters reads
                // "Name()".
                Calls.Add(method.Name + "(" + string.Join(",", args ?? new object[0]) + ")");
                // GetRoutingComponentManager is answered with a RoutingComponentManager proxy
                // whatever its declared return type.
                Type type = method.Name == "GetRoutingComponentManager" ? typeof(RoutingComponentManager) : method.ReturnType;
                if (type.IsInterface)
                {
                    // The new proxy replaces its own fresh list with the shared one.
                    CadStandIn next = (CadStandIn)DispatchProxy.Create(type, typeof(CadStandIn));
                    next.Calls = Calls;
                    return next;
                }
                if (method.Name == "GetComponentType")
                {
                    return 7;
                }
                if (method.Name == "GetRouteComponentSubType")
                {
                    return 1;
                }
                // Value types get their default, 0 or false; void and reference types get null.
                return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            }
        }
    }
}
