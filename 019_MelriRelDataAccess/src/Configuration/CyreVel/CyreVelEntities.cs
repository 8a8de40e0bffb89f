// CyreVel (practice-management service) tables: the account settings, user links, entity maps and logs.
using System;
using System.Data.Linq.Mapping;
using System.Text;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    // Table dbo.CyreVelConfiguration: one row; the account, client id and secret are stored encrypted.
    [Table(Name = "dbo.CyreVelConfiguration")]
    public partial class CyreVelConfiguration : IIDEntity
    {
        private const string EncryptKey = "{ENCRYPTION-KEY-PLACEHOLDER}";

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string BaseUrl { get; set; }

        [Column]
        public string AccountID { get; set; }

        [Column]
        public string ClientID { get; set; }

        [Column]
        public string ClientSecret { get; set; }

        [Column]
        public bool IsEnabled { get; set; }

        public string ClearAccountID => Decrypt(AccountID);

        public string ClearClientID => Decrypt(ClientID);

        public string ClearClientSecret => Decrypt(ClientSecret);

        // BaseUrl joined with a relative path by exactly one '/'.
        public string GetUrl(string relativeUrl)
        {
            return (BaseUrl ?? string.Empty).TrimEnd('/', '\\') + "/" + (relativeUrl ?? string.Empty).TrimStart('/', '\\');
        }

        // "clientId:secret" in Base64, for HTTP Basic authentication at the token endpoint.
        public string GetBase64ClientIdAuth()
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(ClearClientID + ":" + ClearClientSecret));
        }

        public static string Encrypt(string plainText)
        {
            return StringHelper.IsBlank(plainText) ? plainText : Encryptor.EncryptAES(plainText, EncryptKey);
        }

        // Text that does not decrypt is taken as stored in plain.
        private static string Decrypt(string cipherText)
        {
            if (StringHelper.IsBlank(cipherText))
                return cipherText;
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

    // Table dbo.CyreVelUser: the CyreVel user name of a program user.
    [Table(Name = "dbo.CyreVelUser")]
    public partial class CyreVelUser : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public Guid UserID { get; set; }

        [Column]
        public string UserName { get; set; }
    }

    // Table dbo.CyreVelEntityMap: links a CyreVel id (PsID) to a local row of the named entity type.
    [Table(Name = "dbo.CyreVelEntityMap")]
    public partial class CyreVelEntityMap : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string PsID { get; set; }

        [Column]
        public int EntityID { get; set; }

        [Column]
        public string EntityType { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }
    }

    // Table dbo.CyreVelPushedMessage: messages CyreVel pushed to the program, with the answer given.
    [Table(Name = "dbo.CyreVelPushedMessage")]
    public partial class CyreVelPushedMessage : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Message { get; set; }

        [Column]
        public bool IsSuccess { get; set; }

        [Column]
        public string Response { get; set; }

        [Column]
        public string IPAddress { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }
    }

    // Table dbo.CyreVelRequestLog: calls the program made to CyreVel.
    [Table(Name = "dbo.CyreVelRequestLog")]
    public partial class CyreVelRequestLog : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Url { get; set; }

        [Column]
        public string Request { get; set; }

        [Column]
        public string Response { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }
    }
}
