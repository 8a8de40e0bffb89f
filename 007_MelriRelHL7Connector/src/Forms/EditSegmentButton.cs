/*
 * A DevExpress button whose Image property always reports the same edit icon.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using WinApp.Resources;
namespace MelriRel.HL7Connector.Forms
{
    public class EditSegmentButton : SimpleButton
    {
        public override Image Image
        {
            // Reads return this icon even after a different image is assigned through the setter.
            get { return ImageResources.edit_16; }
            set { base.Image = value; }
        }
    }
}
