/*
 * A diagnosis-code form of the code/description popup container, with no members of its own.
 */
using MelriRel.DataAccess.Entities;
namespace MelriRel.DataControls
{
    public class DiagnosisCodePopupContainerControl : CodeDescriptionPopupContainerControl
    {
    }
}
