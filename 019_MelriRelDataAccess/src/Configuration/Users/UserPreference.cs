// Table dbo.UserPreference: per-user choices (chart tab, dashboard, signature passwords).
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.UserPreference")]
    public partial class UserPreference : IIDEntity
    {
        /// <summary>
        /// ID is generated by the database, and Add returns it after the insert.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        /// <summary>
        /// The membership Guid of the owning user; GetSingle returns the first row with this Guid.
        /// </summary>
        [Column]
        public Guid UserID { get; set; }

        /// <summary>
        /// A null ChartTabID or DashboardID means no choice has been stored.
        /// </summary>
        [Column]
        public int? ChartTabID { get; set; }

        [Column]
        public int? DashboardID { get; set; }

        [Column]
        public bool IsOpenDashboardAtLogin { get; set; }

        // Whether signing asks for the password again: notes, labs, prescriptions.
        [Column]
        public bool IsNoteSignaturePasswordRequired { get; set; }

        [Column]
        public bool IsLabSignaturePasswordRequired { get; set; }

        [Column]
        public bool IsRxSignaturePasswordRequired { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    /// <summary>
    /// This pairs a dashboard id with whether that dashboard opens at login.
    /// </summary>
    public class OpenAtLogin_DashboardID
    {
        public int? DashboardID { get; set; }

        public bool OpenAtLogin { get; set; }
    }

    // Whether a signature needs the user's password, for the operation asked about.
    public class SignaturePwdSetting
    {
        public CheckAccessHelper.Operation Operation { get; set; }

        public bool IsPasswordRequired { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;

    public partial interface IDataContextWrapper
    {
        IQueryable<UserPreference> UserPreferences { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<UserPreference> UserPreferences => GetEntities<UserPreference>();
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public static class UserUserPreferenceDAO
    {
        public static UserPreference GetSingle(IDataContextWrapper dc, Guid userID)
        {
            // Returns null when the user has no preference row.
            return dc.UserPreferences.FirstOrDefault(x => x.UserID == userID);
        }

        public static int Add(IDataContextWrapper dc, UserPreference entity)
        {
            // The entity is stamped as new, inserted and submitted at once, so the returned ID is
            // the generated key.
            ConfigDAOHelper.Stamp(entity, true);
            dc.InsertOnSubmit(entity);
            dc.SubmitChanges();
            return entity.ID;
        }

        public static int Update(IDataContextWrapper dc, UserPreference entity)
        {
            // No InsertOnSubmit is called here, so the entity must already be tracked by dc for
            // SubmitChanges to write the change.
            ConfigDAOHelper.Stamp(entity, false);
            dc.SubmitChanges();
            return entity.ID;
        }

        // Labs (text labs too) and prescriptions have their own switch; everything else follows the note one.
        public static SignaturePwdSetting GetNoteLabSignaturePasswordSetting(IDataContextWrapper dc, Guid userID, CheckAccessHelper.Operation op)
        {
            var preference = GetSingle(dc, userID);
            bool required = false;
            // Without a preference row, no operation requires the password.
            if (preference != null)
            {
                switch (op)
                {
                    // Example: both Show_Sign_Patient_Lab and Show_Sign_Patient_Text_Lab read the
                    // lab flag, Rx_Signature reads the prescription flag, and any other operation
                    // reads the note flag.
                    case CheckAccessHelper.Operation.Show_Sign_Patient_Lab:
                    case CheckAccessHelper.Operation.Show_Sign_Patient_Text_Lab:
                        required = preference.IsLabSignaturePasswordRequired;
                        break;
                    case CheckAccessHelper.Operation.Rx_Signature:
                        required = preference.IsRxSignaturePasswordRequired;
                        break;
                    default:
                        required = preference.IsNoteSignaturePasswordRequired;
                        break;
                }
            }
            // The operation asked about is returned with the answer.
            return new SignaturePwdSetting { Operation = op, IsPasswordRequired = required };
        }
    }
}
