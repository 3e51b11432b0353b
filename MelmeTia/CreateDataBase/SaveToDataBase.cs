/*
 * Writes the in-memory piping component model into the SQLite library database as three kinds of
 * rows: a component row, its configuration rows, and each configuration's ConnectionPoints rows.
 * UpdateModelDataToDB drives a run. It takes the removed, updated and new component lists from
 * SWCompManager, deletes, updates or inserts each one, and reports percentages through the
 * BackgroundWorker. Updates reconcile stored rows with the model by exact ConfigName and
 * CPointName matches, sorting each item into add, update or remove. Every database call goes
 * through the one shared manager, whose StartCommit and EndCommit bracket a run and whose
 * DataRollBack is called on cancellation.
 */
using EnumUtility;
using MelmeTia.AdminTool;
using MelmeTia.Utility;
using SQLiteManager;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;

namespace CreateDataBase
{
    /// <summary>
    /// Keeps no model data of its own beyond the manager and the decimal column list. Components
    /// come from SWCompManager or from the caller's argument. Several helpers write back into the
    /// model's property objects as they save (ComponentID, ConfigurationID and converted decimal
    /// text), so the model after a save can differ from the model before it.
    /// </summary>
    public class SaveToDataBase
    {
        /// <summary>
        /// Shared by every method in the class, so all reads and writes of one run, including those
        /// between StartCommit and EndCommit, go through this single object and the data source set
        /// in the constructor.
        /// </summary>
        private c_PipingLibSQLiteMgr m_sqlmanager;
        /// <summary>
        /// Filled once in the constructor and only read afterwards. Lookups use List.Contains, so a
        /// property name matches only when it is identical to an entry here, letter case included.
        /// </summary>
        private List<string> dbPropertiesOfDoubleType;

        /// <summary>
        /// Sets the manager's data source to the path from PipingDBUtility.GetDataBasePathName
        /// before any other member can run, so every later call in the class works against that
        /// database file.
        /// </summary>
        public SaveToDataBase()
        {
            m_sqlmanager = new c_PipingLibSQLiteMgr();
            string strDataPathName = PipingDBUtility.GetDataBasePathName();
            m_sqlmanager.SetDataBaseSource(strDataPathName);


            // These are the column names whose values pass through the decimal conversion when a
            // configuration row is inserted or updated. Only SaveOneConfigDataToDB and
            // UpdateOneConfigDataToDB consult this list, so a new double-valued column has to be
            // added here to be converted.
            dbPropertiesOfDoubleType = new List<string>();
            // The entries cover the plain size, diameter, bend and size-range columns, then Size1
            // and Size2 for CP1, CP2 and ACP1 through ACP20. For example, a property named
            // ACP21_Size1 is not in the list and would be stored as its raw text.
            dbPropertiesOfDoubleType.AddRange(new string[] {

                "Size1",
                "Size2",
                "InnerDiameter",
                "OuterDiameter",
                "NominalDiameter",
                "UserPropertyValue",
                "PropertyValue",
                "BendRadius",
                "BendAngle",
                "ODOfBranchPipe",
                "SizeRangeLow",
                "SizeRangeHigh",
                "SizeRect1",
                "SizeRect2",


                "CP1_Size1",
                "CP1_Size2",
                "CP2_Size1",
                "CP2_Size2",
                "ACP1_Size1",
                "ACP1_Size2",
                "ACP2_Size1",
                "ACP2_Size2",
                "ACP3_Size1",
                "ACP3_Size2",
                "ACP4_Size1",
                "ACP4_Size2",
                "ACP5_Size1",
                "ACP5_Size2",
                "ACP6_Size1",
                "ACP6_Size2",
                "ACP7_Size1",
                "ACP7_Size2",
                "ACP8_Size1",
                "ACP8_Size2",
                "ACP9_Size1",
                "ACP9_Size2",
                "ACP10_Size1",
                "ACP10_Size2",
                "ACP11_Size1",
                "ACP11_Size2",
                "ACP12_Size1",
                "ACP12_Size2",
                "ACP13_Size1",
                "ACP13_Size2",
                "ACP14_Size1",
                "ACP14_Size2",
                "ACP15_Size1",
                "ACP15_Size2",
                "ACP16_Size1",
                "ACP16_Size2",
                "ACP17_Size1",
                "ACP17_Size2",
                "ACP18_Size1",
                "ACP18_Size2",
                "ACP19_Size1",
                "ACP19_Size2",
                "ACP20_Size1",
                "ACP20_Size2"

            }

            );
        }



        /// <summary>
        /// Inserts swComp as a new row of its DBTableName, then reads the row back by ComponentName
        /// to learn the ID the database gave it. Returns that ID, or 0 when no row with the name is
        /// found; callers treat 0 as "skip the configurations".
        /// </summary>
        private int SaveCompDataToDB(SWComponentBase swComp)
        {
            int iCompID = 0;
            // Every property goes into the insert, not a chosen column list, so the model's
            // property names must all be columns of the component table.
            List<SWCommonBaseProperty> allCompProp = swComp.GetAllCompProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strCompName = "";
            // Builds two parallel lists in property order, so entry i of the column array always
            // pairs with entry i of the value array. ComponentName is picked out on the way for
            // the lookup below; if it appears more than once, the last value wins.
            for (int ii = 0; ii < allCompProp.Count; ii++)
            {
                if (allCompProp[ii].PropertyName.Equals("ComponentName"))
                {
                    strCompName = allCompProp[ii].PropValue;
                }
                strPropAttribName.Add(allCompProp[ii].PropertyName);
                strPropValue.Add(allCompProp[ii].PropValue);
            }
            try
            {
                // An exception from the insert is caught and ignored, so the lookup below still
                // runs. If a row with the same ComponentName already exists, its ID is what this
                // method returns.
                m_sqlmanager.InsertOneRowData(swComp.DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());
            }
            catch { }

            // The key is the name alone, not the new row's other values, so the name is what ties
            // the insert to the ID read back.
            string[] strAttribList = { "ComponentName" };
            string[] strValueList = { strCompName };

            DataTable datatable = null;
            try
            {
                // A failed read leaves datatable null, and the method returns 0.
                datatable = m_sqlmanager.GetTableData(swComp.DBTableName, strAttribList, strValueList);
            }
            catch { }

            if ((datatable != null) && (datatable.Rows.Count > 0))
            {
                // When several rows share the name, the first row returned supplies the ID; the ID
                // column value is converted with Convert.ToInt32.
                iCompID = Convert.ToInt32(datatable.Rows[0]["ID"]);
            }

            return iCompID;
        }

