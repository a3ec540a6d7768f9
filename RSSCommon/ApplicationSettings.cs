using System;
using System.IO;

namespace RSSCommon
{
	public class ApplicationSettings
	{
		/// <summary>
		/// The library's own folder under the user's application data folder; it is created when
		/// missing.
		/// </summary>
		public static string ApplicationDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RSSCommon");
				Directory.CreateDirectory(path);
				return path;
			}
		}
	}
}
