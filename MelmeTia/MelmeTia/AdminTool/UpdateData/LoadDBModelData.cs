/*
 * Rebuilds, for a list of model paths, the components held by the shared component manager from
 * the library's SQLite database. Each matching Components row becomes one component carrying every
 * column as a property. Its configuration rows are read from the table of its type, and each
 * configuration gets the ConnectionPoints rows that match its table name and ID. The manager is
 * emptied first, so after a run it holds only the components found for these paths. The work runs
 * on a background worker, which checks for cancellation before each path and reports progress
 * after it.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using SQLiteManager;
using SWCommonComponents;
using SWCommonProperties;
using SWComponentManager;
using SWConfigurations;
using SWCPoints;
using SWObjectFactoryFunction;

namespace MelmeTia.AdminTool.UpdateData
{
    /// <summary>
    /// Reads the components whose model files are to be updated, with their configurations and
    /// connection points, from the library database into SWCompManager, where
    /// SaveDBDataToModel takes them.
    /// </summary>
    public class LoadDBModelData
    {
        public LoadDBModelData()
        {
        }

        /// <summary>
        /// modelPaths holds Components.Path values. Returns -100 when cancelled, otherwise 0.
        /// </summary>
        public int InitLoadDBModelData(BackgroundWorker worker, List<string> modelPaths)
        {
            SWCompManager compManager = SWCompManager.CreateInstance();
            // Drops the components of any earlier run before these are added.
            compManager.ClearAllSWComponent();
            c_PipingLibSQLiteMgr sqliteMgr = new c_PipingLibSQLiteMgr();
            sqliteMgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            DataTable componentTable = sqliteMgr.GetTableData("Components");
            // A missing Components table or a null list returns 0, the same as success, and leaves
            // the manager empty.
            if (componentTable == null || modelPaths == null)
            {
                return 0;
            }

            SWObjectFactory factory = new SWObjectFactory();
            for (int i = 0; i < modelPaths.Count; i++)
            {
                // Checked only before each path, so a cancel waits until the current component is
                // loaded, and components already inserted stay in the manager.
                if (worker.CancellationPending)
                {
                    return -100;
                }
                foreach (DataRow row in componentTable.Rows)
                {
                    if (!row["Path"].ToString().Equals(modelPaths[i]))
                    {
                        continue;
                    }
                    // The stored ComponentType text is mapped first to a database enum and then to
                    // the component type, which picks the class the factory creates.
                    EnumUtility.e_ComponentTypes compType = AdminToolUtility.GetCompTypeByDataBaseEnum(
                        AdminToolUtility.GetEnumComponentTypeFromUserName(row["ComponentType"].ToString()));
                    SWComponentBase component = factory.CreateSWComponent(compType);
                    component.DBTableName = "Components";
                    foreach (DataColumn column in componentTable.Columns)
                    {
                        SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCompProp);
                        property.PropertyName = column.ColumnName;
                        property.PropValue = row[column].ToString();
                        component.InsertOneCompProperty(property);
                    }
                    // The configurations are loaded before the component goes into the manager.
                    LoadConfigurations(sqliteMgr, factory, component, row["ID"].ToString());
                    compManager.InsertOneSWComponent(component);
                    // Only the first row with this path is used; later rows with the same path are
                    // ignored.
                    break;
                }
                // Integer percent: with 3 paths the reports are 33, 66 and 100.
                worker.ReportProgress((i + 1) * 100 / modelPaths.Count, null);
            }

            return 0;
        }

        private void LoadConfigurations(c_PipingLibSQLiteMgr sqliteMgr, SWObjectFactory factory, SWComponentBase component, string strCompID)
        {
            string strTableName = AdminToolUtility.GetConfigDataBaseTableNameByCompType((int)component.ComponentType);
            EnumUtility.e_ConfigTypes configType = AdminToolUtility.GetConfigTypesByCompType(component.ComponentType);
            // Types without a configuration type keep only their Components properties.
            if (configType == EnumUtility.e_ConfigTypes.e_NoDefine)
            {
                return;
            }
            // Only the rows whose ComponentID equals this component's ID.
            DataTable configTable = sqliteMgr.GetTableData(strTableName, new string[] { "ComponentID" }, new string[] { strCompID });
            if (configTable == null)
            {
                return;
            }
            foreach (DataRow row in configTable.Rows)
            {
                SWConfigBase config = factory.CreateSWConfiguration(configType);
                config.DBTableName = strTableName;
                foreach (DataColumn column in configTable.Columns)
                {
                    SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingConfigProp);
                    property.PropertyName = column.ColumnName;
                    property.PropValue = row[column].ToString();
                    config.InsertOneConfigProperty(property);
                }

                // ConnectionPoints holds points of every configuration table, so a point is
                // matched by table name as well as by configuration ID.
                DataTable cpointTable = sqliteMgr.GetTableData("ConnectionPoints", new string[] { "ConfigTableName", "ConfigurationID" },
                    new string[] { strTableName, row["ID"].ToString() });
                if (cpointTable != null)
                {
                    foreach (DataRow cpointRow in cpointTable.Rows)
                    {
                        SWCPoint point = factory.CreateSWCPoint();
                        point.DBTableName = "ConnectionPoints";
                        foreach (DataColumn column in cpointTable.Columns)
                        {
                            SWCommonBaseProperty property = factory.CreateSWCommonProperty(EnumUtility.e_PropertyTypes.e_PipingCPointProp);
                            property.PropertyName = column.ColumnName;
                            property.PropValue = cpointRow[column].ToString();
                            point.InsertOneCPointProperty(property);
                        }
                        config.InsertOneConfigCPoint(point);
                    }
                }
                component.InsertOneCompConfig(config);
            }
        }
    }
}
