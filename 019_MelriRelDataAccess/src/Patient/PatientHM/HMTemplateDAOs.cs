// Health maintenance templates: which templates a diagnosis, medication or lab triggers, a patient's template items and when they fall due.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Guides
{
    public interface IHMTemplateDAO
    {
        List<HMTemplate> GetActiveList(IGetSequenceNumber dc);
    }

    public partial class HMTemplateDAO : IHMTemplateDAO
    {
        public List<HMTemplate> GetActiveList(IGetSequenceNumber dc)
        {
            return dc.GetEntities<HMTemplate>().Where(x => !x.Inactive).ToList();
        }

        public static List<HMTemplate> GetList(IGetSequenceNumber dc)
        {
            return dc.GetEntities<HMTemplate>().ToList();
        }

        public static List<HMTemplate> GetHMTemplateByDiagnosisCodeID(IGetSequenceNumber dc, int diagnosisCodeID)
        {
            return dc.GetEntities<HMTemplate>().Where(x => !x.Inactive && x.TriggerDiagnosisCodeID == diagnosisCodeID).ToList();
        }

        // The active templates triggered by either medication (the one replaced or the one saved).
        public static List<HMTemplate> GetHMTemplateByMedication(IGetSequenceNumber dc, int orginalMedicationID, int currentMedicationID)
        {
            return dc.GetEntities<HMTemplate>()
                .Where(x => !x.Inactive && (x.TriggerMedicationID == orginalMedicationID || x.TriggerMedicationID == currentMedicationID)).ToList();
        }
    }

    public partial class HMTemplateDetailDAO
    {
        public static readonly HMTemplateDetailDAO Instance = new HMTemplateDetailDAO();

        // The items, with their rules, of the templates the patient has; rules limited to other user groups are left out.
        public List<vHMTemplateDetailWithRule> GetHMDetailsByPatient(IGetSequenceNumber dc, Patient patient, IEnumerable<int> userGroupIDs)
        {
            if (patient == null)
            {
                return new List<vHMTemplateDetailWithRule>();
            }
            var templateIDs = patient.PatientHMTemplates.Select(x => x.TemplatedID).Distinct().ToList();
            if (templateIDs.Count == 0)
            {
                return new List<vHMTemplateDetailWithRule>();
            }
            var groups = (userGroupIDs ?? Enumerable.Empty<int>()).ToList();
            return dc.GetEntities<vHMTemplateDetailWithRule>()
                .Where(x => templateIDs.Contains(x.TemplateID) && (x.UserGroupID == null || groups.Contains(x.UserGroupID.Value)))
                .ToList();
        }
    }

    public static class HMTemplateDetailRuleDAO
    {
        // The item's last record plus the rule's interval; an item never recorded is due now when a rule covers the patient's age and sex.
        public static DateTime? GetNextScheduledDate(IGetSequenceNumber dc, Patient patient, VirtualPatientHMItem item, List<vHMTemplateDetailWithRule> hmDetails, List<PatientHMRecord> hmRecords)
        {
            var rules = hmDetails.Where(d => d.HMItemNameID == item.ItemID && d.ItemTypeID == item.ItemTypeID && RuleApplies(d, patient)).ToList();
            if (rules.Count == 0)
            {
                return null;
            }
            var last = hmRecords.Where(r => r.ItemID == item.ItemID && r.ItemTypeID == item.ItemTypeID && !r.IsInactivate)
                .OrderByDescending(r => r.OperationDate).FirstOrDefault();
            if (last == null)
            {
                return DateTime.Today;
            }
            var intervals = rules.Where(r => r.IntervalDays.HasValue && r.IntervalDays > 0).Select(r => r.IntervalDays.Value).ToList();
            if (intervals.Count == 0)
            {
                return null;
            }
            return last.OperationDate.Date.AddDays(intervals.Min());
        }

        internal static bool RuleApplies(vHMTemplateDetailWithRule rule, Patient patient)
        {
            if (!string.IsNullOrWhiteSpace(rule.Sex) && patient?.Sex != null && !string.Equals(rule.Sex.Trim(), patient.SexName, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            if ((rule.AgeFrom.HasValue || rule.AgeTo.HasValue) && patient?.Birthday != null)
            {
                int age = DateTime.Today.Year - patient.Birthday.Value.Year;
                if (patient.Birthday.Value.Date > DateTime.Today.AddYears(-age))
                {
                    age--;
                }
                if ((rule.AgeFrom.HasValue && age < rule.AgeFrom) || (rule.AgeTo.HasValue && age > rule.AgeTo))
                {
                    return false;
                }
            }
            return true;
        }
    }

    // Values checked against health maintenance rules, keyed by field ID (or by position for lab results).
    public class HMReferenceIDValueCollection : Dictionary<int, object>
    {
        public HMReferenceIDValueCollection()
        {
        }

        public HMReferenceIDValueCollection(int fieldID, object value)
        {
            Add(fieldID, value);
        }
    }

    // Who the health maintenance alerts are raised for.
    public class HMAlertData
    {
        public Guid UserGID { get; private set; }
        public IList<int> UserGroupIDs { get; private set; }
        public DateTime Date { get; private set; }

        public static HMAlertData CreateInstance(IGetSequenceNumber dc, Guid userGID)
        {
            return new HMAlertData
            {
                UserGID = userGID,
                UserGroupIDs = dc.GetEntities<UserGroupUser>().Where(x => x.UserID == userGID).Select(x => x.UserGroupID).ToList(),
                Date = DateTime.Now
            };
        }

        // Alerts for the given user groups, with no signed-in user (the DrFirst download runs as the admin groups).
        public static HMAlertData CreateInstance(IGetSequenceNumber dc, List<int> userGroupIDs)
        {
            return new HMAlertData { UserGroupIDs = userGroupIDs, Date = DateTime.Now };
        }

        public List<int> CurrentUserGroups => UserGroupIDs?.ToList() ?? new List<int>();
    }

    public partial class LabDataTypeDataDAO
    {
        // The listed value of the lab data type whose text equals the value (a lab result stores its ID).
        public static LabDataTypeData GetSingle(IGetSequenceNumber dc, int dataTypeID, string value)
        {
            if (value == null)
            {
                return null;
            }
            return dc.GetEntities<LabDataTypeData>().FirstOrDefault(x => x.DataTypeID == dataTypeID && x.Data == value);
        }
    }
}
