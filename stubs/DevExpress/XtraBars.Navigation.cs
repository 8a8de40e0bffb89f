// Stands in for DevExpress (DevExpress.XtraBars.Navigation): the accordion stacks each element's header above its content container.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraBars.Navigation
{
    public enum AnimationType { None, Office2016, Simple }
    public enum AccordionControlDisplayMode { Default, Overlay, Inline, Minimal }
    public enum ScrollBarMode { Default, Touch, Fluent, Hidden }
    public enum HeaderElementType { Text, Image, HeaderControl, ContextButtons }
    public enum ElementStyle { Group, Item }
    public enum ImageLayoutMode { Default, OriginalSize, Stretch }

    public class HeaderElementInfo
    {
        public HeaderElementInfo(HeaderElementType type) { Type = type; }
        public HeaderElementType Type { get; }
    }

    public class AccordionElementImageOptions { public ImageLayoutMode ImageLayoutMode { get; set; } public Image Image { get; set; } }
    public class OptionsHamburgerMenu { public AccordionControlDisplayMode DisplayMode { get; set; } }

    public class AccordionContentContainer : Panel { }

    public class AccordionControlElement
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public int Height { get; set; } = 32;
        public bool Expanded { get; set; }
        public bool Visible { get; set; } = true;
        public ElementStyle Style { get; set; }
        public AccordionContentContainer ContentContainer { get; set; }
        public StateAppearances Appearance { get; } = new StateAppearances();
        public List<HeaderElementInfo> HeaderTemplate { get; } = new List<HeaderElementInfo>();
        public AccordionElementImageOptions ImageOptions { get; } = new AccordionElementImageOptions();
    }

    public class AccordionElementBaseViewInfo
    {
        public Rectangle HeaderBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public string Text { get; set; }
    }

    public class CustomDrawElementEventArgs : EventArgs
    {
        internal CustomDrawElementEventArgs(Graphics g, AccordionControlElement element, AccordionElementBaseViewInfo info)
        {
            Graphics = g; Cache = new GraphicsCache(g); Element = element; ObjectInfo = info; Appearance = element.Appearance.Normal;
        }
        public Graphics Graphics { get; }
        public GraphicsCache Cache { get; }
        public AccordionControlElement Element { get; }
        public AccordionElementBaseViewInfo ObjectInfo { get; }
        public AppearanceObject Appearance { get; }
        public bool Handled { get; set; }
        public void DrawExpandCollapseButton()
        {
            var r = ObjectInfo.HeaderBounds;
            // Draws a plain + or - character instead of the skinned expand button that DevExpress
            // paints.
            Graphics.DrawString(Element.Expanded ? "-" : "+", Appearance.GetFont(), Brushes.Black, r.Left + 4, r.Top + (r.Height - 14) / 2);
        }
    }
    public delegate void CustomDrawElementEventHandler(object sender, CustomDrawElementEventArgs e);

    public class AccordionElementCollection : List<AccordionControlElement> { }

    // Headers are panels that raise CustomDrawElement when painted; a click expands or collapses the element.
    public class AccordionControl : Panel, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly Dictionary<AccordionControlElement, Panel> _headers = new Dictionary<AccordionControlElement, Panel>();
        public event CustomDrawElementEventHandler CustomDrawElement;
        public AccordionControl() { AutoScroll = true; }
        /// <summary>
        /// AnimationType, ScrollBarMode and OptionsHamburgerMenu are only stored and change nothing
        /// here, unlike DevExpress.
        /// </summary>
        public AnimationType AnimationType { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        public OptionsHamburgerMenu OptionsHamburgerMenu { get; } = new OptionsHamburgerMenu();
        public AccordionElementCollection Elements { get; } = new AccordionElementCollection();

        private Panel Header(AccordionControlElement el)
        {
            if (_headers.TryGetValue(el, out var p)) return p;
            p = new Panel();
            p.Paint += (s, e) =>
            {
                var bounds = new Rectangle(Point.Empty, p.Size);
                var info = new AccordionElementBaseViewInfo { HeaderBounds = bounds, Text = el.Text, TextBounds = new Rectangle(8, (bounds.Height - 16) / 2, bounds.Width - 16, 18) };
                var args = new CustomDrawElementEventArgs(e.Graphics, el, info);
                CustomDrawElement?.Invoke(this, args);
                // An unhandled header shows only the text; ImageOptions and HeaderTemplate are not
                // used, unlike DevExpress, which draws the element image and the template parts.
                if (!args.Handled) e.Graphics.DrawString(el.Text, args.Appearance.GetFont(), Brushes.Black, info.TextBounds);
            };
            p.Click += (s, e) => { el.Expanded = !el.Expanded; PerformLayout(); };
            _headers[el] = p;
            Controls.Add(p);
            return p;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = AutoScrollPosition.Y, w = ClientSize.Width;
            foreach (var el in Elements)
            {
                var h = Header(el);
                h.Visible = el.Visible;
                if (!el.Visible) continue;
                h.SetBounds(0, y, w, el.Height);
                y += el.Height;
                var c = el.ContentContainer;
                if (c == null) continue;
                c.Visible = el.Expanded;
                if (!el.Expanded) continue;
                c.SetBounds(0, y, w, c.Height);
                y += c.Height;
            }
        }
    }
}
