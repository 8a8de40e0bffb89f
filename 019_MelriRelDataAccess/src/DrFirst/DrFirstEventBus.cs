// The event bus of the DrFirst (Rcopia) exchange, and the event raised when a patient's data changed locally.
using MelriRel.DataAccess.Entities;
using WinApp.Events;

namespace MelriRel.DataAccess
{
    public class DrFirstEventBus : EventBus
    {
        public static readonly DrFirstEventBus Instance = new DrFirstEventBus();
    }

    public class PatientUpdatedEvent : EventBase
    {
        public PatientUpdatedEvent(string connectionString, Patient patient, bool uploadDrFirst)
        {
            ConnectionString = connectionString;
            Patient = patient;
            UploadDrFirst = uploadDrFirst;
        }

        public string ConnectionString { get; }

        public Patient Patient { get; }

        public bool UploadDrFirst { get; }
    }
}
