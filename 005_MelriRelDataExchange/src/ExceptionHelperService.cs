// The exception handler the web actions (Updox, MeldRx) get from the container: the application's own handling of a caught exception.
using System;

namespace WinApp.DataHelpers
{
    public interface IExceptionHelper
    {
        void HandleCatched(Exception ex);
    }

    public class ExceptionHelperService : IExceptionHelper
    {
        public void HandleCatched(Exception ex) => WinApp.UICommon.ExceptionHelper.HandleCatched(ex);
    }
}
