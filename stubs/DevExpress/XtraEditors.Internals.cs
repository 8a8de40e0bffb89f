// Stands in for DevExpress (DevExpress.XtraEditors.ViewInfo, .Drawing, .Registrator, .Popup, .Mask, .DXErrorProvider):
// the registration of editor names, masks that check text, popup forms; view infos and painters only carry their values (no painting).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.ViewInfo
{
    public class BaseControlViewInfo
    {
        public Rectangle Bounds { get; set; }
        public Rectangle ContentRect { get; set; }
        public Rectangle ClientRect { get; set; }
        public bool IsReady { get; set; }
        public TextOptions DefaultTextOptions { get; } = new TextOptions();
        public virtual void CalcViewInfo(Graphics g) { IsReady = true; }
        public virtual void Reset() { IsReady = false; }
        protected virtual void Assign(BaseControlViewInfo info) { Bounds = info.Bounds; ContentRect = info.ContentRect; ClientRect = info.ClientRect; }
        public virtual void Offset(int x, int y) { var b = Bounds; b.Offset(x, y); Bounds = b; var c = ContentRect; c.Offset(x, y); ContentRect = c; }
    }

    public class EditHitInfo
    {
        public EditHitInfo() { }
        public EditHitInfo(Point p) { HitPoint = p; }
        public Point HitPoint { get; }
        public EditHitTest HitTest { get; set; }
        public object HitObject { get; set; }
    }

    public enum EditHitTest { None, Bounds, Button, MaskBox, Link }

    public class BaseEditViewInfo : BaseControlViewInfo
    {
        protected string fDisplayText = string.Empty;
        public static bool ShowFieldBindings { get; set; }

        public BaseEditViewInfo(RepositoryItem item) { Item = item; }
        public RepositoryItem Item { get; }
        public BaseEdit OwnerEdit => Item?.OwnerEdit;
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public FormatInfo Format { get; set; }
        public bool RefreshDisplayText { get; set; }
        public string DisplayText => fDisplayText;
        public object EditValue { get; set; }
        public Size TextSize { get; set; }
        public bool TextUseFullBounds { get; set; }
        public bool FillBackground { get; set; } = true;
        public bool Focused => OwnerEdit?.Focused ?? false;
        public InplaceType InplaceType => OwnerEdit?.InplaceType ?? InplaceType.Standalone;
        public UserLookAndFeel LookAndFeel => OwnerEdit?.LookAndFeel ?? UserLookAndFeel.Default;
        public virtual bool DefaultAllowDrawFocusRect => false;
        public virtual bool AllowDrawContent => true;
        public virtual bool IsSupportIncrementalSearch => false;

        protected virtual AppearanceDefault CreateDefaultAppearance() { return new AppearanceDefault(SystemColors.WindowText, SystemColors.Window); }
        protected Color GetSystemColor(Color color) { return color; }
        protected virtual Size CalcContentSize(Graphics g) { return TextSize; }
        protected virtual void CalcContentRect(Rectangle bounds) { ContentRect = bounds; }
        protected virtual int CalcMinHeightCore(Graphics g) { return PaintAppearance.Font.Height + 4; }
        protected int GetTextAscentHeight() { var f = PaintAppearance.Font; return (int)Math.Ceiling(f.FontFamily.GetCellAscent(f.Style) * f.Size / f.FontFamily.GetEmHeight(f.Style)); }
        protected virtual BorderPainter GetBorderPainterCore() { return new BorderPainter(); }
        public virtual ObjectState CalcBorderState() { return Focused ? ObjectState.Hot : ObjectState.Normal; }
        public virtual Rectangle GetTextBounds() { return ContentRect; }
        public virtual EditHitInfo CalcHitInfo(Point p) { return new EditHitInfo(p); }
        /// <summary>
        /// The content rectangle takes the whole of Bounds here, with no space deducted for borders
        /// or padding as DevExpress's view infos deduct when they calculate.
        /// </summary>
        public override void CalcViewInfo(Graphics g) { base.CalcViewInfo(g); CalcContentRect(Bounds); }
        public void UpdateEditValue() { EditValue = OwnerEdit?.EditValue; fDisplayText = Item?.GetDisplayText(Format, EditValue) ?? string.Empty; }
        public void UpdatePaintAppearance() { if (Item != null) PaintAppearance.Assign(Item.Appearance); }
        public string GetDataBindingText() { return string.Empty; }
    }

    public class TextEditViewInfo : BaseEditViewInfo { public TextEditViewInfo(RepositoryItem item) : base(item) { } }
    public class ButtonEditViewInfo : TextEditViewInfo { public ButtonEditViewInfo(RepositoryItem item) : base(item) { } }
    public class PopupBaseEditViewInfo : ButtonEditViewInfo { public PopupBaseEditViewInfo(RepositoryItem item) : base(item) { } }
    public class PopupContainerEditViewInfo : PopupBaseEditViewInfo { public PopupContainerEditViewInfo(RepositoryItem item) : base(item) { } }
    public class RadioGroupViewInfo : BaseEditViewInfo { public RadioGroupViewInfo(RepositoryItem item) : base(item) { } }
    public class LookUpEditViewInfo : PopupBaseEditViewInfo { public LookUpEditViewInfo(RepositoryItem item) : base(item) { } }
    public class GridLookUpEditBaseViewInfo : LookUpEditViewInfo { public GridLookUpEditBaseViewInfo(RepositoryItem item) : base(item) { } }
    public class CheckEditViewInfo : BaseEditViewInfo { public CheckEditViewInfo(RepositoryItem item) : base(item) { } }
    public class HyperLinkEditViewInfo : ButtonEditViewInfo { public HyperLinkEditViewInfo(RepositoryItem item) : base(item) { } }
    public class MemoEditViewInfo : TextEditViewInfo { public MemoEditViewInfo(RepositoryItem item) : base(item) { } }
}

