/*
 * Creates protocol providers by looking up the provider type registered for a URI schema and
 * instantiating it through its parameterless constructor.
 */
using System;
using System.Collections.Generic;
using AlexPilotti.FTPS.Client.Proxy;
using WinApp.UpdateUtil.DownloadUpload.Protocol;

namespace WinApp.UpdateUtil.DownloadUpload
{
    /// <summary>
    /// Factory for creating protocol handlers.
    /// </summary>
    public static class ProtocolProviderFactory
    {
        #region Private variables

        /// <summary>
        /// Filled once in the static constructor with FTP and File entries; any other schema makes
        /// the dictionary lookup throw KeyNotFoundException.
        /// </summary>
        private static readonly IDictionary<UriSchema, Type> _protocolHandlers;

        #endregion

        #region Static constructor

        /// <summary>
        /// Initializes static members of the <see cref="ProtocolProviderFactory"/> class.
        /// </summary>
        static ProtocolProviderFactory()
        {
            _protocolHandlers = new Dictionary<UriSchema, Type>();
            _protocolHandlers[UriSchema.FTP] = typeof(FtpProtocolProvider);
            _protocolHandlers[UriSchema.File] = typeof(FileProtocolProvider);
        }

        #endregion

        public static IProtocolProvider CreateProvider(UriSchema schema)
        {
            // Supplies a DefaultTotalRateGetter when the caller has none.
            return CreateProvider(schema, new DefaultTotalRateGetter());
        }

        public static IProtocolProvider CreateProvider(UriSchema schema, ITotalRateGetter totalRateGetter)
        {
            // Each call builds a new provider instance.
            return (IProtocolProvider)Activator.CreateInstance(_protocolHandlers[schema]);
        }
    }
}
