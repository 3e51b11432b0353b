/*
 * Exercises the component library wizard's import and save layers and the piping library's XML
 * round trip against real files in a temporary folder. Each test gets a fresh temp directory and a
 * language library built from the KeyLibrary assembly, and Dispose removes both. Workbooks are
 * written through the Excel Application types and read back with ExcelCompLibInterface in the
 * order start, header, LoadData, end. The rows are then fed into CompWizardData's static
 * CompLibTable and checked there or in the XML it saves. The piping tests fill
 * PipingLibWizardData's static tables, nest child tables under row indexes, then save, clear and
 * reload. The "RTCSResource" collection keeps these tests from running in parallel with other
 * tests in that collection.
 */
using System;
using System.Collections.Generic;
using DataTable = System.Data.DataTable;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;
using MelmeTia.ComponentLibWizard;
using MelmeTia.PipingLibWizard;
using MelmeTia.Resources;
using MelmeTia.Utility;
using Microsoft.Office.Interop.Excel;
using NPOI.XSSF.UserModel;
using Xunit;

namespace MelmeTia.Tests
{
    /// <summary>
    /// Component library wizard (steps 2 and 3) and the piping library's XML file. Step 2's model
    /// (AnalyseExcelFile, SaveComponentData) and CompLibXmlInterface.LoadData name WPF types
    /// (MessageBox, the step 2 view, DataGrid), so those paths are tested at the layers below them:
    /// ExcelCompLibInterface, CompLibTable.InsertOneRowData and CompLibXmlInterface.SaveToXmlData.
    /// </summary>
    [Collection("RTCSResource")]
    public class ComponentLibWizardTests : IDisposable
    {
        /// <summary>
        /// A new uniquely named folder is created for each test instance, so workbooks and XML
        /// files of different tests never collide.
        /// </summary>
        private readonly string m_dir = Directory.CreateTempSubdirectory("complib").FullName;
        /// <summary>
        /// KeyLibrary is a static Lazy, so the key assembly is built once and shared by every test
        /// instance, while each instance opens and disposes its own KeyLanguageLibrary over it.
        /// </summary>
        private readonly KeyLanguageLibrary m_language = new KeyLanguageLibrary(KeyLibrary.Value);

        public ComponentLibWizardTests()
        {
            // The instance is discarded, because only its construction is wanted before the tests
            // use CompWizardData's static tables.
            new CompWizardData();
        }

        public void Dispose()
        {
            m_language.Dispose();
            // The recursive delete also removes every workbook and XML file the test wrote into
            // the folder.
            Directory.Delete(m_dir, true);
        }


        // The step 2 view's required columns: the connector table's Excel names.
        private static List<string> RequiredColumns()
        {
            List<string> names;
            // The names come back through the out list, and their order is the header order the
            // import tests write into row 1.
            new CompLibTable().GetAllExcelColumnNames(out names);
            return names;
        }

        // Writes a workbook through the Excel replacement, one row of cells a list.
        private string WriteWorkbook(string name, params string[][] rows)
        {
            // Each call starts its own Application and adds a workbook, taking whichever sheet is
            // active as the target.
            Workbook book = new Application().Workbooks.Add();
            Worksheet sheet = (Worksheet)book.ActiveSheet;
            for (int r = 0; r < rows.Length; r++)
            {
                for (int c = 0; c < rows[r].Length; c++)
                {
                    // A null entry leaves its cell blank, which is how the gap test breaks the
                    // header row.
                    if (rows[r][c] != null)
                    {
                        // Excel cells are 1-based, so rows[0][0] lands in A1 and rows[1][2] lands
                        // in C2.
                        sheet.Cells[r + 1, c + 1].Value2 = rows[r][c];
                    }
                }
            }
            string path = Path.Combine(m_dir, name);
            // The extension in name decides the file name, so the same helper writes both .xlsx
            // and .xls files.
            book.SaveAs(path);
            return path;
        }

