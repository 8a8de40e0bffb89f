/*
 * Lays out a date editor and an age spin editor side by side and exposes them together as one
 * serialized date/age EditValue. When AutoCalculate is on and a birth date has been set through
 * DOB, changing the date, assigning EditValue or setting DOB fills in the age from the birth date.
 * A change in either editor raises EditValueChanged only when it differs from the last value
 * reported for that editor. Key presses in the age box are passed on through AgeKeyDown. Resize
 * and UpdateBounds keep the two editors equal in width and as tall as the control, and OnPaint
 * draws gray separators between them.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;

namespace MelriRel.DataControls
{
    [ToolboxItem(false)]
    public partial class AgeCalculatorUserControl : BaseCompositeEditUserControl
    {
        private DateTime? _bod;
        private object _preAge;
        private object _preDate;

        public event EventHandler EditValueChanged;
        public event KeyEventHandler AgeKeyDown;

        /// <summary>
        /// AutoCalculate starts off. The designer puts seAge at Y = -1, so both editors are moved
        /// back to Y = 0.
        /// </summary>
        public AgeCalculatorUserControl()
        {
            this.AutoCalculate = false;
            this.InitializeComponent();
            this.deDate.Location = new Point(this.deDate.Location.X, 0);
            this.seAge.Location = new Point(this.seAge.Location.X, 0);
        }

        /// <summary>
        /// After the base sizes the control, the editors and the label are stretched to its height,
        /// and the age box takes the date box's width.
        /// </summary>
        public override void UpdateBounds(Rectangle bound, InplaceType inplaceType)
        {
            base.UpdateBounds(bound, inplaceType);
            this.deDate.Size = new Size(this.deDate.Size.Width, this.Height);
            this.lblAge.Height = this.Height;
            this.seAge.Size = new Size(this.deDate.Size.Width, this.Height);
        }


        public override string Text
        {
            get
            {
                return AgeCalculatorUserControlHelper.GetDisplayText(this.EditValue);
            }
        }

        public override object EditValue
        {
            // Always a string built from the current editor contents. For example, a set date with
            // an empty age box gives the date text followed by "_".
            get { return new AgeCalculatorData(this.DateTime, this.Age).ToString(); }
            // Accepts a struct, a serialized string or any value whose ToString parses; null
            // clears both editors. Once OnLoad has hooked the editors, these assignments pass
            // through their change handlers and can raise EditValueChanged. With AutoCalculate on,
            // the assigned age is replaced by the calculated one.
            set
            {
                AgeCalculatorData data;
                if (!(value is AgeCalculatorData))
                    data = value == null ? new AgeCalculatorData(null, null) : (AgeCalculatorData)value.ToString();
                else
                    data = (AgeCalculatorData)value;

                this.deDate.EditValue = data.Date;
                this.seAge.EditValue = data.Age;

                if (this.AutoCalculate)
                    this.CalculateAge();
            }
        }

        /// <summary>
        /// A write-only birth date used by CalculateAge; setting it recalculates at once when
        /// AutoCalculate is on.
        /// </summary>
        public DateTime? DOB 
        {
            set
            {
                this._bod = value;
                if (this.AutoCalculate) this.CalculateAge();
            }
        }

        public bool AutoCalculate { get; set; }

        /// <summary>
        /// Draws three gray vertical lines, each running from the top to 4 px below the bottom: one
        /// 2 px right of the date box, one 2 px right of the age box, and one 2 px left of the age
        /// box.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.deDate != null && this.seAge != null)
            {
                int y = 0;
                int y2 = this.Height + 4;

                Point point1 = new Point(this.deDate.Location.X + this.deDate.Size.Width + 2, y);
                Point point2 = new Point(this.deDate.Location.X + this.deDate.Size.Width + 2, y2);
                e.Graphics.DrawLine(Pens.Gray, point1, point2);

                point1 = new Point(this.seAge.Location.X + this.seAge.Size.Width + 2, y);
                point2 = new Point(this.seAge.Location.X + this.seAge.Size.Width + 2, y2);
                e.Graphics.DrawLine(Pens.Gray, point1, point2);

                point1 = new Point(this.seAge.Location.X - 2, y);
                point2 = new Point(this.seAge.Location.X - 2, y2);
                e.Graphics.DrawLine(Pens.Gray, point1, point2);
            }
        }

        /// <summary>
        /// The change handlers are attached only here, so values assigned before the control loads
        /// raise no EditValueChanged.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.deDate.EditValueChanged += this.deDate_EditValueChanged;
            this.seAge.EditValueChanged += this.seAge_EditValueChanged;
        }

        /// <summary>
        /// Keeps the gaps set in the designer and splits the remaining width evenly. With the
        /// designer positions, the date box runs from 3 to 158 and the age box starts at 212, so
        /// gap2 = 54 and gap1 = 13. A width of 332 then gives each box (332 - 54) / 2 = 139, and
        /// the label and age box are placed 13 and 54 px after the new end of the date box.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            int gap1 = this.lblAge.Location.X - this.deDate.Location.X - this.deDate.Width;
            int gap2 = this.seAge.Location.X - this.deDate.Location.X - this.deDate.Width;

            int width = (int)(this.Size.Width - gap2) / 2;
            this.deDate.Width = this.seAge.Width = width;

            this.lblAge.Location = new Point(this.deDate.Location.X + gap1 + this.deDate.Width, 0);
            this.seAge.Location = new Point(this.deDate.Location.X + gap2 + this.deDate.Width, this.seAge.Location.Y);
        }

        /// <summary>
        /// An age change is reported only when its text form differs from _preAge. _preAge is
        /// updated only when a listener exists, so changes made while nobody listens are not
        /// remembered.
        /// </summary>
        private void seAge_EditValueChanged(object sender, EventArgs e)
        {
            if (this.EditValueChanged != null && !StringHelper.EqualsToString(this.seAge.EditValue, this._preAge))
            {
                this._preAge = this.seAge.EditValue;
                this.EditValueChanged(sender, e);
            }
        }

        /// <summary>
        /// Recalculates the age first, which can itself raise an age change, and then reports the
        /// date change by the same rule as the age box.
        /// </summary>
        private void deDate_EditValueChanged(object sender, EventArgs e)
        {
            if (this.AutoCalculate) this.CalculateAge();

            if (this.EditValueChanged != null && !StringHelper.EqualsToString(this.deDate.EditValue, this._preDate))
            {
                this._preDate = this.deDate.EditValue;
                this.EditValueChanged(sender, e);
            }
        }

        private void seAge_KeyDown(object sender, KeyEventArgs e)
        {
            this.AgeKeyDown?.Invoke(sender, e);
        }

        /// <summary>
        /// Needs a birth date and a date box with non-empty text and a value. The calculated years
        /// are written into the spin editor as text.
        /// </summary>
        private void CalculateAge()
        {
            if (this._bod.HasValue && !string.IsNullOrEmpty(this.deDate.Text) && this.deDate.EditValue != null)
            {
                AgeCalculator calculator = new AgeCalculator();
                this.seAge.Text = calculator.CalculateAgeInYears(this._bod.Value, this.deDate.DateTime).ToString();
            }
        }

        /// <summary>
        /// A date box with empty text counts as no date, even when its EditValue is set.
        /// </summary>
        private DateTime? DateTime { get { return this.deDate.EditValue == null || string.IsNullOrEmpty(this.deDate.Text) ? (DateTime?)null : this.deDate.DateTime; } }
        /// <summary>
        /// The age is null when the spin text is empty or its EditValue is null. Otherwise the
        /// value's text goes through NumericHelper.GetInt.
        /// </summary>
        private int? Age { get { return string.IsNullOrEmpty(this.seAge.Text) ||this.seAge.EditValue == null ? (int?)null : NumericHelper.GetInt(this.seAge.EditValue.ToString()); } }
    }
}
