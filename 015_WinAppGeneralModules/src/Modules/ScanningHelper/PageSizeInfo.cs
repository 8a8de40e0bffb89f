/*
 * Pairs a display name with a short numeric page size value.
 */
namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    internal class PageSizeInfo
    {
        #region Properties

        public string Name { get; set; }
        public short Value { get; set; }

        #endregion
    }
}
