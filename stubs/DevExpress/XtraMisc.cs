// Stands in for DevExpress (the small namespaces 014 touches: XtraWizard, XtraSplashScreen, XtraWaitForm, XtraSpellChecker,
// XtraPivotGrid, XtraTreeList, Xpo, XtraPdfViewer, XtraReports, XtraScheduler, Skins.CommonSkins): plain WinForms, no painting.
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

namespace DevExpress.Skins
{
    public class SkinColors
    {
        public Color this[string name] => name == "Control" ? SystemColors.Control : name == "ControlText" ? SystemColors.ControlText : SystemColors.Window;
    }

    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
        public Color TranslateColor(Color color) { return color; }
    }

    public static class CommonSkins
    {
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) { return new Skin(); }
    }
}

namespace DevExpress.XtraWizard
{
    public enum WizardStyle { Wizard97, WizardAero }

    public class BaseWizardPage : XtraEditors.XtraUserControl
    {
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

    public abstract class WizardModelBase
    {
        protected WizardModelBase(WizardViewInfo viewInfo) { ViewInfo = viewInfo; }
        public WizardViewInfo ViewInfo { get; }
        public WizardControl Wizard => ViewInfo.Wizard;
        public virtual Rectangle GetInteriorPageBounds(BaseWizardPage page) { return Wizard.ClientRectangle; }
        public virtual Rectangle GetHeaderTitleBounds(BaseWizardPage page) { return new Rectangle(0, 0, Wizard.Width, 60); }
    }

    public class WizardViewInfo
    {
        public WizardViewInfo(WizardControl wizard) { Wizard = wizard; }
        public WizardControl Wizard { get; }
        protected WizardAppearanceCollection PaintAppearance { get; } = new WizardAppearanceCollection();
        protected int GetDividerSize() { return 2; }
        protected virtual WizardModelBase CreateWizardModelCore(WizardStyle style) { return new WizardAeroModel(this); }
        public WizardModelBase WizardModel => _model ?? (_model = CreateWizardModelCore(Wizard.WizardStyle));
        private WizardModelBase _model;

        public class WizardAeroModel : WizardModelBase
        {
            public WizardAeroModel(WizardViewInfo viewInfo) : base(viewInfo) { }
        }
    }

    // A wizard: shows one page at a time with Back/Next/Finish/Cancel buttons.
    public class WizardControl : XtraEditors.XtraUserControl
    {
        private readonly Panel _buttons = new Panel { Dock = DockStyle.Bottom, Height = 40 };
        private readonly Button _back = new Button { Text = "< Back", Width = 75 }, _next = new Button { Text = "Next >", Width = 75 }, _cancel = new Button { Text = "Cancel", Width = 75 };
        private BaseWizardPage _selected;
        private WizardViewInfo _viewInfo;

        public event WizardCommandButtonClickEventHandler NextClick, PrevClick, FinishClick;
        public event CancelEventHandler CancelClick;
        public event EventHandler SelectedPageChanged;

        public WizardControl()
        {
            Pages = new WizardPageCollection();
            Controls.Add(_buttons);
            _buttons.Controls.AddRange(new Control[] { _back, _next, _cancel });
            _buttons.Resize += (s, e) => { _cancel.Left = _buttons.Width - 85; _next.Left = _cancel.Left - 85; _back.Left = _next.Left - 80; _back.Top = _next.Top = _cancel.Top = 8; };
            _back.Click += (s, e) => { var a = new WizardCommandButtonClickEventArgs { Page = _selected }; PrevClick?.Invoke(this, a); if (!a.Handled) Move(-1); };
            _next.Click += (s, e) =>
            {
                var a = new WizardCommandButtonClickEventArgs { Page = _selected };
                if (Pages.IndexOf(_selected) == Pages.Count - 1) FinishClick?.Invoke(this, a);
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
                SelectedPageChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SelectedPageIndex { get { return Pages.IndexOf(SelectedPage); } set { SelectedPage = Pages[value]; } }
        private void Move(int delta) { int i = Pages.IndexOf(SelectedPage) + delta; if (i >= 0 && i < Pages.Count) SelectedPage = Pages[i]; }
        protected override void OnCreateControl() { base.OnCreateControl(); if (_selected == null && Pages.Count > 0) SelectedPage = Pages[0]; }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : XtraEditors.PanelControl
    {
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter, Text = "Please Wait" };
        private readonly Label _description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = "Loading ..." };
        public ProgressPanel() { Controls.Add(_description); Controls.Add(_caption); }
        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public bool ShowCaption { get; set; } = true;
        public bool ShowDescription { get; set; } = true;
        public int WaitAnimationType { get; set; }
    }

