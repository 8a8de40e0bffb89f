/*
 * Builds QRDA provider-to-provider communication entries from the patient's care-plan referrals.
 * GenerateQRDA keeps only referrals flagged as report received or report requested, passes them to
 * GenerateQRDACommentList, and appends the results to providerToProviderCommunicationColl.
 * GetEntryCode picks one of two SNOMED codes, and GenerateQRDACommentObject builds each entry with
 * status "completed".
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAProvToProvComm : QRDABase<PatientCarePlanReferral, QRDAGenerator.ProviderToProviderCommunication>
    {
        public QRDAProvToProvComm(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc)
        { }

        protected override string EntryTitle
        {
            get { return "Communication:"; }
        }

        protected override string GetEntryCode(PatientCarePlanReferral entity)
        {
            // IsReportRequested alone decides the code, so a referral with both flags set gets the
            // report-sent code.
            if (!entity.IsReportRequested)
                return "371545006"; //Provider to Provider communication - report received
            else
                return "371530004"; //Provider to Provider communication - report sent
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientCarePlanReferral entity)
        {
            return QRDACodeSystemType.SNOMED;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<PatientCarePlanReferral> careplanReferral = _patient.PatientCarePlanReferrals.Where(p => p.IsReportReceiveded || p.IsReportRequested).ToList();
            c.providerToProviderCommunicationColl.AddRange(GenerateQRDACommentList(careplanReferral));
        }

        protected override QRDAGenerator.ProviderToProviderCommunication GenerateQRDACommentObject(PatientCarePlanReferral item, Valueset currentValueSet, string strCode, string strID)
        {
            QRDAGenerator.ProviderToProviderCommunication obj = new QRDAGenerator.ProviderToProviderCommunication();
            obj.text = GetText(EntryTitle, item.Description);
            obj.id = strID;
            obj.snomedCode = strCode;
            // Both ends of the time range use the same referral date. A null Date leaves them
            // null, unlike the empty strings written by the medication and assessment builders.
            obj.effectiveTimeLow = item.Date?.ToString(DateTimeFormat);
            obj.effectiveTimeHigh = item.Date?.ToString(DateTimeFormat);
            obj.statusCode = "completed";
            // A found value-set OID replaces the text with its quality data element. Otherwise the
            // fixed communication value set is written and the referral description is kept as the
            // text.
            if (!string.IsNullOrEmpty(currentValueSet.ValueSetOID))
            {
                obj.text = currentValueSet.QualityDataElement;
                obj.valueSet = currentValueSet.ValueSetOID;
            }
            else
            {
                obj.valueSet = "2.16.840.1.113883.3.464.1003.121.12.1006"; //"Provider Communication": "CONNECTATHON-COMMUNICATION"
            }
            return obj;
        }
    }
}
