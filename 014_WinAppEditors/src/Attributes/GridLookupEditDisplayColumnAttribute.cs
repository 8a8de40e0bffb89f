using System;

namespace WinApp.Attributes
{
    // Marks a property that a grid lookup shows as a column, with its caption.
    [AttributeUsage(AttributeTargets.Property)]
    public class GridLookupEditDisplayColumnAttribute : Attribute
    {
        public GridLookupEditDisplayColumnAttribute(string caption)
        {
            Caption = caption;
        }

        public string Caption { get; }

        public bool Visible { get; set; } = true;
    }
}
