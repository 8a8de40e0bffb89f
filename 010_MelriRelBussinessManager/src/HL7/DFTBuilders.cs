// A super bill as an HL7 DFT^P03 message: MSH and EVN text, then the PID, PV1, FT1 (per procedure), DG1 (per diagnosis) and GT1 segments.
using System;
using System.Linq;
using HL7Lib.Base;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Accessor;

namespace MelriRel.BussinessManager.DFTBuilder
{
    public static class DFTExporterUtil
    {
        /// <summary>
        /// Builds MSH with the sending application, message type DFT^P03, processing ID P and
        /// version 2.5; dc is not read.
        /// </summary>
        public static string CreateMSH(IDataContextWrapper dc, int superBillMainID)
        {
            // Taken once, so MSH-7 and the control ID share the same timestamp; bill 42 gets a
            // control ID of "42_" followed by that timestamp.
            string now = DateTime.Now.ToString("yyyyMMddHHmmss");
            return "MSH|^~\\&|MelriRel||||" + now + "||DFT^P03|" + superBillMainID + "_" + now + "|P|2.5";
        }

        public static string CreateDFTENV()
        {
            // Reads the clock again, so its timestamp can differ from the MSH one by the time
            // between the two calls.
            return "EVN|P03|" + DateTime.Now.ToString("yyyyMMddHHmmss");
        }

        /// <summary>
        /// Null gives an empty string; the time part is dropped.
        /// </summary>
        internal static string FormatDate(DateTime? date) => date?.ToString("yyyyMMdd") ?? string.Empty;
    }

    /// <summary>
    /// Each builder appends its own segments to the shared message, so the order in which the
    /// builders run is the order of the segments.
    /// </summary>
    public abstract class DFTSegmentBuilder
    {
        protected readonly IDataContextWrapper _dc;
        protected readonly HL7Message _msg;
        protected readonly SuperBillMain _entity;

        protected DFTSegmentBuilder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity)
        {
            _dc = dc;
            _msg = msg;
            _entity = entity;
        }

        public abstract void PopulateSegment();

        // Components are counted from 1; a null value leaves the component empty.
        protected static void Set(Segment segment, int fieldIndex, string value, int componentIndex = 1)
        {
            // Only the first repetition of the field is written; componentIndex 3 becomes list
            // index 2.
            segment.GetFields(fieldIndex)[0].Components[componentIndex - 1].Value = value ?? string.Empty;
        }

        /// <summary>
        /// Writes family, given and middle initial into components 1 to 3; a null PersOrg leaves
        /// the field untouched.
        /// </summary>
        protected static void SetName(Segment segment, int fieldIndex, PersOrg persOrg)
        {
            if (persOrg == null) return;
            Set(segment, fieldIndex, persOrg.LastName, 1);
            Set(segment, fieldIndex, persOrg.FirstName, 2);
            Set(segment, fieldIndex, persOrg.MiddleInitial?.ToString(), 3);
        }

