/*
 * Gives the schedule screens their appointment editor as a plain Form through an interface; the
 * one implementation passes its four arguments straight to UserDefinedAppointmentForm.
 */
using System.Windows.Forms;
using DevExpress.XtraScheduler;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    // Opens the appointment editor of the schedule screens.
    public interface IApptFormFactory
    {
        Form CreateAppointmentForm(SchedulerControl control, Appointment apt, bool openRecurrenceForm, bool isReadonly);
    }

    public class ApptFormFactory : IApptFormFactory
    {
        public Form CreateAppointmentForm(SchedulerControl control, Appointment apt, bool openRecurrenceForm, bool isReadonly)
        {
            return new UserDefinedAppointmentForm(control, apt, openRecurrenceForm, isReadonly);
        }
    }
}
