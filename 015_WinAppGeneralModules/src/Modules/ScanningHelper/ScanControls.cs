// Scan dialog pieces: the file-type and pixel-type radio buttons, the page toolbar, and the zoom and resample dialogs.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Dynamsoft.Core;
using Dynamsoft.Core.Enums;
using Dynamsoft.Forms;
using Dynamsoft.TWAIN.Enums;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    // A file format to save the scanned images in; TIFF keeps every page in one file when multi-page is on.
    public abstract class FileTypeRadioButton : RadioButton
    {
        public abstract string Extension { get; }
        /// <summary>
        /// Encoder used by the base Save; the TIFF override also falls back to it for a single
        /// page.
        /// </summary>
        protected abstract ImageFormat Format { get; }
        public virtual bool IsPDF => false;

        /// <summary>
        /// Writes only the buffer's current image; multiPage matters only in the TIFF override, and
        /// a null bitmap means no file is written.
        /// </summary>
        public virtual void Save(string path, ImageCore imageCore, bool multiPage)
        {
            var buffer = imageCore.ImageBuffer;
            buffer.GetBitmap(buffer.CurrentImageIndexInBuffer)?.Save(path, Format);
        }
    }

    public class JPGRadioButton : FileTypeRadioButton { public override string Extension => ".jpg"; protected override ImageFormat Format => ImageFormat.Jpeg; }
    public class PNGRadioButton : FileTypeRadioButton { public override string Extension => ".png"; protected override ImageFormat Format => ImageFormat.Png; }
    public class BMPRadioButton : FileTypeRadioButton { public override string Extension => ".bmp"; protected override ImageFormat Format => ImageFormat.Bmp; }
    public class PDFRadioButton : FileTypeRadioButton { public override string Extension => ".pdf"; protected override ImageFormat Format => ImageFormat.Png; public override bool IsPDF => true; }

    public class TIFFRadioButton : FileTypeRadioButton
    {
        public override string Extension => ".tif";
        protected override ImageFormat Format => ImageFormat.Tiff;

        public override void Save(string path, ImageCore imageCore, bool multiPage)
        {
            var buffer = imageCore.ImageBuffer;
            // With multi-page off, or fewer than two images, only the current page is saved as a
            // single-frame file.
            if (!multiPage || buffer.HowManyImagesInBuffer < 2) { base.Save(path, imageCore, false); return; }
            // Saving with EncoderParameters needs an ImageCodecInfo, so the TIFF encoder is found
            // by its format GUID.
            var codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Tiff.Guid);
            // Page 0 is always the first frame, whatever the current index, and later frames are
            // added through its bitmap.
            var first = buffer.GetBitmap(0);
            using (var p = new EncoderParameters(1))
            {
                // MultiFrame keeps the file open for more frames after this first Save.
                p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                first.Save(path, codec, p);
                // Later pages are appended as page frames in buffer order.
                p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                for (short i = 1; i < buffer.HowManyImagesInBuffer; i++) first.SaveAdd(buffer.GetBitmap(i), p);
                // Flush finishes the file; without it the multi-frame file stays open and
                // incomplete.
                p.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                first.SaveAdd(p);
            }
        }
    }

    // A pixel type for the scanner with its bit depth.
    public abstract class PixelTypeRadioButton : RadioButton
    {
        /// <summary>
        /// Subclasses pair each pixel type with its depth: 1 bit black and white, 8 gray, 24 RGB.
        /// </summary>
        public abstract TWICapPixelType PixelType { get; }
        public abstract short BitDepth { get; }
    }

    public class BWRadioButton : PixelTypeRadioButton { public override TWICapPixelType PixelType => TWICapPixelType.TWPT_BW; public override short BitDepth => 1; }
    public class GrayRadioButton : PixelTypeRadioButton { public override TWICapPixelType PixelType => TWICapPixelType.TWPT_GRAY; public override short BitDepth => 8; }
    public class ColorRadioButton : PixelTypeRadioButton { public override TWICapPixelType PixelType => TWICapPixelType.TWPT_RGB; public override short BitDepth => 24; }

    // Page navigation of the scanned buffer with the view mode (1x1 to 5x5).
    public class PageToolbar : ToolbarBase
    {
        private readonly Button _first = new Button { Text = "|<", Width = 36 }, _prev = new Button { Text = "<", Width = 36 },
            _next = new Button { Text = ">", Width = 36 }, _last = new Button { Text = ">|", Width = 36 };
        /// <summary>
        /// Reads "0 / 0" until EnableButtons first runs.
        /// </summary>
        private readonly Label _page = new Label { Text = "0 / 0", AutoSize = false, Width = 80, TextAlign = ContentAlignment.MiddleCenter };

        /// <summary>
        /// Raised only after GoTo moves the current index, not when EnableButtons runs.
        /// </summary>
        public event EventHandler PageIndexChanged;
        public DSViewer DSViewer { get; set; }
        /// <summary>
        /// Must be set before a navigation button is clicked; the click handlers read its buffer
        /// without a null check.
        /// </summary>
        public ImageCore ImageCore { get; set; }
        public FitZoomDeleteToolbar FitZoomDeleteToolbar { get; set; }
        public ViewModeComboBox ViewMode { get; } = new ViewModeComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 70 };

        public PageToolbar()
        {
            var flow = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            flow.Controls.AddRange(new Control[] { _first, _prev, _page, _next, _last, ViewMode });
            Controls.Add(flow);
            // Items are filled and index 0 selected before the handler below is attached, so this
            // first selection leaves the viewer and zoom alone.
            ViewMode.Initialize();
            ViewMode.SelectedIndex = 0;
            _first.Click += (s, e) => GoTo(0);
            // Range checks are left to GoTo; at index 0, Previous asks for -1 and nothing happens.
            _prev.Click += (s, e) => GoTo(ImageCore.ImageBuffer.CurrentImageIndexInBuffer - 1);
            _next.Click += (s, e) => GoTo(ImageCore.ImageBuffer.CurrentImageIndexInBuffer + 1);
            _last.Click += (s, e) => GoTo(ImageCore.ImageBuffer.HowManyImagesInBuffer - 1);
            ViewMode.SelectedIndexChanged += (s, e) =>
            {
                // Zoom is rechecked only when there is an image to show.
                if (DSViewer != null) ViewMode.SetViewMode(DSViewer);
                if (ImageCore != null && ImageCore.ImageBuffer.HowManyImagesInBuffer > 0) FitZoomDeleteToolbar?.CheckZoom();
            };
        }

        /// <summary>
        /// For 3 images, indexes 3 or -1 change nothing; GoTo does not refresh the label or
        /// buttons, which only EnableButtons does.
        /// </summary>
        private void GoTo(int index)
        {
            var buffer = ImageCore.ImageBuffer;
            if (index < 0 || index >= buffer.HowManyImagesInBuffer) return;
            buffer.CurrentImageIndexInBuffer = (short)index;
            DSViewer?.Invalidate();
            PageIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The page label keeps its last text.
        /// </summary>
        public void DisableAllButtons()
        {
            foreach (var b in new[] { _first, _prev, _next, _last }) b.Enabled = false;
            ViewMode.Enabled = false;
        }

        public void EnableButtons(ImageCore imageCore)
        {
            // Turns the buffer's 0-based index into the 1-based current page the other overload
            // expects.
            EnableButtons(imageCore.ImageBuffer.HowManyImagesInBuffer, imageCore.ImageBuffer.CurrentImageIndexInBuffer + 1);
        }

        // current is 1-based; 0 when the buffer is empty.
        public void EnableButtons(int count, int current)
        {
            _page.Text = current + " / " + count;
            // For count 3, current 1: label "1 / 3", first and previous off, next and last on;
            // count 0 turns everything off.
            _first.Enabled = _prev.Enabled = current > 1;
            _next.Enabled = _last.Enabled = current < count;
            ViewMode.Enabled = count > 0;
        }
    }

    // Asks for a zoom ratio in percent (2% to 6500%).
    public class ZoomForm : Form
    {
        private readonly NumericUpDown _percent = new NumericUpDown { Minimum = 2, Maximum = 6500, Location = new Point(90, 14), Width = 80 };

        public ZoomForm(float zoom)
        {
            Text = "Zoom";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 90);
            // Clamped because an out-of-range Value would throw: ratio 1.234 gives 123 percent,
            // 0.01 gives 1, raised to 2.
            _percent.Value = (decimal)Math.Max(2, Math.Min(6500, Math.Round(zoom * 100)));
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(90, 52) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(172, 52) };
            Controls.AddRange(new Control[] { new Label { Text = "Zoom (%):", Location = new Point(12, 16), AutoSize = true }, _percent, ok, cancel });
            // Enter confirms and Esc cancels; each button's DialogResult closes the dialog with
            // that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Percent back to a ratio, 150 giving 1.5; read after OK.
        /// </summary>
        public float ZoomRatio => (float)_percent.Value / 100f;
    }

    // Asks for a new image size, keeping the aspect ratio when asked to.
    public class ResampleForm : Form
    {
        private readonly NumericUpDown _width = new NumericUpDown { Minimum = 1, Maximum = 30000, Location = new Point(110, 14), Width = 90 };
        private readonly NumericUpDown _height = new NumericUpDown { Minimum = 1, Maximum = 30000, Location = new Point(110, 42), Width = 90 };
        private readonly CheckBox _keepRatio = new CheckBox { Text = "Keep aspect ratio", Checked = true, Location = new Point(12, 72), AutoSize = true };
        private readonly ComboBox _interpolation = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(110, 100), Width = 150 };
        /// <summary>
        /// Set while Keep writes the other box, since that write raises its ValueChanged, which
        /// would call Keep back.
        /// </summary>
        private bool _updating;

        public ResampleForm(int width, int height)
        {
            Text = "Resample";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(290, 170);
            // Set before the ValueChanged handlers are attached, so the initial size is not
            // rescaled.
            _width.Value = Math.Max(1, width);
            _height.Value = Math.Max(1, height);
            // Items are the enum values themselves, so Interpolation can cast SelectedItem back.
            foreach (var m in Enum.GetValues(typeof(EnumInterpolationMethod))) _interpolation.Items.Add(m);
            _interpolation.SelectedItem = EnumInterpolationMethod.IM_BICUBIC;
            // The ratio uses the constructor's size, not current values: for 800 by 600, width 400
            // sets height round(400 × 0.75) = 300.
            _width.ValueChanged += (s, e) => Keep(_width, _height, (decimal)height / width);
            _height.ValueChanged += (s, e) => Keep(_height, _width, (decimal)width / height);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(110, 132) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(192, 132) };
            Controls.AddRange(new Control[] { new Label { Text = "Width:", Location = new Point(12, 16), AutoSize = true }, _width,
                new Label { Text = "Height:", Location = new Point(12, 44), AutoSize = true }, _height, _keepRatio,
                new Label { Text = "Interpolation:", Location = new Point(12, 103), AutoSize = true }, _interpolation, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        private void Keep(NumericUpDown changed, NumericUpDown other, decimal ratio)
        {
            // No-op when the ratio is not kept or the change came from Keep itself.
            if (_updating || !_keepRatio.Checked) return;
            _updating = true;
            // Decimal rounding sends halves to even, and the result is clamped: for 800 by 600,
            // height 30000 gives width 40000, clamped to 30000.
            other.Value = Math.Max(other.Minimum, Math.Min(other.Maximum, Math.Round(changed.Value * ratio)));
            _updating = false;
        }

        public int NewWidth => (int)_width.Value;
        public int NewHeight => (int)_height.Value;
        public EnumInterpolationMethod Interpolation => (EnumInterpolationMethod)_interpolation.SelectedItem;
    }
}