        /// <summary>
        /// Street, city and postal code go to components 1, 3 and 5; components 2 and 4 stay unset.
        /// </summary>
        protected static void SetAddress(Segment segment, int fieldIndex, PersOrg persOrg)
        {
            if (persOrg == null) return;
            Set(segment, fieldIndex, persOrg.AddressLine, 1);
            Set(segment, fieldIndex, persOrg.CityName, 3);
            Set(segment, fieldIndex, persOrg.ZipCode, 5);
        }
    }

    public class DFTPIDBuilder : DFTSegmentBuilder
    {
        public DFTPIDBuilder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity) : base(dc, msg, entity) { }

        public override void PopulateSegment()
        {
            Patient patient = _entity.Patient;
            Segment pid = _msg.AppendSegment("PID");
            // PID-1 is always "1", since the message holds one patient.
            Set(pid, 1, "1");
            Set(pid, 3, patient.Code);
            SetName(pid, 5, patient.PersOrg);
            Set(pid, 7, DFTExporterUtil.FormatDate(patient.Birthday));
            // The first letter of the sex name, so "Male" becomes "M".
            Set(pid, 8, patient.SexName.Substring(0, 1));
            SetAddress(pid, 11, patient.PersOrg);
            Set(pid, 13, patient.PersOrg?.HomePhone);
            Set(pid, 14, patient.PersOrg?.OfficePhone);
            Set(pid, 19, patient.SSN);
        }
    }

    public class DFTPV1Builder : DFTSegmentBuilder
    {
        public DFTPV1Builder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity) : base(dc, msg, entity) { }

        // An outpatient visit on the date of service, attended by the bill's provider.
        public override void PopulateSegment()
        {
            Segment pv1 = _msg.AppendSegment("PV1");
            Set(pv1, 1, "1");
            // PV1-2 patient class "O" marks an outpatient visit.
            Set(pv1, 2, "O");
            // The provider is read by ProviderID; with no ID or no row, PV1-7 stays empty.
            Provider provider = _entity.ProviderID.HasValue ? _dc.Providers.FirstOrDefault(x => x.ID == _entity.ProviderID.Value) : null;
            if (provider != null)
            {
                // The NPI is used, and the provider code only when the NPI is null.
                Set(pv1, 7, provider.NPI ?? provider.Code, 1);
                Set(pv1, 7, provider.PersOrg?.LastName, 2);
                Set(pv1, 7, provider.PersOrg?.FirstName, 3);
            }
            // PV1-19 carries the bill ID as the visit number, PV1-44 the date of service.
            Set(pv1, 19, _entity.ID.ToString());
            Set(pv1, 44, DFTExporterUtil.FormatDate(_entity.DateOfService));
        }
    }

    public class DFTFT1Builder : DFTSegmentBuilder
    {
        public DFTFT1Builder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity) : base(dc, msg, entity) { }

        // One charge per procedure, with its units, modifiers and the bill's diagnoses.
        public override void PopulateSegment()
        {
            // Built once and put on every FT1: ICD-10 code before the plain code, blanks dropped,
            // joined with "~", so two diagnoses give "A~B".
            string diagnoses = string.Join("~", _entity.SuperBillDiagnosisCodes.Select(x => x.DiagnosisCode?.ICD10Code ?? x.DiagnosisCode?.Code).Where(x => !string.IsNullOrEmpty(x)));
            int setID = 0;
            // Charges follow OrderID, and their set IDs run 1, 2, 3 in that order.
            foreach (SuperBillProcedureCode procedure in _entity.SuperBillProcedureCodes.OrderBy(x => x.OrderID))
            {
                Segment ft1 = _msg.AppendSegment("FT1");
                Set(ft1, 1, (++setID).ToString());
                Set(ft1, 4, DFTExporterUtil.FormatDate(_entity.DateOfService));
                // FT1-6 transaction type "CG" marks a charge.
                Set(ft1, 6, "CG");
                Set(ft1, 10, procedure.Unit.ToString());
                Set(ft1, 19, diagnoses);
                // FT1-25 holds the CPT code and the procedure name as components 1 and 2.
                Set(ft1, 25, procedure.ProcedureCode?.CPTCode, 1);
                Set(ft1, 25, procedure.ProcedureCode?.Name, 2);
                // Blank modifiers are skipped, so M1 "25", an empty M2 and M3 "59" give "25~59".
                Set(ft1, 26, string.Join("~", new[] { procedure.M1, procedure.M2, procedure.M3, procedure.M4 }.Where(x => !string.IsNullOrWhiteSpace(x))));
            }
        }
    }

    public class DFTDG1Builder : DFTSegmentBuilder
    {
        public DFTDG1Builder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity) : base(dc, msg, entity) { }

        public override void PopulateSegment()
        {
            int setID = 0;
            // One DG1 per bill diagnosis, numbered from 1 in the collection's order.
            foreach (SuperBillDiagnosisCode diagnosis in _entity.SuperBillDiagnosisCodes)
            {
                Segment dg1 = _msg.AppendSegment("DG1");
                Set(dg1, 1, (++setID).ToString());
                // "I10" is written both as DG1-2 and as the coding system in component 3 of DG1-3.
                Set(dg1, 2, "I10");
                Set(dg1, 3, diagnosis.DiagnosisCode?.ICD10Code ?? diagnosis.DiagnosisCode?.Code, 1);
                Set(dg1, 3, diagnosis.DiagnosisCode?.Name, 2);
                Set(dg1, 3, "I10", 3);
            }
        }
    }

    public class DFTGT1Builder : DFTSegmentBuilder
    {
        public DFTGT1Builder(IDataContextWrapper dc, HL7Message msg, SuperBillMain entity) : base(dc, msg, entity) { }

        // The patient as guarantor of the bill.
        public override void PopulateSegment()
        {
            Patient patient = _entity.Patient;
            Segment gt1 = _msg.AppendSegment("GT1");
            // The name, address and home phone are those of the patient, and GT1-11 "SEL" marks
            // the patient as their own guarantor.
            Set(gt1, 1, "1");
            SetName(gt1, 3, patient.PersOrg);
            SetAddress(gt1, 5, patient.PersOrg);
            Set(gt1, 6, patient.PersOrg?.HomePhone);
            Set(gt1, 11, "SEL");
        }
    }
}

namespace MelriRel.BussinessManager.Configuration
{
    public static partial class BelneTorSettingMgr
    {
        // The folder the super bills are written to as DFT files; blank when they are not exported.
        public static string GetSuperBillHL7Directory(IDataContextWrapper dc)
        {
            // The stored value is returned as is, with no trimming or check here.
            return SettingDAO.GetValue(dc, "SuperBillHL7Directory");
        }
    }
}
