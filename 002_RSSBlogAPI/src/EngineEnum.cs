namespace RSSBlogAPI {
	/// <summary>
	/// The blog engine a web log talks to; MetaWeblog serves every engine not named here.
	/// </summary>
	public enum EngineEnum {
		MetaWeblog,
		B2Evolution,
		DotText,
		CommunityServer,
	}
}
