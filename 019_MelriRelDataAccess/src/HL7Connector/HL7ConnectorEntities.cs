// Columns and members of the HL7 tables that only the folder-based HL7 connector (007) uses.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using HL7Lib;
using HL7Lib.Base;

namespace MelriRel.DataAccess.Entities
{
    public partial class HL7Connection
    {
        [Column] public string IncomingDirectory { get; set; }
        [Column] public string ArchiveDirectory { get; set; }
        [Column] public string ErrorDirectory { get; set; }
        [Column] public string OutputDirectory { get; set; }

        // The segment layout of the lab part or the text-lab part of the connection.
        public IList<HL7ConnectionSegment> GetSegments(bool isTextLab)
        {
            return Segments.Where(x => x.IsTextImageLab == isTextLab).OrderBy(x => x.SortOrder).ToList();
        }
    }

    public partial class HL7ConnectionSegment
    {
        [Column] public string Code { get; set; }
        [Column] public string Description { get; set; }
        [Column] public int SegmentType { get; set; }
        [Column] public bool IsRepeating { get; set; }
        [Column] public int SortOrder { get; set; }
        [Column] public bool IsTextImageLab { get; set; }
        [Column] public string ConditionalExpression { get; set; }
        [Column] public string FindParentLabResultExpression { get; set; }

        public HL7SegmentType SegmentType_X
        {
            get { return (HL7SegmentType)SegmentType; }
            set { SegmentType = (int)value; }
        }

        // The segment list's Segment Type column (007's InternalSegmentControl) shows this.
        public HL7SegmentType SegmentTypeEnum
        {
            get { return SegmentType_X; }
            set { SegmentType_X = value; }
        }

        // The segment list's tree (007's InternalSegmentControl) nests rows by these keys: the segment itself, so rows not yet saved nest too.
        public object PathID => this;
        public object ParentPathID => ParentSegment;

        // The segments nested directly under this one (a segment group's members).
        public IList<HL7ConnectionSegment> Segments
        {
            get
            {
                return Connection == null
                    ? new List<HL7ConnectionSegment>()
                    : Connection.Segments.Where(x => x.ParentSegment == this || (ID != 0 && x.ParentSegmentID == ID)).OrderBy(x => x.SortOrder).ToList();
            }
        }
    }

    public partial class HL7SegmentSequenceMapping
    {
        // The field of the segment, e.g. "3", "3-1" or "3-1-2".
        [Column] public string Sequence { get; set; }
        [Column] public int SortOrder { get; set; }
        [Column] public string ConditionalExpression { get; set; }

        public ComponentID ComponentID => new ComponentID((Segment?.Code ?? string.Empty) + "-" + (Sequence ?? string.Empty).Trim().Replace('.', '-'));

        // 0 when the sequence does not start with a field number.
        public int FieldIndex => int.TryParse((Sequence ?? string.Empty).Trim().Split('-', '.')[0], out var index) ? index : 0;
    }

    public partial class HL7Interval
    {
        [Column] public int SendIntervalSecond { get; set; }
        [Column] public int ReceiveIntervalSecond { get; set; }

        public bool AreIntervalEquals(HL7Interval other)
        {
            return other != null && other.SendIntervalSecond == SendIntervalSecond && other.ReceiveIntervalSecond == ReceiveIntervalSecond;
        }

        public HL7IntervalJobData ToExportJobData(Guid practiceListID, int practiceID, string practiceConnectionString)
        {
            return new HL7IntervalJobData(practiceListID, practiceID, practiceConnectionString, SendIntervalSecond);
        }

        public HL7IntervalJobData ToImportJobData(Guid practiceListID, int practiceID, string practiceConnectionString)
        {
            return new HL7IntervalJobData(practiceListID, practiceID, practiceConnectionString, ReceiveIntervalSecond);
        }
    }

    // What an HL7 import or export job of one practice needs at each run.
    public class HL7IntervalJobData
    {
        public HL7IntervalJobData(Guid practiceListID, int practiceID, string practiceConnectionString, int intervalSecond)
        {
            PracticeListID = practiceListID;
            PracticeID = practiceID;
            PracticeConnectionString = practiceConnectionString;
            IntervalSecond = intervalSecond;
        }

        public Guid PracticeListID { get; }
        public int PracticeID { get; }
        public string PracticeConnectionString { get; }
        public int IntervalSecond { get; }

        // The connection string is left out: it holds the password.
        public override string ToString() => "PracticeListID=" + PracticeListID + ", PracticeID=" + PracticeID + ", IntervalSecond=" + IntervalSecond;
    }
}
