/*
 * A ribbon group named ToolConfigGroup, captioned Tool Settings, created without items.
 */
namespace PaintDotNet.Menus
{
    public class ToolConfigPageGroup
        : PdnPageGroup
    {
        public ToolConfigPageGroup()
        {
            this.Name = "ToolConfigGroup";
            this.Text = "Tool Settings";
        }
    }
}