        [Fact]
        public void Step2Import_ReadsConnectorRowsIntoTableAndSplitsPins()
        {
            List<string> required = RequiredColumns();
            // The rows are the header, two connectors, an empty row, and a third connector placed
            // after that gap.
            string path = WriteWorkbook("connectors.xlsx",
                required.ToArray(),
                new[] { "J1", "j1.sldprt", "Default", "Jack", "1,2", "T1,T2", "5", "20", "S1,S2", "P1", "" },
                new[] { "J2", "j2.sldprt", "Default", "Plug", "A", "T3", "6", "22", "", "", "M1" },
                new string[0],
                new[] { "J3", "j3.sldprt", "Default", "after the gap", "1", "T1", "", "", "", "", "" });

            // AnalyseExcelFile: open, read the header, load the rows.
            ExcelCompLibInterface excel = new ExcelCompLibInterface(path);
            // startApplication reports success as a bool, and its result is asserted before the
            // header or rows are read.
            Assert.True(excel.startApplication(true));
            List<string> header = new List<string>();
            Assert.True(excel.GetAllExcelHeaderColumn(ref header));
            Assert.Equal(required, header);
            DataTable rows = excel.LoadData();
            excel.EndApplication();
            // Only two rows are loaded because reading stops at the empty row, so J3 after the gap
            // never arrives.
            Assert.Equal(2, rows.Rows.Count);

            // SaveComponentData names the step 2 view, so its rows are handed to the table here as
            // they come: the table's columns are already in the workbook's order.
            CompLibTable table = CompWizardData.m_complibtable;
            for (int i = 0; i < rows.Rows.Count; i++)
            {
                // Every cell is turned into a string, and null is passed for the pin-property
                // dictionary since this workbook has no extra pin columns. A return of 0 means the
                // insert succeeded.
                Assert.Equal(0, table.InsertOneRowData(i, rows.Rows[i].ItemArray.Select(Convert.ToString).ToList(), (Dictionary<string, string>)null));
            }

            // The table puts an ID before the workbook values, "1" for the first row, followed by
            // the cells in column order with the blank last cell kept as "".
            Assert.Equal(new object[] { "1", "J1", "j1.sldprt", "Default", "Jack", "1,2", "T1,T2", "5", "20", "S1,S2", "P1", "" },
                table.CompWizardDataTable.Rows[0].ItemArray);
            // The same row can also be reached by the XML column name SWDocName.
            Assert.Equal("j2.sldprt", table.CompWizardDataTable.Rows[1]["SWDocName"]);
            // Pin lists are split on commas by position, so the second pin takes "2", "T2" and
            // "S2". The plug list "P1" has no second entry and the misc cell is empty, so both of
            // those come back null.
            PinData pin2 = table.connectorDataList[0].PinDataList[1];
            Assert.Equal(new[] { "2", "T2", "S2", null, null }, new[] { pin2.pinID, pin2.terminalName, pin2.sealName, pin2.plugName, pin2.miscName });
            // J2 has the single pin "A", and its misc cell "M1" goes onto that one pin.
            Assert.Equal("M1", table.connectorDataList[1].PinDataList.Single().miscName);
        }

        [Fact]
        public void Step2Import_HeaderEndsAtBlankCell_SoLaterRequiredColumnsAreMissing()
        {
            List<string> required = RequiredColumns();
            string[] header = required.ToArray();
            // The third header cell is blanked out, while every name after it stays in the row.
            header[2] = null;
            string path = WriteWorkbook("gap.xls", header, new[] { "J1", "j1.sldprt", "Default", "Jack" });

            ExcelCompLibInterface excel = new ExcelCompLibInterface(path);
            Assert.True(excel.startApplication(true));
            List<string> found = new List<string>();
            Assert.True(excel.GetAllExcelHeaderColumn(ref found));
            DataTable rows = excel.LoadData();
            excel.EndApplication();

            // Header reading stops at the first blank cell, so only the first two required names
            // are found even though later names follow the gap.
            Assert.Equal(required.Take(2), found);
            // Rows are read only for the columns found, so the four-cell data row keeps just its
            // first two values.
            Assert.Equal(new object[] { "J1", "j1.sldprt" }, rows.Rows[0].ItemArray);
            // For a workbook file that does not exist, startApplication returns false instead of
            // throwing.
            Assert.False(new ExcelCompLibInterface(Path.Combine(m_dir, "none.xlsx")).startApplication(true));
        }

