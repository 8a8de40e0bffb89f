/*
 * Applies allergy-group updates from the DrFirst exchange to local Allergy records.
 * GenerateRequestXml builds a GetAllergyGroupUpdates request. When that request is an
 * UpdateAllergyGroupRequest, it also carries the last recorded allergy-group update date, so the
 * reply is limited by that date. HandleDrFirstEntity then takes each returned group. A deleted
 * group removes its matching allergy. Any other group is matched to a linked allergy or one with
 * the same name, or to a new one, which is then added or updated, and its Rcopia ID link is
 * recorded.
 */
using System.Collections.Generic;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Accessor.DrFirstTool;
using MelriRel.DataAccess.BizEntities.DrFirstEntities;
using MelriRel.DataAccess.BizEntities.DrFirstXmls;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using WinApp.UICommon;

namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    public class AllergyGroupUpdator: BaseEntityUpdator<UpdateAllergyGroupRCExtResponse, UpdateAllergyGroupResponse, DrFirstAllergyGroup>
    {
        public AllergyGroupUpdator(bool showHMAlert) : base(showHMAlert) { }

        public override DrFirstEntityType EntityType { get { return DrFirstEntityType.AllergyGroup; } }
        protected override DrFirstRequestCommand RequestCommand { get { return DrFirstRequestCommand.GetAllergyGroupUpdates; } }

        protected override string GenerateRequestXml(IDataContextWrapper dc)
        {
            RCExtRequest rcExtRequest = RCExtRequestFactory.Create(dc, RequestCommand);
            if (rcExtRequest.Request is UpdateAllergyGroupRequest)
            {
                (rcExtRequest.Request as UpdateAllergyGroupRequest).LastUpdatedDate = RcopiaEntityUpdateHistoryDAO.GetLastUpdatedDate(dc, DrFirstEntityType.AllergyGroup);
            }
            return rcExtRequest.Serialize(dc);
        }
        protected override bool HandleDrFirstEntity(string connectionString, IList<long> handledRcopiaIDs, System.DateTime? xmlLastUpdatedDate, DrFirstAllergyGroup drFirstAllergyGroup, out int patientID)
        {
            patientID = 0;
            // Each entity gets its own data context, opened on the given connection string.
            var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, true);
            bool isNew = false;
            Allergy allergy = drFirstAllergyGroup.GetAllergy(dc);
            // Deleted groups return true whether or not a local allergy was found; a missing
            // allergy just means nothing to delete.
            if (drFirstAllergyGroup.Deleted_X) //deleted
            {
                if(allergy != null) { AllergyMgr.Delete(dc, allergy.ID); }
                return true;
            }            

            //Guery again
            if (allergy == null) { allergy = AllergyMgr.GetSingleByName(dc, drFirstAllergyGroup.Name)?? new Allergy(); }

            // An ID of zero or less marks an allergy not yet saved. This covers both a fresh new
            // Allergy() and any found record without an ID, and the same test chooses Add over
            // Update.
            isNew = allergy.ID <= 0;
            drFirstAllergyGroup.UpdateAllergy(allergy, allergy.ID <= 0);
            if (allergy.ID <= 0) { AllergyMgr.Add(dc, allergy, false); }
            else { AllergyMgr.Update(dc, allergy); }
            // isNew was captured before Add ran, so it still reports whether this call created the
            // allergy.
            RcopiaEntityDAO.AddAllergyGroup(dc, allergy.ID, drFirstAllergyGroup.RcopiaID_X, isNew);
            return false;
        }
        /// <summary>
        /// Left empty, so no per-patient follow-up runs; patientID is always 0 here.
        /// </summary>
        protected override void OnEntitiesUpdatedByDrFirst(HashSet<int> patientIDs) { }
    }
}
