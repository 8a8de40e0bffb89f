/*
 * Holds the update settings read from or written to UpdateSetting.xml as a plain data object. It
 * can be built empty or copied from any IUpdateSettingData through AutoMapper. The remote URL
 * helpers pass this object to UpdateSettingDataExtensions.
 */
using AutoMapper;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
	/// <summary>
	/// The entity to store update settings corresponding to UpdateSetting.xml
	/// </summary>
	public sealed class UpdateSettingData : IUpdateSettingData
	{
		#region Constructors

		public UpdateSettingData()
		{ }

		/// <summary>
		/// Copies every mapped property from the source into this instance. This relies on an
		/// AutoMapper map from the source's runtime type to UpdateSettingData being configured
		/// beforehand.
		/// </summary>
		public UpdateSettingData(IUpdateSettingData data)
		{
			Mapper.Map(data, this);
		}

		#endregion Constructors

		#region Public Properties

		public AlexPilotti.FTPS.Client.Proxy.ProxyData ProxyData { get; set; }
		public UpdateMethod UpdateMethod { get; set; }
		public string FtpUrl { get; set; }
		public string FtpUserName { get; set; }
		public string FtpPassword { get; set; }
		public FtpServerType FtpServerType { get; set; }
		public int? FtpPort { get; set; }
		public string LocalFolder { get; set; }

		/// <summary>
		/// Not stored: recomputed from the current property values on every read.
		/// </summary>
		public string RemoteUrlWithProtocol
		{
			get
			{
				return UpdateSettingDataExtensions.GetRemoteUrlWithProtocol(this);
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Get the complete path with protocol(ftp or http)
		/// </summary>
		public string CombineRemoteUrlWithProtocol(string toBeAppendedUri)
		{
			return UpdateSettingDataExtensions._CombineRemoteUrlWithProtocol(this, toBeAppendedUri);
		}

		#endregion Public Methods
	}
}