        [Fact]
        public void CompLibXml_SavesConnectorsWithTheirPinProperties()
        {
            // This adds an extra pin column "Color" to the pin table at position 5, and
            // InsertOneRowData then accepts a value for it through the dictionary.
            CompWizardData.m_pinlibtable.AddOneColumnName("Color", 5);
            List<string> values = new List<string> { "J1", "j1.sldprt", "Default", "Jack", "1,2", "T1,T2", "5", "20", "S1,S2", "P1,P2", "" };
            // The dictionary value is a comma list split per pin like the other pin lists, so
            // "Red,Blue" pairs with pins 1 and 2.
            Assert.Equal(0, CompWizardData.m_complibtable.InsertOneRowData(0, values, new Dictionary<string, string> { { "Color", "Red,Blue" } }));
            Assert.Equal("Blue", CompWizardData.m_complibtable.connectorDataList[0].PinDataList[1].additionalProperty["Color"]);
            string path = Path.Combine(m_dir, "connectors.xml");
            Assert.True(new CompLibXmlInterface().SaveToXmlData(CompWizardData.m_complibtable, path));

            // LoadData fills the step 3 DataGrids, so the file is checked as written.
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            Assert.Equal("ComponentLibrary", doc.DocumentElement.Name);
            // The library must contain exactly one component, and every child of that component is
            // taken as an element in column order.
            List<XmlElement> nodes = Assert.Single(doc.GetElementsByTagName("component").Cast<XmlElement>()).ChildNodes.Cast<XmlElement>().ToList();
            List<string> xmlNames;
            CompWizardData.m_complibtable.GetAllXmlColumnNames(out xmlNames);
            // The child names are the XML column names in order, followed by the extra pin
            // property written as "PinsAdditionalProperty_" plus its name.
            Assert.Equal(xmlNames.Append("PinsAdditionalProperty_Color"), nodes.Select(node => node.Name));
            // Each child's value attribute holds the string as inserted, with comma lists such as
            // "1,2" and "Red,Blue" left unsplit.
            Assert.Equal(values.Append("Red,Blue"), nodes.Select(node => node.GetAttribute("value")));
        }

        [Fact]
        public void Step2Import_ReadsRowsFromTheActiveSheetLikeTheHeader()
        {
            List<string> required = RequiredColumns();
            string path = WriteWorkbook("active.xlsx", required.ToArray(), new[] { "J1", "j1.sldprt", "Default", "Jack" });
            // Saved with an empty sheet in front and the connector sheet active.
            XSSFWorkbook book;
            using (FileStream stream = File.OpenRead(path))
                book = new XSSFWorkbook(stream);
            book.CreateSheet("Notes");
            // Moving "Notes" to index 0 shifts the connector sheet to index 1, and that sheet is
            // made the active one.
            book.SetSheetOrder("Notes", 0);
            book.SetActiveSheet(1);
            using (FileStream stream = File.Create(path))
                book.Write(stream);

            ExcelCompLibInterface excel = new ExcelCompLibInterface(path);
            Assert.True(excel.startApplication(true));
            DataTable rows = excel.LoadData();
            excel.EndApplication();

            // The columns match the connector header, which shows that LoadData reads the active
            // sheet and not the empty first sheet.
            Assert.Equal(required, rows.Columns.Cast<System.Data.DataColumn>().Select(column => column.ColumnName));
            // Only four cells were written in the data row, so only those four values are
            // compared.
            Assert.Equal(new object[] { "J1", "j1.sldprt", "Default", "Jack" }, ((System.Data.DataRow)Assert.Single(rows.Rows)).ItemArray.Take(4));
        }

