/*
 * Detail form contract with a single command to return to the list.
 */
using System.Collections.Generic;

namespace WinApp.Editors.Forms
{
    public interface IDetailOperation
    {
        void IList();
    }
}
