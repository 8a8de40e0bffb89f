/*
 * Nodes of a two-level tree of HL7 system fields and their data-type components, linked by ID and
 * ParentID. FullID prefixes the segment code.
 */
using System.Diagnostics;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.HL7
{
	[DebuggerDisplay("{FullID}")]
	public class HL7HierarchicalSystemField
	{
		/// <summary>
		/// The order is stored as text and parsed on each read by GetInt.
		/// </summary>
		private readonly string _orderNumber;

		public string ParentID { get; set; }

		public string ID { get; set; }

		public string FullID { get; set; }

		public string Description { get; set; }

		public int OrderNumber => _orderNumber.GetInt();

		public HL7HierarchicalSystemField(HL7SystemField field)
		{
			// For a PID field with sequence 3, ID is "3", ParentID is "-1" (root) and FullID is
			// "PID-3".
			ID = field.Sequence.ToString();
			ParentID = "-1";
			Description = field.Description;
			_orderNumber = field.Sequence.ToString();
			FullID = field.SegmentCode + "-" + field.Sequence.ToString();
		}

		public HL7HierarchicalSystemField(HL7HierarchicalSystemField parent, HL7SystemDataType dataType)
		{
			// For component 1 under that field, ID is "3-1", ParentID is "3" and FullID is
			// "PID-3-1".
			ID = parent.ID + "-" + dataType.Sequence.ToString();
			ParentID = parent.ID;
			Description = dataType.Description;
			_orderNumber = dataType.Sequence.ToString();
			FullID = parent.FullID + "-" + dataType.Sequence.ToString();
		}
	}
}
