/*
 * Records incoming CyreVel pushed messages and their ACK responses in the database named by a
 * given connection string, and lists stored messages for a date range. Save creates the row and
 * returns its ID, which Update later uses to add a forwarded acknowledgment to the stored JSON
 * response.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using Newtonsoft.Json;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;
using UICommon = WinApp.UICommon;

namespace MelriRel.BussinessManager.Configuration
{
    public class CyreVelPushedMessageMgr : BaseSimpleMgr
    {
        /// <summary>
        /// Extends the ACK with the forwarded text, serialized under the JSON key forwardMesssage.
        /// </summary>
        public class InnerACK : CyreVel.ACK
        {
            [JsonProperty("forwardMesssage")]
            public string ForwardMesssage { get; set; }
        }

        /// <summary>
        /// Does nothing for a blank connection string or an unknown id. A non-blank response is
        /// deserialized as InnerACK, given the forwarded text and serialized back, so JSON members
        /// that InnerACK does not model are lost in Newtonsoft's round trip; a blank response is
        /// left as it is.
        /// </summary>
        public static void Update(string connectionString, int id, string EPAck)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                return;

            IDataContextWrapper dc = UICommon.L.Get<IDataContextWrapperFactory>().Create(connectionString, false);

            var entity = dc.GetEntities<CyreVelPushedMessage>().FirstOrDefault(x => x.ID == id);
            if (entity != null)
            {
                if (!string.IsNullOrWhiteSpace(entity.Response))
                {
                    InnerACK ack = JsonConvert.DeserializeObject<InnerACK>(entity.Response);
                    ack.ForwardMesssage = EPAck;
                    entity.Response = JsonConvert.SerializeObject(ack);
                }
                dc.SubmitChanges();
            }
        }

        /// <summary>
        /// Returns 0 without saving when the connection string is blank. A null ack is stored as a
        /// success with an empty Response, and the returned ID is read after SubmitChanges.
        /// </summary>
        public static int Save(string connectionString, string message, CyreVel.ACK ack, string ip)
        {
            if (string.IsNullOrWhiteSpace(connectionString))
                return 0;
            
            IDataContextWrapper dc = UICommon.L.Get<IDataContextWrapperFactory>().Create(connectionString, false);
            var entity = new CyreVelPushedMessage
            {
                IsSuccess = ack == null || ack.IsSuccess,
                Message = message,
                CreatedDate = DateTime.Now,
                IPAddress = ip,
                Response = ack == null ? "" : JsonConvert.SerializeObject(ack)
            };
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        /// <summary>
        /// Both ends of the range are inclusive and results come newest first, read through a
        /// context from the default factory rather than a connection string.
        /// </summary>
        public static IList<CyreVelPushedMessage>  GetMessages(DateRange dateRange)
        {
            List<CyreVelPushedMessage> pushedMessages = UICommon.L.Get<IDataContextWrapperFactory>().Create(false).GetEntities<CyreVelPushedMessage>().Where(x =>
            x.CreatedDate <= dateRange.EndDate && x.CreatedDate >= dateRange.StartDate).OrderByDescending(x => x.CreatedDate).ToList();
            return pushedMessages;
        }
    }
}
