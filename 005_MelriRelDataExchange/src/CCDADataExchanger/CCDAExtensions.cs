/*
 * Converts between the application's patient entities and the BelneTor.CCDA document objects in
 * both directions: To* methods on entities build CCDA objects for export, and To* methods on CCDA
 * objects build unsaved entities for import. Import paths resolve lookup data such as procedure
 * and diagnosis codes, lab names, providers, allergies, medications and routes from
 * caller-supplied lists or the data context, and create new records when nothing matches; some of
 * these are added to the context or submitted straight away. The caller-owned lists
 * liProcedureCode, liDiagnosisCode, labNames and createdProviders act as caches shared across
 * calls, so a record created for one imported entry can be reused by later ones. Dates are
 * exported as yyyyMMdd strings and read back mostly through GetDateTimeExact, usually falling back
 * to the current time when nothing parses.
 */
using MelriRel.DataAccess.ModuleHelpers;
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using System.Text.RegularExpressions;
using MelriRel.DataAccess.BizEntities;
using WinApp.Editors.DXUtil;
using WinApp.Editors;
using System.Data.Linq;
using DevExpress.XtraRichEdit;
using MelriRel.DataAccess.Extensions;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using WinApp;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.BussinessManager.Guides;
using CodeSystemType = BelneTor.CCDA.CodeSystemType;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public static class CCDAExtensions
    {
        internal const string US = "US";
        /// <summary>
        /// PENDING and PENDING_ORDER are written by ToCarePlan(PatientOrder) as the status and plan
        /// type, and ToPatientOrder tests the same two values to decide whether an imported care
        /// plan becomes an order, so changing either string changes both directions.
        /// </summary>
        private const string PENDING = "pending";
        private const string PENDING_ORDER = "Pending Order";

        /// <summary>
        /// Builds an unsaved assessment from an imported functional status entry. The date comes
        /// from GetDateTime, which falls back to the current time when effectiveTime is blank or
        /// unparseable, and Text is copied into both Description and Name.
        /// </summary>
        public static MelriRel.DataAccess.Entities.PatientClinicalAssessment ToPatientClinicalAssessment(this BelneTor.CCDA.FunctionalStatus functionalStatus)
        {
            Guard.ArgumentNotNull(functionalStatus, "functionalStatus");

            var pca = new PatientClinicalAssessment();
            pca.ClinicalAssessmentDate = GetDateTime(functionalStatus.effectiveTime);
            pca.Description = functionalStatus.Text;
            pca.ClinicalAssessmentType = GetPatientCAType(functionalStatus.Type);
            // GetPatientCAType passes unrecognised type text through unchanged, so only an empty
            // or null Type reaches this default; a non-empty unknown value such as Other is stored
            // as it is.
            if (string.IsNullOrEmpty(pca.ClinicalAssessmentType))
            {
                pca.ClinicalAssessmentType = ((int)CA_Type.Functional_Status).ToString();
            }
            pca.Name = functionalStatus.Text;
            return pca;
        }

        /// <summary>
        /// Maps the CCDA type word to the enum value as a string, ignoring case: cognitive gives
        /// the Cognitive_status number, FUNCTIONAL gives the Functional_Status number, and any
        /// other text, including null, is returned unchanged.
        /// </summary>
        private static string GetPatientCAType(string status)
        {
            if (StringHelper.EqualsIgnoreCase("Cognitive", status))
            {
                return ((int)CA_Type.Cognitive_status).ToString();
            }
            if (StringHelper.EqualsIgnoreCase("Functional", status))
            {
                return ((int)CA_Type.Functional_Status).ToString();
            }
            return status;
        }

        /// <summary>
        /// Exports an assessment as a functional status. The id joins the FunctionalStatus_ prefix
        /// with the row ID, the text is taken from ResultName rather than Name, a fixed code and
        /// the completed status are written, and effectiveTime stays unset when there is no
        /// assessment date.
        /// </summary>
        public static BelneTor.CCDA.FunctionalStatus ToFunctional(this PatientClinicalAssessment pca)
        {
            var fun = new BelneTor.CCDA.FunctionalStatus();
            fun.id = "FunctionalStatus_" + pca.ID.ToString();
            fun.Text = pca.ResultName;
            fun.code = "105504002";
            fun.Status = "completed";
            if (pca.ClinicalAssessmentDate.HasValue)
            {
                fun.effectiveTime = pca.ClinicalAssessmentDate.Value.ToString("yyyyMMdd");
            }
            fun.Type = "Functional";
            return fun;
        }

        /// <summary>
        /// Same shape as ToFunctional but typed Cognitive and without the fixed code; it uses the
        /// same FunctionalStatus_ id prefix as ToFunctional.
        /// </summary>
        public static BelneTor.CCDA.FunctionalStatus ToCognitive(this PatientClinicalAssessment pca)
        {
            var fun = new BelneTor.CCDA.FunctionalStatus();
            fun.id = "FunctionalStatus_" + pca.ID.ToString();
            fun.Text = pca.ResultName;
            fun.Status = "completed";
            if (pca.ClinicalAssessmentDate.HasValue)
            {
                fun.effectiveTime = pca.ClinicalAssessmentDate.Value.ToString("yyyyMMdd");
            }
            fun.Type = "Cognitive";
            return fun;
        }

        /// <summary>
        /// Exports a clinical encounter. patientCE must not be null, while a null practice just
        /// leaves address and location empty. isFromProblem is "0" here and "1" in the
        /// PatientProblem overload, marking which kind of entity the encounter was built from.
        /// </summary>
        public static BelneTor.CCDA.Encounter ToEncounter(this PatientClinicalEncounter patientCE, Practice practice)
        {
            Guard.ArgumentNotNull(patientCE, "patientCE");

            var encounter = new BelneTor.CCDA.Encounter();
            encounter.visitID = patientCE.ID.ToString();
            encounter.id = "encounter_" + patientCE.ID.ToString();
            encounter.isFromProblem = "0";

            // The code is chosen by priority: CPT code first, then SNOMED code, then the generic
            // Code field, which is labelled with the CPT code system. When all three are blank, or
            // there is no procedure code at all, the code fields stay unset.
            if (patientCE.ProcedureCode != null)
            {
                if (!StringHelper.IsBlank(patientCE.ProcedureCode.CPTCode))
                {
                    encounter.cptCodes = patientCE.ProcedureCode.CPTCode;
                    encounter.cptText = patientCE.ProcedureCode.Description;
                    encounter.codeSystem = CodeSystemType.CPT.OID;
                    encounter.codeSystemName = CodeSystemType.CPT.Name;
                }
                else if (!StringHelper.IsBlank(patientCE.ProcedureCode.SnomedCode))
                {
                    encounter.cptCodes = patientCE.ProcedureCode.SnomedCode;
                    encounter.cptText = patientCE.ProcedureCode.Description;
                    encounter.codeSystem = CodeSystemType.SNOMEDCT.OID;
                    encounter.codeSystemName = CodeSystemType.SNOMEDCT.Name;
                }
                else if (!StringHelper.IsBlank(patientCE.ProcedureCode.Code))
                {
                    encounter.cptCodes = patientCE.ProcedureCode.Code;
                    encounter.cptText = patientCE.ProcedureCode.Description;
                    encounter.codeSystem = CodeSystemType.CPT.OID;
                    encounter.codeSystemName = CodeSystemType.CPT.Name;
                }
            }
            // GetEffetiveTime formats the first non-null date as yyyyMMdd, so a missing start or
            // end date falls back to the record's modification date, and both stay null only when
            // that is missing too.
            encounter.effectiveTimeLow = GetEffetiveTime(patientCE.ClinicalEncounterDateFrom, patientCE.ModifiedDate);
            encounter.effectiveTimeHigh = GetEffetiveTime(patientCE.ClinicalEncounterDateTo, patientCE.ModifiedDate);

            //practice
            encounter.encounteraddress = practice != null ? practice.ToAddress() : null;
            // The location is the address name, which SetAddressProperties takes from the
            // practice's FullTitle; the null-conditional keeps it null when no practice was given.
            encounter.encounterlocation = encounter.encounteraddress?.name;


            //provider
            var pp = patientCE.Provider?.ToAssignedPerson(patientCE.Patient);
            // The provider is exported through ToAssignedPerson, giving a providerid built from
            // the patient code and provider ID; it is the only care team member added here.
            if (pp != null)
            {
                encounter.careTeamObj.Add(pp);
            }

            return encounter;
        }

        /// <summary>
        /// Imports an encounter into an unsaved PatientClinicalEncounter. The procedure code is
        /// resolved from the encounter's diagnosis code and name under its code system, reusing or
        /// extending liProcedureCode, and is attached only if it validates. careTeams must not be
        /// null, because GetProvider copies it into a list, and createdProviders collects providers
        /// made during the import.
        /// </summary>
        public static PatientClinicalEncounter ToPatientClinicalEncounter(this BelneTor.CCDA.Encounter encounter, IDataContextWrapper dc, IList<ProcedureCode> liProcedureCode, IList<BelneTor.CCDA.AssignedPerson> careTeams, IList<Provider> createdProviders)
        {
            Guard.ArgumentNotNull(encounter, "encounter");

            var patientCE = new PatientClinicalEncounter();
            var pc = GetProcedureCode(dc, encounter.codeSystem, encounter.diagnosisCode, encounter.diagnosisName, liProcedureCode);
            if (pc != null && pc.Validate(dc).IsValid)
            {
                patientCE.ProcedureCode = pc;
            }

            //Effective dates 
            //Effective times less than 8 character, assign 1 for day and month
            if (encounter.effectiveTimeHigh.Length > 12)
            {
                // Values longer than 12 characters go through ConvertDateTime, which keeps only
                // the first eight digits as year, month and day and drops any time part; shorter
                // ones go through GetDateTime, which parses the whole string and uses the current
                // time on failure. effectiveTimeHigh must not be null here because its Length is
                // read.
                patientCE.ClinicalEncounterDateFrom = ConvertDateTime(encounter.effectiveTimeLow);
                patientCE.ClinicalEncounterDateTo = ConvertDateTime(encounter.effectiveTimeHigh);
            }
            else
            {
                patientCE.ClinicalEncounterDateFrom = GetDateTime(encounter.effectiveTimeLow);
                patientCE.ClinicalEncounterDateTo = GetDateTime(encounter.effectiveTimeHigh);
            }
            //provider
            patientCE.Provider = GetProvider(encounter, dc, careTeams, createdProviders);

            //clinical notes
            patientCE.DescriptionEncounter = encounter.cptText;
            return patientCE;
        }

        /// <summary>
        /// Returns the provider for the first care team member that resolves to one, checking the
        /// document-level careTeams before the encounter's own careTeamObj. The other GetProvider
        /// overload may create a provider from a non-blank name, so the first such member can yield
        /// a new record even when a later member would match an existing one.
        /// </summary>
        private static Provider GetProvider(BelneTor.CCDA.Encounter encounter, IDataContextWrapper dc, IList<BelneTor.CCDA.AssignedPerson> careTeams, IList<Provider> createdProviders)
        {
            List<BelneTor.CCDA.AssignedPerson> allAssignedPersons = new List<BelneTor.CCDA.AssignedPerson>();
            allAssignedPersons.AddRange(careTeams);
            if (encounter.careTeamObj != null)
            {
                allAssignedPersons.AddRange(encounter.careTeamObj);
            }
            for (int i = 0; i < allAssignedPersons.Count; i++)
            {
                var p = allAssignedPersons[i];
                var provider = GetProvider(dc, p.providerid, p.givenName, p.familyName, createdProviders);
                if (provider != null)
                {
                    return provider;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the first eight characters as yyyyMMdd and returns a date-only value. Shorter
        /// input gets 0101 appended, so a four-digit year becomes the first of January and a
        /// six-digit year and month becomes the first of that month; longer input has the rest
        /// ignored. Null or empty input returns null, and month or day digits outside the calendar
        /// make the DateTime constructor throw.
        /// </summary>
        private static DateTime? ConvertDateTime(string date)
        {
            if (string.IsNullOrEmpty(date))
            {
                return null;
            }
            if (date.Length < 8)
            {
                date += "0101";
            }
            int year = NumericHelper.GetInt(date.Substring(0, 4));
            int month = NumericHelper.GetInt(date.Substring(4, 2));
            int day = NumericHelper.GetInt(date.Substring(6, 2));
            return new DateTime(year, month, day);
        }

        #region Familly History

        /// <summary>
        /// Imports one family member; an entry with no name returns null, so callers have to skip
        /// nulls. Sex is looked up by display name, and the relationship by name, ignoring case,
        /// against the constant relationship list, where an unknown name leaves RelationshipID
        /// null.
        /// </summary>
        public static PatientFamilyMember ToPatientFamilyMember(this BelneTor.CCDA.FamilyMemberHistory familyMemberHistory)
        {
            Guard.ArgumentNotNull(familyMemberHistory, "familyMemberHistory");

            if (string.IsNullOrEmpty(familyMemberHistory.name))
            {
                return null;
            }
            PatientFamilyMember member = new PatientFamilyMember();
            member.Name = familyMemberHistory.name;
            if (!string.IsNullOrEmpty(familyMemberHistory.sexDisplayName))
            {
                var sex = SexEntity.GetByName(familyMemberHistory.sexDisplayName);
                member.Sex = (byte)sex;
            }
            if (!string.IsNullOrEmpty(familyMemberHistory.relationship))
            {
                var r = ConstantList.FamilyRelationshipsInCode.FirstOrDefault(p => p.Name.ToLower() == familyMemberHistory.relationship.ToLower());
                member.RelationshipID = r?.ID;
            }

            // Birthday has to be set before GetFamilyMemberConditions runs, because a condition
            // with no parseable date is dated from birthday plus age at onset.
            member.Birthday = ConvertDateTime(familyMemberHistory.birthday);
            if (familyMemberHistory.conditions != null)
            {
                var memberConditions = GetFamilyMemberConditions(member, familyMemberHistory.conditions);
                foreach (var mc in memberConditions)
                {
                    // Each condition gets a back-reference to the new member before being added,
                    // linking both sides of the relation in the unsaved entity graph.
                    mc.PatientFamilyMember = member;
                }
                member.PatientFamilyMemberConditions.AddRange(memberConditions);
            }
            return member;
        }


        /// <summary>
        /// Exports a family member with its conditions. relationship carries the free text
        /// RelationshipText, while relationshipCode carries the name of the constant list entry
        /// with the same RelationshipID and is null when none matches; birthday is null when
        /// unknown.
        /// </summary>
        public static BelneTor.CCDA.FamilyMemberHistory ToFamilyMemberHistory(this PatientFamilyMember familyMember)
        {
            Guard.ArgumentNotNull(familyMember, "familyMember");

            var fh = new BelneTor.CCDA.FamilyMemberHistory();
            fh.name = familyMember.Name;
            fh.relationship = familyMember.RelationshipText;
            var rr = ConstantList.FamilyRelationshipsInCode.FirstOrDefault(p => p.ID == familyMember.RelationshipID);
            fh.relationshipCode = rr?.Name;
            fh.birthday = familyMember.Birthday?.ToString("yyyyMMdd");
            fh.conditions = new List<BelneTor.CCDA.FamilyMemberHistoryCondition>();
            if (familyMember.Sex != null)
            {
                fh.sexDisplayName = ((SexEntity)familyMember.Sex).Name;
                fh.sexCode = ((SexEntity)familyMember.Sex).Code;
            }
            // Conditions keep their stored order. When MemberStatusID is 1 the first exported
            // condition gets a fixed status code, the same one GetFamilyMemberConditions looks for
            // on import to set MemberStatusID back to 1, so the status survives a round trip as
            // long as the member has at least one condition.
            for (int i = 0; i < familyMember.PatientFamilyMemberConditions.Count; i++)
            {
                var c = GetHistoryCondtion(familyMember.PatientFamilyMemberConditions[i]);
                if (i == 0 && familyMember.MemberStatusID == 1)
                {
                    c.statusCode = "419099009";
                }
                fh.conditions.Add(c);
            }
            return fh;
        }

        /// <summary>
        /// Builds one exported condition; diagnosis text and code come from the linked
        /// DiagnosisCode's Description and SnomedCode and are null when no code is linked, and the
        /// id joins a fixed prefix with the row ID.
        /// </summary>
        private static BelneTor.CCDA.FamilyMemberHistoryCondition GetHistoryCondtion(PatientFamilyMemberCondition memberCondition)
        {
            var c = new BelneTor.CCDA.FamilyMemberHistoryCondition();
            c.atAge = memberCondition.Age?.ToString();
            c.diagnosis = memberCondition.DiagnosisCode?.Description;
            c.diagnosisCode = memberCondition.DiagnosisCode?.SnomedCode;
            c.effectiveTime = memberCondition.ConditionDate.ToString("yyyyMMdd");
            c.id = "FamilyMemberHistoryCondition_" + memberCondition.ID.ToString();
            return c;
        }

        /// <summary>
        /// Turns imported conditions into entities. The status check runs before the
        /// empty-diagnosis skip, so a status-only entry with no diagnosis still sets the member's
        /// MemberStatusID to 1 while producing no condition.
        /// </summary>
        private static EntitySet<PatientFamilyMemberCondition> GetFamilyMemberConditions(PatientFamilyMember member, List<BelneTor.CCDA.FamilyMemberHistoryCondition> conditions)
        {
            var memberConditions = new EntitySet<PatientFamilyMemberCondition>();
            foreach (var c in conditions)
            {
                if (c.statusCode == "419099009")
                {
                    member.MemberStatusID = 1;
                }
                if (string.IsNullOrEmpty(c.diagnosis))
                {
                    continue;
                }
                PatientFamilyMemberCondition condition = new PatientFamilyMemberCondition();
                condition.Age = NumericHelper.Get_Null_Int(c.atAge);
                condition.Name = c.diagnosis;
                condition.DiagnosisCode = new DiagnosisCode() { SnomedCode = c.diagnosisCode, Description = c.diagnosis };
                var conditionDate = ConvertDateTime(c.effectiveTime);
                // A missing or minimum-value date is replaced by birthday plus age; for example, a
                // condition at age 40 gets a date exactly 40 years after the birthday. When either
                // birthday or age is unknown, ConditionDate is left unassigned.
                if (!conditionDate.HasValue || conditionDate.Value == DateTime.MinValue)
                {
                    conditionDate = CalculateConditionDate(member.Birthday, condition.Age);
                }
                if (conditionDate.HasValue)
                {
                    condition.ConditionDate = conditionDate.Value;
                }
                memberConditions.Add(condition);
            }

            return memberConditions;
        }

        /// <summary>
        /// Returns null unless both values are present; otherwise adds the age in whole years to
        /// the birthday.
        /// </summary>
        private static DateTime? CalculateConditionDate(DateTime? dtBirthday, int? age)
        {
            if (dtBirthday == null || age == null)
            {
                return null;
            }
            return dtBirthday.Value.AddYears(age.Value);
        }

        #endregion

        #region Implant

        /// <summary>
        /// Exports an implanted device. When the device has no unique identifier, an id made of a
        /// fixed prefix and the row ID is used instead. Target name and site come only from the
        /// first linked problem and stay null when there is none.
        /// </summary>
        public static BelneTor.CCDA.Implant ToImplant(this PatientImplantableDevice device)
        {
            var imp = new BelneTor.CCDA.Implant();
            imp.deviceName = device.DeviceDescription;
            imp.deviceSnomedCode = device.SNOMED;
            imp.effectiveTimeLow = device.ImplantDate?.ToString("yyyyMMdd");
            imp.UID = device.UniqeID;
            if (string.IsNullOrWhiteSpace(imp.UID))
            {
                imp.UID = "implant_" + device.ID.ToString();
            }
            var pp = device.PatientProblem.FirstOrDefault();
            imp.targetName = pp?.PrimaryProcedureCode?.Name;
            if (pp != null && !string.IsNullOrEmpty(pp.TargetSite))
            {
                imp.targetSnomedCode = pp?.TargetSite;
            }
            return imp;
        }


        /// <summary>
        /// Imports an implant, taking the implant date from the low effective time, else the high
        /// one, else the current time. Returns null when the new entity fails validation against
        /// the data context, so callers must handle a missing result.
        /// </summary>
        public static PatientImplantableDevice ToPatientImplant(this BelneTor.CCDA.Implant item, IDataContextWrapper dc)
        {
            Guard.ArgumentNotNull(item, "item");

            var imp = new PatientImplantableDevice();
            imp.ImplantDate = GetDateTime(item.effectiveTimeLow, item.effectiveTimeHigh);
            imp.UniqeID = item.UID;
            imp.DeviceDescription = item.deviceName;
            imp.SNOMED = item.deviceSnomedCode;
            if (!imp.Validate(dc).IsValid)
            {
                return null;
            }
            return imp;
        }

        #endregion

        #region Clinical Note

        /// <summary>
        /// Imports a clinical note as a note signed now by the current user. The caller's rich edit
        /// Document serves as a converter: its plain Text is set to the note content and its
        /// RtfText becomes the stored notes, replacing whatever the document held before. The date
        /// falls back to now when noteDate does not parse.
        /// </summary>
        public static PatientNote ToPatientNote(this BelneTor.CCDA.ClinicalNote progressNote, IDataContextWrapper dc, Document document)
        {
            var patientNote = new PatientNote();
            SetSign(patientNote);
            patientNote.NoteDate = GetDateTimeExact(progressNote.noteDate) ?? DateTime.Now;
            patientNote.IsNote = true;
            patientNote.Name = progressNote.noteName;
            document.Text = progressNote.noteContent;
            patientNote.UnCompressedNotes = document.RtfText;
            if (document.RtfText.Length > patientNote.UnCompressedNotes.Length)
            {
                return null;
            }
            // Imported notes are filed under a note type named IMPORTED; when it does not exist
            // yet it is inserted and saved through NoteLetterTypeMgr before its ID is read, so the
            // first import creates it and later ones reuse it.
            var noteLetterType = NoteLetterTypeMgr.GetList(dc, true).FirstOrDefault(p => p.Name == "IMPORTED");
            if (noteLetterType == null)
            {
                noteLetterType = new NoteLetterType { Name = "IMPORTED", IsNote = true };
                dc.InsertOnSubmit(noteLetterType);
                NoteLetterTypeMgr.SaveOrUpdate(dc);
            }
            patientNote.TypeID = noteLetterType.ID;
            return patientNote;
        }
        /// <summary>
        /// Exports a note. The note type's LOINC code picks the CCDA note type, defaulting to
        /// ExamCustomizable when the type has no code or an unmapped one. The stored RTF is
        /// uncompressed first and then loaded into a RichEditDocumentServer, so only trimmed plain
        /// text is written; the using block disposes the server.
        /// </summary>
        public static BelneTor.CCDA.ClinicalNote ToClinicalNote(this PatientNote patientNote, IDataContextWrapper dc)
        {
            var clinicalNote = new BelneTor.CCDA.ClinicalNote();
            clinicalNote.id = "patientNote_" + patientNote.ID.ToString();
            clinicalNote.noteDate = patientNote.NoteDate?.ToString("yyyyMMdd");
            clinicalNote.noteName = patientNote.Name;
            clinicalNote.author = AuthorUtil.GetPatientNoteAuthor(dc, patientNote);
            var clinicalnotetypeobj = GetClinicalNoteType(NoteLetterTypeMgr.GetSingle(dc, patientNote.TypeID)?.LOINCCode);
            if (clinicalnotetypeobj.HasValue)
            {
                clinicalNote.clinicalnotetypeobj = clinicalnotetypeobj.Value;
            }
            else
            {
                clinicalNote.clinicalnotetypeobj = BelneTor.CCDA.ClinicalNoteType.ExamCustomizable;
            }
            using (var rtf = new DevExpress.XtraRichEdit.RichEditDocumentServer())
            {
                patientNote.UnCompressNotes();
                rtf.RtfText = patientNote.UnCompressedNotes;
                clinicalNote.noteContent = rtf.Text.Trim();
            }
            return clinicalNote;
        }

        /// <summary>
        /// Maps a LOINC code to a note type after removing spaces, so "28570 -0" is looked up as
        /// "28570-0" and returns Progress. Blank input, or any code outside the six listed, returns
        /// null and the caller substitutes its default. The dictionary is built anew on each call.
        /// </summary>
        private static BelneTor.CCDA.ClinicalNoteType? GetClinicalNoteType(string loinc)
        {
            if (string.IsNullOrWhiteSpace(loinc))
            {
                return null;
            }
            BelneTor.CCDA.ClinicalNoteType clinicalNoteType;
            //https://loinc.org/search/?p=We+Recommend+This+LOINC+Report+for+Clinical+Documents+%28see+instructions%29%C2%AE
            if (new Lazy<Dictionary<string, BelneTor.CCDA.ClinicalNoteType>>(() => new Dictionary<string, BelneTor.CCDA.ClinicalNoteType>()
            {
                {"11488-4", BelneTor.CCDA.ClinicalNoteType.Consultations },
                {"28570-0", BelneTor.CCDA.ClinicalNoteType.Progress},
                {"11506-3", BelneTor.CCDA.ClinicalNoteType.ExamCustomizable },
                {"11502-2", BelneTor.CCDA.ClinicalNoteType.Laboratory},
                {"34117-2", BelneTor.CCDA.ClinicalNoteType.Lifestyle},
                {"18748-4", BelneTor.CCDA.ClinicalNoteType.TestsCustomizable}
            }).Value.TryGetValue(loinc.Replace(" ", ""), out clinicalNoteType))
            {
                return clinicalNoteType;
            }
            return null;
        }


        #endregion

        /// <summary>
        /// Builds an address from the practice's PersOrg record through SetAddressProperties and
        /// uses the practice's GID as its id; practice must not be null.
        /// </summary>
        public static BelneTor.CCDA.Address ToAddress(this Practice practice)
        {
            Guard.ArgumentNotNull(practice, "practice");

            var address = new BelneTor.CCDA.Address();
            practice.PersOrg.SetAddressProperties(address);
            address.id = practice.GID.ToString();
            return address;
        }

        /// <summary>
        /// Exports a practice as a person. Blank last and first names fall back to the contact
        /// person's names independently, so one field can come from the organisation and the other
        /// from the contact. providerid joins the patient code, _practice_ and the practice ID, for
        /// example P1_practice_7, which stays distinct from the _provider_ ids of
        /// ToAssignedPerson(Provider) even when IDs are equal.
        /// </summary>
        public static BelneTor.CCDA.AssignedPerson ToAssignedPerson(this Practice practice, Patient patient)
        {
            Guard.ArgumentNotNull(practice, "practice");

            var assignedPerson = new BelneTor.CCDA.AssignedPerson();
            assignedPerson.familyName = practice.PersOrg.LastName;
            if (StringHelper.IsBlank(assignedPerson.familyName) && !string.IsNullOrEmpty(practice.PersOrg.ContactLastName))
            {
                assignedPerson.familyName = practice.PersOrg.ContactLastName;
            }
            assignedPerson.givenName = practice.PersOrg.FirstName;
            if (StringHelper.IsBlank(assignedPerson.givenName) && !string.IsNullOrEmpty(practice.PersOrg.ContactFirstName))
            {
                assignedPerson.givenName = practice.PersOrg.ContactFirstName;
            }
            assignedPerson.suffix = practice.PersOrg.MiddleInitial.ToString();
            assignedPerson.providerid = patient.Code + "_practice_" + practice.ID.ToString();
            assignedPerson.SetAddresProperties(practice.PersOrg, false);
            return assignedPerson;
        }

        /// <summary>
        /// Calls with a single argument bind to this overload rather than the params one; both give
        /// the parsed value or the current time.
        /// </summary>
        private static DateTime GetDateTime(string dateTime)
        {
            return GetDateTimeExact(dateTime) ?? DateTime.Now;
        }

        /// <summary>
        /// Returns the first of the given strings that GetDateTimeExact parses, skipping blank ones
        /// in order, and the current time when all are blank or none parses. For example, a blank
        /// value, then unparseable text, then a valid yyyyMMdd string yields the third value, which
        /// is why callers pass their preferred field first, such as the high time before the low
        /// one for problems.
        /// </summary>
        public static DateTime GetDateTime(string value1, params string[] otherValues)
        {
            List<string> values = new List<string>();
            values.Add(value1);
            if (otherValues != null)
            {
                values.AddRange(otherValues);
            }
            values = values.Where(x => !StringHelper.IsBlank(x)).ToList();
            if (values.Count == 0)
            {
                return DateTime.Now;
            }
            var result = values.Select(x => GetDateTimeExact(x)).FirstOrDefault(x => x.HasValue);
            if (result == null)
            {
                return DateTime.Now;
            }
            return result.GetValueOrDefault();
        }

        /// <summary>
        /// Formats a parsed value as MM/dd/yyyy, or returns the literal Unknown when
        /// GetDateTimeExact gives null.
        /// </summary>
        public static string ReFormationDateTime(object obj)
        {
            var date = GetDateTimeExact(obj);
            if (date == null)
            {
                return "Unknown";
            }
            return date.Value.ToString("MM/dd/yyyy");
        }
        /// <summary>
        /// Most string-to-date conversions in this class go through here; ConvertDateTime and the
        /// smoking dates use their own parsing.
        /// </summary>
        public static DateTime? GetDateTimeExact(object obj)
        {
            return DateTimeHelper.GetDateTimeExact(obj);
        }

        /// <summary>
        /// Formats the first non-null date as yyyyMMdd, trying value1 and then the others in order,
        /// and returns null when all are null. For an immunization with no injection dates but a
        /// modification date, the result is that modification date.
        /// </summary>
        private static string GetEffetiveTime(DateTime? value1, params DateTime?[] otherValues)
        {
            if (value1.HasValue)
            {
                return value1.Value.ToString("yyyyMMdd");
            }
            if (otherValues == null)
            {
                return null;
            }
            return otherValues.Where(x => x.HasValue).Select(x => x.Value.ToString("yyyyMMdd")).FirstOrDefault();
        }

        /// <summary>
        /// Copies city, name, phone, country, state, zip, street and mobile onto the address; the
        /// fields read with the null-conditional become null when persOrg is null.
        /// </summary>
        private static void SetAddressProperties(this PersOrg persOrg, BelneTor.CCDA.Address address)
        {
            address.SetCity(persOrg?.CityName);
            address.name = persOrg?.FullTitle;
            address.phone = persOrg?.GetOfficePhone();
            address.SetCountryStateZipCode(persOrg);
            address.streetAddressLine = persOrg?.AddressLine1;
            address.mobile = persOrg?.MobilePhone;
        }

        /// <summary>
        /// Finds or creates a diagnosis code for an imported entry. The OID decides which field is
        /// matched in liDiagnosisCode: ICD-9 code, ICD-10 code or SNOMED code; an unknown OID, or a
        /// known one outside these three, returns null. A found or new code without an ICD-10 value
        /// takes icd10code when one is supplied.
        /// </summary>
        private static DiagnosisCode GetDiagnosisCode(IDataContextWrapper dc, string codeSystemOID, string code, string description, IList<DiagnosisCode> liDiagnosisCode, string icd10code = "")
        {
            var codeSystem = CodeSystemType.GetCodeSystemType(codeSystemOID);
            if (codeSystem == null)
            {
                return null;
            }
            DiagnosisCode diag = null;
            if (codeSystem.OID == CodeSystemType.ICD9CM.OID)
            {
                diag = liDiagnosisCode.FirstOrDefault(p => p.ICDCode == code);
                if (diag == null)
                {
                    diag = new DiagnosisCode { ICDCode = code, ICDCode10 = icd10code, Description = description };
                }
            }
            else if (codeSystem.OID == CodeSystemType.ICD10CM.OID)
            {
                diag = liDiagnosisCode.FirstOrDefault(p => p.ICDCode10 == code);
                if (diag == null)
                {
                    diag = new DiagnosisCode { ICDCode10 = code, ICD10Description = description };
                }
            }
            else if (codeSystem.OID == CodeSystemType.SNOMEDCT.OID)
            {
                diag = liDiagnosisCode.FirstOrDefault(p => p.SnomedCode == code);
                if (diag == null)
                {
                    diag = new DiagnosisCode { SnomedCode = code, Description = description };
                }
            }

            if (diag != null && string.IsNullOrEmpty(diag.ICDCode10) && !string.IsNullOrEmpty(icd10code))
            {
                diag.ICDCode10 = icd10code;
            }
            // ID 0 marks a code not yet stored. A new code that validates is added through
            // DiagnosisCodeMgr and appended to the caller's list, so a later entry with the same
            // code finds it there instead of creating a duplicate; an invalid new code is still
            // returned but neither stored nor cached.
            if (diag != null && diag.ID == 0 && diag.Validate(dc).IsValid)
            {
                DiagnosisCodeMgr.Add(dc, diag);
                liDiagnosisCode.Add(diag);
            }
            return diag;
        }

        /// <summary>
        /// Same find-or-create scheme as GetDiagnosisCode for procedure codes, matching on CPT,
        /// SNOMED or LOINC by code system; other systems return null, and new codes are stored and
        /// cached only when they validate.
        /// </summary>
        private static ProcedureCode GetProcedureCode(IDataContextWrapper dc, string codeSystemOID, string code, string description, IList<ProcedureCode> liProcedureCode)
        {
            var codeSystem = CodeSystemType.GetCodeSystemType(codeSystemOID);
            if (codeSystem == null)
            {
                return null;
            }
            ProcedureCode procedureCode = null;
            if (codeSystem.OID == CodeSystemType.CPT.OID)
            {
                procedureCode = liProcedureCode.FirstOrDefault(p => p.CPTCode == code);
                if (procedureCode == null)
                {
                    procedureCode = new ProcedureCode { CPTCode = code, Description = description };
                }
            }
            else if (codeSystem.OID == CodeSystemType.SNOMEDCT.OID)
            {
                procedureCode = liProcedureCode.FirstOrDefault(p => p.SnomedCode == code);
                if (procedureCode == null)
                {
                    procedureCode = new ProcedureCode { SnomedCode = code, Description = description };
                }
            }
            else if (codeSystem.OID == CodeSystemType.LOINC.OID)
            {
                procedureCode = liProcedureCode.FirstOrDefault(p => p.LOINC == code);
                if (procedureCode == null)
                {
                    procedureCode = new ProcedureCode { LOINC = code, Description = description };
                }
            }

            if (procedureCode != null && procedureCode.ID == 0 && procedureCode.Validate(dc).IsValid)
            {
                ProcedureCodeMgr.Add(dc, procedureCode);
                liProcedureCode.Add(procedureCode);
            }
            return procedureCode;
        }

        /// <summary>
        /// Marks an imported entity as signed now by the logged-in application user.
        /// </summary>
        private static void SetSign<TEntity>(TEntity entity) where TEntity : class, MelriRel.DataAccess.Interfaces.ISignatureEntity
        {
            entity.IsSign = true;
            entity.SignDate = DateTime.Now;
            entity.SignName = App.UserName;
        }

        /// <summary>
        /// Resolves a provider in steps: by numeric ID when provideID is non-blank, otherwise by
        /// exact first and last name in the data context; then by name among providers created
        /// earlier in this import; finally by creating one. A non-blank ID that matches nothing
        /// skips the context name search. No provider is created when both names are empty, so the
        /// result can be null.
        /// </summary>
        private static Provider GetProvider(IDataContextWrapper dc, string provideID, string firstName, string lastName, IList<Provider> createdProviders)
        {
            Provider provider = null;
            if (!StringHelper.IsBlank(provideID))
            {
                provider = dc.Providers.FirstOrDefault(p => p.ID == NumericHelper.GetInt(provideID));
            }
            else
            {
                provider = dc.Providers.FirstOrDefault(p => p.PersOrg.FirstName == firstName && p.PersOrg.LastName == lastName);
            }
            if (provider == null)
            {
                provider = createdProviders.FirstOrDefault(p => p.PersOrg.FirstName == firstName && p.PersOrg.LastName == lastName);
            }
            if (provider == null && IsFirstNameOrLastNameNotEmpty(firstName, lastName))
            {
                // A new provider gets a PersOrg typed as provider with FullTitle written as
                // first,last, for example First,Last. It goes into createdProviders and into the
                // context without submitting, so later entries in the same import find it through
                // the createdProviders lookup instead of creating it again.
                provider = new Provider();
                provider.PersOrg = new PersOrg();
                provider.PersOrg.TypeID = ((byte)PersOrgType.Provider);
                provider.PersOrg.FullTitle = firstName + "," + lastName;
                provider.PersOrg.FirstName = firstName;
                provider.PersOrg.LastName = lastName;
                createdProviders.Add(provider);
                ProviderMgr.AddWithoutSubmit(dc, provider);
            }

            return provider;
        }

        private static bool IsFirstNameOrLastNameNotEmpty(string firstName, string lastName)
        {
            return !string.IsNullOrEmpty(firstName) ||
                !string.IsNullOrEmpty(lastName);
        }

        #region Allergy

        /// <summary>
        /// Imports an allergy. The allergy record is found or made by participant name and the
        /// entity's Name is copied from it, while the reaction is attached only when it validates.
        /// An intolerance type code that maps to 0 falls back to the plain Allergy type, and the
        /// date uses the low effective time, then the high one, then now.
        /// </summary>
        public static PatientAllergy ToPatientAllergy(this BelneTor.CCDA.Allergy item, IDataContextWrapper dc)
        {
            Guard.ArgumentNotNull(item, "item");

            var patientAllergy = new PatientAllergy();
            patientAllergy.PrimaryAllergySeverityID = (int)GetServrity(item.severityDisplayName);
            patientAllergy.DateIdentified = GetDateTime(item.effectiveTimeLow, item.effectiveTimeHigh);
            var allergy = GetAllergy(item, dc);
            patientAllergy.Allergy = allergy;
            // The allergy lists (vPatientAllergyList) show the patient allergy's own name.
            patientAllergy.Name = allergy.Name;
            if (allergy.Validate(dc).IsValid)
            {
                patientAllergy.Allergy = allergy;
            }
            patientAllergy.AllergyTypeID = (int)AllergeyIntolSNOMED.GetAllergyIntolType(item.allergyIntoleranceTypeCode);
            if (patientAllergy.AllergyTypeID == 0)
            {
                patientAllergy.AllergyTypeID = (int)AllergyIntolType.Allergy;
            }
            var allergyReaction = GetAllergyReaction(item, dc);
            if (allergyReaction.Validate(dc).IsValid)
            {
                patientAllergy.PrimaryAllergyReaction = allergyReaction;
            }
            return patientAllergy;
        }

        /// <summary>
        /// Looks up the reaction by name, ignoring white space differences; when none exists a new
        /// unsaved reaction with that name is returned, which the caller keeps only if it
        /// validates.
        /// </summary>
        private static AllergyReaction GetAllergyReaction(BelneTor.CCDA.Allergy item, IDataContextWrapper dc)
        {
            var reaction = AllergyReactionMgr.GetSingleByWhiteSpaceInsensitiveName(dc, item.reactionValueDisplayName);
            if (reaction == null)
            {
                reaction = new AllergyReaction() { Name = item.reactionValueDisplayName };
            }
            return reaction;
        }

        /// <summary>
        /// Finds an allergy by participant name or creates one typed Allergy with the participant
        /// code parsed as its RxnormID. An existing allergy only gets the code when it has no
        /// RxnormID yet, so a stored code is not overwritten here.
        /// </summary>
        private static Allergy GetAllergy(BelneTor.CCDA.Allergy item, IDataContextWrapper dc)
        {
            var allergy = AllergyMgr.GetSingleByName(dc, item.participantDisplayName);
            if (allergy == null)
            {
                allergy = new Allergy { Name = item.participantDisplayName, TypeID = ((byte)AllergyIntolType.Allergy), RxnormID = item.participantCode.GetLong() };
            }
            else
            {
                if (!allergy.RxnormID.HasValue && !string.IsNullOrEmpty(item.participantCode))
                {
                    allergy.RxnormID = item.participantCode.GetLong();
                }
            }
            return allergy;
        }

        /// <summary>
        /// Maps a severity display name: Fatal, ignoring case, is Life_Threatening; otherwise the
        /// first constant severity whose Name occurs inside the text, case-sensitively, wins, so
        /// text containing two names takes the one listed first. Null and unmatched text default to
        /// Mild.
        /// </summary>
        private static AllergySeverities GetServrity(string name)
        {
            if ("Fatal".Equals(name, StringComparison.CurrentCultureIgnoreCase))
            {
                return AllergySeverities.Life_Threatening;
            }
            name = name ?? "";
            var result = ConstantList.AllergySeverities.FirstOrDefault(p => name.Contains(p.Name));
            if (result != null)
            {
                return (AllergySeverities)result.ID;
            }
            return AllergySeverities.Mild;
        }

        /// <summary>
        /// Exports an allergy. Deleted allergies are marked Inactive, the low time is the
        /// identification date and the high time comes from GetAllergyEffectiveTimeHigh. The
        /// allergen code uses one code system OID by default and a second one when RxnormIDType
        /// mentions SNOMED in any letter case.
        /// </summary>
        public static BelneTor.CCDA.Allergy ToAllergy(this PatientAllergy patientAllery, PatientReviews patientReview)
        {
            var allergy = new BelneTor.CCDA.Allergy();
            allergy.id = "allergyid_" + patientAllery.ID.ToString();
            allergy.status = (patientAllery.IsDeleted) ? "Inactive" : "Active";
            if (patientAllery.AllergyTypeID == 4)
            {
                allergy.negationInd = "true";
            }
            allergy.effectiveTimeLow = patientAllery.DateIdentified.ToString("yyyyMMdd");
            allergy.effectiveTimeHigh = GetAllergyEffectiveTimeHigh(patientAllery, patientReview);
            if (patientAllery.Allergy != null)
            {
                allergy.participantDisplayName = patientAllery.Allergy.Name;
                allergy.participantCode = patientAllery.Allergy.RxnormID?.ToString();
                allergy.codeSystem = "2.16.840.1.113883.6.88";
                if (patientAllery.Allergy.RxnormIDType?.ToUpper().Contains("SNOMED") == true)
                {
                    allergy.codeSystem = "2.16.840.1.113883.6.96";
                }
            }
            if (patientAllery.PrimaryAllergyReaction != null)
            {
                allergy.reactionValueCode = patientAllery.PrimaryAllergyReaction.SNOMEDCode;
                allergy.reactionValueDisplayName = patientAllery.PrimaryAllergyReaction.Name;
            }
            allergy.severityDisplayName = patientAllery.Severity;
            // Known severity IDs replace the free-text Severity with a fixed code and name, and
            // Life_Threatening is written as Severe. Any other ID keeps the text and leaves
            // severityCode unset.
            if (patientAllery.PrimaryAllergySeverityID == (int)AllergySeverities.Moderate)
            {
                allergy.severityCode = "6736007";
                allergy.severityDisplayName = "Moderate";
            }
            else if (patientAllery.PrimaryAllergySeverityID == (int)AllergySeverities.Mild)
            {
                allergy.severityCode = "255604002";
                allergy.severityDisplayName = "Mild";
            }
            else if (patientAllery.PrimaryAllergySeverityID == (int)AllergySeverities.Life_Threatening)
            {
                allergy.severityCode = "24484000";
                allergy.severityDisplayName = "Severe";
            }
            // The allergy type is turned back into its SNOMED code and description through
            // AllergeyIntolSNOMED, the reverse of the lookup used on import.
            var type = AllergeyIntolSNOMED.GetItem((AllergyIntolType)patientAllery.AllergyTypeID);
            allergy.allergyIntoleranceTypeCode = type.SNOMEDCode;
            allergy.allergyIntoleranceTypeDisplayName = type.SNOMEDDescription;
            return allergy;
        }

        /// <summary>
        /// The high time prefers the review date when a review is given, then the deletion date of
        /// a deleted allergy; otherwise it is an empty string rather than null.
        /// </summary>
        private static string GetAllergyEffectiveTimeHigh(PatientAllergy patientAllery, PatientReviews patientReview)
        {
            if (patientReview != null)
            {
                return patientReview.DateReviewed.ToString("yyyyMMdd");
            }
            if (patientAllery.IsDeleted)
            {
                if (patientAllery.DeleteDate.HasValue)
                {
                    return patientAllery.DeleteDate.Value.ToString("yyyyMMdd");
                }
            }
            return string.Empty;
        }
        #endregion

        #region CarePlaneGoal

        /// <summary>
        /// Each imported goal becomes its own care plan holding one goal, both dated from goal.date
        /// with the current time as fallback.
        /// </summary>
        public static PatientCarePlan ToPatientCarePlan(this BelneTor.CCDA.Goal goal)
        {
            Guard.ArgumentNotNull(goal, "goal");

            PatientCarePlan patientCarePlan = new PatientCarePlan { Date = GetDateTime(goal.date) };
            PatientCarePlanGoal goal1 = new PatientCarePlanGoal();
            goal1.Description = goal.text;
            goal1.Date = GetDateTime(goal.date);
            patientCarePlan.PatientCarePlanGoals.Add(goal1);
            return patientCarePlan;


        }
        /// <summary>
        /// Same pattern as the goal import: a separate care plan holding one health concern, with
        /// the concern's value as its description.
        /// </summary>
        public static PatientCarePlan ToPatientCarePlan(this BelneTor.CCDA.HealthConcern healthConcern)
        {
            Guard.ArgumentNotNull(healthConcern, "healthConcern");

            PatientCarePlan patientCarePlan = new PatientCarePlan { Date = GetDateTime(healthConcern.date) };
            PatientCarePlanHealthConcern patientConcern = new PatientCarePlanHealthConcern();
            patientConcern.Description = healthConcern.value;
            patientConcern.Date = GetDateTime(healthConcern.date);
            patientCarePlan.PatientCarePlanHealthConcerns.Add(patientConcern);
            return patientCarePlan;
        }

        /// <summary>
        /// Imports care plan text as the assessment, with Name a shortened copy produced by
        /// RemoveStringIfTooMore.
        /// </summary>
        public static PatientCarePlan ToPatientCarePlan(this BelneTor.CCDA.CarePlan carePlan)
        {
            Guard.ArgumentNotNull(carePlan, "carePlan");

            PatientCarePlan patientCarePlan = new PatientCarePlan
            {
                Date = GetDateTime(carePlan.date),
                Assessment = carePlan.text,
                Name = RemoveStringIfTooMore(carePlan.text)
            };
            return patientCarePlan;
        }

        /// <summary>
        /// Text up to 200 characters is kept whole; longer text is cut to its first 150 characters
        /// plus three dots, so a 250-character text becomes 153 characters. Null or empty input is
        /// returned as it is.
        /// </summary>
        private static string RemoveStringIfTooMore(string carePlan)
        {
            if (string.IsNullOrEmpty(carePlan) || carePlan.Length <= 200)
            {
                return carePlan;
            }
            return carePlan.Remove(150) + "...";
        }

        /// <summary>
        /// Exports a health concern, writing completed when the stored status is blank; both the
        /// prefixed id and the raw integer ID are set.
        /// </summary>
        public static BelneTor.CCDA.HealthConcern ToHealthConcern(this PatientCarePlanHealthConcern patientConcern)
        {
            var concern = new BelneTor.CCDA.HealthConcern();
            concern.value = patientConcern.Description;
            if (StringHelper.IsBlank(patientConcern.Status))
            {
                concern.status = "completed";
            }
            else
            {
                concern.status = patientConcern.Status;
            }
            concern.id = "HealthConcern_" + patientConcern.ID.ToString();
            concern.idInt = patientConcern.ID;
            concern.date = patientConcern.Date.ToString("yyyyMMdd");
            return concern;
        }

        /// <summary>
        /// The text is the caller's treamt argument, not a field of the care plan. The id prefix
        /// differs from careplan_patientorder_ used for patient orders, keeping the two sets of ids
        /// apart.
        /// </summary>
        public static BelneTor.CCDA.CarePlan ToCarePlan(this PatientCarePlan item, string treamt)
        {
            var carePlan = new BelneTor.CCDA.CarePlan()
            {
                text = treamt,
                status = "completed",
                plantype = "Care Plan",
                date = item.Date.ToString("yyyyMMdd"),
                id = "careplan_paitentcareplan_" + item.ID.ToString()
            };
            return carePlan;
        }

        public static BelneTor.CCDA.Assesment ToAssesment(this PatientCarePlan item)
        {
            return new BelneTor.CCDA.Assesment
            {
                text = item.Assessment,
            };
        }

        /// <summary>
        /// Exports an instruction with an empty code and a fixed display name; the date is null
        /// when the instruction has none.
        /// </summary>
        public static BelneTor.CCDA.Instructions ToInstruction(this PatientCarePlanInstruction item)
        {
            var insturction = new BelneTor.CCDA.Instructions()
            {
                codeDisplayName = "instruction",
                text = item.Description,
                status = "completed",
                codeCode = "",
                date = item.Date?.ToString("yyyyMMdd"),
                id = "instruction_" + item.ID.ToString()
            };
            return insturction;
        }

        /// <summary>
        /// Imports an instruction; the date falls back to now when blank or unparseable.
        /// </summary>
        public static PatientCarePlanInstruction ToPatientCarePlanInstruction(this BelneTor.CCDA.Instructions insturction)
        {
            return new PatientCarePlanInstruction
            {
                Date = GetDateTime(insturction.date),
                Description = insturction.text
            };
        }

        /// <summary>
        /// Imports a referral: Details becomes Description and Reason becomes Summary, the reverse
        /// of the mapping in ToReferral.
        /// </summary>
        public static PatientCarePlanReferral ToPatientCarePlanReferral(this BelneTor.CCDA.Referral referral)
        {
            Guard.ArgumentNotNull(referral, "referral");

            var patientCarePlanReferral = new PatientCarePlanReferral
            {
                Date = GetDateTime(referral.effectiveTime),
                Description = referral.Details,
                Summary = referral.Reason
            };

            return patientCarePlanReferral;
        }
        /// <summary>
        /// Details names the referred-to care plan member when RefererredToCarePlanProviderID is
        /// set, otherwise it is the description; if that turns out blank or white space, the
        /// summary is used instead. effectiveTime is the modification date.
        /// </summary>
        public static BelneTor.CCDA.Referral ToReferral(this PatientCarePlanReferral item, IDataContextWrapper dc)
        {
            var referral = new BelneTor.CCDA.Referral();
            referral.Reason = item.Summary;
            referral.Details = item.RefererredToCarePlanProviderID.HasValue ? PatientCarePlanProviderMgr.GetPatientCarePlanMemberName(dc, item.RefererredToCarePlanProviderID.Value) : item.Description;
            if (string.IsNullOrWhiteSpace(referral.Details))
            {
                referral.Details = item.Summary;
            }
            referral.Status = "completed";
            referral.effectiveTime = item.ModifiedDate.ToString("yyyyMMdd");
            referral.id = "referral_" + item.ID.ToString();
            return referral;
        }
        #endregion

        #region Immunization
        /// <summary>
        /// Imports an immunization. Status is looked up by name, with completed mapped to Complete
        /// when no status has that name, and an unmatched status leaves CompleteStatus null. Dose
        /// is parsed as a nullable decimal, and the injection date stays null rather than now when
        /// it does not parse.
        /// </summary>
        public static PatientImmunization ToPatientImmunization(this BelneTor.CCDA.Immunization item, IDataContextWrapper dc, bool isForUnitedTest = false)
        {
            var patientImmunization = new PatientImmunization();
            var status = ImmunizationCompleteStatus.GetByName(item.status);
            if (status == null && item.status == "completed")
            {
                status = ImmunizationCompleteStatus.Complete;
            }
            patientImmunization.CompleteStatus = status?.Code;
            patientImmunization.Dose = item.doseQuantityValue.Get_Null_Decimal();
            patientImmunization.DoseUnit = item.doseQuantityUnit;
            patientImmunization.InjectionDate = GetDateTimeExact(item.effectiveTimeLow);
            patientImmunization.Route = GetRoute(dc, item);
            // The vaccine record comes from GetImmunization; its CVX code, when present, is copied
            // onto the patient record, which ToImmunization reads before falling back to the
            // linked vaccine.
            patientImmunization.Immunization = GetImmunization(dc, item, isForUnitedTest);
            if (patientImmunization.Immunization != null && !string.IsNullOrEmpty(patientImmunization.Immunization.CVXCode))
            {
                patientImmunization.CVXCode = patientImmunization.Immunization.CVXCode;
            }
            return patientImmunization;
        }


        /// <summary>
        /// Exports an immunization. The effective time is the injection date, else the end date,
        /// else the modification date. The CVX code comes from the record itself, else from the
        /// linked vaccine, and name and route are set only when non-empty.
        /// </summary>
        public static BelneTor.CCDA.Immunization ToImmunization(this PatientImmunization pi)
        {
            var imm = new BelneTor.CCDA.Immunization();
            imm.id = "immunization_" + pi.ID.ToString();
            imm.status = ImmunizationCompleteStatus.GetNameByCode(pi.CompleteStatus);
            if (pi.Dose.HasValue)
            {
                imm.doseQuantityUnit = pi.DoseUnit;
                imm.doseQuantityValue = pi.Dose.ToString();
            }
            imm.effectiveTimeLow = GetEffetiveTime(pi.InjectionDate, pi.InjectionDateTo, pi.ModifiedDate);
            if (!string.IsNullOrEmpty(pi.CVXCode))
            {
                imm.manufacturedMaterialObj.manufacturedMaterialTranslationCode = pi.CVXCode;
            }
            if (string.IsNullOrEmpty(imm.manufacturedMaterialObj.manufacturedMaterialTranslationCode) && pi.Immunization != null && !string.IsNullOrEmpty(pi.Immunization.CVXCode))
            {
                imm.manufacturedMaterialObj.manufacturedMaterialTranslationCode = pi.Immunization.CVXCode;
            }
            if (!string.IsNullOrEmpty(pi.ImmunizationName))
            {
                imm.manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName = pi.ImmunizationName;
            }
            if (!string.IsNullOrEmpty(pi.RouteName))
            {
                imm.routeCodeDisplayName = pi.RouteName;
            }
            return imm;
        }

        /// <summary>
        /// When isForUnitedTest is true the data context lookup is skipped and a new vaccine is
        /// built from the imported name and code. A found vaccine gets the imported code only when
        /// it lacks one. The result is null when validation fails, which leaves the patient record
        /// without a vaccine link.
        /// </summary>
        private static Immunization GetImmunization(IDataContextWrapper dc, BelneTor.CCDA.Immunization item, bool isForUnitedTest)
        {
            Immunization imm = null;
            if (!isForUnitedTest)
            {
                imm = ImmunizationMgr.GetSingleByWhiteSpaceInsensitiveName(dc, item.manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName);
            }
            if (imm == null)
            {
                imm = new Immunization();
                imm.Name = item.manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName;
                imm.CVXCode = item.manufacturedMaterialObj.manufacturedMaterialTranslationCode;
            }
            else
            {
                if (string.IsNullOrEmpty(imm.CVXCode) && !string.IsNullOrEmpty(item.manufacturedMaterialObj.manufacturedMaterialTranslationCode))
                {
                    imm.CVXCode = item.manufacturedMaterialObj.manufacturedMaterialTranslationCode;
                }
            }
            if (!imm.Validate(dc).IsValid)
            {
                return null;
            }
            return imm;
        }

        /// <summary>
        /// Finds the route by name ignoring white space, or makes an unsaved one; an invalid route
        /// yields null, leaving the immunization without a route.
        /// </summary>
        private static Route GetRoute(IDataContextWrapper dc, BelneTor.CCDA.Immunization item)
        {
            var route = RouteMgr.GetSingleByWhiteSpaceInsensitiveName(dc, item.routeCodeDisplayName) ?? new Route { Name = item.routeCodeDisplayName };
            if (!route.Validate(dc).IsValid)
            {
                return null;
            }
            return route;
        }


        #endregion

        #region Labs
        /// <summary>
        /// Exports a lab panel. Its children are the patient's results whose ParentID equals this
        /// result's ID; a panel with no children returns null, and children without a LabName are
        /// left out. parentLabResult.LabName must be set, since its LOINC code and name are read
        /// first.
        /// </summary>
        public static BelneTor.CCDA.Result ToResult(this PatientLabResult parentLabResult, IDataContextWrapper dc)
        {
            var result = new BelneTor.CCDA.Result();
            result.codeCode = parentLabResult.LabName.LOINC;
            result.codeDisplayName = parentLabResult.LabName.Name;
            result.effectiveTime = GetResultEffectiveTime(parentLabResult);
            result.status = "active";
            result.id = "LabResult_" + parentLabResult.ID.ToString();
            var childPatientResults = parentLabResult.Patient.PatientLabResults.Where(p => p.ParentID == parentLabResult.ID).ToList();
            if (childPatientResults.Count == 0)
            {
                return null;
            }
            foreach (var childPatientResult in childPatientResults.Where(x => x.LabName != null).ToList())
            {
                var resultObs = GetResultObs(dc, childPatientResult, parentLabResult.Patient);
                result.resultObs.Add(resultObs);
            }

            return result;
        }

        /// <summary>
        /// Builds one observation. A result with no unit from either source is typed ST, which
        /// GetLabName reads back on import as non-numeric. The reference range comes from GetRange
        /// and is left null when none is found.
        /// </summary>
        private static BelneTor.CCDA.ResultObs GetResultObs(IDataContextWrapper dc, PatientLabResult childPatientResult, Patient patient)
        {
            var resultObs = new BelneTor.CCDA.ResultObs();

            resultObs.id = "LabResult_" + childPatientResult.ID.ToString();
            resultObs.code = childPatientResult.LabName.LOINC;
            resultObs.displayName = childPatientResult.LabName_Name;
            resultObs.status = "completed";
            resultObs.effectiveTime = GetResultEffectiveTime(childPatientResult);
            resultObs.valueUnit = GetUnitName(childPatientResult);
            if (string.IsNullOrEmpty(resultObs.valueUnit))
            {
                resultObs.valuetype = "ST";
            }
            resultObs.valueValue = childPatientResult.Value;
            var range = GetRange(dc, childPatientResult, patient);
            resultObs.leftrange = range?.Item1;
            resultObs.rightrange = range?.Item2;
            return resultObs;
        }

        /// <summary>
        /// Picks the reference range detail for the lab name that fits the patient's sex and
        /// birthday. Numeric labs give low and high bounds as strings; others give the text range
        /// on the left and an empty right side. Returns null without a LabNameID or a matching
        /// detail.
        /// </summary>
        private static Tuple<string, string> GetRange(IDataContextWrapper dc, PatientLabResult childPatientResult, Patient patient)
        {
            if (childPatientResult.LabNameID.HasValue)
            {
                var detail = SlimLabNameDetail.GetSingle(SlimLabNameDetail.GetList(dc, childPatientResult.LabNameID.Value), patient.Sex, patient.CombinedBirthday);
                if (detail != null)
                {
                    if (childPatientResult.LabName.IsNumeric)
                    {
                        return new Tuple<string, string>(detail.NormalLow?.ToString(), detail.NormalHigh?.ToString());
                    }
                    return new Tuple<string, string>(detail.NotNumericReferenceRange, "");
                }
            }
            return null;
        }

        /// <summary>
        /// Uses the lab name's unit, else the result's own unit. The unit 10+3/uL in any letter
        /// case has its plus replaced by an asterisk, so 10+3/uL becomes 10*3/uL with the original
        /// letter case kept.
        /// </summary>
        private static string GetUnitName(PatientLabResult childPatientResult)
        {
            var unitName = childPatientResult.LabName.Unit;
            if (string.IsNullOrEmpty(unitName))
            {
                unitName = childPatientResult.LabUnit;
            }
            if (!string.IsNullOrEmpty(unitName) && unitName.ToLower() == "10+3/ul")
            {
                unitName = unitName.Replace("+", "*");
            }
            return unitName;
        }

        /// <summary>
        /// Received date has priority, then result, collected and modified dates; the result is
        /// null when all are missing.
        /// </summary>
        private static string GetResultEffectiveTime(PatientLabResult patientResult)
        {
            return GetEffetiveTime(patientResult.ReceivedDate, patientResult.ResultDate, patientResult.CollectedDate, patientResult.ModifiedDate);
        }

        /// <summary>
        /// Imports a lab panel as a parent result with its children. Parent and children share one
        /// new GroupID and are each signed, and the children are added to the parent's collection.
        /// The parent's LabName is matched by display name and attached only when valid; the
        /// received date falls back to now.
        /// </summary>
        public static PatientLabResult ToPatientLabResult(this BelneTor.CCDA.Result result, IDataContextWrapper dc, IList<LabName> labNames)
        {
            var parent1 = new PatientLabResult();
            SetSign(parent1);
            var groupID = Guid.NewGuid();
            parent1.GroupID = groupID;
            var labName = GetLabName(labNames, dc, result);
            if (labName.Validate(dc).IsValid)
            {
                parent1.LabName = labName;
            }
            parent1.Name = result.codeDisplayName;
            parent1.ReceivedDate = GetDateTimeExact(result.effectiveTime) ?? DateTime.Now;

            foreach (var itemObs in result.resultObs)
            {
                var patientResult = GetChildPatientLabResult(dc, labNames, itemObs);
                SetSign(patientResult);
                patientResult.GroupID = groupID;
                parent1.PatientLabResults.Add(patientResult);
            }

            return parent1;
        }

        /// <summary>
        /// Builds one child result. When the observation date parses it serves as both result date
        /// and received date; otherwise both stay unset. Value, unit, abnormal flag and name are
        /// copied as text.
        /// </summary>
        private static PatientLabResult GetChildPatientLabResult(IDataContextWrapper dc, IList<LabName> labNames, BelneTor.CCDA.ResultObs itemObs)
        {
            var patientResult1 = new PatientLabResult();
            patientResult1.ResultDate = GetDateTimeExact(itemObs.effectiveTime);
            if (patientResult1.ResultDate.HasValue)
            {
                patientResult1.ReceivedDate = patientResult1.ResultDate.Value;
            }
            patientResult1.Value = itemObs.valueValue;
            patientResult1.LabUnit = itemObs.valueUnit;
            patientResult1.AbnormalFlag = itemObs.interpretationCode;
            patientResult1.Name = itemObs.displayName;
            var labName = GetLabName(dc, labNames, itemObs);
            if (labName.Validate(dc).IsValid)
            {
                patientResult1.LabName = labName;
            }
            return patientResult1;
        }

        /// <summary>
        /// Matches a lab name by trimmed display name in the caller's list, or builds a new unsaved
        /// one that is numeric unless the observation is typed ST. New names are not added to
        /// labNames, so two observations with the same unknown name get separate instances. A found
        /// name with a blank LOINC takes the observation code, and the context is submitted at
        /// once.
        /// </summary>
        private static LabName GetLabName(IDataContextWrapper dc, IList<LabName> labNames, BelneTor.CCDA.ResultObs itemObs)
        {
            var labName = GetLabName(labNames, itemObs.displayName);
            if (labName == null)
            {
                labName = new LabName { LOINC = itemObs.code, Name = itemObs.displayName, IsNumeric = (itemObs.valuetype != "ST"), Unit = itemObs.valueUnit };
            }
            else
            {
                if (labName.LOINC.IsBlank() && !string.IsNullOrEmpty(itemObs.code))
                {
                    labName.LOINC = itemObs.code;
                    dc.SubmitChanges();
                }
            }

            return labName;
        }

        /// <summary>
        /// Compares trimmed names exactly, letter case included; an empty display name returns
        /// null, and list entries with null names are skipped.
        /// </summary>
        private static LabName GetLabName(IList<LabName> labNames, string displayName)
        {
            if (string.IsNullOrEmpty(displayName))
            {
                return null;
            }
            return labNames.FirstOrDefault(c => (c.Name != null && c.Name.Trim() == displayName.Trim()));
        }

        /// <summary>
        /// Panel-level counterpart of the observation lookup, using the result's code and display
        /// name; new names here carry no unit or numeric flag.
        /// </summary>
        private static LabName GetLabName(IList<LabName> labNames, IDataContextWrapper dc, BelneTor.CCDA.Result result)
        {
            var labName = GetLabName(labNames, result.codeDisplayName);
            if (labName == null)
            {
                labName = new LabName { LOINC = result.codeCode, Name = result.codeDisplayName };
            }
            else
            {
                if (labName.LOINC.IsBlank() && !string.IsNullOrEmpty(result.codeCode))
                {
                    labName.LOINC = result.codeCode;
                    dc.SubmitChanges();
                }
            }
            return labName;
        }
        #endregion

        #region Medication

        /// <summary>
        /// Imports a medication as physician-reported, or as discontinued when
        /// toBeImportedMedications has an entry with the same display name marked for deletion.
        /// Duration and Strength join value and unit with a space, so 10 and mg give 10 mg, which
        /// ToMedication splits apart again; missing parts leave just the space.
        /// </summary>
        public static PatientMedication ToPatientMedication(this BelneTor.CCDA.Medication item, IDataContextWrapper dc, List<IDDescriptionStatusDate> toBeImportedMedications, bool isAdministered)
        {
            var patientMedication = new PatientMedication();
            patientMedication.TypeID = (byte)MedicationPrescriptionType.Physician_Reported;
            patientMedication.PrescriptionStatus = item.status;
            patientMedication.StartDate = GetDateTimeExact(item.effectiveTimeLow);
            patientMedication.StopDate = GetDateTimeExact(item.effectiveTimeHigh);
            patientMedication.Route = item.routeCodeDisplayName;
            patientMedication.Duration = item.effectiveTimePeriodValue + " " + item.effectiveTimePeriodUnit;
            patientMedication.Strength = item.doseQuantityValue + " " + item.doseQuantityUnit;
            patientMedication.IsAdministered = isAdministered;
            if (item.manufacturedMaterialObj != null)
            {
                var pm = toBeImportedMedications?.FirstOrDefault(p => p.Description == item.manufacturedMaterialObj.manufacturedMaterialDisplayName);
                if (pm != null)
                {
                    if (pm.IsDelete)
                    {
                        patientMedication.TypeID = ((byte)MedicationPrescriptionType.Discontinued);
                    }
                }
            }

            // Name is taken from the matched or new medication even when it fails validation,
            // while the Medication link is set only for a valid one; without manufactured material
            // both stay null.
            var med = GetMedication(item, dc);
            // The medication lists (vPatientMedicationList) show the patient medication's own name.
            patientMedication.Name = med?.Name;
            if (med != null && med.Validate(dc).IsValid)
            {
                patientMedication.Medication = med;
            }
            return patientMedication;
        }

        /// <summary>
        /// Returns null without manufactured material; otherwise finds the medication by display
        /// name or creates an unsaved one whose RxnormID is the parsed material code.
        /// </summary>
        private static Medication GetMedication(BelneTor.CCDA.Medication item, IDataContextWrapper dc)
        {
            if (item.manufacturedMaterialObj == null)
            {
                return null;
            }
            var medication = MedicationMgr.GetSingleByName(dc, item.manufacturedMaterialObj.manufacturedMaterialDisplayName);
            if (medication == null)
            {
                medication = new Medication();
                medication.Name = item.manufacturedMaterialObj.manufacturedMaterialDisplayName;
                medication.RxnormID = NumericHelper.Get_Null_Long(item.manufacturedMaterialObj.manufacturedMaterialCode);
            }
            return medication;
        }

        /// <summary>
        /// Exports a medication, writing completed when the status is empty and negationInd true
        /// for NKDA records; start and stop dates are written only when present.
        /// </summary>
        public static BelneTor.CCDA.Medication ToMedication(this PatientMedication patientMedication, IDataContextWrapper dc)
        {
            var med = new BelneTor.CCDA.Medication() { id = "medication_" + patientMedication.ID.ToString(), status = string.IsNullOrEmpty(patientMedication.PrescriptionStatus) ? "completed" : patientMedication.PrescriptionStatus };
            med.negationInd = (patientMedication.TypeID == (int)MedicationPrescriptionType.NKDA) ? "true" : "";
            if (patientMedication.StartDate.HasValue)
            {
                med.effectiveTimeLow = patientMedication.StartDate.Value.ToString("yyyyMMdd");
            }
            if (patientMedication.StopDate.HasValue)
            {
                med.effectiveTimeHigh = patientMedication.StopDate.Value.ToString("yyyyMMdd");
            }
            med.routeCodeDisplayName = patientMedication.RouteName;
            // Strength is split on spaces; with at least two parts the first is the value and the
            // second the unit, so 10 mg gives 10 and mg, and 10 mg tablet also gives 10 and mg. A
            // single word leaves both unset.
            if (!string.IsNullOrEmpty(patientMedication.Strength))
            {
                var strengthArray = patientMedication.Strength.Split(' ');
                if (strengthArray.Length >= 2)
                {
                    med.doseQuantityValue = strengthArray[0];
                    med.doseQuantityUnit = strengthArray[1];
                }
            }
            if (!string.IsNullOrEmpty(patientMedication.Duration))
            {
                // Every word that parses as a number becomes the period value, written in
                // invariant culture, and the word after it the unit, so 30 d gives value 30 and
                // unit d. A later number overwrites an earlier one, and a number in last position
                // sets the value without a unit.
                var durationArray = patientMedication.Duration.Split(' ');
                for (int i = 0; i < durationArray.Length; i++)
                {
                    var d = durationArray[i];
                    var number = d.Get_Null_Decimal();
                    if (number != null)
                    {
                        med.effectiveTimePeriodValue = number.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        if (i + 1 < durationArray.Length)
                        {
                            med.effectiveTimePeriodUnit = durationArray[i + 1];
                        }
                    }
                }
            }
            med.instructions = patientMedication.Frequency;

            var manufacturedMaterialObj = new BelneTor.CCDA.ManufacturedMaterial();
            // The medication is loaded by ID when only MedicationID is set, which fills the
            // navigation on the passed entity. With an RxnormID the code goes into both code
            // fields under a fixed code system OID; without one the code becomes an empty string.
            if (patientMedication.MedicationID.HasValue && patientMedication.Medication == null)
            {
                patientMedication.Medication = MedicationMgr.GetSingle(dc, patientMedication.MedicationID.Value);
            }
            if (patientMedication.Medication?.RxnormID != null)
            {
                if (!string.IsNullOrEmpty(patientMedication.Medication.RxnormID.ToString()))
                {
                    manufacturedMaterialObj.manufacturedMaterialCode = patientMedication.Medication.RxnormID.ToString();
                    manufacturedMaterialObj.manufacturedMaterialTranslationCode = manufacturedMaterialObj.manufacturedMaterialCode;
                    manufacturedMaterialObj.codeSystem = "2.16.840.1.113883.6.88";
                }
            }
            manufacturedMaterialObj.manufacturedMaterialDisplayName = patientMedication.MedicationName;
            manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName = manufacturedMaterialObj.manufacturedMaterialDisplayName;
            manufacturedMaterialObj.manufacturedMaterialCode = manufacturedMaterialObj.manufacturedMaterialCode ?? "";
            med.manufacturedMaterialObj = manufacturedMaterialObj;
            return med;
        }
        #endregion

        #region CarePlanPatientOrder
        /// <summary>
        /// Exports an order as a pending care plan. HTML is stripped from the description, the date
        /// is set only when the order has one, and the id prefix keeps these apart from care plans
        /// built from PatientCarePlan.
        /// </summary>
        public static BelneTor.CCDA.CarePlan ToCarePlan(this PatientOrder patientOrder)
        {
            var carePlan = new BelneTor.CCDA.CarePlan();
            carePlan.text = DXHelper.ClearHtml(patientOrder.OrderDescription);
            carePlan.status = PENDING;
            carePlan.plantype = PENDING_ORDER;
            if (patientOrder.OrderDate.HasValue)
            {
                carePlan.date = patientOrder.OrderDate.Value.ToString("yyyyMMdd");
            }
            carePlan.id = "careplan_patientorder_" + patientOrder.ID.ToString();
            return carePlan;
        }

        /// <summary>
        /// Returns null only when the status differs from pending and the plan type also differs
        /// from Pending Order, both compared ignoring case, so either marker alone lets the entry
        /// through. New orders get StatusID 1 and a date that falls back to now.
        /// </summary>
        public static PatientOrder ToPatientOrder(this BelneTor.CCDA.CarePlan carePlan)
        {
            if (!PENDING.Equals(carePlan.status, StringComparison.CurrentCultureIgnoreCase)
                && !PENDING_ORDER.Equals(carePlan.plantype, StringComparison.CurrentCultureIgnoreCase))
            {
                return null;
            }
            var patientOrder = new PatientOrder
            {
                StatusID = 1,
                OrderDescription = carePlan.text,
                OrderDate = GetDateTime(carePlan.date)
            };
            return patientOrder;
        }
        #endregion

        #region Procedures
        /// <summary>
        /// Imports a procedure as a miscellaneous problem. Description joins device name, bracketed
        /// code and display name, so with no device name it reads like [code] name. The date uses
        /// the high time, then the low one, then now, and the procedure code is linked and marked
        /// non-encounter only when it validates.
        /// </summary>
        public static PatientProblem ToPatientProblem(this BelneTor.CCDA.Procedure item, IDataContextWrapper dc, IList<ProcedureCode> liProcedureCode, int patientID, IList<Provider> createdProviders)
        {
            var patientProblem = new PatientProblem();
            patientProblem.TypeID = (byte)PatientEncounterProblemType.Miscellaneous;
            patientProblem.Description = item.deviceName + "[" + item.codeCode + "] " + item.codeDisplayName;
            patientProblem.DateIdentified = GetDateTime(item.effectiveTimeHigh, item.effectiveTimeLow);
            var procedureCode = GetProcedureCode(dc, item.codeSystem, item.codeCode, item.codeDisplayName, liProcedureCode);
            if (procedureCode != null && procedureCode.Validate(dc).IsValid)
            {
                patientProblem.PrimaryProcedureCode = procedureCode;
                patientProblem.PrimaryProcedureCode.IsEncounter = false;
            }

            // Performer text is split on commas; the first part is treated as the first name and
            // the second as the last name, the same order GetProvider uses when writing FullTitle.
            // Text without a comma links no provider.
            if (!string.IsNullOrEmpty(item.performer))
            {
                var pers = item.performer.Split(',');
                if (pers.Length >= 2)
                {
                    patientProblem.Provider = GetProvider(dc, "", pers[0].Trim(), pers[1].Trim(), createdProviders);
                }
            }

            // A device code links an existing implant of this patient found by that code; nothing
            // is created when none matches.
            if (!string.IsNullOrEmpty(item.deviceCode))
            {
                var pid = PatientImplantableDeviceMgr.GetSingleByCode(dc, patientID, item.deviceCode);
                if (pid != null)
                {
                    patientProblem.PatientImplantableDevice = pid;
                }
            }
            return patientProblem;
        }

        /// <summary>
        /// Imports an encounter diagnosis as a problem. A SNOMED code links a procedure code found
        /// or created by that code; a CPT coded entry without one resolves its procedure through
        /// GetProcedureCode and is flagged as an encounter code. A diagnosis code is resolved from
        /// the same code and system in every case, which gives null for CPT because
        /// GetDiagnosisCode handles only ICD-9, ICD-10 and SNOMED.
        /// </summary>
        public static PatientProblem ToPatientProblem(this BelneTor.CCDA.EncounterDiagnosis encouter, IDataContextWrapper dc, IList<DiagnosisCode> liDiagnosisCode, IList<ProcedureCode> liProcedureCode)
        {
            var problem = new PatientProblem();
            problem.TypeID = (byte)PatientEncounterProblemType.Encounter_Diagnosis;
            problem.Description = encouter.valueDisplayName + " " + encouter.valueCode;
            problem.DateIdentified = GetDateTimeExact(encouter.effectiveTime) ?? DateTime.Now;
            if (!string.IsNullOrEmpty(encouter.SnomedCode))
            {
                var pc = GetProceudreBySnomed(dc, liProcedureCode, encouter.SnomedCode);
                problem.PrimaryProcedureCode = pc;

            }
            if (encouter.codeSystem == CodeSystemType.CPT.OID && problem.PrimaryProcedureCode == null)
            {
                problem.PrimaryProcedureCode = GetProcedureCode(dc, encouter.codeSystem, encouter.valueCode, encouter.valueDisplayName, liProcedureCode);
                problem.PrimaryProcedureCode.IsEncounter = true;
            }
            problem.PrimaryDiagnosisCode = GetDiagnosisCode(dc, encouter.codeSystem, encouter.valueCode, encouter.valueDisplayName, liDiagnosisCode, encouter.ICD10Code);
            return problem;
        }

        /// <summary>
        /// Finds a procedure code by SNOMED code in the caller's list, or creates one flagged as an
        /// encounter code and adds it to the context and the list without validating it.
        /// </summary>
        private static ProcedureCode GetProceudreBySnomed(IDataContextWrapper dc, IList<ProcedureCode> liProcedureCode, string snomedCode)
        {

            var pc = liProcedureCode.FirstOrDefault(p => p.SnomedCode == snomedCode);
            if (pc == null)
            {
                pc = new ProcedureCode { SnomedCode = snomedCode, IsEncounter = true };
                ProcedureCodeMgr.Add(dc, pc);
                liProcedureCode.Add(pc);
            }

            return pc;
        }

        /// <summary>
        /// Exports a problem as an encounter diagnosis with the bare problem ID as id. A SNOMED
        /// diagnosis code wins; without one the ICD-10 code and its description are used. With no
        /// diagnosis value the primary procedure is written under the CPT OID, and a problem with
        /// no code at all returns null.
        /// </summary>
        public static BelneTor.CCDA.EncounterDiagnosis ToEncounterDiagnosis(this PatientProblem patientProblem, IDataContextWrapper dc)
        {
            var encounterDiagnosis = new BelneTor.CCDA.EncounterDiagnosis();
            encounterDiagnosis.id = patientProblem.ID.ToString();
            encounterDiagnosis.effectiveTime = patientProblem.DateIdentified.ToString("yyyyMMdd");
            if (patientProblem.PrimaryDiagnosisCode != null)
            {
                if (!string.IsNullOrEmpty(patientProblem.PrimaryDiagnosisCode.SnomedCode))
                {
                    encounterDiagnosis.valueCode = patientProblem.PrimaryDiagnosisCode.SnomedCode;
                    encounterDiagnosis.codeSystem = CodeSystemType.SNOMEDCT.OID;
                }
                else
                {
                    encounterDiagnosis.valueCode = patientProblem.PrimaryDiagnosisCode.ICDCode10;
                    encounterDiagnosis.valueDisplayName = patientProblem.PrimaryDiagnosisCode.ICD10Description;
                    encounterDiagnosis.codeSystem = CodeSystemType.ICD10CM.OID;
                }
            }
            if (string.IsNullOrEmpty(encounterDiagnosis.valueCode) && patientProblem.PrimaryProcedureCode != null)
            {
                encounterDiagnosis.valueCode = patientProblem.PrimaryProcedure;
                encounterDiagnosis.valueDisplayName = patientProblem.PrimaryProcedureCode.Description;
                encounterDiagnosis.codeSystem = CodeSystemType.CPT.OID;
            }
            if (string.IsNullOrEmpty(encounterDiagnosis.valueCode))
            {
                return null;
            }

            // The performer code is the problem's diagnosis code, else its primary procedure, else
            // a fixed default code, and the same text is used as the display name.
            var aEntity = new BelneTor.CCDA.AssignedEntity();
            if (string.IsNullOrEmpty(patientProblem.DiagnosisCode))
            {
                aEntity.codeCode = string.IsNullOrEmpty(patientProblem.PrimaryProcedure) ? "233604007" : patientProblem.PrimaryProcedure;
            }
            else
            {
                aEntity.codeCode = patientProblem.DiagnosisCode;
            }
            aEntity.codeDisplayName = aEntity.codeCode;
            encounterDiagnosis.performerAssignedEntityObj = aEntity;
            return encounterDiagnosis;
        }

        /// <summary>
        /// Exports a problem as an encounter marked isFromProblem 1. The diagnosis code system is
        /// SNOMED when present, else ICD-10, else ICD-9, and the diagnosis name falls back to the
        /// problem description. Location is the service location's name when one is set, else the
        /// practice name, so practice must not be null for problems without a service location.
        /// </summary>
        public static BelneTor.CCDA.Encounter ToEncounter(this PatientProblem patientProblem, IDataContextWrapper dc, Practice practice)
        {
            var encounter = new BelneTor.CCDA.Encounter();
            encounter.id = "problem_" + patientProblem.ID.ToString();
            encounter.visitID = patientProblem.ID.ToString();
            encounter.effectiveTimeLow = patientProblem.DateIdentified.ToString("yyyyMMdd");
            encounter.encounteraddress = practice != null ? practice.ToAddress() : null;
            encounter.isFromProblem = "1";
            if (patientProblem.PrimaryDiagnosisCode != null)
            {
                if (!string.IsNullOrEmpty(patientProblem.PrimaryDiagnosisCode.SnomedCode))
                {
                    encounter.diagnosisCode = patientProblem.PrimaryDiagnosisCode.SnomedCode;
                    encounter.codeSystem = CodeSystemType.SNOMEDCT.OID;
                    encounter.codeSystemName = CodeSystemType.SNOMEDCT.Name;
                }
                else if (!string.IsNullOrEmpty(patientProblem.PrimaryDiagnosisCode.ICDCode10))
                {
                    encounter.diagnosisCode = patientProblem.PrimaryDiagnosisCode.ICDCode10;
                    encounter.codeSystem = CodeSystemType.ICD10CM.OID;
                    encounter.codeSystemName = CodeSystemType.ICD10CM.Name;
                }
                else
                {
                    encounter.diagnosisCode = patientProblem.PrimaryDiagnosisCode.ICDCode;
                    encounter.codeSystem = CodeSystemType.ICD9CM.OID;
                    encounter.codeSystemName = CodeSystemType.ICD9CM.Name;
                }
            }
            encounter.diagnosisName = patientProblem.PrimaryDiagnosisCode?.Description;
            if (string.IsNullOrEmpty(encounter.diagnosisName))
            {
                encounter.diagnosisName = patientProblem.Description;
            }
            encounter.cptCodes = patientProblem.PrimaryProcedureCode?.CPTCode;
            encounter.cptText = patientProblem.PrimaryProcedureCode?.Description;
            if (patientProblem.ServiceLocationID.HasValue)
            {
                var location = LocationMgr.GetSingle(dc, patientProblem.ServiceLocationID.Value);
                encounter.encounterlocation = location?.Name;
            }
            else
            {
                encounter.encounterlocation = practice.Name;
            }
            var pp = patientProblem.Provider?.ToAssignedPerson(patientProblem.Patient);
            if (pp != null)
            {
                encounter.careTeamObj.Add(pp);
            }
            return encounter;
        }

        /// <summary>
        /// Exports a problem as a procedure; PrimaryProcedureCode and practice must not be null. A
        /// SNOMED code is used when present, otherwise the CPT code with CPT as the system name,
        /// and the display name falls back to the code. The performer is the practice, and a linked
        /// implant adds its identifier, code and description.
        /// </summary>
        public static BelneTor.CCDA.Procedure ToProcedure(this PatientProblem patientProblem, Practice practice)
        {
            var procedure = new BelneTor.CCDA.Procedure();
            procedure.id = "procedure_" + patientProblem.ID.ToString();
            procedure.status = "completed";
            if (!StringHelper.IsBlank(patientProblem.PrimaryProcedureCode.SnomedCode))
            {
                procedure.codeCode = patientProblem.PrimaryProcedureCode.SnomedCode;
            }
            else
            {
                procedure.codeCode = patientProblem.PrimaryProcedureCode.CPTCode;
                procedure.codeSystemName = "CPT";
            }
            procedure.codeDisplayName = patientProblem.PrimaryProcedureCode.Description;
            if (StringHelper.IsBlank(procedure.codeDisplayName))
            {
                procedure.codeDisplayName = procedure.codeCode;
            }
            procedure.effectiveTimeHigh = patientProblem.DateIdentified.ToString("yyyyMMdd");
            if (!StringHelper.IsBlank(patientProblem.TargetSite))
            {
                procedure.targetSiteCodeCode = patientProblem.TargetSite;
                procedure.targetSiteCodeDisplayName = patientProblem.TargetSite;
            }
            procedure.performer = practice.FullTitle;
            procedure.performerAddress = practice.ToAddress();
            if (patientProblem.PatientImplantableDevice != null)
            {
                procedure.deviceId = patientProblem.PatientImplantableDevice.UniqeID;
                procedure.deviceCode = patientProblem.PatientImplantableDevice.SNOMED;
                procedure.deviceName = patientProblem.PatientImplantableDevice.DeviceDescription;
            }
            return procedure;
        }
        #endregion

        #region Problems
        /// <summary>
        /// Exports a problem with its type name as status. The low time is the hospital admission
        /// date, else the identification date, and the high time is the discharge date, else the
        /// identification date. PrimaryDiagnosisCode must not be null, and a missing SNOMED code is
        /// written as 0000.
        /// </summary>
        public static BelneTor.CCDA.Problem ToProblem(this PatientProblem item)
        {
            var problem = new BelneTor.CCDA.Problem();
            problem.id = "problem_" + item.ID.ToString();
            problem.status = item.TypeName;
            problem.topLevelEffectiveTimeLow = GetEffetiveTime(item.HospitalAdmit, item.DateIdentified);
            problem.topLevelEffectiveTimeHigh = GetEffetiveTime(item.DischargeDates, item.DateIdentified);
            problem.problemNameCode = string.IsNullOrEmpty(item.PrimaryDiagnosisCode.SnomedCode) ? "0000" : item.PrimaryDiagnosisCode.SnomedCode;
            problem.problemNameDisplayName = item.Description;
            return problem;
        }

        /// <summary>
        /// Imports a problem, dating it from the high time, then the low one, then now. The
        /// diagnosis code is found or created under the entry's code system and may be null. When
        /// availableProblems has an entry with the same description, its deletion flag is copied to
        /// IsDeleted.
        /// </summary>
        public static PatientProblem ToPatientProblem(this BelneTor.CCDA.Problem item, IDataContextWrapper dc, List<IDDescriptionStatusDate> availableProblems, IList<DiagnosisCode> liDiagnosisCode)
        {
            var patientProblem = new PatientProblem();
            patientProblem.TypeID = (byte)PatientProblemType.PatientProblem;
            patientProblem.Description = item.problemNameDisplayName;
            patientProblem.DateIdentified = GetDateTime(item.topLevelEffectiveTimeHigh, item.topLevelEffectiveTimeLow);
            var dc1 = GetDiagnosisCode(dc, item.codeSystem, item.problemNameCode, item.problemNameDisplayName, liDiagnosisCode);
            patientProblem.PrimaryDiagnosisCode = dc1;
            var value = availableProblems?.FirstOrDefault(p => p.Description == item.problemNameDisplayName);
            if (value != null)
            {
                patientProblem.IsDeleted = value.IsDelete;
            }
            return patientProblem;
        }
        #endregion

        #region SocialHistory

        /// <summary>
        /// Imports smoking history, returning null for a null entry. A value code sets the status
        /// from the first smoking status type whose Code occurs inside it. Without a code, the
        /// display name is kept as the description and, when GetPerDay reads an amount from it,
        /// also sets amount, unit and the every-day status.
        /// </summary>
        public static PatientSmoking ToPatientSmoking(this BelneTor.CCDA.SocialHistory socialHistory, List<IDDescriptionStatusDate> availableSocialHistory)
        {
            if (socialHistory == null)
            {
                return null;
            }
            var patientSmoking = new PatientSmoking();
            if (!StringHelper.IsBlank(socialHistory.valueCode))
            {
                var r = ConstantList.SmokingStatusTypes.FirstOrDefault(p => socialHistory.valueCode.Contains(p.Code));
                if (r != null)
                {
                    patientSmoking.StatusID = r.ID;
                }
            }
            else if (!StringHelper.IsBlank(socialHistory.valueDisplayName))
            {
                var perday = GetPerDay(socialHistory.valueDisplayName);
                patientSmoking.Description = socialHistory.valueDisplayName;
                if (perday != null)
                {
                    patientSmoking.AmountPerDay = perday.Item1;
                    patientSmoking.Unit = perday.Item2;
                    patientSmoking.StatusID = (int)SmokingStatusType.Current_every_day;
                }
            }

            // Start and end dates are parsed with the fixed yyyyMMdd format, and the end date only
            // when present. A matching entry in availableSocialHistory, compared by display name,
            // passes its deletion flag on.
            patientSmoking.StartDate = DateTimeHelper.ToDateTime(socialHistory.effectiveTimeLow, "yyyyMMdd");
            if (!StringHelper.IsBlank(socialHistory.effectiveTimeHigh))
            {
                patientSmoking.EndDate = DateTimeHelper.ToDateTime(socialHistory.effectiveTimeHigh, "yyyyMMdd");
            }
            if (availableSocialHistory != null)
            {
                var value = availableSocialHistory.FirstOrDefault(p => p.Description == socialHistory.valueDisplayName);
                if (value != null)
                {
                    patientSmoking.IsDeleted = value.IsDelete;
                }
            }
            return patientSmoking;
        }

        /// <summary>
        /// Reads an amount and a unit from text ending in day. The amount must be whole digits not
        /// preceded by a digit or dot, followed by white space, a word, at least one more character
        /// and day at the very end, case-sensitively. So 10 cigarettes per day gives 10 and
        /// cigarettes, while 1.5 packs per day and 10 cigarettes per Day both give null.
        /// </summary>
        private static Tuple<int, string> GetPerDay(string description)
        {
            if (StringHelper.IsBlank(description))
            {
                return null;
            }
            var pattern = @"(?<![\d.])(?<amount>\d+)\s+(?<unit>[a-zA-Z]+)(.+?)day$";
            if (Regex.IsMatch(description, pattern))
            {
                var match = Regex.Match(description, pattern);
                return new Tuple<int, string>(NumericHelper.GetInt(match.Groups["amount"]), match.Groups["unit"].Value);
            }
            return null;
        }
        #endregion

        #region PatientVital
        /// <summary>
        /// Imports a vital sign entry into one PatientVital with a fresh Vital for blood pressure
        /// and pulse. Each observation is routed by its LOINC code to one field; unknown codes are
        /// ignored and a later observation with the same code overwrites an earlier one. The date
        /// uses the high time, then the low one, then now.
        /// </summary>
        public static MelriRel.DataAccess.Entities.PatientVital ToPatientVital(this BelneTor.CCDA.VitalSign item)
        {
            Guard.ArgumentNotNull(item, "item");

            MelriRel.DataAccess.Entities.PatientVital patientVital = new PatientVital();
            patientVital.VitalDate = GetDateTime(item.effectiveTimeHigh, item.effectiveTimeLow);
            // IsMetric is set because heights, weights and temperatures are converted below
            // whenever their unit is not the metric one.
            patientVital.IsMetric = true;
            patientVital.Vital = new Vital();
            bool isBPVital = false;
            foreach (var o in item.Observation)
            {
                switch (o.codeCode)
                {
                    case "8302-2":
                        decimal? height = o.valueValue.Get_Null_Decimal();
                        // Height in cm, in any letter case, is kept; in is converted with the
                        // value passed as the third argument and 0 as the second, and any other
                        // unit passes the value as the second argument.
                        if (!string.Equals(o.valueUnit, "cm", StringComparison.CurrentCultureIgnoreCase))
                        {
                            if (string.Equals(o.valueUnit, "in", StringComparison.CurrentCultureIgnoreCase))
                            {
                                height = VitalHelper.ConvertToCmHeight(false, 0, height);
                            }
                            else
                            {
                                height = VitalHelper.ConvertToCmHeight(false, height, null);
                            }
                        }
                        patientVital.Height = height;
                        break;
                    case "3141-9":
                    case "29463-7":
                        decimal? weight = o.valueValue.Get_Null_Decimal();
                        // Weight is converted unless the unit is exactly kg; unlike the height
                        // check this comparison is case-sensitive, so KG goes through the
                        // conversion too.
                        if (o.valueUnit != "kg")
                        {
                            weight = VitalHelper.GetWeightKg(false, weight);
                        }
                        patientVital.Weight = weight;
                        break;
                    case "8480-6":
                        isBPVital = true;
                        patientVital.Vital.Systolic = NumericHelper.Get_Null_Int(o.valueValue);
                        break;
                    case "8462-4":
                        isBPVital = true;
                        patientVital.Vital.Diastolic = NumericHelper.Get_Null_Int(o.valueValue);
                        break;
                    case "8310-5":
                        decimal? temperature = o.valueValue.Get_Null_Decimal();
                        // Only the exact unit text Cel skips the conversion.
                        if (o.valueUnit != "Cel")
                        {
                            //f do not need to use c, we need to convert it to cel
                            temperature = VitalHelper.GetTemperatureInC(false, temperature);
                        }
                        patientVital.Temperature = temperature;
                        break;
                    case "8867-4":
                        patientVital.Vital.Pulse = NumericHelper.Get_Null_Int(o.valueValue);
                        break;
                    case "9279-1":
                        patientVital.RespiratoryRate = NumericHelper.Get_Null_Int(o.valueValue);
                        break;
                    case "2710-2":
                    case "59408-5":
                        patientVital.O2Saturation = NumericHelper.Get_Null_Decimal(o.valueValue);
                        break;
                    default:
                        break;
                }
            }

            // IsBPVital is true whenever a systolic or diastolic observation was present, even if
            // its value did not parse.
            patientVital.IsBPVital = isBPVital;
            return patientVital;
        }
        #endregion
        /// <summary>
        /// Exports a provider with names and middle initial from its PersOrg. providerid joins the
        /// patient code, _provider_ and the provider ID, and patient must not be null because its
        /// Code is read.
        /// </summary>
        public static BelneTor.CCDA.AssignedPerson ToAssignedPerson(this Provider provider, Patient patient)
        {
            Guard.ArgumentNotNull(provider, "provider");

            var assignedPerson = new BelneTor.CCDA.AssignedPerson();
            assignedPerson.familyName = provider.PersOrg.LastName;
            assignedPerson.givenName = provider.PersOrg.FirstName;
            assignedPerson.suffix = provider.PersOrg.MiddleInitial.ToString();

            assignedPerson.providerid = patient.Code + "_provider_" + provider.ID.ToString();
            assignedPerson.SetAddresProperties(provider.PersOrg, true);
            return assignedPerson;
        }





    }
}
