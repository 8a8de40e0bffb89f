/*
 * Builds the data type menu items from the custom field properties. Each group becomes a top-level
 * item with FID 0, and each data type becomes a child whose FID is its group ID. A menu built for
 * the review system keeps only a fixed subset of those children.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.Objects;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public class MelriRelDataTypeMenu : DataTypeMenuBase
    {
        private readonly bool _isReviewSystem;

        public MelriRelDataTypeMenu(IContainer container, bool isReviewSystem)
        {
            InitializeComponent();
            _isReviewSystem = isReviewSystem;
            // The menu joins the container only when one is given.
            container?.Add(this);
        }

        protected override List<ID2Name> Menus
        {
            get
            {
                var re = CustomFieldPropBase.ToHierarchical<ID2Name>(ConvertItem, ConvertGroup);
                if (!_isReviewSystem) return re;
                // The top-level group items have FID 0, so this filter drops them too. What
                // remains is at most four children of group 100, with no parent entry.
                re = re.Where(m => m.FID == 100 && (m.ID == 1 || m.ID == 3 || m.ID == 8 || m.ID == 9)).ToList();
                return re;
            }
        }

        private ID2Name ConvertGroup(CustomFieldPropBase group)
        {
            return new ID2Name { ID = group.GroupID, FID = 0, Name = group.GroupName };
        }

        private ID2Name ConvertItem(CustomFieldPropBase type)
        {
            return new ID2Name { ID = (int)type.DataTypeID, FID = type.GroupID, Name = type.Name };
        }
    }
}
