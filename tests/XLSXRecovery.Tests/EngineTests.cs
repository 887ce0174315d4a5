/*
 * Builds small .xlsx files from hand-written XML parts through the Workbook helper and checks what
 * the recovery engine reads back. The checks cover sheet names and order, shared-string lookup,
 * which sheet has a chart, tolerance of damaged files, a row limit, column letters, and whether
 * extraction stays inside its temp folder. Each test gets its own folder, made in the constructor
 * and removed in Dispose, and Read calls ReadFile before GetDataToDisplay.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryEngine;
using Xunit;

namespace XLSXRecovery.Tests
{
    public class EngineTests : IDisposable
    {
        /// <summary>
        /// Shared-string table: index 0 is Item, 1 is Cost and 2 is Remember the milk. A cell with
        /// t="s" holds one of these indices in v.
        /// </summary>
        const string SharedStrings = "<sst><si><t>Item</t></si><si><t>Cost</t></si><si><t>Remember the milk</t></si></sst>";
        /// <summary>
        /// Row 1 refers to strings 0 and 1; row 2 holds the plain numbers 7 and 42.5.
        /// </summary>
        const string Budget = "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"B1\" t=\"s\"><v>1</v></c></row>"
                            + "<row r=\"2\"><c r=\"A2\"><v>7</v></c><c r=\"B2\"><v>42.5</v></c></row>";
        /// <summary>
        /// Row 2 is left out, so C3 shows whether later cells still land at their own row and
        /// column.
        /// </summary>
        const string Notes = "<row r=\"1\"><c r=\"A1\" t=\"s\"><v>2</v></c></row><row r=\"3\"><c r=\"C3\"><v>99</v></c></row>";

        /// <summary>
        /// A fresh GUID names the folder, and xUnit makes a new instance for each test, so tests
        /// share no files.
        /// </summary>
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "xlsxrecovery-" + Guid.NewGuid().ToString("N"));
        readonly string m_strTemp;

        public EngineTests()
        {
            // The engine extracts into temp, a child of m_strFolder, so the escape test can look
            // one level above it.
            m_strTemp = Path.Combine(m_strFolder, "temp");
            Directory.CreateDirectory(m_strTemp);
        }

        public void Dispose()
        {
            Directory.Delete(m_strFolder, true);
        }

        DataTable[] Read(string p_strXlsx, out Dictionary<string, bool> p_dicSheetNames)
        {
            IExcelRecovery engine = new ExcelRecoveryManager().GetAppropriateXLObject(1);
            engine.ReadFile(p_strXlsx, m_strTemp);
            DataTable[] tables;
            p_dicSheetNames = new Dictionary<string, bool>();
            // The dictionary maps each sheet name to whether a chart refers to it. The tests
            // expect its keys in the same order as tables.
            engine.GetDataToDisplay(out tables, ref p_dicSheetNames);
            return tables;
        }

        [Fact]
        public void LoadShowsEachSheetUnderItsOwnNameWithSharedStringsResolved()
        {
            // The sheets are stored out of order; the chart's series refers to Budget alone.
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/workbook.xml", Workbook.SheetNames),
                Workbook.Entry("xl/sharedStrings.xml", SharedStrings),
                Workbook.Entry("xl/worksheets/sheet2.xml", Workbook.Sheet(Notes)),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet(Budget)),
                Workbook.Entry("xl/charts/chart1.xml", "<c:chartSpace xmlns:c=\"urn:c\"><c:ser><c:f>Budget!$B$2:$B$2</c:f></c:ser></c:chartSpace>"));

            Dictionary<string, bool> sheetNames;
            DataTable[] tables = Read(strXlsx, out sheetNames);

            // Budget comes first although sheet2.xml is stored first in the zip, so the order does
            // not follow the order of the entries.
            Assert.Equal(new[] { "Budget", "Notes" }, sheetNames.Keys.ToArray());
            Assert.Equal(new[] { "Item", "Cost" }, tables[0].Rows[0].ItemArray);
            Assert.Equal(new[] { "7", "42.5" }, tables[0].Rows[1].ItemArray);
            Assert.Equal("Remember the milk", tables[1].Rows[0][0]);
            // Row 3 lands at index 2 and column C at index 2, so the missing row 2 is kept as an
            // empty row.
            Assert.Equal("99", tables[1].Rows[2][2]);
            // Budget is true because the chart's series formula names it; Notes has no chart.
            Assert.True(sheetNames["Budget"]);
            Assert.False(sheetNames["Notes"]);
        }

        [Fact]
        public void EachSheetFileGoesUnderTheSheetThatTheRelationshipsGiveIt()
        {
            // Budget's cells are in sheet2.xml and Notes' in sheet1.xml.
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/_rels/workbook.xml.rels", "<Relationships><Relationship Id=\"rId1\" Target=\"worksheets/sheet1.xml\"/>"
                                                            + "<Relationship Id=\"rId2\" Target=\"worksheets/sheet2.xml\"/></Relationships>"),
                Workbook.Entry("xl/workbook.xml", "<workbook xmlns:r=\"urn:r\"><sheets><sheet name=\"Budget\" sheetId=\"1\" r:id=\"rId2\"/>"
                                                + "<sheet name=\"Notes\" sheetId=\"2\" r:id=\"rId1\"/></sheets></workbook>"),
                Workbook.Entry("xl/sharedStrings.xml", SharedStrings),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet(Notes)),
                Workbook.Entry("xl/worksheets/sheet2.xml", Workbook.Sheet(Budget)));

            Dictionary<string, bool> sheetNames;
            DataTable[] tables = Read(strXlsx, out sheetNames);

            // Names and order follow workbook.xml, while contents follow each r:id to its .rels
            // target: rId2 takes Budget to sheet2.xml.
            Assert.Equal(new[] { "Budget", "Notes" }, sheetNames.Keys.ToArray());
            Assert.Equal(new[] { "Item", "Cost" }, tables[0].Rows[0].ItemArray);
            Assert.Equal("Remember the milk", tables[1].Rows[0][0]);
        }

        [Fact]
        public void JunkBetweenEntriesAndACutOffTailLeaveTheGoodPartsReadable()
        {
            // The last entry is cut to half its bytes, as when the end of a file is lost.
            byte[] lastSheet = Workbook.Entry("xl/worksheets/sheet2.xml", Workbook.Sheet(Notes));
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/workbook.xml", Workbook.SheetNames),
                Encoding.ASCII.GetBytes("garbage bytes that no zip entry starts with"),
                Workbook.Entry("xl/sharedStrings.xml", SharedStrings),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet(Budget)),
                lastSheet.Take(lastSheet.Length / 2).ToArray());

            Dictionary<string, bool> sheetNames;
            DataTable[] tables = Read(strXlsx, out sheetNames);

            // Only Budget is checked, so nothing is required of the cut-off Notes entry.
            Assert.Equal("Budget", sheetNames.Keys.First());
            Assert.Equal("Cost", tables[0].Rows[0][1]);
            Assert.Equal("42.5", tables[0].Rows[1][1]);
        }

        [Fact]
        public void AnEntryNameThatClimbsOutOfTheTempFolderIsNotWrittenOutsideIt()
        {
            // Where backslash separates path parts, the route from temp climbs xl/media and then
            // three levels up into m_strFolder. An extraction that did not check the name would
            // therefore write m_strFolder/escaped.xml.
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/media/..\\..\\..\\escaped.xml", "<x>outside</x>"));

            Dictionary<string, bool> sheetNames;
            Read(strXlsx, out sheetNames);

            Assert.False(File.Exists(Path.Combine(m_strFolder, "escaped.xml")));
        }

        [Fact]
        public void ASheetStopsAt500Rows()
        {
            StringBuilder rows = new StringBuilder();
            // Gives 600 one-cell rows, each holding its own row number.
            for (int i = 1; i <= 600; i++)
                rows.Append("<row r=\"" + i + "\"><c r=\"A" + i + "\"><v>" + i + "</v></c></row>");
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/workbook.xml", Workbook.SheetNames),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet(rows.ToString())));

            Dictionary<string, bool> sheetNames;
            DataTable[] tables = Read(strXlsx, out sheetNames);

            // Rows past 500 are dropped. The last row kept, at index 499, is row 500.
            Assert.Equal(500, tables[0].Rows.Count);
            Assert.Equal("500", tables[0].Rows[499][0]);
        }

        [Fact]
        public void ATwoLetterColumnLandsInItsColumn()
        {
            // AB is 1×26 + 2 = 28, so the cell belongs in the 28th column, and columns A to AA
            // must be made too.
            string strXlsx = Workbook.Save(m_strFolder,
                Workbook.Entry("xl/workbook.xml", Workbook.SheetNames),
                Workbook.Entry("xl/worksheets/sheet1.xml", Workbook.Sheet("<row r=\"1\"><c r=\"AB1\"><v>28</v></c></row>")));

            Dictionary<string, bool> sheetNames;
            DataTable[] tables = Read(strXlsx, out sheetNames);

            Assert.Equal(28, tables[0].Columns.Count);
            // Columns take their letters as names, so index 27 is AB.
            Assert.Equal("AB", tables[0].Columns[27].ColumnName);
            Assert.Equal("28", tables[0].Rows[0][27]);
        }
    }
}
