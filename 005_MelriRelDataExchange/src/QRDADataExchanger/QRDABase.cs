/*
 * Turns a patient's stored records into QRDA entry objects for one quality measure. Each subclass
 * picks its source records in GenerateQRDA and supplies an entry title. It also supplies a code
 * and a code system for each record, and builds one output object per matching value set.
 * GenerateQRDACommentList drives that loop and passes the result to the overridable
 * SortOutsideEntities. The patient, measure title and data context are set once in the constructor
 * and shared by every lookup, so one instance serves a single patient and measure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.BussinessManager.Common;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public abstract class QRDABase<TInside, TOutside> where TInside : class
    {
        protected readonly Patient _patient;
        protected readonly DataContextWrapper _dc;
        private readonly string _strMeasureTitle;

        /// <summary>
        /// Fourteen digits with no separators, year first and a 24-hour clock, so a time of 2:07:09
        /// PM ends in 140709.
        /// </summary>
        protected const string DateTimeFormat = "yyyyMMddHHmmss";

        internal QRDABase(Patient patient, string strMeasureTitle, DataContextWrapper dc)
        {
            _patient = patient;
            _strMeasureTitle = strMeasureTitle;
            _dc = dc;
        }

        protected abstract string EntryTitle { get; }

        protected abstract string GetEntryCode(TInside entity);

        public abstract void GenerateQRDA(QRDA qrda);

        protected abstract QRDACodeSystemType GetEntryCodeSystem(TInside entity);

        protected abstract TOutside GenerateQRDACommentObject(TInside item, Valueset currentValueSet, string strCode, string strID);

        /// <summary>
        /// Returns a different value on every read, not a cached one.
        /// </summary>
        protected string GetGuid
        {
            get { return Guid.NewGuid().ToString(); }
        }

        protected string GetCodeSystemOID(QRDACodeSystemType codeSystemType)
        {
            return EnumHelper.GetDescription(codeSystemType);
        }

        protected List<TOutside> GenerateQRDACommentList(List<TInside> dataSource)
        {
            string entryTitle = this.EntryTitle;
            var result = new List<TOutside>();

            foreach (var item in dataSource)
            {
                // One id per source record; when a record matches several value sets, every object
                // built from it shares this id.
                string id = Guid.NewGuid().ToString();
                string code = StringHelper.RemoveTrim(this.GetEntryCode(item));

                // Records without a usable code are dropped entirely, with no placeholder entry.
                if (string.IsNullOrEmpty(code))
                {
                    continue;
                }

                var valueSets = this.GetValueSet(code, entryTitle, item);

                // With no matching value set, one object is still built from a new, empty
                // Valueset. With, say, three matches, three objects are added for the same record.
                if (valueSets.Count() == 0)
                {
                    result.Add(this.GenerateQRDACommentObject(item, new Valueset(), code, id));
                }

                foreach (var valueSet in valueSets)
                {
                    result.Add(this.GenerateQRDACommentObject(item, valueSet, code, id));
                }
            }

            return this.SortOutsideEntities(result);
        }

        protected virtual List<TOutside> SortOutsideEntities(List<TOutside> outsideEntities)
        {
            return outsideEntities;
        }

        /// <summary>
        /// For example, "Diagnosis, Active:" with no description gives "Diagnosis, Active", and
        /// with "Asthma" gives "Diagnosis, Active: Asthma".
        /// </summary>
        protected string GetText(string title, string decription)
        {
            if (string.IsNullOrEmpty(decription))
            {
                return title.TrimEnd(':');
            }

            return title + " " + decription;
        }

        protected IEnumerable<Valueset> GetValueSet(string Concept, string strQualityDataElement, TInside insideEntity)
        {
            return this.GetValueSet(Concept, strQualityDataElement, this.GetEntryCodeSystem(insideEntity));
        }

        /// <summary>
        /// Queries ValuesetMgr with the measure title fixed at construction plus the code, the
        /// entry title and the code system; the matching rules live in ValuesetMgr.
        /// </summary>
        protected IEnumerable<Valueset> GetValueSet(string Concept, string strQualityDataElement, QRDACodeSystemType entryCodeSystem)
        {
            return ValuesetMgr.GetListByMeasureTitleAndCPT(_dc, _strMeasureTitle, Concept, strQualityDataElement, entryCodeSystem);
        }
    }
}
