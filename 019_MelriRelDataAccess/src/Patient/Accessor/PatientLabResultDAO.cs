// Reads and writes of lab results: a result row per observation, children under their order row, one group per report.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientLabResultDAO : EntityDAO<PatientLabResult>
    {
        public static readonly PatientLabResultDAO Instance = new PatientLabResultDAO();

        // The patient's results of the template item's lab.
        public IQueryable<PatientLabResult> GetList(IGetSequenceNumber dc, int patientID, HMTemplateDetail item)
        {
            return dc.GetEntities<PatientLabResult>().Where(x => x.PatientID == patientID && !x.IsDeleted && x.LabNameID == item.HMItemNameID)
                .OrderByDescending(x => x.ObservedDate);
        }

        // Gives the patient the active templates the lab triggers that it does not have yet.
        public void AddPatientHMTemplate(IDataContextWrapper dc, Patient patient, IEnumerable<HMTemplate> activeHMTemplates, bool isNumeric, int labNameID, string value)
        {
            if (patient == null || activeHMTemplates == null)
            {
                return;
            }
            foreach (var template in activeHMTemplates.Where(t => t.TriggerLabNameID == labNameID))
            {
                if (!patient.PatientHMTemplates.Any(t => t.TemplatedID == template.ID))
                {
                    patient.PatientHMTemplates.Add(new PatientHMTemplate { TemplatedID = template.ID });
                }
            }
        }
    }
}

namespace MelriRel.DataAccess.HL7
{
    using System;
    using WinApp.DataHelpers;

    // Steps of a lab result import from HL7 over the results of one message.
    public static class PatientLabResultHL7Extensions
    {
        public static IList<Guid> GetGroupIDs(this IList<PatientLabResult> labResults)
        {
            return labResults.Select(x => x.GroupID).Distinct().ToList();
        }

        // The group's results, each pointing at its lab name among the active ones.
        public static IList<PatientLabResult> UpdateEachWithHeader(this IList<PatientLabResult> labResults, IDataContextWrapper dc, Guid groupID, IList<LabName> activeLabNames)
        {
            var group = labResults.Where(x => x.GroupID == groupID).ToList();
            // Results that no nested group of the message joined into a report make one report of their own.
            if (groupID == Guid.Empty)
            {
                var reportID = Guid.NewGuid();
                group.ForEach(x => x.GroupID = reportID);
            }
            foreach (var labResult in group.Concat(group.SelectMany(x => x.PatientLabResults)))
            {
                if (labResult.LabNameID.HasValue)
                {
                    LabName labName = activeLabNames.FirstOrDefault(x => x.ID == labResult.LabNameID.Value);
                    labResult.LabNameSetInHL7 = labName != null;
                    if (labName == null)
                    {
                        labResult.LabNameID = null;
                    }
                }
            }
            return group;
        }

        // Results without a medical director take the group's.
        public static void UpdateMedicalDirector(this IList<PatientLabResult> labResults)
        {
            string director = labResults.Select(x => x.MedicalDirector).FirstOrDefault(x => !string.IsNullOrWhiteSpace(x));
            if (director == null)
            {
                return;
            }
            foreach (var labResult in labResults.Where(x => string.IsNullOrWhiteSpace(x.MedicalDirector)))
            {
                labResult.MedicalDirector = director;
            }
        }
    }
}

namespace MelriRel.DataAccess.Entities
{
    using System;
    using WinApp.DataHelpers;

    public partial class PatientLabResult
    {
        // Whether the HL7 message named a lab the practice knows.
        public bool LabNameSetInHL7 { get; set; }

        public ModelStateDictionary ValidateHL7(IGetSequenceNumber dc, bool mustHaveLabNameIfNotPDF)
        {
            var modelState = new ModelStateDictionary();
            if (GroupID == Guid.Empty)
            {
                modelState.AddModelError("GroupID", "The lab result has no report group.");
            }
            if (mustHaveLabNameIfNotPDF && !LabNameID.HasValue && !ContainsPDF(Value))
            {
                modelState.AddModelError("LabNameID", "The lab result names no known lab.");
            }
            return modelState;
        }

        public ModelStateDictionary GetChildrenModelState(IGetSequenceNumber dc, bool mustHaveLabNameIfNotPDF)
        {
            var modelState = new ModelStateDictionary();
            foreach (var child in PatientLabResults)
            {
                if (mustHaveLabNameIfNotPDF && !child.LabNameID.HasValue && !ContainsPDF(child.Value))
                {
                    modelState.AddModelError("LabNameID" + child.ID, "The observation names no known lab.");
                }
            }
            return modelState;
        }

        // An HL7 encapsulated PDF: "...^application^PDF^Base64^<data>".
        internal static bool ContainsPDF(string value)
        {
            string base64;
            return TryGetPDF(value, out base64);
        }

        internal static bool TryGetPDF(string value, out string base64)
        {
            base64 = null;
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            var parts = value.Split('^');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                if (string.Equals(parts[i], "Base64", StringComparison.OrdinalIgnoreCase) && parts.Take(i).Any(p => string.Equals(p, "PDF", StringComparison.OrdinalIgnoreCase)))
                {
                    base64 = parts[i + 1];
                    return base64.Length > 0;
                }
            }
            return false;
        }
    }
}
