/*
 * Defines the rich-text kind of custom field, whose stored value is HTML. Plain text from import
 * is wrapped as HTML, and display text for stored values is turned back into plain text through a
 * RichEditDocumentServer. In grids, a popup container editor lazily hosts one RichTextboxControl
 * that loads the cell's HTML on open and returns the edited HTML as the new value.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraRichEdit;

using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using  WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    public class RichTextBoxCustomFieldProp : GeneralCustomFieldPropBase
    {
        #region Constructors

        #endregion

        #region ICustomFieldProp Members


        public override CustomFieldDataTypeID DataTypeID
        {
            get { return CustomFieldDataTypeID.RichTextBox; }
        }

        public override Type ControlType
        {
            get { return typeof(RichTextboxControl); }
        }

        public override void SetEditValue(Control control, string editValue)
        {
            var rtf = control as RichTextboxControl;
            if (rtf != null)
            {
                rtf.HtmlText = editValue;
            }
        }

        public override string GetEditValue(IGMDataContextWrapper dc, Control control)
        {
            var rtf = control as RichTextboxControl;
            return rtf?.HtmlText;
        }

        public override string GetDataByText(IGMDataContextWrapper dc, int? fieldID, string text)
        {
            if (text.IsBlank())
            {
                // Blank input is returned as is instead of becoming an empty HTML document.
                return text;
            }

            return $"<html><body>{text}</body></html>";
        }

        public override string GetDisplayText(IGMDataContextWrapper dc, string editValue)
        {
            if (editValue.IsBlank())
            {
                return editValue;
            }

            // The document server parses the HTML and gives its plain text; the using block
            // disposes it after each call.
            using (var doc = new RichEditDocumentServer { HtmlText = editValue })
            {
                return doc.Text;
            }
        }

        public override string GetDisplayText(Control control)
        {
            var rtf = control as RichTextboxControl;
            // This overload returns the raw HTML from the control, not plain text.
            return rtf?.HtmlText;
        }

        public override RepositoryItem Create_RI_Editor(SlimCustomTabField field)
        {
            var ri = new RepositoryItemPopupContainerEdit();

            // One popup container is shared by every editor created from this repository item, so
            // all of them reuse the same rich-text control.
            var ppc = new PopupContainerControl();
            ri.PopupControl = ppc;

            // When the popup closes with a result, the control's HTML becomes the cell's new
            // value.
            ri.QueryResultValue += (sender, e) =>
            {
                var rtf = ppc.Descendants<RichTextboxControl>().FirstOrDefault();
                e.Value = rtf?.HtmlText;
            };

            ri.CustomDisplayText += (sender, e) =>
            {
                // The cell shows plain text converted from the stored HTML.
                using (var doc = new RichEditDocumentServer {HtmlText = e.Value?.ToString()})
                {
                    e.DisplayText = doc.Text;
                }
            };

            ri.QueryPopUp += (sender, e) =>
            {
                var p = (PopupContainerEdit) sender;
                var rtf = ppc.Descendants<RichTextboxControl>().FirstOrDefault();
                if (rtf == null)
                {
                    //initialization runs one time only
                    rtf = new RichTextboxControl();
                    ppc.Controls.Add(rtf);
                }

                // The rich-text control is reloaded from the editor's current value on each open,
                // so edits left from another cell do not carry over.
                rtf.HtmlText = p.EditValue?.ToString();

                // The popup is as wide as the editor less 4 pixels and 30 pixels taller than the
                // control; for a 300-pixel editor and a 200-pixel control it becomes 296 by 230.
                ri.PopupFormSize = new Size(p.Width - 4, rtf.Size.Height + 30);
                rtf.Width = p.Width - 4;
            };

            return ri;
        }

        #endregion
    }
}
