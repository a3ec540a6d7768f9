/*
 * Talks XML-RPC to a blog server to list its categories and publish posts. The constructor picks
 * the remote method names from the weblog's engine. GetCategories and PostItem each build a UTF-8
 * request body with BuildXmlRpc, POST it through the inherited CreateRequest, and parse the reply
 * with DeserializeCategoriesXml or DeserializePostXml. The parsers turn an XML-RPC fault into an
 * ApplicationException. For EngineEnum.B2Evolution, a post goes out as flat positional parameters;
 * for any other engine, it is sent as one struct built by WritePost.
 */
using System;
using System.Collections;
using System.Xml;
using System.Text;
using System.IO;
using System.Net;
using System.Xml.XPath;

using RSSCommon;

namespace RSSBlogAPI {
	public class MetaWeblog: BlogAPIBase {
		private WebLog _WebLog;
		private readonly string _GetCategoriesMethodName;
		private readonly string _PostMethodName;
		/// <summary>
		/// XML-RPC type tag for date values, used both for DateTime arguments and for the
		/// dateCreated struct member.
		/// </summary>
		private readonly string _DateTimeFieldType;

		public MetaWeblog(WebLog log) {
			_WebLog = log;

			// PostItem tests the same engine value again to choose its argument layout, so the
			// method name picked here and that layout must stay in step.
			if (log.Engine == EngineEnum.B2Evolution) {
				_GetCategoriesMethodName = "b2.getCategories";
				_PostMethodName = "b2.newPost";
			} else {
				_GetCategoriesMethodName = "metaWeblog.getCategories";
				_PostMethodName = "metaWeblog.newPost";
			}

			_DateTimeFieldType = "dateTime.iso8601";
		}

		#region Override

		public override bool HasCategories {
			get { return true; }
		}
		public override bool HasBlogId {
			get { return true; }
		}

		public override string EngineName {
			get { return "MetaWebLog (Movable type, dasBlog, wordpress)"; }
		}

		public override string HelpText {
			get { return "Movable type, dasBlog, wordpress"; }
		}

		/// <summary>
		/// Succeeds only if a full category round trip completes without throwing, which exercises
		/// the URL, blog id and credentials.
		/// </summary>
		public override void Test() {
			GetCategories();
		}

		public override Category[] GetCategories() {
			// Create the request
			HttpWebRequest request = CreateRequest("POST");

			// Build the body
			string xml = _GetCategoriesMethodName;
			// Sends three string params in this order: blog id, username, password.
			byte[] buff = BuildXmlRpc(xml, BlogId, Username, Password);
			// ContentLength must be set before GetRequestStream opens the body; it is the byte
			// count of the encoded buffer, not the character count.
			request.ContentLength = buff.Length;

			using (Stream rs = request.GetRequestStream()) {
				rs.Write(buff, 0, buff.Length);
			}

			using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
				// A non-OK status becomes an ApplicationException carrying the server's status
				// text.
				if (response.StatusCode != HttpStatusCode.OK)
					throw new ApplicationException(response.StatusDescription);

				using (Stream s = response.GetResponseStream()) {
					// Read with Constants.DefaultEncoding, while PostItem reads its reply as
					// UTF-8.
					using (StreamReader reader = new StreamReader(s, Constants.DefaultEncoding)) {
						return DeserializeCategoriesXml(reader);
					}
				}
			}
		}

