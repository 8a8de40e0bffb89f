/*
 * Base for the Commons group kinds. Name is the class name with "CustomFieldProp" removed
 * (DateCustomFieldProp gives Date), and the group ID is 100.
 */
namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public abstract class GeneralCustomFieldPropBase : CustomFieldPropBase
    {
        public override string Name
        {
            get { return GetType().Name.Replace("CustomFieldProp", ""); }
        }

        public override string GroupName
        {
            get { return "Commons"; }
        }

        public override int GroupID
        {
            get { return Commons; }
        }

        public const int Commons = 100;
    }
}
