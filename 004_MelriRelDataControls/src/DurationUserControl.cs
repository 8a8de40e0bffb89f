/*
 * Combines a number spinner and a unit look-up into one editor whose value is a single "number
 * unit" string, for example "3 X" when the look-up value is "X". Reading EditValue joins the two
 * inner values, and setting it splits the string again through DurationUserControlHelper. The
 * inner editors' value and key events are re-raised as this control's own events. OnResize,
 * UpdateBounds and OnPaint together keep the two editors the same width and height, with a gray
 * divider drawn between them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;

namespace MelriRel.DataControls
{
    [ToolboxItem(false)]
    public class DurationUserControl : BaseCompositeEditUserControl
    {
        private IContainer components;
        private SpinEdit seNumber;
        private LookUpEdit lkpType;

        #region Events

        /// <summary>
        /// Raised when either inner editor's value changes; the sender is that inner editor, not
        /// this control.
        /// </summary>
        public event EventHandler InputEditValueChanged;

        public event KeyEventHandler LookUpEditKeyDown;

        public event KeyEventHandler NumberEditKeyDown;

        #endregion

        /// <summary>
        /// Set once by the constructor; it picks which helper list the unit look-up is bound to.
        /// </summary>
        public DurationDropDownTypes DropDownType { get; private set; }

        public DurationUserControl(DurationDropDownTypes dropDownType)
        {
            InitializeComponent();

            //ReAdjust component dimenson
            DropDownType = dropDownType;
            // Pins both editors to the top edge and turns off auto height, so that UpdateBounds
            // can stretch them to the control's full height.
            seNumber.Location = new Point(seNumber.Location.X, 0);
            lkpType.Location = new Point(lkpType.Location.X, 0);
            seNumber.Properties.AutoHeight = false;
            lkpType.Properties.AutoHeight = false;
            lkpType.Properties.ValueMember = "Value";
            lkpType.Properties.DisplayMember = "Display";
            lkpType.BindDDL(DurationUserControlHelper.GetList(DropDownType), "Code", "Name", "Duration");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The handlers are attached here rather than in the constructor, so the zero value set
            // in InitializeComponent and any value assigned before load do not raise
            // InputEditValueChanged.
            seNumber.EditValueChanged += seNumber_EditValueChanged;
            lkpType.EditValueChanged += lkpType_EditValueChanged;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Integer division splits the width evenly. At the designer width of 203, each editor
            // gets (203 - 4) / 2 = 99, and the look-up starts at 0 + 99 + 3 = 102.
            var w = (Size.Width - 4) / 2; //4 is offset width between 2 components, 2 a time
            seNumber.Width = lkpType.Width = w;
            lkpType.Location = new Point(seNumber.Location.X + seNumber.Width + 3, lkpType.Location.Y);
        }

        public override void UpdateBounds(Rectangle bound, InplaceType inplaceType)
        {
            // Both heights follow the control's height, and the look-up copies the spinner's width
            // so the halves set in OnResize stay equal.
            Bounds = bound;
            seNumber.Size = new Size(seNumber.Size.Width, Height);
            lkpType.Size = new Size(seNumber.Size.Width, Height);
        }

        #region override

        public override object EditValue
        {
            get
            {
                // Builds the value from the four null cases: neither set gives an empty string,
                // unit only gives the unit text, number only gives "3 " with a trailing space, and
                // both give "3 X".
                if (seNumber.EditValue == null && lkpType.EditValue == null)
                    return string.Empty;
                if (seNumber.EditValue == null)
                    return new StringBuilder(32).Append(lkpType.EditValue.ToString()).ToString();
                if (lkpType.EditValue == null)
                    return new StringBuilder(seNumber.EditValue.ToString()).Append(' ').ToString();

                return new StringBuilder(seNumber.EditValue.ToString()).Append(' ')
                    .Append(lkpType.EditValue.ToString()).ToString();
            }
            set
            {
                // A null, empty or whitespace-only value clears both editors.
                if (value == null || string.IsNullOrEmpty(value.ToString().Trim()))
                {
                    seNumber.EditValue = null;
                    lkpType.EditValue = null;
                    return;
                }
                // Only a split of exactly two parts is applied; any other count leaves both
                // editors unchanged. The number part is kept as the original string if it parses
                // as a decimal, otherwise the spinner is cleared.
                var value2 = DurationUserControlHelper.ConvertToArray(value);
                if (value2.Length == 2)
                {
                    decimal selValue;
                    seNumber.EditValue = decimal.TryParse(value2[0], out selValue) ? value2[0] : null;
                    lkpType.EditValue = DurationUserControlHelper.GetUnitDisplayText(value2[1]);
                }
            }
        }

        public override string Text
        {
            // Reading Text always rebuilds it from EditValue through the helper; setting Text
            // writes only the base control's text.
            get { return DurationUserControlHelper.GetDisplayText(EditValue); }
            set { base.Text = value; }
        }

        #endregion

        #region event

        private void lkpType_EditValueChanged(object sender, EventArgs e)
        {
            if (InputEditValueChanged != null)
                InputEditValueChanged(sender, e);
        }

        private void seNumber_EditValueChanged(object sender, EventArgs e)
        {
            if (InputEditValueChanged != null)
                InputEditValueChanged(sender, e);
        }

        /// <summary>
        /// Key events are wired in InitializeComponent, so, unlike the value events, they are
        /// forwarded from construction onward.
        /// </summary>
        private void lkpType_KeyDown(object sender, KeyEventArgs e)
        {
            if (LookUpEditKeyDown != null)
                LookUpEditKeyDown(sender, e);
        }

        private void seNumber_KeyDown(object sender, KeyEventArgs e)
        {
            if (NumberEditKeyDown != null)
                NumberEditKeyDown(sender, e);
        }

        #endregion

        #region Overrides of Control

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (seNumber != null && lkpType != null)
            {
                // Draws the divider 2 pixels past the spinner's right edge, inside the 3-pixel gap
                // that OnResize leaves before the look-up.
                e.Graphics.DrawLine(Pens.Gray, new Point(seNumber.Location.X + seNumber.Size.Width + 2, 0),
                    new Point(seNumber.Location.X + seNumber.Size.Width + 2, seNumber.Size.Height + 2));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Both editors are borderless, and the spinner starts at zero, so EditValue normally has a
        /// number part until it is cleared.
        /// </summary>
        private void InitializeComponent()
        {
            seNumber = new SpinEdit();
            lkpType = new LookUpEdit();
            ((ISupportInitialize) seNumber.Properties).BeginInit();
            ((ISupportInitialize) lkpType.Properties).BeginInit();
            SuspendLayout();
            // 
            // seNumber
            // 
            seNumber.EditValue = new decimal(new int[] {0, 0, 0, 0});
            seNumber.Location = new Point(0, 0);
            seNumber.Name = "seNumber";
            seNumber.Properties.AutoHeight = false;
            seNumber.Properties.BorderStyle = BorderStyles.NoBorder;
            seNumber.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton()});
            seNumber.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            seNumber.KeyDown += seNumber_KeyDown;
            seNumber.Size = new Size(71, 20);
            seNumber.TabIndex = 2;
            // 
            // lkpType
            // 
            lkpType.Location = new Point(84, 0);
            lkpType.Name = "lkpType";
            lkpType.Properties.AutoHeight = false;
            lkpType.Properties.BorderStyle = BorderStyles.NoBorder;
            lkpType.Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(ButtonPredefines.Combo)});
            lkpType.Properties.NullText = "";
            lkpType.Size = new Size(119, 20);
            lkpType.TabIndex = 3;
            lkpType.KeyDown += lkpType_KeyDown;
            // 
            // DurationUserControl
            // 
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(lkpType);
            this.Controls.Add(seNumber);
            Name = "DurationUserControl";
            Size = new Size(203, 22);
            ((ISupportInitialize) seNumber.Properties).EndInit();
            ((ISupportInitialize) lkpType.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
