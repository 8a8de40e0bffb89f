/*
 * Shows a progress panel centred over a host control. Setting CenterControl makes this panel a
 * child of the host and hooks the host's Resize and VisibleChanged events, so the panel recentres
 * while the host is visible. Show and Hide route visibility changes through ControlHelper.Invoke
 * on the host and do nothing before the host has a handle.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WinApp.Editors.Controls;
using WinApp.UICommon;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(true)]
    public class CenterProgressPanel : BaseUserControl
    {
        Control _centerControl;
        private ProgressPanel pnlWaiting;

        public CenterProgressPanel()
        {
            InitializeComponent();
        }

        void frm_Resize(object sender, EventArgs e)
        {
            if (_centerControl != null && _centerControl.Visible)
            {
                Location = GetLocation();
                BringToFront();
            }
        }

        public Control CenterControl
        {
            set
            {
                // The value must not be null, since the next line reads its Controls collection.
                _centerControl = value;

                if (!_centerControl.Controls.Contains(this))
                {
                    _centerControl.Controls.Add(this);
                }
                _centerControl.Resize += new EventHandler(frm_Resize);
                _centerControl.VisibleChanged += new EventHandler(frm_Resize);
            }
        }

        public string Description
        {
            get { return pnlWaiting.Description; }
            set { pnlWaiting.Description = value; }
        }

        #region Methods

        public void Show()
        {
            if (_centerControl != null && _centerControl.IsHandleCreated)
            {
                ControlHelper.Invoke(_centerControl, new Action(() =>
                {
                    BringToFront();
                    if (Visible == false)
                    {
                        Visible = true;
                    }
                }));
            }
        }

        public void Hide()
        {
            if (_centerControl != null && _centerControl.IsHandleCreated)
            {
                ControlHelper.Invoke(_centerControl, new Action(() =>
                {
                    if (Visible)
                    {
                        Visible = false;
                    }
                }));
            }
        }
        /// <summary>
        /// This hides base.Visible, so the recentring runs only when the property is set through a
        /// CenterProgressPanel reference.
        /// </summary>
        public new bool Visible
        {
            get { return base.Visible; }
            set 
            {
                // Position is recomputed only when showing into a visible host; hiding keeps the
                // last location.
                if (value && _centerControl != null && _centerControl.Visible)
                {
                    Location = GetLocation();
                    BringToFront();
                }
                base.Visible = value;
            }
        }
        /// <summary>
        /// Returns a point in the host's client coordinates, because the panel is placed as the
        /// host's child.
        /// </summary>
        Point GetLocation()
        {
            Rectangle r = _centerControl.Bounds;

            if (_centerControl is Form)
            {
                Rectangle client = _centerControl.RectangleToScreen(_centerControl.ClientRectangle);
                // For a form, diff is the height of the title bar and top border; an 800x600 form
                // with diff 30 and this 200x66 panel gives (300, 252).
                int diff = client.Top - _centerControl.Top;

                return new Point(
              _centerControl.Width / 2 - this.Width / 2,
              _centerControl.Height / 2 - this.Height / 2 - (diff / 2));
            }

            return new Point(
              r.Width / 2 - this.Width / 2,
              r.Height / 2 - this.Height / 2);
        }

        #endregion

        /// <summary>
        /// pnlWaiting fills this 200 by 66 control, so centring uses this control's own size.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlWaiting = new DevExpress.XtraWaitForm.ProgressPanel();
            this.SuspendLayout();
            // 
            // pnlWaiting
            // 
            this.pnlWaiting.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pnlWaiting.Appearance.Options.UseBackColor = true;
            this.pnlWaiting.AppearanceCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F);
            this.pnlWaiting.AppearanceCaption.Options.UseFont = true;
            this.pnlWaiting.AppearanceDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.pnlWaiting.AppearanceDescription.Options.UseFont = true;
            this.pnlWaiting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWaiting.Location = new System.Drawing.Point(0, 0);
            this.pnlWaiting.Name = "pnlWaiting";
            this.pnlWaiting.Size = new System.Drawing.Size(200, 66);
            this.pnlWaiting.TabIndex = 0;
            this.pnlWaiting.Text = "progressPanel";
            // 
            // CenterProgressPanel
            // 
            this.Controls.Add(this.pnlWaiting);
            this.Name = "CenterProgressPanel";
            this.Size = new System.Drawing.Size(200, 66);
            this.ResumeLayout(false);

        }
    }
}
