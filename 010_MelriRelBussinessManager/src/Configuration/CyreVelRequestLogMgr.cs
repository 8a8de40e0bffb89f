/*
 * Logs outgoing CyreVel requests: SaveRequestLog stores the URL and posted data, UpdateRequestLog
 * later adds the response, and GetRequestLogs lists the logs created in a date range.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.ModuleHelpers;
using WinApp;
using UICommon = WinApp.UICommon;
using WinApp.DataHelpers;
using System;

namespace MelriRel.BussinessManager.Configuration
{
    public class CyreVelRequestLogMgr : BaseSimpleMgr
    {
        /// <summary>
        /// Only sets Response and submits dc, so log should be the object SaveRequestLog returned
        /// on the same dc.
        /// </summary>
        public static void UpdateRequestLog(IDataContextWrapper dc, CyreVelRequestLog log, string response)
        {
            log.Response = response;
            dc.SubmitChanges();
        }

        /// <summary>
        /// Submits at once, so the request row exists even if no response is ever recorded;
        /// CreatedBy is the current App.UserName.
        /// </summary>
        public static CyreVelRequestLog SaveRequestLog(IDataContextWrapper dc, string url, string postData = null)
        {
            CyreVelRequestLog log = new CyreVelRequestLog
            {
                CreatedBy = App.UserName,
                CreatedDate = DateTime.Now,
                Url = url,
                Request = postData
            };
            dc.InsertOnSubmit(log);
            dc.SubmitChanges();
            return log;
        }

        public static IList<CyreVelRequestLog> GetRequestLogs(DateRange dateRange, PersonNameCode patientNameCode = null)
        {
            IDataContextWrapper dc = UICommon.L.Get<IDataContextWrapperFactory>().Create(false);
            // Runs BigDataHelper's row-count cleanup for this table before the query, so reading
            // the logs can also change the table.
            BigDataHelper.DeleteRecordsIfRowsCountExceedMax(dc, typeof(CyreVelRequestLog));
            // The range is inclusive at both ends, and no ordering is applied.
            IQueryable<CyreVelRequestLog> query = dc.GetEntities<CyreVelRequestLog>().Where(x =>
            x.CreatedDate <= dateRange.EndDate && x.CreatedDate >= dateRange.StartDate);

            return query.ToList();
        }
    }
}
