// Table dbo.FHIRSetting: the practice's FHIR server account; secrets are stored encrypted.
using System.Data.Linq.Mapping;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.FHIRSetting")]
    public partial class FHIRSetting
    {
        /// <summary>
        /// Both AdminPassword and ClientSecret are encrypted and decrypted with this one key, so
        /// changing it leaves rows stored under the old key unreadable; Decrypt then returns their
        /// cipher text as if it were plain.
        /// </summary>
        private const string EncryptKey = "{ENCRYPTION-KEY-PLACEHOLDER}";
        /// <summary>
        /// Holds only what was assigned through PlainAdminPassword. While it is null, every read of
        /// PlainAdminPassword decrypts the AdminPassword column again.
        /// </summary>
        private string _plainAdminPassword;
        private string _plainClientSecret;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string AdminPassword { get; set; }

        [Column]
        public string ClientSecret { get; set; }

        public string PlainAdminPassword
        {
            // A value set through the setter wins over the column but is never written into
            // AdminPassword. To store it, AdminPassword has to be assigned separately, for example
            // with Encrypt(value).
            get { return _plainAdminPassword ?? Decrypt(AdminPassword); }
            set { _plainAdminPassword = value; }
        }

        public string PlainClientSecret
        {
            get { return _plainClientSecret ?? Decrypt(ClientSecret); }
            set { _plainClientSecret = value; }
        }

        public static string Encrypt(string plainText)
        {
            // Text that StringHelper.IsBlank accepts is returned unchanged, so an unset secret is
            // stored unchanged rather than encrypted.
            return StringHelper.IsBlank(plainText) ? plainText : Encryptor.EncryptAES(plainText, EncryptKey);
        }

        // Text that does not decrypt is taken as stored in plain.
        private static string Decrypt(string cipherText)
        {
            // Blank input skips the cipher entirely, the same rule Encrypt applies on the way in.
            if (StringHelper.IsBlank(cipherText))
            {
                return cipherText;
            }
            try
            {
                return Encryptor.DecryptAES(cipherText, EncryptKey);
            }
            catch
            {
                return cipherText;
            }
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public static class FHIRSettingDAO
    {
        public static FHIRSetting GetSingle(IDataContextWrapper dc)
        {
            // If several rows exist, the one with the lowest ID is used. Returns null when the
            // table is empty.
            return dc.GetEntities<FHIRSetting>().OrderBy(x => x.ID).FirstOrDefault();
        }
    }
}
