/*
 * Base class for the protocol providers. Its static constructor lifts the per-host connection
 * limit of ServicePointManager once for the whole process. It holds a shared missing-file message,
 * a timeout value, and two helpers that build a WebRequest from RemotePath.
 */
using System;
using System.IO;
using System.Net;
using AlexPilotti.FTPS.Client;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.Exceptions;

namespace WinApp.UpdateUtil.DownloadUpload.Protocol
{
    public class BaseProtocolProvider
    {
        static BaseProtocolProvider()
        {
            //Increasing Download Speed
            ServicePointManager.DefaultConnectionLimit = int.MaxValue;
        }

        protected static string FILE_NOT_EXITS = "The file {0} does not exist on remote.";
        protected static int TIMEOUT = 5000;

        protected WebRequest CreateRequest(ResourceLocation location)
        {
            Uri uri;
            // The return value of TryCreate is ignored. If RemotePath is not an absolute URI, uri
            // stays null and WebRequest.Create throws ArgumentNullException.
            Uri.TryCreate(location.RemotePath, UriKind.Absolute, out uri);
            return WebRequest.Create(uri);
        }

        protected WebRequest CreateFtpRequest(ResourceLocation location)
        {
            Uri uri;
            // Unlike CreateRequest, this also accepts a relative RemotePath when parsing.
            Uri.TryCreate(location.RemotePath, UriKind.RelativeOrAbsolute, out uri);
            return WebRequest.Create(uri);
        }
    }
}
