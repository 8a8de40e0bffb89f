/*
 * A fixed-height print drop-down whose menu items raise PrintAllClick or PrintSelectedClick, and
 * whose enabled state is tied to a permission operation. Setting Op checks access through
 * App.CheckAccess outside design mode. After that, every Enabled assignment is combined with the
 * same check, so a caller cannot enable the control for a denied operation. ForceDisabled bypasses
 * the check.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraBars;
using WinApp;

namespace WinApp.Editors.Controls
{
    public partial class BasePrintDropdown : BaseUserControl, IPermissionControl
    {
        /// <summary>
        /// Null means no permission check, so Enabled passes values straight through.
        /// </summary>
        private CheckAccessHelper.Operation? _op = null;

        [Category("Action")]
        public event EventHandler PrintAllClick;

        [Category("Action")]
        public event EventHandler PrintSelectedClick;

        public BasePrintDropdown()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Size MaximumSize
        {
            get
            {
                // Height is pinned to 23 and only the base width is kept.
                return new System.Drawing.Size(base.MaximumSize.Width, 23);
            }
            set
            {
                // The incoming size is ignored: the current width is kept and the height stays 23.
                base.MaximumSize = new System.Drawing.Size(base.MaximumSize.Width, 23);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override System.Drawing.Size MinimumSize
        {
            get
            {
                return new System.Drawing.Size(base.MinimumSize.Width, 23);
            }
            set
            {
                base.MinimumSize = new System.Drawing.Size(base.MinimumSize.Width, 23);
            }
        }

        private void btnPrintSelected_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Skips raising the event when no handler is subscribed.
            if (PrintSelectedClick != null)
            {
                PrintSelectedClick(sender, e);
            }
        }

        private void btnPrintAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (PrintAllClick != null)
            {
                PrintAllClick(sender, e);
            }
        }

        #region IPermissionControl Members

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CheckAccessHelper.Operation? Op
        {
            get { return _op; }
            set
            {
                // In design mode access is not checked. Enabled is assigned before _op is stored,
                // so its setter still combines the result with the previous operation, if there
                // was one.
                if (!DesignMode && value != null)
                    Enabled = App.CheckAccess((CheckAccessHelper.Operation)value);

                _op = value;
            }
        }

        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Example: if access is denied this is false && true, which is false, so enabling
                // has no effect.
                if (_op != null)
                    base.Enabled = App.CheckAccess((CheckAccessHelper.Operation)_op) && value;
                else
                    base.Enabled = value;
            }
        }

        public void ForceDisabled()
        {
            // Writes base.Enabled directly, skipping the access check in Enabled.
            base.Enabled = false;
        }

        /// <summary>
        /// The explicit implementation reads and writes the control's own Name.
        /// </summary>
        string IPermissionControl.Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                base.Name = value;
            }
        }
        #endregion
    }
}
