/*
 * Turns FTP command failures and SSH errors into SimpleException instances with readable messages,
 * keeping the original exception as the inner exception.
 */
using AlexPilotti.FTPS.Client;
using System.IO;
using System.Text;
using Renci.SshNet.Common;
using WinApp.Exceptions;

namespace WinApp.UpdateUtil
{
	public class WrappedFTPException : SimpleException
	{
		public WrappedFTPException(string path, FTPCommandException innerException)
			: base(GetMessage(innerException, path), innerException)
		{ }

		public WrappedFTPException(SshException innerException)
			: base(innerException.Message, innerException)
		{ }

		public WrappedFTPException(string msg) : base(msg)
		{ }

		private static string GetMessage(FTPCommandException innerException, string path)
		{
			// With no inner exception the message is empty.
			if (innerException == null)
				return string.Empty;
			// For reply code 550 the file name is appended, e.g. path "/pub/2.2.0.msp" gives "550
			// <message> (2.2.0.msp )". Other codes give "<code> <message>".
			if (innerException.ErrorCode == 550)
			{
				var sb = new StringBuilder();
				sb.Append(innerException.ErrorCode);
				sb.Append(" ");
				sb.Append(innerException.Message);
				sb.Append(" (");
				sb.Append(Path.GetFileName(path));
				sb.Append(" )");
				return sb.ToString();
			}
			return innerException.ErrorCode + " " + innerException.Message;
		}
	}
}
