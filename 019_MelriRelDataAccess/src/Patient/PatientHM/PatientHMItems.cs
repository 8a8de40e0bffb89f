// A patient's health maintenance item as shown: its template item, rules, history and next due date.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.BizEntities
{
    /// <summary>
    /// The age, sex and interval limits of one rule, copied from one template detail view row.
    /// </summary>
    public class HMTemplateDetailRule
    {
        public int? RuleID { get; set; }
        public int? AgeFrom { get; set; }
        public int? AgeTo { get; set; }
        public string Sex { get; set; }
        public int? IntervalDays { get; set; }
        public string RuleText { get; set; }

        public static HMTemplateDetailRule CreateInstance(vHMTemplateDetailWithRule detail)
        {
            return new HMTemplateDetailRule
            {
                RuleID = detail.RuleID,
                AgeFrom = detail.AgeFrom,
                AgeTo = detail.AgeTo,
                Sex = detail.Sex,
                IntervalDays = detail.IntervalDays,
                RuleText = detail.RuleText
            };
        }
    }

    public class HMHistoricalData
    {
        public DateTime Date { get; set; }
        public string Value { get; set; }
    }

    public class HMDetailInactivate
    {
        public int HMDetailID { get; set; }
        public bool IsInactivate { get; set; }
    }

    public class VirtualPatientHMItem
    {
        /// <summary>
        /// One rule per view row for the same item; the constructor adds the first, and further
        /// rows go in through AddRules.
        /// </summary>
        private readonly List<HMTemplateDetailRule> _rules = new List<HMTemplateDetailRule>();
        private readonly List<HMHistoricalData> _historicalDatas = new List<HMHistoricalData>();

        /// <summary>
        /// Uses today as the operation date.
        /// </summary>
        public VirtualPatientHMItem(int patientID, vHMTemplateDetailWithRule detail)
            : this(patientID, detail, DateTime.Today)
        {
        }

        public VirtualPatientHMItem(int patientID, vHMTemplateDetailWithRule detail, DateTime operationDate)
        {
            PatientID = patientID;
            ID = detail.ID;
            ItemID = detail.HMItemNameID;
            ItemTypeID = detail.ItemTypeID;
            ItemText = detail.ItemText;
            TemplateName = detail.TemplateName;
            TriggerName = detail.TriggerName;
            OperationDate = operationDate;
            AddRules(HMTemplateDetailRule.CreateInstance(detail));
        }

        public int ID { get; }
        public int PatientID { get; }
        public int ItemID { get; }
        public int ItemTypeID { get; }
        public string ItemText { get; }
        public string TemplateName { get; }
        public string TriggerName { get; }
        public DateTime OperationDate { get; }
        public DateTime? LastUpdated { get; private set; }
        /// <summary>
        /// Not computed here; a caller sets it after the item is built.
        /// </summary>
        public DateTime? NextScheduledDate { get; set; }
        public string Value { get; private set; }
        public IList<HMTemplateDetailRule> Rules => _rules;
        public IList<HMHistoricalData> HistoricalDatas => _historicalDatas;

        /// <summary>
        /// Distinct non-blank rule texts joined by "; "; for example rule texts A, blank, A and B
        /// give "A; B".
        /// </summary>
        public string RuleText => string.Join("; ", _rules.Select(r => r.RuleText).Where(t => !string.IsNullOrWhiteSpace(t)).Distinct());

        /// <summary>
        /// A null rule is ignored.
        /// </summary>
        public void AddRules(HMTemplateDetailRule rule)
        {
            if (rule != null)
            {
                _rules.Add(rule);
            }
        }

        // Takes the item's records (by template item or by item) as its history; the latest gives the value.
        public void AddHistoricalData(int hmDetailID, IList<PatientHMRecord> records)
        {
            // A record matches by its template detail ID, or by the same item and item type, and
            // inactivated records are skipped; ascending date order lets the last pass leave the
            // latest date and value, and with equal dates the record later in the input wins. Each
            // call appends, with no check against earlier calls.
            foreach (var record in records.Where(r => !r.IsInactivate && (r.HMDetailID == hmDetailID || (r.ItemID == ItemID && r.ItemTypeID == ItemTypeID)))
                .OrderBy(r => r.OperationDate))
            {
                _historicalDatas.Add(new HMHistoricalData { Date = record.OperationDate, Value = record.Value });
                LastUpdated = record.OperationDate;
                Value = record.Value;
            }
        }
    }
}
