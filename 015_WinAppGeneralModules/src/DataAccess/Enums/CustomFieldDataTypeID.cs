/*
 * Defines the fixed set of custom field data types as shared instances, each pairing the integer
 * ID a field row stores with a display name. Code checks a type against a stored ID with the ==
 * and != operators on int, and turns it into that ID with the explicit cast. ToString gives the
 * display name. Equality between two instances is by reference.
 */
namespace WinApp.GeneralModules.DataAccess.Enums
{
    // The kinds of custom field; a field row stores the ID.
    public sealed class CustomFieldDataTypeID
    {
        /// <summary>
        /// The IDs run from 0 to 15 in declaration order, and Unknown holds 0.
        /// </summary>
        public static readonly CustomFieldDataTypeID Unknown = new CustomFieldDataTypeID(0, "Unknown");
        public static readonly CustomFieldDataTypeID Text = new CustomFieldDataTypeID(1, "Text");
        public static readonly CustomFieldDataTypeID Number = new CustomFieldDataTypeID(2, "Number");
        public static readonly CustomFieldDataTypeID RealNumber = new CustomFieldDataTypeID(3, "Real Number");
        public static readonly CustomFieldDataTypeID Monetary = new CustomFieldDataTypeID(4, "Monetary");
        public static readonly CustomFieldDataTypeID Date = new CustomFieldDataTypeID(5, "Date");
        public static readonly CustomFieldDataTypeID Phone = new CustomFieldDataTypeID(6, "Phone");
        public static readonly CustomFieldDataTypeID SocialSecurity = new CustomFieldDataTypeID(7, "Social Security");
        public static readonly CustomFieldDataTypeID DropDownList = new CustomFieldDataTypeID(8, "Drop Down List");
        public static readonly CustomFieldDataTypeID ComboBox = new CustomFieldDataTypeID(9, "Combo Box");
        public static readonly CustomFieldDataTypeID MultiSelectComboBox = new CustomFieldDataTypeID(10, "Multi Selection Combo Box");
        public static readonly CustomFieldDataTypeID RichTextBox = new CustomFieldDataTypeID(11, "Rich Text Box");
        public static readonly CustomFieldDataTypeID InternetLink = new CustomFieldDataTypeID(12, "Internet Link");
        public static readonly CustomFieldDataTypeID FileBrowser = new CustomFieldDataTypeID(13, "File Browser");
        public static readonly CustomFieldDataTypeID Multimedia = new CustomFieldDataTypeID(14, "Multimedia");
        public static readonly CustomFieldDataTypeID File = new CustomFieldDataTypeID(15, "File");

        /// <summary>
        /// The constructor is public, so an instance made here with an existing ID is a separate
        /// object. Because Equals compares references, it does not equal the shared field with that
        /// ID, though == against the int still matches it.
        /// </summary>
        public CustomFieldDataTypeID(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public int ID { get; }
        public string Name { get; }

        /// <summary>
        /// This reads ID directly, so a null type throws NullReferenceException.
        /// </summary>
        public static explicit operator int(CustomFieldDataTypeID type) => type.ID;

        /// <summary>
        /// A null type gives a null int?, which never equals id. So null == 5 is false and null !=
        /// 5 is true.
        /// </summary>
        public static bool operator ==(CustomFieldDataTypeID type, int id) => type?.ID == id;

        public static bool operator !=(CustomFieldDataTypeID type, int id) => !(type == id);

        public override bool Equals(object obj) => ReferenceEquals(this, obj);

        /// <summary>
        /// Hashing by ID keeps the hash consistent with reference Equals, because the same
        /// reference always has the same ID.
        /// </summary>
        public override int GetHashCode() => ID;

        public override string ToString() => Name;
    }
}
