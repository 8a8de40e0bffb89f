/*
 * Event data carrying a grid FindControl. The parameterless constructor leaves the property null
 * until it is assigned.
 */
using DevExpress.XtraGrid.Controls;
using System;

namespace WinApp.Editors.Controls
{
    public class FindPanelCreatedEventArgs : EventArgs
    {
        public FindPanelCreatedEventArgs()
        {
        }
        public FindPanelCreatedEventArgs(FindControl findControl)
        {
            this.FindControl = findControl;
        }


        public FindControl FindControl { get; set; }
    }
}