        //save to DataBase
        private int SaveConfigDataToDB(SWComponentBase swComp, int iCompID)
        {
            List<SWConfigBase> allConfig = swComp.GetAllCompConfiguration();
            for (int iConfigNo = 0; iConfigNo < allConfig.Count; iConfigNo++)
            {
                SaveOneConfigDataToDB(allConfig[iConfigNo], iCompID);
            }

            return 0;
        }

        //REMOVE
        private int RemoveSWComponents(List<SWComponentBase> arrAllRemoveComp, BackgroundWorker worker, int iAllCompNum, int iCurCompNum)
        {
            // Handles each listed component in order: delete its row, find and delete its
            // configurations' connection points, delete its configurations, then report progress.
            // An empty list does none of this and sends no progress report.
            for (int iCompNo = 0; iCompNo < arrAllRemoveComp.Count; iCompNo++)
            {
                List<SWCommonBaseProperty> allCompProp = arrAllRemoveComp[iCompNo].GetAllCompProperty();
                List<string> strPropAttribName = new List<string>();
                List<string> strPropValue = new List<string>();
                string strCompID = "";
                string strCompType = "";
                // ID and ComponentType are captured for the configuration cleanup below. Every
                // property, including those two, also goes into the delete condition.
                for (int ii = 0; ii < allCompProp.Count; ii++)
                {

                    if (allCompProp[ii].PropertyName.Equals("ID"))
                    {
                        strCompID = allCompProp[ii].PropValue;
                    }
                    if (allCompProp[ii].PropertyName.Equals("ComponentType"))
                    {
                        strCompType = allCompProp[ii].PropValue;
                    }

                    strPropAttribName.Add(allCompProp[ii].PropertyName);
                    strPropValue.Add(allCompProp[ii].PropValue);

                }
                try
                {
                    // Per the ConfigTableName=? and ConfigurationID=? comment further down, the
                    // attribute and value arrays act as equality conditions joined together. The
                    // component row is therefore deleted only where every stored column equals the
                    // model's value. Failures are ignored, and the configuration cleanup still
                    // runs.
                    m_sqlmanager.DeleteRowsData(arrAllRemoveComp[iCompNo].DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());
                }
                catch { }

                //remove configuration
                string strTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)AdminToolUtility.GetCompTypeByDataBaseEnum(AdminToolUtility.GetEnumComponentTypeFromUserName(strCompType)));
                // The configuration table name is derived from ComponentType through three
                // mappings: user name to component enum, component enum to database enum, database
                // enum to table name. Configurations are then selected by ComponentID equal to the
                // text of the component's ID property.
                string[] strAttribList = { "ComponentID" };
                string[] strValueList = { strCompID };
                DataTable datatable = null;
                try
                {
                    // If the read fails, datatable stays null, and neither the connection points
                    // nor the configurations of this component are deleted.
                    datatable = m_sqlmanager.GetTableData(strTableName, strAttribList, strValueList);
                }
                catch { }

                if ((datatable != null) && (datatable.Rows.Count > 0))
                {
                    // Each configuration's connection points are found by the configuration table
                    // name together with that configuration row's ID. The IDs were read before
                    // anything is deleted, so they are still available here.
                    for (int iConfigNo = 0; iConfigNo < datatable.Rows.Count; iConfigNo++)
                    {
                        string strConfigID = datatable.Rows[iConfigNo]["ID"].ToString();
                        string[] strAttribList2 = { "ConfigTableName", "ConfigurationID" };
                        string[] strValueList2 = { strTableName, strConfigID };
                        try
                        {
                            // Each configuration's connection point delete is caught separately,
                            // so one failure does not stop the others or the configuration delete
                            // that follows.
                            m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList2, strValueList2);
                        }
                        catch { }
                    }

                    try
                    {
                        // A single delete by ComponentID removes every configuration row of the
                        // component at once, after all their connection points have been handled.
                        m_sqlmanager.DeleteRowsData(strTableName, strAttribList, strValueList);
                    }
                    catch { }
                }

                //report the progress
                worker.ReportProgress((iCurCompNum * 100) / iAllCompNum, null);
                // The percentage uses integer division before the counter moves. For example, with
                // iAllCompNum 3 and iCurCompNum starting at 1, the reports are 33, 66 and 100. The
                // total always includes this list's count, so it cannot be zero while this loop
                // runs.
                iCurCompNum++;


