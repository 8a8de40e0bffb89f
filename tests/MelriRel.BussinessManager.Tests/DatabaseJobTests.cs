/*
 * Runs business managers against a practice database made once per run from schema scripts, and
 * checks what they write and read back. Writes go through a context from Context() or through the
 * managers themselves. Reads use a fresh context, so assertions see stored rows rather than
 * objects a context already tracks. Facts whose managers open their own connections or resolve
 * services first set ConfigHelper.ConnString, and where needed the global ServiceLocator. That
 * shared global state is why the class sits in the "ServiceLocator" collection. The facts share
 * the database but each creates its own patients and rows, so their assertions filter on the IDs
 * they created.
 */
using System;
using System.Data.Linq;
using System.Linq;
using CommonServiceLocator;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Common;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using MelriRel.BussinessManager.PatientNotes.Expression;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Extensions;
using Ninject;
using WinApp.DataAccess;
using WinApp.DataAccess.Connection;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.UICommon;
using Xunit;
using static MelriRel.TestSupport.StandInDatabase;

namespace MelriRel.BussinessManager.Tests
{
    // On a fresh practice database holding 019's Schema/Membership.sql and Schema/Practice.sql, on the SQL Server
    // stand-in (stubs/SqlServer), which .ci/run starts.
    [Collection("ServiceLocator")]
    public class DatabaseJobTests
    {
        // Once per run: the practice database made from the schema scripts.
        static readonly Lazy<string> Practice = new Lazy<string>(() => Create("PracticeJobTest", "Membership.sql", "Practice.sql"));

        /// <summary>
        /// Each call builds a new wrapper over a new MelriRelDataContext on the shared database, so
        /// no entity cache carries over between calls.
        /// </summary>
        static DataContextWrapper Context() => new DataContextWrapper(new MelriRelDataContext(Practice.Value, true));

        [Fact]
        public void SpecimenSourceIsSavedChangedAndDeletedWithItsAuditTrail()
        {
            var dc = Context();
            var source = new SpecimenSource { Code = "BLD", Name = "Blood" };
            dc.InsertOnSubmit(source);
            // SaveOrUpdate submits the context's pending insert, and the database-assigned ID
            // shows up on the entity.
            SpecimenSourceMgr.Instance.SaveOrUpdate(dc);
            Assert.True(source.ID > 0);

            source.Name = "Venous blood";
            SpecimenSourceMgr.Instance.SaveOrUpdate(dc);
            // Reading through a new context proves the rename reached the database.
            Assert.Equal("Venous blood", SpecimenSourceMgr.Instance.GetSingle(Context(), source.ID).Name);

            dc.DeleteOnSubmit(source);
            SpecimenSourceMgr.Instance.SaveOrUpdate(dc);
            // After the delete is submitted, GetSingle returns null for the missing ID.
            Assert.Null(SpecimenSourceMgr.Instance.GetSingle(Context(), source.ID));

            var audit = Context().DataContext;
            // Audit rows are matched by table name and by the key as text; ordering by ID gives
            // the order of the saves.
            var records = audit.AuditRecords.Where(r => r.EntityTable == "Gui_SpecimenSource" && r.EntityTableKey == source.ID.ToString()).OrderBy(r => r.ID).ToList();
            // The insert, change and delete record actions 1, 2 and 3, in that order.
            Assert.Equal(new byte[] { 1, 2, 3 }, records.Select(r => r.Action));
            // The change record keeps a field row for Name holding both the old and the new value.
            var changed = audit.AuditRecordFields.Single(f => f.AuditRecordID == records[1].ID && f.MemberName == "Name");
            Assert.Equal(new[] { "Blood", "Venous blood" }, new[] { changed.OldValue, changed.NewValue });
            // The delete record keeps the Code the row had before it was removed.
            Assert.Contains(audit.AuditRecordFields.Where(f => f.AuditRecordID == records[2].ID), f => f.MemberName == "Code" && f.OldValue == "BLD");
        }
    
        /// <summary>
        /// NoCustomTabs returns empty lists and null, so the note code resolved through the kernel
        /// finds no custom tabs.
        /// </summary>
        private class NoCustomTabs : ISlimCustomTabFactory
        {
            public System.Collections.Generic.IList<SlimCustomTab> GetList(IGMDataContextWrapper dc, int entityTypeID) => new System.Collections.Generic.List<SlimCustomTab>();

            public SlimCustomTab GetSingleByEntityType(IGMDataContextWrapper dc, int entityTypeID) => null;

