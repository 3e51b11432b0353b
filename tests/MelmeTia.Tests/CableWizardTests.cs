using System;
using System.Collections.Generic;
using System.IO;
using MelmeTia.CableWireLibWizard;
using Microsoft.Office.Interop.Excel;
using Xunit;
using DataTable = System.Data.DataTable;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace MelmeTia.Tests
{
    // The cable/wire library wizard's workbook reading (step 2) through ExcelCableLibInterface. The layers above it name
    // WPF or Windows Forms types, so they do not run here: the library tables' constructor sets LibraryTableBase.m_parentCtl
    // (a ContentControl), step 2's AnalyseXlsFile and CableWizardXmlInterface.LoadData show WPF message boxes,
    // InsertOneRowData a Windows Forms one, and the XML loader turns colours into WPF brushes.
    public class CableWizardTests
    {
        // Step 2's default Excel column names (CableWizardData.InitRequriedExcelXmlColumnName).
        private static readonly string[] CableColumns = { "Cablename", "PartNo", "Description", "Outer Diameter", "NoOfCores" };
        private static readonly string[] CoreColumns = { "Cablename", "Wirename", "Size", "Colour" };
        private static readonly string[] WireColumns = { "Wirename", "PartNo", "Size" };

        // Writes the workbook through the Excel replacement, one sheet a table, its header in row 1.
        private static string WriteWorkbook(params string[][][] sheets)
        {
            string dir = Path.Combine(Path.GetTempPath(), "MelmeTiaTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "cables.xlsx");
            Workbook book = new ApplicationClass().Workbooks.Add(Type.Missing);
            foreach (string[][] sheet in sheets)
            {
                Worksheet xSheet = (Worksheet)book.Worksheets.Add(Type.Missing, Type.Missing, 1, XlSheetType.xlWorksheet);
                xSheet.Name = sheet[0][0];
                for (int r = 1; r < sheet.Length; r++)
                    for (int c = 0; c < sheet[r].Length; c++)
                        ((Range)xSheet.Cells[r, c + 1]).Value2 = sheet[r][c];
            }
            book.SaveAs(path);
            return path;
        }

        private static ExcelCableLibInterface Open(string path)
        {
            ExcelCableLibInterface xlCableLib = new ExcelCableLibInterface(path);
            Assert.True(xlCableLib.startApplication(true));
            return xlCableLib;
        }

        [Fact]
        public void CableCoreAndWireSheetsOfAWorkbookAreRead()
        {
            string path = WriteWorkbook(
                new[] { new[] { "Cable" }, CableColumns, new[] { "C1", "P-1", "two cores", "6mm", "2" }, new[] { "C2", "P-2", "one core", "4mm", "1" } },
                new[] { new[] { "Core" }, CoreColumns, new[] { "C1", "W1", "1.5", "red" }, new[] { "C1", "W2", "1.5", "black" },
                        new[] { "C2", "W3", "2.5", "blue" }, new string[0], new[] { "C9", "after the blank row", "1", "red" } },
                new[] { new[] { "Wire" }, WireColumns, new[] { "W9", "P-9", "0.75" } });

            ExcelCableLibInterface xlCableLib = Open(path);
            Assert.False(xlCableLib.IsOldExcelData());
            List<string> missing;
            Assert.True(xlCableLib.IsAllRequiredColumnExist("Cable", new List<string>(CableColumns), out missing));
            Assert.True(xlCableLib.IsAllRequiredColumnExist("Core", new List<string>(CoreColumns), out missing));
            Assert.True(xlCableLib.IsAllRequiredColumnExist("Wire", new List<string>(WireColumns), out missing));
            Assert.Empty(missing);

            DataTable dtCable = xlCableLib.LoadExcelData("Cable");
            DataTable dtCore = xlCableLib.LoadExcelData("Core");
            DataTable dtWire = xlCableLib.LoadExcelData("Wire");
            Assert.Null(xlCableLib.LoadExcelData("RibbonCable"));
            xlCableLib.EndApplication();

            Assert.Equal(CableColumns, new[] { dtCable.Columns[0].ColumnName, dtCable.Columns[1].ColumnName,
                dtCable.Columns[2].ColumnName, dtCable.Columns[3].ColumnName, dtCable.Columns[4].ColumnName });
            Assert.Equal(2, dtCable.Rows.Count);
            Assert.Equal(new object[] { "C2", "P-2", "one core", "4mm", "1" }, dtCable.Rows[1].ItemArray);
            // The blank row ends the Core sheet: the row after it is not read.
            Assert.Equal(3, dtCore.Rows.Count);
            Assert.Equal(new object[] { "C1", "W2", "1.5", "black" }, dtCore.Rows[1].ItemArray);
            Assert.Equal(new object[] { "W9", "P-9", "0.75" }, ((System.Data.DataRow)Assert.Single(dtWire.Rows)).ItemArray);
        }

        [Fact]
        public void MissingRequiredColumnsAreReportedByName()
        {
            string path = WriteWorkbook(
                new[] { new[] { "Cable" }, new[] { "Cablename", "Description" }, new[] { "C1", "two cores" } },
                new[] { new[] { "Core" }, new[] { "Owner;Cablename", "Wire", "Colour" }, new[] { "C1", "W1", "red" } });
            ExcelCableLibInterface xlCableLib = Open(path);
            List<string> missing;

            Assert.False(xlCableLib.IsAllRequiredColumnExist("Cable", new List<string>(CableColumns), out missing));
            Assert.Equal(new[] { "PartNo", "Outer Diameter", "NoOfCores" }, missing);

            // A header with ';' lists names, one of which must be the required one; any other header counts when the
            // required name contains it ("Wire" for "Wirename", "Colour" for "DispColour"), not the other way round.
            Assert.True(xlCableLib.IsAllRequiredColumnExist("Core", new List<string> { "Cablename", "Wirename", "DispColour" }, out missing));
            Assert.False(xlCableLib.IsAllRequiredColumnExist("Cable", new List<string> { "Cable", "Description" }, out missing));
            Assert.Equal(new[] { "Cable" }, missing);

            // A sheet the workbook lacks has none of the columns; a workbook without a Cable sheet is the old one-sheet layout.
            Assert.False(xlCableLib.IsAllRequiredColumnExist("Wire", new List<string>(WireColumns), out missing));
            Assert.Equal(WireColumns, missing);
            xlCableLib.EndApplication();
            Assert.True(Open(WriteWorkbook(new[] { new[] { "Cables" }, CableColumns })).IsOldExcelData());
        }
    }
}
