/*
 * Defines the shared settings and contract for blog engine adapters, plus the category type they
 * return. Subclasses implement the capability flags, Test, GetCategories and PostItem, and read
 * Url, credentials, blog id and proxy from this base.
 */
namespace RSSBlogAPI
{
	using System;
	using System.IO;
	using System.Xml.Serialization;
	using System.Net;

	public abstract class BlogAPIBase
	{
		/// <summary>
		/// Starts as the system default proxy, so requests follow machine settings unless a caller
		/// replaces it.
		/// </summary>
		private System.Net.WebProxy _ProxyServer = System.Net.WebProxy.GetDefaultProxy();
		private string _BlogId;
		private string _Username;
		private string _Password;
		private string _Url;
		public abstract void Test();
		public abstract bool HasCategories{ get; }
		public abstract bool HasBlogId{ get; }
		public abstract string EngineName { get; }
		public abstract string HelpText { get; }
		public abstract Category[] GetCategories();
		public abstract string PostItem(Post post);

		public virtual string BlogId
		{
			get { return _BlogId; }
			set { _BlogId = value; }
		}

		public virtual string Username
		{
			get { return _Username; }
			set { _Username = value; }
		}

		public virtual string Password
		{
			get { return _Password; }
			set { _Password = value; }
		}

		public virtual string Url
		{
			get { return _Url; }
			set { _Url = value; }
		}

		public System.Net.WebProxy ProxyServer
		{
		    get { return _ProxyServer; }
		    set { _ProxyServer = value; }
		}

		protected virtual System.Net.HttpWebRequest CreateRequest(string method)
		{
			// Url must be an absolute http address. WebRequest.Create throws on a null or
			// malformed one, and a non-http scheme fails the cast.
			HttpWebRequest request = (HttpWebRequest) WebRequest.Create(this.Url);        
            request.Proxy = this.ProxyServer;
			request.ContentType = "text/xml";
			request.Method = method;
            request.UserAgent = "RSS Feeder";

			return request;
		}
	}

	[XmlRoot("category")]
	[Serializable]
	public class Category {
		private string _Id;
		private string _Title;

	    public Category() {
		_Id = string.Empty;
		_Title = string.Empty;
	    }

	    public Category(int localId, string id, string title) {
		_Id = id;
		_Title = title;
	    }

	    public string Id {
		// Falls back to the title when no id was given: new Category(0, "", "News").Id is "News".
		// A null id is not equal to Empty, so it stays null.
		get { return _Id == string.Empty ? _Title : _Id; }
		set { _Id = value; }
	    }

	    public string Title {
		get { return _Title; }
		set { _Title = value; }
	    }

	    public override string ToString() {
		return _Title;
	    }
 	}
}
