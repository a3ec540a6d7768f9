/*
 * Calls a remote SOAP blog web service over HTTP. BlogService turns each method call into a
 * document/literal SOAP request, and BlogPost, ServiceCredentials and CommentModerationType are
 * the XML-serialized shapes carried in those messages. Callers should fill ServiceCredentialsValue
 * first, because every operation except Ping copies that object into the request as a SOAP header.
 * Each operation comes as a blocking method plus a Begin/End pair. The object array from Invoke or
 * EndInvoke holds the reply value in its first slot, and each method casts that value to its
 * declared type.
 */
namespace RSSBlogAPI.CommunityServer {
	using System.Diagnostics;
	using System.Xml.Serialization;
	using System;
	using System.Web.Services.Protocols;
	using System.ComponentModel;
	using System.Web.Services;
	
	
	/// <summary>
	/// Inherits URL, timeout, proxy and transport handling from SoapHttpClientProtocol; every
	/// request element and SOAP action below shares the namespace named in this binding.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="BlogServiceSoap", Namespace="http://communityserver.org/blogs/services/posts/")]
	public class BlogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		/// <summary>
		/// Header object sent with every operation whose method carries
		/// SoapHeader("ServiceCredentialsValue"). Those attributes name this field as a string, so
		/// renaming the field means updating every one of them. It stays on the instance and is
		/// reused for each later request until it is replaced.
		/// </summary>
		public ServiceCredentials ServiceCredentialsValue;
		
		public BlogService() {
			// Default endpoint; assign Url after construction to point the same proxy at another
			// server before calling any operation.
			this.Url = "http://blog-host.example/blogs/blogservice.asmx";
		}
		
