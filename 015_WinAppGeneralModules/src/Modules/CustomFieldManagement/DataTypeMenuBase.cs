/*
 * Builds a popup menu of data types from the list that subclasses return through Menus, where FID
 * holds each entry's parent ID. Entries with children become sub-menus and the rest become
 * buttons, each tagged with its data-type ID. GetBarItems flattens the built menu into one list of
 * buttons and sub-menus. The menu is built only by the constructor that takes a container.
 */
using DevExpress.XtraBars;



using System.Collections.Generic;
using WinApp.Objects;
using System;
using System.ComponentModel;
using WinApp.Editors;
using System.Linq;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.DataHelpers;
using WinApp.GeneralModules.Modules.MultimediaManagement;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    [ToolboxItem(false)]
    public abstract class DataTypeMenuBase : PopupMenu
    {
        private readonly System.ComponentModel.IContainer components;
        public bool DesignMode
        {
            get { return DesignHelper.IsDesignMode(); }
        }

        public string GetDataTypeShownName(int dataTypeID)
        {
            // Yields null when the service has no property for the data type.
            return L.Get<ICustomFieldService>().GetPropertyByDataType(dataTypeID)?.DataTypeID?.Name;
        }

        private readonly IList<BarItem> _items = new List<BarItem>();

        /// <summary>
        /// _items persists between calls and duplicates are skipped, so repeated calls return the
        /// same list.
        /// </summary>
        public IList<BarItem> GetBarItems()
        {
            GetBarItems(this.LinksPersistInfo);
            return _items;
        }

        protected DataTypeMenuBase()
        {
        }

        protected DataTypeMenuBase(System.ComponentModel.IContainer container)
        {
            InitializeComponent();
            container.Add(this);
        }

        protected virtual List<ID2Name> Menus
        {
            get { return null; }
        }

        /// <summary>
        /// Null or empty Menus leaves the menu blank in every case. If no entry has FID 0, all
        /// entries are treated as top level. Only two levels are built.
        /// </summary>
        protected void InitializeComponent()
        {
            if (!DesignMode && Menus == null || (Menus?.Count ?? 0) == 0)
                return;

            var firstLevelMenus = from m in Menus
                                  where m.FID == 0
                                  orderby m.ID
                                  select m;

            if (!firstLevelMenus.Any())
                firstLevelMenus = from m in Menus orderby m.ID select m;

            foreach (var menu in firstLevelMenus)
            {
                if(!Menus.Any(m => m.FID == menu.ID))
                {
                    CustomFieldDataTypeBarButtonItem barItem = CreateBarButtonItem(menu);
                    LinksPersistInfo.Add(new LinkPersistInfo(barItem));
                }
                else
                {
                    var customFileMenu = new CustomFieldDataTypeBarSubItem();
                    customFileMenu.Caption = menu.Name;
                    customFileMenu.Id = menu.ID;
                    customFileMenu.Name = "mnu" + menu.Name.Replace(" ", string.Empty);
                    customFileMenu.DataTypeID = menu.ID;
                    LinksPersistInfo.Add(new LinkPersistInfo(customFileMenu));

                    //第二层
                    var menus = Menus.Where(m => m.FID == menu.ID).OrderBy(m => m.ID);
                    foreach (var secondmenu in menus)
                    {
                        CustomFieldDataTypeBarButtonItem barItem = CreateBarButtonItem(secondmenu);
                        customFileMenu.LinksPersistInfo.Add(new LinkPersistInfo(barItem));
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region misc
        /// <summary>
        /// The name drops spaces, so "Date Time" becomes "mnuDateTime". Id and DataTypeID both take
        /// the entry's ID.
        /// </summary>
        private static CustomFieldDataTypeBarButtonItem CreateBarButtonItem(ID2Name id2Name)
        {
            var barItem = new CustomFieldDataTypeBarButtonItem();
            barItem.Caption = id2Name.Name;
            barItem.Id = id2Name.ID;
            barItem.Name = "mnu" + id2Name.Name.Replace(" ", string.Empty);
            barItem.DataTypeID = id2Name.ID;
            return barItem;
        }

        /// <summary>
        /// Walks the links depth-first, adding each sub-menu before the items inside it.
        /// </summary>
        private void GetBarItems(LinksInfo lpi)
        {
            System.Collections.IEnumerator ie = lpi.GetEnumerator();
            while (ie.MoveNext())
            {
                LinkPersistInfo lp = ie.Current as LinkPersistInfo;
                if (lp.Item is BarButtonItem)
                {
                    if (!_items.Contains(lp.Item))
                        _items.Add(lp.Item);
                }
                else if (lp.Item is BarSubItem)
                {
                    BarSubItem m = lp.Item as BarSubItem;
                    if (!_items.Contains(m))
                        _items.Add(m);
                    GetBarItems(m.LinksPersistInfo);
                }
            }
        }
        #endregion
    }



}
