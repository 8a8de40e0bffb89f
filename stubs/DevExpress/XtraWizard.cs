// Stands in for DevExpress (DevExpress.XtraWizard (a wizard control that shows one page at a time)): plain WinForms; its header is painted by the client painter in XtraWizard.Painters.cs.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public partial class BaseWizardPage : XtraEditors.XtraUserControl
    {
        /// <summary>
        /// This stub never reads AllowNext, so Next stays enabled. AllowBack is read only when a
        /// page is selected. DevExpress uses both to enable its buttons.
        /// </summary>
        public bool AllowNext { get; set; } = true;
        public bool AllowBack { get; set; } = true;
        public string DescriptionText { get; set; }
    }

    public class WizardPage : BaseWizardPage { }
    public class WelcomeWizardPage : BaseWizardPage { public string IntroductionText { get; set; } }
    public class CompletionWizardPage : BaseWizardPage { public string FinishText { get; set; } }

    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        public void AddRange(BaseWizardPage[] pages) { foreach (var p in pages) Add(p); }
    }

    public class WizardAppearanceCollection
    {
        public AppearanceObject Page { get; } = new AppearanceObject();
        public AppearanceObject PageTitle { get; } = new AppearanceObject();
    }

    public class WizardCommandButtonClickEventArgs : EventArgs { public bool Handled { get; set; } public BaseWizardPage Page { get; set; } }
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);

    public abstract partial class WizardModelBase
    {
        protected WizardModelBase(WizardViewInfo viewInfo) { ViewInfo = viewInfo; }
        public WizardViewInfo ViewInfo { get; }
        public WizardControl Wizard => ViewInfo.Wizard;
        public virtual Rectangle GetInteriorPageBounds(BaseWizardPage page) { return Wizard.ClientRectangle; }
        public virtual Rectangle GetHeaderTitleBounds(BaseWizardPage page) { return new Rectangle(0, 0, Wizard.Width, 60); }
    }

    public partial class WizardViewInfo
    {
        public WizardViewInfo(WizardControl wizard) { Wizard = wizard; }
        public WizardControl Wizard { get; }
        public WizardAppearanceCollection PaintAppearance { get; } = new WizardAppearanceCollection();
        protected int GetDividerSize() { return 2; }
        /// <summary>
        /// This gives the Aero model for every style, unlike DevExpress, which builds a model of
        /// its own for Wizard97.
        /// </summary>
        protected virtual WizardModelBase CreateWizardModelCore(WizardStyle style) { return new WizardAeroModel(this); }
        public WizardModelBase WizardModel => _model ?? (_model = CreateWizardModelCore(Wizard.WizardStyle));
        private WizardModelBase _model;

        public class WizardAeroModel : WizardModelBase
        {
            public WizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo) { }
        }
    }

    // A wizard: shows one page at a time with Back/Next/Finish/Cancel buttons.
    public partial class WizardControl : XtraEditors.XtraUserControl
    {
        private readonly Panel _buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button _back = new Button { Text = "< Back", Width = 75 }, _next = new Button { Text = "Next >", Width = 75 }, _cancel = new Button { Text = "Cancel", Width = 75 };
        private BaseWizardPage _selected;
        private WizardViewInfo _viewInfo;

        public event WizardCommandButtonClickEventHandler NextClick, PrevClick;
        public event CancelEventHandler CancelClick;

        public WizardControl()
        {
            Pages = new WizardPageCollection();
            Controls.Add(_buttons);
            _buttons.Controls.AddRange(new Control[] { _back, _next, _cancel });
            _buttons.Layout += (s, e) => { _cancel.Left = _buttons.Width - 85; _next.Left = _cancel.Left - 85; _back.Left = _next.Left - 80; _back.Top = _next.Top = _cancel.Top = 8; };
            _back.Click += (s, e) => { var a = new WizardCommandButtonClickEventArgs { Page = _selected }; PrevClick?.Invoke(this, a); if (!a.Handled) Move(-1); };
            _next.Click += (s, e) =>
            {
                var a = new WizardCommandButtonClickEventArgs { Page = _selected };
                if (Pages.IndexOf(_selected) == Pages.Count - 1) OnFinishClick();
                else { NextClick?.Invoke(this, a); if (!a.Handled) Move(1); }
            };
            _cancel.Click += (s, e) => CancelClick?.Invoke(this, new CancelEventArgs());
        }

        public WizardPageCollection Pages { get; }
        public WizardStyle WizardStyle { get; set; }
        public bool AllowPagePadding { get; set; } = true;
        public string Text2 { get; set; }
        protected virtual WizardViewInfo CreateViewInfo() { return new WizardViewInfo(this); }
        public WizardViewInfo ViewInfo => _viewInfo ?? (_viewInfo = CreateViewInfo());

        public BaseWizardPage SelectedPage
        {
            get { return _selected ?? Pages.FirstOrDefault(); }
            set
            {
                if (_selected != null) Controls.Remove(_selected);
                _selected = value;
                if (value != null) { value.Dock = DockStyle.Fill; Controls.Add(value); value.BringToFront(); }
                int i = Pages.IndexOf(value);
                _back.Enabled = i > 0 && (value?.AllowBack ?? true);
                _next.Text = i == Pages.Count - 1 ? "Finish" : "Next >";
                OnSelectedPageChanged(value);
            }
        }

        public int SelectedPageIndex { get { return Pages.IndexOf(SelectedPage); } set { SelectedPage = Pages[value]; } }
        private void Move(int delta) { int i = Pages.IndexOf(SelectedPage) + delta; if (i >= 0 && i < Pages.Count) SelectedPage = Pages[i]; }
        protected override void OnCreateControl() { base.OnCreateControl(); if (_selected == null && Pages.Count > 0) SelectedPage = Pages[0]; }
    }
}
