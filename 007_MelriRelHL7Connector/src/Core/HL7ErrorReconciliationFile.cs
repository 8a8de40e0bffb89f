/*
 * Wraps an HL7 file picked up for error reconciliation as an IHL7File whose origin and temp paths
 * are the same file on disk. The constructor reads the message text and classifies the file name.
 * A name ending in _Partial_ plus 10 to 16 digits before the extension is treated as partial. A
 * partial file counts as having its original when another file in the same directory has the name
 * that the partial name extends. Message and MessageType are parsed from the stored text when they
 * are read. MoveToArchiveDirectory copies the file into the connection's archive directory,
 * deletes the source and logs; the nested helper builds partial names and maps them back to
 * original names.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.HL7Connector.Logs;
using WinApp;
using WinApp.DataHelpers;
using WinApp.UICommon;
using MelriRel.BussinessManager.Properties;
using WinApp.DataAccess.Connection;

namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Indicates the type about the HL7 file name for error reconciliation.
    /// </summary>
    public enum ErrorReconFileNameType
    {
        /// <summary>
        /// The file name aren't partial, but original. For example,
        /// A01.HL7.
        /// </summary>
        OriginalFileName,
        /// <summary>
        /// The file name is partial. For example,
        /// A01_Partial_80177993434.HL7.
        /// </summary>
        ContainsPartialAndOriginalFileExists,
        /// <summary>
        /// The file name is partial. For example,
        /// A01.HL7.
        /// </summary>
        ContainsPartialButOriginalFileRemoved
    }

    /// <summary>
    /// Presents an error-reconciliation HL7 file through IHL7File and works on the file in place,
    /// with no separate temporary copy.
    /// </summary>
    public class HL7ErrorReconciliationFile : IHL7File
    {
        #region Member Field 
        /// <summary>
        /// Full path given to the constructor; OriginPath and TempPath both return it, and every
        /// file operation in this class acts on it.
        /// </summary>
        private readonly string _hl7OriginalPath;
        /// <summary>
        /// Keeps the enum default, OriginalFileName, when the constructor finds no file at the
        /// path.
        /// </summary>
        private readonly ErrorReconFileNameType _fileType;
        #endregion

        #region IHL7File Members

        public string OriginPath
        {
            get { return _hl7OriginalPath; }
        }

        public string TempPath
        {
            get { return _hl7OriginalPath; }
        }

        /// <summary>
        /// A new GUID is generated for each instance, so two objects for the same path have
        /// different IDs.
        /// </summary>
        public Guid FileID { get; } = Guid.NewGuid();

        #region Message

        /// <summary>
        /// Raw message text read in the constructor; stays empty when no file existed at
        /// construction.
        /// </summary>
        private readonly string _message = string.Empty;
        private readonly bool _tupleInited = false;
        private Tuple<HL7MessageType, BelneTorHL7Message> _tuple = null;

        /// <summary>
        /// Returns the parsed message, which is the second item of the pair InitTuple builds from
        /// the stored text, or null when no pair is produced.
        /// </summary>
        public BelneTorHL7Message Message
        {
            get
            {
                if (_tupleInited)
                    return _tuple == null ? null : _tuple.Item2;
                else
                {
                    InitTuple();
                    return _tuple == null ? null : _tuple.Item2;
                }
            }
        }
        #endregion

        #region MessageType
        /// <summary>
        /// Returns the first item of the same pair as Message, or null when no pair is produced.
        /// </summary>
        public HL7MessageType MessageType
        {
            get
            {
                if (_tupleInited)
                    return _tuple == null ? null : _tuple.Item1;
                else
                {
                    InitTuple();
                    return _tuple == null ? null : _tuple.Item1;
                }
            }
        }
        #endregion

        #endregion

        #region IHL7File MoveHL7Files

        public ErrorReconFileNameType FileType
        {
            get { return _fileType; }
        }

        #endregion

        /// <summary>
        /// The message is read and the name classified only if the file exists now; a file created
        /// later at the same path is not picked up by this instance.
        /// </summary>
        public HL7ErrorReconciliationFile(string hl7OriginPath)
        {
            _hl7OriginalPath = hl7OriginPath;

            if (File.Exists(hl7OriginPath))
            {
                _message = HL7Lib.Base.HL7Message.GetMessage(hl7OriginPath);
                _fileType = GetFileType(hl7OriginPath);
            }
        }

        /// <summary>
        /// Always returns an empty string for this file type.
        /// </summary>
        public string GetArchivedPath(HL7Connection connection)
        {
            return string.Empty;
        }

        /// <summary>
        /// Has an empty body; archiving for this type is done by MoveToArchiveDirectory.
        /// </summary>
        public void MoveTempFileToArchive(HL7Connection connection, IHL7JobLogger logger)
        {
            
        }

        /// <summary>
        /// Has an empty body, so the file stays where it is.
        /// </summary>
        public void MoveTempFileToError(HL7Connection connection, string errorMessage, IHL7JobLogger logger)
        {
            
        }

        public void MoveToArchiveDirectory(HL7Connection connection)
        {
            try
            {
                // A null connection or a missing source file makes the method do nothing.
                if (connection != null && File.Exists(_hl7OriginalPath))
                {
                    // The archive directory's parent is created first, then the directory itself.
                    IOHelper.CreateDirectory(Path.GetDirectoryName(connection.ArchiveDirectory));
                    IOHelper.CreateDirectory(connection.ArchiveDirectory);

                    string destPath = Path.Combine(connection.ArchiveDirectory, Path.GetFileName(_hl7OriginalPath));

                    // File.Copy here does not overwrite, so a name clash gets a prefix of
                    // underscore, 32-hex-digit GUID and underscore. For example, if
                    // D:\Arch\A01.HL7 already exists, the source A01.HL7 is copied to
                    // D:\Arch\_<guid>_A01.HL7 instead.
                    if (File.Exists(destPath))
                    {
                        string appendGUIDDestPath = Path.Combine(connection.ArchiveDirectory, "_" + Guid.NewGuid().ToString("N") + "_" + Path.GetFileName(_hl7OriginalPath));
                        File.Copy(_hl7OriginalPath, appendGUIDDestPath);
                    }
                    else
                    {
                        File.Copy(_hl7OriginalPath, destPath);
                    }


                    // The source is deleted only after a copy succeeded, because a throwing copy
                    // jumps to the catch and leaves the source in place.
                    IOHelper.DeleteFile(_hl7OriginalPath);

                    // Logs the message.
                    var logger = new HL7JobLogger(true, ConfigHelper.ConnString);
                    logger.Log(_hl7OriginalPath + " was archived.", connection.Name);
                }
            }
            catch (Exception e)
            {
                // Any failure, including one raised while logging, is passed to ExceptionHelper
                // and not rethrown.
                ExceptionHelper.HandleCatched(e);
            }
        }

        public string GeneratePartialFilePath()
        {
            return HL7FileNameHelper.GeneratePartialFilePath(_hl7OriginalPath);
        }

        public string GetOriginalFilePath()
        {
            return HL7FileNameHelper.GetOriginalFilePath(_hl7OriginalPath);
        }

        /// <summary>
        /// Rebuilds _tuple from _message through HL7MessageType.GetMessageType; the Message and
        /// MessageType getters call it before reading the pair.
        /// </summary>
        private void InitTuple()
        {
            this._tuple = HL7MessageType.GetMessageType(this._message);
        }

        /// <summary>
        /// Tests the existing-original case first; a name that is not partial fails both helper
        /// checks and falls through to OriginalFileName.
        /// </summary>
        private static ErrorReconFileNameType GetFileType(string path)
        {
            if (HL7FileNameHelper.IsPartialFileAndExistsOriginalFile(path))
            {
                return ErrorReconFileNameType.ContainsPartialAndOriginalFileExists;
            }
            else if (HL7FileNameHelper.IsPartialFileAndDoesNotExistOriginalFile(path))
            {
                return ErrorReconFileNameType.ContainsPartialButOriginalFileRemoved;
            }
            else
            {
                return ErrorReconFileNameType.OriginalFileName;
            }
        }


        /// <summary>
        /// Implements all methods about the HL7 file name operations.
        /// </summary>
        private static class HL7FileNameHelper
        {
            /// <summary>
            /// Inserts _Partial_ and a ten-digit MMddHHmmss local timestamp before the extension,
            /// in the same directory. For example, C:\In\A01.HL7 becomes C:\In\A01_Partial_ plus
            /// ten digits and .HL7, which fits the 10-to-16-digit pattern used below.
            /// </summary>
            public static string GeneratePartialFilePath(string path)
            {
                string partialFileName = Path.Combine(Path.GetFileNameWithoutExtension(path) + "_Partial_")
                                    +
                                    DateTime.Now.ToString("MMddHHmmss") + Path.GetExtension(path);
                return Path.Combine(Path.GetDirectoryName(path), partialFileName);
            }

            /// <summary>
            /// Gets the original file path pointed by the specified partial file path.
            /// </summary>
            /// <param name="partialFilePath">The partial file path.</param>
            /// <returns>If found, returns the original file path; otherwise, an empty string."</returns>
            public static string GetOriginalFilePath(string partialFilePath)
            {
                // Uses the pattern to match the original file name.
                var pattern = GetPartialFileNamePattern(partialFilePath, false);

                // Matches on the file name only. The fileName group takes the run of word, hyphen,
                // dot and space characters before the final _Partial_ and its digits, so
                // A01_Partial_ plus ten digits and .HL7 yields A01 and returns A01.HL7 in the same
                // directory.
                var match = Regex.Match(Path.GetFileName(partialFilePath), pattern);

                if (match.Success)
                {
                    return Path.Combine(Path.GetDirectoryName(partialFilePath),
                                        match.Groups["fileName"]?.Value + Path.GetExtension(partialFilePath));
                }

                return string.Empty;
            }

            /// <summary>
            /// Checks if the specified path is a partial HL7 file and the original HL7 file exists.
            /// </summary>
            /// <param name="path">The specified path.</param>
            /// <returns>ture if the specified path is a partial HL7 file and the original HL7 file exists</returns>
            public static bool IsPartialFileAndExistsOriginalFile(string path)
            {
                // The path must first match the generic partial pattern. Each file in its
                // directory is then tried as the original by building the exact pattern from that
                // file's own name; for A01_Partial_ plus digits .HL7, a sibling named A01.HL7
                // matches. The partial file never matches its own pattern, because that would need
                // _Partial_ to appear twice.
                if (IsPartialFile(path, false))
                {
                    var directory = Path.GetDirectoryName(path);
                    foreach (var file in Directory.EnumerateFiles(directory))
                    {
                        var pattern = GetPartialFileNamePattern(file, true);
                        if (Regex.IsMatch(path, pattern))
                        {
                            return true;
                        }
                    }
                }

                return false;
            }

            /// <summary>
            /// Checks if the specified path is a partial HL7 file and the original HL7 file doesn't exist.
            /// </summary>
            /// <param name="path">The specified path.</param>
            /// <returns>ture if the specified path is a partial HL7 file and the original HL7 file doesn't exist</returns>
            public static bool IsPartialFileAndDoesNotExistOriginalFile(string path)
            {
                // Runs the same scan as IsPartialFileAndExistsOriginalFile, with the outcome
                // inverted for partial paths; a non-partial path returns false, so the two methods
                // are never both true.
                if (IsPartialFile(path, false))
                {
                    var directory = Path.GetDirectoryName(path);
                    foreach (var file in Directory.EnumerateFiles(directory))
                    {
                        var pattern = GetPartialFileNamePattern(file, true);
                        if (Regex.IsMatch(path, pattern))
                        {
                            return false;
                        }
                    }

                    return true;
                }

                return false;
            }

            private static bool IsPartialFile(string path, bool matchFileNameExactly)
            {
                var pattern = GetPartialFileNamePattern(path, matchFileNameExactly);
                var regex = new Regex(pattern);
                if (regex.Match(path).Success)
                {
                    return true;
                }

                return false;
            }

            /// <summary>
            /// With matchFileNameExactly, the pattern is the escaped name of the given file plus
            /// _Partial_, 10 to 16 digits and its extension; without it, any name of word, hyphen,
            /// dot and space characters is captured as fileName. Both forms end with the path's
            /// escaped extension and $, so the extension must match case and spelling exactly.
            /// </summary>
            private static string GetPartialFileNamePattern(string path, bool matchFileNameExactly)
            {
                if (matchFileNameExactly)
                {
                    return Regex.Escape(Path.GetFileNameWithoutExtension(path)) + @"_Partial_\d{10,16}"
                           +
                           Regex.Escape(Path.GetExtension(path)) + "$";
                }
                else
                {
                    return @"(?<fileName>[\w\-. ]+)_Partial_\d{10,16}"
                           + Regex.Escape(Path.GetExtension(path)) + "$";
                }
            }
        }
    }
}
