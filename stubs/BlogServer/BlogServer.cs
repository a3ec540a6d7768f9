// Stand-in blog server: one blog that answers the MetaWeblog and b2 XML-RPC calls and the .Text
// and Community Server SOAP calls that RSSBlogAPI makes, in place of the real blog servers that
// can't be had here. It keeps the posts it receives in memory and lists them on a GET.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace StandIns
{
	public class StoredPost
	{
		public string Call;
		public string Title;
		public string Text;
		public string[] Categories;
		public string Date;
	}

	public class BlogServer
	{
		private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

		private readonly string _UserName;
		private readonly string _Password;
		private readonly string[] _Categories;
		private readonly List<StoredPost> _Posts = new List<StoredPost>();
		private readonly HttpListener _Listener = new HttpListener();

		public BlogServer(string userName, string password, string[] categories)
		{
			_UserName = userName;
			_Password = password;
			_Categories = categories;
		}

		public StoredPost[] Posts
		{
			get { lock (_Posts) return _Posts.ToArray(); }
		}

		/// <summary>
		/// Listens at http://127.0.0.1:port/ on a background thread, at any path.
		/// </summary>
		public void Start(int port)
		{
			_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			_Listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			_Listener.Close();
		}

		public static void Main(string[] args)
		{
			if (args.Length < 3)
			{
				Console.WriteLine("usage: BlogServer.exe PORT USERNAME PASSWORD [CATEGORY ...]");
				Environment.Exit(2);
			}
			new BlogServer(args[1], args[2], args.Skip(3).ToArray()).Start(int.Parse(args[0]));
			Console.WriteLine("Blog server listening at http://127.0.0.1:" + args[0] + "/");
			Thread.Sleep(Timeout.Infinite);
		}

		private void Serve()
		{
			while (_Listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = _Listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}

				int status = 200;
				XElement reply;
				try
				{
					if (context.Request.HttpMethod == "GET")
						reply = ListPosts();
					else
					{
						XDocument request = XDocument.Load(context.Request.InputStream);
						if (request.Root.Name.LocalName == "methodCall")
							reply = XmlRpc(request.Root);
						else
							reply = SoapCall(context.Request.Headers["SOAPAction"], request.Root, out status);
					}
				}
				catch (Exception ex)
				{
					status = 400;
					reply = new XElement("error", ex.Message);
				}

				byte[] body = Encoding.UTF8.GetBytes(new XDeclaration("1.0", "utf-8", null) + reply.ToString(SaveOptions.DisableFormatting));
				context.Response.StatusCode = status;
				context.Response.ContentType = "text/xml; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		private XElement ListPosts()
		{
			return new XElement("posts", Posts.Select(post => new XElement("post",
				new XAttribute("call", post.Call),
				new XElement("title", post.Title),
				new XElement("text", post.Text),
				new XElement("categories", post.Categories.Select(category => new XElement("category", category))),
				new XElement("date", post.Date))));
		}

		private bool LoggedIn(string userName, string password)
		{
			return userName == _UserName && password == _Password;
		}

		/// <summary>
		/// Stores the post and returns its id.
		/// </summary>
		private string Store(string call, string title, string text, IEnumerable<string> categories, string date)
		{
			lock (_Posts)
			{
				_Posts.Add(new StoredPost { Call = call, Title = title, Text = text, Categories = categories.ToArray(), Date = date });
				return _Posts.Count.ToString();
			}
		}

		#region XML-RPC

		private XElement XmlRpc(XElement call)
		{
			string method = (string)call.Element("methodName");
			XElement[] args = call.Elements("params").Elements("param").Elements("value").ToArray();

			// b2.newPost sends an empty string after the blog id, so its login comes one later.
			int login = method == "b2.newPost" ? 2 : 1;
			if (args.Length < login + 2)
				return Fault(1, "Too few parameters for " + method);
			if (!LoggedIn(args[login].Value, args[login + 1].Value))
				return Fault(3, "Wrong user name or password.");

			switch (method)
			{
				case "metaWeblog.getCategories":
				case "b2.getCategories":
					return Reply(new XElement("array", new XElement("data", _Categories.Select((title, i) =>
						new XElement("value", new XElement("struct", Member("categoryId", (i + 1).ToString()), Member("title", title)))))));
				// This stub ignores the blog id and the publish flag, which is the fifth
				// parameter; on a MetaWeblog server that flag chooses between publishing the post
				// and keeping it as a draft.
				case "metaWeblog.newPost":
					XElement post = args[3].Element("struct");
					return Reply(Store(method, StructMember(post, "title").Value, StructMember(post, "description").Value,
						StructMember(post, "categories").Descendants("string").Select(category => category.Value),
						StructMember(post, "dateCreated").Value));
				case "b2.newPost":
					return Reply(Store(method, args[6].Value, args[4].Value, new[] { args[7].Value }, args[8].Value));
				default:
					return Fault(2, "Unknown method: " + method);
			}
		}

		private static XElement StructMember(XElement structure, string name)
		{
			return structure.Elements("member").First(member => (string)member.Element("name") == name).Element("value");
		}

		private static XElement Member(string name, string value)
		{
			return new XElement("member", new XElement("name", name), new XElement("value", new XElement("string", value)));
		}

		private static XElement Reply(object value)
		{
			if (value is string)
				value = new XElement("string", value);
			return new XElement("methodResponse", new XElement("params", new XElement("param", new XElement("value", value))));
		}

		private static XElement Fault(int code, string message)
		{
			return new XElement("methodResponse", new XElement("fault", new XElement("value", new XElement("struct",
				new XElement("member", new XElement("name", "faultCode"), new XElement("value", new XElement("int", code))),
				Member("faultString", message)))));
		}

		#endregion

		#region SOAP

		/// <summary>
		/// The SOAPAction names the service's namespace and the method; the parameters stand as
		/// separate elements under the body, and the reply is an element named after the method
		/// plus "Result".
		/// </summary>
		private XElement SoapCall(string action, XElement envelope, out int status)
		{
			action = (action ?? string.Empty).Trim('"');
			XNamespace ns = action.Substring(0, action.LastIndexOf('/') + 1);
			string method = action.Substring(action.LastIndexOf('/') + 1);
			XElement body = envelope.Element(Soap + "Body");
			XElement credentials = envelope.Elements(Soap + "Header").Elements(ns + "ServiceCredentials").FirstOrDefault()
				?? body;
			string userName = (string)credentials.Element(ns + (credentials == body ? "username" : "Username"));
			string password = (string)credentials.Element(ns + (credentials == body ? "password" : "Password"));

			status = 500;
			if (!LoggedIn(userName, password))
				return SoapFault("Wrong user name or password.");

			object result;
			switch (method)
			{
				case "GetCategories":
				case "GetPostCategories":
					result = _Categories.Select(category => new XElement(ns + "string", category));
					break;
				case "InsertCategoryPost":
					result = Store(method, (string)body.Element(ns + "title"), (string)body.Element(ns + "body"),
						body.Element(ns + "categories").Elements().Select(category => category.Value), (string)body.Element(ns + "postdate"));
					break;
				case "Create":
					XElement post = body.Element(ns + "post");
					result = Store(method, (string)post.Element(ns + "Title"), (string)post.Element(ns + "Body"),
						post.Element(ns + "Categories").Elements().Select(category => category.Value), (string)post.Element(ns + "Date"));
					break;
				default:
					return SoapFault("Unknown method: " + method);
			}

			status = 200;
			return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
				new XElement(Soap + "Body", new XElement(ns + (method + "Result"), result)));
		}

		private static XElement SoapFault(string message)
		{
			return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
				new XElement(Soap + "Body", new XElement(Soap + "Fault",
					new XElement("faultcode", "soap:Client"), new XElement("faultstring", message))));
		}

		#endregion
	}
}
