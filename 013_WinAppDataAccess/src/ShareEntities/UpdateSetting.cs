/*
 * Entity Framework mapping of the UpdateSetting table, holding per-product update settings: the
 * update method, FTP server details and optional proxy settings. StringLength attributes set
 * column sizes and validation limits, and Required makes the product name, method, FTP URL, user
 * name and password non-null.
 */
namespace WinApp.DataAccess.ShareEntities
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System;

    /// <summary>
    /// UpdateSetting
    /// </summary>
    [Table("UpdateSetting")]
    public class UpdateSetting
    {
        public int ID { get; set; }

        public DateTime CreatedDate { get; set; }

        [StringLength(50)]
        public string CreatedBy { get; set; }

        public DateTime ModifiedDate { get; set; }

        [StringLength(50)]
        public string ModifiedBy { get; set; }


        [Required]
        [StringLength(200)]
        public string ProductName { get; set; }

        [Required]
        [StringLength(50)]
        public string UpdateMethod { get; set; }

        public int FtpServerType { get; set; }

        public int? FtpPort { get; set; }

        [Required]
        [StringLength(200)]
        public string FtpUrl { get; set; }

        [Required]
        [StringLength(200)]
        public string FtpUserName { get; set; }

        [Required]
        [StringLength(200)]
        public string FtpPassword { get; set; }

        [StringLength(2000)]
        public string LocalFolder { get; set; }

        public int? ProxyType { get; set; }

        public bool? ProxyNeedAuthenticate { get; set; }

        [StringLength(200)]
        public string ProxyHost { get; set; }

        public int? ProxyPort { get; set; }

        [StringLength(200)]
        public string ProxyUserName { get; set; }
        [StringLength(200)]
        public string ProxyPassword { get; set; }

        /// <summary>
        /// Stamps creation and modification with local DateTime.Now and App.UserName; values loaded
        /// by Entity Framework replace them. Unlike License, CreatedBy and ModifiedBy are optional
        /// here.
        /// </summary>
        public UpdateSetting()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }
    }
}
