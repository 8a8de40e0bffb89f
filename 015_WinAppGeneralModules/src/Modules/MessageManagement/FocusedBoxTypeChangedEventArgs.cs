/*
 * Carries a message box type and an optional folder ID, both set only by the constructor, so an
 * event handler gets them together when the focused box changes.
 */
using System;

using WinApp.GeneralModules.DataAccess.Enums;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public class FocusedBoxTypeChangedEventArgs : EventArgs
    {
        #region Properties

        public MessageBoxType BoxType { get; private set; }
        public int? FolderID { get; private set; }

        #endregion

        #region Constructors

        public FocusedBoxTypeChangedEventArgs(MessageBoxType boxType, int? folderID)
        {
            BoxType = boxType;
            FolderID = folderID;
        }

        #endregion
    }
}