        [Fact]
        public void PipingLibXml_SavesAndLoadsReducerAndPipeLibrary()
        {
            // CreateAllTable builds the static tables that GetPipingLibTableByType and the
            // no-argument PipingLibXmlUtility work on.
            PipingLibWizardData.CreateAllTable();
            PipingLibTableBase reducer = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            // Eight values are given, and the stored row later shows an ID "1" in front of them.
            Assert.Equal(0, reducer.InsertOneRowData(0, new List<string> { "Red-1", "red1.sldprt", "lib", "Reducer", "Concentric", "RC", "Yes", "1" }));
            PipingLibTableBase config = new PipingLibConfigTable();
            Assert.Equal(0, config.InsertOneRowData(0, Values(config, "Cfg-A")));
            PipingLibTableBase cpoint = new PipingLibCPointTable();
            Assert.Equal(0, cpoint.InsertOneRowData(0, Values(cpoint, "CP1")));
            // Child tables are attached by row index, giving the chain reducer row 0, then config
            // row 0, then connection point table.
            config.InsertOneChildTable(0, cpoint);
            reducer.InsertOneChildTable(0, config);

            PipingLibTableBase pipe = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            Assert.Equal(0, pipe.InsertOneRowData(0, Values(pipe, "Pipe-1")));
            PipingLibTableBase pipeConfig = new PipingLibPipeConfigTable();
            Assert.Equal(0, pipeConfig.InsertOneRowData(0, Values(pipeConfig, "Sch40")));
            pipe.InsertOneChildTable(0, pipeConfig);

            string path = Path.Combine(m_dir, "piping.xml");
            // The no-argument utility writes the static tables to the given path.
            Assert.True(new PipingLibXmlUtility().SaveToXml(path));
            // Clearing the tables forces LoadData to rebuild both the rows and their child tables
            // from the file alone.
            PipingLibWizardData.ClearLibTablesData();
            Assert.True(new PipingLibXmlUtility(path).LoadData());

            // The table is fetched again after loading rather than reusing the reference taken
            // before the save.
            reducer = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            Assert.Equal(new object[] { "1", "Red-1", "red1.sldprt", "lib", "Reducer", "Concentric", "RC", "Yes", "1" },
                reducer.PipingLibDataTable.Rows[0].ItemArray);
            Assert.Equal("red1.sldprt", reducer.PipingLibDataTable.Rows[0]["SWDocName"]);
            // Column 0 holds the ID, so column 1 is the first value given to Values, here "Cfg-A".
            Assert.Equal("Cfg-A", reducer.GetOneChildByRowIndex(0).PipingLibDataTable.Rows[0][1]);
            Assert.Equal("CP1", reducer.GetOneChildByRowIndex(0).GetOneChildByRowIndex(0).PipingLibDataTable.Rows[0][1]);
            pipe = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingPipeComp);
            // The pipe library comes back with exactly its one saved row, so the reload adds no
            // extra rows.
            Assert.Single(pipe.PipingLibDataTable.Rows);
            Assert.Equal("Pipe-1", pipe.PipingLibDataTable.Rows[0][1]);
            Assert.Equal("Sch40", pipe.GetOneChildByRowIndex(0).PipingLibDataTable.Rows[0][1]);
        }

        [Fact]
        public void PipingLibXml_SavesAgainFromTheSameInstance()
        {
            PipingLibWizardData.CreateAllTable();
            string path = Path.Combine(m_dir, "piping.xml");
            PipingLibXmlUtility xml = new PipingLibXmlUtility();
            // Calling SaveToXml twice on one instance with the same path must succeed both times,
            // the second save overwriting the first file.
            Assert.True(xml.SaveToXml(path));
            Assert.True(xml.SaveToXml(path));
        }

        [Fact]
        public void PipingLibTable_RowWithoutChildDeleted_LaterChildrenMoveUp()
        {
            PipingLibTableBase pipe = new PipingLibPipeCompTable();
            // This creates three rows, Pipe-0 to Pipe-2, at indexes 0 to 2.
            for (int i = 0; i < 3; i++)
            {
                Assert.Equal(0, pipe.InsertOneRowData(i, Values(pipe, "Pipe-" + i)));
            }
            PipingLibTableBase config = new PipingLibPipeConfigTable();
            // Only row 2 gets a child table, while rows 0 and 1 have none.
            pipe.InsertOneChildTable(2, config);

            // The row is removed from the DataTable directly, so DataTableRowDeletedNotify is what
            // brings the child list back in line. After it runs, row 2's child is found at index
            // 1.
            pipe.PipingLibDataTable.Rows.RemoveAt(1);
            Assert.Equal(1, pipe.DataTableRowDeletedNotify());
            Assert.Same(config, pipe.GetOneChildByRowIndex(1));
        }

