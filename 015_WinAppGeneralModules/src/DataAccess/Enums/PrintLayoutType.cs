/*
 * Names the kind of content a print layout is for. Every member has an explicit number from 0 to
 * 37, so each kind keeps a fixed value.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    public enum PrintLayoutType
    {
        Order = 0,
        MedicationList = 1,
        Message = 2,
        Vital = 3,
        Allergy = 4,
        Problem = 5,
        Lab = 6,
        TextLab = 7,
        ChiefComplaint = 8,
        ChartSummary = 9,
        HM = 10,
        Immunizations = 11,
        NoSigMedication = 12,
        SigMedication = 13,
        ClinicalEncounter = 14,
        Amendment = 15,
        CarePlan = 16,
        CarePlanProvider = 17,
        CarePlanInstruction = 18,
        CarePlanReferral = 19,
        ClinicalSummary = 20,
        AMCReport = 21,
        AMCStageReport = 22,
        CarePlanEducation = 23,
        AMCStandardReport = 24,
        AMCStage1Report = 25,
        AMCStage2Report = 26,
        AMCStage3Report = 27,
        AMCACIReport = 28,
        AMCACITransitionReport = 29,

        /// <summary>
        /// Values 30 to 37 continue the numbering directly after AMCACITransitionReport, with no
        /// gaps.
        /// </summary>
        TextLabResultDetail = 30,
        OrderLabel = 31,
        ScheduleGrid = 32,
        ScheduleDetail = 33,
        ScheduleCallList = 34,
        FaxCoverSheet = 35,
        PatientVitalPostural = 36,
        DiagnosticOrder = 37
    }
}
