/*
 * A grid control that registers its own grid view types, makes the base grid view its default, and
 * keeps a GridLayoutManager exposed through LayoutManager. Rebinding data restores each grid
 * view's focused row. Embedded navigator clicks are forwarded to subscribers, a Remove click marks
 * the focused view as changed, and a blocked delete is reported in a message.
 */
using System;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Exceptions;
using WinApp.Resources;
using WinApp.UICommon;

namespace WinApp.Editors.Controls
{
    [ToolboxItem(false)]
    public class BaseGrid : DevExpress.XtraGrid.GridControl, ILayoutControl, ILazyLayoutControl
    {
        private GridLayoutManager _layoutManager;

        public event NavigatorButtonClickEventHandler EmbeddedNavigatorButtonClick;
        public event EventHandler<LazyRestoreLayoutEventArgs> LazyRestoreLayout;

        public virtual LayoutManagerBase LayoutManager
        {
            get
            {
                return _layoutManager;
            }
        }

        public bool IsLayoutToBeSaved { get; set; }

        public BaseGrid()
        {
            this.EmbeddedNavigator.ButtonClick += grdMain_EmbeddedNavigator_ButtonClick;
            _layoutManager = new GridLayoutManager(this);
            //This property is set to true to buffers the entire control instead of
            //buffering only GridView. In this way the background of group(banded) columns
            //won't be painted as white.
            this.DoubleBuffered = true;
        }

        public override object DataSource
        {
            get
            {
                return base.DataSource;
            }
            set
            {
                // Captures each grid view's focused row handle, keyed by view instance, before
                // rebinding. For example, a view focused on row 4 is set back to row handle 4
                // afterwards, which may now point at different data. Views that did not exist
                // before the rebind keep what binding gave them.
                var dictFocusRows = Views.OfType<GridView>().ToDictionary(x => x, xx => xx.FocusedRowHandle);
                base.DataSource = value;

                foreach (var x in Views.OfType<GridView>())
                {
                    int focusedRowHandle;
                    if (dictFocusRows.TryGetValue(x, out focusedRowHandle))
                    {
                        x.FocusedRowHandle = focusedRowHandle;
                    }
                }
            }
        }

        #region "Event handlers"

        private void grdMain_EmbeddedNavigator_ButtonClick(object sender, NavigatorButtonClickEventArgs e)
        {
            // Without subscribers the click is not passed on.
            if (EmbeddedNavigatorButtonClick != null)
            {
                try
                {
                    EmbeddedNavigatorButtonClick(sender, e);

                    // Checked after the subscriber returns, so a subscriber that throws
                    // DeleteAttachedEntityException leaves HasChanges untouched.
                    if (e.Button == this.EmbeddedNavigator.Buttons.Remove)
                    {
                        var cc = this.FocusedView as IHasChangesSetterComponent;
                        if (cc != null)
                        {
                            cc.HasChanges = true;
                        }
                    }
                }
                catch (DeleteAttachedEntityException)
                {
                    // Only this exception is caught. Any other exception from a subscriber
                    // propagates.
                    Messager.ShowOk(this.FindForm(), StringResources.THE_RECORD_CANT_BE_DELETED);
                }
            }
        }

        #endregion

        #region "Override methods"

        protected override DevExpress.XtraGrid.Views.Base.BaseView CreateDefaultView()
        {
            // Resolves the view by name, which works because RegisterAvailableViewsCore adds the
            // base grid view registrator.
            return this.CreateView("BaseGridView");
        }

        protected override void RegisterAvailableViewsCore(DevExpress.XtraGrid.Registrator.InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new BaseGridViewInfoRegistrator());
            collection.Add(new BaseBandedGridViewInfoRegistrator());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unhooks the navigator handler added in the constructor.
                if (this.EmbeddedNavigator != null)
                {
                    this.EmbeddedNavigator.ButtonClick -= grdMain_EmbeddedNavigator_ButtonClick;
                }
                _layoutManager = null;
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
