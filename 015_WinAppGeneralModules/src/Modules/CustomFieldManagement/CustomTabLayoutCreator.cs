/*
 * Builds the controls for one custom tab inside a tab page. CreateInstance chooses the grid
 * creator when the tab displays as a grid and the general creator otherwise. CreateControls(tp)
 * returns the tab page's existing container if it has one; otherwise it adds a fill-docked,
 * borderless panel to the tab page and has the subclass fill it. The general creator adds one
 * CustomFieldTemplate per field to a parent control and can also create them through a form
 * designer host. The grid creator adds a single editable CustomFieldGrid with columns from the tab
 * and a bound data table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    internal abstract class CustomTabLayoutCreator
    {
        private readonly SlimCustomTab _tab;

        /// <summary>
        /// A null tab is rejected up front, so subclasses read _tab without further checks.
        /// </summary>
        private CustomTabLayoutCreator(SlimCustomTab tab)
        {
            Guard.ArgumentNotNull(tab, "tab");
            _tab = tab;
        }

        public PanelControl CreateControls(CustomFieldTabPage tp)
        {
            Guard.ArgumentNotNull(tp, "tp");

            // When tp already reports a container, it is returned as is and nothing new is added,
            // so repeated calls build no duplicate controls.
            if (tp.ControlContainer != null)
            {
                return tp.ControlContainer;
            }

            // create and add main panel
            var resultPanel = new PanelControl();

            // Layout is suspended while children are added and resumed once at the end, so the
            // panel lays them out in one pass.
            resultPanel.SuspendLayout();
            resultPanel.Dock = DockStyle.Fill;
            resultPanel.Name = "lcMain";
            resultPanel.BorderStyle = BorderStyles.NoBorder;
            // The panel joins the tab page before it is filled, so it already has a parent when
            // the subclass adds its children.
            tp.Controls.Add(resultPanel);

            CreateControls(resultPanel);
            resultPanel.ResumeLayout();

            return resultPanel;
        }

        protected abstract void CreateControls(PanelControl pnl);

        public static CustomTabLayoutCreator CreateInstance(SlimCustomTab tab)
        {
            if (tab.DisplayWay == CustomTabDisplayWay.Grid)
            {
                return new GridLayoutCreator(tab);
            }

            return new GeneralLayoutCreator(tab);
        }

        #region Nested type: GeneralLayoutCreator

        internal class GeneralLayoutCreator : CustomTabLayoutCreator
        {
            public GeneralLayoutCreator(SlimCustomTab tab)
                : base(tab)
            {
            }

            /// <summary>
            /// Designer path: templates go straight onto the form rather than into a panel, and are
            /// created as designer components.
            /// </summary>
            public void CreateControls(IDesignerHost host, Form mainForm)
            {
                CreateControlsCore(mainForm, _tab.Fields, host);
            }

            protected override void CreateControls(PanelControl pnl)
            {
                CreateControlsCore(pnl, _tab.Fields, null);
            }

            private static void CreateControlsCore(Control parentControl, IList<SlimCustomTabField> fields, IDesignerHost host)
            {
                // Nothing is added for a missing parent or an empty field list.
                if (parentControl == null || fields == null || fields.Count == 0)
                {
                    return;
                }

                foreach (SlimCustomTabField field in fields)
                {
                    CustomFieldTemplate template = CreateTemplateControl(field, host);

                    if (template == null)
                    {
                        continue;
                    }

                    // Templates are added in the order of the tab's field list.
                    parentControl.Controls.Add(template);
                }
            }

            private static CustomFieldTemplate CreateTemplateControl(SlimCustomTabField field, IDesignerHost host)
            {
                // don't add file attachment on tab
                if (field.DataTypeID == (int)CustomFieldDataTypeID.File)
                {
                    return null;
                }

                Control control = L.Get<ICustomFieldService>().CreateControl(field);

                // control can be empty, when type: formula or link
                if (control == null)
                {
                    return null;
                }


                CustomFieldTemplate template = null;

                if (host != null)
                {
                    // Creating the template through the host adds it to the designer's container,
                    // like a component dropped on the form at design time.
                    template = (CustomFieldTemplate)host.CreateComponent(typeof(CustomFieldTemplate));
                }
                else
                {
                    template = new CustomFieldTemplate();
                }

                // The template keeps its field so CustomControlAssign can later match stored
                // values to it by field ID.
                template.CustomField = field;
                template.AddControl(control, false);

                return template;
            }
        }

        #endregion

        #region Nested type: GridLayoutCreator

        private class GridLayoutCreator : CustomTabLayoutCreator
        {
            private const string GridName = "grdCustomFields";

            public GridLayoutCreator(SlimCustomTab tab)
                : base(tab)
            {
            }

            protected override void CreateControls(PanelControl pnlMain)
            {
                if (pnlMain == null)
                {
                    return;
                }

                // The grid is fully configured before it is added to the panel. Adding it raises
                // ParentChanged, which sizes it, and the data table schema is bound only after
                // that.
                CustomFieldGrid grid = CreateGrid(_tab);

                pnlMain.Controls.Add(grid);

                grid.CreateAndBindDataTableSchema();
            }

            private static CustomFieldGrid CreateGrid(SlimCustomTab tab)
            {
                var grid = new CustomFieldGrid();
                grid.Tag = tab;
                grid.Dock = DockStyle.Fill;
                // Sizing waits for a parent, since the grid has none while it is being configured.
                grid.ParentChanged += grd_ParentChanged;
                var view = new CustomFieldGridView();

                ((System.ComponentModel.ISupportInitialize)grid).BeginInit();
                ((System.ComponentModel.ISupportInitialize)view).BeginInit();

                // Only the record-navigation and edit buttons are hidden and disabled; the other
                // navigator buttons keep their defaults.
                grid.EmbeddedNavigator.Buttons.Edit.Enabled = false;
                grid.EmbeddedNavigator.Buttons.Edit.Visible = false;
                grid.EmbeddedNavigator.Buttons.First.Enabled = false;
                grid.EmbeddedNavigator.Buttons.First.Visible = false;
                grid.EmbeddedNavigator.Buttons.Last.Enabled = false;
                grid.EmbeddedNavigator.Buttons.Last.Visible = false;
                grid.EmbeddedNavigator.Buttons.Next.Enabled = false;
                grid.EmbeddedNavigator.Buttons.Next.Visible = false;
                grid.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
                grid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
                grid.EmbeddedNavigator.Buttons.Prev.Enabled = false;
                grid.EmbeddedNavigator.Buttons.Prev.Visible = false;
                grid.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
                grid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
                grid.EmbeddedNavigator.TextLocation = NavigatorButtonsTextLocation.Center;
                grid.UseEmbeddedNavigator = true;
                grid.IsLayoutToBeSaved = true;

                grid.Name = GridName;
                grid.MainView = view;
                grid.ViewCollection.AddRange(new BaseView[] { view });

                view.GridControl = grid;
                view.Name = "grvCustomFields";

                view.OptionsBehavior.Editable = true;
                view.OptionsBehavior.ReadOnly = false;
                // With auto focus, the new-item row pinned on top, and focus placed on that row
                // below, the user can type a new row straight away.
                view.OptionsNavigation.AutoFocusNewRow = true;
                view.OptionsView.NewItemRowPosition = NewItemRowPosition.Top;
                view.OptionsView.ShowGroupPanel = false;

                view.OptionsFilter.UseNewCustomFilterDialog = true;
                view.OptionsView.ShowAutoFilterRow = false;
                view.OptionsView.ShowFooter = true;

                view.InvalidRowException += grv_InvalidRowException;
                view.CustomRowCellEdit += grv_CustomRowCellEdit;

                // Columns come from the tab's fields, and their filters are then cleared so the
                // grid starts unfiltered.
                grid.CreateColumns(tab);
                view.ClearColumnsFilter();

                view.FocusedRowHandle = DevExpress.XtraGrid.GridControl.NewItemRowHandle;

                // restore grid layout
                if (grid.LayoutManager != null)
                {
                    // If a layout manager exists, the saved layout is restored before EndInit so
                    // it applies within the same initialization.
                    grid.LayoutManager.RestoreLayout(grid.FindForm());
                }

                ((System.ComponentModel.ISupportInitialize)view).EndInit();
                ((System.ComponentModel.ISupportInitialize)grid).EndInit();

                return grid;
            }

            private static void grd_ParentChanged(object sender, EventArgs e)
            {
                var grid = sender as DevExpress.XtraGrid.GridControl;

                if (grid?.Parent == null)
                {
                    return;
                }

                // Setting Anchor replaces the Fill docking set in CreateGrid and leaves a 4-pixel
                // margin that grows with the parent. A 600 by 400 client area gives a 592 by 392
                // grid at (4, 4).
                grid.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                grid.Location = new System.Drawing.Point(4, 4);
                grid.Size = new System.Drawing.Size(grid.Parent.ClientSize.Width - 8, grid.Parent.ClientSize.Height - 8);
            }

            private static void grv_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
            {
                // this fixed the issue ColumnEdit for column is null.
                if (e.RowHandle == DevExpress.XtraGrid.GridControl.AutoFilterRowHandle)
                {
                    // Only the auto-filter row is affected; other rows keep the editor the view
                    // chose for them.
                    e.RepositoryItem = e.Column.ColumnEdit;
                }
            }

            private static void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
            {
                // NoAction suppresses the grid's own error message for a row that fails
                // validation.
                e.ExceptionMode = ExceptionMode.NoAction;
            }
        }

        #endregion
    }
}
