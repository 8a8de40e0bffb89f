/*
 * Finds the newest Windows Installer patch (.msp) in the per-user updates folder and hands it to
 * msiexec. GetGreatestMsp scans the updates folder. It keeps only patches that pass the version
 * check against the version given to the constructor, deletes the rest, and picks the highest
 * remaining version. ApplyUpdate then deletes any earlier log for that patch, asks the application
 * to exit, and starts msiexec with the patch and a log path beside the updates folder. A static
 * table maps Windows Installer exit codes to readable messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using WinApp.DataHelpers;
using WinApp.UICommon;

namespace WinApp.UpdateUtil
{
	/// <summary>
	/// Applies a pending update patch for one installed application version.
	/// </summary>
	public class MspInstaller
	{
		#region Member Variables

		/// <summary>
		/// Version string that every patch file name is compared against; patches that fail the
		/// comparison are deleted from disk.
		/// </summary>
		private readonly string _currentAppVersion;

		#endregion Member Variables

		#region Constructors

		public MspInstaller(string currentAppVersion)
		{
			_currentAppVersion = currentAppVersion;
		}

		#endregion Constructors

		#region Public Methods

		/// <summary>
		/// Returns false when no patch qualifies or when any step throws; the exception goes to
		/// HandleCatched. True only means msiexec was launched, not that the patch was installed.
		/// </summary>
		public bool ApplyUpdate()
		{
			var greatestMsp = GetGreatestMsp();

			if (StringHelper.IsBlank(greatestMsp)) return false;

			// The log sits in the parent of UpdatesDir and is named after the patch, e.g.
			// ...\WinApp\Updates\2.2.0.msp gives ...\WinApp\2.2.0.log.
			var logFilePath = Path.Combine(Directory.GetParent(UpdatesDir).FullName,
				Path.GetFileNameWithoutExtension(greatestMsp) + ".log");

			try
			{
				// Removes a log left by an earlier attempt with the same patch, so the new log
				// holds only this run.
				IOHelper.DeleteFile(logFilePath);
				// msiexec switches: /qb+! shows basic progress UI with a final dialog and no
				// cancel button, /p applies the patch, /norestart suppresses an automatic reboot,
				// and /log writes a verbose-capable log to the given path.
				var psi = new ProcessStartInfo
				{
					FileName = "msiexec.exe",
					Arguments = string.Format("/qb+! /p \"{0}\" /norestart /log \"{1}\"", greatestMsp, logFilePath)
				};
				// Application.Exit only signals the message loops to close and returns, so the
				// next line still runs and msiexec starts while this process shuts down.
				Application.Exit();

				Process.Start(psi);
			}
			catch (Exception ex)
			{
				ex.HandleCatched();
				return false;
			}

			return true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Computed on each read from the roaming ApplicationData folder and the application name
		/// without extension, e.g. AppName "WinApp.exe" gives %APPDATA%\WinApp\Updates.
		/// </summary>
		public static string UpdatesDir
		{
			get
			{
				var commonAppDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
				var productName = Path.GetFileNameWithoutExtension(AppSetting.Instance.AppName);
				return Path.Combine(Path.Combine(commonAppDataFolder, productName), "Updates");
			}
		}

		#endregion Properties

		#region Helper methods

		/// <summary>
		/// Returns the full path of the highest-versioned qualifying patch, or null when none
		/// qualifies.
		/// </summary>
		private string GetGreatestMsp()
		{
			// Creation failures are swallowed here; if the folder still does not exist, the
			// GetFiles call below throws to the caller.
			if (!Directory.Exists(UpdatesDir))
				try
				{
					Directory.CreateDirectory(UpdatesDir);
				}
				catch (Exception)
				{ }

			var mspFullNames = Directory.GetFiles(UpdatesDir);

			var msps = new List<string>();
			foreach (var mspFullName in mspFullNames)
			{
				// Case-insensitive suffix test on the whole path, so both "2.2.0.msp" and
				// "2.2.0.MSP" match.
				if (mspFullName.EndsWith("msp", true, CultureInfo.CurrentCulture))
				{
					var msp = Path.GetFileNameWithoutExtension(mspFullName);
					// The file name without extension is treated as the patch version. Files that
					// fail the comparison with the current version are deleted, so stale patches
					// do not pile up.
					if (VersionComparer.IsRightVersionGreater(_currentAppVersion, msp))
						msps.Add(mspFullName);
					else
						IOHelper.DeleteFile(mspFullName);
				}
			}

			msps =
				msps.OrderByDescending(c => new Version(Path.GetFileNameWithoutExtension(c))).ToList();
			return msps.Count > 0 ? msps[0] : null;
		}

		#endregion Helper methods

		#region Constants

		// MSI error codes
		private static IDictionary<int, string> s_errorCodes;

		#endregion Constants

		#region Initialize s_errorCodes

		/// <summary>
		/// Fills the exit-code table once per AppDomain. Each key must be unique, because
		/// Dictionary.Add throws on a duplicate and that would fail type initialization. Some
		/// messages contain the literal characters \n\r, and the verbatim ones keep their line
		/// breaks and leading indentation.
		/// </summary>
		static MspInstaller()
		{
			s_errorCodes = new Dictionary<int, string>();
			s_errorCodes.Add(1601,
				"The Windows Installer service could not be accessed. \\n\\rContact your support personnel to verify that the Windows Installer service is properly registered.");
			s_errorCodes.Add(1602, "User cancel installation.");
			s_errorCodes.Add(1603, "Fatal error during installation.");
			s_errorCodes.Add(1604, "Installation suspended, incomplete.");
			s_errorCodes.Add(1605, "This action is only valid for products that are currently installed.");
			s_errorCodes.Add(1606, "Feature ID not registered.");
			s_errorCodes.Add(1607, "Component ID not registered.");
			s_errorCodes.Add(1608, "Unknown property.");
			s_errorCodes.Add(1609, "Handle is in an invalid state.");
			s_errorCodes.Add(1610,
				"The configuration data for this product is corrupt.\\n\\r Contact your support personnel.");
			s_errorCodes.Add(1611, "Component qualifier not present.");
			s_errorCodes.Add(1612,
				"The installation source for this product is not available. \\n\\rVerify that the source exists and that you can access it.");
			s_errorCodes.Add(1613,
				"This installation package cannot be installed by the Windows Installer service. \\n\\rYou must install a Windows service pack that contains a newer version of the Windows Installer service.");
			s_errorCodes.Add(1614, "Product is uninstalled.");
			s_errorCodes.Add(1615, "SQL query syntax invalid or unsupported.");
			s_errorCodes.Add(1616, "Record field does not exist.");
			s_errorCodes.Add(1618,
				"Another installation is already in progress. \\n\\rComplete that installation before proceeding with this install.");
			s_errorCodes.Add(1619,
				"This installation package could not be opened. \\n\\rVerify that the package exists and that you can access it, \\n\\ror contact the application vendor to verify that this is a valid Windows Installer package.");
			s_errorCodes.Add(1620, @"This installation package could not be 
                                opened. Contact the application vendor to 
                                verify that this is a valid Windows 
                                Installer package.");
			s_errorCodes.Add(1621, @"There was an error starting the Windows 
                                Installer service user interface. Contact 
                                your support personnel.");
			s_errorCodes.Add(1622, @"Error opening installation log file. 
                                Verify that the specified log file 
                                location exists and is writable.");
			s_errorCodes.Add(1623, @"This language of this installation package 
                                is not supported by your system.");
			s_errorCodes.Add(1625, @"This installation is forbidden by system 
                                policy. Contact your system administrator.");
			s_errorCodes.Add(1626, "Function could not be executed.");
			s_errorCodes.Add(1627, "Function failed during execution.");
			s_errorCodes.Add(1628, "Invalid or unknown table specified.");
			s_errorCodes.Add(1629, "Data supplied is of wrong type.");
			s_errorCodes.Add(1630, "Data of this type is not supported.");
			s_errorCodes.Add(1631, @"The Windows Installer service failed to 
                                start. Contact your support personnel.");
			s_errorCodes.Add(1632, @"The temp folder is either full or 
                                inaccessible. Verify that the temp folder 
                                exists and that you can write to it.");
			s_errorCodes.Add(1633, @"This installation package is not supported 
                                on this platform. Contact your application vendor.");
			s_errorCodes.Add(1634, "Component not used on this machine.");
			s_errorCodes.Add(1624, @"Error applying transforms. Verify that the 
                                specified transform paths are valid.");
			s_errorCodes.Add(1635, @" This patch package could not be opened. 
                                Verify that the patch package exists and 
                                that you can access it, or contact the 
                                application vendor to verify that this is 
                                a valid Windows Installer patch package.");
			s_errorCodes.Add(1636, @"  This patch package could not be opened. 
                                Contact the application vendor to verify 
                                that this is a valid Windows Installer 
                                patch package.");
			s_errorCodes.Add(1637, @" This patch package cannot be processed by 
                                the Windows Installer service. You must 
                                install a Windows service pack that 
                                contains a newer version of the Windows 
                                Installer service.");
			s_errorCodes.Add(1638, @"Another version of this product is already 
                                installed. Installation of this version 
                                cannot continue. To configure or remove 
                                the existing version of this product, use 
                                Add/Remove Programs on the Control Panel.");
			s_errorCodes.Add(1639, @"  Invalid command line argument. Consult the 
                                Windows Installer SDK for detailed command line help.");
			s_errorCodes.Add(3010, @" A restart is required to complete the 
                                install. This does not include installs 
                                where the ForceReboot action is run. Note 
                                that this error will not be available until 
                                future version of the installer. ");
		}

		#endregion Initialize s_errorCodes
	}
}
