/*
 * Builds detached, plain copies of custom tabs, their fields and each field's list values from the
 * LINQ to SQL entities, using AutoMapper for the column values. The factory queries the context's
 * tabs, orders them by Sequence and loads them before mapping each one. SlimCustomTab.Create then
 * replaces the mapped field list with copies ordered by Sequence, and each
 * SlimCustomTabField.Create adds copies of its list values in the same way. The three Create
 * methods depend on the mapper configuration for these pairs of types being set up before they are
 * called.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
    // A custom tab detached from the data context, with its fields, for building the runtime screens.
    public class SlimCustomTab
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public int EntityTypeID { get; set; }
        public int? EntityID { get; set; }
        public int DisplayWayID { get; set; }
        public int Sequence { get; set; }
        public bool Inactive { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string LayoutXml { get; set; }
        /// <summary>
        /// Starts as an empty list, so a tab created directly, without Create, still has a non-null
        /// Fields.
        /// </summary>
        public IList<SlimCustomTabField> Fields { get; set; } = new List<SlimCustomTabField>();

        /// <summary>
        /// A plain cast; an ID with no matching enum member still gives a value, just not a named
        /// one.
        /// </summary>
        public CustomTabDisplayWay DisplayWay => (CustomTabDisplayWay)DisplayWayID;

        public static SlimCustomTab Create(CustomTab tab)
        {
            var slim = Mapper.Map<SlimCustomTab>(tab);
            // Replaces whatever Mapper.Map put in Fields. Fields with Sequence 3, 1, 2 come out in
            // the order 1, 2, 3.
            slim.Fields = tab.CustomTabFields.OrderBy(f => f.Sequence).Select(SlimCustomTabField.Create).ToList();
            return slim;
        }
    }

    public class SlimCustomTabField
    {
        public int ID { get; set; }
        public int TabID { get; set; }
        public string Name { get; set; }
        public string Prompt { get; set; }
        public string Description { get; set; }
        public int DataTypeID { get; set; }
        public int? Length { get; set; }
        public string RangeStart { get; set; }
        public string RangeEnd { get; set; }
        public int Sequence { get; set; }
        public int? SortNumber { get; set; }
        public int? ParentID { get; set; }
        public int? LocationX { get; set; }
        public int? LocationY { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public bool Inactive { get; set; }
        public string ListNames { get; set; }
        /// <summary>
        /// Starts empty, so JoinedListDataNames works on a field that has no list values.
        /// </summary>
        public IList<SlimCustomFieldListData> FieldListDatas { get; set; } = new List<SlimCustomFieldListData>();

        /// <summary>
        /// List values named "Yes" and "No" give "Yes,No"; a field with no list values gives an
        /// empty string.
        /// </summary>
        public string JoinedListDataNames => string.Join(",", FieldListDatas.Select(x => x.Name));

        /// <summary>
        /// True only when both sizes are set, because Size uses 0 for a missing part: Width 120
        /// with no Height gives 120 by 0.
        /// </summary>
        public bool HasSize => Width.HasValue && Height.HasValue;

        public System.Drawing.Size Size => new System.Drawing.Size(Width ?? 0, Height ?? 0);

        /// <summary>
        /// Converts back to an entity through Mapper.Map alone; unlike Create, no separate step
        /// follows for the list values.
        /// </summary>
        public CustomTabField ToField() => Mapper.Map<CustomTabField>(this);

        public static SlimCustomTabField Create(CustomTabField field)
        {
            var slim = Mapper.Map<SlimCustomTabField>(field);
            // List values keep the order the association returns them in; they are not sorted by
            // Sequence here.
            slim.FieldListDatas = field.CustomFieldListDatas.Select(SlimCustomFieldListData.CreateInstance).ToList();
            return slim;
        }
    }

    public class SlimCustomFieldListData : WinApp.Objects.IIDNameEntity
    {
        public int ID { get; set; }
        public int FieldID { get; set; }
        public string Name { get; set; }
        public bool IsPrivate { get; set; }
        public bool Selected { get; set; }
        public int Sequence { get; set; }

        public static SlimCustomFieldListData CreateInstance(CustomFieldListData data) => Mapper.Map<SlimCustomFieldListData>(data);
    }

    public class SlimCustomTabFactory : ISlimCustomTabFactory
    {
        public IList<SlimCustomTab> GetList(IGMDataContextWrapper dc, int entityTypeID)
        {
            // ToList runs the query first, so SlimCustomTab.Create and its mapping work on loaded
            // entities rather than inside the query. Inactive tabs are included.
            return dc.CustomTabs.Where(t => t.EntityTypeID == entityTypeID).OrderBy(t => t.Sequence).ToList().Select(SlimCustomTab.Create).ToList();
        }

        public SlimCustomTab GetSingleByEntityType(IGMDataContextWrapper dc, int entityTypeID)
        {
            // Takes the first matching tab with no ordering applied, and returns null when the
            // entity type has no tab.
            var tab = dc.CustomTabs.FirstOrDefault(t => t.EntityTypeID == entityTypeID);
            return tab == null ? null : SlimCustomTab.Create(tab);
        }

        public IList<SlimCustomTab> GetList(IGMDataContextWrapper dc)
        {
            // Every tab of every entity type, inactive ones included, ordered by Sequence.
            return dc.CustomTabs.OrderBy(t => t.Sequence).ToList().Select(SlimCustomTab.Create).ToList();
        }
    }
}
