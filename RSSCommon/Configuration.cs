namespace RSSCommon
{
	/// <summary>
	/// Settings that the caller fills in; the blog engines read the proxy from here.
	/// </summary>
	public class Configuration
	{
		public static readonly Configuration Instance = new Configuration();

		private string _ProxyName = string.Empty;
		private int _ProxyPort;
		private string _ProxyUserName = string.Empty;
		private string _ProxyUserPassword = string.Empty;

		public string ProxyName
		{
			get { return _ProxyName; }
			set { _ProxyName = value; }
		}

		public int ProxyPort
		{
			get { return _ProxyPort; }
			set { _ProxyPort = value; }
		}

		public string ProxyUserName
		{
			get { return _ProxyUserName; }
			set { _ProxyUserName = value; }
		}

		/// <summary>
		/// Kept encrypted with PasswordProvider.Encrypt, like a blog password.
		/// </summary>
		public string ProxyUserPassword
		{
			get { return _ProxyUserPassword; }
			set { _ProxyUserPassword = value; }
		}
	}
}