                // Pauses the worker thread for 20 ms after each component, spacing out the
                // progress reports.
                Thread.Sleep(20);
            }


            return 0;
        }

        //Update

        private int UpdateCompDataToDB(SWComponentBase swComp)
        {
            // Updates a fixed set of descriptive columns of an existing component row, keyed by
            // ComponentName, then reads the row back for its ID. Returns 0 when no row has that
            // name, which makes the caller skip the configuration update.
            int iCompID = 0;
            List<SWCommonBaseProperty> allCompProp = swComp.GetAllCompProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strCompName = "";
            for (int ii = 0; ii < allCompProp.Count; ii++)
            {
                if (allCompProp[ii].PropertyName.Equals("ComponentName"))
                {
                    strCompName = allCompProp[ii].PropValue;
                }

                string strLowerName = allCompProp[ii].PropertyName;
                // Only these names are written. Any other component column, such as sizes or type,
                // keeps its stored value on update. ComponentName is both the key and a written
                // column, written with the same value, so the key is always the model's current
                // name.
                if (strLowerName.Equals("ComponentName") ||
                    strLowerName.Equals("Path") ||
                    strLowerName.Equals("TimeStamp") ||
                    strLowerName.Equals("UpdateTime") ||
                    strLowerName.Equals("ModifiedTime") ||
                    strLowerName.Equals("IsogenSkey") ||
                    strLowerName.Equals("RouteOnDrop") ||
                    strLowerName.Equals("Description") ||
                    strLowerName.Equals("Comment") ||
                    strLowerName.Equals("RouteType") ||
                    strLowerName.Equals("RouteSubType")
                    )
                {
                    strPropAttribName.Add(allCompProp[ii].PropertyName);
                    strPropValue.Add(allCompProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentName" };
            string[] strValueList = { strCompName };
            try
            {
                // Failures are ignored, and the ID lookup below runs either way.
                m_sqlmanager.UpdateOneRowData(swComp.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            }
            catch { }

            string[] strAttribList2 = { "ComponentName" };
            string[] strValueList2 = { strCompName };

            DataTable datatable = null;
            try
            {
                // The same name key as the update, so the ID belongs to the row just updated when
                // that row exists.
                datatable = m_sqlmanager.GetTableData(swComp.DBTableName, strAttribList2, strValueList2);
            }
            catch { }

            if ((datatable != null) && (datatable.Rows.Count > 0))
            {
                // When several rows share the name, the first row returned supplies the ID.
                iCompID = Convert.ToInt32(datatable.Rows[0]["ID"]);
            }

            return iCompID;
        }

        //save to DataBase
        private int UpdateConfigDataToDB(SWComponentBase swComp, int iCompID)
        {
            // Reconciles the stored configurations of component iCompID with the model's list by
            // exact ConfigName match. Model entries with no stored match are inserted, matched
            // entries are updated, and stored rows the model no longer has are deleted with their
            // connection points. For example, stored A and B against model B and C gives add C,
            // update B, remove A.
            List<SWConfigBase> allConfig = swComp.GetAllCompConfiguration();
            // Here the table comes straight from swComp.ComponentType. The removal paths derive it
            // from the ComponentType property text instead.
            string strTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)swComp.ComponentType);
            //find all configuration in DataBase

            string[] strAttribList = { "ComponentID" };
            string[] strValueList = { iCompID.ToString() };
            DataTable datatable = null;
            try
            {
                // A failed read leaves datatable null, which the next check treats like an empty
                // table.
                datatable = m_sqlmanager.GetTableData(strTableName, strAttribList, strValueList);
            }
            catch { }

            // With no stored rows, every configuration is saved as new. This gives the same result
            // as the add-only case of the classification below, without the extra work.
            if ((datatable == null) || ((datatable != null) && (datatable.Rows.Count == 0)))
            {
                SaveConfigDataToDB(swComp, iCompID);
                return 0;
            }

            //categrize add, update or remove
            List<SWConfigBase> arrAddConfig = new List<SWConfigBase>();
            List<SWConfigBase> arrUpdateConfig = new List<SWConfigBase>();
            List<SWConfigBase> arrRemoveConfig = new List<SWConfigBase>();

            // A model configuration without a ConfigName property is neither added nor updated. It
            // also cannot keep any stored row from being removed in the second pass.
            for (int iCompNo = 0; iCompNo < allConfig.Count; iCompNo++)
            {
                SWCommonBaseProperty prop = allConfig[iCompNo].GetConfigPropertyByName("ConfigName");
                if (prop != null)
                {
                    string strConfigName = prop.PropValue;
                    bool bMustAdd = true;
                    for (int iRowNo = 0; iRowNo < datatable.Rows.Count; iRowNo++)
                    {
                        // The comparison is exact and case-sensitive, and the first matching row
                        // ends the search, so duplicate stored names count as a single match.
                        if (datatable.Rows[iRowNo]["ConfigName"].ToString().Equals(strConfigName))
                        {
                            bMustAdd = false;
                            break;
                        }
                    }

                    if (bMustAdd)
                    {
                        arrAddConfig.Add(allConfig[iCompNo]);
                    }
                    else if (!bMustAdd)
                    {
                        arrUpdateConfig.Add(allConfig[iCompNo]);
                    }
                }
            }

            // Second pass, from the database side: a stored row survives only if some model
            // configuration carries the same ConfigName.
            for (int iRowNo = 0; iRowNo < datatable.Rows.Count; iRowNo++)
            {
                string strConfigName = datatable.Rows[iRowNo]["ConfigName"].ToString();
                bool bMustRemove = true;
                for (int iConfigNo = 0; iConfigNo < allConfig.Count; iConfigNo++)
                {
                    SWCommonBaseProperty prop = allConfig[iConfigNo].GetConfigPropertyByName("ConfigName");
                    if ((prop != null) && prop.PropValue.Equals(strConfigName))
                    {
                        bMustRemove = false;
                        break;
                    }
                }

                if (bMustRemove)
                {
                    //remove arrRemoveConfig
                    SWObjectFactory swObjFactory = new SWObjectFactory();
                    e_ConfigTypes configType = AdminToolUtility.GetConfigTypesByCompType(swComp.ComponentType);
                    SWConfigBase tmpConfig = swObjFactory.CreateSWConfiguration(configType);
                    // RemoveConfigurations deletes from the temporary object's DBTableName, so it
                    // must be set to the table read above.
                    tmpConfig.DBTableName = strTableName;
                    SWCommonBaseProperty swProp = null;
                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingConfigProp);
                    swProp.PropertyName = "ConfigName";
                    swProp.PropValue = strConfigName;
                    tmpConfig.InsertOneConfigProperty(swProp);

                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingConfigProp);
                    swProp.PropertyName = "ComponentID";
                    swProp.PropValue = iCompID.ToString();
                    tmpConfig.InsertOneConfigProperty(swProp);

                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingConfigProp);
                    swProp.PropertyName = "ID";
                    // The stored ID is copied as text, and RemoveConfigurations reads it back from
                    // this property for the ConnectionPoints delete.
                    swProp.PropValue = datatable.Rows[iRowNo]["ID"].ToString();
                    tmpConfig.InsertOneConfigProperty(swProp);

                    arrRemoveConfig.Add(tmpConfig);


                }
            }

            //add
            for (int iConfigNo = 0; iConfigNo < arrAddConfig.Count; iConfigNo++)
            {
                // The order is add, update, remove. Adds go through SaveOneConfigDataToDB, so new
                // configurations also get their connection points inserted.
                SaveOneConfigDataToDB(arrAddConfig[iConfigNo], iCompID);
            }

            //update
            for (int iConfigNo = 0; iConfigNo < arrUpdateConfig.Count; iConfigNo++)
            {
                // Each update is wrapped separately. An exception in one configuration, including
                // one from its connection point sync, ends only that configuration's update, and
                // the loop goes on.
                try
                {
                    UpdateOneConfigDataToDB(arrUpdateConfig[iConfigNo], iCompID);
                }
                catch { }

            }

            //remove
            RemoveConfigurations(arrRemoveConfig);

            // Returns 0 in every path, including the add-only shortcut above.
            return 0;
        }

        //remove configurations
        private int RemoveConfigurations(List<SWConfigBase> arrRemoveConfig)
        {
            // Deletes each configuration row that matches all of its properties, then the
            // ConnectionPoints rows tied to it by its DBTableName and its ID property. The two
            // deletes are caught separately, so the connection point delete runs even if the row
            // delete fails.
            for (int iConfigNo = 0; iConfigNo < arrRemoveConfig.Count; iConfigNo++)
            {
                List<string> strPropAttribName = new List<string>();
                List<string> strPropValue = new List<string>();

                List<SWCommonBaseProperty> allConfigProp = arrRemoveConfig[iConfigNo].GetAllConfigProperty();
                string strConfigurationID = "";
                for (int ii = 0; ii < allConfigProp.Count; ii++)
                {

                    // The ID is read while the condition lists are built, so it is also part of
                    // the row delete condition.
                    if (allConfigProp[ii].PropertyName.Equals("ID"))
                    {
                        strConfigurationID = allConfigProp[ii].PropValue;
                    }

                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);

                }
                try
                {
                    m_sqlmanager.DeleteRowsData(arrRemoveConfig[iConfigNo].DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());
                }
                catch { }

                //remove connection points //ConfigTableName=? and ConfigurationID=?
                string[] strAttribList2 = { "ConfigTableName", "ConfigurationID" };
                // Connection points are matched on the configuration's own DBTableName, which
                // UpdateConfigDataToDB sets on each temporary configuration.
                string[] strValueList2 = { arrRemoveConfig[iConfigNo].DBTableName, strConfigurationID };
                try
                {
                    m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList2, strValueList2);
                }
                catch { }
            }

            return 0;
        }

        private int UpdateOneConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            // Applies the decimal conversion, then hands the configuration to the update writer
            // for its ConfigType. The conversion overwrites the model's property values, so the
            // converted text stays in memory after the call as well as going to the database.
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                // Only names in dbPropertiesOfDoubleType are converted. Some converted names, such
                // as Size2 and the ACP columns, appear in no update writer's column list, so a new
                // double column needs an entry both there and in the writer for its type.
                if (dbPropertiesOfDoubleType.Contains(allConfigProp[ii].PropertyName))
                {
                    allConfigProp[ii].PropValue = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(allConfigProp[ii].PropValue);
                }
            }
            // e_NoDefine, and any type without a case here, writes nothing. The method returns 0
            // in every case.
            switch (oneConfig.ConfigType)
            {
                // Each case passes the same configuration and component ID. None of the writers
                // catch exceptions; the catch in UpdateConfigDataToDB receives them.
                case e_ConfigTypes.e_PipingCrossConfig:

                    UpdateOneCrossConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_PipingElbowConfig:

                    UpdateOneElbowConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_GasketConfig:

                    UpdateOneGasketConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_AdapterConfig:

                    UpdateOneAdapterConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_PipingFittingConfig:

                    UpdateOneFittingConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_PipingValveConfig:

                    UpdateOneValvesConfigDataToDB(oneConfig, iCompID);
                    break;

                case e_ConfigTypes.e_PipingFlangeConfig:

                    UpdateOneFlangeConfigDataToDB(oneConfig, iCompID);
                    break;

                case e_ConfigTypes.e_PipingOletConfig:

                    UpdateOneOletConfigDataToDB(oneConfig, iCompID);
                    break;


                case e_ConfigTypes.e_PipingPipeConfig:

                    UpdateOnePipeConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_TubeConfig:

                    UpdateOneTubeConfigDataToDB(oneConfig, iCompID);
                    break;

                case e_ConfigTypes.e_PipingReducerConfig:

                    UpdateOneReducerConfigDataToDB(oneConfig, iCompID);
                    break;

                case e_ConfigTypes.e_PipingSupportConfig:

                    UpdateOneSupportConfigDataToDB(oneConfig, iCompID);
                    break;



                case e_ConfigTypes.e_HangerConfig:
                    UpdateOneHangerConfigDataToDB(oneConfig, iCompID);
                    break;



                case e_ConfigTypes.e_PipingTeeConfig:

                    UpdateOneTeeConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_PipingEquipmentConfig:

                    UpdateOneEquipmentConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_NippleConfig:

                    UpdateOneNippleConfigDataToDB(oneConfig, iCompID);
                    break;
                case e_ConfigTypes.e_NoDefine:
                    break;

            }

             
            return 0;
        }

        /// <summary>
        /// All the per-type writers below follow one pattern. Each records ConfigName, overwrites
        /// the model's ComponentID with iCompID, collects the columns in the type's list, and
        /// updates the row of oneConfig.DBTableName keyed by ComponentID and ConfigName. The cross
        /// writer includes four connection-point column groups.
        /// </summary>
        private int UpdateOneCrossConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();

            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                // ComponentID is rewritten in the model itself before it is collected, so the
                // written column always carries iCompID, even if the model held another value.
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                // Columns outside this list keep their stored values. Each CPn group writes only
                // CPointName, PortID and Size1.
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||

                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1") ||

                    strLowerName.Equals("CP3_CPointName") ||
                    strLowerName.Equals("CP3_PortID") ||
                    strLowerName.Equals("CP3_Size1") ||
                    strLowerName.Equals("CP4_CPointName") ||
                    strLowerName.Equals("CP4_PortID") ||
                    strLowerName.Equals("CP4_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            // The key's ConfigName is the model's value, the same one UpdateConfigDataToDB matched
            // against a stored row, so the update targets that row.
            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        /// <summary>
        /// Same pattern as the cross writer, with two connection-point groups plus BendRadius and
        /// BendAngle, both of which passed through the decimal conversion in
        /// UpdateOneConfigDataToDB.
        /// </summary>
        private int UpdateOneElbowConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();

            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                // The only writer whose column list includes bend values.
                if (strLowerName.Equals("ConfigName") ||
           strLowerName.Equals("ComponentID") ||
           strLowerName.Equals("PartNumber") ||
           strLowerName.Equals("ComponentSchedule") ||
           strLowerName.Equals("Reducing") ||
           strLowerName.Equals("Size1") ||
           strLowerName.Equals("ComponentClass") ||
           strLowerName.Equals("BendRadius") ||
           strLowerName.Equals("BendAngle") ||
           strLowerName.Equals("CP1_CPointName") ||
           strLowerName.Equals("CP1_PortID") ||
           strLowerName.Equals("CP1_Size1") ||
           strLowerName.Equals("CP2_CPointName") ||
           strLowerName.Equals("CP2_PortID") ||
           strLowerName.Equals("CP2_Size1")

           )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }
        /// <summary>
        /// Writes the two-group column list shared with the nipple, adapter, fitting, valve and
        /// reducer writers. No ConnectionPoints rows are touched for gaskets.
        /// </summary>
        private int UpdateOneGasketConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||

                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        /// <summary>
        /// Column list identical to the gasket writer. No connection point sync.
        /// </summary>
        private int UpdateOneNippleConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||

                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }


        /// <summary>
        /// Column list identical to the gasket writer. No connection point sync.
        /// </summary>
        private int UpdateOneAdapterConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        /// <summary>
        /// Writes the two-group column list, then also brings this configuration's ConnectionPoints
        /// rows in line with the model, which the plain writers do not do.
        /// </summary>
        private int UpdateOneFittingConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            // The update comes first, so the ID lookup that follows uses the same key and finds
            // the row it just changed.
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            //modify CP table
            //need ID and configuration table name
            DataTable datatable = m_sqlmanager.GetTableData(oneConfig.DBTableName, strAttribList, strValueList);
            // The configuration's ID is read back with the update's key. If it stays 0, no row
            // matched, and no connection point work is done.
            int iConfigID = 0;
            if ((datatable != null) && (datatable.Rows.Count > 0))
            {
                iConfigID = Convert.ToInt32(datatable.Rows[0]["ID"]);
            }

            if (iConfigID > 0)
            {
                // An empty point list in the model deletes every stored point of this
                // configuration. Otherwise the points are reconciled by name.
                if (oneConfig.GetAllConfigCPoint().Count == 0)
                {
                    string[] strAttribList3 = { "ConfigTableName", "ConfigurationID" };
                    // ConnectionPoints rows for fittings are selected by the literal
                    // Configurations_Fitting plus the ID, both here and in the sync call below.
                    string[] strValueList3 = { "Configurations_Fitting", iConfigID.ToString() };
                    m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList3, strValueList3);
                }
                else
                {
                    UpdateConnectionPointsTable(oneConfig, "Configurations_Fitting", iCompID, iConfigID);
                }

            }


            return 0;
        }
        /// <summary>
        /// Same steps as the fitting writer, with ConnectionPoints rows selected by the literal
        /// Configurations_Valves.
        /// </summary>
        private int UpdateOneValvesConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            // Reads the ID with the update's key; the first returned row supplies it.
            DataTable datatable = m_sqlmanager.GetTableData(oneConfig.DBTableName, strAttribList, strValueList);
            //modify CP table
            //need ID and configuration table name

            int iConfigID = 0;
            if ((datatable != null) && (datatable.Rows.Count > 0))
            {
                iConfigID = Convert.ToInt32(datatable.Rows[0]["ID"]);
            }

            if (iConfigID > 0)
            {
                // An empty model point list clears the stored points; otherwise they are
                // synchronised by CPointName.
                if (oneConfig.GetAllConfigCPoint().Count == 0)
                {
                    string[] strAttribList3 = { "ConfigTableName", "ConfigurationID" };
                    string[] strValueList3 = { "Configurations_Valves", iConfigID.ToString() };
                    m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList3, strValueList3);
                }
                else
                {
                    UpdateConnectionPointsTable(oneConfig, "Configurations_Valves", iCompID, iConfigID);
                }
            }

            return 0;
        }

        /// <summary>
        /// Writes the base columns plus CPointNumber instead of per-point column groups. The points
        /// themselves are kept in ConnectionPoints under the literal Configurations_Equipment,
        /// handled the same way as for fittings.
        /// </summary>
        private int UpdateOneEquipmentConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CPointNumber")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());

            DataTable datatable = m_sqlmanager.GetTableData(oneConfig.DBTableName, strAttribList, strValueList);
            //modify CP table
            //need ID and configuration table name

            int iConfigID = 0;
            if ((datatable != null) && (datatable.Rows.Count > 0))
            {
                iConfigID = Convert.ToInt32(datatable.Rows[0]["ID"]);
            }

            if (iConfigID > 0)
            {
                // An empty point list deletes every stored point of this configuration; otherwise
                // they are reconciled.
                if (oneConfig.GetAllConfigCPoint().Count == 0)
                {
                    string[] strAttribList3 = { "ConfigTableName", "ConfigurationID" };
                    string[] strValueList3 = { "Configurations_Equipment", iConfigID.ToString() };
                    m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList3, strValueList3);
                }
                else
                {
                    UpdateConnectionPointsTable(oneConfig, "Configurations_Equipment", iCompID, iConfigID);
                }
            }

            return 0;
        }


        /// <summary>
        /// Same pattern, with the single CP1 connection-point group. No ConnectionPoints sync.
        /// </summary>
        private int UpdateOneFlangeConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());

            return 0;
        }
        /// <summary>
        /// One connection-point group, CP1, plus OuterDiameter and ODOfBranchPipe, which passed
        /// through the decimal conversion just before.
        /// </summary>
        private int UpdateOneOletConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("OuterDiameter") ||
                    strLowerName.Equals("ODOfBranchPipe") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());

            return 0;
        }


        /// <summary>
        /// No connection-point columns. Writes InnerDiameter, OuterDiameter and NominalDiameter
        /// with the base columns, all three already converted as decimal columns.
        /// </summary>
        private int UpdateOnePipeConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("InnerDiameter") ||
                    strLowerName.Equals("OuterDiameter") ||
                    strLowerName.Equals("NominalDiameter")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());

            return 0;
        }

        /// <summary>
        /// Column list identical to the pipe writer.
        /// </summary>
        private int UpdateOneTubeConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("InnerDiameter") ||
                    strLowerName.Equals("OuterDiameter") ||
                    strLowerName.Equals("NominalDiameter")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());

            return 0;
        }

        /// <summary>
        /// Two connection-point groups. Only each point's Size1 is written, never Size2.
        /// </summary>
        private int UpdateOneReducerConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1")
                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        /// <summary>
        /// Writes only the seven base columns shared by every writer.
        /// </summary>
        private int UpdateOneSupportConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        /// <summary>
        /// Column list identical to the support writer.
        /// </summary>
        private int UpdateOneHangerConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }


        /// <summary>
        /// Three connection-point groups, CP1 to CP3.
        /// </summary>
        private int UpdateOneTeeConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                string strLowerName = allConfigProp[ii].PropertyName;
                if (strLowerName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }
                if (strLowerName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }
                if (strLowerName.Equals("ConfigName") ||
                    strLowerName.Equals("ComponentID") ||
                    strLowerName.Equals("PartNumber") ||
                    strLowerName.Equals("ComponentSchedule") ||
                    strLowerName.Equals("Reducing") ||
                    strLowerName.Equals("Size1") ||
                    strLowerName.Equals("ComponentClass") ||
                    strLowerName.Equals("CP1_CPointName") ||
                    strLowerName.Equals("CP1_PortID") ||
                    strLowerName.Equals("CP1_Size1") ||
                    strLowerName.Equals("CP2_CPointName") ||
                    strLowerName.Equals("CP2_PortID") ||
                    strLowerName.Equals("CP2_Size1") ||
                    strLowerName.Equals("CP3_CPointName") ||
                    strLowerName.Equals("CP3_PortID") ||
                    strLowerName.Equals("CP3_Size1")

                    )
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);
                }
            }

            string[] strAttribList = { "ComponentID", "ConfigName" };
            string[] strValueList = { iCompID.ToString(), strConfigName };
            m_sqlmanager.UpdateOneRowData(oneConfig.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }

        //update connection point table
        private int UpdateConnectionPointsTable(SWConfigBase oneConfig, string strConfigTableName, int iCompID, int iConfigID)
        {
            // Reconciles the stored points of one configuration, selected by strConfigTableName
            // and iConfigID, against the model's points by exact CPointName. Unknown names are
            // inserted, matching names updated, and stored names missing from the model deleted.
            // For example, stored P1 and P2 against model P2 and P3 gives insert P3, update P2,
            // delete P1.
            List<SWCPoint> arrCPoints = oneConfig.GetAllConfigCPoint();

            string[] strAttribList = { "ConfigTableName", "ConfigurationID" };
            string[] strValueList = { strConfigTableName, iConfigID.ToString() };

            // No catch here, so a failed read throws to the caller.
            DataTable datatable = m_sqlmanager.GetTableData("ConnectionPoints", strAttribList, strValueList);

            // With no stored rows, every model point is inserted. Every caller only reaches this
            // method with a positive iConfigID.
            if ((datatable == null) || ((datatable != null) && (datatable.Rows.Count == 0)))
            {
                if (iConfigID > 0)
                {
                    InsertConnectionPoints(arrCPoints, iConfigID);
                }

                return 0;
            }

            //categrize add, update or remove
            List<SWCPoint> arrAddCPoint = new List<SWCPoint>();
            List<SWCPoint> arrUpdateCPoint = new List<SWCPoint>();

            for (int ii = 0; ii < arrCPoints.Count; ii++)
            {
                // Each model point must carry a CPointName property, because its value is read
                // without a null check.
                string strWorldTransform = arrCPoints[ii].GetPropertyByName("CPointName").PropValue;
                bool bMustAdd = true;
                for (int iRowNo = 0; iRowNo < datatable.Rows.Count; iRowNo++)
                {
                    if (datatable.Rows[iRowNo]["CPointName"].ToString().Equals(strWorldTransform))
                    {
                        bMustAdd = false;
                        break;
                    }
                }
                if (bMustAdd)
                {
                    arrAddCPoint.Add(arrCPoints[ii]);
                }
                else
                {
                    arrUpdateCPoint.Add(arrCPoints[ii]);
                }

            }

            // Collects temporary points for stored rows that no model point names.
            List<SWCPoint> arrUpdateIDCPoint = new List<SWCPoint>();

            for (int iRowNo = 0; iRowNo < datatable.Rows.Count; iRowNo++)
            {
                string strMemo = datatable.Rows[iRowNo]["CPointName"].ToString();
                bool bMustRemove = true;
                for (int iConfigNo = 0; iConfigNo < arrCPoints.Count; iConfigNo++)
                {
                    string strWorldTransform = arrCPoints[iConfigNo].GetPropertyByName("CPointName").PropValue;

                    if (strMemo.Equals(strWorldTransform))
                    {
                        bMustRemove = false;
                        break;
                    }
                }

                if (bMustRemove)
                {
                    // The temporary point carries only the three values that identify a stored
                    // point (table name, configuration ID and CPointName), so
                    // RemoveConnectionPoints deletes by exactly those.
                    SWObjectFactory swObjFactory = new SWObjectFactory();
                    SWCPoint tmpCPoint = swObjFactory.CreateSWCPoint();
                    tmpCPoint.DBTableName = "ConnectionPoints";
                    SWCommonBaseProperty swProp = null;

                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCPointProp);
                    swProp.PropertyName = "ConfigTableName";
                    swProp.PropValue = strConfigTableName;
                    tmpCPoint.InsertOneCPointProperty(swProp);

                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCPointProp);
                    swProp.PropertyName = "ConfigurationID";
                    swProp.PropValue = iConfigID.ToString();
                    tmpCPoint.InsertOneCPointProperty(swProp);

                    swProp = swObjFactory.CreateSWCommonProperty(e_PropertyTypes.e_PipingCPointProp);
                    swProp.PropertyName = "CPointName";
                    swProp.PropValue = strMemo;
                    tmpCPoint.InsertOneCPointProperty(swProp);

                    arrUpdateIDCPoint.Add(tmpCPoint);
                }
            }
            //add
            InsertConnectionPoints(arrAddCPoint, iConfigID);

            //update
            for (int iConfigNo = 0; iConfigNo < arrUpdateCPoint.Count; iConfigNo++)
            {
                // Updates run after the inserts and before the removals. The new points were given
                // ConfigurationID iConfigID by InsertConnectionPoints.
                UpdateOneConnectionPointData(arrUpdateCPoint[iConfigNo], strConfigTableName, iConfigID);
            }

            //remove
            RemoveConnectionPoints(arrUpdateIDCPoint);

            return 0;

        }

        //update one connection point
        private int UpdateOneConnectionPointData(SWCPoint swCPoint, string strConfigTableName, int iConfigID)
        {
            // Updates one stored point keyed by configuration table name, configuration ID and
            // CPointName, writing only ConfigTableName, ConfigurationID, CPointPortID, CPointName
            // and Size1. ConfigurationID is first written into the model's own property.
            List<SWCommonBaseProperty> allProp = swCPoint.GetAllCPointProperty();
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strCPointName = "";
            for (int ii = 0; ii < allProp.Count; ii++)
            {
                string strLowerName = allProp[ii].PropertyName;

                if (strLowerName.Equals("ConfigurationID"))
                {
                    allProp[ii].PropValue = iConfigID.ToString();
                }

                if (strLowerName.Equals("CPointName"))
                {
                    strCPointName = allProp[ii].PropValue;
                }
                // The written ConfigTableName is the model point's own value, while the key uses
                // the strConfigTableName parameter.
                if (strLowerName.Equals("ConfigTableName") ||
                    strLowerName.Equals("ConfigurationID") ||
                    strLowerName.Equals("CPointPortID") ||

                    strLowerName.Equals("CPointName") ||
                    strLowerName.Equals("Size1")
                    )
                {
                    strPropAttribName.Add(allProp[ii].PropertyName);
                    strPropValue.Add(allProp[ii].PropValue);
                }

            }

            string[] strAttribList = { "ConfigTableName", "ConfigurationID", "CPointName" };
            string[] strValueList = { strConfigTableName, iConfigID.ToString(), strCPointName };


            // The target table is the point's DBTableName, not the fixed ConnectionPoints name
            // used for the reads.
            m_sqlmanager.UpdateOneRowData(swCPoint.DBTableName, strAttribList, strValueList, strPropAttribName.ToArray(), strPropValue.ToArray());
            return 0;
        }


        //remove connection points
        private int RemoveConnectionPoints(List<SWCPoint> arrRemoveCPoint)
        {
            // Deletes each stored point matching all the properties of its temporary point. There
            // is no catch, so a failing delete stops the loop and throws to the caller.
            for (int iConfigNo = 0; iConfigNo < arrRemoveCPoint.Count; iConfigNo++)
            {
                List<string> strPropAttribName = new List<string>();
                List<string> strPropValue = new List<string>();

                List<SWCommonBaseProperty> allConfigProp = arrRemoveCPoint[iConfigNo].GetAllCPointProperty();
                for (int ii = 0; ii < allConfigProp.Count; ii++)
                {
                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);

                }

                m_sqlmanager.DeleteRowsData(arrRemoveCPoint[iConfigNo].DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());

            }

            return 0;
        }

        //save to DataBase
        private int SaveOneConfigDataToDB(SWConfigBase oneConfig, int iCompID)
        {
            //insert configuration to configuration table,and then insert connection point to connection Point table
            // attributes
            List<SWCommonBaseProperty> allConfigProp = oneConfig.GetAllConfigProperty();
            // Every property is inserted, not a column list, after two in-place changes:
            // ComponentID is set to iCompID, and decimal columns are converted. Both changes
            // remain in the model.
            List<string> strPropAttribName = new List<string>();
            List<string> strPropValue = new List<string>();
            string strConfigName = "";
            for (int ii = 0; ii < allConfigProp.Count; ii++)
            {
                if (allConfigProp[ii].PropertyName.Equals("ConfigName"))
                {
                    strConfigName = allConfigProp[ii].PropValue;
                }

                if (allConfigProp[ii].PropertyName.Equals("ComponentID"))
                {
                    allConfigProp[ii].PropValue = iCompID.ToString();
                }

                // The same conversion as in the update path, so inserted and updated rows hold
                // decimal text in one form.
                if (dbPropertiesOfDoubleType.Contains(allConfigProp[ii].PropertyName))
                {
                    allConfigProp[ii].PropValue = FileApiUtility.convertDecimalValueToEnglishLanguageDecimalValue(allConfigProp[ii].PropValue); 
                }

                strPropAttribName.Add(allConfigProp[ii].PropertyName);
                strPropValue.Add(allConfigProp[ii].PropValue);
            }


            //Value
            try
            {
                // An insert failure is ignored. The lookup below can then still find an existing
                // row with the same ConfigName and ComponentID and attach the points to it.
                m_sqlmanager.InsertOneRowData(oneConfig.DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());
            }
            catch
            {
            }


            //find first from dataTable searching
            List<SWCPoint> arrSWCPoint = oneConfig.GetAllConfigCPoint();
            // Points are handled only when the model has some, so a configuration without points
            // needs no ID lookup.
            if ((arrSWCPoint != null) && (arrSWCPoint.Count > 0))
            {
                int iConfigID = 0;

                string[] strAttribList = { "ConfigName", "ComponentID" };
                string[] strValueList = { strConfigName, iCompID.ToString() };
                DataTable datatable = null;
                try
                {
                    // Looked up by ConfigName and ComponentID. The first returned row's ID is used
                    // when several match.
                    datatable = m_sqlmanager.GetTableData(oneConfig.DBTableName, strAttribList, strValueList);
                }
                catch { }

                if ((datatable != null) && (datatable.Rows.Count > 0))
                {
                    iConfigID = Convert.ToInt32(datatable.Rows[0]["ID"]);
                }

                // When no row is found, the ID stays 0 and the points are not written.
                if (iConfigID > 0)
                {
                    InsertConnectionPoints(arrSWCPoint, iConfigID);
                }



            }

            return 0;
        }

        //insert connection points
        private int InsertConnectionPoints(List<SWCPoint> arrCPoint, int iConfigID)
        {
            // Inserts each point as a full row of its properties into its own DBTableName, after
            // setting its ConfigurationID property to iConfigID in place. Each insert fails on its
            // own without stopping the rest. An empty list does nothing.
            for (int iConfigNo = 0; iConfigNo < arrCPoint.Count; iConfigNo++)
            {
                List<SWCommonBaseProperty> allConfigProp = arrCPoint[iConfigNo].GetAllCPointProperty();
                List<string> strPropAttribName = new List<string>();
                List<string> strPropValue = new List<string>();
                for (int ii = 0; ii < allConfigProp.Count; ii++)
                {
                    if (allConfigProp[ii].PropertyName.Equals("ConfigurationID"))
                    {
                        allConfigProp[ii].PropValue = iConfigID.ToString();
                    }

                    strPropAttribName.Add(allConfigProp[ii].PropertyName);
                    strPropValue.Add(allConfigProp[ii].PropValue);

                }


                try
                {
                    m_sqlmanager.InsertOneRowData(arrCPoint[iConfigNo].DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());
                }
                catch
                {
                }

            }


            return 0;
        }

        //Update
        public int UpdateModelDataToDB(BackgroundWorker worker)
        {
            // Runs a whole save on a BackgroundWorker. It collects the three change lists,
            // brackets the work with StartCommit and EndCommit, and returns -100 after
            // DataRollBack when cancellation is seen, otherwise 0.
            SWCompManager m_swCompManager = SWCompManager.CreateInstance();
            //---------------------- rotue each component-----------------------------

            List<SWComponentBase> arrAllUpdateComponent = m_swCompManager.GetAllUpdateSWComponent();
            List<SWComponentBase> arrAllNewComponent = m_swCompManager.GetAllNewSWComponent();
            List<SWComponentBase> arrAllRemoveComponent = m_swCompManager.GetAllRemoveSWComponent();

            // The total spans removals, updates and additions, so percentages are relative to all
            // of them together. For example, with no removals, 2 updates and 2 new components, the
            // reports are 25, 50, 75 and 100.
            int iAllCompNum = arrAllUpdateComponent.Count + arrAllNewComponent.Count + arrAllRemoveComponent.Count;

            // Starts at 1, so the first report is already above zero and the last one reaches 100.
            int iCurCompNum = 1;

            //begin to commit
            m_sqlmanager.StartCommit();
            // When this check passes, removals run before any update or insert, and the removed
            // names are reported with progress 99 before the deletes start. Otherwise removals run
            // after the new components, and the names are reported after the deletes.
            if (SWApiUtility.IsSWConnectedOrUES(false))
            {
                //remove first
                if (arrAllRemoveComponent.Count > 0)
                {
                    ProgressBarStatusMessage progressMessage = new ProgressBarStatusMessage();
                    List<string> arrRemovedComp = new List<string>();

                    for (int iCompNo = 0; iCompNo < arrAllRemoveComponent.Count; iCompNo++)
                    {
                        // Each removed component must have a ComponentName property, because its
                        // value is read without a null check.
                        SWCommonBaseProperty props = arrAllRemoveComponent[iCompNo].GetCompPropertyByName("ComponentName");
                        arrRemovedComp.Add(props.PropValue);

                    }
                    progressMessage.arrRemovedComp = arrRemovedComp;

                    // The value 99 carries the ProgressBarStatusMessage as user state, unlike the
                    // percentage reports, which pass null.
                    worker.ReportProgress(99, progressMessage);
                }
                RemoveSWComponents(arrAllRemoveComponent, worker, iAllCompNum, iCurCompNum);

            }


            //update
            for (int iCompNo = 0; iCompNo < arrAllUpdateComponent.Count; iCompNo++)
            {
                //Canceled, need to roll back
                if (worker.CancellationPending)
                {
                    //no commit the changes
                    m_sqlmanager.DataRollBack();
                    // Cancellation is checked before each update. The rollback covers everything
                    // done since StartCommit, including removals made in this run.
                    return -100;
                }

                //update component attributes
                int iCompID = UpdateCompDataToDB(arrAllUpdateComponent[iCompNo]);

                //update configuration
                if (iCompID > 0)
                {
                    // An ID of 0 from UpdateCompDataToDB means no row had that name, and the
                    // configuration update is skipped.
                    UpdateConfigDataToDB(arrAllUpdateComponent[iCompNo], iCompID);
                }

                //report the progress
                worker.ReportProgress((iCurCompNum * 100) / iAllCompNum, null);
                iCurCompNum++;


                Thread.Sleep(20);
            }

            //new
            for (int iCompNo = 0; iCompNo < arrAllNewComponent.Count; iCompNo++)
            {
                //Canceled, need to roll back
                if (worker.CancellationPending)
                {
                    //no commit the changes
                    m_sqlmanager.DataRollBack();
                    return -100;
                }

                int iCompID = 0;

                // A new component whose RouteType is exactly Electrical is not written at all. Its
                // ID stays 0, so neither the component row nor its configurations are saved,
                // though progress still advances.
                List<SWCommonBaseProperty> props = arrAllNewComponent[iCompNo].GetAllCompProperty();
                bool isModelRouteTypeElectrical = false;
                foreach (SWCommonBaseProperty prop in props)
                {
                    if (prop.PropertyName.Equals("RouteType") && prop.PropValue.Equals("Electrical"))
                    {
                        isModelRouteTypeElectrical = true;
                        break;
                    }
                }
                if (!isModelRouteTypeElectrical)
                {
                    //new component
                    iCompID = SaveCompDataToDB(arrAllNewComponent[iCompNo]);
                }

                //save configuration
                if (iCompID > 0)
                {
                    // Only a component that got a positive ID back has its configurations
                    // inserted.
                    SaveConfigDataToDB(arrAllNewComponent[iCompNo], iCompID);
                }

                //report the progress
                worker.ReportProgress((iCurCompNum * 100) / iAllCompNum, null);
                iCurCompNum++;

                Thread.Sleep(20);
            }




            //Canceled, need to roll back
            if (worker.CancellationPending)
            {
                //no commit the changes
                m_sqlmanager.DataRollBack();
                // The last cancellation check comes after all updates and inserts and before the
                // late removal path and EndCommit.
                return -100;
            }

            // The connection check is made again here, and its result at this point decides
            // whether the removals run now.
            if (!SWApiUtility.IsSWConnectedOrUES(false))
            {
                //remove
                RemoveSWComponents(arrAllRemoveComponent, worker, iAllCompNum, iCurCompNum);
                if (arrAllRemoveComponent.Count > 0)
                {
                    ProgressBarStatusMessage progressMessage = new ProgressBarStatusMessage();
                    List<string> arrRemovedComp = new List<string>();

                    for (int iCompNo = 0; iCompNo < arrAllRemoveComponent.Count; iCompNo++)
                    {
                        SWCommonBaseProperty props = arrAllRemoveComponent[iCompNo].GetCompPropertyByName("ComponentName");
                        arrRemovedComp.Add(props.PropValue);
                    }
                    progressMessage.arrRemovedComp = arrRemovedComp;

                    worker.ReportProgress(99, progressMessage);
                }
            }

            //commit the changes
            m_sqlmanager.EndCommit();

            // Returns 0 after EndCommit; -100 is returned only on cancellation.
            return 0;
        }


        //Remove One Component
        public int RemoveOneComponent(SWComponentBase oneComp)
        {
            // Removes one component in the same steps as the batch removal, but without progress
            // reporting and without catching errors, so a failing call ends the method and reaches
            // the caller. A null argument does nothing. The return value is 0 in every case.
            if (oneComp != null)
            {
                List<SWCommonBaseProperty> allCompProp = oneComp.GetAllCompProperty();
                List<string> strPropAttribName = new List<string>();
                List<string> strPropValue = new List<string>();
                string strCompID = "";
                string strCompType = "";
                for (int ii = 0; ii < allCompProp.Count; ii++)
                {

                    if (allCompProp[ii].PropertyName.Equals("ID"))
                    {
                        strCompID = allCompProp[ii].PropValue;
                    }
                    if (allCompProp[ii].PropertyName.Equals("ComponentType"))
                    {
                        strCompType = allCompProp[ii].PropValue;
                    }

                    strPropAttribName.Add(allCompProp[ii].PropertyName);
                    strPropValue.Add(allCompProp[ii].PropValue);

                }

                // Deletes the component row only where every stored column equals the model's
                // property value.
                m_sqlmanager.DeleteRowsData(oneComp.DBTableName, strPropAttribName.ToArray(), strPropValue.ToArray());

                // Derives the configuration table through the same three mappings as the batch
                // removal, starting from the ComponentType property text.
                string strTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)AdminToolUtility.GetCompTypeByDataBaseEnum(AdminToolUtility.GetEnumComponentTypeFromUserName(strCompType)));
                string[] strAttribList = { "ComponentID" };
                string[] strValueList = { strCompID };
                DataTable datatable = m_sqlmanager.GetTableData(strTableName, strAttribList, strValueList);

                if ((datatable != null) && (datatable.Rows.Count > 0))
                {
                    // Each configuration's connection points are deleted first, by the table name
                    // and that row's ID, which were read before any configuration is removed.
                    for (int iConfigNo = 0; iConfigNo < datatable.Rows.Count; iConfigNo++)
                    {
                        string strConfigID = datatable.Rows[iConfigNo]["ID"].ToString();
                        string[] strAttribList2 = { "ConfigTableName", "ConfigurationID" };
                        string[] strValueList2 = { strTableName, strConfigID };

                        m_sqlmanager.DeleteRowsData("ConnectionPoints", strAttribList2, strValueList2);
                    }

                    // One delete by ComponentID then removes all of the component's configuration
                    // rows.
                    m_sqlmanager.DeleteRowsData(strTableName, strAttribList, strValueList);
                }

            }

            return 0;
        }

    }
}
