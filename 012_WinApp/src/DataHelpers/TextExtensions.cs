/*
 * Extension wrappers over CollectionHelper, EnumHelper, StringHelper and Convert, plus a Base64 to
 * Image conversion.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

namespace WinApp.DataHelpers
{
    // Extension forms of the string, enum and Base64 helpers.
    public static class TextExtensions
    {
        /// <summary>
        /// The IDs are wrapped in a new List, so the caller gets a list it can change.
        /// </summary>
        public static IList<int> GetIDCollection(this string joinedIDs, char separator = ',') => new List<int>(CollectionHelper.GetIDCollection(joinedIDs, separator));

        public static string GetDescription(this Enum value) => EnumHelper.GetDescription(value);

        public static string RemoveIllegFileNameChars(this string fileName) => StringHelper.RemoveIllegFileNameChars(fileName);

        /// <summary>
        /// Text that is not valid Base64 makes Convert throw FormatException.
        /// </summary>
        public static byte[] FromBase64String(this string base64) => Convert.FromBase64String(base64);

        // The caller disposes the image.
        public static Image Base64ToImage(this string base64)
        {
            using (var stream = new MemoryStream(Convert.FromBase64String(base64)))
            {
                // GDI+ needs the source stream for as long as an image made by Image.FromStream
                // lives. Copying it into a new Bitmap lets the stream be disposed here.
                return new Bitmap(Image.FromStream(stream));
            }
        }
    }
}
