/*
 * Row shape for a message template list, with a read-only priority name taken from the description
 * of PriorityID cast to EmailPriorities; the raw ID is hidden from generated fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using WinApp.DataHelpers;
using WinApp.Email;

namespace WinApp.GeneralModules.DataAccess
{
    public class MessageTemplateListBase
    {
        public int ID { get; set; }

        public string Code { get; set; }

        public string Subject { get; set; }

        [Display(AutoGenerateField = false)]
        public int PriorityID { get; set; }

        public string PriorityName
        {
            get { return ((EmailPriorities) PriorityID).GetDescription(); }
        }

        public DateTime ModifiedDate { get; set; }
    }
}
