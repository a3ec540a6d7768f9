/*
 * Holds one blog post as a plain data object. It serializes to XML under a post root element and
 * shows in a property grid through the ComponentModel attributes. MetaWeblog reads its Title,
 * Text, Date and Categories when publishing. IsSend, IsSent and ErrorInPost record per-post
 * sending state, and ToString shows the title.
 */
using System.Xml.Serialization;
using System.ComponentModel;

using System;

namespace RSSBlogAPI {
	[Serializable]
	[XmlRoot("post")]
	public class Post {
		/// <summary>
		/// Has no initializer, so it is null until assigned; both MetaWeblog post paths read its
		/// Length or elements, so it needs an array (possibly empty) before posting.
		/// </summary>
		private Category[] _Categories;

		private int _Id = 0;
		private string _Title = string.Empty;
		/// <summary>
		/// Defaults to the local time at construction, which is why Date has no DefaultValue
		/// attribute.
		/// </summary>
		private DateTime _Date = DateTime.Now;
		private string _Text = string.Empty;
		/// <summary>
		/// Marks a post as selected for sending; IsSent separately records whether sending
		/// succeeded.
		/// </summary>
		private bool _IsSend = false;
		private bool _IsSent = false;
		/// <summary>
		/// Empty until the server reports an error for this post.
		/// </summary>
		private string _ErrorInPost = string.Empty;
		public Post() {}

		[DefaultValue(0)]
		[Browsable(true)]
		[Category("Misc")]
		[Description("Internal ID")]
		[XmlElement("id")]
		public int Id {
			get { return _Id; }
			set { _Id = value; }
		}

		[DefaultValue("")]
		[Category("Error")]
		[XmlElement("errorInPost")]
		[Description("Contains the error message returned from server after post")]
		[Browsable(true)]
		public string ErrorInPost {
			get { return _ErrorInPost; }
			set { _ErrorInPost = value; }
		}

		[DefaultValue("")]
		[Browsable(true)]
		[Category("Blog")]
		[XmlElement("title")]
		[Description("Title of the post")]
		public string Title {
			get { return _Title; }
			set { _Title = value; }
		}

		[Browsable(true)]
		[Category("Blog")]
		[XmlElement("date")]
		[Description("Date and time of post")]
		public DateTime Date {
			get { return _Date; }
			set { _Date = value; }
		}

		[DefaultValue("")]
		[Browsable(true)]
		[Category("Blog")]
		[XmlElement("text")]
		[Description("Content of the post")]
		public string Text {
			get { return _Text; }
			set { _Text = value; }
		}

		[DefaultValue("")]
		[Browsable(true)]
		[Category("Categories")]
		[XmlArray("categories")]
		[XmlArrayItem("category", typeof(Category))]
		[Description("Categories of the post")]
		public Category[] Categories {
			get { return _Categories; }
			set { _Categories = value; }
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[Category("Post")]
		[XmlElement("isSend")]
		[Description("Whether to send this or not")]
		public bool IsSend {
			get { return _IsSend; }
			set { _IsSend = value; }
		}

		[DefaultValue(false)]
		[Browsable(true)]
		[Category("Post")]
		[XmlElement("isSent")]
		[Description("Whether it has been sent successfully or not")]
		public bool IsSent {
			get { return _IsSent; }
			set { _IsSent = value; }
		}

		public override string ToString() {
			// Lets lists and grids display the post by its title.
			return Title;
		}
	}
}
