/*
 * Describes an editor tool by its name alone, which the tool group uses for buttons.
 */
namespace PaintDotNet
{
    public class ToolInfo
    {
        public ToolInfo(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
