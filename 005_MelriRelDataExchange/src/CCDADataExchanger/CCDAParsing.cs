/*
 * Turns a parsed clinical document (CCR, CCDA or C32) into the application's patient, practice and
 * chart entities. Most sections follow a two-step pattern: a Get method builds preview rows of
 * description, status and date for the user to choose from, and the matching Parse method takes
 * those chosen rows back, keeps only the source items whose description (or, for lab results, ID)
 * matches, and applies FilterRuleInfo. Each kept item is then converted through an extension
 * method, and null results are dropped. Many Parse methods write their filtered list back into the
 * shared _ccda object, so later Get and Parse calls on the same instance see the reduced list.
 * Instances are created only through CreateFromXmlFile.
 */
using DevExpress.XtraRichEdit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using Allergy = BelneTor.CCDA.Allergy;
using Immunization = BelneTor.CCDA.Immunization;
using Medication = BelneTor.CCDA.Medication;
using WinApp;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger
{
  /// <summary>
  /// Holds one parsed document and its data context for a single import; the Parse methods change
  /// its state, so one instance should serve one pass through the document.
  /// </summary>
  public class CCDAParsing
  {
    #region local variables

    /// <summary>
    /// Assigned only in the constructor; it remains null when the detected file type is not one of
    /// "ccr", "ccda" or "c32".
    /// </summary>
    private readonly CCDA _ccda;
    private readonly IDataContextWrapper _dc;
    /// <summary>
    /// The same list instance is passed to the encounter and procedure conversions, so anything one
    /// of them adds is visible to the other and to later calls on this instance.
    /// </summary>
    private readonly IList<Provider> _createdProviders = new List<Provider>();
    public CCDA CCDA
    {
      get { return this._ccda; }
    }
    public IDataContextWrapper Dc
    {
      get { return this._dc; }
    }
    #endregion

    /// <summary>
    /// Starts as None; most Parse methods pass their candidate list through FilterEntities before
    /// converting it, while ParsePatientChiefComplaints and ParsePatientFamilyMember do not.
    /// </summary>
    public FilterRuleInfo FilterRuleInfo { get; set; } = FilterRuleInfo.None;

    #region constructors

    /// <summary>
    /// private constructor
    /// </summary>
    /// <param name="xmlDoc">XmlDocument</param>
    /// <param name="dc">Datacontext</param>
    private CCDAParsing(XmlDocument xmlDoc, IDataContextWrapper dc)
    {
      // The detected file type selects the parser; CCR and C32 are parsed from the serialized XML
      // string, while CCDA is parsed from the loaded XmlDocument itself.
      var fileType = CCDAParser.GetFileType(xmlDoc);
      if (fileType == "ccr")
      {
        _ccda = CCDAParser.ParseCCR(xmlDoc.OuterXml);
      }
      else if (fileType == "ccda")
      {
        _ccda = CCDAParser.ParseCCDA(xmlDoc);
      }
      else if (fileType == "c32")
      {
        _ccda = CCDAParser.ParseC32(xmlDoc.OuterXml);
      }

      _dc = dc;
    }

    public PatientRole GetPatientRole()
    {
      return _ccda.patientRoleObj;
    }

    /// <summary>
    /// Any exception from loading the file or parsing it is wrapped in InvalidCCDAFileException
    /// with the original as its argument, so callers need to handle only one exception type.
    /// </summary>
    public static CCDAParsing CreateFromXmlFile(IDataContextWrapper dc, string path)
    {
      try
      {
        XmlDocument xmlDoc = new XmlDocument();

        xmlDoc.Load(path);

        return new CCDAParsing(xmlDoc, dc);
      }
      catch (Exception e)
      {
        throw new InvalidCCDAFileException(e);
      }
    }

    #endregion

    /// <summary>
    /// Copies the primary provider's given and family names onto the user and attaches a new, empty
    /// Provider; when the document has no primary provider, the user is left unchanged.
    /// </summary>
    public void ParsingUser(User user)
    {

      if (_ccda.PrimaryProviderObj == null)
      {
        return;
      }
      user.FirstName = _ccda.PrimaryProviderObj.givenName;
      user.LastName = _ccda.PrimaryProviderObj.familyName;

      user.Provider = new Provider();

    }

    /// <summary>
    /// Builds an unsaved practice from the document header and facility address. It takes the name
    /// from the first non-null of author, dataEnterer, informant and informationRecepient. If a
    /// primary provider exists, that provider's name then overwrites it; for example, with author
    /// "A" and primary provider "P", the practice ends up named after "P".
    /// </summary>
    public Practice ParsingPractice()
    {
      var practice = new Practice() { PersOrg = new PersOrg() };

      #region information from provider
      if (_ccda.author != null)
      {
        practice.PersOrg.FirstName = _ccda.author.givenName;
        practice.PersOrg.LastName = _ccda.author.familyName;

      }
      else if (_ccda.dataEnterer != null)
      {
        practice.PersOrg.FirstName = _ccda.dataEnterer.givenName;
        practice.PersOrg.LastName = _ccda.dataEnterer.familyName;

      }
      else if (_ccda.informant != null)
      {
        practice.PersOrg.FirstName = _ccda.informant.givenName;
        practice.PersOrg.LastName = _ccda.informant.familyName;

      }
      else if (_ccda.informationRecepient != null)
      {
        practice.PersOrg.FirstName = _ccda.informationRecepient.givenName;
        practice.PersOrg.LastName = _ccda.informationRecepient.familyName;
      }

      #endregion
      #region information from address
      if (_ccda.FacilityAddressObj != null)
      {
        practice.PersOrg.AddressLine1 = _ccda.FacilityAddressObj.streetAddressLine;
        practice.PersOrg.CityName = _ccda.FacilityAddressObj.city;
        // The country is always set to ID 1 whenever a facility address is present, whatever the
        // address says.
        practice.PersOrg.CountryID = 1;
        practice.PersOrg.OfficePhone = _ccda.FacilityAddressObj.phone;
        practice.PersOrg.MobilePhone = _ccda.FacilityAddressObj.mobile;
        practice.PersOrg.FullTitle = _ccda.FacilityAddressObj.name;
        practice.PersOrg.ZipCode = _ccda.FacilityAddressObj.postalCode;
        // The state code must match a US_State Code exactly; when nothing matches, StateID stays
        // null.
        practice.PersOrg.StateID = US_State.US_States.FirstOrDefault(p => p.Code == _ccda.FacilityAddressObj.state)?.ID;
      }
      #endregion
      #region Get practice name from SDTCIDName
      if (_ccda.PrimaryProviderObj != null)
      {
        practice.PersOrg.FirstName = _ccda.PrimaryProviderObj.givenName;
        practice.PersOrg.LastName = _ccda.PrimaryProviderObj.familyName;
      }
      #endregion
      return practice;
    }

    /// <summary>
    /// Builds allergy preview rows from participantDisplayName. It returns null when the section is
    /// absent, and it drops rows whose description is null or empty, so an allergy without a
    /// display name never reaches the user.
    /// </summary>
    public List<IDDescriptionStatusDate> GetAllergies()
    {
      var list = _ccda.allergyListObj;
      if (list == null)
      {
        return null;
      }
      var result = list.Select(p => new IDDescriptionStatusDate
      {
        Description = p.participantDisplayName,
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTimeLow),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description));
      return result.ToList();
    }

    /// <summary>
    /// Converts only the allergies the user kept; passing null imports every allergy in the
    /// document. Items whose conversion returns null are skipped.
    /// </summary>
    public List<PatientAllergy> ParsePatientAllergies(List<IDDescriptionStatusDate> toBeImportedAllergies)
    {
      var result = new List<PatientAllergy>();
      // Selection by description comes first and FilterRuleInfo second, so the rule only ever sees
      // allergies that are already selected.
      var liAllergy = FilterRuleInfo.FilterEntities(FilterByDescription(toBeImportedAllergies));
      if (liAllergy == null)
      {
        return null;
      }
      foreach (var item in liAllergy)
      {
        var allergy = ParsePatientAllergy(toBeImportedAllergies, item);
        if (allergy != null)
        {
          result.Add(allergy);
        }
      }
      return result;
    }

    /// <summary>
    /// Sets IsDeleted from the user's choice when a preview row matches by display name. Otherwise
    /// it falls back to the source status, and only the exact status "Historical" counts as
    /// deleted. For example, an unmatched allergy with status "Active" stays undeleted.
    /// </summary>
    private PatientAllergy ParsePatientAllergy(List<IDDescriptionStatusDate> toBeImportedAllergies,
      Allergy item)
    {
      var allergy = item.ToPatientAllergy(_dc);
      if (allergy == null)
      {
        return null;
      }
      if (toBeImportedAllergies != null)
      {
        // When several preview rows share a description, the first one decides IsDelete for all
        // allergies with that name.
        var allergyToBeImp = toBeImportedAllergies.FirstOrDefault(p => p.Description == item.participantDisplayName);
        allergy.IsDeleted = allergyToBeImp == null ? item.status == "Historical" : allergyToBeImp.IsDelete;
      }
      else
      {
        allergy.IsDeleted = item.status == "Historical";
      }
      return allergy;
    }

    /// <summary>
    /// Matching is an exact, case-sensitive string comparison on participantDisplayName, and a null
    /// selection returns the document's list itself rather than a copy.
    /// </summary>
    private List<Allergy> FilterByDescription(List<IDDescriptionStatusDate> toBeImportedAllergies)
    {
      if (toBeImportedAllergies == null)
      {
        return _ccda.allergyListObj;
      }

      return _ccda.allergyListObj.Where(p =>
        toBeImportedAllergies.Select(q => q.Description).Contains(p.participantDisplayName))
        .ToList();
    }

    /// <summary>
    /// Combines care plans, goals and health concerns into one preview list in that order. Goal
    /// rows carry no status, and the method returns an empty list rather than null when all three
    /// sections are absent.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDACarePlans()
    {
      var listPatientProblem = new List<IDDescriptionStatusDate>();
      if (_ccda.carePlanListObj != null)
      {
        listPatientProblem.AddRange(_ccda.carePlanListObj.Select(p => new IDDescriptionStatusDate
        {
          Description = p.text,
          Status = p.status,
          Date = p.date,

          IsFromSystem = false
        }));
      }
      if (_ccda.goalListObj != null)
      {
        listPatientProblem.AddRange(_ccda.goalListObj.Select(p => new IDDescriptionStatusDate
        {
          Description = p.text,
          Date = p.date,

          IsFromSystem = false
        }));
      }
      if (_ccda.healthConcernListObj != null)
      {
        listPatientProblem.AddRange(_ccda.healthConcernListObj.Select(p => new IDDescriptionStatusDate
        {
          Description = p.value,
          Status = p.status,
          Date = p.date,

          IsFromSystem = false
        }));
      }

      return listPatientProblem.ToList();
    }
    /// <summary>
    /// Converts all three care-plan sections without using the preview selection. Each filtered
    /// list is written back into _ccda, so ParsePatientOrders, which also reads carePlanListObj,
    /// works on the list that has already been filtered.
    /// </summary>
    public List<PatientCarePlan> ParsePatientCarePlans()
    {
      var listPatientProblem = new List<PatientCarePlan>();
      _ccda.carePlanListObj = FilterRuleInfo.FilterEntities(_ccda.carePlanListObj);
      if (_ccda.carePlanListObj != null)
      {
        listPatientProblem.AddRange(_ccda.carePlanListObj.Where(item => item != null)
        .Select(item => item.ToPatientCarePlan()));
      }
      _ccda.goalListObj = FilterRuleInfo.FilterEntities(_ccda.goalListObj);
      if (_ccda.goalListObj != null)
      {
        listPatientProblem.AddRange(_ccda.goalListObj.Where(item => item != null)
        .Select(item => item.ToPatientCarePlan()));
      }
      _ccda.healthConcernListObj = FilterRuleInfo.FilterEntities(_ccda.healthConcernListObj);
      if (_ccda.healthConcernListObj != null)
      {
        listPatientProblem.AddRange(_ccda.healthConcernListObj.Where(item => item != null)
        .Select(item => item.ToPatientCarePlan()));
      }
      return listPatientProblem;
    }
    /// <summary>
    /// Builds preview rows for care-plan instructions, returning an empty list when the section is
    /// absent.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDACarePlanInstructions()
    {
      var listCarePlanInstructions = new List<IDDescriptionStatusDate>();
      if (_ccda.instructionListObj != null)
      {
        listCarePlanInstructions.AddRange(_ccda.instructionListObj.Select(p => new IDDescriptionStatusDate
        {
          Description = p.text,
          Status = p.status,
          Date = p.date,

          IsFromSystem = false
        }));
      }

      return listCarePlanInstructions.ToList();
    }
    /// <summary>
    /// The null check comes before filtering, so an absent section yields an empty list; otherwise
    /// the filtered list replaces the document's list before each item is converted.
    /// </summary>
    public List<PatientCarePlanInstruction> ParsePatientCarePlanInstructions()
    {
      if (_ccda.instructionListObj == null)
      {
        return new List<PatientCarePlanInstruction>();
      }
      _ccda.instructionListObj = FilterRuleInfo.FilterEntities(_ccda.instructionListObj);

      return _ccda.instructionListObj.Select(x => x.ToPatientCarePlanInstruction()).Where(x => x != null).ToList();
    }
    /// <summary>
    /// Builds referral preview rows from the referral details, status and effectiveTime, with the
    /// date used as given.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAReferrals()
    {
      return _ccda.ReferralListObj.Select(p => new IDDescriptionStatusDate
      {
        Description = p.Details,
        Status = p.Status,
        Date = p.effectiveTime,

        IsFromSystem = false
      }).ToList();
    }
    /// <summary>
    /// Unlike the instruction parser, this returns null rather than an empty list when the filtered
    /// referral list is null.
    /// </summary>
    public List<PatientCarePlanReferral> ParsePatientCarePlanReferrals()
    {
      _ccda.ReferralListObj = FilterRuleInfo.FilterEntities(_ccda.ReferralListObj);
      if (_ccda.ReferralListObj == null) { return null; }
      return _ccda.ReferralListObj.Where(x => x != null).Select(x => x.ToPatientCarePlanReferral())
        .Where(x => x != null).ToList();
    }
    /// <summary>
    /// Creates at most one complaint from the free-text chief complaint, dated at the moment of
    /// import. It is linked to the first ChiefComplaint entity in the data context, or to no entity
    /// (a null ID) when none exist.
    /// </summary>
    public List<PatientChiefComplaint> ParsePatientChiefComplaints()
    {
      if (StringHelper.IsBlank(_ccda.Chiefcomplaint))
      {
        return new List<PatientChiefComplaint>();
      }
      var complaint = new PatientChiefComplaint
      {
        ComplaintDate = DateTime.Now,
        Description = _ccda.Chiefcomplaint,
        ChiefComplaintID = _dc.GetEntities<ChiefComplaint>().FirstOrDefault()?.ID
      };
      return new List<PatientChiefComplaint>
      {
        complaint
      };
    }
    /// <summary>
    /// Builds clinical-assessment preview rows from the functional-status section, returning an
    /// empty list when the section is absent.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAClinicalAssessment()
    {
      var listFunc = new List<IDDescriptionStatusDate>();
      if (_ccda.FunctionalStatusListObj != null)
      {
        listFunc.AddRange(_ccda.FunctionalStatusListObj.Select(p => new IDDescriptionStatusDate
        {
          Description = p.Text,
          Status = p.Status,
          Date = p.effectiveTime,

          IsFromSystem = false
        }));
      }
      return listFunc.ToList();
    }
    /// <summary>
    /// Filters the functional-status list, writes it back into _ccda, and converts the remaining
    /// non-null items, dropping any that fail to convert.
    /// </summary>
    public List<PatientClinicalAssessment> ParsePatientCAs()
    {
      if (_ccda.FunctionalStatusListObj == null)
      {
        return new List<PatientClinicalAssessment>();
      }
      _ccda.FunctionalStatusListObj = FilterRuleInfo.FilterEntities(_ccda.FunctionalStatusListObj);
      return _ccda.FunctionalStatusListObj.Where(x => x != null).Select(x => x.ToPatientClinicalAssessment()).Where(x => x != null).ToList();

    }

    /// <summary>
    /// Uses the CPT text as the description and leaves the status empty; the start time is passed
    /// through without reformatting.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAEncounter()
    {
      return _ccda.encounterListObj.Select(p => new IDDescriptionStatusDate
      {
        Description = p.cptText,
        Status = string.Empty,
        Date = p.effectiveTimeLow,

        IsFromSystem = false
      }).ToList();
    }

    /// <summary>
    /// Filters the encounters, writes the result back into _ccda, and then loads the matching
    /// procedure codes in one call for all of them. Because the write-back happens first,
    /// GetEncounterDisgnosisCodes collects codes only from the encounters that were kept.
    /// </summary>
    public List<PatientClinicalEncounter> ParsePCE_Encounters()
    {
      _ccda.encounterListObj = FilterRuleInfo.FilterEntities(_ccda.encounterListObj);
      var liCcdaEncounter = _ccda.encounterListObj;
      if (liCcdaEncounter == null)
      {
        return null;
      }

      var liEncounterCPTCodes = GetEncounterDisgnosisCodes(CodeSystemType.CPT);
      var liEncounterSNOMEDCodes = GetEncounterDisgnosisCodes(CodeSystemType.SNOMEDCT);
      var liEncounterLOINCCodes = GetEncounterDisgnosisCodes(CodeSystemType.LOINC);
      var procedureCodes = ProcedureCodeMgr.GetListByCode(_dc, liEncounterCPTCodes,
        liEncounterSNOMEDCodes, liEncounterLOINCCodes);

      // Every conversion receives the care team and the shared _createdProviders list along with
      // the preloaded procedure codes, so no lookup is needed per encounter.
      return
        liCcdaEncounter.ToList().Select(x => x.ToPatientClinicalEncounter(_dc, procedureCodes, _ccda.careTeamObj, _createdProviders))
        .Where(x => x != null).ToList();
    }

    /// <summary>
    /// Keeps only encounters whose codeSystem equals the OID of the requested system, returning
    /// their distinct diagnosis codes.
    /// </summary>
    private List<string> GetEncounterDisgnosisCodes(CodeSystemType codeType)
    {
      return _ccda.encounterListObj.Where(p => p.codeSystem == codeType.OID)
        .Select(p => p.diagnosisCode).Distinct().ToList();
    }

    /// <summary>
    /// Fills an existing patient from the document's patient role and throws when the patient is
    /// null. Default demographics are copied first, so any field the document leaves unmatched
    /// keeps its default: state, sex, marital status and language are only overwritten when a value
    /// is found.
    /// </summary>
    public Patient ParsePatient(Patient patient)
    {
      Guard.ArgumentNotNull(patient, nameof(patient));
      patient.CopyFromDefaultDemographic(_dc);
      var patientRole = _ccda.patientRoleObj;
      patient.FirstName = patientRole.patientFirstName;
      patient.LastName = patientRole.patientFamilyName;
      patient.PersOrg.LastNameSuffix = patientRole.patientSuffix;
      patient.MiddleName = patientRole.patientPreviousName;
      patient.PersOrg.AddressLine1 = patientRole.patientAddress.streetAddressLine;
      patient.PersOrg.ZipCode = patientRole.patientAddress?.GetZipCode();
      patient.PersOrg.ZipCodeExt = patientRole.patientAddress?.GetZipCodeExt();
      patient.PersOrg.CityName = patientRole.patientAddress.city;
      // The state is looked up by name or code, ignoring white space; when nothing matches, the
      // default StateID remains.
      var state = US_State.GetSingleByWhiteSpaceInsensitiveNameOrCode(patientRole.patientAddress.state);
      if (state != null)
      {
        patient.PersOrg.StateID = state.ID;
      }
      patient.PersOrg.HomePhone = patientRole.patientAddress?.GetHomePhone();
      patient.PersOrg.MobilePhone = patientRole.patientAddress?.GetMobilePhone();
      patient.Birthday = DateTimeHelper.GetDateTimeExact(patientRole.birthTime);

      var hispanic = HispanicType.Items.FirstOrDefault(x => x.CDACode == patientRole.ethnicGroupCode);
      // When the ethnic group code does not match any HispanicType CDACode, the patient is
      // recorded as Unknown rather than left at the default.
      patient.IsHispanic = hispanic != null ? hispanic.ID : HispanicType.Unknown.ID;
      if (!string.IsNullOrEmpty(patientRole.administrativeGenderCode))
      {
        patient.Sex = GetSex(patientRole);
      }

      if (!string.IsNullOrEmpty(patientRole.maritalStatusCode))
      {
        patient.MaritalStatusID = GetMaritalStatus(patientRole);
      }
      // GetRace returns a comma-joined list of race IDs, for example "5,7", or an empty string
      // when no race matches.
      patient.RaceIDs = GetRace(patientRole)?.Trim(',');

      //language
      var language = PreferredLanguageMgr.GetCachedSingleByWhiteSpaceInsensitiveISOCode(
        _dc, patientRole.languageCommunication);
      if (language != null)
      {
        patient.PreferredLanguageID = language.ID;
      }
      else if (!string.IsNullOrEmpty(patientRole.languageCommunication))
      {
        language = new PreferredLanguage
        {
          Name = patientRole.languageCommunication,
          ISOCode = patientRole.languageCommunication
        };
        PreferredLanguageMgr.Add(_dc, language);
        patient.PreferredLanguageID = language.ID;
      }

      return patient;
    }

    /// <summary>
    /// Maps the one-letter codes M, D, S and W to marital status values. Any other code gives null,
    /// and because the caller only calls this for a non-empty code, an unknown code such as "P"
    /// clears MaritalStatusID.
    /// </summary>
    private static int? GetMaritalStatus(PatientRole patientRole)
    {
      switch (patientRole.maritalStatusCode)
      {
        case "M":
          return (int)MaritalStatusEntity.Married;
        case "D":
          return (int)MaritalStatusEntity.Divorced;
        case "S":
          return (int)MaritalStatusEntity.Single;
        case "W":
          return (int)MaritalStatusEntity.Widowed;
        default:
          return null;
      }
    }

    /// <summary>
    /// Maps "M" and "F"; any other non-empty gender code is stored as Unknown.
    /// </summary>
    private static byte GetSex(PatientRole patientRole)
    {
      switch (patientRole.administrativeGenderCode)
      {
        case "M":
          return (byte)SexEntity.Male;
        case "F":
          return (byte)SexEntity.Female.ID;
        default:
          return (byte)SexEntity.Unknown;
      }
    }

    /// <summary>
    /// Resolves up to two race IDs against the race table. The granular code (matched on RaceCode)
    /// takes precedence over the general race code (matched on GeneralCode). An additional granular
    /// code adds a second ID, and unmatched codes are dropped, so the result can hold zero, one or
    /// two IDs.
    /// </summary>
    private string GetRace(PatientRole patientRole)
    {
      var races = new List<string>();
      var raceDbSet = RaceDAO.GetList(_dc);
      Race race = null;
      if (!StringHelper.IsBlank(patientRole.granularRacecode))
      {
        race = raceDbSet.FirstOrDefault(p => p.RaceCode == patientRole.granularRacecode);
      }
      else if (!StringHelper.IsBlank(patientRole.raceCode))
      {
        race = raceDbSet.FirstOrDefault(p => p.GeneralCode == patientRole.raceCode);
      }
      races.Add(race != null ? race.ID.ToString() : null);

      if (!StringHelper.IsBlank(patientRole.additionalgranularRacecode))
      {
        var race2 = raceDbSet.FirstOrDefault(p => p.RaceCode == patientRole.additionalgranularRacecode);
        races.Add(race2 != null ? race2.ID.ToString() : null);
      }

      // Blank entries are removed before joining, so an unmatched primary race does not leave an
      // empty slot or a stray comma.
      return string.Join(",", races.Where(x => !StringHelper.IsBlank(x)).ToArray());
    }

    /// <summary>
    /// FamilyMemberHistory List
    /// </summary>
    /// <returns>List of PatientFamilyMember</returns>
    public List<PatientFamilyMember> ParsePatientFamilyMember()
    {
      if (_ccda.familyHistoryListObj == null)
      {
        return new List<PatientFamilyMember>();
      }
      return _ccda.familyHistoryListObj.Where(x => x != null).Select(x => x.ToPatientFamilyMember())
        .Where(x => x != null).ToList();
    }

    /// <summary>
    /// The description comes from the manufactured material's translation display name.
    /// Immunizations without a material, or without that name, get a null description and are
    /// dropped from the preview.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAImmunizations()
    {
      var liImmunization = _ccda.immunizationListObj;
      if (liImmunization == null)
      {
        return null;
      }
      return liImmunization.Select(p => new IDDescriptionStatusDate
      {
        Description = p.manufacturedMaterialObj?.manufacturedMaterialTranslationDisplayName,
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTimeLow),
        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();
    }

    /// <summary>
    /// Applies the description selection first and FilterRuleInfo second, then keeps only converted
    /// records whose Immunization is set. isForUnitedTest is passed unchanged to the conversion.
    /// </summary>
    public List<PatientImmunization> ParsePatientImmunizations(List<IDDescriptionStatusDate> immunizations, bool isForUnitedTest = false)
    {
      var liImmunization = FilterImmunizations(immunizations);
      liImmunization = FilterRuleInfo.FilterEntities(liImmunization);
      if (liImmunization == null) { return null; }
      var result = new List<PatientImmunization>();
      foreach (var item in liImmunization)
      {
        var imm = ParsingPatientImmunization(immunizations, item, isForUnitedTest);
        if ((imm?.Immunization) != null)
        {
          result.Add(imm);
        }
      }
      return result;
    }

    /// <summary>
    /// IsDeleted is taken from the user's choice only when a preview row matches the material's
    /// translation display name; otherwise it keeps the value set by the conversion.
    /// </summary>
    private PatientImmunization ParsingPatientImmunization(List<IDDescriptionStatusDate> listImmunization,
      Immunization item, bool isForUnitedTest = false)
    {
      var immunization = item.ToPatientImmunization(_dc, isForUnitedTest);
      if (immunization == null)
      {
        return null;
      }
      if (listImmunization != null)
      {
        if (item.manufacturedMaterialObj != null)
        {
          var imm = listImmunization.FirstOrDefault(p =>
            p.Description == item.manufacturedMaterialObj.manufacturedMaterialTranslationDisplayName);
          if (imm != null)
          {
            immunization.IsDeleted = imm.IsDelete;
          }
        }
      }
      return immunization;
    }

    /// <summary>
    /// Blank descriptions are removed from the selection, so immunizations with no material or no
    /// name never match and are excluded once a selection is given.
    /// </summary>
    private List<Immunization> FilterImmunizations(List<IDDescriptionStatusDate> immunizations)
    {
      if (immunizations == null)
      {
        return _ccda.immunizationListObj;
      }
      var descriptions = immunizations.Select(q => q.Description).Where(x => !string.IsNullOrWhiteSpace(x));
      return
        _ccda.immunizationListObj.Where(p =>
          descriptions.Contains(p.manufacturedMaterialObj?.manufacturedMaterialTranslationDisplayName)).ToList();
    }

    /// <summary>
    /// Implant List
    /// </summary>
    public List<PatientImplantableDevice> ParsePatientImplantableDevices()
    {
      _ccda.implantListObj = FilterRuleInfo.FilterEntities(_ccda.implantListObj);
      if (_ccda.implantListObj == null || _ccda.implantListObj.Count == 0)
      {
        return null;
      }
      var liEncounterImplant = _ccda.implantListObj;
      if (liEncounterImplant == null)
      {
        return null;
      }
      return liEncounterImplant.Where(x => x != null).Select(x => x.ToPatientImplant(_dc)).Where(x => x != null).ToList();
    }

    /// <summary>
    /// Lab preview rows carry a numeric ID parsed from the result id. GetFilterResult later uses
    /// this ID, not the description, to find the selected results. Each row also lists its
    /// observations as children.
    /// </summary>
    public List<IDDescriptionStatusDateAndChild> GetCCDALabResult()
    {
      var liResult = _ccda.resultListObj;
      if (liResult == null)
      {
        return null;
      }
      var liLabResult = liResult.Select(p => new IDDescriptionStatusDateAndChild
      {
        ID = NumericHelper.GetInt(p.id),
        Description = p.codeDisplayName,
        Status = p.status,
        Children = GetCCDAResultObs(p.resultObs),
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTime),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();
      return liLabResult;
    }

    /// <summary>
    /// Builds one child row per observation, with the ID parsed the same way as for the parent
    /// result.
    /// </summary>
    private List<IDDescriptionStatusDate> GetCCDAResultObs(List<ResultObs> resultObs)
    {
      return resultObs.Select(p => new IDDescriptionStatusDate
      {
        ID = NumericHelper.GetInt(p.id),
        Description = p.displayName,
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTime),

        IsFromSystem = false
      }).ToList();
    }

    /// <summary>
    /// 得到当前应该导入的结果
    /// </summary>
    /// <param name="listLabResult"></param>
    /// <returns></returns>
    private List<Result> GetFilterResult(List<IDDescriptionStatusDateAndChild> listLabResult)
    {
      if (listLabResult == null)
      {
        return _ccda.resultListObj;
      }
      var liIDs = listLabResult.Where(p => !p.IsFromSystem).Select(p => p.ID.ToString()).ToList();
      return _ccda.resultListObj.Where(p => liIDs.Contains(p.id)).ToList();
    }

    /// <summary>
    /// When recordCount is given, the first recordCount selected results are kept in document order
    /// and FilterRuleInfo is skipped; for example, 10 selected with recordCount 3 keeps the first
    /// 3. Either way, the outcome replaces _ccda.resultListObj.
    /// </summary>
    public List<PatientLabResult> ParsePatientLabResults(List<IDDescriptionStatusDateAndChild> labResults, int? recordCount)
    {
      var importingLabResults = GetFilterResult(labResults);
      if (recordCount.HasValue)
      {
        _ccda.resultListObj = importingLabResults?.Take(recordCount.Value).ToList();
      }
      else
      {
        _ccda.resultListObj = FilterRuleInfo.FilterEntities(importingLabResults);
      }
      // Active lab names are loaded once and shared by every conversion.
      var liLabName = LabNameMgr.GetActiveList(_dc);
      var liResult = _ccda.resultListObj;
      if (liResult == null)
      {
        return null;
      }

      return liResult.Where(x => x != null).Select(x => x.ToPatientLabResult(_dc, liLabName)).Where(x=>x!=null).ToList();
    }



    /// <summary>
    /// The description comes from the manufactured material's display name, not from the
    /// translation name used for immunizations.
    /// </summary>
    public List<IDDescriptionStatusDate> GetMedications()
    {
      List<Medication> liList = _ccda.medicationListObj;
      if (liList == null)
      {
        return null;
      }
      var medications = liList.Select(p => new IDDescriptionStatusDate
      {
        Description = p.manufacturedMaterialObj.manufacturedMaterialDisplayName,
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTimeLow),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();
      return medications;
    }

    /// <summary>
    /// Matches selected rows on manufacturedMaterialDisplayName by exact string comparison; a null
    /// selection returns the document's own list.
    /// </summary>
    private List<Medication> FilterByMedicationDescription(List<IDDescriptionStatusDate> toBeImportedMedications)
    {
      if (toBeImportedMedications == null)
      {
        return _ccda.medicationListObj;
      }
      var toBeImportedMedicationDescriptions = toBeImportedMedications.Select(q => q.Description).ToList();
      return _ccda.medicationListObj.Where(p =>
        toBeImportedMedicationDescriptions.Contains(p.manufacturedMaterialObj.manufacturedMaterialDisplayName)).ToList();
    }

    /// <summary>
    /// Returns an empty list when nothing remains after filtering. The user's preview rows are also
    /// passed to each conversion, with false marking these as non-administered medications.
    /// </summary>
    public List<PatientMedication> ParsePatientMedications(List<IDDescriptionStatusDate> toBeImportedMedications)
    {
      var liMedication = FilterRuleInfo.FilterEntities(FilterByMedicationDescription(toBeImportedMedications));
      if (liMedication == null || liMedication.Count == 0)
      {
        return new List<PatientMedication>();
      }
      return liMedication.Select(x => x.ToPatientMedication(_dc, toBeImportedMedications, false)).Where(x => x != null).ToList();
    }

    /// <summary>
    /// Administered medications bypass the preview selection: every one of them that passes
    /// FilterRuleInfo is converted, with null for the selection and true to mark them as
    /// administered.
    /// </summary>
    public List<PatientMedication> ParseAdministrateredPatientMedications()
    {
      _ccda.medicationAdministedListObj = FilterRuleInfo.FilterEntities(_ccda.medicationAdministedListObj);
      var liMedication = _ccda.medicationAdministedListObj;
      if (liMedication == null) { return null; }
      return liMedication.Select(x => x.ToPatientMedication(_dc, null, true)).Where(x => x != null).ToList();
    }

    /// <summary>
    /// Returns null when no notes remain after filtering. One rich-edit document server is shared
    /// by all notes, and ToList runs inside the using block so that every conversion finishes
    /// before the server is disposed; the Select is lazy and would otherwise run after disposal.
    /// </summary>
    public List<PatientNote> ParsePatientNotes()
    {
      _ccda.ClinicalNotesObj = FilterRuleInfo.FilterEntities(_ccda.ClinicalNotesObj);
      if (_ccda.ClinicalNotesObj == null || _ccda.ClinicalNotesObj.Count == 0) { return null; }
      using (RichEditDocumentServer richEidt = new RichEditDocumentServer())
      {
        return _ccda.ClinicalNotesObj?.Where(x => x != null).Select(x => x.ToPatientNote(_dc, richEidt.Document))
          .Where(x => x != null).ToList();
      }
    }

    /// <summary>
    /// Orders come from the care-plan section; if ParsePatientCarePlans ran first, the list has
    /// already been filtered once and is filtered again here.
    /// </summary>
    public List<PatientOrder> ParsePatientOrders()
    {
      if (_ccda.carePlanListObj == null)
      {
        return new List<PatientOrder>();
      }
      _ccda.carePlanListObj = FilterRuleInfo.FilterEntities(_ccda.carePlanListObj);
      return _ccda.carePlanListObj.Where(item => item != null).Select(item => item.ToPatientOrder()).Where(x => x != null).ToList();
    }

    /// <summary>
    /// Builds problem preview rows from the problem display name and the reformatted top-level
    /// start time, dropping rows without a name.
    /// </summary>
    public List<IDDescriptionStatusDate> GetProblems()
    {
      List<Problem> liProblem = _ccda.problemListObj;
      if (liProblem == null)
      {
        return null;
      }

      var listPatientProblem = liProblem.Select(p => new IDDescriptionStatusDate
      {
        Description = p.problemNameDisplayName,
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(p.topLevelEffectiveTimeLow),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();

      return listPatientProblem;
    }

    /// <summary>
    /// Selects problems whose display name exactly matches a chosen description; a null selection
    /// returns every problem.
    /// </summary>
    private List<Problem> GetFilterProblem(List<IDDescriptionStatusDate> availableProblems)
    {
      if (availableProblems == null)
      {
        return _ccda.problemListObj;
      }
      var importingDescriptions = availableProblems.Select(q => q.Description).ToList();

      return _ccda.problemListObj.Where(p => importingDescriptions.Contains(p.problemNameDisplayName)).ToList();
    }

    /// <summary>
    /// Splits the selected problem codes into ICD-9-CM, ICD-10-CM and SNOMED CT groups by
    /// code-system OID and loads all matching diagnosis codes in one call. Each problem is then
    /// converted with the preview rows and that shared lookup.
    /// </summary>
    public List<PatientProblem> ParsePatientProblems(List<IDDescriptionStatusDate> availableProblems)
    {
      var result = new List<PatientProblem>();
      var importedProblems = GetFilterProblem(availableProblems);
      importedProblems = FilterRuleInfo.FilterEntities(importedProblems);
      if (importedProblems == null)
      {
        return null;
      }
      List<string> listICD9 = GetCodeByType(importedProblems, CodeSystemType.ICD9CM);
      List<string> listICD10 = GetCodeByType(importedProblems, CodeSystemType.ICD10CM);
      List<string> listSNOMED = GetCodeByType(importedProblems, CodeSystemType.SNOMEDCT);
      var diagnosisCode = DiagnosisCodeMgr.GetListByCodes(_dc, listICD9, listICD10, listSNOMED);
      foreach (var item in importedProblems)
      {
        var patientProblem = item.ToPatientProblem(_dc, availableProblems, diagnosisCode);
        if (patientProblem != null)
        {
          result.Add(patientProblem);
        }
      }
      return result;
    }

    /// <summary>
    /// Codes whose system matches none of the three requested OIDs are never looked up, although
    /// their problems are still passed to the conversion.
    /// </summary>
    private List<string> GetCodeByType(List<Problem> problems, CodeSystemType type)
    {
      return problems.Where(p => p.codeSystem == type.OID).Select(p => p.problemNameCode).Distinct().ToList();
    }

    /// <summary>
    /// The description joins the display name and the code with a space; for example, "Fever" and
    /// "R50" give "Fever R50".
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAEncounterDiagnosises()
    {
      return _ccda.encounterDiagnosisListObj.Select(p => new IDDescriptionStatusDate
      {
        Description = p.valueDisplayName + " " + p.valueCode,
        Status = string.Empty,
        Date = p.effectiveTime,

        IsFromSystem = false
      }).ToList();
    }

    /// <summary>
    /// Entries with a blank value code are skipped before conversion, and the procedure and
    /// diagnosis code tables are each fetched once for all remaining entries.
    /// </summary>
    public List<PatientProblem> ParsePatientProblem_EncounterDiagnosises()
    {
      _ccda.encounterDiagnosisListObj =
        FilterRuleInfo.FilterEntities(_ccda.encounterDiagnosisListObj);
      var liEncounterDiagnosis = _ccda.encounterDiagnosisListObj;
      if (liEncounterDiagnosis == null)
      {
        return null;
      }
      var liProcedureCode = GetProcedureCodes();
      var liDiagnosisCode = GetDiagnosisCodes();
      return
        liEncounterDiagnosis.Where(x => !StringHelper.IsBlank(x.valueCode)).ToList()
        .Select(x => x.ToPatientProblem(_dc, liDiagnosisCode, liProcedureCode)).Where(x => x != null).ToList();
    }

    /// <summary>
    /// SNOMED codes are taken from every entry's SnomedCode property, whatever its codeSystem,
    /// while CPT and LOINC codes come from valueCode filtered by code-system OID.
    /// </summary>
    private IList<ProcedureCode> GetProcedureCodes()
    {
      var liSnomedCodes =
        _ccda.encounterDiagnosisListObj.Select(p => p.SnomedCode).Distinct().ToList();
      var liProCptCodes = GetEncounterCodeByType(CodeSystemType.CPT);
      var liProLoincCodes = GetEncounterCodeByType(CodeSystemType.LOINC);
      var liProcedure = ProcedureCodeMgr.GetListByCode(_dc, liProCptCodes,
        liSnomedCodes, liProLoincCodes);
      return liProcedure;
    }

    /// <summary>
    /// Follows the same pattern: ICD-9 codes come from valueCode by OID, while ICD-10 and SNOMED
    /// codes come from their dedicated properties on every entry.
    /// </summary>
    private IList<DiagnosisCode> GetDiagnosisCodes()
    {
      var liProIcd9Codes = GetEncounterCodeByType(CodeSystemType.ICD9CM);
      var liIcd10Codes =
        _ccda.encounterDiagnosisListObj.Select(p => p.ICD10Code).Distinct().ToList();
      var liSnomedCodes =
        _ccda.encounterDiagnosisListObj.Select(p => p.SnomedCode).Distinct().ToList();
      var liDiagnosis = DiagnosisCodeMgr.GetListByCodes(_dc, liProIcd9Codes,
        liIcd10Codes, liSnomedCodes);
      return liDiagnosis;
    }

    /// <summary>
    /// Reads the current encounter diagnosis list, which ParsePatientProblem_EncounterDiagnosises
    /// has already filtered and written back.
    /// </summary>
    private List<string> GetEncounterCodeByType(CodeSystemType type)
    {
      return
        _ccda.encounterDiagnosisListObj.Where(p => p.codeSystem == type.OID).Select(p => p.valueCode)
        .Distinct().ToList();
    }

    /// <summary>
    /// Procedure rows use the raw code as the description and the end time, unformatted, as the
    /// date.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDAProcedures()
    {
      return _ccda.procedureListObj.Select(p => new IDDescriptionStatusDate
      {
        Description = p.codeCode,
        Status = p.status,
        Date = p.effectiveTimeHigh,

        IsFromSystem = false
      }).ToList();
    }

    /// <summary>
    /// Procedures become PatientProblem records. patientID, which defaults to 0, and the shared
    /// _createdProviders list are passed to each conversion.
    /// </summary>
    public List<PatientProblem> ParsePatientProblems_Procedure(int patientID = 0)
    {
      _ccda.procedureListObj = FilterRuleInfo.FilterEntities(_ccda.procedureListObj);
      var liProcedure = _ccda.procedureListObj;
      if (liProcedure == null)
      {
        return null;
      }
      var liProCptCodes = GetProcedureList(CodeSystemType.CPT);
      var liProSnomedCodes = GetProcedureList(CodeSystemType.SNOMEDCT);
      var liProLoincCodes = GetProcedureList(CodeSystemType.LOINC);
      var liProcedureCode = ProcedureCodeMgr.GetListByCode(_dc, liProCptCodes,
        liProSnomedCodes, liProLoincCodes);

      return
        liProcedure.Where(x => x != null)
        .Select(x => x.ToPatientProblem(_dc, liProcedureCode, patientID, _createdProviders))
        .Where(x => x != null).ToList();
    }

    /// <summary>
    /// Reads procedureListObj after it has been filtered and written back, so only the kept
    /// procedures' codes are looked up.
    /// </summary>
    private List<string> GetProcedureList(CodeSystemType codeType)
    {
      return
        _ccda.procedureListObj.Where(p => p.codeSystem == codeType.OID).Select(p => p.codeCode)
        .Distinct().ToList();
    }

    /// <summary>
    /// The date is the end time when present, otherwise the start time, and is passed through
    /// ReFormationDateTime.
    /// </summary>
    public List<IDDescriptionStatusDate> GetCCDASocialHistories()
    {
      var liSocialHistory = _ccda.socialHistoryListObj;
      if (liSocialHistory == null)
      {
        return null;
      }

      return liSocialHistory.Select(p => new IDDescriptionStatusDate
      {
        Description = p.valueDisplayName,
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(StringHelper.IsBlank(p.effectiveTimeHigh) ? p.effectiveTimeLow : p.effectiveTimeHigh),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();
    }

    /// <summary>
    /// Matches selected rows on valueDisplayName by exact string comparison; a null selection
    /// returns every social history entry.
    /// </summary>
    private List<SocialHistory> GetFilterSocialHistory(List<IDDescriptionStatusDate> availableSocialHistories)
    {
      if (availableSocialHistories == null)
      {
        return _ccda.socialHistoryListObj;
      }
      var importingDescriptions = availableSocialHistories.Select(p => p.Description).ToList();
      return _ccda.socialHistoryListObj.Where(p =>
        importingDescriptions.Contains(p.valueDisplayName)).ToList();
    }

    /// <summary>
    /// Unlike most Parse methods, this returns an empty list rather than null when nothing is left
    /// to import.
    /// </summary>
    public List<PatientSmoking> ParsePatientSocialHistories(List<IDDescriptionStatusDate> availableSocialHistories)
    {
      var result = new List<PatientSmoking>();
      var importedSocialHistories = GetFilterSocialHistory(availableSocialHistories);
      importedSocialHistories = FilterRuleInfo.FilterEntities(importedSocialHistories);
      if (importedSocialHistories == null || !importedSocialHistories.Any()) { return result; }
      foreach (var item in importedSocialHistories.Where(x => x != null))
      {
        var patientSocialHistory = item.ToPatientSmoking(availableSocialHistories);
        if (patientSocialHistory != null)
        {
          result.Add(patientSocialHistory);
        }
      }
      return result;
    }

    /// <summary>
    /// The vital description is always non-empty because GetDescription always includes its labels,
    /// so the empty-description filter here never removes a row.
    /// </summary>
    public List<IDDescriptionStatusDate> GetVitals()
    {
      var liVitalSign = _ccda.vitalSignListObj;
      if (liVitalSign == null)
      {
        return null;
      }

      var liVital = liVitalSign.Select(p => new IDDescriptionStatusDate
      {
        Description = GetDescription(p.Observation),
        Status = p.status,
        Date = CCDAExtensions.ReFormationDateTime(p.effectiveTimeHigh),

        IsFromSystem = false
      }).Where(p => !string.IsNullOrEmpty(p.Description)).ToList();
      return liVital;
    }

    /// <summary>
    /// Builds the text that both displays and identifies a vital sign. It uses the first
    /// observation named exactly "Height" and the first whose name contains "Weight", and missing
    /// parts become empty strings. For example, 170 cm and 65 kg give "Height:170cm, Weight:65kg",
    /// since no space is added between value and unit.
    /// </summary>
    private string GetDescription(List<VitalSignObs> observation)
    {
      var height = string.Empty;
      var heignObj = observation != null ? observation.FirstOrDefault(p => p.codeDisplayName == "Height") : null;
      height = "Height:" + heignObj?.valueValue + heignObj?.valueUnit;
      var weightObj = observation != null
        ? observation.FirstOrDefault(p => p.codeDisplayName != null && p.codeDisplayName.Contains("Weight"))
        : null;
      return height + ", Weight:" + weightObj?.valueValue + weightObj?.valueUnit;
    }

    /// <summary>
    /// Selected vitals are identified by their rebuilt description, then passed through
    /// FilterRuleInfo, and any that fail to convert are skipped.
    /// </summary>
    public List<PatientVital> ParsePatientVitals(List<IDDescriptionStatusDate> vitals)
    {
      var temp = new List<PatientVital>();
      var liVital = GetFilterVital(vitals);
      liVital = FilterRuleInfo.FilterEntities(liVital);
      if (liVital == null)
      {
        return null;
      }
      foreach (var vital in liVital)
      {
        var vit = ParsePatientVital(vitals, vital);
        if (vit != null)
        {
          temp.Add(vit);
        }
      }

      return temp;
    }

    /// <summary>
    /// The description is rebuilt and compared with the user's rows; vitals with identical height
    /// and weight text share one row, so the first match decides IsDeleted for all of them.
    /// </summary>
    private PatientVital ParsePatientVital(List<IDDescriptionStatusDate> listVitals, VitalSign item)
    {
      var vit = item.ToPatientVital();
      if (vit == null)
      {
        return null;
      }
      var vital = listVitals != null ? listVitals.FirstOrDefault(p =>
        p.Description == GetDescription(item.Observation)) : null;
      if (vital != null)
      {
        vit.IsDeleted = vital.IsDelete;
      }
      return vit;
    }

    /// <summary>
    /// Recomputes the description for each vital and keeps those found among the selected rows; a
    /// null selection returns every vital.
    /// </summary>
    private List<VitalSign> GetFilterVital(List<IDDescriptionStatusDate> listVital)
    {
      if (listVital == null)
      {
        return _ccda.vitalSignListObj;
      }

      return _ccda.vitalSignListObj.Where(p =>
        listVital.Select(q => q.Description).Contains(GetDescription(p.Observation))).ToList();
    }
  }
}
