/*
 * Holds a file path together with HTML content, set through the constructor or the properties.
 */
namespace WinApp.Objects
{
  public class FilePathHtml
  {
    public string FilePath { get; set; }

    public string Html { get; set; }

    public FilePathHtml()
    {}

    public FilePathHtml(string filePath, string html)
    {
      FilePath = filePath;
      Html = html;
    }
  }
}
