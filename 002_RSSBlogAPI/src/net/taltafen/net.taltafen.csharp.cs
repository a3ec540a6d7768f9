/*
 * A SOAP client proxy for a blog posting web service, plus the header and post types it sends.
 * Each remote operation has a blocking method that calls Invoke and casts the first result
 * element. It also has a Begin/End pair that starts the same call asynchronously and later
 * collects the result. Callers set Url and the public ServiceCredentialsValue field before
 * calling, and every operation except Ping carries that field as a SOAP header. Requests and
 * responses use document/literal wrapped encoding in one XML namespace, with BlogPost and
 * ServiceCredentials mapped field by field to XML elements.
 */
namespace RSSBlogAPI.net.taltafen {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using RSSBlogAPI.CommunityServer;
    
    
    /// <summary>
    /// Debuggers step over these members, and the designer category keeps the class opening in code
    /// view.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="BlogServiceSoap", Namespace="http://communityserver.org/blogs/services/posts/")]
    public class BlogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Serialized into the SOAP header of each operation marked with the header attribute. It
        /// is read when the request is built, so set it before calling.
        /// </summary>
        public ServiceCredentials ServiceCredentialsValue;
        
        public BlogService() {
            // Only a default endpoint; callers overwrite Url before use.
            this.Url = "http://taltafen.net/cs/blogs/blogservice.asmx";
        }
        
        /// <summary>
        /// The first attribute names the credentials field as a header. The second sets the SOAP
        /// action and wraps the call in an element named after the method, in the service
        /// namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Blogs", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] Blogs() {
            // Invoke serializes the arguments, posts them to Url and deserializes the response.
            // Element 0 holds the return value, and a SOAP fault is thrown as an exception.
            object[] results = this.Invoke("Blogs", new object[0]);
            return ((string[])(results[0]));
        }
        
        /// <summary>
        /// The async call looks up the synchronous Blogs method by name, so it uses that method's
        /// header and SOAP action attributes. Pass the returned result to EndBlogs.
        /// </summary>
        public System.IAsyncResult BeginBlogs(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Blogs", new object[0], callback, asyncState);
        }
        
        public string[] EndBlogs(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the call to finish and rethrows any failure before the result is
            // cast.
            object[] results = this.EndInvoke(asyncResult);
            return ((string[])(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Create", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Create(BlogPost post) {
            // Create returns the server's integer id for the new post.
            object[] results = this.Invoke("Create", new object[] {
                        post});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCreate(BlogPost post, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Create", new object[] {
                        post}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same id as Create once the async call completes.
        /// </summary>
        public int EndCreate(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Update", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Update(BlogPost post) {
            // Update and Delete return nothing; success shows only as the absence of an exception.
            this.Invoke("Update", new object[] {
                        post});
        }
        
        public System.IAsyncResult BeginUpdate(BlogPost post, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Update", new object[] {
                        post}, callback, asyncState);
        }
        
        public void EndUpdate(System.IAsyncResult asyncResult) {
            // Call this even though there is no result, because any fault from the update is
            // raised here.
            this.EndInvoke(asyncResult);
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Delete", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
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
        
        /// <summary>
        /// Array items are mapped as non-nillable elements.
        /// </summary>
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetRecentPosts", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BlogPost[] GetRecentPosts(int count) {
            // count is sent as is; the client enforces no bound.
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
        
        [return: System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetRecentArticles", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public BlogPost[] GetRecentArticles(int count) {
            // Same shape as GetRecentPosts, but calls the articles operation.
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
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetPostCategories", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetPostCategories() {
            // Category names come back as plain strings.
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
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/GetArticleCategories", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetArticleCategories() {
            // Returns article category names, which are kept separate from post categories.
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
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("ServiceCredentialsValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Validate", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool Validate() {
            // Returns the boolean from the service's Validate operation, which receives the
            // credentials header like the other operations.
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
        
        /// <summary>
        /// This method has no header attribute, so Ping goes out without credentials.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://communityserver.org/blogs/services/posts/Ping", RequestNamespace="http://communityserver.org/blogs/services/posts/", ResponseNamespace="http://communityserver.org/blogs/services/posts/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Ping() {
            this.Invoke("Ping", new object[0]);
        }
        
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            // Like Ping, the async form sends no credentials header.
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        public void EndPing(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communityserver.org/blogs/services/posts/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://communityserver.org/blogs/services/posts/", IsNullable=false)]
    public class ServiceCredentials : System.Web.Services.Protocols.SoapHeader {
        
        public string Username;
        
        public string Password;
        
        /// <summary>
        /// Filled from BlogId by the adapter that builds this header.
        /// </summary>
        public string SectionName;
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://communityserver.org/blogs/services/posts/")]
    public class BlogPost {
        
        public int PostID;
        
        public string Title;
        
        public string Body;
        
        /// <summary>
        /// Sits beside Body; the adapter that builds posts fills Body only.
        /// </summary>
        public string FormattedBody;

        /// <summary>
        /// Date is a value type, so it is always sent; an unset date goes out as DateTime.MinValue.
        /// </summary>
        public System.DateTime Date;
        
        public string Excerpt;

        public string Name;
        
        public string Custom;
        
        /// <summary>
        /// Category names as plain strings, matching the titles the adapter copies from each
        /// Category.
        /// </summary>
        public string[] Categories;
        
        public bool IsPublished;
        
        public bool EnableComments;
        
        public bool EnableTrackbacks;
        
        public bool EnableRatings;
        
        public bool Syndicate;
        
        public bool SyndicateExcerpt;
        
        /// <summary>
        /// Field names become element names, so SydicateRoot must keep this spelling to match the
        /// service's XML.
        /// </summary>
        public bool SydicateRoot;
        
        public bool DisplayOnHome;
        
        public bool IsArticle;
        
        public CommentModerationType ModerationType;
    }
}
