// Stands in for DevExpress (DevExpress.XtraEditors): each editor is a control hosting the nearest WinForms control
// (TextBox, ComboBox, CheckBox, DateTimePicker, NumericUpDown); BaseEdit stays the common base the code relies on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    public enum SettingsCompatibilityMode { Latest, v18_2, v19_1, v19_2, v20_1, v20_2 }

    public static class WindowsFormsSettings
    {
        public static SettingsCompatibilityMode DefaultSettingsCompatibilityMode { get; set; }
        public static bool AllowDpiScale { get; set; }
        public static DefaultBoolean AllowAutoFilterConditionChange { get; set; }
        /// <summary>
        /// Both calls have empty bodies here, so they change nothing; in DevExpress,
        /// EnableFormSkins lets skins paint the title bars of XtraForm windows, and SetDPIAware
        /// marks the process as DPI-aware.
        /// </summary>
        public static void EnableFormSkins() { }
        public static void SetDPIAware() { }
    }

    public class BaseControl : Control
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        /// <summary>
        /// ToolTip and SuperTip are only stored here, and nothing shows them on hover. DevExpress
        /// editors display these tips through their tooltip controller.
        /// </summary>
        public virtual string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipController ToolTipController { get; set; }
        public bool IsDisposing { get; private set; }
        public new virtual bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
        protected override void Dispose(bool disposing) { IsDisposing = true; base.Dispose(disposing); }
    }

    public class BaseStyleControl : BaseControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public BorderStyles BorderStyle { get; set; }
    }

    // The common base of every editor: the value lives in EditValue, and a hosted WinForms control shows it.
    [DefaultBindingProperty("EditValue")]
    public class BaseEdit : BaseControl, ISupportInitialize
    {
        protected RepositoryItem fProperties;
        private object _editValue;
        private Control _inner;
        private int _lockUpdate;
        private int _initCount;
        private string _errorText;
        private bool _typed;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event InvalidValueExceptionEventHandler InvalidValue;
        public event EventHandler Modified;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            _inner = CreateInnerEditor();
            if (_inner != null)
            {
                _inner.Dock = DockStyle.Fill;
                _inner.KeyDown += (s, e) => OnEditorKeyDown(e);
                _inner.KeyPress += (s, e) => OnEditorKeyPress(e);
                _inner.KeyUp += (s, e) => OnKeyUp(e);
                _inner.Click += (s, e) => OnClick(e);
                _inner.DoubleClick += (s, e) => OnDoubleClick(e);
                _inner.MouseDown += (s, e) => OnMouseDown(e);
                _inner.MouseUp += (s, e) => OnMouseUp(e);
                Controls.Add(_inner);
            }
            Size = DefaultSize;
            Properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
        }

        protected override Size DefaultSize => new Size(100, 20);

        // The hosted WinForms control; null for editors that draw nothing of their own.
        protected virtual Control CreateInnerEditor() { return null; }
        protected internal Control Editor => _inner;
        protected virtual Control InnerControl => _inner;

        public virtual string EditorTypeName => "BaseEdit";

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (fProperties == null)
                {
                    fProperties = CreateRepositoryItem();
                    fProperties.SetOwnerEdit(this);
                }
                return fProperties;
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            return info?.CreateRepositoryItem() ?? CreateDefaultRepositoryItem();
        }

        protected virtual RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItem(); }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value)) { UpdateEditorFromValue(); return; }
                var e = new ChangingEventArgs(_editValue, value);
                if (_lockUpdate == 0) EditValueChanging?.Invoke(this, e);
                if (e.Cancel) { UpdateEditorFromValue(); return; }
                OldEditValue = _editValue;
                _editValue = e.NewValue;
                _lockUpdate++;
                try { UpdateEditorFromValue(); }
                finally { _lockUpdate--; }
                IsModified = true;
                OnEditValueChanged();
            }
        }

        public object OldEditValue { get; protected set; }
        public bool IsModified { get; set; }

        protected virtual void OnEditValueChanged()
        {
            RaiseEditValueChanged();
        }

        protected void RaiseEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            base.OnTextChanged(EventArgs.Empty);
        }

        // Called by the hosted control when the user changes it.
        protected void SetValueFromEditor(object value)
        {
            if (_lockUpdate > 0) return;
            _lockUpdate++;
            try
            {
                if (Equals(_editValue, value)) return;
                var e = new ChangingEventArgs(_editValue, value);
                EditValueChanging?.Invoke(this, e);
                if (e.Cancel) { _lockUpdate--; try { UpdateEditorFromValue(); } finally { _lockUpdate++; } return; }
                OldEditValue = _editValue;
                _editValue = e.NewValue;
                IsModified = _typed = true;
                Modified?.Invoke(this, EventArgs.Empty);
            }
            finally { _lockUpdate--; }
            OnEditValueChanged();
        }

        protected bool IsUpdatingEditor => _lockUpdate > 0;

        protected virtual void UpdateEditorFromValue()
        {
            if (_inner != null) _inner.Text = GetDisplayText(_editValue);
        }

        protected virtual void OnPropertiesChanged()
        {
            if (_inner is TextBoxBase tb) tb.ReadOnly = Properties.ReadOnly;
            else if (_inner != null && !(this is TextEdit)) _inner.Enabled = !Properties.ReadOnly && Enabled;
            Properties.Appearance.ApplyTo(this);
            UpdateEditorFromValue();
        }

        protected string GetDisplayText(object value)
        {
            string text = Properties.GetDisplayText(value);
            if (CustomDisplayText != null)
            {
                var e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        public virtual bool IsNullValue(object value) { return value == null || value == DBNull.Value; }

        public override string Text
        {
            get { return _inner != null ? _inner.Text : GetDisplayText(_editValue); }
            set { EditValue = value; }
        }

        public virtual void SelectAll() { if (_inner is TextBoxBase t) t.SelectAll(); }
        public void Reset() { EditValue = null; }

        /// <summary>
        /// Setting ErrorText only stores the string here. In DevExpress, a non-empty ErrorText
        /// shows an error icon beside the editor, with the text as its hint.
        /// </summary>
        public string ErrorText
        {
            get { return _errorText; }
            set { _errorText = value; }
        }
        public ErrorType ErrorIconAlignmentType { get; set; }

        public bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }

        public virtual bool IsEditorActive => ContainsFocus;
        public bool EditorContainsFocus => ContainsFocus;
        public bool IsLoading => _initCount > 0;
        protected bool IsAllowValidate => true;
        protected bool IsVisualLayoutUpdate => false;
        protected bool IsLayoutLocked => _initCount > 0;
        public virtual bool AutoSizeInLayoutControl { get; set; }
        public InplaceType InplaceType { get; set; } = InplaceType.Standalone;
        /// <summary>
        /// This is always null here. In DevExpress, ViewInfo returns the editor's calculated layout
        /// and painting information.
        /// </summary>
        protected internal BaseEditViewInfo ViewInfo => null;
        public bool EnterMoveNextControl { get { return Properties.EnterMoveNextControl; } set { Properties.EnterMoveNextControl = value; } }
        public BorderStyles BorderStyle { get { return Properties.BorderStyle; } set { Properties.BorderStyle = value; } }

        protected virtual void LayoutChanged() { PerformLayout(); }
        protected virtual void RefreshEnabledState() { }
        protected virtual void OnAppearancePaintChanged() { }
        protected virtual void OnBeforeUpdateViewInfo() { }
        protected virtual void OnAfterUpdateViewInfo() { }
        protected virtual Size CalcSizeableMaxSize() { return new Size(0, 0); }
        protected virtual Size CalcSizeableMinSize() { return new Size(10, CalcMinHeight()); }
        protected virtual int CalcMinHeight() { return Font.Height + 6; }
        public Size CalcBestSize() { return new Size(Width, CalcMinHeight()); }

        protected EditorContainerKeys EditorContainer => new EditorContainerKeys(this);
        internal void ProcessContainerKey(KeyEventArgs e) { OnEditorKeyDown(e); }

        protected virtual void OnEditorKeyDown(KeyEventArgs e)
        {
            OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && Properties.EnterMoveNextControl)
            {
                Parent?.SelectNextControl(this, true, true, true, true);
                e.Handled = true;
            }
        }
        protected virtual void OnEditorKeyPress(KeyPressEventArgs e) { OnKeyPress(e); }
        protected virtual void OnEditorEnter(EventArgs e) { }
        protected virtual void OnEditorLeave(EventArgs e) { }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); OnEditorEnter(e); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); OnEditorLeave(e); }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); if (_inner != null && !_inner.Focused) _inner.Focus(); }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            RefreshEnabledState();
        }

        // Checks the hosted editor's text against the settings; a refused value keeps the focus, as the real editor does.
        public virtual bool DoValidate()
        {
            string error;
            if (!ValidateEditorValue(out error))
            {
                ErrorText = error;
                var e = new InvalidValueExceptionEventArgs(error, EditValue);
                InvalidValue?.Invoke(this, e);
                return false;
            }
            ErrorText = null;
            return true;
        }

        protected virtual bool ValidateEditorValue(out string error) { error = null; return true; }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel && !DoValidate()) e.Cancel = true;
            // A typed value is posted once more when it passes validation (after Leave has resolved it), as the real editor does.
            else if (!e.Cancel && _typed) { _typed = false; RaiseEditValueChanged(); }
        }

        protected virtual void OnLoaded() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            OnLoaded();
        }

        public virtual void BeginInit() { _initCount++; }
        public virtual void EndInit() { if (_initCount > 0) _initCount--; }

        protected void RaiseParseEditValue(ConvertEditValueEventArgs e) { ParseEditValue?.Invoke(this, e); }
        protected void RaiseFormatEditValue(ConvertEditValueEventArgs e) { FormatEditValue?.Invoke(this, e); }
    }

    public class TextEdit : BaseEdit
    {
        /// <summary>
        /// Nothing in this stub raises Spin. In DevExpress, TextEdit raises it when the Up or Down
        /// arrow key is pressed or the mouse wheel turns over the editor.
        /// </summary>
        public event KeyPressEventHandler Spin;

        protected override Control CreateInnerEditor()
        {
            var t = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            t.TextChanged += (s, e) => { if (!IsUpdatingEditor) OnEditorTextChanged(); };
            return t;
        }

        protected TextBox TextBox => Editor as TextBox;

        public override string EditorTypeName => "TextEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties => base.Properties as RepositoryItemTextEdit;

        protected virtual void OnEditorTextChanged()
        {
            SetValueFromEditor(ParseText(Editor.Text));
        }

        protected virtual object ParseText(string text)
        {
            var e = new ConvertEditValueEventArgs(text);
            RaiseParseEditValue(e);
            if (e.Handled) return e.Value;
            if (Properties.Mask.MaskType == Mask.MaskType.Numeric)
            {
                if (string.IsNullOrWhiteSpace(text)) return Properties.AllowNullInput == DefaultBoolean.False ? (object)0m : null;
                decimal d;
                if (decimal.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) return d;
                return text;
            }
            if (Properties.Mask.MaskType == Mask.MaskType.Simple && !Properties.Mask.SaveLiteral)
                return Properties.Mask.RemoveLiterals(text);
            return text;
        }

        protected override void UpdateEditorFromValue()
        {
            if (Editor == null) return;
            var text = GetDisplayText(EditValue);
            if (Editor.Text != text)
            {
                bool lockAlready = IsUpdatingEditor;
                Editor.Text = text;
            }
        }

        protected override void OnPropertiesChanged()
        {
            var t = TextBox;
            if (t != null)
            {
                // A MaxLength of zero or less becomes 32767 here, the WinForms TextBox default. In
                // DevExpress, zero means the length is not limited.
                t.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                if (Properties.PasswordChar != '\0') t.PasswordChar = Properties.PasswordChar;
                t.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
                t.CharacterCasing = Properties.CharacterCasing;
                t.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
                t.TextAlign = Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                    : Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            }
            base.OnPropertiesChanged();
        }

        protected override bool ValidateEditorValue(out string error)
        {
            error = null;
            var text = Editor?.Text ?? string.Empty;
            if (text.Length == 0) return true;
            if (!Properties.Mask.IsMatch(text))
            {
                error = "The entered value is incomplete or invalid.";
                return false;
            }
            return true;
        }

        public int SelectionStart { get { return TextBox?.SelectionStart ?? 0; } set { if (TextBox != null) TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return TextBox?.SelectionLength ?? 0; } set { if (TextBox != null) TextBox.SelectionLength = value; } }
        public string SelectedText { get { return TextBox?.SelectedText ?? string.Empty; } set { if (TextBox != null) TextBox.SelectedText = value; } }
        public void Select(int start, int length) { TextBox?.Select(start, length); }
        public void DeselectAll() { TextBox?.DeselectAll(); }
        public void Copy() { TextBox?.Copy(); }
        public void Paste() { TextBox?.Paste(); }
        public void Cut() { TextBox?.Cut(); }
        public void Undo() { TextBox?.Undo(); }
        public bool CanUndo => TextBox?.CanUndo ?? false;
        public int MaskBoxSelectionStart => SelectionStart;
    }

    public class ButtonEdit : TextEdit
    {
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        private readonly FlowLayoutPanel _buttonPanel;

        public ButtonEdit()
        {
            _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(_buttonPanel);
            _buttonPanel.SendToBack();
            Properties.Buttons.CollectionChanged += (s, e) => RebuildButtons();
            Properties.ButtonClick += (s, e) => ButtonClick?.Invoke(this, e);
            Properties.ButtonPressed += (s, e) => ButtonPressed?.Invoke(this, e);
            RebuildButtons();
        }

        public override string EditorTypeName => "ButtonEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties => base.Properties as RepositoryItemButtonEdit;

        internal void RebuildButtons()
        {
            if (_buttonPanel == null) return;
            _buttonPanel.Controls.Clear();
            foreach (EditorButton b in Properties.Buttons)
            {
                if (!b.Visible) continue;
                // A combo box and a date picker show their own drop-down arrow.
                if ((Editor is ComboBox || Editor is DateTimePicker) && (b.Kind == ButtonPredefines.Combo || b.Kind == ButtonPredefines.DropDown)) continue;
                var eb = b;
                var btn = new Button { Width = b.Width > 0 ? b.Width : 20, Dock = DockStyle.None, Height = Math.Max(18, Height - 2), Margin = Padding.Empty, TabStop = false, Enabled = b.Enabled, Text = b.GetDisplayCaption(), Image = b.Image, FlatStyle = FlatStyle.Flat, Padding = Padding.Empty, Font = new Font(Font.FontFamily, Font.Size * 0.85f) };
                btn.Click += (s, e) => PerformClick(eb);
                // Mono draws a button's caption only where it fits within 4 px of each side, so an editor's low button draws its own.
                btn.Paint += (s, e) => { if (btn.Image == null && btn.Height - 8 < TextRenderer.MeasureText(btn.Text, btn.Font).Height) TextRenderer.DrawText(e.Graphics, btn.Text, btn.Font, btn.ClientRectangle, btn.Enabled ? btn.ForeColor : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding); };
                _buttonPanel.Controls.Add(btn);
            }
        }

        protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); RebuildButtons(); }

        public void PerformClick(EditorButton button)
        {
            if (button == null) return;
            OnClickButton(new EditorButtonObjectInfoArgs(button, Properties.Appearance));
        }

        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            var e = new ButtonPressedEventArgs(buttonInfo.Button);
            Properties.RaiseButtonPressed(e);
            Properties.RaiseButtonClick(e);
        }

        protected override void OnEditorKeyDown(KeyEventArgs e)
        {
            base.OnEditorKeyDown(e);
            if (e.Handled) return;
            foreach (EditorButton b in Properties.Buttons)
            {
                if (b.Shortcut != null && b.Shortcut.Key != Keys.None && b.Shortcut.Key == e.KeyData) { PerformClick(b); e.Handled = true; return; }
            }
        }
    }

    // What holds an editor: Tab moves the focus on from it, other keys go to the editor.
    public class EditorContainerKeys
    {
        private readonly BaseEdit _edit;
        internal EditorContainerKeys(BaseEdit edit) { _edit = edit; }
        public void OnEditorKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Tab) { _edit.Parent?.SelectNextControl(_edit, !e.Shift, true, true, true); e.Handled = true; }
            else _edit.ProcessContainerKey(e);
        }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        private PopupBaseForm _popupForm;

        public override string EditorTypeName => "PopupBaseEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties => base.Properties as RepositoryItemPopupBase;
        public bool IsPopupOpen { get; private set; }
        public PopupBaseForm PopupForm => _popupForm;

        protected virtual PopupBaseForm CreatePopupForm() { return null; }
        protected virtual bool CanShowPopup => true;

        public virtual void ShowPopup()
        {
            if (!CanShowPopup) return;
            var q = new CancelEventArgs();
            QueryPopUp?.Invoke(this, q);
            if (q.Cancel) return;
            if (_popupForm == null) _popupForm = CreatePopupForm();
            if (_popupForm == null) return;
            _popupForm.ShowPopupForm();
            IsPopupOpen = true;
            Popup?.Invoke(this, EventArgs.Empty);
        }

        public virtual void ClosePopup()
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            _popupForm?.HidePopupForm();
            CloseUp?.Invoke(this, new CloseUpEventArgs(EditValue));
            Closed?.Invoke(this, new ClosedEventArgs(PopupCloseMode.Normal));
        }

        public void CancelPopup() { ClosePopup(); }

        protected override void OnClickButton(EditorButtonObjectInfoArgs buttonInfo)
        {
            base.OnClickButton(buttonInfo);
            if (buttonInfo.Button.Kind == ButtonPredefines.Combo || buttonInfo.Button.Kind == ButtonPredefines.DropDown)
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }
    }

    public class PopupContainerEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "PopupContainerEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties => base.Properties as RepositoryItemPopupContainerEdit;
        protected override PopupBaseForm CreatePopupForm() { return new PopupContainerForm(this); }
        public override void ClosePopup()
        {
            bool open = IsPopupOpen;
            if (open) EditValue = Properties.RaiseQueryResultValue(this, EditValue);
            base.ClosePopup();
            if (open) Properties.RaiseClosed(this);
        }
        public override void ShowPopup() { if (Properties.RaiseQueryPopUp(this)) base.ShowPopup(); }
        protected override void OnEnter(EventArgs e) { base.OnEnter(e); Properties.RaiseEnter(this); }
        // The view info's bounds are the editor's own (client) rectangle, as PointToScreen takes them.
        public new PopupContainerEditViewInfo GetViewInfo() { return new PopupContainerEditViewInfo(Properties) { Bounds = ClientRectangle }; }
    }

    // A colour picked from a list of the known colours; the popup raises the properties' Popup event with the list filled.
    public class ColorEdit : PopupBaseEdit
    {
        public override string EditorTypeName => "ColorEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemColorEdit(); }
        public new RepositoryItemColorEdit Properties => base.Properties as RepositoryItemColorEdit;
        public Color Color { get { return EditValue is Color c ? c : Color.Empty; } set { EditValue = value; } }
        protected override PopupBaseForm CreatePopupForm() { return new ColorPopupForm(this); }
        public override void ShowPopup() { base.ShowPopup(); Properties.RaisePopup(this); }
    }

    public class ColorPopupForm : PopupBaseForm
    {
        public ColorPopupForm(ColorEdit owner) : base(owner)
        {
            Size = new Size(Math.Max(160, owner.Width), 220);
            var list = new Popup.ColorListBox { Dock = DockStyle.Fill };
            foreach (KnownColor k in Enum.GetValues(typeof(KnownColor)))
            {
                var c = Color.FromKnownColor(k);
                if (!c.IsSystemColor || owner.Properties.ShowSystemColors) list.Items.Add(c);
            }
            list.Click += (s, e) => { if (list.SelectedItem is Color c) { owner.Color = c; ClosePopup(); } };
            Controls.Add(list);
        }
        public Popup.ColorListBox ColorList => Controls.OfType<Popup.ColorListBox>().FirstOrDefault();
    }

    public class ImageEdit : PictureEdit
    {
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemImageEdit(); }
        public new RepositoryItemImageEdit Properties => base.Properties as RepositoryItemImageEdit;
    }

    [ToolboxItem(true)]
    public class PopupContainerControl : PanelControl
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
        public RepositoryItemPopupContainerEdit PopupContainerProperties => OwnerEdit?.Properties;
    }

    // A combo-style editor: hosts a ComboBox instead of a text box.
    public abstract class ComboStyleEdit : PopupBaseEdit
    {
        protected override Control CreateInnerEditor()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, FlatStyle = FlatStyle.Flat, IntegralHeight = false };
            c.SelectedIndexChanged += (s, e) => { if (!IsUpdatingEditor) OnComboSelectionChanged(); };
            c.TextChanged += (s, e) => { if (!IsUpdatingEditor && c.DropDownStyle == ComboBoxStyle.DropDown && c.SelectedIndex < 0) OnComboTextTyped(c.Text); };
            return c;
        }

        protected ComboBox Combo => Editor as ComboBox;
        protected abstract void OnComboSelectionChanged();
        protected virtual void OnComboTextTyped(string text) { }
        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Combo != null) Combo.Enabled = !Properties.ReadOnly;
        }

        public override void ShowPopup() { if (Combo != null) Combo.DroppedDown = true; base.ShowPopup(); }
        public override void ClosePopup() { if (Combo != null) Combo.DroppedDown = false; base.ClosePopup(); }
        /// <summary>
        /// The empty override means SelectAll does nothing for combo-style editors here. In
        /// DevExpress, ComboBoxEdit and the lookup editors select the text in their edit box.
        /// </summary>
        public override void SelectAll() { }
        protected override bool ValidateEditorValue(out string error) { error = null; return true; }
    }

    public class ComboBoxEdit : ComboStyleEdit
    {
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public override string EditorTypeName => "ComboBoxEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties => base.Properties as RepositoryItemComboBox;

        public ComboBoxEdit()
        {
            Properties.Items.CollectionChanged += (s, e) => FillItems();
            if (Combo != null) { Combo.FormattingEnabled = true; Combo.Format += (s, e) => e.Value = Properties.Items.GetItemDescription(e.ListItem); }
            FillItems();
        }

        private void FillItems()
        {
            if (Combo == null || Properties == null) return;
            var items = Properties.Items.Cast<object>().ToArray();
            Combo.Items.Clear();
            Combo.Items.AddRange(items.Select(i => i ?? string.Empty).ToArray());
            UpdateEditorFromValue();
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (Combo != null) Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }

        protected override void UpdateEditorFromValue()
        {
            if (Combo == null) return;
            int idx = EditValue == null ? -1 : Combo.Items.IndexOf(EditValue);
            if (idx < 0 && EditValue != null) idx = Combo.Items.Cast<object>().ToList().FindIndex(i => Equals(Convert.ToString(i), Convert.ToString(EditValue)));
            Combo.SelectedIndex = idx;
            if (idx < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = GetDisplayText(EditValue);
        }

        protected override void OnComboSelectionChanged()
        {
            SetValueFromEditor(Combo.SelectedItem);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // The selection changes by a pick in the list or by code setting the value; both raise
        // SelectedIndexChanged when the new value's index differs from the old one's.
        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (Properties.Items.IndexOf(OldEditValue) != SelectedIndex) SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnComboTextTyped(string text) { SetValueFromEditor(text); }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }
        public object SelectedItem { get { return EditValue; } set { EditValue = value; } }
    }

    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public override string EditorTypeName => "ImageComboBoxEdit";
    }

    public class LookUpEditBase : ComboStyleEdit
    {
        public override string EditorTypeName => "LookUpEditBase";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
        public new RepositoryItemLookUpEditBase Properties => base.Properties as RepositoryItemLookUpEditBase;

        private object[] _rows = new object[0];

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            FillRows();
        }

        /// <summary>
        /// The list holds only each row's display text, in one column. DevExpress LookUpEdit shows
        /// a multi-column drop-down, and GridLookUpEdit and SearchLookUpEdit show a grid view with
        /// a search panel; none of that exists in this stub.
        /// </summary>
        internal void FillRows()
        {
            if (Combo == null || Properties == null) return;
            _rows = Properties.GetRows().ToArray();
            IsUpdatingGuard(() =>
            {
                Combo.Items.Clear();
                foreach (var r in _rows) Combo.Items.Add(Properties.GetRowDisplayText(r) ?? string.Empty);
            });
            UpdateEditorFromValue();
        }

        private void IsUpdatingGuard(Action a)
        {
            suppress = true;
            try { a(); } finally { suppress = false; }
        }
        private bool suppress;

        protected override void UpdateEditorFromValue()
        {
            if (Combo == null) return;
            int idx = Array.FindIndex(_rows, r => Properties.KeyEquals(Properties.GetRowKey(r), EditValue));
            suppress = true;
            try
            {
                Combo.SelectedIndex = idx;
                if (idx < 0) Combo.Text = IsNullValue(EditValue) ? (Properties.NullText ?? string.Empty) : string.Empty;
            }
            finally { suppress = false; }
        }

        protected override void OnComboSelectionChanged()
        {
            if (suppress) return;
            int idx = Combo.SelectedIndex;
            SetValueFromEditor(idx >= 0 && idx < _rows.Length ? Properties.GetRowKey(_rows[idx]) : null);
        }

        public override string Text => Combo?.SelectedIndex >= 0 ? Combo.Text : GetDisplayText(null);

        public object GetSelectedDataRow()
        {
            return _rows.FirstOrDefault(r => Properties.KeyEquals(Properties.GetRowKey(r), EditValue));
        }

        public int ItemIndex
        {
            get { return Array.FindIndex(_rows, r => Properties.KeyEquals(Properties.GetRowKey(r), EditValue)); }
            set { EditValue = value >= 0 && value < _rows.Length ? Properties.GetRowKey(_rows[value]) : null; }
        }

        public object GetColumnValue(string fieldName)
        {
            var row = GetSelectedDataRow();
            return row == null ? null : Data.DataHelper.GetValue(row, fieldName);
        }
    }

    public class LookUpEdit : LookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties => base.Properties as RepositoryItemLookUpEdit;
    }

    public class GridLookUpEditBase : LookUpEditBase
    {
        public override string EditorTypeName => "GridLookUpEditBase";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemGridLookUpEdit(); }
        public new RepositoryItemGridLookUpEdit Properties => base.Properties as RepositoryItemGridLookUpEdit;
    }

    public class GridLookUpEdit : GridLookUpEditBase
    {
        public override string EditorTypeName => "GridLookUpEdit";
        public PopupBaseForm PopupWindow => PopupForm;
        public override void ShowPopup() { base.ShowPopup(); (base.Properties as RepositoryItemGridLookUpEdit)?.RaisePopup(this); }
    }

    public class SearchLookUpEdit : GridLookUpEdit
    {
        public override string EditorTypeName => "SearchLookUpEdit";
    }

    // A combo box that shows the checked items' values, separated by the separator character.
    public class CheckedComboBoxEdit : ComboStyleEdit
    {
        public override string EditorTypeName => "CheckedComboBoxEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        public new RepositoryItemCheckedComboBoxEdit Properties => base.Properties as RepositoryItemCheckedComboBoxEdit;

        private CheckedListBox _list;

        protected override Control CreateInnerEditor()
        {
            var c = (ComboBox)base.CreateInnerEditor();
            c.DropDownStyle = ComboBoxStyle.DropDown;
            c.DropDown += (s, e) => { c.DroppedDown = false; ShowCheckList(); };
            return c;
        }

        private void ShowCheckList()
        {
            if (Properties.ReadOnly) return;
            var host = new ToolStripDropDown { AutoSize = true };
            _list = new CheckedListBox { CheckOnClick = true, Width = Width, Height = Math.Min(200, 18 * Math.Max(1, Properties.Items.Count) + 4) };
            foreach (CheckedListBoxItem it in Properties.Items) _list.Items.Add(it.Description ?? Convert.ToString(it.Value), it.CheckState == CheckState.Checked);
            _list.ItemCheck += (s, e) => BeginInvoke(new Action(() =>
            {
                for (int i = 0; i < Properties.Items.Count; i++) Properties.Items[i].CheckState = _list.GetItemChecked(i) ? CheckState.Checked : CheckState.Unchecked;
                SetValueFromEditor(Properties.GetCheckedValuesText());
                UpdateEditorFromValue();
            }));
            host.Items.Add(new ToolStripControlHost(_list) { AutoSize = false, Size = _list.Size });
            host.Show(this, new Point(0, Height));
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { Properties.SetCheckedFromText(Convert.ToString(value)); base.EditValue = value; }
        }

        protected override void UpdateEditorFromValue()
        {
            if (Combo != null) Combo.Text = Properties.GetCheckedDisplayText();
        }

        protected override void OnComboSelectionChanged() { }

        public void SetEditValue(object value) { EditValue = value; }
        public void CheckAll() { foreach (CheckedListBoxItem i in Properties.Items) i.CheckState = CheckState.Checked; RefreshEditValue(); }
        public void RefreshEditValue() { base.EditValue = Properties.GetCheckedValuesText(); UpdateEditorFromValue(); }
    }

    public class CheckEdit : BaseEdit
    {
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        protected override Control CreateInnerEditor()
        {
            var c = new CheckBox { AutoSize = false, ThreeState = false };
            c.CheckStateChanged += (s, e) => { if (!IsUpdatingEditor) SetValueFromEditor(ValueFromState(c.CheckState)); };
            return c;
        }

        private CheckBox Box => Editor as CheckBox;
        public override string EditorTypeName => "CheckEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties => base.Properties as RepositoryItemCheckEdit;

        public CheckEdit() { base.EditValue = false; UpdateEditorFromValue(); }

        private object ValueFromState(CheckState s)
        {
            return s == CheckState.Checked ? Properties.ValueChecked : s == CheckState.Unchecked ? Properties.ValueUnchecked : Properties.ValueGrayed;
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        }

        public CheckState CheckState
        {
            get { return Equals(EditValue, Properties.ValueChecked) ? CheckState.Checked : Equals(EditValue, Properties.ValueUnchecked) ? CheckState.Unchecked : CheckState.Indeterminate; }
            set { EditValue = ValueFromState(value); }
        }

        protected override void UpdateEditorFromValue()
        {
            if (Box == null) return;
            Box.Text = Properties.Caption ?? base.Text;
            Box.ThreeState = Properties.AllowGrayed;
            Box.CheckState = CheckState;
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; UpdateEditorFromValue(); } }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            // Checking one of a radio group (the same RadioGroupIndex in the same parent) unchecks the others.
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (var other in Parent.Controls.OfType<CheckEdit>().Where(c => c != this && c.Properties.RadioGroupIndex == Properties.RadioGroupIndex))
                    other.Checked = false;
            CheckedChanged?.Invoke(this, EventArgs.Empty);
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnPropertiesChanged() { base.OnPropertiesChanged(); if (Box != null) Box.Enabled = !Properties.ReadOnly; }
    }

    public class ToggleSwitch : CheckEdit
    {
        public bool IsOn { get { return Checked; } set { Checked = value; } }
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override Control CreateInnerEditor()
        {
            // ShowCheckBox adds a check box that the DevExpress DateEdit doesn't have. There, a
            // date is cleared by a key combination or by setting a null value, not by unticking a
            // box.
            var d = new DateTimePicker { Format = DateTimePickerFormat.Short, ShowCheckBox = true };
            EventHandler changed = (s, e) => { if (!IsUpdatingEditor) SetValueFromEditor(d.Checked ? (object)d.Value.Date.Add(TimeOfValue()) : null); };
            d.ValueChanged += changed;
            // Mono's picker raises no ValueChanged when its check box is ticked or cleared (a click, Space, or its calendar opened).
            Action checkedChanged = () => { if (d.Checked != (EditValue is DateTime)) changed(d, EventArgs.Empty); };
            d.MouseUp += (s, e) => checkedChanged();
            d.KeyUp += (s, e) => checkedChanged();
            d.DropDown += (s, e) => checkedChanged();
            return d;
        }

        /// <summary>
        /// This always gives midnight, so any time part of a date taken from the picker is lost.
        /// The value becomes the date alone.
        /// </summary>
        private TimeSpan TimeOfValue() { return DateTime.MinValue.TimeOfDay; }
        // Beside the one drop button that DevExpress's box has, the picker lays its check box (to clear the date), so it writes in a
        // narrow face (Mono finds Nimbus Sans Narrow) at the editor's size: the whole date shows in a box as narrow (86 px).
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (Picker?.ShowCheckBox == true) Picker.Font = new Font("Arial Narrow", Font.Size, Font.Style); }
        private DateTimePicker Picker => Editor as DateTimePicker;
        public override string EditorTypeName => "DateEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties => base.Properties as RepositoryItemDateEdit;

        public DateTime DateTime
        {
            get { return EditValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void UpdateEditorFromValue()
        {
            var p = Picker;
            if (p == null) return;
            if (EditValue is DateTime d && d >= p.MinDate && d <= p.MaxDate) { p.Value = d; p.Checked = true; }
            else p.Checked = false;
            if (!string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) && Properties.DisplayFormat.FormatString.Length > 1)
            {
                p.Format = DateTimePickerFormat.Custom;
                p.CustomFormat = Properties.DisplayFormat.FormatString;
            }
        }

        public override string Text => EditValue is DateTime d ? GetDisplayText(d) : string.Empty;
        protected override bool ValidateEditorValue(out string error) { error = null; return true; }
        public override void SelectAll() { }
    }

    public class TimeEdit : DateEdit
    {
        public DateTime Time { get { return DateTime; } set { DateTime = value; } }

        // A time of day: the picker shows and takes hours and minutes.
        protected override Control CreateInnerEditor()
        {
            var d = new DateTimePicker { Format = DateTimePickerFormat.Time, ShowUpDown = true };
            d.ValueChanged += (s, e) => { if (!IsUpdatingEditor) SetValueFromEditor(d.Value); };
            return d;
        }
    }

    public class BaseSpinEdit : ButtonEdit { }

    public class SpinEdit : BaseEdit
    {
        protected override Control CreateInnerEditor()
        {
            var n = new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue, BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            n.ValueChanged += (s, e) => { if (!IsUpdatingEditor) SetValueFromEditor(n.Value); };
            return n;
        }

        private NumericUpDown Num => Editor as NumericUpDown;
        public override string EditorTypeName => "SpinEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties => base.Properties as RepositoryItemSpinEdit;

        public SpinEdit() { base.EditValue = 0m; }

        public decimal Value
        {
            get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        protected override void OnPropertiesChanged()
        {
            var n = Num;
            if (n != null)
            {
                if (Properties.MinValue != 0 || Properties.MaxValue != 0)
                {
                    n.Minimum = Properties.MinValue; n.Maximum = Properties.MaxValue;
                }
                n.Increment = Properties.Increment;
                // Two decimal places are fixed whenever IsFloatValue is set, whatever the display
                // format or mask is. In DevExpress, the format and the mask control how many
                // decimals appear.
                n.DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
                n.ReadOnly = Properties.ReadOnly;
            }
            base.OnPropertiesChanged();
        }

        protected override void UpdateEditorFromValue()
        {
            var n = Num;
            if (n == null) return;
            decimal v = Value;
            n.Value = Math.Max(n.Minimum, Math.Min(n.Maximum, v));
        }
    }

    public class CalcEdit : TextEdit
    {
        public decimal Value { get { return EditValue == null ? 0m : Convert.ToDecimal(EditValue); } set { EditValue = value; } }
    }

    public class MemoEdit : TextEdit
    {
        protected override Control CreateInnerEditor()
        {
            var t = (TextBox)base.CreateInnerEditor();
            t.Multiline = true;
            t.AcceptsReturn = true;
            t.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            return t;
        }

        public override string EditorTypeName => "MemoEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties => base.Properties as RepositoryItemMemoEdit;
        protected override Size DefaultSize => new Size(100, 96);

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (TextBox != null) { TextBox.ScrollBars = Properties.ScrollBars; TextBox.WordWrap = Properties.WordWrap; }
        }
    }

    public class MemoExEdit : MemoEdit { }

    public class HyperLinkEdit : ButtonEdit
    {
        public event OpenLinkEventHandler OpenLink;
        public override string EditorTypeName => "HyperLinkEdit";
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemHyperLinkEdit(); }
        public new RepositoryItemHyperLinkEdit Properties => base.Properties as RepositoryItemHyperLinkEdit;

        public void ShowBrowser() { ShowBrowser(EditValue); }

        public void ShowBrowser(object linkValue)
        {
            var e = new OpenLinkEventArgs(linkValue);
            OpenLink?.Invoke(this, e);
            Properties.RaiseOpenLink(e);
            if (!e.Handled && e.EditValue != null) System.Diagnostics.Process.Start(Convert.ToString(e.EditValue));
        }
    }

    public class PictureEdit : BaseEdit
    {
        protected override Control CreateInnerEditor() { return new PictureBox { SizeMode = PictureBoxSizeMode.Zoom }; }
        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemPictureEdit(); }
        public new RepositoryItemPictureEdit Properties => base.Properties as RepositoryItemPictureEdit;
        protected override void UpdateEditorFromValue() { if (Editor is PictureBox p) p.Image = EditValue as Image; }
    }

    public class TrackBarControl : BaseEdit
    {
        protected override RepositoryItem CreateDefaultRepositoryItem() { return new RepositoryItemTrackBar(); }
        public new RepositoryItemTrackBar Properties => base.Properties as RepositoryItemTrackBar;
        protected override Control CreateInnerEditor()
        {
            // The TrackBar keeps its WinForms default range of 0 to 10, because no range from the
            // properties is applied, so UpdateEditorFromValue clamps values into 0..10. In
            // DevExpress, the range comes from Properties.Minimum and Properties.Maximum.
            var t = new TrackBar();
            t.ValueChanged += (s, e) => { if (!IsUpdatingEditor) SetValueFromEditor(t.Value); };
            return t;
        }
        public int Value { get { return Convert.ToInt32(EditValue ?? 0); } set { EditValue = value; } }
        protected override void UpdateEditorFromValue() { if (Editor is TrackBar t) t.Value = Math.Max(t.Minimum, Math.Min(t.Maximum, Value)); }
    }

    public partial class ProgressBarControl : BaseEdit
    {
        /// <summary>
        /// The ProgressBar keeps its WinForms default range of 0 to 100, so Position is clamped
        /// into 0..100 (150 shows as 100). In DevExpress, ProgressBarControl takes its range from
        /// Properties.Minimum and Properties.Maximum.
        /// </summary>
        protected override Control CreateInnerEditor() { return new ProgressBar(); }
        public int Position { get { return Convert.ToInt32(EditValue ?? 0); } set { EditValue = value; } }
        protected override void UpdateEditorFromValue() { if (Editor is ProgressBar p) p.Value = Math.Max(p.Minimum, Math.Min(p.Maximum, Position)); }
    }

    /// <summary>
    /// This is a plain block-style bar here. In DevExpress, MarqueeProgressBarControl animates
    /// continuously without a position.
    /// </summary>
    public class MarqueeProgressBarControl : ProgressBarControl { }

    public class BaseButton : BaseStyleControl, IButtonControl
    {
        public DialogResult DialogResult { get; set; }
        /// <summary>
        /// The empty body means a default button gets no default-button look here.
        /// </summary>
        public void NotifyDefault(bool value) { }
        public void PerformClick() { if (CanSelect || Visible) OnClick(EventArgs.Empty); }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
        }
    }

    // A push button: a WinForms Button with DevExpress's image options.
    public class SimpleButton : Button, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private ImageLocation _imageLocation;
        public SimpleButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public SimpleButtonImageOptions ImageOptions { get; } = new SimpleButtonImageOptions();
        // The image sits beside the text on the side named (left unless told otherwise), or over it when centred.
        public ImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set
            {
                _imageLocation = value;
                var name = value.ToString();
                TextImageRelation = name.StartsWith("Top") ? TextImageRelation.ImageAboveText : name.StartsWith("Bottom") ? TextImageRelation.TextAboveImage
                    : name.EndsWith("Right") ? TextImageRelation.TextBeforeImage : value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
            }
        }
        public new virtual Image Image { get { return base.Image; } set { base.Image = value; } }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool AllowFocus { get { return TabStop; } set { TabStop = value; SetStyle(ControlStyles.Selectable, value); } }
        public string ToolTip { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public new BorderStyles ButtonStyle { get; set; }
        public bool AutoWidthInLayoutControl { get; set; }
        public int Id { get; set; }
        public PaintStyles PaintStyle { get; set; }
    }

    public enum PaintStyles { Default, Light }

    public class SimpleButtonImageOptions
    {
        public Image Image { get; set; }
        public ImageLocation Location { get; set; }
        public Image SvgImage { get; set; }
    }

    public class DropDownButton : SimpleButton
    {
        public object DropDownControl { get; set; }
        public object MenuManager { get; set; }
        public bool ShowArrowButton { get; set; } = true;
        public bool ActAsDropDown { get; set; }
        public event EventHandler ArrowButtonClick;
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The stub has no separate arrow part. Every click runs the normal Click first and
            // then either opens the drop-down or raises ArrowButtonClick. In DevExpress, the main
            // part and the arrow part of the button react to clicks separately.
            if (ActAsDropDown || ArrowButtonClick == null) ShowDropDown(); else ArrowButtonClick(this, e);
        }
        public void ShowDropDown()
        {
            if (DropDownControl is XtraBars.PopupMenu pm) pm.ShowPopup(PointToScreen(new Point(0, Height)));
            else if (DropDownControl is ContextMenuStrip cms) cms.Show(this, new Point(0, Height));
        }
    }

    public class CheckButton : SimpleButton
    {
        /// <summary>
        /// Checked is a plain property here. Clicking doesn't toggle it, and the button doesn't
        /// look pressed. In DevExpress, CheckButton flips Checked on each click and draws the
        /// checked state.
        /// </summary>
        public bool Checked { get; set; }
    }

    public class LabelControl : Label, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public LabelControl() { AutoSize = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// Both Horizontal and Vertical map to WinForms AutoSize, which grows the label sideways.
        /// In DevExpress, Vertical keeps the width and wraps the text, growing the height instead.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode { get { return AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; } set { AutoSize = value != LabelAutoSizeMode.None; } }
        /// <summary>
        /// AllowHtmlString and AllowHtmlText are only stored here, so any HTML tags in Text are
        /// drawn as literal characters. In DevExpress, they turn on formatting through HTML-like
        /// tags.
        /// </summary>
        public bool AllowHtmlString { get; set; }
        public DefaultBoolean AllowHtmlText { get; set; }
        public LineOrientation LineOrientation { get; set; }
        /// <summary>
        /// LineVisible and LineOrientation have no effect here. DevExpress draws a separator line
        /// when LineVisible is set.
        /// </summary>
        public bool LineVisible { get; set; }
        public new BorderStyles BorderStyle { get; set; }
        public ImageAlignToText ImageAlignToText { get; set; }
        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseFont && Font != Appearance.Font) Font = Appearance.Font;
            if (Appearance.Options.UseForeColor && ForeColor != Appearance.ForeColor) ForeColor = Appearance.ForeColor;
            base.OnPaint(e);
        }
    }

    public enum LineOrientation { Default, Horizontal, Vertical }
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }

    public class HyperlinkLabelControl : LabelControl
    {
        /// <summary>
        /// Nothing in this stub raises HyperlinkClick. In DevExpress, the event fires when the user
        /// clicks a link in the label's HTML text.
        /// </summary>
        public event HyperlinkClickEventHandler HyperlinkClick;
    }

    public delegate void HyperlinkClickEventHandler(object sender, HyperlinkClickEventArgs e);
    public class HyperlinkClickEventArgs : EventArgs { public string Link { get; set; } }

    public class PanelControl : Panel, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public PanelControl() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new BorderStyles BorderStyle
        {
            // Every style other than NoBorder reads back as Default and is drawn as a single line.
            // For example, setting Simple and reading the property back gives Default, whereas
            // DevExpress keeps the style that was set.
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Default; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public string ContentImage { get; set; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public GroupControl() { }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        /// <summary>
        /// ShowCaption is only stored, and the GroupBox still draws its Text. In DevExpress,
        /// setting ShowCaption to false hides the caption bar.
        /// </summary>
        public bool ShowCaption { get; set; } = true;
        public new BorderStyles BorderStyle { get; set; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public Utils.Locations CaptionLocation { get; set; }
    }

    public enum SplitCollapsePanel { None, Panel1, Panel2 }

    public class SplitContainerControl : SplitContainer
    {
        /// <summary>
        /// CollapsePanel is only stored here. In DevExpress, it adds a button to the splitter that
        /// collapses the named panel.
        /// </summary>
        public SplitCollapsePanel CollapsePanel { get; set; }
        public SplitGroupPanel Panel1Ex => null;
        public bool Horizontal { get { return Orientation == Orientation.Vertical; } set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }
        public int SplitterPosition { get { return SplitterDistance; } set { SplitterDistance = value; } }
        public SplitFixedPanel FixedPanel2 { get; set; }
    }

    public class SplitGroupPanel : Panel { }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class SplitterControl : Splitter { }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        // The scroll bars' sizes (the system's scroll bar width and height).
        public ScrollBar VScrollBar { get; } = new VScrollBar();
        public ScrollBar HScrollBar { get; } = new HScrollBar();
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Font = XtraForm.DesignFont; }
        public override Font Font { get { return base.Font; } set { base.Font = XtraForm.Substitute(value); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraForm : Form
    {
        public XtraForm() { Font = DesignFont; }
        public override Font Font { get { return base.Font; } set { base.Font = Substitute(value); } }

        // A form centred on a smaller parent is kept inside the screen's working area, as .NET keeps it (Mono doesn't).
        protected override void OnShown(EventArgs e)
        {
            var area = Screen.FromControl(this).WorkingArea;
            if (StartPosition == FormStartPosition.CenterParent && TopLevel) Location = new Point(Math.Max(area.X, Math.Min(Left, area.Right - Width)), Math.Max(area.Y, Math.Min(Top, area.Bottom - Height)));
            base.OnShown(e);
        }

        // DevExpress draws in Tahoma 8.25, whose 6x13 metrics the designs are laid out in. Without Tahoma the substitute is
        // taken at the largest size with those metrics (and a Tahoma font asked for is shrunk alike), so designs are not
        // rescaled (Mono rescales nested and inherited containers twice or not at all, cutting labels and pushing fields
        // and buttons past the edges).
        internal static Font DesignFont => _designFont ?? (_designFont = PickDesignFont());
        internal static Font Substitute(Font font)
        {
            return font != null && font.OriginalFontName == "Tahoma" && font.Name != "Tahoma" ? new Font(font.FontFamily, font.Size * DesignFont.Size / 8.25f, font.Style) : font;
        }
        private static Font _designFont;
        private static Font PickDesignFont()
        {
            for (float size = 8.25f; ; size -= 0.25f)
            {
                var font = new Font("Tahoma", size);
                using (var probe = new ContainerControl { AutoScaleMode = AutoScaleMode.Font, Font = font })
                    if (size <= 6 || probe.CurrentAutoScaleDimensions.Width <= 6 && probe.CurrentAutoScaleDimensions.Height <= 13) return font;
                font.Dispose();
            }
        }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormShowMode FormShowMode { get; set; }
        /// <summary>
        /// AllowFormSkin has no effect. The form keeps the system's title bar and border.
        /// </summary>
        public bool AllowFormSkin { get; set; }
        public Image IconOptionsImage { get; set; }
        public FormIconOptions IconOptions { get; } = new FormIconOptions();
    }

    public class FormIconOptions { public Image Image { get; set; } public Icon Icon { get; set; } public bool ShowIcon { get; set; } = true; }
    public enum FormShowMode { Default, AfterInitialization }

    public class XtraMessageBoxArgs
    {
        public IWin32Window Owner { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public DialogResult[] Buttons { get; set; }
    }

    public static class XtraMessageBox
    {
        public static bool AllowHtmlText { get; set; }
        public static bool AllowCustomLookAndFeel { get; set; }
        /// <summary>
        /// Every Show overload opens a standard WinForms MessageBox, so AllowHtmlText and
        /// AllowCustomLookAndFeel have no effect. In DevExpress, XtraMessageBox draws its own
        /// skinned dialog.
        /// </summary>
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return owner == null ? MessageBox.Show(text, caption, buttons, icon) : MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return owner == null ? MessageBox.Show(text, caption, buttons, icon, defaultButton) : MessageBox.Show(owner, text, caption, buttons, icon, defaultButton); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton) { return MessageBox.Show(text, caption, buttons, icon, defaultButton); }
        /// <summary>
        /// The lookAndFeel argument is ignored, and the call goes to the overload without it.
        /// </summary>
        public static DialogResult Show(UserLookAndFeel lookAndFeel, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return Show(owner, text, caption, buttons, icon); }
    }

    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private readonly CheckedListBoxItemCollection _items = new CheckedListBoxItemCollection();
        private bool _filling;

        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            _items.CollectionChanged += (s, e) => Fill();
            ItemCheck += (s, e) => { if (!_filling && e.Index < _items.Count) _items[e.Index].CheckState = e.NewValue; };
            base.ItemCheck += (s, e) => { if (!_filling) BeginInvokeSafe(() => ItemCheckChanged?.Invoke(this, new Controls.ItemCheckEventArgs(e.Index, e.NewValue))); };
        }

        public new event Controls.ItemCheckEventHandler ItemCheckChanged;
        public new CheckedListBoxItemCollection Items => _items;
        public int ItemCount => _items.Count;
        public CheckedListBoxItemCollection ItemsEx => _items;
        /// <summary>
        /// DataSource, DisplayMember2 and ValueMember2 are only stored, and no items come from
        /// them. In DevExpress, a data source fills the list, with the display and value members
        /// naming its fields.
        /// </summary>
        public new object DataSource { get; set; }
        public string DisplayMember2 { get; set; }
        public string ValueMember2 { get; set; }

        private void BeginInvokeSafe(Action a) { if (IsHandleCreated) BeginInvoke(a); else a(); }

        private void Fill()
        {
            _filling = true;
            try
            {
                base.Items.Clear();
                foreach (CheckedListBoxItem i in _items) base.Items.Add(i.Description ?? Convert.ToString(i.Value), i.CheckState);
            }
            finally { _filling = false; }
        }

        public void SetItemChecked(int index, bool value, bool dummy) { SetItemChecked(index, value); }
        public new void SetItemChecked(int index, bool value) { _items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked; _filling = true; try { base.SetItemChecked(index, value); } finally { _filling = false; } }
        public new bool GetItemChecked(int index) { return _items[index].CheckState == CheckState.Checked; }
        public object GetItemValue(int index) { return _items[index].Value; }
        public void CheckAll() { for (int i = 0; i < _items.Count; i++) SetItemChecked(i, true); }
        public void UnCheckAll() { for (int i = 0; i < _items.Count; i++) SetItemChecked(i, false); }
        public IEnumerable<object> CheckedItemValues => _items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value);
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        public object GetItem(int index) { return index >= 0 && index < Items.Count ? Items[index] : null; }
        public new object DataSource { get { return base.DataSource; } set { base.DataSource = value; } }
    }

    public class ImageListBoxControl : ListBoxControl { }

    // The filter editor: keeps the source view's filter text and applies it to the view.
    public class FilterControl : PanelControl
    {
        /// <summary>
        /// The filter is edited as plain text in a multiline box. DevExpress FilterControl shows
        /// the criteria as a tree of conditions with menus for fields, operators and values.
        /// </summary>
        private readonly TextBox _text = new TextBox { Dock = DockStyle.Fill, Multiline = true };
        public event EventHandler FilterChanged;
        public event EventHandler FilterTextChanged;

        public event EventHandler FilterStringChanged;

        public FilterControl()
        {
            Controls.Add(_text);
            _text.TextChanged += (s, e) => FilterTextChanged?.Invoke(this, e);
        }

        public object SourceControl { get; set; }
        /// <summary>
        /// These three options are only stored, and nothing here draws icons or allows aggregate
        /// editing.
        /// </summary>
        public bool ShowOperandTypeIcon { get; set; }
        public bool ShowGroupCommandsIcon { get; set; }
        public bool AllowAggregateEditing { get; set; }

        public Data.Filtering.CriteriaOperator FilterCriteria
        {
            get { return Data.Filtering.CriteriaOperator.Parse(FilterString); }
            set { FilterString = value?.ToString() ?? string.Empty; }
        }

        public string FilterString
        {
            get { return _text.Text; }
            set { _text.Text = value ?? string.Empty; FilterChanged?.Invoke(this, EventArgs.Empty); FilterStringChanged?.Invoke(this, EventArgs.Empty); }
        }

        private XtraGrid.Views.Base.ColumnView SourceView
        {
            get
            {
                if (SourceControl is XtraGrid.GridControl g) return g.MainView as XtraGrid.Views.Base.ColumnView;
                return SourceControl as XtraGrid.Views.Base.ColumnView;
            }
        }

        // Applies the combination of the view's filter and the text typed here to the view's rows.
        public void ApplyFilter()
        {
            var view = SourceView;
            if (view == null) return;
            view.ExtraFilterString = FilterString;
        }
    }

    public class XtraFolderBrowserDialog : Component
    {
        /// <summary>
        /// This wraps the standard WinForms folder dialog, so the dialog isn't skinned the way
        /// DevExpress draws its own dialog.
        /// </summary>
        private readonly FolderBrowserDialog _dlg = new FolderBrowserDialog();
        public string SelectedPath { get { return _dlg.SelectedPath; } set { _dlg.SelectedPath = value; } }
        public string Description { get { return _dlg.Description; } set { _dlg.Description = value; } }
        public bool ShowNewFolderButton { get { return _dlg.ShowNewFolderButton; } set { _dlg.ShowNewFolderButton = value; } }
        public DialogResult ShowDialog() { return _dlg.ShowDialog(); }
        public DialogResult ShowDialog(IWin32Window owner) { return _dlg.ShowDialog(owner); }
    }

    public class XtraOpenFileDialog : Component
    {
        private readonly OpenFileDialog _dlg = new OpenFileDialog();
        public string FileName { get { return _dlg.FileName; } set { _dlg.FileName = value; } }
        public string Filter { get { return _dlg.Filter; } set { _dlg.Filter = value; } }
        public DialogResult ShowDialog() { return _dlg.ShowDialog(); }
    }
}
