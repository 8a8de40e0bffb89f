/*
 * Calls the patient record managers and their static helpers with hand-built entities. The tests
 * pin argument checks, the ordering and filtering of records in force, the column layout of the
 * health-maintenance grid and the grouping of lab results by report. The singletons are reached
 * through Instance, and the helpers take plain lists or a Patient held in memory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using Xunit;

namespace MelriRel.BussinessManager.Tests
{
    // The patient record managers' rules that decide before any database call (no context is passed: null proves none is used).
    public class PatientRecordMgrTests
    {
        [Fact]
        public void SavingOrDeletingAPatientRecordIsRefusedWithoutAPatientOrSavedRow()
        {
            // A zero patient ID gives ArgumentException and a null record gives
            // ArgumentNullException. Deleting allergy 0 and saving custom fields for patient 0 are
            // refused like the zero ID.
            Assert.Throws<ArgumentException>(() => PatientSocialHistoryMgr.Instance.SaveOrUpdate(null, 0, new PatientSmoking()));
            Assert.Throws<ArgumentNullException>(() => PatientSocialHistoryMgr.Instance.SaveOrUpdate<PatientSmoking>(null, 7, null));
            Assert.Throws<ArgumentException>(() => PatientAllergyMgr.Instance.Delete(0, "entered twice", false));
            Assert.Throws<ArgumentException>(() => PatientMgr.Instance.SaveOrUpdateCustomFieldData(0, null));
        }

        [Fact]
        public void OrderSaveNeedsBothListsAndTeleHealthSaveNeedsAnUpdoxCall()
        {
            var orders = PatientOrderMgr.Instance;
            // ParamName shows which list was rejected, so a null current-order list and a null
            // to-be-deleted list are told apart.
            Assert.Equal("currentOrderDatas", Assert.Throws<ArgumentNullException>(() => orders.SaveOrUpdate(null, 1, null, new List<PatientOrder>())).ParamName);
            Assert.Equal("toBeDeleted", Assert.Throws<ArgumentNullException>(() => orders.SaveOrUpdate(null, 1, new List<PatientOrderData>(), null)).ParamName);

            var teleHealth = PatientTeleHealthMgr.Instance;
            // This record carries a Patient object and is refused with ArgumentException. The next
            // record has no Patient and a blank call ID.
            Assert.Throws<ArgumentException>(() => teleHealth.SaveOrUpdate(null, new PatientTeleHealth { Patient = new Patient() }, 1));
            // No Updox call ID: nothing to save, so the (absent) context is never touched.
            teleHealth.SaveOrUpdate(null, new PatientTeleHealth { UpdoxCallID = " " }, 1);
        }

        [Fact]
        public void QuickFindTakesTheNthRecordInForceNewestFirst()
        {
            // GetEntity skips deleted rows, orders the rest by CreatedDate newest first and takes
            // the zero-based index. The deleted row is the newest, and the rows are added out of
            // date order, so index 0 is "new" and 1 is "old". Index 2 is past the two rows in
            // force and gives null rather than throwing.
            var patient = new Patient();
            patient.PatientAllergies.Add(new PatientAllergy { Name = "old", CreatedDate = new DateTime(2020, 1, 1) });
            patient.PatientAllergies.Add(new PatientAllergy { Name = "deleted", CreatedDate = new DateTime(2024, 1, 1), IsDeleted = true });
            patient.PatientAllergies.Add(new PatientAllergy { Name = "new", CreatedDate = new DateTime(2023, 1, 1) });

            Assert.Equal("new", PatientAllergyMgr.GetEntity(patient, 0).Name);
            Assert.Equal("old", PatientAllergyMgr.GetEntity(patient, 1).Name);
            Assert.Null(PatientAllergyMgr.GetEntity(patient, 2));
        }

        [Fact]
        public void ProblemListShowsCurrentAndChronicProblemsInForce()
        {
            var problems = new List<vPatientProblemList>
            {
                new vPatientProblemList { ID = 1, TypeID = (int)ProblemTypes.Current },
                new vPatientProblemList { ID = 2, TypeID = (int)ProblemTypes.Chronic },
                new vPatientProblemList { ID = 3, TypeID = (int)ProblemTypes.Resolved },
                new vPatientProblemList { ID = 4, TypeID = (int)ProblemTypes.Current, IsDeleted = true }
            };
            // Current and Chronic rows stay in input order, Resolved is left out, and a deleted
            // Current row is dropped as well.
            Assert.Equal(new[] { 1, 2 }, PatientProblemMgr.GetActiveProblems(problems).Select(x => x.ID));
        }

        [Fact]
        public void HealthMaintenanceGridHasOneColumnPerRecordedDay()
        {
            // One item with two readings taken on different days, given newest first.
            var detail = new vHMTemplateDetailWithRule { ID = 5, HMItemNameID = 40, ItemTypeID = 5, ItemText = "HbA1c", TemplateName = "Diabetes" };
            var item = new VirtualPatientHMItem(1, detail);
            item.AddHistoricalData(5, new List<PatientHMRecord>
            {
                new PatientHMRecord { HMDetailID = 5, ItemID = 40, ItemTypeID = 5, OperationDate = new DateTime(2025, 3, 2, 9, 0, 0), Value = "7.1" },
                new PatientHMRecord { HMDetailID = 5, ItemID = 40, ItemTypeID = 5, OperationDate = new DateTime(2025, 1, 5), Value = "6.8" }
            });

            // After the first eight columns there is one column per reading day, named by date
            // without the time and sorted oldest first. The newest reading also fills Value and
            // LastUpdated with its full timestamp, and the older one lands under its day's column.
            var table = PatientHMMgr.ConvertToDataTable(new List<VirtualPatientHMItem> { item });

            Assert.Equal(new[] { "01/05/2025", "03/02/2025" }, table.Columns.Cast<System.Data.DataColumn>().Skip(8).Select(c => c.ColumnName));
            Assert.Equal("7.1", table.Rows[0]["Value"]);
            Assert.Equal("6.8", table.Rows[0]["01/05/2025"]);
            Assert.Equal(new DateTime(2025, 3, 2, 9, 0, 0), table.Rows[0]["LastUpdated"]);
        }

        [Fact]
        public void LabResultsOfAnHL7FileAreGroupedByReportAndTaggedWithTheFile()
        {
            Guid a = Guid.NewGuid(), b = Guid.NewGuid(), file = Guid.NewGuid();
            var results = new List<VirtualPatientLabResult>
            {
                new VirtualPatientLabResult { ID = 1, GroupID = a },
                new VirtualPatientLabResult { ID = 2, GroupID = b },
                new VirtualPatientLabResult { ID = 3, GroupID = a }
            };

            // Results are grouped by GroupID in order of first appearance, so group a, with IDs 1
            // and 3, comes first with two results and b second with one. Every result is stamped
            // with the file's GUID. AllValid is true here and false for an empty list.
            var aggregations = PatientLabResultAggregation.CreateInstances(results, file);

            Assert.Equal(new[] { 2, 1 }, aggregations.Select(x => x.ValidatedLabResults.Count));
            Assert.All(results, x => Assert.Equal(file, x.HL7FileGroupID));
            Assert.True(aggregations.AllValid());
            Assert.False(new List<PatientLabResultAggregation>().AllValid());
        }
    }
}
