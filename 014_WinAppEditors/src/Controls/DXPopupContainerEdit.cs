/*
 * Builds a popup container editor whose dropdown carries its own OK and Cancel buttons.
 * DXPopupContainerEdit creates a single DXPopupContainerForm when first asked and forwards that
 * form's OKClick to its own OKClick event, so callers subscribe on the editor only.
 * DXRepositoryItemPopupContainerEdit registers the editor pair under one type name, which both
 * classes return from EditorTypeName. The form places the two buttons each time the base
 * repositions its controls. DXBlobPopupFormViewInfo makes the size bar tall enough to hold them,
 * reading Indent and CustomButtonSize from that same form.
 */
using DevExpress.Data;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace WinApp.Editors.Controls
{
    public class DXPopupContainerEdit : DevExpress.XtraEditors.PopupContainerEdit
    {
        DXPopupContainerForm _popupForm = null;
        [Category("Action")]
        public event EventHandler OKClick;

        static DXPopupContainerEdit()
        {
            // Adds the editor to the DevExpress registry when the type is first used, before any
            // instance is built.
            DXRepositoryItemPopupContainerEdit.Register();
        }

        public DXPopupContainerEdit() : base()
        {
            // The popup is closed through the OK or Cancel buttons that DXPopupContainerForm adds,
            // so the built-in close button is hidden.
            this.Properties.ShowPopupCloseButton = false;
        }
        /// <summary>
        /// Must match DXRepositoryItemPopupContainerEdit.EditorName, because this string is the key
        /// the registry entry was added under.
        /// </summary>
        public override string EditorTypeName
        {
            get { return "TMRepositoryItemPopupContainerEdit"; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new DXRepositoryItemPopupContainerEdit Properties
        {
            // Yields null if the base item is some other type; normally it is the registered
            // DXRepositoryItemPopupContainerEdit.
            get { return base.Properties as DXRepositoryItemPopupContainerEdit; }
        }

        protected override DevExpress.XtraEditors.Popup.PopupBaseForm CreatePopupForm()
        {
            // The form is built once and reused, so the OKClick handler is attached a single time
            // however often the popup opens.
            if (_popupForm == null)
            {
                _popupForm = new DXPopupContainerForm(this);
                _popupForm.OKClick += _popupForm_OKClick;
            }
            return _popupForm;
        }

        private void _popupForm_OKClick(object sender, EventArgs e)
        {
            // Passes on the sender it received from the form, which is the OK button, not this
            // editor.
            OKClick?.Invoke(sender, e);
        }
    }

    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("Register")]
    public class DXRepositoryItemPopupContainerEdit : DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit
    {
        public const string EditorName = "TMRepositoryItemPopupContainerEdit";

        static DXRepositoryItemPopupContainerEdit()
        {
            Register();
        }

        public static void Register()
        {
            // Pairs the editor and repository types with the stock popup-container view info and a
            // button-edit painter under EditorName.
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(new DevExpress.XtraEditors.Registrator.EditorClassInfo(EditorName, typeof(DXPopupContainerEdit),
                        typeof(DXRepositoryItemPopupContainerEdit), typeof(DevExpress.XtraEditors.ViewInfo.PopupContainerEditViewInfo),
                        new DevExpress.XtraEditors.Drawing.ButtonEditPainter(), true));
        }

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }

        public DXRepositoryItemPopupContainerEdit() : base()
        {
        }

    }

    /// <summary>
    /// Popup that adds OK and Cancel buttons next to the hosted container; OK raises OKClick and
    /// then closes the popup, while Cancel only closes it.
    /// </summary>
    public sealed class DXPopupContainerForm : DevExpress.XtraEditors.Popup.PopupContainerForm
    {
        public event EventHandler OKClick;

        public DevExpress.XtraEditors.SimpleButton btnOK = new DevExpress.XtraEditors.SimpleButton();
        public DevExpress.XtraEditors.SimpleButton btnCancel = new DevExpress.XtraEditors.SimpleButton();

        /// <summary>
        /// Gap in pixels between the buttons and the edges; DXBlobPopupFormViewInfo also uses it to
        /// pad the size bar.
        /// </summary>
        int _indent = 5;
        Size _customButtonSize = new System.Drawing.Size(40, 20);
        public DXPopupContainerForm(DevExpress.XtraEditors.PopupContainerEdit owner) :
            base(owner)
        {
            btnOK.Text = "OK";
            btnCancel.Text = "Cancel";
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);

            btnOK.Click += btnOK_Clicked;
            btnCancel.Click += btnCancel_Clicked;
        }

        public int Indent
        {
            get { return _indent; }
            set { _indent = value; }
        }

        public Size CustomButtonSize
        {
            get { return _customButtonSize; }
            set { _customButtonSize = value; }
        }
        void btnOK_Clicked(object sender, EventArgs e)
        {
            // With no OKClick subscriber, pressing OK does nothing and the popup stays open.
            if (OKClick != null)
            {
                OKClick(sender, EventArgs.Empty);
                ClosePopup();
            }
        }

        void btnCancel_Clicked(object sender, EventArgs e)
        {
            ClosePopup();
        }

        protected override DevExpress.XtraEditors.Popup.PopupBaseFormViewInfo CreateViewInfo()
        {
            // Swaps in the view info that enlarges the size bar to fit the custom buttons.
            return new DXBlobPopupFormViewInfo(this);
        }

        protected override void UpdateControlPositionsCore()
        {
            base.UpdateControlPositionsCore();
            // Runs after the base layout, so the ViewInfo rectangles are already computed for the
            // current size.
            UpdateMyButton();
        }

        private void UpdateMyButton()
        {

            // Layout is suspended so that all the position and size changes below are applied
            // together.
            SuspendLayout();
            btnOK.Location = new System.Drawing.Point(
                 ViewInfo.CloseButtonRect.Right + Indent,
                  (ViewInfo as DevExpress.XtraEditors.Popup.SimplePopupBaseSizeableFormViewInfo).SizeBarRect.Y + Indent);

            // X leaves room for two buttons and two gaps from the right edge. With a client width
            // of 300, a button width of 40 and Indent 5, OK is placed at 300-80-10=210 and Cancel
            // at 210+40+5=255, so Cancel ends at 295, one Indent from the edge.
            btnOK.Location = new System.Drawing.Point(
                   ViewInfo.ClientRect.Width - 2 * btnOK.Width - 2 * Indent,
                  (ViewInfo as DevExpress.XtraEditors.Popup.SimplePopupBaseSizeableFormViewInfo).SizeBarRect.Y + Indent);

            btnOK.Width = CustomButtonSize.Width;
            btnOK.Height = CustomButtonSize.Height;


            // Both buttons share a top of SizeBarRect.Y plus Indent, which places them inside the
            // size bar.
            btnCancel.Location = new Point(
                    btnOK.Location.X + btnOK.Width + Indent,
                 (ViewInfo as DevExpress.XtraEditors.Popup.SimplePopupBaseSizeableFormViewInfo).SizeBarRect.Y + Indent);
            btnCancel.Width = CustomButtonSize.Width;
            btnCancel.Height = CustomButtonSize.Height;
            ResumeLayout();
        }
    }

    public class DXBlobPopupFormViewInfo : DevExpress.XtraEditors.Popup.CustomBlobPopupFormViewInfo
    {
        public DXBlobPopupFormViewInfo(DevExpress.XtraEditors.Popup.PopupBaseForm frm) : base(frm)
        {
        }

        private int GetMyCustomButtonHeight()
        {
            DXPopupContainerForm f = this.Form as DXPopupContainerForm;
            // With the default button height of 20 and Indent 5, this gives 20+2*5=30: one gap
            // above the button and one below.
            return f.CustomButtonSize.Height + 2 * f.Indent;
        }
        protected override int CalcSizeBarContentHeight()
        {
            // Keeps the larger of the stock height and the button height, so the bar is never
            // smaller than the base needs.
            return Math.Max(base.CalcSizeBarContentHeight(), GetMyCustomButtonHeight());
        }
    }
}
