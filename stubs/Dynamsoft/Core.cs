// Stand-in for Dynamsoft (Dynamsoft.Core, Dynamsoft.Common, Dynamsoft.PDF): an image buffer of System.Drawing bitmaps with the edits the scan screen calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dynamsoft.Common
{
    public struct CamResolution
    {
        public CamResolution(int width, int height) { Width = width; Height = height; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public struct Margin
    {
        public Margin(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
    }
}

namespace Dynamsoft.Core.Enums
{
    public enum EnumMetaDataType { DMDT_JSON_ANNOTATIONS }
    public enum EnumInterpolationMethod { IM_NEARESTNEIGHBOUR, IM_BILINEAR, IM_BICUBIC, IM_BESTQUALITY }
}

namespace Dynamsoft.Core
{
    using Dynamsoft.Core.Enums;

    public class ImageIO
    {
        private readonly ImageCore _core;
        internal ImageIO(ImageCore core) { _core = core; }
        public void LoadImage(Image image) { _core.ImageBuffer.Add(new Bitmap(image)); }
    }

    public class ImageBuffer
    {
        private readonly List<Bitmap> _images = new List<Bitmap>();
        private readonly Dictionary<Bitmap, object> _meta = new Dictionary<Bitmap, object>();
        internal event EventHandler Changed;
        public short CurrentImageIndexInBuffer { get; set; } = -1;
        public short HowManyImagesInBuffer => (short)_images.Count;
        internal void Add(Bitmap bitmap) { _images.Add(bitmap); CurrentImageIndexInBuffer = (short)(_images.Count - 1); Changed?.Invoke(this, EventArgs.Empty); }
        internal void Replace(short index, Bitmap bitmap) { var old = _images[index]; _images[index] = bitmap; if (_meta.TryGetValue(old, out var m)) { _meta.Remove(old); _meta[bitmap] = m; } old.Dispose(); Changed?.Invoke(this, EventArgs.Empty); }
        public Bitmap GetBitmap(short index) { return index >= 0 && index < _images.Count ? _images[index] : null; }
        public void SetMetaData(short index, EnumMetaDataType type, object data, bool replace) { var b = GetBitmap(index); if (b != null && (replace || !_meta.ContainsKey(b))) _meta[b] = data; }
        public object GetMetaData(short index, EnumMetaDataType type) { var b = GetBitmap(index); return b != null && _meta.TryGetValue(b, out var m) ? m : null; }
        public void RemoveImage(short index)
        {
            if (index < 0 || index >= _images.Count) return;
            _meta.Remove(_images[index]);
            _images[index].Dispose();
            _images.RemoveAt(index);
            CurrentImageIndexInBuffer = (short)Math.Min(index, _images.Count - 1);
            Changed?.Invoke(this, EventArgs.Empty);
        }
        public void RemoveAllImages()
        {
            foreach (var b in _images) b.Dispose();
            _images.Clear();
            _meta.Clear();
            CurrentImageIndexInBuffer = -1;
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    // Edits work on the current image of the buffer.
    public class ImageCore : IDisposable
    {
        public ImageCore() { IO = new ImageIO(this); }
        public ImageIO IO { get; }
        public ImageBuffer ImageBuffer { get; } = new ImageBuffer();

        private Bitmap Current => ImageBuffer.GetBitmap(ImageBuffer.CurrentImageIndexInBuffer);

        private void Transform(RotateFlipType type)
        {
            var b = Current;
            if (b == null) return;
            var copy = new Bitmap(b);
            copy.RotateFlip(type);
            ImageBuffer.Replace(ImageBuffer.CurrentImageIndexInBuffer, copy);
        }

        public void RotateLeft() { Transform(RotateFlipType.Rotate270FlipNone); }
        public void RotateRight() { Transform(RotateFlipType.Rotate90FlipNone); }
        public void Flip() { Transform(RotateFlipType.RotateNoneFlipY); }
        public void Mirror() { Transform(RotateFlipType.RotateNoneFlipX); }

        public void Crop(short index, Rectangle rect)
        {
            var b = ImageBuffer.GetBitmap(index);
            if (b == null) return;
            rect.Intersect(new Rectangle(Point.Empty, b.Size));
            if (rect.Width <= 0 || rect.Height <= 0) return;
            ImageBuffer.Replace(index, b.Clone(rect, b.PixelFormat));
        }

        // Cut fills the area with white after copying it to the clipboard.
        public void Cut(Rectangle rect)
        {
            var b = Current;
            if (b == null) return;
            var copy = new Bitmap(b);
            rect.Intersect(new Rectangle(Point.Empty, b.Size));
            if (rect.Width > 0 && rect.Height > 0) System.Windows.Forms.Clipboard.SetImage(b.Clone(rect, b.PixelFormat));
            using (var g = Graphics.FromImage(copy)) g.FillRectangle(Brushes.White, rect);
            ImageBuffer.Replace(ImageBuffer.CurrentImageIndexInBuffer, copy);
        }

        public void ChangeImageSize(int width, int height, EnumInterpolationMethod method)
        {
            var b = Current;
            if (b == null || width <= 0 || height <= 0) return;
            var copy = new Bitmap(width, height);
            using (var g = Graphics.FromImage(copy))
            {
                g.InterpolationMode = method == EnumInterpolationMethod.IM_NEARESTNEIGHBOUR ? InterpolationMode.NearestNeighbor
                    : method == EnumInterpolationMethod.IM_BILINEAR ? InterpolationMode.Bilinear : InterpolationMode.HighQualityBicubic;
                g.DrawImage(b, 0, 0, width, height);
            }
            ImageBuffer.Replace(ImageBuffer.CurrentImageIndexInBuffer, copy);
        }

        public Rectangle GetSelectedImageArea(Forms.DSViewer viewer) { return viewer.GetSelectionRect(ImageBuffer.CurrentImageIndexInBuffer); }

        public void DeleteAnnotation() { ImageBuffer.SetMetaData(ImageBuffer.CurrentImageIndexInBuffer, EnumMetaDataType.DMDT_JSON_ANNOTATIONS, null, true); }

        public void Dispose() { }
    }
}

namespace Dynamsoft.PDF
{
    public interface ISave
    {
        int GetPageCount();
        Bitmap GetImage(int iPageNumber);
        object GetAnnotations(int iPageNumber);
    }

    public class ConvertResult
    {
        public Bitmap Image { get; set; }
        public object Annotations { get; set; }
    }

    public interface IConvertCallback
    {
        bool IfGetImageInfo { get; }
        bool IfGetExtImageInfo { get; }
        void LoadConvertResult(ConvertResult result);
    }

    // The PDF writer of the library is not part of the stand-in.
    public class PDFCreator
    {
        /// <summary>
        /// The licence key is ignored here, whereas the library takes it to license its PDF
        /// writing.
        /// </summary>
        public PDFCreator(string licenseKey) { }
        /// <summary>
        /// Every call throws NotSupportedException in this stub and no file is written, whereas the
        /// library writes the pages that the ISave gives through GetPageCount, GetImage and
        /// GetAnnotations into a PDF at path.
        /// </summary>
        public void Save(ISave save, string path) { throw new NotSupportedException("Saving as PDF is not available: the Dynamsoft PDF library is not installed."); }
    }
}
