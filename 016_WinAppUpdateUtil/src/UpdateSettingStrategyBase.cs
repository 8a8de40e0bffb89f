/*
 * Base for update-setting strategies that load and save the UpdateSetting.xml settings. Settings
 * live as attributes on the document's root element. AssignEntity and ParserDocument read them
 * into an instance, and the SetNodeAttributes overloads write them back, using the same attribute
 * names so a saved file reads back the same way. The whole root element can be swapped for an
 * EncryptedData element and restored with one embedded RSA key; HasEncrypted tells the two forms
 * apart by the root element's name. Subclasses decide where the file lives and implement Save.
 */
using AlexPilotti.FTPS.Client.Proxy;
using AutoMapper;
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using WinApp.DataHelpers;
using WinApp.UICommon;
using WinApp.UpdateUtil.Enums;

namespace WinApp.UpdateUtil
{
	public abstract class UpdateSettingStrategyBase : IUpdateSettingData
	{
		#region Constants

		public static class Constants
		{
			public const string UpdateSettingFile = "UpdateSetting.xml";

			/// <summary>
			/// Name of the root element of an unencrypted settings document; HasEncrypted depends
			/// on it.
			/// </summary>
			public const string Source = "Source";
			public const string Type = "Type";
			public const string FTPURL = "FTPURL";
			public const string FTPUserName = "FTPUserName";
			public const string FTPPassword = "FTPPassword";
			public const string FtpServerType = "FtpServerType";
			public const string FtpPort = "FtpPort";
			public const string Folder = "Folder";
			public const string ProxyType = "ProxyType";
			public const string ProxyHost = "ProxyHost";

			public const string ProxyAuthentication = "ProxyAuthentication";
			public const string ProxyPort = "ProxyPort";
			public const string ProxyUserName = "ProxyUserName";
			public const string ProxyPassword = "ProxyPassword";

			/// <summary>
			/// RSA key in XML form loaded by both EncryptXml and DecryptXml. It must include the
			/// private parameters for decryption to work.
			/// </summary>
			public const string RSAKey =
				"<RSAKeyValue>RSA_KEY_PLACEHOLDER</RSAKeyValue>";
		}

		#endregion Constants

		#region Public Properties

		public UpdateMethod UpdateMethod { get; set; }
		public string FtpUrl { get; set; }
		public string FtpUserName { get; set; }
		public string FtpPassword { get; set; }
		public FtpServerType FtpServerType { get; set; }
		public int? FtpPort { get; set; }
		public string LocalFolder { get; set; }

		public string RemoteUrlWithProtocol
		{
			get { return UpdateSettingDataExtensions.GetRemoteUrlWithProtocol(this); }
		}

		/// <summary>
		/// Created up front so ParserDocument can assign proxy fields without a null check.
		/// </summary>
		public ProxyData ProxyData { get; set; } = new ProxyData();

		#endregion Public Properties

		#region	Constructors

		protected UpdateSettingStrategyBase()
		{ }

		/// <summary>
		/// A null argument leaves every property at its default instead of mapping.
		/// </summary>
		protected UpdateSettingStrategyBase(IUpdateSettingData updateSettingData)
		{
			if (updateSettingData != null)
				Mapper.Map(updateSettingData, this);
		}

		#endregion	Constructors

		#region Abstract Methods

		public abstract void Save();

		#endregion Abstract Methods

		#region Extension Methods

		/// <summary>
		/// Get the complete remote path with protocol(ftp or http).
		/// </summary>
		public string CombineRemoteUrlWithProtocol(string toBeAppendedUri)
		{
			return UpdateSettingDataExtensions._CombineRemoteUrlWithProtocol(this, toBeAppendedUri);
		}

		#endregion Extension Methods

		#region Helper Methods

		/// <summary>
		/// Reads the FTP settings first, then the proxy settings, all from root-element attributes.
		/// A missing attribute gives null for strings and the defaults chosen by the Get* helpers
		/// below.
		/// </summary>
		protected static void ParserDocument(XmlDocument doc, UpdateSettingStrategyBase diskSetting)
		{
			var rootNode = doc.DocumentElement;
			AssignEntity(diskSetting, rootNode);

			diskSetting.ProxyData.ProxyType = GetProxyType(rootNode);
			diskSetting.ProxyData.NeedAuthentication = GetNeedAuthentication(rootNode);
			diskSetting.ProxyData.Host = rootNode?.Attributes?[Constants.ProxyHost]?.Value;
			diskSetting.ProxyData.Port = GetProxyPort(rootNode);
			diskSetting.ProxyData.UserName = rootNode?.Attributes?[Constants.ProxyUserName]?.Value;
			diskSetting.ProxyData.Password = rootNode?.Attributes?[Constants.ProxyPassword]?.Value;
		}

		private static ProxyType GetProxyType(XmlNode node)
		{
			// A missing or blank attribute gives ProxyType.None. Otherwise Enum.Parse is
			// case-sensitive and throws on an unknown name.
			return string.IsNullOrWhiteSpace(node?.Attributes?[Constants.ProxyType]?.Value)
				? ProxyType.None
				: (ProxyType)Enum.Parse(typeof(ProxyType), node.Attributes[Constants.ProxyType].Value);
		}

		private static int GetProxyPort(XmlNode node)
		{
			// Falls back to port 1080 when the attribute is missing or blank.
			return string.IsNullOrWhiteSpace(node?.Attributes?[Constants.ProxyPort]?.Value)
				? 1080
				: NumericHelper.GetInt(node.Attributes[Constants.ProxyPort].Value);
		}

