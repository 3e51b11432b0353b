/*
 * Thin static wrappers that read and write route spec records in the piping library SQLite
 * database through SQLiteManager.c_PipingLibSQLiteMgr. Every method builds a fresh manager, points
 * it at the path from PipingDBUtility.GetDataBasePathName and makes one library call, so no
 * connection or state is kept between calls here. Reads hand values back through out parameters,
 * and writes pass their arguments straight through unchanged. Only GetRouteSpecData reports a
 * library status; the other methods return a fixed true or 0 whatever the library call did.
 */
using MelmeTia.AdminTool;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("MelmeTia.Tests")]

namespace MelmeTia.RouteSpec
{
    internal class RoutePropertiesUtility
    {
        /// <summary>
        /// Passes 0 as the first argument to GetAllRouteElbowTemplates and returns the same array
        /// it wrote to arrSpecNames, so the return value and the out parameter are one reference.
        /// </summary>
        public static string[] GetStringCompTypeUserName(out string[] arrSpecNames)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);
            library.GetAllRouteElbowTemplates(0, out arrSpecNames);
            return arrSpecNames;
        }

        /// <summary>
        /// Fills all fourteen out values for one spec name from a single library call; the bool
        /// result is the only sign of whether the lookup worked.
        /// </summary>
        public static bool GetRouteSpecData(string specName, out string pipePath, out string schedule, out string couplingPath, out string couplingClass, 
            out string useWeldGap, out string standardLength, out bool useCoupling, out bool useSizeRange, out string sizeMin, out string sizeMax,
            out string scheduleString, out bool useSchedule, out string pipeSwDocID, out string couplingSwDocID)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);
            // The outs start empty or false; the library's out parameters then set each of them.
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

            int retVal = library.GetRouteSpecPipeData(specName, out pipePath, out schedule, out couplingPath, out couplingClass, out useWeldGap, out standardLength,
                out useCoupling, out useSizeRange, out sizeMin, out sizeMax,
                out scheduleString, out useSchedule, out pipeSwDocID, out couplingSwDocID);

            // Only -1 counts as failure: a status of 0, or any other value such as 1, returns
            // true, and in both cases the outs hold whatever the library wrote.
            if (retVal == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the spec's elbow settings as arrays from one library call; the result is true in
        /// every case, so callers should test the arrays rather than the return value.
        /// </summary>
        public static bool GetRouteSpecElbowData(string specName, out string[] elbowPath, out string[] schedule, out string[] bendAngle, 
                                    out int[] useElbowOption, out int[] formBendOption, out string[] elbowDocID)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);

            // These nulls are overwritten, because the library takes each array as an out
            // parameter and must assign it before returning.
            elbowPath = null;
            schedule = null;
            bendAngle = null;
            useElbowOption = null;
            formBendOption = null;
            elbowDocID = null;

            library.GetRouteSpecElbowData(specName, out elbowPath, out schedule, out bendAngle, out useElbowOption, out formBendOption, out elbowDocID);
            return true;
        }

        /// <summary>
        /// Passes all twenty-one values through unchanged; note that here useSizeRange, sizeMin and
        /// sizeMax come before useCoupling, unlike the order of the outs in GetRouteSpecData, so
        /// positional arguments must follow this list.
        /// </summary>
        public static bool AddNewRouteProperty(string specName, string pipePath, string pipeSchedule, string couplingName, string couplingClass, string weldGap, string stdLength, bool useSizeRange, string sizeMin, string sizeMax, bool useCoupling,
                                                int useElbowOption, string defaultElbow, string bendAngle, int formBendOption, string elbowSchedule, string scheduleString, bool useSchedule, string pipeSwdcId, string couplingSwdcId, string elbowSwdcId)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);

            library.AddNewRouteProperty(specName, pipePath, pipeSchedule, couplingName, couplingClass, weldGap, stdLength, useSizeRange, sizeMin, sizeMax, useCoupling,
                                        useElbowOption, defaultElbow, bendAngle, formBendOption, elbowSchedule, scheduleString, useSchedule, pipeSwdcId, couplingSwdcId, elbowSwdcId);
            return true;
        }

        /// <summary>
        /// Adds one custom elbow row under specName; the result is always true.
        /// </summary>
        public static bool AddNewCustomElbow(string specName, string customElbow, string schedule, string customBendAngle, int useCustomElbowOption, int formBendOption)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);

            library.AddNewCustomElbow(specName, customElbow, schedule, customBendAngle, useCustomElbowOption, formBendOption);
            return true;
        }

        /// <summary>
        /// Removes the route property stored under specName; the result is always true.
        /// </summary>
        public static bool DeleteRouteProerty(string specName)
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);
            library.DeleteRouteProperty(specName);
            return true;
        }

        /// <summary>
        /// Builds its own manager on the database path and calls StartCommit; the return is always
        /// 0.
        /// </summary>
        public static int StartCommitToDB()
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);
            library.StartCommit();
            return 0;
        }

        /// <summary>
        /// Builds a separate manager on the same path and calls EndCommit; the return is always 0.
        /// </summary>
        public static int EndCommitToDB()
        {
            SQLiteManager.c_PipingLibSQLiteMgr library = new SQLiteManager.c_PipingLibSQLiteMgr();
            string strDBPath = PipingDBUtility.GetDataBasePathName();
            library.SetDataBaseSource(strDBPath);
            library.EndCommit();
            return 0;
        }
    }

}
