/*
 * Runs an HL7 import for one practice database. After testing the database connection, it loads
 * the active importing connections and makes two passes over the files of each connection that has
 * an existing incoming directory. The first pass splits any file holding several messages into one
 * file per message. The second lists the directory again and imports each file through a parser
 * from HL7ParserFactory, then sends the IHL7File to the archive or error directory according to
 * the parse result. Objects come from the L locator, and every logger use is guarded against null.
 */
using System;
using System.Collections.Generic;
using System.IO;

using HL7Lib;
using HL7Lib.Base;

using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;
using MelriRel.HL7Connector.Logs;

using WinApp;
using WinApp.DataAccess.Connection;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace MelriRel.HL7Connector.Core
{
    public static class HL7ParserHelper
    {
        #region Static Methods

        /// <summary>
        /// The catch sits outside the connection loop, so an exception here stops all remaining
        /// connections and skips LogEnd; only the stack trace is logged.
        /// </summary>
        public static void Import(string practiceConnectionString)
        {
            var logger = L.Get<IHL7Factory>().CreateHL7JobLogger(true, practiceConnectionString);
            
            try
            { 
                var dbconn = L.Get<IDbConnectionExtFactory>().CreateDbConnectionExt(practiceConnectionString);
                bool isPracticeConnected = dbconn.TestConnection(false, 5);

                // A failed connection test is logged and ends the run before any HL7 connection is
                // read.
                if (!isPracticeConnected)
                {
                    // Logs the message.
                    if (logger != null)
                        logger.LogIfConnectToPracticeFailed();
                    return;
                }
                else
                {
                    if (logger != null)
                        logger.LogIfConnectToPracticeSuccessful();

                    IDataContextWrapper dc = L.Get<IDataContextWrapperFactory>().Create(
                        practiceConnectionString, false);

                    // Selects all the active connections.
                    var connections = HL7ConnectionMgr.GetSelectedActiveConnections(dc, HL7Destination.Importing);

                    if (logger != null)
                        logger.LogStart();

                    // Starts the importing process.
                    foreach (var connection in connections)
                    {
                        // A connection whose incoming directory is blank or missing is logged and
                        // skipped.
                        if (StringHelper.IsBlank(connection.IncomingDirectory) || !Directory.Exists(connection.IncomingDirectory))
                        {
                            if (logger != null)
                                logger.Log(string.Format("The incoming directory of connection[{0}] is empty or doesn't exist.", connection.Name), connection.Name);

                            continue;
                        }

                        // Loops each file.
                        var filePaths = Directory.GetFiles(connection.IncomingDirectory);
                        // First pass: each file holding several messages is replaced by one file
                        // per message.
                        foreach (var filePath in filePaths)
                        {
                            SplitFileByMSH(filePath, practiceConnectionString);
                        }

                        // The directory is listed again because splitting adds new files and
                        // deletes the originals; the first listing would name deleted files and
                        // miss the new ones.
                        filePaths = Directory.GetFiles(connection.IncomingDirectory);
                        foreach (var filePath in filePaths)
                        {
                            ImportFile(filePath, dc, logger, connection);
                        }
                    }

                    if (logger != null)
                        logger.LogEnd();
                }
            }
            catch (Exception ex)
            {
                if (logger != null)
                    logger.Log(ex.StackTrace, string.Empty);
            }
        }

        /// <summary>
        /// Any exception after the IHL7File exists sends it to the error directory, with the stack
        /// trace as the message, and is logged but not rethrown, so the caller moves on to the next
        /// file.
        /// </summary>
        private static void ImportFile(string file, IDataContextWrapper dc, IHL7JobLogger logger, HL7Connection connection)
        {
            IHL7File hl7File = null;

            try
            {
                // A missing file, or one whose text is blank, is logged and left untouched.
                if (!File.Exists(file) || StringHelper.IsBlank(File.ReadAllText(file)))
                {
                    if (logger != null)
                        logger.Log("The file " + file + " doesn't exits, or content is empty. It was ignored to be imported.", connection.Name); 
                    return;
                }

                //Moves the original file to the temp directory.
                hl7File = MoveFileToTemp(file);

                // A null parser sends the file straight to the error directory without parsing.
                ParserBase parser = HL7ParserFactory.CreateParser(dc, hl7File, connection, logger);
                if (parser == null)
                {
                    hl7File.MoveTempFileToError(connection, " Parser can't be created.", logger);
                    return;
                }
                

                // Parses file.
                var result = parser.Parse();

                // Only a Complete result archives the file; every other result type is treated as
                // a failure.
                if(result.Type == ParseResultType.Complete)
                {
                    // Moves the temp file to the archive directory.
                    hl7File.MoveTempFileToArchive(connection, logger);
                }
                else
                {
                    // Moves the temp file to the error directory.
                    hl7File.MoveTempFileToError(connection, "Importing failed. No entity was parsered.", logger);
                }
            }
            catch (Exception ex)
            {
                if (hl7File != null)
                    hl7File.MoveTempFileToError(connection, ex.StackTrace, logger);

                if (logger != null)
                    logger.Log(ex.StackTrace, connection.Name);
            }
        }

        // Moves the original file to temp directory and create the HL7 File Object.
        private static IHL7File MoveFileToTemp(string filePath)
        {
            // The IHL7File comes from the factory, which receives only the incoming path.
            return L.Get<IHL7Factory>().CreateHL7FilePath(filePath);
        }

        /// <summary>
        /// A file with zero or one message is left as it is. For several messages, each one is
        /// trimmed and written to its own path from SlimMessage.GetSplittedPath with the source's
        /// last write time, and the source is deleted only after all writes succeed.
        /// </summary>
        public static void SplitFileByMSH(string path, string practiceConnectionString)
        {
            var logger = L.Get<IHL7Factory>().CreateHL7JobLogger(true, practiceConnectionString);
 
            if (!string.IsNullOrWhiteSpace(path) && File.Exists(path))
            {
                // Leading control characters are removed before the text is split into messages.
                var splittedMessages = SlimMessage.GetSplittedMessages(HL7Message.RemoveStartingControlChars(File.ReadAllText(path)));
                if (splittedMessages.Count > 1)
                {
                    var writtenPaths = new List<string>();
                    try
                    {
                        foreach (var splittedMessage in splittedMessages)
                        {
                            var splittedPath = SlimMessage.GetSplittedPath(path);
                            // The path is recorded before writing, so a part that failed partway
                            // through is also removed by the cleanup below.
                            writtenPaths.Add(splittedPath);
                            WriteAllText(splittedPath, splittedMessage.Message.ToString().Trim(), File.GetLastWriteTime(path), logger);
                        }
                    }
                    catch (Exception)
                    {
                        // Removes the parts already written and keeps the original file.
                        foreach (var writtenPath in writtenPaths)
                            IOHelper.DeleteFile(writtenPath);
                        // Returning here keeps the original file, so the import pass still sees it
                        // whole.
                        return;
                    }

                    // Deletes the original file
                    IOHelper.DeleteFile(path);
                }
            } 
        }

        /// <summary>
        /// Errors are logged and rethrown so that SplitFileByMSH can remove the parts written so
        /// far.
        /// </summary>
        private static void WriteAllText(string path, string content, DateTime lastWriteTime, IHL7JobLogger logger)
        {
            try
            {
                File.WriteAllText(path, content);
                // Set Last Write Time of the file same as the original.
                File.SetLastWriteTime(path, lastWriteTime);
            }
            catch (Exception e)
            {
                if (logger != null)
                    logger.LogException(e);
                throw;
            }
        } 

        #endregion
    }
}
