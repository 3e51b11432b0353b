/*
 * Holds the piping library wizard's shared state. That state is the node-name constants used by
 * every table class and a static list of root tables arranged as two trees. CreateAllTable builds
 * a component table whose config child has a connection-point child, plus a pipe-component table
 * with a pipe-config child. Lookups search only the root list by LibraryItemType and then walk
 * down through child tables by row index. The list is static and the constructor rebuilds it, so
 * creating a new instance replaces the tables that all static methods work on.
 */
using System;
using System.Collections.Generic;
using MelmeTia.Utility;

namespace MelmeTia.PipingLibWizard
{
    /// <summary>
    /// piping library data for wiard ganerating
    /// </summary>
    public class PipingLibWizardData
    {
        /// <summary>
        /// These node names are shared by the table classes for both XML and Excel columns. They
        /// are mutable statics, so a change here alters every table whose column names are
        /// initialised afterwards.
        /// </summary>
        public static string m_XmlComponentName = "ComponentName";
        public static string m_XmlSWDocName = "SWDocName";
        public static string m_XmlComponentLocation = "ComponentLocation";
        public static string m_XmlComponentType = "ComponentType";
        public static string m_XmlComponentSubType = "ComponentSubType";
        public static string m_XmlIsogenSkey = "IsogenSkey";
        public static string m_XmlRouteOnDrop = "RouteOnDrop";
        public static string m_XmlNoOfConfig = "NoOfConfig";

        public static string m_XmlConfigName = "ConfigName";
        public static string m_XmlPartNumber = "PartNumber";
        public static string m_XmlMaterial = "Material";
        public static string m_XmlManufacturer = "Manufacturer";
        public static string m_XmlDescription = "Description";
        public static string m_XmlComment = "Comment";
        public static string m_XmlComponentClass = "ComponentClass";
        public static string m_XmlComponentSchedule = "ComponentSchedule";
        public static string m_XmlNoOfCPoint = "NoOfCPoint";

        public static string m_XmlNominalDiameter = "NominalDiameter";
        public static string m_XmlOuterDiameter = "OuterDiameter";
        public static string m_XmlInnerDiameter = "InnerDiameter";
        public static string m_XmlScheduleValue = "ScheduleValue";

        public static string m_XmlCPointName = "CPointName";
        public static string m_XmlCPointType = "CPointType";
        public static string m_XmlDiameter = "Diameter";
        public static string m_XmlStubLength = "StubLength";
        public static string m_XmlSpecFieldName = "SpecFieldName";
        public static string m_XmlSpecValue = "SpecValue";
        public static string m_XmlPortId = "PortId";



        private int m_selectType;

        // all library data
        private string m_PipingLibFilePath;
        /// <summary>
        /// Only root tables are stored here, and child tables are reached through the root that
        /// owns them. The field stays null until CreateAllTable runs.
        /// </summary>
        private static List<PipingLibTableBase> m_arrAllTable;

        // add data
        private string m_SelTableTxt;

        public PipingLibWizardData()
        {
            // Each construction rebuilds the static table list, which discards the earlier tables,
            // including any added through AddOnePipingLibTable.
            m_selectType = 0;
            CreateAllTable();
        }

        /// <summary>
        /// This must run before any other static method here, because every one of them
        /// dereferences m_arrAllTable. It produces two roots: index 0 is the component table and
        /// index 1 is the pipe-component table.
        /// </summary>
        public static void CreateAllTable()
        {
            m_arrAllTable = new List<PipingLibTableBase>();
            // component table
            PipingLibTableBase libTableComp = null;
            libTableComp = new PipingLibCompTable();
            m_arrAllTable.Add(libTableComp);

            PipingLibTableBase libTableConfig = new PipingLibConfigTable();
            libTableComp.InsertOneChildTable(0, libTableConfig);

            PipingLibTableBase libTableCPoint = new PipingLibCPointTable();
            libTableConfig.InsertOneChildTable(0, libTableCPoint);

            // pipe component table
            PipingLibTableBase libTablePipeComp = new PipingLibPipeCompTable();
            m_arrAllTable.Add(libTablePipeComp);

            PipingLibTableBase libPipeConfig = new PipingLibPipeConfigTable();
            libTablePipeComp.InsertOneChildTable(0, libPipeConfig);
        }

        public static void ClearLibTablesData()
        {
            // The current list is emptied before a new one is created, so a list reference
            // obtained earlier from GetAllPipingLibTable ends up empty instead of keeping the old
            // tables.
            m_arrAllTable.Clear();
            CreateAllTable();
        }

        /// <summary>
        /// Appends a root table, ignores null and does not check for duplicates. It always returns
        /// 0.
        /// </summary>
        public static int AddOnePipingLibTable(PipingLibTableBase libTable)
        {
            if (libTable != null)
            {
                m_arrAllTable.Add(libTable);
            }
            return 0;
        }

        public static List<PipingLibTableBase> GetAllPipingLibTable()
        {
            // Returns the live list rather than a copy, so changes a caller makes to it affect
            // later lookups.
            return m_arrAllTable;
        }

        /// <summary>
        /// Performs a linear search of the roots, comparing LibraryItemType as an int, where the
        /// first match wins and null means no match. After CreateAllTable, child types such as
        /// PipingCPoint are not roots, so asking for them returns null unless such a table was
        /// added as a root.
        /// </summary>
        public static PipingLibTableBase GetPipingLibTableByType(LibraryItemType tableType)
        {
            PipingLibTableBase resultTable = null;
            for (int iTableIndex = 0; iTableIndex < m_arrAllTable.Count; iTableIndex++)
            {
                if (m_arrAllTable[iTableIndex].LibTableType == Convert.ToInt32(tableType))
                {
                    resultTable = m_arrAllTable[iTableIndex];
                    break;
                }
            }

            return resultTable;
        }

        public static PipingLibTableBase GetPipingLibConfigTableByRowIndex(LibraryItemType compType, int iRowIndex)
        {
            // compType must name a root table; otherwise GetPipingLibTableByType returns null and
            // this chained call throws NullReferenceException.
            return GetPipingLibTableByType(compType).GetOneChildByRowIndex(iRowIndex);
        }

        public static PipingLibTableBase GetPipingLibCPointTableByRowIndex(int iCompRowIndex, int iConfigRowIndex)
        {
            PipingLibTableBase resultTable = null;
            // The path runs from the PipingComp root to its child for iCompRowIndex, then to that
            // table's child for iConfigRowIndex. Null is returned when the middle step yields
            // null, but the root lookup itself is not null-checked.
            PipingLibTableBase tmpConfigTable = GetPipingLibTableByType(LibraryItemType.PipingComp).GetOneChildByRowIndex(iCompRowIndex);
            if (tmpConfigTable != null)
            {
                resultTable = tmpConfigTable.GetOneChildByRowIndex(iConfigRowIndex);
            }
            return resultTable;
        }

        // piping library file name
        public string PipingLibFilePath
        {
            get { return m_PipingLibFilePath; }
            set { m_PipingLibFilePath = value; }
        }

        public string SelTableTxt
        {
            get { return m_SelTableTxt; }
            set { m_SelTableTxt = value; }
        }

        public int selectType
        {
            get { return m_selectType; }
            set { m_selectType = value; }
        }
    }
}
