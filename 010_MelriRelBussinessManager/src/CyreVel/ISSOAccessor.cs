/*
 * Declares calls that open dashboard, patient account, billing, scheduling and patient-search
 * views, each taking a Windows Forms owner form.
 */
namespace MelriRel.BussinessManager.CyreVel
{
    using System.Windows.Forms;

    public interface ISSOAccessor
    {
        #region Public Methods and Operators

        void OpenDashboard(Form owner);

        void OpenPatientAccount(Form owner, int patientID);

        void OpenPatientBilling(Form owner);

        void OpenScheduling(Form owner);

        void OpenSearchingPatient(Form owner);

        #endregion
    }
}
