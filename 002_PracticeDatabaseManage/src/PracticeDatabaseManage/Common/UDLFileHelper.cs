/*
 * Reads and writes OLE DB .udl files, where the connection string sits on the third line. SaveFile
 * writes the same two header lines that GetConnectionString skips.
 */
using System.IO;


namespace PracticeDatabaseManage.Common
{
    public static class UDLFileHelper
    {
        public static string GetConnectionString(string filePath)
        {
            using (StreamReader reader = new StreamReader(filePath))
            {
                reader.ReadLine();
                reader.ReadLine();
                // ReadLine returns null at the end of the stream, so a file with fewer than three
                // lines yields null.
                return reader.ReadLine();
            }
        }

        public static void SaveFile(string filePath, string connString)
        {
            using (StreamWriter writer = new StreamWriter(filePath))
            {
                writer.WriteLine("[oledb]");
                writer.WriteLine("; Everything after this line is an OLE DB initstring");
                writer.WriteLine(connString);
            }
        }               
    }
}
