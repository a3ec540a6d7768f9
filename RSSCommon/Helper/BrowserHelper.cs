using System.Diagnostics;

namespace RSSCommon.Helper
{
	public class BrowserHelper
	{
		/// <summary>
		/// Opens an address or a file with the system's browser.
		/// </summary>
		public static void BrowseURL(string url)
		{
			Process.Start(url);
		}
	}
}