    public class WaitForm : XtraEditors.XtraForm
    {
        public WaitForm() { FormBorderStyle = FormBorderStyle.None; StartPosition = FormStartPosition.CenterParent; ShowInTaskbar = false; Size = new Size(246, 73); }
        public virtual void SetCaption(string caption) { }
        public virtual void SetDescription(string description) { }
        public virtual void ProcessCommand(Enum cmd, object arg) { }
    }
}

namespace DevExpress.XtraSplashScreen
{
    using DevExpress.XtraWaitForm;

    // Shows one wait form at a time over its parent.
    public class SplashScreenManager
    {
        public static bool ActivateParentOnSplashFormClosing { get; set; }
        public static bool ActivateParentOnWaitFormClosing { get; set; }
        public static SplashScreenManager Default { get; private set; }

        private Form _form;
        public bool IsSplashFormVisible => _form != null && _form.Visible;

        public static void ShowForm(Form parentForm, Type formType, bool useFadeIn, bool useFadeOut)
        {
            CloseForm(false, 0, parentForm);
            var form = (Form)Activator.CreateInstance(formType);
            form.StartPosition = parentForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            if (parentForm != null && parentForm.IsHandleCreated) form.Show(parentForm); else form.Show();
            Default = new SplashScreenManager { _form = form };
        }

        public static void ShowForm(Type formType) { ShowForm(null, formType, false, false); }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm)
        {
            var d = Default;
            Default = null;
            if (d?._form == null) return;
            d._form.Close();
            d._form.Dispose();
            if (ActivateParentOnWaitFormClosing && parentForm != null && parentForm.IsHandleCreated) parentForm.Activate();
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed) { CloseForm(throwExceptionIfAlreadyClosed, 0, null); }

        public void SetWaitFormDescription(string description) { (_form as WaitForm)?.SetDescription(description); }
        public void SetWaitFormCaption(string caption) { (_form as WaitForm)?.SetCaption(caption); }
        public void SendCommand(Enum cmd, object arg) { (_form as WaitForm)?.ProcessCommand(cmd, arg); }
    }
}

namespace DevExpress.XtraSpellChecker
{
    public abstract class SpellCheckerDictionaryBase
    {
        public CultureInfo Culture { get; set; }
        public HashSet<string> Words { get; } = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public bool Contains(string word) { return Words.Contains(word); }
    }

    // A Hunspell dictionary: the .dic word list (affix flags after '/' are dropped); the .aff file is read but not applied.
    public class HunspellDictionary : SpellCheckerDictionaryBase
    {
        public string DictionaryPath { get; set; }
        public string GrammarPath { get; set; }

        public void LoadFromStream(Stream dictionaryStream, Stream grammarStream)
        {
            Words.Clear();
            using (var r = new StreamReader(dictionaryStream))
            {
                string line = r.ReadLine();
                int n;
                if (line != null && !int.TryParse(line.Trim(), out n)) AddWord(line);
                while ((line = r.ReadLine()) != null) AddWord(line);
            }
        }

        private void AddWord(string line)
        {
            var w = line.Split('/')[0].Trim();
            if (w.Length > 0) Words.Add(w);
        }

