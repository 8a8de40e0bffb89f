// Stands in for DevExpress (DevExpress.XtraWizard view info, painters and command-button events): the wizard's header is
// drawn by its client painter, and a Finish button of its own replaces Next on the last page.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraWizard.Handlers;

namespace DevExpress.XtraWizard
{
    public class WizardPageChangedEventArgs : EventArgs
    {
        public WizardPageChangedEventArgs(BaseWizardPage prevPage, BaseWizardPage page) { PrevPage = prevPage; Page = page; }
        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; }
    }

    public delegate void WizardPageChangedEventHandler(object sender, WizardPageChangedEventArgs e);

    // One of the wizard's command buttons, seen through its position, size and visibility.
    public class ButtonInfo
    {
        public ButtonInfo(Button button) { Button = button; }
        public Button Button { get; }
        public Point Location { get { return Button.Location; } set { Button.Location = value; } }
        public Size Size => Button.Size;
        public bool Visible { get { return Button.Visible; } set { Button.Visible = value; } }
    }

    public class CustomizeCommandButtonsEventArgs : EventArgs
    {
        public CustomizeCommandButtonsEventArgs(ButtonInfo prev, ButtonInfo next, ButtonInfo finish, ButtonInfo cancel)
        {
            PrevButton = prev; NextButton = next; FinishButton = finish; CancelButton = cancel;
        }
        public ButtonInfo PrevButton { get; }
        public ButtonInfo NextButton { get; }
        public ButtonInfo FinishButton { get; }
        public ButtonInfo CancelButton { get; }
    }

    public delegate void WizardCustomizeCommandButtonsEventHandler(object sender, CustomizeCommandButtonsEventArgs e);

    public class WizardPainter
    {
        /// <summary>
        /// This gives the Aero client painter whatever WizardStyle is set, unlike DevExpress, where
        /// the Wizard97 style paints its own way.
        /// </summary>
        protected virtual WizardClientPainterBase CreateClientPainter(WizardViewInfo viewInfo) { return new Painter.WizardAeroClientPainter(viewInfo); }
        public void Draw(Graphics graphics, WizardViewInfo viewInfo)
        {
            using (var cache = new GraphicsCache(graphics))
                CreateClientPainter(viewInfo).Draw(new GraphicsInfoArgs(cache));
        }
    }
}

namespace DevExpress.XtraWizard.Handlers
{
    public abstract class WizardClientPainterBase
    {
        protected WizardClientPainterBase(WizardViewInfo viewInfo) { ViewInfo = viewInfo; }
        public WizardViewInfo ViewInfo { get; }
        public WizardModelBase Model => ViewInfo.WizardModel;
        public void Draw(GraphicsInfoArgs e)
        {
            DrawHeaderTitleText(e);
            DrawDividers(e);
        }
        protected abstract void DrawHeaderTitleText(GraphicsInfoArgs e);
        protected abstract void DrawDividers(GraphicsInfoArgs e);
    }
}

namespace DevExpress.XtraWizard.Painter
{
    // Draws the selected page's title in the header and a line above the command buttons.
    public class WizardAeroClientPainter : WizardClientPainterBase
    {
        public WizardAeroClientPainter(WizardViewInfo viewInfo) : base(viewInfo) { }

        protected override void DrawHeaderTitleText(GraphicsInfoArgs e)
        {
            ViewInfo.PaintAppearance.PageTitle.DrawString(e.Cache, ViewInfo.Wizard.SelectedPage?.Text, Model.GetHeaderTitleBounds());
        }

        protected override void DrawDividers(GraphicsInfoArgs e)
        {
            var content = Model.GetContentBounds();
            e.Graphics.DrawLine(SystemPens.ControlDark, content.Left, content.Bottom, content.Right, content.Bottom);
        }
    }
}

namespace DevExpress.XtraWizard
{
    public partial class BaseWizardPage
    {
        public bool AllowCancel { get; set; } = true;
        protected internal virtual void OnShow() { }
        protected internal virtual void OnHide() { }
    }

