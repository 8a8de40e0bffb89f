/*
 * Exercises the code pickers against a real practice database. Each test points
 * ConfigHelper.ConnString at a newly created database, inserts one row through DataContextWrapper,
 * then drives an edit control the way typing would and checks which stored ID it resolves. The
 * nested Typed classes expose the protected load, enter and leave hooks, so a control can be
 * loaded and typed into without a form. The pharmacy test also checks PharmacyCustomFieldProp's
 * lookup from name text to ID and back to display text.
 */
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess.Connection;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.DataControls.Tests
{
    // On a fresh practice database holding 019's Schema/Membership.sql and Schema/Practice.sql, on the SQL Server
    // stand-in (stubs/SqlServer), which .ci/run starts.
    public class PickerDatabaseTests
    {
        /// <summary>
        /// A subclass is the only way to reach the protected hooks; the health maintenance picker
        /// below uses the same pattern.
        /// </summary>
        private class TypedPharmacy : PharmacyButtonEdit
        {
            public void Load() => OnLoaded();

            /// <summary>
            /// Enter, set EditValue, then leave, in the order typing produces; EntityID is only
            /// read after the leave step.
            /// </summary>
            public void Type(string code)
            {
                OnEnter(EventArgs.Empty);
                EditValue = code;
                OnLeave(EventArgs.Empty);
            }
        }

        private class TypedHMItem : HMTemplateItemButtonEdit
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
            // Set before the DataContextWrapper is built, so the wrapper and the picker work on
            // this database.
            ConfigHelper.ConnString = Create("DataControlsTest", "Membership.sql", "Practice.sql");
            var dc = new DataContextWrapper(false);
            var pharmacy = new Pharmacy { Code = "PH1", Name = "Main Street Pharmacy", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            dc.InsertOnSubmit(pharmacy);
            // After SubmitChanges, pharmacy.ID holds the stored ID that the assertions compare
            // against.
            dc.SubmitChanges();

            using (var edit = new TypedPharmacy())
            {
                edit.Load();
                edit.Type("PH1");
                Assert.Equal(pharmacy.ID, edit.EntityID);
                Assert.Equal("Main Street Pharmacy", edit.ToolTip);
                // An unknown code leaves EntityID at the last resolved pharmacy instead of
                // clearing it.
                edit.Type("NONE");
                Assert.Equal(pharmacy.ID, edit.EntityID);
            }

            var prop = new PharmacyCustomFieldProp();
            // A leading space and a missing space between words still match the stored name, so
            // the lookup ignores spaces; a match returns the ID as text, and no match returns an
            // empty string.
            Assert.Equal(pharmacy.ID.ToString(), prop.GetDataByText(dc, null, " MainStreet  Pharmacy"));
            Assert.Equal(string.Empty, prop.GetDataByText(dc, null, "Other Pharmacy"));
            Assert.Equal("Main Street Pharmacy", prop.GetDisplayText(dc, pharmacy.ID.ToString()));
        }

        [Fact]
        public void TypedHealthMaintenanceItemCodeResolvesToTheStoredItem()
        {
            ConfigHelper.ConnString = Create("DataControlsHMTest", "Membership.sql", "Practice.sql");
            var dc = new DataContextWrapper(false);
            var item = new HMItemName { Code = "HM1", Name = "Flu shot", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            dc.InsertOnSubmit(item);
            dc.SubmitChanges();

            using (var edit = new TypedHMItem())
            {
                edit.Load();
                edit.Type("HM1");
                Assert.Equal(item.ID, edit.EntityID);
            }
        }
    }
}