		/// <summary>
		/// Returns the first string value in the reply, or an empty string when the reply has none.
		/// </summary>
		public override string PostItem(Post post) {
			// Create the request
			HttpWebRequest request = CreateRequest("POST");

			// Build the body
			byte[] buff;
			if (EngineEnum.B2Evolution == _WebLog.Engine) {
				string xml = _PostMethodName;
				// Positional order: blog id, an empty string, username, password, text, publish
				// flag true (sent as boolean 1), title, then the first category's Id or "0" when
				// there are none. The date goes last, sent as a plain string such as "…
				// 14:05:09+02:00" rather than as a dateTime.iso8601 value.
				buff = BuildXmlRpc(xml, BlogId, string.Empty, Username, Password, post.Text, true, post.Title,
					post.Categories.Length > 0 ? post.Categories[0].Id.ToString() : "0",
					post.Date.ToString("yyyy-MM-dd HH:mm:sszzz"));
			} else {
				string xml = _PostMethodName;
				// Sends blog id, username, password, the post as a struct, and publish flag true.
				buff = BuildXmlRpc(xml, BlogId, Username, Password, post, true);
			}

			request.ContentLength = buff.Length;

			using (Stream rs = request.GetRequestStream()) {
				rs.Write(buff, 0, buff.Length);
			}

			using (HttpWebResponse response = request.GetResponse() as HttpWebResponse) {
				if (response.StatusCode != HttpStatusCode.OK)
					throw new ApplicationException(response.StatusDescription);

				using (Stream s = response.GetResponseStream()) {
					using (StreamReader reader = new StreamReader(s, Encoding.UTF8)) {
						return DeserializePostXml(reader);
					}
				}
			}
		}

		#endregion

		#region Data Decoder

		private Category[] DeserializeCategoriesXml(StreamReader reader) {
			// Prepare
			ArrayList categories = new ArrayList();

			XPathDocument doc = new XPathDocument(reader);
			XPathNavigator nav = doc.CreateNavigator();

			// A fault element is checked first; only a reply without one is read as a category
			// array.
			XPathNodeIterator iter = nav.Select("/methodResponse/fault/value");
			if (iter.Count == 0) {
				iter = nav.Select("/methodResponse/params/param/value/array/data/value");
				while (iter.MoveNext()) {
					Category cat = GetCategory(iter.Current);
					// Entries lacking a title or id come back null and are dropped.
					if (cat != null)
						categories.Add(cat);
				}
				// Yields an empty array when the reply's array has no usable entries.
				return (categories.ToArray(typeof(Category))) as Category[];
			} else {
				iter.MoveNext();
				// The message carries the fault value's whole text content, with its member names
				// and values run together.
				throw new ApplicationException("Invalid content in XML: " + iter.Current.Value);
			}
		}

		private string DeserializePostXml(StreamReader reader) {
			// Prepare
			XPathDocument doc = new XPathDocument(reader);
			XPathNavigator nav = doc.CreateNavigator();

			XPathNodeIterator iter = nav.Select("/methodResponse/fault/value");
			if (iter.Count > 0) {
				iter.MoveNext();
				// Unlike the category parser, this reports only the faultString member.
				throw new ApplicationException(GetFault(iter.Current));
			}

			// When posting succeeded, it returns a node looks like '<value><string/></value>'
			iter = nav.Select("/methodResponse/params/param/value/string");
			if (iter.Count > 0) {
				iter.MoveNext();
				return iter.Current.Value;
			} else {
				// A result typed other than string, such as an int or boolean, also yields an
				// empty string.
				return string.Empty;
			}
		}

		/// <summary>
		/// Member names are compared lower-cased, so "categoryId" and "CategoryId" both match. Only
		/// values wrapped in a string element are read, so an int-typed id reads as empty. If a
		/// name repeats, the later member overwrites the earlier.
		/// </summary>
		private Category GetCategory(XPathNavigator navigator) {
			Category cat = new Category();
			XPathNodeIterator iter = navigator.Select("struct/member");

			while (iter.MoveNext()) {
				string name = (string)iter.Current.Evaluate("string(name/text())");
				string val = (string)iter.Current.Evaluate("string(value/string/text())");

				if (name.ToLower() == "categoryid")
					cat.Id = val;
				else if (name.ToLower() == "title" || name.ToLower() == "categoryname")
					cat.Title = val;
			}

			// Returns the category only when both Title and Id differ from the empty string;
			// otherwise returns null.
			if (cat.Title != string.Empty && cat.Id != string.Empty)
				return cat;

			return null;
		}

