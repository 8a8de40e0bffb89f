using System.Linq;
using System.Windows.Forms;
using MelriRel.DataControls.GeneralModuleHelpers;
using WinApp.GeneralModules.DataAccess.BizEntities;
using Xunit;

namespace MelriRel.DataControls.Tests
{
    public class CustomFieldTests
    {
        [Fact]
        public void EachCustomFieldKindBuildsItsOwnEditor()
        {
            var helper = new BelneTorCustomFieldHelper();
            // The first 18 factories must each have a distinct DataTypeID, since the editor is
            // chosen by that ID.
            var kinds = BelneTorCustomFieldProp.BelneTorFactories.Take(18).Select(f => f()).ToList();
            Assert.Equal(kinds.Count, kinds.Select(k => (int)k.DataTypeID).Distinct().Count());
            foreach (var kind in kinds)
            {
                var field = new SlimCustomTabField { ID = 1, Name = kind.Name, DataTypeID = (int)kind.DataTypeID };
                using (Control control = helper.CreateControl(field))
                {
                    Assert.IsType(kind.ControlType, control);
                    // The control type must map back to the same property kind, or saved values
                    // would be read by the wrong kind.
                    Assert.Same(kind.GetType(), helper.GetPropertyByControlType(control.GetType()).GetType());
                }
                Assert.NotNull(helper.Create_RI_Editor(field));
            }
        }
    }
}

namespace MelriRel.DataControls.Tests
{
    using MelriRel.DataAccess.Enums;

    public class EthnicityTests
    {
        [Fact]
        public void EthnicityBoxesRoundTripAndANewControlReadsUnknown()
        {
            using (var control = new EthnicityControl())
            {
                // Assert.Same: the getter returns the HispanicType instance that was set, and a
                // new control starts at Unknown.
                Assert.Same(HispanicType.Unknown, control.Ethnicity);
                foreach (var value in new[] { HispanicType.Hispanic, HispanicType.NonHispanic, HispanicType.Declined, HispanicType.Unknown })
                {
                    control.Ethnicity = value;
                    Assert.Same(value, control.Ethnicity);
                }
            }
        }
    }
}
