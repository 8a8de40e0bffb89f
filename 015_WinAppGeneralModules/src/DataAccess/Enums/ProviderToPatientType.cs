/*
 * Ways clinical information reaches a patient, numbered from zero; each Description attribute
 * holds the display text, e.g. Paper Clinical Summary for 1.
 */
using System.ComponentModel;

namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum ProviderToPatientType
    {
        [Description("Electronic Clinical Summary")]
        ElectronicClinicalSummary = 0,
        [Description("Paper Clinical Summary")]
        PaperClinicalSummary = 1,
        [Description("Clinical Summary Refused")]
        ClinicalSummaryRefused = 2,
        [Description("Patient-Specific Education Materials")]
        PatientSpecificEducationMaterials = 3
    }
}