		/// <summary>
		/// Scans the fault struct for faultString and returns its string text, or an empty string
		/// when it is absent.
		/// </summary>
		private string GetFault(XPathNavigator navigator) {
			XPathNodeIterator iter = navigator.Select("struct/member");

			while (iter.MoveNext()) {
				string name = (string)iter.Current.Evaluate("string(name/text())");
				string val = (string)iter.Current.Evaluate("string(value/string/text())");

				if (name.ToLower() == "faultstring")
					return val;
			}

			return string.Empty;
		}

		#endregion

		#region Xml Encoder

		/// <summary>
		/// Each argument becomes one param, in call order. Strings map to string, bools to boolean
		/// 1/0, DateTime to dateTime.iso8601, and Post to a struct; any other type leaves an empty
		/// value element.
		/// </summary>
		private byte[] BuildXmlRpc(string method, params object[] args) {
			byte[] buff;

			using (MemoryStream ms = new MemoryStream()) {
				XmlTextWriter xml = new XmlTextWriter(ms, Encoding.UTF8);
				xml.Indentation = 1;
				xml.Formatting = System.Xml.Formatting.Indented;
				xml.IndentChar = '\t';
				xml.QuoteChar = '"';

				xml.WriteStartDocument();
				xml.WriteStartElement("methodCall");
				xml.WriteElementString("methodName", method);

				xml.WriteStartElement("params");

				foreach (object arg in args) {
					xml.WriteStartElement("param");
					xml.WriteStartElement("value");

					if (arg is string)
						xml.WriteElementString("string", arg.ToString());
					else if (arg is bool)
						xml.WriteElementString("boolean", ((bool)arg) ? "1" : "0");
					else if (arg is DateTime)
						xml.WriteElementString(_DateTimeFieldType, ((DateTime)arg).ToString("yyyyMMddTHH:mm:sszzz"));
					else if (arg is Post) {
						xml.WriteStartElement("struct");
						WritePost(xml, (Post)arg);
						xml.WriteEndElement();
					}

					xml.WriteEndElement();
					xml.WriteEndElement();
				}

				xml.WriteEndElement(); // params
				xml.WriteEndElement(); // methodCall
				// Flush pushes the writer's buffered output into the MemoryStream; without it,
				// ToArray could return a truncated body.
				xml.Flush();

				// Convert to byte buffer
				buff = ms.ToArray();
			}

			return buff;
		}

		/// <summary>
		/// Members are written in this fixed order; link, permalink and postid are always sent as
		/// empty strings.
		/// </summary>
		private void WritePost(XmlTextWriter xWriter, Post post) {
			string strDate = post.Date.ToString("yyyyMMddTHH:mm:sszzz");

			WriteMember(xWriter, _DateTimeFieldType, "dateCreated", strDate);
			WriteMember(xWriter, "string", "description", post.Text);
			WriteMember(xWriter, "string", "title", post.Title);
			WriteCategories(xWriter, "categories", post.Categories);
			WriteMember(xWriter, "string", "link", string.Empty);
			WriteMember(xWriter, "string", "permalink", string.Empty);
			WriteMember(xWriter, "string", "postid", string.Empty);
		}

		private void WriteMember(XmlTextWriter xWriter, string type, string name, string val) {
			xWriter.WriteStartElement("member");
			xWriter.WriteElementString("name", name);
			xWriter.WriteStartElement("value");
			xWriter.WriteElementString(type, val);
			xWriter.WriteEndElement();
			xWriter.WriteEndElement();
		}

		/// <summary>
		/// Sends category titles, not ids (the B2Evolution path sends the first id instead); an
		/// empty array gives an empty data element.
		/// </summary>
		private void WriteCategories(XmlTextWriter xWriter, string name, Category[] val) {
			xWriter.WriteStartElement("member");
			xWriter.WriteElementString("name", "categories");
			xWriter.WriteStartElement("value");
			xWriter.WriteStartElement("array");
			xWriter.WriteStartElement("data");

			foreach (Category category in val) {
				xWriter.WriteStartElement("value");
				xWriter.WriteElementString("string", category.Title);
				xWriter.WriteEndElement();
			}

			xWriter.WriteEndElement();
			xWriter.WriteEndElement();
			xWriter.WriteEndElement();
			xWriter.WriteEndElement();
		}

		#endregion
	}
}
