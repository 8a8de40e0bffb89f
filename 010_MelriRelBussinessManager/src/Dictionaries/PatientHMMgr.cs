/*
 * Links patients to HM templates and builds the per-patient list of HM items from those links.
 * Adding a template creates records through a processor factory, then stores the link. Deleting a
 * link drops only the records no other linked template still covers. The private GetPatientHMItems
 * overload merges template details into one virtual item per item name, skips inactive ones, and
 * attaches history and a next scheduled date. HasOverDueHM and the DataTable conversion both work
 * from that list, and the remaining members forward to PatientHMRecordDAO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Accessor.Guides;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Guides;
using WinApp.UICommon;
using System.Data.Linq;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class PatientHMMgr
    {
        /// <summary>
        /// The query is built on a wrapper created here rather than one passed in, so it runs
        /// against a context that no caller owns or shares.
        /// </summary>
        private static IQueryable<PatientHMTemplate> GetListByPatient(int patientID)
        {
            var dc = new DataContextWrapper(false);
            return PatientHMTemplateDAO.Instance.GetListByPatient(dc, patientID);
        }

        /// <summary>
        /// Concatenates the details of every template linked to the patient without removing
        /// duplicates, so an item that appears in two linked templates is returned twice.
        /// </summary>
        public static List<HMTemplateDetail> GetHMItemByPatient(int patientID)
        {
            List<HMTemplateDetail> hmItems = new List<HMTemplateDetail>();
            var hmtemplates = GetListByPatient(patientID).Select(p => p.HMTemplate).ToList();
            foreach (HMTemplate template in hmtemplates)
            {
                hmItems.AddRange(template.HMTemplateDetails);
            }
            return hmItems;
        }

        /// <summary>
        /// A non-positive templateID returns at once with nothing changed. For each detail, the
        /// factory may return null, and then no record is created for that detail. The records and
        /// the new template link are persisted together by the single SubmitChanges at the end.
        /// </summary>
        public static void Add(IDataContextWrapper dc, Patient patient, int templateID)
        {
            if (templateID <= 0) return;

            var details = HMTemplateMgr.GetSingle(dc, templateID).HMTemplateDetails;
            foreach (HMTemplateDetail detail in details)
            {
                var handler = PatientHMRecordProcessorFactory.CreateInstance(dc, patient, detail);
                if (handler != null)
                {
                    handler.CreateRecord();
                }
            }

            PatientHMTemplate hmTemplateRef = new PatientHMTemplate();
            hmTemplateRef.Patient = patient;
            hmTemplateRef.TemplatedID = templateID;

            patient.PatientHMTemplates.Add(hmTemplateRef);

            dc.SubmitChanges();
        }

        /// <summary>
        /// The link is found through the detail's TemplateID, and the method does nothing if the
        /// patient is not linked to that template. Records are removed only for items that no other
        /// linked template shares. For example, if templates A and B both contain item type 3 with
        /// item name 7, deleting A keeps the 3/7 records.
        /// </summary>
        public static void Delete(Patient patient, DataContextWrapper dc, HMTemplateDetail templateDetail)
        {
            PatientHMTemplate tempRef = patient.PatientHMTemplates.FirstOrDefault(t => t.TemplatedID == templateDetail.TemplateID);

            if (tempRef == null) return;

            foreach (var item in tempRef.HMTemplate.HMTemplateDetails)
            {
                if (!patient.PatientHMTemplates.Any(t => t.TemplatedID != tempRef.TemplatedID && t.HMTemplate.HMTemplateDetails.Any(i => i.ItemTypeID == item.ItemTypeID && i.HMItemNameID == item.HMItemNameID)))
                {
                    var recs = patient.PatientHMRecords.Where(r => r.ItemTypeID == item.ItemTypeID && r.ItemID == item.HMItemNameID).ToList();

                    // recs was materialised with ToList, so removing from PatientHMRecords does
                    // not alter the sequence being looped over.
                    for (int i = 0; i <= recs.Count - 1; i++)
                    {
                        patient.PatientHMRecords.Remove(recs[i]);
                    }
                }
            }

            patient.PatientHMTemplates.Remove(tempRef);

            dc.SubmitChanges();
        }

        public static EntitySet<VirtualPatientHMItem> GetPatientHMItems(IDataContextWrapper dc, int patientID, DateTime operationDate, List<int> userGroups)
        {
            Patient patient = PatientDAO.GetSingle(dc, patientID, false);
            return GetPatientHMItems(dc, patient, operationDate, userGroups);
        }

        /// <summary>
        /// Returns true when any of the patient's records whose ItemID is in itemIDs is flagged
        /// IsInactivate. An empty itemIDs array yields false.
        /// </summary>
        public static bool ExistsInactivePatientHMRecord(IDataContextWrapper dc, Patient patient, int[] itemIDs)
        {
            return dc.PatientHMRecords.Where(p => p.PatientID == patient.ID && itemIDs.Contains(p.ItemID)).Select(x => x.IsInactivate).Any(x => x == true);
        }

        public static IEnumerable<PatientHMRecord> GetInactivePatientHMRecords(IDataContextWrapper dc, Patient patient, int[] itemIDs)
        {
            return PatientHMRecordDAO.GetInactivePatientHMRecords(dc, patient, itemIDs);
        }

        /// <summary>
        /// A null patient or a non-positive ID yields an empty set. Items are keyed by
        /// HMItemNameID. The first detail for a name creates the item, and each later detail with
        /// the same name is added to it as an extra rule.
        /// </summary>
        private static EntitySet<VirtualPatientHMItem> GetPatientHMItems(IDataContextWrapper dc, Patient patient, DateTime operationDate, List<int> userGroups)
        {
            if (patient == null || patient.ID <= 0)
                return new EntitySet<VirtualPatientHMItem>();

            EntitySet<VirtualPatientHMItem> list = new EntitySet<VirtualPatientHMItem>();
            List<vHMTemplateDetailWithRule> hmDetails = HMTemplateDetailDAO.Instance.GetHMDetailsByPatient(dc, patient,userGroups);
            var detailInactivates = PatientHMRecordDAO.AreHMDetailInactive(dc, patient.ID, hmDetails.Select(x => x.ID).ToArray());
            List<PatientHMRecord> hmRecords;
            foreach (vHMTemplateDetailWithRule hmDetail in hmDetails)
            {
                VirtualPatientHMItem patientHMItem = list.FirstOrDefault(item => item.ItemID == hmDetail.HMItemNameID);
                if (patientHMItem == null)
                {
                    // DateTime.MinValue stands for "no operation date" here, so the constructor
                    // without a date is used.
                    if (operationDate != DateTime.MinValue)
                    {
                        patientHMItem = new VirtualPatientHMItem(patient.ID, hmDetail, operationDate);
                    }
                    else
                    {
                        patientHMItem = new VirtualPatientHMItem(patient.ID, hmDetail);
                    }

                    // add inactive check
                    var detailInactivate = detailInactivates.First(x => x.HMDetailID == patientHMItem.ID);
                    // First throws InvalidOperationException when detailInactivates has no entry
                    // for the item's ID, so that result must cover every detail ID passed in
                    // above.
                    if (!detailInactivate.IsInactivate)
                    {
                        list.Add(patientHMItem);
                    }
                }
                else
                {
                    HMTemplateDetailRule rule = HMTemplateDetailRule.CreateInstance(hmDetail);
                    patientHMItem.AddRules(rule);
                }
            }

            // All of the patient's records are loaded once and shared by every item, both for its
            // history and for its next-date calculation.
            hmRecords = PatientHMRecordDAO.GetListByPatient(dc, patient.ID).ToList();
            foreach (VirtualPatientHMItem item in list)
            {
                item.AddHistoricalData(item.ID, hmRecords);
                item.NextScheduledDate = HMTemplateDetailRuleDAO.GetNextScheduledDate(dc, patient, item, hmDetails, hmRecords);
            }

            return list;
        }

        /// <summary>
        /// An item counts as overdue only when now is later than its next scheduled date plus one
        /// day. A date at midnight of day D becomes overdue after midnight of D+1. Items without a
        /// next scheduled date never count.
        /// </summary>
        public static bool HasOverDueHM(IDataContextWrapper dc, Patient patient, List<int> userGroups)
        {
            var items = GetPatientHMItems(dc, patient, DateTime.MinValue,userGroups).ToList();

            // Note:24 hours are given as a grace period before declaring a HM as overdue. E.g if Accute Coronary Syndrome is indicated on 05/05/2012, the HM will be due on 05/05/2013. With the grace period, the HM will be declared overdue on 05/06/2013.

            if (items.Any(p => p.NextScheduledDate.HasValue && DateTime.Now > p.NextScheduledDate.Value.AddDays(1)))
                return true;
            return false;
        }

        /// <summary>
        /// Creates its context from the factory resolved through L and passes DateTime.MinValue, so
        /// items are built without an operation date.
        /// </summary>
        public static List<VirtualPatientHMItem> GetPatientHMItems(int patientID, List<int> userGroups)
        {
            return GetPatientHMItems(L.Get<IDataContextWrapperFactory>().Create(false), patientID, DateTime.MinValue, userGroups).ToList();
        }

        /// <summary>
        /// The schema is built first and the rows are filled afterwards. Both steps compute the
        /// same set of history days, so each row's date keys match the column names.
        /// </summary>
        public static DataTable ConvertToDataTable(List<VirtualPatientHMItem> patientHMItems)
        {
            DataTable dt = BuildHMRecordDataTableSchema(patientHMItems);
            FillHMRecordIntoDataTable(dt, patientHMItems);
            return dt;
        }

        /// <summary>
        /// Creates eight fixed columns, then one column per distinct calendar day in any item's
        /// history, in ascending order. The time of day is dropped, so several readings on one day
        /// share a column. Names use the MM/dd/yyyy format, where '/' becomes the current culture's
        /// date separator.
        /// </summary>
        private static DataTable BuildHMRecordDataTableSchema(List<VirtualPatientHMItem> patientHMItems)
        {
            List<DateTime> dates = patientHMItems.SelectMany(c => c.HistoricalDatas).Select(c => c.Date.Date).Distinct().OrderBy(c => c.Date).ToList();

            DataTable dt = new DataTable("HMRecords");
            dt.Columns.Add("ItemID");
            dt.Columns.Add("ItemText");
            dt.Columns.Add("TemplateName");
            dt.Columns.Add("Trigger");
            dt.Columns.Add("RuleText");
            dt.Columns.Add("LastUpdated", typeof(DateTime));
            dt.Columns.Add("NextScheduledDate", typeof(DateTime));
            dt.Columns.Add("Value");

            foreach (DateTime date in dates)
            {
                dt.Columns.Add(date.ToString("MM/dd/yyyy"));
            }

            return dt;
        }

        private static void FillHMRecordIntoDataTable(DataTable dt, List<VirtualPatientHMItem> patientHMItems)
        {
            // This yields the same set of days as the schema step; the order differs but does not
            // matter because the days are used only as column keys.
            List<DateTime> dates = patientHMItems.SelectMany(c => c.HistoricalDatas).OrderBy(c => c.Date).Select(c => c.Date.Date).Distinct().ToList();

            foreach (VirtualPatientHMItem item in patientHMItems)
            {
                DataRow row = dt.NewRow();
                row["ItemID"] = item.ID;
                row["ItemText"] = item.ItemText;
                row["RuleText"] = item.RuleText;
                row["TemplateName"] = item.TemplateName;
                row["Trigger"] = item.TriggerName;

                // Nullable dates are written as DBNull so the typed DateTime columns accept a
                // missing value.
                if (!item.LastUpdated.HasValue)
                    row["LastUpdated"] = DBNull.Value;
                else
                    row["LastUpdated"] = item.LastUpdated.Value;

                if (!item.NextScheduledDate.HasValue)
                    row["NextScheduledDate"] = DBNull.Value;
                else
                    row["NextScheduledDate"] = item.NextScheduledDate.Value;

                row["Value"] = item.Value;

                // For each day, the value of the first history entry on that date is used. Days
                // with no entry keep the row's default DBNull.
                foreach (DateTime date in dates)
                {
                    var dValue = item.HistoricalDatas.FirstOrDefault(d => d.Date.Date == date.Date);
                    if (dValue != null)
                    {
                        row[date.ToString("MM/dd/yyyy")] = dValue.Value;
                    }
                }
                dt.Rows.Add(row);
            }
        }

        /// <summary>
        /// Add, Update, GetSingle and GetHMRecordList forward straight to PatientHMRecordDAO, and
        /// any returned int comes from there unchanged.
        /// </summary>
        public static int Add(DataContextWrapper dc, PatientHMRecord entity)
        {
            return PatientHMRecordDAO.Add(dc, entity);
        }

        public static int Update(DataContextWrapper dc, PatientHMRecord entity)
        {
            return PatientHMRecordDAO.Update(dc, entity);
        }

        public static PatientHMRecord GetSingle(DataContextWrapper dc, int patientID, DateTime operationDate, int itemID)
        {
            return PatientHMRecordDAO.GetSingle(dc, patientID, operationDate, itemID);
        }

        public static IEnumerable<PatientHMRecord> GetHMRecordList(DataContextWrapper dc, int patientID, int itemID)
        {
            return PatientHMRecordDAO.GetList(dc, patientID, itemID);
        }

        /// <summary>
        /// The two delete entry points call different DAO methods, and which rows each one removes
        /// is decided in the DAO.
        /// </summary>
        public static void Delete(int id)
        {
            PatientHMRecordDAO.Delete(id);
        }

        public static void DeleteHMRecord(int id)
        {
            PatientHMRecordDAO.DeleteHMRecord(id);
        }
    }
}
