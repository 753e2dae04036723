using System;
using System.IO;
using System.Net;


namespace Net.Cydalor.CommonUtils.Win32
{
	public class NetShareInfo 
	{
		public string ServerName;
		public string ConnectionName;
		public string UNCName;
		public IPAddress IPAddress;
	}

	public static partial class Win32NetUtils
	{
		/// <summary>
		/// Retrieves net share info for a FileInfo (path to a file in a share)
		/// </summary>
		/// <param name="fileInfo">Path to a file in a share</param>
		/// <returns>NetShareInfo that holds the name of the hosting server/NAS, the unc </returns>
		public static NetShareInfo GetNetShareInfoForFileInfo(FileInfo fileInfo)
		{
			if (fileInfo == null)
				throw new ArgumentNullException("Please pass a valid FileInfo!");

			return GetNetShareInfoForFileName(fileInfo.FullName);
		}

		/// <summary>
		/// Retrieves the name of the server out of a unc-path/uri
		/// </summary>
		/// <param name="uncString">Unc path</param>
		/// <returns>Only the Server-part of the UNC</returns>
		public static string ExtractServerNameFromUNCName(string uncString)
		{
			if (uncString == null)
				throw new ArgumentNullException("Parameter uncString must not be null!");

			string tmpResult = "";
			// Only paths starting with two backslashes yield a server; anything else returns an
			// empty string. "\\srv\share" gives "srv", "\\srv" gives "srv".
			if (uncString.StartsWith("\\\\"))
			{
				int idx = uncString.IndexOf("\\", 2);
				if (idx >= 0)
				{
					tmpResult = uncString.Substring(2, idx - 2);
				}
				else
				{
					tmpResult = uncString.Substring(2);
				}
			}
			return tmpResult;
		}
		public static NetShareInfo ParseNetShareInfoFromString(string uncName)
		{
			Uri tmpUri = null; 

			// Accepts only absolute URIs that the Uri class reports as UNC, else throws
			// ArgumentException.
			if (Uri.TryCreate(uncName, UriKind.Absolute, out tmpUri) && tmpUri.IsUnc)
			{
				NetShareInfo tmpNetShareInfo = new NetShareInfo();
				tmpNetShareInfo.UNCName = uncName;

				int i;
				System.Text.StringBuilder sb = new System.Text.StringBuilder("");
				int tmpConnectionIdx = 2;
				i = 2;
				// Scans the server part from index 2 up to the next backslash, collecting its
				// chars in sb; the end of the name ends the server as a backslash does, so
				// "\\srv" gives server "srv".
				char c = uncName[2];
				while (c != '\\' && i < uncName.Length)
				{
					sb.Append(c);
					i++;
					c = i < uncName.Length ? uncName[i] : '\\';
				}
				// When a server was found, sb is turned into "\\server\" so the share chars
				// appended next form "\\server\share".
				if (c == '\\' && i > 2)
				{
					// Marks where the share name starts: just past the separator after the
					// server.
					tmpConnectionIdx = i + 1;
					tmpNetShareInfo.ServerName = sb.ToString();
					sb.Insert(0, "\\", 2);
					sb.Append("\\");
				}
				i++;
				// Past the end of the name the char reads as '\0', which ends the share name.
				char d = i < uncName.Length ? uncName[i] : '\0';
				while (d != '\\' && i < uncName.Length)
				{
					sb.Append(d);
					i++;
					d = i < uncName.Length ? uncName[i] : '\0';
				}
				// ConnectionName is set only when a backslash follows a share name of at least one
				// char, e.g. "\\srv\share\dir" gives "\\srv\share".
				if (d == '\\' && i > tmpConnectionIdx)
				{
					tmpNetShareInfo.ConnectionName = sb.ToString();
				}

				// Try to resolve IPAddress
				string tmpServerName = tmpNetShareInfo.ServerName;
				if (tmpServerName != null && !(tmpServerName.Equals("")))
				{
					// Keeps only the first address returned; with no addresses IPAddress stays
					// null.
					IPHostEntry tmpHostInfo = Dns.GetHostByName(tmpServerName);
					if (tmpHostInfo != null && tmpHostInfo.AddressList.Length > 0)
					{
						tmpNetShareInfo.IPAddress = tmpHostInfo.AddressList[0];
					}
					else
					{
						tmpNetShareInfo.IPAddress = null;
					}
				}
				return tmpNetShareInfo;
			}
			else
			{
				throw new ArgumentException(uncName + " is not a valid UNCName!");
			}
		}
	}
}
