/*
 * Static helpers that build SQL text for an SQLite component catalog, run it through SQLiteHelper,
 * and turn the returned DataSets into string and int arrays. The search methods read on/off flags
 * that pair with filter strings. They then either pick one configuration table from a component
 * type or loop over the fixed list of configuration tables. MakeSqlStringWithDiameter adds size
 * conditions, expanding an 'x'-separated size into every port order. The route spec methods read,
 * insert and delete rows in RouteSpec_SpecData and RouteSpec_ElbowData, and find elbow, pipe and
 * coupling configurations whose stored size is within minTolerance. Most readers look up the
 * result table under the name "myTable", so the queries that feed them pass that name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SQLiteManager.ComDB;
using System.Globalization;
using System.Data;
namespace SQLiteManager.Utility
{
    /// <summary>
    /// Has no instance fields. Every method is static, and the only value the methods share is the
    /// minTolerance constant, so no call order is needed between them.
    /// </summary>
    public class UtilityFunction
    {
        /// <summary>
        /// Units accepted by ConvertTo and ConvertToMeter, numbered from 0 for e_Inch through 3 for
        /// e_Meter.
        /// </summary>
        public enum e_UnitType { e_Inch = 0, e_Millimeter, e_Centimeter, e_Meter };

        /// <summary>
        /// 엘보우의 사이즈를 정확하게 읽어오기 위한 공차
        /// </summary>
        private const double minTolerance = 0.00001;

        /// <summary>
        /// Doubles each single quote so the value can sit inside a single-quoted SQL string
        /// literal; for example O'Neil becomes O''Neil. A null input returns null, and string
        /// concatenation turns that into nothing, so the query gets the empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Turns a size string into an SQL literal. Text that parses as a finite double under the
        /// invariant culture is returned bare and trimmed, so " 2.5 " becomes 2.5 and compares
        /// numerically. Anything else, such as "2,5" or "4x2", comes back escaped and wrapped in
        /// quotes as a text literal. A null value is treated as empty, which does not parse and
        /// gives ''.
        /// </summary>
        private static string ToSqlNumberLiteral(string value)
        {
            string text = (value ?? string.Empty).Trim();
            // NaN and Infinity parse as doubles under the invariant culture but are not numeric
            // literals in SQL, so they fall through to the quoted form.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) && !double.IsNaN(number) && !double.IsInfinity(number))
            {
                return text;
            }
            return "'" + EscapeSqlText(text) + "'";
        }

        /// <summary>
        /// Reports whether a table with exactly this name exists. It fetches every table name from
        /// sqlite_master and compares each one in C#. The result is false when no DataSet or table
        /// comes back, when no name matches, or when any exception is thrown, because the empty
        /// catch swallows it and bResult stays false.
        /// </summary>
        public static bool IsTableExistInDataBase(string strTableName)
        {
            bool bResult = false;
            try
            {
                // The second argument names the DataTable that the helper fills, and the same name
                // is used to read it back on the next lines.
                DataSet theDataSet = SQLiteHelper.ExecuteDataset("SELECT name FROM sqlite_master WHERE type='table' ORDER BY name;", "sqlite_master");
                if (theDataSet == null) return false;
                DataTable tableColDefine = theDataSet.Tables["sqlite_master"];
                if (tableColDefine == null) return false;

                for (int i = 0; i < tableColDefine.Rows.Count; i++)
                {
                    // string.Equals compares ordinally, so the match is case-sensitive and
                    // untrimmed: "pipes" does not match a table named "Pipes".
                    if (tableColDefine.Rows[i]["name"].ToString().Equals(strTableName))
                    {
                        bResult = true;
                        break;
                    }
                }
            }
            catch
            {
            }

            return bResult;
        }

        public static int DropTable(string strTableName)
        {
            int iResult = 0;
            try
            {
                // Quotes the name as an identifier and doubles any embedded '"'. Returns
                // 0, or -1 on a negative helper result or any exception.
                // The provider answers DROP TABLE with a change count; callers take 0 as success.
                iResult = SQLiteHelper.ExecuteNonQuery("DROP TABLE \"" + (strTableName ?? string.Empty).Replace("\"", "\"\"") + "\";") < 0 ? -1 : 0;
            }
            catch
            {
                iResult = -1;
            }
            return iResult;
        }


        //조건에 따른 항목 서치.
        //아이템 순서
        //(born Component Type) Component Type
        //(born Component SubType) Component SubType
        //(born Diameter) Nominal Diameter
        //(born Schedule) Schedule
        //(born Route Type) Route Type
        //(born Route SubType) Route SubType
        public static int SearchComponentNumber(int[] arrFilter, string[] arrStrFilter)
        {
            // Counts distinct components that pass the active filters. A slot in arrFilter equal
            // to 1 turns on the trimmed string at the same index of arrStrFilter, and any other
            // value leaves that filter null. Both arrays need at least six entries, in the order
            // listed above, or the indexing throws.
            int iResult = 0;
            string strComponentType = null;
            if (arrFilter[0] == 1)
            {
                // Trim runs only for enabled slots, so a disabled slot may hold null, but an
                // enabled slot holding null throws.
                strComponentType = arrStrFilter[0].Trim();
            }

            string strComponentSubType = null;
            if (arrFilter[1] == 1)
            {
                strComponentSubType = arrStrFilter[1].Trim();
            }

            string strDiameter = null;
            if (arrFilter[2] == 1)
            {
                strDiameter = arrStrFilter[2].Trim();
            }

            string strSchedule = null;
            if (arrFilter[3] == 1)
            {
                strSchedule = arrStrFilter[3].Trim();
            }

            string strRouteType = null;
            if (arrFilter[4] == 1)
            {
                strRouteType = arrStrFilter[4].Trim();
            }

            string strRouteSubType = null;
            if (arrFilter[5] == 1)
            {
                strRouteSubType = arrStrFilter[5].Trim();
            }

            // With a component type, the count comes from one configuration table joined to
            // Components, so every filter applies. Without a type but with a diameter or schedule,
            // each configuration table is counted on its own and the counts are summed. With
            // neither, no query runs and the result is 0, so subtype or route filters given alone
            // have no effect.
            if (strComponentType != null)
            {
                // The user-facing type name is mapped to an integer through the Component_Type
                // table and then to a table name. An unknown name gives the empty string, and the
                // method returns -1.
                string strCompTableName = GetConfigDataBaseTableNameByCompType(strComponentType);
                if (strCompTableName.Equals("")) return -1;

                // The left join keeps components that have no configuration row. Any diameter or
                // schedule condition on the joined table removes those rows again, because their
                // joined columns are NULL.
                string strSrcQuery = "select count(distinct Components.ID) from Components left join ";
                strSrcQuery += (strCompTableName + " ON Components.ID =" + strCompTableName + ".ComponentID where Components.ID > 0");

                if (strComponentType != null)
                {
                    strSrcQuery += ((" and Components.ComponentType = '" + EscapeSqlText(strComponentType) + "'"));
                }

                if (strComponentSubType != null)
                {
                    strSrcQuery += ((" and Components.ComponentSubType = '" + EscapeSqlText(strComponentSubType) + "'"));
                }

                if (strDiameter != null)
                {
                    // Appends a size condition whose form depends on the table's port columns; see
                    // MakeSqlStringWithDiameter.
                    MakeSqlStringWithDiameter(ref strSrcQuery, strCompTableName, strDiameter);
                }

                if (strSchedule != null)
                {
                    // Schedule is a substring match, so "40" also matches stored schedules such as
                    // "140".
                    strSrcQuery += ((" and " + strCompTableName + ".ComponentSchedule like '%" + EscapeSqlText(strSchedule) + "%'"));
                }
                if (strRouteType != null)
                {
                    strSrcQuery += ((" and Components.RouteType = '" + EscapeSqlText(strRouteType) + "'"));
                }

                if (strRouteSubType != null)
                {
                    strSrcQuery += ((" and Components.RouteSubType = '" + EscapeSqlText(strRouteSubType) + "'"));
                }

                strSrcQuery += ";";

                // The scalar is the single count. A null result leaves iResult at 0, and so does a
                // value that cannot be converted, because the conversion error is swallowed.
                object theValue = SQLiteHelper.ExecuteScalar(strSrcQuery);
                if (theValue != null)
                {
                    try
                    {
                        iResult = Convert.ToInt32(theValue);
                    }
                    catch
                    {
                        // ignored
                    }
                }
            }
            else if (strDiameter != null || strSchedule != null)
            {
                // Each table is counted separately and the counts are added. A component with rows
                // in two configuration tables is therefore counted once for each table.
                List<string> theLst = GetAllConfigTableName();
                for (int i = 0; i < theLst.Count; i++)
                {
                    string strCompTableName = theLst[i];
                    // This query reads only the configuration table and starts with ID > 0, so
                    // every later clause can begin with " and". Component type and route filters
                    // have no column to apply to here.
                    string strSrcQuery = ("select Count(distinct(" + strCompTableName + ".ComponentID)) from " + strCompTableName + " where " + strCompTableName + ".ID > 0");

                    if (strDiameter != null)
                    {
                        MakeSqlStringWithDiameter(ref strSrcQuery, strCompTableName, strDiameter);
                    }

                    if (strSchedule != null)
                    {
                        strSrcQuery += ((" and " + strCompTableName + ".ComponentSchedule like '%" + EscapeSqlText(strSchedule) + "%'"));
                    }

                    strSrcQuery += ";";

                    object theValue = SQLiteHelper.ExecuteScalar(strSrcQuery);
                    if (theValue != null)
                    {
                        try
                        {
                            // Accumulates into iResult. Tables whose count cannot be converted add
                            // nothing instead of stopping the loop.
                            iResult += Convert.ToInt32(theValue);
                        }
                        catch
                        {
                            // ignored
                        }
                    }
                }
            }
            return iResult;
        }

        //조건에 따른 항목 서치.
        //아이템 순서
        //(born Component Type) Component Type
        //(born Component SubType) Component SubType
        //(born Diameter) Nominal Diameter
        //(born Schedule) Schedule
        //(born Route Type) Route Type
        //(born Route SubType) Route SubType
        public static int SearchComponentPathName(int[] arrFilter, string[] arrStrFilter, out string[] arrCompName, out string[] arrCompPath)
        {
            // Uses the same filter slots and branches as SearchComponentNumber, but returns
            // distinct name and path pairs. The out arrays start as null and stay null when
            // neither a component type nor a diameter or schedule is set. The return value is -1
            // only for an unknown component type and 0 otherwise.
            arrCompName = null;
            arrCompPath = null;
            string strComponentType = null;
            if (arrFilter[0] == 1)
            {
                strComponentType = arrStrFilter[0].Trim();
            }

            string strComponentSubType = null;
            if (arrFilter[1] == 1)
            {
                strComponentSubType = arrStrFilter[1].Trim();
            }

            string strDiameter = null;
            if (arrFilter[2] == 1)
            {
                strDiameter = arrStrFilter[2].Trim();
            }

            string strSchedule = null;
            if (arrFilter[3] == 1)
            {
                strSchedule = arrStrFilter[3].Trim();
            }

            string strRouteType = null;
            if (arrFilter[4] == 1)
            {
                strRouteType = arrStrFilter[4].Trim();
            }

            string strRouteSubType = null;
            if (arrFilter[5] == 1)
            {
                strRouteSubType = arrStrFilter[5].Trim();
            }

            if (strComponentType != null)
            {
                string strCompTableName = GetConfigDataBaseTableNameByCompType(strComponentType);
                if (strCompTableName.Equals("")) return -1;

                // The aliases compname and comppath are the column names GetCompNameAndPath reads,
                // so they must change together.
                string strSrcQuery = "select distinct Components.ComponentName compname,Components.Path comppath from Components left join ";
                strSrcQuery += (strCompTableName + " ON Components.ID = " + strCompTableName + ".ComponentID where Components.ID > 0");

                if (strComponentType != null)
                {
                    strSrcQuery += ((" and Components.ComponentType = '" + EscapeSqlText(strComponentType) + "'"));
                }

                if (strComponentSubType != null)
                {
                    strSrcQuery += ((" and Components.ComponentSubType = '" + EscapeSqlText(strComponentSubType) + "'"));
                }

                if (strDiameter != null)
                {
                    MakeSqlStringWithDiameter(ref strSrcQuery, strCompTableName, strDiameter);
                }

                if (strSchedule != null)
                {
                    strSrcQuery += ((" and " + strCompTableName + ".ComponentSchedule like '%" + EscapeSqlText(strSchedule) + "%'"));
                }
                if (strRouteType != null)
                {
                    strSrcQuery += ((" and Components.RouteType = '" + EscapeSqlText(strRouteType) + "'"));
                }

                if (strRouteSubType != null)
                {
                    strSrcQuery += ((" and Components.RouteSubType = '" + EscapeSqlText(strRouteSubType) + "'"));
                }

                strSrcQuery += ";";

                // The DataSet is read under "myTable", the name GetCompNameAndPath expects. A null
                // DataSet gives empty arrays here rather than null ones.
                GetCompNameAndPath(SQLiteHelper.ExecuteDataset(strSrcQuery, "myTable"), out var lstName, out var lstPath);
                arrCompName = lstName.ToArray();
                arrCompPath = lstPath.ToArray();
            }
            else if (strDiameter != null || strSchedule != null)
            {
                // Results are appended in the table order of GetAllConfigTableName. DISTINCT
                // applies within each query only, so a component with rows in several
                // configuration tables can appear more than once.
                List<string> theLst = GetAllConfigTableName();
                List<string> compNameLst = new List<string>();
                List<string> compPathLst = new List<string>();
                for (int i = 0; i < theLst.Count; i++)
                {
                    string strCompTableName = theLst[i];
                    // Here the configuration table drives the join; SQLite reads == as equality.
                    // The Components.ID > 0 condition drops configuration rows that have no
                    // matching component, because their joined ID is NULL.
                    string strSrcQuery = ("select distinct Components.ComponentName compname,Components.Path comppath from " + strCompTableName + " left join Components on " + strCompTableName + ".ComponentID == Components.ID where Components.ID > 0");

                    if (strDiameter != null)
                    {
                        MakeSqlStringWithDiameter(ref strSrcQuery, strCompTableName, strDiameter);
                    }

                    if (strSchedule != null)
                    {
                        strSrcQuery += ((" and " + strCompTableName + ".ComponentSchedule like '%" + EscapeSqlText(strSchedule) + "%'"));
                    }

                    strSrcQuery += ";";
                    GetCompNameAndPath(SQLiteHelper.ExecuteDataset(strSrcQuery, "myTable"), out var lstName, out var lstPath);

                    for (int j = 0; j < lstName.Count; j++)
                    {
                        compNameLst.Add(lstName[j]);
                        compPathLst.Add(lstPath[j]);
                    }
                }
                arrCompName = compNameLst.ToArray();
                arrCompPath = compPathLst.ToArray();
            }
            // Reached for every input except an unknown component type, including the case where
            // no filter was set and both out arrays are still null.
            return 0;
        }

        //조건에 CompName에 따른 항목 서치.
        //필터는 m Diameter까지 제공.
        //아이템 순서
        //(born Diameter) Diameter
        //(born Schedule) Schedule
        //(born CompName) Component Name
        public static int SearchConfigListFromCompName(int[] arrFilter, string[] arrStrFilter, out string[] arrConfigName)
        {
            // Uses its own three-slot order (diameter, schedule, component name), so arrFilter and
            // arrStrFilter need at least three entries. Config names are gathered from every
            // configuration table into a non-null array, and the return value is 0.
            string strDiameter = null;
            if (arrFilter[0] == 1)
            {
                strDiameter = arrStrFilter[0].Trim();
            }

            string strSchedule = null;
            if (arrFilter[1] == 1)
            {
                strSchedule = arrStrFilter[1].Trim();
            }

            string strCompName = null;
            if (arrFilter[2] == 1)
            {
                strCompName = arrStrFilter[2].Trim();
            }

            List<string> theLst = GetAllConfigTableName();
            List<string> tempLst = new List<string>();
            for (int i = 0; i < theLst.Count; i++)
            {
                string strCompTableName = theLst[i];

                string strSrcQuery = "";
                // A component-name filter needs the join to Components and matches by substring.
                // Without that filter, the query reads only the configuration table and uses ID >
                // 0 as a base condition, so the size and schedule clauses can be appended with "
                // and".
                if(strCompName != null)
                    strSrcQuery = ("select distinct " + strCompTableName + ".ConfigName configname from " + strCompTableName + " left join Components on " + strCompTableName + ".ComponentID == Components.ID where Components.ComponentName like '%" + EscapeSqlText(strCompName) + "%'");
                else
                    strSrcQuery = ("select distinct " + strCompTableName + ".ConfigName configname from " + strCompTableName + " where " + strCompTableName + ".ID > 0");
                
                if (strDiameter != null)
                {
                    MakeSqlStringWithDiameter(ref strSrcQuery, strCompTableName, strDiameter);
                }

                if (strSchedule != null)
                {
                    strSrcQuery += ((" and " + strCompTableName + ".ComponentSchedule like '%" + EscapeSqlText(strSchedule) + "%'"));
                }

                strSrcQuery += ";";

                // Reads the configname alias. Duplicate names coming from different tables are all
                // kept, in table order.
                GetConfigNameList(SQLiteHelper.ExecuteDataset(strSrcQuery, "myTable"), out var lstName);

                for (int j = 0; j < lstName.Count; j++)
                {
                    tempLst.Add(lstName[j]);
                }
            }
            arrConfigName = tempLst.ToArray();
            // The array is empty, not null, when no table yields a row.
            return 0;
        }

        /// <summary>
        /// Appends to strSrcSql, by reference, a size condition that fits the table's columns, and
        /// returns 0. Single-size tables compare Size1. Two-port fittings, tees and crosses compare
        /// CP1_Size1 through CP4_Size1 in every port order. A table not listed here, such as
        /// Configurations_Valves, gets no size condition at all.
        /// </summary>
        private static int MakeSqlStringWithDiameter(ref string strSrcSql, string strConfigTableName, string strDiameter)
        {
            // The whole input becomes one literal, used by the single-size forms. For an input
            // containing 'x', the parts are split and converted one by one below.
            string strSize = ToSqlNumberLiteral(strDiameter);
            switch (strConfigTableName)
            {
                case "Configurations_Pipe":
                case "Configurations_Tube":
                case "Configurations_Support":
                case "Configurations_Hanger":
                    {
                        strSrcSql += ((" and " + strConfigTableName + ".Size1 = " + strSize));
                    }
                    break;
                case "Configurations_Reducer":
                case "Configurations_Adapter":
                case "Configurations_Gasket":
                case "Configurations_Nipple":
                case "Configurations_Elbow":
                    {
                        // Input such as "4x2" is read as two port sizes and matches in either
                        // order, so a 4-by-2 and a 2-by-4 row both qualify. The split is on
                        // lowercase 'x' only, and ToSqlNumberLiteral trims each part. A different
                        // number of parts, such as "4x2x1", adds no condition.
                        if (strDiameter.Contains("x"))
                        {
                            string[] strTemp = strDiameter.Split('x').Select(ToSqlNumberLiteral).ToArray();
                            if (strTemp.Length == 2)
                            {
                                strSrcSql += (" and ((" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + "))");
                            }
                        }
                        else
                        {
                            // A single size matches when either port has it; for example "2" finds
                            // rows with ports 4 and 2 as well as 2 and 2.
                            strSrcSql += (" and (" + strConfigTableName + ".CP1_Size1 = " + strSize + " or " + strConfigTableName + ".CP2_Size1=" + strSize + ")");
                        }
                    }
                    break;
                case "Configurations_Tee":
                    {
                        if (strDiameter.Contains("x"))
                        {
                            // Tees need exactly three parts. Any other count adds nothing.
                            string[] strTemp = strDiameter.Split('x').Select(ToSqlNumberLiteral).ToArray();
                            if (strTemp.Length == 3)
                            {
                                // The three sizes are tried in all six permutations across CP1 to
                                // CP3, so "4x4x2" matches a tee whichever port holds the 2.
                                strSrcSql += (" and ((" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + "))");
                            }
                        }
                        else
                        {
                            // A single size matches when any of the three ports has it.
                            strSrcSql += (" and (" + strConfigTableName + ".CP1_Size1 = " + strSize + " or " + strConfigTableName + ".CP2_Size1=" + strSize + " or " + strConfigTableName + ".CP3_Size1=" + strSize + ")");
                        }
                    }
                    break;
                case "Configurations_Olet":
                case "Configurations_Flange":
                    {
                        // Olets and flanges compare only the first port, even for 'x' input. A
                        // value like "4x2" does not parse as a number, so it is compared as the
                        // quoted text '4x2'.
                        strSrcSql += (" and (" + strConfigTableName + ".CP1_Size1 = " + strSize + ")");
                    }
                    break;
                case "Configurations_Cross":
                    {
                        if (strDiameter.Contains("x"))
                        {
                            string[] strTemp = strDiameter.Split('x').Select(ToSqlNumberLiteral).ToArray();
                            if (strTemp.Length == 4)
                            {
                                // The four sizes are tried in all 24 permutations of CP1 to CP4,
                                // written as four groups of six by which part sits in CP1. Each
                                // group must cover the six orders of the remaining three parts.
                                strSrcSql += (" and ((" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[0] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");

                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[1] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + ")");

                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[3] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[2] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[3] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + ")");

                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[2] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[0] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[1] + ")");
                                strSrcSql += (" or (" + strConfigTableName + ".CP1_Size1 = " + strTemp[3] + " and " + strConfigTableName + ".CP2_Size1 =" + strTemp[2] + " and " + strConfigTableName + ".CP3_Size1 =" + strTemp[1] + " and " + strConfigTableName + ".CP4_Size1 =" + strTemp[0] + "))");
                            }
                        }
                        else
                        {
                            // A single size matches when any of the four ports has it.
                            strSrcSql += (" and (" + strConfigTableName + ".CP1_Size1 = " + strSize + " or " + strConfigTableName + ".CP2_Size1=" + strSize + " or " + strConfigTableName + ".CP3_Size1=" + strSize + " or " + strConfigTableName + ".CP4_Size1=" + strSize + ")");
                        }
                    }
                    break;
                case "Configurations_Fitting":
                    {
                        // Fittings are matched on Size1 like pipes, and an 'x' input is compared
                        // as quoted text.
                        strSrcSql += ((" and " + strConfigTableName + ".Size1 = " + strSize));
                    }
                    break;
                case "Configurations_Equipment":
                    {
                        strSrcSql += ((" and " + strConfigTableName + ".Size1 = " + strSize));
                    }
                    break;
                default:
                    break;
            }
            return 0;
        }


        //메타정보에 CompType과 UiType 항목을 넣었지만, 
        //UiType이 DrawingType이나 Component Type이나 Type에 서로 다른 값을 가질 수 있기 때문에(Valve) Type값으로 가지고 오도록 함.
        public static int GetEnumComponentTypeFromUserName(string strUserType)
        {
            // Looks up the user-facing type name in Component_Type and returns its Type column as
            // an int. The result is 0 when no row or several rows match, when the DataSet is null,
            // or on any exception, so callers cannot tell a lookup failure from a stored Type of
            // 0.
            int iResult = 0;
            try
            {
                DataSet theDataSet = SQLiteHelper.ExecuteDataset("select * from Component_Type where UserName = '" + EscapeSqlText(strUserType) + "';", "Component_Type");
                if (theDataSet != null)
                {
                    DataTable tableColDefine = theDataSet.Tables["Component_Type"];
                    // Exactly one matching row is required. Duplicate user names in Component_Type
                    // give 0.
                    if (tableColDefine.Rows.Count == 1)
                    {
                        iResult = Convert.ToInt32((tableColDefine.Rows[0])["Type"]);
                    }
                }
            }
            catch
            {
            }

            return iResult;
        }

        /// <summary>
        /// Two-step mapping: name to integer through the database, then integer to table name. A
        /// name without a single match maps to 0, which gives an empty table name unless 0 is one
        /// of the enum values handled below.
        /// </summary>
        private static string GetConfigDataBaseTableNameByCompType(string strCompType)
        {
            return GetConfigDataBaseTableNameByCompType(GetEnumComponentTypeFromUserName(strCompType));
        }

        /// <summary>
        /// Maps an e_DataBaseCompTypes value to its configuration table name, or to the empty
        /// string for any value not listed. Cross and reducing cross share Configurations_Cross.
        /// Callers test for the empty string, not null.
        /// </summary>
        public static string GetConfigDataBaseTableNameByCompType(int compType)
        {
            string strConfigTableName = "";
            switch (compType)
            {
                case (int)e_DataBaseCompTypes.e_DBPipe:
                    strConfigTableName = "Configurations_Pipe";
                    break;
                case (int)e_DataBaseCompTypes.e_DBTube:
                    strConfigTableName = "Configurations_Tube";
                    break;
                case (int)e_DataBaseCompTypes.e_DBElbow:
                    strConfigTableName = "Configurations_Elbow";
                    break;
                case (int)e_DataBaseCompTypes.e_DBTee:
                    strConfigTableName = "Configurations_Tee";
                    break;
                case (int)e_DataBaseCompTypes.e_DBReducer:
                    strConfigTableName = "Configurations_Reducer";
                    break;
                case (int)e_DataBaseCompTypes.e_DBFlange:
                    strConfigTableName = "Configurations_Flange";
                    break;
                case (int)e_DataBaseCompTypes.e_DBCross:
                    strConfigTableName = "Configurations_Cross";
                    break;
                case (int)e_DataBaseCompTypes.e_DBReducingCross:
                    strConfigTableName = "Configurations_Cross";
                    break;
                case (int)e_DataBaseCompTypes.e_DBSupport:
                    strConfigTableName = "Configurations_Support";
                    break;
                case (int)e_DataBaseCompTypes.e_DBHanger:
                    strConfigTableName = "Configurations_Hanger";
                    break;
                case (int)e_DataBaseCompTypes.e_DBOlet:
                    strConfigTableName = "Configurations_Olet";
                    break;
                case (int)e_DataBaseCompTypes.e_DBOtherFittings:
                    strConfigTableName = "Configurations_Fitting";
                    break;
                case (int)e_DataBaseCompTypes.e_DBValves:
                    strConfigTableName = "Configurations_Valves";
                    break;
                case (int)e_DataBaseCompTypes.e_DBEquipment:
                    strConfigTableName = "Configurations_Equipment";
                    break;
                case (int)e_DataBaseCompTypes.e_DBGasket:
                    strConfigTableName = "Configurations_Gasket";
                    break;
                case (int)e_DataBaseCompTypes.e_DBAdapter:
                    strConfigTableName = "Configurations_Adapter";
                    break;
                case (int)e_DataBaseCompTypes.e_DBNipple:
                    strConfigTableName = "Configurations_Nipple";
                    break;
                default:
                    break;
            }
            return strConfigTableName;
        }

        /// <summary>
        /// Collects the configname column of "myTable" as strings in row order. A null DataSet or a
        /// missing table gives an empty list, never null, and a DBNull cell becomes the empty
        /// string through ToString. The return value is always 0.
        /// </summary>
        private static int GetConfigNameList(DataSet ds, out List<string> arrConfigName)
        {
            arrConfigName = new List<string>();
            if (ds != null && ds.Tables["myTable"] != null)
            {
                DataTable tableColDefine = ds.Tables["myTable"];

                for (int i = 0; i < tableColDefine.Rows.Count; i++)
                {
                    string configName = tableColDefine.Rows[i]["configname"].ToString();
                    arrConfigName.Add(configName);
                }
            }
            return 0;
        }

        /// <summary>
        /// Reads compname and comppath from the same row in one pass, so index i of both lists
        /// always describes the same component. A null DataSet or missing table gives two empty
        /// lists.
        /// </summary>
        private static int GetCompNameAndPath(DataSet ds, out List<string> arrCompName, out List<string> arrCompPath)
        {
            arrCompName = new List<string>();
            arrCompPath = new List<string>();
            if (ds != null && ds.Tables["myTable"] != null)
            {
                DataTable tableColDefine = ds.Tables["myTable"];

                for (int i = 0; i < tableColDefine.Rows.Count; i++)
                {
                    string compName = tableColDefine.Rows[i]["compname"].ToString();
                    string compPath = tableColDefine.Rows[i]["comppath"].ToString();
                    arrCompName.Add(compName);
                    arrCompPath.Add(compPath);
                }
            }
            return 0;
        }

        /// <summary>
        /// Builds a new list on each call with the sixteen configuration table names that the
        /// cross-table searches visit. Results from those searches come back in this order.
        /// </summary>
        private static List<string> GetAllConfigTableName()
        {
            List<string> strLst = new List<string>();
            strLst.Add("Configurations_Cross");
            strLst.Add("Configurations_Elbow");
            strLst.Add("Configurations_Equipment");
            strLst.Add("Configurations_Fitting");
            strLst.Add("Configurations_Valves");
            strLst.Add("Configurations_Flange");
            strLst.Add("Configurations_Olet");
            strLst.Add("Configurations_Pipe");
            strLst.Add("Configurations_Reducer");
            strLst.Add("Configurations_Support");
            strLst.Add("Configurations_Tee");
            strLst.Add("Configurations_Gasket");
            strLst.Add("Configurations_Hanger");
            strLst.Add("Configurations_Adapter");
            strLst.Add("Configurations_Tube");
            strLst.Add("Configurations_Nipple");

            return strLst;
        }

        /// <summary>
        /// Returns the SpecName of every RouteSpec_SpecData row. When size is not zero, it keeps
        /// only specs whose range contains that size. size is taken as meters and converted to
        /// millimeters before the comparison with SizeMin and SizeMax. A size of exactly 0.0 skips
        /// filtering. The return value is always 0.
        /// </summary>
        public static int GetAllRouteElbowTemplates(double size, out string[] arrSpecName)
        {
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from RouteSpec_SpecData" + ";", "myTable");
            GetFieldNameList(ds, "SpecName", out var specNameTemp);

            var specName = new List<string>();

            for (int i = 0; i < specNameTemp.Count; i++)
            {
                specName.Add(specNameTemp[i]);
            }

            if (0.0 != size)
            {
                //mm로 변경.
                size = Convert.ToDouble(ConvertTo(size.ToString(), e_UnitType.e_Meter, e_UnitType.e_Millimeter));

                //아래 과정을 거쳐 사이즈 범위 밖에 있는 템플릿은 제거.
                var removeList = new List<string>();

                // Both bounds come from the same DataSet as specName, so index i refers to the
                // same spec row in all three lists.
                GetFieldNameList(ds, "SizeMin", out var specSizeMinTemp);
                GetFieldNameList(ds, "SizeMax", out var specSizeMaxTemp);

                for (int i = 0; i < specSizeMinTemp.Count; ++i)
                {
                    // Parsing uses the current culture. An empty or non-numeric SizeMin/SizeMax
                    // cell counts as 0.
                    double.TryParse(specSizeMinTemp[i], out var sizeMin);
                    double.TryParse(specSizeMaxTemp[i], out var sizeMax);

                    // A bound of 0 means no limit on that side. For example, with SizeMin 50 and
                    // SizeMax 0, a 101.6 mm size is kept and a 25 mm size is dropped.
                    if (0.0 != sizeMin && size < sizeMin)
                    {
                        removeList.Add(specName[i]);
                    }
                    else if (0.0 != sizeMax && size > sizeMax)
                    {
                        removeList.Add(specName[i]);
                    }
                }

                // Each queued name removes one occurrence from specName. Rows with the same name
                // are identical in the output, so removing by value gives the same list as
                // removing by index.
                while (removeList.Count > 0)
                {
                    specName.Remove(removeList[0]);
                    removeList.RemoveAt(0);
                }
            }
            // The array holds names only, in table row order, and may be empty.
            arrSpecName = specName.ToArray();
            return 0;
        }

        public static int GetRouteElbowTemplateData(string SpecName, string size, out string[] arrElbowPath, out string[] arrElbowSchedule, out string[] arrBendAngle, out string[] arrElbowBendRadius, out string[] arrPipePath, out string[] arrPipeSchedule, out string[] arrCouplingPath, out string[] arrCouplingClass, out string[] arrWeldGap, out string[] arrStandardLength, out string[] arrUseCoupling, out int[] arrUseElbowOption, out int[] arrFormBendOption, out string[] arrSizeMin, out string[] arrSizeMax, out string[] arrUseSizeRange, out int[] arrUseScheduleOption, out string[] arrPipeSwDocId, out string[] arrCouplingSwDocID, out string[] arrElbowDocID)
        {
            // Gathers the elbow rows of one spec from RouteSpec_ElbowData and the spec-level
            // columns from RouteSpec_SpecData, each column becoming a parallel out array in row
            // order. It then looks up a BendRadius in Configurations_Elbow for each elbow row. The
            // return value is 0, and a column missing from either table makes the row indexer
            // throw.
            DataSet dsTemp = SQLiteHelper.ExecuteDataset(@"Select * from RouteSpec_ElbowData where SpecName = '" + EscapeSqlText(SpecName) + @"'" + ";", "myTable");
            GetFieldNameList(dsTemp, "ElbowPath", out var elbowPath);
            var lstElbowPath = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstElbowPath.Add(elbowPath[i]);
            }
            arrElbowPath = lstElbowPath.ToArray();

            elbowPath.Clear();
            GetFieldNameList(dsTemp, "UseElbowOption", out elbowPath);
            var lstUseElbowOption = new List<int>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                // Convert.ToInt16 throws on an empty or non-numeric cell, so UseElbowOption and
                // FormBendOption must hold whole numbers.
                lstUseElbowOption.Add((int)Convert.ToInt16(elbowPath[i]));
            }
            arrUseElbowOption = lstUseElbowOption.ToArray();

            elbowPath.Clear();
            GetFieldNameList(dsTemp, "FormBendOption", out elbowPath);
            var lstFormBendOption = new List<int>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstFormBendOption.Add((int)Convert.ToInt16(elbowPath[i]));
            }
            arrFormBendOption = lstFormBendOption.ToArray();

            elbowPath.Clear();
            GetFieldNameList(dsTemp, "BendAngle", out elbowPath);
            var lstBendAngle = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstBendAngle.Add(elbowPath[i]);
            }
            arrBendAngle = lstBendAngle.ToArray();

            elbowPath.Clear();
            GetFieldNameList(dsTemp, "ElbowSwDocID", out elbowPath);
            var elbowDocID = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                elbowDocID.Add(elbowPath[i]);
            }
            arrElbowDocID = elbowDocID.ToArray();

            // Each array filled from this DataSet has one entry for each RouteSpec_SpecData row
            // with this SpecName.
            DataSet ds = SQLiteHelper.ExecuteDataset(@"Select * from RouteSpec_SpecData where SpecName = '" + EscapeSqlText(SpecName) + @"'" + ";", "myTable");
            elbowPath.Clear();
            GetFieldNameList(ds, "PipePath", out elbowPath);
            var lstPipePath = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstPipePath.Add(elbowPath[i]);
            }
            arrPipePath = lstPipePath.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "PipeSchedule", out elbowPath);
            var lstPipeSchedule = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstPipeSchedule.Add(elbowPath[i]);
            }
            arrPipeSchedule = lstPipeSchedule.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "CouplingPath", out elbowPath);
            var lstCouplingPath = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstCouplingPath.Add(elbowPath[i]);
            }
            arrCouplingPath = lstCouplingPath.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "CouplingClass", out elbowPath);
            var lstCouplingClass = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstCouplingClass.Add(elbowPath[i]);
            }
            arrCouplingClass = lstCouplingClass.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "WeldGap", out elbowPath);

            var lstWeldGap = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstWeldGap.Add(elbowPath[i]);
            }
            arrWeldGap = lstWeldGap.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "StandardLength", out elbowPath);
            var lstStandardLength = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstStandardLength.Add(elbowPath[i]);
            }
            arrStandardLength = lstStandardLength.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "UseCoupling", out elbowPath);
            var lstUseCoupling = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstUseCoupling.Add(elbowPath[i]);
            }
            arrUseCoupling = lstUseCoupling.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "SizeMin", out elbowPath);
            var lstSizeMin = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstSizeMin.Add(elbowPath[i]);
            }
            arrSizeMin = lstSizeMin.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "SizeMax", out elbowPath);
            var lstSizeMax = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstSizeMax.Add(elbowPath[i]);
            }
            arrSizeMax = lstSizeMax.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "SizeRange", out elbowPath);
            var lstUseSizeRange = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstUseSizeRange.Add(elbowPath[i]);
            }
            arrUseSizeRange = lstUseSizeRange.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "UseSchedule", out elbowPath);
            var lstUseSchedule = new List<int>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                // UseSchedule decides below whether elbows are matched by schedule. Like the other
                // flags, it must hold an integer.
                lstUseSchedule.Add((int)Convert.ToInt16(elbowPath[i]));
            }
            arrUseScheduleOption = lstUseSchedule.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "PipeSwDocID", out elbowPath);
            var lstPipeSwDocID = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstPipeSwDocID.Add(elbowPath[i]);
            }
            arrPipeSwDocId = lstPipeSwDocID.ToArray();

            elbowPath.Clear();
            GetFieldNameList(ds, "CouplingSwDocID", out elbowPath);
            var lstCouplingSwDocID = new List<string>();
            for (int i = 0; i < elbowPath.Count; i++)
            {
                lstCouplingSwDocID.Add(elbowPath[i]);
            }
            arrCouplingSwDocID = lstCouplingSwDocID.ToArray();

            // Schedule 배열과 BendRadius 배열의 index가 서로 맞도록 같은 순서로 채움.

            var theElbowSchedule = new List<string>();
            var resultElbowRadius = new List<string>();
            // Only the first spec row's UseSchedule flag is read, so the spec must have at least
            // one RouteSpec_SpecData row, or the index throws.
            if (arrUseScheduleOption[0] > 0)
            {

                elbowPath.Clear();
                // Schedules come from the elbow rows, and arrBendAngle[i] gives the bend angle of
                // the same elbow row, so both lists have one entry per elbow row.
                GetFieldNameList(dsTemp, "Schedule", out elbowPath);

                for (int i = 0; i < elbowPath.Count(); i++)
                {
                    var temp = elbowPath[i];
                    theElbowSchedule.Add(temp);
                    // Strips a leading schedule prefix before matching ComponentSchedule. For
                    // example, "SCH 40" is trimmed, and Substring(3) leaves " 40", which trims to
                    // "40".
                    int iSCH = temp.Trim().IndexOf("sch", StringComparison.InvariantCultureIgnoreCase);
                    if (0 == iSCH)
                    {
                        temp = temp.Trim();
                        temp = temp.Substring(3);
                    }
                    temp = temp.Trim();
                    // Size, the stripped schedule and the bend angle are all sent as quoted
                    // literals.
                    DataSet resultElbowScheduleds = SQLiteHelper.ExecuteDataset(@"Select BendRadius from Configurations_Elbow where ComponentSchedule = '" + EscapeSqlText(temp) + "' and Size1 = '" + EscapeSqlText(size) + "' and BendAngle = '" + EscapeSqlText(arrBendAngle[i]) + "'" + ";", "myTable");
                    GetFieldNameList(resultElbowScheduleds, "BendRadius", out var resultElbowSchedules);
                    // Only the first BendRadius returned is used. When nothing matches, an empty
                    // string keeps the radius array aligned with the schedule array.
                    if (resultElbowSchedules.Count > 0)
                    {
                        resultElbowRadius.Add(resultElbowSchedules[0]);
                    }
                    else
                    {
                        resultElbowRadius.Add(string.Empty);
                    }
                }
                arrElbowSchedule = theElbowSchedule.ToArray();
                arrElbowBendRadius = resultElbowRadius.ToArray();
            }
            else
            {
                // Without schedule matching, one radius is looked up per bend angle, with no
                // schedule condition.
                for (int i = 0; i < arrBendAngle.Count(); i++)
                {
                    DataSet resultElbowScheduleds = SQLiteHelper.ExecuteDataset(@"Select BendRadius from Configurations_Elbow where Size1 = '" + EscapeSqlText(size) + "' and BendAngle = '" + EscapeSqlText(arrBendAngle[i]) + "'" + ";", "myTable");
                    GetFieldNameList(resultElbowScheduleds, "BendRadius", out var resultElbowSchedules);
                    if (resultElbowSchedules.Count > 0)
                    {
                        resultElbowRadius.Add(resultElbowSchedules[0]);
                    }
                    else
                    {
                        resultElbowRadius.Add(string.Empty);
                    }
                }

                arrElbowBendRadius = resultElbowRadius.ToArray();
                arrElbowSchedule = null;
                // Array.Resize on a null array creates a new array with one more slot than there
                // are radii. The slots paired with a radius are set to "0", and the last slot
                // stays null.
                Array.Resize(ref arrElbowSchedule, arrElbowBendRadius.Count() + 1);

                for (int i = 0; i < arrElbowBendRadius.Count(); i++)
                {
                    arrElbowSchedule[i] = "0";
                }
            }

            return 0;
        }

        public static int GetRouteElbowConfigName(string schedule, double size, double BendAngle, string elbowPath, out string configName)
        {
            // Finds the elbow configuration whose Size1 is within minTolerance of size, among rows
            // with the given schedule (compared case-insensitively), bend angle and exact
            // component path. The first match wins. configName stays empty when nothing matches,
            // and the return value is -1 either way.
            configName = "";
            string strValue = convertDecimalValueToEnglishLanguageDecimalValue(size.ToString());
            // The size is compared in C# rather than in SQL, so stored text such as "4.000001"
            // still matches a size of 4.
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from Configurations_Elbow as a, Components as b where UPPER(a.ComponentSchedule) = UPPER('" + EscapeSqlText(schedule) + "') and a.BendAngle = " + BendAngle + " and b.Path = '" + EscapeSqlText(elbowPath) + "' and a.ComponentID = b.ID" + ";", "myTable");
            GetFieldNameList(ds, "Size1", out var sizeList);
            GetFieldNameList(ds, "ConfigName", out var configNameList);

            for (int i = 0; i < sizeList.Count; i++)
            {
                double ds1 = 0.0;
                // Size1 text that fails to parse under the current culture is skipped, not treated
                // as 0.
                if (double.TryParse(sizeList[i], out ds1) && Math.Abs(ds1 - size) < minTolerance)
                {
                    configName = configNameList[i];
                    break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Same size search as GetRouteElbowConfigName, but ComponentSchedule is not filtered, and
        /// the path only has to end with elbowPath. The first size match becomes the default, and a
        /// later match replaces it when its config name contains the trimmed schedule text.
        /// </summary>
        public static int GetRouteElbowConfigNameWithoutSch(string schedule, double size, double BendAngle, string elbowPath, out string configName)
        {
            configName = "";
            string strValue = convertDecimalValueToEnglishLanguageDecimalValue(size.ToString());
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from Configurations_Elbow as a, Components as b where a.BendAngle = " + BendAngle + " and b.Path like '%" + EscapeSqlText(elbowPath) + "' and a.ComponentID = b.ID" + ";", "myTable");
            GetFieldNameList(ds, "Size1", out var sizeList);
            GetFieldNameList(ds, "ConfigName", out var configNameList);
            var anotherNameList = new List<string>();

            for (int i = 0; i < sizeList.Count; i++)
            {
                double ds1 = 0.0;
                if (double.TryParse(sizeList[i], out ds1) && Math.Abs(ds1 - size) < minTolerance)
                {
                    anotherNameList.Add(configNameList[i]);
                }
            }

            if (anotherNameList.Count > 0)
            {
                schedule = schedule.Trim();
                configName = anotherNameList[0];
                if (schedule.Length > 0)
                {
                    // The loop starts at 1 because entry 0 is already the default. schedule must
                    // not be null once any size matches, since Trim is called on it.
                    for (int i = 1; i < anotherNameList.Count; i++)
                    {
                        if (anotherNameList[i].Contains(schedule))
                        {
                            configName = anotherNameList[i];
                            break;
                        }
                    }
                }
            }
            return -1;
        }

        /// <summary>
        /// Pipe version of the schedule-and-path lookup. It matches NominalDiameter within
        /// minTolerance instead of Size1, has no bend angle, leaves configName empty on no match,
        /// and returns -1.
        /// </summary>
        public static int GetRoutePipeConfigName(string schedule, double size, string PipePath, out string configName)
        {
            configName = "";
            string strValue = convertDecimalValueToEnglishLanguageDecimalValue(size.ToString());
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from Configurations_Pipe as a, Components as b where UPPER(a.ComponentSchedule) = UPPER('" + EscapeSqlText(schedule) + "') and b.Path = '" + EscapeSqlText(PipePath) + "' and a.ComponentID = b.ID" + ";", "myTable");
            GetFieldNameList(ds, "NominalDiameter", out var nomList);
            GetFieldNameList(ds, "ConfigName", out var configNameList);

            for (int i = 0; i < nomList.Count; i++)
            {
                double ds1 = 0.0;
                if (double.TryParse(nomList[i], out ds1) && Math.Abs(ds1 - size) < minTolerance)
                {
                    configName = configNameList[i];
                    break;
                }
            }
            return -1;
        }

        /// <summary>
        /// Like GetRouteElbowConfigNameWithoutSch, but the pipe path must match exactly instead of
        /// by suffix, and the size column is NominalDiameter.
        /// </summary>
        public static int GetRoutePipeConfigNameWithoutSch(string schedule, double size, string PipePath, out string configName)
        {
            configName = "";
            string strValue = convertDecimalValueToEnglishLanguageDecimalValue(size.ToString());
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from Configurations_Pipe as a, Components as b where b.Path = '" + EscapeSqlText(PipePath) + "' and a.ComponentID = b.ID" + ";", "myTable");
            GetFieldNameList(ds, "NominalDiameter", out var nomList);
            GetFieldNameList(ds, "ConfigName", out var configNameList);
            var anotherNameList = new List<string>();

            for (int i = 0; i < nomList.Count; i++)
            {
                double ds1 = 0.0;
                if (double.TryParse(nomList[i], out ds1) && Math.Abs(ds1 - size) < minTolerance)
                {
                    anotherNameList.Add(configNameList[i]);
                }
            }

            if (anotherNameList.Count > 0)
            {
                // The schedule only breaks ties among names whose size already matched. An empty
                // schedule keeps the first match.
                schedule = schedule.Trim();
                configName = anotherNameList[0];
                if (schedule.Length > 0)
                {
                    for (int i = 1; i < anotherNameList.Count; i++)
                    {
                        if (anotherNameList[i].Contains(schedule))
                        {
                            configName = anotherNameList[i];
                            break;
                        }
                    }
                }
            }
            return -1;
        }

        public static int GetRouteSpecPipeData(string specName, out string pipePath, out string schedule, out string couplingPath, out string couplingClass, out string useWeldGap, out string standardLength, out bool useCoupling, out bool useSizeRange, out string sizeMin, out string sizeMax, out string scheduleString, out bool useSchedule, out string pipeSwDocID, out string couplingSwDocID)
        {
            // Every out value starts empty or false, so a spec with no rows comes back with these
            // defaults.
            pipePath = string.Empty;
            schedule = string.Empty;
            couplingPath = string.Empty;
            couplingClass = string.Empty;
            useWeldGap = string.Empty;
            standardLength = string.Empty;
            useCoupling = false;
            useSizeRange = false;
            sizeMin = string.Empty;
            sizeMax = string.Empty;
            scheduleString = string.Empty;
            useSchedule = false;
            pipeSwDocID = string.Empty;
            couplingSwDocID = string.Empty;

            // iRes becomes 1 only when the spec has at least one row, and every field takes its
            // value from the first row.
            int iRes = -1;
            DataSet ds = SQLiteHelper.ExecuteDataset(@"Select * from RouteSpec_SpecData where SpecName = '" + EscapeSqlText(specName) + @"'", "myTable");
            GetFieldNameList(ds, "PipePath", out var pathList);

            if (pathList.Count > 0)
            {
                pipePath = pathList[0];
                iRes = 1;
            }

            pathList.Clear();
            GetFieldNameList(ds, "PipeSchedule", out pathList);
            if (pathList.Count > 0)
            {
                schedule = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "CouplingPath", out pathList);
            if (pathList.Count > 0)
            {
                couplingPath = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "CouplingClass", out pathList);
            if (pathList.Count > 0)
            {
                couplingClass = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "WeldGap", out pathList);
            if (pathList.Count > 0)
            {
                useWeldGap = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "StandardLength", out pathList);
            if (pathList.Count > 0)
            {
                standardLength = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "UseCoupling", out pathList);
            if (pathList.Count > 0)
            {
                // Flags are stored as integers, and only 1 counts as true. Convert.ToInt32 throws
                // on empty or non-numeric text, so these columns must hold numbers whenever a row
                // exists.
                int res = Convert.ToInt32(pathList[0]);
                if (1 == res)
                {
                    useCoupling = true;
                }
                else
                {
                    useCoupling = false;
                }
            }

            pathList.Clear();
            GetFieldNameList(ds, "SizeRange", out pathList);
            if (pathList.Count > 0)
            {
                int res = Convert.ToInt32(pathList[0]);
                if (1 == res)
                {
                    useSizeRange = true;
                }
                else
                {
                    useSizeRange = false;
                }
            }

            pathList.Clear();
            GetFieldNameList(ds, "SizeMin", out pathList);
            if (pathList.Count > 0)
            {
                sizeMin = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "SizeMax", out pathList);
            if (pathList.Count > 0)
            {
                sizeMax = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "Schedule_string", out pathList);
            if (pathList.Count > 0)
            {
                scheduleString = pathList[0];
            }

            pathList.Clear();
            GetFieldNameList(ds, "UseSchedule", out pathList);
            if (pathList.Count > 0)
            {
                int res = Convert.ToInt32(pathList[0]);
                if (1 == res)
                {
                    useSchedule = true;
                }
                else
                {
                    useSchedule = false;
                }
            }

            pathList.Clear();
            GetFieldNameList(ds, "PipeSwDocID", out pathList);
            if (pathList.Count > 0)
                pipeSwDocID = pathList[0];

            pathList.Clear();
            GetFieldNameList(ds, "CouplingSwDocID", out pathList);
            if (pathList.Count > 0)
                couplingSwDocID = pathList[0];

            // 1 means the spec row was found and -1 means it was not. Values that were not found
            // keep their empty defaults either way.
            return iRes;
        }

        /// <summary>
        /// Returns parallel arrays with one entry for each RouteSpec_ElbowData row of the spec. The
        /// return value is 1 when there is at least one row and -1 otherwise. With no rows every
        /// array is empty, not null.
        /// </summary>
        public static int GetRouteSpecElbowData(string specName, out string[] elbowPath, out string[] schedule, out string[] bendAngle, out int[] useElbowOption, out int[] formBendOption, out string[] elbowDocID)
        {
            elbowPath = null;
            schedule = null;
            bendAngle = null;
            useElbowOption = null;
            formBendOption = null;
            int iRes = -1;
            DataSet ds = SQLiteHelper.ExecuteDataset(@"Select * from RouteSpec_ElbowData where SpecName = '" + EscapeSqlText(specName) + @"'", "myTable");
            GetFieldNameList(ds, "ElbowPath", out var pathList);

            var elbowPathList = new List<string>();

            for (int i = 0; i < pathList.Count; i++)
            {
                elbowPathList.Add(pathList[i]);
                iRes = 1;
            }
            elbowPath = elbowPathList.ToArray();

            pathList.Clear();
            GetFieldNameList(ds, "Schedule", out pathList);

            var scheduleList = new List<string>();

            for (int i = 0; i < pathList.Count; i++)
            {
                scheduleList.Add(pathList[i]);
            }

            schedule = scheduleList.ToArray();

            pathList.Clear();
            GetFieldNameList(ds, "BendAngle", out pathList);
            var bendAngleList = new List<string>();

            for (int i = 0; i < pathList.Count; i++)
            {
                bendAngleList.Add(pathList[i]);
            }
            bendAngle = bendAngleList.ToArray();

            pathList.Clear();
            GetFieldNameList(ds, "UseElbowOption", out pathList);
            var useElbowOptionList = new List<int>();

            for (int i = 0; i < pathList.Count; i++)
            {
                // Convert.ToInt32 throws on empty cells, so one elbow row without UseElbowOption
                // or FormBendOption stops the whole read.
                useElbowOptionList.Add(Convert.ToInt32(pathList[i]));
            }
            useElbowOption = useElbowOptionList.ToArray();

            pathList.Clear();
            GetFieldNameList(ds, "FormBendOption", out pathList);
            var formBendOptionList = new List<int>();

            for (int i = 0; i < pathList.Count; i++)
            {
                formBendOptionList.Add(Convert.ToInt32(pathList[i]));
            }
            formBendOption = formBendOptionList.ToArray();

            pathList.Clear();
            GetFieldNameList(ds, "ElbowSwDocID", out pathList);
            var elbowDocIDList = new List<string>();

            for (int i = 0; i < pathList.Count; i++)
            {
                elbowDocIDList.Add(pathList[i]);
            }
            elbowDocID = elbowDocIDList.ToArray();

            return iRes;
        }

        /// <summary>
        /// Finds a fitting configuration whose component path contains couplingPath, whose
        /// ComponentClass equals couplingClass, and whose Size1 is within minTolerance of
        /// couplingSize. The first match sets couplingConfig. The return value stays -1 whether a
        /// match is found or not, so callers test couplingConfig for empty.
        /// </summary>
        public static int GetCouplingConfigFromRouteSpec(string couplingPath, string couplingClass, double couplingSize, out string couplingConfig)
        {
            int res = -1;
            couplingConfig = string.Empty;
            string strValue = convertDecimalValueToEnglishLanguageDecimalValue(couplingSize.ToString());
            // The LIKE pattern wraps the path in % on both sides, so any component path containing
            // couplingPath qualifies.
            DataSet ds = SQLiteHelper.ExecuteDataset("Select * from Components as a, Configurations_Fitting as b where a.Path like '%" + EscapeSqlText(couplingPath) + "%' and b.ComponentClass = '" + EscapeSqlText(couplingClass) + "' and a.ID = b.ComponentID", "myTable");
            GetFieldNameList(ds, "Size1", out var sizeList);
            GetFieldNameList(ds, "ConfigName", out var configNameList);

            for (int i = 0; i < sizeList.Count; i++)
            {
                double ds1 = 0.0;
                if (double.TryParse(sizeList[i], out ds1) && Math.Abs(ds1 - couplingSize) < minTolerance)
                {
                    couplingConfig = configNameList[i];
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Writes one RouteSpec_SpecData row and one RouteSpec_ElbowData row for specName through
        /// ExecuteDataset, although nothing is read back. Booleans are stored as 0 or 1, which
        /// GetRouteSpecPipeData reads back as true only for 1. Each call inserts new rows, and the
        /// readers take the first spec row they find. The return value is always 1.
        /// </summary>
        public static int AddNewRouteProperty(string specName, string pipePath, string pipeSchedule, string couplingName, string couplingClass, string weldGap, string stdLength, bool useSizeRange, string sizeMin, string sizeMax, bool useCoupling, int useElbowOption, string defaultElbowName, string bendAngle, int formBendOption, string elbowSchedule, string scheduleString, bool useSchedule, string swPipeDocID, string swCouplingDocID, string swElBowDocID)
        {
            int iUseCoupling = 0;
            if (useCoupling) iUseCoupling = 1;

            int iUseSizeRange = 0;
            if (useSizeRange) iUseSizeRange = 1;

            // An empty weld gap or standard length is stored as "0". A null value is not replaced
            // here and ends up as the empty literal.
            if (weldGap == string.Empty)
            {
                weldGap = "0";
            }

            if (stdLength == string.Empty)
            {
                stdLength = "0";
            }

            int iUseSchedule = 0;
            if (useSchedule) iUseSchedule = 1;

            // An empty or null document ID is stored as a single space rather than an empty
            // string.
            if (string.IsNullOrEmpty(swPipeDocID))
                swPipeDocID = " ";
            if (string.IsNullOrEmpty(swCouplingDocID))
                swCouplingDocID = " ";
            if (string.IsNullOrEmpty(swElBowDocID))
                swElBowDocID = " ";

            // Text values go in as escaped quoted literals, and the three flags go in as bare
            // integers.
            SQLiteHelper.ExecuteDataset("Insert into RouteSpec_SpecData (SpecName, PipePath, PipeSchedule, CouplingPath, CouplingClass, WeldGap, StandardLength, UseCoupling, SizeMin, SizeMax, SizeRange, Schedule_string, UseSchedule, PipeSwDocID, CouplingSwDocID) " +
                                            "values ('" + EscapeSqlText(specName) + "','" + EscapeSqlText(pipePath) + "','" + EscapeSqlText(pipeSchedule) + "','" + EscapeSqlText(couplingName) + "','" + EscapeSqlText(couplingClass) + "','" + EscapeSqlText(weldGap) + "','" + EscapeSqlText(stdLength) + "'," + iUseCoupling.ToString() + ",'" + EscapeSqlText(sizeMin) + "','" + EscapeSqlText(sizeMax) + "'," + iUseSizeRange.ToString() + ",'" + EscapeSqlText(scheduleString) + "'," + iUseSchedule.ToString() + ",'" + EscapeSqlText(swPipeDocID) + "','" + EscapeSqlText(swCouplingDocID) + "')", "myTable");

            // The default elbow row carries the same SpecName, which is how GetRouteSpecElbowData
            // and DeleteRouteProperty find it.
            SQLiteHelper.ExecuteDataset("Insert into RouteSpec_ElbowData (SpecName,ElbowPath,Schedule,BendAngle,UseElbowOption,FormBendOption,ElbowSwDocID) " +
                                            "values ('" + EscapeSqlText(specName) + "','" + EscapeSqlText(defaultElbowName) + "','" + EscapeSqlText(elbowSchedule) + "','" + EscapeSqlText(bendAngle) + "'," + useElbowOption.ToString() + "," + formBendOption.ToString() + ",'" + EscapeSqlText(swElBowDocID) + "')", "myTable");

            return 1;
        }

        /// <summary>
        /// Adds one more elbow row to a spec. ElbowSwDocID is left out of the insert, so that
        /// column gets whatever the table gives an omitted column. The return value is always 1.
        /// </summary>
        public static int AddNewCustomElbow(string specName, string customElbowName, string customElbowSchedule, string customBendAngle, int useCustomElbowOption, int formBendOption)
        {
            SQLiteHelper.ExecuteDataset("Insert into RouteSpec_ElbowData (SpecName,ElbowPath,Schedule,BendAngle,UseElbowOption,FormBendOption) " +
                                "values ('" + EscapeSqlText(specName) + "','" + EscapeSqlText(customElbowName) + "','" + EscapeSqlText(customElbowSchedule) + "','" + EscapeSqlText(customBendAngle) + "'," + useCustomElbowOption.ToString() + "," + formBendOption.ToString() + ")", "myTable");

            return 1;
        }
        
        /// <summary>
        /// Removes every spec row and every elbow row with this name, including elbows added by
        /// AddNewCustomElbow. It returns 1 however many rows existed.
        /// </summary>
        public static int DeleteRouteProperty(string specName)
        {

            SQLiteHelper.ExecuteDataset("Delete from RouteSpec_SpecData where SpecName = '" + EscapeSqlText(specName) + "'", "myTable");
            SQLiteHelper.ExecuteDataset("Delete from RouteSpec_ElbowData where SpecName = '" + EscapeSqlText(specName) + "'", "myTable");

            return 1;
        }

        /// <summary>
        /// Column reader used by the route methods. It returns column fieldName of "myTable" as
        /// strings in row order, or an empty list for a null DataSet or missing table. It throws
        /// when the column does not exist, and DBNull cells become empty strings.
        /// </summary>
        private static int GetFieldNameList(DataSet ds, string fieldName, out List<string> arrConfigName)
        {
            arrConfigName = new List<string>();
            if (ds != null && ds.Tables["myTable"] != null)
            {
                DataTable tableColDefine = ds.Tables["myTable"];

                for (int i = 0; i < tableColDefine.Rows.Count; i++)
                {
                    string configName = tableColDefine.Rows[i][fieldName].ToString();
                    arrConfigName.Add(configName);
                }
            }
            return 0;
        }

        /// <summary>
        /// Converts a numeric string between units by way of meters, rounding non-negative values
        /// to five decimal places. Example: "4" inches is 0.1016 m; times 1000 and 100000 gives
        /// 10160000, so the result is "101.6". The int cast limits results to about 21474.83647 in
        /// the target unit. Parsing and output use the current culture, and null or blank input is
        /// returned trimmed.
        /// </summary>
        private static string ConvertTo(string strSrcValue, e_UnitType eSrcType, e_UnitType eDesType)
        {
            if (strSrcValue == null || strSrcValue.Trim().Equals(""))
            {
                return strSrcValue?.Trim();
            }
            double resultValue = ConvertToMeter(Convert.ToDouble(strSrcValue), eSrcType);
            switch (eDesType)
            {
                case e_UnitType.e_Centimeter:
                    resultValue = (int)(resultValue * 100.0 * 100000.0 + 0.5) / 100000.0;
                    break;
                case e_UnitType.e_Inch:
                    resultValue = (int)(resultValue / 0.0254 * 100000.0 + 0.5) / 100000.0;
                    break;
                case e_UnitType.e_Millimeter:
                    resultValue = (int)(resultValue * 1000.0 * 100000.0 + 0.5) / 100000.0;
                    break;
                case e_UnitType.e_Meter:
                    resultValue = (int)(resultValue * 100000.0 + 0.5) / 100000.0;
                    break;
            }
            return resultValue.ToString();
        }

        /// <summary>
        /// Scales a value to meters. e_Meter, and any value without a case, passes through
        /// unchanged.
        /// </summary>
        private static double ConvertToMeter(double dSrcValue, e_UnitType eSrcType)
        {
            double resultValue = dSrcValue;
            switch (eSrcType)
            {
                case e_UnitType.e_Centimeter:
                    resultValue = dSrcValue * 0.01;
                    break;
                case e_UnitType.e_Inch:
                    resultValue = dSrcValue * 0.0254;
                    break;
                case e_UnitType.e_Millimeter:
                    resultValue = dSrcValue * 0.001;
                    break;
            }
            return resultValue;
        }

        /// <summary>
        /// 스트링 타입의 소숫점을 영어언어 기준의 소숫점을 반환.
        /// </summary>
        /// <returns></returns>
        public static string convertDecimalValueToEnglishLanguageDecimalValue(string inputString)
        {
            // Parses with the current culture and writes the result with en-US, so under a culture
            // that writes 2,5 the result is "2.5". Text that does not parse as a decimal is
            // returned unchanged.
            var englishCulture = new CultureInfo("en-US", false);
            decimal dResult;
            string strResult = inputString;
            if (decimal.TryParse(inputString, out dResult))
            {
                strResult = dResult.ToString("G", englishCulture);
            }
            return strResult;
        }
    }
}
