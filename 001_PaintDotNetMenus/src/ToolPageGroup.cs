/*
 * A ribbon group named ToolGroup that gets one button per tool from SetTools.
 */
namespace PaintDotNet.Menus
{
    public class ToolPageGroup
        : PdnPageGroup
    {
        public ToolPageGroup()
        {
            this.Name = "ToolGroup";
            this.Text = "Tools";
        }

        /// <summary>
        /// Appends without clearing the group, so a second call adds the tools' buttons again.
        /// </summary>
        public void SetTools(ToolInfo[] toolInfos)
        {
            foreach (ToolInfo toolInfo in toolInfos)
            {
                this.ItemLinks.Add(new PdnBarButtonItem { Name = toolInfo.Name, Caption = toolInfo.Name });
            }
        }
    }
}
