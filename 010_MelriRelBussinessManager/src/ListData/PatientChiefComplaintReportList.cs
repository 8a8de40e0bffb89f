/*
 * Builds read-only report rows for one patient's chief complaints, each pairing the complaint with
 * the name of its template and a list of HPI items. Each HPI item's stored data is shown as
 * display text shaped by the matching custom tab field's data type. The entity path fetches
 * complaints and templates, then looks up custom fields separately for each complaint. The view
 * path reads all complaint and HPI view rows for the patient up front, with one field lookup, then
 * hands each complaint its share.
 */
using WinApp.Objects;
using MelriRel.DataAccess.Entities;
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq;
using WinApp.DataHelpers;
using WinApp;
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.BizEntities;
using MelriRel.BussinessManager.Guides;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.ListData
{
	/// <summary>
	/// Validate always returns an empty dictionary, so these rows never report validation errors.
	/// </summary>
	public class PatientChiefComplaintReportList : IRecordHistory, IModifiedDateEntity, IIDEntity, IValidateEntity
	{
		public int ID { get; set; }
		public string Description { get; set; }
		public DateTime ComplaintDate { get; set; }
		public string CCTemplateName { get; set; }
		public int CCTemplateID { get; set; }
		public Patient Patient { get; set; }
		public EntitySet<PatientChiefComplaintHPIReportList> HPIItems { get; set; }

		private static List<PatientChiefComplaintReportList> GetList(IDataContextWrapper dc, int patientID)
		{
			var pccs = PatientChiefComplaintDAO.GetList(dc, patientID, false);
			var ccs = ChiefComplaintDAO.GetList(dc);
			return GetList(dc, pccs, ccs);
		}

		public static List<PatientChiefComplaintReportList> GetList(int patientID)
		{
			// Creates its own data context rather than reusing a caller's.
			return GetList(new DataContextWrapper(false), patientID);
		}

		/// <summary>
		/// Using this w/out LoadOptions for performance
		/// </summary>
		public static IList<vPatientChiefComplaintList> GetvPatientChiefComplaintList(IDataContextWrapper dc, int patientID)
		{
			IList<vPatientChiefComplaintList> vpccs = dc.GetEntities<vPatientChiefComplaintList>()
					.Where(x => x.PatientID == patientID)
					.ToList();

			// Ids are gathered so that HPI rows and custom fields load in one query each, not per
			// complaint. For example, complaints 5 and 8 with template ids 2 and null give pccIDs
			// {5, 8} and ccIDs {2}.
			int[] pccIDs = vpccs.Select(x => x.ID).ToArray();
			int[] ccIDs = vpccs.Where(x => x.ChiefComplaintID.HasValue).Select(x => x.ChiefComplaintID.Value).ToArray();

			IList<CCCustomTabField> ccCustomTabFields = ChiefComplaintMgr.GetCCCustomTabFields(dc, ccIDs);

			IList<vPatientChiefComplaintHPIList> vpccHPIs = dc.GetEntities<vPatientChiefComplaintHPIList>().Where(x => pccIDs.Contains(x.PatientChiefComplaintID)).ToList();

			foreach (vPatientChiefComplaintList item in vpccs)
			{
				// Each complaint takes its HPI items from the shared, already loaded lists, so no
				// further HPI queries run here.
				item.HPIItems = GetvHPIItems(dc, item, vpccHPIs, ccCustomTabFields);
			}
			return vpccs;
		}

		public static IList<vPatientChiefComplaintList> GetvPatientChiefComplaintList(int patientID)
		{
			// Gets its data context from the factory resolved through L rather than constructing
			// one directly.
			return GetvPatientChiefComplaintList(L.Get<IDataContextWrapperFactory>().Create(false), patientID);
		}

		private static List<PatientChiefComplaintReportList> GetList(IDataContextWrapper dc, IList<PatientChiefComplaint> pccs
																	, IQueryable<ChiefComplaint> ccs)
		{
			// Left outer join: a complaint with no matching template still yields a row, with an
			// empty template name and an id of 0.
			return (from pcc in pccs
					join cc in ccs on pcc.ChiefComplaintID equals (int?)cc.ID into temp
					from template in temp.DefaultIfEmpty()
					select new PatientChiefComplaintReportList()
					{
						ID = pcc.ID,
						CCTemplateName = template == null ? string.Empty : template.Name,
						CCTemplateID = template == null ? 0 : template.ID,
						ComplaintDate = pcc.ComplaintDate,
						Description = pcc.Description,
						Patient = pcc.Patient,
						HPIItems = GetHPIItems(dc, pcc),
						CreatedBy = pcc.CreatedBy,
						CreatedDate = pcc.CreatedDate,
						ModifiedBy = pcc.ModifiedBy,
						ModifiedDate = pcc.ModifiedDate
					}).ToList();
		}

		/// <summary>
		/// Use this function if using View.
		/// </summary>
		private static EntitySet<vPatientChiefComplaintHPIList> GetvHPIItems(IDataContextWrapper dc, vPatientChiefComplaintList pcc
			, IList<vPatientChiefComplaintHPIList> patientCCHPIs, IList<CCCustomTabField> fields)
		{
			EntitySet<vPatientChiefComplaintHPIList> reportHPIs = new EntitySet<vPatientChiefComplaintHPIList>();
			// Keeps only the HPI rows that belong to this complaint out of the patient-wide list.
			patientCCHPIs = patientCCHPIs.Where(x => x.PatientChiefComplaintID == pcc.ID).ToList();
			foreach (vPatientChiefComplaintHPIList item in patientCCHPIs.OrderBy(x => x.SortNumber))
			{
				// Overwrites Value on the view row itself, so the instances passed in carry the
				// display text afterwards.
				item.Value = GetDisplayText(dc, item.HPIID, pcc.ChiefComplaintID, item.Data, fields);
			}
			reportHPIs.AddRange(patientCCHPIs);
			return reportHPIs;
		}

		private static EntitySet<PatientChiefComplaintHPIReportList> GetHPIItems(IDataContextWrapper dc, PatientChiefComplaint pcc)
		{
			EntitySet<PatientChiefComplaintHPIReportList> reportHPIs = new EntitySet<PatientChiefComplaintHPIReportList>();
			IList<CCCustomTabField> fields = new List<CCCustomTabField>();
			if (pcc.ChiefComplaintID.HasValue)
			{
				fields = ChiefComplaintMgr.GetCCCustomTabFields(dc, pcc.ChiefComplaintID.Value);
			}
			// Inner join: an HPI entry whose HPIID has no matching HPI row is dropped from the
			// report.
			var hpis = from pccHPI in pcc.PatientChiefComplaintHPIs
					   join hpi in dc.HPIs
					   on pccHPI.HPIID equals hpi.ID
					   select new PatientChiefComplaintHPIReportList
					   {
						   HPI = hpi.Name,
						   Value = GetDisplayText(dc, hpi.ID, pcc.ChiefComplaintID, pccHPI.Data, fields),
						   HPIID = pccHPI.HPIID
					   };

			reportHPIs.AddRange(hpis);
			return reportHPIs;
		}

		private static string GetDisplayText(IDataContextWrapper dc, int hpiID, int? ccGuideID, string data, IList<CCCustomTabField> fields)
		{
			// A complaint with no template has no custom fields, so its raw data is shown
			// unchanged.
			if (!ccGuideID.HasValue)
			{
				return data;
			}
			// Only the first field whose HPIID matches is used; an HPI with no field also falls
			// back to raw data.
			CCCustomTabField field = fields.FirstOrDefault(p => p.HPIID == hpiID);
			if (field == null)
			{
				return data;
			}

			return CCCustomFieldHelper.GetDisplayTextByDataType(dc, data, field.DataTypeID);
		}

		public ModelStateDictionary Validate(IGetSequenceNumber dc)
		{
			return new ModelStateDictionary();
		}

		public DateTime CreatedDate { get; set; }
		public string CreatedBy { get; set; }
		public DateTime ModifiedDate { get; set; }
		public string ModifiedBy { get; set; }
	}
}
