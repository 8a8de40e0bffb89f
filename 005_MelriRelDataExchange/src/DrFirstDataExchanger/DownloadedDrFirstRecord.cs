/*
 * Immutable summary of one download: the entity type and the Rcopia IDs the service returned.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
	public sealed class DownloadedDrFirstRecord
	{
		public DrFirstEntityType EntityType { get; private set; }
		public ReadOnlyCollection<long> RcopiaIDs { get; private set; }

		public DownloadedDrFirstRecord(DrFirstEntityType entityType, IList<RcopiaEntityID> rcopiaIDs)
		{
			this.EntityType = entityType;
			// Only positive IDs are kept, and a null list yields an empty one; for example, IDs 5,
			// 0 and 7 become 5 and 7.
			RcopiaIDs = rcopiaIDs != null ? new ReadOnlyCollection<long>(rcopiaIDs.Select(x => x.RcopiaID).Where(x => x > 0).ToList()) : new ReadOnlyCollection<long>(new List<long>());
		}
	}
}
