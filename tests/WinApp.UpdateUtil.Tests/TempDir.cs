/*
 * Creates a new folder under the system temp path, named with a dashless GUID so each call is
 * unique, and returns its path; nothing here deletes it.
 */
using System;
using System.IO;

namespace WinApp.UpdateUtil.Tests
{
    internal static class TempDir
    {
        public static string Create()
        {
            string dir = Path.Combine(Path.GetTempPath(), "updateutil-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
