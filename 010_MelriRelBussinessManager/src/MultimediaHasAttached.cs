// MelriRel's answer to the multimedia module's IMultimediaHasAttached (bound in BussinessManagerNinjectModule).
using WinApp.GeneralModules.Interfaces;

namespace MelriRel.BussinessManager
{
    public class MultimediaHasAttached : IMultimediaHasAttached
    {
    }
}
