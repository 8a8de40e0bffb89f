/*
 * Provides the business-layer operations for patient orders: report and list queries, lookups by
 * ID or schedule, a batch save that deletes, updates and inserts orders with their custom field
 * data in one transaction, single-order deletion, and label print layout lookups. Most read
 * methods pass straight through to PatientOrderDAO, while the incomplete-order query and the save
 * path work on a data context directly. The batch save wraps its core in a transaction scope and
 * submits twice, because custom field rows for new orders need order IDs that exist only after the
 * first submit. Audit entries go through the inherited Audit method when a patient is known;
 * otherwise the order template is set as the context's main audited table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.SqlClient;
using System.Data.Linq.SqlClient;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.UICommon;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.DataHelpers;
using WinApp.DataAccess.Connection;
using WinApp.DataAccess;
using Doddle.Linq.Audit;
using Doddle.Linq.Audit.LinqToSql;
using MelriRel.DataAccess.ReportEntities;
using WinApp.Objects;

namespace MelriRel.BussinessManager.Dictionaries
{
    public class PatientOrderMgr:BasePatientMgr
    {
        /// <summary>
        /// Shared instance through which callers reach the instance methods such as SaveOrUpdate
        /// and Delete.
        /// </summary>
        public static readonly PatientOrderMgr Instance = new PatientOrderMgr();

        public static List<OrderReportEntity> GetReportList(int patientID,bool isDeleted = false)
        {
            return PatientOrderDAO.GetReportList(patientID, isDeleted);
        }

        /// <summary>
        /// Only the IDs of the given view rows are passed on, so the report covers exactly the
        /// selected orders.
        /// </summary>
        public static List<OrderReportEntity> GetReportList(List<vPatientOrderList> selectedIDs)
        {
            return PatientOrderDAO.GetSelectedReportList(selectedIDs.Select(x=>x.ID).ToList());
        }

        public static bool AnyPrintLayout(IGetSequenceNumber dc, int printLayoutID)
        {
            return PatientOrderDAO.AnyPrintLayout(dc, printLayoutID);
        }

        public static IList<vPatientOrderList> GetvPatientOrderList(int patientID)
        {
            return L.Get<IDataContextWrapperFactory>().Create().GetEntities<vPatientOrderList>().Where(e => e.PatientID == patientID).ToList();
        }

        /// <summary>
        /// Each filter is added only when its argument has a value or non-blank text, so null means
        /// no restriction on that column.
        /// </summary>
        public static IList<vPatientOrderList> GetIncompletePatientOrders(string providerIDs, int? status, int? contentTypeID, Guid? assignedToUserID, int? assignedToGroupID)
        {
            var dc = L.Get<IDataContextWrapperFactory>().Create();
            var query = dc.GetEntities<vPatientOrderList>();
            if (!StringHelper.IsBlank(providerIDs))
            {
                // Both sides are wrapped in commas so an ID matches whole entries only: input " 5,
                // " is trimmed to "5", becomes ",5," and matches ",3,5,8," but not ",15,".
                query = query.Where(x => ("," + x.ProviderIDs + ",").Contains("," + providerIDs.Trim(' ', ',') + ","));
            }
            if (status.HasValue)
            {
                query = query.Where(x => x.StatusID == status);
            }
            if (contentTypeID.HasValue)
            {
                query = query.Where(x => x.OrderContentTypeID == contentTypeID);
            }
            if (assignedToUserID.HasValue)
            {
                query = query.Where(x => x.AssignToUserID == assignedToUserID);
            }
            if (assignedToGroupID.HasValue)
            {
                query = query.Where(x => x.AssignToUserGroupID == assignedToGroupID);
            }
            // Completed orders and orders flagged as deleted are excluded whatever filters were
            // given.
            query = query.Where(x => x.StatusID != (int)ProvideOrderStatus.Completed && x.IsDeleted != true);
            var result = query.ToList();
            // Provider ID/name pairs are loaded once after the order query runs, and each row
            // fills its provider names from this list in memory.
            var providers = dc.vProviders.Select(x => new IDName(x.ID, x.NAME)).ToList();
            foreach (vPatientOrderList m in result)
            {
                m.PopulateProviderNames(providers);
            }

            return result;
        }

        public static IQueryable<PatientOrder> GetList(IDataContextWrapper dc, int patientID,bool isDeleted=false)
        {
            return PatientOrderDAO.GetList(dc, patientID, isDeleted);
        }

        public static PatientOrder GetSingle(IDataContextWrapper dc, int id)
        {
            return PatientOrderDAO.GetSingle(dc, id);
        }

        public static void UpdateScheduleID(int orderID, int scheduleID)
        {
            // Runs only when both IDs are positive; otherwise nothing is written.
            if (scheduleID > 0 && orderID > 0)
            {
                // The update goes straight to the database by SQL, outside any data context.
                var sql = string.Format("UPDATE Dic_PatientOrder SET ScheduleID={0} WHERE ID={1}", scheduleID, orderID);
                L.Get<IDBHelper>().ExecuteNonQuery
                    (ConfigHelper.ConnString, sql);
            }
        }

        public static PatientOrder GetByScheduleID(DataContextWrapper dc, int scheduleID)
        {
            return PatientOrderDAO.GetByScheduleID(dc, scheduleID);
        }

        public static List<PatientOrder> FindByDate(IDataContextWrapper dc, DateTime dt)
        {
            // Matches orders created on the same calendar day as dt, ignoring time of day: dt at
            // 10:30 matches an order created at 23:59 that day.
            return dc.PatientOrders.Where(e => e.CreatedDate.Year == dt.Year && e.CreatedDate.Month == dt.Month && e.CreatedDate.Day == dt.Day).ToList();
        }

        public List<PatientOrderData> SaveOrUpdate(int? patientID, IList<PatientOrderData> currentOrderDatas, IList<PatientOrder> toBeDeleted)
        {
            // Creates its own context from the factory and delegates to the overload below.
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(true);
            return SaveOrUpdate(dc, patientID, currentOrderDatas, toBeDeleted);
        }

        /// <exception cref="ArgumentNullException"><c>currentOrderDatas</c> or or <c>toBeDeleted</c> is <see langword="null" /></exception>
        public List<PatientOrderData> SaveOrUpdate(IDataContextWrapper dc, int? patientID, IList<PatientOrderData> currentOrderDatas, IList<PatientOrder> toBeDeleted)
        {
            if (currentOrderDatas == null)
                throw new ArgumentNullException("currentOrderDatas");
            if (toBeDeleted == null)
                throw new ArgumentNullException("toBeDeleted");

            List<PatientOrderData> dbPatientOrderDatas = new List<PatientOrderData>();
            // The core runs inside a transaction scope so that its deletes, updates, inserts and
            // both submits happen in one transaction; the result is captured from the lambda.
            TransactionHelper.ExecuteTransactionScope(
                () => dbPatientOrderDatas = SaveOrUpdateCore(dc, patientID, currentOrderDatas, toBeDeleted)
            );
            return dbPatientOrderDatas;
        }

        internal List<PatientOrderData> SaveOrUpdateCore(IDataContextWrapper dc, int? patientID, IList<PatientOrderData> currentOrderDatas, IList<PatientOrder> toBeDeleted)
        {
            // Filled with updated orders first, then inserted ones, in processing order.
            List<PatientOrderData> dbPatientOrderDatas = new List<PatientOrderData>();
            Patient patient = patientID.HasValue ? PatientDAO.GetSingle(dc, patientID.Value) : null;
            IList<PatientOrder> currentOrders = currentOrderDatas.Select(x => x.PatientOrder).ToList();
            // Custom field data of every incoming order is gathered into one list, which is passed
            // to every Audit call below.
            List<CustomFieldData> customFieldDatas = new List<CustomFieldData>();
            foreach (var item in currentOrderDatas)
                customFieldDatas.AddRange(item.CustomFieldDatas);

            if (patient != null)
                Audit(dc, patient, patient.ID, customFieldDatas);
            //delete
            foreach (int rowID in toBeDeleted.Select(x => x.ID).ToList())
            {
                // Each order to delete is reloaded from this context by its ID, so the toBeDeleted
                // objects supply only their IDs.
                var patientOrderDelete = PatientOrderDAO.GetSingle(dc, rowID);

                foreach (var item in dc.PatientOrderCustomFields.ToList())
                {
                    patientOrderDelete.PatientOrderCustomFields.Remove(item);
                }

                // With a patient the order is removed through the patient's PatientOrders
                // collection; without one it is queued for deletion directly.
                if (patient != null)
                    patient.PatientOrders.Remove(patientOrderDelete);
                else
                    dc.DeleteOnSubmit(patientOrderDelete);
                // The order's custom field data rows are queued for deletion here but written only
                // at the submit further down.
                CustomFieldDataDAO.DeleteWithoutSubmit(dc, EntityType.PatientOrder, rowID);
                if (patient != null)
                    Audit(dc, patientOrderDelete, AuditAction.Delete, patientOrderDelete.ID, customFieldDatas);
                else if (patientOrderDelete?.OrderTemplate != null)
                    dc.MainAuditedTable = MainAuditedTable.CreateInstance(patientOrderDelete.OrderTemplate, AuditAction.Update);
            }
            //update
            foreach (int rowID in currentOrders.Where(x => x.ID > 0).Select(x => x.ID).ToList())
            {
                var patientOrderUpdate = PatientOrderDAO.GetSingle(dc, rowID);
                PatientOrder originalOrder = currentOrders.FirstOrDefault(x => x.ID == rowID);
                // The matching PatientOrderData is found by reference equality with the incoming
                // order; orders with no matching data are skipped.
                var originalOrderData = currentOrderDatas.FirstOrDefault(x => x.PatientOrder == originalOrder);
                if (originalOrderData != null && originalOrder != null)
                {
                    // Custom field data is replaced for the order, its field values are saved, and
                    // the incoming values are then mapped onto the loaded entity.
                    PersistedCustomFieldData persistedData = CustomFieldDataDAO.DeleteSaveOrUpdate(dc, originalOrderData.CustomFieldDatas, EntityType.PatientOrder, rowID);
                    var savedFields = PatientOrderCustomFieldDAO.SaveOrUpdate(dc, patientOrderUpdate, originalOrderData.Fields);
                    originalOrder.Map(patientOrderUpdate, dc);
                    dbPatientOrderDatas.Add(new PatientOrderData(patientOrderUpdate, persistedData.InsertedOrUpdated, savedFields));
                    if (patient != null)
                        Audit(dc, patientOrderUpdate, AuditAction.Update, patientOrderUpdate.ID, customFieldDatas);
                    else if (patientOrderUpdate?.OrderTemplate != null)
                        dc.MainAuditedTable = MainAuditedTable.CreateInstance(patientOrderUpdate.OrderTemplate, AuditAction.Update);
                }
            }
            //insert
            List<PatientOrderData> insertedOrderDatas = new List<PatientOrderData>();
            // An ID of zero or less marks an order that does not yet exist in the database.
            foreach (PatientOrder order in currentOrders.Where(x => x.ID <= 0))
            {
                PatientOrder newOrder = new PatientOrder();
                var orderData = currentOrderDatas.FirstOrDefault(x => x.PatientOrder == order);
                if (orderData != null)
                {
                    // Incoming values are copied onto a fresh entity; Patient stays null when no
                    // patient was given.
                    order.Map(newOrder, dc);
                    newOrder.Patient = patient;
                    var savedFields = PatientOrderCustomFieldDAO.SaveOrUpdate(dc, newOrder, orderData.Fields);
                    // The new order's custom field data is held back, not inserted, because its
                    // EntityID cannot be set until the order has an ID.
                    insertedOrderDatas.Add(new PatientOrderData(newOrder, orderData.CustomFieldDatas.ToList(), savedFields));
                    if (patient != null)
                        Audit(dc, newOrder, AuditAction.Insert, newOrder.ID, customFieldDatas);
                    else if (newOrder?.OrderTemplate != null)
                        dc.MainAuditedTable = MainAuditedTable.CreateInstance(newOrder.OrderTemplate, AuditAction.Insert);
                }
            }

            // This first submit writes all deletes, updates and new orders, which assigns database
            // IDs to the inserted orders.
            dc.SubmitChanges();
            foreach (PatientOrderData data in insertedOrderDatas)
            {
                foreach (CustomFieldData customFieldData in data.CustomFieldDatas)
                {
                    // Each held-back custom field row now gets its order's new ID before being
                    // queued; the second submit writes these rows.
                    customFieldData.EntityID = data.PatientOrder.ID;
                    dc.InsertOnSubmit(customFieldData);
                }

                dbPatientOrderDatas.Add(data);
            }

            dc.SubmitChanges();
            return dbPatientOrderDatas;
        }

        public void Delete(int id, string deleteReason, bool isWrong)
        {
            // Delegates to the inherited generic Delete, passing the reason and the flag through.
            this.Delete<PatientOrder>(id, deleteReason, isWrong);
        }

        public void DeleteOrder(int orderID)
        {
            // Uses its own context and submits at the end, so the order is deleted immediately
            // rather than joined to a caller's unit of work.
            var dc = new DataContextWrapper(true);
            // Custom field data is queued for deletion first, and the rows it returns are passed
            // to the audit entry below.
            var customFieldDatas = CustomFieldDataDAO.DeleteWithoutSubmit(dc, EntityType.PatientOrder, orderID);
            var order = GetSingle<PatientOrder>(dc, orderID);
            // Both branches delete the order's custom fields and the order and set the order as
            // main audited table; only the patient branch also writes an Audit entry under the
            // patient's ID.
            if (order.Patient != null)
            {
                // Order custom fields are deleted explicitly before the order.
                dc.DeleteAllOnSubmit(order.PatientOrderCustomFields.AsQueryable());
                dc.DeleteOnSubmit(order);
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(order, AuditAction.Delete);
                this.Audit(dc, order, AuditAction.Delete, order.Patient.ID, customFieldDatas);
            }
            else
            {
                dc.DeleteAllOnSubmit(order.PatientOrderCustomFields.AsQueryable());
                dc.DeleteOnSubmit(order);
                dc.MainAuditedTable = MainAuditedTable.CreateInstance(order, AuditAction.Delete);
            }
            dc.SubmitChanges();
        }

        public static PatientOrder GetEntity(Patient patient, int rowID)
        {
            // rowID is a position, not a database ID: orders are sorted newest first, so 0 gives
            // the most recent, 2 the third newest, and a position past the end gives null.
            return patient.PatientOrders.OrderByDescending(v => v.CreatedDate).Skip(rowID).FirstOrDefault();
        }

        public static IList<PrintLayoutEntity> GetLabelPrintLayouts(bool isIncludingAll)
        {
            IList<PrintLayout> printLayouts = null;
            IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create();

            // Only non-system diagnostic-order layouts are returned; when isIncludingAll is false
            // they are further limited to layouts last modified by the current user name.
            if (isIncludingAll == true)
            {
                printLayouts = dc.GetEntities<PrintLayout>().Where(x => !x.IsSystem && x.Type == PrintLayoutType.DiagnosticOrder.ToString()).ToList();
            }
            else
            {
                printLayouts = dc.GetEntities<PrintLayout>().Where(x => !x.IsSystem && x.Type == PrintLayoutType.DiagnosticOrder.ToString() && x.ModifiedBy == App.UserName).ToList();
            }

            // Each layout entity is converted with PrintLayoutEntity.CreateInstance after the
            // query has run.
            return printLayouts.Select(x => PrintLayoutEntity.CreateInstance(x)).ToList();
        }
    }
}
