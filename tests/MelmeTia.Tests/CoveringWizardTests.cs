using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Xml;
using MelmeTia.CoveringsLibWizard;
using MelmeTia.CoveringsLibWizard.StepsModel;
using MelmeTia.Resources;
using MelmeTia.Utility;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace MelmeTia.Tests
{
    /// <summary>
    /// Coverings library wizard (tab 6). Step 2's import (Step02CoveringSettingModel.AnalyseXlsFile and
    /// SaveData) names WPF types (MessageBox, the step 2 view that holds the column lists); the XML loader's
    /// CopyXmlTableDataToLibTable names SWApiUtility.ConvertInt32ToBrush (a WPF Brush); the electrical
    /// save converts an SWColor column through ConvertHexToInt32 (a WPF Color). Those paths are tested at
    /// the layers below them: ExcelCoveringLibInterface, the covering/material/electrical tables fed as
    /// SaveData feeds them (the electrical columns without SWColor), CoveringWizardXmlInterface.SaveToXmlData,
    /// and the tables' XML-side calls (SortColumnNamesFromXml, InsertOneRowDataFromFile) as the loader
    /// makes them.
    /// </summary>
    [Collection("RTCSResource")]
    public class CoveringWizardTests : IDisposable
    {
        private static readonly Assembly s_program = typeof(CoveringsWizardData).Assembly;
        private readonly string m_dir = Directory.CreateTempSubdirectory("covering").FullName;
        private readonly KeyLanguageLibrary m_language = new KeyLanguageLibrary(KeyLibrary.Value);

        public CoveringWizardTests()
        {
            new CoveringsWizardData();
            CoveringsWizardData.SelTableTxt = null;
        }

        public void Dispose()
        {
            m_language.Dispose();
            Directory.Delete(m_dir, true);
        }


        /// <summary>
        /// Stand-in for the separately loaded language library (not part of this repository): a type
        /// named RTResources whose properties answer their own key. Unit texts are left out (they read "").
        /// </summary>
        private static readonly Lazy<Assembly> KeyLibrary = new Lazy<Assembly>(() =>
        {
            const string keys =
                "CMM_Column_ID CLIB_Column_ID CLIB_Column_SWColor CVLW_Column_CoverID CVLW_Column_CoverName " +
                "CVLW_Column_CoverType CVLW_Column_Width CVLW_Column_Thickness CVLW_Column_Packing CVLW_Column_PartNumber " +
                "CVLW_Column_Application CVLW_Column_VoltageBreakdown CVLW_Column_Shape CVLW_Column_OuterDiameter " +
                "CVLW_Column_Color CVLW_Column_Description CVLW_Column_Density CVLW_Column_Cost CVLW_Column_Mass " +
                "CVLW_Column_MaterLib CVLW_Column_swMater CVLW_Column_swMaterId CVLW_Column_Material CVLW_Column_Construction " +
                "CVLW_Column_ServiceTemp CVLW_Column_MeltPoint CVLW_Column_Reinforcement CVLW_Column_Insert " +
                "CVLW_Column_Composition CVLW_Column_LossOnIgnition CVLW_Column_Elongation CVLW_Column_PeelAdhesion " +
                "CVLW_Page3_PipingCoveringTable CVLW_Page3_ElecCoveringTable CMM_MENU_WELCOME CMM_MENU_Setting " +
                "CWLC_MENU_Library CMM_WELCOME_CREATE CMM_WELCOME_IMPORT CMM_WELCOME_OPEN";
            return KeyLanguageLibrary.Build("CoveringTestResourcesLib", keys);
        });

        // ---- helpers -------------------------------------------------------------------------

        /// <summary>A workbook written through the Excel replacement: sheet name, then rows (row 0 the header).</summary>
        private string WriteWorkbook(string name, params (string Sheet, string[][] Rows)[] sheets)
        {
            Excel.Application app = new Excel.ApplicationClass();
            Excel.Workbook book = app.Workbooks.Add(Missing.Value);
            for (int s = 0; s < sheets.Length; s++)
            {
                Excel.Worksheet sheet = s == 0 ? (Excel.Worksheet)book.Worksheets[1]
                    : (Excel.Worksheet)book.Worksheets.Add(Type.Missing, Type.Missing, 1, Excel.XlSheetType.xlWorksheet);
                sheet.Name = sheets[s].Sheet;
                for (int r = 0; r < sheets[s].Rows.Length; r++)
                {
                    for (int c = 0; c < sheets[s].Rows[r].Length; c++)
                    {
                        ((Excel.Range)sheet.Cells[r + 1, c + 1]).Value2 = sheets[s].Rows[r][c];
                    }
                }
            }
            string path = Path.Combine(m_dir, name);
            book.SaveAs(path);
            return path;
        }

        // The step 2 view's mapping lists (Step02CoveringSetting.InitializeCoveringTable, ...Material...,
        // ...ElecCovering...): Excel column, library column.
        private static List<string[]> CoveringMap()
        {
            return new List<string[]>
            {
                new[] { CoveringsWizardData.m_CoveringID, "CVLW_Column_CoverID" },
                new[] { CoveringsWizardData.m_CoveringName, "CVLW_Column_CoverName" },
                new[] { CoveringsWizardData.m_CoveringType, "CVLW_Column_CoverType" },
                new[] { CoveringsWizardData.m_Width, "CVLW_Column_Width" },
                new[] { CoveringsWizardData.m_Thickness, "CVLW_Column_Thickness" },
                new[] { CoveringsWizardData.m_Packing, "CVLW_Column_Packing" },
                new[] { CoveringsWizardData.m_PartNumber, "CVLW_Column_PartNumber" },
                new[] { CoveringsWizardData.m_Application, "CVLW_Column_Application" },
                new[] { CoveringsWizardData.m_VoltageBDItems, "CVLW_Column_VoltageBreakdown" },
                new[] { CoveringsWizardData.m_Shape, "CVLW_Column_Shape" },
            };
        }

        private static List<string[]> MaterialMap()
        {
            return new List<string[]>
            {
                new[] { CoveringsWizardData.m_CoveringID, "CVLW_Column_CoverID" },
                new[] { CoveringsWizardData.m_swMaterialLib, "CVLW_Column_MaterLib" },
                new[] { CoveringsWizardData.m_swMaterial, "CVLW_Column_swMater" },
                new[] { CoveringsWizardData.m_swMaterialID, "CVLW_Column_swMaterId" },
                new[] { CoveringsWizardData.m_Material, "CVLW_Column_Material" },
                new[] { CoveringsWizardData.m_Color, "CVLW_Column_Color" },
            };
        }

        private static List<string[]> ElecCoveringMap()
        {
            return new List<string[]>
            {
                new[] { CoveringsWizardData.m_CoveringID, "CVLW_Column_CoverID" },
                new[] { CoveringsWizardData.m_CoveringName, "CVLW_Column_CoverName" },
                new[] { CoveringsWizardData.m_CoveringType, "CVLW_Column_CoverType" },
                new[] { CoveringsWizardData.m_Application, "CVLW_Column_Application" },
                new[] { CoveringsWizardData.m_PartNumber, "CVLW_Column_PartNumber" },
                new[] { CoveringsWizardData.m_Description, "CVLW_Column_Description" },
                new[] { CoveringsWizardData.m_Cost, "CVLW_Column_Cost" },
            };
        }

        private static List<string> Col(List<string[]> map, int i)
        {
            List<string> list = new List<string>();
            foreach (string[] pair in map)
            {
                list.Add(pair[i]);
            }
            return list;
        }

        // One sheet row's values in the order of the mapping (as Step02CoveringSettingModel.GetOneRowData).
        private static List<string> RowValues(DataTable sheet, int row, List<string> excelNames)
        {
            List<string> values = new List<string>();
            foreach (string name in excelNames)
            {
                values.Add(sheet.Columns.Contains(name) ? sheet.Rows[row][name].ToString() : "");
            }
            return values;
        }

        // Fills a table as Step02CoveringSettingModel.SaveData / SaveElectricalCoveringData do.
        private static void FillTable(LibraryTableBases table, List<string[]> map, DataTable sheet)
        {
            table.SortColumnNamesFromXls(Col(map, 0), Col(map, 1));
            table.InitDataTableColumns();
            for (int r = 0; r < sheet.Rows.Count; r++)
            {
                Assert.Equal(0, table.InsertOneRowData(r, RowValues(sheet, r, Col(map, 0)), null));
            }
        }

        // The material child table of one covering, as Step02CoveringSettingModel.SaveMaterialData builds it.
        private static LibraryTableBases MaterialChild(DataTable materials, string coverId)
        {
            List<string[]> map = MaterialMap();
            map.RemoveAt(0); // the covering ID only matches rows to their covering
            LibraryTableBases child = new MaterialLibTable();
            child.SortColumnNamesFromXls(Col(map, 0), Col(map, 1));
            child.InitDataTableColumns();
            int n = 0;
            for (int r = 0; r < materials.Rows.Count; r++)
            {
                if (materials.Rows[r][CoveringsWizardData.m_CoveringID].ToString().Equals(coverId))
                {
                    child.InsertOneRowData(n++, RowValues(materials, r, Col(map, 0)), null);
                }
            }
            return child;
        }

        private static object XmlInterface(params object[] args)
        {
            Type type = s_program.GetType("MelmeTia.CoveringsLibWizard.CoveringWizardXmlInterface");
            return Activator.CreateInstance(type, args);
        }

        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method).Invoke(target, args);
        }

        // Reads a saved library back into a table as CopyXmlTableDataToLibTable does (without its colour step).
        private static void ReadBack(LibraryTableBases table, XmlNodeList coverings, string exclude)
        {
            List<string> names = new List<string> { CoveringsWizardData.m_XmlCoveringID };
            foreach (XmlNode covering in coverings)
            {
                foreach (XmlNode node in covering.ChildNodes)
                {
                    if (node.Name != exclude && !names.Contains(node.Name))
                    {
                        names.Add(node.Name);
                    }
                }
            }
            table.CovLibWizardTable.Rows.Clear();
            table.SortColumnNamesFromXml(names);
            table.InitDataTableColumns();
            for (int r = 0; r < coverings.Count; r++)
            {
                List<object> values = new List<object>();
                foreach (string name in names)
                {
                    XmlNode node = coverings[r].SelectSingleNode("*[local-name()='" + name + "']");
                    values.Add(name == CoveringsWizardData.m_XmlCoveringID ? coverings[r].Attributes["ID"].Value
                        : node == null ? "" : node.Attributes["value"].Value);
                }
                table.InsertOneRowDataFromFile(r, values);
            }
        }

        private static string[] Header(List<string[]> map)
        {
            return Col(map, 0).ToArray();
        }

        // ---- the jobs --------------------------------------------------------------------------

        [Fact]
        public void PipingCovering_ImportedFromWorkbook_SavedAsXml_OpensAgain()
        {
            string xls = WriteWorkbook("covering.xlsx",
                ("Covering", new[]
                {
                    Header(CoveringMap()),
                    new[] { "C1", "Tape", "Wrap", "0.02", "0.001", "Roll", "P-100", "Pipe", "5kV", "Flat" },
                    new[] { "C2", "Sleeve", "Tube", "0.03", "0.002", "Box", "P-200", "Duct", "", "Round" },
                }),
                ("Material", new[]
                {
                    Header(MaterialMap()),
                    new[] { "C1", "lib.sldmat", "PVC", "7", "Vinyl", "RED" },
                    new[] { "C2", "lib.sldmat", "PE", "8", "Poly", "BLU" },
                    new[] { "C1", "lib.sldmat", "Glass", "9", "Fibre", "YEL" },
                }));

            ExcelCoveringLibInterface excel = new ExcelCoveringLibInterface(xls);
            Assert.True(excel.startApplication(true));
            Assert.True(excel.IsAllRequiredColumnExist("Covering", Col(CoveringMap(), 0), out List<string> missing));
            Assert.Empty(missing);
            Assert.True(excel.IsAllRequiredColumnExist("Material", Col(MaterialMap(), 0), out missing));
            DataTable coverSheet = excel.LoadData("Covering");
            DataTable materSheet = excel.LoadData("Material");
            excel.EndApplication();
            Assert.Equal(2, coverSheet.Rows.Count);
            Assert.Equal(3, materSheet.Rows.Count);

            LibraryTableBases covering = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
            FillTable(covering, CoveringMap(), coverSheet);
            for (int r = 0; r < coverSheet.Rows.Count; r++)
            {
                covering.InsertOneChildTable(r, MaterialChild(materSheet, coverSheet.Rows[r]["CoveringID"].ToString()));
            }
            Assert.Equal("P-200", covering.CovLibWizardTable.Rows[1]["CVLW_Column_PartNumber"]);

            string xml = Path.Combine(m_dir, "covering.xml");
            Assert.True((bool)Call(XmlInterface(), "SaveToXmlData", xml, (int)LibraryItemType.Covering));
            Assert.True((bool)Call(XmlInterface(xml), "IsLoadPipingCoveringXml", xml));

            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            XmlNodeList coverings = doc.GetElementsByTagName("covering");
            Assert.Equal(2, coverings.Count);
            Assert.Equal(2, coverings[0].SelectNodes("*[local-name()='materialProperty']").Count);
            Assert.Equal("Glass", coverings[0].SelectNodes("*[local-name()='materialProperty']")[1]
                .SelectSingleNode("*[local-name()='swMaterial']").Attributes["value"].Value);

            new CoveringsWizardData();
            LibraryTableBases reopened = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
            ReadBack(reopened, coverings, "materialProperty");
            DataTable table = reopened.CovLibWizardTable;
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("C2", table.Rows[1][reopened.GetCoveringIDColumnIndex()]);
            Assert.Equal("Sleeve", table.Rows[1][reopened.GetNameColumnIndex()]);
            Assert.Equal("P-200", table.Rows[1]["CVLW_Column_PartNumber"]);
            Assert.Equal("Round", table.Rows[1]["CVLW_Column_Shape"]);
        }

        [Fact]
        public void ElectricalCovering_ImportedFromWorkbook_SavedAsXml_OpensAgain()
        {
            string xls = WriteWorkbook("elec.xls",
                ("ElectricalCovering", new[]
                {
                    Header(ElecCoveringMap()),
                    new[] { "E1", "Heat shrink", "Sleeve", "Harness", "HS-1", "Black sleeve", "2.5" },
                    new[] { "E2", "Braid", "Braid", "Loom", "BR-2", "", "x" },
                }));

            ExcelCoveringLibInterface excel = new ExcelCoveringLibInterface(xls);
            Assert.True(excel.startApplication(true));
            Assert.True(excel.IsAllRequiredColumnExist("ElectricalCovering", Col(ElecCoveringMap(), 0), out List<string> missing));
            Assert.Null(excel.LoadData("Covering"));
            DataTable sheet = excel.LoadData("ElectricalCovering");
            excel.EndApplication();

            LibraryTableBases elec = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
            FillTable(elec, ElecCoveringMap(), sheet);
            Assert.Equal(2, elec.CovLibWizardTable.Rows.Count);
            // A cost that is not a number is stored as "0".
            Assert.Equal("0", elec.CovLibWizardTable.Rows[1]["CVLW_Column_Cost"]);
            Assert.Equal(1, elec.GetCoveringIDColumnIndex());

            string xml = Path.Combine(m_dir, "elec.xml");
            Assert.True((bool)Call(XmlInterface(), "SaveToXmlData", xml, (int)LibraryItemType.ElectricCovering));
            Assert.False((bool)Call(XmlInterface(xml), "IsLoadPipingCoveringXml", xml));

            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            XmlNodeList coverings = doc.GetElementsByTagName("covering");
            Assert.Equal("E2", coverings[1].Attributes["ID"].Value);

            new CoveringsWizardData();
            LibraryTableBases reopened = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
            ReadBack(reopened, coverings, null);
            DataTable table = reopened.CovLibWizardTable;
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("E1", table.Rows[0][reopened.GetCoveringIDColumnIndex()]);
            Assert.Equal("Heat shrink", table.Rows[0][reopened.GetNameColumnIndex()]);
            Assert.Equal("BR-2", table.Rows[1]["CVLW_Column_PartNumber"]);
            Assert.Equal("2.5", table.Rows[0]["CVLW_Column_Cost"]);
            // Files without density get the column appended (old files).
            Assert.NotEqual(-1, reopened.GetDensityColumnIndex());
        }

        [Fact]
        public void RequiredColumnMissing_IsReported_ButThicknessAndTypeAreNot()
        {
            string xls = WriteWorkbook("missing.xlsx",
                ("Covering", new[]
                {
                    new[] { "CoveringID", "Width", "Packing", "Partnumber", "Application", "VoltageBreakdown", "Shape" },
                    new[] { "C1", "0.02", "Roll", "P-1", "Pipe", "", "Flat" },
                }));

            ExcelCoveringLibInterface excel = new ExcelCoveringLibInterface(xls);
            Assert.True(excel.startApplication(true));
            Assert.False(excel.IsAllRequiredColumnExist("Covering", Col(CoveringMap(), 0), out List<string> missing));
            Assert.Equal(new List<string> { "CoveringName" }, missing);
            // A sheet that is not there: AnalyseXlsFile's invalid-sheet branch rests on null.
            Assert.Null(excel.LoadData("Material"));
            excel.EndApplication();
        }

        [Fact]
        public void ImportSteps_ElectricalWorkbookPath_OpensTheTablePage()
        {
            Type stepsType = s_program.GetType("MelmeTia.CoveringsLibWizard.StepsModel.CoveringWizardStepModel");
            object steps = Activator.CreateInstance(stepsType, true);
            Func<CoveringWizardModelBasePage> current = () => (CoveringWizardModelBasePage)stepsType.GetProperty("CurrentPage").GetValue(steps);
            Action<string> jump = name => stepsType.GetMethod("ShowPageByPageName").Invoke(steps, new object[] { name });
            stepsType.GetMethod("ShowFirstPage").Invoke(steps, null);
            var pages = (ReadOnlyCollection<CoveringWizardModelBasePage>)stepsType.GetProperty("WizardPages").GetValue(steps);
            CoveringsWizardData data = pages[0].wizardData;

            // Step 1: the welcome options the view binds; choosing import sets SelectType.IMPORT_XSL.
            var options = (ReadOnlyCollection<OptionModel<string>>)pages[0].GetType().GetProperty("selectType").GetValue(pages[0]);
            Assert.Equal(3, options.Count);
            Assert.True(options[0].IsSelected);
            options[1].IsSelected = true;
            Assert.Equal((int)SelectType.IMPORT_XSL, data.selectType);

            // Step 2 behind the licence check: no table offered, none chosen.
            jump("CMM_MENU_Setting");
            Assert.Same(pages[1], current());
            Assert.Empty((IEnumerable<string>)pages[1].GetType().GetProperty("TableList").GetValue(pages[1]));
            Assert.Null(CoveringsWizardData.SelTableTxt);

            // Without a workbook the table page stays shut.
            jump("CWLC_MENU_Library");
            Assert.Same(pages[1], current());

            // The electrical table chosen (as its radio button does) and a workbook given (as the drop and
            // browse handlers do): the path is the electrical one, and it opens the table page.
            CoveringsWizardData.SelTableTxt = "CVLW_Page3_ElecCoveringTable";
            pages[1].GetType().GetProperty("CableFilePath").SetValue(pages[1], "elec.xls");
            Assert.Equal("elec.xls", data.ElecCoveringFilePath);
            Assert.True(string.IsNullOrEmpty(data.CoveringFilePath));
            jump("CWLC_MENU_Library");
            Assert.Same(pages[2], current());

            // Back to the start: both paths cleared.
            stepsType.GetMethod("ShowFirstPage").Invoke(steps, null);
            Assert.Same(pages[0], current());
            Assert.Equal("", data.ElecCoveringFilePath);
        }
    }
}
