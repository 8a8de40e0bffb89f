// Field-related enumerations of the note engine.
namespace MelriRel.DataAccess.FieldIDs
{
    public enum AssigmentDataType
    {
        Text = 0,
        Number = 1,
        DateTime = 2
    }

    public enum PopupType
    {
        NoPopup = 0,
        PopupForm1 = 1,
        PopupForm2 = 2
    }
}
