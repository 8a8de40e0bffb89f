/*
 * Declares the patient actions a schedule dashboard menu can run: a new note, demographics, a
 * portal dialog, and superbill and telehealth forms.
 */
using System.Windows.Forms;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public interface IScheduleDashboardMenuCommand
    {
        void NewNote(int patientID, Form owner);

        DialogResult OpenDemographicsDialog(Form ownerForm, int patientID);

        void OpenDrFirstPortalDialog(Form ownerForm, int patientID);

        /// <summary>
        /// The id is nullable, so both form methods accept a call without an existing record.
        /// </summary>
        void CreateNewSuperBillForm(Form owner, int? id);

        void CreateNewTeleHealthForm(Form owner, int? id);
    }
}