    public abstract partial class WizardModelBase
    {
        public virtual Rectangle GetTitleBarBounds() { return Rectangle.Empty; }
        /// <summary>
        /// This is empty here, and no title bar or back arrow is drawn. Back stays a button in the
        /// bottom bar in every style, unlike DevExpress's Aero style, which puts the title and a
        /// back button at the top.
        /// </summary>
        public virtual Rectangle GetBackButtonBounds() { return Rectangle.Empty; }
        public virtual Rectangle GetContentBounds() { return new Rectangle(0, Wizard.HeaderHeight, Wizard.Width, Math.Max(0, Wizard.Height - Wizard.HeaderHeight - 40)); }
        public virtual void UpdateButtonsLocation() { }
        public Rectangle GetHeaderTitleBounds() { return GetHeaderTitleBounds(Wizard.SelectedPage); }
        protected Size CalcTextSize(string text, AppearanceObject appearance, int width)
        {
            using (var g = Wizard.CreateGraphics())
                return Size.Ceiling(g.MeasureString(text ?? string.Empty, appearance.Font, Math.Max(1, width)));
        }
    }

    public partial class WizardViewInfo
    {
        protected WizardControl WizardControl => Wizard;
        protected ButtonInfo PrevButton => new ButtonInfo(Wizard.BackButton);
        protected ButtonInfo NextButton => new ButtonInfo(Wizard.NextButton);
        protected string GetPageDescriptionText() { return Wizard.SelectedPage?.DescriptionText; }
    }

    // The command-button events, the painter that draws the header, and a Finish button of its own shown on the
    // last page in place of Next.
    public partial class WizardControl : ISupportInitialize
    {
        private Button _finish;
        private BaseWizardPage _shownPage;
        private WizardPainter _painter;

        public event CancelEventHandler FinishClick;
        public event WizardPageChangedEventHandler SelectedPageChanged;
        public event WizardCustomizeCommandButtonsEventHandler CustomizeCommandButtons;

        internal int HeaderHeight => 60;
        internal Button BackButton => _back;
        internal Button NextButton => _next;
        protected virtual WizardPainter CreatePainter() { return new WizardPainter(); }
        protected override Padding DefaultPadding => new Padding(0, HeaderHeight, 0, 0);

        private void OnFinishClick()
        {
            FinishClick?.Invoke(this, new CancelEventArgs());
        }

        private void OnSelectedPageChanged(BaseWizardPage page)
        {
            var previous = _shownPage;
            _shownPage = page;
            previous?.OnHide();
            page?.OnShow();
            SelectedPageChanged?.Invoke(this, new WizardPageChangedEventArgs(previous, page));
            UpdateCommandButtons();
            Invalidate();
        }

        // Lays the buttons out for the shown page, then lets CustomizeCommandButtons move or hide them; runs again
        // whenever the button bar is laid out.
        private void UpdateCommandButtons()
        {
            if (_finish == null)
            {
                _finish = new Button { Text = "Finish", Width = 75, Top = 8 };
                _finish.Click += (s, e) => OnFinishClick();
                _buttons.Controls.Add(_finish);
                _buttons.Layout += (s, e) => UpdateCommandButtons();
            }
            bool last = Pages.IndexOf(_shownPage) == Pages.Count - 1;
            _finish.Location = _next.Location;
            _finish.Visible = last;
            _next.Visible = !last;
            _back.Visible = _cancel.Visible = true;
            _cancel.Enabled = _shownPage?.AllowCancel ?? true;
            CustomizeCommandButtons?.Invoke(this, new CustomizeCommandButtonsEventArgs(new ButtonInfo(_back), new ButtonInfo(_next), new ButtonInfo(_finish), new ButtonInfo(_cancel)));
        }

        public void BeginInit() { SuspendLayout(); }
        public void EndInit() { ResumeLayout(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            (_painter ?? (_painter = CreatePainter())).Draw(e.Graphics, ViewInfo);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public class GraphicsInfoArgs : ObjectInfoArgs
    {
        public GraphicsInfoArgs(GraphicsCache cache) { Cache = cache; }
    }

    public static class AppearanceDrawingExtensions
    {
        public static void DrawString(this AppearanceObject appearance, GraphicsCache cache, string text, Rectangle bounds)
        {
            using (var brush = appearance.GetForeBrush(cache))
                appearance.DrawString(cache, text ?? string.Empty, bounds, brush, appearance.GetStringFormat());
        }
    }
}
