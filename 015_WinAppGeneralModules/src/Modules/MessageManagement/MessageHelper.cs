/*
 * Helpers for the message screens: an entity picker is wired to a name label and a callback,
 * recipients are appended to a semicolon-separated address text, the space-delimited word around
 * the caret is selected, and a prior message is rendered as an HTML quote. The entity methods
 * depend on Entry.Instance.EntityDetailHelper; when it is null they change nothing or return null.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using WinApp.UICommon;
using DevExpress.XtraEditors;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.Interfaces;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public static class MessageHelper
    {
        public static void SetEntityButtonEditValue(BaseButtonEdit beEntity, LabelTextEdit lblEntityName, IGMDataContextWrapper dc, int? entityID)
        {
            if (Entry.Instance.EntityDetailHelper != null)
            {
                // Looks up the entity among all names from the data context; if none has a
                // matching ID, the control is left as it was.
                IDNameCode entity = Entry.Instance.EntityDetailHelper.GetEntityNames(dc).FirstOrDefault(x => x.ID == entityID);
                if (entity != null)
                {
                    beEntity.SetValues(lblEntityName, new IDNameCodeEntity(entity));
                }
            }
        }

        public static BaseButtonEdit CreateEntityControl(LabelTextEdit lblEntityName, CheckEdit chkCCDA, Action<int> action)
        {
            // Stays null when the helper or its EntityButtonEdit factory is missing, so callers
            // must handle a null control.
            BaseButtonEdit beEntity = null;
            if (Entry.Instance.EntityDetailHelper != null && Entry.Instance.EntityDetailHelper.EntityButtonEdit != null)
            {
                beEntity = Entry.Instance.EntityDetailHelper.EntityButtonEdit();
                beEntity.Location = new Point(56, 109);
                beEntity.Visible = true;
                beEntity.Cursor = Cursors.Hand;
                beEntity.EntitySelected += (sender, entity) =>
                {
                    beEntity.SetValues(lblEntityName, entity);
                    // A cleared selection with a null entity reaches the callback as ID 0.
                    action?.Invoke(entity?.ID ?? 0);
                    if (chkCCDA != null)
                    {
                        chkCCDA.Properties.ReadOnly = false;
                    }
                };
                beEntity.DoubleClick += (sender, e) =>
                {
                    if (beEntity.NullableEntityID != null)
                    {
                        Entry.OpenEntityDetailForm(beEntity.FindForm(), beEntity.NullableEntityID.Value);
                    }
                };
            }
            return beEntity;
        }

        public static string AddRecipient(string str, string recipient)
        {
            if (str == null)
            {
                str = string.Empty;
            }
            // Trailing whitespace is ignored when checking for an existing separator: "" gives
            // "bob", "amy;" gives "amy;bob", and "amy" gives "amy; bob".
            if (str.TrimEnd().Length == 0 || str.TrimEnd()[str.TrimEnd().Length - 1] == ';')
            {
                str = str + recipient;
            }
            else
            {
                str = str + "; " + recipient;
            }
            return str;
        }

        public static void AddRecipient(TextEdit txt, string recipient)
        {
            txt.Text = AddRecipient(txt.Text, recipient);
        }

        public static void AddGroupRecipient(TextEdit txt, int userGroupID)
        {
            // Each user is appended through AddRecipient, so separators are inserted between group
            // members.
            foreach (string recip in L.Get<IUserDataHelper>().GetUsersInGroup(userGroupID))
            {
                AddRecipient(txt, recip);
            }
        }

        public static void SelectRecipient(TextEdit txt)
        {
            if (txt != null)
            {
                // For text "a; bob; c" with the caret at 4, the next space is at 7 and the
                // previous space is at 2. The selection then runs from 2 with length 5, covering "
                // bob;".
                int nextSemicolonPos = txt.Text.Substring(txt.SelectionStart).IndexOf(' ');
                int lastSemicolonPos = txt.Text.Substring(0, txt.SelectionStart).LastIndexOf(' ');
                nextSemicolonPos = nextSemicolonPos == -1 ? txt.Text.Length : nextSemicolonPos + txt.SelectionStart;
                lastSemicolonPos = lastSemicolonPos == -1 ? 0 : lastSemicolonPos;
                txt.SelectionStart = lastSemicolonPos;
                txt.SelectionLength = nextSemicolonPos - lastSemicolonPos;
            }
        }

        public static string CreateIncludedMessage(IMessage msg)
        {
            // Field values are inserted as they are, each after a bold label, with two line breaks
            // before the quote and after it.
            return "<Html><Body><Br><Br><B>From:</B>" + msg.CreatedBy + "<Br><B>To:</B>" + msg.To + "<Br><B>Cc:</B>" + msg.Cc + "<Br><B>Subject:</B>" + msg.Subject + "<Br><B>Original Message:</B><Br>" + msg.Content + "<Br><Br></Body></Html>";
        }
    }
}