            public System.Collections.Generic.IList<SlimCustomTab> GetList(IGMDataContextWrapper dc) => new System.Collections.Generic.List<SlimCustomTab>();
        }

        [Fact]
        public void NoteTemplateIsFilledFromAStoredPatientAndWritesItsVital()
        {
            ConfigHelper.ConnString = Practice.Value;
            var kernel = new StandardKernel();
            kernel.Bind<IDataContextWrapperFactory>().To<DataContextWrapperFactory>();
            kernel.Bind<ISlimCustomTabFactory>().To<NoCustomTabs>();
            ServiceLocator.SetLocatorProvider(() => new NinjectServiceLocator(kernel));
            var dc = Context();
            // A birthday exactly 40 years back gives Age 40 on the note; Sex is stored as the byte
            // value of SexEntity.Female.
            var patient = new Patient { Birthday = DateTime.Today.AddYears(-40), Sex = (byte)MelriRel.DataAccess.Enums.SexEntity.Female, PersOrg = new PersOrg { FirstName = "Ann", LastName = "Lee", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();
            var doc = new Document();
            // The template holds a field, an IF/THEN/ELSE/ENDIF on Sex, and a NewVital block whose
            // Weight field carries the value 70.
            doc.Text = "Age {Age}. IF {Sex} = \"Female\" THEN woman ELSE man ENDIF\r\n<NewVital>Weight { Weight : 70} kg</NewVital>";

            var verify = new WriteDatabaseVerificationVisitor(doc, patient.ID, false);
            // The visitors are nested: UpdateDocumentVisitor drives WriteDatabaseVisitor, which
            // wraps the verification visitor bound to the document and patient.
            new UpdateDocumentVisitor(new WriteDatabaseVisitor(verify)).Update_UnitTest(null, null, NoteSaveMode.SaveThenHoldColorText);

            // Fields are filled in, the IF resolves to "woman" for a female patient, and the
            // NewVital tags are gone, leaving "Weight 70 kg"; \s+ accepts whatever whitespace
            // separates the parts.
            Assert.Matches(@"^Age 40\.\s+woman\s+Weight 70 kg$", doc.Text);
            // The same update stores one PatientVital row with Weight 70 for the patient.
            Assert.Equal(70m, Context().GetEntities<PatientVital>().Single(v => v.PatientID == patient.ID).Weight);
        }
    
        [Fact]
        public void PracticeListGivesTheMostRecentlyOpenedPracticeFirstWithItsConnectionString()
        {
            // The practice list lives in its own database, made from PracticeList.sql.
            string list = Create("PracticeListJobTest", "PracticeList.sql");
            using (var dc = new DataContext(list))
            {
                // Conn gets the name without spaces, so "Last week" maps to "Lastweek"; the UDL
                // column holds that connection string encrypted.
                foreach (var (name, opened) in new[] { ("Never", (DateTime?)null), ("Today", DateTime.Today), ("Last week", DateTime.Today.AddDays(-7)) })
                    dc.GetTable<PracticeDBInfo>().InsertOnSubmit(new PracticeDBInfo { PracticeName = name, LastOpenedDate = opened, CreatedDate = DateTime.Now,
                        UDL = PracticeDBHelper.EncryptConnectionString(Conn(name.Replace(" ", ""))) });
                dc.SubmitChanges();
            }

            var practices = PracticeDBInfoMgr.GetPracticeDBInfos(list, true);

            // Practices come back newest LastOpenedDate first, and the one never opened comes
            // last.
            Assert.Equal(new[] { "Today", "Last week", "Never" }, practices.Select(p => p.PracticeName));
            // UDLWithSecurityInfo decrypts the stored UDL back to the plain connection string.
            Assert.Equal(Conn("Today"), practices[0].UDLWithSecurityInfo);
        }

        /// <summary>
        /// Code maps a relationship code to its ID; Single throws if the code is missing or listed
        /// twice.
        /// </summary>
        static int Code(string code) => MelriRel.DataAccess.ConstantList.FamilyRelationshipsInCode.Single(x => x.Code == code).ID;

        [Fact]
        public void FamilyMembersOfALinkedPatientAreListedAsRelatedToThePatient()
        {
            // GetList below takes only a patient ID, so it reaches the database through this
            // global connection string.
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            Func<string, Patient> patient = name => new Patient { PersOrg = new PersOrg { FirstName = name, LastName = "Fox", Name = "Fox, " + name, IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            Patient ann = patient("Ann"), bob = patient("Bob");
            dc.InsertOnSubmit(ann);
            dc.InsertOnSubmit(bob);
            dc.SubmitChanges();
            Func<Patient, string, string, int?, PatientFamilyMember> member = (owner, name, code, referenced) => new PatientFamilyMember { PatientID = owner.ID, Name = name,
                RelationshipID = Code(code), ReferencedPatientID = referenced, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            // Bob is Ann's father; on Bob's chart: his brother Joe, his father Sam, and Ann as his daughter.
            foreach (var m in new[] { member(ann, null, "FTH", bob.ID), member(bob, "Joe", "BRO", null), member(bob, "Sam", "FTH", null), member(bob, null, "DAU", ann.ID) })
                dc.InsertOnSubmit(m);
            dc.SubmitChanges();

            // Ann's list holds her own row plus the rows on the chart of Bob, the patient her FTH
            // row links to.
            var list = PatientFamilyMemberList.GetList(ann.ID);

            // Ordered by ID, Bob's rows are translated to relations of Ann: his brother becomes
            // UNCLE and his father GRFTH, while his row pointing back to Ann gets no relationship.
            Assert.Equal(new int?[] { Code("FTH"), Code("UNCLE"), Code("GRFTH"), null }, list.OrderBy(x => x.ID).Select(x => x.RelationshipID));
            // Linked rows show the linked patient's Name ("Fox, Bob", "Fox, Ann"), and unlinked
            // rows keep their own.
            Assert.Equal(new[] { "Fox, Bob", "Joe", "Sam", "Fox, Ann" }, list.OrderBy(x => x.ID).Select(x => x.Name));
        }

        [Fact]
        public void FamilyMemberLinkedToAPatientTakesThatPatientsAge()
        {
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            Func<string, DateTime?, Patient> patient = (name, birthday) => new Patient { Birthday = birthday, PersOrg = new PersOrg { FirstName = name, LastName = "Hale", Name = "Hale, " + name, IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            Patient kim = patient("Kim", DateTime.Today.AddYears(-30)), ray = patient("Ray", DateTime.Today.AddYears(-61));
            dc.InsertOnSubmit(kim);
            dc.InsertOnSubmit(ray);
            dc.SubmitChanges();
            // The family row has no birthday or name of its own, only the link to Ray.
            dc.InsertOnSubmit(new PatientFamilyMember { PatientID = kim.ID, RelationshipID = Code("FTH"), ReferencedPatientID = ray.ID, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now });
            dc.SubmitChanges();

            // The age is taken from Ray's birthday, 61 years back, and formatted as "61 yrs".
            Assert.Equal(new[] { "61 yrs" }, PatientFamilyMemberList.GetList2(Context(), kim.ID).Select(x => x.Age));
        }

        [Fact]
        public void UngroupedImmunizationIsAGroupOfItsOwn()
        {
            var dc = Context();
            var patient = new Patient { PersOrg = new PersOrg { FirstName = "Lia", LastName = "Moss", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();
            var series = Guid.NewGuid();
            // The first two shots carry Guid.Empty, and the last two share one series GUID.
            var shots = new[] { Guid.Empty, Guid.Empty, series, series }.Select(g => new PatientImmunization { PatientID = patient.ID, GroupID = g, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now }).ToList();
            foreach (var shot in shots)
                dc.InsertOnSubmit(shot);
            dc.SubmitChanges();

            // Guid.Empty does not group shots 0 and 1 together, so shot 0 comes back alone.
            Assert.Equal(new[] { shots[0].ID }, PatientImmunizationMgr.GetSameGroupList(Context(), shots[0].ID).Select(x => x.ID));
            // A shared GUID returns both shots in the series; sorting the IDs makes the comparison
            // independent of query order.
            Assert.Equal(new[] { shots[2].ID, shots[3].ID }, PatientImmunizationMgr.GetSameGroupList(Context(), shots[3].ID).Select(x => x.ID).OrderBy(x => x));
        }

        [Fact]
        public void TeleHealthVisitSentAgainIsAuditedAsAnUpdateOfTheStoredVisit()
        {
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            var patient = new Patient { PersOrg = new PersOrg { FirstName = "Eve", LastName = "Ng", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();
            // The first save finds no visit with this UpdoxCallID and inserts one.
            PatientTeleHealthMgr.Instance.SaveOrUpdate(Context(), new PatientTeleHealth { UpdoxCallID = "CALL-7", Description = "Video visit" }, patient.ID);
            var stored = Context().GetEntities<PatientTeleHealth>().Single(x => x.UpdoxCallID == "CALL-7");

            // A new object with the same UpdoxCallID and no ID is saved onto the stored visit
            // instead of inserting a second one.
            PatientTeleHealthMgr.Instance.SaveOrUpdate(Context(), new PatientTeleHealth { UpdoxCallID = "CALL-7", Description = "Follow-up video visit" }, patient.ID);

            var record = Context().DataContext.AuditRecords.Where(r => r.EntityTable == "Dic_PatientTeleHealth").OrderByDescending(r => r.ID).First();
            // The newest audit record for the table is an update (action 2) keyed by the stored
            // visit's ID.
            Assert.Equal(new object[] { (byte)2, stored.ID.ToString() }, new object[] { record.Action, record.EntityTableKey });
        }

        [Fact]
        public void OrderWithoutAPatientIsDeletedWithItsCustomFields()
        {
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            var order = new PatientOrder { CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now };
            // The custom field is added through the order's association, so it is inserted
            // together with the order.
            order.PatientOrderCustomFields.Add(new PatientOrderCustomField { CustomTabFieldID = 1, Value = "STAT", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now });
            dc.InsertOnSubmit(order);
            dc.SubmitChanges();

            PatientOrderMgr.Instance.DeleteOrder(order.ID);

            // DeleteOrder, given only the ID of an order with no patient, also removes its custom
            // fields.
            Assert.Empty(Context().GetEntities<PatientOrderCustomField>().Where(x => x.PatientOrderID == order.ID));
        }

        [Fact]
        public void LytecTriggerIsSavedAndReadBackWithItsRecurrence()
        {
            var trigger = new SchedulerTrigger { UseType = (int)ScheduleUseType.Lytec, EnableType = (int)ScheduleEnableType.Lytec, StartDate = new DateTime(2026, 3, 2),
                StartTime = new TimeSpan(6, 30, 0), RecurrencyInterval = 2, MonthlyDates = "1,15" };
            SchedulerTriggerMgr.SaveOrUpdate(Context(), trigger);

            var read = SchedulerTriggerMgr.GetEnabledLytecTrigger(Context(), ScheduleUseType.Lytec);

            Assert.Equal(new TimeSpan(6, 30, 0), read.StartTime);
            // GetMonthlyDateCollection parses the comma list "1,15" into the days 1 and 15.
            Assert.Equal(new[] { 1, 15 }, read.GetMonthlyDateCollection());
            // The general lookup by ID returns null for this Lytec trigger, even though the Lytec
            // lookup found it.
            Assert.Null(SchedulerTriggerMgr.GetEnabledTrigger(Context(), read.ID));
        }

        [Fact]
        public void AllergySavedThroughTheTransactionScopeIsStoredOnThePatient()
        {
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            var patient = new Patient { PersOrg = new PersOrg { FirstName = "Eve", LastName = "Park", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // This overload takes no context and returns the stored ID, which the read below
            // matches together with the patient.
            int id = PatientAllergyMgr.Instance.SaveOrUpdate(new PatientAllergy { Name = "Penicillin", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now }, patient.ID, false, null, null);

            Assert.Equal("Penicillin", Context().GetEntities<PatientAllergy>().Single(a => a.ID == id && a.PatientID == patient.ID).Name);
        }

        [Fact]
        public void AllergySavedInAScopeWhoseNextActionFailsIsRolledBack()
        {
            ConfigHelper.ConnString = Practice.Value;
            var dc = Context();
            var patient = new Patient { PersOrg = new PersOrg { FirstName = "Ned", LastName = "Park", IsPerson = true, CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now } };
            dc.InsertOnSubmit(patient);
            dc.SubmitChanges();

            // ExecuteTransactionScope runs both actions in one scope; the second throws, and the
            // exception reaches the caller unchanged.
            Assert.Throws<InvalidOperationException>(() => TransactionHelper.ExecuteTransactionScope(
                () => PatientAllergyMgr.Instance.SaveOrUpdate(dc, patient.ID, new PatientAllergy { Name = "Latex", CreatedDate = DateTime.Now, ModifiedDate = DateTime.Now }, null),
                () => throw new InvalidOperationException("the next save fails")));

            // The allergy saved by the first action is absent, so the failure rolled back the
            // whole scope.
            Assert.False(Context().GetEntities<PatientAllergy>().Any(a => a.PatientID == patient.ID));
        }
    }
}
