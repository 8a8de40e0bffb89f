// Stands in for DevExpress (DevExpress.XtraTab): the tab control is a TabControl.
using System;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
        public XtraTabPage() { }
        public XtraTabPage(string text) : base(text) { }
        /// <summary>
        /// PageVisible is only stored here, so setting it to false leaves the tab shown, unlike
        /// DevExpress, where it hides the page's tab.
        /// </summary>
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
    }

    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public class XtraTabPageCollection : System.Collections.Generic.IEnumerable<XtraTabPage>
    {
        System.Collections.Generic.IEnumerator<XtraTabPage> System.Collections.Generic.IEnumerable<XtraTabPage>.GetEnumerator() { foreach (XtraTabPage p in _owner.TabPages) yield return p; }
        private readonly TabControl _owner;
        public XtraTabPageCollection(TabControl owner) { _owner = owner; }
        protected virtual XtraTabPage CreatePage() { return new XtraTabPage(); }
        public void Move(int newIndex, XtraTabPage page)
        {
            if (!_owner.TabPages.Contains(page)) return;
            _owner.TabPages.Remove(page);
            _owner.TabPages.Insert(Math.Min(newIndex, _owner.TabPages.Count), page);
        }
        public int Count => _owner.TabPages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)_owner.TabPages[index];
        public void Add(XtraTabPage page) { _owner.TabPages.Add(page); }
        public XtraTabPage Add(string text) { var p = CreatePage(); p.Text = text; Add(p); return p; }
        public XtraTabPage Add() { var p = CreatePage(); Add(p); return p; }
        public void AddRange(XtraTabPage[] pages) { _owner.TabPages.AddRange(pages); }
        public void Remove(XtraTabPage page) { _owner.TabPages.Remove(page); }
        public void Insert(int index, XtraTabPage page) { _owner.TabPages.Insert(index, page); }
        public bool Contains(XtraTabPage page) { return _owner.TabPages.Contains(page); }
        public int IndexOf(XtraTabPage page) { return _owner.TabPages.IndexOf(page); }
        public void Clear() { _owner.TabPages.Clear(); }
        public System.Collections.IEnumerator GetEnumerator() { return _owner.TabPages.GetEnumerator(); }
    }

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; }
        public XtraTabPage Page { get; }
    }
    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, System.ComponentModel.ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        private XtraTabPage _prev;
        public event TabPageChangedEventHandler SelectedPageChanged;
        private ViewInfo.BaseTabControlViewInfo _viewInfo;
        public XtraTabControl() { TabPages = CreateTabCollection(); }
        protected virtual XtraTabPageCollection CreateTabCollection() { return new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; }
        public DefaultBoolean MultiLine { get { return Multiline ? DefaultBoolean.True : DefaultBoolean.False; } set { Multiline = value == DefaultBoolean.True; CheckInfo(); } }
        public virtual Registrator.BaseViewInfoRegistrator View { get; } = new Registrator.SkinViewInfoRegistrator();
        public ViewInfo.BaseTabControlViewInfo ViewInfo => _viewInfo;
        protected virtual void CheckInfo() { CreateView(); }
        protected void CreateView() { _viewInfo = new ViewInfo.BaseTabControlViewInfo(this); _viewInfo.HeaderInfo = View?.CreateHeaderViewInfo(_viewInfo); }
        public ViewInfo.XtraTabHitInfo CalcHitInfo(System.Drawing.Point point)
        {
            var hit = new ViewInfo.XtraTabHitInfo();
            for (int i = 0; i < TabCount; i++)
                if (GetTabRect(i).Contains(point)) hit.Page = (XtraTabPage)base.TabPages[i];
            return hit;
        }
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// ShowTabHeader is only stored in this stub, so DefaultBoolean.False leaves the headers
        /// visible, unlike DevExpress, where it hides them.
        /// </summary>
        public DefaultBoolean ShowTabHeader { get; set; }
        public TabHeaderLocation HeaderLocation
        {
            get { return Alignment == TabAlignment.Bottom ? TabHeaderLocation.Bottom : Alignment == TabAlignment.Left ? TabHeaderLocation.Left : Alignment == TabAlignment.Right ? TabHeaderLocation.Right : TabHeaderLocation.Top; }
            set { Alignment = value == TabHeaderLocation.Bottom ? TabAlignment.Bottom : value == TabHeaderLocation.Left ? TabAlignment.Left : value == TabHeaderLocation.Right ? TabAlignment.Right : TabAlignment.Top; }
        }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, SelectedTabPage));
            _prev = SelectedTabPage;
        }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public class XtraTabHitInfo { public XtraTabPage Page { get; set; } }

    public class BaseTabRowViewInfoCollection : System.Collections.Generic.List<object>
    {
        public virtual void MakeSelectedRowLast() { }
    }

    public class BaseTabControlViewInfo
    {
        public BaseTabControlViewInfo(XtraTabControl owner) { Owner = owner; }
        public XtraTabControl Owner { get; }
        public BaseTabHeaderViewInfo HeaderInfo { get; set; }
        public void ResetDefaultAppearances() { }
    }

    public class BaseTabHeaderViewInfo
    {
        public BaseTabHeaderViewInfo(BaseTabControlViewInfo viewInfo) { ViewInfo = viewInfo; }
        public BaseTabControlViewInfo ViewInfo { get; }
        public virtual BaseTabRowViewInfoCollection Rows { get; } = new BaseTabRowViewInfoCollection();
        protected virtual bool UpdateFillPageBounds() { return true; }
    }

    public class SkinTabHeaderViewInfo : BaseTabHeaderViewInfo
    {
        public SkinTabHeaderViewInfo(BaseTabControlViewInfo viewInfo) : base(viewInfo) { }
    }
}

namespace DevExpress.XtraTab.Registrator
{
    using DevExpress.XtraTab.ViewInfo;

    public class BaseViewInfoRegistrator
    {
        public virtual BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo) { return new BaseTabHeaderViewInfo(viewInfo); }
    }

    public class SkinViewInfoRegistrator : BaseViewInfoRegistrator
    {
        public override BaseTabHeaderViewInfo CreateHeaderViewInfo(BaseTabControlViewInfo viewInfo) { return new SkinTabHeaderViewInfo(viewInfo); }
    }
}
