/*
 * Wraps a rich-edit hyperlink as a document element. It keeps the editor control and the hyperlink
 * for subclasses, which supply a type name and build the URI string. BuildTypeQueryString turns
 * the type name into a query fragment. GetButtonEdit finds the multimedia browse editor on the
 * editor's form whose name matches the link's Guid. If none exists and the caller asks for one, it
 * creates a zero-sized editor and adds it to that form.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess.PatientNotes.DocumentModel;
using MelriRel.DataAccess.BizEntities;
using System;
using WinApp;
using WinApp.GeneralModules.Controls;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.DocumentModel
{
    public abstract class HyperlinkBase : IElement
    {
        protected readonly RichEditControl _richEdit;
        protected readonly Hyperlink _hyperlink;

        protected abstract string UriType { get; }

        public abstract string GetUriString();

        /// <summary>
        /// Only the editor is checked for null; the hyperlink is stored as given.
        /// </summary>
        protected HyperlinkBase(RichEditControl richEdit, Hyperlink hyperlink)
        {
            WinApp.Guard.ArgumentNotNull(richEdit, "richEdit");
            _richEdit = richEdit;
            _hyperlink = hyperlink;
        }

        protected string BuildTypeQueryString()
        {
            // For a subclass whose UriType is "image", this returns "type=image".
            return string.Format("{0}={1}", "type", UriType);
        }

        protected WinApp.GeneralModules.Controls.MultimediaBrowseButtonEdit GetButtonEdit(IMultimediaHyperlink link, bool createIfNotExists)
        {
            Form form = this._richEdit.FindForm();
            // The match compares the control name to link.Guid without regard to case, so each
            // link maps to at most the first control carrying its Guid as name.
            WinApp.GeneralModules.Controls.MultimediaBrowseButtonEdit buttonEdit = form.FirstOrDefault<WinApp.GeneralModules.Controls.MultimediaBrowseButtonEdit>(c => StringHelper.EqualsIgnoreCase(((Control)c).Name, link.Guid));
            if (buttonEdit == null && createIfNotExists)
            {
				buttonEdit = new WinApp.GeneralModules.Controls.MultimediaBrowseButtonEdit();
                // A link with no Guid gets a new 32-hex-digit name, so a later lookup by that
                // empty Guid will not find this control.
                buttonEdit.Name = string.IsNullOrEmpty(link.Guid) ? Guid.NewGuid().ToString("N") : link.Guid;
                buttonEdit.SetDataWhenLoading(link.MultimediaID);
                // Zero height and width keep the added editor on the form without taking visible
                // space.
                buttonEdit.Height = 0;
                buttonEdit.Width = 0;
                if (!form.Controls.Contains(buttonEdit))
                {
                    form.Controls.Add(buttonEdit);
                }
            }

            // Null when no matching control exists and createIfNotExists is false.
            return buttonEdit;
        }
    }
}
