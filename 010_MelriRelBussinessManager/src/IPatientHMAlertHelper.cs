/*
 * Sets HM alerts for a patient through two SetHMAlert overloads and exposes the alerts as a
 * read-only list. One overload is keyed by reference ID values and an item type, the other by a
 * list of filters.
 */
using System.Collections.Generic;


using WinApp.DataAccess;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Accessor.Guides;

namespace MelriRel.BussinessManager
{
    public interface IPatientHMAlertHelper
    {
        IReadOnlyList<PatientHMAlert> PatientHMAlerts { get; }

        void SetHMAlert(IDataContextWrapper dc, HMReferenceIDValueCollection referenceIDValues, Patient patient, HMItemTypes itemType, HMAlertData hmAlertData);

        void SetHMAlert(IDataContextWrapper dc, List<HMFilter> hmFilters, Patient patient, HMAlertData hmAlertData);
    }
}
