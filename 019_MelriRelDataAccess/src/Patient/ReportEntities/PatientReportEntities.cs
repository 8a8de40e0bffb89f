// Data handed to the printed reports of a patient's chart: the patient and practice header and one row type per report.
using System;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.DataAccess.ReportEntities
{
    public class PatientReportEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public DateTime? Birthday { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// Holds the combined birth date, age and sex text built by PatientDAO.CombineDOBAgeSex,
        /// while Sex holds the SexEntity name rather than the stored ID.
        /// </summary>
        public string DOBAgeSex { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public string HomePhone { get; set; }

        /// <summary>
        /// Reads the patient through dc. An unknown patientID still yields an entity carrying just
        /// that ID, with every other field null, so the header comes out blank instead of an
        /// exception being thrown.
        /// </summary>
        public static PatientReportEntity CreateInstance(IGetSequenceNumber dc, int patientID)
        {
            Patient patient = dc.GetEntities<Patient>().FirstOrDefault(x => x.ID == patientID);
            if (patient == null)
            {
                return new PatientReportEntity { ID = patientID };
            }
            // Address parts come from Patient extension methods, and ZipCode passes true to
            // GetZipCode; HomePhone is null when the patient has no PersOrg.
            return new PatientReportEntity
            {
                ID = patient.ID,
                Name = patient.Name,
                Code = patient.Code,
                Birthday = patient.Birthday,
                Sex = Enums.SexEntity.GetName(patient.Sex),
                DOBAgeSex = Accessor.Dictionaries.PatientDAO.CombineDOBAgeSex(patient),
                Address = patient.GetAddress(),
                City = patient.GetCityName(),
                ZipCode = patient.GetZipCode(true),
                HomePhone = patient.PersOrg?.HomePhone
            };
        }
    }

    /// <summary>
    /// Base of each chart report row, so every row carries the patient and practice headers
    /// alongside its own fields.
    /// </summary>
    public abstract class PatientChartReportEntity
    {
        /// <summary>
        /// Neither header is filled by this class; the code that builds a row must set both.
        /// </summary>
        public PatientReportEntity Patient { get; set; }
        public PracticeReportEntity Practice { get; set; }
    }

    public class PatientCarePlanReportEntity : PatientChartReportEntity
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public string Description { get; set; }
        public string Summary { get; set; }
        public string CarePlanMemberName { get; set; }
    }

    public class PatientCarePlanEducationReportEntity : PatientChartReportEntity
    {
        public DateTime Date { get; set; }
        public string Summary { get; set; }
        public string Detail { get; set; }
        public string Url { get; set; }
    }

    public class PatientCarePlanInstructionReportEntity : PatientChartReportEntity
    {
        /// <summary>
        /// This Date may be null, while PatientCarePlanReportEntity.Date always holds a value.
        /// </summary>
        public DateTime? Date { get; set; }
        public string Instruction { get; set; }
        public string Comments { get; set; }
        public string CarePlanMemberName { get; set; }
    }

    public class PatientCarePlanProviderReportEntity : PatientChartReportEntity
    {
        public string Name { get; set; }
        public string MemberTypeName { get; set; }
        public string Comments { get; set; }
    }

    public class PatientCarePlanReferralReportEntity : PatientChartReportEntity
    {
        public DateTime? Date { get; set; }
        public string Reason { get; set; }
        public string Comments { get; set; }
        public string ReferringPhysicianName { get; set; }
    }

    // One diagnostic order as printed (order sheet or specimen label).
    public class OrderReportEntity
    {
        public int ID { get; set; }
        /// <summary>
        /// PatientID may be null here while ID may not. Unlike the chart rows, this class does not
        /// derive from PatientChartReportEntity, so the patient's details are flat columns on the
        /// row.
        /// </summary>
        public int? PatientID { get; set; }
        public string PatientName { get; set; }
        public string PatientCode { get; set; }
        public string DOBAgeSex { get; set; }
        public string OrderName { get; set; }
        public string Description { get; set; }
        public string Comments { get; set; }
        /// <summary>
        /// The status stays a number; no name is resolved for it in this class.
        /// </summary>
        public int StatusID { get; set; }
        public DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
