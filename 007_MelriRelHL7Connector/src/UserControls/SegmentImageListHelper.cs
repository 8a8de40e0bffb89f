// Icons of the segment trees: one for a segment, one for a segment group.
using System.Drawing;
using DevExpress.Utils;
using HL7Lib;

namespace MelriRel.HL7Connector.UserControls
{
    public static class SegmentImageListHelper
    {
        public static ImageCollection GetSegmentStateImageList()
        {
            var images = new ImageCollection();
            images.Images.Add(Properties.Resources.segment);
            images.Images.Add(Properties.Resources.segment_group);
            return images;
        }

        public static int GetSegmentImageIndex(HL7SegmentType type)
        {
            return type == HL7SegmentType.SegmentGroup ? 1 : 0;
        }
    }
}
