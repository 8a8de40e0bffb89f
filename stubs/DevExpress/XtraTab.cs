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
        public bool PageVisible { get; set; } = true;
        public bool PageEnabled { get { return Enabled; } set { Enabled = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }
    }

    public class XtraTabPageCollection
    {
        private readonly TabControl _owner;
        internal XtraTabPageCollection(TabControl owner) { _owner = owner; }
        public int Count => _owner.TabPages.Count;
        public XtraTabPage this[int index] => (XtraTabPage)_owner.TabPages[index];
        public void Add(XtraTabPage page) { _owner.TabPages.Add(page); }
        public XtraTabPage Add(string text) { var p = new XtraTabPage(text); Add(p); return p; }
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
        public XtraTabControl() { TabPages = new XtraTabPageCollection(this); }
        public new XtraTabPageCollection TabPages { get; }
        public XtraTabPage SelectedTabPage { get { return SelectedTab as XtraTabPage; } set { SelectedTab = value; } }
        public int SelectedTabPageIndex { get { return SelectedIndex; } set { SelectedIndex = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public DefaultBoolean ShowTabHeader { get; set; }
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectedPageChanged?.Invoke(this, new TabPageChangedEventArgs(_prev, SelectedTabPage));
            _prev = SelectedTabPage;
        }
    }
}
