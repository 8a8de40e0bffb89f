using WinApp.Objects;

namespace WinApp.GeneralModules.DataAccess
{
    // An IDNameCode with a check flag, for pick lists.
    public class FlagIDNameCode : IDNameCode
    {
        public bool Flag { get; set; }
    }

    // A user with a check box, for pick lists.
    public class FlagGuidName : GuidName
    {
        public bool Flag { get; set; }
    }
}
