/*
 * Hosts a child BaseCompositeEditUserControl inside a DevExpress BaseEdit and keeps the two in
 * step. Value changes, focus moves, key handling and validation on the outer editor push EditValue
 * down to the child through UpdateUserControl and UpdateUserControlDisplayText. Layout runs the
 * other way: the view info computes UserControlTextRect, and LayoutChanged or
 * OnAfterUpdateViewInfo hand that rectangle to the child through UpdateUserControlBounds. The
 * protected _userControl field is the shared state, and most members check it for null before
 * touching the child.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Controls {
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    /// <summary>
    /// Base for editors whose input is done by a hosted child control; hidden from the designer
    /// toolbox.
    /// </summary>
    [ToolboxItem(false)]
	public class BaseCompositeEdit : DevExpress.XtraEditors.BaseEdit {
        /// <summary>
        /// Child control that shows and edits the value; may be null, so callers check it before
        /// use.
        /// </summary>
        protected BaseCompositeEditUserControl _userControl;

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual BaseCompositeEditUserControl UserControl {
            get { return _userControl; }
        }

        /// <summary>
        /// The editor counts as active when either it or its child is the container's active
        /// control, because focus is forwarded into the child. Without a container it falls back to
        /// whether focus is anywhere inside.
        /// </summary>
        public override bool IsEditorActive {
            get {
                IContainerControl container = this.GetContainerControl();
                if(container == null) return EditorContainsFocus; 
                return container.ActiveControl == this || (UserControl != null && container.ActiveControl == UserControl);
            }
        }

        /// <summary>
        /// With AutoHeight the maximum height is pinned to CalcMinHeight, so vertical stretching is
        /// blocked. Width is 0 unless AutoSizeInLayoutControl is set, in which case the base
        /// maximum width is kept.
        /// </summary>
        protected override Size CalcSizeableMaxSize() {
            if(Properties.AutoHeight) return new Size(AutoSizeInLayoutControl ? base.CalcSizeableMaxSize().Width : 0, CalcMinHeight());
            return base.CalcSizeableMaxSize();
        }

        /// <summary>
        /// Keeps the base minimum width but forces the minimum height to CalcMinHeight. When
        /// AutoHeight is on this matches the maximum above, so the height is fixed.
        /// </summary>
        protected override Size CalcSizeableMinSize() {
            return new Size(base.CalcSizeableMinSize().Width, CalcMinHeight());
        }

        protected override Size DefaultSize {
            get { return new Size(100, 20); }
        }

        protected virtual void CreateUserControl() {
        }

        protected virtual void DestroyUserControl() {
            BaseCompositeEditUserControl uc = UserControl;
        }

        /// <summary>
        /// Does not call the base. When the enabled state changes it flags the display text for a
        /// rebuild and relays out the child. It is skipped during disposal so the child is not
        /// touched after teardown begins.
        /// </summary>
        protected override void RefreshEnabledState() {
            if(IsDisposing) return;
            if(ViewInfo != null) ViewInfo.RefreshDisplayText = true;
            OnUserControlPropertiesChanged();
        }

		/// <summary>
		/// Entry point for child property changes. It is ignored while loading or before a window
		/// handle exists, because LayoutChanged places the child only once a handle is there.
		/// </summary>
		protected internal virtual void OnUserControlPropertiesChanged() {
            if(IsLoading || !IsHandleCreated) return;
            LayoutChanged();
        }
        
        protected override void OnAppearancePaintChanged() {
            base.OnAppearancePaintChanged();
            bool handle = IsHandleCreated;
        }
        /// <summary>
        /// Once the control is created, the current EditValue is pushed into the child so values
        /// set before creation are shown.
        /// </summary>
        protected override void OnCreateControl() {
            base.OnCreateControl();
            UpdateUserControl(true);
        }

        /// <summary>
        /// Raises TextChanged because Text is read from the child, then copies the new value down.
        /// </summary>
        protected override void OnEditValueChanged() {
            base.OnEditValueChanged();
            this.OnTextChanged(EventArgs.Empty);
            UpdateUserControl(false);
        }

        protected override Control InnerControl {
            get { return UserControl; }
        }

        /// <summary>
        /// Base handlers run first; only keys they left unhandled reach the null-input shortcuts.
        /// </summary>
        protected override void OnEditorKeyDown(KeyEventArgs e) {
            base.OnEditorKeyDown(e);
            if (e.Handled) return;
            OnEditorKeyDownProcessNullInputKeys(e);
        }
        /// <summary>
        /// Ctrl+Delete and Ctrl+0 set the value to null and refresh the child at once; read-only
        /// editors ignore them. Modifiers must be exactly Control, so Ctrl+Shift+Delete is not
        /// handled here.
        /// </summary>
        protected virtual void OnEditorKeyDownProcessNullInputKeys(KeyEventArgs e) {
            if(e.Handled) return;
            if (this.Properties.ReadOnly) return;
            if(e.Modifiers == Keys.Control) {
				switch(e.KeyCode) {
                    case Keys.Delete:
                    case Keys.D0:
                        EditValue = null;
                        UpdateUserControlDisplayText();
                        e.Handled = true;
                        break;
                }
            }            
        }
        /// <summary>
        /// The getter reads from the child while it is visible, and from the base text otherwise.
        /// The setter only updates the base text.
        /// </summary>
        [Description("Gets or sets the text displayed in the edit box."), Category("Appearance")
            , RefreshProperties(RefreshProperties.All), Bindable(true), Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text {
            get { return IsUserControlAvailable ? UserControl.Text : base.Text; }
            set { base.Text = value; }
        }

        protected override void OnEditorKeyPress(KeyPressEventArgs e) {
            base.OnEditorKeyPress(e);
            if(e.Handled) return;
            // Character 1 is what Ctrl+A produces, and it selects all text.
            if(e.KeyChar == 1) {
                SelectAll();
                e.Handled = true;
            }
            // On Escape (27) the editor reverts only while an ErrorText is shown: it restores
            // OldEditValue, clears the modified flag and the error, reloads the child and
            // reselects. Escape is consumed either way.
            if(e.KeyChar == 27) {
                if(!string.IsNullOrEmpty(ErrorText)) {
                    EditValue = OldEditValue;
                    IsModified = false;
                    ErrorText = string.Empty;
                    UpdateUserControl(false);
                    SelectAll();
                }
                e.Handled = true;
            }
        }

        /// <summary>
        /// Entering and leaving can change the paint appearance and active format, so both refresh
        /// the appearance and rebuild the display text, which also reloads the child.
        /// </summary>
        protected override void OnEditorEnter(EventArgs e) {
            base.OnEditorEnter(e);
            CheckNullPaintAppearance();
            UpdateDisplayText();
        }

        protected override void OnEditorLeave(EventArgs e) {
            base.OnEditorLeave(e);
            CheckNullPaintAppearance();
            UpdateDisplayText();
        }


        /// <summary>
        /// Typed views of the base ViewInfo and Properties; they are null if the base objects are
        /// of other types, which is why callers test ViewInfo.
        /// </summary>
        protected internal BaseUserControlEditViewInfo ViewInfo {
            get { return base.ViewInfo as BaseUserControlEditViewInfo; }
        }


        public new RepositoryItemBaseUserControlEdit Properties {
            get { return base.Properties as RepositoryItemBaseUserControlEdit; }
        }

        /// <summary>
        /// Applies the repository's ActiveFormat, forces the display text to be recomputed from
        /// EditValue, then sends the value to the child. The child is updated even when there is no
        /// view info.
        /// </summary>
        protected virtual void UpdateDisplayText() {
            if (ViewInfo != null) {
                ViewInfo.Format = Properties.ActiveFormat;
                ViewInfo.RefreshDisplayText = true;
                ViewInfo.UpdateEditValue();
            }
            UpdateUserControlDisplayText();
        }

        void CheckNullPaintAppearance() {
            if(ViewInfo != null)
                ViewInfo.UpdatePaintAppearance();
        }

        /// <summary>
        /// Forwards focus the outer control receives into the child. In a standalone editor the
        /// text is selected unless the left mouse button is down, so a click can place the caret
        /// instead.
        /// </summary>
        protected override void OnGotFocus(EventArgs e) {
            base.OnGotFocus(e);
            if (IsUserControlAvailable) {
                if (ContainsFocus && !UserControl.ContainsFocus) {
                    UserControl.Focus();
                }
                if (InplaceType == DevExpress.XtraEditors.Controls.InplaceType.Standalone && 
                    ((Control.MouseButtons & MouseButtons.Left) == 0)) SelectAll();
            }
        }
		/// <summary>
		/// After validation the child is reloaded so it shows the value that validation left in
		/// EditValue.
		/// </summary>
		protected override void OnValidated(EventArgs e) {
			base.OnValidated(e);
			if (IsAllowValidate && UserControl != null) UpdateUserControlDisplayText();
		}

        Rectangle prevUserControlBounds = Rectangle.Empty;
		/// <summary>
		/// The child update is wrapped in SuspendLayout/ResumeLayout so setting its value lays it
		/// out once. The update is skipped during visual layout updates.
		/// </summary>
		protected virtual void UpdateUserControl(bool always) {
			if(UserControl == null) return;
			UserControl.SuspendLayout();
			try {
				if(!IsVisualLayoutUpdate) {
					UpdateUserControlDisplayText();
				}
			} finally {
				UserControl.ResumeLayout();
			}
		}
		/// <summary>
		/// Requires the child to be visible as well as non-null; the Text getter and focus
		/// forwarding ignore a hidden child.
		/// </summary>
		protected internal virtual bool IsUserControlAvailable {
            get { return UserControl != null && UserControl.Visible; }
		}
		/// <summary>
		/// Values the editor treats as null reach the child as plain null, so the child handles
		/// only one empty form.
		/// </summary>
		protected virtual void UpdateUserControlDisplayText() {
			if(UserControl != null) {
                object val = EditValue;
                if (IsNullValue(val)) val = null;
                UserControl.EditValue = val;
			}
		}

		/// <summary>
		/// Before the view info is ready the child covers the whole client area. Afterwards it
		/// takes UserControlTextRect made two pixels taller: a text rect at (2,3) sized 96x14 gives
		/// child bounds at (2,3) sized 96x16.
		/// </summary>
		protected void UpdateUserControlBounds() {
			if(UserControl != null && ViewInfo != null) {
				if(!ViewInfo.IsReady) {
					UserControl.UpdateBounds(ClientRectangle, InplaceType);
                    return;
                }
                Point loc = ViewInfo.UserControlTextRect.Location;
                Size size = new Size(ViewInfo.UserControlTextRect.Size.Width, ViewInfo.UserControlTextRect.Height + 2);

                UserControl.UpdateBounds(new Rectangle(loc, size), InplaceType);
            }
		}
		/// <summary>
		/// After base layout, once layout is unlocked and a handle and child exist, the child is
		/// placed and shown. The outer control is then removed as a separate tab stop.
		/// </summary>
		protected override void LayoutChanged() {
			if (this.IsDisposing) return;
			base.LayoutChanged();
			if (!IsLayoutLocked && IsHandleCreated && UserControl != null) {
				UpdateUserControlBounds();
				UserControl.Visible = true;
				TabStop = false;
			}
		}
		/// <summary>
		/// Remembers the child rectangle before the view info is recalculated, so
		/// OnAfterUpdateViewInfo moves the child only when that rectangle has changed.
		/// </summary>
		protected override void OnBeforeUpdateViewInfo() {
			prevUserControlBounds = ViewInfo.UserControlTextRect;
		}
		protected override void OnAfterUpdateViewInfo() {
			if (prevUserControlBounds != ViewInfo.UserControlTextRect) {
				UpdateUserControlBounds();
			}
		}
    }
}
