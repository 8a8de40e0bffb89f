/*
 * Pair of nullable media IDs held by the browse editor: the one loaded with the record and the one
 * picked since.
 */
namespace WinApp.GeneralModules.Controls
{
    public sealed class MultimediaData
    {
        public MultimediaData(int? originalMultimediaID, int? updatedMultimediaID)
        {
            OriginalMultimediaID = originalMultimediaID;
            UpdatedMultimediaID = updatedMultimediaID;
        }

        public int? OriginalMultimediaID { get; set; }
        public int? UpdatedMultimediaID { get; set; }
    }
}
