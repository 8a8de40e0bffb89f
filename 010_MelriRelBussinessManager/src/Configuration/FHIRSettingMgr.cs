/*
 * Reads the single FHIR setting and saves it, first encrypting the plain admin password and client
 * secret into their stored fields.
 */
using MelriRel.DataAccess.Accessor.Configuration;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp;

namespace MelriRel.BussinessManager.Configuration
{
    public class FHIRSettingMgr : BaseSimpleMgr
    {
        public static FHIRSetting GetSingle(IDataContextWrapper dc)
        {
            return FHIRSettingDAO.GetSingle(dc);
        }

        #region modification

        /// <summary>
        /// Both secrets are encrypted again from the Plain properties on every save. Only an entity
        /// with ID 0 is queued for insert, and in either case Audit runs before SubmitChanges,
        /// while the changes are still pending.
        /// </summary>
        public void SaveOrUpdate(IDataContextWrapper dc, FHIRSetting entity)
        {
            Guard.ArgumentNotNull(dc, "dc");
            Guard.ArgumentNotNull(entity, "entity");

            entity.AdminPassword = FHIRSetting.Encrypt(entity.PlainAdminPassword);
            entity.ClientSecret = FHIRSetting.Encrypt(entity.PlainClientSecret);

            if (entity.ID == 0)
            {
                dc.InsertOnSubmit(entity);
            }
            Audit<FHIRSetting>(dc);
            dc.SubmitChanges();
        }
       
        public FHIRSettingMgr()
        {
        }

        public static FHIRSettingMgr Instance = new FHIRSettingMgr();

        #endregion
    }
}
