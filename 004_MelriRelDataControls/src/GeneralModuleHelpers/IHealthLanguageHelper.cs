/*
 * Declares one method that supplies the health language form.
 */
using System.Windows.Forms;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public interface IHealthLanguageHelper
    {
        Form GetHealthLanguageForm();
    }
}
