/*
 * Holds one filter rule for a patient's CCDA records: none, a date range, or a count of leading
 * records. It applies that rule to any list whose items expose a DefaultDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA.Model;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    /// <summary>
    /// Report only a subset of a patient's records, by date range or by the last records.
    /// 
    /// including Medication, Problems,Procedures, Immunizations, Test, Allergies...
    /// </summary>
    public class FilterRuleInfo
    {
        /// <summary>
        /// Shared instance with Rule None, for which FilterEntities returns the list unchanged. The
        /// private constructor makes this instance the only way to get that rule.
        /// </summary>
        public static readonly FilterRuleInfo None = new FilterRuleInfo();

        private FilterRuleInfo()
        {
            Rule = CCDAFilterRule.None;
        }

        public FilterRuleInfo(int lastRecordCnt)
        {
            this.Rule = CCDAFilterRule.LastRecord;
            this.LastRecordCnt = lastRecordCnt;
        }

        public FilterRuleInfo(DateTime from, DateTime to)
        {
            this.Rule = CCDAFilterRule.DateRange;
            this.DateFrom = from;
            this.DateTo = to;
        }

        public CCDAFilterRule Rule { get; private set; }

        public DateTime DateFrom { get; private set; }

        public DateTime DateTo { get; private set; }

        public int LastRecordCnt { get; private set; }

        public List<IEntity> FilterEntities<IEntity>(List<IEntity> liEntity)
            where IEntity : ICCDFilterDate
        {
            // A null list gives back null rather than an empty list.
            if (liEntity == null)
                return null;

            if (this.Rule == CCDAFilterRule.DateRange)
            {
                // The lower bound is the start of DateFrom's day. The upper bound is DateTo plus
                // one day, keeping DateTo's time, so a DateTo at midnight of day D keeps records
                // up to midnight of D+1 inclusive.
                liEntity = liEntity.Where(p => p.DefaultDate >= this.DateFrom.Date &&
                                                p.DefaultDate <= this.DateTo.AddDays(1)).ToList();
            }
            else if (this.Rule == CCDAFilterRule.LastRecord)
            {
                // Takes the first LastRecordCnt items in the list's existing order, so the
                // caller's ordering decides which records count as last. A count of zero or less
                // yields an empty list.
                liEntity = liEntity.Take(this.LastRecordCnt).ToList();
            }
            return liEntity;
        }
    }
}
