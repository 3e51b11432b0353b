/*
 * Pushes piping-library data from the component database into the matching SOLIDWORKS part and
 * assembly files, then records the resulting file times back in the database.
 * BeginSaveDBDataToModel walks every database component on a BackgroundWorker, builds its model
 * path, and calls UpdateOneCompDataToModel followed by UpdateTimesToDB. UpdateOneCompDataToModel
 * opens or reuses the model, writes file-level properties and type, and dispatches on
 * ComponentType to a Set…DBDataToModel method that syncs configurations. Each of those methods
 * creates missing configurations, writes configuration properties through
 * SetBasicConfigDataToModel, sets per-type dimension parameters, and deletes model configurations
 * absent from the database. The model is then saved and closed unless it was already open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.ComponentModel;
using Excel = Microsoft.Office.Interop.Excel;
using System.IO;
using SolidWorks.Interop.sldworks;
using SolidWorks.Interop.swconst;
using SolidWorks.Interop.SWRoutingLib;

using MelmeTia.Utility;
using SQLiteManager;
using SWCommonComponents;
using SWConfigurations;
using SWCommonProperties;
using SWCPoints;

using MessageBox = System.Windows.Forms.MessageBox;
using SWComponentManager;
using System.Linq.Expressions;

namespace MelmeTia.AdminTool.UpdateData
{
    /// <summary>
    /// Holds no fields; every method works only on its arguments, so one instance can be reused
    /// across runs, but a run mutates model files and database rows in place.
    /// </summary>
    public class SaveDBDataToModel
    {
        /// <summary>
        /// No setup is needed; all state comes from SWCompManager, PipingDBUtility and the
        /// SOLIDWORKS application at call time.
        /// </summary>
        public SaveDBDataToModel()
        {
        }

        /// <summary>
        /// Runs on the worker thread and returns 0 after all components are processed, or -100 when
        /// cancellation was requested. Cancellation is only checked between components, so the
        /// component in progress is always finished, saved and time-stamped before the method
        /// returns.
        /// </summary>
        public int BeginSaveDBDataToModel(BackgroundWorker worker)
        {  
            // Root folder of the model library; each component's stored Path is relative to it.
            string strModelLibPath = PipingDBUtility.RoutingLibraryPath;

            //从数据库中获取数据
            SWCompManager compMgr = SWCompManager.CreateInstance();
            // The whole component list is loaded up front, so its Count fixes both the loop length
            // and the progress denominator for the run.
            List<SWComponentBase> allComp = compMgr.GetAllSWComponent();
            List<string> arrAllOpenningDoc;
            // The set of already-open documents is captured once before the loop; documents opened
            // or closed by the user during the run are not reflected in it.
            AdminToolUtility.GetAllOpenningDocument(out arrAllOpenningDoc);
            // An empty component list skips the loop entirely, so no division by Count happens and
            // the method returns 0 without reporting progress.
            for (int i = 0; i < allComp.Count; i++)
            {
                SWComponentBase dbRowComp = allComp[i];
                // Null entries are skipped but still counted for progress and still allow a
                // cancellation check.
                if (dbRowComp != null)
                {
                    // Relative file path of the model as stored in the component's Path property.
                    string strCompModelFullPath = dbRowComp.GetCompPropertyByName("Path").PropValue; //模型文件相对路径
                    // Joined with a single backslash, e.g. root "Lib" and Path "Valves\V1.sldprt"
                    // give "Lib\Valves\V1.sldprt"; this exact string is later compared against the
                    // open-document list, so formats must match.
                    strCompModelFullPath = strModelLibPath + @"\" + strCompModelFullPath;//模型文件的绝对路径

                    // Must run before UpdateTimesToDB: that method reads the file's modified time,
                    // which should reflect the save done here.
                    UpdateOneCompDataToModel(dbRowComp, strCompModelFullPath, arrAllOpenningDoc);
                    // Runs even when the model could not be opened, so the database still receives
                    // the file's current modified time.
                    UpdateTimesToDB(strCompModelFullPath, dbRowComp);
                }
             
                
                // Checked after each component, so at most one more component is processed after a
                // cancel request.
                if (worker.CancellationPending)
                {
                    // A negative code distinguishes a cancelled run from the normal 0 result.
                    return -100;
                }

                // Perform a time consuming operation and report progress.
                int n = i + 1;
                // Integer percentage of components handled so far; with 3 components the reports
                // are 33, 66 and 100.
                worker.ReportProgress((n * 100) / allComp.Count, null);
                // Adds a 20 ms pause per component, so a run of N components takes at least N × 20
                // ms beyond the model work.
                System.Threading.Thread.Sleep(20);
                
            }

            // Reached only when every component was visited without cancellation.
            return 0;
        }

        /// <summary>
        /// Writes the model file's modified time and the component's stored ModifiedTime into the
        /// component's database row, matched by ComponentName. Always returns 0.
        /// </summary>
        private int UpdateTimesToDB(string strModelPath, SWComponentBase DBComp)
        {
            //由于写回数据库时下面会引起重新计算，会导致 写回的时间略高于模型保存时间 需要先写回时间
            //模型保存时间
            string strFileModifiedTime = myDateTimeUtility.GetFileModifiedTime(strModelPath);
            //数据存盘时间
            string strDBSaveTime = DBComp.GetCompPropertyByName("ModifiedTime").PropValue;

            // Column names and values are parallel lists; the i-th name is paired with the i-th
            // value in UpdateOneRowData, so they must be added in the same order.
            List<string> ROColumnNames = new List<string>();
            List<string> ROColumnValues = new List<string>();
            // TimeStamp receives the model file's last-modified time as read after the save.
            ROColumnNames.Add("TimeStamp");
            ROColumnValues.Add(strFileModifiedTime);
            // UpdateTime receives the value of the component's ModifiedTime property, copied
            // unchanged.
            ROColumnNames.Add("UpdateTime");
            ROColumnValues.Add(strDBSaveTime);


            // The row to update is selected only by ComponentName, so components sharing a name
            // would all receive the same times.
            string strgvName = DBComp.GetCompPropertyByName("ComponentName").PropValue;
            string[] conditionColumns = new string[] { "ComponentName" };
            string[] conditionValues = new string[] { strgvName };
            // A new database manager is created per component and pointed at the library database
            // before the update.
            c_PipingLibSQLiteMgr dbMgr = new c_PipingLibSQLiteMgr();
            string dbName = PipingDBUtility.GetDataBasePathName();
            dbMgr.SetDataBaseSource(dbName);
            // Updates rows in the component's own table, given by DBTableName.
            dbMgr.UpdateOneRowData(DBComp.DBTableName, conditionColumns, conditionValues, ROColumnNames.ToArray(), ROColumnValues.ToArray());
            // The result of the update is not inspected; 0 is returned regardless.
            return 0;
        }

        /// <summary>
        /// Opens the component's model (or reuses it when already open), writes component data and
        /// configurations, saves it to the same path, and closes it only if this method opened it.
        /// Always returns 0.
        /// </summary>
        private int UpdateOneCompDataToModel(SWComponentBase DBComp,string strModelPath, List<string> arrOpenningDoc)
        {
            //根据图号查找模型，如果模型存在
            SldWorks swApp = SWApiUtility.GetSWAppObject();
            ModelDoc2 pModel = null;
            // Defaults to closing; only the already-open branch clears it, so documents the user
            // had open stay open afterwards.
            bool bShouldCloseModel = true ;
            // List.Contains is an exact, case-sensitive string match against the path built by the
            // caller.
            if (!arrOpenningDoc.Contains(strModelPath))
            {
                int nError = 0;
                int nWarning = 0;
                bool bIsModel = true ;
                // The suffix is taken from the last dot, e.g. "Lib\a.b\V1.SLDPRT" gives ".SLDPRT".
                int nPointIdx = strModelPath.LastIndexOf(".");
                string strModelSuffix = strModelPath.Substring(nPointIdx);
                // Suffix comparison is case-insensitive; anything other than an assembly or part
                // file is not opened, leaving pModel null so no data is written.
                if (!strModelSuffix.ToLower().Equals(".sldasm") && !strModelSuffix.ToLower().Equals(".sldprt"))
                {
                    bIsModel = false;
                }
                // Assembly files are opened as assemblies, every other accepted file as a part,
                // because OpenDoc6 needs the matching document type.
                if (strModelPath.ToLower().Contains(".sldasm") && bIsModel)
                {
                    pModel = swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocASSEMBLY, 1, "", ref nError, ref nWarning);
                }
                else if (bIsModel)
                {
                    // Error and warning codes from OpenDoc6 are collected but not inspected; a
                    // failed open leaves pModel null.
                    pModel = swApp.OpenDoc6(strModelPath, (int)swDocumentTypes_e.swDocPART, 1, "", ref nError, ref nWarning);
                }
            }
            else
            {
                // Reuses the document already open in SOLIDWORKS instead of opening a second copy.
                pModel = AdminToolUtility.ActiveOpenningDocument(strModelPath);
                // The user's open document is left open after saving.
                bShouldCloseModel = false;
            }

            // When no model was obtained, nothing is written or saved and only the close step
            // runs.
            if (pModel != null)
            {
                //设置属性和配置（默认参数） 之前的属性配置已经做了变更要删除
                SetComponentDataToModel(pModel, DBComp);

                //设置part 配置数据到模型,
                switch (DBComp.ComponentType)
                {
                    // Component-level properties are written first for every type; this switch
                    // then syncs configurations by ComponentType, and a type with no case gets
                    // only the component-level data before saving.
                    case EnumUtility.e_ComponentTypes.e_Pipe:
                        SetPipeDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Tube:
                        SetTubeDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Elbow:
                        SetElbowDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Gasket:
                        SetGasketDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Adapter:
                        SetAdapterDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Tee:
                        SetTeeDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Reducer:
                        SetReducerDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Flange:
                        SetFlangeDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Cross:
                        SetCrossDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Support:
                        SetSupportDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Hanger:
                        SetHangerDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Olet:
                        SetOletDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Valves:
                        SetValvesDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_OtherFittings:
                        SetFittingDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Equipment:
                        SetEquipmentDBDataToModel(pModel, DBComp);
                        break;
                    case EnumUtility.e_ComponentTypes.e_Nipple:
                        SetNippleDBDataToModel(pModel, DBComp);
                        break;
                }


                // Saves to the same path it was opened from, so the file's modified time changes,
                // which UpdateTimesToDB reads next.
                SWApiUtility.SaveAsModel(pModel,strModelPath);
            }
            // Closing is attempted whenever this method did not find the document already open,
            // including the case where the suffix check skipped opening.
            if (bShouldCloseModel)
            {
                // Closed by path, the same string used to open it.
                swApp.CloseDoc(strModelPath);
            }
        

            // The caller ignores this value.
            return 0;
        }

        /// <summary>
        /// Writes the component-level custom properties and the component type and subtype into the
        /// model. Each property is deleted and re-added only when the database value is non-blank,
        /// so a blank or null value removes the property from the model. Always returns 0.
        /// </summary>
        private int SetComponentDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {
            // IsogenSkey, Description, Comment and RouteOnDrop are read from the database
            // component before touching the model.
            string strIsogenSkey = oneSWComp.GetCompPropertyByName("IsogenSkey").PropValue;

            string strCompDescription = oneSWComp.GetCompPropertyByName("Description").PropValue;
            string strCompComment = oneSWComp.GetCompPropertyByName("Comment").PropValue;

            // Route-on-drop selection condition for routing points, copied verbatim into the
            // model.
            string strRouteOnDrop = oneSWComp.GetCompPropertyByName("RouteOnDrop").PropValue;//路径点选择条件

            // Without an extension object nothing at all is written, including the type and
            // subtype.
            ModelDocExtension swModelDocExt = pModel.Extension;
            if (swModelDocExt != null)
            {
                //设置模型属性，
                CustomPropertyManager swCustPropMgr = swModelDocExt.get_CustomPropertyManager("");
                // An empty configuration name selects the file-level (not configuration-specific)
                // custom properties.
                if (swCustPropMgr != null)
                {
                    // Deleting first clears any earlier value or type, so the property ends up
                    // either absent or holding the current database text.
                    swCustPropMgr.Delete("IsogenSkey");
                    // Whitespace-only values count as blank, e.g. "  " removes the property and
                    // does not re-add it.
                    if (strIsogenSkey != null && !strIsogenSkey.Trim().Equals(""))
                    { 
                        swCustPropMgr.Add2("IsogenSkey", (int)swCustomInfoType_e.swCustomInfoText, strIsogenSkey);
                    }
                    // Same delete-then-add rule for RouteOnDrop.
                    swCustPropMgr.Delete("RouteOnDrop");
                    if (strRouteOnDrop != null && !strRouteOnDrop.Trim().Equals(""))
                    {
                        swCustPropMgr.Add2("RouteOnDrop", (int)swCustomInfoType_e.swCustomInfoText, strRouteOnDrop);
                    }

                    // The database Description is stored under the model property name "Component
                    // Description".
                    swCustPropMgr.Delete("Component Description");
                    if (strCompDescription != null && !strCompDescription.Trim().Equals(""))
                    {
                        swCustPropMgr.Add2("Component Description", (int)swCustomInfoType_e.swCustomInfoText, strCompDescription);
                    }

                    // The database Comment is stored under "Component Comment".
                    swCustPropMgr.Delete("Component Comment");
                    if (strCompComment != null && !strCompComment.Trim().Equals(""))
                    {
                        swCustPropMgr.Add2("Component Comment", (int)swCustomInfoType_e.swCustomInfoText, strCompComment);
                    }
                }

                //Component type & subType
                int nComponentType;
                int nComponentSubType;
                // Reads the type and subtype currently stored in the model, to compare with the
                // database values.
                AdminToolUtility.GetComponentTypeAndSubType(pModel, out nComponentType, out nComponentSubType);

                string strComponentType = oneSWComp.GetCompPropertyByName("ComponentType").PropValue;
                string strComponentSubType = oneSWComp.GetCompPropertyByName("ComponentSubType").PropValue;
                // The database holds user-facing type names; they are converted to numeric IDs
                // before comparison.
                int ntypeID = AdminToolUtility.GetEnumComponentTypeFromUserName(strComponentType);
                // Subtype lookup depends on the resolved type ID, so the same subtype name can map
                // differently under different types.
                int nSubTypeID = AdminToolUtility.GetEnumComponentSubTypeFromUserName(ntypeID, strComponentSubType);
                // The model is only written when either ID differs, avoiding a needless change
                // when they already match.
                if (ntypeID != nComponentType ||
                    nSubTypeID != nComponentSubType)
                {
                    // Type and subtype are always written together, even if only one differs.
                    AdminToolUtility.SetComponentTypeAndSubType(pModel, ntypeID, nSubTypeID);
                }
            }

            // Returns 0 whether or not anything was written.
            return 0;
        }


        /// <summary>
        /// Writes the configuration-specific custom properties of one configuration from its
        /// database record, using the same delete-then-add-if-non-blank rule as the component-level
        /// properties. The configuration must already exist in the model. Always returns 0.
        /// </summary>
        private int SetBasicConfigDataToModel(ModelDoc2 pModel, ConfigurationManager pConfigMgr, string strConfigName, SWConfigBase swConfig)
        {
            // All ten values are read from the database record before the model is touched.
            string strConfigPartNo = swConfig.GetConfigPropertyByName("PartNumber").PropValue;
            string strClass = swConfig.GetConfigPropertyByName("ComponentClass").PropValue;
            string strSchedule = swConfig.GetConfigPropertyByName("ComponentSchedule").PropValue;
            string strSectionType = swConfig.GetConfigPropertyByName("SectionType").PropValue;
            string strMaterial = swConfig.GetConfigPropertyByName("Material").PropValue;
            string strManufacturer = swConfig.GetConfigPropertyByName("Manufacturer").PropValue;
            string strTemperatureMin = swConfig.GetConfigPropertyByName("TemperatureMin").PropValue;

            string strTemperatureMax = swConfig.GetConfigPropertyByName("TemperatureMax").PropValue;

            string strPressureMin = swConfig.GetConfigPropertyByName("PressureMin").PropValue;
            string strPressureMax = swConfig.GetConfigPropertyByName("PressureMax").PropValue;

            // Without an extension object no configuration property is written.
            ModelDocExtension swModelDocExt = pModel.Extension;
            if (swModelDocExt != null)
            {
                //配置Configuration Specific  配置特定
                CustomPropertyManager  swConfigCustPropMgr = swModelDocExt.get_CustomPropertyManager(strConfigName);
                // Passing the configuration name selects that configuration's own property set
                // rather than the file-level one.
                if (swConfigCustPropMgr != null)
                {
                    // The database PartNumber is stored as the configuration's "SWbompartno"
                    // property.
                    swConfigCustPropMgr.Delete("SWbompartno");
                    // A null or whitespace-only part number leaves the property deleted.
                    if (strConfigPartNo != null && !strConfigPartNo.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("SWbompartno", (int)swCustomInfoType_e.swCustomInfoText, strConfigPartNo);
                    }

                    // ComponentClass is stored under the model name "Class".
                    swConfigCustPropMgr.Delete("Class");
                    if (strClass != null && !strClass.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("Class", (int)swCustomInfoType_e.swCustomInfoText, strClass);
                    }
                    
                    // ComponentSchedule is stored under the model name "Schedule Number".
                    swConfigCustPropMgr.Delete("Schedule Number");
                    if (strSchedule != null && !strSchedule.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("Schedule Number", (int)swCustomInfoType_e.swCustomInfoText, strSchedule);
                    }

                    swConfigCustPropMgr.Delete("SectionType");
                    if (strSectionType != null && !strSectionType.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("SectionType", (int)swCustomInfoType_e.swCustomInfoText, strSectionType);
                    }

                    swConfigCustPropMgr.Delete("Material");
                    if (strMaterial != null && !strMaterial.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("Material", (int)swCustomInfoType_e.swCustomInfoText, strMaterial);
                    }
                    
                    swConfigCustPropMgr.Delete("Manufacturer");
                    if (strManufacturer != null && !strManufacturer.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("Manufacturer", (int)swCustomInfoType_e.swCustomInfoText, strManufacturer);
                    }

                    // Temperature and pressure bounds are written as text, exactly as held in the
                    // database, with no numeric check.
                    swConfigCustPropMgr.Delete("TemperatureMin");
                    if (strTemperatureMin != null && !strTemperatureMin.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("TemperatureMin", (int)swCustomInfoType_e.swCustomInfoText, strTemperatureMin);
                    }

                    swConfigCustPropMgr.Delete("TemperatureMax");
                    if (strTemperatureMax != null && !strTemperatureMax.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("TemperatureMax", (int)swCustomInfoType_e.swCustomInfoText, strTemperatureMax);
                    }

                    // Same rule for the pressure range; a blank bound removes only that bound.
                    swConfigCustPropMgr.Delete("PressureMin");
                    if (strPressureMin != null && !strPressureMin.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("PressureMin", (int)swCustomInfoType_e.swCustomInfoText, strPressureMin);
                    }

                    swConfigCustPropMgr.Delete("PressureMax");
                    if (strPressureMax != null && !strPressureMax.Trim().Equals(""))
                    {
                        swConfigCustPropMgr.Add2("PressureMax", (int)swCustomInfoType_e.swCustomInfoText, strPressureMax);
                    }
                }
            }

            // Returns 0 even if the property manager was unavailable.
            return 0;
        }

        /// <summary>
        /// Adds a configuration with the given name and empty comment and alternate name; its
        /// properties and dimensions are filled in afterwards by the caller. Always returns 0.
        /// </summary>
        private int AddNewConfiguration(ModelDoc2 pModel, string strConfigName, SWConfigBase swConfig)
        {
            // The option value passed is swConfigOption_DoDisconnect; the result of
            // AddConfiguration3 is not checked.
            pModel.AddConfiguration3(strConfigName, "", "", (int)swConfigurationOptions2_e.swConfigOption_DoDisconnect);

            return 0;
        }

        /// <summary>
        /// Syncs the model's configurations with the pipe's database configurations: each database
        /// configuration is created if missing, given its properties, and has its inner, outer and
        /// nominal diameters set; then model configurations not in the database are deleted. Always
        /// returns 0.
        /// </summary>
        private int SetPipeDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {
            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            // Configuration names are captured before any are added, so this array holds only the
            // names the model had on entry.
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            // Database configurations are matched to model configurations by their ConfigName
            // value.
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                SWCommonBaseProperty propConfig = allConfig[i].GetConfigPropertyByName("ConfigName");
                string pConfigName = propConfig.PropValue;
                bool bConfigNameExitInModel = false;
                // Exact, case-sensitive comparison; "DN50" and "dn50" count as different
                // configurations, so a new one would be added.
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                // Creation must precede SetBasicConfigDataToModel and SetConfigurationParams,
                // which both address the configuration by name.
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Parameter names and the values list below are paired by position, so the order
                // here must match the order values are added.
                object dimNames = new List<object>() { "InnerDiameter@PipeSketch", "OuterDiameter@PipeSketch", "NominalDiameter@FilterSketch" };
                // Pipe dimension values are passed as stored in the database, with no unit
                // conversion.
                List<object> bendDatas = new List<object>();
                propConfig = allConfig[i].GetConfigPropertyByName("InnerDiameter");//内径
                bendDatas.Add(propConfig.PropValue);
                propConfig = allConfig[i].GetConfigPropertyByName("OuterDiameter");//外径
                bendDatas.Add(propConfig.PropValue);
                propConfig = allConfig[i].GetConfigPropertyByName("NominalDiameter");//公称通径 公称口径DN
                bendDatas.Add(propConfig.PropValue);

                // SetConfigurationParams takes its arguments by reference as object, so both lists
                // are boxed into object variables.
                object paramValue = bendDatas;

                // Applies the three values to the named configuration, e.g. names
                // [InnerDiameter@…, OuterDiameter@…, NominalDiameter@…] with values [a, b, c] set
                // a, b, c respectively.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);



            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                // Each model configuration present on entry is kept only if some database
                // configuration has the same name.
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Deletion runs after all database configurations exist, so removing stale ones
                // never leaves the model without the configurations the database expects.
                if (!bnameExitInDB)
                {
                    // The result of DeleteConfiguration2 is not checked.
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            // Returns 0 regardless of individual create, set or delete results.
            return 0;
        }

        /// <summary>
        /// Same configuration sync as for pipes, with tube configurations supplying inner, outer
        /// and nominal diameters to the same three parameter names.
        /// </summary>
        private int SetTubeDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {
            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            // Names captured before adding, so only configurations present on entry can be deleted
            // later.
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                SWCommonBaseProperty propConfig = allConfig[i].GetConfigPropertyByName("ConfigName");
                string pConfigName = propConfig.PropValue;
                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // The three names pair by position with the three values added below.
                object dimNames = new List<object>() { "InnerDiameter@PipeSketch", "OuterDiameter@PipeSketch", "NominalDiameter@FilterSketch" };
                List<object> bendDatas = new List<object>();
                propConfig = allConfig[i].GetConfigPropertyByName("InnerDiameter");//内径
                bendDatas.Add(propConfig.PropValue);
                propConfig = allConfig[i].GetConfigPropertyByName("OuterDiameter");//外径
                bendDatas.Add(propConfig.PropValue);
                propConfig = allConfig[i].GetConfigPropertyByName("NominalDiameter");//Tube 
                bendDatas.Add(propConfig.PropValue);

                object paramValue = bendDatas;

                // Values are passed unconverted, as for pipes.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
                
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                // Stale-configuration removal compares every model name from entry against every
                // database ConfigName.
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    // Configurations present in the model but absent from the database are
                    // removed.
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }
        
        /// <summary>
        /// Syncs elbow configurations: creates missing ones, writes their properties, and sets bend
        /// radius, bend angle and both connection-point diameters, then deletes model
        /// configurations not in the database.
        /// </summary>
        private int SetElbowDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {
           
            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                SWCommonBaseProperty propConfig = allConfig[i].GetConfigPropertyByName("ConfigName");
                string pConfigName = propConfig.PropValue;
                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Four parameter names, paired by position with the four values added below.
                object dimNames = new List<object>() { "BendRadius@ElbowArc", "BendAngle@ElbowArc", "Diameter@CPoint1", "Diameter@CPoint2" };
                List<object> bendDatas = new List<object>();
                // Bend radius and bend angle are passed as stored, without unit conversion.
                propConfig = allConfig[i].GetConfigPropertyByName("BendRadius");//弯曲半径
                bendDatas.Add(propConfig.PropValue);
                propConfig = allConfig[i].GetConfigPropertyByName("BendAngle");//弯曲角度
                bendDatas.Add(propConfig.PropValue);
                // Connection-point sizes are read from the CP1_Size1 and CP2_Size1 properties of
                // the configuration record.
                propConfig = allConfig[i].GetConfigPropertyByName("CP1_Size1");//第1点直径                
                // Only the connection-point sizes are passed through ConvertTo, with e_Meter as
                // the source and e_Inch as the target unit argument.
                string strApiStandardValue = SWApiUtility.ConvertTo(propConfig.PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);
                propConfig = allConfig[i].GetConfigPropertyByName("CP2_Size1");
                
                strApiStandardValue = SWApiUtility.ConvertTo(propConfig.PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // All four values are set on the named configuration in one call.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Model configurations from entry that the database no longer lists are deleted.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }
            
        
            return 0;
        }

        /// <summary>
        /// Syncs gasket configurations: creates missing ones, writes their properties, and sets the
        /// two connection-point diameters converted with the meter and inch unit arguments, then
        /// deletes configurations not in the database.
        /// </summary>
        private int SetGasketDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;
               
                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Two parameter names; CPoint1 pairs with the first value added and CPoint2 with
                // the second.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2" };
                List<object> bendDatas = new List<object>();

                // The size is read and converted in one step, using the same unit arguments as
                // every other connection-point size in this class.
                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                 strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // Both converted diameters are applied to the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Any model configuration missing from the database is removed after all database
                // configurations were processed.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs adapter configurations in the same way as gaskets: two connection-point diameters,
        /// converted, plus configuration properties, followed by removal of configurations not in
        /// the database.
        /// </summary>
        private int SetAdapterDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Adapters have two connection points, so only CPoint1 and CPoint2 are set.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2" };
                List<object> bendDatas = new List<object>();
      
                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;
                // The boxed name and value lists must have the same length; both hold two entries
                // here.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Stale configurations are removed only after every database configuration exists
                // and is set.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs tee configurations with three connection-point diameters, one per branch, each
        /// converted with the meter and inch unit arguments, then deletes configurations not in the
        /// database.
        /// </summary>
        private int SetTeeDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Three names paired by position with CP1, CP2 and CP3 sizes below.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2", "Diameter@CPoint3" };
                List<object> bendDatas = new List<object>();
                 string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP3_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // All three diameters are set in one call for the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Removes model configurations whose names appear in no database configuration.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs reducer configurations with two connection-point diameters; the two sizes come
        /// from separate database properties, so each end is set independently.
        /// </summary>
        private int SetReducerDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);

                // CPoint1 takes CP1_Size1 and CPoint2 takes CP2_Size1 in that order.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2" };
                List<object> bendDatas = new List<object>();

                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // Applies both diameters to the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs flange configurations with a single connection-point diameter, plus configuration
        /// properties and removal of configurations not in the database.
        /// </summary>
        private int SetFlangeDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Only CPoint1 is set; a flange record contributes one size value.
                object dimNames = new List<object>() { "Diameter@CPoint1" };
                List<object> bendDatas = new List<object>();
                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;
                // One name and one value are applied to the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);

            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs cross configurations with four connection-point diameters, one per arm, each
        /// converted with the meter and inch unit arguments.
        /// </summary>
        private int SetCrossDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Four names paired by position with CP1 to CP4 sizes added below.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2", "Diameter@CPoint3", "Diameter@CPoint4" };
                List<object> bendDatas = new List<object>();
                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP3_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP4_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // All four diameters are set in one call.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);


            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs support configurations: creates missing ones and writes their properties only,
        /// with no dimension parameters, then deletes model configurations not in the database.
        /// </summary>
        private int SetSupportDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            // No SetConfigurationParams call follows; only configuration properties come from the
            // database for supports.
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Configurations on the model but absent from the database are deleted, as for the
                // other types.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }
    
        /// <summary>
        /// Syncs hanger configurations the same way as supports: properties only, no dimensions,
        /// then removal of configurations not in the database.
        /// </summary>
        private int SetHangerDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            // Each database configuration is created if missing and then receives its properties.
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Deletion uses the configuration names captured on entry.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs olet configurations: header outer diameter and branch outer diameter are passed as
        /// stored, while the connection-point diameter is converted with the meter and inch unit
        /// arguments.
        /// </summary>
        private int SetOletDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                SWCommonBaseProperty propConfig = allConfig[i].GetConfigPropertyByName("ConfigName");
                string pConfigName = propConfig.PropValue;
                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Three names paired by position with OuterDiameter, ODOfBranchPipe and CP1_Size1
                // in that order.
                object dimNames = new List<object>() { "OuterDiameter@PipeSketch", "OD of branch pipe@PipeSketch", "Diameter@CPoint1" };
                List<object> bendDatas = new List<object>();
                propConfig = allConfig[i].GetConfigPropertyByName("OuterDiameter");//外径
                bendDatas.Add(propConfig.PropValue);
                // The branch value comes from the ODOfBranchPipe property and goes to the "OD of
                // branch pipe" dimension.
                propConfig = allConfig[i].GetConfigPropertyByName("ODOfBranchPipe");
                bendDatas.Add(propConfig.PropValue);

                // Only this connection-point size is converted; the two outer diameters above are
                // not.
                propConfig = allConfig[i].GetConfigPropertyByName("CP1_Size1");

                string strApiStandardValue = SWApiUtility.ConvertTo(propConfig.PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                object paramValue = bendDatas;

                // All three values are set on the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs fitting configurations whose connection-point count varies: CPoint1 and CPoint2
        /// come from fixed properties, and each extra point in the configuration's CPoint list adds
        /// one more diameter.
        /// </summary>
        private int SetFittingDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // Built as a growable list because the number of names depends on how many extra
                // points the configuration has.
                List<object> dimNames = new List<object>();
                dimNames.Add("Diameter@CPoint1");
                dimNames.Add("Diameter@CPoint2");
                // Extra connection points beyond the first two; an empty list leaves just CPoint1
                // and CPoint2.
                List<SWCPoint> additionalCPoints = allConfig[i].GetAllConfigCPoint();
                // Extra points are numbered from 3, e.g. two extra points produce CPoint3 and
                // CPoint4.
                int iCPNo = 3;
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    // Names are generated in list order, so the k-th extra point always maps to
                    // CPoint(k+3).
                    dimNames.Add("Diameter@CPoint" + iCPNo.ToString());
                    iCPNo++;
                }

                // Boxed for the by-reference object parameter of SetConfigurationParams.
                object paramNames = dimNames;

                List<object> paramValues = new List<object>();

                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                paramValues.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                paramValues.Add(strApiStandardValue);

                // Values are appended in the same order as the names, so the k-th extra point's
                // Size1 pairs with CPoint(k+3).
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    strApiStandardValue = SWApiUtility.ConvertTo(additionalCPoints[k].GetPropertyByName("Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                    paramValues.Add(strApiStandardValue);
                }
                object paramValue = paramValues;

                // Sets two plus the number of extra points diameters in one call.
                swConfigMgr.SetConfigurationParams(pConfigName, ref paramNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs valve configurations exactly as fittings: two fixed connection-point diameters
        /// followed by one diameter for each extra point, numbered from CPoint3.
        /// </summary>
        private int SetValvesDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                List<object> dimNames = new List<object>();
                dimNames.Add("Diameter@CPoint1");
                dimNames.Add("Diameter@CPoint2");
                // With no extra points only CPoint1 and CPoint2 are set.
                List<SWCPoint> additionalCPoints = allConfig[i].GetAllConfigCPoint();
                int iCPNo = 3;
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    dimNames.Add("Diameter@CPoint" + iCPNo.ToString());
                    iCPNo++;
                }

                object paramNames = dimNames;

                List<object> paramValues = new List<object>();
                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                paramValues.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                paramValues.Add(strApiStandardValue);

                // Each extra point's Size1 is converted and appended after the two fixed values,
                // keeping names and values aligned.
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    strApiStandardValue = SWApiUtility.ConvertTo(additionalCPoints[k].GetPropertyByName("Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                    paramValues.Add(strApiStandardValue);
                }
                object paramValue = paramValues;

                // Applies all valve diameters to the named configuration in one call.
                swConfigMgr.SetConfigurationParams(pConfigName, ref paramNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }

        /// <summary>
        /// Syncs equipment configurations where every connection point comes from the
        /// configuration's CPoint list, with no fixed first two points.
        /// </summary>
        private int SetEquipmentDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                List<object> dimNames = new List<object>();
                // The full list supplies all points; an empty list yields empty name and value
                // lists.
                List<SWCPoint> additionalCPoints = allConfig[i].GetAllConfigCPoint();
                // Numbering starts at 1 here, e.g. three points give CPoint1, CPoint2, CPoint3.
                int iCPNo = 1;
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    dimNames.Add("Diameter@CPoint" + iCPNo.ToString());
                    iCPNo++;
                }

                object paramNames = dimNames;

                List<object> paramValues = new List<object>();
                // Each point's Size1 is converted and added in list order, matching the generated
                // names.
                for (int k = 0; k < additionalCPoints.Count; k++)
                {
                    string strApiStandardValue = SWApiUtility.ConvertTo(additionalCPoints[k].GetPropertyByName("Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                    paramValues.Add(strApiStandardValue);
                }
                object paramValue = paramValues;

                // May be called with empty lists when the configuration has no connection points.
                swConfigMgr.SetConfigurationParams(pConfigName, ref paramNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Configurations present on entry but absent from the database are deleted.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            return 0;
        }
   
        /// <summary>
        /// Syncs nipple configurations with two connection-point diameters, converted with the
        /// meter and inch unit arguments, then deletes model configurations not in the database.
        /// </summary>
        private int SetNippleDBDataToModel(ModelDoc2 pModel, SWComponentBase oneSWComp)
        {

            // 获取设计表配置名称，模型配置名称
            ConfigurationManager swConfigMgr = pModel.ConfigurationManager;
            string[] ant_configurations = pModel.GetConfigurationNames() as string[];
            List<SWConfigBase> allConfig = oneSWComp.GetAllCompConfiguration();
            for (int i = 0; i < allConfig.Count; i++)
            {
                string pConfigName = allConfig[i].GetConfigPropertyByName("ConfigName").PropValue;

                bool bConfigNameExitInModel = false;
                for (int j = 0; j < ant_configurations.Length; j++)
                {
                    if (pConfigName.Equals(ant_configurations[j]))
                    {
                        bConfigNameExitInModel = true;
                        break;
                    }
                }
                if (!bConfigNameExitInModel)
                {
                    AddNewConfiguration(pModel, pConfigName, allConfig[i]);
                }


                //属性开始设置
                SetBasicConfigDataToModel(pModel, swConfigMgr, pConfigName, allConfig[i]);


                // CPoint1 and CPoint2 pair with CP1_Size1 and CP2_Size1 in that order.
                object dimNames = new List<object>() { "Diameter@CPoint1", "Diameter@CPoint2" };
                List<object> bendDatas = new List<object>();

                string strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP1_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);

                strApiStandardValue = SWApiUtility.ConvertTo(allConfig[i].GetConfigPropertyByName("CP2_Size1").PropValue, e_UnitType.e_Meter, e_UnitType.e_Inch);
                bendDatas.Add(strApiStandardValue);
                object paramValue = bendDatas;

                // Both diameters are set on the named configuration.
                swConfigMgr.SetConfigurationParams(pConfigName, ref dimNames, ref paramValue);
            }
            //删除多余配置
            for (int i = 0; i < ant_configurations.Length; i++)
            {
                bool bnameExitInDB = false;
                for (int j = 0; j < allConfig.Count; j++)
                {
                    if (allConfig[j].GetConfigPropertyByName("ConfigName").PropValue.Equals(ant_configurations[i]))
                    {
                        bnameExitInDB = true;
                        break;
                    }
                }

                // Stale configurations are removed after all database configurations were created
                // and set.
                if (!bnameExitInDB)
                {
                    pModel.DeleteConfiguration2(ant_configurations[i]);
                }
            }


            // Returns 0 like every other setter; the caller does not check it.
            return 0;
        }
    }
}
