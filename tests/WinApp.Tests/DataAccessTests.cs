/*
 * Checks connection-string handling and two file helpers without a server: DbConnectionExt
 * parsing, rebuilding and validation, PracticeDBHelper storing its practice-list file in a form
 * other than plain text, and ExcelHelper reading a workbook that WriteWorkbook builds by hand as
 * an Open XML zip. Tests that touch the disk use GUID-named temp files and delete them in finally
 * blocks.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.Exceptions;
using Xunit;

namespace WinApp.Tests
{
    public class DataAccessTests
    {
        [Fact]
        public void DbConnectionExt_ParsesAndBuildsConnectionStrings()
        {
            var ext = new DbConnectionExt("Data Source=db1;Initial Catalog=Practice;User ID=sa;Password=pw");
            // IsTrustConnection is false because the string carries a user ID and password.
            Assert.Equal(new object[] { "db1", "Practice", false, "sa", "pw" },
                new object[] { ext.ServerName, ext.DatabaseName, ext.IsTrustConnection, ext.UserName, ext.Password });

            ext.DatabaseName = "master";
            // Changing DatabaseName changes DbConnectionString; parsing it again keeps the new
            // database and the password.
            var rebuilt = new DbConnectionExt(ext.DbConnectionString);
            Assert.Equal("master", rebuilt.DatabaseName);
            Assert.Equal("pw", rebuilt.Password);

            var trusted = new DbConnectionExt(DbConnectionExt.BuildConnectionString("db2", "Share"));
            Assert.True(trusted.IsTrustConnection);
            // Built from a server and database only, the string is a trusted connection, and
            // UserName is an empty string rather than null.
            Assert.Equal("", trusted.UserName);
        }

        [Fact]
        public void DbConnectionExt_BadOrBlankConnectionStrings()
        {
            var bad = new DbConnectionExt("this is not a connection string");
            // An unparsable string leaves ServerName null, and TestConnection(false) returns false
            // instead of throwing.
            Assert.Null(bad.ServerName);
            Assert.False(bad.TestConnection(false));

            var state = new ModelStateDictionary();
            new DbConnectionExt("Data Source=;User ID=sa").DoValidate(state, "Practice");
            // Three errors are recorded: among them a blank-field error for the empty server name
            // under the key "servername", and a database-name error whose message carries the
            // prefix "Practice" that was passed in.
            Assert.Equal(3, state.ErrorCount);
            Assert.IsType<BlankRequiredFieldException>(state["servername"].Errors[0].Exception);
            Assert.Contains("Practice-DatabaseName", state.GetErrorMessage());
        }

        [Fact]
        public void PracticeDBHelper_EncryptsTheListFileAndReadsItBack()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            const string connection = "Data Source=127.0.0.1;Initial Catalog=PracticeList;Integrated Security=True";
            try
            {
                // The file starts as the plain connection string with a trailing newline.
                File.WriteAllText(file, connection + Environment.NewLine);
                PracticeDBHelper.PracticeDBConnectionPath = file;

                // The first read returns the string without the newline and leaves the file no
                // longer holding it as plain text.
                Assert.Equal(connection, PracticeDBHelper.GetPracticeListConnectionString());
                var stored = File.ReadAllText(file);
                Assert.NotEqual(connection, stored);
                Assert.DoesNotContain("PracticeList", stored);
                Assert.Equal(connection, PracticeDBHelper.GetPracticeListConnectionString());
                // The second read returns the same string and leaves the stored file unchanged.
                Assert.Equal(stored, File.ReadAllText(file));
            }
            finally
            {
                // Resets the static path, so later code does not read the deleted file.
                PracticeDBHelper.PracticeDBConnectionPath = null;
                File.Delete(file);
            }
        }

        [Fact]
        public void ExcelHelper_ReadsTheFirstSheet()
        {
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            try
            {
                // A header row and two data rows: names are inline strings and ages are numeric
                // cells.
                WriteWorkbook(file, "<row r=\"1\">" + Text("A1", "Name") + Text("B1", "Age") + "</row>" +
                                    "<row r=\"2\">" + Text("A2", "Ann") + "<c r=\"B2\"><v>41</v></c></row>" +
                                    "<row r=\"3\">" + Text("A3", "Bob") + "<c r=\"B3\"><v>7</v></c></row>");

                var table = ExcelHelper.ExportToDataTable(file);

                // The first row supplies the column names, so only the two rows after it are data.
                Assert.Equal(new[] { "Name", "Age" }, new[] { table.Columns[0].ColumnName, table.Columns[1].ColumnName });
                Assert.Equal(2, table.Rows.Count);
                Assert.Equal("Bob", table.Rows[1]["Name"]);
                // Only the text of the age is checked, not its type.
                Assert.Equal("41", table.Rows[0]["Age"].ToString());
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// An inline-string cell, so the workbook needs no shared-strings part.
        /// </summary>
        private static string Text(string cell, string text) => "<c r=\"" + cell + "\" t=\"inlineStr\"><is><t>" + text + "</t></is></c>";

        /// <summary>
        /// Writes the fewest parts a reader needs: content types, package relationships, the
        /// workbook, its relationships and one sheet.
        /// </summary>
        private static void WriteWorkbook(string path, string rows)
        {
            const string ns = "http://schemas.openxmlformats.org/";
            using (var zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                void Add(string name, string xml)
                {
                    // Each entry is written as UTF-8 with no byte order mark.
                    using (var writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
                        writer.Write(xml);
                }

                Add("[Content_Types].xml", "<Types xmlns=\"" + ns + "package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>");
                Add("_rels/.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
                // The workbook's single sheet, "People", points through rId1 to sheet1.xml.
                Add("xl/workbook.xml", "<workbook xmlns=\"" + ns + "spreadsheetml/2006/main\" xmlns:r=\"" + ns + "officeDocument/2006/relationships\"><sheets><sheet name=\"People\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
                Add("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + ns + "package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"" + ns + "officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>");
                Add("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + ns + "spreadsheetml/2006/main\"><sheetData>" + rows + "</sheetData></worksheet>");
            }
        }
    }
}
