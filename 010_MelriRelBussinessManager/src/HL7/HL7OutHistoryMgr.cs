/*
 * Helpers for outbound HL7 history records. They read the latest record for an entity, delete all
 * records, save through HL7OutHistoryDAO, and select patient problem IDs by patient code range,
 * modification date range and diagnosis codes. The problem query is built up step by step and runs
 * only at the final ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.HL7;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.HL7
{
	public static class HL7OutHistoryMgr
	{
		public static HL7OutHistory GetLastSingle(IDataContextWrapper dc, HL7EntityTypes type, int entityID)
		{
			// Picks the newest record by CreatedDate, or null if none exist.
			return dc.GetEntities<HL7OutHistory>().Where(c => c.EntityID == entityID && c.EntityTypeID == (int)type).OrderByDescending(x => x.CreatedDate).FirstOrDefault();
		}

		public static void Clear()
		{
			// Uses a new DataContextWrapper, not the factory, and removes every history row in one
			// submit.
			var dc = new DataContextWrapper();
			dc.DeleteAllOnSubmit(dc.HL7OutHistorys);
			dc.SubmitChanges();
		}

		public static void Save(IDataContextWrapper dc, GroupEntityIDCollection entityIDCollection, HL7EntityTypes hL7EntityTypes, string filePath)
		{
			HL7OutHistoryDAO.Save(dc, entityIDCollection, hL7EntityTypes, filePath);
		}

		public static IList<int> GetPatientProblemIDs(string startPatientCode, string endPatientCode, DateTime startDate, DateTime endDate, string selectDiagnosisCode)
		{
			var dc = L.Get<IDataContextWrapperFactory>().Create();

			// Problems are joined to patients and then to PersOrgs so that each row carries the
			// person's Code as its patient code.
			var pByP = from pp in dc.PatientProblems
								 join p in dc.Patients on pp.PatientID equals p.ID
								 select new { pp, p };

			var final = from x in
										(from pbp in pByP
										 join per in dc.PersOrgs on pbp.p.PersOrgID equals per.ID
										 select
										 new
										 {
											 ID = pbp.pp.ID,
											 ModifiedDate = pbp.pp.ModifiedDate,
											 PatientCode = per.Code,
											 DiagnosisCodeID = pbp.pp.PrimaryDiagnosisCodeID.HasValue ? pbp.pp.PrimaryDiagnosisCodeID.Value : 0
										 })
									select x;

			if (!StringHelper.IsBlank(startPatientCode))
			{
				// A blank bound is skipped; otherwise the code range is inclusive at both ends and
				// uses String.Compare.
				final = final.Where(x => String.Compare(x.PatientCode, startPatientCode) >= 0);
			}

			if (!StringHelper.IsBlank(endPatientCode))
			{
				final = final.Where(x => String.Compare(x.PatientCode, endPatientCode) <= 0);
			}

			// Both date bounds are inclusive.
			final = final.Where(x => x.ModifiedDate >= startDate);
			final = final.Where(x => x.ModifiedDate <= endDate);

			//diagnosisid
			var diagnosisCodeID = (selectDiagnosisCode ?? "").Split(',').Select(x => x.GetInt()).Where(x => x > 0).ToArray();
			if (diagnosisCodeID.Length > 0)
			{
				final = final.Where(x => diagnosisCodeID.Contains(x.DiagnosisCodeID));
			}

			return final.Select(x => x.ID).ToList();
		}
	}
}
