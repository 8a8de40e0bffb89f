/*
 * Keeps one row of sync timestamps and flags in UpdoxSyncRecords, using the first row the table
 * returns and creating it when the table is empty. Every save method looks the row up, inserts a
 * new one if none exists, sets its fields and submits at once, so callers need no separate submit.
 * Video-call dates are either clamped to SQL Server's datetime range or moved back two minutes
 * before they are stored.
 */
using System;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.Tools
{
    public static class UpdoxSyncRecordMgr
    {

        /// <summary>
        /// Returns null on an empty table; with no ordering, which row comes back when several
        /// exist is up to the database.
        /// </summary>
        public static UpdoxSyncRecord GetSinge(IDataContextWrapper dc)
        {

            return dc.UpdoxSyncRecords.FirstOrDefault();
        }


        public static void SaveVideoCallSyncDate(IDataContextWrapper dc, DateTime detailSyncDate, DateTime attachementSyncDate)
        {
            var updoxSyncRecord = GetSinge(dc);

            if (updoxSyncRecord == null)
            {
                updoxSyncRecord = new UpdoxSyncRecord();
                dc.InsertOnSubmit(updoxSyncRecord);

            }
            // Both dates pass through TruncateDateTime here, while the two Update methods below
            // store their time minus two minutes without clamping.
            updoxSyncRecord.VideoCallDetailSyncDate = TruncateDateTime(detailSyncDate);
            updoxSyncRecord.VideoCallAttachmentSyncDate = TruncateDateTime(attachementSyncDate);

            dc.SubmitChanges();
        }

        public static void UpdateVideoCallDetailSyncDate(IDataContextWrapper dc, DateTime dateTime)
        {
            var updoxSyncRecord = GetSinge(dc);

            if (updoxSyncRecord == null)
            {
                updoxSyncRecord = new UpdoxSyncRecord();
                dc.InsertOnSubmit(updoxSyncRecord);

            }

            // Stores two minutes before the given time, e.g. 10:00 is saved as 09:58.
            updoxSyncRecord.VideoCallDetailSyncDate = dateTime.AddMinutes(-2);

            dc.SubmitChanges();
        }

        public static void UpdateVideoCallAttachmentSyncDate(IDataContextWrapper dc, DateTime dateTime)
        {
            var updoxSyncRecord = GetSinge(dc);

            if (updoxSyncRecord == null)
            {
                updoxSyncRecord = new UpdoxSyncRecord();
                dc.InsertOnSubmit(updoxSyncRecord);

            }
            updoxSyncRecord.VideoCallAttachmentSyncDate = dateTime.AddMinutes(-2);

            dc.SubmitChanges();
        }

        public static void SaveLastUpdateInfo(IDataContextWrapper dc, UpdoxSyncRecord updoxSyncRecord)
        {
            var existingPr = dc.UpdoxSyncRecords.FirstOrDefault();

            if (existingPr != null)
            {
                existingPr.LocationSync = updoxSyncRecord.LocationSync;
                existingPr.PatientSyncFromDate =updoxSyncRecord.PatientSyncFromDate;
                existingPr.AppointmentSyncFromDate = updoxSyncRecord.AppointmentSyncFromDate;
                existingPr.ScheduleResourceSync = updoxSyncRecord.ScheduleResourceSync;
                existingPr.PatientSync = updoxSyncRecord.PatientSync;
                existingPr.AppointmentSync = updoxSyncRecord.AppointmentSync;
            }
            else
            {
                // With no row yet, the caller's object itself is inserted with all its fields,
                // whereas an existing row only takes the six fields copied above.
                dc.InsertOnSubmit(updoxSyncRecord);
            }

            dc.SubmitChanges();


        }

        private static DateTime TruncateDateTime(DateTime value)
        {
            // Values at or beyond either SqlDateTime limit, such as default(DateTime), are
            // replaced by a fixed fallback date, which the datetime column can hold.
            if (value <= System.Data.SqlTypes.SqlDateTime.MinValue.Value || value >= System.Data.SqlTypes.SqlDateTime.MaxValue.Value)
                return new DateTime(2001,1,1);
            return value;
        }

    }
}
