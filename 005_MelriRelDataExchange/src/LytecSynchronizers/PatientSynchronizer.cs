/*
 * Maps rows of an external patient table onto internal Patient records, as the patient-specific
 * part of a PersonOrgSynchronizer. GetInsideEntities pairs each external primary key with an
 * existing Patient, by a stored mapping record or else by matching the key to the patient's Code.
 * CopyProperties then fills each patient from its data row through the shared _globalCache. That
 * step reads providers and insurance companies from a per-batch LytecLocalCache, which
 * CreateLytecLocalCache loads in bulk for the whole table. CopyRefedEntityProperties resolves
 * patient code and patient type references for a whole batch at once, and Add and Update persist
 * through PatientMgr. After each batch and after the whole run, a patient upload through
 * PatientSenderHelper is queued on the thread pool so the sync itself does not wait for it.
 */
namespace MelriRel.DataExchange.LytecSynchronizers
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using DataAccess.Accessor.DrFirstTool;
    using BussinessManager.Configuration;
    using BussinessManager.Dictionaries;
    using BussinessManager.LytecSyncs;
    using DataAccess;
    using DataAccess.BizEntities;
    using DataAccess.Entities;
    using DataAccess.Enums;
    using DataAccess.FieldIDs;
    using DataAccess.LytecEntities;
    using DataAccess.SchedulerJob;
    using DataExchange.DrFirstDataExchanger;
    using WinApp.DataHelpers;
    using WinApp;
    using WinApp.DataAccess.Interfaces;
    using WinApp.Enums;
    using WinApp.GeneralModules.DataAccess.Entities;
    using WinApp.Objects;
    using WinApp.UICommon;
    /// <summary>
    /// Patient synchronizer; every hook below works on Patient and its PersOrg, insurance
    /// contracts, association and emergency contact.
    /// </summary>
    public class PatientSynchronizer : PersonOrgSynchronizer<Patient>
    {
        public PatientSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData)
        {
        }
        /// <summary>
        /// Used for mapping lookups in LytecEntityMgr and for each SetPropertyValue call, so all
        /// patient field mappings are looked up under the Patient type.
        /// </summary>
        internal override LytecEntityType EntityType => LytecEntityType.Patient;
        public override IList<Type> GetDependencies()
        {
            // One synchronizer type for each kind of entity a patient row refers to: facility,
            // employer, referring physician, insurer, attorney, patient code, patient type and
            // provider.
            return new List<Type>()
            {
                typeof(FacilitySynchronizer),
                typeof(EmployerSynchronizer),
                typeof(ReferringPhysicianSynchronizer),
                typeof(InsuranceCompanySynchronizer),
                typeof(AttorneySynchronizer),
                typeof(PatientCodeSynchronizer),
                typeof(PatientTypeSynchronizer),
                typeof(ProviderSynchronizer)
            };
        }
        /// <summary>
        /// Loads providers and insurance companies once for all rows in externalData.
        /// GetProviderNew and GetInsuranceCompanyNew can then match in memory instead of querying
        /// once per row.
        /// </summary>
        protected internal override LytecLocalCache CreateLytecLocalCache(IDataContextWrapper dc, LytecDataTable externalData)
        {
            return new LytecLocalCache()
            {
                Providers = this.GetProviders(dc, externalData),
                InsuranceCompanies = this.GetInsuranceCompanies(dc, externalData),
            };
        }

        /// <summary>
        /// Returns one InsideEntity per key, in input order. First it loads the mapping records and
        /// the patients whose Code equals a mapped EntityID. Example: key "P17" mapped to "1042"
        /// gives InsideEntity(patient 1042, "P17", "1042"). A key with no match is retried against
        /// patients whose Code is the key itself, and then both IDs are the key. The patient may
        /// still be null if neither lookup matches.
        /// </summary>
        internal override IList<InsideEntity<Patient>> GetInsideEntities(IDataContextWrapper dc, List<string> lytecPKIDs)
        {
            var lytecEntities = LytecEntityMgr.GetLytecEntities(dc, lytecPKIDs.ToArray(), this.EntityType);
            var patients = PatientMgr.GetList(dc, lytecEntities.Select(x => x.EntityID).ToArray()).ToList();
            // Null means the fallback list has not been loaded yet. It is filled on the first miss
            // and then reused, so the whole call makes at most one extra query.
            List<Patient> patientsBypatientsInfoIDs = null;

            var items = new List<InsideEntity<Patient>>();
            foreach (var lytecPKID in lytecPKIDs)
            {
                var insideEntityID = lytecEntities.FirstOrDefault(x => x.LytecEntityID == lytecPKID)?.EntityID;
                var patient = patients.FirstOrDefault(x => x.Code == insideEntityID);
                if (patient == null)
                {
                    patientsBypatientsInfoIDs = GetPatientsByLytecIDs(dc, lytecPKIDs, patientsBypatientsInfoIDs);
                    patient = patientsBypatientsInfoIDs.FirstOrDefault(x => x.Code == lytecPKID);
                    items.Add(new InsideEntity<Patient>(patient, lytecPKID, lytecPKID));
                }
                else
                {
                    items.Add(new InsideEntity<Patient>(patient, lytecPKID, insideEntityID));
                }
            }

            return items;
        }

        /// <summary>
        /// Returns the list it was given if that list is already loaded. Otherwise it runs one
        /// PatientMgr.GetList query with all the raw external keys, so a caller that keeps the
        /// result never repeats that query.
        /// </summary>
        private static List<Patient> GetPatientsByLytecIDs(IDataContextWrapper dc, List<string> lytecPKIDs, List<Patient> patientsByLytecIDs)
        {
            if (patientsByLytecIDs == null)
            {
                patientsByLytecIDs = PatientMgr.GetList(dc, lytecPKIDs.ToArray()).ToList();
            }

            return patientsByLytecIDs;
        }

        protected override void Add(IDataContextWrapper dc, Patient entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // Inserts through PatientMgr with the admin groups, reporting validation problems as
            // ValidationMessageType.Code. The lytecPKID and localCache parameters are not used
            // here.
            PatientMgr.Add(dc, entity, false, null, ValidationMessageType.Code, adminGroupIDs);
        }

        protected override void Update(IDataContextWrapper dc, Patient entity, IReadOnlyList<int> adminGroupIDs)
        {
            // Saves through PatientMgr.Instance.UpdateWithoutCustomFieldData with the same
            // validation message type and admin groups as Add.
            PatientMgr.Instance.UpdateWithoutCustomFieldData(dc, entity, true, ValidationMessageType.Code, adminGroupIDs);
        }

        /// <summary>
        /// Clears only reference links: patient code, patient type, the insurer on each existing
        /// contract, and every association link. Scalar fields and the contract objects themselves
        /// are left in place.
        /// </summary>
        protected override void DetachEntityRelationship(Patient insideEntity)
        {
            insideEntity.PatientCode = null;

            insideEntity.PatientType = null;
            insideEntity.PatientType = null;
            ClearInsurances(insideEntity);
            ClearAssociation(insideEntity);
        }

        /// <summary>
        /// Builds one bulk SQL statement that records the changed patients for the downstream
        /// upload, in place of any per-row inserts.
        /// </summary>
        protected sealed override string BuildWritingToDrFirstChangedEntitySql(IList<InsideEntityWrapper<Patient>> insideLytecEntities)
        {
            return RcopiaChangedEntityDAO.BuildInsertingBulkSqlForLytecPatient(insideLytecEntities);
        }

        /// <summary>
        /// Runs after each batch. The upload runs on a thread pool thread with no error callback,
        /// so the next batch starts without waiting for it.
        /// </summary>
        protected override void OnEachBatchComplete(string practiceConnectionString)
        {
            //调用rcopia
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                PatientSenderHelper.UploadInService(practiceConnectionString, null);
            });
        }

        protected override void OnComplete(string practiceConnectionString)
        {
            //调用rcopia
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                // Waits a random 100 to 499 ms first, because the upper bound of Random.Next is
                // exclusive.
                System.Threading.Thread.Sleep(new Random().Next(100, 500));
                PatientSenderHelper.UploadInService(practiceConnectionString, null);
            });
        }

        /// <summary>
        /// Order matters. PersOrg must exist before shared person data is copied into it, and
        /// TypeID and IsPerson are set last so no mapped field can overwrite them.
        /// </summary>
        protected override void CopyProperties(DcDataRow dc, Patient patient, LytecLocalCache localCache)
        {
            // Every patient that is copied is marked not deleted, so a row that matches a
            // soft-deleted patient brings that patient back.
            patient.IsDeleted = false;

            #region 基本信息
            // New patients have no PersOrg yet, so one is created before CopyPeopleBaseInformation
            // writes into it.
            if (patient.PersOrg == null) patient.PersOrg = new PersOrg();
            this.CopyPeopleBaseInformation(dc, patient.PersOrg, LytecPatientCoumn.Instance, localCache);//person、org共同部分

            // Fax is stored on the PersOrg, not on the Patient, unlike the other fields in this
            // block.
            base._globalCache.SetPropertyValue(patient.PersOrg, this.EntityType, x => x.Fax, dc, PatientFieldID.Fax, localCache);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.SSN, dc, PatientFieldID.SSN, localCache);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.Sex, dc, PatientFieldID.Sex, localCache, ConvertSex);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.Birthday, dc, PatientFieldID.Birthday, localCache);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.MaritalStatusID, dc, PatientFieldID.MaritalStatus, localCache, GetMaritalStatus);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.NewPatientDate, dc, PatientFieldID.NewPatientDate, localCache);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.LastVisitDate, dc, PatientFieldID.LastVisit, localCache);

            // GetRace and GetPreferredLanguageID are factories that return converters bound to the
            // global cache. The other converters are plain method groups.
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.RaceIDs, dc, PatientFieldID.Race, localCache, GetRace(base._globalCache));
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.IsHispanic, dc, PatientFieldID.Ethnicity, localCache, GetHispanic);
            base._globalCache.SetPropertyValue(patient, this.EntityType, x => x.PreferredLanguageID, dc, PatientFieldID.InterpreterLanguage, localCache, GetPreferredLanguageID(base._globalCache));
            #endregion

            // Insurances, then association, then emergency contact; each creates its sub-object
            // only if missing and may drop it again when nothing was filled.
            this.CopyInsurances(dc, patient, localCache);
            this.CopyAssociation(dc, patient, localCache);

            this.EmergencyContact(dc, patient, localCache);
            // Forced after all copying, so every synchronized PersOrg ends up as a person with
            // this fixed type ID whatever the row held.
            patient.PersOrg.TypeID = 4;
            patient.PersOrg.IsPerson = true;
        }

        /// <summary>
        /// A null external value is passed on as a null string; the result is always the ID of
        /// whatever type LytecHispanicType returns.
        /// </summary>
        private static int GetHispanic(DcValueMapping lytecValue)
        {
            var hispanicType = LytecHispanicType.GetHispanicType(lytecValue.LytecValue?.ToString());
            return hispanicType.ID;
        }

        /// <summary>
        /// Splits the external value on '^', drops blank parts and maps each code through the Race
        /// value mapping. Codes with no mapping are skipped, and the internal values are joined
        /// with commas. Example: "2^^5" gives ["2","5"]; if "2" maps to "A" and "5" is unmapped,
        /// the result is "A". A null value gives an empty string.
        /// </summary>
        private static Func<DcValueMapping, string> GetRace(LytecGlobalCache globalCache)
        {
            return
            lytecValue =>
            {
                var stringBuilder = new System.Text.StringBuilder();
                var lytecRaceIDs = lytecValue.LytecValue?.ToString().Split('^').Where(x => !StringHelper.IsBlank(x)).ToList();
                foreach (var lytecRaceID in lytecRaceIDs ?? new List<string>())
                {
                    var median = globalCache.GetLytecValueMapping(PatientFieldID.Race, lytecRaceID);
                    if (median != null)
                    {
                        stringBuilder.Append(median.InsideValue + ",");
                    }
                }

                return stringBuilder.ToString().TrimEnd(',');
            };
        }

        /// <summary>
        /// Returns null when the language code has no mapping or maps to a blank value. Otherwise
        /// it looks up a PreferredLanguage by name, ignoring whitespace, in the row's data context,
        /// and returns null if no language has that name.
        /// </summary>
        private static Func<DcValueMapping, int?> GetPreferredLanguageID(LytecGlobalCache globalCache)
        {
            return
            lytecValue =>
            {
                var lytecPreferredLanguageID = globalCache.GetLytecValueMapping(PatientFieldID.InterpreterLanguage, lytecValue.LytecValue?.ToString());
                if (StringHelper.IsBlank(lytecPreferredLanguageID?.InsideValue))
                {
                    return null;
                }

                var preferredLanguage =
                    PreferredLanguageMgr.GetSingleByWhiteSpaceInsensitiveName(lytecValue.Dc, lytecPreferredLanguageID?.InsideValue);
                return preferredLanguage?.ID;
            };
        }

        /// <summary>
        /// Resolves patient code and patient type for the whole batch with one lookup per reference
        /// type instead of one per row. An empty or null batch does nothing.
        /// </summary>
        protected override void CopyRefedEntityProperties(
            IDataContextWrapper dc,
            IList<InsideEntityWrapper<Patient>> insideLytecEntities)
        {
            if (insideLytecEntities == null || insideLytecEntities.Count == 0)
            {
                return;
            }

            // Columns come from the first wrapper's table only, so all wrappers in a batch are
            // taken to share one DataTable.
            var columns = insideLytecEntities[0].DataRow.Table.Columns;
            this.SetRefedEntityPropertyCore(dc, insideLytecEntities, columns, PatientFieldID.PatientCode, LytecEntityType.PatientCode, dc.PatientCodes, p => p.PatientCode);
            this.SetRefedEntityPropertyCore(dc, insideLytecEntities, columns, PatientFieldID.PatientType, LytecEntityType.PatientType, dc.PatientTypes, p => p.PatientType);
        }

        /// <summary>
        /// Collects each patient's non-blank external ID from the mapped column, resolves all IDs
        /// in one call, and then sets the matched entity. The target property is the one named by
        /// the setter expression, set through reflection. A patient whose ID does not resolve keeps
        /// its current value.
        /// </summary>
        private void SetRefedEntityPropertyCore<TRefEntity>(
            IDataContextWrapper dc,
            IList<InsideEntityWrapper<Patient>> insideEntities,
            DataColumnCollection columns,
            PatientFieldID fieldID,
            LytecEntityType lytecEntityType,
            IQueryable<TRefEntity> refedEntities,
            System.Linq.Expressions.Expression<Func<Patient, TRefEntity>> setter)
            where TRefEntity : class, IIDEntity
        {
            // A blank column name, or one missing from the table, collects nothing, and the
            // property stays unchanged for every patient.
            var cellName = _globalCache.GetLytecColumnName(fieldID);
            ////先批量请求数据
            Dictionary<Patient, string> patient_LytecEntityIDs = new Dictionary<Patient, string>();
            foreach (var insideEntity in insideEntities.Where(x => x.DataRow != null))
            {
                if (!StringHelper.IsBlank(cellName) && columns.Contains(cellName))
                {
                    var cellValue = insideEntity.DataRow[cellName];
                    // DBNull.Value.ToString() is empty, so database nulls count as blank and are
                    // skipped.
                    if (cellValue != null && !StringHelper.IsBlank(cellValue.ToString()))
                    {
                        // Keyed by Patient, so the same entity in two wrappers makes
                        // Dictionary.Add throw ArgumentException.
                        patient_LytecEntityIDs.Add(insideEntity.Entity, cellValue.ToString());
                    }
                }
            }

            //匹配得到的值
            if (patient_LytecEntityIDs.Count > 0)
            {
                // One lookup for every collected ID; each result pairs a LytecEntityID with the
                // RefEntity it maps to.
                var codeEntityInfos = Utility.GetEntityCore<TRefEntity>(dc, lytecEntityType, refedEntities, patient_LytecEntityIDs.Select(x => x.Value).ToArray());
                foreach (var keyValue in patient_LytecEntityIDs)
                {
                    // The setter must be a plain property access such as p => p.PatientCode. Any
                    // other expression makes the MemberExpression or PropertyInfo cast yield null,
                    // and the SetValue call then throws.
                    if (codeEntityInfos.Select(x => x.LytecEntityID).Contains(keyValue.Value))
                    {
                        (((setter.Body as System.Linq.Expressions.MemberExpression)
                            .Member) as System.Reflection.PropertyInfo)
                            .SetValue(
                                keyValue.Key,
                                codeEntityInfos.First(x => x.LytecEntityID == keyValue.Value).RefEntity);
                    }
                }
            }
        }

        /// <summary>
        /// The raw external value goes to LytectMaritalStatus unchanged; a null result leaves
        /// MaritalStatusID null.
        /// </summary>
        private static int? GetMaritalStatus(DcValueMapping lytecValue)
        {
            return LytectMaritalStatus.GetMaritalStatus(lytecValue.LytecValue);
        }

        /// <summary>
        /// Creates the primary emergency contact if it is missing and copies name, notes and phone
        /// into it. If all of these stay at their defaults the contact is removed, so patients
        /// without emergency data do not get an empty contact.
        /// </summary>
        private void EmergencyContact(DcDataRow dc, Patient patient, LytecLocalCache localCache)
        {
            //紧急联系人
            if (patient.PrimaryEmergencyContact == null)
            {
                patient.PrimaryEmergencyContact = SimpleContact.CreateInstance();
            }

            var contact = patient.PrimaryEmergencyContact;
            base._globalCache.SetPropertyValue(contact, this.EntityType, x => x.Name, dc, PatientFieldID.EmergencyContact1Name, localCache);
            base._globalCache.SetPropertyValue(contact, this.EntityType, x => x.Notes, dc, PatientFieldID.EmergencyContact1Notes, localCache);
            base._globalCache.SetPropertyValue(contact, this.EntityType, x => x.Phone, dc, PatientFieldID.EmergencyContact1Phone, localCache);
            if (patient.PrimaryEmergencyContact != null && patient.PrimaryEmergencyContact.IsDefaultValues)
            {
                patient.PrimaryEmergencyContact = null;
            }
        }

        /// <summary>
        /// Fills the primary, secondary and tertiary contract slots, each with its own set of field
        /// IDs from InsuranceContractFieldID.
        /// </summary>
        private void CopyInsurances(DcDataRow dc, Patient patient, LytecLocalCache localCache)
        {
            this.CopyInsuranceContract(dc, patient, InsuranceContractFieldID.GetFirst(), localCache, p => p.PrimaryInsuranceContract);
            this.CopyInsuranceContract(dc, patient, InsuranceContractFieldID.GetSecond(), localCache, p => p.SecondaryInsuranceContract);
            this.CopyInsuranceContract(dc, patient, InsuranceContractFieldID.GetThird(), localCache, p => p.TertiaryInsuranceContract);
        }

        /// <summary>
        /// Removes only the insurer link on each existing contract; the contracts and their other
        /// fields are kept.
        /// </summary>
        private void ClearInsurances(Patient patient)
        {
            if (patient.PrimaryInsuranceContract != null)
            {
                patient.PrimaryInsuranceContract.InsuranceCompany = null;
            }

            if (patient.SecondaryInsuranceContract != null)
            {
                patient.SecondaryInsuranceContract.InsuranceCompany = null;
            }

            if (patient.TertiaryInsuranceContract != null)
            {
                patient.TertiaryInsuranceContract.InsuranceCompany = null;
            }
        }

        /// <summary>
        /// Reads the slot through the compiled getter and writes it through a setter built from the
        /// same expression, creating an empty contract when the slot is null. All fields are then
        /// copied into that contract.
        /// </summary>
        private void CopyInsuranceContract(DcDataRow dc, Patient internalPatient, InsuranceContractFieldID fieldID, LytecLocalCache localCache, System.Linq.Expressions.Expression<Func<Patient, InsuranceContract>> insuranceContractGetter)
        {
            var insuranceContractSetter = DynamicPropertyHelper.CreateSetter(insuranceContractGetter);
            if (insuranceContractGetter.Compile()(internalPatient) == null)
            {
                insuranceContractSetter(internalPatient, new InsuranceContract());
            }

            var dto = insuranceContractGetter.Compile()(internalPatient);
            // GetInsuranceCompanyNew matches against the batch's local cache when it has one,
            // otherwise it queries.
            _globalCache.SetPropertyValue(dto, EntityType, i => i.InsuranceCompany, dc, fieldID.Company, localCache, GetInsuranceCompanyNew);
            _globalCache.SetPropertyValue(dto, EntityType, i => i.ContractNumber, dc, fieldID.ContractID, localCache, null, (ins, p) => ins.ContractNumber = p);
            _globalCache.SetPropertyValue(dto, EntityType, i => i.GroupName, dc, fieldID.GroupName, localCache);
            _globalCache.SetPropertyValue(dto, EntityType, i => i.EffectiveDateStart, dc, fieldID.Start, localCache);
            _globalCache.SetPropertyValue(dto, EntityType, i => i.EffectiveDateEnd, dc, fieldID.End, localCache);
            _globalCache.SetPropertyValue(dto, EntityType, i => i.AcceptAssignment, dc, fieldID.AcceptAssignment, localCache, GetAcceptAssignment, (ins, p) => ins.AcceptAssignment = p);
            // GetRelationship only recognises "01". The old relationship is saved so any other
            // value keeps it. Example: stored ID 3 and row value "02" give null, which is restored
            // to 3; "01" sets Spouse.ID.
            var tempRelationship = dto.RelationshipID;
            _globalCache.SetPropertyValue(dto, EntityType, i => i.RelationshipID, dc, fieldID.Relationship, localCache, GetRelationship, (ins, p) => ins.RelationshipID = p);
            if (!dto.RelationshipID.HasValue)
            {
                dto.RelationshipID = tempRelationship;
            }
        }

        /// <summary>
        /// Same pattern as the emergency contact: create the association if missing, copy each
        /// link, then remove it if everything is still default.
        /// </summary>
        private void CopyAssociation(DcDataRow dc, Patient patient, LytecLocalCache localCache)
        {
            //PatientAssociation                                            
            if (patient.PatientAssociation == null)
            {
                patient.PatientAssociation = new PatientAssociation();
            }

            var association = patient.PatientAssociation;
           
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.Provider, dc, PatientFieldID.AssociationProviderName, localCache, GetProviderNew, (pa, p) => pa.Provider = p);
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.ReferringPhysician, dc, PatientFieldID.AssociationRefPhysicianName, localCache, GetReferringPhysician, (pa, p) => pa.ReferringPhysician = p);
            // PCP is resolved with the referring physician lookup, so PCP and referring physician
            // come from the same set of entities.
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.PCP, dc, PatientFieldID.AssociationPCPName, localCache, GetReferringPhysician, (pa, p) => pa.PCP = p);
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.LastSeenByPCP, dc, PatientFieldID.AssociationLastSeenByPCP, localCache);
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.Facility, dc, PatientFieldID.AssociationFacilityName, localCache, GetFacility, (pa, p) => pa.Facility = p);
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.Attorney, dc, PatientFieldID.AssociationAttorneyName, localCache, GetAttorney, (pa, p) => pa.Attorney = p);
            _globalCache.SetPropertyValue(association, this.EntityType, p => p.Employer, dc, PatientFieldID.AssociationEmployerName, localCache, GetEmployer, (pa, p) => pa.Employer = p);

            if (patient.PatientAssociation != null && patient.PatientAssociation.IsDefaultValues)
            {
                patient.PatientAssociation = null;
            }
        }

        /// <summary>
        /// Also clears both pharmacy links, which CopyAssociation never sets, so detaching removes
        /// pharmacies that the copy does not restore.
        /// </summary>
        private void ClearAssociation(Patient patient)
        {
            if (patient.PatientAssociation != null)
            {
                var pa = patient.PatientAssociation;
                pa.Provider = null;
                pa.ReferringPhysician = null;
                pa.PCP = null;
                pa.Facility = null;
                pa.Attorney = null;
                pa.Employer = null;
                pa.Pharmacy = null;
                pa.SecondPharmacy = null;
            }
        }

        /// <summary>
        /// Per-value lookup, used only when the local cache has no insurer list. The external
        /// entity type comes from the PatientFieldID that the mapping carries.
        /// </summary>
        private InsuranceCompany GetInsuranceCompany(DcValueMapping lytecValue)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<InsuranceCompany>(
                 lytecValue, ((PatientFieldID)lytecValue.FieldID).EntityType, lytecValue.Dc.InsuranceCompanies);
        }

        private Provider GetProvider(DcValueMapping dcValueMapping)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<Provider>(
                dcValueMapping, ((PatientFieldID)dcValueMapping.FieldID).EntityType, dcValueMapping.Dc.Providers);
        }
        /// <summary>
        /// True only when the trimmed value is exactly "1"; null, blank or any other value gives
        /// false.
        /// </summary>
        private bool GetAcceptAssignment(DcValueMapping dcValueMapping)
        {
            return dcValueMapping.LytecValue?.ToString().Trim() == "1";
        }
        /// <summary>
        /// Only "01" maps, to the spouse relationship; every other value gives null, and
        /// CopyInsuranceContract treats null as keeping the previous relationship.
        /// </summary>
        private int? GetRelationship(DcValueMapping dcValueMapping)
        {
            var lytecAccountMedicaidType = dcValueMapping.LytecValue?.ToString()?.Trim();
            if (lytecAccountMedicaidType == "01")
            {
                return RelationshipEntity.Spouse.ID;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// If the local cache has a provider list, the trimmed value is matched only there. A miss
        /// returns null and does not fall back to the database; the query runs only when no list is
        /// cached.
        /// </summary>
        private Provider GetProviderNew(DcValueMapping dcValueMapping)
        {
            if (dcValueMapping?.LocalCache?.Providers != null)
            {
                var lytecProviderID = dcValueMapping.LytecValue?.ToString().Trim();
                return dcValueMapping.LocalCache?.Providers?.FirstOrDefault(x => x.LytecEntityID == lytecProviderID)?.InsideEntity;
            }

            return this.GetProvider(dcValueMapping);
        }

        /// <summary>
        /// Same rule as GetProviderNew: a cached list is authoritative, and a miss in it gives null
        /// rather than a query.
        /// </summary>
        private InsuranceCompany GetInsuranceCompanyNew(DcValueMapping dcValueMapping)
        {
            if (dcValueMapping?.LocalCache?.InsuranceCompanies != null)
            {
                var lytecInsuranceCompanyID = dcValueMapping.LytecValue?.ToString().Trim();
                return dcValueMapping.LocalCache?.InsuranceCompanies?.FirstOrDefault(x => x.LytecEntityID == lytecInsuranceCompanyID)?.InsideEntity;
            }
            
            return this.GetInsuranceCompany(dcValueMapping);
        }

        /// <summary>
        /// Collects the provider IDs from the association provider column of every row and resolves
        /// them with one bulk query.
        /// </summary>
        private IReadOnlyList<InsideEntityLytecEntityID<Provider>> GetProviders(IDataContextWrapper dc, LytecDataTable dataTable)
        {
            var lytecIDs = _globalCache.GetCellValues(dataTable, PatientFieldID.AssociationProviderName);
            return DataAccess.LytecEntities.Utility.GetEntities<Provider>(
                dc, lytecIDs.ToArray(), LytecEntityType.Provider, dc.Providers);
        }

        private IReadOnlyList<InsideEntityLytecEntityID<InsuranceCompany>> GetInsuranceCompanies(
            IDataContextWrapper dc,
            LytecDataTable dataTable)
        {
            // Merges the company columns of all three slots, and Distinct sends each insurer ID
            // once even when it appears in several slots or rows.
            var lytecIDs = _globalCache.GetCellValues(dataTable, InsuranceContractFieldID.GetFirst().Company).ToList();
            lytecIDs.AddRange(_globalCache.GetCellValues(dataTable, InsuranceContractFieldID.GetSecond().Company));
            lytecIDs.AddRange(_globalCache.GetCellValues(dataTable, InsuranceContractFieldID.GetThird().Company));
            return DataAccess.LytecEntities.Utility.GetEntities<InsuranceCompany>(
                dc, lytecIDs.Distinct().ToArray(), LytecEntityType.InsuranceCompany, dc.InsuranceCompanies);
        }

        private Employer GetEmployer(DcValueMapping lytecValue)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<Employer>(
                lytecValue, ((PatientFieldID)lytecValue.FieldID).EntityType, lytecValue.Dc.Employers);
        }

        private Attorney GetAttorney(DcValueMapping lytecValue)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<Attorney>(
                lytecValue, ((PatientFieldID)lytecValue.FieldID).EntityType, lytecValue.Dc.Attorneys);
        }

        private Facility GetFacility(DcValueMapping lytecValue)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<Facility>(
                lytecValue, ((PatientFieldID)lytecValue.FieldID).EntityType, lytecValue.Dc.Facilities);
        }

        /// <summary>
        /// Serves both the referring physician and the PCP fields, taking the external entity type
        /// from whichever PatientFieldID the mapping carries.
        /// </summary>
        private ReferringPhysician GetReferringPhysician(DcValueMapping lytecValue)
        {
            return DataAccess.LytecEntities.Utility.GetEntityCore<ReferringPhysician>(
                lytecValue, ((PatientFieldID)lytecValue.FieldID).EntityType, lytecValue.Dc.ReferringPhysicians);
        }

        /// <summary>
        /// Like OnComplete but with a 300 to 499 ms delay, and errors from the upload are passed to
        /// a callback rather than left unhandled.
        /// </summary>
        private void UploadToDrFirst(string practiceConnectionString)
        {
            //调用rcopia
            System.Threading.ThreadPool.QueueUserWorkItem(state =>
            {
                System.Threading.Thread.Sleep(new Random().Next(300, 500));
                PatientSenderHelper.UploadInService(practiceConnectionString, ex =>
                {
                    // The exception is logged at debug level with an empty message, and nothing is
                    // logged if no ILytecLogger is registered.
                    L.Get<ILytecLogger>()?.Debug(ex, "");
                });
            });
        }
    }
}
