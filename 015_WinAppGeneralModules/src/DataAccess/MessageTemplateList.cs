using System;

namespace WinApp.GeneralModules.DataAccess
{
    /// <summary>
    /// Row shape for message lists, adding sender, recipients, send time and attachment flag to the
    /// base template fields.
    /// </summary>
    public class MessageTemplateList : MessageTemplateListBase
    {
        public string From { get; set; }
        public string To { get; set; }
        public string Cc { get; set; }
        public DateTime SentOn { get; set; }
        public bool HasAttachment { get; set; }

        public string EntityName { get; set; }
    }
}
