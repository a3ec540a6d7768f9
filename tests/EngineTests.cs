/*
 * Runs each of the four blog engines against a BlogServer on a free loopback port, through the Web
 * Log Center's toolbar and through WebLogProvider directly. The cases cover sending queued posts,
 * a wrong password reported on the post and in the window, fetching categories and matching a
 * post's checks to them, the settings test, hashed passwords, and the HTML filtering a post body
 * goes through before it is sent.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using RSSBlogAPI;
using RSSCommon.PropertyEditor.PasswordEditor;
using StandIns;
using Xunit;

using static Tests.Support;

namespace Tests
{
	/// <summary>
	/// Each engine against the stand-in blog server, as the Web Log Center and the example call it.
	/// </summary>
	public class EngineTests
	{
		/// <summary>
		/// The only category carries id "2" and title "Tech", so each engine's expected category
		/// value shows which of the two it sends.
		/// </summary>
		private static Post QueuedPost()
		{
			Post post = NewPost("Queued");
			post.Text = "<p>Hello <b>world</b></p>";
			post.Categories = new[] { new Category(0, "2", "Tech") };
			post.IsSend = true;
			return post;
		}

		/// <summary>
		/// call is the method name the server records for the post, and category is the single
		/// category value it receives: B2Evolution sends the id, the others send the title.
		/// </summary>
		[Theory]
		[InlineData(EngineEnum.MetaWeblog, "metaWeblog.newPost", "Tech")]
		[InlineData(EngineEnum.B2Evolution, "b2.newPost", "2")]
		[InlineData(EngineEnum.DotText, "InsertCategoryPost", "Tech")]
		[InlineData(EngineEnum.CommunityServer, "Create", "Tech")]
		public void SendAllNowPostsTheQueuedPostsWithTheWebLogsEngine(EngineEnum engine, string call, string category)
		{
			WithServer((server, url) =>
			{
				WebLog log = NewWebLog(engine, url);
				log.Posts.AddRange(new[] { NewPost("Draft"), QueuedPost() });
				SaveOnly(log);
				using (WebLogManager manager = OpenManager())
				{
					Press(manager, "Send All Now");
					// Sending keeps both posts in the list, but only the post marked IsSend
					// reaches the server.
					Assert.Equal(new[] { "Draft", "Queued" }, PostList(manager).Items.Cast<Post>().Select(post => post.Title));
				}

				StoredPost sent = Assert.Single(server.Posts);
				Assert.Equal(new[] { call, "Queued", "<p>Hello <b>world</b></p>", category }, new[] { sent.Call, sent.Title, sent.Text, sent.Categories.Single() });
				// Read back from the saved file, the queued post is flagged as sent and its send
				// mark is cleared.
				Post saved = (Post)Saved(0).Posts[1];
				Assert.True(saved.IsSent);
				Assert.False(saved.IsSend);
			});
		}

		[Theory]
		[InlineData(EngineEnum.MetaWeblog)]
		[InlineData(EngineEnum.B2Evolution)]
		[InlineData(EngineEnum.DotText)]
		[InlineData(EngineEnum.CommunityServer)]
		public void WrongPasswordComesBackAsTheServersFault(EngineEnum engine)
		{
			WithServer((server, url) =>
			{
				// The log's password differs from the one the server expects, so every engine's
				// call is refused.
				WebLog log = NewWebLog(engine, url, "wrong");
				log.Posts.Add(QueuedPost());
				SaveOnly(log);
				using (WebLogManager manager = OpenManager())
				{
					Press(manager, "Send All Now");
					// The server's error text is stored on the post in the saved file and shown in
					// the error box, and the error panel is made visible.
					Assert.Equal("Wrong user name or password.", ((Post)Saved(0).Posts[0]).ErrorInPost);
					Assert.Equal("Wrong user name or password.", Find<TextBox>(manager, "errorTextBox").Text);
					Assert.True(Find<Panel>(manager, "errorPanel").Visible);

					// Test Setting repeats the failure in a message box that ends by offering
					// suggestions; answering No closes it.
					string message = Answer(DialogResult.No, () => Press(manager, "Test Setting"));
					Assert.Contains("Wrong user name or password.", message);
					Assert.EndsWith("Do you need some suggestions?", message);
				}
				Assert.Empty(server.Posts);
				// The instructions page must sit in the docs folder under the test's base
				// directory.
				Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs", "WebLogInstruction.html")));
			});
		}

		/// <summary>
		/// techId is the category id a post keeps for "Tech" with each engine: "2" for MetaWeblog
		/// and B2Evolution, the title for DotText and CommunityServer.
		/// </summary>
		[Theory]
		[InlineData(EngineEnum.MetaWeblog, "2")]
		[InlineData(EngineEnum.B2Evolution, "2")]
		[InlineData(EngineEnum.DotText, "Tech")]
		[InlineData(EngineEnum.CommunityServer, "Tech")]
		public void RefreshFetchesTheCategoriesAndAPostsChecksFollowTheirIds(EngineEnum engine, string techId)
		{
			WithServer((server, url) =>
			{
				WebLog log = NewWebLog(engine, url);
				Post tagged = NewPost("Tagged");
				tagged.Categories = new[] { new Category(0, techId, "Tech") };
				log.Posts.AddRange(new[] { NewPost("First"), tagged });
				SaveOnly(log);
				using (WebLogManager manager = OpenManager())
				{
					CheckedListBox categories = Find<CheckedListBox>(manager);
					// The log starts with no categories, so the list stays empty until Refresh
					// asks the server.
					Assert.Empty(categories.Items);

					Find<Button>(manager, button => button.Text == "Refresh").PerformClick();
					Assert.Equal(new[] { "News", "Tech" }, categories.Items.Cast<Category>().Select(category => category.Title));

					// A check set before a second Refresh survives it.
					categories.SetItemChecked(0, true);
					Find<Button>(manager, button => button.Text == "Refresh").PerformClick();
					Assert.Equal(new[] { "News" }, categories.CheckedItems.Cast<Category>().Select(category => category.Title));

					// Selecting the tagged post checks Tech, matched through techId; showing the
					// first post, which has no categories, clears every check.
					PostList(manager).SelectedIndex = 1;
					Assert.Equal(new[] { "Tech" }, categories.CheckedItems.Cast<Category>().Select(category => category.Title));

					Find<PostEditorControl>(manager).CurrentPost = (Post)PostList(manager).Items[0];
					Assert.Empty(categories.CheckedItems);
				}
			});
		}

		[Theory]
		[InlineData(EngineEnum.MetaWeblog)]
		[InlineData(EngineEnum.B2Evolution)]
		[InlineData(EngineEnum.DotText)]
		[InlineData(EngineEnum.CommunityServer)]
		public void TestSettingSaysTheSettingsAreOk(EngineEnum engine)
		{
			WithServer((server, url) =>
			{
				SaveOnly(NewWebLog(engine, url));
				using (WebLogManager manager = OpenManager())
					Assert.Equal("Weblog settings are OK.", Answer(DialogResult.OK, () => Press(manager, "Test Setting")));
			});
		}

		[Fact]
		public void HashedPasswordIsSentWhereTheWebLogAsksForIt()
		{
			// The server is given the hashed password, so only a log that sends its password
			// hashed can log in.
			WithServer((server, url) =>
			{
				WebLog log = NewWebLog(EngineEnum.MetaWeblog, url);
				// Without hashing, the plain password doesn't match what the server expects, and
				// the refusal comes back as an ApplicationException.
				Assert.Throws<ApplicationException>(() => WebLogProvider.Instance.GetCategories(log));

				log.SendPasswordHashed = true;
				Assert.Equal(2, WebLogProvider.Instance.GetCategories(log).Length);
				// Pins the hash of the test password to a fixed value, so any change in
				// PasswordProvider.Hash shows here.
				Assert.Equal("5eb65d433a752f20d1da4eb86c784c8a", PasswordProvider.Hash(Password));
			}, PasswordProvider.Hash(Password));
		}

		/// <summary>
		/// Each pair is a body and what the server must receive. A full page keeps only its body,
		/// with line breaks and runs of spaces folded to one space. Tags are lower-cased and BR is
		/// closed as &lt;br /&gt;. Script and style elements, unknown tags and event attributes are
		/// dropped, though unknown tags keep their text. Plain text passes through unchanged,
		/// double space and newline included.
		/// </summary>
		[Theory]
		[InlineData("<html><head><title>T</title></head><body>\n<p>Hello\r\n   <b>world</b></p>\n</body></html>", " <p>Hello <b>world</b></p> ")]
		[InlineData("<P>One<BR>two</P><script>alert('x')</script><blink>three</blink>", "<p>One<br />two</p>three")]
		[InlineData("<a href=\"http://x/\" onclick=\"steal()\">link</a> <style>p {}</style>", "<a href=\"http://x/\">link</a> ")]
		[InlineData("Plain  text\nwith no tags", "Plain  text\nwith no tags")]
		public void PostBlogSendsOnlyTheFilteredBody(string text, string sent)
		{
			WithServer((server, url) =>
			{
				Post post = NewPost("Filtered");
				post.Text = text;
				WebLogProvider.Instance.PostBlog(NewWebLog(EngineEnum.MetaWeblog, url), post);
				Assert.Equal(sent, server.Posts.Single().Text);
				// PostBlog also writes the filtered body back into the post itself.
				Assert.Equal(sent, post.Text);
			});
		}
	}
}
