/*
 * Builds the piping library database from SolidWorks model files. For each model path it opens the
 * document silently, or reuses one that is already open, and reads its component and route types.
 * It then turns the custom properties, configuration parameters and connection points into
 * SWComponentBase objects and registers them with the shared SWCompManager instance. Three public
 * entry points drive this: a full reload that empties the data tables first, an incremental update
 * that sorts paths into new, updated and removed after the user confirms, and a variant that
 * removes matching rows and reloads every given path. Each one reports progress through a
 * BackgroundWorker and returns -100 when cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using MelmeTia.AdminTool;
using MelmeTia.LibManagerUtilityPage;
using MelmeTia.Resources;
using MelmeTia.RoutingOption;
using MelmeTia.Utility;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SQLiteManager;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;

namespace CreateDataBase
{
    public partial class LoadModelsData
    {
        public LoadModelsData()
        {
        }

        /// <summary>
        /// Maps a unit abbreviation to e_UnitType after trimming and lower-casing it, so " MM "
        /// gives e_Millimeter.
        /// </summary>
        private e_UnitType GetSourceUnitType(string sourcUnit)
        {
            sourcUnit = sourcUnit.Trim();
            sourcUnit = sourcUnit.ToLower();
            e_UnitType unitType;
            switch (sourcUnit)
            {
                case "m":
                    unitType = e_UnitType.e_Meter;
                    break;
                case "mm":
                    unitType = e_UnitType.e_Millimeter;
                    break;
                case "cm":
                    unitType = e_UnitType.e_Centimeter;
                    break;
                case "in":
                    unitType = e_UnitType.e_Inch;
                    break;
                // Any text other than m, mm, cm or in, including an empty string, is treated as
                // inches.
                default:
                    unitType = e_UnitType.e_Inch;
                    break;
            }
            return unitType;
        }

        /// <summary>
        /// LoadSupportModelData and LoadHangerModelData differ only in the configuration type and
        /// the table name they pass to the shared loader.
        /// </summary>
        private void LoadSupportModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadBasicConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_PipingSupportConfig, "Configurations_Support");
        }

        private void LoadHangerModelData(ModelDoc2 pModel, SWComponentBase swCompbase)
        {
            LoadBasicConfigModelData(pModel, swCompbase, EnumUtility.e_ConfigTypes.e_HangerConfig, "Configurations_Hanger");
        }

        /// <summary>
        /// Adds one configuration object per model configuration to swCompbase, each holding one
        /// property per base column. Column i is paired with values[i], so
        /// GetBaseConfigTableColumnName and LoadConfigBasicData must keep the same 15 entries in
        /// the same order.
        /// </summary>
        private void LoadBasicConfigModelData(ModelDoc2 pModel, SWComponentBase swCompbase, EnumUtility.e_ConfigTypes configType, string tableName)
        {
            List<string> columnNames = GetBaseConfigTableColumnName();
            SWObjectFactory factory = new SWObjectFactory();
            ConfigurationManager configMgr = pModel.ConfigurationManager;
            foreach (string configName in pModel.GetConfigurationNames() as string[])
            {
                // The manager is read once before the loop, so a null manager skips every
                // configuration and leaves the component with no configurations at all.
                if (configMgr == null)
                {
                    continue;
                }
                // Component ID is passed as empty and reducing as false, so every support or
                // hanger row stores an empty ComponentID and Reducing "0".
                List<string> values = LoadConfigBasicData(pModel, configMgr, configName, "", false);
                SWConfigBase config = factory.CreateSWConfiguration(configType);
                config.DBTableName = tableName;
                for (int i = 0; i < columnNames.Count; i++)
                {
                    SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingConfigProp);
                    property.PropertyName = columnNames[i];
                    property.PropValue = values[i];
                    config.InsertOneConfigProperty(property);
                }
                swCompbase.InsertOneCompConfig(config);
            }
        }

        /// <summary>
        /// Loads one model into SWCompManager. It always returns 0, so callers learn about failures
        /// only through arrUnImportModel. CommandInProgress is saved first and restored in the
        /// finally block, whatever path the method takes.
        /// </summary>
        private int LoadOneModelData(string strPartPathName, string strRoutingLibPath, List<string> arrOpenningDoc, ref List<string> arrUnImportModel)
        {
            SldWorks swApp = SWApiUtility.GetSldWorks();
            bool oldCommandInProgress = false;
            ModelDoc2 model = null;
            bool openedHere = false;
            // Without a running SolidWorks session nothing is loaded and nothing is reported in
            // arrUnImportModel.
            if (swApp == null)
            {
                return 0;
            }
            // Any exception in this block is absorbed and the method still returns 0. A model read
            // with a component type of 0 or less, or one that throws, is added to arrUnImportModel.
            try
            {
                oldCommandInProgress = swApp.CommandInProgress;
                // When connected, the first already-open document replaces the requested path, so
                // the loop works on the open document and not on the file passed in.
                if (SWApiUtility.IsSWConnectedOrUES(false) && arrOpenningDoc.Count() > 0)
                {
                    strPartPathName = arrOpenningDoc[0];
                }
                // A path already in the open-document list is taken from the session instead of
                // being opened, and openedHere stays false so it is neither closed nor released
                // afterwards.
                if (!arrOpenningDoc.Contains(strPartPathName))
                {
                    int errors = 0;
                    int warnings = 0;
                    bool isModelFile = true;
                    // A path without a dot gives LastIndexOf -1, Substring(-1) throws, and the
                    // catch block records the path as not imported.
                    int extIndex = strPartPathName.LastIndexOf(".");
                    string extension = strPartPathName.Substring(extIndex);
                    // Files with any other extension leave model null. They are skipped without
                    // being added to arrUnImportModel.
                    if (!extension.ToLower().Equals(".sldasm") && !extension.ToLower().Equals(".sldprt"))
                    {
                        isModelFile = false;
                    }
                    if (strPartPathName.ToLower().Contains(".sldasm") & isModelFile)
                    {
                        swApp.CommandInProgress = true;
                        openedHere = true;
                        model = swApp.OpenDoc6(strPartPathName, (int)swDocumentTypes_e.swDocASSEMBLY, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref errors, ref warnings);
                    }
                    else if (isModelFile)
                    {
                        swApp.CommandInProgress = true;
                        openedHere = true;
                        model = swApp.OpenDoc6(strPartPathName, (int)swDocumentTypes_e.swDocPART, (int)swOpenDocOptions_e.swOpenDocOptions_Silent, "", ref errors, ref warnings);
                    }
                }
                else
                {
                    // The document is looked up by full path among the documents the session
                    // already has open.
                    model = AdminToolUtility.ActiveOpenningDocument(strPartPathName);
                    openedHere = false;
                }
                if (model != null)
                {
                    int compType = 0;
                    int compSubType = 0;
                    AdminToolUtility.GetComponentTypeAndSubType(model, out compType, out compSubType);
                    // A component type of 0 means GetComponentTypeAndSubType found no usable type,
                    // so the model goes to the not-imported list.
                    if (compType > 0)
                    {
                        int routeType = 0;
                        int routeSubType = 0;
                        AdminToolUtility.GetComponentRouteTypeAndSubType(model, out routeType, out routeSubType);
                        // Type 1 and type 25 override whatever route type the model reported,
                        // forcing route type 1 and 2 respectively.
                        if (compType == 1)
                        {
                            routeType = 1;
                        }
                        if (compType == 25)
                        {
                            routeType = 2;
                        }
                        // The component is registered with SWCompManager once its data is loaded.
                        // The callers later collect every model loaded in the loop through
                        // GetAllSWComponent.
                        SWComponentBase component = GenerateOneSWComponent(strPartPathName, routeType, routeSubType, compType, compSubType);
                        FillOneSWComponentData(model, strRoutingLibPath, component);
                        // Each type runs its own loader after the shared Components fields are
                        // filled. A type with no case here keeps only those shared fields.
                        switch (component.ComponentType)
                        {
                            case EnumUtility.e_ComponentTypes.e_Pipe:
                                LoadPipeModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Tube:
                                LoadTubeModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Elbow:
                                LoadElbowModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Gasket:
                                LoadGasketModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Adapter:
                                LoadAdapterModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Tee:
                                LoadTeeModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Reducer:
                                LoadReducerModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Flange:
                                LoadFlangeModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Cross:
                                LoadCrossModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Support:
                                LoadSupportModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Olet:
                                LoadOletModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Hanger:
                                LoadHangerModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_OtherFittings:
                                LoadFittingModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Valves:
                                LoadValvesModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Equipment:
                                LoadEquipmentModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_AssemblyFitting:
                                LoadAssemblyFittingModelData(model, component);
                                break;
                            case EnumUtility.e_ComponentTypes.e_Nipple:
                                LoadNippleModelData(model, component);
                                break;
                        }
                        SWCompManager.CreateInstance().InsertOneSWComponent(component);
                    }
                    else
                    {
                        arrUnImportModel.Add(strPartPathName);
                    }
                }
                // Only documents this method opened are closed. When connected, CloseDoc is given
                // just the file name after the last backslash; otherwise it gets the full path.
                if (openedHere)
                {
                    if (SWApiUtility.IsSWConnectedOrUES(false))
                    {
                        int slashIndex = strPartPathName.LastIndexOf("\\");
                        strPartPathName = strPartPathName.Substring(slashIndex + 1);
                    }
                    swApp.CloseDoc(strPartPathName);
                }
            }
            catch
            {
                arrUnImportModel.Add(strPartPathName);
            }
            finally
            {
                // The COM reference is released only for documents opened here, so documents the
                // user already had open keep their reference.
                if (model != null & openedHere)
                {
                    Marshal.ReleaseComObject(model);
                }
                if (swApp != null)
                {
                    swApp.CommandInProgress = oldCommandInProgress;
                }
            }
            return 0;
        }

        /// <summary>
        /// Full reload: removes the data from every table except Component_Type and
        /// Component_SubType, loads each model, then passes every loaded component to
        /// InsertOneNewSWComponent. It returns 0 when finished and -100 when cancelled.
        /// </summary>
        public int NewLoadAllSWComponent(string strRoutingLibPath, BackgroundWorker worker, List<string> arrExistTypeComponent)
        {
            SWCompManager compManager = SWCompManager.CreateInstance();
            compManager.ClearAllSWComponent();
            c_PipingLibSQLiteMgr sqliteMgr = new c_PipingLibSQLiteMgr();
            string dataBasePath = PipingDBUtility.GetDataBasePathName();
            sqliteMgr.SetDataBaseSource(dataBasePath);
            string[] tableNames;
            sqliteMgr.GetDataBaseAllTableNames(out tableNames);
            List<string> tablesToClear = new List<string>();
            // Component_Type and Component_SubType are kept, so the lookup data for types and
            // subtypes survives the reload.
            for (int i = 0; i < tableNames.Length; i++)
            {
                if (!tableNames[i].Equals("Component_Type") && !tableNames[i].Equals("Component_SubType"))
                {
                    tablesToClear.Add(tableNames[i]);
                }
            }
            sqliteMgr.ClearAllTablesData(tablesToClear.ToArray());
            List<string> openDocs;
            AdminToolUtility.GetAllOpenningDocument(out openDocs);
            List<string> components = null;
            // A non-empty caller list replaces a scan of the routing library, so only those paths
            // are loaded.
            if (arrExistTypeComponent != null && arrExistTypeComponent.Count > 0)
            {
                components = arrExistTypeComponent;
            }
            else
            {
                components = AdminToolUtility.GetDesignlibraryComponents(strRoutingLibPath);
            }
            int count = components.Count;
            List<string> unImportModels = new List<string>();
            // A cancel returns -100 after the tables were emptied and before the
            // InsertOneNewSWComponent pass, so none of this run's components are handed on.
            for (int i = 0; i < count; i++)
            {
                if (worker.CancellationPending)
                {
                    return -100;
                }
                ProgressBarStatusMessage message = new ProgressBarStatusMessage();
                message.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
                message.ModelPathName = components[i];
                // Progress is (i + 1) * 100 / count in integer arithmetic; with 3 models it
                // reports 33, 66 and 100. An empty list never enters the loop, so there is no
                // division by zero.
                worker.ReportProgress((i + 1) * 100 / count, message);
                Thread.Sleep(20);
                LoadOneModelData(components[i], strRoutingLibPath, openDocs, ref unImportModels);
            }
            // LoadOneModelData registers each model through InsertOneSWComponent, so this list
            // holds every model that loaded with a positive component type.
            List<SWComponentBase> loaded = compManager.GetAllSWComponent();
            for (int i = 0; i < loaded.Count; i++)
            {
                compManager.InsertOneNewSWComponent(loaded[i]);
            }
            ProgressBarStatusMessage finalMessage = new ProgressBarStatusMessage();
            finalMessage.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
            finalMessage.arrUnImportModel = unImportModels;
            // The final report carries the not-imported paths instead of a model name, for the
            // caller to show.
            worker.ReportProgress(100, finalMessage);
            Thread.Sleep(20);
            return 0;
        }

        /// <summary>
        /// Reload for connected sessions. It falls back to AskAndLoadAll when the Components table
        /// is empty or null. Otherwise every database row whose name matches a given path is queued
        /// for removal, and every path is loaded again as new.
        /// </summary>
        public int UpdateLoadAllSWConnectedComponents(string strRoutingLibPath, BackgroundWorker worker, List<string> arrExistTypeComponent)
        {
            SWCompManager compManager = SWCompManager.CreateInstance();
            compManager.ClearAllSWComponent();
            DataTable componentTable = GetDataBaseAllComponent();
            if (componentTable == null || componentTable.Rows.Count == 0)
            {
                return AskAndLoadAll(strRoutingLibPath, worker, arrExistTypeComponent);
            }
            List<string> components = null;
            if (arrExistTypeComponent != null && arrExistTypeComponent.Count > 0)
            {
                components = arrExistTypeComponent;
            }
            else
            {
                components = AdminToolUtility.GetDesignlibraryComponents(strRoutingLibPath);
            }
            List<string> newComponents;
            List<SWComponentBase> removeComponents;
            // SeparateConectedSWComponents puts every path in newComponents, so total equals
            // components.Count.
            SeparateConectedSWComponents(components, componentTable, out newComponents, out removeComponents);
            int total = newComponents.Count;
            int progress = 1;
            List<string> openDocs;
            AdminToolUtility.GetAllOpenningDocument(out openDocs);
            List<string> unImportModels = new List<string>();
            // Removals are queued before any model is loaded, so a cancel during loading leaves
            // them queued.
            for (int i = 0; i < removeComponents.Count; i++)
            {
                compManager.InsertOneRemoveSWComponent(removeComponents[i]);
            }
            for (int i = 0; i < newComponents.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    return -100;
                }
                ProgressBarStatusMessage message = new ProgressBarStatusMessage();
                message.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
                message.ModelPathName = newComponents[i];
                // progress starts at 1, so with 4 models the reports are 25, 50, 75 and 100.
                worker.ReportProgress(progress * 100 / total, message);
                progress++;
                Thread.Sleep(20);
                LoadOneModelData(newComponents[i], strRoutingLibPath, openDocs, ref unImportModels);
            }
            List<SWComponentBase> loaded = compManager.GetAllSWComponent();
            for (int i = 0; i < loaded.Count; i++)
            {
                compManager.InsertOneNewSWComponent(loaded[i]);
            }
            compManager.ClearSWComponent();
            loaded.Clear();
            ProgressBarStatusMessage finalMessage = new ProgressBarStatusMessage();
            finalMessage.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
            finalMessage.arrUnImportModel = unImportModels;
            worker.ReportProgress(100, finalMessage);
            Thread.Sleep(20);
            return 0;
        }

        /// <summary>
        /// Incremental update. Paths are sorted against the Components table into new (no row),
        /// updated (timestamp differs) and removed (row with no path). Once the user confirms, new
        /// models are loaded and inserted, updated models are loaded and inserted as updates, and
        /// then removals are queued. Returns -1 on refusal and -100 on cancel.
        /// </summary>
        public int UpdateLoadAllSWComponent(string strRoutingLibPath, BackgroundWorker worker, List<string> arrExistTypeComponent)
        {
            SWCompManager compManager = SWCompManager.CreateInstance();
            compManager.ClearAllSWComponent();
            DataTable componentTable = GetDataBaseAllComponent();
            if (componentTable == null || componentTable.Rows.Count == 0)
            {
                return AskAndLoadAll(strRoutingLibPath, worker, arrExistTypeComponent);
            }
            List<string> components = null;
            bool givenComponents = false;
            if (arrExistTypeComponent != null && arrExistTypeComponent.Count > 0)
            {
                components = arrExistTypeComponent;
                givenComponents = true;
            }
            else
            {
                components = AdminToolUtility.GetDesignlibraryComponents(strRoutingLibPath);
            }
            List<string> newComponents;
            List<string> updateComponents;
            List<SWComponentBase> removeComponents;
            SeparateSWComponent(components, componentTable, out newComponents, out updateComponents, out removeComponents);
            // With a caller-supplied list, every database row outside that list would be
            // classified as removed, so removals are only computed for a full library scan.
            if (givenComponents)
            {
                removeComponents.Clear();
            }
            // The user confirms the new, update and remove lists; a refusal loads nothing, as in
            // AskAndLoadAll.
            if (!ShowMessageToUser(newComponents, updateComponents, removeComponents))
            {
                return -1;
            }
            // One counter spans both loops. With 2 new and 3 updated models the reports are 20,
            // 40, 60, 80 and 100.
            int total = newComponents.Count + updateComponents.Count;
            int progress = 1;
            List<string> openDocs;
            AdminToolUtility.GetAllOpenningDocument(out openDocs);
            List<string> unImportModels = new List<string>();
            for (int i = 0; i < newComponents.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    return -100;
                }
                ProgressBarStatusMessage message = new ProgressBarStatusMessage();
                message.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
                message.ModelPathName = newComponents[i];
                worker.ReportProgress(progress * 100 / total, message);
                progress++;
                Thread.Sleep(20);
                LoadOneModelData(newComponents[i], strRoutingLibPath, openDocs, ref unImportModels);
            }
            List<SWComponentBase> loaded = compManager.GetAllSWComponent();
            for (int i = 0; i < loaded.Count; i++)
            {
                compManager.InsertOneNewSWComponent(loaded[i]);
            }
            // ClearSWComponent runs before the update loop, and the update loop's results are then
            // read back through GetAllSWComponent and passed to InsertOneUpdateSWComponent.
            compManager.ClearSWComponent();
            loaded.Clear();
            for (int i = 0; i < updateComponents.Count; i++)
            {
                if (worker.CancellationPending)
                {
                    return -100;
                }
                ProgressBarStatusMessage message = new ProgressBarStatusMessage();
                message.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
                message.ModelPathName = updateComponents[i];
                worker.ReportProgress(progress * 100 / total, message);
                progress++;
                Thread.Sleep(20);
                LoadOneModelData(updateComponents[i], strRoutingLibPath, openDocs, ref unImportModels);
            }
            // A cancel during the update loop returns before this point, so new components are
            // already inserted while updates and removals are not.
            loaded = compManager.GetAllSWComponent();
            for (int i = 0; i < loaded.Count; i++)
            {
                compManager.InsertOneUpdateSWComponent(loaded[i]);
            }
            compManager.ClearSWComponent();
            // Removals are queued last, after both load passes have finished.
            for (int i = 0; i < removeComponents.Count; i++)
            {
                compManager.InsertOneRemoveSWComponent(removeComponents[i]);
            }
            ProgressBarStatusMessage finalMessage = new ProgressBarStatusMessage();
            finalMessage.Message = RTCSResource.LoadResource("CMM_ProgressBar_LoadDataStr");
            finalMessage.arrUnImportModel = unImportModels;
            worker.ReportProgress(100, finalMessage);
            Thread.Sleep(20);
            return 0;
        }

        /// <summary>
        /// Asks whether to run a full reload when the database has no components. Yes is the
        /// default button; answering No returns -1 without touching the database.
        /// </summary>
        private int AskAndLoadAll(string strRoutingLibPath, BackgroundWorker worker, List<string> arrExistTypeComponent)
        {
            string text = RTCSResource.LoadResource("Admin_Import_NoDataFound");
            string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
            int result = -1;
            if (System.Windows.MessageBox.Show(text, caption, System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Asterisk, System.Windows.MessageBoxResult.Yes) == System.Windows.MessageBoxResult.Yes)
            {
                result = NewLoadAllSWComponent(strRoutingLibPath, worker, arrExistTypeComponent);
            }
            return result;
        }

        /// <summary>
        /// Builds a component that only identifies a database row for removal, or returns null when
        /// no row matches. The row must match on both short name and library-relative path,
        /// compared case-insensitively, and the first match wins.
        /// </summary>
        public static SWComponentBase GenerateRemoveComponent(string strFileName)
        {
            SWComponentBase component = null;
            DataTable componentTable = AdminToolUtility.GetComponentsDataTable();
            string shortName = AdminToolUtility.GetModelShortNameFromFullPathName(strFileName);
            // Strips the library root plus one separator; with root "C:\Lib" and file
            // "C:\Lib\Pipes\a.sldprt" the relative path is "Pipes\a.sldprt". A file name shorter
            // than the root plus one character makes Substring throw.
            string relativePath = strFileName.Substring(PipingDBUtility.RoutingLibraryPath.Length + 1);
            for (int i = 0; i < componentTable.Rows.Count; i++)
            {
                DataRow row = componentTable.Rows[i];
                if (shortName.Equals(row["ComponentName"].ToString(), StringComparison.InvariantCultureIgnoreCase) && relativePath.Equals(row["Path"].ToString(), StringComparison.InvariantCultureIgnoreCase))
                {
                    SWObjectFactory factory = new SWObjectFactory();
                    component = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_NoDefine);
                    component.DBTableName = "Components";
                    AddCompProperty(factory, component, "ComponentName", shortName);
                    AddCompProperty(factory, component, "ComponentType", row["ComponentType"].ToString());
                    AddCompProperty(factory, component, "ID", row["ID"].ToString());
                    break;
                }
            }
            return component;
        }

        private static void AddCompProperty(SWObjectFactory factory, SWComponentBase component, string name, string value)
        {
            SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
            property.PropertyName = name;
            property.PropValue = value;
            component.InsertOneCompProperty(property);
        }

        /// <summary>
        /// Opens the configured SQLite database on each call and returns the whole Components
        /// table.
        /// </summary>
        public DataTable GetDataBaseAllComponent()
        {
            c_PipingLibSQLiteMgr sqliteMgr = new c_PipingLibSQLiteMgr();
            string dataBasePath = PipingDBUtility.GetDataBasePathName();
            sqliteMgr.SetDataBaseSource(dataBasePath);
            return sqliteMgr.GetTableData("Components");
        }

        /// <summary>
        /// Builds a removal marker for a row: an e_NoDefine component in the Components table that
        /// carries the row's name, type and ID.
        /// </summary>
        private SWComponentBase CreateRemoveComponent(DataRow row, string componentName)
        {
            SWObjectFactory factory = new SWObjectFactory();
            SWComponentBase component = factory.CreateSWComponent(EnumUtility.e_ComponentTypes.e_NoDefine);
            component.DBTableName = "Components";
            AddCompProperty(factory, component, "ComponentName", componentName);
            AddCompProperty(factory, component, "ComponentType", row["ComponentType"].ToString());
            AddCompProperty(factory, component, "ID", row["ID"].ToString());
            AddCompProperty(factory, component, "ComponentType", row["ComponentType"].ToString());
            return component;
        }

        /// <summary>
        /// Every database row whose ComponentName matches a short name of any given path,
        /// case-insensitively and ignoring the path, is added to arrRemoveComp. Every given path is
        /// then copied into arrNewComp, so matching components are removed and loaded again. Always
        /// returns 0.
        /// </summary>
        private int SeparateConectedSWComponents(List<string> arrComponent, DataTable compDt, out List<string> arrNewComp, out List<SWComponentBase> arrRemoveComp)
        {
            arrNewComp = new List<string>();
            arrRemoveComp = new List<SWComponentBase>();
            for (int i = 0; i < compDt.Rows.Count; i++)
            {
                string componentName = compDt.Rows[i]["ComponentName"].ToString();
                bool found = false;
                for (int j = 0; j < arrComponent.Count; j++)
                {
                    if (AdminToolUtility.GetModelShortNameFromFullPathName(arrComponent[j]).Equals(componentName, StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    arrRemoveComp.Add(CreateRemoveComponent(compDt.Rows[i], componentName));
                }
            }
            for (int i = 0; i < arrComponent.Count; i++)
            {
                arrNewComp.Add(arrComponent[i]);
            }
            return 0;
        }

        /// <summary>
        /// Compares each path with the Components rows by short name and relative path, ignoring
        /// case. A path with no row becomes new. A path whose row has a stored timestamp different
        /// from the file's modified time becomes updated. Rows that no path matches become
        /// removals. Always returns 0.
        /// </summary>
        private int SeparateSWComponent(List<string> arrComponent, DataTable compDt, out List<string> arrNewComp, out List<string> arrUpdateComp, out List<SWComponentBase> arrRemoveComp)
        {
            arrNewComp = new List<string>();
            arrUpdateComp = new List<string>();
            arrRemoveComp = new List<SWComponentBase>();
            for (int i = 0; i < arrComponent.Count; i++)
            {
                string fullPath = arrComponent[i];
                string shortName = AdminToolUtility.GetModelShortNameFromFullPathName(fullPath);
                // Every path must start with RoutingLibraryPath followed by one separator,
                // otherwise the computed relative path is wrong or Substring throws.
                string relativePath = fullPath.Substring(PipingDBUtility.RoutingLibraryPath.Length + 1);
                bool exists = false;
                bool modified = false;
                for (int j = 0; j < compDt.Rows.Count; j++)
                {
                    string rowName = compDt.Rows[j]["ComponentName"].ToString();
                    string rowPath = compDt.Rows[j]["Path"].ToString();
                    if (rowName.Equals(shortName, StringComparison.InvariantCultureIgnoreCase) && rowPath.Equals(relativePath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        exists = true;
                        string timeStamp = compDt.Rows[j]["TimeStamp"].ToString();
                        // A row with an empty TimeStamp counts as existing and unchanged, so it is
                        // neither reloaded nor updated.
                        if (timeStamp.Equals(""))
                        {
                            break;
                        }
                        string fileTime = myDateTimeUtility.GetFileModifiedTime(fullPath);
                        // CompareDateTime returning 0 means the stored and current times agree, so
                        // the model is left alone.
                        if (myDateTimeUtility.CompareDateTime(timeStamp, fileTime) == 0)
                        {
                            break;
                        }
                        modified = true;
                        break;
                    }
                }
                // A path that appears twice in the list is added twice, because each entry is
                // classified on its own.
                if (!exists)
                {
                    arrNewComp.Add(arrComponent[i]);
                }
                if (modified)
                {
                    arrUpdateComp.Add(arrComponent[i]);
                }
            }
            // Second pass: the reverse match finds rows whose model is no longer among the given
            // paths.
            for (int i = 0; i < compDt.Rows.Count; i++)
            {
                string rowName = compDt.Rows[i]["ComponentName"].ToString();
                string rowPath = compDt.Rows[i]["Path"].ToString();
                bool found = false;
                for (int j = 0; j < arrComponent.Count; j++)
                {
                    string fullPath = arrComponent[j];
                    string shortName = AdminToolUtility.GetModelShortNameFromFullPathName(fullPath);
                    string relativePath = fullPath.Substring(PipingDBUtility.RoutingLibraryPath.Length + 1);
                    if (shortName.Equals(rowName, StringComparison.InvariantCultureIgnoreCase) && relativePath.Equals(rowPath, StringComparison.InvariantCultureIgnoreCase))
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    arrRemoveComp.Add(CreateRemoveComponent(compDt.Rows[i], rowName));
                }
            }
            return 0;
        }

        /// <summary>
        /// Shows the new, updated and removed names in ImportStatusWin and returns true only if the
        /// user accepts. When all three lists are empty it shows a "no update" message and returns
        /// false, so UpdateLoadAllSWComponent returns -1 without loading anything.
        /// </summary>
        private bool ShowMessageToUser(List<string> arrNewComp, List<string> arrUpdateComp, List<SWComponentBase> arrRemoveComp)
        {
            bool accepted = false;
            if (arrNewComp.Count > 0 || arrUpdateComp.Count > 0 || arrRemoveComp.Count > 0)
            {
                List<string> lines = new List<string>();
                if (arrNewComp.Count > 0)
                {
                    lines.Add(RTCSResource.LoadResource("Admin_Import_StatusWinNewList"));
                    for (int i = 0; i < arrNewComp.Count; i++)
                    {
                        lines.Add(AdminToolUtility.GetModelShortNameFromFullPathName(arrNewComp[i]));
                    }
                }
                if (arrUpdateComp.Count > 0)
                {
                    lines.Add(RTCSResource.LoadResource("Admin_Import_StatusWinUpdateList"));
                    for (int i = 0; i < arrUpdateComp.Count; i++)
                    {
                        lines.Add(AdminToolUtility.GetModelShortNameFromFullPathName(arrUpdateComp[i]));
                    }
                }
                if (arrRemoveComp.Count > 0)
                {
                    lines.Add(RTCSResource.LoadResource("Admin_Import_StatusWinRemoveList"));
                    for (int i = 0; i < arrRemoveComp.Count; i++)
                    {
                        // Removal entries carry no path, so the list shows their stored
                        // ComponentName property; entries without that property are skipped.
                        SWCommonBaseProperty nameProperty = arrRemoveComp[i].GetCompPropertyByName("ComponentName");
                        if (nameProperty != null)
                        {
                            lines.Add(nameProperty.PropValue);
                        }
                    }
                }
                // The window runs on its own STA thread and Join blocks until it closes. The
                // result comes back through the same list, because ShowStatusWin appends "1" or
                // "0" to it.
                Thread statusThread = new Thread(new ParameterizedThreadStart(ShowStatusWin));
                statusThread.SetApartmentState(ApartmentState.STA);
                statusThread.Start(lines);
                statusThread.Join();
                // The appended flag is the last element, read after Join, so it cannot be confused
                // with the name lines added before the thread started.
                if (lines[lines.Count - 1].Equals("1"))
                {
                    accepted = true;
                }
            }
            else
            {
                string text = RTCSResource.LoadResource("Admin_Import_NoUpdateStr");
                string caption = RTCSResource.LoadResource("CMM_MessageBox_Caption");
                System.Windows.MessageBox.Show(text, caption);
            }
            return accepted;
        }

        /// <summary>
        /// Thread entry point for the status window; the parameter must be the List&lt;string&gt;
        /// of lines built by ShowMessageToUser.
        /// </summary>
        private void ShowStatusWin(object arrComp)
        {
            bool accepted = ImportStatusWin.ShowMe((List<string>)arrComp);
            string result = "0";
            if (accepted)
            {
                result = "1";
            }
            ((List<string>)arrComp).Add(result);
        }

        /// <summary>
        /// Creates the Components record for one model: 15 column names paired by index with 15
        /// values. DocumentType is always 0, TimeStamp is the file's modified time, and UpdateTime
        /// and ModifiedTime are both the current time. Description, Comment, IsogenSkey,
        /// RouteOnDrop and SwDocID start empty for FillOneSWComponentData to fill.
        /// </summary>
        private SWComponentBase GenerateOneSWComponent(string strModelPath, int iRouteType, int iRouteSubType, int iCompType, int iCompSubType)
        {
            int documentType = 0;
            string compTypeName = "";
            string compSubTypeName = "";
            AdminToolUtility.GetStringCompTypeAndSubTypeUserName(iCompType, iCompSubType, out compTypeName, out compSubTypeName);
            string routeTypeName = "";
            string routeSubTypeName = "";
            AdminToolUtility.GetStringRouteTypeAndSubType(iRouteType, iRouteSubType, out routeTypeName, out routeSubTypeName);
            string timeStamp = myDateTimeUtility.GetFileModifiedTime(strModelPath);
            string updateTime = myDateTimeUtility.ConvertToStringFromDateTime(DateTime.Now, myDateTimeUtility.m_strTimeFormat);
            string modifiedTime = myDateTimeUtility.ConvertToStringFromDateTime(DateTime.Now, myDateTimeUtility.m_strTimeFormat);
            int slashIndex = strModelPath.LastIndexOf("\\");
            // ComponentName is the text after the last backslash, extension included; a path with
            // no backslash is used whole.
            string componentName = strModelPath.Substring(slashIndex + 1);

            List<string> columnNames = new List<string>
            {
                "ComponentName", "DocumentType", "Path", "RouteType", "RouteSubType", "ComponentType", "ComponentSubType",
                "Description", "Comment", "TimeStamp", "UpdateTime", "ModifiedTime", "IsogenSkey", "RouteOnDrop", "SwDocID"
            };
            List<string> values = new List<string>
            {
                componentName, documentType.ToString(), strModelPath, routeTypeName, routeSubTypeName, compTypeName, compSubTypeName,
                "", "", timeStamp, updateTime, modifiedTime, "", "", ""
            };

            SWObjectFactory factory = new SWObjectFactory();
            // The factory creates the component subclass from the database type number, and
            // LoadOneModelData's switch relies on this to pick the type-specific loader.
            EnumUtility.e_ComponentTypes componentType = AdminToolUtility.GetCompTypeByDataBaseEnum(iCompType);
            SWComponentBase component = factory.CreateSWComponent(componentType);
            component.DBTableName = "Components";
            for (int i = 0; i < columnNames.Count; i++)
            {
                AddCompProperty(factory, component, columnNames[i], values[i]);
            }
            return component;
        }

        /// <summary>
        /// Returns the index of the first exact, case-sensitive match, or -1 when the name is
        /// absent.
        /// </summary>
        private int GetBasicColumnIndex(List<string> arrTableColumnName, string strBasicName)
        {
            for (int i = 0; i < arrTableColumnName.Count; i++)
            {
                if (arrTableColumnName[i].Equals(strBasicName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Column order must match the value order built in LoadConfigBasicData, because the two
        /// lists are paired by index.
        /// </summary>
        private List<string> GetBaseConfigTableColumnName()
        {
            return new List<string>
            {
                "ConfigName", "ComponentID", "ModelID", "PartNumber", "ComponentClass", "ComponentSchedule", "SectionType",
                "Size1", "Material", "Manufacturer", "Reducing", "TemperatureMin", "TemperatureMax", "PressureMin", "PressureMax"
            };
        }

        /// <summary>
        /// Returns 15 values for one configuration, in the column order of
        /// GetBaseConfigTableColumnName. Part number, class and schedule come from configuration
        /// parameters, with fallbacks parsed from the configuration name. Size1 is "0", Reducing
        /// follows isReducing, and every other column is empty.
        /// </summary>
        private List<string> LoadConfigBasicData(ModelDoc2 pModel, ConfigurationManager pConfigMgr, string strConfigName, string strCompID, bool isReducing)
        {
            List<string> values = new List<string>();
            values.Add(strConfigName);
            values.Add(strCompID);
            // The ModelID column is left empty here.
            values.Add("");
            string partNumber = strConfigName;
            string componentClass = "";
            string schedule = "";
            string reducing = isReducing ? "1" : "0";
            object paramNames = null;
            object paramValues = null;
            // Parameter names are lower-cased before comparison, so matching is case-insensitive.
            // When the same property appears more than once, the last one wins.
            pConfigMgr.GetConfigurationParams(strConfigName, out paramNames, out paramValues);
            if (paramValues != null)
            {
                string[] names = paramNames as string[];
                string[] valueArray = paramValues as string[];
                for (int i = 0; i < names.Length; i++)
                {
                    string name = names[i].ToLower();
                    if (name.Equals("$prp@swbompartno"))
                    {
                        partNumber = valueArray[i];
                    }
                    if (name.Equals("$prp@class"))
                    {
                        componentClass = valueArray[i];
                    }
                    // Besides the exact "$prp@schedule number", any parameter whose name contains
                    // "@schedule number" also counts as the schedule.
                    if (name.Equals("$prp@schedule number") || name.Contains("@schedule number"))
                    {
                        schedule = valueArray[i];
                    }
                }
            }
            // A schedule of "" or "0" falls back to parsing the configuration name, first with the
            // "Schedule" filter and then with "Sch" if that finds nothing.
            if (schedule.Equals("") || schedule.Equals("0"))
            {
                ParseConfigNameBase parser = new ParseNormalConfigName();
                schedule = parser.ParseConfigNameFromFilter("Schedule", strConfigName);
                if (schedule.Equals(""))
                {
                    schedule = parser.ParseConfigNameFromFilter("Sch", strConfigName);
                }
            }
            // The class falls back to parsing "Class" from the configuration name only when no
            // "$prp@class" parameter was found.
            if (componentClass.Equals(""))
            {
                componentClass = new ParseNormalConfigName().ParseConfigNameFromFilter("Class", strConfigName);
            }
            // From here the order must stay PartNumber, ComponentClass, ComponentSchedule,
            // SectionType, Size1, Material, Manufacturer, Reducing and then the four temperature
            // and pressure limits.
            values.Add(partNumber);
            values.Add(componentClass);
            values.Add(schedule);
            values.Add("");
            values.Add("0");
            values.Add("");
            values.Add("");
            values.Add(reducing);
            values.Add("");
            values.Add("");
            values.Add("");
            values.Add("");
            return values;
        }

        /// <summary>
        /// Fills in the Components fields that GenerateOneSWComponent left blank, using the model's
        /// file-level custom properties, and makes Path relative to strRoutingLibPath. When
        /// connected it also stores the document ID. The component must already have every named
        /// property, because each lookup result is dereferenced without a null check. Always
        /// returns 0.
        /// </summary>
        private int FillOneSWComponentData(ModelDoc2 pModel, string strRoutingLibPath, SWComponentBase oneSWComp)
        {
            string description = "";
            string comment = "";
            string isogenSkey = "";
            string routeOnDrop = "";
            ModelDocExtension extension = pModel.Extension;
            if (extension != null)
            {
                // An empty configuration name selects the file-level custom properties, and the
                // true argument requests evaluated values.
                CustomPropertyManager propertyManager = extension.get_CustomPropertyManager("");
                if (propertyManager != null)
                {
                    string resolved;
                    propertyManager.Get3("IsogenSkey", true, out isogenSkey, out resolved);
                    propertyManager.Get3("RouteOnDrop", true, out routeOnDrop, out resolved);
                    propertyManager.Get3("Component Description", true, out description, out resolved);
                    propertyManager.Get3("Component Comment", true, out comment, out resolved);
                }
            }
            // If the extension or property manager is null, the four fields are written as empty
            // strings.
            oneSWComp.GetCompPropertyByName("IsogenSkey").PropValue = isogenSkey;
            SWCommonBaseProperty pathProperty = oneSWComp.GetCompPropertyByName("Path");
            pathProperty.PropValue = FileApiUtility.GetRoutingRelativePath(pathProperty.PropValue, strRoutingLibPath);
            oneSWComp.GetCompPropertyByName("RouteOnDrop").PropValue = routeOnDrop;
            oneSWComp.GetCompPropertyByName("Description").PropValue = description;
            oneSWComp.GetCompPropertyByName("Comment").PropValue = comment;
            int routeType = SWApiUtility.GetRouteType();
            // In a connected session the document ID comes from the PLM ID of the model when
            // batch-save upload is on, and otherwise from uploading the model.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                string docId = "67890";
                if (SWApiUtility.bUploadFilesByBatchSave)
                {
                    string modelPath = "";
                    SWApiUtility.GetModelFullPathName(out modelPath);
                    SWApiUtility.GetFilePLMID(ref modelPath, out docId);
                }
                else
                {
                    SWApiUtility.UploadModelTo3DExperience(out docId);
                }
                // An empty ID leaves SwDocID empty and skips the library update.
                if (docId.Length != 0)
                {
                    oneSWComp.GetCompPropertyByName("SwDocID").PropValue = docId;
                    // Only route type 3 records the model's file name and ID in the routing
                    // component library.
                    if (routeType == 3)
                    {
                        string componentLibPath = "";
                        RoutingOptionUtility.GetRoutingCompLibPath(out componentLibPath);
                        string modelName = "";
                        SWApiUtility.GetModelFullPathName(out modelName);
                        int slashIndex = modelName.LastIndexOf("\\");
                        modelName = modelName.Substring(slashIndex + 1);
                        SWApiUtility.AddPLMIDToComponentLibrary(componentLibPath, modelName, docId);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// GetModelCPoint and GetModelACPoint differ only in the lower-case feature type name they
        /// pass to the shared reader.
        /// </summary>
        private List<SWCPoint> GetModelCPoint(ModelDoc2 pModelDoc2)
        {
            return GetModelConnectionPoints(pModelDoc2, "connectionpoint");
        }

        private List<SWCPoint> GetModelACPoint(ModelDoc2 pModelDoc2)
        {
            return GetModelConnectionPoints(pModelDoc2, "assemblyconnectionpoint");
        }

        /// <summary>
        /// Collects the model's features of the given type as SWCPoint objects, each carrying its
        /// name, port ID and route diameter.
        /// </summary>
        private List<SWCPoint> GetModelConnectionPoints(ModelDoc2 pModelDoc2, string featureTypeName)
        {
            List<SWCPoint> points = new List<SWCPoint>();
            // Any exception ends the scan and returns the points collected so far; a null model or
            // feature manager returns an empty list.
            try
            {
                if (pModelDoc2 != null)
                {
                    FeatureManager featureManager = pModelDoc2.FeatureManager;
                    if (featureManager != null)
                    {
                        int featureCount = featureManager.GetFeatureCount(false);
                        object[] features = featureManager.GetFeatures(false) as object[];
                        for (int i = 0; i < featureCount; i++)
                        {
                            Feature feature = features[i] as Feature;
                            // The type name is lower-cased and then compared exactly, so the
                            // argument must be all lower case.
                            if (!feature.GetTypeName2().ToLower().Equals(featureTypeName))
                            {
                                continue;
                            }
                            ConnectionPointFeatureData data = feature.GetDefinition() as ConnectionPointFeatureData;
                            SWObjectFactory factory = new SWObjectFactory();
                            SWCPoint point = factory.CreateSWCPoint();
                            // The point is added before its properties, so a throw while filling
                            // it leaves a partly filled point in the result.
                            points.Add(point);
                            AddCPointProperty(factory, point, "CPointName", data.Name2);
                            AddCPointProperty(factory, point, "CPointPortID", data.PortID);
                            // RouteDiameter is converted from inches to meters, so Size1 is stored
                            // in meters.
                            AddCPointProperty(factory, point, "Size1", SWApiUtility.ConvertTo(data.RouteDiameter, e_UnitType.e_Inch, e_UnitType.e_Meter).ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return points;
        }

        private static void AddCPointProperty(SWObjectFactory factory, SWCPoint point, string name, string value)
        {
            SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCPointProp);
            property.PropertyName = name;
            property.PropValue = value;
            point.InsertOneCPointProperty(property);
        }

        /// <summary>
        /// Tests whether paramName is the diameter of this connection point, either
        /// "Diameter@&lt;CPointName&gt;" or its translated form. translatedDiameterName caches the
        /// translation across calls: it is computed once, while still empty, from the part before
        /// "@" in the alternate name. actualCpointFeatName receives the point name when a diameter
        /// is considered.
        /// </summary>
        private bool GetDiameterAtCpoints(string paramName, SWCPoint oneCPoint, ref string translatedDiameterName, ref string actualCpointFeatName)
        {
            string diameterName = "Diameter";
            string fullName = diameterName + "@" + oneCPoint.GetPropertyByName("CPointName").PropValue;
            bool isDiameter = paramName.Contains(diameterName);
            // Example: for point "CPoint1" and parameter "Diameter@CPoint1", Contains succeeds,
            // the translation is skipped, and the case-insensitive comparison below returns true.
            if (!isDiameter && translatedDiameterName.Equals(string.Empty))
            {
                string alternateName = SWApiUtility.GetAlternateNameFromComponent(fullName);
                int atIndex = alternateName.IndexOf("@");
                // An alternate name without "@" gives IndexOf -1, and Substring(0, -1) throws.
                translatedDiameterName = alternateName.Substring(0, atIndex);
            }
            if (!isDiameter && !translatedDiameterName.Equals(string.Empty))
            {
                diameterName = translatedDiameterName;
                isDiameter = true;
            }
            // The Contains test is case-sensitive, while the final comparison below ignores case.
            if (isDiameter)
            {
                actualCpointFeatName = oneCPoint.GetPropertyByName("CPointName").PropValue;
                fullName = diameterName + "@" + actualCpointFeatName;
                if (paramName.Equals(fullName, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Finds the value of one of six known dimension names in the configuration parameters.
        /// Angles are parsed without unit conversion; lengths are converted from srcUnit to meters.
        /// An unknown feature name, or no matching parameter, returns an empty string.
        /// </summary>
        private string GetFeatureDimensionFromConfigParam(string[] strParams, string[] strValues, string featureName, e_UnitType srcUnit)
        {
            string resourceKey;
            bool isAngle = false;
            // Each known name is normalized to its canonical spelling and paired with a localized
            // resource key, so later matches work whatever case the caller used.
            if (featureName.Equals("InnerDiameter@PipeSketch", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "InnerDiameter@PipeSketch";
                resourceKey = "RTCW_FuncPoint_InnerDiameter_PipeSketch";
            }
            else if (featureName.Equals("OuterDiameter@PipeSketch", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "OuterDiameter@PipeSketch";
                resourceKey = "RTCW_FuncPoint_OuterDiameter_PipeSketch";
            }
            else if (featureName.Equals("NominalDiameter@FilterSketch", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "NominalDiameter@FilterSketch";
                resourceKey = "RTCW_FuncPoint_NominalDiameter_FilterSketch";
            }
            else if (featureName.Equals("BendRadius@ElbowArc", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "BendRadius@ElbowArc";
                resourceKey = "RTCW_FuncPoint_BendRadius_ElbowArc";
            }
            else if (featureName.Equals("BendAngle@ElbowArc", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "BendAngle@ElbowArc";
                resourceKey = "RTCW_FuncPoint_BendAngle_ElbowArc";
                isAngle = true;
            }
            else if (featureName.Equals("OD of branch pipe@PipeSketch", StringComparison.InvariantCultureIgnoreCase))
            {
                featureName = "OD of branch pipe@PipeSketch";
                resourceKey = "RTCW_FuncPoint_ODofBranchPipe_PipeSketch";
            }
            else
            {
                return string.Empty;
            }

            string result = string.Empty;
            // A parameter matches if it equals the localized text, the canonical name or the
            // component's alternate name, ignoring case; the first match wins.
            string alternateName = SWApiUtility.GetAlternateNameFromComponent(featureName);
            for (int i = 0; i < strParams.Length; i++)
            {
                if (strParams[i].Equals(RTCSResource.LoadResource(resourceKey), StringComparison.InvariantCultureIgnoreCase)
                    || strParams[i].Equals(featureName, StringComparison.InvariantCultureIgnoreCase)
                    || strParams[i].Equals(alternateName, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Only BendAngle sets isAngle, so an angle value is passed through as a number
                    // without conversion to meters.
                    if (isAngle)
                    {
                        result = Convert.ToString(SWApiUtility.ConvertToDouble(strValues[i], false));
                    }
                    else
                    {
                        result = SWApiUtility.ConvertTo(strValues[i], srcUnit, e_UnitType.e_Meter, false);
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the diameter at oneCPoint in meters, taken from the first parameter
        /// GetDiameterAtCpoints accepts, or "0" if none matches. The two ref strings pass through
        /// so the translated-name cache and the matched point name outlast the call.
        /// </summary>
        private string GetDiameterSizeAtGivenCpoint(string[] strParams, string[] strValues, SWCPoint oneCPoint, ref string translatedDiameterStr, ref string actualCpointFeatName, e_UnitType srcUnit)
        {
            string size = "0";
            for (int i = 0; i < strParams.Length; i++)
            {
                if (GetDiameterAtCpoints(strParams[i], oneCPoint, ref translatedDiameterStr, ref actualCpointFeatName))
                {
                    size = SWApiUtility.ConvertTo(strValues[i], srcUnit, e_UnitType.e_Meter, false);
                    break;
                }
            }
            return size;
        }

        /// <summary>
        /// Reads the port ID that GetModelConnectionPoints stored under CPointPortID; a point built
        /// elsewhere must carry that property.
        /// </summary>
        private string GetGivenCPointPortId(SWCPoint oneCPoint)
        {
            return oneCPoint.GetPropertyByName("CPointPortID").PropValue;
        }
    }
}
