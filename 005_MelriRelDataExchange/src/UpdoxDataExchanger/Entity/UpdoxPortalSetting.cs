/*
 * Serializable bag of portal display settings: an on switch, messaging permissions, contact-info
 * toggles, optional text blocks, daily hours and the practice ID. Several flags sit beside
 * matching text values, such as showWorkNumber with workNumber and addAboutUs with aboutUsText,
 * though nothing in this class links them.
 */
using System;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    /// <summary>
    /// The attribute and the explicit parameterless constructor let serializers create an instance
    /// and then fill its properties.
    /// </summary>
    [Serializable]
    public class UpdoxPortalSetting
    {
        public UpdoxPortalSetting()
        {

        }

        public bool enablePracticePortal { get; set; }

        // Messaging Center Permissions
        public bool readNotifications { get; set; }
        public bool createNewMessages { get; set; }
        public bool replyToMessages { get; set; }
        public bool fillOutForms { get; set; }
        public bool viewRecords { get; set; }

        // Enable Contact Info
        public bool showContactInfo { get; set; }
        public bool showWorkNumber { get; set; }
        public bool showFaxNumber { get; set; }
        public bool showEmail { get; set; }

        // Misc
        public bool addAboutUs { get; set; }
        public bool addNewAccountText { get; set; }
        public bool addNewMessageText { get; set; }
        public bool showHours { get; set; }

        public string headerNameDisplayed { get; set; }
        public string workNumber { get; set; }
        public string faxNumber { get; set; }
        public string emailAddress { get; set; }
        public string aboutUsText { get; set; }
        public string newAccountText { get; set; }
        public string newMessageText { get; set; }


        // Hours of Operation
        public string mondayHours { get; set; }
        public string tuesdayHours { get; set; }
        public string wednesdayHours { get; set; }
        public string thursdayHours { get; set; }
        public string fridayHours { get; set; }
        public string saturdayHours { get; set; }
        public string sundayHours { get; set; }

        /// <summary>
        /// The only integer and only PascalCase property; it is 0 when not set.
        /// </summary>
        public int PracticeID { get; set; }
    }
}
