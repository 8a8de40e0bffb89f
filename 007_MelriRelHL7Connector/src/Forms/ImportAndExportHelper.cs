// Writes records with everything they reference to an XML file and reads them back (object references kept).
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Forms
{
    public static class ImportAndExportHelper
    {
        /// <summary>
        /// PreserveObjectReferences writes a shared object once and refers back to it, so shared
        /// references and cycles among the records survive the round trip.
        /// </summary>
        private static DataContractSerializer CreateSerializer<T>()
        {
            return new DataContractSerializer(typeof(List<T>), new DataContractSerializerSettings { PreserveObjectReferences = true });
        }

        public static void Export<T>(string fileName, List<T> items, Form owner, bool showMessage)
        {
            try
            {
                // File.Create overwrites an existing file of that name.
                using (var stream = File.Create(fileName))
                    CreateSerializer<T>().WriteObject(stream, items ?? new List<T>());
                // A null list is written as an empty one and reported as 0 records.
                if (showMessage)
                    Messager.ShowOk(owner, (items?.Count ?? 0) + " record(s) were exported to " + fileName + ".");
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is SerializationException)
            {
                // Without a message the caught I/O, access or serialization error is rethrown to
                // the caller; other exception types are never caught here.
                if (showMessage)
                    Messager.ShowError(owner, "Exporting failed: " + ex.Message);
                else
                    throw;
            }
        }

        // Item1 is false when the file can't be read as such records.
        public static Tuple<bool, List<T>> Import<T>(string fileName, Form owner, bool showDialog)
        {
            try
            {
                using (var stream = File.OpenRead(fileName))
                    return Tuple.Create(true, (List<T>)CreateSerializer<T>().ReadObject(stream));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is SerializationException || ex is System.Xml.XmlException)
            {
                if (showDialog)
                    Messager.ShowError(owner, "The file can't be imported: " + ex.Message);
                // When reading fails the result is (false, null), with the error shown only if
                // showDialog is set.
                return Tuple.Create(false, (List<T>)null);
            }
        }
    }
}
