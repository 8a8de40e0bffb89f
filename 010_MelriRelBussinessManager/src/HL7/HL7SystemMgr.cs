// The HL7 standard's segments and fields as stored in the practice database, for the connection editors.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.HL7
{
    public static class HL7SystemMgr
    {
        // The segments (and groups) the standard defines for the message type ("ADT_A01" or "A01") in the version, MSH left out.
        public static IList<HL7SystemSegment> GetSystemSegmentsWithoutMSH(string version, string messageType)
        {
            var trigger = (messageType ?? string.Empty).Split('_').Last();
            return new DataContextWrapper(false).GetEntities<HL7SystemSegment>()
                .Where(x => x.Version == version && (x.MessageCode == trigger || x.MessageCode == messageType) && x.Code != "MSH")
                .OrderBy(x => x.OrderNumber).ToList();
        }

        // The fields of a segment in sequence order; the stored standard is one version, so version and message type do not narrow it.
        public static IList<HL7SystemField> GetSystemSequence(string version, string messageType, string segmentCode)
        {
            return new DataContextWrapper(false).GetEntities<HL7SystemField>()
                .Where(x => x.SegmentCode == segmentCode)
                .OrderBy(x => x.Sequence).ToList();
        }

        // The fields of a segment as tree rows, each followed by the components of its data type (the OBX-2 value type does not change the stored field list).
        public static IList<HL7HierarchicalSystemField> GetHerarchicalSystemField(string version, string segmentCode, string obx2Value)
        {
            var components = new DataContextWrapper(false).GetEntities<HL7SystemDataType>().OrderBy(x => x.Sequence).ToList();
            return GetSystemSequence(version, null, segmentCode).SelectMany(x =>
            {
                var field = new HL7HierarchicalSystemField(x);
                return new[] { field }.Concat(components.Where(c => x.DataType != null && c.DataType == x.DataType).Select(c => new HL7HierarchicalSystemField(field, c)));
            }).ToList();
        }
    }
}
