namespace WinApp.GeneralModules.Globals
{
    // Fixed values of the module: the permission operations guarding its screens.
    public static class Constants
    {
        public static class MessageGuide
        {
            // Message guides are guarded by one operation for reading and changing alike.
            public static class Operation
            {
                public const CheckAccessHelper.Operation Retrive = CheckAccessHelper.Operation.Messaging_Management_Guides;
                public const CheckAccessHelper.Operation Create = CheckAccessHelper.Operation.Messaging_Management_Guides;
                public const CheckAccessHelper.Operation Update = CheckAccessHelper.Operation.Messaging_Management_Guides;
                public const CheckAccessHelper.Operation Delete = CheckAccessHelper.Operation.Messaging_Management_Guides;
            }
        }
    }
}
