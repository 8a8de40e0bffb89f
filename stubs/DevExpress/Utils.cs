// Stands in for DevExpress (DevExpress.Utils and its drawing, look-and-feel and skin namespaces): plain WinForms, no painting or skins.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        public StringFormat GetStringFormat() { return GetStringFormat(null); }

        /// <summary>
        /// The defaultOptions argument and Trimming are not used here, and a Default alignment
        /// becomes Near horizontally and Center vertically. DevExpress resolves Default values from
        /// the given default options and also sets the trimming on the StringFormat.
        /// </summary>
        public StringFormat GetStringFormat(TextOptions defaultOptions)
        {
            var sf = new StringFormat();
            sf.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
            return sf;
        }

        public void Assign(TextOptions source)
        {
            HAlignment = source.HAlignment; VAlignment = source.VAlignment; WordWrap = source.WordWrap; Trimming = source.Trimming;
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
    }

    public class AppearanceObject : IDisposable
    {
        private Font _font;
        private Color _foreColor = Color.Empty, _backColor = Color.Empty, _backColor2 = Color.Empty, _borderColor = Color.Empty;

        public static Font DefaultFont { get; set; } = Control.DefaultFont;

        public event EventHandler Changed;

        public AppearanceObject() { }
        public AppearanceObject(AppearanceObject parent) { if (parent != null) Assign(parent); }

        public Font Font { get { return _font ?? DefaultFont; } set { _font = value; Options.UseFont = value != null; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; Options.UseForeColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor { get { return _backColor; } set { _backColor = value; Options.UseBackColor = !value.IsEmpty; OnChanged(); } }
        public Color BackColor2 { get { return _backColor2; } set { _backColor2 = value; OnChanged(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; Options.UseBorderColor = !value.IsEmpty; OnChanged(); } }
        public Image Image { get; set; }
        public TextOptions TextOptions { get; } = new TextOptions();
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public bool UseFont { get { return Options.UseFont; } set { Options.UseFont = value; } }
        public bool UseForeColor { get { return Options.UseForeColor; } set { Options.UseForeColor = value; } }
        public bool UseBackColor { get { return Options.UseBackColor; } set { Options.UseBackColor = value; } }
        public bool UseTextOptions { get { return Options.UseTextOptions; } set { Options.UseTextOptions = value; } }

        public FontStyle FontStyleDelta { get; set; }
        public Font GetFont() { return FontStyleDelta == FontStyle.Regular ? Font : new Font(Font, Font.Style | FontStyleDelta); }
        public TextOptions GetTextOptions() { return TextOptions; }
        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
        /// <summary>
        /// Each call returns a new SolidBrush of BackColor, or of the window colour when BackColor
        /// is empty. BackColor2 and the bounds play no part. DevExpress can return a gradient brush
        /// from BackColor to BackColor2 over the bounds.
        /// </summary>
        public Brush GetBackBrush(Drawing.GraphicsCache cache) { return new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor); }
        public Brush GetBackBrush(Drawing.GraphicsCache cache, Rectangle bounds) { return GetBackBrush(cache); }
        public Brush GetForeBrush(Drawing.GraphicsCache cache) { return new SolidBrush(ForeColor.IsEmpty ? SystemColors.WindowText : ForeColor); }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds, Brush foreBrush, StringFormat format)
        {
            cache.Graphics.DrawString(text, Font, foreBrush, bounds, format);
        }

        public void AssignInternal(AppearanceObject source) { Assign(source); }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            _font = source._font; _foreColor = source._foreColor; _backColor = source._backColor; _backColor2 = source._backColor2; _borderColor = source._borderColor;
            Image = source.Image;
            TextOptions.Assign(source.TextOptions);
            Options.UseFont = source.Options.UseFont; Options.UseForeColor = source.Options.UseForeColor; Options.UseBackColor = source.Options.UseBackColor; Options.UseTextOptions = source.Options.UseTextOptions;
            OnChanged();
        }

        public void Reset() { _font = null; _foreColor = _backColor = _backColor2 = _borderColor = Color.Empty; OnChanged(); }

        protected void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        internal void ApplyTo(Control c)
        {
            if (_font != null) c.Font = _font;
            if (!_foreColor.IsEmpty) c.ForeColor = _foreColor;
            if (!_backColor.IsEmpty) c.BackColor = _backColor;
        }

        public void Dispose() { }
    }

    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }

    public class AppearanceObjectEx : AppearanceObject { }

    public class StateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
        public AppearanceObject Disabled { get; } = new AppearanceObject();
    }

    public class FormatInfo
    {
        public FormatInfo() { }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = string.Empty;
        public IFormatProvider Format { get; set; }

        public virtual string GetDisplayText(object val)
        {
            if (val == null || val == DBNull.Value) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString) && val is IFormattable f)
                return FormatString.Contains("{") ? string.Format(Format, FormatString, val) : f.ToString(FormatString, Format);
            return Convert.ToString(val, Format);
        }

        public void Assign(FormatInfo source) { FormatType = source.FormatType; FormatString = source.FormatString; Format = source.Format; }
    }

    public abstract class BaseOptions
    {
        public virtual void Assign(BaseOptions options) { }
    }

    public class OptionsLayoutBase : BaseOptions
    {
        public static OptionsLayoutBase FullLayout { get; } = new OptionsLayoutBase();
        public string LayoutVersion { get; set; }
    }

    public class ToolTipController : Component
    {
        public static ToolTipController DefaultController { get; } = new ToolTipController();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public bool Active { get; set; } = true;
        public int InitialDelay { get; set; }
        public int AutoPopDelay { get; set; }
        public bool AllowHtmlText { get; set; }
        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
        // Asks the handlers which object is under the pointer of the control and what its tip says.
        public ToolTipControlInfo RequestInfo(Control control, Point position)
        {
            var e = new ToolTipControllerGetActiveObjectInfoEventArgs(control, position);
            GetActiveObjectInfo?.Invoke(this, e);
            return e.Info;
        }
    }

    public enum ToolTipType { Default, Standard, SuperTip, Flyout }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public object Object { get; }
        public string Text { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public SuperToolTip SuperTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point position) { SelectedControl = control; ControlMousePosition = position; }
        public Control SelectedControl { get; }
        public Point ControlMousePosition { get; }
        public ToolTipControlInfo Info { get; set; }
    }
    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    // Hooks every control it is given to the default controller: hovering asks for the tip and shows its text.
    public class DefaultToolTipController : Component
    {
        private readonly ToolTip _tip = new ToolTip();
        public DefaultToolTipController() { }
        public DefaultToolTipController(IContainer container) { container?.Add(this); }
        public ToolTipController DefaultController { get; } = new ToolTipController();
        /// <summary>
        /// The value argument is ignored. Instead, a MouseHover handler is attached that shows the
        /// requested tip text, or the super-tip items one per line, for three seconds. In
        /// DevExpress this call only sets whether the control's tips may use HTML text.
        /// </summary>
        public void SetAllowHtmlText(Control control, DefaultBoolean value)
        {
            if (control == null) return;
            control.MouseHover += (s, e) =>
            {
                var info = DefaultController.RequestInfo(control, control.PointToClient(Control.MousePosition));
                var text = info?.SuperTip != null ? string.Join(Environment.NewLine, info.SuperTip.Items) : info?.Text;
                if (text != null) _tip.Show(text, control, control.PointToClient(Control.MousePosition), 3000);
            };
        }
        protected override void Dispose(bool disposing) { if (disposing) _tip.Dispose(); base.Dispose(disposing); }
    }

    public class ToolTipItem { public string Text { get; set; } public override string ToString() { return Text; } }
    public class ToolTipTitleItem : ToolTipItem { }

    public class SuperToolTip
    {
        public List<object> Items { get; } = new List<object>();
    }

    public class ImageCollection : Component, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public ImageCollection() { }
        public ImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollectionImages Images { get; } = new ImageCollectionImages();
        public Size ImageSize { get; set; } = new Size(16, 16);
        public void InsertImage(Image image, string name, Type resourceType, int index) { Images.Insert(Math.Min(index, Images.Count), image); Images.SetKeyName(Math.Min(index, Images.Count - 1), name); }
        public ImageCollectionStreamer ImageStream { get { return new ImageCollectionStreamer(Images); } set { if (value != null) { Images.Clear(); Images.AddRange(value.Images); } } }
    }

    public class ImageCollectionImages : List<Image>
    {
        private readonly Dictionary<int, string> _keys = new Dictionary<int, string>();
        public void SetKeyName(int index, string name) { _keys[index] = name; }
        public Image this[string key] { get { foreach (var kv in _keys) if (kv.Value == key && kv.Key < Count) return this[kv.Key]; return null; } }
    }

    // The serialised image list of an ImageCollection (kept as PNG bytes).
    [Serializable]
    public class ImageCollectionStreamer : System.Runtime.Serialization.ISerializable
    {
        private readonly List<byte[]> _data = new List<byte[]>();
        public ImageCollectionStreamer(IEnumerable<Image> images)
        {
            foreach (var i in images) using (var ms = new System.IO.MemoryStream()) { i.Save(ms, System.Drawing.Imaging.ImageFormat.Png); _data.Add(ms.ToArray()); }
        }
        protected ImageCollectionStreamer(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            int n = info.GetInt32("Count");
            for (int i = 0; i < n; i++) _data.Add((byte[])info.GetValue("Image" + i, typeof(byte[])));
        }
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("Count", _data.Count);
            for (int i = 0; i < _data.Count; i++) info.AddValue("Image" + i, _data[i]);
        }
        public IEnumerable<Image> Images { get { foreach (var d in _data) yield return Image.FromStream(new System.IO.MemoryStream(d)); } }
    }

    public static class DeserializationSettings
    {
        public static void EnableSafeDeserialization() { }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public static KeyShortcut Empty { get; } = new KeyShortcut(Keys.None);
    }
}

