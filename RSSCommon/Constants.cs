using System.Text;

namespace RSSCommon
{
	/// <summary>
	/// Values shared by the feed and blog code.
	/// </summary>
	public class Constants
	{
		/// <summary>
		/// The encoding of feeds, generated pages and server replies.
		/// </summary>
		public static readonly Encoding DefaultEncoding = Encoding.UTF8;
	}
}
