/*
 * An immutable key for a custom field tab page, made of the tab ID, the entity type ID and how the
 * tab is displayed. It can be built from a SlimCustomTab or taken as one of two shared "empty"
 * placeholders, one for General tabs and one for Grid tabs. Empty returns the placeholder for the
 * requested display way, and every display way other than General gets the Grid placeholder.
 * IsEmpty only recognizes those two shared instances. Value equality compares all three fields, so
 * the class can be used in comparisons and hashed collections. The hash uses only the two IDs, so
 * values that are equal always hash the same.
 */
using System;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public sealed class CustomFieldTabPageData
    {
        /// <summary>
        /// Both placeholders use int.MinValue for both IDs, so they differ only by DisplayWay.
        /// </summary>
        private static readonly CustomFieldTabPageData EmptyGeneral = new CustomFieldTabPageData(int.MinValue,
                                                                                                 CustomTabDisplayWay
                                                                                                    .General,
                                                                                                 int.MinValue);

        private static readonly CustomFieldTabPageData EmptyGrid = new CustomFieldTabPageData(int.MinValue,
                                                                                              CustomTabDisplayWay.Grid,
                                                                                              int.MinValue);

        public CustomFieldTabPageData(int tabID, CustomTabDisplayWay displayWay, int entityTypeID)
        {
            TabID         = tabID;
            DisplayWay    = displayWay;
            EntityTypeID  = entityTypeID;
        }

        /// <summary>
        /// This is a reference check, because the class defines no == operator. A new instance
        /// built with the same int.MinValue values still reports IsEmpty as false.
        /// </summary>
        public bool IsEmpty => this == EmptyGeneral || this == EmptyGrid;

        public int TabID { get; }

        public int EntityTypeID { get; }

        public CustomTabDisplayWay DisplayWay { get; set; }

        public static CustomFieldTabPageData Empty(CustomTabDisplayWay displayWay)
        {
            if (displayWay == CustomTabDisplayWay.General)
                return EmptyGeneral;

            return EmptyGrid;
        }

        #region Override Equals

        public override bool Equals(object obj)
        {
            if (!(obj is CustomFieldTabPageData))
                return false;

            var obj2 = obj as CustomFieldTabPageData;
            return Equals(obj2);
        }

        public bool Equals(CustomFieldTabPageData other)
        {
            if (other == null)
                return false;

            // Returns early when both references point to the same object.
            if (this == other)
                return true;

            return other.TabID == TabID && other.DisplayWay.Equals(DisplayWay) &&
                   other.EntityTypeID == EntityTypeID;
        }

        /// <summary>
        /// Example: TabID 5 and EntityTypeID 2 give 5 * 397 + 2 = 1987. Because of unchecked, large
        /// IDs wrap around instead of throwing.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                var hashCode = TabID;
                hashCode = (hashCode * 397) + EntityTypeID.GetHashCode();
                return hashCode;
            }
        }

        #endregion
        
        public static CustomFieldTabPageData CreateInstance(SlimCustomTab tab)
        {
            return new CustomFieldTabPageData(tab.ID, tab.DisplayWay, tab.EntityTypeID);
        }
    }
}
