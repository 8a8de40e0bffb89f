/*
 * Turns the deleted entries of a patient's past illness and past surgery history into one flat
 * list of list rows. GetDeleteds copies only the ID, the name kept at deletion, and the delete
 * details of each entry; the audit dates stay at their defaults.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using WinApp.Editors;
using WinApp.Objects;

namespace MelriRel.BussinessManager.ListData
{
    public class PatientPastMedicationHXList
        : IDeletableEntity
        , IModifiedDateEntity
        , IIDEntity
        , IValidateEntity
    {
        public int ID { get; set; }

        #region IEntity Members
        public System.DateTime CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public System.DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }

        #endregion

        public string Name { get; set; }

        #region IDeletableEntity Members

        public bool IsDeleted { get; set; }

        public bool IsWrongChart { get; set; }
        public string DeleteReason { get; set; }
        public System.DateTime? DeleteDate { get; set; }

        #endregion

        /// <summary>
        /// Adds no checks, so the returned dictionary is always empty.
        /// </summary>
        public ModelStateDictionary Validate(WinApp.IGetSequenceNumber dc)
        {
            var ms = new ModelStateDictionary();
            return ms;
        }

        /// <summary>
        /// Past illnesses come first, then past surgeries, each in its source order; if neither has
        /// deleted entries, the result is an empty list.
        /// </summary>
        public static List<PatientPastMedicationHXList> GetDeleteds(PatientPastIllnessSurgery illnessSurgeries)
        {
            List<PatientPastMedicationHXList> l = new List<PatientPastMedicationHXList>();

            List<vPatientPastIllnessList> medications = illnessSurgeries.PastIllnesses.Where(x => x.IsDeleted).ToList();
            // Name comes from DeletedName rather than a live name, because only deleted rows reach
            // this point.
            l.AddRange(medications.Select(x => new PatientPastMedicationHXList { ID = x.ID, Name = x.DeletedName, IsWrongChart = x.IsWrongChart, DeleteDate = x.DeleteDate, DeleteReason = x.DeleteReason }).ToList());
            var mh = illnessSurgeries.PastSurgeries.Where(x => x.IsDeleted);
            // Surgery rows are copied into the same row type as illnesses, so callers cannot tell
            // the two sources apart from the rows.
            l.AddRange(mh.Select(x => new PatientPastMedicationHXList { ID = x.ID, Name = x.DeletedName, IsWrongChart = x.IsWrongChart, DeleteDate = x.DeleteDate, DeleteReason = x.DeleteReason }).ToList());
            return l;
        }
    }
}
