// Grid detail rows of PatientList: one XPO class per clinical list shown under a patient.
using System;
using DevExpress.Xpo;

namespace MelriRel.BussinessManager.ListData
{
    /// <summary>
    /// All twelve classes here share one shape: an int key, a description, an optional date, and a
    /// reference to the PatientList row that owns them.
    /// </summary>
    public class ViewPatientProblem : XPLiteObject
    {
        /// <summary>
        /// XPO uses this constructor to create the object inside a given session when it loads
        /// rows.
        /// </summary>
        public ViewPatientProblem(Session session) : base(session) { }
        /// <summary>
        /// Without a session argument, XPO places the object in its default session.
        /// </summary>
        public ViewPatientProblem() { }

        /// <summary>
        /// [Key] makes ID the persistent key. Because AutoGenerate is not set, XPO does not assign
        /// it; the value comes from the stored row.
        /// </summary>
        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Nullable, so a row without a date loads as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? Date { get; set; }

        /// <summary>
        /// XPO pairs the two ends of an association by this name, so it must be spelled identically
        /// on the PatientList side. A rename on one end alone breaks the link.
        /// </summary>
        [Association("PatientList-ViewPatientProblem")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, under its own association name.
    /// </summary>
    public class ViewPatientMedication : XPLiteObject
    {
        public ViewPatientMedication(Session session) : base(session) { }
        public ViewPatientMedication() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        /// <summary>
        /// Each class has its own association name, so PatientList can keep a separate detail list
        /// per kind.
        /// </summary>
        [Association("PatientList-ViewPatientMedication")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem; only the association name differs.
    /// </summary>
    public class ViewPatientAllergy : XPLiteObject
    {
        public ViewPatientAllergy(Session session) : base(session) { }
        public ViewPatientAllergy() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientAllergy")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientVital : XPLiteObject
    {
        public ViewPatientVital(Session session) : base(session) { }
        public ViewPatientVital() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientVital")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientImmunization : XPLiteObject
    {
        public ViewPatientImmunization(Session session) : base(session) { }
        public ViewPatientImmunization() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientImmunization")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientOrder : XPLiteObject
    {
        public ViewPatientOrder(Session session) : base(session) { }
        public ViewPatientOrder() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientOrder")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientLab : XPLiteObject
    {
        public ViewPatientLab(Session session) : base(session) { }
        public ViewPatientLab() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientLab")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientChiefComplaint : XPLiteObject
    {
        public ViewPatientChiefComplaint(Session session) : base(session) { }
        public ViewPatientChiefComplaint() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientChiefComplaint")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientSocialHistory : XPLiteObject
    {
        public ViewPatientSocialHistory(Session session) : base(session) { }
        public ViewPatientSocialHistory() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientSocialHistory")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientSmoking : XPLiteObject
    {
        public ViewPatientSmoking(Session session) : base(session) { }
        public ViewPatientSmoking() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientSmoking")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientDrinking : XPLiteObject
    {
        public ViewPatientDrinking(Session session) : base(session) { }
        public ViewPatientDrinking() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientDrinking")]
        public PatientList Patient { get; set; }
    }

    /// <summary>
    /// Same shape as ViewPatientProblem, linked through its own association.
    /// </summary>
    public class ViewPatientDrugUse : XPLiteObject
    {
        public ViewPatientDrugUse(Session session) : base(session) { }
        public ViewPatientDrugUse() { }

        [Key]
        public int ID { get; set; }
        public string Description { get; set; }
        public DateTime? Date { get; set; }

        [Association("PatientList-ViewPatientDrugUse")]
        public PatientList Patient { get; set; }
    }
}
