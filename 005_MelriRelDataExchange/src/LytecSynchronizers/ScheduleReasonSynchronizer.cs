/*
 * Synchronizes schedule reasons from Lytec into ScheduleReason records through
 * ScheduleReasonDAO.Instance. CopyProperties copies the name and converts the Lytec color into an
 * HTML color string. Add stamps the creation and modification times before it inserts the record.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;

namespace MelriRel.DataExchange.LytecSynchronizers
{
    public class ScheduleReasonSynchronizer : Synchronizer<ScheduleReason>
    {
        public ScheduleReasonSynchronizer(SynchronizerData synchronizerData)
            : base(synchronizerData) { }

        internal override LytecEntityType EntityType
        {
            get { return LytecEntityType.ScheduleReason; }
        }

        protected override void DetachEntityRelationship(ScheduleReason insideEntity)
        {

        }

        internal override IList<ScheduleReason> GetInsideEntitiesCore(IDataContextWrapper dc, List<string> insideEntityIDs, List<string> lytecPKIDs)
        {
            return ScheduleReasonDAO.Instance.GetList(dc, insideEntityIDs.Select(x => x.GetInt()).ToArray()).ToList();
        }

        protected override void Add(IDataContextWrapper dc, ScheduleReason entity, IReadOnlyList<int> adminGroupIDs, string lytecPKID, LytecLocalCache localCache)
        {
            // Both timestamps get the same local DateTime.Now value, so a new record starts with
            // identical CreatedDate and ModifiedDate.
            entity.CreatedDate = entity.ModifiedDate = System.DateTime.Now;
            ScheduleReasonDAO.Instance.Add(dc, entity);
        }

        protected override void Update(IDataContextWrapper dc, ScheduleReason entity, IReadOnlyList<int> adminGroupIDs)
        {
        }

        protected override void CopyProperties(DcDataRow dc, ScheduleReason internalEntity, LytecLocalCache localCache)
        {
            var entityType = EntityType;

            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Name, dc, ScheduleReasonFieldID.Name);
            // Color goes through ConvertColor instead of being copied, because the Lytec value is
            // a Win32 color number and the entity stores an HTML string.
            _globalCache.SetPropertyValue(internalEntity, entityType, p => p.Color, dc, ScheduleReasonFieldID.Color, localCache, ConvertColor);
        }

        /// <summary>
        /// Returns null for a missing or blank value, and also when Get_Null_Decimal gives null for
        /// the text. Otherwise the trimmed text is read as an int and decoded as a Win32 COLORREF,
        /// which stores blue in the high byte. For example, 255 becomes "#FF0000" and 16711680
        /// becomes "#0000FF".
        /// </summary>
        private static string ConvertColor(DcValueMapping lytecValue)
        {
            var color = lytecValue.LytecValue;
            if (color == null || color.ToString().Trim().IsBlank())
                return null;
            var checkColor = color.ToString().Get_Null_Decimal();
            if (checkColor == null)
                return null;
            var newColor = System.Drawing.ColorTranslator.ToHtml(System.Drawing.ColorTranslator.FromWin32(color.ToString().Trim().GetInt()));
            // Pure black, which comes from a value of 0, is replaced with "#C0C0C0", so a black
            // color is never stored.
            if (newColor == "#000000")
                return "#C0C0C0";
            return newColor;
        }
    }
}
