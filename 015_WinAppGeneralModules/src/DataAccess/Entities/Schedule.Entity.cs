// Schedule as an IEntity (row version; its nullable dates answer the interface), as the HL7 appointment export needs.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp.DataAccess.Interfaces;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    public partial class Schedule : IEntity
    {
        [Column(IsVersion = true, IsDbGenerated = true, AutoSync = AutoSync.Always, DbType = "rowversion NOT NULL", CanBeNull = false)]
        public Binary TimeStamp { get; set; }

        DateTime IRecordHistory.CreatedDate
        {
            get { return CreatedDate ?? DateTime.MinValue; }
            set { CreatedDate = value; }
        }

        DateTime IModifiedDateEntity.ModifiedDate
        {
            get { return ModifiedDate ?? DateTime.MinValue; }
            set { ModifiedDate = value; }
        }
    }
}
