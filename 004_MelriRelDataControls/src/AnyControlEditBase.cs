/*
 * Provides a base user control that implements DevExpress's IAnyControlEdit, so a custom control
 * can be hosted in an AnyControlEdit. It uses fixed defaults: no bitmap cache, no border, every
 * click allowed, no keys claimed, and a size equal to the control's own size. Subclasses override
 * EditValue and GetDisplayText and call RaiseEditValue when their value changes. When the control
 * is drawn rather than edited, Draw paints only the display text into the content rectangle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.CustomEditor;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using WinApp.Editors.Controls;
using DevExpress.XtraEditors.Controls;

namespace MelriRel.DataControls
{
    public class AnyControlEditBase : BaseUserControl, IAnyControlEdit
    {
        private IContainer components;

        public event EventHandler EditValueChanged;
        public AnyControlEditBase()
        {
            this.InitializeComponent();
        }


        public bool AllowBitmapCache
        {
            get
            {
                return false;
            }
        }

        public bool AllowBorder
        {
            get
            {
                return false;
            }
        }

        public bool AllowClick(Point point)
        {
            return true;
        }

        public Size CalcSize(Graphics g)
        {
            return this.Size;
        }

        /// <summary>
        /// The base value always reads as null and ignores writes; subclasses supply the real
        /// storage.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual object EditValue
        {
            get
            {
                return null;
            }
            set
            {
            }
        }
        /// <summary>
        /// Raises EditValueChanged with this control as the sender; nothing happens when there are
        /// no subscribers.
        /// </summary>
        protected void RaiseEditValue()
        {
            EditValueChanged?.Invoke( this, EventArgs.Empty);
        }
        public virtual string GetDisplayText(object editValue)
        {
            return string.Empty;
        }
        /// <summary>
        /// Draws the GetDisplayText result for the current EditValue with the view info's paint
        /// appearance. With the base defaults, that text is empty.
        /// </summary>
        public void Draw(GraphicsCache cache, AnyControlEditViewInfo viewInfo)
        {
            AppearanceObject appearance = viewInfo.PaintAppearance;
            StringPainter.Default.DrawString(cache,appearance, this.GetDisplayText(this.EditValue),
                viewInfo.ContentRect);
        }

        public bool IsNeededKey(KeyEventArgs e)
        {
            return false;
        }

        public void SetupAsDrawControl()
        {
            
        }

        public void SetupAsEditControl()
        {
            
        }

        public bool SupportsDraw
        {
            get
            {
                return true;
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

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Margin = new Padding(2);
            this.Name = "AnyControlEditBase";
            this.Size = new Size(189, 20);
            this.ResumeLayout(false);
        }
    }
}
