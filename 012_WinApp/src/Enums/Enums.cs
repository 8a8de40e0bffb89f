/*
 * Option sets passed between modules, among them the kind of validation message that
 * ModelStateDictionary.ThrowException and ValidationException receive.
 */
namespace WinApp.Enums
{
    public enum ValidationMessageType
    {
        DefaultMessage,
        MessageBox,
        WinAlert,
        ShowJustFirstError,
        ShowMessageAndThrow,
        Code,
        Medium,
        /// <summary>
        /// Warn and Warning both make ThrowException count ignorable errors too.
        /// </summary>
        Warn,
        Warning
    }

    public enum DatabaseBackupTypes
    {
        None,
        Normal,
        Database,
        Regular,
        Source
    }

    public enum UserProfileStorageType
    {
        Code,
        Database,
        Folder
    }

    public enum AgeRangeFormatTypes
    {
        PatientDetailFemalePregnacName
    }

    public enum NetSqlAzManItemTypes
    {
        Role,
        Task,
        Operation
    }
}
