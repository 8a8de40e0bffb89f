/*
 * Wraps one incoming HL7 file for processing. Construction copies the file to a randomly prefixed
 * name under the common application data folder, deletes the original and reads the message text,
 * so the source folder no longer holds it. The temp copy is later moved either to the connection's
 * archive directory or to its error directory. Both move methods delete the temp copy after
 * copying and route exceptions to the shared handler. The parsed message and its type are resolved
 * from the stored text through HL7MessageType.GetMessageType.
 */
using System;
using System.IO;
using HL7Lib.Base;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Interfaces;
using WinApp;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess;
using WinApp.UICommon;


namespace MelriRel.HL7Connector.Core
{
    public class HL7File : IHL7File
    {
        public string TempPath { get; }
        /// <summary>
        /// Generated once per instance and stays the same for the object's lifetime.
        /// </summary>
        public Guid FileID { get; } = Guid.NewGuid();
        public string OriginPath { get; }
        private readonly string _message = string.Empty;
        private readonly bool _tupleInitialized = false;

        public HL7File(string originPath)
        {
            string tempPath =
                Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                    GetPathWithRandomPrefix(originPath));
            // Copy-then-delete rather than move. If the copy throws, the original stays in place
            // and the constructor fails.
            File.Copy(originPath, tempPath);
            IOHelper.DeleteFile(originPath);

            OriginPath = originPath;
            TempPath = tempPath;

            _message = HL7Message.GetMessage(tempPath);
        }

        /// <summary>
        /// Cached after the first successful computation, so repeated calls return the same archive
        /// path even if the directory contents change later.
        /// </summary>
        private string _archivedPath = string.Empty;
        public string GetArchivedPath(HL7Connection connection)
        {
            try
            {
                if (!StringHelper.IsBlank(_archivedPath))
                {
                    return _archivedPath;
                }
                if (TempPath != null && File.Exists(TempPath))
                {
                    IOHelper.CreateDirectory(Path.GetDirectoryName(connection.ArchiveDirectory));
                    IOHelper.CreateDirectory(connection.ArchiveDirectory);

                    string targetArchivedPath = Path.Combine(connection.ArchiveDirectory,
                        Path.GetFileName(OriginPath));

                    // A name clash gets a timestamp suffix appended after the full original file
                    // name, including its extension.
                    if (File.Exists(targetArchivedPath))
                    {
                        _archivedPath = Path.Combine(connection.ArchiveDirectory,
                            Path.GetFileName(OriginPath) + "_" + DateTime.Now.ToString("yyyMMddHHmmss"));
                    }
                    else
                    {
                        _archivedPath = targetArchivedPath;
                    }
                    return _archivedPath;
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
            // Returned when the temp file no longer exists or an exception was handled.
            return string.Empty;
        }

        public void MoveTempFileToArchive(HL7Connection connection, IHL7JobLogger logger)
        {
            try
            {
                if (TempPath != null && File.Exists(TempPath))
                {
                    // The archive path is computed here, so GetArchivedPath has already created
                    // the directories by the time the copy runs.
                    File.Copy(TempPath,
                        GetArchivedPath(connection));
                    IOHelper.DeleteFile(TempPath);
                    logger?.LogArchive(OriginPath, connection.ArchiveDirectory, connection.Name);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
        }


        public void MoveTempFileToError(HL7Connection connection, string errorMessage, IHL7JobLogger logger)
        {
            try
            {
                if (connection != null && TempPath != null && File.Exists(TempPath))
                {
                    IOHelper.CreateDirectory(Path.GetDirectoryName(connection.ErrorDirectory));
                    IOHelper.CreateDirectory(connection.ErrorDirectory);

                    string targetErrorPath = Path.Combine(connection.ErrorDirectory, Path.GetFileName(OriginPath));

                    // Clashes in the error directory are resolved with an 8-hex-character random
                    // prefix rather than a timestamp.
                    if (File.Exists(targetErrorPath))
                    {
                        string renamedPath = Path.Combine(connection.ErrorDirectory,
                            GetPathWithRandomPrefix(OriginPath));
                        File.Copy(TempPath, renamedPath);
                    }
                    else
                    {
                        File.Copy(TempPath, targetErrorPath);
                    }
                    IOHelper.DeleteFile(TempPath);
                    logger?.LogError(OriginPath, connection.ErrorDirectory, errorMessage, connection.Name);
                }
            }
            catch (Exception ex)
            {
                ExceptionHelper.HandleCatched(ex);
            }
        }

        private Tuple<HL7MessageType, BelneTorHL7Message> _tuple = null;

        /// <summary>
        /// Both properties call InitTuple, which parses _message. If GetMessageType yields null,
        /// the null-conditional access returns null here.
        /// </summary>
        public BelneTorHL7Message Message
        {
            get
            {
                if (_tupleInitialized) { return _tuple?.Item2; }
                InitTuple();
                return _tuple?.Item2;
            }
        }

        public HL7MessageType MessageType
        {
            get
            {
                if (_tupleInitialized) { return _tuple?.Item1; }
                InitTuple();
                return _tuple?.Item1;
            }
        }

        private void InitTuple() => _tuple = HL7MessageType.GetMessageType(_message);

        /// <summary>
        /// Produces an underscore, the first 8 hex digits of a fresh GUID, another underscore, and
        /// the original file name without its directory.
        /// </summary>
        private static string GetPathWithRandomPrefix(string path) => "_" + Guid.NewGuid().ToString("N").Substring(0, 8) + "_" + Path.GetFileName(path);
    }
}
