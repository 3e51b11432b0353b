using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.Linq;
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
    /// SaveData) names WPF types (MessageBox, the step 2 view that holds the column lists), and so does the
    /// XML loader (CopyXmlTableDataToLibTable turns SWColor into a WPF Brush). Those paths are tested at
    /// the layers below them: ExcelCoveringLibInterface, the tables' InsertOneRowData and
    /// InsertOneChildTable, CoveringWizardXmlInterface.SaveToXmlData and IsLoadPipingCoveringXml.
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

        // One sheet row as the table takes it, from column "skip" on.
        private static List<string> Values(DataRow row, int skip = 0)
        {
            return row.ItemArray.Skip(skip).Select(Convert.ToString).ToList();
        }

        // A copy: the table hands out its own list, which SortColumnNamesFromXls empties.
        private static List<string> ExcelNames(LibraryTableBases table)
        {
            table.GetAllExcelColumnNames(out List<string> names);
            return new List<string>(names);
        }

        // ---- the jobs --------------------------------------------------------------------------

        [Fact]
        public void PipingCovering_ImportedFromWorkbook_SavedAsXml()
        {
            LibraryTableBases covering = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering);
            List<string> coverNames = ExcelNames(covering);
            List<string> materNames = ExcelNames(new MaterialLibTable());
            string xls = WriteWorkbook("covering.xlsx",
                ("Covering", new[]
                {
                    coverNames.ToArray(),
                    new[] { "C1", "Tape", "Wrap", "0.02", "0.001", "Roll", "P-100", "Pipe", "5kV", "Flat" },
                    new[] { "C2", "Sleeve", "Tube", "0.03", "0.002", "Box", "P-200", "Duct", "", "Round" },
                }),
                ("Material", new[]
                {
                    materNames.Prepend(CoveringsWizardData.m_CoveringID).ToArray(),
                    new[] { "C1", "lib.sldmat", "PVC", "7", "Vinyl", "RED" },
                    new[] { "C2", "lib.sldmat", "PE", "8", "Poly", "BLU" },
                }));

            ExcelCoveringLibInterface excel = new ExcelCoveringLibInterface(xls);
            Assert.True(excel.startApplication(true));
            Assert.True(excel.IsAllRequiredColumnExist("Covering", coverNames, out List<string> missing));
            Assert.True(excel.IsAllRequiredColumnExist("Material", materNames, out missing));
            DataTable coverSheet = excel.LoadData("Covering");
            DataTable materSheet = excel.LoadData("Material");
            excel.EndApplication();
            Assert.Equal(2, coverSheet.Rows.Count);

            // SaveData and SaveMaterialData name the step 2 view: each covering row goes into the table
            // here, with its material row as its child table.
            for (int r = 0; r < coverSheet.Rows.Count; r++)
            {
                Assert.Equal(0, covering.InsertOneRowData(r, Values(coverSheet.Rows[r]), null));
                LibraryTableBases material = new MaterialLibTable();
                Assert.Equal(0, material.InsertOneRowData(0, Values(materSheet.Rows[r], 1), null));
                covering.InsertOneChildTable(r, material);
            }

            string xml = Path.Combine(m_dir, "covering.xml");
            Assert.True(new CoveringWizardXmlInterface().SaveToXmlData(xml, (int)LibraryItemType.Covering));
            Assert.True(new CoveringWizardXmlInterface(xml).IsLoadPipingCoveringXml(xml));

            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            XmlNodeList coverings = doc.GetElementsByTagName("covering");
            Assert.Equal(2, coverings.Count);
            Assert.Equal("C2", coverings[1].Attributes["ID"].Value);
            Assert.Equal("P-200", coverings[1]["Partnumber"].GetAttribute("value"));
            Assert.Equal("PE", coverings[1]["materialProperty"]["swMaterial"].GetAttribute("value"));
        }

        [Fact]
        public void ElectricalCovering_ImportedFromWorkbook_SavedAsXml()
        {
            // The save turns SWColor into a number through a WPF Color, so the column is left out as
            // the step 2 list can leave it out.
            LibraryTableBases elec = CoveringsWizardData.GetLibTableByType((int)LibraryItemType.ElectricCovering);
            List<string> names = ExcelNames(elec);
            List<string> grid = elec.GetAllColumnName().GetRange(1, names.Count);
            grid.RemoveAt(names.IndexOf(CoveringsWizardData.m_SWColor));
            names.Remove(CoveringsWizardData.m_SWColor);
            elec.SortColumnNamesFromXls(names, grid);
            elec.InitDataTableColumns();
            string xls = WriteWorkbook("elec.xls",
                ("ElectricalCovering", new[]
                {
                    names.ToArray(),
                    new[] { "E1", "Heat shrink", "Sleeve", "Harness", "", "", "BLK", "HS-1", "Black sleeve", "", "2.5" },
                    new[] { "E2", "Braid", "Braid", "Loom", "", "", "", "BR-2", "", "", "x" },
                }));

            ExcelCoveringLibInterface excel = new ExcelCoveringLibInterface(xls);
            Assert.True(excel.startApplication(true));
            Assert.True(excel.IsAllRequiredColumnExist("ElectricalCovering", names, out List<string> missing));
            Assert.Null(excel.LoadData("Covering"));
            DataTable sheet = excel.LoadData("ElectricalCovering");
            excel.EndApplication();

            for (int r = 0; r < sheet.Rows.Count; r++)
            {
                Assert.Equal(0, elec.InsertOneRowData(r, Values(sheet.Rows[r]), null));
            }
            // A cost that is not a number is stored as "0".
            Assert.Equal("0", elec.CovLibWizardTable.Rows[1]["CVLW_Column_Cost"]);

            string xml = Path.Combine(m_dir, "elec.xml");
            Assert.True(new CoveringWizardXmlInterface().SaveToXmlData(xml, (int)LibraryItemType.ElectricCovering));
            Assert.False(new CoveringWizardXmlInterface(xml).IsLoadPipingCoveringXml(xml));

            XmlDocument doc = new XmlDocument();
            doc.Load(xml);
            XmlNodeList coverings = doc.GetElementsByTagName("covering");
            Assert.Equal("E2", coverings[1].Attributes["ID"].Value);
            Assert.Equal("BR-2", coverings[1]["Partnumber"].GetAttribute("value"));
            Assert.Equal("2.5", coverings[0]["Cost"].GetAttribute("value"));

            // Opening sorts the file's names into the table (CopyXmlTableDataToLibTable); a file from
            // before the density column gets it added.
            elec.SortColumnNamesFromXml(new List<string> { CoveringsWizardData.m_XmlCoveringID, CoveringsWizardData.m_XmlCost });
            Assert.NotEqual(-1, elec.GetDensityColumnIndex());
        }

        [Fact]
        public void ElectricalCovering_StoredSWColorNode_IsTheSWColorColumn()
        {
            LibraryTableBases elec = new ElectricCoveringLibTable();
            elec.SortColumnNamesFromXml(new List<string> { CoveringsWizardData.m_XmlCoveringID, CoveringsWizardData.m_XmlSWColor });
            Assert.Equal(2, elec.GetSWColorColumnIndex());
        }

        [Fact]
        public void DeletedCoveringWithoutMaterial_LaterMaterialsMoveUp()
        {
            LibraryTableBases covering = new CoveringLibTable();
            List<string> blank = Enumerable.Repeat("", covering.CovLibWizardTable.Columns.Count - 1).ToList();
            for (int r = 0; r < 3; r++)
            {
                Assert.Equal(0, covering.InsertOneRowData(r, new List<string>(blank), null));
            }
            LibraryTableBases second = new MaterialLibTable(), third = new MaterialLibTable();
            covering.InsertOneChildTable(1, second);
            covering.InsertOneChildTable(2, third);

            // The grid removes the first row, which has no material, and notifies the table.
            covering.CovLibWizardTable.Rows.RemoveAt(0);
            Assert.Equal(0, covering.DataTableRowDeletedNotify());
            Assert.Same(second, covering.GetOneChildByRowIndex(0));
            Assert.Same(third, covering.GetOneChildByRowIndex(1));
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
            Assert.False(excel.IsAllRequiredColumnExist("Covering",
                ExcelNames(CoveringsWizardData.GetLibTableByType((int)LibraryItemType.Covering)), out List<string> missing));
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

            // Step 1: the welcome options the view binds; choosing import sets SelectType.IMPORT_XLS.
            var options = (ReadOnlyCollection<OptionModel<string>>)pages[0].GetType().GetProperty("selectType").GetValue(pages[0]);
            Assert.Equal(3, options.Count);
            Assert.True(options[0].IsSelected);
            options[1].IsSelected = true;
            Assert.Equal((int)SelectType.IMPORT_XLS, data.selectType);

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