        [Fact]
        public void PipingLibWelcome_ReturningWithTheSameMode_KeepsTheLoadedLibrary()
        {
            PipingLibWizardData data = new PipingLibWizardData();
            // selectType 2 together with a file path is the mode the welcome page is re-entered
            // with, so showing the page again must not reset the path or the loaded rows.
            data.selectType = 2;
            data.PipingLibFilePath = "piping.xml";
            PipingLibTableBase reducer = PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp);
            Assert.Equal(0, reducer.InsertOneRowData(0, Values(reducer, "Red-1")));

            // Setting IsCurrentPage is what runs the page's entry logic.
            new PipingLibWizard.StepsModel.PipingLibWelcomeStepModel(data).IsCurrentPage = true;

            Assert.Equal("piping.xml", data.PipingLibFilePath);
            Assert.Single(PipingLibWizardData.GetPipingLibTableByType(LibraryItemType.PipingComp).PipingLibDataTable.Rows);
        }

        [Fact]
        public void PipingLibExcel_OpenFails_NextStartDoesNotReuseExcel()
        {
            // Both calls use a workbook that does not exist, so the second start must fail on its
            // own rather than succeed with Excel left over from the first attempt.
            ExcelPipingLibInterface excel = new ExcelPipingLibInterface(Path.Combine(m_dir, "none.xlsx"));
            Assert.False(excel.startApplication(true));
            Assert.False(excel.startApplication(true));
        }

        // One value a column after the ID: the first given, the rest named after their column.
        private static List<string> Values(PipingLibTableBase table, string first)
        {
            // GetAllXmlColumnNames gives the columns after the ID. For names A, B, C and first
            // "X", the result is "X", "B-v", "C-v".
            List<string> names;
            table.GetAllXmlColumnNames(out names);
            return names.Select((name, i) => i == 0 ? first : name + "-v").ToList();
        }

        /// <summary>
        /// Stand-in for the separately loaded language library RTCSResource reads (not part of this
        /// repository): a type named RTResources whose properties answer their own key.
        /// </summary>
        private static readonly Lazy<Assembly> KeyLibrary = new Lazy<Assembly>(() =>
        {
            const string keys =
                "CLIB_Column_ID CLIB_Column_CompName CLIB_Column_SWDocName CLIB_Column_Config CLIB_Column_Description " +
                "CLIB_Column_Pins CLIB_Column_Terminals CLBW_Column_CompOD CLIB_Column_Gauge CLIB_Column_Pins_Seals " +
                "CLIB_Column_Pins_Plugs CLIB_Column_Pins_Miscs CLIB_Column_TerminationType CLIB_Column_Terminal " +
                "CLIB_Column_Seal CLIB_Column_Plug CMM_String_Miscellaneous CMM_String_PinNumber CMM_AddRow_NewValue " +
                "CMM_Column_ID PPLW_Column_CompName PPLW_Column_SWName PPLW_Column_CompLoc PPLW_Column_CompType " +
                "PPLW_Column_CompSubType PPLW_Column_Skey PPLW_Column_RouteOnDrop PPLW_Column_NoConfig " +
                "PPLW_Column_ConfigName PPLW_Column_PartNum PPLW_Column_Material PPLW_Column_Manufacturer " +
                "PPLW_Column_Description PPLW_Column_Comment PPLW_Column_CompClass PPLW_Column_CompSchedule " +
                "PPLW_Column_NoCP PPLW_Column_NominalDia PPLW_Column_OuterDia PPLW_Column_InnerDia " +
                "PPLW_Column_ScheduleValue PPLW_Column_CPointName PPLW_Column_CPointType PPLW_Column_Diameter " +
                "PPLW_Column_StubLen PPLW_Column_SpecFieldName PPLW_Column_SpecValue PPLW_Column_PortId";
            // The assembly is built on the first read of KeyLibrary.Value, from this name and the
            // space-separated key list.
            return KeyLanguageLibrary.Build("ComponentLibTestResourcesLib", keys);
        });
    }
}
