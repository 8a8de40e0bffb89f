/*
 * Plain property bag for one appointment, used as the nextAppointment of
 * PortalAccountInfoUpdateRequest; its date is a string and its duration a long.
 */
namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class AppointmentLimited
    {
        public string location { get; set; }
        public string provider { get; set; }
        public string appointmentId { get; set; }
        public string appointmentDate { get; set; }
        public long apptDuration { get; set; }
        public bool active { get; set; }
    }
}
