/*
 * Calls a second SOAP blog web service whose operations take a username and password as ordinary
 * arguments rather than a header, so each call carries its own credentials and the proxy keeps no
 * login state. The C# overloads of InsertCategoryPost, InsertPost and Edit share names, so each
 * variant gets its own message name (the 1 suffix) for Invoke and BeginInvoke, plus its own
 * request and response element names on the wire. Every operation has a blocking form and a
 * Begin/End pair, and the first slot of the array returned by Invoke or EndInvoke holds the reply.
 */
namespace RSSBlogAPI.DotText {
	using System.Diagnostics;
	using System;
	using System.Web.Services.Protocols;
	using System.ComponentModel;
	using System.Web.Services;
	using System.Xml.Serialization;
	
	
	/// <summary>
	/// The binding name and namespace identify the service contract that every SOAP action below
	/// belongs to.
	/// </summary>
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Web.Services.WebServiceBindingAttribute(Name="SBS (Simple Blog Service)Soap", Namespace="http://www.aspnetweblog.com/services/simpleblogservice/")]
	public class SBSSimpleBlogService : System.Web.Services.Protocols.SoapHttpClientProtocol {
		
		public SBSSimpleBlogService() {
			// The default points at a local host; set Url to the target service before calling.
			this.Url = "http://localhost/dottext/Services/simpleblogservice.asmx";
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/InsertCategoryPost", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public int InsertCategoryPost(string username, string password, System.DateTime postdate, string title, string body, string[] categories) {
			// Array positions must follow the parameter order, because Invoke maps them onto the
			// method's parameters by position.
			object[] results = this.Invoke("InsertCategoryPost", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						categories});
			return ((int)(results[0]));
		}
		
		public System.IAsyncResult BeginInsertCategoryPost(string username, string password, System.DateTime postdate, string title, string body, string[] categories, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("InsertCategoryPost", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						categories}, callback, asyncState);
		}
		
		public int EndInsertCategoryPost(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		/// <summary>
		/// This overload adds url. MessageName gives it the key InsertCategoryPost1, while
		/// RequestElementName and the return attribute fix its wire names at
		/// InsertCategoryPostWithUrl and InsertCategoryPostWithUrlResult.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/InsertCategoryPostWithUrl", RequestElementName="InsertCategoryPostWithUrl", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseElementName="InsertCategoryPostWithUrlResponse", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.WebMethodAttribute(MessageName="InsertCategoryPost1")]
		[return: System.Xml.Serialization.XmlElementAttribute("InsertCategoryPostWithUrlResult")]
		public int InsertCategoryPost(string username, string password, System.DateTime postdate, string title, string body, string url, string[] categories) {
			// Invoke takes the message name, because the C# name alone is shared by both
			// overloads.
			object[] results = this.Invoke("InsertCategoryPost1", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						url,
						categories});
			return ((int)(results[0]));
		}
		
		/// <summary>
		/// Pairs with EndInsertCategoryPost1; an IAsyncResult from one variant's Begin must go to
		/// that same variant's End.
		/// </summary>
		public System.IAsyncResult BeginInsertCategoryPost1(string username, string password, System.DateTime postdate, string title, string body, string url, string[] categories, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("InsertCategoryPost1", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						url,
						categories}, callback, asyncState);
		}
		
		public int EndInsertCategoryPost1(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/SimplePost", RequestElementName="SimplePost", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseElementName="SimplePostResponse", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("SimplePostResult")]
		public int InsertPost(string username, string password, System.DateTime postdate, string title, string body) {
			object[] results = this.Invoke("InsertPost", new object[] {
						username,
						password,
						postdate,
						title,
						body});
			// results[0] is the single return value; these operations declare no out parameters,
			// so nothing follows it in the array.
			return ((int)(results[0]));
		}
		
		public System.IAsyncResult BeginInsertPost(string username, string password, System.DateTime postdate, string title, string body, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("InsertPost", new object[] {
						username,
						password,
						postdate,
						title,
						body}, callback, asyncState);
		}
		
		public int EndInsertPost(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		/// <summary>
		/// The url overload is keyed InsertPost1 and travels as SimplePostUrl, with its result read
		/// from SimplePostUrlResult.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/SimplePostUrl", RequestElementName="SimplePostUrl", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseElementName="SimplePostUrlResponse", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.WebMethodAttribute(MessageName="InsertPost1")]
		[return: System.Xml.Serialization.XmlElementAttribute("SimplePostUrlResult")]
		public int InsertPost(string username, string password, System.DateTime postdate, string title, string body, string url) {
			object[] results = this.Invoke("InsertPost1", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						url});
			return ((int)(results[0]));
		}
		
		public System.IAsyncResult BeginInsertPost1(string username, string password, System.DateTime postdate, string title, string body, string url, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("InsertPost1", new object[] {
						username,
						password,
						postdate,
						title,
						body,
						url}, callback, asyncState);
		}
		
		public int EndInsertPost1(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((int)(results[0]));
		}
		
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/SimpleEntryUpdateUrl", RequestElementName="SimpleEntryUpdateUrl", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseElementName="SimpleEntryUpdateUrlResponse", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[return: System.Xml.Serialization.XmlElementAttribute("SimpleEntryUpdateUrlResult")]
		public bool Edit(int entryid, string username, string password, System.DateTime postupdate, string title, string body, string url) {
			object[] results = this.Invoke("Edit", new object[] {
						entryid,
						username,
						password,
						postupdate,
						title,
						body,
						url});
			return ((bool)(results[0]));
		}
		
		public System.IAsyncResult BeginEdit(int entryid, string username, string password, System.DateTime postupdate, string title, string body, string url, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Edit", new object[] {
						entryid,
						username,
						password,
						postupdate,
						title,
						body,
						url}, callback, asyncState);
		}
		
		public bool EndEdit(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <summary>
		/// Unlike the insert pairs, here the unsuffixed Edit is the url variant, and this one
		/// without url is keyed Edit1 and travels as SimpleEntryUpdate.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/SimpleEntryUpdate", RequestElementName="SimpleEntryUpdate", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseElementName="SimpleEntryUpdateResponse", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		[System.Web.Services.WebMethodAttribute(MessageName="Edit1")]
		[return: System.Xml.Serialization.XmlElementAttribute("SimpleEntryUpdateResult")]
		public bool Edit(int entryid, string username, string password, System.DateTime postupdate, string title, string body) {
			object[] results = this.Invoke("Edit1", new object[] {
						entryid,
						username,
						password,
						postupdate,
						title,
						body});
			return ((bool)(results[0]));
		}
		
		public System.IAsyncResult BeginEdit1(int entryid, string username, string password, System.DateTime postupdate, string title, string body, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("Edit1", new object[] {
						entryid,
						username,
						password,
						postupdate,
						title,
						body}, callback, asyncState);
		}
		
		public bool EndEdit1(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((bool)(results[0]));
		}
		
		/// <summary>
		/// The only operation in this class with neither element renamed, so its wire names follow
		/// the method name; the credentials go in as its two arguments.
		/// </summary>
		[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.aspnetweblog.com/services/simpleblogservice/GetCategories", RequestNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", ResponseNamespace="http://www.aspnetweblog.com/services/simpleblogservice/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Bare)]
		public string[] GetCategories(string username, string password) {
			object[] results = this.Invoke("GetCategories", new object[] {
						username,
						password});
			return ((string[])(results[0]));
		}
		
		/// <summary>
		/// Begin returns at once; the matching End blocks until the reply arrives, then either
		/// throws on a fault or returns the cast first result.
		/// </summary>
		public System.IAsyncResult BeginGetCategories(string username, string password, System.AsyncCallback callback, object asyncState) {
			return this.BeginInvoke("GetCategories", new object[] {
						username,
						password}, callback, asyncState);
		}
		
		public string[] EndGetCategories(System.IAsyncResult asyncResult) {
			object[] results = this.EndInvoke(asyncResult);
			return ((string[])(results[0]));
		}
	}
}
