/*
 * Builds, saves, deletes and exports super bills, which are a patient's billing records of
 * procedure and diagnosis codes plus selections linking the two. CreateSuperBill makes an unsaved
 * bill from problems recorded today, and SaveOrUpdate reconciles the caller's procedure codes,
 * diagnosis codes and selections against the stored rows. All of those changes are staged on one
 * data context and written by a single SubmitChanges, after which newly inserted rows are passed
 * back into the caller's collections. Delete removes a bill's selections and codes before the bill
 * itself. SentToLytec writes one Pending Transaction row per procedure code into an external
 * database through a connection obtained from LytecDatabaseSettingMgr.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.LytecSyncs;
using MelriRel.DataAccess;
using Accessor = MelriRel.DataAccess.Accessor;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.Tools
{
    public partial class SuperBillMgr : BasePatientMgr
    {
        /// <summary>
        /// Instances are normally reached through Instance rather than built with this constructor.
        /// </summary>
        public SuperBillMgr()
        {

        }

        public static SuperBillMgr Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// Created once when the type is initialized; each method here creates or receives its own
        /// data context, so no context is kept on this instance.
        /// </summary>
        private static readonly SuperBillMgr _instance = new SuperBillMgr();

        #region Generate Super Bill

        /// <summary>
        /// Nothing is inserted or submitted here; the result is a new bill dated now, holding one
        /// diagnosis and one procedure entry per qualifying problem created today.
        /// </summary>
        public SuperBillMain CreateSuperBill(int patientID)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);

            var patient = Accessor.Dictionaries.PatientDAO.GetSingle(dc, patientID, false);


            var superBill = new SuperBillMain
            {
                DateOfService = DateTime.Now,
                Patient = patient,
            };

            var problems = PatientProblemMgr.GetList(dc, patientID);

            superBill.SuperBillDiagnosisCodes.AddRange(GetSuperBillDiagnosisCodes(problems));
            superBill.SuperBillProcedureCodes.AddRange(GetSuperBillProcedureCode(problems));

            return superBill;
        }

        /// <summary>
        /// Only problems with a primary diagnosis code yield a row, one row per problem, so two of
        /// today's problems sharing a code give two rows with the same DiagnosisCodeID.
        /// </summary>
        public IList<SuperBillDiagnosisCode> GetSuperBillDiagnosisCodes(IList<PatientProblem> problems)
        {
            return GetTodayPatientProblems(problems).Where(p => p.PrimaryDiagnosisCodeID.HasValue)
                .Select(p => new SuperBillDiagnosisCode()
                {
                    DiagnosisCodeID = p.PrimaryDiagnosisCodeID.Value, PatientProblemID = p.ID
                }).ToList();
        }

        /// <summary>
        /// Modifiers are read through p.PrimaryProcedureCode, so that reference must be loadable
        /// for any problem with a PrimaryProcedureCodeID; a problem with Units null gets Unit 1,
        /// with Units 3 it gets 3.
        /// </summary>
        public IList<SuperBillProcedureCode> GetSuperBillProcedureCode(List<PatientProblem> problems)
        {
            return GetTodayPatientProblems(problems)
                .Where(p => p.PrimaryProcedureCodeID.HasValue)
                .Select(p => new SuperBillProcedureCode()
                {
                    CPTCodeID = p.PrimaryProcedureCodeID.Value,
                    M1 = p.PrimaryProcedureCode.M1,
                    M2 = p.PrimaryProcedureCode.M2,
                    M3 = p.PrimaryProcedureCode.M3,
                    M4 = p.PrimaryProcedureCode.M4,
                    Unit = p.Units ?? 1,
                    PatientProblemID = p.ID
                }).ToList();
        }

        /// <summary>
        /// Keeps Active, Chronic and Historical problems whose CreatedDate falls on the local
        /// calendar day; a problem created at 23:59 yesterday is excluded even if it is minutes
        /// old.
        /// </summary>
        private IList<PatientProblem> GetTodayPatientProblems(IList<PatientProblem> patientProblems)
        {
            return patientProblems.Where(p =>
                (p.TypeID == (int)ProblemTypes.Active || p.TypeID == (int)ProblemTypes.Chronic || p.TypeID == (int)ProblemTypes.Historical) &&
                p.CreatedDate.Date == DateTime.Today.Date).ToList();
        }

        #endregion Generate Super Bill

        #region Save

        /// <summary>
        /// The ref collections are not reassigned but changed in place: invalid items are removed
        /// before reconciling, and rows inserted here are added to them after the submit. Returns
        /// the ID of the saved bill.
        /// </summary>
        public int SaveOrUpdate(IDataContextWrapper dc, ref SuperBillDiagnosisCodeCollection superBillDiagnosisCodes,
            ref SuperBillProcedureCodeCollection superBillProcedureCodes, ref SuperBillSelectionCollection superBillSelections, SuperBillMain mainEntity, int patientID)
        {
            // For a new bill these empty lists are the stored baseline, so every incoming code and
            // selection counts as an insert.
            IList<SuperBillProcedureCode> billProcedureCodes = new List<SuperBillProcedureCode>();
            IList<SuperBillDiagnosisCode> diagnosisCodes = new List<SuperBillDiagnosisCode>();
            IList<SuperBillSelection> billSelections = new List<SuperBillSelection>();
            var patient = Accessor.Dictionaries.PatientDAO.GetSingle(dc, patientID, false);

            SuperBillMain main = null;
            // A nonzero ID means the bill already exists; the loaded row is used without a null
            // check.
            if (mainEntity.ID != 0)
            {
                main = Accessor.Tools.SuperBillMainDAO.GetSingle(dc, mainEntity.ID);

                // Duplicates are deleted first so that each code ID appears at most once in the
                // baseline the reconciliation compares against.
                diagnosisCodes = DeleteDuplicateDiagnosisCode(main.SuperBillDiagnosisCodes.ToList(), dc);

                billProcedureCodes = DeleteDuplicateProcedureCode(main.SuperBillProcedureCodes.ToList(), dc);

                // Selections are loaded separately by bill ID rather than through a navigation
                // property of main.
                billSelections = GetSuperBillSelections(dc, main.ID);

                // Map could overwrite the key of the tracked row, so the stored ID is saved and
                // put back after mapping.
                int id = main.ID;
                mainEntity.Map(main, dc);
                main.ID = id;
            }
            else
            {
                // The patient is set before Map so the new bill is attached to the patient loaded
                // on this context.
                main = new SuperBillMain
                {
                    Patient = patient
                };

                mainEntity.Map(main, dc);
            }

            // Called before any insert is queued, once per save, with the patient loaded above.
            Audit(dc, patient);

            // Only a new bill is queued for insert; an existing one is already tracked by the
            // context and its mapped values are written on submit.
            if (main.ID == 0)
            {
                dc.InsertOnSubmit(main);
            }
            superBillProcedureCodes.RemoveInvalidItems(dc);
            superBillDiagnosisCodes.RemoveInvalidItems(dc);

            // The three calls only stage deletes, updates and inserts on dc; nothing reaches the
            // database until the single SubmitChanges below.
            var dbBillProcedureCodes = SaveOrUpdate(dc, main, superBillProcedureCodes, billProcedureCodes);
            var dbDiagnosisCodes = SaveOrUpdate(dc, main, superBillDiagnosisCodes, diagnosisCodes);
            var dbSuperBillSelections = SaveOrUpdateBillSelection(dc, main, superBillSelections, billSelections.ToCollection());

            dc.SubmitChanges();

            // Runs after SubmitChanges, so the rows handed back to the caller have already been
            // written.
            superBillProcedureCodes.AddInsertedItems(dbBillProcedureCodes);
            superBillDiagnosisCodes.AddInsertedItems(dbDiagnosisCodes);
            superBillSelections.AddInsertedItems(dbSuperBillSelections);

            return main.ID;
        }

        /// <summary>
        /// A null incoming collection returns null and leaves all stored selections untouched.
        /// </summary>
        private static List<SuperBillSelection> SaveOrUpdateBillSelection(IDataContextWrapper dc, SuperBillMain superBill,
            SuperBillSelectionCollection superBillSelections, SuperBillSelectionCollection dbSuperBillSelections)
        {
            if (superBillSelections == null)
                return null;

            var insertedSuperBillSelection = new List<SuperBillSelection>();

            // Stored selections that have no incoming counterpart: saved ones (ID above 0) are
            // deleted, unsaved ones only lose their code references.
            foreach (SuperBillSelection entity in dbSuperBillSelections.GetDeletables(superBillSelections))
            {
                if (entity.ID > 0)
                {
                    Accessor.Tools.SuperBillSelectionDAO.Delete(dc, entity);
                }
                else
                {
                    entity.SuperBillDiagnosisCode = null;
                    entity.SuperBillProcedureCode = null;
                }
            }

            foreach (var entity in superBillSelections)
            {
                // Uses the collection's own matching overload; a match is mapped in place with its
                // ID kept, and no match becomes a new row with ID 0 queued for insert and
                // returned.
                var dbSuperBillSelection = dbSuperBillSelections.FirstOrDefault(entity);
                if (dbSuperBillSelection != null)
                {
                    int id = dbSuperBillSelection.ID;
                    entity.Map(dbSuperBillSelection, dc, superBill);
                    dbSuperBillSelection.ID = id;
                }
                else
                {
                    var newEntity = new SuperBillSelection();
                    entity.Map(newEntity, dc, superBill);
                    newEntity.ID = 0;

                    dc.InsertOnSubmit(newEntity);
                    insertedSuperBillSelection.Add(newEntity);
                }
            }

            return insertedSuperBillSelection;
        }

        /// <summary>
        /// Opens its own data context and takes the patient from mainEntity.PatientID.
        /// </summary>
        public int SaveOrUpdate(
            ref SuperBillDiagnosisCodeCollection superBillDiagnosisCodes, ref SuperBillProcedureCodeCollection superBillProcedureCodes,
            ref SuperBillSelectionCollection superbillSelection, SuperBillMain mainEntity)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create(true);
            return SaveOrUpdate(dc, ref superBillDiagnosisCodes, ref superBillProcedureCodes, ref superbillSelection, mainEntity, mainEntity.PatientID);
        }

        #region Duplicates

        /// <summary>
        /// Keeps the first row for each DiagnosisCodeID in list order, deletes the later ones and
        /// returns the survivors; rows (ID 5, code 7), (ID 6, code 7), (ID 8, code 9) delete ID 6
        /// and return IDs 5 and 8.
        /// </summary>
        private static IList<SuperBillDiagnosisCode> DeleteDuplicateDiagnosisCode(
            IList<SuperBillDiagnosisCode> dbDiagnosisCodes, IDataContextWrapper dc)
        {
            IList<int> ids = new List<int>();
            IList<int> deleted = new List<int>();

            foreach (SuperBillDiagnosisCode code in dbDiagnosisCodes)
            {
                if (!ids.Contains(code.DiagnosisCodeID))
                {
                    ids.Add(code.DiagnosisCodeID);
                    continue;
                }

                Accessor.Tools.SuperBillDiagnosisCodeDAO.Delete(dc, code);
                deleted.Add(code.ID);
            }

            return dbDiagnosisCodes.Where(x => !deleted.Contains(x.ID)).ToList();
        }

        /// <summary>
        /// Same rule keyed on CPTCodeID: the first row per procedure code stays, and later ones are
        /// deleted and left out of the result.
        /// </summary>
        private static IList<SuperBillProcedureCode> DeleteDuplicateProcedureCode(
            IList<SuperBillProcedureCode> dbProcedureCodes, IDataContextWrapper dc)
        {
            IList<int> ids = new List<int>();
            IList<int> deleted = new List<int>();

            foreach (SuperBillProcedureCode code in dbProcedureCodes)
            {
                if (!ids.Contains(code.CPTCodeID))
                {
                    ids.Add(code.CPTCodeID);
                    continue;
                }

                Accessor.Tools.SuperBillProcedureCodeDAO.Delete(dc, code);
                deleted.Add(code.ID);
            }

            return dbProcedureCodes.Where(x => !deleted.Contains(x.ID)).ToList();
        }
        #endregion

        /// <summary>
        /// Compares stored diagnosis code IDs (first argument) with incoming ones (second). Codes
        /// in the delete sequence remove every stored row with that ID. Codes in the insert
        /// sequence become new rows. This overload has no update step, so a diagnosis row kept on
        /// both sides is left unchanged.
        /// </summary>
        private static List<SuperBillDiagnosisCode> SaveOrUpdate(IDataContextWrapper dc, SuperBillMain mainEntity,
            IList<SuperBillDiagnosisCode> diagnosisCodes,
            IList<SuperBillDiagnosisCode> dbDiagnosisCodes)
        {
            var insertedDiagnosisCode = new List<SuperBillDiagnosisCode>();

            SequenceCalculator<int> sc = new SequenceCalculator<int>(dbDiagnosisCodes.Select(x => x.DiagnosisCodeID).ToList(),
                diagnosisCodes.Select(p => p.DiagnosisCodeID).ToList());

            foreach (var code in sc.ToBeDeletedSequence)
            {
                foreach (var record in dbDiagnosisCodes.Where(x => x.DiagnosisCodeID == code))
                {
                    Accessor.Tools.SuperBillDiagnosisCodeDAO.Delete(dc, record);
                }
            }

            foreach (var code in sc.ToBeInsertedSequence)
            {
                var entity = diagnosisCodes.FirstOrDefault(x => x.DiagnosisCodeID == code);

                SuperBillDiagnosisCode c = new SuperBillDiagnosisCode();
                // The dictionary entry is loaded on the same context so the new row refers to a
                // tracked diagnosis code; PatientProblemID comes from the first incoming row with
                // that code.
                c.DiagnosisCode = Accessor.Dictionaries.DiagnosisCodeDAO.Instance.GetSingle(dc, code);
                if (entity != null)
                {
                    c.PatientProblemID = entity.PatientProblemID;
                }
                c.SuperBillMain = mainEntity;
                c.ID = 0;
                dc.InsertOnSubmit(c);
                insertedDiagnosisCode.Add(c);
            }

            return insertedDiagnosisCode;
        }

        /// <summary>
        /// Like the diagnosis overload but keyed on CPTCodeID, and it also applies updates: for
        /// each code in the update sequence, the first incoming row is mapped onto the first stored
        /// row with the same CPT code.
        /// </summary>
        private static IList<SuperBillProcedureCode> SaveOrUpdate(IDataContextWrapper dc, SuperBillMain mainEntity,
            IList<SuperBillProcedureCode> billProcedureCodes,
            IList<SuperBillProcedureCode> dbBillProcedureCodes)
        {
            var insertedBillProcedureCode = new List<SuperBillProcedureCode>();

            var sc = new SequenceCalculator<int>(dbBillProcedureCodes.Select(x => x.CPTCodeID).ToList(),
                billProcedureCodes.Select(p => p.CPTCodeID).ToList());

            foreach (int procedureCode in sc.ToBeDeletedSequence)
            {
                foreach (var code in dbBillProcedureCodes.Where(x => x.CPTCodeID == procedureCode))
                {
                    Accessor.Tools.SuperBillProcedureCodeDAO.Delete(dc, code);
                }
            }

            foreach (var procedureCode in sc.ToBeUpdatedSequence)
            {
                // Both FirstOrDefault results are dereferenced, so this relies on each updated
                // code existing in both lists.
                var existedEntity = dbBillProcedureCodes.FirstOrDefault(x => x.CPTCodeID == procedureCode);
                int id = existedEntity.ID;
                billProcedureCodes.FirstOrDefault(x => x.CPTCodeID == procedureCode).Map(existedEntity, dc);
                existedEntity.ID = id;
            }

            foreach (var procedureCode in sc.ToBeInsertedSequence)
            {
                var entity = billProcedureCodes.FirstOrDefault(x => x.CPTCodeID == procedureCode);
                var bpc = new SuperBillProcedureCode();
                // Incoming values are copied first, then ID, parent bill and dictionary entry are
                // set so they override anything Map wrote.
                entity.Map(bpc, dc);
                bpc.ID = 0;
                bpc.SuperBillMain = mainEntity;
                bpc.ProcedureCode = Accessor.Dictionaries.ProcedureCodeDAO.Instance.GetSingle(dc, procedureCode);
                dc.InsertOnSubmit(bpc);
                insertedBillProcedureCode.Add(bpc);
            }

            return insertedBillProcedureCode;
        }
        #endregion

        #region Copy Super Bill related code

        /// <summary>
        /// A patient ID of zero or less, or a patient with no insurance contracts, gives an empty
        /// list. Companies are matched by joining to contracts and filtering on the patient's
        /// contract IDs. There is no Distinct, so a company holding two of the patient's contracts
        /// appears twice.
        /// </summary>
        public IList<InsuranceCompany> GetPatientInsuranceCompanies(int patientID)
        {
            if (patientID <= 0)
            {
                return new List<InsuranceCompany>();
            }

            var dc = L.Get<IDataContextWrapperFactory>().Create(false);
            var insuranceContractIDs = GetPatientInsuraceContractIDs(dc, patientID);

            if (insuranceContractIDs.Length == 0)
            {
                return new List<InsuranceCompany>();
            }

            return dc.GetEntities<InsuranceCompany>()
                .Join(dc.GetEntities<InsuranceContract>(),
                        company => company.ID,
                        contract => contract.InsuranceCompanyID,
                        (company, contract) => new { company, contract })
                .Where(x => insuranceContractIDs.Contains(x.contract.ID))
                .Select(x => x.company).ToList();
        }

        /// <summary>
        /// Names are joined with a bare comma, so companies A and B give "A,B"; no companies give
        /// an empty string.
        /// </summary>
        public string GetPatientInsuranceCompanyNames(int patientID)
        {
            return string.Join(",", GetPatientInsuranceCompanies(patientID).Select(x => x.Name));
        }

        /// <summary>
        /// Gathers primary, secondary, tertiary and quaternary contract IDs in that order and drops
        /// nulls after ToList; primary 3, secondary null, tertiary 8, quaternary null gives [3, 8].
        /// An unknown patient gives an empty array.
        /// </summary>
        public static int[] GetPatientInsuraceContractIDs(IDataContextWrapper dc, int patientID)
        {
            return dc.GetEntities<Patient>().Where(p => p.ID == patientID).Select(p => p.PrimaryInsuranceContractID)
                    .Concat(dc.GetEntities<Patient>().Where(p => p.ID == patientID).Select(p => p.SecondaryInsuranceContractID))
                    .Concat(dc.GetEntities<Patient>().Where(p => p.ID == patientID).Select(p => p.TertiaryInsuranceContractID))
                    .Concat(dc.GetEntities<Patient>().Where(p => p.ID == patientID).Select(p => p.QuaternaryInsuranceContractID))
                    .ToList()
                 .Where(x => x.HasValue)
                 .Select(x => x.Value)
                 .ToArray();
        }
        #endregion

        /// <summary>
        /// A missing bill returns silently. Selections are deleted first because they refer to the
        /// diagnosis and procedure code rows, and the codes go before the bill itself. Everything
        /// is written in one SubmitChanges.
        /// </summary>
        public void Delete(int mainID)
        {
            IDataContextWrapper dc = new DataContextWrapper(true);
            var main = Accessor.Tools.SuperBillMainDAO.GetSingle(dc, mainID);
            if (main == null)
                return;
            var patient = Accessor.Dictionaries.PatientDAO.GetSingle(dc, main.PatientID, false);
            Audit(dc, patient);

            var superbillSelection = GetSuperBillSelections(dc, main.ID);

            foreach (var selection in superbillSelection)
            {
                Accessor.Tools.SuperBillSelectionDAO.Delete(dc, selection);
            }
           
            // ToList copies each child collection so deleting rows does not change the sequence
            // being enumerated.
            foreach (var diagnosisCode in main.SuperBillDiagnosisCodes.ToList())
            {
                Accessor.Tools.SuperBillDiagnosisCodeDAO.Delete(dc, diagnosisCode);
            }

            foreach (var procedureCode in main.SuperBillProcedureCodes.ToList())
            {
                Accessor.Tools.SuperBillProcedureCodeDAO.Delete(dc, procedureCode);
            }

            Accessor.Tools.SuperBillMainDAO.Delete(dc, main);
            dc.SubmitChanges();
        }

        /// <summary>
        /// Each procedure code is inserted straight into the Lytec database with its own
        /// ExecuteNonQuery, separately from dc, so nothing here waits on SubmitChanges and rows
        /// already sent stay if a later one fails. Codes go out in OrderID order. A code whose
        /// CPTCodeID is not found by ProcedureCodeMgr is skipped.
        /// </summary>
        public void SentToLytec(IDataContextWrapper dc, SuperBillMain entity, IList<SuperBillSelection> superbillSelection, IList<SuperBillProcedureCode> procedureCodes)
        {
            var result = LytecDatabaseSettingMgr.TryConnectLytec(dc);

            // Stays empty when the bill has no provider; when the ID has no matching vProvider
            // row, the ?. yields null.
            string provider = string.Empty;
            if (entity.ProviderID.HasValue)
            {
                provider = dc.GetEntities<vProvider>().FirstOrDefault(x => x.ID == entity.ProviderID.Value)?.Code;
            }

            foreach (var billProcedureCode in procedureCodes.OrderBy(x => x.OrderID))
            {
                var procedureCode = ProcedureCodeMgr.GetSingle(dc, billProcedureCode.CPTCodeID);
                if (procedureCode != null)
                {
                    // Diagnoses for this line are the selected selections with the same CPT code,
                    // in SortOrder; each selection's SuperBillProcedureCode must be loaded. Only
                    // the first twelve are sent, one per diagnosis column.
                    var diagnosCodes = superbillSelection.Where(p => p.SuperBillProcedureCode.CPTCodeID == billProcedureCode.CPTCodeID && p.IsSelected)
                           .OrderBy(x => x.SortOrder).Select(p => p.SuperBillDiagnosisCode).ToList();

                    var paras = new List<SqlParameter>();
                    paras.Add(new SqlParameter("@ChartNumber", entity.Patient.Code));
                    paras.Add(new SqlParameter("@ProviderCode", provider));
                    paras.Add(new SqlParameter("@DateFrom", entity.DateOfService));
                    paras.Add(new SqlParameter("@Diagnosis1", GetDiagnosisICD10(dc, diagnosCodes, 0)));
                    paras.Add(new SqlParameter("@Diagnosis2", GetDiagnosisICD10(dc, diagnosCodes, 1)));
                    paras.Add(new SqlParameter("@Diagnosis3", GetDiagnosisICD10(dc, diagnosCodes, 2)));
                    paras.Add(new SqlParameter("@Diagnosis4", GetDiagnosisICD10(dc, diagnosCodes, 3)));
                    paras.Add(new SqlParameter("@TransactionCode", procedureCode.CPTCode));
                    // DBNull.Value.ToString() is an empty string, so a missing modifier, SSN or
                    // note is sent as "" rather than NULL; only BirthDate sends a real DBNull.
                    paras.Add(new SqlParameter("@Modifier1", billProcedureCode.M1 ?? DBNull.Value.ToString()));
                    paras.Add(new SqlParameter("@Modifier2", billProcedureCode.M2 ?? DBNull.Value.ToString()));
                    paras.Add(new SqlParameter("@Modifier3", billProcedureCode.M3 ?? DBNull.Value.ToString()));
                    paras.Add(new SqlParameter("@Modifier4", billProcedureCode.M4 ?? DBNull.Value.ToString()));
                    paras.Add(new SqlParameter("@Units", billProcedureCode.Unit));
                    paras.Add(new SqlParameter("@ProcedureOrder", billProcedureCode.OrderID));
                    paras.Add(new SqlParameter("@LastName", entity.Patient.LastName));
                    paras.Add(new SqlParameter("@FirstName", entity.Patient.FirstName));
                    paras.Add(new SqlParameter("@BirthDate", entity.Patient.Birthday ?? (object)DBNull.Value));
                    paras.Add(new SqlParameter("@SocialSecurity", entity.Patient.SSN ?? DBNull.Value.ToString()));
                    // The bill's own ID is passed as the HL7 message ID of every row sent for this
                    // bill.
                    paras.Add(new SqlParameter("@HL7MessageID", entity.ID));
                    paras.Add(new SqlParameter("@CreatedDate", DateTime.Now));
                    paras.Add(new SqlParameter("@ModifiedDate", DateTime.Now));
                    paras.Add(new SqlParameter("@Diagnosis5", GetDiagnosisICD10(dc, diagnosCodes, 4)));
                    paras.Add(new SqlParameter("@Diagnosis6", GetDiagnosisICD10(dc, diagnosCodes, 5)));
                    paras.Add(new SqlParameter("@Diagnosis7", GetDiagnosisICD10(dc, diagnosCodes, 6)));
                    paras.Add(new SqlParameter("@Diagnosis8", GetDiagnosisICD10(dc, diagnosCodes, 7)));
                    paras.Add(new SqlParameter("@Diagnosis9", GetDiagnosisICD10(dc, diagnosCodes, 8)));
                    paras.Add(new SqlParameter("@Diagnosis10", GetDiagnosisICD10(dc, diagnosCodes, 9)));
                    paras.Add(new SqlParameter("@Diagnosis11", GetDiagnosisICD10(dc, diagnosCodes, 10)));
                    paras.Add(new SqlParameter("@Diagnosis12", GetDiagnosisICD10(dc, diagnosCodes, 11)));
                    paras.Add(new SqlParameter("@DetailNote", entity.Notes ?? DBNull.Value.ToString()));

                    // Columns not taken from the bill get fixed literals: 0 for flags and
                    // counters, and '' for Error Message, Checksum and Facility.
                    var sql = @"INSERT INTO [dbo].[Pending Transaction]
                                               ([Post],[Transaction Status],[Chart Number],[Billing],[Provider],[Date From],
                                                [Diagnosis 1],[Diagnosis 2],[Diagnosis 3],[Diagnosis 4],[Transaction Code],
                                                [Modifier 1],[Modifier 2],[Modifier 3],[Modifier 4],[Units],[Procedure Order],
                                                [Last Name],[First Name],[Birth Date],[Social Security],[Exception],[Created By Application],
                                                [HL7 Message ID],[Error Message],[Created Date],[Modified Date],[Viewed],[Diagnosis 5],[Checksum],
                                                [Diagnosis 6],[Diagnosis 7],[Diagnosis 8],[Diagnosis 9],[Diagnosis 10],[Diagnosis 11],[Diagnosis 12],[Facility],[Detail Note])
                                                values(0, 0, @ChartNumber, 0, @ProviderCode, @DateFrom,
                                                @Diagnosis1, @Diagnosis2, @Diagnosis3, @Diagnosis4, @TransactionCode, 
                                                @Modifier1, @Modifier2, @Modifier3, @Modifier4, @Units, @ProcedureOrder,
                                                @LastName, @FirstName, @BirthDate, @SocialSecurity, 0, 0,
                                                @HL7MessageID, '', @CreatedDate, @ModifiedDate, 0, @Diagnosis5, '',
                                                @Diagnosis6, @Diagnosis7, @Diagnosis8, @Diagnosis9, @Diagnosis10, @Diagnosis11, @Diagnosis12, '', @DetailNote)";

                    // Item3 of the TryConnectLytec result is passed to the helper as the target
                    // for the statement.
                    L.Get<IDBHelper>().ExecuteNonQuery(result.Item3, sql, paras.ToArray());

                }
            }
        }



        /// <summary>
        /// Returns an empty string for a null list, an index past the end or a null entry; with
        /// three codes, i = 5 gives "". A loaded DiagnosisCode is read directly; otherwise the code
        /// is looked up by DiagnosisCodeID, and a missing one also gives "".
        /// </summary>
        private static string GetDiagnosisICD10(IDataContextWrapper dc, IList<SuperBillDiagnosisCode> diagnosisCodes, int i)
        {
            if (diagnosisCodes == null)
                return string.Empty;

            if (i >= diagnosisCodes.Count)
                return string.Empty;

            if (diagnosisCodes[i] == null)
                return string.Empty;

            if (diagnosisCodes[i].DiagnosisCode == null)
            {
                return DiagnosisCodeMgr.GetSingle(dc, diagnosisCodes[i].DiagnosisCodeID)?.ICDCode10 ?? string.Empty;
            }
            else
            {
                return diagnosisCodes[i].DiagnosisCode.ICDCode10 ?? string.Empty;
            }
        }

        public static SuperBillMain GetSingleForCopy(int id)
        {
            return Accessor.Tools.SuperBillMainDAO.GetSingleForCopy(id);
        }

        public static SuperBillMain GetSingle(IDataContextWrapper dc, int mainID)
        {
            return Accessor.Tools.SuperBillMainDAO.GetSingle(dc, mainID);
        }

        /// <summary>
        /// Uses a fresh DataContextWrapper created with false, unlike the save and delete paths,
        /// which pass true.
        /// </summary>
        public static SuperBillMain GetSingle(int mainID)
        {
            return GetSingle(new DataContextWrapper(false), mainID);
        }

        #region Reports
        /// <summary>
        /// The join to procedure codes filters selections by bill ID; Distinct removes the repeats
        /// the join could produce.
        /// </summary>
        public static IList<vSuperBillSelection> GetvSuperBillSelections(IDataContextWrapper dc, int mainID)
        {
            return dc.GetEntities<vSuperBillSelection>()
                .Join(dc.SuperBillProcedureCodes, s => s.SuperBillProcedureCodeID, p => p.ID, (s, p) => new { s, p })
                .Where(x => x.p.MainID == mainID)
                .Select(x => x.s).Distinct().ToList();
        }
        #endregion Reports

    }
}
