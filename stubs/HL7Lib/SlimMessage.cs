// Stands in for HL7Lib (not served by any registry): splits a file's text into its messages.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace HL7Lib
{
    public class SlimMessage
    {
        public StringBuilder Message { get; } = new StringBuilder();

        // A message begins at each MSH segment; lines before the first MSH form a message of their own.
        public static IList<SlimMessage> GetSplittedMessages(string text)
        {
            var messages = new List<SlimMessage>();
            foreach (string line in (text ?? string.Empty).Split('\r', '\n').Where(x => x.Trim().Length > 0))
            {
                if (messages.Count == 0 || line.StartsWith("MSH"))
                {
                    messages.Add(new SlimMessage());
                }
                messages[messages.Count - 1].Message.Append(line).Append('\r');
            }
            return messages;
        }

        // name_0001.ext, name_0002.ext, ... in the file's folder: the first that does not exist yet.
        public static string GetSplittedPath(string path)
        {
            string folder = Path.GetDirectoryName(path) ?? string.Empty;
            string name = Path.GetFileNameWithoutExtension(path);
            string extension = Path.GetExtension(path);
            for (int i = 1; ; i++)
            {
                string splitted = Path.Combine(folder, name + "_" + i.ToString("D4") + extension);
                if (!File.Exists(splitted))
                {
                    return splitted;
                }
            }
        }
    }
}