namespace DevExpress.Utils.Serializing
{
    [AttributeUsage(AttributeTargets.Property)]
    public class XtraSerializableProperty : Attribute
    {
        public XtraSerializableProperty() { }
        public XtraSerializableProperty(int order) { }
    }
}

namespace DevExpress.Utils.Extensions
{
}

namespace DevExpress.Utils.Paint
{
    public class XPaint
    {
        public static XPaint Graphics { get; } = new XPaint();
        public virtual void FillRectangle(Graphics g, Brush brush, Rectangle r) { g.FillRectangle(brush, r); }
    }
}

namespace DevExpress.Utils.Drawing
{
    using DevExpress.Utils.Paint;

    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    public class GraphicsCache : IDisposable
    {
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; }
        public XPaint Paint { get; } = XPaint.Graphics;
        public void DrawString(string text, Font font, Brush brush, Rectangle bounds) { Graphics.DrawString(text, font, brush, bounds); }
        public void Dispose() { }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public GraphicsCache Cache { get; set; }
        public Graphics Graphics => Cache?.Graphics;
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
    }

    public class ObjectPainter
    {
        /// <summary>
        /// The text is drawn with plain Graphics.DrawString in the appearance's fore colour, with
        /// no glass effect as in DevExpress.
        /// </summary>
        public static void DrawTextOnGlass(Graphics g, AppearanceObject appearance, string text, Rectangle bounds) { DrawTextOnGlass(g, appearance, text, bounds, appearance.GetStringFormat()); }
        public static void DrawTextOnGlass(Graphics g, AppearanceObject appearance, string text, Rectangle bounds, StringFormat sf)
        {
            using (var b = new SolidBrush(appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor)) g.DrawString(text, appearance.Font, b, bounds, sf);
        }
    }

    public class BorderPainter : ObjectPainter { }
    public class WindowsXPButtonEditBorderPainter : BorderPainter { }
    public class WindowsXPTextBorderPainter : BorderPainter { }
}

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }
    public enum ActiveLookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, WindowsXP, Skin }

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public string SkinName { get; set; } = "DevExpress Style";
        public LookAndFeelStyle Style { get; set; } = LookAndFeelStyle.Skin;
        /// <summary>
        /// Every style other than Skin reports Flat here. DevExpress reports the matching active
        /// style, such as Style3D or Office2003.
        /// </summary>
        public ActiveLookAndFeelStyle ActiveStyle => Style == LookAndFeelStyle.Skin ? ActiveLookAndFeelStyle.Skin : ActiveLookAndFeelStyle.Flat;
        public string ActiveSkinName => SkinName;
        public bool UseDefaultLookAndFeel { get; set; } = true;
        public bool UseWindowsXPTheme { get; set; }
        public bool UseWindows7Border { get; set; }
        public event EventHandler StyleChanged;
        public void SetSkinStyle(string skinName) { SkinName = skinName; Style = LookAndFeelStyle.Skin; StyleChanged?.Invoke(this, EventArgs.Empty); }
        public void Assign(UserLookAndFeel source) { SkinName = source.SkinName; Style = source.Style; }
    }

    public class DefaultLookAndFeel : System.ComponentModel.Component
    {
        public UserLookAndFeel LookAndFeel => UserLookAndFeel.Default;
    }
}

namespace DevExpress.Skins
{
    public static class SkinManager
    {
        /// <summary>
        /// Does nothing, so forms keep their standard Windows title bars. DevExpress would paint
        /// them with the current skin.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void EnableMdiFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        /// <summary>
        /// Registers nothing, so no bonus skin names become available. In DevExpress this adds the
        /// bonus skins to the skin manager.
        /// </summary>
        public static void Register() { }
    }
}

namespace DevExpress.Accessibility
{
}

namespace DevExpress.Utils
{
    public enum Locations { Default, Top, Bottom, Left, Right }

    // A value type that converts to and from its integer ID (command IDs).
    public interface IConvertToInt<T> { int ToInt(); T FromInt(int value); }
}
