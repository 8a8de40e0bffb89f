/*
 * Business-layer facade for patient records. Most methods pass straight through to PatientDAO,
 * using either the caller's data context or one they create themselves. The real logic is in
 * GetRealSingle. It loads a patient and replaces each child collection with a new set that holds
 * only the items not flagged deleted. The context-taking overload also builds a list of collection
 * names that still hold items, and it can narrow some collections by a date range. Add and Update
 * write through the DAO first and then save through PatientHMProcessor. Add submits the context
 * itself; Update leaves that to the caller.
 */
using System.Linq;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.BussinessManager.Dictionaries
{
public class PatientMgr : BasePatientMgr
{        
    /// <summary>
    /// The only instance, because the constructor is private. Callers use it to reach the instance
    /// methods: the Update overloads and SaveOrUpdateCustomFieldData.
    /// </summary>
    public static readonly PatientMgr Instance = new PatientMgr();

    private PatientMgr(){}

    /// <summary>
    /// The result is an IQueryable, so the query runs only when it is enumerated, and dc must still
    /// be open at that point.
    /// </summary>
    public static System.Linq.IQueryable<MelriRel.DataAccess.Entities.Patient> GetList(MelriRel.DataAccess.IDataContextWrapper dc)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetList(dc);
    }

    /// <summary>
    /// Get Patient by ID without unavailable entities
    /// </summary>
    public static System.Tuple<MelriRel.DataAccess.Entities.Patient, System.Collections.Generic.IList<string>> GetRealSingle(MelriRel.DataAccess.IDataContextWrapper dc, int id, System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> endDate)
    {
        // Only an id of exactly 0 short-circuits before the query. The caller then receives a null tuple, not a
        // tuple holding a null patient.
        if (id == 0)
        {
            return null;
        }

        // Every GetUnDeletedEntities and CombineBand call below appends to this one list, so by
        // the end it names each collection that ended up non-empty, each name at most once.
        System.Collections.Generic.IList<string> visibleBands = new System.Collections.Generic.List<string>();

        MelriRel.DataAccess.Entities.Patient patient = GetSingle(dc, id, false);
        // A patient that cannot be found gives the same null tuple as an id of 0, so callers must
        // null-check the tuple itself.
        if (patient == null)
        {
            return null;
        }

        // Each assignment swaps the loaded collection for a new set of undeleted items and records
        // the given name when that set is non-empty. For example, if two problems are loaded and
        // one has IsDeleted set, one problem remains and "PatientProblems" is added.
        patient.PatientProblems = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientProblem>(patient.PatientProblems, "PatientProblems", visibleBands);
        patient.PatientAllergies = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientAllergy>(patient.PatientAllergies, "PatientAllergies", visibleBands);
        patient.PatientNotes = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientNote>(patient.PatientNotes, "PatientNotes", visibleBands);
        patient.PatientTextLabResults = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientTextLabResult>(patient.PatientTextLabResults, "PatientTextLabResults", visibleBands);
        patient.PatientImmunizations = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientImmunization>(patient.PatientImmunizations, "PatientImmunizations", visibleBands);
        patient.PatientFamilyMembers = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientFamilyMember>(patient.PatientFamilyMembers, "PatientFamilyMembers", visibleBands);
        patient.PatientPastIllnesses = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientPastIllness>(patient.PatientPastIllnesses, "PatientPastIllnesses", visibleBands);
        patient.PatientPastSurgeries = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientPastSurgery>(patient.PatientPastSurgeries, "PatientPastSurgeries", visibleBands);
        patient.PatientCarePlans = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientCarePlan>(patient.PatientCarePlans, "PatientCarePlans", visibleBands);
        patient.PatientCarePlanInstructions = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientCarePlanInstruction>(patient.PatientCarePlanInstructions, "PatientCarePlanInstructions", visibleBands);
        patient.PatientCarePlanProviders = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientCarePlanProvider>(patient.PatientCarePlanProviders, "PatientCarePlanProviders", visibleBands);
        patient.PatientCarePlanReferrals = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientCarePlanReferral>(patient.PatientCarePlanReferrals, "PatientCarePlanReferrals", visibleBands);
        // The name recorded here is "PatientAmendments", while the property is PatientAmendment.
        // Anything that reads visibleBands must expect that plural spelling.
        patient.PatientAmendment = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientAmendment>(patient.PatientAmendment, "PatientAmendments", visibleBands);
        patient.PatientClinicalEncounters = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientClinicalEncounter>(patient.PatientClinicalEncounters, "PatientClinicalEncounters", visibleBands);
        patient.PatientMedications = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientMedication>(patient.PatientMedications, "PatientMedications", visibleBands);
        patient.PatientVitals = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientVital>(patient.PatientVitals, "PatientVitals", visibleBands);
        patient.PatientLabResults = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientLabResult>(patient.PatientLabResults, "PatientLabResults", visibleBands);
        patient.PatientOrders = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientOrder>(patient.PatientOrders, "PatientOrders", visibleBands);
        patient.PatientClinicalAssessments = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientClinicalAssessment>(patient.PatientClinicalAssessments, "PatientClinicalAssessments", visibleBands);
        patient.PatientChiefComplaints = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientChiefComplaint>(patient.PatientChiefComplaints, "PatientChiefComplaints", visibleBands);
        patient.PatientDiets = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientDiet>(patient.PatientDiets, "PatientDiets", visibleBands);
        patient.PatientDrugUses = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientDrugUse>(patient.PatientDrugUses, "PatientDrugUses", visibleBands);
        patient.PatientExercises = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientExercise>(patient.PatientExercises, "PatientExercises", visibleBands);
        patient.PatientSmokings = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientSmoking>(patient.PatientSmokings, "PatientSmokings", visibleBands);
        // This overload also filters medications, diets, drug uses, exercises, smokings and
        // drinkings, which the int-only overload leaves as loaded.
        patient.PatientDrinkings = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientDrinking>(patient.PatientDrinkings, "PatientDrinkings", visibleBands);

        //If start date or end date has value, the filtering should be used
        if (startDate.HasValue || endDate.HasValue)
        {
            // Either bound may be null, so a range can be open on one side.
            WinApp.Objects.DateRange dateRange = new WinApp.Objects.DateRange(startDate, endDate);
            
            //Vital signs
            patient.PatientVitals = dateRange.Filter(patient.PatientVitals.AsQueryable()).ToEntitySet();
            CombineBand(visibleBands, "PatientVitals", patient.PatientVitals.Any());

            //Test or Lab result
            patient.PatientLabResults = dateRange.Filter(patient.PatientLabResults.AsQueryable()).ToEntitySet();
            CombineBand(visibleBands, "PatientLabResults", patient.PatientLabResults.Any());

            //Order
            patient.PatientOrders = dateRange.Filter(patient.PatientOrders.AsQueryable()).ToEntitySet();
            CombineBand(visibleBands, "PatientOrders", patient.PatientOrders.Any());

            //Clinical assessments
            patient.PatientClinicalAssessments = dateRange.Filter(patient.PatientClinicalAssessments.AsQueryable()).ToEntitySet();
            CombineBand(visibleBands, "PatientClinicalAssessments", patient.PatientClinicalAssessments.Any());

            //Chief Complaints
            patient.PatientChiefComplaints = dateRange.Filter(patient.PatientChiefComplaints.AsQueryable()).ToEntitySet();
            CombineBand(visibleBands, "PatientChiefComplaints", patient.PatientChiefComplaints.Any());

            //Problems type in (Medical, Surgical, Ophthalmologic, Social, Occupational)
            System.Data.Linq.EntitySet<MelriRel.DataAccess.Entities.PatientProblem> entity = new System.Data.Linq.EntitySet<MelriRel.DataAccess.Entities.PatientProblem>();
            entity.AddRange(dateRange.Filter(patient.PatientProblems.AsQueryable()).Where(p => p.TypeID == 3 || p.TypeID == 4).ToArray());
            // This reads PatientProblems after the undeleted pass, so deleted problems stay
            // excluded here as well.
            entity.AddRange(patient.PatientProblems.Where(p => p.TypeID == 1 || p.TypeID == 2 || p.TypeID == 7 || p.TypeID == 6 || p.TypeID == 5).ToArray());
            patient.PatientProblems = entity;
            CombineBand(visibleBands, "PatientProblems", patient.PatientProblems.Any());
        }

        return new System.Tuple<MelriRel.DataAccess.Entities.Patient, System.Collections.Generic.IList<string>>(patient, visibleBands);
    }

    /// <summary>
    /// Adds bandName only when haveData is true and the name is not already present. This keeps the
    /// list free of duplicates, and nothing here ever removes a name.
    /// </summary>
    private static void CombineBand(System.Collections.Generic.IList<string> visibleBands, string bandName, bool haveData)
    {
        if (haveData && !visibleBands.Contains(bandName))
        {
            visibleBands.Add(bandName);
        }
    }               

    /// <summary>
    /// Get Patient by ID without unavailable entities
    /// </summary>
    public static MelriRel.DataAccess.Entities.Patient GetRealSingle(int id)
    {
        MelriRel.DataAccess.DataContextWrapper dc = new MelriRel.DataAccess.DataContextWrapper(false);
        MelriRel.DataAccess.Entities.Patient patient = GetSingle(dc, id, false);

        patient.PatientProblems = GetUnDeletedEntities<MelriRel.DataAccess.Entities.PatientProblem>(patient.PatientProblems);
        patient.PatientAllergies = GetUnDeletedEntities(patient.PatientAllergies);
        patient.PatientNotes = GetUnDeletedEntities(patient.PatientNotes);
        patient.PatientTextLabResults = GetUnDeletedEntities(patient.PatientTextLabResults);
        patient.PatientImmunizations = GetUnDeletedEntities(patient.PatientImmunizations);
        patient.PatientFamilyMembers = GetUnDeletedEntities(patient.PatientFamilyMembers);
        patient.PatientPastIllnesses = GetUnDeletedEntities(patient.PatientPastIllnesses);
        patient.PatientPastSurgeries = GetUnDeletedEntities(patient.PatientPastSurgeries);
        patient.PatientCarePlans = GetUnDeletedEntities(patient.PatientCarePlans);
        patient.PatientCarePlanInstructions = GetUnDeletedEntities(patient.PatientCarePlanInstructions);
        patient.PatientCarePlanProviders = GetUnDeletedEntities(patient.PatientCarePlanProviders);
        patient.PatientCarePlanReferrals = GetUnDeletedEntities(patient.PatientCarePlanReferrals);
        patient.PatientAmendment = GetUnDeletedEntities(patient.PatientAmendment);
        patient.PatientClinicalEncounters = GetUnDeletedEntities(patient.PatientClinicalEncounters);
        patient.PatientVitals = GetUnDeletedEntities(patient.PatientVitals);
        patient.PatientLabResults = GetUnDeletedEntities(patient.PatientLabResults);
        patient.PatientOrders = GetUnDeletedEntities(patient.PatientOrders);
        patient.PatientClinicalAssessments = GetUnDeletedEntities(patient.PatientClinicalAssessments);
        patient.PatientChiefComplaints = GetUnDeletedEntities(patient.PatientChiefComplaints);
        return patient;
    }

    /// <summary>
    /// A null input gives null from the conditional, which ?? turns into an empty EntitySet. The
    /// result is therefore never null, and callers can use Any() on it directly, as the overload
    /// below does.
    /// </summary>
    private static System.Data.Linq.EntitySet<T1> GetUnDeletedEntities<T1>(System.Data.Linq.EntitySet<T1> entities) where T1 : class, WinApp.Objects.IDeletableEntity
    {
        return (entities == null ? null : entities.Where(p => !p.IsDeleted).ToEntitySet()) ?? new System.Data.Linq.EntitySet<T1>();
    }

    /// <summary>
    /// Filters exactly as the one-argument overload does, then records entityName in visibleBands
    /// when the filtered set has items.
    /// </summary>
    private static System.Data.Linq.EntitySet<T1> GetUnDeletedEntities<T1>(System.Data.Linq.EntitySet<T1> entities, string entityName, System.Collections.Generic.IList<string> visibleBands) where T1 : class, WinApp.Objects.IDeletableEntity
    {
        System.Data.Linq.EntitySet<T1> entity = GetUnDeletedEntities<T1>(entities);
        CombineBand(visibleBands, entityName, entity.Any());

        return entity;
    }

    /// <summary>
    /// Forwards every search field unchanged; how each field is matched is decided in
    /// PatientDAO.GetList.
    /// </summary>
    public static System.Collections.Generic.List<MelriRel.DataAccess.Entities.Patient> GetList(MelriRel.DataAccess.IDataContextWrapper dc, string firstName, string lastName, string SSN, System.Nullable<System.DateTime> birthday, string phone, string email, string gender)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetList(dc, firstName, lastName, SSN, birthday, phone, email, gender);
    }

    /// <summary>
    /// The context comes from the factory with true and is disposed by the using block. If the
    /// patient is missing, the method returns without submitting anything.
    /// </summary>
    public static void UpdateIsAdpoted(int patientID, bool isChecked)
    {
        using (MelriRel.DataAccess.IDataContextWrapper dc = WinApp.UICommon.L.Get<MelriRel.DataAccess.IDataContextWrapperFactory>().Create(true))
        {
            MelriRel.DataAccess.Entities.Patient p = GetSingle(dc, patientID);
            if (p == null)
            {
                return;
            }

            // The flag and its modified date are set together, and the timestamp is local time
            // from DateTime.Now.
            p.IsNoFamilyMember = isChecked;
            p.IsNoFamilyMemberModifiedDate = System.DateTime.Now;
            // Setting MainAuditedTable before the submit marks this change as an Edit audit of the
            // Patient table for the entity p.
            dc.MainAuditedTable = new Doddle.Linq.Audit.LinqToSql.MainAuditedTable()
            {
                TableType = typeof(MelriRel.DataAccess.Entities.Patient),
                Action = Doddle.Linq.Audit.AuditAction.Edit,
                Entity = p
            };
            dc.SubmitChanges(true);
        }
    }

    /// <summary>
    /// toLock defaults to false and is passed to the DAO as given; every caller in this class
    /// passes false or leaves the default.
    /// </summary>
    public static MelriRel.DataAccess.Entities.Patient GetSingle(MelriRel.DataAccess.IDataContextWrapper dc, int id, bool toLock = false)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetSingle(dc, id, toLock);
    }

    /// <summary>
    /// Get Patient
    /// </summary>
    public static System.Collections.Generic.List<WinApp.Objects.IDNameCodeDate> GetPatients(MelriRel.DataAccess.IDataContextWrapper dc, System.Collections.Generic.List<string> liFirstName, System.Collections.Generic.List<string> liLastName, System.Collections.Generic.List<System.DateTime> liBirthDay)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatients(dc, liFirstName, liLastName, liBirthDay);
    }

    /// <summary>
    /// Get Patient By Names
    /// </summary>
    public static System.Collections.Generic.List<WinApp.Objects.IDNameCodeDate> GetPatientList(MelriRel.DataAccess.IDataContextWrapper dc, System.Collections.Generic.List<string> liFirstName, System.Collections.Generic.List<string> liLastName, System.Collections.Generic.List<string> liChartNumber)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatientList(dc, liFirstName, liLastName, liChartNumber);
    }

    /// <summary>
    /// Builds a fresh DataContextWrapper(false) for each call, and this method never disposes it.
    /// </summary>
    public static MelriRel.DataAccess.Entities.Patient GetSingleByCode(string code)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetSingleByCode(new MelriRel.DataAccess.DataContextWrapper(false), code);
    }

    public static MelriRel.DataAccess.Entities.Patient GetSingleByCode(MelriRel.DataAccess.IDataContextWrapper dc, string code)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetSingleByCode(dc, code);
    }

    /// <summary>
    /// Get Single
    /// </summary>
    public static MelriRel.DataAccess.Entities.Patient GetSingleForCopy(MelriRel.DataAccess.DataContextWrapper dc, int id)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetSingleForCopy(dc, id);
    }

    /// <summary>
    /// Get ID, Name and Code only by id
    /// </summary>
    public static WinApp.Objects.IDNameCode GetSimpleOne(MelriRel.DataAccess.IDataContextWrapper dc, int id)
    {
        if (id <= 0)
        {
            return null;
        }
        MelriRel.DataAccess.Entities.Patient patient = GetSingle(dc, id, false);
        if (patient == null)
        {
            return null;
        }

        return new WinApp.Objects.IDNameCode() { ID = patient.ID, Name = patient.Name, Code = patient.Code };
    }

    /// <summary>
    /// Always passes true as the DAO's final argument; callers cannot choose that value through
    /// this method.
    /// </summary>
    public static MelriRel.DataAccess.Entities.PatientResponsibleParty AddOrUpdateResponsibleParty(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient patient, MelriRel.DataAccess.Enums.PatientResponsiblePartyTypes type, System.Nullable<int> rPGuarantorID, MelriRel.DataAccess.Entities.PatientFamilyMember familyMember)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.AddOrUpdateResponsibleParty(dc, patient, type, rPGuarantorID, familyMember, true);
    }

    /// <summary>
    /// Add(Insert)
    /// </summary>
    public static int Add(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.IReadOnlyList<int> userGroupIDs)
    {
        return Add(dc, entity, uploadDrFirst, null, WinApp.Enums.ValidationMessageType.ShowMessageAndThrow, userGroupIDs);
    }

    /// <summary>
    /// Add(Insert)
    /// </summary>
    /// <returns>Inserted ID</returns>
    public static int Add(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.List<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, WinApp.Enums.ValidationMessageType validationMessageType, System.Collections.Generic.IReadOnlyList<int> userGroupIDs)
    {
        return Add(dc, entity, uploadDrFirst, datas, validationMessageType, null, userGroupIDs);
    }
    
    /// <summary>
    /// Add(Insert)
    /// </summary>
    /// <returns>Inserted ID</returns>
    public static int Add(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas, WinApp.Enums.ValidationMessageType validationMessageType, System.Collections.Generic.IReadOnlyList<MelriRel.DataAccess.Entities.PatientHMAlert> alertList, System.Collections.Generic.IReadOnlyList<int> userGroupIds)
    {
        // The DAO insert runs first, and its returned ID is what this method returns. The
        // PatientHMProcessor save then receives the entity in two argument positions, and the
        // single SubmitChanges at the end persists whatever both steps left pending on dc.
        int patientID = MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.Instance.Add(dc, entity, uploadDrFirst, datas, validationMessageType);

        MelriRel.DataAccess.PatientHM.PatientHMProcessor hmProcessor = new MelriRel.DataAccess.PatientHM.PatientHMProcessor();
        hmProcessor.SaveOrUpdateHMRecord(entity, dc, entity, alertList, userGroupIds);

        dc.SubmitChanges();
        return patientID;
    }

    /// <summary>
    /// Routes through UpdateNewVersion with entityTypeID 0 and null alerts. The next overload,
    /// which takes alerts, calls Update directly.
    /// </summary>
    public int UpdateWithoutCustomFieldData(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, WinApp.Enums.ValidationMessageType validationMessageType, System.Collections.Generic.IReadOnlyList<int> userGroupIDs)
    {
        return UpdateNewVersion(dc, entity, uploadDrFirst, null, validationMessageType, 0, null, userGroupIDs);
    }

    public int UpdateWithoutCustomFieldData(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, WinApp.Enums.ValidationMessageType validationMessageType, System.Collections.Generic.IReadOnlyList<MelriRel.DataAccess.Entities.PatientHMAlert> alerts, System.Collections.Generic.List<int> userGroupIDs)
    {
        return Update(dc, entity, uploadDrFirst, null, validationMessageType, alerts, 0, userGroupIDs);
    }

    public int UpdateNewVersion(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.List<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> customFieldDatas, WinApp.Enums.ValidationMessageType validationMessageType, int entityTypeID, System.Collections.Generic.IReadOnlyList<MelriRel.DataAccess.Entities.PatientHMAlert> alerts, System.Collections.Generic.IReadOnlyList<int> userGroupIDs)
    {
        return Update(dc, entity, uploadDrFirst, customFieldDatas, validationMessageType, alerts, entityTypeID, userGroupIDs);    
    }

    public int UpdateNewVersion(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.List<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> customFieldDatas, WinApp.Enums.ValidationMessageType validationMessageType, int entityTypeID, System.Collections.Generic.List<int> userGroupIDs)
    {
        return UpdateNewVersion(dc, entity, uploadDrFirst, customFieldDatas, validationMessageType, entityTypeID, null, userGroupIDs);
    }

    /// <summary>
    /// Unlike Add, this never calls dc.SubmitChanges itself. Callers that need the DAO and
    /// PatientHMProcessor changes persisted must submit the context afterwards, for example through
    /// SubmitChanges below.
    /// </summary>
    public int Update(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, bool uploadDrFirst, System.Collections.Generic.IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> customFieldDatas, WinApp.Enums.ValidationMessageType validationMessageType, System.Collections.Generic.IReadOnlyList<MelriRel.DataAccess.Entities.PatientHMAlert> alerts, int entityTypeID, System.Collections.Generic.IReadOnlyList<int> userGroupIDs)
    {
        int patientID = MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.Update(dc, entity, uploadDrFirst, customFieldDatas, validationMessageType, entityTypeID);

        MelriRel.DataAccess.PatientHM.PatientHMProcessor hmProcessor = new MelriRel.DataAccess.PatientHM.PatientHMProcessor();
        hmProcessor.SaveOrUpdateHMRecord(entity, dc, entity, alerts, userGroupIDs);
        
        return patientID;
    }

    /// <summary>
    /// Fills in defaults: uploadDrFirst true, an empty custom field list rather than null,
    /// ShowMessageAndThrow, null alerts and entityTypeID 0.
    /// </summary>
    public int Update(MelriRel.DataAccess.IDataContextWrapper dc, MelriRel.DataAccess.Entities.Patient entity, System.Collections.Generic.List<int> userGroupIDs)
    {
        return Update(dc, entity, true, new System.Collections.Generic.List<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData>(), WinApp.Enums.ValidationMessageType.ShowMessageAndThrow, null, 0, userGroupIDs);
    }

    /// <summary>
    /// Delete
    /// </summary>
    public static void Delete(MelriRel.DataAccess.IDataContextWrapper dc, int id, bool uploadDrFirst, bool isDeletedByDrFirst = false)
    {
        MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.Delete(dc, id, uploadDrFirst, isDeletedByDrFirst);
    }

    /// <summary>
    /// Delete and send to drfirst
    /// </summary>
    public static void Delete(int id, bool uploadDrFirst)
    {
        // Creates a DataContextWrapper(true) just for this call and never disposes it here.
        MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.Delete(new MelriRel.DataAccess.DataContextWrapper(true), id, uploadDrFirst, false);
    }

    public static void Restore(int id, bool uploadDrFirst)
    {
        // Takes no context at all, so PatientDAO.Restore works out its own.
        MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.Restore(id, uploadDrFirst);
    }

    public static string GetPatientName(MelriRel.DataAccess.IDataContextWrapper dc, int id)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatientName(dc, id);
    }

    public static MelriRel.DataAccess.BizEntities.PersonNameCode GetPersonName(MelriRel.DataAccess.IDataContextWrapper dc, int id)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPersonName(dc, id);
    }

    public static string GetPatientName(int id)
    {
        // Same lookup as the overload above, but on a new DataContextWrapper(false) made for each
        // call.
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatientName(new MelriRel.DataAccess.DataContextWrapper(false), id);
    }

    public static System.Collections.Generic.List<WinApp.Objects.IDName> GetPatientListName(System.Collections.Generic.List<int> ids)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatientListName(ids);
    }

    public static WinApp.Objects.FilePathHtml GetPatientDetailHTMLInfo(int id)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetPatientDetailHTMLInfo(id);
    }

    public static string CombineDOBAgeSex(MelriRel.DataAccess.Entities.Patient patient)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.CombineDOBAgeSex(patient);
    }

    /// <summary>
    /// Submit Changes
    /// </summary>
    public static void SubmitChanges(MelriRel.DataAccess.IDataContextWrapper dc)
    {
        dc.SubmitChanges();
    }

    /// <summary>
    /// Save or Update Custom Field Data
    /// </summary>
    public void SaveOrUpdateCustomFieldData(int patientID, System.Collections.Generic.IList<WinApp.GeneralModules.DataAccess.Entities.CustomFieldData> datas)
    {
        if (patientID <= 0)
        {
            throw new System.ArgumentException("patientID");
        }

        MelriRel.DataAccess.DataContextWrapper dc = new MelriRel.DataAccess.DataContextWrapper(true);
        MelriRel.DataAccess.Entities.Patient obj = MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.GetSingle(dc, patientID, false);
        Audit(dc, obj, obj.ID, datas);
        dc.SubmitChanges();
    }

    /// <summary>
    /// A null or empty code array returns a new empty list without touching the database. Otherwise
    /// patients are joined to PersOrgs and kept when the PersOrg's Code is in the array, which LINQ
    /// to SQL turns into an IN list. Duplicate codes do not duplicate rows, and for example codes
    /// {"A", "B"} return the patients whose PersOrg code is A or B.
    /// </summary>
    public static System.Collections.Generic.IList<MelriRel.DataAccess.Entities.Patient> GetList(MelriRel.DataAccess.IDataContextWrapper dc, string[] patientCodes)
    {
        if (patientCodes == null || patientCodes.Length == 0)
        {
            return new System.Collections.Generic.List<MelriRel.DataAccess.Entities.Patient>();
        }

        return (
            from p in dc.Patients
            join per in dc.PersOrgs on p.PersOrgID equals per.ID
            where patientCodes.Contains(per.Code)
            select p
            ).ToList();
    }

    /// <summary>
    /// Audit view
    /// </summary>
    public static void AuditView(MelriRel.DataAccess.IDataContextWrapper dc, int patientID)
    {
        System.Data.IDbCommand cmd = new Doddle.Linq.Audit.LinqToSql.AuditRecord
        {
            Action = (byte)Doddle.Linq.Audit.AuditAction.View,
            AuditDate = System.DateTime.Now,
            EntityTable = typeof(MelriRel.DataAccess.Entities.Patient).Name,
            EntityTableKey = patientID.ToString(),
            UserName = WinApp.App.UserName
        }.CreateInsertCommand();

        // Each parameter is copied into a new SqlParameter with the same name and value, because
        // an ADO.NET SqlParameter cannot belong to two parameter collections at once. OfType keeps
        // only SqlParameter instances, so any other parameter type would be left out.
        dc.ExecuteNonQuery(cmd.CommandText, cmd.Parameters
            .OfType<System.Data.SqlClient.SqlParameter>()
            .Select(x => new System.Data.SqlClient.SqlParameter(x.ParameterName, x.Value))
            .ToArray());
    }

    /// <summary>
    /// The inner join means a patient whose PersOrgID matches no PersOrgs row counts as absent. The
    /// query selects only the ID, and Any() turns it into an existence check.
    /// </summary>
    public static bool Any(MelriRel.DataAccess.IDataContextWrapper dc, int patientID)
    {
        return (
            from p in dc.Patients
            join org in dc.PersOrgs on p.PersOrgID equals org.ID
            where p.ID == patientID
            select p.ID
            ).Any();
    }

    /// <summary>
    /// Forwards the code unchanged; how it is matched is decided in PatientDAO.ExistsByCode.
    /// </summary>
    public static bool ExistsByCode(MelriRel.DataAccess.IDataContextWrapper dc, string patientCode)
    {
        return MelriRel.DataAccess.Accessor.Dictionaries.PatientDAO.ExistsByCode(dc, patientCode);
    }
}

} // end of namespace MelriRel.BussinessManager.Dictionaries
