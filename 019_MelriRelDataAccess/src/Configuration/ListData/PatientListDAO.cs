// Patient lists read for the patient grids.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientDAO
    {
        // All deleted (or all kept) patients.
        public static IList<Patient> GetListByDeleted(MelriRelDataContext dc, bool isDeleted)
        {
            return dc.GetTable<Patient>().Where(x => x.IsDeleted == isDeleted).ToList();
        }
    }
}
