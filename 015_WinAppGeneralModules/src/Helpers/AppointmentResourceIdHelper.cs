/*
 * Serializes one or several resource IDs into scheduler resource-id XML. It fills a
 * ResourceIdCollection and passes it to the DevExpress persistence helper.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraScheduler;
using DevExpress.XtraScheduler.Xml;

namespace WinApp.GeneralModules.Helpers
{
    public static class AppointmentResourceIdHelper
    {
        public static string GetResourceIdXml(int resourceID, bool base64XmlObjectSerialization = false)
        {
            // SchedulerCompatibility is static, so the chosen format stays in effect for every
            // later scheduler serialization in the process, not only this call.
            SchedulerCompatibility.Base64XmlObjectSerialization = base64XmlObjectSerialization;
            ResourceIdCollection ids = new ResourceIdCollection();
            ids.Add(resourceID);
            return new AppointmentResourceIdCollectionXmlPersistenceHelper(ids).ToXml();
        }

        public static string GetResourceIdXml(IEnumerable<int> resourceIDs, bool base64XmlObjectSerialization = false)
        {
            SchedulerCompatibility.Base64XmlObjectSerialization = base64XmlObjectSerialization;
            ResourceIdCollection ids = new ResourceIdCollection();
            // ToArray enumerates resourceIDs once and throws ArgumentNullException when the
            // sequence is null.
            ids.AddRange(resourceIDs.ToArray());
            return new AppointmentResourceIdCollectionXmlPersistenceHelper(ids).ToXml();
        }

    }
}
