using System.Collections;

namespace RSSFeeder.Helpers
{
	/// <summary>
	/// One in-memory cache for the process.
	/// </summary>
	public class EntLibHelper
	{
		private static readonly Hashtable _Cache = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// Returns what was stored under the key, or null.
		/// </summary>
		public static object GetCachedObject(string key)
		{
			return _Cache[key];
		}

		public static void StoreInCache(string key, object value)
		{
			_Cache[key] = value;
		}
	}
}
