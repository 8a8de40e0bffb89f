/*
 * Main window contract covering initialization, permission checks, menu and toolbar visibility,
 * opening and closing a practice, database backup, and client bounds.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WinApp.Editors.Forms
{
    public interface IMainForm : IWin32Window
    {
        void Initialize();
        void CheckPermissions();
        void SetMenuToolbarVisibility(bool visible);
        void OpenPractice();
        void ClosePractice();
        void BackupDatabase();
        Rectangle GetClientBounds();
    }
}
