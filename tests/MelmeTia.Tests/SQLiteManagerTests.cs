/*
 * Exercises c_PipingLibSQLiteMgr on its own database file per test: row insert, update and delete,
 * batched commits and rollback, and tables built from an XML description. It also covers added
 * columns, DataSet write-back and route elbow template queries. NewDataBase makes a fresh folder
 * and points the manager at a new file in it, asserting that SetDataBaseSource answers 0 before
 * any table is made. The source path is shared static state, so the assembly attribute below turns
 * off parallel runs for every test class in the assembly, not just this one.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using SQLiteManager;
using Xunit;

// The database path is a static of the SQLite library that every instance shares: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelmeTia.Tests
{
    public class SQLiteManagerTests
    {
        private static c_PipingLibSQLiteMgr NewDataBase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "MelmeTiaTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var mgr = new c_PipingLibSQLiteMgr();
            // 0 is the success answer; any other value stops the test before a table is made.
            Assert.Equal(0, mgr.SetDataBaseSource(Path.Combine(dir, "piping.db")));
            return mgr;
        }

        [Fact]
        public void RowsInsertedUpdatedAndDeletedReadBack()
        {
            var mgr = NewDataBase();
            mgr.CreateTable("Components", new[] { "ComponentName", "ComponentPath" });
            Assert.True(mgr.IsTableExistInDataBase("Components"));

            mgr.InsertOneRowData("Components", new[] { "ComponentName", "ComponentPath" }, new[] { "elbow", "C:\\lib\\elbow.sldprt" });
            // The quote in "o'let" must survive both the insert and the lookup below.
            mgr.InsertOneRowData("Components", new[] { "ComponentName", "ComponentPath" }, new[] { "o'let", "C:\\lib\\olet.sldprt" });
            // The first pair of arrays picks the rows by column and value, the second pair names
            // the columns to set and their new values.
            mgr.UpdateOneRowData("Components", new[] { "ComponentName" }, new[] { "elbow" }, new[] { "ComponentPath" }, new[] { "D:\\elbow.sldprt" });

            DataTable table = mgr.GetTableData("Components", new[] { "ComponentName" }, new[] { "elbow" });
            Assert.Equal("D:\\elbow.sldprt", table.Rows[0]["ComponentPath"]);
            // Exactly one row is found by the quoted name, so the quote was matched as data.
            Assert.Single(mgr.GetTableData("Components", new[] { "ComponentName" }, new[] { "o'let" }).Rows);

            mgr.DeleteRowsData("Components", new[] { "ComponentName" }, new[] { "elbow" });
            // Only the "o'let" row is left after the delete.
            Assert.Single(mgr.GetTableData("Components").Rows);
        }

        [Fact]
        public void BatchIsWrittenOnEndCommitAndDiscardedOnRollBack()
        {
            var mgr = NewDataBase();
            mgr.CreateTable("Components", new[] { "ComponentName" });

            // Rows inserted between StartCommit and EndCommit belong to one batch; after EndCommit
            // the "tee" row reads back.
            mgr.StartCommit();
            mgr.InsertOneRowData("Components", new[] { "ComponentName" }, new[] { "tee" });
            mgr.EndCommit();
            Assert.Single(mgr.GetTableData("Components").Rows);

            mgr.StartCommit();
            mgr.InsertOneRowData("Components", new[] { "ComponentName" }, new[] { "cross" });
            // The "cross" row is discarded, so the table ends with "tee" and "reducer", two rows.
            mgr.DataRollBack();
            // After the rollback the next call runs on its own connection again, outside any batch.
            mgr.InsertOneRowData("Components", new[] { "ComponentName" }, new[] { "reducer" });

            DataTable table = mgr.GetTableData("Components");
            Assert.Equal(2, table.Rows.Count);
            Assert.Empty(table.Select("ComponentName = 'cross'"));
        }

        // Route specification templates without a size range, their elbow schedules written "SCH40"
        // and only their second elbow (45 degrees) in the library.
        [Fact]
        public void RouteElbowTemplates_ListedWithoutSizeRange_RadiiStayWithTheirElbowRows()
        {
            var mgr = NewDataBase();
            XmlDocument doc = new XmlDocument();
            // The table description is read from the test output folder;
            // CreateUnExistDataBaseTable builds from it the tables this test uses,
            // Configurations_Elbow among them.
            doc.Load(Path.Combine(AppContext.BaseDirectory, "LibraryDataBase.xml"));
            Assert.Equal(0, mgr.CreateUnExistDataBaseTable(doc));
            // One 45-degree elbow configuration of size 0.0508 with radius 0.0762; there is no
            // 90-degree row.
            mgr.InsertOneRowData("Configurations_Elbow", new[] { "ConfigName", "ComponentSchedule", "Size1", "BendAngle", "BendRadius" }, new[] { "2in", "40", "0.0508", "45", "0.0762" });

            // The same specification is added with and without the schedule flag, and the radii
            // must come out the same either way.
            foreach (bool useSchedule in new[] { true, false })
            {
                string spec = useSchedule ? "sch" : "plain";
                // No size range: the size range flag is false and size min and max are empty; the
                // default elbow's schedule is written "SCH40".
                mgr.AddNewRouteProperty(spec, "pipe.sldprt", "40", "", "", "0", "6", false, "", "", false, 0, "e90.sldprt", "90", 0, "SCH40", "Schedule;Sch", useSchedule, "", "", "");
                mgr.AddNewCustomElbow(spec, "e45.sldprt", "SCH40", "45", 0, 0);
                mgr.GetRouteElbowTemplateData(spec, "0.0508", out _, out _, out _, out string[] radii, out _, out _, out _, out _, out _, out _,
                    out _, out _, out _, out _, out _, out _, out _, out _, out _, out _);
                // Index 0 is the default 90-degree elbow, with no matching configuration, so "".
                // Index 1 is the custom 45-degree elbow, which finds 0.0762 even though its
                // schedule reads "SCH40" and the stored row "40".
                Assert.Equal(new[] { "", "0.0762" }, radii);
            }
            // Both specifications are listed in the order they were added, although neither has a
            // size range.
            Assert.Equal(0, mgr.GetAllRouteElbowTemplates(0.0508, out string[] specs));
            Assert.Equal(new[] { "sch", "plain" }, specs);
        }

        [Fact]
        public void TableDescriptionEndingInAnIndex_IsCreated()
        {
            var mgr = NewDataBase();
            XmlDocument doc = new XmlDocument();
            // The Index element comes last inside Table, after the key and fields.
            doc.LoadXml("<PipingLibDB Name=\"RoutingLib.db\"><Table Name=\"Components\"><PrimaryKey FieldName=\"ID\" AutoIncrement=\"1\" />" +
                "<Field Name=\"ID\" DataType=\"INTEGER\" IsCanNull=\"0\" /><Field Name=\"ComponentName\" DataType=\"VARCHAR(255)\" IsCanNull=\"0\" />" +
                "<Index FieldName=\"ComponentName\" IndexName=\"IX_ComponentName\" /></Table></PipingLibDB>");

            Assert.Equal(0, mgr.CreateUnExistDataBaseTable(doc));
            Assert.True(mgr.IsTableExistInDataBase("Components"));
        }

        [Fact]
        public void InsertColumns_AddsTheColumnsAndKeepsTheRows()
        {
            var mgr = NewDataBase();
            mgr.CreateTable("Components", new[] { "ComponentName" });
            mgr.InsertOneRowData("Components", new[] { "ComponentName" }, new[] { "tee" });

            // -1 is the failure answer; anything else means the column was added.
            Assert.NotEqual(-1, mgr.InsertColumns("Components", new[] { "SwDocID" }));
            DataTable table = mgr.GetTableData("Components");
            Assert.True(table.Columns.Contains("SwDocID"));
            // The row written before the new column still reads back, with its value kept.
            Assert.Equal("tee", ((DataRow)Assert.Single(table.Rows))["ComponentName"]);
        }

        [Fact]
        public void UpdateDataSet_ReturnsZeroWhenTheRowsAreWritten_MinusOneWhenNot()
        {
            var mgr = NewDataBase();
            mgr.CreateTable("Components", new[] { "ID", "ComponentName" });
            DataSet ds = new DataSet();
            DataTable table = ds.Tables.Add("Components");
            table.Columns.Add("ID");
            table.Columns.Add("ComponentName");
            table.Rows.Add("1", "tee");
            // This overload takes only table names; the second overload also names the columns to
            // write.
            Assert.Equal(0, mgr.UpdateDataSet(ds, new[] { "Components" }));
            table.Rows.Add("2", "cross");
            Assert.Equal(0, mgr.UpdateDataSet(ds, "Components", new[] { "ID", "ComponentName" }));
            // A count of 2 shows the row written by the first call was not written again by the
            // second.
            Assert.Equal(2, mgr.GetTableData("Components").Rows.Count);

            // A column the database table lacks: the insert fails.
            table.Columns.Add("Missing");
            table.Rows.Add("3", "elbow", "x");
            // The extra column is not in the database table, so the write answers -1.
            Assert.Equal(-1, mgr.UpdateDataSet(ds, "Components", new[] { "ID", "ComponentName", "Missing" }));
        }
    }
}
