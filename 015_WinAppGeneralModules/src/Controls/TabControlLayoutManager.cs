/*
 * Saves and restores the page order of a DragDropTabControl in an XML file named from the control
 * name and the form. SaveLayout writes each page's index and name when IsLayoutToBeSaved is set.
 * RestoreLayout reads that list, moves each named page toward its saved index and then selects the
 * first page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using DevExpress.XtraTab;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;

namespace WinApp.GeneralModules.Controls
{
    internal class TabControlLayoutManager : LayoutManagerBase
    {
        private readonly DragDropTabControl _tabControl;

        public TabControlLayoutManager(DragDropTabControl tabControl)
        {
            _tabControl = tabControl;
        }

        public override void RestoreLayout(Form frm)
        {
            // CanBeRestoredCore from the base decides whether restore runs at all.
            if (!CanBeRestoredCore(_tabControl)) return;

            var xmlLayouts = TabControlLayoutData.GetXmlLayouts(GetCompressedMD5FileName(_tabControl.Name, frm, false));
            if (xmlLayouts == null) return;

            foreach (var idName in xmlLayouts)
            {
                // Pages are matched by Name, so entries for pages that no longer exist are
                // skipped.
                var tabPage = _tabControl.TabPages.FirstOrDefault(c => c.Name == idName.TabPageName);

                // Saved indexes from 0 up to and including the current page count pass this check.
                if (tabPage != null && idName.ID >= 0 && idName.ID <= _tabControl.TabPages.Count)
                {
                    var oldIndex = FindTabPageIndex(tabPage.Name);
                    if (idName.ID != oldIndex)
                    {
                        // Entries are applied in saved order, so each move works on the positions
                        // left by the earlier ones.
                        if (idName.ID > oldIndex)
                            _tabControl.TabPages.Move(idName.ID + 1, tabPage);
                        else
                            _tabControl.TabPages.Move(idName.ID, tabPage);
                    }
                }
            }

            _tabControl.SelectedTabPageIndex = 0;
        }

        public override void SaveLayout(Form frm)
        {
            if (_tabControl == null || !_tabControl.IsLayoutToBeSaved) return;

            var layoutFilePath = GetCompressedMD5FileName(_tabControl.Name, frm, false);
            // A blank file name gives no place to save, so nothing is written.
            if (StringHelper.IsBlank(layoutFilePath)) return;

            var tabPageLayouts = new List<TabControlLayoutData>();

            for (var i = 0; i < _tabControl.TabPages.Count; i++)
            {
                var idName = new TabControlLayoutData(i, _tabControl.TabPages[i].Name);
                tabPageLayouts.Add(idName);
            }

            // FileMode.Create overwrites an earlier layout file; errors go through the base
            // TryCatch.
            TryCatch(() =>
            {
                var dcSerializer = new DataContractSerializer(typeof(List<TabControlLayoutData>));
                using (var fs = new FileStream(layoutFilePath, FileMode.Create))
                    dcSerializer.WriteObject(fs, tabPageLayouts);
            });
        }

        private int FindTabPageIndex(string pageName)
        {
            for (var i = 0; i < _tabControl.TabPages.Count; i++)
            {
                if (_tabControl.TabPages[i].Name == pageName) return i;
            }
            return -1;
        }
    }
}