		private static bool GetNeedAuthentication(XmlNode node)
		{
			// A missing or blank attribute means no authentication; otherwise BoolHelper decides.
			return !string.IsNullOrWhiteSpace(node?.Attributes?[Constants.ProxyAuthentication]?.Value)
				   && BoolHelper.GetBool(node.Attributes[Constants.ProxyAuthentication].Value);
		}

		protected static void AssignEntity(UpdateSettingStrategyBase setting, XmlNode node)
		{
			// A missing Type attribute is read as FTP. If TryParse fails on an unrecognised value,
			// method is left at the enum's zero value.
			Enum.TryParse(node?.Attributes?[Constants.Type] == null ? UpdateMethod.FTP.ToString() : node.Attributes[Constants.Type].Value,
				out UpdateMethod method);
			setting.UpdateMethod = method;
			// The URL is trimmed so stray whitespace from the file does not reach the remote
			// address.
			setting.FtpUrl = node?.Attributes?[Constants.FTPURL] == null ? null : (node.Attributes[Constants.FTPURL].Value ?? "").Trim();
			setting.FtpUserName = node?.Attributes?[Constants.FTPUserName]?.Value;
			setting.FtpPassword = node?.Attributes?[Constants.FTPPassword]?.Value;
			// Defaults to FtpServerType.FTP when the attribute is absent; an unrecognised name
			// makes Enum.Parse throw.
			setting.FtpServerType =
				(FtpServerType)
				Enum.Parse(typeof(FtpServerType),
					node?.Attributes?[Constants.FtpServerType] == null
						? FtpServerType.FTP.ToString()
						: node.Attributes[Constants.FtpServerType].Value);
			setting.FtpPort = (node?.Attributes?[Constants.FtpPort] != null
					? node.Attributes[Constants.FtpPort].Value.Get_Null_Int()
					: null);
			setting.LocalFolder = node?.Attributes?[Constants.Folder]?.Value;
		}

		/// <summary>
		/// Writes the FTP attributes through the other overload, then the proxy attributes. A null
		/// proxyData writes null values for every proxy attribute.
		/// </summary>
		protected static void SetNodeAttributes(ProxyData proxyData, XmlElement node, UpdateMethod updateMethod, string ftpUrl, string ftpUserName,
			string ftpPassword, FtpServerType ftpServerType, int? ftpPort, string localFolder)
		{
			SetNodeAttributes(node, updateMethod, ftpUrl, ftpUserName, ftpPassword, ftpServerType, ftpPort, localFolder);

			node.SetAttribute(Constants.ProxyType, proxyData?.ProxyType.ToString());
			node.SetAttribute(Constants.ProxyAuthentication, proxyData?.NeedAuthentication.ToString());
			node.SetAttribute(Constants.ProxyHost, proxyData?.Host);
			node.SetAttribute(Constants.ProxyPort, proxyData?.Port.ToString());
			node.SetAttribute(Constants.ProxyUserName, proxyData?.UserName);
			node.SetAttribute(Constants.ProxyPassword, proxyData?.Password);
		}

		protected static void SetNodeAttributes(XmlElement node, UpdateMethod updateMethod, string ftpUrl, string ftpUserName, string ftpPassword, FtpServerType ftpServerType, int? ftpPort, string localFolder)
		{
			// Enums are written by name, matching how AssignEntity and the Get* helpers parse them
			// back.
			node.SetAttribute(Constants.Type, updateMethod.ToString());
			node.SetAttribute(Constants.FTPURL, (ftpUrl ?? "").Trim());
			node.SetAttribute(Constants.FTPUserName, ftpUserName);
			node.SetAttribute(Constants.FTPPassword, ftpPassword);
			node.SetAttribute(Constants.FtpServerType, ftpServerType.ToString());
			// A null port is written as an empty attribute, because a nullable int without a value
			// converts to an empty string.
			node.SetAttribute(Constants.FtpPort, ftpPort.ToString());
			node.SetAttribute(Constants.Folder, localFolder);
		}

		protected static bool HasEncrypted(XmlDocument doc)
		{
			// Any root name other than Source, such as EncryptedData after EncryptXml, counts as
			// encrypted. A document with no root element also counts as encrypted.
			return doc.DocumentElement?.Name != Constants.Source;
		}

		protected static void EncryptXml(XmlDocument docToEncrypt)
		{
			try
			{
				using (var rsa = new RSACryptoServiceProvider())
				{
					rsa.FromXmlString(Constants.RSAKey);
					var eXml = new EncryptedXml();

					eXml.AddKeyNameMapping("keyInfo", rsa);
					// EncryptedXml creates a session key, encrypts the root element with it, and
					// wraps that key with the RSA key under the name "keyInfo".
					var encryptedData = eXml.Encrypt(docToEncrypt.DocumentElement, "keyInfo");

					// content is false, so the whole root element is replaced, not just its
					// children; the root name then stops being Source.
					EncryptedXml.ReplaceElement(docToEncrypt.DocumentElement, encryptedData, false);
				}
			}
			catch (CryptographicException e)
			{
				e.HandleCatched();
			}
		}

		/// <summary>
		/// DecryptDocument finds the EncryptedData elements and decrypts them using the RSA key
		/// mapped to "keyInfo", restoring the original root element in place.
		/// </summary>
		protected static void DecryptXml(XmlDocument docToEncrypt)
		{
			try
			{
				using (var rsa = new RSACryptoServiceProvider())
				{
					rsa.FromXmlString(Constants.RSAKey);
					var eXml = new EncryptedXml(docToEncrypt);

					eXml.AddKeyNameMapping("keyInfo", rsa);
					eXml.DecryptDocument();
				}
			}
			catch (CryptographicException e)
			{
				// Only CryptographicException is caught and passed to HandleCatched; other
				// exception types reach the caller.
				e.HandleCatched();
			}
		}

		#endregion Helper Methods
	}
}
