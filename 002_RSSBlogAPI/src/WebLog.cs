/*
 * Holds one blog account's settings and its posts, for XmlSerializer and for the PropertyGrid of
 * the New Web Log dialog. The Xml attributes fix the element names that are written. The Category
 * and Description attributes group and explain the settings in the grid, and Browsable(false)
 * keeps the category and post lists out of it.
 */
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

using System;

namespace RSSBlogAPI {
	/// <summary>
	/// One blog account with its posts; serialized as a &lt;weblog&gt; element in weblogs.xml.
	/// </summary>
	[Serializable]
	[XmlRoot("weblog")]
	public class WebLog {
		/// <summary>
		/// Every field starts non-null, and XmlSerializer leaves a field as it is when its element
		/// is missing. So an element absent from the file gives an empty string, MetaWeblog, or an
		/// empty list.
		/// </summary>
		private string _Title = string.Empty;
		private EngineEnum _Engine = EngineEnum.MetaWeblog;
		private string _ServiceUrl = string.Empty;
		private string _BlogId = string.Empty;
		private string _UserName = string.Empty;
		private string _Password = string.Empty;
		private bool _SendPasswordHashed = false;
		private Category[] _Categories = new Category[0];
		private ArrayList _Posts = new ArrayList();

		/// <summary>
		/// Raised when the title changes, so that the pane's caption can follow it.
		/// </summary>
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// XmlSerializer needs this public parameterless constructor.
		/// </summary>
		public WebLog() {}

		[Category("Blog")]
		[XmlElement("title")]
		[Description("Name of the web log")]
		public string Title {
			get { return _Title; }
			set {
				_Title = value;
				// The event is raised on every set, even when the value is unchanged.
				if (PropertyChanged != null)
					PropertyChanged(this, new PropertyChangedEventArgs("Title"));
			}
		}

		[Category("Blog")]
		[XmlElement("engine")]
		[Description("Blog engine of the server")]
		public EngineEnum Engine {
			get { return _Engine; }
			set { _Engine = value; }
		}

		[Category("Blog")]
		[XmlElement("serviceUrl")]
		[Description("Address of the blog's XML-RPC or web service")]
		public string ServiceUrl {
			get { return _ServiceUrl; }
			set { _ServiceUrl = value; }
		}

		[Category("Blog")]
		[XmlElement("blogId")]
		[Description("Id of the blog on the server")]
		public string BlogId {
			get { return _BlogId; }
			set { _BlogId = value; }
		}

		[Category("Login")]
		[XmlElement("userName")]
		public string UserName {
			get { return _UserName; }
			set { _UserName = value; }
		}

		/// <summary>
		/// Kept encrypted; the engine gets it decrypted.
		/// </summary>
		[Category("Login")]
		[PasswordPropertyText(true)]
		[XmlElement("password")]
		public string Password {
			// An empty value means no password: PasswordProvider.Decrypt returns an empty string
			// for it without decrypting.
			get { return _Password; }
			set { _Password = value; }
		}

		[Category("Login")]
		[XmlElement("sendPasswordHashed")]
		[Description("Send an MD5 hash of the password instead of the password")]
		public bool SendPasswordHashed {
			get { return _SendPasswordHashed; }
			set { _SendPasswordHashed = value; }
		}

		[Browsable(false)]
		[XmlArray("categories")]
		[XmlArrayItem("category", typeof(Category))]
		public Category[] Categories {
			get { return _Categories; }
			set { _Categories = value; }
		}

		/// <summary>
		/// ArrayList is untyped, so XmlArrayItem gives the serializer Post as the item type to read
		/// and write.
		/// </summary>
		[Browsable(false)]
		[XmlArray("posts")]
		[XmlArrayItem("post", typeof(Post))]
		public ArrayList Posts {
			get { return _Posts; }
			set { _Posts = value; }
		}

		/// <summary>
		/// Adds the post at the end of the list.
		/// </summary>
		public void EnqueuePost(Post post) {
			_Posts.Add(post);
		}
	}
}
