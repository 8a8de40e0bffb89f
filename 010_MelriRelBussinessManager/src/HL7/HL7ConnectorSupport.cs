// What the HL7 connector asks of the business layer: text-lab detection, users attached to providers, the parent lab results of an ORU message.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

namespace MelriRel.BussinessManager.HL7
{
    public partial class BelneTorHL7Message
    {
        // A text lab when an OBR-4-1 (universal service ID) of the message is one of the connection's text-lab values.
        public bool IsTextLab(HL7Connection connection, IList<string> obr41s)
        {
            if (obr41s == null || obr41s.Count == 0)
                return false;
            return GetByID("OBR-4-1").Any(c => !string.IsNullOrWhiteSpace(c.Value) && obr41s.Contains(c.Value.Trim(), StringComparer.OrdinalIgnoreCase));
        }
    }

    public static class PatientLabResultHL7Extensions
    {
        // The top-level results (the OBR reports) of the message, each given the patient and marked as coming from HL7.
        public static IList<PatientLabResult> GetParentLabResults(this IList<PatientLabResult> labResults, IDataContextWrapper dc, Patient patient, HL7Connection connection, MessageTraverse traverse)
        {
            var parents = labResults.Where(x => x.ParentID == null && x.Dic_PatientLabResult1 == null).ToList();
            foreach (var parent in parents)
            {
                if (parent.Patient == null && patient != null)
                    parent.Patient = patient;
                parent.FromHL7 = true;
                foreach (var child in parent.PatientLabResults)
                {
                    if (child.Patient == null && patient != null)
                        child.Patient = patient;
                    child.FromHL7 = true;
                }
            }
            return parents;
        }
    }
}

namespace MelriRel.BussinessManager.Dictionaries
{
    public static partial class ProviderMgr
    {
        // The users (membership IDs) whose user row is that of one of the providers.
        public static IList<Guid> GetAttachedUserIDs(IDataContextWrapper dc, int[] providerIDs)
        {
            return dc.GetEntities<User>().Where(u => u.ProviderID.HasValue && providerIDs.Contains(u.ProviderID.Value)).Select(u => u.UserID).Distinct().ToList();
        }
    }
}
