/*
 * Entity Framework mapping of the License table: a product name with its XML content, plus
 * creation and modification stamps.
 */
using System;
using WinApp.DataAccess.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;


namespace WinApp.DataAccess.ShareEntities
{
    /// <summary>
    /// License
    /// </summary>
    [Table("License")]
    public class License
    {
        public int ID { get; set; }

        [Required]
        [StringLength(50)]
        public string CreatedBy { get; set; }

        public DateTime CreatedDate { get; set; }

        [Required]
        [StringLength(50)]
        public string ModifiedBy { get; set; }

        public DateTime ModifiedDate { get; set; }

        [Required]
        [StringLength(200)]
        public string ProductName { get; set; }

        [Column(TypeName = "xml")]
        [Required]
        public string Xml { get; set; }

        /// <summary>
        /// Stamps both dates with local DateTime.Now and both users with App.UserName; when Entity
        /// Framework loads a row it runs this constructor first and then overwrites these values
        /// from the database.
        /// </summary>
        public License()
        {
            ModifiedDate = System.DateTime.Now;
            ModifiedBy = App.UserName;

            CreatedDate = System.DateTime.Now;
            CreatedBy = App.UserName;
        }

    }
}
