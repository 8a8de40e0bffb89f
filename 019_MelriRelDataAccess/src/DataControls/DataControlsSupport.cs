// What the client's lookups read besides the lookup tables: routes, exercises, reactions, order categories, VFC statuses, relationships, health-language setting, note scope names.
using System;
using System.Collections.Generic;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    // Routes of administration of medications (SnomedCode: their SNOMED CT code).
    [Table(Name = "dbo.Dic_Route")]
    public partial class Route
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public string SnomedCode { get; set; }
    }

    // Exercises of the social history.
    [Table(Name = "dbo.Dic_Exercise")]
    public partial class Exercise
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
        [Column] public bool Inactive { get; set; }
    }

    // Reactions an allergy causes.
    [Table(Name = "dbo.Dic_AllergyReaction")]
    public partial class AllergyReaction
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
    }

    // Categories of orders.
    [Table(Name = "dbo.Dic_OrderCategory")]
    public partial class OrderCategory
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Name { get; set; }
    }

    // Vaccines for Children eligibility statuses (Code: the CDC VFC code, V01...).
    [Table(Name = "dbo.Dic_VFCStatus")]
    public partial class VFCStatus
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Code { get; set; }
        [Column] public string Name { get; set; }

        public static List<VFCStatus> GetItems(IDataContextWrapper dc) => dc.GetEntities<VFCStatus>().ToList();
    }

    // The practice's health-language (coded problem search) setting: one row.
    [Table(Name = "dbo.HealthLanguageSetting")]
    public partial class HealthLanguageSetting
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public bool IsEable { get; set; }
    }

    public partial class PreferredLanguage
    {
        [Column] public string ISOCode { get; set; }
    }

    public partial class NoteLetterType
    {
        [Column] public bool Inactive { get; set; }
    }

    public partial class Note
    {
        // "Note" for note guides, "Letter" for letter guides.
        public static string GetCaption(bool isNote) => isNote ? "Note" : "Letter";
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // Relationships of a guarantor or insured to the patient.
    public class RelationshipEntity
    {
        public static readonly RelationshipEntity Self = new RelationshipEntity(1, "Self");
        public static readonly RelationshipEntity Spouse = new RelationshipEntity(2, "Spouse");
        public static readonly RelationshipEntity Child = new RelationshipEntity(3, "Child");
        public static readonly RelationshipEntity Other = new RelationshipEntity(4, "Other");
        public static readonly IList<RelationshipEntity> Items = new List<RelationshipEntity> { Self, Spouse, Child, Other }.AsReadOnly();

        private RelationshipEntity(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }

        public string Name { get; }

        public static List<IDName> IDNames => Items.Select(x => new IDName(x.ID, x.Name)).ToList();
    }
}

namespace MelriRel.DataAccess.PatientNotes
{
    // The names of the note's scopes (its field groups), which custom tabs may not take.
    public static class NoteScopeName
    {
        public static IList<string> GetScopeNames() => FieldGroupID.AllFieldGroupIDs.Select(x => x.Name).ToList();
    }
}

namespace MelriRel.DataAccess
{
    public class HealthLanguageSettingDAO
    {
        public static readonly HealthLanguageSettingDAO Instance = new HealthLanguageSettingDAO();

        // The stored setting, or null when none is stored.
        public HealthLanguageSetting GetSingle(IDataContextWrapper dc) => dc.GetEntities<HealthLanguageSetting>().FirstOrDefault();
    }

    public partial interface IDataContextWrapper
    {
        IQueryable<Route> Routes { get; }
        IQueryable<Exercise> Exercises { get; }
        IQueryable<AllergyReaction> AllergyReactions { get; }
        IQueryable<OrderCategory> OrderCategories { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<Route> Routes => GetEntities<Route>();
        public IQueryable<Exercise> Exercises => GetEntities<Exercise>();
        public IQueryable<AllergyReaction> AllergyReactions => GetEntities<AllergyReaction>();
        public IQueryable<OrderCategory> OrderCategories => GetEntities<OrderCategory>();
    }
}
