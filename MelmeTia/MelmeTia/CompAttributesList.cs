/*
 * Holds the custom-property tables that a component wizard edits: one per part and one per
 * configuration, each backed by a DataTable with Name, Type and Value string columns.
 * ComponentAttributesTable is a lazily created process-wide instance that keeps the tables in a
 * list. Callers insert tables, look them up by configuration name or table type, and clear them,
 * with IsInit as a flag they manage. PropertyTableBase owns the DataTable and converts between
 * swCustomInfoType_e codes and the localized strings shown in the Type column. The two subclasses
 * set up the same three columns and differ in table type and in whether a configuration name is
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Data;
using SolidWorks.Interop.swconst;

namespace MelmeTia
{
        namespace RTComponentWizard
        {
                /// <summary>
                /// Single shared registry. The constructor is private, so
                /// GetComponentAttributeTable is the only way to obtain it.
                /// </summary>
                public class ComponentAttributesTable
                {
                        private List<PropertyTableBase> m_arrPropertyTable;
                        /// <summary>
                        /// Created on first request and kept for the rest of the process.
                        /// ClearTables empties it but never discards the instance.
                        /// </summary>
                        private static ComponentAttributesTable s_CompAttributeTable;
                        /// <summary>
                        /// Defaults to false and is only changed through IsInit, so callers decide
                        /// when the registry counts as filled.
                        /// </summary>
                        private bool m_bInit;

                        private ComponentAttributesTable()
                        {
                                m_arrPropertyTable = new List<PropertyTableBase>();
                        }

                        /// <summary>
                        /// Creates the instance on the first call; every later call returns that
                        /// same object with its tables.
                        /// </summary>
                        public static ComponentAttributesTable GetComponentAttributeTable()
                        {
                                if (s_CompAttributeTable == null)
                                {
                                        s_CompAttributeTable = new ComponentAttributesTable();
                                }
                                return s_CompAttributeTable;
                        }

                        /// <summary>
                        /// Linear search that returns the first table whose configuration name
                        /// matches exactly (case-sensitive string equality), or null when none
                        /// does; callers must check for null.
                        /// </summary>
                        public PropertyTableBase GetPropertyTableByConfigName(string strConfigName)
                        {
                                PropertyTableBase temp = null;
                                for (int i = 0; i < m_arrPropertyTable.Count; i++)
                                {
                                        if (m_arrPropertyTable[i].strConfigName.Equals(strConfigName))
                                        {
                                                temp = m_arrPropertyTable[i];
                                                break;
                                        }
                                }

                                return temp;
                        }

                        /// <summary>
                        /// Unlike the name lookup, the loop does not stop at a match, so when
                        /// several tables share a type the last one inserted is returned. Example:
                        /// with configuration tables A then B, asking for the configuration type
                        /// yields B. Returns null if no table has that type.
                        /// </summary>
                        public PropertyTableBase GetPropertyTableByType(MelmeTia.Utility.e_PropertyTableType tableType)
                        {
                                PropertyTableBase temp = null;
                                for (int i = 0; i < m_arrPropertyTable.Count; i++)
                                {
                                        if (m_arrPropertyTable[i].tableType == tableType)
                                        {
                                                temp = m_arrPropertyTable[i];
                                        }
                                }

                                return temp;

                        }

                        /// <summary>
                        /// Appends the names of configuration tables, in insertion order, to the
                        /// caller's list without clearing it first, so calling twice with the same
                        /// list duplicates the names. The list must not be null. Always returns 0.
                        /// </summary>
                        public int GetAllConfigNames(ref List<string> arrConfigName)
                        {
                                for (int i = 0; i < m_arrPropertyTable.Count; i++)
                                {
                                        if (m_arrPropertyTable[i].tableType == MelmeTia.Utility.e_PropertyTableType.e_ConfigPropertyTable)
                                        {
                                                arrConfigName.Add(m_arrPropertyTable[i].strConfigName);
                                        }
                                }

                                return 0;
                        }

                        /// <summary>
                        /// No duplicate check: inserting two tables with the same configuration
                        /// name keeps both, and GetPropertyTableByConfigName will only ever find
                        /// the first. Always returns 0.
                        /// </summary>
                        public int InsertOnePropertyTable(PropertyTableBase propTable)
                        {
                                m_arrPropertyTable.Add(propTable);
                                return 0;
                        }

                        /// <summary>
                        /// Removes every table but leaves IsInit as it was.
                        /// </summary>
                        public int ClearTables()
                        {
                                m_arrPropertyTable.Clear();
                                return 0;
                        }

                        public bool IsInit
                        {
                                get
                                {
                                        return m_bInit;
                                }
                                set
                                {
                                        m_bInit = value;
                                }
                        }

                        /// <summary>
                        /// The getter hands out the live list, so changes made through it are seen
                        /// by every lookup. The setter swaps the whole list.
                        /// </summary>
                        public List<PropertyTableBase> ArrPropertyTable
                        {
                                get
                                {
                                        return m_arrPropertyTable;
                                }
                                set
                                {
                                        m_arrPropertyTable = value;
                                }
                        }

                }

                /// <summary>
                /// Base for a property grid. Subclasses fix the table type and columns, and the
                /// type-conversion helpers map between the stored integer codes and the text a user
                /// picks.
                /// </summary>
                public abstract class PropertyTableBase
                {
                        protected MelmeTia.Utility.e_PropertyTableType m_tableType;
                        protected DataTable m_PropertyDataTable;

                        /// <summary>
                        /// Empty for part tables; ConfigPropertyTable sets it after base
                        /// construction.
                        /// </summary>
                        protected string m_strConfigName; // just used in configuration

                        public PropertyTableBase(MelmeTia.Utility.e_PropertyTableType tableType)
                        {
                                m_PropertyDataTable = new DataTable();
                                m_tableType = tableType;
                                m_strConfigName = "";
                        }

                        public DataTable PropertyDataTable
                        {
                                get
                                {
                                        return m_PropertyDataTable;
                                }
                                set
                                {
                                        m_PropertyDataTable = value;
                                }
                        }

                        public string strConfigName
                        {
                                get
                                {
                                        return m_strConfigName;
                                }
                                set
                                {
                                        m_strConfigName = value;
                                }
                        }

                        /// <summary>
                        /// Read-only, fixed by the subclass constructor.
                        /// </summary>
                        public MelmeTia.Utility.e_PropertyTableType tableType
                        {
                                get
                                {
                                        return m_tableType;
                                }
                        }


                        /// <summary>
                        /// Drops any existing columns and adds one string column per name in list
                        /// order, so column index i matches arrColumnName[i]. Always returns 0.
                        /// </summary>
                        public virtual int InitColumnName(List<string> arrColumnName)
                        {
                                m_PropertyDataTable.Columns.Clear();
                                for (int i = 0; i < arrColumnName.Count; i++)
                                {
                                        string strColumnName = arrColumnName[i];
                                        m_PropertyDataTable.Columns.Add(new DataColumn(strColumnName, typeof(string)));
                                }

                                return 0;
                        }

                        /// <summary>
                        /// Copies one value per existing column from arrRowData by position, so the
                        /// list needs at least as many entries as there are columns: extras are
                        /// ignored, and fewer throw. The row is then inserted at iRowIndex, and
                        /// DataRowCollection.InsertAt appends when the index is past the last row.
                        /// Always returns 0.
                        /// </summary>
                        public virtual int InsertOneRowData(int iRowIndex, List<string> arrRowData)
                        {
                                DataRow tempDataRow = m_PropertyDataTable.NewRow();
                                for (int i = 0; i < m_PropertyDataTable.Columns.Count; i++)
                                {
                                        object o = arrRowData[i];
                                        tempDataRow[i] = o;
                                }

                                m_PropertyDataTable.Rows.InsertAt(tempDataRow, iRowIndex);
                                return 0;
                        }

                        /// <summary>
                        /// Maps a swCustomInfoType_e code to its localized label. Any other code,
                        /// such as 0, gives an empty string.
                        /// </summary>
                        public virtual string GetPropertyTypeStringByIndex(int iPropType)
                        {
                                string typeName = "";
                                switch (iPropType)
                                {
                                        case (int)swCustomInfoType_e.swCustomInfoText:   // 30
                                                typeName = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Text");
                                                break;
                                        case (int)swCustomInfoType_e.swCustomInfoDate:    // 64
                                                typeName = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Date");
                                                break;
                                        case (int)swCustomInfoType_e.swCustomInfoNumber:  // 3
                                                typeName = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Num");
                                                break;
                                        case (int)swCustomInfoType_e.swCustomInfoYesOrNo: // 11
                                                typeName = MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Yes");
                                                break;
                                }

                                return typeName;
                        }

                        /// <summary>
                        /// Reverse of GetPropertyTypeStringByIndex: compares the text with each of
                        /// the four localized labels and returns the matching code. It returns 0
                        /// when nothing matches, so an unknown type round-trips as 0. The argument
                        /// must not be null, because Equals is called on it.
                        /// </summary>
                        public virtual int GetPropertyTypeIndexByString(string strPropType)
                        {
                                int iType = 0;
                                if (strPropType.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Text")))
                                {
                                        iType = (int)swCustomInfoType_e.swCustomInfoText;
                                }

                                if (strPropType.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Date")))
                                {
                                        iType = (int)swCustomInfoType_e.swCustomInfoDate;
                                }

                                if (strPropType.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Num")))
                                {
                                        iType = (int)swCustomInfoType_e.swCustomInfoNumber;
                                }

                                if (strPropType.Equals(MelmeTia.Resources.RTCSResource.LoadResource("RTCW_CompAttri_ComboCol_Yes")))
                                {
                                        iType = (int)swCustomInfoType_e.swCustomInfoYesOrNo;
                                }

                                return iType;
                        }
                }

                /// <summary>
                /// Table for document-level properties, with Name, Type and Value columns and no
                /// configuration name.
                /// </summary>
                public class PartPropertyTable : PropertyTableBase
                {
                        public PartPropertyTable()
                                : base(MelmeTia.Utility.e_PropertyTableType.e_PartPropertyTable)
                        {
                                List<string> arrColumnName = new List<string>();
                                string strColumn = "Name";
                                arrColumnName.Add(strColumn);
                                strColumn = "Type";
                                arrColumnName.Add(strColumn);
                                strColumn = "Value";
                                arrColumnName.Add(strColumn);
                                InitColumnName(arrColumnName);
                        }
                }

                /// <summary>
                /// Same three columns as PartPropertyTable, but tagged as a configuration table. It
                /// carries the configuration name that GetPropertyTableByConfigName and
                /// GetAllConfigNames read.
                /// </summary>
                public class ConfigPropertyTable : PropertyTableBase
                {
                        public ConfigPropertyTable(string strConfigName)
                                : base(MelmeTia.Utility.e_PropertyTableType.e_ConfigPropertyTable)
                        {
                                List<string> arrColumnName = new List<string>();
                                string strColumn = "Name";
                                arrColumnName.Add(strColumn);
                                strColumn = "Type";
                                arrColumnName.Add(strColumn);
                                strColumn = "Value";
                                arrColumnName.Add(strColumn);
                                InitColumnName(arrColumnName);
                                // Set after base construction because the base constructor resets
                                // the name to empty.
                                m_strConfigName = strConfigName;
                        }
                }
        }
}
