/*
 * Tab control whose pages can be reordered by dragging a tab header with the left mouse button. A
 * mouse down records a small box around the press point. Once a left-button move leaves that box,
 * the selected page starts a move drag, and each DragOver on another tab reorders the dragged page
 * and the page under the cursor. Pages come from DragDropTabPageCollection, so new pages are
 * DragDropTabPage. The control also exposes a TabControlLayoutManager that saves and restores page
 * order, and it switches to a multiline skin view when EnableMultilineSkin and MultiLine are both
 * on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTab;
using DevExpress.XtraTab.Registrator;
using DevExpress.XtraTab.ViewInfo;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Modules.CustomFieldManagement;

namespace WinApp.GeneralModules.Controls
{
    public class DragDropTabControl : CustomFieldTabControl, ILazyLayoutControl
    {
        /// <summary>
        /// Box of SystemInformation.DragSize centred on the last mouse-down point; it stays
        /// Rectangle.Empty until the first press, and moves that stay inside it start no drag.
        /// </summary>
        private Rectangle _rectDragBoxFromMouseDown;
        private readonly TabControlLayoutManager _layoutManager;

        public DragDropTabControl()
        {
            MouseMove += tc_MouseMove;
            DragOver += tc_DragOver;
            MouseDown += tc_MouseDown;

            // The manager keeps a reference to this control and reads its pages, name and
            // IsLayoutToBeSaved flag when saving or restoring.
            _layoutManager = new TabControlLayoutManager(this);
            EnableMultilineSkin = false;
        }

        [DefaultValue(false)]
        public bool EnableMultilineSkin { get; set; }

        protected override XtraTabPageCollection CreateTabCollection()
        {
            return new DragDropTabPageCollection(this);
        }

        /// <summary>
        /// Example: with a 4×4 drag size and a press at (100, 50), the box spans (98, 48) to (102,
        /// 52).
        /// </summary>
        private void CalcRectDragSize(int x, int y)
        {
            // Calculate the minimum allowed drag distance
            Size dragSize = SystemInformation.DragSize;

            // Create a rectangle using the DragSize, centered on the mousedown point:
            Point location = new Point(x - dragSize.Width / 2, y - dragSize.Height / 2);
            _rectDragBoxFromMouseDown = new Rectangle(location, dragSize);
        }

        /// <summary>
        /// Compares by reference and returns -1 for a page that is not in this control.
        /// </summary>
        private int FindTabPageIndex(XtraTabPage page)
        {
            for (var i = 0; i < TabPages.Count; i++)
            {
                if (TabPages[i] == page) return i;
            }
            return -1;
        }

        private void tc_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || SelectedTabPage == null) return;
            // An empty box means no press has been recorded in this control yet.
            if (_rectDragBoxFromMouseDown.Equals(Rectangle.Empty) || _rectDragBoxFromMouseDown.Contains(e.X, e.Y)) return;

            // Start the drag-and-drop operation with the selected page:
            Invalidate();
            // DoDragDrop blocks until the drag ends; the box is then recentred on this move point,
            // so the held button must leave it again before another drag starts.
            DoDragDrop(SelectedTabPage, DragDropEffects.Move);
            CalcRectDragSize(e.X, e.Y);
            Invalidate();
        }

        private void tc_DragOver(object sender, DragEventArgs e)
        {
            // DragEventArgs carries screen coordinates, so they are converted to client
            // coordinates before hit testing.
            var hInfo = CalcHitInfo(PointToClient(new Point(e.X, e.Y)));
            if (hInfo.Page == null)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // The data is first looked up as DragDropTabPage, the type this control's collection
            // creates, and plain XtraTabPage data is handled after that.
            if (e.Data.GetDataPresent(typeof(DragDropTabPage)))
                SwapTabPage<DragDropTabPage>(e, hInfo);
            else if (e.Data.GetDataPresent(typeof(XtraTabPage)))
                SwapTabPage<XtraTabPage>(e, hInfo);
        }

        /// <summary>
        /// Moves the dragged page to the drop index and then the drop page to the drag index;
        /// Effect is set to Move up front, so hovering over the dragged page's own tab still shows
        /// a move.
        /// </summary>
        private void SwapTabPage<T>(DragEventArgs e, XtraTabHitInfo hInfo) where T : XtraTabPage
        {
            e.Effect = DragDropEffects.Move;
            var idxDrag = FindTabPageIndex((T)e.Data.GetData(typeof(T)));
            var idxDrop = FindTabPageIndex(hInfo.Page);
            // A dragged page that this control does not hold gives -1 and the drop is refused.
            if (idxDrag < 0) { e.Effect = DragDropEffects.None; return; }
            if (idxDrag == idxDrop) return;
            
            var dragPage = TabPages[idxDrag];
            var dropPage = TabPages[idxDrop];

            TabPages.Move(idxDrop, dragPage);
            TabPages.Move(idxDrag, dropPage);
            // Selecting the dragged page keeps it as the page that the next drag carries.
            SelectedTabPage = dragPage;
        }

        private void tc_MouseDown(object sender, MouseEventArgs e)
        {
            CalcRectDragSize(e.X, e.Y);
        }

        private MultiLineSkinViewInfoRegistrator _view;

        /// <summary>
        /// The multiline registrator is created lazily through CheckInfo on first access; when
        /// either flag is off, the base view is returned.
        /// </summary>
        public override BaseViewInfoRegistrator View
        {
            get
            {
                if (EnableMultilineSkin && MultiLine == DefaultBoolean.True)
                {
                    if (_view == null) CheckInfo();
                    return _view;
                }
                return base.View;
            }
        }

        /// <summary>
        /// When both flags are set, a new multiline registrator replaces the current one and
        /// default appearances are reset before CreateView rebuilds the view; otherwise the base
        /// logic runs.
        /// </summary>
        protected override void CheckInfo()
        {
            if (EnableMultilineSkin && MultiLine == DefaultBoolean.True)
            {
                _view = new MultiLineSkinViewInfoRegistrator();
                if (ViewInfo != null) ViewInfo.ResetDefaultAppearances();
                CreateView();
            }
            else
                base.CheckInfo();
        }

        /// <summary>
        /// Read by TabControlLayoutManager.SaveLayout; while false, no layout file is written.
        /// </summary>
        public bool IsLayoutToBeSaved { get; set; }
        public LayoutManagerBase LayoutManager => _layoutManager;
        public event EventHandler<LazyRestoreLayoutEventArgs> LazyRestoreLayout;
    }
}
