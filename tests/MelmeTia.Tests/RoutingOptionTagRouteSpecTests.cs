/*
 * Checks that a route specification written through RoutePropertiesUtility can be read back,
 * listed by the export call and deleted, against a new SQLite piping database. NewPipingDataBase
 * sets the static PipingDBUtility.RoutingLibraryPath to a new temporary folder. It then creates
 * the two route specification tables in the database that GetDataBasePathName names from that
 * folder, so it runs before any RoutePropertiesUtility call. The test adds one specification with
 * its default elbow and one custom elbow, then checks the spec row, the elbow rows and their
 * removal.
 */
using System;
using System.IO;
using MelmeTia.AdminTool;
using MelmeTia.RouteSpec;
using SQLiteManager;
using Xunit;

namespace MelmeTia.Tests
{
    // Route specifications (tab 27).
    public class RoutingOptionTagRouteSpecTests
    {
        /// <summary>
        /// Each call gives a new folder whose name is a GUID in "N" form (32 hex digits, no
        /// hyphens), so no two runs share a database file.
        /// </summary>
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MelmeTiaTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void NewPipingDataBase()
        {
            string dir = NewFolder();
            string lib = Path.Combine(dir, "lib");
            Directory.CreateDirectory(lib);
            // No registry here: the database path falls back to this folder (the program joins it
            // with a backslash, so on Linux the file lands beside it in the temp folder).
            PipingDBUtility.RoutingLibraryPath = lib;
            // The manager only creates the tables here; the utility calls below reach the same
            // file through the path set above.
            var mgr = new c_PipingLibSQLiteMgr();
            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            // Only the column names are given, and they match the fields the utility writes and
            // reads back below.
            mgr.CreateTable("RouteSpec_SpecData", new[] { "SpecName", "PipePath", "PipeSchedule", "CouplingPath", "CouplingClass",
                "WeldGap", "StandardLength", "UseCoupling", "SizeMin", "SizeMax", "SizeRange", "Schedule_string", "UseSchedule",
                "PipeSwDocID", "CouplingSwDocID" });
            mgr.CreateTable("RouteSpec_ElbowData", new[] { "SpecName", "ElbowPath", "Schedule", "BendAngle", "UseElbowOption",
                "FormBendOption", "ElbowSwDocID" });
        }

        // The SQL is built as text, so the quote in the name reaches the database only escaped.
        [Fact]
        public void RouteSpecificationAddedReadAndDeleted()
        {
            NewPipingDataBase();

            RoutePropertiesUtility.AddNewRouteProperty("Ann's 40", @"C:\lib\pipe.sldprt", "40", @"C:\lib\coupling.sldprt", "Socket", "", "6000",
                true, "25", "100", true, (int)e_ElbowSelOption.e_FormBend, @"C:\lib\elbow90.sldprt", "90", (int)e_FormBendOption.e_CenterLine,
                "40", "Schedule;Sch", true, "", "", "");
            RoutePropertiesUtility.AddNewCustomElbow("Ann's 40", @"C:\lib\elbow45.sldprt", "80", "45",
                (int)e_ElbowSelOption.e_PromptSelection, (int)e_FormBendOption.e_Inside);

            // Returns true when a row with this name exists; the last two outs are not checked
            // here.
            Assert.True(RoutePropertiesUtility.GetRouteSpecData("Ann's 40", out string pipePath, out string schedule, out string couplingPath,
                out string couplingClass, out string weldGap, out string stdLength, out bool useCoupling, out bool useSizeRange,
                out string sizeMin, out string sizeMax, out string scheduleString, out bool useSchedule, out _, out _));
            Assert.Equal((@"C:\lib\pipe.sldprt", "40", @"C:\lib\coupling.sldprt", "Socket"), (pipePath, schedule, couplingPath, couplingClass));
            // An empty weld gap is stored as "0".
            Assert.Equal(("0", "6000", "25", "100", "Schedule;Sch"), (weldGap, stdLength, sizeMin, sizeMax, scheduleString));
            Assert.True(useCoupling && useSizeRange && useSchedule);

            // The export (.sqy) lists the specifications through this call.
            RoutePropertiesUtility.GetStringCompTypeUserName(out string[] specNames);
            Assert.Equal(new[] { "Ann's 40" }, specNames);

            // One array entry per elbow row of the specification, in the same order across all six
            // arrays.
            RoutePropertiesUtility.GetRouteSpecElbowData("Ann's 40", out string[] elbowPath, out string[] elbowSchedule, out string[] bendAngle,
                out int[] useElbowOption, out int[] formBendOption, out _);
            // The default elbow comes first, then the custom ones.
            Assert.Equal(new[] { @"C:\lib\elbow90.sldprt", @"C:\lib\elbow45.sldprt" }, elbowPath);
            Assert.Equal(new[] { "40", "80" }, elbowSchedule);
            Assert.Equal(new[] { "90", "45" }, bendAngle);
            // The integer values of the options passed above: e_FormBend for the default elbow,
            // e_PromptSelection for the custom one.
            Assert.Equal(new[] { 1, 2 }, useElbowOption);
            // Likewise e_CenterLine for the default elbow and e_Inside for the custom one.
            Assert.Equal(new[] { 1, 0 }, formBendOption);

            RoutePropertiesUtility.DeleteRouteProerty("Ann's 40");
            // A deleted name is no longer found, so the read answers false.
            Assert.False(RoutePropertiesUtility.GetRouteSpecData("Ann's 40", out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _, out _));
            // Deleting the specification also removed its elbow rows; the array comes back empty
            // rather than null, which Assert.Empty needs.
            RoutePropertiesUtility.GetRouteSpecElbowData("Ann's 40", out elbowPath, out _, out _, out _, out _, out _);
            Assert.Empty(elbowPath);
        }
    }
}
