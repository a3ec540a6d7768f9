/*
 * Two adapters for SOAP blog services built on BlogAPIBase. Both turn the service's category name
 * strings into Category objects with an empty id, so each Category.Id falls back to its title.
 * Both also send a post's category titles as plain strings. They differ in how credentials travel:
 * one sets a SOAP header on each new proxy, the other passes them as method arguments. Test only
 * fetches categories, so a bad Url, proxy or login surfaces as an exception from that call.
 */
namespace RSSBlogAPI
{
	using System.IO;

	public class CommunityServerAPI : BlogAPIBase
	{
		public override bool HasCategories => true;
		public override bool HasBlogId => false;

		public override string EngineName => ".TEXT SimpleBlogService";


		public override string HelpText
		{
			get
			{
				return ".Text Blog sites";
			}
		}

		public override void Test()
		{
			this.GetCategories();
		}

		public override Category[] GetCategories()
		{
		    var blogs = GetService().GetPostCategories();
		    var categories = new Category[blogs.Length];
		    for (int i = 0; i < blogs.Length; i++)
				categories[i] = new Category(0, string.Empty, blogs[i]);

			return categories;
		}

		RSSBlogAPI.CommunityServer.BlogService GetService()
		{
		    // A new proxy and header are built on every call, so changes to Url, BlogId or
		    // credentials take effect on the next request. The blog id is sent as the header's
		    // section name.
		    var credentials = new RSSBlogAPI.CommunityServer.ServiceCredentials();
		    credentials.SectionName = this.BlogId;
		    credentials.Password = this.Password;
		    credentials.Username = this.Username;

		    var service = new RSSBlogAPI.CommunityServer.BlogService();
		    service.Url = this.Url;
			service.Proxy = this.ProxyServer;
		    service.ServiceCredentialsValue = credentials;

			return service;
		}

		public override string PostItem(Post log)
		{
		    var strings = new string[log.Categories.Length];

		    // A null Categories array throws here before anything is sent.
		    for (int i = 0; i < log.Categories.Length; i++) {
			strings[i] = log.Categories[i].Title;
	            }

		    var post = new RSSBlogAPI.CommunityServer.BlogPost();
		    post.Body = log.Text;
		    post.Categories = strings;
		    post.Date = log.Date;
		    post.DisplayOnHome = true;
		    post.EnableComments = true;
		    post.EnableRatings = true;
		    post.EnableTrackbacks = true;
		    // The excerpt is filled with the title. Comments, ratings, trackbacks, syndication and
		    // home-page display are switched on for every post.
		    post.Excerpt = log.Title;
		    post.IsPublished = true;
		    post.ModerationType = RSSBlogAPI.CommunityServer.CommentModerationType.None;
		    post.Name = this.Username;
		    post.SydicateRoot = true;
		    post.Syndicate = true;
		    post.Title = log.Title;

			// Returns the new post's integer id from Create as a string.
			return GetService().Create(post).ToString();
		}
	}

	public class DotTextAPI : BlogAPIBase
	{
	    public override bool HasCategories => true;
	    public override bool HasBlogId => false;

	    public override string EngineName => ".TEXT SimpleBlogService";


	    public override string HelpText => ".Text Blog sites";

	    public override void Test()
		{
			this.GetCategories();
		}

		public override Category[] GetCategories()
		{
		    var service = new DotText.SBSSimpleBlogService();
		    service.Url = this.Url;
		    service.Proxy = this.ProxyServer;
		    var password = this.Password;
		    // Here the username and password go as plain arguments rather than in a header.
		    var results = service.GetCategories(this.Username, password);

                    Category[] categories = new Category[results.Length];
                    for(int i = 0; i < results.Length; i++)
                        categories[i] = new Category(0, string.Empty, results[i]);
			return categories;
		}

		public override string PostItem(Post post)
		{
		    var service = new DotText.SBSSimpleBlogService();
		    service.Proxy = this.ProxyServer;
		    service.Url = this.Url;

		    var strings = new string[post.Categories.Length];
		    for(int i = 0; i < post.Categories.Length; i++)
				strings[i] = post.Categories[i].Title;

		    var password = this.Password;
			return service.InsertCategoryPost(this.Username, password, post.Date, post.Title, post.Text, strings).ToString();
		}
	}
}
