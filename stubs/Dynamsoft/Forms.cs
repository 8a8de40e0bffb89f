// Stand-in for Dynamsoft (Dynamsoft.Forms): the viewer shows the current image of its ImageCore, zooms, fits and lets the user drag a selection.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dynamsoft.Core;

namespace Dynamsoft.Forms.Enums
{
    public enum EnumAnnotationType { NONE, AT_LINE, AT_CURVE, AT_ELLIPSE, AT_RECTANGLE, AT_TEXT }
}

namespace Dynamsoft.Forms.Delegate
{
    public delegate void OnImageAreaDeselectedHandler(short sImageIndex);
    public delegate void OnMouseClickHandler(short sImageIndex);
    public delegate void OnMouseDoubleClickHandler(short sImageIndex);
    public delegate void OnMouseRightClickHandler(short sImageIndex);
}

namespace Dynamsoft.Forms
{
    using Dynamsoft.Forms.Delegate;
    using Dynamsoft.Forms.Enums;

    public class AnnotationSetting
    {
        public EnumAnnotationType Type { get; set; }
        public Pen Pen { get; set; } = new Pen(Color.Black, 1);
        public Color FillColor { get; set; }
        public Color TextColor { get; set; }
    }

    public class DSViewer : Control
    {
        private ImageCore _core;
        private float _zoom = 1f;
        private readonly Dictionary<short, Rectangle> _selections = new Dictionary<short, Rectangle>();
        private Point? _dragStart;

        public event OnImageAreaDeselectedHandler OnImageAreaDeselected;
        public new event OnMouseClickHandler OnMouseClick;
        public new event OnMouseDoubleClickHandler OnMouseDoubleClick;
        public event OnMouseRightClickHandler OnMouseRightClick;

        public DSViewer() { DoubleBuffered = true; BackColor = Color.DimGray; }

        public AnnotationSetting Annotation { get; } = new AnnotationSetting();
        public bool MouseShape { get; set; }
        // Width/height ratio a drawn selection keeps; 0 leaves it free.
        public double SelectionRectAspectRatio { get; set; }
        public bool IfFitWindow { get { return _fit; } set { _fit = value; Invalidate(); } }
        private bool _fit;
        public float Zoom { get { return _zoom; } set { _zoom = Math.Max(0.02f, Math.Min(65f, value)); Invalidate(); } }
        public short Rows { get; private set; } = 1;
        public short Columns { get; private set; } = 1;

        public void Bind(ImageCore core)
        {
            _core = core;
            core.ImageBuffer.Changed += (s, e) => { _selections.Clear(); Invalidate(); };
        }

        // -1, -1 shows one image; n, m shows a grid of thumbnails.
        public void SetViewMode(short columns, short rows) { Columns = columns < 1 ? (short)1 : columns; Rows = rows < 1 ? (short)1 : rows; Invalidate(); }

        public Rectangle GetSelectionRect(short index) { return _selections.TryGetValue(index, out var r) ? r : Rectangle.Empty; }
        public void ClearSelectionRect(short index) { _selections.Remove(index); Invalidate(); }

        private short Current => _core?.ImageBuffer.CurrentImageIndexInBuffer ?? (short)-1;

        private RectangleF ImageBounds(Image img)
        {
            float scale = _fit ? Math.Min((float)ClientSize.Width / img.Width, (float)ClientSize.Height / img.Height) : _zoom;
            return new RectangleF(0, 0, img.Width * scale, img.Height * scale);
        }

        private Point ToImage(Point p, Image img)
        {
            var b = ImageBounds(img);
            return new Point((int)(p.X * img.Width / b.Width), (int)(p.Y * img.Height / b.Height));
        }

        /// <summary>
        /// Only the current image and its selection are drawn; the Rows and Columns set by
        /// SetViewMode are not used, unlike the library's viewer, which lays the images out in that
        /// grid.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var img = _core?.ImageBuffer.GetBitmap(Current);
            if (img == null) return;
            var b = ImageBounds(img);
            e.Graphics.DrawImage(img, b);
            var sel = GetSelectionRect(Current);
            if (!sel.IsEmpty)
            {
                float sx = b.Width / img.Width, sy = b.Height / img.Height;
                e.Graphics.DrawRectangle(Pens.Red, sel.X * sx, sel.Y * sy, sel.Width * sx, sel.Height * sy);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Right) { OnMouseRightClick?.Invoke(Current); return; }
            if (!MouseShape && Annotation.Type == EnumAnnotationType.NONE) _dragStart = e.Location;
            OnMouseClick?.Invoke(Current);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            var img = _core?.ImageBuffer.GetBitmap(Current);
            if (_dragStart == null || img == null) { _dragStart = null; return; }
            var a = ToImage(_dragStart.Value, img);
            var z = ToImage(e.Location, img);
            _dragStart = null;
            // The rectangle comes straight from the two drag points and SelectionRectAspectRatio
            // is not applied, unlike the library, which holds a drawn selection to that ratio.
            var r = Rectangle.FromLTRB(Math.Min(a.X, z.X), Math.Min(a.Y, z.Y), Math.Max(a.X, z.X), Math.Max(a.Y, z.Y));
            if (r.Width > 0 && r.Height > 0) _selections[Current] = r;
            else if (_selections.Remove(Current)) OnImageAreaDeselected?.Invoke(Current);
            Invalidate();
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            OnMouseDoubleClick?.Invoke(Current);
        }
    }
}
