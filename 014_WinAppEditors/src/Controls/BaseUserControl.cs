using DevExpress.XtraEditors;
using WinApp.DataHelpers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using WinApp.Editors.DXUtil.Extensions;
using System.Windows.Forms.Design;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public partial class BaseUserControl : XtraUserControl, IHasChangesComponent, IHasChangesGetterComponent, IHasChangesSetterComponent, IDebugControl
    {
        /// <summary>
        /// Answers from DesignHelper; members of this class use this instead of the inherited
        /// DesignMode.
        /// </summary>
        public bool DesignMode => DesignHelper.IsDesignMode();

        /// <summary>
        /// Indicates whether the control visible has been set to true. Set Visible property unable to determine that, since
        /// it is set to true at default, even if it is never used.
        /// </summary>
        public bool _Visible { get; private set; } = false;

        public BaseUserControl()
        {
            this.DoubleBuffered = true;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            // At run time with a handle, base size handling is posted and runs after the current
            // message; without a handle BeginInvoke would fail, so it runs inline.
            if (!DesignMode && this.IsHandleCreated)
                this.BeginInvoke((MethodInvoker)(() => base.OnSizeChanged(e)));
            else
                base.OnSizeChanged(e);
        }

        #region Common Events

        /// <summary>
        /// 执行如下实施：
        /// 1. DoInit_Fields
        /// 2. DoInit_Common
        /// 3. DoLoadData
        /// 4. OnLoad
        /// 5. DoRestoreLayout
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // In the designer no init step runs and the Load event is not raised.
            if (this.DesignMode)
                return;

            DoInit_Fields();
            DoInit_Common();
            DoLoadData();
            base.OnLoad(e);
            // Runs after Load handlers, so the saved layout is applied over whatever they set up.
            DoRestoreLayout();
        }
        #endregion        

        #region Behaviour

        /// <summary>
        /// This overridable method is call after we construct all controls within this 
        /// frm, and before we invoke the DoLoadData
        /// </summary>
        protected virtual void DoInit_Fields()
        {

        }

        protected virtual void DoInit_Common()
        {

        }

        /// <summary>
        /// Load data (from memory or database) into the controls within this frm/dialog
        /// </summary>
        protected virtual void DoLoadData()
        {

        }

        /// <summary>
        /// This overridable method is call after we invoke DoLoadData. Here the frm/dialog
        /// can restore the previous layout of all of its controls, such as the grig view's 
        /// columns index order, sizes, etc.
        /// </summary>
        protected virtual void DoRestoreLayout()
        {
            // Only descendants that are Controls qualify, since FindForm needs one; a null manager
            // is skipped.
            var layoutControls = (from c in this.Descendants<ILayoutControl>() where c is Control select c).Cast<ILayoutControl>();
            foreach (var c in layoutControls)
                c.LayoutManager?.RestoreLayout((c as Control)?.FindForm());
        }
        #endregion

        #region 

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool HasChanges
        {
            get
            {
                // True if any descendant reports changes; false when none implement the getter.
                return this.Descendants<Control>().OfType<IHasChangesGetterComponent>().Any(x => x.HasChanges);
            }
            set
            {
                // Pushes the same value to every descendant setter; this control keeps no value of
                // its own.
                foreach (var item in this.Descendants<Control>().OfType<IHasChangesSetterComponent>())
                    item.HasChanges = value;
            }
        }

        #endregion

        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value);
            // Set after the base call, so it holds the last value requested, including false.
            this._Visible = value;
        }

        #region IDebugControl

        string IDebugControl.Name => this.Name;

        Control.ControlCollection IDebugControl.Controls => this.Controls;

        #endregion
    }
}
