// A patient's smoking status rows with the status name, as the QRDA patient characteristics read them.
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
    public class PatientSmokingList
    {
        public int ID { get; set; }
        public int? StatusID { get; set; }
        public string Status { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        // The live rows of the patient, oldest start first, from the current practice database.
        public static IList<PatientSmokingList> GetList(int patientID)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create())
            {
                var rows = dc.GetEntities<PatientSmoking>().Where(x => x.PatientID == patientID && !x.IsDeleted).OrderBy(x => x.StartDate).ToList();
                return rows.Select(x => new PatientSmokingList
                {
                    ID = x.ID,
                    StatusID = x.StatusID,
                    Status = ConstantList.SmokingStatusTypes.FirstOrDefault(s => s.ID == x.StatusID)?.Name,
                    StartDate = x.StartDate,
                    EndDate = x.EndDate
                }).ToList();
            }
        }
    }
}
