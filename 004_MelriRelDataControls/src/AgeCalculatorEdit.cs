/*
 * Builds a DevExpress composite editor that hosts an AgeCalculatorUserControl, with its repository
 * item, view info and painter registered under "AgeCalculatorEdit". The hosted control raises
 * EditValueChanged when its date or age changes, and the editor then copies the control's
 * serialized date/age string into its own EditValue and raises its own change. The repository item
 * holds the DOB and AutoCalculate settings and passes them on to the hosted control when one
 * exists. Outside editing, the display text comes from AgeCalculatorUserControlHelper.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.Editors.Controls;

namespace MelriRel.DataControls
{
    [ToolboxItem(true), ToolboxBitmap(typeof(AgeCalculatorUserControl), "AgeCalculatorEdit.bmp")]
    public class AgeCalculatorEdit : BaseCompositeEdit
    {
        /// <summary>
        /// The container style is set before the user control is created and added as a child.
        /// </summary>
        public AgeCalculatorEdit()
        {
            this.SetStyle(ControlStyles.ContainerControl, true);
            this.CreateUserControl();
        }

        public AgeCalculatorUserControl UserControl
        {
            get { return this._userControl as AgeCalculatorUserControl; }
        }

        /// <summary>
        /// The getter parses the date part out of EditValue. The setter keeps the current age and
        /// assigns a new AgeCalculatorData built from the new date.
        /// </summary>
        public DateTime? EditValueDate
        {
            get
            {
                AgeCalculatorData data = AgeCalculatorData.ConvertFromObject(this.EditValue);
                return data.Date;
            }
            set
            {
                AgeCalculatorData data = AgeCalculatorData.ConvertFromObject(this.EditValue);
                this.EditValue = new AgeCalculatorData(value, data.Age);
            }
        }

        /// <summary>
        /// Works like EditValueDate, but for the age part, keeping the current date.
        /// </summary>
        public int? EditValueAge
        {
            get
            {
                AgeCalculatorData data = AgeCalculatorData.ConvertFromObject(this.EditValue);
                return data.Age;
            }

            set
            {
                AgeCalculatorData data = AgeCalculatorData.ConvertFromObject(this.EditValue);
                this.EditValue = new AgeCalculatorData(data.Date, value);
            }
        }

        static AgeCalculatorEdit()
        {
            Register();
        }

        /// <summary>
        /// Adds the editor, repository item, view info and painter to the DevExpress registry. The
        /// name must match what both EditorTypeName properties return, so that the registry pairs
        /// the editor with its item.
        /// </summary>
        public static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(
                new EditorClassInfo(
                    "AgeCalculatorEdit",
                    typeof(AgeCalculatorEdit),
                    typeof(RepositoryItemAgeCalculatorEdit),
                    typeof(AgeCalculatorEditViewInfo),
                    new AgeCalculatorEditPainter(),
                    true, null, null));
        }

        /// <summary>
        /// Runs from the constructor. It drops any existing control, creates a new one, wires the
        /// control's value and key events to this editor, and adds it as a child. It is sealed, so
        /// subclasses change the hosted control through CreateUserControlInstance.
        /// </summary>
        protected sealed override void CreateUserControl()
        {
            if (this.UserControl != null) DestroyUserControl();

            _userControl = CreateUserControlInstance();
            this.UserControl.EditValueChanged += new EventHandler(this.OnUserControl_ValueChanged);
            this.UserControl.AgeKeyDown += new KeyEventHandler(this.OnUserControl_AgeKeyDown);
            this.Controls.Add(this.UserControl);
        }

        /// <summary>
        /// An override must return an AgeCalculatorUserControl. UserControl is read through an
        /// as-cast, so any other type leaves it null, and the event wiring in CreateUserControl
        /// would then throw.
        /// </summary>
        protected virtual WinApp.Editors.Controls.BaseCompositeEditUserControl CreateUserControlInstance()
        {
            return new AgeCalculatorUserControl();
        }

        /// <summary>
        /// Returns at once when no control is hosted; otherwise it disposes the control and clears
        /// the reference.
        /// </summary>
        protected override void DestroyUserControl()
        {
            if (this.UserControl == null) return;
            this._userControl.Dispose();
            this._userControl = null;
        }

        [Description("Gets an object containing this editor's settings."), Category("Properties"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemAgeCalculatorEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemAgeCalculatorEdit;
            }
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get
            {
                return "AgeCalculatorEdit";
            }
        }

        /// <summary>
        /// The control's EditValue getter always returns the serialized string, so that string is
        /// what the editor stores.
        /// </summary>
        protected virtual void OnUserControl_ValueChanged(object sender, EventArgs e)
        {
            this.EditValue = this.UserControl.EditValue;
            OnEditValueChanged();
        }

        /// <summary>
        /// Only Tab is passed to the editor container, so the container sees Tab pressed in the age
        /// box; all other keys stay with the spin editor.
        /// </summary>
        protected virtual void OnUserControl_AgeKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab) this.EditorContainer.OnEditorKeyDown(e);
        }
    }

    /// <summary>
    /// Setting DOB or AutoCalculate stores the value here and, when an owner editor with a hosted
    /// control exists, also updates that control at once.
    /// </summary>
    public class RepositoryItemAgeCalculatorEdit : RepositoryItemBaseUserControlEdit
    {
        private DateTime? _bod;
        private bool _autoCalculate;

        /// <summary>
        /// Returns the item itself and is hidden from the designer and from IntelliSense.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete]
        public new RepositoryItemAgeCalculatorEdit Properties
        {
            get
            {
                return this;
            }
        }

        public RepositoryItemAgeCalculatorEdit()
        { }

        /// <summary>
        /// Registers the editor even when only the repository item is touched first.
        /// </summary>
        static RepositoryItemAgeCalculatorEdit()
        {
            AgeCalculatorEdit.Register();
        }

        [Browsable(false)]
        public new AgeCalculatorEdit OwnerEdit
        {
            get { return base.OwnerEdit as AgeCalculatorEdit; }
        }

        [Browsable(false)]
        public override string EditorTypeName
        {
            get
            {
                return "AgeCalculatorEdit";
            }
        }

        [Browsable(true)]
        public virtual DateTime? DOB
        {
            get
            {
                return this._bod;
            }
            set
            {
                this._bod = value;
                if (this.OwnerEdit?.UserControl != null) this.OwnerEdit.UserControl.DOB = value;
            }
        }

        public bool AutoCalculate
        {
            get
            {
                return this._autoCalculate;
            }
            set
            {
                this._autoCalculate = value;
                if (this.OwnerEdit?.UserControl != null) this.OwnerEdit.UserControl.AutoCalculate = value;
            }
        }

        /// <summary>
        /// A null value shows NullText, or the default null edit text when NullText is empty. Any
        /// other value is formatted by the helper, for example "Date: &lt;short date&gt;  Age: 42".
        /// The base call still runs afterwards, so CustomDisplayText handlers can change the text.
        /// </summary>
        protected override void RaiseCustomDisplayText(CustomDisplayTextEventArgs e)
        {
            if (this.IsNullValue(e.Value))
                e.DisplayText = string.IsNullOrEmpty(this.NullText) ? this.GetNullEditText() : this.NullText;
            else
                e.DisplayText = AgeCalculatorUserControlHelper.GetDisplayText(e.Value);
            base.RaiseCustomDisplayText(e);
        }
    }

    public class AgeCalculatorEditPainter : BaseUserControlPainter
    {
        /// <summary>
        /// When content drawing is not allowed, only the text box area is drawn. Drawing stops
        /// there if the hosted control is missing or visible; a hidden control falls through to
        /// draw the content and the display text.
        /// </summary>
        protected override void DrawContent(ControlGraphicsInfoArgs info)
        {
            AgeCalculatorEditViewInfo viewInfo = info.ViewInfo as AgeCalculatorEditViewInfo;
            if (!viewInfo.AllowDrawContent)
            {
                DrawTextBoxArea(info);
                if (viewInfo.OwnerEdit?.UserControl == null || viewInfo.OwnerEdit.UserControl.Visible)
                    return;
            }
            base.DrawContent(info);
            base.DrawText(info);
        }
    }

    /// <summary>
    /// Typed accessors that let the painter reach the repository item, the owner editor and its
    /// hosted control.
    /// </summary>
    public class AgeCalculatorEditViewInfo : BaseUserControlEditViewInfo
    {
        public AgeCalculatorEditViewInfo(RepositoryItem item)
            : base(item)
        { }

        public new RepositoryItemAgeCalculatorEdit Item
        {
            get { return base.Item as RepositoryItemAgeCalculatorEdit; }
        }

        public new AgeCalculatorEdit OwnerEdit
        {
            get { return base.OwnerEdit as AgeCalculatorEdit; }
        }
    }
}
