/*
 * Reads the component type and subtype tables from the SQLite routing library at
 * PipingDBUtility.GetDataBasePathName and returns their UserName values as string lists. Each
 * method creates its own manager, sets its source, reads one table and filters the rows. Two
 * methods keep rows whose Type text is "23" or "19". GetFullComponentTypeData keeps rows whose
 * mapped type is in AdminToolUtility's supported list, then sorts them.
 * GetFullComponentSubTypeData keeps every row. Exceptions are swallowed, so a failure returns
 * whatever was collected, possibly an empty list.
 */
using System;


using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;
using System.Data;
using SQLiteManager;

namespace MelmeTia.AdminTool
{
    public class ComponentTypeDataProvider
    {
        public List<string> GetComponentTypeData()
        {
            List<string> arrRes = new List<string>();
            try
            {
                // A new manager and path lookup happen on every call, so a change to
                // RoutingLibraryPath takes effect on the next read.
                SQLiteManager.c_PipingLibSQLiteMgr sqlite_mgr = new c_PipingLibSQLiteMgr();
                string strDBFilePath = PipingDBUtility.GetDataBasePathName();
                sqlite_mgr.SetDataBaseSource(strDBFilePath);

                System.Data.DataTable TypeTable = sqlite_mgr.GetComponentTypeTable();

                if (TypeTable != null)
                {
                    for (int i = 0; i < TypeTable.Rows.Count; i++)
                    {
                        // The match is textual: the Type cell's ToString must equal "23" or "19"
                        // exactly, so a value stored in any other text form is skipped.
                        int iPipingTypeIndex = 23, iTubeTypeIndex = 19;
                        if (TypeTable.Rows[i]["Type"].ToString().Equals(iPipingTypeIndex.ToString())
                           || TypeTable.Rows[i]["Type"].ToString().Equals(iTubeTypeIndex.ToString()))
                        {
                            arrRes.Add(TypeTable.Rows[i]["UserName"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            // Because the catch above swallows everything, an error partway through returns the
            // names added so far instead of throwing.
            return arrRes;
        }
        public List<string> GetComponentSubTypeData()
        {
            List<string> arrRes = new List<string>();
            try
            {
                SQLiteManager.c_PipingLibSQLiteMgr sqlite_mgr = new c_PipingLibSQLiteMgr();
                string strDBFilePath = PipingDBUtility.GetDataBasePathName();
                sqlite_mgr.SetDataBaseSource(strDBFilePath);

                System.Data.DataTable SubTypeTable = sqlite_mgr.GetComponentSubTypeTable();

                if (SubTypeTable != null)
                {
                    for (int i = 0; i < SubTypeTable.Rows.Count; i++)
                    {

                        // Same textual "23"/"19" filter as GetComponentTypeData, applied to the
                        // subtype table.
                        int iPipingTypeIndex = 23, iTubeTypeIndex = 19;
                        if (SubTypeTable.Rows[i]["Type"].ToString().Equals(iPipingTypeIndex.ToString())
                           || SubTypeTable.Rows[i]["Type"].ToString().Equals(iTubeTypeIndex.ToString()))
                        {
                            arrRes.Add(SubTypeTable.Rows[i]["UserName"].ToString());
                        }
                    }
                }
            }
            catch
            {
            }
            return arrRes;
        }
        public List<string> GetFullComponentTypeData()
        {
            List<string> arrRes = new List<string>();
            try
            {
                SQLiteManager.c_PipingLibSQLiteMgr sqlite_mgr = new c_PipingLibSQLiteMgr();
                string strDBFilePath = PipingDBUtility.GetDataBasePathName();
                sqlite_mgr.SetDataBaseSource(strDBFilePath);

                System.Data.DataTable TypeTable = sqlite_mgr.GetComponentTypeTable();

                // Read once before the loop, so every row is checked against the same
                // supported-type list.
                List<EnumUtility.e_ComponentTypes> arrSupportComponentTypes = AdminToolUtility.GetSupportComponentTypes();
                if (TypeTable != null)
                {
                    for (int i = 0; i < TypeTable.Rows.Count; i++)
                    {
                        // Stays -1 when the Type cell cannot be converted, for example DBNull or
                        // non-numeric text; such a row is kept only if -1 maps to a supported
                        // type.
                        int iComponentTypeBeforeChange = -1;
                        try
                        {
                            iComponentTypeBeforeChange = Convert.ToInt32(TypeTable.Rows[i]["Type"]);
                        }
                        catch
                        {
                        }

                        EnumUtility.e_ComponentTypes compType = AdminToolUtility.GetCompTypeByDataBaseEnum(iComponentTypeBeforeChange);

                        if(arrSupportComponentTypes.Contains(compType))
                            arrRes.Add(TypeTable.Rows[i]["UserName"].ToString());
                    }
                }

                // Only this method sorts; the other three return names in table row order,
                // duplicates included.
                arrRes.Sort();
            }
            catch
            {
            }
            return arrRes;
        }
        public List<string> GetFullComponentSubTypeData()
        {
            List<string> arrRes = new List<string>();
            try
            {
                SQLiteManager.c_PipingLibSQLiteMgr sqlite_mgr = new c_PipingLibSQLiteMgr();
                string strDBFilePath = PipingDBUtility.GetDataBasePathName();
                sqlite_mgr.SetDataBaseSource(strDBFilePath);

                System.Data.DataTable SubTypeTable = sqlite_mgr.GetComponentSubTypeTable();

                if (SubTypeTable != null)
                {
                    for (int i = 0; i < SubTypeTable.Rows.Count; i++)
                    {
                        // No Type filter here: every subtype row's UserName is returned.
                        arrRes.Add(SubTypeTable.Rows[i]["UserName"].ToString());
                    }
                }
            }
            catch
            {
            }
            return arrRes;
        }
    }
}
