/*
 * Process-wide singleton holding column filter entries, the row color property names, a
 * cell-changed flag, and a DataSet loaded from the piping library database. Column creators
 * register one filter entry per column and add a color property name when a new column appears.
 * Lookups by header name return the first matching entry.
 */
using System.Collections.Generic;

namespace MelmeTia
{
    using System.Data;
    using SQLiteManager;
    using MelmeTia.AdminTool;

    public class FilterDataMgr
    {
        List<FilterData> m_arrFilterData = new List<FilterData>();
        List<FilterData> m_arrDelFilterData = new List<FilterData>();
        List<string> m_arrColumnColor = new List<string>();

        bool m_bDataTableCellValueChanged;

        DataSet m_allDBOriginTables = new DataSet();
        private static FilterDataMgr m_Instance = null;

        /// <summary>
        /// Only GetInstance can construct this. The color list is seeded with the names for the
        /// built-in columns and item lists, so AddNewColumn's Contains check skips those.
        /// </summary>
        private FilterDataMgr()
        {
            m_Instance = null;

            m_arrColumnColor.Add("ComponentTypeColor");
            m_arrColumnColor.Add("ComponentSubTypeColor");
            m_arrColumnColor.Add("IsogenSkeyColor");
            m_arrColumnColor.Add("ComponentScheduleColor");
            m_arrColumnColor.Add("ComponentClassColor");
            m_arrColumnColor.Add("PartNumberColor");
            m_arrColumnColor.Add("DescriptionColor");
            m_arrColumnColor.Add("MaterialColor");
            m_arrColumnColor.Add("DescriptionColor");
            m_arrColumnColor.Add("ManufacturerColor");

            m_arrColumnColor.Add("ComponentTypeItemsColor");
            m_arrColumnColor.Add("ComponentSubTypeItemsColor");
            m_arrColumnColor.Add("ComponentSubTypeAvailableColor");
            m_arrColumnColor.Add("SkeyItemsColor");
        }

        public List<string> arrColumnColor
        {
            get { return m_arrColumnColor; }
        }

        /// <summary>
        /// The instance is created on first access, and every later access returns that same
        /// object.
        /// </summary>
        public static FilterDataMgr GetInstance
        {
            get
            {
                if (null == m_Instance)
                {
                    m_Instance = new FilterDataMgr();
                }
                return m_Instance;
            }
        }


        public List<FilterData> GetFilterData
        {
            get { return m_arrFilterData; }
        }

        public List<FilterData> arrDelFilterData
        {
            get { return m_arrDelFilterData; }
        }

        public DataSet DBOriginTables
        {
            get { return m_allDBOriginTables; }
        }

        public bool DataTableCellValueChanged
        {
            get { return m_bDataTableCellValueChanged; }
            set { m_bDataTableCellValueChanged = value; }
        }

        public void AddFilterData(FilterData filter)
        {
            string strHeaderName = filter.HeaderName;
            // FilterData does not override Equals, so Contains and IndexOf compare instances. A
            // new object with an existing HeaderName is appended as a separate entry.
            if (m_arrFilterData.Contains(filter))
            {
                int indx = m_arrFilterData.IndexOf(filter);
                m_arrFilterData[indx].FilterStrValue = filter.FilterStrValue;
            }
            else
            {
                m_arrFilterData.Add(filter);
            }
        }

        /// <summary>
        /// Appends without checking for an existing entry with the same name, and always returns 0.
        /// </summary>
        public int CreateOnFilterData(string strHeadName)
        {
            FilterData data = new FilterData();
            data.HeaderName = strHeadName;
            
            m_arrFilterData.Add(data);
            return 0;
        }

        /// <summary>
        /// Linear scan where the first match wins. It returns null when no entry has that name, so
        /// callers must check the result.
        /// </summary>
        public FilterData GetFilterDataByHeaderName(string strHeadName)
        {
            foreach(FilterData data in m_arrFilterData)
            {
                if(data.HeaderName == strHeadName)
                {
                    return data;
                }
            }
            return null;
        }

        public int FillDBOriginTables()
        {
            // Previously loaded tables are dropped before the fill.
            m_allDBOriginTables.Tables.Clear();
            c_PipingLibSQLiteMgr pSqLiteMgr = new c_PipingLibSQLiteMgr();

            // These table names go to the SQLite manager, which fills the DataSet from the
            // database file at the path PipingDBUtility returns.
            string[] arrTableName = {"Components","Component_Type","Configurations_Cross",
                                    "Configurations_Elbow", "Configurations_Fitting", "Configurations_Valves",
                                    "Configurations_Flange", "Configurations_Olet", "Configurations_Pipe",
                                    "Configurations_Reducer", "Configurations_Support", "Configurations_Tee",
                                    "ConnectionPoints","UserAttributes_Component","UserAttributes_Config","Configurations_Equipment", "Configurations_Gasket", "Configurations_Hanger", "Configurations_Adapter",
                                     "Configurations_Tube", "Configurations_AssemblyFitting", "Configurations_Nipple"};
            string path = PipingDBUtility.GetDataBasePathName();
            pSqLiteMgr.SetDataBaseSource(path);
            pSqLiteMgr.FillDataSet(ref m_allDBOriginTables, arrTableName);

            return 0;
        }
    }
}
