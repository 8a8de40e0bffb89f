// Table dbo.Gui_ChiefComplaint: chief-complaint templates (guides); and the reads the complaint report needs.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Gui_ChiefComplaint")]
    public partial class ChiefComplaint : IIDNameEntity, IRecordHistory, IModifiedDateEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string Description { get; set; }
        /// <summary>
        /// Inactive is a plain column; ChiefComplaintDAO.GetList does not filter on it.
        /// </summary>
        [Column] public bool Inactive { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }
        [Column] public DateTime ModifiedDate { get; set; }
        [Column] public string ModifiedBy { get; set; }

        /// <summary>
        /// LINQ to SQL calls a private method with this name and signature for each inserted,
        /// updated or deleted row during SubmitChanges; it passes that action on to
        /// EntityMapper.Stamp.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Guides
{
    public static class ChiefComplaintDAO
    {
        /// <summary>
        /// Returns a deferred query over every template, active or not.
        /// </summary>
        public static IQueryable<ChiefComplaint> GetList(IDataContextWrapper dc)
        {
            return dc.GetEntities<ChiefComplaint>();
        }
    }
}
