/*
 * Forces the Aero wizard style and swaps in its own view info and painter. The view info builds a
 * custom Aero model whenever the style is Aero and falls back to the base model for any other
 * style. It also republishes protected base members so code outside it can read them.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using WinApp.UpdateUtil.Controls;

namespace WinApp.UpdateUtil.Controls
{
    /// <summary>
    /// Wizard control used by BaseProcessDialog; the visibility override only forwards to the base
    /// handler.
    /// Replaces the view info and painter so the Aero wizard style uses the custom model.
    /// </summary>
    [ToolboxItem(false)]
    public class CustomWizardControl : WizardControl
    {
        public CustomWizardControl()
        {
            this.WizardStyle = WizardStyle.WizardAero;
        }
        protected override WizardViewInfo CreateViewInfo()
        {
            return new CustomWizardViewInfo(this);
        }
        protected override WizardPainter CreatePainter()
        {
            return new CustomWizardPainter();
        }
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
        }
    }
    class CustomWizardViewInfo : WizardViewInfo
    {
        public CustomWizardViewInfo(CustomWizardControl control) : base(control) { }
        /// <summary>
        /// Only WizardAero gets the custom model; other styles keep the base behaviour, so changing
        /// WizardStyle drops the customisation.
        /// </summary>
        protected override WizardModelBase CreateWizardModelCore(WizardStyle style)
        {
            if (style == DevExpress.XtraWizard.WizardStyle.WizardAero)
                return new CustomWizardAeroModel(this);
            return base.CreateWizardModelCore(style);
        }

        /// <summary>
        /// Public wrappers over the protected Prev and Next button info and the current page
        /// description text.
        /// </summary>
        public ButtonInfo Prev_Button
        {
            get
            {
                return this.PrevButton;
            }
        }

        public ButtonInfo Next_Button
        {
            get
            {
                return this.NextButton;
            }
        }

        public string DescriptionText
        {
            get { return GetPageDescriptionText(); }
        }

        /// <summary>
        /// Gives internal access to the owning wizard control.
        /// </summary>
        internal WizardControl GetOwnerInternal()
        {
            return this.WizardControl;
        }
    }
}
