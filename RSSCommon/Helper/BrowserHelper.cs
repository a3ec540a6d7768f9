using System;
using System.Diagnostics;

namespace RSSCommon.Helper
{
	public class BrowserHelper
	{
		/// <summary>
		/// Opens an address or a file with the system's browser. On Unix, where Process.Start cannot
		/// open a document, it is handed to xdg-open, with a Windows path's separators made Unix ones.
		/// </summary>
		public static void BrowseURL(string url)
		{
			if (Environment.OSVersion.Platform == PlatformID.Unix)
				Process.Start("xdg-open", "\"" + url.Replace('\\', '/') + "\"");
			else
				Process.Start(url);
		}
	}
}
