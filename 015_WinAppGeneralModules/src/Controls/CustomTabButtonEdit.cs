/*
 * A button editor that lists the custom tabs of one custom entity type and display way, and
 * resolves a typed code to a single tab. Both the list and the lookup depend on the values stored
 * by SetType.
 */
using System.ComponentModel;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Modules.CustomFieldManagement;

namespace WinApp.GeneralModules.Controls {
    [ToolboxItem(true)]
    public class CustomTabButtonEdit : BaseButtonEdit {

        private int _customEntityTypeID;

        private CustomTabDisplayWay _displayWay;

        public void SetType(int customEntityTypeID) {
            this._customEntityTypeID = customEntityTypeID;
        }

        /// <summary>
        /// The single-argument overload only replaces the entity type, so any display way set
        /// earlier stays. Until this overload is called, the display way is the enum's default
        /// value.
        /// </summary>
        public void SetType(int customEntityTypeID, CustomTabDisplayWay displayWay) {
            this.SetType(customEntityTypeID);
            this._displayWay = displayWay;
        }

        protected override object DataSource {
            get {
                return CustomTabList.GetList(this._customEntityTypeID, this._displayWay);
            }
        }

        /// <summary>
        /// The lookup matches on the entity type and the code only; the display way is not used
        /// here.
        /// </summary>
        protected override INameCodeEntity DoGetEntity(string code) {
            return CustomTabDAO.GetSingleByCode(this._customEntityTypeID, code);
        }
    }
}
