/*
 * Provides an ICommandPopupWindow implementation in which every member is a no-op. Each member
 * takes a RichEditControl together with either a Hyperlink or an AssignValueFieldRange, and
 * sometimes a patient ID, a ListBoxData or a KeyboardType, then returns without reading or
 * changing any of them. Callers cannot create instances because the constructor is private, so the
 * one shared object built by the static field initializer is the only instance. The class keeps no
 * state and no body contains statements, so calls may come in any order and as often as wanted,
 * and none of them opens a popup or edits the document. Code that needs field commands to do
 * nothing can pass this object wherever an ICommandPopupWindow is expected.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using System.Transactions;
using System.Windows.Forms;
using Microsoft.IO;
using MelriRel.DataAccess;
using DevExpress.XtraEditors.Controls;
using MelriRel.DataAccess.FieldCommands;
using MelriRel.DataAccess.PatientNotes;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using WinApp.DataAccess;

namespace MelriRel.BussinessManager.PatientNotes
{
    /// <summary>
    /// Has no fields besides the static instance reference, so all callers share one object with no
    /// per-document or per-patient data. Any caller that changes the popup behaviour through this
    /// type changes it for everyone holding the shared instance.
    /// </summary>
    public class EmptyCommandPopup : ICommandPopupWindow
    {

        #region Var
        /// <summary>
        /// Built once by the static field initializer and never reassigned, because it is readonly.
        /// Every read of Instance therefore returns this same reference. Instance equality checks
        /// against it are stable for the lifetime of the application domain.
        /// </summary>
        private static readonly EmptyCommandPopup _instance = new EmptyCommandPopup();
        #endregion

        #region Methods
        /// <summary>
        /// The only public way to get this class. It returns the cached field rather than
        /// constructing a new object, so repeated calls cost nothing and produce the same reference
        /// each time.
        /// </summary>
        public static EmptyCommandPopup Instance => _instance;        
        
        /// <summary>
        /// Private, so only the static field above can call it. Code outside the class cannot use
        /// new EmptyCommandPopup(), which keeps the single shared instance the only one.
        /// </summary>
        private EmptyCommandPopup()
        {
        }
        #endregion

        /// <summary>
        /// The Hyperlink overloads start here, and each body is empty. The richEdit control's text,
        /// selection and fields stay as they were, the hyperlink argument is not inspected, and a
        /// null for either parameter passes through without any check or exception from this class.
        /// The C# compiler picks this group when the second argument's static type is Hyperlink.
        /// </summary>
        public void ShowDateTime(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowNumberPad(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowTemperature(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowHeight(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowWeight(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowHC(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowTemperatureLocation(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowVitalBPLocation(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMaritalStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowGender(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowSexOrientation(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowPreferredContact(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowLocation(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowEthnicity(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowPatientCode(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowPatientType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowSex(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowUSState(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowImmunizationType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowRoute(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowImmunizationManufacturer(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowImmunizationLocation(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowImmunizationName(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowFacility(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowImmunizationDevice(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowUser(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowUserGroup(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowInsuranceCompany(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowRelationship(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowFamilyMemberRelationship(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// Returns immediately like its neighbours. A caller that expects a true/false choice to be
        /// written into the document gets no change, so any later logic must not assume a value was
        /// inserted.
        /// </summary>
        public void ShowBoolean(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowEmployer(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowReferringPhysician(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowCCGuide(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// The blank line inside the braces is only whitespace. This method behaves exactly like
        /// the single-line empty bodies around it.
        /// </summary>
        public void ShowPharmacy(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowProvider(RichEditControl richEdit, Hyperlink t)
        {
        }
        public void ShowSpecimenSource(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowMultiSelectedProvider(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowSchool(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowSurgeryName(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAttorney(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowProblemType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowProcedureCode(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowDiagnosisCode_ICD10(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowPatientMedicationType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMedicationStrength(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMedicationRefills(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowOrderCategory(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowOrderStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowOrderContentType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowPrintOption(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMedicationName(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowFrequency(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMedicationForm(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowMedicationIndication(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAllergyReaction(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAllergyName(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowAllergySeverity(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAllergyType(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// Takes an AssignValueFieldRange even though it sits among the Hyperlink overloads;
        /// position in the file has no effect on overload resolution. Its partner taking a
        /// Hyperlink follows, and both are empty.
        /// </summary>
        public void ShowAllergyIntoleranceType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// Empty, matching the AssignValueFieldRange overload just above. Whichever argument type a
        /// caller holds, the call returns at once and leaves richEdit untouched.
        /// </summary>
        public void ShowAllergyIntoleranceType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAmendmentStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// The extra patientID is accepted but not read, so any integer, including zero or a
        /// negative value, gives the same result: nothing happens. The AssignValueFieldRange form
        /// of this method ignores the ID in the same way.
        /// </summary>
        public void ShowCarePlanProvider(RichEditControl richEdit, Hyperlink t,int patientID)
        {
        }

        public void ShowCarePlanProviderType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowCarePlanReferalStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowClinicalAssessmentType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowClinicalEncounterType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowLabFacility(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowLabCategory(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowTextLabName(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowLabName(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowSmokingStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowTobaccoUseType(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowDietPeriod(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowExercisePeriod(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowSmokingPeriod(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowDrugUsePeriod(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowAlcoholUsePeriod(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowDrugUseStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowDrinkingStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowCondition(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowOrderPriority(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowOrderLabName(RichEditControl richEdit, Hyperlink t)
        {

        }

        public void ShowEmploymentStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        public void ShowFamilyMemberStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// Like ShowCarePlanProvider, this takes a patientID that the empty body never uses.
        /// Passing a different patient changes nothing, and no lookup or validation runs for the
        /// given ID.
        /// </summary>
        public void ShowFamilyMember(RichEditControl richEdit, Hyperlink t, int patientID)
        {
        }

        /// <summary>
        /// The AssignValueFieldRange overloads start here and mirror the Hyperlink group by name.
        /// Every body is empty, so the range argument is never read and richEdit is left unchanged.
        /// The compiler picks this group when the second argument's static type is
        /// AssignValueFieldRange.
        /// </summary>
        public void ShowDateTime(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowNumberPad(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowTemperature(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowHeight(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowWeight(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowHC(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowTemperatureLocation(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowVitalBPLocation(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMaritalStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowGender(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowSexOrientation(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowPreferredContact(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowLocation(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowEthnicity(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowPatientCode(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowPatientType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowSex(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowUSState(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowImmunizationType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowRoute(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowImmunizationManufacturer(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowImmunizationLocation(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowImmunizationName(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowFacility(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowImmunizationDevice(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowUser(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowUserGroup(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowInsuranceCompany(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowRelationship(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowFamilyMemberRelationship(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowBoolean(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowEmployer(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowReferringPhysician(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowCCGuide(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// Although its body holds a blank line, it is still empty. Calling it with any range,
        /// including null, returns at once, just as the Hyperlink ShowPharmacy does.
        /// </summary>
        public void ShowPharmacy(RichEditControl richEdit, AssignValueFieldRange t)
        {

        }

        public void ShowProvider(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }
        /// <summary>
        /// Unlike its Hyperlink counterpart, this body has no blank line, but the two behave
        /// identically. Both return without side effects.
        /// </summary>
        public void ShowSpecimenSource(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMultiSelectedProvider(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowSchool(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowSurgeryName(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowAttorney(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowProblemType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowProcedureCode(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowDiagnosisCode_ICD10(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowPatientMedicationType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMedicationStrength(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMedicationRefills(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowOrderCategory(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowOrderStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowOrderContentType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowPrintOption(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMedicationName(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowFrequency(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMedicationForm(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowMedicationIndication(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowAllergyReaction(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// Empty like the rest of the AssignValueFieldRange group. Any allergy-related value a
        /// caller expects in the range is neither read nor written here.
        /// </summary>
        public void ShowAllergyName(RichEditControl richEdit, AssignValueFieldRange t)
        {

        }

        public void ShowAllergySeverity(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowAllergyType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowAmendmentStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// Accepts the same trailing patientID as the Hyperlink overload and ignores it as well, so
        /// the three-argument call shape costs nothing beyond passing the integer.
        /// </summary>
        public void ShowCarePlanProvider(RichEditControl richEdit, AssignValueFieldRange t, int patientID)
        {
        }

        public void ShowCarePlanProviderType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowCarePlanReferalStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowClinicalAssessmentType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowClinicalEncounterType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowLabFacility(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowLabCategory(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowTextLabName(RichEditControl richEdit, AssignValueFieldRange t)
        {

        }

        /// <summary>
        /// The blank line in the braces does not change behaviour; the method returns without
        /// touching richEdit or t.
        /// </summary>
        public void ShowLabName(RichEditControl richEdit, AssignValueFieldRange t)
        {

        }
        /// <summary>
        /// Among the AssignValueFieldRange methods this one names its range parameter
        /// fieldDocumentRange rather than t. The name only matters to callers using named
        /// arguments, who must write fieldDocumentRange:. In this class the method has only this
        /// AssignValueFieldRange form, and its body is empty like the others.
        /// </summary>
        public void ShowLabValue(RichEditControl richEdit, AssignValueFieldRange fieldDocumentRange)
        {     
        }
        /// <summary>
        /// The AssignValueFieldRange group resumes after ShowLabValue. These lifestyle and status
        /// methods return immediately, each matching a same-named Hyperlink method earlier in the
        /// class.
        /// </summary>
        public void ShowSmokingStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowTobaccoUseType(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowDietPeriod(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowExercisePeriod(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowSmokingPeriod(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowDrugUsePeriod(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowAlcoholUsePeriod(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowDrugUseStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowDrinkingStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowCondition(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowOrderPriority(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// Contains only whitespace, so it does nothing, just like the Hyperlink ShowOrderLabName.
        /// </summary>
        public void ShowOrderLabName(RichEditControl richEdit, AssignValueFieldRange t)
        {

        }

        /// <summary>
        /// The AssignValueFieldRange version of ShowLabReportStatus appears here, while its
        /// Hyperlink version is declared further down. Both are empty, so the order of declaration
        /// makes no difference to callers.
        /// </summary>
        public void ShowLabReportStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowEmploymentStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        public void ShowFamilyMemberStatus(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }

        /// <summary>
        /// The patientID is ignored here too, so this overload and its Hyperlink twin differ only
        /// in which range type the compiler accepts, not in what happens at run time.
        /// </summary>
        public void ShowFamilyMember(RichEditControl richEdit, AssignValueFieldRange t, int patientID)
        {
        }

        /// <summary>
        /// A general entry point that receives a KeyboardType along with the control, patient ID
        /// and hyperlink. It does not branch on keyboardType and does not forward to any ShowX
        /// method above, so every keyboard type, every patient ID and a null hyperlink all end with
        /// no action.
        /// </summary>
        public void Show(KeyboardType keyboardType, RichEditControl richEdit, int patientID, Hyperlink hyperlink)
        {
                           
        }
        /// <summary>
        /// Takes a ListBoxData alongside the range, but the empty body never reads the list data.
        /// The richEdit document therefore receives no selected item, whatever boxData holds,
        /// including null or an empty list.
        /// </summary>
        public void ShowDictionaryCore(RichEditControl richEdit, ListBoxData boxData, AssignValueFieldRange t)
        {
        }
        
        /// <summary>
        /// The Hyperlink form of ShowDictionaryCore. It ignores boxData and the hyperlink just as
        /// the range form does, so both overloads give the same no-op result.
        /// </summary>
        public void ShowDictionaryCore(RichEditControl richEdit, ListBoxData boxData, Hyperlink t)
        {
        }

        /// <summary>
        /// Declared after the dictionary methods rather than beside the other Hyperlink members.
        /// Placement does not matter: it is empty and completes the Hyperlink and
        /// AssignValueFieldRange pair for ShowLabReportStatus.
        /// </summary>
        public void ShowLabReportStatus(RichEditControl richEdit, Hyperlink t)
        {
        }

        /// <summary>
        /// In this class it has only the AssignValueFieldRange form. The empty body leaves richEdit
        /// and the range unchanged, so no earlier qualifier value is looked up or inserted.
        /// </summary>
        public void ShowPreviousQualifier(RichEditControl richEdit, AssignValueFieldRange t)
        {
        }
       
    }
}
