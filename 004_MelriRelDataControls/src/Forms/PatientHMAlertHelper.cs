/*
 * Alerts accumulate across calls in a single list, and a template detail already alerted for the
 * same patient is skipped. The filter overload groups filters by item type and passes each group's
 * values to the main overload. That overload loads the type's template details, keeps those
 * matching the user's groups, RuleApplies and the triggers, and builds one alert per remaining
 * detail from its item and rule text, the alert date or the current time, and the current user
 * name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WinApp;
using MelriRel.BussinessManager;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    // Collects the health maintenance alerts a saved record raises: the template rules of the item type, for the user's
    // groups, whose age and sex fit the patient and whose trigger is one of the record's values (demographic rules need no trigger).
    public class PatientHMAlertHelper : IPatientHMAlertHelper
    {
        /// <summary>
        /// Shared by every SetHMAlert call on this instance; nothing here clears it.
        /// </summary>
        private readonly List<PatientHMAlert> _alerts = new List<PatientHMAlert>();

        public IReadOnlyList<PatientHMAlert> PatientHMAlerts => _alerts;

        public void SetHMAlert(IDataContextWrapper dc, HMReferenceIDValueCollection referenceIDValues, Patient patient, HMItemTypes itemType, HMAlertData hmAlertData)
        {
            if (patient == null || referenceIDValues == null) return;
            // Null values are dropped and the rest compared as trimmed text ignoring case, so a
            // value of abc matches a trigger name of " ABC ".
            var values = referenceIDValues.Values.Where(v => v != null).Select(v => Convert.ToString(v).Trim()).ToList();
            var groups = hmAlertData?.UserGroupIDs ?? new List<int>();
            // ToList loads all of the item type's details before the group, rule and trigger
            // checks, which then run in memory; a detail with no user group applies to every
            // group.
            var details = dc.GetEntities<vHMTemplateDetailWithRule>().Where(d => d.ItemTypeID == (int)itemType).ToList()
                .Where(d => (d.UserGroupID == null || groups.Contains(d.UserGroupID.Value)) && RuleApplies(d, patient)
                    && (itemType == HMItemTypes.Demographic || values.Any(v => string.Equals(v, d.TriggerName?.Trim(), StringComparison.OrdinalIgnoreCase))));
            foreach (var d in details)
            {
                // Checks alerts from earlier calls as well, so a detail matched again for the same
                // patient yields no second alert.
                if (_alerts.Any(a => a.PatientID == patient.ID && a.HMDetailID == d.ID)) continue;
                // The alert text is the item text, followed by a colon and the rule text when a
                // rule text exists.
                _alerts.Add(new PatientHMAlert
                {
                    PatientID = patient.ID,
                    ItemTypeID = d.ItemTypeID,
                    ItemID = d.HMItemNameID,
                    HMDetailID = d.ID,
                    AlertText = string.IsNullOrEmpty(d.RuleText) ? d.ItemText : d.ItemText + ": " + d.RuleText,
                    CreatedDate = hmAlertData?.Date ?? DateTime.Now,
                    CreatedBy = App.UserName,
                    ModifiedDate = hmAlertData?.Date ?? DateTime.Now,
                    ModifiedBy = App.UserName
                });
            }
        }

        public void SetHMAlert(IDataContextWrapper dc, List<HMFilter> hmFilters, Patient patient, HMAlertData hmAlertData)
        {
            foreach (var byType in (hmFilters ?? new List<HMFilter>()).GroupBy(f => f.ItemType))
            {
                var values = new HMReferenceIDValueCollection();
                int i = 0;
                // Keyed by position: several filters of one type may name the same field.
                foreach (var filter in byType) values.Add(i++, filter.Value);
                // Each item type is processed on its own, so its details are matched only against
                // that type's filter values.
                SetHMAlert(dc, values, patient, byType.Key, hmAlertData);
            }
        }

        private static bool RuleApplies(vHMTemplateDetailWithRule rule, Patient patient)
        {
            // The sex check excludes a rule only when both the rule's sex and the patient's sex
            // are set and differ.
            if (!string.IsNullOrWhiteSpace(rule.Sex) && patient.Sex != null && !string.Equals(rule.Sex.Trim(), patient.SexName, StringComparison.OrdinalIgnoreCase))
                return false;
            // A patient with no birthday passes any age bounds.
            if ((rule.AgeFrom.HasValue || rule.AgeTo.HasValue) && patient.Birthday != null)
            {
                int age = DateTime.Today.Year - patient.Birthday.Value.Year;
                // Age counts whole years: for someone born in June, checked in March of a year 14
                // later, the difference 14 drops to 13 because the birthday has not yet come.
                if (patient.Birthday.Value.Date > DateTime.Today.AddYears(-age)) age--;
                // Both bounds are inclusive, and either one may be missing.
                if ((rule.AgeFrom.HasValue && age < rule.AgeFrom) || (rule.AgeTo.HasValue && age > rule.AgeTo)) return false;
            }
            return true;
        }
    }
}
