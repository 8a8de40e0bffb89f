using System;
using System.Data.SqlClient;
using System.IO;
using System.Text.RegularExpressions;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Connection;
using Xunit;

namespace MelriRel.DataControls.Tests
{
    // On a fresh practice database holding 019's Schema/Membership.sql and Schema/Practice.sql, on the SQL Server
    // stand-in (stubs/SqlServer), which .ci/run starts.
    public class PickerDatabaseTests
    {
        static readonly string Conn = "Data Source=127.0.0.1," + (Environment.GetEnvironmentVariable("MELRIREL_SQLSERVER_PORT") ?? "14330")
            + ";Initial Catalog={0};User ID=sa;Password=stand-in";

        static void Run(string database, string script)
        {
            using (var conn = new SqlConnection(string.Format(Conn, database)))
            {
                conn.Open();
                foreach (string batch in Regex.Split(script, @"^\s*GO\s*$", RegexOptions.Multiline))
                    if (batch.Trim().Length > 0)
                        new SqlCommand(batch, conn).ExecuteNonQuery();
            }
        }

        private class TypedPharmacy : PharmacyButtonEdit
        {
            public void Load() => OnLoaded();

            public void Type(string code)
            {
                OnEnter(EventArgs.Empty);
                EditValue = code;
                OnLeave(EventArgs.Empty);
            }
        }

        [Fact]
        public void TypedPharmacyCodeAndNameResolveToTheStoredPharmacy()
        {
            Run("master", "IF DB_ID('DataControlsTest') IS NOT NULL DROP DATABASE DataControlsTest CREATE DATABASE DataControlsTest");
            foreach (string file in new[] { "Membership.sql", "Practice.sql" })
                Run("DataControlsTest", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file)));
            ConfigHelper.ConnString = string.Format(Conn, "DataControlsTest");
            var dc = new DataContextWrapper(false);
            var pharmacy = new Pharmacy { Code = "PH1", Name = "Main Street Pharmacy", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            dc.InsertOnSubmit(pharmacy);
            dc.SubmitChanges();

            using (var edit = new TypedPharmacy())
            {
                edit.Load();
                edit.Type("PH1");
                Assert.Equal(pharmacy.ID, edit.EntityID);
                Assert.Equal("Main Street Pharmacy", edit.ToolTip);
                edit.Type("NONE");
                Assert.Equal(pharmacy.ID, edit.EntityID);
            }

            var prop = new PharmacyCustomFieldProp();
            Assert.Equal(pharmacy.ID.ToString(), prop.GetDataByText(dc, null, " MainStreet  Pharmacy"));
            Assert.Equal(string.Empty, prop.GetDataByText(dc, null, "Other Pharmacy"));
            Assert.Equal("Main Street Pharmacy", prop.GetDisplayText(dc, pharmacy.ID.ToString()));
        }
    }
}
