/*
 * Static entry point for HL7 connection data. Most methods pass straight through to
 * HL7ConnectionDAO, while the others query the data context with LINQ. Sequence mappings are found
 * in one of two ways: join a connection's segments to their mappings and filter by field ID in
 * memory, or load the connection and ask it. The two delete helpers detach a segment, its mappings
 * and their cross references by nulling navigation links. Active-connection lookups filter by
 * destination, and optionally by message type, and then keep only the IDs listed in the single
 * HL7Interval record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.HL7;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using WinApp;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.HL7
{
	public static class HL7ConnectionMgr
	{
		public static IList<HL7SegmentSequenceMapping> GetSequenceMappings(IDataContextWrapper dc, int connectionID, IList<FieldID> fieldIDs)
		{
			Guard.ArgumentNotNull(fieldIDs, "fieldIDs");

			// An empty field list returns an empty result at once, so no query runs.
			if (fieldIDs.Count == 0)
			{
				return new List<HL7SegmentSequenceMapping>();
			}

			// InternalFieldID is held as text, so the IDs are turned into strings to match it; for
			// example, ID 5 becomes "5".
			var fIDs = fieldIDs.Select(x => x.ID.ToString()).ToList();

			// The join and the connection filter run in the query, and the first ToList loads the
			// mappings. The Contains check against the local list then runs in memory.
			return (from s in dc.HL7ConnectionSegments
							join m in dc.GetEntities<HL7SegmentSequenceMapping>() on s.ID equals m.SegmentID
							where s.ConnectionID == connectionID
							select m).ToList().Where(x => fIDs.Contains(x.InternalFieldID)).ToList();
		}

		public static IList<HL7SegmentSequenceMapping> GetSequenceMappings(int connectionID, FieldID fieldID)
		{
			Guard.ArgumentNotNull(fieldID, "fieldID");

			// A new data context comes from the factory, so callers of this overload don't supply
			// one.
			HL7Connection c = GetSingle(L.Get<IDataContextWrapperFactory>().Create(), connectionID);

			// An unknown connection ID gives an empty list rather than null.
			if (c == null)
			{
				return new List<HL7SegmentSequenceMapping>();
			}
			return c.GetSequenceMappings(fieldID);
		}

		public static HL7Connection GetSingle(IDataContextWrapper dc, int id)
		{
			return HL7ConnectionDAO.GetSingle(dc, id);
		}

		public static void Add(IDataContextWrapper dc, HL7Connection entity, bool isCopy)
		{
			HL7ConnectionDAO.Add(dc, entity, isCopy);
		}

		public static void Update(IDataContextWrapper dc, HL7Connection entity)
		{
			HL7ConnectionDAO.Update(dc, entity);
		}

		public static void Delete(int id)
		{
			HL7ConnectionDAO.Delete(id);
		}

		public static HL7Connection GetSingleForCopy(int id)
		{
			return HL7ConnectionDAO.GetSingleForCopy(id);
		}

		public static HL7Connection GetSingleByFacility(IDataContextWrapper dc, int facilityID)
		{
			// Returns the first connection for the facility, or null when there is none.
			return dc.HL7Connections.Where(connection => connection.FacilityID == facilityID).FirstOrDefault();
		}

		public static IList<HL7Connection> GetInboundORUConnections()
		{
			// Loads every connection for the connection string, then in memory keeps those that
			// are inbound and active and whose upper-cased message type is in
			// HL7MessageType.GetORUs().
			return GetList(ConfigHelper.ConnString).Where(x => x.Destination_X == HL7Destination.Inbound).Where(x => !x.Inactive).Where(x => HL7MessageType.GetORUs().Contains(x.MessageType?.ToString().ToUpper())).ToList();
		}

		public static IList<HL7Connection> GetList(string connectionString)
		{
			return HL7ConnectionDAO.GetList(connectionString);
		}

		public static void DeleteSegment(HL7ConnectionSegment segment)
		{
			if (segment == null)
			{
				return;
			}

			// Any ID at or below zero is reset to 0; for example, -3 becomes 0.
			if (segment.ID <= 0)
			{
				segment.ID = 0;
			}

			segment.Connection = null;
			segment.ParentSegment = null;

			// The loop works on a copied list, not on the live SequenceMappings collection, while
			// each mapping is detached.
			var mappings = segment.SequenceMappings.ToList<HL7SegmentSequenceMapping>();
			for (int i = 0; i < mappings.Count; i++)
			{
				DeleteSegmentSequenceMapping(mappings[i]);
			}
		}

		public static void DeleteSegmentSequenceMapping(HL7SegmentSequenceMapping sequenceMapping)
		{
			if (sequenceMapping == null)
			{
				return;
			}

			sequenceMapping.Segment = null;

			// The cross references are copied before they are unlinked, and null entries are
			// skipped.
			var mappings = sequenceMapping.CrossReferences.ToList<HL7SequenceMappingCrossReference>();
			for (int i = 0; i < mappings.Count; i++)
			{
				if (mappings[i] != null)
				{
					mappings[i].SequenceMapping = null;
				}
			}
		}

		#region interval

		public static IList<HL7Connection> GetSelectedActiveConnections(IDataContextWrapper dc, string eventType, HL7Destination destination)
		{
			// eventType must not be null because Trim is called on it; the trimmed value must
			// equal MessageType exactly.
			IList<HL7Connection> connections = dc.HL7Connections.Where(connection => connection.MessageType == eventType.Trim() && connection.Destination == (int)destination && !connection.Inactive).ToList();
			return GetSelectedActiveConnections(dc, connections);
		}

		public static IList<HL7Connection> GetSelectedActiveConnections(IDataContextWrapper dc, HL7Destination destination)
		{
			var connections = dc.HL7Connections.Where(connection => connection.Destination == (int)destination && !connection.Inactive);
			return GetSelectedActiveConnections(dc, connections.ToList());
		}

		private static IList<HL7Connection> GetSelectedActiveConnections(IDataContextWrapper dc, IList<HL7Connection> connections)
		{
			// With no interval record, no connection counts as selected.
			HL7Interval interval = HL7IntervalMgr.GetSingle(dc);

			if (interval == null)
			{
				return new List<HL7Connection>();
			}

			// Keeps only the connections whose ID appears in the interval's
			// ConnectionIDCollection.
			return connections.Where(x => interval.ConnectionIDCollection.Contains(x.ID)).ToList();
		}

		#endregion interval
	}
}
