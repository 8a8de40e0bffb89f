/*
 * Holds the fixed English message texts shown to users as constants. A few are composite format
 * strings whose numbered placeholders are filled with string.Format before display.
 */
namespace WinApp.Resources
{
    /// <summary>
    /// These are const fields, so each value is copied into calling assemblies when they compile;
    /// after changing a text, every assembly that uses it must be rebuilt to show the new wording.
    /// </summary>
    public static class StringResources
    {
        public const string BEFORE_CHANGING_ANY_SETTING_PLEASE_ENSURE_ALL_FORMS_ARE_CLOSED = "Before changing any setting, please ensure all forms are closed.";
        public const string CANNOT_OPEN_THE_BACKUP_FILE = "Cannot open the backup file.";
        public const string DEACTIVATED_SUCESSFULLY = "Deactivated successfully.";
        public const string DO_YOU_WANT_TO_DELETE_THE_INFO = "Do you want to delete the information?";
        public const string FAILED_TO_DEACTIVATE_ONLINE = "Failed to deactivate online.";
        /// <summary>
        /// Takes three arguments in order: the locked item, who holds the lock, and since when;
        /// fewer than three makes string.Format throw a FormatException.
        /// </summary>
        public const string LOCKED_MESSAGE = "The {0} is locked by {1} since {2}.";
        public const string PLEASE_ENTER_REGISTERED_NAME_SERIAL_NO = "Please enter the registered name and serial number.";
        public const string PLEASE_SELECT_A_FOLDER_IN_A_SHARED_SERVER = "Please select a folder in a shared server.";
        public const string Range_End_must_be_greater_than_Range_Start = "Range End must be greater than Range Start.";
        public const string SAVE_MESSAGE = "Do you want to save the changes?";
        public const string SOME_SELECTED_FIELDS_HAVE_DATAS_ARE_YOU_SURE_TO_DELETED = "Some selected fields have data. Are you sure to delete them?";
        /// <summary>
        /// Takes one argument, placed where the text names whose SQL scripts have errors.
        /// </summary>
        public const string THERE_ARE_ERRORS_IN_SQLSCRIPTS = "There are errors in the SQL scripts of {0}.";
        public const string THERE_IS_A_NEW_VERSION = "There is a new version. Do you want to update now?";
        public const string THERE_IS_A_NEW_VERSION_WITH_NewDBVersion = "There is a new version with a new database version. Do you want to update now?";
        public const string THE_DATABASE_IS_ALREADY_IN_THE_LIST = "The database is already in the list.";
        public const string THE_DATABASE_IS_NOT_A_VALID_DATABASE = "The database is not a valid database.";
        public const string THE_INFORMATION_YOU_ENTERED_DOES_NOT_MATCH_OUR_RECORDS = "The information you entered does not match our records.";
        /// <summary>
        /// Takes one argument, the length limit, for example string.Format with 50 gives "The
        /// length should be less than 50.".
        /// </summary>
        public const string THE_LENGTH_SHOULD_BE_LESS_THAN = "The length should be less than {0}.";
        public const string THE_RECORD_CANT_BE_DELETED = "The record can't be deleted.";
        public const string THE_SELECTED_FIELD_HAS_DATAS_ARE_YOU_SURE_TO_DELETED = "The selected field has data. Are you sure to delete it?";
        public const string THE_SETTING_FOR_UPDATE_IS_BLANK = "The setting for update is blank.";
        public const string THIS_KEY_REGISTRATION_HAS_ALREADY_REACHED_ITS_CLIENT_COUNT = "This key registration has already reached its client count.";
    }
}