        public void Load() { using (var d = File.OpenRead(DictionaryPath)) using (var a = File.OpenRead(GrammarPath)) LoadFromStream(d, a); }
    }

    public class DictionaryCollection : Collection<SpellCheckerDictionaryBase> { }

    public class SpellChecker : Component
    {
        public DictionaryCollection Dictionaries { get; } = new DictionaryCollection();
        public CultureInfo Culture { get; set; }
        public SpellCheckMode SpellCheckMode { get; set; }
        public bool IsCorrect(string word) { return Dictionaries.Count == 0 || Dictionaries.Any(d => d.Contains(word)); }
        public void Check(Control control) { }
    }

    public enum SpellCheckMode { OnDemand, AsYouType }
}

namespace DevExpress.XtraPivotGrid
{
    public class PivotGridControl : XtraEditors.XtraUserControl
    {
        public object DataSource { get; set; }
        public void ExportToXls(string filePath, XtraPrinting.TextExportMode mode)
        {
            File.WriteAllText(filePath, string.Empty);
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeList : TreeView { }
}

namespace DevExpress.XtraTreeList.Nodes
{
}

namespace DevExpress.XtraTreeList.Columns
{
}

namespace DevExpress.Xpo
{
    public class XPInstantFeedbackSource : Component
    {
        public XPInstantFeedbackSource() { }
        public XPInstantFeedbackSource(Type objectType) { ObjectType = objectType; }
        public Type ObjectType { get; set; }
    }
}

namespace DevExpress.Xpo.DB
{
}

namespace DevExpress.XtraPdfViewer
{
    // A PDF viewer: the stand-in cannot render PDF pages; it shows the loaded file's name and size.
    public class PdfViewer : XtraEditors.XtraUserControl
    {
        private readonly Label _info = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        public PdfViewer() { Controls.Add(_info); }
        public string DocumentFilePath { get; private set; }
        public void LoadDocument(string path)
        {
            DocumentFilePath = path;
            _info.Text = File.Exists(path) ? Path.GetFileName(path) + " (" + new FileInfo(path).Length + " bytes)" : path;
        }
        public void CloseDocument() { DocumentFilePath = null; _info.Text = string.Empty; }
    }
}

namespace DevExpress.XtraReports.UI
{
    public enum PromptBoolean { True, False }
}

namespace DevExpress.XtraReports.Configuration
{
    public class UserDesignerOptions { public UI.PromptBoolean ConvertBindingsToExpressions { get; set; } }
    public class Settings
    {
        public static Settings Default { get; } = new Settings();
        public UserDesignerOptions UserDesignerOptions { get; } = new UserDesignerOptions();
    }
}

namespace DevExpress.XtraReports.Security
{
    public enum ExecutionMode { Unrestricted, Deny }
    public class ScriptPermissionManager
    {
        public ScriptPermissionManager(ExecutionMode mode) { Mode = mode; }
        public ExecutionMode Mode { get; }
        public static ScriptPermissionManager GlobalInstance { get; set; }
    }
}

namespace DevExpress.XtraScheduler
{
    public static class SchedulerCompatibility
    {
        public static bool Base64XmlObjectSerialization { get; set; } = true;
    }
}

namespace DevExpress.XtraTreeList.Nodes { public class TreeListNode : System.Windows.Forms.TreeNode { } }
namespace DevExpress.XtraTreeList.Columns { public class TreeListColumn { public string FieldName { get; set; } public string Caption { get; set; } } }
namespace DevExpress.Xpo.DB { public interface IDataStore { } }
namespace DevExpress.Data.Linq { public class LinqServerModeSource : System.ComponentModel.Component { public System.Linq.IQueryable QueryableSource { get; set; } public string KeyExpression { get; set; } } }
namespace DevExpress.Utils.Extensions { public static class ControlExtensions { } }
namespace DevExpress.Accessibility { public class BaseAccessible { } }
namespace DevExpress.XtraEditors.TextEditController { public class MaskBox : System.Windows.Forms.TextBox { } }
