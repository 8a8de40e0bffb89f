/*
 * Builds QRDA procedure entries from a patient's procedure-type problems. GenerateQRDA keeps
 * non-deleted procedures whose primary procedure code exists and is not flagged as an encounter.
 * It passes them to the inherited GenerateQRDACommentList and appends the output to the QRDA
 * object's procedure collection. GetEntryCode and GetEntryCodeSystem apply the same test, so a
 * SNOMED code is paired with SNOMED and the PrimaryProcedure fallback is paired with CPT.
 * GenerateQRDACommentObject fills the text, code, admission and discharge times, status, an
 * optional reason code and the value set.
 */
using System.Linq;
using System.Collections.Generic;
using QRDAGenerator;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using BelneTor.CCDA;
using MelriRel.BussinessManager;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAProcedure : QRDABase<PatientProblem, QRDAGenerator.Procedure>
    {
        public QRDAProcedure(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc) { }

        protected override string EntryTitle
        {
            get
            {
                return "Procedure, Performed:";
            }
        }

        protected override string GetEntryCode(PatientProblem entity)
        {
             
            // PrimaryProcedureCode is read without a null check, relying on GenerateQRDA having
            // left out problems where it is null.
            if (!string.IsNullOrEmpty(entity.PrimaryProcedureCode.SnomedCode))
            {
                return entity.PrimaryProcedureCode.SnomedCode;
            }
            else
            {
                return entity.PrimaryProcedure;
            }
           

        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientProblem entity)
        {
           
            // This must keep the same condition as GetEntryCode so that the returned system
            // matches the returned code.
            if (!string.IsNullOrEmpty(entity.PrimaryProcedureCode.SnomedCode))
            {
                return QRDACodeSystemType.SNOMED;
            }
            else
            {
                return QRDACodeSystemType.CPT;
            }
         
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<PatientProblem> outsideEntities = _patient.PatientProblems
                                                           .Where(p => p.TypeID == (int)ProblemTypes.Procedure &&
                                                                       p.PrimaryProcedureCode != null &&
                                                                       !p.IsDeleted && !p.PrimaryProcedureCode.IsEncounter)
                                                           .ToList();
            c.procedureColl.AddRange(GenerateQRDACommentList(outsideEntities));
        }

        protected override QRDAGenerator.Procedure GenerateQRDACommentObject(PatientProblem item, Valueset currentValueSet, string strCode, string strID)
        {
            var qrdaComment = new QRDAGenerator.Procedure();
            qrdaComment.text = !string.IsNullOrEmpty(currentValueSet.QualityDataElement) ? currentValueSet.QualityDataElement : GetText(EntryTitle, item.Description);
            qrdaComment.id = strID;
            qrdaComment.procedurecode = strCode;
            // The code system written to the entry is the value set's CodeSystemOID, not the
            // result of GetEntryCodeSystem.
            qrdaComment.procedurecodeSystem = currentValueSet.CodeSystemOID;

            // Hospital admit and discharge dates become the start and end times; each is an empty
            // string when missing.
            if (item.HospitalAdmit.HasValue)
            {
                qrdaComment.effectiveTimeLow = item.HospitalAdmit.Value.ToString(DateTimeFormat);
            }
            else
            {
                qrdaComment.effectiveTimeLow = "";
            }

            if (item.DischargeDates.HasValue)
            {
                qrdaComment.effectiveTimeHigh = item.DischargeDates.Value.ToString(DateTimeFormat);
            }
            else
            {
                qrdaComment.effectiveTimeHigh = "";
            }

            qrdaComment.statusCode = "completed";
            
            // Non-empty notes are reduced by StringHelper.RemoveNonDigital and recorded as a
            // SNOMED rejected-reason code. Empty notes leave both fields unset.
            if(!string.IsNullOrEmpty(item.Notes))
            {
                qrdaComment.rejectedreasoncode = StringHelper.RemoveNonDigital(item.Notes);
                qrdaComment.rejectedreasoncodeSystem = GetCodeSystemOID(QRDACodeSystemType.SNOMED);
            }


            // The value set OID is copied without a fallback.
            qrdaComment.valueSet = currentValueSet.ValueSetOID;

            return qrdaComment;
        }

    }
}
