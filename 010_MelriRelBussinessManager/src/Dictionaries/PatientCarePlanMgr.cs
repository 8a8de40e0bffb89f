/*
 * Reads and writes a patient's care plans and their goal, treatment and health concern children
 * through the data context wrapper. Lookups either filter the in-memory collections on a Patient
 * or query the context, and report rows are built from PatientCarePlanList. The public
 * SaveOrUpdate maps an incoming plan onto a new or tracked entity, then hands each child list to a
 * private overload that deletes, maps or inserts rows without submitting. A single SubmitChanges
 * at the end then commits the plan and all its children together. The overload without a context
 * creates its own before delegating.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;
using WinApp.DataAccess;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.ReportEntities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientCarePlanMgr : BasePatientMgr
    {
        /// <summary>
        /// Shared instance of the manager; the members shown here are all static.
        /// </summary>
        public static readonly PatientCarePlanMgr Instance = new PatientCarePlanMgr();

        #region Quick Find
        /// <summary>
        /// Skips deleted plans, orders the rest newest CreatedDate first and treats rowID as a
        /// zero-based offset, so 0 gives the newest plan and 1 the next; an offset past the end
        /// yields null.
        /// </summary>
        public static PatientCarePlan GetPatientCarePlan(Patient patient, int rowID)
        {
            return patient.PatientCarePlans.Where(x => !x.IsDeleted).OrderByDescending(v => v.CreatedDate).Skip(rowID).FirstOrDefault();
        }
        #endregion

        public static PatientCarePlan GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientCarePlanDAO.Instance.GetSingle(dc, id);
        }

        public static IList<PatientCarePlan> GetList(IDataContextWrapper dc, int patientID)
        {
            // Unlike the Patient-based lookups, this query does not filter on IsDeleted.
            return dc.PatientCarePlans.Where(x => x.PatientID == patientID).ToList();
        }

        public static IList<IDName> GetCarePlanIDNames(IDataContextWrapper dc, int patientID)
        {
            // Projects rows of the vPatientCarePlan view into plain ID and Name pairs for the
            // given patient.
            return dc.GetEntities<vPatientCarePlan>().Where(x => x.PatientID == patientID)
                .Select(x => new IDName() { ID = x.ID, Name = x.Name }).ToList();
        }

        public static IList<PatientCarePlanReportEntity> GetReportEntities(DataContextWrapper dc, int patientID)
        {
            // Rows come from PatientCarePlanList with false as the second argument, not from dc;
            // dc is used only to build the patient part of each report row.
            var items = PatientCarePlanList.GetList(patientID, false);
            return items.Select(x => new PatientCarePlanReportEntity()
                        {
                            CarePlanMemberName = x.CarePlanMemberName,
                            Date = x.Date,
                            Description = x.Assessment,
                            Name = x.Name,
                            Patient = PatientReportEntity.CreateInstance(dc, patientID),
                            Summary = x.Summary,
                        }).ToList();
        }

        /// <summary>
        /// An ID of 0 marks a new plan; any other ID must match a stored plan. If it does not,
        /// nothing is mapped, SubmitChanges still runs and null is returned.
        /// </summary>
        public static PatientCarePlan SaveOrUpdate(IDataContextWrapper dc, PatientCarePlan patientCarePlan, int patientID)
        {
            PatientCarePlan dbCarePlan = null;
            if (patientCarePlan.ID == 0)
            {
                dbCarePlan = new PatientCarePlan();
                patientCarePlan.Map(dbCarePlan, dc);
                // The patient must be set before the child lists are saved, because new children
                // copy their Patient from this plan.
                dbCarePlan.Patient = PatientDAO.GetSingle(dc, patientID, false);

                PatientCarePlanDAO.Instance.AddWithoutSubmit(dc, dbCarePlan);

                // Comparing against empty stored lists means there is nothing to delete or map
                // onto. Only incoming children whose IDs count as new are queued for insert,
                // linked to the pending plan.
                SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanGoals, new List<PatientCarePlanGoal>());
                SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanTreatments, new List<PatientCarePlanTreatment>());
                SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanHealthConcerns, new List<PatientCarePlanHealthConcern>());
            }
            else
            {
                dbCarePlan = dc.PatientCarePlans.FirstOrDefault(x => x.ID == patientCarePlan.ID);
                if (dbCarePlan != null)
                {
                    patientCarePlan.Map(dbCarePlan, dc);

                    PatientCarePlanDAO.Instance.UpdateWithoutSubmit(dc, dbCarePlan);

                    // For an existing plan the tracked child collections are the baseline, so
                    // children missing from the incoming plan can be removed.
                    SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanGoals, dbCarePlan.PatientCarePlanGoals);
                    SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanTreatments, dbCarePlan.PatientCarePlanTreatments);
                    SaveOrUpdate(dc, dbCarePlan, patientCarePlan.PatientCarePlanHealthConcerns, dbCarePlan.PatientCarePlanHealthConcerns);
                }
            }
            // The helpers only queue deletes, updates and inserts, so this call commits the whole
            // plan in one submit.
            dc.SubmitChanges();
            return dbCarePlan;
        }

        public static PatientCarePlan SaveOrUpdate(PatientCarePlan patientCarePlan, int patientID)
        {
            // Builds a context from the factory resolved through L.Get, passing true, and saves
            // with it.
            return SaveOrUpdate(L.Get<IDataContextWrapperFactory>().Create(true), patientCarePlan, patientID);
        }

        private static void SaveOrUpdate(IDataContextWrapper dc, PatientCarePlan patientCarePlan, IList<PatientCarePlanGoal> goals, IList<PatientCarePlanGoal> dbGoals)
        {
            // Stored IDs are passed first and incoming IDs second; the calculator's delete and
            // update sequences drive the two loops below.
            SequenceCalculator<int> calculator = new SequenceCalculator<int>(dbGoals.Select(x => x.ID).ToList(), goals.Select(x => x.ID).ToList());
            foreach (var patientCarePlanGoalID in calculator.ToBeDeletedSequence)
            {
                // Queues deletion of every stored goal carrying an ID listed for deletion; nothing
                // is removed until submit.
                foreach (var patientCarePlanGoal in dbGoals.Where(x => x.ID == patientCarePlanGoalID))
                {
                    PatientCarePlanDAO.Instance.DeleteWithoutSubmit(dc, patientCarePlanGoal);
                }
            }

            foreach (var patientCarePlanGoalID in calculator.ToBeUpdatedSequence)
            {
                // Pairs the tracked goal and the incoming goal by the same ID, maps the incoming
                // values onto the tracked entity, then writes the stored ID back onto the incoming
                // goal.
                var patientCarePlanGoal = dbGoals.FirstOrDefault(x => x.ID == patientCarePlanGoalID);
                var id = patientCarePlanGoal.ID;
                var goal = goals.FirstOrDefault(x => x.ID == patientCarePlanGoalID);
                goal.Map(patientCarePlanGoal, dc);
                goal.ID = id;
            }

            // Goals with ID 0 or below are new; for incoming IDs 5, 0 and -1 only the last two
            // reach this loop. Each one is copied into a fresh entity with ID forced to 0, linked
            // to the plan and its patient, and queued for insert.
            foreach (var patientCarePlanGoal in goals.Where(x => x.ID <= 0).ToList())
            {
                var newPatientCarePlanGoal = new PatientCarePlanGoal();
                patientCarePlanGoal.Map(newPatientCarePlanGoal, dc);
                newPatientCarePlanGoal.ID = 0;
                newPatientCarePlanGoal.PatientCarePlan = patientCarePlan;
                newPatientCarePlanGoal.Patient = patientCarePlan.Patient;

                dc.InsertOnSubmit(newPatientCarePlanGoal);
            }
        }

        private static void SaveOrUpdate(IDataContextWrapper dc, PatientCarePlan patientCarePlan, IList<PatientCarePlanTreatment> treatments, IList<PatientCarePlanTreatment> dbTreatments)
        {
            // Same delete, update and insert flow as for goals, applied to treatments.
            SequenceCalculator<int> calculator = new SequenceCalculator<int>(dbTreatments.Select(x => x.ID).ToList(), treatments.Select(x => x.ID).ToList());
            foreach (var patientCarePlanTreatment in calculator.ToBeDeletedSequence)
            {
                foreach (var planTreatment in dbTreatments.Where(x => x.ID == patientCarePlanTreatment))
                {
                    PatientCarePlanDAO.Instance.DeleteWithoutSubmit(dc, planTreatment);
                }
            }

            foreach (var treatmentID in calculator.ToBeUpdatedSequence)
            {
                var treatment = dbTreatments.FirstOrDefault(x => x.ID == treatmentID);
                var id = treatment.ID;
                var sourceTreatment = treatments.FirstOrDefault(x => x.ID == treatmentID);
                sourceTreatment.Map(treatment, dc);
                sourceTreatment.ID = id;
            }

            // Here only an ID of exactly 0 counts as new, so for incoming IDs 0 and -1 only the
            // first is inserted.
            foreach (var treatment in treatments.Where(x => x.ID == 0).ToList())
            {
                var newTreatment = new PatientCarePlanTreatment();
                treatment.Map(newTreatment, dc);
                newTreatment.ID = 0;
                newTreatment.PatientCarePlan = patientCarePlan;
                newTreatment.Patient = patientCarePlan.Patient;

                dc.InsertOnSubmit(newTreatment);
            }
        }
        private static void SaveOrUpdate(IDataContextWrapper dc, PatientCarePlan patientCarePlan, IList<PatientCarePlanHealthConcern> healthConcerns, IList<PatientCarePlanHealthConcern> dbHealthConcerns)
        {
            // Same flow again for health concerns, which use the goal rule that IDs of 0 or below
            // are new.
            SequenceCalculator<int> calculator = new SequenceCalculator<int>(dbHealthConcerns.Select(x => x.ID).ToList(), healthConcerns.Select(x => x.ID).ToList());
            foreach (var healthConcernID in calculator.ToBeDeletedSequence)
            {
                foreach (var healthConcern in dbHealthConcerns.Where(x => x.ID == healthConcernID))
                {
                    PatientCarePlanDAO.Instance.DeleteWithoutSubmit(dc, healthConcern);
                }
            }

            foreach (var healthConvernID in calculator.ToBeUpdatedSequence)
            {
                var healthConcern = dbHealthConcerns.FirstOrDefault(x => x.ID == healthConvernID);
                var id = healthConcern.ID;
                var sourceHealthConcern = healthConcerns.FirstOrDefault(x => x.ID == healthConvernID);
                sourceHealthConcern.Map(healthConcern, dc);
                sourceHealthConcern.ID = id;
            }

            // Each new concern is copied with ID 0 and linked to the plan and its patient before
            // being queued.
            foreach (var healthConcern in healthConcerns.Where(x => x.ID <= 0).ToList())
            {
                var newHealthConcern = new PatientCarePlanHealthConcern();
                healthConcern.Map(newHealthConcern, dc);
                newHealthConcern.ID = 0;
                newHealthConcern.PatientCarePlan = patientCarePlan;
                newHealthConcern.Patient = patientCarePlan.Patient;

                dc.InsertOnSubmit(newHealthConcern);
            }
        }

        #region Easy Access

        public static PatientCarePlan GetEntity(Patient patient, int index)
        {
            // Same paging as GetPatientCarePlan, but ordered by Date instead of CreatedDate, so
            // the two can return different plans for the same index.
            return patient.PatientCarePlans.Where(v => !v.IsDeleted).OrderByDescending(v => v.Date).Skip(index).FirstOrDefault();
        }
        #endregion

    }
}
