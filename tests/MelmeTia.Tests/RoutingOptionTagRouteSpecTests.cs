using System;
using System.IO;
using MelmeTia.AdminTool;
using MelmeTia.RouteSpec;
using MelmeTia.RoutingOption;
using MelmeTia.Utility;
using SQLiteManager;
using Xunit;

namespace MelmeTia.Tests
{
    // Routing file locations (tab 4), tag scheme manager (tab 3) and route specifications (tab 27).
    public class RoutingOptionTagRouteSpecTests
    {
        private static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MelmeTiaTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static string NewFile(string dir, string name)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "x");
            return path;
        }

        [Fact]
        public void SettingsFileWrittenBySaveAsSettingFileReadsBackIntoRoutingOptionData()
        {
            string dir = NewFolder();
            var saved = new RoutingOptionData
            {
                RTLibPath = dir,
                RTTempPath = NewFile(dir, "routeAssembly.asmdot"),
                CableWirePath = NewFile(dir, "cable & wire.xml"),
                ComplibPath = NewFile(dir, "components.xml"),
                StandCablePath = NewFile(dir, "standard cables.xls"),
                PipeCovePath = NewFile(dir, "pipe coverings.xml"),
                PipeTagPath = NewFile(dir, "tag schemes.xml"),
                StandTubePath = NewFile(dir, "standard tubes.xml"),
                ElecCovePath = NewFile(dir, "electrical coverings.xml"),
            };
            string file = Path.Combine(dir, "settings.xml");

            Assert.Equal(0, RoutingOptionUtility.SaveAsSettingFile(file, saved));

            var read = new RoutingOptionData
            {
                RTLibPath = RoutingOptionUtility.GetRoutingDefaultlibPathFromXml(file),
                RTTempPath = RoutingOptionUtility.GetRoutingTemplibPathFromXml(file),
                CableWirePath = RoutingOptionUtility.GetCableLibPathFromXml(file),
                ComplibPath = RoutingOptionUtility.GetCompLibPathFromXml(file),
                StandCablePath = RoutingOptionUtility.GetStandardCablePathFromXml(file),
                PipeCovePath = RoutingOptionUtility.GetStandardPipeCoveringPathFromXml(file),
                PipeTagPath = RoutingOptionUtility.GetStandardPipeTagPathFromXml(file),
                StandTubePath = RoutingOptionUtility.GetStandardTubePathFromXml(file),
                ElecCovePath = RoutingOptionUtility.GetStandardElecCoveringPathFromXml(file),
            };
            Assert.Equal(saved.RTLibPath, read.RTLibPath);
            Assert.Equal(saved.RTTempPath, read.RTTempPath);
            Assert.Equal(saved.CableWirePath, read.CableWirePath);
            Assert.Equal(saved.ComplibPath, read.ComplibPath);
            Assert.Equal(saved.StandCablePath, read.StandCablePath);
            Assert.Equal(saved.PipeCovePath, read.PipeCovePath);
            Assert.Equal(saved.PipeTagPath, read.PipeTagPath);
            Assert.Equal(saved.StandTubePath, read.StandTubePath);
            Assert.Equal(saved.ElecCovePath, read.ElecCovePath);
        }

        // The tag scheme file is written and read only inside CTagSchemaManager (a WPF control over a
        // WinForms tree), so no part of that path runs here. Below it lie the field numbers: the save
        // names a field through these enums (SetFieldName) and the load turns the name back into a
        // hard-coded combo index (GetFieldType); they must agree or a loaded field changes its kind.
        [Fact]
        public void TagFieldEnumsMatchTheIndicesTheSchemeFileLoadGivesBack()
        {
            Assert.Equal(0, (int)e_TagType.e_tagEquipment);
            Assert.Equal(1, (int)e_TagType.e_tagFitting);
            Assert.Equal(2, (int)e_TagType.e_tagPipe);

            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, new[] {
                (int)e_equipmentField.e_equipmentArea, (int)e_equipmentField.e_equipmentType,
                (int)e_equipmentField.e_equipmentSystem, (int)e_equipmentField.e_equipmentSize,
                (int)e_equipmentField.e_equipmentSpec, (int)e_equipmentField.e_equipmentNone,
                (int)e_equipmentField.e_equipmentCustom });
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6 }, new[] {
                (int)e_fittingField.e_fittingArea, (int)e_fittingField.e_fittingType,
                (int)e_fittingField.e_fittingSystem, (int)e_fittingField.e_fittingSize,
                (int)e_fittingField.e_fittingSpec, (int)e_fittingField.e_fittingNone,
                (int)e_fittingField.e_fittingCustom });
            Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, new[] {
                (int)e_pipeField.e_pipeSize, (int)e_pipeField.e_pipeSystem, (int)e_pipeField.e_pipeFluid,
                (int)e_pipeField.e_pipeSpec, (int)e_pipeField.e_pipePhaseState, (int)e_pipeField.e_pipeInsulation,
                (int)e_pipeField.e_pipeIdentifier, (int)e_pipeField.e_pipeArea, (int)e_pipeField.e_pipeNone,
                (int)e_pipeField.e_pipeCustom });
        }

        private static void NewPipingDataBase()
        {
            string dir = NewFolder();
            string lib = Path.Combine(dir, "lib");
            Directory.CreateDirectory(lib);
            // No registry here: the database path falls back to this folder (the program joins it
            // with a backslash, so on Linux the file lands beside it in the temp folder).
            PipingDBUtility.RoutingLibraryPath = lib;
            var mgr = new c_PipingLibSQLiteMgr();
            mgr.SetDataBaseSource(PipingDBUtility.GetDataBasePathName());
            mgr.CreateTable("RouteSpec_SpecData", new[] { "SpecName", "PipePath", "PipeSchedule", "CouplingPath", "CouplingClass",
                "WeldGap", "StandardLength", "UseCoupling", "SizeMin", "SizeMax", "SizeRange", "Schedule_string", "UseSchedule",
                "PipeSwDocID", "CouplingSwDocID" });
            mgr.CreateTable("RouteSpec_ElbowData", new[] { "SpecName", "ElbowPath", "Schedule", "BendAngle", "UseElbowOption",
                "FormBendOption", "ElbowSwDocID" });
        }

        [Fact]
        public void RouteSpecificationAddedReadAndDeleted()
        {
            NewPipingDataBase();

            RoutePropertiesUtility.AddNewRouteProperty("Steel 40", @"C:\lib\pipe.sldprt", "40", @"C:\lib\coupling.sldprt", "Socket", "", "6000",
                true, "25", "100", true, (int)e_ElbowSelOption.e_FormBend, @"C:\lib\elbow90.sldprt", "90", (int)e_FormBendOption.e_CenterLine,
                "40", "Schedule;Sch", true, "", "", "");
            RoutePropertiesUtility.AddNewCustomElbow("Steel 40", @"C:\lib\elbow45.sldprt", "80", "45",
                (int)e_ElbowSelOption.e_PromptSelection, (int)e_FormBendOption.e_Inside);

            Assert.True(RoutePropertiesUtility.GetRouteSpecData("Steel 40", out string pipePath, out string schedule, out string couplingPath,
                out string couplingClass, out string weldGap, out string stdLength, out bool useCoupling, out bool useSizeRange,
                out string sizeMin, out string sizeMax, out string scheduleString, out bool useSchedule, out _, out _));
            Assert.Equal((@"C:\lib\pipe.sldprt", "40", @"C:\lib\coupling.sldprt", "Socket"), (pipePath, schedule, couplingPath, couplingClass));
            // An empty weld gap is stored as "0".
            Assert.Equal(("0", "6000", "25", "100", "Schedule;Sch"), (weldGap, stdLength, sizeMin, sizeMax, scheduleString));
            Assert.True(useCoupling && useSizeRange && useSchedule);

            // The export (.sqy) lists the specifications through this call.
            RoutePropertiesUtility.GetStringCompTypeUserName(out string[] specNames);
            Assert.Equal(new[] { "Steel 40" }, specNames);

            RoutePropertiesUtility.GetRouteSpecElbowData("Steel 40", out string[] elbowPath, out string[] elbowSchedule, out string[] bendAngle,
                out int[] useElbowOption, out int[] formBendOption, out _);
            // The default elbow comes first, then the custom ones.
            Assert.Equal(new[] { @"C:\lib\elbow90.sldprt", @"C:\lib\elbow45.sldprt" }, elbowPath);
            Assert.Equal(new[] { "40", "80" }, elbowSchedule);
            Assert.Equal(new[] { "90", "45" }, bendAngle);
            Assert.Equal(new[] { 1, 2 }, useElbowOption);
            Assert.Equal(new[] { 1, 0 }, formBendOption);

            RoutePropertiesUtility.DeleteRouteProerty("Steel 40");
            Assert.False(RoutePropertiesUtility.GetRouteSpecData("Steel 40", out _, out _, out _, out _, out _, out _, out _, out _,
                out _, out _, out _, out _, out _, out _));
            RoutePropertiesUtility.GetRouteSpecElbowData("Steel 40", out elbowPath, out _, out _, out _, out _, out _);
            Assert.Empty(elbowPath);
        }

        [Fact]
        public void DeletingOneRouteSpecificationKeepsTheOthersAndQuotesInNamesAreKept()
        {
            NewPipingDataBase();
            RoutePropertiesUtility.AddNewRouteProperty("Ann's spec", "p1", "10", "", "", "2", "", false, "0", "0", false,
                (int)e_ElbowSelOption.e_UseElbow, "e1", "90", (int)e_FormBendOption.e_Inside, "10", "", false, "", "", "");
            RoutePropertiesUtility.AddNewRouteProperty("Other", "p2", "20", "", "", "", "", false, "0", "0", false,
                (int)e_ElbowSelOption.e_UseElbow, "e2", "90", (int)e_FormBendOption.e_Inside, "20", "", false, "", "", "");

            RoutePropertiesUtility.DeleteRouteProerty("Other");

            RoutePropertiesUtility.GetStringCompTypeUserName(out string[] specNames);
            Assert.Equal(new[] { "Ann's spec" }, specNames);
            Assert.True(RoutePropertiesUtility.GetRouteSpecData("Ann's spec", out string pipePath, out _, out _, out _, out string weldGap,
                out string stdLength, out bool useCoupling, out _, out _, out _, out _, out _, out _, out _));
            Assert.Equal(("p1", "2", "0", false), (pipePath, weldGap, stdLength, useCoupling));
        }
    }
}
