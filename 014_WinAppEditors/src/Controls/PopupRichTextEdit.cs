/*
 * A user control that shows a one-line popup edit, with a rich text editor inside its dropdown.
 * The rich text editor is created only when the dropdown is first requested. Until then, HTML
 * assigned through HtmlText is kept in _html and handed to the editor when it is built. After
 * that, HtmlText reads the editor's own content. ControlText is the edit's display text and is
 * separate from the HTML.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;


namespace WinApp.Editors.Controls
{
    public class PopupRichTextEdit : UserControl
    {
        private RichTextboxControl richTextboxControl = null;
        /// <summary>
        /// Cached HTML for the period before the rich text editor exists; the setter keeps it
        /// updated afterwards too.
        /// </summary>
        private string _html;
        private System.ComponentModel.IContainer components;

        public PopupRichTextEdit()
        {
            InitializeComponent();
            this.Height = 20;
            this.Width = 100;

            this.popupContainerEdit.Properties.PopupSizeable = true;
            this.popupContainerEdit.Properties.ShowPopupCloseButton = true;
            this.popupContainerEdit.Properties.ShowDropDown = ShowDropDown.SingleClick;
            this.popupContainerEdit.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            // The popup stays open on outside clicks, so the close button enabled above is there
            // to dismiss it.
            this.popupContainerEdit.Properties.CloseOnOuterMouseClick = false;
        }

        public String ControlText
        {
            get { return this.popupContainerEdit.Text;}
            set { this.popupContainerEdit.Text = value;}
        }

        public Color NoteBackColor
        {
            // Write-only; the colour is applied straight to the popup edit.
            set { this.popupContainerEdit.BackColor = value; }
        }

        public String HtmlText
        {
            // Once the editor exists, its content is returned, so edits made in the popup are
            // reflected rather than the cached string.
            get { return (this.richTextboxControl != null) ? this.richTextboxControl?.HtmlText : _html; }
            set { 
                this._html = value;
                if (this.richTextboxControl != null){ this.richTextboxControl.HtmlText = value; }
                
            }
        }

        private void popupContainerEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The editor is built only on the first popup request; later popups reuse the same
            // instance.
            if (this.richTextboxControl == null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    this.richTextboxControl = new RichTextboxControl();

                    this.richTextboxControl.Dock = DockStyle.Fill;
                    this.richTextboxControl.Location = new System.Drawing.Point(0, 0);
                    this.richTextboxControl.Name = "richTextboxControl";
                    this.richTextboxControl.ReadOnly = false;
                    this.richTextboxControl.Size = new System.Drawing.Size(373, 146);
                    this.richTextboxControl.TabIndex = 0;

                    this.popupContainerControl.Controls.Add(this.richTextboxControl);

                    // Loads any HTML assigned before the editor existed.
                    this.richTextboxControl.HtmlText = _html;
                }
                finally
                {
                    // Restores the arrow cursor even if building the editor throws.
                    Cursor.Current = Cursors.Arrow;
                }
            }
            e.Cancel = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private DevExpress.XtraEditors.PopupContainerEdit popupContainerEdit;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl;

        private void InitializeComponent()
        {
            this.popupContainerEdit = new DevExpress.XtraEditors.PopupContainerEdit();
            this.popupContainerControl = new DevExpress.XtraEditors.PopupContainerControl();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).BeginInit();
            this.SuspendLayout();
            // 
            // popupContainerEdit
            // 
            this.popupContainerEdit.Dock = System.Windows.Forms.DockStyle.Top;
            this.popupContainerEdit.Location = new System.Drawing.Point(0, 0);
            this.popupContainerEdit.Name = "popupContainerEdit";
            this.popupContainerEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)
            });
            this.popupContainerEdit.Properties.PopupControl = popupContainerControl;
            this.popupContainerEdit.Size = new System.Drawing.Size(373, 20);
            this.popupContainerEdit.TabIndex = 1;
            this.popupContainerEdit.QueryPopUp += new System.ComponentModel.CancelEventHandler(popupContainerEdit_QueryPopUp);
            // 
            // popupContainerControl
            //
            this.popupContainerControl.Location = new System.Drawing.Point(0, 20);
            this.popupContainerControl.Name = "popupContainerControl";
            this.popupContainerControl.Size = new System.Drawing.Size(373, 158);
            this.popupContainerControl.TabIndex = 1;
            // 
            // PopupRichTextEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popupContainerControl);
            this.Controls.Add(this.popupContainerEdit);
            this.Name = "PopupRichTextEdit";
            this.Size = new System.Drawing.Size(373, 186);
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
