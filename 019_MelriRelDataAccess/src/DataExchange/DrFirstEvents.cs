// Events of the DrFirst (Rcopia) exchange: records downloaded into the practice database, upload batches finished, and request errors.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Enums;
using WinApp.Events;

namespace MelriRel.DataAccess
{
    /// <summary>
    /// Common base of the per-record download events: each carries the local patient IDs whose
    /// records changed, cleaned once here so every handler can use the list as is.
    /// </summary>
    public abstract class PatientsUpdatedByDrFirstEventBase : EventBase
    {
        protected PatientsUpdatedByDrFirstEventBase(IEnumerable<int> patientIDs)
        {
            // A null sequence becomes an empty list, IDs of zero or below are dropped and repeats
            // removed, so {3, 0, 3, -1, 7} yields 3 and 7. ToList builds a new list, so later
            // changes to the caller's sequence don't reach the event.
            PatientIDs = (patientIDs ?? Enumerable.Empty<int>()).Where(x => x > 0).Distinct().ToList();
        }

        public IReadOnlyList<int> PatientIDs { get; }
    }

    public class PatientUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        public PatientUpdatedByDrFirstEvent(IEnumerable<int> patientIDs) : base(patientIDs) { }
    }

    public class ProblemUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        public ProblemUpdatedByDrFirstEvent(IEnumerable<int> patientIDs) : base(patientIDs) { }
    }

    public class PrescriptionUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        public PrescriptionUpdatedByDrFirstEvent(IEnumerable<int> patientIDs) : base(patientIDs) { }
    }

    public class AllergyUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        /// <summary>
        /// The alert flag is stored untouched; only the patient IDs go through the base class's
        /// filtering.
        /// </summary>
        public AllergyUpdatedByDrFirstEvent(IEnumerable<int> patientIDs, bool showHMAlert) : base(patientIDs) { ShowHMAlert = showHMAlert; }

        public bool ShowHMAlert { get; }
    }

    public class MedicationUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        public MedicationUpdatedByDrFirstEvent(IEnumerable<int> patientIDs, bool showHMAlert) : base(patientIDs) { ShowHMAlert = showHMAlert; }

        public bool ShowHMAlert { get; }
    }

    public class ReviewUpdatedByDrFirstEvent : PatientsUpdatedByDrFirstEventBase
    {
        public ReviewUpdatedByDrFirstEvent(IEnumerable<ReviewType> reviewTypes, IEnumerable<int> patientIDs) : base(patientIDs)
        {
            // Null becomes an empty list and repeated review types collapse to one; unlike the
            // patient IDs, no value is filtered out.
            ReviewTypes = (reviewTypes ?? Enumerable.Empty<ReviewType>()).Distinct().ToList();
        }

        public IReadOnlyList<ReviewType> ReviewTypes { get; }
    }

    // An upload batch finished: whether anything was sent, and whether some patient was refused as invalid.
    public class BatchUploadCompletedEvent : EventBase
    {
        /// <summary>
        /// Private, so instances come only from CreateInstance; both flags are fixed once the event
        /// is built.
        /// </summary>
        private BatchUploadCompletedEvent(bool hasInvalidPatient, bool hasSend)
        {
            HasInvalidPatient = hasInvalidPatient;
            HasSend = hasSend;
        }

        public bool HasInvalidPatient { get; }

        public bool HasSend { get; }

        public static BatchUploadCompletedEvent CreateInstance(bool hasInvalidPatient, bool hasSend) => new BatchUploadCompletedEvent(hasInvalidPatient, hasSend);
    }

    // The request went to the cached (fallback) URL and failed there too.
    public class CachedUrlResponseStatusNotSuccessEvent : EventBase { }

    public class GeneratingRequestXmlOrResponseErrorEvent : EventBase
    {
        /// <summary>
        /// The message is kept as given, null or empty included; nothing here checks it.
        /// </summary>
        public GeneratingRequestXmlOrResponseErrorEvent(string message) { Message = message; }

        public string Message { get; }
    }
}
