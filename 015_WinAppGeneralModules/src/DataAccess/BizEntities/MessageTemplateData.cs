/*
 * Message template content is split into a base with code, subject, body and priority, and a
 * derived type that adds recipients, send time and an optional entity ID.
 */
using System;

namespace WinApp.GeneralModules.DataAccess.BizEntities
{
  public class MessageTemplateData : MessageTemplateDataBase
  {
    public DateTime SentOn { get; set; }

    public string To { get; set; }

    public string Cc { get; set; }

    public string Bcc { get; set; }

    public int? EntityID { get; set; }
  }

  public class MessageTemplateDataBase
  {
    public string Code { get; set; }

    public string Subject { get; set; }

    public string Content { get; set; }

    public int PriorityID { get; set; }
  }
}
