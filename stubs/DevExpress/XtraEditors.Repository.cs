// Stands in for DevExpress (DevExpress.XtraEditors.Repository): repository items carry an editor's settings and create the editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ICloneable, ISupportInitialize
    {
        private bool _readOnly;
        private int _updateCount;
        private BaseEdit _ownerEdit;

        public event EventHandler PropertiesChanged;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        public virtual string EditorTypeName => "BaseEdit";
        public string Name { get; set; }
        public object Tag { get; set; }
        public BaseEdit OwnerEdit => _ownerEdit;
        internal void SetOwnerEdit(BaseEdit edit) { _ownerEdit = edit; }

        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get; set; } = true;
        public bool EnterMoveNextControl { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public DefaultBoolean AllowFocused { get; set; }
        public bool AllowHtmlDraw { get; set; }
        public virtual string NullText { get; set; }
        public virtual AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public ExportMode ExportMode { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        protected internal virtual FormatInfo ActiveFormat => DisplayFormat;

        public virtual string GetDisplayText(object editValue) { return GetDisplayText(DisplayFormat, editValue); }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            return (format ?? DisplayFormat).GetDisplayText(editValue);
        }

        private bool _initialized;
        protected bool IsFirstInit => !_initialized;
        protected bool IsDesignMode => DesignMode;

        public virtual void BeginInit() { _updateCount++; }
        public virtual void EndInit() { _initialized = true; EndUpdate(); }

        // The view info and painter registered for this item's editor name.
        public virtual ViewInfo.BaseEditViewInfo CreateViewInfo()
        {
            var type = EditorRegistrationInfo.Default.Editors[EditorTypeName]?.ViewInfoType ?? typeof(ViewInfo.BaseEditViewInfo);
            return (ViewInfo.BaseEditViewInfo)Activator.CreateInstance(type, this);
        }

        public virtual Drawing.BaseEditPainter CreatePainter()
        {
            return EditorRegistrationInfo.Default.Editors[EditorTypeName]?.Painter ?? new Drawing.BaseEditPainter();
        }

        public void BeginUpdate() { _updateCount++; }
        public void EndUpdate() { if (--_updateCount <= 0) { _updateCount = 0; OnPropertiesChanged(); } }
        public bool IsLockUpdate => _updateCount > 0;

        protected internal void OnPropertiesChanged()
        {
            if (_updateCount > 0) return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
        }

        public virtual bool IsNullValue(object value) { return value == null || value == DBNull.Value; }
        protected internal virtual string GetNullEditText() { return NullText ?? string.Empty; }
        protected internal virtual void RaiseCustomDisplayText(CustomDisplayTextEventArgs e) { CustomDisplayText?.Invoke(this, e); }
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }

        /// <summary>
        /// Only ReadOnly, AutoHeight, NullText, BorderStyle, Appearance and the two formats reach
        /// the copy in this stub; DevExpress's Assign also carries over the other settings, such as
        /// the disabled, focused and read-only appearances and EnterMoveNextControl.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            BeginUpdate();
            try
            {
                _readOnly = item.ReadOnly; AutoHeight = item.AutoHeight; NullText = item.NullText; BorderStyle = item.BorderStyle;
                Appearance.Assign(item.Appearance);
                DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat);
            }
            finally { EndUpdate(); }
        }

        public virtual object Clone()
        {
            var clone = (RepositoryItem)Activator.CreateInstance(GetType());
            clone.Assign(this);
            return clone;
        }

        // Creates the editor registered for this item's editor name and hands it a copy of these settings.
        public virtual BaseEdit CreateEditor()
        {
            var info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            var edit = info != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : DefaultEditor();
            edit.Properties.Assign(this);
            return edit;
        }

        protected virtual BaseEdit DefaultEditor() { return new BaseEdit(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private MaskProperties _mask;
        private int _maxLength;
        private char _passwordChar;
        private CharacterCasing _casing;
        private TextEditStyles _style;

        public override string EditorTypeName => "TextEdit";
        protected override BaseEdit DefaultEditor() { return new TextEdit(); }

        public virtual MaskProperties Mask
        {
            get
            {
                if (_mask == null) { _mask = CreateMaskProperties(); _mask.Changed += (s, e) => OnPropertiesChanged(); }
                return _mask;
            }
        }

        protected virtual MaskProperties CreateMaskProperties() { return new MaskProperties(); }

        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get { return _casing; } set { _casing = value; OnPropertiesChanged(); } }
        public virtual TextEditStyles TextEditStyle { get { return _style; } set { _style = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowNullInput { get; set; }
        public bool HideSelection { get; set; } = true;
        public bool ValidateOnEnterKey { get; set; }
        public bool UseReadOnlyAppearance { get; set; } = true;
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public FormatInfo EditFormatInfo => EditFormat;

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue is string s && Mask.MaskType == MaskType.Simple && Mask.UseMaskAsDisplayFormat && !Mask.SaveLiteral)
                return Mask.ApplySimpleMask(s);
            if (Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(Mask.EditMask) && editValue is IFormattable f && !(editValue is string))
                return f.ToString(Mask.EditMask, Mask.Culture);
            return base.GetDisplayText(format, editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var src = item as RepositoryItemTextEdit;
            if (src == null) return;
            _maxLength = src.MaxLength; _passwordChar = src.PasswordChar; _casing = src.CharacterCasing; _style = src.TextEditStyle; AllowNullInput = src.AllowNullInput;
            if (_mask != null || src._mask != null) Mask.Assign(src.Mask);
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private bool _textEditStyleSet;
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;

        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            CreateDefaultButton();
        }

        public override string EditorTypeName => "ButtonEdit";
        protected override BaseEdit DefaultEditor() { return new ButtonEdit(); }
        public EditorButtonCollection Buttons { get; }
        public bool ButtonsStyle { get; set; }

        public virtual void CreateDefaultButton() { Buttons.Add(new EditorButton()); }

        // Buttons a designer adds (between its first BeginInit and EndInit) take the place of the default ones.
        private EditorButton[] _defaultButtons;
        public override void BeginInit() { if (IsFirstInit && _defaultButtons == null) _defaultButtons = Buttons.Cast<EditorButton>().ToArray(); base.BeginInit(); }
        public override void EndInit()
        {
            if (_defaultButtons != null && IsFirstInit && Buttons.Cast<EditorButton>().Any(b => Array.IndexOf(_defaultButtons, b) < 0))
                foreach (var b in _defaultButtons) Buttons.Remove(b);
            base.EndInit();
        }

        protected internal void RaiseButtonClick(ButtonPressedEventArgs e) { ButtonClick?.Invoke(OwnerEdit ?? (object)this, e); }
        protected internal void RaiseButtonPressed(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(OwnerEdit ?? (object)this, e); }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var src = item as RepositoryItemButtonEdit;
            if (src == null) return;
            Buttons.Clear();
            foreach (EditorButton b in src.Buttons) Buttons.Add(b);
            ButtonClick = src.ButtonClick;
            ButtonPressed = src.ButtonPressed;
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "PopupBaseEdit";
        public override void CreateDefaultButton() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public Size PopupFormSize { get; set; }
        public virtual Size PopupFormMinSize { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; } = true;
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public PopupFilterMode PopupFilterMode { get; set; }
        public ShowDropDown ShowDropDown { get; set; }
        public bool ImmediatePopup { get; set; }
        public bool CloseUpKey { get; set; }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";
        protected override BaseEdit DefaultEditor() { return new PopupContainerEdit(); }
        private PopupContainerControl _popupControl;
        // The control assigned here is hidden where the designer put it; it is shown only inside the popup.
        public PopupContainerControl PopupControl { get { return _popupControl; } set { _popupControl = value; if (value != null) value.Visible = false; } }
        public bool ShowPopupShadow { get; set; }
        public event QueryResultValueEventHandler QueryResultValue;
        public event CancelEventHandler QueryPopUp;
        public event ClosedEventHandler Closed;
        public event EventHandler Enter;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaiseClosed(object sender) { Closed?.Invoke(sender, new ClosedEventArgs(PopupCloseMode.Normal)); }
        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal object RaiseQueryResultValue(object sender, object value)
        {
            var e = new QueryResultValueEventArgs { Value = value };
            QueryResultValue?.Invoke(sender, e);
            return e.Value;
        }

        // The grid's in-place editor gets the popup control and the handlers of the column's item.
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var src = item as RepositoryItemPopupContainerEdit;
            if (src == null) return;
            _popupControl = src.PopupControl; ShowPopupShadow = src.ShowPopupShadow;
            QueryResultValue = src.QueryResultValue; QueryPopUp = src.QueryPopUp; Closed = src.Closed; Enter = src.Enter;
        }
    }

    public class ComboBoxItemCollection : CollectionBase
    {
        public ComboBoxItemCollection() { }
        public ComboBoxItemCollection(RepositoryItemComboBox properties) { Properties = properties; }
        public RepositoryItemComboBox Properties { get; }
        public virtual string GetItemDescription(object item) { return item?.ToString() ?? string.Empty; }
        public event CollectionChangeEventHandler CollectionChanged;
        public object this[int index] { get { return List[index]; } set { List[index] = value; } }
        public int Add(object item) { return List.Add(item); }
        public void AddRange(object[] items) { foreach (var i in items) List.Add(i); }
        public void AddRange(ICollection items) { foreach (var i in items) List.Add(i); }
        public void Insert(int index, object item) { List.Insert(index, item); }
        public void Remove(object item) { List.Remove(item); }
        public bool Contains(object item) { return List.Contains(item); }
        public int IndexOf(object item) { return List.IndexOf(item); }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so CollectionChanged still fires once
        /// per change in between; in DevExpress they hold the change notifications back until the
        /// matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void OnClearComplete() { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
        protected override void OnInsertComplete(int index, object value) { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, value)); }
        protected override void OnRemoveComplete(int index, object value) { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, value)); }
        protected override void OnSetComplete(int index, object oldValue, object newValue) { CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, newValue)); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ComboBoxEdit";
        protected override BaseEdit DefaultEditor() { return new ComboBoxEdit(); }
        private ComboBoxItemCollection _items;
        public ComboBoxItemCollection Items => _items ?? (_items = CreateItemCollection());
        protected virtual ComboBoxItemCollection CreateItemCollection() { return new ComboBoxItemCollection(this); }
        public bool CaseSensitiveSearch { get; set; }
        public int DropDownRows { get; set; } = 7;
        public bool Sorted { get; set; }
        public bool AutoComplete { get; set; } = true;
        public event EventHandler SelectedIndexChanged;

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemComboBox src) { Items.Clear(); foreach (var i in src.Items) Items.Add(i); }
        }
    }

    /// <summary>
    /// With no EditorTypeName override, these two items report "ComboBoxEdit" here, so CreateEditor
    /// and CreateViewInfo look up the plain combo box registration; in DevExpress they report their
    /// own names, "ImageComboBoxEdit" and "MRUEdit", and the MRU item keeps recently entered
    /// values, which this empty class does not.
    /// </summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox { public object SmallImages { get; set; } public HorzAlignment GlyphAlignment { get; set; } }
    public class RepositoryItemMRUEdit : RepositoryItemComboBox { }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        private object _dataSource;
        private string _displayMember = string.Empty, _valueMember = string.Empty;

        public override string EditorTypeName => "LookUpEditBase";

        public object DataSource { get { return _dataSource; } set { _dataSource = value; OnPropertiesChanged(); } }
        public virtual string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public virtual string ValueMember { get { return _valueMember; } set { _valueMember = value ?? string.Empty; OnPropertiesChanged(); } }
        public TextEditStyles TextEditStyleDefault => TextEditStyles.DisableTextEditor;
        public bool ThrowExceptionOnInvalidLookUpEditValueType { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowHeader { get; set; } = true;
        public int DropDownRows { get; set; } = 7;
        public int PopupWidth { get; set; }
        public int DropDownItemHeight { get; set; }
        public BestFitMode BestFitMode { get; set; }
        public SearchMode SearchMode { get; set; }
        public bool AutoSearchColumnIndex { get; set; }
        public bool CaseSensitiveSearch { get; set; }
        public HorzAlignment HighlightedItemStyle { get; set; }

        protected internal IEnumerable<object> GetRows()
        {
            var src = _dataSource;
            if (src is IListSource ls) src = ls.GetList();
            if (src is IEnumerable e && !(src is string)) return e.Cast<object>();
            return Enumerable.Empty<object>();
        }

        protected internal object GetRowKey(object row) { return string.IsNullOrEmpty(_valueMember) ? row : Data.DataHelper.GetValue(row, _valueMember); }

        protected internal string GetRowDisplayText(object row)
        {
            var v = string.IsNullOrEmpty(_displayMember) ? row : Data.DataHelper.GetValue(row, _displayMember);
            return Convert.ToString(v);
        }

        protected internal bool KeyEquals(object key, object value)
        {
            if (key == null || value == null) return key == null && value == null;
            if (Equals(key, value)) return true;
            try { return Equals(key, Convert.ChangeType(value, key.GetType())); } catch { return false; }
        }

        public object GetDataSourceRowByKeyValue(object keyValue) { return GetRows().FirstOrDefault(r => KeyEquals(GetRowKey(r), keyValue)); }
        public object GetDataSourceValue(string fieldName, int rowIndex) { var row = GetRows().ElementAtOrDefault(rowIndex); return row == null ? null : Data.DataHelper.GetValue(row, fieldName); }
        public object GetKeyValueByDisplayText(string text) { var row = GetRows().FirstOrDefault(r => GetRowDisplayText(r) == text); return row == null ? null : GetRowKey(row); }
        public object GetDisplayValueByKeyValue(object keyValue) { var row = GetDataSourceRowByKeyValue(keyValue); return row == null ? null : GetRowDisplayText(row); }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue == DBNull.Value) return NullText ?? string.Empty;
            var row = GetDataSourceRowByKeyValue(editValue);
            return row != null ? GetRowDisplayText(row) : string.Empty;
        }

        // The editor refills its list when the update ends, after the data source and members are copied.
        public override void Assign(RepositoryItem item)
        {
            BeginUpdate();
            try
            {
                base.Assign(item);
                if (item is RepositoryItemLookUpEditBase src) { _dataSource = src.DataSource; _displayMember = src.DisplayMember; _valueMember = src.ValueMember; }
            }
            finally { EndUpdate(); }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public override string EditorTypeName => "LookUpEdit";
        protected override BaseEdit DefaultEditor() { return new LookUpEdit(); }
        // Makes the columns from the data source now instead of on first display.
        public void ForceInitialize()
        {
            if (Columns.Count > 0) return;
            var row = GetRows().FirstOrDefault();
            if (row != null) foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(row)) Columns.Add(new LookUpColumnInfo(p.Name));
        }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool AllowDropDownWhenReadOnly { get; set; }
        public LookUpColumnInfo SortColumnIndex { get; set; }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemLookUpEdit src) { Columns.Clear(); foreach (LookUpColumnInfo c in src.Columns) Columns.Add(c); }
        }
    }

    public class RepositoryItemGridLookUpEditBase : RepositoryItemLookUpEditBase
    {
        private XtraGrid.Views.Grid.GridView _view;
        public XtraGrid.Views.Grid.GridView View
        {
            get { return _view ?? (_view = (XtraGrid.Views.Grid.GridView)CreateViewInstance()); }
            set { _view = value; }
        }
        protected virtual XtraGrid.Views.Base.ColumnView CreateViewInstance() { return new XtraGrid.Views.Grid.GridView(); }

        // Makes the popup view's columns from the properties of the data source's rows.
        public void PopulateViewColumns()
        {
            View.Columns.Clear();
            var type = Data.DataHelper.GetElementType(DataSource);
            var first = GetRows().FirstOrDefault();
            var props = type != null && type != typeof(object) ? TypeDescriptor.GetProperties(type) : first != null ? TypeDescriptor.GetProperties(first) : PropertyDescriptorCollection.Empty;
            foreach (PropertyDescriptor p in props)
                if (p.IsBrowsable) View.Columns.AddVisible(p.Name);
        }
        public bool ShowAddNewButton { get; set; }
        public bool AutoComplete { get; set; }
        public DefaultBoolean PopupFilterModeEnabled { get; set; }
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemGridLookUpEditBase
    {
        public XtraGrid.Views.Grid.GridView PopupView { get { return View; } set { View = value; } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public override string EditorTypeName => "GridLookUpEdit";
        protected override BaseEdit DefaultEditor() { return new GridLookUpEdit(); }
        public GridLookUpViewType ViewType { get; set; }
        public event EventHandler Popup;
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
    }

    public enum GridLookUpViewType { Default, GridView, BandedView, AdvBandedView }

    public class RepositoryItemSearchLookUpEdit : RepositoryItemGridLookUpEdit
    {
        public override string EditorTypeName => "SearchLookUpEdit";
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "CheckedComboBoxEdit";
        protected override BaseEdit DefaultEditor() { return new CheckedComboBoxEdit(); }
        public int DropDownRows { get; set; } = 7;
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public bool SelectAllItemVisible { get; set; } = true;
        public bool ShowButtons { get; set; } = true;
        public bool IncrementalSearch { get; set; }

        internal string GetCheckedValuesText()
        {
            return string.Join(SeparatorChar + " ", Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => Convert.ToString(i.Value)));
        }

        internal string GetCheckedDisplayText()
        {
            return string.Join(SeparatorChar + " ", Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Description ?? Convert.ToString(i.Value)));
        }

        internal void SetCheckedFromText(string text)
        {
            var parts = (text ?? string.Empty).Split(SeparatorChar).Select(p => p.Trim()).Where(p => p.Length > 0).ToList();
            foreach (CheckedListBoxItem i in Items) i.CheckState = parts.Contains(Convert.ToString(i.Value)) ? CheckState.Checked : CheckState.Unchecked;
        }

        public override string GetDisplayText(FormatInfo format, object editValue)
        {
            return editValue == null ? (NullText ?? string.Empty) : GetCheckedDisplayText();
        }

        public List<object> GetCheckedItems() { return Items.Cast<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Checked).Select(i => i.Value).ToList(); }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = string.Empty;
        public override string EditorTypeName => "CheckEdit";
        protected override BaseEdit DefaultEditor() { return new CheckEdit(); }
        public string Caption { get { return _caption; } set { _caption = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get; set; }
        public CheckStyles CheckStyle { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        public CheckBoxOptions CheckBoxOptions { get; } = new CheckBoxOptions();
        public event EventHandler CheckedChanged;
        public override string GetDisplayText(FormatInfo format, object editValue) { return Equals(editValue, ValueChecked) ? "Checked" : "Unchecked"; }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemCheckEdit src) { _caption = src.Caption; ValueChecked = src.ValueChecked; ValueUnchecked = src.ValueUnchecked; ValueGrayed = src.ValueGrayed; AllowGrayed = src.AllowGrayed; CheckStyle = src.CheckStyle; }
        }
    }

    public class CheckBoxOptions { public CheckBoxStyle Style { get; set; } }
    public enum CheckBoxStyle { Default, CheckBox, Radio, SvgCheckBox1, SvgToggle1 }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        private RepositoryItemTimeEdit _calendarTime, _vistaTime;
        public RepositoryItemTimeEdit CalendarTimeProperties => _calendarTime ?? (_calendarTime = new RepositoryItemTimeEdit());
        public RepositoryItemTimeEdit VistaTimeProperties => _vistaTime ?? (_vistaTime = new RepositoryItemTimeEdit());
        public override string EditorTypeName => "DateEdit";
        protected override BaseEdit DefaultEditor() { return new DateEdit(); }
        public DateTime MinValue { get; set; }
        public DateTime MaxValue { get; set; }
        public DateTime NullDate { get; set; }
        public bool ShowClear { get; set; } = true;
        public bool ShowToday { get; set; } = true;
        public VistaCalendarViewStyle VistaCalendarViewStyle { get; set; }
        public DefaultBoolean VistaDisplayMode { get; set; }
        public DefaultBoolean VistaEditTime { get; set; }
        public CalendarTimeEditing CalendarTimeEditing { get; set; }
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; EditFormat.FormatType = FormatType.DateTime; EditFormat.FormatString = "d"; }
    }

    public enum VistaCalendarViewStyle { Default, MonthView, YearView, YearsGroupView, CenturyView, All }
    public enum CalendarTimeEditing { Default, True, False }

    /// <summary>
    /// Here the time item derives from the date item, so it reports "DateEdit" and starts with the
    /// "d" date formats; in DevExpress the time editor's item is not derived from the date editor's
    /// and reports "TimeEdit".
    /// </summary>
    public class RepositoryItemTimeEdit : RepositoryItemDateEdit { }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        public override string EditorTypeName => "SpinEdit";
        protected override BaseEdit DefaultEditor() { return new SpinEdit(); }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        public bool AllowMouseWheel { get; set; } = true;
        public override void CreateDefaultButton() { Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); }
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            if (item is RepositoryItemSpinEdit src) { MinValue = src.MinValue; MaxValue = src.MaxValue; Increment = src.Increment; IsFloatValue = src.IsFloatValue; }
        }
    }

    /// <summary>
    /// With no override, this item reports "ButtonEdit", so CreateEditor makes a button edit; in
    /// DevExpress it reports "CalcEdit" and opens a calculator popup.
    /// </summary>
    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";
        protected override BaseEdit DefaultEditor() { return new MemoEdit(); }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public int LinesCount { get; set; }
    }

    /// <summary>
    /// Both items report "MemoEdit" in this stub, so they create memo editors; DevExpress reports
    /// "MemoExEdit" and "RichTextEdit" for them.
    /// </summary>
    public class RepositoryItemMemoExEdit : RepositoryItemMemoEdit { }
    public class RepositoryItemRichTextEdit : RepositoryItemMemoEdit { }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";
        protected override BaseEdit DefaultEditor() { return new HyperLinkEdit(); }
        public event OpenLinkEventHandler OpenLink;
        public string Caption { get; set; }
        public bool SingleClick { get; set; }
        public string StartKey { get; set; }
        public string StartLinkOnClickingEmptySpace { get; set; }
        public Color LinkColor { get; set; }
        internal void RaiseOpenLink(OpenLinkEventArgs e) { OpenLink?.Invoke(OwnerEdit ?? (object)this, e); }
    }

    /// <summary>
    /// No EditorTypeName override, so the registration lookups in CreateEditor, CreateViewInfo and
    /// CreatePainter use "BaseEdit" for this item and for the image item below; DevExpress reports
    /// "PictureEdit" and "ImageEdit".
    /// </summary>
    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public bool ShowMenu { get; set; } = true;
        public PictureSizeMode SizeMode { get; set; }
    }
    public partial class RepositoryItemProgressBar : RepositoryItem { }
    public class RepositoryItemImageEdit : RepositoryItemPictureEdit { public bool HideSelection { get; set; } = true; public object Images { get; set; } }
    /// <summary>
    /// The track bar item reports "BaseEdit" here, where DevExpress reports "TrackBarControl".
    /// </summary>
    public class RepositoryItemTrackBar : RepositoryItem { public AppearanceObject LabelAppearance { get; } = new AppearanceObject(); }
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ColorEdit";
        protected override BaseEdit DefaultEditor() { return new ColorEdit(); }
        public HorzAlignment ColorAlignment { get; set; }
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowCustomColors { get; set; } = true;
        public event EventHandler Popup;
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
    }
    /// <summary>
    /// The radio group item reports "BaseEdit" here, while the RadioGroup control reports
    /// "RadioGroup"; in DevExpress the item reports "RadioGroup" as well.
    /// </summary>
    public class RepositoryItemRadioGroup : RepositoryItem { public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection(); }
    public class RadioGroupItemCollection : List<RadioGroupItem> { }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(IEnumerable<RepositoryItem> items) { base.AddRange(items); }
    }

    public class PersistentRepository : Component
    {
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }

    public enum PopupFilterMode { Default, StartsWith, Contains }
    public enum ShowDropDown { SingleClick, DoubleClick, Never }
    public enum SearchMode { OnlyInPopup, AutoFilter, AutoComplete, AutoSearch }
    public enum ExportMode { Default, Value, DisplayText }
}