namespace DevExpress.XtraEditors.Drawing
{
    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseControlViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }
        public BaseControlViewInfo ViewInfo { get; }
        public Utils.Paint.XPaint Paint => Utils.Paint.XPaint.Graphics;
        public bool IsDrawOnGlass { get; set; }
    }

    public class BaseControlPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info) { DrawContent(info); }
        protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
    }

    public class BaseEditPainter : BaseControlPainter { }
    public class RadioGroupPainter : BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
    public class CheckEditPainter : BaseEditPainter { }
    public class MemoEditPainter : TextEditPainter { }
    public class HyperLinkEditPainter : ButtonEditPainter { }

    public class EditorButtonObjectInfoArgs : ObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, AppearanceObject appearance) { Button = button; Appearance = appearance; }
        public EditorButton Button { get; }
        public AppearanceObject Appearance { get; }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    [AttributeUsage(AttributeTargets.Class)]
    public class UserRepositoryItemAttribute : Attribute
    {
        public UserRepositoryItemAttribute(string registerMethodName) { RegisterMethodName = registerMethodName; }
        public string RegisterMethodName { get; }
    }

    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, null) { }
        /// <summary>
        /// The accessibleType argument is dropped in this stub, while DevExpress keeps it to build
        /// the editor's accessibility object.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image, Type accessibleType)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible, image) { }
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, BaseEditPainter painter, bool designTimeVisible, Image image)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible; Image = image;
        }
        public string Name { get; }
        public Type EditorType { get; }
        public Type PropertiesType { get; }
        public Type ViewInfoType { get; }
        public BaseEditPainter Painter { get; }
        public bool DesignTimeVisible { get; }
        public Image Image { get; }
        public RepositoryItem CreateRepositoryItem() { return (RepositoryItem)Activator.CreateInstance(PropertiesType); }
    }

    public class EditorClassInfoCollection : CollectionBase
    {
        // The last registration of a name wins, as a later Add replaces the earlier entry in the real registry.
        public EditorClassInfo this[string name] => List.Cast<EditorClassInfo>().LastOrDefault(i => i.Name == name);
        public EditorClassInfo this[int index] => (EditorClassInfo)List[index];
        public int Add(EditorClassInfo info) { lock (List.SyncRoot) return List.Add(info); }
        public bool Contains(string name) { return this[name] != null; }
    }

    public class EditorRegistrationInfo
    {
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
        public RepositoryItem CreateRepositoryItem(string editorName) { return Editors[editorName]?.CreateRepositoryItem(); }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    // The colour list of a colour editor's popup: one entry per colour.
    public class ColorListBox : ListBox
    {
        public ColorListBox() { DrawMode = DrawMode.OwnerDrawFixed; }
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0 && Items[e.Index] is Color c)
                using (var b = new SolidBrush(c)) e.Graphics.FillRectangle(b, e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
            if (e.Index >= 0) e.Graphics.DrawString(Items[e.Index].ToString(), e.Font, Brushes.Black, e.Bounds.X + 26, e.Bounds.Y);
        }
    }

    // A popup form: a borderless top-level form shown below its owner editor.
    public class PopupBaseForm : Form
    {
        private PopupBaseFormViewInfo _viewInfo;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            OwnerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            ControlBox = false;
            Text = string.Empty;
        }

        public PopupBaseEdit OwnerEdit { get; }
        public PopupBaseFormViewInfo ViewInfo => _viewInfo ?? (_viewInfo = CreateViewInfo());
        protected virtual PopupBaseFormViewInfo CreateViewInfo() { return new PopupBaseFormViewInfo(this); }
        protected virtual void UpdateControlPositionsCore() { }

        /// <summary>
        /// The popup is always placed just under the owner editor, with no check against the screen
        /// edge. DevExpress moves or flips a popup that would not fit below.
        /// </summary>
        public virtual void ShowPopupForm()
        {
            var p = OwnerEdit.PointToScreen(new Point(0, OwnerEdit.Height));
            Location = p;
            if (OwnerEdit.Properties.PopupFormSize.Width > 0) Size = OwnerEdit.Properties.PopupFormSize;
            ViewInfo.Calc(ClientRectangle);
            UpdateControlPositionsCore();
            Show(OwnerEdit.FindForm());
        }

        public virtual void HidePopupForm() { Hide(); }
        public void ClosePopup() { OwnerEdit.ClosePopup(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); if (_viewInfo != null) { _viewInfo.Calc(ClientRectangle); UpdateControlPositionsCore(); } }
    }

    // A look-up's popup: the owner's items in a list, picked by double click, and an optional OK button below.
    public class PopupLookUpEditForm : PopupBaseForm
    {
        protected bool fShowOkButton;
        private readonly ListBox _list = new ListBox { Dock = DockStyle.Fill };

        public PopupLookUpEditForm(LookUpEdit ownerEdit) : base(ownerEdit)
        {
            OkButton = new SimpleButton { Dock = DockStyle.Bottom, Text = "OK" };
            OkButton.Click += (s, e) => OnOkButtonClick();
            _list.DoubleClick += (s, e) => { if (_list.SelectedItem is ListItem i) { OwnerEdit.EditValue = i.Value; OwnerEdit.ClosePopup(); } };
            Controls.Add(_list);
            Controls.Add(OkButton);
        }

        public SimpleButton OkButton { get; }
        protected virtual void SetupButtons() { fShowOkButton = false; }
        protected virtual void OnOkButtonClick() { OwnerEdit.ClosePopup(); }

        /// <summary>
        /// DevExpress shows a look-up's rows in a columned grid built from its Columns, while this
        /// stub fills a plain ListBox with one text per row from DisplayMember. Column settings are
        /// not used.
        /// </summary>
        public override void ShowPopupForm()
        {
            SetupButtons();
            OkButton.Visible = fShowOkButton;
            var props = ((LookUpEdit)OwnerEdit).Properties;
            _list.Items.Clear();
            foreach (var row in (props.DataSource as System.Collections.IEnumerable ?? new object[0]))
            {
                var value = string.IsNullOrEmpty(props.ValueMember) ? row : TypeDescriptor.GetProperties(row)[props.ValueMember]?.GetValue(row);
                var text = string.IsNullOrEmpty(props.DisplayMember) ? row : TypeDescriptor.GetProperties(row)[props.DisplayMember]?.GetValue(row);
                _list.Items.Add(new ListItem { Value = value, Text = Convert.ToString(text) });
            }
            base.ShowPopupForm();
        }

        private class ListItem
        {
            public object Value;
            public string Text;
            public override string ToString() { return Text; }
        }
    }

    public class SimplePopupBaseForm : PopupBaseForm
    {
        public static bool ForceRemotingCompatibilityMode { get; set; }
        public SimplePopupBaseForm(PopupBaseEdit ownerEdit) : base(ownerEdit) { }
    }

    public class CustomBlobPopupForm : SimplePopupBaseForm
    {
        public CustomBlobPopupForm(PopupBaseEdit ownerEdit) : base(ownerEdit) { }
        protected override PopupBaseFormViewInfo CreateViewInfo() { return new CustomBlobPopupFormViewInfo(this); }
    }

    // Hosts the owner's popup control above a size bar.
    public class PopupContainerForm : CustomBlobPopupForm
    {
        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
        {
            var ctrl = ownerEdit.Properties.PopupControl;
            if (ctrl != null)
            {
                ctrl.OwnerEdit = ownerEdit;
                ctrl.Visible = true;
                Controls.Add(ctrl);
                Size = new Size(Math.Max(ctrl.Width, ownerEdit.Width), ctrl.Height + 40);
            }
        }

        protected override void UpdateControlPositionsCore()
        {
            var ctrl = ((PopupContainerEdit)OwnerEdit).Properties.PopupControl;
            if (ctrl != null) ctrl.Bounds = ViewInfo.ContentRect;
        }
    }

    public class PopupBaseFormViewInfo
    {
        public PopupBaseFormViewInfo(PopupBaseForm form) { Form = form; }
        public PopupBaseForm Form { get; }
        public Rectangle ClientRect { get; protected set; }
        public Rectangle ContentRect { get; protected set; }
        public Rectangle CloseButtonRect { get; protected set; }
        public virtual void Calc(Rectangle bounds) { ClientRect = bounds; ContentRect = bounds; }
    }

    public class SimplePopupBaseFormViewInfo : PopupBaseFormViewInfo { public SimplePopupBaseFormViewInfo(PopupBaseForm form) : base(form) { } }

    public class SimplePopupBaseSizeableFormViewInfo : SimplePopupBaseFormViewInfo
    {
        public SimplePopupBaseSizeableFormViewInfo(PopupBaseForm form) : base(form) { }
        public Rectangle SizeBarRect { get; protected set; }
        protected virtual int CalcSizeBarContentHeight() { return 20; }

        public override void Calc(Rectangle bounds)
        {
            int h = CalcSizeBarContentHeight();
            ClientRect = bounds;
            SizeBarRect = new Rectangle(bounds.X, bounds.Bottom - h, bounds.Width, h);
            ContentRect = new Rectangle(bounds.X, bounds.Y, bounds.Width, Math.Max(0, bounds.Height - h));
            CloseButtonRect = new Rectangle(SizeBarRect.X + 2, SizeBarRect.Y + 2, 16, Math.Max(0, h - 4));
        }
    }

    public class CustomBlobPopupFormViewInfo : SimplePopupBaseSizeableFormViewInfo { public CustomBlobPopupFormViewInfo(PopupBaseForm form) : base(form) { } }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    // The editor's mask: checks the text it produces against the mask kind.
    public class MaskProperties
    {
        private string _editMask = string.Empty;
        private MaskType _maskType;
        public event EventHandler Changed;

        public MaskProperties() { }
        public string EditMask { get { return _editMask; } set { _editMask = value ?? string.Empty; Changed?.Invoke(this, EventArgs.Empty); } }
        public MaskType MaskType { get { return _maskType; } set { _maskType = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public bool SaveLiteral { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public AutoCompleteType AutoComplete { get; set; }
        public CultureInfo Culture { get; set; }

        public void Assign(MaskProperties src)
        {
            _editMask = src.EditMask; _maskType = src.MaskType; SaveLiteral = src.SaveLiteral; UseMaskAsDisplayFormat = src.UseMaskAsDisplayFormat;
            IgnoreMaskBlank = src.IgnoreMaskBlank; Culture = src.Culture;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        // Whether the whole text satisfies the mask.
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            switch (MaskType)
            {
                case MaskType.RegEx:
                    return Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.Regular:
                    return Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.Simple:
                    return MatchesSimple(text);
                case MaskType.Numeric:
                    decimal d;
                    return decimal.TryParse(text, NumberStyles.Any, Culture ?? CultureInfo.CurrentCulture, out d);
                default:
                    return true;
            }
        }

        /// <summary>
        /// In DevExpress Simple masks, 9, #, l, a and c are optional positions, while this stub
        /// requires every placeholder position to be filled. Case-shift and escape characters are
        /// compared as plain literals here.
        /// </summary>
        private static bool IsPlaceholder(char m) { return m == '0' || m == '9' || m == '#' || m == 'L' || m == 'l' || m == 'A' || m == 'a' || m == 'C' || m == 'c'; }

        private static bool Fits(char m, char c)
        {
            switch (m)
            {
                case '0': case '9': return char.IsDigit(c);
                case '#': return char.IsDigit(c) || c == '+' || c == '-';
                case 'L': case 'l': return char.IsLetter(c);
                case 'A': case 'a': return char.IsLetterOrDigit(c);
                default: return true;
            }
        }

        private bool MatchesSimple(string text)
        {
            var mask = EditMask;
            if (!SaveLiteral && text.Length == mask.Count(IsPlaceholder))
            {
                text = ApplySimpleMask(text);
            }
            if (text.Length != mask.Length) return false;
            for (int i = 0; i < mask.Length; i++)
            {
                if (IsPlaceholder(mask[i])) { if (!Fits(mask[i], text[i])) return false; }
                else if (mask[i] != text[i]) return false;
            }
            return true;
        }

        internal string ApplySimpleMask(string raw)
        {
            var sb = new StringBuilder();
            int j = 0;
            foreach (var m in EditMask)
            {
                if (j >= raw.Length) break;
                if (IsPlaceholder(m)) sb.Append(raw[j++]); else sb.Append(m);
            }
            return sb.ToString();
        }

        internal string RemoveLiterals(string text)
        {
            if (text.Length != EditMask.Length) return text;
            var sb = new StringBuilder();
            for (int i = 0; i < EditMask.Length; i++) if (IsPlaceholder(EditMask[i])) sb.Append(text[i]);
            return sb.ToString();
        }
    }

    public class TimeEditMaskProperties : MaskProperties
    {
        public TimeEditMaskProperties() { MaskType = MaskType.DateTime; }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ErrorType { None, Default, Information, Warning, Critical, User1, User2, User3, User4, User5, User6, User7, User8, User9 }
    public enum ConditionOperator { None, Equals, NotEquals, Between, NotBetween, Less, Greater, GreaterOrEqual, LessOrEqual, BeginsWith, EndsWith, Contains, NotContains, Like, NotLike, IsBlank, IsNotBlank, AnyOf, NotAnyOf }

    public class DXErrorProvider : Component
    {
        private readonly ErrorProvider _provider = new ErrorProvider();
        private readonly Dictionary<Control, string> _errors = new Dictionary<Control, string>();
        public DXErrorProvider() { }
        public DXErrorProvider(IContainer container) { container?.Add(this); }
        public ContainerControl ContainerControl { get { return _provider.ContainerControl; } set { _provider.ContainerControl = value; } }
        public void SetError(Control control, string errorText) { SetError(control, errorText, ErrorType.Default); }
        /// <summary>
        /// The errorType argument is ignored in this stub, so every error shows the standard
        /// WinForms icon, while DevExpress picks the icon by ErrorType.
        /// </summary>
        public void SetError(Control control, string errorText, ErrorType errorType)
        {
            _provider.SetError(control, errorText ?? string.Empty);
            if (string.IsNullOrEmpty(errorText)) _errors.Remove(control); else _errors[control] = errorText;
        }
        public string GetError(Control control) { return _provider.GetError(control); }
        public bool HasErrors => _errors.Count > 0;
        public void ClearErrors() { foreach (var c in _errors.Keys.ToList()) _provider.SetError(c, string.Empty); _errors.Clear(); }
        public void SetIconAlignment(Control control, ErrorIconAlignment alignment) { _provider.SetIconAlignment(control, alignment); }
    }

    public abstract class ValidationRule
    {
        public string ErrorText { get; set; }
        public ErrorType ErrorType { get; set; } = ErrorType.Default;
        public abstract bool Validate(Control control, object value);
    }

    public class ConditionValidationRule : ValidationRule
    {
        public ConditionValidationRule() { }
        /// <summary>
        /// The name argument is ignored in this stub.
        /// </summary>
        public ConditionValidationRule(string name, ConditionOperator op) { ConditionOperator = op; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public object Value2 { get; set; }
        public bool CaseSensitive { get; set; }

        /// <summary>
        /// Only IsBlank, IsNotBlank, Equals and NotEquals are evaluated here, with Equals comparing
        /// the text forms case-sensitively whatever CaseSensitive says. Every other operator passes
        /// in this stub, while DevExpress evaluates each operator against Value1 and Value2.
        /// </summary>
        public override bool Validate(Control control, object value)
        {
            string s = Convert.ToString(value);
            switch (ConditionOperator)
            {
                case ConditionOperator.IsNotBlank: return !string.IsNullOrWhiteSpace(s);
                case ConditionOperator.IsBlank: return string.IsNullOrWhiteSpace(s);
                case ConditionOperator.Equals: return Equals(Convert.ToString(Value1), s);
                case ConditionOperator.NotEquals: return !Equals(Convert.ToString(Value1), s);
                default: return true;
            }
        }
    }

    public class DXValidationProvider : Component
    {
        private readonly Dictionary<Control, ValidationRule> _rules = new Dictionary<Control, ValidationRule>();
        private readonly ErrorProvider _provider = new ErrorProvider();
        public DXValidationProvider() { }
        public DXValidationProvider(IContainer container) { container?.Add(this); }
        /// <summary>
        /// ValidationMode is stored but unused in this stub, so Auto never validates on its own. In
        /// DevExpress, Auto validates a control when it loses focus.
        /// </summary>
        public ValidationMode ValidationMode { get; set; }
        public void SetValidationRule(Control control, ValidationRule rule) { if (rule == null) _rules.Remove(control); else _rules[control] = rule; }
        public ValidationRule GetValidationRule(Control control) { ValidationRule r; return _rules.TryGetValue(control, out r) ? r : null; }
        public bool Validate()
        {
            bool ok = true;
            foreach (var kv in _rules) ok &= Validate(kv.Key);
            return ok;
        }
        public bool Validate(Control control)
        {
            ValidationRule rule;
            if (!_rules.TryGetValue(control, out rule)) return true;
            object value = control is BaseEdit be ? be.EditValue : control.Text;
            bool valid = rule.Validate(control, value);
            _provider.SetError(control, valid ? string.Empty : rule.ErrorText);
            return valid;
        }
        public IList<Control> GetInvalidControls() { return _rules.Keys.Where(c => !_rules[c].Validate(c, c is BaseEdit be ? be.EditValue : c.Text)).ToList(); }
        public void RemoveControlError(Control control) { _provider.SetError(control, string.Empty); }
    }

    public enum ValidationMode { Manual, Auto }
}
