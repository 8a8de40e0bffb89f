using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace WinApp.UICommon
{
    // The client's quick-add forms: per picker control type, the factory of the form that adds a new entry from the find dialog.
    public interface IQuickAddHelper
    {
        IDictionary<Type, Func<Form>> GetQuickAddForms();
    }
}
