/*
 * Builds four 75x23 buttons in a 436x33 panel, anchored to the bottom right, and raises each
 * button's Click again as the panel's own event with the panel as sender. Two properties hold the
 * wanted visibility of Apply and Apply New. Helper methods show, hide, enable or disable OK, Apply
 * and Apply New together while leaving Cancel alone. GetLeftestVisibleButton reports which visible
 * button lies furthest left.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace WinApp.Editors.Panels
{
    // The bottom button row of a dialog: Apply New, Apply, OK and Cancel, right-aligned.
    [ToolboxItem(true)]
    public class OKCancelPanel : BasePanelControl
    {
        /// <summary>
        /// Kept apart from Button.Visible, which WinForms reports as false while the panel itself
        /// is not shown; these fields return what was last set.
        /// </summary>
        private bool _applyButtonVisible = true;
        private bool _applyNewButtonVisible = true;

        public event EventHandler OkClick;
        public event EventHandler CancelClick;
        public event EventHandler ApplyClick;
        public event EventHandler ApplyNewClick;

        public OKCancelPanel()
        {
            BorderStyle = BorderStyles.NoBorder;
            Size = new System.Drawing.Size(436, 33);
            // X positions 113, 194, 275 and 356 step by 81 (a 75-pixel width plus a 6-pixel gap),
            // so Cancel ends at 431, 5 pixels from the right edge. Tab indexes 5, 10, 20 and 30
            // give the tab order OK, Apply, Apply New, Cancel.
            ApplyNewButton = CreateButton("btnApplyNew", "Apply New", 113, 20);
            ApplyButton = CreateButton("btnApply", "Apply", 194, 10);
            OkButton = CreateButton("btnOK", "OK", 275, 5);
            CancelButton = CreateButton("btnCancel", "Cancel", 356, 30);
            // Callers subscribe to the panel's events rather than to the buttons, and they receive
            // the panel as sender.
            OkButton.Click += (s, e) => OkClick?.Invoke(this, e);
            CancelButton.Click += (s, e) => CancelClick?.Invoke(this, e);
            ApplyButton.Click += (s, e) => ApplyClick?.Invoke(this, e);
            ApplyNewButton.Click += (s, e) => ApplyNewClick?.Invoke(this, e);
        }

        private SimpleButton CreateButton(string name, string text, int x, int tabIndex)
        {
            var button = new SimpleButton
            {
                Name = name,
                Text = text,
                Location = new System.Drawing.Point(x, 5),
                Size = new System.Drawing.Size(75, 23),
                TabIndex = tabIndex,
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };
            Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Content serialization makes the designer write the settings of the existing button
        /// rather than try to replace the read-only property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButton OkButton { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButton CancelButton { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButton ApplyButton { get; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SimpleButton ApplyNewButton { get; }

        [DefaultValue(true)]
        public bool ApplyButtonVisible
        {
            get { return _applyButtonVisible; }
            set { _applyButtonVisible = value; ApplyButton.Visible = value; }
        }

        [DefaultValue(true)]
        public bool ApplyNewButtonVisible
        {
            get { return _applyNewButtonVisible; }
            set { _applyNewButtonVisible = value; ApplyNewButton.Visible = value; }
        }

        /// <summary>
        /// Cancel is not touched, so the dialog can still be closed when the other buttons are
        /// hidden.
        /// </summary>
        public void SetOKApplyButtonVisible(bool visible)
        {
            OkButton.Visible = visible;
            ApplyButtonVisible = visible;
            ApplyNewButtonVisible = visible;
        }

        // The visible button nearest the left edge; null when none is visible.
        public SimpleButton GetLeftestVisibleButton()
        {
            SimpleButton left = null;
            // With the default layout the order from the left is Apply New (113), Apply (194), OK,
            // Cancel, so hiding Apply New makes Apply the result. Visible reads false while the
            // panel is hidden, so the result is null then.
            foreach (var b in new[] { OkButton, CancelButton, ApplyButton, ApplyNewButton })
                if (b.Visible && (left == null || b.Left < left.Left)) left = b;
            return left;
        }

        /// <summary>
        /// Cancel stays enabled.
        /// </summary>
        public void SetOKApplyButtonEnabled(bool enabled)
        {
            OkButton.Enabled = enabled;
            ApplyButton.Enabled = enabled;
            ApplyNewButton.Enabled = enabled;
        }
    }
}
