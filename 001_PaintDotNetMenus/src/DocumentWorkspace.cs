using System.Drawing;

namespace PaintDotNet
{
    // An open image with its file, selection and history.
    public class DocumentWorkspace
    {
        // The tools are the editor's own; none are part of these menus.
        public static ToolInfo[] ToolInfos { get; } = new ToolInfo[0];

        public DocumentWorkspace(Image image, string filePath)
        {
            this.Image = image;
            this.FilePath = filePath;
        }

        public Image Image { get; private set; }
        public string FilePath { get; private set; }
        public Selection Selection { get; } = new Selection();
        public HistoryStack History { get; } = new HistoryStack();

        public void DoSaveImage()
        {
            this.Image.Save(this.FilePath);
        }
    }
}