		/// <summary>
		/// Blocks until the reply arrives; Invoke throws if the server answers with a SOAP fault,
		/// so a failure never reaches the cast below.
		/// </summary>
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Blogs", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public string[] Blogs() {
			// No arguments, so an empty array is passed; the string must equal this method's name,
			// because Invoke finds the SOAP action, namespaces and header settings through that
			// name.
			object[] results = this.Invoke("Blogs", new object[0]);
			return ((string[])(results[0]));
		}
		
		/// <summary>
		/// Starts the same request without blocking; the returned IAsyncResult must later be handed
		/// to EndBlogs to collect the reply or the error.
		/// </summary>
		public System.IAsyncResult BeginBlogs(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Blogs", new object[0], callback, asyncState);
		}
		
		public string[] EndBlogs(System.IAsyncResult asyncResult) {
			// EndInvoke waits if the call has not finished and rethrows any fault or transport
			// error raised while it ran.
			object[] results = this.EndInvoke(asyncResult);
			return ((string[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Create", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		public int Create(BlogPost post) {
			object[] results = this.Invoke("Create", new object[] {
						post});
			return ((int)(results[0]));
		}
		
		public System.IAsyncResult BeginCreate(BlogPost post, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Create", new object[] {
						post}, callback, asyncState);
		}
		
		public int EndCreate(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Update", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		public void Update(BlogPost post) {
			this.Invoke("Update", new object[] {
						post});
		}
		
		public System.IAsyncResult BeginUpdate(BlogPost post, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Update", new object[] {
						post}, callback, asyncState);
		}
		
		public void EndUpdate(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Delete", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public void Delete(int PostID) {
			this.Invoke("Delete", new object[] {
						PostID});
		}
		
		public System.IAsyncResult BeginDelete(int PostID, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Delete", new object[] {
						PostID}, callback, asyncState);
		}
		
		public void EndDelete(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
		
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetRecentPosts", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public BlogPost[] GetRecentPosts(int count) {
			object[] results = this.Invoke("GetRecentPosts", new object[] {
						count});
			return ((BlogPost[])(results[0]));
		}
		
		public System.IAsyncResult BeginGetRecentPosts(int count, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetRecentPosts", new object[] {
						count}, callback, asyncState);
		}
		
		public BlogPost[] EndGetRecentPosts(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((BlogPost[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetRecentArticles", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		[return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
		public BlogPost[] GetRecentArticles(int count) {
			object[] results = this.Invoke("GetRecentArticles", new object[] {
						count});
			return ((BlogPost[])(results[0]));
		}
		
		public System.IAsyncResult BeginGetRecentArticles(int count, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetRecentArticles", new object[] {
						count}, callback, asyncState);
		}
		
		public BlogPost[] EndGetRecentArticles(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((BlogPost[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetPostCategories", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public string[] GetPostCategories() {
			object[] results = this.Invoke("GetPostCategories", new object[0]);
			return ((string[])(results[0]));
		}
		
		public System.IAsyncResult BeginGetPostCategories(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetPostCategories", new object[0], callback, asyncState);
		}
		
		public string[] EndGetPostCategories(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetArticleCategories", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		public string[] GetArticleCategories() {
			object[] results = this.Invoke("GetArticleCategories", new object[0]);
			return ((string[])(results[0]));
		}
		
		public System.IAsyncResult BeginGetArticleCategories(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetArticleCategories", new object[0], callback, asyncState);
		}
		
		public string[] EndGetArticleCategories(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string[])(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Validate", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
		public bool Validate() {
			object[] results = this.Invoke("Validate", new object[0]);
			return ((bool)(results[0]));
		}
		
		public System.IAsyncResult BeginValidate(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Validate", new object[0], callback, asyncState);
		}
		
		public bool EndValidate(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Ping", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public void Ping() {
			this.Invoke("Ping", new object[0]);
		}
		
		public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Ping", new object[0], callback, asyncState);
		}
		
		public void EndPing(System.IAsyncResult asyncResult) {
			this.EndInvoke(asyncResult);
		}
	}
	
	/// <summary>
	/// Each public field becomes a child element of the same name in the service namespace, in
	/// declaration order; renaming a field or changing its type changes the XML the service sees.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communityserver.org/blogs/services/posts/")]
	public class BlogPost {
		
		public int PostID;
		
		public string Title;
		
		public string Body;
		
		public string FormattedBody;
		
		/// <summary>
		/// Value-type fields such as this DateTime and the bools are always written, so an unset
		/// Date goes out as DateTime.MinValue and unset flags go out as false.
		/// </summary>
		public System.DateTime Date;
		
		public string Excerpt;
		
		public string Name;
		
		public string Custom;
		
		/// <summary>
		/// A null array is left out of the XML, which differs from sending an empty list.
		/// </summary>
		public string[] Categories;
		
		public bool IsPublished;
		
		public bool EnableComments;
		
		public bool EnableTrackbacks;
		
		public bool EnableRatings;
		
		public bool Syndicate;
		
		public bool SyndicateExcerpt;

		/// <summary>
		/// Serialized under exactly this spelling, which the service's schema has to match.
		/// </summary>
		public bool SydicateRoot;
		
		public bool DisplayOnHome;
		
		public bool IsArticle;
		
		/// <summary>
		/// Written as the enum member's name text, for example Anonymous, not as its number.
		/// </summary>
		public CommentModerationType ModerationType;
	}
	
	/// <summary>
	/// Serialized as the SOAP header element; XmlRoot places that element in the service namespace,
	/// and IsNullable=false keeps a nil element from being written.
	/// </summary>
	[System.Xml.Serialization.XmlRootAttribute(Namespace="http://communityserver.org/blogs/services/posts/", IsNullable=false)]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communityserver.org/blogs/services/posts/")]
	public class ServiceCredentials : System.Web.Services.Protocols.SoapHeader {
		
		/// <summary>
		/// Username, Password and SectionName are written as element text in each header-bearing
		/// request; a null string is left out of the header.
		/// </summary>
		public string Username;
		
		public string Password;
		
		public string SectionName;
	}

	/// <summary>
	/// Values travel as member names, so renaming a member breaks the match with the service, while
	/// the numeric order matters only inside this program.
	/// </summary>
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communityserver.org/blogs/services/posts/")]
	public enum CommentModerationType {
		
		None,
		
		Anonymous,
		
		All,
	}
}
