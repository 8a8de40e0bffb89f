/*
 * Default name, password, first and last name and email for the practice administrator account.
 */
namespace PracticeDatabaseManage.Common
{
    public static class DataSettingKey
    {
        public static string Admin_User_Name = "Admin";
        public static string Admin_User_Default_Password = "!123abc";
        public static string Admin_FirstName = "Clinic";
        public static string Admin_LastName = "Admin";
        public static string Admin_Email = "support@vendor.example";                
    }
}
