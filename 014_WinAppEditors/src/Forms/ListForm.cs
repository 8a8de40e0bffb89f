using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Forms
{
    // A list screen: a grid of entities that detail forms refresh after they save.
    public class ListForm : BaseForm
    {
        protected virtual object GridDataSource => null;

        // Rebinds the list's grid and focuses the row of the given ID.
        public virtual void BindGridAndFocusRowByID(int id)
        {
            var grid = this.Descendants<BaseGrid>().FirstOrDefault();
            if (grid == null)
                return;
            grid.DataSource = GridDataSource;
            (grid.MainView as GridView)?.FocusRowByID(id);
        }
    }

    public static class ApplicationHelper
    {
        // The open list forms of exactly the given type.
        public static List<ListForm> GetListForms(Type listFormType)
        {
            return Application.OpenForms.OfType<ListForm>().Where(f => f.GetType() == listFormType).ToList();
        }
    }
}
